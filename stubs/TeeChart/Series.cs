// Stand-in for the chart control's series base and value lists: points read from a DataView or
// DataTable by column name (dates as OADate), kept in ascending X order, stacked where asked.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using Steema.TeeChart.Drawing;

namespace Steema.TeeChart.Styles
{
    public enum CustomStack { None, Stack, Stack100 }

    public enum MultiBars { Side, Stacked }

    public enum MarksStyles { XY, Label }

    public enum HorizontalAxis { Bottom, Custom }

    public class StringList : List<string>
    {
    }

    public class ValueList
    {
        private readonly Series _owner;
        private readonly bool _isX, _required;
        private string _dataMember = string.Empty;
        private bool _dateTime;

        internal readonly List<double> Values = new List<double>();

        internal ValueList(Series owner, bool isX, bool required)
        {
            _owner = owner;
            _isX = isX;
            _required = required;
        }

        public string DataMember { get => _dataMember; set => _owner.Reload(ref _dataMember, value ?? string.Empty); }
        public bool DateTime { get => _dateTime; set => _owner.Reload(ref _dateTime, value); }
        public double this[int index] => _owner.Count > index ? Values[index] : throw new ArgumentOutOfRangeException(nameof(index));

        internal bool Read(DataRowView row, DataColumnCollection columns, int index, out double value)
        {
            value = _isX ? index : _required ? 0 : -1;
            if (_dataMember.Length == 0)
                return true;
            if (!columns.Contains(_dataMember))
                return false;
            object o = row[_dataMember];
            if (o == null || o is DBNull)
                return !_required;
            try
            {
                if (o is System.DateTime d)
                    value = d.ToOADate();
                else if (_dateTime && o is string s)
                    value = System.DateTime.Parse(s, CultureInfo.CurrentCulture).ToOADate();
                else
                    value = Convert.ToDouble(o, CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                return false;
            }
        }
    }

    public class SeriesMarks : ChartObject
    {
        private bool _visible;

        internal SeriesMarks(Action changed, bool visible) : base(changed) => _visible = visible;

        public bool Visible { get => _visible; set => Set(ref _visible, value); }
    }

    public abstract class Series : Component
    {
        private static readonly Color[] Palette =
        {
            Color.Red, Color.Green, Color.Gold, Color.Blue, Color.Gray, Color.Fuchsia, Color.Teal, Color.Navy,
            Color.Maroon, Color.Lime, Color.Olive, Color.Purple, Color.Silver, Color.DarkOrange, Color.Aqua, Color.Black
        };

        private readonly List<ValueList> _lists = new List<ValueList>();
        private object _dataSource;
        private string _title, _labelMember = string.Empty;
        private Color _color = Color.Empty;
        private bool _colorEach, _showInLegend = true, _active = true, _dirty = true;
        private Axis _customVertAxis, _customHorizAxis;
        private StringList _labels = new StringList();

        internal Chart ParentChart;

        protected Series()
        {
            XValues = NewList(true, true);
            YValues = NewList(false, true);
            Marks = new SeriesMarks(Changed, this is CustomBar);
        }

        public object DataSource { get => _dataSource; set => Reload(ref _dataSource, value); }
        public string LabelMember { get => _labelMember; set => Reload(ref _labelMember, value ?? string.Empty); }

        public ValueList XValues { get; }
        public ValueList YValues { get; }
        public SeriesMarks Marks { get; }
        public Color Color { get => _color; set => Set(ref _color, value); }
        public bool ColorEach { get => _colorEach; set => Set(ref _colorEach, value); }
        public bool ShowInLegend { get => _showInLegend; set => Set(ref _showInLegend, value); }
        public bool Active { get => _active; set => Set(ref _active, value); }
        public string Title { get => _title ?? GetType().Name; set => Set(ref _title, value); }
        public Axis CustomVertAxis { get => _customVertAxis; set => Set(ref _customVertAxis, value); }
        public Axis CustomHorizAxis { get => _customHorizAxis; set => Set(ref _customHorizAxis, value); }
        public HorizontalAxis HorizAxis => _customHorizAxis != null ? HorizontalAxis.Custom : HorizontalAxis.Bottom;

        public StringList Labels
        {
            get
            {
                Load();
                return _labels;
            }
            set => Set(ref _labels, value ?? new StringList());
        }

        public double MinYValue() => Extreme(YValues, false);

        public double MaxYValue() => Extreme(YValues, true);

        internal Axis HAxis => _customHorizAxis ?? ParentChart?.Axes.Bottom;
        internal Axis VAxis => _customVertAxis ?? ParentChart?.Axes.Left;
        internal virtual bool LabelsVertical => false;

        public int Count
        {
            get
            {
                Load();
                return XValues.Values.Count;
            }
        }

        internal double X(int i) => XValues.Values[i];
        internal double Y(int i) => YValues.Values[i];
        internal virtual double LabelPos(int i) => X(i);

        internal Color DrawColor => _color.IsEmpty ? Palette[Math.Max(0, ParentChart?.Series.IndexOf(this) ?? 0) % Palette.Length] : _color;

        internal Color PointColor(int i) => _colorEach ? Palette[i % Palette.Length] : DrawColor;

        protected ValueList NewList(bool isX, bool required)
        {
            var list = new ValueList(this, isX, required);
            _lists.Add(list);
            return list;
        }

        protected void Set<T>(ref T field, T value)
        {
            field = value;
            Changed();
        }

        internal void Changed() => ParentChart?.Invalidate();

        internal void Reload<T>(ref T field, T value)
        {
            _dirty = true;
            Set(ref field, value);
        }

        internal double Extreme(ValueList list, bool max)
        {
            Load();
            return list.Values.Count == 0 ? 0 : max ? list.Values.Max() : list.Values.Min();
        }

        private void Load()
        {
            if (!_dirty)
                return;
            _dirty = false;
            foreach (ValueList list in _lists)
                list.Values.Clear();
            bool ownLabels = _labelMember.Length > 0;
            if (ownLabels)
                _labels = new StringList();
            DataView view = _dataSource as DataView ?? (_dataSource as DataTable)?.DefaultView;
            if (view == null)
                return;
            DataColumnCollection columns = view.Table.Columns;
            var rows = new List<double[]>();
            var texts = new List<string>();
            foreach (DataRowView row in view)
            {
                var values = new double[_lists.Count];
                bool ok = true;
                for (int j = 0; j < _lists.Count && ok; j++)
                    ok = _lists[j].Read(row, columns, rows.Count, out values[j]);
                if (ok)
                {
                    rows.Add(values);
                    texts.Add(ownLabels && columns.Contains(_labelMember) ? Convert.ToString(row[_labelMember], CultureInfo.CurrentCulture) : null);
                }
            }
            foreach (int i in Enumerable.Range(0, rows.Count).OrderBy(i => rows[i][0]))
            {
                for (int j = 0; j < _lists.Count; j++)
                    _lists[j].Values.Add(rows[i][j]);
                if (ownLabels)
                    _labels.Add(texts[i]);
            }
        }

        // Bottom and top of each point as drawn: the value itself, or its place in a stack.
        internal virtual void Stack(double[] lo, double[] hi)
        {
            for (int i = 0; i < lo.Length; i++)
                lo[i] = hi[i] = Y(i);
        }

        protected void StackOver(Func<Series, bool> sameGroup, bool percent, double[] lo, double[] hi)
        {
            var below = new Dictionary<double, double>();
            var total = new Dictionary<double, double>();
            bool before = true;
            foreach (Series s in ParentChart?.Series ?? Enumerable.Empty<Series>())
            {
                if (s == this)
                    before = false;
                if (!s.Active || !sameGroup(s))
                    continue;
                for (int i = 0; i < s.Count; i++)
                {
                    if (before && s != this)
                        below[s.X(i)] = below.TryGetValue(s.X(i), out double b) ? b + s.Y(i) : s.Y(i);
                    total[s.X(i)] = total.TryGetValue(s.X(i), out double t) ? t + s.Y(i) : s.Y(i);
                }
            }
            for (int i = 0; i < lo.Length; i++)
            {
                below.TryGetValue(X(i), out double b);
                double scale = percent && total.TryGetValue(X(i), out double t) && t != 0 ? 100 / t : 1;
                lo[i] = b * scale;
                hi[i] = (b + Y(i)) * scale;
            }
        }

        internal double[] Tops(out double[] lo)
        {
            int n = Count;
            lo = new double[n];
            var hi = new double[n];
            Stack(lo, hi);
            return hi;
        }

        internal virtual void AddExtent(bool horizontal, ref double lo, ref double hi, ref double positive)
        {
            if (horizontal)
            {
                for (int i = 0; i < Count; i++)
                    Accumulate(X(i), ref lo, ref hi, ref positive);
                return;
            }
            double[] top = Tops(out double[] bottom);
            for (int i = 0; i < top.Length; i++)
            {
                Accumulate(bottom[i], ref lo, ref hi, ref positive);
                Accumulate(top[i], ref lo, ref hi, ref positive);
            }
        }

        protected static void Accumulate(double v, ref double lo, ref double hi, ref double positive)
        {
            lo = Math.Min(lo, v);
            hi = Math.Max(hi, v);
            if (v > 0)
                positive = Math.Min(positive, v);
        }

        internal PointF[] ToScreen(double[] top)
        {
            var points = new PointF[top.Length];
            for (int i = 0; i < top.Length; i++)
                points[i] = new PointF(HAxis.Pos(X(i)), VAxis.Pos(top[i]));
            return points;
        }

        internal abstract void Draw(Graphics g, RectangleF plot);

        internal virtual ChartBrush SymbolBrush => null;

        internal virtual void DrawSymbol(Graphics g, Rectangle r) => FillSymbol(g, r);

        protected void FillSymbol(Graphics g, Rectangle r)
        {
            using (Brush b = SymbolBrush?.Create(r, DrawColor, 0) ?? new SolidBrush(DrawColor))
                g.FillRectangle(b, r);
            g.DrawRectangle(Pens.DimGray, r);
        }

        internal virtual int IndexAt(Point p)
        {
            if (HAxis == null || VAxis == null)
                return -1;
            PointF[] points = ToScreen(Tops(out _));
            int best = -1;
            double bestDistance = 8 * 8;
            for (int i = 0; i < points.Length; i++)
            {
                double dx = points[i].X - p.X, dy = points[i].Y - p.Y, d = dx * dx + dy * dy;
                if (d <= bestDistance)
                {
                    bestDistance = d;
                    best = i;
                }
            }
            return best;
        }

        internal string TipText(int i, MarksStyles style)
        {
            if (style == MarksStyles.Label && i < Labels.Count && !string.IsNullOrEmpty(_labels[i]))
                return _labels[i];
            string y = VAxis.Format(Y(i), YValues.DateTime, "g");
            return style == MarksStyles.Label ? y : HAxis.Format(X(i), XValues.DateTime, "g") + "  " + y;
        }

        protected void DrawMarks(Graphics g, PointF[] points)
        {
            if (!Marks.Visible)
                return;
            using (var font = new Font(FontFamily.GenericSansSerif, 7.5f))
            {
                for (int i = 0; i < points.Length; i++)
                {
                    string text = VAxis.Format(Y(i), YValues.DateTime, "g");
                    SizeF size = g.MeasureString(text, font);
                    var box = new RectangleF(points[i].X - size.Width / 2, points[i].Y - size.Height - 6, size.Width, size.Height);
                    g.FillRectangle(Brushes.LightYellow, box);
                    g.DrawRectangle(Pens.Gray, box.X, box.Y, box.Width, box.Height);
                    g.DrawString(text, font, Brushes.Black, box.Location);
                }
            }
        }
    }
}
