/*
 * Sets the Gen series options for a comparison graph. Only one item may be picked and the colour
 * and graph type choices are off, but grouping is left on. GetSeriesBuilder returns a new
 * ComparisonSeriesBuilder made with the stored graphBuilder, so its data fetch and date alignment
 * apply.
 */
using NEM_Review_Client.NRDataTypes;

namespace NEM_Review_Client.Workbook.ComparisonGraph
{
    class ComparisonSeriesOptions_Gen : SeriesOptions_Gen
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
            return new ComparisonSeriesBuilder(this.graphBuilder);
        }

        public ComparisonSeriesOptions_Gen(GraphBuilder graphBuilder) 
            : base(graphBuilder)
        {
        }

        public override bool AllowGrouping
        {
            get
            {
                // Grouping is allowed here, unlike the colour and graph type choices.
                return true;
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
