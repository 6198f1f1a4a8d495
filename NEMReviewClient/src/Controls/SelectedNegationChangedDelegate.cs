/*
 * Handler signature with plain EventArgs, so handlers must read any needed state from the sender.
 */
namespace NEM_Review_Client.Controls
{
	using System;

	public delegate void SelectedNegationChangedDelegate(object sender, System.EventArgs e);
}
