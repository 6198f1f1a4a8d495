/*
 * A Windows Forms graph control that plots one graph's X series against its Y series as a TeeChart
 * point chart, labelling each point with a settlement date. UpdateTChart rebuilds the series,
 * tooltip, axes and titles from the current graph whenever it runs. The toggle methods change the
 * chart directly and also store their flags in inherited fields. UpdateTChart reads the stored
 * logarithmic flag back on each rebuild. For printing, the chart's print document gets a page
 * handler that draws the chart bitmap scaled and centred on the page.
 */
using NEM_Review_Client.DataAccess;
using NEM_Review_Client.NRDataTypes.InternalTables;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;

namespace NEM_Review_Client.Controls.ScatterProject
{
    /// <summary>
    /// Casts the inherited Graph to the workbook ScatterGraph type to read the X and Y series names
    /// and units.
    /// </summary>
    public class ScatterGraphControl : GraphControl
    {

        /// <summary>
        /// The components container.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public ScatterGraphControl()
        {
            // Sets the chart's fixed look, such as 2D view, bottom legend with checkboxes and
            // margins, before any graph is bound.
            InitializeComponent();
        }
        /// <inheritdoc/>
        protected override void UpdateTChart()
        {
            // With no graph attached the chart is left exactly as it was.
            if (_graph == null) return;

            _teeChart.Footer.Text = _graph.Description;

            _teeChart.Legend.Alignment = Steema.TeeChart.LegendAlignments.Bottom;
            _teeChart.Legend.Visible = LegendVisible;

            // Removes the previous series so that repeated updates replace the scatter series
            // rather than adding another one.
            _teeChart.Series.Clear(true);

            Points series1 = new Steema.TeeChart.Styles.Points();
            series1.DataSource = new DataView(ProduceDataForChart(Graph.DataTable, _graph.Resolution));

            series1.XValues.DataMember = ((NEM_Review_Client.Workbook.ScatterGraph.ScatterGraph)Graph).XSeries.Name;
            // Treats X values as plain numbers, so the bottom axis is a value axis and not a time
            // axis.
            series1.XValues.DateTime = false;

            series1.YValues.DataMember = ((NEM_Review_Client.Workbook.ScatterGraph.ScatterGraph)Graph).YSeries.Name;

            Steema.TeeChart.Styles.StringList stringList = new Steema.TeeChart.Styles.StringList();
            // Gathers one settlement date per row of the first series, sorted ascending by the
            // default value column. They become point labels by position.
            foreach (TrendingRow row in Graph.SeriesCollection[0].SeriesData.Select("", DataRetriever.DefaultValueCol + " asc"))
            {
                stringList.Add(row.SettlementDate.ToString());
            }

            series1.Color = Color.Black;
            series1.Title = ((NEM_Review_Client.Workbook.ScatterGraph.ScatterGraph)Graph).XSeries.Name + " vs " + ((NEM_Review_Client.Workbook.ScatterGraph.ScatterGraph)Graph).YSeries.Name;

            _teeChart.Series.Add(series1);
            // Labels are matched to points by index, so the nth date labels the nth plotted point.
            series1.Labels = stringList;
            MarksTip marksTip1 = new MarksTip();
            marksTip1.Series = series1;
            // On hover the tooltip shows the point's label, which is its settlement date, rather
            // than its value.
            marksTip1.Style = Steema.TeeChart.Styles.MarksStyles.Label;
            _teeChart.Tools.Add(marksTip1);

            //Axis control.
            _teeChart.Axes.Left.AutomaticMaximum = true;
            _teeChart.Axes.Left.AutomaticMinimum = true;
            double max = 0;
            double min = 0;
            // With automatic range enabled, CalcMinMax fills min and max with the range the axis
            // would choose for the plotted data.
            _teeChart.Axes.Left.CalcMinMax(ref min, ref max);
            _teeChart.Axes.Left.AutomaticMinimum = false;

            // Keeps zero in view unless data goes negative. For example, a computed min of 5 gives
            // an axis from 0, while -3 gives an axis from -3.
            _teeChart.Axes.Left.Minimum = min < 0 ? min : 0;
            _teeChart.Axes.Left.Visible = true;
            GraphControl.FormatYAxisName(_teeChart.Axes.Left, ((NEM_Review_Client.Workbook.ScatterGraph.ScatterGraph)Graph).YSeries.Units, decimalsVisible);
            _teeChart.Axes.Left.Title.Text = ((NEM_Review_Client.Workbook.ScatterGraph.ScatterGraph)Graph).YSeries.Name;

            _teeChart.Axes.Bottom.AutomaticMaximum = true;
            _teeChart.Axes.Bottom.AutomaticMinimum = true;
            // Reuses min and max, which CalcMinMax overwrites with the bottom axis range.
            _teeChart.Axes.Bottom.CalcMinMax(ref min, ref max);
            _teeChart.Axes.Bottom.AutomaticMinimum = false;

            _teeChart.Axes.Bottom.Minimum = min < 0 ? min : 0;
            _teeChart.Axes.Bottom.Visible = true;
            // Formats the bottom axis from the X series units, using the smallest X value as its
            // reference.
            GraphControl.FormatAxisName(_teeChart.Axes.Bottom, ((NEM_Review_Client.Workbook.ScatterGraph.ScatterGraph)Graph).XSeries.Units, decimalsVisible, _teeChart.Axes.Bottom.MinXValue);
            _teeChart.Axes.Bottom.Title.Text = ((NEM_Review_Client.Workbook.ScatterGraph.ScatterGraph)Graph).XSeries.Name;

            _teeChart.Axes.Visible = true;
            _teeChart.Axes.Bottom.Visible = true;
            _teeChart.Axes.Bottom.Labels.Style = Steema.TeeChart.AxisLabelStyle.Value;

            _teeChart.Header.Text = _graph.Name;

            //Check whether the graph can deal with a logarithmic axis. TeeChart may crash with negative values.
            logarithmicAvailable = ((_teeChart.Axes.Left.MinYValue >= 0) && (_teeChart.Axes.Right.MinYValue >= 0) && (_teeChart.Axes.Bottom.MinXValue >= 0));
            // Reapplies the saved logarithmic setting only when logarithmicAvailable is true.
            _teeChart.Axes.Left.Logarithmic = makeLogarithmic && logarithmicAvailable;
            _teeChart.Axes.Right.Logarithmic = makeLogarithmic && logarithmicAvailable;
            _teeChart.Axes.Bottom.Logarithmic = makeLogarithmic && logarithmicAvailable;
        }

        /// <inheritdoc/>
        public override void ToggleDescription(bool show)
        {
            _teeChart.Footer.Visible = show;
            // Remembers the choice in the inherited field as well as applying it to the footer.
            descriptionVisible = show;
        }

        /// <inheritdoc/>
        public override void ToggleLegend(bool show)
        {
            _teeChart.Legend.Visible = show;
            // Remembers the choice in the inherited field as well as applying it to the legend.
            legendVisible = show;
        }

        /// <inheritdoc/>
        public override void ToggleLogarithmic(bool logarithmic)
        {
            _teeChart.Axes.Left.Logarithmic = logarithmic;
            _teeChart.Axes.Right.Logarithmic = logarithmic;
            _teeChart.Axes.Bottom.Logarithmic = logarithmic;
            // Stored so that UpdateTChart reapplies it on the next rebuild, and then only when
            // logarithmicAvailable is true.
            makeLogarithmic = logarithmic;
        }

        public override System.Drawing.Printing.PrintDocument PrinterDocument
        {
            get
            {
                // Attaches the bitmap-printing handler each time the property is read, then
                // returns the chart's own print document.
                _teeChart.Printer.PrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(PrintDocument_PrintPage);
                return _teeChart.Printer.PrintDocument;
            }
        }

        /// <summary>
        /// Handler for the call to print the document, print a bitmap of the graph.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void PrintDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            Bitmap imageToPrint = _teeChart.Bitmap;

            //Scale image to be the appropriate size.
            int bestScale = 0;
            int scaleCounter = 0;
            // Raises the scale in 1% steps while the scaled bitmap still fits strictly inside the
            // page. For example, an 800x600 bitmap on an 850x1100 page fits at 1.06 (848 wide) but
            // not at 1.07 (856 wide).
            while (true)
            {
                double scale = scaleCounter / 100.0;
                int width = (int)(scale * imageToPrint.Width);
                int height = (int)(scale * imageToPrint.Height);
                if (width < e.PageBounds.Width && height < e.PageBounds.Height)
                    scaleCounter++;
                else
                {
                    // The loop stops on the first scale that does not fit, so the best scale is
                    // the step before it.
                    bestScale = scaleCounter - 1;
                    break;
                }
            }

            double bestScaleDouble = bestScale / 100.0;

            //Calculate scaled width and find the left margin to be used when printing. This is to centre the image.
            int scaledWidth = (int)(bestScaleDouble * _teeChart.Width);
            // Applies the chosen scale to the chart control's width and height.
            int scaledHeight = (int)(bestScaleDouble * _teeChart.Height);
            int heightLeft = e.PageBounds.Height - scaledHeight;
            int widthLeft = e.PageBounds.Width - scaledWidth;
            // Splits the leftover page space evenly to centre the image. For example, 1000 wide
            // minus 848 leaves a left offset of 76.
            Rectangle dimensions = new Rectangle(widthLeft / 2, heightLeft / 2, scaledWidth, scaledHeight);

            //Draw image at specified scale.
            e.Graphics.DrawImage(imageToPrint, dimensions);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only on an explicit dispose, not during
            // finalisation.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Component initializer.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // teeChart
            // 
            this._teeChart.Aspect.View3D = false;
            this._teeChart.Aspect.ZOffset = 0D;
            this._teeChart.Header.Font.Brush.Color = System.Drawing.Color.Black;
            this._teeChart.Header.Font.Size = 9;
            this._teeChart.Header.Font.SizeFloat = 9F;
            this._teeChart.Legend.Alignment = Steema.TeeChart.LegendAlignments.Bottom;
            this._teeChart.Legend.CheckBoxes = true;
            this._teeChart.Panel.Bevel.ColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._teeChart.Panel.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._teeChart.Panel.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._teeChart.Panel.Brush.Gradient.UseMiddle = false;
            this._teeChart.Panel.MarginBottom = 0D;
            this._teeChart.Panel.MarginLeft = 0D;
            this._teeChart.Panel.MarginRight = 6D;
            this._teeChart.Panel.MarginTop = 0D;
            this._teeChart.Size = new System.Drawing.Size(746, 511);
            this._teeChart.Walls.Visible = false;
            // 
            // ScatterGraphControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "ScatterGraphControl";
            this.Size = new System.Drawing.Size(792, 557);
            this.ResumeLayout(false);

        }

    }
}
