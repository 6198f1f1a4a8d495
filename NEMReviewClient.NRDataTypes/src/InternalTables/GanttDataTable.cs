/*
 * A typed DataTable for Gantt bars and its row type. AddGanttRow fills all five columns in one
 * step and adds the row, and the overrides make row creation and cloning produce GanttRow and
 * GanttDataTable.
 */
using System;
using System.Data;

namespace NEM_Review_Client.NRDataTypes.InternalTables
{
    /// <summary>
    /// The bars of a Gantt chart: the row (Y) each sits on, its start and end, its label and the
    /// bar it links to (-1 for none).
    /// </summary>
    [Serializable]
    public class GanttDataTable : DataTable
    {
        public GanttDataTable() : base("Gantt")
        {
            Columns.Add("Y", typeof(int));
            Columns.Add("Start", typeof(DateTime));
            Columns.Add("End", typeof(DateTime));
            Columns.Add("Labels", typeof(string));
            Columns.Add("NextTask", typeof(int));
        }

        public GanttRow AddGanttRow(int y, DateTime start, DateTime end, string labels, int nextTask)
        {
            GanttRow row = (GanttRow)NewRow();
            // The array follows the column order Y, Start, End, Labels, NextTask set in the
            // constructor, so reordering those columns would put values in the wrong cells.
            row.ItemArray = new object[] { y, start, end, labels, nextTask };
            Rows.Add(row);
            return row;
        }

        protected override DataTable CreateInstance()
        {
            return new GanttDataTable();
        }

        protected override Type GetRowType()
        {
            return typeof(GanttRow);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return new GanttRow(builder);
        }
    }

    public class GanttRow : DataRow
    {
        internal GanttRow(DataRowBuilder builder) : base(builder)
        {
        }

        public DateTime End
        {
            // The unboxing cast throws InvalidCastException when End holds DBNull.
            get { return (DateTime)this["End"]; }
            set { this["End"] = value; }
        }
    }
}
