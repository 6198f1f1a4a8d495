// Stand-in for the chart control's tools: the tools collection and the marks tip, which shows the
// value (XY) or label of the point under the mouse.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Steema.TeeChart.Styles;

namespace Steema.TeeChart.Tools
{
    public abstract class Tool : Component
    {
    }

    public class ToolsCollection : List<Tool>
    {
        public void Clear(bool dispose)
        {
            Tool[] old = ToArray();
            Clear();
            if (dispose)
                Array.ForEach(old, t => t.Dispose());
        }
    }

    public class MarksTip : Tool
    {
        public Series Series { get; set; }
        public MarksStyles Style { get; set; } = MarksStyles.Label;

        internal string TextAt(Chart chart, Point p)
        {
            foreach (Series s in Series != null ? new[] { Series } : chart.Series.ToArray())
            {
                if (s.Active && s.ParentChart == chart)
                {
                    int i = s.IndexAt(p);
                    if (i >= 0)
                        return s.TipText(i, Style);
                }
            }
            return null;
        }
    }
}
