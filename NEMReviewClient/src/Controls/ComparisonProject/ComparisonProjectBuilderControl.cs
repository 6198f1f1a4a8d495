/*
 * Hosts a data-series selector and a series manipulator in a vertically scrolling layout, and
 * edits a cloned working copy of a comparison graph builder. The real builder stays untouched
 * until an update is requested. SetGraphBuilder must run first, because it creates the clone and
 * hands the clone's colour manager and series list to both child controls. Selection events from
 * ssData then add, remove or retarget series in the clone. UpdateGraph validates the clone and the
 * manipulator before committing through UpdateGraphBuilder and the base update.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using NEM_Review_Client.Workbook;
using NEM_Review_Client.Workbook.ComparisonGraph;
using NEM_Review_Client.NRUtilities;

namespace NEM_Review_Client.Controls.ComparisonProject
{
    public class ComparisonProjectBuilderControl : GraphBuilderControl
    {
        /// <summary>
        /// Stays null until the colorManager property creates one lazily or SetGraphBuilder
        /// replaces it with the clone's manager.
        /// </summary>
        private ColorManager _colorManager;
        private ComparisonGraphBuilder _RealComparisonGraphBuilder;
        private ComparisonGraphBuilder _FakeComparisonGraphBuilder; // we don't want to change the current builder unless the user requests an update

        /// <summary>
        /// _layingOut stops HandleTableLayout from re-entering when its own height change resizes
        /// the table; _scrolling carries the scroll decision between layout passes.
        /// </summary>
        private bool _layingOut, _scrolling;
        /// <summary>
        /// The table height seen at the end of the last layout pass, used to detect growth and to
        /// skip width-only resizes.
        /// </summary>
        private int _previousTableHeight;
        private static readonly int _seriesSelectorMinimumSize = 300;

        private IContainer components;
        private TableLayoutPanel tableLayout;
        private Panel pnlScrollbar;
        private GroupControl gcData;
        private SeriesSelectors ssData;
        private GroupControl gcSeriesManipulator;
        private ComparisonProjectSeriesManipulator cpsmSeriesManipulator;

        #region Properties


        /// <summary>
        /// Creates a manager on first read if none was set, so the child controls never receive
        /// null from this property.
        /// </summary>
        private ColorManager colorManager
        {
            get
            {
                if (_colorManager == null)
                {
                    _colorManager = new ColorManager();
                }

                return _colorManager;
            }
        }

        public void SetColorManager(ColorManager manager)
        {
            _colorManager = manager;
        }

        public override GraphBuilder GraphBuilder
        {
            get { return _RealComparisonGraphBuilder; }
        }

        /// <summary>
        /// Reading this has side effects: it recalculates the requested series and, when at least
        /// one series exists, rebuilds the clone's title from the first series's defining objects,
        /// its data set's display name and the manipulator's AddToGraphName.
        /// </summary>
        public override GraphBuilder UncommitedGraphBuilder
        {
            get
            {
                cpsmSeriesManipulator.CalculateRequestedSeries();

                if (_FakeComparisonGraphBuilder.SeriesBuilders.Count > 0)
                {
                    _FakeComparisonGraphBuilder.ChartTitle =
                        _FakeComparisonGraphBuilder.SeriesBuilders[0].DefiningObjects.ToString() + " " +
                        AttributeHandler.GetDisplayName(_FakeComparisonGraphBuilder.SeriesBuilders[0].DataSet)
                        + " " + cpsmSeriesManipulator.AddToGraphName;
                }

                return _FakeComparisonGraphBuilder;
            }
        }

        #endregion

		#region Constructors
		
		public ComparisonProjectBuilderControl()
        {
            InitializeComponent();

            // Auto-sized rows let the table height follow its content, so TableResize fires when
            // the manipulator group grows or shrinks.
            foreach (RowStyle rowStyle in tableLayout.RowStyles)
            {
                rowStyle.SizeType = SizeType.AutoSize;
            }

            tableLayout.AutoSize = true;
            tableLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayout.Dock = DockStyle.Top;
            // Scrolling starts off; HandleTableLayout turns it on once the content outgrows the
            // panel.
            pnlScrollbar.AutoScroll = false;
            _previousTableHeight = tableLayout.Height;
            Resize += SelfResize;
            tableLayout.Resize += TableResize;
        }

        #endregion
        #region Events

        public override async System.Threading.Tasks.Task UpdateGraph()
        {
            if (DesignMode)
            {
                return;
            }

            // This checks the working copy, since the check runs before UpdateGraphBuilder copies
            // the edits across.
            if (_FakeComparisonGraphBuilder.SeriesBuilders.Count == 0)
            {
                MessageBox.Show("Please select a series to graph");
                return;
            }

            string errorMsg = cpsmSeriesManipulator.GetInvalidErrorMessage();
            // An empty message means the manipulator's settings are valid.
            if (errorMsg != string.Empty)
            {
                MessageBox.Show(errorMsg);
                return;
            }

            UpdateGraphBuilder();
            await base.UpdateGraph();
        }

        public override void SetGraphBuilder(GraphBuilder graphBuilder)
        {
            if (DesignMode)
            {
                return;
            }

            // A null builder, or the one already held, is ignored, so the current clone and its
            // pending edits survive.
            if (graphBuilder != null && graphBuilder != _RealComparisonGraphBuilder)
            {
                if (_RealComparisonGraphBuilder != null)
                    _RealComparisonGraphBuilder.Dispose();
                if (_FakeComparisonGraphBuilder != null)
                    _FakeComparisonGraphBuilder.Dispose();

                _RealComparisonGraphBuilder = (ComparisonGraphBuilder)graphBuilder;
                // All edits from the child controls go to this clone, which is why both children
                // are wired to it below.
                _FakeComparisonGraphBuilder = (ComparisonGraphBuilder)_RealComparisonGraphBuilder.Clone();

                SetColorManager(_FakeComparisonGraphBuilder.ColorManager);

                ssData.SetColorManager(colorManager);
                ssData.SetGraphBuilder(_FakeComparisonGraphBuilder);
                cpsmSeriesManipulator.SetSeriesBuilders(_FakeComparisonGraphBuilder.SeriesBuilders);
                cpsmSeriesManipulator.SetColorManager(colorManager);
            }
        }

        private void ssData_SeriesSelected(object sender, SeriesOptionEventArgs e)
        {
            if (DesignMode)
            {
                return;
            }

            // The new series builder comes from the clone's first series option, is filled from
            // the event's data set, entity, colour and type, and is then appended.
            ComparisonSeriesBuilder comparisonBuilder = (ComparisonSeriesBuilder)
                 _FakeComparisonGraphBuilder.GetSeriesOptions()[0].GetSeriesBuilder();

            comparisonBuilder.DataSet = e.DataSet;
            comparisonBuilder.DefiningObjects = e.DatabaseEntity;

            comparisonBuilder.Color = e.Color;
            comparisonBuilder.Type = e.GraphType;

            _FakeComparisonGraphBuilder.SeriesBuilders.Add(comparisonBuilder);
            cpsmSeriesManipulator.SeriesBuilder = comparisonBuilder;
            cpsmSeriesManipulator.RefreshSeries();
        }

        private void ssData_SeriesUnselected(object sender, SeriesOptionEventArgs e)
        {
            if (DesignMode)
            {
                return;
            }

            // Removes every series matching both the entity and the data set, then clears the
            // manipulator's current series.
            _FakeComparisonGraphBuilder.SeriesBuilders.RemoveAll(e.DatabaseEntity, e.DataSet);
            cpsmSeriesManipulator.SeriesBuilder = null;
            cpsmSeriesManipulator.RefreshSeries();
        }

        private void gdpGraphDetails_ProjectNameChanged(object sender, GraphNameChangedEventArgs args)
        {
            doGraphNameChanged(args);
        }

        private async void btnUpdate_Click(object sender, EventArgs e)
        {
            await UpdateGraph();
        }

        private void ssData_SeriesSwitchRequested(object sender, SeriesOptionEventArgs e)
        {
            // Retargets the manipulator's series and every series in the clone to the new entity
            // and data set, leaving colours and types unchanged.
            cpsmSeriesManipulator.SeriesBuilder.DefiningObjects = e.DatabaseEntity;
            cpsmSeriesManipulator.SeriesBuilder.DataSet = e.DataSet;

            foreach (ComparisonSeriesBuilder builder in _FakeComparisonGraphBuilder.SeriesBuilders)
            {
                builder.DefiningObjects = e.DatabaseEntity;
                builder.DataSet = e.DataSet;
            }
        }
        #endregion

        private void SelfResize(object sender, EventArgs e)
        {
            HandleTableLayout();
        }

        private void TableResize(object sender, EventArgs e)
        {
            // Width-only changes are ignored, because the layout below depends only on height.
            if (tableLayout.Height != _previousTableHeight)
            {
                HandleTableLayout();
            }
        }

        private void HandleTableLayout()
        {
            if (!_layingOut)
            {
                _layingOut = true;

                // Growth turns scrolling on; the next check turns it back off if the table still
                // fits inside the panel.
                if (tableLayout.Height > _previousTableHeight)
                {
                    _scrolling = true;
                }

                if (tableLayout.Height <= pnlScrollbar.Height)
                {
                    _scrolling = false;
                }

                // Stretches the data group to take all spare panel height. With the designer
                // sizes, 321 + 598 - 502 = 417, so gcData becomes 417. With a 400-high panel the
                // result is 219, below the 300 minimum, so gcData is held at 300 and scrolling is
                // enabled.
                int extraHeight = gcData.Height + pnlScrollbar.Height - tableLayout.Height;

                if (extraHeight < _seriesSelectorMinimumSize)
                {
                    gcData.Height = _seriesSelectorMinimumSize;
                    _scrolling = true;
                }
                else
                {
                    gcData.Height = extraHeight;
                }

                pnlScrollbar.AutoScroll = _scrolling;
                // Recorded after the resize so that the nested TableResize caused by setting
                // gcData.Height compares against the new height.
                _previousTableHeight = tableLayout.Height;
                _layingOut = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Besides layout, this wires the selected, unselected and switch-requested events from
        /// ssData to the handlers that edit the clone.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayout = new TableLayoutPanel();
            this.gcData = new GroupControl();
            this.ssData = new SeriesSelectors();
            this.gcSeriesManipulator = new GroupControl();
            this.cpsmSeriesManipulator = new ComparisonProjectSeriesManipulator();
            this.pnlScrollbar = new Panel();
            this.tableLayout.SuspendLayout();
            ((ISupportInitialize)(this.gcData)).BeginInit();
            this.gcData.SuspendLayout();
            ((ISupportInitialize)(this.gcSeriesManipulator)).BeginInit();
            this.gcSeriesManipulator.SuspendLayout();
            this.pnlScrollbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayout
            // 
            this.tableLayout.AutoSize = true;
            this.tableLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayout.BackColor = Color.Transparent;
            this.tableLayout.ColumnCount = 1;
            this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayout.Controls.Add(this.gcData, 0, 0);
            this.tableLayout.Controls.Add(this.gcSeriesManipulator, 0, 1);
            this.tableLayout.Dock = DockStyle.Top;
            this.tableLayout.Location = new Point(0, 0);
            this.tableLayout.Margin = new Padding(0);
            this.tableLayout.Name = "tableLayout";
            this.tableLayout.RowCount = 2;
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.Size = new Size(826, 502);
            this.tableLayout.TabIndex = 0;
            // 
            // gcData
            // 
            this.gcData.Appearance.BackColor = Color.Transparent;
            this.gcData.Appearance.BackColor2 = Color.Transparent;
            this.gcData.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gcData.Appearance.Options.UseBackColor = true;
            this.gcData.Appearance.Options.UseFont = true;
            this.gcData.Appearance.Options.UseTextOptions = true;
            this.gcData.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcData.Controls.Add(this.ssData);
            this.gcData.Dock = DockStyle.Top;
            this.gcData.Location = new Point(3, 3);
            this.gcData.LookAndFeel.SkinName = "Black";
            this.gcData.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gcData.Name = "gcData";
            this.gcData.Size = new Size(820, 321);
            this.gcData.TabIndex = 6;
            this.gcData.Text = "Data Series";
            // 
            // ssData
            // 
            this.ssData.Dock = DockStyle.Fill;
            this.ssData.ForeColor = Color.Red;
            this.ssData.Location = new Point(2, 20);
            this.ssData.Name = "ssData";
            this.ssData.Size = new Size(816, 299);
            this.ssData.TabIndex = 0;
            this.ssData.UseOldOperatingMode = false;
            this.ssData.SeriesUnselected += new SeriesOptionUnselectedDelegate(this.ssData_SeriesUnselected);
            this.ssData.SeriesSelected += new SeriesOptionSelectedDelegate(this.ssData_SeriesSelected);
            this.ssData.SeriesSwitchRequested += new SeriesSwitchRequestedDelegate(this.ssData_SeriesSwitchRequested);
            // 
            // gcSeriesManipulator
            // 
            this.gcSeriesManipulator.Appearance.BackColor = Color.Transparent;
            this.gcSeriesManipulator.Appearance.BackColor2 = Color.Transparent;
            this.gcSeriesManipulator.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gcSeriesManipulator.Appearance.Options.UseBackColor = true;
            this.gcSeriesManipulator.Appearance.Options.UseFont = true;
            this.gcSeriesManipulator.Appearance.Options.UseTextOptions = true;
            this.gcSeriesManipulator.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcSeriesManipulator.AutoSize = true;
            this.gcSeriesManipulator.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.gcSeriesManipulator.Controls.Add(this.cpsmSeriesManipulator);
            this.gcSeriesManipulator.Dock = DockStyle.Top;
            this.gcSeriesManipulator.Location = new Point(3, 330);
            this.gcSeriesManipulator.LookAndFeel.SkinName = "Black";
            this.gcSeriesManipulator.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gcSeriesManipulator.Name = "gcSeriesManipulator";
            this.gcSeriesManipulator.Size = new Size(820, 169);
            this.gcSeriesManipulator.TabIndex = 9;
            this.gcSeriesManipulator.Text = "Data Series";
            // 
            // cpsmSeriesManipulator
            // 
            this.cpsmSeriesManipulator.Dock = DockStyle.Top;
            this.cpsmSeriesManipulator.Location = new Point(2, 20);
            this.cpsmSeriesManipulator.Name = "cpsmSeriesManipulator";
            this.cpsmSeriesManipulator.Size = new Size(816, 245);
            this.cpsmSeriesManipulator.SizingDone = false;
            this.cpsmSeriesManipulator.TabIndex = 0;
            // 
            // pnlScrollbar
            // 
            this.pnlScrollbar.AutoScroll = true;
            this.pnlScrollbar.BackColor = Color.Transparent;
            this.pnlScrollbar.Controls.Add(this.tableLayout);
            this.pnlScrollbar.Dock = DockStyle.Fill;
            this.pnlScrollbar.Location = new Point(0, 0);
            this.pnlScrollbar.Margin = new Padding(0);
            this.pnlScrollbar.Name = "pnlScrollbar";
            this.pnlScrollbar.Size = new Size(826, 598);
            this.pnlScrollbar.TabIndex = 1;
            // 
            // ComparisonProjectBuilderControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.BackgroundImageLayout = ImageLayout.None;
            this.Controls.Add(this.pnlScrollbar);
            this.DoubleBuffered = true;
            this.Name = "ComparisonProjectBuilderControl";
            this.Size = new Size(826, 598);
            this.tableLayout.ResumeLayout(false);
            this.tableLayout.PerformLayout();
            ((ISupportInitialize)(this.gcData)).EndInit();
            this.gcData.ResumeLayout(false);
            ((ISupportInitialize)(this.gcSeriesManipulator)).EndInit();
            this.gcSeriesManipulator.ResumeLayout(false);
            this.pnlScrollbar.ResumeLayout(false);
            this.pnlScrollbar.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
