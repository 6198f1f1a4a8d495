namespace NEM_Review_Client.Workbook
{
	using System.Xml;

	/// <summary>
	/// Insures that all research building blocks can save and load their 
	/// settings off of an xml element.
	/// </summary>
	public interface IResearchRequest
	{
		/// <summary>
		/// Saves this settings of this instance.
		/// </summary>
		/// <param name="saveDoc">The XmlDocument into which this elements settings
		/// are to be saved.</param>
		/// <returns>The XmlElement which has all the saved settings of this
		/// instance.</returns>
		XmlElement Save(XmlDocument saveDoc);

		/// <summary>
		/// Loads the specified xml element.
		/// </summary>
		/// <param name="savedSettings">The saved settings.</param>
		/// <param name="saveFileVersion">The version of the saved settings.</param>
		/// <returns>Success if the settings were able to be loaded, false otherwise.
		/// </returns>
		bool Load(XmlElement savedSettings, System.Version saveFileVersion);

		/// <summary>
		/// Gets the name for the research element that the request is placed
		/// in, can be Graph, Chart, or SeriesGroup.
		/// </summary>
		/// <value>The research name.</value>
		string Name { get; }
	}
}
