using System;
using System.Windows.Forms;

namespace NEM_Review_Client.Forms
{
    public partial class WebDatabaseError : Form
    {
        private const int EXPANDED_HEIGHT_PX = 330;

        private Exception _Error;

        /// <summary>
        /// Error raised by trying to re-connect to web database
        /// </summary>
        public Exception Error
        {
            get { return _Error; }
            set { _Error = value; }
        }

        /// <summary>
        /// Creates a form displaying a description of an error and suggesting a solution.
        /// </summary>
        public WebDatabaseError()
        {
            InitializeComponent();
            // Hidden until an exception supplies text for the details box.
            llExceptionDetails.Visible = false;
        }

        public WebDatabaseError(Exception ex)
            : this()
        {
            _Error = ex;
            rtbExecptionDetails.Text = ex.ToString();
            llExceptionDetails.Visible = true;
        }

        private void llExceptionDetails_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Height counts the title bar and borders; the details panel ends at client y 287 (99
            // + 188), so 330 leaves room for it.
            Height = EXPANDED_HEIGHT_PX;
            // The panel covers the link's position, and the dialog never shrinks back.
            llExceptionDetails.Visible = false;
            pnlMoreDetails.Visible = true;
        }

        private void lnklTroubleshootingPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // link label can't handle displaying hyperlinks and GUI text that is localized.
            try { System.Diagnostics.Process.Start(Properties.Resources.WEB_DATABASE_ERROR_TROUBLESHOOTING_PAGE); }
            catch { }
        }

    }
}
