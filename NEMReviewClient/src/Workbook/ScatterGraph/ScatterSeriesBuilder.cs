/*
 * Builds one axis series of a scatter graph. The date range, times, resolution, masks, public
 * holiday treatment and aggregation are all read from the owning graph builder, and their setters
 * throw NotImplementedException, so these settings change only on the graph. The nested NoSeries
 * class is the placeholder that marks an unset X or Y. It matches only other placeholders, saves
 * nothing, and loads without reading. Equality is decided by EqualData first and then by colour
 * and graph type.
 */
using NEM_Review_Client.NRDataTypes;
using System;
using System.Data;
using System.Xml;

namespace NEM_Review_Client.Workbook.ScatterGraph
{
    public class ScatterSeriesBuilder : SeriesBuilder
    {
        /// <summary>
        /// The series has no range of its own: it always reports the graph builder's StartDate.
        /// </summary>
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

        /// <summary>
        /// The graph builder may be null, as Clone and the parameterless NoSeries constructor pass.
        /// Getters that go through the graph builder need it set before they are read.
        /// </summary>
        public ScatterSeriesBuilder(GraphBuilder graphBuilder)
            :base(graphBuilder)
        {
        }

        /// <summary>
        /// Casts the owner to ScatterGraphBuilder, so the cast throws if this series belongs to
        /// another kind of graph builder.
        /// </summary>
        public override  Aggregation Aggregation
        {
            get
            {
                return ((ScatterGraphBuilder)GraphBuilder).Aggregation;
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public override bool NegateMasks
        {
            get { return GraphBuilder.NegateMasks; }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// A placeholder is cloned as a fresh NoSeries with nothing copied. A real builder is
        /// copied with no graph builder, keeping its colour, data set and type plus a clone of
        /// definingObjects, which must therefore be non-null.
        /// </summary>
        public override object Clone()
        {
            if (this is ScatterSeriesBuilder.NoSeries)
                return new ScatterSeriesBuilder.NoSeries();

            ScatterSeriesBuilder o = new ScatterSeriesBuilder(null);

            o.color = color;
            o.dataSet = dataSet;
            o.definingObjects = (DatabaseEntity)definingObjects.Clone();
            o.type = type;

            return o;
        }

        /// <summary>
        /// Calls o.EqualData(this) on the argument, so when obj is a NoSeries the placeholder rules
        /// decide. For example, a real builder compared with EmptySeries gives false. Colour and
        /// type are checked only when the data already matches.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ScatterSeriesBuilder)
            {
                ScatterSeriesBuilder o = obj as ScatterSeriesBuilder;
                bool equal = o.EqualData(this);

                if (equal)
                {
                    equal &= o.color == color &&
                             o.type == type;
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

        protected override Series GetSeries(Graph graph, DataTable data)
        {
            return new ScatterSeries(graph as ScatterGraph, data);
        }

        /// <summary>
        /// Two placeholders count as equal data, and a placeholder never equals a real series. Only
        /// two real builders reach the base comparison.
        /// </summary>
        public override bool EqualData(SeriesBuilder sb)
        {
            if (this is ScatterSeriesBuilder.NoSeries)
                return sb is ScatterSeriesBuilder.NoSeries;

            if (sb is ScatterSeriesBuilder.NoSeries)
                return false;

            return base.EqualData(sb);
        }

        /// <summary>
        /// Returns a new instance on each read, so callers must test for it with Equals rather than
        /// by reference.
        /// </summary>
        public static ScatterSeriesBuilder EmptySeries
        {
            get
            {
                return new ScatterSeriesBuilder.NoSeries();
            }
        }

        /// <summary>
        /// Placeholder for an unset axis. Any two instances are equal, and it is never written to
        /// or read from XML.
        /// </summary>
        public class NoSeries : ScatterSeriesBuilder
        {
            public NoSeries()
                : base(null)
            {
            }

            public NoSeries(GraphBuilder graphBuilder)
                : base(graphBuilder)
            {

            }
            public override bool Equals(object obj)
            {
                return obj is ScatterSeriesBuilder.NoSeries;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            /// <summary>
            /// Leaves the element untouched, so a placeholder adds nothing to a saved graph.
            /// </summary>
            public override void Save(ref XmlElement savedElement)
            {
            }

            /// <summary>
            /// Reports success without reading anything.
            /// </summary>
            public override Boolean Load(XmlElement savedElement, Version saveFileVersion)
            {
                return true;
            }
        }
    }
}
