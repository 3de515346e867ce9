/*
 * Imports booster explosives from a delimited text, CSV or XLSX file into the explosives database.
 * Choosing a file reads it into DtSet, and the form opens the file dialog as soon as it loads.
 * When CargarDataGridView completes, it shows a preview whose first grid row has one combo box per
 * column, used to map that column to NAME, LENGTH, WEIGHT, DIAMETER, PRICE or DISCOUNT. The import
 * button checks this mapping and starts ImportBackgroundWorker, whose DoWork turns DtSet rows into
 * Explosives in the boosters list and reports problems through toastNotification. Its completion
 * handler makes the names unique, inserts the boosters and refreshes Main. Changing the separator
 * text reloads the last chosen file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Error_Class;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Database;
using DevComponents.DotNetBar;
using System.Reflection;
namespace WinFormsGraphicsDevice.Controles.Import.Products
{
    public partial class importBooster : Form
    {
        /// <summary>
        /// Path of the file being loaded; CargarDataGridView_DoWork reads its extension and
        /// contents, so it must be set before that worker starts.
        /// </summary>
        string address;
        /// <summary>
        /// Delimiter for text files. It is tab by default, the separator box's text when that box
        /// is enabled and filled, or a comma for any .csv file. Only its first character is passed
        /// to the reader.
        /// </summary>
        private string seperatorChar = "";
        /// <summary>
        /// Message passed from ImportBackgroundWorker_DoWork to its completion handler. When it is
        /// non-empty the import stops and the message is shown, after which it is reset to empty.
        /// </summary>
        private string toastNotification = "";
        /// <summary>
        /// Last file picked in the dialog, kept so a separator change can reload it. It stays empty
        /// until a file is chosen, and while empty no reload happens.
        /// </summary>
        string addresUsed = "";
        /// <summary>
        /// Reads text files off the UI thread; its completion handler builds the preview grid from
        /// DtSet.
        /// </summary>
        BackgroundWorker CargarDataGridView;
        /// <summary>
        /// Parses DtSet into boosters off the UI thread, then inserts them in its completion
        /// handler.
        /// </summary>
        BackgroundWorker ImportBackgroundWorker;
        /// <summary>
        /// File contents, one list of cell strings per file row. XLSX files fill it on the UI
        /// thread and other files fill it in CargarDataGridView_DoWork; both the preview and the
        /// import read it.
        /// </summary>
        List<string>[] DtSet;
        /// <summary>
        /// Valid boosters produced by the last import pass; each pass replaces it with a fresh
        /// list.
        /// </summary>
        List<Explosives> boosters = new List<Explosives>();
        public Main Main;
        /// <summary>
        /// Stores the owning Main window, which supplies the configuration, a progress bar, the
        /// explosives list and the booster grid refresh, then wires both workers. A ProgressChanged
        /// handler is attached only to the import worker.
        /// </summary>
        public importBooster(Main Main)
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
        /// Runs on the UI thread and receives the 0 to 50 percentages reported while rows are
        /// parsed.
        /// </summary>
        private void ImportBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                this.progressBar.Value = e.ProgressPercentage;
            }
            catch (Exception EX)
            { ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), EX); }
        }
        /// <summary>
        /// Runs on the UI thread after parsing. It stops with a toast if DoWork left a message or
        /// kept no rows. Otherwise it makes each name unique, first within the file and then
        /// against booster names already in the database, and inserts each booster.
        /// </summary>
        private void ImportBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (toastNotification != "")
                {
                    ToastNotification.Show(this, toastNotification.ToString(), null, 3000, eToastGlowColor.Red);
                    toastNotification = "";
                    progressBar.Visible = false;
                    progressBar.Value = 0;
                    this.Enabled = true;
                    buttonImport.Enabled = true;
                    return;
                }
                if (boosters.Count == 0)
                {
                    ToastNotification.Show(this, "You don't have any valid booster...", null, 3000, eToastGlowColor.Red);
                    toastNotification = "";
                    progressBar.Visible = false;
                    progressBar.Value = 0;
                    this.Enabled = true;
                    buttonImport.Enabled = true;
                    return;
                }
                // Only existing boosters are fetched, so names of other explosive types are not
                // checked for clashes.
                List<Explosives> allExplosives = DatabaseExtraction.getExplosives().Where(X => X.TypeExplosive == Explosives.typeOfExplosive.booster).ToList();
                List<int> duplicates = new List<int>();
                // One counter per booster, all zero at first. duplicates[j] ends as the number of
                // earlier entries whose name matches entry j's, ignoring case.
                duplicates = boosters.Select(X => 0).ToList();
                // Example: Alpha, alpha, ALPHA give counters 0, 1, 2, so the names become Alpha,
                // alpha(1) and ALPHA(2); the first occurrence keeps its name.
                for (int i = 0; i < boosters.Count - 1; i++)
                {
                    for (int j = i + 1; j < boosters.Count; j++)
                    {
                        if (boosters[j].ExplosiveName.ToLower() == boosters[i].ExplosiveName.ToLower())
                        {
                            duplicates[j]++;
                        }
                    }
                }
                // Renaming happens only after all counting, so the comparisons above see the names
                // without suffixes.
                for (int i = 0; i < boosters.Count; i++)
                {

                    if (duplicates[i] > 0)
                    {
                        boosters[i].ExplosiveName = boosters[i].ExplosiveName + "(" + duplicates[i] + ")";
                    }
                }

                for (int i = 0; i < boosters.Count; i++)
                {
                    // Density is not read from the file; every imported booster gets 1.
                    boosters[i].Density = 1;
                    // The suffix starts at 1 so the first clash yields (2). If Pent exists in the
                    // database the booster becomes Pent(2), and if that exists too, Pent(3). Each
                    // try rebuilds from the saved name, so suffixes do not stack.
                    int suffix = 1;
                    string name = boosters[i].ExplosiveName;
                    while (allExplosives.Any(x => x.ExplosiveName.ToLower() == boosters[i].ExplosiveName.ToLower()))
                    {
                        suffix += 1;
                        boosters[i].ExplosiveName = name + "(" + suffix + ")";
                    }
                    // Only boosters the database accepted are added to Main's in-memory list. A
                    // refused insert is skipped without a message and the loop goes on.
                    if (DatabaseInserction.tryInsertNewExplosive(boosters[i]))
                    {
                        Main.AllExplosives.Add(boosters[i]);
                    }
                }
                // Refreshes Main's booster grid. The toast is shown on Main because this form
                // closes right after.
                Main.fillDatagridBoosters();
                ToastNotification.Show(Main, "Boosters inserted...", null, 3000, eToastGlowColor.Red);
                Close();
            }
            catch (Exception EX)
            {
                // Re-enables input so the user can retry after an exception; the message is shown
                // on Main.
                this.Enabled = true;
                buttonImport.Enabled = true;
                ToastNotification.Show(Main, EX.Message, null, 3000, eToastGlowColor.Red);
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), EX);
            }
        }
        /// <summary>
        /// Runs on the worker thread. It reads the mapping labels from grid row 0 to find which
        /// file column holds each field. When a required field is unmapped it returns early with a
        /// message in toastNotification; otherwise it checks each DtSet row and keeps only rows
        /// that pass every field check.
        /// </summary>
        private void ImportBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Column indexes for NAME, LENGTH, WEIGHT, DIAMETER, PRICE and DISCOUNT, in that
                // order; -1 means unmapped. PRICE and DISCOUNT are optional.
                int pos1 = -1;
                int pos2 = -1;
                int pos3 = -1;
                int pos4 = -1;
                int pos5 = -1;
                int pos6 = -1;
                for (int n = 0; n < dataGridView.Columns.Count; n++)
                {

                    // The blank " " entry matches no case and leaves the column unused;
                    // buttonImport_Click has already refused any label chosen twice.
                    switch (dataGridView[n, 0].Value.ToString())
                    {
                        case "NAME":
                            pos1 = n;
                            break;
                        case "LENGTH_(mm)":
                            pos2 = n;
                            break;
                        case "WEIGHT_(g)":
                            pos3 = n;
                            break;
                        case "DIAMETER_(mm)":
                            pos4 = n;
                            break;
                        case "PRICE":
                            pos5 = n;
                            break;
                        case "DISCOUNT":
                            pos6 = n;
                            break;
                    }
                }
                // NAME, LENGTH, WEIGHT and DIAMETER are required. The first one missing sets the
                // message and ends the pass with boosters unchanged.
                if (pos1 == -1)
                {
                    toastNotification = "You must to choose the column NAME...";
                    return;
                }
                if (pos2 == -1)
                {
                    toastNotification = "You must to choose the column LENGTH...";
                    return;
                }
                if (pos3 == -1)
                {
                    toastNotification = "You must to choose the columns WEIGHT...";
                    return;
                }
                if (pos4 == -1)
                {
                    toastNotification = "You must to choose the columns DIAMETER...";
                    return;
                }
                // Every DtSet row is processed here, not only the rows shown in the preview, and
                // the Headers Name box is not consulted.
                boosters = new List<Explosives>();
                for (int i = 0; i < this.DtSet.Length; i++)
                {
                    Explosives booster = new Explosives();
                    booster.TypeExplosive = Explosives.typeOfExplosive.booster;
                    // Parsing fills the bar up to 50 percent: with 200 rows, row 100 reports 25.
                    ImportBackgroundWorker.ReportProgress((int)(i / (double)(this.DtSet.Length) * 50));
                    // toadd turns false at the first failing field and each later block is then
                    // skipped, so a row is kept only if every check passes.
                    bool toadd = true;
                    if (toadd)
                    {
                        if (pos1 != -1)
                        {
                            // Spaces and apostrophes are removed and what remains must be at least
                            // four characters long. For example, "A 1'2" becomes A12, which has
                            // three characters, so the row is dropped.
                            if (DtSet[i][pos1].Replace(" ", "").Replace("'", "").Length > 3)
                            {
                                booster.ExplosiveName = DtSet[i][pos1].Replace(" ", "").Replace("'", "");
                            }
                            else toadd = false;
                        }
                        else
                        {
                            toadd = false;
                            toastNotification = "You must to choose the columns NAME...";
                            return;
                        }
                    }
                    if (toadd)
                    {
                        if (pos2 != -1)
                        {
                            // Millimetres become metres rounded to three places, so 150 gives
                            // 0.15. An unparseable or negative value drops the row.
                            if (NumberComaDotChoose.tryParse(DtSet[i][pos2]))
                            {
                                if (Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[i][pos2]) / 1000, 3) < 0)
                                {
                                    toadd = false;
                                }
                                booster.Length = Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[i][pos2]) / 1000, 3);
                            }
                            else toadd = false;
                        }
                        else
                        {
                            toadd = false;
                            toastNotification = "You must to choose the columns LENGTH...";
                            return;
                        }
                    }
                    if (toadd)
                    {
                        if (pos3 != -1)
                        {
                            // Grams become kilograms the same way, so 400 gives 0.4. An
                            // unparseable or negative value drops the row.
                            if (NumberComaDotChoose.tryParse(DtSet[i][pos3]))
                            {
                                if (Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[i][pos3]) / 1000, 3) < 0)
                                {
                                    toadd = false;
                                }
                                booster.Weight = Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[i][pos3]) / 1000, 3);
                            }
                            else toadd = false;
                        }
                        else
                        {
                            toadd = false;
                            toastNotification = "You must to choose the columns WEIGHT...";
                            return;
                        }
                    }
                    if (toadd)
                    {
                        // Optional field. An unmapped price is 0 and a negative one is set to 0
                        // after rounding to two places, but an unparseable cell drops the row.
                        if (pos5 != -1)
                        {
                            if (NumberComaDotChoose.tryParse(DtSet[i][pos5]))
                            {
                                var Price = Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[i][pos5]), 2);
                                if (Price < 0) Price = 0;
                                booster.Price = Price;
                            }
                            else toadd = false;
                        }
                        else
                        {
                            booster.Price = 0;
                        }
                    }
                    if (toadd)
                    {
                        // Optional field. The value is rounded to one place and kept within 0 to
                        // 100, so 120 is stored as 100 and -5 as 0. An unparseable cell drops the
                        // row.
                        if (pos6 != -1)
                        {
                            if (NumberComaDotChoose.tryParse(DtSet[i][pos6]))
                            {
                                var Discount = Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[i][pos6]), 1);
                                if (Discount < 0) Discount = 0;
                                if (Discount > 100) Discount = 100;
                                booster.Descount = Discount;
                            }
                            else toadd = false;
                        }
                        else
                        {
                            booster.Descount = 0;
                        }
                    }
                    if (toadd)
                    {
                        // Diameter in millimetres becomes metres in Width. After rounding to three
                        // places it must be at least 0.001, so 0.4 mm rounds to 0 and drops the
                        // row, while 1 mm is kept.
                        if (pos4 != -1)
                        {
                            if (NumberComaDotChoose.tryParse(DtSet[i][pos4]))
                            {
                                var diameter = Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[i][pos4]) / 1000, 3);
                                if (diameter < 0.001) toadd = false;
                                booster.Width = diameter;
                            }
                            else toadd = false;
                        }
                        else
                        {
                            toadd = false;
                            toastNotification = "You must to choose the columns DIAMETER...";
                            return;
                        }
                    }
                    if (toadd)
                    {
                        boosters.Add(booster);
                    }
                }
            }
            catch (Exception EX)
            {
                // Any exception becomes the toast message, which makes the completion handler stop
                // without inserting.
                toastNotification = EX.Message;
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), EX);
            }
        }
        /// <summary>
        /// Runs on the UI thread after loading. An empty DtSet or an empty first row clears the
        /// grid and re-enables the form. Otherwise it creates one column per cell of the first row,
        /// puts a mapping combo box in grid row 0 and copies file rows below it.
        /// </summary>
        private void CargarDataGridView_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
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
                // The column count comes from the first file row, so later rows are indexed up to
                // that count.
                for (int i = 0; i < DtSet[0].Count; i++)
                {
                    this.dataGridView.Columns.Add("Col" + i.ToString(), "Column" + i.ToString());
                }
                // Grid row 0 is reserved for the mapping combo boxes that
                // ImportBackgroundWorker_DoWork reads back.
                this.dataGridView.Rows.Add(1);
                int HeaderExistence = 0;
                // When Headers Name is checked, DtSet row 0 supplies the column header texts and
                // is not copied into the preview.
                if (checkBoxHeadersName.Checked == true)
                {
                    HeaderExistence = 1;
                    this.dataGridView.ColumnHeadersVisible = true;
                }
                else
                {
                    this.dataGridView.ColumnHeadersVisible = false;
                }
                for (int i = 0; i < dataGridView.Columns.Count; i++)
                {
                    DataGridViewComboBoxCell box = new DataGridViewComboBoxCell();
                    box.Items.Add(" ");
                    box.Items.Add("NAME");
                    box.Items.Add("LENGTH_(mm)");
                    box.Items.Add("WEIGHT_(g)");
                    box.Items.Add("DIAMETER_(mm)");
                    box.Items.Add("PRICE");
                    box.Items.Add("DISCOUNT");
                    // Each combo box starts on the blank entry, meaning the column is ignored.
                    box.Value = box.Items[0];
                    this.dataGridView[i, 0] = box;
                    if (HeaderExistence == 1)
                    {
                        dataGridView.Columns[i].HeaderText = DtSet[0][i].ToString();
                    }
                }
                // Preview size example: with a header and 10 file rows, 9 grid rows are added and
                // file rows 1 to 9 fill grid rows 1 to 9; without a header they fill grid rows 1
                // to 10. For longer files, copying stops at DtSet index 29.
                if (this.DtSet.Length > 30)
                {
                    dataGridView.Rows.Add(30);
                }
                else
                {
                    dataGridView.Rows.Add(this.DtSet.Length - HeaderExistence);
                }
                for (int i = HeaderExistence; i < this.DtSet.Length; i++)
                {
                    for (int j = 0; j < this.DtSet[0].Count; j++)
                    {
                        dataGridView.Rows[i + 1 - HeaderExistence].Cells[j].Value = this.DtSet[i][j].ToString();
                    }
                    // Data rows are read-only, so only the mapping row can be edited.
                    dataGridView.Rows[i + 1 - HeaderExistence].ReadOnly = true;
                    if (i == 29)
                    {
                        break;
                    }
                }
                progressBar.Value = 0;
                progressBar.Visible = false;
                this.Enabled = true;
                // Sorting is disabled so that grid row 0 stays the mapping row.
                foreach (DataGridViewColumn column in dataGridView.Columns)
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            catch (Exception EX)
            {
                // On failure the grid is emptied and the form re-enabled so a new file can be
                // chosen.
                this.dataGridView.Columns.Clear();
                this.dataGridView.Rows.Clear();
                progressBar.Visible = false;
                this.Enabled = true;
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), EX);
            }
        }
        /// <summary>
        /// Runs on the worker thread. For non-XLSX files it reads the text file, splitting on the
        /// first character of seperatorChar, up to the configured total number of points. XLSX
        /// files were already read into DtSet by the caller, so nothing happens for them here.
        /// </summary>
        private void CargarDataGridView_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                List<string>[] dtSet = new List<string>[0];
                if (Path.GetExtension(address).ToLower() != ".xlsx")
                {
                    FileOperations.resultListStringAndBoolLargeQtyPoints Result = FileOperations.readTXTfile(address, seperatorChar[0], Main.getConfiguration().TotalNumberOfPoints);
                    dtSet = Result.result;
                    DtSet = new List<string>[0];
                    DtSet = dtSet;
                    if (Result.moreThanOneMillionPoints == true)
                    {
                        // The warning is posted through Main.BeginInvoke because this code runs on
                        // the worker thread, not the UI thread.
                        Main.BeginInvoke(() => ToastNotification.Show(Main, "The file is too large to import, some points will no be imported...", null, 3000, eToastGlowColor.Red));
                    }
                }
            }
            catch(Exception EX)
            {
                // An empty DtSet makes the completion handler clear the grid.
                DtSet = new List<string>[0];
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), EX);
            }
        }
        /// <summary>
        /// Also runs when the form loads. It picks the separator, shows the dialog and refuses a
        /// file that is in use. It then locks the form with the bar at 50 and, for XLSX, reads the
        /// workbook here on the UI thread before starting CargarDataGridView.
        /// </summary>
        private void buttonSelectFile_Click(object sender, EventArgs e)
        {
            try
            {
                seperatorChar = "\t";
                // A custom separator counts only when the box is checked and not empty; otherwise
                // tab is used.
                if (checkBoxUseSeparator.Checked == true && textBoxSeparator.Text != "")
                {
                    seperatorChar = textBoxSeparator.Text;
                }
                OpenFileDialog saveFileDialog1 = new OpenFileDialog();
                saveFileDialog1.FilterIndex = 0;
                if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    addresUsed = saveFileDialog1.FileName;
                    if (FileOperations.FileInUse(saveFileDialog1.FileName))
                    {
                        ToastNotification.Show(this, "The file is being used...", null, 5000, eToastGlowColor.Red);
                        return;
                    }
                    // A .csv extension replaces any chosen separator with a comma.
                    if (Path.GetExtension(saveFileDialog1.FileName).ToLower() == ".csv")
                    {
                        seperatorChar = ",";
                    }
                    progressBar.Visible = true;
                    progressBar.Value = 50;
                    // The form stays disabled until CargarDataGridView_RunWorkerCompleted
                    // re-enables it.
                    this.Enabled = false;
                    address = saveFileDialog1.FileName;
                    List<string>[] dtSet = new List<string>[0];
                    if (Path.GetExtension(address).ToLower() == ".xlsx")
                    {
                        Main.getProgressBarItem().Value = 50;
                        FileOperations file = new FileOperations();
                        dtSet = file.readXLSXfile(address);
                        DtSet = new List<string>[0];
                        DtSet = dtSet;
                        Main.getProgressBarItem().Value = 0;
                    }
                    CargarDataGridView.RunWorkerAsync();
                }
            }
            catch (Exception EX)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), EX);
                progressBar.Visible = false;
                progressBar.Value = 0;
                this.Enabled = true;
            }
        }
        /// <summary>
        /// Unchecking also clears the text, which raises textBoxSeparator_TextChanged; that handler
        /// does not reload because the box is then unchecked.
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
            catch (Exception EX)
            { ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), EX); }
        }
        /// <summary>
        /// Checks that no two columns share a mapping other than the blank one, so two columns both
        /// set to NAME are refused, then starts the import pass. The import button stays disabled
        /// until the completion handler re-enables it or closes the form.
        /// </summary>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            try
            {
                // There is nothing to import until a file has been loaded into the grid.
                if (this.dataGridView.Rows.Count == 0)
                {
                    return;
                }
                for (int i = 0; i < dataGridView.Columns.Count - 1; i++)
                {
                    for (int j = i + 1; j < dataGridView.Columns.Count; j++)
                    {
                        if (dataGridView[i, 0].Value.ToString() == dataGridView[j, 0].Value.ToString() && dataGridView[i, 0].Value.ToString() != " ")
                        {
                            ToastNotification.Show(this, "You can't to choose the same columns two or more times...", null, 3000, eToastGlowColor.Red);
                            return;
                        }
                    }
                }

                progressBar.Visible = true;
                progressBar.Value = 0;
                buttonImport.Enabled = false;
                ImportBackgroundWorker.RunWorkerAsync();
            }
            catch (Exception EX)
            { ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), EX); }
        }
        /// <summary>
        /// button1 is also the form's CancelButton, so Escape closes the form as well.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Opens the file dialog as soon as the form loads.
        /// </summary>
        private void importDetonators_Load(object sender, EventArgs e)
        {
            buttonSelectFile.PerformClick();
        }
        /// <summary>
        /// Recomputes the separator. Once a file has been chosen and the box is checked, it reloads
        /// that file the same way as buttonSelectFile_Click so the preview shows the new split.
        /// Emptying the box while it is checked falls back to tab and still reloads.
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
                if (addresUsed != "" && checkBoxUseSeparator.Checked == true)
                {
                    if (FileOperations.FileInUse(addresUsed))
                    {
                        ToastNotification.Show(this, "The file is being used...", null, 5000, eToastGlowColor.Red);
                        return;
                    }
                    // For .csv files the comma still wins, so typing a separator reloads with the
                    // same split.
                    if (Path.GetExtension(addresUsed).ToLower() == ".csv")
                    {
                        seperatorChar = ",";
                    }
                    progressBar.Visible = true;
                    progressBar.Value = 50;
                    this.Enabled = false;
                    address = addresUsed;
                    List<string>[] dtSet = new List<string>[0];
                    if (Path.GetExtension(address).ToLower() == ".xlsx")
                    {
                        Main.getProgressBarItem().Value = 50;
                        FileOperations file = new FileOperations();
                        dtSet = file.readXLSXfile(address);
                        DtSet = new List<string>[0];
                        DtSet = dtSet;
                        Main.getProgressBarItem().Value = 0;
                    }
                    CargarDataGridView.RunWorkerAsync();
                }
            }
            catch (Exception EX)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), EX);
                progressBar.Visible = false;
                progressBar.Value = 0;
                this.Enabled = true;
            }
        }
        /// <summary>
        /// The Headers Name state is read only when the preview is rebuilt, so toggling it takes
        /// effect on the next load.
        /// </summary>
        private void checkBoxHeadersName_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
