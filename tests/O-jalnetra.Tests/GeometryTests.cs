using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;
using Xunit;

namespace OJalnetra.Tests
{
    /// <summary>Picking, rotating holes, volume, PPV and the IREDES round trip through the program's own code.</summary>
    [Collection("database")]
    public class GeometryTests : ProgramData
    {
        /// <summary>Main on a terrain sloping as z = 100 + 0.1 x (x 0..100, y -20..40, 10 m grid, bench at 88),
        /// seen from (50, -50, 150) towards (50, 50, 50) through a 45° lens on a 200 x 200 viewport.</summary>
        static Main OpenMain()
        {
            DatabaseInserction.addNewUser(new Usuario { Id = 7, Login = "geometry.user@mail.example", Name = "Geometry User", OriginalPassword = "geometry-pass", ValidUser = 1, DataInitial = "01/01/2026", DataFinal = "31/12/2027", Company = "", ServerAddress = "" });
            var main = new Main(DatabaseExtraction.getSystemUser(), "");
            main.getXNA().setDevice(new GraphicsDevice(null, GraphicsProfile.HiDef, new PresentationParameters { BackBufferWidth = 200, BackBufferHeight = 200 }));
            main.getXNA().setViewMatrix(Matrix.CreateLookAt(new Vector3(50, -50, 150), new Vector3(50, 50, 50), Vector3.UnitZ));
            main.getXNA().setProjectionMatrix(Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver4, 1, 0.1f, 5000));
            var points = new List<Vector3>();
            var index = new List<int>();
            for (int i = 0; i <= 10; i++)
                for (int j = 0; j <= 6; j++)
                {
                    points.Add(new Vector3(i * 10, j * 10 - 20, 100 + i));
                    if (i < 10 && j < 6) index.AddRange(new[] { i * 7 + j, (i + 1) * 7 + j, i * 7 + j + 1, (i + 1) * 7 + j, (i + 1) * 7 + j + 1, i * 7 + j + 1 });
                }
            main.setTriangulation(new WinFormsGraphicsDevice.Class.Triangulation.Triangulation(main));
            main.getTriangulation().copyToBuffers(points, index);
            if (main.getTerrain() == null) main.setTerrain(new Terrain(main));
            main.setBenchBottom(new BenchBottom(new List<Vector3> { points[0], points[6], points[76], points[70] }, main, 88, 0, 0));
            return main;
        }

        /// <summary>Vertical holes collared on the terrain, 1 m of subdrilling under the bench.</summary>
        static List<Borehole> Holes(Main main, params float[] xy)
        {
            var holes = Enumerable.Range(0, xy.Length / 2).Select(k => new Borehole(new Vector3(xy[2 * k], xy[2 * k + 1], 100 + xy[2 * k] / 10), Borehole.typeOfBorehole.Production, new DefaultBoreholeConfig { Angle = 0, Azimuth = 0, Stemming = 3, Subdrilling = 1, Diameter = 0.1f })).ToList();
            main.getTerrain().BoreholesList.AddRange(holes);
            return holes;
        }

        static void AssertNear(Vector3 expected, Vector3 actual) =>
            Assert.True(Vector3.Distance(expected, actual) < 1e-2f, "expected " + expected + " got " + actual);

        [Fact]
        public void ClickPicksTheTerrainPointOnTheRayThroughTheScreenPoint()
        {
            using Main main = OpenMain();
            // The screen centre looks along (50, -50 + 100 t, 150 - 100 t), which meets z = 100 + 0.1 * 50
            // at t = 0.45: (50, -5, 105).
            AssertNear(new Vector3(50, -5, 105), FindAltitud.GetXyzPosition(main, new System.Drawing.Point(100, 100)).position);
            // Half way to the right edge the ray turns by 0.5 tan 22.5° = 0.20711 along +X:
            // (50 + 0.20711 s, -50 + 0.70711 s, 150 - 0.70711 s) meets the slope at s = 45 / 0.727821
            // = 61.829: (62.805, -6.281, 106.281), inside one triangle of the terrain.
            var right = FindAltitud.GetXyzPosition(main, new System.Drawing.Point(150, 100));
            AssertNear(new Vector3(62.805f, -6.281f, 106.281f), right.position);
            Assert.Equal(3, right.triangles.Count);
            // The top edge looks 22.5° below the horizon and would reach z = 105 at y = 58.6, past the
            // terrain's far edge (y = 40): nothing is picked.
            Assert.False(FindAltitud.GetXyzPosition(main, new System.Drawing.Point(100, 0)).founded);
        }

        [Fact]
        public void RotatingHolesTurnsThemAboutTheirCentreOntoTheTerrainAndOneOffTheTerrainStays()
        {
            using Main main = OpenMain();
            var holes = Holes(main, 30, -10, 60, 0, 70, 0);
            main.BoreholesToRotate = holes.Select(x => new Main.BoreholeToRotateAndProjection { borehole = x }).ToList();
            // About the middle of the collars' box, (50, -5), 90° anticlockwise takes (x, y) to
            // (45 - y, x - 55): (60, 0) -> (45, 5) and (70, 0) -> (45, 15), both on the slope at
            // z = 104.5; (30, -10) -> (55, -25) is off the terrain (y >= -20) and gets no projection.
            Borehole.tryRotateAllBoreholes(main, 90, new System.ComponentModel.BackgroundWorker { WorkerReportsProgress = true });
            // Applying moves each hole to its projection, as the ribbon's apply button does.
            foreach (var hole in holes) hole.updatePosition(hole.RotateProjection, false, "");
            AssertNear(new Vector3(30, -10, 103), holes[0].Position);
            AssertNear(new Vector3(45, 5, 104.5f), holes[1].Position);
            AssertNear(new Vector3(45, 15, 104.5f), holes[2].Position);
            // The toe follows the collar straight down to 1 m below the bench.
            AssertNear(new Vector3(45, 15, 87), holes[2].getToePosition());
        }

        [Fact]
        public void BlastVolumeByHolesAndByTheirConvexHullDownToTheBench()
        {
            using Main main = OpenMain();
            // A 2 x 2 pattern, burden 4 (along x), spacing 5 (along y), collars at z = 104.2 and 104.6.
            var holes = Holes(main, 42, 2, 42, 7, 46, 2, 46, 7);
            foreach (var hole in holes) { hole.Burden = 4; hole.Spacing = 5; hole.LineNumber = 2; }
            double Volume(Configuration.volumeMethod method) { main.getConfiguration().VolumeMet = method; return WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.CalculateSurfaceAreaVolume.getBlastVolume(main); }
            // By holes: 4 * 5 * (16.2 + 16.2 + 16.6 + 16.6) = 1312 m3 over the bench at 88.
            Assert.Equal(1312, Volume(Configuration.volumeMethod.ByHoles), 1);
            // By the hull of the collars: the 4 x 5 rectangle, whose mean height over the bench is
            // that of its centre (x = 44): 20 * 16.4 = 328 m3.
            Assert.Equal(328, Volume(Configuration.volumeMethod.ConvexHull), 1);
            // Holes in no row are left out of the volume by holes.
            foreach (var hole in holes) hole.LineNumber = 0;
            Assert.Equal(0, Volume(Configuration.volumeMethod.ByHoles));
        }

        [Fact]
        public void StructureCheckFlagsAStructureWhoseLimitIsUnderThePpvOfTheChargePerDelay()
        {
            using Main main = OpenMain();
            // Two holes of 100 kg fired 100 ms apart: in an 8 ms window the charge per delay is 100 kg,
            // not 200. The structure stands 100 m north of the holes' centre (50, 0) shifted by the
            // initial coordinates. The shipped law "Best Fit" (K 1140, alpha 0.8, beta -1.6) gives
            // PPV = K Q^alpha D^beta = 1140 * 100^0.8 * 100^-1.6 = 28.64 mm/s.
            main.getConfiguration().setInitialCoordinates(new List<double> { 500000, 7000000, 0 });
            var holes = Holes(main, 40, 0, 60, 0);
            for (int k = 0; k < 2; k++) { holes[k].InputedCharge = 100; holes[k].DetonatingTime = 100 * k; holes[k].IsValidDetonatorAndCharge = new List<bool> { true }; }
            object window = typeof(Main).GetField("TextBoxTimeWindow", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
            window.GetType().GetProperty("Text").SetValue(window, "8 ms");
            string Check(double limit)
            {
                foreach (var structure in DatabaseExtraction.getAllStructures(main)) DatabaseUpdate.tryDeleteStructure(structure);
                DatabaseInserction.addNewStructure(new Structure(main) { Name = "house", X = 500050, Y = 7000100, Ppv = limit, Valid = true }, main);
                typeof(Main).GetMethod("buttonItemVerifyStructure_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { null, EventArgs.Empty });
                var alerts = Application.OpenForms.OfType<DevComponents.DotNetBar.Controls.DesktopAlertWindow>().ToList();
                string text = Assert.Single(alerts).Text;
                alerts.ForEach(x => x.Close());
                return text;
            }
            // A limit of 29 mm/s holds; 28 mm/s is exceeded.
            Assert.Equal("You don't have problem with near structure(s).", Check(29));
            Assert.Equal("Problems with any structure!", Check(28));
        }

        [Fact]
        public void IredesPlanWrittenFromTheHolesReadsBackWithTheirCollarsAndToes()
        {
            using Main main = OpenMain();
            main.getConfiguration().ShowCoordinatesInFeet = false;
            main.getConfiguration().setInitialCoordinates(new List<double> { 500000, 7000000, 1000 });
            var holes = Holes(main, 42, 2, 46, 7);
            (holes[0].Number, holes[1].Number) = (1, 2);
            // Exported as the ribbon button does; the options dialog is answered OK (X, Y, Z order).
            string path = Path.Combine(home, "plan.xml");
            Assert.Equal("File exported...", ExportAnswering(main, path, form => form.AcceptButton.PerformClick()));
            // Read back by the reader the IREDES import uses, shifted by the initial coordinates:
            // hole 2 runs from (500046, 7000007, 1104.6) to 1 m below the bench.
            var read = WinFormsGraphicsDevice.MWD_api.Data.Import.AReadData.ReadDataFromFile(path);
            Assert.True(read.Item1, read.Item2);
            var back = ((WinFormsGraphicsDevice.MWD_api.Model.RootPlan)read.Item3).GetIdrp().GetAllHoles();
            Assert.Equal(new[] { "1", "2" }, back.Select(x => x.HoleId));
            var ends = new[] { back[1].StartPoint.IRPointX, back[1].StartPoint.IRPointY, back[1].StartPoint.IRPointZ, back[1].EndPoint.IRPointX, back[1].EndPoint.IRPointY, back[1].EndPoint.IRPointZ };
            Assert.Equal(new[] { 500046, 7000007, 1104.6, 500046, 7000007, 1087 }, ends.Select(x => Math.Round(double.Parse(x, System.Globalization.CultureInfo.InvariantCulture), 3)));
            // Closing the dialog without OK writes nothing.
            string cancelled = Path.Combine(home, "cancelled.xml");
            Assert.Equal("Operation canceled...", ExportAnswering(main, cancelled, form => form.Close()));
            Assert.False(File.Exists(cancelled));
        }

        [Fact]
        public void DeviationSavedAsRhdReadsBackWithEachStepsInclinationAndAzimuth()
        {
            using Main main = OpenMain();
            // 10 m straight down, then 10 m down and 10 m east: 0°, then 45° towards azimuth 90.
            Holes(main, 42, 2)[0].BoretrackMeasure = new List<Vector3> { new Vector3(0, 0, 0), new Vector3(0, 0, -10), new Vector3(10, 0, -20) };
            string path = Path.Combine(home, "deviation.rhd");
            // Mono's save dialog: the name typed, then Save.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && x.GetType().Name == "DialogForm");
                    if (form == null) return;
                    timer.Stop();
                    object dialog = form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    ((Control)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = path;
                    typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
                };
                timer.Start();
                FileOperations.saveRHD(main);
            }
            // Read back by the RHD import of the deviation window.
            var profile = Assert.Single(FileOperations.getBoretrackCableDataRHD(path));
            Assert.Equal(new[] { (0.0, 0.0), (45.0, 90.0) }, profile.data.Select(x => (Math.Round(x.Inclination, 2), Math.Round(x.Heading, 2))));
        }

        /// <summary>FileOperations.exportIredes, answering its modal options dialog once it shows.</summary>
        static string ExportAnswering(Main main, string path, Action<Form> answer)
        {
            using var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) => { var dialog = Application.OpenForms.OfType<IredesOptions>().FirstOrDefault(x => x.Visible); if (dialog != null) { timer.Stop(); answer(dialog); } };
            timer.Start();
            return FileOperations.exportIredes(main, path);
        }
    }
}
