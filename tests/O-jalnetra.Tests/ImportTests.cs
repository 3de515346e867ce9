/*
 * Exercises the import forms and file readers by calling their private workers and handlers
 * through reflection, on small files the tests write under home. The helpers write files, call
 * non-public methods, and read or set fields. readAndParse repeats a form's own sequence: set the
 * address and separator, run the grid loader and its completion handler, fill the mapping row,
 * then run the import worker. openMain registers a user and builds Main with a new Terrain. Modal
 * prompts are answered by WinForms timers or Application.Idle handlers while the call under test
 * blocks. Further tests cover unit-text rewriting, IREDES plan reading, and adding a bulk
 * explosive to the database.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles.Add_Products;
using WinFormsGraphicsDevice.Controles.Import;
using WinFormsGraphicsDevice.MWD_api.Data.Import;
using WinFormsGraphicsDevice.MWD_api.Model;
using Xunit;

namespace OJalnetra.Tests
{
    /// <summary>The importers' own readers and workers, run on small files written here.</summary>
    [Collection("database")]
    public class ImportTests : ProgramData
    {
        /// <summary>
        /// Creates home first in case it does not exist yet, overwrites any earlier file of the
        /// same name, and returns the full path for the readers.
        /// </summary>
        private string file(string name, string text)
        {
            Directory.CreateDirectory(home);
            string path = Path.Combine(home, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Looks the method up by name alone among non-public instance methods, so an overloaded
        /// name would make GetMethod throw an AmbiguousMatchException.
        /// </summary>
        internal static object call(object form, string method, params object[] arguments) =>
            form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, arguments);

        /// <summary>
        /// Public is included alongside NonPublic, so designer fields are found whichever access
        /// they were given.
        /// </summary>
        private static object field(object form, string name) =>
            form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);

        private static void set(object form, string name, object value) =>
            form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(form, value);

        /// <summary>
        /// The assertion stops the test at once if the user row cannot be added. Main then takes
        /// the system user read back from the database.
        /// </summary>
        private Main openMain()
        {
            var user = new Usuario { Id = 7, Login = "cloud.user@mail.example", Name = "Cloud User", OriginalPassword = "cloud-pass", ValidUser = 1, DataInitial = "01/01/2026", DataFinal = "31/12/2027", Company = "", ServerAddress = "" };
            Assert.True(DatabaseInserction.addNewUser(user));
            Main main = new Main(DatabaseExtraction.getSystemUser(), "");
            // Replaces whatever terrain Main starts with by a new Terrain for this test.
            main.setTerrain(new Terrain(main));
            return main;
        }

        /// <summary>Reads the file as the picker's worker does, shows it in the grid, maps the columns and parses.</summary>
        private static void readAndParse(Form form, string address, params string[] mapping)
        {
            set(form, "address", address);
            set(form, "seperatorChar", ",");
            // Both handlers run directly on the test thread with null arguments, so no background
            // thread is involved and the grid is filled before the next step.
            call(form, "CargarDataGridView_DoWork", null, null);
            call(form, "CargarDataGridView_RunWorkerCompleted", null, null);
            // Row 0 of the grid is the mapping row. Each column gets the next name from mapping,
            // and any column beyond them gets a single space, which the tests also pass on purpose
            // to leave a column unmapped.
            var grid = (DataGridView)field(form, "dataGridView");
            for (int i = 0; i < grid.Columns.Count; i++)
            {
                grid[i, 0].Value = i < mapping.Length ? mapping[i] : " ";
            }
            // Parses the file with that mapping into the form's lists, or leaves a refusal message
            // in toastNotification.
            call(form, "ImportBackgroundWorker_DoWork", null, null);
        }

        [Fact]
        public void HolesCsvIsParsedSkippingAMalformedRowAndAFileWithoutHolesIsRefused()
        {
            using (Main main = openMain())
            using (var import = new ImportBoreholes(main))
            {
                // Header, a good row, a row of text and empty cells, and a row whose length is
                // "x". Only the text row drops out of xList and zList (100.5, 101.5), while the
                // last row stays with its length set to -1.
                string csv = file("holes.csv", "X,Y,Z,LENGTH\n100.5,200,50,12\nbad,row,,\n101.5,203,51,x\n");
                readAndParse(import, csv, "X", "Y", "Z", "LENGTH");
                // The same form is reused for each parse below, so every later run overwrites this
                // message.
                Assert.Equal("", field(import, "toastNotification"));
                Assert.Equal(new List<double> { 100.5, 101.5 }, field(import, "xList"));
                Assert.Equal(new List<double> { 50, 51 }, field(import, "zList"));
                // a length that does not parse is marked missing (-1), to be resolved later
                Assert.Equal(new List<double> { 12, -1 }, field(import, "lengthList"));

                // A header and one row of words leave no numeric point at all.
                readAndParse(import, file("empty.csv", "X,Y,Z\nnorth,east,up\n"), "X", "Y", "Z");
                Assert.Equal("You don't have a valid number of points...", field(import, "toastNotification"));

                // The file parses, but Y is mapped to the blank column, so the form refuses for
                // want of X and Y.
                readAndParse(import, csv, "X", " ", "Z");
                Assert.Equal("You must to choose X and Y columns...", field(import, "toastNotification"));
            }
        }

        [Fact]
        public void HolesFileIsReadAgainWhileTheMappingCellIsInEdit()
        {
            using (Main main = openMain())
            using (var import = new ImportBoreholes(main))
            {
                // Checks that reloading while the grid's mapping cell is in edit mode still
                // rebuilds the columns.
                var grid = (DataGridView)field(import, "dataGridView");
                ((Control)field(import, "buttonSelectFile")).Enabled = false;   // no file picker on show
                import.Show();
                grid.Focus();
                set(import, "address", file("holes.txt", "100.5;200;50\n101.5;203;51\n"));
                set(import, "seperatorChar", ",");
                call(import, "CargarDataGridView_DoWork", null, null);
                call(import, "CargarDataGridView_RunWorkerCompleted", null, null);
                // Precondition for the reload below: after the first load with a comma separator,
                // the mapping cell is being edited.
                Assert.True(grid.IsCurrentCellInEditMode);
                // a new separator reads the file again while the mapping cell is in edit
                set(import, "seperatorChar", ";");
                call(import, "CargarDataGridView_DoWork", null, null);
                call(import, "CargarDataGridView_RunWorkerCompleted", null, null);
                // With ';' each line splits into three columns, and Enabled still true shows the
                // reload did not leave the form disabled.
                Assert.Equal(3, grid.Columns.Count);
                Assert.True(import.Enabled);
            }
        }

        [Fact]
        public void TerrainObjAndPtsFilesGiveTheirPointsAndTooFewPointsAreRefused()
        {
            // A comment line, vertices with trailing zeros, and a face written as v/vt pairs. The
            // first point compares equal to 1, 2, 3, so the extra 0.0004 is not kept. The face's
            // 1-based references come back as 0, 1, 2.
            string obj = file("terrain.obj", "# made by the test\nv 1.0004 2.0 3.0\nv 4.0 5.0 6.0000\nv 7.0 8.0 9.0000\nf 1/1 2/2 3/3\n");
            var read = FileOperations.readOBJ(obj);
            Assert.Equal(new List<double> { 1, 2, 3 }, read.pointsOBJ[0]);
            Assert.Equal(3, read.pointsOBJ.Count);
            Assert.Equal(new List<int> { 0, 1, 2 }, read.index);
            // short lines are vertices and faces too, and a quad face gives two triangles
            read = FileOperations.readOBJ(file("quad.obj", "v 0 0 1\nv 9 0 1\nv 9 9 1\nv 0 9 1\nf 1 2 3 4\n"));
            Assert.Equal(4, read.pointsOBJ.Count);
            Assert.Equal(new List<int> { 0, 1, 2, 0, 2, 3 }, read.index);

            // A count line, then three rows of four numbers each.
            string pts = file("terrain.pts", "3\n10 20 30 5\n11 21 31 5\n12 22 32 5\n");
            var rows = FileOperations.readPTSfile(pts, 1000).result;
            Assert.Equal(3, rows.Length);
            // Contains checks for one row without fixing the order the rows come back in.
            Assert.Contains(rows, r => r[0] == "11" && r[2] == "31");

            using (Main main = openMain())
            using (var import = new ImportTerrainInformation(main))
            {
                // Three points are below the importer's minimum of ten, so the terrain import
                // refuses them.
                readAndParse(import, file("few.csv", "1,2,3\n4,5,6\n7,8,9\n"), "X", "Y", "Z");
                Assert.Equal("Minimum of 10 points...", field(import, "toastNotification"));
            }
        }

        /// <summary>
        /// Builds a minimal DXF holding only an ENTITIES section and EOF, written as alternating
        /// group-code and value lines.
        /// </summary>
        private static string dxf(params string[] entities) =>
            "0\nSECTION\n2\nENTITIES\n" + string.Concat(entities) + "0\nENDSEC\n0\nEOF\n";

        /// <summary>
        /// A LINE on layer 0: group codes 10, 20, 30 give the start and 11, 21, 31 the end, both at
        /// height z. Invariant formatting keeps '.' as the decimal mark whatever the culture.
        /// </summary>
        private static string line(double x1, double y1, double x2, double y2, double z) =>
            FormattableString.Invariant($"0\nLINE\n8\n0\n10\n{x1}\n20\n{y1}\n30\n{z}\n11\n{x2}\n21\n{y2}\n31\n{z}\n");

        [Fact]
        public void DxfLinesGiveTheTerrainTheirEndsAndHolesTakeCirclesWithTheirDiameter()
        {
            using (Main main = openMain())
            using (var terrain = new ImportTerrainInformation(main))
            using (var holes = new ImportBoreholes(main))
            {
                // Two lines meeting at (10, 0) and one POINT.
                string lines = file("lines.dxf", dxf(line(0, 0, 10, 0, 5), line(10, 0, 10, 20, 5), "0\nPOINT\n8\n0\n10\n3\n20\n3\n30\n1\n"));
                // The reader gets the terrain form and no holes form, so its OK button fills the
                // terrain form's DtSet.
                using (var read = new ReadDXF(lines, main, null, terrain))
                {
                    call(read, "mountImportTerrain", 2);   // the LINE entry of the picker
                    call(read, "buttonOk_Click", null, null);
                }
                // Four rows are the ends of the two lines, with the shared (10, 0) listed twice
                // and the POINT left out. The fourth is the second line's end, (10, 20, 5), with
                // three decimals. Commas are turned into points so the check holds in cultures
                // with a decimal comma.
                Assert.Equal(4, terrain.DtSet.Length);
                Assert.Equal(new List<string> { "10.000", "20.000", "5.000" }, terrain.DtSet[3].Select(x => x.Replace(',', '.')));

                // A CIRCLE at (100, 200, 50) with radius 0.055 (group 40), plus a POINT.
                string circles = file("holes.dxf", dxf("0\nCIRCLE\n8\n0\n10\n100\n20\n200\n30\n50\n40\n0.055\n", "0\nPOINT\n8\n0\n10\n1\n20\n1\n30\n1\n"));
                // Built with the holes form and no terrain form, and no entity type is picked
                // before OK.
                using (var read = new ReadDXF(circles, main, holes, null))
                {
                    call(read, "buttonOk_Click", null, null);
                }
                // with circles and points in one file the circles are taken; D is twice the radius
                var row = Assert.Single(holes.DtSet);
                // The fourth value is the diameter: 2 × 0.055 = 0.110.
                Assert.Equal(new List<string> { "100.000", "200.000", "50.000", "0.110" }, row.Take(4).Select(x => x.Replace(',', '.')));
            }
        }

        /// <summary>Runs body while every message box it shows is answered with the given button.</summary>
        private static void answering(DialogResult answer, Action body)
        {
            // Every 100 ms the timer sets DialogResult on every visible form, not only message
            // boxes, which closes any modal form body has shown. Disposing it in finally stops it
            // even when body throws.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(x => x.Visible).ToList())
                    form.DialogResult = answer;
            };
            timer.Start();
            try { body(); }
            finally { timer.Dispose(); }
        }

        [Fact]
        public void DxfHeldOpenForWritingByAnotherProgramIsStillRead()
        {
            using (Main main = openMain())
            using (var terrain = new ImportTerrainInformation(main))
            {
                // a blank line after EOF sends the file to the second reader
                string lines = file("held.dxf", dxf(line(0, 0, 10, 0, 5)) + "\n");
                // another program has the file open for writing and lets others read it
                using (new FileStream(lines, FileMode.Open, FileAccess.ReadWrite, FileShare.Read))
                {
                    // The reader is assigned inside the lambda because answering takes an Action.
                    // OK answers any prompt the reader shows while reading.
                    ReadDXF read = null;
                    answering(DialogResult.OK, () => read = new ReadDXF(lines, main, null, terrain));
                    using (read)
                        Assert.Equal(2, ((System.Collections.IList)field(read, "dxfList")).Count);
                }
            }
        }

        [Fact]
        public void DefaultTerrainCancelledAtTheSavePromptKeepsTheMapInformation()
        {
            using (Main main = openMain())
            {
                // The test keeps this instance and checks that the same object, not merely an
                // equal one, is still attached after the cancelled save.
                var map = new MapInformationAndStructures { Zone = 35, UseIt = true };
                main.MapInformationAndStructures = map;
                // The final true argument is passed as-is. The Cancel answer goes to the save
                // prompt shown during the call.
                answering(DialogResult.Cancel, () => DefaultTerrain.startTriangulationUsingDefault(main,
                    new DefaultTerrainProperties { startPoint = new List<double> { 0, 0, 0 }, model = 4, Width = 10f, azimuth = -90 }, true));
                Assert.Same(map, main.MapInformationAndStructures);
            }
        }

        [Fact]
        public void SurpacStringFileSkipsBadRowsAndSegmentEndsAndStopsAtEnd()
        {
            // A header, an all-zero line, a row named crest, a row with "oops" as a coordinate, a
            // zero separator, another row, a zero line marked END, and a row after it. Only the
            // crest row and the row after the first separator come back: the bad row is dropped
            // and nothing after END is read.
            string str = file("pit.str", "pit,01-Jan-26,,\n0, 0.000, 0.000, 0.000, 0.000, 0.000, 0.000\n" +
                "1, 2000.5, 1000.25, 50, crest\n1, 2001, oops, 50\n0, 0, 0, 0\n2, 2010, 1010, 40\n0, 0, 0, 0, END\n3, 1, 1, 1\n");
            var rows = surpacImport.readStrFile(str);
            Assert.Equal(2, rows.Count);
            // X and Y are swapped from the file's Y, X order; the description follows
            Assert.Equal(new List<string> { "1000.25", "2000.5", "50", "1", "crest" }, rows[0]);
            // A row without a description gets an empty string in fifth place.
            Assert.Equal(new List<string> { "1010", "2010", "40", "2", "" }, rows[1]);
        }

        [Fact]
        public void LaserFscKeepsMappedTextReadingsAndScansAndDropsTheRest()
        {
            // Three text readings separated by spaces, coded 01, 02 and 01, the last with a zero
            // radius.
            var bytes = new List<byte>(System.Text.Encoding.ASCII.GetBytes("p01r1234v+0300h9000 p02r2000v0000h0000 p01r0v0000h0000 "));
            bytes.Add(0x40);   // binary block: radius, signal, horizontal and vertical as hex pairs / 100
            bytes.AddRange(new byte[] { 0x46, 0, 0x04, 0xD2, 0x00, 0x0A, 0x23, 0x28, 0x0B, 0xB8 });
            bytes.AddRange(new byte[] { 0x46, 0, 0x04, 0xD2, 0x27, 0x10, 0x23, 0x28, 0x0B, 0xB8 });   // signal 100: no echo
            bytes.AddRange(Enumerable.Repeat((byte)0xFF, 10));
            string fsc = Path.Combine(home, "face.fsc");
            File.WriteAllBytes(fsc, bytes.ToArray());

            using (Main main = openMain())
            using (var laser = new ImportTerrainLaser(main))
            {
                Assert.True(main.getConfiguration().IsMetric);   // otherwise the reader asks about feet first
                // code 01 was a crest in the previous import; the code dialog starts from it and is accepted
                laser.codeAndType = new List<ImportTerrainLaser.CodeAndType> { new ImportTerrainLaser.CodeAndType { code = "01", type = "Crest" } };
                // OpenFSC shows the code dialog modally. This handler runs on every idle moment
                // and clicks OK on each open CodeAndType dialog, and it is removed in finally so
                // it cannot outlive the test.
                EventHandler accept = (sender, e) =>
                {
                    foreach (var dialog in Application.OpenForms.OfType<CodeAndType>().ToList())
                        ((Button)field(dialog, "buttonOk")).PerformClick();
                };
                Application.Idle += accept;
                List<LaserInformation> read;
                try { read = (List<LaserInformation>)call(laser, "OpenFSC", fsc); }
                finally { Application.Idle -= accept; }

                // the unmapped code 02 and the zero radius go, and so does the scan without echo
                Assert.Equal(new[] { "Crest", "Scan" }, read.Select(x => x.Type));
                // The first reading is code 01, mapped to Crest. With the vertical angle taken
                // from the zenith, 12.34 × sin 87° = 12.323 m lies along −Y at −90° horizontal,
                // and 12.34 × cos 87° = 0.646 m is its height, giving X 0.
                Assert.Equal(new double[] { 12.34, -90, 87 }, new[] { read[0].Radio, read[0].Horizontal, read[0].Vertical });
                Assert.Equal(new double[] { 0, -12.323, 0.646 }, new[] { read[0].X, read[0].Y, read[0].Z });
                Assert.Equal(new double[] { 12.34, 0.1, 60 }, new[] { read[1].Radio, read[1].Signal, read[1].Vertical });
            }
        }

        [Fact]
        public void MetricUnitNamesAreRewrittenOnlyWhereTheyStandAlone()
        {
            // (m), (kg/m3), (kg/m) and (kg) become (ft), (lb/ft3), (lb/ft) and (lb), while the
            // letters inside words such as "Length" and "mass" stay as they are.
            Assert.Equal("Length (ft), density (lb/ft3), charge (lb/ft), mass (lb)", metricAndImperial.imperialText("Length (m), density (kg/m3), charge (kg/m), mass (kg)"));
            // "(mm)" becomes "(in)", and the "m" in "mine" is left as it stands.
            Assert.Equal("Diameter (in) of the mine", metricAndImperial.imperialText("Diameter (mm) of the mine"));
        }

        [Fact]
        public void IredesPlanGivesItsHolesAndOtherFilesAreRefused()
        {
            // Builds a Hole element whose start and end share x and y = 20 and run from z = 100
            // down to 85.5, with the point tags in the IR namespace.
            string hole(string id, string x) => "<Hole><HoleId>" + id + "</HoleId><StartPoint><IR:PointX>" + x + "</IR:PointX><IR:PointY>20</IR:PointY><IR:PointZ>100</IR:PointZ></StartPoint>" +
                "<EndPoint><IR:PointX>" + x + "</IR:PointX><IR:PointY>20</IR:PointY><IR:PointZ>85.5</IR:PointZ></EndPoint></Hole>";
            // A DRPPlan root declaring the IR namespace, with a plan id and two holes.
            string plan = file("plan.xml", "<?xml version=\"1.0\"?><DRPPlan xmlns:IR=\"http://www.iredes.org/xml\"><IR:PlanId>P1</IR:PlanId>" +
                "<DrillPlan><NumberOfHoles>2</NumberOfHoles>" + hole("H1", "10.5") + hole("H2", "13.5") + "</DrillPlan></DRPPlan>");
            // Item1 is the success flag, Item2 the message (used here as the assertion's failure
            // text), and Item3 the parsed root.
            var read = AReadData.ReadDataFromFile(plan);
            Assert.True(read.Item1, read.Item2);
            var root = Assert.IsType<RootPlan>(read.Item3);
            Assert.Equal(PlanOrQual.Plan, root.GetPlanOrQual());
            var holes = root.GetIdrp().GetAllHoles();
            Assert.Equal(new[] { "H1", "H2" }, holes.Select(x => x.HoleId));
            Assert.Equal("13.5", holes[1].StartPoint.IRPointX);
            Assert.Equal("85.5", holes[1].EndPoint.IRPointZ);

            // Well-formed XML with another root is refused with no root returned, and markup that
            // is not closed is refused as well.
            var other = AReadData.ReadDataFromFile(file("other.xml", "<?xml version=\"1.0\"?><Survey><Point>1</Point></Survey>"));
            Assert.False(other.Item1);
            Assert.Null(other.Item3);
            var broken = AReadData.ReadDataFromFile(file("broken.xml", "<DRPPlan><DrillPlan>"));
            Assert.False(broken.Item1);
            // The .txt file is answered with this message.
            Assert.Equal("Format not allowed", AReadData.ReadDataFromFile(file("plan.txt", "x")).Item2);
        }

        [Fact]
        public void BulkIsAddedOnceAndAShortOrRepeatedNameIsRefused()
        {
            using (Main main = openMain())
            using (var add = new addBulk(main))
            {
                // Filled first so the form can compare a new name with the explosives already
                // known.
                main.AllExplosives = DatabaseExtraction.getExplosives();
                // The form is never shown, so its Load handler is called directly to set it up.
                call(add, "addBulk_Load", null, null);
                var name = (TextBox)field(add, "textBoxBulkName");
                var density = (DevComponents.Editors.DoubleInput)field(add, "doubleInputDensityBulk");
                int before = DatabaseExtraction.getExplosives().Count;

                // This name must be refused, leaving the number of explosives unchanged.
                name.Text = "a b'c";
                call(add, "buttonOk_Click", null, null);
                Assert.Equal(before, DatabaseExtraction.getExplosives().Count);

                name.Text = "Heavy ANFO 70";
                density.Value = 1.25;
                // Stored as bulk with density 1.25, and also added to main.AllExplosives in
                // memory.
                call(add, "buttonOk_Click", null, null);
                var stored = DatabaseExtraction.getExplosives().Single(x => x.ExplosiveName == "Heavy ANFO 70");
                Assert.Equal(Explosives.typeOfExplosive.bulk, stored.TypeExplosive);
                Assert.Equal(1.25, stored.Density, 3);
                Assert.Contains(main.AllExplosives, x => x.ExplosiveName == "Heavy ANFO 70");

                // The same name in another case is refused, so the count only rises by one in all.
                name.Text = "HEAVY anfo 70";
                call(add, "buttonOk_Click", null, null);
                Assert.Equal(before + 1, DatabaseExtraction.getExplosives().Count);
            }
        }
    }
}
