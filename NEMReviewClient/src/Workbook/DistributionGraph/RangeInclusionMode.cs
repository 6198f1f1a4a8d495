/*
 * Two inclusion modes: MaxOnly is 0 and therefore the default, and MaxAndMin is 1.
 */
namespace NEM_Review_Client.Workbook.DistributionGraph
{
    public enum RangeInclusionMode
    {
        MaxOnly,
        MaxAndMin
    }
}
