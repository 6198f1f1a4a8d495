/*
 * A Windows Forms dialog for an error the program can continue past. The constructor that takes an
 * exception puts its text into a hidden details box and shows the link that reveals it. The
 * parameterless constructor hides that link. The report button tries to build an error report
 * email. If that throws, it logs the failure and falls back to a mailto report, and the dialog
 * closes either way.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Serilog;

namespace NEM_Review_Client.Forms
{
    public class NonFatalError : Form
    {
        private readonly ILogger _logger = Log.ForContext<NonFatalError>();
        /// <summary>
        /// The details panel spans y 99 to 287, so the form grows to this height when it is
        /// revealed. The collapsed client height is 115.
        /// </summary>
        private const int EXPANDED_HEIGHT_PX = 330;

        /// <summary>
        /// Stays null when the parameterless constructor is used, and is then passed to both report
        /// calls as null.
        /// </summary>
        private Exception _Error;
        private System.ComponentModel.IContainer components;
        private PictureBox pictureBox1;
        private Button btnErrorReport;
        private Button btnContinue;
        private LinkLabel llExceptionDetails;
        private Panel pnlMoreDetails;
        private RichTextBox rtbExecptionDetails;
        private Label lblHeader;
        private Label lblInfo_01;
        private Label label1;

        public NonFatalError()
        {

            this.InitializeComponent();

            llExceptionDetails.Visible = false;
        }

        public NonFatalError(Exception ex)
        {
            this.InitializeComponent();
            _Error = ex;

            rtbExecptionDetails.Text = ex.ToString();

            llExceptionDetails.Visible = true;
        }

        private void btnContinue_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnErrorReport_Click(object sender, EventArgs e)
        {
            try
            { FeedbackManager.GenerateErrorReportEmail(_Error); }
            catch (System.Exception feedbackManagerException)
            {
                _logger.Error(feedbackManagerException, 
                              "Error while attempting to use FeedbackManager.GenerateReportToUsEmail.");
                // Runs only when the first report call throws, so the user still gets a way to
                // send the report.
                FeedbackManager.ReportErrorViaMailTo(_Error, false);
            }
            Close();
        }

        private void llExceptionDetails_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Height = EXPANDED_HEIGHT_PX;
            llExceptionDetails.Visible = false;
            pnlMoreDetails.Visible = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NonFatalError));
            this.pictureBox1 = new PictureBox();
            this.btnErrorReport = new Button();
            this.btnContinue = new Button();
            this.llExceptionDetails = new LinkLabel();
            this.pnlMoreDetails = new Panel();
            this.rtbExecptionDetails = new RichTextBox();
            this.lblHeader = new Label();
            this.lblInfo_01 = new Label();
            this.label1 = new Label();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlMoreDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(104, 84);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // btnErrorReport
            // 
            this.btnErrorReport.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnErrorReport.Location = new Point(126, 73);
            this.btnErrorReport.Name = "btnErrorReport";
            this.btnErrorReport.Size = new Size(190, 23);
            this.btnErrorReport.TabIndex = 2;
            this.btnErrorReport.Text = "Email Problem Report";
            this.btnErrorReport.UseVisualStyleBackColor = true;
            this.btnErrorReport.Click += new EventHandler(this.btnErrorReport_Click);
            // 
            // btnContinue
            // 
            this.btnContinue.DialogResult = DialogResult.Cancel;
            this.btnContinue.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnContinue.Location = new Point(332, 73);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new Size(190, 23);
            this.btnContinue.TabIndex = 3;
            this.btnContinue.Text = "Ignore and Continue";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new EventHandler(this.btnContinue_Click);
            // 
            // llExceptionDetails
            // 
            this.llExceptionDetails.AutoSize = true;
            this.llExceptionDetails.Location = new Point(133, 99);
            this.llExceptionDetails.Name = "llExceptionDetails";
            this.llExceptionDetails.Size = new Size(151, 13);
            this.llExceptionDetails.TabIndex = 4;
            this.llExceptionDetails.TabStop = true;
            this.llExceptionDetails.Text = "Click here for the ugly details...";
            this.llExceptionDetails.LinkClicked += new LinkLabelLinkClickedEventHandler(this.llExceptionDetails_LinkClicked);
            // 
            // pnlMoreDetails
            // 
            this.pnlMoreDetails.Controls.Add(this.rtbExecptionDetails);
            this.pnlMoreDetails.Location = new Point(126, 99);
            this.pnlMoreDetails.Name = "pnlMoreDetails";
            this.pnlMoreDetails.Size = new Size(396, 188);
            this.pnlMoreDetails.TabIndex = 5;
            this.pnlMoreDetails.Visible = false;
            // 
            // rtbExecptionDetails
            // 
            this.rtbExecptionDetails.Dock = DockStyle.Fill;
            this.rtbExecptionDetails.Location = new Point(0, 0);
            this.rtbExecptionDetails.Name = "rtbExecptionDetails";
            this.rtbExecptionDetails.Size = new Size(396, 188);
            this.rtbExecptionDetails.TabIndex = 0;
            this.rtbExecptionDetails.Text = "";
            // 
            // lblHeader
            // 
            this.lblHeader.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.Location = new Point(123, 12);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(388, 23);
            this.lblHeader.TabIndex = 6;
            this.lblHeader.Text = "Sorry, NEM-Review has encountered an error.";
            // 
            // lblInfo_01
            // 
            this.lblInfo_01.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo_01.Location = new Point(123, 35);
            this.lblInfo_01.Name = "lblInfo_01";
            this.lblInfo_01.Size = new Size(399, 17);
            this.lblInfo_01.TabIndex = 7;
            this.lblInfo_01.Text = "Please send a problem report to northwind-soft.";
            // 
            // label1
            // 
            this.label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(123, 53);
            this.label1.Name = "label1";
            this.label1.Size = new Size(399, 17);
            this.label1.TabIndex = 8;
            this.label1.Text = "Alternatively, call us on +61 7 5550 0100 (Toll Free within Australia 1300 000 000)";
            // 
            // NonFatalError
            // 
            this.AcceptButton = this.btnErrorReport;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnContinue;
            this.ClientSize = new Size(534, 115);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblInfo_01);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.llExceptionDetails);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.btnErrorReport);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pnlMoreDetails);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NonFatalError";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "NEM-Review Error";
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlMoreDetails.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
