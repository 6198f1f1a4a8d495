namespace NEM_Review_Client.Forms
{
    partial class Options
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
            this.tcOptions = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.lblStartOfWeek = new System.Windows.Forms.Label();
            this.cbStartOfWeek = new System.Windows.Forms.ComboBox();
            this.lblQuartersMode = new System.Windows.Forms.Label();
            this.cbQuartersMode = new System.Windows.Forms.ComboBox();
            this.lblTabCloseAction = new System.Windows.Forms.Label();
            this.cbTabCloseAction = new System.Windows.Forms.ComboBox();
            this.ckShowToolBar = new System.Windows.Forms.CheckBox();
            this.btnClearColours = new System.Windows.Forms.Button();
            this.tpDatabase = new System.Windows.Forms.TabPage();
            this.lblPreferedDatabase = new System.Windows.Forms.Label();
            this.cbPreferedDatabase = new System.Windows.Forms.ComboBox();
            this.lblNetworkDBPath = new System.Windows.Forms.Label();
            this.tbNetworkDBPath = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnTest = new System.Windows.Forms.Button();
            this.lblTestResult = new System.Windows.Forms.Label();
            this.lblWebDBUrl = new System.Windows.Forms.Label();
            this.tbWebDBUrl = new System.Windows.Forms.TextBox();
            this.lblPortableDBPath = new System.Windows.Forms.Label();
            this.tbPortableDBPath = new System.Windows.Forms.TextBox();
            this.ckAutoUpdatePortDB = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.ofdNetworkDBPath = new System.Windows.Forms.OpenFileDialog();
            this.tcOptions.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tpDatabase.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcOptions
            // 
            this.tcOptions.Controls.Add(this.tpGeneral);
            this.tcOptions.Controls.Add(this.tpDatabase);
            this.tcOptions.Location = new System.Drawing.Point(12, 12);
            this.tcOptions.Name = "tcOptions";
            this.tcOptions.SelectedIndex = 0;
            this.tcOptions.Size = new System.Drawing.Size(440, 240);
            this.tcOptions.TabIndex = 0;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.btnClearColours);
            this.tpGeneral.Controls.Add(this.ckShowToolBar);
            this.tpGeneral.Controls.Add(this.cbTabCloseAction);
            this.tpGeneral.Controls.Add(this.lblTabCloseAction);
            this.tpGeneral.Controls.Add(this.cbQuartersMode);
            this.tpGeneral.Controls.Add(this.lblQuartersMode);
            this.tpGeneral.Controls.Add(this.cbStartOfWeek);
            this.tpGeneral.Controls.Add(this.lblStartOfWeek);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(432, 214);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // lblStartOfWeek
            // 
            this.lblStartOfWeek.Location = new System.Drawing.Point(12, 15);
            this.lblStartOfWeek.Name = "lblStartOfWeek";
            this.lblStartOfWeek.Size = new System.Drawing.Size(142, 13);
            this.lblStartOfWeek.TabIndex = 0;
            this.lblStartOfWeek.Text = "Start of week:";
            // 
            // cbStartOfWeek
            // 
            this.cbStartOfWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStartOfWeek.FormattingEnabled = true;
            this.cbStartOfWeek.Location = new System.Drawing.Point(160, 12);
            this.cbStartOfWeek.Name = "cbStartOfWeek";
            this.cbStartOfWeek.Size = new System.Drawing.Size(200, 21);
            this.cbStartOfWeek.TabIndex = 1;
            this.cbStartOfWeek.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cbEnum_Format);
            // 
            // lblQuartersMode
            // 
            this.lblQuartersMode.Location = new System.Drawing.Point(12, 42);
            this.lblQuartersMode.Name = "lblQuartersMode";
            this.lblQuartersMode.Size = new System.Drawing.Size(142, 13);
            this.lblQuartersMode.TabIndex = 2;
            this.lblQuartersMode.Text = "Quarters:";
            // 
            // cbQuartersMode
            // 
            this.cbQuartersMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbQuartersMode.FormattingEnabled = true;
            this.cbQuartersMode.Location = new System.Drawing.Point(160, 39);
            this.cbQuartersMode.Name = "cbQuartersMode";
            this.cbQuartersMode.Size = new System.Drawing.Size(200, 21);
            this.cbQuartersMode.TabIndex = 3;
            this.cbQuartersMode.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cbEnum_Format);
            // 
            // lblTabCloseAction
            // 
            this.lblTabCloseAction.Location = new System.Drawing.Point(12, 69);
            this.lblTabCloseAction.Name = "lblTabCloseAction";
            this.lblTabCloseAction.Size = new System.Drawing.Size(142, 13);
            this.lblTabCloseAction.TabIndex = 4;
            this.lblTabCloseAction.Text = "When a chart tab is closed:";
            // 
            // cbTabCloseAction
            // 
            this.cbTabCloseAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTabCloseAction.FormattingEnabled = true;
            this.cbTabCloseAction.Location = new System.Drawing.Point(160, 66);
            this.cbTabCloseAction.Name = "cbTabCloseAction";
            this.cbTabCloseAction.Size = new System.Drawing.Size(200, 21);
            this.cbTabCloseAction.TabIndex = 5;
            this.cbTabCloseAction.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cbEnum_Format);
            // 
            // ckShowToolBar
            // 
            this.ckShowToolBar.AutoSize = true;
            this.ckShowToolBar.Location = new System.Drawing.Point(15, 97);
            this.ckShowToolBar.Name = "ckShowToolBar";
            this.ckShowToolBar.Size = new System.Drawing.Size(135, 17);
            this.ckShowToolBar.TabIndex = 6;
            this.ckShowToolBar.Text = "Show the main toolbar";
            this.ckShowToolBar.UseVisualStyleBackColor = true;
            // 
            // btnClearColours
            // 
            this.btnClearColours.Location = new System.Drawing.Point(12, 126);
            this.btnClearColours.Name = "btnClearColours";
            this.btnClearColours.Size = new System.Drawing.Size(200, 23);
            this.btnClearColours.TabIndex = 7;
            this.btnClearColours.Text = "Clear Default Series Colours";
            this.btnClearColours.UseVisualStyleBackColor = true;
            this.btnClearColours.Click += new System.EventHandler(this.btnClearColours_Click);
            // 
            // tpDatabase
            // 
            this.tpDatabase.Controls.Add(this.ckAutoUpdatePortDB);
            this.tpDatabase.Controls.Add(this.tbPortableDBPath);
            this.tpDatabase.Controls.Add(this.lblPortableDBPath);
            this.tpDatabase.Controls.Add(this.tbWebDBUrl);
            this.tpDatabase.Controls.Add(this.lblWebDBUrl);
            this.tpDatabase.Controls.Add(this.lblTestResult);
            this.tpDatabase.Controls.Add(this.btnTest);
            this.tpDatabase.Controls.Add(this.btnBrowse);
            this.tpDatabase.Controls.Add(this.tbNetworkDBPath);
            this.tpDatabase.Controls.Add(this.lblNetworkDBPath);
            this.tpDatabase.Controls.Add(this.cbPreferedDatabase);
            this.tpDatabase.Controls.Add(this.lblPreferedDatabase);
            this.tpDatabase.Location = new System.Drawing.Point(4, 22);
            this.tpDatabase.Name = "tpDatabase";
            this.tpDatabase.Padding = new System.Windows.Forms.Padding(3);
            this.tpDatabase.Size = new System.Drawing.Size(432, 214);
            this.tpDatabase.TabIndex = 1;
            this.tpDatabase.Text = "Database";
            this.tpDatabase.UseVisualStyleBackColor = true;
            // 
            // lblPreferedDatabase
            // 
            this.lblPreferedDatabase.Location = new System.Drawing.Point(12, 15);
            this.lblPreferedDatabase.Name = "lblPreferedDatabase";
            this.lblPreferedDatabase.Size = new System.Drawing.Size(142, 13);
            this.lblPreferedDatabase.TabIndex = 0;
            this.lblPreferedDatabase.Text = "Preferred database:";
            // 
            // cbPreferedDatabase
            // 
            this.cbPreferedDatabase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPreferedDatabase.FormattingEnabled = true;
            this.cbPreferedDatabase.Location = new System.Drawing.Point(160, 12);
            this.cbPreferedDatabase.Name = "cbPreferedDatabase";
            this.cbPreferedDatabase.Size = new System.Drawing.Size(200, 21);
            this.cbPreferedDatabase.TabIndex = 1;
            this.cbPreferedDatabase.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cbEnum_Format);
            // 
            // lblNetworkDBPath
            // 
            this.lblNetworkDBPath.Location = new System.Drawing.Point(12, 42);
            this.lblNetworkDBPath.Name = "lblNetworkDBPath";
            this.lblNetworkDBPath.Size = new System.Drawing.Size(142, 13);
            this.lblNetworkDBPath.TabIndex = 2;
            this.lblNetworkDBPath.Text = "Local database file:";
            // 
            // tbNetworkDBPath
            // 
            this.tbNetworkDBPath.Location = new System.Drawing.Point(160, 39);
            this.tbNetworkDBPath.Name = "tbNetworkDBPath";
            this.tbNetworkDBPath.Size = new System.Drawing.Size(200, 20);
            this.tbNetworkDBPath.TabIndex = 3;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(366, 38);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(60, 23);
            this.btnBrowse.TabIndex = 4;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(160, 65);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(130, 23);
            this.btnTest.TabIndex = 5;
            this.btnTest.Text = "Test Local Database";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // lblTestResult
            // 
            this.lblTestResult.AutoEllipsis = true;
            this.lblTestResult.Location = new System.Drawing.Point(12, 94);
            this.lblTestResult.Name = "lblTestResult";
            this.lblTestResult.Size = new System.Drawing.Size(414, 34);
            this.lblTestResult.TabIndex = 6;
            // 
            // lblWebDBUrl
            // 
            this.lblWebDBUrl.Location = new System.Drawing.Point(12, 138);
            this.lblWebDBUrl.Name = "lblWebDBUrl";
            this.lblWebDBUrl.Size = new System.Drawing.Size(142, 13);
            this.lblWebDBUrl.TabIndex = 7;
            this.lblWebDBUrl.Text = "Web database URL:";
            // 
            // tbWebDBUrl
            // 
            this.tbWebDBUrl.Location = new System.Drawing.Point(160, 135);
            this.tbWebDBUrl.Name = "tbWebDBUrl";
            this.tbWebDBUrl.Size = new System.Drawing.Size(266, 20);
            this.tbWebDBUrl.TabIndex = 8;
            // 
            // lblPortableDBPath
            // 
            this.lblPortableDBPath.Location = new System.Drawing.Point(12, 165);
            this.lblPortableDBPath.Name = "lblPortableDBPath";
            this.lblPortableDBPath.Size = new System.Drawing.Size(142, 13);
            this.lblPortableDBPath.TabIndex = 9;
            this.lblPortableDBPath.Text = "Portable database file:";
            // 
            // tbPortableDBPath
            // 
            this.tbPortableDBPath.Location = new System.Drawing.Point(160, 162);
            this.tbPortableDBPath.Name = "tbPortableDBPath";
            this.tbPortableDBPath.Size = new System.Drawing.Size(266, 20);
            this.tbPortableDBPath.TabIndex = 10;
            // 
            // ckAutoUpdatePortDB
            // 
            this.ckAutoUpdatePortDB.AutoSize = true;
            this.ckAutoUpdatePortDB.Location = new System.Drawing.Point(160, 188);
            this.ckAutoUpdatePortDB.Name = "ckAutoUpdatePortDB";
            this.ckAutoUpdatePortDB.Size = new System.Drawing.Size(220, 17);
            this.ckAutoUpdatePortDB.TabIndex = 11;
            this.ckAutoUpdatePortDB.Text = "Update the portable database automatically";
            this.ckAutoUpdatePortDB.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(296, 262);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(377, 262);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ofdNetworkDBPath
            // 
            this.ofdNetworkDBPath.Filter = "Access databases (*.mdb;*.accdb)|*.mdb;*.accdb|All files (*.*)|*.*";
            this.ofdNetworkDBPath.Title = "Select the local database";
            // 
            // Options
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(464, 297);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tcOptions);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Options";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.tcOptions.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tpDatabase.ResumeLayout(false);
            this.tpDatabase.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tcOptions;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.Label lblStartOfWeek;
        private System.Windows.Forms.ComboBox cbStartOfWeek;
        private System.Windows.Forms.Label lblQuartersMode;
        private System.Windows.Forms.ComboBox cbQuartersMode;
        private System.Windows.Forms.Label lblTabCloseAction;
        private System.Windows.Forms.ComboBox cbTabCloseAction;
        private System.Windows.Forms.CheckBox ckShowToolBar;
        private System.Windows.Forms.Button btnClearColours;
        private System.Windows.Forms.TabPage tpDatabase;
        private System.Windows.Forms.Label lblPreferedDatabase;
        private System.Windows.Forms.ComboBox cbPreferedDatabase;
        private System.Windows.Forms.Label lblNetworkDBPath;
        private System.Windows.Forms.TextBox tbNetworkDBPath;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Label lblTestResult;
        private System.Windows.Forms.Label lblWebDBUrl;
        private System.Windows.Forms.TextBox tbWebDBUrl;
        private System.Windows.Forms.Label lblPortableDBPath;
        private System.Windows.Forms.TextBox tbPortableDBPath;
        private System.Windows.Forms.CheckBox ckAutoUpdatePortDB;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.OpenFileDialog ofdNetworkDBPath;
    }
}
