/*
 * Handler signature passing the sender with TimeRangeChangedEventArgs and returning void.
 */
namespace NEM_Review_Client.Controls
{
	public delegate void TimeRangeChangedEventDelegate(object sender, TimeRangeChangedEventArgs e);
}
