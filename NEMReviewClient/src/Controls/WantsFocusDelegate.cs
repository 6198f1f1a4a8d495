/*
 * Handler signature with plain EventArgs, so any needed state must come from the sender.
 */
namespace NEM_Review_Client.Controls
{
	using System;

	public delegate void WantsFocusDelegate(object sender, System.EventArgs e);
}
