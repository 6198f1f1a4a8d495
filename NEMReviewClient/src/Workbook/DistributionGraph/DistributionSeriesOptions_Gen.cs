/*
 * Series options for choosing Gen data in a distribution graph. A choice yields a
 * DistributionSeriesBuilder bound to the graph builder. Only one item can be picked, but, unlike
 * the sibling option classes, grouping is allowed. The series is fixed as an area chart, and the
 * colour and graph-type pickers are hidden.
 */
using NEM_Review_Client.NRDataTypes;

namespace NEM_Review_Client.Workbook.DistributionGraph
{
	internal class DistributionSeriesOptions_Gen : SeriesOptions_Gen
	{
		public override bool SingleSelectionOnly
		{
			get { return true; }
		}

		public override SeriesBuilder GetSeriesBuilder()
		{
			return new DistributionSeriesBuilder(graphBuilder);
		}

        public DistributionSeriesOptions_Gen(GraphBuilder graphBuilder)
            : base(graphBuilder)
        { }

		public override bool AllowGrouping
		{
			get { return true; }
		}

		public override GraphTypes AllowedGraphTypes
		{
			get { return GraphTypes.Area; }
		}

		public override bool ShowColourSelection
		{
			get { return false; }
		}

		public override bool ShowGraphTypeSelection
		{
			get { return false; }
		}
	}
}
