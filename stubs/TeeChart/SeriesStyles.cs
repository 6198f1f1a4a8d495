// Stand-in for the chart control's series styles the program draws: line, area (stacked, 100 %),
// bar (side by side, stacked), points and Gantt bars.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using Steema.TeeChart.Drawing;

namespace Steema.TeeChart.Styles
{
    public enum PointerStyles
    {
        Rectangle, Circle, Triangle, DownTriangle, Cross, DiagCross, Star, Diamond,
        SmallDot, LeftTriangle, RightTriangle, Pentagon, Hexagon, Octagon
    }

    public class SeriesPointer : ChartObject
    {
        // Per style: polygon sides (0 ellipse, -1 plus, -2 diagonal cross, -3 star) and first corner angle.
        private static readonly int[] Sides = { 4, 0, 3, 3, -1, -2, -3, 4, 0, 3, 3, 5, 6, 8 };
        private static readonly int[] Angles = { 45, 0, -90, 90, 0, 0, 0, -90, 0, 180, 0, -90, 0, 22 };
        private PointerStyles _style;

        internal SeriesPointer(Action changed) : base(changed)
        {
        }

        public PointerStyles Style { get => _style; set => Set(ref _style, value); }

        internal void Draw(Graphics g, PointF c, float r, Color color)
        {
            int sides = Sides[(int)_style];
            if (_style == PointerStyles.SmallDot)
                r /= 2;
            using (var brush = new SolidBrush(color))
            using (var pen = new Pen(sides < 0 ? color : ControlDark(color), sides < 0 ? 1.5f : 1))
            {
                if (sides == 0)
                {
                    g.FillEllipse(brush, c.X - r, c.Y - r, 2 * r, 2 * r);
                    g.DrawEllipse(pen, c.X - r, c.Y - r, 2 * r, 2 * r);
                }
                else if (sides > 0)
                {
                    r *= sides == 4 && Angles[(int)_style] == 45 ? 1.4f : 1.2f;
                    PointF[] polygon = Enumerable.Range(0, sides)
                        .Select(i => (Angles[(int)_style] + 360.0 * i / sides) * Math.PI / 180)
                        .Select(a => new PointF(c.X + r * (float)Math.Cos(a), c.Y + r * (float)Math.Sin(a)))
                        .ToArray();
                    g.FillPolygon(brush, polygon);
                    g.DrawPolygon(pen, polygon);
                }
                else
                {
                    if (sides != -2)
                    {
                        g.DrawLine(pen, c.X - r, c.Y, c.X + r, c.Y);
                        g.DrawLine(pen, c.X, c.Y - r, c.X, c.Y + r);
                    }
                    if (sides != -1)
                    {
                        g.DrawLine(pen, c.X - r, c.Y - r, c.X + r, c.Y + r);
                        g.DrawLine(pen, c.X - r, c.Y + r, c.X + r, c.Y - r);
                    }
                }
            }
        }

        internal static Color ControlDark(Color c) => Color.FromArgb(c.A, c.R * 2 / 3, c.G * 2 / 3, c.B * 2 / 3);
    }

    public abstract class CustomPoint : Series
    {
        private CustomStack _stacked;

        protected CustomPoint() => Pointer = new SeriesPointer(Changed);

        public SeriesPointer Pointer { get; }
        public CustomStack Stacked { get => _stacked; set => Set(ref _stacked, value); }

        internal override void Stack(double[] lo, double[] hi)
        {
            if (_stacked == CustomStack.None)
            {
                base.Stack(lo, hi);
                return;
            }
            StackOver(s => s.GetType() == GetType() && s.VAxis == VAxis && ((CustomPoint)s).Stacked == _stacked,
                _stacked == CustomStack.Stack100, lo, hi);
        }

        internal override void Draw(Graphics g, RectangleF plot)
        {
            PointF[] points = ToScreen(Tops(out _));
            for (int i = 0; i < points.Length; i++)
                Pointer.Draw(g, points[i], 4, PointColor(i));
            DrawMarks(g, points);
        }

        internal override void DrawSymbol(Graphics g, Rectangle r) => Pointer.Draw(g, new PointF(r.X + r.Width / 2f, r.Y + r.Height / 2f), 4, DrawColor);
    }

    public class Points : CustomPoint
    {
    }

    public class Line : CustomPoint
    {
        private int _transparency;

        public Line()
        {
            LinePen = new ChartPen(Changed, Color.Empty);
            OutLine = new ChartPen(Changed, Color.Black, false);
        }

        public ChartPen LinePen { get; }
        public ChartPen OutLine { get; }
        public int Transparency { get => _transparency; set => Set(ref _transparency, Math.Max(0, Math.Min(100, value))); }

        internal override void Draw(Graphics g, RectangleF plot)
        {
            PointF[] points = ToScreen(Tops(out _));
            if (points.Length > 1 && LinePen.Visible)
            {
                if (OutLine.Visible)
                {
                    using (Pen outline = OutLine.Create(Color.Black, _transparency, LinePen.Width + 1))
                        g.DrawLines(outline, points);
                }
                using (Pen pen = LinePen.Create(DrawColor, _transparency))
                    g.DrawLines(pen, points);
            }
            else if (points.Length == 1)
                Pointer.Draw(g, points[0], 3, DrawColor);
            DrawMarks(g, points);
        }

        internal override void DrawSymbol(Graphics g, Rectangle r)
        {
            using (Pen pen = LinePen.Create(DrawColor, _transparency))
            {
                pen.Width = Math.Max(2, pen.Width);
                g.DrawLine(pen, r.Left, r.Top + r.Height / 2, r.Right, r.Top + r.Height / 2);
            }
        }
    }

    public class Area : Line
    {
        public Area()
        {
            AreaBrush = new ChartBrush(Changed, Color.Empty);
            AreaLines = new ChartPen(Changed, Color.Empty);
        }

        public ChartBrush AreaBrush { get; }
        public ChartPen AreaLines { get; }

        internal override void Draw(Graphics g, RectangleF plot)
        {
            double[] top = Tops(out double[] bottom);
            PointF[] points = ToScreen(top);
            if (points.Length < 2)
            {
                base.Draw(g, plot);
                return;
            }
            var polygon = new PointF[points.Length * 2];
            for (int i = 0; i < points.Length; i++)
            {
                polygon[i] = points[i];
                polygon[polygon.Length - 1 - i] = new PointF(points[i].X, Stacked == CustomStack.None ? VAxis.P0 : VAxis.Pos(bottom[i]));
            }
            using (Brush brush = AreaBrush.Create(plot, DrawColor, Transparency))
                g.FillPolygon(brush, polygon);
            if (AreaLines.Visible)
            {
                using (Pen pen = AreaLines.Create(SeriesPointer.ControlDark(DrawColor), Transparency))
                    g.DrawLines(pen, points);
            }
            DrawMarks(g, points);
        }

        internal override ChartBrush SymbolBrush => AreaBrush;

        internal override void DrawSymbol(Graphics g, Rectangle r) => FillSymbol(g, r);
    }

    public abstract class CustomBar : Series
    {
        private MultiBars _multiBar;

        protected CustomBar() => Brush = new ChartBrush(Changed, Color.Empty);

        public ChartBrush Brush { get; }
        public MultiBars MultiBar { get => _multiBar; set => Set(ref _multiBar, value); }

        internal override void Stack(double[] lo, double[] hi)
        {
            if (_multiBar == MultiBars.Stacked)
            {
                StackOver(s => s is CustomBar b && b.MultiBar == MultiBars.Stacked && s.HAxis == HAxis && s.VAxis == VAxis, false, lo, hi);
                return;
            }
            for (int i = 0; i < lo.Length; i++)
            {
                lo[i] = 0;
                hi[i] = Y(i);
            }
        }

        private double Gap()
        {
            double gap = double.MaxValue;
            for (int i = 1; i < Count; i++)
            {
                if (X(i) > X(i - 1))
                    gap = Math.Min(gap, X(i) - X(i - 1));
            }
            return gap == double.MaxValue ? 1 : gap;
        }

        internal override void AddExtent(bool horizontal, ref double lo, ref double hi, ref double positive)
        {
            base.AddExtent(horizontal, ref lo, ref hi, ref positive);
            if (horizontal && Count > 0)
            {
                double half = Gap() / 2;
                Accumulate(X(0) - half, ref lo, ref hi, ref positive);
                Accumulate(X(Count - 1) + half, ref lo, ref hi, ref positive);
            }
        }

        private RectangleF[] Rects()
        {
            double[] top = Tops(out double[] bottom);
            int slot = 0, slots = 0, stackedSlot = -1;
            foreach (CustomBar b in ParentChart.Series.OfType<CustomBar>().Where(b => b.Active && b.HAxis == HAxis))
            {
                int mine = b.MultiBar == MultiBars.Stacked && stackedSlot >= 0 ? stackedSlot : slots++;
                if (b.MultiBar == MultiBars.Stacked && stackedSlot < 0)
                    stackedSlot = mine;
                if (b == this)
                    slot = mine;
            }
            var rects = new RectangleF[top.Length];
            if (top.Length == 0)
                return rects;
            float width = Math.Abs(HAxis.Pos(X(0) + Gap()) - HAxis.Pos(X(0))) * 0.8f, each = width / Math.Max(1, slots);
            for (int i = 0; i < top.Length; i++)
            {
                float x = HAxis.Pos(X(i)) - width / 2 + slot * each, y0 = VAxis.Pos(bottom[i]), y1 = VAxis.Pos(top[i]);
                rects[i] = new RectangleF(x, Math.Min(y0, y1), Math.Max(1, each), Math.Abs(y1 - y0));
            }
            return rects;
        }

        internal override void Draw(Graphics g, RectangleF plot)
        {
            RectangleF[] rects = Rects();
            for (int i = 0; i < rects.Length; i++)
            {
                using (Brush brush = Brush.Create(rects[i], PointColor(i), 0))
                    g.FillRectangle(brush, rects[i]);
                g.DrawRectangle(Pens.DimGray, rects[i].X, rects[i].Y, rects[i].Width, rects[i].Height);
            }
            DrawMarks(g, rects.Select(r => new PointF(r.X + r.Width / 2, r.Y)).ToArray());
        }

        internal override ChartBrush SymbolBrush => Brush;

        internal override int IndexAt(Point p)
        {
            RectangleF[] rects = Rects();
            return Array.FindIndex(rects, r => RectangleF.Inflate(r, 2, 2).Contains(p));
        }
    }

    public class Bar : CustomBar
    {
    }

    /// <summary>
    /// This stub draws HorizBar exactly like Bar, as vertical bars standing over X, unlike
    /// TeeChart, whose HorizBar lays its bars horizontally along the value axis.
    /// </summary>
    public class HorizBar : CustomBar
    {
    }

    /// <summary>
    /// NextTasks is loaded here, but Draw paints only the task bars and never a connector, unlike
    /// TeeChart's Gantt, which draws a line from each task to its next task.
    /// </summary>
    public class Gantt : Points
    {
        public Gantt()
        {
            StartValues = NewList(false, true);
            EndValues = NewList(false, true);
            NextTasks = NewList(false, false);
        }

        public ValueList StartValues { get; }
        public ValueList EndValues { get; }
        public ValueList NextTasks { get; }

        internal override bool LabelsVertical => true;

        internal override double LabelPos(int i) => Y(i);

        internal override void AddExtent(bool horizontal, ref double lo, ref double hi, ref double positive)
        {
            for (int i = 0; i < Count; i++)
            {
                if (horizontal)
                {
                    Accumulate(StartValues.Values[i], ref lo, ref hi, ref positive);
                    Accumulate(EndValues.Values[i], ref lo, ref hi, ref positive);
                }
                else
                {
                    Accumulate(Y(i) - 0.5, ref lo, ref hi, ref positive);
                    Accumulate(Y(i) + 0.5, ref lo, ref hi, ref positive);
                }
            }
        }

        private RectangleF Rect(int i)
        {
            float half = Math.Max(2, Math.Min(12, Math.Abs(VAxis.Pos(1) - VAxis.Pos(0)) * 0.3f));
            float x0 = HAxis.Pos(StartValues.Values[i]), x1 = HAxis.Pos(EndValues.Values[i]), y = VAxis.Pos(Y(i));
            return new RectangleF(Math.Min(x0, x1), y - half, Math.Max(2, Math.Abs(x1 - x0)), 2 * half);
        }

        internal override void Draw(Graphics g, RectangleF plot)
        {
            for (int i = 0; i < Count; i++)
            {
                RectangleF r = Rect(i);
                using (var brush = new SolidBrush(PointColor(i)))
                    g.FillRectangle(brush, r);
            }
        }

        internal override int IndexAt(Point p)
        {
            for (int i = 0; i < Count; i++)
            {
                if (RectangleF.Inflate(Rect(i), 1, 1).Contains(p))
                    return i;
            }
            return -1;
        }
    }
}
