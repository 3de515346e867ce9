/*
 * Lets the user load a tab- or custom-delimited text file or an .xlsx sheet, mark one column as
 * ALTITUDE and one as GLOBAL_ID or NUMBER, and then moves the matching boreholes to the new
 * heights and rebuilds the terrain around them. buttonSelectFile_Click or
 * textBoxSeparator_TextChanged fills DtSet, then CargarDataGridView builds a preview whose row 0
 * holds one role combo box per column. buttonImport_Click starts ImportBackgroundWorker, which
 * reads the roles from row 0, validates them, updates borehole Z and fills toTriangulate. Its
 * completion hands toTriangulate to StartTriangulation. Any validation message is kept in
 * toastNotification, which finalizeAll either shows or, when empty, uses as the cue to rebuild
 * triangles and close.
 */
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;
using dllWeldetixFileServer;
using System.Reflection;
using WinFormsGraphicsDevice.Class.Error_Class;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Triangulation;
using Mathes = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes;
using Vector3 = Microsoft.Xna.Framework.Vector3;
using WinFormsGraphicsDevice.Properties;

using ClosedXML.Excel;

namespace WinFormsGraphicsDevice.Controles.ImportAndExport
{
    /// <summary>
    /// Import dialog that sets new borehole altitudes, keyed by global id or number, from a tabular
    /// file and then retriangulates the terrain.
    /// </summary>
    public class ImportBoreholeNewAltitud : System.Windows.Forms.Form
    {
        /// <summary>
        /// Wires two workers: CargarDataGridView builds the preview, and ImportBackgroundWorker
        /// applies the import and reports progress.
        /// </summary>
        public ImportBoreholeNewAltitud(Main Main)
        {
            this.Main = Main;
            InitializeComponent();
            //
            // initlize backgroundWorker
            //
            CargarDataGridView = new BackgroundWorker();
            CargarDataGridView.WorkerReportsProgress = true;
            CargarDataGridView.DoWork += new DoWorkEventHandler(CargarDataGridView_DoWork);
            CargarDataGridView.RunWorkerCompleted += new RunWorkerCompletedEventHandler(CargarDataGridView_RunWorkerCompleted);
            //
            // initialize import backgroundWorker
            //
            ImportBackgroundWorker = new BackgroundWorker();
            ImportBackgroundWorker.WorkerReportsProgress = true;
            ImportBackgroundWorker.WorkerSupportsCancellation = true;
            ImportBackgroundWorker.DoWork += new DoWorkEventHandler(ImportBackgroundWorker_DoWork);
            ImportBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ImportBackgroundWorker_RunWorkerCompleted);
            ImportBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(ImportBackgroundWorker_ProgressChanged);
        }

        /// <summary>
        /// Runs on the UI thread. DoWork reports 0 to 99 while reading rows, resets to 0, then
        /// reports 0 to 29 while moving boreholes.
        /// </summary>
        private void ImportBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                //set new value of ProgressBar
                progressBar.Value = e.ProgressPercentage;
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(MethodInfo.GetCurrentMethod(), ex);
            }
        }
        private void ImportBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // toTriangulate is only reassigned in DoWork when validation passed. Otherwise it
                // keeps its earlier contents, which is an empty list on a first run.
                Main.getTriangulationOperations().StartTriangulation(toTriangulate, Main.getConfiguration().getInitialCoordinates(), false, false, false);
            }
            catch (Exception ex)
            {
                // The form is re-enabled here because triangulation did not start.
                Enabled = true;
                ErrorManagement.receiveNewError(MethodInfo.GetCurrentMethod(), ex);
            }
        }
        /// <summary>
        /// Exceptions are swallowed by the empty catch, so a failure leaves the UI in whatever
        /// state it had reached.
        /// </summary>
        public void finalizeAll()
        {
            try
            {
                Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FreeCam);
                progressBar.Visible = false;
                progressBar.Value = 0;
                Enabled = true;
                buttonImport.Enabled = true;
                importingCharge = false;
                // A non-empty message means ImportBackgroundWorker_DoWork rejected the input. The
                // message is shown, and the form stays open so the column roles can be changed.
                if (toastNotification != "")
                {
                    ToastNotification.Show(Main, toastNotification, null, 3000, eToastGlowColor.None);
                    toastNotification = "";
                }
                else
                {
                    // Rebuilds getTriangles from the flat index lists, one triangle list per index
                    // list and in the same order.
                    Main.getTriangulation().resetTriangles();
                    for (int i = 0; i < Main.getTriangulation().getIndex().Count; i++)
                    {
                        Main.getTriangulation().getTriangles().Add(new List<Class.Triangulation.MyTriangulationStructure.Triangle>());
                        // Reads three indices per triangle, so each index list's count must be a
                        // multiple of 3. For example, [0,1,2,2,1,3] gives triangles (0,1,2) and
                        // (2,1,3).
                        for (int j = 0; j < Main.getTriangulation().getIndex()[i].Count; j += 3)
                        {
                            Main.getTriangulation().getTriangles().Last().Add(new Class.Triangulation.MyTriangulationStructure.Triangle()
                            {
                                A = Main.getTriangulation().getIndex()[i][j],
                                B = Main.getTriangulation().getIndex()[i][j + 1],
                                C = Main.getTriangulation().getIndex()[i][j + 2],
                            });
                        }
                    }
                    // Buffers are refreshed from the new triangles before
                    // Borehole.auditAllZPosition runs, and only then does the dialog close.
                    Main.getTriangulation().copyToBuffers();
                    Borehole.auditAllZPosition();
                    Close();
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Runs off the UI thread. It reads column roles from grid row 0, takes the data from
        /// DtSet, and leaves its results in toastNotification, toTriangulate and the terrain's
        /// boreholes.
        /// </summary>
        private void ImportBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Clears the shared outputs so a message or merge mode from a previous run does
                // not carry over.
                mergeSelection = "";
                toastNotification = "";
                int geometricalClassIndex = -1;
                int altitudeIndex = -1;
                chargeAndMergeList = new List<chargeAndMerge>();
                // Row 0 cells start as the empty combo item, so Value is a string. If several
                // columns carry merge roles, the last one scanned sets geometricalClassIndex and
                // mergeSelection.
                for (int i = 0; i < dataGridView.Columns.Count; i++)
                {
                    switch ((dataGridView[i, 0].Value.ToString()))
                    {
                        case "ALTITUDE":
                            altitudeIndex = i;
                            break;
                        case "GLOBAL_ID":
                            geometricalClassIndex = i;
                            mergeSelection = "GLOBAL_ID";
                            break;
                        case "NUMBER":
                            geometricalClassIndex = i;
                            mergeSelection = "NUMBER";
                            break;
                    }
                }
                // Pairwise check for a non-empty role used twice. For example, two ALTITUDE
                // columns set the message and return before chargeAndMergeList is filled.
                for (int i = 0; i < dataGridView.Columns.Count - 1; i++)
                {
                    for (int j = i + 1; j < dataGridView.Columns.Count; j++)
                    {
                        if (dataGridView[i, 0].Value != null && dataGridView[j, 0].Value != null && dataGridView[i, 0].Value.ToString() == dataGridView[j, 0].Value.ToString() && dataGridView[i, 0].Value.ToString() != "")
                        {
                            toastNotification = "You can't choose the same column more than 1 time...";
                            return;
                        }
                    }
                }
                // Counts tagged columns other than ALTITUDE. Duplicates were already rejected, so
                // cont is 2 only when both GLOBAL_ID and NUMBER are chosen.
                int cont = 0;
                for (int i = 0; i < dataGridView.Columns.Count; i++)
                {
                    if (dataGridView[i, 0].Value != null && dataGridView[i, 0].Value.ToString() != null && dataGridView[i, 0].Value.ToString() != "" && dataGridView[i, 0].Value.ToString() != "ALTITUDE")
                    {
                        cont++;
                    }
                }
                if(cont > 1)
                {
                    toastNotification = "You need to choose only one opetion to merge...";
                }
                else if (geometricalClassIndex == -1 || altitudeIndex == -1)
                {
                    toastNotification = "You must to choose ALTITUDE column and one more option to MERGE...";
                }
                else
                {
                    // The undo snapshot is taken before any borehole is moved.
                    Main.UndoRedoClass.save();
                    // DtSet still includes the header line when one exists. That line is treated
                    // like data and kept only if its altitude cell parses.
                    for (int i = 0; i < DtSet.Length; i++)
                    {
                        // Progress is i/Length×100. For example, row 50 of 200 reports 25.
                        ImportBackgroundWorker.ReportProgress((int)(((double)i / DtSet.Length) * 100));
                        // A row is dropped without notice when its altitude does not pass
                        // NumberComaDotChoose.tryParse or its key cell is null or empty.
                        if (NumberComaDotChoose.tryParse(DtSet[i][altitudeIndex]))
                        {
                            if (DtSet[i][geometricalClassIndex] != null)
                            {
                                if (DtSet[i][geometricalClassIndex] != "")
                                {
                                    double altitude = NumberComaDotChoose.DotComaSelection(DtSet[i][altitudeIndex]);
                                    chargeAndMergeList.Add(new chargeAndMerge()
                                    {
                                        altitude = altitude,
                                        merge = DtSet[i][geometricalClassIndex],
                                    });
                                }
                            }
                        }
                    }
                    // NUMBER keys that are not integers are dropped here, so the later
                    // Convert.ToInt32 calls only see parseable keys.
                    if(mergeSelection == "NUMBER")
                    {
                        chargeAndMergeList = chargeAndMergeList.Where(x => int.TryParse(x.merge, out int tryParse)).ToList();
                    }
                    if(chargeAndMergeList.Count == 0)
                    {
                        toastNotification = "You don't have valid values...";
                    }
                    else
                    {
                        // For each entry, counts entries with the same key, and a maximum above 1
                        // means a repeated key. For example, keys A,B,A give counts 2,1,2, so the
                        // import is rejected.
                        if (chargeAndMergeList.Select(x =>
                        {
                            return new
                            {
                                contador = chargeAndMergeList.Where(p => p.merge == x.merge).Count(),
                            };
                        }).Max(x => x.contador) > 1)
                        {
                            toastNotification = "The columns " + mergeSelection + " has two or more values equals...";
                        }
                    }

                    if (toastNotification == "")
                    {
                        // boreholesMerged gets the terrain boreholes whose key appears in the
                        // file. Its convex hull marks the area of the old surface that will be
                        // replaced.
                        List<Vector3> hull = new List<Vector3>();
                        List<Borehole> boreholesMerged = new List<Borehole>();
                        switch (mergeSelection)
                        {
                            case "GLOBAL_ID":
                                boreholesMerged = Main.getTerrain().BoreholesList.Where(x => chargeAndMergeList.Any(p => p.merge == x.GlobalId)).ToList();
                                break;
                            case "NUMBER":
                                boreholesMerged = Main.getTerrain().BoreholesList.Where(x => chargeAndMergeList.Any(p => Convert.ToInt32(p.merge) == x.Number)).ToList();
                                break;
                        }

                        hull = ConvexHull.getPoly(boreholesMerged.Select(x => x.Position).ToList());
                        ImportBackgroundWorker.ReportProgress(0);
                        // Converts file altitudes to the scene's local Z by subtracting the Z of
                        // the initial coordinates. For example, 1250 with an origin Z of 1200
                        // becomes 50.
                        chargeAndMergeList = chargeAndMergeList.Select(x => new chargeAndMerge() { altitude = x.altitude - Main.getConfiguration().getInitialCoordinates()[2], merge = x.merge }).ToList();
                        for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                        {
                            // Progress here runs from 0 to 29: 30 × i / count.
                            ImportBackgroundWorker.ReportProgress((int)(30d * i / Main.getTerrain().BoreholesList.Count));
                            Borehole hole = Main.getTerrain().BoreholesList[i];
                            switch (mergeSelection)
                            {
                                case "GLOBAL_ID":
                                    if (chargeAndMergeList.Any(x => x.merge == hole.GlobalId))
                                    {
                                        // Keeps X and Y and replaces only Z. Keys were checked to
                                        // be unique above, so First finds the single matching
                                        // entry.
                                        hole.updatePosition(new Vector3(hole.Position.X, hole.Position.Y, (float)chargeAndMergeList.First(x => x.merge == hole.GlobalId).altitude), false, "");
                                    }
                                    break;
                                case "NUMBER":
                                    if (chargeAndMergeList.Any(x => Convert.ToInt32(x.merge) == hole.Number))
                                    {
                                        hole.updatePosition(new Vector3(hole.Position.X, hole.Position.Y, (float)chargeAndMergeList.First(x => Convert.ToInt32(x.merge) == hole.Number).altitude), false, "");
                                    }
                                    break;
                            }
                        }
                        // Starts from every vertex of the current triangulation.
                        toTriangulate = Main.getTriangulation().getVertexs().Select(x => x.getPosition()).ToList();

                        Vector3 centerHull = Mathes.getCenterOfPoints(hull);
                        // Pushes each hull vertex 0.1 units outward along its direction from the
                        // hull centre. For example, centre (0,0,0) and vertex (10,0,0) give
                        // (10.1,0,0), so vertices lying on the hull edge also count as inside.
                        hull = hull.Select(x => { return new { x = x, director = (x - centerHull) / (x - centerHull).Length() }; }).Select(x => x.x + x.director * 0.1f).ToList();

                        // Drops old vertices inside the enlarged hull and adds the merged
                        // boreholes' positions, so the new surface is built through the boreholes
                        // in that area.
                        toTriangulate = toTriangulate.Where(x => Mathes.VerifyIfPointIsInsidePolygon(hull, x) == false).ToList();
                        toTriangulate.AddRange(boreholesMerged.Select(x => x.Position).ToList());

                        Main.getTerrain().CrestAndToe.Crest = Main.getTerrain().CrestAndToe.Crest;
                        Main.getTerrain().CrestAndToe.Toe = Main.getTerrain().CrestAndToe.Toe;

                        Main.getTerrain().GeometricalPoints = Main.getTerrain().GeometricalPoints;
                        Main.getTerrain().GeometricalLines = Main.getTerrain().GeometricalLines;

                        // Stores the current terrain state on Main before retriangulation. Of
                        // these, only LineBoreholesOffSet goes through getCopy.
                        Main.BackupBoreholes = Main.getTerrain().BoreholesList;
                        Main.BackupConnections = Main.getTerrain().ListConnections;
                        Main.CrestAndToeBackUp1 = Main.getTerrain().CrestAndToe;
                        Main.backupsForCutAndExpand = new backupsForCutAndExpand()
                        {
                            benchColor = Main.getConfiguration().BenchBottomColor,
                            benchSolidTriangulation = Main.getConfiguration().BenchSolidTriangulation,
                            benchAzimuth = Main.getBenchBottom().Azimuth,
                            benchInclination = Main.getBenchBottom().Inclination,
                            benchLevel = Main.getBenchBottom().Level,
                            showIsolinesTerrain = Main.getConfiguration().ShowIsolinesTerrain,
                            geometricalPoints = Main.getTerrain().GeometricalPoints,
                            geometricalLines = Main.getTerrain().GeometricalLines,
                            geometricalZones = Main.getTerrain().GeometricalZone,
                            connectionPath = Main.EditPath.Connections.Select(x => Class.SaveFiles.editPathToSave.toFile(x)).ToList(),
                            ExtraChargeData = Main.getTerrain().ExtraChargeData,
                        };
                        Main.LineBoreholesOffSetBackup = Main.getTerrain().LineBoreholesOffSet.getCopy();
                        // If a triangulation is already running, both of its workers are cancelled
                        // and TriangulationOperations is replaced. This way the StartTriangulation
                        // call in ImportBackgroundWorker_RunWorkerCompleted gets a fresh instance.
                        if (Main.getTriangulationOperations().BackgroundWorkerStartTriangulation.IsBusy == true || Main.getTriangulationOperations().BackgroundWorkerStartTriangulationInitial.IsBusy == true)
                        {
                            Main.getTriangulationOperations().BackgroundWorkerStartTriangulation.CancelAsync();
                            Main.getTriangulationOperations().BackgroundWorkerStartTriangulationInitial.CancelAsync();
                            Main.setTriangulationOperations(new TriangulationOperations(Main));
                        }
                        Main.ClearUndoInfo = false;
                        Main.eliminateListFragmentation = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // After an exception, RunWorkerCompleted still runs and starts triangulation with
                // whatever toTriangulate holds.
                ErrorManagement.receiveNewError(MethodInfo.GetCurrentMethod(), ex);
            }
        }
        /// <summary>
        /// Builds the preview on the UI thread. Each path, including the catch, hides the progress
        /// bar and re-enables the form.
        /// </summary>
        private void CargarDataGridView_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (DtSet.Length == 0)
                {
                    dataGridView.Columns.Clear();
                    dataGridView.Rows.Clear();
                    progressBar.Visible = false;
                    Enabled = true;
                    return;
                }
                // The number of fields in the first line sets the column count. Later lines are
                // indexed up to that count.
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
                dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;
                for (int i = 0; i < DtSet[0].Count; i++)
                {
                    dataGridView.Columns.Add("Col" + i.ToString(), "Column" + i.ToString());
                }
                // Row 0 is reserved for the role combo boxes, and data rows start at index 1.
                dataGridView.Rows.Add(1);
                int headersName = 0;
                if (checkBoxHeadersName.Checked)
                {
                    headersName = 1;
                    dataGridView.RowHeadersVisible = true;
                }
                else
                {
                    dataGridView.RowHeadersVisible = false;
                }
                DatabaseExtraction.getAllConfigurations();
                for (int i = 0; i < dataGridView.Columns.Count; i++)
                {
                    DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
                    cell.Items.Add("");
                    cell.Items.Add("ALTITUDE");
                    cell.Items.Add("GLOBAL_ID");
                    cell.Items.Add("NUMBER");
                    cell.Value = cell.Items[0];
                    dataGridView[i, 0] = cell;
                    if (headersName == 1)
                    {
                        // With headers enabled, the first file line becomes the column titles and
                        // is skipped in the preview rows below.
                        dataGridView.Columns[i].HeaderText = DtSet[0][i].ToString();
                    }
                }
                // At most 30 preview rows are added. For example, 10 lines with a header give 9
                // rows, and 500 lines give 30.
                if (DtSet.Length > 30)
                {
                    dataGridView.Rows.Add(30);
                }
                else
                {
                    dataGridView.Rows.Add(DtSet.Length - headersName);
                }
                for (int i = 0; i < DtSet.Length - headersName; i++)
                {
                    for (int j = 0; j < DtSet[0].Count; j++)
                    {
                        // The grid row is offset by 1 for the combo row, and the source row is
                        // offset by headersName to skip the header line.
                        dataGridView.Rows[i + 1].Cells[j].Value = DtSet[i + headersName][j].ToString();
                    }
                    // Stops after 30 rows, matching the cap used when adding rows.
                    if (i == 29)
                    {
                        break;
                    }
                }
                dataGridView.Rows[0].ReadOnly = false;
                progressBar.Value = 0;
                progressBar.Visible = false;
                Enabled = true;

                // Sorting is turned off so the role row stays at index 0, where
                // ImportBackgroundWorker_DoWork reads it.
                foreach (DataGridViewColumn column in dataGridView.Columns)
                {
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
            catch (Exception ex)
            {
                dataGridView.Columns.Clear();
                dataGridView.Rows.Clear();
                progressBar.Visible = false;
                Enabled = true;
                ErrorManagement.receiveNewError(MethodInfo.GetCurrentMethod(), ex);
            }
        }
        /// <summary>
        /// Only non-.xlsx files are read here, off the UI thread. .xlsx files were already loaded
        /// into DtSet by the click handlers, so this pass leaves DtSet unchanged for them.
        /// </summary>
        private void CargarDataGridView_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                List<string>[] dtSet = new List<string>[0];
                // This compares (extension == ".xlsx") with false, so the branch is taken for
                // every other extension.
                if (Path.GetExtension(address).ToLower() == ".xlsx" == false)
                {
                    // Only the first character of the separator is used, and the configured
                    // TotalNumberOfPoints is passed to the reader.
                    var resultBool = FileOperations.readTXTfile(address, seperatorChar[0], Main.getConfiguration().TotalNumberOfPoints);
                    dtSet = resultBool.result;
                    DtSet = new List<string>[0];
                    DtSet = dtSet;
                    // This runs on a worker thread, so the toast is posted to the main form's
                    // thread with BeginInvoke.
                    if (resultBool.moreThanOneMillionPoints)
                    {
                        Main.BeginInvoke(new Action(() => ToastNotification.Show(Main, "The file is too large to import, some points won't be imported...", null, 3000, eToastGlowColor.None)));
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(MethodInfo.GetCurrentMethod(), ex);
            }
        }

        #region All Events
        /// <summary>
        /// The separator is a tab unless "Use separator" is checked and the box is not empty.
        /// </summary>
        private void buttonSelectFile_Click(object sender, EventArgs e)
        {
            try
            {
                seperatorChar = "\t";
                if (checkBoxUseSeparator.Checked == true && textBoxSeparator.Text != "")
                {
                    seperatorChar = textBoxSeparator.Text;
                }
                OpenFileDialog loadShotPattern = new OpenFileDialog();
                loadShotPattern.FilterIndex = 0;
                if (loadShotPattern.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    // A file reported as in use is not opened, and the form stays enabled.
                    if (FileOperations.FileInUse(loadShotPattern.FileName) == true)
                    {
                        ToastNotification.Show(this, "The file is being used...", null, 5000, eToastGlowColor.None);
                        return;
                    }
                    progressBar.Visible = true;
                    progressBar.Value = 50;
                    Enabled = false;
                    address = loadShotPattern.FileName;
                    List<string>[] dtSet = new List<string>[0];
                    // .xlsx sheets are read synchronously on the UI thread, and the worker then
                    // only has to build the preview.
                    if (Path.GetExtension(address).ToLower() == ".xlsx")
                    {
                        Main.getProgressBarItem().Value = 50;
                        FileOperations fileOperations = new FileOperations();
                        dtSet = fileOperations.readXLSXfile(address);
                        DtSet = new List<string>[0];
                        DtSet = dtSet;
                        Main.getProgressBarItem().Value = 0;
                    }
                    // If the loader is still busy, RunWorkerAsync throws
                    // InvalidOperationException, and the catch restores the progress bar and form.
                    CargarDataGridView.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(MethodInfo.GetCurrentMethod(), ex);
                progressBar.Visible = false;
                progressBar.Value = 0;
                Enabled = true;
            }
        }
        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Grows the form one pixel at a time until the import button's bottom edge lies at least
        /// 40 pixels above the form's bottom. It then anchors the controls and opens the file
        /// dialog at once.
        /// </summary>
        private void ImportCharge_Load(object sender, EventArgs e)
        {
            while (buttonImport.Location.Y + buttonImport.Size.Height > Size.Height - 40)
            {
                Size = new Size(Size.Width, Size.Height + 1);
            }
            buttonImport.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonSelectFile.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            textBoxSeparator.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxHeadersName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxUseSeparator.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            dataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            buttonSelectFile.PerformClick();
        }
        /// <summary>
        /// Unchecking clears the text, which raises TextChanged. That handler resets the separator
        /// to a tab but does not reload, because the checkbox is now off.
        /// </summary>
        private void checkBoxUseSeparator_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                textBoxSeparator.Enabled = checkBoxUseSeparator.Checked;
                if (checkBoxUseSeparator.Checked == false)
                {
                    textBoxSeparator.Text = "";
                }
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(MethodInfo.GetCurrentMethod(), ex);
            }
        }
        /// <summary>
        /// An empty grid means no file has been previewed yet. After the duplicate check and
        /// confirmation, the form is left enabled while only the import button is disabled.
        /// </summary>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView.Rows.Count == 0)
                {
                    return;
                }
                for (int i = 0; i < dataGridView.Columns.Count - 1; i++)
                {
                    for (int j = i + 1; j < dataGridView.Columns.Count; j++)
                    {
                        if (dataGridView[i, 0].ToString() == dataGridView[j, 0].ToString() && dataGridView[i, 0].ToString() != " ")
                        {
                            ToastNotification.Show(Main, "You can't to choose the same columns two or more times...", null, 3000, eToastGlowColor.None);
                            return;
                        }
                    }
                }
                if (System.Windows.Forms.MessageBox.Show("Will be necessary retriangulate the terrain.\nThe actual shape could be changed.\nConfirm?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                progressBar.Visible = true;
                progressBar.Value = 0;
                buttonImport.Enabled = false;
                ImportBackgroundWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(MethodInfo.GetCurrentMethod(), ex);
            }
        }
        /// <summary>
        /// Recomputes the separator and reloads the current file with it, but only while "Use
        /// separator" is checked. MaxLength is 1, so the separator is a single character.
        /// </summary>
        private void textBoxSeparator_TextChanged(object sender, EventArgs e)
        {
            try
            {
                seperatorChar = "\t";
                if (checkBoxUseSeparator.Checked == true && textBoxSeparator.Text != "")
                {
                    seperatorChar = textBoxSeparator.Text;
                }
                if (address != "" && checkBoxUseSeparator.Checked == true)
                {
                    if (FileOperations.FileInUse(address) == true)
                    {
                        ToastNotification.Show(this, "The file is being used...", null, 5000, eToastGlowColor.None);
                        return;
                    }
                    progressBar.Visible = true;
                    progressBar.Value = 50;
                    Enabled = false;
                    List<string>[] dtSet = new List<string>[0];
                    if (Path.GetExtension(address).ToLower() == ".xlsx")
                    {
                        Main.getProgressBarItem().Value = 50;
                        FileOperations fileOperations = new FileOperations();
                        dtSet = fileOperations.readXLSXfile(address);
                        DtSet = new List<string>[0];
                        DtSet = dtSet;
                        Main.getProgressBarItem().Value = 0;
                    }
                    CargarDataGridView.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(MethodInfo.GetCurrentMethod(), ex);
                progressBar.Visible = false;
                progressBar.Value = 0;
                Enabled = true;
            }
        }
        #endregion

        #region Visual Designed
        /// <summary>
        /// Disposes the designer-created components along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout: the grid fills the upper area, the separator and header options sit at
        /// the bottom left, and the buttons sit at the bottom right.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_imageListTreeView = new System.Windows.Forms.ImageList(this.components);
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.checkBoxUseSeparator = new System.Windows.Forms.CheckBox();
            this.textBoxSeparator = new System.Windows.Forms.TextBox();
            this.checkBoxHeadersName = new System.Windows.Forms.CheckBox();
            this.timerForBackGrounDataGrid = new System.Windows.Forms.Timer(this.components);
            this.buttonImport = new DevComponents.DotNetBar.ButtonX();
            this.buttonSelectFile = new DevComponents.DotNetBar.ButtonX();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // m_imageListTreeView
            // 
            this.m_imageListTreeView.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.m_imageListTreeView.ImageSize = new System.Drawing.Size(16, 16);
            this.m_imageListTreeView.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Location = new System.Drawing.Point(0, 0);
            this.dataGridView.Margin = new System.Windows.Forms.Padding(6);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.Size = new System.Drawing.Size(1054, 710);
            this.dataGridView.TabIndex = 5;
            // 
            // progressBar
            // 
            this.progressBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.progressBar.Location = new System.Drawing.Point(145, 294);
            this.progressBar.Margin = new System.Windows.Forms.Padding(6);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(765, 44);
            this.progressBar.TabIndex = 6;
            this.progressBar.Visible = false;
            // 
            // checkBoxUseSeparator
            // 
            this.checkBoxUseSeparator.AutoSize = true;
            this.checkBoxUseSeparator.Location = new System.Drawing.Point(22, 744);
            this.checkBoxUseSeparator.Margin = new System.Windows.Forms.Padding(6);
            this.checkBoxUseSeparator.Name = "checkBoxUseSeparator";
            this.checkBoxUseSeparator.Size = new System.Drawing.Size(160, 29);
            this.checkBoxUseSeparator.TabIndex = 2;
            this.checkBoxUseSeparator.Text = "Use separator";
            this.checkBoxUseSeparator.UseVisualStyleBackColor = true;
            this.checkBoxUseSeparator.CheckedChanged += new System.EventHandler(this.checkBoxUseSeparator_CheckedChanged);
            // 
            // textBoxSeparator
            // 
            this.textBoxSeparator.Enabled = false;
            this.textBoxSeparator.Location = new System.Drawing.Point(198, 738);
            this.textBoxSeparator.Margin = new System.Windows.Forms.Padding(6);
            this.textBoxSeparator.MaxLength = 1;
            this.textBoxSeparator.Name = "textBoxSeparator";
            this.textBoxSeparator.Size = new System.Drawing.Size(37, 29);
            this.textBoxSeparator.TabIndex = 3;
            this.textBoxSeparator.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxSeparator.TextChanged += new System.EventHandler(this.textBoxSeparator_TextChanged);
            // 
            // checkBoxHeadersName
            // 
            this.checkBoxHeadersName.AutoSize = true;
            this.checkBoxHeadersName.Location = new System.Drawing.Point(273, 744);
            this.checkBoxHeadersName.Margin = new System.Windows.Forms.Padding(6);
            this.checkBoxHeadersName.Name = "checkBoxHeadersName";
            this.checkBoxHeadersName.Size = new System.Drawing.Size(169, 29);
            this.checkBoxHeadersName.TabIndex = 4;
            this.checkBoxHeadersName.Text = "Headers Name";
            this.checkBoxHeadersName.UseVisualStyleBackColor = true;
            // 
            // buttonImport
            // 
            this.buttonImport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonImport.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonImport.Location = new System.Drawing.Point(952, 722);
            this.buttonImport.Margin = new System.Windows.Forms.Padding(6);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(79, 68);
            this.buttonImport.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.superTooltip1.SetSuperTooltip(this.buttonImport, new DevComponents.DotNetBar.SuperTooltipInfo("Import the coordinates", "", "Click here in order to import the coordinates and create a map.", global::WinFormsGraphicsDevice.Properties.Resources.Import, global::WinFormsGraphicsDevice.Properties.Resources.logo_horozintal_fullcolo, DevComponents.DotNetBar.eTooltipColor.Lime));
            this.buttonImport.Symbol = "\uF01A";
            this.buttonImport.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.buttonImport.SymbolSize = 24F;
            this.buttonImport.TabIndex = 1;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // buttonSelectFile
            // 
            this.buttonSelectFile.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonSelectFile.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonSelectFile.Location = new System.Drawing.Point(860, 722);
            this.buttonSelectFile.Margin = new System.Windows.Forms.Padding(6);
            this.buttonSelectFile.Name = "buttonSelectFile";
            this.buttonSelectFile.Size = new System.Drawing.Size(79, 68);
            this.buttonSelectFile.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.superTooltip1.SetSuperTooltip(this.buttonSelectFile, new DevComponents.DotNetBar.SuperTooltipInfo("Open File", "", "Select a file in order to import the XYZ coordinates", global::WinFormsGraphicsDevice.Properties.Resources.openFile, null, DevComponents.DotNetBar.eTooltipColor.Lime));
            this.buttonSelectFile.Symbol = "\uF07C";
            this.buttonSelectFile.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.buttonSelectFile.SymbolSize = 25F;
            this.buttonSelectFile.TabIndex = 0;
            this.buttonSelectFile.Click += new System.EventHandler(this.buttonSelectFile_Click);
            // 
            // superTooltip1
            // 
            this.superTooltip1.DefaultTooltipSettings = new DevComponents.DotNetBar.SuperTooltipInfo("", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Lime);
            this.superTooltip1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(873, 734);
            this.button1.Margin = new System.Windows.Forms.Padding(6);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(51, 42);
            this.button1.TabIndex = 8;
            this.button1.Text = "close";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ImportBoreholeNewAltitud
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.button1;
            this.ClientSize = new System.Drawing.Size(1052, 812);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.checkBoxHeadersName);
            this.Controls.Add(this.textBoxSeparator);
            this.Controls.Add(this.checkBoxUseSeparator);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.buttonSelectFile);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "ImportBoreholeNewAltitud";
            this.Text = "Import Data";
            this.Load += new System.EventHandler(this.ImportCharge_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Button button1;
        private DevComponents.DotNetBar.ButtonX buttonSelectFile;
        private DevComponents.DotNetBar.ButtonX buttonImport;
        private CheckBox checkBoxHeadersName;
        private TextBox textBoxSeparator;
        private CheckBox checkBoxUseSeparator;
        private DataGridView dataGridView;

        private ProgressBar progressBar;
        private ImageList m_imageListTreeView;
        private Timer timerForBackGrounDataGrid;
        private IContainer components;
        private BackgroundWorker CargarDataGridView;
        private BackgroundWorker ImportBackgroundWorker;
        private SuperTooltip superTooltip1;
        #endregion

        #region Data Class

        /// <summary>
        /// One list of cell strings per file line, including any header line. It is written by the
        /// file loaders and read by the preview and the import.
        /// </summary>
        public List<string>[] DtSet;
        /// <summary>
        /// Path of the last file chosen, reused when the separator changes.
        /// </summary>
        private string address;
        public Main Main;
        public bool importingCharge;
        /// <summary>
        /// Only its first character is passed to the text reader.
        /// </summary>
        private string seperatorChar = "";
        private List<double> initialValues = new List<double>();
        /// <summary>
        /// Empty means the last import passed validation. finalizeAll relies on this to choose
        /// between showing the message and applying the new triangles.
        /// </summary>
        private string toastNotification = "";
        /// <summary>
        /// Holds "GLOBAL_ID", "NUMBER" or an empty string, and selects how keys are matched against
        /// boreholes.
        /// </summary>
        private string mergeSelection = "";
        /// <summary>
        /// Points handed to StartTriangulation: old vertices outside the merged area plus the
        /// merged borehole positions.
        /// </summary>
        private List<Vector3> toTriangulate = new List<Vector3>();
        /// <summary>
        /// One valid file row: the altitude, which becomes local Z after conversion, and the key
        /// text matched against GlobalId or Number.
        /// </summary>
        private struct chargeAndMerge
        {
            public double altitude { get; set; }
            public string merge {  get; set; }
        }
        private List<chargeAndMerge> chargeAndMergeList = new List<chargeAndMerge>();

        #endregion
    }
}
