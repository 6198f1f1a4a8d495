/*
 * Shows a workbook graph on a TeeChart chart by rebuilding the chart's series, custom vertical
 * axes, tools and labels from the graph's series collection whenever UpdateTChart runs. Stacking
 * is not stored in a field: the Stacked property reads it back from the chart's Line, Bar,
 * HorizBar and Area series and writes it to each of them, then serializes the chart into
 * _graph.FormattingInfo. SetGraph, once the base accepts a graph, reads the stacked state and
 * writes it back so that all supported series agree. UpdateTChart chooses between one shared left
 * axis and one custom axis per unit, works out which stacking and logarithmic options can be
 * offered, and reapplies the stored logarithmic choice. Printing scales the chart bitmap to fit
 * the page and centers it.
 */
using System;
using System.Collections.Generic;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using System.Drawing.Drawing2D;
using Steema.TeeChart;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace NEM_Review_Client.Controls.TrendingProject
{
    /// <summary>
    /// Graph control for displaying a tChart and series that can be converted from saved data.
    /// </summary>
    public partial class TrendingGraphControl : GraphControl
    {
        /// <summary>
        /// Default contructor.
        /// </summary>
        public TrendingGraphControl()
            : base()
        {
            // InitializeComponent only sets properties on _teeChart, such as no 3D, a bottom
            // legend with check boxes and a transparent background. It assumes _teeChart is
            // already non-null here, since this class never assigns it.
            InitializeComponent();
        }

        /// <summary>
        /// Get/set of whether the graph is stacked, which displays the series on top of 
        /// each other
        /// </summary>
        public override bool Stacked
        {
            get
            {
                // The value comes from the series, so a chart with no series, or with only Points
                // series, reads as not stacked.
                return GetGraphStacked(_teeChart);
            }
            set
            {
                // Setting the value also writes the serialized chart back into _graph through
                // SetGraphStacked.
                SetGraphStacked(_teeChart, value);
            }
        }

        /// <summary>
        /// Sets the chart to be stacked or not
        /// </summary>
        /// <param name="tChart">The chart that is being changed</param>
        /// <param name="value">Whether stacked or not</param>
        private void SetGraphStacked(TChart tChart, bool value)
        {
            // Only Line, HorizBar, Bar and Area series are changed. Any other series type, such as
            // Points, keeps its current settings.
            foreach (Series series in tChart.Series)
            {
                if (series is Line)
                {
                    Line temp = series as Line;
                    if (value)
                    {
                        // Line and Area series stack through CustomStack, while the bar types
                        // below use MultiBar, whose unstacked form is Side, with bars placed next
                        // to each other.
                        temp.Stacked = CustomStack.Stack;
                    }
                    else
                    {
                        temp.Stacked = CustomStack.None;
                    }
                }
                else if (series is HorizBar)
                {
                    HorizBar temp = series as HorizBar;
                    if (value)
                    {
                        temp.MultiBar = MultiBars.Stacked;
                    }
                    else
                    {
                        temp.MultiBar = MultiBars.Side;
                    }
                }
                else if (series is Bar)
                {
                    Bar temp = series as Bar;
                    if (value)
                    {
                        temp.MultiBar = MultiBars.Stacked;
                    }
                    else
                    {
                        temp.MultiBar = MultiBars.Side;
                    }
                }
                else if (series is Area)
                {
                    Area temp = series as Area;
                    if (value)
                    {
                        temp.Stacked = CustomStack.Stack;
                    }
                    else
                    {
                        temp.Stacked = CustomStack.None;
                    }
                }
            }
            // Stores the chart's serialized formatting in _graph.FormattingInfo so that the
            // stacking choice is saved with the graph.
            _graph.FormattingInfo = saveChartToString(_teeChart);
        }

        /// <summary>
        /// Gets whether a TChart is stacked or not
        /// </summary>
        /// <param name="tChart">the TChart to determine stacking for</param>
        /// <returns>true if stacked, false if not</returns>
        private bool GetGraphStacked(TChart tChart)
        {
            // Returns true as soon as any supported series is stacked. For example, an unstacked
            // Line followed by a stacked Bar gives true, while no supported series gives false.
            foreach (Series series in tChart.Series)
            {
                if (series is Line)
                {
                    if ((series as Line).Stacked == CustomStack.Stack)
                    {
                        return true;
                    }
                    continue;
                }
                else if (series is HorizBar)
                {
                    if ((series as HorizBar).MultiBar == MultiBars.Stacked)
                    {
                        return true;
                    }
                    continue;
                }
                else if (series is Bar)
                {
                    if ((series as Bar).MultiBar == MultiBars.Stacked)
                    {
                        return true;
                    }
                    continue;
                }
                else if (series is Area)
                {
                    if ((series as Area).Stacked == CustomStack.Stack)
                    {
                        return true;
                    }
                    continue;
                }
            }
            return false;
        }

        /// <summary>
        /// Sets the graph from the given graph
        /// </summary>
        /// <param name="graph">graph to set to</param>
        public override bool SetGraph(NEM_Review_Client.Workbook.Graph graph)
        {
            // The base class decides whether the graph is accepted. The stacking steps run only
            // when it is.
            if (base.SetGraph(graph))
            {
                // Reading and then writing normalizes the chart: if any supported series came back
                // stacked, every supported series becomes stacked, and the formatting is saved
                // again.
                bool stacked = GetGraphStacked(_teeChart);
                SetGraphStacked(_teeChart, stacked);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Updates all of the charting settings based on current settings
        /// </summary>
        protected override void UpdateTChart()
        {
            // With no graph loaded, the chart is left exactly as it was.
            if (_graph == null)
            {
                return;
            }
            // A MarksTip is added for each series further down, so the old tools must be cleared
            // first or each rebuild would add duplicates.
            _teeChart.Tools.Clear();
            _teeChart.Footer.Text = _graph.Description;
            _teeChart.Legend.Alignment = LegendAlignments.Bottom;
            _teeChart.Legend.Visible = LegendVisible;
            _teeChart.Series.Clear(true);

            // New custom axes are created for each unit during this rebuild, so the old ones are
            // removed first.
            _teeChart.Axes.Custom.Clear();

            // Counts the series already seen for each color-plus-type key, so that series sharing
            // a color and type get different hatch, pointer or dash styles.
            Dictionary<string, int> patternIndexes = new Dictionary<string, int>();
            // In multi-axis mode, maps each unit to the one custom vertical axis that all series
            // of that unit share.
            Dictionary<NRDataTypes.Unit, Axis> unitAxisDictionary = new Dictionary<NRDataTypes.Unit, Steema.TeeChart.Axis>();

            bool multiYAxis = false;
            // The first series' units serve as the reference, and multiYAxis becomes true at the
            // first series whose units differ.
            NRDataTypes.Unit copiedUnits = _graph.SeriesCollection[0].Units;
            foreach (NEM_Review_Client.Workbook.Series series in _graph.SeriesCollection)
            {
                if (series.Units != copiedUnits)
                {
                    multiYAxis = true;
                    break;
                }
            }

            // Keeps the smallest MinValue seen for each unit, which is later passed to
            // FormatYAxisName for that unit's axis.
            Dictionary<NRDataTypes.Unit, double> unitMinDictionary = new Dictionary<NRDataTypes.Unit, double>();

            foreach (NEM_Review_Client.Workbook.Series series in Graph.SeriesCollection)
            {
                Series cSeries;
                switch (series.Type)
                {
                    case NRDataTypes.GraphTypes.Area:
                        cSeries = new Area();
                        Area currentArea = cSeries as Area;

                        currentArea.AreaBrush.Color = series.Color;
                        currentArea.AreaLines.Color = series.Color;

                        // The first series with a given key records 1 and keeps the default solid
                        // brush. Each later series uses the current count as an index into the
                        // HatchStyle values. For example, three Area series in the same color get
                        // the default, then values[1], then values[2].
                        if (patternIndexes.ContainsKey(series.Color.ToString() + series.Type.ToString()))
                        {
                            int temp = patternIndexes[series.Color.ToString() + series.Type.ToString()];
                            // From a count of 52 upward, further series with the same key keep the
                            // default brush, but the count still goes up.
                            if (temp < 52)
                            {
                                currentArea.AreaBrush.Style = ((HatchStyle[])Enum.GetValues(typeof(HatchStyle)))[temp];
                            }
                            patternIndexes[series.Color.ToString() + series.Type.ToString()]++;
                        }
                        else
                        {
                            patternIndexes.Add(series.Color.ToString() + series.Type.ToString(), 1);
                        }
                        break;
                    case NRDataTypes.GraphTypes.Bar:
                        cSeries = new Bar();
                        (cSeries as Bar).Marks.Visible = false;

                        if (patternIndexes.ContainsKey(series.Color.ToString() + series.Type.ToString()))
                        {
                            int temp = patternIndexes[series.Color.ToString() + series.Type.ToString()];
                            if (temp < 52)
                            {
                                (cSeries as Bar).Brush.Style = ((HatchStyle[])Enum.GetValues(typeof(HatchStyle)))[temp];
                            }
                            patternIndexes[series.Color.ToString() + series.Type.ToString()]++;
                        }
                        else
                        {
                            patternIndexes.Add(series.Color.ToString() + series.Type.ToString(), 1);
                        }
                        break;
                    case NRDataTypes.GraphTypes.Point:
                        cSeries = new Points();
                        if (patternIndexes.ContainsKey(series.Color.ToString() + series.Type.ToString()))
                        {
                            int temp = patternIndexes[series.Color.ToString() + series.Type.ToString()];
                            // Pointer styles are taken only for indexes below 14. Later series
                            // with the same key keep the default pointer.
                            if (temp < 14)
                            {
                                (cSeries as Points).Pointer.Style = ((PointerStyles[])Enum.GetValues(typeof(PointerStyles)))[temp];
                            }
                            patternIndexes[series.Color.ToString() + series.Type.ToString()]++;
                        }
                        else
                        {
                            patternIndexes.Add(series.Color.ToString() + series.Type.ToString(), 1);
                        }
                        break;
                    case NRDataTypes.GraphTypes.Line:
                    // Any other GraphTypes value is drawn as a Line.
                    default:

                        cSeries = new Line();
                        (cSeries as Line).LinePen.Width = 2;
                        (cSeries as Line).LinePen.Transparency = 0;

                        if (patternIndexes.ContainsKey(series.Color.ToString() + series.Type.ToString()))
                        {
                            int temp = patternIndexes[series.Color.ToString() + series.Type.ToString()];
                            // DashStyle values run Solid, Dash, Dot, DashDot, DashDotDot, Custom.
                            // The limit of 5 gives the second to fifth same-colored lines Dash
                            // through DashDotDot, and Custom is never chosen.
                            if (temp < 5)
                            {
                                (cSeries as Line).LinePen.Style = ((DashStyle[])Enum.GetValues(typeof(DashStyle)))[temp];
                            }
                            patternIndexes[series.Color.ToString() + series.Type.ToString()]++;
                        }
                        else
                        {
                            patternIndexes.Add(series.Color.ToString() + series.Type.ToString(), 1);
                        }
                        break;
                }
                // The series binds to a DataView over the table returned by ProduceDataForChart.
                // That table must contain SettlementDate and Value columns, because those names
                // are bound below.
                cSeries.DataSource = new DataView(ProduceDataForChart(series.SeriesData, _graph.Resolution));
                cSeries.XValues.DataMember = "SettlementDate";
                cSeries.XValues.DateTime = true;

                // With a single unit, every series uses the chart's default vertical axis.
                if (!multiYAxis)
                {
                    cSeries.YValues.DataMember = "Value";
                }
                else if (unitAxisDictionary.ContainsKey(series.Units))
                {
                    // A later series with an already seen unit shares that unit's axis and lowers
                    // the unit's recorded minimum if its own MinValue is smaller.
                    cSeries.CustomVertAxis = unitAxisDictionary[series.Units];
                    cSeries.YValues.DataMember = "Value";
                    if (series.MinValue < unitMinDictionary[series.Units])
                    {
                        unitMinDictionary[series.Units] = series.MinValue;
                    }
                }
                else
                {
                    // The first series of a unit creates its axis. The axis is registered both in
                    // the dictionary and in Axes.Custom so that later series of the same unit find
                    // it.
                    Axis lastAxis = new Axis(_teeChart.Chart);
                    cSeries.YValues.DataMember = "Value";
                    cSeries.CustomVertAxis = lastAxis;
                    unitAxisDictionary.Add(series.Units, lastAxis);
                    unitMinDictionary.Add(series.Units, series.MinValue);
                    _teeChart.Axes.Custom.Add(lastAxis);
                }

                if (multiYAxis)
                {
                    // The margins depend only on multiYAxis but are set again on every pass. The 9
                    // percent on each side leaves space for axes on both sides of the chart.
                    _teeChart.Panel.MarginUnits = Steema.TeeChart.PanelMarginUnits.Percent;
                    _teeChart.Panel.MarginLeft = 9;
                    _teeChart.Panel.MarginRight = 9;
                    _teeChart.Panel.MarginBottom = 0;
                    _teeChart.Panel.MarginTop = 0;
                }
                else
                {
                    _teeChart.Panel.MarginUnits = Steema.TeeChart.PanelMarginUnits.Percent;
                    _teeChart.Panel.MarginBottom = 0;
                    _teeChart.Panel.MarginLeft = 0;
                    _teeChart.Panel.MarginRight = 0;
                    _teeChart.Panel.MarginTop = 0;
                }
                cSeries.Color = series.Color;
                // ColorEach is false so that every point takes the series color rather than a
                // color of its own.
                cSeries.ColorEach = false;
                cSeries.Title = series.Name;
                _teeChart.Series.Add(cSeries);
                // Each series gets its own MarksTip in XY style, which shows both the x and y
                // values of a point.
                MarksTip markTip = new MarksTip();
                markTip.Series = cSeries;
                markTip.Style = MarksStyles.XY;
                _teeChart.Tools.Add(markTip);
            }

            if (!multiYAxis)
            {
                // The automatic range is turned on only long enough for CalcMinMax to report the
                // data range. The minimum is then fixed at 0 unless the data go below zero. For
                // example, data from 5 to 80 start at 0, and data from -3 to 80 start at -3.
                _teeChart.Axes.Left.AutomaticMaximum = true;
                _teeChart.Axes.Left.AutomaticMinimum = true;
                double rightMax = 0;
                double rightMin = 0;
                _teeChart.Axes.Left.CalcMinMax(ref rightMin, ref rightMax);
                _teeChart.Axes.Left.AutomaticMinimum = false;
                _teeChart.Axes.Left.Minimum = (rightMin < 0 ? rightMin : 0);
                _teeChart.Axes.Left.Visible = true;
                FormatYAxisName(_teeChart.Axes.Left, copiedUnits, decimalsVisible);
            }
            else
            {
                // A Dictionary's Keys and Values enumerate in the same order, so axisArray[i] is
                // the axis for unitArray[i].
                Axis[] axisArray = new Axis[unitAxisDictionary.Count];
                NRDataTypes.Unit[] unitArray = new NEM_Review_Client.NRDataTypes.Unit[unitAxisDictionary.Count];
                unitAxisDictionary.Values.CopyTo(axisArray, 0);
                unitAxisDictionary.Keys.CopyTo(unitArray, 0);
                
                for (int i = 0; i < axisArray.Length; i++)
                {
                    Axis currentAxis = axisArray[i];
                    NRDataTypes.Unit unit = unitArray[i];
                    currentAxis.AutomaticMaximum = true;
                    currentAxis.AutomaticMinimum = true;
                    double rightMax = 0;
                    double rightMin = 0;
                    currentAxis.CalcMinMax(ref rightMin, ref rightMax);
                    currentAxis.AutomaticMinimum = false;
                    currentAxis.Minimum = (rightMin < 0 ? rightMin : 0);
                    currentAxis.Visible = true;
                    currentAxis.Horizontal = false;
                    // The first axis stays in its default position with its grid. Every other axis
                    // is moved to the other side with its grid hidden, so only one set of grid
                    // lines is drawn.
                    if (i > 0)
                    {
                        currentAxis.OtherSide = true;
                        currentAxis.Grid.Visible = false;
                    }
                    FormatYAxisName(currentAxis, unit, decimalsVisible, unitMinDictionary[unit]);
                }
            }

            // The bottom axis ranges automatically, and its date labels are formatted for the
            // graph's resolution.
            _teeChart.Axes.Bottom.Automatic = true;
            ChangeAxisDateDisplay(_teeChart.Axes.Bottom, Graph.Resolution);

            _teeChart.Axes.Visible = true;
            _teeChart.Axes.Bottom.Visible = true;
            _teeChart.Header.Text = _graph.Name;
            if (!multiYAxis)
            {
                // With one unit, stacking is offered for two or more series. With several units,
                // it is offered only when there are more series than axes, meaning at least one
                // unit has two series. For example, 3 series in 2 units give 3 > 2, which is true.
                stackAvailable = _graph.SeriesCollection.Count > 1;
            }
            else
            {
                stackAvailable = _graph.SeriesCollection.Count > _teeChart.Axes.Custom.Count;
            }
            if (multiYAxis)
            {
                // Logarithmic scaling is never offered with several axes. With one unit, it is
                // offered only when neither the left nor the right axis has a negative minimum
                // value.
                logarithmicAvailable = false;
            }
            else if (_teeChart.Axes.Left.MinYValue >= 0 && _teeChart.Axes.Right.MinYValue >= 0)
            {
                logarithmicAvailable = true;
            }
            else
            {
                logarithmicAvailable = false;
            }
            // Reapplies the stored choice after every rebuild, only when it is currently
            // available.
            _teeChart.Axes.Left.Logarithmic = makeLogarithmic && logarithmicAvailable;
            _teeChart.Axes.Right.Logarithmic = makeLogarithmic && logarithmicAvailable;
        }

        /// <summary>
        /// Toggles whether the desription annotation is visible
        /// </summary>
        /// <param name="show">should the description be visible</param>
        public override void ToggleDescription(bool show)
        {
            // The Footer holds _graph.Description, which UpdateTChart sets, and descriptionVisible
            // records the chosen state.
            _teeChart.Footer.Visible = show;
            descriptionVisible = show;
        }

        /// <summary>
        /// Toggles whether the legend is visible
        /// </summary>
        /// <param name="show">should the legend be visible</param>
        public override void ToggleLegend(bool show)
        {
            // UpdateTChart sets Legend.Visible from LegendVisible on every rebuild, while
            // legendVisible records the chosen state.
            _teeChart.Legend.Visible = show;
            legendVisible = show;
        }

        /// <summary>
        /// Saves the chart formatting into the graph when the editor closes
        /// </summary>
        private void tceChartEditor_CloseEditor(object sender, EventArgs e)
        {
            // The editor can close when no graph is loaded, in which case there is nowhere to save
            // the formatting.
            if (_graph != null)
            {
                _graph.FormattingInfo = saveChartToString(_teeChart);
            }
        }

        /// <summary>
        /// The printing document for the previewer/printer
        /// </summary>
        public override System.Drawing.Printing.PrintDocument PrinterDocument
        {
            get
            {
                // Hooks PrintPage to PrintDocument_PrintPage and hands out TeeChart's own
                // PrintDocument, so each printed page is drawn by the method below.
                _teeChart.Printer.PrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(PrintDocument_PrintPage);
                return _teeChart.Printer.PrintDocument;
            }
        }

        /// <summary>
        /// Creates the printout for the given print page
        /// </summary>
        private void PrintDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Raises the scale in steps of 0.01 until the scaled bitmap reaches the page width or
            // height, then takes the step before that. For example, an 800x600 bitmap on an
            // 850x1100 page stops at i=107, because 856 >= 850, which gives bestFit 106 and a
            // scale of 1.06.
            Bitmap bitmap = _teeChart.Bitmap;

            int bestFit = 0;
            for (int i = 0; ; i++)
            {
                double testSize = (double)i / 100;
                int currentControlX = (int)(testSize * bitmap.Width);
                int currentControlY = (int)(testSize * bitmap.Height);
                if (currentControlX >= e.PageBounds.Width || currentControlY >= e.PageBounds.Height)
                {
                    bestFit = i - 1;
                    break;
                }
            }
            double percentScale = (double)bestFit / 100;
            // The scaled size is taken from the control's Width and Height, and half of the
            // leftover page space on each axis becomes the offset that centers the image. For
            // example, a page 850 wide and a chart scaled to 848 leave 2, which gives an x of 1.
            int scaledWidth = (int)(percentScale * _teeChart.Width);
            int scaledHeight = (int)(percentScale * _teeChart.Height);
            int salvageY = e.PageBounds.Height - scaledHeight;
            int salvageX = e.PageBounds.Width - scaledWidth;
            Rectangle new_region = new Rectangle(salvageX / 2, salvageY / 2, scaledWidth, scaledHeight);

            e.Graphics.DrawImage(bitmap, new_region);
        }

        /// <summary>
        /// Sets the control to a logarithmic or linear axis visible
        /// </summary>
        /// <param name="logarithmic">Whether the axis is logarithmic or linear</param>
        public override void ToggleLogarithmic(bool logarithmic)
        {
            // Applies the choice straight away without checking logarithmicAvailable. The stored
            // makeLogarithmic is masked by availability the next time UpdateTChart rebuilds the
            // chart.
            _teeChart.Axes.Left.Logarithmic = logarithmic;
            _teeChart.Axes.Right.Logarithmic = logarithmic;
            makeLogarithmic = logarithmic;
        }
    }
}
