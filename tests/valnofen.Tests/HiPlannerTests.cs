/*
 * Fakes a connected handheld as a folder under a temporary root named by MEDIADEVICES_ROOT, then
 * uses elmebex_functions to list devices and save a blast as a HiPlanner file. Before each test
 * the constructor makes the device folder and sets the variable, and Dispose removes the whole
 * tree afterwards. The saved JSON is parsed back to check the field mapping, and refused saves are
 * checked to leave no file behind.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using valnofen;
using Xunit;

namespace valnofen.Tests
{
    public class HiPlannerTests : IDisposable
    {
        private const string Blast = "{\"blast_name\":\"Bench 3\",\"blast_path\":\"PATH\",\"Holes\":[" +
            "{\"nu\":7,\"px\":12.5,\"py\":-3.25,\"decks\":[{\"dt\":100,\"dn\":5},{\"dt\":125,\"dn\":9}]}]}";

        /// <summary>
        /// A fresh GUID for each test instance keeps runs from seeing each other's folders.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "handhelds_" + Guid.NewGuid().ToString("N"));

        public HiPlannerTests()
        {
            Directory.CreateDirectory(Path.Combine(root, "Valnofen HP-1", "Internal storage"));
            Environment.SetEnvironmentVariable("MEDIADEVICES_ROOT", root);
        }

        public void Dispose() => Directory.Delete(root, true);

        [Fact]
        public void SaveWritesHiDataFileOnTheHandheld()
        {
            elmebex_functions functions = new elmebex_functions();
            Assert.Equal(new[] { "Valnofen HP-1" }, functions.ListConnectedDevices());

            // The file name is blast_name and blast_path joined by an underscore, written under
            // HiPlanner/save.
            Assert.True(functions.SavetoHiPlanner("Valnofen HP-1", Blast));

            string file = Path.Combine(root, "Valnofen HP-1", "Internal storage", "HiPlanner", "save", "Bench 3_PATH.hsd");
            JObject saved = JObject.Parse(File.ReadAllText(file));
            Assert.Equal("HiData", (string)saved["Header"]);
            Assert.Equal("2.2", (string)saved["Version"]);
            JToken hole = saved["br"]["wm"]["hl"][0];
            Assert.Equal(7, (int)hole["hd"]);
            Assert.Equal(12.5, (double)hole["lx"]);
            Assert.Equal(-3.25, (double)hole["ly"]);
            // Input deck numbers 5 and 9 come out as 1 and 2, renumbered by position, while deck
            // times 100 and 125 are kept.
            Assert.Equal(new[] { 1, 2 }, hole["dl"].Select(x => (int)x["dn"]));
            Assert.Equal(new[] { 100, 125 }, hole["dl"].Select(x => (int)x["dt"]));
        }

        [Theory]
        [InlineData("Other device", "PATH")]
        [InlineData("Valnofen HP-1", "A/B")]
        public void SaveIsRefusedForUnknownDeviceOrBadFileName(string device, string path)
        {
            // Only blast_path is swapped, so "A/B" puts a path separator into the file name.
            Assert.False(new elmebex_functions().SavetoHiPlanner(device, Blast.Replace("\"PATH\"", "\"" + path + "\"")));
            Assert.False(Directory.Exists(Path.Combine(root, "Valnofen HP-1", "Internal storage", "HiPlanner", "save")) &&
                Directory.GetFiles(Path.Combine(root, "Valnofen HP-1", "Internal storage", "HiPlanner", "save")).Length > 0);
        }
    }
}
