namespace NEM_Review_Client.Controls.DistributionProject
{
    partial class DistributionGraphSettingsPicker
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
            this.lblResolution = new System.Windows.Forms.Label();
            this.cbResolution = new System.Windows.Forms.ComboBox();
            this.gbBandMode = new System.Windows.Forms.GroupBox();
            this.rbEqualSize = new System.Windows.Forms.RadioButton();
            this.rbEqualRange = new System.Windows.Forms.RadioButton();
            this.rbSpecificRange = new System.Windows.Forms.RadioButton();
            this.lblValue = new System.Windows.Forms.Label();
            this.nudValue = new System.Windows.Forms.NumericUpDown();
            this.lblUnits = new System.Windows.Forms.Label();
            this.cbIncludeActualData = new System.Windows.Forms.CheckBox();
            this.gbBandMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudValue)).BeginInit();
            this.SuspendLayout();
            // 
            // lblResolution
            // 
            this.lblResolution.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResolution.Location = new System.Drawing.Point(8, 11);
            this.lblResolution.Name = "lblResolution";
            this.lblResolution.Size = new System.Drawing.Size(120, 17);
            this.lblResolution.TabIndex = 0;
            this.lblResolution.Text = "Data resolution:";
            // 
            // cbResolution
            // 
            this.cbResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbResolution.Location = new System.Drawing.Point(130, 8);
            this.cbResolution.Name = "cbResolution";
            this.cbResolution.Size = new System.Drawing.Size(180, 21);
            this.cbResolution.TabIndex = 1;
            // 
            // gbBandMode
            // 
            this.gbBandMode.Controls.Add(this.rbEqualSize);
            this.gbBandMode.Controls.Add(this.rbEqualRange);
            this.gbBandMode.Controls.Add(this.rbSpecificRange);
            this.gbBandMode.Location = new System.Drawing.Point(8, 36);
            this.gbBandMode.Name = "gbBandMode";
            this.gbBandMode.Size = new System.Drawing.Size(360, 94);
            this.gbBandMode.TabIndex = 2;
            this.gbBandMode.TabStop = false;
            this.gbBandMode.Text = "Bands";
            // 
            // rbEqualSize
            // 
            this.rbEqualSize.AutoSize = true;
            this.rbEqualSize.Location = new System.Drawing.Point(10, 19);
            this.rbEqualSize.Name = "rbEqualSize";
            this.rbEqualSize.Size = new System.Drawing.Size(260, 17);
            this.rbEqualSize.TabIndex = 0;
            this.rbEqualSize.Text = "Each band holds the same number of values";
            this.rbEqualSize.UseVisualStyleBackColor = true;
            this.rbEqualSize.CheckedChanged += new System.EventHandler(this.rbBandMode_CheckedChanged);
            // 
            // rbEqualRange
            // 
            this.rbEqualRange.AutoSize = true;
            this.rbEqualRange.Checked = true;
            this.rbEqualRange.Location = new System.Drawing.Point(10, 43);
            this.rbEqualRange.Name = "rbEqualRange";
            this.rbEqualRange.Size = new System.Drawing.Size(280, 17);
            this.rbEqualRange.TabIndex = 1;
            this.rbEqualRange.TabStop = true;
            this.rbEqualRange.Text = "Bands of equal width from the lowest to the highest value";
            this.rbEqualRange.UseVisualStyleBackColor = true;
            this.rbEqualRange.CheckedChanged += new System.EventHandler(this.rbBandMode_CheckedChanged);
            // 
            // rbSpecificRange
            // 
            this.rbSpecificRange.AutoSize = true;
            this.rbSpecificRange.Location = new System.Drawing.Point(10, 67);
            this.rbSpecificRange.Name = "rbSpecificRange";
            this.rbSpecificRange.Size = new System.Drawing.Size(200, 17);
            this.rbSpecificRange.TabIndex = 2;
            this.rbSpecificRange.Text = "Bands of a set width";
            this.rbSpecificRange.UseVisualStyleBackColor = true;
            this.rbSpecificRange.CheckedChanged += new System.EventHandler(this.rbBandMode_CheckedChanged);
            // 
            // lblValue
            // 
            this.lblValue.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblValue.Location = new System.Drawing.Point(385, 47);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(120, 17);
            this.lblValue.TabIndex = 3;
            this.lblValue.Text = "Number of bands:";
            // 
            // nudValue
            // 
            this.nudValue.Location = new System.Drawing.Point(508, 44);
            this.nudValue.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudValue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudValue.Name = "nudValue";
            this.nudValue.Size = new System.Drawing.Size(80, 20);
            this.nudValue.TabIndex = 4;
            this.nudValue.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // lblUnits
            // 
            this.lblUnits.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnits.Location = new System.Drawing.Point(594, 47);
            this.lblUnits.Name = "lblUnits";
            this.lblUnits.Size = new System.Drawing.Size(100, 17);
            this.lblUnits.TabIndex = 5;
            // 
            // cbIncludeActualData
            // 
            this.cbIncludeActualData.AutoSize = true;
            this.cbIncludeActualData.Checked = true;
            this.cbIncludeActualData.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbIncludeActualData.Location = new System.Drawing.Point(18, 138);
            this.cbIncludeActualData.Name = "cbIncludeActualData";
            this.cbIncludeActualData.Size = new System.Drawing.Size(220, 17);
            this.cbIncludeActualData.TabIndex = 6;
            this.cbIncludeActualData.Text = "Also draw the actual data as a line";
            this.cbIncludeActualData.UseVisualStyleBackColor = true;
            // 
            // DistributionGraphSettingsPicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.cbIncludeActualData);
            this.Controls.Add(this.lblUnits);
            this.Controls.Add(this.nudValue);
            this.Controls.Add(this.lblValue);
            this.Controls.Add(this.gbBandMode);
            this.Controls.Add(this.cbResolution);
            this.Controls.Add(this.lblResolution);
            this.Name = "DistributionGraphSettingsPicker";
            this.Size = new System.Drawing.Size(700, 162);
            this.gbBandMode.ResumeLayout(false);
            this.gbBandMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblResolution;
        private System.Windows.Forms.ComboBox cbResolution;
        private System.Windows.Forms.GroupBox gbBandMode;
        private System.Windows.Forms.RadioButton rbEqualSize;
        private System.Windows.Forms.RadioButton rbEqualRange;
        private System.Windows.Forms.RadioButton rbSpecificRange;
        private System.Windows.Forms.Label lblValue;
        private System.Windows.Forms.NumericUpDown nudValue;
        private System.Windows.Forms.Label lblUnits;
        private System.Windows.Forms.CheckBox cbIncludeActualData;
    }
}
