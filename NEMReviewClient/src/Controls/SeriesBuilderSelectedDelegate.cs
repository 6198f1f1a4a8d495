/*
 * Handler signature passing the sender with SeriesBuilderSelectedEventArgs and returning void.
 */
namespace NEM_Review_Client.Controls
{
	public delegate void SeriesBuilderSelectedDelegate(object sender, SeriesBuilderSelectedEventArgs e);
}
