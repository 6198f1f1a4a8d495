namespace NEM_Review_Client.Controls.TrendingProject
{
    partial class TrendingGraphAdvancedOptions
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
            this.ddlResolution = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ddlAggregation = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.gcAdvanced = new DevExpress.XtraEditors.GroupControl();
            this.seSeriesEditor = new SeriesEditorControl();
            ((System.ComponentModel.ISupportInitialize)(this.gcAdvanced)).BeginInit();
            this.gcAdvanced.SuspendLayout();
            this.SuspendLayout();
            // 
            // ddlResolution
            // 
            this.ddlResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlResolution.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ddlResolution.FormattingEnabled = true;
            this.ddlResolution.Location = new System.Drawing.Point(95, 29);
            this.ddlResolution.Name = "ddlResolution";
            this.ddlResolution.Size = new System.Drawing.Size(121, 21);
            this.ddlResolution.TabIndex = 2;
            this.ddlResolution.SelectedIndexChanged += new System.EventHandler(this.ddlResolution_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(22, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Resolution:";
            // 
            // ddlAggregation
            // 
            this.ddlAggregation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlAggregation.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ddlAggregation.FormattingEnabled = true;
            this.ddlAggregation.Location = new System.Drawing.Point(417, 29);
            this.ddlAggregation.Name = "ddlAggregation";
            this.ddlAggregation.Size = new System.Drawing.Size(121, 21);
            this.ddlAggregation.TabIndex = 4;
            this.ddlAggregation.SelectedIndexChanged += new System.EventHandler(this.ddlAggregation_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(289, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(126, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Default Aggregation:";
            // 
            // gcAdvanced
            // 
            this.gcAdvanced.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.gcAdvanced.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.gcAdvanced.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gcAdvanced.Appearance.Options.UseBackColor = true;
            this.gcAdvanced.Appearance.Options.UseFont = true;
            this.gcAdvanced.Appearance.Options.UseTextOptions = true;
            this.gcAdvanced.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcAdvanced.Controls.Add(this.seSeriesEditor);
            this.gcAdvanced.Controls.Add(this.label2);
            this.gcAdvanced.Controls.Add(this.ddlAggregation);
            this.gcAdvanced.Controls.Add(this.label1);
            this.gcAdvanced.Controls.Add(this.ddlResolution);
            this.gcAdvanced.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcAdvanced.Location = new System.Drawing.Point(0, 0);
            this.gcAdvanced.LookAndFeel.SkinName = "Black";
            this.gcAdvanced.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gcAdvanced.Name = "gcAdvanced";
            this.gcAdvanced.Size = new System.Drawing.Size(644, 214);
            this.gcAdvanced.TabIndex = 7;
            this.gcAdvanced.Text = "Data Series Editor";
            // 
            // seSeriesEditor
            // 
            this.seSeriesEditor.AllowResolutionChange = false;
            this.seSeriesEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.seSeriesEditor.Location = new System.Drawing.Point(9, 56);
            this.seSeriesEditor.Name = "seSeriesEditor";
            this.seSeriesEditor.Size = new System.Drawing.Size(626, 149);
            this.seSeriesEditor.TabIndex = 0;
            // 
            // TrendingGraphAdvancedOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.gcAdvanced);
            this.Name = "TrendingGraphAdvancedOptions";
            this.Size = new System.Drawing.Size(644, 214);
            ((System.ComponentModel.ISupportInitialize)(this.gcAdvanced)).EndInit();
            this.gcAdvanced.ResumeLayout(false);
            this.gcAdvanced.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox ddlResolution;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox ddlAggregation;
        private System.Windows.Forms.Label label2;
        private SeriesEditorControl seSeriesEditor;
        private DevExpress.XtraEditors.GroupControl gcAdvanced;
    }
}
