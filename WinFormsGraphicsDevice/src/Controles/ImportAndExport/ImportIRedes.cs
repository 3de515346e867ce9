/*
 * Imports drill holes from an IRedes XML file into the terrain's borehole list, in two stages:
 * preview, then import. Choosing a file parses it into rows of text (hole id, collar XYZ, toe
 * XYZ). The rows are shown in a grid whose first row holds a combo box per column naming what that
 * column holds. Pressing import starts a first background worker that maps the chosen columns,
 * parses the rows into PointsInV3 and renumbers duplicate hole numbers. Its completion handler, on
 * the UI thread, warns about replacing existing holes, shifts the points by the configured initial
 * coordinates and starts a second worker, which places each collar on the terrain, creates
 * Borehole objects and hands them to the IRedes view model. The workers report failures through
 * the toastNotification field, which each completion handler shows and clears.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Error_Class;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Controles.Import;
using WinFormsGraphicsDevice.MWD_api.Model;
using WinFormsGraphicsDevice.Properties;
using static iRedes_dll.iRedesClass;
using static WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes;
using static WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud;
using WinFormsGraphicsDevice.MWD_api.Data.Import;

namespace WinFormsGraphicsDevice.Controles.ImportAndExport
{
    public partial class ImportIRedes : Form
    {
        /// <summary>
        /// Owning main window; the import reaches the terrain, configuration, undo history and
        /// IRedes view model through it.
        /// </summary>
        private Main Main;
        /// <summary>
        /// Parsed file rows, one list of cell texts per hole. File selection sets it, the grid
        /// shows a preview of it, and the first worker reads all of it, indexing each row by the
        /// column positions picked in the grid's first row.
        /// </summary>
        private List<string>[] DtSet;

        /// <summary>
        /// Path of the last file chosen in the dialog.
        /// </summary>
        private string address = string.Empty;
        /// <summary>
        /// Message channel from the workers to their completion handlers. DoWork stores a text
        /// instead of throwing; a non-empty value makes the handler show it as a toast, clear it
        /// and stop the import.
        /// </summary>
        private string toastNotification = string.Empty;

        /// <summary>
        /// Hole records read from the IRedes file; the second worker attaches the one whose HoleId
        /// equals a point's number as text.
        /// </summary>
        private List<Hole> ListGarvobexHoleData = new List<Hole>();
        /// <summary>
        /// Points built by the first worker, then filtered and shifted in its completion handler,
        /// then turned into boreholes by the second worker.
        /// </summary>
        private List<HoleIredes> PointsInV3 = new List<HoleIredes>();
        /// <summary>
        /// Boreholes created in the current run, passed to the IRedes view model when the second
        /// worker ends.
        /// </summary>
        private List<Borehole> holesIrede = new List<Borehole>();

        /// <summary>
        /// The first worker parses and validates the grid data, and the second builds the
        /// boreholes; the second is started only from the first's completion handler.
        /// </summary>
        private BackgroundWorker ImportBackgroundWorker;
        private BackgroundWorker ImportBackgroundWorkerStep2;

        /// <summary>
        /// Kind of the loaded file, Plan or Qual, or None when the file was not read as either. It
        /// is stamped on each new borehole and picks which existing holes the import replaces.
        /// </summary>
        private PlanOrQual iredesPlanOrQuality = PlanOrQual.None;

        /// <summary>
        /// Set when the user cancels a delete notice; reset before the notices and checked after
        /// them to abort the import.
        /// </summary>
        private bool deleteNoticeCancelled = false;

        public ImportIRedes(Main Main)
        {
            this.Main = Main;
            InitializeComponent();

            ImportBackgroundWorker = new BackgroundWorker();
            ImportBackgroundWorker.WorkerReportsProgress = true;
            ImportBackgroundWorker.WorkerSupportsCancellation = true;
            ImportBackgroundWorker.DoWork += new DoWorkEventHandler(ImportBackgroundWorker_DoWork);
            ImportBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ImportBackgroundWorker_RunWorkerCompleted);

            ImportBackgroundWorkerStep2 = new BackgroundWorker();
            ImportBackgroundWorkerStep2.WorkerReportsProgress = true;
            ImportBackgroundWorkerStep2.WorkerSupportsCancellation = true;
            ImportBackgroundWorkerStep2.DoWork += new DoWorkEventHandler(ImportBackgroundWorkerStep2_DoWork);
            ImportBackgroundWorkerStep2.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ImportBackgroundWorkerStep2_RunWorkerCompleted);
            // This progress handler moves the bar from 0 towards 100 while boreholes are created.
            ImportBackgroundWorkerStep2.ProgressChanged += new ProgressChangedEventHandler(ImportBackgroundWorkerStep2_ProgressChanged);
        }

        private void ImportBackgroundWorkerStep2_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread, because RunWorkerAsync was called from the first worker's
            // completion handler on that thread, so the bar can be set directly.
            progressBar.Value = e.ProgressPercentage;
        }

        private void ImportBackgroundWorkerStep2_DoWork(object sender, DoWorkEventArgs e)
        {
            // Starts empty so only this run's boreholes are handed to the view model.
            holesIrede = new List<Borehole>();
            // Diameter, stemming and subdrilling come from the shared defaults; angle and azimuth
            // come from each point.
            DefaultBoreholeConfig boreholesConfig = Main.ConfigBoreholes;
            // The terrain list keeps the boreholes it already holds. The loop adds the boreholes
            // created in this run.
            Main.getTerrain().BoreholesList =
                new List<Borehole>(Main.getTerrain().BoreholesList);

            for (int i = 0; i < PointsInV3.Count; i++)
            {

                DefaultBoreholeConfig config = new DefaultBoreholeConfig
                {
                    Angle = (float)PointsInV3[i].Angle,
                    Azimuth = (float)PointsInV3[i].Azimuth,
                    Diameter = boreholesConfig.Diameter,
                    Stemming = boreholesConfig.Stemming,
                    Subdrilling = boreholesConfig.Subdrilling
                };

                Vector3 initPos = PointsInV3[i].Collar;

                // The collar is looked up on the terrain; a point whose collar is not found
                // creates no borehole.
                var isCollarFound = GetXyzPosition(Main, initPos);
                boolPlusPosition searchPos = isCollarFound;

                if (searchPos.founded)
                {
                    Vector3 auxInitPos = PointsInV3[i].Collar;
                    // When the terrain height differs from the file height by more than 0.001,
                    // collar and toe Z move by the same amount, so the hole keeps its vertical
                    // extent. Example: file Z 105 and terrain Z 100 give a difference of 5, so Z
                    // becomes 100 and a toe at 90 becomes 85.
                    if (Math.Abs(auxInitPos.Z - searchPos.position.Z) > 0.001)
                    {
                        PointsInV3[i].Z -= (auxInitPos.Z - searchPos.position.Z);
                        PointsInV3[i].ZToe -= (auxInitPos.Z - searchPos.position.Z);
                    }

                    // The borehole is built from the collar read after the shift, with the point's
                    // length and the Production type.
                    Main.getTerrain().BoreholesList.Add(
                        new Borehole(
                            PointsInV3[i].Collar,
                            Borehole.typeOfBorehole.Production,
                            config,
                            (float)PointsInV3[i].Length,
                            0
                            ));

                    // The new borehole is the last list entry, so Last() sets its number from the
                    // point, an empty label and id, and the file kind.
                    Main.getTerrain().BoreholesList.Last().LineNumber = 0;
                    Main.getTerrain().BoreholesList.Last().Number = PointsInV3[i].Number;
                    Main.getTerrain().BoreholesList.Last().Label = "";
                    Main.getTerrain().BoreholesList.Last().GlobalId = "";
                    Main.getTerrain().BoreholesList.Last().IRedesType = iredesPlanOrQuality;

                    // The lookup uses the hole number as text. A number raised by the duplicate
                    // pass, or taken from the row position, matches only if some Garvobex hole has
                    // that id.
                    var holeFind = ListGarvobexHoleData.FirstOrDefault(x => x.HoleId == PointsInV3[i].Number.ToString());
                    if (holeFind != null)
                    {
                        Main.getTerrain().BoreholesList.Last().GarvobexHoleData = holeFind;
                    }
                    else
                    {
                        Main.getTerrain().BoreholesList.Last().GarvobexHoleData = null;
                    }

                    // Added after all properties are set, so the view model receives finished
                    // objects.
                    holesIrede.Add(Main.getTerrain().BoreholesList.Last());
                }

                // Progress is the share of points done before this one: with 200 points, i = 49
                // reports 24, and the last point reports 99.
                ImportBackgroundWorkerStep2.ReportProgress((int)(100 * (double)i / PointsInV3.Count));
            }
        }

        private void ImportBackgroundWorkerStep2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // A worker exception arrives in e.Error; the bar is hidden and reset, the form and
                // button are enabled, and nothing is handed on.
                if (e.Error != null)
                {
                    progressBar.Visible = false;
                    progressBar.Value = 0;
                    this.Enabled = true;
                    buttonImport.Enabled = true;
                    ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e.Error);
                    return;
                }
                // Holes go to the view model only if at least one collar was found on the terrain.
                if (holesIrede.Count > 0)
                {
                    Main.IRedesControlViewModel.ReceiveHoleData(holesIrede, iredesPlanOrQuality);
                }

                progressBar.Visible = false;
                progressBar.Value = 0;
                this.Enabled = true;

                // A pending message is shown and keeps the form open; otherwise the import is done
                // and the form closes.
                if (toastNotification != "")
                {
                    ToastNotification.Show(Main, toastNotification, null, 3000, eToastGlowColor.None);
                    toastNotification = "";
                }
                else
                {
                    progressBar.Value = 0;
                    this.Close();
                }
            }
            catch (Exception error)
            {
                this.Enabled = true;
                buttonImport.Enabled = true;
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), error);
            }
        }

        private void ImportBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Column positions stay -1 until the mapping row names them; NUMBER may stay
                // unset.
                int COL_NUMBER = -1;
                int COL_X = -1;
                int COL_Y = -1;
                int COL_Z = -1;
                int COL_X_TOE = -1;
                int COL_Y_TOE = -1;
                int COL_Z_TOE = -1;

                // Each pair of columns is compared by the text chosen in the mapping row; any
                // entry other than the blank one chosen twice stops the import. Example: X chosen
                // on columns 1 and 4 gives a message naming X.
                for (int i = 0; i < dataGridView.Columns.Count - 1; i++)
                {
                    for (int j = i + 1; j < dataGridView.Columns.Count; j++)
                    {
                        if (dataGridView[i, 0].Value.ToString() == dataGridView[j, 0].Value.ToString() && dataGridView[j, 0].Value.ToString() != " ")
                        {
                            toastNotification = "The option " + dataGridView[j, 0].Value.ToString() + " was chosen more than 1 time...";
                            return;
                        }
                    }
                }

                // Maps each chosen text to its column index; blank entries and texts not listed
                // are ignored.
                for (int i = 0; i < dataGridView.Columns.Count; i++)
                {
                    switch (dataGridView[i, 0].Value.ToString())
                    {
                        case "NUMBER":
                            COL_NUMBER = i;
                            break;
                        case "X":
                            COL_X = i;
                            break;
                        case "Y":
                            COL_Y = i;
                            break;
                        case "Z":
                            COL_Z = i;
                            break;
                        case "X_TOE":
                            COL_X_TOE = i;
                            break;
                        case "Y_TOE":
                            COL_Y_TOE = i;
                            break;
                        case "Z_TOE":
                            COL_Z_TOE = i;
                            break;
                    }
                }

                // Finding xyz coordinates in the dataset
                if (!(
                    COL_X > -1 &&
                    COL_Y > -1 &&
                    COL_Z > -1 &&
                    COL_X_TOE > -1 &&
                    COL_Y_TOE > -1 &&
                    COL_Z_TOE > -1)
                    
                    )
                {
                    // All six coordinate columns are required; the hole number column is optional.
                    toastNotification = "Problems with columns selection...";
                    return;
                }

                // Rebuilt on each run so points from an earlier attempt do not carry over.
                PointsInV3 = new List<HoleIredes>();

                for (int i = 0; i < DtSet.Length; i++)
                {
                    // The terrain list does not change inside this loop, so when it already holds
                    // 10000 or more boreholes no row is read and the import ends with the
                    // no-points message.
                    if (Main.getTerrain().BoreholesList.Count >= 10000)
                    {
                        break;
                    }

                    // Writing Progress Percent
                    ImportBackgroundWorker.ReportProgress((int)((i / (double)DtSet.Length) * 50));

                    // A row is kept only if all six coordinate cells parse; rows with any blank or
                    // non-numeric coordinate are skipped without notice.
                    if (
                        NumberComaDotChoose.tryParse(DtSet[i][COL_X]) && 
                        NumberComaDotChoose.tryParse(DtSet[i][COL_Y]) && 
                        NumberComaDotChoose.tryParse(DtSet[i][COL_Z]) &&
                        NumberComaDotChoose.tryParse(DtSet[i][COL_X_TOE]) &&
                        NumberComaDotChoose.tryParse(DtSet[i][COL_Y_TOE]) &&
                        NumberComaDotChoose.tryParse(DtSet[i][COL_Z_TOE])
                        )
                    {
                        HoleIredes nextNewMap = new HoleIredes();

                        // Number defaults to the 1-based row position in DtSet, counting skipped
                        // rows, so the third row gets 3 even if the second was skipped.
                        nextNewMap.Number = i + 1;
                        nextNewMap.X = NumberComaDotChoose.DotComaSelection(DtSet[i][COL_X]);
                        nextNewMap.Y = NumberComaDotChoose.DotComaSelection(DtSet[i][COL_Y]);
                        nextNewMap.Z = NumberComaDotChoose.DotComaSelection(DtSet[i][COL_Z]);
                        nextNewMap.XToe = NumberComaDotChoose.DotComaSelection(DtSet[i][COL_X_TOE]);
                        nextNewMap.YToe = NumberComaDotChoose.DotComaSelection(DtSet[i][COL_Y_TOE]);
                        nextNewMap.ZToe = NumberComaDotChoose.DotComaSelection(DtSet[i][COL_Z_TOE]);

                        PointsInV3.Add(nextNewMap);

                        // A parseable NUMBER cell replaces the row position; the cast to int drops
                        // any fraction, so 12.7 becomes 12.
                        if (COL_NUMBER >= 0 && NumberComaDotChoose.tryParse(DtSet[i][COL_NUMBER]))
                        {
                            PointsInV3.Last().Number = (int)NumberComaDotChoose.DotComaSelection(DtSet[i][COL_NUMBER]);
                        }
                    }
                }

                // No row had six valid coordinates.
                if (PointsInV3.Count == 0)
                {
                    toastNotification = "You don't have a valid number of points...";
                    return;
                }

                //  Aqui verifico si existe holes repetidos y le aumento 1 al numero
                bool noticeRepetedNumbers = false;
                // After sorting, each later point equal to an earlier one is raised by 1, and a
                // raised point is compared again when it becomes i. Example: 3, 3, 3 becomes 3, 4,
                // 4 after i = 0, then 3, 4, 5 after i = 1.
                PointsInV3 = PointsInV3.OrderBy(x => x.Number).ToList();
                for (int i = 0; i < PointsInV3.Count - 1; i++)
                {
                    for (int j = i + 1; j < PointsInV3.Count; j++)
                    {
                        if (PointsInV3[j].Number == PointsInV3[i].Number)
                        {
                            PointsInV3[j].Number++;
                            noticeRepetedNumbers = true;
                        }
                    }
                }
                if (noticeRepetedNumbers)
                {
                    // DoWork runs off the UI thread, so the warning is shown through Invoke, which
                    // blocks the worker until the user closes it.
                    this.Invoke(new MethodInvoker(() => MessageBox.Show("There are more than one hole with the same number.\nThe list will be updated.", "", MessageBoxButtons.OK, MessageBoxIcon.Warning)));
                }

                return;
            }
            catch (Exception error)
            {
                // Any exception, such as a row shorter than a chosen column index, ends the import
                // with this message and is also logged.
                toastNotification = "Problems reading the file data...";
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), error);
            }
        }

        // Aqui termina el backgroundworker
        private void ImportBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Runs on the UI thread after the first worker; a stored message means parsing
                // stopped, so it is shown and the form is unlocked.
                if (toastNotification != "")
                {
                    ToastNotification.Show(Main, toastNotification, null, 3000, eToastGlowColor.None);
                    toastNotification = "";
                    buttonImport.Enabled = true;
                    progressBar.Visible = false;
                    progressBar.Value = 0;
                    this.Enabled = true;
                    return;
                }

                // Aqui verificamos que holes registros son menor o igual a cero
                if (
                   PointsInV3.Any(x => x.Number < 1)
                   )
                {
                    // Points numbered below 1, from a NUMBER cell of 0 or less, are dropped on OK;
                    // Cancel stops the whole import.
                    DialogResult r = MessageBox.Show("You have an invalid number (less than or equal to zero). This record will not be imported.", "Invalid number", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    if (r == DialogResult.Cancel)
                    {
                        buttonImport.Enabled = true;
                        progressBar.Visible = false;
                        progressBar.Value = 0;
                        this.Enabled = true;
                        return;
                    }
                }

                // The filter also runs when no such point exists, leaving the list unchanged.
                PointsInV3 = PointsInV3.Where(x => x.Number >= 1).ToList();

                double dx = 0;
                double dy = 0;
                double dz = 0;
               
                // Each notice offers only confirm or cancel. Existing holes of the same file kind
                // are replaced first, then holes with no IRedes kind; a None file reaches only the
                // second check.
                deleteNoticeCancelled = false;
                if (iredesPlanOrQuality == PlanOrQual.Plan)
                {
                    if (Main.getTerrain().BoreholesList.Any(x => x.IRedesType == PlanOrQual.Plan))
                    {
                        NoticeDeleteHoles(PlanOrQual.Plan);
                    }
                }
                else if (iredesPlanOrQuality == PlanOrQual.Qual)
                {
                    if (Main.getTerrain().BoreholesList.Any(x => x.IRedesType == PlanOrQual.Qual))
                    {
                        NoticeDeleteHoles(PlanOrQual.Qual);
                    }
                }

                // Skipped after a cancel, so no second notice follows.
                if (!deleteNoticeCancelled && Main.getTerrain().BoreholesList.Any(x=>x.IRedesType == PlanOrQual.None))
                {
                    NoticeDeleteHoles(PlanOrQual.None);
                }

                // Cancelling any notice aborts before coordinates are shifted or boreholes
                // created; holes removed by an earlier OK stay removed.
                if (deleteNoticeCancelled)
                {
                    buttonImport.Enabled = true;
                    progressBar.Visible = false;
                    progressBar.Value = 0;
                    this.Enabled = true;
                    return;
                }


                // File coordinates are moved relative to the configured initial coordinates, for
                // collar and toe alike. Example: X 1000 with an initial X of 900 becomes 100.
                dx = Main.getConfiguration().getInitialCoordinates()[0];
                dy = Main.getConfiguration().getInitialCoordinates()[1];
                dz = Main.getConfiguration().getInitialCoordinates()[2];

                foreach (var points in PointsInV3)
                {
                    points.X -= dx;
                    points.Y -= dy;
                    points.Z -= dz;
                    points.XToe -= dx;
                    points.YToe -= dy;
                    points.ZToe -= dz;
                }

                Main.BackupBoreholes = new List<Borehole>();

                // Borehole creation continues on the second worker; its completion handler closes
                // the form or reports an error.
                ImportBackgroundWorkerStep2.RunWorkerAsync();
            }
            catch (Exception error)
            {
                this.Enabled = true;
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), error);
            }
        }

        //#####################################################################################################
        //####################################               EVENTS              ##############################
        //#####################################################################################################
        //=====================================================================================================

        private void AskToDeleteHoles(PlanOrQual type)
        {
            // Yes/No/Cancel form of the notice: Yes deletes holes of that kind, No keeps them, and
            // Cancel only hides the bar and unlocks the form, without setting
            // deleteNoticeCancelled.
            string m = "";
            switch (type)
            {
                case PlanOrQual.Plan:
                    m = "You already have planned holes from previous IRedes file. Delete the previous holes?";
                    break;
                case PlanOrQual.Qual:
                    m = "You already have quality holes from previous IRedes file. Delete the previous holes?";
                    break;
                case PlanOrQual.None:
                    m = "You already have holes without IRedes info. Delete the previous holes?";
                    break;
            }

            DialogResult response;
            response = MessageBox.Show(m, "Message", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            switch (response)
            {
                case DialogResult.Yes:
                    DeleteHoles(type);
                    break;
                case DialogResult.Cancel:
                    progressBar.Visible = false;
                    this.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Warns that holes of the given kind will be deleted. OK deletes them at once; Cancel sets
        /// deleteNoticeCancelled, which the caller reads to stop the import.
        /// </summary>
        private void NoticeDeleteHoles(PlanOrQual type)
        {
            string m = "";
            switch (type)
            {
                case PlanOrQual.Plan:
                    m = "You already have planned holes from previous IRedes file. Previous holes will be deleted.";
                    break;
                case PlanOrQual.Qual:
                    m = "You already have quality holes from previous IRedes file. Previous holes will be deleted.";
                    break;
                case PlanOrQual.None:
                    m = "You already have holes without IRedes info. Previous holes will be deleted.";
                    break;
            }
            DialogResult response;
            response = MessageBox.Show(m, "Message", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            switch (response)
            {
                case DialogResult.OK:
                    DeleteHoles(type);
                    break;
                case DialogResult.Cancel:
                    deleteNoticeCancelled = true;
                    progressBar.Visible = false;
                    this.Enabled = true;
                    break;
            }
        }

        private void DeleteHoles(PlanOrQual type)
        {
            // Matching holes are collected into a separate list first, then each is told to delete
            // itself, from last to first.
            var boreholesToDelete = Main.getTerrain().BoreholesList.Where(x => x.IRedesType == type).ToList();
            for (int i = boreholesToDelete.Count - 1; i >= 0; i--)
            {
                boreholesToDelete[i].deleteBorehole(true);
            }

            // holesIrede is cleared, and the terrain list is replaced by a new list without holes
            // of that kind.
            holesIrede = new List<Borehole>();
            Main.getTerrain().BoreholesList =
                Main.getTerrain().BoreholesList.Where(x => x.IRedesType != type).ToList();
        }

        private void ImportBoreholes_Load(object sender, EventArgs e)
        {
            // Opens the file dialog as soon as the form loads, so the user picks a file first.
            buttonSelectFile.PerformClick();
        }

        private void buttonSelectFile_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog choofdlog = new OpenFileDialog();
                // Only .xml files are offered.
                choofdlog.Filter = "IRedes files (*.xml)|*.xml";

                if (choofdlog.ShowDialog(this) == DialogResult.OK)
                {
                    address = choofdlog.FileName;
                    // A file in use stops here, before the form is disabled.
                    if (FileOperations.FileInUse(choofdlog.FileName))
                    {
                        ToastNotification.Show(this, ("The file is being used..."), null, 5000, eToastGlowColor.None);
                        return;
                    }
                    progressBar.Visible = true;
                    // The bar sits at 50 and the form is disabled while the file is read;
                    // PopulateDataGridView or the catch below hides the bar and enables the form
                    // again.
                    progressBar.Value = 50;
                    this.Enabled = false;

                    FileOperations fil2 = new FileOperations();
                    // Cleared so hole records from a previous file cannot match this file's
                    // numbers.
                    ListGarvobexHoleData = new List<Hole>();
                    List<string>[] dt2 = new List<string>[0];

                    if (Path.GetExtension(address).ToLower() == ".xml")
                    {
                        iredesPlanOrQuality = PlanOrQual.None;
                        
                        // ReadDataFromFile returns a tuple: Item1 tells whether it succeeded and
                        // Item3 holds the parsed root.
                        var resultReading = AReadData.ReadDataFromFile(address);
                        if (resultReading.Item1)
                        {
                            IRoot data = null;
                            // Exact type checks: a root of any other type leaves data null and dt2
                            // empty, so the grid is cleared.
                            if (resultReading.Item3.GetType() == typeof(RootPlan))
                            {
                                data = (RootPlan)resultReading.Item3;
                            }
                            else if (resultReading.Item3.GetType() == typeof(RootQual))
                            {
                                data = (RootQual)resultReading.Item3;
                            }
                            if (data != null)
                            {
                                iredesPlanOrQuality = data.GetPlanOrQual();
                                List<List<string>> nextDt = new List<List<string>>();
                                var holes = data.GetIdrp().GetAllHoles();
                                for (int i = 0; i < holes.Count; i++)
                                {
                                    var hole = holes[i];

                                    // Start and end point strings become numbers; their difference
                                    // is the hole's direction.
                                    myVector3D startPoint = new myVector3D(
                                        NumberComaDotChoose.DotComaSelection(hole.StartPoint.IRPointX),
                                        NumberComaDotChoose.DotComaSelection(hole.StartPoint.IRPointY),
                                        NumberComaDotChoose.DotComaSelection(hole.StartPoint.IRPointZ));

                                    myVector3D endPoint = new myVector3D(
                                        NumberComaDotChoose.DotComaSelection(hole.EndPoint.IRPointX),
                                        NumberComaDotChoose.DotComaSelection(hole.EndPoint.IRPointY),
                                        NumberComaDotChoose.DotComaSelection(hole.EndPoint.IRPointZ));

                                    myVector3D vecDir = endPoint - startPoint;
                                    double len = vecDir.Length;
                                    double angle = 0, azim = 0;
                                    if (len > 0)
                                    {
                                        angle = angleBetweenVectors(new Vector3(0, 0, -1), new Vector3((float)vecDir.X, (float)vecDir.Y, (float)vecDir.Z));
                                        if (Math.Abs(vecDir.X) > 0.001 || Math.Abs(vecDir.Y) > 0.001)
                                        {
                                            azim = getAzimuthFromVector(new Vector3((float)vecDir.X, (float)vecDir.Y, (float)vecDir.Z));
                                        }
                                    }

                                    angle = Math.Round(angle, 3);
                                    azim = Math.Round(azim, 3);

                                    // Each row is id, collar X, Y, Z, then toe X, Y, Z, rounded to
                                    // 3 decimals; this order matches the default mapping
                                    // PopulateDataGridView gives the first seven columns.
                                    nextDt.Add(new List<string>()
                                        {
                                            hole.HoleId,
                                            Math.Round(startPoint.X, 3).ToString(),
                                            Math.Round(startPoint.Y, 3).ToString(),
                                            Math.Round(startPoint.Z, 3).ToString(),
                                            Math.Round(endPoint.X, 3).ToString(),
                                            Math.Round(endPoint.Y, 3).ToString(),
                                            Math.Round(endPoint.Z, 3).ToString()
                                        });

                                    // Added in the same order as the rows, for the HoleId match in
                                    // the second worker.
                                    ListGarvobexHoleData.Add(hole);
                                }

                                dt2 = nextDt.ToArray();
                            }
                        }
                        else
                        {
                            // If the structured read fails, the file is read as generic XML rows,
                            // whose column meaning the user sets in the grid.
                            dt2 = fil2.readXML(address);
                        }

                        DtSet = new List<string>[0];
                        DtSet = dt2;
                    }

                    PopulateDataGridView();
                }
            }
            catch (Exception error)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), error);
                progressBar.Visible = false;
                progressBar.Value = 0;
                this.Enabled = true;
            }
        }

        // buildDataTable Funcion que construye TODa la tabla, si por alguna razon mas adelante
        // Queremos colocar nuievos componets en una luegar especifico como los combo box
        private void PopulateDataGridView()
        {
            try
            {
                // With no rows, or an empty first row, the grid is cleared and the form unlocked
                // instead of building columns.
                if (DtSet.Length == 0 || DtSet[0].Count == 0)
                {
                    dataGridView.Columns.Clear();
                    dataGridView.Rows.Clear();
                    progressBar.Visible = false;
                    this.Enabled = true;
                    return;
                }

                // Clear the previous information of data gridview
                dataGridView.Columns.Clear();
                dataGridView.Rows.Clear();
                dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;

                // The first row's length sets the column count for the whole grid.
                for (int i = 0; i < DtSet[0].Count; i++)
                {
                    dataGridView.Columns.Add("Col" + i.ToString(), "Column" + i.ToString());
                }

                // Now we add the combobox in the first row


                dataGridView.Rows.Add(1);
                // Row 0 is the mapping row: each column gets a combo box with the blank entry and
                // seven field names. The first seven columns default to NUMBER, X, Y, Z, X_TOE,
                // Y_TOE, Z_TOE; further columns start blank.
                for (int i = 0; i < dataGridView.Columns.Count; i++)
                {
                    var combo = new DataGridViewComboBoxCell();
                    combo.Items.Add(" ");
                    combo.Items.Add("X");
                    combo.Items.Add("Y");
                    combo.Items.Add("Z");
                    combo.Items.Add("X_TOE");
                    combo.Items.Add("Y_TOE");
                    combo.Items.Add("Z_TOE");
                    combo.Items.Add("NUMBER");
                    combo.Value = combo.Items[0];

                    switch (i)
                    {
                        case 0:
                            combo.Value = combo.Items[7];
                            break;
                        case 1:
                            combo.Value = combo.Items[1];
                            break;
                        case 2:
                            combo.Value = combo.Items[2];
                            break;
                        case 3:
                            combo.Value = combo.Items[3];
                            break;
                        case 4:
                            combo.Value = combo.Items[4];
                            break;
                        case 5:
                            combo.Value = combo.Items[5];
                            break;
                        case 6:
                            combo.Value = combo.Items[6];
                            break;
                    }

                    dataGridView[i, 0] = combo;
                }

                // Data rows are copied as text for preview only; the import reads DtSet, not these
                // cells.
                for (int j = 0; j < DtSet.Length; j++)
                {
                    // Add a new row
                    dataGridView.Rows.Add(1);

                    // Add the values by each column
                    for (int i = 0; i < DtSet[0].Count; i++)
                    {
                        //This assumes that the column indices 
                        //match up between your table and your new rows
                        dataGridView.Rows[dataGridView.Rows.Count - 1].Cells[i].Value = DtSet[j][i].ToString();
                    }

                    // The break comes after the row is added, so at most 3001 data rows are shown
                    // (j = 0 to 3000).
                    if (j >= 3000) break;
                }

                // The mapping row stays editable so the user can change each column's meaning.
                dataGridView.Rows[0].ReadOnly = false;

                // Close the progress bar
                progressBar.Value = 0;
                progressBar.Visible = false;
                this.Enabled = true;

                // Sorting is off so the mapping row stays at index 0, where the import reads it.
                foreach (DataGridViewColumn col in dataGridView.Columns)
                {
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                }

                // Data rows are locked, leaving the mapping row as the only editable row.
                for (int i = 1; i < dataGridView.Rows.Count; i++)
                {
                    dataGridView.Rows[i].ReadOnly = true;
                }
            }
            catch (Exception error)
            {
                // A failure mid-build, such as a row shorter than the first, leaves an empty grid
                // instead of a half-filled one.
                dataGridView.Columns.Clear();
                dataGridView.Rows.Clear();
                progressBar.Visible = false;
                this.Enabled = true;
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), error);
            }
        }


        private void buttonImport_Click(object sender, EventArgs e)
        {
            try
            {
                // Pairs of mapping cells are compared before the worker starts; a match shows a
                // toast and nothing starts.
                for (int i = 0; i < dataGridView.Columns.Count - 1; i++)
                {
                    for (int j = i + 1; j < dataGridView.Columns.Count; j++)
                    {
                        if (dataGridView[i, 0].ToString() == dataGridView[j, 0].ToString() && dataGridView[i, 0].ToString() != " ")
                        {
                            ToastNotification.Show(Main, "You can't to choose the same columns two or more times...", null, 3000, eToastGlowColor.None);
                            return;
                        }
                    }
                }

                // Nothing to import without grid rows.
                if (dataGridView.Rows.Count == 0) return;

                progressBar.Visible = true;
                progressBar.Value = 0;
                buttonImport.Enabled = false;

                if (ImportBackgroundWorker.IsBusy) return; // as long as it wass busy it will protect to have more than one backgound worker

                // Undo state is taken before any holes are deleted or added.
                Main.UndoRedoClass.save();

                // Cleared so the completion handler reacts only to messages from this run.
                toastNotification = "";
                ImportBackgroundWorker.RunWorkerAsync();
            }
            catch (Exception error)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), error);
            }
        }
    }
}
