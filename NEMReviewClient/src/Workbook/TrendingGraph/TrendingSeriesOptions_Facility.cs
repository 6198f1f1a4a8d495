/*
 * Offers facility data for trending graphs. Many entities may be selected but grouping is
 * disabled. Each choice becomes a TrendingSeriesBuilder tied to this options set's graph builder,
 * keeping the base pickers and graph types.
 */
using NEM_Review_Client.NRDataTypes;

namespace NEM_Review_Client.Workbook.TrendingGraph
{
    class TrendingSeriesOptions_Facility : SeriesOptions_Facility
    {
        public override bool SingleSelectionOnly
        {
            get
            {
                return false;
            }
        }

        public override SeriesBuilder GetSeriesBuilder()
        {
            return new TrendingSeriesBuilder(graphBuilder);
        }

        public TrendingSeriesOptions_Facility(GraphBuilder graphBuilder)
            : base(graphBuilder)
        {
        }

        public override bool AllowGrouping
        {
            get { return false; }
        }
    }
}
