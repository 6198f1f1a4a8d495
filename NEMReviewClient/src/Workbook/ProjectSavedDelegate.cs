/*
 * Matches ProjectLoadedDelegate's shape, taking a sender plus EventArgs and returning void.
 */
namespace NEM_Review_Client.Workbook
{
	using System;

	public delegate void ProjectSavedDelegate(object sender, EventArgs e);
}
