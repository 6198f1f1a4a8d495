/*
 * Handler signature passing the sender together with a GraphCreatedEventArgs payload.
 */
namespace NEM_Review_Client.Controls
{
	public delegate void GraphCreatedEventDelegate(object sender, GraphCreatedEventArgs e);
}
