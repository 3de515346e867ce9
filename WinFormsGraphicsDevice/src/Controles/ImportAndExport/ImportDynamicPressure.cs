/*
 * Imports dynamic-pressure records from a delimited text file or an XLSX file through a modal
 * dialog. Choosing a file fills DtSet: XLSX files are read on the UI thread, and text files are
 * read by the CargarDataGridView worker. That worker's completed handler builds a preview grid
 * whose row 0 holds one role combo box per column. The import button checks that no role is picked
 * twice and starts ImportBackgroundWorker, which reads the roles back from row 0, validates every
 * file row into rows and passes any error through toastNotification. Its completed handler asks
 * the user, in three modal dialogs read back through Main.GenericDictionary, to link driller,
 * explosive and lithology labels to stored entries, then creates one DynamicPressure per row and
 * refreshes the main grid.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.DynamicPressure;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Properties;

namespace WinFormsGraphicsDevice.Controles.ImportAndExport
{
    /// <summary>
    /// Dialog that previews a text or XLSX file, lets the user assign a role to each column,
    /// validates the rows and links driller, explosive and lithology labels to stored entries
    /// before adding DynamicPressure records.
    /// </summary>
    public class ImportDynamicPressure : Form
    {
        /// <summary>
        /// Set on every file selection to a tab or to the typed separator, so it is never empty
        /// when read. Only its first character reaches readTXTfile.
        /// </summary>
        String seperatorChar = "";
        /// <summary>
        /// Path of the selected file. It is set before the preview worker starts, and that worker
        /// reads it on its own thread.
        /// </summary>
        private String address;
        /// <summary>
        /// Message handed from ImportBackgroundWorker_DoWork to its completed handler. Empty means
        /// parsing finished and rows is ready to use.
        /// </summary>
        String toastNotification = "";
        String addresUsed = "";

        /// <summary>
        /// Reads a text file off the UI thread. Its completed handler builds the preview for both
        /// file types.
        /// </summary>
        private BackgroundWorker CargarDataGridView;
        /// <summary>
        /// Raw table from the file, one list of strings per file row, including the header row when
        /// there is one.
        /// </summary>
        List<string>[] DtSet;
        /// <summary>
        /// Owning window. It supplies the configuration, the explosive list and the database access
        /// argument, and GenericDictionary is read back from it after each association dialog.
        /// </summary>
        public Main Main;
        private Button button1;
        private IContainer components;
        private CheckBox checkBoxHeadersName;
        private CheckBox checkBoxUseSeparator;
        private TextBox textBoxSeparator;
        private DataGridView dataGridView;
        private ButtonX buttonImport;
        private ButtonX buttonSelectFile;
        private SuperTooltip superTooltip1;
        /// <summary>
        /// Validates the mapped rows off the UI thread and reports progress to progressBar.
        /// </summary>
        private BackgroundWorker ImportBackgroundWorker;
        private ProgressBar progressBar;
        /// <summary>
        /// Each validated row is laid out as [0] name string, [1] hole length, [2] explosive
        /// length, [3] distance (all doubles), then [4] driller, [5] explosive, [6] lithology label
        /// strings. The casts in the completed handler depend on this order.
        /// </summary>
        List<List<object>> rows = new List<List<object>>();
        List<DynamicPressure> bulks = new List<DynamicPressure>();
        ImageList m_imageListTreeView;

        /// <summary>
        /// The worker handlers touch controls, so InitializeComponent has to run before the workers
        /// are wired.
        /// </summary>
        public ImportDynamicPressure(Main Main)
        {
            this.Main = Main;
            this.InitializeComponent();

            // CargarDataGridView
            this.CargarDataGridView = new BackgroundWorker();
            this.CargarDataGridView.WorkerReportsProgress = true;
            this.CargarDataGridView.DoWork += new DoWorkEventHandler(this.CargarDataGridView_DoWork);
            this.CargarDataGridView.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.CargarDataGridView_RunWorkerCompleted);
            // Unlike the preview worker, this worker has a ProgressChanged handler, so its
            // ReportProgress calls move the bar.
            this.ImportBackgroundWorker = new BackgroundWorker();
            this.ImportBackgroundWorker.WorkerReportsProgress = true;
            this.ImportBackgroundWorker.WorkerSupportsCancellation = true;
            this.ImportBackgroundWorker.DoWork += new DoWorkEventHandler(this.ImportBackgroundWorker_DoWork);
            this.ImportBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.ImportBackgroundWorker_RunWorkerCompleted);
            this.ImportBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(this.ImportBackgroundWorker_ProgressChanged);
        }

        /// <summary>
        /// Receives 0 to 49 from the parsing loop.
        /// </summary>
        void ImportBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // The bar keeps its default 0 to 100 range, because the designer code does not
                // change it, so the 0 to 49 values always fit.
                this.progressBar.Value = e.ProgressPercentage;
            }
            catch (Exception ex)
            {
                Class.Error_Class.ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Runs on the UI thread after parsing. The stop checks go in order: a parse error, no
        /// valid rows, then an empty driller, explosive or lithology map. Each stop restores the
        /// bar and re-enables the form and the import button while keeping the dialog open. Only a
        /// full pass reaches Close.
        /// </summary>
        void ImportBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // A non-empty message means DoWork stopped before building rows. Show it and hand
                // control back to the user.
                if (this.toastNotification != "")
                {
                    ToastNotification.Show(this, this.toastNotification);
                    // Cleared so the message cannot stop the next attempt, since DoWork only ever
                    // sets it and never clears it.
                    this.toastNotification = "";
                    this.progressBar.Visible = false;
                    this.progressBar.Value = 0;
                    this.Enabled = true;
                    this.buttonImport.Enabled = true;
                    return;
                }
                // Reached when every file row failed validation or the file had no rows at all.
                if (rows.Count == 0)
                {
                    ToastNotification.Show(this, "You don't have any valid row to import...");
                    this.toastNotification = "";
                    this.progressBar.Visible = false;
                    this.progressBar.Value = 0;
                    this.Enabled = true;
                    this.buttonImport.Enabled = true;
                    return;
                }
                // The distinct, sorted labels from the file are offered to the user for linking to
                // stored entries.
                List<string> names = rows.Select(x => (string)x[4]).ToList().Distinct().OrderBy(x => x).ToList();
                // Read fresh from the database on every import attempt.
                List<Drilling> drillings = DatabaseExtraction.getDrillingFromDB(this.Main);
                Dictionary<string, object> dict = new Dictionary<string, object>();
                // Add throws on a duplicate stored name. The catch block then reports it and
                // nothing is imported.
                drillings.ForEach(x => dict.Add(x.Name, x));
                new AssociateLabelToGenericList(names, dict, "Driller") { TopMost = true }.ShowDialog();
                // Read only after the modal dialog has returned.
                dynamic result = this.Main.GenericDictionary;
                var tempDictionary = new Dictionary<string, object>();

                // A null or negative result leaves the map empty, which stops the import below.
                if (result != null && (bool)result.result)
                {
                    // The dynamic result.data is converted at run time. A value that is not a
                    // Dictionary<string, object> throws and lands in the catch block.
                    tempDictionary = result.data;
                }

                if (tempDictionary.Count == 0)
                {
                    ToastNotification.Show(this, "You don't have any valid driller...");
                    this.toastNotification = "";
                    this.progressBar.Visible = false;
                    this.progressBar.Value = 0;
                    this.Enabled = true;
                    this.buttonImport.Enabled = true;
                    return;
                }

                // Same association step, this time for the explosive labels in slot 5.
                List<string> names1 = rows.Select(x => (string)x[5]).ToList().Distinct().OrderBy(x => x).ToList();
                // Boosters and the entry named "DECK" are not offered as targets.
                List<Explosives> explosives = this.Main.AllExplosives.Where(x => x.TypeExplosive != Explosives.typeOfExplosive.booster && x.ExplosiveName != "DECK").ToList();
                dict = new Dictionary<string, object>();
                // Keyed by ExplosiveName, so two listed explosives with the same name make Add
                // throw, and the catch block reports it.
                explosives.ForEach(x => dict.Add(x.ExplosiveName, x));
                new AssociateLabelToGenericList(names1, dict, "Explosive") { TopMost = true }.ShowDialog();
                result = this.Main.GenericDictionary;
                var tempDictionary1 = new Dictionary<string, object>();

                if (result != null && (bool)result.result)
                {
                    tempDictionary1 = result.data;
                }

                if (tempDictionary1.Count == 0)
                {
                    ToastNotification.Show(this, "You don't have any valid explosive info...");
                    this.toastNotification = "";
                    this.progressBar.Visible = false;
                    this.progressBar.Value = 0;
                    this.Enabled = true;
                    this.buttonImport.Enabled = true;
                    return;
                }

                // Lithology labels come from slot 6 and are linked to stored rock properties keyed
                // by RockName.
                List<string> names2 = rows.Select(x => (string)x[6]).ToList().Distinct().OrderBy(x => x).ToList();
                List<RockProperties> explosives1 = DatabaseExtraction.getRockProperties(this.Main).ToList();
                dict = new Dictionary<string, object>();
                explosives1.ForEach(x => dict.Add(x.RockName, x));
                new AssociateLabelToGenericList(names2, dict, "Lithology") { TopMost = true }.ShowDialog();
                result = this.Main.GenericDictionary;
                var tempDictionary2 = new Dictionary<string, object>();

                if (result != null && (bool)result.result)
                {
                    tempDictionary2 = result.data;
                }

                if (tempDictionary2.Count == 0)
                {
                    ToastNotification.Show(this, "You don't have any valid lithology info...");
                    this.toastNotification = "";
                    this.progressBar.Visible = false;
                    this.progressBar.Value = 0;
                    this.Enabled = true;
                    this.buttonImport.Enabled = true;
                    return;
                }

                // Records are added one at a time in file order. For example, 40 valid rows give
                // 40 AddDynamicPressure calls.
                for (int i = 0; i < rows.Count; i++)
                {
                    var actual = rows[i];
                    DynamicPressure bulkTemp = new DynamicPressure();
                    // These casts match the layout built in ImportBackgroundWorker_DoWork.
                    // Changing the order of the checks there breaks them.
                    bulkTemp.Name = (string)actual[0];
                    bulkTemp.HoleLenght = (double)actual[1];
                    bulkTemp.ExplosiveLenght = (double)actual[2];
                    bulkTemp.Distance = (double)actual[3];
                    // If a label has no entry in the returned map, the indexer throws and the
                    // catch block shows the message. Records added in earlier iterations stay
                    // added.
                    bulkTemp.Driller = (Drilling)tempDictionary[(string)actual[4]];
                    bulkTemp.Explosive = (Explosives)tempDictionary1[(string)actual[5]];
                    bulkTemp.Lithology = (RockProperties)tempDictionary2[(string)actual[6]];
                    DynamicPressureClass.AddDynamicPressure(bulkTemp);
                }
                // Refresh the main grid before closing, so the new records are visible.
                Main.GetInstance().mountDynamicPressureDatagrid();
                // Closing only on success lets the user fix the mapping and try again after any of
                // the stops above.
                Close();
            }
            catch (Exception ex)
            {
                // The message goes to the main window, while this form is re-enabled for another
                // attempt.
                DevComponents.DotNetBar.ToastNotification.Show(this.Main, ex.Message);
                Class.Error_Class.ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                this.progressBar.Visible = false;
                this.progressBar.Value = 0;
                this.Enabled = true;
                this.buttonImport.Enabled = true;
            }
        }

        /// <summary>
        /// Runs on a worker thread. It finds which grid column holds each of the seven roles, then
        /// walks every row of DtSet and appends values in the fixed slot order. A row is kept only
        /// if all checks pass. It leaves toastNotification set when it stops early; otherwise rows
        /// holds the accepted rows.
        /// </summary>
        void ImportBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // -1 marks a role that no column has chosen.
                int indexName = -1;
                int indexHoleLenght = -1;
                int indexExplosiveLenght = -1;
                int indexDistance = -1;
                int indexDriller = -1;
                int indexExplosive = -1;
                int indexLithology = -1;

                // If two columns carried the same role, the later column would win here.
                // buttonImport_Click rejects that case before this worker starts.
                for (int i = 0; i < this.dataGridView.Columns.Count; i++)
                {
                    // Row 0 of the grid holds the mapping combo boxes, so its values say which
                    // role each file column plays. Columns left on " " match no case and are
                    // ignored.
                    switch (this.dataGridView[i, 0].Value.ToString())
                    {
                        case "NAME": indexName = i; break;
                        case "HOLE_LENGHT_(m)": indexHoleLenght = i; break;
                        case "EXPLOSIVE_LENGHT_(m)": indexExplosiveLenght = i; break;
                        case "DISTANCE_(m)": indexDistance = i; break;
                        case "DRILLER": indexDriller = i; break;
                        case "EXPLOSIVE": indexExplosive = i; break;
                        case "LITHOLOGY": indexLithology = i; break;
                    }
                }
                // All seven roles must be mapped. The message is picked up by the completed
                // handler, which shows it and re-enables the form instead of associating anything.
                if (indexName == -1 || indexHoleLenght == -1 || indexExplosiveLenght == -1 || indexDistance == -1 || indexDriller == -1 || indexExplosive == -1 || indexLithology == -1)
                {
                    this.toastNotification = "All columns must to be imported...";
                    return;
                }

                // Reset so rows from a previous import attempt do not carry over.
                rows = new List<List<object>>();
                // Every row of DtSet is validated here, not only the 30 shown in the preview.
                for (int i = 0; i < DtSet.Length; i++)
                {
                    // Filled in slot order as each check passes. The partial list of a rejected
                    // row is simply discarded.
                    List<object> temp = new List<object>();
                    // Parsing fills only the first half of the bar. For example, row 250 of 1000
                    // reports 12, and the last row reports at most 49.
                    ImportBackgroundWorker.ReportProgress((int)((i / (double)DtSet.Length) * 50));
                    // Row-valid flag. Once a check clears it, every later block is skipped for
                    // this row.
                    bool sw = true;

                    //Name
                    if (sw)
                    {
                        // After spaces and apostrophes are removed the name must be longer than 3
                        // characters. "A 12" becomes "A12" and is rejected, while "B-104" is kept.
                        // The stripped form is what gets stored.
                        if (DtSet[i][indexName].Replace(" ", "").Replace("'", "").Length > 3)
                        {
                            temp.Add(DtSet[i][indexName].Replace(" ", "").Replace("'", ""));
                        }
                        else
                        {
                            sw = false;
                        }
                    }

                    //Hole length
                    if (sw)
                    {
                        // tryParse decides whether the cell is numeric before DotComaSelection
                        // converts it. Text that fails the test clears sw.
                        if (NumberComaDotChoose.tryParse(DtSet[i][indexHoleLenght]))
                        {
                            // Values are rounded to 3 decimals before the minimum check. So 0.0004
                            // becomes 0 and drops the row, while 0.0012 becomes 0.001 and passes.
                            var temp1 = Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[i][indexHoleLenght]), 3);
                            // The value is still appended, but sw is now false, so the row is
                            // never added to rows.
                            if (temp1 < 0.001)
                            {
                                sw = false;
                            }
                            temp.Add(temp1);
                        }
                        else
                        {
                            sw = false;
                        }
                    }

                    //Explosive length
                    if (sw)
                    {
                        // Same parse, 3-decimal rounding and 0.001 minimum as the hole length.
                        if (NumberComaDotChoose.tryParse(DtSet[i][indexExplosiveLenght]))
                        {
                            var temp1 = Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[i][indexExplosiveLenght]), 3);
                            if (temp1 < 0.001)
                            {
                                sw = false;
                            }
                            temp.Add(temp1);
                        }
                        else
                        {
                            sw = false;
                        }
                    }

                    //Distance
                    if (sw)
                    {
                        // Same checks again for distance. An input of 0, or a negative value such
                        // as -2.5, is below 0.001 and rejects the row.
                        if (NumberComaDotChoose.tryParse(DtSet[i][indexDistance]))
                        {
                            var temp1 = Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[i][indexDistance]), 3);
                            if (temp1 < 0.001)
                            {
                                sw = false;
                            }
                            temp.Add(temp1);
                        }
                        else
                        {
                            sw = false;
                        }
                    }

                    //Driller
                    if (sw)
                    {
                        // Labels are copied untrimmed, so "D1" and "D1 " reach the association
                        // dialog as two separate labels.
                        var temp1 = DtSet[i][indexDriller];
                        temp.Add(temp1);
                    }

                    //Explosive
                    if (sw)
                    {
                        var temp1 = DtSet[i][indexExplosive];
                        temp.Add(temp1);
                    }

                    //Lithology
                    if (sw)
                    {
                        var temp1 = DtSet[i][indexLithology];
                        temp.Add(temp1);
                    }

                    // Rejected rows are dropped with no count or message. Only a file with no
                    // valid rows at all is reported, by the completed handler.
                    if (sw)
                    {
                        rows.Add(temp);
                    }
                }
            }
            catch (Exception ex)
            {
                // For example, a row with fewer fields than a mapped column index throws here.
                // rows may then hold only part of the file, but this message makes the completed
                // handler stop before using it.
                this.toastNotification = "Some rows could not be read, nothing was imported...";
                Class.Error_Class.ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Runs on the UI thread once DtSet is filled, for text and XLSX files alike. It rebuilds
        /// the grid with one column per field of the first file row, a combo-box mapping row at
        /// index 0 and at most 30 preview rows, then re-enables the form.
        /// </summary>
        void CargarDataGridView_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // An empty file, or an empty first row, leaves a blank grid and re-enables the
                // form.
                if (DtSet.Length == 0)
                {
                    this.dataGridView.Columns.Clear();
                    this.dataGridView.Rows.Clear();
                    this.progressBar.Visible = false;
                    this.Enabled = true;
                    return;
                }

                if (DtSet[0].Count == 0)
                {
                    this.dataGridView.Columns.Clear();
                    this.dataGridView.Rows.Clear();
                    this.progressBar.Visible = false;
                    this.Enabled = true;
                    return;
                }
                // Both are cleared on every load, so the columns and mapping choices from a
                // previous file do not remain.
                this.dataGridView.Columns.Clear();
                this.dataGridView.Rows.Clear();
                // Lets a mapping combo box drop down on the first click.
                this.dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;

                for (int i = 0; i < DtSet[0].Count; i++)
                {
                    // The column count comes from the first file row. A later row with fewer
                    // fields throws at the cell copy below, and the catch clears the grid.
                    this.dataGridView.Columns.Add("Col" + i.ToString(), "Column" + i.ToString());
                }

                // Row 0 is reserved for the mapping combo boxes, so file data starts at grid row
                // 1.
                this.dataGridView.Rows.Add(1);
                // indH is 1 when the first file row is a header and 0 otherwise. It shifts every
                // copy below.
                int indH = 0;
                if (this.checkBoxHeadersName.Checked)
                {
                    // With headers on, the first file row becomes the column header text and is
                    // left out of the preview.
                    indH = 1;
                    this.dataGridView.ColumnHeadersVisible = true;
                }
                else
                {
                    this.dataGridView.ColumnHeadersVisible = false;
                }

                for (int i = 0; i < this.dataGridView.Columns.Count; i++)
                {
                    // Each column gets its own combo cell with the same eight choices. " " is the
                    // unmapped value that the import checks skip.
                    DataGridViewComboBoxCell var = new DataGridViewComboBoxCell();
                    var.Items.Add(" ");
                    var.Items.Add("NAME");
                    var.Items.Add("HOLE_LENGHT_(m)");
                    var.Items.Add("EXPLOSIVE_LENGHT_(m)");
                    var.Items.Add("DISTANCE_(m)");
                    var.Items.Add("DRILLER");
                    var.Items.Add("EXPLOSIVE");
                    var.Items.Add("LITHOLOGY");
                    var.Value = var.Items[0];
                    this.dataGridView[i, 0] = var;
                    if (indH == 1)
                    {
                        // The header text comes from the same first file row that the preview then
                        // skips.
                        this.dataGridView.Columns[i].HeaderText = DtSet[0][i].ToString();
                    }
                }

                // Rows added below the mapping row. For 10 file rows with headers on, 9 are added;
                // for 50 file rows, 30 are added.
                if (DtSet.Length > 30)
                {
                    this.dataGridView.Rows.Add(30);
                }
                else
                {
                    this.dataGridView.Rows.Add(DtSet.Length - indH);
                }

                // Copying starts at indH and stops after file row 29 or at the end of the file.
                for (int i = indH; i < DtSet.Length; i++)
                {
                    for (int j = 0; j < DtSet[0].Count; j++)
                    {
                        // Grid row is i + 1 - indH. With headers on, file row 1 goes to grid row
                        // 1. Without headers, file row 0 goes to grid row 1.
                        this.dataGridView.Rows[i + 1 - indH].Cells[j].Value = DtSet[i][j].ToString();
                    }
                    // Only the mapping row stays editable.
                    this.dataGridView.Rows[i + 1 - indH].ReadOnly = true;
                    // Caps the preview at file row 29.
                    if (i == 29)
                    {
                        break;
                    }
                }
                // The bar was set to 50 in buttonSelectFile_Click. It is reset here after the
                // preview is built, ready for the import progress.
                this.progressBar.Value = 0;
                this.progressBar.Visible = false;
                this.Enabled = true;

                // Applied after the columns are rebuilt, since Columns.Clear drops the previous
                // settings.
                foreach (DataGridViewColumn item in this.dataGridView.Columns)
                {
                    // Sorting is disabled so the mapping row cannot move away from index 0.
                    item.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
            catch (Exception ex)
            {
                // Any failure while building leaves an empty grid, so buttonImport_Click returns
                // at its empty-grid check.
                this.dataGridView.Columns.Clear();
                this.dataGridView.Rows.Clear();
                this.progressBar.Visible = false;
                this.Enabled = true;
                Class.Error_Class.ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Runs on a worker thread. For a text file it replaces DtSet with the parsed rows. The
        /// configured TotalNumberOfPoints is passed to the reader, and a raised
        /// moreThanOneMillionPoints flag produces a warning toast. For an XLSX file it does
        /// nothing.
        /// </summary>
        private void CargarDataGridView_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                List<string>[] Data = new List<string>[0];
                // XLSX files are already read on the UI thread in buttonSelectFile_Click. This
                // worker only reads text files.
                if (Path.GetExtension(this.address).ToLower() != ".xlsx") // Read the TXT file
                {
                    // Only the first character of the separator is used. The default is a tab.
                    FileOperations.resultListStringAndBoolLargeQtyPoints resultado = FileOperations.readTXTfile(this.address, seperatorChar[0], this.Main.getConfiguration().TotalNumberOfPoints);
                    Data = resultado.result;
                    this.DtSet = new List<string>[0];
                    this.DtSet = Data;

                    if (resultado.moreThanOneMillionPoints)
                    {
                        // BeginInvoke queues the toast on the main window's UI thread, since this
                        // code runs on the worker thread.
                        this.Main.BeginInvoke(new MethodInvoker(() => ToastNotification.Show(this.Main, "The file is too large to import, some points will no be imported...")));
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed read leaves DtSet as it was, and the completed handler still runs.
                Class.Error_Class.ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Picks the separator, lets the user choose a file, rejects a file that is in use,
        /// disables the form, loads XLSX data directly and then starts the preview worker. That
        /// worker completes the flow for both file types.
        /// </summary>
        private void buttonSelectFile_Click(object sender, EventArgs e)
        {
            try
            {
                // Tab is used unless the user enabled a separator and typed one.
                this.seperatorChar = "\t";
                // textBoxSeparator has MaxLength 1, so a typed separator is a single character.
                if (this.checkBoxUseSeparator.Checked && this.textBoxSeparator.Text != "")
                {
                    this.seperatorChar = this.textBoxSeparator.Text;
                }

                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                openFileDialog1.FilterIndex = 0;
                if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    this.addresUsed = openFileDialog1.FileName;
                    // A locked file stops here, before the form is disabled.
                    if (FileOperations.FileInUse(openFileDialog1.FileName))
                    {
                        ToastNotification.Show(this, "The file is being used...", null, 5000, eToastGlowColor.None);
                        return;
                    }

                    this.progressBar.Visible = true;
                    this.progressBar.Value = 50; //whatever is above 0
                    // The form stays disabled until CargarDataGridView_RunWorkerCompleted
                    // re-enables it.
                    this.Enabled = false;
                    this.address = openFileDialog1.FileName;

                    List<string>[] Data = new List<string>[0];
                    // XLSX data is read synchronously here, with the main window's bar item shown
                    // at 50 during the read.
                    if (Path.GetExtension(this.address).ToLower() == ".xlsx") //Read the XLSX File
                    {
                        this.Main.getProgressBarItem().Value = 50;
                        FileOperations XLSXio = new FileOperations();
                        Data = XLSXio.readXLSXfile(this.address);
                        this.DtSet = new List<string>[0];
                        this.DtSet = Data;
                        this.Main.getProgressBarItem().Value = 0;
                    }

                    // Started for both file types. For XLSX its DoWork reads nothing, and only the
                    // completed handler's preview step matters.
                    this.CargarDataGridView.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                Class.Error_Class.ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                // Restores the form if the dialog or the XLSX read fails before the worker starts.
                this.progressBar.Visible = false;
                this.progressBar.Value = 0;
                this.Enabled = true;
            }
        }

        private void checkBoxUseSeparator_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The separator box can be used only while the option is checked.
                this.textBoxSeparator.Enabled = this.checkBoxUseSeparator.Checked;
                if (!this.checkBoxUseSeparator.Checked)
                {
                    // Clearing the text means the next file selection falls back to a tab.
                    this.textBoxSeparator.Text = "";
                }
            }
            catch (Exception ex)
            {
                Class.Error_Class.ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Checks that a preview exists and that no role is chosen twice, then locks the button and
        /// starts the parsing worker.
        /// </summary>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.dataGridView.Rows.Count == 0)
                {
                    return;
                }

                // Checks every pair of columns in the mapping row. " " is the unmapped placeholder
                // and may repeat. Convert.ToString turns a null cell value into an empty string
                // instead of throwing.
                for (int i = 0; i < this.dataGridView.Columns.Count - 1; i++)
                {
                    // For 3 columns, the pairs checked are (0,1), (0,2) and (1,2).
                    for (int j = i + 1; j < this.dataGridView.Columns.Count; j++)
                    {
                        string valueI = Convert.ToString(this.dataGridView[i, 0].Value);
                        string valueJ = Convert.ToString(this.dataGridView[j, 0].Value);
                        if (valueI == valueJ && valueI != " ")
                        {
                            ToastNotification.Show(this, "You can't to choose the same columns two or more times...");
                            return;
                        }
                    }
                }

                // The form itself stays enabled during parsing; only the import button is locked.
                this.progressBar.Visible = true;
                this.progressBar.Value = 0;
                // Stays disabled until the completed handler finishes, so a second run cannot
                // start meanwhile.
                this.buttonImport.Enabled = false;
                this.ImportBackgroundWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                Class.Error_Class.ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Also runs when the user presses Esc, since button1 is the form's CancelButton.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void importDetonators_Load(object sender, EventArgs e)
        {
            // Opening the dialog goes straight to file selection.
            this.buttonSelectFile.PerformClick();
        }

        /// <summary>
        /// components owns the image list and the timer created in InitializeComponent, so
        /// disposing it releases them along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Timer timerForBackGrounDataGrid;

        /// <summary>
        /// Builds the layout. The grid refuses rows added or deleted by the user, so its rows come
        /// only from the preview code. The separator box starts disabled with a one-character
        /// limit, and Load is wired to importDetonators_Load.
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
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Location = new System.Drawing.Point(0, 0);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.Size = new System.Drawing.Size(575, 385);
            this.dataGridView.TabIndex = 5;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.progressBar.Location = new System.Drawing.Point(79, 159);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(417, 24);
            this.progressBar.TabIndex = 6;
            this.progressBar.Visible = false;
            // 
            // checkBoxUseSeparator
            // 
            this.checkBoxUseSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxUseSeparator.AutoSize = true;
            this.checkBoxUseSeparator.Location = new System.Drawing.Point(12, 402);
            this.checkBoxUseSeparator.Name = "checkBoxUseSeparator";
            this.checkBoxUseSeparator.Size = new System.Drawing.Size(92, 17);
            this.checkBoxUseSeparator.TabIndex = 2;
            this.checkBoxUseSeparator.Text = "Use separator";
            this.checkBoxUseSeparator.UseVisualStyleBackColor = true;
            this.checkBoxUseSeparator.CheckedChanged += new System.EventHandler(this.checkBoxUseSeparator_CheckedChanged);
            // 
            // textBoxSeparator
            // 
            this.textBoxSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxSeparator.Enabled = false;
            this.textBoxSeparator.Location = new System.Drawing.Point(108, 400);
            this.textBoxSeparator.MaxLength = 1;
            this.textBoxSeparator.Name = "textBoxSeparator";
            this.textBoxSeparator.Size = new System.Drawing.Size(22, 20);
            this.textBoxSeparator.TabIndex = 3;
            this.textBoxSeparator.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // checkBoxHeadersName
            // 
            this.checkBoxHeadersName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxHeadersName.AutoSize = true;
            this.checkBoxHeadersName.Location = new System.Drawing.Point(149, 402);
            this.checkBoxHeadersName.Name = "checkBoxHeadersName";
            this.checkBoxHeadersName.Size = new System.Drawing.Size(97, 17);
            this.checkBoxHeadersName.TabIndex = 4;
            this.checkBoxHeadersName.Text = "Headers Name";
            this.checkBoxHeadersName.UseVisualStyleBackColor = true;
            // 
            // buttonImport
            // 
            this.buttonImport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonImport.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonImport.Location = new System.Drawing.Point(519, 391);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(43, 37);
            this.buttonImport.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.superTooltip1.SetSuperTooltip(this.buttonImport, new DevComponents.DotNetBar.SuperTooltipInfo("Import the coordinates", "", "Click here in order to import your bulks.", Resources.Import, Resources.logo_horozintal_fullcolo, DevComponents.DotNetBar.eTooltipColor.Office2003));
            this.buttonImport.Symbol = "\uF01A";
            this.buttonImport.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.buttonImport.SymbolSize = 24F;
            this.buttonImport.TabIndex = 1;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // buttonSelectFile
            // 
            this.buttonSelectFile.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonSelectFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectFile.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonSelectFile.Location = new System.Drawing.Point(470, 391);
            this.buttonSelectFile.Name = "buttonSelectFile";
            this.buttonSelectFile.Size = new System.Drawing.Size(43, 37);
            this.buttonSelectFile.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.superTooltip1.SetSuperTooltip(this.buttonSelectFile, new DevComponents.DotNetBar.SuperTooltipInfo("Open File", "", "Select a file in order to import the XYZ coordinates", Resources.openFile, null, DevComponents.DotNetBar.eTooltipColor.Office2003));
            this.buttonSelectFile.Symbol = "\uF07C";
            this.buttonSelectFile.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.buttonSelectFile.SymbolSize = 25F;
            this.buttonSelectFile.TabIndex = 0;
            this.buttonSelectFile.Click += new System.EventHandler(this.buttonSelectFile_Click);
            // 
            // superTooltip1
            // 
            this.superTooltip1.DefaultTooltipSettings = new DevComponents.DotNetBar.SuperTooltipInfo("", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Office2003);
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(476, 398);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(28, 23);
            this.button1.TabIndex = 8;
            this.button1.Text = "close";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // importBulk
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.button1;
            this.ClientSize = new System.Drawing.Size(574, 440);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.checkBoxHeadersName);
            this.Controls.Add(this.textBoxSeparator);
            this.Controls.Add(this.checkBoxUseSeparator);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.buttonSelectFile);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "importBulk";
            this.Text = "Import Data";
            this.Load += new System.EventHandler(this.importDetonators_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
