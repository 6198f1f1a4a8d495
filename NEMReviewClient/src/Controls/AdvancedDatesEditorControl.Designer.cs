namespace NEM_Review_Client.Controls
{
    partial class AdvancedDatesEditorControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.gbDays = new System.Windows.Forms.GroupBox();
            this.clbDays = new System.Windows.Forms.CheckedListBox();
            this.gbMonths = new System.Windows.Forms.GroupBox();
            this.clbMonths = new System.Windows.Forms.CheckedListBox();
            this.gbTimes = new System.Windows.Forms.GroupBox();
            this.cbAllTimes = new System.Windows.Forms.CheckBox();
            this.lblTimeFrom = new System.Windows.Forms.Label();
            this.cbStartTime = new System.Windows.Forms.ComboBox();
            this.lblTimeTo = new System.Windows.Forms.Label();
            this.cbEndTime = new System.Windows.Forms.ComboBox();
            this.gbHolidays = new System.Windows.Forms.GroupBox();
            this.cbHolidays = new System.Windows.Forms.ComboBox();
            this.cbNegate = new System.Windows.Forms.CheckBox();
            this.gbDays.SuspendLayout();
            this.gbMonths.SuspendLayout();
            this.gbTimes.SuspendLayout();
            this.gbHolidays.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbDays
            // 
            this.gbDays.Controls.Add(this.clbDays);
            this.gbDays.Location = new System.Drawing.Point(3, 3);
            this.gbDays.Name = "gbDays";
            this.gbDays.Size = new System.Drawing.Size(140, 230);
            this.gbDays.TabIndex = 0;
            this.gbDays.TabStop = false;
            this.gbDays.Text = "Days of the Week";
            // 
            // clbDays
            // 
            this.clbDays.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.clbDays.CheckOnClick = true;
            this.clbDays.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clbDays.IntegralHeight = false;
            this.clbDays.Location = new System.Drawing.Point(3, 16);
            this.clbDays.Name = "clbDays";
            this.clbDays.Size = new System.Drawing.Size(134, 211);
            this.clbDays.TabIndex = 0;
            this.clbDays.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbDays_ItemCheck);
            // 
            // gbMonths
            // 
            this.gbMonths.Controls.Add(this.clbMonths);
            this.gbMonths.Location = new System.Drawing.Point(149, 3);
            this.gbMonths.Name = "gbMonths";
            this.gbMonths.Size = new System.Drawing.Size(140, 230);
            this.gbMonths.TabIndex = 1;
            this.gbMonths.TabStop = false;
            this.gbMonths.Text = "Months";
            // 
            // clbMonths
            // 
            this.clbMonths.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.clbMonths.CheckOnClick = true;
            this.clbMonths.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clbMonths.IntegralHeight = false;
            this.clbMonths.Location = new System.Drawing.Point(3, 16);
            this.clbMonths.Name = "clbMonths";
            this.clbMonths.Size = new System.Drawing.Size(134, 211);
            this.clbMonths.TabIndex = 0;
            this.clbMonths.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbMonths_ItemCheck);
            // 
            // gbTimes
            // 
            this.gbTimes.Controls.Add(this.cbAllTimes);
            this.gbTimes.Controls.Add(this.lblTimeFrom);
            this.gbTimes.Controls.Add(this.cbStartTime);
            this.gbTimes.Controls.Add(this.lblTimeTo);
            this.gbTimes.Controls.Add(this.cbEndTime);
            this.gbTimes.Location = new System.Drawing.Point(295, 3);
            this.gbTimes.Name = "gbTimes";
            this.gbTimes.Size = new System.Drawing.Size(340, 80);
            this.gbTimes.TabIndex = 2;
            this.gbTimes.TabStop = false;
            this.gbTimes.Text = "Times of Day";
            // 
            // cbAllTimes
            // 
            this.cbAllTimes.AutoSize = true;
            this.cbAllTimes.Location = new System.Drawing.Point(10, 20);
            this.cbAllTimes.Name = "cbAllTimes";
            this.cbAllTimes.Size = new System.Drawing.Size(100, 17);
            this.cbAllTimes.TabIndex = 0;
            this.cbAllTimes.Text = "All times of day";
            this.cbAllTimes.UseVisualStyleBackColor = true;
            this.cbAllTimes.CheckedChanged += new System.EventHandler(this.cbAllTimes_CheckedChanged);
            // 
            // lblTimeFrom
            // 
            this.lblTimeFrom.Location = new System.Drawing.Point(10, 49);
            this.lblTimeFrom.Name = "lblTimeFrom";
            this.lblTimeFrom.Size = new System.Drawing.Size(120, 17);
            this.lblTimeFrom.TabIndex = 1;
            this.lblTimeFrom.Text = "Periods ending from";
            // 
            // cbStartTime
            // 
            this.cbStartTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStartTime.Location = new System.Drawing.Point(133, 46);
            this.cbStartTime.MaxDropDownItems = 16;
            this.cbStartTime.Name = "cbStartTime";
            this.cbStartTime.Size = new System.Drawing.Size(70, 21);
            this.cbStartTime.TabIndex = 2;
            this.cbStartTime.SelectedIndexChanged += new System.EventHandler(this.cbTime_SelectedIndexChanged);
            // 
            // lblTimeTo
            // 
            this.lblTimeTo.Location = new System.Drawing.Point(211, 49);
            this.lblTimeTo.Name = "lblTimeTo";
            this.lblTimeTo.Size = new System.Drawing.Size(20, 17);
            this.lblTimeTo.TabIndex = 3;
            this.lblTimeTo.Text = "to";
            // 
            // cbEndTime
            // 
            this.cbEndTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEndTime.Location = new System.Drawing.Point(235, 46);
            this.cbEndTime.MaxDropDownItems = 16;
            this.cbEndTime.Name = "cbEndTime";
            this.cbEndTime.Size = new System.Drawing.Size(70, 21);
            this.cbEndTime.TabIndex = 4;
            this.cbEndTime.SelectedIndexChanged += new System.EventHandler(this.cbTime_SelectedIndexChanged);
            // 
            // gbHolidays
            // 
            this.gbHolidays.Controls.Add(this.cbHolidays);
            this.gbHolidays.Location = new System.Drawing.Point(295, 89);
            this.gbHolidays.Name = "gbHolidays";
            this.gbHolidays.Size = new System.Drawing.Size(340, 45);
            this.gbHolidays.TabIndex = 3;
            this.gbHolidays.TabStop = false;
            this.gbHolidays.Text = "Public Holidays";
            // 
            // cbHolidays
            // 
            this.cbHolidays.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbHolidays.Location = new System.Drawing.Point(10, 16);
            this.cbHolidays.Name = "cbHolidays";
            this.cbHolidays.Size = new System.Drawing.Size(220, 21);
            this.cbHolidays.TabIndex = 0;
            this.cbHolidays.SelectedIndexChanged += new System.EventHandler(this.cbHolidays_SelectedIndexChanged);
            // 
            // cbNegate
            // 
            this.cbNegate.AutoSize = true;
            this.cbNegate.Location = new System.Drawing.Point(305, 143);
            this.cbNegate.Name = "cbNegate";
            this.cbNegate.Size = new System.Drawing.Size(250, 17);
            this.cbNegate.TabIndex = 4;
            this.cbNegate.Text = "Use every time except those selected";
            this.cbNegate.UseVisualStyleBackColor = true;
            this.cbNegate.CheckedChanged += new System.EventHandler(this.cbNegate_CheckedChanged);
            // 
            // AdvancedDatesEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbNegate);
            this.Controls.Add(this.gbHolidays);
            this.Controls.Add(this.gbTimes);
            this.Controls.Add(this.gbMonths);
            this.Controls.Add(this.gbDays);
            this.Name = "AdvancedDatesEditorControl";
            this.Size = new System.Drawing.Size(700, 276);
            this.gbDays.ResumeLayout(false);
            this.gbMonths.ResumeLayout(false);
            this.gbTimes.ResumeLayout(false);
            this.gbTimes.PerformLayout();
            this.gbHolidays.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbDays;
        private System.Windows.Forms.CheckedListBox clbDays;
        private System.Windows.Forms.GroupBox gbMonths;
        private System.Windows.Forms.CheckedListBox clbMonths;
        private System.Windows.Forms.GroupBox gbTimes;
        private System.Windows.Forms.CheckBox cbAllTimes;
        private System.Windows.Forms.Label lblTimeFrom;
        private System.Windows.Forms.ComboBox cbStartTime;
        private System.Windows.Forms.Label lblTimeTo;
        private System.Windows.Forms.ComboBox cbEndTime;
        private System.Windows.Forms.GroupBox gbHolidays;
        private System.Windows.Forms.ComboBox cbHolidays;
        private System.Windows.Forms.CheckBox cbNegate;
    }
}
