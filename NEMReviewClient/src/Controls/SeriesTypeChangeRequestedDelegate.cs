/*
 * Handler signature passing the sender with SeriesTypeChangeRequestedEventArgs and returning void.
 */
namespace NEM_Review_Client.Controls
{
	public delegate void SeriesTypeChangeRequestedDelegate(object sender, SeriesTypeChangeRequestedEventArgs e);
}
