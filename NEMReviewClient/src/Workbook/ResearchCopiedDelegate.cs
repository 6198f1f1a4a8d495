/*
 * Handler signature passing the sender with ResearchCopiedEventArgs and returning void.
 */
namespace NEM_Review_Client.Workbook
{
	public delegate void ResearchCopiedDelegate(object sender, ResearchCopiedEventArgs e);
}
