/*
 * Exercises the Import_Data dialog without starting its background workers: private handlers are
 * invoked by reflection on the test thread, and the Main window's chart and channel buttons are
 * then read back. A case must set DtSet first, then call Import, which fills the grid, writes one
 * role per column into row 0, runs the import work and returns the warning text. Complete then
 * hands the result to Main. Cases that stop after Import check that nothing reached the chart. The
 * last two tests check only how readTXTfile lays out rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClosedXML.Excel;
using LiveCharts.Defaults;
using LiveCharts.Geared;
using WaveAnalysis;
using Xunit;

namespace WaveAnalysis.Tests
{
    /// <summary>
    /// The Import_Data dialog as the user drives it: a file read into DtSet, its columns given roles in the
    /// grid's first row, then the import handed to the Main window.
    /// </summary>
    public class ImportTests
    {
        /// <summary>
        /// Only instance members that are not public match, so a static or public member name makes
        /// GetField or GetMethod return null and the helper throw.
        /// </summary>
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>
        /// A wrong field name fails with a NullReferenceException from GetValue. A wrong T fails
        /// with an InvalidCastException rather than an assertion message.
        /// </summary>
        static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, Private).GetValue(owner);

        /// <summary>
        /// Exceptions thrown inside the invoked handler reach the test wrapped in a
        /// TargetInvocationException.
        /// </summary>
        static void Call(object owner, string name, params object[] arguments) => owner.GetType().GetMethod(name, Private).Invoke(owner, arguments);

        /// <summary>
        /// A fresh Guid per name keeps tests that run in parallel off each other's files. The files
        /// are left in the temp folder.
        /// </summary>
        static string TempFile(string extension) => Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);

        /// <summary>
        /// Row i is time i*0.001, north i, east -2i, so i = 3 gives "0.003,3,-6". InvariantCulture
        /// keeps the decimal point a dot on any locale, since a decimal comma would split the time
        /// into two fields.
        /// </summary>
        static string Csv(int rows) =>
            "time,north,east\n" + string.Join("\n", Enumerable.Range(0, rows).Select(i => string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", i * 0.001, i, -2 * i)));

        /// <summary>Gives the columns their roles and runs the import's work; returns the dialog's warning.</summary>
        static string Import(Import_Data dialog, params string[] roles)
        {
            // The loading-completed handler runs first, with null sender and arguments, so the
            // grid has its cells before roles are written into row 0.
            Call(dialog, "CargarDataGridView_RunWorkerCompleted", null, null);
            var grid = Field<DataGridView>(dialog, "dataGridView");
            // Column i gets roles[i]. Columns beyond the roles given keep whatever the grid
            // already holds.
            for (var i = 0; i < roles.Length; i++) grid[i, 0].Value = roles[i];
            // The warning is read from the toastNotification field after the work runs. An empty
            // string means the import was accepted.
            Call(dialog, "ImportBackgroundWorker_DoWork", null, new DoWorkEventArgs(null));
            return Field<string>(dialog, "toastNotification");
        }

        /// <summary>
        /// Stands in for a normal finish: no result, no error and not cancelled. Only after this
        /// does Main receive the series.
        /// </summary>
        static void Complete(Import_Data dialog) => Call(dialog, "ImportBackgroundWorker_RunWorkerCompleted", null, new RunWorkerCompletedEventArgs(null, null, false));

        /// <summary>
        /// Reads the Y values of the chart's first series, which changes with the selected channel.
        /// </summary>
        static double[] Shown(Main main) =>
            ((GearedValues<ObservablePoint>)Field<LiveCharts.WinForms.CartesianChart>(main, "cartesianChart1").Series[0].Values).Select(p => p.Y).ToArray();

        /// <summary>
        /// Returns the Enabled state of channel buttons 1 to 4, in that order.
        /// </summary>
        static bool[] Channels(Main main) =>
            new[] { "radioButton1", "radioButton2", "radioButton3", "radioButton4" }.Select(name => Field<RadioButton>(main, name).Enabled).ToArray();

        [Fact]
        public void ThreeColumnCsvGoesToChannelsOneAndTwo()
        {
            var path = TempFile(".csv");
            File.WriteAllText(path, Csv(20));
            var main = new Main(new List<holeAndTime>());
            // The second argument is the field separator. The table comes back in the result
            // member of readTXTfile's return value.
            var dialog = new Import_Data(main) { DtSet = Import_Data.readTXTfile(path, ',', 1000000).result };

            Assert.Equal("", Import(dialog, "X", "Y", "Z"));
            Complete(dialog);

            // Y and Z land on channels 1 and 2. Channels 3 and 4 stay disabled.
            Assert.Equal(new[] { true, true, false, false }, Channels(main));
            // Channel 1 is selected first and shows the north column, 0 to 19.
            Assert.Equal(Enumerable.Range(0, 20).Select(i => (double)i), Shown(main));
            // Checking channel 2 redraws the chart with the east column, -2i, which is read back
            // on the next line.
            Field<RadioButton>(main, "radioButton2").Checked = true;
            Assert.Equal(Enumerable.Range(0, 20).Select(i => -2.0 * i), Shown(main));
        }

        [Fact]
        public void XlsxSheetChosenInThePickerGoesToTheMappedChannel()
        {
            var path = TempFile(".xlsx");
            using (var workbook = new XLWorkbook())
            {
                // The data is put on the second sheet, so passing this case needs the picker's
                // choice rather than the first sheet.
                workbook.Worksheets.Add("Notes").Cell(1, 1).Value = "not the data";
                var sheet = workbook.Worksheets.Add("Wave");
                for (var i = 0; i < 12; i++)
                {
                    // No header row: column 1 holds the time, 0 to 0.11, and column 2 holds 100 +
                    // i.
                    sheet.Cell(i + 1, 1).Value = i * 0.01;
                    sheet.Cell(i + 1, 2).Value = 100 + i;
                }
                workbook.SaveAs(path);
            }
            var main = new Main(new List<holeAndTime>());
            var dialog = new Import_Data(main);
            // The sheet picker is modal: pick the second sheet once it is open, as the user would.
            var timer = new Timer { Interval = 100 };
            // The Windows Forms timer ticks through the message loop that the modal picker runs.
            // The handler keeps polling every 100 ms until a SelectSheet form is open. It then
            // stops the timer so the selection and click happen only once.
            timer.Tick += (s, e) =>
            {
                var picker = Application.OpenForms.OfType<SelectSheet>().FirstOrDefault();
                if (picker == null) return;
                timer.Stop();
                picker.Controls.OfType<ListBox>().Single().SelectedItem = "Wave";
                picker.Controls.OfType<Button>().Single().PerformClick();
            };
            timer.Start();
            // This call blocks until the picker above is closed.
            dialog.DtSet = dialog.readXLSXfile(path);

            // Only two columns exist here, so the roles are time and "Vel. V".
            Assert.Equal("", Import(dialog, "X", "Vel. V"));
            Complete(dialog);

            // The chosen sheet name is carried over to Main.
            Assert.Equal("Wave", main.selectedSheet);
            // "Vel. V" maps to channel 4, the only one enabled.
            Assert.Equal(new[] { false, false, false, true }, Channels(main));
            Assert.Equal(Enumerable.Range(0, 12).Select(i => 100.0 + i), Shown(main));
        }

        /// <summary>
        /// Nine rows draw the too-few-points warning. Twenty rows with no data role ("Variable"
        /// only) draw the no-points warning.
        /// </summary>
        [Theory]
        [InlineData(9, "Points must be major 10", "X", "Y")]
        [InlineData(20, "Did not selected points", "X", "Variable")]
        public void ImportIsRefusedWithTheDialogsWarning(int rows, string warning, params string[] roles)
        {
            var path = TempFile(".csv");
            File.WriteAllText(path, Csv(rows));
            var main = new Main(new List<holeAndTime>());
            var dialog = new Import_Data(main) { DtSet = Import_Data.readTXTfile(path, ',', 1000000).result };

            Assert.Equal(warning, Import(dialog, roles));

            // Complete is never called, so an empty series list shows a refused import leaves the
            // chart untouched.
            Assert.Empty(Field<LiveCharts.WinForms.CartesianChart>(main, "cartesianChart1").Series);
        }

        [Fact]
        public void SecondImportAfterARefusalUsesOnlyItsOwnChannels()
        {
            var path = TempFile(".csv");
            // The middle column is the text "n/a" on every row, beside 15 numeric north values.
            File.WriteAllText(path, "time,label,north\n" + string.Join("\n", Enumerable.Range(0, 15).Select(i => (i * 0.001).ToString(CultureInfo.InvariantCulture) + ",n/a," + i)));
            var main = new Main(new List<holeAndTime>());
            var dialog = new Import_Data(main) { DtSet = Import_Data.readTXTfile(path, ',', 1000000).result };

            // With "Vel. V" on the text column the import is refused with the too-few-points
            // warning, although the file has 15 rows.
            Assert.Equal("Points must be major 10", Import(dialog, "X", "Vel. V", "Variable"));
            // The same dialog is reused. The second role set puts Y on the north column and is
            // accepted.
            Assert.Equal("", Import(dialog, "X", "Variable", "Y"));
            Complete(dialog);

            // Only channel 1 is enabled, so the refused attempt's "Vel. V" mapping did not carry
            // into this import.
            Assert.Equal(new[] { true, false, false, false }, Channels(main));
            Assert.Equal(Enumerable.Range(0, 15).Select(i => (double)i), Shown(main));
        }

        [Fact]
        public void TableWithALaterWiderLineKeepsEveryField()
        {
            var path = TempFile(".csv");
            // The third line has one field more than the header.
            File.WriteAllText(path, "time,north\n0.001,1\n0.002,2,7\n");

            var rows = Import_Data.readTXTfile(path, ',', 1000000).result;

            // Index 2 is the third line, because for a plain table the header line is row 0. All
            // three fields are kept.
            Assert.Equal(new[] { "0.002", "2", "7" }, rows[2]);
        }

        [Fact]
        public void ThreeBlockTextGivesTheVectorTotalOfEachSample()
        {
            var path = TempFile(".txt");
            // Three blocks (radial, transversal, vertical) are separated by blank lines, after two
            // preamble lines.
            File.WriteAllText(path, "x [mm],export\nVelocity Output [mm/s]\n" +
                " x [mm]\tradial\n0.001\t3\n0.002\t1\n\n" +
                " x [mm]\ttransversal\n0.001\t4\n0.002\t2\n\n" +
                " x [mm]\tvertical\n0.001\t12\n0.002\t2\n");

            var rows = Import_Data.readTXTfile(path, ',', 1000000).result;

            // The preamble and block headers are dropped and the blocks are joined side by side on
            // the time column. A fifth field is appended: √(3² + 4² + 12²) = √169 = 13.
            Assert.Equal(new[] { "0.001", "3", "4", "12", "13" }, rows[0]);
            // √(1 + 4 + 4) = √9 = 3.
            Assert.Equal(new[] { "0.002", "1", "2", "2", "3" }, rows[1]);
        }
    }
}
