/*
 * Builds scatter projects through the scatter designer without showing it. Picks are raised by
 * calling the private handlers of an axis selector with the event arguments a series selector
 * would send. The tests check that a pick brings its suggested partner onto the other axis, that a
 * committed pair draws as points whose X and Y come from the same settlement date, that a designer
 * given a drawn pair starts unchanged, and that a pair with a missing side is refused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using NEM_Review_Client.Controls;
using NEM_Review_Client.Controls.ScatterProject;
using NEM_Review_Client.DataAccess;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.NRDataTypes.InternalTables;
using NEM_Review_Client.Workbook;
using NEM_Review_Client.Workbook.ScatterGraph;
using Xunit;

namespace NEMReviewClient.Tests
{
    [Collection("Web database")]
    public class ScatterJobTests
    {
        /// <summary>
        /// Private fields and methods of the designer and its selectors are reached with these
        /// flags.
        /// </summary>
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // An entity of the designer's Regions tree (regions and their groups) or a generating unit.
        private static DatabaseEntity Entity(string name)
        {
            // The Regions tree is the first series option of a new scatter builder.
            GroupedDatabaseEntities regions = new ScatterGraphBuilder().GetSeriesOptions()[0].SelectionOptions;
            Func<DatabaseEntity, IEnumerable<DatabaseEntity>> tree = null;
            // tree is declared first as null so the lambda can call itself. It lists an entity and
            // then all its descendants, depth first.
            tree = e => new[] { e }.Concat(regions.GetChildrenOf(e).SelectMany(tree));
            // Units are searched after the whole Regions tree. First throws if no entity's text
            // matches.
            return regions.TopLevelEntities.SelectMany(tree).Concat(DatabaseEntityLoader.GetUnitsEntities()).First(e => e.ToString() == name);
        }

        // Raises a pick (or an unpick) in one axis selector of the designer, as its series selectors do.
        private static void Pick(ScatterProjectBuilderControl designer, string axis, DatabaseEntity entity, NRDataSet dataSet, bool select = true)
        {
            // axis is the name of the designer's selector field for the axis, such as sssXSeries.
            object selector = typeof(ScatterProjectBuilderControl).GetField(axis, Private).GetValue(designer);
            // The handler is called with a null sender, as it is with no sender needed.
            typeof(ScaterSeriesSelectorControl).GetMethod(select ? "selector_SeriesSelected" : "selector_SeriesUnselected", Private)
                .Invoke(selector, new object[] { null, new SeriesOptionEventArgs(entity, dataSet) });
        }

        private static ScatterProjectBuilderControl Designer()
        {
            var designer = new ScatterProjectBuilderControl();
            // A designer is given a builder before any pick.
            designer.SetGraphBuilder(new ScatterGraphBuilder());
            return designer;
        }

        [Fact]
        public void ScatterChartPairsXWithYOfTheDateItsTipNames()
        {
            ScatterProjectBuilderControl designer = Designer();
            // Picking only the X series is enough to make the designer valid, because the Y series
            // is filled with the suggested pool price.
            Pick(designer, "sssXSeries", Entity("NSW"), NRDataSet.FacilityDemand);
            Assert.True(designer.IsUncommitedGraphBuilderValid());
            // The builder is read only after the commit, since the picks are held as uncommitted
            // changes until then.
            designer.CommitChanges();
            var builder = (ScatterGraphBuilder)designer.GraphBuilder;
            Assert.Equal(NRDataSet.RegionPoolPrice, builder.YSeries.DataSet);

            // Built off this thread: the designer put a window-message context on it that nothing pumps.
            Graph graph = Task.Run(() => builder.CreateGraph()).Result;
            var control = new ScatterGraphControl();
            control.SetGraph(graph);

            var points = (Steema.TeeChart.Styles.Points)control.TeeChart.Series[0];
            // X and Y readings are keyed by the settlement date's text, which the chart uses as
            // each point's label. ToDictionary throws if a date appears twice.
            var x = graph.GetAllSeries()[0].SeriesData.Rows.Cast<TrendingRow>().ToDictionary(r => r.SettlementDate.ToString(), r => r.Value);
            var y = graph.GetAllSeries()[1].SeriesData.Rows.Cast<TrendingRow>().ToDictionary(r => r.SettlementDate.ToString(), r => r.Value);
            Assert.Equal(x.Count, points.Count);
            for (int i = 0; i < points.Count; i++)
            {
                // Compared to 6 decimal places, so the chart's storage of the values does not fail
                // the match.
                Assert.Equal(x[points.Labels[i]], points.XValues[i], 6);
                Assert.Equal(y[points.Labels[i]], points.YValues[i], 6);
            }
        }

        [Fact]
        public void DesignerHandedADrawnPairShowsItUnchanged()
        {
            ScatterProjectBuilderControl drawn = Designer();
            Pick(drawn, "sssXSeries", Entity("NSW"), NRDataSet.FacilityDemand);
            drawn.CommitChanges();

            // A designer handed an existing builder must show both series of the drawn pair, be
            // valid, and have no change pending.
            var designer = new ScatterProjectBuilderControl();
            designer.SetGraphBuilder(drawn.GraphBuilder);
            Assert.Equal(2, designer.UncommitedGraphBuilder.SeriesBuilders.Count);
            Assert.True(designer.IsUncommitedGraphBuilderValid());
            Assert.False(designer.UncommitedChangesMade);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void PairIsRefusedWhileOneSeriesIsMissing(bool yDroppedAfterThePair)
        {
            ScatterProjectBuilderControl designer = Designer();
            // Cumulative price has no suggested partner; target demand brings the pool price.
            Pick(designer, "sssXSeries", Entity("NSW"), yDroppedAfterThePair ? NRDataSet.FacilityDemand : NRDataSet.RegionCumulPrice);
            // In this case the suggested Y is then unpicked through the unselected handler.
            if (yDroppedAfterThePair)
            {
                Pick(designer, "sssYSeries", Entity("NSW"), NRDataSet.RegionPoolPrice, false);
            }

            Assert.False(designer.IsUncommitedGraphBuilderValid());
        }

        [Theory]
        [InlineData("NSW", NRDataSet.RegionMeteredDemand, NRDataSet.RegionPoolPrice)]
        [InlineData("NSW", NRDataSet.RegionPoolPrice, NRDataSet.FacilityDemand)]
        [InlineData("Mainland", NRDataSet.FacilityRaiseRegReq, NRDataSet.RegionRaiseRegPrice)]
        [InlineData("Whole NEM", NRDataSet.RegionLower6SecPrice, NRDataSet.FacilityLower6SecReq)]
        [InlineData("NSW", NRDataSet.FacilityPercentDemand, NRDataSet.None)]
        [InlineData("ALPHA1", NRDataSet.GeneratorOutput, NRDataSet.None)]
        public void SuggestedPartnerIsTheSameEntitysCounterpart(string entityName, NRDataSet chosen, NRDataSet suggested)
        {
            DatabaseEntity entity = Entity(entityName);
            // The last two entries are output parameters. Invoke writes them back into args, where
            // the suggested entity and data set are read.
            object[] args = { entity, chosen, null, NRDataSet.None };
            typeof(ScatterProjectBuilderControl).GetMethod("GetSuggestedPair", Private).Invoke(new ScatterProjectBuilderControl(), args);

            // When there is no suggestion, no entity is given. Otherwise the partner is on the
            // same entity as the pick, for example NSW metered demand paired with NSW pool price.
            Assert.Equal(suggested == NRDataSet.None ? null : entity, args[2]);
            Assert.Equal(suggested, args[3]);
        }
    }
}
