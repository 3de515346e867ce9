/*
 * Loads a delimited text file or an .xlsx sheet into a grid preview, lets the user tag columns
 * through combo boxes in grid row 0, and applies the tagged charge values to the terrain's
 * boreholes. Picking a file or changing the separator fills DtSet, then CargarDataGridView
 * rebuilds the grid and restores the column tags saved from the last import. Pressing import runs
 * ImportBackgroundWorker, which checks the tags and turns every usable row into a charge/key pair,
 * leaving any error message in toastNotification. Its completion handler then matches pairs to
 * boreholes by GLOBAL_ID, NUMBER or LABEL, opens the explosive dialog, saves the tags and closes
 * the form. DtSet, mergeSelection, chargeAndMergeList and toastNotification are shared between
 * each worker's DoWork and its completion handler, so each handler relies on the fields its DoWork
 * set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.Database;
using System.ComponentModel;

using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Error_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using DevComponents.DotNetBar;

namespace WinFormsGraphicsDevice.Controles.ImportAndExport
{
    public partial class ImportCharge : Form
    {
        /// <summary>
        /// Path of the chosen file; it stays empty until a file is picked, and
        /// textBoxSeparator_TextChanged does nothing while it is empty.
        /// </summary>
        string address;
        /// <summary>
        /// CargarDataGridView reads text files and rebuilds the preview grid;
        /// ImportBackgroundWorker checks the column tags and builds chargeAndMergeList.
        /// </summary>
        BackgroundWorker CargarDataGridView, ImportBackgroundWorker;
        /// <summary>
        /// One List&lt;string&gt; per file row, each item one cell; row 0 holds header names when
        /// checkBoxHeadersName is checked. It is filled on the UI thread for .xlsx files and inside
        /// CargarDataGridView_DoWork for text files.
        /// </summary>
        public List<string>[] DtSet;
        /// <summary>
        /// Separator passed to the text reader; only its first character is used, and it defaults
        /// to a tab.
        /// </summary>
        string seperatorChar = "";
        public Main Main;
        /// <summary>
        /// Set to false by the import completion handler before the explosive dialog opens; its
        /// value after that dialog returns decides whether the new charges stay on the boreholes.
        /// </summary>
        public bool importingCharge = false;
        /// <summary>
        /// Previous InputedCharge values, appended together with the matching boreholes so that
        /// index i belongs to boreholeList[i] in the same completion run.
        /// </summary>
        private List<double> initialValues = new List<double>();

        /// <summary>
        /// Error text left by ImportBackgroundWorker_DoWork; a non-empty value makes the completion
        /// handler show it and stop before any borehole is changed.
        /// </summary>
        string toastNotification = "";
        /// <summary>
        /// Which key type was tagged; if several key columns are tagged, the last one in column
        /// order is kept here, but DoWork then rejects the selection anyway.
        /// </summary>
        string mergeSelection = "";
        List<chargeAndMerge> chargeAndMergeList = new List<chargeAndMerge>();
        /// <summary>
        /// One usable file row: the charge, already converted to kilograms if imperial was chosen,
        /// and the key text used to find the borehole.
        /// </summary>
        struct chargeAndMerge
        {
            public double charge { get; set; }
            public string merge { get; set; }
        }

        /// <summary>
        /// Pre-checks useImperial when the configuration is not metric, then wires both workers;
        /// only ImportBackgroundWorker has a progress handler and supports cancellation.
        /// </summary>
        public ImportCharge(Main Main)
        {
            this.Main = Main;
            InitializeComponent();
            if (!Main.getConfiguration().IsMetric)
            {
                useImperial.Checked = true;
            }

            CargarDataGridView = new System.ComponentModel.BackgroundWorker();
            this.CargarDataGridView.WorkerReportsProgress = true;
            this.CargarDataGridView.DoWork += new System.ComponentModel.DoWorkEventHandler(CargarDataGridView_DoWork);
            this.CargarDataGridView.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.CargarDataGridView_RunWorkerCompleted);

            ImportBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.ImportBackgroundWorker.WorkerReportsProgress = true;
            this.ImportBackgroundWorker.WorkerSupportsCancellation = true;
            this.ImportBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(ImportBackgroundWorker_DoWork);
            this.ImportBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ImportBackgroundWorker_RunWorkerCompleted);
            this.ImportBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.ImportBackgroundWorker_ProgressChanged);
        }


        /// <summary>
        /// Runs on the UI thread with the percentage computed in ImportBackgroundWorker_DoWork.
        /// </summary>
        private void ImportBackgroundWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {

            try
            {
                progressBar.Value = e.ProgressPercentage;
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
            }
        }


        /// <summary>
        /// Runs on the UI thread after DoWork: it re-enables the form, stops on any stored error,
        /// writes the matched charges, hands them to the explosive dialog, undoes them unless
        /// importingCharge was set, and saves the column tags before closing.
        /// </summary>
        void ImportBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {

                // hide and reset the progress bar
                progressBar.Visible = false;
                progressBar.Value = 0;
                this.Enabled = true;
                buttonImport.Enabled = true;
                importingCharge = false;
                // Returning here keeps the form and grid open so the user can re-tag columns; the
                // message is cleared so the next run starts without it.
                if (toastNotification != "")
                {
                    ToastNotification.Show(Main, toastNotification, null, 3000, eToastGlowColor.Red);
                    toastNotification = "";
                    return;

                }


                // For each terrain borehole, the first pair whose key equals the hole's GlobalId,
                // Number or Label supplies the new charge. Example: pair ("12", 5.0) under NUMBER
                // and a hole with Number 12 and charge 3.0 gives initialValues += 3.0 and a charge
                // of 5.0.
                List<Borehole> boreholeList = new List<Borehole>();
                initialValues.Clear();
                for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                {
                    var borehole = Main.getTerrain().BoreholesList[i];
                    switch (mergeSelection)
                    {
                        case "GLOBAL_ID":
                            if (chargeAndMergeList.Any(x => x.merge == borehole.GlobalId))
                            {

                                initialValues.Add(borehole.InputedCharge);
                                borehole.InputedCharge = chargeAndMergeList.First(x => x.merge == borehole.GlobalId).charge;
                                boreholeList.Add(borehole);
                            }

                            break;
                        case "NUMBER":
                            // DoWork has already removed NUMBER keys that fail int.TryParse, so
                            // Convert.ToInt32 here only sees integer strings.
                            if (chargeAndMergeList.Any(x => Convert.ToInt32(x.merge) == borehole.Number))
                            {
                                initialValues.Add(borehole.InputedCharge);
                                borehole.InputedCharge = chargeAndMergeList.First(x => Convert.ToInt32(x.merge) == borehole.Number).charge;
                                boreholeList.Add(borehole);

                            }

                            break;
                        case "LABEL":
                            if (chargeAndMergeList.Any(x => x.merge == borehole.Label))
                            {
                                initialValues.Add(borehole.InputedCharge);
                                borehole.InputedCharge = chargeAndMergeList.First(x => x.merge == borehole.Label).charge;
                                boreholeList.Add(borehole);
                            }

                            break;
                    }
                }





                // ShowDialog blocks until the explosive dialog closes, so the code after this
                // block reads importingCharge only once that dialog has finished.
                if (boreholeList.Count > 0)
                {
                    AssociateExplosive associateExplosive = new AssociateExplosive(this.Main, boreholeList, this);
                    associateExplosive.ShowDialog();
                    associateExplosive.Owner = this.Main;
                    associateExplosive.TopMost = true;
                }





                // The explosive dialog receives this form. If importingCharge is still false once
                // that dialog closes (it was reset above), the charges just written to the matched
                // holes are set back to their previous values.
                if (!importingCharge)
                {
                    // Works by position because initialValues and boreholeList were appended in
                    // the same order in the matching loop.
                    for (int i = 0; i < boreholeList.Count; i++)
                    {
                        boreholeList[i].InputedCharge = initialValues[i];
                    }
                }


                // remember the otpion the user selected
                List<int> importOtpion = new List<int>();
                // Saves one code per column: blank 0, CHARGE 1, GLOBAL_ID 2, NUMBER 3, LABEL 4,
                // the same order as the combo items, so the codes can be used as item indexes when
                // the grid is rebuilt. Example: LABEL, blank, CHARGE becomes "4-0-1".
                for (int i = 0; i < dataGridView.Columns.Count; i++)
                {
                    if (dataGridView[i, 0].Value == null)
                    {
                        importOtpion.Add(0);
                    }
                    else
                    {
                        switch (dataGridView[i, 0].Value.ToString())
                        {

                            case "":
                            case " ":
                                importOtpion.Add(0);
                                break;
                            case "CHARGE":
                                importOtpion.Add(1);
                                break;

                            case "GLOBAL_ID":
                                importOtpion.Add(2);
                                break;
                            case "NUMBER":
                                importOtpion.Add(3);
                                break;
                            case "LABEL":
                                importOtpion.Add(4);
                                break;
                        }
                    }
                }
                // Stored under "importChargeMemory" and read back in
                // CargarDataGridView_RunWorkerCompleted.
                DatabaseUpdate.updateConfiguration("importChargeMemory", 0, String.Join("-", importOtpion), 0);













                // Reached only after a run that passed every check in DoWork.
                Close();
            }
            catch (Exception ex)
            {
                // Re-enables the form so the user can retry after an error.
                this.Enabled = true;
                ErrorManagement.receiveNewError(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Reads the tags in grid row 0, then rejects repeated tags, more than one key column, or a
        /// missing CHARGE or key column, before turning DtSet rows into chargeAndMergeList. Every
        /// failure leaves a message in toastNotification and returns, and the completion handler
        /// acts on it.
        /// </summary>
        private void ImportBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // -1 means no column carries that tag.
                int ChargeKgColumn = -1, IDcolumn = -1;
                mergeSelection = "";
                toastNotification = "";
                for (int i = 0; i < dataGridView.Columns.Count; i++)
                {
                    switch (dataGridView[i, 0].Value.ToString())
                    {
                        case "CHARGE":
                            ChargeKgColumn = i;
                            break;
                        case "GLOBAL_ID":
                            IDcolumn = i;
                            mergeSelection = "GLOBAL_ID";
                            break;
                        case "NUMBER":
                            IDcolumn = i;
                            mergeSelection = "NUMBER";
                            break;
                        case "LABEL":
                            IDcolumn = i;
                            mergeSelection = "LABEL";
                            break;

                    }
                }
                chargeAndMergeList = new List<chargeAndMerge>();



                // Pairwise check over all columns: two columns with the same non-empty tag stop
                // the import.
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



                // Counts every non-empty tag other than CHARGE, that is the key columns. Example:
                // GLOBAL_ID and LABEL both tagged gives 2, which is rejected.
                int numberOfCharges = 0;

                for (int i = 0; i < dataGridView.Columns.Count; i++)
                {
                    if (dataGridView[i, 0].Value != null && dataGridView[i, 0].Value.ToString() != null && dataGridView[i, 0].Value.ToString() != "" && dataGridView[i, 0].Value.ToString() != "CHARGE")
                    {
                        numberOfCharges++;
                    }
                }
                if (numberOfCharges > 1)
                {
                    toastNotification = "You need to choose only one opetion to merge...";
                    return;
                }
                // After the checks above this requires exactly one CHARGE column and exactly one
                // key column.
                if (IDcolumn == -1 || ChargeKgColumn == -1)
                {
                    toastNotification = "You must to choose CHARGE columns and one more option to MERGE...";
                    return;
                }
                // Counts rows skipped because the charge cell does not pass
                // NumberComaDotChoose.tryParse, the key cell is null, or the charge is negative.
                int nullValues = 0;

                // Walks every DtSet row, including row 0 when it holds header names; such a row is
                // kept only if its charge cell parses.
                for (int i = 0; i < DtSet.Length; i++)
                {

                    // Integer percentage: row 50 of 200 reports 25.
                    ImportBackgroundWorker.ReportProgress((i * 100) / DtSet.Length);
                    if (NumberComaDotChoose.tryParse(DtSet[i][ChargeKgColumn]))
                    {
                        if (DtSet[i][IDcolumn] != null)
                        {
                            double value = NumberComaDotChoose.DotComaSelection(DtSet[i][ChargeKgColumn]);
                            if (value < 0)
                            {
                                nullValues++;
                                continue;
                            }
                            if (useImperial.Checked)
                            {
                                // Divides by 2.205 pounds per kilogram, so 11.025 lb is stored as
                                // 5 kg.
                                value /= 2.205;
                            }
                            chargeAndMergeList.Add(new chargeAndMerge { charge = value, merge = DtSet[i][IDcolumn] });

                        }
                        else
                        {
                            nullValues++;
                            continue;

                        }
                    }
                    else
                    {
                        nullValues++;
                        continue;

                    }
                }

                if (mergeSelection == "NUMBER")
                {
                    // Keeps only integer keys so Convert.ToInt32 in the completion handler cannot
                    // fail; rows dropped here are not counted in nullValues.
                    chargeAndMergeList = chargeAndMergeList.Where(x => int.TryParse(x.merge, out int tryParse)).ToList();
                }

                // Reached when no row produced a pair.
                if (chargeAndMergeList.Count == 0)
                {
                    toastNotification = "You don't have valid values...";
                    return;
                }
                // For each pair, counts the pairs with the same key; a maximum above 1 means a
                // repeated key. Example: keys A, B, A give counts 2, 1, 2, so the import is
                // rejected.
                if (chargeAndMergeList.Select(x => new { contador = chargeAndMergeList.Where(p => p.merge == x.merge).Count() }).Max(x => x.contador) > 1)
                {
                    toastNotification = "The columns " + mergeSelection + " has two or more values equals...";
                    return;
                }
                if (nullValues > 0)
                {
                    // Invoke runs the box on the UI thread and blocks this worker until it is
                    // closed; the import still goes on with the remaining rows.
                    Invoke(new Action(() => MessageBox.Show("Some values are null and will be discarded...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning)));

                }



            }
            catch (Exception ex)
            {
                // Any exception stops the import at the completion handler through this message.
                toastNotification = "The file could not be read with the selected columns...";
                ErrorManagement.receiveNewError(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Rebuilds the grid from DtSet: one column per cell of the first row, row 0 as tag
        /// selectors, then at most 30 preview rows. Every exit clears the progress bar and
        /// re-enables the form disabled by the caller.
        /// </summary>
        private void CargarDataGridView_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // An empty file or an empty first row leaves an empty grid instead of failing.
                if (DtSet.Length == 0)
                {
                    dataGridView.Columns.Clear();
                    dataGridView.Rows.Clear();
                    progressBar.Visible = false;
                    this.Enabled = true;
                    return;
                }
                if (DtSet[0].Count == 0)
                {
                    dataGridView.Columns.Clear();
                    dataGridView.Rows.Clear();
                    progressBar.Visible = false;
                    this.Enabled = true;
                    return;
                }
                this.dataGridView.Columns.Clear();
                this.dataGridView.Rows.Clear();

                dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;






                // The column count comes from DtSet[0] only.
                for (int j = 0; j < DtSet[0].Count; j++)
                {
                    dataGridView.Columns.Add("Col" + j, "Column" + j);
                }
                dataGridView.Rows.Add(1);

                // Set value for headers
                int CountHeader = 0;
                // With headers, CountHeader shifts the data by one row and DtSet[0] supplies the
                // column titles.
                if (checkBoxHeadersName.Checked)
                {
                    CountHeader = 1;
                    dataGridView.RowHeadersVisible = true;
                }
                else
                {
                    dataGridView.RowHeadersVisible = false;
                }

                var DefaultConfig = DatabaseExtraction.getAllConfigurations();
                List<string> importOptionMemory = new List<string>();
                // Splits the saved "4-0-1" style string into item indexes; a failed lookup or
                // split leaves the list empty, so every selector starts blank.
                if (DefaultConfig.Any(x => x.configName == "importChargeMemory"))
                {
                    try
                    {
                        importOptionMemory = DefaultConfig.First(x => x.configName == "importChargeMemory").stringValue.Split('-').ToList();
                    }
                    catch
                    {

                    }
                }
                for (int i = 0; i < dataGridView.Columns.Count; i++)
                {

                    DataGridViewComboBoxCell cellComboBox = new DataGridViewComboBoxCell();
                    cellComboBox.Items.Add("");
                    cellComboBox.Items.Add("CHARGE");
                    cellComboBox.Items.Add("GLOBAL_ID");
                    cellComboBox.Items.Add("NUMBER");
                    cellComboBox.Items.Add("LABEL");
                    cellComboBox.Value = cellComboBox.Items[0];
                    // Saved codes beyond the current column count are ignored; columns beyond the
                    // saved codes start blank.
                    if (i < importOptionMemory.Count)
                    {
                        cellComboBox.Value = cellComboBox.Items[Convert.ToInt32(importOptionMemory[i])];
                    }
                    dataGridView[i, 0] = cellComboBox;
                    if (CountHeader == 1)
                    {
                        dataGridView.Columns[i].HeaderText = DtSet[0][i].ToString();
                    }
                }
                // Preview row count: more than 30 file rows gives 30; otherwise rows minus the
                // header row, so 10 rows with headers give 9.
                if (DtSet.Length > 30)
                {
                    dataGridView.Rows.Add(30);
                }
                else
                {
                    dataGridView.Rows.Add(DtSet.Length - CountHeader);
                }
                // Writes to Rows[i + 1] because row 0 holds the selectors; the break after i == 29
                // keeps the fill within the 30 rows added above.
                for (int i = 0; i < DtSet.Length - CountHeader; i++)
                {
                    for (int j = 0; j < DtSet[0].Count; j++)
                    {
                        dataGridView.Rows[i + 1].Cells[j].Value = DtSet[i + CountHeader][j].ToString();
                    }
                    if (i == 29)
                    {
                        break;
                    }

                }
                // Row 0 must stay editable so the tag combo boxes can be changed.
                dataGridView.Rows[0].ReadOnly = false;
                progressBar.Value = 0;
                progressBar.Visible = false;
                this.Enabled = true;

                // Turn off sortMode for all columns.
                foreach (var column in dataGridView.Columns)
                {
                    ((DataGridViewColumn)column).SortMode = DataGridViewColumnSortMode.NotSortable;
                }


            }
            catch (Exception ex)
            {
                dataGridView.Columns.Clear();
                dataGridView.Rows.Clear();
                progressBar.Visible = false;
                this.Enabled = true;
                ErrorManagement.receiveNewError(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// For .xlsx files DtSet was already filled on the UI thread by the caller, so this returns
        /// at once. Otherwise it reads the text file with the first separator character and the
        /// configured point limit, then replaces DtSet.
        /// </summary>
        private void CargarDataGridView_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {

                List<string>[] varDtSet = new List<string>[0];
                if (Path.GetExtension(address).ToLower() == ".xlsx")
                {
                    return;
                }
                else
                {


                    var readTXT = FileOperations.readTXTfile(address, seperatorChar[0], Main.getConfiguration().TotalNumberOfPoints);
                    varDtSet = readTXT.result;
                    DtSet = new List<string>[0];
                    DtSet = varDtSet;
                    // The toast is sent through Main.BeginInvoke because this runs on the worker
                    // thread.
                    if (readTXT.moreThanOneMillionPoints)
                    {
                        Main.BeginInvoke(new Action(() => ToastNotification.Show(Main, "The file is too large to import, some points won't be imported...", null, 3000, eToastGlowColor.Red)));
                    }

                }





            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Takes the separator before the dialog opens, refuses a file in use, and disables the
        /// form until CargarDataGridView_RunWorkerCompleted re-enables it.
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

                OpenFileDialog fdlg = new OpenFileDialog();
                fdlg.FilterIndex = 0;
                if (fdlg.ShowDialog(this) == DialogResult.OK)
                {
                    if (FileOperations.FileInUse(fdlg.FileName))
                    {
                        ToastNotification.Show(this, "The file is being used...", null, 5000, eToastGlowColor.Red);

                        return;
                    }

                    progressBar.Visible = true;
                    progressBar.Value = 50;
                    this.Enabled = false;

                    address = fdlg.FileName;


                    // .xlsx files are read synchronously here on the UI thread; text files are
                    // read later in CargarDataGridView_DoWork.
                    if (Path.GetExtension(address).ToLower() == ".xlsx")
                    {

                        Main.getProgressBarItem().Value = 50;
                        List<string>[] varDtSet = new List<string>[0];
                        FileOperations fileOperations = new FileOperations();

                        varDtSet = fileOperations.readXLSXfile(address);
                        DtSet = new List<string>[0];
                        DtSet = varDtSet;


                        Main.getProgressBarItem().Value = 0;

                    }


                    // Both file types then go through the same worker, so the grid is always built
                    // by CargarDataGridView_RunWorkerCompleted.
                    CargarDataGridView.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                progressBar.Visible = false;
                progressBar.Value = 0;
                this.Enabled = true;
            }
        }

        /// <summary>
        /// Also used as the form's CancelButton, so Escape closes the form the same way.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Close();
            return;
        }



        /// <summary>
        /// Grows the form one pixel at a time until buttonImport fits with 60 pixels below and 30
        /// to the right. The controls still have default top-left anchors here, so the button does
        /// not move while the form grows; the anchors are set only afterwards, then the file picker
        /// opens at once.
        /// </summary>
        private void ImportCharge_Load(object sender, EventArgs e)
        {

            while ((buttonImport.Location.Y + buttonImport.Size.Height) > (Size.Height - 60))
            {
                Size = new System.Drawing.Size(Size.Width, Size.Height + 1);
            }
            while ((buttonImport.Location.X + buttonImport.Size.Width) > (Size.Width - 30))
            {
                Size = new System.Drawing.Size(Size.Width + 1, Size.Height);
            }
            checkBoxHeadersName.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            checkBoxUseSeparator.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            textBoxSeparator.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            useImperial.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            buttonMetricAndImperial.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            buttonSelectFile.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            buttonImport.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            button1.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            progressBar.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            dataGridView.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;

            buttonSelectFile.PerformClick();

        }



        /// <summary>
        /// Unchecking clears the text box, which fires textBoxSeparator_TextChanged and reloads the
        /// file with a tab separator.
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
                ErrorManagement.receiveNewError(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Shows the progress bar and disables the import button until the completion handler
        /// resets them; the real tag checks run in ImportBackgroundWorker_DoWork.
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
                        if ((dataGridView[i, 0].ToString() == dataGridView[j, 0].ToString()) && dataGridView[i, 0].ToString() != " ")
                        {
                            ToastNotification.Show(Main, "You can't to choose the same columns two or more times...", null, 3000, eToastGlowColor.Red);
                            return;
                        }
                    }
                }
                progressBar.Visible = true;
                progressBar.Value = 0;
                buttonImport.Enabled = false;


                ImportBackgroundWorker.RunWorkerAsync();


            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
            }

        }

        /// <summary>
        /// Opens the unit table dialog modally.
        /// </summary>
        private void buttonMetricAndImperial_Click(object sender, EventArgs e)
        {
            unityTable u = new unityTable();
            u.ShowDialog();
            u.TopMost = true;
        }

        /// <summary>
        /// Reloads the current file with the new separator, following the same steps as
        /// buttonSelectFile_Click but without the file dialog; it does nothing before a file has
        /// been chosen.
        /// </summary>
        private void textBoxSeparator_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(address))
                {
                    return;
                }
                seperatorChar = "\t";
                if (checkBoxUseSeparator.Checked && textBoxSeparator.Text != "")
                {
                    seperatorChar = textBoxSeparator.Text;
                }

                if (FileOperations.FileInUse(address))
                {
                    ToastNotification.Show(this, "The file is being used...", null, 5000, eToastGlowColor.Red);

                    return;
                }

                progressBar.Visible = true;
                progressBar.Value = 50;
                this.Enabled = false;


                if (Path.GetExtension(address).ToLower() == ".xlsx")
                {

                    Main.getProgressBarItem().Value = 50;
                    List<string>[] varDtSet = new List<string>[0];
                    FileOperations fileOperations = new FileOperations();

                    varDtSet = fileOperations.readXLSXfile(address);
                    DtSet = new List<string>[0];
                    DtSet = varDtSet;


                    Main.getProgressBarItem().Value = 0;

                }


                CargarDataGridView.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                progressBar.Visible = false;
                progressBar.Value = 0;
                this.Enabled = true;
            }
        }
    }
}
