namespace NEM_Review_Client.Forms
{
    partial class WebDatabaseError
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.picWebDatabaseError = new System.Windows.Forms.PictureBox();
            this.btnRetry = new System.Windows.Forms.Button();
            this.btnSelectLocalDatabase = new System.Windows.Forms.Button();
            this.llExceptionDetails = new System.Windows.Forms.LinkLabel();
            this.pnlMoreDetails = new System.Windows.Forms.Panel();
            this.rtbExecptionDetails = new System.Windows.Forms.RichTextBox();
            this.lblHeader = new System.Windows.Forms.Label();
            this.lblInfo_01 = new System.Windows.Forms.Label();
            this.lnklTroubleshootingPage = new System.Windows.Forms.LinkLabel();
            this.btnExit = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picWebDatabaseError)).BeginInit();
            this.pnlMoreDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // picWebDatabaseError
            // 
            this.picWebDatabaseError.Image = global::NEM_Review_Client.Properties.Resources.GlobeDisconnected_128x128;
            this.picWebDatabaseError.Location = new System.Drawing.Point(12, 12);
            this.picWebDatabaseError.Name = "picWebDatabaseError";
            this.picWebDatabaseError.Size = new System.Drawing.Size(104, 84);
            this.picWebDatabaseError.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picWebDatabaseError.TabIndex = 0;
            this.picWebDatabaseError.TabStop = false;
            // 
            // btnRetry
            // 
            this.btnRetry.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.btnRetry.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRetry.Location = new System.Drawing.Point(126, 73);
            this.btnRetry.Name = "btnRetry";
            this.btnRetry.Size = new System.Drawing.Size(149, 23);
            this.btnRetry.TabIndex = 2;
            this.btnRetry.Text = "Retry";
            this.btnRetry.UseVisualStyleBackColor = true;
            // 
            // btnSelectLocalDatabase
            // 
            this.btnSelectLocalDatabase.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnSelectLocalDatabase.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelectLocalDatabase.Location = new System.Drawing.Point(281, 73);
            this.btnSelectLocalDatabase.Name = "btnSelectLocalDatabase";
            this.btnSelectLocalDatabase.Size = new System.Drawing.Size(149, 23);
            this.btnSelectLocalDatabase.TabIndex = 3;
            this.btnSelectLocalDatabase.Text = "Select Local Database";
            this.btnSelectLocalDatabase.UseVisualStyleBackColor = true;
            // 
            // llExceptionDetails
            // 
            this.llExceptionDetails.AutoSize = true;
            this.llExceptionDetails.Location = new System.Drawing.Point(133, 99);
            this.llExceptionDetails.Name = "llExceptionDetails";
            this.llExceptionDetails.Size = new System.Drawing.Size(151, 13);
            this.llExceptionDetails.TabIndex = 4;
            this.llExceptionDetails.TabStop = true;
            this.llExceptionDetails.Text = "Click here for the ugly details...";
            this.llExceptionDetails.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llExceptionDetails_LinkClicked);
            // 
            // pnlMoreDetails
            // 
            this.pnlMoreDetails.Controls.Add(this.rtbExecptionDetails);
            this.pnlMoreDetails.Location = new System.Drawing.Point(126, 99);
            this.pnlMoreDetails.Name = "pnlMoreDetails";
            this.pnlMoreDetails.Size = new System.Drawing.Size(459, 188);
            this.pnlMoreDetails.TabIndex = 5;
            this.pnlMoreDetails.Visible = false;
            // 
            // rtbExecptionDetails
            // 
            this.rtbExecptionDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbExecptionDetails.Location = new System.Drawing.Point(0, 0);
            this.rtbExecptionDetails.Name = "rtbExecptionDetails";
            this.rtbExecptionDetails.Size = new System.Drawing.Size(459, 188);
            this.rtbExecptionDetails.TabIndex = 0;
            this.rtbExecptionDetails.Text = "";
            // 
            // lblHeader
            // 
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.Location = new System.Drawing.Point(123, 12);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(388, 23);
            this.lblHeader.TabIndex = 6;
            this.lblHeader.Text = "NEM-Review cannot contact the web database.";
            // 
            // lblInfo_01
            // 
            this.lblInfo_01.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo_01.Location = new System.Drawing.Point(123, 35);
            this.lblInfo_01.Name = "lblInfo_01";
            this.lblInfo_01.Size = new System.Drawing.Size(399, 17);
            this.lblInfo_01.TabIndex = 7;
            this.lblInfo_01.Text = "You can either retry, or select a local database";
            // 
            // lnklTroubleshootingPage
            // 
            this.lnklTroubleshootingPage.AutoSize = true;
            this.lnklTroubleshootingPage.Location = new System.Drawing.Point(123, 52);
            this.lnklTroubleshootingPage.Name = "lnklTroubleshootingPage";
            this.lnklTroubleshootingPage.Size = new System.Drawing.Size(273, 13);
            this.lnklTroubleshootingPage.TabIndex = 8;
            this.lnklTroubleshootingPage.TabStop = true;
            this.lnklTroubleshootingPage.Text = "Click here to go to a Troubleshooting Page for this issue.";
            this.lnklTroubleshootingPage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnklTroubleshootingPage_LinkClicked);
            // 
            // btnExit
            // 
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExit.Location = new System.Drawing.Point(436, 73);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(149, 23);
            this.btnExit.TabIndex = 9;
            this.btnExit.Text = "Exit NEM-Review";
            this.btnExit.UseVisualStyleBackColor = true;
            // 
            // WebDatabaseError
            // 
            this.AcceptButton = this.btnRetry;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnSelectLocalDatabase;
            this.ClientSize = new System.Drawing.Size(590, 115);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.lnklTroubleshootingPage);
            this.Controls.Add(this.lblInfo_01);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.llExceptionDetails);
            this.Controls.Add(this.btnSelectLocalDatabase);
            this.Controls.Add(this.btnRetry);
            this.Controls.Add(this.picWebDatabaseError);
            this.Controls.Add(this.pnlMoreDetails);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WebDatabaseError";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Web Database Connection Error";
            ((System.ComponentModel.ISupportInitialize)(this.picWebDatabaseError)).EndInit();
            this.pnlMoreDetails.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.PictureBox picWebDatabaseError;
        private System.Windows.Forms.Button btnRetry;
        private System.Windows.Forms.Button btnSelectLocalDatabase;
        private System.Windows.Forms.LinkLabel llExceptionDetails;
        private System.Windows.Forms.Panel pnlMoreDetails;
        private System.Windows.Forms.RichTextBox rtbExecptionDetails;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label lblInfo_01;
        private System.Windows.Forms.LinkLabel lnklTroubleshootingPage;
        private System.Windows.Forms.Button btnExit;
    }
}
