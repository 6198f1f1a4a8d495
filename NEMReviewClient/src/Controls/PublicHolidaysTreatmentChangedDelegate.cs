/*
 * Handler signature passing the sender with PublicHolidaysTreatmentChangedEventArgs and returning
 * void.
 */
namespace NEM_Review_Client.Controls
{
	public delegate void PublicHolidaysTreatmentChangedDelegate(object sender, PublicHolidaysTreatmentChangedEventArgs e);
}
