namespace NEM_Review_Client.Workbook
{
	/// <summary>
	/// Interface for representing some action that can occur directly after a 
	/// graph has been created.
	/// </summary>
	public interface IPostGraphCreationAction
	{
		/// <summary>
		/// Implements the required action.
		/// </summary>
		/// <param name="graph">The graph to perform a post creation action on.</param>
		void DoAction(Graph graph);
	}
}
