using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.Workbook;

namespace NEM_Review_Client.Controls
{
    // The table view of a chart: one row per time, one column per series. With formatting on,
    // each value is written with its series' unit format and times are shown as date and time;
    // with it off the raw values are shown.
    public partial class DataTableViewer : UserControl
    {
        private readonly Dictionary<string, Unit> _columnUnits = new Dictionary<string, Unit>();
        private bool _displayFormatting = true;

        public DataTableViewer()
        {
            InitializeComponent();
        }

        public Graph Graph { get; private set; }

        public bool DisplayFormatting
        {
            get { return _displayFormatting; }
        }

        // True when at least one column has a unit that carries a format.
        public bool CanFormat
        {
            get { return _columnUnits.Count > 0; }
        }

        public void SetGraph(Graph graph)
        {
            Graph = graph;
            _columnUnits.Clear();
            dgvTable.DataSource = null;
            if (graph == null)
            {
                return;
            }

            foreach (Series series in graph.GetAllSeries())
            {
                if (series.Name != null && AttributeHandler.GetFormat(series.Units, true) != "g")
                {
                    _columnUnits[series.Name] = series.Units;
                }
            }

            dgvTable.DataSource = graph.DataTable;
            if (dgvTable.Columns.Count > 0)
            {
                dgvTable.Columns[0].Frozen = true;
            }
        }

        public void SetDisplayFormatting(bool value)
        {
            _displayFormatting = value;
            dgvTable.Invalidate();
        }

        private void dgvTable_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (!_displayFormatting || e.Value == null || e.Value == DBNull.Value)
            {
                return;
            }

            if (e.Value is DateTime time)
            {
                e.Value = time.ToShortDateString() + " " + time.ToString("HH:mm");
                e.FormattingApplied = true;
            }
            else if (e.Value is IConvertible && !(e.Value is string)
                && _columnUnits.TryGetValue(dgvTable.Columns[e.ColumnIndex].DataPropertyName, out Unit unit))
            {
                double value = Convert.ToDouble(e.Value);
                e.Value = value.ToString(AttributeHandler.GetFormat(unit, true, value));
                e.FormattingApplied = true;
            }
        }
    }
}
