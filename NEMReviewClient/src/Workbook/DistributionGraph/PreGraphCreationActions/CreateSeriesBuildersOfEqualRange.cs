/*
 * Splits the span from the data minimum to the maximum into numberOfRanges bands of equal width.
 * For example, min 0, max 100 and 4 bands give a width of 25 and the bands 0–25, 25–50, 50–75 and
 * 75–100. A count of zero produces no bands.
 */
using System.Collections.Generic;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;
using NEM_Review_Client.NRUtilities;

namespace NEM_Review_Client.Workbook.DistributionGraph.PreGraphCreationActions
{
	public class CreateSeriesBuildersOfEqualRange : CreateDistributionsSeriesBuildersAction
	{
		public override List<BandRange> CalculateBandRanges(TrendingDataTable data, double numberOfRanges)
		{
			double max = 0;
			double min = 0;
			max = DataTableOperations.CalculateAggregate(Aggregation.Max, data);
			min = DataTableOperations.CalculateAggregate(Aggregation.Min, data);
			double totalRange = max - min;
			double incrementSize = totalRange / numberOfRanges;
			List<BandRange> ranges = new List<BandRange>();
			for (int i = 1; i <= numberOfRanges; i++)
			{
				BandRange range = new BandRange();
				range.Min = min+(i - 1) * incrementSize;
				// The last band ends at the maximum itself, which min + n * width can miss by a rounding.
				range.Max = i == numberOfRanges ? max : min+i * incrementSize;
				ranges.Add(range);
			}
			return ranges;
		}
	}
}
