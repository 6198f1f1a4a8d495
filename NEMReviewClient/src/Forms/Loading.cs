using System;
using System.Windows.Forms;
using LorneLix.Licence.WinForms;
using NEM_Review_Client.DataAccess;
using NEM_Review_Client.NRDatabase;
using Serilog;

namespace NEM_Review_Client.Forms
{
    public partial class Loading : Form
    {
        private readonly ILogger _logger = Log.ForContext<Loading>();

        public Loading()
        {
            InitializeComponent();
        }

        // Set by Program before the form runs; the licence is only ever taken from it.
        public LicenceRunner LicenceRunner { get; set; }

        // The start-up steps that follow the licence: connect to the database and load the entity
        // lists the main window's choosers read. Needs Program.SetLicenceAccessor first.
        public static void LoadStartData(Action<string> reportStep = null)
        {
            reportStep?.Invoke("Connecting to the database...");
            DatabaseController.ConnectToDatabase();
            reportStep?.Invoke("Loading regions...");
            DatabaseEntityLoader.GetRegionIdentifiers();
            reportStep?.Invoke("Loading interconnectors...");
            DatabaseEntityLoader.GetInterconnectorIdentifiers();
            reportStep?.Invoke("Loading facilities...");
            DatabaseEntityLoader.GetFacilitiesEntity();
            reportStep?.Invoke("Loading generating units...");
            DatabaseEntityLoader.GetUnitsEntities();
            reportStep?.Invoke("Loading scheduled loads...");
            DatabaseEntityLoader.GetScheduledLoadIdentifiers();
        }

        private void Loading_Shown(object sender, EventArgs e)
        {
            // Mono raises Shown even for a form closed while loading.
            if (IsDisposed)
            {
                return;
            }
            Refresh();
            DialogResult = Start() ? DialogResult.OK : DialogResult.Abort;
            Close();
        }

        // Without a licence from the runner the program stops here: nothing else is loaded and no
        // licence accessor is set.
        private bool Start()
        {
            ShowStep("Checking the licence...");
            var runner = LicenceRunner;
            if (runner?.Licence == null)
            {
                ShowStep("No licence.");
                var reason = runner?.RefusalReason ?? "The licence was not checked.";
                _logger.Warning("Start refused: no licence. {Reason}", reason);
                MessageBox.Show(this, "NEM-Review cannot start without a licence." + Environment.NewLine + Environment.NewLine + reason,
                    "NEM-Review Licence", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            Program.SetLicenceAccessor(() => runner.Licence);

            while (true)
            {
                try
                {
                    LoadStartData(ShowStep);
                    return true;
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "Start-up data could not be loaded.");
                    using (var error = new WebDatabaseError(ex))
                    {
                        var choice = error.ShowDialog(this);
                        if (choice == DialogResult.Yes)
                        {
                            using (var options = new Options())
                            {
                                options.SetTab(OptionsTab.DB);
                                options.ShowDialog(this);
                            }
                        }
                        else if (choice != DialogResult.Retry)
                        {
                            return false;
                        }
                    }
                }
            }
        }

        private void ShowStep(string text)
        {
            lblStatus.Text = text;
            lblStatus.Refresh();
        }

        private void Loading_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closed any other way than by a finished start, the program ends.
            if (DialogResult != DialogResult.OK)
            {
                DialogResult = DialogResult.Abort;
            }
        }
    }
}
