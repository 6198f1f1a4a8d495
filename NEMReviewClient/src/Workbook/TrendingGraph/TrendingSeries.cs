/*
 * Series type for trending graphs; it hands its graph and data table unchanged to the base Series.
 */
using System.Data;

namespace NEM_Review_Client.Workbook.TrendingGraph
{
    public class TrendingSeries : Series
    {
        public TrendingSeries(Graph graph, DataTable series)
            :base(graph, series)
        {
        }
    }
}
