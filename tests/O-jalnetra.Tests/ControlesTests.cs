/*
 * Tests fragmentation size curves, and the program's WinForms controls driven without being shown:
 * unit conversion on the pattern panel, prepared rows, electronic delay chains, fitting of the
 * vibration attenuation law, the hole editor and its length clamping, the boretrack map, Robit row
 * parsing, loading of selective charge rules, optimization opened in feet, and the MWD length
 * chart. The database-backed tests share the "database" collection and ProgramData; openMain
 * builds a Main with the default terrain and pumps messages until the bench bottom is set.
 * field<T> reads a control's fields by reflection, and Load or click handlers are invoked by
 * reflection with placeholder arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Controles.Fragmentation;
using WinFormsGraphicsDevice.Controles.Import;
using WinFormsGraphicsDevice.Controles.PatternAndLineControl;
using Xunit;

namespace OJalnetra.Tests
{
    /// <summary>
    /// Outside the database collection; these curves need no Main.
    /// </summary>
    public class FragmentationTests
    {
        [Fact]
        public void SizeCurvePassesX50AtHalfAndGrowsWithThePassingShareForBothModels()
        {
            // The two exporters differ in model and in the third argument, 0 versus 1000; the KCO
            // D99 is later compared against 1000, and D50 must equal the 300 given fourth.
            var kuzRam = new CsvExporter(1.5, 0, 0, 300, 10, 3, 4, 115, 8, 1, 100, 1.2, "bench 1", FragmentationPrediction.ModelType.KUZ_RAM, "A");
            var kco = new CsvExporter(1.5, 0, 1000, 300, 10, 3, 4, 115, 8, 1, 100, 1.2, "bench 1", FragmentationPrediction.ModelType.KCO, "B");
            // Called on the Kuz-Ram exporter with the KCO one in the list; the loop below expects
            // D values on both.
            kuzRam.CalculateDValuesByList(new List<CsvExporter> { kco });

            foreach (var curve in new[] { kuzRam, kco })
            {
                var sizes = new[] { curve.D01, curve.D05, curve.D10, curve.D20, curve.D25, curve.D50, curve.D75, curve.D80, curve.D90, curve.D95, curve.D99 };
                // Precision 0 means D50 must round to 300.
                Assert.Equal(300, curve.D50, 0);
                // Zip pairs each size with the next one, so every step from D01 up to D99 must be
                // strictly larger.
                Assert.True(sizes.Zip(sizes.Skip(1), (a, b) => a < b).All(x => x));
            }
            // KCO (Swebrec) stays below its Xmax.
            Assert.True(kco.D99 < 1000);
        }
    }

    [Collection("database")]
    public class ControlesTests : ProgramData
    {
        /// <summary>
        /// GetField returns null for an unknown name, which makes GetValue throw a
        /// NullReferenceException.
        /// </summary>
        internal static T field<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);

        internal static Main openMain()
        {
            var user = new Usuario { Id = 7, Login = "cloud.user@mail.example", Name = "Cloud User", OriginalPassword = "cloud-pass", ValidUser = 1, DataInitial = "01/01/2026", DataFinal = "31/12/2027", Company = "", ServerAddress = "" };
            DatabaseInserction.addNewUser(user);
            // Registers user 7, builds a Main and starts the default terrain from fixed
            // properties.
            var main = new Main(DatabaseExtraction.getSystemUser(), "");
            // The terrain Main_Load builds.
            DefaultTerrain.startTriangulationUsingDefault(main, new DefaultTerrainProperties
            {
                startPoint = new List<double> { 0, 0, 0 }, model = 5, altitud = 10, altitud2 = 10, Angle = 5f, Angle2 = 5f,
                azimuth = -90, Height = 50, widtchToe = 10f, Width = 10f, Width2 = 10f, benchWidth = 20f
            }, false);
            // The terrain's worker ends on the window's thread and sets the bench bottom that a save records.
            for (var until = System.DateTime.Now.AddSeconds(30); main.getBenchBottom() == null && System.DateTime.Now < until; System.Threading.Thread.Sleep(20))
                Application.DoEvents();
            // Returns once the bench bottom is set or 30 s have passed; after a timeout the Main
            // is returned without it.
            return main;
        }

        /// <summary>
        /// In feet the pattern panel converts displayed values but keeps metres; prepared rows list
        /// only rows of two or more holes, in click order, and Escape restores each hole's row.
        /// </summary>
        [Fact]
        public void PatternKeepsItsSettingsInMetresAndPreparedRowsListRowsOfTwoOrMoreHolesInClickOrder()
        {
            using (Main main = openMain())
            {
                // In feet the panel shows the pattern's metres times 3.281 and keeps what is typed in metres.
                main.getConfiguration().IsMetric = false;
                // The panel reads the Pattern when it is built: 9.843 is 3 m × 3.281.
                var panel = new WinFormsGraphicsDevice.Controles.Pattern.Pattern(main);
                Assert.Equal(9.843m, Math.Round(field<NumericUpDown>(panel, "burden").Value, 3));
                // 16.405 ft ÷ 3.281 = 5 m, which the Pattern's Burden must hold.
                field<NumericUpDown>(panel, "burden").Value = 16.405m;
                field<NumericUpDown>(panel, "numberOfRows").Value = 2;
                Assert.Equal(5f, main.getTerrain().Pattern.Burden, 3);
                Assert.Equal(2, main.getTerrain().Pattern.NumberOfRows);
                // Metric is restored so the holes below are placed in metres.
                main.getConfiguration().IsMetric = true;

                var config = new DefaultBoreholeConfig { Diameter = 0.115f, Stemming = 2, Subdrilling = 1 };
                // Three holes 4 m apart along x and one 4 m along y from the first.
                var holes = new[] { new Vector3(0, 0, 0), new Vector3(4, 0, 0), new Vector3(8, 0, 0), new Vector3(0, 4, 0) }
                    .Select(p => new Borehole(p, Borehole.typeOfBorehole.Production, config, 10f, 0)).ToList();
                main.getTerrain().BoreholesList.AddRange(holes);

                using (var rows = new prepareRows(main))
                {
                    // The form is never shown, so its Load handler is called directly.
                    typeof(prepareRows).GetMethod("prepareRows_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(rows, new object[] { null, EventArgs.Empty });
                    // Holes 2 and 0 go into row 1, then the row number is set to 2 and hole 3 is
                    // added to it.
                    rows.tryInsertNew(holes[2]);
                    rows.tryInsertNew(holes[0]);
                    rows.tryUpdateNumericUpDown(1);
                    rows.tryInsertNew(holes[3]);

                    // Row 1 holds the two holes in the order clicked; row 2, with one hole, is not a row.
                    var row = Assert.Single(rows.prepareRowsNumberAndBorehole);
                    // Row 2 holds a single hole, so only row 1 is listed.
                    Assert.Equal(1, row.number);
                    Assert.Equal(new[] { holes[2].Position, holes[0].Position }, row.points);
                    // Hole 3 still carries row 2 even though that row is not listed.
                    Assert.Equal(2, holes[3].NumberRowPrepared);

                    // Cancel gives every hole back the row it had.
                    rows.escPress();
                    // Every hole starts at row 0, so the restored value is 0 for all of them.
                    Assert.All(holes, h => Assert.Equal(0, h.NumberRowPrepared));
                }
            }
        }

        /// <summary>
        /// Delays follow the chain of links rather than the order they were added in, and later
        /// changes reach the holes through the FindDetonatingTimes workers.
        /// </summary>
        [Fact]
        public void ElectronicLinksChainHoleAndRowDelaysFromTheFirstTimeAndTheTimesStayOnTheHoles()
        {
            using (Main main = openMain())
            {
                var config = new DefaultBoreholeConfig { Diameter = 0.115f, Stemming = 2, Subdrilling = 1 };
                var holes = new[] { new Vector3(0, 0, 0), new Vector3(4, 0, 0), new Vector3(4, 4, 0) }
                    .Select(p => new Borehole(p, Borehole.typeOfBorehole.Production, config, 10f, 0)).ToList();
                foreach (var hole in holes)
                    hole.InholeDetonator = new WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator { TypeDetonator = WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic };
                main.getTerrain().BoreholesList.AddRange(holes);

                using (var tool = new ElectronicTool(main))
                {
                    // Links given in reverse order: the times still follow the chain.
                    tool.connectionInterRows.Add(new holesAndElectronic { b1 = holes[1], b2 = holes[2] });
                    // The inter-row link 1→2 is added before the inter-hole link 0→1.
                    tool.connectionInterHoles.Add(new holesAndElectronic { b1 = holes[0], b2 = holes[1] });
                    // Changing firstTime recomputes the times: hole 0 gets 10, hole 1 gets 10 + 25
                    // = 35, and hole 2 gets 35 + 100 = 135.
                    field<NumericUpDown>(tool, "firstTime").Value = 10;

                    // First time 10, 25 ms between holes, 100 ms between rows.
                    Assert.Equal(new[] { 10.0, 35.0, 135.0 }, holes.Select(h => (double)h.DetonatingTime));
                    // With 60 ms between rows, hole 2's in-hole time becomes 35 + 60 = 95.
                    field<NumericUpDown>(tool, "interRows").Value = 60;
                    Assert.Equal(95.0, holes[2].InholeDetonator.TimeInhole, 3);

                    // FindDetonatingTimes runs after each change (FindTimesAux waits, then FindTimes).
                    Func<string, System.ComponentModel.BackgroundWorker> worker = name => (System.ComponentModel.BackgroundWorker)typeof(WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.FindDetonatingTimes)
                        .GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main.FindDetonatingTimes);
                    // Waits up to 10 s, pumping messages with DoEvents so the workers' completion
                    // handlers can run on this thread.
                    var until = DateTime.Now.AddSeconds(10);
                    while (DateTime.Now < until && (worker("FindTimesAux").IsBusy || worker("FindTimes").IsBusy))
                        Application.DoEvents();
                    Assert.False(worker("FindTimes").IsBusy);
                    // After the workers finish, hole 2's detonating time matches its new in-hole
                    // time of 95.
                    Assert.Equal(new[] { 10.0, 35.0, 95.0 }, holes.Select(h => (double)h.DetonatingTime));
                }
            }
        }

        /// <summary>
        /// Fewer than two readings leave the labels untouched; five exact readings must give back
        /// K, beta and alpha.
        /// </summary>
        [Fact]
        public void AttenuationFitsTheLawOfTheReadingsAndWantsAtLeastTwo()
        {
            using (Main main = openMain())
            {
                main.switchButtonScaledDistance.Value = true;
                main.switchButtonRegression.Value = true;
                var attenuation = main.MyVibrationOptions;
                attenuation.selectedChart = 1;

                // A single reading is refused: the labels keep what they had.
                main.k1.Text = "none";
                // A single reading at distance 10 with charge 100.
                attenuation.ListVibrationInfo = new List<WinFormsGraphicsDevice.Controles.Import.Vibration.VibrationInfo> { reading(10, 100) };
                attenuation.updateInfo();
                // The label keeps "none", so updateInfo did not write a result.
                Assert.Equal("none", main.k1.Text);

                // Readings on PPV = 1000 SD^-1.6 (SD by the square root of the charge) give K, beta and alpha back.
                attenuation.ListVibrationInfo = new[] { 200.0, 50, 400, 100, 800 }.Select(d => reading(d, 100)).ToList();
                // With charge 100, √100 = 10, so the SDs are 20, 5, 40, 10 and 80; alpha 0.80 is
                // half of 1.6, since SD divides by the charge's square root.
                attenuation.updateInfo();
                Assert.Equal("1000", main.k1.Text);
                Assert.Equal("-1.60", main.beta1.Text);
                Assert.Equal("0.80", main.alfa1.Text);
                // The readings come back sorted by SD, 5 to 80, not in the order they were given.
                Assert.Equal(new[] { 5.0, 10, 20, 40, 80 }, attenuation.ListVibrationInfo.Select(x => Math.Round(x.SdSquare, 3)));
            }
        }

        /// <summary>
        /// Builds a reading exactly on PPV = 1000 SD^-1.6: the three components are equal, Sum is
        /// their vector magnitude ppv√3, and SdCubic uses the cube root of the charge.
        /// </summary>
        private static WinFormsGraphicsDevice.Controles.Import.Vibration.VibrationInfo reading(double distance, double charge)
        {
            // For instance, distance 200 and charge 100 give sd = 20 and ppv = 1000 × 20^-1.6.
            double sd = distance / Math.Sqrt(charge), ppv = 1000 * Math.Pow(sd, -1.6);
            return new WinFormsGraphicsDevice.Controles.Import.Vibration.VibrationInfo
            {
                Charge = charge, Distance = distance, IsValid = true, Trans = ppv, Vert = ppv, Longi = ppv, Sum = ppv * Math.Sqrt(3),
                SdSquare = sd, SdCubic = distance / Math.Pow(charge, 0.3333333)
            };
        }

        [Fact]
        public void EditAllHolesOpensOneEditorWithTheHolesAverages()
        {
            using (Main main = openMain())
            {
                // Uses the default hole configuration and the first drilling stored in the
                // database.
                var config = DatabaseExtraction.getDefaultBoreholesConfig(main);
                var drill = DatabaseExtraction.getDrillingFromDB(main)[0];
                for (int i = 0; i < 3; i++)
                    main.getTerrain().BoreholesList.Add(new Borehole(new Vector3(4 * i, 0, 0), Borehole.typeOfBorehole.Production, config, 10f, 0) { Stemming = 2.5f, Drilling = drill });

                // Calls Main's private click handler by name with a null sender.
                ImportTests.call(main, "buttonItemEditAllHoles_Click", null, EventArgs.Empty);
                // Single asserts that exactly one editor was opened for all three holes.
                var info = Application.OpenForms.OfType<BoreholeInfo>().Single();
                try
                {
                    // All holes are 10 m long with 2.5 stemming, so their averages equal those
                    // values.
                    Assert.Equal(10m, Math.Round(field<NumericUpDown>(info, "numericLength").Value, 2));
                    Assert.Equal(2.5m, Math.Round(field<NumericUpDown>(info, "numericStemming").Value, 2));
                }
                finally { info.Close(); }
            }
        }

        [Fact]
        public void LengthRefusesNegativeAndAShorterHoleClampsStemmingThenSubdrilling()
        {
            using (Main main = openMain())
            {
                // A vertical hole 10 m long with 2.5 stemming and 1 subdrilling.
                var hole = new Borehole(new Vector3(5, 5, 0), Borehole.typeOfBorehole.Production,
                    new DefaultBoreholeConfig { Angle = 0, Azimuth = 0, Burden = 3, Spacing = 4, Diameter = 0.115f, Stemming = 2.5f, Subdrilling = 1 }, 10f, 0);
                main.getTerrain().BoreholesList.Add(hole);

                using (var info = new BoreholeInfo(main, new List<Borehole> { hole }))
                {
                    var length = field<NumericUpDown>(info, "numericLength");
                    var stemming = field<NumericUpDown>(info, "numericStemming");
                    var subdrilling = field<NumericUpDown>(info, "numericSubdrilling");
                    Assert.Equal(10m, Math.Round(length.Value, 2));

                    // NumericUpDown.Value throws ArgumentOutOfRangeException outside its Minimum
                    // and Maximum, so -1 never reaches the hole and its length stays 10.
                    Assert.Throws<ArgumentOutOfRangeException>(() => length.Value = -1);
                    Assert.Equal(10f, hole.Length, 2);

                    // At length 3, stemming 2.5 still fits, so only subdrilling is cut, to 3 − 2.5
                    // = 0.5.
                    length.Value = 3;
                    Assert.Equal(2.5m, stemming.Value);
                    Assert.Equal(0.5m, subdrilling.Value);
                    Assert.Equal(0.5f, hole.Subdrilling, 3);
                    Assert.Equal(3f, hole.Length, 2);

                    // At length 2, stemming is cut to 2 and subdrilling to 0.
                    length.Value = 2;
                    Assert.Equal(2m, stemming.Value);
                    Assert.Equal(0m, subdrilling.Value);
                    Assert.Equal(2f, hole.Stemming, 3);
                }
            }
        }

        [Fact]
        public void BoretrackMapOfHolesInOneNorthSouthRowStaysInsideItsPanel()
        {
            using (Main main = openMain())
            {
                var config = DatabaseExtraction.getDefaultBoreholesConfig(main);
                // Two holes share x = 5 and differ only in y (0 and 10), so they form one
                // north–south row.
                main.getTerrain().BoreholesList.Add(new Borehole(new Vector3(5, 0, 0), Borehole.typeOfBorehole.Production, config, 10f, 0) { Number = 1 });
                main.getTerrain().BoreholesList.Add(new Borehole(new Vector3(5, 10, 0), Borehole.typeOfBorehole.Production, config, 10f, 0) { Number = 2 });
                // Opened for hole numbers 1 and 2 with an empty list of lists.
                using (var select = new WinFormsGraphicsDevice.Controles.Boretrack.BoretrackSelectNumber(main, new List<int> { 1, 2 }, new List<List<int>>()))
                {
                    var panel = field<Panel>(select, "panel1");
                    var holes = field<List<DevComponents.DotNetBar.ButtonX>>(select, "allholesbuttons");
                    Assert.Equal(2, holes.Count);
                    // Each hole button's Y must lie between -10 and the panel's height.
                    Assert.All(holes, b => Assert.InRange(b.Location.Y, -10, panel.Height));
                }
            }
        }

        [Fact]
        public void RobitRowsAfterAShortRowAreStillRead()
        {
            // A header, a full row, a three-cell row, then another full row.
            var data = new List<List<string>>
            {
                new List<string> { "HoleName", "HolePositionX", "HolePositionY", "HolePositionZ", "MeasurementAzimuth", "MeasurementInclination", "MeasurementPosition" },
                new List<string> { "A1", "1", "2", "3", "90", "10", "0" },
                new List<string> { "A1", "1", "2" },
                new List<string> { "A2", "4", "5", "6", "180", "12", "1" },
            };
            // The three-cell row does not stop parsing, and A2 after it is still read.
            Assert.Equal(new[] { "A1", "A2" }, WinFormsGraphicsDevice.Controles.Boretrack.robit.getRobit(data).Select(x => x.HoleName));
        }

        [Fact]
        public void ChargeSelectiveReadsBackACommaDecimalRange()
        {
            // Stores a rule whose lower bound uses a decimal comma.
            DatabaseUpdate.updateJson("ChargeSelectiveByLength", "[{\"from\":\"10,5\",\"to\":\"20\",\"ruleName\":\"R\"}]");
            using (var form = new ChargeSelective())
            {
                // The form is not shown, so its Load handler is called directly.
                typeof(ChargeSelective).GetMethod("ChargeSelective_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                // Cell [0, 0] is the first column of the first row and must read as 10.5.
                Assert.Equal(10.5, Convert.ToDouble(field<DataGridView>(form, "dataGridView1")[0, 0].Value));
            }
        }

        [Fact]
        public void OptimizationReopenedInFeetShowsItsMetricBackupConvertedOnce()
        {
            using (Main main = openMain())
            {
                main.getConfiguration().IsMetric = false;
                // The backup holds metric values, with a burden of 3 m.
                var backup = new backupInformationOptimization { burden = 3, spacing = 3.5, stemming = 2, subdrilling = 1, numberOfHoles = 20, rws = 100, density = 1200, rockfactor = 8, costSi = 5, costExplosive = 1, costDrilling = 10, porcentagemPasante = 80, pasanteMaximo = 500 };
                // Shown in feet, the burden must read 3 × 3.281 = 9.843, the result of a single
                // conversion.
                using (var optimization = new Optimization(main, backup))
                    Assert.Equal(9.843, field<DevComponents.Editors.DoubleInput>(optimization, "burden").Value, 3);
                // Metric is restored after the check.
                main.getConfiguration().IsMetric = true;
            }
        }

        [Fact]
        public void LengthChartOfOneHoleOutsideTheTargetColoursItBlue()
        {
            // Builds a vertical hole at the origin starting at Z 100 and ending at endZ.
            WinFormsGraphicsDevice.MWD_api.Model.Hole mwdHole(string endZ) => new WinFormsGraphicsDevice.MWD_api.Model.Hole
            {
                HoleId = "1",
                StartPoint = new WinFormsGraphicsDevice.MWD_api.Model.StartPoint { IRPointX = "0", IRPointY = "0", IRPointZ = "100" },
                EndPoint = new WinFormsGraphicsDevice.MWD_api.Model.EndPoint { IRPointX = "0", IRPointY = "0", IRPointZ = endZ }
            };
            // Planned 10 m, drilled 12 m: one pair, so the largest and smallest difference are equal.
            var length = field<WinFormsGraphicsDevice.Controles.Garvobex.LengthControl>(new WinFormsGraphicsDevice.Controles.Garvobex.BullEyeMWD(), "lengthControl");
            // The planned hole ends at 90 (10 m) and the drilled hole at 88 (12 m).
            length.ReceiveData(new List<WinFormsGraphicsDevice.MWD_api.Model.Hole> { mwdHole("90") }, new List<WinFormsGraphicsDevice.MWD_api.Model.Hole> { mwdHole("88") });
            // Item4 is the 2 m difference, 12 − 10.
            Assert.Equal(2, length.dataHoles.Single().Item4, 3);
            // Item3 is the colour given to that hole, which must be blue.
            Assert.Equal(System.Drawing.Color.Blue.ToArgb(), length.dataHoles.Single().Item3.ToArgb());
        }
    }
}
