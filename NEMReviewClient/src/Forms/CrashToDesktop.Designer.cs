namespace NEM_Review_Client.Forms
{
    partial class CrashToDesktop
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CrashToDesktop));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnErrorReport = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.llExceptionDetails = new System.Windows.Forms.LinkLabel();
            this.pnlMoreDetails = new System.Windows.Forms.Panel();
            this.rtbExceptionDetails = new System.Windows.Forms.RichTextBox();
            this.lblHeader = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlMoreDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(104, 84);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // btnErrorReport
            // 
            this.btnErrorReport.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnErrorReport.Location = new System.Drawing.Point(126, 73);
            this.btnErrorReport.Name = "btnErrorReport";
            this.btnErrorReport.Size = new System.Drawing.Size(190, 23);
            this.btnErrorReport.TabIndex = 1;
            this.btnErrorReport.Text = "Email Problem Report";
            this.btnErrorReport.UseVisualStyleBackColor = true;
            this.btnErrorReport.Click += new System.EventHandler(this.btnErrorReport_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(332, 73);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(190, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close NEM-Review";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // llExceptionDetails
            // 
            this.llExceptionDetails.AutoSize = true;
            this.llExceptionDetails.Location = new System.Drawing.Point(133, 99);
            this.llExceptionDetails.Name = "llExceptionDetails";
            this.llExceptionDetails.Size = new System.Drawing.Size(151, 13);
            this.llExceptionDetails.TabIndex = 3;
            this.llExceptionDetails.TabStop = true;
            this.llExceptionDetails.Text = "Click here for the ugly details...";
            this.llExceptionDetails.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llExceptionDetails_LinkClicked);
            // 
            // pnlMoreDetails
            // 
            this.pnlMoreDetails.Controls.Add(this.rtbExceptionDetails);
            this.pnlMoreDetails.Location = new System.Drawing.Point(126, 99);
            this.pnlMoreDetails.Name = "pnlMoreDetails";
            this.pnlMoreDetails.Size = new System.Drawing.Size(396, 188);
            this.pnlMoreDetails.TabIndex = 4;
            this.pnlMoreDetails.Visible = false;
            // 
            // rtbExceptionDetails
            // 
            this.rtbExceptionDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbExceptionDetails.Location = new System.Drawing.Point(0, 0);
            this.rtbExceptionDetails.Name = "rtbExceptionDetails";
            this.rtbExceptionDetails.ReadOnly = true;
            this.rtbExceptionDetails.Size = new System.Drawing.Size(396, 188);
            this.rtbExceptionDetails.TabIndex = 0;
            this.rtbExceptionDetails.Text = "";
            // 
            // lblHeader
            // 
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.Location = new System.Drawing.Point(123, 12);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(399, 23);
            this.lblHeader.TabIndex = 5;
            this.lblHeader.Text = "Sorry, NEM-Review has crashed and must close.";
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(123, 35);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(399, 32);
            this.lblInfo.TabIndex = 6;
            this.lblInfo.Text = "Please send a problem report; it includes the program details and the log file.";
            // 
            // CrashToDesktop
            // 
            this.AcceptButton = this.btnErrorReport;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(534, 115);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.llExceptionDetails);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnErrorReport);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pnlMoreDetails);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CrashToDesktop";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NEM-Review Crash";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlMoreDetails.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnErrorReport;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.LinkLabel llExceptionDetails;
        private System.Windows.Forms.Panel pnlMoreDetails;
        private System.Windows.Forms.RichTextBox rtbExceptionDetails;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label lblInfo;
    }
}
