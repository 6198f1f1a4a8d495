/*
 * Drives Chronological Sub-Series tabs in the main window: the menu item opens a tab, the
 * designer's private controls are set to NSW Target Demand, and a comparison mode radio button is
 * checked. The tab is then asked to change to the chart. The Field helper walks base types and
 * takes public or non-public instance fields, throwing MissingFieldException when none matches.
 * Start data is loaded before any window or builder is made, and the two window tests close the
 * project at the end. One test instead builds a saved comparison in code and checks that the
 * designer reopens it in its mode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTab;
using NEM_Review_Client;
using NEM_Review_Client.Controls;
using NEM_Review_Client.Controls.ComparisonProject;
using NEM_Review_Client.DataAccess;
using NEM_Review_Client.Forms;
using NEM_Review_Client.NRDatabase;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.Workbook;
using NEM_Review_Client.Workbook.ComparisonGraph;
using Xunit;

namespace NEMReviewClient.Tests
{
    /// <summary>
    /// Chronological Sub-Series: a new tab, NSW Target Demand picked in the series selector,
    /// one comparison mode, then Graph View through the tab.
    /// </summary>
    [Collection("Web database")]
    public class ComparisonJobTests
    {
        private static object Field(object owner, string name)
        {
            // The search starts at the runtime type and goes up to object, so fields of designer
            // base classes are found.
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                    return f.GetValue(owner);
            }
            throw new MissingFieldException(name);
        }

        private static AnalysisTab NewTabWithDemand(NEM_Review main, string mode)
        {
            // The window is shown before the menu click so the new tab is created and selected in
            // a live tab control.
            main.Show();
            ((ToolStripMenuItem)Field(main, "chronologicalSubSeriesTabToolStripMenuItem")).PerformClick();
            // The new tab is taken from the selection, since the menu click makes it the selected
            // page.
            var tab = (AnalysisTab)((XtraTabControl)Field(main, "xtcMainTabs")).SelectedTabPage;
            object designer = Field(tab, "graphBuilderControl");
            // Only the first series selector is used, and it is found through the designer's data
            // control.
            object selector = ((IList)Field(Field(designer, "ssData"), "selectorCollection"))[0];
            var regions = (TreeView)Field(selector, "tvEntities");
            // NSW is looked for among the grandchildren of the first root's first child. First
            // throws if the tree holds no node of that text.
            regions.SelectedNode = regions.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "NSW");
            ((ListView)Field(selector, "lvDataSets")).Items.Cast<ListViewItem>().First(i => i.Text == "Target Demand").Checked = true;
            ((RadioButton)Field(Field(designer, "cpsmSeriesManipulator"), mode)).Checked = true;
            // Pending messages are run so the selection and check events reach the designer before
            // the test goes on.
            Application.DoEvents();
            return tab;
        }

        [Fact]
        public void ComparedDaysAreDrawnAsOneSubSeriesEachOfThatDaysHalfHours()
        {
            Loading.LoadStartData();
            using (var main = new NEM_Review())
            {
                AnalysisTab tab = NewTabWithDemand(main, "rbDayOnDay");
                DateTime last = DatabaseController.MostRecentDate.Date;
                // Three days counting back from the most recent date in the database, one, three
                // and five days before it, so each has full data.
                var days = new[] { last.AddDays(-1), last.AddDays(-3), last.AddDays(-5) };
                object daySelector = Field(Field(Field(tab, "graphBuilderControl"), "cpsmSeriesManipulator"), "dsDays");
                foreach (DateTime day in days)
                    daySelector.GetType().GetMethod("SelectDay").Invoke(daySelector, new object[] { day });

                // A true result means the tab accepted the change to chart view.
                Assert.True(tab.AskViewChange(GraphView.Chart));
                var item = (ResearchItem)Field(tab, "_ResearchItem");
                // The graph builds in the background, so messages are pumped for up to 60 seconds;
                // if it never finishes, Result stays null and the next line throws.
                for (var wait = Stopwatch.StartNew(); item.Result == null && wait.Elapsed.TotalSeconds < 60;)
                    Application.DoEvents();

                List<Series> series = item.Result.SeriesCollection.Cast<Series>().ToList();
                // One sub-series for each selected day, each drawn in its own colour.
                Assert.Equal(3, series.Count);
                Assert.Equal(3, series.Select(s => s.Color).Distinct().Count());
                for (int i = 0; i < 3; i++)
                {
                    List<DateTime> rows = series[i].SeriesData.Rows.Cast<DataRow>().Select(r => (DateTime)r["SettlementDate"]).ToList();
                    // Each sub-series holds 48 distinct half-hour times, in the order the days
                    // were selected.
                    Assert.Equal(48, rows.Distinct().Count());
                    // For a day D the times run from D 00:30 to D+1 00:00, the half hours ending
                    // within that day.
                    Assert.All(rows, r => Assert.InRange(r, days[i].AddMinutes(30), days[i].AddDays(1)));
                }
                // The tab's item would otherwise stay in the shared project and ask to be saved.
                Project.CloseProject();
            }
        }

        [Theory]
        [InlineData("rbYearOnYear")]
        [InlineData("rbMonthOnMonth")]
        [InlineData("rbCompareWeeks")]
        [InlineData("rbDayOnDay")]
        public void AnEmptySelectionIsRefusedWithTheTabsMessage(string mode)
        {
            Loading.LoadStartData();
            using (var main = new NEM_Review())
            {
                AnalysisTab tab = NewTabWithDemand(main, mode);
                var shown = new List<string>();
                // The timer fires on the message loop while the refusal dialog is open.
                using (var answer = new Timer { Interval = 200 })
                {
                    // Answers the refusal, the only other form open, and keeps its text.
                    answer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f != main).ToList().ForEach(f =>
                    {
                        shown.Add((string)Field(f, "msgbox_text"));
                        f.Close();
                    });
                    answer.Start();
                    // With no days, months, weeks or years picked, the change is refused and
                    // returns false.
                    Assert.False(tab.AskViewChange(GraphView.Chart));
                }
                Assert.Equal(new[] { "Please make sure all the graph settings are set" }, shown);
                // A refused change builds no result.
                Assert.Null(((ResearchItem)Field(tab, "_ResearchItem")).Result);
                Project.CloseProject();
            }
        }

        /// <summary>
        /// A saved comparison of years, months, weeks or peak against off-peak opens in its mode
        /// with the resolution and aggregation it was saved with, not the mode's defaults.
        /// </summary>
        [Theory]
        [InlineData("rbYearOnYear", "2025-01-01", "2025-12-31", false)]
        [InlineData("rbMonthOnMonth", "2025-02-01", "2025-02-28", false)]
        [InlineData("rbCompareWeeks", "2025-02-01", "2025-02-07", false)]
        [InlineData("rbPeakVsOffPeak", "2025-02-01", "2025-02-07", true)]
        public void OpenedComparisonKeepsItsResolutionAndAggregation(string mode, string start, string end, bool peak)
        {
            Loading.LoadStartData();
            var graph = new ComparisonGraphBuilder();
            // Peak against off-peak uses two series: one plain, one with its masks negated. The
            // other modes use a single series.
            foreach (bool negate in peak ? new[] { false, true } : new[] { false })
            {
                var series = new ComparisonSeriesBuilder(graph) { DataSet = NRDataSet.FacilityDemand, DefiningObjects = DatabaseEntityLoader.GetFacilitiesEntity().First(r => r.ToString() == "NSW"),
                    StartDateTime = DateTime.Parse(start, CultureInfo.InvariantCulture), EndDateTime = DateTime.Parse(end, CultureInfo.InvariantCulture), Name = negate ? "Off Peak" : "Peak", NegateMasks = negate, Aggregation = Aggregation.Max, Resolution = Resolution.TimeOfDay };
                if (peak)
                {
                    // The peak series is limited to 9:30 to 17:00, and negating the masks turns
                    // that into the off-peak times.
                    series.StartTime = new DateTime(2000, 1, 1, 9, 30, 0);
                    series.EndTime = new DateTime(2000, 1, 1, 17, 0, 0);
                }
                graph.SeriesBuilders.Add(series);
            }

            using (var tab = new AnalysisTab())
            {
                // Design view makes the designer read its settings from the builder.
                tab.SetResearchItem(new ResearchItem(graph), GraphView.Design);
                var manipulator = (ComparisonProjectSeriesManipulator)Field(Field(tab, "graphBuilderControl"), "cpsmSeriesManipulator");

                // The mode button must be chosen from the saved series, and the resolution and
                // aggregation read back as saved.
                Assert.True(((RadioButton)Field(manipulator, mode)).Checked);
                Assert.Equal(Resolution.TimeOfDay, manipulator.Resolution);
                Assert.Equal(Aggregation.Max, manipulator.Aggregation);
            }
        }
    }
}
