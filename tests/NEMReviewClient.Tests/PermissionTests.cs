/*
 * Checks which data sets and projects are permitted. The licence comes from a BehindTheLicence
 * instance that xunit passes to the constructor. Every data set offered by the four graph builders
 * must have a retriever. Revenue data must follow the licence's product tier, and only graph
 * builder types may be asked about as projects.
 */
using System;
using System.Linq;
using NEM_Review_Client;
using NEM_Review_Client.DataAccess;
using NEM_Review_Client.NRDataTypes;
using NEM_Review_Client.Workbook;
using NEM_Review_Client.Workbook.ComparisonGraph;
using NEM_Review_Client.Workbook.DistributionGraph;
using NEM_Review_Client.Workbook.ScatterGraph;
using NEM_Review_Client.Workbook.TrendingGraph;
using Xunit;

namespace NEMReviewClient.Tests
{
    [Collection("Web database")]
    public class PermissionTests
    {
        private readonly BehindTheLicence _licence;

        public PermissionTests(BehindTheLicence licence)
        {
            _licence = licence;
        }

        [Fact]
        public void EveryDataSetTheScreensOfferHasOneRetriever()
        {
            GraphBuilder[] builders = { new TrendingGraphBuilder(), new ComparisonGraphBuilder(), new DistributionGraphBuilder(), new ScatterGraphBuilder() };
            // Gathers the data sets from each series option of each builder. Distinct checks each
            // data set once.
            NRDataSet[] offered = builders.SelectMany(b => b.GetSeriesOptions()).SelectMany(o => o.DataSets).Select(d => d.DataSet).Distinct().ToArray();

            // Without this, All would pass on an empty list.
            Assert.NotEmpty(offered);
            Assert.All(offered, dataSet => Assert.NotNull(DataRetriever.GetRetriever(dataSet)));
        }

        [Theory]
        [InlineData("NEM-Review Bronze", false)]
        [InlineData("NEM-Review Silver", true)]
        public void DataSetsFollowTheLicenceTier(string product, bool revenuePermitted)
        {
            try
            {
                // The licence is changed directly, so the product is put back to the top tier in
                // finally. That fixed value is restored, not whatever value was there before.
                _licence.Licence.Product = product;
                Assert.Equal(revenuePermitted, AttributeHandler.IsPermitted(NRDataSet.GeneratorRevenue, out string reason));
                // The reason is empty exactly when the data set is permitted.
                Assert.Equal(revenuePermitted, reason == string.Empty);
                // A required database version decides alone: the web database meets any version.
                Assert.True(AttributeHandler.IsPermitted(NRDataSet.RegionMeteredDemand));
                Assert.True(AttributeHandler.ProjectPermitted(typeof(TrendingGraphBuilder)));
            }
            finally
            {
                _licence.Licence.Product = "NEM-Review Platinum";
            }
        }

        [Fact]
        public void OnlyGraphBuildersArePermittedAsProjects()
        {
            // Graph is not a graph builder type, so it is refused with an exception rather than a
            // false.
            Assert.Throws<ArgumentException>(() => AttributeHandler.ProjectPermitted(typeof(Graph)));
        }
    }
}
