/*
 * Drives the program's Excel report through its private handlers and fields by reflection. The
 * first test starts the cloud test server and points the serverAddress configuration at it. It
 * builds a 40 m square terrain of two triangles with three production holes, runs the
 * template-download worker, then clicks the save button while a WinForms timer fills in and
 * confirms the save dialog. It then reads the workbook back with ClosedXML. The second test needs
 * no server: it puts blank worksheets into a SaveExcelBlast, calls its detonator-table and
 * fragmentation writers directly and checks chosen cells. Both tests are in the xUnit "database"
 * collection, so they do not run in parallel with the other tests in it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClosedXML.Excel;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.Triangulation;
using Xunit;

namespace OJalnetra.Tests
{
    /// <summary>"Save To Excel" fills the template the server gives.</summary>
    [Collection("database")]
    public class ExcelReportTests : ProgramData
    {
        /// <summary>
        /// Reads a non-public instance field declared on the given type, which can be a base type
        /// of owner, as FileDialog is for the dialog object.
        /// </summary>
        static object field(object owner, string name, Type type) =>
            type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        [CloudClientTests.CloudServerFact]
        public void SaveToExcelWritesTheHolesIntoTheDownloadedTemplate()
        {
            // The server process is started under home/server and hands back its address. The
            // finally block kills it, so a failing assertion does not leave it running.
            var server = CloudClientTests.StartCloudServer(Path.Combine(home, "server"), out string address);
            try
            {
                // Stores the test server's address, so the download worker below fetches the
                // template from it.
                DatabaseUpdate.updateConfiguration("serverAddress", 0, address, 0f);
                using (Main main = CloudClientTests.OpenMain())
                {
                    // Index triples (0,1,2) and (1,3,2) split the four corners into two triangles
                    // covering x and y from 0 to 40.
                    new TriangulationOperations(main).StartTriangulation(
                        new List<Vector3> { new Vector3(0, 0, 0), new Vector3(40, 0, 0), new Vector3(0, 40, 0), new Vector3(40, 40, 0) },
                        new List<int> { 0, 1, 2, 1, 3, 2 }, new List<double> { 0, 0, 0 });
                    var config = DatabaseExtraction.getDefaultBoreholesConfig(main);
                    // Holes at x = 10, 15 and 20 on y = 10, numbered 71 to 73, so their rows can
                    // be recognised in both sheets.
                    for (int i = 0; i < 3; i++)
                    {
                        main.getTerrain().BoreholesList.Add(new Borehole(new Vector3(10 + 5 * i, 10, 0), Borehole.typeOfBorehole.Production, config) { Number = 71 + i });
                    }

                    // The first use downloads the template (the button's worker), then the button fills it.
                    typeof(Main).GetMethod("BackgroundGetExcel_DoWork", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { null, new DoWorkEventArgs(null) });
                    // The save dialog is told to write here, and the workbook is opened from this
                    // path afterwards.
                    string report = Path.Combine(home, "report.xlsx");
                    // Mono's save dialog: the name typed, then Save.
                    var timer = new Timer { Interval = 100 };
                    // The button shows a modal dialog and does not return until it closes, but
                    // timer ticks still run on the dialog's message loop. Each tick returns early
                    // until the dialog form is visible, then stops the timer so the name is typed
                    // and Save is pressed only once.
                    timer.Tick += (sender, e) =>
                    {
                        Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && x.GetType().Name == "DialogForm");
                        if (form == null) return;
                        timer.Stop();
                        // The form's owner field holds the FileDialog itself, and the combo box
                        // and save handler are looked up on FileDialog.
                        object dialog = field(form, "owner", form.GetType());
                        ((Control)field(dialog, "fileNameComboBox", typeof(FileDialog))).Text = report;
                        typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
                    };
                    timer.Start();
                    // Returns only after the dialog has been answered and the report has been
                    // written to the chosen path.
                    typeof(Main).GetMethod("buttonSaveToExcel_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { null, EventArgs.Empty });
                    timer.Dispose();

                    using (var workbook = new XLWorkbook(report))
                    {
                        // The downloaded template's three sheets must come through in this order.
                        Assert.Equal(new[] { "Blast Plan", "Data", "General Information" }, workbook.Worksheets.Select(x => x.Name));
                        // The borehole table's first rows and the data sheet's hole rows.
                        Assert.Equal(new[] { 71, 72, 73 }, Enumerable.Range(104, 3).Select(r => workbook.Worksheet("Blast Plan").Cell(r, 2).GetValue<int>()));
                        Assert.Equal(new[] { 71, 72, 73 }, Enumerable.Range(3, 3).Select(r => workbook.Worksheet("Data").Cell(r, 1).GetValue<int>()));
                    }
                }
            }
            finally
            {
                // Runs whether or not an assertion failed.
                server.Kill();
            }
        }

        [Fact]
        public void DeckExtrasAreListedOnceAndAHoleWithoutExplosivesLeavesTheStrengthAverage()
        {
            using (Main main = ControlesTests.openMain())
            {
                var config = DatabaseExtraction.getDefaultBoreholesConfig(main);
                // Two production holes 4 m apart in row 2, with burden 4, spacing 5 and an
                // inputted charge of 50, numbered 1 and 2.
                var holes = Enumerable.Range(0, 2).Select(i => new Borehole(new Vector3(4 * i, 0, 0), Borehole.typeOfBorehole.Production, config, 10f, 0) { Number = 1 + i, LineNumber = 2, Burden = 4, Spacing = 5, InputedCharge = 50 }).ToList();
                main.getTerrain().BoreholesList.AddRange(holes);
                // The first hole is charged; the second has no explosives yet.
                holes[0].ExplosivesAndQuantities1 = new List<ChargeRule.explosiveAndQuantity> { new ChargeRule.explosiveAndQuantity { explosive = new Explosives { TypeExplosive = Explosives.typeOfExplosive.bulk, Rws = 100, Density = 1.2 }, totalExplosive = 50 } };
                holes[1].ExplosivesAndQuantities1 = new List<ChargeRule.explosiveAndQuantity>();
                // The first hole has a second deck (D2) with an extra detonator of its own.
                holes[0].InholeDetonator = new Detonator { Name = "Inhole 500" };
                holes[0].DecksAux = new List<deckAux> { new deckAux() };
                holes[0].Deck = new List<deck> { new deck { Detonator = new Detonator { Name = "Deck 250" } } };
                holes[0].IsValidDetonatorAndCharge = new List<bool> { true, true };
                holes[0].ExtraDetonators = new List<ExtraDetonator> { new ExtraDetonator { detonator = new Detonator { Name = "Spare 25" }, position = 0 } };

                // The writers below fill the private fields ws and ws4. Reflection sets these to
                // blank sheets of the same names, so the cells can be read back without a
                // template.
                var excel = new SaveExcelBlast(main, main.getPrintOptions());
                var workbook = new XLWorkbook();
                foreach (string sheet in new[] { "ws", "ws4" })
                    typeof(SaveExcelBlast).GetField(sheet, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(excel, workbook.AddWorksheet(sheet));
                typeof(SaveExcelBlast).GetMethod("detonatorsInfor", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(excel, null);
                typeof(SaveExcelBlast).GetMethod("fragmentation", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(excel, null);

                // The table's rows start at 254: the extra is listed once, under its deck.
                var extras = Enumerable.Range(254, 10).Select(r => workbook.Worksheet("ws").Row(r)).Where(r => r.Cell(9).GetString().StartsWith("(EXTRA)"));
                Assert.Equal(new[] { "1/D2 (EXTRA) Spare 25" }, extras.Select(r => r.Cell(2).GetString() + " " + r.Cell(9).GetString()));
                // The relative weight strength is the charged hole's.
                Assert.Equal(100, workbook.Worksheet("ws4").Cell(95, 7).GetValue<double>(), 6);
            }
        }
    }
}
