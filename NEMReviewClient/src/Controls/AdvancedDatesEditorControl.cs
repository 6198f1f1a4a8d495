/*
 * The masks and the holiday choice are kept in fields, while the times and negation are read
 * straight from the controls. The _loading flag, set around every change made in code, is what
 * keeps the handlers silent. Each handler updates its field and raises an event whose arguments
 * are built with no data, so listeners read the new values back through the properties.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using NEM_Review_Client.NRDataTypes;

namespace NEM_Review_Client.Controls
{
    // Edits the date and time masks of a chart: days of the week, months, the half-hour periods of
    // the day, public holidays and negation. Setting a property changes the view only; the
    // change events are raised for the user's edits.
    public partial class AdvancedDatesEditorControl : UserControl
    {
        private const int PERIODS_PER_DAY = 48;
        /// <summary>
        /// A fixed date on which the chosen times are placed; only the time of day in SelectedTimes
        /// carries meaning.
        /// </summary>
        private static readonly DateTime TIME_ANCHOR = new DateTime(2000, 1, 1);
        // In the order of the holiday choices in cbHolidays.
        private static readonly PublicHoliday[] HOLIDAY_CHOICES = { PublicHoliday.Include, PublicHoliday.Exclude, PublicHoliday.Only };

        private Days _days;
        private Months _months;
        private PublicHoliday _holidays = PublicHoliday.Include;
        /// <summary>
        /// True while code changes the controls, so the handlers below ignore the events this
        /// causes.
        /// </summary>
        private bool _loading;

        public event DaysMaskChangedDelegate DaysChanged;
        public event MonthsMaskChangedDelegate MonthsChanged;
        public event PublicHolidaysTreatmentChangedDelegate PublicHolidaysChanged;
        public event SelectedTimesChangedDelegate SelectedTimesChanged;
        public event SelectedNegationChangedDelegate NegationChanged;

        public AdvancedDatesEditorControl()
        {
            InitializeComponent();

            DateTimeFormatInfo format = CultureInfo.CurrentCulture.DateTimeFormat;
            _loading = true;
            // Bit i of Days is Monday + i; bit i of Months is January + i.
            for (int i = 0; i < 7; i++)
            {
                // (i + 1) % 7 maps i = 0 to Monday (1) and i = 6 to Sunday (0).
                clbDays.Items.Add(format.GetDayName((DayOfWeek)((i + 1) % 7)));
            }
            for (int i = 0; i < 12; i++)
            {
                clbMonths.Items.Add(format.GetMonthName(i + 1));
            }
            // Times are the ends of half-hour periods, 00:30 to 24:00.
            for (int i = 0; i < PERIODS_PER_DAY; i++)
            {
                int minutes = (i + 1) * 30;
                string text = string.Format("{0:00}:{1:00}", minutes / 60, minutes % 60);
                cbStartTime.Items.Add(text);
                cbEndTime.Items.Add(text);
            }
            cbHolidays.Items.AddRange(new object[] { "Treat as normal days", "Exclude public holidays", "Always include public holidays" });
            // The setters below pick the initial selections. SelectedDays and SelectedMonths are
            // not set, so both masks start at zero with nothing checked.
            _loading = false;
            SelectedTimes = new TimeRange();
            SelectedHolidays = PublicHoliday.Include;
        }

        public Days SelectedDays
        {
            get { return _days; }
            set
            {
                _days = value;
                ShowMask(clbDays, (int)value);
            }
        }

        public Months SelectedMonths
        {
            get { return _months; }
            set
            {
                _months = value;
                ShowMask(clbMonths, (int)value);
            }
        }

        // A treatment without a choice of its own filters like Include, and is shown as that
        // choice until the user picks one.
        public PublicHoliday SelectedHolidays
        {
            get { return _holidays; }
            set
            {
                _holidays = value;
                _loading = true;
                // IndexOf gives -1 for a value not in HOLIDAY_CHOICES, and Math.Max turns that
                // into 0, the Include choice; _holidays still keeps the value that was passed in.
                cbHolidays.SelectedIndex = Math.Max(0, Array.IndexOf(HOLIDAY_CHOICES, value));
                _loading = false;
            }
        }

        public TimeRange SelectedTimes
        {
            // Rebuilt from the two selections on every read. An index of -1, meaning no selection,
            // is treated as the first period.
            get { return new TimeRange(TimeAt(cbStartTime.SelectedIndex), TimeAt(cbEndTime.SelectedIndex)); }
            set
            {
                // A null value is treated like a new TimeRange.
                TimeRange times = value ?? new TimeRange();
                _loading = true;
                cbStartTime.SelectedIndex = PeriodOf(times.StartTime);
                cbEndTime.SelectedIndex = PeriodOf(times.EndTime);
                cbAllTimes.Checked = times.AllTimes;
                cbStartTime.Enabled = !times.AllTimes;
                cbEndTime.Enabled = !times.AllTimes;
                _loading = false;
            }
        }

        public bool NegateMask
        {
            get { return cbNegate.Checked; }
            set
            {
                _loading = true;
                cbNegate.Checked = value;
                _loading = false;
            }
        }

        private static DateTime TimeAt(int period)
        {
            // Period p ends (p + 1) * 30 minutes after the anchor: 0 gives 00:30 and 47 gives
            // 24:00, which is midnight of the next day.
            return TIME_ANCHOR.AddMinutes((Math.Max(0, period) + 1) * 30);
        }

        // Midnight is the end of the last period.
        private static int PeriodOf(DateTime time)
        {
            int minutes = time.Hour * 60 + time.Minute;
            if (minutes == 0)
            {
                minutes = PERIODS_PER_DAY * 30;
            }
            // Seconds are ignored. For example, 00:30 gives 30 / 30 - 1 = 0, and 12:15 gives 735 /
            // 30 - 1 = 23, the period ending 12:00. Midnight becomes 1440 and maps to 47, and
            // 00:01 to 00:29 give -1, which is clamped to 0.
            return Math.Max(0, Math.Min(PERIODS_PER_DAY - 1, minutes / 30 - 1));
        }

        private void ShowMask(CheckedListBox list, int mask)
        {
            _loading = true;
            for (int i = 0; i < list.Items.Count; i++)
            {
                // Bit i checks item i; bits beyond the item count are ignored.
                list.SetItemChecked(i, (mask & (1 << i)) != 0);
            }
            _loading = false;
        }

        // ItemCheck comes before the list changes, so the new mask is worked out from the event.
        private static int MaskAfter(CheckedListBox list, ItemCheckEventArgs e)
        {
            int mask = 0;
            for (int i = 0; i < list.Items.Count; i++)
            {
                // The item being toggled takes e.NewValue, and every other item keeps its current
                // state.
                bool isChecked = i == e.Index ? e.NewValue == CheckState.Checked : list.GetItemChecked(i);
                if (isChecked)
                {
                    mask |= 1 << i;
                }
            }
            return mask;
        }

        private void clbDays_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!_loading)
            {
                _days = (Days)MaskAfter(clbDays, e);
                DaysChanged?.Invoke(this, new DaysMaskChangedEventArgs());
            }
        }

        private void clbMonths_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!_loading)
            {
                _months = (Months)MaskAfter(clbMonths, e);
                MonthsChanged?.Invoke(this, new MonthsMaskChangedEventArgs());
            }
        }

        private void cbAllTimes_CheckedChanged(object sender, EventArgs e)
        {
            if (_loading)
            {
                return;
            }
            // Setting _loading here stops the two SelectedIndex changes below from raising
            // SelectedTimesChanged, so only one event goes out.
            _loading = true;
            if (cbAllTimes.Checked)
            {
                // Indexes 0 and 47 span 00:30 to 24:00, the whole day.
                cbStartTime.SelectedIndex = 0;
                cbEndTime.SelectedIndex = PERIODS_PER_DAY - 1;
            }
            // Unchecking keeps the last selection and only re-enables the boxes.
            cbStartTime.Enabled = !cbAllTimes.Checked;
            cbEndTime.Enabled = !cbAllTimes.Checked;
            _loading = false;
            SelectedTimesChanged?.Invoke(this, new SelectedTimesChangedEventArgs());
        }

        private void cbTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_loading)
            {
                // Both time boxes share this handler. Times are not stored in fields, so listeners
                // read them through SelectedTimes.
                SelectedTimesChanged?.Invoke(this, new SelectedTimesChangedEventArgs());
            }
        }

        private void cbHolidays_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when the selection is cleared; that case is skipped so the array
            // index stays in range.
            if (!_loading && cbHolidays.SelectedIndex >= 0)
            {
                _holidays = HOLIDAY_CHOICES[cbHolidays.SelectedIndex];
                PublicHolidaysChanged?.Invoke(this, new PublicHolidaysTreatmentChangedEventArgs());
            }
        }

        private void cbNegate_CheckedChanged(object sender, EventArgs e)
        {
            if (!_loading)
            {
                // Raised with EventArgs.Empty. No field is updated, because NegateMask reads the
                // check box directly.
                NegationChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
