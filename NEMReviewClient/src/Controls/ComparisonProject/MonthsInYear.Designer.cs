namespace NEM_Review_Client.Controls.ComparisonProject
{
    partial class MonthsInYear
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
            this.lblYear = new System.Windows.Forms.Label();
            this.flpMonths = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // lblYear
            // 
            this.lblYear.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblYear.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblYear.Location = new System.Drawing.Point(0, 0);
            this.lblYear.Name = "lblYear";
            this.lblYear.Size = new System.Drawing.Size(50, 34);
            this.lblYear.TabIndex = 0;
            this.lblYear.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flpMonths
            // 
            this.flpMonths.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpMonths.Location = new System.Drawing.Point(50, 0);
            this.flpMonths.Name = "flpMonths";
            this.flpMonths.Size = new System.Drawing.Size(610, 34);
            this.flpMonths.TabIndex = 1;
            this.flpMonths.WrapContents = false;
            // 
            // MonthsInYear
            // 
            // Not scaled: MonthSelector counts 40 pixels (34 and the margins) for each year.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.flpMonths);
            this.Controls.Add(this.lblYear);
            this.Margin = new System.Windows.Forms.Padding(3);
            this.Name = "MonthsInYear";
            this.Size = new System.Drawing.Size(660, 34);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblYear;
        private System.Windows.Forms.FlowLayoutPanel flpMonths;
    }
}
