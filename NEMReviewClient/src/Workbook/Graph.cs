using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using NEM_Review_Client.DataAccess;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDatabase;
using NEM_Review_Client.NRUtilities;
using Serilog;

namespace NEM_Review_Client.Workbook
{
    /// <summary>
    /// A graph owns its series collection and a cached merged table of all series data, and must be
    /// disposed to release both.
    /// </summary>
    public abstract class Graph : IDisposable, IGraphDates, IGraphDetails, IResearchResult
    {
        private readonly ILogger _logger = Log.ForContext<Graph>();

        #region private fields

        /// <summary>
        /// Built on first access to DataTable and reused after that; nothing shown here clears it
        /// apart from Dispose, so later series changes are not reflected.
        /// </summary>
        private DataTable cachedTable = null;
        private DateTime startDateTime;
        private DateTime endDateTime;
        private Resolution resolution;
        private Days daysMask;
        private Months monthsMask;
        private PublicHoliday publicHolidaysTreatment;
        private DateTime startTime;
        private DateTime endTime;
        private string name;
        private string description;
        private string author;
        private DateTime dateCreated;
        /// <summary>
        /// This holds information across "sessions" for the graphs formatting. Graph formatting vary according to graphMode and we don't want one session's formatting to affect another session.
        /// </summary>
        private string formattingInfo = string.Empty;
        private bool negateMasks;
        /// <summary>
        /// The Series Collection that makes up this graph.
        /// </summary>
        private SeriesCollection seriesCollection;
        #endregion  private fields

        #region constructor
        public Graph(GraphBuilder graphBuilder)
        {
            _logger.Information("A graph has been constructed");
            seriesCollection = new SeriesCollection(this);
            // A null builder leaves every setting at its default, except that the series
            // collection is still created.
            if (graphBuilder != null)
            {
                Author = graphBuilder.Author;
                DateCreated = graphBuilder.DateCreated;
                DaysMask = graphBuilder.DaysMask;
                Description = graphBuilder.Description;
                EndDate = graphBuilder.EndDate;
                EndTime = graphBuilder.EndTime;
                MonthsMask = graphBuilder.MonthsMask;
                Name = graphBuilder.Name;
                PublicHolidaysTreatment = graphBuilder.PublicHolidaysTreatment;
                Resolution = graphBuilder.Resolution;
                // DateRangeType is set before StartDate and EndDate are read back, because those
                // getters depend on it.
                DateRangeType = graphBuilder.DateRangeType;
                RelativeUnits = graphBuilder.RelativeUnits;
                StartDate = graphBuilder.StartDate;
                StartTime = graphBuilder.StartTime;
            }
        }

        #endregion  constructor

        #region public properties

        /// <summary>
        /// Merges a copy of every series table into one time-indexed table; the copies live only
        /// for the merge.
        /// </summary>
        public virtual DataTable DataTable
        {
            get
            {
                if (cachedTable != null)
                {
                    return cachedTable;
                }
                using (DataSet ds = new DataSet())
                {
                    // Combine all series into one datatable;
                    foreach (Series s in this.GetAllSeries())
                    {
                        // Copies are added because a DataTable can belong to only one DataSet, and
                        // the series keep their own tables.
                        ds.Tables.Add(s.SeriesData.Copy());
                    }
                    cachedTable = this.MergeDataSet(ds);
                }
                return cachedTable;
            }
        }
        #endregion  public properties

        #region IResearchResult
        /// <summary>
        /// After Dispose the series collection is null, so any further use of the graph fails.
        /// </summary>
        public virtual void Dispose()
        {
            if (cachedTable != null)
            {
                cachedTable.Dispose();
                cachedTable = null;
            }
            seriesCollection.Dispose();
            seriesCollection = null;
        }
        #endregion IResearchResult

        #region IGraphDates Members

        /// <summary>
        /// The "start date" for the set of data for this graph.
        /// </summary>
        public DateTime StartDate
        {
            get
            {
                if (DateRangeType == DateRangeType.Static)
                {
                    return startDateTime;
                }
                return DateRange.PreviousDateRange(RelativeUnits, DateRangeType, DatabaseController.MostRecentDate, CommonProperties.GetInstance().StartOfWeek).StartDate;
            }
            set { startDateTime = value; }
        }
        /// <summary>
        /// The "end date" for the set of data for this graph.
        /// </summary>
        public DateTime EndDate
        {
            get
            {
                if (DateRangeType == DateRangeType.Static)
                {
                    return endDateTime;
                }
                return DateRange.PreviousDateRange(RelativeUnits, DateRangeType, DatabaseController.MostRecentDate, CommonProperties.GetInstance().StartOfWeek).EndDate;
            }
            set { endDateTime = value; }
        }
        /// <summary>
        /// The date range mode (absolute, relative in mins, hours, days, weeks, months or years)
        /// </summary>
        public DateRangeType DateRangeType { get; set; }
        /// <summary>
        /// The number of relative units that must be used when <see cref="DateRangeType"/> is not Absolute.
        /// </summary>
        public int RelativeUnits { get; set; }

        /// <summary>
        /// The resolution for the set of data for this graph.
        /// </summary>
        public Resolution Resolution
        {
            get { return resolution; }
            set { resolution = value; }
        }

        /// <summary>
        /// The days for the set of data for this graph.
        /// </summary>
        public Days DaysMask
        {
            get { return daysMask; }
            set { daysMask = value; }
        }

        /// <summary>
        /// The months for the set of data for this graph.
        /// </summary>
        public Months MonthsMask
        {
            get { return monthsMask; }
            set { monthsMask = value; }
        }
        /// <summary>
        /// The public holidays treatment for the set of data for this graph.
        /// </summary>
        public PublicHoliday PublicHolidaysTreatment
        {
            get { return publicHolidaysTreatment; }
            set { publicHolidaysTreatment = value; }
        }
        /// <summary>
        /// The start time for the set of data for this graph.
        /// </summary>
        public DateTime StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }
        /// <summary>
        /// The end time for the set of data for this graph.
        /// </summary>
        public DateTime EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }
        #endregion  IGraphDates

        #region IGraphDetails Members
        /// <summary>
        /// The name of this graph.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// The description of this graph.
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        /// <summary>
        /// The author of this graph.
        /// </summary>
        public string Author
        {
            get { return author; }
            set { author = value; }
        }
        /// <summary>
        /// The date this graph was created.
        /// </summary>
        public DateTime DateCreated
        {
            // Set only from the builder during construction.
            get { return dateCreated; }
            private set { dateCreated = value; }
        }
        #endregion IGraphDetails

        /// <summary>
        /// Stores the Formatting ini information across sessions for the current graph.
        /// </summary>
        public string FormattingInfo
        {
            get { return formattingInfo; }
            set
            {
                _logger.Information("Formatting information for a graph is being set.");
                formattingInfo = value;
            }
        }
        /// <summary>
        /// "Not" all masks.
        /// </summary>
        public bool NegateMasks
        {
            get { return negateMasks; }
            set { negateMasks = value; }
        }

        /// <summary>
        /// Returns a new list each call, so callers may change it without touching the collection.
        /// </summary>
        public virtual List<Series> GetAllSeries()
        {
            List<Series> list = new List<Series>();
            foreach (Series chartSeries in this.SeriesCollection)
            {
                list.Add(chartSeries);
            }
            return list;
        }

        #region SeriesCollection
        /// <summary>
        /// The Series Collection that makes up this graph.
        /// </summary>
        public SeriesCollection SeriesCollection
        {
            get { return seriesCollection; }
        }
        #endregion



        /// <summary>
        /// Create a rudimentary merge of all the series into a single datatable based on the time series index. 
        /// This is an "outer join" and makes no guarantees about the existence of data (or equal rows for that matter).
        /// Based on the column names of each series, the series name is used in column name.
        /// In the case where data types conflict, the ordinal number of the series is appended to the series name.
        /// </summary>
        private DataTable MergeDataSet(DataSet ds)
        {
            // Starts from a sorted table holding every distinct timestamp from all series, which
            // keeps timestamps that appear in only some series.
            DataTable mergedDataTable = GetUniqueValuesFromColumnThroughoutDataSet(ds, DataRetriever.DefaultPrimaryKeyCol, typeof(DateTime));
            foreach (DataTable dt in ds.Tables)
            {
                // Each pass joins one more series onto the running result, adding that series'
                // value column.
                mergedDataTable = MergeDataTables(mergedDataTable, dt);
            }
            return mergedDataTable;
        }

        /// <summary>
        /// Builds a one-column keyed table of the distinct non-null values of a column across all
        /// tables, sorted in ascending order. Tables without the column, or with it under another
        /// type, are skipped.
        /// </summary>
        protected DataTable GetUniqueValuesFromColumnThroughoutDataSet(DataSet ds, string columnName, Type columnType)
        {
            Dictionary<IComparable, object> tempDictionary = new Dictionary<IComparable, object>();
            foreach (DataTable dt in ds.Tables)
            {
                if (dt.Columns.Contains(columnName))
                {
                    DataColumn col = dt.Columns[columnName];
                    if (col.DataType.Equals(columnType))
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            try
                            {
                                if (!dr.IsNull(col))
                                {
                                    // A value that is not IComparable throws here and is rethrown
                                    // as an ArgumentException naming the column.
                                    IComparable entry = (IComparable)dr[col];
                                    if (!tempDictionary.ContainsKey(entry))
                                    {
                                        tempDictionary.Add(entry, null);
                                    }
                                }
                            }
                            catch (InvalidCastException ex)
                            {
                                throw new ArgumentException(string.Format("Could not cast one of the objects in column [{0}] in the DataSet as an IComparable.", columnName), ex);
                            }
                        }
                    }
                }
            }

            List<IComparable> list = new List<IComparable>(tempDictionary.Keys);
            // Sorting is needed because the dictionary keys come back in no set order.
            list.Sort(delegate (IComparable a, IComparable b)
            {
                return a.CompareTo(b);
            });
            DataTable dt_merge = new DataTable("Merged");
            DataColumn dc = dt_merge.Columns.Add(columnName, columnType);
            // The primary key rejects duplicates, which cannot occur because the dictionary
            // already removed them.
            dt_merge.PrimaryKey = new DataColumn[] { dc };
            foreach (object o in list)
            {
                dt_merge.Rows.Add(new object[] { o });
            }
            return dt_merge;
        }

        /// <summary>
        /// Left outer join of b onto a on their first column; rows in a without a match keep nulls
        /// in b's columns.
        /// </summary>
        private DataTable MergeDataTables(DataTable a, DataTable b)
        {
            // An empty side skips the join, and the result is just a renamed copy of the other
            // table.
            if (b.Rows.Count == 0)
            {
                return this.CopyDataTable(a);
            }
            else if (a.Rows.Count == 0)
            {
                return this.CopyDataTable(b);
            }
            else
            {
                List<string> primaryColumns = new List<string>();
                primaryColumns.Add(DataRetriever.DefaultPrimaryKeyCol);
                List<string> columnsToRename = new List<string>();
                columnsToRename.Add(DataRetriever.DefaultValueCol);

                DataTable merged = new DataTable();
                this.CopyDataColumnsIntoDataTable(merged, a, new List<string>(), columnsToRename);
                // Excludes b's key column so the timestamp appears once; b's value column is
                // renamed after b's table name.
                this.CopyDataColumnsIntoDataTable(merged, b, primaryColumns, columnsToRename);

                using (DataSet ds = new DataSet())
                {
                    DataTable parent = a.Copy();
                    DataTable child = b.Copy();
                    ds.Tables.AddRange(new DataTable[] { parent, child });


                    // Joins on column 0 of each table, so the time key must be the first column.
                    // Constraints are off so timestamps in b that are not in a are allowed.
                    DataRelation dRel = new DataRelation(string.Empty, parent.Columns[0], child.Columns[0], false);
                    ds.Relations.Add(dRel);

                    merged.BeginLoadData();
                    foreach (DataRow row in parent.Rows)
                    {
                        DataRow[] relatedRows = row.GetChildRows(dRel);
                        if (relatedRows != null && relatedRows.Length > 0)
                        {
                            object[] parentArray = row.ItemArray;
                            foreach (DataRow childRow in relatedRows)
                            {
                                object[] childArray = childRow.ItemArray;

                                // Example: 3 parent values and 2 child values give 4 columns, with
                                // the child's key at index 0 dropped.
                                object[] newRowValues = new object[parentArray.Length + childArray.Length - 1];
                                Array.Copy(parentArray, 0, newRowValues, 0, parentArray.Length);
                                Array.Copy(childArray, 1, newRowValues, parentArray.Length, childArray.Length - 1);
                                // Passing true accepts the changes; with a primary key present, a
                                // second child row for the same timestamp overwrites the row
                                // rather than adding one.
                                merged.LoadDataRow(newRowValues, true);
                            }
                        }
                        else
                        {
                            object[] parentArray = row.ItemArray;
                            // Unmatched rows are shorter than the merged schema, so the trailing
                            // columns stay null.
                            object[] newRowValue = new object[parentArray.Length];
                            Array.Copy(parentArray, 0, newRowValue, 0, parentArray.Length);
                            merged.LoadDataRow(newRowValue, true);
                        }
                    }
                    merged.EndLoadData();
                }

                return merged;
            }
        }

        /// <summary>
        /// Copies dt with its value column renamed after the table, so the result has the same
        /// shape as a joined table.
        /// </summary>
        private DataTable CopyDataTable(DataTable dt)
        {
            List<string> columnsToRename = new List<string>();
            columnsToRename.Add(DataRetriever.DefaultValueCol);

            DataTable merged = new DataTable();
            this.CopyDataColumnsIntoDataTable(merged, dt, new List<string>(), columnsToRename);

            merged.BeginLoadData();
            foreach (DataRow row in dt.Rows)
            {
                merged.LoadDataRow(row.ItemArray, true);
            }
            merged.EndLoadData();

            return merged;
        }

        /// <summary>
        /// Adds each source column to the destination, renaming the value column to the source
        /// table's name, and adds a numbered suffix until the name is unique.
        /// </summary>
        private void CopyDataColumnsIntoDataTable(DataTable destination, DataTable source, List<string> columnsToExclude, List<string> columnsToRename)
        {
            Dictionary<string, DataColumn> destinationMap = new Dictionary<string, DataColumn>();
            foreach (DataColumn col in source.Columns)
            {
                if (!columnsToExclude.Contains(col.ColumnName))
                {
                    DataColumn newCol = null;
                    string newColName = string.Empty;
                    if (columnsToRename.Contains(col.ColumnName))
                    {
                        newColName = source.TableName;
                    }
                    else
                    {
                        newColName = col.ColumnName;
                    }
                    // A value column from a table with an empty TableName gets an empty name and
                    // is skipped.
                    if (newColName != string.Empty)
                    {
                        int i = 2;
                        while (destination.Columns.Contains(newColName))
                        {
                            // Suffixes build on each other: a repeated name "X" becomes "X_2",
                            // then "X_2_3", not "X_3".
                            newColName += string.Format("_{0}", i++);
                        }
                        newCol = destination.Columns.Add(newColName, col.DataType);
                        destinationMap.Add(newCol.ColumnName, newCol);
                    }
                }
            }
            // Only the first table copied in sets the key, so the key comes from the leftmost
            // table.
            if (destination.PrimaryKey.Length == 0)
            {
                // If a key column was excluded or renamed, its array slot stays null.
                DataColumn[] pkCols = new DataColumn[source.PrimaryKey.Length];
                int idx = 0;
                foreach (DataColumn currentPkCol in source.PrimaryKey)
                {
                    if (destinationMap.ContainsKey(currentPkCol.ColumnName))
                    {
                        pkCols[idx++] = destinationMap[currentPkCol.ColumnName];
                    }
                }
                destination.PrimaryKey = pkCols;
            }
        }

        [Obsolete]
        protected DataTable JoinDataSet(DataSet ds)
        {
            return this.MergeDataSet(ds);
        }
    }
}
