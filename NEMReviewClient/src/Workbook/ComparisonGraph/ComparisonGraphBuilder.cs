/*
 * Configures comparison graphs and builds a ComparisonGraph from itself. Graph-level settings are
 * fixed: resolution, masks, date range type and dates come back as constants and assignments are
 * dropped, while GetEarliestDate reads start dates from the series builders. GetSeriesOptions
 * hands out a cached list of five series-option providers, each constructed with this builder.
 * Clone and WriteTo copy the metadata fields and deep-copy every series builder through its Clone.
 * Equals compares the same fields and the series builders pairwise in order.
 */
using System;
using System.Collections.Generic;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.Workbook.Common.PostBuildActions;

namespace NEM_Review_Client.Workbook.ComparisonGraph
{
	[Models(NRDataTypes.Models.Comparison)]
	class ComparisonGraphBuilder : GraphBuilder
	{
		#region Private fields
		/// <summary>
		/// Created on first GetSeriesOptions call and then reused; Clone shares this list by
		/// reference, and WriteTo does not copy it.
		/// </summary>
		private List<SeriesOptions> seriesOptions;
		#endregion

		public override List<SeriesOptions> GetSeriesOptions()
		{
			//the SeriesOptions are somehow invalidated when coming back from running the graph,
			//so this local field is to ensure that the options are remembered between calls
			//from the SeriesTreeView - the instantiation of the options sets the graphbuilders
			//for the builders etc.
			if (seriesOptions == null)
			{
				seriesOptions = new List<SeriesOptions>();
				seriesOptions.Add(new ComparisonSeriesOptions_Facility(this));
				seriesOptions.Add(new ComparisonSeriesOptions_Gen(this));
				seriesOptions.Add(new ComparisonSeriesOptions_NLinks(this));
				seriesOptions.Add(new ComparisonSeriesOptions_Loads(this));
				seriesOptions.Add(new ComparisonSeriesOptions_FCAS(this));
			}
			return seriesOptions;
		}

		public ComparisonGraphBuilder()
		{
			this.StartDate = DateTime.Today.AddDays(-1);
			this.EndDate = DateTime.Today;
			this.DateRangeType = DateRangeType.Static;
			// Added per instance, so every new builder gets one, including the instance Clone
			// creates.
			this.PostGraphCreationEvents.Add(new EnsureNoDuplicateSeriesNames());
		}

		protected override Graph GetGraph()
		{
			return new ComparisonGraph(this);
		}

		/// <summary>
		/// Returns the smallest StartDateTime among the series builders, e.g. builders starting on
		/// day 5 and day 2 give day 2. With no series builders it returns DateTime.MaxValue. Each
		/// entry is cast to ComparisonSeriesBuilder, so any other builder type in the list throws
		/// InvalidCastException.
		/// </summary>
		public DateTime GetEarliestDate()
		{
			DateTime output = DateTime.MaxValue;
			foreach (ComparisonSeriesBuilder comp in this.SeriesBuilders)
			{
				if (comp.StartDateTime < output)
				{
					output = comp.StartDateTime;
				}
			}
			return output;
		}

		/// <summary>
		/// Always TradingPeriod; an assigned value is discarded.
		/// </summary>
		public override Resolution Resolution
		{
			get
			{
				return Resolution.TradingPeriod;
			}
			set
			{
				//not supported
			}
		}

		public override Days DaysMask
		{
			get
			{
				return Days.All;
			}
			set
			{
				//not supported - yet...
			}
		}

		/// <summary>
		/// Returns default(DateTime), which is DateTime.MinValue; StartDate and StartTime below do
		/// the same.
		/// </summary>
		public override DateTime EndDate
		{
			get
			{
				return new DateTime();
			}
			set
			{
				//not supported
			}
		}

		public override Months MonthsMask
		{
			get
			{
				return Months.All;
			}
			set
			{
				//not supported
			}
		}

		public override PublicHoliday PublicHolidaysTreatment
		{
			get
			{
				return PublicHoliday.Leave;
			}
			set
			{
				//not supported
			}
		}

		/// <summary>
		/// Always Static, so the assignment in the constructor makes no difference to what is read
		/// back.
		/// </summary>
		public override DateRangeType DateRangeType
		{
			get
			{
				return DateRangeType.Static;
			}
			set
			{
			}
		}

		public override int RelativeUnits
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		public override DateTime StartDate
		{
			get
			{
				return new DateTime();
			}
			set
			{
				//not supported
			}
		}

		public override DateTime StartTime
		{
			get
			{
				return new DateTime();
			}
			set
			{
				//not supported
			}
		}

		/// <summary>
		/// The new instance runs the constructor, so it gets its own post-creation action. The
		/// options list is shared, and each option in it still refers to this builder rather than
		/// the clone.
		/// </summary>
		public override object Clone()
		{
			ComparisonGraphBuilder output = new ComparisonGraphBuilder();
			output._chartTitle = this._chartTitle;
			output.author = this.author;
			output.dateCreated = this.dateCreated;
			output.description = this.description;
			output.name = this.name;
			output.colourManager = this.colourManager;
			output.negateMasks = this.negateMasks;
			output.seriesOptions = this.seriesOptions;
			// Each series builder is cloned so the copy can be edited without touching this graph.
			foreach (SeriesBuilder builder in this.SeriesBuilders)
			{
				output.SeriesBuilders.Add(builder.Clone() as SeriesBuilder);
			}
			return output;
		}

		/// <summary>
		/// Copies into an existing builder instead of making a new one. Any argument that is not a
		/// ComparisonGraphBuilder, null included, reaches the throw.
		/// </summary>
		public override void WriteTo(GraphBuilder graph)
		{
			if (graph is ComparisonGraphBuilder)
			{
				ComparisonGraphBuilder output = graph as ComparisonGraphBuilder;
				output._chartTitle = this._chartTitle;
				output.author = this.author;
				output.dateCreated = this.dateCreated;
				output.description = this.description;
				output.name = this.name;
				output.colourManager = this.colourManager;
				output.negateMasks = this.negateMasks;
				// Clearing first makes the target's series list an exact copy instead of an
				// append.
				output.SeriesBuilders.Clear();
				foreach (ComparisonSeriesBuilder builder in this.SeriesBuilders)
				{
					output.SeriesBuilders.Add(builder.Clone() as ComparisonSeriesBuilder);
				}
			}
			else
			{
				throw new ArgumentException("Can only write to ComparisonGraphBuilders");
			}
		}

		public override bool Equals(object obj)
		{
			if (obj is ComparisonGraphBuilder)
			{
				ComparisonGraphBuilder other = obj as ComparisonGraphBuilder;
				// Cheap field and count checks run first, so the per-series loop only runs for
				// equal-length lists.
				bool output = other._chartTitle == this._chartTitle
					&& other.author == this.author
					&& other.colourManager == this.colourManager
					&& other.dateCreated == this.dateCreated
					&& other.description == this.description
					&& other.name == this.name
					&& other.SeriesBuilders.Count == this.SeriesBuilders.Count
					&& other.negateMasks == this.negateMasks;
				if (output)
				{
					for (int i = 0; i < this.SeriesBuilders.Count; i++)
					{
						// Comparison is by position, so the same series in a different order
						// counts as unequal.
						output &= this.SeriesBuilders[i].Equals(other.SeriesBuilders[i]);
						if (!output) return false;
					}
				}
				return output;
			}
			else
			{
				return false;
			}
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
