namespace NEM_Review_Client.Workbook
{
	using NEM_Review_Client.NRDataTypes;

	/// <summary>
	/// Shared interface for any class that contains dates relevant to
	/// a series.
	/// </summary>
	public interface ISeriesDates
	{
		/// <summary>
		/// Full date and time bounds of the series, unlike the time-of-day filters below.
		/// </summary>
		System.DateTime StartDateTime { get; set; }

		System.DateTime EndDateTime { get; set; }

		/// <summary>
		/// Decides whether the fixed bounds or the relative units set the series range.
		/// </summary>
		DateRangeType DateRangeType { get; set; }

		int RelativeUnits { get; set; }

		Resolution Resolution { get; set; }

		/// <summary>
		/// How values are combined when the resolution is coarser than the source data.
		/// </summary>
		Aggregation Aggregation { get; set; }

		/// <summary>
		/// These masks and the holiday treatment filter the series intervals before charting.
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
		/// When true, the masks select the intervals they would otherwise exclude.
		/// </summary>
		bool NegateMasks { get; set; }
	}
}
