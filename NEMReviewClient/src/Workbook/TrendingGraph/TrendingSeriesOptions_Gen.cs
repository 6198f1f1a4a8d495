/*
 * Offers generation data for trending graphs with multiple selection. Grouping is allowed only
 * here among the five trending option sets. Each choice becomes a TrendingSeriesBuilder tied to
 * this options set's graph builder.
 */
using NEM_Review_Client.NRDataTypes;

namespace NEM_Review_Client.Workbook.TrendingGraph
{
    class TrendingSeriesOptions_Gen : SeriesOptions_Gen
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

        public TrendingSeriesOptions_Gen(GraphBuilder graphBuilder)
            : base(graphBuilder)
        {
        }


        public override bool AllowGrouping
        {
            get { return true; }
        }
    }
}
