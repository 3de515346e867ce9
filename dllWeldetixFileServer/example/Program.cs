/*
 * Builds a blast in memory with one charge rule, one connection and two holes, draws a plain logo
 * image in the temp folder, and asks pdfCreator.generatePDF for a report with every section turned
 * on. generatePDF returns an exception instead of throwing. In that case its message goes to
 * standard error and the exit code is 1; otherwise the full output path is printed and the code is
 * 0.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using dllWeldetixFileServer;

namespace pdfCreatorExample
{
    /// <summary>
    /// Builds a MainClass with two holes joined by one connection and writes its PDF report.
    /// Usage: pdfCreatorExample.exe [output.pdf]
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // With no argument, blast.pdf is written to the current directory.
            string path = args.Length > 0 ? args[0] : "blast.pdf";

            Explosive bulk = new Explosive { Name = "Emulsion", Type = "bulk", Density = 1.15, TotalUsed = 84.6 };
            Detonator inhole = new Detonator { Name = "Inhole 500", Type = "InHoleDelay", TimeInhole = 500 };
            Detonator connector = new Detonator { Name = "Connector 42", Type = "SurfaceConnector", Color = "255000000", TimeSurface = 42 };

            // The connection names holes 1 and 2 and the charge rule has code 1; these match the
            // numbers and ChargeRuleId given to the holes below.
            MainClass blast = new MainClass
            {
                BlastPlan = new BlastPlan { Name = "Example 01" },
                BlastGeneralInformation = new BlastGeneralInformation { SiteName = "North pit", Country = "Chile", Location = "Bench 3", Shotfirer = "J. Silva", DBResponsible = "M. Rojas", DateAndTime = DateTime.Today, RockDensity = 2.6, Comments = "Two-hole example." },
                ChargeRuleList = { new ChargeRule { Code = 1, DeckPosition = 1, RuleName = "Main", Qty = 8, UseMeters = true, Explosive = bulk } },
                ConnectionList = { new Connection { Borehole1Number = 1, Borehole2Number = 2, Detonator = connector } },
            };
            for (int i = 1; i <= 2; i++)
            {
                // Hole 1 sits at X = 104 with angle 0, and hole 2 at X = 108 with angle 10, so the
                // two are 4 apart, equal to Spacing.
                Boreholes hole = new Boreholes { Number = i, Type = "Production", Row = 1, Position = new MyVector3 { X = 100 + 4 * i, Y = 200, Z = 50 }, Diameter = 0.1, Burden = 3, Spacing = 4, Stemming = 3, Subdrilling = 1, ChargeRuleId = 1, TotalExplosives = 42.3, Angle = 10 * (i - 1), Azimuth = 90 };
                // Only hole 1 is marked IsFirstHole.
                hole.Decks.Add(new Decks { DeckPosition = 1, Length = 8, Stemming = 3, IsFirstHole = i == 1, InholeDetonator = inhole });
                blast.BoreholesList.Add(hole);
            }

            // The report header needs a logo; a plain one is drawn here.
            string logo = Path.Combine(Path.GetTempPath(), "pdfCreatorExampleLogo.png");
            // The logo file is overwritten on each run, and the bitmap and graphics are disposed
            // once it is saved.
            using (Bitmap bitmap = new Bitmap(400, 100))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.SteelBlue);
                bitmap.Save(logo, ImageFormat.Png);
            }

            pdfCreator.printOptions options = new pdfCreator.printOptions
            {
                explosiveOrdering = true, accessoriesOrdering = true, blastResume = true, comments = true, chargeRuleDesign = true,
                boreholeInformation = true, drillingPlan = true, angleAzimuth = true, tieupPlan = true, connectorLabel = true, scale = true
            };
            // Any failure comes back as the returned exception, which is checked next.
            Exception error = new pdfCreator().generatePDF(blast, options, path, logo, "");
            if (error != null)
            {
                Console.Error.WriteLine(error.Message);
                return 1;
            }
            Console.WriteLine(Path.GetFullPath(path));
            return 0;
        }
    }
}
