/*
 * Builds a minimal PU_AUTO_BLASTPLAN by hand and round-trips it through XmlSerializer. The checks
 * confirm that its lists are written as repeated PATH, HOLE and DETONATOR elements and that the
 * values come back intact.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using teldaria;
using Xunit;

namespace teldaria.Tests
{
    public class PlanXmlTests
    {
        [Fact]
        public void PlanSerialisesToDeclaredElementsAndBack()
        {
            var plan = new PU_AUTO_BLASTPLAN
            {
                CRC = "1A2B",
                DATA = new DATA
                {
                    HEADER = new HEADER { FULL_NAME = "Bench 4", TOTAL_DETS_QUANTITY = "1" },
                    PATHS = new List<PATH> { new PATH { ID = "1", HOLES = new List<HOLE> { new HOLE { HOLE_ID = "7",
                        DETONATORS = new List<DETONATOR> { new DETONATOR { ORDER_NUMBER = "1", DELAY = "25" } } } } } }
                }
            };
            var serializer = new XmlSerializer(typeof(PU_AUTO_BLASTPLAN));
            var writer = new StringWriter();
            serializer.Serialize(writer, plan);
            string xml = writer.ToString();

            // Each list item must be written as its own element, with no PATHS or DETONATORS
            // wrapper around the list, and the negative checks below catch any such wrapper.
            Assert.Contains("<PATH>", xml);
            Assert.Contains("<HOLE>", xml);
            Assert.Contains("<DETONATOR>", xml);
            Assert.DoesNotContain("<PATHS>", xml);
            Assert.DoesNotContain("<DETONATORS>", xml);

            // Reading the same text back shows that the element names map in both directions.
            var back = (PU_AUTO_BLASTPLAN)serializer.Deserialize(new StringReader(xml));
            Assert.Equal("25", back.DATA.PATHS[0].HOLES[0].DETONATORS[0].DELAY);
            Assert.Equal("Bench 4", back.DATA.HEADER.FULL_NAME);
        }
    }
}
