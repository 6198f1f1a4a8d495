/*
 * Two groups of tests. CommonPropertiesTests read and change the configuration from
 * CommonProperties.GetInstance and put every changed value back in finally blocks. UtilitiesTests
 * work in memory on CSV export, block format, resolving and aggregating trending tables, and
 * colour allocation; Trend and Show turn "date=value" readings joined by "|" into a table and
 * back, both in the invariant culture, so expected results read as plain text.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;
using NEM_Review_Client.NRUtilities;
using Xunit;

namespace NEMReviewClient.Tests
{
    [Collection("Web database")]
    public class CommonPropertiesTests
    {
        [Fact]
        public void ReadsTheConfigurationFileAndKeepsOptionsSetThroughIt()
        {
            // Values are saved before the test changes them and restored in finally, so a failed
            // assertion cannot leave them changed.
            CommonProperties properties = CommonProperties.GetInstance();
            string saved = properties.NrWebDBUrl, template = properties.AccessConnectionStringTemplate;
            CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                // The indexer reads the configuration value for a key name.
                Assert.Equal("http://localhost:8731/WebDatabaseService.asmx", properties["WebDBUrl"]);
                Assert.Equal(new DateTime(1998, 12, 13), properties.NemStart);
                Assert.Equal(new Version(7, 2), properties.DBMinVersionNumber);
                // The recovery path joins the common application data folder and the file name
                // with a forward slash.
                Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "/NEM Review/Recovery.nrf", properties.RecoveredFileSavePath);
                properties.NrWebDBUrl = "http://localhost:1/WebDatabaseService.asmx";
                Assert.Equal("http://localhost:1/WebDatabaseService.asmx", properties.NrWebDBUrl);
                properties.AccessConnectionStringTemplate = "Data Source={0};Mode=Read";
                Assert.Equal("Data Source={0};Mode=Read", properties.AccessConnectionStringTemplate);
                // The configured start date reads the same under a culture of another calendar.
                System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("th-TH");
                Assert.Equal(new DateTime(1998, 12, 13), properties.NemStart);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                properties.NrWebDBUrl = saved;
                properties.AccessConnectionStringTemplate = template;
            }
        }

        [Fact]
        public void RecentFilesDropTheOldestAndMoveAReopenedFileToTheEnd()
        {
            CommonProperties properties = CommonProperties.GetInstance();
            // The raw option is saved with an empty default and written back afterwards.
            object saved = properties.Options.GetOption("MostRecentFiles", string.Empty);
            try
            {
                properties.Options["MostRecentFiles"] = string.Empty;
                for (int i = 1; i <= 12; i++)
                {
                    properties.AddMrf("f" + i);
                }
                properties.AddMrf("f5");
                // After twelve adds and a repeat of f5, f1 is gone and f5 has moved to the end,
                // leaving eleven names.
                Assert.Equal(new[] { "f2", "f3", "f4", "f6", "f7", "f8", "f9", "f10", "f11", "f12", "f5" }, properties.MostRecentFiles);
            }
            finally
            {
                properties.Options["MostRecentFiles"] = saved;
            }
        }
    }

    public class UtilitiesTests
    {
        /// <summary>
        /// For example "2026-01-31 00:30=1" adds one row dated 31 January at 00:30 with value 1.
        /// </summary>
        private static TrendingDataTable Trend(string readings)
        {
            var table = new TrendingDataTable();
            foreach (string reading in readings.Split('|'))
            {
                string[] parts = reading.Split('=');
                table.AddTrendingRow(DateTime.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture));
            }
            return table;
        }

        /// <summary>
        /// Prints rows in table order, so both the order and the values are compared.
        /// </summary>
        private static string Show(TrendingDataTable table)
        {
            return string.Join("|", table.Rows.Cast<TrendingRow>().Select(r => r.SettlementDate.ToString("yyyy-MM-dd HH:mm") + "=" + r.Value.ToString(CultureInfo.InvariantCulture)));
        }

        [Fact]
        public void CsvExportDropsHeaderCommasAndQuotesValuesWithCommas()
        {
            var table = new DataTable();
            // The header's comma is dropped, giving RegionName, while a value with a comma and one
            // with a line break are both written in quotes.
            table.Columns.Add("Region,Name");
            table.Columns.Add("Value", typeof(int));
            table.Rows.Add("NSW, Sydney", 15);
            // DBNull is written as nothing after its comma, and the last line ends with a newline
            // too.
            table.Rows.Add("Line\nTwo", DBNull.Value);
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");

            CSVWriter.ExportFromTable(table, path);

            string n = Environment.NewLine;
            Assert.Equal("RegionName,Value" + n + "\"NSW, Sydney\",15" + n + "\"Line\nTwo\"," + n, File.ReadAllText(path));
        }

        [Theory]
        [InlineData("2026-01-01 00:30=1,10|2026-01-01 13:30=2,20|2026-01-02 00:00=3,30|2026-01-02 00:30=4,40",
            "2026-01-01 A 0:30=1 13:30=2 24:00=3|2026-01-01 B 0:30=10 13:30=20 24:00=30|2026-01-02 A 0:30=4|2026-01-02 B 0:30=40")]
        [InlineData("2026-01-01 00:00=9,90|2026-01-01 00:30=1,10|2026-01-02 00:00=3,30",
            "2025-12-31 A 24:00=9|2025-12-31 B 24:00=90|2026-01-01 A 0:30=1 24:00=3|2026-01-01 B 0:30=10 24:00=30")]
        public void BlockFormatHasOneRowPerDayAndSeriesWithMidnightAs2400(string readings, string expected)
        {
            var table = new DataTable();
            table.Columns.Add("SettlementDate", typeof(DateTime));
            table.Columns.Add("A", typeof(double));
            table.Columns.Add("B", typeof(double));
            foreach (string reading in readings.Split('|'))
            {
                // Splitting on both '=' and ',' gives the date, then A, then B.
                string[] parts = reading.Split('=', ',');
                table.Rows.Add(DateTime.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1]), double.Parse(parts[2]));
            }

            BlockFormatDataTable block = DataTableConverter.ConvertToBlockFormat(table);

            // Columns after the first two are times of day; only filled cells are shown. A reading
            // at 2026-01-02 00:00 ends the last period of 1 January, so its 3 and 30 show under
            // 24:00 of 2026-01-01, and in the second case 2026-01-01 00:00 goes to 2025-12-31.
            var shown = block.Rows.Cast<BlockFormatRow>().Select(r => r.Date.ToString("yyyy-MM-dd") + " " + r.DataSeries
                + string.Concat(block.Columns.Cast<DataColumn>().Skip(2).Where(c => r[c] != DBNull.Value).Select(c => " " + c.ColumnName + "=" + r[c])));
            Assert.Equal(expected, string.Join("|", shown));
        }

        [Theory]
        [InlineData(Resolution.Day, QuartersMode.Quarters, true, "2026-01-31 23:30=1.5|2026-02-01 23:30=2|2026-03-01 23:30=4")]
        [InlineData(Resolution.Month, QuartersMode.Quarters, false, "2026-01-31 23:30=3|2026-02-28 23:30=4|2026-03-31 23:30=8")]
        [InlineData(Resolution.Week, QuartersMode.Quarters, false, "2026-01-31 23:30=3|2026-02-07 23:30=4|2026-03-07 23:30=8")]
        [InlineData(Resolution.Quarter, QuartersMode.Quarters, false, "2026-03-31 23:30=15")]
        [InlineData(Resolution.Quarter, QuartersMode.Seasons, false, "2026-02-28 23:30=7|2026-05-31 23:30=8")]
        [InlineData(Resolution.FinancialYear, QuartersMode.Quarters, false, "2026-06-30 23:30=15")]
        public void ResolvingTotalsEachPeriodAtItsEnd(Resolution resolution, QuartersMode quartersMode, bool divideTotalsBy2, string expected)
        {
            // The row at 2026-02-01 00:00 belongs to 31 January. For Day with halving, 1 + 2 = 3
            // becomes 1.5 at 2026-01-31 23:30, 4 becomes 2 and 8 becomes 4. Totals are stamped
            // 23:30 on the period's last day: with weeks from Sunday, Saturday 31 January ends the
            // first week, and the seasons December to February and March to May give 7 and 8.
            TrendingDataTable table = Trend("2026-03-01 00:30=8|2026-01-31 00:30=1|2026-02-01 00:00=2|2026-02-01 00:30=4");

            TrendingDataTable resolved = DataTableOperations.ResolveAndAggregateDataTable(table, resolution, Aggregation.Total,
                quartersMode, DayOfWeek.Sunday, new DateTime(2026, 1, 1), divideTotalsBy2);

            Assert.Equal(expected, Show(resolved));
        }

        [Theory]
        [InlineData(Aggregation.Total, "4,1,3,2", 10)]
        [InlineData(Aggregation.Mean, "4,1,3,2", 2.5)]
        [InlineData(Aggregation.Median, "4,1,3,2", 2.5)]
        [InlineData(Aggregation.Median, "5,1,4,2,3", 3)]
        [InlineData(Aggregation.Max, "4,1,3,2", 4)]
        [InlineData(Aggregation.Min, "4,1,3,2", 1)]
        public void AggregatesATable(Aggregation aggregation, string values, double expected)
        {
            var table = new TrendingDataTable();
            string[] parts = values.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                // Median of 4,1,3,2 averages the middle pair, (2 + 3) / 2 = 2.5, and of five
                // values takes the middle 3; Total here is the plain sum 10, not halved.
                table.AddTrendingRow(new DateTime(2026, 1, 1).AddMinutes(30 * (i + 1)), double.Parse(parts[i]));
            }

            Assert.Equal(expected, DataTableOperations.CalculateAggregate(aggregation, table));
        }

        [Fact]
        public void AggregatingNoRowsOrAMissingValueIsRefused()
        {
            var table = new TrendingDataTable();
            Assert.Throws<ArgumentException>(() => DataTableOperations.CalculateAggregate(Aggregation.Total, table));
            // A row with a date but no value makes the aggregate throw NullReferenceException.
            TrendingRow row = table.NewTrendingRow();
            row.SettlementDate = new DateTime(2026, 1, 1, 0, 30, 0);
            table.AddTrendingRow(row);
            Assert.Throws<NullReferenceException>(() => DataTableOperations.CalculateAggregate(Aggregation.Total, table));
        }

        [Fact]
        public void ColorManagerHandsOutEachColourOnceUntilReleased()
        {
            var manager = new ColorManager();
            // Marking green as used keeps it out of the next ten colours, which are all different
            // and include purple.
            manager.UseColor(Color.Green);

            var handedOut = Enumerable.Range(0, 10).Select(i => manager.GetNextColour().ToArgb()).ToList();

            Assert.Equal(10, handedOut.Distinct().Count());
            Assert.DoesNotContain(Color.Green.ToArgb(), handedOut);
            Assert.Contains(Color.Purple.ToArgb(), handedOut);
            // Releasing blue by name makes it the next colour handed out.
            manager.ReleaseColour("Blue");
            Assert.Equal(Color.Blue.ToArgb(), manager.GetNextColour().ToArgb());
        }
    }
}
