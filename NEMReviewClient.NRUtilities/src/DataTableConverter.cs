using System;
using System.Data;
using NEM_Review_Client.NRDataTypes.InternalTables;

namespace NEM_Review_Client.NRUtilities
{
    /// <summary>
    /// Provides conversion between data formats.
    /// </summary>
    public static class DataTableConverter
    {
        /// <summary>
        /// Converts a data table of profile display to block format.
        /// </summary>
        /// <param name="tableToConvert">The table to conevrt to block format.</param>
        /// <returns>The converted table.</returns>
        public static BlockFormatDataTable ConvertToBlockFormat(DataTable tableToConvert)
        {
            // Every other column is treated as a data series keyed by this timestamp column.
            if (!tableToConvert.Columns.Contains("SettlementDate"))
                throw new ArgumentException("Cannot convert a table in that structure");

            BlockFormatDataTable retval = new BlockFormatDataTable();

            foreach (DataRow row in tableToConvert.Rows)
            {
                foreach (DataColumn column in tableToConvert.Columns)
                {
                    if (column.ColumnName != "SettlementDate")
                    {
                        BlockFormatRow
                            element = null;
                        foreach (BlockFormatRow
                            testRow in retval.Rows)
                        {
                            // Shifting back 30 minutes puts a 00:00 reading on the previous day,
                            // where it is the day's last interval. For example, 2nd 00:00 becomes
                            // the 1st.
                            if (testRow.Date.Date == ((DateTime)row["SettlementDate"]).AddMinutes(-30).Date
                                && testRow.DataSeries == column.ColumnName)
                            {
                                element = testRow;
                                break;
                            }
                        }

                        // A new row is dated on the trading day the reading closes, the same
                        // date the match above uses.
                        if (element == null)
                        {
                            element = (BlockFormatRow
                                )retval.Rows.Add(new object[] { ((DateTime)row["SettlementDate"]).AddMinutes(-30).Date, column.ColumnName });
                        }

                        // tm is the minutes since midnight. For example, 13:30 gives 810, so hrs
                        // is 13 and min is 30, and the column is "13:30".
                        int tm = (int)((DateTime)row["SettlementDate"]).TimeOfDay.TotalMinutes;
                        int hrs = tm / 60;
                        int min = tm - (hrs * 60);

                        String tod = "";
                        // Midnight closes the previous trading day, so it is written as "24:00"
                        // instead of "0:00".
                        if (tm == 0)
                            tod = "24:00";
                        else
                            tod = hrs.ToString() + ":" + min.ToString("00");

                        // The column named by tod has to exist in BlockFormatDataTable, or the
                        // indexer throws.
                        element[tod] = row[column];
                    }
                }
            }


            return retval;

        }
    }
}
