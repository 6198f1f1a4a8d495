// Stand-in for the chart control's axis: its range (automatic from the series tied to it, or set),
// the values read back from those series, and its labels, title, grid and ticks.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;

namespace Steema.TeeChart
{
    public class AxisLabels : ChartObject
    {
        private string _dateTimeFormat = string.Empty, _valueFormat = "#,##0.###";
        private bool _roundFirstLabel = true, _visible = true;
        private AxisLabelStyle _style;

        internal AxisLabels(Action changed) : base(changed)
        {
        }

        public string DateTimeFormat { get => _dateTimeFormat; set => Set(ref _dateTimeFormat, value ?? string.Empty); }
        public string ValueFormat { get => _valueFormat; set => Set(ref _valueFormat, value ?? string.Empty); }
        public bool RoundFirstLabel { get => _roundFirstLabel; set => Set(ref _roundFirstLabel, value); }
        public bool Visible { get => _visible; set => Set(ref _visible, value); }
        public AxisLabelStyle Style { get => _style; set => Set(ref _style, value); }
    }

    public class AxisTitle : ChartObject
    {
        private string _text = string.Empty;
        private int _angle;

        internal AxisTitle(Action changed, int angle) : base(changed) => _angle = angle;

        public string Text { get => _text; set => Set(ref _text, value ?? string.Empty); }
        public int Angle { get => _angle; set => Set(ref _angle, value); }
    }

    public class Axis : ChartObject
    {
        // Date steps: unit (0 hour, 1 day, 2 month, 3 year) and count.
        private static readonly int[,] Steps =
        {
            { 0, 1 }, { 0, 2 }, { 0, 3 }, { 0, 6 }, { 0, 12 }, { 1, 1 }, { 1, 2 }, { 1, 7 }, { 1, 14 },
            { 2, 1 }, { 2, 2 }, { 2, 3 }, { 2, 6 }, { 3, 1 }, { 3, 2 }, { 3, 5 }, { 3, 10 }, { 3, 25 }, { 3, 100 }
        };

        private readonly Chart _chart;
        private bool _horizontal, _otherSide, _visible = true, _autoMin = true, _autoMax = true, _logarithmic, _tickOnLabelsOnly = true;
        private double _minimum, _maximum, _increment;

        internal double Lo, Hi;
        internal bool UseLog;
        internal float P0, P1;
        internal List<KeyValuePair<double, string>> TickList = new List<KeyValuePair<double, string>>();
        internal List<double> GridValues = new List<double>();

        public Axis(Chart c) : this(false, false, c)
        {
        }

        public Axis(bool horizontal, bool otherSide, Chart c) : base(c.Invalidate)
        {
            _chart = c;
            _horizontal = horizontal;
            _otherSide = otherSide;
            Labels = new AxisLabels(c.Invalidate);
            Title = new AxisTitle(c.Invalidate, horizontal ? 0 : 90);
            Grid = new ChartPen(c.Invalidate, Color.FromArgb(190, 190, 190)) { Style = DashStyle.Dot };
            Ticks = new ChartPen(c.Invalidate, Color.Black);
        }

        [Browsable(false)]
        public bool Automatic
        {
            get => _autoMin && _autoMax;
            set
            {
                _autoMin = value;
                Set(ref _autoMax, value);
            }
        }

        public bool AutomaticMinimum { get => _autoMin; set => Set(ref _autoMin, value); }
        public bool AutomaticMaximum { get => _autoMax; set => Set(ref _autoMax, value); }
        public double Minimum { get => _minimum; set => Set(ref _minimum, value); }
        public double Maximum { get => _maximum; set => Set(ref _maximum, value); }
        public double Increment { get => _increment; set => Set(ref _increment, Math.Max(0, value)); }
        public bool Logarithmic { get => _logarithmic; set => Set(ref _logarithmic, value); }
        public bool Visible { get => _visible; set => Set(ref _visible, value); }
        public bool Horizontal { get => _horizontal; set => Set(ref _horizontal, value); }
        public bool OtherSide { get => _otherSide; set => Set(ref _otherSide, value); }
        public bool TickOnLabelsOnly { get => _tickOnLabelsOnly; set => Set(ref _tickOnLabelsOnly, value); }
        public AxisLabels Labels { get; }
        public AxisTitle Title { get; }
        public ChartPen Grid { get; }
        public ChartPen Ticks { get; }

        [Browsable(false)]
        public double MinYValue => Raw(s => s.YValues, false);
        [Browsable(false)]
        public double MaxYValue => Raw(s => s.YValues, true);
        [Browsable(false)]
        public double MinXValue => Raw(s => s.XValues, false);

        public void SetMinMax(double min, double max)
        {
            _autoMin = _autoMax = false;
            _minimum = min;
            Maximum = max;
        }

        public void CalcMinMax(ref double min, ref double max) => Extent(out min, out max, out _);

        internal IEnumerable<Series> SeriesOn(bool activeOnly = true)
        {
            return _chart.Series.Where(s => (s.Active || !activeOnly) && (_horizontal ? s.HAxis : s.VAxis) == this);
        }

        internal bool IsDate => SeriesOn().Any(s => (_horizontal ? s.XValues : s.YValues).DateTime);

        private double Raw(Func<Series, ValueList> list, bool max)
        {
            double[] v = SeriesOn().Where(s => s.Count > 0).Select(s => s.Extreme(list(s), max)).ToArray();
            return v.Length == 0 ? 0 : max ? v.Max() : v.Min();
        }

        private bool Extent(out double lo, out double hi, out double positive)
        {
            lo = double.MaxValue;
            hi = double.MinValue;
            positive = double.MaxValue;
            foreach (Series s in SeriesOn())
                s.AddExtent(_horizontal, ref lo, ref hi, ref positive);
            if (lo > hi)
            {
                lo = hi = 0;
                return false;
            }
            return true;
        }

        internal void PrepareRange()
        {
            bool any = Extent(out double lo, out double hi, out double positive);
            if (!any && IsDate)
            {
                lo = DateTime.Today.ToOADate();
                hi = lo + 1;
            }
            if (!_autoMin)
                lo = _minimum;
            if (!_autoMax)
                hi = _maximum;
            UseLog = _logarithmic && hi > 0;
            if (UseLog && lo <= 0)
                lo = positive < hi ? positive : hi / 10;
            if (hi <= lo)
            {
                double d = lo == 0 ? 1 : Math.Abs(lo) * 0.1;
                if (UseLog)
                    hi = lo * 10;
                else if (hi == lo)
                {
                    lo -= d;
                    hi += d;
                }
                else
                    hi = lo + d;
            }
            Lo = lo;
            Hi = hi;
        }

        internal float Pos(double v)
        {
            double t = UseLog
                ? (Math.Log10(Math.Max(v, Lo)) - Math.Log10(Lo)) / (Math.Log10(Hi) - Math.Log10(Lo))
                : (v - Lo) / (Hi - Lo);
            return (float)Math.Max(-1e5, Math.Min(1e5, P0 + t * (P1 - P0)));
        }

        internal string Format(double v, bool date, string autoFormat)
        {
            try
            {
                if (date)
                    return DateTime.FromOADate(v).ToString(Labels.DateTimeFormat.Length > 0 ? Labels.DateTimeFormat : autoFormat);
                return v.ToString(Labels.ValueFormat);
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException)
            {
                return v.ToString(CultureInfo.CurrentCulture);
            }
        }

        private Series LabelSeries()
        {
            return Labels.Style == AxisLabelStyle.Auto
                ? SeriesOn().FirstOrDefault(s => s.LabelsVertical != _horizontal && s.Labels.Count > 0)
                : null;
        }

        internal void MakeTicks(Graphics g, Font f)
        {
            var ticks = new List<KeyValuePair<double, string>>();
            TickList = ticks;
            GridValues = new List<double>();
            float len = Math.Abs(P1 - P0), fh = f.GetHeight(g);
            if (len < 4)
                return;
            Func<string, float> size = s => _horizontal ? g.MeasureString(s, f).Width + 10 : fh * 1.5f;
            Series labelled = LabelSeries();
            if (labelled != null)
            {
                var seen = new HashSet<double>();
                for (int i = 0; i < labelled.Count && i < labelled.Labels.Count; i++)
                {
                    double v = labelled.LabelPos(i);
                    if (v >= Lo && v <= Hi && !string.IsNullOrEmpty(labelled.Labels[i]) && seen.Add(v))
                        ticks.Add(new KeyValuePair<double, string>(v, labelled.Labels[i]));
                }
                ticks.Sort((a, b) => a.Key.CompareTo(b.Key));
                if (!_tickOnLabelsOnly)
                {
                    var plain = new List<KeyValuePair<double, string>>();
                    NumberTicks(plain, len, size);
                    GridValues = plain.Select(t => t.Key).ToList();
                }
            }
            else if (IsDate && Lo > -657000 && Hi < 2958000)
                DateTicks(ticks, len, size);
            else if (UseLog)
            {
                int a = (int)Math.Floor(Math.Log10(Lo)), b = (int)Math.Ceiling(Math.Log10(Hi));
                int[] mantissas = b - a < 3 ? new[] { 1, 2, 5 } : new[] { 1 };
                for (int e = a; e <= b; e++)
                {
                    foreach (int m in mantissas)
                    {
                        double v = m * Math.Pow(10, e);
                        if (v >= Lo * (1 - 1e-9) && v <= Hi * (1 + 1e-9))
                            ticks.Add(new KeyValuePair<double, string>(v, Format(v, false, null)));
                    }
                }
            }
            else
                NumberTicks(ticks, len, size);
            float last = float.NaN;
            ticks.RemoveAll(t =>
            {
                float p = Pos(t.Key);
                if (!float.IsNaN(last) && Math.Abs(p - last) < size(t.Value))
                    return true;
                last = p;
                return false;
            });
            if (GridValues.Count == 0)
                GridValues = ticks.Select(t => t.Key).ToList();
        }

        private void NumberTicks(List<KeyValuePair<double, string>> ticks, float len, Func<string, float> size)
        {
            float label = Math.Max(size(Format(Lo, false, null)), size(Format(Hi, false, null)));
            double raw = (Hi - Lo) / Math.Max(1, Math.Floor(len / label));
            double e = Math.Pow(10, Math.Floor(Math.Log10(raw))), m = raw / e;
            double step = Math.Max((m <= 1 ? 1 : m <= 2 ? 2 : m <= 5 ? 5 : 10) * e, _increment);
            for (double k = Math.Ceiling(Lo / step - 1e-9); k * step <= Hi + step * 1e-9 && ticks.Count < 1000; k++)
            {
                double v = Math.Abs(k) < 1e-9 ? 0 : k * step;
                ticks.Add(new KeyValuePair<double, string>(v, Format(v, false, null)));
            }
        }

        private static double Days(int i) => Steps[i, 1] * new[] { 1 / 24.0, 1, 30.44, 365.25 }[Steps[i, 0]];

        private static string AutoFormat(int i) => new[] { "dd/MM HH:mm", "dd/MM/yyyy", "MMM yyyy", "yyyy" }[Steps[i, 0]];

        private static DateTime Add(DateTime d, int unit, int n) => unit == 0 ? d.AddHours(n) : unit == 1 ? d.AddDays(n) : unit == 2 ? d.AddMonths(n) : d.AddYears(n);

        private void DateTicks(List<KeyValuePair<double, string>> ticks, float len, Func<string, float> size)
        {
            int count = Steps.GetLength(0), k = 0;
            while (k < count - 1 && Days(k) < _increment * 0.99)
                k++;
            while (k < count - 1 && (Hi - Lo) / Days(k) * size(Format(Hi, true, AutoFormat(k))) > len)
                k++;
            int unit = Steps[k, 0], n = Steps[k, 1];
            DateTime start = DateTime.FromOADate(Lo);
            if (Labels.RoundFirstLabel)
            {
                switch (unit)
                {
                    case 0: start = new DateTime(start.Year, start.Month, start.Day, start.Hour - start.Hour % n, 0, 0); break;
                    case 1: start = start.Date; break;
                    case 2: start = new DateTime(start.Year, start.Month - (start.Month - 1) % n, 1); break;
                    default: start = new DateTime(Math.Max(1, start.Year - start.Year % n), 1, 1); break;
                }
            }
            try
            {
                for (int j = 0; j < 2000; j++)
                {
                    double v = Add(start, unit, n * j).ToOADate();
                    if (v > Hi + 1e-9)
                        break;
                    if (v >= Lo - 1e-9)
                        ticks.Add(new KeyValuePair<double, string>(v, Format(v, true, AutoFormat(k))));
                }
            }
            catch (ArgumentOutOfRangeException)
            {
            }
        }
    }
}
