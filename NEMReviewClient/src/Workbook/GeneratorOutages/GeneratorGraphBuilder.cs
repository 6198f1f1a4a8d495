/*
 * Graph builder for generator outages. Its GetGraph step produces a GeneratorGraph bound to this
 * builder, and that graph exposes its first series' data as its table.
 */
using System.Collections.Generic;

namespace NEM_Review_Client.Workbook.GeneratorOutages
{
    class GeneratorGraphBuilder: GraphBuilder
    {
        public override List<SeriesOptions> GetSeriesOptions()
        {
            throw new System.NotImplementedException();
        }

        protected override Graph GetGraph()
        {
            return new GeneratorGraph(this);
        }

        public override object Clone()
        {
            throw new System.NotImplementedException();
        }

        public override void WriteTo(GraphBuilder graph)
        {
            throw new System.NotImplementedException();
        }
    }
}
