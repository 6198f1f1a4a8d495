using System;
using System.Collections.Generic;
using System.Data;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;

namespace NEM_Review_Client.NRUtilities
{
    /// <summary>
    /// Represents mapping functions to that allow us to easily perform times on DataTables
    /// </summary>
    public static class DataTableOperations
    {
        private const string FORMAT_NULL_ERROR = "The period [{0}] is NULL. Aborting.";
        private const string FORMAT_DATETIME = "dd/MM/yyyy HH:mm";

        /// <summary>
        /// Calculates the Aggregate of a table
        /// </summary>
        /// <param name="aggregate">The aggregate to calculate</param>
        /// <param name="table">The table to caclulate the aggregate for</param>
        /// <returns>A double representing the aggregate</returns>
        public static double CalculateAggregate(Aggregation aggregate, TrendingDataTable table)
        {

            // Rows are sorted by Value ascending, which Median, Min and Max rely on.
            return CalculateAggregate(aggregate, (TrendingRow[])table.Select("", "Value ASC"));
        }

        /// <summary>
        /// Calculates the Aggregate of a table
        /// </summary>
        /// <param name="aggregate">The aggregate to calculate</param>
        /// <param name="rows">The rows to calculate the aggregate for as an array</param>
        /// <returns>A double representing the aggregate</returns>
        public static double CalculateAggregate(Aggregation aggregate, TrendingRow[] rows)
        {
            // Rows are used in the order given: Min and Max take the ends of the array, and
            // Median, Min and Max assume the array is already sorted by Value. A null or empty array throws.
            // Any row read with a null Value throws NullReferenceException naming its settlement
            // date.
            if (rows == null || rows.Length == 0)
            {
                throw new ArgumentException("Cannot perform aggregation on an empty list");
            }
            
            if (aggregate == Aggregation.Max)
            {
                TrendingRow last = rows[rows.Length - 1];
                if (last.IsValueNull())
                {
                    throw new NullReferenceException(String.Format(FORMAT_NULL_ERROR, last.SettlementDate.ToString(FORMAT_DATETIME)));
                }
                return last.Value;
            }

            if (aggregate == Aggregation.Min)
            {
                TrendingRow first = rows[0];
                if (first.IsValueNull())
                {
                    throw new NullReferenceException(String.Format(FORMAT_NULL_ERROR, first.SettlementDate.ToString(FORMAT_DATETIME)));
                }
                return first.Value;
            }

            if (aggregate == Aggregation.Total)
            {
                double total = 0;
                foreach (TrendingRow row in rows)
                {
                    if (row.IsValueNull())
                    {
                        throw new NullReferenceException(String.Format(FORMAT_NULL_ERROR, row.SettlementDate.ToString(FORMAT_DATETIME)));
                    }
                    total += row.Value;
                }
                return total;
            }

            if (aggregate == Aggregation.Mean)
            {
                double total = 0;
                foreach (TrendingRow row in rows)
                {
                    if (row.IsValueNull())
                    {
                        throw new NullReferenceException(String.Format(FORMAT_NULL_ERROR, row.SettlementDate.ToString(FORMAT_DATETIME)));
                    }
                    total += row.Value;
                }
                // Every row has been checked as non-null, so the divisor is the full row count.
                return total / rows.Length;
            }

            if (aggregate == Aggregation.Median)
            {
                // An even count averages the two middle rows and an odd count takes the middle
                // one. For example, 4 rows gives 2.0 and averages rows[1] and rows[2], while 5
                // rows gives 2.5 and takes rows[2].
                double middlePosition = ((double)rows.Length) / 2;
                if (Math.Floor(middlePosition) == middlePosition)
                {
                    TrendingRow middleOne = rows[(int)middlePosition - 1];
                    TrendingRow middleTwo = rows[(int)middlePosition];

                    if (middleOne.IsValueNull())
                    {
                        throw new NullReferenceException(String.Format(FORMAT_NULL_ERROR, middleOne.SettlementDate.ToString(FORMAT_DATETIME)));
                    }
                    if (middleTwo.IsValueNull())
                    {
                        throw new NullReferenceException(String.Format(FORMAT_NULL_ERROR, middleTwo.SettlementDate.ToString(FORMAT_DATETIME)));
                    }
                    return (middleOne.Value + middleTwo.Value) / 2;
                }
                else
                {
                    TrendingRow middle = rows[(int)Math.Floor(middlePosition)];
                    if (middle.IsValueNull())
                    {
                        throw new NullReferenceException(String.Format(FORMAT_NULL_ERROR, middle.SettlementDate.ToString(FORMAT_DATETIME)));
                    }
                    return middle.Value;
                }
            }

            // Any other Aggregation value is rejected.
            throw new ArgumentException("Cannot perform that sort of aggregation");
        }

        /// <summary>
        /// A function which groups an entire trending DataTable accoring into the same time group (half hour, day, week, month, etc)
        /// depending on which Resolutions is passed into the method.
        /// </summary>
        /// <param name="resolution">The resolution to group the data according to</param>
        /// <param name="table">The DataTable which to group</param>
        /// <returns>A List of DataTable of the same specified resolution</returns>
        public static List<TrendingDataTable> GroupAccordingToResolution(Resolution resolution,
            TrendingDataTable table)
        {
            // The quarters mode and start of week come from the shared CommonProperties instance.
            return GroupAccordingToResolution(resolution, table, CommonProperties.GetInstance().QuartersMode,
                CommonProperties.GetInstance().StartOfWeek);
        }

        /// <summary>
        /// A function which groups an entire trending DataTable accoring into the same time group (half hour, day, week, month, etc)
        /// depending on which Resolutions is passed into the method.
        /// </summary>
        /// <param name="resolution">The resolution to group the data according to</param>
        /// <param name="table">The DataTable which to group</param>
        /// <param name="quartersMode">The quarters mode to take into effect</param>
        /// <param name="startOfWeek">The beginning of the week to take into effect</param>
        /// <returns>A List of DataTable of the same specified resolution</returns>
        public static List<TrendingDataTable> GroupAccordingToResolution(Resolution resolution,
            TrendingDataTable table, QuartersMode quartersMode, DayOfWeek startOfWeek)
        {
            // Rows are processed in SettlementDate order, and each is matched only against the
            // first row of every group made so far. Groups therefore come out in chronological
            // order, each represented by its earliest reading. Values are copied into new tables,
            // so the input table is not changed, and an empty table gives an empty list.
            List<TrendingDataTable> toReturn =
                new List<TrendingDataTable>();

            foreach (DataRow row in table.Select(string.Empty, "[SettlementDate] asc"))
            {
                var trendingRow = (TrendingRow)row;

                TrendingDataTable tableContainingPeriod = null;

                foreach (TrendingDataTable trendingDataTable in toReturn)
                {
                    DateTime testDate = ((TrendingRow)trendingDataTable.Rows[0]).SettlementDate;
                    if (AreInSamePeriod(trendingRow.SettlementDate, testDate, resolution, startOfWeek, quartersMode))
                    {
                        tableContainingPeriod = trendingDataTable;
                        break;
                    }
                }

                if (tableContainingPeriod != null)
                {
                    //It matches, add this thingy
                    TrendingRow toAdd = tableContainingPeriod.NewTrendingRow();
                    toAdd.SettlementDate = trendingRow.SettlementDate;
                    // A null Value aborts the whole grouping before the partly built row is added.
                    if (trendingRow.IsValueNull())
                    {
                        throw new NullReferenceException(String.Format(FORMAT_NULL_ERROR,
                            trendingRow.SettlementDate.ToString(FORMAT_DATETIME)));
                    }
                    toAdd.Value = trendingRow.Value;
                    tableContainingPeriod.AddTrendingRow(toAdd);
                }
                else
                {
                    var trendingDataTable = new TrendingDataTable();
                    TrendingRow toAdd = trendingDataTable.NewTrendingRow();
                    toAdd.SettlementDate = trendingRow.SettlementDate;
                    if (trendingRow.IsValueNull())
                    {
                        throw new NullReferenceException(String.Format(FORMAT_NULL_ERROR,
                            trendingRow.SettlementDate.ToString(FORMAT_DATETIME)));
                    }
                    toAdd.Value = trendingRow.Value;
                    trendingDataTable.AddTrendingRow(toAdd);
                    toReturn.Add(trendingDataTable);
                }
            }

            return toReturn;
        }

        /// <summary>
        /// A method to resolve and aggregate a DataTable according to the Resolution and Aggregation passed in.
        /// Refer to the Resolution and Aggregation class enumerations for available options
        /// </summary>
        /// <param name="table">The table to aggregate</param>
        /// <param name="resolution">The Resolution to aggregate to</param>
        /// <param name="aggregate">The aggregation method to perform</param>
        /// <param name="quartersMode">The quarters mode when aggregating to a quarter</param>
        /// <param name="startOfWeek">The starting day of a week when aggregating to a week</param>
        /// <param name="startOfNaming">The starting date to calculate the naming convention from</param>
        /// <param name="divideTotalsBy2">Specifies whether to divide a totalled value by 2 (presumably because it is a Financial table)</param>
        /// <returns>A fresh, resolved, aggregated table of the input table</returns>
        public static TrendingDataTable ResolveAndAggregateDataTable(TrendingDataTable table, Resolution resolution,
            Aggregation aggregate, QuartersMode quartersMode, DayOfWeek startOfWeek, DateTime startOfNaming,
            bool divideTotalsBy2)
        {
            // Half-hour data is returned as the same table instance, with no copy, no aggregation
            // and no halving, even when divideTotalsBy2 is set.
            if (resolution == Resolution.TradingPeriod)
            {
                return table;
            }

            List<TrendingDataTable> groupedResolution = GroupAccordingToResolution(resolution, table, quartersMode,
                startOfWeek);

            TrendingDataTable toReturn = new TrendingDataTable();

            foreach (TrendingDataTable datatable in groupedResolution)
            {
                // This goes through the Value-sorted overload, so Min and Max here are the
                // group's minimum and maximum.
                double value = CalculateAggregate(aggregate, datatable);

                // Only totals are halved and other aggregations are left as they are. For example,
                // a group totalling 96 is written as 48.
                if (divideTotalsBy2 && aggregate == Aggregation.Total)
                {
                    value = value / 2;
                }

                // Each output row is stamped with the end of its period, worked out from the
                // group's first reading.
                toReturn.AddTrendingRow(
                    GetPeriodEnd(((TrendingRow)datatable.Rows[0]).SettlementDate, startOfNaming,
                        resolution, quartersMode, startOfWeek), value);
            }

            return toReturn;
        }

        /// <summary>
        /// A method to resolve and aggregate a DataTable according to the Resolution and Aggregation passed in
        /// </summary>
        /// <param name="table">The table to aggregate</param>
        /// <param name="resolution">The Resolution to aggregate for</param>
        /// <param name="aggregate">The aggregation method to perform</param>
        /// <param name="startOfNaming">The start time to calculate the naming convention from</param>
        /// <param name="divideTotalsBy2">Specifies whether to divide a totalled value by 2 (presumably because it is a Financial table)</param>
        /// <returns>A fresh, resolved, aggregated table</returns>
        public static TrendingDataTable ResolveAndAggregateDataTable(TrendingDataTable table, Resolution resolution,
            Aggregation aggregate, DateTime startOfNaming, bool divideTotalsBy2)
        {
            return ResolveAndAggregateDataTable(table, resolution, aggregate, CommonProperties.GetInstance().QuartersMode,
                CommonProperties.GetInstance().StartOfWeek, startOfNaming, divideTotalsBy2);
        }

        /// <summary>
        /// Maps a MapSingleValueDelegate to a DataTable
        /// In other words, this allows you to convert a DataTable into another DataTable, such as converting interval data
        /// (ie. kWh) into instantaneous data (ie. kW) at the same resolution
        /// </summary>
        /// <param name="mappingFunction">The delegate containing the function to map</param>
        /// <param name="tableToMapTo">The original DataTable to map to</param>
        /// <returns>A fresh DataTable which contains mapped data</returns>
        public static TrendingDataTable Map(MapSingleValueDelegate mappingFunction, TrendingDataTable tableToMapTo)
        {
            // Rows are mapped in the table's stored order, not sorted, and keep their settlement
            // dates.
            TrendingDataTable toReturn = new TrendingDataTable();

            foreach (TrendingRow row in tableToMapTo.Rows)
            {
                toReturn.AddTrendingRow(row.SettlementDate, mappingFunction(row.Value));
            }

            return toReturn;
        }

        /// <summary>
        /// Maps a MapMultipleValuesDelegate to this operation
        /// In other words, this allows you to convert a DataTable into another DataTable of the same format, but where
        /// each cell is affected not just by the value in that cell but also the values in the previous and next cells
        /// within the DataTable
        /// </summary>
        /// <param name="mappingFunction">The delegate containing the function to map</param>
        /// <param name="tableToMapTo">The original DataTable</param>
        /// <returns>A fresh DataTable containing the mapped entries</returns>
        public static TrendingDataTable Map(MapMultipleValuesDelegate mappingFunction, TrendingDataTable tableToMapTo)
        {
            TrendingDataTable toReturn = new TrendingDataTable();

            // Sorting by settlement date makes previous and next mean the neighbouring readings in
            // time, not in storage order.
            TrendingRow[] orderedRows =
                (TrendingRow[])tableToMapTo.Select("", tableToMapTo.SettlementDateColumn.ColumnName + " asc");
            for (int i = 0; i < orderedRows.Length; i++)
            {
                // A lone row gets NaN on both sides, and an empty table gives an empty result.
                if (i == 0 && i == orderedRows.Length - 1)
                {
                    //First and last - not much chance of this happening, but we should handle this
                    toReturn.AddTrendingRow(orderedRows[i].SettlementDate,
                        mappingFunction(double.NaN, orderedRows[i].Value, double.NaN));
                }
                else if (i == 0)
                {
                    //First
                    toReturn.AddTrendingRow(orderedRows[i].SettlementDate,
                        mappingFunction(double.NaN, orderedRows[i].Value, orderedRows[i + 1].Value));
                }
                else if (i == orderedRows.Length - 1)
                {
                    //Last
                    toReturn.AddTrendingRow(orderedRows[i].SettlementDate,
                        mappingFunction(orderedRows[i - 1].Value, orderedRows[i].Value, double.NaN));
                }
                else
                {
                    //Any from the middle
                    toReturn.AddTrendingRow(orderedRows[i].SettlementDate,
                        mappingFunction(orderedRows[i - 1].Value, orderedRows[i].Value, orderedRows[i + 1].Value));
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Gets the last period end from a specified DataTime, a starting naming convention, the resolution to resolve
        /// to, the quarters mode and the start of week
        /// </summary>
        /// <param name="dateTimeFromWithinPeriod">The DateTime which exists within the period to return it's end for</param>
        /// <param name="startOfNaming">The DateTime from which to take the starting marker from, since number of months, week numbers, etc. are meaningless without this</param>
        /// <param name="resolution">The resolution to resolve to</param>
        /// <param name="quartersMode">The quarters mode to use</param>
        /// <param name="startOfWeek">The starting period to use for weeks</param>
        /// <returns>The end DateTime of the last period containing dateTimeFromWithinPeriod</returns>
        public static DateTime GetPeriodEnd(DateTime dateTimeFromWithinPeriod, DateTime startOfNaming,
            Resolution resolution, QuartersMode quartersMode, DayOfWeek startOfWeek)
        {
            // A timestamp is treated as the end of its half hour, so it is moved back 30 minutes
            // first. A reading at 00:00 therefore belongs to the day before, and every period end
            // lands on 23:30 of its last day.
            var toConvert = dateTimeFromWithinPeriod.AddMinutes(-30);
            // A resolution not handled below returns default(DateTime).
            DateTime toReturn = default(DateTime);
            switch (resolution)
            {
                case Resolution.CallendarYear:
                    toReturn = new DateTime(toConvert.Year, 12, 31, 23, 30, 0);
                    break;
                case Resolution.Day:
                    toReturn = new DateTime(toConvert.Year, toConvert.Month, toConvert.Day, 23, 30, 0);
                    break;
                case Resolution.DayOfWeek:
                    // DayOfWeek steps forward from startOfNaming to the first day with the same
                    // weekday, so every Monday is labelled with the first Monday on or after
                    // startOfNaming.
                    toReturn = new DateTime(startOfNaming.Year, startOfNaming.Month, startOfNaming.Day, 23, 30, 0);
                    while (toReturn.DayOfWeek != toConvert.DayOfWeek)
                    {
                        toReturn = toReturn.AddDays(1);
                    }
                    break;
                case Resolution.FinancialYear:
                    // Financial years run July to June, so a shifted date from July to December
                    // ends on 30 June of the next year.
                    if (toConvert.Month > 6)
                    {
                        toReturn = new DateTime(toConvert.Year + 1, 6, 30, 23, 30, 0);
                    }
                    else
                    {
                        toReturn = new DateTime(toConvert.Year, 6, 30, 23, 30, 0);
                    }
                    break;
                case Resolution.Month:
                    toReturn = new DateTime(toConvert.Year, toConvert.Month, DateTime.DaysInMonth(toConvert.Year, toConvert.Month), 23, 30, 0);
                    break;
                case Resolution.MonthOfYear:
                    // MonthOfYear steps day by day from the first of startOfNaming's month to
                    // the first occurrence of the reading's month, then moves to that month's last
                    // day. A month earlier in the year than startOfNaming's is found in the
                    // following year.
                    toReturn = new DateTime(startOfNaming.Year, startOfNaming.Month, 1, 23, 30, 0);
                    while (toReturn.Month != toConvert.Month)
                    {
                        toReturn = toReturn.AddDays(1);
                    }
                    toReturn = new DateTime(toReturn.Year, toReturn.Month, DateTime.DaysInMonth(toReturn.Year, toReturn.Month), toReturn.Hour, toReturn.Minute, toReturn.Second);
                    break;
                case Resolution.Quarter:
                    toReturn = new DateTime(toConvert.Year, toConvert.Month, 1, 23, 30, 0);
                    // Calendar quarters end in March, June, September and December, and the other
                    // mode ends them in February, May, August and November. For example, a January
                    // reading ends on 31 March in Quarters mode and otherwise on the last day of
                    // February.
                    while (quartersMode == QuartersMode.Quarters
                        ? toReturn.Month != 3 && toReturn.Month != 6 && toReturn.Month != 9 && toReturn.Month != 12
                        : toReturn.Month != 2 && toReturn.Month != 5 && toReturn.Month != 8 && toReturn.Month != 11)
                    {
                        toReturn = toReturn.AddMonths(1);
                    }
                    toReturn = new DateTime(toReturn.Year, toReturn.Month, DateTime.DaysInMonth(toReturn.Year, toReturn.Month), toReturn.Hour, toReturn.Minute, toReturn.Second);
                    break;
                case Resolution.TimeOfDay:
                    // TimeOfDay uses the unshifted time placed on startOfNaming's date.
                    toReturn = new DateTime(startOfNaming.Year, startOfNaming.Month, startOfNaming.Day,
                        dateTimeFromWithinPeriod.Hour, dateTimeFromWithinPeriod.Minute, 0);
                    if (dateTimeFromWithinPeriod.TimeOfDay.TotalMinutes == 0) //Has aggregated to >= 1 day
                    {
                        // Moving a 00:00 reading to the next day makes it sort after 23:30.
                        toReturn = toReturn.AddDays(1);
                    }
					break;
				case Resolution.TradingPeriod:
					toReturn = dateTimeFromWithinPeriod;
					break;
                case Resolution.Week:
                    // A week ends on the day before startOfWeek. A shifted date already on
                    // startOfWeek is stepped forward one day so the search reaches the next week's
                    // start. With a Monday start, a shifted Monday ends on the Sunday six days
                    // later and a shifted Sunday ends that same day, both at 23:30.
                    toReturn = new DateTime(toConvert.Year, toConvert.Month, toConvert.Day, 23, 30, 0);
                    if (toReturn.DayOfWeek == startOfWeek)
                    {
                        toReturn = toReturn.AddDays(1);
                    }
                    while (toReturn.DayOfWeek != startOfWeek)
                    {
                        toReturn = toReturn.AddDays(1);
                    }
                    toReturn = toReturn.AddDays(-1);

                    break;
                case Resolution.Everything:
                    // Everything puts everything into one period labelled DateTime.MaxValue.
                    toReturn = DateTime.MaxValue;
                    break;
            }
            return toReturn;
        }

        /// <summary>
        /// A method to check whether 2 dates are in the same period.
        /// Take the following example:
        /// AreInSamePeriod(DateTime.Now, DateTime.Now.AddDays(6), Resolution.Weeks)
        /// Here, the two dates are not equal, and the second if more than 24h behind the first. However,
        /// the DateTimes span the 2 half hours straddling the end of the week, and hence are considered one and the same period
        /// This method factors in exactly those sort of nuances, so it can be used throughout the program
        /// </summary>
        /// <param name="testDate1">The first DateTime to compare</param>
        /// <param name="testDate2">The second DateTime to compare</param>
        /// <param name="resolution">The resolution in which to compare</param>
        /// <param name="startOfWeek">The beginning of the week, only needed when aggregating to weeks, otherwise it is not used</param>
        /// <param name="quartersMode">The quarters mode, only needed when aggregating to quarters, otherwise it is not used</param>
        /// <returns>true if they are so..</returns>
        public static bool AreInSamePeriod(DateTime testDate1, DateTime testDate2, Resolution resolution,
            DayOfWeek startOfWeek, QuartersMode quartersMode)
        {
            // Dates are shifted exactly as in GetPeriodEnd, so both methods put boundary readings
            // in the same period.
            DateTime testDate1ToUse = testDate1.AddMinutes(-30);
            DateTime testDate2ToUse = testDate2.AddMinutes(-30);
            switch (resolution)
            {
                case Resolution.CallendarYear:
                    return testDate1ToUse.Year == testDate2ToUse.Year;
                case Resolution.Day:
                    return testDate1ToUse.Date.Equals(testDate2ToUse.Date);
                case Resolution.DayOfWeek:
                    // DayOfWeek, MonthOfYear and TimeOfDay compare only the weekday, month or
                    // time of day and ignore the rest of the date. Readings from different weeks,
                    // years or days therefore group together.
                    return testDate1ToUse.DayOfWeek == testDate2ToUse.DayOfWeek;
                case Resolution.FinancialYear:
                    // This builds the financial year holding the first date, from 1 July 00:00 to
                    // the next 30 June 23:30, and tests whether the second date falls inside it.
                    DateTime firstFinancialStart = new DateTime(
                        testDate1ToUse.Month < 7 ? testDate1ToUse.Year - 1 : testDate1ToUse.Year, 7, 1, 0, 0, 0);
                    DateTime endTime = firstFinancialStart.AddYears(1).AddMinutes(-30);
                    return testDate2ToUse >= firstFinancialStart && testDate2ToUse <= endTime;
                case Resolution.Month:
                    return testDate1ToUse.Month == testDate2ToUse.Month && testDate2ToUse.Year == testDate1ToUse.Year;
                case Resolution.MonthOfYear:
                    return testDate1ToUse.Month == testDate2ToUse.Month;
                case Resolution.Quarter:
                    // Unshifted dates are passed because GetPeriodEnd applies its own 30-minute
                    // shift, and startOfNaming is not used for quarters.
                    return GetPeriodEnd(testDate1, testDate1, resolution, quartersMode, startOfWeek) ==
                           GetPeriodEnd(testDate2, testDate2, resolution, quartersMode, startOfWeek);
                case Resolution.TimeOfDay:
                    return testDate1ToUse.TimeOfDay.Equals(testDate2ToUse.TimeOfDay);
                case Resolution.TradingPeriod:
                    return testDate1ToUse.Equals(testDate2ToUse);
                case Resolution.Week:
                    // Both dates are walked back to the start of their week and compared by date
                    // only.
                    DateTime firstDate = GetStartOfWeek(testDate1ToUse, startOfWeek);
                    DateTime secondDate = GetStartOfWeek(testDate2ToUse, startOfWeek);

                    return firstDate.Date.Equals(secondDate.Date);
                case Resolution.Everything:
                    return true;
                default:
                    throw new ArgumentException("Unable to compare dates using that resolution");
            }
        }

        /// <summary>
        /// This walks back at most six days to the most recent startOfWeek and keeps the time of
        /// day. A date already on startOfWeek is returned as it is.
        /// </summary>
        private static DateTime GetStartOfWeek(DateTime date, DayOfWeek startOfWeek)
        {
            DateTime start = date;
            while (start.DayOfWeek != startOfWeek)
            {
                start = start.AddDays(-1);
            }
            return start;
        }
    }
}
