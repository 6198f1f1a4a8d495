/*
 * After a distribution graph is built, moves the first TrendingSeries out of its series collection
 * into ActualDataSeries, so the actual-data line is held apart from the band series. Other graph
 * types are left unchanged.
 */
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.Workbook.TrendingGraph;

namespace NEM_Review_Client.Workbook.DistributionGraph.PostGraphCreationActions
{
	public class CleanUpActualDataSeries : IPostGraphCreationAction
	{
		public void DoAction(Graph graph)
		{
			if (graph is DistributionGraph)
			{
				DistributionGraph dg = (DistributionGraph)graph;
				TrendingSeries ts = null;
				foreach (Series s in dg.SeriesCollection)
				{
					if (s is TrendingSeries)
					{
						ts = (TrendingSeries)s;
						break;
					}
				}
				if (ts != null)
				{
					dg.ActualDataSeries = ts;
					// It is removed without disposing because the graph still uses it as
					// ActualDataSeries.
					dg.SeriesCollection.RemoveWithoutDisposing(ts);
				}
			}
		}
	}
}
