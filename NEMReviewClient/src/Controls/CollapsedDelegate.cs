/*
 * Delegate type whose handlers take a sender and plain EventArgs and return nothing.
 */
namespace NEM_Review_Client.Controls
{
	public delegate void CollapsedDelegate(object sender, System.EventArgs e);
}
