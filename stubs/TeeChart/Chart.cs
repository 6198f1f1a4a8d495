// Stand-in for the chart control's model: the chart behind a TChart (titles, legend, panel, aspect,
// walls, axes, series, tools), its collections, enums and helpers, as the program's chart controls use them.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;

namespace Steema.TeeChart
{
    public enum LegendAlignments { Right, Bottom }

    public enum PanelMarginUnits { Percent, Pixels }

    public enum AxisLabelStyle { Auto, Value }

    public enum DateTimeSteps { OneHour, OneDay, OneWeek, OneMonth, ThreeMonths, OneYear }

    public static class Utils
    {
        public static double GetDateTimeStep(DateTimeSteps step)
        {
            switch (step)
            {
                case DateTimeSteps.OneHour: return 1.0 / 24;
                case DateTimeSteps.OneDay: return 1;
                case DateTimeSteps.OneWeek: return 7;
                case DateTimeSteps.OneMonth: return 30;
                case DateTimeSteps.ThreeMonths: return 91;
                default: return 365;
            }
        }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public abstract class ChartObject
    {
        private readonly Action _changed;

        internal ChartObject(Action changed) => _changed = changed;

        protected void Set<T>(ref T field, T value)
        {
            field = value;
            _changed?.Invoke();
        }

        public override string ToString() => string.Empty;
    }

    public class Title : ChartObject
    {
        private string[] _lines = new string[0];
        private bool _visible, _transparent = true;

        internal Title(Action changed, bool visible, float size) : base(changed)
        {
            _visible = visible;
            Font = new ChartFont(changed, size);
            Brush = new ChartBrush(changed, Color.White);
        }

        public string Text
        {
            get => string.Join(Environment.NewLine, _lines);
            set => Lines = (value ?? string.Empty).Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
        }

        [Browsable(false)]
        public string[] Lines { get => _lines; set => Set(ref _lines, value ?? new string[0]); }
        public bool Visible { get => _visible; set => Set(ref _visible, value); }
        public bool Transparent { get => _transparent; set => Set(ref _transparent, value); }
        public ChartFont Font { get; }
        public ChartBrush Brush { get; }
    }

    public class Legend : ChartObject
    {
        private LegendAlignments _alignment = LegendAlignments.Right;
        private bool _checkBoxes, _visible = true;

        internal Legend(Action changed) : base(changed)
        {
        }

        public LegendAlignments Alignment { get => _alignment; set => Set(ref _alignment, value); }
        public bool CheckBoxes { get => _checkBoxes; set => Set(ref _checkBoxes, value); }
        public bool Visible { get => _visible; set => Set(ref _visible, value); }
    }

    public class TeePanel : ChartObject
    {
        private double _left = 3, _right = 3, _top = 3, _bottom = 3;
        private PanelMarginUnits _units;

        internal TeePanel(Action changed) : base(changed)
        {
            Brush = new ChartBrush(changed, Color.White);
            Bevel = new Bevel(changed);
        }

        public ChartBrush Brush { get; }
        public Bevel Bevel { get; }
        public double MarginLeft { get => _left; set => Set(ref _left, value); }
        public double MarginRight { get => _right; set => Set(ref _right, value); }
        public double MarginTop { get => _top; set => Set(ref _top, value); }
        public double MarginBottom { get => _bottom; set => Set(ref _bottom, value); }
        public PanelMarginUnits MarginUnits { get => _units; set => Set(ref _units, value); }

        internal Rectangle Inner(Rectangle r)
        {
            bool pct = _units == PanelMarginUnits.Percent;
            int l = (int)(pct ? r.Width * _left / 100 : _left), rt = (int)(pct ? r.Width * _right / 100 : _right);
            int t = (int)(pct ? r.Height * _top / 100 : _top), b = (int)(pct ? r.Height * _bottom / 100 : _bottom);
            return Rectangle.FromLTRB(r.Left + l, r.Top + t, Math.Max(r.Left + l, r.Right - rt), Math.Max(r.Top + t, r.Bottom - b));
        }
    }

    public class Aspect : ChartObject
    {
        private bool _view3D = true;
        private double _zOffset;

        internal Aspect(Action changed) : base(changed)
        {
        }

        public bool View3D { get => _view3D; set => Set(ref _view3D, value); }
        public double ZOffset { get => _zOffset; set => Set(ref _zOffset, value); }
    }

    public class Walls : ChartObject
    {
        private bool _visible = true;
        private Color _color = Color.FromArgb(250, 250, 250);

        internal Walls(Action changed) : base(changed)
        {
        }

        public bool Visible { get => _visible; set => Set(ref _visible, value); }
        public Color Color { get => _color; set => Set(ref _color, value); }
    }

    public class Axes : ChartObject
    {
        private bool _visible = true;

        internal Axes(Chart chart) : base(chart.Invalidate)
        {
            Left = new Axis(false, false, chart);
            Right = new Axis(false, true, chart);
            Bottom = new Axis(true, false, chart);
            Custom = new CustomAxes();
        }

        public Axis Left { get; }
        public Axis Right { get; }
        public Axis Bottom { get; }
        [Browsable(false)]
        public CustomAxes Custom { get; }
        public bool Visible { get => _visible; set => Set(ref _visible, value); }
    }

    public class CustomAxes : List<Axis>
    {
        public void Clear(bool dispose) => Clear();
    }

    public class SeriesCollection : Collection<Series>
    {
        private readonly Chart _chart;

        internal SeriesCollection(Chart chart) => _chart = chart;

        public void Clear(bool dispose)
        {
            Series[] old = this.ToArray();
            Clear();
            if (dispose)
            {
                foreach (Series s in old)
                    s.Dispose();
            }
        }

        protected override void InsertItem(int index, Series item)
        {
            base.InsertItem(index, item);
            item.ParentChart = _chart;
            _chart.Invalidate();
        }

        protected override void ClearItems()
        {
            foreach (Series s in this)
                s.ParentChart = null;
            base.ClearItems();
            _chart.Invalidate();
        }
    }

    public class Printer
    {
        internal Printer()
        {
        }

        public PrintDocument PrintDocument { get; } = new PrintDocument();
    }

    public partial class Chart
    {
        private readonly TChart _control;

        internal Chart(TChart control)
        {
            _control = control;
            Header = new Title(Invalidate, true, 12);
            SubHeader = new Title(Invalidate, false, 8.25f);
            Footer = new Title(Invalidate, false, 8.25f);
            Legend = new Legend(Invalidate);
            Panel = new TeePanel(Invalidate);
            Aspect = new Aspect(Invalidate);
            Walls = new Walls(Invalidate);
            Axes = new Axes(this);
            Series = new SeriesCollection(this);
            Tools = new ToolsCollection();
        }

        public Title Header { get; }
        public Title SubHeader { get; }
        public Title Footer { get; }
        public Legend Legend { get; }
        public TeePanel Panel { get; }
        public Aspect Aspect { get; }
        public Walls Walls { get; }
        public Axes Axes { get; }
        [Browsable(false)]
        public SeriesCollection Series { get; }
        [Browsable(false)]
        public ToolsCollection Tools { get; }

        internal void Invalidate() => _control?.Invalidate();

        public Bitmap Bitmap()
        {
            Size size = _control?.Size ?? new Size(600, 400);
            var bitmap = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                Color back = _control?.BackColor ?? Color.White;
                g.Clear(back.A == 255 ? back : Color.White);
                Render(g, new Rectangle(Point.Empty, bitmap.Size));
            }
            return bitmap;
        }

        internal string TipAt(Point p)
        {
            foreach (MarksTip tip in Tools.OfType<MarksTip>())
            {
                string text = tip.TextAt(this, p);
                if (text != null)
                    return text;
            }
            return null;
        }
    }
}
