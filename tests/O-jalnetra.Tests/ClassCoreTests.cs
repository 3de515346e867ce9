using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.Triangulation;
using WinFormsGraphicsDevice.Controles.Garvobex.StemmingControlClass;
using Xunit;

namespace OJalnetra.Tests
{
    /// <summary>Class/ core and the XNA math through the program's own code.</summary>
    [Collection("database")]
    public class ClassCoreTests : ProgramData
    {
        static Main OpenMain()
        {
            var user = new Usuario { Id = 7, Login = "core.user@mail.example", Name = "Core User", OriginalPassword = "core-pass", ValidUser = 1, DataInitial = "01/01/2026", DataFinal = "31/12/2027", Company = "", ServerAddress = "" };
            DatabaseInserction.addNewUser(user);
            var main = new Main(DatabaseExtraction.getSystemUser(), "");
            if (main.getTerrain() == null) main.setTerrain(new Terrain(main));
            return main;
        }

        static void FlatBench(Main main, double level)
        {
            var terrain = new List<Vector3> { new Vector3(0, 0, 100), new Vector3(40, 0, 100), new Vector3(40, 40, 100), new Vector3(0, 40, 100) };
            main.setBenchBottom(new BenchBottom(terrain, main, level, 0, 0));
        }

        string TempFile(string name, string text)
        {
            Directory.CreateDirectory(home);
            string path = Path.Combine(home, name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void BoreholeToeIsTheCollarMovedAlongAngleAndAzimuthToTheBenchPlusSubdrilling()
        {
            using (Main main = OpenMain())
            {
                // A flat bench floor at z = 88 under a terrain at z = 100.
                FlatBench(main, 88);

                // Angle 30 from vertical, azimuth 90 (east, +X): direction (sin 30, 0, -cos 30) =
                // (0.5, 0, -0.8660). The hole meets z = 88 after 12 / 0.8660 = 13.8564 m; the charge
                // runs from the 3 m stemming to 1 m past the bench: 13.8564 - 3 + 1 = 11.8564 m, so
                // Length = 3 + 11.8564 = 14.8564 and the toe is (10 + 7.4282, 20, 100 - 12.8660).
                var config = new DefaultBoreholeConfig { Angle = 30, Azimuth = 90, Stemming = 3, Subdrilling = 1, Diameter = 0.1f };
                var inclined = new Borehole(new Vector3(10, 20, 100), Borehole.typeOfBorehole.Production, config);
                Assert.Equal(14.8564, inclined.Length, 3);
                AssertNear(new Vector3(17.4282f, 20, 87.1340f), inclined.getToePosition());
                AssertNear(new Vector3(16.9282f, 20, 88), inclined.getBenchPosition());

                // Vertical (angle 0): straight down 12 m to the bench and 1 m of subdrilling, toe at z = 87.
                var vertical = new Borehole(new Vector3(30, 30, 100), Borehole.typeOfBorehole.Production, new DefaultBoreholeConfig { Angle = 0, Azimuth = 0, Stemming = 3, Subdrilling = 1, Diameter = 0.1f });
                Assert.Equal(13, vertical.Length, 3);
                AssertNear(new Vector3(30, 30, 87), vertical.getToePosition());
                // Its 3 x 4 m block holds the 1 m of subdrilling once, or not at all.
                vertical.Burden = 3; vertical.Spacing = 4; vertical.LineNumber = 2;
                Assert.Equal(3 * 4 * 13, vertical.getVolume3(true), 3);
                Assert.Equal(3 * 4 * 12, vertical.getVolume3(false), 3);

                // Turning the inclined hole to azimuth 0 (north, +Y) and recomputing swings the toe
                // round the collar: (10, 20 + 7.4282, 87.1340).
                inclined.Azimuth = 0;
                inclined.update();
                AssertNear(new Vector3(10, 27.4282f, 87.1340f), inclined.getToePosition());
            }
        }

        static void AssertNear(Vector3 expected, Vector3 actual)
        {
            Assert.True(Vector3.Distance(expected, actual) < 1e-3f, "expected " + expected + " got " + actual);
        }

        [Fact]
        public void TriangulationOfASmallTerrainKeepsItsPointsAndCoversTheGridWithEightTriangles()
        {
            // A 3 x 3 grid, 10 m apart, on the slope z = 100 + 0.1 x. Delaunay on n points with h on
            // the hull gives 2n - 2 - h triangles: 2*9 - 2 - 8 = 8, i.e. 24 indices. The points are
            // moved into the regression plane's base and back, so they come out where they went in.
            var points = new List<Vector3>();
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    points.Add(new Vector3(i * 10, j * 10, 100 + i));

            var result = TriangulationOperations.getTriangulation(points);

            Assert.Equal(24, result.indices.Count);
            Assert.Equal(9, result.vertices.Count);
            for (int k = 0; k < 9; k++)
                Assert.True(Vector3.Distance(points[k], result.vertices[k]) < 1e-3, "vertex " + k + " " + result.vertices[k]);
            // Every point is a corner of some triangle.
            Assert.Equal(9, result.indices.Distinct().Count());
        }

        [Fact]
        public void KcoFragmentationGivesTheKuznetsovMeanAtFiftyPercentPassing()
        {
            // Bulk explosive 1.2 g/cm3 in a 100 mm hole, bench 10 m, subdrilling 1 m, stemming 3 m:
            //   Q = pi * 0.05^2 * (10 + 1 - 3) * 1200 = 75.398 kg; V = 3 * 4 * (10 + 1) = 132 m3;
            //   PF = 75.398 / 132 = 0.57120 kg/m3.
            // Kuznetsov with A = 7 and RWS 115: x50 = 7 * PF^-0.8 * Q^(1/6) * 10
            //   = 7 * 1.56518 * 2.05543 * 10 = 225.20. At 50 % passing Swebrec gives x50 itself,
            //   at 100 % it gives xmax = (3 + 4) / 2 * 1000 = 3500.
            var explosive = new Explosives { TypeExplosive = Explosives.typeOfExplosive.bulk, Density = 1.2, Rws = 115 };
            var model = new FragmentationModelKCO { BenchHeight = 10, Subdrilling = 1, DrillingDiameter = 100, Burden = 3, Spacing = 4, RockFactor = 7, DrillingError = 0.1, Passing = 50 };

            double x50 = model.GetGranulometry(explosive, 3);
            Assert.Equal(225.20, x50, 1);
            model.Passing = 100;
            Assert.Equal(3500, model.GetGranulometry(explosive, 3), 6);

            // A cartridged explosive counts whole column lengths: 8 m / 0.5 m * 2.5 kg = 40 kg;
            //   PF = 40 / 132 = 0.30303; x50 = 7 * 0.30303^-0.8 * 40^(1/6) * 10 = 7 * 2.59901 * 1.84931 * 10 = 336.45.
            var cartridge = new Explosives { TypeExplosive = Explosives.typeOfExplosive.cartridge, Length = 0.5, Weight = 2.5, Rws = 115 };
            model.Passing = 50;
            Assert.Equal(336.45, model.GetGranulometry(cartridge, 3), 1);
        }

        [Fact]
        public void ObjParserReadsVerticesAndOneBasedFacesAndSkipsAMalformedFace()
        {
            // Vertices rounded to 3 decimals; "f 1/1 2/2 3/3" gives 0-based 0, 1, 2. The face line
            // "f one two three" does not parse and is dropped, the file still reads.
            string path = TempFile("small.obj",
                "# small\n" +
                "v 1.0001 2.0000 3.0000\n" +
                "v 11.0000 2.0000 3.5000\n" +
                "v 1.0000 12.0000 4.2346\n" +
                "\n" +
                "f 1/1/1 2/2/2 3/3/3\n" +
                "f one two three\n");

            readOBJFile obj = FileOperations.readOBJ(path);

            Assert.Equal(3, obj.pointsOBJ.Count);
            Assert.Equal(new List<double> { 1, 2, 3 }, obj.pointsOBJ[0]);
            Assert.Equal(4.235, obj.pointsOBJ[2][2], 6);
            Assert.Equal(new List<int> { 0, 1, 2 }, obj.index);
        }

        [Fact]
        public void ChargeRuleFillsTheColumnBottomUpWithADeckBetweenTwoBulkCharges()
        {
            using (Main main = OpenMain())
            {
                // Vertical hole from z = 100 to the bench at 88, stemming 3, subdrilling 1: a 10 m
                // charge column in a 0.1 m hole (section pi * 0.1^2 / 4 = 0.0078540 m2).
                FlatBench(main, 88);
                var hole = new Borehole(new Vector3(20, 20, 100), Borehole.typeOfBorehole.Production, new DefaultBoreholeConfig { Angle = 0, Azimuth = 0, Stemming = 3, Subdrilling = 1, Diameter = 0.1f });
                var anfo = new Explosives { ExplosiveName = "ANFO", TypeExplosive = Explosives.typeOfExplosive.bulk, Density = 0.8 };
                var deck = new Explosives { ExplosiveName = "DECK", TypeExplosive = Explosives.typeOfExplosive.bulk, Density = 0 };
                // From the bottom: 4 m ANFO (0-4 m), a 2 m deck (4-6 m), then 10 m of ANFO asked for,
                // clipped to the 4 m left (6-10 m). Each ANFO part: 0.0078540 * 4 * 800 = 25.133 kg,
                // 50.265 kg in all. The deck sits 13 - 4 - 2 = 7 m below the collar (Length 13), and
                // the charge under it is the first 25.133 kg.
                var rules = new List<ChargeRule>
                {
                    new ChargeRule { Code = 1, Explosive = anfo, Qty = 4, Metric = true },
                    new ChargeRule { Code = 1, Explosive = deck, Qty = 2, Metric = true },
                    new ChargeRule { Code = 1, Explosive = anfo, Qty = 10, Metric = true },
                    new ChargeRule { Code = 2, Explosive = anfo, Qty = 1, Metric = true },
                };

                ChargeRule.calculateChargeCylinder(1, hole, rules);

                Assert.Equal(50.265, hole.CylindricalChargeList[0].Charge, 3);
                Assert.Equal(50.265, hole.ExplosivesAndQuantities1.Single(x => x.explosive == anfo).totalExplosive, 3);
                var deckAux = Assert.Single(hole.DecksAux);
                Assert.Equal(7, deckAux.position, 3);
                Assert.Equal(2, deckAux.length, 3);
                Assert.Equal(25.133, deckAux.charge, 3);

                // A code with no rules empties the hole.
                ChargeRule.calculateChargeCylinder(3, hole, rules);
                Assert.Equal(0, hole.CylindricalChargeList[0].Charge);
                Assert.Empty(hole.DecksAux);
            }
        }

        [Fact]
        public void FiringTimesFollowTheShortestSurfaceDelayFromTheFirstHole()
        {
            using (Main main = OpenMain())
            {
                FlatBench(main, 88);
                var config = new DefaultBoreholeConfig { Angle = 0, Azimuth = 0, Stemming = 3, Subdrilling = 1, Diameter = 0.1f };
                var inhole = new Detonator { Name = "500ms", TypeDetonator = Detonator.typeOfDetonator.InHoleDelay, TimeInhole = 500 };
                var holes = new List<Borehole>();
                // Not in one line: the firing-time isolines triangulate the timed holes, and
                // TriangulationOperations.getTriangulation never returns for collinear points.
                var collars = new[] { new Vector3(5, 10, 100), new Vector3(10, 10, 100), new Vector3(10, 15, 100), new Vector3(15, 15, 100), new Vector3(30, 30, 100) };
                foreach (var collar in collars)
                {
                    var hole = new Borehole(collar, Borehole.typeOfBorehole.Production, config);
                    hole.InholeDetonator = inhole;
                    main.getTerrain().BoreholesList.Add(hole);
                    holes.Add(hole);
                }
                holes[0].FirstBoreholeLoad = true;
                Connection Link(int from, int to, double delay)
                {
                    var connection = new Connection(main) { Borehole1 = holes[from], Borehole2 = holes[to], Detonator = new Detonator { Name = delay + "ms", TypeDetonator = Detonator.typeOfDetonator.ShockTube, TimeSurface = delay } };
                    main.getTerrain().ListConnections.Add(connection);
                    return connection;
                }
                // A-B 17, B-C 25, A-C 67, C-D 42; E is not connected.
                // Surface (nominal) times by the shortest path: A 0, B 17, C 17 + 25 = 42 (not 67),
                // D 42 + 42 = 84; each hole fires 500 ms later through its in-hole delay. E stays at -1
                // and is flagged with warning 1.
                Link(0, 1, 17); Link(1, 2, 25); Link(0, 2, 67); Link(2, 3, 42);

                // The search runs on BackgroundWorkers whose completion (isolines, then a new
                // ElectronicDifference, then the 3D view re-enabled) comes back to the window's thread.
                var before = System.Threading.SynchronizationContext.Current;
                System.Threading.SynchronizationContext.SetSynchronizationContext(new System.Windows.Forms.WindowsFormsSynchronizationContext());
                var electronicDifference = main.getTerrain().ElectronicDifference;
                try
                {
                    main.FindDetonatingTimes.TryFindTimes();
                    var watch = System.Diagnostics.Stopwatch.StartNew();
                    while ((ReferenceEquals(electronicDifference, main.getTerrain().ElectronicDifference) || main.getTerrain().Isolines.Count == 0) && watch.ElapsedMilliseconds < 20000)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }
                }
                finally { System.Threading.SynchronizationContext.SetSynchronizationContext(before); }

                Assert.Equal(new double[] { 0, 17, 42, 84, -1 }, holes.Select(x => x.NominalDetonatingTime));
                Assert.Equal(new double[] { 500, 517, 542, 584, -1 }, holes.Select(x => x.DetonatingTime));
                Assert.Equal(1, holes[4].WarningNumber);
                // The completion draws the firing-time isolines over the timed holes.
                Assert.NotEmpty(main.getTerrain().Isolines);
            }
        }

        [Fact]
        public void TimingLineWithBlastStartInZeroStartsTheEarliestHoleAtZero()
        {
            using (Main main = OpenMain())
            {
                FlatBench(main, 88);
                var config = new DefaultBoreholeConfig { Angle = 0, Azimuth = 0, Stemming = 3, Subdrilling = 1, Diameter = 0.1f };
                // No zones. Holes 2, 4 and 6 m north of a line along y = 10 started at 100 ms with 2 ms
                // per metre fire at 104, 108 and 112; the flag (on by default) starts them at 0, 4, 8.
                var holes = new[] { new Vector3(5, 12, 100), new Vector3(10, 14, 100), new Vector3(20, 16, 100) }
                    .Select(x => new Borehole(x, Borehole.typeOfBorehole.Production, config) { InholeDetonator = new Detonator { Name = "E", TypeDetonator = Detonator.typeOfDetonator.Electronic } }).ToList();
                main.getTerrain().BoreholesList.AddRange(holes);
                main.getTerrain().PolyLinesToolElectronic = new PolyLinesToolElectronic(main) { ListLines = new List<polyLineAux> { new polyLineAux { from = new Vector3(0, 10, 0), to = new Vector3(30, 10, 0), brb = 2, startTime = 100 } } };

                var before = System.Threading.SynchronizationContext.Current;
                System.Threading.SynchronizationContext.SetSynchronizationContext(new System.Windows.Forms.WindowsFormsSynchronizationContext());
                try
                {
                    PolyLinesToolElectronic.updateTimes(main.getTerrain().BoreholesList, main);
                    // The firing-time isolines it starts come back to this thread.
                    for (var watch = System.Diagnostics.Stopwatch.StartNew(); main.getTerrain().Isolines.Count == 0 && watch.ElapsedMilliseconds < 20000; System.Threading.Thread.Sleep(20))
                        System.Windows.Forms.Application.DoEvents();
                }
                finally { System.Threading.SynchronizationContext.SetSynchronizationContext(before); }
                Assert.Equal(new double[] { 0, 4, 8 }, holes.Select(x => x.DetonatingTime));
            }
        }

        [Fact]
        public void CsvPointsAreSplitIntoRowsAndAnEmptyLineGivesNoPoint()
        {
            using (Main main = OpenMain())
            {
                string csv = TempFile("points.csv", "1.5;2.5;100\n\n3;4;101.25\n");
                var result = FileOperations.readTXTfile(csv, ';', 0);
                // Each line becomes a row of its cells; the empty line a row with no value, so it
                // yields no point.
                var rows = result.result.Select(r => r.Where(c => c != "").ToList()).ToList();
                Assert.Equal(new[] { "1.5", "2.5", "100" }, rows.First());
                Assert.Equal(new[] { "3", "4", "101.25" }, rows.Last());
                Assert.Equal(1, rows.Count(r => r.Count == 0));
                Assert.False(result.moreThanOneMillionPoints);
            }
        }
    }
}
