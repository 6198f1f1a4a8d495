/*
 * Sets the load series options for a comparison graph. Single selection is required, and grouping,
 * colour choice and graph type choice are all turned off. GetSeriesBuilder hands the stored
 * graphBuilder to a new ComparisonSeriesBuilder, which then fetches the data and shifts its dates
 * for comparison.
 */
using NEM_Review_Client.NRDataTypes;

namespace NEM_Review_Client.Workbook.ComparisonGraph
{
    class ComparisonSeriesOptions_Loads : SeriesOptions_Loads
    {
        public override bool SingleSelectionOnly
        {
            get
            {
                return true;
            }
        }

        public override SeriesBuilder GetSeriesBuilder()
        {
            // Every call creates a new builder.
            return new ComparisonSeriesBuilder(this.graphBuilder);
        }

        public ComparisonSeriesOptions_Loads(GraphBuilder graphBuilder) 
            : base(graphBuilder)
        {
        }

        public override bool AllowGrouping
        {
            get
            {
                return false;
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
