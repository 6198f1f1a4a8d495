/*
 * Takes SeriesOptionEventArgs, the same shape as the unselected and switch-requested delegates.
 */
namespace NEM_Review_Client.Controls
{
	public delegate void SeriesOptionSelectedDelegate(object sender, SeriesOptionEventArgs e);
}
