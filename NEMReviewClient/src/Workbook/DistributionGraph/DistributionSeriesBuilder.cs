/*
 * Builds one band of a distribution graph. The series counts, for each period of the graph's
 * resolution, how many trading periods had a value inside a numeric range. CreateSeries fetches
 * raw trading-period data for the builder's dataset. It marks each value 1 or 0 with
 * CheckValueInRange and totals the marks at the graph's resolution. Dates, times and masks are
 * read from the owning GraphBuilder, while range limits and inclusion mode are held here, saved
 * and loaded as XML attributes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Xml;
using NEM_Review_Client.DataAccess;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;
using NEM_Review_Client.NRUtilities;
using NEM_Review_Client.Workbook.Common;
using NEM_Review_Client.Workbook.TrendingGraph;

namespace NEM_Review_Client.Workbook.DistributionGraph
{
	public class DistributionSeriesBuilder : SeriesBuilder
	{
		Aggregation aggregation;

		/// <summary>
		/// Date, time, mask and resolution settings all come from the owning graph builder so every
		/// band shares one period. Their setters throw, so these values can only be changed on the
		/// graph builder.
		/// </summary>
		public override DateTime StartDateTime
		{
			get { return this.GraphBuilder.StartDate; }
			set { throw new NotImplementedException(); }
		}

		public override DateTime EndDateTime
		{
			get { return this.GraphBuilder.EndDate; }
			set { throw new NotImplementedException(); }
		}

		public override DateRangeType DateRangeType
		{
			get { return this.GraphBuilder.DateRangeType; }
			set { throw new NotImplementedException(); }
		}

		public override int RelativeUnits
		{
			get { return this.GraphBuilder.RelativeUnits; }
			set { throw new NotImplementedException(); }
		}

		public override Resolution Resolution
		{
			get { return this.graphBuilder.Resolution; }
			set { throw new NotImplementedException(); }
		}

		/// <summary>
		/// The graph builder may be null, as Clone passes. Trading-period resolution defaults to
		/// RawData because the data is already at that grain; any other resolution defaults to
		/// Total.
		/// </summary>
		public DistributionSeriesBuilder(GraphBuilder graphBuilder)
			: base(graphBuilder)
		{
			if (graphBuilder!=null && graphBuilder.Resolution == Resolution.TradingPeriod)
			{
				this.aggregation = Aggregation.RawData;
			}
			else
			{
				this.aggregation = Aggregation.Total;
			}
		}

		public override Aggregation Aggregation
		{
			get { return aggregation; }
			set { aggregation = value; }
		}

		/// <summary>
		/// A name that is not empty is returned as set. Otherwise a label is built from the limits,
		/// using the dataset's unit format. For example, min 100 and max 300 give "&gt;= 100 and
		/// &lt;= 300" under MaxAndMin, or "&gt; 100 and &lt;= 300" otherwise.
		/// </summary>
		public override string Name
		{
			get
			{
				if (name != string.Empty)
				{
					return name;
				}
				//create a default name
				string rangeMin = this.RangeMin.ToString(AttributeHandler.GetFormat(AttributeHandler.GetUnits(dataSet), true, this.RangeMin));
				string rangeMax = this.RangeMax.ToString(AttributeHandler.GetFormat(AttributeHandler.GetUnits(dataSet), true, this.RangeMax));
				StringBuilder sb = new StringBuilder();
				if (RangeInclusionMode == RangeInclusionMode.MaxAndMin)
				{
					sb.Append(">=");
				}
				else
				{
					sb.Append(">");
				}
				sb.Append(" ");
				sb.Append(rangeMin);
				sb.Append(" and <= ");
				sb.Append(rangeMax);
				return sb.ToString();
			}
			set
			{
				name = value;
			}
		}

		/// <summary>
		/// The copy is built without a graph builder, so its delegated date and mask getters need
		/// one attached before use. The aggregation is copied over the constructor's default.
		/// DefiningObjects is cloned when present.
		/// </summary>
		public override object Clone()
		{
			DistributionSeriesBuilder output = new DistributionSeriesBuilder(null);
			output.aggregation = aggregation;
			output.color = color;
			output.dataSet = dataSet;
			if (definingObjects != null) output.definingObjects = (DatabaseEntity)definingObjects.Clone();
			output.type = type;
			output.rangeMax = rangeMax;
			output.rangeMin = rangeMin;
			output.RangeInclusionMode = RangeInclusionMode;
			return output;
		}

		/// <summary>
		/// Two builders match when their data definitions agree and aggregation, color, dataset,
		/// type and both limits are equal. RangeInclusionMode is not compared.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is DistributionSeriesBuilder)
			{
				DistributionSeriesBuilder other = obj as DistributionSeriesBuilder;
				bool output = other.EqualData(this);
				if (output)
				{
					output &= other.aggregation == aggregation
						&& other.color == color
						&& other.dataSet == dataSet
						&& other.type == type
						&& other.rangeMax == rangeMax
						&& other.rangeMin == rangeMin;
				}
				return output;
			}
			return false;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override Days DaysMask
		{
			get { return graphBuilder.DaysMask; }
			set { throw new NotImplementedException(); }
		}

		public override bool NegateMasks
		{
			get { return this.GraphBuilder.NegateMasks; }
			set { throw new NotImplementedException(); }
		}

		public override Months MonthsMask
		{
			get { return graphBuilder.MonthsMask; }
			set { throw new NotImplementedException(); }
		}

		public override PublicHoliday PublicHolidaysTreatment
		{
			get { return graphBuilder.PublicHolidaysTreatment; }
			set { throw new NotImplementedException(); }
		}

		public override DateTime StartTime
		{
			get { return this.GraphBuilder.StartTime; }
			set { throw new NotImplementedException(); }
		}

		public override DateTime EndTime
		{
			get { return this.GraphBuilder.EndTime; }
			set { throw new NotImplementedException(); }
		}

		private double rangeMax;
		public double RangeMax
		{
			get { return rangeMax; }
			set { rangeMax = value; }
		}

		private double rangeMin;
		public double RangeMin
		{
			get { return rangeMin; }
			set { rangeMin = value; }
		}

		public RangeInclusionMode RangeInclusionMode { get; set; }

		protected override Series GetSeries(Graph graph, DataTable data)
		{
			return new DistributionSeries((DistributionGraph)graph, data);
		}

		/// <summary>
		/// Raw trading-period values are always fetched, whatever the graph's resolution, so each
		/// value is tested on its own before grouping. After mapping, totalling at this.Resolution
		/// gives a count. If 10 trading periods in a day fall in range, that day's point is 10.
		/// </summary>
		public override Series CreateSeries(Graph graph)
		{
			DataRetriever retriever = DataRetriever.GetRetriever(this.DataSet);
			using(TrendingDataTable baseData = retriever.RetrieveData(this.DefiningObjects,
				this.StartDateTime, this.EndDateTime, this.StartTime, this.EndTime, this.DaysMask, this.MonthsMask,
				this.PublicHolidaysTreatment, Resolution.TradingPeriod, Aggregation.RawData, this.NegateMasks))
			{
				using(TrendingDataTable theData = DataTableOperations.Map(new MapSingleValueDelegate(CheckValueInRange), baseData))
				{
					TrendingDataTable resolvedData = DataTableOperations.ResolveAndAggregateDataTable(
						theData, this.Resolution, Aggregation.Total, this.StartDateTime, false);

					Series series = GetSeries(graph, resolvedData);
	
					series.Name = this.Name;
					series.Color = this.Color;
					// The series is tagged as the Distribution dataset, not the dataset its data
					// came from.
					series.DataSet = NRDataSet.Distribution;
					series.DefiningObjects = this.DefiningObjects;
					series.Stack = this.Stack;
					series.Type = this.Type;
					series.Aggregation = this.Aggregation;
					series.DaysMask = this.DaysMask;
					series.EndDateTime = this.EndDateTime;
					series.EndTime = this.EndTime;
					series.MonthsMask = this.MonthsMask;
					series.PublicHolidaysTreatment = this.PublicHolidaysTreatment;
					series.Resolution = this.Resolution;
					series.DateRangeType = this.DateRangeType;
					series.RelativeUnits = this.RelativeUnits;
					series.Stack = this.Stack;
					series.StartDateTime = this.StartDateTime;
					series.StartTime = this.StartTime;
					return series;
				}
			}
		}

		/// <summary>
		/// The range is open at the bottom and closed at the top unless the mode is MaxAndMin. With
		/// min 100 and max 300, 300 gives 1 and 301 gives 0. The value 100 gives 1 only under
		/// MaxAndMin.
		/// </summary>
		protected double CheckValueInRange(double value)
		{
			if (value <= this.RangeMax)
			{
				if (value > this.RangeMin)
				{
					return 1;
				}
				else if (this.RangeInclusionMode == RangeInclusionMode.MaxAndMin && value == this.RangeMin)
				{
					return 1;
				}
				return 0;
			}
			return 0;
		}

		#region saving
		/// <summary>
		/// The base element must load first; if it fails, the limits are left unread and false is
		/// returned.
		/// </summary>
		public override bool Load(XmlElement savedElement, Version saveFileVersion)
		{
			if (!base.Load(savedElement,saveFileVersion)) return false;
			
			// Save writes the limits with a decimal point. Older files wrote them in the saving
			// machine's culture, where a comma is always the decimal separator, as no group
			// separators were written.
			this.RangeMax = double.Parse(savedElement.GetAttribute("RangeMax").Replace(',', '.'), CultureInfo.InvariantCulture);
			this.RangeMin = double.Parse(savedElement.GetAttribute("RangeMin").Replace(',', '.'), CultureInfo.InvariantCulture);

			return true;
		}
		public override void Save(ref XmlElement savedElement)
		{
			base.Save(ref savedElement);
			// Invariant culture writes a decimal point, which Load reads back unchanged.
			savedElement.SetAttribute("RangeMax", this.RangeMax.ToString(CultureInfo.InvariantCulture));
			savedElement.SetAttribute("RangeMin", this.RangeMin.ToString(CultureInfo.InvariantCulture));
		}
		#endregion
	}
}
