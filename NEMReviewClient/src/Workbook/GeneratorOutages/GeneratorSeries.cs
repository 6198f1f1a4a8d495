/*
 * Series type for generator outage graphs, made by GeneratorSeriesBuilder.GetSeries; it adds
 * nothing to the base series.
 */
using System.Data;

using NEM_Review_Client.NRDataTypes.InternalTables;

using Series = NEM_Review_Client.Workbook.Series;

namespace NEM_Review_Client.Workbook.GeneratorOutages
{
    class GeneratorSeries : Series
    {
        public GeneratorSeries(Graph graph, DataTable series)
            : base(graph, series)
        {
        }
    }
}
