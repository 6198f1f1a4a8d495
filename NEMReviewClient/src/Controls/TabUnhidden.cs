/*
 * Void handler signature with a sender and an EventArgs carrying no payload.
 */
namespace NEM_Review_Client.Controls
{
	using System;

	public delegate void TabUnhidden(object sender, System.EventArgs e);
}
