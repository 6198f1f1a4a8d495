using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using NEM_Review_Client.Workbook;


namespace NEM_Review_Client.Controls.ComparisonProject
{
    public class ComparisonGraphControl : GraphControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public ComparisonGraphControl()
        {
            InitializeComponent();
        }

        protected override void UpdateTChart()
        {
            if (_graph == null)
            {
                return;
            }

            _teeChart.Footer.Text = _graph.Description;
            _teeChart.Legend.Alignment = LegendAlignments.Bottom;
            _teeChart.Legend.Visible = LegendVisible;

            _teeChart.Series.Clear(true);
            _teeChart.Axes.Custom.Clear(true);
            bool SimilarResolutions = false;
            NRDataTypes.Resolution Resolution = NRDataTypes.Resolution.Everything;

            foreach (Workbook.Series s in _graph.SeriesCollection)
            {
                if (Resolution == NRDataTypes.Resolution.Everything)
                {
                    if (s.Resolution == NRDataTypes.Resolution.TradingPeriod || s.Resolution == NRDataTypes.Resolution.Day || s.Resolution == NRDataTypes.Resolution.Week)
                    {
                        Resolution = s.Resolution;
                    }
                    else
                    {
                        SimilarResolutions = false;
                        break;
                    }
                }
                else
                {
                    if (s.Resolution != Resolution)
                    {
                        SimilarResolutions = false;
                        break;
                    }
                }

                SimilarResolutions = true;
            }
            if (!SimilarResolutions)
            {
                DateTime StartDate = _graph.SeriesCollection[0].StartDateTime;
                foreach (Workbook.Series s in _graph.SeriesCollection)
                {
                    if (s.StartDateTime != StartDate)
                    {
                        SimilarResolutions = false;
                        break;
                    }
                    else
                    {
                        SimilarResolutions = true;
                    }
                }
            }
            Dictionary<string, int> colourCode = new Dictionary<string, int>();
            foreach (Workbook.Series series in Graph.SeriesCollection)
            {

                Steema.TeeChart.Styles.Series graphSeries;
                switch (series.Type)
                {
                    case NRDataTypes.GraphTypes.Area:
                        graphSeries = new Area();
                        Area a = (Area)graphSeries;
                        a.AreaBrush.Color = series.Color;
                        a.AreaLines.Color = series.Color;
                        if (colourCode.ContainsKey("" + series.Color.ToString() + series.Type.ToString()))
                        {
                            int colourRef = colourCode["" + series.Color.ToString() + series.Type.ToString()];
                            if (colourRef < 52)
                            {
                                a.AreaBrush.Style = ((HatchStyle[])Enum.GetValues(typeof(HatchStyle)))[colourRef];
                            }
                            colourCode["" + series.Color.ToString() + series.Type.ToString()] += 1;
                        }
                        else
                        {
                            colourCode.Add("" + series.Color.ToString() + series.Type.ToString(), 1);
                        }
                        break;
                    case NRDataTypes.GraphTypes.Bar:
                        graphSeries = new Bar();

                        if (colourCode.ContainsKey("" + series.Color.ToString() + series.Type.ToString()))
                        {
                            int colourRef = colourCode["" + series.Color.ToString() + series.Type.ToString()];
                            if (colourRef < 52)
                            {
                                ((CustomBar)(Bar)graphSeries).Brush.Style = ((HatchStyle[])Enum.GetValues(typeof(HatchStyle)))[colourRef];
                            }
                            colourCode["" + series.Color.ToString() + series.Type.ToString()] += 1;
                        }
                        else
                        {
                            colourCode.Add("" + series.Color.ToString() + series.Type.ToString(), 1);
                        }

                        break;
                    case NRDataTypes.GraphTypes.Scatter:
                        graphSeries = new Points();
                        if (colourCode.ContainsKey("" + series.Color.ToString() + series.Type.ToString()))
                        {
                            int colourRef = colourCode["" + series.Color.ToString() + series.Type.ToString()];
                            if (colourRef < 14)
                            {
                                ((CustomPoint)(Points)graphSeries).Pointer.Style = ((PointerStyles[])Enum.GetValues(typeof(PointerStyles)))[colourRef];
                            }
                            colourCode["" + series.Color.ToString() + series.Type.ToString()] += 1;
                        }
                        else
                        {
                            colourCode.Add("" + series.Color.ToString() + series.Type.ToString(), 1);
                        }
                        break;
                    default:
                        graphSeries = new Line();

                        ((Line)graphSeries).LinePen.Width = 2;
                        ((Line)graphSeries).LinePen.Transparency = 0;

                        if (colourCode.ContainsKey("" + series.Color.ToString() + series.Type.ToString()))
                        {
                            int colourRef = colourCode["" + series.Color.ToString() + series.Type.ToString()];
                            if (colourRef < 5)
                            {
                                ((Line)graphSeries).LinePen.Style = ((DashStyle[])Enum.GetValues(typeof(DashStyle)))[colourRef];
                            }
                            colourCode["" + series.Color.ToString() + series.Type.ToString()] += 1;
                        }
                        else
                        {
                            colourCode.Add("" + series.Color.ToString() + series.Type.ToString(), 1);
                        }
                        break;
                }

                graphSeries.DataSource = new DataView(GraphControl.ProduceDataForChart(series.SeriesData, series.Resolution));
                graphSeries.XValues.DataMember = "SettlementDate";
                graphSeries.XValues.DateTime = true;
                graphSeries.YValues.DataMember = "Value";

                if (!SimilarResolutions)
                {
                    graphSeries.CustomHorizAxis = new Steema.TeeChart.Axis(true, false, _teeChart.Chart);
                    _teeChart.Axes.Custom.Add(graphSeries.CustomHorizAxis);
                    graphSeries.CustomHorizAxis.Automatic = true;
                    GraphControl.ChangeAxisDateDisplay(graphSeries.CustomHorizAxis, series.Resolution);
                    graphSeries.CustomHorizAxis.Visible = false;
                }
                if (series.Resolution == NRDataTypes.Resolution.CallendarYear || series.Resolution == NRDataTypes.Resolution.FinancialYear || series.Resolution == NRDataTypes.Resolution.Month || series.Resolution == NRDataTypes.Resolution.Quarter)
                {
                    Steema.TeeChart.Axis axis = graphSeries.HorizAxis == HorizontalAxis.Custom ? graphSeries.CustomHorizAxis : _teeChart.Chart.Axes.Bottom;
                    axis.Automatic = false;
                    axis.Minimum = series.StartDateTime.ToOADate();
                    axis.Maximum = series.EndDateTime.ToOADate();
                }
                graphSeries.Color = series.Color;
                graphSeries.Title = series.Name;
                _teeChart.Series.Add(graphSeries);
                MarksTip tipTool = new MarksTip();
                tipTool.Series = graphSeries;
                tipTool.Style = MarksStyles.XY;
                _teeChart.Tools.Add(tipTool);
            }

            _teeChart.Axes.Left.AutomaticMaximum = true;
            _teeChart.Axes.Left.AutomaticMinimum = true;

            double minValue = 0;
            double maxValue = 0;
            _teeChart.Axes.Left.CalcMinMax(ref minValue, ref maxValue);

            _teeChart.Axes.Left.AutomaticMinimum = false;
            _teeChart.Axes.Left.Minimum = minValue < 0 ? minValue : 0;

            GraphControl.FormatYAxisName(_teeChart.Axes.Left, _graph.SeriesCollection[0].Units, decimalsVisible);
            if (SimilarResolutions)
            {
                _teeChart.Axes.Bottom.Automatic = true;
                _teeChart.Axes.Bottom.Visible = true;
                GraphControl.ChangeAxisDateDisplay(_teeChart.Axes.Bottom, Resolution);
            }
            else
            {
                _teeChart.Axes.Custom[0].Visible = true;

                _teeChart.Axes.Custom[0].Title.Text = "Series plotted across multiple axes (see table view for details)";

                _teeChart.Axes.Custom[0].Ticks.Visible = false;
                _teeChart.Axes.Custom[0].Labels.Visible = false;
                _teeChart.Axes.Custom[0].Grid.Visible = false;
            }

            _teeChart.Axes.Visible = true;
            _teeChart.Axes.Left.Visible = true;

            _teeChart.Header.Text = _graph.Name;
            if (_teeChart.Axes.Left.MinYValue >= 0 && _teeChart.Axes.Right.MinYValue >= 0)
            {
                logarithmicAvailable = true;
            }
            else
            {
                logarithmicAvailable = false;
            }

            _teeChart.Axes.Left.Logarithmic = makeLogarithmic && logarithmicAvailable;
            _teeChart.Axes.Right.Logarithmic = makeLogarithmic && logarithmicAvailable;
        }

        public override void ToggleDescription(bool show)
        {
            _teeChart.Footer.Visible = show;
            descriptionVisible = show;
        }
        public override void ToggleLegend(bool show)
        {
            _teeChart.Legend.Visible = show;
            legendVisible = show;
        }
        public override void ToggleLogarithmic(bool logarithmic)
        {
            _teeChart.Axes.Left.Logarithmic = logarithmic;
            _teeChart.Axes.Right.Logarithmic = logarithmic;
            makeLogarithmic = logarithmic;
        }

        public override PrintDocument PrinterDocument
        {
            get
            {
                _teeChart.Printer.PrintDocument.PrintPage += new PrintPageEventHandler(PrintDocument_PrintPage);
                return _teeChart.Printer.PrintDocument;
            }
        }

        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            Bitmap Image = _teeChart.Bitmap;

            int zoomFactor = 0;
            double zoom;
            int width;
            int height;
            int x;
            int y;
            Rectangle destRect;

            for (int i = 0; ; i++)
            {

                double test = i / 100.0;
                int testWidth = (int)(test * Image.Width);
                int testHeight = (int)(test * Image.Height);

                if (testWidth >= e.PageBounds.Width || testHeight >= e.PageBounds.Height)
                {
                    zoomFactor = i - 1;
                    break;
                }


            }
            zoom = zoomFactor / 100.0;

            width = (int)(zoom * _teeChart.Width);
            height = (int)(zoom * _teeChart.Height);

            y = e.PageBounds.Height - height;
            x = e.PageBounds.Width - width;

            destRect = new Rectangle(x / 2, y / 2, width, height);

            e.Graphics.DrawImage(Image, destRect);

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
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {

            this.SuspendLayout();

            this._teeChart.Aspect.View3D = false;
            this._teeChart.Aspect.ZOffset = 0;
            this._teeChart.Header.Font.Brush.Color = System.Drawing.Color.Black;
            this._teeChart.Header.Font.Size = 9;
            this._teeChart.Header.Font.SizeFloat = 9F;
            this._teeChart.Legend.Alignment = Steema.TeeChart.LegendAlignments.Bottom;
            this._teeChart.Legend.CheckBoxes = true;
            this._teeChart.Panel.Bevel.ColorTwo = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._teeChart.Panel.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._teeChart.Panel.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this._teeChart.Panel.Brush.Gradient.UseMiddle = false;
            this._teeChart.Panel.MarginBottom = 0;
            this._teeChart.Panel.MarginLeft = 0;
            this._teeChart.Panel.MarginRight = 6;
            this._teeChart.Panel.MarginTop = 0;
            this._teeChart.Size = new System.Drawing.Size(746, 511);
            this._teeChart.Walls.Visible = false;
            
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "ComparisonGraphControl";
            this.Size = new System.Drawing.Size(792, 557);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
