/*
 * Lays out fixed-width bands starting at the data minimum, continuing until one band reaches the
 * maximum. For example, min 3, max 20 and width 5 give 3–8, 8–13, 13–18 and 18–23.
 */
using System.Collections.Generic;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;
using NEM_Review_Client.NRUtilities;

namespace NEM_Review_Client.Workbook.DistributionGraph.PreGraphCreationActions
{
	public class CreateSeriesBuildersOfSpecificRange : CreateDistributionsSeriesBuildersAction
	{
		public override List<BandRange> CalculateBandRanges(TrendingDataTable data, double rangeSize)
		{
			double max = 0;
			double min = 0;
			max = DataTableOperations.CalculateAggregate(Aggregation.Max, data);
			min = DataTableOperations.CalculateAggregate(Aggregation.Min, data);
			List<BandRange> ranges = new List<BandRange>();
			BandRange range;
			do
			{
				range = new BandRange();
				range.Min = min + ranges.Count*rangeSize;
				range.Max = min + (ranges.Count+1) * rangeSize;
				ranges.Add(range);
			} while (range.Max < max && rangeSize > 0);
			return ranges;
		}
	}
}
