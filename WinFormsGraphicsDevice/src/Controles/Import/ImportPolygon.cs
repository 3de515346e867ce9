/*
 * Loads a coordinate file into rows of strings (`DtSet`) and previews up to 30 of them in a grid
 * whose first row holds an X/Y selector per column. It then turns the chosen columns of every row
 * into flat points, offset by the configured initial coordinates, and places them on the terrain.
 * On load the form presses its own file button. That handler reads .xlsx files directly, opens a
 * separate dialog for .str files, and starts `CargarDataGridView`, which parses other extensions
 * as delimited text; that worker's completion handler builds the grid. The import button checks
 * the selectors and starts `ImportBackgroundWorker`. Its completion handler reports points not
 * found on the terrain, adds arrows for the found ones and closes the form. The workers pass user
 * messages back through `toastNotification`, because only the completion handler shows them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Error_Class;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework;

namespace WinFormsGraphicsDevice.Controles.Import
{
    public partial class ImportPolygon : Form
    {
        /// <summary>
        /// Worker that parses delimited text into `DtSet`; its completion handler, which runs for
        /// every file type, rebuilds the preview grid.
        /// </summary>
        private BackgroundWorker CargarDataGridView;
        private BackgroundWorker ImportBackgroundWorker;
        /// <summary>
        /// One list of field strings per file line, shared by the loader and the import worker; the
        /// import reads every row, not just the 30 shown.
        /// </summary>
        public List<string>[] DtSet;

        /// <summary>
        /// Points built by the last import, with Z = 0 and X/Y relative to the configured initial
        /// coordinates.
        /// </summary>
        List<Vector3> MyPoints;
        // variable to store the Address
        string address;
        public Main Main;
        /// <summary>
        /// Only its first character is used as the delimiter when reading text files.
        /// </summary>
        string seperatorChar = "";
        List<Double> initialValues = new List<double>();
        /// <summary>
        /// Set on the worker thread and shown, then cleared, by the completion handler; a non-empty
        /// value also stops the import before any points are placed.
        /// </summary>
        string toastNotification = "";

        /// <summary>
        /// One entry is appended for each accepted point, right after that point is added to
        /// `MyPoints`.
        /// </summary>
        List<Class.TerrainClass.FindAltitud.boolPlusPosition> resultsBoolPlusPosition = new List<Class.TerrainClass.FindAltitud.boolPlusPosition>();

        /// <summary>
        /// Public and checked on every pass of the completion loop, so clearing it stops further
        /// problem dialogs for the remaining points.
        /// </summary>
        public Boolean messageBoreholeOut = true;
        public ImportPolygon(Main Main)
        {
            // Llamada necesaria para el diseñador.
            this.Main = Main;
            // `Main` is stored before the designer runs so later handlers can reach it.
            InitializeComponent();


            // No `ProgressChanged` handler is attached here; while it loads, the bar stays at the
            // fixed value set by the click handler.
            this.CargarDataGridView = new BackgroundWorker();
            this.CargarDataGridView.WorkerReportsProgress = true;
            this.CargarDataGridView.DoWork += new DoWorkEventHandler(CargarDataGridView_DoWork);
            this.CargarDataGridView.RunWorkerCompleted += new RunWorkerCompletedEventHandler(CargarDataGridView_RunWorkerCompleted);

            this.ImportBackgroundWorker = new BackgroundWorker();
            this.ImportBackgroundWorker.WorkerReportsProgress = true;
            this.ImportBackgroundWorker.WorkerSupportsCancellation = true;
            this.ImportBackgroundWorker.DoWork += ImportBackgroundWorker_DoWork;
            this.ImportBackgroundWorker.RunWorkerCompleted += ImportBackgroundWorker_RunWorkerCompleted;
            this.ImportBackgroundWorker.ProgressChanged += ImportBackgroundWorker_ProgressChanged;
        }

        private void ImportBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // Raised on the UI thread, so the control can be touched directly; values are 0 to
                // 99 from the import loop.
                progressBar.Value = e.ProgressPercentage;
            }
            catch (Exception err)
            {
                ErrorManagement.receiveNewError(MethodInfo.GetCurrentMethod(), err);
            }
        }

        private void ImportBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                this.progressBar.Visible = false;
                this.progressBar.Value = 0;
                this.Enabled = true;
                this.buttonImport.Enabled = true;

                // A pending message means the import found no X/Y choice or too few points; the
                // form stays open so the user can fix the selectors.
                if (toastNotification != "")
                {
                    DevComponents.DotNetBar.ToastNotification.Show(Main, toastNotification, null, 3000, DevComponents.DotNetBar.eToastGlowColor.Red);
                    toastNotification = "";
                    return;
                }

                // An empty point list leaves the form open and the terrain status unchanged.
                if (MyPoints.Count == 0)
                {
                    return;
                }

                this.Main.getConfiguration().setStatusTerrain(Class.General_Class.Configuration.StatusTerrain.SelectBorehole);
                this.messageBoreholeOut = true;
                for (int i = 0; i < resultsBoolPlusPosition.Count; i++)
                {
                    if (this.messageBoreholeOut)
                    {
                        if (!resultsBoolPlusPosition[i].founded)
                        {
                            // The index passed is 1-based, so the first unfound point is reported
                            // as 1.
                            MessageBoreholeProblem messageBoreholeProblem = new MessageBoreholeProblem(null, this, (i + 1), resultsBoolPlusPosition[i].position, "point");
                            messageBoreholeProblem.TopMost = true;
                            messageBoreholeProblem.ShowDialog(this);
                        }
                    }

                    if (resultsBoolPlusPosition[i].founded)
                    {
                        // Only points located on the terrain get an arrow; unfound ones are only
                        // reported.
                        WinFormsGraphicsDevice.Class.Mouse_Class.MouseEventsLeftButtonUp.addArrows(this.Main.getXNA(), resultsBoolPlusPosition[i], resultsBoolPlusPosition[i].position);
                    }
                    
                }

                this.messageBoreholeOut = true;
                // Runs after all problem dialogs have closed, since each dialog is modal.
                this.Main.clickInAddPatternButton();
                this.Close();
            }
            catch (Exception err)
            {
                this.Enabled = true;
                ErrorManagement.receiveNewError(MethodInfo.GetCurrentMethod(), err);
            }
        }

        private void ImportBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                int indexColumnX = -1;
                int indexColumnY = -1;

                for (int i = 0; i < this.dataGridView.Columns.Count; i++)
                {
                    // Row 0 holds the combo-box selectors, so the column indices come from its
                    // values rather than from the data.
                    switch (this.dataGridView[i, 0].Value.ToString())
                    {
                        case "X":
                            indexColumnX = i;
                            break;
                        case "Y":
                            indexColumnY = i;
                            break;
                    }
                }

                // Both columns are required; a message is left for the completion handler instead
                // of throwing.
                if (indexColumnX == -1 || indexColumnY == -1)
                {
                    toastNotification = "You must to choose X and Y columns...";
                    return;
                }

                MyPoints = new List<Vector3>();
                for (int i = 0; i < DtSet.Length; i++)
                {
                    // Progress is the share of rows already visited: row 50 of 200 reports 25.
                    ImportBackgroundWorker.ReportProgress((int)((i / (double)DtSet.Length) * 100));

                    // Rows whose X or Y text does not parse are skipped, so a non-numeric header
                    // line in `DtSet[0]` is dropped here.
                    if (NumberComaDotChoose.tryParse(DtSet[i][indexColumnX]) && NumberComaDotChoose.tryParse(DtSet[i][indexColumnY]))
                    {

                        MyPoints.Add(new Vector3
                        {
                            X = (float)(NumberComaDotChoose.DotComaSelection(DtSet[i][indexColumnX])
                                            - this.Main.getConfiguration().getInitialCoordinates()[0]),
                            Y = (float)(NumberComaDotChoose.DotComaSelection(DtSet[i][indexColumnY])
                                          - this.Main.getConfiguration().getInitialCoordinates()[1]),
                            Z = 0
                        });

                        // Each point is looked up on the terrain as soon as it is built, so
                        // lookups scale with the number of accepted rows.
                        resultsBoolPlusPosition.Add(Class.TerrainClass.FindAltitud.GetXyzPosition(this.Main, MyPoints.Last()));
                    }

                    // The check runs after adding, so at most 10001 points are kept.
                    if (MyPoints.Count > 10000)
                    {
                        break;
                    }
                }

                // Fewer than 3 parsed points blocks placement; the points gathered so far are
                // still kept in `MyPoints`.
                if (MyPoints.Count < 3)
                {
                    toastNotification = "Minimum of 3 points...";
                } 
            }
            catch (Exception err)
            {
                ErrorManagement.receiveNewError(MethodInfo.GetCurrentMethod(), err);
            }
        }

        private void CargarDataGridView_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // An empty file or an empty first line clears the grid and re-enables the form
                // instead of building zero columns.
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

                this.dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;

                /// add Columns in dataGridView
                for (int i = 0; i < this.DtSet[0].Count; i++)
                {
                    // The column count comes from the first line only; a later line with fewer
                    // fields throws, and the catch then clears the grid.
                    this.dataGridView.Columns.Add("Col" + i.ToString(), "Column" + i.ToString());
                }

                /// Add the combo box with the request paramameters
                this.dataGridView.Rows.Add(1);
                // Acts as the row offset: 1 when the first file line is used as headers, so data
                // starts at `DtSet[1]`.
                int countOfFirstForeach = 0;

                //Assing column names, if they exists
                if (this.checkBoxHeadersName.Checked)
                {
                    countOfFirstForeach = 1;
                    this.dataGridView.RowHeadersVisible = true;
                }
                else
                {
                    this.dataGridView.RowHeadersVisible = false;
                }


                //Añadimos un ComboBox en cada celda de la primera fila con las posibles opciones existentes en el import
                for (int i = 0; i < dataGridView.Columns.Count; i++)
                {

                    DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();

                    // The blank item is the default and means "not used"; the import handler
                    // ignores blanks when it checks for duplicates.
                    cell.Items.Add(" ");
                    cell.Items.Add("X");
                    cell.Items.Add("Y");

                    cell.Value = cell.Items[0];
                    this.dataGridView[i, 0] = cell;

                    if (countOfFirstForeach == 1)
                    {
                        this.dataGridView.Columns[i].HeaderText = this.DtSet[0][i].ToString();
                    }
                    
                }

                // Preview size: with 100 lines, 30 rows are added; with 10 lines and headers on, 9
                // rows are added.
                if (this.DtSet.Length > 30)
                {
                    this.dataGridView.Rows.Add(30);
                }
                else
                {
                    this.dataGridView.Rows.Add(this.DtSet.Length - countOfFirstForeach);
                }

                for (int i = 0; i < this.DtSet.Length - countOfFirstForeach; i++)
                {
                    
                    for (int x = 0; x < this.DtSet[0].Count; x++)
                    {
                        // Grid row `i + 1` is used because grid row 0 holds the selectors.
                        this.dataGridView.Rows[i + 1].Cells[x].Value = this.DtSet[i + countOfFirstForeach][x].ToString();
                    }

                    // Stops after 30 data rows to match the rows added above.
                    if (i == 29)
                    {
                        break;
                    }
                }

                this.dataGridView.Rows[0].ReadOnly = false;
                this.progressBar.Value = 0;
                this.progressBar.Visible = false;
                this.Enabled = true;

                foreach (DataGridViewColumn column in this.dataGridView.Columns)
                {
                    // Sorting is disabled so the selector row cannot be moved away from index 0,
                    // where the import reads it.
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                }

            }
            catch (Exception err)
            {
                this.dataGridView.Columns.Clear();
                this.dataGridView.Rows.Clear();

                this.progressBar.Visible = false;
                this.Enabled = true;
                ErrorManagement.receiveNewError(MethodInfo.GetCurrentMethod(), err);
            }
        }

        private void CargarDataGridView_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                List<string>[] _DtSet = new List<string>[0];
                FileOperations.resultListStringAndBoolLargeQtyPoints resultList;

                // The .xlsx and .str files were already handled on the UI thread before this
                // worker started, so only other extensions are parsed here.
                switch (Path.GetExtension(address).ToLower())
                {
                    case ".xlsx":
                        break;
                    case ".str":
                        break;
                    default:
                        // Reads the file with the chosen delimiter, capped by the configured total
                        // point count.
                        resultList = FileOperations.readTXTfile(address, this.seperatorChar[0], this.Main.getConfiguration().TotalNumberOfPoints);
                        _DtSet = resultList.result;
                        DtSet = new List<string>[0];
                        DtSet = _DtSet;

                        if (resultList.moreThanOneMillionPoints)
                        {
                            // This worker has no UI access, so the warning is posted to the main
                            // form's thread with `BeginInvoke`.
                            this.Main.BeginInvoke(new Action(() => DevComponents.DotNetBar.ToastNotification.Show(this.Main, "The file is too large to import, some points will no be imported...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Red)));
                        }
                        break;
                }

            }
            catch (Exception err)
            {
                ErrorManagement.receiveNewError(MethodInfo.GetCurrentMethod(), err);
            }
        }

        private void buttonSelectFile_Click(object sender, EventArgs e)
        {
            try
            {
                // Tab is the default delimiter; the text box overrides it only when the box is
                // checked and not empty.
                this.seperatorChar = "\t";
                if (checkBoxUseSeparator.Checked && textBoxSeparator.Text != "")
                {
                    this.seperatorChar = this.textBoxSeparator.Text;
                }

                // Addin a file 
                OpenFileDialog Openfile = new OpenFileDialog();
                Openfile.FilterIndex = 0;

                if (Openfile.ShowDialog(this) == DialogResult.OK)
                {
                    if (FileOperations.FileInUse(Openfile.FileName))
                    {
                        // A locked file aborts before the form is disabled, so no UI state needs
                        // restoring.
                        DevComponents.DotNetBar.ToastNotification.Show(this, "The file is being used...", null, 5000, DevComponents.DotNetBar.eToastGlowColor.Red);
                        return;
                    }

                    this.progressBar.Visible = true;
                    this.progressBar.Value = 50;
                    // The form stays disabled until the loader's completion handler or the catch
                    // below re-enables it.
                    this.Enabled = false;

                    address = Openfile.FileName;
                    List<string>[] _DtSet = new List<string>[0];

                    switch (Path.GetExtension(address).ToLower())
                    {
                        case ".xlsx":
                            this.Main.getProgressBarItem().Value = 50;
                            FileOperations fileOperations = new FileOperations();
                            _DtSet = fileOperations.readXLSXfile(address);
                            this.DtSet = new List<string>[0];
                            this.DtSet = _DtSet;
                            this.Main.getProgressBarItem().Value = 0;
                            break;
                        case ".str":
                            this.DtSet = new List<string>[0];
                            // `DtSet` is emptied first; if nothing refills it, the grid is cleared
                            // when the loader finishes.
                            surpacImport surpacImportForm = new surpacImport(this.Main, this, null, Openfile.FileName);
                            surpacImportForm.ShowDialog(this);
                            break;
                        default:
                            break;
                    }

                    // Runs for every extension, because the completion handler is the only place
                    // that builds the grid and re-enables the form.
                    CargarDataGridView.RunWorkerAsync();
                }

            }
            catch (Exception err)
            {
                ErrorManagement.receiveNewError(MethodInfo.GetCurrentMethod(), err);
                this.progressBar.Visible = false;
                this.progressBar.Value = 0;
                this.Enabled = true;
            }
        }

        private void checkBoxUseSeparator_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Unchecking also clears the text, so an old delimiter is not picked up later.
                this.textBoxSeparator.Enabled = checkBoxUseSeparator.Checked;
                if (!checkBoxUseSeparator.Checked)
                {
                    this.textBoxSeparator.Text = "";
                }
            }
            catch (Exception err)
            {
                ErrorManagement.receiveNewError(MethodInfo.GetCurrentMethod(), err);
            }
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            try
            {
                // No rows means no file has been previewed yet.
                if (this.dataGridView.Rows.Count == 0)
                {
                    return;
                }

                // Compares each pair of selector cells once; two columns both marked X, for
                // example, cancel the import.
                for (int i = 0; i< this.dataGridView.Columns.Count-1 ; i++)
                {
                    for (int j = i+1; j < this.dataGridView.Columns.Count; j++)
                    {
                        if ((Convert.ToString(this.dataGridView[i,0].Value) == Convert.ToString(this.dataGridView[j,0].Value)) 
                            && (Convert.ToString(this.dataGridView[i,0].Value) != " "))
                        {
                            DevComponents.DotNetBar.ToastNotification.Show(this.Main, "You can't to choose the same columns two or more times...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Red);
                            return;
                        }
                    }
                }


                this.progressBar.Visible = true;
                this.progressBar.Value = 0;

                // Only the import button is disabled; the completion handler enables it again.
                this.buttonImport.Enabled = false;
                ImportBackgroundWorker.RunWorkerAsync();
                

            }
            catch (Exception err)
            {
                ErrorManagement.receiveNewError(MethodInfo.GetCurrentMethod(), err);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ImportPolygon_Load(object sender, EventArgs e)
        {
            // Opens the file dialog as soon as the form loads.
            this.buttonSelectFile.PerformClick();
        }
    }
}
