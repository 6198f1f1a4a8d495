/*
 * Lets the user set up a scatter graph: a date range, a resolution with a matching aggregation,
 * and one data series for each of the X and Y axes. Most edits go into a clone of the assigned
 * builder, the pending builder, which UncommitedGraphBuilder tops up with the date and combo
 * settings and UpdateGraph checks before committing through the base class. SetGraphBuilder must
 * run before the series handlers, UncommitedGraphBuilder or UpdateGraph are used, because they all
 * dereference the clone. Picking a series on one axis while the other is empty can fill the other
 * axis with a counterpart from GetSuggestedPair. Each resolution change rebuilds the aggregation
 * list.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using NEM_Review_Client.NRDataTypes;
using System.Threading.Tasks;
using NEM_Review_Client.Workbook;
using NEM_Review_Client.Workbook.ScatterGraph;
using NEM_Review_Client.NRUtilities;

using TableLayoutPanel = System.Windows.Forms.TableLayoutPanel;
using Panel = System.Windows.Forms.Panel;

namespace NEM_Review_Client.Controls.ScatterProject
{
    public partial class ScatterProjectBuilderControl : NEM_Review_Client.Controls.ScatterProject.GraphBuilderControl
    {
        /// <summary>
        /// Committed builder: the instance handed to SetGraphBuilder and returned by GraphBuilder.
        /// </summary>
        ScatterGraphBuilder _realScatterGraphBuilder;
        /// <summary>
        /// Pending clone of the committed builder; the series handlers and UncommitedGraphBuilder
        /// write into it.
        /// </summary>
        ScatterGraphBuilder _fakeScatterGraphBuilder;
        /// <summary>
        /// May be replaced through SetColorManager or created on first read of ColorManager; null
        /// until then.
        /// </summary>
        ColorManager _colorManager;

        /// <summary>
        /// Preferred aggregation whenever the previous choice cannot be kept and this one is valid
        /// for the new resolution.
        /// </summary>
        const Aggregation DEFAULT_AGGREGATION = Aggregation.Mean;

        public ScatterProjectBuilderControl()
        {
            // Must run first: it creates both combo boxes and wires
            // ddlResolution_SelectedIndexChanged, which the next two calls depend on.
            InitializeComponent();
            // Leaves TradingPeriod selected, so the explicit FillAggregations call below builds
            // the aggregation list for that resolution.
            this.FillResolutions();
            this.FillAggregations((Resolution)(AttributeHandler.GetEnumFromDisplayName((string)ddlResolution.SelectedItem, typeof(Resolution))));
        }

        /// <summary>
        /// Round-trips through display strings, because the combo holds display names rather than
        /// enum values.
        /// </summary>
        Resolution Resolution
        {
            get
            {
                return (Resolution)AttributeHandler.GetEnumFromDisplayName((string)ddlResolution.SelectedItem, typeof(Resolution));
            }
            set
            {
                // Changing the selection raises SelectedIndexChanged, so setting this rebuilds the
                // aggregation list as a side effect.
                ddlResolution.SelectedItem = AttributeHandler.GetDisplayName(value);
            }
        }

        Aggregation Aggregation
        {
            get
            {
                // Valid only while the combo holds a selection; FillAggregations guards the same
                // lookup with a catch for the case where it has none.
                return (Aggregation)AttributeHandler.GetEnumFromDisplayName((string)ddlAggregation.SelectedItem, typeof(Aggregation));
            }
            set
            {
                ddlAggregation.SelectedItem = AttributeHandler.GetDisplayName(value);
            }
        }

        ColorManager ColorManager
        {
            get
            {
                // Created on demand so callers such as SetGraphBuilder always get an instance,
                // even when SetColorManager was passed null.
                if (_colorManager == null)
                {
                    _colorManager = new ColorManager();
                }
                return _colorManager;
            }
        }

        public override GraphBuilder GraphBuilder
        {
            get
            {
                return _realScatterGraphBuilder;
            }
        }

        public override GraphBuilder UncommitedGraphBuilder
        {
            get
            {
                // Each read copies the current date-picker and combo state into the clone, so the
                // returned builder reflects the screen at that moment; the series were already
                // stored by the selector handlers.
                _fakeScatterGraphBuilder.DateRangeType = gdpDateRange.DateRangeType;
                _fakeScatterGraphBuilder.RelativeUnits = gdpDateRange.RelativeUnits;
                _fakeScatterGraphBuilder.StartDate = gdpDateRange.DateRange.StartDate;
                _fakeScatterGraphBuilder.EndDate = gdpDateRange.DateRange.EndDate;
                _fakeScatterGraphBuilder.DaysMask = gdpDateRange.SelectedDays;
                _fakeScatterGraphBuilder.MonthsMask = gdpDateRange.SelectedMonths;
                _fakeScatterGraphBuilder.PublicHolidaysTreatment = gdpDateRange.SelectedHolidays;
                var times = gdpDateRange.SelectedTimes;
                _fakeScatterGraphBuilder.StartTime = times.StartTime;
                _fakeScatterGraphBuilder.EndTime = times.EndTime;
                _fakeScatterGraphBuilder.NegateMasks = gdpDateRange.NegateMask;
                _fakeScatterGraphBuilder.Resolution = Resolution;
                _fakeScatterGraphBuilder.Aggregation = Aggregation;         

                return _fakeScatterGraphBuilder;
            }
        }

        public override void SetGraphBuilder(GraphBuilder graphBuilder)
        {
            // Null and the already-held instance are ignored, so reassigning the same builder
            // neither disposes it nor resets the controls.
            if ((graphBuilder != null) && (graphBuilder != _realScatterGraphBuilder))
            {
                if (_realScatterGraphBuilder != null)
                {
                    // The old committed builder and its clone are disposed here, so this control
                    // treats both as its own once assigned.
                    _realScatterGraphBuilder.Dispose();
                }

                if (_fakeScatterGraphBuilder != null)
                {
                    _fakeScatterGraphBuilder.Dispose();
                }

                // Throws InvalidCastException if the builder is not a ScatterGraphBuilder.
                _realScatterGraphBuilder = (ScatterGraphBuilder)graphBuilder;
                _fakeScatterGraphBuilder = (ScatterGraphBuilder)graphBuilder.Clone();

                // Must precede the selector SetColorManager calls below, which read the
                // ColorManager property.
                SetColorManager(_fakeScatterGraphBuilder.ColorManager);
                // Resolution is set before Aggregation because changing the resolution rebuilds
                // the aggregation list; in the reverse order the aggregation could be chosen from
                // the old list and then replaced.
                this.Resolution = _fakeScatterGraphBuilder.Resolution;
                this.Aggregation = _fakeScatterGraphBuilder.Aggregation;
                gdpDateRange.SetGraphDates(_fakeScatterGraphBuilder);
                sssXSeries.SetColorManager(this.ColorManager);
                sssXSeries.SetGraphBuilder(_fakeScatterGraphBuilder);
                // Only a real series is pushed into the selector; a null or EmptySeries axis
                // leaves the selector with nothing chosen.
                if (!(_fakeScatterGraphBuilder.XSeries == null) && !_fakeScatterGraphBuilder.XSeries.Equals(ScatterSeriesBuilder.EmptySeries))
                {
                    sssXSeries.SelectSeries(_fakeScatterGraphBuilder.XSeries.DefiningObjects, _fakeScatterGraphBuilder.XSeries.DataSet);
                }

                sssYSeries.SetColorManager(this.ColorManager);
                sssYSeries.SetGraphBuilder(graphBuilder);
                if (!(_fakeScatterGraphBuilder.YSeries == null) && !_fakeScatterGraphBuilder.YSeries.Equals(ScatterSeriesBuilder.EmptySeries))
                {
                    sssYSeries.SelectSeries(_fakeScatterGraphBuilder.YSeries.DefiningObjects, _fakeScatterGraphBuilder.YSeries.DataSet);
                }
            }
        }

        private void FillResolutions()
        {
            // Items are display names; the Resolution property maps them back to enum values.
            ddlResolution.Items.Clear();
            Array resolutions = Enum.GetValues(typeof(Resolution));
            foreach (Resolution resolution in resolutions)
            {
                int itemIndex = ddlResolution.Items.Add(AttributeHandler.GetDisplayName(resolution));

                // TradingPeriod is the initial selection. If it were missing from the enum,
                // nothing would be selected.
                if (resolution == Resolution.TradingPeriod)
                {
                    ddlResolution.SelectedIndex = itemIndex;
                }
            }
        }

        private void FillAggregations(Resolution selectedResolution)
        {
            // Starts at the default so the fallback has a value when reading the current selection
            // fails.
            Aggregation targetAggregation = DEFAULT_AGGREGATION;
            bool selectOldItem = false;

            try
            {
                // Fails when nothing is selected yet, for example on the first fill; the empty
                // catch then leaves selectOldItem false.
                targetAggregation = (Aggregation)AttributeHandler.GetEnumFromDisplayName((string)ddlAggregation.SelectedItem, typeof(Aggregation));
                selectOldItem = true;
            }
            catch { }

            // Clearing also drops the current selection, which is why it was read first.
            ddlAggregation.Items.Clear();
            Aggregation[] validAggregations = AttributeHandler.GetValidAggregationsForResolution(selectedResolution);
            foreach (Aggregation aggregation in validAggregations)
            {
                ddlAggregation.Items.Add(AttributeHandler.GetDisplayName(aggregation));
            }

            string newItemDispName = AttributeHandler.GetDisplayName(targetAggregation);
            // Keeps the user's choice when the new resolution still allows it; for example Mean
            // stays selected if the new list contains Mean.
            if (selectOldItem && ddlAggregation.Items.Contains(newItemDispName))
            {
                ddlAggregation.SelectedItem = newItemDispName;
            }
            else
            {
                string typicalItemDispName = AttributeHandler.GetDisplayName(DEFAULT_AGGREGATION);
                if (ddlAggregation.Items.Contains(typicalItemDispName))
                {
                    // Otherwise falls back to Mean, then to the first valid aggregation. If the
                    // valid list is empty, nothing is selected.
                    ddlAggregation.SelectedItem = typicalItemDispName;
                }
                else if (validAggregations.Length != 0)
                {
                    ddlAggregation.SelectedItem = AttributeHandler.GetDisplayName(validAggregations[0]);
                }
            }
        }

        /// <summary>
        /// Suggests the counterpart series for an axis. Only region entities (a region, a group of
        /// regions or the whole market) get a suggestion, and always for the same entity.
        /// Otherwise suggestedEntity is null, which callers read as "no suggestion". selectedEntity
        /// must not be null, since it is dereferenced.
        /// </summary>
        void GetSuggestedPair(DatabaseEntity selectedEntity, NRDataSet selectedDataset, out DatabaseEntity suggestedEntity, out NRDataSet suggestedDataset)
        {
            // Defaults to "no suggestion". Only the three Facility entity types below can change
            // this.
            suggestedEntity = null;
            suggestedDataset = 0;

            if (selectedEntity.PrimaryDBType == DatabaseObjectTypes.Facility ||
                selectedEntity.PrimaryDBType == DatabaseObjectTypes.FacilityMainLand ||
                selectedEntity.PrimaryDBType == DatabaseObjectTypes.FacilityAll)
            {
                // The counterpart always uses the same entity; only the data set changes.
                suggestedEntity = selectedEntity;
                switch (selectedDataset)
                {
                    // All four demand and supply forms map to the pool price, but the pool price
                    // maps back only to target demand. Suggesting again from the result therefore
                    // does not always return the original.
                    case NRDataSet.FacilityDemand: 
                    // For example, RegionMeteredDemand suggests RegionPoolPrice, and
                    // RegionPoolPrice suggests FacilityDemand rather than RegionMeteredDemand.
                    case NRDataSet.RegionMeteredDemand:
                    case NRDataSet.FacilityAvail:
                    case NRDataSet.FacilitySurplasGen:
                        suggestedDataset = NRDataSet.RegionPoolPrice;
                        break;

                    // Each FCAS requirement pairs with the price of the same service, and each
                    // price with that requirement.
                    case NRDataSet.FacilityLower5MinReq: suggestedDataset = NRDataSet.RegionLower5MinPrice; break;
                    // For example, FacilityLower60SecReq suggests RegionLower60SecPrice, and
                    // RegionLower60SecPrice suggests FacilityLower60SecReq again.
                    case NRDataSet.FacilityLower60SecReq: suggestedDataset = NRDataSet.RegionLower60SecPrice; break;
                    case NRDataSet.FacilityLower6SecReq: suggestedDataset = NRDataSet.RegionLower6SecPrice; break;
                    case NRDataSet.FacilityLowerRegReq: suggestedDataset = NRDataSet.RegionLowerRegPrice; break;
                    case NRDataSet.FacilityRaise5MinReq: suggestedDataset = NRDataSet.RegionRaise5MinPrice; break;
                    case NRDataSet.FacilityRaise60SecReq: suggestedDataset = NRDataSet.RegionRaise60SecPrice; break;
                    case NRDataSet.FacilityRaise6SecReq: suggestedDataset = NRDataSet.RegionRaise6SecPrice; break;
                    case NRDataSet.FacilityRaiseRegReq: suggestedDataset = NRDataSet.RegionRaiseRegPrice; break;

                    case NRDataSet.RegionPoolPrice: suggestedDataset = NRDataSet.FacilityDemand; break;
                    case NRDataSet.RegionLower5MinPrice: suggestedDataset = NRDataSet.FacilityLower5MinReq; break;
                    case NRDataSet.RegionLower60SecPrice: suggestedDataset = NRDataSet.FacilityLower60SecReq; break;
                    case NRDataSet.RegionLower6SecPrice: suggestedDataset = NRDataSet.FacilityLower6SecReq; break;
                    case NRDataSet.RegionLowerRegPrice: suggestedDataset = NRDataSet.FacilityLowerRegReq; break;
                    case NRDataSet.RegionRaise5MinPrice: suggestedDataset = NRDataSet.FacilityRaise5MinReq; break;
                    case NRDataSet.RegionRaise60SecPrice: suggestedDataset = NRDataSet.FacilityRaise60SecReq; break;
                    case NRDataSet.RegionRaise6SecPrice: suggestedDataset = NRDataSet.FacilityRaise6SecReq; break;
                    case NRDataSet.RegionRaiseRegPrice: suggestedDataset = NRDataSet.FacilityRaiseRegReq; break;
                    
                    default:
                        // Data sets without a pairing clear the entity as well, so callers that
                        // test only suggestedEntity for null skip the suggestion.
                        suggestedEntity = null;
                        suggestedDataset = 0;
                        break;
                }
            }
        }

        public override async Task UpdateGraph()
        {
            // The check runs against the pending clone, since the chosen series only reach the
            // committed builder when UpdateGraphBuilder runs.
            if ( _fakeScatterGraphBuilder.XSeries == null || 
                 _fakeScatterGraphBuilder.YSeries == null ||
                 _fakeScatterGraphBuilder.XSeries.Equals(ScatterSeriesBuilder.EmptySeries) ||
                 _fakeScatterGraphBuilder.YSeries.Equals(ScatterSeriesBuilder.EmptySeries) )
            {
                // Returns before committing, so nothing is written to the committed builder while
                // either axis is empty.
                MessageBox.Show("Please select the X and Y Series to graph");
                return;
            }

            this.UpdateGraphBuilder();
            await base.UpdateGraph();
        }

        public void SetColorManager(ColorManager manager)
        {
            // Stored as given; the selectors only see it when SetGraphBuilder next passes
            // ColorManager to them.
            _colorManager = manager;
        }

        private void ddlResolution_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs on every resolution change, including changes made through the Resolution
            // setter, so the aggregation list always matches the current resolution.
            FillAggregations(Resolution);

            if (Resolution == Resolution.TradingPeriod)
            {
                // At TradingPeriod the aggregation chosen by FillAggregations stays selected and
                // is still read by UncommitedGraphBuilder; only user changes are blocked.
                ddlAggregation.Enabled = false;
            }
            else
            {
                ddlAggregation.Enabled = true;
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

        private void sssXSeries_SeriesSelected(object sender, SeriesOptionEventArgs e)
        {
            ScatterSeriesBuilder builder;
            
            // The builder is taken from GraphBuilder, the committed instance, but is stored on the
            // pending clone as its X series.
            builder = (ScatterSeriesBuilder)this.GraphBuilder.GetSeriesOptions()[0].GetSeriesBuilder();
            builder.DataSet =  e.DataSet;
            builder.DefiningObjects = e.DatabaseEntity;
            _fakeScatterGraphBuilder.XSeries = builder;

            // A suggestion is made only when Y is still empty, so a Y series the user already
            // chose is never overwritten.
            if (_fakeScatterGraphBuilder.YSeries == null || _fakeScatterGraphBuilder.YSeries.Equals(ScatterSeriesBuilder.EmptySeries))
            {
                DatabaseEntity suggestedEntity;
                NRDataSet suggestedDataSet;

                GetSuggestedPair(e.DatabaseEntity, e.DataSet, out suggestedEntity, out suggestedDataSet);
                if (suggestedEntity != null)
                {
                    // This series builder is fetched separately from the X one above before it is
                    // filled with the suggested pair.
                    builder = (ScatterSeriesBuilder)_fakeScatterGraphBuilder.GetSeriesOptions()[0].GetSeriesBuilder();
                    builder.DataSet = suggestedDataSet;
                    builder.DefiningObjects = suggestedEntity;
                    _fakeScatterGraphBuilder.YSeries = builder;

                    // Also updates the Y selector so the suggested series is shown as chosen
                    // there.
                    sssYSeries.SelectSeries(suggestedEntity, suggestedDataSet);
                }
            }
        }

        private void sssXSeries_SeriesUnselected(object sender, SeriesOptionEventArgs e)
        {
            // EmptySeries rather than null is stored. The empty checks elsewhere accept both.
            _fakeScatterGraphBuilder.XSeries = ScatterSeriesBuilder.EmptySeries;
        }

        private void sssXSeries_SeriesSwitchRequested(object sender, SeriesOptionEventArgs e)
        {
            ScatterSeriesBuilder builder;

            // A switch replaces the X series outright and, unlike a selection, never triggers a
            // suggestion for Y.
            builder = (ScatterSeriesBuilder)_fakeScatterGraphBuilder.GetSeriesOptions()[0].GetSeriesBuilder();
            builder.DataSet = e.DataSet;
            builder.DefiningObjects = e.DatabaseEntity;
            _fakeScatterGraphBuilder.XSeries = builder;
        }

        private void sssYSeries_SeriesSelected(object sender, SeriesOptionEventArgs e)
        {
            ScatterSeriesBuilder builder;

            builder = (ScatterSeriesBuilder)_fakeScatterGraphBuilder.GetSeriesOptions()[0].GetSeriesBuilder();
            builder.DataSet = e.DataSet;
            builder.DefiningObjects = e.DatabaseEntity;
            _fakeScatterGraphBuilder.YSeries = builder;

            // Mirrors the X handler: X is suggested only when it is still null or EmptySeries.
            if (_fakeScatterGraphBuilder.XSeries == null || _fakeScatterGraphBuilder.XSeries.Equals(ScatterSeriesBuilder.EmptySeries))
            {
                DatabaseEntity suggestedEntity;
                NRDataSet suggestedDataSet;

                GetSuggestedPair(e.DatabaseEntity, e.DataSet, out suggestedEntity, out suggestedDataSet);
                if (suggestedEntity != null)
                {
                    builder = (ScatterSeriesBuilder)_fakeScatterGraphBuilder.GetSeriesOptions()[0].GetSeriesBuilder();
                    builder.DataSet = suggestedDataSet;
                    builder.DefiningObjects = suggestedEntity;
                    _fakeScatterGraphBuilder.XSeries = builder;

                    // Shows the suggested series in the X selector so both axes display what the
                    // clone holds.
                    sssXSeries.SelectSeries(suggestedEntity, suggestedDataSet);
                }
            }
        }

        private void sssYSeries_SeriesSwitchRequested(object sender, SeriesOptionEventArgs e)
        {
            ScatterSeriesBuilder builder;

            builder = (ScatterSeriesBuilder)_fakeScatterGraphBuilder.GetSeriesOptions()[0].GetSeriesBuilder();
            builder.DataSet = e.DataSet;
            builder.DefiningObjects = e.DatabaseEntity;
            // A switch replaces the Y series without suggesting an X counterpart.
            _fakeScatterGraphBuilder.YSeries = builder;
        }

        private void sssYSeries_SeriesUnselected(object sender, SeriesOptionEventArgs e)
        {
            // After this, UpdateGraph refuses to run until a Y series is chosen again.
            _fakeScatterGraphBuilder.YSeries = ScatterSeriesBuilder.EmptySeries;
        }

        [Obsolete]
        public void SetResolutionAccordingToTimeSpan(TimeSpan span)
        {
            // Thresholds are checked in rising order and the first match wins. For example, 100
            // days is above 90 but not above 500, so Month is chosen.
            if (span <= TimeSpan.FromDays(7))
            {
                ddlResolution.SelectedItem = AttributeHandler.GetDisplayName(Resolution.TradingPeriod);
            }
            else if (span <= TimeSpan.FromDays(90))
            {
                ddlResolution.SelectedItem = AttributeHandler.GetDisplayName(Resolution.Day);
            }
            else if (span <= TimeSpan.FromDays(500))
            {
                ddlResolution.SelectedItem = AttributeHandler.GetDisplayName(Resolution.Month);
            }
            else if (span <= TimeSpan.FromDays(365 * 3))
            {
                // Spans from 501 up to 1095 days (365 × 3) get Quarter; anything longer gets
                // CallendarYear.
                ddlResolution.SelectedItem = AttributeHandler.GetDisplayName(Resolution.Quarter);
            }
            else
            {
                // Like every branch here, this selects via SelectedItem, so the aggregation list
                // is rebuilt through ddlResolution_SelectedIndexChanged.
                ddlResolution.SelectedItem = AttributeHandler.GetDisplayName(Resolution.CallendarYear);
            }
        }
    }
}
