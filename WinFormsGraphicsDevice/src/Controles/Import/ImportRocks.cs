/*
 * Lets the user pick a delimited text, CSV or XLSX file, previews its rows in a grid, and imports
 * each valid row as a RockProperties record into the database. The grid's first row holds one
 * combo box per column, where the user maps file columns to rock fields. Choosing a file, or
 * changing the separator, sets address and seperatorChar, reads XLSX files at once into DtSet,
 * then starts CargarDataGridView: its DoWork reads other file types into DtSet and its completion
 * builds the preview. The import button checks the mapping and starts ImportBackgroundWorker,
 * whose DoWork turns DtSet rows into rockProperties and reports failure through toastNotification.
 * Its completion then renames clashing names, inserts the rows and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using DevComponents.DotNetBar;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Error_Class;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.TerrainClass;
namespace WinFormsGraphicsDevice.Controles.Import
{
    public partial class ImportRocks : Form
    {
        /// <summary>
        /// Only the first character is passed to the text reader. Each load resets it to tab, then
        /// a typed character or a .csv extension (comma) replaces it.
        /// </summary>
        string seperatorChar = "";
        /// <summary>
        /// Path the loaders read. It is set just before CargarDataGridView starts, because that
        /// worker's DoWork reads it on the worker thread.
        /// </summary>
        string address;
        /// <summary>
        /// Failure message from the import DoWork. Empty means no failure; the import completion
        /// shows a non-empty value and then clears it.
        /// </summary>
        string toastNotification = "";
        /// <summary>
        /// Last file chosen in the dialog, kept so that a later separator change can reload the
        /// same file. It stays empty until a file is chosen.
        /// </summary>
        string addresUsed = "";
        /// <summary>
        /// Loads the preview. DoWork reads non-XLSX files and the completion fills the grid on the
        /// UI thread.
        /// </summary>
        BackgroundWorker CargarDataGridView;
        /// <summary>
        /// Parses the mapped rows on a worker thread. It reports progress to progressBar through
        /// ImportBackgroundWorker_ProgressChanged.
        /// </summary>
        BackgroundWorker ImportBackgroundWorker;
        /// <summary>
        /// One entry per file row, each a list of cell strings. The cell count of row 0 decides how
        /// many grid columns the preview creates.
        /// </summary>
        private List<String>[] DtSet;
        /// <summary>
        /// Rows accepted by the last import pass. They are renamed and inserted by the import
        /// completion.
        /// </summary>
        List<RockProperties> rockProperties = new List<RockProperties>();
        /// <summary>
        /// Owning form, used for its progress bar item, configuration, toasts, database access and
        /// rock property grid refresh.
        /// </summary>
        public Main Main;
        /// <summary>
        /// Both workers are created and wired here. Only the import worker has a ProgressChanged
        /// handler and supports cancellation.
        /// </summary>
        public ImportRocks(Main Main)
        {
            this.Main = Main;
            InitializeComponent();
            this.CargarDataGridView = new BackgroundWorker();
            this.CargarDataGridView.WorkerReportsProgress = true;
            this.CargarDataGridView.DoWork += new DoWorkEventHandler(CargarDataGridView_DoWork);
            this.CargarDataGridView.RunWorkerCompleted += new RunWorkerCompletedEventHandler(CargarDataGridView_RunWorkerCompleted);
            this.ImportBackgroundWorker = new BackgroundWorker();
            this.ImportBackgroundWorker.WorkerReportsProgress = true;
            this.ImportBackgroundWorker.WorkerSupportsCancellation = true;
            this.ImportBackgroundWorker.DoWork += new DoWorkEventHandler(ImportBackgroundWorker_DoWork);
            this.ImportBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ImportBackgroundWorker_RunWorkerCompleted);
            this.ImportBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(ImportBackgroundWorker_ProgressChanged);
        }

        /// <summary>
        /// Grows the form until checkBoxUseSeparator counts as really visible, for example when a
        /// large font scale pushes the bottom row off screen, and then opens the file dialog.
        /// </summary>
        private void ImportRocks_Load(object sender, EventArgs e)
        {
            // Anchors are saved in Controls order and restored by the same index. This way,
            // growing the form does not stretch anchored children while it is measured.
            List<Object> anchors = new List<Object>();
            for (int i = 0; i < this.Controls.Count; i++)
            {
                anchors.Add(this.Controls[i].Anchor);
                this.Controls[i].Anchor = AnchorStyles.None;
            }
            bool resize = false;
            // Height grows one pixel per pass, so the loop ends at the first height where
            // ChildReallyVisible reports the checkbox as visible.
            while (!WinFormsGraphicsDevice.Class.General_Class.generalFunctions.ChildReallyVisible(checkBoxUseSeparator, this))
            {
                resize = true;
                this.Size = new Size(this.Size.Width, this.Size.Height + 1);
            }
            if (resize)
            {
                // Adds a margin of two checkbox heights once any growth was needed. With the
                // designer height of 29 this is 58 pixels.
                this.Size = new Size(this.Size.Width, this.Size.Height + 2 * checkBoxUseSeparator.Size.Height);
            }
            for (int i = 0; i < this.Controls.Count; i++)
            {
                this.Controls[i].Anchor = (AnchorStyles)anchors[i];
            }
            // Opens the file dialog as soon as the form loads, so the user starts by choosing a
            // file.
            buttonSelectFile.PerformClick();
        }

        /// <summary>
        /// Reloads the last chosen file with the new separator, but only when a file has been
        /// chosen and Use separator is checked. Otherwise it only resets seperatorChar.
        /// </summary>
        private void textBoxSeparator_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Tab is the default. An empty text box keeps tab even while the checkbox is
                // checked.
                seperatorChar = "\t";
                if (checkBoxUseSeparator.Checked && textBoxSeparator.Text != "")
                {
                    this.seperatorChar = textBoxSeparator.Text;
                }
                if (this.addresUsed != "" && checkBoxUseSeparator.Checked)
                {
                    if (WinFormsGraphicsDevice.Class.General_Class.FileOperations.FileInUse(addresUsed))
                    {
                        DevComponents.DotNetBar.ToastNotification.Show(this, "The file is being used...", null, 5000,
                                                               DevComponents.DotNetBar.eToastGlowColor.Blue);
                        return;
                    }
                    // A .csv extension forces a comma, whatever character was typed.
                    if (Path.GetExtension(addresUsed).ToLower() == ".csv")
                    {
                        this.seperatorChar = ",";
                    }
                    progressBar.Visible = true;
                    progressBar.Value = 50;
                    // The whole form stays disabled until CargarDataGridView_RunWorkerCompleted or
                    // the catch below enables it again.
                    this.Enabled = false;
                    address = addresUsed;
                    List<String>[] result = new List<String>[0];
                    // XLSX files are read here on the UI thread. CargarDataGridView_DoWork skips
                    // them, so DtSet must already hold the rows before the worker starts.
                    if (Path.GetExtension(address).ToLower() == ".xlsx")
                    {
                        this.Main.getProgressBarItem().Value = 50;
                        WinFormsGraphicsDevice.Class.General_Class.FileOperations FileOperations = new WinFormsGraphicsDevice.Class.General_Class.FileOperations();
                        result = FileOperations.readXLSXfile(address);
                        this.DtSet = new List<String>[0];
                        this.DtSet = result;
                        this.Main.getProgressBarItem().Value = 0;
                    }
                    this.CargarDataGridView.RunWorkerAsync();
                }
                
            }
            catch(Exception ex)
            {
                // The loader's completion does not run when this method fails, so the form is
                // enabled here instead.
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
                this.progressBar.Visible = false;
                this.progressBar.Value = 0;
                this.Enabled = true;
            }
            
    }

        /// <summary>
        /// The designer also sets this button as CancelButton, so pressing Esc closes the form too.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Row 0 of the grid is the mapping row. Every pair of columns is compared, and two columns
        /// mapped to the same field stop the import. For example, columns 0 and 2 both set to NAME
        /// show the toast. Columns left at " " may repeat.
        /// </summary>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            try
            {
                // No rows means no file has been previewed yet.
                if (this.dataGridView.Rows.Count == 0)
                {
                    return;
                }
                for (int i = 0; i < this.dataGridView.Columns.Count - 1; i++)
                {
                    for (int j = i + 1; j < this.dataGridView.Columns.Count; j++)
                    {

                        if (Convert.ToString(this.dataGridView[i, 0].Value) == Convert.ToString(this.dataGridView[j, 0].Value) && Convert.ToString(this.dataGridView[i, 0].Value) != " ")
                        {
                            DevComponents.DotNetBar.ToastNotification.Show(this, "You can't to choose the same columns two or more times...", null, 3000,
                                                                DevComponents.DotNetBar.eToastGlowColor.Blue);
                            return;
                        }
                    }
                }
                progressBar.Visible = true;
                progressBar.Value = 0;
                // Only this button is disabled. The import completion enables it again on failure;
                // on success it closes the form.
                this.buttonImport.Enabled = false;
                this.ImportBackgroundWorker.RunWorkerAsync();
                
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);

            }

        }

        /// <summary>
        /// Links the separator text box to the checkbox.
        /// </summary>
        private void checkBoxUseSeparator_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
            this.textBoxSeparator.Enabled = checkBoxUseSeparator.Checked;
            if (!checkBoxUseSeparator.Checked)
            {
                // Clearing the text fires textBoxSeparator_TextChanged. Since the box is now
                // unchecked, that handler only resets seperatorChar to tab and does not reload.
                this.textBoxSeparator.Text = "";
            }
            }
            catch(Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }

    }

        /// <summary>
        /// Lets the user choose a file and starts loading it for preview. The separator is worked
        /// out the same way as in textBoxSeparator_TextChanged.
        /// </summary>
        private void buttonSelectFile_Click(object sender, EventArgs e)
        {
            try
            {
                seperatorChar = "\t";
                if (checkBoxUseSeparator.Checked && textBoxSeparator.Text != "")
                {
                    this.seperatorChar = textBoxSeparator.Text;
                }

                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.FilterIndex = 0;
                // Cancelling the dialog leaves the current preview and all fields unchanged.
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Stored before the in-use check, so a later separator change retries this
                    // same file.
                    addresUsed = openFileDialog.FileName;
                    if (WinFormsGraphicsDevice.Class.General_Class.FileOperations.FileInUse(openFileDialog.FileName))
                    {
                        DevComponents.DotNetBar.ToastNotification.Show(this, "The file is being used...", null, 5000,
                                                               DevComponents.DotNetBar.eToastGlowColor.Blue);
                        return;
                    }
                    if (Path.GetExtension(openFileDialog.FileName).ToLower() == ".csv")
                    {
                        this.seperatorChar = ",";
                    }
                    progressBar.Visible = true;
                    progressBar.Value = 50;
                    // Enabled again by CargarDataGridView_RunWorkerCompleted, or by the catch
                    // below.
                    this.Enabled = false;
                    this.address = openFileDialog.FileName;
                    List<String>[] result = new List<String>[0];
                    if (Path.GetExtension(this.address).ToLower() == ".xlsx")
                    {
                        this.Main.getProgressBarItem().Value = 50;
                        WinFormsGraphicsDevice.Class.General_Class.FileOperations FileOperations = new WinFormsGraphicsDevice.Class.General_Class.FileOperations();
                        result = FileOperations.readXLSXfile(this.address);
                        this.DtSet = new List<string>[0];
                        this.DtSet = result;
                        this.Main.getProgressBarItem().Value = 0;
                    }
                    this.CargarDataGridView.RunWorkerAsync();
                }
            }catch(Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
                this.progressBar.Visible = false;
                this.progressBar.Value = 0;
                this.Enabled = true;
            }

        }
        /// <summary>
        /// Rebuilds the grid from DtSet: one column per cell of row 0, a mapping row of combo boxes
        /// at grid row 0, and read-only data rows below it. If Headers Name is checked, file row 0
        /// becomes the column header text and is not shown as data.
        /// </summary>
        private void CargarDataGridView_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // An empty result, or an empty first row, clears the preview and enables the form
                // again without building any columns.
                if (DtSet.Length == 0)
                {
                    this.dataGridView.Columns.Clear();
                    this.dataGridView.Rows.Clear();
                    progressBar.Visible = false;
                    this.Enabled = true;
                    return;
                }
                if (DtSet[0].Count == 0)
                {
                    this.dataGridView.Columns.Clear();
                    this.dataGridView.Rows.Clear();
                    progressBar.Visible = false;
                    this.Enabled = true;
                    return;
                }
                this.dataGridView.Columns.Clear();
                this.dataGridView.Rows.Clear();
                this.dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;

                for (int i = 0; i < DtSet[0].Count; i++)
                {
                    this.dataGridView.Columns.Add("Col" + i.ToString(), "Column" + i.ToString());
                }
                // Grid row 0 is kept for the mapping combos, so file data starts at grid row 1.
                this.dataGridView.Rows.Add(1);
                int startRow = 0;
                if (checkBoxHeadersName.Checked)
                {
                    startRow = 1;
                    this.dataGridView.ColumnHeadersVisible = true;
                }
                else
                {
                    this.dataGridView.ColumnHeadersVisible = false;
                }
                for (int i = 0; i < this.dataGridView.Columns.Count; i++)
                {
                    DataGridViewComboBoxCell Col = new DataGridViewComboBoxCell();
                    Col.Items.Add(" ");
                    Col.Items.Add("NAME");
                    Col.Items.Add("DENSITY_(g/cm³)");
                    Col.Items.Add("COMPRESSIVE");
                    Col.Items.Add("YOUNG");
                    Col.Items.Add("ROCK_FACTOR");
                    Col.Items.Add("DYN_COMPRESSIVE");
                    Col.Items.Add("DYN_CONF_COMPRESSIVE");
                    Col.Items.Add("DYN_TENSILE");
                    Col.Items.Add("POISSONS_RATIO");
                    // " " means unmapped. The import switch matches no field for it, and the
                    // duplicate check ignores it.
                    Col.Value = Col.Items[0];
                    this.dataGridView[i, 0] = Col;
                    if (startRow == 1)
                    {
                        this.dataGridView.Columns[i].HeaderText = DtSet[0][i].ToString();
                    }
                }
                // With more than 30 file rows, 30 data rows are added. Otherwise DtSet.Length
                // minus startRow are added; for example, 10 file rows with headers give 9 data
                // rows and 10 grid rows in all.
                if (DtSet.Length > 30)
                {
                    this.dataGridView.Rows.Add(30);
                }
                else
                {
                    this.dataGridView.Rows.Add(DtSet.Length - startRow);
                }
                for (int i = startRow; i < DtSet.Length; i++)
                {

                    for (int j = 0; j < DtSet[0].Count; j++)
                    {

                        // Grid row is i + 1 - startRow. With headers, file row 1 lands in grid row
                        // 1; without headers, file row 0 does. A row with fewer cells than row 0
                        // throws, and the catch clears the grid.
                        this.dataGridView.Rows[i + 1 - startRow].Cells[j].Value = DtSet[i][j].ToString();

                    }
                    // Data rows are read-only, so only the mapping combos in row 0 can be edited.
                    this.dataGridView.Rows[i + 1 - startRow].ReadOnly = true;
                    // Stops after file row index 29, which caps the preview at 30 file rows
                    // however large DtSet is.
                    if (i == 29)
                    {
                        break;
                    }
                }
                progressBar.Value = 0;
                progressBar.Visible = false;
                this.Enabled = true;
                foreach (DataGridViewColumn column in this.dataGridView.Columns)
                {
                    // Clicking a header can no longer reorder rows. Reordering would move the
                    // mapping row away from index 0, where the import reads it.
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
            catch (Exception ex)
            {
                // On any failure the preview is emptied and the form enabled, so the user can
                // choose again.
                this.dataGridView.Columns.Clear();
                this.dataGridView.Rows.Clear();
                progressBar.Visible = false;
                this.Enabled = true;
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
    }
        /// <summary>
        /// Runs on the worker thread and fills DtSet for non-XLSX files, up to the configured
        /// TotalNumberOfPoints. XLSX files were already read before this worker started.
        /// </summary>
        private void CargarDataGridView_DoWork(object sender, DoWorkEventArgs e)
        {
            try
        {
            List<string>[] result = new List<String>[0];
            if (Path.GetExtension(address).ToLower() != ".xlsx")
                {
                    // seperatorChar is never empty here, because every caller sets it to tab, a
                    // typed character or a comma first.
                    WinFormsGraphicsDevice.Class.General_Class.FileOperations.resultListStringAndBoolLargeQtyPoints resultF = WinFormsGraphicsDevice.Class.General_Class.FileOperations.readTXTfile(address, seperatorChar[0],this.Main.getConfiguration().TotalNumberOfPoints);
            
            result = resultF.result;
            this.DtSet = new List<string>[0];
            this.DtSet = result;
            // The reader sets this flag when the file exceeds the limit. The toast is sent through
            // Main.BeginInvoke because UI calls must run on the UI thread.
            if(resultF.moreThanOneMillionPoints)
                {
                    this.Main.BeginInvoke((MethodInvoker)(() => ToastNotification.Show(this.Main,"The file is too large to import, some points will no be imported...",null,3000, DevComponents.DotNetBar.eToastGlowColor.Blue)));
                }
        }   
            
    }catch (Exception ex)
            {
                // A failure only logs. The completion still runs and builds the preview from
                // whatever DtSet holds, or clears the grid if DtSet was never assigned.
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
}
        /// <summary>
        /// The import DoWork reports values from 0 to 50.
        /// </summary>
        private void ImportBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                progressBar.Value = e.ProgressPercentage;
            }catch(Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }

        }
        /// <summary>
        /// Ends the import in one of three ways: it shows a failure message, or reports that no row
        /// was valid, or renames, inserts and closes. Both failure paths enable the form and the
        /// import button again.
        /// </summary>
        private void ImportBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (toastNotification != "")
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this, toastNotification, null, 3000,
                                                                DevComponents.DotNetBar.eToastGlowColor.Blue);
                    this.toastNotification = "";
                    progressBar.Visible = false;
                    progressBar.Value = 0;
                    this.Enabled = true;
                    buttonImport.Enabled = true;
                    return;
                }else if(rockProperties.Count==0)
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this, "You don't have any valid rock properties...", null, 3000,
                                                                DevComponents.DotNetBar.eToastGlowColor.Blue);
                    this.toastNotification = "";
                    progressBar.Visible = false;
                    progressBar.Value = 0;
                    this.Enabled = true;
                    buttonImport.Enabled = true;
                    return;
                }
                // Names already in the database are fetched once, so imported names can be checked
                // against them.
                List<WinFormsGraphicsDevice.Class.TerrainClass.RockProperties> RockPropertiesFromDatabase = WinFormsGraphicsDevice.Class.Database.DatabaseExtraction.getRockProperties(this.Main);
                for (int i = 0; i < rockProperties.Count; i++)
                {
                    string nameA = rockProperties[i].RockName;
                    int suffix = 1;
                    // Adds the first free numbered suffix, checked against database names only. If
                    // Granite and Granite(1) exist, an imported Granite becomes Granite(2).
                    while (RockPropertiesFromDatabase.Any(x => x.RockName==rockProperties[i].RockName))
                    {
                        rockProperties[i].RockName = nameA+"("+suffix.ToString()+")";
                        suffix++;
                    }
                }
                for (int i = 0; i < rockProperties.Count; i++)
                {
                    // Each accepted row is inserted in list order.
                    DatabaseInserction.tryInsertNewRockPropertie(rockProperties[i]);
                }
                ToastNotification.Show(Main, "Rocks properties inserted...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Blue);
                // Refreshes Main's rock property grid so the new rows show, then closes this form.
                this.Main.fillDatagridRockProperties();
                this.Close();
            }
            catch (Exception ex)
            {
                // Enabled again so the user can fix the mapping and retry. The message goes to
                // Main.
                this.Enabled = true;
                buttonImport.Enabled = true;
                ToastNotification.Show(Main, ex.Message, null, 3000, DevComponents.DotNetBar.eToastGlowColor.Blue);
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);

            }
        }
        /// <summary>
        /// Finds which grid column is mapped to each field, then turns every DtSet row into a
        /// RockProperties. Fields are checked in a fixed order, and once isProperty is false every
        /// later check is skipped and the row is dropped. Name, density, Young, compressive and
        /// rock factor drop the row when they cannot be parsed. The last four fields fall back to
        /// defaults instead.
        /// </summary>
        private void ImportBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                int indexName = -1;
                int indexDen = -1;
                int indexCS = -1;
                int indexYoung = -1;
                int indexRF = -1;
                int indexDC = -1;
                int indexDCC = -1;
                int indexDT = -1;
                int indexPR = -1;
                for (int i = 0; i < this.dataGridView.Columns.Count; i++)
                {
                    // Reads the combo values in mapping row 0. An unmapped " " matches no case, so
                    // its index stays -1.
                    switch (this.dataGridView[i, 0].Value.ToString())
                    {
                        case "NAME":
                            indexName = i;
                            break;
                        case "DENSITY_(g/cm³)":
                            indexDen = i;
                            break;
                        case "COMPRESSIVE":
                            indexCS = i;
                            break;
                        case "YOUNG":
                            indexYoung = i;
                            break;
                        case "ROCK_FACTOR":
                            indexRF = i;
                            break;
                        case "DYN_COMPRESSIVE":
                            indexDC = i;
                            break;
                        case "DYN_CONF_COMPRESSIVE":
                            indexDCC = i;
                            break;
                        case "DYN_TENSILE":
                            indexDT = i;
                            break;
                        case "POISSONS_RATIO":
                            indexPR = i;
                            break;

                    }
                }
                // NAME and DENSITY are required. The message is shown by the completion handler,
                // which skips the insert.
                if (indexName == -1)
                {
                    toastNotification = "You must to choose the column NAME...";
                    return;
                }
                if (indexDen == -1)
                {
                    toastNotification = "You must to choose the column DENSITY...";
                    return;
                }
                // Rebuilt on every run, so a retry after a failure does not keep rows from the
                // earlier pass.
                rockProperties = new List<RockProperties>();
                // Starts at DtSet row 0 whatever the Headers Name setting. A header line is kept
                // only if its cells pass the checks below.
                for (int i = 0; i < DtSet.Length; i++)
                {
                    WinFormsGraphicsDevice.Class.TerrainClass.RockProperties RockProperties = new WinFormsGraphicsDevice.Class.TerrainClass.RockProperties(this.Main);

                    // Parsing fills the first half of the bar. For example, row 5 of 20 reports 5
                    // / 20 * 50 = 12.
                    this.ImportBackgroundWorker.ReportProgress((int)(i / (double)(DtSet.Length) * 50.00));
                    bool isProperty = true;
                    if (isProperty)
                    {
                        if (indexName != -1)
                        {
                            // Spaces and apostrophes are removed, and the result must be longer
                            // than 3 characters. "Red Rock" becomes "RedRock" and is kept; "a b"
                            // becomes "ab" and drops the row.
                            if (DtSet[i][indexName].Replace(" ", "").Replace("'", "").Length > 3)
                            {
                                RockProperties.RockName = DtSet[i][indexName].Replace(" ", "").Replace("'", "");
                            }
                            else
                            {
                                isProperty = false;
                            }
                        }
                        else
                        {
                            isProperty = false;
                            toastNotification = "You must to choose the columns NAME...";
                            return;
                        }

                    }
                    if (isProperty)
                    {
                        if (indexDen != -1)
                        {
                            if (NumberComaDotChoose.tryParse(DtSet[i][indexDen]))
                            {
                                // Rounded to 3 decimals. Any result below 0.001 drops the row, so
                                // 0.0004 (rounded to 0.0) is rejected.
                                double value = Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[i][indexDen]), 3);
                                if(value < 0.001)
                                {
                                    isProperty = false;
                                }
                                RockProperties.Density = value;
                            }
                            else
                            {
                                isProperty = false;
                            }
                        }
                        else
                        {
                            isProperty = false;
                            toastNotification = "You must to choose the columns DENSITY...";
                            return;
                        }

                    }
                    if (isProperty)
                    {
                        if (indexYoung != -1)
                        {
                            if (NumberComaDotChoose.tryParse(DtSet[i][indexYoung]))
                            {
                                // Rounded to a whole number and clamped to 10..1000, so 1500 is
                                // stored as 1000. An unmapped column gives 50, and an unparseable
                                // value drops the row.
                                double value = Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[i][indexYoung]), 0);
                                if (value < 10)
                                {
                                    value = 10;
                                }
                                if (value > 1000)
                                {
                                    value = 1000;
                                }
                                RockProperties.Young = (int)value;
                            }
                            else
                            {
                                isProperty = false;
                            }
                        }else
                        {
                            RockProperties.Young = 50;
                        }

                    }
                    if (isProperty)
                    {
                        if (indexCS != -1)
                        {
                            if (NumberComaDotChoose.tryParse(DtSet[i][indexCS]))
                            {
                                // Rounded to 2 decimals, clamped to 10..10000, then cast to int,
                                // which truncates: 123.456 becomes 123.46 and then 123. An
                                // unmapped column gives 150.
                                double value = Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[i][indexCS]), 2);
                                if (value < 10)
                                {
                                    value = 10;
                                }
                                if (value > 10000)
                                {
                                    value = 10000;
                                }
                                RockProperties.Compressive = (int)value;
                            }
                            else
                            {
                                isProperty = false;
                            }
                        }else
                        {
                            RockProperties.Compressive = 150;
                        }

                    }
                    if (isProperty)
                    {
                        if (indexRF != -1)
                        {
                            if (NumberComaDotChoose.tryParse(DtSet[i][indexRF]))
                            {
                                // Rounded to 1 decimal and clamped to 2..30. An unmapped column
                                // gives 10, and an unparseable value drops the row.
                                double value = Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[i][indexRF]), 1);
                                if (value < 2)
                                {
                                    value = 2;
                                }
                                if (value > 30)
                                {
                                    value = 30;
                                }
                                RockProperties.RockFactor = value;
                            }
                            else
                            {
                                isProperty = false;
                            }
                        }else
                        {
                            RockProperties.RockFactor = 10;
                        }

                    }
                    if (isProperty)
                    {
                        if (indexDC != -1)
                        {
                            if (NumberComaDotChoose.tryParse(DtSet[i][indexDC]))
                            {
                                // Clamped to 50..600. From here on, an unparseable value falls
                                // back to the default (241 here) instead of dropping the row.
                                double value = Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[i][indexDC]), 1);
                                if (value < 50)
                                {
                                    value = 50;
                                }
                                if (value > 600)
                                {
                                    value = 600;
                                }
                                RockProperties.DynamicCompresive = value;
                            }
                            else
                            {
                                RockProperties.DynamicCompresive = 241;
                            }
                        }else
                        {
                            RockProperties.DynamicCompresive = 241;
                        }

                    }
                    if (isProperty)
                    {
                        if (indexDCC != -1)
                        {
                            if (NumberComaDotChoose.tryParse(DtSet[i][indexDCC]))
                            {
                                // Clamped to 1..6. A missing or unparseable value gives 4.2.
                                double value = Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[i][indexDCC]), 1);
                                if (value < 1)
                                {
                                    value = 1;
                                }
                                if (value > 6)
                                {
                                    value = 6;
                                }
                                RockProperties.DynamicConfined = value;
                            }
                            else
                            {
                                RockProperties.DynamicConfined = 4.2;
                            }
                        }
                        else
                        {
                            RockProperties.DynamicConfined = 4.2;
                        }

                    }
                    if (isProperty)
                    {
                        if (indexDT != -1)
                        {
                            if (NumberComaDotChoose.tryParse(DtSet[i][indexDT]))
                            {
                                // Clamped to 5..120. A missing or unparseable value gives 39.3.
                                double value = Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[i][indexDT]), 1);
                                if (value < 5)
                                {
                                    value = 5;
                                }
                                if (value > 120)
                                {
                                    value = 120;
                                }
                                RockProperties.DynamicTensile = value;
                            }
                            else
                            {
                                RockProperties.DynamicTensile = 39.3;
                            }
                        }
                        else
                        {
                            RockProperties.DynamicTensile = 39.3;
                        }

                    }
                    if (isProperty)
                    {
                        if (indexPR != -1)
                        {
                            if (NumberComaDotChoose.tryParse(DtSet[i][indexPR]))
                            {
                                // Rounded to 1 decimal before clamping to 0.05..1, so 0.04 rounds
                                // to 0.0 and is raised to 0.05. A missing or unparseable value
                                // gives 0.25.
                                double value = Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[i][indexPR]), 1);
                                if (value < 0.05)
                                {
                                    value = 0.05;
                                }
                                if (value > 1)
                                {
                                    value = 1;
                                }
                                RockProperties.PoissonsRatios = value;
                            }
                            else
                            {
                                RockProperties.PoissonsRatios = 0.25;
                            }
                        }
                        else
                        {
                            RockProperties.PoissonsRatios = 0.25;
                        }

                    }
                    // Only rows that passed every required check are kept.
                    if (isProperty)
                    {
                    rockProperties.Add(RockProperties);
                    }
                } 
            }
            catch (Exception ex)
            {
                // The message becomes toastNotification, so the completion handler shows it and
                // returns before inserting any rows.
                toastNotification = ex.Message;
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);

            }
        }
    }
}
