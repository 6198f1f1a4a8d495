/*
 * Handler signature in the TrendingProject namespace, taking the sender and plain
 * System.EventArgs.
 */
namespace NEM_Review_Client.Controls.TrendingProject
{
	using System;

	public delegate void ResolutionChangedDelegate(object sender, System.EventArgs e);
}
