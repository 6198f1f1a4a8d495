/*
 * Handler signature passing the sender with NewSeriesEventArgs and returning void.
 */
namespace NEM_Review_Client.Controls
{
	public delegate void NewSeriesEventDelegate(object sender, NewSeriesEventArgs e);
}
