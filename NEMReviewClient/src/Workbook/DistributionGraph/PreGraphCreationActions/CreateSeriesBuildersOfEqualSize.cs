/*
 * Splits the data into bands holding roughly equal numbers of values. Rows are sorted ascending,
 * and band edges are read at evenly spaced row indexes. For example, 10 rows in 4 bands give a
 * step of 2.5, so the lower indexes are 0, 2, 5 and 7 and the upper indexes are 2, 5, 7 and 10.
 */
using System.Collections.Generic;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;
using NEM_Review_Client.NRUtilities;

namespace NEM_Review_Client.Workbook.DistributionGraph.PreGraphCreationActions
{
	public class CreateSeriesBuildersOfEqualSize : CreateDistributionsSeriesBuildersAction
	{
		public override List<BandRange> CalculateBandRanges(TrendingDataTable data, double numberOfRanges)
		{
			double max = 0;
			max = DataTableOperations.CalculateAggregate(Aggregation.Max, data);
			double incrementSize = data.Rows.Count / numberOfRanges;
			// An empty filter selects every row, sorted by Value ascending.
			TrendingRow[] rows = (TrendingRow[])data.Select("", "Value asc");
			List<BandRange> ranges = new List<BandRange>();
			for (int i = 1; i <= numberOfRanges; i++)
			{
				// Truncating to int picks the row at or below the fractional position. With no
				// rows, rows[0] is out of range.
				int lower = (int)((i - 1) * incrementSize);
				int upper = (int)(i * incrementSize);
				BandRange range = new BandRange();
				range.Min = rows[lower].Value;
				// Only the last band's upper index can reach rows.Length, and in that case the
				// data maximum is used as its upper bound.
				if (upper < rows.Length)
				{
					range.Max = rows[upper].Value;
				}
				else
				{
					//the data is being rounded off between lines sometimes and not summing to the expected value.
					range.Max = max;
				}
				ranges.Add(range);
			}
			return ranges;
		}
	}
}
