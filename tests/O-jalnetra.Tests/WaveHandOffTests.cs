/*
 * Checks that the vibration-wave ribbon item passes a blast's holes to WaveAnalysis, and that
 * WaveAnalysis reads them back. The test stores a user and builds Main on a terrain holding five
 * boreholes. It then invokes the private click handler and waits for a shell script named
 * WaveAnalysis.exe to record the arguments it was given. It checks the JSON file those arguments
 * point to. Finally it copies that file to where WaveAnalysis's own Program.Main looks for it,
 * runs that entry point, and reads the chart points from the window it opens.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.TerrainClass;
using Xunit;

namespace OJalnetra.Tests
{
    /// <summary>The ribbon's vibration-wave item hands the blast's holes to WaveAnalysis (mode A).</summary>
    [Collection("database")]
    public class WaveHandOffTests : ProgramData
    {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        [Fact]
        public void HolesWrittenByTheVibrationWaveItemAreReadByWaveAnalysisAsTimesAndCharges()
        {
            var user = new Usuario { Id = 7, Login = "cloud.user@mail.example", Name = "Cloud User", OriginalPassword = "cloud-pass", ValidUser = 1, DataInitial = "01/01/2026", DataFinal = "31/12/2027", Company = "", ServerAddress = "" };
            // The user is stored before Main is built, because the Main constructor takes
            // DatabaseExtraction.getSystemUser().
            DatabaseInserction.addNewUser(user);
            // WaveAnalysis.exe beside the test is a stand-in that writes down its arguments, so no window starts.
            string folder = Path.Combine(Application.StartupPath, "WaveAnalysis");
            Directory.CreateDirectory(folder);
            string arguments = Path.Combine(folder, "arguments");
            // The script's echo "$@" writes every argument on one line separated by spaces, which
            // the Split(' ') further down depends on.
            File.WriteAllText(Path.Combine(folder, "WaveAnalysis.exe"), "#!/bin/sh\necho \"$@\" > '" + arguments + "'\n");
            // The file is marked executable so the click handler can start it; WaitForExit makes
            // sure the mode is set before anything launches it.
            Process.Start("chmod", "+x \"" + Path.Combine(folder, "WaveAnalysis.exe") + "\"").WaitForExit();
            try
            {
                using (Main main = new Main(DatabaseExtraction.getSystemUser(), ""))
                {
                    // The terrain is set first, because the holes are added through getTerrain().
                    main.setTerrain(new Terrain(main));
                    // Each tuple is (number, time in ms, charge in kg), and each hole sits at x =
                    // number * 4. Hole 5 is a Ghost, and hole 4's time of -1 counts as no time.
                    var config = new DefaultBoreholeConfig { Diameter = 0.1f, Stemming = 2, Subdrilling = 1 };
                    // Times in ms and charges in kg; the ghost hole and the hole with no time stay out.
                    var holes = new[] { (3, 42.0, 30.0), (1, 0.0, 25.0), (2, 17.0, 25.0), (4, -1.0, 20.0), (5, 60.0, 40.0) }
                        .Select(h => new Borehole(new Vector3(h.Item1 * 4, 0, 0), h.Item1 == 5 ? Borehole.typeOfBorehole.Ghost : Borehole.typeOfBorehole.Production, config, 10f, 0)
                        { Number = h.Item1, DetonatingTime = h.Item2, InputedCharge = h.Item3 }).ToList();
                    main.getTerrain().BoreholesList.AddRange(holes);

                    // The private handler is called through reflection with a null sender, the
                    // same way a ribbon click would call it.
                    typeof(Main).GetMethod("buttonItemVibrationWave_Click", Private).Invoke(main, new object[] { null, EventArgs.Empty });
                }
                // The script runs as a separate process, so the arguments file is polled every 50
                // ms for up to 10 seconds.
                for (var until = DateTime.Now.AddSeconds(10); !File.Exists(arguments) && DateTime.Now < until;) System.Threading.Thread.Sleep(50);
                // passed[0] names the file in tempFolder, and passed[2] is the mode.
                string[] passed = File.ReadAllText(arguments).Trim().Split(' ');
                Assert.Equal("A", passed[2]);
                string written = File.ReadAllText(Path.Combine(folder, "tempFolder", passed[0] + ".txt"));
                // Times go from ms to seconds (42 becomes 0.042), and the holes keep their list
                // order 3, 1, 2 rather than being sorted; holes 4 and 5 are dropped.
                Assert.Equal(new[] { (3, 0.042, 30.0), (1, 0, 25), (2, 0.017, 25) },
                    JsonConvert.DeserializeObject<List<WaveAnalysis.holeAndTime>>(written).Select(h => (h.holeNumber, h.time, h.charge)));

                // WaveAnalysis runs in its own folder: its Program.Main finds tempFolder\<first argument>.txt there.
                Directory.CreateDirectory(Path.Combine(Application.StartupPath, "tempFolder"));
                // The same JSON is written under the test's own startup folder.
                File.WriteAllText(Path.Combine(Application.StartupPath, "tempFolder", passed[0] + ".txt"), written);
                List<List<double>> chargePoints = null;
                // A Windows Forms timer ticks on the message loop, so it can reach the window
                // while the Program.Main call below is still running.
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    var window = Application.OpenForms.OfType<WaveAnalysis.Main>().FirstOrDefault();
                    if (window == null) return;
                    timer.Stop();
                    // chargePoints is read before Close is called, and the window is closed only
                    // once its data has been taken.
                    chargePoints = (List<List<double>>)typeof(WaveAnalysis.Main).GetField("chargePoints", Private).GetValue(window);
                    window.Close();
                };
                timer.Start();
                // Program.Main is static and non-public, so it is invoked through reflection with
                // the recorded arguments.
                typeof(WaveAnalysis.Main).Assembly.GetType("WaveAnalysis.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { passed });

                // One point a millisecond from the first time to 10 ms past the last, the charge at each hole's time.
                Assert.Equal(53, chargePoints.Count);
                // The range from 0 ms to 42 + 10 = 52 ms gives 53 points. Only three of them carry
                // charge; their times are rounded to 3 places to match the seconds written above.
                Assert.Equal(new[] { new[] { 0, 25.0 }, new[] { 0.017, 25.0 }, new[] { 0.042, 30.0 } },
                    chargePoints.Where(p => p[1] > 0.001).Select(p => new[] { Math.Round(p[0], 3), p[1] }));
            }
            finally
            {
                // Both folders are removed even when an assertion fails.
                Directory.Delete(folder, true);
                Directory.Delete(Path.Combine(Application.StartupPath, "tempFolder"), true);
            }
        }
    }
}
