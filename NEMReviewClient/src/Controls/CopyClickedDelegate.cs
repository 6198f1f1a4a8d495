/*
 * Void handler signature taking the raising object and an EventArgs that carries no extra data.
 */
namespace NEM_Review_Client.Controls
{
	public delegate void CopyClickedDelegate(object sender, System.EventArgs e);
}
