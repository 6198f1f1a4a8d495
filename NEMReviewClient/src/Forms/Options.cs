/*
 * Lets the user edit the shared CommonProperties settings: the constructor copies each stored
 * value into its control, and the OK handler copies the values back. General settings are written
 * on every OK. The network path, web address and preferred database are compared with their stored
 * values, and if any differs, DatabaseController.UseDatabase is called so the change takes effect.
 * Clearing colours acts at once, apart from OK.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NEM_Review_Client.NRDatabase;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRUtilities;
using Serilog;

namespace NEM_Review_Client.Forms
{
    public partial class Options : Form
    {
        private readonly ILogger _logger = Log.ForContext<Options>();
        private readonly CommonProperties _properties = CommonProperties.GetInstance();

        public Options()
        {
            InitializeComponent();

            Fill(cbStartOfWeek, Enum.GetValues(typeof(DayOfWeek)), _properties.StartOfWeek);
            Fill(cbQuartersMode, Enum.GetValues(typeof(QuartersMode)), _properties.QuartersMode);
            Fill(cbTabCloseAction, Enum.GetValues(typeof(CloseTabBehavior)), _properties.TabCloseAction);
            ckShowToolBar.Checked = _properties.ShowToolBar;

            Fill(cbPreferedDatabase, DatabaseController.GetDatabaseOptions(), _properties.PreferedDatabase);
            tbNetworkDBPath.Text = _properties.NrNetworkDBPath;
            tbWebDBUrl.Text = _properties.NrWebDBUrl;
            tbPortableDBPath.Text = _properties.NrPortableDBPath;
            ckAutoUpdatePortDB.Checked = _properties.AutoUpdatePortDB;
        }

        public void SetTab(OptionsTab tab)
        {
            // The enum values double as tab indexes, so OptionsTab must list the tabs in the same
            // order as tcOptions: General is 0 and DB is 1.
            tcOptions.SelectedIndex = (int)tab;
        }

        private static void Fill(ComboBox box, Array values, object selected)
        {
            foreach (var value in values)
            {
                box.Items.Add(value);
            }
            // SelectedItem is matched through Equals, so a boxed enum value selects the list item
            // of equal value.
            box.SelectedItem = selected;
        }

        // Shows enum names as words, e.g. HideSavedRemoveNew as "Hide Saved Remove New".
        private void cbEnum_Format(object sender, ListControlConvertEventArgs e)
        {
            // The split needs a lowercase letter before a capital, so a run of capitals stays
            // whole: NetworkDB becomes "Network DB", not "Network D B".
            e.Value = Regex.Replace(e.ListItem.ToString(), "(?<=[a-z])(?=[A-Z])", " ");
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (ofdNetworkDBPath.ShowDialog(this) == DialogResult.OK)
            {
                tbNetworkDBPath.Text = ofdNetworkDBPath.FileName;
            }
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // Tests the path as typed in the box, which need not be saved yet.
                var status = new TestDBStatus(tbNetworkDBPath.Text);
                var connection = status.CanConnect;
                // The success text names the model, adds Trial for a trial database, then gives
                // the version and the latest data date as day, month name and year.
                lblTestResult.Text = connection.CanConnect
                    ? $"Connected: {status.Model}{(status.IsTrial ? " Trial" : "")} model, version {status.Version}, latest data {status.MRD:d MMMM yyyy}."
                    : "Cannot connect: " + connection.ErrorMsg;
            }
            catch (Exception ex)
            {
                _logger.Warning(ex, "Testing the database at {Path} failed.", tbNetworkDBPath.Text);
                lblTestResult.Text = "Cannot connect: " + ex.Message;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnClearColours_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "Clear the default colours of all series?", "Options", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Takes effect at once, so cancelling the dialog afterwards does not bring the
                // colours back.
                _properties.ClearDefaultDatabaseEntityColors();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Each enum setting is written only when its list has a selection; with none, the
            // stored value stays.
            if (cbStartOfWeek.SelectedItem is DayOfWeek startOfWeek)
            {
                _properties.StartOfWeek = startOfWeek;
            }
            if (cbQuartersMode.SelectedItem is QuartersMode quartersMode)
            {
                _properties.QuartersMode = quartersMode;
            }
            if (cbTabCloseAction.SelectedItem is CloseTabBehavior tabCloseAction)
            {
                _properties.TabCloseAction = tabCloseAction;
            }
            _properties.ShowToolBar = ckShowToolBar.Checked;
            // These are stored on every OK, and unlike the network path, a change to the portable
            // path does not switch databases.
            _properties.NrPortableDBPath = tbPortableDBPath.Text;
            _properties.AutoUpdatePortDB = ckAutoUpdatePortDB.Checked;

            var databaseChanged = false;
            var preferenceChanged = false;
            // A change is detected against the stored path, and the new path is applied through
            // the network database's settings below.
            if (tbNetworkDBPath.Text != _properties.NrNetworkDBPath)
            {
                // Through the settings, so the cached details of the old file are dropped.
                DatabaseStatus.GetDBStatus(DatabaseType.Network).Settings.DBPath = tbNetworkDBPath.Text;
                databaseChanged = true;
            }
            if (tbWebDBUrl.Text != _properties.NrWebDBUrl)
            {
                _properties.NrWebDBUrl = tbWebDBUrl.Text;
                databaseChanged = true;
            }
            // The pattern also rejects an empty selection, so choosing nothing never counts as a
            // new preference.
            if (cbPreferedDatabase.SelectedItem is DatabaseType preferedDatabase && preferedDatabase != _properties.PreferedDatabase)
            {
                _properties.PreferedDatabase = preferedDatabase;
                databaseChanged = preferenceChanged = true;
            }

            if (databaseChanged)
            {
                // A new address or path is checked on the database in use; only a new preference switches.
                var database = preferenceChanged ? _properties.PreferedDatabase : DatabaseController.GetDatabaseInUse();
                try
                {
                    // Runs after every setting is stored, so a failure here leaves the options
                    // saved and only the switch undone, which the warning tells the user.
                    DatabaseController.UseDatabase(database);
                }
                catch (Exception ex)
                {
                    _logger.Warning(ex, "Could not switch to the {Database} database.", database);
                    MessageBox.Show(this, $"The options are saved, but NEM-Review could not switch to the {database} database now: {ex.Message}",
                        "Options", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
    }

    public enum OptionsTab
    {
        General,
        DB
    }
}
