using System;

namespace NEM_Review_Client.Controls {
    public sealed class TimeRange {

        // Fields
        private DateTime _startTime;
        private DateTime _endTime;



        //  declare the event using Event Keyword
        private StartTimeChangedDelegate startTimeChanged;

        public delegate void StartTimeChangedDelegate(object sender, EventArgs e);
        public event StartTimeChangedDelegate StartTimeChanged {
            add {
                startTimeChanged = (StartTimeChangedDelegate)Delegate.Combine(startTimeChanged, value);
            }
            remove {
                startTimeChanged = (StartTimeChangedDelegate)Delegate.Remove(startTimeChanged, value);
            }
        }

        // This method could use a better name because it will be used 
        // to wrap up the code necessary to call the delegate for the 
        // Raised event.
        private void doStartTimeChanged() {

            EventArgs e = new EventArgs();

            // With no subscribers the delegate is null, so the call is skipped.
            if (startTimeChanged != null) {
                startTimeChanged(this, e);
            }
        }


        // declare the event using Event Keyword
        private EndTimeChangedDelegate endTimeChanged;

        // This delegate is used because We do not need to pass any custom 
        // information to the event handler for the event being Raised.
        // 
        // Based on the Framework Design Guidelines, if we need to pass custom
        // data along with the Event being raised then we should use:
        // public void delegate EventHandler<CustomEventArg e>
        // and not dclare our custom delegates

        public delegate void EndTimeChangedDelegate(object sender, EventArgs e);

        // Uses the add/remove constructs of the event keyword to 
        // allow multiple clients to Listen for Raised events.
        public event EndTimeChangedDelegate EndTimeChanged {
            add {
                endTimeChanged = (EndTimeChangedDelegate)Delegate.Combine(endTimeChanged, value);
            }
            remove {
                endTimeChanged = (EndTimeChangedDelegate)Delegate.Remove(endTimeChanged, value);
            }
        }

        // This method could use a better name because it will be used 
        // to wrap up the code necessary to call the delegate for the 
        // Raised event.
        private void doEndTimeChanged() {

            EventArgs e = new EventArgs();

            if (endTimeChanged != null) {
                endTimeChanged(this, e);
            }
        }

        // Properties
        public bool AllTimes {
            get {
                // Only hour and minute are compared, so the date parts are ignored; an end of
                // midnight on any day counts, and 00:30 to 00:00 means the full day.
                if ((((_startTime.Hour == 0) & (_startTime.Minute == 30)) & (_endTime.Hour == 0)) & (_endTime.Minute == 0)) {
                    return true;
                } else {
                    return false;
                }
            }
            set {
                // Setting false does nothing; the current window stays as it is.
                if (value) {
                    _startTime = new DateTime(2000, 1, 1, 0, 30, 0);
                    // Listeners run after the start has moved but before the end has, so a
                    // StartTimeChanged handler still sees the old end time.
                    doStartTimeChanged();
                    // The end is set to midnight of the following day so that, compared as full
                    // DateTimes, the end lies after the 00:30 start.
                    _endTime = new DateTime(2000, 1, 2, 0, 0, 0);
                    doEndTimeChanged();
                }
            }
        }

        public  DateTime StartTime {
            get {
                return _startTime;
            }
            set {
                // Every assignment raises the event, even when the value is unchanged.
                _startTime = value;
                doStartTimeChanged();
            }
        }

        public DateTime EndTime {
            get {
                return _endTime;
            }
            set {
                _endTime = value;
                doEndTimeChanged();
            }
        }

        // Constructors
        public TimeRange() {
            // Full-day default, matching what AllTimes reports as true; no events are raised
            // because no handler can be attached yet.
            _startTime = new DateTime(2000, 1, 1, 0, 30, 0);
            _endTime = new DateTime(2000, 1, 2, 0, 0, 0);
        }

        public TimeRange(DateTime startTime, DateTime endTime) {
            _startTime = startTime;
            _endTime = endTime;
            // Raised here only for form's sake: no handler can be attached yet while the
            // constructor runs, so these calls never reach a listener.
            this.doStartTimeChanged();
            this.doEndTimeChanged();
        }
    }
}
