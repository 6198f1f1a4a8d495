/*
 * TrendingGraph is a thin Graph for time-trend charts, and TrendingGraphBuilder configures one
 * with any number of series. New builders default to a static range from yesterday to today and
 * register an action that keeps series names distinct after the graph is created. The builder
 * holds a graph-wide Aggregation that its TrendingSeriesBuilders use unless they override it. The
 * builder saves the aggregation as an XML integer attribute and reads it back only for save files
 * at version 2.3 or later. Clone, WriteTo and Equals copy or compare every setting field by field,
 * and each series builder is cloned or compared in order.
 */
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.Workbook.Common.PostBuildActions;
using System;
using System.Collections.Generic;
using System.Xml;

namespace NEM_Review_Client.Workbook.TrendingGraph
{
    public class TrendingGraph : Graph
    {
        public TrendingGraph(TrendingGraphBuilder graphBuilder)
            :base(graphBuilder)
        {
        }
    }

    [ModelsAttribute(Models.Trending)]
    public class TrendingGraphBuilder : GraphBuilder
    {
        /// <summary>
        /// Created on the first GetSeriesOptions call and then reused; clones share the same list.
        /// </summary>
        private List<SeriesOptions> seriesOptions;

        /// <summary>
        /// Creates the five trending option sets once, in a fixed order: facility, generation,
        /// links, loads, then FCAS. Each is bound to this builder.
        /// </summary>
        public override List<SeriesOptions> GetSeriesOptions()
        {
            if (seriesOptions == null)
            {
                seriesOptions = new List<SeriesOptions>();
                seriesOptions.Add(new TrendingSeriesOptions_Facility(this));
                seriesOptions.Add(new TrendingSeriesOptions_Gen(this));
                seriesOptions.Add(new TrendingSeriesOptions_NLinks(this));
                seriesOptions.Add(new TrendingSeriesOptions_Loads(this));
                seriesOptions.Add(new TrendingSeriesOptions_FCAS(this));
            }

            return seriesOptions;
        }

        /// <summary>
        /// Unlike the scatter builder, it adds no placeholder series, so a new graph starts with an
        /// empty series list.
        /// </summary>
        public TrendingGraphBuilder()
        {
            StartDate = DateTime.Today.AddDays(-1d);
            EndDate = DateTime.Today;
            DateRangeType = DateRangeType.Static;
            // After a graph is built, the EnsureNoDuplicateSeriesNames action runs on it.
            PostGraphCreationEvents.Add(new EnsureNoDuplicateSeriesNames());
        }

        protected override Graph GetGraph()
        {
            return new TrendingGraph(this);
        }

        /// <summary>
        /// Passes straight through, so changing the resolution leaves the aggregation untouched.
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
	        }
        }

        /// <summary>
        /// Graph-wide aggregation used by series that follow the default; any value is accepted.
        /// </summary>
        private Aggregation aggregation;

        public Aggregation Aggregation
        {
            get { return aggregation; }
            set { aggregation = value; }
        }

        public override XmlElement Save(XmlDocument saveDoc)
        {
            XmlElement saveElem = base.Save(saveDoc);
            // Stored as the enum's integer value.
            saveElem.SetAttribute("Aggregation", ((int)Aggregation).ToString());
            return saveElem;
        }

        /// <summary>
        /// Returns false without touching the aggregation if the base load fails. Files older than
        /// version 2.3 leave it unchanged.
        /// </summary>
        public override Boolean Load(XmlElement savedSettings, Version saveFileVerion)
        {
            if (!base.Load(savedSettings, saveFileVerion))
                return false;

            if (saveFileVerion >= Project.SaveFileVersion2_3)
            {
                // GetAttribute returns an empty string when the attribute is missing, and
                // Convert.ToInt32 throws FormatException on that.
                Aggregation = (Aggregation)Convert.ToInt32(savedSettings.GetAttribute("Aggregation"));
            }

            return true;
        }

        /// <summary>
        /// The new builder's constructor already registers its own duplicate-name action. Only the
        /// settings and independent clones of each series builder are copied over.
        /// </summary>
        public override object Clone()
        {
            TrendingGraphBuilder graph = new TrendingGraphBuilder();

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
            graph.aggregation = aggregation;
            graph.negateMasks = negateMasks;
            graph.seriesOptions = seriesOptions;

            foreach (SeriesBuilder series in SeriesBuilders)
            {
                graph.SeriesBuilders.Add(series.Clone() as SeriesBuilder);
            }

            return graph;
        }

        /// <summary>
        /// Overwrites an existing trending builder with this one's settings and replaces all of its
        /// series with clones. Null or any other builder type throws ArgumentException.
        /// </summary>
        public override void WriteTo(GraphBuilder graph)
        {
            if (graph is TrendingGraphBuilder)
            {
                TrendingGraphBuilder g = graph as TrendingGraphBuilder;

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
                g.aggregation = aggregation;
                g.negateMasks = NegateMasks;

                g.SeriesBuilders.Clear();

                for (int i = 0; i < SeriesBuilders.Count; i++)
                {
                    g.SeriesBuilders.Add(SeriesBuilders[i].Clone() as SeriesBuilder);
                }
            }
            else
            {
                throw new ArgumentException("Can only write to TrendingGraphBuilders");
            }
        }


        /// <summary>
        /// Every setting must match and the series builders must be equal pair by pair, so the same
        /// series in a different order counts as different.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            TrendingGraphBuilder o = obj as TrendingGraphBuilder;

            if (o == null)
            {
                return false;
            }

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
                         o.aggregation == aggregation &&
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

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
