/*
 * Builds inclusive start and end dates for periods relative to a given date: trailing spans of
 * days, months or years, and current or previous weeks, months, quarters, calendar years and
 * fiscal years. The multi-unit "previous complete" methods take the single previous period and
 * move only its start back by one unit fewer than requested, keeping the end. PreviousDateRange
 * picks among them by DateRangeType. StartDate and EndDate have private setters, so ranges are
 * shaped only inside this class.
 */
using System;

namespace NEM_Review_Client.NRDataTypes
{
	public class DateRange
	{

		public DateRange()
		{ }
		public DateRange(DateTime startDate, DateTime endDate)
		{
			this.StartDate = startDate;
			this.EndDate = endDate;
		}

		public DateTime StartDate
		{
			get;
			private set;
		}

		public DateTime EndDate
		{
			get;
			private set;
		}

		/// <summary>
		/// With numberOfDays 3 and the 10th of a month, the range runs from the 8th to the 10th,
		/// keeping the time of day of date.
		/// </summary>
		public static DateRange PreviousDay(DateTime date, int numberOfDays)
		{
			return new DateRange(date.AddDays(1 - numberOfDays), date);//Subtract 1 because this day should be included in the range
		}

		public static DateRange PreviousMonth(DateTime date, int numberOfMonths)
		{
			// The start is the same day n months earlier, clamped by AddMonths when that month is
			// shorter, so the 31st minus one month can land on the 28th, 29th or 30th.
			return new DateRange(date.AddMonths(-numberOfMonths), date);
		}

		public static DateRange PreviousYear(DateTime date, int numberOfYears)
		{
			return new DateRange(date.AddYears(-numberOfYears), date);
		}

		public static DateRange CurrentMonth(DateTime date)
		{
			// Time of day is dropped: the range covers day 1 through the month's last day, for
			// example 1 to 29 for February of a leap year.
			int lastDayOfMonth = DateTime.DaysInMonth(date.Year, date.Month);
			DateTime startDate = new DateTime(date.Year, date.Month, 1);
			DateTime endDate = new DateTime(date.Year, date.Month, lastDayOfMonth);
			return new DateRange(startDate, endDate);
		}

		public static DateRange PreviousCompleteMonth(DateTime date)
		{
			return CurrentMonth(date.AddMonths(-1));
		}

		public static DateRange PreviousCompleteMonth(DateTime date, int numberOfMonths)
		{
			DateRange range = PreviousCompleteMonth(date);
			// With numberOfMonths 3 and a date in April, the previous month is March 1 to 31, and
			// the start moves back two months to January 1.
			range.StartDate = range.StartDate.AddMonths(1-numberOfMonths);
			return range;
		}

		public static DateRange CurrentYear(DateTime date)
		{
			// December always has 31 days; the call just reuses the month lookup.
			int lastDayOfYear = DateTime.DaysInMonth(date.Year, 12);
			DateTime startDate = new DateTime(date.Year, 1, 1);
			DateTime endDate = new DateTime(date.Year, 12, lastDayOfYear);
			return new DateRange(startDate, endDate);
		}

		public static DateRange PreviousCompleteYear(DateTime date)
		{
			return CurrentYear(date.AddYears(-1));
		}

		public static DateRange PreviousCompleteYear(DateTime date, int numberOfYears)
		{
			DateRange range = PreviousCompleteYear(date);
			range.StartDate = range.StartDate.AddYears(1 - numberOfYears);
			return range;
		}

		public static DateRange CurrentQuarter(DateTime date)
		{
			return GetQuarter(date, 0);
		}

		public static DateRange PreviousCompleteQuarter(DateTime date)
		{
			return GetQuarter(date, -1);
		}

		public static DateRange PreviousCompleteQuarter(DateTime date, int numberOfQuarters)
		{
			DateRange range = PreviousCompleteQuarter(date);
			// With numberOfQuarters 2 and a date in May, the January to March quarter becomes
			// October 1 of the prior year to March 31.
			range.StartDate = range.StartDate.AddMonths(3 * (1 - numberOfQuarters));
			return range;
		}

		public static DateRange GetQuarter(DateTime date, int offset)
		{
			// For month 8, (8 - 1) / 3 = 2, so the first month of the quarter is 7.
			int quarter = ((date.Month - 1) / 3);
			int year = date.Year;
			
			// Each quarter is comprised of three consecutive months.
			//
			// The quarter index is between 0 (corresponding to January-March)
			// and 3 (corresponding to October-December), so the value of the first 
			// month in the given quarter is the quarter index, multiplied by the 
			// number of months in a quarter, plus one.
			int firstMonthInQuarter = (quarter * 3) + 1;
			
			// The offset shifts by whole quarters and crosses years as needed: offset -1 from a
			// February date gives October 1 of the previous year.
			DateTime firstDayOfQuarter = new DateTime(year, firstMonthInQuarter, 1).AddMonths(offset*3);
			// The last day is one day before the next quarter starts, so month lengths need no
			// table.
			DateTime lastDayOfQuarter = firstDayOfQuarter.AddMonths(3).AddDays(-1);
			return new DateRange(firstDayOfQuarter, lastDayOfQuarter);
		}

		public Boolean InRange(DateTime date)
		{
            // Only the date part of the argument is compared, and both ends are inclusive.
            return ( date.Date >= StartDate && date.Date <= EndDate);
		}

        public static DateRange CurrentWeek(DateTime date, DayOfWeek firstDayOfWeek)
        {
            // Drops the time of day from date. If date already falls on firstDayOfWeek, the week
            // starts on that date.
            DateTime startDate = date.Date;
            while (startDate.DayOfWeek != firstDayOfWeek)
            {
                startDate = startDate.AddDays(-1);
            }
            // The loop above steps back at most six days; the week is the seven days from that
            // start.
            DateTime endDate = startDate.AddDays(6);
            return new DateRange(startDate, endDate);
        }

        public static DateRange PreviousCompleteWeek(DateTime date, DayOfWeek firstDayOfWeek)
        {
            // Stepping back seven days lands in the previous week, whose start is then found the
            // same way.
            return CurrentWeek(date.AddDays(-7), firstDayOfWeek);
        }

        public static DateRange PreviousCompleteWeek(DateTime date, DayOfWeek firstDayOfWeek, int numberOfWeeks)
        {
            DateRange range = PreviousCompleteWeek(date, firstDayOfWeek);
            // numberOfWeeks 3 moves the start back 14 more days, giving 21 days that end on the
            // last complete week's final day.
            range.StartDate = range.StartDate.AddDays(7 * (1 - numberOfWeeks));
            return range;
        }
        
		public static DateRange CurrentFiscalYear(DateTime date)
		{
			int startYear, endYear;
			// The fiscal year runs July to June: months 1 to 6 belong to the year that began the
			// previous July, months 7 to 12 to the one starting this July.
			if (date.Month <= 6)
			{
				startYear = date.Year - 1;
				endYear = date.Year;
			}
			else
			{
				startYear = date.Year;
				endYear = date.Year + 1;
			}
			return new DateRange(new DateTime(startYear, 7, 1), new DateTime(endYear, 06, 30));
		}

		public static DateRange PreviousCompleteFiscalYear(DateTime date)
		{
			// Going back one year always lands in the prior fiscal year, whatever the month.
			return CurrentFiscalYear(date.AddYears(-1));
		}

		public static DateRange PreviousCompleteFiscalYear(DateTime date, int numberOfYears)
		{
			DateRange range = PreviousCompleteFiscalYear(date);
			range.StartDate = range.StartDate.AddYears(1 - numberOfYears);
			return range;
		}

		public static DateRange CurrentCalendarYear(DateTime date)
		{
			return CurrentYear(date);
		}

		public static DateRange PreviousCompleteCalendarYear(DateTime date)
		{
			return PreviousCompleteYear(date);
		}

		public static DateRange PreviousCompleteCalendarYear(DateTime date, int numberOfYears)
		{
			return PreviousCompleteYear(date, numberOfYears);
		}

		public override string ToString()
		{
			return StartDate.ToShortDateString() + " - " + EndDate.ToShortDateString();
		}

		/// <summary>
		/// The Complete types end on the last day of the last full period before date, while Years,
		/// Months and Days end on date itself. A type not handled here throws
		/// NotImplementedException.
		/// </summary>
		public static DateRange PreviousDateRange(int units, DateRangeType dateRangeType, DateTime date, DayOfWeek startOfWeek)
		{
			switch (dateRangeType)
			{
				case DateRangeType.CompleteWeeks:
					{
						return PreviousCompleteWeek(date, startOfWeek, units);
					}
				case DateRangeType.CompleteMonths:
					{
						return PreviousCompleteMonth(date, units);
					}
				case DateRangeType.CompleteCalendarYears:
					{
						return PreviousCompleteCalendarYear(date, units);
					}
				case DateRangeType.CompleteFiscalYears:
					{
						return PreviousCompleteFiscalYear(date, units);
					}
				case DateRangeType.CompleteQuarters:
					{
						return PreviousCompleteQuarter(date, units);
					}
				case DateRangeType.Years:
					{
						return PreviousYear(date, units);
					}
				case DateRangeType.Months:
					{
						return PreviousMonth(date, units);
					}
				case DateRangeType.Days:
					{
						return PreviousDay(date, units);
					}
				default:
					{
						throw new NotImplementedException("PreviousDateRange does not implement DateRangeType: " + dateRangeType.ToString());
					}
			}
		}

	}
}
