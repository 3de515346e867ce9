/*
 * Loads a delimited text, .xlsx or .dxf file into DtSet and previews it in a grid whose first row
 * holds combo boxes for assigning X, Y, Z and LABEL roles to columns. After Import, a background
 * worker turns each row into a point shifted by the configuration's initial coordinates; when no Z
 * column is chosen, the altitude comes from FindAltitud.GetXyzPosition, and points it does not
 * find are dropped. The completion handler groups points by label, drops collinear middle points,
 * and adds each consecutive pair to the terrain as DrawPoints plus a Line. The calls run in order:
 * file selection sets address and DtSet, the preview worker builds the grid, and the import worker
 * reads the grid's role row and DtSet. The import worker never shows messages itself; it leaves
 * one in toastNotification, and the completion handler shows it and stops before any lines are
 * made.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;
using static WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud;
using WinFormsGraphicsDevice.Controles.Import;
using WinFormsGraphicsDevice.Class.Error_Class;
using System.Threading;
using System.Reflection;
using ToastNotification = DevComponents.DotNetBar.ToastNotification;

namespace WinFormsGraphicsDevice.Controles.ImportAndExport
{
    public class ImportLine : Form
    {
        /// <summary>
        /// Path of the selected file. The preview worker uses its extension to choose a parser, and
        /// the separator box uses it to reload the same file.
        /// </summary>
        private string address;
        /// <summary>
        /// Preview worker: parses delimited text off the UI thread, then its completion handler
        /// rebuilds the grid from DtSet.
        /// </summary>
        private BackgroundWorker CargarDataGridView;
        private IContainer components;
        private System.Windows.Forms.ImageList m_imageListTreeView;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.CheckBox checkBoxUseSeparator;
        private System.Windows.Forms.TextBox textBoxSeparator;
        private System.Windows.Forms.Timer timerForBackGrounDataGrid;
        private DevComponents.DotNetBar.ButtonX buttonImport;
        private DevComponents.DotNetBar.ButtonX buttonSelectFile;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Import worker: parses DtSet into myPoints and reports progress to progressBar.
        /// </summary>
        private BackgroundWorker ImportBackgroundWorker;
        /// <summary>
        /// One list of cell strings per file row. The .xlsx branch and ReadDXF fill it on the UI
        /// thread, and the text branch fills it in the preview worker.
        /// </summary>
        public List<string>[] DtSet;
        /// <summary>
        /// Only its first character is passed to readTXTfile. File selection and the separator box
        /// both reset it to a tab before any read.
        /// </summary>
        private string seperatorChar = "";
        /// <summary>
        /// A non-empty value means the import failed validation. The completion handler shows it,
        /// clears it and keeps the form open.
        /// </summary>
        private string toastNotification = "";
        private List<boolPlusPosition> resultsBoolPlusPosition = new List<boolPlusPosition>();
        public bool messageBoreholeOut = true;
        /// <summary>
        /// Main is stored first because every handler uses it for configuration, terrain access,
        /// progress and notifications.
        /// </summary>
        public ImportLine(Main Main)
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
        /// <summary>
        /// Rebuilt on each import. Within one label, file order becomes the drawing order of the
        /// segments.
        /// </summary>
        private List<auxImportLine> myPoints;

        /// <summary>
        /// Runs on the UI thread. Values run from 0 to 99, because DoWork reports before handling
        /// each row.
        /// </summary>
        private void ImportBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                progressBar.Value = e.ProgressPercentage;
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }
        public Main Main;

        /// <summary>
        /// Restores the UI, then either shows the pending message or turns myPoints into terrain
        /// lines and closes the form.
        /// </summary>
        private void ImportBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                progressBar.Visible = false;
                progressBar.Value = 0;
                this.Enabled = true;
                buttonImport.Enabled = true;

                // The early return leaves the grid in place so the column roles can be corrected
                // and Import pressed again.
                if (toastNotification != "")
                {
                    ToastNotification.Show(this.Main, toastNotification, null, 3000);
                    toastNotification = "";
                    return;
                }

                //Lines process

                List<string> allLabels = myPoints.Select(x => x.label).Distinct().ToList();

                for (int i = 0; i < allLabels.Count; i++)
                {
                    // For example, rows labelled A, B, A give A a two-point list in file order.
                    List<auxImportLine> myPointsFirstLabel = myPoints.Where(x => x.label == allLabels[i]).ToList();
                    // A label with one point makes no geometry.
                    if (myPointsFirstLabel.Count > 1)
                    {
                        // Removing collinear intermediate points from the line
                        try
                        {
                            // interator indexes the last kept point and next indexes the
                            // candidate. myPointsFirstLabel is replaced only at the end, so if a
                            // test throws, the empty catch leaves the unsimplified list to be
                            // drawn.
                            List<auxImportLine> newPointToLine = new List<auxImportLine>();
                            int interator = 0;
                            int next = 1;

                            // Two-point lines have nothing to simplify.
                            if (myPointsFirstLabel.Count > 2)
                            {
                                newPointToLine.Add(myPointsFirstLabel[0]);

                                // Ends when the candidate reaches the last index; i2 caps the loop
                                // at 50000 passes.
                                for (int i2 = 0; next < myPointsFirstLabel.Count - 1 && i2 < 50000; i2++)
                                {
                                    if (Mathes.CollinearityTest(new List<Vector3> { myPointsFirstLabel[interator].point, myPointsFirstLabel[next].point, myPointsFirstLabel[next + 1].point }))
                                    {
                                        next++;
                                        if (next == myPointsFirstLabel.Count - 1)
                                        {
                                            newPointToLine.Add(myPointsFirstLabel[next]);
                                        }

                                    }
                                    else
                                    {
                                        newPointToLine.Add(myPointsFirstLabel[next]);
                                        interator = next;
                                        next++;
                                    }
                                }
                                newPointToLine.Add(myPointsFirstLabel.Last());
                                myPointsFirstLabel = newPointToLine;
                            }

                        }
                        catch (Exception)
                        {
                        }

                        // Each segment creates its own two DrawPoints, so an inner vertex is added
                        // to GeometricalPoints once as the end of one segment and again as the
                        // start of the next.
                        for (int i2 = 0; i2 < myPointsFirstLabel.Count - 1; i2++)
                        {
                            DrawPoint myP1 = new DrawPoint(myPointsFirstLabel[i2].point, 0.3f, this.Main.getXNA(), new Microsoft.Xna.Framework.Color(178, 58, 0));
                            DrawPoint myP2 = new DrawPoint(myPointsFirstLabel[i2 + 1].point, 0.3f, this.Main.getXNA(), new Microsoft.Xna.Framework.Color(178, 58, 0));
                            this.Main.getTerrain().GeometricalPoints.Add(myP1);
                            this.Main.getTerrain().GeometricalPoints.Add(myP2);

                            this.Main.getTerrain().GeometricalLines.Add(new Line(myP1, myP2, this.Main, false));
                        }
                    }

                }
                // Reached only when building lines did not throw; on failure the form stays open
                // and enabled.
                this.Close();

            }
            catch (Exception exc)
            {
                this.Enabled = true;
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), exc);
            }
        }

        /// <summary>
        /// Runs on a worker thread. It finds the role columns from the combo values in grid row 0,
        /// then parses every DtSet row up to the point cap.
        /// </summary>
        private void ImportBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                int pos_x = -1;
                int pos_y = -1;
                int pos_label = -1;
                int pos_z = -1;

                for (int i = 0; i < dataGridView.Columns.Count; i++)
                {
                    // " " marks an unassigned column and matches no case. buttonImport_Click has
                    // already rejected repeated roles, so each role names at most one column.
                    switch (dataGridView[i, 0].Value.ToString())
                    {
                        case "X":
                            pos_x = i;
                            break;

                        case "Y":
                            pos_y = i;
                            break;

                        case "Z":
                            pos_z = i;
                            break;

                        case "LABEL":
                            pos_label = i;
                            break;
                    }
                }
                // Z and LABEL are optional, but X and Y are required.
                if (pos_x == -1 || pos_y == -1)
                {
                    // Set rather than shown, because this runs off the UI thread; the completion
                    // handler displays it.
                    toastNotification = "You must to choose X and Y columns...";
                    return;
                }
                myPoints = new List<auxImportLine>();

                for (int i = 0; i < DtSet.Length; i++)
                {
                    // Example: row 50 of 200 reports 25.
                    ImportBackgroundWorker.ReportProgress((int)(i / (double)DtSet.Length * 100));
                    // Rows whose X or Y does not parse are skipped without any message.
                    if (NumberComaDotChoose.tryParse(DtSet[i][pos_x]) && NumberComaDotChoose.tryParse(DtSet[i][pos_y]))
                    {
                        // Subtracting in double before the float cast keeps small local values.
                        // Example: an X of 500123.4 with initial X 500000 becomes about 123.4.
                        Vector3 point = new Vector3
                        {
                            X = (float)(NumberComaDotChoose.DotComaSelection(DtSet[i][pos_x]) - Main.getConfiguration().getInitialCoordinates()[0]),
                            Y = (float)(NumberComaDotChoose.DotComaSelection(DtSet[i][pos_y]) - Main.getConfiguration().getInitialCoordinates()[1]),
                            Z = 0
                        };
                        // If a Z column is chosen but a cell does not parse, Z stays 0 and the
                        // point is still accepted below.
                        if (pos_z != -1)
                        {
                            if (NumberComaDotChoose.tryParse(DtSet[i][pos_z]))
                            {
                                point.Z = (float)(NumberComaDotChoose.DotComaSelection(DtSet[i][pos_z]) - Main.getConfiguration().getInitialCoordinates()[2]);
                            }
                        }

                        boolPlusPosition resultGetPosition;
                        // Without a Z column, the terrain supplies the altitude, and a point whose
                        // lookup is not founded is dropped.
                        if (pos_z == -1)
                            resultGetPosition = FindAltitud.GetXyzPosition(Main, point);
                        else
                            resultGetPosition = new boolPlusPosition { founded = true, position = point };

                        if (resultGetPosition.founded)
                        {
                            // A missing label column and a null label cell both put the point in
                            // the "" group.
                            if (pos_label == -1) //No label position was specify
                            {
                                myPoints.Add(new auxImportLine() { point = resultGetPosition.position, label = "" });
                            }
                            else
                            {
                                if (DtSet[i][pos_label] == null)
                                {
                                    myPoints.Add(new auxImportLine() { point = resultGetPosition.position, label = "" });
                                }
                                else
                                {
                                    myPoints.Add(new auxImportLine() { point = resultGetPosition.position, label = DtSet[i][pos_label] });
                                }

                            }
                        }
                    }
                    // Stops once 1001 points are collected; the rest of the file is ignored and
                    // the bar stops short of 100.
                    if (myPoints.Count > 1000)
                    {
                        break;
                    }
                }

                // An empty result aborts line creation in the completion handler.
                if (myPoints.Count == 0)
                {
                    toastNotification = "Minimum of 1 points...";

                }
            }
            catch (Exception exc)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), exc);
            }
        }
        /// <summary>
        /// button1 is also the form's CancelButton, so Escape reaches the same Close.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// After the window size is adjusted, the file dialog opens at once, so the form starts by
        /// selecting a file.
        /// </summary>
        private void ImportLine_Load(object sender, EventArgs e)
        {
            generalFunctions.AdjustWindowFixZoom(this, checkBoxUseSeparator);
            buttonSelectFile.PerformClick();

        }
        /// <summary>
        /// Unchecking clears the text, which raises TextChanged. Because the box is then unchecked,
        /// that handler resets the separator to a tab without reloading.
        /// </summary>
        private void checkBoxUseSeparator_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                textBoxSeparator.Enabled = checkBoxUseSeparator.Checked;
                if (!checkBoxUseSeparator.Checked)
                {
                    textBoxSeparator.Text = "";
                }
            }
            catch (Exception exc)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), exc);
            }
        }
        /// <summary>
        /// The separator is fixed before the dialog opens; only the text parser in the preview
        /// worker uses it.
        /// </summary>
        private void buttonSelectFile_Click(object sender, EventArgs e)
        {
            try
            {
                seperatorChar = "\t";
                if (checkBoxUseSeparator.Checked && textBoxSeparator.Text != "")
                {
                    seperatorChar = textBoxSeparator.Text;
                }
                OpenFileDialog open = new OpenFileDialog();
                open.FilterIndex = 0;
                if (open.ShowDialog(this) == DialogResult.OK)
                {
                    // A locked file is rejected before the form is disabled, so the UI stays
                    // usable.
                    if (FileOperations.FileInUse(open.FileName))
                    {
                        ToastNotification.Show(this, "The file is being used...", null, 5000);
                        return;
                    }
                    // The form stays disabled until the preview completion handler, or the catch
                    // below, re-enables it.
                    progressBar.Visible = true;
                    progressBar.Value = 50;
                    this.Enabled = false;
                    address = open.FileName;
                    List<string>[] myArray = new List<string>[0];
                    switch (Path.GetExtension(address).ToLower())
                    {
                        // DtSet is emptied before the modal ReadDXF dialog, which receives this
                        // form. The preview then shows whatever DtSet holds once that dialog
                        // closes.
                        case ".dxf":
                            this.Main.getProgressBarItem().Value = 50;
                            DtSet = new List<string>[0];
                            ReadDXF readdDXF = new ReadDXF(address, this.Main, this);
                            readdDXF.ShowDialog(this);
                            break;

                        // .xlsx is read synchronously on the UI thread; the preview worker's
                        // DoWork skips this extension.
                        case ".xlsx":
                            this.Main.getProgressBarItem().Value = 50;
                            FileOperations fileOperations = new FileOperations();
                            myArray = fileOperations.readXLSXfile(address);
                            DtSet = new List<string>[0];
                            DtSet = myArray;
                            this.Main.getProgressBarItem().Value = 0;
                            break;
                    }

                    // Runs for every extension. For .dxf and .xlsx, its DoWork does nothing and
                    // only its completion handler builds the grid.
                    CargarDataGridView.RunWorkerAsync();
                }
            }
            catch (Exception exc)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), exc);
                progressBar.Visible = false;
                progressBar.Value = 0;
                this.Enabled = true;
            }

        }
        /// <summary>
        /// Needs a loaded preview and rejects any role chosen for more than one column before
        /// starting the import worker.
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
                        // Excluding " " lets any number of columns stay unassigned. Example: X in
                        // both column 0 and column 2 is rejected.
                        if (Convert.ToString(dataGridView[i, 0].Value) == Convert.ToString(dataGridView[j, 0].Value) && Convert.ToString(dataGridView[i, 0].Value) != " ")
                        {
                            ToastNotification.Show(this.Main, "You can't to choose the same columns two or more times...", null, 3000);
                            return;
                        }
                    }
                }

                progressBar.Visible = true;
                progressBar.Value = 0;
                buttonImport.Enabled = false;
                // buttonImport is disabled first, because BackgroundWorker throws
                // InvalidOperationException when started while busy.
                ImportBackgroundWorker.RunWorkerAsync();
            }
            catch (Exception exc)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), exc);
            }
        }
        /// <summary>
        /// Rebuilds the grid: row 0 holds role combo boxes and up to 30 data rows follow.
        /// </summary>
        private void CargarDataGridView_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Either empty case clears the grid, which makes a later Import click return at
                // once.
                if (DtSet.Length == 0)
                {
                    dataGridView.Columns.Clear();
                    dataGridView.Rows.Clear();

                    progressBar.Visible = false;
                    this.Enabled = true;
                    return;
                }
                else if (DtSet[0].Count == 0)
                {
                    dataGridView.Columns.Clear();
                    dataGridView.Rows.Clear();

                    progressBar.Visible = false;
                    this.Enabled = true;
                    return;
                }

                dataGridView.Columns.Clear();
                dataGridView.Rows.Clear();
                dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;
                // The column count comes from the first row, and every previewed row is read up
                // to that width.
                for (int i = 0; i < DtSet[0].Count; i++)
                {
                    dataGridView.Columns.Add("Col" + i.ToString(), "Column" + i.ToString());
                }

                // Row 0 is reserved for the role combos, so data rows start at index 1.
                dataGridView.Rows.Add(1);
                dataGridView.RowHeadersVisible = false;

                for (int i = 0; i < dataGridView.Columns.Count; i++)
                {
                    DataGridViewComboBoxCell comboBoxCell_0 = new DataGridViewComboBoxCell();
                    comboBoxCell_0.Items.Add(" ");
                    comboBoxCell_0.Items.Add("X");
                    comboBoxCell_0.Items.Add("Y");
                    comboBoxCell_0.Items.Add("Z");
                    comboBoxCell_0.Items.Add("LABEL");
                    // Every column starts as " ", meaning unassigned.
                    comboBoxCell_0.Value = comboBoxCell_0.Items[0];
                    dataGridView[i, 0] = comboBoxCell_0;
                }

                // Only the preview is limited to 30 rows; the import reads all of DtSet.
                if (DtSet.Length > 30)
                {
                    dataGridView.Rows.Add(30);
                }
                else
                {
                    dataGridView.Rows.Add(DtSet.Length);
                }
                for (int i = 0; i < DtSet.Length; i++)
                {
                    // Rows shorter than the first row leave their trailing cells empty.
                    for (int j = 0; j < DtSet[0].Count && j < DtSet[i].Count; j++)
                    {
                        // The i + 1 offset skips the role row.
                        dataGridView.Rows[i + 1].Cells[j].Value = DtSet[i][j].ToString();
                    }
                    // Matches the 30 rows added above.
                    if (i == 29) { break; }
                }

                dataGridView.Rows[0].ReadOnly = false;
                progressBar.Value = 0;
                progressBar.Visible = false;
                this.Enabled = true;
                // Sorting is disabled so the role row cannot move away from index 0, where both
                // import handlers read it.
                foreach (DataGridViewColumn col in dataGridView.Columns)
                {
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
            catch (Exception exc)
            {
                // A failed preview leaves an empty grid, so Import does nothing until a file
                // loads.
                dataGridView.Columns.Clear();
                dataGridView.Rows.Clear();

                progressBar.Visible = false;
                this.Enabled = true;

                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), exc);
            }
        }
        /// <summary>
        /// Parses delimited text in the background, using the first separator character and the
        /// configured TotalNumberOfPoints as its point limit.
        /// </summary>
        private void CargarDataGridView_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                List<string>[] myArray = new List<string>[0];
                switch (Path.GetExtension(address).ToLower())
                {
                    case ".dxf":
                        break;
                    case ".xlsx":
                        break;
                    default:
                        FileOperations.resultListStringAndBoolLargeQtyPoints resultExportRedStatic = FileOperations.readTXTfile(address, seperatorChar[0], Main.getConfiguration().TotalNumberOfPoints);
                        myArray = resultExportRedStatic.result;
                        DtSet = new List<string>[0];
                        DtSet = myArray;

                        if (resultExportRedStatic.moreThanOneMillionPoints)
                        {
                            // Marshalled through Main.BeginInvoke because this runs on the worker
                            // thread.
                            this.Main.BeginInvoke(new MethodInvoker(() => ToastNotification.Show(this.Main, "The file is too large to import, some points will no be imported...", null, 3000)));
                        }

                        break;
                }
            }
            catch (Exception exc)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), exc);
            }
        }
        /// <summary>
        /// MaxLength is 1, so the text is the whole separator. The current file is reloaded only
        /// while the checkbox is checked.
        /// </summary>
        private void textBoxSeparator_TextChanged(object sender, EventArgs e)
        {
            try
            {
                seperatorChar = "\t";
                if (checkBoxUseSeparator.Checked && textBoxSeparator.Text != "")
                {
                    seperatorChar = textBoxSeparator.Text;
                }

                if (!string.IsNullOrEmpty(address) && checkBoxUseSeparator.Checked)
                {
                    if (FileOperations.FileInUse(address))
                    {
                        ToastNotification.Show(this, "The file is being used...", null, 5000);
                        return;
                    }

                    progressBar.Visible = true;
                    progressBar.Value = 50;
                    this.Enabled = false;
                    List<string>[] myArray = new List<string>[0];
                    switch (Path.GetExtension(address).ToLower())
                    {
                        case ".dxf":
                            DtSet = new List<string>[0];
                            ReadDXF readDXF = new ReadDXF(address, this.Main, this);
                            readDXF.ShowDialog(this);
                            break;

                        case ".xlsx":
                            this.Main.getProgressBarItem().Value = 50;
                            FileOperations fileOperations = new FileOperations();
                            myArray = fileOperations.readXLSXfile(address);

                            DtSet = new List<string>[0];
                            DtSet = myArray;
                            this.Main.getProgressBarItem().Value = 0;
                            break;
                    }

                    CargarDataGridView.RunWorkerAsync();
                }

            }
            catch (Exception exc)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), exc);
                progressBar.Visible = false;
                progressBar.Value = 0;
                this.Enabled = true;
            }

        }
        /// <summary>
        /// components owns the image list and the timer, so both are disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout. The progress bar starts hidden, the separator box starts disabled with
        /// MaxLength 1, and all event handlers except the two workers' are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_imageListTreeView = new System.Windows.Forms.ImageList(this.components);
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.checkBoxUseSeparator = new System.Windows.Forms.CheckBox();
            this.textBoxSeparator = new System.Windows.Forms.TextBox();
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
            this.dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.BackColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.progressBar.Location = new System.Drawing.Point(145, 294);
            this.progressBar.Margin = new System.Windows.Forms.Padding(6);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(765, 44);
            this.progressBar.TabIndex = 6;
            this.progressBar.Visible = false;
            // 
            // checkBoxUseSeparator
            // 
            this.checkBoxUseSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))); 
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
            this.textBoxSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left)));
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
            // buttonImport
            // 
            this.buttonImport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))); 
            this.buttonImport.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonImport.Location = new System.Drawing.Point(952, 722);
            this.buttonImport.Margin = new System.Windows.Forms.Padding(6);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(79, 68);
            this.buttonImport.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows10;
            this.superTooltip1.SetSuperTooltip(this.buttonImport, new DevComponents.DotNetBar.SuperTooltipInfo("Import the coordinates", "", "Click here in order to import the coordinates and create a map.", global::WinFormsGraphicsDevice.Properties.Resources.Import, global::WinFormsGraphicsDevice.Properties.Resources.logo_horozintal_fullcolo, DevComponents.DotNetBar.eTooltipColor.Fixed));
            this.buttonImport.Symbol = "\uF01A";
            this.buttonImport.SymbolColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.buttonImport.SymbolSize = 24F;
            this.buttonImport.TabIndex = 1;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // buttonSelectFile
            // 
            this.buttonSelectFile.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonSelectFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))); 
            this.buttonSelectFile.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonSelectFile.Location = new System.Drawing.Point(862, 722);
            this.buttonSelectFile.Margin = new System.Windows.Forms.Padding(6);
            this.buttonSelectFile.Name = "buttonSelectFile";
            this.buttonSelectFile.Size = new System.Drawing.Size(79, 68);
            this.buttonSelectFile.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows10;
            this.superTooltip1.SetSuperTooltip(this.buttonSelectFile, new DevComponents.DotNetBar.SuperTooltipInfo("Open File", "", "Select a file in order to import the XYZ coordinates", global::WinFormsGraphicsDevice.Properties.Resources.openFile, null, DevComponents.DotNetBar.eTooltipColor.Fixed));
            this.buttonSelectFile.Symbol = "\uF07C";
            this.buttonSelectFile.SymbolColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.buttonSelectFile.SymbolSize = 25F;
            this.buttonSelectFile.TabIndex = 0;
            this.buttonSelectFile.Click += new System.EventHandler(this.buttonSelectFile_Click);
            // 
            // superTooltip1
            // 
            this.superTooltip1.DefaultTooltipSettings = new DevComponents.DotNetBar.SuperTooltipInfo("", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Fixed);
            this.superTooltip1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))); 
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
            // ImportLine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.button1;
            this.ClientSize = new System.Drawing.Size(1052, 812);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.textBoxSeparator);
            this.Controls.Add(this.checkBoxUseSeparator);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.buttonSelectFile);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "ImportLine";
            this.Text = "Import Data";
            this.Load += new System.EventHandler(this.ImportLine_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
    /// <summary>
    /// One parsed point with its label. Points sharing a label become one polyline in the import
    /// completion handler.
    /// </summary>
    public class auxImportLine
    {
        public Vector3 point;
        public string label = "";
    }
}
