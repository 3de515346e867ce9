/*
 * Writes a two-hole DRPPlan to a temporary file and reads it through iRedesClass.readIRedes,
 * checking how string ids and start and end points become hole numbers, lengths and directions.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Xunit;

namespace iRedes_dll.Tests
{
    public class ReadPlanTests
    {
        [Fact]
        public void HolesComeBackWithNumbersLengthsAndDirections()
        {
            var plan = new DRPPlan
            {
                DrillPlan = new DrillPlan
                {
                    NumberOfHoles = "2",
                    Holes = new List<Hole>
                    {
                        new Hole { HoleId = "12", StartPoint = new Point { PointX = "100", PointY = "200", PointZ = "50" }, EndPoint = new Point { PointX = "100", PointY = "200", PointZ = "38" } },
                        new Hole { HoleId = "B", StartPoint = new Point { PointX = "110,5", PointY = "200", PointZ = "50" }, EndPoint = new Point { PointX = "113,5", PointY = "200", PointZ = "46" } }
                    }
                }
            };
            string file = Path.GetTempFileName();
            using (var writer = new StreamWriter(file))
            {
                new XmlSerializer(typeof(DRPPlan)).Serialize(writer, plan);
            }

            // readIRedes takes a file path, so the plan is read before the temporary file is
            // deleted.
            List<iRedesClass.HoleIredes> holes = iRedesClass.readIRedes(file);
            File.Delete(file);

            // Id "12" parses to 12, while the non-numeric "B" is expected to come back as 2, its
            // one-based place in the list.
            Assert.Equal(new[] { 12, 2 }, new[] { holes[0].Number, holes[1].Number });
            // The first hole drops straight from Z 50 to Z 38, so its length is 12 and its angle
            // from vertical is 0.
            Assert.Equal(12, holes[0].Length, 9);
            Assert.Equal(0, holes[0].Angle, 9);
            // X was written as "110,5", so the reader has to accept a comma as the decimal
            // separator.
            Assert.Equal(110.5, holes[1].X);
            // The second hole moves 3 in X and 4 in Z, so its length is sqrt(9 + 16) = 5.
            Assert.Equal(5, holes[1].Length, 9);
            // Leaning 3 m east over 4 m down.
            Assert.Equal(36.8699, holes[1].Angle, 4);
            Assert.Equal(90, holes[1].Azimuth, 9);
        }
    }
}
