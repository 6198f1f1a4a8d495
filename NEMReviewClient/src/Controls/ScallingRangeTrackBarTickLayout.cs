/*
 * Three tick layouts in declaration order: Base10 is 0 and the default, Base2 is 1, and Dates is
 * 2.
 */
namespace NEM_Review_Client.Controls
{
	public enum ScallingRangeTrackBarTickLayout
	{
		Base10,
		Base2,
		Dates
	}
}
