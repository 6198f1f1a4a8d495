/*
 * Series options for choosing Facility data in a distribution graph. Each choice becomes a
 * DistributionSeriesBuilder tied to the current graph builder. Selection is limited to one item,
 * grouping is disabled, and the series is fixed as an area chart with the colour and graph-type
 * pickers hidden.
 */
using NEM_Review_Client.NRDataTypes;

namespace NEM_Review_Client.Workbook.DistributionGraph
{
	internal class DistributionSeriesOptions_Facility : SeriesOptions_Facility
	{
		public override bool SingleSelectionOnly
		{
			get { return true; }
		}

		public override SeriesBuilder GetSeriesBuilder()
		{
			return new DistributionSeriesBuilder(graphBuilder);
		}

        public DistributionSeriesOptions_Facility(GraphBuilder graphBuilder)
            : base(graphBuilder)
        { }

		public override bool AllowGrouping
		{
			get { return false; }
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
