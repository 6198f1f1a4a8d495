/*
 * Checks trend-graph building against the web database. It covers row counts at half-hourly and
 * daily resolution, and that a day's value is the mean of its 48 half hours. It also checks that a
 * builder saved to XML and loaded with the current save version rebuilds the same values, that
 * Cancel ends a running build with OperationCanceledException, and which entities the loader
 * returns. PriceAndOutputOverThreeDays gives each test the same NSW1 price and ALPHA1 output over
 * today and the two days before it.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using NEM_Review_Client.DataAccess;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;
using NEM_Review_Client.Workbook;
using NEM_Review_Client.Workbook.TrendingGraph;
using Xunit;

namespace NEMReviewClient.Tests
{
    [Collection("Web database")]
    public class WorkbookTests
    {
        private static TrendingGraphBuilder PriceAndOutputOverThreeDays(Resolution resolution)
        {
            // Half-hourly trends take raw data and coarser ones take the mean, so a daily value
            // can be checked against the half hours beneath it.
            var builder = new TrendingGraphBuilder { StartDate = DateTime.Today.AddDays(-2), EndDate = DateTime.Today, Resolution = resolution, Aggregation = resolution == Resolution.TradingPeriod ? Aggregation.RawData : Aggregation.Mean };
            DatabaseEntity region = DatabaseEntityLoader.GetRegionIdentifiers().First(r => r.ToString() == "NSW1");
            DatabaseEntity unit = DatabaseEntityLoader.GetUnitsEntities().First(u => u.ToString() == "ALPHA1");
            builder.SeriesBuilders.Add(new TrendingSeriesBuilder(builder) { DataSet = NRDataSet.RegionPoolPrice, DefiningObjects = region });
            builder.SeriesBuilders.Add(new TrendingSeriesBuilder(builder) { DataSet = NRDataSet.GeneratorOutput, DefiningObjects = unit });
            return builder;
        }

        private static double[] Values(Series series)
        {
            // Rows are sorted by SettlementDate, so comparisons between graphs do not depend on
            // the order in which the server returned them.
            return series.SeriesData.Select("", "SettlementDate asc").Cast<TrendingRow>().Select(r => r.Value).ToArray();
        }

        [Fact]
        public async Task TrendingGraphHoldsTheServersRowsAtEachResolution()
        {
            Graph halfHourly = await PriceAndOutputOverThreeDays(Resolution.TradingPeriod).CreateGraph();
            Graph daily = await PriceAndOutputOverThreeDays(Resolution.Day).CreateGraph();

            Assert.IsType<TrendingGraph>(halfHourly);
            // The range runs from two days ago to today inclusive, which is 3 days. At 48 half
            // hours each that gives 144 rows per series, and 3 rows at daily resolution.
            Assert.Equal(new[] { 144, 144 }, halfHourly.GetAllSeries().Select(s => s.SeriesData.Rows.Count));
            Assert.Equal(new[] { 3, 3 }, daily.GetAllSeries().Select(s => s.SeriesData.Rows.Count));
            double[] halfHours = Values(halfHourly.GetAllSeries()[0]);
            // The first day's mean price must equal the average of the first 48 half-hourly
            // values, to 6 decimal places.
            Assert.Equal(halfHours.Take(48).Average(), Values(daily.GetAllSeries()[0])[0], 6);
        }

        [Fact]
        public async Task SavedBuilderLoadsBackAndBuildsTheSameGraph()
        {
            TrendingGraphBuilder builder = PriceAndOutputOverThreeDays(Resolution.Day);
            var document = new XmlDocument();
            XmlElement saved = builder.Save(document);

            var loaded = new TrendingGraphBuilder();
            // Load is given the save version to read with, and it reports success by returning
            // true.
            Assert.True(loaded.Load(saved, Project.SaveFileVersion6_3_150));

            Graph original = await builder.CreateGraph();
            Graph reloaded = await loaded.CreateGraph();
            Assert.Equal(builder.StartDate, loaded.StartDate);
            // Comparing sorted values series by series shows that the reloaded builder asks the
            // server for the same data as the original.
            Assert.Equal(original.GetAllSeries().Select(Values), reloaded.GetAllSeries().Select(Values));
        }

        [Fact]
        public async Task CancelEndsABuildWithOperationCanceled()
        {
            TrendingGraphBuilder builder = PriceAndOutputOverThreeDays(Resolution.TradingPeriod);
            Task<Graph> build = builder.CreateGraph();
            // Cancel is called before the task is awaited, and the awaited build must then fault
            // with OperationCanceledException or a subclass of it.
            builder.Cancel();
            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => build);
        }

        [Fact]
        public void EntityLoaderReadsTheSeededEntities()
        {
            Assert.Equal(new[] { "NSW1", "VIC1", "TAS1" }, DatabaseEntityLoader.GetRegionIdentifiers().Select(e => e.ToString()));
            // Units are sorted by name before comparison, so their load order is not asserted;
            // regions are compared in the order the loader returns them.
            Assert.Equal(new[] { "ALPHA1", "ALPHA2", "BETA1", "GAMMAL1" }, DatabaseEntityLoader.GetUnitsEntities().Select(e => e.ToString()).OrderBy(n => n));
            Assert.Equal(2, DatabaseEntityLoader.GetInterconnectorIdentifiers().Count);
            Assert.Equal(new[] { "GAMMAL1" }, DatabaseEntityLoader.GetScheduledLoadIdentifiers().Select(e => e.ToString()));
        }
    }
}
