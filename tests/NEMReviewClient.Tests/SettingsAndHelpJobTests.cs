/*
 * Drives the options, database-status, drop-out, feedback and crash forms through their private
 * controls, which it reaches by reflection and operates by setting values and calling
 * PerformClick. Every test that touches settings runs inside Isolated, which points the shared
 * CommonProperties singleton at a throwaway options collection in a new temporary folder and
 * clears the static DatabaseConnectionFailed listeners, then puts back the previous options,
 * database in use and listeners. Tests that raise message boxes or nested dialogs start a WinForms
 * Timer first; its ticks run inside the modal message loop and answer or close whatever form is on
 * top. Unreachable web addresses come from DeadUrl, a loopback port that nothing listens on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using lornelix.Utilities.Options;
using NEM_Review_Client;
using NEM_Review_Client.Forms;
using NEM_Review_Client.NRDatabase;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRUtilities;
using Xunit;

namespace NEMReviewClient.Tests
{
    /// <summary>
    /// Options, database status and drop-out; help, feedback, error and
    /// crash reports). The options are swapped for a collection in a folder of the test's own.
    /// </summary>
    [Collection("Web database")]
    public class SettingsAndHelpJobTests
    {
        /// <summary>
        /// Covers private, public, static and instance members, so one set of flags finds both the
        /// static controller fields and the forms' private controls.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
        /// <summary>
        /// The static field holding the database currently in use; tests set it directly to put the
        /// controller in a known state without connecting anywhere.
        /// </summary>
        private static readonly FieldInfo InUse = typeof(DatabaseController).GetField("_databaseTypeInUse", Any);
        /// <summary>
        /// Read and written as a field, which for a field-like event is its delegate list, so the
        /// listeners can be saved, cleared and restored as a whole.
        /// </summary>
        private static readonly FieldInfo Failed = typeof(DatabaseController).GetField("DatabaseConnectionFailed", Any);

        /// <summary>
        /// Looks the field up on the owner's runtime type; a name not found there gives a null
        /// FieldInfo and the call throws.
        /// </summary>
        private static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, Any).GetValue(owner);

        /// <summary>
        /// PerformClick runs the button's Click handlers as a user click would, so any dialog the
        /// handler opens blocks this call until it closes.
        /// </summary>
        private static void Click(object owner, string button) => Field<Button>(owner, button).PerformClick();

        // Runs body with its own options file, the database in use and the drop-out listeners put back afterwards.
        private static void Isolated(Action<string> body)
        {
            // Everything the body may change is captured before anything is replaced, so the
            // finally block can restore it even when the body throws.
            CommonProperties properties = CommonProperties.GetInstance();
            OptionsCollection options = properties.Options;
            string url = properties.NrWebDBUrl;
            object inUse = InUse.GetValue(null);
            object listeners = Failed.GetValue(null);
            // A GUID-named folder under the temp path keeps each run's options file apart from
            // other runs and from the program's own file.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            try
            {
                properties.Options = new OptionsCollection(folder, "Test");
                // Sets the address read before the swap again after it, so the body starts with
                // the same web address even though the options collection is new.
                properties.NrWebDBUrl = url;
                // Clearing the delegate list leaves the handlers the body adds as the only
                // listeners while the test runs.
                Failed.SetValue(null, null);
                body(folder);
            }
            finally
            {
                // The original options object itself is put back, and the temporary folder is
                // deleted recursively along with the file the test wrote.
                properties.Options = options;
                InUse.SetValue(null, inUse);
                Failed.SetValue(null, listeners);
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Binds to port 0 so the operating system picks a free loopback port, reads the number
        /// chosen and releases it, so a request to that address finds no listener and fails to
        /// connect.
        /// </summary>
        private static string DeadUrl()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return $"http://localhost:{port}/WebDatabaseService.asmx";
        }

        /// <summary>
        /// Sets three choices on a visible dialog and presses OK, then reloads the written options
        /// from disk into a new collection and opens a second dialog to check it shows the same
        /// three values; the first assert shows that choosing Web while none is in use switches the
        /// controller to it.
        /// </summary>
        [Fact]
        public void OptionsDialogWritesItsChoicesAndSwitchesToTheWebDatabase()
        {
            Isolated(folder =>
            {
                InUse.SetValue(null, DatabaseType.None);
                using (var options = new Options())
                {
                    options.Show();
                    Field<ComboBox>(options, "cbStartOfWeek").SelectedItem = DayOfWeek.Monday;
                    Field<ComboBox>(options, "cbPreferedDatabase").SelectedItem = DatabaseType.Web;
                    Field<CheckBox>(options, "ckAutoUpdatePortDB").Checked = true;
                    Click(options, "btnOK");
                }
                Assert.Equal(DatabaseType.Web, InUse.GetValue(null));

                CommonProperties.GetInstance().Options = OptionsCollection.LoadOptionsCollection(folder, "Test");
                using (var options = new Options())
                {
                    Assert.Equal(DayOfWeek.Monday, Field<ComboBox>(options, "cbStartOfWeek").SelectedItem);
                    Assert.Equal(DatabaseType.Web, Field<ComboBox>(options, "cbPreferedDatabase").SelectedItem);
                    Assert.True(Field<CheckBox>(options, "ckAutoUpdatePortDB").Checked);
                }
            });
        }

        // A fresh options file prefers the Network database; a new web address alone keeps the
        // web database in use, with no warning, and the program reads from that address.
        [Fact]
        public void NewWebAddressAloneKeepsTheWebDatabaseInUse()
        {
            Isolated(folder =>
            {
                InUse.SetValue(null, DatabaseType.Web);
                string url = CommonProperties.GetInstance().NrWebDBUrl.Replace("localhost", "127.0.0.1");
                var warnings = new List<string>();
                using (var options = new Options())
                using (var answer = new Timer { Interval = 200 })
                {
                    // Every tick closes each open form other than the options dialog and records
                    // its title; an empty list afterwards means no warning appeared while OK ran.
                    answer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f != options).ToList().ForEach(f => { warnings.Add(f.Text); f.Close(); });
                    answer.Start();
                    options.Show();
                    Field<TextBox>(options, "tbWebDBUrl").Text = url;
                    Click(options, "btnOK");
                }
                Assert.Empty(warnings);
                Assert.Equal(DatabaseType.Web, InUse.GetValue(null));
                Assert.Equal(url, CommonProperties.GetInstance().NrWebDBUrl);
            });
        }

        /// <summary>
        /// A Network preference whose file is missing: the Test button reports the missing file,
        /// and asking for the database in use then gives Web.
        /// </summary>
        [Fact]
        public void PreferredAccessDatabaseWhoseFileIsMissingFallsToTheWebDatabase()
        {
            Isolated(folder =>
            {
                CommonProperties.GetInstance().PreferedDatabase = DatabaseType.Network;
                CommonProperties.GetInstance().NrNetworkDBPath = Path.Combine(folder, "missing.mdb");
                InUse.SetValue(null, DatabaseType.None);

                Assert.Equal("Cannot connect: File does not exist.", TestedBy(Path.Combine(folder, "missing.mdb")));
                Assert.Equal(DatabaseType.Web, DatabaseController.GetDatabaseInUse());
            });
        }

        /// <summary>
        /// Opens the options on its DB tab, enters the path, presses Test and returns the result
        /// label's text, disposing the dialog afterwards.
        /// </summary>
        private static string TestedBy(string path)
        {
            using (var options = new Options())
            {
                options.SetTab(OptionsTab.DB);
                options.Show();
                Field<TextBox>(options, "tbNetworkDBPath").Text = path;
                Click(options, "btnTest");
                return Field<Label>(options, "lblTestResult").Text;
            }
        }

        // Only a failure of the database in use is told; probing another one is not.
        [Theory]
        [InlineData(DatabaseType.Web, 1)]
        [InlineData(DatabaseType.Network, 0)]
        public void UnreachableWebDatabaseRaisesDatabaseConnectionFailed(DatabaseType inUse, int raised)
        {
            Isolated(folder =>
            {
                int count = 0;
                // Counts raised events; this handler is the only listener because Isolated cleared
                // the list.
                DatabaseController.DatabaseConnectionFailed += (s, e) => count++;
                InUse.SetValue(null, inUse);
                CommonProperties.GetInstance().NrWebDBUrl = DeadUrl();

                // GetMRD against the dead address must throw; the count then shows whether the
                // failure was announced, once when Web is in use and not at all when Network is.
                Assert.ThrowsAny<Exception>(() => DatabaseStatus.GetDBStatus(DatabaseType.Web).GetMRD());
                Assert.Equal(raised, count);
            });
        }

        /// <summary>
        /// Retry runs while the timer answers the dialogs it raises: first the web-database error,
        /// where it chooses the local database, then the options dialog that choice opens, which it
        /// cancels after noting its selected tab.
        /// </summary>
        [Fact]
        public void RetryThatStillCannotReachTheWebDatabaseOffersWebDatabaseError()
        {
            Isolated(folder =>
            {
                InUse.SetValue(null, DatabaseType.Web);
                CommonProperties.GetInstance().NrWebDBUrl = DeadUrl();
                var seen = new System.Collections.Generic.List<string>();
                // Answers "Select Local Database", then cancels the Options dialog it opens.
                var answer = new Timer { Interval = 300 };
                answer.Tick += (s, e) =>
                {
                    // The last form in OpenForms is taken as the one on top; forms of any other
                    // type are left alone.
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault();
                    if (top is WebDatabaseError || top is Options)
                    {
                        // Options entries carry their selected tab index, so the final assert
                        // checks that the dialog opened on the DB tab.
                        seen.Add(top.GetType().Name + (top is Options ? ":" + Field<TabControl>(top, "tcOptions").SelectedIndex : ""));
                        Click(top, top is Options ? "btnCancel" : "btnSelectLocalDatabase");
                    }
                };
                using (var dropped = new DatabaseDroppedOut())
                {
                    dropped.Show();
                    answer.Start();
                    // The click returns only after the nested dialogs close, because the timer
                    // ticks inside their modal loops; the label then reports that the retry still
                    // failed.
                    Click(dropped, "btnRetry");
                    answer.Stop();
                    Assert.StartsWith("Still no connection", Field<Label>(dropped, "lblResult").Text);
                }
                Assert.Equal(new[] { "WebDatabaseError", "Options:" + (int)OptionsTab.DB }, seen);
            });
        }

        /// <summary>
        /// Builds a mailto: command for a normal error and for a crash, which differ only in
        /// subject; the 2000-character message of the second call shows the command is cut to
        /// exactly 1000 characters, and what is left still ends inside that message.
        /// </summary>
        [Theory]
        [InlineData(false, "NEM-Review Bug")]
        [InlineData(true, "NEM-Review Crash to Desktop")]
        public void SupportMailCarriesTheProgramDetailsAndIsCutAtItsLimit(bool crash, string subject)
        {
            string mail = FeedbackManager.GenerateSupportEmailCommand(new InvalidOperationException("Chart failed"), crash);
            string cut = FeedbackManager.GenerateSupportEmailCommand(new InvalidOperationException(new string('x', 2000)), crash);

            // %0A is the URL-encoded line break used throughout the body.
            Assert.StartsWith($"mailto:support@vendor.example?subject={subject}&body=Hi, I have experienced an error with my version of NEM-Review.%0A%0A", mail);
            Assert.Contains("%0AUSERNAME: Test User%0AMODEL: Platinum%0ATRIAL: False%0ALICENCE NAME: Test%0ALICENCE ID: 42%0APROG VERSION: 7.0%0A", mail);
            Assert.Contains("%0ADATABSE IN USE: Web%0ADATABSE PATH: Using web database%0A", mail);
            Assert.EndsWith("----------------------------------------------------%0A%0AChart failed", mail);
            Assert.Equal(1000, cut.Length);
            Assert.EndsWith("xxxxx", cut);
        }

        /// <summary>
        /// Uses the same program-details block as the error mail but carries no exception text, so
        /// the body ends with the separator and two line breaks.
        /// </summary>
        [Fact]
        public void SuggestionMailCarriesTheProgramDetails()
        {
            string mail = FeedbackManager.GenerateSuggestionEmailCommand();

            Assert.StartsWith("mailto:support@vendor.example?subject=NEM Review Feedback&body=Hi, I would like to suggest an improvement to NEM-Review%0A%0AI think you could improve NEM-Review by: %0A%0A", mail);
            Assert.Contains("%0AUSERNAME: Test User%0AMODEL: Platinum%0A", mail);
            Assert.EndsWith("----------------------------------------------------%0A%0A", mail);
        }

        // Without MAPI (as here) the report fails in a way the error forms answer with the mailto: draft.
        [Fact]
        public void ErrorReportWithoutMapiFailsOverToTheMailToDraft()
        {
            // Assert.Throws demands exactly Exception, not a subclass; the message carries an
            // empty reason list in brackets.
            var failure = Assert.Throws<Exception>(() => FeedbackManager.GenerateErrorReportEmail(new InvalidOperationException("Chart failed")));
            Assert.Equal("Mail message failed. Reason: [].", failure.Message);
        }

        /// <summary>
        /// The details panel starts hidden; the link's handler, invoked by reflection with a null
        /// sender and null arguments, shows the panel and hides the link itself.
        /// </summary>
        [Fact]
        public void CrashDialogHoldsTheExceptionBehindItsDetailsLink()
        {
            var crash = new InvalidOperationException("Escaped Main");
            using (var form = new CrashToDesktop(crash))
            {
                form.Show();
                Assert.Equal(crash.ToString(), Field<RichTextBox>(form, "rtbExceptionDetails").Text);
                Assert.False(Field<Panel>(form, "pnlMoreDetails").Visible);
                form.GetType().GetMethod("llExceptionDetails_LinkClicked", Any).Invoke(form, new object[] { null, null });
                Assert.True(Field<Panel>(form, "pnlMoreDetails").Visible);
                Assert.False(Field<LinkLabel>(form, "llExceptionDetails").Visible);
            }
        }
    }
}
