/*
 * Holds one entity and data set pair as the series of a scatter axis and mirrors it across several
 * category selectors. SetGraphBuilder builds one SeriesSelector per series option of the builder,
 * each on a tab of a dialog made on first need, and drops any earlier pair. The selectors' events
 * come back here: the pair is stored in _selectedEntity and _selectedDataSet, the old pair is
 * unticked in every selector, and the label is redrawn before the matching event is raised.
 * SelectSeries sets a pair from code and raises nothing. SetColorManager may be called before or
 * after SetGraphBuilder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTab;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRUtilities;
using NEM_Review_Client.Workbook;

namespace NEM_Review_Client.Controls.ScatterProject
{
    // Chooses the one series of a scatter axis. The line shows the series chosen; Select opens
    // the series selectors of the chart's categories. The first pick raises SeriesSelected, a
    // pick that replaces it SeriesSwitchRequested, and clearing it SeriesUnselected.
    public partial class ScaterSeriesSelectorControl : UserControl
    {
        /// <summary>
        /// One selector per series option of the current builder, in tab order; rebuilt whole by
        /// each SetGraphBuilder.
        /// </summary>
        private readonly List<SeriesSelector> _selectors = new List<SeriesSelector>();
        /// <summary>
        /// The dialog and its tab control are created together by CreatePicker, so one being set
        /// means the other is too.
        /// </summary>
        private Form _picker;
        private XtraTabControl _xtcSelectors;
        private ColorManager _colorManager;
        /// <summary>
        /// Null means nothing is chosen; the label and the switch test in selector_SeriesSelected
        /// both test only this field, so _selectedDataSet may keep a stale value.
        /// </summary>
        private DatabaseEntity _selectedEntity;
        private NRDataSet _selectedDataSet;

        public event SeriesOptionSelectedDelegate SeriesSelected;
        public event SeriesOptionUnselectedDelegate SeriesUnselected;
        public event SeriesSwitchRequestedDelegate SeriesSwitchRequested;

        public ScaterSeriesSelectorControl()
        {
            InitializeComponent();
            ShowSelection();
        }

        /// <summary>
        /// The manager is stored for selectors made later by SetGraphBuilder and passed to those
        /// already made, so every tab uses the same object.
        /// </summary>
        public void SetColorManager(ColorManager manager)
        {
            _colorManager = manager;
            foreach (SeriesSelector selector in _selectors)
            {
                selector.SetColorManager(manager);
            }
        }

        public void SetGraphBuilder(GraphBuilder graphBuilder)
        {
            // The tab control must exist before pages can be added, even if Select has not yet
            // been pressed.
            if (_xtcSelectors == null)
            {
                CreatePicker();
            }
            // The pages are taken off the tab control first; the old selectors and pages are then
            // disposed by hand.
            _xtcSelectors.TabPages.Clear();
            foreach (SeriesSelector selector in _selectors)
            {
                // Parent is read before Dispose because disposing the selector takes it off its
                // page.
                Control page = selector.Parent;
                selector.Dispose();
                page?.Dispose();
            }
            _selectors.Clear();
            // The new selectors hold no selection, so the stored pair is dropped to match them;
            // the label is redrawn at the end.
            _selectedEntity = null;

            foreach (SeriesOptions options in graphBuilder.GetSeriesOptions())
            {
                SeriesSelector selector = new SeriesSelector();
                // In the new mode a selector only reports what the user picked, leaving this
                // control to decide between a first pick and a switch.
                selector.UseOldOperationMode = false;
                if (_colorManager != null)
                {
                    selector.SetColorManager(_colorManager);
                }
                selector.SetSeriesOptions(options);
                selector.Dock = DockStyle.Fill;
                // Every tab reports to the same two handlers, so a pick on any tab replaces a pick
                // on another.
                selector.SeriesSelected += new SeriesOptionSelectedDelegate(this.selector_SeriesSelected);
                selector.SeriesUnselected += new SeriesOptionUnselectedDelegate(this.selector_SeriesUnselected);

                XtraTabPage page = new XtraTabPage();
                page.Text = options.Title;
                page.Controls.Add(selector);
                _xtcSelectors.TabPages.Add(page);
                _selectors.Add(selector);
            }
            ShowSelection();
        }

        public void SelectSeries(DatabaseEntity entity, NRDataSet dataSet)
        {
            // The old pair is unticked in every selector before the new one is ticked, so at most
            // one pair shows as chosen.
            ClearSelection();
            foreach (SeriesSelector selector in _selectors)
            {
                // SeriesSelector.SelectSeries raises no events, so setting a pair from code does
                // not come back through selector_SeriesSelected.
                selector.SelectSeries(entity, dataSet);
            }
            _selectedEntity = entity;
            _selectedDataSet = dataSet;
            ShowSelection();
        }

        private void ClearSelection()
        {
            // With nothing chosen there is nothing to untick; UnselectSeries also ignores pairs a
            // selector does not hold.
            if (_selectedEntity != null)
            {
                foreach (SeriesSelector selector in _selectors)
                {
                    selector.UnselectSeries(_selectedEntity, _selectedDataSet);
                }
                _selectedEntity = null;
            }
        }

        private void ShowSelection()
        {
            if (_selectedEntity == null)
            {
                lblSelectedSeries.Text = "No Series Selected";
                // With nothing chosen the label follows the control's own ForeColor; a chosen
                // series is always drawn in black.
                lblSelectedSeries.ForeColor = ForeColor;
            }
            else
            {
                lblSelectedSeries.Text = "Selected Series: " + _selectedEntity.GetUniqueName() + " " + AttributeHandler.GetDisplayName(_selectedDataSet);
                lblSelectedSeries.ForeColor = Color.Black;
            }
        }

        private void selector_SeriesSelected(object sender, SeriesOptionEventArgs e)
        {
            // Read before ClearSelection, which nulls the field; a non-null value means this pick
            // replaces an earlier one.
            bool switching = _selectedEntity != null;
            // Unticks the earlier pair in every selector, including the one that raised this pick,
            // which keeps the new pair ticked.
            ClearSelection();
            _selectedEntity = e.DatabaseEntity;
            _selectedDataSet = e.DataSet;
            ShowSelection();
            if (switching)
            {
                // A replacing pick raises only SeriesSwitchRequested, not SeriesSelected, so
                // listeners handle a switch as one step.
                SeriesSwitchRequested?.Invoke(this, e);
            }
            else
            {
                SeriesSelected?.Invoke(this, e);
            }
        }

        private void selector_SeriesUnselected(object sender, SeriesOptionEventArgs e)
        {
            // The selector has already unticked the pair itself, so only the stored state and the
            // label change here.
            _selectedEntity = null;
            ShowSelection();
            SeriesUnselected?.Invoke(this, e);
        }

        /// <summary>
        /// Redraws the label so its "No Series Selected" colour follows a ForeColor set on this
        /// control.
        /// </summary>
        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            ShowSelection();
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            if (_picker == null)
            {
                CreatePicker();
            }
            // Shown modal over the form holding this control; it returns when Done is pressed or
            // the window is closed.
            _picker.ShowDialog(FindForm());
        }

        // The selectors live in a dialog of their own; it is kept, hidden, between uses.
        private void CreatePicker()
        {
            // Filled by SetGraphBuilder, which may run before the dialog is first shown.
            _xtcSelectors = new XtraTabControl();
            _xtcSelectors.Dock = DockStyle.Fill;
            Button btnDone = new Button();
            btnDone.Dock = DockStyle.Bottom;
            // This DialogResult lets Done close the modal dialog without a click handler.
            btnDone.DialogResult = DialogResult.OK;
            btnDone.Text = "Done";

            _picker = new Form();
            _picker.Text = "Select Series";
            _picker.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            _picker.StartPosition = FormStartPosition.CenterParent;
            _picker.ShowInTaskbar = false;
            _picker.Size = new Size(780, 460);
            _picker.Controls.Add(_xtcSelectors);
            _picker.Controls.Add(btnDone);
            // Enter in the dialog also presses Done.
            _picker.AcceptButton = btnDone;
            // Adding the dialog to components makes the Dispose of this control dispose it as
            // well.
            components.Add(_picker);
        }
    }
}
