/*
 * Shows the first series of the graph object as a Gantt chart, with one bar per row spanning
 * date-time start and end values, and fits that chart onto a printed page. UpdateTChart rebuilds
 * the chart's series and tools from _graph on every call, binding the series to data columns by
 * the names "Start", "End", "Y", "Labels" and "NextTask", and adds a marks tip that shows each
 * bar's label. The toggle methods keep the chart's footer or legend visibility in step with the
 * inherited flags. PrinterDocument attaches a page handler that scales the chart bitmap by the
 * largest whole percent that fits inside the page and draws it centred.
 */
using System;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using Steema.TeeChart.Tools;
using Steema.TeeChart.Styles;
using Steema.TeeChart;

namespace NEM_Review_Client.Controls.GeneratorProject
{
    /// <summary>
    /// Graph control based on the graph object that will have a series of generators
    /// showing information on the unit status and output
    /// </summary>
    public class GeneratorGraphControl : GraphControl
    {
        /// <summary>
        /// Required designer variable
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public GeneratorGraphControl()
        {
            InitializeComponent();
            // The legend is also forced hidden on every chart update, so this flag and
            // UpdateTChart agree.
            legendAvailable = false;
        }

        /// <summary>
        /// Update chart
        /// </summary>
        protected override void UpdateTChart()
        {
            if(_graph == null)
            {
                return;
            }
            _teeChart.Footer.Text = _graph.Description;
            _teeChart.Legend.Visible = false;
            _teeChart.Header.Text = _graph.Name;

            // Clearing first means repeated updates replace the single Gantt series and its tip
            // instead of stacking new ones.
            _teeChart.Series.Clear(true);
            _teeChart.Tools.Clear(true);

            Gantt s = new Gantt();

            // Only the first series in the graph's collection is drawn.
            s.DataSource = _graph.SeriesCollection[0].SeriesData;
            s.Color = Color.Black;
            s.Title = "Generator Information";
            s.ShowInLegend = false;

            // Labels
            s.EndValues.DataMember = "End";
            s.EndValues.DateTime = true;
            s.LabelMember = "Labels";

            s.StartValues.DataMember = "Start";
            s.StartValues.DateTime = true;

            s.XValues.DataMember = "Start";
            s.XValues.DateTime = true;

            s.YValues.DataMember = "Y";
            s.NextTasks.DataMember = "NextTask";

            _teeChart.Series.Add(s);

            // Add in the mark tip tool so we get tool tips that show the name
            MarksTip tip = new MarksTip();
            tip.Series = s;
            tip.Style = MarksStyles.Label;

            _teeChart.Tools.Add(tip);

            // A fixed left axis from -1 to one above the largest Y keeps the outer bars off the
            // axis edges, e.g. rows 0 to 4 give an axis of -1 to 5.
            _teeChart.Axes.Left.Automatic = false;
            _teeChart.Axes.Left.Minimum = -1;
            _teeChart.Axes.Left.Maximum = _teeChart.Axes.Left.MaxYValue + 1;

            _teeChart.Axes.Bottom.Automatic = true;
            _teeChart.Axes.Left.TickOnLabelsOnly = false;

            _teeChart.Axes.Visible = true;
            _teeChart.Axes.Bottom.Visible = true;

            _teeChart.Header.Text = _graph.Name;
        }

        /// <summary>
        /// Toggle the description on or off
        /// </summary>
        /// <param name="show"></param>
        public override void ToggleDescription(bool show)
        {
            _teeChart.Footer.Visible = show;
            descriptionVisible = show;
        }

        /// <summary>
        /// Toggle the legend on or off
        /// </summary>
        /// <param name="show"></param>
        public override void ToggleLegend(bool show)
        {
            _teeChart.Legend.Visible = show;
            legendVisible = show;
        }

        /// <summary>
        /// Fit the image onto the paper
        /// </summary>
        public override PrintDocument PrinterDocument
        {
            get
            {
                // The handler draws the scaled bitmap onto each page of the chart's own print
                // document.
                _teeChart.Printer.PrintDocument.PrintPage += new PrintPageEventHandler(PrintDocument_PrintPage);
                return _teeChart.Printer.PrintDocument;
            }
        }

        // Get the ratio of the size for the image
        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            Bitmap image = _teeChart.Bitmap;
            int ratio = 0;
            int count = 0;
            // Count goes up one percent at a time while the scaled image still fits strictly
            // inside the page, so the first count that fails is one past the largest fit. For
            // example, an 800x500 image on an 850x1100 page fits at 106% (848 wide) but not at
            // 107% (856 wide), giving a ratio of 106.
            while(true)
            {
                double sizeRatio = (double)count / 100;
                int width = (int)(sizeRatio * image.Width);
                int height = (int)(sizeRatio * image.Height);
                if (width < e.PageBounds.Width && height < e.PageBounds.Height)
                {
                    count +=1;
                    continue;
                }
                ratio = count -1;
                break;
            }
            double widthRatio = (double)ratio / 100;
            int newWidth = (int)(widthRatio * _teeChart.Width);
            int newHeight = (int)(widthRatio * _teeChart.Height);
            // The space left over is split evenly, so halving it centres the image; in the example
            // the offsets are 1 and 285.
            int graphHeight = e.PageBounds.Height - newHeight;
            int graphWidth = e.PageBounds.Width - newWidth;
            Rectangle printSize = new Rectangle(graphWidth / 2, graphHeight / 2, newWidth, newHeight);
            e.Graphics.DrawImage(image, printSize);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class is disposed after the designer components.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // _teeChart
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
            // GeneratorGraphControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "GeneratorGraphControl";
            this.Size = new System.Drawing.Size(792, 557);
            this.ResumeLayout(false);
        }
    }
}
