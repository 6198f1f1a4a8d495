using System;
using NEM_Review_Client.NRDataTypes;

namespace NEM_Review_Client.Workbook
{
    /// <summary>
    /// Holds the fixed peak, off-peak and all-hours presets and classifies an arbitrary filter
    /// against them by value.
    /// </summary>
    static class DateTimeFilterDefinition
    {
        #region Filter definitions
        /// <remarks>
        /// Hard-coded time and calendar filters for commonly established patterns. 
        /// NB All flags and date&time are stored as .NET enumerations and structs.
        /// </remarks>
        public static readonly FilterDefinition PEAK = new FilterDefinition(
            Months.January | Months.February | Months.March | Months.April | Months.May | Months.June | Months.July | Months.August | Months.September | Months.October | Months.November | Months.December,
            Days.Monday | Days.Tuesday | Days.Wednesday | Days.Thursday | Days.Friday, 
            new DateTime(2000, 1, 1, 7, 30, 0),
            new DateTime(2000, 1, 1, 22, 00, 0),
            PublicHoliday.Include, 
            false);

        /// <summary>
        /// Off-peak is the peak filter with the negate flag set, so it covers exactly the time peak
        /// excludes; changing PEAK also changes this.
        /// </summary>
        public static readonly FilterDefinition OFFPEAK = new FilterDefinition(
            PEAK.MONTHS,
            PEAK.DAYS, 
            PEAK.START_TIME, 
            PEAK.END_TIME, 
            PEAK.PUBLIC_HOLIDAY, 
            true);

        /// <summary>
        /// Covers the whole day by running from 00:30 to midnight of the next day, so the end time
        /// falls on 2 January while the others stay on 1 January.
        /// </summary>
        public static readonly FilterDefinition ALL = new FilterDefinition(
            Months.January | Months.February | Months.March | Months.April | Months.May | Months.June | Months.July | Months.August | Months.September | Months.October | Months.November | Months.December,
            Days.Monday | Days.Tuesday | Days.Wednesday | Days.Thursday | Days.Friday | Days.Saturday | Days.Sunday,
            new DateTime(2000, 1, 1, 0, 30, 0),
            new DateTime(2000, 1, 2, 0, 00, 0),
            PublicHoliday.Exclude,
            false);
        #endregion
        /// <summary>
        /// Immutable filter value; only the time-of-day part of START_TIME and END_TIME is
        /// meaningful, the date component is a fixed anchor.
        /// </summary>
        public struct FilterDefinition
        {
            #region Public fields
            /// <summary>
            /// A combination of applicable months, as flags.
            /// </summary>
            public readonly Months MONTHS;
            /// <summary>
            /// A combination of applicable days, as flags. If 'None' is used, then all days are calculated (including public holidays)
            /// </summary>
            public readonly Days DAYS;
            /// <summary>
            /// The time of day within <see cref="MONTHS"/> and <see cref="DAYS"/> that should be considered for analysis.
            /// </summary>
            public readonly DateTime START_TIME;
            /// <summary>
            /// The time of day within <see cref="MONTHS"/> and <see cref="DAYS"/> that should be considered for analysis.
            /// </summary>
            public readonly DateTime END_TIME;
            /// <summary>
            /// Public holiday treatment.
            /// </summary>
            public readonly PublicHoliday PUBLIC_HOLIDAY;
            /// <summary>
            /// Whether to "not" the entire filter system.
            /// </summary>
            public readonly bool NEGATE_MASK;
            #endregion

            #region Constructor
            /// <summary>
            /// Constructor for time and calendar masks
            /// </summary>
            public FilterDefinition(Months months, Days days, DateTime startDate, DateTime endDate, PublicHoliday pHoliday, bool negate)
            {
                MONTHS = months;
                DAYS = days;
                START_TIME = startDate;
                END_TIME = endDate;
                PUBLIC_HOLIDAY = pHoliday;
                NEGATE_MASK = negate;
            }
            #endregion

            #region Overrides
            /// <summary>
            /// Equality is not symmetric: a None day mask on the argument matches any days on this
            /// instance, but not the other way round.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null || this.GetType() != obj.GetType()) return false;

                FilterDefinition fd = (FilterDefinition)obj;
                if (this.MONTHS == fd.MONTHS)
                {
                    // Passing a filter with Days.None matches a preset whenever the other fields
                    // agree, because None stands for all days.
                    if (this.DAYS == fd.DAYS || fd.DAYS == Days.None)
                    {
                        // DateTime comparison includes the anchor date, so a time built on a
                        // different date will not match a preset even with the same clock time.
                        if (this.START_TIME == fd.START_TIME && this.END_TIME == fd.END_TIME && this.PUBLIC_HOLIDAY == fd.PUBLIC_HOLIDAY)
                        {
                            return (this.NEGATE_MASK == fd.NEGATE_MASK);
                        }
                    }
                }
                return false;
            }

            /// <summary>
            /// Uses the default value-type hash, which does not follow the relaxed day rule in
            /// Equals, so two filters that are Equal may hash differently.
            /// </summary>
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
            #endregion
        }

        /// <summary>
        /// Convenience overload that wraps the loose values in a FilterDefinition before
        /// classifying.
        /// </summary>
        public static FilterTypes GetFilterType(Months months, Days days, DateTime startDate, DateTime endDate, PublicHoliday pubHol,  bool negate)
        {
            FilterDefinition myFilter = new FilterDefinition(months, days, startDate, endDate, pubHol, negate);
            return GetFilterType(myFilter);
        }

        /// <summary>
        /// Checks run in order PEAK, OFFPEAK, ALL and the first match wins; anything else is
        /// reported as custom.
        /// </summary>
        public static FilterTypes GetFilterType(FilterDefinition filterDef)
        {
            if (filterDef.Equals(DateTimeFilterDefinition.PEAK))
            {
                return FilterTypes.Peak;
            }
            // Must come after the PEAK check; the two differ only in the negate flag.
            if (filterDef.Equals(DateTimeFilterDefinition.OFFPEAK))
            {
                return FilterTypes.OffPeak;
            }
            if (filterDef.Equals(DateTimeFilterDefinition.ALL))
            {
                return FilterTypes.All;
            }
            return FilterTypes.Custom;
        }
    }
}
