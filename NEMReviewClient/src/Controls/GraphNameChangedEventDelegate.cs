/*
 * Handler signature whose second parameter, named args, carries a GraphNameChangedEventArgs
 * instance.
 */
namespace NEM_Review_Client.Controls
{
	public delegate void GraphNameChangedEventDelegate(object sender, GraphNameChangedEventArgs args);
}
