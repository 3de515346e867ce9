/*
 * Checks that GenerateFile writes the UTM description file and the exclusion zone CSV for a blast
 * name and a list of points.
 */
using System.Collections.Generic;
using System.IO;
using Exclusion_Zone_DLL;
using Xunit;

namespace Exclusion_Zone_DLL.Tests
{
    public class GenerateFileTests
    {
        [Fact]
        public void WritesUtmDataAndZonePoints()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            var points = new List<ExclusionZonePoint> { new ExclusionZonePoint(500100.5f, 4200200f), new ExclusionZonePoint(500300f, 4200250.25f) };

            Assert.True(new ExclusionZone().GenerateFile(folder, "29T", points, "B12"));

            // Splitting on CRLF gives exactly six lines, so the file has no final line break.
            string[] utm = File.ReadAllText(Path.Combine(folder, "UTM_DATA.TXT")).Split(new[] { "\r\n" }, System.StringSplitOptions.None);
            Assert.Equal(new[] { "<LINES_TO_IGNORE>2</LINES_TO_IGNORE>", "<ROW_SEPARATOR>,</ROW_SEPARATOR>", "<DECIMAL_POINT>.</DECIMAL_POINT>",
                "<EASTING_ROW>1</EASTING_ROW>", "<NORTHING_ROW>2</NORTHING_ROW>", "<UTM_ZONE>29T</UTM_ZONE>" }, utm);

            string zone = File.ReadAllText(Path.Combine(folder, "EXC_ZONE.CSV"));
            // The header line ends with a bare \n and the rows with CRLF. The float 4200250.25f is
            // stored as 4200250, because floats between 2^22 and 2^23 step by 0.5 and the tie
            // rounds to even.
            Assert.Equal("Blast: B12\nEasting, Northing\r\n500100.5,4200200\r\n500300,4200250\r\n", zone);
        }
    }
}
