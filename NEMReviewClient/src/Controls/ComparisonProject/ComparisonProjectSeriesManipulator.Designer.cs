namespace NEM_Review_Client.Controls.ComparisonProject
{
    partial class ComparisonProjectSeriesManipulator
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

        private void InitializeComponent()
        {
            TimeRange timeRange1 = new TimeRange();
            NEM_Review_Client.NRDataTypes.DateRange dateRange1 = new NEM_Review_Client.NRDataTypes.DateRange();
            NEM_Review_Client.NRDataTypes.DateRange dateRange2 = new NEM_Review_Client.NRDataTypes.DateRange();
            this.tlpLayout = new System.Windows.Forms.TableLayoutPanel();
            this.pnlPeriodTypeSelector = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.rbYearOnYear = new System.Windows.Forms.RadioButton();
            this.rbAdvanced = new System.Windows.Forms.RadioButton();
            this.rbPeakVsOffPeak = new System.Windows.Forms.RadioButton();
            this.rbDayOnDay = new System.Windows.Forms.RadioButton();
            this.rbCompareWeeks = new System.Windows.Forms.RadioButton();
            this.rbMonthOnMonth = new System.Windows.Forms.RadioButton();
            this.pnlPeriodEditor = new System.Windows.Forms.Panel();
            this.pnlYearOnYear = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ddlYearsAggregation = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ddlYearsResolution = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pnlDayOnDay = new System.Windows.Forms.Panel();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.ddlDaysAggregation = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.ddlDaysResolution = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.pnlWeekOnWeek = new System.Windows.Forms.Panel();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.ddlWeeksAggregation = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ddlWeeksResolution = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.pnlAdvancedOptions = new System.Windows.Forms.Panel();
            this.gbSeriesDateMask = new System.Windows.Forms.GroupBox();
            this.gbSeriesDates = new System.Windows.Forms.GroupBox();
            this.pnlPeakVsOffPeak = new System.Windows.Forms.Panel();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.ddlOffPeakAggregation = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.ddlOffPeakResolution = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pnlMonthOnMonth = new System.Windows.Forms.Panel();
            this.tlpMonthsLayout = new System.Windows.Forms.TableLayoutPanel();
            this.gbMonthsSelector = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.ddlMonthsAggregation = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ddlMonthsResolution = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.ysYears = new YearSelector();
            this.dsDays = new DaySelector();
            this.wsWeeks = new WeekSelector();
            this.adecSeriesDays = new AdvancedDatesEditorControl();
            this.nardSeriesDatesPicker = new RelativeDatePicker();
            this.secSeriesEditor = new SeriesEditorControl();
            this.nardOffPeakDatesPicker = new RelativeDatePicker();
            this.msMonths = new MonthSelector();
            this.tlpLayout.SuspendLayout();
            this.pnlPeriodTypeSelector.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlPeriodEditor.SuspendLayout();
            this.pnlYearOnYear.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pnlDayOnDay.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.pnlWeekOnWeek.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.pnlAdvancedOptions.SuspendLayout();
            this.gbSeriesDateMask.SuspendLayout();
            this.gbSeriesDates.SuspendLayout();
            this.pnlPeakVsOffPeak.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlMonthOnMonth.SuspendLayout();
            this.tlpMonthsLayout.SuspendLayout();
            this.gbMonthsSelector.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpLayout
            // 
            this.tlpLayout.ColumnCount = 1;
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLayout.Controls.Add(this.pnlPeriodTypeSelector, 0, 0);
            this.tlpLayout.Controls.Add(this.pnlPeriodEditor, 0, 1);
            this.tlpLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLayout.Location = new System.Drawing.Point(0, 0);
            this.tlpLayout.Name = "tlpLayout";
            this.tlpLayout.RowCount = 2;
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLayout.Size = new System.Drawing.Size(787, 1482);
            this.tlpLayout.TabIndex = 0;
            // 
            // pnlPeriodTypeSelector
            // 
            this.pnlPeriodTypeSelector.Controls.Add(this.tableLayoutPanel1);
            this.pnlPeriodTypeSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPeriodTypeSelector.Location = new System.Drawing.Point(0, 0);
            this.pnlPeriodTypeSelector.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPeriodTypeSelector.Name = "pnlPeriodTypeSelector";
            this.pnlPeriodTypeSelector.Size = new System.Drawing.Size(787, 25);
            this.pnlPeriodTypeSelector.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel1.Controls.Add(this.rbYearOnYear, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.rbAdvanced, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.rbPeakVsOffPeak, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.rbDayOnDay, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.rbCompareWeeks, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.rbMonthOnMonth, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(787, 25);
            this.tableLayoutPanel1.TabIndex = 6;
            // 
            // rbYearOnYear
            // 
            this.rbYearOnYear.AutoSize = true;
            this.rbYearOnYear.Checked = true;
            this.rbYearOnYear.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbYearOnYear.Location = new System.Drawing.Point(3, 3);
            this.rbYearOnYear.Name = "rbYearOnYear";
            this.rbYearOnYear.Size = new System.Drawing.Size(113, 17);
            this.rbYearOnYear.TabIndex = 0;
            this.rbYearOnYear.TabStop = true;
            this.rbYearOnYear.Text = "Compare Years";
            this.rbYearOnYear.UseVisualStyleBackColor = true;
            this.rbYearOnYear.CheckedChanged += new System.EventHandler(this.CompareRadioButtons_CheckedChanged);
            // 
            // rbAdvanced
            // 
            this.rbAdvanced.AutoSize = true;
            this.rbAdvanced.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbAdvanced.Location = new System.Drawing.Point(658, 3);
            this.rbAdvanced.Name = "rbAdvanced";
            this.rbAdvanced.Size = new System.Drawing.Size(126, 17);
            this.rbAdvanced.TabIndex = 5;
            this.rbAdvanced.Text = "Advanced Options";
            this.rbAdvanced.UseVisualStyleBackColor = true;
            this.rbAdvanced.CheckedChanged += new System.EventHandler(this.CompareRadioButtons_CheckedChanged);
            // 
            // rbPeakVsOffPeak
            // 
            this.rbPeakVsOffPeak.AutoSize = true;
            this.rbPeakVsOffPeak.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbPeakVsOffPeak.Location = new System.Drawing.Point(527, 3);
            this.rbPeakVsOffPeak.Name = "rbPeakVsOffPeak";
            this.rbPeakVsOffPeak.Size = new System.Drawing.Size(119, 17);
            this.rbPeakVsOffPeak.TabIndex = 4;
            this.rbPeakVsOffPeak.Text = "Peak vs Offpeak";
            this.rbPeakVsOffPeak.UseVisualStyleBackColor = true;
            this.rbPeakVsOffPeak.CheckedChanged += new System.EventHandler(this.CompareRadioButtons_CheckedChanged);
            // 
            // rbDayOnDay
            // 
            this.rbDayOnDay.AutoSize = true;
            this.rbDayOnDay.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbDayOnDay.Location = new System.Drawing.Point(396, 3);
            this.rbDayOnDay.Name = "rbDayOnDay";
            this.rbDayOnDay.Size = new System.Drawing.Size(111, 17);
            this.rbDayOnDay.TabIndex = 3;
            this.rbDayOnDay.Text = "Compare Days";
            this.rbDayOnDay.UseVisualStyleBackColor = true;
            this.rbDayOnDay.CheckedChanged += new System.EventHandler(this.CompareRadioButtons_CheckedChanged);
            // 
            // rbCompareWeeks
            // 
            this.rbCompareWeeks.AutoSize = true;
            this.rbCompareWeeks.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbCompareWeeks.Location = new System.Drawing.Point(265, 3);
            this.rbCompareWeeks.Name = "rbCompareWeeks";
            this.rbCompareWeeks.Size = new System.Drawing.Size(119, 17);
            this.rbCompareWeeks.TabIndex = 2;
            this.rbCompareWeeks.Text = "Compare Weeks";
            this.rbCompareWeeks.UseVisualStyleBackColor = true;
            this.rbCompareWeeks.CheckedChanged += new System.EventHandler(this.CompareRadioButtons_CheckedChanged);
            // 
            // rbMonthOnMonth
            // 
            this.rbMonthOnMonth.AutoSize = true;
            this.rbMonthOnMonth.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbMonthOnMonth.Location = new System.Drawing.Point(134, 3);
            this.rbMonthOnMonth.Name = "rbMonthOnMonth";
            this.rbMonthOnMonth.Size = new System.Drawing.Size(122, 17);
            this.rbMonthOnMonth.TabIndex = 1;
            this.rbMonthOnMonth.Text = "Compare Months";
            this.rbMonthOnMonth.UseVisualStyleBackColor = true;
            this.rbMonthOnMonth.CheckedChanged += new System.EventHandler(this.CompareRadioButtons_CheckedChanged);
            // 
            // pnlPeriodEditor
            // 
            this.pnlPeriodEditor.Controls.Add(this.pnlYearOnYear);
            this.pnlPeriodEditor.Controls.Add(this.pnlDayOnDay);
            this.pnlPeriodEditor.Controls.Add(this.pnlWeekOnWeek);
            this.pnlPeriodEditor.Controls.Add(this.pnlAdvancedOptions);
            this.pnlPeriodEditor.Controls.Add(this.pnlPeakVsOffPeak);
            this.pnlPeriodEditor.Controls.Add(this.pnlMonthOnMonth);
            this.pnlPeriodEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPeriodEditor.Location = new System.Drawing.Point(0, 25);
            this.pnlPeriodEditor.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPeriodEditor.Name = "pnlPeriodEditor";
            this.pnlPeriodEditor.Size = new System.Drawing.Size(787, 1457);
            this.pnlPeriodEditor.TabIndex = 3;
            // 
            // pnlYearOnYear
            // 
            this.pnlYearOnYear.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlYearOnYear.BackColor = System.Drawing.Color.Transparent;
            this.pnlYearOnYear.Controls.Add(this.groupBox2);
            this.pnlYearOnYear.Controls.Add(this.groupBox1);
            this.pnlYearOnYear.Location = new System.Drawing.Point(0, 0);
            this.pnlYearOnYear.Margin = new System.Windows.Forms.Padding(0);
            this.pnlYearOnYear.Name = "pnlYearOnYear";
            this.pnlYearOnYear.Size = new System.Drawing.Size(787, 220);
            this.pnlYearOnYear.TabIndex = 2;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ddlYearsAggregation);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.ddlYearsResolution);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(564, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(220, 112);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Resolution and Aggregation";
            // 
            // ddlYearsAggregation
            // 
            this.ddlYearsAggregation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlYearsAggregation.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ddlYearsAggregation.FormattingEnabled = true;
            this.ddlYearsAggregation.Location = new System.Drawing.Point(93, 48);
            this.ddlYearsAggregation.Name = "ddlYearsAggregation";
            this.ddlYearsAggregation.Size = new System.Drawing.Size(121, 21);
            this.ddlYearsAggregation.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(6, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Aggregation:";
            // 
            // ddlYearsResolution
            // 
            this.ddlYearsResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlYearsResolution.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ddlYearsResolution.FormattingEnabled = true;
            this.ddlYearsResolution.Location = new System.Drawing.Point(93, 16);
            this.ddlYearsResolution.Name = "ddlYearsResolution";
            this.ddlYearsResolution.Size = new System.Drawing.Size(121, 21);
            this.ddlYearsResolution.TabIndex = 1;
            this.ddlYearsResolution.SelectedIndexChanged += new System.EventHandler(this.ddlYearsResolution_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Resolution:";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox1.Controls.Add(this.ysYears);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(555, 214);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select Years";
            // 
            // pnlDayOnDay
            // 
            this.pnlDayOnDay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDayOnDay.Controls.Add(this.groupBox9);
            this.pnlDayOnDay.Controls.Add(this.groupBox7);
            this.pnlDayOnDay.Location = new System.Drawing.Point(0, 0);
            this.pnlDayOnDay.Name = "pnlDayOnDay";
            this.pnlDayOnDay.Size = new System.Drawing.Size(787, 220);
            this.pnlDayOnDay.TabIndex = 5;
            this.pnlDayOnDay.Visible = false;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.ddlDaysAggregation);
            this.groupBox9.Controls.Add(this.label9);
            this.groupBox9.Controls.Add(this.ddlDaysResolution);
            this.groupBox9.Controls.Add(this.label10);
            this.groupBox9.Location = new System.Drawing.Point(461, 3);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(238, 205);
            this.groupBox9.TabIndex = 2;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Resolution and Aggregation";
            // 
            // ddlDaysAggregation
            // 
            this.ddlDaysAggregation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlDaysAggregation.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ddlDaysAggregation.FormattingEnabled = true;
            this.ddlDaysAggregation.Location = new System.Drawing.Point(103, 66);
            this.ddlDaysAggregation.Name = "ddlDaysAggregation";
            this.ddlDaysAggregation.Size = new System.Drawing.Size(121, 21);
            this.ddlDaysAggregation.TabIndex = 11;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(16, 69);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(81, 13);
            this.label9.TabIndex = 10;
            this.label9.Text = "Aggregation:";
            // 
            // ddlDaysResolution
            // 
            this.ddlDaysResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlDaysResolution.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ddlDaysResolution.FormattingEnabled = true;
            this.ddlDaysResolution.Location = new System.Drawing.Point(103, 34);
            this.ddlDaysResolution.Name = "ddlDaysResolution";
            this.ddlDaysResolution.Size = new System.Drawing.Size(121, 21);
            this.ddlDaysResolution.TabIndex = 9;
            this.ddlDaysResolution.SelectedIndexChanged += new System.EventHandler(this.ddlDaysResolution_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(16, 37);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(71, 13);
            this.label10.TabIndex = 8;
            this.label10.Text = "Resolution:";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.dsDays);
            this.groupBox7.Location = new System.Drawing.Point(6, 3);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(449, 205);
            this.groupBox7.TabIndex = 0;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Select Days";
            // 
            // pnlWeekOnWeek
            // 
            this.pnlWeekOnWeek.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlWeekOnWeek.Controls.Add(this.groupBox5);
            this.pnlWeekOnWeek.Controls.Add(this.groupBox4);
            this.pnlWeekOnWeek.Location = new System.Drawing.Point(0, 0);
            this.pnlWeekOnWeek.Name = "pnlWeekOnWeek";
            this.pnlWeekOnWeek.Size = new System.Drawing.Size(787, 220);
            this.pnlWeekOnWeek.TabIndex = 4;
            this.pnlWeekOnWeek.Visible = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.ddlWeeksAggregation);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Controls.Add(this.ddlWeeksResolution);
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Location = new System.Drawing.Point(461, 3);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(238, 205);
            this.groupBox5.TabIndex = 1;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Resolution and Aggregation";
            // 
            // ddlWeeksAggregation
            // 
            this.ddlWeeksAggregation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlWeeksAggregation.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ddlWeeksAggregation.FormattingEnabled = true;
            this.ddlWeeksAggregation.Location = new System.Drawing.Point(103, 66);
            this.ddlWeeksAggregation.Name = "ddlWeeksAggregation";
            this.ddlWeeksAggregation.Size = new System.Drawing.Size(121, 21);
            this.ddlWeeksAggregation.TabIndex = 11;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(16, 69);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(81, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Aggregation:";
            // 
            // ddlWeeksResolution
            // 
            this.ddlWeeksResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlWeeksResolution.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ddlWeeksResolution.FormattingEnabled = true;
            this.ddlWeeksResolution.Location = new System.Drawing.Point(103, 34);
            this.ddlWeeksResolution.Name = "ddlWeeksResolution";
            this.ddlWeeksResolution.Size = new System.Drawing.Size(121, 21);
            this.ddlWeeksResolution.TabIndex = 9;
            this.ddlWeeksResolution.SelectedIndexChanged += new System.EventHandler(this.ddlWeeksResolution_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(16, 37);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(71, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "Resolution:";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.wsWeeks);
            this.groupBox4.Location = new System.Drawing.Point(6, 3);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(449, 205);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Select Weeks";
            // 
            // pnlAdvancedOptions
            // 
            this.pnlAdvancedOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlAdvancedOptions.Controls.Add(this.gbSeriesDateMask);
            this.pnlAdvancedOptions.Controls.Add(this.gbSeriesDates);
            this.pnlAdvancedOptions.Controls.Add(this.secSeriesEditor);
            this.pnlAdvancedOptions.Location = new System.Drawing.Point(0, 0);
            this.pnlAdvancedOptions.Name = "pnlAdvancedOptions";
            this.pnlAdvancedOptions.Size = new System.Drawing.Size(787, 546);
            this.pnlAdvancedOptions.TabIndex = 7;
            this.pnlAdvancedOptions.Visible = false;
            // 
            // gbSeriesDateMask
            // 
            this.gbSeriesDateMask.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbSeriesDateMask.Controls.Add(this.adecSeriesDays);
            this.gbSeriesDateMask.Enabled = false;
            this.gbSeriesDateMask.Location = new System.Drawing.Point(9, 240);
            this.gbSeriesDateMask.Name = "gbSeriesDateMask";
            this.gbSeriesDateMask.Size = new System.Drawing.Size(769, 295);
            this.gbSeriesDateMask.TabIndex = 2;
            this.gbSeriesDateMask.TabStop = false;
            this.gbSeriesDateMask.Text = "Series Dates Mask";
            // 
            // gbSeriesDates
            // 
            this.gbSeriesDates.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbSeriesDates.Controls.Add(this.nardSeriesDatesPicker);
            this.gbSeriesDates.Enabled = false;
            this.gbSeriesDates.Location = new System.Drawing.Point(9, 153);
            this.gbSeriesDates.Name = "gbSeriesDates";
            this.gbSeriesDates.Size = new System.Drawing.Size(769, 81);
            this.gbSeriesDates.TabIndex = 1;
            this.gbSeriesDates.TabStop = false;
            this.gbSeriesDates.Text = "Series Date Range";
            // 
            // pnlPeakVsOffPeak
            // 
            this.pnlPeakVsOffPeak.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPeakVsOffPeak.Controls.Add(this.groupBox8);
            this.pnlPeakVsOffPeak.Controls.Add(this.groupBox6);
            this.pnlPeakVsOffPeak.Location = new System.Drawing.Point(0, 0);
            this.pnlPeakVsOffPeak.Name = "pnlPeakVsOffPeak";
            this.pnlPeakVsOffPeak.Size = new System.Drawing.Size(787, 220);
            this.pnlPeakVsOffPeak.TabIndex = 6;
            this.pnlPeakVsOffPeak.Visible = false;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.ddlOffPeakAggregation);
            this.groupBox8.Controls.Add(this.label8);
            this.groupBox8.Controls.Add(this.ddlOffPeakResolution);
            this.groupBox8.Controls.Add(this.label7);
            this.groupBox8.Location = new System.Drawing.Point(9, 153);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(772, 55);
            this.groupBox8.TabIndex = 1;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Resolution and Aggregation";
            // 
            // ddlOffPeakAggregation
            // 
            this.ddlOffPeakAggregation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlOffPeakAggregation.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ddlOffPeakAggregation.FormattingEnabled = true;
            this.ddlOffPeakAggregation.Location = new System.Drawing.Point(323, 21);
            this.ddlOffPeakAggregation.Name = "ddlOffPeakAggregation";
            this.ddlOffPeakAggregation.Size = new System.Drawing.Size(121, 21);
            this.ddlOffPeakAggregation.TabIndex = 9;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(236, 24);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(81, 13);
            this.label8.TabIndex = 8;
            this.label8.Text = "Aggregation:";
            // 
            // ddlOffPeakResolution
            // 
            this.ddlOffPeakResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlOffPeakResolution.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ddlOffPeakResolution.FormattingEnabled = true;
            this.ddlOffPeakResolution.Location = new System.Drawing.Point(93, 21);
            this.ddlOffPeakResolution.Name = "ddlOffPeakResolution";
            this.ddlOffPeakResolution.Size = new System.Drawing.Size(121, 21);
            this.ddlOffPeakResolution.TabIndex = 7;
            this.ddlOffPeakResolution.SelectedIndexChanged += new System.EventHandler(this.ddlOffPeakResolution_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(6, 24);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(71, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Resolution:";
            // 
            // groupBox6
            // 
            this.groupBox6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox6.Controls.Add(this.pictureBox1);
            this.groupBox6.Controls.Add(this.nardOffPeakDatesPicker);
            this.groupBox6.Location = new System.Drawing.Point(9, 3);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(772, 145);
            this.groupBox6.TabIndex = 0;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Select Date Range";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = NEM_Review_Client.Properties.Resources.Calender;
            this.pictureBox1.Location = new System.Drawing.Point(6, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(122, 120);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // pnlMonthOnMonth
            // 
            this.pnlMonthOnMonth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMonthOnMonth.Controls.Add(this.tlpMonthsLayout);
            this.pnlMonthOnMonth.Location = new System.Drawing.Point(0, 0);
            this.pnlMonthOnMonth.Name = "pnlMonthOnMonth";
            this.pnlMonthOnMonth.Size = new System.Drawing.Size(787, 1332);
            this.pnlMonthOnMonth.TabIndex = 3;
            // 
            // tlpMonthsLayout
            // 
            this.tlpMonthsLayout.ColumnCount = 1;
            this.tlpMonthsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMonthsLayout.Controls.Add(this.gbMonthsSelector, 0, 0);
            this.tlpMonthsLayout.Controls.Add(this.groupBox3, 0, 1);
            this.tlpMonthsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMonthsLayout.Location = new System.Drawing.Point(0, 0);
            this.tlpMonthsLayout.Name = "tlpMonthsLayout";
            this.tlpMonthsLayout.RowCount = 2;
            this.tlpMonthsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1239F));
            this.tlpMonthsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMonthsLayout.Size = new System.Drawing.Size(787, 1332);
            this.tlpMonthsLayout.TabIndex = 2;
            // 
            // gbMonthsSelector
            // 
            this.gbMonthsSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbMonthsSelector.Controls.Add(this.msMonths);
            this.gbMonthsSelector.Location = new System.Drawing.Point(3, 3);
            this.gbMonthsSelector.Name = "gbMonthsSelector";
            this.gbMonthsSelector.Size = new System.Drawing.Size(781, 1233);
            this.gbMonthsSelector.TabIndex = 2;
            this.gbMonthsSelector.TabStop = false;
            this.gbMonthsSelector.Text = "Select Months";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.ddlMonthsAggregation);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.ddlMonthsResolution);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(3, 1242);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(781, 87);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Resolution and Aggregation";
            // 
            // ddlMonthsAggregation
            // 
            this.ddlMonthsAggregation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlMonthsAggregation.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ddlMonthsAggregation.FormattingEnabled = true;
            this.ddlMonthsAggregation.Location = new System.Drawing.Point(93, 56);
            this.ddlMonthsAggregation.Name = "ddlMonthsAggregation";
            this.ddlMonthsAggregation.Size = new System.Drawing.Size(121, 21);
            this.ddlMonthsAggregation.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(6, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(81, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Aggregation:";
            // 
            // ddlMonthsResolution
            // 
            this.ddlMonthsResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlMonthsResolution.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ddlMonthsResolution.FormattingEnabled = true;
            this.ddlMonthsResolution.Location = new System.Drawing.Point(93, 24);
            this.ddlMonthsResolution.Name = "ddlMonthsResolution";
            this.ddlMonthsResolution.Size = new System.Drawing.Size(121, 21);
            this.ddlMonthsResolution.TabIndex = 5;
            this.ddlMonthsResolution.SelectedIndexChanged += new System.EventHandler(this.ddlMonthsResolution_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(6, 27);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Resolution:";
            // 
            // ysYears
            // 
            this.ysYears.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ysYears.BackColor = System.Drawing.Color.Transparent;
            this.ysYears.Location = new System.Drawing.Point(6, 16);
            this.ysYears.Name = "ysYears";
            this.ysYears.Size = new System.Drawing.Size(543, 192);
            this.ysYears.TabIndex = 1;
            // 
            // dsDays
            // 
            this.dsDays.Location = new System.Drawing.Point(7, 16);
            this.dsDays.Name = "dsDays";
            this.dsDays.Size = new System.Drawing.Size(440, 179);
            this.dsDays.TabIndex = 0;
            // 
            // wsWeeks
            // 
            this.wsWeeks.Location = new System.Drawing.Point(6, 16);
            this.wsWeeks.Name = "wsWeeks";
            this.wsWeeks.Size = new System.Drawing.Size(437, 179);
            this.wsWeeks.TabIndex = 0;
            // 
            // adecSeriesDays
            // 
            this.adecSeriesDays.BackColor = System.Drawing.Color.Transparent;
            this.adecSeriesDays.Dock = System.Windows.Forms.DockStyle.Fill;
            this.adecSeriesDays.Location = new System.Drawing.Point(3, 16);
            this.adecSeriesDays.Name = "adecSeriesDays";
            this.adecSeriesDays.NegateMask = false;
            this.adecSeriesDays.SelectedDays = NEM_Review_Client.NRDataTypes.Days.All;
            this.adecSeriesDays.SelectedHolidays = NEM_Review_Client.NRDataTypes.PublicHoliday.Include;
            this.adecSeriesDays.SelectedMonths = NEM_Review_Client.NRDataTypes.Months.All;
            timeRange1.AllTimes = true;
            timeRange1.EndTime = new System.DateTime(2000, 1, 2, 0, 0, 0, 0);
            timeRange1.StartTime = new System.DateTime(2000, 1, 1, 0, 30, 0, 0);
            this.adecSeriesDays.SelectedTimes = timeRange1;
            this.adecSeriesDays.Size = new System.Drawing.Size(763, 276);
            this.adecSeriesDays.TabIndex = 0;
            this.adecSeriesDays.DaysChanged += new DaysMaskChangedDelegate(this.adecSeriesDays_DaysChanged);
            this.adecSeriesDays.MonthsChanged += new MonthsMaskChangedDelegate(this.adecSeriesDays_MonthsChanged);
            this.adecSeriesDays.PublicHolidaysChanged += new PublicHolidaysTreatmentChangedDelegate(this.adecSeriesDays_PublicHolidaysChanged);
            this.adecSeriesDays.SelectedTimesChanged += new SelectedTimesChangedDelegate(this.adecSeriesDays_SelectedTimesChanged);
            this.adecSeriesDays.NegationChanged += new SelectedNegationChangedDelegate(this.adecSeriesDays_NegationChanged);
            // 
            // nardSeriesDatesPicker
            // 
            this.nardSeriesDatesPicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nardSeriesDatesPicker.BackColor = System.Drawing.Color.Transparent;
            this.nardSeriesDatesPicker.DateRange = dateRange1;
            this.nardSeriesDatesPicker.DateRangeType = NEM_Review_Client.NRDataTypes.DateRangeType.Static;
            this.nardSeriesDatesPicker.Location = new System.Drawing.Point(6, 19);
            this.nardSeriesDatesPicker.Name = "nardSeriesDatesPicker";
            this.nardSeriesDatesPicker.RelativeUnits = 1;
            this.nardSeriesDatesPicker.Size = new System.Drawing.Size(757, 57);
            this.nardSeriesDatesPicker.TabIndex = 0;
            this.nardSeriesDatesPicker.DateRangeChanged += new System.EventHandler(this.nardSeriesDates_DateRangeChanged);
            // 
            // secSeriesEditor
            // 
            this.secSeriesEditor.AllowResolutionChange = true;
            this.secSeriesEditor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.secSeriesEditor.Location = new System.Drawing.Point(6, 4);
            this.secSeriesEditor.Name = "secSeriesEditor";
            this.secSeriesEditor.Size = new System.Drawing.Size(775, 144);
            this.secSeriesEditor.TabIndex = 0;
            this.secSeriesEditor.SeriesBuilderSelected += new SeriesBuilderSelectedDelegate(this.secSeriesEditor_SeriesBuilderSelected);
            // 
            // nardOffPeakDatesPicker
            // 
            this.nardOffPeakDatesPicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nardOffPeakDatesPicker.BackColor = System.Drawing.Color.Transparent;
            this.nardOffPeakDatesPicker.DateRange = dateRange2;
            this.nardOffPeakDatesPicker.DateRangeType = NEM_Review_Client.NRDataTypes.DateRangeType.Static;
            this.nardOffPeakDatesPicker.Location = new System.Drawing.Point(134, 16);
            this.nardOffPeakDatesPicker.Name = "nardOffPeakDatesPicker";
            this.nardOffPeakDatesPicker.RelativeUnits = 1;
            this.nardOffPeakDatesPicker.Size = new System.Drawing.Size(632, 220);
            this.nardOffPeakDatesPicker.TabIndex = 0;
            // 
            // msMonths
            // 
            this.msMonths.Dock = System.Windows.Forms.DockStyle.Fill;
            this.msMonths.Location = new System.Drawing.Point(3, 16);
            this.msMonths.Name = "msMonths";
            this.msMonths.Size = new System.Drawing.Size(775, 1214);
            this.msMonths.TabIndex = 0;
            // 
            // ComparisonProjectSeriesManipulator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpLayout);
            this.Name = "ComparisonProjectSeriesManipulator";
            this.Size = new System.Drawing.Size(787, 1482);
            this.tlpLayout.ResumeLayout(false);
            this.pnlPeriodTypeSelector.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.pnlPeriodEditor.ResumeLayout(false);
            this.pnlYearOnYear.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.pnlDayOnDay.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.pnlWeekOnWeek.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.pnlAdvancedOptions.ResumeLayout(false);
            this.gbSeriesDateMask.ResumeLayout(false);
            this.gbSeriesDates.ResumeLayout(false);
            this.pnlPeakVsOffPeak.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlMonthOnMonth.ResumeLayout(false);
            this.tlpMonthsLayout.ResumeLayout(false);
            this.gbMonthsSelector.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tlpLayout;
        private System.Windows.Forms.Panel pnlPeriodTypeSelector;
        private System.Windows.Forms.RadioButton rbYearOnYear;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.RadioButton rbAdvanced;
        private System.Windows.Forms.RadioButton rbMonthOnMonth;
        private System.Windows.Forms.RadioButton rbPeakVsOffPeak;
        private System.Windows.Forms.RadioButton rbCompareWeeks;
        private System.Windows.Forms.RadioButton rbDayOnDay;
        private System.Windows.Forms.Panel pnlYearOnYear;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox ddlYearsAggregation;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox ddlYearsResolution;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlPeriodEditor;
        private System.Windows.Forms.Panel pnlMonthOnMonth;
        private System.Windows.Forms.TableLayoutPanel tlpMonthsLayout;
        private System.Windows.Forms.GroupBox gbMonthsSelector;
        private MonthSelector msMonths;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox ddlMonthsAggregation;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox ddlMonthsResolution;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel pnlWeekOnWeek;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox4;
        private WeekSelector wsWeeks;
        private System.Windows.Forms.ComboBox ddlWeeksAggregation;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox ddlWeeksResolution;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel pnlDayOnDay;
        private System.Windows.Forms.GroupBox groupBox7;
        private DaySelector dsDays;
        private System.Windows.Forms.Panel pnlPeakVsOffPeak;
        private System.Windows.Forms.GroupBox groupBox6;
        private RelativeDatePicker nardOffPeakDatesPicker;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.ComboBox ddlOffPeakAggregation;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox ddlOffPeakResolution;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel pnlAdvancedOptions;
        private System.Windows.Forms.GroupBox gbSeriesDates;
        private SeriesEditorControl secSeriesEditor;
        private RelativeDatePicker nardSeriesDatesPicker;
        private System.Windows.Forms.GroupBox gbSeriesDateMask;
        private AdvancedDatesEditorControl adecSeriesDays;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.ComboBox ddlDaysAggregation;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox ddlDaysResolution;
        private System.Windows.Forms.Label label10;
        private YearSelector ysYears;
    }
}
