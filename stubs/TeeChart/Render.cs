// Stand-in for the chart control's painter: one routine lays out titles, legend and axes and draws
// walls, grids, series, axes and legend with System.Drawing, for the screen, Bitmap and print alike.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using Steema.TeeChart.Styles;

namespace Steema.TeeChart
{
    public partial class Chart
    {
        private const float TickLength = 4;
        private static readonly StringFormat Centred = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
        private readonly List<KeyValuePair<Rectangle, Series>> _legendHits = new List<KeyValuePair<Rectangle, Series>>();

        internal void Render(Graphics g, Rectangle bounds)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Brush back = Panel.Brush.Create(bounds, Color.White, 0))
                g.FillRectangle(back, bounds);
            Panel.Bevel.Paint(g, bounds);
            Rectangle r = Panel.Inner(bounds);
            r.Inflate(-3, -3);
            r = DrawTitle(g, Header, r, true);
            r = DrawTitle(g, SubHeader, r, true);
            r = DrawTitle(g, Footer, r, false);
            // The legend, the axis labels and the axis titles all take this one fixed font in this
            // stub, unlike TeeChart, where the legend and each axis's labels and title carry their
            // own font settings.
            using (var font = new Font(FontFamily.GenericSansSerif, 8.25f))
            {
                r = DrawLegend(g, r, font);
                if (r.Width > 20 && r.Height > 20)
                    DrawPlot(g, r, font);
            }
        }

        internal void ClickLegend(Point p)
        {
            if (!Legend.CheckBoxes)
                return;
            foreach (KeyValuePair<Rectangle, Series> hit in _legendHits.Where(h => h.Key.Contains(p)).ToList())
                hit.Value.Active = !hit.Value.Active;
        }

        private static Rectangle DrawTitle(Graphics g, Title title, Rectangle r, bool top)
        {
            if (!title.Visible || title.Text.Trim().Length == 0)
                return r;
            using (Font font = title.Font.Create())
            {
                SizeF size = g.MeasureString(title.Text, font, r.Width, Centred);
                int h = (int)Math.Ceiling(size.Height) + 4;
                var area = new Rectangle(r.X, top ? r.Y : r.Bottom - h, r.Width, h);
                if (!title.Transparent)
                {
                    var box = new RectangleF(area.X + (area.Width - size.Width) / 2 - 3, area.Y, size.Width + 6, h);
                    using (Brush brush = title.Brush.Create(box, Color.White, 0))
                        g.FillRectangle(brush, box);
                }
                using (Brush brush = title.Font.Brush.Create(area, Color.Black, 0))
                    g.DrawString(title.Text, font, brush, area, Centred);
                return top ? Rectangle.FromLTRB(r.Left, r.Top + h, r.Right, r.Bottom) : Rectangle.FromLTRB(r.Left, r.Top, r.Right, r.Bottom - h);
            }
        }

        private Rectangle DrawLegend(Graphics g, Rectangle r, Font font)
        {
            _legendHits.Clear();
            List<Series> items = Series.Where(s => s.ShowInLegend).ToList();
            if (!Legend.Visible || items.Count == 0)
                return r;
            int box = Legend.CheckBoxes ? 16 : 0, rowHeight = Math.Max((int)Math.Ceiling(font.GetHeight(g)), 14) + 3;
            int[] widths = items.Select(s => box + 24 + (int)Math.Ceiling(g.MeasureString(s.Title, font).Width) + 10).ToArray();
            var places = new Point[items.Count];
            Rectangle area;
            // Every alignment other than Bottom puts the legend on the right in this stub, unlike
            // TeeChart, which can also place it at the left or the top of the chart.
            if (Legend.Alignment == LegendAlignments.Bottom)
            {
                var rows = new List<List<int>> { new List<int>() };
                int x = 0;
                for (int i = 0; i < items.Count; i++)
                {
                    if (x + widths[i] > r.Width - 8 && rows.Last().Count > 0)
                    {
                        rows.Add(new List<int>());
                        x = 0;
                    }
                    rows.Last().Add(i);
                    x += widths[i];
                }
                int h = rows.Count * rowHeight + 6;
                area = new Rectangle(r.X, r.Bottom - h, r.Width, h);
                for (int row = 0; row < rows.Count; row++)
                {
                    x = area.X + (area.Width - rows[row].Sum(i => widths[i])) / 2;
                    foreach (int i in rows[row])
                    {
                        places[i] = new Point(x, area.Y + 3 + row * rowHeight);
                        x += widths[i];
                    }
                }
                r = Rectangle.FromLTRB(r.Left, r.Top, r.Right, area.Top);
            }
            else
            {
                int w = Math.Min(widths.Max() + 8, r.Width / 2), h = items.Count * rowHeight + 6;
                area = new Rectangle(r.Right - w, r.Y + Math.Max(0, (r.Height - h) / 2), w, h);
                for (int i = 0; i < items.Count; i++)
                    places[i] = new Point(area.X + 4, area.Y + 3 + i * rowHeight);
                r = Rectangle.FromLTRB(r.Left, r.Top, area.Left, r.Bottom);
            }
            for (int i = 0; i < items.Count; i++)
            {
                Series s = items[i];
                int x = places[i].X, y = places[i].Y, mid = y + rowHeight / 2;
                if (box > 0)
                {
                    var check = new Rectangle(x + 1, mid - 6, 11, 11);
                    g.FillRectangle(Brushes.White, check);
                    g.DrawRectangle(Pens.DimGray, check);
                    if (s.Active)
                    {
                        using (var pen = new Pen(Color.Black, 1.6f))
                        {
                            g.DrawLines(pen, new[] { new Point(check.X + 2, mid), new Point(check.X + 5, mid + 3), new Point(check.X + 9, mid - 3) });
                        }
                    }
                }
                s.DrawSymbol(g, new Rectangle(x + box + 2, mid - 5, 18, 10));
                g.DrawString(s.Title, font, s.Active ? Brushes.Black : Brushes.Gray, x + box + 24, mid - font.GetHeight(g) / 2);
                _legendHits.Add(new KeyValuePair<Rectangle, Series>(new Rectangle(x, y, widths[i], rowHeight), s));
            }
            return r;
        }

        private void DrawPlot(Graphics g, Rectangle r, Font font)
        {
            var all = new List<Axis> { Axes.Left, Axes.Right, Axes.Bottom };
            all.AddRange(Axes.Custom.Where(a => !all.Contains(a)));
            foreach (Series s in Series.Where(s => s.HAxis != null))
            {
                all.AddRange(new[] { s.HAxis, s.VAxis }.Where(a => !all.Contains(a)));
            }
            foreach (Axis a in all)
                a.PrepareRange();
            List<Axis> shown = all.Where(a => Axes.Visible && a.Visible && (Axes.Custom.Contains(a) || a.SeriesOn(false).Any()
                || (Series.Count == 0 && (a == Axes.Left || a == Axes.Bottom)))).ToList();
            float fh = font.GetHeight(g);
            var sizes = new Dictionary<Axis, float>();
            foreach (Axis a in shown.Where(a => a.Horizontal))
                sizes[a] = (a.Ticks.Visible ? TickLength : 0) + (a.Labels.Visible ? fh + 2 : 0) + (a.Title.Text.Length > 0 ? fh + 4 : 0) + 4;
            float top = r.Top + shown.Where(a => a.Horizontal && a.OtherSide).Sum(a => sizes[a]);
            float bottom = r.Bottom - shown.Where(a => a.Horizontal && !a.OtherSide).Sum(a => sizes[a]);
            if (top == r.Top)
                top += fh / 2 + 2;
            foreach (Axis a in all.Where(a => !a.Horizontal))
            {
                a.P0 = bottom;
                a.P1 = top;
                if (shown.Contains(a))
                {
                    a.MakeTicks(g, font);
                    float labels = a.Labels.Visible && a.TickList.Count > 0 ? a.TickList.Max(t => g.MeasureString(t.Value, font).Width) + 3 : 0;
                    sizes[a] = (a.Ticks.Visible ? TickLength : 0) + labels + (a.Title.Text.Length > 0 ? fh + 4 : 0) + 4;
                }
            }
            float left = Math.Max(r.Left + 8, r.Left + shown.Where(a => !a.Horizontal && !a.OtherSide).Sum(a => sizes[a]));
            float right = Math.Min(r.Right - 16, r.Right - shown.Where(a => !a.Horizontal && a.OtherSide).Sum(a => sizes[a]));
            if (right - left < 4 || bottom - top < 4)
                return;
            foreach (Axis a in all.Where(a => a.Horizontal))
            {
                a.P0 = left;
                a.P1 = right;
                if (shown.Contains(a))
                    a.MakeTicks(g, font);
            }
            RectangleF plot = RectangleF.FromLTRB(left, top, right, bottom);
            if (Walls.Visible)
            {
                using (var wall = new SolidBrush(Walls.Color))
                    g.FillRectangle(wall, plot);
                g.DrawRectangle(Pens.Gray, left, top, right - left, bottom - top);
            }
            foreach (Axis a in shown.Where(a => a.Grid.Visible))
            {
                using (Pen pen = a.Grid.Create(Color.Silver))
                {
                    foreach (float q in a.GridValues.Select(a.Pos))
                    {
                        if (a.Horizontal)
                            g.DrawLine(pen, q, top, q, bottom);
                        else
                            g.DrawLine(pen, left, q, right, q);
                    }
                }
            }
            GraphicsState state = g.Save();
            g.SetClip(RectangleF.Inflate(plot, 1, 1));
            foreach (Series s in Series.Where(s => s.Active && s.HAxis != null).ToList())
                s.Draw(g, plot);
            g.Restore(state);
            float[] at = { left, right, bottom, top };
            foreach (Axis a in shown)
            {
                int side = a.Horizontal ? (a.OtherSide ? 3 : 2) : (a.OtherSide ? 1 : 0);
                int outward = side == 0 || side == 3 ? -1 : 1;
                DrawAxis(g, a, at[side], outward, font, fh);
                at[side] += outward * sizes[a];
            }
        }

        private static void DrawAxis(Graphics g, Axis a, float at, int outward, Font font, float fh)
        {
            bool h = a.Horizontal;
            if (h)
                g.DrawLine(Pens.Black, a.P0, at, a.P1, at);
            else
                g.DrawLine(Pens.Black, at, a.P0, at, a.P1);
            float offset = 0;
            if (a.Ticks.Visible)
            {
                using (Pen pen = a.Ticks.Create(Color.Black))
                {
                    foreach (float q in a.GridValues.Select(a.Pos))
                    {
                        if (h)
                            g.DrawLine(pen, q, at, q, at + outward * TickLength);
                        else
                            g.DrawLine(pen, at, q, at + outward * TickLength, q);
                    }
                }
                offset = TickLength;
            }
            if (a.Labels.Visible && a.TickList.Count > 0)
            {
                float widest = 0;
                foreach (KeyValuePair<double, string> t in a.TickList)
                {
                    float q = a.Pos(t.Key);
                    SizeF size = g.MeasureString(t.Value, font);
                    widest = Math.Max(widest, size.Width);
                    if (h)
                        g.DrawString(t.Value, font, Brushes.Black, q - size.Width / 2, outward > 0 ? at + offset + 1 : at - offset - 1 - size.Height);
                    else
                        g.DrawString(t.Value, font, Brushes.Black, outward < 0 ? at - offset - 2 - size.Width : at + offset + 2, q - size.Height / 2);
                }
                offset += h ? fh + 2 : widest + 3;
            }
            if (a.Title.Text.Length > 0)
            {
                float across = at + outward * (offset + fh / 2 + 2), along = (a.P0 + a.P1) / 2;
                GraphicsState state = g.Save();
                g.TranslateTransform(h ? along : across, h ? across : along);
                g.RotateTransform(-a.Title.Angle);
                g.DrawString(a.Title.Text, font, Brushes.Black, 0, 0, Centred);
                g.Restore(state);
            }
        }
    }
}
