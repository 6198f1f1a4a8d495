/*
 * Checks the program's web database connection end to end: which database the controller reports,
 * its latest date and public holidays, and that NEMDataConnector.GetData turns a query over a
 * day's forty-eight price columns into one row per half hour. It also checks that server SQL
 * errors are passed back as exceptions. The assertions expect data dated relative to today.
 */
using System;
using System.Data;
using System.Linq;
using NEM_Review_Client.NRDatabase;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;
using Xunit;

namespace NEMReviewClient.Tests
{
    [Collection("Web database")]
    public class WebDatabaseTests
    {
        [Fact]
        public void ConnectsToTheWebDatabaseAndReadsItsStatus()
        {
            Assert.Equal(DatabaseType.Web, DatabaseController.GetDatabaseInUse());
            Assert.Equal(DateTime.Today, DatabaseController.MostRecentDate);
            Assert.Contains(DateTime.Today.AddDays(-3), new NEMDataConnector().GetPublicHolidays());
        }

        [Fact]
        public void GetDataUnpivotsTheServersRowsIntoHalfHours()
        {
            var connector = new NEMDataConnector();
            string from = connector.GetValueInSQL(DateTime.Today.AddDays(-2));
            string to = connector.GetValueInSQL(DateTime.Today.AddDays(-1));
            string columns = string.Join(", ", Enumerable.Range(1, 48).Select(i => "[Price" + i + "]"));

            TrendingDataTable table = connector.GetData($"SELECT [Date], {columns} FROM PoolPrice WHERE Region_ID = 1 AND [Date] >= {from} AND [Date] <= {to};");

            // The range runs from two days ago to yesterday inclusive, so 2 days times 48
            // half-hour price columns gives 96 rows.
            Assert.Equal(96, table.Rows.Count);
            var first = (TrendingRow)table.Select("", "SettlementDate asc")[0];
            // The earliest row is stamped 30 minutes after midnight of its day, not at midnight.
            Assert.Equal(DateTime.Today.AddDays(-2).AddMinutes(30), first.SettlementDate);
        }

        [Fact]
        public void ServerSqlErrorReachesTheCaller()
        {
            Assert.ThrowsAny<Exception>(() => new NEMDataConnector().GetData("SELECT [Date], [NoSuchColumn1] FROM PoolPrice;"));
        }
    }
}
