using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Controles.Import;
using Xunit;

namespace OJalnetra.Tests
{
    [Collection("database")]
    public class SaveFilesTests : ProgramData
    {
        readonly Main main;

        public SaveFilesTests()
        {
            var user = new Usuario { Id = 7, Login = "cloud.user@mail.example", Name = "Cloud User", OriginalPassword = "cloud-pass", ValidUser = 1, DataInitial = "01/01/2026", DataFinal = "31/12/2027", Company = "", ServerAddress = "" };
            DatabaseInserction.addNewUser(user);
            main = new Main(DatabaseExtraction.getSystemUser(), "");
            // The terrain Main_Load builds.
            DefaultTerrain.startTriangulationUsingDefault(main, new DefaultTerrainProperties
            {
                startPoint = new List<double> { 0, 0, 0 }, model = 5, altitud = 10, altitud2 = 10, Angle = 5f, Angle2 = 5f,
                azimuth = -90, Height = 50, widtchToe = 10f, Width = 10f, Width2 = 10f, benchWidth = 20f
            }, false);
            // The terrain's worker ends on the window's thread and sets the bench bottom that a save records.
            for (var until = System.DateTime.Now.AddSeconds(30); main.getBenchBottom() == null && System.DateTime.Now < until; System.Threading.Thread.Sleep(20))
                Application.DoEvents();
        }

        /// <summary>The load leaves the window's context in place and its workers report back to it: let them finish.</summary>
        static void settle(System.Threading.SynchronizationContext context)
        {
            for (var clock = Stopwatch.StartNew(); clock.ElapsedMilliseconds < 3000; System.Threading.Thread.Sleep(20))
                Application.DoEvents();
            System.Threading.SynchronizationContext.SetSynchronizationContext(context);
        }

        public override void Dispose()
        {
            main.Dispose();
            base.Dispose();
        }

        /// <summary>Three holes on Main's terrain charged by one rule, the first two tied by a surface detonator.</summary>
        void drawDesign()
        {
            var config = DatabaseExtraction.getDefaultBoreholesConfig(main);
            var rule = new ChargeRule { Code = 3, RuleName = "Bottom ANFO", DeckNumber = 1, Qty = 4, Metric = true, Explosive = new Explosives { ExplosiveName = "ANFO test", Density = 0.8 } };
            main.AllChargeRules.Add(rule);
            for (int i = 0; i < 3; i++)
            {
                var hole = new Borehole(new Vector3(4 * i, 0, 0), Borehole.typeOfBorehole.Production, config, 12f, 0);
                main.getTerrain().BoreholesList.Add(hole);
                hole.ChargeRuleCode = rule.Code;
            }
            var holes = main.getTerrain().BoreholesList;
            var detonator = new Detonator { Name = "Surface 42", TimeSurface = 42, Length = 6, Color = Color.Red };
            main.getTerrain().ListConnections.Add(new Connection(main) { Borehole1 = holes[0], Borehole2 = holes[1], Main = main, Detonator = detonator });
        }

        [Fact]
        public void SavedDesignOpensAgainThroughTheReaderOfItsVersion()
        {
            var context = System.Threading.SynchronizationContext.Current;
            try
            {
                drawDesign();
                // The rule's explosive stands in the library, which the file then carries.
                main.AllExplosives.Add(new Explosives { ExplosiveName = "ANFO test", Density = 0.8 });
                var before = main.getTerrain().BoreholesList.Select(x => new { x.Number, x.Position, x.ChargeRuleCode, x.Length }).ToList();
                string file = Path.Combine(home, "design.opit");

                // Main.save: the saveFiles graph written with BinaryFormatter.
                using (var stream = new FileStream(file, FileMode.Create))
                    new BinaryFormatter().Serialize(stream, new saveFiles(main, false));

                // Main.timerOpenFile_Tick reads it back; the triangulation then hands it to LoadFile.load.
                saveFiles opened;
                using (var stream = new FileStream(file, FileMode.Open))
                    opened = (saveFiles)new BinaryFormatter().Deserialize(stream);
                Assert.Equal("1.8.6", opened.Version);
                Assert.Equal(3, opened.Boreholes.Count);

                main.getTerrain().BoreholesList.Clear();
                main.getTerrain().ListConnections.Clear();
                main.SaveFilesOpenFile = opened;
                // Where the library's explosive of that name differs, the file's one comes in renamed, with its rule.
                main.AllExplosives.Single(x => x.ExplosiveName == "ANFO test").Density = 0.9;
                // So does the file's detonator, and its connection keeps it.
                main.AllDetonators.Add(new Detonator { Name = "Surface 42", TimeSurface = 17, Length = 6, Color = Color.Blue });

                // A version no reader knows loads nothing.
                new LoadFile(main).load("0.0.1");
                Assert.Empty(main.getTerrain().BoreholesList);

                new LoadFile(main).load(opened.Version);
                var after = main.getTerrain().BoreholesList;
                Assert.Equal(before.Select(x => x.Number), after.Select(x => x.Number));
                Assert.Equal(before.Select(x => x.Position), after.Select(x => x.Position));
                Assert.Equal(before.Select(x => x.ChargeRuleCode), after.Select(x => x.ChargeRuleCode));
                Assert.Equal("Bottom ANFO", main.AllChargeRules.Single(x => x.Code == 3).RuleName);
                Assert.Equal(0.8, main.AllExplosives.Single(x => x.ExplosiveName == main.AllChargeRules.Single(r => r.Code == 3).Explosive.ExplosiveName).Density);
                Assert.Equal(1, main.getTerrain().ListConnections.Count);
                var connection = main.getTerrain().ListConnections[0];
                Assert.Equal(new[] { before[0].Number, before[1].Number, 42 }, new[] { connection.Borehole1.Number, connection.Borehole2.Number, (int)connection.Detonator.TimeSurface });
            }
            finally { settle(context); }
        }

        [Fact]
        public void ReportToAPathHoldsTheDesignsHoles()
        {
            var context = System.Threading.SynchronizationContext.Current;
            // Every page header draws the logo shipped beside the program (Application.StartupPath), here the test host's folder.
            string resources = Path.Combine(Application.StartupPath, "Resources");
            bool placed = !Directory.Exists(resources);
            if (placed)
            {
                Directory.CreateDirectory(Path.Combine(resources, "Images"));
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "Images", "logoHorizontal.png"), Path.Combine(resources, "Images", "logoHorizontal.png"));
            }
            try
            {
                drawDesign();
                foreach (var hole in main.getTerrain().BoreholesList)
                    hole.Number += 70;
                // A note longer than its column wraps over several lines.
                main.getTerrain().BoreholesList[2].Comment = string.Join(" ", Enumerable.Repeat("recheck", 20)) + " collar";
                // The File menu, where the cloud upload starts, fills the list of zones to print that the plans read.
                typeof(Main).GetMethod("buttonFile_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { null, EventArgs.Empty });
                string pdf = Path.Combine(home, "report.pdf");
                // createPDF.GeneratePDFToAddress, the form the cloud upload uses.
                new createPDF().generatePDF(main, main.getPrintOptions(), pdf, "Bench 12 blast");
                var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
                string[] pages = pdftotext.StandardOutput.ReadToEnd().Split('\f');
                pdftotext.WaitForExit();
                string page(string title) => pages.Single(x => Regex.IsMatch(x, title + @"\s"));

                // The summary page counts the holes and names the design's detonator and explosive.
                Assert.Matches(@"Total of Holes\s+3\s", page("Blast Resume"));
                Assert.Contains("Surface 42", page("Blast Resume"));
                Assert.Contains("ANFO test", page("Blast Resume"));
                // The hole table has a row for each hole; each plan names every hole (a landscape plan turned portrait loses its right side).
                Assert.Matches(@"\n\s*71\s.*\n\s*72\s.*\n\s*73\s", page("Borehole Information"));
                Assert.Contains("collar", page("Borehole Information"));
                foreach (string plan in new[] { "Drilling Plan", "Tie-up Plan", "Tie-up Plan: Isoline Arrows" })
                    Assert.Matches(@"\b71\b[\s\S]*\b72\b[\s\S]*\b73\b", page(plan));

                // Holes in one north-south row leave the plans no width: each takes its scale from the height.
                foreach (var hole in main.getTerrain().BoreholesList)
                    hole.Position = new Vector3(0, hole.Position.X, 0);
                new createPDF().generatePDF(main, main.getPrintOptions(), pdf, "Bench 12 blast");
                pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
                pages = pdftotext.StandardOutput.ReadToEnd().Split('\f');
                pdftotext.WaitForExit();
                foreach (string plan in new[] { "Drilling Plan", "Tie-up Plan", "Tie-up Plan: Isoline Arrows" })
                    Assert.Matches(@"\b73\b[\s\S]*\b72\b[\s\S]*\b71\b", page(plan));

                // In imperial units the charge histogram's axis reads in pounds, as its MIC does: 100 kg a window
                // is 220.5 lb, so the grid lines are 55.1 lb apart (165.4 lb, not 75.0 kg, below the top).
                // (The middle hole leaves the row, so that the timed holes triangulate for the time isolines.)
                main.getConfiguration().IsMetric = false;
                var options = new createPDF.printOptions { printHistogram = true };
                main.getTerrain().BoreholesList[1].Position = new Vector3(3, 4, 0);
                for (int i = 0; i < 3; i++)
                    (main.getTerrain().BoreholesList[i].InputedCharge, main.getTerrain().BoreholesList[i].DetonatingTime, main.getTerrain().BoreholesList[i].IsValidDetonatorAndCharge) = (100, 100 * i, new List<bool> { true });
                new createPDF().generatePDF(main, options, pdf, "Bench 12 blast");
                pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
                pages = pdftotext.StandardOutput.ReadToEnd().Split('\f');
                pdftotext.WaitForExit();
                Assert.Matches(@"MIC: 220[.,]5 Lb", page("Histogram per charge"));
                Assert.Matches(@"\b165[.,]4\b", page("Histogram per charge"));
                Assert.DoesNotMatch(@"\b75[.,]0\b", page("Histogram per charge"));
            }
            finally
            {
                if (placed)
                    Directory.Delete(resources, true);
                settle(context);
            }
        }
    
        [Fact]
        public void PrintPresetSavedAndAppliedGivesBackItsOptions()
        {
            var histogram = (DevComponents.DotNetBar.Controls.CheckBoxX)main.ExpandablePanelPrintPlanGeneral().Controls["checkBoxPrintHistogram"];
            var paper = (DevComponents.DotNetBar.Controls.ComboBoxEx)main.ExpandablePanelPrintPlanGeneral().Controls["comboBoxTypeOfPaper"];
            histogram.Checked = true;
            paper.SelectedIndex = 1;
            var presets = new printConfiguration(main);
            Assert.True(presets.save("Wide A3"));
            // A name already in use is refused.
            Assert.False(presets.save("Wide A3"));
            Assert.Equal(new[] { "Wide A3" }, presets.listAll());

            histogram.Checked = false;
            paper.SelectedIndex = 0;
            // Main.buttonPrinConfigurationUse_Click
            presets.mountConfiguration(DatabaseExtraction.getAllPrintOptions().First(x => x.configName == "Wide A3"));
            Assert.True(histogram.Checked);
            Assert.Equal(1, paper.SelectedIndex);

            presets.delete("Wide A3");
            Assert.Empty(presets.listAll());
        }
    }
}
