/*
 * Configures a two-series scatter graph over a date range. The constructor seeds X and Y with
 * placeholder NoSeries builders, and the XSeries and YSeries setters swap builders while keeping X
 * at index 0 and Y at the last index. Resolution and Aggregation are coupled: TradingPeriod
 * resolution forces RawData, and any other resolution turns RawData into Mean. Clone, WriteTo and
 * Equals copy or compare the settings field by field, with the series builders cloned or compared
 * in order. CanExecute reports readiness only once exactly two real series are set.
 */
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.Workbook.Common.PostBuildActions;
using System;
using System.Collections.Generic;

namespace NEM_Review_Client.Workbook.ScatterGraph
{
    [ModelsAttribute(Models.Scatter)]
    class ScatterGraphBuilder : GraphBuilder
    {
       
        /// <summary>
        /// Built on the first GetSeriesOptions call and then reused; Clone hands the same list to
        /// the copy.
        /// </summary>
        private List<SeriesOptions> seriesOptions;
        /// <summary>
        /// Backing field for Aggregation. The constructor does not set it, so it keeps the enum's
        /// default value until Aggregation or Resolution assigns it.
        /// </summary>
        private Aggregation aggregate;

        /// <summary>
        /// The getter builds the title from StartDate and EndDate in short date format on every
        /// read. The setter only passes the value to the base property.
        /// </summary>
        public override string ChartTitle
        {
            get
            {
                return "Market Data between " + StartDate.ToShortDateString() + " and " + EndDate.ToShortDateString();
            }
            set
            {
                base.ChartTitle = value;
            }
        }

        /// <summary>
        /// Creates the five scatter option sets in a fixed order on the first call: facility,
        /// generation, links, loads, then FCAS. Each one is bound to this builder, and later calls
        /// return the same list.
        /// </summary>
        public override List<SeriesOptions> GetSeriesOptions()
        {
            if (seriesOptions == null)
            {
                seriesOptions = new List<SeriesOptions>();
                seriesOptions.Add(new ScatterSeriesOptions_Facility(this));
                seriesOptions.Add(new ScatterSeriesOptions_Gen(this));
                seriesOptions.Add(new ScatterSeriesOptions_NLinks(this));
                seriesOptions.Add(new ScatterSeriesOptions_Loads(this));
                seriesOptions.Add(new ScatterSeriesOptions_FCAS(this));
            }

            return seriesOptions;
        }

        /// <summary>
        /// Defaults to a static range from yesterday to today. Assigning X first and then Y gives
        /// exactly two placeholders. At X the list is empty, so the getter returns null and the
        /// placeholder is added. At Y there is only one builder, so the Y getter returns null and a
        /// second placeholder is added.
        /// </summary>
        public ScatterGraphBuilder()
        {
            StartDate = DateTime.Today.AddDays(-1d);
            EndDate = DateTime.Today;       
            DateRangeType = DateRangeType.Static;

            XSeries = ScatterSeriesBuilder.EmptySeries;
            YSeries = ScatterSeriesBuilder.EmptySeries;
        }

        protected override Graph GetGraph()
        {
            return new ScatterGraph(this);
        }

        /// <summary>
        /// After storing the resolution, the setter fixes up the aggregation. TradingPeriod always
        /// means RawData. Leaving TradingPeriod with RawData still set changes it to Mean, and any
        /// other aggregation is kept.
        /// </summary>
        public override Resolution Resolution
        {
              get 
	        {
		        return base.Resolution;
	        }
	        set 
	        {
                base.Resolution = value;

                if (value == Resolution.TradingPeriod)
                {
                    Aggregation = Aggregation.RawData;
                }
                else if ( Aggregation == Aggregation.RawData)
                {
                    Aggregation = Aggregation.Mean;
                }
	        }
        }

        /// <summary>
        /// The getter reads index 0, or returns null when there are no builders.
        /// </summary>
        public  ScatterSeriesBuilder XSeries
        {
	        get 
		    { 
			     if(SeriesBuilders.Count > 0)
                    return (ScatterSeriesBuilder)SeriesBuilders[0];

			     return null; 
		    }
            set
            {
                if (XSeries != value)
                {
                    if (XSeries != null)
                        SeriesBuilders.Remove(XSeries);

                    // Add puts the value after the Y builder, so MoveUp must bring it in front,
                    // because the X getter reads index 0.
                    SeriesBuilders.Add(value);
                    SeriesBuilders.MoveUp(value);
                }
            }
        }

        /// <summary>
        /// The getter reads the last builder, but only when there are at least two. With a single
        /// builder, Y is null, so the setter adds without removing.
        /// </summary>
        public  ScatterSeriesBuilder YSeries
        {
	        get 
		    { 
			     if(SeriesBuilders.Count > 1)
                    return (ScatterSeriesBuilder) SeriesBuilders[SeriesBuilders.Count - 1];

			     return null; 
		    }
            set
            {
                if (YSeries != value)
                {
                    if (YSeries != null)
                        SeriesBuilders.Remove(YSeries);

                    // Add already places the new builder last, where the getter looks for Y.
                    // MoveDown is applied to it after that.
                    SeriesBuilders.Add(value);
                    SeriesBuilders.MoveDown(value);
                }
            }
        }

        /// <summary>
        /// While the resolution is TradingPeriod, every assigned value is stored as RawData.
        /// Otherwise a request for RawData is stored as Mean, so RawData exists only at
        /// TradingPeriod resolution.
        /// </summary>
        public Aggregation Aggregation
        {
            get { return aggregate; }
            set 
            {
              

                if (Resolution == Resolution.TradingPeriod)
                {
                    aggregate = Aggregation.RawData;
                    return;
                }
                else if (value != Aggregation.RawData)
                    aggregate = value;
                else
                    aggregate = Aggregation.Mean;
            }
        }

        public override Boolean Load(System.Xml.XmlElement savedSettings, Version saveFileVerion)
        {
            // Drops the two placeholders added by the constructor, so the loaded series take
            // indexes 0 and 1 rather than being appended after them.
            SeriesBuilders.Clear();
            return base.Load(savedSettings, saveFileVerion);
        }

        /// <summary>
        /// Copies every setting into a new builder and gives it independent clones of each series
        /// builder.
        /// </summary>
        public override object Clone()
        {
            // The placeholder the constructor adds is removed first, as Load does, so the copied
            // series keep their X and Y places.
            ScatterGraphBuilder graph = new ScatterGraphBuilder();
            graph.SeriesBuilders.Clear();

            graph._chartTitle = _chartTitle;
            graph.author = author;
            graph.colourManager = colourManager;
            graph.dateCreated = dateCreated;
            graph.daysMask = daysMask;
            graph.description = description;
            graph.endDateTime = endDateTime;
            graph.endTime = endTime;
            graph.monthsMask = monthsMask;
            graph.name = name;
            graph.pubHolidaysTreatment = pubHolidaysTreatment;
            graph.resolution = resolution;
            graph.DateRangeType = DateRangeType;
            graph.RelativeUnits = RelativeUnits;
            graph.startDateTime = startDateTime;
            graph.startTime = startTime;
            graph.aggregate = aggregate;
            graph.negateMasks = negateMasks;
            // The copy shares this list, and its options still point at the builder that created
            // them rather than at the clone.
            graph.seriesOptions = seriesOptions;

            foreach (SeriesBuilder series in SeriesBuilders)
            {
                graph.SeriesBuilders.Add(series.Clone() as SeriesBuilder);
            }

            return graph;
        }

        /// <summary>
        /// Overwrites an existing scatter builder with this one's settings and replaces its series
        /// with fresh clones. The target keeps its own seriesOptions list.
        /// </summary>
        public override void WriteTo(GraphBuilder graph)
        {
            if (graph is ScatterGraphBuilder)
            {
                ScatterGraphBuilder g = graph as ScatterGraphBuilder;

                g._chartTitle = _chartTitle;
                g.author = author;
                g.colourManager = colourManager;
                g.dateCreated = dateCreated;
                g.daysMask = daysMask;
                g.description = description;
                g.endDateTime = endDateTime;
                g.endTime = endTime;
                g.monthsMask = monthsMask;
                g.name = name;
                g.pubHolidaysTreatment = pubHolidaysTreatment;
                g.resolution = resolution;
                g.DateRangeType = DateRangeType;
                g.RelativeUnits = RelativeUnits;
                g.startDateTime = startDateTime;
                g.startTime = startTime;
                g.aggregate = aggregate;
                g.negateMasks = negateMasks;

                // Clears the target's series first, so its old X and Y, including any
                // placeholders, do not stay ahead of the copied ones.
                g.SeriesBuilders.Clear();

                foreach (SeriesBuilder sb in SeriesBuilders)
                {
                    g.SeriesBuilders.Add(sb.Clone() as SeriesBuilder);
                }
            }
            else
            {
                // Any other builder type, and null, lands here, because the is test fails for
                // both.
                throw new ArgumentException("Can only write to ScatteraGraphBuilder");
            }
        }

        /// <summary>
        /// Returns false for null or a non-scatter object. Otherwise every setting must match and
        /// the series builders must be equal pair by pair in the same order, so swapping X and Y
        /// makes two builders unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ScatterGraphBuilder)
            {
                ScatterGraphBuilder o = obj as ScatterGraphBuilder;

                bool equal = o._chartTitle == _chartTitle &&
                             o.author == author &&
                             o.colourManager == colourManager &&
                             o.dateCreated == dateCreated &&
                             o.daysMask == daysMask &&
                             o.description == description &&
                             o.endDateTime == endDateTime &&
                             o.endTime == endTime &&
                             o.monthsMask == monthsMask &&
                             o.name == name &&
                             o.pubHolidaysTreatment == pubHolidaysTreatment &&
                             o.resolution == resolution &&
                             o.DateRangeType == DateRangeType &&
                             o.RelativeUnits == RelativeUnits &&
                             o.startDateTime == startDateTime &&
                             o.startTime == startTime &&
                             o.SeriesBuilders.Count == SeriesBuilders.Count &&
                             o.aggregate == aggregate &&
                             o.negateMasks == negateMasks;

                if (equal)
                {
                    for (int i = 0; i < SeriesBuilders.Count; i++)
                    {
                        equal &= SeriesBuilders[i].Equals(o.SeriesBuilders[i]);
                        if (!equal)
                            return false;
                    }
                }

                return equal;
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

        /// <summary>
        /// True only with exactly two builders, neither of them a placeholder. A real builder
        /// compared with EmptySeries reaches NoSeries.EqualData, which returns false, so the not
        /// turns that into true. A placeholder matches through NoSeries.Equals.
        /// </summary>
        public override bool CanExecute
        {
            get
            {
                return SeriesBuilders.Count == 2 &&
                       !SeriesBuilders[0].Equals(ScatterSeriesBuilder.EmptySeries) &&
                       !SeriesBuilders[1].Equals(ScatterSeriesBuilder.EmptySeries);
            }
        }
    }
}
