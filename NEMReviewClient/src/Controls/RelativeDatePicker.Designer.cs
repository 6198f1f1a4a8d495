namespace NEM_Review_Client.Controls
{
    partial class RelativeDatePicker
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.lblStatic = new System.Windows.Forms.Label();
            this.lblRelative = new System.Windows.Forms.Label();
            this.rbRelativeDates = new System.Windows.Forms.RadioButton();
            this.rbFixedDates = new System.Windows.Forms.RadioButton();
            this.cbTimeSpanType = new System.Windows.Forms.ComboBox();
            this.lblDateRange = new System.Windows.Forms.Label();
            this.nupAmount = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.drpDates = new NEM_Review_Client.Controls.DateRangePicker();
            this.pnlRelativeDates = new System.Windows.Forms.Panel();
            this.pnlDateTypePicker = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.nupAmount)).BeginInit();
            this.pnlRelativeDates.SuspendLayout();
            this.pnlDateTypePicker.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblStatic
            // 
            this.lblStatic.AutoSize = true;
            this.lblStatic.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatic.Location = new System.Drawing.Point(68, 5);
            this.lblStatic.Name = "lblStatic";
            this.lblStatic.Size = new System.Drawing.Size(38, 13);
            this.lblStatic.TabIndex = 8;
            this.lblStatic.Text = "static";
            this.lblStatic.Click += new System.EventHandler(this.lblStatic_Click);
            // 
            // lblRelative
            // 
            this.lblRelative.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRelative.Location = new System.Drawing.Point(68, 30);
            this.lblRelative.Name = "lblRelative";
            this.lblRelative.Size = new System.Drawing.Size(49, 18);
            this.lblRelative.TabIndex = 9;
            this.lblRelative.Text = "relative";
            this.lblRelative.Click += new System.EventHandler(this.lblRelative_Click);
            // 
            // rbRelativeDates
            // 
            this.rbRelativeDates.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbRelativeDates.Location = new System.Drawing.Point(3, 28);
            this.rbRelativeDates.Name = "rbRelativeDates";
            this.rbRelativeDates.Size = new System.Drawing.Size(189, 18);
            this.rbRelativeDates.TabIndex = 1;
            this.rbRelativeDates.TabStop = true;
            this.rbRelativeDates.Text = "Query a relative set of dates";
            this.rbRelativeDates.UseVisualStyleBackColor = true;
            this.rbRelativeDates.CheckedChanged += new System.EventHandler(this.rbFixedDates_CheckedChanged);
            // 
            // rbFixedDates
            // 
            this.rbFixedDates.AutoSize = true;
            this.rbFixedDates.Checked = true;
            this.rbFixedDates.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbFixedDates.Location = new System.Drawing.Point(3, 3);
            this.rbFixedDates.Name = "rbFixedDates";
            this.rbFixedDates.Size = new System.Drawing.Size(176, 17);
            this.rbFixedDates.TabIndex = 0;
            this.rbFixedDates.TabStop = true;
            this.rbFixedDates.Text = "Query a static set of dates";
            this.rbFixedDates.UseVisualStyleBackColor = true;
            this.rbFixedDates.CheckedChanged += new System.EventHandler(this.rbFixedDates_CheckedChanged);
            // 
            // cbTimeSpanType
            // 
            this.cbTimeSpanType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTimeSpanType.FormattingEnabled = true;
            this.cbTimeSpanType.Location = new System.Drawing.Point(139, 2);
            this.cbTimeSpanType.Name = "cbTimeSpanType";
            this.cbTimeSpanType.Size = new System.Drawing.Size(155, 21);
            this.cbTimeSpanType.TabIndex = 2;
            this.cbTimeSpanType.SelectedIndexChanged += new System.EventHandler(this.cbTimeSpanType_SelectedIndexChanged);
            // 
            // lblDateRange
            // 
            this.lblDateRange.Location = new System.Drawing.Point(300, 2);
            this.lblDateRange.Name = "lblDateRange";
            this.lblDateRange.Size = new System.Drawing.Size(151, 21);
            this.lblDateRange.TabIndex = 3;
            this.lblDateRange.Text = "dd/MM/yyyy - dd/MM/yyyy";
            this.lblDateRange.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nupAmount
            // 
            this.nupAmount.Location = new System.Drawing.Point(70, 2);
            this.nupAmount.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nupAmount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nupAmount.Name = "nupAmount";
            this.nupAmount.Size = new System.Drawing.Size(51, 20);
            this.nupAmount.TabIndex = 1;
            this.nupAmount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nupAmount.ValueChanged += new System.EventHandler(this.nupAmount_ValueChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "Previous ";
            // 
            // drpDates
            // 
            this.drpDates.Location = new System.Drawing.Point(206, 3);
            this.drpDates.MaxAllowableDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.drpDates.MaxValue = new System.DateTime(2010, 1, 25, 10, 1, 13, 543);
            this.drpDates.MinAllowableDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.drpDates.MinValue = new System.DateTime(2010, 1, 25, 10, 1, 13, 543);
            this.drpDates.Name = "drpDates";
            this.drpDates.ShowDatePickers = true;
            this.drpDates.Size = new System.Drawing.Size(502, 25);
            this.drpDates.TabIndex = 4;
            this.drpDates.DateRangeChanged += new System.EventHandler(this.drpDates_DateRangeChanged);
            // 
            // pnlRelativeDates
            // 
            this.pnlRelativeDates.Controls.Add(this.cbTimeSpanType);
            this.pnlRelativeDates.Controls.Add(this.lblDateRange);
            this.pnlRelativeDates.Controls.Add(this.nupAmount);
            this.pnlRelativeDates.Controls.Add(this.label1);
            this.pnlRelativeDates.Location = new System.Drawing.Point(209, 29);
            this.pnlRelativeDates.Name = "pnlRollingDates";
            this.pnlRelativeDates.Size = new System.Drawing.Size(497, 28);
            this.pnlRelativeDates.TabIndex = 5;
            // 
            // pnlDateTypePicker
            // 
            this.pnlDateTypePicker.Controls.Add(this.lblStatic);
            this.pnlDateTypePicker.Controls.Add(this.lblRelative);
            this.pnlDateTypePicker.Controls.Add(this.rbRelativeDates);
            this.pnlDateTypePicker.Controls.Add(this.rbFixedDates);
            this.pnlDateTypePicker.Location = new System.Drawing.Point(3, 3);
            this.pnlDateTypePicker.Name = "pnlDateTypePicker";
            this.pnlDateTypePicker.Size = new System.Drawing.Size(203, 54);
            this.pnlDateTypePicker.TabIndex = 6;
            // 
            // RelativeDatePicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.drpDates);
            this.Controls.Add(this.pnlDateTypePicker);
            this.Controls.Add(this.pnlRelativeDates);
            this.Name = "RelativeDatePicker";
            this.Size = new System.Drawing.Size(710, 60);
            this.Load += new System.EventHandler(this.RelativeDatePicker_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nupAmount)).EndInit();
            this.pnlRelativeDates.ResumeLayout(false);
            this.pnlDateTypePicker.ResumeLayout(false);
            this.pnlDateTypePicker.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DateRangePicker drpDates;
        private System.Windows.Forms.Label lblStatic;
        private System.Windows.Forms.Label lblRelative;
        private System.Windows.Forms.RadioButton rbRelativeDates;
        private System.Windows.Forms.RadioButton rbFixedDates;
        private System.Windows.Forms.ComboBox cbTimeSpanType;
        private System.Windows.Forms.Label lblDateRange;
        private System.Windows.Forms.NumericUpDown nupAmount;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlRelativeDates;
        private System.Windows.Forms.Panel pnlDateTypePicker;
    }
}
