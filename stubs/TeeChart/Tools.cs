// Stand-in for the chart control's tools: the tools collection and the marks tip, which shows the
// value (XY) or label of the point under the mouse.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Steema.TeeChart.Styles;

namespace Steema.TeeChart.Tools
{
    public abstract class Tool : Component
    {
        internal Chart ParentChart;
    }

    public class ToolsCollection : Collection<Tool>
    {
        private readonly Chart _chart;

        internal ToolsCollection(Chart chart)
        {
            _chart = chart;
        }

        public void Clear(bool dispose)
        {
            Tool[] old = this.ToArray();
            Clear();
            if (dispose)
            {
                foreach (Tool t in old)
                {
                    t.Dispose();
                }
            }
        }

        protected override void InsertItem(int index, Tool item)
        {
            base.InsertItem(index, item);
            item.ParentChart = _chart;
        }

        protected override void RemoveItem(int index)
        {
            this[index].ParentChart = null;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (Tool t in this)
            {
                t.ParentChart = null;
            }
            base.ClearItems();
        }
    }

    public class MarksTip : Tool
    {
        public Series Series { get; set; }
        public MarksStyles Style { get; set; } = MarksStyles.Label;

        internal string TextAt(Point p)
        {
            if (ParentChart == null)
            {
                return null;
            }
            foreach (Series s in Series != null ? new[] { Series } : ParentChart.Series.ToArray())
            {
                if (s.Active && s.ParentChart == ParentChart)
                {
                    int i = s.IndexAt(p);
                    if (i >= 0)
                    {
                        return s.TipText(i, Style);
                    }
                }
            }
            return null;
        }
    }
}
