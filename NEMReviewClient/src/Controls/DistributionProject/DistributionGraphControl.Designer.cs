namespace NEM_Review_Client.Controls.DistributionProject {
    using Steema.TeeChart;
    using Steema.TeeChart.Styles;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing.Drawing2D;
    using System.Drawing.Printing;
    using System.Windows.Forms;

    /// <summary>
    /// Overload of the graph control to add specific properties to the Distribution graphs
    /// </summary>
    public class DistributionGraphControl : GraphControl {
        /// <summary> Required designer variable. </summary>
        private IContainer components = null;

        /// <summary>
        /// Constructor.  Members are set to default properties
        /// </summary>
        public DistributionGraphControl() {
            InitializeComponent();
        }

        /// <summary>
        /// Shows or hides the description at the bottom of the graph
        /// </summary>
        /// <param name="show">Whether or not the field is shown</param>
        public override void ToggleDescription(Boolean show) {
            _teeChart.Footer.Visible = show;

            descriptionVisible = show;
        }

        /// <summary>
        /// Shows or hides the legend for the series being plotted
        /// </summary>
        /// <param name="show">Whether or not the field is shown</param>
        public override void ToggleLegend(Boolean show) {
            _teeChart.Legend.Visible = show;

            legendVisible = show;
        }

        /// <summary>
        /// Gets the print document of the chart, with the page handler attached.
        /// </summary>
        public override PrintDocument PrinterDocument {
            get {
                _teeChart.Printer.PrintDocument.PrintPage += this.PrintDocument_PrintPage;
                return _teeChart.Printer.PrintDocument;
            }
        }

        /// <summary>
        /// Updates the chart according to the graph file configuration
        /// </summary>
        protected override void UpdateTChart() {
            if (_graph == null) {
                return;
            }

            _teeChart.Footer.Text = _graph.Description;

            _teeChart.Legend.Alignment = LegendAlignments.Bottom;

            _teeChart.Series.Clear(true);
            _teeChart.Axes.Custom.Clear();

            Dictionary<string, int> colourFrequency = new Dictionary<string, int>();

            foreach (Workbook.Series series in (Graph).SeriesCollection) {
                Area dataArea = new Area();

                dataArea.AreaBrush.Color = series.Color;
                dataArea.AreaLines.Color = series.Color;
                if (colourFrequency.ContainsKey(series.Color.ToString() + series.Type.ToString())) {

                    int count = colourFrequency[series.Color.ToString() + series.Type.ToString()];
                    if (count < 52) {
                        dataArea.AreaBrush.Style = (HatchStyle)Enum.GetValues(typeof(HatchStyle)).GetValue(count);
                    }
                    ++colourFrequency[series.Color.ToString() + series.Type.ToString()];
                }
                else {
                    colourFrequency.Add(series.Color.ToString() + series.Type.ToString(), 1);
                }

                dataArea.DataSource = new DataView(ProduceDataForChart(series.SeriesData, _graph.Resolution));

                dataArea.XValues.DataMember = "SettlementDate";
                dataArea.XValues.DateTime = true;

                dataArea.YValues.DataMember = "Value";

                dataArea.Stacked = CustomStack.Stack100;

                dataArea.Color = series.Color;
                dataArea.Title = series.Name;

                _teeChart.Series.Add(dataArea);
            }


            Workbook.TrendingGraph.TrendingSeries trendingSeries = ((Workbook.DistributionGraph.DistributionGraph)Graph).ActualDataSeries;

            if (trendingSeries != null) {

                Line chartOneLine = new Line();

                (chartOneLine).Transparency = 0;

                chartOneLine.Color = trendingSeries.Color;
                (chartOneLine).OutLine.Visible = true;

                chartOneLine.Title = trendingSeries.Name;

                chartOneLine.Stacked = CustomStack.None;

                chartOneLine.DataSource = new DataView(ProduceDataForChart(trendingSeries.SeriesData, _graph.Resolution));

                chartOneLine.XValues.DataMember = "SettlementDate";
                chartOneLine.XValues.DateTime = true;

                Steema.TeeChart.Axis newAxis = new Steema.TeeChart.Axis(_teeChart.Chart);

                FormatYAxisName(newAxis, trendingSeries.Units, decimalsVisible);

                chartOneLine.YValues.DataMember = "Value";
                chartOneLine.CustomVertAxis = newAxis;

                newAxis.Title.Angle = 90; // Angle vertical axis name

                _teeChart.Axes.Custom.Add(newAxis);

                newAxis.AutomaticMaximum = false;
                newAxis.AutomaticMinimum = false;

                Double trendingSeriesMinY = chartOneLine.MinYValue();

                newAxis.SetMinMax(trendingSeriesMinY > 0 ? 0 : trendingSeriesMinY, chartOneLine.MaxYValue());

                newAxis.Visible = true;
                newAxis.Horizontal = false;
                newAxis.OtherSide = true;

                newAxis.Grid.Visible = false;

                _teeChart.Series.Add(chartOneLine);

                _teeChart.Panel.MarginUnits = Steema.TeeChart.PanelMarginUnits.Percent;
                _teeChart.Panel.MarginLeft = 0;
                _teeChart.Panel.MarginRight = 9;
                _teeChart.Panel.MarginBottom = 0;
                _teeChart.Panel.MarginTop = 0;


            }


            // Axis Formatting
            _teeChart.Axes.Left.AutomaticMaximum = true;
            _teeChart.Axes.Left.AutomaticMinimum = false;
            _teeChart.Axes.Left.Minimum = 0;
            _teeChart.Axes.Left.Visible = true;
            _teeChart.Axes.Left.Title.Text = "% of time";
            _teeChart.Axes.Left.Labels.ValueFormat = "0 \"%\"";

            _teeChart.Axes.Bottom.Automatic = true;
            ChangeAxisDateDisplay(_teeChart.Axes.Bottom, Graph.Resolution);

            _teeChart.Axes.Visible = true;
            _teeChart.Axes.Bottom.Visible = true;

            _teeChart.Header.Text = _graph.Name;

            logarithmicAvailable = false;
        }

        /// <summary>
        /// Specific a printing event handler for the Teechart printing event.
        /// This is necessary to make the graph print scaled to fit and centred on the page.
        /// </summary>
        /// <param name="sender">The Event Raiser.</param>
        /// <param name="e">Print Page Event Arguments</param>
        private void PrintDocument_PrintPage(Object sender, System.Drawing.Printing.PrintPageEventArgs e) {
            System.Drawing.Bitmap image;
            image = _teeChart.Bitmap;

            Int32 KK = 0;

            for (Int32 k = 0; k < 1000000; k++) {
                Double zoom = k / 100d;

                Int32 newImageWidth = (Int32)(zoom * image.Width);
                Int32 newimageHeight = (Int32)(zoom * image.Height);

                if (newImageWidth < e.PageBounds.Width && newimageHeight < e.PageBounds.Height) {
                    KK++;
                }
                else {
                    KK--;
                    break;
                }
            }

            Double newZoom = KK / 100d;

            Int32 newWidthRect = (Int32)(newZoom * _teeChart.Width);
            Int32 newHeightRect = (Int32)(newZoom * _teeChart.Height);
            Int32 tempHeight = e.PageBounds.Height - newHeightRect;
            Int32 tempWidth = e.PageBounds.Width - newWidthRect;

            System.Drawing.Rectangle targetRect = new System.Drawing.Rectangle(tempWidth / 2, tempHeight / 2, newWidthRect, newHeightRect);

            e.Graphics.DrawImage(image, targetRect);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(Boolean disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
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
            // GraphControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "DistributionGraphControl";
            this.Size = new System.Drawing.Size(792, 557);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
