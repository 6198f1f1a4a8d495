namespace NEM_Review_Client.Workbook
{
	using NEM_Review_Client.NRDataTypes;

	/// <summary>
	/// Shared interface for any class that contains dates relevant to
	/// a graph.
	/// </summary>
	public interface IGraphDates
	{
		/// <summary>
		/// Decides whether the start and end dates or the relative units define the range.
		/// </summary>
		DateRangeType DateRangeType { get; set; }

		System.DateTime StartDate { get; set; }

		System.DateTime EndDate { get; set; }

		/// <summary>
		/// Number of units counted back when the range is relative.
		/// </summary>
		int RelativeUnits { get; set; }

		Resolution Resolution { get; set; }

		/// <summary>
		/// The day, month and holiday filters combine to restrict which intervals are shown.
		/// </summary>
		Days DaysMask { get; set; }

		Months MonthsMask { get; set; }

		PublicHoliday PublicHolidaysTreatment { get; set; }

		/// <summary>
		/// Only the time of day of these two values bounds each day.
		/// </summary>
		System.DateTime StartTime { get; set; }

		System.DateTime EndTime { get; set; }

		/// <summary>
		/// When true, the masks pick the intervals they would otherwise exclude.
		/// </summary>
		bool NegateMasks { get; set; }
	}
}
