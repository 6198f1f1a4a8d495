/*
 * Series type for distribution graphs; it adds nothing to the base series and only requires a
 * DistributionGraph to build it.
 */
using System.Data;

using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;

namespace NEM_Review_Client.Workbook.DistributionGraph
{
    internal class DistributionSeries: Series
    {
        public DistributionSeries(DistributionGraph graph, DataTable series)
            : base(graph, series)
        {
        }
    }
}
