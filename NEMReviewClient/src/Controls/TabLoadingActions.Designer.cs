namespace NEM_Review_Client.Controls
{
    partial class TabLoadingActions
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
            this.pnlCentre = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pbItems = new System.Windows.Forms.ProgressBar();
            this.lblStep = new System.Windows.Forms.Label();
            this.lblAction = new System.Windows.Forms.Label();
            this.pnlCentre.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCentre
            // 
            this.pnlCentre.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlCentre.Controls.Add(this.lblAction);
            this.pnlCentre.Controls.Add(this.lblStep);
            this.pnlCentre.Controls.Add(this.pbItems);
            this.pnlCentre.Controls.Add(this.lblTitle);
            this.pnlCentre.Location = new System.Drawing.Point(151, 212);
            this.pnlCentre.Name = "pnlCentre";
            this.pnlCentre.Size = new System.Drawing.Size(400, 110);
            this.pnlCentre.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.DimGray;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(400, 28);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Loading...";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbItems
            // 
            this.pbItems.Location = new System.Drawing.Point(20, 36);
            this.pbItems.Maximum = 1;
            this.pbItems.Name = "pbItems";
            this.pbItems.Size = new System.Drawing.Size(360, 18);
            this.pbItems.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pbItems.TabIndex = 1;
            // 
            // lblStep
            // 
            this.lblStep.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStep.ForeColor = System.Drawing.Color.DimGray;
            this.lblStep.Location = new System.Drawing.Point(0, 60);
            this.lblStep.Name = "lblStep";
            this.lblStep.Size = new System.Drawing.Size(400, 18);
            this.lblStep.TabIndex = 2;
            this.lblStep.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAction
            // 
            this.lblAction.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAction.Location = new System.Drawing.Point(0, 82);
            this.lblAction.Name = "lblAction";
            this.lblAction.Size = new System.Drawing.Size(400, 18);
            this.lblAction.TabIndex = 3;
            this.lblAction.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TabLoadingActions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlCentre);
            this.Name = "TabLoadingActions";
            this.Size = new System.Drawing.Size(702, 535);
            this.pnlCentre.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlCentre;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.ProgressBar pbItems;
        private System.Windows.Forms.Label lblStep;
        private System.Windows.Forms.Label lblAction;
    }
}
