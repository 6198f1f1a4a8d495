// Stand-in for the chart control's editor dialog: a modal window with a property grid over the
// chart's settings, raising CloseEditor when it closes.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Steema.TeeChart.Editors
{
    public enum ChartEditorTabs
    {
    }

    public enum ChartEditorOptions
    {
    }

    public class Editor : Component
    {
        public TChart Chart { get; set; }
        /// <summary>
        /// HideTabs, Options and HighLightTabs are stored but never read in this stub, which shows
        /// a single property grid, unlike TeeChart's tabbed editor, where these settings hide and
        /// mark tabs.
        /// </summary>
        public ChartEditorTabs[] HideTabs { get; set; } = new ChartEditorTabs[0];
        public ChartEditorOptions[] Options { get; set; } = new ChartEditorOptions[0];
        public bool HighLightTabs { get; set; }
        public Point Location { get; set; }
        public string Name { get; set; }
        public int TabIndex { get; set; }
        public string Title { get; set; } = "Chart Editor";

        public event EventHandler CloseEditor;

        public void ShowModal(Control owner)
        {
            if (Chart == null)
                return;
            using (var form = new Form())
            using (var grid = new PropertyGrid())
            {
                form.Text = Title;
                form.Name = Name;
                form.Size = new Size(420, 560);
                form.ShowInTaskbar = false;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.StartPosition = Location.IsEmpty ? FormStartPosition.CenterParent : FormStartPosition.Manual;
                form.Location = Location;
                grid.Dock = DockStyle.Fill;
                grid.TabIndex = TabIndex;
                grid.SelectedObject = Chart.Chart;
                grid.PropertyValueChanged += (s, e) => Chart.Invalidate();
                form.Controls.Add(grid);
                form.ShowDialog(owner?.FindForm());
            }
            Chart.Invalidate();
            CloseEditor?.Invoke(this, EventArgs.Empty);
        }
    }
}
