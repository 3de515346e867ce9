/*
 * Lets the user load a text or .xlsx file, preview it in a grid, mark which columns hold X, Y and
 * Z, and turn the rows into points added to the scene. Selecting a file, or editing the separator,
 * reads .xlsx files at once on the UI thread. It then starts CargarDataGridView, whose DoWork
 * reads text files and whose completed handler builds the preview grid. Row 0 of that grid holds
 * one X/Y/Z combo box per column. The import button checks these choices and starts
 * ImportBackgroundWorker, which fills MyPoints or sets toastNotification. Its completed handler
 * then either shows that message or adds the points and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using static WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud;

namespace WinFormsGraphicsDevice.Controles.ImportAndExport
{
    public partial class ImportMarkers : System.Windows.Forms.Form
    {
        /// <summary>
        /// Path of the chosen file; set in buttonSelectFile_Click and read again by
        /// CargarDataGridView_DoWork and textBoxSeparator_TextChanged.
        /// </summary>
        private string address;
        /// <summary>
        /// Only the first character is passed to readTXTfile; the handlers reset it to a tab
        /// whenever no custom separator is in use or the box is empty.
        /// </summary>
        private string seperatorChar = "";
        private System.ComponentModel.BackgroundWorker CargarDataGridView;
        private System.ComponentModel.BackgroundWorker ImportBackgroundWorker;
        /// <summary>
        /// One list of cell strings per file line. For .xlsx it is filled on the UI thread, and for
        /// text files inside CargarDataGridView_DoWork. Its first line fixes the grid's column
        /// count.
        /// </summary>
        public List<string>[] DtSet;
        private List<double> initialValues = new List<double>();
        /// <summary>
        /// Built by ImportBackgroundWorker_DoWork and consumed by
        /// ImportBackgroundWorker_RunWorkerCompleted once the worker ends.
        /// </summary>
        private List<Microsoft.Xna.Framework.Vector3> MyPoints;
        /// <summary>
        /// A non-empty value means the import produced no usable result. The completed handler
        /// shows it, clears it and returns without adding points.
        /// </summary>
        private string toastNotification = "";
        public Main Main;

        private List<boolPlusPosition> resultsBoolPlusPosition = new List<boolPlusPosition>();

        public bool messageBoreholeOut = true;

        /// <summary>
        /// CargarDataGridView has no ProgressChanged handler, so during loading the bar stays at
        /// the 50 set by the caller. Only the import worker reports real progress.
        /// </summary>
        public ImportMarkers(Main Main)
        {
            this.Main = Main;
            InitializeComponent();

            // backgroundWorker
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
        /// Raised on the UI thread from ReportProgress calls in ImportBackgroundWorker_DoWork, so
        /// the bar can be set directly.
        /// </summary>
        private void ImportBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                progressBar.Value = e.ProgressPercentage;
            }
            catch (Exception ex)
            {
                Class.Error_Class.ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// UI state is restored first, so the form is usable again whether the import produced
        /// points or only a message.
        /// </summary>
        private void ImportBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                progressBar.Visible = false;
                progressBar.Value = 0;
                Enabled = true;
                buttonImport.Enabled = true;

                // Clearing the message before returning lets a later import attempt start clean
                // while the form stays open.
                if (toastNotification != "")
                {
                    DevComponents.DotNetBar.ToastNotification.Show(Main, toastNotification, null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                    toastNotification = "";
                    return;
                }

                // The undo state is saved once, before any point is added, and only when there is
                // at least one point.
                if (MyPoints.Count > 0)
                    Main.UndoRedoClass.save();

                // Each point is marked as found and added one by one through
                // AddPointWithoutMessage.
                for (int i = 0; i < MyPoints.Count; i++)
                {
                    boolPlusPosition tempBool = new boolPlusPosition();
                    tempBool.founded = true;
                    tempBool.position = MyPoints[i];
                    WinFormsGraphicsDevice.Class.Mouse_Class.MouseEventsLeftButtonUp.AddPointWithoutMessage(Main.getXNA(), tempBool);
                }

                Close();
            }
            catch (Exception ex)
            {
                Enabled = true;
                Class.Error_Class.ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Reads the X/Y/Z choices from the combo boxes in grid row 0. Duplicate choices were
        /// already rejected in buttonImport_Click, so each letter maps to at most one column. Z is
        /// optional.
        /// </summary>
        private void ImportBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                int columnX = -1;
                int columnY = -1;
                int columnZ = -1;

                for (int i = 0; i < dataGridView.Columns.Count; i++)
                {
                    switch (dataGridView[i, 0].Value.ToString())
                    {
                        case "X":
                            columnX = i;
                            break;

                        case "Y":
                            columnY = i;
                            break;

                        case "Z":
                            columnZ = i;
                            break;
                    }
                }

                // X and Y are required; the message is shown later by the completed handler.
                if (columnX == -1 || columnY == -1)
                {
                    toastNotification = "You must to choose X and Y columns...";
                    return;
                }

                MyPoints = new List<Microsoft.Xna.Framework.Vector3>();

                for (int j = 0; j < DtSet.Length; j++)
                {
                    ImportBackgroundWorker.ReportProgress((int)(((double)j / DtSet.Length) * 100));

                    if (NumberComaDotChoose.tryParse(DtSet[j][columnX]) == true && NumberComaDotChoose.tryParse(DtSet[j][columnY]) == true)
                    {
                        Microsoft.Xna.Framework.Vector3 newPosition = new Microsoft.Xna.Framework.Vector3();
                        // Coordinates are made relative to the configured initial coordinates,
                        // e.g. a file X of 500100 with an initial X of 500000 becomes 100.
                        newPosition.X = (float)(NumberComaDotChoose.DotComaSelection(DtSet[j][columnX]) - Main.getConfiguration().getInitialCoordinates()[0]);
                        newPosition.Y = (float)(NumberComaDotChoose.DotComaSelection(DtSet[j][columnY]) - Main.getConfiguration().getInitialCoordinates()[1]);
                        newPosition.Z = 0;

                        // GetXyzPosition, statically imported from FindAltitud, resolves the XY
                        // position. Only results with founded set are kept. Without a Z column, or
                        // when the Z cell doesn't parse, the returned position is used. Otherwise
                        // the file's Z minus the initial Z is used with the file's XY.
                        boolPlusPosition result = GetXyzPosition(Main, newPosition);

                        if (result.founded == true)
                        {
                            if (columnZ == -1)
                                MyPoints.Add(result.position);
                            else if (NumberComaDotChoose.tryParse(DtSet[j][columnZ]) == true)
                                MyPoints.Add(new Microsoft.Xna.Framework.Vector3(newPosition.X, newPosition.Y, (float)(NumberComaDotChoose.DotComaSelection(DtSet[j][columnZ]) - Main.getConfiguration().getInitialCoordinates()[2])));
                            else
                                MyPoints.Add(result.position);
                        }
                    }

                    // The loop stops as soon as the count passes 10000, so at most 10001 points
                    // are collected.
                    if (MyPoints.Count > 10000)
                        break;
                }

                // An empty result sets the message, so the completed handler shows it and adds
                // nothing.
                if (MyPoints.Count == 0)
                    toastNotification = "Minimum of 1 points...";
            }
            catch (Exception ex) { Class.Error_Class.ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex); }
        }

        /// <summary>
        /// button1 is also the form's CancelButton, so Esc closes the form the same way.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The form height grows one pixel at a time until the import button's bottom is at least
        /// 80 px above the form's bottom edge. With the button at Y 722 and height 68, that means a
        /// height of 870. The anchors are set only afterwards; a bottom-anchored button would move
        /// down with each step and the loop would never end.
        /// </summary>
        private void ImportMarkers_Load(object sender, EventArgs e)
        {
            try
            {
                // change the size in order to show everything
                while (buttonImport.Location.Y + buttonImport.Size.Height > Size.Height - 80)
                    Size = new Size(Size.Width, Size.Height + 1);

                // set the anchor
                buttonImport.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                buttonSelectFile.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                textBoxSeparator.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                checkBoxUseSeparator.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                checkBoxHeadersName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                dataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

                // click in the buttonSelectFile
                buttonSelectFile.PerformClick();
            }
            catch { }
        }

        /// <summary>
        /// Unchecking clears the text, which raises TextChanged; that resets the separator to a tab
        /// without reloading, because the box is unchecked.
        /// </summary>
        private void checkBoxUseSeparator_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                textBoxSeparator.Enabled = checkBoxUseSeparator.Checked;
                if (checkBoxUseSeparator.Checked == false)
                    textBoxSeparator.Text = "";
            }
            catch (Exception ex) { Class.Error_Class.ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex); }
        }

        /// <summary>
        /// The separator is fixed at click time, so changing it later needs the TextChanged reload
        /// path.
        /// </summary>
        private void buttonSelectFile_Click(object sender, EventArgs e)
        {
            try
            {
                seperatorChar = "\t";
                if (checkBoxUseSeparator.Checked == true && textBoxSeparator.Text != "")
                    seperatorChar = textBoxSeparator.Text;

                OpenFileDialog importTopographyFile = new OpenFileDialog();
                importTopographyFile.FilterIndex = 0;

                if (importTopographyFile.ShowDialog(this) == DialogResult.OK)
                {
                    // check if the file is in use
                    if (FileOperations.FileInUse(importTopographyFile.FileName))
                    {
                        DevComponents.DotNetBar.ToastNotification.Show(this, "The file is being used...", null, 5000, DevComponents.DotNetBar.eToastGlowColor.None);
                        return;
                    }

                    // The form stays disabled until CargarDataGridView_RunWorkerCompleted, or the
                    // catch below, enables it again.
                    progressBar.Visible = true;
                    progressBar.Value = 50;
                    Enabled = false;
                    address = importTopographyFile.FileName;
                    List<string>[] tempStringResult = new List<string>[0]; // create

                    // .xlsx files are read here, synchronously on the UI thread. Text files are
                    // read later in CargarDataGridView_DoWork.
                    if (System.IO.Path.GetExtension(address).ToLower() == ".xlsx")
                    {
                        Main.getProgressBarItem().Value = 50;

                        WinFormsGraphicsDevice.Class.General_Class.FileOperations fileOperation = new FileOperations();
                        tempStringResult = fileOperation.readXLSXfile(address);

                        DtSet = new List<string>[0]; // clear
                        DtSet = tempStringResult;
                        Main.getProgressBarItem().Value = 0;
                    }

                    // Started for both file types; for .xlsx, DoWork does nothing and the
                    // completed handler only builds the grid.
                    CargarDataGridView.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                Class.Error_Class.ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                progressBar.Visible = false;
                progressBar.Value = 0;
                Enabled = true;
            }
        }

        /// <summary>
        /// The header-row labels are compared pairwise, and " " (unassigned) may repeat. For
        /// example, columns labelled X, Y, X are rejected, while X, " ", " ", Y pass.
        /// </summary>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView.Rows.Count == 0)
                    return;

                // check if there are some columns with the same value
                for (int i = 0; i < dataGridView.Columns.Count - 1; i++)
                    for (int j = i + 1; j < dataGridView.Columns.Count; j++)
                        if (Convert.ToString(dataGridView[i, 0].Value) == Convert.ToString(dataGridView[j, 0].Value) && Convert.ToString(dataGridView[i, 0].Value) != " ")
                        {
                            DevComponents.DotNetBar.ToastNotification.Show(Main, "You can't to choose the same columns two or more times...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                            return;
                        }

                // The import button stays disabled until ImportBackgroundWorker_RunWorkerCompleted
                // enables it again, which prevents a second start while the worker is busy.
                progressBar.Visible = true;
                progressBar.Value = 0;
                buttonImport.Enabled = false;
                ImportBackgroundWorker.RunWorkerAsync();
            }
            catch (Exception ex) { Class.Error_Class.ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex); }
        }

        private void CargarDataGridView_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // An empty file, or one whose first line has no cells, leaves an empty grid and a
                // re-enabled form.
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
                // EditOnEnter opens a combo box on the first click, so a column can be assigned in
                // one step.
                dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;

                // The column count comes from the first line only. Later lines fill at most that
                // many cells.
                for (int c = 0; c < DtSet[0].Count; c++)
                    dataGridView.Columns.Add("Col" + c.ToString(), "Column" + c.ToString());

                // Row 0 is created first to hold the combo boxes; data rows start at grid index 1.
                dataGridView.Rows.Add(1);

                // headerName?
                int minRow = 0;
                // With Headers Name checked, the first file line becomes the column header text
                // and is left out of the preview.
                if (checkBoxHeadersName.Checked == true)
                {
                    minRow = 1;
                    dataGridView.RowHeadersVisible = true;
                }
                else
                    dataGridView.RowHeadersVisible = false;

                for (int c = 0; c < dataGridView.Columns.Count; c++)
                {
                    DataGridViewComboBoxCell tempComboBox = new DataGridViewComboBoxCell();
                    tempComboBox.Items.Add(" ");
                    tempComboBox.Items.Add("X");
                    tempComboBox.Items.Add("Y");
                    tempComboBox.Items.Add("Z");
                    tempComboBox.Value = tempComboBox.Items[0];
                    dataGridView[c, 0] = tempComboBox;

                    if (minRow == 1) // use Name headers
                        dataGridView.Columns[c].HeaderText = DtSet[0][c].ToString();
                }

                // The preview shows at most 30 data rows; the loop below also stops after its 30th
                // row. For example, 10 lines with headers give 9 preview rows at grid indices 1 to
                // 9.
                if (DtSet.Length > 30)
                    dataGridView.Rows.Add(30);
                else
                    dataGridView.Rows.Add(DtSet.Length - minRow);

                for (int j = 0; j < DtSet.Length - minRow; j++)
                {
                    // Bounded by both the first line's cell count and this line's count. Shorter
                    // lines leave trailing cells empty, and extra cells are dropped.
                    for (int c = 0; c < DtSet[0].Count && c < DtSet[j + minRow].Count; c++)
                        dataGridView.Rows[j + 1].Cells[c].Value = DtSet[j + minRow][c].ToString();

                    if (j == 29)
                        break;
                }

                // Row 0 must stay editable so the X/Y/Z choices can be changed.
                dataGridView.Rows[0].ReadOnly = false;

                progressBar.Value = 0;
                progressBar.Visible = false;
                Enabled = true;

                // deshabilitar funciones de la lista
                foreach (DataGridViewColumn Col in dataGridView.Columns)
                    Col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            catch (Exception ex)
            {
                dataGridView.Columns.Clear();
                dataGridView.Rows.Clear();

                progressBar.Visible = false;
                Enabled = true;
                Class.Error_Class.ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Runs on the worker thread and reads only non-.xlsx files, passing the first separator
        /// character and the configured point limit.
        /// </summary>
        private void CargarDataGridView_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                List<string>[] tempStringResult = new List<string>[0];

                // readFile
                if (System.IO.Path.GetExtension(address).ToLower() != ".xlsx")
                {
                    FileOperations.resultListStringAndBoolLargeQtyPoints tempListStringBool = FileOperations.readTXTfile(address, seperatorChar[0], Main.getConfiguration().TotalNumberOfPoints);
                    tempStringResult = tempListStringBool.result;

                    DtSet = new List<string>[0]; // clear
                    DtSet = tempStringResult;

                    // The toast is marshalled to Main with BeginInvoke because this code runs off
                    // the UI thread.
                    if (tempListStringBool.moreThanOneMillionPoints == true)
                        Main.BeginInvoke(new MethodInvoker(() => DevComponents.DotNetBar.ToastNotification.Show(Main, "The file is too large to import, some points will no be imported...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None)));
                }
            }
            catch (Exception ex) { Class.Error_Class.ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex); }
        }

        /// <summary>
        /// Each edit of the separator re-reads the chosen file and rebuilds the preview, but only
        /// while Use separator is checked.
        /// </summary>
        private void textBoxSeparator_TextChanged(object sender, EventArgs e)
        {
            try
            {
                seperatorChar = "\t";
                if (checkBoxUseSeparator.Checked == true && textBoxSeparator.Text != "")
                    seperatorChar = textBoxSeparator.Text;

                if (address != "" && checkBoxUseSeparator.Checked == true)
                {
                    // check if the file is in use
                    if (FileOperations.FileInUse(address))
                    {
                        DevComponents.DotNetBar.ToastNotification.Show(this, "The file is being used...", null, 5000, DevComponents.DotNetBar.eToastGlowColor.None);
                        return;
                    }

                    progressBar.Visible = true;
                    progressBar.Value = 50;
                    Enabled = false;
                    List<string>[] tempStringResult = new List<string>[0]; // create

                    if (System.IO.Path.GetExtension(address).ToLower() == ".xlsx")
                    {
                        Main.getProgressBarItem().Value = 50;

                        FileOperations fileOperation = new FileOperations();
                        tempStringResult = fileOperation.readXLSXfile(address);

                        DtSet = new List<string>[0]; // clear
                        DtSet = tempStringResult;
                        Main.getProgressBarItem().Value = 0;
                    }

                    CargarDataGridView.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                Class.Error_Class.ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                progressBar.Visible = false;
                progressBar.Value = 0;
                Enabled = true;
            }
        }
    }
}
