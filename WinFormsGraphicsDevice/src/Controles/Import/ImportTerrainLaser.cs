using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.Triangulation;
using WinFormsGraphicsDevice.Controles.ImportAndExport;


namespace WinFormsGraphicsDevice.Controles.Import
{
    public partial class ImportTerrainLaser : Form
    {
        /// <summary>
        /// Host window. Its terrain, configuration, triangulation operations and backup collections
        /// are read here and replaced when an import completes.
        /// </summary>
        public Main Main;
        /// <summary>
        /// The working set of measurements and the grid's data source. Several steps assign a new
        /// list to this field instead of editing the current one, so a reference taken earlier,
        /// such as dataGridView.DataSource, can still point to an older list.
        /// </summary>
        public List<LaserInformation> points = new List<LaserInformation>();
        /// <summary>
        /// Offset subtracted from every point in buttonImport_Click. It is passed with the shifted
        /// points to StartTriangulation, so the triangulated coordinates are relative to (minX,
        /// minY, minZ).
        /// </summary>
        public double minX, minY, minZ;
        /// <summary>
        /// Mirrors checkBox1, which starts checked. When true, DoWork drops scan points that lie
        /// above the triangles spanned by hole and crest points.
        /// </summary>
        bool applyPatternAlgorithm = true;
        /// <summary>
        /// Created in the constructors. DoWork, ProgressChanged and RunWorkerCompleted are attached
        /// before InitializeComponent runs.
        /// </summary>
        private System.ComponentModel.BackgroundWorker ImportBackgroundWorker;

        /// <summary>
        /// Result of RegresionByMinRes3D, computed in DoWork. RunWorkerCompleted reads it as a
        /// model of Y from the other two axes: predicted Y = X + Y·pointX + Z·pointZ, using the
        /// vector's components as intercept and two slopes.
        /// </summary>
        Microsoft.Xna.Framework.Vector3 planeRegresion;

        /// <summary>
        /// One entry in the code-to-type mapping. The code is the survey code read from the file,
        /// and the type is the name matched later in lower case, such as scan, hole, crest, toe,
        /// floor, lm, rm, mark or reference, or "-" for points to ignore.
        /// </summary>
        public struct CodeAndType
        {
            public string code { get; set; }
            public string type { get; set; }
        }
        /// <summary>
        /// Filled by the CodeAndType dialog, which receives this form. Each parser reads it right
        /// after that dialog closes to set the Type of every record whose Code matches.
        /// </summary>
        public List<CodeAndType> codeAndType = new List<CodeAndType>();
        /// <summary>
        /// Set by the ConfirmLengthBoreholesLaser dialog. RunWorkerCompleted uses it to choose
        /// which Borehole constructor builds each hole and what length value it passes.
        /// </summary>
        public resultOfTypeOfLenght ResultOfTypeOfLenght;

        /// <summary>
        /// Target bar height used by OpenFileCDU and by the hole and marker corrections in both DM4
        /// readers. OpenFileFSC and OpenFSC declare locals with the same name, so they never touch
        /// this field.
        /// </summary>
        public float barTarget;

        public struct resultOfTypeOfLenght
        {
            public typeOfLenght TypeOfLenght { get; set; }
            public double valueOf { get; set; }
        }

        /// <summary>
        /// Chooses how ResultOfTypeOfLenght.valueOf is given to Borehole: as a bench-bottom value
        /// (five-argument constructor) or as a borehole size (six-argument constructor with a
        /// trailing 0).
        /// </summary>
        public enum typeOfLenght { benchBottom, boreholeSize }

        /// <summary>
        /// Instrument height from the file header. It is reset to 0 on each file open, set by the
        /// FSC readers, and added to the Z of every .fsc point after parsing.
        /// </summary>
        private double instLength;
        /// <summary>
        /// Either +1 or -1. OpenFSC multiplies every horizontal angle by -horizontalDirection, so
        /// -1 flips the sign of the turn. It is loaded from the database in the Load handler and
        /// changed by switchButton1.
        /// </summary>
        int horizontalDirection = 1;
        /// <summary>
        /// When true, the Import button keeps the project's origin and RunWorkerCompleted adds the
        /// points as a layer instead of replacing the terrain and creating boreholes.
        /// </summary>
        private bool isLayer;

        /// <summary>
        /// Opens the dialog for a full terrain import. isLayer stays false.
        /// </summary>
        public ImportTerrainLaser(Main Main)
        {
            this.Main = Main;
            ImportBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.ImportBackgroundWorker.WorkerReportsProgress = true;
            this.ImportBackgroundWorker.WorkerSupportsCancellation = true;
            this.ImportBackgroundWorker.DoWork +=
                new System.ComponentModel.DoWorkEventHandler(ImportBackgroundWorker_DoWork);
            this.ImportBackgroundWorker.RunWorkerCompleted +=
                new System.ComponentModel.RunWorkerCompletedEventHandler(this.ImportBackgroundWorker_RunWorkerCompleted);

            this.ImportBackgroundWorker.ProgressChanged +=
           new System.ComponentModel.ProgressChangedEventHandler(this.ImportBackgroundWorker_ProgressChanged);
            InitializeComponent();
        }

        /// <summary>
        /// Opens the dialog for a layer import. isLayer is set to true, so the layer paths in
        /// buttonImport_Click and RunWorkerCompleted are taken.
        /// </summary>
        public ImportTerrainLaser(Main Main, bool layer)
        {
            this.Main = Main;
            isLayer = true;
            ImportBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.ImportBackgroundWorker.WorkerReportsProgress = true;
            this.ImportBackgroundWorker.WorkerSupportsCancellation = true;
            this.ImportBackgroundWorker.DoWork +=
                new System.ComponentModel.DoWorkEventHandler(ImportBackgroundWorker_DoWork);
            this.ImportBackgroundWorker.RunWorkerCompleted +=
                new System.ComponentModel.RunWorkerCompletedEventHandler(this.ImportBackgroundWorker_RunWorkerCompleted);

            this.ImportBackgroundWorker.ProgressChanged +=
           new System.ComponentModel.ProgressChangedEventHandler(this.ImportBackgroundWorker_ProgressChanged);
            InitializeComponent();
        }

        /// <summary>
        /// Runs on the UI thread for each ReportProgress call from DoWork. An exception, such as a
        /// ProgressBar value outside its range, is passed to ErrorManagement and not rethrown.
        /// </summary>
        private void ImportBackgroundWorker_ProgressChanged(object sender,
            System.ComponentModel.ProgressChangedEventArgs e)
        {
            try
            {
                progressBar.Value = e.ProgressPercentage;
            }
            catch (Exception ex)
            {
                Class.Error_Class.ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork. It first resets the progress bar and re-enables
        /// Import, then builds everything Main needs from this.points: outlier removal, hole
        /// offsets, boreholes, crest/toe backups, the bench level, and finally the triangulation or
        /// layer call. The form closes only when the whole path succeeds. An exception re-enables
        /// the form and is logged, and the form stays open.
        /// </summary>
        private void ImportBackgroundWorker_RunWorkerCompleted(object sender,
            System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                progressBar.Visible = false;
                progressBar.Value = 0;
                buttonImport.Enabled = true;
                // An empty list, for example after DoWork failed early, ends silently. Fewer than
                // 20 points ends with a toast.
                if (this.points.Count == 0)
                {
                    return;
                }

                if (this.points.Count() < 20)
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this, "You don't have enought scan points ...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                    return;
                }

                progressBar.Value = 0;

                // Makes sure Main has a TriangulationOperations. If its main worker is busy,
                // startMainBackGroundWorker is called on it; otherwise a fresh instance replaces
                // it.
                if (Main.getTriangulationOperations() == null)
                {
                    Main.setTriangulationOperations(new Class.Triangulation.TriangulationOperations(Main));
                }
                if (Main.getTriangulationOperations().getMainBacGroundWorker().IsBusy)
                {
                    Main.getTriangulationOperations().startMainBackGroundWorker();
                }
                else
                {
                    Main.setTriangulationOperations(new Class.Triangulation.TriangulationOperations(Main));
                }



                List<int> indexsErased = new List<int>();
                List<float> distances = new List<float>();
                // Signed residual of each point against the regression plane. Example: plane (10,
                // 0.5, 0) and a point with X = 4, Y = 13 gives a predicted Y of 10 + 2 = 12, so
                // the residual is 1.
                distances = this.points.Select(x => (float)x.Y - (planeRegresion.X + (planeRegresion.Y * (float)x.X) + (planeRegresion.Z * (float)x.Z))).ToList();

                float Avrg = distances.Average();
                float StdDevi = Mathes.StdDesv(distances);

                // Hull of the hole points. With no holes, ConvexHull.getPoly receives an empty
                // list, and the inside test below is skipped when the hull has fewer than three
                // vertices.
                List<Microsoft.Xna.Framework.Vector3> convexPoly = new List<Microsoft.Xna.Framework.Vector3>();
                if (this.points.Any(x => x.Type.ToLower() == "hole"))
                {
                    convexPoly = this.points.Where(x => x.Type.ToLower() == "hole").Select(x => new Microsoft.Xna.Framework.Vector3((float)x.X, (float)x.Y, (float)x.Z)).ToList();
                }
                convexPoly = Class.MathematicalAndLogicalClass.ConvexHull.getPoly(convexPoly);
                // Only scan points can be flagged. A scan point is an outlier when its residual
                // lies outside Avrg ± 2.3263·StdDevi (with mean 0 and deviation 1, outside −2.3263
                // to 2.3263). It is kept anyway if it falls inside the hole hull.
                for (int i = 0; i < distances.Count; i++)
                {
                    if (this.points[i].Type.ToLower() == "scan")
                    {
                        if (distances[i] < Avrg - 2.3263f * StdDevi || distances[i] > Avrg + 2.3263f * StdDevi)
                        {
                            if (convexPoly.Count > 2)
                            {
                                if (!Class.MathematicalAndLogicalClass.Mathes.VerifyIfPointIsInsidePolygon(convexPoly, new Microsoft.Xna.Framework.Vector3((float)this.points[i].X, (float)this.points[i].Y, (float)this.points[i].Z)))
                                {
                                    indexsErased.Add(i);
                                }
                            }
                            else
                            {
                                indexsErased.Add(i);
                            }
                        }
                    }
                }

                if (indexsErased.Count > 0)
                {
                    if (System.Windows.Forms.MessageBox.Show("O-PitSurface has detected " + indexsErased.Count + " outliers.\nWould you like to eliminate those points?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Indices are removed from the highest down so each RemoveAt leaves the
                        // smaller indices still in the list pointing at the same records.
                        indexsErased = indexsErased.OrderBy(x => x).ToList();
                        for (int i = indexsErased.Count - 1; i >= 0; i--)
                        {
                            if (this.points[indexsErased[i]].Type.ToLower() != "hole")
                            {
                                this.points.RemoveAt(indexsErased[i]);
                            }
                        }
                    }
                }

                // holeList holds the same LaserInformation objects as this.points, so moving a
                // hole below also moves it in this.points.
                List<LaserInformation> holeList = new List<LaserInformation>();
                holeList.AddRange(this.points.Where(x => x.Type.ToLower() == "hole").ToList());
                // With a non-zero holeOffSet (two decimals, step 0.01), each hole is moved along
                // the normalized vector returned by projectionPointInPlane by holeOffSet.Value.
                // With zero the holes keep their measured positions.
                if (holeOffSet.Value != 0)
                {

                    for (int i = 0; i < holeList.Count; i++)
                    {
                        Microsoft.Xna.Framework.Vector3 hole = new Microsoft.Xna.Framework.Vector3((float)holeList[i].X, (float)holeList[i].Y, (float)holeList[i].Z);
                        hole = Class.MathematicalAndLogicalClass.Mathes.projectionPointInPlane(hole, Microsoft.Xna.Framework.Vector3.Zero);
                        hole.Normalize();
                        hole = new Microsoft.Xna.Framework.Vector3((float)holeList[i].X, (float)holeList[i].Y, (float)holeList[i].Z) + hole * (float)holeOffSet.Value;
                        holeList[i].X = hole.X;
                        holeList[i].Y = hole.Y;
                        holeList[i].Z = hole.Z;
                    }
                }

                // The borehole backup is rebuilt on every import. It is refilled with copies of
                // the current boreholes only when checkBoxAddExtra is checked.
                Main.BackupBoreholes.Clear();

                // Reference level for the borehole length dialog: the lowest Z, replaced by the
                // mean Z of floor points when any exist. Example: floor Z values 2, 4 and 6 give 4
                // whatever the minimum is.
                double lowestLevel = (float)this.points.Min(x => x.Z);
                if (this.points.Any(x => x.Type.ToLower() == "floor"))
                {
                    lowestLevel = this.points.Where(x => x.Type.ToLower() == "floor").Select(x => x.Z).Average();
                }

                if (checkBoxAddExtra.Checked)
                {
                    if (Main.getTerrain().BoreholesList.Count > 0)
                    {
                        Main.BackupBoreholes.AddRange(Main.getTerrain().BoreholesList.Select(x => x.getCopy()).ToList());
                    }
                }


                try
                {
                    // Clears Main's cut list before the new terrain is built. Any exception from
                    // the setter is swallowed.
                    Main.MyDoubleToCut = new List<ImportTerrainInformation.MyVector3Terrain>();

                }
                catch
                {
                }

                // Boreholes are created only for a terrain import with at least one hole. The
                // modal dialog sets ResultOfTypeOfLenght before the loop reads it.
                if (holeList.Count > 0 && !isLayer)
                {
                    int sum = Main.BackupBoreholes.Count;
                    new ConfirmLengthBoreholesLaser(Main, (float)lowestLevel, this, Main.getConfiguration().getInitialCoordinates()[2]) { TopMost = true }.ShowDialog(this);

                    DefaultBoreholeConfig _config = Main.ConfigBoreholes;
                    // Every borehole created here uses Main.ConfigBoreholes with Angle set to 0.
                    _config.Angle = 0;

                    for (int i = 0; i < holeList.Count; i++)
                    {
                        switch (ResultOfTypeOfLenght.TypeOfLenght)
                        {
                            case typeOfLenght.benchBottom:
                                Main.BackupBoreholes.Add(new Borehole(new Microsoft.Xna.Framework.Vector3((float)holeList[i].X, (float)holeList[i].Y, (float)holeList[i].Z),
                                    Borehole.typeOfBorehole.Production, _config, (float)ResultOfTypeOfLenght.valueOf));
                                Main.BackupBoreholes.Last().Number = i + 1 + sum;
                                Main.BackupBoreholes.Last().LineNumber = 0;
                                break;
                            case typeOfLenght.boreholeSize:

                                Main.BackupBoreholes.Add(new Borehole(new Microsoft.Xna.Framework.Vector3((float)holeList[i].X, (float)holeList[i].Y, (float)holeList[i].Z),
                                Borehole.typeOfBorehole.Production, _config, (float)ResultOfTypeOfLenght.valueOf, 0));
                                Main.BackupBoreholes.Last().Number = i + 1 + sum;
                                Main.BackupBoreholes.Last().LineNumber = 0;
                                break;
                            default:
                                break;
                        }
                    }
                }

                // Points for the triangulation come from the first non-empty choice: typed points
                // (Type neither "" nor "-"), then scan points, then all points. Hole points are
                // appended, and Distinct drops exact duplicate vectors, including holes already in
                // the typed set.
                List<Microsoft.Xna.Framework.Vector3> PointsToTriangulate = new List<Microsoft.Xna.Framework.Vector3>();
                if (isLayer == false)
                {
                    // Crest and toe lines come from the points with those types. With
                    // checkBoxAddExtra checked, the existing terrain's lines are appended.
                    Main.CrestAndToeBackUp1 = new CrestAndToe(Main);
                    Main.CrestAndToeBackUp1.Crest = this.points.Where(x => x.Type.ToLower() == "crest").Select(x => new Microsoft.Xna.Framework.Vector3((float)x.X, (float)x.Y, (float)x.Z)).ToList();

                    if (checkBoxAddExtra.Checked)
                    {
                        Main.CrestAndToeBackUp1.Crest.AddRange(Main.getTerrain().CrestAndToe.Crest);
                    }

                    Main.CrestAndToeBackUp1.Toe = this.points.Where(x => x.Type.ToLower() == "toe").Select(x => new Microsoft.Xna.Framework.Vector3((float)x.X, (float)x.Y, (float)x.Z)).ToList();
                    if (checkBoxAddExtra.Checked)
                    {
                        Main.CrestAndToeBackUp1.Toe.AddRange(Main.getTerrain().CrestAndToe.Toe);
                    }

                    PointsToTriangulate = this.points.Where(x => x.Type != "" && x.Type != "-").Select(x => new Microsoft.Xna.Framework.Vector3((float)x.X, (float)x.Y, (float)x.Z)).ToList();
                    if (PointsToTriangulate.Count == 0)
                    {
                        PointsToTriangulate = this.points.Where(x => x.Type.ToLower() == "scan").Select(x => new Microsoft.Xna.Framework.Vector3((float)x.X, (float)x.Y, (float)x.Z)).ToList();
                    }
                    if (PointsToTriangulate.Count == 0)
                    {
                        PointsToTriangulate = this.points.Select(x => new Microsoft.Xna.Framework.Vector3((float)x.X, (float)x.Y, (float)x.Z)).ToList();
                    }

                    if (this.points.Any(x => x.Type.ToLower() == "hole"))
                    {
                        convexPoly = this.points.Where(x => x.Type.ToLower() == "hole").Select(x => new Microsoft.Xna.Framework.Vector3((float)x.X, (float)x.Y, (float)x.Z)).ToList();
                        PointsToTriangulate.AddRange(convexPoly);
                    }
                    PointsToTriangulate = PointsToTriangulate.Distinct().ToList();
                    // Bench level for the cut/expand backup: the mean bench Z of all backup
                    // boreholes, kept ones included, when holes exist, otherwise the lowest
                    // triangulated Z. Floor points override both with their mean Z.
                    double levelBackUp = 0;
                    if (holeList.Count > 0)
                    {
                        levelBackUp = Main.BackupBoreholes.Average(x => x.getBenchPosition().Z);
                    }
                    else
                    {
                        levelBackUp = PointsToTriangulate.Min(x => x.Z);
                    }

                    if (this.points.Any(x => x.Type.ToLower() == "floor"))
                    {
                        levelBackUp = (float)this.points.Where(x => x.Type.ToLower() == "floor").Select(x => x.Z).Average();
                    }

                    // Snapshot of display settings and edit-path connections for later
                    // cut-and-expand operations. Extra charge data is carried over only when
                    // checkBoxAddExtra is checked.
                    Main.backupsForCutAndExpand = new backupsForCutAndExpand()
                    {
                        benchColor = Main.getConfiguration().BenchBottomColor,
                        benchSolidTriangulation = Main.getConfiguration().BenchSolidTriangulation,
                        benchAzimuth = 0,
                        benchInclination = 0,
                        benchLevel = levelBackUp,

                        showIsolinesTerrain = Main.getConfiguration().ShowIsolinesTerrain,
                        geometricalPoints = new List<Class.Elements_Class.GeometricElements.DrawElements.DrawPoint>(),
                        geometricalLines = new List<Class.Elements_Class.GeometricElements.DrawElements.Line>(),
                        connectionPath = Main.EditPath.Connections.Select(x => Class.SaveFiles.editPathToSave.toFile(x)).ToList()
                    };

                    if (checkBoxAddExtra.Checked)
                    {
                        Main.backupsForCutAndExpand.ExtraChargeData = Main.getTerrain().ExtraChargeData;
                    }

                    // Points typed lm, rm or mark become drawable points in the backup, coloured
                    // (178, 58, 0) like the transform button's symbol.
                    if (this.points.Any(x => x.Type.ToLower() == "lm" || x.Type.ToLower() == "rm" || x.Type.ToLower() == "mark"))
                    {
                        for (int i = 0; i < this.points.Count; i++)
                        {
                            if (this.points[i].Type.ToLower() == "lm" || this.points[i].Type.ToLower() == "rm" || this.points[i].Type.ToLower() == "mark")
                            {
                                Main.backupsForCutAndExpand.geometricalPoints.Add(new Class.Elements_Class.GeometricElements.DrawElements.DrawPoint(new Microsoft.Xna.Framework.Vector3((float)this.points[i].X, (float)this.points[i].Y, (float)this.points[i].Z),
                                    0.3f, Main.getXNA(), new Microsoft.Xna.Framework.Color(178, 58, 0)));
                            }
                        }
                    }
                    // A replacement import (checkBoxAddExtra unchecked) clears the map image and
                    // title. An add-extra import keeps them.
                    if (!checkBoxAddExtra.Checked)
                    {
                        Main.MapImage = null;
                        Main.TitleFile = "";
                    }
                    // Hands the local points and the subtracted origin to the triangulation. The
                    // true and false flags are passed as they are.
                    Main.getTriangulationOperations().StartTriangulation(PointsToTriangulate, new List<double>() { minX, minY, minZ }, true, true, false);
                }
                else
                {
                    // Layer path: the same point choice as the terrain path, without boreholes,
                    // crest/toe or backups, passed to AddLayer.
                    PointsToTriangulate = this.points.Where(x => x.Type != "" && x.Type != "-").Select(x => new Microsoft.Xna.Framework.Vector3((float)x.X, (float)x.Y, (float)x.Z)).ToList();
                    if (PointsToTriangulate.Count == 0)
                    {
                        PointsToTriangulate = this.points.Where(x => x.Type.ToLower() == "scan").Select(x => new Microsoft.Xna.Framework.Vector3((float)x.X, (float)x.Y, (float)x.Z)).ToList();
                    }
                    if (PointsToTriangulate.Count == 0)
                    {
                        PointsToTriangulate = this.points.Select(x => new Microsoft.Xna.Framework.Vector3((float)x.X, (float)x.Y, (float)x.Z)).ToList();
                    }

                    if (this.points.Any(x => x.Type.ToLower() == "hole"))
                    {
                        convexPoly = this.points.Where(x => x.Type.ToLower() == "hole").Select(x => new Microsoft.Xna.Framework.Vector3((float)x.X, (float)x.Y, (float)x.Z)).ToList();
                        PointsToTriangulate.AddRange(convexPoly);
                    }
                    PointsToTriangulate = PointsToTriangulate.Distinct().ToList();
                    Main.getTriangulationOperations().AddLayer(PointsToTriangulate, false);
                }
                // Closes only after the triangulation or layer call returns without throwing.
                this.Close();
            }
            catch (Exception ex)
            {
                this.Enabled = true;
                Class.Error_Class.ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Runs on the worker thread. It reduces this.points to the configured limit, optionally
        /// drops scan points above the hole pattern, and fits planeRegresion, which
        /// RunWorkerCompleted needs. Any exception is logged and leaves planeRegresion unchanged.
        /// </summary>
        private void ImportBackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // Thinning keeps every non-scan point when it can. Example: a limit of 10000,
                // 12000 points and 500 non-scan points gives 9500 randomly sampled scans plus the
                // 500. When non-scan points alone reach the limit, the whole set is sampled down
                // to 10000.
                if (this.points.Count() > Main.getConfiguration().TotalNumberOfPoints)
                {
                    List<LaserInformation> pointsScan = this.points.Where(x => x.Type.ToLower() == "scan").ToList();
                    List<LaserInformation> pointsImportant = this.points.Where(x => x.Type.ToLower() != "scan").ToList();
                    int allowedScanPoints = Main.getConfiguration().TotalNumberOfPoints - pointsImportant.Count;
                    if (allowedScanPoints > 0 && pointsImportant.Count < Main.getConfiguration().TotalNumberOfPoints)
                    {
                        this.points = Class.MathematicalAndLogicalClass.RandomSample.getSample(pointsScan, allowedScanPoints);
                        this.points.AddRange(pointsImportant);
                    }
                    else
                    {
                        this.points = Class.MathematicalAndLogicalClass.RandomSample.getSample(this.points, Main.getConfiguration().TotalNumberOfPoints);
                    }
                }

                List<Microsoft.Xna.Framework.Vector3> convexPoly = this.points.Where(x => x.Type.ToLower() == "hole").Select(x => new Microsoft.Xna.Framework.Vector3((float)x.X, (float)x.Y, (float)x.Z)).ToList();
                // The pattern filter needs at least six hole points, so that the holes and any
                // crest points form triangles.
                if (applyPatternAlgorithm && (convexPoly.Count >= 5))
                {
                    int originalSize = convexPoly.Count();
                    if (convexPoly.Count > 5 && originalSize > 0)
                    {
                        List<Microsoft.Xna.Framework.Vector3> originalPoints = convexPoly.Select(x => new Microsoft.Xna.Framework.Vector3(x.X, x.Y, x.Z)).ToList();
                        if (this.points.Any(x => x.Type.ToLower() == "crest"))
                        {
                            originalPoints.AddRange(this.points.Where(x => x.Type.ToLower() == "crest").Select(x => new Microsoft.Xna.Framework.Vector3((float)x.X, (float)x.Y, (float)x.Z)).ToList());
                        }

                        // Horizontal triangulation of holes plus crest points. indices holds three
                        // vertex indices per triangle.
                        var triangulation = TriangulationOperations.getTriangulationHorizontal(originalPoints);

                        List<LaserInformation> pointsToConsider = new List<LaserInformation>();
                        pointsToConsider = this.points.Select(x => x.getCopy()).ToList();

                        for (int i = 0; i < triangulation.indices.Count; i += 3)
                        {
                            // Progress runs from 50 to just under 100 across the triangles.
                            // Example: with 300 indices, i = 150 reports 50 + 25 = 75.
                            ImportBackgroundWorker.ReportProgress(50 + (int)(50d * i / triangulation.indices.Count));

                            var vertexA = triangulation.vertices[triangulation.indices[i]];
                            var vertexB = triangulation.vertices[triangulation.indices[i + 1]];
                            var vertexC = triangulation.vertices[triangulation.indices[i + 2]];

                            // For each triangle, a scan point is dropped when its Z is above the
                            // triangle's highest vertex and VerifyIfPointIsInsidePolygon reports
                            // it inside that triangle. Other types are always kept.
                            pointsToConsider = pointsToConsider.Where(x =>
                            {
                                if (x.Type.ToLower() == "scan")
                                {
                                    if (x.Z > new List<double>() { vertexA.Z, vertexB.Z, vertexC.Z }.Max())
                                    {
                                        return !Mathes.VerifyIfPointIsInsidePolygon(new List<Microsoft.Xna.Framework.Vector3>() { vertexA, vertexB, vertexC }, new Microsoft.Xna.Framework.Vector3((float)x.X, (float)x.Y, (float)x.Z));
                                    }
                                }
                                return true;
                            }).ToList();
                        }
                        // Only copies made by getCopy survive, so this.points no longer shares
                        // objects with the list bound to the grid.
                        this.points = pointsToConsider;
                    }
                }

                // Plane fit over every remaining point, passed with the argument 100.
                planeRegresion = Mathes.RegresionByMinRes3D(this.points.Select(x => new Microsoft.Xna.Framework.Vector3((float)x.X, (float)x.Y, (float)x.Z)).ToList(), 100);
            }
            catch (Exception ex)
            {
                progressBar.Visible = false;
                progressBar.Value = 0;
                this.Enabled = true;
                Class.Error_Class.ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
            }
        }


        /// <summary>
        /// Opening the dialog raises FileOk for the chosen file, and the parsing happens there.
        /// </summary>
        private void buttonSelectFile_Click(object sender, EventArgs e)
        {
            openFileDialog.FilterIndex = 0;
            openFileDialog.ShowDialog();
        }
        /// <summary>
        /// Reads the selected file into this.points. It optionally keeps the previous records,
        /// picks a parser by extension, drops records with Radio of 0 or less, renumbers previous
        /// faces that clash, and binds the result to the grid. Every exception is swallowed, and
        /// Main's progress item is reset to 0 at the end either way.
        /// </summary>
        private void openFileDialog_FileOk(object sender, CancelEventArgs e)
        {
            try
            {

                // A file reported in use ends the handler before this.points is touched.
                if (FileOperations.FileInUse(openFileDialog.FileName))
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this, "The file is being used...", null, 5000, DevComponents.DotNetBar.eToastGlowColor.None);

                    return;
                }

                // Cleared so an instrument height from an earlier file is not added to this one.
                this.instLength = 0;
                this.Main.getProgressBarItem().Value = 50;
                List<LaserInformation> previousPoints = new List<LaserInformation>();
                // When the user keeps the earlier data, copies are taken, so later edits to the
                // new list do not change them.
                if (this.points.Count > 0)
                {
                    if (System.Windows.Forms.MessageBox.Show("Do you want to preserve the previous data?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        previousPoints = this.points.Select(x => x.getCopy()).ToList();
                    }
                }
                this.points = new List<LaserInformation>();

                // Extensions other than .fsc, .cdu, .smd and .dm4 leave this.points empty, so the
                // grid is cleared.
                switch (Path.GetExtension(openFileDialog.FileName).ToLower())
                {
                    case ".fsc":
                        this.points = new List<LaserInformation>();
                        this.points = OpenFSC(openFileDialog.FileName);
                        // More than one Face value opens selectProfileFSC with the points and this
                        // form before any further step.
                        if (points.Select(x => x.Face).Distinct().Count() > 1)
                        {
                            var windows = new selectProfileFSC(points, this);
                            windows.ShowDialog(this);
                        }
                        // Every .fsc point is raised by the instrument height read from the
                        // header, after the profile dialog has closed.
                        foreach (var p in points)
                        {
                            p.Z += instLength;
                        }
                        break;
                    case ".cdu":
                    case ".smd":
                        this.points = new List<LaserInformation>();
                        this.points.AddRange(OpenFileCDU(openFileDialog.FileName));
                        if (points.Select(x => x.Face).Distinct().Count() > 1)
                        {
                            var windows = new selectProfileFSC(points, this);
                            windows.ShowDialog(this);
                        }

                        break;
                    case ".dm4":
                        this.points = new List<LaserInformation>();
                        List<dm4FileAndProfile> PointsAndFile = OpenFileDM4(openFileDialog.FileName);
                        if (PointsAndFile.Count == 0)
                        {
                            this.points.AddRange(PointsAndFile.First().data);
                        }
                        else
                        {
                            // The DM4 profiles are shown in selectProfile, which is given
                            // this.points as the list it works on.
                            selectProfile windows = new selectProfile(PointsAndFile, this.points);
                            windows.ShowDialog(this);
                        }

                        break;

                }
                dataGridView.DataSource = null;
                if (this.points.Count > 0)
                {
                    // Records with a radius of zero or less are removed from the new data.
                    // Previous data is added after this filter without being filtered.
                    this.points = this.points.Where(x => x.Radio > 0).ToList();
                    // When any previous face number also appears in the new data, all previous
                    // faces are shifted past the new maximum. Example: new faces 1–3 and previous
                    // faces 1, 2 give previous faces 4, 5.
                    if (previousPoints.Any(x => this.points.Any(p => p.Face == x.Face)))
                    {
                        int maximum = this.points.Max(x => x.Face);
                        for (int i = 0; i < previousPoints.Count; i++)
                        {
                            previousPoints[i].Face = previousPoints[i].Face + maximum;
                        }
                    }
                    this.points.AddRange(previousPoints);
                    dataGridView.DataSource = this.points;
                }
                // Sorting is turned off on every column, so grid row order matches this.points.
                foreach (var column in dataGridView.Columns)
                    ((DataGridViewColumn)column).SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            catch
            {


            }
            this.Main.getProgressBarItem().Value = 0;
        }

        /// <summary>
        /// Reads a binary laser file one byte at a time and turns each byte into a two-character
        /// upper-case hex string through hextable. Bytes after a 40 byte are grouped into 10-byte
        /// records that begin with 46. Each record is then converted to a Scan point with its
        /// Cartesian position, and points with a signal of 99 or more are dropped.
        /// </summary>
        private List<LaserInformation> OpenFileBinary(string address)
        {
            List<List<string>> lines = new List<List<string>>();
            var hextable = new[]
           {
               "0","1","2","3","4","5","6","7","8","9","A","B","C","D","E","F"
           };
            string result = "";
            bool start = false;

            using (BinaryReader b =
                    new BinaryReader(
                    new FileStream(address, FileMode.Open, FileAccess.Read, FileShare.None, 1024)))
            {
                byte[] line = new byte[] { };
                int position = 0;
                while ((line = b.ReadBytes(1)).Length > 0)
                {
                    result = "";
                    position = 0;
                    for (; position < line.Length - 1; position++)
                    {
                        // ReadBytes(1) returns one byte, so this loop body never runs and result
                        // is the two hex digits built on the next line. Example: byte 233 gives
                        // "E9".
                        result += hextable[(line[position] / 16) % 16] + hextable[line[position] % 16] + " ";
                    }
                    result += hextable[(line[position] / 16) % 16] + hextable[line[position] % 16];
                    if (result == "3a")
                    {
                        break;
                    }
                    else
                    {
                        if (start)
                        {
                            if (lines.Count == 0)
                            {
                                lines.Add(new List<string>());
                            }
                            // A record starts only at a 46 byte. Once started, every following
                            // byte is appended until the record holds ten bytes.
                            if (lines.Last().Count > 0)
                            {
                                lines.Last().Add(result);
                            }
                            else if ((lines.Last().Count == 0) && (result == "46"))
                            {
                                lines.Last().Add(result);
                            }

                            // A complete record that starts with 46 opens the next empty record.
                            // The other branch ends recording when bytes 1–9 are all 20, and
                            // clears the record.
                            if (lines.Last().Count == 10)
                            {
                                if (lines.Last()[0] == "46")
                                {
                                    lines.Add(new List<string>());
                                }
                                else
                                {
                                    bool allSpaces = true;
                                    for (int i = 1; i < 10; i++)
                                    {
                                        if (lines.Last()[i] != "20")
                                        {
                                            allSpaces = false;
                                        }
                                    }
                                    if (allSpaces)
                                    {
                                        start = false;
                                    }
                                    lines.Last().Clear();
                                }
                            }
                        }
                        else if (result == "40")
                        {
                            start = true;
                        }
                    }
                }
            }
            // Only complete 10-byte records are converted. An unfinished last record is discarded.
            lines = lines.Where(x => x.Count == 10).ToList();
            List<LaserInformation> registers = new List<LaserInformation>();
            double radio, signal, HorAngle, VertAngle;

            for (int i = 0; i < lines.Count; i++)
            {
                // Byte pairs are read as big-endian hex. Bytes 2–3 are the radius in hundredths,
                // bytes 4–5 the signal, bytes 6–7 the horizontal angle (negated) and bytes 8–9 the
                // vertical value. Example: 03 E8 is 1000, which gives 10.00.
                radio = Convert.ToInt32(lines[i][2] + lines[i][3], 16) / 100.0;
                signal = Convert.ToInt32(lines[i][4] + lines[i][5], 16) / 100.0;
                HorAngle = -Convert.ToInt32(lines[i][6] + lines[i][7], 16) / 100.0;
                // ToInt16 reads the pair as signed, so FF 38 is −200. The vertical angle is then
                // 90 − (−2.00) = 92, measured from the vertical axis.
                VertAngle = 90 - Convert.ToInt16(lines[i][8] + lines[i][9], 16) / 100.0;
                // Spherical to Cartesian with V from the vertical axis: X = r·sinV·cosH, Y =
                // r·sinV·sinH, Z = r·cosV, each rounded to three decimals. Example: r = 10, V =
                // 90, H = 0 gives (10, 0, 0).
                registers.Add(new LaserInformation()
                {

                    Horizontal = Math.Round(HorAngle, 3),
                    Radio = Math.Round(radio, 3),
                    Signal = Math.Round(signal, 3),
                    Type = "Scan",
                    Vertical = Math.Round(VertAngle, 3),
                    Y = Math.Round(radio * Math.Sin((VertAngle / 180.0 * Math.PI)) * Math.Sin((HorAngle / 180.0 * Math.PI)), 3),
                    X = Math.Round(radio * Math.Sin((VertAngle / 180.0 * Math.PI)) * Math.Cos((HorAngle / 180.0 * Math.PI)), 3),
                    Z = Math.Round((radio * Math.Cos((VertAngle / 180.0 * Math.PI))), 3)

                });
            }
            registers = registers.Where(x => x.Signal < 99).ToList();
            return registers;

        }

        /// <summary>
        /// Reads an .fsc file as text tags. Bytes outside binary blocks are collected as characters
        /// into allResult, a 40 byte switches to block mode, and nine 00 bytes in a row switch
        /// back. Letter tags in the text then give the code (p), instrument height (i), target
        /// height (j), radius (r), horizontal (h) and vertical (v). Each complete r/h/v triple
        /// after a code becomes a point whose type is set from the CodeAndType dialog.
        /// </summary>
        private List<LaserInformation> OpenFileFSC(string address)
        {
            string fsc1 = "";
            string fsc2 = "";
            string fsc3 = "";
            string fsc4 = "";
            List<LaserInformation> registers = new List<LaserInformation>();
            double number;
            string result = "";
            string allResult = "";
            List<string> codes = new List<string>();
            double barLength = 0, barTarget = 0;
            var hextable = new[]
            {
               "0","1","2","3","4","5","6","7","8","9","A","B","C","D","E","F"
            };
            bool startToRead = true;
            using (BinaryReader b =
                    new BinaryReader(
                    new FileStream(address, FileMode.Open, FileAccess.Read, FileShare.None, 1024)))
            {
                byte[] line = new byte[] { };
                int position = 0;
                List<string> lines = new List<string>();
                while ((line = b.ReadBytes(1)).Length > 0)
                {
                    result = "";
                    position = 0;
                    for (; position < line.Length - 1; position++)
                    {
                        result += hextable[(line[position] / 16) % 16] + hextable[line[position] % 16] + " ";
                    }
                    result += hextable[(line[position] / 16) % 16] + hextable[line[position] % 16];
                    if (result == "3a")
                    {
                        break;
                    }
                    else
                    {
                        // Block bytes are only stored in lines and are not converted to points in
                        // this method.
                        if (result == "40" && startToRead)
                        {
                            startToRead = false;
                            lines = new List<string>();
                        }
                        if (startToRead)
                        {
                            allResult = allResult + Convert.ToChar(Convert.ToUInt32(result.Substring(0, 2), 16)).ToString();
                        }
                        else
                        {
                            lines.Add(result);
                        }
                        if (lines.Count >= 9)
                        {
                            bool allZeros = true;
                            for (int i = lines.Count - 9; i < lines.Count; i++)
                            {
                                if (lines[i] != "00")
                                {
                                    allZeros = false;
                                }
                            }
                            if (allZeros)
                            {
                                startToRead = true;
                            }
                        }
                    }
                }
            }
            allResult = allResult.Replace("\r\n", string.Empty);
            try
            {
                codes = new List<string>();
                string cod = "";
                for (int k = 0; k < allResult.Length; k++)
                {

                    try
                    {
                        // A p followed by two characters that NumberComaDotChoose.tryParse accepts
                        // records a code. Setting fsc1 to "-" lets the r/h/v tags that follow be
                        // read.
                        if (allResult.Substring(k, 1).ToLower() == "p" && k < allResult.Length - 2)
                        {
                            cod = allResult.Substring(k + 1, 2);

                            if (NumberComaDotChoose.tryParse(cod))
                            {
                                codes.Add(cod);
                                fsc1 = "-";
                            }
                        }

                        // The instrument height keeps the largest i value in the file, in
                        // hundredths. Example: "150" gives 1.50.
                        if (allResult.Substring(k, 1).ToLower() == "i" && k < allResult.Length - 3)
                        {
                            barLength = NumberComaDotChoose.DotComaSelection(allResult.Substring(k + 1, 3));
                            barLength /= 100;

                            instLength = Math.Max(instLength, barLength);
                        }
                        if (allResult.Substring(k, 1).ToLower() == "j" && k < allResult.Length - 3)
                        {
                            barTarget = NumberComaDotChoose.DotComaSelection(allResult.Substring(k + 1, 3));
                            barTarget /= 100;
                        }
                        if (fsc1 != "")
                        {
                            if (allResult.Substring(k, 1).ToLower() == "r" && k < allResult.Length - 1)
                            {
                                string fsc = "";
                                // Collects the single digits right after the tag letter. The v tag
                                // also accepts + and −.
                                for (int i = 1; Double.TryParse(allResult.Substring(k + i, 1), out number) && (k + i) < allResult.Length; i++)
                                {
                                    fsc += allResult.Substring(k + i, 1);
                                }
                                fsc2 = fsc;
                            }
                            if (allResult.Substring(k, 1).ToLower() == "h" && k < allResult.Length - 1)
                            {
                                string fsc = "";
                                for (int i = 1; Double.TryParse(allResult.Substring(k + i, 1), out number) && (k + i) < allResult.Length; i++)
                                {
                                    fsc += allResult.Substring(k + i, 1);
                                }
                                fsc4 = fsc;
                            }
                            if (allResult.Substring(k, 1).ToLower() == "v" && k < allResult.Length - 1)
                            {
                                string fsc = "";
                                for (int i = 1;
                                    (Double.TryParse(allResult.Substring(k + i, 1), out number) && (k + i) < allResult.Length) ||
                                    (allResult.Substring(k + i, 1) == "+" || allResult.Substring(k + i, 1) == "-"); i++)
                                {
                                    fsc += allResult.Substring(k + i, 1);
                                }
                                fsc3 = fsc;
                            }
                            // A point is built only once radius, horizontal and vertical strings
                            // are all present, and all three are cleared afterwards. A radius
                            // field read as 1234 gives 12.34, and the target height is subtracted
                            // from Z.
                            if (fsc2 != "" && fsc3 != "" && fsc4 != "")
                            {

                                double radio = NumberComaDotChoose.DotComaSelection(fsc2) / 100.0;
                                double HorAngle = -NumberComaDotChoose.DotComaSelection(fsc4) / 100.0;
                                double VertAngle = 90 - NumberComaDotChoose.DotComaSelection(fsc3) / 100;

                                if (radio > 0)
                                {
                                    registers.Add(new LaserInformation()
                                    {

                                        Horizontal = Math.Round(HorAngle, 3),
                                        Radio = Math.Round(radio, 3),
                                        Signal = 0,
                                        Type = fsc1,
                                        Vertical = Math.Round(VertAngle, 3),
                                        Y = Math.Round(radio * Math.Sin((VertAngle / 180.0 * Math.PI)) * Math.Sin((HorAngle / 180.0 * Math.PI)), 3),
                                        X = Math.Round(radio * Math.Sin((VertAngle / 180.0 * Math.PI)) * Math.Cos((HorAngle / 180.0 * Math.PI)), 3),
                                        Z = Math.Round((radio * Math.Cos((VertAngle / 180.0 * Math.PI))), 3) - barTarget,
                                        Code = cod,
                                        barLength = 0,
                                    });
                                }
                                fsc2 = "";
                                fsc3 = "";
                                fsc4 = "";
                            }
                        }
                    }
                    catch
                    {

                    }
                }
            }
            catch (Exception)
            {
            }

            // The user maps each distinct code to a type. Records whose code has no mapping are
            // typed "-".
            codes = codes.Distinct().ToList();
            WinFormsGraphicsDevice.Controles.Import.CodeAndType CAT = new WinFormsGraphicsDevice.Controles.Import.CodeAndType(this, codes, false);
            CAT.isRenishaw();
            CAT.ShowDialog(this);
            for (int i = 0; i < registers.Count; i++)
            {
                if (codeAndType.Any(x => x.code == registers[i].Code))
                {
                    registers[i].Type = codeAndType.First(x => x.code == registers[i].Code).type;
                }
                else
                {
                    registers[i].Type = "-";
                }
            }

            return registers;
        }
        /// <summary>
        /// The .fsc reader used by FileOk. It gives each binary scan record and each text triple a
        /// face number and can convert feet to metres. Text before each 40 byte is parsed when that
        /// byte arrives, so instrument height, target height and face apply to the block that
        /// follows. Text after the last block is parsed after the read loop. All exceptions are
        /// swallowed, and whatever was read so far is returned.
        /// </summary>
        private List<LaserInformation> OpenFSC(string address)
        {
            List<LaserInformation> registers = new List<LaserInformation>();
            List<string> codes = new List<string>();
            double barTarget = 0;
            try
            {
                // When the project is not metric and the user confirms feet, distances are divided
                // by 3.281. Example: a radius of 32.81 becomes 10.00.
                double correctionY = 1;
                if (!Main.getConfiguration().IsMetric)
                {
                    if (System.Windows.Forms.MessageBox.Show("Would you like to import these data in ft (radio and instrument length)?", "Message",
                   MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        correctionY = 3.281;
                    }
                }

                var hextable = new[]
                {
               "0","1","2","3","4","5","6","7","8","9","A","B","C","D","E","F"
            };
                string result = "";
                string resultString = "";
                bool start = false;
                int face = 0;
                List<List<string>> lines = new List<List<string>>();
                List<string> linesIncompleted = new List<string>();
                using (BinaryReader b =
                        new BinaryReader(
                        new FileStream(address, FileMode.Open, FileAccess.Read, FileShare.None, 1024)))
                {
                    byte[] line = new byte[] { };
                    int position = 0;
                    while ((line = b.ReadBytes(1)).Length > 0)
                    {
                        result = "";
                        position = 0;
                        for (; position < line.Length - 1; position++)
                        {
                            result += hextable[(line[position] / 16) % 16] + hextable[line[position] % 16] + " ";
                        }
                        result += hextable[(line[position] / 16) % 16] + hextable[line[position] % 16];
                        if (result == "3a")
                        {
                            break;
                        }
                        else
                        {
                            if (start)
                            {
                                if (lines.Count == 0)
                                {
                                    lines.Add(new List<string>());
                                }
                                // Inside a block, a record begins at a 46 byte and takes ten
                                // bytes. FF bytes seen while no record is open, followed by 00
                                // bytes, are counted in linesIncompleted.
                                if (lines.Last().Count > 0)
                                {
                                    lines.Last().Add(result);
                                }
                                else if (result == "46")
                                {
                                    lines.Last().Add(result);
                                    linesIncompleted = new List<string>();
                                }
                                else if (result == "FF")
                                {
                                    linesIncompleted.Add(result);
                                }
                                else if (linesIncompleted.Count > 0 && result == "00")
                                {
                                    linesIncompleted.Add(result);
                                }


                                // A full record opens the next one, so records are exactly ten
                                // bytes long.
                                if (lines.Last().Count >= 10)
                                {
                                    lines.Add(new List<string>());
                                }
                                // Ten counted FF/00 bytes end the block. Its complete records are
                                // converted and the collections are reset for the next block.
                                if (linesIncompleted.Count == 10)
                                {
                                    start = false;
                                    lines.Last().Clear();
                                    lines = lines.Where(x => x.Count == 10).ToList();
                                    for (int i = 0; i < lines.Count; i++)
                                    {
                                        double radio = Convert.ToInt32(lines[i][2] + lines[i][3], 16) / 100.0 / correctionY;
                                        double signal = Convert.ToInt32(lines[i][4] + lines[i][5], 16) / 100.0;
                                        // The horizontal sign follows horizontalDirection. With
                                        // the switch off (−1), a raw 9000 gives +90 instead of
                                        // −90.
                                        double HorAngle = -horizontalDirection * Convert.ToInt32(lines[i][6] + lines[i][7], 16) / 100.0;
                                        double VertAngle = 90 - Convert.ToInt16(lines[i][8] + lines[i][9], 16) / 100.0;
                                        // Scan records are kept only with a signal below 99 and a
                                        // vertical angle from 0 to 180.
                                        if (signal < 99 && VertAngle >= 0 && VertAngle <= 180)
                                        {
                                            registers.Add(new LaserInformation()
                                            {

                                                Horizontal = Math.Round(HorAngle, 3),
                                                Radio = Math.Round(radio, 3),
                                                Signal = Math.Round(signal, 3),
                                                Type = "Scan",
                                                Vertical = Math.Round(VertAngle, 3),
                                                Y = Math.Round(radio * Math.Sin((VertAngle / 180.0 * Math.PI)) * Math.Sin((HorAngle / 180.0 * Math.PI)), 3),
                                                X = Math.Round(radio * Math.Sin((VertAngle / 180.0 * Math.PI)) * Math.Cos((HorAngle / 180.0 * Math.PI)), 3),
                                                Z = Math.Round((radio * Math.Cos((VertAngle / 180.0 * Math.PI))), 3),
                                                Face = face,
                                            });
                                        }
                                    }
                                    lines = new List<List<string>>();
                                    linesIncompleted = new List<string>();
                                }
                            }
                            else if (result == "40")
                            {
                                start = true;
                                // Line breaks are removed so tags split across lines still read as
                                // one string. The header text is parsed here and then emptied so
                                // it is not parsed again.
                                resultString = resultString.Replace("\r\n", string.Empty);
                                if (resultString.Length > 0)
                                {
                                    string fsc1 = "";
                                    string fsc2 = "";
                                    string fsc3 = "";
                                    double number;
                                    string stringCode = "";
                                    for (int i = 0; i < resultString.Length; i++)
                                    {

                                        try
                                        {
                                            if (resultString.Substring(i, 1).ToLower() == "p" && i < resultString.Length - 2)
                                            {
                                                stringCode = resultString.Substring(i + 1, 2);
                                                if (NumberComaDotChoose.tryParse(stringCode))
                                                {
                                                    codes.Add(stringCode);
                                                }
                                            }
                                            if (resultString.Substring(i, 1).ToLower() == "i" && i < resultString.Length - 3)
                                            {
                                                instLength = NumberComaDotChoose.DotComaSelection(resultString.Substring(i + 1, 3)) / 100.0 / correctionY;

                                            }
                                            if (resultString.Substring(i, 1).ToLower() == "j" && i < resultString.Length - 3)
                                            {
                                                barTarget = NumberComaDotChoose.DotComaSelection(resultString.Substring(i + 1, 3)) / correctionY;
                                                barTarget /= 100;
                                            }

                                            if (resultString.Substring(i, 1).ToLower() == "f" && i < resultString.Length - 3)
                                            {
                                                // f sets the face number for every following point,
                                                // text or binary, until the next f tag.
                                                face = (int)NumberComaDotChoose.DotComaSelection(resultString.Substring(i + 1, 2));
                                            }
                                            if (resultString.Substring(i, 1).ToLower() == "r" && i < resultString.Length - 1)
                                            {
                                                string fsc = "";
                                                for (int j = 1; (i + j) < resultString.Length && Double.TryParse(resultString.Substring(i + j, 1), out number); j++)
                                                {
                                                    fsc += resultString.Substring(i + j, 1);
                                                }
                                                fsc1 = fsc;
                                            }
                                            if (resultString.Substring(i, 1).ToLower() == "h" && i < resultString.Length - 1)
                                            {
                                                string fsc = "";
                                                for (int j = 1; (i + j) < resultString.Length && Double.TryParse(resultString.Substring(i + j, 1), out number); j++)
                                                {
                                                    fsc += resultString.Substring(i + j, 1);
                                                }
                                                fsc3 = fsc;
                                            }
                                            if (resultString.Substring(i, 1).ToLower() == "v" && i < resultString.Length - 1)
                                            {
                                                string fsc = "";
                                                for (int j = 1;
                                                    (i + j) < resultString.Length && (Double.TryParse(resultString.Substring(i + j, 1), out number) ||
                                                    resultString.Substring(i + j, 1) == "+" || resultString.Substring(i + j, 1) == "-"); j++)
                                                {
                                                    fsc += resultString.Substring(i + j, 1);
                                                }
                                                fsc2 = fsc;
                                            }
                                            if (fsc1 != "" && fsc2 != "" && fsc3 != "")
                                            {
                                                // Text triples get Type "-" and the current code.
                                                // The radius is divided by 100 and by correctionY,
                                                // and the target height is subtracted from Z.
                                                double radio = NumberComaDotChoose.DotComaSelection(fsc1) / 100 / correctionY;
                                                double HorAngle = -horizontalDirection * NumberComaDotChoose.DotComaSelection(fsc3) / 100.0;
                                                double VertAngle = 90 - NumberComaDotChoose.DotComaSelection(fsc2) / 100;

                                                if (radio > 0)
                                                {
                                                    registers.Add(new LaserInformation()
                                                    {

                                                        Horizontal = Math.Round(HorAngle, 3),
                                                        Radio = Math.Round(radio, 3),
                                                        Signal = 0,
                                                        Type = "-",
                                                        Vertical = Math.Round(VertAngle, 3),
                                                        Y = Math.Round(radio * Math.Sin((VertAngle / 180.0 * Math.PI)) * Math.Sin((HorAngle / 180.0 * Math.PI)), 3),
                                                        X = Math.Round(radio * Math.Sin((VertAngle / 180.0 * Math.PI)) * Math.Cos((HorAngle / 180.0 * Math.PI)), 3),
                                                        Z = Math.Round((radio * Math.Cos((VertAngle / 180.0 * Math.PI))), 3) - barTarget,
                                                        Code = stringCode,
                                                        barLength = 0,
                                                        Face = face
                                                    });
                                                }
                                                fsc1 = "";
                                                fsc2 = "";
                                                fsc3 = "";
                                            }
                                        }
                                        catch
                                        {

                                        }
                                    }
                                    resultString = "";
                                }
                            }
                            else
                            {
                                resultString = resultString + Convert.ToChar(Convert.ToUInt32(result.Substring(0, 2), 16)).ToString();
                            }
                        }
                    }

                    // Text after the last block, with no 40 byte following it, is parsed here with
                    // the same tag rules.
                    resultString = resultString.Replace("\r\n", string.Empty);
                    if (resultString.Length > 0)
                    {
                        string fsc1 = "";
                        string fsc2 = "";
                        string fsc3 = "";
                        double number;
                        string stringCode = "";
                        for (int i = 0; i < resultString.Length; i++)
                        {

                            try
                            {
                                if (resultString.Substring(i, 1).ToLower() == "p" && i < resultString.Length - 2)
                                {
                                    stringCode = resultString.Substring(i + 1, 2);
                                    if (NumberComaDotChoose.tryParse(stringCode))
                                    {
                                        codes.Add(stringCode);
                                    }
                                }
                                if (resultString.Substring(i, 1).ToLower() == "i" && i < resultString.Length - 3)
                                {
                                    instLength = NumberComaDotChoose.DotComaSelection(resultString.Substring(i + 1, 3)) / 100.0 / correctionY;

                                }
                                if (resultString.Substring(i, 1).ToLower() == "j" && i < resultString.Length - 3)
                                {
                                    barTarget = NumberComaDotChoose.DotComaSelection(resultString.Substring(i + 1, 3)) / correctionY;
                                    barTarget /= 100;
                                }
                                if (resultString.Substring(i, 1).ToLower() == "f" && i < resultString.Length - 3)
                                {
                                    face = (int)NumberComaDotChoose.DotComaSelection(resultString.Substring(i + 1, 2));
                                }
                                if (resultString.Substring(i, 1).ToLower() == "r" && i < resultString.Length - 1)
                                {
                                    string fsc = "";
                                    for (int j = 1; (i + j) < resultString.Length && Double.TryParse(resultString.Substring(i + j, 1), out number); j++)
                                    {
                                        fsc += resultString.Substring(i + j, 1);
                                    }
                                    fsc1 = fsc;
                                }
                                if (resultString.Substring(i, 1).ToLower() == "h" && i < resultString.Length - 1)
                                {
                                    string fsc = "";
                                    for (int j = 1; (i + j) < resultString.Length && Double.TryParse(resultString.Substring(i + j, 1), out number); j++)
                                    {
                                        fsc += resultString.Substring(i + j, 1);
                                    }
                                    fsc3 = fsc;
                                }
                                if (resultString.Substring(i, 1).ToLower() == "v" && i < resultString.Length - 1)
                                {
                                    string fsc = "";
                                    for (int j = 1;
                                        (i + j) < resultString.Length && (Double.TryParse(resultString.Substring(i + j, 1), out number) ||
                                        resultString.Substring(i + j, 1) == "+" || resultString.Substring(i + j, 1) == "-"); j++)
                                    {
                                        fsc += resultString.Substring(i + j, 1);
                                    }
                                    fsc2 = fsc;
                                }
                                if (fsc1 != "" && fsc2 != "" && fsc3 != "")
                                {
                                    double radio = NumberComaDotChoose.DotComaSelection(fsc1) / 100 / correctionY;
                                    double HorAngle = -horizontalDirection * NumberComaDotChoose.DotComaSelection(fsc3) / 100.0;
                                    double VertAngle = 90 - NumberComaDotChoose.DotComaSelection(fsc2) / 100;

                                    if (radio > 0)
                                    {
                                        registers.Add(new LaserInformation()
                                        {

                                            Horizontal = Math.Round(HorAngle, 3),
                                            Radio = Math.Round(radio, 3),
                                            Signal = 0,
                                            Type = "-",
                                            Vertical = Math.Round(VertAngle, 3),
                                            Y = Math.Round(radio * Math.Sin((VertAngle / 180.0 * Math.PI)) * Math.Sin((HorAngle / 180.0 * Math.PI)), 3),
                                            X = Math.Round(radio * Math.Sin((VertAngle / 180.0 * Math.PI)) * Math.Cos((HorAngle / 180.0 * Math.PI)), 3),
                                            Z = Math.Round((radio * Math.Cos((VertAngle / 180.0 * Math.PI))), 3) - barTarget,
                                            Code = stringCode,
                                            barLength = 0,
                                            Face = face
                                        });
                                    }
                                    fsc1 = "";
                                    fsc2 = "";
                                    fsc3 = "";
                                }
                            }
                            catch
                            {

                            }
                        }
                        resultString = "";
                    }
                }


                // Codes come from the records themselves. Scan records carry no Code, so they are
                // not listed.
                codes = registers.Select(x => x.Code).Distinct().Where(x => x != null).ToList();
                WinFormsGraphicsDevice.Controles.Import.CodeAndType CAT = new WinFormsGraphicsDevice.Controles.Import.CodeAndType(this, codes, false);
                CAT.isRenishaw();

                CAT.ShowDialog(this);
                for (int i = 0; i < registers.Count; i++)
                {
                    if (codeAndType.Any(x => x.code == registers[i].Code))
                    {
                        registers[i].Type = codeAndType.First(x => x.code == registers[i].Code).type;
                    }
                }
                // Text points whose code the user did not map keep Type "-" and are removed here.
                // Binary records stay Scan unless codeAndType holds an entry matching their null
                // Code.
                registers = registers.Where(x => x.Type != "-").ToList();
            }
            catch (Exception)
            {
            }

            return registers;
        }

        /// <summary>
        /// Reads a .cdu/.smd text file as one string with line breaks removed, parses it with the
        /// same letter tags as the .fsc text, plus f for the face, and returns points typed through
        /// the CodeAndType dialog. The position formula differs from the FSC readers: X uses sinH,
        /// Y uses cosH, the angle is not negated, and the instrument height is added to Z.
        /// </summary>
        private List<LaserInformation> OpenFileCDU(string address)
        {

            // The shared target height is reset, so a value from an earlier file does not carry
            // over.
            barTarget = 0;
            string fsc1 = "";
            string fsc2 = "";
            string fsc3 = "";
            string fsc4 = "";
            int fsc5 = 1;
            List<LaserInformation> registers = new List<LaserInformation>();
            double number;
            StreamReader reader = new StreamReader(address);
            string allResult = "";
            List<string> codes = new List<string>();

            double barLength = 0, bartTarget = 0;
            try
            {
                while (!reader.EndOfStream)
                {
                    string line = reader.ReadLine();
                    allResult = allResult + line;
                }
                reader.Close();

                codes = new List<string>();
                string cod = "";
                for (int i = 0; i < allResult.Length; i++)
                {

                    if (allResult.Substring(i, 1).ToLower() == "p" && i < allResult.Length - 2)
                    {
                        cod = allResult.Substring(i + 1, 2);

                        if (NumberComaDotChoose.tryParse(cod))
                        {
                            codes.Add(cod);
                            fsc1 = "-";
                        }
                    }
                    if (allResult.Substring(i, 1).ToLower() == "i" && i < allResult.Length - 3)
                    {
                        barLength = NumberComaDotChoose.DotComaSelection(allResult.Substring(i + 1, 3));
                        barLength /= 100;
                    }
                    if (allResult.Substring(i, 1).ToLower() == "f" && i < allResult.Length - 3)
                    {
                        fsc5 = (int)NumberComaDotChoose.DotComaSelection(allResult.Substring(i + 1, 2));
                    }
                    // Only non-negative j values replace the shared barTarget. Each record's
                    // barLength field stores the latest j value read.
                    if (allResult.Substring(i, 1).ToLower() == "j" && i < allResult.Length - 3)
                    {
                        bartTarget = NumberComaDotChoose.DotComaSelection(allResult.Substring(i + 1, 3));
                        bartTarget /= 100;
                        if (bartTarget >= 0)
                        {
                            barTarget = (float)bartTarget;
                        }
                    }
                    if (fsc1 != "")
                    {
                        if (allResult.Substring(i, 1).ToLower() == "r" && i < allResult.Length - 1)
                        {
                            string fsc = "";
                            for (int j = 1; (i + j) < allResult.Length && Double.TryParse(allResult.Substring(i + j, 1), out number); j++)
                            {
                                fsc += allResult.Substring(i + j, 1);
                            }
                            fsc2 = fsc;
                        }
                        if (allResult.Substring(i, 1).ToLower() == "h" && i < allResult.Length - 1)
                        {
                            string fsc = "";
                            for (int j = 1; (i + j) < allResult.Length && Double.TryParse(allResult.Substring(i + j, 1), out number); j++)
                            {
                                fsc += allResult.Substring(i + j, 1);
                            }
                            fsc4 = fsc;
                        }
                        if (allResult.Substring(i, 1).ToLower() == "v" && i < allResult.Length - 1)
                        {
                            string fsc = "";
                            for (int j = 1;
                                (i + j) < allResult.Length && (Double.TryParse(allResult.Substring(i + j, 1), out number) ||
                                allResult.Substring(i + j, 1) == "+" || allResult.Substring(i + j, 1) == "-"); j++)
                            {
                                fsc += allResult.Substring(i + j, 1);
                            }
                            fsc3 = fsc;
                        }
                        // Example: r = 1000, V = 0, H = 9000 give radius 10, vertical 90,
                        // horizontal 90, so X = 10, Y = 0. With i = 150 and j = 020, Z = 0 + 1.5 −
                        // 0.2 = 1.3.
                        if (fsc2 != "" && fsc3 != "" && fsc4 != "")
                        {

                            double radio = NumberComaDotChoose.DotComaSelection(fsc2) / 100.0;
                            double HorAngle = NumberComaDotChoose.DotComaSelection(fsc4) / 100.0;
                            double VertAngle = 90 - NumberComaDotChoose.DotComaSelection(fsc3) / 100;

                            if (radio > 0)
                            {
                                registers.Add(new LaserInformation()
                                {

                                    Horizontal = Math.Round(HorAngle, 3),
                                    Radio = Math.Round(radio, 3),
                                    Signal = 0,
                                    Type = fsc1,
                                    Vertical = Math.Round(VertAngle, 3),
                                    X = Math.Round(radio * Math.Sin((VertAngle / 180.0 * Math.PI)) * Math.Sin((HorAngle / 180.0 * Math.PI)), 3),
                                    Y = Math.Round(radio * Math.Sin((VertAngle / 180.0 * Math.PI)) * Math.Cos((HorAngle / 180.0 * Math.PI)), 3),
                                    Z = Math.Round((radio * Math.Cos((VertAngle / 180.0 * Math.PI))), 3) + barLength - barTarget,
                                    Code = cod,
                                    Face = fsc5,
                                    barLength = bartTarget
                                });
                            }

                            fsc1 = "";
                            fsc2 = "";
                            fsc3 = "";
                            fsc4 = "";
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            codes = codes.Distinct().ToList();
            try
            {
                // The true argument and the missing isRenishaw call set this dialog up differently
                // from the FSC readers.
                WinFormsGraphicsDevice.Controles.Import.CodeAndType CAT = new WinFormsGraphicsDevice.Controles.Import.CodeAndType(this, codes, true);
                CAT.ShowDialog(this);
                for (int i = 0; i < registers.Count; i++)
                {
                    if (codeAndType.Any(x => x.code == registers[i].Code))
                    {
                        registers[i].Type = codeAndType.First(x => x.code == registers[i].Code).type;
                    }
                    else
                    {
                        registers[i].Type = "-";
                    }
                    // Hole, mark and reference points lose the target height a second time. In the
                    // example above a hole ends at Z = 1.1.
                    if (registers[i].Type.ToLower() == "hole" || registers[i].Type.ToLower() == "mark" || registers[i].Type.ToLower() == "reference")
                    {
                        registers[i].Z -= barTarget;
                    }
                }
            }
            catch
            {
            }

            return registers;
        }

        /// <summary>
        /// Reads a .dm4 file line by line into comma-separated fields. When any line begins with
        /// one of the labelled headings, the work goes to OpenFileDM4_2. Otherwise the number in
        /// field 1 selects the meaning: 10 starts a profile numbered by field 2, 8 sets barSize, 11
        /// sets the current code, and 3 with field 0 equal to 8 is a measurement. Profiles left
        /// with one point or none after typing are dropped.
        /// </summary>
        private List<dm4FileAndProfile> OpenFileDM4(string address)
        {
            // barTarget is reset, and nothing later in this method assigns it.
            barTarget = 0;
            List<dm4FileAndProfile> registers = new List<dm4FileAndProfile>();
            StreamReader reader = new StreamReader(address);
            List<string> codes = new List<string>();
            double barLength = 1.5;
            double barSize = 2;
            List<List<string>> resultsDm4 = new List<List<string>>();
            try
            {
                while (!reader.EndOfStream)
                {
                    string line = reader.ReadLine();
                    List<string> result = getDm4FromString(line);
                    if (result.Count > 0)
                    {
                        resultsDm4.Add(result);
                    }
                }
                reader.Close();

                if (resultsDm4.Any(x => new List<string>() { "Ht of Inst", "Date", "Face no.", "Measurement Code", "Measured Data" }.Any(p => p == x.First())))
                {
                    return OpenFileDM4_2(resultsDm4);
                }

                codes = new List<string>();
                barSize = 2;
                double code = 0;
                for (int i = 0; i < resultsDm4.Count; i++)
                {
                    if (resultsDm4[i].Count >= 3)
                    {
                        // Convert.ToInt32 throws on a non-integer field. The catch below then
                        // shows the message and keeps the profiles read so far.
                        switch (Convert.ToInt32(resultsDm4[i][1]))
                        {
                            case 10:
                                registers.Add(new dm4FileAndProfile()
                                {
                                    data = new List<LaserInformation>(),
                                    profile = Convert.ToInt32(resultsDm4[i][2]),
                                    transform = new List<Microsoft.Xna.Framework.Vector3>(),
                                });
                                break;
                            case 8:
                                barSize = NumberComaDotChoose.DotComaSelection(resultsDm4[i][2]);
                                break;
                            case 11:
                                code = NumberComaDotChoose.DotComaSelection(resultsDm4[i][2]);
                                codes.Add(code.ToString());
                                break;
                            case 3:
                                // Six or more fields carry radius, vertical angle, horizontal
                                // angle and signal in fields 2–5. Five fields carry no signal.
                                // Measurements before any profile line go into profile 1.
                                if (resultsDm4[i].Count >= 6 && Convert.ToInt32(resultsDm4[i][0]) == 8)
                                {

                                    if (registers.Count == 0)
                                    {
                                        registers.Add(new dm4FileAndProfile()
                                        {
                                            data = new List<LaserInformation>(),
                                            profile = 1,
                                            transform = new List<Microsoft.Xna.Framework.Vector3>(),
                                        });
                                    }
                                    // The vertical angle is used as read, from the vertical axis,
                                    // and the horizontal angle is negated. Results are not
                                    // rounded. Example: r = 10, V = 90, H = 90 gives X ≈ 0, Y =
                                    // −10, Z ≈ 0.
                                    registers.Last().data.Add(new LaserInformation()
                                    {
                                        Code = code.ToString(),
                                        Radio = NumberComaDotChoose.DotComaSelection(resultsDm4[i][2]),
                                        Vertical = NumberComaDotChoose.DotComaSelection(resultsDm4[i][3]),
                                        Horizontal = NumberComaDotChoose.DotComaSelection(resultsDm4[i][4]),
                                        Signal = NumberComaDotChoose.DotComaSelection(resultsDm4[i][5]),
                                        Type = "",
                                        Z = NumberComaDotChoose.DotComaSelection(resultsDm4[i][2]) * Math.Cos((NumberComaDotChoose.DotComaSelection(resultsDm4[i][3]) / 180.00) * Math.PI),
                                        X = NumberComaDotChoose.DotComaSelection(resultsDm4[i][2]) * Math.Sin((NumberComaDotChoose.DotComaSelection(resultsDm4[i][3]) / 180.00) * Math.PI) * Math.Cos((-NumberComaDotChoose.DotComaSelection(resultsDm4[i][4]) / 180.00) * Math.PI),
                                        Y = NumberComaDotChoose.DotComaSelection(resultsDm4[i][2]) * Math.Sin((NumberComaDotChoose.DotComaSelection(resultsDm4[i][3]) / 180.00) * Math.PI) * Math.Sin((-NumberComaDotChoose.DotComaSelection(resultsDm4[i][4]) / 180.00) * Math.PI),
                                    });
                                }
                                else if (resultsDm4[i].Count == 5 && Convert.ToInt32(resultsDm4[i][0]) == 8)
                                {
                                    if (registers.Count == 0)
                                    {
                                        registers.Add(new dm4FileAndProfile()
                                        {
                                            data = new List<LaserInformation>(),
                                            profile = 1,
                                            transform = new List<Microsoft.Xna.Framework.Vector3>(),
                                        });
                                    }
                                    registers.Last().data.Add(new LaserInformation()
                                    {
                                        Code = code.ToString(),
                                        Radio = NumberComaDotChoose.DotComaSelection(resultsDm4[i][2]),
                                        Vertical = NumberComaDotChoose.DotComaSelection(resultsDm4[i][3]),
                                        Horizontal = NumberComaDotChoose.DotComaSelection(resultsDm4[i][4]),
                                        Signal = 0,
                                        Type = "",
                                        Z = NumberComaDotChoose.DotComaSelection(resultsDm4[i][2]) * Math.Cos((NumberComaDotChoose.DotComaSelection(resultsDm4[i][3]) / 180.00) * Math.PI),
                                        X = NumberComaDotChoose.DotComaSelection(resultsDm4[i][2]) * Math.Sin((NumberComaDotChoose.DotComaSelection(resultsDm4[i][3]) / 180.00) * Math.PI) * Math.Cos((-NumberComaDotChoose.DotComaSelection(resultsDm4[i][4]) / 180.00) * Math.PI),
                                        Y = NumberComaDotChoose.DotComaSelection(resultsDm4[i][2]) * Math.Sin((NumberComaDotChoose.DotComaSelection(resultsDm4[i][3]) / 180.00) * Math.PI) * Math.Sin((-NumberComaDotChoose.DotComaSelection(resultsDm4[i][4]) / 180.00) * Math.PI),
                                    });
                                }
                                break;
                            default:
                                break;
                        }

                    }
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message);
            }

            codes = codes.Distinct().ToList();
            try
            {
                // barSize, 2 unless a kind-8 line changed it, is passed to the dialog as a
                // decimal.
                WinFormsGraphicsDevice.Controles.Import.CodeAndType CAT = new WinFormsGraphicsDevice.Controles.Import.CodeAndType(this, codes, true, (decimal)barSize);
                CAT.ShowDialog(this);
                for (int i = 0; i < registers.Count; i++)
                {
                    for (int j = 0; j < registers[i].data.Count; j++)
                    {
                        if (codeAndType.Any(x => x.code == registers[i].data[j].Code))
                        {
                            registers[i].data[j].Type = codeAndType.First(x => x.code == registers[i].data[j].Code).type;
                        }
                        else
                        {
                            registers[i].data[j].Type = "-";
                        }
                        // Hole, mark, lm, rm and reference points lose barTarget. Every point then
                        // gains barLength, which is fixed at 1.5 in this format.
                        if (registers[i].data[j].Type.ToLower() == "hole" || registers[i].data[j].Type.ToLower() == "mark" ||
                            registers[i].data[j].Type.ToLower() == "lm" || registers[i].data[j].Type.ToLower() == "rm" ||
                            registers[i].data[j].Type.ToLower() == "reference")
                        {
                            registers[i].data[j].Z -= barTarget;
                        }
                        registers[i].data[j].Z += barLength;
                    }
                }
                for (int i = 0; i < registers.Count; i++)
                {
                    // Profiles are rebuilt with only typed points (not "-" or "") and an empty
                    // transform list.
                    registers[i] = new dm4FileAndProfile()
                    {
                        data = registers[i].data.Where(x => x.Type != "-" && x.Type != "").ToList(),
                        profile = registers[i].profile,
                        transform = new List<Microsoft.Xna.Framework.Vector3>(),
                    };
                }
                registers = registers.Where(x => x.data.Count > 1).ToList();
            }
            catch
            {
            }

            return registers;
        }

        /// <summary>
        /// Reads .dm4 files whose lines begin with labels. "Face no." starts a profile, "Ht of
        /// Inst" sets the height added to every Z, "Measurement Code" sets the current code, and
        /// "Measured Data" gives radius, vertical and horizontal angles and an optional signal in
        /// fields 1–4. Typing, corrections and filtering match OpenFileDM4.
        /// </summary>
        private List<dm4FileAndProfile> OpenFileDM4_2(List<List<string>> resultsDm4)
        {
            barTarget = 0;
            List<dm4FileAndProfile> registers = new List<dm4FileAndProfile>();
            List<string> codes = new List<string>();
            double barLength = 1.5;
            double barSize = 2;
            try
            {
                codes = new List<string>();
                barSize = 2;
                double code = 0;
                for (int i = 0; i < resultsDm4.Count; i++)
                {
                    if (resultsDm4[i].Count >= 2)
                    {
                        // Labels are compared after Trim, so spaces around them are ignored.
                        // Labels not listed here are skipped.
                        switch (resultsDm4[i][0].Trim())
                        {
                            case "Face no.":
                                registers.Add(new dm4FileAndProfile()
                                {
                                    data = new List<LaserInformation>(),
                                    profile = Convert.ToInt32(resultsDm4[i][1]),
                                    transform = new List<Microsoft.Xna.Framework.Vector3>(),
                                });
                                break;
                            case "Ht of Inst":
                                // Unlike the other DM4 layout, the instrument height comes from
                                // the file, so a value of 1.8 raises every point by 1.8.
                                barLength = NumberComaDotChoose.DotComaSelection(resultsDm4[i][1]);
                                break;
                            case "Measurement Code":
                                code = NumberComaDotChoose.DotComaSelection(resultsDm4[i][1]);
                                codes.Add(code.ToString());
                                break;
                            case "Measured Data":
                                // Five or more fields include a signal. Exactly four fields give
                                // signal 0, and fewer are ignored.
                                if (resultsDm4[i].Count >= 5 && resultsDm4[i][0].Trim() == "Measured Data")
                                {

                                    if (registers.Count == 0)
                                    {
                                        registers.Add(new dm4FileAndProfile()
                                        {
                                            data = new List<LaserInformation>(),
                                            profile = 1,
                                            transform = new List<Microsoft.Xna.Framework.Vector3>(),
                                        });
                                    }
                                    registers.Last().data.Add(new LaserInformation()
                                    {
                                        Code = code.ToString(),
                                        Radio = NumberComaDotChoose.DotComaSelection(resultsDm4[i][1]),
                                        Vertical = NumberComaDotChoose.DotComaSelection(resultsDm4[i][2]),
                                        Horizontal = NumberComaDotChoose.DotComaSelection(resultsDm4[i][3]),
                                        Signal = NumberComaDotChoose.DotComaSelection(resultsDm4[i][4]),
                                        Type = "",
                                        Z = NumberComaDotChoose.DotComaSelection(resultsDm4[i][1]) * Math.Cos((NumberComaDotChoose.DotComaSelection(resultsDm4[i][2]) / 180.00) * Math.PI),
                                        X = NumberComaDotChoose.DotComaSelection(resultsDm4[i][1]) * Math.Sin((NumberComaDotChoose.DotComaSelection(resultsDm4[i][2]) / 180.00) * Math.PI) * Math.Cos((-NumberComaDotChoose.DotComaSelection(resultsDm4[i][3]) / 180.00) * Math.PI),
                                        Y = NumberComaDotChoose.DotComaSelection(resultsDm4[i][1]) * Math.Sin((NumberComaDotChoose.DotComaSelection(resultsDm4[i][2]) / 180.00) * Math.PI) * Math.Sin((-NumberComaDotChoose.DotComaSelection(resultsDm4[i][3]) / 180.00) * Math.PI),
                                    });
                                }
                                else if (resultsDm4[i].Count == 4 && resultsDm4[i][0].Trim() == "Measured Data")
                                {
                                    if (registers.Count == 0)
                                    {
                                        registers.Add(new dm4FileAndProfile()
                                        {
                                            data = new List<LaserInformation>(),
                                            profile = 1,
                                            transform = new List<Microsoft.Xna.Framework.Vector3>(),
                                        });
                                    }
                                    registers.Last().data.Add(new LaserInformation()
                                    {
                                        Code = code.ToString(),
                                        Radio = NumberComaDotChoose.DotComaSelection(resultsDm4[i][1]),
                                        Vertical = NumberComaDotChoose.DotComaSelection(resultsDm4[i][2]),
                                        Horizontal = NumberComaDotChoose.DotComaSelection(resultsDm4[i][3]),
                                        Signal = 0,
                                        Type = "",
                                        Z = NumberComaDotChoose.DotComaSelection(resultsDm4[i][1]) * Math.Cos((NumberComaDotChoose.DotComaSelection(resultsDm4[i][2]) / 180.00) * Math.PI),
                                        X = NumberComaDotChoose.DotComaSelection(resultsDm4[i][1]) * Math.Sin((NumberComaDotChoose.DotComaSelection(resultsDm4[i][2]) / 180.00) * Math.PI) * Math.Cos((-NumberComaDotChoose.DotComaSelection(resultsDm4[i][3]) / 180.00) * Math.PI),
                                        Y = NumberComaDotChoose.DotComaSelection(resultsDm4[i][1]) * Math.Sin((NumberComaDotChoose.DotComaSelection(resultsDm4[i][2]) / 180.00) * Math.PI) * Math.Sin((-NumberComaDotChoose.DotComaSelection(resultsDm4[i][3]) / 180.00) * Math.PI),
                                    });
                                }
                                break;
                            default:
                                break;
                        }

                    }
                }
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message);
            }

            codes = codes.Distinct().ToList();
            try
            {
                WinFormsGraphicsDevice.Controles.Import.CodeAndType CAT = new WinFormsGraphicsDevice.Controles.Import.CodeAndType(this, codes, true, (decimal)barSize);
                CAT.ShowDialog(this);
                for (int i = 0; i < registers.Count; i++)
                {
                    for (int j = 0; j < registers[i].data.Count; j++)
                    {
                        if (codeAndType.Any(x => x.code == registers[i].data[j].Code))
                        {
                            registers[i].data[j].Type = codeAndType.First(x => x.code == registers[i].data[j].Code).type;
                        }
                        else
                        {
                            registers[i].data[j].Type = "-";
                        }
                        if (registers[i].data[j].Type.ToLower() == "hole" || registers[i].data[j].Type.ToLower() == "mark" ||
                            registers[i].data[j].Type.ToLower() == "lm" || registers[i].data[j].Type.ToLower() == "rm" ||
                            registers[i].data[j].Type.ToLower() == "reference")
                        {
                            registers[i].data[j].Z -= barTarget;
                        }
                        registers[i].data[j].Z += barLength;
                    }
                }
                for (int i = 0; i < registers.Count; i++)
                {
                    registers[i] = new dm4FileAndProfile()
                    {
                        data = registers[i].data.Where(x => x.Type != "-" && x.Type != "").ToList(),
                        profile = registers[i].profile,
                        transform = new List<Microsoft.Xna.Framework.Vector3>(),
                    };
                }
                registers = registers.Where(x => x.data.Count > 1).ToList();
            }
            catch
            {
            }

            return registers;
        }

        /// <summary>
        /// One profile of a DM4 file: the profile number, its points, and a transform list that is
        /// always empty in this form.
        /// </summary>
        public struct dm4FileAndProfile
        {
            public double profile { get; set; }
            public List<LaserInformation> data { get; set; }
            public List<Microsoft.Xna.Framework.Vector3> transform { get; set; }
        }

        /// <summary>
        /// Splits a line at every comma, without trimming. Empty fields in the middle are kept and
        /// an empty last field is dropped. Example: "a,,b," gives "a", "", "b". An empty line gives
        /// an empty list, and OpenFileDM4 skips it.
        /// </summary>
        private List<string> getDm4FromString(string line)
        {
            List<string> result = new List<string>();
            try
            {
                bool keepSplitting = true;
                while (keepSplitting)
                {
                    int index = line.IndexOf(",");
                    if (index == -1)
                    {
                        if (line.Length > 0)
                        {
                            result.Add(line);
                        }
                        keepSplitting = false;
                    }
                    else
                    {
                        result.Add(line.Substring(0, index));
                        try
                        {
                            line = line.Substring(index + 1);
                        }
                        catch
                        {
                            keepSplitting = false;
                        }
                    }
                }
                return result;
            }
            catch
            {
                return result;
            }
        }

        /// <summary>
        /// Prepares this.points for the worker. Reference points are removed (exact "Reference"
        /// only), the coordinates are shifted to a local origin, and the hole count is checked
        /// before the worker starts. Three modes exist: add-extra merges with the current terrain,
        /// layer keeps the project origin, and a plain import uses its own minimum corner.
        /// </summary>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens while the grid has no rows.
                if (dataGridView.Rows.Count == 0)
                {
                    return;
                }

                progressBar.Visible = true;
                progressBar.Value = 50;

                buttonImport.Enabled = false;

                points = points.Where(x => x.Type != "Reference").ToList();
                // Add-extra uses the project's initial coordinates as origin. The current
                // terrain's centre, moved back to world coordinates, must be within 5000 of the
                // new points' centre, otherwise the import stops with a toast.
                if (checkBoxAddExtra.Checked)
                {
                    this.minX = Main.getConfiguration().getInitialCoordinates()[0];
                    this.minY = Main.getConfiguration().getInitialCoordinates()[1];
                    this.minZ = Main.getConfiguration().getInitialCoordinates()[2];

                    Microsoft.Xna.Framework.Vector3 centerTerrain = Mathes.getCenterOfPoints(Main.getTriangulation().getVertexs().Select(
                        x => new Microsoft.Xna.Framework.Vector3(x.getPosition().X + (float)Main.getConfiguration().getInitialCoordinates()[0],
                        x.getPosition().Y + (float)Main.getConfiguration().getInitialCoordinates()[1],
                        x.getPosition().Z + (float)Main.getConfiguration().getInitialCoordinates()[2])).ToList());
                    Microsoft.Xna.Framework.Vector3 centerPoints = Mathes.getCenterOfPoints(this.points.Select(
                        x => new Microsoft.Xna.Framework.Vector3((float)x.X, (float)x.Y, (float)x.Z)).ToList());

                    if (Microsoft.Xna.Framework.Vector3.Distance(centerTerrain, centerPoints) > 5000)
                    {
                        DevComponents.DotNetBar.ToastNotification.Show(this, "Very far from original one...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                        progressBar.Value = 0;
                        progressBar.Visible = false;
                        return;
                    }

                    // The copies subtract the origin. Face is not carried into them.
                    this.points = this.points.Select(x => new LaserInformation()
                    {
                        barLength = x.barLength,
                        Code = x.Code,
                        Horizontal = x.Horizontal,
                        Radio = x.Radio,
                        Signal = x.Signal,
                        Type = x.Type,
                        Vertical = x.Vertical,
                        X = x.X - this.minX,
                        Y = x.Y - this.minY,
                        Z = x.Z - this.minZ,
                    }).ToList();

                    // The existing triangulation vertices are already local, so they are appended
                    // unshifted as Scan points with code "0" and get triangulated with the new
                    // data.
                    this.points.AddRange(Main.getTriangulation().getVertexs().Select(x => new LaserInformation()
                    {
                        barLength = 0,
                        Code = "0",
                        Face = 0,
                        Horizontal = 0,
                        Radio = 0,
                        Signal = 0,
                        Type = "Scan",
                        Vertical = 0,
                        X = x.getPosition().X,
                        Y = x.getPosition().Y,
                        Z = x.getPosition().Z,
                    }).ToList());
                }
                else if (isLayer == true)
                {
                    this.minX = Main.getConfiguration().getInitialCoordinates()[0];
                    this.minY = Main.getConfiguration().getInitialCoordinates()[1];
                    this.minZ = Main.getConfiguration().getInitialCoordinates()[2];

                    Microsoft.Xna.Framework.Vector3 centerTerrain = Mathes.getCenterOfPoints(Main.getTriangulation().getVertexs().Select(
                        x => new Microsoft.Xna.Framework.Vector3(x.getPosition().X + (float)Main.getConfiguration().getInitialCoordinates()[0],
                        x.getPosition().Y + (float)Main.getConfiguration().getInitialCoordinates()[1],
                        x.getPosition().Z + (float)Main.getConfiguration().getInitialCoordinates()[2])).ToList());
                    Microsoft.Xna.Framework.Vector3 centerPoints = Mathes.getCenterOfPoints(this.points.Select(
                        x => new Microsoft.Xna.Framework.Vector3((float)x.X, (float)x.Y, (float)x.Z)).ToList());

                    if (Microsoft.Xna.Framework.Vector3.Distance(centerTerrain, centerPoints) > 5000)
                    {
                        DevComponents.DotNetBar.ToastNotification.Show(this, "Very far from original one...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                        progressBar.Value = 0;
                        progressBar.Visible = false;
                        return;
                    }

                    this.points = this.points.Select(x => new LaserInformation()
                    {
                        barLength = x.barLength,
                        Code = x.Code,
                        Horizontal = x.Horizontal,
                        Radio = x.Radio,
                        Signal = x.Signal,
                        Type = x.Type,
                        Vertical = x.Vertical,
                        X = x.X - this.minX,
                        Y = x.Y - this.minY,
                        Z = x.Z - this.minZ,
                    }).ToList();

                }
                else
                {
                    // A plain import uses the minimum of each axis as origin. Example: X from 1000
                    // to 1050 becomes 0 to 50, and minX = 1000 goes to the triangulation.
                    this.minX = this.points.Min(x => x.X);
                    this.minY = this.points.Min(x => x.Y);
                    this.minZ = this.points.Min(x => x.Z);

                    this.points = this.points.Select(x => new LaserInformation()
                    {
                        barLength = x.barLength,
                        Code = x.Code,
                        Horizontal = x.Horizontal,
                        Radio = x.Radio,
                        Signal = x.Signal,
                        Type = x.Type,
                        Vertical = x.Vertical,
                        X = x.X - this.minX,
                        Y = x.Y - this.minY,
                        Z = x.Z - this.minZ,
                    }).ToList();
                }

                // More than 1500 hole points stop the import before the worker starts.
                if (this.points.Where(x => x.Type.ToLower() == "hole").Select(x => new Microsoft.Xna.Framework.Vector3((float)x.X, (float)x.Y, (float)x.Z)).ToList().Count > 1500)
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this, "You can't import more than 1500 holes ...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                    return;
                }

                ImportBackgroundWorker.RunWorkerAsync();

            }
            catch (Exception ex)
            {
                Class.Error_Class.ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Restores the horizontal direction from the saved configuration (+1 when its value is 1,
        /// otherwise −1, and +1 when the entry is missing). It then enlarges the form to fit its
        /// controls, fixes the anchors and opens the file dialog at once.
        /// </summary>
        private void ImportTerrainLaser_Load(object sender, EventArgs e)
        {
            List<DatabaseDefaultConfiguration> databaseDefaultConfigurations = DatabaseExtraction.getAllConfigurations();

            if (databaseDefaultConfigurations.Any(x => x.configName == "horizontalLaserDirecction"))
            {

                switchButton1.Value = (databaseDefaultConfigurations.First(x => x.configName == "horizontalLaserDirecction").intValue == 1);
                horizontalDirection = (databaseDefaultConfigurations.First(x => x.configName == "horizontalLaserDirecction").intValue == 1) ? 1 : -1;
            }
            else
            {
                switchButton1.Value = true;
                horizontalDirection = 1;
            }

            // Grows the form one pixel at a time until buttonReference ends at least 50 pixels
            // above the form's bottom edge, for up to 1000 steps. Example: a button bottom of 420
            // in a form 450 high takes 20 steps.
            int tries = 0;
            while (buttonReference.Location.Y + buttonReference.Size.Height > this.Size.Height - 50 && tries < 1000)
            {
                this.Size = new System.Drawing.Size(this.Size.Width, this.Size.Height + 1);
                tries++;
            }
            // Anchors are set only after the loop. If buttonReference had been bottom-anchored
            // while the form grew, it would have moved with the edge and the loop condition would
            // never be met.
            checkBox1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxAddExtra.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            holeOffSet.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            switchButton1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            dataGridView.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | (AnchorStyles.Left | AnchorStyles.Right));
            buttonX1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonX2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonX3.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonSelectFile.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonImport.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonReference.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            // The file dialog opens as soon as the form loads.
            buttonSelectFile.PerformClick();
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            applyPatternAlgorithm = checkBox1.Checked;
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            // The dialog gets this form, so it can read or change the shared fields.
            var windows = new LaserGeneralInformation(this);
            windows.ShowDialog(this);
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            try
            {
                var windows = new MergeLasers(this);
                windows.ShowDialog();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Saves the direction as 1 or 0 and updates horizontalDirection. Only files parsed
        /// afterwards by OpenFSC use the new sign.
        /// </summary>
        private void switchButton1_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                DatabaseUpdate.updateConfiguration("horizontalLaserDirecction", switchButton1.Value ? 1 : 0, "", 0);
                horizontalDirection = switchButton1.Value ? 1 : -1;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Sends the current X/Y/Z values to the TransformCoordinates dialog and reads the result
        /// from Main.PointsChangeCoordinatesSystem. The points are replaced by index only when the
        /// result is non-empty, its first value is finite and it has exactly one entry per point.
        /// Any exception is swallowed.
        /// </summary>
        private void buttonX3_Click(object sender, EventArgs e)
        {
            //change coordinates system
            try
            {
                List<List<double>> points1 = new List<List<double>>();
                points1 = this.points.Select(x => new List<double>() { x.X, x.Y, x.Z }).ToList();

                this.Main.TransformCoordinates = new WinFormsGraphicsDevice.Controles.ImportAndExport.TransformCoordinates(this.Main, points1);
                this.Main.TransformCoordinates.TopMost = true;
                this.Main.TransformCoordinates.ShowDialog(this.Main);
                points1 = this.Main.PointsChangeCoordinatesSystem;
                if (points1.Count == 0)
                {
                    return;
                }
                if (double.IsNaN(points1.First().First()) || double.IsInfinity(points1.First().First()))
                {
                    System.Windows.Forms.MessageBox.Show("Was not possible change the system.", "Message",
                     System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }
                if (points1.Count != this.points.Count)
                {
                    System.Windows.Forms.MessageBox.Show("Was not possible change the system.", "Message",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }
                for (int i = 0; i < points1.Count; i++)
                {
                    this.points[i].X = points1[i][0];
                    this.points[i].Y = points1[i][1];
                    this.points[i].Z = points1[i][2];
                }

                // Clearing the data source first makes the grid rebind to the same list and show
                // the changed values.
                dataGridView.DataSource = null;
                dataGridView.DataSource = this.points;

            }
            catch (Exception)
            {

            }
        }
    }
}
