/*
 * Checks that the options collection writes each change to a file named after the collection in
 * its directory, and that loading reads the options back. An absent file or an unreadable one must
 * load as an empty collection.
 */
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
            // ShowToolBar is set twice. Loading finds the later value and two options in all, so
            // the second set replaced the first rather than adding another entry.
            options.SetOption("ShowToolBar", true);
            options["WebDBUrl"] = "http://localhost:8731/WebDatabaseService.asmx";
            options.SetOption("ShowToolBar", false);

            var loaded = OptionsCollection.LoadOptionsCollection(directory, "Test");

            Assert.Equal(false, loaded.GetOption("ShowToolBar"));
            Assert.Equal("http://localhost:8731/WebDatabaseService.asmx", loaded["WebDBUrl"]);
            Assert.Equal(2, loaded.Options.Count);
            // GetOption with a default returns that default for an absent name, while the indexer
            // throws.
            Assert.Equal(7, loaded.GetOption("Missing", 7));
            Assert.Throws<OptionNotFoundException>(() => loaded["Missing"]);
        }

        [Fact]
        public void LoadingAnAbsentOrCorruptFileGivesAnEmptyCollection()
        {
            // A fresh GUID directory that nothing has written to gives an empty collection.
            var loaded = OptionsCollection.LoadOptionsCollection(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), "None");
            Assert.Empty(loaded.Options);

            string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            new OptionsCollection(directory, "Cut").SetOption("ShowToolBar", true);
            // The path is joined with a backslash, as on Windows. Truncating to 40 characters
            // assumes the saved file is longer than that, otherwise Substring throws.
            string file = directory + "\\Cut.options";
            File.WriteAllText(file, File.ReadAllText(file).Substring(0, 40));

            Assert.Empty(OptionsCollection.LoadOptionsCollection(directory, "Cut").Options);
        }
    }
}
