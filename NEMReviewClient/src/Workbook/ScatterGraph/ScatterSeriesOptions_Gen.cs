/*
 * Generator series options for scatter graphs: one selection only, each creating a
 * ScatterSeriesBuilder for the owning graph builder. Grouping is allowed, stacked line is the only
 * graph type, and colour and graph-type selection are hidden.
 */
using NEM_Review_Client.NRDataTypes;

namespace NEM_Review_Client.Workbook.ScatterGraph
{
    internal class ScatterSeriesOptions_Gen : SeriesOptions_Gen
    {
        public override bool SingleSelectionOnly => true;
        public override SeriesBuilder GetSeriesBuilder()
        {
            return new ScatterSeriesBuilder(graphBuilder);
        }

        public ScatterSeriesOptions_Gen(GraphBuilder graphBuilder)
            : base(graphBuilder)
        {
        }

        public override bool AllowGrouping => true;

        public override GraphTypes AllowedGraphTypes => GraphTypes.StackedLine;

        public override bool ShowColourSelection => false;
        public override bool ShowGraphTypeSelection => false;
    }
}
