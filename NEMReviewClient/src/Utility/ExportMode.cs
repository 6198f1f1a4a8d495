/*
 * Export formats; CSV is the only member, so default(ExportMode) and an uninitialised field both
 * equal CSV (0).
 */
namespace NEM_Review_Client.Utility
{
	public enum ExportMode
	{
		CSV
	}
}
