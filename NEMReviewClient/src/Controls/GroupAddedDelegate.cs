/*
 * Handler signature whose event data is a GroupEventArgs instance passed with the sender.
 */
namespace NEM_Review_Client.Controls
{
	public delegate void GroupAddedDelegate(object sedner, GroupEventArgs e);
}
