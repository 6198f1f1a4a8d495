/*
 * Handler signature whose event data is a MonthsMaskChangedEventArgs instance passed with the
 * sender.
 */
namespace NEM_Review_Client.Controls
{
	public delegate void MonthsMaskChangedDelegate(object sender, MonthsMaskChangedEventArgs e);
}
