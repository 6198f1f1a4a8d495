/*
 * Offers load data for trending graphs. Several entities may be picked and grouping is turned off.
 * Each choice becomes a TrendingSeriesBuilder bound to this options set's graph builder, keeping
 * the base graph types.
 */
using NEM_Review_Client.NRDataTypes;

namespace NEM_Review_Client.Workbook.TrendingGraph
{
    class TrendingSeriesOptions_Loads : SeriesOptions_Loads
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

        public TrendingSeriesOptions_Loads(GraphBuilder graphBuilder)
            : base(graphBuilder)
        {
        }

        public override bool AllowGrouping
        {
            get { return false; }
        }
    }
}
