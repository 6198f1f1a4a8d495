/*
 * Handler signature passing the sender with NewQueryRequestedEventArgs and returning void.
 */
namespace NEM_Review_Client.Controls
{
	public delegate void NewQueryRequestedEventDelegate(object sender, NewQueryRequestedEventArgs e);
}
