/*
 * Handler signature whose event data is a DaysMaskChangedEventArgs instance passed with the
 * sender.
 */
namespace NEM_Review_Client.Controls
{
	public delegate void DaysMaskChangedDelegate(object sender, DaysMaskChangedEventArgs e);
}
