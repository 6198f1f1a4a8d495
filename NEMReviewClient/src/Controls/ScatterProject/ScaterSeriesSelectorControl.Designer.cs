namespace NEM_Review_Client.Controls.ScatterProject
{
    partial class ScaterSeriesSelectorControl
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
            this.components = new System.ComponentModel.Container();
            this.lblSelectedSeries = new System.Windows.Forms.Label();
            this.btnSelect = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblSelectedSeries
            // 
            this.lblSelectedSeries.AutoEllipsis = true;
            this.lblSelectedSeries.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSelectedSeries.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectedSeries.Location = new System.Drawing.Point(0, 0);
            this.lblSelectedSeries.Name = "lblSelectedSeries";
            this.lblSelectedSeries.Size = new System.Drawing.Size(555, 26);
            this.lblSelectedSeries.TabIndex = 0;
            this.lblSelectedSeries.Text = "No Series Selected";
            this.lblSelectedSeries.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnSelect
            // 
            this.btnSelect.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSelect.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSelect.Location = new System.Drawing.Point(555, 0);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(80, 26);
            this.btnSelect.TabIndex = 1;
            this.btnSelect.Text = "Select...";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // ScaterSeriesSelectorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblSelectedSeries);
            this.Controls.Add(this.btnSelect);
            this.Name = "ScaterSeriesSelectorControl";
            this.Size = new System.Drawing.Size(635, 26);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblSelectedSeries;
        private System.Windows.Forms.Button btnSelect;
    }
}
