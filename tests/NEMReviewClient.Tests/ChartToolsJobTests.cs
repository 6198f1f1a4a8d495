/*
 * Builds a two-series trending chart over the last three calendar days at half-hour resolution,
 * shows it on an analysis tab and drives the tab's private handlers through reflection. The
 * helpers find private fields and methods by walking up base types, pump the window message loop
 * while tasks run, and answer modal windows from a timer so that calls which block on a dialog can
 * return. Built items are added to the shared current project. Tests that need a whole main window
 * first clear the project's static delegate fields and close the project. Tests that write options
 * swap in a temporary options collection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraTab;
using lornelix.Utilities.Options;
using NEM_Review_Client.Controls;
using NEM_Review_Client.DataAccess;
using NEM_Review_Client.Forms;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRUtilities;
using NEM_Review_Client.Workbook;
using NEM_Review_Client.Workbook.GeneratorOutages;
using NEM_Review_Client.Workbook.TrendingGraph;
using Steema.TeeChart;
using Xunit;

namespace NEMReviewClient.Tests
{
    /// <summary>
    /// The chart tools (CSV export, clipboard, printing, the advanced editor) and the managing of
    /// tabs, the Window menu and the toolbar, on trending charts of two series.
    /// </summary>
    [Collection("Web database")]
    public class ChartToolsJobTests
    {
        /// <summary>
        /// Only non-public instance members are looked up, so a public field or method of the same
        /// name is not found.
        /// </summary>
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static Type Declaring(object owner, Func<Type, bool> declares)
        {
            // Starts at the runtime type, because designer fields are declared on the concrete
            // control class or one of its bases.
            Type type = owner.GetType();
            // If no type in the chain matches, type becomes null and the next test of the
            // predicate throws rather than returning.
            while (!declares(type))
                type = type.BaseType;
            return type;
        }

        /// <summary>
        /// The lookup is done twice: once to find the declaring type and once to read the field
        /// there. The cast throws if the value is not a T.
        /// </summary>
        private static T Field<T>(object owner, string name) => (T)Declaring(owner, t => t.GetField(name, Private) != null).GetField(name, Private).GetValue(owner);

        /// <summary>
        /// GetMethod with a name alone throws AmbiguousMatchException when the declaring type
        /// overloads it. The args array must match the handler's parameters, for example (null,
        /// EventArgs.Empty).
        /// </summary>
        private static object Call(object owner, string name, params object[] args) => Declaring(owner, t => t.GetMethod(name, Private) != null).GetMethod(name, Private).Invoke(owner, args);

        /// <summary>
        /// Waits as the program's message loop would, running what the task hands back to the
        /// window thread.
        /// </summary>
        private static void Pump(Task task)
        {
            // DoEvents runs the queued messages, including continuations posted back to this
            // thread. Blocking with Wait would stop those continuations from running.
            while (!task.IsCompleted)
                Application.DoEvents();
            // GetResult rethrows the task's own exception rather than an AggregateException, so a
            // failed build fails the test with its real error.
            task.GetAwaiter().GetResult();
        }

        private static T Pump<T>(Task<T> task)
        {
            Pump((Task)task);
            // The task has already completed, so Result returns at once.
            return task.Result;
        }

        /// <summary>
        /// A new main window over an empty project. The windows of earlier tests leave the
        /// project's static events first, as the program has only the one window.
        /// </summary>
        private static NEM_Review MainWindow()
        {
            // Nulls every non-public static delegate field of Project, which includes event
            // backing fields. Handlers of windows disposed by earlier tests are then no longer
            // called.
            foreach (FieldInfo field in typeof(Project).GetFields(BindingFlags.Static | BindingFlags.NonPublic).Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType)))
                field.SetValue(null, null);
            // The project is closed before start data is loaded and the window is built, so the
            // new window starts on an empty project.
            Project.CloseProject();
            Loading.LoadStartData();
            return new NEM_Review();
        }

        private static ResearchItem BuiltItem(Color first, Color second)
        {
            // Two days back to today inclusive gives three days. At half-hour resolution that is
            // 144 rows, which the export test counts.
            var builder = new TrendingGraphBuilder { Name = "Prices", StartDate = DateTime.Today.AddDays(-2), EndDate = DateTime.Today, Resolution = Resolution.TradingPeriod, Aggregation = Aggregation.RawData };
            // The region and the unit are chosen by their display text, and First throws if the
            // loaded entities hold no such name.
            builder.SeriesBuilders.Add(new TrendingSeriesBuilder(builder) { DataSet = NRDataSet.RegionPoolPrice, DefiningObjects = DatabaseEntityLoader.GetRegionIdentifiers().First(r => r.ToString() == "NSW1"), Color = first });
            builder.SeriesBuilders.Add(new TrendingSeriesBuilder(builder) { DataSet = NRDataSet.GeneratorOutput, DefiningObjects = DatabaseEntityLoader.GetUnitsEntities().First(u => u.ToString() == "ALPHA1"), Color = second });
            // The graph is built and awaited before the item reaches any tab, so tabs show an
            // existing result.
            var item = new ResearchItem(builder) { Result = Pump(builder.CreateGraph()) };
            // Adding the item to the shared project lets saving, hiding and closing see it;
            // nothing here removes it again.
            Project.CurrentProject.AddResearchItem(item);
            return item;
        }

        /// <summary>
        /// The item as a workbook gives it back: saved, then loaded and built again.
        /// </summary>
        private static ResearchItem Reloaded(ResearchItem item) => Pump(ResearchItem.Load(item.Save(new XmlDocument()), Project.SaveFileVersion6_3_150));

        /// <summary>
        /// The chart control sits two private fields deep: the tab's graph control, then its chart.
        /// </summary>
        private static TChart Chart(AnalysisTab tab) => Field<TChart>(Field<GraphControl>(tab, "graphControl"), "_teeChart");

        private static AnalysisTab ChartTab(ResearchItem item, XtraTabControl tabs = null)
        {
            var tab = new AnalysisTab();
            // The page is added before the item is set, so Close and Hide act on a tab that is
            // really in a tab control; without one the tab stands alone.
            tabs?.TabPages.Add(tab);
            tab.SetResearchItem(item, GraphView.Chart);
            return tab;
        }

        /// <summary>
        /// Runs an action while a timer hands each modal window it opens to answer.
        /// </summary>
        private static void Answering(Action<Form> answer, Action action)
        {
            // A Windows Forms timer ticks on the message loop, which a modal dialog keeps running,
            // so ticks arrive while the action is blocked in ShowDialog.
            using (var timer = new Timer { Interval = 100 })
            {
                // ToList copies the forms first because answering closes them while OpenForms is
                // being read. A form still open is handed to answer again 100 ms later.
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(answer);
                timer.Start();
                // The timer is disposed as soon as the action returns, so dialogs opened
                // afterwards go unanswered.
                action();
            }
        }

        /// <summary>
        /// Mnemonic ampersands are stripped, so "&amp;OK" matches "OK". Only buttons placed
        /// directly on the form are searched, and First throws if none matches.
        /// </summary>
        private static void Press(Form form, string button) => form.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();

        /// <summary>
        /// Runs an action on a throwaway options file, so the shared one is left alone.
        /// </summary>
        private static void WithOwnOptions(Action action)
        {
            CommonProperties properties = CommonProperties.GetInstance();
            OptionsCollection kept = properties.Options;
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // The options live in a new folder under the temp path, named by a fresh GUID so runs
            // do not collide.
            properties.Options = new OptionsCollection(folder, "Test");
            try
            {
                action();
            }
            finally
            {
                // The finally block restores the shared options even when the action or an
                // assertion throws.
                properties.Options = kept;
                // The folder is deleted only if the options collection actually created it.
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Drives a document's print events as a print controller does, one bitmap a page; Mono's
        /// PreviewPrintController refuses to start without an installed printer.
        /// </summary>
        private static List<Bitmap> PrintPages(PrintDocument document)
        {
            var pages = new List<Bitmap>();
            var print = new PrintEventArgs();
            // The protected event methods are called in print order: begin, then for each page a
            // settings query and the page itself, then end.
            Call(document, "OnBeginPrint", print);
            PrintPageEventArgs page;
            do
            {
                Call(document, "OnQueryPageSettings", new QueryPageSettingsEventArgs(null));
                // Each page is a new 850 by 1100 bitmap. Inset by 50 on each side, this leaves 750
                // by 1000 margin bounds for the chart.
                var bitmap = new Bitmap(850, 1100);
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    page = new PrintPageEventArgs(graphics, new Rectangle(50, 50, 750, 1000), new Rectangle(0, 0, 850, 1100), null);
                    Call(document, "OnPrintPage", page);
                }
                pages.Add(bitmap);
            } while (page.HasMorePages);
            Call(document, "OnEndPrint", print);
            return pages;
        }

        private static int Pixels(Bitmap bitmap, Func<Color, bool> match)
        {
            // Samples every second pixel in each direction, a quarter of the image. For 850 by
            // 1100 that is 425 × 550 = 233,750 pixels tested.
            return Enumerable.Range(0, bitmap.Width / 2).Sum(x => Enumerable.Range(0, bitmap.Height / 2).Count(y => match(bitmap.GetPixel(2 * x, 2 * y))));
        }

        /// <summary>
        /// Filter index 1 is the row-per-interval layout and 2 the row-per-day-and-series layout.
        /// </summary>
        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        public void ExportWritesTheChartsDataInTheChosenFormat(int filterIndex)
        {
            ResearchItem item = BuiltItem(Color.Red, Color.Green);
            AnalysisTab tab = ChartTab(item);
            string file = Path.GetTempFileName();
            var dialog = Field<SaveFileDialog>(tab, "sfdExportLocation");
            dialog.FileName = file;
            dialog.FilterIndex = filterIndex;

            // The handler is called with a null sender, and the export goes to the name already
            // set on the dialog.
            Call(tab, "ExportCSV", null, EventArgs.Empty);

            string[] lines = File.ReadAllLines(file);
            File.Delete(file);
            DataTable table = item.Result.DataTable;
            Func<int, int, string> value = (row, column) => table.Rows[row][column].ToString();
            if (filterIndex == 1)
            {
                Assert.Equal(string.Join(",", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)), lines[0]);
                // One header line plus 144 half-hour rows, three days of 48.
                Assert.Equal(1 + 144, lines.Length);
                Assert.Equal(new[] { value(5, 1), value(5, 2) }, lines[6].Split(',').Skip(1));
            }
            else
            {
                // One row a day and series, its 48 half hours from 0:30 to 24:00.
                string[] header = lines[0].Split(',');
                Assert.Equal(new[] { "Date", "DataSeries", "0:30", "1:00" }, header.Take(4));
                // The header has 2 + 48 = 50 fields, so skipping 48 leaves the last two times.
                Assert.Equal(new[] { "23:30", "24:00" }, header.Skip(48));
                // Three days of two series each, plus the header.
                Assert.Equal(1 + 3 * 2, lines.Length);
                string[] secondDayOutput = lines[4].Split(',');
                Assert.Equal(table.Columns[2].ColumnName, secondDayOutput[1]);
                Assert.Equal(Enumerable.Range(48, 48).Select(r => value(r, 2)), secondDayOutput.Skip(2));
            }
        }

        /// <summary>
        /// A file that another program holds open is not written: the user is told, and the
        /// waiting box closes.
        /// </summary>
        [Fact]
        public void ExportToALockedFileSaysSoAndClosesTheWaitingBox()
        {
            using (NEM_Review main = MainWindow())
            using (var locked = new FileStream(Path.GetTempFileName(), FileMode.Open, FileAccess.ReadWrite, FileShare.None, 4096, FileOptions.DeleteOnClose))
            {
                // The window is shown so the tab and its message box have a live owner.
                main.Show();
                var tab = (AnalysisTab)Call(main, "addTab");
                tab.SetResearchItem(BuiltItem(Color.Red, Color.Green), GraphView.Chart);
                var dialog = Field<SaveFileDialog>(tab, "sfdExportLocation");
                dialog.FileName = locked.Name;
                dialog.FilterIndex = 1;
                var shown = new List<string>();

                // Each modal window opened during the export has its message text recorded, then
                // it is closed.
                Answering(f => { shown.Add(Field<string>(f, "msgbox_text")); f.Close(); }, () => Call(tab, "ExportCSV", null, EventArgs.Empty));

                Assert.Single(shown);
                // The waiting control must be hidden again after the failure, not left showing.
                Assert.False(Field<Control>(tab, "wWorking").Visible);
            }
        }

        [Fact]
        public void CopyChartAsImagePutsTheChartOnTheClipboard()
        {
            AnalysisTab tab = ChartTab(BuiltItem(Color.Red, Color.Green));
            // Text is put on the clipboard first, so ContainsImage is true only if the copy
            // replaced it.
            Clipboard.SetText("nothing yet");

            Answering(f => f.Close(), () => Call(tab, "cntxChartCopy_Click", null, EventArgs.Empty));

            Assert.True(Clipboard.ContainsImage());
        }

        [Fact]
        public void PrintingTheWorkbookGivesEachChartItsOwnPage()
        {
            using (NEM_Review main = MainWindow())
            {
                ((AnalysisTab)Call(main, "addTab")).SetResearchItem(BuiltItem(Color.Red, Color.Red), GraphView.Chart);
                ((AnalysisTab)Call(main, "addTab")).SetResearchItem(BuiltItem(Color.Blue, Color.Blue), GraphView.Chart);

                List<Bitmap> pages = PrintPages((PrintDocument)Call(main, "GetPrintDocument"));

                // A strong red or blue, with both other channels low, is needed to count a pixel,
                // so grey axes and text are not counted.
                Func<Color, bool> reddish = c => c.R > 180 && c.G < 90 && c.B < 90, bluish = c => c.B > 180 && c.R < 90 && c.G < 90;
                Assert.Equal(2, pages.Count);
                // More than 100 sampled pixels of its own colour and none of the other chart's
                // show that each page carries one whole chart.
                Assert.True(Pixels(pages[0], reddish) > 100 && Pixels(pages[0], bluish) == 0);
                Assert.True(Pixels(pages[1], bluish) > 100 && Pixels(pages[1], reddish) == 0);
            }
        }

        [Fact]
        public void AdvancedEditorFormattingIsSavedAndAppliedOnLoad()
        {
            ResearchItem item = BuiltItem(Color.Red, Color.Green);
            AnalysisTab tab = ChartTab(item);

            // The change a user makes in the editor's grid, then the editor is closed.
            Answering(editor => { Chart(tab).Walls.Color = Color.LightYellow; editor.Close(); }, tab.ShowTChartEditor);
            // The reload goes through save and load, so the formatting must come from the saved
            // item and not from the open chart.
            AnalysisTab loadedTab = ChartTab(Reloaded(item));

            // ARGB values are compared because Color equality also compares the colour's name, and
            // a loaded colour is not a named one.
            Assert.Equal(Color.LightYellow.ToArgb(), Chart(loadedTab).Walls.Color.ToArgb());
        }

        /// <summary>
        /// A chart's tab, and a unit availability tab, which has no designer.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void RenamedTabKeepsItsNameWhenTheWorkbookIsSaved(bool availability)
        {
            ResearchItem item;
            // The availability case builds a generator graph whose item has SaveThis false.
            if (!availability)
            {
                item = BuiltItem(Color.Red, Color.Green);
            }
            else
            {
                var builder = new GeneratorGraphBuilder { Name = "Availability" };
                var series = new GeneratorSeriesBuilder(builder) { DefiningObjects = DatabaseEntityLoader.GetUnitsEntities().First(u => u.ToString() == "ALPHA1") };
                builder.SeriesBuilders.Add(series);
                // The unit is added as an entity of the series as well as being its defining
                // object.
                series.AddDatabaseEntity(series.DefiningObjects);
                item = new ResearchItem(builder) { Result = Pump(builder.CreateGraph()), SaveThis = false };
                Project.CurrentProject.AddResearchItem(item);
            }
            AnalysisTab tab = ChartTab(item);
            string file = Path.GetTempFileName();

            // The rename dialog's title box is filled and OK pressed while RenameTab waits on it.
            Answering(rename => { rename.Controls.Find("tbTitle", true)[0].Text = "Renamed"; Press(rename, "OK"); }, tab.RenameTab);
            // The save runs on throwaway options, so anything saving writes to the options stays
            // out of the shared file.
            WithOwnOptions(() => Project.CurrentProject.SaveAs(file));
            File.Delete(file);

            // The tab caption, its Window menu item and the builder's name must all carry the new
            // name after the save.
            Assert.Equal("Renamed", tab.Text);
            Assert.Equal("Renamed", tab.MenuItem.Text);
            Assert.Equal("Renamed", item.Request.Name);
        }

        [Fact]
        public void CopiedTabHoldsAnEqualBuilderAndItsChart()
        {
            using (NEM_Review main = MainWindow())
            {
                var tabs = Field<XtraTabControl>(main, "xtcMainTabs");
                var tab = (AnalysisTab)Call(main, "addTab");
                ResearchItem item = BuiltItem(Color.Red, Color.Green);
                tab.SetResearchItem(item, GraphView.Chart);

                // CopyTab returns a task, and the copy is built while messages are pumped.
                Pump(tab.CopyTab());

                // The original occupies page 0, so the copy is expected at page 1.
                var copy = (AnalysisTab)tabs.TabPages[1];
                var copied = Field<ResearchItem>(copy, "_ResearchItem");
                Assert.NotSame(item, copied);
                // Equal saved XML shows that the copied builder matches in every saved setting
                // while being a separate object.
                Assert.Equal(item.Request.Save(new XmlDocument()).OuterXml, copied.Request.Save(new XmlDocument()).OuterXml);
                // The copy arrives with its chart already built, both series included.
                Assert.Equal(2, copied.Result.GetAllSeries().Count);
            }
        }

        [Theory]
        [InlineData(CloseTabBehavior.HideAll, false, null, "hidden")]
        [InlineData(CloseTabBehavior.RemoveAll, true, null, "removed")]
        [InlineData(CloseTabBehavior.HideSavedRemoveNew, true, null, "hidden")]
        [InlineData(CloseTabBehavior.HideSavedRemoveNew, false, null, "removed")]
        [InlineData(CloseTabBehavior.AlwaysAsk, false, "No", "hidden")]
        [InlineData(CloseTabBehavior.AlwaysAsk, false, "Yes", "removed")]
        [InlineData(CloseTabBehavior.AlwaysAsk, false, "Cancel", "kept")]
        public void ClosingATabFollowsTheTabCloseAction(CloseTabBehavior action, bool saved, string answer, string outcome)
        {
            // Each row gives the close action, whether the item came from a workbook, the button
            // pressed if asked, and the expected outcome.
            ResearchItem item = BuiltItem(Color.Red, Color.Green);
            if (saved)
            {
                // A tab read from a workbook counts as saved before.
                Project.CurrentProject.RemoveResearchItem(item);
                // The item is taken out of the project and replaced by its reloaded form, which
                // counts as saved.
                item = Reloaded(item);
                Project.CurrentProject.AddResearchItem(item);
            }
            var tabs = new XtraTabControl();
            AnalysisTab tab = ChartTab(item, tabs);

            WithOwnOptions(() =>
            {
                CommonProperties.GetInstance().TabCloseAction = action;
                // The answer is pressed only when a question appears, which is in the AlwaysAsk
                // rows.
                Answering(ask => Press(ask, answer), () => tab.Close());
            });

            // The outcomes map as follows: kept leaves the page in place, hidden sets Hidden, and
            // removed takes the item out of the project and disposes the tab.
            Assert.Equal(outcome == "kept", tabs.TabPages.Cast<XtraTabPage>().Contains(tab));
            Assert.Equal(outcome == "hidden", item.Hidden);
            Assert.Equal(outcome != "removed", Project.CurrentProject.ResearchItems.Contains(item));
            Assert.Equal(outcome == "removed", tab.IsDisposed);
        }

        [Fact]
        public void HiddenTabStaysHiddenAfterSaveAndLoad()
        {
            ResearchItem item = BuiltItem(Color.Red, Color.Green);
            AnalysisTab tab = ChartTab(item, new XtraTabControl());
            // Hiding goes through the tab's menu handler, as a user would.
            Call(tab, "tsmiHide_Click", null, EventArgs.Empty);

            ResearchItem loaded = Reloaded(item);
            var tabs = new XtraTabControl();
            // The loaded item is shown through a tab control, so a hidden tab can be seen not to
            // be added.
            AnalysisTab loadedTab = ChartTab(loaded, tabs);

            Assert.True(loaded.Hidden);
            Assert.DoesNotContain(loadedTab, tabs.TabPages.Cast<XtraTabPage>());
            // The Window menu entry of a hidden tab is unchecked.
            Assert.False(loadedTab.MenuItem.Checked);
        }

        [Fact]
        public void MainToolbarFollowsItsMenuItemAndIsKeptInTheOptions()
        {
            using (NEM_Review main = MainWindow())
            {
                // A ToolStrip reports Visible as false while its form is hidden, so the window is
                // shown and its messages run first.
                main.Show();
                Application.DoEvents();
                var item = Field<ToolStripMenuItem>(main, "tsmiMainToolbar");
                WithOwnOptions(() =>
                {
                    // The expected state is the opposite of the menu item's current check.
                    bool shown = !item.Checked;
                    item.PerformClick();

                    Assert.Equal(shown, Field<ToolStrip>(main, "tsMainTools").Visible);
                    // The choice is stored in the options under ShowToolBar, which here are the
                    // throwaway ones.
                    Assert.Equal(shown, CommonProperties.GetInstance().Options.GetOption("ShowToolBar"));
                });
                main.Close();
            }
        }
    }
}
