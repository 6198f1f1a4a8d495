/*
 * Handler signature matching MenuItemCreatedDelegate's shape, also taking MenuItemEventArgs.
 */
namespace NEM_Review_Client.Controls
{
	public delegate void MenuItemRemovedDelegate(object sender, MenuItemEventArgs e);
}
