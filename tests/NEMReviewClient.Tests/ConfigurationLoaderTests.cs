/*
 * Writes small configuration XML files to unique temporary paths and checks the loader against
 * them: lookup through the indexer, conversion to a requested type, a default for an absent name,
 * refusal of a repeated name at load, and refusal of an unknown name at lookup.
 */
using System;
using System.IO;
using LorneLix.ConfigurationLoader;
using Xunit;

namespace NEMReviewClient.Tests
{
    public class ConfigurationLoaderTests
    {
        /// <summary>
        /// Wraps the body in the root element. A GUID file name keeps runs from reading each
        /// other's files.
        /// </summary>
        private static string WriteConfig(string body)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            File.WriteAllText(path, "<Configuration>" + body + "</Configuration>");
            return path;
        }

        [Fact]
        public void LoadsPropertiesAndConvertsTheirValues()
        {
            var loader = new ConfigurationLoader(WriteConfig("<Property name=\"Port\" value=\"8731\"/><Property name=\"Url\" value=\"http://localhost\"/>"));
            Assert.Equal("http://localhost", loader["Url"]);
            // The text value 8731 comes back as an int, so the equality holds against an int.
            Assert.Equal(8731, loader.GetProperty("Port", typeof(int)));
            Assert.Equal("fallback", loader.GetProperty("Missing", typeof(string), "fallback"));
        }

        [Fact]
        public void RepeatedOrMissingPropertyIsRefused()
        {
            Assert.Throws<DuplicatePropertyException>(() => new ConfigurationLoader(WriteConfig("<Property name=\"A\" value=\"1\"/><Property name=\"A\" value=\"2\"/>")));
            var loader = new ConfigurationLoader(WriteConfig("<Property name=\"A\" value=\"1\"/>"));
            // The property was declared as "A", so asking for "a" must fail: lookup is
            // case-sensitive.
            Assert.Throws<PropertyNotFoundException>(() => loader.GetProperty("a"));
        }
    }
}
