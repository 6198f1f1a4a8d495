using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Xml;

using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;
using NEM_Review_Client.Utility;
using NRDB = NEM_Review_Client.NRDatabase;
using NRU = NEM_Review_Client.NRUtilities;

namespace NEM_Review_Client.Workbook
{
	/// <summary>
	/// This class is the base of all trending graph series.
	/// </summary>
	public abstract class Series : ISeriesDetails, IDisposable, ISeriesDates
	{
		/// <summary>
		/// Stored version of the name of this series.
		/// </summary>
		protected string name;

		/// <summary>
		/// Stored version of the color of this series.
		/// </summary>
		protected Color color;

		/// <summary>
		/// Stored version of the type of this series.
		/// </summary>
		protected GraphTypes type;

		/// <summary>
		/// Stored version of the Defining Object
		/// for this series.
		/// </summary>
		protected DatabaseEntity definingObjects;

		/// <summary>
		/// Stored version of the NRDataType
		/// for this series.
		/// </summary>
		protected NRDataSet dataSet;

		/// <summary>
		/// Stores which stack position this series is in in a graph.
		/// Similar series will have the same and non-similar series will have different stack positions
		/// </summary>
		protected int stack;

		/// <summary>
		/// The graph this series resides in.
		/// </summary>
		protected Graph graph;

		/// <summary>
		/// Stores the data table for this series
		/// </summary>
		protected DataTable seriesData;

		#region ISeriesDetails Members

		public virtual string Name
		{
			get => name;
			set => name = value;
		}

		public virtual Color Color
		{
			get => color;
			set => color = value;
		}

		public virtual GraphTypes Type
		{
			get => type;
			set => type = value;
		}

		public virtual DatabaseEntity DefiningObjects
		{
			get => definingObjects;
			set => definingObjects = value;
		}

		public virtual NRDataSet DataSet
		{
			get => dataSet;
			set => dataSet = value;
		}

		public virtual int Stack
		{
			get => stack;
			set => stack = value;
		}

		public virtual NRDataTypes.Unit Units
		{
			get => units;
			set => units = value;
		}

		#endregion

		/// <summary>
		/// Property gets or sets the graph and manages adding or removing this series
		/// to the series collections of the relevant graphs.
		/// </summary>
		public Graph Graph
		{
			get => graph;
			set
			{
				// We only want to dispose when explicitly set to null (not when being assigned to a graph that's being deserialized)
				if (value == null)
				{
					Dispose();
					return;
				}

				// added to graph
				if (graph == null)
				{
					graph = value;
					// The graph field is set before Add, which calls back into this setter; on
					// that callback graph already equals value, so it ends without recursing.
					value.SeriesCollection.Add(this);
				}

				// moved graphs
				else if (value != graph)
				{
					// RemoveWithoutDisposing is used so the series keeps its data while it moves
					// to the new graph.
					graph.SeriesCollection.RemoveWithoutDisposing(this);
					graph = value;
					value.SeriesCollection.Add(this);
				}
			}
		}

		/// <summary>
		/// Base constructor accepts a graph to add it to
		/// and the data of this series.
		/// </summary>
		public Series(Graph graph, DataTable seriesData)
		{
			// dynamically add to the collection if a graph is provided
			if (graph != null) 
				Graph = graph;

			this.seriesData = seriesData;
		}

		/// <summary>
		/// This property returns the datatable containing the data represented by this series
		/// where the name of the table is the name of the series.
		/// </summary>
		public DataTable SeriesData
		{
			get 
			{
				// The table is renamed on each read so that its name follows later changes to
				// Name.
				if (seriesData.TableName != Name)
					seriesData.TableName = Name;

				return seriesData;
			}
		}

		/// <summary>
		/// This method cleans up the object to remove any
		/// tangling links.
		/// </summary>
		public void Dispose()
		{
			seriesData.Dispose();
			graph = null;
		}

		#region ISeriesDates Members

		private NRDataTypes.Resolution resolution;

		public virtual NRDataTypes.Resolution Resolution
		{
			get => resolution;
			set => resolution = value;
		}

		private DateTime startDateTime;

		public virtual DateTime StartDateTime
		{
			get {
				// Relative ranges ignore the stored dates and are recalculated from the most
				// recent database date on every read.
				if (DateRangeType == DateRangeType.Static)
					return startDateTime;
				else
					return DateRange.PreviousDateRange(
						RelativeUnits,
						DateRangeType,
						NRDB.DatabaseController.MostRecentDate,
						NRU.CommonProperties.GetInstance().StartOfWeek).StartDate;
			}
			set => startDateTime = value;
		}

		private DateTime endDateTime;

		public DateTime EndDateTime
		{
			get {
				if (DateRangeType == DateRangeType.Static)
					return endDateTime;
				else
					return DateRange.PreviousDateRange(
						RelativeUnits,
						DateRangeType,
						NRDB.DatabaseController.MostRecentDate,
						NRU.CommonProperties.GetInstance().StartOfWeek).EndDate;
			}
			set => endDateTime = value;
		}

		public DateRangeType DateRangeType {get; set;}

		public int RelativeUnits {get; set;}

		private Aggregation aggregation;

		public Aggregation Aggregation
		{
			get => aggregation;
			set => aggregation = value;
		}

		private Days daysMask;

		public Days DaysMask
		{
			get => daysMask;
			set => daysMask = value;
		}

		private Months monthsMask;

		public Months MonthsMask
		{
			get => monthsMask;
			set => monthsMask = value;
		}

		private PublicHoliday publicHolidaysTreatment;

		public PublicHoliday PublicHolidaysTreatment
		{
			get => publicHolidaysTreatment;
			set => publicHolidaysTreatment = value;
		}

		private DateTime startTime;

		public DateTime StartTime
		{
			get => startTime;
			set { startTime = value; }
		}

		private DateTime endTime;

		public DateTime EndTime
		{
			get => endTime;
			set { endTime = value; }
		}
		
        private bool negateMasks;

		public bool NegateMasks 
        {
            get => negateMasks;
			set => negateMasks = value;
		}

		protected Unit units;

		public virtual double MinValue
		{
			get {
				// An empty table returns Double.MaxValue.
				double min = Double.MaxValue;
				foreach (TrendingRow row in SeriesData.Rows)
				{
					if (row.Value < min)
						min = row.Value;
				}
				return min;
			}
		}

		#endregion
	}


	public abstract class SeriesBuilder : ISeriesDetails, ISeriesDates, IDisposable, ICloneable
	{
		/// <summary>
		/// Stored version of the color of this series.
		/// </summary>
		protected Color color;

		/// <summary>
		/// Stored version of the type of this series.
		/// </summary>
		protected GraphTypes type;

		/// <summary>
		/// Stored version of the Defining Object
		/// for this series.
		/// </summary>
		protected DatabaseEntity definingObjects;

		/// <summary>
		/// Stored version of the NRDataType
		/// for this series.
		/// </summary>
		protected NRDataSet dataSet;

		// The graph builder that this series builder is in (an outer object)
		protected GraphBuilder graphBuilder;

		/// <summary>
		/// Used to hold which stack position this series will go in in a graph.
		/// Similar series will have the same and non-similar series will have different stack positions
		/// </summary>
		protected int stack;

		public abstract DateTime StartDateTime {get; set;}

		public abstract DateTime EndDateTime {get; set;}

		public abstract DateRangeType DateRangeType {get; set;}

		public abstract int RelativeUnits { get; set; }

		public abstract Resolution Resolution {get; set;}

		public abstract Aggregation Aggregation {get; set;}

		/// <summary>
		/// Clones this object and its attributes.
		/// </summary>
		public abstract object Clone();

		public abstract Days DaysMask {get; set;}

		public abstract Months MonthsMask {get; set;}

		public abstract PublicHoliday PublicHolidaysTreatment {get; set;}

		/// <summary>
		/// This method creates the actual series from the builder, by setting
		/// default implementations to the DATA table and setting all common properties.
		/// </summary>
		protected abstract Series GetSeries(Graph graph, DataTable data);

		public abstract DateTime StartTime { get; set; }

		public abstract DateTime EndTime { get; set; }

        /// <summary>
		/// Gets/sets the graph this series builder is associated with.
		/// When set, this method also adds the series builder to the collection of 
		/// builders that this graph builder has.
		/// </summary>
		public GraphBuilder GraphBuilder
		{
			get => graphBuilder;
			set
			{
				// Assigning null only clears the back reference; the builder stays in the old
				// collection unless it was removed from there.
				if (value == null)
				{
					Dispose();
					return;
				}

				// graph is undergoing deserialization
				if (graphBuilder == null)
				{
					graphBuilder = value;
					// graphBuilder is set before Add, whose callback then sees the same owner and
					// stops.
					value.SeriesBuilders.Add(this);
				}

				// graph is being moved
				else if (value != graphBuilder)
				{
					graphBuilder.SeriesBuilders.RemoveWithoutDisposing(this);
					graphBuilder = value;
					value.SeriesBuilders.Add(this);
				}
			}
		}

		#region ISeriesDetails Members

		protected string name = string.Empty;
		public virtual string Name
		{
			get {
				// An empty name means "automatic", so the displayed name follows the defining
				// objects, data set, resolution and aggregation.
				if (name == string.Empty)
					return CalculateSeriesName();
				else
					return name;
			}
			set => name = value;
		}

		private string CalculateSeriesName()
		{
			if (DefiningObjects == null || DataSet == NRDataSet.None)
				return "Unknown Series";

			var sb = new System.Text.StringBuilder();

			sb.Append(DefiningObjects.GetUniqueName() + ": ");

			// For normal (not 'same') series, show the Resolution + Aggregation
			if (!GraphBuilder.SeriesAreAllSameResolutionAndAggregation)
				sb.Append(AttributeHandler.GetAdjective(Resolution) + " " + AttributeHandler.GetDisplayName(Aggregation) + " ");

			sb.Append(AttributeHandler.GetDisplayName(DataSet));

			return sb.ToString();
		}

		public virtual Color Color
		{
			get => color;
			set => color = value;
		}

		public virtual GraphTypes Type
		{
			get => type;
			set => type = value;
		}

		public virtual DatabaseEntity DefiningObjects
		{
			get => definingObjects;
			set => definingObjects = value;
		}

		public virtual NRDataSet DataSet
		{
			get => dataSet;
			set => dataSet = value;
		}

		#endregion

		public void Dispose()
		{
			graphBuilder = null;
		}

		/// <summary>
		/// Base constructor accepts a request to add it to.
		/// </summary>
		public SeriesBuilder(GraphBuilder graphBuilder)
		{
			this.graphBuilder = graphBuilder;
		}

		public int Stack
		{
			get => stack;
			set => stack = value;
		}

		/// <summary>
		/// This method returns true if the parameter series has the same
		/// data set and defining objects as this one.
		/// </summary>
		public virtual bool EqualData(SeriesBuilder sb)
		{
			// Both builders must have defining objects; a null on the argument side throws.
			return (sb.DefiningObjects.Equals(DefiningObjects) && sb.DataSet.Equals(DataSet));
		}

		/// <summary>
		/// This method constructs a normal series class from the currently configured
		/// settings on this builder.
		/// </summary>
		public virtual Series CreateSeries()
			=> CreateSeries((Graph)null);

        /// <summary>
		/// Creates the pass one graph.
		/// </summary>
		public virtual Series CreateSeries(Graph graph)
		{
			// Retrieve the specific DataRetriever
			var retriever = DataAccess.DataRetriever.GetRetriever(DataSet);

			DataTable data = null;
			
			// Check for null to avoid crashes
			if (retriever != null)
				// Populate a datatable with the results of the query
				data = retriever.RetrieveData(
				DefiningObjects,
				StartDateTime, EndDateTime,
				StartTime, EndTime,
				DaysMask, MonthsMask, PublicHolidaysTreatment,
				Resolution, Aggregation, NegateMasks
			);

			// Call the overridden method to retrieve a series with a defaulted implementation
			var s = GetSeries(graph, data);

			// Set the common settings
			s.Name = Name;
			s.Color = Color;
			s.DataSet = DataSet;
			s.DefiningObjects = DefiningObjects;
			s.Stack = Stack;
			s.Type = Type;

			s.Aggregation = Aggregation;
			s.DaysMask = DaysMask;
			s.EndDateTime = EndDateTime;
			s.EndTime = EndTime;
			s.MonthsMask = MonthsMask;
			s.PublicHolidaysTreatment = PublicHolidaysTreatment;
			s.Resolution = Resolution;
			s.DateRangeType = DateRangeType;
			s.RelativeUnits = RelativeUnits;
			s.Stack = Stack;
			// When the range is relative, the series receives the dates resolved at this moment;
			// because it keeps the range type, its own getters still recalculate later.
			s.StartDateTime = StartDateTime;
			s.StartTime = StartTime;
			s.NegateMasks = NegateMasks;

			// Set the units depending on dataset and aggregation
			if (Aggregation == Aggregation.Total)
			{
				s.Units = AttributeHandler.GetTotalUnits(DataSet);

				// Now is it money?
				if (s.Units == Unit.DollarspMWRes) 
					s.Units = GetDollarspMWpResUnits(s.Resolution);
			}
			else
				s.Units = AttributeHandler.GetUnits(DataSet);

			return s;
		}

		protected Unit GetDollarspMWpResUnits(Resolution resolution)
		{
			switch (resolution)
			{
				// Quarterly totals use the yearly unit, just as trading periods, days of the week and
				// everything share the plain per-MW unit.
				case Resolution.CallendarYear: 
				case Resolution.Quarter: 
					return Unit.DollarspMWYear;
				case Resolution.Month: 
					return Unit.DollarspMWMonth;
				case Resolution.Week: 
					return Unit.DollarspMWWeek;
				case Resolution.Day: 
					return Unit.DollarspMWDay;
				case Resolution.TimeOfDay: 
					return Unit.DollarspMWh;
				case Resolution.TradingPeriod: 
				case Resolution.DayOfWeek: 
				case Resolution.Everything: 
					return Unit.DollarspMW;
			}

			// A resolution with no case keeps plain Currency.
			return Unit.DollarspMWRes;
		}

		/// <summary>
		/// This method saves the data in this Series Builder to a supplied
		/// XMLElement.
		/// </summary>
		public virtual void Save(ref XmlElement savedElement)
		{
			//save object state attributes
			savedElement.SetAttribute("Name", name);
			savedElement.SetAttribute("Aggregation", ((int)Aggregation).ToString());
			savedElement.SetAttribute("Color", Color.ToArgb().ToString());
			savedElement.SetAttribute("DataSet", DataSet.ToString());
			savedElement.SetAttribute("DaysMask", ((int)DaysMask).ToString());
			savedElement.SetAttribute("DatabaseObject", DefiningObjects.ReduceToString());
            // Relative ranges are saved with default dates because they are recalculated when
            // read.
            if (DateRangeType == DateRangeType.Static)
            {
                // Dates are written with the current culture's format and read back by
                // DateTime.Parse, so a file read under a different culture may not parse.
                savedElement.SetAttribute("StartDate", StartDateTime.ToString());
                savedElement.SetAttribute("EndDate", EndDateTime.ToString());
            }
            else
            {
                savedElement.SetAttribute("StartDate", new DateTime().ToString());
                savedElement.SetAttribute("EndDate", new DateTime().ToString());
            }
			savedElement.SetAttribute("EndTime", EndTime.ToString());
			savedElement.SetAttribute("MonthsMask", ((int)MonthsMask).ToString());
			savedElement.SetAttribute("PublicHolidayTreatment", ((int)PublicHolidaysTreatment).ToString());
			savedElement.SetAttribute("Resolution", ((int)Resolution).ToString());
			savedElement.SetAttribute("DateRangeType", DateRangeType.ToString());
			savedElement.SetAttribute("RelativeUnits", RelativeUnits.ToString());
			savedElement.SetAttribute("Stack", Stack.ToString());
			savedElement.SetAttribute("StartTime", StartTime.ToString());
			savedElement.SetAttribute("GraphType", ((int)Type).ToString());
			savedElement.SetAttribute("NegateMasks", NegateMasks.ToString());
		}

		/// <summary>
		/// This method loads the given element and attempts to parse all
		/// state data, returning false if it cannot
		/// </summary>
		public virtual bool Load(XmlElement savedElement, Version saveFileVersion)
		{
			// Only NotImplementedException is caught, so a missing or malformed attribute throws
			// out of Load.
			try { name = savedElement.GetAttribute("Name"); } catch (NotImplementedException) { }
			try { Resolution = (Resolution)int.Parse(savedElement.GetAttribute("Resolution")); } catch (NotImplementedException) { }
			try { Aggregation = (Aggregation)int.Parse(savedElement.GetAttribute("Aggregation")); } catch (NotImplementedException) { }

			if (saveFileVersion >= Project.SaveFileVersion1_3)
				try { Color = Color.FromArgb(int.Parse(savedElement.GetAttribute("Color"))); } catch (NotImplementedException) { }

			try
			{
				// Before 6.2 the data set was saved as a number; a value of 18 makes Load return
				// false, so the item is skipped.
				if (saveFileVersion < Project.SaveFileVersion6_2)
				{
					int enumInt = int.Parse(savedElement.GetAttribute("DataSet"));
					if (enumInt == 18)
						return false;
				}
				DataSet = (NRDataSet)Enum.Parse(typeof(NRDataSet), savedElement.GetAttribute("DataSet"));
			}
			catch (NotImplementedException) { }

			try { DaysMask = (Days)int.Parse(savedElement.GetAttribute("DaysMask")); } catch (NotImplementedException) { }
			try { DefiningObjects = SaveFileParser.ConvertRegionsToFacilities(DatabaseEntity.ExpandFromString(savedElement.GetAttribute("DatabaseObject"))); } catch (NotImplementedException) { }

			if (saveFileVersion < Project.SaveFileVersion6_2_6)
				DefiningObjects = SaveFileParser.CleanGeneratorUnitId(DefiningObjects);

			try { EndDateTime = DateTime.Parse(savedElement.GetAttribute("EndDate")); } catch (NotImplementedException) { }
			try { EndTime = DateTime.Parse(savedElement.GetAttribute("EndTime")); } catch (NotImplementedException) { }
			try { MonthsMask = (Months)int.Parse(savedElement.GetAttribute("MonthsMask")); } catch (NotImplementedException) { }
			try { PublicHolidaysTreatment = (PublicHoliday)int.Parse(savedElement.GetAttribute("PublicHolidayTreatment")); } catch (NotImplementedException) { }

			try {
				// If we have pre-existing "Rolling" field, convert it to the new "DateRangeType" model
				if (savedElement.HasAttribute("Rolling") && saveFileVersion < Project.SaveFileVersion6_3_150)
				{
					var r = bool.Parse(savedElement.GetAttribute("Rolling"));
                    if (r)
                        DateRangeType = DateRangeType.Days;
                    else
                        DateRangeType = DateRangeType.Static;
				}
				else
					DateRangeType = (DateRangeType)Enum.Parse(typeof(DateRangeType), savedElement.GetAttribute("DateRangeType"));
			}
			catch (NotImplementedException) { }
			try { 
				if (savedElement.HasAttribute("RollingTime") && saveFileVersion < Project.SaveFileVersion6_3_150)
				{ 
					// Before 3.1 RollingTime was a TimeSpan string; after that it is an
					// ExtendedTimeSpan string. Both are reduced to whole days.
					if (saveFileVersion < Project.SaveFileVersion3_1)
						RelativeUnits = (int)ExtendedTimeSpan.Parse(TimeSpan.Parse(savedElement.GetAttribute("RollingTime"))).TotalDays;
					else
						RelativeUnits = (int)ExtendedTimeSpan.Parse(savedElement.GetAttribute("RollingTime")).TotalDays;
				}
				else
					RelativeUnits = int.Parse(savedElement.GetAttribute("RelativeUnits"));
			}
			catch (NotImplementedException) { }
			try { Stack = int.Parse(savedElement.GetAttribute("Stack")); } catch (NotImplementedException) { }
			try { StartDateTime = DateTime.Parse(savedElement.GetAttribute("StartDate")); } catch (NotImplementedException) { }
			try { StartTime = DateTime.Parse(savedElement.GetAttribute("StartTime")); } catch (NotImplementedException) { }
			try { Type = (GraphTypes)int.Parse(savedElement.GetAttribute("GraphType")); } catch (NotImplementedException) { }

			if (saveFileVersion >= Project.SaveFileVersion2_2)
				try { NegateMasks = bool.Parse(savedElement.GetAttribute("NegateMasks")); } catch (NotImplementedException) { }

			return true;
		}

		public virtual bool NegateMasks { get; set; }
	}

	/// <summary>
	/// This class represents a collection of series builders
	/// inside a single graph.
	/// It disposes contained series builders on deconstruction and chains on all function calls.
	/// It also ensures that the call GraphBuilder = null will dispose the entire collection.
	/// </summary>
	public sealed class SeriesBuilderCollection : IDisposable, IEnumerable<SeriesBuilder>, ICollection<SeriesBuilder>
	{
		/// <summary>
		/// Contains the graph request owner of these series builders.
		/// </summary>
		private GraphBuilder graphBuilder;
		/// <summary>
		/// Gets/sets the graph request this instance is associated with.
		/// When set, this method sets the graph of each series builder in
		/// the collection.
		/// </summary>
		public GraphBuilder GraphBuilder
		{
			get => graphBuilder;
			set
			{
				// Each builder's owner is changed, and then the collection disposes itself
				// whatever value was assigned.
				foreach (var sb in new List<SeriesBuilder>(seriesBuilders))
					sb.GraphBuilder = value;

				Dispose();
			}
		}

		/// <summary>
		/// Collection containing all the series builders in this collection.
		/// </summary>
		private List<SeriesBuilder> seriesBuilders = new List<SeriesBuilder>();

		/// <summary>
		/// Creates a new empty series builder collection.
		/// </summary>
		public SeriesBuilderCollection(GraphBuilder graphBuilder)
		{
			this.graphBuilder = graphBuilder;
		}

		/// <summary>
		/// Returns a boolean indicating whether the parameter series builder is
		/// contained in this collection.
		/// </summary>
		public bool Contains(SeriesBuilder sb)
		{
			return seriesBuilders.Contains(sb);
		}

		/// <summary>
		/// Adds the specified series builder to this collection, and sets its graph builder.
		/// </summary>
		public void Add(SeriesBuilder sb)
		{
			// Duplicate adds are ignored. A null entry can be stored, but it is not given an owner
			// or a stack number.
			if (!seriesBuilders.Contains(sb))
			{
				seriesBuilders.Add(sb);
				if (sb != null)
				{
					// GraphBuilder is assigned first and the stack number afterwards, so the stack
					// number is chosen with this builder already in the list.
					sb.GraphBuilder = graphBuilder;
					sb.Stack = getNextStackNumber();
				}
			}
		}

		/// <summary>
		/// Removes the specified series builder from this collection, if
		/// it is contained within.
		/// </summary>
		public void Remove(SeriesBuilder sb)
		{
			if (seriesBuilders.Contains(sb))
			{
				seriesBuilders.Remove(sb);
				sb.GraphBuilder = null;
			}
		}

		/// <summary>
		/// Removes all series builders in this collection that contain the same series
		/// as the parameter series builder.
		/// </summary>
		public void RemoveAll(SeriesBuilder sb)
		{
			List<SeriesBuilder> removeList = new List<SeriesBuilder>();

			foreach (var b in seriesBuilders)
				if (b.EqualData(sb))
					removeList.Add(b);

			foreach (var b in removeList)
				Remove(b);
		}

		/// <summary>
		/// Removes all series builders in this collection that contain the same series
		/// as the parameter series builder.
		/// </summary>
		public void RemoveAll(DatabaseEntity dbEntity, NRDataSet dataSet)
		{
			List<SeriesBuilder> removeList = new List<SeriesBuilder>();

			foreach (var b in seriesBuilders)
				if (b.DefiningObjects.Equals(dbEntity) && b.DataSet == dataSet)
					removeList.Add(b);

			foreach (var b in removeList)
				Remove(b);
		}

		/// <summary>
		/// Removes the specified series builder from this collection, if it is
		/// contained within, but does not set the graph of the series builder to null.
		/// </summary>
		internal void RemoveWithoutDisposing(SeriesBuilder sb)
		{
			if (seriesBuilders.Contains(sb))
				seriesBuilders.Remove(sb);
		}

		private int getNextStackNumber()
		{
			// This returns the smallest positive stack number no builder uses, e.g. with stacks 1,
			// 2 and 4 it returns 3.
			int currentStack = 0;
			bool foundNextStack;
			do
			{
				foundNextStack = false;
				currentStack++;
				foreach (var sb in seriesBuilders)
				{
					if (sb.Stack == currentStack)
					{
						foundNextStack = true;
						break;
					}
				}
			}
			while (foundNextStack);
			return currentStack;
		}

		/// <summary>
		/// Cleans up this collection by setting the graph builder to null, disposing all
		/// contained series builders and setting the series builder collection to null.
		/// This method should not be called on an undeserialized graph builder.
		/// </summary>
		public void Dispose()
		{
			graphBuilder = null;
			foreach (var sb in seriesBuilders)
				sb.Dispose();

			// After Dispose the list is null, and every further call on this collection throws.
			seriesBuilders = null;
		}

		#region IEnumerable<SeriesBuilder> Members

		public IEnumerator<SeriesBuilder> GetEnumerator()
		{
			return seriesBuilders.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return seriesBuilders.GetEnumerator();
		}

		#endregion

		public void MoveUp(SeriesBuilder sb)
		{
			int index = seriesBuilders.IndexOf(sb);
			Debug.Assert(index != -1);

			if (index != 0)
			{
				// Remove takes out the first occurrence, which is the index found above, so the
				// builder moves by exactly one place.
				seriesBuilders.Remove(sb);
				seriesBuilders.Insert(index - 1, sb);
			}
		}

		public void MoveDown(SeriesBuilder sb)
		{
			int index = seriesBuilders.IndexOf(sb);
			Debug.Assert(index != -1);

			if (index != seriesBuilders.Count - 1)
			{
				seriesBuilders.Remove(sb);
				seriesBuilders.Insert(index + 1, sb);
			}
		}

		/// <summary>
		/// Removes all series in the collection
		/// </summary>
		public void Clear()
		{
			// A copy is enumerated because Remove changes the list.
			List<SeriesBuilder> temp = new List<SeriesBuilder>(seriesBuilders);

			foreach (var sb in temp)
				this.Remove(sb);
		}

        public int Count
        {
            get => seriesBuilders.Count;
        }

        public SeriesBuilder this[int index]
        {
            get => seriesBuilders[index];
            set => seriesBuilders[index] = value;
        }

        public void CopyTo(SeriesBuilder[] array, int arrayIndex)
        {
            seriesBuilders.CopyTo(array, arrayIndex);
        }

        public bool IsReadOnly
        {
            get => false;
        }

        bool System.Collections.Generic.ICollection<SeriesBuilder>.Remove(SeriesBuilder item)
        {
            if (!seriesBuilders.Contains(item))
                return false;

            Remove(item);
            return true;
        }
    }

	/// <summary>
	/// This class represents a collection of series
	/// inside a single graph.
	/// It disposes contained series on deconstruction and chains on all function calls.
	/// It also ensures that the call Graph = null will dispose the entire collection.
	/// </summary>
	public sealed class SeriesCollection : IDisposable, IEnumerable<Series>
	{
		/// <summary>
		/// Contains the graph owner of these series.
		/// </summary>
		private Graph graph;
		/// <summary>
		/// Gets/sets the graph that this instance is associated with.
		/// When set, this method sets the graph of each series in
		/// the collection.
		/// </summary>
		public Graph Graph
		{
			get => graph;
			set
			{
				foreach (var s in new List<Series>(series))
					s.Graph = value;

				Dispose();
			}
		}

		/// <summary>
		/// Collection containing all the series in this collection.
		/// </summary>
		private List<Series> series = new List<Series>();

		/// <summary>
		/// Creates a new empty series collection.
		/// </summary>
		public SeriesCollection(Graph graph)
		{
			this.graph = graph;
		}

		/// <summary>
		/// Returns a boolean indicating whether the parameter series is
		/// contained in this collection.
		/// </summary>
		public bool Contains(Series s)
		{
			lock (series)
				return series.Contains(s);
		}

		/// <summary>
		/// Adds the specified series to this collection, and sets its graph.
		/// </summary>
		public void Add(Series s)
		{
			lock (series)
			{
				// The shared empty scatter series may be added more than once; every other series
				// is added at most once.
				if (!series.Contains(s) || s.Equals(ScatterGraph.ScatterSeriesBuilder.EmptySeries))
				{
					series.Add(s);
					// Setting Graph calls back into Add, and the Contains check stops it adding a
					// second time.
					s.Graph = graph;
				}
			}
		}

		/// <summary>
		/// Removes the specified series from this collection, if
		/// it is contained within.
		/// </summary>
		public void Remove(Series s)
		{
			lock (series)
			{
				if (series.Contains(s))
				{
					series.Remove(s);
					s.Graph = null;
				}
			}
		}

		/// <summary>
		/// Removes the specified series from this collection, if it is
		/// contained within, but does not set the graph of the series to null.
		/// </summary>
		internal void RemoveWithoutDisposing(Series s)
		{
			lock (series)
			{
				if (series.Contains(s))
					series.Remove(s);
			}
		}

		/// <summary>
		/// Cleans up this collection by setting the graph to null, disposing all
		/// contained series and setting the series collection to null.
		/// This method should not be called on an undeserialized graph.
		/// </summary>
		public void Dispose()
		{
			// Dispose locks a list that it then replaces with null, so later calls that lock on it
			// throw.
			lock (series)
			{
				graph = null;
				foreach (var s in series)
					s.Dispose();

				series = null;
			}
		}

		#region IEnumerable<Series> Members

		public IEnumerator<Series> GetEnumerator()
		{
			// The lock only covers creating the enumerator; iterating it is not protected from
			// concurrent changes.
			lock (series)
				return series.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			lock (series)
				return series.GetEnumerator();
		}
		#endregion

		public Series this[int i]
		{
			get
			{
				lock (series)
					return series[i];
			}
		}

        public int Count
        {
            get
            {
                lock (series)
                    return series.Count;
            }
        }
	}
}
