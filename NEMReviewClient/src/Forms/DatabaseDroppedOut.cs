/*
 * Offers three ways out of a lost database connection: retry the database in use, switch to
 * another that answers, or continue. On success, retry and switch set DialogResult to OK, which
 * closes this modal dialog. On failure they only write a reason into lblResult and leave the
 * dialog open. Retrying the web database loops through WebDatabaseError until a reconnect works or
 * the user chooses Options or leaves.
 */
using System;
using System.Windows.Forms;
using NEM_Review_Client.NRDatabase;
using NEM_Review_Client.NRDataTypes;
using Serilog;

namespace NEM_Review_Client.Forms
{
    public partial class DatabaseDroppedOut : Form
    {
        private readonly ILogger _logger = Log.ForContext<DatabaseDroppedOut>();

        public DatabaseDroppedOut()
        {
            InitializeComponent();
            try
            {
                // If reading the database in use or its path throws, the failure is logged and the
                // label shows a placeholder, so the dialog still opens.
                lblDatabase.Text = $"Database: {DatabaseController.GetDatabaseInUse()} ({DatabaseController.DatabasePath})";
            }
            catch (Exception ex)
            {
                _logger.Warning(ex, "The database in use could not be read.");
                lblDatabase.Text = "Database: none available";
            }
        }

        /// <summary>
        /// Reconnect always runs at least once. For a non-web database, one failed attempt ends the
        /// click and leaves the reason in lblResult.
        /// </summary>
        private void btnRetry_Click(object sender, EventArgs e)
        {
            // A failed re-connect to the web database shows WebDatabaseError: retry, a local database, or exit.
            while (!Reconnect() && DatabaseController.GetDatabaseInUse() == DatabaseType.Web)
            {
                using (var error = new WebDatabaseError())
                {
                    var choice = error.ShowDialog(this);
                    // After Options, this dialog closes with OK only if the user confirmed and the
                    // database in use is no longer the web one. Otherwise the click ends and this
                    // dialog stays open.
                    if (choice == DialogResult.Yes)
                    {
                        using (var options = new Options())
                        {
                            options.SetTab(OptionsTab.DB);
                            if (options.ShowDialog(this) == DialogResult.OK && DatabaseController.GetDatabaseInUse() != DatabaseType.Web)
                            {
                                DialogResult = DialogResult.OK;
                            }
                        }
                        return;
                    }
                    if (choice != DialogResult.Retry)
                    {
                        // Any answer other than Yes or Retry, such as closing the error dialog,
                        // exits the application. Retry goes back to Reconnect.
                        Application.Exit();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the current database type can connect, and sets DialogResult to
        /// OK on the way out.
        /// </summary>
        private bool Reconnect()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                var result = DatabaseStatus.GetDBStatus(DatabaseController.GetDatabaseInUse()).CanConnect();
                if (result.CanConnect)
                {
                    DialogResult = DialogResult.OK;
                    return true;
                }
                lblResult.Text = "Still no connection: " + result.FailReason;
            }
            catch (Exception ex)
            {
                // An exception counts as a failed connection, like a false CanConnect, and shows
                // its message in place of FailReason.
                _logger.Error(ex, "Retrying the database connection failed.");
                lblResult.Text = "Still no connection: " + ex.Message;
            }
            finally
            {
                // Restores the cursor on every path, including the early return of true.
                Cursor = Cursors.Default;
            }
            return false;
        }

        // Switches to the first other database that answers, in the order the controller offers them.
        private void btnSwitch_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                var inUse = DatabaseController.GetDatabaseInUse();
                foreach (var databaseType in DatabaseController.GetDatabaseOptions())
                {
                    // Skips the database that just dropped out.
                    if (databaseType == inUse)
                    {
                        continue;
                    }
                    try
                    {
                        if (DatabaseStatus.GetDBStatus(databaseType).CanConnect().CanConnect)
                        {
                            DatabaseController.UseDatabase(databaseType);
                            _logger.Information("Switched from the {From} database to the {To} database.", inUse, databaseType);
                            DialogResult = DialogResult.OK;
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failing candidate is logged and the loop moves on, so one broken
                        // database does not end the search.
                        _logger.Warning(ex, "The {Database} database cannot be used.", databaseType);
                    }
                }
                // Reached when every other option was skipped, refused or threw, including when
                // the type in use is the only option.
                lblResult.Text = "No other database is available.";
            }
            catch (Exception ex)
            {
                // Catches errors from reading the type in use or listing the options, which fall
                // outside the per-candidate catch.
                _logger.Error(ex, "Switching database failed.");
                lblResult.Text = "No other database is available: " + ex.Message;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
    }
}
