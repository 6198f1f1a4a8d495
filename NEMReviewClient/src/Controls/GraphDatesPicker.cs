/*
 * Provides a collapsible date-range panel that combines a relative date picker with an advanced
 * editor for day, month, time and public holiday masks. SetGraphDates pushes a graph's date
 * settings into both child controls, and the public properties then read the current selections
 * straight from those children. DateRangeChanged passes subscriptions through to the relative
 * picker. The Advanced and hide links switch between two heights that the constructor computes
 * once and the IExpandable members report.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRUtilities;
using NEM_Review_Client.Workbook;

namespace NEM_Review_Client.Controls
{
    public class GraphDatesPicker : UserControl, IExpandable
    {

        /// <summary>
        /// Height after InitializeComponent, which is 108.
        /// </summary>
        private int collapsedSize;

        /// <summary>
        /// Height that shows the whole advanced panel.
        /// </summary>
        private int expandedSize;

        private bool expanded;

        private System.ComponentModel.IContainer components = null;
        private GroupControl gcDates;
        private Panel pnlExpanded;
        private GroupBox gbAdvanced;
        private LinkLabel llCollapse;
        private LinkLabel llExpand;
        private AdvancedDatesEditorControl adeAdvancedDates;
        private RelativeDatePicker relativeDatePicker;

        public GraphDatesPicker()
        {
            InitializeComponent();
            collapsedSize = this.Height;
            // With the designer layout this is 90 + 295 + 10 = 395. Both sizes are taken once
            // here, so later changes to pnlExpanded's position or height do not update them.
            expandedSize = pnlExpanded.Location.Y + pnlExpanded.Size.Height + 10;
            expanded = false;

        }

        #region IExpandable Members

        public int CollapsedSize
        {
            get { return collapsedSize; }

        }

        public int ExpandedSize
        {
            get { return expandedSize; }

        }

        public bool Expanded
        {
            get { return expanded; }

        }

        #endregion

        public Days SelectedDays
        {
            get { return adeAdvancedDates.SelectedDays; }
            // The mask setters are private, so only SetGraphDates writes these from outside the
            // advanced editor.
            private set { adeAdvancedDates.SelectedDays = value; }
        }


        public Months SelectedMonths
        {
            get { return adeAdvancedDates.SelectedMonths; }
            private set { adeAdvancedDates.SelectedMonths = value; }
        }

        public PublicHoliday SelectedHolidays
        {
            get { return adeAdvancedDates.SelectedHolidays; }
            private set { adeAdvancedDates.SelectedHolidays = value; }
        }

        public TimeRange SelectedTimes
        {
            get { return adeAdvancedDates.SelectedTimes; }
            private set { adeAdvancedDates.SelectedTimes = value; }
        }

        public bool NegateMask
        {
            get { return adeAdvancedDates.NegateMask; }
            private set { adeAdvancedDates.NegateMask = value; }
        }

        #region EventHandlers

        private void llCollapse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            expanded = false;
            pnlExpanded.Visible = false;
            llExpand.Visible = true;
            llCollapse.Visible = false;

            // Keeps the current width and changes only the height.
            Size = new System.Drawing.Size(Size.Width, CollapsedSize);
        }

        private void llExpand_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            expanded = true;
            pnlExpanded.Visible = true;
            llExpand.Visible = false;
            llCollapse.Visible = true;

            Size = new System.Drawing.Size(Size.Width, ExpandedSize);
        }

        #endregion


        public void SetGraphDates(IGraphDates graphDates)
        {
            // graphDates must not be null, because it is dereferenced throughout.
            relativeDatePicker.SetGraphDates(graphDates);
            SelectedDays = graphDates.DaysMask;
            SelectedMonths = graphDates.MonthsMask;
            // A fresh TimeRange receives only the start and end times.
            TimeRange tr = new TimeRange();
            tr.EndTime = graphDates.EndTime;
            tr.StartTime = graphDates.StartTime;
            SelectedTimes = tr;
            SelectedHolidays = graphDates.PublicHolidaysTreatment;
            NegateMask = graphDates.NegateMasks;
        }

        public int RelativeUnits {
            get { return relativeDatePicker.RelativeUnits; }
            set { relativeDatePicker.RelativeUnits = value; }
        }

        public DateRangeType DateRangeType {
            get { return relativeDatePicker.DateRangeType; }
            set { relativeDatePicker.DateRangeType = value; }
        }

        public DateRange DateRange {
            get { return relativeDatePicker.DateRange; }
            set { relativeDatePicker.DateRange = value; }
        }

        /// <summary>
        /// Custom accessors attach handlers directly to relativeDatePicker's event, so no handler
        /// is stored on this control.
        /// </summary>
        public event EventHandler DateRangeChanged {
            add { relativeDatePicker.DateRangeChanged += value; }
            remove { relativeDatePicker.DateRangeChanged -= value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer defaults select all days and all months, include public holidays, allow all
        /// times, and use a static range with one relative unit. The advanced panel starts hidden,
        /// which matches the constructor's expanded = false.
        /// </summary>
        private void InitializeComponent()
        {
            TimeRange timeRange = new TimeRange();
            gcDates = new GroupControl();
            llCollapse = new LinkLabel();
            llExpand = new LinkLabel();
            pnlExpanded = new Panel();
            gbAdvanced = new GroupBox();
            adeAdvancedDates = new AdvancedDatesEditorControl();
            relativeDatePicker = new RelativeDatePicker();
            ((System.ComponentModel.ISupportInitialize)gcDates).BeginInit();
            gcDates.SuspendLayout();
            pnlExpanded.SuspendLayout();
            gbAdvanced.SuspendLayout();
            SuspendLayout();

            gcDates.Appearance.BackColor = System.Drawing.Color.Transparent;
            gcDates.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            gcDates.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            gcDates.Appearance.Options.UseBackColor = true;
            gcDates.Appearance.Options.UseFont = true;
            gcDates.Appearance.Options.UseTextOptions = true;
            gcDates.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gcDates.Controls.Add(relativeDatePicker);
            gcDates.Controls.Add(llCollapse);
            gcDates.Controls.Add(llExpand);
            gcDates.Controls.Add(pnlExpanded);
            gcDates.Dock = DockStyle.Fill;
            gcDates.Location = new System.Drawing.Point(0, 0);
            gcDates.LookAndFeel.SkinName = "Black";
            gcDates.LookAndFeel.UseDefaultLookAndFeel = false;
            gcDates.Name = "gcDates";
            gcDates.Size = new System.Drawing.Size(716, 108);
            gcDates.TabIndex = 5;
            gcDates.Text = "Date Range";

            llCollapse.AutoSize = true;
            llCollapse.Location = new System.Drawing.Point(104, 90);
            llCollapse.Name = "llCollapse";
            llCollapse.Size = new System.Drawing.Size(33, 13);
            llCollapse.TabIndex = 7;
            llCollapse.TabStop = true;
            llCollapse.Text = "(hide)";
            llCollapse.Visible = false;
            llCollapse.LinkClicked += llCollapse_LinkClicked;

            llExpand.AutoSize = true;
            llExpand.Location = new System.Drawing.Point(11, 90);
            llExpand.Name = "llExpand";
            llExpand.Size = new System.Drawing.Size(65, 13);
            llExpand.TabIndex = 5;
            llExpand.TabStop = true;
            llExpand.Text = "Advanced...";
            llExpand.LinkClicked += llExpand_LinkClicked;

            pnlExpanded.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pnlExpanded.Controls.Add(gbAdvanced);
            pnlExpanded.Location = new System.Drawing.Point(5, 90);
            pnlExpanded.Name = "pnlExpanded";
            pnlExpanded.Size = new System.Drawing.Size(706, 295);
            pnlExpanded.TabIndex = 7;
            pnlExpanded.Visible = false;

            gbAdvanced.Controls.Add(adeAdvancedDates);
            gbAdvanced.Dock = DockStyle.Fill;
            gbAdvanced.Location = new System.Drawing.Point(0, 0);
            gbAdvanced.Name = "gbAdvanced";
            gbAdvanced.Size = new System.Drawing.Size(706, 295);
            gbAdvanced.TabIndex = 6;
            gbAdvanced.TabStop = false;
            gbAdvanced.Text = "Advanced Settings          ";

            adeAdvancedDates.BackColor = System.Drawing.Color.Transparent;
            adeAdvancedDates.Dock = DockStyle.Fill;
            adeAdvancedDates.Location = new System.Drawing.Point(3, 16);
            adeAdvancedDates.Name = "adeAdvancedDates";
            adeAdvancedDates.NegateMask = false;
            adeAdvancedDates.SelectedDays = Days.Sunday | Days.Monday | Days.Tuesday | Days.Wednesday
                                            | Days.Thursday | Days.Friday | Days.Saturday;
            adeAdvancedDates.SelectedHolidays = PublicHoliday.Include;
            adeAdvancedDates.SelectedMonths = Months.January | Months.February | Months.March | Months.April
                                              | Months.May | Months.June | Months.July | Months.August
                                              | Months.September | Months.October | Months.November | Months.December;
            timeRange.AllTimes = true;
            timeRange.EndTime = new DateTime(2000, 1, 2, 0, 0, 0, 0);
            timeRange.StartTime = new DateTime(2000, 1, 1, 0, 30, 0, 0);
            adeAdvancedDates.SelectedTimes = timeRange;
            adeAdvancedDates.Size = new System.Drawing.Size(700, 276);
            adeAdvancedDates.TabIndex = 8;

            relativeDatePicker.DateRangeType = DateRangeType.Static;
            relativeDatePicker.Location = new System.Drawing.Point(3, 23);
            relativeDatePicker.Name = "relativeDatePicker2";
            relativeDatePicker.RelativeUnits = 1;
            relativeDatePicker.Size = new System.Drawing.Size(710, 60);
            relativeDatePicker.TabIndex = 8;

            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.Transparent;
            Controls.Add(gcDates);
            Name = "GraphDatesPicker";
            Size = new System.Drawing.Size(716, 108);
            ((System.ComponentModel.ISupportInitialize)gcDates).EndInit();
            gcDates.ResumeLayout(false);
            gcDates.PerformLayout();
            pnlExpanded.ResumeLayout(false);
            gbAdvanced.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
