/*
 * Crash dialog that keeps the given exception for the report button and puts its text in a details
 * box that stays hidden until the link is clicked.
 */
using System;
using System.Windows.Forms;
using Serilog;

namespace NEM_Review_Client.Forms
{
    public partial class CrashToDesktop : Form
    {
        private const int EXPANDED_HEIGHT_PX = 330;

        private readonly ILogger _logger = Log.ForContext<CrashToDesktop>();
        private readonly Exception _error;

        public CrashToDesktop(Exception ex)
        {
            InitializeComponent();
            _error = ex;
            rtbExceptionDetails.Text = ex?.ToString() ?? string.Empty;
            // With a null exception the details text is empty and the link is hidden, so the empty
            // panel cannot be opened.
            llExceptionDetails.Visible = ex != null;
        }

        private void btnErrorReport_Click(object sender, EventArgs e)
        {
            try
            {
                FeedbackManager.GenerateErrorReportEmail(_error);
            }
            catch (Exception feedbackManagerException)
            {
                _logger.Error(feedbackManagerException, "Error while sending the crash report by e-mail.");
                // If building the report email throws, the failure is logged and the same
                // exception is sent through the mailto route instead.
                FeedbackManager.ReportErrorViaMailTo(_error, true);
            }
            Close();
        }

        private void llExceptionDetails_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The panel ends at 287 pixels, below the designer's 115-pixel client area, so the
            // form has to grow before the panel can be seen.
            Height = EXPANDED_HEIGHT_PX;
            llExceptionDetails.Visible = false;
            pnlMoreDetails.Visible = true;
        }
    }
}
