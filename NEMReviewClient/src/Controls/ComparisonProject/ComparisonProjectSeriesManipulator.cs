/*
 * Provides a collapsible panel where the user picks a comparison mode (years, months, weeks, days,
 * peak versus off-peak, or advanced) and turns that choice into a set of ComparisonSeriesBuilder
 * objects. SetSeriesBuilders receives the shared builder collection and takes its first item as
 * the prototype. It also works out which mode the existing builders fit and primes that mode's
 * selectors. CalculateRequestedSeries later empties the same collection, frees its colours and
 * refills it with new builders copied from the prototype, raising SeriesAdded for each. In
 * advanced mode a builder picked in the series editor is loaded into the date and mask controls,
 * whose change handlers write edits straight back to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRUtilities;
using NEM_Review_Client.NRDatabase;
using NEM_Review_Client.Workbook;
using NEM_Review_Client.Workbook.ComparisonGraph;

namespace NEM_Review_Client.Controls.ComparisonProject
{
    public partial class ComparisonProjectSeriesManipulator : UserControl, IExpandable
    {
        /// <summary>
        /// Starting values for the two sizes; COLLAPSEDSIZE is also the height the control takes
        /// when no comparison mode is checked.
        /// </summary>
        private const int COLLAPSEDSIZE = 55;
        private const int EXPANDEDSIZE = 175;

        /// <summary>
        /// Cleared every time the mode switch changes the control's height; outside code reads and
        /// sets it through SizingDone.
        /// </summary>
        private bool sizingDone = false;

        /// <summary>
        /// Builder picked in the series editor that the date and mask handlers write to; while it
        /// is null those handlers do nothing.
        /// </summary>
        private ComparisonSeriesBuilder workingSB = null;
        /// <summary>
        /// True only while secSeriesEditor_SeriesBuilderSelected copies a builder into the
        /// controls, so the change events those assignments raise do not write half-loaded values
        /// back into the same builder.
        /// </summary>
        private bool loadingSB = false;

        #region Constructor, Private Vars and Public Vars

        /// <summary>
        /// Starts at the constant, but each mode switch sets it to the expandedSize measured for
        /// the previous mode.
        /// </summary>
        private int collapsedSize = COLLAPSEDSIZE;
        private int expandedSize = EXPANDEDSIZE;
        private bool expanded = true;
        /// <summary>
        /// Suffix for the graph title, set by CalculateRequestedSeries; it is empty unless the
        /// chosen months share a month or a year, or a peak/off-peak graph uses DayOfWeek,
        /// MonthOfYear or TimeOfDay resolution.
        /// </summary>
        private string addToGraphName = "";

        public ComparisonProjectSeriesManipulator()
        {
            InitializeComponent();
            // Runs the mode-switch handler once so panel visibility and Height match whichever
            // radio button is checked after InitializeComponent; with none checked the control
            // drops to COLLAPSEDSIZE.
            CompareRadioButtons_CheckedChanged(this, new EventArgs());
        } 
        #endregion

        #region IExpandable Members

        [Browsable(false)]
        public int CollapsedSize
        {
            get
            {
                return collapsedSize;
            }
        }

        [Browsable(false)]
        public int ExpandedSize
        {
            get
            {
                return expandedSize;
            }
        }

        [Browsable(false)]
        public bool Expanded
        {
            get
            {
                return expanded;
            }
        }

        [Browsable(false)]
        public bool SizingDone
        {
            get
            {
                return sizingDone;
            }
            set
            {
                sizingDone = value;
            }
        }

        [Browsable(false)]
        public string AddToGraphName
        {
            get
            {
                return addToGraphName;
            }
            private set
            {
                addToGraphName = value;
            }
        }

        [Browsable(false)]
        public Resolution Resolution
        {
            get
            {
                // Advanced and day-on-day modes return fixed values; the other modes parse the
                // display name shown in their own resolution drop-down back to the enum. Throws if
                // no mode is checked, so a mode must be selected before this is read.
                if (rbAdvanced.Checked)
                    return Resolution.TradingPeriod;
                else if (rbCompareWeeks.Checked)
                    return (Resolution)AttributeHandler.GetEnumFromDisplayName((String)ddlWeeksResolution.SelectedItem, typeof(Resolution));
                else if (rbDayOnDay.Checked)
                    return Resolution.TimeOfDay;
                else if (rbMonthOnMonth.Checked)
                    return (Resolution)AttributeHandler.GetEnumFromDisplayName((String)ddlMonthsResolution.SelectedItem, typeof(Resolution));
                else if (rbPeakVsOffPeak.Checked)
                    return (Resolution)AttributeHandler.GetEnumFromDisplayName((String)ddlOffPeakResolution.SelectedItem, typeof(Resolution));
                else if (rbYearOnYear.Checked)
                    return (Resolution)AttributeHandler.GetEnumFromDisplayName((String)ddlYearsResolution.SelectedItem, typeof(Resolution));
                else
                    throw new InvalidOperationException("No radio button is selected");
            }
        }

        [Browsable(false)]
        public Aggregation Aggregation
        {
            get
            {
                // Mirrors Resolution, except that day-on-day reads its own aggregation drop-down
                // rather than returning a fixed value; advanced is always raw data.
                if (rbAdvanced.Checked)
                    return Aggregation.RawData;
                else if (rbCompareWeeks.Checked)
                    return (Aggregation)AttributeHandler.GetEnumFromDisplayName((String)ddlWeeksAggregation.SelectedItem, typeof(Aggregation));
                else if (rbDayOnDay.Checked)
                    return (Aggregation)AttributeHandler.GetEnumFromDisplayName((String)ddlDaysAggregation.SelectedItem, typeof(Aggregation));
                else if (rbMonthOnMonth.Checked)
                    return (Aggregation)AttributeHandler.GetEnumFromDisplayName((String)ddlMonthsAggregation.SelectedItem, typeof(Aggregation));
                else if (rbPeakVsOffPeak.Checked)
                    return (Aggregation)AttributeHandler.GetEnumFromDisplayName((String)ddlOffPeakAggregation.SelectedItem, typeof(Aggregation));
                else if (rbYearOnYear.Checked)
                    return (Aggregation)AttributeHandler.GetEnumFromDisplayName((String)ddlYearsAggregation.SelectedItem, typeof(Aggregation));
                else
                    throw new InvalidOperationException("No radio button is selected");
            }
        }

        private ColorManager _colorManager;

        public ColorManager ColorManager
        {
            get
            {
                // Created on first read when none has been supplied. CalculateRequestedSeries uses
                // the backing field directly, so a manager must exist through SetColorManager or
                // an earlier read of this property before it runs.
                if (_colorManager == null)
                {
                    _colorManager = new ColorManager();
                }
                return _colorManager;
            }
        }

        /// <summary>
        /// Replaces the manager that hands out and takes back series colours; passing null makes
        /// the next ColorManager read create a fresh one.
        /// </summary>
        public void SetColorManager(ColorManager newManager)
        {
            _colorManager = newManager;
        }

        /// <summary>
        /// Prototype whose GraphBuilder, DataSet and DefiningObjects every generated series copies;
        /// SetSeriesBuilders sets it to the first builder, or to null when the list is empty or its
        /// first item is not a ComparisonSeriesBuilder.
        /// </summary>
        internal ComparisonSeriesBuilder SeriesBuilder { get; set; }

        #endregion

        #region Form Helpers etc...

        /// <summary>
        /// Rebuilds the resolution choices offered by each mode and picks a default in each. The
        /// lists differ by mode: off-peak offers the most, including financial and calendar years,
        /// while the day list holds only TimeOfDay. Choosing a resolution refills the paired
        /// aggregation list, so these defaults also set the starting aggregations.
        /// </summary>
        private void fillResolutionsDropDowns()
        {
            ddlYearsResolution.Items.Clear();
            ddlWeeksResolution.Items.Clear();
            ddlMonthsResolution.Items.Clear();
            ddlOffPeakResolution.Items.Clear();

            #region Offpeak

            ddlOffPeakResolution.Items.Add(AttributeHandler.GetDisplayName(Resolution.Day));
            ddlOffPeakResolution.Items.Add(AttributeHandler.GetDisplayName(Resolution.DayOfWeek));
            ddlOffPeakResolution.Items.Add(AttributeHandler.GetDisplayName(Resolution.Month));
            ddlOffPeakResolution.Items.Add(AttributeHandler.GetDisplayName(Resolution.MonthOfYear));
            ddlOffPeakResolution.Items.Add(AttributeHandler.GetDisplayName(Resolution.Quarter));
            ddlOffPeakResolution.Items.Add(AttributeHandler.GetDisplayName(Resolution.TimeOfDay));
            ddlOffPeakResolution.Items.Add(AttributeHandler.GetDisplayName(Resolution.TradingPeriod));
            ddlOffPeakResolution.Items.Add(AttributeHandler.GetDisplayName(Resolution.Week));
            ddlOffPeakResolution.Items.Add(AttributeHandler.GetDisplayName(Resolution.FinancialYear));
            ddlOffPeakResolution.Items.Add(AttributeHandler.GetDisplayName(Resolution.CallendarYear));
            ddlOffPeakResolution.Items.Add(AttributeHandler.GetDisplayName(Resolution.Everything));

            ddlOffPeakResolution.SelectedItem = AttributeHandler.GetDisplayName(Resolution.TradingPeriod);

            #endregion

            #region Years

            ddlYearsResolution.Items.Add(AttributeHandler.GetDisplayName(Resolution.Day));
            ddlYearsResolution.Items.Add(AttributeHandler.GetDisplayName(Resolution.DayOfWeek));
            ddlYearsResolution.Items.Add(AttributeHandler.GetDisplayName(Resolution.Month));
            ddlYearsResolution.Items.Add(AttributeHandler.GetDisplayName(Resolution.MonthOfYear));
            ddlYearsResolution.Items.Add(AttributeHandler.GetDisplayName(Resolution.Quarter));
            ddlYearsResolution.Items.Add(AttributeHandler.GetDisplayName(Resolution.TimeOfDay));
            ddlYearsResolution.Items.Add(AttributeHandler.GetDisplayName(Resolution.TradingPeriod));
            ddlYearsResolution.Items.Add(AttributeHandler.GetDisplayName(Resolution.Week));
            ddlYearsResolution.Items.Add(AttributeHandler.GetDisplayName(Resolution.Everything));

            ddlYearsResolution.SelectedItem = AttributeHandler.GetDisplayName(Resolution.MonthOfYear);

            #endregion

            #region Months

            ddlMonthsResolution.Items.Add(AttributeHandler.GetDisplayName(Resolution.Day));
            ddlMonthsResolution.Items.Add(AttributeHandler.GetDisplayName(Resolution.DayOfWeek));
            ddlMonthsResolution.Items.Add(AttributeHandler.GetDisplayName(Resolution.TimeOfDay));
            ddlMonthsResolution.Items.Add(AttributeHandler.GetDisplayName(Resolution.TradingPeriod));
            ddlMonthsResolution.Items.Add(AttributeHandler.GetDisplayName(Resolution.Week));
            ddlMonthsResolution.Items.Add(AttributeHandler.GetDisplayName(Resolution.Everything));

            ddlMonthsResolution.SelectedItem = AttributeHandler.GetDisplayName(Resolution.Day);

            #endregion

            #region Weeks

            ddlWeeksResolution.Items.Add(AttributeHandler.GetDisplayName(Resolution.Day));
            ddlWeeksResolution.Items.Add(AttributeHandler.GetDisplayName(Resolution.DayOfWeek));
            ddlWeeksResolution.Items.Add(AttributeHandler.GetDisplayName(Resolution.TimeOfDay));
            ddlWeeksResolution.Items.Add(AttributeHandler.GetDisplayName(Resolution.TradingPeriod));
            ddlWeeksResolution.Items.Add(AttributeHandler.GetDisplayName(Resolution.Everything));

            ddlWeeksResolution.SelectedItem = AttributeHandler.GetDisplayName(Resolution.DayOfWeek);

            #endregion 

            #region Days

            ddlDaysResolution.Items.Add(AttributeHandler.GetDisplayName(Resolution.TimeOfDay));
            ddlDaysResolution.SelectedItem = AttributeHandler.GetDisplayName(Resolution.TimeOfDay);

            #endregion 
        }

        /// <summary>
        /// Lists, by display name, the aggregations AttributeHandler allows for res. It preselects
        /// RawData when res is TradingPeriod and Mean for any other resolution.
        /// </summary>
        private void FillAggregations(ComboBox dropDown, Resolution res)
        {
            dropDown.Items.Clear();

            Aggregation[] aggs = AttributeHandler.GetValidAggregationsForResolution(res);
            foreach (Aggregation aggregation in aggs)
            {
                dropDown.Items.Add(AttributeHandler.GetDisplayName(aggregation));
            }

            if (res == Resolution.TradingPeriod)
                dropDown.SelectedItem = AttributeHandler.GetDisplayName(Aggregation.RawData);
            else
                dropDown.SelectedItem = AttributeHandler.GetDisplayName(Aggregation.Mean);
        }

        /// <summary>
        /// Parses the selected resolution's display name back to the enum and refills the
        /// aggregation list for it. At TradingPeriod the list is locked, because FillAggregations
        /// has already chosen RawData there.
        /// </summary>
        private void ConfigureAggregationDropDown(ComboBox resolution, ComboBox aggregation)
        {
            Resolution res = (Resolution)AttributeHandler.GetEnumFromDisplayName((String)resolution.SelectedItem, typeof(Resolution));

            FillAggregations(aggregation, res);
            if (res == Resolution.TradingPeriod)
                aggregation.Enabled = false;
            else
                aggregation.Enabled = true;
        }

        /// <summary>
        /// A list-based mode is valid once its selector holds at least one entry. Peak versus
        /// off-peak and advanced need nothing more, and having no mode checked counts as invalid;
        /// GetInvalidErrorMessage turns the result into text.
        /// </summary>
        private bool IsValid()
        {
            if (rbYearOnYear.Checked)
            {
                if (ysYears.SelectedYears.Count <= 0)
                    return false;
                return true;
            }
            else if (rbPeakVsOffPeak.Checked)
            {
                return true;
            }
            else if (rbMonthOnMonth.Checked)
            {
                if (msMonths.SelectedMonths.Count <= 0)
                    return false;
                return true;
            }
            else if (rbDayOnDay.Checked)
            {
                if (dsDays.SelectedDays.Count <= 0)
                    return false;
                return true;
            }
            else if (rbCompareWeeks.Checked)
            {
                if (wsWeeks.SelectedWeeks.Count <= 0)
                    return false;
                return true;
            }
            else if (rbAdvanced.Checked)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Longer spans get a coarser off-peak resolution, and each bound is inclusive. For example
        /// 7 days gives TradingPeriod, 30 gives Day, 400 gives Month, 700 gives Quarter because it
        /// lies between 500 and 1095, and 1200 gives FinancialYear.
        /// </summary>
        public void SetOffPeakResolutionAccordingToTimeSpan(TimeSpan span)
        {
            if (span <= TimeSpan.FromDays(7))
                ddlOffPeakResolution.SelectedItem = AttributeHandler.GetDisplayName(Resolution.TradingPeriod);
            else if (span <= TimeSpan.FromDays(90))
                ddlOffPeakResolution.SelectedItem = AttributeHandler.GetDisplayName(Resolution.Day);
            else if (span <= TimeSpan.FromDays(500))
                ddlOffPeakResolution.SelectedItem = AttributeHandler.GetDisplayName(Resolution.Month);
            else if (span <= TimeSpan.FromDays(365 * 3))
                ddlOffPeakResolution.SelectedItem = AttributeHandler.GetDisplayName(Resolution.Quarter);
            else
                ddlOffPeakResolution.SelectedItem = AttributeHandler.GetDisplayName(Resolution.FinancialYear);
        }

        /// <summary>
        /// Shows only the checked mode's panel and records that panel's Bottom as expandedSize. The
        /// control's Height then becomes that value plus the mode selector's height. Layout is
        /// suspended around the changes so the control is not re-laid out after every visibility
        /// change.
        /// </summary>
        private void CompareRadioButtons_CheckedChanged(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            SuspendLayout();

            // The previous expanded size becomes the collapsed size before the new mode's size is
            // measured.
            collapsedSize = expandedSize;

            if (rbYearOnYear.Checked)
            {
                pnlDayOnDay.Visible = false;
                pnlYearOnYear.Visible = true;
                pnlMonthOnMonth.Visible = false;
                pnlWeekOnWeek.Visible = false;
                pnlPeakVsOffPeak.Visible = false;
                pnlAdvancedOptions.Visible = false;

                expandedSize = pnlYearOnYear.Bottom;
                expanded = true;
            }
            else if (rbMonthOnMonth.Checked)
            {
                pnlDayOnDay.Visible = false;
                pnlYearOnYear.Visible = false;
                pnlMonthOnMonth.Visible = true;
                pnlWeekOnWeek.Visible = false;
                pnlPeakVsOffPeak.Visible = false;
                pnlAdvancedOptions.Visible = false;

                //This is kind of convoluted because the MonthSelector is Docked, so I can't adjust it's height until it's
                //parent's layout has been set. See this is different from the others where I can use auto-sizing.
                int pos = tlpMonthsLayout.GetCellPosition(gbMonthsSelector).Row;
                // The row gets the month grid's required height plus 40, and the panel adds 90 for
                // its other content. For example, a grid needing 120 gives a 160 row and a 250
                // panel.
                int h = msMonths.RequiredHeight + 40;
                tlpMonthsLayout.RowStyles[pos].Height = h;
                pnlMonthOnMonth.Height = h + 90;

                // Entering this mode always replaces the Day default that fillResolutionsDropDowns
                // set.
                ddlMonthsResolution.SelectedItem = AttributeHandler.GetDisplayName(Resolution.DayOfWeek);

                expandedSize = pnlMonthOnMonth.Bottom;
                expanded = true;
            }
            else if (rbCompareWeeks.Checked)
            {
                pnlDayOnDay.Visible = false;
                pnlWeekOnWeek.Visible = true;
                pnlYearOnYear.Visible = false;
                pnlMonthOnMonth.Visible = false;
                pnlPeakVsOffPeak.Visible = false;
                pnlAdvancedOptions.Visible = false;

                expandedSize = pnlWeekOnWeek.Bottom;
                expanded = true;
            }

            else if (rbDayOnDay.Checked)
            {
                pnlDayOnDay.Visible = true;
                pnlWeekOnWeek.Visible = false;
                pnlYearOnYear.Visible = false;
                pnlMonthOnMonth.Visible = false;
                pnlPeakVsOffPeak.Visible = false;
                pnlAdvancedOptions.Visible = false;
                // The day resolution list only ever holds TimeOfDay, and Resolution returns
                // TimeOfDay for this mode anyway, so the box is shown but locked.
                ddlDaysResolution.Enabled = false;


                expandedSize = pnlDayOnDay.Bottom;
                expanded = true;
            }
            else if (rbPeakVsOffPeak.Checked)
            {
                pnlDayOnDay.Visible = false;
                pnlWeekOnWeek.Visible = false;
                pnlYearOnYear.Visible = false;
                pnlMonthOnMonth.Visible = false;
                pnlPeakVsOffPeak.Visible = true;
                pnlAdvancedOptions.Visible = false;

                // Each time this mode is entered, its picker, aggregation and resolution are
                // reset. Choosing Day refills the aggregation list, whose default for any
                // resolution but TradingPeriod is Mean, so the aggregation ends as Mean either
                // way.
                nardOffPeakDatesPicker.DateRangeType = DateRangeType.Days;
                ddlOffPeakAggregation.SelectedItem = AttributeHandler.GetDisplayName(Aggregation.Mean);
                ddlOffPeakResolution.SelectedItem = AttributeHandler.GetDisplayName(Resolution.Day);

                expandedSize = pnlPeakVsOffPeak.Bottom;
                expanded = true;
            }
            else if (rbAdvanced.Checked)
            {
                pnlDayOnDay.Visible = false;
                pnlWeekOnWeek.Visible = false;
                pnlYearOnYear.Visible = false;
                pnlMonthOnMonth.Visible = false;
                pnlPeakVsOffPeak.Visible = false;
                pnlAdvancedOptions.Visible = true;

                expandedSize = pnlAdvancedOptions.Bottom;
                expanded = true;
            }
            else //no radio button checked!
            {
                // With no mode checked, the control falls back to the fixed collapsed height and
                // reports itself as not expanded.
                collapsedSize = COLLAPSEDSIZE;
                pnlYearOnYear.Visible = false;
                expanded = false;
            }

            // Signals through SizingDone that the size has changed since the last sizing pass.
            sizingDone = false;

            if (expanded)
            {
                // The expanded height is the shown panel's Bottom plus the height of the mode
                // selector strip.
                Height = expandedSize + pnlPeriodTypeSelector.Height;
            }
            else
            {
                Height = COLLAPSEDSIZE;
            }

            ResumeLayout();
            Cursor = Cursors.Default;
        }
        #endregion

        #region Event Handling Code
        /// <summary>
        /// A null builder clears workingSB and disables the date and mask groups. Any other builder
        /// has its dates, range type, relative units, day, month and holiday masks, time window and
        /// negation copied into the controls.
        /// </summary>
        private void secSeriesEditor_SeriesBuilderSelected(object sender, SeriesBuilderSelectedEventArgs e)
        {
            if (e.SeriesBuilder == null)
            {
                workingSB = null;
                gbSeriesDates.Enabled = false;
                gbSeriesDateMask.Enabled = false;
            }
            else
            {
                // Set before any control is touched, since each assignment below can raise a
                // change event whose handler would otherwise copy a partial state back into
                // workingSB.
                loadingSB = true;
                // The cast throws if the editor passes any SeriesBuilder that is not a
                // ComparisonSeriesBuilder.
                workingSB = (ComparisonSeriesBuilder)e.SeriesBuilder;

                nardSeriesDatesPicker.DateRangeType = e.SeriesBuilder.DateRangeType;
                nardSeriesDatesPicker.RelativeUnits = e.SeriesBuilder.RelativeUnits;
                nardSeriesDatesPicker.DateRange = new DateRange(e.SeriesBuilder.StartDateTime, e.SeriesBuilder.EndDateTime);
                adecSeriesDays.SelectedDays = e.SeriesBuilder.DaysMask;
                adecSeriesDays.SelectedHolidays = e.SeriesBuilder.PublicHolidaysTreatment;
                adecSeriesDays.SelectedMonths = e.SeriesBuilder.MonthsMask;
                TimeRange t = new TimeRange();
                t.EndTime = e.SeriesBuilder.EndTime;
                t.StartTime = e.SeriesBuilder.StartTime;
                adecSeriesDays.SelectedTimes = t;
                adecSeriesDays.NegateMask = e.SeriesBuilder.NegateMasks;

                // Cleared only after every field is loaded, and the groups are enabled only after
                // that.
                loadingSB = false;
                gbSeriesDateMask.Enabled = true;
                gbSeriesDates.Enabled = true;
            }
        }

        private void nardSeriesDates_DateRangeChanged(object sender, EventArgs e)
        {
            // Copies the picker's whole state into the selected builder, including the range type
            // and relative units along with the dates.
            if (workingSB != null)
            {
                if (!loadingSB)
                {
                    workingSB.StartDateTime = nardSeriesDatesPicker.DateRange.StartDate;
                    workingSB.EndDateTime = nardSeriesDatesPicker.DateRange.EndDate;
                    workingSB.DateRangeType = nardSeriesDatesPicker.DateRangeType;
                    workingSB.RelativeUnits = nardSeriesDatesPicker.RelativeUnits;
                }
            }
        }

        /// <summary>
        /// This handler and the mask handlers below share one rule: copy only the changed field
        /// from the control to workingSB, and only when a builder is selected and not being loaded.
        /// </summary>
        private void adecSeriesDays_PublicHolidaysChanged(object sender, PublicHolidaysTreatmentChangedEventArgs e)
        {
            if (workingSB != null)
            {
                if (!loadingSB)
                {
                    workingSB.PublicHolidaysTreatment = adecSeriesDays.SelectedHolidays;
                }
            }
        }

        private void adecSeriesDays_SelectedTimesChanged(object sender, SelectedTimesChangedEventArgs e)
        {
            if (workingSB != null)
            {
                if (!loadingSB)
                {
                    // Start and end come from a single TimeRange read, so both halves are written
                    // together.
                    TimeRange t = adecSeriesDays.SelectedTimes;
                    workingSB.StartTime = t.StartTime;
                    workingSB.EndTime = t.EndTime;
                }
            }
        }

        private void adecSeriesDays_DaysChanged(object sender, DaysMaskChangedEventArgs e)
        {
            if (workingSB != null)
            {
                if (!loadingSB)
                {
                    workingSB.DaysMask = adecSeriesDays.SelectedDays;
                }
            }
        }

        private void adecSeriesDays_MonthsChanged(object sender, MonthsMaskChangedEventArgs e)
        {
            if (workingSB != null)
            {
                if (!loadingSB)
                {
                    workingSB.MonthsMask = adecSeriesDays.SelectedMonths;
                }
            }
        }

        private void adecSeriesDays_NegationChanged(object sender, EventArgs e)
        {
            if (workingSB != null)
            {
                if (!loadingSB)
                {
                    workingSB.NegateMasks = adecSeriesDays.NegateMask;
                }
            }
        }

        private void ddlYearsResolution_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each resolution handler refills the aggregation list paired with its own drop-down;
            // the type check skips any sender that is not a ComboBox.
            if (sender is ComboBox)
            {
                ComboBox aggregation = ddlYearsAggregation;
                ComboBox resolution = (ComboBox)sender;
                ConfigureAggregationDropDown(resolution, aggregation);
            }
        }

        private void ddlMonthsResolution_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender is ComboBox)
            {
                ComboBox aggregation = ddlMonthsAggregation;
                ComboBox resolution = (ComboBox)sender;
                ConfigureAggregationDropDown(resolution, aggregation);
            }
        }

        private void ddlOffPeakResolution_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender is ComboBox)
            {
                ComboBox aggregation = ddlOffPeakAggregation;
                ComboBox resolution = (ComboBox)sender;
                ConfigureAggregationDropDown(resolution, aggregation);
            }
        }

        private void ddlWeeksResolution_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender is ComboBox)
            {
                ComboBox aggregation = ddlWeeksAggregation;
                ComboBox resolution = (ComboBox)sender;
                ConfigureAggregationDropDown(resolution, aggregation);
            }
        }

        private void ddlDaysResolution_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender is ComboBox)
            {
                ComboBox aggregation = ddlDaysAggregation;
                ComboBox resolution = (ComboBox)sender;
                ConfigureAggregationDropDown(resolution, aggregation);
            }
        }

        #endregion
        #region different SeriesFillers
        /// <summary>
        /// The collection is shared with the series editor and with the caller of
        /// SetSeriesBuilders. CalculateRequestedSeries empties and refills this same object rather
        /// than replacing it.
        /// </summary>
        private SeriesBuilderCollection _seriesBuilders;

        /// <summary>
        /// Takes the collection, sets the prototype and default drop-downs, and works out which
        /// comparison mode every builder fits. It then checks that mode, loads its selectors and
        /// passes the same collection to the series editor. An empty collection leaves the
        /// prototype null and no mode chosen.
        /// </summary>
        public void SetSeriesBuilders(SeriesBuilderCollection newSeriesBuilders)
        {
            _seriesBuilders = newSeriesBuilders;

            SeriesBuilder = newSeriesBuilders.Count > 0 ? newSeriesBuilders[0] as ComparisonSeriesBuilder : null;
            fillResolutionsDropDowns();

            if (newSeriesBuilders.Count > 0)
            {
                // Each mode flag starts true and is cleared by any builder that breaks its
                // pattern, so a mode is picked only when every builder fits it. isPeak and
                // isOffpeak instead start false and are set by any matching builder.
                bool isYearOnYear = true;
                bool isMonthOnMonth = true;
                bool isCompareWeeks = true;
                bool isDayOnDay = true;
                bool isPeakTimes = true;
                bool isPeak = false, isOffpeak = false;

                

                // The foreach cast throws InvalidCastException if any item is not a
                // ComparisonSeriesBuilder.
                foreach (ComparisonSeriesBuilder c in newSeriesBuilders)
                {
                    // Year pattern: 1 January to 31 December of one year, which is what
                    // CalculateRequestedSeries writes for a year that starts in January.
                    if (c.StartDateTime.Month != 1 || c.StartDateTime.Day != 1 || c.EndDateTime.Month != 12 || c.EndDateTime.Day != 31 ||
                        c.EndDateTime.Year != c.StartDateTime.Year)
                    {
                        isYearOnYear = false;
                    }

                    // Month pattern: from the 1st to the last day of the same month, where
                    // DaysInMonth gives 29 for February in a leap year.
                    if (c.StartDateTime.Day != 1 || c.EndDateTime.Day != DateTime.DaysInMonth(c.EndDateTime.Year, c.EndDateTime.Month) ||
                        c.EndDateTime.Month != c.StartDateTime.Month)
                    {
                        isMonthOnMonth = false;
                    }

                    // Week pattern: the end is exactly six days after the start, or the end is
                    // DatabaseController.MostRecentDate.
                    if (c.EndDateTime != c.StartDateTime.AddDays(6) && c.EndDateTime != DatabaseController.MostRecentDate)
                        isCompareWeeks = false;

                    if (c.StartDateTime != c.EndDateTime)
                        isDayOnDay = false;

                    // CalculateRequestedSeries writes a 00:30 to 00:00 time window for year,
                    // month, week and day series. Any other window rules all four of those modes
                    // out.
                    if (c.StartTime.TimeOfDay != TimeSpan.FromMinutes(30) || c.EndTime.TimeOfDay != TimeSpan.FromMinutes(0))
                        isPeakTimes = false;

                    // A window of 570 to 1020 minutes, that is 09:30 to 17:00, marks a builder as
                    // peak, or as off-peak when its masks are negated.
                    if (c.StartTime.TimeOfDay == TimeSpan.FromMinutes(570) && c.EndTime.TimeOfDay == TimeSpan.FromMinutes(1020))
                    {
                        if (c.NegateMasks)
                            isOffpeak = true;
                        else
                            isPeak = true;
                    }
                }

                // Modes are tested in this order, so the first pattern that fits wins. Each
                // builder's start date is then re-selected in that mode's selector.
                if (isYearOnYear && isPeakTimes)
                {
                    rbYearOnYear.Checked = true;
                    foreach (ComparisonSeriesBuilder c in newSeriesBuilders)
                    {
                        ysYears.SelectYear(c.StartDateTime);
                    }
                    // Resolution and aggregation come from the first builder only, and are applied
                    // to every series. The resolution goes first, as choosing it refills the
                    // aggregation list with its default.
                    ddlYearsResolution.SelectedItem = AttributeHandler.GetDisplayName(newSeriesBuilders[0].Resolution);
                    ddlYearsAggregation.SelectedItem = AttributeHandler.GetDisplayName(newSeriesBuilders[0].Aggregation);
                }
                else if (isMonthOnMonth && isPeakTimes)
                {
                    rbMonthOnMonth.Checked = true;
                    foreach (ComparisonSeriesBuilder c in newSeriesBuilders)
                    {
                        msMonths.SelectMonth(c.StartDateTime.Year, c.StartDateTime.Month);
                    }
                    ddlMonthsResolution.SelectedItem = AttributeHandler.GetDisplayName(newSeriesBuilders[0].Resolution);
                    ddlMonthsAggregation.SelectedItem = AttributeHandler.GetDisplayName(newSeriesBuilders[0].Aggregation);
                }
                else if (isCompareWeeks && isPeakTimes)
                {
                    rbCompareWeeks.Checked = true;
                    foreach (ComparisonSeriesBuilder c in newSeriesBuilders)
                    {
                        wsWeeks.SelectWeek(c.StartDateTime, c.EndDateTime);
                    }
                    ddlWeeksResolution.SelectedItem = AttributeHandler.GetDisplayName(newSeriesBuilders[0].Resolution);
                    ddlWeeksAggregation.SelectedItem = AttributeHandler.GetDisplayName(newSeriesBuilders[0].Aggregation);
                }
                else if (isDayOnDay && isPeakTimes)
                {
                    // Only the days are restored here; the day resolution and aggregation keep the
                    // defaults set by fillResolutionsDropDowns.
                    rbDayOnDay.Checked = true;
                    foreach (ComparisonSeriesBuilder c in newSeriesBuilders)
                    {
                        dsDays.SelectDay(c.StartDateTime);
                    }
                }
                else if (isPeak && isOffpeak && newSeriesBuilders.Count == 2)
                {
                    rbPeakVsOffPeak.Checked = true;
                    nardOffPeakDatesPicker.DateRangeType = newSeriesBuilders[0].DateRangeType;
                    nardOffPeakDatesPicker.RelativeUnits = newSeriesBuilders[0].RelativeUnits;
                    nardOffPeakDatesPicker.DateRange = new DateRange(newSeriesBuilders[0].StartDateTime, newSeriesBuilders[0].EndDateTime);
                    ddlOffPeakResolution.SelectedItem = AttributeHandler.GetDisplayName(newSeriesBuilders[0].Resolution);
                    ddlOffPeakAggregation.SelectedItem = AttributeHandler.GetDisplayName(newSeriesBuilders[0].Aggregation);
                }
                else
                {
                    // Anything else, including builders with their own time windows or mixed
                    // periods, is left for hand editing in advanced mode.
                    rbAdvanced.Checked = true;
                }
            }

            // The editor receives the collection whatever mode was found, including when the
            // collection is empty.
            secSeriesEditor.SetSeriesBuilders(newSeriesBuilders);
            secSeriesEditor.RefreshAllSeries();
        }

        /// <summary>
        /// Rebuilds the shared collection from the checked mode. Old colours are released and the
        /// collection cleared, then one new builder is added per selected year, month, week or day,
        /// or a peak and off-peak pair; each is announced through SeriesAdded. Advanced mode
        /// returns first and keeps the hand-edited builders, and a null prototype leaves the
        /// collection empty.
        /// </summary>
        public void CalculateRequestedSeries()
        {
            if (rbAdvanced.Checked)
                return;

            // Colours are released before Clear, while the old builders can still be reached.
            foreach (SeriesBuilder s in _seriesBuilders)
            {
                _colorManager.ReleaseColour(s.Color);
            }

            _seriesBuilders.Clear();

            if (SeriesBuilder == null)
                return;

            // Every new builder copies the prototype's graph builder and data set and gets its own
            // clone of DefiningObjects, so changing one series' objects does not touch another's.
            ComparisonSeriesBuilder protoSB = SeriesBuilder;
            // Reset so a suffix from an earlier call does not carry over; only the month and peak
            // branches set it again.
            AddToGraphName = "";

            if (rbYearOnYear.Checked)
            {
                List<DateTime> years = ysYears.SelectedYears;
                foreach (DateTime year in years)
                {
                    // A year ends one day before the same date a year later. One starting 1
                    // January ends 31 December and is named by its year alone; one starting 1 July
                    // ends 30 June of the next year and is named with both years.
                    DateTime endDate = year.AddYears(1).AddDays(-1);
                    ComparisonSeriesBuilder csb = new ComparisonSeriesBuilder(protoSB.GraphBuilder);
                    csb.Resolution = this.Resolution;
                    csb.Aggregation = this.Aggregation;
                    csb.Color = _colorManager.GetNextColour();
                    csb.DataSet = protoSB.DataSet;
                    csb.DaysMask = Days.All;
                    csb.DefiningObjects = (DatabaseEntity)protoSB.DefiningObjects.Clone();
                    csb.EndDateTime = endDate;
                    // Only the time of day matters in these fixed-date values. The 00:30 to 00:00
                    // window is what SetSeriesBuilders looks for to recognise these modes again.
                    csb.EndTime = new DateTime(2000, 1, 1, 0, 0, 0);
                    csb.MonthsMask = Months.All;
                    csb.Name = year.Month == 1 ? year.ToString("yyyy") : year.ToString("yyyy") + " - " + endDate.ToString("yyyy");
                    csb.NegateMasks = false;
                    csb.PublicHolidaysTreatment = PublicHoliday.Leave;
                    csb.DateRangeType = DateRangeType.Static;
                    csb.StartDateTime = year;
                    csb.StartTime = new DateTime(2000, 1, 1, 0, 30, 0);
                    csb.Type = GraphTypes.Line;

                    _seriesBuilders.Add(csb);
                    doSeriesSelected(new NewSeriesEventArgs(csb));
                }
            }
            else if (rbMonthOnMonth.Checked)
            {
                List<DateTime> months = msMonths.SelectedMonths;

                // A first pass checks whether all chosen months share a month of the year or a
                // calendar year; the first month seeds both tests.
                bool isAllFromTheSameYear = true;
                bool isAllFromTheSameMonth = true;

                int testmonth = -1;
                int testyear = -1;

                foreach (DateTime month in months)
                {
                    if (testmonth == -1)
                    {
                        testmonth = month.Month;
                        testyear = month.Year;
                    }
                    else
                    {
                        if (testmonth != month.Month)
                            isAllFromTheSameMonth = false;
                        if (testyear != month.Year)
                            isAllFromTheSameYear = false;
                    }
                }


                foreach (DateTime month in months)
                {
                    // Ends on the month's last day, found as one month on minus one day, which
                    // covers months of 28 to 31 days.
                    DateTime endDate = month.AddMonths(1).AddDays(-1);
                    ComparisonSeriesBuilder csb = new ComparisonSeriesBuilder(protoSB.GraphBuilder);
                    csb.Resolution = this.Resolution;
                    csb.Aggregation = this.Aggregation;
                    csb.Color = _colorManager.GetNextColour();
                    csb.DataSet = protoSB.DataSet;
                    csb.DaysMask = Days.All;
                    csb.DefiningObjects = (DatabaseEntity)protoSB.DefiningObjects.Clone();
                    csb.EndDateTime = endDate;
                    csb.EndTime = new DateTime(2000, 1, 1, 0, 0, 0);
                    csb.MonthsMask = Months.All;
                    csb.NegateMasks = false;
                    csb.PublicHolidaysTreatment = PublicHoliday.Leave;
                    csb.DateRangeType = DateRangeType.Static;
                    csb.StartDateTime = month;
                    csb.StartTime = new DateTime(2000, 1, 1, 0, 30, 0);
                    csb.Type = GraphTypes.Line;

                    // Names drop whatever the series share: the same month across years gives the
                    // year alone, and the same year across months gives the month name. Otherwise
                    // the full month and year is used, including for a single selected month,
                    // where both flags stay true.
                    if (isAllFromTheSameMonth && !isAllFromTheSameYear)
                        csb.Name = month.Year.ToString();
                    else if (isAllFromTheSameYear && !isAllFromTheSameMonth)
                        csb.Name = month.ToString("MMMM");
                    else
                        csb.Name = month.ToString("MMMM yyyy");

                    _seriesBuilders.Add(csb);
                    doSeriesSelected(new NewSeriesEventArgs(csb));
                }

                // The shared part moves into the graph title instead, as the month name or the
                // year in brackets.
                if (isAllFromTheSameMonth && !isAllFromTheSameYear)
                    AddToGraphName = months[0].ToString("(MMMM)");
                else if (isAllFromTheSameYear && !isAllFromTheSameMonth)
                    AddToGraphName = months[0].ToString("(yyyy)");
                else
                    addToGraphName = "";
            }
            else if (rbCompareWeeks.Checked)
            {
                List<DateTime> weeks = wsWeeks.SelectedWeeks;
                foreach (DateTime week in weeks)
                {
                    // A week runs seven days, from the start through start plus six, matching the
                    // week test in SetSeriesBuilders.
                    DateTime endDate = week.AddDays(6);
                    ComparisonSeriesBuilder csb = new ComparisonSeriesBuilder(protoSB.GraphBuilder);
                    csb.Resolution = this.Resolution;
                    csb.Aggregation = this.Aggregation;
                    csb.Color = _colorManager.GetNextColour();
                    csb.DataSet = protoSB.DataSet;
                    csb.DaysMask = Days.All;
                    csb.DefiningObjects = (DatabaseEntity)protoSB.DefiningObjects.Clone();
                    csb.EndDateTime = endDate;
                    csb.EndTime = new DateTime(2000, 1, 1, 0, 0, 0);
                    csb.MonthsMask = Months.All;
                    csb.Name = week.ToShortDateString() + " - " + endDate.ToShortDateString();
                    csb.NegateMasks = false;
                    csb.PublicHolidaysTreatment = PublicHoliday.Leave;
                    csb.DateRangeType = DateRangeType.Static;
                    csb.StartDateTime = week;
                    csb.StartTime = new DateTime(2000, 1, 1, 0, 30, 0);
                    csb.Type = GraphTypes.Line;
                    _seriesBuilders.Add(csb);
                    doSeriesSelected(new NewSeriesEventArgs(csb));
                }
            }
            else if (rbDayOnDay.Checked)
            {
                List<DateTime> days = dsDays.SelectedDays;
                foreach (DateTime day in days)
                {
                    // A day series starts and ends on the same date, which is what the day test in
                    // SetSeriesBuilders checks.
                    ComparisonSeriesBuilder csb = new ComparisonSeriesBuilder(protoSB.GraphBuilder);
                    csb.Resolution = this.Resolution;
                    csb.Aggregation = this.Aggregation;
                    csb.Color = _colorManager.GetNextColour();
                    csb.DataSet = protoSB.DataSet;
                    csb.DaysMask = Days.All;
                    csb.DefiningObjects = (DatabaseEntity)protoSB.DefiningObjects.Clone();
                    csb.EndDateTime = day;
                    csb.EndTime = new DateTime(2000, 1, 1, 0, 0, 0);
                    csb.MonthsMask = Months.All;
                    csb.Name = day.ToShortDateString();
                    csb.NegateMasks = false;
                    csb.PublicHolidaysTreatment = PublicHoliday.Leave;
                    csb.DateRangeType = DateRangeType.Static;
                    csb.StartDateTime = day;
                    csb.StartTime = new DateTime(2000, 1, 1, 0, 30, 0);
                    csb.Type = GraphTypes.Line;

                    _seriesBuilders.Add(csb);
                    doSeriesSelected(new NewSeriesEventArgs(csb));
                }
            }
            else if (rbPeakVsOffPeak.Checked)
            {
                // The peak and off-peak series share the picker's range, range type and relative
                // units. They differ only in the day, month, time, holiday and negation settings
                // taken from DateTimeFilterDefinition.
                ComparisonSeriesBuilder csb1 = new ComparisonSeriesBuilder(protoSB.GraphBuilder);
                csb1.Resolution = this.Resolution;
                csb1.Aggregation = this.Aggregation;
                csb1.Color = _colorManager.GetNextColour();
                csb1.DataSet = protoSB.DataSet;
                csb1.DaysMask = DateTimeFilterDefinition.PEAK.DAYS;
                csb1.DefiningObjects = (DatabaseEntity)protoSB.DefiningObjects.Clone();
                csb1.EndDateTime = nardOffPeakDatesPicker.DateRange.EndDate;
                csb1.EndTime = DateTimeFilterDefinition.PEAK.END_TIME;
                csb1.MonthsMask = DateTimeFilterDefinition.PEAK.MONTHS;
                csb1.Name = "Peak";
                csb1.NegateMasks = DateTimeFilterDefinition.PEAK.NEGATE_MASK;
                csb1.PublicHolidaysTreatment = DateTimeFilterDefinition.PEAK.PUBLIC_HOLIDAY;
                csb1.DateRangeType = nardOffPeakDatesPicker.DateRangeType;
                csb1.RelativeUnits = nardOffPeakDatesPicker.RelativeUnits;
                csb1.StartDateTime = nardOffPeakDatesPicker.DateRange.StartDate;
                csb1.StartTime = DateTimeFilterDefinition.PEAK.START_TIME;
                csb1.Type = GraphTypes.Line;

                _seriesBuilders.Add(csb1);
                doSeriesSelected(new NewSeriesEventArgs(csb1));

                ComparisonSeriesBuilder csb2 = new ComparisonSeriesBuilder(protoSB.GraphBuilder);
                csb2.Resolution = this.Resolution;
                csb2.Aggregation = this.Aggregation;
                csb2.Color = _colorManager.GetNextColour();
                csb2.DataSet = protoSB.DataSet;
                csb2.DaysMask = DateTimeFilterDefinition.OFFPEAK.DAYS;
                csb2.DefiningObjects = (DatabaseEntity)protoSB.DefiningObjects.Clone();
                csb2.EndDateTime = nardOffPeakDatesPicker.DateRange.EndDate;
                csb2.EndTime = DateTimeFilterDefinition.OFFPEAK.END_TIME;
                csb2.MonthsMask = DateTimeFilterDefinition.OFFPEAK.MONTHS;
                csb2.Name = "Off Peak";
                csb2.NegateMasks = DateTimeFilterDefinition.OFFPEAK.NEGATE_MASK;
                csb2.PublicHolidaysTreatment = DateTimeFilterDefinition.OFFPEAK.PUBLIC_HOLIDAY;
                csb2.DateRangeType = nardOffPeakDatesPicker.DateRangeType;
                csb2.RelativeUnits = nardOffPeakDatesPicker.RelativeUnits;
                csb2.StartDateTime = nardOffPeakDatesPicker.DateRange.StartDate;
                csb2.StartTime = DateTimeFilterDefinition.OFFPEAK.START_TIME;
                csb2.Type = GraphTypes.Line;

                _seriesBuilders.Add(csb2);
                doSeriesSelected(new NewSeriesEventArgs(csb2));

                // Only for these three resolutions is the picker's date range added to the graph
                // title.
                if (Resolution == Resolution.DayOfWeek || Resolution == Resolution.MonthOfYear || Resolution == Resolution.TimeOfDay)
                {
                    AddToGraphName = "(" + nardOffPeakDatesPicker.DateRange.ToString() + ")";
                }
            }
        }
        #endregion
        #region ValidityChecker

        /// <summary>
        /// Returns an empty string when IsValid passes. Otherwise it returns a message for the
        /// checked mode, or a general one when no mode is checked.
        /// </summary>
        public string GetInvalidErrorMessage()
        {
            bool flag = IsValid();

            if (rbYearOnYear.Checked && !flag)
                return "Please make sure that you have some Years selected to Compare.";
            else if (rbPeakVsOffPeak.Checked && !flag)
                return "Please check the settings on the Peak vs Offpeak option you have selected.";
            else if (rbMonthOnMonth.Checked && !flag)
                return "Please make sure that you have some Months selected to Compare.";
            else if (rbDayOnDay.Checked && !flag)
                return "Please make sure that you have some Days selected to Compare.";
            else if (rbCompareWeeks.Checked && !flag)
                return "Please make sure that you have some Weeks selected to Compare.";
            else if (rbAdvanced.Checked && !flag)
                return "Please check the settings on the Advanced option you have selected.";
            else if (!flag)
                return "Something is awry. Check your Comparison Details";
            else
                return string.Empty;
        }

        #endregion

        /// <summary>
        /// Asks the series editor to redraw every series in the shared collection.
        /// </summary>
        public void RefreshSeries()
        {
            secSeriesEditor.RefreshAllSeries();
        }

        #region SeriesAdded event
        /// <summary>
        /// Raised once for each builder CalculateRequestedSeries creates, after that builder is
        /// already in the collection.
        /// </summary>
        public event NewSeriesEventDelegate SeriesAdded;

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        private void doSeriesSelected(NewSeriesEventArgs e)
        {
            if (SeriesAdded != null)
                SeriesAdded(this, e);
        } 
        #endregion
    }
}
