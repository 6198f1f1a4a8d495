/*
 * Handler signature passing the sender with SeriesOptionColourChangeEventAgrs data and returning
 * void.
 */
namespace NEM_Review_Client.Controls
{
	public delegate void SeriesColorChangeRequestedDelegate(object sender, SeriesOptionColourChangeEventAgrs e);
}
