/*
 * Same parameter shape as SeriesOptionSelectedDelegate, taking SeriesOptionEventArgs with the
 * sender.
 */
namespace NEM_Review_Client.Controls
{
	public delegate void SeriesOptionUnselectedDelegate(object sender, SeriesOptionEventArgs e);
}
