/*
 * Imports borehole patterns, or point sets for a new terrain, from text, spreadsheet and other
 * files into the Main window's terrain. buttonSelectFile_Click and the CargarDataGridView worker
 * read the file into DtSet and show it in a grid whose row 0 holds one combobox per column, which
 * the user sets to X, Y, Z, ANGLE and so on. buttonImport_Click starts the first import worker,
 * which parses every DtSet row into parallel per-hole lists; its completion handler runs the
 * diameter, length and collar-conflict dialogs and starts the second worker, which builds Borehole
 * objects in one of three modes. The second worker's completion handler resolves overlapping
 * collars, saves the column mapping and starts triangulation before closing the form. Most state
 * is kept in fields shared by these steps, and several public fields are written back by the
 * dialogs this form opens.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Exception = System.Exception;
using DevComponents.DotNetBar;
using WinFormsGraphicsDevice.Controles.ImportAndExport;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Triangulation;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Error_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.MWD_api.Model;
using WinFormsGraphicsDevice.MWD_api.Data.Import;
using WinFormsGraphicsDevice.Controles.Boretrack;

namespace WinFormsGraphicsDevice.Controles.Import
{
    public partial class ImportBoreholes : Form
    {
        #region Global Variables

        /// <summary>
        /// Raw file rows, one string list per row. Most formats are read into it on the UI thread;
        /// text files are read by CargarDataGridView_DoWork. Grid row k shows DtSet[k - 1], because
        /// grid row 0 is the column-mapping row. The Delete key, buttonX1 and buttonCut edit this
        /// array directly, and the first import worker parses all of it, not only the rows shown.
        /// </summary>
        public List<string>[] DtSet;
        /// <summary>
        /// Owning window; its terrain, configuration, BackupBoreholes and triangulation operations
        /// are read and replaced throughout the import.
        /// </summary>
        public Main Main;
        /// <summary>
        /// Path of the file being loaded; CargarDataGridView_DoWork picks its reader from this
        /// path's extension.
        /// </summary>
        string address;
        /// <summary>
        /// Loads the preview: its DoWork reads text files into DtSet and its completion handler
        /// rebuilds the grid and the mapping comboboxes.
        /// </summary>
        private BackgroundWorker CargarDataGridView;
        /// <summary>
        /// First import step: parses DtSet into the per-hole lists with the column mapping and
        /// reports progress from 0 to 50.
        /// </summary>
        private BackgroundWorker ImportBackgroundWorker;
        /// <summary>
        /// Second import step: turns the per-hole lists into Borehole objects in the way chosen by
        /// controlCreationBorehole.
        /// </summary>
        private BackgroundWorker ImportBackgroundWorkerStep2;
        private bool cancelateImport;
        /// <summary>
        /// Detonator picked in chooseElectronicDetonator when a DET_TIME column is mapped; each row
        /// with a valid time gets its own copy. Reset to null at the start of every parse.
        /// </summary>
        public Detonator selectedDetonator;
        /// <summary>
        /// Column separator for text files; only its first character reaches the reader.
        /// buttonSelectFile_Click sets it to a tab unless a custom separator is checked and
        /// non-empty.
        /// </summary>
        string seperatorChar = "";
        /// <summary>
        /// Points handed to triangulation after the holes are built: the collars, plus the existing
        /// terrain vertices in mode 2. With more than four points, more are added by
        /// Mathes.AddNewPointsForTerrainSetPoints first.
        /// </summary>
        List<MyVector3> MyPoints = new List<MyVector3>();
        /// <summary>
        /// Offset (X, Y, Z) subtracted from every imported coordinate. It is the points' minimum
        /// for a terrain import and the configured initial coordinates otherwise; it is passed to
        /// StartTriangulation and used as the origin in the overlap dialogs.
        /// </summary>
        List<double> initialValues = new List<double>();
        /// <summary>
        /// Message a step leaves when it must stop; each completion handler shows it, clears it and
        /// ends the chain while it is non-empty.
        /// </summary>
        string toastNotification = "";
        /// <summary>
        /// Collar positions, one per accepted row, indexed like every per-hole list below. They are
        /// shifted by initialValues before holes are built, and RemoveListItems removes an index
        /// from all lists together so they stay aligned.
        /// </summary>
        List<MyVector3> PointsInV3 = new List<MyVector3>();
        /// <summary>
        /// Index of the column mapped to Z, or -1 when none is. -1 sends the import to mode 3,
        /// where collar heights come from the terrain; otherwise mode 2 is used (or mode 1 for a
        /// terrain import).
        /// </summary>
        int zCol = -1;
        /// <summary>
        /// Per-hole lists filled by ImportBackgroundWorker_DoWork: each accepted row appends one
        /// value to each of them, with a default when the column is unmapped or unparsable, so
        /// index i describes the same hole everywhere.
        /// </summary>
        List<double> xList = new List<double>();
        List<double> yList = new List<double>();
        List<double> zList = new List<double>();
        List<double> angleList = new List<double>();
        List<double> azimuthList = new List<double>();
        List<double> lengthList = new List<double>();
        /// <summary>
        /// Diameters already converted by the diameter unit index, e.g. 115 with index 0 becomes
        /// 0.115; avoidCollarCollision uses them as the new collars' widths.
        /// </summary>
        List<double> diameterList = new List<double>();
        /// <summary>
        /// One Drilling per hole. Without a DIAMETER column the parse fills it with copies of the
        /// current drilling; with one, it is left to the AssociateDiameterToObject dialog, which
        /// receives this form, and if still empty afterwards every hole gets the first drilling
        /// from the database.
        /// </summary>
        public List<Drilling> diameterListDrilling = new List<Drilling>();
        /// <summary>
        /// Raw DIAMETER cell text per hole, shown with diameterList in AssociateDiameterToObject.
        /// </summary>
        List<string> diameterString = new List<string>();
        /// <summary>
        /// Hole numbers; unmapped or unparsable cells give 1. Duplicates are bumped after parsing,
        /// and step 2 offsets them past existing numbers when they clash.
        /// </summary>
        List<int> numberList = new List<int>();
        List<string> labelList = new List<string>();
        List<string> globalIdList = new List<string>();
        List<double> stemmingList = new List<double>();
        List<double> subdrillingList = new List<double>();
        List<double> rowList = new List<double>();
        List<double> waterList = new List<double>();
        List<double> chargeList = new List<double>();
        /// <summary>
        /// One entry per accepted row, only when CHARGE_DESCRIPTION is mapped; handed to
        /// AssociateLabelToExplosive with the new holes.
        /// </summary>
        List<chargeDescriptionAssociation> chargeDescriptionAssociation = new List<chargeDescriptionAssociation>();
        /// <summary>
        /// Per-hole in-hole detonator, or null when DET_TIME is unmapped, unparsable, negative or
        /// no detonator was chosen.
        /// </summary>
        List<Detonator> detonators = new List<Detonator>();
        /// <summary>
        /// Selects how step 2 builds holes: 1 for a terrain import into BackupBoreholes, 2 with a Z
        /// column into BackupBoreholes merged with the existing terrain vertices, 3 without Z
        /// directly into the terrain's BoreholesList. The step 2 completion handler branches on the
        /// same value.
        /// </summary>
        int controlCreationBorehole = 1;
        /// <summary>
        /// Public flags and choice that MessageBoreholeProblem and MessageBoreholeContact receive
        /// through this form. The loops re-read them after each dialog, so a cleared flag stops
        /// later dialogs, and overlappingWhatToDo picks 1 to move the second hole, 2 to delete the
        /// second or 3 to delete the first.
        /// </summary>
        public bool messageBoreholeOut = true;
        public bool messageOverlappingBorehole = true;
        public int overlappingWhatToDo = 1;
        /// <summary>
        /// Collar positions and indices of mode-3 holes for which FindAltitud found no terrain
        /// height; listed to the user after step 2.
        /// </summary>
        List<Vector3> coordinatesBoreholesOut = new List<Vector3>();
        List<int> linesBoreholesOut = new List<int>();
        /// <summary>
        /// Set by mode 2 when the pattern's centre is more than 5000 from the terrain's centre; the
        /// completion handler then reports it, re-enables the form and skips triangulation.
        /// </summary>
        public bool stopByDistance = false;
        /// <summary>
        /// True only while the constructor runs, so comboBoxDiameterUnit_SelectedIndexChanged
        /// ignores selection changes raised before the form is built.
        /// </summary>
        bool startInitializating = true;
        /// <summary>
        /// Last file picked in the dialog; textBoxSeparator_TextChanged re-reads it, and the DXF
        /// and Surpac import dialogs receive it.
        /// </summary>
        string addresUsed = "";
        /// <summary>
        /// True when a DIAMETER column is mapped; step 1's completion then opens
        /// AssociateDiameterToObject.
        /// </summary>
        public bool importingDiameter = false;
        /// <summary>
        /// Filled through the confirmLengthBoreholes dialog when some hole has no length (stored as
        /// -1); step 2 applies its kind and value to every such hole.
        /// </summary>
        public resultOfTypeOfLenght ResultOfTypeOfLenght = new resultOfTypeOfLenght();
        /// <summary>
        /// Diameter unit index read by the parse: 0 divides by 1000, 1 by 100, 2 keeps the value
        /// and 3 multiplies by 0.0254.
        /// </summary>
        int comboBoxDiameterUnitSelectedIndex = 0;
        /// <summary>
        /// True when the loaded file has the .xml extension; it selects the fixed XML column
        /// mapping, the number check against IRedes holes, the collar-conflict rule and mode-3
        /// height handling.
        /// </summary>
        private bool isXml;
        /// <summary>
        /// True when a CHARGE column is mapped. Public, and re-read after the explosive association
        /// dialogs, so clearing it there resets the imported charges to 0.
        /// </summary>
        public bool importingCharge = false;
        /// <summary>
        /// True when a survey CSV was merged into collar-and-toe rows; the grid then maps its six
        /// columns to X, Y, Z, X_TOE, Y_TOE and Z_TOE.
        /// </summary>
        private bool isLayca;
        /// <summary>
        /// Written by the CutInformationImport dialog: whether it was cancelled, which mapped
        /// column to trim and how many leading characters to drop. cutCancelate starts true, so the
        /// trim only runs if the dialog clears it.
        /// </summary>
        public bool cutCancelate = true;
        public string cutColumn = "";
        public int cutDecimalPlaces = 0;
        /// <summary>
        /// Collar unit index from comboBoxCollarUnit; 1 makes the parse divide collar and toe
        /// coordinates by 3.28084.
        /// </summary>
        int selectedComboboxIndex = 0;
        /// <summary>
        /// Rows parsed by robit.getRobit when robit.isRobit recognises the file; emptied for any
        /// other file.
        /// </summary>
        private List<robit> listRobit = new List<Controles.Boretrack.robit>();
        /// <summary>
        /// Measured hole paths keyed by HoleUuid, built when the grid is loaded; step 2 attaches a
        /// path to each hole whose GlobalId equals that uuid.
        /// </summary>
        private System.Collections.Generic.List<auxImportBoreholeRobit> boretrakPoints = new List<auxImportBoreholeRobit>();
        private string fileName = "";
        public int resultIredes = -1;
        /// <summary>
        /// Plan or quality kind of the loaded IRedes XML, or None; stored on each mode-3 hole and
        /// passed on with holesIrede.
        /// </summary>
        private PlanOrQual iredesPlanOrQuality = PlanOrQual.None;
        /// <summary>
        /// Written by ConflictCollarPosition: -1 aborts the import, 0 drops the new collar, 1
        /// deletes the existing hole. When collarConflictRepeat is set true, later conflicts reuse
        /// that answer without the dialog.
        /// </summary>
        public int collarConflictWhatToDo = 0;
        public bool collarConflictRepeat = false;

        private bool appendFiles;

        private int appendTimes;
        /// <summary>
        /// IRedes holes in the same order as the XML rows; mode 3 attaches entry i to the hole
        /// built from row i, or null when there is no entry i.
        /// </summary>
        List<MWD_api.Model.Hole> ListGarvobexHoleData = new List<MWD_api.Model.Hole>();

        /// <summary>
        /// Holes built in mode 3, handed to IRedesControlViewModel.ReceiveHoleData after step 2 for
        /// XML files.
        /// </summary>
        private List<WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole> holesIrede = new List<Class.Elements_Class.Borehole.Borehole>();

        /// <summary>
        /// Terrain makes step 1 delete all holes and build a new terrain from the points;
        /// DefaultImport adds the holes to the existing terrain.
        /// </summary>
        private ImportType _importType;
        #endregion

        public enum ImportType
        {
            DefaultImport,
            Terrain,
        }

        /// <summary>
        /// How a missing hole length is resolved: benchBottom passes the chosen value to the
        /// four-argument Borehole constructor, boreholeSize passes it to the five-argument one with
        /// a trailing 0.
        /// </summary>
        public enum typeOfLenght
        {
            benchBottom,
            boreholeSize,
        }

        /// <summary>
        /// Answer from confirmLengthBoreholes: which rule and its value.
        /// </summary>
        public struct resultOfTypeOfLenght
        {
            public typeOfLenght TypeOfLenght { get; set; }
            public double valueOf { get; set; }
        }

        /// <summary>
        /// Double-precision point for imported coordinates; myVector3ToVector3 narrows it to float
        /// only where a Vector3 is required.
        /// </summary>
        private struct MyVector3
        {
            public double X { get; set; }
            public double Y { get; set; }
            public double Z { get; set; }
        }

        #region Initializating
        /// <summary>
        /// Wires the three workers. Their completion handlers run on the UI thread, where the
        /// dialogs, grid access and Close happen; the DoWork handlers use Invoke for any dialog
        /// they open.
        /// </summary>
        public ImportBoreholes(Main Main, ImportType type = ImportType.DefaultImport)
        {
            #region Initialization
            this.Main = Main;
            this._importType = type;
            // InitializeComponent runs before startInitializating is cleared, so any combobox
            // event raised while the controls are built is ignored.
            InitializeComponent();

            this.CargarDataGridView = new BackgroundWorker();
            this.CargarDataGridView.WorkerReportsProgress = true;
            this.CargarDataGridView.DoWork += new DoWorkEventHandler(CargarDataGridView_DoWork);
            this.CargarDataGridView.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(CargarDataGridView_RunWorkerCompleted);

            this.ImportBackgroundWorker = new BackgroundWorker();
            this.ImportBackgroundWorker.WorkerReportsProgress = true;
            this.ImportBackgroundWorker.WorkerSupportsCancellation = true;
            this.ImportBackgroundWorker.DoWork += new DoWorkEventHandler(ImportBackgroundWorker_DoWork);
            this.ImportBackgroundWorker.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(ImportBackgroundWorker_RunWorkerCompleted);
            this.ImportBackgroundWorker.ProgressChanged +=
                new ProgressChangedEventHandler(ImportBackgroundWorker_ProgressChanged);

            this.ImportBackgroundWorkerStep2 = new BackgroundWorker();
            this.ImportBackgroundWorkerStep2.WorkerReportsProgress = true;
            this.ImportBackgroundWorkerStep2.WorkerSupportsCancellation = true;
            this.ImportBackgroundWorkerStep2.DoWork += new DoWorkEventHandler(ImportBackgroundWorkerStep2_DoWork);
            this.ImportBackgroundWorkerStep2.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ImportBackgroundWorkerStep2_RunWorkerCompleted);
            this.ImportBackgroundWorkerStep2.ProgressChanged +=
                new ProgressChangedEventHandler(ImportBackgroundWorkerStep2_ProgressChanged);
            startInitializating = false;
            #endregion
        }
        #endregion
        #region ImportBackGround (Step2)
        #region Events
        void ImportBackgroundWorkerStep2_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                this.progressBar.Value = e.ProgressPercentage;
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Finishes the import on the UI thread in a fixed order: hand IRedes holes on, stop on a
        /// distance error, save the column mapping, show a pending message, then resolve overlaps
        /// among terrain holes (mode 3) or among BackupBoreholes followed by triangulation (modes 1
        /// and 2). The form closes on success.
        /// </summary>
        void ImportBackgroundWorkerStep2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // holesIrede is only filled in mode 3, so other modes hand nothing on here.
                if (isXml && holesIrede.Count > 0)
                {
                    this.Main.IRedesControlViewModel.ReceiveHoleData(holesIrede, iredesPlanOrQuality);
                }
                // Mode 2 found the pattern too far from the terrain; triangulation is skipped and
                // the form stays open.
                if (stopByDistance)
                {
                    this.progressBar.Visible = false;
                    this.progressBar.Value = 0;
                    this.Enabled = true;
                    this.button1.Enabled = true;
                    this.buttonImport.Enabled = true;
                    ToastNotification.Show(this.Main, "The original terrain is very far from these points...", null, 3000, eToastGlowColor.Blue);
                    toastNotification = "";
                    stopByDistance = false;
                    return;
                }

                // Saves the mapping as combobox item indices joined by '-', in the order
                // CargarDataGridView_RunWorkerCompleted adds the items; X, Y, blank, Z is stored
                // as "1-2-0-3". That handler turns each number back into cb.Items[n] for the next
                // file.
                List<string> columnsName = new List<string>();
                try
                {
                    for (int i = 0; i < dataGridView.Columns.Count; i++)
                    {
                        // A column with no value is saved as 0, the blank item.
                        if (this.dataGridView[i, 0].Value == null)
                        {
                            columnsName.Add("0");
                            continue;
                        }
                        switch (this.dataGridView[i, 0].Value.ToString())
                        {
                            case "X":
                                columnsName.Add("1");
                                break;
                            case "Y":
                                columnsName.Add("2");
                                break;
                            case "Z":
                                columnsName.Add("3");
                                break;
                            case "X_TOE":
                                columnsName.Add("4");
                                break;
                            case "Y_TOE":
                                columnsName.Add("5");
                                break;
                            case "Z_TOE":
                                columnsName.Add("6");
                                break;
                            case "ANGLE":
                                columnsName.Add("7");
                                break;
                            case "AZIMUTH":
                                columnsName.Add("8");
                                break;
                            case "LENGTH":
                                columnsName.Add("9");
                                break;
                            case "DIAMETER":
                                columnsName.Add("10");
                                break;
                            case "NUMBER":
                                columnsName.Add("11");
                                break;
                            case "ROW NUMBER":
                                columnsName.Add("12");
                                break;
                            case "LABEL":
                                columnsName.Add("13");
                                break;
                            case "STEMMING":
                                columnsName.Add("14");
                                break;
                            case "SUBDRILLING":
                                columnsName.Add("15");
                                break;
                            case "WATER_COLUMN":
                                columnsName.Add("16");
                                break;
                            case "GLOBAL_ID":
                                columnsName.Add("17");
                                break;
                            case "DET_TIME":
                                columnsName.Add("18");
                                break;
                            case "CHARGE":
                                columnsName.Add("19");
                                break;
                            case "CHARGE_DESCRIPTION":
                                columnsName.Add("20");
                                break;
                            default:
                                columnsName.Add("0");
                                break;
                        }
                    }
                    // Any failure while saving is swallowed and the import continues.
                    DatabaseUpdate.updateConfiguration("importBoreholesColumnes", 0, string.Join("-", columnsName), 0);
                }
                catch
                {
                }
                this.progressBar.Visible = false;
                this.progressBar.Value = 0;
                this.Enabled = true;
                List<int> deleteOverlapping = new List<int>();
                // A pending message is shown and the handler returns before any overlap handling
                // or triangulation.
                if (toastNotification != "")
                {
                    ToastNotification.Show(this.Main, toastNotification, null, 3000, eToastGlowColor.Blue);
                    this.toastNotification = "";
                    return;
                }

                // Mode 3 put holes straight into the terrain's BoreholesList, so only the
                // off-terrain report and overlap resolution remain; no triangulation is started.
                if (controlCreationBorehole == 3)
                {
                    messageBoreholeOut = true;
                    // One MessageBoreholeProblem per row whose collar height was not found;
                    // messageBoreholeOut is re-read before each one, so a dialog that clears it
                    // suppresses the rest.
                    for (int i = 0; i < linesBoreholesOut.Count; i++)
                    {
                        if (messageBoreholeOut)
                        {
                            var messageBoreholeProblem = new MessageBoreholeProblem(this, null, linesBoreholesOut[i], coordinatesBoreholesOut[i], "hole");
                            messageBoreholeProblem.TopMost = true;
                            messageBoreholeProblem.ShowDialog(this);
                        }
                    }
                    messageBoreholeOut = true;
                    messageOverlappingBorehole = true;
                    deleteOverlapping = new List<int>();
                    // Every pair is checked once (j > i) on plan distance: collars overlap when
                    // closer than the sum of their radii, e.g. diameters 0.2 and 0.1 overlap below
                    // 0.15.
                    for (int i = 0; i < Main.getTerrain().BoreholesList.Count - 1; i++)
                    {
                        for (int j = i + 1; j < Main.getTerrain().BoreholesList.Count; j++)
                        {
                            var h1 = Main.getTerrain().BoreholesList[i];
                            var h2 = Main.getTerrain().BoreholesList[j];
                            if (Vector2.Distance(new Vector2(Main.getTerrain().BoreholesList[i].Position.X, Main.getTerrain().BoreholesList[i].Position.Y), new Vector2(Main.getTerrain().BoreholesList[j].Position.X, Main.getTerrain().BoreholesList[j].Position.Y)) < Main.getTerrain().BoreholesList[i].Diameter / 2 + Main.getTerrain().BoreholesList[j].Diameter / 2)
                            {
                                if (messageOverlappingBorehole)
                                {
                                    // initialValues lets the dialog relate the local positions
                                    // back to the real coordinates; in mode 3 it was set in
                                    // ContinueUpdateHoles.
                                    var messageBoreholeContact = new MessageBoreholeContact(this, Main.getTerrain().BoreholesList[i].Position, Main.getTerrain().BoreholesList[j].Position, new Vector3((float)initialValues[0], (float)initialValues[1], (float)initialValues[2]));
                                    messageBoreholeContact.TopMost = true;
                                    messageBoreholeContact.ShowDialog(this);
                                }

                                switch (overlappingWhatToDo)
                                {
                                    // Moving pushes the second hole along the line from the first
                                    // to 0.1 beyond touching, e.g. radii 0.1 and 0.05 put it 0.25
                                    // from the first, and re-seats it on the terrain; it is
                                    // deleted when no terrain height is found at the new spot.
                                    case 1://move
                                        Vector3 movementDirection = h2.Position - h1.Position;
                                        movementDirection.Normalize();
                                        Vector3 newPosition = h1.Position + (movementDirection * ((h1.Diameter / 2) + (h2.Diameter / 2) + 0.1f));
                                        FindAltitud.boolPlusPosition answer = FindAltitud.GetXyzPosition(Main, newPosition);
                                        if (answer.founded)
                                        {
                                            h2.updatePosition(answer.position, false);
                                        }
                                        else
                                        {
                                            deleteOverlapping.Add(j);
                                        }
                                        break;
                                    case 2://delete
                                        deleteOverlapping.Add(j);
                                        break;
                                    case 3://ignore
                                        deleteOverlapping.Add(i);
                                        break;

                                }
                            }
                        }
                    }
                    messageOverlappingBorehole = true;
                    // Indices are de-duplicated, since one hole can overlap several others, and
                    // deleted from the highest down so lower indices stay valid as the list
                    // shrinks.
                    deleteOverlapping = deleteOverlapping.Distinct().OrderBy(x => x).ToList();
                    for (int i = deleteOverlapping.Count - 1; i >= 0; i--)
                    {
                        Main.getTerrain().BoreholesList[deleteOverlapping[i]].deleteBorehole(true);
                    }
                    // Mode 3 ends here; the form closes without a triangulation pass.
                    Close();
                    return;
                }

                // With no points to triangulate the handler stops and the form stays open.
                if (MyPoints.Count == 0)
                {
                    return;
                }

                messageOverlappingBorehole = true;
                deleteOverlapping = new List<int>();
                // Same pairwise overlap pass over BackupBoreholes, the holes built in modes 1 and
                // 2.
                for (int i = 0; i < Main.BackupBoreholes.Count - 1; i++)
                {
                    for (int j = i + 1; j < Main.BackupBoreholes.Count; j++)
                    {
                        var h1 = Main.BackupBoreholes[i];
                        var h2 = Main.BackupBoreholes[j];
                        if (Vector2.Distance(new Vector2(Main.BackupBoreholes[i].Position.X, Main.BackupBoreholes[i].Position.Y), new Vector2(Main.BackupBoreholes[j].Position.X, Main.BackupBoreholes[j].Position.Y)) < Main.BackupBoreholes[i].Diameter / 2 + Main.BackupBoreholes[j].Diameter / 2)
                        {
                            if (messageOverlappingBorehole)
                            {
                                var messageBoreholeContact = new MessageBoreholeContact(this, Main.BackupBoreholes[i].Position, Main.BackupBoreholes[j].Position, new Vector3((float)initialValues[0], (float)initialValues[1], (float)initialValues[2]));
                                messageBoreholeContact.TopMost = true;
                                messageBoreholeContact.ShowDialog(this);
                            }

                            switch (overlappingWhatToDo)
                            {
                                case 1://move
                                    Vector3 movementDirection = h2.Position - h1.Position;
                                    movementDirection.Normalize();
                                    // Two holes at exactly the same position give a zero
                                    // direction, which normalises to NaN; the second hole is then
                                    // pushed along +X.
                                    if (float.IsNaN(movementDirection.X))
                                    {
                                        movementDirection = Vector3.UnitX;
                                    }
                                    // Here the gap is 0.5 beyond touching, e.g. radii 0.1 and 0.05
                                    // leave 0.65 between centres.
                                    Vector3 newPosition = h1.Position + (movementDirection * ((h1.Diameter / 2) + (h2.Diameter / 2) + 0.5f));
                                    h2.Position = newPosition;
                                    h2.update();
                                    // In mode 1 the terrain is being built from these points, so
                                    // the moved hole is not re-seated on any surface; the move
                                    // stands and the switch is left.
                                    if (controlCreationBorehole == 1)
                                    {
                                        continue;
                                    }
                                    FindAltitud.boolPlusPosition answer = FindAltitud.GetXyzPosition(Main, newPosition);
                                    if (answer.founded)
                                    {
                                        h2.Position = answer.position;
                                        h2.updatePosition(answer.position, false);
                                    }
                                    else
                                    {
                                        deleteOverlapping.Add(j);
                                    }
                                    break;
                                case 2://delete
                                    deleteOverlapping.Add(j);
                                    break;
                                case 3://ignore
                                    deleteOverlapping.Add(i);
                                    break;

                            }
                        }
                    }
                }
                messageOverlappingBorehole = true;
                // Deletion runs from the highest index down so lower indices stay valid.
                deleteOverlapping = deleteOverlapping.OrderBy(x => x).ToList();
                if (deleteOverlapping.Count > 0)
                {
                    for (int i = deleteOverlapping.Count - 1; i >= 0; i--)
                    {
                        Main.BackupBoreholes[deleteOverlapping[i]].deleteBorehole(true);
                    }
                }
                this.progressBar.Value = 0;

                // Triangulation operations are created on first use.
                if (Main.getTriangulationOperations() == null)
                {
                    Main.setTriangulationOperations(new TriangulationOperations(this.Main));
                }

                // A busy main worker is restarted through startMainBackGroundWorker; an idle one
                // is replaced by a fresh TriangulationOperations before StartTriangulation below.
                if (Main.getTriangulationOperations().getMainBacGroundWorker().IsBusy)
                {
                    Main.getTriangulationOperations().startMainBackGroundWorker();
                }
                else
                {
                    Main.setTriangulationOperations(new TriangulationOperations(this.Main));
                }

                // Records bench settings for later cut and expand work. benchLevel averages the
                // bench Z of holes with subdrilling when any exist, otherwise of all holes; e.g.
                // subdrilled holes at bench Z 10 and 12 give 11 whatever the other holes hold.
                if (Main.BackupBoreholes.Count > 0)
                {
                    Main.backupsForCutAndExpand = new backupsForCutAndExpand()
                    {
                        benchColor = Main.getConfiguration().BenchBottomColor,
                        benchSolidTriangulation = Main.getConfiguration().BenchSolidTriangulation,
                        benchAzimuth = 0,
                        benchInclination = 0,
                        benchLevel = (Main.BackupBoreholes.Any(x => x.Subdrilling > 0)) ? Main.BackupBoreholes.Where(x => x.Subdrilling > 0).Average(x => x.getBenchPosition().Z) : Main.BackupBoreholes.Average(x => x.getBenchPosition().Z),
                        showIsolinesTerrain = Main.getConfiguration().ShowIsolinesTerrain,
                        geometricalLines = Main.getTerrain().GeometricalLines,
                        geometricalPoints = Main.getTerrain().GeometricalPoints,
                        connectionPath = Main.EditPath.Connections.Select(x => editPathToSave.toFile(x)).ToList(),
                        ExtraChargeData = Main.getTerrain().ExtraChargeData,
                        geometricalZones = Main.getTerrain().GeometricalZone,
                    };
                }
                // The first assignment is replaced at once; the backup ends up referring to the
                // current terrain's CrestAndToe.
                Main.CrestAndToeBackUp1 = new CrestAndToe(this.Main);
                Main.CrestAndToeBackUp1 = Main.getTerrain().CrestAndToe;
                // With more than four points, extra points are added via
                // Mathes.AddNewPointsForTerrainSetPoints, converting to float Vector3 and back.
                if (MyPoints.Count > 4)
                {
                    MyPoints = Mathes.AddNewPointsForTerrainSetPoints(MyPoints.Select(x => new Vector3((float)x.X, (float)x.Y, (float)x.Z)).ToList()).Select(x => new MyVector3() { X = x.X, Y = x.Y, Z = x.Z }).ToList();
                }
                // Mode 1 clears TitleFile and passes true for the three triangulation flags; mode
                // 2 first adds copies of the current terrain holes to BackupBoreholes and passes
                // false, with the existing vertices already in MyPoints.
                switch (controlCreationBorehole)
                {
                    case 1:
                        Main.TitleFile = "";
                        Main.getTriangulationOperations().StartTriangulation(MyPoints.Select(x => myVector3ToVector3(x)).ToList(), initialValues, true, true, true);
                        break;
                    case 2:
                        Main.BackupBoreholes.AddRange(Main.getTerrain().BoreholesList.Select(x => x.getCopy()).ToList());
                        Main.getTriangulationOperations().StartTriangulation(MyPoints.Select(x => myVector3ToVector3(x)).ToList(), initialValues, false, false, false);
                        break;
                }

                Close();
            }
            catch (Exception ex)
            {
                // On failure the form and Import button are re-enabled so the user can try again;
                // the error goes to ErrorManagement.
                this.Enabled = true;
                this.buttonImport.Enabled = true;
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }
        void log(List<Borehole> holes, String msg)
        {
            Console.WriteLine(msg);
            for (int i = 0; i < holes.Count; i++)
            {
                Console.WriteLine("positio:" + i + " number:" + holes[i].Number + " lenght:" + holes[i].Length);
            }
        }
        #endregion
        #region BackGround Methods
        /// <summary>
        /// Narrows each component to float; in the import paths this happens after initialValues
        /// has been subtracted, so the values are offsets rather than full coordinates.
        /// </summary>
        private Vector3 myVector3ToVector3(MyVector3 v3)
        {
            return new Vector3((float)v3.X, (float)v3.Y, (float)v3.Z);
        }

        private MyVector3 vector3ToMyVector3(Vector3 v3)
        {
            return new MyVector3() { X = v3.X, Y = v3.Y, Z = v3.Z };
        }

        /// <summary>
        /// Runs on the worker thread. Offsets hole numbers that clash with existing ones, warns
        /// about collars off the terrain, builds one Borehole per PointsInV3 entry in the way
        /// controlCreationBorehole selects, attaches boretrack paths by global id, and finally
        /// opens the explosive association dialog when charges were imported.
        /// </summary>
        void ImportBackgroundWorkerStep2_DoWork(object sender, DoWorkEventArgs e)
        {
            this.MyPoints = new List<MyVector3>();
            List<Borehole> addedHoles = new List<Borehole>();

            // If any imported number already exists, every imported number is shifted by the
            // highest existing number: existing maximum 40 and imported 1, 2, 3 with 2 taken give
            // 41, 42, 43, keeping their order and gaps.
            if (!isXml)
            {
                if (this.Main.getTerrain().BoreholesList.Any(x => numberList.Any(p => p == x.Number)))
                {
                    var maxNumber = this.Main.getTerrain().BoreholesList.Max(x => x.Number);
                    numberList = numberList.Select(x => x + maxNumber).ToList();
                }
            }
            else//is xml
            {
                // For IRedes XML the clash check uses the plan or quality hole list of the same
                // kind instead of the terrain.
                switch (iredesPlanOrQuality)
                {
                    case PlanOrQual.Plan:
                        if (WinFormsGraphicsDevice.Main.GetInstance().IRedesControlViewModel.HolesPlan.Any(x => numberList.Any(p => p == x.Number)))
                        {
                            var maxNumber = WinFormsGraphicsDevice.Main.GetInstance().IRedesControlViewModel.HolesPlan.Max(x => x.Number);
                            numberList = numberList.Select(x => x + maxNumber).ToList();
                        }
                        break;
                    case PlanOrQual.Qual:
                        if (WinFormsGraphicsDevice.Main.GetInstance().IRedesControlViewModel.HolesQuality.Any(x => numberList.Any(p => p == x.Number)))
                        {
                            var maxNumber = WinFormsGraphicsDevice.Main.GetInstance().IRedesControlViewModel.HolesQuality.Max(x => x.Number);
                            numberList = numberList.Select(x => x + maxNumber).ToList();
                        }
                        break;
                }
            }
            // Terrain imports build the terrain from these very points, so they are not checked
            // against the current one.
            if (_importType != ImportType.Terrain)
            {
                int holesOffTerrainCount = CountHolesOffTerrain(PointsInV3);
                if (holesOffTerrainCount > 0)
                {
                    String message = "Pattern Import Warning: The pattern you are attempting to import does not match the existing terrain data. Importing patterns that do not align with the terrain may result in inaccuracies or errors\u00A0in\u00A0your\u00A0design.";
                    String title = $"Warning: {holesOffTerrainCount}/{PointsInV3.Count} boreholes not in terrain area.";
                    // Shown on the window's thread: this runs in the import's worker.
                    Invoke(new Action(() => MessageBox.Show(message, title)));
                }
            }
            switch (controlCreationBorehole)
            {
                case 1:
                    #region Backup
                    // Mode 1 builds holes only for non-XML files; the points still go to MyPoints
                    // for every file.
                    if (!isXml)
                    {
                        for (int i = 0; i < PointsInV3.Count; i++)
                        {

                            // Per-hole settings from the parsed lists; the drilling's Diameter is
                            // divided by 1000 for the borehole, e.g. 115 becomes 0.115.
                            Class.Elements_Class.Borehole.DefaultBoreholeConfig config = new Class.Elements_Class.Borehole.DefaultBoreholeConfig()
                            {
                                Angle = (float)angleList[i],
                                Azimuth = (float)azimuthList[i],
                                Diameter = diameterListDrilling[i].Diameter / 1000f,
                                Stemming = (float)stemmingList[i],
                                Subdrilling = (float)subdrillingList[i],
                            };
                            // DrillingToBeUsed is switched to this row's drilling before the hole
                            // is built, and is left at the last row's drilling after the loop.
                            Main.DrillingToBeUsed = diameterListDrilling[i];
                            // A positive length, parsed or derived from the toe, is used as is; -1
                            // means no length was available and the answer from
                            // confirmLengthBoreholes decides instead.
                            if (lengthList[i] > 0)
                            {
                                Main.BackupBoreholes.Add(new WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole(myVector3ToVector3(PointsInV3[i]), Class.Elements_Class.Borehole.Borehole.typeOfBorehole.Production, config, (float)lengthList[i], 0));
                                Main.BackupBoreholes.Last().LineNumber = (int)rowList[i];
                                Main.BackupBoreholes.Last().Number = numberList[i];
                                Main.BackupBoreholes.Last().Label = labelList[i];
                                Main.BackupBoreholes.Last().WaterColumn = (float)waterList[i];
                                Main.BackupBoreholes.Last().GlobalId = globalIdList[i];
                                Main.BackupBoreholes.Last().InholeDetonator = detonators[i];
                                if (detonators[i] != null)
                                {
                                    Main.BackupBoreholes.Last().DetonatingTime = detonators[i].TimeInhole;
                                }
                            }
                            else
                            {
                                // benchBottom passes the chosen value through the four-argument
                                // constructor; boreholeSize passes it with a trailing 0, like the
                                // explicit-length case.
                                switch (ResultOfTypeOfLenght.TypeOfLenght)
                                {
                                    case typeOfLenght.benchBottom:
                                        Main.BackupBoreholes.Add(new WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole(myVector3ToVector3(PointsInV3[i]), Class.Elements_Class.Borehole.Borehole.typeOfBorehole.Production, config, (float)ResultOfTypeOfLenght.valueOf));
                                        Main.BackupBoreholes.Last().LineNumber = (int)rowList[i];
                                        Main.BackupBoreholes.Last().Number = numberList[i];
                                        Main.BackupBoreholes.Last().Label = labelList[i];
                                        Main.BackupBoreholes.Last().WaterColumn = (float)waterList[i];
                                        Main.BackupBoreholes.Last().GlobalId = globalIdList[i];
                                        Main.BackupBoreholes.Last().InholeDetonator = detonators[i];
                                        if (detonators[i] != null)
                                        {
                                            Main.BackupBoreholes.Last().DetonatingTime = detonators[i].TimeInhole;
                                        }
                                        break;
                                    case typeOfLenght.boreholeSize:
                                        Main.BackupBoreholes.Add(new WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole(myVector3ToVector3(PointsInV3[i]), Class.Elements_Class.Borehole.Borehole.typeOfBorehole.Production, config, (float)ResultOfTypeOfLenght.valueOf, 0));
                                        Main.BackupBoreholes.Last().LineNumber = (int)rowList[i];
                                        Main.BackupBoreholes.Last().Number = numberList[i];
                                        Main.BackupBoreholes.Last().Label = labelList[i];
                                        Main.BackupBoreholes.Last().WaterColumn = (float)waterList[i];
                                        Main.BackupBoreholes.Last().GlobalId = globalIdList[i];
                                        Main.BackupBoreholes.Last().InholeDetonator = detonators[i];
                                        if (detonators[i] != null)
                                        {
                                            Main.BackupBoreholes.Last().DetonatingTime = detonators[i].TimeInhole;
                                        }
                                        break;
                                }

                            }
                            // The charge was already divided by the imperial factor and clamped to
                            // 0–50000 during parsing.
                            if (importingCharge)
                            {
                                Main.BackupBoreholes.Last().InputedCharge = chargeList[i];
                            }
                            addedHoles.Add(Main.BackupBoreholes.Last());
                        }

                    }

                    // Each backup hole, not only the new ones, whose GlobalId matches a measured
                    // path takes the first such path, copies its number and azimuth to the
                    // boretrack fields and recomputes its boretrack shape.
                    if (this.boretrakPoints.Count > 0)
                    {
                        for (int i = 0; i < Main.BackupBoreholes.Count; i++)
                        {
                            var hole = Main.BackupBoreholes[i];
                            if (this.boretrakPoints.Any(x => x.gid == hole.GlobalId))
                            {
                                hole.BoretrackMeasure = this.boretrakPoints.Where(x => x.gid == hole.GlobalId).First().points;
                                hole.BoretrackNumber = hole.Number;
                                hole.BoretrackAzimuth = hole.Azimuth;
                                hole.calculateBoretrackShape();
                            }
                        }
                    }

                    this.MyPoints.AddRange(PointsInV3);
                    break;
                #endregion
                // Mode 2: the pattern carries its own Z and is merged into the existing terrain.
                case 2:
                    // Bounding-box centre of the pattern, built in two steps: half-sum minus
                    // minimum here, minimum added back below; for X from 100 to 300 this gives
                    // 100, then 200.
                    Vector3 initialTerrainPosition = new Vector3((float)PointsInV3.Max(x => x.X) / 2 + (float)PointsInV3.Min(x => x.X) / 2, (float)PointsInV3.Max(x => x.Y) / 2 + (float)PointsInV3.Min(x => x.Y) / 2, (float)PointsInV3.Max(x => x.Z) / 2 + (float)PointsInV3.Min(x => x.Z) / 2);
                    initialTerrainPosition = new Vector3(initialTerrainPosition.X - (float)PointsInV3.Min(x => x.X), initialTerrainPosition.Y - (float)PointsInV3.Min(x => x.Y), initialTerrainPosition.Z - (float)PointsInV3.Min(x => x.Z));
                    var terrainCenter = Mathes.getCenterOfPoints(Main.getTriangulation().getVertexs().Select(x => x.getPosition()).ToList());
                    // Beyond 5000 from the centre of the existing terrain vertices sets
                    // stopByDistance; the holes are still built, and the completion handler then
                    // stops before triangulation.
                    if (Vector3.Distance(initialTerrainPosition + new Vector3((float)PointsInV3.Min(x => x.X), (float)PointsInV3.Min(x => x.Y), (float)PointsInV3.Min(x => x.Z)), terrainCenter) > 5000)
                    {
                        stopByDistance = true;
                    }
                    // Same hole construction as mode 1, for every file type.
                    for (int i = 0; i < PointsInV3.Count; i++)
                    {
                        Class.Elements_Class.Borehole.DefaultBoreholeConfig config = new Class.Elements_Class.Borehole.DefaultBoreholeConfig()
                        {
                            Angle = (float)angleList[i],
                            Azimuth = (float)azimuthList[i],
                            Diameter = diameterListDrilling[i].Diameter / 1000f,
                            Stemming = (float)stemmingList[i],
                            Subdrilling = (float)subdrillingList[i],
                        };
                        Main.DrillingToBeUsed = diameterListDrilling[i];
                        if (lengthList[i] > 0)
                        {
                            Main.BackupBoreholes.Add(new WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole(myVector3ToVector3(PointsInV3[i]), Class.Elements_Class.Borehole.Borehole.typeOfBorehole.Production, config, (float)lengthList[i], 0));
                            Main.BackupBoreholes.Last().LineNumber = (int)rowList[i];
                            Main.BackupBoreholes.Last().Number = numberList[i];
                            Main.BackupBoreholes.Last().Label = labelList[i];
                            Main.BackupBoreholes.Last().WaterColumn = (float)waterList[i];
                            Main.BackupBoreholes.Last().GlobalId = globalIdList[i];
                            Main.BackupBoreholes.Last().InholeDetonator = detonators[i];
                            if (detonators[i] != null)
                            {
                                Main.BackupBoreholes.Last().DetonatingTime = detonators[i].TimeInhole;
                            }
                        }
                        else
                        {
                            switch (ResultOfTypeOfLenght.TypeOfLenght)
                            {
                                case typeOfLenght.benchBottom:
                                    Main.BackupBoreholes.Add(new WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole(myVector3ToVector3(PointsInV3[i]), Class.Elements_Class.Borehole.Borehole.typeOfBorehole.Production, config, (float)ResultOfTypeOfLenght.valueOf));
                                    Main.BackupBoreholes.Last().LineNumber = (int)rowList[i];
                                    Main.BackupBoreholes.Last().Number = numberList[i];
                                    Main.BackupBoreholes.Last().Label = labelList[i];
                                    Main.BackupBoreholes.Last().WaterColumn = (float)waterList[i];
                                    Main.BackupBoreholes.Last().GlobalId = globalIdList[i];
                                    Main.BackupBoreholes.Last().InholeDetonator = detonators[i];
                                    if (detonators[i] != null)
                                    {
                                        Main.BackupBoreholes.Last().DetonatingTime = detonators[i].TimeInhole;
                                    }
                                    break;
                                case typeOfLenght.boreholeSize:
                                    Main.BackupBoreholes.Add(new WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole(myVector3ToVector3(PointsInV3[i]), Class.Elements_Class.Borehole.Borehole.typeOfBorehole.Production, config, (float)ResultOfTypeOfLenght.valueOf, 0));
                                    Main.BackupBoreholes.Last().LineNumber = (int)rowList[i];
                                    Main.BackupBoreholes.Last().Number = numberList[i];
                                    Main.BackupBoreholes.Last().Label = labelList[i];
                                    Main.BackupBoreholes.Last().WaterColumn = (float)waterList[i];
                                    Main.BackupBoreholes.Last().GlobalId = globalIdList[i];
                                    Main.BackupBoreholes.Last().InholeDetonator = detonators[i];
                                    if (detonators[i] != null)
                                    {
                                        Main.BackupBoreholes.Last().DetonatingTime = detonators[i].TimeInhole;
                                    }
                                    break;
                            }

                        }

                        if (importingCharge)
                        {
                            Main.BackupBoreholes.Last().InputedCharge = chargeList[i];
                        }
                        addedHoles.Add(Main.BackupBoreholes.Last());
                    }

                    // Collars and the existing terrain vertices together form the point set for
                    // re-triangulation.
                    this.MyPoints.AddRange(PointsInV3);
                    this.MyPoints.AddRange(Main.getTriangulation().getVertexs().Select(x => vector3ToMyVector3(x.getPosition())).ToList());
                    if (this.boretrakPoints.Count > 0)
                    {
                        for (int i = 0; i < Main.BackupBoreholes.Count; i++)
                        {
                            var hole = Main.BackupBoreholes[i];
                            if (this.boretrakPoints.Any(x => x.gid == hole.GlobalId))
                            {
                                hole.BoretrackMeasure = this.boretrakPoints.Where(x => x.gid == hole.GlobalId).First().points;
                                hole.BoretrackNumber = hole.Number;
                                hole.BoretrackAzimuth = hole.Azimuth;
                                hole.calculateBoretrackShape();
                            }
                        }
                    }


                    break;
                // Mode 3: holes go straight into the terrain's BoreholesList, and their collar
                // height comes from the terrain where needed.
                case 3:
                    coordinatesBoreholesOut = new List<Vector3>();
                    linesBoreholesOut = new List<int>();
                    // For XML the file's Z is replaced by the terrain height whenever one is
                    // found, even with a Z column mapped.
                    bool zIsManual = false;
                    if (isXml)
                    {
                        zIsManual = true;
                    }
                    holesIrede = new List<Borehole>();
                    for (int i = 0; i < PointsInV3.Count; i++)
                    {
                        Class.Elements_Class.Borehole.DefaultBoreholeConfig config = new Class.Elements_Class.Borehole.DefaultBoreholeConfig()
                        {
                            Angle = (float)angleList[i],
                            Azimuth = (float)azimuthList[i],
                            Diameter = diameterListDrilling[i].Diameter / 1000f,
                            Stemming = (float)stemmingList[i],
                            Subdrilling = (float)subdrillingList[i]
                        };
                        Main.DrillingToBeUsed = diameterListDrilling[i];
                        // foundPosition stays true when the file's Z is kept; it turns false only
                        // when a terrain lookup was needed and failed.
                        bool foundPosition = true;
                        Vector3 newHolePosition = myVector3ToVector3(PointsInV3[i]);
                        if (zCol == -1)
                        {
                            //no hay coordenada z, y altitude hay ningún terreno
                            FindAltitud.boolPlusPosition verticalPositionResult = FindAltitud.GetXyzPosition(Main, myVector3ToVector3(PointsInV3[i]));
                            if (!verticalPositionResult.founded)
                            {
                                foundPosition = false;
                            }
                            else
                            {
                                newHolePosition = verticalPositionResult.position;
                            }

                        }
                        else
                        {
                            if (zIsManual)
                            {
                                //hay coordenadas z, pero el importador es para coordenadas z automáticas
                                FindAltitud.boolPlusPosition verticalPositionResult2 = FindAltitud.GetXyzPosition(Main, myVector3ToVector3(PointsInV3[i]));
                                if (!verticalPositionResult2.founded)
                                {
                                    foundPosition = false;
                                }
                                else
                                {
                                    newHolePosition = verticalPositionResult2.position;
                                }
                            }
                        }
                        if (foundPosition)
                        {
                            // The resolved position is written back to PointsInV3, so later code
                            // sees the terrain height.
                            PointsInV3[i] = vector3ToMyVector3(new Vector3(newHolePosition.X, newHolePosition.Y, newHolePosition.Z));
                            // For XML the terrain's hole list is replaced by a new empty list
                            // before the first hole is added, so BoreholesList then holds only
                            // this file's holes.
                            if (isXml && holesIrede.Count == 0)
                            {
                                Main.getTerrain().BoreholesList = new List<Borehole>();
                            }

                            // Besides the fields set in modes 1 and 2, each hole records its
                            // IRedes kind and is collected in holesIrede.
                            if (lengthList[i] > 0)
                            {
                                Main.getTerrain().BoreholesList.Add(new WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole(myVector3ToVector3(PointsInV3[i]), Class.Elements_Class.Borehole.Borehole.typeOfBorehole.Production, config, (float)lengthList[i], 0));
                                Main.getTerrain().BoreholesList.Last().LineNumber = (int)rowList[i];
                                Main.getTerrain().BoreholesList.Last().Number = numberList[i];
                                Main.getTerrain().BoreholesList.Last().Label = labelList[i];
                                Main.getTerrain().BoreholesList.Last().WaterColumn = (float)waterList[i];
                                Main.getTerrain().BoreholesList.Last().GlobalId = globalIdList[i];
                                Main.getTerrain().BoreholesList.Last().InholeDetonator = detonators[i];
                                if (detonators[i] != null)
                                {
                                    Main.getTerrain().BoreholesList.Last().DetonatingTime = detonators[i].TimeInhole;
                                }
                                Main.getTerrain().BoreholesList.Last().IRedesType = iredesPlanOrQuality;

                                // Garvobex data is matched by row index with the IRedes holes.
                                // Non-XML imports have none and get null.
                                Main.getTerrain().BoreholesList.Last().GarvobexHoleData = ListGarvobexHoleData.Count > i ? ListGarvobexHoleData[i] : null;
                                holesIrede.Add(Main.getTerrain().BoreholesList.Last());
                            }
                            else
                            {
                                switch (ResultOfTypeOfLenght.TypeOfLenght)
                                {
                                    case typeOfLenght.benchBottom:
                                        Main.getTerrain().BoreholesList.Add(new WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole(myVector3ToVector3(PointsInV3[i]), Class.Elements_Class.Borehole.Borehole.typeOfBorehole.Production, config, (float)ResultOfTypeOfLenght.valueOf));
                                        Main.getTerrain().BoreholesList.Last().LineNumber = (int)rowList[i];
                                        Main.getTerrain().BoreholesList.Last().Number = numberList[i];
                                        Main.getTerrain().BoreholesList.Last().Label = labelList[i];
                                        Main.getTerrain().BoreholesList.Last().WaterColumn = (float)waterList[i];
                                        Main.getTerrain().BoreholesList.Last().GlobalId = globalIdList[i];
                                        Main.getTerrain().BoreholesList.Last().InholeDetonator = detonators[i];
                                        if (detonators[i] != null)
                                        {
                                            Main.getTerrain().BoreholesList.Last().DetonatingTime = detonators[i].TimeInhole;
                                        }
                                        Main.getTerrain().BoreholesList.Last().IRedesType = iredesPlanOrQuality;
                                        Main.getTerrain().BoreholesList.Last().GarvobexHoleData = ListGarvobexHoleData.Count > i ? ListGarvobexHoleData[i] : null;
                                        holesIrede.Add(Main.getTerrain().BoreholesList.Last());
                                        break;
                                    case typeOfLenght.boreholeSize:
                                        Main.getTerrain().BoreholesList.Add(new WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole(myVector3ToVector3(PointsInV3[i]), Class.Elements_Class.Borehole.Borehole.typeOfBorehole.Production, config, (float)ResultOfTypeOfLenght.valueOf, 0));
                                        Main.getTerrain().BoreholesList.Last().LineNumber = (int)rowList[i];
                                        Main.getTerrain().BoreholesList.Last().Number = numberList[i];
                                        Main.getTerrain().BoreholesList.Last().Label = labelList[i];
                                        Main.getTerrain().BoreholesList.Last().WaterColumn = (float)waterList[i];
                                        Main.getTerrain().BoreholesList.Last().GlobalId = globalIdList[i];
                                        Main.getTerrain().BoreholesList.Last().InholeDetonator = detonators[i];

                                        if (detonators[i] != null)
                                        {
                                            Main.getTerrain().BoreholesList.Last().DetonatingTime = detonators[i].TimeInhole;
                                        }

                                        Main.getTerrain().BoreholesList.Last().IRedesType = iredesPlanOrQuality;
                                        Main.getTerrain().BoreholesList.Last().GarvobexHoleData = ListGarvobexHoleData.Count > i ? ListGarvobexHoleData[i] : null;
                                        holesIrede.Add(Main.getTerrain().BoreholesList.Last());
                                        break;
                                }

                            }
                            if (importingCharge)
                            {
                                Main.getTerrain().BoreholesList.Last().InputedCharge = chargeList[i];
                            }
                            addedHoles.Add(Main.getTerrain().BoreholesList.Last());
                        }
                        else
                        {
                            // Rows with no terrain under them are skipped here and listed for the
                            // user by the completion handler; the index refers to PointsInV3 after
                            // collar conflicts were removed.
                            linesBoreholesOut.Add(i);
                            coordinatesBoreholesOut.Add(myVector3ToVector3(PointsInV3[i]));
                        }
                    }


                    // Boretrack paths attach to all terrain holes with a matching GlobalId,
                    // including holes that were there before this import.
                    if (this.boretrakPoints.Count > 0)
                    {
                        for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                        {
                            var hole = Main.getTerrain().BoreholesList[i];
                            if (this.boretrakPoints.Any(x => x.gid == hole.GlobalId))
                            {
                                hole.BoretrackMeasure = this.boretrakPoints.Where(x => x.gid == hole.GlobalId).First().points;
                                hole.BoretrackNumber = hole.Number;
                                hole.BoretrackAzimuth = hole.Azimuth;
                                hole.calculateBoretrackShape();
                            }
                        }
                    }

                    break;

            }
            // With CHARGE mapped, explosives are assigned on the UI thread: by description label
            // when CHARGE_DESCRIPTION produced associations, otherwise through AssociateExplosive.
            // Both dialogs receive the new holes and this form.
            if (importingCharge)
            {
                if (this.chargeDescriptionAssociation.Count > 0)
                {
                    AssociateLabelToExplosive a2e = new AssociateLabelToExplosive(this.chargeDescriptionAssociation, this, Main, addedHoles);
                    Invoke(new Action(() => { a2e.TopMost = true; a2e.ShowDialog(); }));
                    // importingCharge is re-read after the dialog; if it was cleared there, the
                    // charges just set on the new holes are reset to 0.
                    if (!importingCharge)
                    {
                        for (int i = 0; i < addedHoles.Count; i++)
                        {
                            addedHoles[i].InputedCharge = 0;
                        }
                    }
                }
                else
                {
                    AssociateExplosive a2e = new AssociateExplosive(Main, addedHoles, this);
                    Invoke(new Action(() => { a2e.TopMost = true; a2e.ShowDialog(); }));
                    if (!importingCharge)
                    {
                        for (int i = 0; i < addedHoles.Count; i++)
                        {
                            addedHoles[i].InputedCharge = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Counts positions for which FindAltitud finds no terrain height; e.g. three of ten
        /// collars outside the surface return 3. Step 2 calls it with positions already shifted by
        /// initialValues.
        /// </summary>
        private int CountHolesOffTerrain(List<MyVector3> importHolePositions)
        {
            int holesOffTerrainCount = 0;
            foreach (var importHole in importHolePositions)
            {
                var xyzPosition = new Vector3((float)importHole.X, (float)importHole.Y, (float)importHole.Z);
                FindAltitud.boolPlusPosition verticalPositionResult = FindAltitud.GetXyzPosition(WinFormsGraphicsDevice.Main.GetInstance(), xyzPosition);
                if (!verticalPositionResult.founded)
                {
                    holesOffTerrainCount++;
                }
            }
            return holesOffTerrainCount;
        }

        /// <summary>
        /// Compares each new collar with the existing terrain holes in plan and resolves each clash
        /// via ConflictCollarPosition, deleting existing holes or dropping new rows from every
        /// per-hole list. Runs on the UI thread from ContinueUpdateHoles, before step 2 builds
        /// anything.
        /// </summary>
        private void avoidCollarCollision()
        {
            try
            {
                // Reset on every call: the default answer 0 drops the new collar, and no
                // remembered answer is carried over from an earlier import.
                collarConflictWhatToDo = 0;
                collarConflictRepeat = false;
                List<int> boreholesToDelete = new List<int>();
                List<int> newCollarsToDelete = new List<int>();
                for (int i = 0; i < PointsInV3.Count; i++)
                {
                    Vector3 newCollar = new Vector3((float)PointsInV3[i].X, (float)PointsInV3[i].Y, 0);
                    // Touching means plan distance at most the sum of radii, with the new collar's
                    // diameter from diameterList; diameters 0.1 and 0.2 touch at 0.15 or less.
                    // Only the first touching hole is used per collar.
                    Func<Borehole, bool> touchesNewCollar = x => Vector3.Distance(new Vector3(x.Position.X, x.Position.Y, 0), newCollar) <= diameterList[i] / 2 + x.Diameter / 2;
                    if (!Main.getTerrain().BoreholesList.Any(touchesNewCollar))
                    {
                        continue;
                    }
                    Borehole existingHole = Main.getTerrain().BoreholesList.First(touchesNewCollar);
                    // Once the dialog sets collarConflictRepeat, later conflicts skip it and reuse
                    // collarConflictWhatToDo.
                    if (!collarConflictRepeat)
                    {
                        var conflictCollarPosition = new ConflictCollarPosition(this, newCollar, existingHole, PointsInV3.Select(x => myVector3ToVector3(x)).ToList());
                        conflictCollarPosition.TopMost = true;
                        conflictCollarPosition.ShowDialog(this.Main);
                    }
                    switch (collarConflictWhatToDo)
                    {
                        // -1 returns at once, so nothing chosen so far is deleted, and
                        // ContinueUpdateHoles stops on the same value.
                        case -1:
                            return;
                        case 0:
                            newCollarsToDelete.Add(i);
                            break;
                        case 1:
                            // Existing holes are recorded by Number and looked up again below, so
                            // a hole touched by several collars is deleted once.
                            boreholesToDelete.Add(existingHole.Number);
                            break;
                    }
                }
                boreholesToDelete = boreholesToDelete.Distinct().ToList();
                newCollarsToDelete = newCollarsToDelete.Distinct().OrderBy(x => x).ToList();
                for (int i = 0; i < boreholesToDelete.Count; i++)
                {
                    var holeToDelete = Main.getTerrain().BoreholesList.FirstOrDefault(x => x.Number == boreholesToDelete[i]);
                    if (holeToDelete != null)
                    {
                        holeToDelete.deleteBorehole(true);
                    }
                }
                // New rows are removed from the highest index down so the remaining indices still
                // point at the right entries.
                for (int i = newCollarsToDelete.Count - 1; i >= 0; i--)
                {
                    try
                    {
                        // A failure on one row is swallowed and the remaining rows are still
                        // removed.
                        RemoveListItems(newCollarsToDelete, i);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Removes entry newCollarsToDelete[i] from PointsInV3 and each parallel list so they stay
        /// aligned. chargeDescriptionAssociation has entries only when its column is mapped, hence
        /// the length check.
        /// </summary>
        private void RemoveListItems(List<int> newCollarsToDelete, int i)
        {
            int index = newCollarsToDelete[i];
            PointsInV3.RemoveAt(index);
            rowList.RemoveAt(index);
            numberList.RemoveAt(index);
            labelList.RemoveAt(index);
            waterList.RemoveAt(index);
            globalIdList.RemoveAt(index);
            detonators.RemoveAt(index);
            lengthList.RemoveAt(index);
            xList.RemoveAt(index);
            yList.RemoveAt(index);
            zList.RemoveAt(index);
            angleList.RemoveAt(index);
            azimuthList.RemoveAt(index);
            diameterList.RemoveAt(index);
            stemmingList.RemoveAt(index);
            subdrillingList.RemoveAt(index);
            chargeList.RemoveAt(index);
            diameterListDrilling.RemoveAt(index);
            if (chargeDescriptionAssociation.Count > index)
            {
                chargeDescriptionAssociation.RemoveAt(index);
            }
        }
        #endregion
        #endregion


        #region ImporBackGround (Step1)
        void ImportBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                this.progressBar.Value = e.ProgressPercentage;
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Runs on the UI thread after parsing. Turns diameters into drillings, stops on a pending
        /// message, then either prepares a terrain import (mode 1) itself or offers to delete
        /// existing holes and hands over to ContinueUpdateHoles with mode 3 (no Z column) or mode
        /// 2.
        /// </summary>
        void ImportBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // AssociateDiameterToObject gets the raw and converted diameters and this form,
                // whose public diameterListDrilling it can fill; if the list is still empty
                // afterwards, every hole gets the first drilling from the database.
                if (importingDiameter)
                {
                    AssociateDiameterToObject associateDiameterToObject = new AssociateDiameterToObject(this.diameterString, this.diameterList, this);
                    associateDiameterToObject.TopMost = true;
                    associateDiameterToObject.ShowDialog(this);
                    if (this.diameterListDrilling.Count == 0)
                    {
                        var drillings = DatabaseExtraction.getDrillingFromDB(WinFormsGraphicsDevice.Main.GetInstance());
                        for (int i = 0; i < diameterList.Count; i++)
                        {
                            diameterListDrilling.Add(drillings.First());
                        }
                    }
                }
                // A message from parsing (duplicate mapping, missing X or Y, toe rules, no valid
                // rows, read error) is shown and the form re-enabled; nothing is built.
                if (this.toastNotification != "")
                {

                    ToastNotification.Show(this.Main, this.toastNotification, null, 3000, eToastGlowColor.Blue);
                    this.toastNotification = "";
                    this.buttonImport.Enabled = true;
                    this.progressBar.Visible = false;
                    this.progressBar.Value = 0;
                    this.Enabled = true;
                    return;
                }

                double minX = 0;
                double minY = 0;
                double minZ = 0;

                // A terrain import with a Z column deletes every existing hole and shifts the
                // points so their minimum corner becomes the origin: collars (1000, 2000, 50) and
                // (1010, 2005, 48) become (0, 0, 2) and (10, 5, 0) with initialValues 1000, 2000,
                // 48.
                if (this.zCol != -1 && this._importType == ImportType.Terrain)
                {
                    for (int i = Main.getTerrain().BoreholesList.Count - 1; i >= 0; i--)
                    {
                        Main.getTerrain().BoreholesList[i].deleteBorehole(true);
                    }
                    minX = this.PointsInV3.Min(x => x.X);
                    minY = this.PointsInV3.Min(x => x.Y);
                    minZ = this.PointsInV3.Min(x => x.Z);
                    initialValues = new List<double>()
                    {
                        minX,
                        minY,
                        minZ,
                    };
                    this.PointsInV3 = this.PointsInV3.Select(x =>
                    {
                        x = new MyVector3() { X = x.X - minX, Y = x.Y - minY, Z = x.Z - minZ };
                        return x;
                    }).ToList();
                    Main.BackupBoreholes = new List<Borehole>();
                    // Rows without a length hold -1; the dialog gets the lowest shifted Z minus 10
                    // and the Z offset, and fills ResultOfTypeOfLenght through this form.
                    if (lengthList.Any(x => x <= 0))
                    {
                        var a = new confirmLengthBoreholes(Main, PointsInV3.Min(x => (float)x.Z) - 10, this, minZ);
                        a.TopMost = true;
                        a.ShowDialog(this);
                    }
                    // No collar-conflict check is made on this path, since every existing hole was
                    // just deleted.
                    controlCreationBorehole = 1;
                    this.ImportBackgroundWorkerStep2.RunWorkerAsync();
                    return;
                }

                // The user may keep or delete the existing holes before new ones are added;
                // ContinueUpdateHoles is then told not to ask again.
                if (Main.getTerrain().BoreholesList.Count > 0)
                {
                    var yesno = MessageBox.Show("Do you want to delete the actual boreholes?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (yesno == DialogResult.Yes)
                    {
                        for (int i = Main.getTerrain().BoreholesList.Count - 1; i >= 0; i--)
                        {
                            Main.getTerrain().BoreholesList[i].deleteBorehole(true);
                        }
                    }
                }

                if (this.zCol == -1)
                {
                    ContinueUpdateHoles(3, false);
                }
                else
                {
                    ContinueUpdateHoles(2, false);
                }


            }
            catch (Exception ex)
            {
                this.Enabled = true;
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Shifts the collars by the configured initial coordinates, resolves collar conflicts,
        /// asks for missing lengths and starts step 2 with the given mode. It returns without
        /// starting step 2 when the user aborts a conflict or every collar was dropped.
        /// </summary>
        private void ContinueUpdateHoles(int controlCreationBoreholeNumber, bool askDelete)
        {
            double minX = 0;
            double minY = 0;
            double minZ = 0;
            if (Main.getTerrain().BoreholesList.Count > 0 & askDelete)
            {
                var yesno = MessageBox.Show("Do you want to delete the actual boreholes?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (yesno == DialogResult.Yes)
                {
                    for (int i = Main.getTerrain().BoreholesList.Count - 1; i >= 0; i--)
                    {
                        Main.getTerrain().BoreholesList[i].deleteBorehole(true);
                    }
                }
            }

            // The offset is the terrain's configured origin rather than the points' minimum, so
            // the new holes land in the existing terrain's local coordinates; origin (1000, 2000,
            // 0) maps collar (1012, 2003, 51) to (12, 3, 51).
            minX = Main.getConfiguration().getInitialCoordinates()[0];
            minY = Main.getConfiguration().getInitialCoordinates()[1];
            minZ = Main.getConfiguration().getInitialCoordinates()[2];
            initialValues = new List<double>()
            {
                minX,
                minY,
                minZ,
            };
            if (zCol != -1)// x | y | z
            {
                PointsInV3 = PointsInV3.Select(x =>
                {
                    x = new MyVector3() { X = x.X - minX, Y = x.Y - minY, Z = x.Z - minZ };
                    return x;
                }).ToList();
            }
            else// x | y 
            {
                // Without a Z column, Z is set to 0; step 2 mode 3 looks up the real height per
                // hole.
                PointsInV3 = PointsInV3.Select(x =>
                {
                    x = new MyVector3() { X = x.X - minX, Y = x.Y - minY, Z = 0 };
                    return x;
                }).ToList();
                for (int i = 0; i < PointsInV3.Count; i++)
                {
                    var p1 = PointsInV3[i];
                    Vector3 v3 = new Vector3((float)p1.X, (float)p1.Y, (float)p1.Z);
                    FindAltitud.boolPlusPosition verticalPositionResult2 = FindAltitud.GetXyzPosition(WinFormsGraphicsDevice.Main.GetInstance(), v3);
                    if (verticalPositionResult2.founded)
                    {
                        p1 = new MyVector3() { X = p1.X, Y = p1.Y, Z = verticalPositionResult2.position.Z };
                    }
                }

            }
            Main.BackupBoreholes = new List<Borehole>();
            // Collisions are checked for every non-XML file, and for XML files only when the
            // terrain already holds holes of the same IRedes kind.
            if (this.DoCollarCollision())
            {
                this.avoidCollarCollision();
            }

            // -1 is the user's abort from ConflictCollarPosition.
            if (this.collarConflictWhatToDo == -1)
            {
                return;

            }
            if (this.PointsInV3.Count == 0)
            {
                return;
            }
            // The dialog gets the lowest Z of the terrain vertices and minZ; its answer then
            // applies to every hole stored with length -1.
            if (this.lengthList.Any(x => x <= 0))
            {
                new confirmLengthBoreholes(Main, ((float)Main.getTriangulation().getVertexs().Min(x => x.getPosition().Z)), this, minZ)
                {
                    TopMost = true,
                }.ShowDialog(this);
            }
            this.controlCreationBorehole = controlCreationBoreholeNumber;



            this.ImportBackgroundWorkerStep2.RunWorkerAsync();
        }

        /// <summary>
        /// True for any non-XML file; for XML only when the terrain already holds holes of the
        /// file's IRedes kind, so a plan file is checked against existing plan holes but not
        /// quality holes.
        /// </summary>
        private bool DoCollarCollision()
        {
            bool isIRedesPlan = this.iredesPlanOrQuality == PlanOrQual.Plan && this.Main.getTerrain().BoreholesList.Any(x => x.IRedesType == PlanOrQual.Plan);
            bool isIRedesQual = this.iredesPlanOrQuality == PlanOrQual.Qual && this.Main.getTerrain().BoreholesList.Any(x => x.IRedesType == PlanOrQual.Qual);

            bool resultDoCollarCollision = this.isXml == false || isIRedesPlan || isIRedesQual;
            return resultDoCollarCollision;
        }

        private void AskToDeleteHoles(PlanOrQual type)
        {
            string messageBox = "";
            switch (type)
            {
                case PlanOrQual.Qual:
                    messageBox = "You already have planned holes from previous IRedes file. Delete the previous holes?";
                    break;
                case PlanOrQual.Plan:
                    messageBox = "You already have quality holes from previous IRedes file. Delete the previous holes?";
                    break;
                case PlanOrQual.None:
                    messageBox = "You already have holes without IRedes info. Delete the previous holes?";
                    break;
            }
            DialogResult dr =
            MessageBox.Show(messageBox
            , "Message", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

            switch (dr)
            { // Switch on the value returned by MessageBox.Show().
                case DialogResult.Yes:
                    DeleteHoles(type);
                    break;
                case DialogResult.No:
                    break;
                case DialogResult.Cancel:
                    this.progressBar.Visible = false;
                    this.Enabled = true;
                    return;
            }
        }

        private void DeleteHoles(PlanOrQual type)
        {
            List<Borehole> holesToDelete = this.Main.getTerrain().BoreholesList.Where(x => x.IRedesType == type).ToList();
            for (int i = holesToDelete.Count - 1; i >= 0; i--)
            {
                holesToDelete[i].deleteBorehole(true);
            }
            holesIrede = new List<Borehole>();
            this.Main.getTerrain().BoreholesList = new List<Borehole>();
        }

        /// <summary>
        /// Runs on the worker. Validates the mapping in grid row 0, then reads every DtSet row
        /// whose X and Y parse, appending one value to each per-hole list with unit conversion,
        /// defaults from Main.ConfigBoreholes and clamping. Problems are reported through
        /// toastNotification, which the completion handler shows.
        /// </summary>
        void ImportBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                this.importingDiameter = false;

                int xCol = -1;
                int yCol = -1;
                int angleCol = -1;
                int azimuthCol = -1;
                int lengthCol = -1;
                int diameterCol = -1;
                int numberCol = -1;
                int labelCol = -1;
                int stemmingCol = -1;
                int subdrillingCol = -1;
                int rowCol = -1;
                int waterCol = -1;
                int globalIdCol = -1;
                int eventualDrillState = -1;
                int txToeCol = -1, tyToeCol = -1, tzToeCol = -1;
                this.zCol = -1;
                int chargeColumn = -1;
                int chargeDescriptionColumn = -1;
                this.chargeDescriptionAssociation = new List<chargeDescriptionAssociation>();
                // Each pair of mapped columns is compared; any value other than the blank item
                // chosen twice stops the parse.
                for (int i = 0; i < dataGridView.Columns.Count - 1; i++)
                {
                    for (int j = i + 1; j < dataGridView.Columns.Count; j++)
                    {
                        if (dataGridView[i, 0].Value.ToString() == dataGridView[j, 0].Value.ToString() && dataGridView[j, 0].Value.ToString() != " ")
                        {
                            this.toastNotification = "The option " + dataGridView[j, 0].Value.ToString() + " was chosen more than 1 time...";
                            return;
                        }
                    }
                }
                // importingCharge is cleared first and set again only if CHARGE is mapped.
                importingCharge = false;
                // Reads the mapping from the combobox row; a name not mapped leaves its index at
                // -1, which below means "use the default".
                for (int i = 0; i < dataGridView.Columns.Count; i++)
                {
                    switch (dataGridView[i, 0].Value.ToString())
                    {
                        case "X":
                            xCol = i;
                            break;
                        case "Y":
                            yCol = i;
                            break;
                        case "Z":
                            this.zCol = i;
                            break;
                        case "X_TOE":
                            txToeCol = i;
                            break;
                        case "Y_TOE":
                            tyToeCol = i;
                            break;
                        case "Z_TOE":
                            tzToeCol = i;
                            break;
                        case "ANGLE":
                            angleCol = i;
                            break;
                        case "AZIMUTH":
                            azimuthCol = i;
                            break;
                        case "LENGTH":
                            lengthCol = i;
                            break;
                        case "DIAMETER":
                            diameterCol = i;
                            break;
                        case "NUMBER":
                            numberCol = i;
                            break;
                        case "LABEL":
                            labelCol = i;
                            break;
                        case "STEMMING":
                            stemmingCol = i;
                            break;
                        case "SUBDRILLING":
                            subdrillingCol = i;
                            break;
                        case "ROW NUMBER":
                            rowCol = i;
                            break;
                        case "WATER_COLUMN":
                            waterCol = i;
                            break;
                        case "GLOBAL_ID":
                            globalIdCol = i;
                            break;
                        case "DET_TIME":
                            eventualDrillState = i;
                            break;
                        case "CHARGE":
                            importingCharge = true;
                            chargeColumn = i;
                            break;
                        case "CHARGE_DESCRIPTION":
                            chargeDescriptionColumn = i;
                            break;

                    }
                }


                // The three toe indices sum to -3 only when none is mapped, since each is -1 or a
                // column index; any other sum means toes are in use and all three must be mapped.
                if (txToeCol + tyToeCol + tzToeCol != -3)
                {
                    if (txToeCol == -1 || tyToeCol == -1 || tzToeCol == -1)
                    {
                        this.toastNotification = "If you want to use toe position you need to choose X_TOE, Y_TOE and Z_TOE...";
                        return;
                    }
                }

                // Toes are turned into offsets from the collar, so a collar Z column is required.
                if (txToeCol + tyToeCol + tzToeCol != -3 && zCol == -1)
                {
                    this.toastNotification = "If you want to use toe position you need to choose Z column...";
                    return;
                }

                // Toe-derived angle, azimuth and length replace these values, so mapping both is
                // rejected.
                if (txToeCol != -1 || tyToeCol != -1 || tzToeCol != -1)
                {
                    if (angleCol != -1 || azimuthCol != -1 || lengthCol != -1)
                    {
                        this.toastNotification = "If you want to use toe position you can't to choose LENGTH, AZIMUTH and ANGLE...";
                        return;
                    }
                }

                if (xCol == -1 || yCol == -1)
                {
                    this.toastNotification = "You must to choose X and Y columns...";
                    return;
                }

                if (chargeDescriptionColumn > -1 && !importingCharge)
                {
                    this.toastNotification = "You only can choose CHARGE DESCRIPTION if you choose CHARGE...";
                    return;
                }






                // All per-hole lists are recreated so a second import from the same form starts
                // empty.
                xList = new List<double>();
                yList = new List<double>();
                zList = new List<double>();
                angleList = new List<double>();
                azimuthList = new List<double>();
                lengthList = new List<double>();
                diameterList = new List<double>();
                numberList = new List<int>();
                labelList = new List<string>();
                stemmingList = new List<double>();
                subdrillingList = new List<double>();
                rowList = new List<double>();
                waterList = new List<double>();
                globalIdList = new List<string>();
                detonators = new List<Detonator>();
                chargeList = new List<double>();
                diameterListDrilling = new List<Drilling>();
                diameterString = new List<string>();

                this.importingDiameter = false;
                this.selectedDetonator = null;

                // Defaults for unmapped or unparsable cells come from Main.ConfigBoreholes.
                Class.Elements_Class.Borehole.DefaultBoreholeConfig config = Main.ConfigBoreholes;
                PointsInV3 = new List<MyVector3>();


                // Rows whose X or Y does not parse are skipped; every other row adds one entry to
                // each per-hole list. If the terrain already holds 10000 or more holes, no row is
                // read.
                for (int i = 0; i < DtSet.Length; i++)
                {
                    if (this.Main.getTerrain().BoreholesList.Count >= 10000)
                    {
                        break;
                    }
                    // Parsing fills the first half of the bar: row 500 of 1000 reports 25.
                    this.ImportBackgroundWorker.ReportProgress(((int)((i / (double)DtSet.Length * 50))));

                    bool test = NumberComaDotChoose.tryParse(DtSet[i][xCol]) &&
                                                NumberComaDotChoose.tryParse(DtSet[i][yCol]);
                    if (test)
                    {
                        double coordX = NumberComaDotChoose.DotComaSelection(DtSet[i][xCol]);
                        double coordY = NumberComaDotChoose.DotComaSelection(DtSet[i][yCol]);

                        int validationLines = 1;


                        if (this.zCol != -1)
                        {
                            this.zList.Add(NumberComaDotChoose.DotComaSelection(DtSet[i][zCol]));
                            this.xList.Add(coordX);
                            this.yList.Add(coordY);
                        }
                        else
                        {
                            this.xList.Add(coordX);
                            this.yList.Add(coordY);
                            this.zList.Add(0);
                        }
                        // Collar unit index 1 divides X, Y and Z by 3.28084, so 3280.84 becomes
                        // 1000; index 0 keeps the values.
                        if (selectedComboboxIndex != 0)
                        {
                            if (selectedComboboxIndex == 1)//imperial
                            {
                                this.xList[this.xList.Count - 1] = (this.xList.Last() / 3.28084);
                                this.yList[this.yList.Count - 1] = (this.yList.Last() / 3.28084);
                                this.zList[this.zList.Count - 1] = (this.zList.Last() / 3.28084);
                            }
                        }
                        if (validationLines != 0)
                        {
                            var myVector = new MyVector3() { X = this.xList.Last(), Y = this.yList.Last(), Z = this.zList.Last() };
                            PointsInV3.Add(myVector);

                            if (angleCol != -1)
                            {
                                if (NumberComaDotChoose.tryParse(DtSet[i][angleCol]))
                                {
                                    angleList.Add(NumberComaDotChoose.DotComaSelection(DtSet[i][angleCol]));
                                }
                                else
                                {
                                    angleList.Add(config.Angle);
                                }
                                // Angles are clamped to 0–360: -5 becomes 0 and 400 becomes 360.
                                if (angleList.Last() < 0)
                                {
                                    angleList[angleList.Count - 1] = 0;
                                }
                                else
                                {
                                    if (angleList.Last() > 360)
                                    {
                                        angleList[angleList.Count - 1] = 360;
                                    }

                                }

                            }
                            else
                            {
                                angleList.Add(config.Angle);
                            }

                            if (azimuthCol != -1)
                            {
                                if (NumberComaDotChoose.tryParse(DtSet[i][azimuthCol]))
                                {
                                    azimuthList.Add(NumberComaDotChoose.DotComaSelection(DtSet[i][azimuthCol]));
                                }
                                else
                                {
                                    azimuthList.Add(config.Azimuth);
                                }
                            }
                            else
                            {
                                azimuthList.Add(config.Azimuth);
                            }

                            if (lengthCol != -1)
                            {
                                // Lengths are divided by 3.281 when useImperial is checked; a
                                // missing or unparsable length is stored as -1 for
                                // confirmLengthBoreholes to resolve later.
                                if (NumberComaDotChoose.tryParse(DtSet[i][lengthCol]))
                                {
                                    lengthList.Add(NumberComaDotChoose.DotComaSelection(DtSet[i][lengthCol]) /
                                                   (useImperial.Checked ? 3.281 : 1));
                                }
                                else
                                {
                                    lengthList.Add(-1);
                                }
                            }
                            else
                            {
                                lengthList.Add(-1);
                            }

                            // Diameters are converted by comboBoxDiameterUnitSelectedIndex: 115
                            // becomes 0.115 with index 0, 11.5 becomes 0.115 with index 1, 4.5
                            // becomes 0.1143 with index 3. The raw text is kept for
                            // AssociateDiameterToObject, which picks the drilling per hole later.
                            if (diameterCol != -1)
                            {
                                importingDiameter = true;
                                if (NumberComaDotChoose.tryParse(DtSet[i][diameterCol]))
                                {

                                    switch (comboBoxDiameterUnitSelectedIndex)
                                    {
                                        case 0:
                                            diameterList.Add(NumberComaDotChoose.DotComaSelection(DtSet[i][diameterCol]) / 1000);
                                            break;
                                        case 1:
                                            diameterList.Add(NumberComaDotChoose.DotComaSelection(DtSet[i][diameterCol]) / 100);
                                            break;
                                        case 2:
                                            diameterList.Add(NumberComaDotChoose.DotComaSelection(DtSet[i][diameterCol]));
                                            break;
                                        case 3:
                                            diameterList.Add(NumberComaDotChoose.DotComaSelection(DtSet[i][diameterCol]) * 0.0254);
                                            break;

                                    }
                                }
                                else
                                {
                                    diameterList.Add(config.Diameter);
                                }
                                diameterString.Add(DtSet[i][diameterCol]);
                                importingDiameter = true;
                            }
                            else
                            {
                                // Without a DIAMETER column each hole gets its own copy of the
                                // current DrillingToBeUsed.
                                diameterListDrilling.Add(WinFormsGraphicsDevice.Main.GetInstance().DrillingToBeUsed.getCopy());
                                diameterList.Add(config.Diameter);
                            }

                            if (numberCol != -1)
                            {
                                if (NumberComaDotChoose.tryParse(DtSet[i][numberCol]))
                                {
                                    // Numbers are rounded to integers, e.g. 12.6 becomes 13.
                                    numberList.Add((int)Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[i][numberCol]), 0));
                                }
                                else
                                {
                                    numberList.Add(1);
                                }
                            }
                            else
                            {
                                numberList.Add(1);
                            }

                            // Charges are divided by 2.205 when useImperial is checked and clamped
                            // to 0–50000; unparsable cells give 0.
                            if (chargeColumn != -1)
                            {
                                if (NumberComaDotChoose.tryParse(DtSet[i][chargeColumn]))
                                {
                                    var chargeV = NumberComaDotChoose.DotComaSelection(DtSet[i][chargeColumn]);

                                    chargeList.Add(chargeV / (useImperial.Checked ? 2.205 : 1));
                                }
                                else
                                {
                                    chargeList.Add(0);
                                }
                                if (chargeList.Last() < 0)
                                {
                                    chargeList[chargeList.Count - 1] = 0;
                                }
                                else
                                {
                                    if (chargeList.Last() > 50000)
                                    {
                                        chargeList[chargeList.Count - 1] = 50000;
                                    }
                                }
                            }
                            else
                            {
                                chargeList.Add(0);
                            }


                            if (labelCol != -1)
                            {
                                labelList.Add(DtSet[i][labelCol].ToString());
                                // Labels longer than 30 characters keep their first 30.
                                if (labelList.Last().Length > 30)
                                {
                                    labelList[labelList.Count - 1] = labelList.Last().Substring(0, 30);
                                }
                            }
                            else
                            {
                                labelList.Add("");
                            }
                            if (globalIdCol != -1)
                            {
                                globalIdList.Add(DtSet[i][globalIdCol].ToString());
                            }
                            else
                            {
                                globalIdList.Add("");
                            }

                            if (stemmingCol != -1)
                            {
                                if (NumberComaDotChoose.tryParse(DtSet[i][stemmingCol]))
                                {
                                    // Stemming and subdrilling use the same factor as LENGTH, are
                                    // rounded to 3 decimals and raised to 0 when negative.
                                    var v = Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[i][stemmingCol]) / (useImperial.Checked ? 3.281 : 1), 3);
                                    stemmingList.Add(v >= 0 ? v : 0);
                                }
                                else
                                {
                                    stemmingList.Add(config.Stemming);
                                }
                            }
                            else
                            {
                                stemmingList.Add(config.Stemming);
                            }

                            if (subdrillingCol != -1)
                            {
                                if (NumberComaDotChoose.tryParse(DtSet[i][subdrillingCol]))
                                {
                                    var v = Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[i][subdrillingCol]) / (useImperial.Checked ? 3.281 : 1), 3);
                                    subdrillingList.Add(v >= 0 ? v : 0);
                                }
                                else
                                {
                                    subdrillingList.Add(config.Subdrilling);
                                }
                            }
                            else
                            {
                                subdrillingList.Add(config.Subdrilling);
                            }

                            if (waterCol != -1)
                            {
                                if (NumberComaDotChoose.tryParse(DtSet[i][waterCol]))
                                {
                                    // Water column uses the same factor and rounding but is not
                                    // clamped.
                                    var box = Math.Round((NumberComaDotChoose.DotComaSelection(DtSet[i][waterCol]) / (useImperial.Checked ? 3.281 : 1)), 3);
                                    waterList.Add(box);
                                }
                                else
                                {
                                    waterList.Add(0);
                                }

                            }
                            else
                            {
                                waterList.Add(0);
                            }

                            if (rowCol != -1)
                            {
                                if (NumberComaDotChoose.tryParse(DtSet[i][rowCol]))
                                {
                                    // Row numbers are rounded; zero, negative or unparsable values
                                    // give 0.
                                    if ((int)Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[i][rowCol]), 0) > 0)
                                    {
                                        rowList.Add((int)Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[i][rowCol]), 0));
                                    }
                                    else
                                    {
                                        rowList.Add(0);
                                    }
                                }
                                else
                                {
                                    rowList.Add(0);
                                }
                            }
                            else
                            {
                                rowList.Add(0);
                            }

                            #region toe movement
                            // When toes are mapped and all three parse, the collar-to-toe vector
                            // replaces the row's angle, azimuth and length.
                            if (txToeCol != -1 &&
                                NumberComaDotChoose.tryParse(DtSet[i][txToeCol]) &&
                                NumberComaDotChoose.tryParse(DtSet[i][tyToeCol]) &&
                                NumberComaDotChoose.tryParse(DtSet[i][tzToeCol]))
                            {
                                double txToeValue = 0, tyToeValue = 0, tzToeValue = 0;
                                // Toe values get the same collar-unit conversion; a unit index
                                // other than 0 or 1 leaves the offsets at 0.
                                if (selectedComboboxIndex != 0)
                                {
                                    if (selectedComboboxIndex == 1)//imperial
                                    {
                                        txToeValue = NumberComaDotChoose.DotComaSelection(DtSet[i][txToeCol]) / 3.28084 - xList.Last();
                                        tyToeValue = NumberComaDotChoose.DotComaSelection(DtSet[i][tyToeCol]) / 3.28084 - yList.Last();
                                        tzToeValue = NumberComaDotChoose.DotComaSelection(DtSet[i][tzToeCol]) / 3.28084 - zList.Last();
                                    }
                                }
                                else
                                {

                                    txToeValue = NumberComaDotChoose.DotComaSelection(DtSet[i][txToeCol]) - xList.Last();
                                    tyToeValue = NumberComaDotChoose.DotComaSelection(DtSet[i][tyToeCol]) - yList.Last();
                                    tzToeValue = NumberComaDotChoose.DotComaSelection(DtSet[i][tzToeCol]) - zList.Last();

                                }


                                Vector3 movement = new Vector3((float)txToeValue, (float)tyToeValue, (float)tzToeValue);
                                // Offsets of length 100 or more are ignored and the row keeps its
                                // other values. Angle is measured from straight down and azimuth
                                // from +Y in plan, mirrored for negative X: offset (1, 0, -1)
                                // gives angle 45 and azimuth 90, offset (-1, 0, -1) gives azimuth
                                // 270.
                                if (movement.Length() < 100)
                                {

                                    float angle = Mathes.angleBetweenVectors(new Vector3(0, 0, -1), movement);
                                    float azimuth = Mathes.angleBetweenVectors(new Vector3(0, 1, 0), new Vector3(movement.X, movement.Y, 0));
                                    // A purely vertical offset has no plan component, so the
                                    // azimuth comes out NaN and is set to 0.
                                    if (float.IsNaN(azimuth))
                                    {
                                        azimuth = 0;
                                    }
                                    if (movement.X < 0)
                                    {
                                        azimuth = 360 - azimuth;
                                    }
                                    angleList.RemoveAt(angleList.Count - 1);
                                    angleList.Add(angle);
                                    azimuthList.RemoveAt(azimuthList.Count() - 1);
                                    azimuthList.Add(azimuth);
                                    lengthList.RemoveAt(lengthList.Count - 1);
                                    lengthList.Add(movement.Length());
                                }
                            }
                            #endregion

                            // Every row gets an association, with an empty label for a blank cell;
                            // each starts with the first explosive not named DECK.
                            if (chargeDescriptionColumn != -1)
                            {
                                if (DtSet[i][chargeDescriptionColumn] != null &&
                                    DtSet[i][chargeDescriptionColumn].ToString() != "")
                                {

                                    this.chargeDescriptionAssociation.Add(new chargeDescriptionAssociation()
                                    {
                                        label = DtSet[i][chargeDescriptionColumn].ToString(),
                                        explosive =
                                            Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First()
                                    });
                                }
                                else
                                {
                                    this.chargeDescriptionAssociation.Add(new chargeDescriptionAssociation()
                                    {
                                        label = "",
                                        explosive =
                                            Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First()
                                    });
                                }
                            }

                            // The first row with DET_TIME mapped opens chooseElectronicDetonator
                            // on the UI thread; the dialog receives this form. If
                            // selectedDetonator is still null afterwards, every row gets null.
                            // Times are rounded, e.g. 24.6 becomes 25.
                            if (eventualDrillState != -1)
                            {
                                if (this.selectedDetonator == null && detonators.Count == 0)
                                {
                                    // Shown on the window's thread: this runs in the import's worker.
                                    Invoke(new Action(() => new chooseElectronicDetonator(Main, this).ShowDialog()));
                                }
                                if (this.selectedDetonator != null)
                                {
                                    if (NumberComaDotChoose.tryParse(DtSet[i][eventualDrillState]))
                                    {
                                        if ((int)Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[i][eventualDrillState]), 0) >= 0)
                                        {
                                            double detNumber = (int)Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[i][eventualDrillState]), 0);
                                            detonators.Add(selectedDetonator.getCopy());
                                            detonators.Last().TimeInhole = detNumber;
                                        }
                                        else
                                        {
                                            detonators.Add(null);
                                        }
                                    }
                                    else
                                    {
                                        detonators.Add(null);
                                    }
                                }
                                else
                                {
                                    detonators.Add(null);
                                }

                            }
                            else
                            {
                                detonators.Add(null);
                            }
                        }
                    }
                }
                if (diameterCol != -1)
                {
                    importingDiameter = true;
                }

                // No row had parsable X and Y.
                if (PointsInV3.Count == 0)
                {
                    this.cancelateImport = true;
                    this.toastNotification = "You don't have a valid number of points...";
                    return;
                }
                // A first number above 10000000 is replaced by 1.
                if (this.numberList.Count > 0 && numberList[0] > 10000000)
                {
                    this.numberList[0] = 1;
                }

                // Duplicates are bumped forward in one pass: [1, 1, 1] becomes [1, 2, 2] after the
                // first index and [1, 2, 3] after the second. The warning is shown only when
                // numbers came from the file, since unmapped numbers all start at 1.
                bool excesIDS = false;
                for (int numberIdx = 0; numberIdx < this.numberList.Count - 1; numberIdx++)
                {
                    for (int numberSubindex = numberIdx + 1; numberSubindex < this.numberList.Count; numberSubindex++)
                    {
                        if (this.numberList[numberSubindex] == this.numberList[numberIdx])
                        {
                            this.numberList[numberSubindex]++;
                            excesIDS = true;
                        }
                    }
                }
                if (excesIDS && numberCol != -1)
                {
                    Invoke(new Action(() => System.Windows.Forms.MessageBox.Show("There are more than one hole with the same number.\nThe list will be updated.", "", MessageBoxButtons.OK, MessageBoxIcon.Warning)));
                }


            }
            catch (Exception ex)
            {
                // Any exception ends the parse with a generic message, which the completion
                // handler shows.
                this.cancelateImport = true;
                this.toastNotification = "The file could not be read completely...";
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }

        }
        #endregion


        #region Cargar datatable

        /// <summary>
        /// Rebuilds the preview grid from DtSet on the UI thread: one combobox per column in row 0
        /// with a preselected mapping, then the first data rows, read-only. For robit files DtSet
        /// is first replaced by one row per hole built from its measurements.
        /// </summary>
        void CargarDataGridView_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // the mapping row's cell is in edit (EditOnEnter): leave it before the grid is cleared
                this.dataGridView.CurrentCell = null;
                this.resultIredes = -1;
                // An empty file or an empty first row clears the grid and re-enables the form.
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
                this.dataGridView.Columns.Clear();
                this.dataGridView.Rows.Clear();
                dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;
                // The column count is taken from the first row.
                for (int i = 0; i < DtSet[0].Count; i++)
                {
                    this.dataGridView.Columns.Add("Col" + i, "Column" + i);
                }
                this.dataGridView.Rows.Add(1);
                int a = 0;

                // The mapping saved after the last import, as '-'-separated item indices.
                var configurations = DatabaseExtraction.getAllConfigurations();
                List<string> columnsNamePosition = new List<string>();
                if (configurations.Any(x => x.configName == "importBoreholesColumnes"))
                {
                    try
                    {
                        columnsNamePosition = (configurations.First(x => x.configName == "importBoreholesColumnes").stringValue).Split('-').ToList();
                    }
                    catch
                    {
                    }
                }

                // Robit files are reshaped: each hole name becomes one row of name, uuid, local
                // XYZ, GPS easting, northing and elevation, azimuth, angle and length, and its
                // measured path is kept in boretrakPoints.
                bool isIredesAndRobit = robit.isRobit(DtSet);
                if (isIredesAndRobit)
                {
                    //tengo que cambiar los datasets para que queden los boretraks
                    this.listRobit = robit.getRobit(DtSet.ToList());
                    List<string> allNames = new List<string>();
                    allNames = this.listRobit.Select(x => x.HoleName).Distinct().ToList();
                    this.boretrakPoints = new List<auxImportBoreholeRobit>();
                    List<List<string>> newDataset = new List<List<string>>();

                    for (int i = 0; i < allNames.Count; i++)
                    {
                        List<robit> allPoints = this.listRobit.Where(x => x.HoleName == allNames[i]).ToList<robit>();
                        this.boretrakPoints.Add(new Controles.Import.auxImportBoreholeRobit()
                        {
                            gid = allPoints.First().HoleUuid
                        });

                        // A path starts at the collar (zero) and adds one segment per measurement:
                        // the distance between measurement positions split by inclination into
                        // horizontal d·sin and downward d·cos, the horizontal part along +Y
                        // rotated by minus the azimuth. Positions 0 and 10 at inclination 30 add 5
                        // horizontally and 8.66 down.
                        if (allPoints.Count > 1)
                        {
                            this.boretrakPoints.Last().points.Add(Vector3.Zero);
                            //agrega puntos (las primeras mediciones) entre el primer punto y el siguiente...
                            //las coordenadas son relativas a la coordenada absouluta
                            for (int j = 1; j < allPoints.Count; j++)
                            {
                                Vector3 normal = Mathes.RotationXYbyAnyDegrees(Vector3.UnitY, Vector3.Zero, (float)allPoints[j].MeasurementAzimuth * -1);
                                double distance = allPoints[j].MeasurementPosition - allPoints[j - 1].MeasurementPosition;
                                double distanceX = distance * Math.Sin((allPoints[j].MeasurementInclination / 180) * Math.PI);
                                double distanceZ = distance * Math.Cos((allPoints[j].MeasurementInclination / 180) * Math.PI);
                                var newPoint = this.boretrakPoints.Last().points.Last() + new Vector3(0, 0, -(float)distanceZ) + normal * (float)distanceX;
                                this.boretrakPoints.Last().points.Add(newPoint);
                            }
                        }

                        var collarPoint = this.listRobit.Where(x => x.HoleName == allNames[i]).First();

                        // Holes with a single measurement or no net displacement get no row; the
                        // row's azimuth, angle and length describe the straight line from collar
                        // to last point, with azimuth mirrored for negative X.
                        if (this.boretrakPoints.Count > 0 && this.boretrakPoints.Last().points.Count > 0)
                        {
                            var aux = this.boretrakPoints.Last().points.Last() - this.boretrakPoints.Last().points.First();
                            if (aux.Length() > 0)
                            {
                                float azimuthFromVector = Mathes.angleBetweenVectors(new Vector3(0, 1, 0), new Vector3(aux.X, aux.Y, 0));
                                if (aux.X < 0)
                                {
                                    azimuthFromVector = 360 - azimuthFromVector;
                                }
                                newDataset.Add(new List<string>()
                                {
                                    collarPoint.HoleName,
                                    collarPoint.HoleUuid,
                                    collarPoint.HolePositionX.ToString(),
                                    collarPoint.HolePositionY.ToString(),
                                    collarPoint.HolePositionZ.ToString(),
                                    collarPoint.HoleGPSEasting.ToString(),
                                    collarPoint.HoleGPSNorthing.ToString(),
                                    collarPoint.HoleGPSElevation.ToString(),
                                    azimuthFromVector.ToString(),
                                    Mathes.angleBetweenVectors(new Vector3(0, 0, -1), aux).ToString(),
                                    aux.Length().ToString()
                                });
                            }
                        }
                    }

                    // The grid is rebuilt for the new 11-column dataset.
                    this.DtSet = newDataset.ToArray();
                    this.dataGridView.Rows.Clear();
                    this.dataGridView.Columns.Clear();
                    dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;
                    for (int i = 0; i < DtSet[0].Count; i++)
                    {
                        this.dataGridView.Columns.Add("Col" + i, "Column" + i);
                    }
                    this.dataGridView.Rows.Add(1);
                    a = 0;

                }
                else
                {
                    this.listRobit = new List<robit>();
                }


                // The item order here is the index scheme used by the saved mapping and by the
                // step 2 completion handler; changing it would break both.
                for (int i = 0; i < dataGridView.Columns.Count; i++)
                {
                    DataGridViewComboBoxCell cb = new DataGridViewComboBoxCell();
                    cb.Items.Add(" ");
                    cb.Items.Add("X");
                    cb.Items.Add("Y");
                    cb.Items.Add("Z");
                    cb.Items.Add("X_TOE");
                    cb.Items.Add("Y_TOE");
                    cb.Items.Add("Z_TOE");
                    cb.Items.Add("ANGLE");
                    cb.Items.Add("AZIMUTH");
                    cb.Items.Add("LENGTH");
                    cb.Items.Add("DIAMETER");
                    cb.Items.Add("NUMBER");
                    cb.Items.Add("ROW NUMBER");
                    cb.Items.Add("LABEL");
                    cb.Items.Add("STEMMING");
                    cb.Items.Add("SUBDRILLING");
                    cb.Items.Add("WATER_COLUMN");
                    cb.Items.Add("GLOBAL_ID");
                    cb.Items.Add("DET_TIME");
                    cb.Items.Add("CHARGE");
                    cb.Items.Add("CHARGE_DESCRIPTION");
                    cb.Value = cb.Items[0];

                    // Merged survey CSVs map their six columns to collar and toe XYZ.
                    if (isLayca)
                    {
                        switch (i)
                        {
                            case 0:
                                cb.Value = cb.Items[1];
                                break;
                            case 1:
                                cb.Value = cb.Items[2];
                                break;
                            case 2:
                                cb.Value = cb.Items[3];
                                break;
                            case 3:
                                cb.Value = cb.Items[4];
                                break;
                            case 4:
                                cb.Value = cb.Items[5];
                                break;
                            case 5:
                                cb.Value = cb.Items[6];
                                break;
                        }
                    }
                    else
                    {
                        // Robit rows map label, global id, the GPS coordinates as X, Y, Z, then
                        // azimuth, angle and length; the local XYZ columns 2 to 4 stay unmapped.
                        if (isIredesAndRobit)
                        {
                            switch (i)
                            {
                                case 0:
                                    cb.Value = cb.Items[13];//LABEL
                                    break;
                                case 1:
                                    cb.Value = cb.Items[17];//GLOBAL_ID
                                    break;
                                case 5:
                                    cb.Value = cb.Items[1];// 'X'
                                    break;
                                case 6:
                                    cb.Value = cb.Items[2];// 'Y'
                                    break;
                                case 7:
                                    cb.Value = cb.Items[3];// 'Z' 
                                    break;
                                case 8:
                                    cb.Value = cb.Items[8];// AZIMUTH
                                    break;
                                case 9:
                                    cb.Value = cb.Items[7];//'ANGLE'
                                    break;
                                case 10:
                                    cb.Value = cb.Items[9];//LENGTH
                                    break;
                            }

                        }
                        else
                        {
                            // Other files reuse the saved mapping by position; columns beyond it
                            // stay blank.
                            if (i < columnsNamePosition.Count)
                            {
                                cb.Value = cb.Items[Convert.ToInt32(columnsNamePosition[i])];
                            }
                            else
                            {
                                cb.Value = cb.Items[0];
                            }
                            //we need to know if the xml is form iredes
                            if (isXml)
                            {

                                // XML rows are number, collar XYZ and toe XYZ, so the first seven
                                // columns override the saved mapping.
                                switch (i)
                                {
                                    case 0:
                                        cb.Value = cb.Items[11];//NUMBER
                                        break;
                                    case 1:
                                        cb.Value = cb.Items[1];// 'X'
                                        break;
                                    case 2:
                                        cb.Value = cb.Items[2];// 'Y'
                                        break;
                                    case 3:
                                        cb.Value = cb.Items[3];// 'Z' 
                                        break;
                                    case 4:
                                        cb.Value = cb.Items[4];// 'X_TOE' 
                                        break;
                                    case 5:
                                        cb.Value = cb.Items[5];// 'Y_TOE' 
                                        break;
                                    case 6:
                                        cb.Value = cb.Items[6];// 'Z_TOE' 
                                        break;
                                }
                            }
                        }
                    }
                    this.dataGridView[i, 0] = cb;
                    if (a == 1)
                    {
                        this.dataGridView.Columns[i].HeaderText = DtSet[0][i].ToString();
                    }
                }
                // The loop breaks after index 3000, so at most 3001 data rows appear, while DtSet
                // keeps every row for the import.
                for (int i = 0; i < DtSet.Length; i++)
                {
                    this.dataGridView.Rows.Add(1);
                    for (int j = 0; j < DtSet[0].Count; j++)
                    {
                        this.dataGridView.Rows[this.dataGridView.Rows.Count - 1].Cells[j].Value = DtSet[i + a][j].ToString();
                    }
                    if (i >= 3000)
                    {
                        break;
                    }
                }
                // Row 0 stays editable for the mapping and data rows become read-only; turning off
                // sorting keeps the mapping row at index 0, where every reader of dataGridView[i,
                // 0] looks.
                this.dataGridView.Rows[0].ReadOnly = false;
                this.progressBar.Value = 0;
                this.progressBar.Visible = false;
                this.Enabled = true;
                foreach (DataGridViewColumn column in this.dataGridView.Columns)
                {
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                for (int i = 1; i < this.dataGridView.Rows.Count; i++)
                {
                    this.dataGridView.Rows[i].ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                // On failure the grid is emptied and the form re-enabled.
                this.dataGridView.Columns.Clear();
                this.dataGridView.Rows.Clear();
                this.progressBar.Visible = false;
                this.Enabled = true;
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);

            }
        }

        /// <summary>
        /// Runs on the worker and reads text files into DtSet; formats that buttonSelectFile_Click
        /// already read on the UI thread return at once, .xml only setting isXml.
        /// </summary>
        void CargarDataGridView_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                this.isXml = false;
                var extension = Path.GetExtension(address).ToLower();
                switch (extension)
                {
                    case ".xlsx":
                    case ".xlsm":
                    case ".obj":
                    case ".dxf":
                    case ".str":
                    case ".qpg":
                        return;
                    case ".xml":
                        this.isXml = true;
                        return;
                }

                // Only the first separator character is used; the configured TotalNumberOfPoints
                // is passed to the reader.
                var textFileData = FileOperations.readTXTfile(address, seperatorChar[0], this.Main.getConfiguration().TotalNumberOfPoints);
                this.isLayca = false;
                // A CSV whose header names Point ID, Point Code, Easting, Northing, Height and
                // Longitude may hold collar and toe on alternate rows.
                if (textFileData.result.Length > 0 && extension == ".csv" && textFileData.result[0].Count > 1)
                {
                    string header = string.Join(",", textFileData.result[0]);
                    if (header.Contains("Point ID") && header.Contains("Point Code") && header.Contains("Easting") && header.Contains("Northing") && header.Contains("Height") && header.Contains("Longitude"))
                    {
                        // Asked on the window's thread, as this runs on the worker. A throwaway
                        // TopMost form owns the question so it appears in front.
                        var answer = (DialogResult)Invoke(new Func<DialogResult>(() => MessageBox.Show(new Form() { TopMost = true }, "Do you have collar and toe information in different rows?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question)));
                        if (answer == DialogResult.Yes)
                        {
                            // Rows after the header are paired (1 with 2, 3 with 4, ...), taking
                            // columns 2 to 4 of each as collar XYZ and toe XYZ; with five data
                            // rows the fifth has no partner and is dropped.
                            List<List<string>> collarAndToeRows = new List<List<string>>();
                            for (int i = 1; i < textFileData.result.Length; i += 2)
                            {
                                if (i + 1 < textFileData.result.Length)
                                {
                                    collarAndToeRows.Add(new List<string>()
                                    {
                                        textFileData.result[i][2],
                                        textFileData.result[i][3],
                                        textFileData.result[i][4],
                                        textFileData.result[i + 1][2],
                                        textFileData.result[i + 1][3],
                                        textFileData.result[i + 1][4]
                                    });
                                }
                            }
                            DtSet = collarAndToeRows.ToArray();
                            this.isLayca = true;
                        }
                    }
                }
                // Otherwise the file's rows, header included, become DtSet.
                if (!this.isLayca)
                {
                    DtSet = textFileData.result;
                }
                // The notice is posted to Main asynchronously, since this runs on the worker.
                if (textFileData.moreThanOneMillionPoints)
                {
                    this.Main.BeginInvoke(new Action(() => ToastNotification.Show(this.Main, "The file is too large to import, some points will no be imported...", null, 3000, eToastGlowColor.Blue)));
                }
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }
        #endregion

        #region Tools

        /// <summary>
        /// Clearing the text raises textBoxSeparator_TextChanged, which falls back to a tab; with
        /// the box unchecked it does not reload the file.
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
        /// Starts the import chain; the Import button stays disabled until a completion handler
        /// re-enables it or the form closes.
        /// </summary>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            try
            {
                this.importingCharge = false;
                this.stopByDistance = false;
                for (int i = 0; i < dataGridView.Columns.Count - 1; i++)
                {
                    for (int j = i + 1; j < dataGridView.Columns.Count; j++)
                    {
                        if (dataGridView[i, 0].ToString() == dataGridView[j, 0].ToString() && dataGridView[i, 0].ToString() != " ")
                        {
                            ToastNotification.Show(this.Main, "You can't to choose the same columns two or more times...", null, 3000, eToastGlowColor.Blue);
                            return;
                        }
                    }
                }
                this.cancelateImport = false;
                if (dataGridView.Rows.Count == 0)
                {
                    return;
                }
                this.progressBar.Visible = true;
                this.progressBar.Value = 0;
                this.buttonImport.Enabled = false;
                this.toastNotification = "";

                // The undo snapshot is taken before the first worker starts, so it precedes any
                // hole deletion or creation.
                this.Main.UndoRedoClass.save(); // undo redo
                this.appendFiles = false;

                this.ImportBackgroundWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }

        private void appendNewValue(int value)
        {
            if (!appendFiles)
            {
                return;
            }
            if (appendTimes == 1000)
            {
                var readTxt = File.ReadAllText(fileName);
                readTxt = readTxt + "\n" + DateTime.Now.ToString() + "   " + value + "\nLIMIT 1000";
                File.WriteAllText(fileName, readTxt);
            }
            appendTimes++;
            if (appendTimes > 1000)
            {
                return;
            }
            var replUpdate = File.ReadAllText(fileName);
            replUpdate = replUpdate + "\n" + DateTime.Now.ToString() + "   " + value;
            File.WriteAllText(fileName, replUpdate);
        }

        /// <summary>
        /// Picks and reads a file. Spreadsheets, OBJ, QPG and XML are read here on the UI thread
        /// into DtSet; DXF and Surpac files open their own dialogs, which receive this form, with
        /// DtSet starting empty; other files are read as text by CargarDataGridView, which is
        /// started in every case to rebuild the grid.
        /// </summary>
        private void buttonSelectFile_Click(object sender, EventArgs e)
        {
            try
            {
                // Tab is the default separator; a custom one applies only when the box is checked
                // and non-empty.
                this.seperatorChar = "\t";
                if (this.checkBoxUseSeparator.Checked && this.textBoxSeparator.Text != "")
                {
                    this.seperatorChar = this.textBoxSeparator.Text;
                }
                OpenFileDialog openfile = new OpenFileDialog();
                openfile.FilterIndex = 0;
                DialogResult dr = openfile.ShowDialog(this);
                if (dr == DialogResult.OK)
                {
                    this.addresUsed = openfile.FileName;
                    // A file in use is rejected before the form is disabled.
                    if (FileOperations.FileInUse(openfile.FileName))
                    {
                        ToastNotification.Show(this, "The file is being used...", null, 5000, eToastGlowColor.Blue);
                        return;
                    }
                    this.progressBar.Visible = true;
                    this.progressBar.Value = 50;
                    this.Enabled = false;
                    this.address = openfile.FileName;

                    FileOperations fo = new FileOperations();
                    // Cleared for every file so IRedes data from an earlier XML does not attach to
                    // new holes.
                    ListGarvobexHoleData = new List<MWD_api.Model.Hole>();
                    switch (Path.GetExtension(address).ToLower())
                    {
                        case ".xlsx":
                        case ".xlsm":
                            this.Main.getProgressBarItem().Value = 50;
                            var result2 = fo.readXLSXfile(address);
                            DtSet = new List<string>[0];
                            DtSet = result2;
                            this.Main.getProgressBarItem().Value = 0;
                            break;
                        case ".obj":
                            this.Main.getProgressBarItem().Value = 50;
                            var objData = FileOperations.readOBJ(openfile.FileName);
                            // Only OBJ entries with exactly three values are kept, each becoming
                            // an X, Y, Z row.
                            objData.pointsOBJ = objData.pointsOBJ.Where(x => x.Count == 3).ToList();
                            DtSet = objData.pointsOBJ.Select(x => new List<string>() { x[0].ToString(), x[1].ToString(), x[2].ToString() }).ToArray();
                            this.Main.getProgressBarItem().Value = 0;
                            break;
                        case ".dxf":
                            DtSet = new List<string>[0];
                            ReadDXF DXF = new ReadDXF(this.addresUsed, this.Main, this, null);
                            DXF.ShowDialog(this);
                            break;
                        case ".str":
                            DtSet = new List<string>[0];
                            surpacImport surpacImport = new surpacImport(this.Main, this, this.addresUsed);
                            surpacImport.ShowDialog(this);
                            break;
                        case ".qpg":
                            var qpgData = new FileOperations();
                            var resultQPG = qpgData.readQPGfile(address);
                            DtSet = new List<string>[0];
                            DtSet = resultQPG;
                            break;
                        case ".xml":
                            iredesPlanOrQuality = PlanOrQual.None;
                            // The XML is first tried as IRedes; a plan or quality root gives one
                            // row per hole, anything else falls back to the generic XML reader.
                            var resultIRedesData = AReadData.ReadDataFromFile(address);
                            if (resultIRedesData.Item1)
                            {
                                IRoot irootData = null;
                                if (resultIRedesData.Item3.GetType() == typeof(RootPlan))
                                    irootData = ((RootPlan)resultIRedesData.Item3);
                                else if (resultIRedesData.Item3.GetType() == typeof(RootQual))
                                    irootData = ((RootQual)resultIRedesData.Item3);
                                if (irootData != null)//IRedes
                                {
                                    iredesPlanOrQuality = irootData.GetPlanOrQual();
                                    List<List<string>> newMatrix = new List<List<string>>();
                                    List<Hole> iredesHoles = irootData.GetIdrp().GetAllHoles();
                                    for (int i = 0; i < iredesHoles.Count; i++)
                                    {
                                        var hole = iredesHoles[i];
                                        myVector3D startPoint = new myVector3D(NumberComaDotChoose.DotComaSelection(hole.StartPoint.IRPointX), NumberComaDotChoose.DotComaSelection(hole.StartPoint.IRPointY), NumberComaDotChoose.DotComaSelection(hole.StartPoint.IRPointZ));
                                        myVector3D endPoint = new myVector3D(NumberComaDotChoose.DotComaSelection(hole.EndPoint.IRPointX), NumberComaDotChoose.DotComaSelection(hole.EndPoint.IRPointY), NumberComaDotChoose.DotComaSelection(hole.EndPoint.IRPointZ));
                                        var direction = endPoint - startPoint;
                                        double length = direction.Length;
                                        double angle = 0, azimuth = 0;
                                        if (length > 0)
                                        {
                                            angle = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.angleBetweenVectors(new Microsoft.Xna.Framework.Vector3(0, 0, -1), new Microsoft.Xna.Framework.Vector3((float)direction.X, (float)direction.Y, (float)direction.Z));
                                            if (Math.Abs(direction.X) > 0.001 || Math.Abs(direction.Y) > 0.001)
                                            {
                                                azimuth = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getAzimuthFromVector(new Microsoft.Xna.Framework.Vector3((float)direction.X, (float)direction.Y, (float)direction.Z));
                                            }
                                        }

                                        angle = Math.Round(angle, 3);
                                        azimuth = Math.Round(azimuth, 3);

                                        // Rows are id, collar XYZ and toe XYZ, rounded to 3
                                        // decimals, to match the fixed XML mapping.
                                        // ListGarvobexHoleData grows in the same order so the
                                        // indices line up.
                                        newMatrix.Add(new List<string>() { hole.HoleId, Math.Round(startPoint.X, 3).ToString(), Math.Round(startPoint.Y, 3).ToString(), Math.Round(startPoint.Z, 3).ToString(), Math.Round(endPoint.X, 3).ToString(), Math.Round(endPoint.Y, 3).ToString(), Math.Round(endPoint.Z, 3).ToString() });
                                        this.ListGarvobexHoleData.Add(hole);
                                    }
                                    result2 = newMatrix.ToArray();
                                }
                                else
                                {
                                    result2 = fo.readXML(address);
                                }
                            }
                            else
                            {
                                result2 = fo.readXML(address);
                            }
                            DtSet = new List<string>[0];
                            DtSet = result2;
                            break;
                    }
                    this.CargarDataGridView.RunWorkerAsync();
                }


            }
            catch (Exception ex)
            {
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
        /// Restores the collar unit (creating the setting with 0 on first use), opens the file
        /// dialog at once, then restores the diameter unit from the DiameterChoose setting;
        /// buttonCut is shown only for one company value of the logged-in user.
        /// </summary>
        private void ImportBoreholes_Load(object sender, EventArgs e)
        {

            var configu = DatabaseExtraction.getAllConfigurations();
            if (configu.Any(x => x.configName == "importBoreholeCollardUnit"))
            {
                this.comboBoxCollarUnit.SelectedIndex = configu.First(x => x.configName == "importBoreholeCollardUnit").intValue;
            }
            else
            {
                DatabaseUpdate.updateConfiguration("importBoreholeCollardUnit", 0, "", 0);
                this.comboBoxCollarUnit.SelectedIndex = 0;
            }
            // PerformClick runs buttonSelectFile_Click immediately, so the form starts by asking
            // for a file.
            this.buttonSelectFile.PerformClick();
            int chooseIndex = DatabaseExtraction.getAllConfigurations().First(x => x.configName == "DiameterChoose").intValue;
            // Assigning Text selects the matching item; the resulting SelectedIndexChanged stores
            // the index for the parse, as startInitializating is already false.
            this.comboBoxDiameterUnit.Text = comboBoxDiameterUnit.Items[chooseIndex].ToString();
            if (this.Main.getUsuario().Company.ToLower() == "telsaren")
            {
                this.buttonCut.Visible = true;
            }
        }

        /// <summary>
        /// Ignored during construction; otherwise the index drives the diameter conversion in the
        /// parse and is passed to DatabaseUpdate.tryUpdateDiameterImportUnity.
        /// </summary>
        private void comboBoxDiameterUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (startInitializating)
            {
                return;
            }
            this.comboBoxDiameterUnitSelectedIndex = this.comboBoxDiameterUnit.SelectedIndex;
            WinFormsGraphicsDevice.Class.Database.DatabaseUpdate.tryUpdateDiameterImportUnity(comboBoxDiameterUnit.SelectedIndex);
        }

        /// <summary>
        /// Each edit re-reads the last chosen file while a custom separator is in use: spreadsheets
        /// are re-read here, text files by CargarDataGridView_DoWork with the new first character,
        /// and other formats keep the current DtSet while the grid is rebuilt.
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
                if (this.addresUsed != "" && this.checkBoxUseSeparator.Checked)
                {
                    if (FileOperations.FileInUse(this.addresUsed))
                    {
                        ToastNotification.Show(this, "The file is being used...", null, 5000, eToastGlowColor.Blue);
                        return;
                    }
                    this.progressBar.Visible = true;
                    this.progressBar.Value = 50;
                    this.Enabled = false;
                    this.address = this.addresUsed;
                    switch (Path.GetExtension(this.address).ToLower())
                    {
                        case ".xlsx":
                        case ".xlsm":
                            this.Main.getProgressBarItem().Value = 50;
                            var excelFileReader = new FileOperations();
                            var result2 = excelFileReader.readXLSXfile(address);
                            DtSet = new List<string>[0];
                            DtSet = result2;
                            this.Main.getProgressBarItem().Value = 0;
                            break;
                    }
                    this.CargarDataGridView.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
                this.progressBar.Visible = false;
                this.progressBar.Value = 0;
                this.Enabled = true;
            }
        }

        private void checkBoxHeadersName_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Removes the selected data rows from DtSet; the mapping row 0 is never removed and grid
        /// row k maps to DtSet[k - 1], so selecting grid rows 0, 2 and 3 removes DtSet[1] and
        /// DtSet[2]. The grid is not rebuilt here.
        /// </summary>
        private void dataGridView_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            try
            {
                if (e.KeyValue == 46)//delete
                {
                    List<int> rows = new List<int>();
                    List<List<string>> newMatrix = new List<List<string>>();
                    for (int i = 0; i < dataGridView.SelectedRows.Count; i++)
                    {
                        rows.Add(dataGridView.SelectedRows[i].Index);
                    }
                    rows = rows.OrderBy(x => x).ToList();
                    if (rows.Any(x => x == 0))
                    {
                        rows = rows.Where(x => x != 0).ToList();
                    }
                    if (rows.Count > 0)
                    {
                        rows = rows.Select(x => x - 1).ToList();
                    }
                    for (int i = 0; i < DtSet.Length; i++)
                    {
                        if (rows.Count > 0)
                        {
                            if (rows.Any(x => x == i))
                            {
                                rows.Remove(0);
                            }
                            else
                            {
                                newMatrix.Add(DtSet[i]);
                            }

                        }
                        else
                        {
                            newMatrix.Add(DtSet[i]);
                        }
                    }
                    DtSet = newMatrix.ToArray();
                }

            }
            catch
            {
            }

        }

        private void buttonMetricAndImperial_Click(object sender, EventArgs e)
        {
            unityTable unity = new unityTable();
            unity.ShowDialog();
            unity.TopMost = true;
        }

        /// <summary>
        /// Sends the mapped X, Y and optional Z of each row through the TransformCoordinates
        /// dialog, writes the results back into DtSet and rebuilds the grid, restoring each
        /// column's mapping by name. Rows whose coordinates do not parse are removed from DtSet
        /// first.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            //Coordenada X  Coordenada Y Coordenada Z
            try
            {
                if (this.dataGridView.Rows.Count == 0)
                {
                    return;
                }
                int a = -1;
                int b = -1;
                int c = -1;
                List<string> names = new List<string>();
                for (int i = 0; i < this.dataGridView.Columns.Count; i++)
                {
                    names.Add(this.dataGridView[i, 0].Value == null ? " " : this.dataGridView[i, 0].Value.ToString());
                }
                for (int i = 0; i < this.dataGridView.Columns.Count; i++)
                {
                    names.Add(this.dataGridView[i, 0].Value == null ? " " : this.dataGridView[i, 0].Value.ToString());
                    try
                    {
                        if (this.dataGridView[i, 0].Value.ToString() == "X")
                        {
                            a = i;
                        }
                        if (this.dataGridView[i, 0].Value.ToString() == "Y")
                        {
                            b = i;
                        }
                        if (this.dataGridView[i, 0].Value.ToString() == "Z")
                        {
                            c = i;
                        }
                        for (int j = i + 1; j < this.dataGridView.Columns.Count; j++)
                        {
                            try
                            {
                                if (this.dataGridView[i, 0].Value.ToString() == this.dataGridView[j, 0].Value.ToString() && this.dataGridView[i, 0].Value.ToString() != " " && this.dataGridView[i, 0].Value.ToString() != "")
                                {
                                    if (this.dataGridView[i, 0].Value.ToString() != "X" || this.dataGridView[i, 0].Value.ToString() != "Y" || this.dataGridView[i, 0].Value.ToString() != "Z")
                                    {
                                        ToastNotification.Show(this, "You can't to choose the same columns, 'X', 'Y' or 'Z' two or more times...", null, 3000, eToastGlowColor.Blue);
                                        return;
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                // X and Y must be mapped.
                if (a < 0 || b < 0)
                {
                    ToastNotification.Show(this, "You must to choose 'X' and 'Y'...", null, 3000, eToastGlowColor.Blue);
                    return;
                }

                List<List<double>> points = new List<List<double>>();
                List<int> erroses = new List<int>();
                // Grid row i is DtSet[i - 1]; only rows present in the grid are checked and can be
                // removed.
                for (int i = 1; i < this.dataGridView.Rows.Count; i++)
                {
                    if (NumberComaDotChoose.tryParse(dataGridView[a, i].Value.ToString()) && NumberComaDotChoose.tryParse(dataGridView[b, i].Value.ToString()))
                    {
                        if (c >= 0)
                        {
                            if (!NumberComaDotChoose.tryParse(dataGridView[c, i].Value.ToString()))
                            {
                                erroses.Add(i - 1);
                            }
                        }
                    }
                    else
                    {
                        erroses.Add(i - 1);
                    }
                }
                List<List<string>> newDtSet = this.DtSet.ToList();
                // Removal runs from the highest index down so the recorded indices stay valid.
                for (int i = erroses.Count - 1; i >= 0; i--)
                {
                    newDtSet.RemoveAt(erroses[i]);
                }
                this.DtSet = newDtSet.ToArray();

                for (int i = 0; i < this.DtSet.Length; i++)
                {
                    if (c < 0)
                    {
                        points.Add(new List<double>() { NumberComaDotChoose.DotComaSelection(this.DtSet[i][a]), NumberComaDotChoose.DotComaSelection(this.DtSet[i][b]), 0 });
                    }
                    else
                    {
                        points.Add(new List<double>() { NumberComaDotChoose.DotComaSelection(this.DtSet[i][a]), NumberComaDotChoose.DotComaSelection(this.DtSet[i][b]), NumberComaDotChoose.DotComaSelection(this.DtSet[i][c]) });
                    }
                }

                // The dialog gets the raw coordinates and leaves its result in
                // Main.PointsChangeCoordinatesSystem; an empty result means nothing changes, and a
                // NaN or infinite first X means the transform failed.
                this.Main.TransformCoordinates = new TransformCoordinates(this.Main, points);
                this.Main.TransformCoordinates.TopMost = true;
                this.Main.TransformCoordinates.ShowDialog(this.Main);

                points = this.Main.PointsChangeCoordinatesSystem;
                if (points.Count == 0)
                {
                    return;
                }
                if (double.IsNaN(points[0][0]) || double.IsInfinity(points[0][0]))
                {
                    System.Windows.Forms.MessageBox.Show("Was not possible change the system.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }
                // Results are written as text rounded to two decimals, e.g. 1234.567 becomes
                // 1234.57.
                for (int i = 0; i < points.Count; i++)
                {
                    this.DtSet[i][a] = String.Format("{0:0.00}", points[i][0]);
                    this.DtSet[i][b] = String.Format("{0:0.00}", points[i][1]);
                    if (c >= 0)
                    {
                        this.DtSet[i][c] = String.Format("{0:0.00}", points[i][2]);
                    }
                }

                try
                {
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
                    this.dataGridView.Columns.Clear();
                    this.dataGridView.Rows.Clear();
                    dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;
                    for (int i = 0; i < DtSet[0].Count; i++)
                    {
                        this.dataGridView.Columns.Add("Col" + i, "Column" + i);
                    }
                    this.dataGridView.Rows.Add(1);


                    var configurations = DatabaseExtraction.getAllConfigurations();
                    List<string> columnsNamePosition = new List<string>();
                    if (configurations.Any(x => x.configName == "importBoreholesColumnes"))
                    {
                        try
                        {
                            columnsNamePosition = (configurations.First(x => x.configName == "importBoreholesColumnes").stringValue).Split('-').ToList();
                        }
                        catch
                        {
                        }
                    }
                    // Each column gets back the item whose text matches its previous choice.
                    for (int i = 0; i < dataGridView.Columns.Count; i++)
                    {
                        DataGridViewComboBoxCell cb = new DataGridViewComboBoxCell();
                        cb.Items.Add(" ");
                        cb.Items.Add("X");
                        cb.Items.Add("Y");
                        cb.Items.Add("Z");
                        cb.Items.Add("X_TOE");
                        cb.Items.Add("Y_TOE");
                        cb.Items.Add("Z_TOE");
                        cb.Items.Add("ANGLE");
                        cb.Items.Add("AZIMUTH");
                        cb.Items.Add("LENGTH");
                        cb.Items.Add("DIAMETER");
                        cb.Items.Add("NUMBER");
                        cb.Items.Add("ROW NUMBER");
                        cb.Items.Add("LABEL");
                        cb.Items.Add("STEMMING");
                        cb.Items.Add("SUBDRILLING");
                        cb.Items.Add("WATER_COLUMN");
                        cb.Items.Add("GLOBAL_ID");
                        cb.Items.Add("DET_TIME");
                        cb.Items.Add("CHARGE");
                        cb.Items.Add("CHARGE_DESCRIPTION");
                        for (int j = 0; j < cb.Items.Count; j++)
                        {
                            if (names[i] == cb.Items[j].ToString())
                            {
                                cb.Value = cb.Items[j];
                                break;
                            }
                        }
                        this.dataGridView[i, 0] = cb;
                    }
                    // Unlike the initial load, every DtSet row is shown here.
                    for (int i = 0; i < DtSet.Length; i++)
                    {
                        this.dataGridView.Rows.Add(1);
                        for (int j = 0; j < DtSet[0].Count; j++)
                        {
                            this.dataGridView.Rows[this.dataGridView.Rows.Count - 1].Cells[j].Value = DtSet[i][j].ToString();
                        }
                    }
                    this.dataGridView.Rows[0].ReadOnly = false;
                    this.progressBar.Value = 0;
                    this.progressBar.Visible = false;
                    this.Enabled = true;
                    foreach (DataGridViewColumn column in this.dataGridView.Columns)
                    {
                        column.SortMode = DataGridViewColumnSortMode.NotSortable;
                    }
                    for (int i = 1; i < this.dataGridView.Rows.Count; i++)
                    {
                        this.dataGridView.Rows[i].ReadOnly = true;
                    }
                }
                catch (Exception ex)
                {
                    this.dataGridView.Columns.Clear();
                    this.dataGridView.Rows.Clear();
                    this.progressBar.Visible = false;
                    this.Enabled = true;
                    ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);

                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Removes leading characters from one mapped column. CutInformationImport receives this
        /// form and the mapped names and writes cutCancelate, cutColumn and cutDecimalPlaces;
        /// Substring drops the first cutDecimalPlaces characters, so 3 turns "123456.7" into
        /// "456.7", and values not longer than that are left alone.
        /// </summary>
        private void buttonCut_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.dataGridView.Rows.Count <= 0)
                {
                    return;
                }

                List<string> fileColumns = new List<string>();
                for (int i = 0; i < dataGridView.Columns.Count; i++)
                {
                    if (this.dataGridView[i, 0].Value != null)
                    {
                        if (!new List<string>() { "", " ", "-" }.Contains(this.dataGridView[i, 0].Value.ToString()))
                        {
                            fileColumns.Add(this.dataGridView[i, 0].Value.ToString());
                        }
                    }
                }
                if (fileColumns.Count == 0)
                {
                    return;
                }
                var cut = new CutInformationImport(this, fileColumns) { TopMost = true };
                cut.ShowDialog(this.Main);
                if (this.cutCancelate)
                {
                    return;
                }

                int colIndex = -1;
                for (int i = 0; i < dataGridView.Columns.Count; i++)
                {
                    if (this.dataGridView[i, 0].Value != null && this.dataGridView[i, 0].Value.ToString() == this.cutColumn)
                    {
                        colIndex = i;
                        break;
                    }
                }
                if (colIndex == -1)
                {
                    return;
                }
                for (int i = 1; i < this.dataGridView.Rows.Count; i++)
                {
                    if (this.dataGridView[colIndex, i].Value != null && this.dataGridView[colIndex, i].Value.ToString().Length > this.cutDecimalPlaces)
                    {
                        this.dataGridView[colIndex, i].Value = this.dataGridView[colIndex, i].Value.ToString().Substring(this.cutDecimalPlaces);
                        this.DtSet[i - 1][colIndex] = this.dataGridView[colIndex, i].Value.ToString();
                    }
                }
                // Starts at the first DtSet row without a grid row: the grid holds the mapping row
                // plus one row per shown entry, so its count minus one is that index.
                for (int i = this.dataGridView.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow) - 1; i < this.DtSet.Length; i++)
                {
                    if (this.DtSet[i][colIndex] != null && this.DtSet[i][colIndex].Length > this.cutDecimalPlaces)
                    {
                        this.DtSet[i][colIndex] = this.DtSet[i][colIndex].Substring(this.cutDecimalPlaces);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Index 1 makes the parse divide collar and toe coordinates by 3.28084; the choice is
        /// saved under importBoreholeCollardUnit and restored on load.
        /// </summary>
        private void comboBoxCollarUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.selectedComboboxIndex = this.comboBoxCollarUnit.SelectedIndex;
                DatabaseUpdate.updateConfiguration("importBoreholeCollardUnit", this.comboBoxCollarUnit.SelectedIndex, "", 0);
            }
            catch
            {
            }
        }

        #endregion
    }
}
