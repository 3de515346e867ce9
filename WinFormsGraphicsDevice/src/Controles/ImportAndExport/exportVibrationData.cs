using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Error_Class;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Topograph;
using WinFormsGraphicsDevice.Class.WebServices;
using WinFormsGraphicsDevice.Controles.FragmentationAndVibration;

namespace WinFormsGraphicsDevice.Controles.ImportAndExport {
    public partial class exportVibrationData : Form {

        Main Main;
        WebProject WebProject;
        BackgroundWorker CargarDataGridView;
        string address = "";
        string addresUsed = "";
        String seperatorChar = "";
        /// <summary>
        /// Parsed file contents: one list of cell strings per record, in file column order. It is
        /// filled by the loaders, read by the grid builder and the import, and its X/Y cells are
        /// overwritten in place by buttonX1_Click.
        /// </summary>
        public List<string>[] DtSet;
        /// <summary>
        /// Set during import when positions come from LATITUDE/LONGITUDE; it then selects the
        /// lat/long to UTM direction of the final conversion.
        /// </summary>
        bool useLatLng = false;
        /// <summary>
        /// Pending error text for exitMessage. An empty string means there is nothing to show.
        /// </summary>
        string toastNotification = "";
        public uploadSeismographData uploadSeismographData = null;
        BackgroundWorker ImportBackgroundWorker;
        /// <summary>
        /// Per-row parsed values, rebuilt on each import. A row's values are appended in the same
        /// loop pass that builds its record, so Last() on each list returns that row's value when
        /// the record is created.
        /// </summary>
        List<double> xList = new List<double>();
        List<double> yList = new List<double>();
        List<double> longList = new List<double>();
        List<double> vertList = new List<double>();
        List<double> transvList = new List<double>();
        List<double> sumList = new List<double>();
        List<double> distList = new List<double>();
        List<double> chargeList = new List<double>();
        List<double> accelerationList = new List<double>();
        List<double> frequencyList = new List<double>();
        List<double> fkList = new List<double>();
        List<double> v1List = new List<double>();
        List<string> labelList = new List<string>();
        List<double> latitudeList = new List<double>();
        List<double> longitudeList = new List<double>();
        List<string> blastNameList = new List<string>();

        /// <summary>
        /// Grid column chosen for each field by the import; -1 means the field is not mapped.
        /// </summary>
        int xCol = -1;
        int yCol = -1;
        int longCol = -1;
        int vertCol = -1;
        int transvCol = -1;
        int sumCol = -1;
        int distanceCol = -1;
        int chargeCol = -1;
        int accelerationCol = -1;
        int frequencyCol = -1;
        int fkCol = -1;
        int v1Col = -1;
        int labelCol = -1;
        int latitudeCol = -1;
        int longitudeCol = -1;
        int basedGCol = -1;

        /// <summary>
        /// Columns of the per-direction frequency and acceleration options (L, V, T); -1 when not
        /// mapped.
        /// </summary>
        int freqL = -1;
        int freqV = -1;
        int freqT = -1;
        int acelL = -1;
        int acelV = -1;
        int acelT = -1;

        /// <summary>
        /// Shared with the chooseFkOrAcceleration dialog, which receives this form; the import
        /// reads Selected and repeat after that dialog closes and resets the object at the start of
        /// each parse.
        /// </summary>
        public selectFkOrAcceleration selectFkOrAcceleration = new selectFkOrAcceleration() { repeat = false };
        /// <summary>
        /// Zone and hemisphere used by both UTM conversions; they start at 30 and "N". The
        /// selectZoneAndHemisphere dialog is given this form, and zoneValid is read once it closes.
        /// </summary>
        public int zone = 30;
        public string hemisphere = "N";
        public bool zoneValid = true;

        /// <summary>
        /// Records built by the last import; the list is replaced at the start of each import and
        /// again when its values are rounded.
        /// </summary>
        List<vibrationData> vibrationDataList = new List<vibrationData>();

        /// <summary>
        /// Form that loads seismograph data from a file and prepares it for upload
        /// </summary>
        /// <param name="Main"></param>
        /// <param name="WebProject"></param>
        /// <param name="uploadSeismographData"></param>
        public exportVibrationData(Main Main, WebProject WebProject, WinFormsGraphicsDevice.Controles.FragmentationAndVibration.uploadSeismographData uploadSeismographData) {

            // The references are stored before InitializeComponent so that the Load handler, which
            // opens the file picker straight away, can already reach Main.
            this.uploadSeismographData = uploadSeismographData;
            this.Main = Main;
            this.WebProject = WebProject;
            InitializeComponent();
            // The file loader reports completion only; its completion handler builds the grid on
            // the UI thread.
            CargarDataGridView = new BackgroundWorker();
            CargarDataGridView.WorkerReportsProgress = true;
            CargarDataGridView.DoWork += CargarDataGridView_DoWork;
            CargarDataGridView.RunWorkerCompleted += CargarDataGridView_RunWorkerCompleted;
            // Progress reported on this worker moves the progress bar through
            // ImportBackgroundWorker_ProgressChanged.
            ImportBackgroundWorker = new BackgroundWorker();
            ImportBackgroundWorker.WorkerReportsProgress = true;
            ImportBackgroundWorker.WorkerSupportsCancellation = true;
            ImportBackgroundWorker.DoWork += ImportBackgroundWorker_DoWork;
            ImportBackgroundWorker.RunWorkerCompleted += ImportBackgroundWorker_RunWorkerCompleted;
            ImportBackgroundWorker.ProgressChanged += ImportBackgroundWorker_ProgressChanged;
        }

        private void ImportBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            try {
                // ProgressBar.Value throws for a value outside Minimum..Maximum; such an exception
                // is logged and the bar keeps its old value.
                progressBar.Value = e.ProgressPercentage;
            } catch (Exception ex) {
                ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
            }
        }

        private void ImportBackgroundWorker_DoWork(object sender, DoWorkEventArgs e) {

        }

        private void ImportBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            try {
                // A pending message takes the error path: it shows the toast, clears the message,
                // restores the controls and stops before anything is converted or uploaded.
                if (toastNotification != "") {
                    ToastNotification.Show(this, toastNotification, null, 3000, eToastGlowColor.None);
                    toastNotification = "";
                    buttonImport.Enabled = true;
                    progressBar.Visible = false;
                    progressBar.Value = 0;
                    this.Enabled = true;
                    return;
                }
                // Values are rounded to three decimals with Math.Round's default midpoint rule, so
                // 2.0005 becomes 2.0 and 2.0015 becomes 2.002.
                vibrationDataList = vibrationDataList.Select(x => new vibrationData() {
                    acceleration = Math.Round(x.acceleration, 3),
                    x = Math.Round(x.x, 3),
                    charge = Math.Round(x.charge, 3),
                    distance = Math.Round(x.distance, 3),
                    fk = Math.Round(x.fk, 3),
                    frequency = Math.Round(x.frequency, 3),
                    labelName = x.labelName,
                    lon = Math.Round(x.lon, 3),
                    sum = Math.Round(x.sum, 3),
                    tran = Math.Round(x.tran, 3),
                    v1 = Math.Round(x.v1, 3),
                    vert = Math.Round(x.vert, 3),
                    y = Math.Round(x.y, 3),
                    blastName = x.blastName
                }).ToList();

                // The converter takes zone and hemisphere from this form's public fields; any
                // hemisphere text other than "N" counts as southern.
                ConvertBetweenUTMandLatLong utmConverter = new ConvertBetweenUTMandLatLong();
                utmConverter.Hemi = hemisphere == "N" ? ConvertBetweenUTMandLatLong.Hemisphere.Northern : ConvertBetweenUTMandLatLong.Hemisphere.Southern;
                utmConverter.Zone = zone;
                for (int i = 0; i < vibrationDataList.Count; i++) {
                    vibrationData vibrationData = vibrationDataList[i];
                    if (useLatLng) {
                        //Calculate x and y
                        utmConverter.ToUTM(vibrationData.latitude, vibrationData.longitude);
                        vibrationData.x = utmConverter.X;
                        vibrationData.y = utmConverter.Y;
                    } else {
                        //Calculate latitude and longitude
                        utmConverter.ToLatLon(vibrationData.x, vibrationData.y, (int)(utmConverter.Zone), utmConverter.Hemi);
                        vibrationData.latitude = utmConverter.Latitude;
                        vibrationData.longitude = utmConverter.Longitude;
                    }
                }
                // Hands the converted list to the upload form and closes this one.
                uploadSeismographData.prepareDataUpload(vibrationDataList);
                this.Close();

            } catch {
            }

        }

        private void CargarDataGridView_DoWork(object sender, DoWorkEventArgs e) {
            try {
                // .xlsx data was already read into DtSet on the UI thread by the caller, so the
                // worker returns early and only its completion handler runs.
                if (Path.GetExtension(address).ToLower() == ".xlsx") return;
                // Only the first character of the separator is used; the callers always leave it
                // non-empty (tab, comma or the one-character text box value). The configured point
                // total caps how many values are read.
                FileOperations.resultListStringAndBoolLargeQtyPoints loadfileInfo = FileOperations.readTXTfile(address, seperatorChar[0], Main.getConfiguration().TotalNumberOfPoints);
                List<string>[] listAux = loadfileInfo.result;
                DtSet = new List<string>[0];
                DtSet = listAux;
                // The toast is shown through BeginInvoke because this runs on the worker thread
                // and controls must be touched on the UI thread.
                if (loadfileInfo.moreThanOneMillionPoints) {
                    this.BeginInvoke(new MethodInvoker(() => ToastNotification.Show(this, "The file is too large to import, some points will no be imported...", null, 3000, eToastGlowColor.None)));
                }
            } catch (Exception ex) {
                // On failure DtSet keeps whatever it held before; the completion handler then
                // either shows that data or clears the grid.
                ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
            }
        }
        private void CargarDataGridView_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            try {
                // An empty result clears the grid and re-enables the form, which the callers
                // disabled before starting the load. A null DtSet throws here instead and ends in
                // the catch below, with the same result.
                if (DtSet.Length == 0) {
                    dataGridView.Columns.Clear();
                    dataGridView.Rows.Clear();
                    progressBar.Visible = false;
                    this.Enabled = true;
                    return;
                }
                if (DtSet[0].Count == 0) {
                    dataGridView.Columns.Clear();
                    dataGridView.Rows.Clear();
                    progressBar.Visible = false;
                    this.Enabled = true;
                    return;
                }

                // Columns are created from the first record only, so every later record must have
                // at least that many cells; a shorter record throws in the fill loop and the catch
                // clears the grid.
                dataGridView.Columns.Clear();
                dataGridView.Rows.Clear();
                // EditOnEnter opens the combo box as soon as a mapping cell gets focus, with no
                // extra click.
                dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;
                //Create the columns
                for (int i = 0; i < DtSet[0].Count; i++) {
                    dataGridView.Columns.Add("Col" + i.ToString(), "Column" + i.ToString());
                }
                // Grid row 0 is the mapping row; file records start at grid row 1, so grid row r
                // shows DtSet[r - 1].
                dataGridView.Rows.Add();
                int row = 0;
                dataGridView.RowHeadersVisible = false;
                // The mapping saved by the last import is a '-'-separated list of option codes,
                // one per column, for example "2-6-0". If it cannot be read, every column starts
                // blank.
                List<DatabaseDefaultConfiguration> dbDefaultConfiguration = DatabaseExtraction.getAllConfigurations();
                List<String> columnConfiguration = new List<string>();
                if (dbDefaultConfiguration.Any(x => x.configName == "exportSeismographColumns")) {
                    try {
                        columnConfiguration = dbDefaultConfiguration.First(x => x.configName == "exportSeismographColumns").stringValue.Split('-').ToList();
                    } catch { }
                }
                for (int i = 0; i < dataGridView.Columns.Count; i++) {
                    // Every column gets its own combo cell with the same option list. The twelve
                    // extra acceleration, frequency, Fk and V1 options are added only when the
                    // current user's company name matches one fixed value; otherwise the list
                    // holds only blank, the eleven basic fields and BLAST_NAME.
                    DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
                    cell.Items.Add(" ");
                    cell.Items.Add("NAME/LABEL");
                    cell.Items.Add("X");
                    cell.Items.Add("Y");
                    cell.Items.Add("LATITUDE");
                    cell.Items.Add("LONGITUDE");
                    cell.Items.Add("VERT");
                    cell.Items.Add("TRANSV");
                    cell.Items.Add("LONG");
                    cell.Items.Add("SUM");
                    cell.Items.Add("DISTANCE");
                    cell.Items.Add("CHARGE");
                    if (Main.getUsuario().Company.ToLower() == "telsaren") {
                        cell.Items.Add("ACCELERATION(m/s²)");
                        cell.Items.Add("ACCELERATION(m/s²) V");
                        cell.Items.Add("ACCELERATION(m/s²) T");
                        cell.Items.Add("ACCELERATION(m/s²) L");
                        cell.Items.Add("FREQUENCY(Hz)");
                        cell.Items.Add("FREQUENCY(Hz) V");
                        cell.Items.Add("FREQUENCY(Hz) T");
                        cell.Items.Add("FREQUENCY(Hz) L");
                        cell.Items.Add("Fk");
                        cell.Items.Add("V1");
                    }
                    cell.Items.Add("BLAST_NAME");
                    // A non-numeric saved code makes Convert.ToInt32 throw, and a negative one
                    // makes the Items lookup throw; either ends in the outer catch, which clears
                    // the whole grid.
                    if (i < columnConfiguration.Count) {
                        // Each saved entry is a position in the option list above, written by
                        // buttonImport_Click as 0 for blank, 2 for X and so on up to 22 for
                        // BLAST_NAME. Those codes follow the order of the Items.Add calls with
                        // every option present, so reordering or inserting options changes what a
                        // saved mapping selects. Saved entries beyond the last column are ignored,
                        // and a column beyond the saved list starts blank.
                        // Code 22 (BLAST_NAME) is the last option in either list; a code the
                        // shorter list does not offer starts blank.
                        int code = Convert.ToInt32(columnConfiguration[i]);
                        if (code == 22) code = cell.Items.Count - 1;
                        else if (code >= cell.Items.Count - 1) code = 0;
                        cell.Value = cell.Items[code];
                    }
                    // Assigning the cell replaces the default text cell of row 0, giving that
                    // column its drop-down.
                    dataGridView[i, 0] = cell;
                    if (row == 1) {
                        dataGridView.Columns[i].HeaderText = DtSet[0][i].ToString();

                    }
                }
                // The loop runs once per DtSet record and appends one grid row per record after
                // the mapping row.
                for (int i = 0; i < DtSet.Length; i++) {
                    dataGridView.Rows.Add();
                    for (int j = 0; j < DtSet[0].Count; j++) {
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[j].Value = DtSet[i + row][j].ToString();
                    }
                }
                dataGridView.Rows[0].ReadOnly = false;
                progressBar.Value = 0;
                progressBar.Visible = false;
                this.Enabled = true;
                // Sorting is turned off because sorting a column would move the mapping row away
                // from row 0, which every later step reads as the mapping.
                foreach (DataGridViewColumn c in dataGridView.Columns) {
                    c.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                // Only row 0 stays editable; the data rows are shown for reference and are not
                // changed from the grid.
                for (int i = 1; i < dataGridView.Rows.Count; i++) {
                    dataGridView.Rows[i].ReadOnly = true;
                }
            } catch (System.Exception ex) {
                // Any failure leaves an empty grid and an enabled form, so the user can pick a
                // file again.
                dataGridView.Columns.Clear();
                dataGridView.Rows.Clear();
                progressBar.Visible = false;
                this.Enabled = true;
                ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
            }
        }



        /// <summary>
        /// Click on select file (search)
        /// </summary>
        public void buttonSelectFile_Click(object sender, EventArgs e) {
            try {
                // The separator is tab unless the user ticked the option and typed a character; a
                // .csv file is then forced to comma whatever was typed.
                seperatorChar = "\t";
                if (checkBoxUseSeparator.Checked && textBoxSeparator.Text != "") {
                    seperatorChar = textBoxSeparator.Text;
                }

                OpenFileDialog OpenFileDialog1 = new OpenFileDialog();
                OpenFileDialog1.FilterIndex = 0;
                // A cancelled dialog returns before the form is disabled, so nothing else changes.
                if (OpenFileDialog1.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                    return;
                // The path is remembered before the in-use check so that a later separator change
                // can reload the same file.
                addresUsed = OpenFileDialog1.FileName;
                if (FileOperations.FileInUse(OpenFileDialog1.FileName)) {
                    ToastNotification.Show(this, "The file is being used...", null, 5000, eToastGlowColor.None);
                    return;
                }
                if (System.IO.Path.GetExtension(OpenFileDialog1.FileName).ToLower() == ".csv") {
                    seperatorChar = ",";
                }

                progressBar.Visible = true;
                progressBar.Value = 50;
                // The form stays disabled until CargarDataGridView_RunWorkerCompleted or the catch
                // below re-enables it.
                this.Enabled = false;
                address = OpenFileDialog1.FileName;
                List<String>[] listAux = new List<string>[0];
                // .xlsx files are read here on the UI thread and also drive the main window's
                // progress item; the worker started below then returns early, so the grid is still
                // built by its completion handler.
                if (Path.GetExtension(address).ToLower() == ".xlsx") {
                    Main.getProgressBarItem().Value = 50;
                    FileOperations fileOperations = new FileOperations();
                    listAux = fileOperations.readXLSXfile(address);
                    DtSet = new List<string>[0];
                    DtSet = listAux;
                    Main.getProgressBarItem().Value = 0;
                }

                // RunWorkerAsync throws if the loader is still busy; the catch then logs the error
                // and re-enables the form.
                CargarDataGridView.RunWorkerAsync();

            } catch (Exception ex) {
                ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                progressBar.Visible = false;
                progressBar.Value = 0;
                this.Enabled = true;
            }
        }


        /// <summary>
        /// Reloads the file when the separator text changes
        /// </summary>
        private void textBoxSeparator_TextChanged(object sender, EventArgs e) {
            try {
                // The separator is recomputed the same way as in buttonSelectFile_Click, including
                // the forced comma for .csv files.
                seperatorChar = "\t";
                if (checkBoxUseSeparator.Checked && textBoxSeparator.Text != "") {
                    seperatorChar = textBoxSeparator.Text;
                }
                // A reload happens only once a file has been chosen and the custom separator is
                // active. When the box is cleared by unticking the option, the unchecked box stops
                // the reload.
                if (addresUsed != "" && checkBoxUseSeparator.Checked) {

                    if (FileOperations.FileInUse(addresUsed)) {
                        ToastNotification.Show(this, "The file is being used...", null, 5000, eToastGlowColor.None);
                        return;
                    }
                    if (System.IO.Path.GetExtension(addresUsed).ToLower() == ".csv") {
                        seperatorChar = ",";
                    }

                    progressBar.Visible = true;
                    progressBar.Value = 50;
                    this.Enabled = false;
                    address = addresUsed;

                    // The rest repeats the load path of buttonSelectFile_Click for the remembered
                    // file.
                    List<String>[] listAux = new List<string>[0];
                    if (Path.GetExtension(address).ToLower() == ".xlsx") {
                        Main.getProgressBarItem().Value = 50;
                        FileOperations fileOperations = new FileOperations();
                        listAux = fileOperations.readXLSXfile(address);
                        DtSet = new List<string>[0];
                        DtSet = listAux;
                        Main.getProgressBarItem().Value = 0;
                    }

                    CargarDataGridView.RunWorkerAsync();

                }
            } catch (Exception ex) {
                ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                progressBar.Visible = false;
                progressBar.Value = 0;
                this.Enabled = true;
            }
        }


        /// <summary>
        /// User checks or unchecks the check box separator
        /// </summary>
        private void checkBoxUseSeparator_CheckedChanged(object sender, EventArgs e) {
            try {
                // The text box is usable only while the option is ticked. Clearing it on untick
                // raises TextChanged, which then resets the separator to tab without reloading.
                textBoxSeparator.Enabled = checkBoxUseSeparator.Checked;
                if (!checkBoxUseSeparator.Checked) {
                    textBoxSeparator.Text = "";
                }
            } catch (Exception ex) {
                ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
            }
        }
        private void checkBoxHeadersName_CheckedChanged(object sender, EventArgs e) {
        }

        private void buttonImport_Click(object sender, EventArgs e) {
            try {
                for (int i = 0; i < dataGridView.Columns.Count - 1; i++) {
                    for (int j = i + 1; j < dataGridView.Columns.Count; j++) {
                        if (dataGridView[i, 0].ToString() == dataGridView[j, 0].ToString() && dataGridView[i, 0].ToString() != " ") {
                            ToastNotification.Show(this, "You can't to choose the same columns two or more times...", null, 3000, eToastGlowColor.None);
                            return;
                        }
                    }
                }
                // Fewer than two rows means only the mapping row exists, so there is no data to
                // import.
                if (dataGridView.Rows.Count < 2) {
                    return;
                }
                // Resets the controls and every column index before reading the mapping again, so
                // nothing from an earlier attempt carries over.
                progressBar.Visible = true;
                progressBar.Value = 0;
                buttonImport.Enabled = false;
                toastNotification = "";
                useLatLng = false;
                toastNotification = "";
                xCol = -1;
                yCol = -1;
                longCol = -1;
                vertCol = -1;
                transvCol = -1;
                sumCol = -1;
                distanceCol = -1;
                chargeCol = -1;
                accelerationCol = -1;
                frequencyCol = -1;
                fkCol = -1;
                v1Col = -1;
                labelCol = -1;
                latitudeCol = -1;
                longitudeCol = -1;
                freqL = -1;
                freqV = -1;
                freqT = -1;
                acelL = -1;
                acelV = -1;
                acelT = -1;
                basedGCol = -1;
                int blastName = -1;
                vibrationDataList = new List<vibrationData>();

                // Rejects any option other than blank that is chosen in two columns; unselected
                // (null) cells are skipped.
                for (int i = 0; i < dataGridView.Columns.Count - 1; i++) {
                    for (int j = i + 1; j < dataGridView.Columns.Count; j++) {
                        if (dataGridView[i, 0].Value != null && dataGridView[j, 0].Value != null && dataGridView[i, 0].Value.ToString() == dataGridView[j, 0].Value.ToString() && dataGridView[j, 0].Value.ToString() != " ") {
                            toastNotification = "The option " + dataGridView[j, 0].Value.ToString() + " was chosen more than 1 time...";
                            exitMessage();
                            return;
                        }
                    }
                }
                // Makes sure the zone and hemisphere dialog opens at most once per import, on the
                // first row that is parsed.
                bool zoneQuest = true;
                // Records the grid column of each chosen option; blank and unselected columns
                // leave their field at -1.
                for (int i = 0; i < dataGridView.Columns.Count; i++) {
                    if (dataGridView[i, 0].Value != null) {
                        switch (dataGridView[i, 0].Value.ToString()) {
                            case "X":
                                xCol = i;
                                break;
                            case "Y":
                                yCol = i;
                                break;
                            case "LONG":
                                longCol = i;
                                break;
                            case "VERT":
                                vertCol = i;
                                break;
                            case "TRANSV":
                                transvCol = i;
                                break;
                            case "SUM":
                                sumCol = i;
                                break;
                            case "DISTANCE":
                                distanceCol = i;
                                break;
                            case "CHARGE":
                                chargeCol = i;
                                break;
                            case "ACCELERATION(m/s²)":
                                accelerationCol = i;
                                break;
                            case "ACCELERATION(m/s²) L":
                                acelL = i;
                                break;
                            case "ACCELERATION(m/s²) V":
                                acelV = i;
                                break;
                            case "ACCELERATION(m/s²) T":
                                acelT = i;
                                break;
                            case "FREQUENCY(Hz)":
                                frequencyCol = i;
                                break;
                            case "FREQUENCY(Hz) L":
                                freqL = i;
                                break;
                            case "FREQUENCY(Hz) V":
                                freqV = i;
                                break;
                            case "FREQUENCY(Hz) T":
                                freqT = i;
                                break;
                            case "Fk":
                                fkCol = i;
                                break;
                            case "V1":
                                v1Col = i;
                                break;
                            case "NAME/LABEL":
                                labelCol = i;
                                break;
                            case "LATITUDE":
                                latitudeCol = i;
                                break;
                            case "LONGITUDE":
                                longitudeCol = i;
                                break;
                            case "BLAST_NAME":
                                blastName = i;
                                break;
                        }
                    }
                }

                // A single FREQUENCY(Hz) column and the per-direction frequency columns exclude
                // each other; the same holds for acceleration below.
                if (frequencyCol != -1) {
                    if (freqT != -1 || freqL != -1 || freqV != -1) {
                        toastNotification = "You must to choose: import only FREQUENCY(Hz) column or the frequencies for each direction...";
                        exitMessage();
                        return;
                    }
                }
                if (accelerationCol != -1) {
                    if (acelT != -1 || acelL != -1 || acelV != -1) {
                        toastNotification = "You must to choose: import only ACCELERATION(m/s²) column or the accelerations for each direction...";
                        exitMessage();
                        return;
                    }
                }
                // Column indices are 0 or more, so the three indices add up to -3 only when none
                // is mapped. Example: only L mapped, at column 4, gives 4 - 1 - 1 = 2, so the
                // import is refused.
                if (freqT == -1 || freqL == -1 || freqV == -1) {
                    if (freqT + freqL + freqV != -3) {
                        toastNotification = "You must to choose: FREQUENCY(Hz) L, FREQUENCY(Hz)  V and FREQUENCY(Hz)  T...";
                        exitMessage();
                        return;
                    }
                }
                if (acelT == -1 || acelL == -1 || acelV == -1) {
                    if (acelT + acelL + acelV != -3) {
                        toastNotification = "You must to choose: ACCELERATION(m/s²) L, ACCELERATION(m/s²)  V and ACCELERATION(m/s²)  T...";
                        exitMessage();
                        return;
                    }
                }

                // The user must map some position columns, then LONG, VERT, TRANSV, SUM, DISTANCE
                // and CHARGE, in that order; the first field that is missing stops the import with
                // its own message.
                if (xCol == -1 && yCol == -1 && latitudeCol == -1 && longitudeCol == -1) {
                    toastNotification = "You must to choose column with position Information...";
                    exitMessage();
                    return;
                }
                if (longCol == -1) {
                    toastNotification = "You must to choose LONG column...";
                    exitMessage();
                    return;
                }

                if (vertCol == -1) {
                    toastNotification = "You must to choose VERT column...";
                    exitMessage();
                    return;
                }
                if (transvCol == -1) {
                    toastNotification = "You must to choose TRANSV column...";
                    exitMessage();
                    return;
                }
                if (sumCol == -1) {
                    toastNotification = "You must to choose SUM column...";
                    exitMessage();
                    return;
                }
                if (distanceCol == -1) {
                    toastNotification = "You must to choose DISTANCE column...";
                    exitMessage();
                    return;
                }
                if (chargeCol == -1) {
                    toastNotification = "You must to choose CHARGE column...";
                    exitMessage();
                    return;
                }


                // Positions come either from X/Y or from LATITUDE/LONGITUDE, and the chosen pair
                // must be complete; after these checks xCol != -1 also means yCol != -1.
                if (xCol != -1 || yCol != -1) {
                    if (latitudeCol != -1 || longitudeCol != -1) {
                        toastNotification = "You must to choose: Lat, Lng information or X Y information, not both...";
                        exitMessage();
                        return;
                    }
                }
                if (xCol == -1 && yCol == -1) {
                    if (latitudeCol == -1 || longitudeCol == -1) {
                        toastNotification = "You must to choose both: Lat and Lng...";
                        exitMessage();
                        return;
                    }
                } else {
                    if (xCol == -1 || yCol == -1) {
                        toastNotification = "You must to choose both: X and Y...";
                        exitMessage();
                        return;
                    }
                }


                // Acceleration and frequency are accepted only as a pair; the same holds for Fk
                // and V1 below.
                if (accelerationCol != -1 || frequencyCol != -1) {
                    if (accelerationCol == -1 || frequencyCol == -1) {
                        toastNotification = "ACCELERATION(m/s²) column and FREQUENCY(Hz) must to be selected together...";
                        exitMessage();
                        return;
                    }
                }

                if (fkCol != -1 || v1Col != -1) {
                    if (fkCol == -1 || v1Col == -1) {
                        toastNotification = "Fk column and V1 must to be selected together...";
                        exitMessage();
                        return;
                    }
                }

                xList = new List<double>();
                yList = new List<double>();
                longList = new List<double>();
                vertList = new List<double>();
                transvList = new List<double>();
                sumList = new List<double>();
                distList = new List<double>();
                chargeList = new List<double>();
                accelerationList = new List<double>();
                frequencyList = new List<double>();
                fkList = new List<double>();
                v1List = new List<double>();
                latitudeList = new List<double>();
                longitudeList = new List<double>();
                blastNameList = new List<string>();

                // A new object per import means the Fk/acceleration question is asked again rather
                // than reusing the last answer.
                selectFkOrAcceleration = new selectFkOrAcceleration() { repeat = false };
                for (int i = 0; i < DtSet.Length; i++) {
                    // Parsing maps onto the first half of the bar: row 50 of 100 reports 25.
                    ImportBackgroundWorker.ReportProgress((int)((i / (double)DtSet.Length) * 50));
                    // add marks the row as usable; once one required value fails to parse, the
                    // later required values are not read and the row is skipped without a message.
                    bool add = true;
                    if (xCol != -1) {
                        if (zoneQuest) {
                            zoneQuest = false;
                            // The dialog is given this form and is read back through zoneValid; if
                            // it is not valid, the import stops before any row is stored.
                            selectZoneAndHemisphere selectZoneAndHemisphere = new selectZoneAndHemisphere(this);
                            selectZoneAndHemisphere.TopMost = true;
                            selectZoneAndHemisphere.Owner = Main;
                            selectZoneAndHemisphere.ShowDialog();
                        }
                        if (!zoneValid) {
                            toastNotification = "You need to choose zone and hemisphere...";
                            exitMessage();
                            return;
                        }
                        if (NumberComaDotChoose.tryParse(DtSet[i][xCol])) {
                            xList.Add(NumberComaDotChoose.DotComaSelection(DtSet[i][xCol]));
                        } else {
                            add = false;
                        }
                        if (add) {
                            if (NumberComaDotChoose.tryParse(DtSet[i][yCol])) {
                                yList.Add(NumberComaDotChoose.DotComaSelection(DtSet[i][yCol]));
                            } else {
                                add = false;
                            }
                        }
                        // Latitude and longitude are placeholders here and are filled by the UTM
                        // to lat/long conversion after all rows are parsed.
                        latitudeList.Add(0);
                        longitudeList.Add(0);
                    } else {
                        // Lat/long input selects the other conversion direction; X and Y get
                        // placeholders and are computed from latitude and longitude later.
                        useLatLng = true;
                        if (NumberComaDotChoose.tryParse(DtSet[i][latitudeCol])) {
                            latitudeList.Add(NumberComaDotChoose.DotComaSelection(DtSet[i][latitudeCol]));
                        } else {
                            add = false;
                        }
                        if (add) {
                            if (NumberComaDotChoose.tryParse(DtSet[i][longitudeCol])) {
                                longitudeList.Add(NumberComaDotChoose.DotComaSelection(DtSet[i][longitudeCol]));
                            } else {
                                add = false;
                            }
                        }
                        xList.Add(0);
                        yList.Add(0);
                    }

                    if (add) {
                        if (NumberComaDotChoose.tryParse(DtSet[i][longCol])) {
                            longList.Add(NumberComaDotChoose.DotComaSelection(DtSet[i][longCol]));
                        } else {
                            add = false;
                        }
                    }
                    if (add) {
                        if (NumberComaDotChoose.tryParse(DtSet[i][vertCol])) {
                            vertList.Add(NumberComaDotChoose.DotComaSelection(DtSet[i][vertCol]));
                        } else {
                            add = false;
                        }
                    }
                    if (add) {
                        if (NumberComaDotChoose.tryParse(DtSet[i][transvCol])) {
                            transvList.Add(NumberComaDotChoose.DotComaSelection(DtSet[i][transvCol]));
                        } else {
                            add = false;
                        }
                    }
                    if (add) {
                        if (NumberComaDotChoose.tryParse(DtSet[i][sumCol])) {
                            sumList.Add(NumberComaDotChoose.DotComaSelection(DtSet[i][sumCol]));
                        } else {
                            add = false;
                        }
                    }
                    if (add) {
                        if (NumberComaDotChoose.tryParse(DtSet[i][distanceCol])) {
                            // With Use Imperial ticked, distance is divided by 3.281 (feet to
                            // metres); 328.1 becomes 100.
                            distList.Add(NumberComaDotChoose.DotComaSelection(DtSet[i][distanceCol]) / (useImperial.Checked ? 3.281 : 1.0));
                        } else {
                            add = false;
                        }
                    }
                    if (add) {
                        if (NumberComaDotChoose.tryParse(DtSet[i][chargeCol])) {
                            // With Use Imperial ticked, charge is divided by 2.205 (pounds to
                            // kilograms); 22.05 becomes 10.
                            chargeList.Add(NumberComaDotChoose.DotComaSelection(DtSet[i][chargeCol]) / (useImperial.Checked ? 2.205 : 1.0));
                        } else {
                            add = false;
                        }
                    }
                    string label = "";
                    if (labelCol != -1) {
                        label = DtSet[i][labelCol];
                    }
                    // addAceleration and addFk track whether this row has a usable, positive
                    // acceleration-and-frequency pair and a usable Fk-and-V1 pair; an unparsable
                    // or non-positive value only drops that pair, not the row.
                    bool addFk = true;
                    bool addAceleration = true;
                    if (accelerationCol != -1) {
                        if (NumberComaDotChoose.tryParse(DtSet[i][accelerationCol])) {
                            accelerationList.Add(NumberComaDotChoose.DotComaSelection(DtSet[i][accelerationCol]));
                            if (accelerationList.Last() <= 0) {
                                addAceleration = false;
                            }
                        } else {
                            addAceleration = false;
                        }
                    } else if (acelV != -1) {
                        if (NumberComaDotChoose.tryParse(DtSet[i][acelV]) && NumberComaDotChoose.tryParse(DtSet[i][acelT]) && NumberComaDotChoose.tryParse(DtSet[i][acelL])) {
                            // Takes the largest of the three directions: V only if it is strictly
                            // greater than both T and L, otherwise T if it is greater than L,
                            // otherwise L. Example: V=3, T=3, L=1 gives T's 3, and three equal
                            // values give L.
                            if (NumberComaDotChoose.DotComaSelection(DtSet[i][acelV]) > NumberComaDotChoose.DotComaSelection(DtSet[i][acelT]) && NumberComaDotChoose.DotComaSelection(DtSet[i][acelV]) > NumberComaDotChoose.DotComaSelection(DtSet[i][acelL])) {
                                accelerationList.Add(NumberComaDotChoose.DotComaSelection(DtSet[i][acelV]));
                            } else if (NumberComaDotChoose.DotComaSelection(DtSet[i][acelT]) > NumberComaDotChoose.DotComaSelection(DtSet[i][acelL])) {
                                accelerationList.Add(NumberComaDotChoose.DotComaSelection(DtSet[i][acelT]));
                            } else {
                                accelerationList.Add(NumberComaDotChoose.DotComaSelection(DtSet[i][acelL]));
                            }
                            if (accelerationList.Last() <= 0) {
                                addAceleration = false;
                            }

                        } else {
                            addAceleration = false;
                        }
                    } else {
                        // Without any acceleration source the acceleration path is off for this
                        // row; the frequency checks below can only switch it off, not on.
                        addAceleration = false;
                    }

                    if (frequencyCol != -1) {
                        if (NumberComaDotChoose.tryParse(DtSet[i][frequencyCol])) {
                            frequencyList.Add(NumberComaDotChoose.DotComaSelection(DtSet[i][frequencyCol]));
                            if (frequencyList.Last() <= 0) {
                                addAceleration = false;
                            }
                        } else {
                            addAceleration = false;
                        }
                    } else if (freqV != -1) {
                        // Uses the same largest-of-three rule as the directional acceleration
                        // above.
                        if (NumberComaDotChoose.tryParse(DtSet[i][freqV]) && NumberComaDotChoose.tryParse(DtSet[i][freqT]) && NumberComaDotChoose.tryParse(DtSet[i][freqL])) {
                            if (NumberComaDotChoose.DotComaSelection(DtSet[i][freqV]) > NumberComaDotChoose.DotComaSelection(DtSet[i][freqT]) && NumberComaDotChoose.DotComaSelection(DtSet[i][freqV]) > NumberComaDotChoose.DotComaSelection(DtSet[i][freqL])) {
                                frequencyList.Add(NumberComaDotChoose.DotComaSelection(DtSet[i][freqV]));
                            } else if (NumberComaDotChoose.DotComaSelection(DtSet[i][freqT]) > NumberComaDotChoose.DotComaSelection(DtSet[i][freqL])) {
                                frequencyList.Add(NumberComaDotChoose.DotComaSelection(DtSet[i][freqT]));
                            } else {
                                frequencyList.Add(NumberComaDotChoose.DotComaSelection(DtSet[i][freqL]));
                            }
                            if (frequencyList.Last() <= 0) {
                                addAceleration = false;
                            }

                        } else {
                            addAceleration = false;
                        }
                    } else {
                        addAceleration = false;
                    }

                    if (fkCol != -1) {
                        if (NumberComaDotChoose.tryParse(DtSet[i][fkCol])) {
                            fkList.Add(NumberComaDotChoose.DotComaSelection(DtSet[i][fkCol]));
                            if (fkList.Last() <= 0) {
                                addFk = false;
                            }
                        } else {
                            addFk = false;
                        }
                    } else {
                        addFk = false;
                    }
                    if (blastName != -1) {

                        // Blast names are cut to their first 100 characters; a 130-character name
                        // keeps characters 0 to 99.
                        blastNameList.Add(DtSet[i][blastName].Length < 100 ? DtSet[i][blastName] : DtSet[i][blastName].Substring(0, 100));
                    } else {
                        blastNameList.Add("");
                    }

                    if (v1Col != -1) {
                        if (NumberComaDotChoose.tryParse(DtSet[i][v1Col])) {
                            // V1 is checked after rounding to a whole number but stored unrounded:
                            // 2.4 rounds to 2 and is kept as 2.4, while 4.6 rounds to 5 and aborts
                            // the whole import with a message. Math.Round uses banker's rounding,
                            // so 0.5 rounds to 0 and is refused.
                            double val = Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[i][v1Col]), 0);
                            if (val == 1 || val == 2 || val == 3 || val == 4) {
                                v1List.Add(NumberComaDotChoose.DotComaSelection(DtSet[i][v1Col]));
                                if (v1List.Last() <= 0) {
                                    addFk = false;
                                }
                            } else {
                                addFk = false;
                                toastNotification = "For v1 only the values:\n1, 2, 3 or 4 are allowed!";
                                exitMessage();
                                return;
                            }
                        } else {
                            addFk = false;
                        }
                    } else {
                        addFk = false;
                    }
                    if (add) {
                        // When a row has both pairs, the user picks one through
                        // chooseFkOrAcceleration, which is given the 1-based row number; the
                        // dialog returns early through the shared selectFkOrAcceleration and is
                        // not shown again once repeat is set.
                        if (addAceleration && addFk && !selectFkOrAcceleration.repeat) {
                            //This can happend multiples times
                            chooseFkOrAcceleration chooseFkOrAcceleration = new chooseFkOrAcceleration(this, i + 1);
                            chooseFkOrAcceleration.ShowDialog();
                        }
                        if (addAceleration && addFk) {
                            // Cancelling ends the import and restores the controls; records built
                            // so far are discarded.
                            if (selectFkOrAcceleration.Selected == selectFkOrAcceleration.selection.cancelate) {
                                progressBar.Visible = false;
                                progressBar.Value = 0;
                                this.Enabled = true;
                                buttonImport.Enabled = true;
                                return;
                            } else if (selectFkOrAcceleration.Selected == selectFkOrAcceleration.selection.acceleration) {
                                addFk = false;
                            } else {
                                addAceleration = false;
                            }
                        }

                        // An unused pair is stored as -1, and useValuBasedG is 1 only when
                        // acceleration and frequency are kept. Example: acceleration 2.1 and
                        // frequency 15 with no Fk give acceleration 2.1, frequency 15, fk -1, v1
                        // -1 and useValuBasedG 1.
                        vibrationDataList.Add(new vibrationData() {
                            acceleration = addAceleration ? accelerationList.Last() : -1,
                            fk = addFk ? fkList.Last() : -1,
                            v1 = addFk ? v1List.Last() : -1,
                            frequency = addAceleration ? frequencyList.Last() : -1,
                            charge = chargeList.Last(),
                            distance = distList.Last(),
                            lon = longList.Last(),
                            sum = sumList.Last(),
                            tran = transvList.Last(),
                            vert = vertList.Last(),
                            x = xList.Last(),
                            y = yList.Last(),
                            labelName = label,
                            latitude = latitudeList.Last(),
                            longitude = longitudeList.Last(),
                            createdBy = Main.getUsuario().Login,
                            useValuBasedG = addAceleration ? 1 : 0,
                            blastName = blastNameList.Last()
                        });
                    }

                }
                // X, Y and the measurements are rounded to three decimals before conversion, while
                // latitude and longitude are copied unrounded; the values computed by the
                // conversion below are not rounded.
                vibrationDataList = vibrationDataList.Select(x => new vibrationData() {
                    acceleration = Math.Round(x.acceleration, 3),
                    x = Math.Round(x.x, 3),
                    charge = Math.Round(x.charge, 3),
                    distance = Math.Round(x.distance, 3),
                    fk = Math.Round(x.fk, 3),
                    frequency = Math.Round(x.frequency, 3),
                    labelName = x.labelName,
                    lon = Math.Round(x.lon, 3),
                    sum = Math.Round(x.sum, 3),
                    tran = Math.Round(x.tran, 3),
                    v1 = Math.Round(x.v1, 3),
                    vert = Math.Round(x.vert, 3),
                    y = Math.Round(x.y, 3),
                    createdBy = x.createdBy,
                    latitude = x.latitude,
                    longitude = x.longitude,
                    useValuBasedG = x.useValuBasedG,
                    blastName = x.blastName
                }).ToList();

                ConvertBetweenUTMandLatLong utmConverter = new ConvertBetweenUTMandLatLong();
                utmConverter.Hemi = hemisphere == "N" ? ConvertBetweenUTMandLatLong.Hemisphere.Northern : ConvertBetweenUTMandLatLong.Hemisphere.Southern;
                utmConverter.Zone = zone;
                for (int i = 0; i < vibrationDataList.Count; i++) {
                    vibrationData vibrationData = vibrationDataList[i];
                    // With lat/long input the rounded-to-nothing placeholders in X and Y are
                    // replaced by UTM coordinates; with X/Y input latitude and longitude are
                    // derived from them, using the zone and hemisphere from the dialog.
                    if (useLatLng) {
                        //Calculate x and y
                        utmConverter.ToUTM(vibrationData.latitude, vibrationData.longitude);
                        vibrationData.x = utmConverter.X;
                        vibrationData.y = utmConverter.Y;
                    } else {
                        //Calculate latitude and longitude
                        utmConverter.ToLatLon(vibrationData.x, vibrationData.y, (int)(utmConverter.Zone), utmConverter.Hemi);
                        vibrationData.latitude = utmConverter.Latitude;
                        vibrationData.longitude = utmConverter.Longitude;
                    }
                }

                // The records are handed to the upload form before the mapping is saved, so a
                // failure while saving does not lose the import.
                uploadSeismographData.prepareDataUpload(vibrationDataList);
                List<string> columnConfiguration = new List<string>();

                try {
                    // Each column's option is saved as its position in the full option list (blank
                    // 0, NAME/LABEL 1, X 2 ... BLAST_NAME 22) and joined with '-', for example X,
                    // VERT, blank → "2-6-0". The grid builder relies on these codes.
                    for (int i = 0; i < dataGridView.Columns.Count; i++) {
                        if (dataGridView[i, 0].Value == null) {
                            columnConfiguration.Add("0");
                        } else {
                            switch (dataGridView[i, 0].Value.ToString()) {
                                case "X":
                                    columnConfiguration.Add("2");
                                    break;
                                case "Y":
                                    columnConfiguration.Add("3");
                                    break;
                                case "LONG":
                                    columnConfiguration.Add("8");
                                    break;
                                case "VERT":
                                    columnConfiguration.Add("6");
                                    break;
                                case "TRANSV":
                                    columnConfiguration.Add("7");
                                    break;
                                case "SUM":
                                    columnConfiguration.Add("9");
                                    break;
                                case "DISTANCE":
                                    columnConfiguration.Add("10");
                                    break;
                                case "CHARGE":
                                    columnConfiguration.Add("11");
                                    break;
                                case "ACCELERATION(m/s²)":
                                    columnConfiguration.Add("12");
                                    break;
                                case "ACCELERATION(m/s²) V":
                                    columnConfiguration.Add("13");
                                    break;
                                case "ACCELERATION(m/s²) T":
                                    columnConfiguration.Add("14");
                                    break;
                                case "ACCELERATION(m/s²) L":
                                    columnConfiguration.Add("15");
                                    break;
                                case "FREQUENCY(Hz)":
                                    columnConfiguration.Add("16");
                                    break;
                                case "FREQUENCY(Hz) V":
                                    columnConfiguration.Add("17");
                                    break;
                                case "FREQUENCY(Hz) T":
                                    columnConfiguration.Add("18");
                                    break;
                                case "FREQUENCY(Hz) L":
                                    columnConfiguration.Add("19");
                                    break;
                                case "Fk":
                                    columnConfiguration.Add("20");
                                    break;
                                case "V1":
                                    columnConfiguration.Add("21");
                                    break;
                                case "NAME/LABEL":
                                    columnConfiguration.Add("1");
                                    break;
                                case "LATITUDE":
                                    columnConfiguration.Add("4");
                                    break;
                                case "LONGITUDE":
                                    columnConfiguration.Add("5");
                                    break;
                                case "BLAST_NAME":
                                    columnConfiguration.Add("22");
                                    break;
                                default:
                                    columnConfiguration.Add("0");
                                    break;
                            }
                        }

                    }
                    // A failure while saving the mapping is ignored, so the form still closes.
                    DatabaseUpdate.updateConfiguration("exportSeismographColumns", 0, String.Join("-", columnConfiguration), 0);
                } catch {
                }

                Close();


            } catch (Exception ex) {
                // An unexpected error is logged and the controls are restored so the user can
                // retry.
                ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                buttonImport.Enabled = true;
                progressBar.Visible = false;
                progressBar.Value = 0;
                this.Enabled = true;
            }
        }

        void exitMessage() {
            // Shows the pending message and restores the controls only when there is a message;
            // the caller must still return itself.
            if (toastNotification != "") {
                ToastNotification.Show(this, toastNotification, null, 3000, eToastGlowColor.None);
                toastNotification = "";
                buttonImport.Enabled = true;
                progressBar.Visible = false;
                progressBar.Value = 0;
                this.Enabled = true;
                return;
            }
        }

        private void exportVibrationData_Load(object sender, EventArgs e) {
            // Opening the form goes straight to the file picker.
            buttonSelectFile_Click(null, null);
        }

        private void buttonMetricAndImperial_Click(object sender, EventArgs e) {
            unityTable unityTable = new unityTable();
            unityTable.ShowDialog();
            unityTable.TopMost = true;
        }

        private void buttonX1_Click(object sender, EventArgs e) {
            try {
                // The X and Y columns are found by name in the mapping row. A column with nothing
                // selected throws inside the try and is skipped, and any option other than blank
                // that appears twice ends the action with a message.
                if (dataGridView.Rows.Count == 0) return;

                int columnX = -1;
                int columYy = -1;
                //1. Verificar que tenga seleccionada las columnas X y Y y que no estén repetidas
                List<string> columnConfiguration = new List<string>();
                // The current selection of each column is kept by name so the rebuilt grid below
                // can restore it, even where the option list differs.
                for (int i = 0; i < dataGridView.Columns.Count; i++) {
                    columnConfiguration.Add(dataGridView[i, 0].Value == null ? " " : dataGridView[i, 0].Value.ToString());
                }
                for (int i = 0; i < dataGridView.Columns.Count; i++) {
                    try {
                        if (dataGridView[i, 0].Value.ToString() == "X") columnX = i;
                        if (dataGridView[i, 0].Value.ToString() == "Y") columYy = i;
                        for (int j = i + 1; j < dataGridView.Columns.Count; j++) {
                            try {
                                if (dataGridView[i, 0].Value.ToString() == dataGridView[j, 0].Value.ToString() && dataGridView[i, 0].Value.ToString() != " " && dataGridView[i, 0].Value.ToString() != "") {
                                    if (dataGridView[i, 0].Value.ToString() != "X" || dataGridView[i, 0].Value.ToString() != "Y") {
                                        ToastNotification.Show(this, "You can't to choose the same columns, 'X' or 'Y' two or more times...", null, 3000, eToastGlowColor.None);
                                        return;
                                    }
                                }
                            } catch {

                            }
                        }
                    } catch {

                    }
                }
                if (columnX < 0 || columYy < 0) {
                    ToastNotification.Show(this, "You must to choose 'X' and 'Y'...", null, 3000, eToastGlowColor.None);
                    return;
                }
                List<List<double>> points = new List<List<double>>();
                List<int> index = new List<int>();
                // Every grid row whose X and Y cells both parse becomes a point with z = 0. index
                // keeps the matching DtSet position: grid row 5 is DtSet[4] because grid row 0 is
                // the mapping row, whose option names do not parse as numbers.
                for (int i = 0; i < dataGridView.Rows.Count; i++) {
                    if (NumberComaDotChoose.tryParse(dataGridView[columnX, i].Value.ToString()) && NumberComaDotChoose.tryParse(dataGridView[columYy, i].Value.ToString())) {
                        index.Add(i - 1);
                        points.Add(new List<double>() { NumberComaDotChoose.DotComaSelection(dataGridView[columnX, i].Value.ToString()), NumberComaDotChoose.DotComaSelection(dataGridView[columYy, i].Value.ToString()), 0 });
                    }
                }


                // The dialog works on Main; its result is read back from
                // Main.PointsChangeCoordinatesSystem, in the same order and count as the points
                // sent, because index[i] pairs them by position.
                Main.TransformCoordinates = new TransformCoordinates(Main, points);
                Main.TransformCoordinates.TopMost = true;
                Main.TransformCoordinates.ShowDialog(Main);
                points = Main.PointsChangeCoordinatesSystem;
                if (points.Count == 0) {
                    return;
                }
                // Only the first X value is checked; NaN or infinity there is treated as a failed
                // transformation and nothing is written.
                if (double.IsNaN(points.First().First()) || double.IsInfinity(points.First().First())) {
                    MessageBox.Show("Was not possible change the system.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                for (int i = 0; i < points.Count; i++) {
                    // The new values replace the file text with two decimals; 431234.5678 is
                    // stored as "431234.57".
                    DtSet[index[i]][columnX] = string.Format("{0:0.00}", (points[i][0]));
                    DtSet[index[i]][columYy] = string.Format("{0:0.00}", (points[i][1]));
                }

                try {
                    if (DtSet.Length == 0) {
                        dataGridView.Columns.Clear();
                        dataGridView.Rows.Clear();
                        progressBar.Visible = false;
                        this.Enabled = true;
                        return;
                    }
                    if (DtSet[0].Count == 0) {
                        dataGridView.Columns.Clear();
                        dataGridView.Rows.Clear();
                        progressBar.Visible = false;
                        this.Enabled = true;
                        return;
                    }

                    // The grid is rebuilt as in CargarDataGridView_RunWorkerCompleted, except that
                    // each column's selection comes from the names captured above instead of the
                    // saved codes.
                    dataGridView.Columns.Clear();
                    dataGridView.Rows.Clear();
                    dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;
                    //Create the columns
                    for (int i = 0; i < DtSet[0].Count; i++) {
                        dataGridView.Columns.Add("Col" + i.ToString(), "Column" + i.ToString());
                    }
                    dataGridView.Rows.Add();
                    int row = 0;
                    dataGridView.RowHeadersVisible = false;
                    for (int i = 0; i < dataGridView.Columns.Count; i++) {
                        DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
                        cell.Items.Add(" ");
                        cell.Items.Add("NAME/LABEL");
                        cell.Items.Add("X");
                        cell.Items.Add("Y");
                        cell.Items.Add("LATITUDE");
                        cell.Items.Add("LONGITUDE");
                        cell.Items.Add("VERT");
                        cell.Items.Add("TRANSV");
                        cell.Items.Add("LONG");
                        cell.Items.Add("SUM");
                        cell.Items.Add("DISTANCE");
                        cell.Items.Add("CHARGE");
                        if (Main.getUsuario().Company.ToLower() == "telsaren") {
                            cell.Items.Add("ACCELERATION(m/s²)");
                            cell.Items.Add("ACCELERATION(m/s²) V");
                            cell.Items.Add("ACCELERATION(m/s²) T");
                            cell.Items.Add("ACCELERATION(m/s²) L");
                            cell.Items.Add("FREQUENCY(Hz)");
                            cell.Items.Add("FREQUENCY(Hz) V");
                            cell.Items.Add("FREQUENCY(Hz) T");
                            cell.Items.Add("FREQUENCY(Hz) L");
                            cell.Items.Add("Fk");
                            cell.Items.Add("V1");
                        }
                        cell.Items.Add("BLAST_NAME");
                        // A saved name the current option list does not offer leaves that column
                        // unselected.
                        for (int j = 0; j < cell.Items.Count; j++) {
                            if (columnConfiguration[i] == cell.Items[j].ToString()) {
                                cell.Value = cell.Items[j];
                                break;
                            }
                        }
                        dataGridView[i, 0] = cell;
                    }
                    for (int i = 0; i < DtSet.Length; i++) {
                        dataGridView.Rows.Add();
                        for (int j = 0; j < DtSet[0].Count; j++) {
                            dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[j].Value = DtSet[i + row][j].ToString();
                        }
                    }
                    dataGridView.Rows[0].ReadOnly = false;
                    progressBar.Value = 0;
                    progressBar.Visible = false;
                    this.Enabled = true;
                    foreach (DataGridViewColumn c in dataGridView.Columns) {
                        c.SortMode = DataGridViewColumnSortMode.NotSortable;
                    }
                    for (int i = 1; i < dataGridView.Rows.Count; i++) {
                        dataGridView.Rows[i].ReadOnly = true;
                    }
                } catch (System.Exception ex) {
                    dataGridView.Columns.Clear();
                    dataGridView.Rows.Clear();
                    progressBar.Visible = false;
                    this.Enabled = true;
                    ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                }
            } catch (Exception) {

            }
        }
    }
}
