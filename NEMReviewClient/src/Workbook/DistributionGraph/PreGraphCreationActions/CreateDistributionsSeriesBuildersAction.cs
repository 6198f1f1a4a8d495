/*
 * Base for pre-build actions that expand one DistributionSeriesBuilder into a set of band
 * builders. DoAction takes the first distribution builder as the prototype and retrieves its raw
 * trading-period data. It asks the subclass's CalculateBandRanges for the bands, clones the
 * prototype once per band, and assigns colours and inclusion modes. It then replaces every
 * existing distribution builder with the new ones. NumberOfRangesOrRangeSize must be set before
 * DoAction runs; subclasses read it as either a band count or a band width.
 */
using System.Collections.Generic;
using System.Drawing;
using NEM_Review_Client.DataAccess;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;
using NEM_Review_Client.NRUtilities;
using NEM_Review_Client.Workbook.TrendingGraph;

namespace NEM_Review_Client.Workbook.DistributionGraph.PreGraphCreationActions
{
	public abstract class CreateDistributionsSeriesBuildersAction : IPreGraphCreationAction
	{
		/// <summary>
		/// The two bounds of one band. Whether Min itself is counted is decided later by the
		/// builder's RangeInclusionMode.
		/// </summary>
		public struct BandRange
		{
			public double Min { get; set; }

			public double Max { get; set; }
		}

		/// <summary>
		/// Cloning carries over the prototype's data selection and settings, so only the bounds
		/// differ between bands.
		/// </summary>
		public virtual DistributionSeriesBuilder CreateSeriesBuilder(BandRange range, DistributionSeriesBuilder protoType)
		{
			DistributionSeriesBuilder dsb = protoType.Clone() as  DistributionSeriesBuilder;
			dsb.RangeMax = range.Max;
			dsb.RangeMin = range.Min;
			return dsb;
		}

		public virtual List<DistributionSeriesBuilder> CreateSeriesBuilders(List<BandRange> ranges, DistributionSeriesBuilder protoType)
		{
			List<DistributionSeriesBuilder> builders = new List<DistributionSeriesBuilder>();
			foreach (BandRange range in ranges)
			{
				builders.Add(CreateSeriesBuilder(range, protoType));
			}
			return builders;
		}

		public void DoAction(GraphBuilder builder)
		{
			DistributionSeriesBuilder prototype = null;
			foreach (SeriesBuilder tsb in builder.SeriesBuilders)
			{
				if (tsb is DistributionSeriesBuilder)
				{
					prototype = (DistributionSeriesBuilder)tsb;
					break;
				}
			}
			// A distribution builder has to be present already, because every band is cloned from
			// it.
			if (prototype == null)
			{
				throw new System.InvalidOperationException("Can only create series builders if a distribution series builder already exists " +
					"in the collection to use as a prototype");
			}

			DataRetriever retriever = DataRetriever.GetRetriever(prototype.DataSet);
			// Raw trading-period values are used so the bands reflect the spread of individual
			// values, the same granularity that DistributionSeriesBuilder.CreateSeries tests.
			TrendingDataTable dataTable = retriever.RetrieveData(prototype.DefiningObjects, prototype.StartDateTime, prototype.EndDateTime,
				prototype.StartTime, prototype.EndTime, prototype.DaysMask, prototype.MonthsMask, prototype.PublicHolidaysTreatment,
				Resolution.TradingPeriod, Aggregation.RawData, prototype.NegateMasks);

			List<BandRange> ranges = CalculateBandRanges(dataTable, NumberOfRangesOrRangeSize);
			List<DistributionSeriesBuilder> builders = CreateSeriesBuilders(ranges, prototype);
			SetColoursAndRangeInclusionModes(builders);
			// The old distribution builders, including the prototype, are removed only after the
			// clones exist. Other builder types, such as a trending builder, are kept, and the new
			// bands are appended after them.
			for (int i = builder.SeriesBuilders.Count-1; i >= 0; i--)
			{
				if (builder.SeriesBuilders[i] is DistributionSeriesBuilder)
				{
					builder.SeriesBuilders.Remove(builder.SeriesBuilders[i]);
				}
			}
			foreach (DistributionSeriesBuilder item in builders)
			{
				builder.SeriesBuilders.Add(item);
			}
		}

		public double NumberOfRangesOrRangeSize { get; set; }

		public abstract List<BandRange> CalculateBandRanges(TrendingDataTable data, double numRangesOrRangeSize);

		/// <summary>
		/// The colour scale is sized to the number of bands. Only the first band uses MaxAndMin, so
		/// the lowest value is counted; every later band uses MaxOnly, so a shared edge belongs
		/// only to the lower band. For bands 0–10 and 10–20, the value 0 and the value 10 both
		/// count in the first band only.
		/// </summary>
		protected void SetColoursAndRangeInclusionModes(List<DistributionSeriesBuilder> seriesBuilders)
		{
			ColorManager rm = new ColorManager();
			rm.SetColorModeToScale(seriesBuilders.Count);
			for (int i = 0; i < seriesBuilders.Count; i++)
			{
				seriesBuilders[i].Color = rm.GetNextColour();
				if (i == 0)
				{
					seriesBuilders[i].RangeInclusionMode = RangeInclusionMode.MaxAndMin;
				}
				else
				{
					seriesBuilders[i].RangeInclusionMode = RangeInclusionMode.MaxOnly;
				}
			}
		}
	}
}
