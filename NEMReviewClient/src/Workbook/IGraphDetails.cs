namespace NEM_Review_Client.Workbook
{
	/// <summary>
	/// Shared interface between certain componets that need to know about
	/// other groupings of information that can describe themselves.
	/// </summary>
	public interface IGraphDetails
	{
		/// <summary>
		/// Gets or sets the details name.
		/// </summary>
		/// <value>The details name.</value>
		string Name { get; set; }

		/// <summary>
		/// Gets or sets the details description.
		/// </summary>
		/// <value>The details description.</value>
		string Description { get; set; }

		/// <summary>
		/// Gets or sets the details author.
		/// </summary>
		/// <value>The details author.</value>
		string Author { get; set; }

		/// <summary>
		/// Gets the details date created.
		/// </summary>
		/// <value>The details date created.</value>
		System.DateTime DateCreated { get; }
	}
}
