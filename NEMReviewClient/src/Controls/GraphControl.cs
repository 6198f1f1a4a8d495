/*
 * Provides a base user control that hosts a TeeChart chart inside a padded table layout, together
 * with a modal chart editor bound to that chart. Subclasses draw the chart content in UpdateTChart
 * and override the toggle, stacking and printing hooks. The base also offers static helpers for
 * date-axis formatting, period-end date shifting and value label formats. SetGraph stores a Graph,
 * restores its saved chart formatting from Graph.FormattingInfo and then redraws. Closing the
 * advanced editor writes the chart's current template back to FormattingInfo, so formatting
 * round-trips through that string.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using NEM_Review_Client.DataAccess;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRUtilities;
using NEM_Review_Client.Workbook;
using Serilog;
using Steema.TeeChart;
using Steema.TeeChart.Editors;

namespace NEM_Review_Client.Controls
{
    /// <summary>
    /// Base for chart controls. Subclasses must override UpdateTChart, because the base version
    /// throws NotImplementedException and SetGraph calls UpdateTChart.
    /// </summary>
    public class GraphControl : UserControl
    {
        /// <summary>
        /// Feature flags that subclasses set and the read-only properties near the end of the class
        /// expose; ToggleDecimals is the only base method that writes one of them.
        /// </summary>
        protected bool descriptionVisible = false;
        protected bool legendVisible = true;
        protected bool legendAvailable = true;
        protected bool decimalsVisible = false;
        protected bool stackAvailable = false;
        protected bool logarithmicAvailable = false;
        protected bool makeLogarithmic = false;

        /// <summary>
        /// Null until SetGraph receives a non-null graph; the editor close handler skips saving
        /// while it is null.
        /// </summary>
        protected Graph _graph;
        protected TChart _teeChart;
        /// <summary>
        /// Bound to _teeChart in InitializeTeeChart and opened by ShowAdvancedEditor.
        /// </summary>
        private Editor _teeChartEditor;

        private System.ComponentModel.IContainer components = null;
        private Panel mainPanel;
        private TableLayoutPanel tableLayoutPanel;

        private static ILogger Logger => Log.ForContext<GraphControl>();

        #region Constructor
        public GraphControl()
        {
            // InitializeComponent must run first, because InitializeTeeChart adds the chart to
            // mainPanel, which InitializeComponent creates.
            InitializeComponent();
            InitializeTeeChart();
        }

        private void InitializeTeeChart()
        {
            // Sets up a flat 2D chart that fills mainPanel, with the legend at the bottom and
            // legend check boxes for showing and hiding series.
            _teeChart = new TChart();
            _teeChart.Aspect.View3D = false;
            _teeChart.Aspect.ZOffset = 0;
            _teeChart.BackColor = Color.Transparent;
            _teeChart.Cursor = Cursors.Default;
            _teeChart.Dock = DockStyle.Fill;
            _teeChart.Header.Font.Brush.Color = Color.Black;
            _teeChart.Header.Font.Size = 9;
            _teeChart.Header.Font.SizeFloat = 9;
            _teeChart.Legend.Alignment = LegendAlignments.Bottom;
            _teeChart.Legend.CheckBoxes = true;
            _teeChart.Location = new Point(0, 0);
            _teeChart.Name = "_teeChart";
            _teeChart.Panel.Bevel.ColorTwo = Color.FromArgb(255, 255, 255);
            // An alpha of 0 makes the panel brush fully transparent, so the control's background
            // shows through.
            _teeChart.Panel.Brush.Color = Color.FromArgb(0, 255, 255, 255);
            _teeChart.Panel.Brush.Gradient.StartColor = Color.FromArgb(255, 255, 255);
            _teeChart.Panel.Brush.Gradient.UseMiddle = false;
            _teeChart.Panel.MarginBottom = 0;
            _teeChart.Panel.MarginLeft = 0;
            _teeChart.Panel.MarginRight = 6;
            _teeChart.Panel.MarginTop = 0;
            _teeChart.Size = new Size(746, 511);
            _teeChart.SubHeader.Brush.Color = Color.FromArgb(192, 192, 255);
            _teeChart.SubHeader.Font.Brush.Color = Color.FromArgb(192, 192, 255);
            _teeChart.SubHeader.Lines = new[] {"Created with NEM-Review (www.chartsite.example)"};
            _teeChart.SubHeader.Visible = true;
            _teeChart.TabIndex = 0;
            _teeChart.Walls.Visible = false;
            mainPanel.Controls.Add(_teeChart);

            _teeChartEditor = new Editor();
            _teeChartEditor.Chart = _teeChart;
            // Empty arrays hide no editor tabs and set no editor options.
            _teeChartEditor.HideTabs = new ChartEditorTabs[] {};
            _teeChartEditor.HighLightTabs = false;
            _teeChartEditor.Location = new Point(0, 0);
            _teeChartEditor.Name = "_teeChartEditor";
            _teeChartEditor.Options = new ChartEditorOptions[] {};
            _teeChartEditor.TabIndex = 0;
            _teeChartEditor.Title = "Advanced Graph Editor";
            // Wires up the save of formatting into the current graph, which happens whenever the
            // editor closes.
            _teeChartEditor.CloseEditor += TeeChartEditor_CloseEditor;
        }
        #endregion

        #region ChangeAxisDateDisplay
        /// <summary>
        /// Chooses the axis step and label format from the resolution, then titles the axis with
        /// the resolution's display name. Any resolution not listed falls to the default of hourly
        /// steps with full date and time labels.
        /// </summary>
        protected static void ChangeAxisDateDisplay(Axis axisToChange, Resolution resolution)
        {
            switch (resolution)
            {
                case Resolution.CallendarYear:
                case Resolution.FinancialYear:
                    axisToChange.Increment = Utils.GetDateTimeStep(DateTimeSteps.OneYear);
                    axisToChange.Labels.DateTimeFormat = "yyyy";
                    break;
                case Resolution.Day:
                    axisToChange.Increment = Utils.GetDateTimeStep(DateTimeSteps.OneDay);
                    axisToChange.Labels.DateTimeFormat = "dd/MM/yyyy";
                    break;
                case Resolution.TimeOfDay:
                    axisToChange.Increment = Utils.GetDateTimeStep(DateTimeSteps.OneHour);
                    // Time of day labels show only a 12-hour clock time with AM/PM, without the date.
                    axisToChange.Labels.DateTimeFormat = "hh:mm tt";
                    break;
                case Resolution.DayOfWeek:
                    axisToChange.Increment = Utils.GetDateTimeStep(DateTimeSteps.OneDay);
                    axisToChange.Labels.DateTimeFormat = "dddd";
                    // Only DayOfWeek sets this, and no other case resets it, so an axis reused
                    // after a DayOfWeek chart keeps first-label rounding turned off.
                    axisToChange.Labels.RoundFirstLabel = false;
                    break;
                case Resolution.Month:
                    axisToChange.Increment = Utils.GetDateTimeStep(DateTimeSteps.OneMonth);
                    axisToChange.Labels.DateTimeFormat = "MMM yyyy";
                    break;
                case Resolution.MonthOfYear:
                    axisToChange.Increment = Utils.GetDateTimeStep(DateTimeSteps.OneMonth);
                    axisToChange.Labels.DateTimeFormat = "MMMM";
                    break;
                case Resolution.Quarter:
                    axisToChange.Increment = Utils.GetDateTimeStep(DateTimeSteps.ThreeMonths);
                    axisToChange.Labels.DateTimeFormat = "MMM/yyyy";
                    break;
                case Resolution.Week:
                    axisToChange.Increment = Utils.GetDateTimeStep(DateTimeSteps.OneWeek);
                    axisToChange.Labels.DateTimeFormat = "dd/MM/yyyy";
                    break;
                default:
                    axisToChange.Increment = Utils.GetDateTimeStep(DateTimeSteps.OneHour);
                    axisToChange.Labels.DateTimeFormat = "dd/MM/yyyy hh:mm tt";
                    break;
            }
            axisToChange.Title.Text = AttributeHandler.GetDisplayName(resolution);
            // For Week the title also names the start of week held in the shared CommonProperties
            // instance.
            if (resolution == Resolution.Week)
                axisToChange.Title.Text += " (week starting " + CommonProperties.GetInstance().StartOfWeek + ")";
        }
        #endregion

        #region ProduceDataForChart
        /// <summary>
        /// Returns a copy whose key column is moved back one period and forward 30 minutes; for
        /// example, a Day key at midnight becomes 00:30 of the previous day. Resolutions other than
        /// CallendarYear, Day, Month and MonthOfYear come back as an unchanged copy. The key column
        /// must hold DateTime values, or the cast throws.
        /// </summary>
        protected static DataTable ProduceDataForChart(DataTable settlementDate, Resolution resolution)
        {
            DataTable periodEnd;
            periodEnd = settlementDate.Copy(); //Don't screw up the original datatable;
            switch (resolution)
            {
                case Resolution.CallendarYear:
                    foreach (DataRow dr in periodEnd.Rows)
                        dr[DataRetriever.DefaultPrimaryKeyCol] =
                            ((DateTime) dr[DataRetriever.DefaultPrimaryKeyCol]).AddYears(-1).AddMinutes(30);
                    break;
                case Resolution.Day:
                    foreach (DataRow dr in periodEnd.Rows)
                        dr[DataRetriever.DefaultPrimaryKeyCol] =
                            ((DateTime) dr[DataRetriever.DefaultPrimaryKeyCol]).AddDays(-1).AddMinutes(30);
                    break;
                case Resolution.Month:
                case Resolution.MonthOfYear:
                    foreach (DataRow dr in periodEnd.Rows)
                        dr[DataRetriever.DefaultPrimaryKeyCol] =
                            ((DateTime) dr[DataRetriever.DefaultPrimaryKeyCol]).AddMonths(-1).AddMinutes(30);
                    break;
            }
            return periodEnd;
        }
        #endregion

        protected static void FormatAxisName(Axis axis, Unit unit, bool decimals, double minValue)
        {
            // AttributeHandler picks the value label format from the unit, the decimals flag and
            // the smallest value on the axis.
            axis.Labels.ValueFormat = AttributeHandler.GetFormat(unit, decimals, minValue);
        }
        protected static void FormatYAxisName(Axis yAxis, Unit unit, bool decimals, double minValue)
        {
            FormatAxisName(yAxis, unit, decimals, minValue);
        }
        protected static void FormatYAxisName(Axis yAxis, Unit unit, bool decimals)
        {
            // Uses the axis's own MinYValue as the minimum value.
            FormatYAxisName(yAxis, unit, decimals, yAxis.MinYValue);
        }

        #region SaveChartTostringFromString
        /// <summary>
        /// This saves the chart tempalte in a long string of bytes 
        /// to be loaded back later
        /// </summary>
        /// <param name="tChart"></param>
        /// <returns></returns>
        protected static String saveChartToString(TChart tChart)
        {
            try
            {
                Stream myStream = new MemoryStream();
                // Excluding data makes the template hold formatting only, not series values. The
                // setting stays false on the chart afterwards.
                tChart.Export.Template.IncludeData = false;
                tChart.Export.Template.Save(myStream);
                myStream.Position = 0;
                StringBuilder bytes = new StringBuilder();
                int readByte;
                while ((readByte = myStream.ReadByte()) != -1)
                {
                    // Each byte is written in decimal followed by a pipe, so bytes 7 and 200
                    // become "7|200|".
                    bytes.Append(((byte)readByte).ToString() + "|");
                }
                myStream.Close();
                return bytes.ToString();
                
            }
            catch (Exception ex)
            {

                Logger.Error(ex, "Error");
                // An empty result is what loadChartFromString treats as nothing to load, so a
                // failed save leaves the chart's formatting unrestored next time.
                return String.Empty;
            }

        }

        /// <summary>
        /// This loads the chart template from a string of bytes
        /// </summary>
        /// <param name="savedString"></param>
        /// <param name="tChart"></param>
        protected static void loadChartFromString(String savedString, TChart tChart)
        {
            // An empty string means no saved formatting, and the chart is left as it is.
            if (savedString != String.Empty)
            {
                Stream myStream = new MemoryStream();
                string[] bytes = savedString.Split('|');

                foreach (string byteString in bytes)
                {
                    
                    // The trailing pipe leaves an empty last element after Split, which is skipped
                    // here. Any other token that is not a number from 0 to 255 makes Byte.Parse
                    // throw, and that exception is not caught in this method.
                    if (byteString != String.Empty)
                    {

                        byte readByte = Byte.Parse(byteString);
                        myStream.WriteByte(readByte);
                    }
                }
                myStream.Position = 0;
                // The stream is rewound so the template import reads it from the first byte.
                tChart.Import.Template.Load(myStream);
                myStream.Close();
            }
        }
        #endregion

        public void CopyChartAsImageToClipBoard()
        {
            try
            {
                // Goes through the virtual TeeChart property, so a subclass that overrides it has
                // its own chart copied.
                System.Windows.Forms.Clipboard.SetImage(TeeChart.Chart.Bitmap());
            }
            catch (Exception ex)
            {
                // Failures are logged and shown in a non-fatal error dialog instead of being
                // passed to the caller.
                Logger.Error(ex, "Error while attempting to copy selected chart as Image to clipboard.");
                Forms.NonFatalError fe = new Forms.NonFatalError(ex);
                fe.ShowDialog();
            }
        }

        /// <summary>
        /// ToggleDescription and ToggleLegend do nothing in the base and do not update
        /// descriptionVisible or legendVisible; subclasses give them behaviour.
        /// </summary>
        public virtual void ToggleDescription(bool show)
        {
            
        }

        public virtual void ToggleLegend(bool show)
        {
           
        }

        public virtual void ToggleDecimals(bool show)
        {
            decimalsVisible = show;
        }

        public Graph Graph { get { return _graph; } }

        /// <summary>
        /// Sets the graph and updates the control
        /// Returns true if a different graph was already set
        /// Returns false if the same graph is already set or the graph passed is null
        /// </summary>
        /// <param name="graph"></param>
        /// <returns></returns>
        public virtual bool SetGraph(Graph graph)
        {
            // Passing null or the graph already set changes nothing. _graph is replaced before the
            // load, so it stays replaced even if loading the template throws. Formatting is
            // restored before UpdateTChart, so the subclass draws onto the restored template.
            if (graph != null && graph != _graph)
            {
                _graph = graph;
                loadChartFromString(graph.FormattingInfo, _teeChart);
                UpdateTChart();
                return true;
            }
            return false;
        }

        public virtual TChart TeeChart
        {
            get { return _teeChart; }
        }

        protected virtual void UpdateTChart()
        {
            // Any subclass that can receive a graph through SetGraph must override this, or
            // SetGraph throws.
            throw new NotImplementedException(String.Format("Call to unimplemented method {0}.{1}.", this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name));
        }

        #region TeeChartEditorCloseEvent
        private void TeeChartEditor_CloseEditor(object sender, EventArgs e)
        {
            // Saving into the graph means a later SetGraph call with this graph restores the
            // edited formatting; if saving fails, FormattingInfo becomes an empty string.
            if (_graph != null)
            {
                _graph.FormattingInfo = saveChartToString(_teeChart);
            }

        }
        #endregion

        public void ShowAdvancedEditor()
        {
            if (_teeChartEditor != null)
            {
                // Opens the editor modally, with this control as its owner.
                _teeChartEditor.ShowModal(this);
            }
        }

        public virtual void ToggleLogarithmic(bool logarithmic)
        {
            
        }

        public virtual void DisplayPrintDialogue()
        {
        }

        /// <summary>
        /// Base defaults: no print document, never stacked, and setting Stacked is ignored until a
        /// subclass overrides it.
        /// </summary>
        public virtual PrintDocument PrinterDocument { get { return null; } }
        
        public virtual bool DescriptionVisible { get { return descriptionVisible;} }
        public virtual bool LegendVisible { get { return legendVisible; } }
        public virtual bool LegendAvailable { get { return legendAvailable; } }
        public virtual bool DecimalsVisible { get { return decimalsVisible; } }
        public virtual bool StackAvailable { get { return stackAvailable;} }
        public virtual bool Stacked { get
                                            {
                                                return false;
                                            }
                                    set { } }
        public virtual bool LogarithmicAvailable {  get { return logarithmicAvailable; } }
        /// <summary>
        /// True only when logarithmic display is both requested and available.
        /// </summary>
        public virtual bool MakeLogarithmic { get { return makeLogarithmic && logarithmicAvailable; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 3 by 3 table whose outer rows and columns are fixed at 20 pixels, with
        /// mainPanel in the centre cell taking the rest, leaving a 20-pixel border around the
        /// chart.
        /// </summary>
        private void InitializeComponent()
        {
            mainPanel = new Panel();
            tableLayoutPanel = new TableLayoutPanel();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();

            mainPanel.BackColor = SystemColors.ButtonHighlight;
            mainPanel.Dock = DockStyle.Fill;
            mainPanel.Location = new Point(23, 23);
            mainPanel.Name = "mainPanel";
            mainPanel.Size = new Size(767, 622);
            mainPanel.TabIndex = 0;

            tableLayoutPanel.BackColor = Color.Transparent;
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel.Controls.Add(mainPanel, 1, 1);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 3;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel.Size = new Size(813, 668);
            tableLayoutPanel.TabIndex = 1;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Name = "GraphControl";
            Size = new Size(813, 668);
            tableLayoutPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
