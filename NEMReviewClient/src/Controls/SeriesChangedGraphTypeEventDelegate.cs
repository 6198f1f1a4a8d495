/*
 * Handler signature passing the sender with SeriesChangedGraphTypeEventArgs and returning void.
 */
namespace NEM_Review_Client.Controls
{
	public delegate void SeriesChangedGraphTypeEventDelegate(object sender, SeriesChangedGraphTypeEventArgs e);
}
