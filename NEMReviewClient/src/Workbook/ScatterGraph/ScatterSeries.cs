/*
 * Series type for scatter graphs; it passes its graph and data table straight to the base Series.
 */
using System.Data;

namespace NEM_Review_Client.Workbook.ScatterGraph
{
    class ScatterSeries : Series
    {
        public ScatterSeries(ScatterGraph graph, DataTable series)
            :base(graph, series)
        {

        }
    }
}
