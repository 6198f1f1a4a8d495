/*
 * Tests the unit catalogue window and the generator outage graph against the stub server's data.
 * The catalogue test opens the real form and drives its grouping and filter controls through
 * private fields. After each step it compares the visible tree as rendered by Tree. The outage
 * test checks a unit's Gantt rows against zero-availability runs computed here from raw
 * availability.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using NEM_Review_Client.Controls;
using NEM_Review_Client.DataAccess;
using NEM_Review_Client.Forms;
using NEM_Review_Client.NRDatabase;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;
using NEM_Review_Client.Workbook;
using NEM_Review_Client.Workbook.GeneratorOutages;
using Xunit;

namespace NEMReviewClient.Tests
{
    [Collection("Web database")]
    public class CatalogueJobTests
    {
        /// <summary>
        /// Finds only fields declared on the owner's runtime type itself; a field private to a base
        /// class is not found and the lookup ends in a NullReferenceException.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        // The visible nodes as "group(child child)", children in name order.
        private static string Tree(IEnumerable<TreeListNode> nodes)
        {
            // A node renders as its Tag text and, when it has any children, their visible
            // renderings in brackets; siblings are sorted as whole strings. For example, NSW1 over
            // ALPHA2 and ALPHA1 gives "NSW1(ALPHA1 ALPHA2)".
            return string.Join(" ", nodes.Where(n => n.Visible).Select(n => n.Tag + (n.Nodes.Count > 0 ? "(" + Tree(n.Nodes) + ")" : "")).OrderBy(s => s));
        }

        [Theory]
        [InlineData("Region", "Market Scheduled(NSW1(ALPHA1 ALPHA2 GAMMAL1) VIC1(BETA1))", "Market Scheduled(VIC1(BETA1))")]
        [InlineData("Fuel", "Market Scheduled(Coal (black)(ALPHA1 ALPHA2) Natural Gas(BETA1) Water(GAMMAL1))", "Market Scheduled(Natural Gas(BETA1))")]
        public void GroupingFilteringAndUngroupingRebuildTheCatalogueTree(string grouping, string grouped, string filtered)
        {
            using (var catalogue = new UnitCatalog())
            {
                catalogue.Show();
                var list = Field<TreeList>(catalogue, "tlUnitInformation");
                // Pumps messages every 20 ms until the list is enabled and filled, for at most 30
                // seconds; on timeout the loop just ends and the next assertion fails.
                for (DateTime until = DateTime.Now.AddSeconds(30); !(list.Enabled && list.Nodes.Count > 0) && DateTime.Now < until; Thread.Sleep(20))
                    Application.DoEvents();
                Assert.Equal("Market Scheduled(ALPHA1(ALPHA1) ALPHA2(ALPHA2) BETA1(BETA1) GAMMAL1(GAMMAL1))", Tree(list.Nodes));

                var options = Field<GroupingOptions>(catalogue, "goGeneratorGrouping");
                Field<ComboBox>(options, "cbGroup1").SelectedItem = grouping;
                Field<SimpleButton>(options, "btnGroup1").PerformClick();
                Assert.Equal(grouped, Tree(list.Nodes));
                // The look-up of the outage data sets finds the units under each group.
                foreach (TreeListNode group in list.Nodes[0].Nodes)
                    Assert.Equal(group.Nodes.Select(n => (int)((DatabaseEntity)n.Tag).PrimaryDBID).OrderBy(i => i), new NEMDataConnector().GetUnitsInDBEntity((DatabaseEntity)group.Tag).OrderBy(i => i));

                // The expected strings show the filter ignoring case, since "beta" keeps BETA1,
                // and hiding groups left with no match.
                Field<TextBox>(catalogue, "tbFilter").Text = "beta";
                Assert.Equal(filtered, Tree(list.Nodes));
                // A second press ungroups, and all four units show as plain children even though
                // the filter text is still set.
                Field<SimpleButton>(options, "btnGroup1").PerformClick();
                Assert.Equal("Market Scheduled(ALPHA1 ALPHA2 BETA1 GAMMAL1)", Tree(list.Nodes));
            }
        }

        [Fact]
        public async Task OutageRowsSpanTheUnitsPeriodsOfZeroAvailability()
        {
            DatabaseEntity unit = DatabaseEntityLoader.GetUnitsEntities().First(u => u.ToString() == "ALPHA1");
            var builder = new GeneratorGraphBuilder();
            var series = new GeneratorSeriesBuilder(builder);
            builder.SeriesBuilders.Add(series);
            series.AddDatabaseEntity(unit);
            Graph graph = await builder.CreateGraph();

            // The server's availability of the unit drops to zero for 11 half hours every 4 days.
            var expected = new List<string>();
            // Reads the unit's raw availability over the series' own dates and times, so the
            // expected spans follow whatever dates the stub serves.
            TrendingDataTable avail = DataRetriever.GetRetriever(NRDataSet.GeneratorAvailability).RetrieveData(unit, series.StartDateTime, series.EndDateTime,
                series.StartTime, series.EndTime, Days.All, Months.All, PublicHoliday.Leave, Resolution.TradingPeriod, Aggregation.RawData, false);
            TrendingRow[] rows = avail.Select("", "SettlementDate asc").Cast<TrendingRow>().ToArray();
            for (int i = 0; i < rows.Length; i++)
            {
                // A run starts at a zero that is first or follows a non-zero value and ends at the
                // last consecutive zero; values 5, 0, 0, 3, 0 give rows 1 to 2 and row 4. Each
                // span runs from the first zero row's settlement date to the last one's.
                if (rows[i].Value == 0 && (i == 0 || rows[i - 1].Value != 0))
                {
                    int end = i;
                    while (end + 1 < rows.Length && rows[end + 1].Value == 0)
                        end++;
                    expected.Add($"ALPHA1 {rows[i].SettlementDate:g} - {rows[end].SettlementDate:g}");
                }
            }
            // Keeps the equality below from passing on two empty lists.
            Assert.NotEmpty(expected);
            Assert.Equal(expected, graph.GetAllSeries()[0].SeriesData.Rows.Cast<GanttRow>().Select(r => $"{r["Labels"]} {r["Start"]:g} - {r.End:g}"));
        }
    }
}
