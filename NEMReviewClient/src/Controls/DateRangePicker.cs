/*
 * Every change goes through SetRange: the MinValue and MaxValue setters, changes to the allowable
 * bounds, and edits made in the pickers. SetRange clamps both ends to allowable days, puts them in
 * order, redraws the pickers and label, and raises DateRangeChanged only if a stored end moved.
 * ShowRange writes the pickers while _updating is set, so their ValueChanged handlers do not feed
 * those writes back into SetRange.
 */
using System;
using System.Windows.Forms;

namespace NEM_Review_Client.Controls
{
    // Picks a range of whole days between MinValue and MaxValue, kept inside the allowable dates
    // and in order: moving the start past the end drags the end along, and the other way round.
    public partial class DateRangePicker : UserControl
    {
        /// <summary>
        /// Both ends start at today. The constructor's ShowRange shows them without raising
        /// DateRangeChanged.
        /// </summary>
        private DateTime _minValue = DateTime.Today;
        private DateTime _maxValue = DateTime.Today;
        private DateTime _minAllowableDate = DateTimePicker.MinimumDateTime;
        private DateTime _maxAllowableDate = DateTimePicker.MaximumDateTime.Date;
        private bool _showDatePickers = true;
        /// <summary>
        /// True only while ShowRange is writing to the pickers.
        /// </summary>
        private bool _updating;

        public event EventHandler DateRangeChanged;

        public DateRangePicker()
        {
            InitializeComponent();
            ShowRange();
        }

        public DateTime MinAllowableDate
        {
            get { return _minAllowableDate; }
            set
            {
                // For example, with allowable dates 1 to 31 Jan and a range of 10 to 20 Jan,
                // setting 15 Jan gives 15 to 20 Jan. Setting 5 Feb moves the upper bound to 5 Feb
                // too, and both ends become 5 Feb.
                _minAllowableDate = Limit(value.Date);
                if (_maxAllowableDate < _minAllowableDate)
                {
                    _maxAllowableDate = _minAllowableDate;
                }
                SetRange(_minValue, _maxValue, true);
            }
        }

        public DateTime MaxAllowableDate
        {
            get { return _maxAllowableDate; }
            set
            {
                _maxAllowableDate = Limit(value.Date);
                if (_minAllowableDate > _maxAllowableDate)
                {
                    _minAllowableDate = _maxAllowableDate;
                }
                // keepMin is false, so if clamping puts the start after the end, the start is
                // pulled down to the end.
                SetRange(_minValue, _maxValue, false);
            }
        }

        public DateTime MinValue
        {
            get { return _minValue; }
            set { SetRange(value, _maxValue, true); }
        }

        public DateTime MaxValue
        {
            get { return _maxValue; }
            set { SetRange(_minValue, value, false); }
        }

        // Without the pickers the range is shown as text only.
        public bool ShowDatePickers
        {
            get { return _showDatePickers; }
            set
            {
                _showDatePickers = value;
                lblFrom.Visible = value;
                dtpStart.Visible = value;
                lblTo.Visible = value;
                dtpEnd.Visible = value;
                lblRange.Visible = !value;
            }
        }

        /// <summary>
        /// Keeps a bound inside the span the pickers accept. The top of that span comes back as a
        /// date only.
        /// </summary>
        private static DateTime Limit(DateTime date)
        {
            if (date < DateTimePicker.MinimumDateTime)
            {
                return DateTimePicker.MinimumDateTime;
            }
            return date > DateTimePicker.MaximumDateTime ? DateTimePicker.MaximumDateTime.Date : date;
        }

        /// <summary>
        /// Drops the time, then clamps. With allowable dates 1 to 31 Jan, 3 Feb 14:30 becomes 31
        /// Jan.
        /// </summary>
        private DateTime Allowable(DateTime date)
        {
            date = date.Date;
            if (date < _minAllowableDate)
            {
                return _minAllowableDate;
            }
            return date > _maxAllowableDate ? _maxAllowableDate : date;
        }

        private void SetRange(DateTime min, DateTime max, bool keepMin)
        {
            min = Allowable(min);
            max = Allowable(max);
            // keepMin marks the end that was just set; the other end is dragged to meet it. With a
            // range of 10 to 20 Jan, setting the start to 25 Jan gives 25 to 25 Jan. Setting the
            // end to 5 Jan gives 5 to 5 Jan.
            if (min > max)
            {
                if (keepMin)
                {
                    max = min;
                }
                else
                {
                    min = max;
                }
            }

            // The comparison runs after clamping, so a value that clamps to the current one raises
            // no event.
            bool changed = min != _minValue || max != _maxValue;
            _minValue = min;
            _maxValue = max;
            ShowRange();
            if (changed)
            {
                DateRangeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        // The pickers are opened to their full span before the value moves, then narrowed, so a
        // value is never outside the bounds being set.
        private void ShowRange()
        {
            _updating = true;
            foreach (DateTimePicker picker in new[] { dtpStart, dtpEnd })
            {
                picker.MinDate = DateTimePicker.MinimumDateTime;
                picker.MaxDate = DateTimePicker.MaximumDateTime;
                picker.Value = picker == dtpStart ? _minValue : _maxValue;
                picker.MinDate = _minAllowableDate;
                picker.MaxDate = _maxAllowableDate;
            }
            lblRange.Text = _minValue.ToShortDateString() + " - " + _maxValue.ToShortDateString();
            _updating = false;
        }

        private void dtpStart_ValueChanged(object sender, EventArgs e)
        {
            if (!_updating)
            {
                // A picker edit is clamped and written back by ShowRange, so the picker can show a
                // different day from the one picked.
                SetRange(dtpStart.Value, _maxValue, true);
            }
        }

        private void dtpEnd_ValueChanged(object sender, EventArgs e)
        {
            if (!_updating)
            {
                SetRange(_minValue, dtpEnd.Value, false);
            }
        }
    }
}
