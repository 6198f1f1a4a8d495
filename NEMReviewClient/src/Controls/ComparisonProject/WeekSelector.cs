using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NEM_Review_Client.NRDatabase;
using NEM_Review_Client.NRUtilities;

namespace NEM_Review_Client.Controls.ComparisonProject {
    /// <summary>
    /// Used for selecting a specific list of weeks.
    /// </summary>
    public class WeekSelector : UserControl {
        /// <summary>
        /// Set while the handler rewrites the selection, because setting SelectionStart or
        /// SelectionEnd raises DateChanged again.
        /// </summary>
        private bool dateChangeInProgress = false;

        private System.ComponentModel.IContainer components = null;
        private MonthCalendar mcCallendar;
        private Button btnAdd;
        private Button btnRemove;
        private ListBox lbSelectedDays;

        #region Constructors
        public WeekSelector() {
            InitializeComponent();
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// If either lookup throws, both bounds switch to the fallback range, so the calendar still
        /// gets a usable range.
        /// </summary>
        private void DaySelector_Load(object sender, EventArgs e) {
            DateTime minDate;
            DateTime maxDate;
            try {
                minDate = Program.HistoryStart;
                maxDate = DatabaseController.MostRecentDate;
            } catch {   // DataController has not been initialised. Use some default values instead.
                minDate = new DateTime(1998, 01, 01);
                maxDate = DateTime.Today;
            }

            // Set the minimum and maximum dates of the month calendar.
            mcCallendar.MinDate = minDate;
            mcCallendar.MaxDate = maxDate;
        }
        /// <summary>
        /// The text also serves as the week's identity. Contains compares strings, so the same
        /// range is never listed twice through this button.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e) {
            // Get the currently selected dates as a string representation.
            string item = mcCallendar.SelectionStart.ToShortDateString() + " - " + mcCallendar.SelectionEnd.ToShortDateString();

            // Add the period to the selected days list.
            if (!lbSelectedDays.Items.Contains(item)) {
                lbSelectedDays.Items.Add(item);
            }
        }
        private void btnRemove_Click(object sender, EventArgs e) {
            // Remove the selected wekk from the list of selected weeks.
            lbSelectedDays.Items.Remove(lbSelectedDays.SelectedItem);
        }
        private void mcCallendar_DateChanged(object sender, DateRangeEventArgs e) {
            // Check that there is not currently a date change in progress - otherwise, we might end up in a loop!
            if (!dateChangeInProgress) {
                dateChangeInProgress = true;

                // To select an entire week, we keep moving to the beginning date of the current week until we reach the start of week date.
                DateTime weekStart = mcCallendar.SelectionStart;
                // Walks back at most six days. With Monday as the start of week, clicking a
                // Thursday selects that Monday through the following Sunday.
                while (weekStart.DayOfWeek != CommonProperties.GetInstance().StartOfWeek) {
                    weekStart = weekStart.AddDays(-1);
                }

                // Set the new selection range to the week that is currently selected.
                if (weekStart < mcCallendar.MinDate) {
                    // Only the start is clamped to the history here; the end below is still
                    // computed from the unclamped week start.
                    mcCallendar.SelectionStart = mcCallendar.MinDate;
                } else {
                    mcCallendar.SelectionStart = weekStart;
                }

                if (weekStart.AddDays(6) > mcCallendar.MaxDate) {
                    mcCallendar.SelectionEnd = mcCallendar.MaxDate;
                } else {
                    mcCallendar.SelectionEnd = weekStart.AddDays(6);
                }

                dateChangeInProgress = false;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns only each week's start date, taken from the text before the first space, in list
        /// order. Parsing uses the current culture, the same one ToShortDateString used to format
        /// the text.
        /// </summary>
        public List<DateTime> SelectedWeeks {
            get {
                List<DateTime> weeks = new List<DateTime>();

                // Iterate through the contents of the selected weeks list box, and get the time period of the selected weeks.
                foreach (string item in lbSelectedDays.Items) {
                    string dateStr = item.Remove(item.IndexOf(' '));
                    weeks.Add(DateTime.Parse(dateStr));
                }

                return weeks;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Unlike the add button, this neither checks for duplicates nor aligns the range to the
        /// start of week.
        /// </summary>
        public void SelectWeek(DateTime startDate, DateTime endDate) {
            lbSelectedDays.Items.Add(startDate.ToShortDateString() + " - " + endDate.ToShortDateString());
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
            this.mcCallendar = new System.Windows.Forms.MonthCalendar();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.lbSelectedDays = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // mcCallendar
            // 
            this.mcCallendar.Location = new System.Drawing.Point(9, 9);
            this.mcCallendar.Name = "mcCallendar";
            this.mcCallendar.TabIndex = 0;
            this.mcCallendar.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.mcCallendar_DateChanged);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(248, 9);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(32, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = ">";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(248, 38);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(32, 23);
            this.btnRemove.TabIndex = 2;
            this.btnRemove.Text = "<";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // lbSelectedDays
            // 
            this.lbSelectedDays.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbSelectedDays.FormattingEnabled = true;
            this.lbSelectedDays.Location = new System.Drawing.Point(286, 9);
            this.lbSelectedDays.Name = "lbSelectedDays";
            this.lbSelectedDays.Size = new System.Drawing.Size(152, 160);
            this.lbSelectedDays.TabIndex = 3;
            // 
            // WeekSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbSelectedDays);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.mcCallendar);
            this.Name = "WeekSelector";
            this.Size = new System.Drawing.Size(448, 179);
            this.Load += new System.EventHandler(this.DaySelector_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
