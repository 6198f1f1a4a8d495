using System;
using System.IO;
using lornelix.Utilities.Options;
using Xunit;

namespace NEMReviewClient.Tests
{
    public class OptionsCollectionTests
    {
        [Fact]
        public void SetOptionSavesAndLoadingReadsItBack()
        {
            string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            var options = new OptionsCollection(directory, "Test");
            options.SetOption("ShowToolBar", true);
            options["WebDBUrl"] = "http://localhost:8731/WebDatabaseService.asmx";
            options.SetOption("ShowToolBar", false);

            var loaded = OptionsCollection.LoadOptionsCollection(directory, "Test");

            Assert.Equal(false, loaded.GetOption("ShowToolBar"));
            Assert.Equal("http://localhost:8731/WebDatabaseService.asmx", loaded["WebDBUrl"]);
            Assert.Equal(2, loaded.Options.Count);
            Assert.Equal(7, loaded.GetOption("Missing", 7));
            Assert.Throws<OptionNotFoundException>(() => loaded["Missing"]);
        }

        [Fact]
        public void LoadingAnAbsentFileGivesAnEmptyCollection()
        {
            var loaded = OptionsCollection.LoadOptionsCollection(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), "None");
            Assert.Empty(loaded.Options);
        }
    }
}
