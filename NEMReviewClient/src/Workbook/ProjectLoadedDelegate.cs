/*
 * Handler signature with the sender and plain EventArgs, the same shape as ProjectSavedDelegate.
 */
namespace NEM_Review_Client.Workbook
{
	using System;

	public delegate void ProjectLoadedDelegate(object sender, EventArgs e);
}
