/*
 * Lets the user pick either a fixed start and end date on the embedded date range picker or a
 * relative span such as the previous N complete months, and reports the result as a DateRange. The
 * two radio buttons switch modes by enabling one input area and disabling the other. Every change
 * to the mode, the unit, the count or the fixed dates goes through FireDateRangeChanged, which
 * refreshes the preview label and raises DateRangeChanged. SetGraphDates loads saved settings and
 * sets graphDatesSet so that the Load handler does not overwrite them with database defaults.
 */
using System;
using System.Windows.Forms;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDatabase;
using NEM_Review_Client.Workbook;

using NEM_Review_Client.NRUtilities;

namespace NEM_Review_Client.Controls
{
    public partial class RelativeDatePicker : UserControl
    {
        /// <summary>
        /// These strings are both the items shown in the unit combo box and the keys matched in the
        /// DateRangeType getter and setter, SetGraphDates and the unit change handler; any text
        /// with no matching case makes them throw NotImplementedException.
        /// </summary>
        private const string DAYS = "Day(s)";
        private const string MONTHS = "Month(s)";
        private const string YEARS = "Year(s)";
        private const string COMPLETE_WEEKS = "Complete Week(s)";
        private const string COMPLETE_MONTHS = "Complete Month(s)";
        private const string COMPLETE_CALENDAR_YEARS = "Complete Calendar Year(s)";
        private const string COMPLETE_FINANCIAL_YEARS = "Complete Financial Year(s)";
        private const string COMPLETE_QUARTERS = "Complete Quarter(s)";

        /// <summary>
        /// Becomes true once SetGraphDates has run, so that RelativeDatePicker_Load keeps the
        /// loaded dates instead of resetting them.
        /// </summary>
        private bool graphDatesSet = false;

        public RelativeDatePicker()
        {
            InitializeComponent();

            cbTimeSpanType.Items.Add(DAYS);
            cbTimeSpanType.Items.Add(MONTHS);
            cbTimeSpanType.Items.Add(YEARS);
            cbTimeSpanType.Items.Add(COMPLETE_WEEKS);
            cbTimeSpanType.Items.Add(COMPLETE_MONTHS);
            cbTimeSpanType.Items.Add(COMPLETE_CALENDAR_YEARS);
            cbTimeSpanType.Items.Add(COMPLETE_FINANCIAL_YEARS);
            cbTimeSpanType.Items.Add(COMPLETE_QUARTERS);
            // Selecting an item raises SelectedIndexChanged, which sets the count's maximum for
            // Days to 365 and refreshes the preview label.
            cbTimeSpanType.SelectedItem = DAYS;

            rbFixedDates.Checked = true;
        }

        /// <summary>
        /// The returned range depends on the active mode, so callers get fresh relative dates each
        /// time they read it.
        /// </summary>
        public DateRange DateRange
        {
            get
            {
                if (rbRelativeDates.Checked)
                {
                    // Counts back RelativeUnits of the chosen unit from the database's most recent
                    // date, using the configured start of week. For example, 3 with Complete
                    // Month(s) asks DateRange.PreviousDateRange for the three complete months
                    // before that date.
                    return DateRange.PreviousDateRange(RelativeUnits, DateRangeType, DatabaseController.MostRecentDate, CommonProperties.GetInstance().StartOfWeek);
                }
                else
                {
                    return new DateRange(drpDates.MinValue, drpDates.MaxValue);
                }
            }
            // Writes are ignored in relative mode; DateRangeType must be set to Static first for a
            // value to take effect.
            set
            {
                // Values can only be set if Fixed Dates are being used
                if (!rbRelativeDates.Checked)
                {
                    drpDates.MinValue = value.StartDate;
                    drpDates.MaxValue = value.EndDate;
                    FireDateRangeChanged();
                }
            }
        }

        public DateRangeType DateRangeType
        {
            get
            {
                if (rbRelativeDates.Checked)
                {
                    // Maps the combo box text back to the enum, the reverse of the setter's
                    // mapping.
                    switch (cbTimeSpanType.SelectedItem.ToString())
                    {
                        case COMPLETE_WEEKS:
                            return DateRangeType.CompleteWeeks;
                        case COMPLETE_MONTHS:
                            return DateRangeType.CompleteMonths;
                        case COMPLETE_CALENDAR_YEARS:
                            return DateRangeType.CompleteCalendarYears;
                        case COMPLETE_FINANCIAL_YEARS:
                            return DateRangeType.CompleteFiscalYears;
                        case COMPLETE_QUARTERS:
                            return DateRangeType.CompleteQuarters;
                        case YEARS:
                            return DateRangeType.Years;
                        case MONTHS:
                            return DateRangeType.Months;
                        case DAYS:
                            return DateRangeType.Days;
                        default:
                            throw new NotImplementedException("DateRangeType getter for " + cbTimeSpanType.SelectedItem.ToString() + " has not been implemented");
                    }
                }
                else
                {
                    // Fixed mode always reports Static, whatever unit the combo box still shows.
                    return DateRangeType.Static;
                }
            }
            set
            {
                // All types use relative dates, except none
                if (value != DateRangeType.Static)
                {
                    // Relative values can only be set if Static Dates are NOT being used
                    rbFixedDates.Checked = false;
                    rbRelativeDates.Checked = true;
                    // Selecting the unit also changes the count's maximum through
                    // cbTimeSpanType_SelectedIndexChanged.
                    switch (value)
                    {
                        case DateRangeType.CompleteWeeks:
                            cbTimeSpanType.SelectedItem = COMPLETE_WEEKS;
                            break;
                        case DateRangeType.CompleteMonths:
                            cbTimeSpanType.SelectedItem = COMPLETE_MONTHS;
                            break;
                        case DateRangeType.CompleteCalendarYears:
                            cbTimeSpanType.SelectedItem = COMPLETE_CALENDAR_YEARS;
                            break;
                        case DateRangeType.CompleteFiscalYears:
                            cbTimeSpanType.SelectedItem = COMPLETE_FINANCIAL_YEARS;
                            break;
                        case DateRangeType.CompleteQuarters:
                            cbTimeSpanType.SelectedItem = COMPLETE_QUARTERS;
                            break;
                        case DateRangeType.Years:
                            cbTimeSpanType.SelectedItem = YEARS;
                            break;
                        case DateRangeType.Months:
                            cbTimeSpanType.SelectedItem = MONTHS;
                            break;
                        case DateRangeType.Days:
                            cbTimeSpanType.SelectedItem = DAYS;
                            break;
                        default:
                            // By this point the control has already switched to relative mode, so
                            // an unmapped value leaves it in that mode with its previous unit.
                            throw new NotImplementedException("DateRangeType setter for " + value.ToString() + " has not been implemented");
                    }
                }
                else
                {
                    rbFixedDates.Checked = true;
                    rbRelativeDates.Checked = false;
                }
            }
        }

        public int RelativeUnits 
        {
            get
            {
                // The count is limited to whole numbers between 1 and a maximum that depends on
                // the unit, so the cast to int loses nothing.
                return (int)nupAmount.Value;
            }
            set
            {
                // Zero and negative values become 1. Values above the current maximum are not
                // clamped here, and NumericUpDown rejects any Value outside Minimum to Maximum
                // with an exception.
                if (value > 0)
                {
                    nupAmount.Value = value;
                }
                else
                {
                    nupAmount.Value = 1;
                }
            }
        }

        #region Events

        private void cbTimeSpanType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sets the upper limit on the count for each unit. If the current count is above the
            // new limit, NumericUpDown lowers it to that limit. For example, 100 Day(s) becomes 4
            // after switching to Complete Quarter(s).
            switch (cbTimeSpanType.Text)
            {
                case COMPLETE_WEEKS:
                    nupAmount.Maximum = new decimal(52);
                    break;
                case COMPLETE_MONTHS:
                    nupAmount.Maximum = new decimal(12);
                    break;
                case COMPLETE_CALENDAR_YEARS:
                case COMPLETE_FINANCIAL_YEARS:
                    nupAmount.Maximum = new decimal(10);
                    break;
                case COMPLETE_QUARTERS:
                    nupAmount.Maximum = new decimal(4);
                    break;
                case YEARS:
                    nupAmount.Maximum = new decimal(10);
                    break;
                case MONTHS:
                    nupAmount.Maximum = new decimal(12);
                    break;
                case DAYS:
                    nupAmount.Maximum = new decimal(365);
                    break;
                default:
                    throw new NotImplementedException("Maximum amount for " + cbTimeSpanType.Text + " has not been implemented");
            }
            FireDateRangeChanged();
        }
        private void drpDates_DateRangeChanged(object sender, EventArgs e)
        {
            FireDateRangeChanged();
        }
        private void nupAmount_ValueChanged(object sender, EventArgs e)
        {
            FireDateRangeChanged();
        }

        /// <summary>
        /// Both radio buttons share this handler. Switching modes changes the Checked state of both
        /// buttons, so this handler and DateRangeChanged run twice for each switch.
        /// </summary>
        private void rbFixedDates_CheckedChanged(object sender, EventArgs e)
        {
            drpDates.Enabled = rbFixedDates.Checked;
            pnlRelativeDates.Enabled = !rbFixedDates.Checked;
            FireDateRangeChanged();
        }

        /// <summary>
        /// Restores saved settings. For a relative type, the unit is selected before the count is
        /// clamped, so that the clamp uses that unit's maximum.
        /// </summary>
        public void SetGraphDates(IGraphDates graphDates)
        {
            if (graphDates.DateRangeType == DateRangeType.Static)
            {
                drpDates.MinValue = graphDates.StartDate;
                drpDates.MaxValue = graphDates.EndDate;
                rbFixedDates.Checked = true;
                // Resets the unit to Days so that the count's maximum returns to 365 for any later
                // switch to relative mode.
                cbTimeSpanType.SelectedItem = DAYS;
            }
            else
            {
                int val = graphDates.RelativeUnits;
                rbRelativeDates.Checked = true;
                switch (graphDates.DateRangeType)
                {
                    case DateRangeType.CompleteCalendarYears:
                        cbTimeSpanType.SelectedItem = COMPLETE_CALENDAR_YEARS;
                        break;
                    case DateRangeType.CompleteFiscalYears:
                        cbTimeSpanType.SelectedItem = COMPLETE_FINANCIAL_YEARS;
                        break;
                    case DateRangeType.CompleteMonths:
                        cbTimeSpanType.SelectedItem = COMPLETE_MONTHS;
                        break;
                    case DateRangeType.CompleteQuarters:
                        cbTimeSpanType.SelectedItem = COMPLETE_QUARTERS;
                        break;
                    case DateRangeType.CompleteWeeks:
                        cbTimeSpanType.SelectedItem = COMPLETE_WEEKS;
                        break;
                    case DateRangeType.Years:
                        cbTimeSpanType.SelectedItem = YEARS;
                        break;
                    case DateRangeType.Months:
                        cbTimeSpanType.SelectedItem = MONTHS;
                        break;
                    case DateRangeType.Days:
                        cbTimeSpanType.SelectedItem = DAYS;
                        break;
                    default:
                        throw new NotImplementedException("DateRangeType has not been implemented in SetGraphDates");
                }
                // Clamps the saved count into the allowed range instead of letting NumericUpDown
                // throw. For example, 20 with Complete Quarter(s) becomes 4.
                if (val > nupAmount.Maximum)
                    nupAmount.Value = nupAmount.Maximum;
                else if (val < nupAmount.Minimum)
                    nupAmount.Value = nupAmount.Minimum;
                else
                    nupAmount.Value = val;
            }
            // Set in both branches, including when the saved type is Static.
            graphDatesSet = true;
        }

        public event EventHandler DateRangeChanged;

        /// <summary>
        /// Reads DateRange rather than a cached value, so the label and any listeners see the range
        /// for the current mode.
        /// </summary>
        private void FireDateRangeChanged()
        {
            // The preview label is updated even when no handler is attached to DateRangeChanged.
            lblDateRange.Text = DateRange.ToString();
            if (DateRangeChanged != null)
            {
                DateRangeChanged(this, new EventArgs());
            }
        }

        #endregion

        /// <summary>
        /// Runs only if SetGraphDates has not been called first. Otherwise it sets the allowable
        /// bounds and starts the fixed range as the single most recent day in the database.
        /// </summary>
        private void RelativeDatePicker_Load(object sender, EventArgs e)
        {
            if (!graphDatesSet)
            {
                try
                {
                    // The maximum allowable date is set before the values, and the minimum
                    // allowable date after them. Reordering these steps could place a value
                    // outside bounds that are still in force.
                    drpDates.MaxAllowableDate = DatabaseController.MostRecentDate;
                    drpDates.MaxValue = DatabaseController.MostRecentDate;
                    drpDates.MinValue = DatabaseController.MostRecentDate;
                    drpDates.MinAllowableDate = Program.HistoryStart;
                }
                catch
                {
                    // Couldn't connect to database, but just run with default settings for now.
                    drpDates.MaxAllowableDate = DateTime.Today;
                    // If the database cannot be read, today is used as the latest date and a
                    // single-day range on today is selected.
                    drpDates.MaxValue = DateTime.Today;
                    drpDates.MinValue = DateTime.Today;
                    drpDates.MinAllowableDate = new DateTime(1998, 12, 13);
                }
                // Puts the unit back to Days after the defaults are applied.
                cbTimeSpanType.SelectedItem = DAYS;
            }
        }

        /// <summary>
        /// The labels act as clickable captions. Clicking one switches modes just as clicking its
        /// radio button does.
        /// </summary>
        private void lblStatic_Click(object sender, EventArgs e)
        {
            rbFixedDates.Checked = true;
            rbRelativeDates.Checked = false;
        }

        private void lblRelative_Click(object sender, EventArgs e)
        {
            rbFixedDates.Checked = false;
            rbRelativeDates.Checked = true;
        }

    }
}
