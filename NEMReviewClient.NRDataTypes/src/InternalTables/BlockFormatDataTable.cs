/*
 * Defines a typed DataTable whose schema holds a date, a series name and 48 half-hour value
 * columns, plus a matching row type. The three overrides make cloning and the table's own row
 * creation produce these typed classes, which is why rows from this table can be cast to
 * BlockFormatRow.
 */
using System;
using System.Data;

namespace NEM_Review_Client.NRDataTypes.InternalTables
{
    /// <summary>
    /// One row per day and data series, with a column for each half hour from "0:30" to "24:00".
    /// </summary>
    [Serializable]
    public class BlockFormatDataTable : DataTable
    {
        public BlockFormatDataTable() : base("BlockFormat")
        {
            Columns.Add("Date", typeof(DateTime));
            Columns.Add("DataSeries", typeof(string));
            // Minutes run 30, 60, … 1440, giving 48 columns named "0:30", "1:00" up to "24:00";
            // the hour has no leading zero while the minutes always take two digits.
            for (int minutes = 30; minutes <= 24 * 60; minutes += 30)
            {
                Columns.Add((minutes / 60).ToString() + ":" + (minutes % 60).ToString("00"), typeof(object));
            }
        }

        protected override DataTable CreateInstance()
        {
            return new BlockFormatDataTable();
        }

        protected override Type GetRowType()
        {
            return typeof(BlockFormatRow);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return new BlockFormatRow(builder);
        }
    }

    public class BlockFormatRow : DataRow
    {
        internal BlockFormatRow(DataRowBuilder builder) : base(builder)
        {
        }

        public DateTime Date
        {
            // The unboxing cast throws InvalidCastException when the cell holds DBNull.
            get { return (DateTime)this["Date"]; }
            set { this["Date"] = value; }
        }

        public string DataSeries
        {
            get { return (string)this["DataSeries"]; }
            set { this["DataSeries"] = value; }
        }
    }
}
