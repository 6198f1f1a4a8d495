/*
 * Handler signature passing the sender with SeriesChangeColorEventArgs and returning void.
 */
namespace NEM_Review_Client.Controls
{
	public delegate void SeriesChangeColorEventDelegate(object sender, SeriesChangeColorEventArgs e);
}
