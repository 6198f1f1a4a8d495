/*
 * Lets the user edit a trending graph through a date picker, a series selector and advanced
 * options, all working on a clone of the builder passed to SetGraphBuilder rather than on that
 * builder itself. SetGraphBuilder must run before UpdateGraph or the series event handlers, since
 * they read the clone without a null check. The selector's events change the clone's series, and
 * each change is followed by RefreshAllSeries so the advanced options show the same list. Date
 * settings are pulled from the picker only when UncommitedGraphBuilder is read. Resize handling
 * stretches the data series group to fill spare height, down to a minimum, and scrolls below that.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

using NEM_Review_Client.Workbook;
using NEM_Review_Client.Workbook.TrendingGraph;



namespace NEM_Review_Client.Controls.TrendingProject
{
    public partial class TrendingProjectBuilderControl : GraphBuilderControl
    {
        /// <summary>
        /// Lowest height in pixels that HandleTableLayout gives the data series group; below it the
        /// panel scrolls instead of shrinking the group further.
        /// </summary>
        private static readonly int _seriesSelectorMinimumSize = 300;
        private NEM_Review_Client.NRUtilities.ColorManager _colorManager;

        /// <summary>
        /// The builder handed to SetGraphBuilder, exposed unchanged by GraphBuilder; the field
        /// below holds its clone, which the child controls and handlers edit.
        /// </summary>
        private TrendingGraphBuilder _realTrendingGraphBuilder;
        private TrendingGraphBuilder _fakeTrendingGraphBuilder;

        /// <summary>
        /// Creates a manager on first read if none has been set, so ssData never receives null even
        /// when SetColorManager was given null.
        /// </summary>
        private NEM_Review_Client.NRUtilities.ColorManager colorManager
        {
            get
            {
                if (_colorManager == null)
                {
                    _colorManager = new NEM_Review_Client.NRUtilities.ColorManager();
                }
                return _colorManager;
            }
        }

        public void SetColorManager(NEM_Review_Client.NRUtilities.ColorManager manager)
        {
            _colorManager = manager;
        }

        // Read Only, use SetGraphBuilder to set
        public override GraphBuilder GraphBuilder
        {
            get
            {
                return _realTrendingGraphBuilder;
            }
        }

        /// <summary>
        /// Each read copies the picker's current dates, masks, holiday treatment and times onto the
        /// clone and returns the clone itself; series, resolution and aggregation are already on it
        /// from the event handlers. With a start and end date, the title reads "Market Data
        /// between" plus both dates in short date format.
        /// </summary>
        public override GraphBuilder UncommitedGraphBuilder
        {
            get
            {
                // User's editing build (Not cloned)
                string chartTitle = "Market Data between " + gdpDateRange.DateRange.StartDate.ToShortDateString() + " and " + gdpDateRange.DateRange.EndDate.ToShortDateString();

                _fakeTrendingGraphBuilder.ChartTitle = chartTitle;
                _fakeTrendingGraphBuilder.DateRangeType = gdpDateRange.DateRangeType;
                _fakeTrendingGraphBuilder.RelativeUnits = gdpDateRange.RelativeUnits;
                _fakeTrendingGraphBuilder.StartDate = gdpDateRange.DateRange.StartDate;
                _fakeTrendingGraphBuilder.EndDate = gdpDateRange.DateRange.EndDate;
                _fakeTrendingGraphBuilder.DaysMask = gdpDateRange.SelectedDays;
                _fakeTrendingGraphBuilder.MonthsMask = gdpDateRange.SelectedMonths;
                _fakeTrendingGraphBuilder.PublicHolidaysTreatment = gdpDateRange.SelectedHolidays;

                TimeRange times = gdpDateRange.SelectedTimes;
                _fakeTrendingGraphBuilder.StartTime = times.StartTime;
                _fakeTrendingGraphBuilder.EndTime = times.EndTime;
                _fakeTrendingGraphBuilder.NegateMasks = gdpDateRange.NegateMask;
                return _fakeTrendingGraphBuilder;
            }
        }

        /// <summary>
        /// Null, or the builder already held, is ignored, so setting the same builder again neither
        /// disposes it nor resets the child controls. Otherwise the old builder and its clone are
        /// disposed before the new pair is stored.
        /// </summary>
        public override void SetGraphBuilder(GraphBuilder graphBuilder)
        {
            if (graphBuilder != null)
            {
                if ((object)graphBuilder != (object)_realTrendingGraphBuilder)
                {
                    if (_realTrendingGraphBuilder != null)
                    {
                        _realTrendingGraphBuilder.Dispose();
                    }
                    if (_fakeTrendingGraphBuilder != null)
                    {
                        _fakeTrendingGraphBuilder.Dispose();
                    }

                    _realTrendingGraphBuilder = (TrendingGraphBuilder)graphBuilder;
                    _fakeTrendingGraphBuilder = (TrendingGraphBuilder)graphBuilder.Clone();

                    // Takes the colour manager from the new clone before ssData receives it, so
                    // the selector's colours come from the builder being edited.
                    SetColorManager(_fakeTrendingGraphBuilder.ColorManager);
                    // Update UI
                    gdpDateRange.SetGraphDates(_fakeTrendingGraphBuilder);
                    ssData.SetColorManager(colorManager);
                    ssData.SetGraphBuilder(_fakeTrendingGraphBuilder);
                    tgaoAdvancedSettings.SetGraphBuilder(_fakeTrendingGraphBuilder);
                }
            }
        }

        /// <summary>
        /// Forces every row to size to its content and the table to grow from the top, and records
        /// the starting table height so TableResize can tell whether the height changed.
        /// </summary>
        public TrendingProjectBuilderControl()
        {
            InitializeComponent();

            // Initialise Layout
            foreach (RowStyle style in tableLayout.RowStyles)
            {
                style.SizeType = SizeType.AutoSize;
            }
            tableLayout.AutoSize = true;
            tableLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayout.Dock = DockStyle.Top;
            pnlScrollbar.AutoScroll = false;
            _previousTableHeight = tableLayout.Height;

            this.Resize += SelfResize;
            tableLayout.Resize += TableResize;
        }

        #region Overriden Methods

        /// <summary>
        /// The check reads the editing builder's series, so a series chosen but not yet applied
        /// counts; with none the user is told and nothing is updated.
        /// </summary>
        public override async Task UpdateGraph()
        {
            if (_fakeTrendingGraphBuilder.SeriesBuilders.Count == 0)
            {
                MessageBox.Show("Please select a series to graph");
                return;
            }

            // Runs only once a series exists, and before the base update.
            UpdateGraphBuilder();

            await base.UpdateGraph();
        }

        #endregion Overriden Methods

        #region Events

        /// <summary>
        /// The series builder is obtained from the clone's first series option, so the clone must
        /// expose at least one option; it is filled from the event and then added both to the clone
        /// and to the advanced options.
        /// </summary>
        private void ssData_SeriesSelected(object sender, SeriesOptionEventArgs e)
        {
            // Convert Arguments to Series Builder
            TrendingSeriesBuilder series = (TrendingSeriesBuilder)_fakeTrendingGraphBuilder.GetSeriesOptions()[0].GetSeriesBuilder();
            series.DataSet = e.DataSet;
            series.DefiningObjects = e.DatabaseEntity;
            series.Color = e.Color;
            series.Type = e.GraphType;

            // Add to Current Graph
            _fakeTrendingGraphBuilder.SeriesBuilders.Add(series);

            // Add series to advanced settings
            tgaoAdvancedSettings.AddSeries(series);
        }

        /// <summary>
        /// Removes every clone series matching both the entity and the data set.
        /// </summary>
        private void ssData_SeriesUnselected(object sender, SeriesOptionEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // Remove from Current Graph
            _fakeTrendingGraphBuilder.SeriesBuilders.RemoveAll(e.DatabaseEntity, e.DataSet);

            // Refresh advanced options
            tgaoAdvancedSettings.RefreshAllSeries();
            this.Cursor = Cursors.Default;
        }

        private void ssData_ColorChangeRequested(object sender, SeriesOptionColourChangeEventAgrs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // Matches on DefiningObjects alone, so every series of that entity takes the new
            // colour whatever its data set.
            foreach (TrendingSeriesBuilder series in _fakeTrendingGraphBuilder.SeriesBuilders)
            {
                if (series.DefiningObjects.Equals(e.DatabaseEntity))
                {
                    series.Color = e.Color;
                }
            }

            // Refresh advanced options
            tgaoAdvancedSettings.RefreshAllSeries();
            this.Cursor = Cursors.Default;
        }

        private void ssData_SeriesTypeChangeRequested(object sender, SeriesTypeChangeRequestedEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // Matches on DataSet alone, so every series from that data set changes type.
            foreach (TrendingSeriesBuilder series in _fakeTrendingGraphBuilder.SeriesBuilders)
            {
                if (series.DataSet == e.DataSet)
                {
                    series.Type = e.GraphType;
                }
            }

            // Refresh advanced options
            tgaoAdvancedSettings.RefreshAllSeries();
            this.Cursor = Cursors.Default;
        }

        private void gdpGraphDetails_ProjectNameChanged(object sender, GraphNameChangedEventArgs args)
        {
            doGraphNameChanged(args);
        }

        private async void btnUpdate_Click(object sender, EventArgs e)
        {
            await UpdateGraph();
        }

        /// <summary>
        /// Only unselects the series in ssData; the clone's series list is not changed here.
        /// </summary>
        private void tgaoAdvancedSettings_SeriesRemoved(object sender, RemoveSeriesEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // Manipulate Series Selectors
            ssData.UnselectSeries(e.Builder.DefiningObjects, e.Builder.DataSet);
            this.Cursor = Cursors.Default;
        }
        #endregion Events

        private void tgaoAdvancedSettings_ResolutionChanged(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // The null check covers events raised before SetGraphBuilder has provided a clone.
            if (_fakeTrendingGraphBuilder != null)
            {
                _fakeTrendingGraphBuilder.Resolution = tgaoAdvancedSettings.Resolution;
                tgaoAdvancedSettings.RefreshAllSeries();
            }
            this.Cursor = Cursors.Default;
        }

        private void tgaoAdvancedSettings_AggregationChanged(object sender, AggregationChangedEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            if (_fakeTrendingGraphBuilder != null)
            {
                _fakeTrendingGraphBuilder.Aggregation = e.NewAggregation;
                tgaoAdvancedSettings.RefreshAllSeries();
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// _layingOut blocks re-entry, because setting gcData.Height resizes the table and raises
        /// TableResize during layout; _scrolling carries the scroll state between calls.
        /// </summary>
        bool _layingOut = false;
        bool _scrolling = false;
        int _previousTableHeight;
        private void SelfResize(object sender, EventArgs e)
        {
            HandleTableLayout();
        }

        /// <summary>
        /// Skips width-only changes, relaying out only when the table's height differs from the
        /// last recorded one.
        /// </summary>
        private void TableResize(object sender, EventArgs e)
        {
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
                // Growth turns scrolling on, but it is turned straight back off if the table still
                // fits inside the panel.
                if (tableLayout.Height > _previousTableHeight)
                {
                    _scrolling = true;
                }
                if (tableLayout.Height <= pnlScrollbar.Height)
                {
                    _scrolling = false;
                }

                if (!_scrolling)
                {
                    // The group absorbs the gap between panel and table: with panel 717, table 652
                    // and group 324 it becomes 324 + 717 - 652 = 389. With panel 600, table 700
                    // and group 324 the result 224 is under 300, so the group is held at 300 and
                    // scrolling starts.
                    int newSize = gcData.Height + pnlScrollbar.Height - tableLayout.Height;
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
                pnlScrollbar.AutoScroll = _scrolling;
                // Recorded after the group's height is set, so the next TableResize compares
                // against the table as this layout left it.
                _previousTableHeight = tableLayout.Height;
                _layingOut = false;
            }
        }
    }
}
