/*
 * Loads a point file, or a point cloud handed to the constructor, into DtSet as rows of strings.
 * It shows the first 30 rows in a grid whose top row of combo cells lets the user mark the X, Y
 * and Z columns, then imports those columns as terrain points. The import runs in
 * ImportBackgroundWorker: DoWork parses the marked columns into double points in 500000-point
 * chunks, can drop outliers and convert units, downsamples, subtracts an origin and leaves the
 * result in MyPoints and initialValues. RunWorkerCompleted then passes these to Main's
 * triangulation operations as a new terrain, an added layer or a merge with the current one, and
 * closes the form. The two handlers communicate only through fields, and a non-empty
 * toastNotification tells the completion handler to stop. Before import, two other buttons can
 * rewrite DtSet in place: one sends the chosen coordinates through a transformation dialog, the
 * other trims leading characters from one column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Error_Class;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Triangulation;
using WinFormsGraphicsDevice.Controles.ImportAndExport;
using WinFormsGraphicsDevice.Properties;
using Microsoft.Xna.Framework;
using static Constants;

namespace WinFormsGraphicsDevice.Controles.Import
{
    public partial class ImportTerrainInformation : Form
    {
        /// <summary>
        /// Separator typed by the user, or a tab when none is given. The text readers only receive
        /// its first character, so "; " splits on ';' alone.
        /// </summary>
        private string seperatorChar = "";
        /// <summary>
        /// Path of the file picked last. The separator handler and the text reader in
        /// carregarDatagrid both read it again later.
        /// </summary>
        string address;
        /// <summary>
        /// Origin [x, y, z] that DoWork subtracts from every imported point. The completion handler
        /// passes it to the triangulation calls and subtracts it from the DXF lines.
        /// </summary>
        List<double> initialValues = new List<double>();
        /// <summary>
        /// Message the worker leaves for RunWorkerCompleted. A non-empty value makes the completion
        /// handler show it, clear it and stop without importing.
        /// </summary>
        private string toastNotification = "";
        /// <summary>
        /// Chooses the face-based triangulation path and skips outlier removal and downsampling.
        /// Each file pick resets it to false.
        /// </summary>
        public bool useTriangulation;
        BackgroundWorker CargarDataGridView;
        BackgroundWorker ImportBackgroundWorker;
        /// <summary>
        /// Parsed rows of the source, one List&lt;string&gt; of cells per row. The preview grid,
        /// the coordinate transform, the cut tool and the import worker all read and rewrite this
        /// same array.
        /// </summary>
        public List<string>[] DtSet;
        /// <summary>
        /// Output of ImportBackgroundWorker_DoWork: float points already shifted by initialValues
        /// and rounded to 3 decimals. RunWorkerCompleted reads it.
        /// </summary>
        List<Vector3> MyPoints;
        Main Main;
        /// <summary>
        /// Set by the text reader when the file exceeds its point limit. When true, the caution
        /// toast is shown after the grid is loaded.
        /// </summary>
        bool moreThan1Million;
        /// <summary>
        /// Lines collected for a DXF import. Each file pick replaces it with an empty list. On a
        /// non-layer import they are shifted by initialValues and given to Main.LinesFromDXF.
        /// </summary>
        public List<Line> linesToCreateDXF = new List<Line>();
        /// <summary>
        /// Starts true, so buttonCut_Click aborts unless the cut dialog sets it to false while it
        /// is open.
        /// </summary>
        public bool cutCancelate = true;
        /// <summary>
        /// Makes the import add a layer to the current terrain with its origin, instead of building
        /// a new terrain.
        /// </summary>
        bool isLayer;
        public string cutColumn = "";
        /// <summary>
        /// Non-null only after an .obj file is picked. Its face indexes go to StartTriangulation,
        /// and its presence skips the outlier prompt and the downsampling.
        /// </summary>
        readOBJFile readObj;
        public int cutDecimalPlaces;
        /// <summary>
        /// Index chosen in comboBoxCoordUnit. DoWork reads it, and index 1 divides every coordinate
        /// by 3.28084.
        /// </summary>
        int selectedComboboxIndex;
        /// <summary>
        /// Point with double coordinates. Values stay in double until the origin is subtracted, and
        /// only the small offsets are then converted to float Vector3.
        /// </summary>
        public struct MyVector3Terrain
        {
            public double X { get; set; }
            public double Y { get; set; }
            public double Z { get; set; }
        };
        /// <summary>
        /// Constructor for a new terrain import. Both workers are wired here, before the form is
        /// loaded.
        /// </summary>
        public ImportTerrainInformation(Main Main)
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
        /// Constructor for adding a layer. The add-to-existing option is hidden because layers
        /// always use the configured origin.
        /// </summary>
        public ImportTerrainInformation(Main Main, bool isLayer)
        {
            this.Main = Main;
            this.isLayer = true;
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

            checkBoxAddExtra.Visible = false;

        }
        /// <summary>
        /// Builds DtSet straight from an in-memory cloud and fills the grid at once.
        /// avoidSelectClick stops Load from opening the file dialog and lowers the minimum point
        /// count to 3.
        /// </summary>
        public ImportTerrainInformation(Main Main, List<Vector3> pointsCloud)
        {
            this.Main = Main;
            this.isLayer = true;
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

            checkBoxAddExtra.Visible = false;
            avoidSelectClick = true;


            // Each point becomes three strings with 3 decimals. For example, X = 12.34567 is
            // stored as "12.346", and the import parses these strings back.
            DtSet = new List<string>[pointsCloud.Count()];
            for(int a = 0; a < pointsCloud.Count(); a++)
            {
                DtSet[a] = new List<string>
                {
                    String.Format("{0:0.000}", pointsCloud[a].X),
                    String.Format("{0:0.000}", pointsCloud[a].Y),
                    String.Format("{0:0.000}", pointsCloud[a].Z)
                };
            }
            carregarDatagridFromLayerCloud();
        }
        /// <summary>
        /// Fills the preview grid from an existing DtSet without reading any file. The steps match
        /// the grid-building part of carregarDatagrid.
        /// </summary>
        private void carregarDatagridFromLayerCloud()
        {
            try
            {
                Main.getProgressBarItem().Value = 50;
                List<string>[] dt = new List<string>[0];

               
                // An empty DtSet or an empty first row clears the grid and re-enables the form
                // instead of building columns.
                if (DtSet.Length == 0)
                {
                    dataGridView.Columns.Clear();
                    dataGridView.Rows.Clear();
                    progressBar.Visible = false;
                    this.Enabled = true;
                    Main.getProgressBarItem().Value = 0;
                    return;
                }
                if (DtSet[0].Count == 0)
                {
                    dataGridView.Columns.Clear();
                    dataGridView.Rows.Clear();
                    progressBar.Visible = false;
                    this.Enabled = true;
                    Main.getProgressBarItem().Value = 0;
                    return;
                }
                dataGridView.Columns.Clear();
                dataGridView.Rows.Clear();
                dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;
                // One grid column per cell in the first row. Later rows are assumed to have at
                // least that many cells.
                for (int a = 0; a < DtSet[0].Count; a++)
                {
                    dataGridView.Columns.Add("Col" + a.ToString(), "Column" + a.ToString());
                }
                // Row 0 is the header row of combo cells that assign X, Y or Z. Data rows start at
                // grid row 1.
                dataGridView.Rows.Add(1);

                int removeTitle = 0;
                dataGridView.RowHeadersVisible = false;
                for (int a = 0; a < dataGridView.Columns.Count; a++)
                {
                    DataGridViewComboBoxCell txt = new DataGridViewComboBoxCell();
                    txt.Items.Add(" ");
                    txt.Items.Add("X");
                    txt.Items.Add("Y");
                    txt.Items.Add("Z");
                    // Each column starts unassigned (" "), so the user has to pick X, Y and Z
                    // before importing.
                    txt.Value = txt.Items[0];
                    dataGridView[a, 0] = txt;
                    // removeTitle is 0, so the headers stay "ColumnN" and the first DtSet row is
                    // shown as data.
                    if (removeTitle == 1) { dataGridView.Columns[a].HeaderText = DtSet[0][a].ToString(); };

                }
                // The preview holds at most 30 data rows. For example, 100 rows give 31 grid rows
                // (header plus 30), and 12 rows give 13.
                if (DtSet.Length > 30) { dataGridView.Rows.Add(30); } else { dataGridView.Rows.Add(DtSet.Length - removeTitle); }

                for (int a = 0; a < DtSet.Length; a++)
                {
                    for (int b = 0; b < DtSet[0].Count; b++)
                    {
                        // Grid row a + 1 shows DtSet row a, because grid row 0 holds the combo
                        // cells.
                        dataGridView.Rows[a + 1].Cells[b].Value = DtSet[a + removeTitle][b].ToString();
                    }
                    if (a == 29)
                    {
                        break;
                    }
                }
                // Row 0 stays editable so the X/Y/Z choices can be changed. Sorting is turned off
                // below so the rows keep their order against DtSet.
                dataGridView.Rows[0].ReadOnly = false;
                progressBar.Value = 0;
                progressBar.Visible = false;
                this.Enabled = true;

                foreach (DataGridViewColumn col in dataGridView.Columns)
                {
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                Main.getProgressBarItem().Value = 0;
            }
            catch (Exception ex)
            {

                Main.getProgressBarItem().Value = 0;
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }
        /// <summary>
        /// Resets Main's progress bar and ignores any failure.
        /// </summary>
        public void zeroToProgress()
        {
            try
            {
                this.Main.getProgressBarItem().Value = 0;
            }
            catch { }
        }

        private void ImportBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // Runs on the UI thread for each ReportProgress call made by DoWork.
                progressBar.Value = e.ProgressPercentage;
            }
            catch (Exception ex) { ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex); }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork returns, and uses the fields DoWork filled. It shows
        /// a pending toast, or it triangulates MyPoints as a new terrain, a layer or an OBJ mesh,
        /// then closes the form.
        /// </summary>
        private void ImportBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                progressBar.Visible = false;
                progressBar.Value = 0;
                this.Enabled = true;
                buttonImport.Enabled = true;

                // DoWork stopped early (missing columns, too few points, points too far away). The
                // message is shown once and the form stays open.
                if (toastNotification != "")
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this.Main, toastNotification, null, 3000, DevComponents.DotNetBar.eToastGlowColor.Red);
                    toastNotification = "";
                    return;
                }


                if (MyPoints.Count == 0) { return; }
                progressBar.Value = 0;
                // For a terrain import, Main's TriangulationOperations is created when missing. It
                // is also replaced by a new instance unless its main worker is busy, and in that
                // case startMainBackGroundWorker is called on it.
                if (!isLayer)
                {
                    if (this.Main.getTriangulationOperations() == null) { this.Main.setTriangulationOperations(new TriangulationOperations(this.Main)); }
                    if (this.Main.getTriangulationOperations().getMainBacGroundWorker().IsBusy)
                    {
                        this.Main.getTriangulationOperations().startMainBackGroundWorker();
                    }
                    else
                    {
                        this.Main.setTriangulationOperations(new TriangulationOperations(this.Main));
                    }
                }
                if (linesToCreateDXF.Count > 0 && !isLayer)
                {
                    for (int a = 0; a < linesToCreateDXF.Count; a++)
                    {
                        // Rebuilds each endpoint at its old position minus the origin, so the
                        // lines share the coordinate frame of MyPoints. For example, X 452301.5
                        // with origin X 452000 gives 301.5.
                        linesToCreateDXF[a].p1 = new DrawPoint(new Vector3(linesToCreateDXF[a].p1.sphere.Position.X - (float)initialValues[0], linesToCreateDXF[a].p1.sphere.Position.Y - (float)initialValues[1], linesToCreateDXF[a].p1.sphere.Position.Z - (float)initialValues[2]), 0.3f, Main.getXNA(), new Microsoft.Xna.Framework.Color(178, 58, 0));
                        linesToCreateDXF[a].p2 = new DrawPoint(new Vector3(linesToCreateDXF[a].p2.sphere.Position.X - (float)initialValues[0], linesToCreateDXF[a].p2.sphere.Position.Y - (float)initialValues[1], linesToCreateDXF[a].p2.sphere.Position.Z - (float)initialValues[2]), 0.3f, Main.getXNA(), new Microsoft.Xna.Framework.Color(178, 58, 0));
                        linesToCreateDXF[a].update();
                    }
                    Main.LinesFromDXF = linesToCreateDXF;
                }
                List<List<int>> indexOfGaps = new List<List<int>>();
                indexOfGaps.Add(new List<int>());
                bool loaded = false;
                // The triangulated path lists point indexes 0 to 499999 in one group. At 500000
                // points or more it shows a message and returns without triangulating or closing
                // the form.
                if (useTriangulation)
                {
                    for (int a = 0; a < MyPoints.Count; a++)
                    {
                        if (a < 500000)
                        {
                            indexOfGaps.Last().Add(a);
                            
                        }
                        else
                        {
                            if (!loaded)
                            {
                                loaded = true;
                                MessageBox.Show("The file is too big and part of the data can't be loaded.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                progressBar.Visible = false;
                                progressBar.Value = 0;
                                buttonImport.Enabled = true;
                                return;
                            }
                        }

                    }
                }
                // The branches below are checked in order: OBJ data first, then layer, then plain
                // terrain. useTriangulation picks the face-based or the point-only call.
                if (readObj != null)
                {
                    this.Main.getTriangulationOperations().StartTriangulation(MyPoints, readObj.index, initialValues);
                }
                else if (isLayer)
                {
                    if (useTriangulation)
                    {
                        this.Main.getTriangulationOperations().AddLayer(MyPoints, true);
                    }
                    else
                    {
                        this.Main.getTriangulationOperations().AddLayer(MyPoints, false);
                    }
                }
                else
                {
                    if(useTriangulation)
                    {
                        this.Main.getTriangulationOperations().StartTriangulationFromFaceDXF(MyPoints, initialValues, true, true, true, indexOfGaps);
                    }
                    else
                    {
                        this.Main.getTriangulationOperations().StartTriangulation(MyPoints, initialValues, true, true, true);
                    }
                    
                }
                // A new terrain that is not merged clears the map image and title kept on Main.
                if (!checkBoxAddExtra.Checked && !isLayer)
                {

                    Main.MapImage = null;
                    Main.TitleFile = "";
                }
                // Closing happens only after a successful hand-off. Every early return leaves the
                // form open so the user can adjust the import.
                this.Close();
            }
            catch (Exception ex)
            {
                // Any failure re-enables the form so the user can retry.
                this.Enabled = true;
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Worker-thread step of the import. It reads the X/Y/Z choices from grid row 0, parses
        /// DtSet into chunked double points, filters, converts and shifts them, and stores MyPoints
        /// and initialValues. It reports problems only through toastNotification.
        /// </summary>
        private void ImportBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                int indexX = -1;
                int indexY = -1;
                int indexZ = -1;
                // A label chosen in several columns resolves to the last such column.
                // buttonImport_Click rejects duplicates before this runs.
                for (int a = 0; a < dataGridView.Columns.Count; a++)
                {
                    switch (dataGridView[a, 0].Value.ToString())
                    {
                        case "X":
                            indexX = a;
                            break;
                        case "Y":
                            indexY = a;
                            break;
                        case "Z":
                            indexZ = a;
                            break;
                    }
                }
                // All three axes are required here. A missing one leaves a toast message and no
                // points.
                if (indexX == -1 || indexY == -1 || indexZ == -1)
                {
                    toastNotification = "You must to choose X, Y and Z columns...";
                    return;
                }

                List<List<MyVector3Terrain>> points = new List<List<MyVector3Terrain>>();
                points.Add(new List<MyVector3Terrain>());
                List<MyVector3Terrain> points3d = new List<MyVector3Terrain>();
                int count = 0;
                double howMuchPointsAdded = 0;
                for (int a = 0; a < DtSet.Length; a++)
                {
                    // Progress is reported every 15 rows as a percentage. For example, row 300 of
                    // 1200 reports 25.
                    if (a % 15 == 0)
                    {
                        ImportBackgroundWorker.ReportProgress((int)((a / (double)DtSet.Length) * 100.0));
                    }
                    // Rows whose X, Y or Z does not parse are skipped silently, so header lines
                    // and text rows drop out.
                    if (NumberComaDotChoose.tryParse(DtSet[a][indexX]) && NumberComaDotChoose.tryParse(DtSet[a][indexY]) && NumberComaDotChoose.tryParse(DtSet[a][indexZ]))
                    {
                        points[count].Add(new MyVector3Terrain { X = NumberComaDotChoose.DotComaSelection(DtSet[a][indexX]), Y = NumberComaDotChoose.DotComaSelection(DtSet[a][indexY]), Z = NumberComaDotChoose.DotComaSelection(DtSet[a][indexZ]) });
                        // points3d keeps its own copy of every parsed point across all chunks. The
                        // outlier removal below acts on points only; the unit change is applied to
                        // points3d when it is published.
                        points3d.Add(points[count].Last());
                        howMuchPointsAdded += 1.0;
                        // Every 500000 accepted points start a new chunk. For example, 1,200,000
                        // points give chunks of 500000, 500000 and 200000.
                        if (howMuchPointsAdded == 500000)
                        {
                            howMuchPointsAdded = 0;
                            count += 1;
                            points.Add(new List<MyVector3Terrain>());
                        }
                    }

                }
                // The count check only looks at the first chunk, which holds all the points when
                // there are fewer than 500000.
                int minQtyOfPoints = 10;
                if (avoidSelectClick)
                {
                    minQtyOfPoints = 3;
                }
                if (points[0].Count < minQtyOfPoints)
                {
                    toastNotification = "Minimum of 10 points...";
                    return;
                }
                // Outlier removal is done only for a new, point-only terrain. Layers and
                // triangulated imports keep every point.
                if (!useTriangulation)
                {
                    if (!isLayer)
                    {
                        List<int> outliers = new List<int>();
                        List<float> distsOutliers = new List<float>();
                        // A regression plane is fitted to a random sample of up to 500 points.
                        // Then every point of the first chunk is measured against that plane.
                        List<MyVector3Terrain> points3DToCalculateOutliers = RandomSample.getSample(points.First(), 500);
                        Vector3 planeRegresion = Mathes.RegresionMMQ3D(points3DToCalculateOutliers.Select((x) => { return new Vector3((float)x.X, (float)x.Y, (float)x.Z); }).ToList());

                        distsOutliers = points.First().Select((x) => { return (Mathes.projectionPointInPlane(new Vector3((float)x.X, (float)x.Y, (float)x.Z), planeRegresion) - new Vector3((float)x.X, (float)x.Y, (float)x.Z)).Length(); }).ToList();
                        float planeDistancesAverage = distsOutliers.Average();
                        float planeDistancesStd = Mathes.StdDesv(distsOutliers);
                        for (int a = 0; a < distsOutliers.Count; a++)
                        {
                            // A point is flagged when its distance to the plane is more than
                            // 2.3263 standard deviations from the mean distance, on either side.
                            // For example, with mean 0.5 and std 0.2 the kept band is 0.035 to
                            // 0.965, so both a point 1.2 away and one 0.01 away are flagged.
                            if (distsOutliers[a] < planeDistancesAverage - (2.3263f * planeDistancesStd) ||
                                distsOutliers[a] > planeDistancesAverage + (2.3263f * planeDistancesStd))
                            {

                                outliers.Add(a);
                            }
                        }
                        if (outliers.Count > 0)
                        {
                            // OBJ imports skip the prompt, because removing vertices would shift
                            // the face indexes.
                            if (readObj == null)
                            {
                                // Asked on the window's thread: this runs in the import's worker.
                                if ((DialogResult)Invoke(new Func<DialogResult>(() => MessageBox.Show("O-PitSurface has detected " + outliers.Count.ToString() + " outliers.\nWould you like to eliminate those points?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))) == DialogResult.Yes)
                                {
                                    // Indexes are removed from the highest down, so each removal
                                    // leaves the lower indexes still to be removed in place.
                                    outliers = outliers.OrderBy((x) => { return x; }).ToList();
                                    for (int a = outliers.Count - 1; a >= 0; a--)
                                    {
                                        points.First().RemoveAt(outliers[a]);
                                    }
                                }
                            }
                        }
                    }
                   

                }
                // Unit conversion rewrites every chunk before the minimums are taken, so the
                // origin is in the converted units.
                if (selectedComboboxIndex != 0)
                {
                    if(selectedComboboxIndex == 1)
                    {
                        for (int a = 0; a < points.Count; a++)
                        {
                            for (int b = 0; b < points[a].Count; b++)
                            {
                                points[a][b] = new MyVector3Terrain { X = (points[a][b].X/3.28084), Y = (points[a][b].Y / 3.28084), Z = (points[a][b].Z / 3.28084) };
                            }
                        }
                    }
                }
                // The origin is the per-axis minimum over all chunks, so every shifted coordinate
                // is zero or positive.
                double minX = points.Min((x) => { return x.Min((p) => { return p.X; }); });
                double minY = points.Min((x) => { return x.Min((p) => { return p.Y; }); });
                double minZ = points.Min((x) => { return x.Min((p) => { return p.Z; }); });
                
                
                // Layers use the terrain's configured origin, so they line up with the terrain
                // already loaded.
                if (isLayer)
                {
                    minX = Main.getConfiguration().getInitialCoordinates()[0];
                    minY = Main.getConfiguration().getInitialCoordinates()[1];
                    minZ = Main.getConfiguration().getInitialCoordinates()[2];
                }
                initialValues.Clear();
                initialValues.Add(minX);
                initialValues.Add(minY);
                initialValues.Add(minZ);
                MyPoints = new List<Vector3>();

                int sum = points.Sum((x) => { return x.Count(); });
                if (!isLayer)
                {
                    points3d = points3d.Select((x) =>
                    {
                        double unitFactor = selectedComboboxIndex == 1 ? 3.28084 : 1.0;
                        return new MyVector3Terrain { X = x.X / unitFactor - minX, Y = x.Y / unitFactor - minY, Z = x.Z / unitFactor - minZ };
                    }).ToList();
                    this.Main.MyDoubleToCut = points3d;
                }
                // Downsampling only applies when the total exceeds the configured point limit.
                if (!useTriangulation)
                {
                    if (sum > this.Main.getConfiguration().TotalNumberOfPoints && readObj == null)
                    {
                        for (int a = 0; a < points.Count; a++)
                        {
                            // Each chunk keeps its proportional share of the point limit. Example:
                            // 2,000,000 points, a limit of 1,000,000 and a 500000-point chunk give
                            // Math.Round(0.25 × 1,000,000) = 250000 points from that chunk.
                            // Triangulated and OBJ imports (faces index the points) are never
                            // downsampled here.
                            int getThisQtyPoints = (int)Math.Round((points[a].Count / (double)sum) * this.Main.getConfiguration().TotalNumberOfPoints, 0);
                            points[a] = RandomSample.getSample(points[a], getThisQtyPoints);

                        }
                    }
                    
                }
                // Merge with the current terrain. New points are shifted by the configured origin
                // and the existing vertices are appended, so both sets share one frame.
                if (checkBoxAddExtra.Checked && !isLayer)
                {
                    initialValues = Main.getConfiguration().getInitialCoordinates();
                    // Existing vertex positions are stored relative to the configured origin.
                    // Adding it back gives absolute coordinates that can be compared with the new
                    // points.
                    Vector3 originalCenter = Mathes.getCenterOfPoints(Main.getTriangulation().getVertexs().Select((x) => { return new Vector3(x.getPosition().X + (float)Main.getConfiguration().getInitialCoordinates()[0], x.getPosition().Y + (float)Main.getConfiguration().getInitialCoordinates()[1], x.getPosition().Z + (float)Main.getConfiguration().getInitialCoordinates()[2]); }).ToList());
                    // The new center is the mean of the chunk centers, and each chunk counts
                    // equally whatever its size.
                    Vector3 newCenter = Mathes.getCenterOfPoints(points.Select((x) => { return Mathes.getCenterOfPoints(x.Select((p) => { return new Vector3((float)p.X, (float)p.Y, (float)p.Z); }).ToList()); }).ToList());
                    // Sets more than 5000 units apart are rejected with a toast instead of being
                    // merged.
                    if (Vector3.Distance(originalCenter, newCenter) > 5000)
                    {
                        toastNotification = "Very far from original one...";
                        return;
                    }

                    for (int a = 0; a < points.Count; a++)
                    {
                        MyPoints.AddRange(points[a].Select((x) =>
                        {
                            return new Vector3((float)Math.Round(x.X - Main.getConfiguration().getInitialCoordinates()[0], 3), (float)Math.Round(x.Y - Main.getConfiguration().getInitialCoordinates()[1], 3), (float)Math.Round(x.Z - Main.getConfiguration().getInitialCoordinates()[2], 3));
                        }).ToList());
                    }
                    // Existing vertices are added as they are, because they are already relative
                    // to the origin used above.
                    MyPoints.AddRange(this.Main.getTriangulation().getVertexs().Select((x) => { return x.getPosition(); }).ToList());


                }
                else
                {
                    if (isLayer)
                    {
                        initialValues = Main.getConfiguration().getInitialCoordinates();
                        Vector3 originalCenter = Mathes.getCenterOfPoints(Main.getTriangulation().getVertexs().Select((x) => { return new Vector3(x.getPosition().X + (float)Main.getConfiguration().getInitialCoordinates()[0], x.getPosition().Y + (float)Main.getConfiguration().getInitialCoordinates()[1], x.getPosition().Z + (float)Main.getConfiguration().getInitialCoordinates()[2]); }).ToList());
                        Vector3 newCenter = Mathes.getCenterOfPoints(points.Select((x) => { return Mathes.getCenterOfPoints(x.Select((p) => { return new Vector3((float)p.X, (float)p.Y, (float)p.Z); }).ToList()); }).ToList());
                        if (Vector3.Distance(originalCenter, newCenter) > 5000)
                        {
                            toastNotification = "Very far from the terrain...";
                            return;
                        }
                    }
                    for (int a = 0; a < points.Count; a++)
                    {
                        MyPoints.AddRange(points[a].Select((x) =>
                        {
                            // Shifted values are rounded to 3 decimals before the float cast. For
                            // example, 452301.12345 - 452000 gives 301.123.
                            return new Vector3((float)Math.Round(x.X - minX, 3), (float)Math.Round(x.Y - minY, 3), (float)Math.Round(x.Z - minZ, 3));
                        }).ToList());
                    }
                }
                

            }
            catch (Exception ex) { ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex); }
        }
        /// <summary>
        /// Same grid build as carregarDatagrid, with a caution toast first when the read was
        /// capped. A failure clears the grid and re-enables the form.
        /// </summary>
        private void CargarDataGridView_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (moreThan1Million)
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this, NotificationText.ImportFileCaution, null, 5000, DevComponents.DotNetBar.eToastGlowColor.Red);
                }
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
                dataGridView.Columns.Clear();
                dataGridView.Rows.Clear();
                dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;
                for (int a = 0; a < DtSet[0].Count; a++)
                {
                    dataGridView.Columns.Add("Col" + a.ToString(), "Column" + a.ToString());
                }
                dataGridView.Rows.Add(1);

                int removeTitle = 0;
                dataGridView.RowHeadersVisible = false;
                for (int a = 0; a < dataGridView.Columns.Count; a++)
                {
                    DataGridViewComboBoxCell txt = new DataGridViewComboBoxCell();
                    txt.Items.Add(" ");
                    txt.Items.Add("X");
                    txt.Items.Add("Y");
                    txt.Items.Add("Z");
                    txt.Value = txt.Items[0];
                    dataGridView[a, 0] = txt;
                    if (removeTitle == 1) { dataGridView.Columns[a].HeaderText = DtSet[0][a].ToString(); };

                }
                if (DtSet.Length > 30) { dataGridView.Rows.Add(30); } else { dataGridView.Rows.Add(DtSet.Length - removeTitle); }

                for (int a = 0; a < DtSet.Length; a++)
                {
                    for (int b = 0; b < DtSet[0].Count; b++)
                    {
                        dataGridView.Rows[a + 1].Cells[b].Value = DtSet[a + removeTitle][b].ToString();
                    }
                    if (a == 29)
                    {
                        break;
                    }
                }
                dataGridView.Rows[0].ReadOnly = false;
                progressBar.Value = 0;
                progressBar.Visible = false;
                this.Enabled = true;

                foreach (DataGridViewColumn col in dataGridView.Columns)
                {
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
            catch (Exception ex)
            {
                dataGridView.Columns.Clear();
                dataGridView.Rows.Clear();
                progressBar.Visible = false;
                this.Enabled = true;
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }
        /// <summary>
        /// Worker-thread read of a non-spreadsheet file with the first separator character. It
        /// replaces DtSet and sets moreThan1Million for the completion handler.
        /// </summary>
        private void CargarDataGridView_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                List<string>[] dt = new List<string>[0];
                if (Path.GetExtension(address).ToLower() != ".xlsx")
                {
                    FileOperations.resultListStringAndBoolLargeQtyPoints readResult = FileOperations.readTXTfile(address, seperatorChar[0],this.Main.getConfiguration().TotalNumberOfPoints);
                    dt = readResult.result;
                    DtSet = new List<string>[0];
                    DtSet = dt;
                    if (readResult.moreThanOneMillionPoints)
                    {
                        moreThan1Million = true;
                    }
                    else
                    {
                        moreThan1Million = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Picks a file and loads it into DtSet according to its extension, then builds the preview
        /// through carregarDatagrid. The form is disabled while this happens.
        /// </summary>
        private void buttonSelectFile_Click(object sender, EventArgs e)
        {
            try
            {
                // The separator is worked out again after the dialog closes, so it reflects the
                // check box and text at the time the file is read.
                seperatorChar = "\t";
                if (checkBoxUseSeparator.Checked && textBoxSeparator.Text != "")
                {
                    seperatorChar = textBoxSeparator.Text;
                }
                OpenFileDialog open = new OpenFileDialog();
                open.FilterIndex = 0;
                if (open.ShowDialog(this) == DialogResult.OK)
                {
                    seperatorChar = "\t";
                    if (checkBoxUseSeparator.Checked && textBoxSeparator.Text != "")
                    {
                        seperatorChar = textBoxSeparator.Text;
                    }
                    // A file open elsewhere is refused with a toast before anything is reset.
                    if (FileOperations.FileInUse(open.FileName))
                    {
                        DevComponents.DotNetBar.ToastNotification.Show(this, "The file is being used...", null, 5000, DevComponents.DotNetBar.eToastGlowColor.Red);
                        return;
                    }
                    progressBar.Visible = true;
                    progressBar.Value = 50;
                    // The form stays disabled until carregarDatagrid or the catch below turns it
                    // back on.
                    this.Enabled = false;
                    address = open.FileName;
                    List<string>[] dt = new List<string>[0];
                    // Results from the previous file are cleared so they do not leak into this
                    // import.
                    linesToCreateDXF = new List<Line>();
                    useTriangulation = false;
                    readObj = null;
                    switch (Path.GetExtension(address).ToLower())
                    {
                        case ".xlsx":
                            this.Main.getProgressBarItem().Value = 50;

                            FileOperations xlsx = new FileOperations();
                            dt = xlsx.readXLSXfile(address);
                            DtSet = new List<string>[0];
                            DtSet = dt;

                            this.Main.getProgressBarItem().Value = 0;
                            break;
                        // DXF and STR files are handled by their own modal dialogs, which receive
                        // this form. DtSet is emptied first, so only what those dialogs leave is
                        // previewed.
                        case ".dxf":
                            DtSet = new List<string>[0];
                            this.Main.getProgressBarItem().Value = 50;
                            ReadDXF writeDXF = new ReadDXF(open.FileName, Main, null, this);
                            writeDXF.ShowDialog(this);
                            break;
                        case ".str":
                            DtSet = new List<string>[0];
                            surpacImport writestr = new surpacImport(Main, this, null, open.FileName);
                            writestr.ShowDialog(this);
                            break;
                        case ".pts":
                            DtSet = new List<string>[0];
                            DtSet = FileOperations.readPTSfile(open.FileName, this.Main.getConfiguration().TotalNumberOfPoints).result.ToArray();
                            break;
                        case ".gt":
                            DtSet = new List<string>[0];
                            DtSet = FileOperations.readGTfile(open.FileName,' ', this.Main.getConfiguration().TotalNumberOfPoints).result.ToArray();
                            break;
                        // Only vertex entries with exactly three values are kept, and they are
                        // turned into string rows like any other source.
                        case ".obj":
                            readObj = FileOperations.readOBJ(open.FileName);
                            readObj.pointsOBJ = readObj.pointsOBJ.Where((x) => { return x.Count == 3; }).ToList();
                            DtSet = readObj.pointsOBJ.Select((x) => { return new List<string>() { x[0].ToString(), x[1].ToString(), x[2].ToString() }; }).ToArray();
                            break;
                        case ".laz":
                            DtSet = new List<string>[0];
                            DtSet = FileOperations.getLAZ(open.FileName);
                            break;
                        // Any other extension is read as delimited text by carregarDatagrid.
                        default:
                            break;
                    }
                    carregarDatagrid();

                }
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
                progressBar.Visible = false;
                progressBar.Value = 0;
                this.Enabled = true;
            }
        }
        /// <summary>
        /// Reads delimited text for extensions not loaded by buttonSelectFile, then rebuilds the
        /// preview grid from DtSet. It also resets the form's and Main's progress display.
        /// </summary>
        private void carregarDatagrid()
        {
            try
            {
                Main.getProgressBarItem().Value = 50;
                List<string>[] dt = new List<string>[0];
                switch (Path.GetExtension(address).ToLower())
                {
                    case ".xlsx":
                        break;
                    case ".dxf":
                        break;
                    case ".str":
                        break;
                    case ".pts":
                        break;
                    case ".obj":
                        break;
                    case ".laz":
                        break;
                    case ".gt":
                        break;
                    default:
                        // Only the first character of seperatorChar is passed, and the reader is
                        // capped at the configured point total.
                        FileOperations.resultListStringAndBoolLargeQtyPoints readResult = FileOperations.readTXTfile(address, seperatorChar[0],this.Main.getConfiguration().TotalNumberOfPoints);
                        dt = readResult.result;
                        DtSet = new List<string>[0];
                        DtSet = dt;
                        if (readResult.moreThanOneMillionPoints)
                        {
                            moreThan1Million = true;
                        }
                        else
                        {
                            moreThan1Million = false;
                        }
                        break;

                }
                if (moreThan1Million)
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this, NotificationText.ImportFileCaution, null, 5000, DevComponents.DotNetBar.eToastGlowColor.Red);
                }
                // Nothing parsed: the grid is cleared and the form re-enabled, so the user can
                // pick another file or separator.
                if (DtSet.Length == 0)
                {
                    dataGridView.Columns.Clear();
                    dataGridView.Rows.Clear();
                    progressBar.Visible = false;
                    this.Enabled = true;
                    Main.getProgressBarItem().Value = 0;
                    return;
                }
                if (DtSet[0].Count == 0)
                {
                    dataGridView.Columns.Clear();
                    dataGridView.Rows.Clear();
                    progressBar.Visible = false;
                    this.Enabled = true;
                    Main.getProgressBarItem().Value = 0;
                    return;
                }
                dataGridView.Columns.Clear();
                dataGridView.Rows.Clear();
                dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;
                for (int a = 0; a < DtSet[0].Count; a++)
                {
                    dataGridView.Columns.Add("Col" + a.ToString(), "Column" + a.ToString());
                }
                dataGridView.Rows.Add(1);

                int removeTitle = 0;
                dataGridView.RowHeadersVisible = false;
                for (int a = 0; a < dataGridView.Columns.Count; a++)
                {
                    DataGridViewComboBoxCell txt = new DataGridViewComboBoxCell();
                    txt.Items.Add(" ");
                    txt.Items.Add("X");
                    txt.Items.Add("Y");
                    txt.Items.Add("Z");
                    txt.Value = txt.Items[0];
                    dataGridView[a, 0] = txt;
                    if (removeTitle == 1) { dataGridView.Columns[a].HeaderText = DtSet[0][a].ToString(); };

                }
                if (DtSet.Length > 30) { dataGridView.Rows.Add(30); } else { dataGridView.Rows.Add(DtSet.Length - removeTitle); }

                for (int a = 0; a < DtSet.Length; a++)
                {
                    for (int b = 0; b < DtSet[0].Count; b++)
                    {
                        dataGridView.Rows[a + 1].Cells[b].Value = DtSet[a + removeTitle][b].ToString();
                    }
                    if (a == 29)
                    {
                        break;
                    }
                }
                dataGridView.Rows[0].ReadOnly = false;
                progressBar.Value = 0;
                progressBar.Visible = false;
                this.Enabled = true;

                foreach (DataGridViewColumn col in dataGridView.Columns)
                {
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                Main.getProgressBarItem().Value = 0;
            }
            catch (Exception ex)
            {

                Main.getProgressBarItem().Value = 0;
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }
        /// <summary>
        /// Unchecking clears the text. The resulting TextChanged sees the box unchecked and does
        /// not reload the file.
        /// </summary>
        private void checkBoxUseSeparator_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                textBoxSeparator.Enabled = checkBoxUseSeparator.Checked;
                if (!checkBoxUseSeparator.Checked) { textBoxSeparator.Text = ""; }
            }
            catch (Exception ex) { ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex); }
        }

        /// <summary>
        /// Rejects a label picked in two columns, then starts the import worker. The undo snapshot
        /// is saved while the worker runs.
        /// </summary>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView.Rows.Count == 0) { return; }
                for (int a = 0; a < dataGridView.Columns.Count - 1; a++)
                {
                    for (int b = a + 1; b < dataGridView.Columns.Count; b++)
                    {
                        // Pairs of columns are compared, ignoring blank. For example, labels X, "
                        // ", X show the toast and stop.
                        if (dataGridView[a, 0].Value?.ToString() == dataGridView[b, 0].Value?.ToString() && dataGridView[a, 0].Value?.ToString() != " ")
                        {
                            DevComponents.DotNetBar.ToastNotification.Show(this.Main, "You can't to choose the same columns two or more times...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Red);
                            return;
                        }
                    }
                }
                progressBar.Visible = true;
                progressBar.Value = 0;
                buttonImport.Enabled = false;
                GC.Collect(2, GCCollectionMode.Forced);

                // RunWorkerAsync returns at once. The completion handler runs on the UI thread
                // only after this handler returns, so the undo save below captures the state
                // before the import.
                ImportBackgroundWorker.RunWorkerAsync();
                Main.UndoRedoClass.save();
                
                
            }
            catch (Exception ex) { ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex); }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Set only by the point-cloud constructor. It stops Load from opening the file dialog and
        /// lowers DoWork's minimum point count.
        /// </summary>
        bool avoidSelectClick;
        /// <summary>
        /// Restores the saved unit choice, grows the form until buttonReference fits, sets anchors,
        /// resets Main's DXF lines and opens the file dialog when no data was given.
        /// </summary>
        private void ImportTerrainInformation_Load(object sender, EventArgs e)
        {
            try
            {
                int count = 0;
                List<DatabaseDefaultConfiguration> configurations = DatabaseExtraction.getAllConfigurations();
                if (configurations.Any(x => x.configName == "importTerrainCoordUnit"))
                {
                    // Setting SelectedIndex raises SelectedIndexChanged, which sets
                    // selectedComboboxIndex and writes the value back to the configuration.
                    comboBoxCoordUnit.SelectedIndex = configurations.First(x => x.configName == "importTerrainCoordUnit").intValue;
                }
                else
                {
                    // When no setting exists yet, it is created with index 0.
                    DatabaseUpdate.updateConfiguration("importTerrainCoordUnit", 0, "", 0f);
                    comboBoxCoordUnit.SelectedIndex = 0;
                }
                // The form grows one pixel at a time until buttonReference ends 50 pixels above
                // the bottom, stopping after 1000 steps. For example, a button bottom of 420 in a
                // 440-high form grows it to 470.
                while (buttonReference.Location.Y + buttonReference.Size.Height > this.Size.Height - 50 && count < 1000)
                {
                    this.Size = new System.Drawing.Size(this.Size.Width, this.Size.Height + 1);
                    count++;
                }
                count = 0;
                while (buttonReference.Location.X + buttonReference.Size.Width > this.Size.Width - 40 && count < 1000)
                {
                    this.Size = new System.Drawing.Size(this.Size.Width + 1, this.Size.Height);
                    count++;
                }
                // Anchors are set only after the size has been fixed, so the controls keep their
                // new positions when the user resizes the form.
                checkBoxUseSeparator.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                textBoxSeparator.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                buttonCut.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                dataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                buttonX1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                buttonSelectFile.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                buttonImport.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                checkBoxAddExtra.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                comboBoxCoordUnit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                // buttonCut is made visible only when the user's company matches a fixed name.
                // Otherwise it keeps its designer visibility.
                if (this.Main.getUsuario().Company.ToLower() == "telsaren")
                {
                    buttonCut.Visible = true;
                }
            }
            catch { }

            // DXF lines from an earlier import are cleared before a new file can fill them.
            Main.LinesFromDXF = new List<Line>();
            if (!avoidSelectClick)
            {
                buttonSelectFile.PerformClick();
            }

        }
        /// <summary>
        /// Reloads the current file each time the separator changes while separator use is on, so
        /// the preview follows the typed text.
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
                if (address != "" && checkBoxUseSeparator.Checked)
                {
                    if (FileOperations.FileInUse(address))
                    {
                        DevComponents.DotNetBar.ToastNotification.Show(this, "The file is being used...", null, 5000, DevComponents.DotNetBar.eToastGlowColor.Red);
                        return;
                    }
                    progressBar.Visible = true;
                    progressBar.Value = 50;
                    this.Enabled = false;
                    List<string>[] dt = new List<string>[0];

                    // A spreadsheet is read again first. carregarDatagrid then rereads text files
                    // with the new separator.
                    if (Path.GetExtension(address).ToLower() == ".xlsx")
                    {

                        this.Main.getProgressBarItem().Value = 50;
                        FileOperations xlsx = new FileOperations();
                        dt = xlsx.readXLSXfile(address);
                        DtSet = new List<string>[0];
                        DtSet = dt;
                        this.Main.getProgressBarItem().Value = 0;
                    }

                    carregarDatagrid();
                }
            }
            catch (Exception ex)
            {

                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
                progressBar.Visible = false;
                progressBar.Value = 0;
                this.Enabled = true;
            }
        }
        /// <summary>
        /// Sends the X/Y (and optional Z) values of DtSet through the coordinate transformation
        /// dialog and writes the results back into DtSet. It then rebuilds the preview and keeps
        /// the column choices.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView.Rows.Count == 0) { return; }
                
                int indexX = -1; int indexY = -1; int indexZ = -1;
                // Holds each column's current label so the rebuilt combo cells can be set back to
                // it.
                List<string> columnNames = new List<string>();
                for (int a = 0; a < dataGridView.Columns.Count; a++)
                {
                    columnNames.Add(dataGridView[a, 0].Value == null ? " " : dataGridView[a, 0].Value.ToString());
                    if (columnNames[a] == "X") { indexX = a; }
                    if (columnNames[a] == "Y") { indexY = a; }
                    if (columnNames[a] == "Z") { indexZ = a; }
                }
                // Any non-blank label picked in two columns stops the transform with a toast.
                // Pairs whose cells have no value are skipped through the catch.
                for (int a = 0; a < dataGridView.Columns.Count - 1; a++)
                {
                    columnNames.Add(dataGridView[a, 0].Value == null ? " " : dataGridView[a, 0].Value.ToString());
                    try
                    {
                        if (dataGridView[a, 0].Value.ToString() == "X")
                        {
                            indexX = a;
                        }
                        if (dataGridView[a, 0].Value.ToString() == "Y")
                        {
                            indexY = a;
                        }
                        if (dataGridView[a, 0].Value.ToString() == "Z")
                        {
                            indexZ = a;
                        }
                        for (int b = a + 1; b < dataGridView.Columns.Count; b++)
                        {
                            try
                            {
                                if (dataGridView[a, 0].Value.ToString() == dataGridView[b, 0].Value.ToString() && dataGridView[a, 0].Value.ToString() != " " && dataGridView[a, 0].Value.ToString() != "")
                                {
                                    if (dataGridView[a, 0].Value.ToString() != "X" || dataGridView[a, 0].Value.ToString() != "Y" || dataGridView[a, 0].Value.ToString() != "Z")
                                    {
                                        DevComponents.DotNetBar.ToastNotification.Show(this, "You can't to choose the same columns, 'X', 'Y' or 'Z' two or more times...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Red);
                                        return;
                                    }
                                }
                            }
                            catch { }
                        }
                    }
                    catch { }
                }
                // Z is optional here. Without it the transform receives 0 as height.
                if(indexX < 0 || indexY < 0)
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this, "You must to choose 'X' and 'Y'...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Red);
                    return;

                }
                List<List<double>> original = new List<List<double>>();
                List<int> removeRows = new List<int>();
                // Grid rows from 1 up map to DtSet rows from 0 up (a - 1). Only the rows shown in
                // the preview are checked for unparsable values.
                for (int a = 1; a < dataGridView.Rows.Count; a++)
                {
                    if (NumberComaDotChoose.tryParse(dataGridView[indexX, a].Value.ToString()) && NumberComaDotChoose.tryParse(dataGridView[indexY, a].Value.ToString()))
                    {
                        if(indexZ >= 0)
                        {
                            if (!NumberComaDotChoose.tryParse(dataGridView[indexZ, a].Value.ToString()))
                            {
                                removeRows.Add(a - 1);
                            }
                        }
                        
                    }
                    else
                    {
                        removeRows.Add(a - 1);
                    }
                }
                List<List<string>> dtTemp = DtSet.ToList();
                // Rows are removed from the highest index down, so the other indexes in removeRows
                // stay valid.
                for (int a = removeRows.Count - 1; a >= 0; a--)
                {
                    dtTemp.RemoveAt(removeRows[a]);
                }
                DtSet = dtTemp.ToArray();
                for (int a = 0; a < DtSet.Length; a++)
                {
                    if(indexZ < 0)
                    {
                        original.Add(new List<double>() { NumberComaDotChoose.DotComaSelection(DtSet[a][indexX]), NumberComaDotChoose.DotComaSelection(DtSet[a][indexY]), 0 });
                    }
                    else
                    {
                        original.Add(new List<double>() { NumberComaDotChoose.DotComaSelection(DtSet[a][indexX]), NumberComaDotChoose.DotComaSelection(DtSet[a][indexY]), NumberComaDotChoose.DotComaSelection(DtSet[a][indexZ]) });
                    }
                   
                }
                // The dialog opens modally with the parsed coordinates. Its result is read back
                // from Main.PointsChangeCoordinatesSystem after it closes.
                Main.TransformCoordinates = new TransformCoordinates(Main, original);
                Main.TransformCoordinates.TopMost = true;
                Main.TransformCoordinates.ShowDialog(this.Main);
                original = Main.PointsChangeCoordinatesSystem;
                // An empty result leaves DtSet with the unparsable rows removed but the
                // coordinates unchanged.
                if(original.Count == 0) { return; }
                // Only the first value of the result is checked for NaN or infinity before the
                // result is used.
                if(double.IsNaN(original.First().First()) || double.IsInfinity(original.First().First()))
                {
                    MessageBox.Show("Was not possible change the system.", "Message", 
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                for (int a = 0; a < original.Count; a++)
                {
                    // Results are written with 2 decimals. For example, 452301.126 becomes
                    // "452301.13".
                    DtSet[a][indexX] = String.Format("{0:0.00}", original[a][0]);
                    DtSet[a][indexY] = String.Format("{0:0.00}", original[a][1]);
                    if (indexZ >= 0)
                    {
                        DtSet[a][indexZ] = String.Format("{0:0.00}", original[a][2]);
                    }
                }

                if (DtSet.Length == 0)
                {
                    dataGridView.Columns.Clear();
                    dataGridView.Rows.Clear();
                    progressBar.Visible = false;
                    this.Enabled = true;
                    Main.getProgressBarItem().Value = 0;
                    return;
                }
                if (DtSet[0].Count == 0)
                {
                    dataGridView.Columns.Clear();
                    dataGridView.Rows.Clear();
                    progressBar.Visible = false;
                    this.Enabled = true;
                    Main.getProgressBarItem().Value = 0;
                    return;
                }
                dataGridView.Columns.Clear();
                dataGridView.Rows.Clear();
                dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;
                for (int a = 0; a < DtSet[0].Count; a++)
                {
                    dataGridView.Columns.Add("Col" + a.ToString(), "Column" + a.ToString());
                }
                dataGridView.Rows.Add(1);

                int removeTitle = 0;
                dataGridView.RowHeadersVisible = false;
                for (int a = 0; a < dataGridView.Columns.Count; a++)
                {
                    DataGridViewComboBoxCell txt = new DataGridViewComboBoxCell();
                    txt.Items.Add(" ");
                    txt.Items.Add("X");
                    txt.Items.Add("Y");
                    txt.Items.Add("Z");
                    // Each combo cell gets back the label its column had before the rebuild. A
                    // label that is not found leaves the cell with no value.
                    for (int b = 0; b < txt.Items.Count; b++)
                    {
                        if (columnNames[a] == txt.Items[b].ToString())
                        {
                            txt.Value = txt.Items[b];
                            break;
                        }
                    }
                    
                    dataGridView[a, 0] = txt;
                }
                if (DtSet.Length > 30) { dataGridView.Rows.Add(30); } else { dataGridView.Rows.Add(DtSet.Length - removeTitle); }

                for (int a = 0; a < DtSet.Length; a++)
                {
                    for (int b = 0; b < DtSet[0].Count; b++)
                    {
                        dataGridView.Rows[a + 1].Cells[b].Value = DtSet[a + removeTitle][b].ToString();
                    }
                    if (a == 29)
                    {
                        break;
                    }
                }
                dataGridView.Rows[0].ReadOnly = false;
                progressBar.Value = 0;
                progressBar.Visible = false;
                this.Enabled = true;

                foreach (DataGridViewColumn col in dataGridView.Columns)
                {
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                Main.getProgressBarItem().Value = 0;

            }
            catch { }
        }

        /// <summary>
        /// Opens the cut dialog for one labelled column, then drops its first cutDecimalPlaces
        /// characters in every row. The change goes to both the grid and DtSet.
        /// </summary>
        private void buttonCut_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView.Rows.Count <= 0) { return; }
                List<string> columnsNames = new List<string>();
                for(int a = 0; a < dataGridView.Columns.Count; a++)
                {
                    if(dataGridView[a,0].Value != null)
                    {
                        // Columns that are blank or marked "-" are not offered to the cut dialog.
                        if(!new List<string>() { "", " ", "-" }.Contains(dataGridView[a, 0].Value.ToString()))
                        {
                            columnsNames.Add(dataGridView[a, 0].Value.ToString());
                        }
                    }
                }
                if (columnsNames.Count == 0) { return; }
                CutInformationImport cut = new CutInformationImport(this, columnsNames);
                cut.TopMost = true;
                cut.ShowDialog(Main);
                // The dialog receives this form, and cutCancelate, cutColumn and cutDecimalPlaces
                // are read after it closes.
                if(cutCancelate) { return; }
                int index = -1;
                for(int a = 0; a < dataGridView.Columns.Count; a++)
                {
                    if(dataGridView[a,0].Value != null && dataGridView[a,0].Value.ToString() == cutColumn)
                    {
                        index = a;
                        break;
                    }
                }
                if(index == -1) { return; }
                for(int a = 1; a < dataGridView.Rows.Count; a++)
                {
                    if(dataGridView[index,a].Value != null)
                    {
                        // Only values longer than the cut are changed. For example, "452301.12"
                        // with cutDecimalPlaces 2 becomes "2301.12", while "45" stays "45".
                        if(dataGridView[index, a].Value.ToString().Length > cutDecimalPlaces)
                        {
                            dataGridView[index, a].Value = dataGridView[index, a].Value.ToString().Substring(cutDecimalPlaces);
                            // The preview rows update DtSet as they go, through the a - 1 mapping
                            // of grid rows to DtSet rows.
                            DtSet[a - 1][index] = dataGridView[index, a].Value.ToString();
                        }
                    }
                }
                // The rest of DtSet, past the rows shown in the grid, is trimmed the same way.
                for (int a = Math.Min(DtSet.Length, 30); a < DtSet.Length; a++)
                {
                    if (DtSet[a][index] != null && DtSet[a][index].Length > cutDecimalPlaces)
                    {
                        DtSet[a][index] = DtSet[a][index].Substring(cutDecimalPlaces);
                    }
                }
                
            }
            catch { }
        }

        /// <summary>
        /// Keeps the chosen unit for DoWork and stores it so the next Load restores it.
        /// </summary>
        private void comboBoxCoordUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                selectedComboboxIndex = comboBoxCoordUnit.SelectedIndex;
                DatabaseUpdate.updateConfiguration("importTerrainCoordUnit", comboBoxCoordUnit.SelectedIndex, "", 0f);
            }
            catch { }
        }
    }
}
