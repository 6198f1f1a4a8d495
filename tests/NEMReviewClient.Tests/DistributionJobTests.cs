/*
 * Tests of the distribution graph, from the Distributions tab of the main window down to the band
 * arithmetic. The tab test reaches private controls through Field, fills in NSW pool price, a
 * 7-unit relative range and five equal-size bands, then pumps Windows messages until the chart
 * shows and inspects the TeeChart series. The band tests skip the window: Bands builds a
 * DistributionGraphBuilder, runs its pre-build step and computes band builders from hand-made
 * rows, and Counts asks each band which rows it takes. The remaining tests build graphs against
 * the web database, or save and reload a builder under two cultures.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using NEM_Review_Client.Controls;
using NEM_Review_Client.DataAccess;
using NEM_Review_Client.Controls.DistributionProject;
using NEM_Review_Client.Forms;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;
using NEM_Review_Client.NRUtilities;
using NEM_Review_Client.Workbook;
using NEM_Review_Client.Workbook.DistributionGraph;
using NEM_Review_Client.Workbook.DistributionGraph.PreGraphCreationActions;
using NEM_Review_Client.Workbook.TrendingGraph;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Xunit;

namespace NEMReviewClient.Tests
{
    [Collection("Web database")]
    public class DistributionJobTests
    {
        /// <summary>
        /// Returns a non-public instance field by name, searching the object's own type first and
        /// then each base type in turn, so a field declared on a derived class is the one found. A
        /// name found on no type throws MissingFieldException once the walk passes object, and a
        /// field of another type than T throws at the cast.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(name);
        }

        [Fact]
        public void DistributionsTabDrawsBandsAndActualDataFromOneBuild()
        {
            // Starts with no open project so the new window does not pick up a workbook left open
            // by another test.
            Project.CloseProject();
            Loading.LoadStartData();
            using (var main = new NEM_Review())
            {
                main.Show();
                // Clicking the menu item adds a new analysis tab; DoEvents processes pending
                // messages before the tab is looked up.
                Field<ToolStripMenuItem>(main, "tsmiDistributionsTab").PerformClick();
                Application.DoEvents();
                // The new tab is taken to be the last AnalysisTab page.
                AnalysisTab tab = Field<DevExpress.XtraTab.XtraTabControl>(main, "xtcMainTabs").TabPages.OfType<AnalysisTab>().Last();
                var designer = Field<DistributionProjectBuilderControl>(tab, "graphBuilderControl");
                SeriesSelector selector = Field<List<SeriesSelector>>(Field<SeriesSelectors>(designer, "ssData"), "selectorCollection")[0];
                var tree = Field<TreeView>(selector, "tvEntities");
                // NSW sits three levels down the entity tree; First throws if no node at that
                // level has that text.
                tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "NSW");
                // Data set items are matched by the DataSetDetails in their Tag, not by their
                // text.
                Field<ListView>(selector, "lvDataSets").Items.Cast<ListViewItem>().First(i => ((DataSetDetails)i.Tag).DataSet == NRDataSet.RegionPoolPrice).Checked = true;
                Field<NumericUpDown>(Field<object>(Field<GraphDatesPicker>(designer, "gdpDateRange"), "relativeDatePicker"), "nupAmount").Value = 7;
                var picker = Field<DistributionGraphSettingsPicker>(designer, "dgspBandInfo");
                // Equal-size mode with value 5, which the assertions below expect to draw as five
                // stacked areas.
                Field<RadioButton>(picker, "rbEqualSize").Checked = true;
                Field<NumericUpDown>(picker, "nudValue").Value = 5;

                // Mono posts to the thread of the first form made in the test run, which may not
                // be this one; without a context the build ends through the tab's own Invoke.
                SynchronizationContext.SetSynchronizationContext(null);
                int builds = 0;
                // Counts every Starting report, so any second build shows up as a count above 1.
                designer.GraphBuilder.ActionUpdateReported += (s, e) => builds += e.State == ActionUpdateReportedEventArgs.ActionState.Starting ? 1 : 0;
                // Checking the graph view button starts the build; the loop pumps messages for up
                // to 60 seconds until the chart view shows and does not fail on timeout itself,
                // leaving that to the first Assert.
                Field<CheckButton>(tab, "cbGraphView").Checked = true;
                for (var clock = Stopwatch.StartNew(); tab.CurrentView != GraphView.Chart && clock.Elapsed.TotalSeconds < 60;)
                {
                    Application.DoEvents();
                    Thread.Sleep(25);
                }

                // One click builds once, and the build's own rewrite of the bands is no edit.
                Assert.Equal(GraphView.Chart, tab.CurrentView);
                Assert.Equal(1, builds);
                Assert.False(designer.UncommitedChangesMade);
                TChart chart = Field<TChart>(Field<GraphControl>(tab, "graphControl"), "_teeChart");
                // Each band is an Area stacked to 100 percent; the next assertion leaves out Areas
                // when looking for the actual data line, and Single fails unless exactly one other
                // Line exists.
                Assert.Equal(5, chart.Series.OfType<Area>().Count(a => a.Stacked == CustomStack.Stack100));
                Assert.NotNull(chart.Series.OfType<Line>().Single(l => !(l is Area)).CustomVertAxis);
            }
            Project.CloseProject();
        }

        // Known prices 10..80: the band limits each mode draws from them, and how many of them
        // each band's builder counts (the lowest band alone takes its lower limit).
        [Theory]
        [InlineData(DistributionBandsMode.EqualRange, 2, new[] { 10, 45, 45, 80 }, new[] { 4, 4 })]
        [InlineData(DistributionBandsMode.EqualSize, 4, new[] { 10, 30, 30, 50, 50, 70, 70, 80 }, new[] { 3, 2, 2, 1 })]
        [InlineData(DistributionBandsMode.SpecificRange, 25, new[] { 10, 35, 35, 60, 60, 85 }, new[] { 3, 3, 2 })]
        public void EachModeBuildsItsBandsFromKnownRows(DistributionBandsMode mode, double value, int[] limits, int[] counts)
        {
            // Prices go in out of order, each stamped 30 * price minutes after today's midnight,
            // so the expected limits rest on the values and not on row order.
            var rows = new TrendingDataTable();
            foreach (int price in new[] { 50, 10, 80, 30, 70, 20, 60, 40 })
                rows.AddTrendingRow(DateTime.Today.AddMinutes(30 * price), price);
            List<DistributionSeriesBuilder> bands = Bands(rows, mode, value);

            // Flattens each band to its min and max in band order, which is how limits lists them.
            Assert.Equal(limits.Select(l => (double)l), bands.SelectMany(b => new[] { b.RangeMin, b.RangeMax }));
            // Worked through EqualSize with 4: from the lowest price 10 each band is 20 wide and
            // the last is cut at the highest price 80; upper limits are inclusive, so 30 counts in
            // the first band and 50 in the second, giving 3, 2, 2, 1.
            Assert.Equal(counts, Counts(bands, rows));
        }

        // Equal widths from 27.06 to 959.57 in 10 bands: 27.06 + 10 * 93.251 falls just short of
        // the maximum, which the top band must still count.
        [Fact]
        public void EqualRangeBandsCountTheLargestValue()
        {
            var rows = new TrendingDataTable();
            rows.AddTrendingRow(DateTime.Today.AddMinutes(30), 27.06);
            rows.AddTrendingRow(DateTime.Today.AddMinutes(60), 959.57);

            Assert.Equal(new[] { 1, 0, 0, 0, 0, 0, 0, 0, 0, 1 }, Counts(Bands(rows, DistributionBandsMode.EqualRange, 10), rows));
        }

        /// <summary>
        /// Runs only the band step of a build: the pre-build event fills PreGraphCreationEvents,
        /// whose single CreateDistributionsSeriesBuildersAction (Single throws otherwise) computes
        /// ranges from the rows and creates one builder per range from the template. The private
        /// SetColoursAndRangeInclusionModes then sets which limits each band includes, which Counts
        /// depends on.
        /// </summary>
        private static List<DistributionSeriesBuilder> Bands(TrendingDataTable rows, DistributionBandsMode mode, double value)
        {
            var builder = new DistributionGraphBuilder { DistributionBandsMode = mode, NumberOfBandsOrBandSize = value };
            new CreateCorrectPreBuildEvent().DoAction(builder);
            var action = builder.PreGraphCreationEvents.OfType<CreateDistributionsSeriesBuildersAction>().Single();
            // The template builder has no parent graph builder.
            List<DistributionSeriesBuilder> bands = action.CreateSeriesBuilders(action.CalculateBandRanges(rows, action.NumberOfRangesOrRangeSize), new DistributionSeriesBuilder(null));
            typeof(CreateDistributionsSeriesBuildersAction).GetMethod("SetColoursAndRangeInclusionModes", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(action, new object[] { bands });
            return bands;
        }

        // How many of the rows each band's builder counts.
        private static IEnumerable<int> Counts(List<DistributionSeriesBuilder> bands, TrendingDataTable rows)
        {
            // CheckValueInRange is private, so it is invoked by reflection; its result unboxes as
            // a double, and the expected counts read it as 1 for a value in the band and 0
            // otherwise.
            MethodInfo inBand = typeof(DistributionSeriesBuilder).GetMethod("CheckValueInRange", BindingFlags.Instance | BindingFlags.NonPublic);
            return bands.Select(b => rows.Rows.Cast<TrendingRow>().Sum(r => (int)(double)inBand.Invoke(b, new object[] { r.Value }))).ToList();
        }

        [Fact]
        public async Task ActualDataLineIsAddedOnceAndTakenOutOfTheBands()
        {
            var builder = new DistributionGraphBuilder { RelativeUnits = 7, DistributionBandsMode = DistributionBandsMode.EqualRange, NumberOfBandsOrBandSize = 4 };
            builder.SeriesBuilders.Add(new DistributionSeriesBuilder(builder) { DataSet = NRDataSet.RegionPoolPrice, DefiningObjects = DatabaseEntityLoader.GetRegionIdentifiers().First(r => r.ToString() == "NSW1") });

            // The first build is discarded; the second shows whether building again adds another
            // actual data builder.
            await builder.CreateGraph();
            var graph = (DistributionGraph)await builder.CreateGraph();
            Assert.Single(builder.SeriesBuilders.OfType<TrendingSeriesBuilder>());
            // Four bands and four series in all, so the actual data line is held in
            // ActualDataSeries and not in SeriesCollection.
            Assert.Equal(4, graph.SeriesCollection.Count(s => s is DistributionSeries));
            Assert.Equal(4, graph.SeriesCollection.Count);
            // Every half hour of the line falls in exactly one band.
            Assert.Equal(7 * 48, graph.ActualDataSeries.SeriesData.Rows.Count);
            // Summing each band row's Value across all bands gives 336 as well.
            Assert.Equal(7 * 48, graph.SeriesCollection.Sum(b => b.SeriesData.Rows.Cast<TrendingRow>().Sum(r => r.Value)));

            // Switching the line off and building again removes its builder and its series while
            // the four bands stay.
            builder.IncludeActualDataSeries = false;
            graph = (DistributionGraph)await builder.CreateGraph();
            Assert.Empty(builder.SeriesBuilders.OfType<TrendingSeriesBuilder>());
            Assert.Null(graph.ActualDataSeries);
            Assert.Equal(4, graph.SeriesCollection.Count);
        }

        /// <summary>
        /// A workbook saved where the decimal separator is a comma opens with the same band size
        /// and band limits where it is a point.
        /// </summary>
        [Fact]
        public void BandSizeAndLimitsOpenUnderAnotherDecimalSeparator()
        {
            // Fractional band size and limits, so the saved text carries a decimal separator.
            var builder = new DistributionGraphBuilder { DistributionBandsMode = DistributionBandsMode.SpecificRange, NumberOfBandsOrBandSize = 12.5 };
            builder.SeriesBuilders.Add(new DistributionSeriesBuilder(builder) { DataSet = NRDataSet.RegionPoolPrice, DefiningObjects = DatabaseEntityLoader.GetRegionIdentifiers().First(r => r.ToString() == "NSW1"), RangeMin = 10.25, RangeMax = 22.75 });
            var loaded = new DistributionGraphBuilder();
            CultureInfo kept = Thread.CurrentThread.CurrentCulture;
            try
            {
                // fr-FR writes decimals with a comma, en-AU with a point.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
                XmlElement saved = builder.Save(new XmlDocument());
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-AU");
                loaded.Load(saved, Project.SaveFileVersion6_3_150);
            }
            finally
            {
                // The thread's culture is put back even when saving or loading throws, so later
                // tests on this thread do not inherit it.
                Thread.CurrentThread.CurrentCulture = kept;
            }

            Assert.Equal(12.5, loaded.NumberOfBandsOrBandSize);
            var band = (DistributionSeriesBuilder)loaded.SeriesBuilders.Single();
            Assert.Equal(new[] { 10.25, 22.75 }, new[] { band.RangeMin, band.RangeMax });
        }
    }
}
