/*
 * Generator outage graph whose DataTable is the data of its first series, not a table built from
 * all series, so at least one series must exist before the table is read.
 */
using System.Data;

namespace NEM_Review_Client.Workbook.GeneratorOutages
{
    /// <summary>
    /// Removes the dependence to create dummy series
    /// </summary>
    class GeneratorGraph : Graph
    {

        public GeneratorGraph(GeneratorGraphBuilder graphBuilder)
            : base(graphBuilder)
        {
        }

        public override System.Data.DataTable DataTable
        {
            get
            {
                return SeriesCollection[0].SeriesData;
            }
        }

    }
}
