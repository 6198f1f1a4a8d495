namespace NEM_Review_Client.Workbook
{
	/// <summary>
	/// Interface for representing some action that can occur directly before a 
	/// graph is created, and can modify the GraphBuilder, i.e. the graphs recipie, or side 
	/// effect the creation of the graph.
	/// </summary>
	public interface IPreGraphCreationAction
	{
		/// <summary>
		/// Does the required action, and can side effect the GraphBuilder.
		/// </summary>
		/// <param name="builder">The GraphBuilder that contains all the info to build a graph.</param>
		void DoAction(GraphBuilder builder);
	}
}
