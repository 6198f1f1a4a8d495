/*
 * A graph type for comparison workbooks; it adds nothing to Graph and is built from a
 * ComparisonGraphBuilder.
 */
namespace NEM_Review_Client.Workbook.ComparisonGraph
{
	class ComparisonGraph : Graph
	{
		public ComparisonGraph(ComparisonGraphBuilder graphBuilder)
			: base(graphBuilder)
		{
		}
	}
}
