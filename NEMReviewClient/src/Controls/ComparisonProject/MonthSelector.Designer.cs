namespace NEM_Review_Client.Controls.ComparisonProject
{
    partial class MonthSelector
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
            this.flpMonthsInYears = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // flpMonthsInYears
            // 
            this.flpMonthsInYears.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpMonthsInYears.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpMonthsInYears.Location = new System.Drawing.Point(0, 0);
            this.flpMonthsInYears.Margin = new System.Windows.Forms.Padding(0);
            this.flpMonthsInYears.Name = "flpMonthsInYears";
            this.flpMonthsInYears.Size = new System.Drawing.Size(798, 150);
            this.flpMonthsInYears.TabIndex = 0;
            // 
            // MonthSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flpMonthsInYears);
            this.Name = "MonthSelector";
            this.Size = new System.Drawing.Size(798, 150);
            this.Load += new System.EventHandler(this.MonthSelector_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flpMonthsInYears;
    }
}
