namespace NEM_Review_Client.Controls.ScatterProject
{
    partial class ScatterProjectBuilderControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScatterProjectBuilderControl));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gcSeriesSelectors = new DevExpress.XtraEditors.GroupControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ddlAggregation = new System.Windows.Forms.ComboBox();
            this.ddlResolution = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pcAxisLocations = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.sssYSeries = new ScaterSeriesSelectorControl();
            this.sssXSeries = new ScaterSeriesSelectorControl();
            this.gdpDateRange = new GraphDatesPicker();
            this.pnlScrollbar = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcSeriesSelectors)).BeginInit();
            this.gcSeriesSelectors.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcAxisLocations)).BeginInit();
            this.pnlScrollbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.gcSeriesSelectors, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.gdpDateRange, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(710, 400);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // gcSeriesSelectors
            // 
            this.gcSeriesSelectors.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.gcSeriesSelectors.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.gcSeriesSelectors.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gcSeriesSelectors.Appearance.Options.UseBackColor = true;
            this.gcSeriesSelectors.Appearance.Options.UseFont = true;
            this.gcSeriesSelectors.Appearance.Options.UseTextOptions = true;
            this.gcSeriesSelectors.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcSeriesSelectors.Controls.Add(this.groupBox1);
            this.gcSeriesSelectors.Controls.Add(this.pcAxisLocations);
            this.gcSeriesSelectors.Controls.Add(this.label2);
            this.gcSeriesSelectors.Controls.Add(this.label1);
            this.gcSeriesSelectors.Controls.Add(this.sssYSeries);
            this.gcSeriesSelectors.Controls.Add(this.sssXSeries);
            this.gcSeriesSelectors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcSeriesSelectors.Location = new System.Drawing.Point(3, 118);
            this.gcSeriesSelectors.LookAndFeel.SkinName = "Black";
            this.gcSeriesSelectors.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gcSeriesSelectors.Name = "gcSeriesSelectors";
            this.gcSeriesSelectors.Size = new System.Drawing.Size(704, 279);
            this.gcSeriesSelectors.TabIndex = 9;
            this.gcSeriesSelectors.Text = "Select X and Y Axis";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.ddlAggregation);
            this.groupBox1.Controls.Add(this.ddlResolution);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(394, 62);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(305, 166);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Data Settings";
            // 
            // ddlAggregation
            // 
            this.ddlAggregation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlAggregation.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ddlAggregation.FormattingEnabled = true;
            this.ddlAggregation.Location = new System.Drawing.Point(97, 54);
            this.ddlAggregation.Name = "ddlAggregation";
            this.ddlAggregation.Size = new System.Drawing.Size(172, 21);
            this.ddlAggregation.TabIndex = 6;
            // 
            // ddlResolution
            // 
            this.ddlResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlResolution.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ddlResolution.FormattingEnabled = true;
            this.ddlResolution.Location = new System.Drawing.Point(97, 23);
            this.ddlResolution.Name = "ddlResolution";
            this.ddlResolution.Size = new System.Drawing.Size(172, 21);
            this.ddlResolution.TabIndex = 5;
            this.ddlResolution.SelectedIndexChanged += new System.EventHandler(this.ddlResolution_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(10, 57);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(81, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Aggregation:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(10, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Resolution:";
            // 
            // pcAxisLocations
            // 
            this.pcAxisLocations.Image = ((System.Drawing.Image)(resources.GetObject("pcAxisLocations.Image")));
            this.pcAxisLocations.Location = new System.Drawing.Point(90, 62);
            this.pcAxisLocations.Name = "pcAxisLocations";
            this.pcAxisLocations.Size = new System.Drawing.Size(217, 166);
            this.pcAxisLocations.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pcAxisLocations.TabIndex = 4;
            this.pcAxisLocations.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(15, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Y Axis:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(15, 240);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "X Axis:";
            // 
            // sssYSeries
            // 
            this.sssYSeries.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sssYSeries.ForeColor = System.Drawing.Color.Red;
            this.sssYSeries.Location = new System.Drawing.Point(64, 30);
            this.sssYSeries.Name = "sssYSeries";
            this.sssYSeries.Size = new System.Drawing.Size(635, 26);
            this.sssYSeries.TabIndex = 1;
            this.sssYSeries.SeriesSelected += new SeriesOptionSelectedDelegate(this.sssYSeries_SeriesSelected);
            this.sssYSeries.SeriesUnselected += new SeriesOptionUnselectedDelegate(this.sssYSeries_SeriesUnselected);
            this.sssYSeries.SeriesSwitchRequested += new SeriesSwitchRequestedDelegate(this.sssYSeries_SeriesSwitchRequested);
            // 
            // sssXSeries
            // 
            this.sssXSeries.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sssXSeries.ForeColor = System.Drawing.Color.Red;
            this.sssXSeries.Location = new System.Drawing.Point(64, 234);
            this.sssXSeries.Name = "sssXSeries";
            this.sssXSeries.Size = new System.Drawing.Size(635, 26);
            this.sssXSeries.TabIndex = 0;
            this.sssXSeries.SeriesSelected += new SeriesOptionSelectedDelegate(this.sssXSeries_SeriesSelected);
            this.sssXSeries.SeriesUnselected += new SeriesOptionUnselectedDelegate(this.sssXSeries_SeriesUnselected);
            this.sssXSeries.SeriesSwitchRequested += new SeriesSwitchRequestedDelegate(this.sssXSeries_SeriesSwitchRequested);
            // 
            // gdpDateRange
            // 
            this.gdpDateRange.BackColor = System.Drawing.Color.Transparent;
            this.gdpDateRange.Dock = System.Windows.Forms.DockStyle.Top;
            this.gdpDateRange.Location = new System.Drawing.Point(3, 3);
            this.gdpDateRange.Name = "gdpDateRange";
            this.gdpDateRange.Size = new System.Drawing.Size(704, 109);
            this.gdpDateRange.TabIndex = 2;
            // 
            // pnlScrollbar
            // 
            this.pnlScrollbar.AutoScroll = true;
            this.pnlScrollbar.AutoSize = true;
            this.pnlScrollbar.BackColor = System.Drawing.Color.Transparent;
            this.pnlScrollbar.Controls.Add(this.tableLayoutPanel1);
            this.pnlScrollbar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlScrollbar.Location = new System.Drawing.Point(0, 0);
            this.pnlScrollbar.Margin = new System.Windows.Forms.Padding(0);
            this.pnlScrollbar.Name = "pnlScrollbar";
            this.pnlScrollbar.Size = new System.Drawing.Size(710, 494);
            this.pnlScrollbar.TabIndex = 1;
            // 
            // ScatterProjectBuilderControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.pnlScrollbar);
            this.DoubleBuffered = true;
            this.Name = "ScatterProjectBuilderControl";
            this.Size = new System.Drawing.Size(710, 494);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcSeriesSelectors)).EndInit();
            this.gcSeriesSelectors.ResumeLayout(false);
            this.gcSeriesSelectors.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcAxisLocations)).EndInit();
            this.pnlScrollbar.ResumeLayout(false);
            this.pnlScrollbar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlScrollbar;
        private GraphDatesPicker gdpDateRange;
        private DevExpress.XtraEditors.GroupControl gcSeriesSelectors;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private ScaterSeriesSelectorControl sssYSeries;
        private ScaterSeriesSelectorControl sssXSeries;
        private System.Windows.Forms.PictureBox pcAxisLocations;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox ddlAggregation;
        private System.Windows.Forms.ComboBox ddlResolution;
    }
}
