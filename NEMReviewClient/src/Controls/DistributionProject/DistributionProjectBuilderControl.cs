using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using NEM_Review_Client.Controls;
using NEM_Review_Client.NRUtilities;
using NEM_Review_Client.Workbook;
using NEM_Review_Client.Workbook.DistributionGraph;

namespace NEM_Review_Client.Controls.DistributionProject
{
    /// <summary>
    /// The Distribution Project Builder Control
    /// </summary>
    public partial class DistributionProjectBuilderControl : GraphBuilderControl
    {
        // size of data series selector
        private static readonly int _seriesSelectorMinimumSize = 300;

        // ColorManager for the current project
        private ColorManager _colorManager;
        // contains the graph builder with the settings which were confirmed by a 
        // user pressing "Update"
        private DistributionGraphBuilder _realDistributionGraphBuilder;
        // contains the graph builder with real time changes
        private DistributionGraphBuilder _fakeDistributionGraphBuilder;

        // @return the color manager for this project
        private ColorManager colorManager
        {
            get
            {
                // Created on first use when SetGraphBuilder has not yet supplied the clone's
                // manager.
                if (_colorManager == null)
                {
                    _colorManager = new ColorManager();
                }

                return _colorManager;
            }
        }

        // Internal Controls
        private TableLayoutPanel tableLayout;
        private bool _layingOut = false;
        private bool _scrolling = false;
        private int _previousTableHeight;
        private Panel pnlScrollbar;
        private GraphDatesPicker gdpDateRange;
        private GroupControl gcData;
        private SeriesSelectors ssData;
        private GroupControl gcBandSettings;
        private DistributionGraphSettingsPicker dgspBandInfo;

        public void SetColorManager(ColorManager manager)
        {
            _colorManager = manager;
        }

        /// <summary>
        /// Returns the main distribution project graph builder
        /// </summary>
        public override GraphBuilder GraphBuilder
        {
            get
            {
                return _realDistributionGraphBuilder;
            }
        }

        /// <summary>
        /// Returns a graph builder based on current UI entries
        /// </summary>
        public override GraphBuilder UncommitedGraphBuilder
        {
            get
            {
                // The title is built from the first series only and is left as is when no series
                // is chosen.
                if (_fakeDistributionGraphBuilder.SeriesBuilders.Count > 0)
                {
					_fakeDistributionGraphBuilder.ChartTitle = "Distribution of " + _fakeDistributionGraphBuilder.SeriesBuilders[0].DefiningObjects.ToString() + " " + AttributeHandler.GetDisplayName(_fakeDistributionGraphBuilder.SeriesBuilders[0].DataSet);
                }
                // Every get copies the current picker state into the clone. Reading this property
                // therefore overwrites settings on the clone.
                _fakeDistributionGraphBuilder.DateRangeType = gdpDateRange.DateRangeType;
                _fakeDistributionGraphBuilder.RelativeUnits = gdpDateRange.RelativeUnits;
                _fakeDistributionGraphBuilder.StartDate = gdpDateRange.DateRange.StartDate;
                _fakeDistributionGraphBuilder.EndDate = gdpDateRange.DateRange.EndDate;
                _fakeDistributionGraphBuilder.DaysMask = gdpDateRange.SelectedDays;
                _fakeDistributionGraphBuilder.MonthsMask = gdpDateRange.SelectedMonths;
                _fakeDistributionGraphBuilder.PublicHolidaysTreatment = gdpDateRange.SelectedHolidays;
                TimeRange r = gdpDateRange.SelectedTimes;
                _fakeDistributionGraphBuilder.StartTime = r.StartTime;
                _fakeDistributionGraphBuilder.EndTime = r.EndTime;
                _fakeDistributionGraphBuilder.NegateMasks = gdpDateRange.NegateMask;
                _fakeDistributionGraphBuilder.Resolution = dgspBandInfo.Resolution;

                // IsDynamic is checked before IsFractions. Anything that is neither uses
                // SpecificRange.
                if (dgspBandInfo.IsDynamic)
                {
                    _fakeDistributionGraphBuilder.DistributionBandsMode = DistributionBandsMode.EqualSize;
                }
                else if (dgspBandInfo.IsFractions)
                {
                    _fakeDistributionGraphBuilder.DistributionBandsMode = DistributionBandsMode.EqualRange;
                }
                else
                {
                    _fakeDistributionGraphBuilder.DistributionBandsMode = DistributionBandsMode.SpecificRange;
                }
                // Depending on the mode, this is read as a band count or as a band size.
                _fakeDistributionGraphBuilder.NumberOfBandsOrBandSize = dgspBandInfo.Value;
                _fakeDistributionGraphBuilder.IncludeActualDataSeries = dgspBandInfo.IncludeActualData;

                return _fakeDistributionGraphBuilder;
            }
        }

        public override void SetGraphBuilder(GraphBuilder graphBuilder)
        {
            // Null and the already-committed builder are both ignored, so a repeat call keeps the
            // user's pending edits in the uncommitted copy.
            if (graphBuilder != null && graphBuilder != _realDistributionGraphBuilder)
            {
                // Both old builders are disposed before being replaced. This control owns the
                // committed builder and the clone made from it.
                if (_realDistributionGraphBuilder != null)
                {
                    _realDistributionGraphBuilder.Dispose();
                }

                if (_fakeDistributionGraphBuilder != null)
                {
                    _fakeDistributionGraphBuilder.Dispose();
                }

                _realDistributionGraphBuilder = (DistributionGraphBuilder)graphBuilder;
                // The UI edits only this clone. The committed builder stays unchanged until an
                // update commits the settings.
                _fakeDistributionGraphBuilder = (DistributionGraphBuilder)graphBuilder.Clone();

                // This must run before ssData.SetColorManager, so the selector gets the clone's
                // color manager rather than a lazily created one.
                SetColorManager(_fakeDistributionGraphBuilder.ColorManager);
                gdpDateRange.SetGraphDates(_fakeDistributionGraphBuilder);
                ssData.SetColorManager(colorManager);
                ssData.SetGraphBuilder(_fakeDistributionGraphBuilder);
                dgspBandInfo.SetGraphBuilder(_fakeDistributionGraphBuilder);
            }
        }

        /// <summary>
        /// Creates a new DistributionProjectBuilderControl
        /// </summary>
        public DistributionProjectBuilderControl()
            : base()
        {
            InitializeComponent();

            // this is necessary to have the TableLayoutPanel handle the layout of the inner controls
            foreach (RowStyle style in tableLayout.RowStyles)
            {
                // Rows must size to their content, so gcData.Height changes feed through to the
                // table's height.
                style.SizeType = SizeType.AutoSize;
            }
            tableLayout.AutoSize = true;
            tableLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayout.Dock = DockStyle.Top;
            pnlScrollbar.AutoScroll = false;

            // Gives HandleTableLayout a starting height to compare growth against.
            _previousTableHeight = tableLayout.Height;

            this.Resize += new EventHandler(SelfResize);
            tableLayout.Resize += new EventHandler(TableResize);
        }

        /// <summary>
        /// Updates the graph
        /// </summary>
        public override async Task UpdateGraph()
        {
            // Nothing is committed and the graph is not rebuilt when there is no series.
            if (_fakeDistributionGraphBuilder.SeriesBuilders.Count == 0)
            {
                MessageBox.Show("Please select a series to graph");
                return;
            }

            // commit all of the UI settings to the real versions
            UpdateGraphBuilder();

            await base.UpdateGraph();
        }

        private void ssData_SeriesSelected(object sender, SeriesOptionEventArgs e)
        {
            // A series builder is taken from the first series option, filled from the event and
            // added to the clone.
            DistributionSeriesBuilder builder = (DistributionSeriesBuilder)_fakeDistributionGraphBuilder.GetSeriesOptions()[0].GetSeriesBuilder();

            builder.DataSet = e.DataSet;
            builder.DefiningObjects = e.DatabaseEntity;
            builder.Color = e.Color;
            builder.Type = e.GraphType;
            _fakeDistributionGraphBuilder.SeriesBuilders.Add(builder);

            // The band picker shows values in the units of the data set just chosen.
            dgspBandInfo.SetUnits(AttributeHandler.GetUnits(e.DataSet));
        }

        private void ssData_SeriesUnselected(object sender, SeriesOptionEventArgs e)
        {
            // Removes every builder matching both the entity and the data set.
            _fakeDistributionGraphBuilder.SeriesBuilders.RemoveAll(e.DatabaseEntity, e.DataSet);
        }

        private void ssData_ColorChangeRequested(object sender, SeriesOptionColourChangeEventAgrs e)
        {
            foreach (DistributionSeriesBuilder b in _fakeDistributionGraphBuilder.SeriesBuilders)
            {
                // Colour changes are matched by defining entity, so every data set for that entity
                // is recoloured.
                if (b.DefiningObjects.Equals(e.DatabaseEntity))
                {
                    b.Color = e.Color;
                }
            }
        }

        private void ssData_SeriesTypeChangeRequested(object sender, SeriesTypeChangeRequestedEventArgs e)
        {
            foreach (DistributionSeriesBuilder b in _fakeDistributionGraphBuilder.SeriesBuilders)
            {
                // Type changes are matched by data set only, not by entity.
                if (b.DataSet == e.DataSet)
                {
                    b.Type = e.GraphType;
                }
            }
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
            // Cleared first so that after a switch the clone holds only the new series.
            _fakeDistributionGraphBuilder.SeriesBuilders.Clear();

            DistributionSeriesBuilder builder = (DistributionSeriesBuilder)_fakeDistributionGraphBuilder.GetSeriesOptions()[0].GetSeriesBuilder();

            builder.DataSet = e.DataSet;
            builder.DefiningObjects = e.DatabaseEntity;
            builder.Color = e.Color;
            builder.Type = e.GraphType;
            _fakeDistributionGraphBuilder.SeriesBuilders.Add(builder);

            dgspBandInfo.SetUnits(AttributeHandler.GetUnits(e.DataSet));
        }

        // handles layout tasks that use the entire size of this control
        private void SelfResize(object sender, EventArgs e)
        {
            HandleTableLayout();
        }

        // handles layout tasks that depend only on the preferred height of the TableLayoutPanel
        private void TableResize(object sender, EventArgs e)
        {
            // Skips width-only resizes and repeats of the height already handled.
            if (tableLayout.Height != _previousTableHeight)
            {
                HandleTableLayout();
            }
        }

        // attempts to resolve any issues with the layout of this control and the scrollable internal controls
        private void HandleTableLayout()
        {
            if (!_layingOut)
            {
                // Set before any resizing below because changing gcData.Height resizes the table,
                // which raises TableResize and would re-enter this method. The flag makes that
                // nested call do nothing.
                _layingOut = true;

                // if the table layout size increased, we should scroll to accomodate it
                if (tableLayout.Height > _previousTableHeight)
                {
                    _scrolling = true;
                }

                // if we are small enough to show all of our contents without scrolling, then stop scrolling and resume sizing our controls
                if (tableLayout.Height <= pnlScrollbar.Height)
                {
                    _scrolling = false;
                }

                // if we want to automatically adjust our layout of our controls to insure that we don't scroll more than necessary
                if (!_scrolling)
                {
                    // This is the series selector height that makes the table exactly fill the
                    // panel. For example, with gcData 280, panel 698 and table 592, the result is
                    // 280 + 698 - 592 = 386. With a 500 panel, 280 + 500 - 592 = 188.
                    int newSize = gcData.Height + pnlScrollbar.Height - tableLayout.Height;

                    // if the series selector would become smaller than its minimum size, keep the minimum and scroll
                    if (newSize < _seriesSelectorMinimumSize)
                    {
                        gcData.Height = _seriesSelectorMinimumSize;
                        _scrolling = true;
                    }
                    else
                    {
                        gcData.Height = newSize;
                    }
                }

                // Turned off at construction and only set here, so the scrollbar shows only when
                // this logic decides to scroll.
                pnlScrollbar.AutoScroll = _scrolling;
                // The baseline for the next grow check and for TableResize. It must be updated
                // after gcData changes so this method's own resize isn't seen as a new change.
                _previousTableHeight = tableLayout.Height;

                _layingOut = false;
            }
        }
    }
}
