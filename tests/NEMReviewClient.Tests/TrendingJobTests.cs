/*
 * Each test gets a fresh main window: xUnit makes a new class instance per test, so the
 * constructor closes any project, loads start data and shows the window, and Dispose tears it down
 * afterwards. The interface tests reach private controls through F, fill in a trending design with
 * DesignedTab, press buttons and pump messages with PumpUntil while the build runs, then read the
 * tab, its ResearchItem, the chart or the grid. The remaining tests call DataRetriever directly
 * for NSW1 or ALPHA1 over the last days and compare its rows with what the masks, or an aggregate
 * computed here from the raw half hours, predict.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using NEM_Review_Client.Controls;
using NEM_Review_Client.DataAccess;
using NEM_Review_Client.Forms;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;
using NEM_Review_Client.NRUtilities;
using NEM_Review_Client.Workbook;
using Steema.TeeChart;
using Xunit;

namespace NEMReviewClient.Tests
{
    /// <summary>
    /// A trending chart designed in a new tab of the main window, drawn, shown as a table and
    /// cancelled; and the masks and aggregations its rows rest on.
    /// </summary>
    [Collection("Web database")]
    public class TrendingJobTests : IDisposable
    {
        /// <summary>
        /// Used by every helper and test of one instance.
        /// </summary>
        private readonly NEM_Review _main;

        public TrendingJobTests()
        {
            Project.CloseProject();
            Loading.LoadStartData();
            _main = new NEM_Review();
            _main.Show();
        }

        public void Dispose()
        {
            // Disposed without Close, which would ask to save the workbook.
            _main.Dispose();
            Project.CloseProject();
        }

        /// <summary>
        /// Walks up the base types, but each step looks only at fields declared on that type
        /// itself. The loop has no end test, so a name declared on no type ends in a
        /// NullReferenceException once t passes object.
        /// </summary>
        private static T F<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); ; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
        }

        /// <summary>
        /// Polls at most 400 times with 25 ms sleeps, about ten seconds plus the time the events
        /// take, and returns quietly on timeout; callers assert afterwards.
        /// </summary>
        private static void PumpUntil(Func<bool> done)
        {
            for (int i = 0; i < 400 && !done(); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(25);
            }
        }

        /// <summary>
        /// Selects and checks the first item with that text; First throws if there is none.
        /// </summary>
        private static void Tick(ListView list, string item)
        {
            ListViewItem found = list.Items.Cast<ListViewItem>().First(i => i.Text == item);
            found.Selected = true;
            found.Checked = true;
        }

        /// <summary>
        /// The "+" page, Trending, NSW's pool price and ALPHA1's output over the last 3 days.
        /// </summary>
        private AnalysisTab DesignedTab()
        {
            // Selecting the "+" page leaves a new AnalysisTab selected, which the cast below
            // requires.
            XtraTabControl tabs = F<XtraTabControl>(_main, "xtcMainTabs");
            tabs.SelectedTabPage = F<XtraTabPage>(_main, "xtpNew");
            var tab = (AnalysisTab)tabs.SelectedTabPage;
            // Once Trending Graph is ticked, the tab's builder control is read as a
            // GraphBuilderControl.
            Tick(F<ListView>(F<NewQuerySelector>(tab, "nqsQueryTypeSelector"), "lvGraphTypes"), "Trending Graph");
            var designer = F<GraphBuilderControl>(tab, "graphBuilderControl");
            List<SeriesSelector> selectors = F<List<SeriesSelector>>(F<SeriesSelectors>(designer, "ssData"), "selectorCollection");
            // Selector 0 gets NSW pool price and selector 1 ALPHA1 target generation; the series
            // names checked later follow this order.
            foreach (var (selector, entity, dataSet) in new[] { (0, "NSW", "Pool Price"), (1, "ALPHA1", "Target Generation (As Generated)") })
            {
                var tree = F<TreeView>(selectors[selector], "tvEntities");
                // Nodes flattens the whole tree, and Last takes the last node in that order with
                // the text, at whatever depth.
                tree.SelectedNode = Nodes(tree.Nodes).Last(n => n.Text == entity);
                Tick(F<ListView>(selectors[selector], "lvDataSets"), dataSet);
            }
            // The nested date pickers are read as object because only their fields are used.
            object dates = F<object>(F<object>(F<GraphDatesPicker>(designer, "gdpDateRange"), "relativeDatePicker"), "drpDates");
            // Two days back to today is three days, 144 half hours per series.
            F<DateTimePicker>(dates, "dtpStart").Value = DateTime.Today.AddDays(-2);
            F<DateTimePicker>(dates, "dtpEnd").Value = DateTime.Today;
            return tab;
        }

        /// <summary>
        /// Pre-order walk: each node, then all its descendants, then its next sibling.
        /// </summary>
        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
            => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));

        private static ResearchItem Item(AnalysisTab tab) => F<ResearchItem>(tab, "_ResearchItem");

        /// <summary>
        /// Clicks a view button, waits for the chart view and a result, and returns the point count
        /// of each TeeChart series in series order.
        /// </summary>
        private static int[] ShowChart(AnalysisTab tab, string button)
        {
            F<SimpleButton>(tab, button).PerformClick();
            PumpUntil(() => tab.CurrentView == GraphView.Chart && Item(tab).Result != null);
            return F<TChart>(F<GraphControl>(tab, "graphControl"), "_teeChart").Series.Select(s => s.Count).ToArray();
        }

        [Fact]
        public void DesignedTrendingChartShowsBothSeriesAndFollowsTheResolution()
        {
            AnalysisTab tab = DesignedTab();

            Assert.Equal(new[] { 144, 144 }, ShowChart(tab, "sbGraphViewBottom"));
            Assert.Equal(new[] { "NSW: Pool Price", "ALPHA1: Target Generation (As Generated)" }, Item(tab).Result.GetAllSeries().Select(s => s.Name));
            // The title gives the start and end days in the current culture's short date format,
            // followed by an asterisk.
            Assert.Equal("Market Data between " + DateTime.Today.AddDays(-2).ToShortDateString() + " and " + DateTime.Today.ToShortDateString() + "*", tab.Text);

            F<CheckButton>(tab, "ckDesignView").PerformClick();
            Assert.Equal(GraphView.Design, tab.CurrentView);
            // Day resolution over the same three days turns 144 points per series into 3.
            F<ComboBox>(F<Control>(F<GraphBuilderControl>(tab, "graphBuilderControl"), "tgaoAdvancedSettings"), "ddlResolution").SelectedItem = "Day";
            // This build is started through cbGraphView rather than sbGraphViewBottom.
            Assert.Equal(new[] { 3, 3 }, ShowChart(tab, "cbGraphView"));
        }

        [Fact]
        public void TableViewShowsTheChartRowsWithAndWithoutUnitFormatting()
        {
            AnalysisTab tab = DesignedTab();
            F<SimpleButton>(tab, "sbTableViewBottom").PerformClick();
            PumpUntil(() => tab.CurrentView == GraphView.Table);
            DataGridView grid = F<DataGridView>(F<DataTableViewer>(tab, "dtvTableView"), "dgvTable");
            // The first raw pool price, for comparison once unit formatting is turned off.
            double price = Item(tab).Result.GetAllSeries()[0].SeriesData.Rows.Cast<TrendingRow>().First().Value;

            // One grid row per half hour of the three days.
            Assert.Equal(144, grid.Rows.Count);
            Assert.Equal(3, grid.Columns.Count);
            // With unit formatting on, the price column's text ends in /MWh; the button turns it
            // off, and the cell then shows the value's plain ToString under the current culture.
            Assert.EndsWith("/MWh", (string)grid.Rows[0].Cells[1].FormattedValue);
            F<CheckButton>(tab, "cbtnUnitFormatting").PerformClick();
            Assert.Equal(price.ToString(), grid.Rows[0].Cells[1].FormattedValue);

            F<CheckButton>(tab, "ckDesignView").PerformClick();
            Assert.Equal(GraphView.Design, tab.CurrentView);
            Assert.True(F<GraphBuilderControl>(tab, "graphBuilderControl").Visible);
        }

        [Fact]
        public void CancelInTheWaitingBoxEndsTheBuildInDesignView()
        {
            AnalysisTab tab = DesignedTab();
            bool aborted = false;
            // The |= keeps the flag set once any Aborted report arrives, whatever reports follow.
            Item(tab).Request.ActionUpdateReported += (s, e) => aborted |= e.State == ActionUpdateReportedEventArgs.ActionState.Aborted;

            F<SimpleButton>(tab, "sbGraphViewBottom").PerformClick();
            Waiting waiting = F<Waiting>(tab, "wWorking");
            Button cancel = F<Button>(waiting, "btnCancel");
            // The waiting box must be showing and its cancel button must lie inside its client
            // area.
            Assert.True(waiting.Visible && waiting.ClientRectangle.Contains(cancel.Bounds));
            cancel.PerformClick();
            PumpUntil(() => aborted);

            Assert.True(aborted);
            Assert.Equal(GraphView.Design, tab.CurrentView);
            // A cancelled build leaves the research item with no result.
            Assert.Null(Item(tab).Result);
        }

        /// <summary>
        /// Each row holds days, months, public holiday mode, whether the mask is negated, the
        /// window's starting hour (0 for the whole day), which of the 8 days should remain, and the
        /// half hours kept per day.
        /// </summary>
        public static IEnumerable<object[]> Masks()
        {
            Func<DateTime, bool> weekend = d => d.DayOfWeek == DayOfWeek.Saturday || d.DayOfWeek == DayOfWeek.Sunday;
            Func<DateTime, bool> holiday = d => d == DateTime.Today.AddDays(-3);
            Func<DateTime, bool> thisMonth = d => d.Month == DateTime.Today.Month;
            // Months holds one bit per month with January as bit 0; in March this is 1 << 2, that
            // is 4.
            var month = (Months)(1 << (DateTime.Today.Month - 1));
            yield return new object[] { Days.Saturday | Days.Sunday, Months.All, PublicHoliday.Include, false, 0, weekend, 48 };
            yield return new object[] { Days.Saturday | Days.Sunday, Months.All, PublicHoliday.Include, true, 0, (Func<DateTime, bool>)(d => !weekend(d)), 48 };
            yield return new object[] { Days.All, month, PublicHoliday.Include, false, 0, thisMonth, 48 };
            yield return new object[] { Days.All, month, PublicHoliday.Include, true, 0, (Func<DateTime, bool>)(d => !thisMonth(d)), 48 };
            yield return new object[] { Days.All, Months.All, PublicHoliday.Exclude, false, 0, (Func<DateTime, bool>)(d => !holiday(d)), 48 };
            // Negating a mask that excludes the holiday leaves only the holiday.
            yield return new object[] { Days.All, Months.All, PublicHoliday.Exclude, true, 0, holiday, 48 };
            yield return new object[] { Days.Saturday | Days.Sunday, Months.All, PublicHoliday.Only, false, 0, (Func<DateTime, bool>)(d => weekend(d) || holiday(d)), 48 };
            // From 08:00 to 17:00 in half-hour steps there are 19 period ends; the negated window
            // keeps the other 48 - 19 = 29.
            yield return new object[] { Days.All, Months.All, PublicHoliday.Include, false, 8, (Func<DateTime, bool>)(d => true), 19 };
            yield return new object[] { Days.All, Months.All, PublicHoliday.Include, true, 8, (Func<DateTime, bool>)(d => true), 29 };
        }

        /// <summary>
        /// Over the server's 8 days (its public holiday 3 days ago), the rows kept are whole days
        /// that fit the mask (or, negated, do not), and the periods 08:00 to 17:00 (or the rest).
        /// </summary>
        [Theory]
        [MemberData(nameof(Masks))]
        public void RetrieverKeepsTheRowsOfTheMasks(Days days, Months months, PublicHoliday holidays, bool negate, int fromHour, Func<DateTime, bool> dayFits, int periodsPerDay)
        {
            DatabaseEntity nsw = DatabaseEntityLoader.GetRegionIdentifiers().First(r => r.ToString() == "NSW1");
            // fromHour 0 gives the window 00:30 to the next midnight, every half hour of a day;
            // otherwise 08:00 to 17:00.
            DateTime start = fromHour == 0 ? new DateTime(2000, 1, 1, 0, 30, 0) : new DateTime(2000, 1, 1, fromHour, 0, 0);
            DateTime end = fromHour == 0 ? new DateTime(2000, 1, 2) : new DateTime(2000, 1, 1, 17, 0, 0);

            // Seven days back to today spans the 8 days the expected list is built from.
            TrendingDataTable rows = DataRetriever.GetRetriever(NRDataSet.RegionPoolPrice).RetrieveData(nsw, DateTime.Today.AddDays(-7), DateTime.Today,
                start, end, days, months, holidays, Resolution.TradingPeriod, Aggregation.RawData, negate);

            DateTime[] expected = Enumerable.Range(0, 8).Select(i => DateTime.Today.AddDays(i - 7)).Where(dayFits).ToArray();
            // Settlement times mark a period's end, so a row at midnight belongs to the day
            // before: 00:00 minus 30 minutes is 23:30 of that day.
            Assert.Equal(expected, rows.Rows.Cast<TrendingRow>().Select(r => r.SettlementDate.AddMinutes(-30).Date).Distinct().OrderBy(d => d));
            Assert.Equal(expected.Length * periodsPerDay, rows.Rows.Count);
        }

        /// <summary>
        /// A negated mask that excludes public holidays keeps all the holiday's half hours, for a
        /// generator's revenue as for a region's price.
        /// </summary>
        [Fact]
        public void NegatedMaskKeepsThePublicHolidayOfAGenerator()
        {
            DatabaseEntity alpha = DatabaseEntityLoader.GetUnitsEntities().First(u => u.ToString() == "ALPHA1");
            TrendingDataTable rows = DataRetriever.GetRetriever(NRDataSet.GeneratorRevenue).RetrieveData(alpha, DateTime.Today.AddDays(-7), DateTime.Today,
                new DateTime(2000, 1, 1, 0, 30, 0), new DateTime(2000, 1, 2), Days.All, Months.All, PublicHoliday.Exclude, Resolution.TradingPeriod, Aggregation.RawData, true);

            Assert.Equal(new[] { DateTime.Today.AddDays(-3) }, rows.Rows.Cast<TrendingRow>().Select(r => r.SettlementDate.AddMinutes(-30).Date).Distinct());
            Assert.Equal(48, rows.Rows.Count);
        }

        /// <summary>
        /// Each daily (or time-of-day) value is the aggregate of its half hours; a total of MW is in
        /// MWh, half the sum. A facility's demand as a percentage of its availability is taken per
        /// half hour before the aggregate.
        /// </summary>
        [Theory]
        [InlineData(Resolution.Day, Aggregation.Max, NRDataSet.GeneratorOutput, "ALPHA1")]
        [InlineData(Resolution.Day, Aggregation.Min, NRDataSet.GeneratorOutput, "ALPHA1")]
        [InlineData(Resolution.Day, Aggregation.Total, NRDataSet.GeneratorOutput, "ALPHA1")]
        [InlineData(Resolution.Day, Aggregation.Median, NRDataSet.GeneratorOutput, "ALPHA1")]
        [InlineData(Resolution.TimeOfDay, Aggregation.Mean, NRDataSet.GeneratorOutput, "ALPHA1")]
        [InlineData(Resolution.Day, Aggregation.Median, NRDataSet.FacilityPercentDemand, "NSW")]
        public void RowsResolveToTheAggregateOfTheirHalfHours(Resolution resolution, Aggregation aggregation, NRDataSet dataSet, string entity)
        {
            // The entity is looked up among units and then facilities, so ALPHA1 and NSW are both
            // found.
            DatabaseEntity identifier = DatabaseEntityLoader.GetUnitsEntities().Concat(DatabaseEntityLoader.GetFacilitiesEntity()).First(u => u.ToString() == entity);
            DataRetriever retriever = DataRetriever.GetRetriever(dataSet);
            // Raw and resolved rows use the same three days and whole-day window, differing only
            // in resolution and aggregation.
            TrendingDataTable Rows(Resolution r, Aggregation a) => retriever.RetrieveData(identifier, DateTime.Today.AddDays(-2), DateTime.Today,
                new DateTime(2000, 1, 1, 0, 30, 0), new DateTime(2000, 1, 2), Days.All, Months.All, PublicHoliday.Include, r, a, false);
            // Median sorts, skips (n - 1) / 2 values and averages the next one for odd n or the
            // next two for even n: with 5 values it skips 2 and takes 1, with 4 it skips 1 and
            // averages 2.
            Func<double[], double> aggregate = new Dictionary<Aggregation, Func<double[], double>>
            {
                [Aggregation.Max] = v => v.Max(), [Aggregation.Min] = v => v.Min(), [Aggregation.Total] = v => v.Sum() / 2, [Aggregation.Mean] = v => v.Average(),
                [Aggregation.Median] = v => v.OrderBy(x => x).Skip((v.Length - 1) / 2).Take(2 - v.Length % 2).Average(),
            }[aggregation];

            // Raw rows are grouped by their day, or their time of day, after moving back 30
            // minutes so a midnight end falls with its own day; groups are ordered by key before
            // aggregating.
            double[] expected = Rows(Resolution.TradingPeriod, Aggregation.RawData).Rows.Cast<TrendingRow>()
                .GroupBy(r => resolution == Resolution.Day ? r.SettlementDate.AddMinutes(-30).Date.Ticks : r.SettlementDate.AddMinutes(-30).TimeOfDay.Ticks)
                .OrderBy(g => g.Key).Select(g => aggregate(g.Select(r => r.Value).ToArray())).ToArray();
            // DataTable.Select with an empty filter returns every row sorted by settlement date,
            // matching the ordered groups.
            double[] resolved = Rows(resolution, aggregation).Select("", "SettlementDate asc").Cast<TrendingRow>().Select(r => r.Value).ToArray();

            Assert.Equal(expected.Length, resolved.Length);
            // Differences pass when equal to 6 decimal places, leaving room for rounding in
            // floating-point sums.
            Assert.All(expected.Zip(resolved, (e, r) => e - r), d => Assert.Equal(0, d, 6));
        }
    }
}
