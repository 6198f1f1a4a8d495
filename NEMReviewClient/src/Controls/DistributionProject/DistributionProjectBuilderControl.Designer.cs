using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace NEM_Review_Client.Controls.DistributionProject
{
    public partial class DistributionProjectBuilderControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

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
            this.tableLayout = new TableLayoutPanel();
            this.gcBandSettings = new GroupControl();
            this.dgspBandInfo = new DistributionGraphSettingsPicker();
            this.gdpDateRange = new GraphDatesPicker();
            this.gcData = new GroupControl();
            this.ssData = new SeriesSelectors();
            this.pnlScrollbar = new Panel();
            this.tableLayout.SuspendLayout();
            ((ISupportInitialize)(this.gcBandSettings)).BeginInit();
            this.gcBandSettings.SuspendLayout();
            ((ISupportInitialize)(this.gcData)).BeginInit();
            this.gcData.SuspendLayout();
            this.pnlScrollbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayout
            // 
            this.tableLayout.AutoSize = true;
            this.tableLayout.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayout.BackColor = Color.Transparent;
            this.tableLayout.ColumnCount = 1;
            this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayout.Controls.Add(this.gcBandSettings, 0, 2);
            this.tableLayout.Controls.Add(this.gdpDateRange, 0, 0);
            this.tableLayout.Controls.Add(this.gcData, 0, 1);
            this.tableLayout.Dock = DockStyle.Top;
            this.tableLayout.Location = new System.Drawing.Point(0, 0);
            this.tableLayout.Margin = new Padding(0, 0, 0, 0);
            this.tableLayout.Name = "tableLayout";
            this.tableLayout.RowCount = 3;
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.Size = new Size(710, 592);
            this.tableLayout.TabIndex = 0;
            // 
            // gcBandSettings
            // 
            this.gcBandSettings.Appearance.BackColor = Color.Transparent;
            this.gcBandSettings.Appearance.BackColor2 = Color.Transparent;
            this.gcBandSettings.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gcBandSettings.Appearance.Options.UseBackColor = true;
            this.gcBandSettings.Appearance.Options.UseFont = true;
            this.gcBandSettings.Appearance.Options.UseTextOptions = true;
            this.gcBandSettings.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.gcBandSettings.Controls.Add(this.dgspBandInfo);
            this.gcBandSettings.Dock = DockStyle.Top;
            this.gcBandSettings.Location = new System.Drawing.Point(3, 405);
            this.gcBandSettings.LookAndFeel.SkinName = "Black";
            this.gcBandSettings.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gcBandSettings.Name = "gcBandSettings";
            this.gcBandSettings.Size = new Size(704, 184);
            this.gcBandSettings.TabIndex = 9;
            this.gcBandSettings.Text = "Bands";
            // 
            // dgspBandInfo
            // 
            this.dgspBandInfo.Dock = DockStyle.Fill;
            this.dgspBandInfo.Location = new System.Drawing.Point(2, 20);
            this.dgspBandInfo.Name = "dgspBandInfo";
            this.dgspBandInfo.Size = new Size(700, 162);
            this.dgspBandInfo.TabIndex = 0;
            // 
            // gdpDateRange
            // 
            this.gdpDateRange.BackColor = Color.Transparent;
            this.gdpDateRange.Dock = DockStyle.Top;
            this.gdpDateRange.Location = new System.Drawing.Point(3, 3);
            this.gdpDateRange.Name = "gdpDateRange";
            this.gdpDateRange.Size = new Size(704, 110);
            this.gdpDateRange.TabIndex = 2;
            // 
            // gcData
            // 
            this.gcData.Appearance.BackColor = Color.Transparent;
            this.gcData.Appearance.BackColor2 = Color.Transparent;
            this.gcData.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gcData.Appearance.Options.UseBackColor = true;
            this.gcData.Appearance.Options.UseFont = true;
            this.gcData.Appearance.Options.UseTextOptions = true;
            this.gcData.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.gcData.Controls.Add(this.ssData);
            this.gcData.Dock = DockStyle.Top;
            this.gcData.Location = new System.Drawing.Point(3, 119);
            this.gcData.LookAndFeel.SkinName = "Black";
            this.gcData.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gcData.Name = "gcData";
            this.gcData.Size = new Size(704, 280);
            this.gcData.TabIndex = 6;
            this.gcData.Text = "Data Series";
            // 
            // ssData
            // 
            this.ssData.Dock = DockStyle.Fill;
            this.ssData.ForeColor = Color.Red;
            this.ssData.Location = new System.Drawing.Point(2, 20);
            this.ssData.Name = "ssData";
            this.ssData.Size = new Size(700, 258);
            this.ssData.TabIndex = 0;
            this.ssData.UseOldOperatingMode = false;
            this.ssData.ColorChangeRequested += new SeriesColorChangeRequestedDelegate(this.ssData_ColorChangeRequested);
            this.ssData.SeriesUnselected += new SeriesOptionUnselectedDelegate(this.ssData_SeriesUnselected);
            this.ssData.SeriesSelected += new SeriesOptionSelectedDelegate(this.ssData_SeriesSelected);
            this.ssData.SeriesSwitchRequested += new SeriesSwitchRequestedDelegate(this.ssData_SeriesSwitchRequested);
            this.ssData.SeriesTypeChangeRequested += new SeriesTypeChangeRequestedDelegate(this.ssData_SeriesTypeChangeRequested);
            // 
            // pnlScrollbar
            // 
            this.pnlScrollbar.AutoScroll = true;
            this.pnlScrollbar.AutoSize = true;
            this.pnlScrollbar.BackColor = Color.Transparent;
            this.pnlScrollbar.Controls.Add(this.tableLayout);
            this.pnlScrollbar.Dock = DockStyle.Fill;
            this.pnlScrollbar.Location = new System.Drawing.Point(0, 0);
            this.pnlScrollbar.Margin = new Padding(0, 0, 0, 0);
            this.pnlScrollbar.Name = "pnlScrollbar";
            this.pnlScrollbar.Size = new Size(710, 698);
            this.pnlScrollbar.TabIndex = 1;
            // 
            // DistributionProjectBuilderControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.BackgroundImageLayout = ImageLayout.None;
            this.Controls.Add(this.pnlScrollbar);
            this.DoubleBuffered = true;
            this.Name = "DistributionProjectBuilderControl";
            this.Size = new Size(710, 698);
            this.tableLayout.ResumeLayout(false);
            ((ISupportInitialize)(this.gcBandSettings)).EndInit();
            this.gcBandSettings.ResumeLayout(false);
            ((ISupportInitialize)(this.gcData)).EndInit();
            this.gcData.ResumeLayout(false);
            this.pnlScrollbar.ResumeLayout(false);
            this.pnlScrollbar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
