// Stand-in for the chart control's drawing helpers (brush, pen, font, gradient, bevel), written from
// the way the program's chart controls set them.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Steema.TeeChart.Drawing
{
    public class Gradient : ChartObject
    {
        private bool _visible, _useMiddle;
        private Color _startColor = Color.White, _middleColor = Color.LightGray, _endColor = Color.Gray;

        internal Gradient(Action changed) : base(changed)
        {
        }

        public bool Visible { get => _visible; set => Set(ref _visible, value); }
        public bool UseMiddle { get => _useMiddle; set => Set(ref _useMiddle, value); }
        public Color StartColor { get => _startColor; set => Set(ref _startColor, value); }
        public Color MiddleColor { get => _middleColor; set => Set(ref _middleColor, value); }
        public Color EndColor { get => _endColor; set => Set(ref _endColor, value); }
    }

    public class ChartBrush : ChartObject
    {
        private Color _color;
        private HatchStyle? _style;

        internal ChartBrush(Action changed, Color color) : base(changed)
        {
            _color = color;
            Gradient = new Gradient(changed);
        }

        public Color Color { get => _color; set => Set(ref _color, value); }
        public HatchStyle? Style { get => _style; set => Set(ref _style, value); }
        public Gradient Gradient { get; }

        internal Brush Create(RectangleF r, Color fallback, int transparency)
        {
            Color c = ChartPen.Fade(_color.IsEmpty ? fallback : _color, transparency);
            if (Gradient.Visible && r.Width > 0 && r.Height > 0)
            {
                // The gradient here always runs vertically, whereas the library's gradient has its
                // own direction setting.
                var lg = new LinearGradientBrush(r, Gradient.StartColor, Gradient.EndColor, LinearGradientMode.Vertical);
                if (Gradient.UseMiddle)
                {
                    lg.InterpolationColors = new ColorBlend
                    {
                        Colors = new[] { Gradient.StartColor, Gradient.MiddleColor, Gradient.EndColor },
                        Positions = new[] { 0f, 0.5f, 1f }
                    };
                }
                return lg;
            }
            if (_style.HasValue)
                return new HatchBrush(_style.Value, c, Color.Transparent);
            return new SolidBrush(c);
        }
    }

    public class ChartPen : ChartObject
    {
        private Color _color;
        private int _width = 1, _transparency;
        private DashStyle _style = DashStyle.Solid;
        private bool _visible;

        internal ChartPen(Action changed, Color color, bool visible = true) : base(changed)
        {
            _color = color;
            _visible = visible;
        }

        public Color Color { get => _color; set => Set(ref _color, value); }
        public int Width { get => _width; set => Set(ref _width, value); }
        public DashStyle Style { get => _style; set => Set(ref _style, value == DashStyle.Custom ? DashStyle.Solid : value); }
        public int Transparency { get => _transparency; set => Set(ref _transparency, Math.Max(0, Math.Min(100, value))); }
        public bool Visible { get => _visible; set => Set(ref _visible, value); }

        internal Pen Create(Color fallback, int transparency = 0, float extraWidth = 0)
        {
            int t = 100 - (100 - _transparency) * (100 - Math.Max(0, Math.Min(100, transparency))) / 100;
            return new Pen(Fade(_color.IsEmpty ? fallback : _color, t), Math.Max(1, _width) + extraWidth) { DashStyle = _style };
        }

        internal static Color Fade(Color c, int transparency) => transparency <= 0 ? c : Color.FromArgb(c.A * (100 - Math.Min(100, transparency)) / 100, c);
    }

    public class ChartFont : ChartObject
    {
        private float _size;

        internal ChartFont(Action changed, float size) : base(changed)
        {
            _size = size;
            Brush = new ChartBrush(changed, Color.Black);
        }

        public ChartBrush Brush { get; }
        [System.ComponentModel.Browsable(false)]
        public int Size { get => (int)Math.Round(_size); set => SizeFloat = value; }
        public float SizeFloat { get => _size; set => Set(ref _size, value > 0 ? value : 8.25f); }

        /// <summary>
        /// The family is always generic sans serif here, whereas the library's chart font keeps its
        /// own name.
        /// </summary>
        internal Font Create() => new Font(FontFamily.GenericSansSerif, _size);
    }

    public class Bevel : ChartObject
    {
        private Color _colorTwo = Color.Gray;

        internal Bevel(Action changed) : base(changed)
        {
        }

        public Color ColorTwo { get => _colorTwo; set => Set(ref _colorTwo, value); }

        internal void Paint(Graphics g, Rectangle r)
        {
            using (var two = new Pen(_colorTwo))
            {
                g.DrawLines(Pens.White, new[] { new Point(r.Left, r.Bottom - 1), r.Location, new Point(r.Right - 1, r.Top) });
                g.DrawLines(two, new[] { new Point(r.Right - 1, r.Top), new Point(r.Right - 1, r.Bottom - 1), new Point(r.Left, r.Bottom - 1) });
            }
        }
    }
}
