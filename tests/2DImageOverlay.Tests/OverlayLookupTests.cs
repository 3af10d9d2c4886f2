/*
 * Checks that Images.json.txt, read from the test output folder, names a torso image for every
 * gender and age band, and that each named file is built into the main assembly's WPF resources
 * under Torsos/.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Resources;
using Newtonsoft.Json.Linq;
using Xunit;

namespace _2DImageOverlay.Tests
{
    public class OverlayLookupTests
    {
        [Fact]
        public void EachGenderAndAgeBandNamesOneEmbeddedTorso()
        {
            JObject rss = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images.json.txt")));
            string[] resources;
            using (var reader = new ResourceReader(typeof(OrganPoints).Assembly.GetManifestResourceStream("2DImageOverlay.g.resources")))
            {
                // Collects every resource key once, so each lookup below is a plain membership
                // test.
                resources = reader.Cast<DictionaryEntry>().Select(entry => (string)entry.Key).ToArray();
            }

            foreach (string gender in new[] { "Male", "Female" })
            {
                foreach (int ageLowerBound in new[] { 0, 11, 21, 31, 51 })
                {
                    // MainWindow's own query; SelectToken throws when more than one entry matches.
                    JToken id = rss.SelectToken("$.." + gender + "[?(@.ageBegin ==" + ageLowerBound + ")].filename");

                    Assert.NotNull(id);
                    // The filename is prefixed with the Torsos/ folder and lowercased before it is
                    // looked for among the keys.
                    Assert.Contains(("Torsos/" + id.ToString()).ToLowerInvariant(), resources);
                }
            }
        }
    }
}
