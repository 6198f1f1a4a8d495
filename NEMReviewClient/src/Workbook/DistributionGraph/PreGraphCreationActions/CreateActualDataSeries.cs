/*
 * Before a distribution graph is built, removes any TrendingSeriesBuilder left from an earlier
 * build. If IncludeActualDataSeries is set, it appends a new light-grey line builder that copies
 * the data set, defining objects and aggregation of the first remaining series builder.
 */
using System.Drawing;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.Workbook.TrendingGraph;

namespace NEM_Review_Client.Workbook.DistributionGraph.PreGraphCreationActions
{
	public class CreateActualDataSeries : IPreGraphCreationAction
	{
		public void DoAction(GraphBuilder builder)
		{
			if (builder is DistributionGraphBuilder)
			{
				DistributionGraphBuilder dgb = builder as DistributionGraphBuilder;
				// Iterating backwards keeps the indexes still to be visited valid while items are
				// removed.
				for (int i = builder.SeriesBuilders.Count-1; i >= 0; i--)
				{
					if (builder.SeriesBuilders[i] is TrendingSeriesBuilder)
					{
						builder.SeriesBuilders.Remove(builder.SeriesBuilders[i]);
					}
				}
				if (dgb.IncludeActualDataSeries)
				{
					TrendingSeriesBuilder tsb = new TrendingSeriesBuilder(dgb);
					tsb.Color = Color.LightGray;
					// Needs at least one series builder to remain after the removal above.
					tsb.DataSet = dgb.SeriesBuilders[0].DataSet;
					tsb.DefiningObjects = dgb.SeriesBuilders[0].DefiningObjects;
					tsb.Type = GraphTypes.Line;
					tsb.Aggregation = dgb.SeriesBuilders[0].Aggregation;

					dgb.SeriesBuilders.Add(tsb);
				}
			}
		}
	}
}
