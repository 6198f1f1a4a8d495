/*
 * Wraps a graph built from a ScatterGraphBuilder and exposes its two series by position: the first
 * series in the collection is X and the second is Y.
 */
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.Workbook.Common.PostBuildActions;

namespace NEM_Review_Client.Workbook.ScatterGraph
{
    class ScatterGraph : Graph
    {
        public ScatterGraph(ScatterGraphBuilder graphBuilder)
            :base(graphBuilder)
        {
        }

        public ScatterSeries XSeries
        {
            get
            {
                return (ScatterSeries)SeriesCollection[0];
            }
        }

        public ScatterSeries YSeries
        {
            get
            {
                return (ScatterSeries)SeriesCollection[1];
            }
        }
    }
}
