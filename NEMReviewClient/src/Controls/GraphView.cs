/*
 * Enumerates three graph views with default underlying values: Design is 0, Chart is 1 and Table
 * is 2.
 */
namespace NEM_Review_Client.Controls
{
	public enum GraphView
	{
		Design,
		Chart,
		Table
	}
}
