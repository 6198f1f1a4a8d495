/*
 * Distribution graph that can hold one trending series of actual data next to the series the base
 * graph keeps. Replacing that series disposes the old one, and GetAllSeries reports it after all
 * base series.
 */
using System.Collections.Generic;

using NEM_Review_Client.Workbook.TrendingGraph;

namespace NEM_Review_Client.Workbook.DistributionGraph
{
    public class DistributionGraph: Graph
    {
        private TrendingSeries actualDataSeries;

        public DistributionGraph(DistributionGraphBuilder graphBuilder)
            : base(graphBuilder)
        {
        }

        public TrendingSeries ActualDataSeries
        {
            get
            {
                return actualDataSeries;
            }
            set
            {
                // Disposing the outgoing series before storing the new one keeps only the series
                // currently held alive.
                if (actualDataSeries != null)
                {
                    actualDataSeries.Dispose();
                }
                actualDataSeries = value;
            }
        }

        public override List<Series> GetAllSeries()
        {
            List<Series> series = base.GetAllSeries();

            // The actual-data series is optional; when none is set, the list holds only the base
            // series.
            if (actualDataSeries != null)
            {
                series.Add(actualDataSeries);
            }
            return series;
        }
    }
}
