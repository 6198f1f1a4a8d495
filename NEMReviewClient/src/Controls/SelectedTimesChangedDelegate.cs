/*
 * Handler signature passing the sender with SelectedTimesChangedEventArgs and returning void.
 */
namespace NEM_Review_Client.Controls
{
	public delegate void SelectedTimesChangedDelegate(object sender, SelectedTimesChangedEventArgs e);
}
