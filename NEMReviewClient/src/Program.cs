/*
 * Runs the desktop client and holds state used across it. Main sets up logging, moves and deletes
 * old settings files, and takes an optional file to load and file to export to from the command
 * line. It then shows the Loading form under a licence runner and, unless loading was aborted, the
 * main window. Any exception on that path is logged and shown in a crash dialog. The licence,
 * model and trial flag are read through GRLicence, and the model and trial flag come from
 * substrings of its product name.
 */
using System;
using System.IO;
using System.Windows.Forms;
using LorneLix;
using LorneLix.Licence;
using LorneLix.Licence.WinForms;
using NEM_Review_Client.Forms;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRUtilities;
using Serilog;

namespace NEM_Review_Client
{
    static class Program
    {
        /// <summary>
        /// Must be set through SetLicenceAccessor before Licence is read, or invoking the null
        /// delegate throws.
        /// </summary>
        private static Func<ILicence> LicenceAccessor;
        private static ILicence _lastValidLicence;

        public static void SetLicenceAccessor(Func<ILicence> licenceAccessor)
        {
            LicenceAccessor = licenceAccessor;
            GRLicence.SetLicence(licenceAccessor);
        }

        /// <summary>
        /// Returns the newest non-null licence. When the accessor returns null, the last good one
        /// is kept; before any good one it is null.
        /// </summary>
        internal static ILicence Licence
        {
            get
            {
                var changedLicence = LicenceAccessor();
                if (changedLicence != null)
                {
                    _lastValidLicence = changedLicence;
                }

                return _lastValidLicence;
            }
        }

        public static string FileToLoad { get; private set; }
        /// <summary>
        /// Set only when exactly two arguments are given. With three or more, only FileToLoad is
        /// taken.
        /// </summary>
        public static string FileToExportTo { get; private set; }

        /// <summary>
        /// Renames the old options file only when the new one is absent, so an existing new file is
        /// never replaced.
        /// </summary>
        private static void Migrate()
        {
            // Rename desktop options file if required
            var oldOptionsFile = Path.Combine(AssemblyHelpers.GetCommonApplicationDataDirectory(), "NEM Review v6.options");
            var newOptionsFile = Path.Combine(AssemblyHelpers.GetCommonApplicationDataDirectory(), "NEM-Review.options");
            try
            {
                if (!File.Exists(newOptionsFile) && File.Exists(oldOptionsFile))
                {
                    _logger.Information("Migrating old options file {OriginalFile} to {NewFile}", oldOptionsFile, newOptionsFile);
                    File.Move(oldOptionsFile, newOptionsFile);
                    // A separate try, so a failed content rewrite leaves the completed rename in
                    // place.
                    try
                    {
                        var originalContent = File.ReadAllText(newOptionsFile);
                        var updatedContent = originalContent.Replace("<OptionsName>NEM Review v6</OptionsName>", "<OptionsName>NEM-Review</OptionsName>");
                        // Writes only when the replacement changed something.
                        if (updatedContent != originalContent)
                        {
                            _logger.Information("Updating <OptionsName> in {File}", newOptionsFile);
                            File.WriteAllText(newOptionsFile, updatedContent);
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Warning(ex, "Failed to change content of options file {File}", newOptionsFile);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Warning(ex, "Failed to rename options file from {OriginalFile} to {NewFile}", oldOptionsFile, newOptionsFile);
            }

            // Delete old desktop options & messaging XML files
            var filenames = new[]
            {
                "NEM Review v6.options",
                "AutomaticMessages.xml",
                "BELRAVELMessaging_CLIENT.config.xml",
            };
            // After a rename the old options file is gone. If the rename was skipped because the
            // new file already existed, the old one is deleted here. Each failure is logged and
            // the loop goes on.
            foreach (var filename in filenames)
            {
                var filenameToDelete = Path.Combine(AssemblyHelpers.GetCommonApplicationDataDirectory(), filename);
                try
                {
                    if (File.Exists(filenameToDelete))
                    {
                        File.Delete(filenameToDelete);
                    }
                }
                catch (Exception ex)
                {
                    _logger.Warning(ex, "Failed to delete {File}", filenameToDelete);
                }
            }
        }

        /// <summary>
        /// WinForms dialogs, the clipboard and drag-and-drop need a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main(params string[] args)
        {
            using IDisposable logger = LorneLix.Desktop.Logging.SetupLogging(Application.ProductName, Application.ProductVersion, Properties.Settings.Default.CompressLogFiles);

            // The field initializer read Log.Logger before SetupLogging ran, so it is replaced
            // here with a logger tagged with this class.
            _logger = Log.ForContext(typeof(Program));
            try
            {
                Migrate();

                if (args != null && args.Length > 0)
                {
                    FileToLoad = args[0];

                    if (args.Length == 2)
                    {
                        FileToExportTo = args[1];
                    }
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // Stored in the static property and created before the runner, which takes the
                // form as its owner.
                Loading = new Loading();

                using (var licenceRunner = new LicenceRunner(Loading, true))
                {
                    Loading.LicenceRunner = licenceRunner;
                    Application.Run(Loading);

                    // Leaving here still runs the finally block and disposes the logging setup.
                    if (Loading.DialogResult == DialogResult.Abort)
                    {
                        return;
                    }

                    MainForm = new NEM_Review();

                    // Connect the licence runner to the main form.
                    licenceRunner.Owner = MainForm;

                    Application.Run(MainForm);
                }
            }
            catch (Exception ex)
            {
                // Covers everything from migration to the main form closing.
                _logger.Error(ex, "Error");
                new CrashToDesktop(ex).ShowDialog();
            }
            finally
            {
                _logger.Information("Finished");
            }
        }

        public static Loading Loading { get; set; }

        public static NEM_Review MainForm { get; set; }

        /// <summary>
        /// A trial sees one year back from now; a full licence starts at NemStart.
        /// </summary>
        public static DateTime HistoryStart => IsTrial ? DateTime.Now.AddYears(-1) : CommonProperties.GetInstance().NemStart;

        /// <summary>
        /// Substrings are tested in this order, case-sensitive, and the first match wins. A product
        /// holding both "Gold" and "Trial" is Gold with IsTrial true. A name matching none throws.
        /// </summary>
        public static global::NEM_Review_Client.NRDataTypes.Models Model
        {
            get
            {
                var productName = GRLicence.Product;
                if (productName.Contains("Gold"))
                {
                    return global::NEM_Review_Client.NRDataTypes.Models.Gold;
                }
                if (productName.Contains("Silver"))
                {
                    return global::NEM_Review_Client.NRDataTypes.Models.Silver;
                }
                if (productName.Contains("Bronze"))
                {
                    return global::NEM_Review_Client.NRDataTypes.Models.Bronze;
                }
                if (productName.Contains("Platinum"))
                {
                    return global::NEM_Review_Client.NRDataTypes.Models.Platinum;
                }

                throw new InvalidOperationException("The product does not match a model");
            }
        }

        /// <summary>
        /// Case-sensitive substring test, independent of the model checks.
        /// </summary>
        public static bool IsTrial => GRLicence.Product.Contains("Trial");

        static ILogger _logger = Log.Logger;
    }
}
