/*
 * Handler signature carrying MenuItemEventArgs, the same parameter shape as
 * MenuItemRemovedDelegate.
 */
namespace NEM_Review_Client.Controls
{
	public delegate void MenuItemCreatedDelegate(object sender, MenuItemEventArgs e);
}
