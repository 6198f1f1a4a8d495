/*
 * Handler signature carrying GraphViewSwitchedEventArgs alongside the sender, returning void.
 */
namespace NEM_Review_Client.Controls
{
	public delegate void GraphViewSwitchedDelegate(object sender, GraphViewSwitchedEventArgs e);
}
