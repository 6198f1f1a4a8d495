/*
 * Handler signature taking the sender and plain System.EventArgs, returning void.
 */
namespace NEM_Review_Client.Controls
{
	using System;

	public delegate void RemoveClickedDelegate(object sender, System.EventArgs e);
}
