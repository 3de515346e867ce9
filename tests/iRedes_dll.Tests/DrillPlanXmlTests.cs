/*
 * Builds a one-hole DRPPlan, serialises it with XmlSerializer and reads it back, checking the XML
 * layout and that the hole name and point coordinates survive the round trip as strings.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using iRedes_dll;
using Xunit;

namespace iRedes_dll.Tests
{
    public class DrillPlanXmlTests
    {
        [Fact]
        public void HolesWriteInsideDrillPlanAndReadBack()
        {
            var plan = new DRPPlan
            {
                DrillPlan = new DrillPlan
                {
                    NumberOfHoles = "1",
                    Holes = new List<Hole> { new Hole { HoleName = "H1", StartPoint = new Point { PointX = "10.5", PointY = "2", PointZ = "100" }, EndPoint = new Point { PointZ = "88" } } }
                }
            };
            var serializer = new XmlSerializer(typeof(DRPPlan));
            var writer = new StringWriter();
            serializer.Serialize(writer, plan);
            string xml = writer.ToString();

            // IRVersion is never set in this test, so this value has to come from the DRPPlan type
            // itself.
            Assert.Contains("IRVersion=\"V 1.0\"", xml);
            // Holes must be written straight inside DrillPlan, one element per hole, with no
            // wrapper element around the list.
            Assert.DoesNotContain("<Holes>", xml);
            var back = (DRPPlan)serializer.Deserialize(new StringReader(xml));
            Assert.Equal("H1", back.DrillPlan.Holes[0].HoleName);
            Assert.Equal("10.5", back.DrillPlan.Holes[0].StartPoint.PointX);
            Assert.Equal("88", back.DrillPlan.Holes[0].EndPoint.PointZ);
        }
    }
}
