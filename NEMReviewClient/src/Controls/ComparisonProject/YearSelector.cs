/*
 * Builds toggle buttons for each calendar year (starting 1 January) and each financial year
 * (starting 1 July) across the history range, placing them in two flow panels when the control
 * loads. Toggling a button adds or removes its start date in one of two lists, chosen by the
 * date's month. The radio buttons switch which panel is shown and which list SelectedYears
 * returns. SelectYear checks a matching button, so its date reaches the list through the same
 * toggle handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NEM_Review_Client.NRDatabase;

namespace NEM_Review_Client.Controls.ComparisonProject {
    /// <summary>
    /// Years selector for selecting individual years.
    /// </summary>
    public class YearSelector : UserControl {
        private System.ComponentModel.IContainer components = null;
        private FlowLayoutPanel flpCallendar;
        private FlowLayoutPanel flpFinancial;
        private RadioButton rbCallendar;
        private RadioButton rbFinancialYears;
        private Panel panelSelection;

        /// <summary>
        /// Holds the buttons of both panels, so SelectYear can match a date whichever mode is
        /// active.
        /// </summary>
        private List<CheckButton> yearButtons = new List<CheckButton>();
        private List<DateTime> callendarYears = new List<DateTime>();
        private List<DateTime> financialYears = new List<DateTime>();

        // Whether the year selector is in callendar mode - otherwise it is in financial year mode.
        private bool callendarMode = true;

        #region Constructors
        public YearSelector() {
            InitializeComponent();
        }
        #endregion

        #region Event Handlers
        private void YearSelector_Load(object sender, EventArgs e) {
            DateTime fromDate;
            DateTime toDate;
            try {
                fromDate = Program.HistoryStart;
                toDate = DatabaseController.MostRecentDate;
            } catch {   // DataController has not been initialised. Use some default values instead.
                fromDate = new DateTime(1998, 01, 01);
                toDate = DateTime.Today;
            }

            // With history from 1998-01-01 to 2005-03-15 this makes eight buttons, 1998 through
            // 2005.
            for (DateTime year = new DateTime(fromDate.Year, 1, 1); year.Year <= toDate.Year; year = year.AddYears(1)) {
                flpCallendar.Controls.Add(makeButton(year));
            }
            // A financial year is included only once its July start has been reached. With
            // 2005-03-15 as the last date, 2004-07-01 is the last button, since July 2005 is past
            // March; an August 2005 end date would add 2005-07-01.
            for (DateTime year = new DateTime(fromDate.Year, 7, 1); (year.Year < toDate.Year) || (year.Year == toDate.Year && year.Month <= toDate.Month); year = year.AddYears(1)) {
                flpFinancial.Controls.Add(makeButton(year));
            }
        }
        /// <summary>
        /// Buttons are only created on Load, so before that SelectYear finds nothing to check.
        /// </summary>
        private CheckButton makeButton(DateTime yearStart) {
            CheckButton button = new CheckButton(false);
            button.LookAndFeel.SetUltraFlatStyle();
            string text;

            // Month 1 marks a calendar year, which gets a fixed narrow width; financial buttons
            // keep the default size and show a span such as "2004 - 2005".
            if (yearStart.Month == 1) {
                text = yearStart.ToString("yyyy");
                button.Size = new System.Drawing.Size(60, 23);
            } else {
                text = yearStart.ToString("yyyy") + " - " + yearStart.AddYears(1).ToString("yyyy");
            }

            button.Text = text;
            // The start date kept in Tag is read back by the toggle handler and by SelectYear.
            button.Tag = yearStart;
            button.CheckedChanged += new EventHandler(yearButton_CheckedChanged);

            yearButtons.Add(button);

            return button;
        }
        /// <summary>
        /// The date goes to the list of the panel the button sits in, whatever the current mode.
        /// </summary>
        private void yearButton_CheckedChanged(object sender, EventArgs e) {
            if (((CheckButton)sender).Checked) {
                if (((DateTime)((CheckButton)sender).Tag).Month == 1) {
                    callendarYears.Add((DateTime)((CheckButton)sender).Tag);
                } else {
                    financialYears.Add((DateTime)((CheckButton)sender).Tag);
                }
            } else {
                if (((DateTime)((CheckButton)sender).Tag).Month == 1) {
                    callendarYears.Remove((DateTime)((CheckButton)sender).Tag);
                } else {
                    financialYears.Remove((DateTime)((CheckButton)sender).Tag);
                }
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the list of selected years.
        /// </summary>
        public List<DateTime> SelectedYears {
            get {
                // Returns the list itself, so a caller that changes it changes the selection held
                // here; choices in the hidden mode stay in their own list.
                if (callendarMode) {
                    return callendarYears;
                } else {
                    return financialYears;
                }
            }
        }
    #endregion

        #region Public Methods
        /// <summary>
        /// Selects a year given it's start date.
        /// </summary>
        /// <param name="yearStart">The start date of the year.</param>
        public void SelectYear(DateTime yearStart) {
            foreach (CheckButton button in yearButtons) {
                // Needs an exact DateTime match, time of day included; an unmatched date is
                // ignored.
                if ((DateTime)button.Tag == yearStart) {
                    button.Checked = true;
                    break;
                }
            }
        }
        private void rbCallendar_CheckedChanged(object sender, EventArgs e) {
            // Both radio buttons use this handler, and it reads only rbCallendar, so an event from
            // either gives the same state.
            callendarMode = rbCallendar.Checked;

            flpCallendar.Visible = callendarMode;
            flpFinancial.Visible = !callendarMode;
        }
        #endregion

        #region Component Designer generated code
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.flpCallendar = new System.Windows.Forms.FlowLayoutPanel();
            this.flpFinancial = new System.Windows.Forms.FlowLayoutPanel();
            this.rbCallendar = new System.Windows.Forms.RadioButton();
            this.rbFinancialYears = new System.Windows.Forms.RadioButton();
            this.panelSelection = new System.Windows.Forms.Panel();
            this.panelSelection.SuspendLayout();
            this.SuspendLayout();
            // 
            // flpCallendar
            // 
            this.flpCallendar.AutoScroll = true;
            this.flpCallendar.BackColor = System.Drawing.Color.Transparent;
            this.flpCallendar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpCallendar.Location = new System.Drawing.Point(0, 26);
            this.flpCallendar.Name = "flpCallendar";
            this.flpCallendar.Size = new System.Drawing.Size(417, 244);
            this.flpCallendar.TabIndex = 0;
            // 
            // flpFinancial
            // 
            this.flpFinancial.AutoScroll = true;
            this.flpFinancial.BackColor = System.Drawing.Color.Transparent;
            this.flpFinancial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpFinancial.Location = new System.Drawing.Point(0, 26);
            this.flpFinancial.Name = "flpFinancial";
            this.flpFinancial.Size = new System.Drawing.Size(417, 244);
            this.flpFinancial.TabIndex = 0;
            this.flpFinancial.Visible = false;
            // 
            // rbCallendar
            // 
            this.rbCallendar.AutoSize = true;
            this.rbCallendar.Checked = true;
            this.rbCallendar.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbCallendar.Location = new System.Drawing.Point(3, 3);
            this.rbCallendar.Name = "rbCallendar";
            this.rbCallendar.Size = new System.Drawing.Size(112, 17);
            this.rbCallendar.TabIndex = 4;
            this.rbCallendar.TabStop = true;
            this.rbCallendar.Text = "Calendar Years";
            this.rbCallendar.UseVisualStyleBackColor = true;
            this.rbCallendar.CheckedChanged += new System.EventHandler(this.rbCallendar_CheckedChanged);
            // 
            // rbFinancialYears
            // 
            this.rbFinancialYears.AutoSize = true;
            this.rbFinancialYears.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbFinancialYears.Location = new System.Drawing.Point(141, 3);
            this.rbFinancialYears.Name = "rbFinancialYears";
            this.rbFinancialYears.Size = new System.Drawing.Size(109, 17);
            this.rbFinancialYears.TabIndex = 5;
            this.rbFinancialYears.Text = "Financial Years";
            this.rbFinancialYears.UseVisualStyleBackColor = true;
            this.rbFinancialYears.CheckedChanged += new System.EventHandler(this.rbCallendar_CheckedChanged);
            // 
            // panelSelection
            // 
            this.panelSelection.BackColor = System.Drawing.Color.Transparent;
            this.panelSelection.Controls.Add(this.rbFinancialYears);
            this.panelSelection.Controls.Add(this.rbCallendar);
            this.panelSelection.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSelection.Location = new System.Drawing.Point(0, 0);
            this.panelSelection.Name = "panelSelection";
            this.panelSelection.Size = new System.Drawing.Size(417, 26);
            this.panelSelection.TabIndex = 0;
            // 
            // YearSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.flpCallendar);
            this.Controls.Add(this.flpFinancial);
            this.Controls.Add(this.panelSelection);
            this.Name = "YearSelector";
            this.Size = new System.Drawing.Size(417, 270);
            this.Load += new System.EventHandler(this.YearSelector_Load);
            this.panelSelection.ResumeLayout(false);
            this.panelSelection.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
