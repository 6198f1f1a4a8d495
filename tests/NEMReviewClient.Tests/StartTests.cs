/*
 * Covers start-up: the loading form when the licence is refused, the main window opened after the
 * start data is loaded, and the private Migrate step that renames an older options file. Controls
 * and methods are reached by reflection, and the migration test restores whatever options file was
 * already in the common application data folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTab;
using LorneLix;
using LorneLix.Licence.WinForms;
using NEM_Review_Client;
using NEM_Review_Client.Forms;
using NEM_Review_Client.NRDatabase;
using NEM_Review_Client.NRDataTypes;
using Xunit;

namespace NEMReviewClient.Tests
{
    [Collection("Web database")]
    public class StartTests
    {
        /// <summary>
        /// Finds only non-public instance fields on the runtime type.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// The loading form runs modally with a runner attached; the test expects the refusal path
        /// to end the dialog with Abort.
        /// </summary>
        [Fact]
        public void LoadingEndsWithAbortWhenTheLicenceIsRefused()
        {
            using (var loading = new Loading())
            using (var runner = new LicenceRunner(loading, true))
            {
                loading.LicenceRunner = runner;
                // Answers the refusal message box, which is the only other form open.
                var answer = new Timer { Interval = 200 };
                // On every tick, closes each form other than the loading form, which answers the
                // refusal message box while ShowDialog is still running.
                answer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f != loading).ToList().ForEach(f => f.Close());
                answer.Start();

                Assert.Equal(DialogResult.Abort, loading.ShowDialog());
                answer.Stop();
            }
        }

        [Fact]
        public void BehindTheLicenceTheMainWindowOpensWithABlankTabOnTheWebDatabase()
        {
            // Start data is loaded before the main window is built; DoEvents lets the load-time
            // handlers finish before the status bar is read.
            Loading.LoadStartData();
            using (var main = new NEM_Review())
            {
                main.Show();
                Application.DoEvents();

                Assert.Equal(DatabaseType.Web, DatabaseController.GetDatabaseInUse());
                Assert.Equal("Using Web Database", Field<ToolStripStatusLabel>(main, "sslDatabase").Text);
                Assert.Contains(DateTime.Today.ToShortDateString(), Field<ToolStripStatusLabel>(main, "sslMRD").Text);
                Assert.Contains("Platinum", main.Text);
                // The "+" page and one blank chart tab.
                Assert.Equal(2, Field<XtraTabControl>(main, "xtcMainTabs").TabPages.Count);
                main.Close();
            }
        }

        [Fact]
        public void MigrateRenamesTheOldOptionsFileAndItsName()
        {
            // Works on the real common application data folder, so any existing new-format file is
            // read first and written back in the finally block.
            string folder = AssemblyHelpers.GetCommonApplicationDataDirectory();
            Directory.CreateDirectory(folder);
            string oldFile = Path.Combine(folder, "NEM Review v6.options");
            string newFile = Path.Combine(folder, "NEM-Review.options");
            string kept = File.Exists(newFile) ? File.ReadAllText(newFile) : null;
            try
            {
                File.Delete(newFile);
                File.WriteAllText(oldFile, "<OptionsCollection><OptionsName>NEM Review v6</OptionsName></OptionsCollection>");

                // Migrate is private and static, so it is invoked by reflection with no arguments;
                // the asserts show it both removes the old file and rewrites the OptionsName
                // element inside the new one.
                typeof(Program).GetMethod("Migrate", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);

                Assert.False(File.Exists(oldFile));
                Assert.Equal("<OptionsCollection><OptionsName>NEM-Review</OptionsName></OptionsCollection>", File.ReadAllText(newFile));
            }
            finally
            {
                // Deletes the migrated file, then writes back the original content only if there
                // was one, leaving no file when none existed.
                File.Delete(newFile);
                if (kept != null)
                    File.WriteAllText(newFile, kept);
            }
        }
    }
}
