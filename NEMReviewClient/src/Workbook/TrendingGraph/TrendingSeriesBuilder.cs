/*
 * Builds one series of a trending graph. The date range, times, resolution, masks and public
 * holiday treatment are read from the owning graph builder, and their setters throw
 * NotImplementedException. Aggregation is the exception: it follows the graph builder's value
 * until the series is given its own. Whether it follows the graph is saved as an XML attribute and
 * read back for save files at version 2.3 or later.
 */
using NEM_Review_Client.NRDataTypes;
using System;
using System.Xml;

namespace NEM_Review_Client.Workbook.TrendingGraph
{
    public class TrendingSeriesBuilder : SeriesBuilder
    {
        /// <summary>
        /// Starts true. Assigning Aggregation clears it, and IsUsingDefaultAggregation can set it
        /// back without discarding the stored aggregation.
        /// </summary>
        Boolean useDefaultAggregation;
        /// <summary>
        /// This series' own aggregation, returned only when the default is off or the owner is not
        /// a TrendingGraphBuilder.
        /// </summary>
        Aggregation aggregation;

        public override DateTime StartDateTime
        {
            get
            {
                return GraphBuilder.StartDate;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public override DateTime EndDateTime
        {
            get
            {
                return GraphBuilder.EndDate;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public override DateRangeType DateRangeType
        {
            get
            {
                return GraphBuilder.DateRangeType;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public override int RelativeUnits
        {
            get
            {
                return GraphBuilder.RelativeUnits;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public override Resolution Resolution
        {
            get
            {
                return graphBuilder.Resolution;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public TrendingSeriesBuilder(GraphBuilder graphBuilder)
            :base(graphBuilder)
        {
            useDefaultAggregation = true;
        }

        public override Aggregation Aggregation
        {
            get
            {
                // For example, a graph set to Mean makes a defaulting series report Mean. A series
                // with no graph builder, such as a fresh clone, returns its own field even with
                // the flag set.
                if (useDefaultAggregation && graphBuilder is TrendingGraphBuilder)
                    return (graphBuilder as TrendingGraphBuilder).Aggregation;
                else
                    return aggregation;
            }
            set
            {
                aggregation = value;
                useDefaultAggregation = false;
            }
        }

        /// <summary>
        /// Whether the series will use the graphs aggregation settings
        /// </summary>
        public Boolean IsUsingDefaultAggregation
        {
            get
            {
                return useDefaultAggregation;
            }

            set
            {
                useDefaultAggregation = value;
            }
        }

        /// <summary>
        /// The copy has no graph builder, so until it gets one its Aggregation reads the copied
        /// field.
        /// </summary>
        public override object Clone()
        {
            TrendingSeriesBuilder o = new TrendingSeriesBuilder(null);

            o.aggregation = aggregation;
            o.color = color;
            o.dataSet = dataSet;
            o.definingObjects = (DatabaseEntity)definingObjects.Clone();
            o.type = type;
            o.useDefaultAggregation = useDefaultAggregation;

            return o;
        }

        /// <summary>
        /// Both the stored aggregation and the default flag take part, so two series that both
        /// follow the graph still differ if their stored values differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is TrendingSeriesBuilder)
            {
                TrendingSeriesBuilder o = obj as TrendingSeriesBuilder;
                bool equal = o.EqualData(this);

                if (equal)
                {
                    equal &= o.aggregation == aggregation &&
                           o.color == color &&
                           o.type == type &&
                            o.useDefaultAggregation == useDefaultAggregation;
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

        public override Days DaysMask
        {
            get { return graphBuilder.DaysMask; }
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
            get { return GraphBuilder.StartTime; }
            set { throw new NotImplementedException(); }
        }

        public override DateTime EndTime
        {
            get { return GraphBuilder.EndTime; }
            set { throw new NotImplementedException(); }
        }    

        public override bool NegateMasks
        {
            get { return GraphBuilder.NegateMasks; }
            set { throw new NotImplementedException(); }
        }

        protected override Series GetSeries(Graph graph, System.Data.DataTable data) 
        {
            return new TrendingSeries(graph, data);
        }

        /// <summary>
        /// Files older than version 2.3 keep the flag's constructor value of true.
        /// </summary>
        public override bool Load(XmlElement savedElement, Version saveFileVersion)
        {
            if (!base.Load(savedElement, saveFileVersion))
                return false;

            if (saveFileVersion >= Project.SaveFileVersion2_3)
            {
                // A missing attribute gives an empty string, which Convert.ToBoolean rejects with
                // FormatException.
                useDefaultAggregation = Convert.ToBoolean(savedElement.GetAttribute("UseDefaultAggregation"));
            }
            return true;
        }

        public override void Save(ref XmlElement savedElement)
        {
            base.Save(ref savedElement);
            // bool.ToString writes "True" or "False", which Convert.ToBoolean reads back in Load.
            savedElement.SetAttribute("UseDefaultAggregation", useDefaultAggregation.ToString());
        }
    }
}
