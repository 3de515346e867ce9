/*
 * Loads a delimited text, CSV or XLSX file of detonator data, shows a preview grid where the user
 * tags each column with a field, and turns the rows into detonators that are saved to the
 * database. Choosing a file (also fired on Load) or editing the separator fills DtSet and starts
 * the CargarDataGridView worker, whose completion builds the preview with a row of combo box cells
 * at index 0. buttonImport_Click checks those tags, asks the association dialog to map each raw
 * TYPE value to a detonator kind, then runs ImportBackgroundWorker. Its DoWork parses and
 * validates every DtSet row into detonators. Its completion renames clashing names, inserts the
 * detonators and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Error_Class;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Controles.Import.Products;
using WinFormsGraphicsDevice.Properties;

namespace WinFormsGraphicsDevice.Controles.Import
{
    public partial class importDetonators : Form
    {
        /// <summary>
        /// Path handed to the file readers; taken from the dialog or copied from addresUsed before
        /// each reload.
        /// </summary>
        private string address;

        /// <summary>
        /// Reads non-XLSX files off the UI thread, then its completion rebuilds the preview grid
        /// from DtSet.
        /// </summary>
        private BackgroundWorker CargarDataGridView;

        /// <summary>
        /// Parses DtSet into detonators; reports progress and relies on toastNotification to tell
        /// its completion handler why it stopped.
        /// </summary>
        private BackgroundWorker ImportBackgroundWorker;
        /// <summary>
        /// Every row of the file as a list of cell strings, not only the previewed rows; the import
        /// reads from here, and the grid is used only for the column tags in row 0.
        /// </summary>
        private List<string>[] DtSet;

        /// <summary>
        /// Owner form, used for the configured point limit, its progress item, its detonator list
        /// and its detonator grid refresh.
        /// </summary>
        public Main Main;
        /// <summary>
        /// Only the first character is passed to the text reader; it is tab by default, the typed
        /// character when Use separator is on, and always a comma for .csv files.
        /// </summary>
        private string seperatorChar = "";
        /// <summary>
        /// Non-empty means the import aborted; DoWork sets the message and the completion handler
        /// shows it, then resets it to empty.
        /// </summary>
        private string toastNotification = "";
        /// <summary>
        /// Last file picked in the dialog, kept so that changing the separator can reload the same
        /// file; it is set even when the file turns out to be in use.
        /// </summary>
        private string addresUsed = "";

        private List<string> nameList = new List<string>();
        private List<string> typeList = new List<string>();
        private List<string> colorList = new List<string>();
        private List<double> surffaceList = new List<double>();
        private List<double> inholeList = new List<double>();
        private List<double> scatterList = new List<double>();
        private List<double> lengthList = new List<double>();
        private List<double> priceList = new List<double>();
        private List<double> gramatureList = new List<double>();
        /// <summary>
        /// Rows that passed validation in DoWork, consumed by the completion handler; a failed
        /// parse leaves it empty.
        /// </summary>
        private List<Detonator> detonators = new List<Detonator>();
        /// <summary>
        /// Distinct raw TYPE values, each with the detonator kind chosen for it; public, and the
        /// association dialog is handed this form.
        /// </summary>
        public List<typeAssociation> typeAssociationList = new List<typeAssociation>();
        /// <summary>
        /// Read after the association dialog closes; the import goes on only when it is true.
        /// </summary>
        public bool correctAssociation = true;

        /// <summary>
        /// Both workers are wired here once and reused on every load and import, so their handlers
        /// must not be attached again elsewhere.
        /// </summary>
        public importDetonators(Main Main)
        {
            this.Main = Main;
            InitializeComponent();
            //Init As BackgroundWorker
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
        /// Runs on the UI thread, so the progress bar can be set directly from the worker's
        /// percentage.
        /// </summary>
        private void ImportBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                progressBar.Value = e.ProgressPercentage;
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork and is the only place the parsed detonators reach the
        /// database and Main.
        /// </summary>
        private void ImportBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // A message from DoWork means nothing was parsed; the form and Import button are
                // re-enabled so the user can fix the column tags and retry.
                if (toastNotification != "")
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this, toastNotification, null,
                        3000, DevComponents.DotNetBar.eToastGlowColor.None);
                    toastNotification = "";
                    progressBar.Visible = false;
                    progressBar.Value = 0;
                    Enabled = true;
                    buttonImport.Enabled = true;
                    return;
                }
                // Every row was rejected (short name, unmapped type or unparseable delay), so
                // there is nothing to insert.
                if (detonators.Count == 0)
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this, "You don't have any valid detonator...", null,
                        3000, DevComponents.DotNetBar.eToastGlowColor.None);
                    toastNotification = "";
                    progressBar.Visible = false;
                    progressBar.Value = 0;
                    Enabled = true;
                    buttonImport.Enabled = true;
                    return;
                }
                // Existing database detonators, used below to keep new names from colliding with
                // stored ones.
                var productsList = DatabaseExtraction.getDetonators();

                //Save AllNames

                List<int> namesCount = new List<int>();
                // One counter per imported detonator, all starting at zero.
                namesCount = detonators.Select(x => { return 0; }).ToList();
                // namesCount[j] counts earlier entries with the same name, ignoring case; for
                // names Det, det, DET the counts are 0, 1, 2, giving Det, det(1), DET(2), and the
                // first occurrence keeps its name.
                for (var i = 0; i < detonators.Count - 1; i++)
                    for (var j = i + 1; j < detonators.Count; j++)
                        if (detonators[j].Name.ToLower() == detonators[i].Name.ToLower())
                            namesCount[j]++;
                for (var i = 0; i < detonators.Count; i++)
                    if (namesCount[i] > 0)
                        detonators[i].Name += "(" + namesCount[i] + ")";

                // productsList is not updated as detonators are inserted, so collisions inside the
                // file rely on the renaming just above.
                for (var i = 0; i < detonators.Count; i++)
                {
                    // The first clash gives suffix (2): if Det is stored the name becomes Det(2),
                    // and if Det(2) is stored too it becomes Det(3), always built from the name as
                    // it was before this loop.
                    var cont = 1;
                    var name = detonators[i].Name;
                    while (productsList.Any(x => x.Name.ToLower() == detonators[i].Name.ToLower()))
                    {
                        cont++;
                        detonators[i].Name = name + "(" + cont + ")";
                    }
                    // Only detonators the database accepted are added to Main's in-memory list,
                    // keeping it equal to the stored set.
                    if (DatabaseInserction.tryInsertNewDetonator(detonators[i])) //Inserto en la base de datos del computador
                        Main.AllDetonators.Add(detonators[i]); //Si se inserto lo agrego al listado de la clase para no leer la base de datos de nuevo
                }

                // Refreshes Main's grid from the updated list; the toast goes to Main because this
                // form closes right after.
                Main.fillDatagridDetonators();
                DevComponents.DotNetBar.ToastNotification.Show(Main, "Detonators inserted...", null,
                    3000, DevComponents.DotNetBar.eToastGlowColor.None);
                Close();
            }
            catch (Exception ex)
            {
                // On any failure the form stays open and usable, with the error shown on Main.
                Enabled = true;
                buttonImport.Enabled = true;
                DevComponents.DotNetBar.ToastNotification.Show(Main, ex.Message, null,
                    3000, DevComponents.DotNetBar.eToastGlowColor.None);
                ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Runs on the worker thread; reads the tag row of the grid to find columns, then validates
        /// DtSet row by row, dropping any row that fails a required field.
        /// </summary>
        private void ImportBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var nameCol = -1;
                var typeCol = -1;
                var surfaceDelayCol = -1;
                var inHoleDelayCol = -1;
                var scatterCol = -1;
                var lengthCol = -1;
                var colorCol = -1;
                var priceCol = -1;
                var decountCol = -1;
                var gframatureCol = -1;
                // Row 0 of the grid holds the combo box tags, so each column's value there names
                // the field it feeds; untagged columns hold a space and match no case.
                for (var c = 0; c < dataGridView.Columns.Count; c++) //Desde que columna hasta que columna leer en el dataGridView
                {
                    switch (dataGridView[c, 0].Value.ToString())
                    {
                        case "NAME":
                            nameCol = c;
                            break;
                        case "TYPE":
                            typeCol = c;
                            break;
                        case "SURFACE_DELAY":
                            surfaceDelayCol = c;
                            break;
                        case "INHOLE_DELAY":
                            inHoleDelayCol = c;
                            break;
                        case "SCATTER":
                            scatterCol = c;
                            break;
                        case "LENGTH":
                            lengthCol = c;
                            break;
                        case "COLOR_(RGB)":
                            colorCol = c;
                            break;
                        case "PRICE":
                            priceCol = c;
                            break;
                        case "DISCOUNT":
                            decountCol = c;
                            break;
                        case "GRAMATURE":
                            gframatureCol = c;
                            break;
                    }
                }

                // NAME, TYPE, SURFACE_DELAY and INHOLE_DELAY are required; returning with a
                // message lets the completion handler re-enable the form.
                if (nameCol == -1)
                {
                    toastNotification = "You must to choose the column NAME...";
                    return;
                }

                if (typeCol == -1)
                {
                    toastNotification = "You must to choose the column TYPE...";
                    return;
                }

                if (surfaceDelayCol == -1)
                {
                    toastNotification = "You must to choose the columns SURFACE_DELAY...";
                    return;
                }

                if (inHoleDelayCol == -1)
                {
                    toastNotification = "You must to choose the columns INHOLE_DELAY...";
                    return;
                }

                // Cleared on each run so a retry after a failed import does not keep detonators
                // from the earlier attempt.
                nameList = new List<string>();
                typeList = new List<string>();
                colorList = new List<string>();
                surffaceList = new List<double>();
                inholeList = new List<double>();
                scatterList = new List<double>();
                lengthList = new List<double>();
                priceList = new List<double>();
                gramatureList = new List<double>();
                detonators = new List<Detonator>();

                // Starts at row 0 even when the first row holds headers; such a row is dropped at
                // the TYPE check unless its text equals a type in typeAssociationList.
                for (var i = 0; i < DtSet.Length; i++) //Cantidad de filas a leer(equivalente a la cantidad de coordenadas)
                {
                    var detonator = new Detonator();

                    // Parsing fills only the first half of the bar: with 200 rows, row 100 reports
                    // 100*100/200/2 = 25, and the last row reports 49.
                    ImportBackgroundWorker.ReportProgress((int)(100.0 * i / DtSet.Length / 2f));
                    var itsAdded = true;

                    if (itsAdded)
                    {
                        if (nameCol != -1)
                        {
                            // Spaces and apostrophes are removed and more than three characters
                            // must remain; A 1'2 becomes A12, length 3, so the row is dropped.
                            if (DtSet[i][nameCol].Replace(" ", "").Replace("'", "").Length > 3)
                                detonator.Name = DtSet[i][nameCol].Replace(" ", "")
                                    .Replace("'", ""); //delete spaces and aposthropes
                            else itsAdded = false;
                        }
                        else
                        {
                            itsAdded = false;
                            toastNotification = "You must to choose the columns NAME...";
                            return;
                        }
                    }

                    if (itsAdded)
                    {
                        if (typeCol != -1)
                        {
                            // Rows are matched by their exact raw TYPE text; an associated value
                            // outside the five cases below leaves TypeDetonator as the new
                            // Detonator had it.
                            if (typeAssociationList.Any(x => x.type == DtSet[i][typeCol]))
                                switch (typeAssociationList.First(x => x.type == DtSet[i][typeCol]).associated)
                                {
                                    case "DualDelay":
                                        detonator.TypeDetonator = Detonator.typeOfDetonator.DualDelay;
                                        break;
                                    case "SurfaceConnector":
                                        detonator.TypeDetonator = Detonator.typeOfDetonator.SurfaceConnector;
                                        break;
                                    case "InHoleDelay":
                                        detonator.TypeDetonator = Detonator.typeOfDetonator.InHoleDelay;
                                        break;
                                    case "ElectronicDetonator":
                                        detonator.TypeDetonator = Detonator.typeOfDetonator.Electronic;
                                        break;
                                    case "Cord":
                                        detonator.TypeDetonator = Detonator.typeOfDetonator.Cord;
                                        break;
                                }
                            else
                            {
                                itsAdded = false;
                            }
                        }
                        else
                        {
                            itsAdded = false;
                            toastNotification = "You must to choose the columns TYPE...";
                            return;
                        }
                    }

                    // Electronic detonators skip both delay columns, so their delay text is
                    // neither parsed nor able to reject the row.
                    if (itsAdded && detonator.TypeDetonator !=
                        Detonator.typeOfDetonator.Electronic)
                    {
                        if (surfaceDelayCol != -1)
                        {
                            // NumberComaDotChoose accepts either comma or dot decimals; the delay
                            // is rounded to a whole number with Math.Round's default to-even rule,
                            // so 2.5 gives 2; unparseable text drops the row.
                            if (NumberComaDotChoose.tryParse(DtSet[i][surfaceDelayCol]))
                                detonator.TimeSurface =
                                    Math.Round(
                                        NumberComaDotChoose.DotComaSelection(DtSet[i][surfaceDelayCol]));
                            else itsAdded = false;
                        }
                        else
                        {
                            itsAdded = false;
                            toastNotification = "You must to choose the columns SURFACE_DELAY...";
                            return;
                        }
                    }
                    if (itsAdded && detonator.TypeDetonator !=
                        Detonator.typeOfDetonator.Electronic)
                    {
                        if (inHoleDelayCol != -1)
                        {
                            if (NumberComaDotChoose.tryParse(DtSet[i][inHoleDelayCol]))
                                detonator.TimeInhole =
                                    Math.Round(
                                        NumberComaDotChoose.DotComaSelection(DtSet[i][inHoleDelayCol]));
                            else itsAdded = false;
                        }
                        else
                        {
                            itsAdded = false;
                            toastNotification = "You must to choose the columns INHOLE_DELAY...";
                            return;
                        }
                    }

                    if (itsAdded)
                    {
                        if (scatterCol != -1)
                        {
                            // Scatter is optional: rounded to a whole number and clamped to
                            // 0..100, so 150 becomes 100 and -4 becomes 0; missing or unparseable
                            // gives 0.
                            if (NumberComaDotChoose.tryParse(DtSet[i][scatterCol]))
                            {
                                var scatterForce =
                                    Math.Round(
                                        NumberComaDotChoose.DotComaSelection(DtSet[i][scatterCol]));
                                if (scatterForce < 0)
                                    scatterForce = 0;
                                if (scatterForce > 100)
                                    scatterForce = 100;
                                detonator.Scatter = scatterForce;
                            }
                            else detonator.Scatter = 0;
                        }
                        else detonator.Scatter = 0;
                    }

                    if (itsAdded)
                    {
                        if (lengthCol != -1)
                        {
                            if (NumberComaDotChoose.tryParse(DtSet[i][lengthCol]))
                            {
                                // Length keeps two decimals; a negative value, unparseable text or
                                // no LENGTH column all give 6.
                                var length =
                                    Math.Round(
                                        NumberComaDotChoose.DotComaSelection(DtSet[i][lengthCol]), 2);
                                if (length < 0)
                                    length = 6;
                                detonator.Length = length;
                            }
                            else detonator.Length = 6;
                        }
                        else detonator.Length = 6;
                    }

                    if (itsAdded)
                    {
                        if (priceCol != -1)
                        {
                            if (NumberComaDotChoose.tryParse(DtSet[i][priceCol]))
                            {
                                // Price keeps two decimals and negatives become 0; there is no
                                // upper bound.
                                var price = Math.Round(
                                    NumberComaDotChoose.DotComaSelection(DtSet[i][priceCol]), 2);
                                if (price < 0)
                                    price = 0;
                                detonator.Price = price;
                            }
                            else detonator.Price = 0;
                        }
                        else
                            detonator.Price = 0;
                    }

                    if (itsAdded)
                    {
                        if (decountCol != -1)
                        {
                            if (NumberComaDotChoose.tryParse(DtSet[i][decountCol]))
                            {
                                // Discount keeps one decimal and is clamped to 0..100.
                                var discount = Math.Round(
                                    NumberComaDotChoose.DotComaSelection(DtSet[i][decountCol]), 1);
                                if (discount < 0)
                                    discount = 0;
                                if (discount > 100)
                                    discount = 100;
                                detonator.Descount = discount;
                            }
                            else detonator.Descount = 0;
                        }
                        else detonator.Descount = 0;
                    }

                    if (itsAdded)
                    {
                        // The color text is converted by stringToColorXNA; without a COLOR_(RGB)
                        // column every detonator is blue.
                        if (colorCol != -1)
                            detonator.Color = generalFunctions.stringToColorXNA(DtSet[i][colorCol]);
                        else detonator.Color = Microsoft.Xna.Framework.Color.Blue;
                    }

                    if (itsAdded)
                    {
                        if (gframatureCol != -1)
                        {
                            if (NumberComaDotChoose.tryParse(DtSet[i][gframatureCol]))
                            {
                                // Gramature keeps one decimal and is clamped to 0..1000.
                                var gramature = Math.Round(
                                    NumberComaDotChoose.DotComaSelection(DtSet[i][gframatureCol]), 1);
                                if (gramature < 0)
                                    gramature = 0;
                                if (gramature > 1000)
                                    gramature = 1000;
                                detonator.Gramature = gramature;
                            }
                            else detonator.Gramature = 0;
                        }
                        else detonator.Gramature = 0;
                    }

                    // Only a row that passed every check is kept.
                    if (itsAdded)
                        detonators.Add(detonator);
                }
            }
            catch (Exception ex)
            {
                // Any exception drops everything parsed so far and passes the message to the
                // completion handler, so nothing partial is inserted.
                detonators = new List<Detonator>();
                toastNotification = ex.Message;
                ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
            }
        }


        /// <summary>
        /// Runs on the UI thread after a load and rebuilds the grid from DtSet: row 0 holds the
        /// field selectors, the rows below a read-only preview.
        /// </summary>
        private void CargarDataGridView_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // An empty file, or one whose first row has no cells, leaves an empty grid and a
                // usable form.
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
                // EditOnEnter opens the combo box in row 0 as soon as its cell is entered.
                dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;

                // The column count comes from the first row; a later row with fewer cells throws
                // in the fill loop and lands in the catch, which clears the grid.
                for (var c = 0; c < DtSet[0].Count; c++)
                    dataGridView.Columns.Add("Col" + c, "Column" + c);

                // Row 0 is added first and reserved for the field selectors, so data rows start at
                // index 1.
                dataGridView.Rows.Add(1);

                var initRow = 0;
                // With headers on, DtSet row 0 supplies column titles instead of a preview row;
                // the checkbox is read here and at import, so toggling it takes effect on the next
                // load.
                if (checkBoxHeadersName.Checked)
                {
                    initRow = 1;
                    dataGridView.ColumnHeadersVisible = true;
                }
                else dataGridView.ColumnHeadersVisible = false;

                // Each column gets its own combo box cell in row 0 holding a space plus the ten
                // field names the import recognizes, starting on the space meaning unused.
                for (var c = 0; c < dataGridView.Columns.Count; c++)
                {
                    var comboboxColumn = new DataGridViewComboBoxCell();
                    comboboxColumn.Items.Add(" ");
                    comboboxColumn.Items.Add("NAME");
                    comboboxColumn.Items.Add("TYPE");
                    comboboxColumn.Items.Add("SURFACE_DELAY");
                    comboboxColumn.Items.Add("INHOLE_DELAY");
                    comboboxColumn.Items.Add("SCATTER");
                    comboboxColumn.Items.Add("LENGTH");
                    comboboxColumn.Items.Add("COLOR_(RGB)");
                    comboboxColumn.Items.Add("PRICE");
                    comboboxColumn.Items.Add("DISCOUNT");
                    comboboxColumn.Items.Add("GRAMATURE");
                    // The default space is what the duplicate check in buttonImport_Click skips.
                    comboboxColumn.Value = comboboxColumn.Items[0];
                    dataGridView[c, 0] = comboboxColumn;

                    if (initRow == 1)
                        dataGridView.Columns[c].HeaderText = DtSet[0][c];
                }

                //max visible rows
                if (DtSet.Length > 30)
                    dataGridView.Rows.Add(30);
                else
                    dataGridView.Rows.Add(DtSet.Length - initRow);

                //Add Rows in dataGridView
                for (var i = initRow; i < DtSet.Length; i++)
                {
                    //Every Column
                    for (var j = 0; j < DtSet[0].Count; j++) dataGridView.Rows[i + 1 - initRow].Cells[j].Value = DtSet[i][j];
                    // Data rows are read-only so only the selector row can be edited.
                    dataGridView.Rows[i + 1 - initRow].ReadOnly = true;

                    // The preview stops at DtSet row 29; without headers and 100 rows, 30 rows are
                    // added and rows 0..29 fill grid rows 1..30, while the import still reads all
                    // 100 from DtSet.
                    if (i == 29)
                        break;
                }

                progressBar.Value = 0;
                progressBar.Visible = false;
                Enabled = true;
                // Sorting is disabled so the selector row cannot move away from index 0, where the
                // import reads the tags.
                foreach (DataGridViewColumn column in dataGridView.Columns)
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            catch (Exception ex)
            {
                dataGridView.Columns.Clear();
                dataGridView.Rows.Clear();
                progressBar.Visible = false;
                Enabled = true;
                ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Runs on the worker thread; XLSX files were already read on the UI thread, so only text
        /// files are loaded here.
        /// </summary>
        private void CargarDataGridView_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var exceldata = new List<string>[0];
                if (Path.GetExtension(address).ToLower() != ".xlsx")
                {
                    // The read is capped at the configured total number of points; the result
                    // flags when that cap cut the file short.
                    var result = FileOperations.readTXTfile(address, seperatorChar[0],
                        Main.getConfiguration().TotalNumberOfPoints);
                    exceldata = result.result;
                    DtSet = new List<string>[0];
                    DtSet = exceldata;
                    // BeginInvoke marshals the toast to Main's UI thread, since this runs on the
                    // worker thread.
                    if (result.moreThanOneMillionPoints)
                        Main.BeginInvoke(new Action(() => DevComponents.DotNetBar.ToastNotification.Show(Main, "The file is too large to import, some points will no be imported...", null,
                            3000, DevComponents.DotNetBar.eToastGlowColor.None)));
                }
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Also fired from Load, so the dialog opens as soon as the form is shown.
        /// </summary>
        private void buttonSelectFile_Click(object sender, EventArgs e)
        {
            try
            {
                // The separator is recomputed on each pick from the checkbox and text box.
                seperatorChar = "\t";
                if (checkBoxUseSeparator.Checked && textBoxSeparator.Text != "")
                    seperatorChar = textBoxSeparator.Text;

                var buscarFicheroDxf = new OpenFileDialog();
                buscarFicheroDxf.FilterIndex = 0;
                if (buscarFicheroDxf.ShowDialog(this) == DialogResult.OK)
                {
                    // Stored before the in-use check, so a later separator edit can still reload
                    // this file.
                    addresUsed = buscarFicheroDxf.FileName;
                    if (FileOperations.FileInUse(buscarFicheroDxf.FileName))
                    {
                        DevComponents.DotNetBar.ToastNotification.Show(this, "The file is being used...", null,
                            5000, DevComponents.DotNetBar.eToastGlowColor.None);
                        return;
                    }

                    // CSV files always use a comma, overriding any typed separator.
                    if (Path.GetExtension(buscarFicheroDxf.FileName).ToLower() == ".csv")
                        seperatorChar = ",";

                    progressBar.Visible = true;
                    progressBar.Value = 50;
                    // The form stays disabled until the load completion re-enables it, which also
                    // stops a second load from starting while the worker is busy.
                    Enabled = false;
                    address = buscarFicheroDxf.FileName;

                    var exceldata = new List<string>[0];
                    // XLSX files are read here on the UI thread, with Main's progress item showing
                    // the wait.
                    if (Path.GetExtension(address).ToLower() == ".xlsx")
                    {
                        Main.getProgressBarItem().Value = 50;
                        var excel = new FileOperations();
                        exceldata = excel.readXLSXfile(address);
                        DtSet = new List<string>[0];
                        DtSet = exceldata;
                        Main.getProgressBarItem().Value = 0;
                    }

                    // The worker reads text files, then its completion builds the preview from
                    // DtSet.
                    CargarDataGridView.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                progressBar.Visible = false;
                progressBar.Value = 0;
                Enabled = true;
            }
        }

        private void checkBoxUseSeparator_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Unchecking clears the text, which raises TextChanged; that handler then falls
                // back to tab and skips the reload because the checkbox is off.
                textBoxSeparator.Enabled = checkBoxUseSeparator.Checked;
                if (!checkBoxUseSeparator.Checked)
                    textBoxSeparator.Text = "";
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Validates the column tags and type mapping on the UI thread, then hands parsing to
        /// ImportBackgroundWorker.
        /// </summary>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            try
            {
                // With no file loaded there is no selector row to read.
                if (dataGridView.Rows.Count == 0) return;

                //Check if any columns is repited
                for (var i = 0; i < dataGridView.Columns.Count - 1; i++)
                    for (var j = i + 1; j < dataGridView.Columns.Count; j++)
                        if (dataGridView[i, 0].Value.ToString() == dataGridView[j, 0].Value.ToString() &&
                            dataGridView[i, 0].Value.ToString() != " ")
                        {
                            DevComponents.DotNetBar.ToastNotification.Show(this,
                                "You can't to choose the same columns two or more times...", null,
                                3000, DevComponents.DotNetBar.eToastGlowColor.None);
                            return;
                        }
                // TYPE is needed here, before the worker runs, because the association dialog is
                // built from its values.
                int typeCol = -1; //Check if TYPE is here
                for (var c = 0; c < dataGridView.Columns.Count; c++)
                    if (dataGridView[c, 0].Value.ToString() == "TYPE")
                        typeCol = c;

                if (typeCol == -1)
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this,
                        "You must to choose the column TYPE...", null,
                        3000, DevComponents.DotNetBar.eToastGlowColor.None);
                    return;
                }

                // Cleared before the dialog so a closed or incomplete dialog leaves it false and
                // the import stops.
                correctAssociation = false;
                typeAssociationList = new List<typeAssociation>();
                // Collects every distinct TYPE value from all of DtSet, not just the preview,
                // skipping the header row when headers are on.
                for (var i = checkBoxHeadersName.Checked ? 1 : 0; i < DtSet.Length; i++)
                    if (!typeAssociationList.Any(x => x.type == DtSet[i][typeCol]))
                        typeAssociationList.Add(new typeAssociation() { type = DtSet[i][typeCol] });

                //Associate the passList to product type in order to say what will product
                var asociateType = new associateTypeDetonator(this);
                // Modal, so the association is complete or abandoned before the checks below.
                asociateType.ShowDialog(this);

                if (!correctAssociation) //if its false it meant that one or more associations where null...
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this,
                        "You must associate the type of detonator...", null,
                        3000, DevComponents.DotNetBar.eToastGlowColor.None);
                    return;
                }

                progressBar.Visible = true;
                progressBar.Value = 0;
                // Only the Import button is disabled here; the completion handler re-enables it on
                // every outcome that leaves the form open.
                buttonImport.Enabled = false;
                ImportBackgroundWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Also the form's CancelButton, so Escape closes it too.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void importDetonators_Load(object sender, EventArgs e)
        {
            buttonSelectFile.PerformClick();
        }

        /// <summary>
        /// Reloads the last picked file with the new separator, but only when a file was picked
        /// before and Use separator is checked.
        /// </summary>
        private void textBoxSeparator_TextChanged(object sender, EventArgs e)
        {
            try
            {
                seperatorChar = "\t";
                if (checkBoxUseSeparator.Checked && textBoxSeparator.Text != "")
                    seperatorChar = textBoxSeparator.Text;

                //Edit the view

                if (addresUsed != "" && checkBoxUseSeparator.Checked)
                {
                    // A locked file is reported and the current preview is kept.
                    if (FileOperations.FileInUse(addresUsed))
                    {
                        DevComponents.DotNetBar.ToastNotification.Show(this, "The file is being used...", null,
                            5000, DevComponents.DotNetBar.eToastGlowColor.None);
                        return;
                    }

                    // CSV files still use a comma, so a typed separator has no effect on them.
                    if (Path.GetExtension(addresUsed).ToLower() == ".csv")
                        seperatorChar = ",";

                    progressBar.Visible = true;
                    progressBar.Value = 50;
                    // Disabling the form blocks further typing until the reload finishes, so the
                    // worker is not started while busy.
                    Enabled = false;
                    address = addresUsed;

                    var exceldata = new List<string>[0];
                    if (Path.GetExtension(address).ToLower() == ".xlsx")
                    {
                        Main.getProgressBarItem().Value = 50;
                        var excel = new FileOperations();
                        exceldata = excel.readXLSXfile(address);
                        DtSet = new List<string>[0];
                        DtSet = exceldata;
                        Main.getProgressBarItem().Value = 0;
                    }

                    // Same loading path as choosing a file: XLSX already in DtSet, text files read
                    // by the worker.
                    CargarDataGridView.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                progressBar.Visible = false;
                progressBar.Value = 0;
                Enabled = true;
            }
        }

        /// <summary>
        /// Does nothing; the header setting is read when the grid is next built and when the import
        /// starts.
        /// </summary>
        private void checkBoxHeadersName_CheckedChanged(object sender, EventArgs e)
        {
        }
    }
}
