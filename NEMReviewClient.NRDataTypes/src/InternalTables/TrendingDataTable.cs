/*
 * A typed DataTable of settlement dates and optional values, with a row type that exposes both as
 * properties. A row can be built with NewTrendingRow, filled, then added with AddTrendingRow, or
 * created and added in one call. The overrides keep cloning and row creation on these typed
 * classes.
 */
using System;
using System.Data;

namespace NEM_Review_Client.NRDataTypes.InternalTables
{
    /// <summary>
    /// A series of values keyed by settlement date (the period's end); Value is null where the
    /// period has no reading.
    /// </summary>
    [Serializable]
    public class TrendingDataTable : DataTable
    {
        public TrendingDataTable() : base("Trending")
        {
            Columns.Add("SettlementDate", typeof(DateTime));
            // No primary key is set, so rows with the same settlement date are accepted.
            Columns.Add("Value", typeof(double)).AllowDBNull = true;
        }

        public DataColumn SettlementDateColumn
        {
            get { return Columns["SettlementDate"]; }
        }

        public DataColumn ValueColumn
        {
            get { return Columns["Value"]; }
        }

        public TrendingRow NewTrendingRow()
        {
            // NewRow builds the row through NewRowFromBuilder below, which is why this cast
            // succeeds; the row stays detached until it is added.
            return (TrendingRow)NewRow();
        }

        public void AddTrendingRow(TrendingRow row)
        {
            Rows.Add(row);
        }

        public TrendingRow AddTrendingRow(DateTime settlementDate, double value)
        {
            TrendingRow row = NewTrendingRow();
            row.SettlementDate = settlementDate;
            row.Value = value;
            Rows.Add(row);
            return row;
        }

        protected override DataTable CreateInstance()
        {
            return new TrendingDataTable();
        }

        protected override Type GetRowType()
        {
            return typeof(TrendingRow);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return new TrendingRow(builder);
        }
    }

    public class TrendingRow : DataRow
    {
        internal TrendingRow(DataRowBuilder builder) : base(builder)
        {
        }

        public DateTime SettlementDate
        {
            get { return (DateTime)this["SettlementDate"]; }
            set { this["SettlementDate"] = value; }
        }

        public double Value
        {
            // Call IsValueNull first: this cast throws InvalidCastException when the cell holds
            // DBNull.
            get { return (double)this["Value"]; }
            set { this["Value"] = value; }
        }

        public bool IsValueNull()
        {
            return IsNull("Value");
        }
    }
}
