/*
 * A series type for comparison graphs, built from a ComparisonGraph and a DataTable; all behaviour
 * comes from the Series base.
 */
using System.Data;

namespace NEM_Review_Client.Workbook.ComparisonGraph
{
	class ComparisonSeries : Series
	{
		public ComparisonSeries(ComparisonGraph graph, DataTable series) 
			: base(graph, series)
		{
		}
	}
}
