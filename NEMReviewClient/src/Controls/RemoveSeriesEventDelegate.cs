/*
 * Handler signature passing the sender with RemoveSeriesEventArgs and returning void.
 */
namespace NEM_Review_Client.Controls
{
	public delegate void RemoveSeriesEventDelegate(object sender, RemoveSeriesEventArgs e);
}
