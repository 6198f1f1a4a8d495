/*
 * Three band modes in declaration order: EqualRange is 0 and the default, EqualSize is 1, and
 * SpecificRange is 2.
 */
namespace NEM_Review_Client.Workbook.DistributionGraph
{
	public enum DistributionBandsMode
	{
		EqualRange,
		EqualSize,
		SpecificRange
	}
}
