/*
 * Builds a two-hole blast and checks pdfCreator.generatePDF by turning the written PDF back into
 * text with the external pdftotext tool, which has to be on the PATH. generatePDF returns any
 * failure as an exception value instead of throwing. Other tests round-trip the blast through
 * BinaryFormatter, check borehole toe, bench and volume geometry, move a point between bases with
 * Mathes, and parse connection colours.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using dllWeldetixFileServer;
using Xunit;

namespace dllWeldetixFileServer.Tests
{
    public class BlastPackageTests
    {
        private static MainClass twoHoleBlast()
        {
            // Connection 7–8 carries a surface delay of 67, which the tie-up plan check looks for.
            MainClass blast = new MainClass
            {
                BlastPlan = new BlastPlan { Name = "T-17" },
                BlastGeneralInformation = new BlastGeneralInformation { SiteName = "Pit", RockDensity = 2.5 },
                ChargeRuleList = { new ChargeRule { Code = 1, RuleName = "Main", Qty = 8, UseMeters = true, Explosive = new Explosive { Name = "Emulsion", Type = "bulk", TotalUsed = 80 } } },
                ConnectionList = { new Connection { Borehole1Number = 7, Borehole2Number = 8, Detonator = new Detonator { Name = "Connector", Type = "SurfaceConnector", Color = "000128255", TimeSurface = 67 } } },
            };
            for (int i = 0; i < 2; i++)
            {
                // Holes 7 and 8 sit at X 500 and 505 on the same row. ChargeRuleId 1 points at the
                // single charge rule's Code.
                Boreholes hole = new Boreholes { Number = 7 + i, Type = "Production", Row = 1, Position = new MyVector3 { X = 500 + 5 * i, Y = 20, Z = 100 }, Diameter = 0.115, Burden = 3, Spacing = 5, Subdrilling = 1, ChargeRuleId = 1, Stemming = 2.5 };
                // Only hole 7's deck is marked as the first hole, which the round-trip test
                // checks.
                hole.Decks.Add(new Decks { DeckPosition = 1, Length = 8, Stemming = 2.5, IsFirstHole = i == 0 });
                blast.BoreholesList.Add(hole);
            }
            return blast;
        }

        private static string logo()
        {
            // A fixed name is shared by every call and overwritten each time with a blank 200×50
            // PNG.
            string path = Path.Combine(Path.GetTempPath(), "dllWeldetixFileServerTestsLogo.png");
            using (Bitmap bitmap = new Bitmap(200, 50))
            {
                bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            return path;
        }

        private static string pdfText(string path)
        {
            // -layout keeps the page arrangement, and "-" sends the text to standard output. The
            // path is quoted so spaces survive.
            ProcessStartInfo start = new ProcessStartInfo("pdftotext", "-layout \"" + path + "\" -") { RedirectStandardOutput = true, UseShellExecute = false };
            using (Process process = Process.Start(start))
            {
                // Standard output is read to the end before WaitForExit, so a full pipe cannot
                // stall the child process while the test waits.
                string text = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return text;
            }
        }

        [Fact]
        public void GeneratePdfWritesTheHolesAndTheirDelays()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            pdfCreator.printOptions options = new pdfCreator.printOptions { boreholeInformation = true, drillingPlan = true, tieupPlan = true, connectorLabel = true };

            // A null return means the file was written.
            Exception error = new pdfCreator().generatePDF(twoHoleBlast(), options, path, logo(), "");

            Assert.Null(error);
            string text = pdfText(path);
            Assert.Contains("Blast ID: T-17", text);
            Assert.Contains("Borehole Information", text);
            Assert.Contains("505.00", text);
            Assert.Contains("Tie-up Plan", text);
            // The search starts at the "Tie-up Plan" heading, so the 67 matched belongs to that
            // plan rather than to an earlier table.
            Assert.Contains("67", text.Substring(text.IndexOf("Tie-up Plan")));
            System.IO.File.Delete(path);
        }

        [Fact]
        public void GeneratePdfDrawsHolesInOneNorthSouthRowOnThePlans()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            MainClass blast = twoHoleBlast();
            // Hole 8 moves to X 500 and Y 25, directly north of hole 7, so both holes share one X.
            blast.BoreholesList[1].Position = new MyVector3 { X = 500, Y = 25, Z = 100 };
            pdfCreator.printOptions options = new pdfCreator.printOptions { drillingPlan = true, tieupPlan = true, scale = true };

            // Generation runs on a separate task, so a report that never finishes fails the test
            // after 30 seconds instead of hanging the run.
            var generation = System.Threading.Tasks.Task.Run(() => new pdfCreator().generatePDF(blast, options, path, logo(), ""));

            Assert.True(generation.Wait(TimeSpan.FromSeconds(30)), "the report did not finish");
            Assert.Null(generation.Result);
            string text = pdfText(path);
            // After each plan heading the label 8 (Y 25) must come before 7 (Y 20) in the
            // extracted text.
            Assert.Matches(@"Drilling Plan\s+8\b[\s\S]*\b7\b[\s\S]*Tie-up Plan\s+8\b[\s\S]*\b7\b", text);
            System.IO.File.Delete(path);
        }

        [Fact]
        public void GeneratePdfReturnsTheErrorForAnUnwritablePath()
        {
            // Neither the Guid folder nor "missing" is created, so the file cannot be opened. The
            // DirectoryNotFoundException this raises derives from IOException.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "missing", "blast.pdf");

            Exception error = new pdfCreator().generatePDF(twoHoleBlast(), new pdfCreator.printOptions { tieupPlan = true }, path, logo(), "");

            Assert.IsAssignableFrom<IOException>(error);
        }

        [Fact]
        public void PackageDeserialisesBackToTheSameHoles()
        {
            MainClass blast = twoHoleBlast();
            MemoryStream stream = new MemoryStream();
            // Serialising needs every type in the object graph to be marked serializable.
            new BinaryFormatter().Serialize(stream, blast);
            stream.Position = 0;

            MainClass read = (MainClass)new BinaryFormatter().Deserialize(stream);

            // Holes are compared by number, collar X and Y, and Length(), in list order.
            Assert.Equal(blast.BoreholesList.Select(x => (x.Number, x.Position.X, x.Position.Y, x.Length())), read.BoreholesList.Select(x => (x.Number, x.Position.X, x.Position.Y, x.Length())));
            Assert.True(read.BoreholesList[0].Decks[0].IsFirstHole);
            Assert.Equal(67, read.ConnectionList[0].Detonator.TimeSurface);
        }

        [Fact]
        public void InclinedHoleReachesItsToeAlongTheAzimuth()
        {
            // The expected toe lies 10 along +X at the same height, so Angle 90 lays the hole
            // level and Azimuth 90 points it along X.
            Boreholes hole = new Boreholes { Position = new MyVector3 { X = 10, Y = 20, Z = 100 }, Angle = 90, Azimuth = 90, Subdrilling = 2, Burden = 3, Spacing = 4 };
            hole.Decks.Add(new Decks { Length = 7, Stemming = 3 });

            MyVector3 toe = hole.getToePosition();

            // The expected values fit a hole length of deck Length plus Stemming: 7 + 3 = 10 here,
            // and 9 + 3 = 12 in the next test.
            Assert.Equal(20, toe.X, 3);
            Assert.Equal(20, toe.Y, 3);
            Assert.Equal(100, toe.Z, 3);
            // 3 × 4 × 8 = 96, burden times spacing times 8, which is the hole length of 10 less
            // the subdrilling of 2.
            Assert.Equal(3 * 4 * 8, hole.getVolume(), 6);
        }

        [Fact]
        public void VerticalHoleBenchIsAboveTheSubdrilling()
        {
            Boreholes hole = new Boreholes { Position = new MyVector3 { Z = 100 }, Subdrilling = 1 };
            hole.Decks.Add(new Decks { Length = 9, Stemming = 3 });

            // The bench is the subdrilling above the toe: 88 + 1 = 89.
            Assert.Equal(89, hole.getBenchPosition(), 3);
            // With Angle left at 0 the hole runs straight down 9 + 3 = 12 from Z 100.
            Assert.Equal(88, hole.getToePosition().Z, 3);
        }

        [Fact]
        public void PointsGoToANewBaseAndBack()
        {
            // The new x axis is (0, 1, 0), the new y axis is (−1, 0, 0), and z is unchanged.
            List<Vector3> rotated = new List<Vector3> { new Vector3(0, 1, 0), new Vector3(-1, 0, 0), Vector3.UnitZ() };

            Vector3 inBase = Mathes.getPointInNewBase(new Vector3(2, 3, 4), rotated);
            Vector3 back = Mathes.getPointInCanonicBase(inBase, rotated);

            // Each coordinate is the point projected on an axis: (2, 3, 4) gives 3 on (0, 1, 0),
            // −2 on (−1, 0, 0) and 4 on z.
            Assert.Equal(new[] { 3f, -2f, 4f }, new[] { inBase.X, inBase.Y, inBase.Z });
            // Going back to the canonic base recovers the original point exactly.
            Assert.Equal(new[] { 2f, 3f, 4f }, new[] { back.X, back.Y, back.Z });
        }

        [Fact]
        public void ConnectionColourReadsThreeDigitChannelsOrFallsBackToGrey()
        {
            pdfCreator creator = new pdfCreator();

            // "000128255" is read as three three-digit channels, 000, 128 and 255. A string as
            // short as "12" gives grey 168.
            Assert.Equal(new byte[] { 0, 128, 255 }, rgb(creator.getColorFromString("000128255")));
            Assert.Equal(new byte[] { 168, 168, 168 }, rgb(creator.getColorFromString("12")));
        }

        /// <summary>
        /// Only the colour channels are compared. Alpha is left out.
        /// </summary>
        private static byte[] rgb(PdfSharp.Drawing.XColor color) => new[] { color.R, color.G, color.B };
    }
}
