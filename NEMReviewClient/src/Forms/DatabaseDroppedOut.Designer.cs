namespace NEM_Review_Client.Forms
{
    partial class DatabaseDroppedOut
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
            this.picDatabaseError = new System.Windows.Forms.PictureBox();
            this.lblHeader = new System.Windows.Forms.Label();
            this.lblDatabase = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.btnRetry = new System.Windows.Forms.Button();
            this.btnSwitch = new System.Windows.Forms.Button();
            this.btnContinue = new System.Windows.Forms.Button();
            this.lblResult = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picDatabaseError)).BeginInit();
            this.SuspendLayout();
            // 
            // picDatabaseError
            // 
            this.picDatabaseError.Image = global::NEM_Review_Client.Properties.Resources.GlobeDisconnected_128x128;
            this.picDatabaseError.Location = new System.Drawing.Point(12, 12);
            this.picDatabaseError.Name = "picDatabaseError";
            this.picDatabaseError.Size = new System.Drawing.Size(104, 84);
            this.picDatabaseError.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picDatabaseError.TabIndex = 0;
            this.picDatabaseError.TabStop = false;
            // 
            // lblHeader
            // 
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.Location = new System.Drawing.Point(123, 12);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(462, 23);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "NEM-Review has lost its connection to the database.";
            // 
            // lblDatabase
            // 
            this.lblDatabase.AutoEllipsis = true;
            this.lblDatabase.Location = new System.Drawing.Point(123, 35);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Size = new System.Drawing.Size(462, 17);
            this.lblDatabase.TabIndex = 2;
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(123, 52);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(462, 17);
            this.lblInfo.TabIndex = 3;
            this.lblInfo.Text = "You can retry, use another database, or continue without one.";
            // 
            // btnRetry
            // 
            this.btnRetry.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRetry.Location = new System.Drawing.Point(126, 73);
            this.btnRetry.Name = "btnRetry";
            this.btnRetry.Size = new System.Drawing.Size(149, 23);
            this.btnRetry.TabIndex = 4;
            this.btnRetry.Text = "Retry";
            this.btnRetry.UseVisualStyleBackColor = true;
            this.btnRetry.Click += new System.EventHandler(this.btnRetry_Click);
            // 
            // btnSwitch
            // 
            this.btnSwitch.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSwitch.Location = new System.Drawing.Point(281, 73);
            this.btnSwitch.Name = "btnSwitch";
            this.btnSwitch.Size = new System.Drawing.Size(149, 23);
            this.btnSwitch.TabIndex = 5;
            this.btnSwitch.Text = "Use Another Database";
            this.btnSwitch.UseVisualStyleBackColor = true;
            this.btnSwitch.Click += new System.EventHandler(this.btnSwitch_Click);
            // 
            // btnContinue
            // 
            this.btnContinue.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnContinue.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnContinue.Location = new System.Drawing.Point(436, 73);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(149, 23);
            this.btnContinue.TabIndex = 6;
            this.btnContinue.Text = "Continue";
            this.btnContinue.UseVisualStyleBackColor = true;
            // 
            // lblResult
            // 
            this.lblResult.AutoEllipsis = true;
            this.lblResult.ForeColor = System.Drawing.Color.DarkRed;
            this.lblResult.Location = new System.Drawing.Point(123, 101);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(462, 17);
            this.lblResult.TabIndex = 7;
            // 
            // DatabaseDroppedOut
            // 
            this.AcceptButton = this.btnRetry;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnContinue;
            this.ClientSize = new System.Drawing.Size(597, 127);
            this.Controls.Add(this.lblResult);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.btnSwitch);
            this.Controls.Add(this.btnRetry);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lblDatabase);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.picDatabaseError);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DatabaseDroppedOut";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Database Connection Lost";
            ((System.ComponentModel.ISupportInitialize)(this.picDatabaseError)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox picDatabaseError;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label lblDatabase;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Button btnRetry;
        private System.Windows.Forms.Button btnSwitch;
        private System.Windows.Forms.Button btnContinue;
        private System.Windows.Forms.Label lblResult;
    }
}
