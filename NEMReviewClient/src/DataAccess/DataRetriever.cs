using NEM_Review_Client.NRDatabase;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;
using NEM_Review_Client.NRUtilities;
using Serilog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace NEM_Review_Client.DataAccess
{
    /// <summary>
    /// Contains the core functionality for all retrievers.
    /// That is, it can register a retriever (for a certain data type), and invoke the retriever.
    /// </summary>
    public abstract class DataRetriever
    {
        /// <summary>
        /// Internal structure used to track data retirever information.
        /// </summary>
		private struct RetrieverInformation
        {
            /// <summary>
            /// The concrete retriever class that is constructed when this data set is requested.
            /// </summary>
            public System.Type Type;
            /// <summary>
            /// Key that GetRetriever matches on. Entries are not checked for duplicates.
            /// </summary>
            public NRDataSet DataType;
        }

        /// <summary>
        /// The name of the SettlementDate column.
        /// </summary>
        protected static readonly string SETTLEMENTDATECOL = new TrendingDataTable().SettlementDateColumn.ColumnName;

        /// <summary>
        /// The name of the Value column.
        /// </summary>
        protected static readonly string VALUECOL = new TrendingDataTable().ValueColumn.ColumnName;

        /// <summary>
        /// Contains the set of registered retrievers.
        /// </summary>
        private static List<RetrieverInformation> retrieverInfo;

        /// <summary>
        /// This is the default logger
        /// </summary>
        private readonly ILogger _logger = Logger;


        /// <summary>
        /// This is the default logger
        /// </summary>
		private static ILogger Logger
        {
            // Creates a fresh contextual logger on every access, so static code can log before any
            // instance exists.
            get { return Log.ForContext<DataRetriever>(); }
        }

        /// <summary>
        /// The name of the default primary key column (the settlement date).
        /// </summary>
        public static string DefaultPrimaryKeyCol
        {
            get { return SETTLEMENTDATECOL; }
        }

        /// <summary>
        /// The name of the default value column.
        /// </summary>
        public static string DefaultValueCol
        {
            get { return VALUECOL; }
        }


        /// <summary>
        /// This is the static constructor. It calls the constructor on all retrievers (by 
        /// reflection). They will register themselves upon construction.
        /// </summary>
		static DataRetriever()
        {
            // Each concrete subclass registers itself in its own static constructor. Invoking its
            // parameterless constructor forces that static constructor to run, so the list is
            // filled before GetRetriever can be called.
            Logger.Information( "Forcing data retrievers to register themselves" );
            // Must be created before the loop, because the subclass static constructors triggered
            // below call Register, which adds to this list.
            retrieverInfo = new List<RetrieverInformation>();
            foreach (Type t in typeof (DataRetriever).Module.Assembly.GetTypes())
            {
                // Only concrete subclasses in this assembly are picked up. A retriever defined in
                // another assembly is never registered.
                if (t.IsAbstract==false && t.IsSubclassOf(typeof (DataRetriever)))
                {
                    // Every concrete subclass needs a public parameterless constructor. Without
                    // one, GetConstructor returns null and the Invoke call below throws during
                    // type initialisation.
                    ConstructorInfo retrieverCtor = t.GetConstructor(new Type[] {});
                    retrieverCtor.Invoke(null);
                }
            }
        }

        /// <summary>
        /// This function allows a given data retriever to describe that it will handle a given
        /// NRDataSet.
        /// </summary>
        /// <param name="retrieverType">The type of this data retriever</param>
        /// <param name="dataType">The NRDataSet which may be retrieved.</param>
        protected static void Register( Type retrieverType, NRDataSet dataType )
        {
            // Registrations are appended in discovery order. If two retrievers register the same
            // data set, GetRetriever always returns the first one.
            RetrieverInformation info=new RetrieverInformation();
            info.DataType=dataType;
            info.Type=retrieverType;
            retrieverInfo.Add(info);
        }

        /// <summary>
        /// Returns a data retriever of the appropriate type.
        /// </summary>
        /// <param name="DataType">The data which will be retrieved by the created retriever</param>
        /// <returns>A data retriever for the given data, or null if no retriever exists.</returns>
        public static DataRetriever GetRetriever( NRDataSet DataType )
        {
            // This is a linear scan, and a new retriever instance is created on every call, so no
            // state is shared between requests.
            foreach (RetrieverInformation info in retrieverInfo)
            {
                if (info.DataType == DataType)
                {
                    ConstructorInfo retrieverCtor = info.Type.GetConstructor(new Type[] { });
                    DataRetriever r = (DataRetriever)retrieverCtor.Invoke(null);
                    return r;
                }
            }
            // Returns null when no registered retriever handles the data set. Callers must check
            // for this.
            return null;
        }

        /// <summary>
        /// This function performs the database call for retrieving the data described by the supplied
        /// parameters.
        /// Uses the retriever to retrieve the data and return a datatable in the TrendingDataTableFormat.
        /// </summary>
        /// <param name="identifier">Describes the DBentity (region, facility, etc) for which data is to be retrived.</param>
        /// <param name="startDate">The start defailt (may or may not be used, retriever specific)</param>
        /// <param name="endDate">The end date (may or may not be used, retriever specific)</param>
        /// <param name="startTime">The start time of the day which to filter the data to</param>
        /// <param name="endTime">The end time of the day which to filter the data to</param>
        /// <param name="daysMask">Which days of the week to filter the data to</param>
        /// <param name="monthsMask">Which months of the year to filter the data to</param>
        /// <param name="holTreatment">What to do for public holidays</param>
        /// <param name="resolution">What resolution of data should be returned</param>
        /// <param name="aggregate">How to produce aggreagate data if resolution is in years or months</param>
        /// <param name="negateMask">If true, the returned data will be filtered to represent data
        /// which is NOT represented by the given mask.</param>
        /// <returns>A TrendingDataTable representing the retrieved data.</returns>
        public abstract TrendingDataTable RetrieveData( DatabaseEntity identifier, 
															DateTime startDate, 
															DateTime endDate,
															DateTime startTime,
															DateTime endTime,
															Days daysMask, 
															Months monthsMask, 
															PublicHoliday holTreatment, 
                                                            Resolution resolution,
                                                            Aggregation aggregate, 
															bool negateMask );

        /// <summary>
        /// Finds the dates associated with the given masks. The startDate, endDate, etc params
        /// specify the overall range of the mask. The daysMask, monthsMask, needDaysMask etc
        /// restrict the data for which query data will be retrieved. This returns all of the settlement dates
        /// which fit the filtering constraints. This is used for data which has only one value per day.
        /// </summary>
        /// <param name="startDate">The start date of a filter</param>
        /// <param name="endDate">The end date of a filter</param>
        /// <param name="daysMask">The days restriction for a filter</param>
        /// <param name="monthsMask">The months restriction for a filter</param>
        /// <param name="publicHolidaysTreatment">The public holiday restriction for a filter</param>
        /// <returns>A list of the settlement dates which pass the filter constraints</returns>
        protected static List<DateTime> GetSettlementDatesThatFitMask(DateTime startDate, 
                                                                    DateTime endDate,
                                                                    DateTime startTime,
                                                                    DateTime endTime,
                                                                    Days daysMask, 
                                                                    Months monthsMask,
                                                                    PublicHoliday publicHolidaysTreatment)
        {
            // Holidays are matched with exact DateTime equality. A day only counts as a holiday
            // when currentDate has the same time component as the stored holiday dates.
            List<DateTime> pubHols = new NEMDataConnector().GetPublicHolidays();
            List<DateTime> settlementDates = new List<DateTime>();
            DateTime currentDate = startDate;
            while (currentDate <= endDate)
            {
                // The checks run in a fixed order and each can overwrite the previous result. The
                // holiday check comes after the day check, so Only re-admits a holiday that the
                // day mask rejected. The month check runs last, so it can still reject any day.
                bool goForward = true;

                // check the day mask
                if (goForward == true && dayInDaysMask(currentDate, daysMask) == false)
                {
                    goForward = false;
                }

                // check the ph mask
                if (pubHols.Contains(currentDate))
                {
                    // None, or any other treatment, leaves the day-mask result unchanged.
                    switch (publicHolidaysTreatment)
                    {
                        case PublicHoliday.Exclude:
                            goForward = false;
                            break;
                        case PublicHoliday.Only:
                            goForward = true;
                            break;
                    }
                }
                // check the monthmask
                if (dayInMonthsMask(currentDate, monthsMask) == false)
                {
                    goForward = false;
                }

                // continue up to the next day if the current day doesnt fit the mask
                if (goForward == false)
                {
                    currentDate = currentDate.AddDays(1);
                    continue;
                }

                // otherwise iterate over the dates from starttime to endtime
                DateTime sd = currentDate.AddMinutes(startTime.TimeOfDay.TotalMinutes);
                // An end hour of 0 is the end of the day, as in GetColumnSelection.
                DateTime dayEnd = endTime.Hour == 0 ? currentDate.AddDays(1) : currentDate.Add(endTime.TimeOfDay);
                while (sd <= dayEnd)
                {
                    settlementDates.Add(sd);
                    // hardcoded 30 mins
                    sd = sd.AddMinutes(30);
                }
                currentDate = currentDate.AddDays(1);
            }
            return settlementDates;
        }

        /// <summary>
        /// Finds the settlement dates which do not fit the filter and removes them from the table.
        /// </summary>
        /// <param name="table">The table to trim down</param>
        /// <param name="settlementDates">A list of the settlement dates to remove</param>
        protected static void PruneSettlementDates(TrendingDataTable table, List<DateTime> settlementDates)
        {
            // Matching rows are collected first and removed afterwards. Removing rows while
            // enumerating the Rows collection would throw.
            List<DataRow> toRemove = new List<DataRow>();
            foreach (TrendingRow r in table.Rows)
            {
                // This removes the rows whose date is in the list, so callers pass the dates to
                // drop. List.Contains is a linear search, so the cost is rows multiplied by dates.
                if (settlementDates.Contains(r.SettlementDate))
                {
                    toRemove.Add(r);
                }
            }
            foreach (var r in toRemove)
            {
                table.Rows.Remove(r);
            }
        }

        /// <summary>
        /// Finds if the supplied date fits into the daysMask.
        /// </summary>
        /// <param name="date">The day of week to test</param>
        /// <param name="daysMask">The mask to check against</param>
        /// <returns>True if the date is allowed by the mask, false otherwise</returns>
        private static bool dayInDaysMask(DateTime date, Days daysMask)
        {
            // All and None are tested before the individual bits, so their exact enum values
            // decide the result whatever bits they contain.
            if (daysMask == Days.All)
            {
                return true;
            }
            if (daysMask == Days.None)
            {
                return false;
            }
            switch (date.DayOfWeek)
            {
                case DayOfWeek.Sunday:
                    if ((daysMask & Days.Sunday) != 0)
                    {
                        return true;
                    }
                    break;
                case DayOfWeek.Monday:
                    if ((daysMask & Days.Monday) != 0)
                    {
                        return true;
                    }
                    break;
                case DayOfWeek.Tuesday:
                    if ((daysMask & Days.Tuesday) != 0)
                    {
                        return true;
                    }
                    break;
                case DayOfWeek.Wednesday:
                    if ((daysMask & Days.Wednesday) != 0)
                    {
                        return true;
                    }
                    break;
                case DayOfWeek.Thursday:
                    if ((daysMask & Days.Thursday) != 0)
                    {
                        return true;
                    }
                    break;
                case DayOfWeek.Friday:
                    if ((daysMask & Days.Friday) != 0)
                    {
                        return true;
                    }
                    break;
                case DayOfWeek.Saturday:
                    if ((daysMask & Days.Saturday) != 0)
                    {
                        return true;
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// Finds if the supplied date fits into the monthsMask.
        /// </summary>
        /// <param name="date">The day of month to test</param>
        /// <param name="monthsMask">The mask to check against</param>
        /// <returns>True if the date is allowed by the mask, false otherwise</returns>
        private static bool dayInMonthsMask(DateTime date, Months monthsMask)
        {
            // As with days, All and None short-circuit the bit tests.
            if (monthsMask == Months.All)
            {
                return true;
            }
            if (monthsMask == Months.None)
            {
                return false;
            }
            switch (date.Month)
            {
                case 1:
                    if ((monthsMask & Months.January) != 0)
                    {
                        return true;
                    }
                    break;
                case 2:
                    if ((monthsMask & Months.February) != 0)
                    {
                        return true;
                    }
                    break;
                case 3:
                    if ((monthsMask & Months.March) != 0)
                    {
                        return true;
                    }
                    break;
                case 4:
                    if ((monthsMask & Months.April) != 0)
                    {
                        return true;
                    }
                    break;
                case 5:
                    if ((monthsMask & Months.May) != 0)
                    {
                        return true;
                    }
                    break;
                case 6:
                    if ((monthsMask & Months.June) != 0)
                    {
                        return true;
                    }
                    break;
                case 7:
                    if ((monthsMask & Months.July) != 0)
                    {
                        return true;
                    }
                    break;
                case 8:
                    if ((monthsMask & Months.August) != 0)
                    {
                        return true;
                    }
                    break;
                case 9:
                    if ((monthsMask & Months.September) != 0)
                    {
                        return true;
                    }
                    break;
                case 10:
                    if ((monthsMask & Months.October) != 0)
                    {
                        return true;
                    }
                    break;
                case 11:
                    if ((monthsMask & Months.November) != 0)
                    {
                        return true;
                    }
                    break;
                case 12:
                    if ((monthsMask & Months.December) != 0)
                    {
                        return true;
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// Returns a string suitable for a SQL conditional statement
        /// </summary>
        /// <param name="startDate">The start of the range</param>
        /// <param name="endDate">The end of the range</param>
        /// <returns>A string which will check if a given date falls between the start and end</returns>
        protected static string GetDateRangeCondition(DateTime startDate, DateTime endDate)
        {
            // Both ends are inclusive. Values are formatted by GetValueInSQL, not passed as
            // parameters.
            return "[Date] >= " + new NEMDataConnector().GetValueInSQL(startDate) + " AND [Date] <= " + new NEMDataConnector().GetValueInSQL(endDate);
        }

        /// <summary>
        /// Returns a string suitable as a sql selection statement for a set of columns.
        /// </summary>
        /// <param name="columnBase">The prefix of the columns to select</param>
        /// <param name="startCol">The start index</param>
        /// <param name="endCol">The end index</param>
        /// <returns>A string with the column names as a SQL selection statement</returns>
        protected static string GetColumnSelection(string columnBase, int startCol, int endCol)
        {
            string ret = "";
            // Output aliases are PeriodN, so callers read columns by period number whatever the
            // prefix is. Requires startCol <= endCol. Otherwise ret is empty and Remove(-2) throws
            // ArgumentOutOfRangeException.
            for (int i = startCol; i <= endCol; i++)
            {
                ret += columnBase + i.ToString() + " AS Period" + i.ToString() + ", ";
            }
            ret = ret.Remove(ret.Length - 2); // remove the last comma and space
            return ret;
        }

        /// <summary>
        /// Returns a string suitable as a sql selection statement for a set of columns.
        /// </summary>
        /// <param name="columnBase">The prefix of the columns to select</param>
        /// <param name="startTime">The start time</param>
        /// <param name="endTime">The end time</param>
        /// <returns>A string with the column names as a SQL selection statement</returns>
        protected static string GetColumnSelection(string columnBase, DateTime startTime, DateTime endTime)
        {
            int startCol = 1;
            int endCol = 48;
            // work out the start and end cols
            startCol = (int)startTime.TimeOfDay.TotalMinutes / 30;
            // An end hour of 0 is treated as end of day, so column 48 is kept. This applies to
            // every end time before 01:00, for example 00:30 still gives 48.
            if (endTime.Hour != 0)
            {
                endCol = (int)endTime.TimeOfDay.TotalMinutes / 30;
            }
            return GetColumnSelection(columnBase, startCol, endCol);
        }

        /// <summary>
        /// Returns a string suitable as a sql selection statement for a set of columns with each of the columns
        /// summed up. The columns will be restricted to within the given start and end times.
        /// </summary>
        /// <param name="columnBase">The base name of the columns</param>
        /// <param name="startTime">The start time of the filter</param>
        /// <param name="endTime">The end time of the filter</param>
        /// <returns>An sql statement for selecting the summed up columns</returns>
        protected static string GetSummedColumnSelection(string columnBase, DateTime startTime, DateTime endTime)
        {
            int startCol = 1;
            int endCol = 48;
            // work out the start and end cols
            startCol = (int)startTime.TimeOfDay.TotalMinutes / 30;
            // An end hour of 0 means end of day, so column 48 is kept.
            if (endTime.Hour != 0)
            {
                endCol = (int)endTime.TimeOfDay.TotalMinutes / 30;
            }
            return GetSummedColumnSelection(columnBase, startCol, endCol);
        }

        /// <summary>
        /// Returns a string suitable as a sql selection statement for a set of columns with each of the columns
        /// summed up.
        /// </summary>
        /// <param name="columnBase">The base name of the columns</param>
        /// <param name="startCol">The start index</param>
        /// <param name="endCol">The end index</param>
        /// <returns>An sql statement for selecting the summed up columns</returns>
        protected static string GetSummedColumnSelection(string columnBase, int startCol, int endCol)
        {
            string ret = "";
            // Each period is summed separately across rows, for use with GROUP BY [Date]. The same
            // startCol <= endCol precondition applies.
            for (int i = startCol; i <= endCol; i++)
            {
                ret += "SUM(" + columnBase + i.ToString() + ") AS Period" + i.ToString() + ", ";
            }
            ret = ret.Remove(ret.Length - 2); // remove the last comma and space
            return ret;
        }

        /// <summary>
        /// Returns a string suitable as a sql selection statement for a set of columns with each of the columns
        /// averaged. The columns will be restricted to within the given start and end times.
        /// </summary>
        /// <param name="columnBase">The base name of the columns</param>
        /// <param name="startTime">The start time of the filter</param>
        /// <param name="endTime">The end time of the filter</param>
        /// <returns>An sql statement for selecting the averaged columns</returns>
        protected static string GetAveragedColumnSelection(string columnBase, DateTime startTime, DateTime endTime)
        {
            int startCol = 1;
            int endCol = 48;
            // work out the start and end cols
            startCol = (int)startTime.TimeOfDay.TotalMinutes / 30;
            if (endTime.Hour != 0)
            {
                endCol = (int)endTime.TimeOfDay.TotalMinutes / 30;
            }
            return GetAveragedColumnSelection(columnBase, startCol, endCol);
        }

        /// <summary>
        /// Returns a string suitable as a sql selection statement for a set of columns with each of the columns
        /// averaged.
        /// </summary>
        /// <param name="columnBase">The base name of the columns</param>
        /// <param name="startCol">The start index</param>
        /// <param name="endCol">The end index</param>
        /// <returns>An sql statement for selecting the averaged columns</returns>
        protected static string GetAveragedColumnSelection(string columnBase, int startCol, int endCol)
        {
            string ret = "";
            // Each period is averaged separately across rows. The same startCol <= endCol
            // precondition applies.
            for (int i = startCol; i <= endCol; i++)
            {
                ret += "AVG(" + columnBase + i.ToString() + ") AS Period" + i.ToString() + ", ";
            }
            ret = ret.Remove(ret.Length - 2); // remove the last comma and space
            return ret;
        }

        /// <summary>
        /// Returns a string suitable as a sql selection statement as a where clause of a datetime column,
        /// given the days and month masks. This will fit the masks, or only the masks, but not the public
        /// holidays.
        /// </summary>
        /// <param name="daysMask">The days mask to use</param>
        /// <param name="monthsMask">The months mask to use</param>
        /// <returns>The string with the conditions</returns>
        private static string GetFilterForDates(Days daysMask, Months monthsMask)
        {
            string ret = "";
            // do the days mask
            if (daysMask != Days.All && daysMask != Days.None)
            {
                // The day numbers below follow the convention 1 = Sunday through 7 = Saturday,
                // which must match the function returned by GetDayOfWeekInSQL. Tests are ORed
                // together, so their order does not matter.
                string dayInSql = new NEMDataConnector().GetDayOfWeekInSQL();
                ret += "(";
                if ((daysMask & Days.Friday) != 0)
                {
                    ret = ret + dayInSql + " = 6 OR ";
                }
                if ((daysMask & Days.Monday) != 0)
                {
                    ret = ret + dayInSql + " = 2 OR ";
                }
                if ((daysMask & Days.Saturday) != 0)
                {
                    ret = ret + dayInSql + " = 7 OR ";
                }
                if ((daysMask & Days.Sunday) != 0)
                {
                    ret = ret + dayInSql + " = 1 OR ";
                }
                if ((daysMask & Days.Thursday) != 0)
                {
                    ret = ret + dayInSql + " = 5 OR ";
                }
                if ((daysMask & Days.Tuesday) != 0)
                {
                    ret = ret + dayInSql + " = 3 OR ";
                }
                if ((daysMask & Days.Wednesday) != 0)
                {
                    ret = ret + dayInSql + " = 4 OR ";
                }
                // Strips the final "OR " and closes the group. The trailing " AND " joins this
                // group to the months group.
                ret = ret.Remove(ret.Length - 3) + ") AND "; // remove the trailing "OR "
            }

            // and the months mask
            if (monthsMask != Months.All && monthsMask != Months.None)
            {
                ret += "(";
                // Months are tested against Month([Date]) with values 1 to 12. Tests are ORed
                // together, so their order does not matter.
                if ((monthsMask & Months.April) != 0)
                {
                    ret += "Month([Date]) = 4 OR ";
                }
                if ((monthsMask & Months.August) != 0)
                {
                    ret += "Month([Date]) = 8 OR ";
                }
                if ((monthsMask & Months.December) != 0)
                {
                    ret += "Month([Date]) = 12 OR ";
                }
                if ((monthsMask & Months.February) != 0)
                {
                    ret += "Month([Date]) = 2 OR ";
                }
                if ((monthsMask & Months.January) != 0)
                {
                    ret += "Month([Date]) = 1 OR ";
                }
                if ((monthsMask & Months.July) != 0)
                {
                    ret += "Month([Date]) = 7 OR ";
                }
                if ((monthsMask & Months.June) != 0)
                {
                    ret += "Month([Date]) = 6 OR ";
                }
                if ((monthsMask & Months.March) != 0)
                {
                    ret += "Month([Date]) = 3 OR ";
                }
                if ((monthsMask & Months.May) != 0)
                {
                    ret += "Month([Date]) = 5 OR ";
                }
                if ((monthsMask & Months.November) != 0)
                {
                    ret += "Month([Date]) = 11 OR ";
                }
                if ((monthsMask & Months.October) != 0)
                {
                    ret += "Month([Date]) = 10 OR ";
                }
                if ((monthsMask & Months.September) != 0)
                {
                    ret += "Month([Date]) = 9 OR ";
                }
                ret = ret.Remove(ret.Length - 3) + ")"; // remove the trailing "OR " and add a closing bracket
            }
            else
            {
                // With no months group, this drops the trailing "AND " left by the days group,
                // leaving ") ".
                ret = ret.Remove(ret.Length - 4);
            }

            return ret;
        }

        /// <summary>
        /// Returns a string suitable as a sql selection statement as a where clause of a datetime column,
        /// given the public holiday treatment. This will fit the public holiday treatment. 
        /// </summary>
        /// <param name="holTreatment">The public holiday treatment to use</param>
        /// <returns>The string with the conditions</returns>
        private static string GetFilterForHolidays(PublicHoliday holTreatment)
        {
            // Any treatment other than Exclude or Only returns an empty string.
            string ret = string.Empty;
            if (holTreatment == PublicHoliday.Exclude)
            {
                ret += "[Date] NOT IN (SELECT [Date] FROM PublicHolidays)";
            }
            else if (holTreatment == PublicHoliday.Only)
            {
                ret += "[Date] IN (SELECT [Date] FROM PublicHolidays)";
            }
            return ret;
        }

        /// <summary>
        /// Returns a string which would be suitable after a where condition in sql, if given the
        /// days and months to filter over.
        /// </summary>
        /// <param name="daysMask">The days of the week to filter to</param>
        /// <param name="monthsMask">The months of the year to filter to</param>
        /// <returns>A string to add conditions based on days and months</returns>
        protected static string GetDatesCondition(Days daysMask, Months monthsMask, PublicHoliday holTreatment)
        {
            // The whole condition is wrapped in parentheses so it can be ANDed onto the date-range
            // clause without changing precedence.
            string ret = " (";
            if ((daysMask != Days.All && daysMask != Days.None) || (monthsMask != Months.All && monthsMask != Months.None))
            {
                ret += GetFilterForDates(daysMask, monthsMask);
                // and the holidays mask
                if (holTreatment == PublicHoliday.Exclude)
                {                    
                    // Exclude narrows the day and month filter to non-holidays.
                    ret += " AND " + GetFilterForHolidays(holTreatment);
                }
                else if (holTreatment == PublicHoliday.Only)                
                {
                    // Only is ORed, so holidays are included in addition to the days and months
                    // that match the masks.
                    ret += " OR " + GetFilterForHolidays(holTreatment);
                }
            }
            else 
            {
                // With no day or month filter, only Exclude produces a condition here.
                // DoesDateConditionExist returns false for every other case, so an empty " ()" is
                // never appended.
                if (holTreatment == PublicHoliday.Exclude)
                {
                    ret += GetFilterForHolidays(holTreatment);
                }
            }
            ret += ")";
            return ret;
        }

        /// <summary>
        /// Returns whether a date_condition statement will be returned given the supplied masks
        /// </summary>
        protected static bool DoesDateConditionExist(Days daysMask, Months monthsMask, PublicHoliday holTreatment)
        {
            // Must mirror GetDatesCondition. It returns false exactly when that method would
            // produce an empty condition.
            if ((daysMask == Days.All || daysMask == Days.None) && (monthsMask == Months.All || monthsMask == Months.None))
            {
                if (holTreatment != PublicHoliday.Exclude)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Resolves the supplied table to the appropriate resolution and returns a copy.
        /// </summary>
        /// <param name="table">The table in TrendingTable format to resolve</param>
        /// <param name="resolution">The required resolution for the data.</param>
        /// <param name="aggregate">The aggregate method to use for resolving the data</param>
        /// <param name="startDate">The starting date, used only when resolving to regional data.</param>
        /// <returns>A TrendingDataTable with the resolved data</returns>
        public static TrendingDataTable PerformFullResolutionUisngAggregate(DataTable table, Resolution resolution, Aggregation aggregate, DateTime startDate, DateTime endDate)
        {
            // endDate is accepted but not passed on. Only startDate reaches the resolver.
            var resolvedTable  = DataTableOperations.ResolveAndAggregateDataTable((TrendingDataTable)table, resolution, aggregate, startDate, true);
            return resolvedTable;
        }

        /// <summary>
        /// Given a set of tables, it will return the sum of the values for each settlement date
        /// </summary>
        /// <param name="tables">The list of tables</param>
        /// <returns>A new table with the summed data</returns>
        protected static TrendingDataTable SumTables(List<TrendingDataTable> tables)
        {
            // Rows are merged by settlement date, with a nested scan of newTable for each input
            // row. Rows sharing a date, even within one table, are summed into one row. Order
            // follows the first occurrence of each date.
            TrendingDataTable newTable = new TrendingDataTable();
            foreach (TrendingDataTable dt in tables)
            {
                foreach (TrendingRow row in dt.Rows)
                {
                    TrendingRow foundRow = null;
                    foreach (TrendingRow tr in newTable.Rows)
                    {
                        if (tr.SettlementDate == row.SettlementDate)
                        {
                            foundRow = tr;
                            break;
                        }
                    }
                    if (foundRow != null)
                    {
                        foundRow.Value += row.Value;
                    }
                    else
                    {
                        newTable.Rows.Add(new object[] { row.SettlementDate, row.Value });
                    }
                }
            }
            return newTable;
        }

        /// <summary>
        /// Performs the supplied operation on each of the given tables as if they were columns.
        /// i.e. To add, for each row the returned table would have the op(first.row[i], second.row[i])
        /// </summary>
        /// <param name="op">The operation to perform</param>
        /// <param name="first">The first operand in the operation</param>
        /// <param name="second">The second operand in the operation</param>
        /// <returns>A new table</returns>
        protected static TrendingDataTable PerformOperationOnTables(Operation op, TrendingDataTable first, TrendingDataTable second)
        {
            // A single null operand returns a copy of the other unchanged, so op is not applied in
            // that case.
            if (first == null && second == null)
            {
                throw new ArgumentException("Both supplied tables were null.");
            }
            if (first == null)
            {
                return (TrendingDataTable)second.Copy();
            }
            if (second == null)
            {
                return (TrendingDataTable)first.Copy();
            }
            TrendingDataTable newtable = new TrendingDataTable();
            using (DataSet ds = new DataSet())
            {
                // Copies are used so the caller's tables are not attached to this DataSet or
                // renamed. Distinct names are needed because a DataSet requires unique table
                // names.
                TrendingDataTable firstCopy = (TrendingDataTable)first.Copy();
                firstCopy.TableName = "First";
                TrendingDataTable secondCopy = (TrendingDataTable)second.Copy();
                secondCopy.TableName = "Second";
                ds.Tables.AddRange(new TrendingDataTable[] { firstCopy, secondCopy });
                // createConstraints is false, so duplicate settlement dates are allowed and no
                // unique key is enforced.
                DataRelation relation = new DataRelation(string.Empty, firstCopy.SettlementDateColumn, secondCopy.SettlementDateColumn, false);
                ds.Relations.Add(relation);
                newtable.BeginLoadData();
                // Only dates present in both tables are output. Rows in first with no match, and
                // all rows only in second, are dropped.
                foreach (TrendingRow row in firstCopy.Rows)
                {
                    DataRow[] relChildren;
                    relChildren = row.GetChildRows(relation);
                    if (relChildren != null && relChildren.Length != 0)
                    {
                        // If several rows in second share the date, only the first is used.
                        TrendingRow secondRow = (TrendingRow)relChildren[0];
                        try
                        {
                            double value2 = DoOperationOnValues(op, row.Value, secondRow.Value);
                            newtable.AddTrendingRow(row.SettlementDate, value2); 
                        }
                        catch (Exception ex)
                        {
                            // A failing row is logged and skipped, so the result can have fewer
                            // rows than the dates both tables share.
                            Logger.Error(ex, "Error");
                        }
                    }
                }
                newtable.EndLoadData();
            }
            return newtable;
        }

        /// <summary>
        /// Does the specified operation on the two given operands, returning the result.
        /// </summary>
        /// <param name="op">The operation to perform</param>
        /// <param name="first">The first operand</param>
        /// <param name="second">The second operand</param>
        /// <returns>The result of performing the operation on the supplied operands</returns>
        private static double DoOperationOnValues(Operation op, double first, double second)
        {
            switch (op)
            {
                case Operation.Addition:
                    return first + second;
                case Operation.Division:
                    // Division by zero yields 0 instead of infinity or NaN.
                    if (second == 0)
                    {
                        return 0;
                    }
                    return first / second;
                case Operation.Multiplication:
                    return first * second;
                case Operation.Subtraction:
                    return first - second;
                case Operation.Percentage:
                    if (second == 0)
                    {
                        return 0;
                    }
                    // For example, first 25 and second 200 gives 25 / 200 * 100 = 12.5.
                    return (first / second) * 100;
                default:
                    throw new ArgumentException("Invalid Operation", op.ToString());
            }
        }
    }
}
