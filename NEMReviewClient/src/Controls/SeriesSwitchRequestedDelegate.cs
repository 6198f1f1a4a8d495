/*
 * Third delegate taking SeriesOptionEventArgs; distinct delegate types with identical signatures
 * are not implicitly convertible, though one method can be bound to each.
 */
namespace NEM_Review_Client.Controls
{
	public delegate void SeriesSwitchRequestedDelegate(object sender, SeriesOptionEventArgs e);
}
