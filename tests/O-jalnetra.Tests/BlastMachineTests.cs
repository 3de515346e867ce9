/*
 * Drives the blasting design window through its electronic-detonator export and comparison,
 * reaching private handlers and fields by reflection. openDesign builds a user, a default terrain
 * and three timed holes chained on path A. Each test then triggers a click handler under
 * answeringDialogs, which answers the modal dialogs from a timer, and reads back what was written
 * to the home folder. The tag file's location travels in an environment variable that openDesign
 * sets and Dispose clears. The checks compare the exported plan XML, the plan read back, and the
 * tag bytes from writeTag against the design's delays.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.DynamicPressure;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Controles.Import;
using Xunit;

namespace OJalnetra.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one at a time, so these never touch the shared user
    /// database in parallel with the rest of the collection.
    /// </summary>
    [Collection("database")]
    public class BlastMachineTests : ProgramData
    {
        /// <summary>
        /// GetField on a derived type does not return private fields declared on a base class, so
        /// type lets the caller name the declaring class, as with FileDialog's combo box below.
        /// </summary>
        private static object field(object owner, string name, Type type = null) =>
            (type ?? owner.GetType()).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);

        /// <summary>
        /// Only non-public instance methods of the owner's own runtime type are looked up; the
        /// method's return value comes back boxed, as getLetter's letter does.
        /// </summary>
        private static object call(object owner, string method, params object[] arguments) =>
            owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, arguments);

        /// <summary>Three electronic holes at 10, 35 and 60 ms on path A (1-2, 2-3), the tag stand-in in the temp folder.</summary>
        private Main openDesign(out List<Borehole> holes)
        {
            // writeTag writes to this same path, and Dispose resets the variable so it does not
            // carry into other tests.
            Environment.SetEnvironmentVariable("RFID_TAG_FILE", Path.Combine(home, "tag.bin"));
            // The export test later finds this user's login on the exported holes.
            var user = new Usuario { Id = 7, Login = "cloud.user@mail.example", Name = "Cloud User", OriginalPassword = "cloud-pass", ValidUser = 1, DataInitial = "01/01/2026", DataFinal = "31/12/2027", Company = "", ServerAddress = "" };
            DatabaseInserction.addNewUser(user);
            // The window title becomes the displayed name in the exported plan header.
            var main = new Main(DatabaseExtraction.getSystemUser(), "") { Text = "Bench 7" };
            // The terrain must exist before the holes are added, since they go into
            // getTerrain().BoreholesList.
            DefaultTerrain.startTriangulationUsingDefault(main, new DefaultTerrainProperties
            {
                startPoint = new List<double> { 0, 0, 0 }, model = 5, altitud = 10, altitud2 = 10, Angle = 5f, Angle2 = 5f,
                azimuth = -90, Height = 50, widtchToe = 10f, Width = 10f, Width2 = 10f, benchWidth = 20f
            }, false);
            var config = new DefaultBoreholeConfig { Diameter = 0.115f, Stemming = 2, Subdrilling = 1 };
            // Holes sit at x = 0, 4 and 8, numbered 1 to 3; 10 + 25 * i gives 10, 35 and 60 ms,
            // set both as the firing time and as the in-hole detonator's time.
            holes = new[] { 0, 4, 8 }.Select((x, i) => new Borehole(new Vector3(x, 0, 0), Borehole.typeOfBorehole.Production, config, 10f, 0)
            {
                Number = i + 1,
                DetonatingTime = 10 + 25 * i,
                InholeDetonator = new Detonator { TypeDetonator = Detonator.typeOfDetonator.Electronic, TimeInhole = 10 + 25 * i }
            }).ToList();
            main.getTerrain().BoreholesList.AddRange(holes);
            // Two connections both labelled A chain holes 1-2-3, so the export groups them into a
            // single path A.
            main.EditPath.Connections.Add(new connectionPath { b1 = holes[0], b2 = holes[1], PathLabel = "A" });
            main.EditPath.Connections.Add(new connectionPath { b1 = holes[1], b2 = holes[2], PathLabel = "A" });
            return main;
        }

        public override void Dispose()
        {
            // Cleared before base disposal so later tests do not find the variable still set.
            Environment.SetEnvironmentVariable("RFID_TAG_FILE", null);
            base.Dispose();
        }

        /// <summary>
        /// Runs body while the dialogs it opens on the way are answered as a user would: the
        /// conflicts dialog's Continue, the export dialog's "Export to File", the zone
        /// confirmation's OK, the file and folder choosers with the given file and folder, and OK
        /// on message boxes.
        /// </summary>
        private static void answeringDialogs(string file, string folder, Action body)
        {
            // HashSet.Add returns false for a form already seen, so the Where clause lets each
            // form be answered on one tick only.
            var answered = new HashSet<Form>();
            // A WinForms timer ticks on the UI thread, and it keeps ticking while a modal dialog
            // opened in body runs its own message loop.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // ToList takes a snapshot, because answering a form can close it and change
                // OpenForms during the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(x => x.Visible && answered.Add(x)).ToList())
                {
                    // Started after the tick, so the timer goes on answering the dialogs it opens.
                    if (form is ExportToBlastMachine || form is CompareElectronicDataConfirm || form is ExportConflicts)
                        form.BeginInvoke(new Action(() => call(form, form is ExportConflicts ? "buttonContinue_Click" : "buttonOk_Click", null, EventArgs.Empty)));
                    else if (form.GetType().Name != "DialogForm")
                        form.DialogResult = DialogResult.OK;
                    else if (field(form, "owner", form.GetType()) is FolderBrowserDialog folderDialog)
                    {
                        // The folder chooser returns this folder.
                        folderDialog.SelectedPath = folder;
                        form.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        // Mono's file chooser: the name typed, then Open.
                        var dialog = field(form, "owner", form.GetType());
                        ((Control)field(dialog, "fileNameComboBox", typeof(FileDialog))).Text = file;
                        // After the name is typed, the chooser's own Open handler is invoked, so
                        // it accepts the file as a click would.
                        typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
                    }
                }
            };
            // Started before body, so dialogs that body opens synchronously are answered; the
            // finally block stops the timer from answering forms in later tests.
            timer.Start();
            try { body(); }
            finally { timer.Dispose(); }
        }

        [Fact]
        public void RibbonExportGoesThroughTheConflictsDialogAndWritesTheBlastPlanOfEachPath()
        {
            using (Main main = openDesign(out var holes))
            {
                // A timed hole no path reaches is listed; the export still goes on without it.
                var off = new Borehole(new Vector3(0, 4, 0), Borehole.typeOfBorehole.Production, new DefaultBoreholeConfig { Diameter = 0.115f }, 10f, 0) { Number = 4, DetonatingTime = 80 };
                // This hole at (0, 4) has an 80 ms delay but no connection, so getConflicts
                // returns exactly one message.
                main.getTerrain().BoreholesList.Add(off);
                Assert.Equal(new[] { "Hole 4 has a delay but is in no path." }, ExportConflicts.getConflicts(main));

                // The ribbon's export: its checks pass, the conflicts dialog goes on to the export dialog.
                answeringDialogs(null, home, () => call(main, "buttonItemExportToBlastMachine_Click", null, EventArgs.Empty));

                // The name padded to 8 characters; one PATH A holding its three holes.
                var data = XDocument.Load(Path.Combine(home, "PU_AUTO_BLASTPLAN.BPD")).Root.Element("DATA");
                // "Bench 7" comes out with the space turned into an underscore and padded to eight
                // characters.
                Assert.Equal("Bench_7_", (string)data.Element("HEADER").Element("DISPLAYED_NAME"));
                var path = Assert.Single(data.Elements("PATH"));
                Assert.Equal("A", (string)path.Element("ID"));
                Assert.Equal(new[] { "1", "2", "3" }, path.Elements("HOLE").Select(x => (string)x.Element("HOLE_ID")));
                // Each hole's own delay is its last detonator; the delays span 10 to 60 ms.
                Assert.Equal(new[] { "10", "35", "60" }, path.Elements("HOLE").Select(x => (string)x.Elements("DETONATOR").Last().Element("DELAY")));
                // The path's bounds are the minimum and maximum of 10, 35 and 60.
                Assert.Equal(new[] { "10", "60" }, new[] { (string)path.Element("PATH_MIN_DELAY"), (string)path.Element("PATH_MAX_DELAY") });
                // The export stamps the current user's login on the holes; the last hole is
                // checked.
                Assert.Equal("cloud.user@mail.example", holes[2].Login);
            }
        }

        [Fact]
        public void CompareFlagsTheDetonatorWhoseDelayDiffersAndWritesTheDesignDelaysToUpdatedBp()
        {
            using (Main main = openDesign(out var holes))
            {
                // The plan the programming unit exported: the second detonator was programmed at 40 ms, not 35.
                string plan = Path.Combine(home, "plan.xml");
                // The unit's IDs are "00A10" + i, giving 00A100 to 00A102, with ranks 1 to 3.
                var read = new[] { 10, 40, 60 }.Select((d, i) => new TellaRio.Detonator { delay = d, detId = "00A10" + i, programmed = true, rank = i + 1 }).ToList();
                File.WriteAllText(plan, new TellaRio.BlastPlanUpdate().writeBlastPlan(new List<TellaRio.PU> { new TellaRio.PU { path = "A", displayName = "BENCH7", detonators = read, added = new List<TellaRio.Detonator>() } }));

                CompareElectronicData compare = null;
                // The constructor opens a file chooser, which is answered with plan.xml; the
                // lambda captures the instance for later use.
                answeringDialogs(plan, null, () => compare = new CompareElectronicData(main, false, true));
                using (compare)
                {
                    var grid = (DataGridView)field(compare, "dataGridView");
                    Assert.True(compare.showDialog && compare.detonatorsMatch);
                    // Column 1 lists the design delays, not the unit's.
                    Assert.Equal(new[] { "10", "35", "60" }, grid.Rows.Cast<DataGridViewRow>().Select(x => x.Cells[1].Value.ToString()));
                    call(compare, "dataGridView_Paint", grid, null);
                    // Only the second row turns red, since its design delay of 35 differs from the
                    // 40 read.
                    Assert.Equal(new[] { false, true, false }, grid.Rows.Cast<DataGridViewRow>().Select(x => x.Cells[2].Style.ForeColor == System.Drawing.Color.Red));

                    // "Intended to programmed", then the export writes UPDATED_BP.XML with the design's delays and the unit's IDs.
                    call(compare, "button4_Click", null, EventArgs.Empty);
                    // The export's folder chooser is answered with the home folder.
                    answeringDialogs(null, home, () => call(compare, "button2_Click", null, EventArgs.Empty));
                    var updated = new TellaRio.BlastPlanUpdate().readBlastPlan(Path.Combine(home, "UPDATED_BP.XML"));
                    Assert.Equal("A", updated.path);
                    // The delays come from the design and the IDs from the unit, in the same
                    // order.
                    Assert.Equal(new[] { 10, 35, 60 }, updated.detonators.Select(x => x.delay));
                    Assert.Equal(read.Select(x => x.detId), updated.detonators.Select(x => x.detId));
                }
            }
        }

        /// <summary>A programming unit's tag as the stand-in keeps it: header with its checksum, path, and the auto detonators with their IDs.</summary>
        private void writeTag(int serial, char path, int[] delays, bool goodHeader = true)
        {
            var tag = new byte[8192];
            // The serial is stored big-endian in two bytes: 37 gives 0 and 37.
            tag[261] = 2; tag[262] = (byte)(serial >> 8); tag[263] = (byte)serial;
            // The checksum sums bytes 260 to 282. For serial 37 that is 2 + 0 + 37 = 39. A bad
            // header stores 40, so the stored sum no longer matches.
            int sum = Enumerable.Range(260, 23).Sum(x => tag[x]) + (goodHeader ? 0 : 1);
            tag[258] = (byte)(sum >> 8); tag[259] = (byte)sum;
            tag[785] = (byte)path; tag[777] = (byte)delays.Length;
            for (int i = 0; i < delays.Length; i++)
            {
                // Records are 5 bytes apart from byte 1024: the delay big-endian (40 gives 0 and
                // 40) in the first two bytes, and i + 1 in the fifth.
                tag[1024 + 5 * i] = (byte)(delays[i] >> 8); tag[1025 + 5 * i] = (byte)delays[i]; tag[1028 + 5 * i] = (byte)(i + 1);
            }
            File.WriteAllBytes(Path.Combine(home, "tag.bin"), tag);
        }

        [Fact]
        public void UnitReadFromTheTagIsWrittenBackWithTheDesignDelaysAndAWrongUnitIsRefused()
        {
            using (Main main = openDesign(out var holes))
            {
                writeTag(37, 'A', new[] { 10, 40, 60 });
                // A tag with three detonators on path A matches the three-hole design, so
                // canBeUsed returns "ok".
                Assert.Equal("ok", new CompareElectronicData().canBeUsed(main));
                using (var compare = new CompareElectronicData(main, false))
                {
                    call(compare, "button4_Click", null, EventArgs.Empty);
                    // With no file or folder to answer, the write goes back to the tag file that
                    // is read below.
                    answeringDialogs(null, null, () => call(compare, "button2_Click", null, EventArgs.Empty));
                }
                var unit = new RFID_dll.DB();
                Assert.Equal(37, unit.ReadPU_Serial());
                Assert.Equal(new[] { 10, 35, 60 }, unit.GetAutoDetonators().Select(x => x.delay));
                // The IDs read back are the record numbers 1 to 3, zero-padded to six digits.
                Assert.Equal(new[] { "000001", "000002", "000003" }, unit.GetAutoDetonators().Select(x => x.detId));

                // A unit holding another number of detonators, a path the design lacks, a tag whose header checksum is wrong.
                writeTag(37, 'A', new[] { 10, 35 });
                Assert.Equal("The quantity of detonators is different. You can not compare.", new CompareElectronicData().canBeUsed(main));
                writeTag(37, 'B', new[] { 10, 35, 60 });
                Assert.Equal("The PU path 'B' is not available.", new CompareElectronicData().canBeUsed(main));
                writeTag(37, 'A', new[] { 10, 35, 60 }, false);
                // A tag whose checksum does not match is treated as no unit at all.
                Assert.Equal("No PU detected.", new CompareElectronicData().canBeUsed(main));
            }
        }

        [Fact]
        public void UnitLetterIsTheLatitudeBandOfTheBlast()
        {
            // The parameterless constructor is enough here, because getLetter needs no design.
            var compare = new CompareElectronicData();
            // These letters agree with the 8° latitude bands: (41.5 + 80) / 8 = 15.2 gives T, and
            // (−12 + 80) / 8 = 8.5 gives L.
            Assert.Equal("T", call(compare, "getLetter", 41.5));
            Assert.Equal("L", call(compare, "getLetter", -12.0));
        }
    }
}
