namespace NEM_Review_Client.Workbook
{
	using NEM_Review_Client.NRDataTypes;

	/// <summary>
	/// The result of a user research request.
	/// </summary>
	public interface IResearchResult
	{
		#region Properties

		/// <summary>
		/// Gets or sets the formatting info.
		/// </summary>
		/// <value>The formatting info.</value>
		string FormattingInfo { get; set; }

		/// <summary>
		/// Gets the name.
		/// </summary>
		/// <value>The name.</value>
		string Name { get; }

		#endregion Properties
	}
}
