/*
 * Offers facility data for one axis of a scatter graph. Selection is limited to one entity,
 * grouping is disabled, points are the only graph type, and the colour and graph-type pickers are
 * hidden. Each choice becomes a ScatterSeriesBuilder bound to this options set's graph builder.
 */
using NEM_Review_Client.NRDataTypes;

namespace NEM_Review_Client.Workbook.ScatterGraph
{
    class ScatterSeriesOptions_Facility : SeriesOptions_Facility
    {
        public override bool SingleSelectionOnly
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The new builder reads its date range and aggregation from the graph builder passed in at
        /// construction.
        /// </summary>
        public override SeriesBuilder GetSeriesBuilder()
        {
            return new ScatterSeriesBuilder(graphBuilder);
        }

        public ScatterSeriesOptions_Facility(GraphBuilder graphBuilder)
            : base(graphBuilder)
        {
        }

        public override bool AllowGrouping
        {
            get { return false; }
        }

        public override GraphTypes AllowedGraphTypes
        {
            get
            {
                return GraphTypes.Point;
            }
        }

        public override bool ShowColourSelection
        {
            get
            {
                return false;
            }
        }

        public override bool ShowGraphTypeSelection
        {
            get
            {
                return false;
            }
        }
    }
}
