/*
 * Offers FCAS data for trending graphs. Several entities may be picked and grouping is off. Each
 * choice becomes a TrendingSeriesBuilder bound to this options set's graph builder, with the base
 * colour and graph-type defaults kept.
 */
using NEM_Review_Client.NRDataTypes;

namespace NEM_Review_Client.Workbook.TrendingGraph
{
    class TrendingSeriesOptions_FCAS : SeriesOptions_FCAS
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

        public TrendingSeriesOptions_FCAS(GraphBuilder graphBuilder)
            : base(graphBuilder)
        {
        }

        public override bool AllowGrouping
        {
            get { return false; }
        }
    }
}
