/*
 * Exercises workbook handling through the real main window: saving and reopening charts, the save
 * prompt on close, stale recent-file entries, command-line export and loading older save formats.
 * Each instance swaps in a fresh options collection rooted in a temporary folder, closes any
 * project, clears Project's static event handlers and loads start data; Dispose restores the
 * options and deletes the folder. Async tests run through OnThisThread, which installs a WinForms
 * synchronization context and pumps messages until the task ends. Answering clicks buttons on
 * modal dialogs from a timer so that prompts do not block the test.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraTab;
using lornelix.Utilities.Options;
using NEM_Review_Client;
using NEM_Review_Client.Controls;
using NEM_Review_Client.DataAccess;
using NEM_Review_Client.Forms;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRUtilities;
using NEM_Review_Client.Workbook;
using NEM_Review_Client.Workbook.DistributionGraph;
using NEM_Review_Client.Workbook.TrendingGraph;
using Xunit;

namespace NEMReviewClient.Tests
{
    /// <summary>
    /// Workbooks (save, open, close, recent files, older files) and the command line, through the
    /// main window, on a throwaway options file that keeps the test server's address.
    /// </summary>
    [Collection("Web database")]
    public class WorkbookJobTests : IDisposable
    {
        /// <summary>
        /// Captured when the instance is created so that Dispose can put back the shared options
        /// collection that the constructor replaces.
        /// </summary>
        private readonly OptionsCollection _keptOptions = CommonProperties.GetInstance().Options;
        /// <summary>
        /// Each test instance gets its own GUID-named folder, so saved workbooks and options stay
        /// apart between tests.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public WorkbookJobTests()
        {
            // The web database address is read before the options are replaced and set again
            // afterwards, so the new options keep the same address.
            string url = CommonProperties.GetInstance().NrWebDBUrl;
            CommonProperties.GetInstance().Options = new OptionsCollection(_folder, "Test");
            CommonProperties.GetInstance().NrWebDBUrl = url;
            Directory.CreateDirectory(_folder);
            // Any open project is closed and stale event handlers are dropped before
            // LoadStartData, so each test starts with no workbook and no listeners left over from
            // earlier windows.
            Project.CloseProject();
            ForgetClosedWindows();
            Loading.LoadStartData();
        }

        public void Dispose()
        {
            // Undoes the constructor: the shared options go back, the temporary folder and
            // everything saved in it is removed, and the project and event handlers are cleared
            // again for the next test.
            CommonProperties.GetInstance().Options = _keptOptions;
            Directory.Delete(_folder, true);
            Project.CloseProject();
            ForgetClosedWindows();
        }

        /// <summary>
        /// The program has one main window a process, listening to Project's static events for
        /// good; the disposed windows of other tests must not hear these tests' workbooks.
        /// </summary>
        private static void ForgetClosedWindows()
        {
            // Each named static field of Project is set to null through reflection, which removes
            // every subscriber of the event backed by that field. If a field is missing under that
            // name, GetField returns null and the SetValue call throws.
            foreach (string name in new[] { "ProjectLoading", "ResearchItemLoaded", "ProjectLoaded", "ResearchCopied", "ResearchAddedOutsideMainForm" })
                typeof(Project).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        }

        private string File_(string name) => Path.Combine(_folder, name);

        /// <summary>
        /// Reads a private instance field by name, such as the main tab control. The cast throws if
        /// the field holds another type.
        /// </summary>
        private static T Field<T>(object owner, string name)
            => (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        /// <summary>
        /// Runs an action while a timer presses a button on each modal window it opens.
        /// </summary>
        private static void Answering(string button, Action action)
        {
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                // On each tick, every open modal form has its first button clicked whose text,
                // with ampersands removed, equals the label, so "Cancel" matches "&Cancel". First
                // throws inside the tick if a modal form has no such button. A WinForms timer only
                // fires while this thread pumps messages, for example inside a dialog's own loop.
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()
                    .ForEach(f => f.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick());
                timer.Start();
                action();
            }
        }

        /// <summary>
        /// Runs a test on this thread as the program's window loop would: under Mono every WinForms
        /// synchronization context posts through one control, made on the first thread that used
        /// one, and the tests run on several threads.
        /// </summary>
        private static void OnThisThread(Func<Task> test)
        {
            // Under Mono this static field exists, and its marshalling control is swapped for one
            // made here on the current thread. On a runtime without the field, marshal is null and
            // the null-conditional calls skip the swap.
            FieldInfo marshal = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic);
            object keptControl = marshal?.GetValue(null);
            SynchronizationContext keptContext = SynchronizationContext.Current;
            var control = new Control();
            // CreateControl gives the control its handle on this thread, so that work posted
            // through it runs here.
            control.CreateControl();
            marshal?.SetValue(null, control);
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                // With this context current, awaits inside the test resume through the message
                // queue that PumpUntil drains. GetResult then rethrows the test's own exception
                // rather than wrapping it in an AggregateException.
                Task task = test();
                PumpUntil(() => task.IsCompleted);
                task.GetAwaiter().GetResult();
            }
            finally
            {
                // The earlier context and control are restored in finally, so later tests on this
                // thread are unaffected even when a test fails.
                SynchronizationContext.SetSynchronizationContext(keptContext);
                marshal?.SetValue(null, keptControl);
                control.Dispose();
            }
        }

        private static void PumpUntil(Func<bool> done)
        {
            // Polls at most 600 times with a 50 ms sleep, which is about 30 seconds plus the time
            // taken by DoEvents. On timeout it returns without error, leaving the caller to find
            // the condition unmet.
            for (int i = 0; i < 600 && !done(); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
        }

        private static async Task<ResearchItem> Chart(GraphBuilder builder)
        {
            // The graph is built from the server before the item is made, so the item carries both
            // its request and its result.
            return new ResearchItem(builder) { Result = await builder.CreateGraph() };
        }

        private static TrendingGraphBuilder PriceAndOutput()
        {
            // A daily mean trend from three days ago to today, with NSW1 pool price in red and
            // ALPHA1 output in green. The named region and unit must exist in the database, or
            // First throws.
            var builder = new TrendingGraphBuilder { Name = "Price and output", StartDate = DateTime.Today.AddDays(-3), EndDate = DateTime.Today, Resolution = Resolution.Day, Aggregation = Aggregation.Mean };
            builder.SeriesBuilders.Add(new TrendingSeriesBuilder(builder) { DataSet = NRDataSet.RegionPoolPrice, DefiningObjects = DatabaseEntityLoader.GetRegionIdentifiers().First(r => r.ToString() == "NSW1"), Color = Color.Red });
            builder.SeriesBuilders.Add(new TrendingSeriesBuilder(builder) { DataSet = NRDataSet.GeneratorOutput, DefiningObjects = DatabaseEntityLoader.GetUnitsEntities().First(u => u.ToString() == "ALPHA1"), Color = Color.Green });
            return builder;
        }

        /// <summary>
        /// Fingerprints an item: builder type, name, and each series' data set, object and ARGB
        /// color, followed by the row count of each result series. Two items give equal strings
        /// when their charts were defined and filled alike.
        /// </summary>
        private static string Describe(ResearchItem item)
            => item.Request.GetType().Name + ":" + item.Request.Name + ":" + string.Join(",", item.Request.SeriesBuilders.Select(s => s.DataSet + " " + s.DefiningObjects + " " + s.Color.ToArgb()))
               + " -> " + string.Join(",", item.Result.GetAllSeries().Select(s => s.SeriesData.Rows.Count));

        [Fact]
        public void TwoChartsAreSavedAndOpenedBackIntoTabsRebuiltFromTheServer() => OnThisThread(async () =>
        {
            // A second kind of chart, a VIC1 price distribution over a static two-day range, so
            // both builder types go through save and load.
            var distribution = new DistributionGraphBuilder { Name = "VIC spread", NumberOfBandsOrBandSize = 5, DateRangeType = DateRangeType.Static, StartDate = DateTime.Today.AddDays(-2), EndDate = DateTime.Today };
            distribution.SeriesBuilders.Add(new DistributionSeriesBuilder(distribution) { DataSet = NRDataSet.RegionPoolPrice, DefiningObjects = DatabaseEntityLoader.GetRegionIdentifiers().First(r => r.ToString() == "VIC1"), Color = Color.Blue });
            ResearchItem[] charts = { await Chart(PriceAndOutput()), await Chart(distribution) };
            using (var main = new NEM_Review())
            {
                main.Show();
                foreach (ResearchItem chart in charts)
                    Project.CurrentProject.AddResearchItemOutSideMainForm(chart, GraphView.Chart);
                Project.CurrentProject.SaveAs(File_("two.nrf"));
                // No Answering timer runs here, so the SaveAs just made must leave nothing for
                // CloseFile to prompt about.
                Assert.True(main.CloseFile());

                // Reopening fetches each chart's data again. The row counts in Describe therefore
                // show that the rebuilt results match the originals, and the tabs come back named
                // and ordered as saved. The file also becomes the newest recent-file entry.
                await Project.LoadProject(File_("two.nrf"));

                Assert.Equal(charts.Select(Describe), Project.CurrentProject.ResearchItems.Select(Describe));
                Assert.Equal(new[] { "Price and output", "VIC spread" }, Field<XtraTabControl>(main, "xtcMainTabs").TabPages.OfType<AnalysisTab>().Select(t => t.Text));
                Assert.Equal(File_("two.nrf"), CommonProperties.GetInstance().MostRecentFiles.Last());
            }
        });

        /// <summary>
        /// Yes saves the new item and closes the project. No closes without saving it. Cancel
        /// leaves the project open and the file as SaveAs wrote it, with no items.
        /// </summary>
        [Theory]
        [InlineData("Yes", true, 1)]
        [InlineData("No", true, 0)]
        [InlineData("Cancel", false, 0)]
        public void CloseFileAsksToSaveUnsavedWork(string answer, bool closed, int itemsSaved)
        {
            using (var main = new NEM_Review())
            {
                main.Show();
                Project.CurrentProject.SaveAs(File_("prompt.nrf"));
                // The item is added after SaveAs, so the workbook holds unsaved work while the
                // file on disk has no ResearchItem yet.
                Project.CurrentProject.AddResearchItem(new ResearchItem(PriceAndOutput()));

                bool result = false;
                Answering(answer, () => result = main.CloseFile());

                Assert.Equal(closed, result);
                Assert.Equal(!closed, Project.ProjectActive);
                var saved = new XmlDocument();
                saved.Load(File_("prompt.nrf"));
                // Counting ResearchItem elements in the file on disk shows whether the answer led
                // to a save.
                Assert.Equal(itemsSaved, saved.GetElementsByTagName("ResearchItem").Count);
            }
        }

        [Fact]
        public void ARecentFileThatIsGoneIsOfferedForRemoval()
        {
            // The recent-file entry names a file that is never created in the temporary folder.
            CommonProperties.GetInstance().AddMrf(File_("gone.nrf"));
            using (var main = new NEM_Review())
            {
                // The private click handler is called directly with a menu item whose Tag holds
                // the path. After Yes is answered, the list is expected to be empty, since the
                // options are new for this test.
                MethodInfo click = typeof(NEM_Review).GetMethod("recentFile_Click", BindingFlags.Instance | BindingFlags.NonPublic);
                Answering("Yes", () => click.Invoke(main, new object[] { new ToolStripMenuItem { Tag = File_("gone.nrf") }, EventArgs.Empty }));
            }
            Assert.Empty(CommonProperties.GetInstance().MostRecentFiles);
        }

        [Theory]
        [InlineData("out.csv")]
        [InlineData("out.indicator")]
        public void CommandLineOpensTheWorkbookAndExportsTheFirstChart(string target) => OnThisThread(async () =>
        {
            // The workbook is built, saved and closed first, so the window has to open it from
            // disk.
            Project.CurrentProject.AddResearchItem(await Chart(PriceAndOutput()));
            Project.CurrentProject.SaveAs(File_("cmd.nrf"));
            Project.CloseProject();
            // As Main does for "<exe> cmd.nrf target".
            typeof(Program).GetProperty("FileToLoad").SetValue(null, File_("cmd.nrf"));
            typeof(Program).GetProperty("FileToExportTo").SetValue(null, File_(target));
            try
            {
                using (var main = new NEM_Review())
                {
                    main.Show();
                    // Showing the window starts the load and the export. The test waits up to
                    // about 30 seconds for the target file, then pumps once more before the window
                    // is disposed.
                    PumpUntil(() => File.Exists(File_(target)));
                    Application.DoEvents();
                }
            }
            finally
            {
                // Cleared in finally, so later windows in the same process do not repeat the
                // command-line load and export.
                typeof(Program).GetProperty("FileToLoad").SetValue(null, null);
                typeof(Program).GetProperty("FileToExportTo").SetValue(null, null);
            }

            string[] lines = File.ReadAllLines(File_(target));
            // The .indicator target is expected to be an empty file. The CSV has a header of
            // SettlementDate plus one column per series, then one line for each row of the first
            // chart's data table.
            if (target.EndsWith(".indicator"))
            {
                Assert.Empty(lines);
            }
            else
            {
                Assert.Equal("SettlementDate,NSW1: Pool Price,ALPHA1: Target Generation (As Generated)", lines[0]);
                Assert.Equal(Project.CurrentProject.ResearchItems[0].Result.DataTable.Rows.Count, lines.Length - 1);
            }
        });

        /// <summary>
        /// A file of version 2.2 (old type names, numbers for data sets, a rolling range, a unit by
        /// an old id, series builders with their Type) and one of the current version shaped as
        /// the format notes give it (series elements named freely, without a Type). A chart of a
        /// kind that this version does not know is skipped.
        /// </summary>
        [Theory]
        [InlineData("2.2", "NEM_Review_Query.Projects.TrendingGraph.TrendingGraphBuilder", "SeriesBuilder Type=\"NEM_Review_Query.Projects.TrendingGraph.TrendingSeriesBuilder\"", "21", "1", "Rolling=\"True\" RollingTime=\"3.00:00:00\"", "ALPHA1|99")]
        [InlineData("6.3.150", "NEM_Review_Client.Workbook.TrendingGraph.TrendingGraphBuilder", "Series", "RegionPoolPrice", "GeneratorOutput", "DateRangeType=\"Days\" RelativeUnits=\"4\"", "ALPHA1|1")]
        public void OlderAndSectionShapedFilesOpenWithTheirChartsRebuilt(string version, string builderType, string series, string price, string output, string range, string unit) => OnThisThread(async () =>
        {
            // StartDate and EndDate are default DateTime values written in DateTime's string form.
            // The expected row counts therefore rest on the rolling or relative range in each
            // case.
            string dates = "StartDate=\"" + new DateTime() + "\" EndDate=\"" + new DateTime() + "\" StartTime=\"" + new DateTime(2000, 1, 1, 0, 30, 0) + "\" EndTime=\"" + new DateTime(2000, 1, 2) + "\" " + range
                + " DaysMask=\"127\" MonthsMask=\"4095\" PublicHolidayTreatment=\"0\" Resolution=\"0\" NegateMasks=\"False\"";
            string seriesAttributes = "Name=\"\" Aggregation=\"0\" GraphType=\"0\" UseDefaultAggregation=\"True\" " + dates;
            // Each file holds one trend chart with a price series and an output series, then a
            // second item whose builder type the program does not know.
            File.WriteAllText(File_("old.nrf"), $"<NEMReviewSaveFile SaveVersion=\"{version}\" ProgramModel=\"Gold\"><ResearchItem Hidden=\"False\">"
                + $"<GraphBuilder Type=\"{builderType}\" Name=\"Old\" Aggregation=\"0\" {dates}>"
                + $"<{series} {seriesAttributes} Color=\"-65536\" DataSet=\"{price}\" DatabaseObject=\"{{Region|NSW1|1}}\" Stack=\"1\" />"
                + $"<{series} {seriesAttributes} Color=\"-16744448\" DataSet=\"{output}\" DatabaseObject=\"{{GeneratorUnit|{unit}}}\" Stack=\"2\" />"
                + "</GraphBuilder><FormattingInfo info=\"No Formatting\" /></ResearchItem>"
                + "<ResearchItem Hidden=\"False\"><GraphBuilder Type=\"NEM_Review_Client.Workbook.LaterGraphBuilder\" Name=\"Later\" /></ResearchItem></NEMReviewSaveFile>");

            Task load = null;
            // Loading starts under Answering, which clicks OK on any modal window shown while the
            // load begins; the load task is then awaited.
            Answering("OK", () => load = Project.LoadProject(File_("old.nrf")));
            await load;

            // Only the trend chart is kept; the item with the unknown builder type is dropped.
            ResearchItem item = Assert.Single(Project.CurrentProject.ResearchItems);
            Assert.IsType<TrendingGraphBuilder>(item.Request);
            // Both the 2.2 rolling time of three days and the current file's four relative days
            // come out as four Days.
            Assert.Equal((DateRangeType.Days, 4), (item.Request.DateRangeType, item.Request.RelativeUnits));
            Assert.Equal(new[] { NRDataSet.RegionPoolPrice, NRDataSet.GeneratorOutput }, item.Request.SeriesBuilders.Select(s => s.DataSet).ToArray());
            // The unit given by its old id in the 2.2 file, and in current form in the other file,
            // must resolve to the same primary object as ALPHA1 loaded from the database.
            Assert.Equal(DatabaseEntityLoader.GetUnitsEntities().First(u => u.ToString() == "ALPHA1").PrimaryObject, item.Request.SeriesBuilders.Last().DefiningObjects.PrimaryObject);
            // Four days at 48 half hours each gives 192 rows in every series.
            Assert.All(item.Result.GetAllSeries(), s => Assert.Equal(192, s.SeriesData.Rows.Count));
            // For the 2.2 case, this shows that opening wrote the file back in the current save
            // version.
            Assert.Contains("SaveVersion=\"6.3.150\"", File.ReadAllText(File_("old.nrf")));
        });
    }
}
