namespace NEM_Review_Client.Controls.TrendingProject
{
    partial class TrendingProjectBuilderControl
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
            this.tableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.tgaoAdvancedSettings = new NEM_Review_Client.Controls.TrendingProject.TrendingGraphAdvancedOptions();
            this.gcData = new DevExpress.XtraEditors.GroupControl();
            this.ssData = new NEM_Review_Client.Controls.SeriesSelectors();
            this.gdpDateRange = new NEM_Review_Client.Controls.GraphDatesPicker();
            this.pnlScrollbar = new System.Windows.Forms.Panel();
            this.tableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcData)).BeginInit();
            this.gcData.SuspendLayout();
            this.pnlScrollbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayout
            // 
            this.tableLayout.AutoSize = true;
            this.tableLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayout.BackColor = System.Drawing.Color.Transparent;
            this.tableLayout.ColumnCount = 1;
            this.tableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayout.Controls.Add(this.tgaoAdvancedSettings, 0, 2);
            this.tableLayout.Controls.Add(this.gcData, 0, 1);
            this.tableLayout.Controls.Add(this.gdpDateRange, 0, 0);
            this.tableLayout.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayout.Location = new System.Drawing.Point(0, 0);
            this.tableLayout.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayout.Name = "tableLayout";
            this.tableLayout.RowCount = 3;
            this.tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayout.Size = new System.Drawing.Size(718, 652);
            this.tableLayout.TabIndex = 0;
            // 
            // tgaoAdvancedSettings
            // 
            this.tgaoAdvancedSettings.BackColor = System.Drawing.Color.Transparent;
            this.tgaoAdvancedSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tgaoAdvancedSettings.Location = new System.Drawing.Point(3, 449);
            this.tgaoAdvancedSettings.Name = "tgaoAdvancedSettings";
            this.tgaoAdvancedSettings.Size = new System.Drawing.Size(712, 200);
            this.tgaoAdvancedSettings.TabIndex = 10;
            this.tgaoAdvancedSettings.SeriesRemoved += new NEM_Review_Client.Controls.RemoveSeriesEventDelegate(this.tgaoAdvancedSettings_SeriesRemoved);
            this.tgaoAdvancedSettings.AggregationChanged += new System.EventHandler<NEM_Review_Client.Controls.TrendingProject.AggregationChangedEventArgs>(this.tgaoAdvancedSettings_AggregationChanged);
            this.tgaoAdvancedSettings.ResolutionChanged += new NEM_Review_Client.Controls.TrendingProject.ResolutionChangedDelegate(this.tgaoAdvancedSettings_ResolutionChanged);
            // 
            // gcData
            // 
            this.gcData.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.gcData.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.gcData.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gcData.Appearance.Options.UseBackColor = true;
            this.gcData.Appearance.Options.UseFont = true;
            this.gcData.Appearance.Options.UseTextOptions = true;
            this.gcData.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcData.Controls.Add(this.ssData);
            this.gcData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcData.Location = new System.Drawing.Point(3, 119);
            this.gcData.LookAndFeel.SkinName = "Black";
            this.gcData.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gcData.Name = "gcData";
            this.gcData.Size = new System.Drawing.Size(712, 324);
            this.gcData.TabIndex = 6;
            this.gcData.Text = "Data Series";
            // 
            // ssData
            // 
            this.ssData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ssData.ForeColor = System.Drawing.Color.Red;
            this.ssData.Location = new System.Drawing.Point(2, 20);
            this.ssData.Name = "ssData";
            this.ssData.Size = new System.Drawing.Size(708, 302);
            this.ssData.TabIndex = 0;
            this.ssData.UseOldOperatingMode = false;
            this.ssData.ColorChangeRequested += new NEM_Review_Client.Controls.SeriesColorChangeRequestedDelegate(this.ssData_ColorChangeRequested);
            this.ssData.SeriesUnselected += new NEM_Review_Client.Controls.SeriesOptionUnselectedDelegate(this.ssData_SeriesUnselected);
            this.ssData.SeriesSelected += new NEM_Review_Client.Controls.SeriesOptionSelectedDelegate(this.ssData_SeriesSelected);
            this.ssData.SeriesTypeChangeRequested += new NEM_Review_Client.Controls.SeriesTypeChangeRequestedDelegate(this.ssData_SeriesTypeChangeRequested);
            // 
            // gdpDateRange
            // 
            this.gdpDateRange.BackColor = System.Drawing.Color.Transparent;
            this.gdpDateRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gdpDateRange.Location = new System.Drawing.Point(3, 3);
            this.gdpDateRange.Name = "gdpDateRange";
            this.gdpDateRange.Size = new System.Drawing.Size(712, 110);
            this.gdpDateRange.TabIndex = 2;
            // 
            // pnlScrollbar
            // 
            this.pnlScrollbar.AutoScroll = true;
            this.pnlScrollbar.BackColor = System.Drawing.Color.Transparent;
            this.pnlScrollbar.Controls.Add(this.tableLayout);
            this.pnlScrollbar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlScrollbar.Location = new System.Drawing.Point(0, 0);
            this.pnlScrollbar.Margin = new System.Windows.Forms.Padding(0);
            this.pnlScrollbar.Name = "pnlScrollbar";
            this.pnlScrollbar.Size = new System.Drawing.Size(718, 717);
            this.pnlScrollbar.TabIndex = 1;
            // 
            // TrendingProjectBuilderControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.pnlScrollbar);
            this.DoubleBuffered = true;
            this.Name = "TrendingProjectBuilderControl";
            this.Size = new System.Drawing.Size(718, 717);
            this.tableLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcData)).EndInit();
            this.gcData.ResumeLayout(false);
            this.pnlScrollbar.ResumeLayout(false);
            this.pnlScrollbar.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayout;
        private System.Windows.Forms.Panel pnlScrollbar;
        private GraphDatesPicker gdpDateRange;
        #region Data Series
        private DevExpress.XtraEditors.GroupControl gcData;
        private SeriesSelectors ssData;
        #endregion Data Series
        private TrendingGraphAdvancedOptions tgaoAdvancedSettings;
    }
}
