/*
 * Loads a tabular file of coordinates, lets the user mark which columns hold the collar and toe X,
 * Y and Z, and adds the resulting floating holes to the terrain reached through Main. Choosing a
 * file or changing the separator fills DtSet: .xlsx files are read on the UI thread, .str files go
 * through a modal Surpac dialog, and other files are read by the CargarDataGridView worker. That
 * worker's completion builds a grid whose first row holds combo boxes and whose following rows
 * preview up to 30 data rows. The import button starts ImportBackgroundWorker, which reads the
 * combo choices, validates them and builds FloatingHole objects into floatingList. Its completion
 * handler then either shows the message left in toastNotification or merges floatingList into the
 * terrain and closes the form.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Error_Class;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Controles.Import;
using WinFormsGraphicsDevice.Properties;
using Microsoft.Xna.Framework;

namespace WinFormsGraphicsDevice.Controles.ImportAndExport
{

    public class ImportFloating : Form
    {
        private readonly List<double> initialValues = new List<double>();
        /// <summary>
        /// Set to a tab unless "Use separator" is checked and the text box is non-empty; only its
        /// first character is passed to the text reader.
        /// </summary>
        private string seperatorChar = "";
        /// <summary>
        /// Path of the chosen file, set when a file is picked and read again whenever the separator
        /// text changes, so the same file can be reparsed.
        /// </summary>
        private string address;

        private BackgroundWorker CargarDataGridView;
        private BackgroundWorker ImportBackgroundWorker;
        /// <summary>
        /// Loaded rows, one list of cell strings per file row, so DtSet[i][j] is row i, column j;
        /// the import reads every row, not just the 30 previewed.
        /// </summary>
        public List<string>[] DtSet;
        public Main Main;
        public bool importingCharge = false;
        /// <summary>
        /// Written by the import worker when validation fails; a non-empty value tells the
        /// completion handler to show it and stop instead of merging and closing.
        /// </summary>
        private string toastNotification = "";
        private string mergeSelection = "";
        /// <summary>
        /// Holes built by the last import run; it is replaced by a new list only after the column
        /// choices pass validation.
        /// </summary>
        private List<FloatingHole> floatingList = new List<FloatingHole>();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList m_imageListTreeView;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.CheckBox checkBoxUseSeparator;
        private System.Windows.Forms.TextBox textBoxSeparator;
        private System.Windows.Forms.Timer timerForBackGrounDataGrid;
        private DevComponents.DotNetBar.ButtonX buttonImport;
        private DevComponents.DotNetBar.ButtonX buttonSelectFile;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.DataGridView dataGridView;

        /// <summary>
        /// Creates both workers: CargarDataGridView fills the grid after a file load,
        /// ImportBackgroundWorker builds the holes and is the only one whose progress is shown.
        /// </summary>
        public ImportFloating(Main Main)
        {
            this.Main = Main;
            this.InitializeComponent();

            this.CargarDataGridView = new BackgroundWorker();
            this.CargarDataGridView.WorkerReportsProgress = true;
            this.CargarDataGridView.DoWork += this.CargarDataGridView_DoWork;
            this.CargarDataGridView.RunWorkerCompleted += this.CargarDataGridView_RunWorkerCompleted;

            this.ImportBackgroundWorker = new BackgroundWorker();
            this.ImportBackgroundWorker.WorkerReportsProgress = true;
            this.ImportBackgroundWorker.WorkerSupportsCancellation = true;
            this.ImportBackgroundWorker.DoWork += this.ImportBackgroundWorker_DoWork;
            this.ImportBackgroundWorker.RunWorkerCompleted += this.ImportBackgroundWorker_RunWorkerCompleted;
            this.ImportBackgroundWorker.ProgressChanged += this.ImportBackgroundWorker_ProgressChanged;
        }

        /// <summary>
        /// Runs on the UI thread and copies the reported percentage into the bar; any exception
        /// from setting the value is discarded.
        /// </summary>
        private void ImportBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                this.progressBar.Value = e.ProgressPercentage;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs on the UI thread after the import worker returns, including its early returns;
        /// controls are restored first so the form is usable whichever branch follows.
        /// </summary>
        private void ImportBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                this.progressBar.Visible = false;
                this.progressBar.Value = 0;
                this.Enabled = true;
                this.buttonImport.Enabled = true;
                this.importingCharge = false;

                // On a validation message the form stays open with its choices intact, so the user
                // can correct the columns and import again.
                if (this.toastNotification != "")
                {
                    ToastNotification.Show(this.Main, this.toastNotification, null, 3000);
                    this.toastNotification = "";
                    return;
                }

                // A hole is skipped when its collar is within 0.1 of any collar already in the
                // terrain, e.g. an existing collar at (10,5,0) blocks a new one at (10.05,5,0) but
                // not one at (10.2,5,0); because each hole is added as it passes, near-duplicates
                // within the same import are also dropped.
                for (int i = 0; i < floatingList.Count; i++)
                {
                    if (this.Main.getTerrain().FloatingHoles.Count == 0)
                    {
                        this.Main.getTerrain().FloatingHoles.Add(floatingList[i]);
                    }
                    else
                    {
                        if (!this.Main.getTerrain().FloatingHoles.Any(x => Vector3.Distance(x.P1, floatingList[i].P1) < 0.1f))
                        {
                            this.Main.getTerrain().FloatingHoles.Add(floatingList[i]);
                        }
                    }
                }

                // The form closes only on this success path.
                this.Close();
            }
            catch (Exception ex)
            {
                // On failure the form is re-enabled but left open.
                this.Enabled = true;
            }
        }

        /// <summary>
        /// Runs on a worker thread: it finds the six chosen columns in grid row 0, rejects repeated
        /// or missing choices through toastNotification, then parses every DtSet row into a hole.
        /// </summary>
        private void ImportBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                this.mergeSelection = "";
                this.toastNotification = "";
                // -1 marks a coordinate whose column has not been chosen yet.
                int posX = -1;
                int posY = -1;
                int posZ = -1;
                int posToeX = -1;
                int posToeY = -1;
                int posToeZ = -1;


                //se busca la posicion de seleccion de las columnas
                for (int i = 0; i < this.dataGridView.Columns.Count; i++)
                {
                    // Row 0 holds the combo cells; a column left at "" matches no case and is
                    // ignored.
                    switch (this.dataGridView[i, 0].Value.ToString())
                    {
                        case "X":
                            posX = i;
                            break;

                        case "Y":
                            posY = i;
                            break;

                        case "Z":
                            posZ = i;
                            break;
                        case "X_TOE":
                            posToeX = i;
                            break;

                        case "Y_TOE":
                            posToeY = i;
                            break;

                        case "Z_TOE":
                            posToeZ = i;
                            break;
                    }
                }

                //se revisa que las opciones no una misma variable escogida muchas veces

                for (int i = 0; i < this.dataGridView.Columns.Count - 1; i++)
                {
                    for (int j = i + 1; j < this.dataGridView.Columns.Count; j++)
                    {
                        // Blank choices are excluded so several columns may stay unassigned, but
                        // the same non-empty label on two columns, e.g. "X" on columns 1 and 4,
                        // stops the import with a message.
                        if (this.dataGridView[i, 0].Value != null && this.dataGridView[j, 0].Value != null)
                        {
                            if (this.dataGridView[i, 0].Value.ToString() == this.dataGridView[j, 0].Value.ToString() && this.dataGridView[i, 0].Value.ToString() != "")
                            {
                                this.toastNotification = "You can't choose the same column more than 1 time...";
                                return;
                            }
                        }
                    }
                }

                //se comprueba que las posiciones de las variables X,Y,Z del collar y del toe no hallan quedado con un valor -1
                //eso significa que todos las variables fueron escogidas al menos una vez
                if (posX == -1 || posY == -1 || posZ == -1 || posToeX == -1 || posToeY == -1 || posToeZ == -1)
                {
                    // Returning here leaves floatingList untouched; the completion handler takes
                    // the message branch and never merges it.
                    this.toastNotification = "You must to choose all columns for collar and toe...";
                    return;
                }

                // A fresh list keeps holes from an earlier failed or repeated run from being
                // merged again.
                this.floatingList = new List<FloatingHole>();
                //comenzando el recorrido de la data inicial
                for (int i = 0; i < this.DtSet.Length; i++)
                {
                    // Percentage is the share of rows already processed, e.g. row 125 of 250
                    // reports 50; a row is silently skipped when any of its six cells fails to
                    // parse.
                    this.ImportBackgroundWorker.ReportProgress((int)(((double)i / this.DtSet.Length) * 100));

                    //se comprueba que los datos X,Y,Z sean tipo double(esten escritos correctamente)
                    if (NumberComaDotChoose.tryParse(this.DtSet[i][posX]) && NumberComaDotChoose.tryParse(this.DtSet[i][posY]) && NumberComaDotChoose.tryParse(this.DtSet[i][posZ]) && NumberComaDotChoose.tryParse(this.DtSet[i][posToeX]) && NumberComaDotChoose.tryParse(this.DtSet[i][posToeY]) && NumberComaDotChoose.tryParse(this.DtSet[i][posToeZ]))
                    {
                        //the coordinates are shifted by the initial coordinates of the project
                        Vector3 Collar = new Vector3((float)NumberComaDotChoose.DotComaSelection(this.DtSet[i][posX]) - (float)this.Main.getConfiguration().getInitialCoordinates()[0],
                                               (float)NumberComaDotChoose.DotComaSelection(this.DtSet[i][posY]) - (float)this.Main.getConfiguration().getInitialCoordinates()[1],
                                               (float)NumberComaDotChoose.DotComaSelection(this.DtSet[i][posZ]) - (float)this.Main.getConfiguration().getInitialCoordinates()[2]);
                        // The toe is shifted like the collar, subtracting the project's initial
                        // coordinates (a collar X of 500100 with initial X 500000 becomes 100);
                        // the hole is kept only if the collar-toe midpoint lies within 3000 units
                        // of the centre of the triangulation's original points.
                        Vector3 Toe = new Vector3((float)NumberComaDotChoose.DotComaSelection(this.DtSet[i][posToeX]) - (float)this.Main.getConfiguration().getInitialCoordinates()[0],
                                               (float)NumberComaDotChoose.DotComaSelection(this.DtSet[i][posToeY]) - (float)this.Main.getConfiguration().getInitialCoordinates()[1],
                                               (float)NumberComaDotChoose.DotComaSelection(this.DtSet[i][posToeZ]) - (float)this.Main.getConfiguration().getInitialCoordinates()[2]);

                        //verify that points would be import only that would be 3km zero of distance of the terrain
                        if (Vector3.Distance((Collar / 2) + (Toe / 2), Mathes.getCenterOfPoints(Main.getTriangulation().getOriginalPoints())) < 3000)
                            this.floatingList.Add(new FloatingHole(Main, Collar, Toe));

                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and toastNotification stays empty, so the completion handler
                // merges whatever floatingList holds.
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Runs on the UI thread after a file load; an empty DtSet or an empty first row clears the
        /// grid and re-enables the form without building a preview.
        /// </summary>
        private void CargarDataGridView_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (this.DtSet.Length == 0)
                {
                    this.dataGridView.Columns.Clear();
                    this.dataGridView.Rows.Clear();
                    this.progressBar.Visible = false;
                    this.Enabled = true;
                    return;
                }
                if (this.DtSet[0].Count == 0)
                {
                    this.dataGridView.Columns.Clear();
                    this.dataGridView.Rows.Clear();
                    this.progressBar.Visible = false;
                    this.Enabled = true;
                    return;
                }
                this.dataGridView.Columns.Clear();
                this.dataGridView.Rows.Clear();

                // EditOnEnter makes a combo cell start editing as soon as it gets focus.
                this.dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;

                //se agregan las columnas necesarias
                for (int i = 0; i < this.DtSet[0].Count; i++)
                {
                    // The column count comes from the first data row, producing headers Column0,
                    // Column1 and so on.
                    this.dataGridView.Columns.Add("Col" + i.ToString(), "Column" + i.ToString());
                }


                // Row 0 is reserved for the column-choice combo boxes; data rows start at index 1.
                this.dataGridView.Rows.Add(1);

                //se crean el comboBox y se agrega a la zona de seleccion del usuaio
                for (int i = 0; i < this.dataGridView.Columns.Count; i++)
                {
                    DataGridViewComboBoxCell comboBox = new DataGridViewComboBoxCell();
                    comboBox.Items.Add("");
                    comboBox.Items.Add("X");
                    comboBox.Items.Add("Y");
                    comboBox.Items.Add("Z");
                    comboBox.Items.Add("X_TOE");
                    comboBox.Items.Add("Y_TOE");
                    comboBox.Items.Add("Z_TOE");
                    // The empty first item is the default and means the column is not used.
                    comboBox.Value = comboBox.Items[0];

                    this.dataGridView[i, 0] = comboBox;
                }

                // The preview is capped at 30 rows; the import still walks every row of DtSet.
                if (this.DtSet.Length > 30)
                {//solo muestra 30 filas para no saturar la pantalla
                    this.dataGridView.Rows.Add(30);
                }
                else { this.dataGridView.Rows.Add(this.DtSet.Length); }

                //se agregar los datos leidos
                for (int i = 0; i < this.DtSet.Length; i++)
                {
                    for (int j = 0; j < this.DtSet[0].Count; j++)
                    {
                        // Grid row is offset by one for the combo row, so DtSet[0] lands in grid
                        // row 1; the break at i == 29 matches the 30 preview rows added above.
                        this.dataGridView.Rows[i + 1].Cells[j].Value = this.DtSet[i][j].ToString();
                    }
                    if (i == 29)
                    { break; }
                }


                // Row 0 is explicitly left editable so the combo choices can be changed.
                this.dataGridView.Rows[0].ReadOnly = false;
                this.progressBar.Value = 0;
                this.progressBar.Visible = false;
                this.Enabled = true;

                foreach (DataGridViewColumn column in this.dataGridView.Columns)
                {
                    // Sorting would move the combo row away from index 0, which the import worker
                    // reads as the selection row.
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
            catch (Exception ex)
            {
                // On failure the grid is emptied so no partial preview remains.
                this.dataGridView.Columns.Clear();
                this.dataGridView.Rows.Clear();
                this.progressBar.Visible = false;
                this.Enabled = true;
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Runs on a worker thread and only reads files whose extension is neither .xlsx nor .str,
        /// since those are already loaded on the UI thread before this worker starts.
        /// </summary>
        private void CargarDataGridView_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                List<string>[] dt = new List<string>[0];
                FileOperations.resultListStringAndBoolLargeQtyPoints resultList;

                var fileType = Path.GetExtension(this.address).ToLower();
                switch (fileType)
                {
                    case ".xlsx":
                    case ".str":
                        break;
                    default:
                        // Reads with the first separator character and the configured
                        // TotalNumberOfPoints as the row limit.
                        resultList = FileOperations.readTXTfile(this.address, this.seperatorChar[0], this.Main.getConfiguration().TotalNumberOfPoints);
                        dt = resultList.result;

                        this.DtSet = new List<string>[0];
                        this.DtSet = dt;

                        if (resultList.moreThanOneMillionPoints)
                        {
                            // The reader flags truncation; the message is posted through
                            // Main.BeginInvoke because this code is on a worker thread.
                            this.Main.BeginInvoke(new MethodInvoker(() => ToastNotification.Show(this.Main, "The file is too large to import, some points won't be imported...", null, 3000)));
                        }

                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Chooses the separator, asks for a file, loads .xlsx or .str data immediately and then
        /// starts CargarDataGridView to render DtSet.
        /// </summary>
        private void buttonSelectFile_Click(object sender, EventArgs e)
        {
            try
            {
                this.seperatorChar = "\t";
                if (this.checkBoxUseSeparator.Checked && this.textBoxSeparator.Text != "")
                {
                    this.seperatorChar = this.textBoxSeparator.Text;
                }


                OpenFileDialog ofd = new OpenFileDialog();
                ofd.FilterIndex = 0;
                if (ofd.ShowDialog(this) == DialogResult.OK)
                {
                    // A locked file is reported before the form is disabled, so nothing needs
                    // restoring on this path.
                    if (FileOperations.FileInUse(ofd.FileName))
                    {
                        ToastNotification.Show(this, "The file is being used...", null, 5000);
                        return;
                    }

                    this.progressBar.Visible = true;
                    this.progressBar.Value = 50;
                    // The form stays disabled until the grid-loading worker's completion handler
                    // re-enables it.
                    this.Enabled = false;
                    this.address = ofd.FileName;
                    List<string>[] dt = new List<string>[0];
                    var fileType = Path.GetExtension(this.address).ToLower();
                    switch (fileType)
                    {
                        case ".str":
                            // DtSet is emptied before the modal Surpac dialog, which receives this
                            // form; the grid then shows whatever DtSet holds when the dialog
                            // closes.
                            this.DtSet = new List<string>[0];
                            surpacImport surpacImp = new surpacImport(this.Main, this, this.address);
                            surpacImp.ShowDialog(this);
                            break;
                        case ".xlsx":
                            this.Main.getProgressBarItem().Value = 50;
                            FileOperations fileOps = new FileOperations();
                            dt = fileOps.readXLSXfile(this.address);
                            this.DtSet = new List<string>[0];
                            this.DtSet = dt;
                            this.Main.getProgressBarItem().Value = 0;
                            break;
                    }
                    // Started for every extension; for .xlsx and .str its DoWork reads nothing and
                    // its completion only renders DtSet.
                    this.CargarDataGridView.RunWorkerAsync();

                }

            }
            catch (Exception ex)
            {
                // Restores the bar and the form that may already have been disabled above.
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);

                this.progressBar.Visible = false;
                this.progressBar.Value = 0;
                this.Enabled = true;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Grows the form one pixel at a time until the import button's bottom sits at least 60
        /// pixels above the form height, e.g. a button at Y 722 with height 68 needs a height of at
        /// least 850.
        /// </summary>
        private void ImportFloating_Load(object sender, EventArgs e)
        {
            while (this.buttonImport.Location.Y + this.buttonImport.Size.Height > this.Size.Height - 60)
            {
                this.Size = new Size(this.Size.Width, this.Size.Height + 1);
            }


            // Anchors are set only after the loop: a bottom-anchored button would move with each
            // growth step and the loop condition would never change.
            this.dataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.progressBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.checkBoxUseSeparator.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.textBoxSeparator.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonSelectFile.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonImport.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            // Opens the file dialog as soon as the form loads.
            this.buttonSelectFile.PerformClick();
        }

        /// <summary>
        /// Unchecking clears a non-empty separator, which fires textBoxSeparator_TextChanged and
        /// reloads the file with a tab.
        /// </summary>
        private void checkBoxUseSeparator_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.textBoxSeparator.Enabled = this.checkBoxUseSeparator.Checked;

                if (!this.checkBoxUseSeparator.Checked)
                {
                    this.textBoxSeparator.Text = "";
                }
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Checks the column choices, then starts the import worker, which does the full validation
        /// and parsing.
        /// </summary>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.dataGridView.Rows.Count == 0)
                {
                    return;
                }

                //se verifica que no pongan las mismas opciones de exportacion en mas de una var
                for (int i = 0; i < this.dataGridView.Columns.Count - 1; i++)
                {
                    for (int j = i + 1; j < this.dataGridView.Columns.Count; j++)
                    {
                        if (this.dataGridView[i, 0].ToString() == this.dataGridView[j, 0].ToString())
                        {
                            if (this.dataGridView[i, 0].ToString() != " ")
                            {
                                ToastNotification.Show(this.Main, "You can't to choose the same columns two or more times...", null, 3000);
                                return;
                            }
                        }
                    }
                }

                // The bar is reset here and driven by the worker's progress reports.
                this.progressBar.Visible = true;
                this.progressBar.Value = 0;

                // Disabled until the import completion handler re-enables it, preventing a second
                // start while the worker is busy.
                this.buttonImport.Enabled = false;
                // Floating-hole display is switched on before the worker runs, even when the
                // import later stops on a validation message.
                this.Main.getConfiguration().ShowFloatingHoles = true;
                this.ImportBackgroundWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Recomputes the separator and reloads the current file with it, following the same load
        /// path as choosing a file.
        /// </summary>
        private void textBoxSeparator_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.seperatorChar = "\t";
                if (this.checkBoxUseSeparator.Checked && this.textBoxSeparator.Text != "")
                {
                    this.seperatorChar = this.textBoxSeparator.Text;
                }

                // The lock check runs before the form is disabled, so returning here leaves the
                // form usable.
                if (FileOperations.FileInUse(this.address))
                {
                    ToastNotification.Show(this, "The file is being used...", null, 5000);
                    return;
                }

                this.progressBar.Visible = true;
                this.progressBar.Value = 50;
                this.Enabled = false;


                List<string>[] dt = new List<string>[0];
                var fileType = Path.GetExtension(this.address).ToLower();
                switch (fileType)
                {
                    case ".str":
                        this.DtSet = new List<string>[0];
                        var surpacImport = new surpacImport(this.Main, this, this.address);
                        surpacImport.ShowDialog(this);
                        break;
                    case ".xlsx":
                        this.Main.getProgressBarItem().Value = 50;
                        FileOperations fileOps = new FileOperations();
                        dt = fileOps.readXLSXfile(this.address);
                        this.DtSet = new List<string>[0];
                        this.DtSet = dt;
                        this.Main.getProgressBarItem().Value = 0;
                        break;
                }
                // Started for every extension, as in the file-selection handler, so the preview
                // always reflects the new DtSet.
                this.CargarDataGridView.RunWorkerAsync();

            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
                this.progressBar.Visible = false;
                this.progressBar.Value = 0;
                this.Enabled = true;
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns the image list and timer, before the base
        /// form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the separator box accepts one character, users cannot add or delete
        /// grid rows so row 0 keeps its combo boxes, and the close button is the form's
        /// CancelButton, so Escape closes the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_imageListTreeView = new System.Windows.Forms.ImageList(this.components);
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.checkBoxUseSeparator = new System.Windows.Forms.CheckBox();
            this.textBoxSeparator = new System.Windows.Forms.TextBox();
            this.timerForBackGrounDataGrid = new System.Windows.Forms.Timer(this.components);
            this.buttonImport = new DevComponents.DotNetBar.ButtonX();
            this.buttonSelectFile = new DevComponents.DotNetBar.ButtonX();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.button1 = new System.Windows.Forms.Button();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // m_imageListTreeView
            // 
            this.m_imageListTreeView.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.m_imageListTreeView.ImageSize = new System.Drawing.Size(16, 16);
            this.m_imageListTreeView.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // progressBar
            // 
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
            // buttonImport
            // 
            this.buttonImport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonImport.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonImport.Location = new System.Drawing.Point(952, 722);
            this.buttonImport.Margin = new System.Windows.Forms.Padding(6);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(79, 68);
            this.buttonImport.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.superTooltip1.SetSuperTooltip(this.buttonImport, new DevComponents.DotNetBar.SuperTooltipInfo("Import the coordinates", "", "Click here in order to import the coordinates and create a map.", global::WinFormsGraphicsDevice.Properties.Resources.Import, global::WinFormsGraphicsDevice.Properties.Resources.logo_horozintal_fullcolo, DevComponents.DotNetBar.eTooltipColor.Gray));
            this.buttonImport.Symbol = "\uF01A";
            this.buttonImport.SymbolColor = System.Drawing.Color.FromArgb(192, 64, 0);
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
            this.buttonSelectFile.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.superTooltip1.SetSuperTooltip(this.buttonSelectFile, new DevComponents.DotNetBar.SuperTooltipInfo("Open File", "", "Select a file in order to import the XYZ coordinates", global::WinFormsGraphicsDevice.Properties.Resources.openFile, null, DevComponents.DotNetBar.eTooltipColor.Gray));
            this.buttonSelectFile.Symbol = "\uF07C";
            this.buttonSelectFile.SymbolColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.buttonSelectFile.SymbolSize = 25F;
            this.buttonSelectFile.TabIndex = 0;
            this.buttonSelectFile.Click += new System.EventHandler(this.buttonSelectFile_Click);
            // 
            // superTooltip1
            // 
            this.superTooltip1.DefaultTooltipSettings = new DevComponents.DotNetBar.SuperTooltipInfo("", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Gray);
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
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
            // ImportFloating
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.button1;
            this.ClientSize = new System.Drawing.Size(1052, 812);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.textBoxSeparator);
            this.Controls.Add(this.checkBoxUseSeparator);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.buttonSelectFile);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "ImportFloating";
            this.Text = "Import Data";
            this.Load += new System.EventHandler(this.ImportFloating_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
