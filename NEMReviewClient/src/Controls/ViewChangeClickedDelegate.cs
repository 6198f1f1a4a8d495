/*
 * Void handler signature taking a sender and an EventArgs that carries no data.
 */
namespace NEM_Review_Client.Controls
{
	using System;

	public delegate void ViewChangeClickedDelegate(object sender, System.EventArgs e);
}
