/*
 * Runs Save To Excel against a local server. The test starts the server in a temporary folder,
 * stores its address as configuration, and opens a Main window with a small terrain and three
 * numbered holes. It then runs the template download worker directly, followed by the save
 * button's handler, and a timer answers that handler's save dialog. The saved workbook is opened
 * with ClosedXML to check its sheets and hole numbers, and the server process is killed in finally
 * whatever the outcome.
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
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Triangulation;
using Xunit;

namespace OJalnetra.Tests
{
    /// <summary>"Save To Excel" fills the template the server gives.</summary>
    [Collection("database")]
    public class ExcelReportTests : ProgramData
    {
        /// <summary>
        /// Looks the field up on the type given, which lets the test read fields declared privately
        /// by FileDialog. GetField on a derived type does not return a base class's private fields.
        /// </summary>
        static object field(object owner, string name, Type type) =>
            type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        [CloudClientTests.CloudServerFact]
        public void SaveToExcelWritesTheHolesIntoTheDownloadedTemplate()
        {
            var server = CloudClientTests.StartCloudServer(Path.Combine(home, "server"), out string address);
            try
            {
                DatabaseUpdate.updateConfiguration("serverAddress", 0, address, 0f);
                using (Main main = CloudClientTests.OpenMain())
                {
                    // Two triangles over a 40 × 40 square give a terrain that contains the holes
                    // placed below.
                    new TriangulationOperations(main).StartTriangulation(
                        new List<Vector3> { new Vector3(0, 0, 0), new Vector3(40, 0, 0), new Vector3(0, 40, 0), new Vector3(40, 40, 0) },
                        new List<int> { 0, 1, 2, 1, 3, 2 }, new List<double> { 0, 0, 0 });
                    var config = DatabaseExtraction.getDefaultBoreholesConfig(main);
                    for (int i = 0; i < 3; i++)
                    {
                        // Holes 5 m apart along y = 10, numbered 71 to 73; these are the numbers
                        // looked for in both sheets.
                        main.getTerrain().BoreholesList.Add(new Borehole(new Vector3(10 + 5 * i, 10, 0), Borehole.typeOfBorehole.Production, config) { Number = 71 + i });
                    }

                    // The first use downloads the template (the button's worker), then the button fills it.
                    typeof(Main).GetMethod("BackgroundGetExcel_DoWork", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { null, new DoWorkEventArgs(null) });
                    string report = Path.Combine(home, "report.xlsx");
                    // Mono's save dialog: the name typed, then Save.
                    var timer = new Timer { Interval = 100 };
                    // The timer ticks on the window's thread while the dialog runs its own loop.
                    // It waits for a visible dialog form and stops at the first one, so the name
                    // is entered only once.
                    timer.Tick += (sender, e) =>
                    {
                        Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && x.GetType().Name == "DialogForm");
                        if (form == null) return;
                        timer.Stop();
                        object dialog = field(form, "owner", form.GetType());
                        ((Control)field(dialog, "fileNameComboBox", typeof(FileDialog))).Text = report;
                        typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
                    };
                    timer.Start();
                    // The handler returns only after the dialog has been answered, so the workbook
                    // is opened after it.
                    typeof(Main).GetMethod("buttonSaveToExcel_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { null, EventArgs.Empty });
                    timer.Dispose();

                    using (var workbook = new XLWorkbook(report))
                    {
                        Assert.Equal(new[] { "Blast Plan", "Data", "General Information" }, workbook.Worksheets.Select(x => x.Name));
                        // The borehole table's first rows and the data sheet's hole rows.
                        Assert.Equal(new[] { 71, 72, 73 }, Enumerable.Range(104, 3).Select(r => workbook.Worksheet("Blast Plan").Cell(r, 2).GetValue<int>()));
                        Assert.Equal(new[] { 71, 72, 73 }, Enumerable.Range(3, 3).Select(r => workbook.Worksheet("Data").Cell(r, 1).GetValue<int>()));
                    }
                }
            }
            finally
            {
                server.Kill();
            }
        }
    }
}
