/*
 * Handler signature with plain System.EventArgs, so no extra data travels to handlers.
 */
namespace NEM_Review_Client.Controls
{
	using System;

	public delegate void GroupRemovedDelegate(object sender, System.EventArgs e);
}
