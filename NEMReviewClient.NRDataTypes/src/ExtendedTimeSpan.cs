/*
 * Represents a calendar-style span of years, months, weeks and days that can be shifted onto a
 * DateTime, printed and parsed in a compact "1y 2m 3w 4d" text form. The + and - operators apply
 * each unit through DateTime's calendar-aware methods, while TotalDays and Parse(TimeSpan) use
 * fixed day counts per unit. ToString and Parse(string) share the same suffix format, so printed
 * text parses back to the same fields.
 */
using System;
using System.Text;

namespace NEM_Review_Client.NRDataTypes
{
    public struct ExtendedTimeSpan
    {
        /// <summary>
        /// Fixed approximations used only by TotalDays and Parse(TimeSpan); the operators use
        /// AddYears and AddMonths instead, so both paths can disagree on day counts.
        /// </summary>
        private const double DAYS_IN_YEAR  = 365;
        private const double DAYS_IN_MONTH = 30;
        private const double DAYS_IN_WEEK  = 7;

        private int _years;
        private int _months;
        private int _weeks;
        private int _days;

        public int Years
        {
            get { return _years; }
            set { _years = value; }
        }

        public int Months
        {
            get { return _months; }
            set { _months = value; }
        }

        public int Weeks
        {
            get { return _weeks; }
            set { _weeks = value; }
        }

        public int Days
        {
            get { return _days; }
            set { _days = value; }
        }

        public int TotalDays
        {
            get
            {
                // Days is ignored whenever a larger unit is present: 1 month and 5 days gives 30.
                int totalDays =
                    Years * (int)DAYS_IN_YEAR +
                    Months * (int)DAYS_IN_MONTH +
                    Weeks * (int)DAYS_IN_WEEK;

                // With no larger units, Days is used plus one: Days = 3 gives 4.
                if (totalDays == 0)
                    totalDays = Days + 1;

                // Clamps to at least 1, so Days = 0 gives 1 and Days = -5 (giving -4) also gives
                // 1.
                if (totalDays <= 0)
                    totalDays = 1;

                return totalDays;
            }
        }

        /// <summary>
        /// Weeks has no parameter here and starts at zero; a struct constructor must assign every
        /// field.
        /// </summary>
        public ExtendedTimeSpan(int years, int months, int days)
        {
            _years = years;
            _months = months;
            _days = days;
            _weeks = 0;
        }

        /// <summary>
        /// Adds an ExtendedTimeSpan to a DateTime.
        /// </summary>
        /// <param name="origionalDateTime">The DateTime to add to.</param>
        /// <param name="timeToAdd">The time to add.</param>
        public static DateTime operator +(DateTime origionalDateTime, ExtendedTimeSpan timeToAdd)
        {
            DateTime returnValue = new DateTime();
            // Units are applied largest first, and the order matters because AddMonths clamps the
            // day of month: Jan 30 plus 1m 2d gives Feb 28 then Mar 2, whereas adding days first
            // would reach Mar 1.
            returnValue = origionalDateTime.AddYears(timeToAdd.Years);
            returnValue = returnValue.AddMonths(timeToAdd.Months);
            returnValue = returnValue.AddDays(DAYS_IN_WEEK * timeToAdd.Weeks);
            returnValue = returnValue.AddDays(timeToAdd.Days);

            return returnValue;
        }

        /// <summary>
        /// Subtracts an ExtendedTimeSpan from a DateTime.
        /// </summary>
        /// <param name="origionalDateTime">The DateTime to subtract from.</param>
        /// <param name="timeToSubtract">The time to subtract.</param>
        public static DateTime operator -(DateTime origionalDateTime, ExtendedTimeSpan timeToSubtract)
        {
            DateTime returnValue = new DateTime();
            // Subtracts in the same order, so it is not always the inverse of +: Mar 31 minus 1m
            // gives Feb 28, and adding 1m back gives Mar 28.
            returnValue = origionalDateTime.AddYears(-timeToSubtract.Years);
            returnValue = returnValue.AddMonths(-timeToSubtract.Months);
            returnValue = returnValue.AddDays(-DAYS_IN_WEEK * timeToSubtract.Weeks);
            returnValue = returnValue.AddDays(-timeToSubtract.Days);

            return returnValue;
        }

        public static bool operator ==(ExtendedTimeSpan argument1, ExtendedTimeSpan argument2)
        {
            // Equality compares the stored fields, so 1y and 365d are not equal even though
            // TotalDays matches.
            return argument1.Equals(argument2);
        }

        public static bool operator !=(ExtendedTimeSpan argument1, ExtendedTimeSpan argument2)
        {
            return !argument1.Equals(argument2);
        }

        public override string ToString()
        {
            StringBuilder timeSpanString = new StringBuilder();

            // Only nonzero units are written, each with a trailing space; an all-zero span prints
            // as an empty string.
            if (_years != 0)
                timeSpanString.Append(_years.ToString() + "y ");

            if (_months != 0)
                timeSpanString.Append(_months.ToString() + "m ");

            if (_weeks != 0)
                timeSpanString.Append(_weeks.ToString() + "w ");

            if (_days != 0)
                timeSpanString.Append(_days.ToString() + "d ");

            return timeSpanString.ToString();
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #region Parse Methods

        public static ExtendedTimeSpan Parse(string extendedTimeSpan)
        {
            // Tokens are split on single spaces; empty tokens and unknown letters are skipped, a
            // repeated suffix overwrites the earlier value, and int.Parse throws on a non-numeric
            // prefix or on a token with two suffixes, such as "1y2m".
            string[] splitTimeSpan = extendedTimeSpan.Split(' ');
            ExtendedTimeSpan returnValue = new ExtendedTimeSpan();

            int years = 0;
            int months = 0;
            int weeks = 0;
            int days = 0;
            
            foreach (string component in splitTimeSpan)
            {
                if (component.Contains("y"))
                    years = int.Parse(component.Split('y')[0]);

                if (component.Contains("m"))
                    months = int.Parse(component.Split('m')[0]);

                if (component.Contains("w"))
                    weeks = int.Parse(component.Split('w')[0]);

                if (component.Contains("d"))
                    days = int.Parse(component.Split('d')[0]);
            }

            returnValue.Years = years;
            returnValue.Months = months;
            returnValue.Weeks = weeks;
            returnValue.Days = days;

            return returnValue;
        }

        public static ExtendedTimeSpan Parse(TimeSpan timeSpan)
        {
            ExtendedTimeSpan returnValue = new ExtendedTimeSpan();

            // Stores the whole span in the largest unit that divides it exactly: 730 days gives 2
            // years, 210 days gives 7 months, 14 gives 2 weeks, and 10 stays as 10 days.
            if (timeSpan != TimeSpan.Zero &&
                (Math.IEEERemainder(timeSpan.TotalDays, DAYS_IN_YEAR) == 0))
            {
                returnValue.Years = (int)Math.Floor(timeSpan.TotalDays / DAYS_IN_YEAR);
            }
            else if (timeSpan != TimeSpan.Zero &&
                (Math.IEEERemainder(timeSpan.TotalDays, DAYS_IN_MONTH) == 0))
            {
                returnValue.Months = (int)Math.Floor(timeSpan.TotalDays / DAYS_IN_MONTH);
            }
            else if (timeSpan != TimeSpan.Zero &&
                (Math.IEEERemainder(timeSpan.TotalDays, DAYS_IN_WEEK) == 0))
            {
                returnValue.Weeks = (int)Math.Floor(timeSpan.TotalDays / DAYS_IN_WEEK);
            }
            else
            {
                // Zero and fractional spans land here, and fractions are truncated: 1.5 days gives
                // 1.
                returnValue.Days = (int)timeSpan.TotalDays;
            }

            return returnValue;
        }
        #endregion
    }
}
