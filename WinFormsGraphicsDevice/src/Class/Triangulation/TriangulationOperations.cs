/*
 * Builds the terrain surface from a point cloud and then rebuilds the rest of the application
 * state around it. Each StartTriangulation entry point replaces Main's triangulation,
 * configuration and terrain, stores the points in ListOfPointsV3 and starts a BackgroundWorker.
 * For more than 15000 points, a preview worker first triangulates a 15000-point sample, and its
 * completion handler chains into the main worker. The main worker's completion handler restores
 * backed-up boreholes, connections, geometry and layers, and refreshes the UI.
 * preparePlanesAndTriangulate fits a regression plane, moves points into a plane basis and calls
 * getTriangulation, which writes Delaunay indices plus vertex adjacency and triangle chunks into
 * Main's triangulation. The static helpers triangulate plain point lists and compute normals whose
 * overall sign is kept in ChangeNormalDirection.
 */
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;
using static WinFormsGraphicsDevice.XNAControl;

using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Error_Class;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Controles.ImportAndExport;
using WinFormsGraphicsDevice.Class.SaveFiles;
using DevComponents.DotNetBar;

using WinFormsGraphicsDevice.Properties;
using WinFormsGraphicsDevice.Class.Triangulation.MyTriangulationStructure;
using WinFormsGraphicsDevice.Controles.FragmentationAndVibration;
using System.Reflection;

namespace WinFormsGraphicsDevice.Class.Triangulation
{
    /// <summary>
    /// Not thread-safe. The DoWork handlers write into Main's triangulation from worker threads,
    /// and the completion and progress handlers touch UI controls on the thread that started the
    /// worker.
    /// </summary>
    public class TriangulationOperations
    {
        /// <summary>
        /// Every piece of shared state (triangulation, terrain, configuration, backups, flags) is
        /// reached through this reference.
        /// </summary>
        private Main Main;
        private float[,] MatrixPosition;
        /// <summary>
        /// The main worker. startMainBackGroundWorker replaces this instance, so a reference taken
        /// earlier through getMainBacGroundWorker can point to an older worker.
        /// </summary>
        public BackgroundWorker BackgroundWorkerStartTriangulation;
        /// <summary>
        /// The preview worker, used only when more than 15000 points are given. StartTriangulation
        /// and StartTriangulationFromFile build a new one when the current one is busy.
        /// </summary>
        public BackgroundWorker BackgroundWorkerStartTriangulationInitial;
        /// <summary>
        /// A new instance is created on every AddLayer call, with its own handlers attached.
        /// </summary>
        public BackgroundWorker BackgroundWorkerLayer;
        /// <summary>
        /// Set by every StartTriangulation overload. Both DoWork handlers read it, and the main
        /// completion handler reads its Count to decide whether the preview already enabled the
        /// ribbon and centred the camera.
        /// </summary>
        private List<Vector3> ListOfPointsV3;
        private List<Vector3> ListOfPointsLayer = new List<Vector3>();
        /// <summary>
        /// Last progress value sampled by the stall check in
        /// BackgroundWorkerStartTriangulation_ProgressChanged. The main DoWork resets it to 0.
        /// </summary>
        private int lastProgress;
        /// <summary>
        /// Time of the last stall sample. It is reset when the main DoWork starts, so the first
        /// check happens at least 3 seconds later.
        /// </summary>
        private DateTime time1;
        /// <summary>
        /// Counts how many times the stall check has restarted the main worker, up to 3. Every
        /// StartTriangulation overload resets it to 0.
        /// </summary>
        private int keepInteracting;
        /// <summary>
        /// When false, the camera stays where it is after triangulation instead of being centred on
        /// the new surface.
        /// </summary>
        private bool updateCam = true;
        /// <summary>
        /// True while a caller-supplied index is used, so the main DoWork rebuilds triangles from
        /// that index instead of running Delaunay. It is cleared at the end of the main completion
        /// handler and in the catch blocks of the overloads that set it.
        /// </summary>
        private bool triangulationDone = false;
        /// <summary>
        /// Passed to preparePlanesAndTriangulate. False reuses Main.PlaneForRegresion from an
        /// earlier run instead of fitting a new plane.
        /// </summary>
        private bool mustFindRegresion = true;
        /// <summary>
        /// Chosen per AddLayer call. True means the layer points are used in their given order
        /// without triangulation.
        /// </summary>
        private bool isDxf = false;
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        //initial Process
        public TriangulationOperations(Main Main)
        {
            // The same three handlers are attached again in startMainBackGroundWorker and wherever
            // the preview worker is recreated, so a handler added here must be added in those
            // places as well.
            this.Main = Main;
            BackgroundWorkerStartTriangulation = new BackgroundWorker();
            BackgroundWorkerStartTriangulation.WorkerReportsProgress = true;
            BackgroundWorkerStartTriangulation.WorkerSupportsCancellation = true;
            BackgroundWorkerStartTriangulation.DoWork += BackgroundWorkerStartTriangulation_DoWork;
            BackgroundWorkerStartTriangulation.RunWorkerCompleted += BackgroundWorkerStartTriangulation_RunWorkerCompleted;
            BackgroundWorkerStartTriangulation.ProgressChanged += BackgroundWorkerStartTriangulation_ProgressChanged;
            BackgroundWorkerStartTriangulationInitial = new BackgroundWorker();
            BackgroundWorkerStartTriangulationInitial.WorkerReportsProgress = true;
            BackgroundWorkerStartTriangulationInitial.WorkerSupportsCancellation = true;
            BackgroundWorkerStartTriangulationInitial.DoWork += BackgroundWorkerStartTriangulationInitial_DoWork;
            BackgroundWorkerStartTriangulationInitial.RunWorkerCompleted += BackgroundWorkerStartTriangulationInitial_RunWorkerCompleted;
            BackgroundWorkerStartTriangulationInitial.ProgressChanged += BackgroundWorkerStartTriangulationInitial_ProgressChanged;
        }

        /// <summary>
        /// Shows the modal AddLayerName dialog, which sets Main.LayerOption and Main.LayerName
        /// (LayerName is read later in the DoWork). It then triangulates the layer on a fresh
        /// worker. The ribbon stays disabled until BackgroundWorkerLayer_RunWorkerCompleted runs.
        /// </summary>
        public void AddLayer(List<Vector3> ListOfPointsV3, bool isDxf)
        {
            try
            {
                AddLayerName AddLayerName = new AddLayerName(Main);
                AddLayerName.ShowDialog(Main);

                //Cancel
                if (Main.LayerOption == 0)
                {
                    return;
                }

                // Stored in fields because BackgroundWorkerLayer_DoWork reads them on the worker
                // thread, not through arguments.
                this.ListOfPointsLayer = ListOfPointsV3;
                this.isDxf = isDxf;
                Main.setEnableRibbonControl(false);
                this.BackgroundWorkerLayer = new BackgroundWorker();
                BackgroundWorkerLayer.WorkerReportsProgress = true;
                BackgroundWorkerLayer.DoWork += BackgroundWorkerLayer_DoWork;
                BackgroundWorkerLayer.RunWorkerCompleted += BackgroundWorkerLayer_RunWorkerCompleted;
                BackgroundWorkerLayer.ProgressChanged += BackgroundWorkerLayer_ProgressChanged;
                BackgroundWorkerLayer.RunWorkerAsync();
            }
            catch (Exception er)
            {
                // The worker never started, so no completion handler will re-enable the ribbon;
                // that is done here.
                ErrorManagement.receiveNewError(MethodInfo.GetCurrentMethod(), er);
                Main.setEnableRibbonControl(true);
            }
        }

        /// <summary>
        /// Produces vertex and index lists for the layer and hands them to addToBuffersLayer under
        /// the name chosen in the dialog. Exceptions are swallowed, but RunWorkerCompleted still
        /// runs and resets the progress bar and ribbon.
        /// </summary>
        private void BackgroundWorkerLayer_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorkerLayer.ReportProgress(50);
            try
            {
                List<int> index = new List<int>();
                List<Vector3> vertices = new List<Vector3>();
                ListVector3AndIndex triangulation = new ListVector3AndIndex();
                if (isDxf)
                {
                    // DXF points need no triangulation. The identity index 0..n-1 passes the
                    // vertices on in their given order.
                    for (int i = 0; i < ListOfPointsLayer.Count; i++)
                    {
                        index.Add(i);
                    }
                    vertices = ListOfPointsLayer;
                }
                else
                {
                    // Uses the static XY Delaunay overload. If retries dropped points, vertices is
                    // the reduced list and the indices refer to it, so both must be passed on
                    // together.
                    triangulation = getTriangulation(ListOfPointsLayer, BackgroundWorkerLayer);
                    vertices = triangulation.vertices;
                    index = triangulation.indices;
                }
                this.Main.getTriangulation().addToBuffersLayer(vertices, index, this.Main.LayerName);
            }
            catch
            {
            }
        }

        private void BackgroundWorkerLayer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Resets the bar that DoWork set to 50 and releases the ribbon that AddLayer disabled.
            this.Main.getProgressBarItem().Value = 0;
            this.Main.setEnableRibbonControl(true);
        } 

        private void BackgroundWorkerLayer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.Main.getProgressBarItem().Value = e.ProgressPercentage;
        } 

        private void BackgroundWorkerStartTriangulationInitial_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // Exceptions from the progress bar are swallowed so that a UI failure cannot stop
                // the preview.
                this.Main.getProgressBarItem().Value = e.ProgressPercentage;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs after the 15000-point preview. It moves the preview into the render buffers and
        /// clears the triangle lists built during the preview, so the main worker starts from empty
        /// ones. It then starts the full triangulation. The ribbon is released now and the map is
        /// disabled until the main completion handler re-enables it.
        /// </summary>
        private void BackgroundWorkerStartTriangulationInitial_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Main.setEnableRibbonControl(true);
            Main.setMapEnabled(false);

            this.Main.getTriangulation().copyToBuffersInitial();
            this.Main.getTriangulation().ClearAllTriangleList();

            // The camera is centred on the preview here. The main completion handler skips
            // centring again when more than 15000 points were given and no index was supplied.
            if (updateCam)
            {
                this.Main.getXNA().getCamera().centralizeView(Main.getXNA());
            }
            // RunWorkerAsync on a busy BackgroundWorker throws InvalidOperationException, so a
            // busy worker is replaced through startMainBackGroundWorker before starting.
            if (!BackgroundWorkerStartTriangulation.IsBusy)
            {
                BackgroundWorkerStartTriangulation.RunWorkerAsync();
            }
            else
            {
                BackgroundWorkerStartTriangulation.CancelAsync();
                startMainBackGroundWorker();
                BackgroundWorkerStartTriangulation.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Triangulates a random sample of at most 15000 points for a quick first view.
        /// setOriginalPoints receives the full list, while getVertexs holds only the sample,
        /// numbered by sample position.
        /// </summary>
        private void BackgroundWorkerStartTriangulationInitial_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorkerStartTriangulationInitial.ReportProgress(10);
            this.Main.getTriangulation().setOriginalPoints(this.ListOfPointsV3);
            List<Vector3> ListOfPointsV3Samples = RandomSample.getSample(this.ListOfPointsV3, 15000);
            for (int i = 0; i < ListOfPointsV3Samples.Count; i++)
            {
                // The second Vertex argument is the vertex's own position in getVertexs.
                // getTriangulation uses it to find the vertex when it writes indices and
                // adjacency.
                this.Main.getTriangulation().getVertexs().Add(new Vertex(ListOfPointsV3Samples[i], i));
            }
            // Starts with one empty list because preparePlanesAndTriangulate appends each leaf's
            // triangles to index.Last().
            List<List<int>> index = new List<List<int>>();
            index.Add(new List<int>());
            List<List<int>> convexHull = new List<List<int>>();
            convexHull.Add(new List<int>());
            List<int> nivel = new List<int>();
            index = preparePlanesAndTriangulate(this.Main.getTriangulation().getVertexs(), index, convexHull, nivel, 0, BackgroundWorkerStartTriangulationInitial,mustFindRegresion);
            // Each leaf adds a fresh empty list after its triangles, so the trailing empty list is
            // dropped before the index is stored.
            index = index.Where(x => x.Count > 0).ToList();
            convexHull = convexHull.Where(x => x.Count > 0).ToList();
            this.Main.getTriangulation().setIndex(index);
        }

        /// <summary>
        /// Detects a stalled main triangulation. At most every 3 seconds it compares the progress
        /// with the last sample. If the value has not changed, is below 95, and fewer than 3
        /// restarts have happened, it replaces the worker and starts it again. Example: sample 30
        /// at the first check, still 30 three seconds later, so restart 1 and keepInteracting
        /// becomes 1. The check runs only when a progress event arrives.
        /// </summary>
        private void BackgroundWorkerStartTriangulation_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                if ((DateTime.Now - time1).TotalSeconds > 3)
                {
                    time1 = DateTime.Now;
                    if (e.ProgressPercentage != lastProgress)
                    {
                        lastProgress = e.ProgressPercentage;
                    }
                    else if ((keepInteracting < 3) && (e.ProgressPercentage < 95))
                    {
                        // The replacement worker's DoWork resets time1 and lastProgress, so the
                        // next stall check measures the new run from its own start.
                        BackgroundWorkerStartTriangulation.CancelAsync();
                        startMainBackGroundWorker();
                        keepInteracting++;
                        BackgroundWorkerStartTriangulation.RunWorkerAsync();
                    }
                }
                this.Main.getProgressBarItem().Value = e.ProgressPercentage;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs after the full triangulation. It pushes the result to the render buffers, then
        /// restores everything the StartTriangulation overloads and other callers put into Main's
        /// backup fields, and refreshes dependent data and UI. Any exception ends the remaining
        /// steps silently, but existLayers and triangulationDone are still reset after the catch.
        /// </summary>
        private void BackgroundWorkerStartTriangulation_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            
            try
            {
                // The cached map image is cleared so that the map reflects the new surface.
                Main.MapImage = null;
                this.Main.getTriangulation().copyToBuffers();
                try
                {
                    this.Main.getProgressBarItem().Value = 0;
                }
                catch
                {
                }

                // With more than 15000 points and no supplied index, the preview completion
                // handler has already released the ribbon and centred the camera, so both steps
                // happen here only in the other cases.
                if (ListOfPointsV3.Count <= 15000 || triangulationDone)
                {
                    Main.setEnableRibbonControl(true);

                    if (updateCam)
                    {
                        this.Main.getXNA().getCamera().centralizeView(Main.getXNA());
                    }
                }
                this.Main.getTriangulation().IsWorking = false;
                // Emptied now and recomputed near the end of this handler from the boreholes'
                // screen projections.
                Main.VisibleHoles = new List<Borehole>();


                // Boreholes kept aside while the terrain was rebuilt are added back and renumbered
                // by auditBoreholesNumber. When refindHolesPosition is set, each hole is moved
                // onto the new surface with its length kept. A hole whose position lookup fails or
                // throws stays where it was, and the rest continue.
                if (this.Main.BackupBoreholes.Count > 0)
                {
                    this.Main.getTerrain().BoreholesList.AddRange(this.Main.BackupBoreholes);
                    Borehole.auditBoreholesNumber(this.Main);
                    //refind position
                    if (this.Main.refindHolesPosition)
                    {
                        for (int i = 0; i < this.Main.getTerrain().BoreholesList.Count; i++)
                        {
                            try
                            {
                                FindAltitud.boolPlusPosition evalPosition = FindAltitud.GetXyzPosition(this.Main, this.Main.getTerrain().BoreholesList[i].Position);
                                if (evalPosition.founded == true)
                                {
                                    this.Main.getTerrain().BoreholesList[i].updatePositionKeepingLength(evalPosition.position, false);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    // Both are reset so that the next triangulation neither re-adds these holes
                    // nor moves holes again.
                    this.Main.refindHolesPosition = false;
                    this.Main.BackupBoreholes.Clear();
                }
                if (this.Main.BackupConnections.Count > 0)
                {
                    this.Main.getTerrain().ListConnections.AddRange(this.Main.BackupConnections);
                    this.Main.BackupConnections.Clear();
                }
                // The StartTriangulation overloads set CrestAndToeBackUp1 to a new CrestAndToe
                // when eliminateCrestToe is true, so that case ends with an empty crest/toe. A
                // null backup is replaced with a new instance so later code always finds one.
                this.Main.getTerrain().CrestAndToe = this.Main.CrestAndToeBackUp1;
                LineBorehole.updateAll(Main);
                if (this.Main.getTerrain().CrestAndToe != null)
                {
                    this.Main.getTerrain().CrestAndToe.update();
                }
                else
                {
                    this.Main.getTerrain().CrestAndToe = new CrestAndToe(Main);
                }
                // Restores the bench visibility captured by the StartTriangulation overloads
                // before the old objects were replaced.
                this.Main.getBenchBottom().setVisible(Main.BackupShowBench);

                // A one-shot flag: it is set back to true after every run, so a caller that sets
                // it to false before triangulating keeps the undo history for that run only.
                if (this.Main.ClearUndoInfo)
                {
                    this.Main.UndoRedoClass = new UndoRedoClass(this.Main);
                }
                this.Main.ClearUndoInfo = true;
                // Detonator and explosive lists are reread from the database and the related
                // controls are filled again.
                this.Main.AllDetonators = DatabaseExtraction.getDetonators();
                this.Main.AllExplosives = DatabaseExtraction.getExplosives();
                this.Main.fillDetonators();
                this.Main.fillComboboxChargeRules();

                // A non-null SaveFilesOpenFile means this triangulation is part of opening a saved
                // file. The rest of the file is loaded with isoline recalculation switched off
                // during the load. The title becomes the file name without its extension, for
                // example "blast.dat" becomes "blast".
                if (Main.SaveFilesOpenFile != null)
                {
                    Main.CalculateIsolinesOnChangeFirstBorehole = false;
                    LoadFile loadFile = new LoadFile(Main);
                    loadFile.load(Main.SaveFilesOpenFile.Version);
                    Main.CalculateIsolinesOnChangeFirstBorehole = true;

                    Main.TitleFile = Path.GetFileName(Main.AddressFileToOpen).Replace(Path.GetExtension(Main.AddressFileToOpen), "");
                }
                Main.SaveFilesOpenFile = null;

                // Server data is read in the same way, with isoline recalculation suppressed.
                // eliminateListFragmentation is set to false so that the fragmentation list
                // survives the reset further down in this run.
                if (Main.WebServices.UseInfoFromServer == true)
                {
                    Main.CalculateIsolinesOnChangeFirstBorehole = false;
                    Main.WebServices.PHPCommunication.readInfo();
                    Main.CalculateIsolinesOnChangeFirstBorehole = true;
                    Main.eliminateListFragmentation = false;
                }
                Main.WebServices.UseInfoFromServer = false;

                // From here on, drawing is allowed, and the free face is calculated against the
                // new terrain.
                Main.canIBeDrawed = true;
                Main.Ffc.calculateFreeFace();

                // Restores the state saved before a cut or expand operation: bench orientation,
                // level and colour, isoline setting, geometric points, lines and zones, extra
                // charge and initiation data, offsets, vertical line and electronic polylines. It
                // then restores the edit-path connections and layers, each inside its own try so a
                // failure there does not skip the rest. The backup is set to null below, so it is
                // applied only once.
                if (Main.backupsForCutAndExpand != null)
                {
                    Main.getConfiguration().BenchSolidTriangulation = Main.backupsForCutAndExpand.benchSolidTriangulation;
                    Main.getConfiguration().BenchBottomColor = Main.backupsForCutAndExpand.benchColor;
                    Main.getBenchBottom().Azimuth = Main.backupsForCutAndExpand.benchAzimuth;
                    Main.getBenchBottom().Inclination = Main.backupsForCutAndExpand.benchInclination;
                    Main.getBenchBottom().Level = Main.backupsForCutAndExpand.benchLevel;
                    Main.getConfiguration().ShowIsolinesTerrain = Main.backupsForCutAndExpand.showIsolinesTerrain;
                    if (Main.getConfiguration().ShowIsolinesTerrain == true)
                    {
                        Main.IsolineGenericToTerrain.prepareIsolinesTerrain(Main, Main.IsolineTerrainInterval);
                    }
                    // The bench is rebuilt after azimuth, inclination and level are restored, so
                    // it is mounted with the restored values.
                    Main.getBenchBottom().mountBench();
                    Main.getTerrain().GeometricalPoints = Main.backupsForCutAndExpand.geometricalPoints;
                    Main.getTerrain().GeometricalLines = Main.backupsForCutAndExpand.geometricalLines;
                    Main.getTerrain().GeometricalZone = Main.backupsForCutAndExpand.geometricalZones;
                    Main.getTerrain().ExtraChargeData = Main.backupsForCutAndExpand.ExtraChargeData;
                    Main.getTerrain().ExtraInitiationSystemData = Main.backupsForCutAndExpand.ExtraInitiationSystemData;
                    Main.getTerrain().LineBoreholesOffSet = Main.LineBoreholesOffSetBackup;
                    Main.getTerrain().VerticalLine = Main.backupsForCutAndExpand.VerticalLine;
                    if (Main.getTerrain().PolyLinesToolElectronic == null)
                    {
                        Main.getTerrain().PolyLinesToolElectronic = new PolyLinesToolElectronic(Main);
                    }
                    Main.getTerrain().PolyLinesToolElectronic.ListLines = Main.backupsForCutAndExpand.electronicPolyTool;
                    Main.getTerrain().VerticalLine = Main.backupsForCutAndExpand.VerticalLine;

                    // Each saved connection is converted back with editPathToSave.toComputer. If
                    // any conversion throws, the whole list keeps its previous value.
                    if (Main.backupsForCutAndExpand.connectionPath.Count > 0)
                    {
                        try
                        {
                            Main.EditPath.Connections = Main.backupsForCutAndExpand.connectionPath.Select(x => editPathToSave.toComputer(x, Main)).ToList();
                        }
                        catch
                        {
                        }
                    }
                    if (Main.backupsForCutAndExpand.layerIndex.Count > 0)
                    {
                        try
                        {
                            Main.getTriangulation().addMultipleBuffersLayer(Main.backupsForCutAndExpand.layerPoints, Main.backupsForCutAndExpand.layerIndex, Main.backupsForCutAndExpand.layerConfiguration);
                        }
                        catch
                        {
                        }
                    }
                }
                
                // Lines imported from DXF replace the geometric lines. Each endpoint becomes a
                // DrawPoint of size 0.3 with colour (178, 58, 0).
                if (Main.LinesFromDXF.Count > 0)
                {
                    Main.getTerrain().GeometricalLines = Main.LinesFromDXF.Select(x => new Line(new DrawPoint(x.p1.sphere.Position, 0.3f, Main.getXNA(), new Color(178, 58, 0)), new DrawPoint(x.p2.sphere.Position, 0.3f, Main.getXNA(), new Color(178, 58, 0)), Main, false)).ToList();
                }
                // Both endpoints of every line are added to GeometricalPoints, so shared endpoints
                // appear more than once until the deduplication below.
                for (int i = 0; i < Main.getTerrain().GeometricalLines.Count; i++)
                {
                    if (Main.getTerrain().GeometricalPoints == null)
                    {
                        Main.getTerrain().GeometricalPoints = new List<DrawPoint>();
                    }
                    Main.getTerrain().GeometricalLines[i].update();
                    Main.getTerrain().GeometricalPoints.Add(Main.getTerrain().GeometricalLines[i].p1);
                    Main.getTerrain().GeometricalPoints.Add(Main.getTerrain().GeometricalLines[i].p2);
                }
                List<Vector3> Points = Main.getTerrain().GeometricalPoints.Select(x => x.sphere.Position).ToList();
                // Removes duplicates by exact Vector3 equality. Example: two lines meeting at one
                // corner add 4 points, which leaves 3. Positions that differ by a rounding error
                // are both kept.
                Points = Points.Distinct().ToList();
                Main.getTerrain().GeometricalPoints = new List<DrawPoint>();
                // The points are created with size 0 and then updated to size 0.3 in the loop
                // below.
                Main.getTerrain().GeometricalPoints.AddRange(Points.Select(x => new DrawPoint(x, 0, Main.getXNA(), new Color(178, 58, 0))).ToList());
                for (int i = 0; i < Main.getTerrain().GeometricalPoints.Count; i++)
                {
                    Main.getTerrain().GeometricalPoints[i].update(Main.getTerrain().GeometricalPoints[i].sphere.Position, 0.3f, Main.getXNA(), new Color(178, 58, 0));
                }
                // Only the first zone is recalculated here, synchronously.
                if (Main.getTerrain().GeometricalZone.Count > 0)
                {
                    Main.getTerrain().GeometricalZone.First().updateWithoutBackgroundWorker();
                }

                // Both inputs are cleared so that the next triangulation does not apply them
                // again.
                Main.LinesFromDXF.Clear();
                Main.backupsForCutAndExpand = null;

                // Isolines are recomputed for the new surface whatever the backup said about
                // showing them.
                Main.IsolineGenericToTerrain.prepareIsolinesTerrain(Main, Main.IsolineTerrainInterval);

                foreach (Borehole bo in Main.getTerrain().BoreholesList)
                {
                    bo.calculateCriticalBurden();
                }

                this.Main.WaterColumns.update();
                // Reads the "gridInterval" row from the configuration table. If no row has that
                // name, First throws and the outer catch skips the rest of this handler.
                float defaultGridInterval = (float)DatabaseExtraction.getAllConfigurations().First(x => x.configName == "gridInterval").floatValue;
                this.Main.Grid.update(defaultGridInterval);

                // A one-shot flag like ClearUndoInfo: the fragmentation list is dropped unless a
                // caller cleared the flag for this run, and the flag is then set back to true.
                if (this.Main.eliminateListFragmentation)
                {
                    this.Main.ListFragmentation = new List<Fragmentation>();
                }
                this.Main.eliminateListFragmentation = true;

                Main.adjustMaximumZoom();

                this.Main.fillDetonators();
                this.Main.BoreholesOffSet = new boreholesOffSet(Main);
                Main.setMapEnabled(true);
                this.Main.getProgressBarItem().Value = 0;

                // Detonating times are searched only when CanTryFindTimes is true. The flag is
                // then left true whatever happened, so clearing it suppresses the search for one
                // run only.
                if (Main.CanTryFindTimes == true)
                {
                    Main.CanTryFindTimes = true;
                    Main.FindDetonatingTimes.TryFindTimes();
                }
                Main.CanTryFindTimes = true;
                this.Main.getTriangulation().copyToBuffersOnlyToChangeColor();

                if (Main.getTerrain().BoreholesList.Count > 0)
                {
                    // Keeps the holes whose projected point has depth Z below 1 and lies inside
                    // the control's pixel rectangle. Example: on a control 1000 wide, a hole
                    // projected to (1200, 300, 0.5) is left out because X is greater than the
                    // width.
                    var visibleHoles = Main.getTerrain().BoreholesList.Select(x => new { x, transformed = Main.getXNA().getProjectedPointFromRealToScreen(x.Position) }).Where(x => ((x.transformed.Z < 1) && (x.transformed.X >= 0) && (x.transformed.X <= Main.getXNA().Width))
                        && ((x.transformed.Y >= 0) && (x.transformed.Y <= Main.getXNA().Height))).ToList();
                    Main.VisibleHoles = visibleHoles.Select(x => x.x).ToList();
                }
                Main.setMapAndInformation();
                Main.closeRelief();

                // Only the first open ImportBoreholeNewAltitud form is finalized.
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    if (Application.OpenForms[i].GetType() == typeof(ImportBoreholeNewAltitud))
                    {
                        ((ImportBoreholeNewAltitud)Application.OpenForms[i]).finalizeAll();
                        break;
                    }
                }
                Main.updateSelectedHoles();
                Main.EditPath.updateOrder();
                // An undo snapshot is saved only when boreholes exist.
                if (Main.getTerrain().BoreholesList.Count > 0)
                {
                    Main.UndoRedoClass.save();
                }
                this.Main.updateTimesAfterLoadFromServer();
                this.Main.updateTopographyRock();

                // Layer buffers kept on Main are attached to the new Triangulation object that
                // StartTriangulation created. existLayers is cleared after the catch either way.
                if (Main.existLayers)
                {
                    Main.getTriangulation().VertexBufferLayer = Main.VertexBufferLayer;
                    Main.getTriangulation().VertexBufferLayerTriangles = Main.VertexBufferLayerTriangles;
                    Main.getTriangulation().IndexBufferLayer = Main.IndexBufferLayer;
                    Main.getTriangulation().LayerConfiguration = Main.LayerConfiguration;
                }
                Main.iredesExist(false);
            }
            catch (Exception err)
            {
                // The message is captured but not reported; any failure simply ends this handler.
                string message = err.Message;
            }
            Main.existLayers = false;
            triangulationDone = false;
        }

        /// <summary>
        /// Loads up to 500001 vertices from ListOfPointsV3 (the loop breaks after adding index
        /// 500000). It then either rebuilds triangles from a supplied index or runs the plane and
        /// Delaunay pipeline, and stores the resulting index lists. Vertex numbers equal positions
        /// in ListOfPointsV3, so the indices refer to that list.
        /// </summary>
        private void BackgroundWorkerStartTriangulation_DoWork(object sender, DoWorkEventArgs e)
        {
            time1 = DateTime.Now;
            lastProgress = 0;
            List<Vector3> ListOfPointsV3Samples = new List<Vector3>();
            ListOfPointsV3Samples = this.ListOfPointsV3;
            // The preview worker may have filled getVertexs with the 15000-point sample; it is
            // cleared so that numbering starts again from the full list.
            Main.getTriangulation().getVertexs().Clear();
            BackgroundWorkerStartTriangulation.ReportProgress(15);
            for (int i = 0; i < ListOfPointsV3Samples.Count; i++)
            {
                this.Main.getTriangulation().getVertexs().Add(new Vertex(ListOfPointsV3Samples[i], i));
                if (i == 500000)
                {
                    break;
                }
            }

            // With a supplied index, each index sublist becomes one triangle list, read in
            // triples. A sublist whose length is not a multiple of 3 makes jjj + 2 go out of range
            // and the worker fails.
            if (triangulationDone)
            {
                Main.getTriangulation().resetTriangles();

                for (int i = 0; i < Main.getTriangulation().getIndex().Count; i++)
                {
                    Main.getTriangulation().getTriangles().Add(new List<Triangle>());

                    for (int jjj = 0; jjj < Main.getTriangulation().getIndex()[i].Count; jjj = jjj + 3)
                    {
                        Main.getTriangulation().getTriangles().Last().Add(new Triangle()
                        {
                            A = Main.getTriangulation().getIndex()[i][jjj],
                            B = Main.getTriangulation().getIndex()[i][jjj + 1],
                            C = Main.getTriangulation().getIndex()[i][jjj + 2]
                        });
                    }
                }
            }
            //Mount index
            List<List<int>> index = new List<List<int>>();
            index.Add(new List<int>());
            List<List<int>> convexHull = new List<List<int>>();
            convexHull.Add(new List<int>());
            List<int> nivel = new List<int>();
            // With a supplied index, the void overload only fits or reuses the regression plane
            // (stored in Main.PlaneForRegresion) and records the level. The index already set by
            // the caller is kept.
            if (triangulationDone)
            {
                preparePlanesAndTriangulate(Main.getTriangulation().getVertexs(), index, convexHull, nivel, 0, BackgroundWorkerStartTriangulation,mustFindRegresion,true);
                index = Main.getTriangulation().getIndex();
            }
            else
            {
                index = preparePlanesAndTriangulate(Main.getTriangulation().getVertexs(), index, convexHull, nivel, 0, BackgroundWorkerStartTriangulation, mustFindRegresion);
            }
            
            // Drops the empty list that each leaf of preparePlanesAndTriangulate adds after its
            // triangles.
            index = index.Where(x => x.Count > 0).ToList();
            convexHull = convexHull.Where(x => x.Count > 0).ToList();
            Main.getTriangulation().setIndex(index);
        }

        /// <summary>
        /// Fits a plane and expresses the points in a basis of that plane, so Delaunay works on
        /// in-plane coordinates instead of world XY. It limits the point count to the configured
        /// maximum and appends the triangle indices to index.Last(). The split branch divides the
        /// points at the midpoint of the wider XY extent and recurses on each half, one level
        /// deeper. It returns the same index list it received, after appending to it.
        /// </summary>
        public List<List<int>> preparePlanesAndTriangulate(List<Vertex> ListVertex, List<List<int>> index, List<List<int>> convexHull, List<int> nivel, int actualNivel, BackgroundWorker BG, bool useRegresion)
        {
            // The centroid is used only to pick the points for the regression. If ListVertex is
            // empty, Average throws.
            Vector3 center = new Vector3(ListVertex.Select(x => x.getPosition().X).Average(), ListVertex.Select(x => x.getPosition().Y).Average(), ListVertex.Select(x => x.getPosition().Z).Average());
            Vector3 planeRegresion = new Vector3();
            if (useRegresion == true)
            {
                if (ListVertex.Count > 500)
                {
                    // With more than 500 points, the plane is fitted only to the half nearest the
                    // centroid. Example: 2000 points fit on the 1000 closest. With 500 or fewer,
                    // all points are used.
                    planeRegresion = Mathes.RegresionMMQ3D(ListVertex.Select(x => x.getPosition()).OrderBy(x => Vector3.Distance(x, center)).Take((int)(ListVertex.Count * 0.5)).ToList());
                }
                else
                {
                    planeRegresion = Mathes.RegresionMMQ3D(ListVertex.Select(x => x.getPosition()).ToList());
                }
                // Stored so that later calls with useRegresion false, and
                // getTriangulationNoRegresion, reuse this plane.
                Main.PlaneForRegresion = planeRegresion;
            }
            else
            {
                planeRegresion = Main.PlaneForRegresion;
            }

            BG.ReportProgress(20);
            List<Vector3> planeCoordinates = ListVertex.Select(x => Mathes.projectionPointInPlane(x.getPosition(), planeRegresion)).ToList();
            List<Vector3> ListBase = Mathes.getBaseForPlanePoints(planeCoordinates);
            List<Vector3> newPointsInPlaneCoordinates = ListVertex.Select(x => Mathes.getPointInNewBase(x.getPosition(), ListBase)).ToList();
            // The new vertices keep the original vertex numbers, so indices from getTriangulation
            // still point into Main's vertex list and the full point list.
            List<Vertex> ppNewBase = new List<Vertex>(); for (int i = 0; i < ListVertex.Count; i++) { ppNewBase.Add(new Vertex(newPointsInPlaneCoordinates[i], ListVertex[i].getPositionInList())); }
            BG.ReportProgress(25);
            // TotalNumberOfPoints also limits how many triangles getTriangulation puts into each
            // chunk of the triangle list.
            int maxPoints = Main.getConfiguration().TotalNumberOfPoints;
            if (ppNewBase.Count > maxPoints)
            {
                ppNewBase = RandomSample.getSample(ppNewBase, maxPoints);
            }
            if (ppNewBase.Count <= maxPoints)
            {
                // After this leaf's triangles, a new empty list is opened, so each leaf's indices
                // stay in their own list. nivel records this leaf's recursion depth.
                index.Last().AddRange(getTriangulation(ppNewBase, BG));
                index.Add(new List<int>());
                nivel.Add(actualNivel);
            }
            else
            {
                float MaxX = ListVertex.Select(x => x.getPosition()).Max(x => x.X);
                float MinX = ListVertex.Select(x => x.getPosition()).Min(x => x.X);
                float MaxY = ListVertex.Select(x => x.getPosition()).Max(x => x.Y);
                float MinY = ListVertex.Select(x => x.getPosition()).Min(x => x.Y);
                if (MaxX - MinX > MaxY - MinY)
                {
                    // Computed as half of each bound. Example: MinX 100 and MaxX 300 give 200;
                    // points with X below 200 go to the first half and the rest to the second. The
                    // split uses world coordinates, not the plane coordinates.
                    float puntoMedio = ((MaxX / 2) + MinX / 2);
                    List<Vertex> listo1 = new List<Vertex>();
                    List<Vertex> listo2 = new List<Vertex>();
                    listo1 = ListVertex.Where(x => x.getPosition().X < puntoMedio).ToList();
                    listo2 = ListVertex.Where(x => x.getPosition().X >= puntoMedio).ToList();
                    index = preparePlanesAndTriangulate(listo1, index, convexHull, nivel, actualNivel + 1, BG, useRegresion);
                    index = preparePlanesAndTriangulate(listo2, index, convexHull, nivel, actualNivel + 1, BG, useRegresion);
                }
                else
                {
                    float puntoMedio = ((MaxY / 2) + MinY / 2);
                    List<Vertex> listo1 = new List<Vertex>();
                    List<Vertex> listo2 = new List<Vertex>();
                    listo1 = ListVertex.Where(x => x.getPosition().Y < puntoMedio).ToList();
                    listo2 = ListVertex.Where(x => x.getPosition().Y >= puntoMedio).ToList();
                    index = preparePlanesAndTriangulate(listo1, index, convexHull, nivel, actualNivel + 1, BG, useRegresion);
                    index = preparePlanesAndTriangulate(listo2, index, convexHull, nivel, actualNivel + 1, BG, useRegresion);
                }
            }
            return index;
        }

        /// <summary>
        /// Fits or reuses the regression plane exactly as the other overload does and records the
        /// level, but builds no triangles. Any exception, such as an empty vertex list, is
        /// swallowed before PlaneForRegresion is changed.
        /// </summary>
        public void preparePlanesAndTriangulate(List<Vertex> ListVertex, List<List<int>> index, List<List<int>> convexHull, List<int> nivel, int actualNivel, BackgroundWorker BG, bool useRegresion, bool withOutTriangulation)
        {
            try
            {
                Vector3 center = new Vector3(ListVertex.Select(x => x.getPosition().X).Average(), ListVertex.Select(x => x.getPosition().Y).Average(), ListVertex.Select(x => x.getPosition().Z).Average());
                Vector3 planeRegresion = new Vector3();
                if (useRegresion == true)
                {
                    if (ListVertex.Count > 500)
                    {
                        planeRegresion = Mathes.RegresionMMQ3D(ListVertex.Select(x => x.getPosition()).OrderBy(x => Vector3.Distance(x, center)).Take((int)(ListVertex.Count * 0.5)).ToList());
                    }
                    else
                    {
                        planeRegresion = Mathes.RegresionMMQ3D(ListVertex.Select(x => x.getPosition()).ToList());
                    }
                    Main.PlaneForRegresion = planeRegresion;
                }
                else
                {
                    planeRegresion = Main.PlaneForRegresion;
                }
                nivel.Add(actualNivel);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds the terrain in one synchronous call from points and an index supplied by the
        /// caller, with no background worker and no Delaunay step. It then does a reduced version
        /// of the main completion handler's refresh. Unlike that handler, it restores no backed-up
        /// boreholes, connections or geometry, and it calls TryFindTimes unconditionally.
        /// </summary>
        public void StartTriangulation(List<Vector3> ListOfPointsV3, List<int> indexPoints, List<double> initialValues)
        {
            try
            {
                // A forced full collection before the large old buffers and objects are replaced.
                GC.Collect(2, GCCollectionMode.Forced);
                this.Main.getConfiguration().ShowBoreholes = true;
                updateCam = true;
                keepInteracting = 0;
                Main.setEnableRibbonControl(false);
                // The crest/toe and cut/expand backups are replaced with empty ones.
                // backupsForCutAndExpand is set to null again further down, so nothing is restored
                // from it later.
                Main.CrestAndToeBackUp1 = new CrestAndToe(Main);
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>(); 
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>(); 
                Main.backupsForCutAndExpand.geometricalZones = new List<GeometricalZone>();

                if (Main.getBenchBottom() != null)
                {
                    Main.BackupShowBench = Main.getBenchBottom().getVisible();
                }
                //Cancel background worker if exists
                if (Main.getTriangulation() != null)
                {
                    // The old triangulation's OptimizeLimits worker is asked to cancel before that
                    // triangulation is replaced.
                    Main.getTriangulation().OptimizeLimits.CancelAsync();
                }
                // The triangulation, configuration and terrain are all replaced. The layer
                // settings and initial coordinates are then applied to the new configuration.
                Triangulation triangulation = new Triangulation(Main);
                Main.setTriangulation(triangulation);
                Configuration configuration = new Configuration(Main);
                Main.setConfiguration(configuration);
                ControlLayers.databaseToConfigurations(Main);
                Main.getConfiguration().setInitialCoordinates(initialValues);
                this.ListOfPointsV3 = ListOfPointsV3;

                Terrain terrain = new Terrain(Main);
                Main.setTerrain(terrain);
                Main.MapImage = null;
                // The caller's points and indices go straight into the render buffers.
                Main.getTriangulation().copyToBuffers(ListOfPointsV3, indexPoints);
                try
                {
                    this.Main.getProgressBarItem().Value = 0;
                }
                catch
                {
                }
                Main.setEnableRibbonControl(true);

                this.Main.getXNA().getCamera().centralizeView(Main.getXNA());
                
                this.Main.getTriangulation().IsWorking = false;
                
                Main.VisibleHoles = new List<Borehole>();
                
                Main.getTerrain().CrestAndToe = new CrestAndToe(Main);
                Main.UndoRedoClass = new UndoRedoClass(Main);
                Main.AllDetonators = DatabaseExtraction.getDetonators();
                Main.AllExplosives = DatabaseExtraction.getExplosives();
                Main.fillDetonators();
                Main.fillComboboxChargeRules();

                Main.SaveFilesOpenFile = null;

                Main.canIBeDrawed = true;
                Main.Ffc.calculateFreeFace();

                Main.LinesFromDXF = new List<Line>();
                Main.backupsForCutAndExpand = null;
                
                Main.IsolineGenericToTerrain.prepareIsolinesTerrain(Main, Main.IsolineTerrainInterval);

                Main.WaterColumns.update();
                float defaultGridInterval = (float)DatabaseExtraction.getAllConfigurations().First(x => x.configName == "gridInterval").floatValue;
                Main.Grid.update(defaultGridInterval);

                if (this.Main.eliminateListFragmentation)
                {
                    this.Main.ListFragmentation = new List<Fragmentation>();
                }
                this.Main.eliminateListFragmentation = true;

                Main.adjustMaximumZoom();

                this.Main.fillDetonators();
                this.Main.BoreholesOffSet = new boreholesOffSet(Main);
                Main.setMapEnabled(true);
                this.Main.getProgressBarItem().Value = 0;

                // Runs right away, unlike the completion handler, which checks CanTryFindTimes
                // first.
                this.Main.FindDetonatingTimes.TryFindTimes();
                Main.CanTryFindTimes = true;
                    
                Main.setMapAndInformation();
                Main.closeRelief();
            }
            catch (Exception er)
            {
                // The exception is dropped; only the ribbon is released so the UI stays usable.
                Main.setEnableRibbonControl(true);
            }
        }

        /// <summary>
        /// Main entry point for triangulating a raw point list. It first pads nearly collinear
        /// input with a frame of extra points, then resets Main's objects. It then starts the
        /// preview worker for more than 15000 points, or the main worker otherwise. The extra
        /// points are appended to the caller's list, so the caller sees them as well.
        /// </summary>
        public void StartTriangulation(List<Vector3> ListOfPointsV3, List<double> initialValues, bool updateCam, bool useRegresion, bool eliminateCrestToe)
        {
            try
            {
                GC.Collect(2, GCCollectionMode.Forced);
                // The collinearity test uses a fixed sample of up to 1000 points. A plan-view X/Y
                // correlation above 0.999 means the points lie almost on one line, which gives a
                // degenerate 2D triangulation.
                var pointsForRegression = RandomSample.getSampleFixed(ListOfPointsV3, 1000);
                var listX = pointsForRegression.Select(x => (double)x.X).ToList();
                var listY = pointsForRegression.Select(x => (double)x.Y).ToList();
                if (Mathes.GetCoefCorrelationLineal(listX, listY) > 0.999) //Points aligned
                {
                    int count = 0;
                    // Seeding with the sample size makes the picked point pairs repeat for the
                    // same input size. Up to 20 random pairs are tried until two points are more
                    // than 0.001 apart.
                    Random random = new Random(pointsForRegression.Count);
                    Vector3 direction = Vector3.Zero;
                    while (count < 20 && (direction.Length() < 0.001f))
                    {
                        var first = random.Next(0, pointsForRegression.Count - 1);
                        var last = random.Next(0, pointsForRegression.Count - 1);
                        direction = pointsForRegression[last] - pointsForRegression[first];
                        count++;
                    }

                    // If no such pair was found, no padding is added and triangulation goes ahead
                    // with the original points.
                    if (direction.Length() > 0.001f)
                    {
                        //normalize
                        direction.Normalize();
                        // The basis uses the line direction as X, world up as Z and their cross
                        // product as Y. The points are expressed in it to find the two extreme
                        // points along the line.
                        Vector3 baseX = direction;
                        Vector3 baseZ = Vector3.UnitZ;
                        Vector3 baseY = Vector3.Cross(baseX, baseZ);
                        baseY.Normalize();

                        var projectionPoints = pointsForRegression.Select(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ })).ToList();
                        var minVector = projectionPoints.OrderBy(x => x.X).First();
                        var maxVector = projectionPoints.OrderByDescending(x => x.X).First();
                        minVector = Mathes.getPointInCanonicBase(minVector, new List<Vector3>() { baseX, baseY, baseZ });
                        maxVector = Mathes.getPointInCanonicBase(maxVector, new List<Vector3>() { baseX, baseY, baseZ });

                        // The direction is recomputed from the extreme points, and a perpendicular
                        // is obtained by rotating it 90 degrees with
                        // Mathes.RotationXYbyAnyDegrees.
                        direction = maxVector - minVector;
                        direction.Normalize();
                        var normaltoDirection = Mathes.RotationXYbyAnyDegrees(direction, Vector3.Zero, 90);

                        // Builds a rectangle reaching 5 units past each end and 5 units to each
                        // side. Example: extremes (0,0) and (100,0), direction (1,0,0),
                        // perpendicular (0,1,0): p1 (-5,5), p2 (105,5), p3 (105,-5), p4 (-5,-5).
                        var p1 = minVector - direction * 5 + normaltoDirection * 5;
                        var p2 = maxVector + direction * 5 + normaltoDirection * 5;
                        var p3 = maxVector + direction * 5 - normaltoDirection * 5;
                        var p4 = minVector - direction * 5 - normaltoDirection * 5;

                        // With the example, delta is 110 / 10 = 11, and 11 points are placed along
                        // each long side, from p1 and from p4.
                        var delta = (p2 - p1).Length() / 10;
                        //Add two parallel lines
                        for (int i = 0; i <= 10; i++)
                        {
                            ListOfPointsV3.Add(p1 + i * delta * direction);
                            ListOfPointsV3.Add(p4 + i * delta * direction);
                        }

                        // Now along the short sides: delta 10 / 10 = 1, stepping from p2 and from
                        // p1 toward p3. In total 44 points are added.
                        delta = (p3 - p2).Length() / 10;
                        direction = p3 - p2;
                        direction.Normalize();
                        //Add two parallel lines
                        for (int i = 0; i <= 10; i++)
                        {
                            ListOfPointsV3.Add(p2 + i * delta * direction);
                            ListOfPointsV3.Add(p1 + i * delta * direction);
                        }
                    }

                }
                this.Main.getConfiguration().ShowBoreholes = true;
                this.updateCam = updateCam;
                keepInteracting = 0;
                this.mustFindRegresion = useRegresion;
                Main.setEnableRibbonControl(false);
                // With eliminateCrestToe, the crest/toe backup and the geometry lists of any
                // cut/expand backup are emptied, so the completion handler restores them empty.
                if (eliminateCrestToe)
                {
                    Main.CrestAndToeBackUp1 = new CrestAndToe(Main);
                    if (Main.backupsForCutAndExpand != null)
                    {
                        Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                        Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                        Main.backupsForCutAndExpand.geometricalZones = new List<GeometricalZone>();
                    }
                }

                // The bench visibility is captured before the objects are replaced, so the
                // completion handler can restore it.
                if (Main.getBenchBottom() != null)
                {
                    Main.BackupShowBench = Main.getBenchBottom().getVisible();
                }
                //Cancel background worker if exists
                if (Main.getTriangulation() != null)
                {
                    Main.getTriangulation().OptimizeLimits.CancelAsync();
                }
                Triangulation triangulation = new Triangulation(Main);
                Main.setTriangulation(triangulation);
                Configuration configuration = new Configuration(Main);
                Main.setConfiguration(configuration);
                ControlLayers.databaseToConfigurations(Main);
                Main.getConfiguration().setInitialCoordinates(initialValues);
                this.ListOfPointsV3 = ListOfPointsV3;

                Main.setTerrain(null);
                Terrain terrain = new Terrain(Main);
                Main.setTerrain(terrain);

                // Same threshold as the preview sample size and the check in the main completion
                // handler.
                if (ListOfPointsV3.Count > 15000)
                {
                    if (!BackgroundWorkerStartTriangulationInitial.IsBusy)
                    {
                        BackgroundWorkerStartTriangulationInitial.RunWorkerAsync();
                    }
                    else
                    {
                        // A busy preview worker cannot be restarted, so a new one with the same
                        // handlers is created and started.
                        BackgroundWorkerStartTriangulationInitial = new BackgroundWorker();
                        BackgroundWorkerStartTriangulationInitial.WorkerReportsProgress = true;
                        BackgroundWorkerStartTriangulationInitial.WorkerSupportsCancellation = true;
                        BackgroundWorkerStartTriangulationInitial.DoWork += BackgroundWorkerStartTriangulationInitial_DoWork;
                        BackgroundWorkerStartTriangulationInitial.RunWorkerCompleted += BackgroundWorkerStartTriangulationInitial_RunWorkerCompleted;
                        BackgroundWorkerStartTriangulationInitial.ProgressChanged += BackgroundWorkerStartTriangulationInitial_ProgressChanged;
                        BackgroundWorkerStartTriangulationInitial.RunWorkerAsync();
                    }
                }
                else
                {
                    if (!BackgroundWorkerStartTriangulation.IsBusy)
                    {
                        BackgroundWorkerStartTriangulation.RunWorkerAsync();
                    }
                    else
                    {
                        // RunWorkerAsync on a busy worker would throw, so
                        // startMainBackGroundWorker swaps in a new instance first.
                        BackgroundWorkerStartTriangulation.CancelAsync();
                        startMainBackGroundWorker();
                        BackgroundWorkerStartTriangulation.RunWorkerAsync();
                    }
                }
            }
            catch (Exception er)
            {
                ErrorManagement.receiveNewError(MethodInfo.GetCurrentMethod(), er);
                Main.setEnableRibbonControl(true);
            }
        }
 
        /// <summary>
        /// Like the overload above, but uses a caller-supplied index. triangulationDone makes the
        /// main DoWork rebuild triangles from that index instead of running Delaunay, and there is
        /// no padding. The main worker always runs directly, even for large inputs, so the
        /// completion handler both releases the ribbon and centres the camera.
        /// </summary>
        public void StartTriangulation(List<Vector3> ListOfPointsV3, List<double> initialValues, bool updateCam, bool useRegresion, bool eliminateCrestToe, List<List<int>> index)
        {
            try
            {
                GC.Collect(2, GCCollectionMode.Forced);
                triangulationDone = true;
                this.Main.getConfiguration().ShowBoreholes = true;
                this.updateCam = updateCam;
                keepInteracting = 0;
                this.mustFindRegresion = useRegresion;
                Main.setEnableRibbonControl(false);

                if (eliminateCrestToe)
                {
                    Main.CrestAndToeBackUp1 = new CrestAndToe(Main);
                    if (Main.backupsForCutAndExpand != null)
                    {
                        Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                        Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                        Main.backupsForCutAndExpand.geometricalZones = new List<GeometricalZone>();
                    }
                }
                if (Main.getBenchBottom() != null)
                {
                    Main.BackupShowBench = Main.getBenchBottom().getVisible();
                }
                //Cancel background worker if exists
                if (Main.getTriangulation() != null)
                {
                    Main.getTriangulation().OptimizeLimits.CancelAsync();
                }
                Triangulation triangulation = new Triangulation(Main);
                Main.setTriangulation(triangulation);
                Configuration configuration = new Configuration(Main);
                Main.setConfiguration(configuration);
                ControlLayers.databaseToConfigurations(Main);
                Main.getConfiguration().setInitialCoordinates(initialValues);
                this.ListOfPointsV3 = ListOfPointsV3;

                Terrain terrain = new Terrain(Main);
                Main.setTerrain(terrain);

                // Set on the new triangulation before the worker starts, because the main DoWork
                // reads it back through getIndex.
                Main.getTriangulation().setIndex(index);
                if (!BackgroundWorkerStartTriangulation.IsBusy)
                {
                    BackgroundWorkerStartTriangulation.RunWorkerAsync();
                }
                else
                {
                    BackgroundWorkerStartTriangulation.CancelAsync();
                    startMainBackGroundWorker();
                    BackgroundWorkerStartTriangulation.RunWorkerAsync();
                }
            }
            catch (Exception er)
            {
                // Cleared here because no completion handler will run to reset it.
                triangulationDone = false;
                ErrorManagement.receiveNewError(MethodInfo.GetCurrentMethod(), er);
                Main.setEnableRibbonControl(true);
            }
        }

        /// <summary>
        /// Same as the index overload above, except that the main worker is always replaced and
        /// started without checking IsBusy.
        /// </summary>
        public void StartTriangulationFromFaceDXF(List<Vector3> ListOfPointsV3, List<double> initialValues, bool updateCam, bool useRegresion, bool eliminateCrestToe, List<List<int>> index)
        {
            try
            {
                GC.Collect(2, GCCollectionMode.Forced);
                triangulationDone = true;
                this.Main.getConfiguration().ShowBoreholes = true;
                this.updateCam = updateCam;
                keepInteracting = 0;
                this.mustFindRegresion = useRegresion;
                Main.setEnableRibbonControl(false);

                if (eliminateCrestToe)
                {
                    Main.CrestAndToeBackUp1 = new CrestAndToe(Main);
                    if (Main.backupsForCutAndExpand != null)
                    {
                        Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                        Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                        Main.backupsForCutAndExpand.geometricalZones = new List<GeometricalZone>();
                    }
                }
                if (Main.getBenchBottom() != null)
                {
                    Main.BackupShowBench = Main.getBenchBottom().getVisible();
                }
                //Cancel background worker if exists
                if (Main.getTriangulation() != null)
                {
                    Main.getTriangulation().OptimizeLimits.CancelAsync();
                }
                Triangulation triangulation = new Triangulation(Main);
                Main.setTriangulation(triangulation);
                Configuration configuration = new Configuration(Main);
                Main.setConfiguration(configuration);
                ControlLayers.databaseToConfigurations(Main);
                Main.getConfiguration().setInitialCoordinates(initialValues);
                this.ListOfPointsV3 = ListOfPointsV3;

                Terrain terrain = new Terrain(Main);
                Main.setTerrain(terrain);

                Main.getTriangulation().setIndex(index);
                startMainBackGroundWorker();
                BackgroundWorkerStartTriangulation.RunWorkerAsync();
            }
            catch (Exception er)
            {
                triangulationDone = false;
                ErrorManagement.receiveNewError(MethodInfo.GetCurrentMethod(), er);
                Main.setEnableRibbonControl(true);
            }
        }

        /// <summary>
        /// Same flow as the raw-points StartTriangulation, but without collinearity padding,
        /// without the ShowBoreholes change and without crest/toe or cut/expand clearing, so those
        /// backups keep whatever they held before.
        /// </summary>
        public void StartTriangulationFromFile(List<Vector3> ListOfPointsV3, List<double> initialValues, bool updateCam, bool useRegresion)
        {
            try
            {
                GC.Collect(2, GCCollectionMode.Forced);
                this.updateCam = updateCam;
                keepInteracting = 0;
                this.mustFindRegresion = useRegresion;
                Main.setEnableRibbonControl(false);

                if (Main.getBenchBottom() != null)
                {
                    Main.BackupShowBench = Main.getBenchBottom().getVisible();
                }
                //Cancel background worker if exists
                if (Main.getTriangulation() != null)
                {
                    Main.getTriangulation().OptimizeLimits.CancelAsync();
                }
                Triangulation triangulation = new Triangulation(Main);
                Main.setTriangulation(triangulation);
                Configuration configuration = new Configuration(Main);
                Main.setConfiguration(configuration);
                ControlLayers.databaseToConfigurations(Main);
                Main.getConfiguration().setInitialCoordinates(initialValues);
                this.ListOfPointsV3 = ListOfPointsV3;

                Terrain terrain = new Terrain(Main);
                Main.setTerrain(terrain);

                // Above 15000 points the preview runs first, and its completion handler starts the
                // full triangulation.
                if (ListOfPointsV3.Count > 15000)
                {
                    if (!BackgroundWorkerStartTriangulationInitial.IsBusy)
                    {
                        BackgroundWorkerStartTriangulationInitial.RunWorkerAsync();
                    }
                    else
                    {
                        BackgroundWorkerStartTriangulationInitial = new BackgroundWorker();
                        BackgroundWorkerStartTriangulationInitial.WorkerReportsProgress = true;
                        BackgroundWorkerStartTriangulationInitial.WorkerSupportsCancellation = true;
                        BackgroundWorkerStartTriangulationInitial.DoWork += BackgroundWorkerStartTriangulationInitial_DoWork;
                        BackgroundWorkerStartTriangulationInitial.RunWorkerCompleted += BackgroundWorkerStartTriangulationInitial_RunWorkerCompleted;
                        BackgroundWorkerStartTriangulationInitial.ProgressChanged += BackgroundWorkerStartTriangulationInitial_ProgressChanged;
                        BackgroundWorkerStartTriangulationInitial.RunWorkerAsync();
                    }
                }
                else
                {
                    if (!BackgroundWorkerStartTriangulation.IsBusy)
                    {
                        BackgroundWorkerStartTriangulation.RunWorkerAsync();
                    }
                    else
                    {
                        BackgroundWorkerStartTriangulation.CancelAsync();
                        startMainBackGroundWorker();
                        BackgroundWorkerStartTriangulation.RunWorkerAsync();
                    }
                }
            }
            catch (Exception er)
            {
                ErrorManagement.receiveNewError(MethodInfo.GetCurrentMethod(), er);
                Main.setEnableRibbonControl(true);
            }
        }

        /// <summary>
        /// The file variant with a caller-supplied index. triangulationDone is set and the main
        /// worker always runs, as in the index overload of StartTriangulation.
        /// </summary>
        public void StartTriangulationFromFile(List<Vector3> ListOfPointsV3, List<double> initialValues, bool updateCam, bool useRegresion, List<List<int>> index)
        {
            try
            {
                GC.Collect(2, GCCollectionMode.Forced);
                triangulationDone = true;
                this.updateCam = updateCam;
                keepInteracting = 0;
                this.mustFindRegresion = useRegresion;
                Main.setEnableRibbonControl(false);

                if (Main.getBenchBottom() != null)
                {
                    Main.BackupShowBench = Main.getBenchBottom().getVisible();
                }
                //Cancel background worker if exists
                if (Main.getTriangulation() != null)
                {
                    Main.getTriangulation().OptimizeLimits.CancelAsync();
                }
                Triangulation triangulation = new Triangulation(Main);
                Main.setTriangulation(triangulation);
                Configuration configuration = new Configuration(Main);
                Main.setConfiguration(configuration);
                ControlLayers.databaseToConfigurations(Main);
                Main.getConfiguration().setInitialCoordinates(initialValues);
                this.ListOfPointsV3 = ListOfPointsV3;

                Terrain terrain = new Terrain(Main);
                Main.setTerrain(terrain);

                Main.getTriangulation().setIndex(index);
                if (!BackgroundWorkerStartTriangulation.IsBusy)
                {
                    BackgroundWorkerStartTriangulation.RunWorkerAsync();
                }
                else
                {
                    BackgroundWorkerStartTriangulation.CancelAsync();
                    startMainBackGroundWorker();
                    BackgroundWorkerStartTriangulation.RunWorkerAsync();
                }
            }
            catch (Exception er)
            {
                triangulationDone = false;
                ErrorManagement.receiveNewError(MethodInfo.GetCurrentMethod(), er);
                Main.setEnableRibbonControl(true);
            }
        }

        /// <summary>
        /// Delaunay-triangulates vertices by their X and Y and returns flat index triples made of
        /// the vertices' own numbers. For each triangle it also adds adjacency and a Triangle to
        /// the matching vertex in Main's vertex list, and appends the Triangle to Main's chunked
        /// triangle lists. Each vertex's number must therefore be a valid index into getVertexs. If
        /// Delaunay throws, a random subset is kept and the attempt repeats.
        /// </summary>
        public List<int> getTriangulation(List<Vertex> ListOfVertex, BackgroundWorker BG)
        {
            List<Vertex> vertices = new List<Vertex>();
            List<int> indexTriangle = new List<int>();

            // Works on copies, so the random reduction after a failure never shrinks the caller's
            // list.
            vertices.AddRange(ListOfVertex.Select(x => new Vertex(x.getPosition(), x.getPositionInList())).ToList());
            bool again = true;
            int attemps = 0;
            while (again)
            {
                attemps++;
                BG.ReportProgress(30);
                try
                {
                    again = false;
                    // Resets adjacency and triangles on the input vertices, not on the entries in
                    // Main's list that the loop below writes to.
                    foreach (Vertex z in ListOfVertex)
                    {
                        z.addAdjacents(new List<Vector3>());
                        z.setTriangles(new List<Triangle>());
                    }
                    List<DelaunayVector2> listvector2 = new List<DelaunayVector2>();
                    // Shifting by the minimum X and Y keeps the coordinates near zero, which keeps
                    // more float precision when the input uses large coordinates.
                    float minX = (float)vertices.Min(x => x.getPosition().X);
                    float minY = (float)vertices.Min(x => x.getPosition().Y);
                    listvector2.AddRange(vertices.Select(x => new DelaunayVector2(x.getPosition().X - minX, x.getPosition().Y - minY)).ToList());
                    IntegerTriangle[] integerTriangles = null;
                    indexTriangle = new List<int>();
                    integerTriangles = Delaunay2D.Triangulate(listvector2, (float)1e-9, BG);
                    if (integerTriangles != null)
                    {
                        foreach (IntegerTriangle t in integerTriangles)
                        {
                            indexTriangle.Add(vertices[t.A].getPositionInList());
                            indexTriangle.Add(vertices[t.B].getPositionInList());
                            indexTriangle.Add(vertices[t.C].getPositionInList());
                            // Each corner records the other two corners' positions as neighbours.
                            // Repeats from shared edges are removed after the loop.
                            Main.getTriangulation().getVertexs()[vertices[t.A].getPositionInList()].addAdjacents(new List<Vector3>() { Main.getTriangulation().getVertexs()[vertices[t.B].getPositionInList()].getPosition(), Main.getTriangulation().getVertexs()[vertices[t.C].getPositionInList()].getPosition() });
                            Main.getTriangulation().getVertexs()[vertices[t.B].getPositionInList()].addAdjacents(new List<Vector3>() { Main.getTriangulation().getVertexs()[vertices[t.C].getPositionInList()].getPosition(), Main.getTriangulation().getVertexs()[vertices[t.A].getPositionInList()].getPosition() });
                            Main.getTriangulation().getVertexs()[vertices[t.C].getPositionInList()].addAdjacents(new List<Vector3>() { Main.getTriangulation().getVertexs()[vertices[t.A].getPositionInList()].getPosition(), Main.getTriangulation().getVertexs()[vertices[t.B].getPositionInList()].getPosition() });

                            Triangle triangle = new Triangle()
                            {
                                A = vertices[t.A].getPositionInList(),
                                B = vertices[t.B].getPositionInList(),
                                C = vertices[t.C].getPositionInList()
                            };
                            Main.getTriangulation().getVertexs()[vertices[t.A].getPositionInList()].addTriangles(triangle);
                            Main.getTriangulation().getVertexs()[vertices[t.B].getPositionInList()].addTriangles(triangle);
                            Main.getTriangulation().getVertexs()[vertices[t.C].getPositionInList()].addTriangles(triangle);

                            if (Main.getTriangulation().getTriangles().Count == 0)
                            {
                                Main.getTriangulation().getTriangles().Add(new List<Triangle>());
                            }
                            // Triangles go into chunks of at most TotalNumberOfPoints entries.
                            // Example: with a limit of 3, the fourth triangle starts a second
                            // list.
                            if (Main.getTriangulation().getTriangles().Last().Count >= Main.getConfiguration().TotalNumberOfPoints)
                            {
                                Main.getTriangulation().getTriangles().Add(new List<Triangle>());
                            }
                            Main.getTriangulation().getTriangles().Last().Add(triangle);
                        }
                    }
                    for (int i = 0; i < Main.getTriangulation().getVertexs().Count; i++)
                    {
                        Main.getTriangulation().getVertexs()[i].setAdjacents(Main.getTriangulation().getVertexs()[i].getAdjacents().Distinct().ToList());
                    }
                }
                catch
                {
                    again = true;
                    // The first three failures keep 99% of the vertices and later ones keep 90%.
                    // Example: 10000 vertices become 9900 after failure 1; after failure 4 the
                    // count is multiplied by 0.9.
                    int desired = (int)(vertices.Count * (attemps > 3 ? 0.9 : 0.99));
                    vertices = RandomSample.getSample(vertices, desired);
                }
            }
            return indexTriangle;
        }

        /// <summary>
        /// The same retrying XY Delaunay, returning only flat index triples of vertex numbers. It
        /// has no coordinate shift, no progress reporting and no writes to Main, so it can be
        /// called without an instance.
        /// </summary>
        public static List<int> getTriangulationFromVertex(List<Vertex> ListOfVertex)
        {
            List<Vertex> vertices = new List<Vertex>();

            List<int> indexTriangle = new List<int>();

            vertices.AddRange(ListOfVertex.Select(x => new Vertex(x.getPosition(), x.getPositionInList())).ToList());
            bool again = true;
            while (again)
            {
                try
                {
                    again = false;
                    List<DelaunayVector2> listvector2 = new List<DelaunayVector2>();
                    listvector2.AddRange(vertices.Select(x => new DelaunayVector2(x.getPosition().X, x.getPosition().Y)).ToList());
                    IntegerTriangle[] integerTriangles = null;
                    indexTriangle = new List<int>();
                    integerTriangles = Delaunay2D.Triangulate(listvector2, (float)1e-9, null);
                    if (integerTriangles != null)
                    {
                        foreach (IntegerTriangle t in integerTriangles)
                        {
                            indexTriangle.Add(vertices[t.A].getPositionInList());
                            indexTriangle.Add(vertices[t.B].getPositionInList());
                            indexTriangle.Add(vertices[t.C].getPositionInList());
                        }
                    }
                }
                catch
                {
                    again = true;
                    // Each failure keeps 99% of the current vertices. Example: 500 become 495.
                    int desired = (int)(vertices.Count * 0.99);
                    vertices = RandomSample.getSample(vertices, desired);
                }
            }
            return indexTriangle;
        }

        /// <summary>
        /// Instance counterpart of getTriangulationFromVertex. It builds the same index triples
        /// without touching adjacency or triangle lists.
        /// </summary>
        public List<int> getTriangulationWithoutMakeAdjacents(List<Vertex> ListOfVertex)
        {
            List<Vertex> vertices = new List<Vertex>();
            
            List<int> indexTriangle = new List<int>();
            
            vertices.AddRange(ListOfVertex.Select(x => new Vertex(x.getPosition(), x.getPositionInList())).ToList());
            bool again = true;
            while (again)
            {
                try
                {
                    again = false;
                    List<DelaunayVector2> listvector2 = new List<DelaunayVector2>();
                    listvector2.AddRange(vertices.Select(x => new DelaunayVector2(x.getPosition().X, x.getPosition().Y)).ToList());
                    IntegerTriangle[] integerTriangles = null;
                    indexTriangle = new List<int>();
                    integerTriangles = Delaunay2D.Triangulate(listvector2, (float)1e-9, null);
                    if (integerTriangles != null)
                    {
                        foreach (IntegerTriangle t in integerTriangles)
                        {
                            indexTriangle.Add(vertices[t.A].getPositionInList());
                            indexTriangle.Add(vertices[t.B].getPositionInList());
                            indexTriangle.Add(vertices[t.C].getPositionInList());
                        }
                    }
                }
                catch
                {
                    again = true;
                    int desired = (int)(vertices.Count * 0.99);
                    vertices = RandomSample.getSample(vertices, desired);
                }
            }
            return indexTriangle;
        }

        /// <summary>
        /// Triangulates raw points by X and Y. The indices refer to the returned vertices list,
        /// which is the input copy, or a random subset of it if retries dropped points.
        /// originalVertices always holds every input point. Example: 1000 points that fail once
        /// give 990 vertices with indices from 0 to 989.
        /// </summary>
        public static ListVector3AndIndex getTriangulation(List<Vector3> ListOfVertex, BackgroundWorker BG)
        {
            List<Vector3> vertices = new List<Vector3>();
            List<Vector3> originalVertices = new List<Vector3>();
            List<int> indexTriangle = new List<int>();
            vertices.AddRange(ListOfVertex.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList()); //listCopy
            originalVertices.AddRange(ListOfVertex.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList());
            bool again = true;
            while (again)
            {
                try
                {
                    again = false;
                    List<DelaunayVector2> listvector2 = new List<DelaunayVector2>();
                    listvector2.AddRange(vertices.Select(x => new DelaunayVector2(x.X, x.Y)).ToList());
                    IntegerTriangle[] integerTriangles = null;
                    indexTriangle = new List<int>();
                    integerTriangles = Delaunay2D.Triangulate(listvector2, (float)1e-9, BG);
                    if (integerTriangles != null)
                    {
                        foreach (IntegerTriangle t in integerTriangles)
                        {
                            indexTriangle.Add(t.A);
                            indexTriangle.Add(t.B);
                            indexTriangle.Add(t.C);
                        }
                    }
                }
                catch
                {
                    again = true;
                    int desired = (int)(vertices.Count * 0.99);
                    vertices = RandomSample.getSample(vertices, desired);
                }
            }
            return new ListVector3AndIndex() { indices = indexTriangle, vertices = vertices, originalVertices = originalVertices };
        }

        /// <summary>
        /// Same as the overload above but without progress reporting. Any exception outside the
        /// retry loop returns three empty lists instead of throwing.
        /// </summary>
        public static ListVector3AndIndex getTriangulationHorizontal(List<Vector3> ListOfVertex)
        {
            try
            {
                List<Vector3> vertices = new List<Vector3>();
                List<Vector3> originalVertices = new List<Vector3>();
                List<int> indexTriangle = new List<int>();
                originalVertices.AddRange(ListOfVertex.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList());
                vertices.AddRange(ListOfVertex.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList());
                bool again = true;
                while (again)
                {
                    try
                    {
                        again = false;
                        List<DelaunayVector2> listvector2 = new List<DelaunayVector2>();
                        listvector2.AddRange(vertices.Select(x => new DelaunayVector2(x.X, x.Y)).ToList());
                        IntegerTriangle[] integerTriangles = null;
                        indexTriangle = new List<int>();

                        integerTriangles = Delaunay2D.Triangulate(listvector2, (float)1e-9, null);

                        if (integerTriangles != null)
                        {
                            foreach (IntegerTriangle t in integerTriangles)
                            {
                                indexTriangle.Add(t.A);
                                indexTriangle.Add(t.B);
                                indexTriangle.Add(t.C);
                            }
                        }
                    }
                    catch
                    {
                        again = true;
                        int desired = (int)(vertices.Count * 0.99);
                        vertices = RandomSample.getSample(vertices, desired);
                    }
                }

               return new ListVector3AndIndex() { indices = indexTriangle, originalVertices = originalVertices, vertices = vertices };
            }
            catch
            {
                return new ListVector3AndIndex() { indices = new List<int>(), originalVertices = new List<Vector3>(), vertices = new List<Vector3>() };
            }
        }

        /// <summary>
        /// Fits a regression plane to all the points, triangulates them in that plane's basis, and
        /// converts the surviving vertices back to world coordinates. This lets surfaces that are
        /// steep or overlapping in world XY still triangulate cleanly. On failure it returns three
        /// empty lists.
        /// </summary>
        public static ListVector3AndIndex getTriangulation(List<Vector3> ListOfVertex)
        {
            try
            {
                List<Vector3> vertices = new List<Vector3>();
                List<Vector3> originalVertices = new List<Vector3>();
                List<int> indexTriangle = new List<int>();
                Vector3 planeRegresion = new Vector3();
                planeRegresion = Mathes.RegresionMMQ3D(ListOfVertex);
                List<Vector3> planeCoordinates = ListOfVertex.Select(x => Mathes.projectionPointInPlane(x, planeRegresion)).ToList();
                List<Vector3> ListBase = Mathes.getBaseForPlanePoints(planeCoordinates);
                List<Vector3> newPointsInPlaneCoordinates = ListOfVertex.Select(x => Mathes.getPointInNewBase(x, ListBase)).ToList();
                for (int i = 0; i < newPointsInPlaneCoordinates.Count; i++)
                {
                    vertices.Add(newPointsInPlaneCoordinates[i]);
                }
                originalVertices.AddRange(ListOfVertex.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList());
                bool again = true;
                while (again)
                {
                    try
                    {
                        again = false;

                        List<DelaunayVector2> listvector2 = new List<DelaunayVector2>();
                        listvector2.AddRange(vertices.Select(x => new DelaunayVector2(x.X, x.Y)).ToList());
                        IntegerTriangle[] integerTriangles = null;
                        indexTriangle = new List<int>();

                        integerTriangles = Delaunay2D.Triangulate(listvector2, (float)1e-9, null);

                        if (integerTriangles != null)
                        {
                            foreach (IntegerTriangle t in integerTriangles)
                            {
                                indexTriangle.Add(t.A);
                                indexTriangle.Add(t.B);
                                indexTriangle.Add(t.C);
                            }
                        }
                    }
                    catch
                    {
                        again = true;
                        int desired = (int)(vertices.Count * 0.99);
                        vertices = RandomSample.getSample(vertices, desired);
                    }
                }
                // Only the kept vertices are converted back, so indices match vertices, and
                // originalVertices stays the full input.
                return new ListVector3AndIndex() { indices = indexTriangle, vertices = vertices.Select(x => Mathes.getPointInCanonicBase(x, ListBase)).ToList(), originalVertices = originalVertices };
            }
            catch
            {
                return new ListVector3AndIndex() { indices = new List<int>(), originalVertices = new List<Vector3>(), vertices = new List<Vector3>() };
            }
        }

        /// <summary>
        /// Same as the regression overload, but uses Main.PlaneForRegresion left by an earlier
        /// preparePlanesAndTriangulate call instead of fitting a new plane.
        /// </summary>
        public static ListVector3AndIndex getTriangulationNoRegresion(List<Vector3> ListOfVertex, Main Main)
        {
            try
            {
                List<Vector3> vertices = new List<Vector3>();
                List<Vector3> originalVertices = new List<Vector3>();
                List<int> indexTriangle = new List<int>();
                Vector3 planeRegresion = new Vector3();
                planeRegresion = Main.PlaneForRegresion;
                List<Vector3> planeCoordinates = ListOfVertex.Select(x => Mathes.projectionPointInPlane(x, planeRegresion)).ToList();
                List<Vector3> ListBase = Mathes.getBaseForPlanePoints(planeCoordinates);
                List<Vector3> newPointsInPlaneCoordinates = ListOfVertex.Select(x => Mathes.getPointInNewBase(x, ListBase)).ToList();
                for (int i = 0; i < newPointsInPlaneCoordinates.Count; i++)
                {
                    vertices.Add(newPointsInPlaneCoordinates[i]);
                }
                originalVertices.AddRange(ListOfVertex.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList());
                bool again = true;
                while (again)
                {
                    try
                    {
                        again = false;

                        List<DelaunayVector2> listvector2 = new List<DelaunayVector2>();
                        listvector2.AddRange(vertices.Select(x => new DelaunayVector2(x.X, x.Y)).ToList());
                        IntegerTriangle[] integerTriangles = null;
                        indexTriangle = new List<int>();

                        integerTriangles = Delaunay2D.Triangulate(listvector2, (float)1e-9, null);

                        if (integerTriangles != null)
                        {
                            foreach (IntegerTriangle t in integerTriangles)
                            {
                                indexTriangle.Add(t.A);
                                indexTriangle.Add(t.B);
                                indexTriangle.Add(t.C);
                            }
                        }
                    }
                    catch
                    {
                        again = true;
                        int desired = (int)(vertices.Count * 0.99);
                        vertices = RandomSample.getSample(vertices, desired);
                    }
                }
                return new ListVector3AndIndex() { indices = indexTriangle, vertices = vertices.Select(x => Mathes.getPointInCanonicBase(x, ListBase)).ToList(), originalVertices = originalVertices };
            }
            catch
            {
                return new ListVector3AndIndex() { indices = new List<int>(), originalVertices = new List<Vector3>(), vertices = new List<Vector3>() };
            }
        }

        /// <summary>
        /// Triangulates vibration measurement positions by X and Y after shifting by the minimum.
        /// Xoriginal and Yoriginal keep the unshifted coordinates. The returned list is the one the
        /// indices refer to, possibly reduced after retries. An empty input makes Min throw, so
        /// isOk comes back false.
        /// </summary>
        public static resultTriangulationForPPVChargeCalculation getTriangulation(List<positionAndPPV> list)
        {
            try
            {
                double minx = list.Min(x => x.X);
                double miny = list.Min(x => x.Y);
                List<positionAndPPV> vertices = list.Select(x => new positionAndPPV()
                {
                    Latitude = x.Latitude,
                    Longitude = x.Longitude,
                    PPV = x.PPV,
                    X = x.X - minx,
                    Y = x.Y - miny,
                    Xoriginal = x.X,
                    Yoriginal = x.Y
                }).ToList();

                List<int> indexTriangle = new List<int>();
                bool again = true;
                while (again)
                {
                    try
                    {
                        again = false;

                        List <DelaunayVector2> listvector2 = new List<DelaunayVector2>();
                        listvector2.AddRange(vertices.Select(x => new DelaunayVector2((float)x.X, (float)x.Y)).ToList());
                        IntegerTriangle[] integerTriangles = null;
                        indexTriangle = new List<int>();

                        integerTriangles = Delaunay2D.Triangulate(listvector2, (float)1e-9, null);

                        if (integerTriangles != null)
                        {
                            foreach (IntegerTriangle t in integerTriangles)
                            {
                                indexTriangle.Add(t.A);
                                indexTriangle.Add(t.B);
                                indexTriangle.Add(t.C);
                            }
                        }
                    }
                    catch
                    {
                        again = true;
                        int desired = (int)(vertices.Count * 0.99);
                        vertices = RandomSample.getSample(vertices, desired);
                    }
                }
                return new resultTriangulationForPPVChargeCalculation() { isOk = true, ListPositionAndPPV = vertices, index = indexTriangle };
            }
            catch
            {
                return new resultTriangulationForPPVChargeCalculation() { isOk = false };
            }
        }
        /// <summary>
        /// Gives each triangle the normal (v0 - v2) × (v0 - v1) and writes it to all three corners.
        /// A vertex shared by several triangles keeps the last triangle's normal, not an average.
        /// It mirrors the normals into Main's vertex list when all three indices are in range. If
        /// more of those triangles point up (Z &gt;= 0) than down, every normal is flipped and
        /// ChangeNormalDirection becomes -1; otherwise it becomes 1.
        /// </summary>
        public static List<VertexPositionColorNormal> CalculateNormals(List<VertexPositionColorNormal> vertices, List<int> index, Main Main)
        {
            int cont0 = 0;
            int contPositivos = 0;
            try
            {
                for (int i = 0; i < index.Count; i += 3)
                {
                    int i0 = index[i];
                    int i1 = index[i + 1];
                    int i2 = index[i + 2];

                    Vector3 side0 = vertices[i0].Position - vertices[i2].Position;
                    Vector3 side1 = vertices[i0].Position - vertices[i1].Position;
                    Vector3 normal = Vector3.Cross(side0, side1);
                    normal.Normalize();

                    if ((i0 < Main.getTriangulation().getVertexs().Count) && (i1 < Main.getTriangulation().getVertexs().Count) && (i2 < Main.getTriangulation().getVertexs().Count))
                    {
                        Main.getTriangulation().getVertexs()[index[i]].Normal = normal;
                        Main.getTriangulation().getVertexs()[index[i + 1]].Normal = normal;
                        Main.getTriangulation().getVertexs()[index[i + 2]].Normal = normal;
                        // Only triangles whose indices fit Main's vertex list are counted.
                        // Example: 60 counted with Z >= 0 and 40 with Z < 0 means 40 < 60, so
                        // everything is flipped.
                        if (normal.Z < 0) { cont0++; } else { contPositivos++; }
                    }

                    vertices[i0] = new VertexPositionColorNormal() { Color = vertices[i0].Color, Position = vertices[i0].Position, Normal = normal };
                    vertices[i1] = new VertexPositionColorNormal() { Color = vertices[i1].Color, Position = vertices[i1].Position, Normal = normal };
                    vertices[i2] = new VertexPositionColorNormal() { Color = vertices[i2].Color, Position = vertices[i2].Position, Normal = normal };
                }
                if (cont0 < contPositivos)
                {
                    // The flip builds a new list, so the caller's list keeps the unflipped normals
                    // and only the return value is flipped.
                    vertices = vertices.Select(x => new VertexPositionColorNormal { Color = x.Color, Normal = -x.Normal, Position = x.Position }).ToList();


                    for (int i = 0; i < Main.getTriangulation().getVertexs().Count; i++)
                    {
                        Main.getTriangulation().getVertexs()[i].Normal *= -1;
                    }

                    Main.getConfiguration().ChangeNormalDirection = -1;
                }
                else
                {
                    Main.getConfiguration().ChangeNormalDirection = 1;
                }
                return vertices;
            }
            catch (Exception error)
            {
                // On an exception, the list is returned with whatever normals were written so far,
                // and ChangeNormalDirection is left unchanged.
                return vertices;
            }

        }

        /// <summary>
        /// The same per-triangle normals and majority flip, but nothing in Main is changed, every
        /// triangle is counted, and ChangeNormalDirection is not set.
        /// </summary>
        public static List<VertexPositionColorNormal> CalculateNormalsWithoutTouchTerrain(List<VertexPositionColorNormal> vertices, List<int> index, Main Main)
        {
            try
            {
                double cont0 = 0;
                double contPositivos = 0;
                for (int i = 0; i < index.Count; i += 3)
                {
                    int i0 = index[i];
                    int i1 = index[i + 1];
                    int i2 = index[i + 2];

                    Vector3 side0 = vertices[i0].Position - vertices[i2].Position;
                    Vector3 side1 = vertices[i0].Position - vertices[i1].Position;
                    Vector3 normal = Vector3.Cross(side0, side1);
                    normal.Normalize();
                    if (normal.Z < 0) { cont0++; } else { contPositivos++; }

                    vertices[i0] = new VertexPositionColorNormal() { Color = vertices[i0].Color, Position = vertices[i0].Position, Normal = normal };
                    vertices[i1] = new VertexPositionColorNormal() { Color = vertices[i1].Color, Position = vertices[i1].Position, Normal = normal };
                    vertices[i2] = new VertexPositionColorNormal() { Color = vertices[i2].Color, Position = vertices[i2].Position, Normal = normal };
                }
                if (cont0 < contPositivos)
                {
                    return vertices.Select(x => new VertexPositionColorNormal() { Color = x.Color, Normal = -x.Normal,Position = x.Position }).ToList();

                }
                return vertices;
            }catch(Exception err)
            {
                return vertices;
            }
        }

        /// <summary>
        /// Normal of one triangle from its first three points, using the same winding as
        /// CalculateNormals and multiplied by the terrain's ChangeNormalDirection so it matches the
        /// flipped surface. If the list has fewer than three points, it returns UnitZ.
        /// </summary>
        public static Vector3 CalculateNormalsFor1Triangle(List<Vector3> vertices, Main Main)
        {
            try
            {
                Vector3 side0 = vertices[0] - vertices[2];
                Vector3 side1 = vertices[0] - vertices[1];
                Vector3 normal = Vector3.Cross(side0, side1);
                normal.Normalize();
                normal *= Main.getConfiguration().ChangeNormalDirection;

                return normal;

            }
            catch (Exception error)
            {
                return Vector3.UnitZ;
            }

        }
        /// <summary>
        /// The same single-triangle normal without the terrain sign. It returns UnitZ on any
        /// exception.
        /// </summary>
        public static Vector3 CalculateNormalsFor1Triangle(List<Vector3> vertices)
        {
            try
            {
                Vector3 side0 = vertices[0] - vertices[2];
                Vector3 side1 = vertices[0] - vertices[1];
                Vector3 normal = Vector3.Cross(side0, side1);
                normal.Normalize();

                return normal;

            }
            catch (Exception error)
            {
                return Vector3.UnitZ;
            }

        }
        /// <summary>
        /// Returns the instance current at call time; startMainBackGroundWorker may replace it
        /// later.
        /// </summary>
        public BackgroundWorker getMainBacGroundWorker()
        {
            return BackgroundWorkerStartTriangulation;
        }

        /// <summary>
        /// Requests cancellation on the current main worker and replaces it with a new one that has
        /// the same settings and handlers. Callers start the new instance with RunWorkerAsync right
        /// after.
        /// </summary>
        public void startMainBackGroundWorker()
        {
            BackgroundWorkerStartTriangulation.CancelAsync();
            BackgroundWorkerStartTriangulation = new BackgroundWorker();
            BackgroundWorkerStartTriangulation.WorkerReportsProgress = true;
            BackgroundWorkerStartTriangulation.WorkerSupportsCancellation = true;
            BackgroundWorkerStartTriangulation.DoWork += BackgroundWorkerStartTriangulation_DoWork;
            BackgroundWorkerStartTriangulation.RunWorkerCompleted += BackgroundWorkerStartTriangulation_RunWorkerCompleted;
            BackgroundWorkerStartTriangulation.ProgressChanged += BackgroundWorkerStartTriangulation_ProgressChanged;
        }

    }
}
