/*
 * Its parameters match Windows Forms Control.SetStyle(ControlStyles, bool), so that method can be
 * bound to this delegate and invoked through it.
 */
namespace NEM_Review_Client.Utility
{
	using System.Windows.Forms;

	public delegate void SetStyleDelegate(ControlStyles flag, bool value);
}
