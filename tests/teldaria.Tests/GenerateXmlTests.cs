/*
 * Feeds a fixed blasting-machine JSON export to db_XML.generateXML, then deserialises the returned
 * XML as PU_AUTO_BLASTPLAN. The checks cover how header, path, zone, hole and detonator fields are
 * copied over or counted.
 */
using System.IO;
using System.Xml.Serialization;
using Xunit;

namespace teldaria.Tests
{
    public class GenerateXmlTests
    {
        // The blasting-machine export as the program serialises it: one path of two holes.
        private const string Json = @"{""BLASTNAME"":""BENCH_4_"",""FULLNAME"":""Bench 4"",""LISTPATH"":[{""ID"":""A"",""SN"":""37"",""MINTIME"":0,""MAXTIME"":42,
""HOLES"":[{""HOLEID"":""1"",""DETONATORS"":[{""LEVEL"":1,""DELAY"":0},{""LEVEL"":2,""DELAY"":17}]},{""HOLEID"":""2"",""DETONATORS"":[{""LEVEL"":1,""DELAY"":42}]}],
""DET_ZONE"":{""UTM_ZONE_NUMBER"":29,""LOWER_LEFT_CORNER_NORTHING"":4600005}}]}";

        [Fact]
        public void ExportBecomesTheAutoBlastPlan()
        {
            string xml = new db_XML().generateXML(Json);

            var plan = (PU_AUTO_BLASTPLAN)new XmlSerializer(typeof(PU_AUTO_BLASTPLAN)).Deserialize(new StringReader(xml));
            PATH path = plan.DATA.PATHS[0];
            // BLASTNAME becomes the displayed name unchanged, with its trailing underscore kept.
            Assert.Equal("BENCH_4_", plan.DATA.HEADER.DISPLAYED_NAME);
            // There are three detonators in all: two in hole 1 and one in hole 2.
            Assert.Equal("3", plan.DATA.HEADER.TOTAL_DETS_QUANTITY);
            // SN maps to the PU serial number and MAXTIME to the path's maximum delay, and both
            // end up as strings.
            Assert.Equal("37", path.PU_SERIAL_NUMBER);
            Assert.Equal("42", path.PATH_MAX_DELAY);
            Assert.Equal("4600005", path.DETZONE.LOWER_LEFT_CORNER_NORTHING);
            Assert.Equal("2", path.HOLES[1].HOLE_ID);
            // Order numbers run through the path; levels restart in each hole.
            Assert.Equal("3", path.HOLES[1].DETONATORS[0].ORDER_NUMBER);
            Assert.Equal("1", path.HOLES[1].DETONATORS[0].LEVEL);
            Assert.Equal("17", path.HOLES[0].DETONATORS[1].DELAY);
        }
    }
}
