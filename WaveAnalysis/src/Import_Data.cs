/*
 * Lets the user pick a delimited text file or an .xlsx sheet, previews up to 30 of its rows in a
 * grid whose top row holds a role drop-down for each column, and turns the chosen columns into
 * numbers for the owning Main form. Loading the form clicks the file button. An .xlsx file is read
 * on the UI thread after a sheet is chosen, while other files are split on a background worker,
 * and that worker's completion rebuilds the grid. The import button checks the roles and starts a
 * second worker that fills listPoints and useVelocity. When that worker completes, it either shows
 * the warning left in toastNotification or passes both lists to Main.mountValues and closes the
 * form. DtSet, address and seperatorChar are shared by the handlers and the workers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;

namespace WaveAnalysis
{
    public partial class Import_Data : Form
    {
        /// <summary>
        /// Only its first character is used to split lines. The file button and the separator box
        /// both set it to "," or the typed character before a load starts, so it is not read while
        /// empty.
        /// </summary>
        private string seperatorChar = "";
        /// <summary>
        /// Path of the last file picked in the dialog. The separator box uses it to reload the same
        /// file with a new split character.
        /// </summary>
        private string address;

        /// <summary>
        /// Splits text files off the UI thread. Its completion handler, which runs on the UI
        /// thread, rebuilds the preview grid from DtSet.
        /// </summary>
        private BackgroundWorker CargarDataGridView;
        private BackgroundWorker ImportBackgroundWorker;

        /// <summary>
        /// Parsed file contents, one list of cell strings per row. Entry i is shown in grid row i +
        /// 1 because grid row 0 holds the role drop-downs.
        /// </summary>
        public List<string>[] DtSet;

        /// <summary>
        /// Rows accepted by the import. Each holds X first, then whichever of the Y, Z, Acc. X and
        /// Vel. V columns were assigned, in that order.
        /// </summary>
        private List<List<double>> listPoints = new List<List<double>>();
        /// <summary>
        /// Four presence flags for Y, Z, Acc. X and Vel. V, in the same order as the values that
        /// follow X in each listPoints row.
        /// </summary>
        private List<bool> useVelocity = new List<bool>();
        /// <summary>
        /// Owning form. readXLSXfile reads the chosen sheet name from its selectedSheet field, and
        /// a successful import ends in a call to its mountValues.
        /// </summary>
        private Main Main;
        /// <summary>
        /// Warning text set by the import worker. An empty string means the completion handler
        /// hands the points over.
        /// </summary>
        private string toastNotification;

        public Import_Data(Main Main)
        {
            this.Main = Main;
            InitializeComponent();

            CargarDataGridView = new BackgroundWorker();
            CargarDataGridView.WorkerReportsProgress = true;
            CargarDataGridView.DoWork += CargarDataGridView_DoWork;
            CargarDataGridView.RunWorkerCompleted += CargarDataGridView_RunWorkerCompleted;

            ImportBackgroundWorker = new BackgroundWorker();
            ImportBackgroundWorker.WorkerReportsProgress = true;
            ImportBackgroundWorker.WorkerSupportsCancellation = true;
            ImportBackgroundWorker.DoWork += ImportBackgroundWorker_DoWork;
            ImportBackgroundWorker.RunWorkerCompleted += ImportBackgroundWorker_RunWorkerCompleted;
            ImportBackgroundWorker.ProgressChanged += ImportBackgroundWorker_ProgressChanged;
        }

        private void ImportBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                progressBar.Value = e.ProgressPercentage;
            }
            catch (Exception)
            {
            }
        }

        private void ImportBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Restores the progress bar and the controls disabled before the run, whatever the
                // outcome.
                progressBar.Visible = false;
                progressBar.Value = 0;
                Enabled = true;
                buttonImport.Enabled = true;
                // A non-empty message means the worker rejected the data. The form stays open with
                // the grid intact so the roles can be changed and Import pressed again, and the
                // message is cleared for the next run.
                if (toastNotification != "")
                {
                    MessageBox.Show(toastNotification + " ", "WaveAnalysis",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    toastNotification = "";
                    return;
                }

                // Reached only when the worker left no warning, which after a full run means at
                // least 10 accepted rows.
                Main.mountValues(listPoints, false, useVelocity);
                Close();
            }
            catch
            {
                // On any failure only the form is re-enabled.
                Enabled = true;
            }
        }

        private void ImportBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Column index for each role, -1 while the role is unassigned. buttonImport_Click
                // rejects duplicate roles before starting, so at most one column matches each
                // case.
                var x = -1;
                var y = -1;
                var z = -1;
                var acc = -1;
                var vel = -1;
                toastNotification = "";

                // Reads the role chosen in each column's drop-down in grid row 0. Columns left at
                // "Variable" match no case and are ignored.
                for (var i = 0; i < dataGridView.Columns.Count; i++)
                    switch (dataGridView[i, 0].Value.ToString())
                    {
                        case "X":
                            x = i;
                            break;
                        case "Y":
                            y = i;
                            break;
                        case "Z":
                            z = i;
                            break;
                        case "Acc. X":
                            acc = i;
                            break;
                        case "Vel. V":
                            vel = i;
                            break;
                    }

                // Each index is at least -1, so the sum is -4 only when Y, Z, Acc. X and Vel. V
                // are all unassigned. X plus at least one other role is therefore required. For
                // example, X in column 0 and Z in column 2 give -1 + 2 - 1 - 1 = -1, which passes.
                if (x == -1 || (y + z + acc + vel == -4))
                {
                    toastNotification = "Did not selected points";
                    return;
                }

                // The flags follow the Y, Z, Acc. X, Vel. V order in which values are appended to
                // each row below.
                useVelocity.Clear();
                useVelocity.AddRange(new List<bool>
                {
                    y >= 0,
                    z >= 0,
                    acc >= 0,
                    vel >= 0
                });

                // A fresh list for each run, so points from a rejected earlier attempt are not
                // carried over.
                listPoints = new List<List<double>>();
                for (var i = 0; i < DtSet.Length; i++)
                {
                    // Percentage of DtSet rows scanned. For example, row 50 of 200 reports 25.
                    ImportBackgroundWorker.ReportProgress((int) ((double) i / DtSet.Length * 100));
                    // Rows whose X cell is not numeric, such as header lines, are skipped. All
                    // DtSet rows are scanned, not only the 30 previewed.
                    if (tryParse(DtSet[i][x]))
                    {
                        // A row is kept only if every assigned column parses. One bad cell drops
                        // the whole row, so every kept row has the same number of values.
                        var allColumnsParsed = true;
                        var lp = new List<double>();
                        lp.Add(DotComaSelection(DtSet[i][x]));
                        if (!(y < 0))
                        {
                            if (tryParse(DtSet[i][y]))
                                lp.Add(DotComaSelection(DtSet[i][y]));
                            else
                                allColumnsParsed = false;
                        }

                        if (!(z < 0))
                        {
                            if (tryParse(DtSet[i][z]))
                                lp.Add(DotComaSelection(DtSet[i][z]));
                            else
                                allColumnsParsed = false;
                        }

                        if (!(acc < 0))
                        {
                            if (tryParse(DtSet[i][acc]))
                                lp.Add(DotComaSelection(DtSet[i][acc]));
                            else
                                allColumnsParsed = false;
                        }

                        if (!(vel < 0))
                        {
                            if (tryParse(DtSet[i][vel]))
                                lp.Add(DotComaSelection(DtSet[i][vel]));
                            else
                                allColumnsParsed = false;
                        }

                        if (allColumnsParsed)
                            listPoints.Add(lp);
                    }

                    // Scanning stops as soon as more than 1,000,000 rows are kept, that is, at
                    // 1,000,001.
                    if (listPoints.Count > 1000000)
                        break;
                }

                // Fewer than 10 usable rows sets a warning instead. The completion handler then
                // returns before using listPoints.
                if (listPoints.Count < 10)
                {
                    toastNotification = "Points must be major 10";
                    return;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Closes without importing. The designer also gives this button DialogResult.Cancel.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Import_Data_Load(object sender, EventArgs e)
        {
            // Opens the file dialog as soon as the form loads.
            buttonSelectFile.PerformClick();
        }

        private void checkBoxUseSeparator_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The separator box is usable only while the check box is ticked. Unticking clears
                // the box, which raises textBoxSeparator_TextChanged. Checked is already false by
                // then, so that handler only resets seperatorChar to "," and does not reload.
                textBoxSeparator.Enabled = checkBoxUseSeparator.Checked;
                if (!checkBoxUseSeparator.Checked) textBoxSeparator.Text = "";
            }
            catch (Exception)
            {
            }
        }

        private void buttonSelectFile_Click(object sender, EventArgs e)
        {
            try
            {
                // A comma is used unless a custom separator is ticked and typed. The box accepts
                // at most one character.
                seperatorChar = ",";
                if (checkBoxUseSeparator.Checked && textBoxSeparator.Text != "") seperatorChar = textBoxSeparator.Text;
                var openFileDialog1 = new OpenFileDialog();
                openFileDialog1.FilterIndex = 0;
                if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    // FileInUse tries to open the file for reading and writing, and the load is
                    // refused if that fails.
                    if (FileInUse(openFileDialog1.FileName))
                    {
                        MessageBox.Show("The file is open in other application", "WaveAnalysis",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // The bar is shown half full and the whole form is disabled until the loading
                    // worker's completion handler re-enables it.
                    progressBar.Visible = true;
                    progressBar.Value = 50;
                    Enabled = false;

                    address = openFileDialog1.FileName;
                    // .xlsx files are read here on the UI thread because readXLSXfile shows a
                    // modal sheet picker. Other extensions are read by the worker started next,
                    // which replaces DtSet.
                    switch (Path.GetExtension(address).ToLower())
                    {
                        case ".xlsx":
                            DtSet = readXLSXfile(address);
                            break;
                    }

                    // Started for every file type, so the grid is always rebuilt in the completion
                    // handler.
                    CargarDataGridView.RunWorkerAsync();
                }
            }
            catch (Exception)
            {
                // Any failure restores the bar and re-enables the form.
                progressBar.Visible = false;
                progressBar.Value = 0;
                Enabled = true;
            }
        }

        private void CargarDataGridView_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // An empty DtSet, for example after a cancelled sheet choice or a failed read, or
                // an empty first row leaves an empty grid and re-enables the form.
                if (DtSet.Length == 0)
                {
                    dataGridView.Columns.Clear();
                    dataGridView.Rows.Clear();
                    progressBar.Visible = false;
                    Enabled = true;
                    return;
                }

                if (DtSet[0].Count == 0)
                {
                    dataGridView.Columns.Clear();
                    dataGridView.Rows.Clear();
                    progressBar.Visible = false;
                    Enabled = true;
                    return;
                }

                dataGridView.Columns.Clear();
                dataGridView.Rows.Clear();
                // With EditOnEnter, one click opens a role drop-down instead of needing a second
                // click to start editing.
                dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;
                // The column count comes from the first data row. A later row with fewer entries
                // throws below and the catch clears the grid, while longer rows are cut to this
                // width.
                for (var i = 0; i < DtSet[0].Count; i++)
                    dataGridView.Columns.Add("column" + i, "column" + i);
                // Row 0 is the role row. Each of its cells becomes a drop-down that defaults to
                // "Variable", which the import worker treats as unassigned. The option texts must
                // match the cases in ImportBackgroundWorker_DoWork.
                dataGridView.Rows.Add(1);
                dataGridView.RowHeadersVisible = false;
                for (var i = 0; i < dataGridView.Columns.Count; i++)
                {
                    var cbc = new DataGridViewComboBoxCell();
                    cbc.Items.Add("Variable");
                    cbc.Items.Add("X");
                    cbc.Items.Add("Y");
                    cbc.Items.Add("Z");
                    cbc.Items.Add("Acc. X");
                    cbc.Items.Add("Vel. V");
                    cbc.Value = cbc.Items[0];
                    dataGridView[i, 0] = cbc;
                }

                // At most 30 preview rows are added after the role row. For example, 500 DtSet
                // rows give 31 grid rows, and 12 give 13.
                if (DtSet.Length > 30)
                    dataGridView.Rows.Add(30);
                else
                    dataGridView.Rows.Add(DtSet.Length);
                // Copies DtSet row i into grid row i + 1 and stops after i = 29, matching the rows
                // added above.
                for (var i = 0; i < DtSet.Length; i++)
                {
                    for (var j = 0; j < DtSet[0].Count; j++)
                        dataGridView.Rows[i + 1].Cells[j].Value = DtSet[i][j].ToString();
                    if (i == 29)
                        break;
                }

                dataGridView.Rows[0].ReadOnly = false;

                progressBar.Value = 0;
                progressBar.Visible = false;
                Enabled = true;

                // Sorting is turned off so that clicking a header cannot move the role row away
                // from index 0, where the import reads it.
                foreach (DataGridViewColumn column in dataGridView.Columns)
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            catch (Exception)
            {
                dataGridView.Columns.Clear();
                dataGridView.Rows.Clear();
                progressBar.Visible = false;
                Enabled = true;
            }
        }

        private void CargarDataGridView_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // .xlsx data is already in DtSet from the UI thread, so only other files are read
                // here.
                switch (Path.GetExtension(address).ToLower())
                {
                    case ".xlsx":
                        break;
                    default:
                        // Splits on the first character of seperatorChar. The completion handler
                        // then displays the new DtSet.
                        var varListAndBool = readTXTfile(address, seperatorChar[0], 1000000);
                        DtSet = varListAndBool.result;
                        // The flag is set when the file filled more than five internal tables of
                        // rows, and DtSet then holds only the first part of the file.
                        if (varListAndBool.moreThanOneMillionPoints)
                        {
                            MessageBox.Show("Only It's loaded until one million rows", "WaveAnalysis",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Tries to open the path with FileMode.OpenOrCreate, which with no access argument
        /// requests read and write access. Any exception, such as a sharing violation or a missing
        /// permission, counts as in use. On success the stream is closed at once and false is
        /// returned.
        /// </summary>
        public static bool FileInUse(string path)
        {
            try
            {
                using (var f = new FileStream(path, FileMode.OpenOrCreate))
                {
                }

                return false;
            }
            catch
            {
                return true;
            }
        }

        public List<string>[] readXLSXfile(string fileFullPath)
        {
            try
            {
                var wb = new XLWorkbook(fileFullPath);

                // The sheet names go to SelectSheet, which is shown modally and on top. The chosen
                // name is then read from Main.selectedSheet, and an empty name returns no rows.
                var sheets = new List<string>();

                var sheetName = wb.Worksheets.Select(x => x.Name).ToList();
                sheets.AddRange(sheetName);

                var sheetSelectU = new SelectSheet(sheets, Main);
                sheetSelectU.TopMost = true;
                sheetSelectU.ShowDialog();

                if (Main.selectedSheet == "")
                    return new List<string>[0];

                var sheet = wb.Worksheet(Main.selectedSheet);
                // Row and column counts are the sheet row and column numbers of the last used
                // cell. For example, a last used cell of D10 gives 10 rows of 4 strings each.
                // Cells are read by their position within the used range.
                var firstCellAddress = sheet.FirstCellUsed().Address;
                var lastCellAddress = sheet.LastCellUsed().Address;
                var rango = sheet.Range(firstCellAddress, lastCellAddress).RangeUsed();

                var filas = lastCellAddress.RowNumber;
                var columnas = lastCellAddress.ColumnNumber;

                var data = new List<string>[filas];

                // ClosedXML positions are 1-based, hence the i - 1 array slot.
                for (var i = 1; i <= filas; i++)
                {
                    var columnatemp = new List<string>();
                    for (var j = 1; j <= columnas; j++)
                        columnatemp.Add(rango.Cell(i, j).Value.ToString());
                    data[i - 1] = columnatemp;
                }

                return data;
            }
            catch
            {
                // Any failure, including a sheet with no used cells, yields an empty array, which
                // the grid shows as empty.
                return new List<string>[0];
            }
        }

        public static resultListStringAndBoolLargeQtyPoints readTXTfile(string fileFullPath, char seperator,
            int MaxNumber)
        {
            // Two layouts are handled. The first is a plain delimited table. The second, called
            // SIH here, is recognised when the first two lines start with "x [mm]" and "Velocity
            // Output [mm/s]", and it is then split on tabs.
            var listaDeTablas = new List<DataTable>();
            StreamReader leer;
            try
            {
                // If the file cannot be opened, a message is shown and an empty result is
                // returned.
                leer = new StreamReader(fileFullPath);
            }
            catch (Exception e)
            {
                MessageBox.Show("Cannot read file. " + e.Message);
                return new resultListStringAndBoolLargeQtyPoints
                {
                    result = new List<string>[0],
                    moreThanOneMillionPoints = false
                };
            }

            try
            {
                var titulos = new List<string>();
                var linesRead = 0;
                // Once SIH is set, the rest of the file is split on tabs and parsed as blocks. It
                // can become true only while the second line is being handled.
                var SIH = false;
                var lineas = new List<string[]>();
                var leverPoints = false;
                while (!(leer.Peek() == -1))
                {
                    var linea = leer.ReadLine().Split(SIH ? '\t' : seperator);
                    if (!SIH)
                    {
                        // Collects the first field of the first two lines. The layout test runs
                        // once, after the second line has been read.
                        if (linesRead < 2 && linea.Length != 0) titulos.Add(linea[0]);
                        linesRead++;
                        if (linesRead == 2)
                        {
                            if (titulos.Count == 2)
                            {
                                if (titulos[0] == "x [mm]" && titulos[1] == "Velocity Output [mm/s]")
                                    SIH = true;
                            }
                        }
                    }

                    // Rows are stored in DataTables of up to 200,001 rows each. Each table starts
                    // with the column count of the line that opened it and grows for longer lines.
                    if (!SIH)
                    {
                        if (listaDeTablas.Count == 0)
                        {
                            listaDeTablas.Add(new DataTable("Table" + listaDeTablas.Count()));
                            for (var i = 0; i < linea.Length; i++)
                                listaDeTablas.Last().Columns.Add();
                        }

                        // A table that already holds 200,001 rows is closed off and a new one
                        // begun.
                        if (listaDeTablas.Last().Rows.Count > 200000)
                        {
                            listaDeTablas.Add(new DataTable("Table" + listaDeTablas.Count()));
                            for (var i = 0; i < linea.Length; i++)
                                listaDeTablas.Last().Columns.Add();
                        }

                        // Widens the current table when a line has more fields than it has
                        // columns. Cells that a shorter line leaves unfilled stay DBNull.
                        while (listaDeTablas.Last().Columns.Count < linea.Length)
                            listaDeTablas.Last().Columns.Add();
                        var fila = listaDeTablas.Last().NewRow();
                        for (var i = 0; i < linea.Length; i++)
                            fila[i] = linea[i].ToString().Trim();
                        listaDeTablas.Last().Rows.Add(fila);
                    }
                    else
                    {
                        // In the SIH layout, lines are kept between a marker line whose first
                        // field is " x [mm]" (with a leading space) and the next line whose first
                        // field is empty. The marker itself is not kept because the flag is set
                        // after the add. The closing blank line is kept but removed later by the
                        // two-field filter.
                        if (leverPoints)
                            lineas.Add(linea);

                        if (linea.Length != 0)
                        {
                            if (linea[0] == " x [mm]")
                                leverPoints = true;
                            else if (linea[0] == "")
                                leverPoints = false;
                        }
                        else if (linea.Length < 2)
                        {
                            leverPoints = false;
                        }
                    }
                }

                if (SIH)
                {
                    lineas = lineas.Where(x => x.Length == 2).ToList();

                    var larguitiaux = lineas.Count / 3;
                    var lista = new List<string>[larguitiaux];
                    for (var i = 0; i < larguitiaux; i++)
                    {
                        // Five entries per row: x, the three block values and their Euclidean
                        // magnitude. For example, values 3, 4 and 12 give 13.
                        var vectorConDatos = new List<string>
                        {
                            lineas[i][0],
                            lineas[i][1],
                            lineas[i + larguitiaux][1],
                            lineas[i + larguitiaux * 2][1],
                            Math.Pow(
                                    Math.Pow(DotComaSelection(lineas[i][1]), 2) +
                                    Math.Pow(DotComaSelection(lineas[i + larguitiaux][1]), 2) +
                                    Math.Pow(DotComaSelection(lineas[i + larguitiaux * 2][1]), 2),
                                    0.5)
                                .ToString()
                        };
                        lista[i] = vectorConDatos;
                    }

                    return new resultListStringAndBoolLargeQtyPoints
                    {
                        result = lista,
                        moreThanOneMillionPoints = false
                    };
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Cannot read txt file: " + ex.Message);
                return new resultListStringAndBoolLargeQtyPoints
                {
                    result = new List<string>[0],
                    moreThanOneMillionPoints = false
                };
            }
            finally
            {
                // The finally block closes the reader on every path through the try, including the
                // SIH return.
                if (leer != null)
                    leer.Close();
            }

            for (var i = 0; i < listaDeTablas.Count; i++)
                listaDeTablas[i].AcceptChanges();

            if (leer != null)
                leer.Close();

            var listaDeListasDeTablas = new List<List<List<string>>>();

            // Each table row becomes one string per table column, and DBNull cells from shorter
            // lines become empty strings.
            for (var i = 0; i < listaDeTablas.Count; i++)
            {
                var tabla = new List<List<string>>();
                var j = 0;
                while (j < listaDeTablas[i].Rows.Count)
                {
                    try
                    {
                        var vector = new List<string>();
                        for (var k = 0; k < listaDeTablas[i].Columns.Count; k++)
                            vector.Add(listaDeTablas[i].Rows[j][k].ToString());
                        tabla.Add(vector);
                    }
                    catch
                    {
                    }

                    j++;
                }

                if (tabla.Count > 0)
                {
                    // getSample returns each table unchanged here, because no table exceeds
                    // 200,001 rows.
                    listaDeListasDeTablas.Add(getSample(tabla, 2000000));

                    // Once six tables have been converted, which means at least 5 × 200,001 + 1 =
                    // 1,000,006 rows, the remaining tables are dropped. The flag tells the caller
                    // that only part of the file was loaded.
                    if (listaDeListasDeTablas.Count > 5)
                    {
                        var pointList = new List<List<string>>();
                        for (var m = 0; m < listaDeListasDeTablas.Count; m++)
                            pointList.AddRange(listaDeListasDeTablas[m]);

                        return new resultListStringAndBoolLargeQtyPoints
                        {
                            result = getSample(pointList, 2000000).ToArray(),
                            moreThanOneMillionPoints = true
                        };
                    }
                }
            }

            // Otherwise all tables are joined in file order. At most 1,000,005 rows reach
            // getSample, which returns them unchanged.
            var listaTablasTotal = new List<List<string>>();
            for (var i = 0; i < listaDeListasDeTablas.Count; i++)
                listaTablasTotal.AddRange(listaDeListasDeTablas[i]);

            return new resultListStringAndBoolLargeQtyPoints
            {
                result = getSample(listaTablasTotal, 2000000).ToArray(),
                moreThanOneMillionPoints = false
            };
        }

        public static List<T> getSample<T>(List<T> lista, int MaxNumber)
        {
            try
            {
                // A list at or under the limit is returned as the same instance, not a copy.
                if (lista.Count <= MaxNumber) return lista;

                var Rnd = new Random();
                var listaFinal = new List<T>();

                var indices = new List<int>();
                // Draws 1.3 × MaxNumber random indexes, for example 2,600,000 for a limit of
                // 2,000,000. After repeats are removed, surplus indexes are dropped at random. The
                // result follows the draw order, not the original order, and can hold fewer than
                // MaxNumber items when many draws repeat.
                for (var i = 0; i < MaxNumber * 1.3; i++)
                    indices.Add(Rnd.Next(0, lista.Count - 1));

                indices = indices.Distinct().ToList();

                while (indices.Count > MaxNumber) indices.RemoveAt(Rnd.Next(0, indices.Count - 1));

                for (var i = 0; i < indices.Count; i++)
                    listaFinal.Add(lista[indices[i]]);

                return listaFinal;
            }
            catch (Exception)
            {
                // On any failure the input list is returned unchanged.
                return lista;
            }
        }

        private void textBoxSeparator_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Same rule as in buttonSelectFile_Click: an empty box falls back to a comma.
                seperatorChar = ",";
                if (checkBoxUseSeparator.Checked && textBoxSeparator.Text != "") seperatorChar = textBoxSeparator.Text;

                // A reload happens only once a file has been chosen and the custom separator is
                // ticked. Each change reloads: an .xlsx file shows its sheet picker again, and
                // other files are split again by the worker.
                if (!string.IsNullOrEmpty(address) && checkBoxUseSeparator.Checked)
                {
                    if (FileInUse(address))
                    {
                        MessageBox.Show("The file is open in other application", "WaveAnalysis",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    progressBar.Visible = true;
                    progressBar.Value = 50;
                    Enabled = false;

                    switch (Path.GetExtension(address).ToLower())
                    {
                        case ".xlsx":
                            DtSet = readXLSXfile(address);
                            break;
                    }

                    CargarDataGridView.RunWorkerAsync();
                }
            }
            catch (Exception)
            {
                progressBar.Visible = false;
                progressBar.Value = 0;
                Enabled = true;
            }
        }

        public static bool tryParse(string texto)
        {
            try
            {
                // First tries the current culture as is. If that fails, it tries again with '.'
                // and ',' swapped, using '#' as a placeholder so that the two replacements do not
                // undo each other.
                if (!double.TryParse(texto, out _))
                {
                    if (!double.TryParse(texto.Replace(".", "#").Replace(",", ".").Replace("#", ","), out _))
                        return false;

                    // On the swapped path, a string with more than one '.' or more than one ',' is
                    // refused even though it parsed. An example is "1.2.3" when '.' is the
                    // culture's decimal mark.
                    if (texto.Split(new[] {'.'}).ToList().Count > 2 ||
                        texto.Split(new[] {','}).ToList().Count > 2)
                        return false;

                    return true;
                }

                return true;
            }
            catch
            {
                // Null input throws at Replace and ends here as false.
                return false;
            }
        }

        public static double DotComaSelection(string number)
        {
            try
            {
                // When both ',' and '.' appear, the first of them is taken as a thousands mark and
                // removed: "1,234.5" becomes "1234.5", and "1.234,5" becomes "1234,5".
                var dotComa = false;
                if (number.Contains(","))
                    dotComa = number.Contains(".");

                if (dotComa)
                {
                    var coma = number.IndexOf(",");
                    var dot = number.IndexOf(".");

                    if (coma < dot)
                        number = number.Remove(coma, 1);
                    else
                        number = number.Remove(dot, 1);
                }

                // The remaining mark is read both as '.' and as ',', and the smaller magnitude
                // wins, because reading a decimal mark as a group mark makes the number larger.
                // For example, with '.' as the culture's decimal mark, "1234,5" reads as 1234.5 or
                // 12345, and 1234.5 is returned.
                if (Math.Abs(Convert.ToDouble(number.Replace(",", "."))) <
                    Math.Abs(Convert.ToDouble(number.Replace(".", ","))))
                    dotComa = true;
                else
                    dotComa = false;

                if (dotComa)
                    return Convert.ToDouble(number.Replace(",", "."));
                return Convert.ToDouble(number.Replace(".", ","));
            }
            catch
            {
                // If a conversion throws, falls back to the culture parse and then the swapped
                // one, and returns 0 when neither succeeds.
                var dem = 0.0;
                if (double.TryParse(number, out dem))
                    return dem;

                if (double.TryParse(number.Replace(".", "#").Replace(",", ".").Replace("#", ","), out dem))
                    return dem;

                return dem;
            }
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            try
            {
                // There is nothing to import while the grid is empty.
                if (dataGridView.Rows.Count == 0) return;

                // Compares every pair of role cells in row 0. Two columns given the same role
                // other than "Variable" stop the import with a warning, which keeps each role's
                // column unique for the worker.
                for (var x = 0; x < dataGridView.Columns.Count - 1; x++)
                for (var y = x + 1; y < dataGridView.Columns.Count; y++)
                    if (dataGridView[x, 0].Value.ToString() == dataGridView[y, 0].Value.ToString() &&
                        dataGridView[x, 0].Value.ToString() != "Variable")
                    {
                        MessageBox.Show(toastNotification, "WaveAnalysis", MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return;
                    }

                // Only the import button is disabled here, and the worker's completion handler
                // re-enables it.
                progressBar.Visible = true;
                progressBar.Value = 0;
                buttonImport.Enabled = false;
                ImportBackgroundWorker.RunWorkerAsync();
            }
            catch (Exception)
            {
            }
        }
    }
}
