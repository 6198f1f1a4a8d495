namespace NEM_Review_Client.Workbook
{
	using System.Drawing;
	using NEM_Review_Client.NRDataTypes;

	/// <summary>
	/// Shared interface for any class that contains the collection of 
	/// details that describe a series.
	/// </summary>
	public interface ISeriesDetails
	{
		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>The name.</value>
		string Name { get; set; }

		/// <summary>
		/// Gets or sets the color.
		/// </summary>
		/// <value>The color.</value>
		Color Color { get; set; }

		/// <summary>
		/// Gets or sets the type.
		/// </summary>
		/// <value>The type.</value>
		GraphTypes Type { get; set; }

		/// <summary>
		/// The database entities whose data make up this series.
		/// </summary>
		DatabaseEntity DefiningObjects { get; set; }

		/// <summary>
		/// Gets or sets the data set.
		/// </summary>
		/// <value>The data set.</value>
		NRDataSet DataSet { get; set; }

		/// <summary>
		/// Gets or sets the stack.
		/// </summary>
		/// <value>The stack.</value>
		int Stack { get; set; }
	}
}
