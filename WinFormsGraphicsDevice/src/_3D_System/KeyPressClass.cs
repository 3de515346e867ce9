/*
 * Turns keys pressed in the 3D terrain view into edits of the terrain model that is reached
 * through Main. Enter, Delete, Space and Escape pick their action from the terrain status held in
 * Main's configuration. Letter keys and Ctrl shortcuts open panels or change the view. Two
 * BackgroundWorkers place boreholes off the UI thread: one from pattern markers, one from points
 * picked on a picture. Both report to the shared progress bar, and on completion both return to
 * free camera, refresh line boreholes and water columns, and recompute which holes are on screen.
 * Cutting or elevating the terrain gathers points from the arrow polygon, saves bench, geometry
 * and connection data into Main's backup fields, and restarts triangulation.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.Error_Class;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Mouse_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.Triangulation;
using WinFormsGraphicsDevice.Class.Triangulation.MyTriangulationStructure;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Controles.FragmentationAndVibration;
using WinFormsGraphicsDevice.Controles.PatternAndLineControl;
using WinFormsGraphicsDevice.Controles.ToolBox;
using WinFormsGraphicsDevice.Melbemex;

namespace WinFormsGraphicsDevice._3D_System
{
    /// <summary>
    /// Everything it reads or changes is reached through the Main passed to the constructor. Its
    /// own state is only the two workers and the overlap warning flag used by the picture worker.
    /// </summary>
    public class KeyPressClass
    {
        private Main Main;
        /// <summary>
        /// Supports cancellation and reports progress. Its DoWork turns the pattern's borehole
        /// markers into boreholes, and its completion handler undoes the view lock that DoWork
        /// sets.
        /// </summary>
        private BackgroundWorker backgroundWorkerPattern;
        /// <summary>
        /// Reports progress but is not set up for cancellation, so calling CancelAsync on it would
        /// throw InvalidOperationException.
        /// </summary>
        private BackgroundWorker backgroundWorkerFromPic;
        /// <summary>
        /// Written by the picture worker's DoWork whenever a hole is rejected for overlapping, and
        /// read by its completion handler to decide whether to show the message. DoWork resets it
        /// at the start of each run.
        /// </summary>
        private bool holesFromPicWarging;


        /// <summary>
        /// The setter only swaps the reference. A worker assigned here gets none of the three
        /// handlers that the constructor attaches.
        /// </summary>
        public BackgroundWorker BackgroundWorkerPattern { get => backgroundWorkerPattern; set => backgroundWorkerPattern = value; }

        public KeyPressClass(Main Main)
        {
            this.Main = Main;
            BackgroundWorkerPattern = new BackgroundWorker();
            BackgroundWorkerPattern.WorkerSupportsCancellation = true;
            BackgroundWorkerPattern.WorkerReportsProgress = true;
            // The handlers are attached once, here. A BackgroundWorker raises ProgressChanged and
            // RunWorkerCompleted through the synchronization context of the thread that called
            // RunWorkerAsync, so when enterPress starts it from the UI, those handlers can touch
            // the progress bar and other controls.
            BackgroundWorkerPattern.ProgressChanged += new ProgressChangedEventHandler(BackgroundWorkerPatter_ProgressChanged);
            BackgroundWorkerPattern.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerPatter_RunWorkerCompleted);
            BackgroundWorkerPattern.DoWork += new DoWorkEventHandler(BackgroundWorkerPatter_DoWork);

            // The picture worker is wired the same way as the pattern worker, except that it does
            // not enable WorkerSupportsCancellation.
            backgroundWorkerFromPic = new BackgroundWorker();
            backgroundWorkerFromPic.WorkerReportsProgress = true;
            backgroundWorkerFromPic.ProgressChanged += new ProgressChangedEventHandler(BackgroundWorkerFromPic_ProgressChanged);
            backgroundWorkerFromPic.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerFromPic_RunWorkerCompleted);
            backgroundWorkerFromPic.DoWork += new DoWorkEventHandler(BackgroundWorkerFromPic_DoWork);
        }

        /// <summary>
        /// Places one production borehole for each point picked on a picture. Each point is first
        /// located on the terrain surface. The hole length is either the fixed lengthHole or, when
        /// useTool is set, the vertical depth from the collar down to the bench bottom plane plus
        /// subdrilling. Runs on the worker thread and adds straight into the terrain's
        /// BoreholesList.
        /// </summary>
        private void BackgroundWorkerFromPic_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Cleared per run so a warning from an earlier run is not shown again.
                holesFromPicWarging = false;
                List<Vector3> points = Main.HolesFromPicture.Holes;
                // Read once and passed to the constructor of every hole this run creates.
                var defaultConfig =
                    DatabaseExtraction.getDefaultBoreholesConfig(Main);
                for (int i = 0; i < points.Count; i++)
                {
                    // Progress is reported before the point is handled. With 50 points, i = 25
                    // reports 50, and the last report is 98, never 100. The completion handler
                    // sets the bar back to 0 anyway.
                    backgroundWorkerFromPic.ReportProgress((int)(100.0 * i / points.Count));
                    // Points whose position is not found on the terrain are skipped without
                    // raising the overlap warning.
                    FindAltitud.boolPlusPosition pos = FindAltitud.GetXyzPosition(Main, points[i]);
                    if (pos.founded)
                    {
                        // useTool is set by enterPress from the dialog answer: Yes means the
                        // length is measured to the bench bottom, No means the fixed length is
                        // used.
                        if (!Main.HolesFromPicture.useTool)
                        {
                            // The length is the fixed lengthHole converted to float, shared by
                            // every hole in this branch.
                            Borehole h = new Borehole(pos.position,
                                Borehole.typeOfBorehole.Production, 
                                defaultConfig, (float)Main.HolesFromPicture.lengthHole, 0);
                            // Two holes overlap when their collars are closer than the sum of
                            // their radii. With diameters 0.2 and 0.1 the limit is 0.15. Holes
                            // added earlier in the same run are part of the list and count as
                            // neighbours.
                            if (!Main.getTerrain().BoreholesList
                                .Any(x => Vector3.Distance(x.Position, pos.position) < x.Diameter / 2 + h.Diameter / 2))
                            {
                                Main.getTerrain().BoreholesList.Add(h);
                                // update is called on the element just appended, which is the new
                                // hole.
                                Main.getTerrain().BoreholesList.Last().update();
                            }
                            else
                            {
                                // The hole is dropped and the completion handler will show the
                                // overlap message.
                                holesFromPicWarging = true;
                            }
                        }
                        else
                        {
                            // Intersects a vertical line through the collar with the plane through
                            // bench bottom points 0, 1 and 21, then subtracts the collar. The
                            // resulting vector runs straight down or up to the bench plane.
                            // PointsBench must have at least 22 entries; if not, the exception
                            // ends the whole loop.
                            Vector3 diff = Mathes.projectionLineInPlane(
                                new List<Vector3>()
                                {
                                    Main.getBenchBottom().PointsBench[0],
                                    Main.getBenchBottom().PointsBench[1],
                                    Main.getBenchBottom().PointsBench[21]

                                }, new List<Vector3>()
                                {

                                    pos.position,
                                    pos.position + Vector3.UnitZ,
                                }) - pos.position;
                            // A zero length means the collar lies exactly on the bench plane. Such
                            // a point is skipped without raising the warning. Length() is never
                            // negative, so a collar below the plane gets a hole as long as one the
                            // same distance above it.
                            if(diff.Length() > 0)
                            {
                                // Only the Subdrilling of this configuration goes into the length.
                                // A collar 10 above the bench plane with subdrilling 1 gives a
                                // hole 11 long.
                                var defaultConfiga =
                                    DatabaseExtraction.getDefaultBoreholesConfig(Main);
                                Borehole h = new Borehole(pos.position,
                                    Borehole.typeOfBorehole.Production,
                                    defaultConfig, (float)(diff.Length() + defaultConfiga.Subdrilling), 0);
                                // The same radius-sum overlap test as in the fixed-length branch.
                                if (!Main.getTerrain().BoreholesList
                                    .Any(x => Vector3.Distance(x.Position, pos.position) < x.Diameter / 2 + h.Diameter / 2))
                                {
                                    Main.getTerrain().BoreholesList.Add(h);
                                    Main.getTerrain().BoreholesList.Last().update();
                                }
                                else
                                {
                                    holesFromPicWarging = true;
                                }
                            }
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Runs once the picture worker has finished, including after an exception that DoWork
        /// swallowed. It shows the overlap message if any hole was rejected, returns to free
        /// camera, and refreshes everything that depends on the set of holes.
        /// </summary>
        private void BackgroundWorkerFromPic_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                Main.getProgressBarItem().Value = 0;
                if(holesFromPicWarging)
                {
                    MessageBox.Show("Some holes have not been created because they overlap with existing holes.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // Free camera is set before the line boreholes and water columns are rebuilt.
                Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FreeCam);
                LineBorehole.updateAll(Main);
                Main.WaterColumns.update();
                // With no holes, VisibleHoles keeps whatever value it had before.
                if (Main.getTerrain().BoreholesList.Count > 0)
                {
                    // Keeps holes whose projected point has a depth Z below 1 and X and Y inside 0
                    // to Width and 0 to Height, both ends included. A hole projected to X = Width
                    // still counts as visible.
                    var points = Main.getTerrain().BoreholesList.Select(x => new { x, transformed = Main.getXNA().getProjectedPointFromRealToScreen(x.Position) })
                       .Where(x => x.transformed.Z < 1 && x.transformed.X >= 0 && x.transformed.X <= Main.getXNA().Width && x.transformed.Y >= 0 && x.transformed.Y <= Main.getXNA().Height).ToList();
                    Main.VisibleHoles = points.Select(x => x.x).ToList();
                }
            }
            catch { }
        }

        /// <summary>
        /// Raised on the thread that started the worker; it copies the percentage straight into the
        /// shared progress bar.
        /// </summary>
        private void BackgroundWorkerFromPic_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                Main.getProgressBarItem().Value = e.ProgressPercentage;
            }
            catch { }
        }

        /// <summary>
        /// Drops Z, so mountPattern can look up the terrain height at a plan position.
        /// </summary>
        private Vector2 V3ToV2(Vector3 v3)
        {
            return new Vector2(v3.X, v3.Y);
        }

        /// <summary>
        /// Builds holes from the pattern markers. It saves undo and locks camera translate and
        /// rotate, renumbers marker lines so they start at 1 with no gaps, then places one hole per
        /// marker that lies on the terrain. Finally it labels the new holes from the pattern's
        /// label table. The completion handler releases the lock.
        /// </summary>
        private void BackgroundWorkerPatter_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The hole count before placement. New holes are taken to be the entries from this
                // index onward when labels are applied at the end.
                int countBoreholes = Main.getTerrain().BoreholesList.Count;
                // The undo snapshot is taken before markers are renumbered or holes are added.
                Main.UndoRedoClass.save();
                // Only BackgroundWorkerPatter_RunWorkerCompleted clears this. That handler also
                // runs after an exception swallowed here, so the lock does not stay on.
                Main.getXNA().BlockTranslateRotate = true;

                // Min throws on an empty marker list. enterPress refuses to start the worker when
                // there are no markers.
                int patch = Main.getTerrain().Pattern.BoreholeMarkers.Min(x => x.lineNumber);
                if (patch <= 0)
                {
                    // Shifts all lines so the lowest becomes 1. With a lowest line of -2 the shift
                    // is 3, so lines -2, 0 and 1 become 1, 3 and 4, and the gap is closed by the
                    // next step.
                    int substitution = 1 - patch;
                    for (int i = 0; i < Main.getTerrain().Pattern.BoreholeMarkers.Count; i++)
                    {
                        // Each marker is replaced by a new value that keeps the position and
                        // carries the shifted line number.
                        Main.getTerrain().Pattern.BoreholeMarkers[i] = new Class.Elements_Class.Borehole.Pattern.boreholePositionAndLineNumber
                        { 
                            lineNumber = Main.getTerrain().Pattern.BoreholeMarkers[i].lineNumber + substitution, 
                            position = Main.getTerrain().Pattern.BoreholeMarkers[i].position
                        };
                    }
                }

                //Corrección, para que permita filas vacias. Por ejemplo 1, 3, 5, 7, pasa a 1, 2, 3, 4
                List<int> valuesRow = new List<int>();
                // OrderBy is stable, so markers on the same line keep their relative order after
                // sorting.
                Main.getTerrain().Pattern.BoreholeMarkers = Main.getTerrain().Pattern.BoreholeMarkers.OrderBy(x => x.lineNumber).ToList();
                // The distinct line values in ascending order. They are compared against their
                // 1-based index to find gaps.
                valuesRow = Main.getTerrain().Pattern.BoreholeMarkers.Select(x => x.lineNumber).Distinct().OrderBy(x => x).ToList();
                for (int i = 0; i < valuesRow.Count; i++)
                {
                    int normalRow = i + 1;
                    if(valuesRow[i] > normalRow)
                    {
                        int diff = valuesRow[i] - normalRow;
                        // The later entries of valuesRow are lowered too, so they stay equal to
                        // the marker lines that the loop below has already shifted.
                        if (i < valuesRow.Count - 1)
                        {
                            for(int u = i + 1; u < valuesRow.Count; u++)
                            {
                                valuesRow[u] -= diff;
                            }
                        }
                        for (int x = 0;x < Main.getTerrain().Pattern.BoreholeMarkers.Count;x++)
                        {
                            var point = Main.getTerrain().Pattern.BoreholeMarkers[x];
                            // valuesRow[i] still holds this row's old value, so this row and every
                            // row after it move down by diff.
                            if (point.lineNumber >= valuesRow[i])
                            {
                                Main.getTerrain().Pattern.BoreholeMarkers[x] = new Class.Elements_Class.Borehole.Pattern.boreholePositionAndLineNumber
                                {
                                    lineNumber = Main.getTerrain().Pattern.BoreholeMarkers[x].lineNumber - diff,
                                    position = Main.getTerrain().Pattern.BoreholeMarkers[x].position
                                };
                            }
                        }
                    }
                }
                // Placement pass. Progress is the share of markers handled so far.
                for (int i = 0; i < Main.getTerrain().Pattern.BoreholeMarkers.Count; i++)
                {
                    BackgroundWorkerPattern.ReportProgress((int)(100.0 * i / Main.getTerrain().Pattern.BoreholeMarkers.Count));
                    // The terrain is looked up at the marker's plan X and Y. Markers that miss the
                    // terrain add no hole.
                    FindAltitud.boolPlusPosition pos = FindAltitud.
                    GetXyzPosition(Main, 
                    new Vector2(Main.getTerrain().Pattern.BoreholeMarkers[i].position.X,
                    Main.getTerrain().Pattern.BoreholeMarkers[i].position.Y));
                    if (pos.founded)
                    {
                        // Without a toe, the hole is added with the pattern's azimuth and the
                        // marker's line number.
                        if (!Main.getTerrain().Pattern.BoreholeMarkers[i].useToe)
                        {
                            MouseEventsLeftButtonUp.AddBorehole(Main.getXNA(), pos, false, 
                                Main.getTerrain().Pattern.BoreholeMarkers[i].lineNumber,
                                Main.getTerrain().Pattern.Azimuth);
                        }
                        else
                        {

                            ///Angle
                            ///
                            List<Vector3> plane = new List<Vector3>();
                            // The bench bottom plane, from the same three points the picture
                            // worker uses.
                            plane.Add(Main.getBenchBottom().PointsBench[0]);
                            plane.Add(Main.getBenchBottom().PointsBench[1]);
                            plane.Add(Main.getBenchBottom().PointsBench[21]);
                            List<Vector3> recta = new List<Vector3>();
                            // toePosition is used as a screen position. It is unprojected at depth
                            // 0 and at depth 1, giving the near and far ends of the view ray
                            // through that pixel.
                            recta.Add(Main.getXNA().getDevice().Viewport.
                                Unproject(new Vector3(Main.getTerrain().Pattern.BoreholeMarkers[i].toePosition.X,
                                Main.getTerrain().Pattern.BoreholeMarkers[i].toePosition.Y, 0),
                                Main.getXNA().getProjectionMatrix(),
                                Main.getXNA().getViewMatrix(),
                                Main.getXNA().getWorldMatrix()));
                            recta.Add(Main.getXNA().getDevice().Viewport.
                                Unproject(new Vector3(Main.getTerrain().Pattern.BoreholeMarkers[i].toePosition.X,
                                Main.getTerrain().Pattern.BoreholeMarkers[i].toePosition.Y, 1),
                                Main.getXNA().getProjectionMatrix(),
                                Main.getXNA().getViewMatrix(),
                                Main.getXNA().getWorldMatrix()));
                            // Where the view ray meets the bench plane is taken as the toe in
                            // world space.
                            Vector3 toe = Mathes.projectionLineInPlane(plane, recta);
                            Vector3 dir = toe - pos.position;
                            if(dir.Length() > 0)
                            {
                                // Inclination is measured from straight down, so a hole that goes
                                // vertically to its toe gets 0.
                                float angle = Mathes.angleBetweenVectors(dir, new Vector3(0, 0, -1));
                                float azimuth = 0;
                                // Azimuth is only computed for inclined holes, and only when the
                                // horizontal part of the direction is non-zero. A vertical hole
                                // keeps azimuth 0.
                                if(angle > 0)
                                {
                                    Vector3 flatDir = new Vector3(dir.X, dir.Y, 0);
                                    if (flatDir.Length() > 0)
                                    {
                                        // Measured from +Y. Because the angle between vectors has
                                        // no sign, a toe due +X gives 90 and one due -X would also
                                        // give 90, which the wrap below turns into 270.
                                        azimuth = Mathes.angleBetweenVectors(flatDir, new Vector3(0, 1, 0));
                                        if (flatDir.X < 0)
                                        {
                                            azimuth = 360 - azimuth;
                                        }
                                    }
                                }
                                // Inclination is capped at 50. The azimuth still comes from the
                                // uncapped direction, so a capped hole points the right way but
                                // ends short of the picked toe.
                                if(angle > 50)
                                {
                                    angle = 50;
                                }
                                // Fetched for each hole because its Angle and Azimuth are
                                // overwritten with this hole's values before AddBorehole.
                                var defaultConfig =
                                    DatabaseExtraction.getDefaultBoreholesConfig(Main);
                                defaultConfig.Angle = angle;
                                defaultConfig.Azimuth = azimuth;
                                MouseEventsLeftButtonUp.AddBorehole(Main.getXNA(), pos, false, Main.getTerrain().Pattern.BoreholeMarkers[i].lineNumber,
                                    defaultConfig);
                            }
                        }
                    }
                }
                // Cleared once the placement pass has finished.
                Main.BackupInformationOptimization = null;
                // Labels are applied only when the pattern has label entries and useLabel returns
                // true.
                if (Main.getTerrain().Pattern.ControlPattern.PatternLabelAux.Count > 0
                    && Main.getTerrain().Pattern.ControlPattern.useLabel())
                {
                    List<Borehole> holes = new List<Borehole>();
                    // Collects the holes added during this run, on the assumption that AddBorehole
                    // appends to BoreholesList.
                    for (int i = countBoreholes; i < Main.getTerrain().BoreholesList.Count; i++)
                    {
                        holes.Add(Main.getTerrain().BoreholesList[i]);
                    }
                    // Distinct keeps the order of first appearance, so the rows follow the order
                    // their holes were added, which is the sorted marker order.
                    List<int> allRows = holes.Select(x => x.LineNumber).Distinct().ToList();
                    for (int i = 0; i < allRows.Count; i++)
                    {
                        List<Borehole> holesRow = holes.Where(x => x.LineNumber == allRows[i]).OrderBy(x => x.Number).ToList();
                        // Rows beyond the label table, and holes beyond a row's holeLabels count,
                        // stay unlabelled.
                        if(i >= Main.getTerrain().Pattern.ControlPattern.PatternLabelAux.Count)
                        {
                            break;
                        }
                        Controles.Pattern.patternLabelAux info = Main.getTerrain().Pattern.ControlPattern.PatternLabelAux[i];
                        for(int u = 0; u < holesRow.Count; u++)
                        {
                            if(u >= info.holeLabels.Count)
                            {
                                break;
                            }
                            // Holes in a row are ordered by Number, and the u-th takes Row
                            // combined with holeLabels[0] + u. Only the first holeLabels entry is
                            // read; the others only set how many holes are labelled.
                            holesRow[u].Label =
                                info.Row + (info.holeLabels[0] + u);
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Places a pattern directly on the calling thread. Without a polygon it builds a
        /// NumberOfRows by HolesPerRow grid centred on the reference hole. With a polygon it reuses
        /// the pattern's markers. Each point found on the terrain becomes a hole through
        /// AddBorehole.
        /// </summary>
        public void mountPattern()
        {
            try
            {
                Main.UndoRedoClass.save();
                // aux, the row-to-row direction, runs from DirectorRef[1] to DirectorRef[0]. aux2,
                // the along-row direction, is Director90Ref. Both are normalised, so adding them
                // to the reference point steps one unit.
                Vector3 pointReference = Main.getTerrain().Pattern.RefFirstBorehole;
                Vector3 aux = Main.getTerrain().Pattern.DirectorRef[0] - Main.getTerrain().Pattern.DirectorRef[1];
                Vector3 aux2 = Main.getTerrain().Pattern.Director90Ref;
                aux.Normalize();
                aux2.Normalize();
                FindAltitud.boolPlusPosition pos, pos1, pos2;
                // Sampling the terrain one unit along each direction and then taking differences
                // tilts both directions to follow the surface slope around the reference.
                pos = FindAltitud.GetXyzPosition(Main, V3ToV2(pointReference));
                pos1 = FindAltitud.GetXyzPosition(Main, V3ToV2(pointReference + aux));
                pos2 = FindAltitud.GetXyzPosition(Main, V3ToV2(pointReference + aux2));
                // If any of the three samples misses the terrain, nothing is placed. The undo
                // snapshot has already been saved by then.
                if (!pos.founded || !pos1.founded || !pos2.founded)
                {
                    return;
                }
                pointReference = pos.position;
                aux = pos1.position - pos.position;
                aux2 = pos2.position - pos.position;
                aux.Normalize();
                aux2.Normalize();
                // Row length from first to last hole. Five holes at spacing 4 give 16, so the
                // first hole sits 8 back along aux2 from the reference and the last 8 forward.
                float longRow = (Main.getTerrain().Pattern.HolesPerRow - 1) * Main.getTerrain().Pattern.Spacing;
                List<Class.Elements_Class.Borehole.Pattern.boreholePositionAndLineNumber> pointsMountPattern
                    = new List<Class.Elements_Class.Borehole.Pattern.boreholePositionAndLineNumber>();

                if (Main.getTerrain().Pattern.Polygon.Count == 0)
                {
                    for (int i = 0; i < Main.getTerrain().Pattern.NumberOfRows; i++)
                    {
                        for (int j = 0; j < Main.getTerrain().Pattern.HolesPerRow; j++)
                        {
                            // Odd rows are shifted by half a spacing times TypeOfPattern. A value
                            // of 0 leaves them in line; 1 offsets them by half a spacing.
                            Vector3 aux2SumIfRowOdd = aux2 * Main.getTerrain().Pattern.Spacing / 2 * Main.getTerrain().Pattern.TypeOfPattern;
                            Vector3 pointToPlace = (pos.position - aux2 * (longRow / 2));
                            pointToPlace = pointToPlace + (aux2 * j * Main.getTerrain().Pattern.Spacing);
                            // Row i is moved i burdens along aux. Grid points are straight-line
                            // offsets from the terrain reference and are looked up on the terrain
                            // again below.
                            pointToPlace = pointToPlace + (aux * i * Main.getTerrain().Pattern.Burden);
                            if (i % 2 == 1)
                            {
                                pointToPlace += aux2SumIfRowOdd;
                            }
                            // Grid rows are numbered from 1.
                            pointsMountPattern.Add(new Class.Elements_Class.Borehole.Pattern.boreholePositionAndLineNumber
                            {
                                position = pointToPlace,
                                lineNumber = i + 1
                            });
                        }
                    }
                }
                else
                {
                    // In polygon mode the points are the markers copied one to one, so index i
                    // here matches BoreholeMarkers[i] in the placement loop.
                    for (int i = 0; i < Main.getTerrain().Pattern.BoreholeMarkers.Count; i++)
                    {
                        pointsMountPattern.Add(new Class.Elements_Class.Borehole.Pattern.boreholePositionAndLineNumber
                        {
                            position = Main.getTerrain().Pattern.BoreholeMarkers[i].position,
                            lineNumber = Main.getTerrain().Pattern.BoreholeMarkers[i].lineNumber
                        });
                    }
                }
                // The lowest marker line, or 1 with no markers, and never above 1. Adding 1 -
                // patch moves a lowest line of -2 to 1 and leaves lines that start at 1 unchanged.
                int patch = Main.getTerrain().Pattern.BoreholeMarkers.Select(x => x.lineNumber).DefaultIfEmpty(1).Min();
                if (patch > 0)
                {
                    patch = 1;
                }
                for (int i = 0; i < pointsMountPattern.Count; i++)
                {
                    if (Main.getTerrain().Pattern.Polygon.Count == 0)
                    {
                        // The grid branch passes the Vector3 point to GetXyzPosition.
                        FindAltitud.boolPlusPosition pos3 = FindAltitud.GetXyzPosition(Main,
                        pointsMountPattern[i].position);
                        if (pos3.founded)
                        {
                            // In grid mode this takes its line number from the generated grid
                            // point at index i.
                            MouseEventsLeftButtonUp.AddBorehole(Main.getXNA(), pos3, false,
                            pointsMountPattern[i].lineNumber);
                        }
                    }
                    else
                    {
                        // The polygon branch truncates X and Y to int and calls the
                        // System.Drawing.Point overload of GetXyzPosition instead.
                        FindAltitud.boolPlusPosition pos3 = FindAltitud.GetXyzPosition(Main,
                        new System.Drawing.Point((int)pointsMountPattern[i].position.X,
                        (int)pointsMountPattern[i].position.Y));
                        if (pos3.founded)
                        {
                            // The line number comes from the marker with the same index, adjusted
                            // by the offset computed above.
                            MouseEventsLeftButtonUp.AddBorehole(Main.getXNA(), pos3, false,
                            Main.getTerrain().Pattern.BoreholeMarkers[i].lineNumber - patch + 1);
                        }
                    }
                }
                // Unlike the worker completion handlers, this path does not refresh water columns
                // or the list of visible holes.
                Main.getProgressBarItem().Value = 0;
                Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FreeCam);
                LineBorehole.updateAll(Main);
            }
            catch { }
        }
        /// <summary>
        /// Runs when the pattern worker finishes, even after an exception swallowed in DoWork. It
        /// resets the bar, returns to free camera and refreshes line boreholes, water columns and
        /// visible holes.
        /// </summary>
        private void BackgroundWorkerPatter_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                Main.getProgressBarItem().Value = 0;
                Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FreeCam);
                LineBorehole.updateAll(Main);
                Main.WaterColumns.update();
                if (Main.getTerrain().BoreholesList.Count > 0)
                {
                    // The same on-screen test as after placing holes from a picture: depth below 1
                    // and X and Y inside the control bounds, ends included.
                    var points = Main.getTerrain().BoreholesList.Select(x => new { x, transformed = Main.getXNA().getProjectedPointFromRealToScreen(x.Position) })
                       .Where(x => x.transformed.Z < 1 && x.transformed.X >= 0 && x.transformed.X <= Main.getXNA().Width && x.transformed.Y >= 0 && x.transformed.Y <= Main.getXNA().Height).ToList();
                    Main.VisibleHoles = points.Select(x => x.x).ToList();
                }
            }
            catch { }
            // Placed outside the try so the camera lock set in DoWork is released even if one of
            // the refreshes above throws.
            Main.getXNA().BlockTranslateRotate = false;
        }

        /// <summary>
        /// Raised on the thread that started the pattern worker; it copies the percentage into the
        /// shared progress bar.
        /// </summary>
        private void BackgroundWorkerPatter_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                Main.getProgressBarItem().Value = e.ProgressPercentage;
            }
            catch { }
        }

        /// <summary>
        /// Space starts the blast simulation when the clock is negative and otherwise toggles
        /// pause. Starting builds BoreholesToSimulateExplosion from timed, non-Ghost holes plus one
        /// temporary Borehole per valid deck. It then sets the nominal times, filters out negative
        /// times, and sets the clock range from the remaining entries.
        /// </summary>
        public void espacePress()
        {
            try
            {
                // Does nothing unless at least one hole has a detonating time of 0 or more.
                if(!Main.getTerrain().BoreholesList.Any(x => x.DetonatingTime >= 0))
                {
                    return;
                }
                Main.setShowDeck(false);
                // A negative SimulationReloj means no simulation is running; escPress sets it to
                // -1.
                if (Main.getTerrain().SimulationReloj < 0)
                {
                    Main.BoreholesToSimulateExplosion = new List<Borehole>();
                    bool electronicDetonatorsExist;
                    foreach (Borehole boreholeMother in Main.getTerrain().BoreholesList.Where(x => x.DetonatingTime >= 0).ToList()
                        )
                    {
                        // Ghost holes never take part, even when they are timed.
                        if (boreholeMother.DetonatingTime >= 0 && boreholeMother.Type != Borehole.typeOfBorehole.Ghost)
                        {
                            // Entry 0 of IsValidDetonatorAndCharge decides whether the hole's main
                            // charge is simulated; entry i + 1 decides for deck i.
                            if (boreholeMother.IsValidDetonatorAndCharge.First())
                            {
                                Main.BoreholesToSimulateExplosion.Add(boreholeMother);
                            }
                            // The unit vector from collar to toe, used to place each deck along
                            // the hole axis.
                            Vector3 direccion = boreholeMother.getToePosition() - boreholeMother.Position;
                            direccion.Normalize();
                            for (int i = 0; i < boreholeMother.Deck.Count; i++)
                            {
                                if (i < boreholeMother.DecksAux.Count &&
                                    boreholeMother.IsValidDetonatorAndCharge[i + 1])
                                {
                                    // Deck i is paired with DecksAux taken from the end: with 3
                                    // entries, deck 0 uses DecksAux[2]. The temporary hole sits at
                                    // that entry's position plus length along the axis, so
                                    // position 4 and length 2 put it 6 from the collar. Its
                                    // nominal time is the deck time minus the detonator's
                                    // TimeInhole.
                                    Main.BoreholesToSimulateExplosion.Add(new Borehole
                                    {
                                        Position = boreholeMother.Position + 
                                        direccion * (float)(boreholeMother.DecksAux[boreholeMother.DecksAux.Count - 1 - i].position + 
                                        boreholeMother.DecksAux[boreholeMother.DecksAux.Count - 1 - i].length),
                                        DetonatingTime = boreholeMother.Deck[i].detonatingTime,
                                        IsTempUsedForDeck = true,
                                        DeckPosition = i,
                                        NominalDetonatingTime = boreholeMother.Deck[i].detonatingTime -
                                        boreholeMother.Deck[i].Detonator.TimeInhole,
                                        TotalDecksHoleMother = boreholeMother.DecksAux.Count,
                                        Spacing = boreholeMother.Spacing
                                    });
                                }
                            }
                        }
                    }

                    {
                        // Becomes true when any listed entry has an electronic in-hole detonator.
                        // This changes which nominal times are overwritten and adds a filter
                        // further down.
                        electronicDetonatorsExist = false;
                        if (Main.BoreholesToSimulateExplosion.Any(x => x.InholeDetonator != null))
                        {
                            if (Main.BoreholesToSimulateExplosion.Where(x => x.InholeDetonator != null)
                                .Any(x => x.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic))
                            {
                                electronicDetonatorsExist = true;
                            }
                        }
                        foreach (Borehole boreholeMother2 in Main.BoreholesToSimulateExplosion)
                        {
                            if (boreholeMother2.InholeDetonator != null)
                            {
                                if (boreholeMother2.InholeDetonator.TypeDetonator ==
                                    Detonator.typeOfDetonator.Electronic)
                                {
                                    // For an electronic detonator the nominal time is set equal to
                                    // the detonating time.
                                    boreholeMother2.NominalDetonatingTime = boreholeMother2.DetonatingTime;
                                }
                            }
                            else
                            {
                                // An entry without an in-hole detonator takes its detonating time
                                // as its nominal time only when electronic detonators exist and
                                // its Number is 0.
                                if (electronicDetonatorsExist && boreholeMother2.Number == 0)
                                {
                                    boreholeMother2.NominalDetonatingTime = boreholeMother2.DetonatingTime;
                                }

                            }
                            
                            // Each entry gets a fresh Explosion, so nothing from an earlier run
                            // carries over.
                            boreholeMother2.Explosion = new Explosion();
                        }

                    }
                    if (Main.BoreholesToSimulateExplosion.Count > 0)
                    {
                        // Deck entries carry their own deck times, so entries with a negative time
                        // are removed here.
                        Main.BoreholesToSimulateExplosion = Main.BoreholesToSimulateExplosion.Where(x => x.DetonatingTime >= 0).ToList();
                    }
                    if (electronicDetonatorsExist)
                    {
                        // With electronic detonators present, entries whose nominal time is
                        // negative are removed as well.
                        Main.BoreholesToSimulateExplosion = Main.BoreholesToSimulateExplosion.Where(x =>
                        x.NominalDetonatingTime >= 0).ToList();
                    }
                    // For an empty list the clock is set to -1, and the Min below throws on the
                    // empty sequence. The catch then ends the method, so the simulation does not
                    // start.
                    if (Main.BoreholesToSimulateExplosion.Count == 0)
                    {
                        Main.getTerrain().SimulationReloj = -1;
                    }
                    // The simulation runs 25 past the latest detonating time: times from 0 to 500
                    // give a limit of 525. The clock starts at the smallest nominal time.
                    Main.getTerrain().MinDetonatingTime = Main.BoreholesToSimulateExplosion.Min(x => x.DetonatingTime);
                    Main.getTerrain().MaxNominalTime = Main.BoreholesToSimulateExplosion.Max(x => x.NominalDetonatingTime);
                    Main.getTerrain().MaxTimeSimulation = Main.BoreholesToSimulateExplosion.Max(x => x.DetonatingTime) + 25;
                    Main.getTerrain().SimulationReloj = Main.BoreholesToSimulateExplosion.Min(x => x.NominalDetonatingTime);
                    Main.getTerrain().SimulationPaused = false;
                }
                else
                {
                    // While running, each press flips the pause flag and appends "   PAUSE" to the
                    // info label, whether it is pausing or resuming.
                    Main.getTerrain().SimulationPaused = !Main.getTerrain().SimulationPaused;
                    Main.getLabelInfo().Text += "   PAUSE";
                }
            }
            catch { }
        }
        /// <summary>
        /// Rebuilds the terrain so the area inside the arrow polygon drops to the bench bottom
        /// level. It keeps the vertices outside the polygon and the polygon corners. Along the
        /// polygon edges it adds pairs of points, one at terrain height and one at bench level.
        /// Vertices inside are discarded, and the kept points are handed to a new triangulation.
        /// </summary>
        private void elevateTerrain()
        {
            try
            {
                // The bar is set to 30 while the points are gathered, and back to 0 on either
                // early exit.
                Main.getProgressBarItem().Value = 30;
                List<Vector3> polygon = new List<Vector3>();
                List<Vector3> points = new List<Vector3>();
                // Both lists start from the arrow positions: points becomes the triangulation
                // input and polygon is used for the inside tests.
                points.AddRange(Main.getTerrain().ArrowList.Select(x => x.sphere.Position).ToList());
                polygon.AddRange(Main.getTerrain().ArrowList.Select(x => x.sphere.Position).ToList());
                if (polygon.Count < 3)
                {
                    Main.getProgressBarItem().Value = 0;
                    DevComponents.DotNetBar.ToastNotification.Show(Main, "You need to choose at least 3 points...",
                        null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                    return;
                }
                // Only vertices outside the polygon are kept; the inside is rebuilt from the edge
                // samples.
                foreach (Vertex v in Main.getTriangulation().getVertexs())
                {
                    if (!Mathes.VerifyIfPointIsInsidePolygon(polygon, v.getPosition()))
                    {
                        points.Add(v.getPosition());
                    }
                }
                // The bench bottom level is the Z for every lowered edge sample.
                float heightAux = (float)Main.getBenchBottom().Level;
                points = points.Distinct().ToList();
                List<Vector3> puntosDown = new List<Vector3>();
                // Each edge from vertex k to k + 1 is sampled at 11 evenly spaced points, from 0
                // to 1 of its length in steps of 0.1. Edges run only up to the last vertex, so no
                // samples are taken between the last and the first vertex.
                for (int i = 0; i < polygon.Count - 1; i++)
                {
                    Vector3 diff = polygon[i + 1] - polygon[i];
                    for (int j = 0; j <= 10; j++)
                    {
                        Vector3 point = polygon[i] + (diff * 0.1f * j);
                        // A sample that lies on the terrain adds its surface point, and every
                        // sample also adds the same X and Y at bench level. A steep wall is built
                        // from these pairs.
                        FindAltitud.boolPlusPosition pos = FindAltitud.GetXyzPosition(Main, point);
                        if (pos.founded)
                        {
                            puntosDown.Add(pos.position);
                        }
                        point = new Vector3(point.X, point.Y, heightAux);
                        puntosDown.Add(point);
                    }
                }
                // The last polygon vertex is added once more; Distinct removes it if it already
                // appears.
                puntosDown.Add(polygon.Last());
                points.AddRange(puntosDown);
                points = points.Distinct().ToList();
                // Fewer than 10 distinct points is treated as too small an area, and nothing has
                // been changed yet at this point.
                if (points.Count < 10)
                {
                    Main.getProgressBarItem().Value = 0;
                    DevComponents.DotNetBar.ToastNotification.Show(Main, "You need to choose a larger area...",
                        null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                    return;
                }
                // The undo snapshot is taken only after both checks pass, so a rejected polygon
                // leaves no undo entry.
                Main.UndoRedoClass.save();
                // Crest, toe and geometry inside the polygon are removed, which is the reverse of
                // cutTerrain. A line goes if either of its ends is inside.
                Main.getTerrain().CrestAndToe.Crest =
                    Main.getTerrain().CrestAndToe.Crest.Where(x =>
                    !Mathes.VerifyIfPointIsInsidePolygon(polygon, x)).ToList();
                Main.getTerrain().CrestAndToe.Toe =
                    Main.getTerrain().CrestAndToe.Toe.Where(x =>
                    !Mathes.VerifyIfPointIsInsidePolygon(polygon, x)).ToList();
                Main.getTerrain().GeometricalPoints = Main.getTerrain().GeometricalPoints.Where(x =>
                !Mathes.VerifyIfPointIsInsidePolygon(polygon, x.sphere.Position)).ToList();
                Main.getTerrain().GeometricalLines =
                    Main.getTerrain().GeometricalLines.Where(x =>
                    !Mathes.VerifyIfPointIsInsidePolygon(polygon, x.p1.sphere.Position) &&
                   !Mathes.VerifyIfPointIsInsidePolygon(polygon, x.p2.sphere.Position)
                    ).ToList();
                for(int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                {
                    Main.getTerrain().GeometricalZone[i].points = Main.getTerrain().GeometricalZone[i].points.Where(x =>
                !Mathes.VerifyIfPointIsInsidePolygon(polygon, x)).ToList();
                }
                // The current holes, connections and crest and toe are stored on Main before the
                // triangulation restarts.
                Main.BackupBoreholes = Main.getTerrain().BoreholesList;
                Main.BackupConnections = Main.getTerrain().ListConnections;
                Main.CrestAndToeBackUp1 = Main.getTerrain().CrestAndToe;
                // Bench colour, orientation and level, the isoline setting, geometry, and
                // connection paths converted with editPathToSave.toFile are all captured before
                // the new triangulation starts.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand
                {
                    benchColor = Main.getConfiguration().BenchBottomColor,
                    benchSolidTriangulation = Main.getConfiguration().BenchSolidTriangulation,
                    benchAzimuth = Main.getBenchBottom().Azimuth,
                    benchInclination = Main.getBenchBottom().Inclination,
                    benchLevel = Main.getBenchBottom().Level,
                    showIsolinesTerrain = Main.getConfiguration().ShowIsolinesTerrain,
                    geometricalPoints = Main.getTerrain().GeometricalPoints,
                    geometricalLines = Main.getTerrain().GeometricalLines,
                    geometricalZones =  Main.getTerrain().GeometricalZone,
                    connectionPath = Main.EditPath.Connections.Select(x => Class.SaveFiles.editPathToSave.toFile(x)).ToList()
                };
                Main.LineBoreholesOffSetBackup = Main.getTerrain().LineBoreholesOffSet.getCopy();
                // A running triangulation is not waited for: both workers are asked to cancel and
                // Main gets a new TriangulationOperations, which the next call uses.
                if (Main.getTriangulationOperations().BackgroundWorkerStartTriangulation.IsBusy ||
                    Main.getTriangulationOperations().BackgroundWorkerStartTriangulationInitial.IsBusy)
                {
                    Main.getTriangulationOperations().BackgroundWorkerStartTriangulation.CancelAsync();
                    Main.getTriangulationOperations().BackgroundWorkerStartTriangulationInitial.CancelAsync();
                    Main.setTriangulationOperations(new TriangulationOperations(Main));
                }
                // Both flags are cleared before StartTriangulation is called.
                Main.ClearUndoInfo = false;
                Main.eliminateListFragmentation = false;
                // The fourth argument is true here; cutTerrain passes false in the same position.
                Main.getTriangulationOperations().StartTriangulation(points,
                    Main.getConfiguration().getInitialCoordinates(), false, true, false);
                Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FreeCam);
            }
            catch { }
        }
        /// <summary>
        /// Enter confirms the action of the current status. Errors are logged through
        /// ErrorManagement with the current method, instead of being dropped.
        /// </summary>
        public void enterPress()
        {
            try
            {
                switch (Main.getConfiguration().getStatus())
                {
                        
                    
                    case Configuration.StatusTerrain.MoveHoleOverLine:
                        if(Main.BoreholeMoveOverLine != null)
                        {
                            Main.BoreholeMoveOverLine.enter();
                        }
                        break;
                    case Configuration.StatusTerrain.AddPolygon:
                        // A zone needs at least three points. With fewer, Enter does nothing and
                        // the points stay pending.
                        if (Main.getXNA().MouseEvents.PointsZone.Count > 2)
                        {
                            Main.UndoRedoClass.save();
                            var points = Main.getXNA().MouseEvents.PointsZone;
                            List<Vector3> pos = points.Select(x => x.sphere.Position).ToList();
                            GeometricalZone zone = new GeometricalZone(pos, Main, points);
                            Main.getTerrain().GeometricalZone.Add(zone);
                            // The zone's points are also kept as standalone geometrical points,
                            // and the pending list is replaced so the next zone starts empty.
                            Main.getTerrain().GeometricalPoints.AddRange(Main.getXNA().MouseEvents.PointsZone);
                            Main.getXNA().MouseEvents.PointsZone = new List<DrawPoint>();
                        }
                        break;
                    case Configuration.StatusTerrain.CutTerrain:
                        cutTerrain();
                        break;
                    case Configuration.StatusTerrain.ElevateTerrain:
                        elevateTerrain();
                        break;
                    case Configuration.StatusTerrain.Pattern:
                        // This check also guarantees that the pattern worker's Min over marker
                        // line numbers has something to work on.
                        if(Main.getTerrain().Pattern.BoreholeMarkers.Count == 0)
                        {
                            DevComponents.DotNetBar.ToastNotification.Show(Main, "Select a point in the terrain and click there...",
                                null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                            return;
                        }
                        // While the worker is busy, another Enter is ignored instead of starting a
                        // second run.
                        if (!BackgroundWorkerPattern.IsBusy)
                        {
                            BackgroundWorkerPattern.RunWorkerAsync();
                        }
                        break;
                    case Configuration.StatusTerrain.addHolesFromPicture:
                        // Yes sets useTool so lengths are measured to the bench bottom; No uses
                        // the fixed length. Cancel, or closing the dialog, returns without placing
                        // holes.
                        var result = MessageBox.Show("Use the bench bottom as reference to calculate the hole's length?",
                        "Question", MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Question);
                        switch (result)
                        {
                            case DialogResult.Yes:
                                Main.HolesFromPicture.useTool = true;
                                break;
                            case DialogResult.No:
                                Main.HolesFromPicture.useTool = false;
                                break;
                            case DialogResult.Cancel:
                                return;
                        }
                        if (!backgroundWorkerFromPic.IsBusy)
                        {
                            backgroundWorkerFromPic.RunWorkerAsync();
                        }
                        break;
                    case Configuration.StatusTerrain.EditBoreholeToe:
                        // In toe editing, Enter behaves like Escape.
                        escPress();
                        break;
                    case Configuration.StatusTerrain.AddRow:
                        Main.AddRow1.buttonOk_Click(null, null);
                        break;
                    case Configuration.StatusTerrain.RowsOneByOne:
                       Main.LineControlBox.updateValuesFromEnter();
                        break;
                    case Configuration.StatusTerrain.PrepareRows:
                        if(Main.PrepareRows != null)
                        {
                            Main.PrepareRows.enterPress();
                        }
                        break;
                }
            }
            catch(Exception ex)
            {
                ErrorManagement.receiveNewError(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
            }
        }
        /// <summary>
        /// Delete depends on the status. In free camera it removes selected holes after
        /// confirmation. In hole selection it removes holes inside the arrow polygon. In connection
        /// selection it clears connections and detonators inside the polygon. Line boreholes are
        /// refreshed afterwards in every case except a declined confirmation.
        /// </summary>
        public void deletePress()
        {
            try
            {
                Configuration.StatusTerrain status = Main.getConfiguration().getStatus();
                switch (status)
                {
                    case Configuration.StatusTerrain.FreeCam:
                        if(Main.getTerrain().BoreholesList.Any(x => x.Selected == true))
                        {
                            if(MessageBox.Show("Delete all selected boreholes?", 
                                "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                                DialogResult.No)
                            {
                                return;
                            }
                            // The selection is turned into a list before any hole is deleted.
                            List<Borehole> selected = Main.getTerrain().BoreholesList.Where(x => x.Selected == true).ToList();
                            Main.UndoRedoClass.save();
                            foreach(var sel in selected)
                            {
                                sel.deleteBorehole(false);
                            }
                        }
                        break;
                    case Configuration.StatusTerrain.SelectBorehole:
                        deleteSelectedBorehole(true, true);
                        break;
                    case Configuration.StatusTerrain.SelectConnections:
                        // Needs at least three polygon arrows; with fewer, Delete does nothing in
                        // this status.
                        if(Main.getTerrain().ArrowList.Count > 2)
                        {
                            if (MessageBox.Show("Delete all connections inside the polygon?",
                                "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                                DialogResult.Yes)
                            {
                                Main.UndoRedoClass.save();
                                // With any electronic detonator, holes inside the polygon lose
                                // their in-hole and extra detonators and get a time of -1.
                                // Connections are then left as they are.
                                bool electronicDetonatorsExist = false;
                                if (Main.getTerrain().BoreholesList.
                                    Any(x => x.InholeDetonator != null))
                                {
                                    if (Main.getTerrain().BoreholesList.Where(x => x.InholeDetonator != null).
                                        Any(x => x.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic))
                                    {
                                        electronicDetonatorsExist = true;
                                    }
                                }
                                double countBoreholes = Main.getTerrain().ListConnections.Count;
                                double actualBorehole = 0;
                                if (electronicDetonatorsExist)
                                {
                                    List<Borehole> holes = Main.getTerrain().BoreholesList.Where(x =>
                                    Mathes.VerifyIfPointIsInsidePolygon(Main.getTerrain().ArrowList.
                                    Select(p => p.sphere.Position).ToList(), x.Position)).ToList();
                                    for (int i = 0; i < holes.Count; i++)
                                    {
                                        Borehole a = holes[i];
                                        a.InholeDetonator = null;
                                        a.ExtraDetonators = new List<ExtraDetonator>();
                                        a.DetonatingTime = -1;
                                    }
                                }
                                else
                                {
                                    // Walks connections backwards so RemoveAt does not shift
                                    // connections not yet visited. A connection counts as inside
                                    // when the midpoint of its two holes is inside the polygon.
                                    for (int i = Main.getTerrain().ListConnections.Count - 1; i >= 0; i--)
                                    {
                                        // Progress counts connections visited: 50 of 200 shows 25.
                                        Main.getProgressBarItem().Value = (int)(100.0 * actualBorehole / countBoreholes);
                                        actualBorehole++;
                                        if (Mathes.VerifyIfPointIsInsidePolygon(Main.getTerrain().ArrowList.
                                            Select(p => p.sphere.Position).ToList(),
                                            (Main.getTerrain().ListConnections[i].Borehole1.Position +
                                            Main.getTerrain().ListConnections[i].Borehole2.Position) / 2))
                                        {
                                            List<Borehole> holesAux = new List<Borehole>();
                                            holesAux.Add(Main.getTerrain().ListConnections[i].Borehole1);
                                            holesAux.Add(Main.getTerrain().ListConnections[i].Borehole2);
                                            foreach (Borehole a in holesAux)
                                            {
                                                // Both holes of a removed connection lose their
                                                // in-hole detonator, decks and extra detonators.
                                                a.InholeDetonator = null;
                                                a.Deck = new List<deck>();
                                                a.ExtraDetonators = new List<ExtraDetonator>();
                                            }
                                            Main.getTerrain().ListConnections.RemoveAt(i);
                                        }
                                    }
                                }
                                countBoreholes = Main.getTerrain().BoreholesList.Count;
                                actualBorehole = 0;
                                // Detonating times are searched again now that connections and
                                // detonators are gone. Then the polygon arrows are cleared.
                                Main.FindDetonatingTimes.TryFindTimes();
                                Main.getTerrain().ArrowList.Clear();
                                Main.getTerrain().PaintDash = true;
                                Main.getProgressBarItem().Value = 0;
                            }
                        }
                        break;
                }
                LineBorehole.updateAll(Main);
            }
            catch
            {
                // Any failure resets the progress bar, so it is not left partway through the
                // connection loop.
                Main.getProgressBarItem().Value = 0;
            }
        }
        /// <summary>
        /// Deletes every hole outside the arrow polygon after confirmation. It only acts in hole
        /// selection status, and its loop matches deleteSelectedBorehole with inside set to false.
        /// </summary>
        public void deleteUnselectedPress()
        {
            try
            {
                if (Main.getConfiguration().getStatus() == Configuration.StatusTerrain.SelectBorehole)
                {
                    List<Vector3> polygon = new List<Vector3>();
                    polygon.AddRange(Main.getTerrain().ArrowList.Select(x => x.sphere.Position).ToList());
                    if (polygon.Count < 3)
                    {
                        Main.getProgressBarItem().Value = 0;
                        DevComponents.DotNetBar.ToastNotification.Show(Main, "You need to choose at least 3 points...",
                            null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                        return;
                    }
                    List<Borehole> holesAux = new List<Borehole>();
                    if (MessageBox.Show("Delete all boreholes outside the polygon?",
                                        "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                                        DialogResult.No)
                    {
                        return;
                    }
                    Main.UndoRedoClass.save();
                    // Holes are collected first and deleted afterwards, so the loop does not index
                    // the list while it changes.
                    for (int i = Main.getTerrain().BoreholesList.Count - 1; i >=0; i--)
                    {
                        if (!Mathes.VerifyIfPointIsInsidePolygon(polygon,
                             Main.getTerrain().BoreholesList[i].Position))
                        {
                            holesAux.Add(Main.getTerrain().BoreholesList[i]);
                        }
                    }
                    foreach (Borehole a in holesAux)
                    {
                        a.deleteBorehole(false);
                    }

                    LineBorehole.updateAll(Main);
                }
                // Runs in every status, so in hole selection the line boreholes are refreshed
                // twice.
                LineBorehole.updateAll(Main);
            }
            catch
            {
                Main.getProgressBarItem().Value = 0;
            }
        }

        /// <summary>
        /// Removes holes inside the arrow polygon when inside is true and outside it otherwise. The
        /// second flag decides whether to ask first. cutTerrain calls it with both false to drop
        /// holes outside the kept area without asking. It saves its own undo snapshot.
        /// </summary>
        private void deleteSelectedBorehole(bool inside, bool confirmDeleteMessageBox)
        {
            try
            {
                List<Vector3> polygon = new List<Vector3>();
                polygon.AddRange(Main.getTerrain().ArrowList.Select(x => x.sphere.Position).ToList());
                // Fewer than three arrows shows a toast and deletes nothing.
                if (polygon.Count < 3)
                {
                    Main.getProgressBarItem().Value = 0;
                    DevComponents.DotNetBar.ToastNotification.Show(Main, "You need to choose at least 3 points...",
                        null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                    return;
                }
                List<Borehole> holesAux = new List<Borehole>();
                if (confirmDeleteMessageBox && MessageBox.Show("Delete all boreholes inside the polygon?",
                                    "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                                    DialogResult.No)
                {
                    return;
                }

                Main.UndoRedoClass.save();
                if (inside)
                {
                    // Both branches collect holes first and delete them afterwards.
                    for (int i = Main.getTerrain().BoreholesList.Count - 1; i >= 0; i--)
                    {
                        if (Mathes.VerifyIfPointIsInsidePolygon(polygon,
                            Main.getTerrain().BoreholesList[i].Position))
                        {
                            holesAux.Add(Main.getTerrain().BoreholesList[i]);
                        }
                    }
                }
                else
                {
                    for (int i = Main.getTerrain().BoreholesList.Count - 1; i >= 0; i--)
                    {
                        if (!Mathes.VerifyIfPointIsInsidePolygon(polygon,
                            Main.getTerrain().BoreholesList[i].Position))
                        {
                            holesAux.Add(Main.getTerrain().BoreholesList[i]);
                        }
                    }
                }
                foreach (Borehole a in holesAux)
                {
                    a.deleteBorehole(false);
                }
                
                LineBorehole.updateAll(Main);
            }
            catch
            {
                
            }
        }
        /// <summary>
        /// Keeps only the area inside the arrow polygon. Yes retriangulates from the inside
        /// vertices, or from saved original points, plus edge samples. No keeps every triangle with
        /// at least one vertex inside, exactly as it is. Holes, crest and toe, and geometry outside
        /// are removed, data is backed up, and triangulation restarts.
        /// </summary>
        private void cutTerrain()
        {
            try
            {
                Main.getProgressBarItem().Value = 30;
                List<Vector3> polygon = new List<Vector3>();
                List<Vector3> points = new List<Vector3>();
                points.AddRange(Main.getTerrain().ArrowList.Select(x => x.sphere.Position).ToList());
                polygon.AddRange(Main.getTerrain().ArrowList.Select(x => x.sphere.Position).ToList());
                if (polygon.Count < 3)
                {
                    Main.getProgressBarItem().Value = 0;
                    DevComponents.DotNetBar.ToastNotification.Show(Main, "You need to choose at least 3 points...",
                        null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                    return;
                }
                // Yes retriangulates, No keeps the existing triangles, and Cancel resets the bar
                // and leaves everything unchanged.
                var result = MessageBox.Show("Do you want retriangulate the terrain (if not will keep the original shape) ?",
                "Question", MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question);
                if (result == DialogResult.Cancel)
                {
                    Main.getProgressBarItem().Value = 0;
                    return;
                }
                // Stays empty for Yes; for No it holds the index lists of the kept triangles.
                List<List<int>> indexs = new List<List<int>>();
                if (result == DialogResult.Yes)
                {
                    bool originalTerrainSaved = false;
                    // When original points are stored in MyDoubleToCut, the user may rebuild from
                    // those instead of the current vertices.
                    if (Main.MyDoubleToCut.Count > 0)
                    {
                        DialogResult myDialogResult = MessageBox.Show("You have information from original terrain saved.\nDo you want to use all the original points to generate the new terrain?",
                            "Question", MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question);
                        if (myDialogResult == DialogResult.Yes)
                        {
                            originalTerrainSaved = true;
                        }
                    }
                    if (!originalTerrainSaved)
                    {
                        // Only vertices inside the polygon are added to the arrow positions.
                        foreach (Vertex v in Main.getTriangulation().getVertexs())
                        {
                            if (Mathes.VerifyIfPointIsInsidePolygon(polygon, v.getPosition()))
                            {
                                points.Add(v.getPosition());
                            }
                        }
                        points = points.Distinct().ToList();
                        List<Vector3> puntosDown = new List<Vector3>();
                        // Each edge gets 11 samples at steps of 0.1. Each sample takes the Z of
                        // the nearest point gathered so far. At a corner that point is the corner
                        // arrow itself, at distance 0, so the corner keeps its own height.
                        for (int i = 0; i < polygon.Count - 1; i++)
                        {
                            Vector3 diff = polygon[i + 1] - polygon[i];
                            for (int j = 0; j <= 10; j++)
                            {
                                Vector3 point = polygon[i] + (diff * 0.1f * j);
                                // A full sort of all points for every sample, so the cost grows
                                // with the number of points times eleven per edge.
                                Vector3 heightAux = points.Select(x =>
                                new { x, distance = Vector3.Distance(x, point) }).
                                OrderBy(x => x.distance).
                                First().x;
                                point = new Vector3(point.X, point.Y, heightAux.Z);
                                puntosDown.Add(point);
                            }
                        }
                        points.AddRange(puntosDown);
                        points = points.Distinct().ToList();
                        // Fewer than 10 distinct points aborts before any change or undo snapshot.
                        if (points.Count < 10)
                        {
                            Main.getProgressBarItem().Value = 0;
                            DevComponents.DotNetBar.ToastNotification.Show(Main, "You need to choose a larger area...",
                                null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                            Main.getProgressBarItem().Value = 0;
                            return;
                        }
                    }
                    else
                    {
                        // The stored points are converted from double to float, and only those
                        // inside the polygon are kept.
                        points.AddRange(Main.MyDoubleToCut.Select(x => new Vector3((float)x.X,
                        (float)x.Y, (float)x.Z)).Where(x => Mathes.VerifyIfPointIsInsidePolygon(polygon, x)));
                        points = points.Distinct().ToList();
                        List<Vector3> puntosDown = new List<Vector3>();
                        for (int i = 0; i < polygon.Count - 1; i++)
                        {
                            Vector3 diff = polygon[i + 1] - polygon[i];
                            for (int j = 0; j <= 10; j++)
                            {
                                Vector3 point = polygon[i] + (diff * 0.1f * j);
                                Vector3 heightAux = points.Select(x =>
                                new { x, distance = Vector3.Distance(x, point) }).
                                OrderBy(x => x.distance).
                                First().x;
                                point = new Vector3(point.X, point.Y, heightAux.Z);
                                puntosDown.Add(point);
                            }
                        }
                        points.AddRange(puntosDown);
                        points = points.Distinct().ToList();
                        if (points.Count < 10)
                        {
                            Main.getProgressBarItem().Value = 0;
                            DevComponents.DotNetBar.ToastNotification.Show(Main, "You need to choose a larger area...",
                                null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                            Main.getProgressBarItem().Value = 0;
                            return;
                        }
                    }
                }
                else if(result == DialogResult.No)
                {
                    // No path: points is rebuilt from triangles instead of shared vertices. Each
                    // kept triangle adds its three positions and three running indices, so two
                    // kept triangles give six points and indices 0 to 5. Index values restart at 0
                    // for every group, while points keeps growing across groups.
                    points = new List<Vector3>();
                    indexs = Main.getTriangulation().getIndex();
                    List<List<int>> indexsAux = new List<List<int>>();
                    for(int i = 0; i < indexs.Count; i++)
                    {
                        indexsAux.Add(new List<int>());
                        for (int j = 0; j < indexs[i].Count; j+=3)
                        {
                            // indexs[i] is read three entries at a time, one triangle each, and
                            // the triangle is kept when any of its corners lies inside.
                            if (Mathes.VerifyIfPointIsInsidePolygon(polygon, (Main.getTriangulation().getVertexs()[indexs[i][j]]).getPosition())
                                || Mathes.VerifyIfPointIsInsidePolygon(polygon, (Main.getTriangulation().getVertexs()[indexs[i][j + 1]]).getPosition())
                                || Mathes.VerifyIfPointIsInsidePolygon(polygon, (Main.getTriangulation().getVertexs()[indexs[i][j + 2]]).getPosition()))
                            {
                                points.Add(Main.getTriangulation().getVertexs()[indexs[i][j]].getPosition());
                                points.Add(Main.getTriangulation().getVertexs()[indexs[i][j + 1]].getPosition());
                                points.Add(Main.getTriangulation().getVertexs()[indexs[i][j + 2]].getPosition());
                                indexsAux.Last().Add(indexsAux.Last().Count);
                                indexsAux.Last().Add(indexsAux.Last().Count);
                                indexsAux.Last().Add(indexsAux.Last().Count);
                            }                            
                        }
                    }
                    indexs = indexsAux;
                }

                // Undo is saved here, and deleteSelectedBorehole saves once more before removing
                // holes.
                Main.UndoRedoClass.save();
                // Removes every hole outside the polygon without asking.
                deleteSelectedBorehole(false, false);
                // Only crest, toe and geometry inside the polygon remain. A line is kept only if
                // both of its ends are inside.
                Main.getTerrain().CrestAndToe.Crest = 
                    Main.getTerrain().CrestAndToe.Crest.Where(x =>
                    Mathes.VerifyIfPointIsInsidePolygon(polygon, x)).ToList();
                Main.getTerrain().CrestAndToe.Toe = Main.getTerrain().CrestAndToe.Toe.Where(x => 
                Mathes.VerifyIfPointIsInsidePolygon(polygon, x)).ToList();
                Main.getTerrain().GeometricalPoints = Main.getTerrain().GeometricalPoints.Where(x =>
                Mathes.VerifyIfPointIsInsidePolygon(polygon, x.sphere.Position)).ToList();

                Main.getTerrain().GeometricalLines = Main.getTerrain().GeometricalLines.Where(x =>
               Mathes.VerifyIfPointIsInsidePolygon(polygon, x.p1.sphere.Position) &&
                Mathes.VerifyIfPointIsInsidePolygon(polygon, x.p2.sphere.Position)
                ).ToList();
                for(int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                {
                    Main.getTerrain().GeometricalZone[i].points = Main.getTerrain().GeometricalZone[i].points.Where(x =>
                Mathes.VerifyIfPointIsInsidePolygon(polygon, x)).ToList();
                }
                // Layer buffers and copies of the layer configuration are moved to Main only when
                // the triangulation has layers.
                if (Main.getTriangulation().VertexBufferLayer.Count > 0)
                {
                    Main.existLayers = true;
                    Main.VertexBufferLayer = Main.getTriangulation().VertexBufferLayer;
                    Main.VertexBufferLayerTriangles = Main.getTriangulation().VertexBufferLayerTriangles;
                    Main.IndexBufferLayer = Main.getTriangulation().IndexBufferLayer;
                    Main.LayerConfiguration = Main.getTriangulation().LayerConfiguration.Select(x => x.getCopy()).ToList();
                }
                Main.BackupBoreholes = Main.getTerrain().BoreholesList;
                Main.BackupConnections = Main.getTerrain().ListConnections;
                Main.CrestAndToeBackUp1 = Main.getTerrain().CrestAndToe;
                // Same backups as in elevateTerrain, plus ExtraChargeData.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand
                {
                    benchColor = Main.getConfiguration().BenchBottomColor,
                    benchSolidTriangulation = Main.getConfiguration().BenchSolidTriangulation,
                    benchAzimuth = Main.getBenchBottom().Azimuth,
                    benchInclination = Main.getBenchBottom().Inclination,
                    benchLevel = Main.getBenchBottom().Level,
                    showIsolinesTerrain = Main.getConfiguration().ShowIsolinesTerrain,
                    geometricalPoints = Main.getTerrain().GeometricalPoints,
                    geometricalLines = Main.getTerrain().GeometricalLines,
                    geometricalZones = Main.getTerrain().GeometricalZone,
                    connectionPath = Main.EditPath.Connections.Select(x => Class.SaveFiles.editPathToSave.toFile(x)).ToList(),
                    ExtraChargeData = Main.getTerrain().ExtraChargeData
                };
                Main.LineBoreholesOffSetBackup = Main.getTerrain().LineBoreholesOffSet.getCopy();
                // As in elevateTerrain, a busy triangulation is cancelled and replaced instead of
                // waited for.
                if (Main.getTriangulationOperations().BackgroundWorkerStartTriangulation.IsBusy ||
                    Main.getTriangulationOperations().BackgroundWorkerStartTriangulationInitial.IsBusy)
                {
                    Main.getTriangulationOperations().BackgroundWorkerStartTriangulation.CancelAsync();
                    Main.getTriangulationOperations().BackgroundWorkerStartTriangulationInitial.CancelAsync();
                    Main.setTriangulationOperations(new TriangulationOperations(Main));
                }
                Main.ClearUndoInfo = false;
                Main.eliminateListFragmentation = false;
                // Yes passes only the gathered points. No also passes the rebuilt index lists so
                // the kept triangles are reused.
                if(result == DialogResult.Yes)
                {
                    Main.getTriangulationOperations().StartTriangulation(points,
                    Main.getConfiguration().getInitialCoordinates(), false, false, false);
                }
                else
                {
                    Main.getTriangulationOperations().StartTriangulation(points,
                    Main.getConfiguration().getInitialCoordinates(), false, false, false, indexs);
                }
                Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FreeCam);
                LineBorehole.updateAll(Main);
            }
            catch { }
        }
        /// <summary>
        /// Escape backs out one level at a time. It clears the partial input of the current mode
        /// and returns. Only when none is pending does it reset to free camera and stop the
        /// simulation. It does nothing while a MelbemexDash is open.
        /// </summary>
        public void escPress()
        {
            try
            {
                for (int i = 0; i < Main.getXNA().Controls.Count; i++)
                {
                    if (Main.getXNA().Controls[i].GetType() == typeof(MelbemexDash))
                    {
                        return;
                    }
                }
                
                // Selection is cleared first, so even an Escape that only drops pending input
                // deselects every hole.
                for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                {
                    Main.getTerrain().BoreholesList[i].Selected = false;
                }
                // Partial input is checked in this order: polygon points, line points, row
                // spheres, then row preparation. Each clears its own input and stops there.
                if (Main.getConfiguration().getStatus() == Configuration.StatusTerrain.AddPolygon &&
                    Main.getXNA().MouseEvents.PointsZone.Count > 0)
                {
                    Main.getXNA().MouseEvents.PointsZone = new List<DrawPoint>();
                    return;
                }
                if(Main.getConfiguration().getStatus() == Configuration.StatusTerrain.HolesAlongLine &&
                    Main.getXNA().getMain().HolesAlongLine != null)
                {
                    Main.getXNA().getMain().HolesAlongLine.ListLine = new List<Line>();
                    Main.getXNA().getMain().HolesAlongLine.Points = new List<Vector3>();
                    return;
                }
                if(Main.getConfiguration().getStatus() == Configuration.StatusTerrain.AddRow)
                {
                    Main.AddRow1.Spheres = new List<Class.Elements_Class.GeometricElements.arrow>();
                    return;
                }
                if(Main.getConfiguration().getStatus() == Configuration.StatusTerrain.PrepareRows)
                {
                    Main.PrepareRows.escPress();
                    return;
                }
                
                // Relief closing and resetting the area with an empty point list happen before the
                // arrow check, so they also run when Escape only clears arrows.
                Main.closeRelief();
                Main.calculateSurfaceAreaVolume.calculateAreaGeneral(new List<Vector3>());
                // When arrows exist, this press clears them and a second Escape does the full
                // reset.
                if (Main.getTerrain().ArrowList.Count > 0)
                {
                    Main.getTerrain().ArrowList.Clear();
                    Main.getTerrain().PaintDash = true;
                    return;
                }
                Main.enableDesableButtons(null);
                Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FreeCam);
                // -1 marks the simulation as stopped, which is the value espacePress checks before
                // starting a new run.
                Main.getTerrain().SimulationReloj = -1;
                Main.getXNA().TurnsMethodDraw = 0;
                Main.getLabelInfo().Text = "Info: ";
                Main.getTerrain().SimulationPaused = false;
                Main.BoreholesToRotate.Clear();


                // Cancelled only when the worker exists and supports cancellation, since
                // CancelAsync throws otherwise.
                if(Main.getTerrain().Pattern.BackgroundWorkerMountBoreholes1 != null &&
                    Main.getTerrain().Pattern.BackgroundWorkerMountBoreholes1.WorkerSupportsCancellation)
                {
                    Main.getTerrain().Pattern.BackgroundWorkerMountBoreholes1.CancelAsync();
                }
                // Disposes the first child control that is not one of the five exempt types, then
                // stops. One panel closes per press, and stopping right after Dispose avoids going
                // on through the changed Controls collection.
                foreach (Control f in Main.getXNA().Controls)
                {
                    if (f.GetType() != typeof(ControlToolBox) &&
                        f.GetType() != typeof(Attenuation) &&
                        f.GetType() != typeof(ManuallyCharge) && 
                        f.GetType() != typeof(BoreholeGrid) &&
                        f.GetType() != typeof(AddExtraCost))
                    {
                        f.Dispose();
                        break;
                    }
                }
                // Every geometrical point is redrawn at its own position with size 0.3 and colour
                // (178, 58, 0).
                for (int i = 0; i < Main.getTerrain().GeometricalPoints.Count; i++)
                {
                    Main.getTerrain().GeometricalPoints[i].update(Main.getTerrain().GeometricalPoints[i].sphere.Position,
                        0.3f, Main.getXNA(), new Color(178, 58, 0));
                }
                Main.setViewButtonImageViewAll();
                Main.getConfiguration().ViewsSelection1 = Configuration.ViewsSelection.All;
                Main.ExpandableSplitter.Expanded = false;
                // Kept in its own try so a failure while clearing the line tool lists does not
                // skip the HeatMap reset.
                try
                {
                    if(Main.LineControlBox != null)
                    {
                        Main.LineControlBox.pointList.Clear(); 
                        Main.LineControlBox.lineToolPoints.Clear();
                    }
                }
                catch
                {

                }

                Main.HeatMap = null;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Reads the XNA keyboard state, not the event, for letters and Ctrl. L, C, S, B, H and T
        /// each open a panel at (150, 150). Ctrl+R starts the ruler. Ctrl+1 centres the view,
        /// Ctrl+2 switches to 2D, and Ctrl+3 switches to 3D. Digits are accepted from the numpad
        /// state or from the event's KeyValue 49 to 51, the top-row 1 to 3. Several held keys each
        /// act, so several panels can open at once.
        /// </summary>
        public void checkKeyboard(KeyEventArgs e)
        {
            try
            {
                if (Main.getXNA().getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.L))
                {
                    // Open panels of the same type are disposed before the new one is added. Focus
                    // goes back to the XNA control so later keys still reach it.
                    for (int i = 0; i < Main.getXNA().Controls.Count; i++)
                    {
                        if(Main.getXNA().Controls[i].GetType() == typeof(ControlLightingControl))
                        {
                            Main.getXNA().Controls[i].Dispose();
                        }
                    }
                    ControlLightingControl a = new ControlLightingControl(Main);
                    a.Location = new System.Drawing.Point(150, 150);
                    Main.getXNA().Controls.Add(a);
                    a.BringToFront();
                    Main.getXNA().Focus();
                }
                if (Main.getXNA().getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.C))
                {
                    for (int i = 0; i < Main.getXNA().Controls.Count; i++)
                    {
                        if (Main.getXNA().Controls[i].GetType() == typeof(ControlTerrainColor))
                        {
                            Main.getXNA().Controls[i].Dispose();
                        }
                    }
                    ControlTerrainColor a = new ControlTerrainColor(Main);
                    a.Location = new System.Drawing.Point(150, 150);
                    Main.getXNA().Controls.Add(a);
                    a.BringToFront();
                    Main.getXNA().Focus();
                }
                if (Main.getXNA().getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.S))
                {
                    for (int i = 0; i < Main.getXNA().Controls.Count; i++)
                    {
                        if (Main.getXNA().Controls[i].GetType() == typeof(BackGroundColor))
                        {
                            Main.getXNA().Controls[i].Dispose();
                        }
                    }
                    BackGroundColor a = new BackGroundColor(Main);
                    a.Location = new System.Drawing.Point(150, 150);
                    Main.getXNA().Controls.Add(a);
                    a.BringToFront();
                    Main.getXNA().Focus();
                }
                if (Main.getXNA().getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.B))
                {
                    for (int i = 0; i < Main.getXNA().Controls.Count; i++)
                    {
                        if (Main.getXNA().Controls[i].GetType() == typeof(BenchBottomControl))
                        {
                            Main.getXNA().Controls[i].Dispose();
                        }
                    }
                    BenchBottomControl a = new BenchBottomControl(Main);
                    a.Location = new System.Drawing.Point(150, 150);
                    Main.getXNA().Controls.Add(a);
                    a.BringToFront();
                    Main.getXNA().Focus();
                }
                if (Main.getXNA().getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.H))
                {
                    for (int i = 0; i < Main.getXNA().Controls.Count; i++)
                    {
                        if (Main.getXNA().Controls[i].GetType() == typeof(HoleControl))
                        {
                            Main.getXNA().Controls[i].Dispose();
                        }
                    }
                    HoleControl a = new HoleControl(Main);
                    a.Location = new System.Drawing.Point(150, 150);
                    Main.getXNA().Controls.Add(a);
                    a.BringToFront();
                    Main.getXNA().Focus();
                }
                if (Main.getXNA().getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.T))
                {
                    for (int i = 0; i < Main.getXNA().Controls.Count; i++)
                    {
                        if (Main.getXNA().Controls[i].GetType() == typeof(TimingControl))
                        {
                            Main.getXNA().Controls[i].Dispose();
                        }
                    }
                    TimingControl a = new TimingControl(Main);
                    a.Location = new System.Drawing.Point(150, 150);
                    Main.getXNA().Controls.Add(a);
                    a.BringToFront();
                    Main.getXNA().Focus();
                }
                // Holding either Control key with R switches to ruler status; nothing else is
                // reset.
                if ((Main.getXNA().getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.LeftControl) &&
                    Main.getXNA().getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.R)) ||
                    (Main.getXNA().getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.RightControl) &&
                    Main.getXNA().getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.R)))
                {
                    Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.Ruler);
                    Main.getXNA().Focus();
                }
                // Because && binds tighter than ||, each Control key is paired with its own numpad
                // or top-row digit test.
                if ((Main.getXNA().getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.LeftControl) &&
                    Main.getXNA().getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.NumPad1)) ||
                    (Main.getXNA().getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.RightControl) &&
                    Main.getXNA().getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.NumPad1)) ||
                    (Main.getXNA().getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.LeftControl) &&
                    e.KeyValue == 49 ||
                    (Main.getXNA().getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.RightControl) &&
                    e.KeyValue == 49)))
                {
                    Main.getXNA().getCamera().centralizeView(Main.getXNA());
                    Main.getXNA().Focus();
                }
                if ((Main.getXNA().getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.LeftControl) &&
                    Main.getXNA().getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.NumPad2)) ||
                    (Main.getXNA().getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.RightControl) &&
                    Main.getXNA().getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.NumPad2)) ||
                    (Main.getXNA().getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.LeftControl) &&
                    e.KeyValue == 50 ||
                    (Main.getXNA().getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.RightControl) &&
                    e.KeyValue == 50)))
                {
                    // Ctrl+2 switches only to the 2D view and does not refocus the XNA control.
                    Main.set2DOr3D(Configuration.Vision2D3D.Vision2D);
                }
                if ((Main.getXNA().getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.LeftControl) &&
                    Main.getXNA().getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.NumPad3)) ||
                    (Main.getXNA().getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.RightControl) &&
                    Main.getXNA().getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.NumPad3)) ||
                    (Main.getXNA().getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.LeftControl) &&
                    e.KeyValue == 51 ||
                    (Main.getXNA().getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.RightControl) &&
                    e.KeyValue == 51)))
                {
                    // Every Ctrl+3 also flips between orthographic and perspective, so pressing it
                    // twice returns to the starting projection.
                    Main.set2DOr3D(Configuration.Vision2D3D.Vision3D);
                    if(Main.getConfiguration().getPespectiveOrOrthographic() == Configuration.VisionPespectiveOrthographic.Orthographic)
                    {
                        Main.setPerspectiveOrOrthogonal(Configuration.VisionPespectiveOrthographic.Pespective);
                    }
                    else
                    {
                        Main.setPerspectiveOrOrthogonal(Configuration.VisionPespectiveOrthographic.Orthographic);
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Sends a row number to the first LineControlBox among the XNA control's children. The
        /// PrepareRows test runs inside the same loop, so in that status the first child that is
        /// not a LineControlBox sends the row to PrepareRows and ends the search. With no children
        /// nothing happens.
        /// </summary>
        public void tryUpdateLineNumberTool(int row)
        {
            try
            {
                foreach (Control a in Main.getXNA().Controls)
                {
                    if (a.GetType() == typeof(LineControlBox))
                    {
                        ((LineControlBox)a).tryUpdateNumericUpDown(row);
                        break;
                    }
                    else if (Main.getConfiguration().getStatus() == Configuration.StatusTerrain.PrepareRows)
                    {
                        Main.PrepareRows.tryUpdateNumericUpDown(row);
                        break;
                    }
                }
            }
            catch
            {

            }
        }
    }
}
