/*
 * Checks the database layer without, for the most part, needing a live connection: metadata
 * parsing, SQL literals written for each database dialect, unpivoting half-hour columns into rows,
 * and the choice of which database is in use. The tests that switch the in-use type change the
 * private static field by reflection and restore the saved value in finally. Tests in the same
 * xunit collection do not run in parallel, so no other test sees the changed value.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using NEM_Review_Client.NRDatabase;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;
using NEM_Review_Client.NRUtilities;
using Serilog;
using Xunit;

namespace NEMReviewClient.Tests
{
    [Collection("Web database")]
    public class DatabaseTests
    {
        /// <summary>
        /// The field is static, so it is read and written with a null target.
        /// </summary>
        private static readonly FieldInfo DatabaseInUse = typeof(DatabaseController).GetField("_databaseTypeInUse", BindingFlags.NonPublic | BindingFlags.Static);

        private static string MissingFile()
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mdb");
        }

        [Fact]
        public void MetadataGivesModelVersionAndTrial()
        {
            // The version text "3.10000" must come out as major 3, minor 1, not minor 10000.
            var parsed = DatabaseStatus.ParseMetaData(new object[] { "NEMReview", "3.10000", true }, Log.Logger, "Test");
            Assert.Equal(("NEMReview", new Version(3, 1), true), parsed);
        }

        [Fact]
        public void MalformedMetadataIsRefused()
        {
            // Version text that is not a number gives ApplicationException. A trial flag given as
            // a string instead of a bool gives InvalidCastException.
            Assert.Throws<ApplicationException>(() => DatabaseStatus.ParseMetaData(new object[] { "NEMReview", "seven", true }, Log.Logger, "Test"));
            Assert.Throws<InvalidCastException>(() => DatabaseStatus.ParseMetaData(new object[] { "NEMReview", "7.2", "yes" }, Log.Logger, "Test"));
        }

        [Theory]
        [InlineData(DatabaseType.Network, "#03/05/2021#", "Weekday([Date])")]
        [InlineData(DatabaseType.Web, "'2021-03-05'", "DATEPART(weekday, Date)")]
        public void QueryBuilderWritesValuesInTheDialectOfTheDatabaseInUse(DatabaseType type, string date, string dayOfWeek)
        {
            object saved = DatabaseInUse.GetValue(null);
            DatabaseInUse.SetValue(null, type);
            try
            {
                QueryBuilder builder = QueryBuilder.GetQueryBuilder();
                // A single quote is doubled inside the quotes. A bool is written as quoted text.
                // Numbers are written bare.
                Assert.Equal("'O''Brien'", builder.GetValueInSQL("O'Brien"));
                Assert.Equal("'True'", builder.GetValueInSQL(true));
                Assert.Equal("42", builder.GetValueInSQL(42));
                Assert.Equal("2.5", builder.GetValueInSQL(2.5));
                // Only the date part is kept in both dialects: the 14:30 disappears.
                Assert.Equal(date, builder.GetValueInSQL(new DateTime(2021, 3, 5, 14, 30, 0)));
                Assert.Equal(dayOfWeek, builder.GetDayOfWeekInSQL());
                // A Guid is not a type the builder can write, so it is refused.
                Assert.Throws<ArgumentOutOfRangeException>(() => builder.GetValueInSQL(Guid.Empty));
            }
            finally
            {
                DatabaseInUse.SetValue(null, saved);
            }
        }

        [Fact]
        public void UnpivotGivesOneReadingPerFilledHalfHour()
        {
            // One row per day: a Date column, then one DemandN column per half-hour period. Period
            // n ends n × 30 minutes after midnight, so period 3 becomes 01:30.
            var block = new DataTable();
            block.Columns.Add("Date", typeof(DateTime));
            for (int period = 1; period <= 3; period++)
            {
                block.Columns.Add("Demand" + period, typeof(double));
            }
            // The null in period 2 of the first day must give no reading. That is why five rows
            // are expected, not six.
            block.Rows.Add(new DateTime(2026, 5, 1), 10.0, DBNull.Value, 30.0);
            block.Rows.Add(new DateTime(2026, 5, 2), 11.0, 21.0, 31.0);
            // DataTransformer is reached by name and reflection. Its static GetDataTransformer
            // supplies the instance that Unpivot is called on.
            Type transformerType = typeof(QueryBuilder).Assembly.GetType("NEM_Review_Client.NRDatabase.DataTransformer");
            object transformer = transformerType.GetMethod("GetDataTransformer").Invoke(null, null);

            var table = (TrendingDataTable)transformerType.GetMethod("Unpivot").Invoke(transformer, new object[] { block.CreateDataReader() });

            Assert.Equal(new[] { "05-01 00:30=10", "05-01 01:30=30", "05-02 00:30=11", "05-02 01:00=21", "05-02 01:30=31" },
                table.Rows.Cast<TrendingRow>().Select(r => r.SettlementDate.ToString("MM-dd HH:mm") + "=" + r.Value));
        }

        [Fact]
        public void NetworkDatabaseWhoseFileIsMissingIsNotChosen()
        {
            CommonProperties properties = CommonProperties.GetInstance();
            string networkPath = properties.NrNetworkDBPath;
            string webUrl = properties.NrWebDBUrl;
            object saved = DatabaseInUse.GetValue(null);
            try
            {
                // Both database settings are made unusable: no network file and an empty web URL.
                properties.NrNetworkDBPath = MissingFile();
                properties.NrWebDBUrl = string.Empty;
                DatabaseInUse.SetValue(null, DatabaseType.None);

                Assert.Equal((false, "File does not exist."), DatabaseStatus.GetDBStatus(DatabaseType.Network).CanConnect());
                // With no type in use and the network file missing, asking for the database in use
                // throws rather than picking the network database.
                Assert.Throws<InvalidOperationException>(() => DatabaseController.GetDatabaseInUse());
                // An explicit UseDatabase is honoured even though the URL was just emptied.
                DatabaseController.UseDatabase(DatabaseType.Web);
                Assert.Equal(DatabaseType.Web, DatabaseController.GetDatabaseInUse());
            }
            finally
            {
                properties.NrNetworkDBPath = networkPath;
                properties.NrWebDBUrl = webUrl;
                DatabaseInUse.SetValue(null, saved);
            }
        }

        [Fact]
        public void TestDBStatusReportsAMissingFile()
        {
            // On TestDBStatus, CanConnect is a property that gives the same (ok, reason) pair.
            Assert.Equal((false, "File does not exist."), new TestDBStatus(MissingFile()).CanConnect);
        }
    }
}
