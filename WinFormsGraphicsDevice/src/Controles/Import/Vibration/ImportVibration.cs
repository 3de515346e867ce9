/*
 * Lets the user pick a delimited text, CSV or .xlsx file of vibration records, preview its first
 * rows, tag columns with roles, and import every row as VibrationInfo items into the Attenuation
 * control. The click handler or a separator edit fills DtSet, directly for .xlsx or through the
 * CargarDataGridView worker for text, whose completion builds the grid under a row of role combo
 * boxes. The import button checks for repeated roles, then ImportBackgroundWorker reads that combo
 * row and DtSet. Its completion either shows the toastNotification message and keeps the form
 * open, or passes the list and role flags to the Attenuation control and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Error_Class;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Controles.FragmentationAndVibration;
using WinFormsGraphicsDevice.Properties;

namespace WinFormsGraphicsDevice.Controles.Import.Vibration
{
    public partial class ImportVibration : Form
    {
        /// <summary>
        /// Reads text files off the UI thread and, on completion, rebuilds the preview grid from
        /// DtSet.
        /// </summary>
        private BackgroundWorker CargarDataGridView;
        /// <summary>
        /// Turns DtSet into vibrationInfoList using the roles chosen in grid row 0; it supports
        /// cancellation and reports progress to progressBar.
        /// </summary>
        private BackgroundWorker ImportBackgroundWorker;
        /// <summary>
        /// Only the first character is passed to the text reader; it is tab by default, the typed
        /// character when the checkbox is on, and a comma for any .csv file.
        /// </summary>
        private string seperatorChar = "";
        /// <summary>
        /// Path read by the loading worker; set only after the in-use check passes.
        /// </summary>
        private string address;
        /// <summary>
        /// Last file the user chose, kept even when it was in use, so that changing the separator
        /// can reload it without reopening the dialog.
        /// </summary>
        private string addresUsed = "";
        /// <summary>
        /// Rows of the loaded file, one list of field strings per row; the .xlsx path fills it on
        /// the UI thread, the text path in CargarDataGridView_DoWork.
        /// </summary>
        public List<string>[] DtSet;
        public Main Main;
        /// <summary>
        /// Empty means the import may proceed; the import worker sets a message here and returns
        /// instead of throwing, and its completion shows it.
        /// </summary>
        private bool cancelateImport = false;
        private string toastNotification = "";
        /// <summary>
        /// Flags for TRAN, VERT, LONG and SUM in that order, true where a column was given that
        /// role; passed to the Attenuation control on success.
        /// </summary>
        private List<bool> buttonsEnabled = new List<bool>();
        private Attenuation attenuation;
        private bool startInitializating = true;
        private List<VibrationInfo> vibrationInfoList = new List<VibrationInfo>();

        public ImportVibration(Main Main,Attenuation attenuation)
        {
            this.Main = Main;
            this.attenuation = attenuation;
            InitializeComponent();
            CargarDataGridView = new BackgroundWorker();
            CargarDataGridView.WorkerReportsProgress = true;
            CargarDataGridView.DoWork += new DoWorkEventHandler(CargarDataGridView_DoWork);
            CargarDataGridView.RunWorkerCompleted += new RunWorkerCompletedEventHandler(CargarDataGridView_RunWorkerCompleted);

            ImportBackgroundWorker = new BackgroundWorker();
            ImportBackgroundWorker.WorkerReportsProgress = true;
            ImportBackgroundWorker.WorkerSupportsCancellation = true;
            ImportBackgroundWorker.DoWork += new DoWorkEventHandler(ImportBackgroundWorker_DoWork);
            ImportBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ImportBackgroundWorker_RunWorkerCompleted);
            ImportBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(ImportBackgroundWorker_ProgressChanged);
            startInitializating = false;
        }
        
        /// <summary>
        /// Runs on the worker thread. For .xlsx files DtSet was already filled by the caller, so
        /// only other extensions are read here, capped at the configured TotalNumberOfPoints.
        /// </summary>
        private void CargarDataGridView_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (Path.GetExtension(address).ToLower() != ".xlsx")
                {
                    List<string>[] Dt;
                    FileOperations.resultListStringAndBoolLargeQtyPoints result = FileOperations.readTXTfile(address, seperatorChar[0],Main.getConfiguration().TotalNumberOfPoints);
                    Dt = result.result;
                    DtSet = new List<string>[0];
                    DtSet = Dt;
                    if (result.moreThanOneMillionPoints)
                    {
                        // The toast is marshalled to Main's UI thread with BeginInvoke because
                        // this handler runs on the worker thread.
                        Main.BeginInvoke(new Action(() => DevComponents.DotNetBar.ToastNotification.Show(Main, "The file is too large to import, some points will no be imported...", null, 3000)));
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(),ex);
            }
        }

        /// <summary>
        /// Runs on the UI thread. An empty file, or an empty first row, leaves a blank grid and
        /// re-enables the form, which the caller disabled before starting the worker.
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
                // Column count comes from the first row of DtSet, so each preview row is filled
                // with that many fields.
                for (int i = 0; i < DtSet[0].Count; i++)
                {
                    dataGridView.Columns.Add("Col" + i.ToString(), "Column" + i.ToString());
                }
                dataGridView.Rows.Add(1);
                int font_color = 0;
                dataGridView.RowHeadersVisible = false;

                // Row 0 of every column becomes a combo box whose value the import worker reads as
                // that column's role; the blank entry means the column is ignored.
                for (int x = 0; x < dataGridView.Columns.Count; x++)
                {
                    DataGridViewComboBoxCell cbx = new DataGridViewComboBoxCell();
                    cbx.Items.Add(" ");
                    cbx.Items.Add("TRAN");
                    cbx.Items.Add("VERT");
                    cbx.Items.Add("LONG");
                    cbx.Items.Add("SUM");
                    cbx.Items.Add("DISTANCE");
                    cbx.Items.Add("CHARGE");
                    cbx.Value = cbx.Items[0];
                    dataGridView[x, 0] = cbx;
                    // font_color is 0, so headers stay "ColumnN" and the preview starts at
                    // DtSet[0].
                    if (font_color == 1) dataGridView.Columns[x].HeaderText = DtSet[0][x].ToString();
                }

                // Shows at most 30 data rows under the combo row: with 100 file rows the grid gets
                // 1 + 30 rows and DtSet[0..29] fill rows 1..30; with 5 file rows it gets 1 + 5.
                if (DtSet.Length > 30) dataGridView.Rows.Add(30);
                else dataGridView.Rows.Add(DtSet.Length - font_color);
                for (int j = 0; j < DtSet.Length; j++)
                {
                    for (int i = 0; i < DtSet[0].Count; i++)
                    {
                        dataGridView.Rows[j + 1].Cells[i].Value = DtSet[j + font_color][i].ToString();
                    }
                    if (j == 29)
                    {
                        break;
                    }
                }
                dataGridView.Rows[0].ReadOnly = false;
                progressBar.Value = 0;
                progressBar.Visible = false;
                Enabled = true;

                // Disabling sorting keeps the combo row fixed at the top.
                foreach (DataGridViewColumn column in dataGridView.Columns)
                {
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
            catch (System.Exception ex)
            {
                dataGridView.Columns.Clear();
                dataGridView.Rows.Clear();
                progressBar.Visible = false;
                Enabled = true;
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Column roles come from grid row 0; if a role appears twice the last column wins,
        /// although buttonImport_Click rejects repeats before starting this worker.
        /// </summary>
        private void ImportBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                int TRANS = -1;
                int VERT = -1;
                int LONG = -1;
                int DISTANCE = -1;
                int CHARGE = -1;
                int SUM = -1;
                for (int i = 0; i < dataGridView.Columns.Count; i++)
                {
                    string analisis = dataGridView[i, 0].Value.ToString();
                    switch (analisis)
                    {
                        case "TRAN":
                            TRANS = i;
                            break;
                        case "VERT":
                            VERT = i;
                            break;
                        case "LONG":
                            LONG = i;
                            break;
                        case "DISTANCE":
                            DISTANCE = i;
                            break;
                        case "CHARGE":
                            CHARGE = i;
                            break;
                        case "SUM":
                            SUM = i;
                            break;
                    }
                }
                // Every index is at least -1, so the sum is -4 only when none of TRAN, VERT, LONG
                // or SUM was chosen.
                if (TRANS + VERT + LONG + SUM == -4)
                {
                    toastNotification = "You must to choose TRAN or VERT or LONG or SUM col...";
                    return;
                }
                buttonsEnabled =  new List<bool>() {TRANS > -1, VERT > -1, LONG > -1, SUM > -1 };
                if (DISTANCE == -1)
                {
                    toastNotification = "You must to choose DISTANCE col...";
                    return;
                }
                if (CHARGE == -1)
                {
                    toastNotification = "You must to choose CHARGE col...";
                    return;
                }

                vibrationInfoList = new List<VibrationInfo>();
                // Parses every row of DtSet, not just the 30 in the preview. Progress runs from 0
                // to just under 50: row 50 of 100 reports 25.
                for (int i = 0; i < DtSet.Length; i++)
                {
                    this.ImportBackgroundWorker.ReportProgress((int)((i / (double)DtSet.Length) * 50));
                    VibrationInfo item = new VibrationInfo();
                    
                    // Once a field fails to parse, later fields in the row are not parsed and the
                    // row is dropped, so a text header row is skipped.
                    bool valid = true;
                    if(VERT > -1)
                    {
                        if(NumberComaDotChoose.tryParse(DtSet[i][VERT]))
                        {
                            item.Vert = Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[i][VERT]), 6);
                        }
                        else
                        {
                            valid = false;
                        }
                    }
                    else
                    {
                        // A component with no chosen column is stored as 2 instead of being
                        // parsed.
                        item.Vert = 2;
                    }

                    if (TRANS > -1)
                    {
                        if (NumberComaDotChoose.tryParse(DtSet[i][TRANS]) && valid == true)
                        {
                            item.Trans = Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[i][TRANS]), 6);
                        }
                        else
                        {
                            valid = false;
                        }
                    }
                    else
                    {
                        item.Trans = 2;
                    }

                    if (LONG > -1)
                    {
                        if (NumberComaDotChoose.tryParse(DtSet[i][LONG]) && valid == true)
                        {
                            item.Longi = Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[i][LONG]), 6);
                        }
                        else
                        {
                            valid = false;
                        }
                    }
                    else
                    {
                        item.Longi = 2;
                    }

                    if (SUM > -1)
                    {
                        if (NumberComaDotChoose.tryParse(DtSet[i][SUM]) && valid == true)
                        {
                            item.Sum = Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[i][SUM]), 6);
                        }
                        else
                        {
                            valid = false;
                        }
                    }
                    else
                    {
                        item.Sum = 2;
                    }

                    if (NumberComaDotChoose.tryParse(DtSet[i][CHARGE]) && valid == true) item.Charge = Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[i][CHARGE]), 6);
                    else
                    {
                        valid = false;
                    }

                    if (NumberComaDotChoose.tryParse(DtSet[i][DISTANCE]) && valid == true) item.Distance = Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[i][DISTANCE]), 6);
                    else
                    {
                        valid = false;
                    }

                    if (valid == true)
                    {
                        // Scaled distances from distance and charge: distance 100 with charge 25
                        // gives SdSquare 20; with charge 8, SdCubic is about 50.
                        item.SdSquare = item.Distance / Math.Sqrt(item.Charge);
                        item.SdCubic = item.Distance / Math.Pow(item.Charge, 0.3333333);
                        item.IsOutlier = false;
                        item.IsValid = true;
                        vibrationInfoList.Add(item);
                    }
                    
                }
                // Fewer than three parsed rows stops the import through the toast message.
                if(vibrationInfoList.Count < 3)
                {
                    cancelateImport = true;
                    toastNotification = "You don't have a valid number of points...";
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a row with fewer fields than a chosen column index, ends
                // up as this generic message.
                toastNotification = "The file could not be imported...";
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }        

        /// <summary>
        /// A pending message means failure: it is shown, cleared for the next attempt, and the
        /// import button is enabled again with the form left open.
        /// </summary>
        private void ImportBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (toastNotification != "")
                {
                    DevComponents.DotNetBar.ToastNotification.Show(Main, toastNotification, null, 3000);
                    toastNotification = "";
                    progressBar.Visible = false;
                    progressBar.Value = 0;
                    buttonImport.Enabled = true;
                    return;
                }
                // On success the Attenuation control gets the list and role flags before tryClick
                // is called, and this form then closes.
                attenuation.ListVibrationInfo = vibrationInfoList;
                attenuation.setButtonsEnabled(buttonsEnabled);
                attenuation.tryClick();
                Close();
            }
            catch (Exception ex)
            {
                Enabled = true;
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }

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

        /// <summary>
        /// Builds the separator, asks for a file and loads it. The form stays disabled until
        /// CargarDataGridView's completion handler re-enables it.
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
                OpenFileDialog openFile = new OpenFileDialog();
                if (openFile.ShowDialog(this) == DialogResult.OK)
                {
                    addresUsed = openFile.FileName;
                    if (FileOperations.FileInUse(openFile.FileName))
                    {
                        // The file is being use
                        DevComponents.DotNetBar.ToastNotification.Show(this, "The file is being used...", null, 5000);
                        return;
                    }
                    // A .csv extension forces a comma whatever separator the user typed.
                    if (Path.GetExtension(openFile.FileName).ToLower() == ".csv")
                    {
                        seperatorChar = ",";
                    }
                    progressBar.Visible = true;
                    progressBar.Value = 50;
                    Enabled = false;
                    address = openFile.FileName;
                    List<string>[] Dt = new List<string>[0];
                    // .xlsx files are read here on the UI thread while Main's progress bar shows
                    // 50, then 0; the worker sees the extension and skips reading.
                    if (Path.GetExtension(address).ToLower() == ".xlsx")
                    {
                        this.Main.getProgressBarItem().Value = 50;
                        FileOperations FileOperations = new FileOperations();
                        Dt = FileOperations.readXLSXfile(address);
                        DtSet = new List<string>[0];
                        DtSet = Dt;
                        this.Main.getProgressBarItem().Value = 0;
                    }
                    CargarDataGridView.RunWorkerAsync();
                }
            }
            catch (System.Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
                progressBar.Visible = false;
                progressBar.Value = 0;
                Enabled = true;
            }
        }

        /// <summary>
        /// Clearing the text on uncheck raises TextChanged, which resets the separator to tab and,
        /// because the box is now unchecked, does not reload.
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
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Recomputes the separator and, if a file was already chosen and the custom separator is
        /// on, reloads it the same way buttonSelectFile_Click does.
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
                if (addresUsed != "" && checkBoxUseSeparator.Checked)
                {
                    if (FileOperations.FileInUse(addresUsed))
                    {
                        // The file is being use
                        DevComponents.DotNetBar.ToastNotification.Show(this, "The file is being used...", null, 5000);
                        return;
                    }
                    if (Path.GetExtension(addresUsed).ToLower() == ".csv")
                    {
                        seperatorChar = ",";
                    }
                    progressBar.Visible = true;
                    progressBar.Value = 50;
                    Enabled = false;
                    address = addresUsed;
                    List<string>[] Dt = new List<string>[0];
                    if (Path.GetExtension(address).ToLower() == ".xlsx")
                    {
                        this.Main.getProgressBarItem().Value = 50;
                        FileOperations FileOperations = new FileOperations();
                        Dt = FileOperations.readXLSXfile(address);
                        DtSet = new List<string>[0];
                        DtSet = Dt;
                        this.Main.getProgressBarItem().Value = 0;
                    }
                    CargarDataGridView.RunWorkerAsync();
                }
            }
            catch (System.Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
                progressBar.Visible = false;
                progressBar.Value = 0;
                Enabled = true;
            }
        }

        /// <summary>
        /// Compares each pair of role cells: columns 0 and 2 both set to VERT stop the import,
        /// while any number of blank " " roles are allowed.
        /// </summary>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            try
            {
                for (int x = 0; x < dataGridView.Columns.Count - 1; x++)
                {
                    for (int y = x + 1; y < dataGridView.Columns.Count; y++)
                    {
                        if (Convert.ToString(dataGridView[x, 0].Value) == Convert.ToString(dataGridView[y, 0].Value) && Convert.ToString(dataGridView[x, 0].Value) != " ")
                        {
                            DevComponents.DotNetBar.ToastNotification.Show(this.Main, "You can't to choose the same columns two or more times...", null, 3000);
                            return;
                        }
                    }
                }
                cancelateImport = false;
                // No rows means no file has been loaded into the grid.
                if (dataGridView.Rows.Count == 0)
                {
                    return;
                }
                progressBar.Visible = true;
                progressBar.Value = 0;
                buttonImport.Enabled = false;
                toastNotification = "";
                ImportBackgroundWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Opens the file dialog as soon as the form is shown.
        /// </summary>
        private void ImportVibration_Load(object sender, EventArgs e)
        {
            this.buttonSelectFile.PerformClick();
        }
    }
}
