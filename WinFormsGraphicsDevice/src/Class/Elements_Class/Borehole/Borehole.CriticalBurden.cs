/*
 * Runs this borehole's critical-burden, offset, burden-spacing and boretrack-shape work, mostly on
 * BackgroundWorkers, and holds static helpers for the terrain's hole list. For critical burden,
 * calculateCriticalBurden checks performance mode, angle and data, then runs calculateCB on a
 * worker. A request that arrives while that worker is busy sets a repeat flag, so the completed
 * handler reruns it once. When a run ends with no repeat pending, the open BoreholeInfo form is
 * refreshed and calculateCriticalBurdenOffSet starts calculateOffSet, whose completed handler
 * pushes the smallest distance found to that form. The static helpers find holes on screen,
 * renumber duplicates, open the info dialog for a clicked hole, rotate a set of holes about their
 * center and start the show-information workers.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Numerics;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Controles;
using static WinFormsGraphicsDevice.XNAControl;
using Color = Microsoft.Xna.Framework.Color;
using Vector3 = Microsoft.Xna.Framework.Vector3;

namespace WinFormsGraphicsDevice.Class.Elements_Class.Borehole
{
    public partial class Borehole : IDisposable
    {
        private void BackgroundWorkerCalculateBurdenSpacing_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Runs the burden and spacing calculation off the UI thread; any exception is swallowed,
        /// so the worker always ends without an error.
        /// </summary>
        private void BackgroundWorkerCalculateBurdenSpacing_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                calculateBurdenAndSpacingWithoutBackground();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Starts the critical-burden calculation for this hole on its own worker. It returns
        /// without work in high-performance mode.
        /// </summary>
        public void calculateCriticalBurden()
        {
            try
            {
                if (Main.GetInstance(null).HighPerformance)
                {
                    return;
                }

                // Example: angle 60 clears the critical burden and offset; angle 30 with
                // canIUpdateCritical false returns and leaves the old results in place.
                if (!canIUpdateCritical || angle > 50f)
                {
                    if (angle > 50f)
                    {
                        clearCriticalBurdenAndOffSet();
                    }
                    return;
                }

                if (LineNumber != 1 && BoretrackMeasure.Count == 0 && !calculateProfile && !CalculateBurden)
                {
                    clearCriticalBurdenAndOffSet();
                    return;
                }

                // The worker is created on first use and its handlers are attached only then, so
                // repeated calls never attach duplicate handlers.
                if (BackgroundWorkerCriticalBurden == null)
                {
                    BackgroundWorkerCriticalBurden = new BackgroundWorker();
                    BackgroundWorkerCriticalBurden.DoWork += BackgroundWorkerCriticalBurden_DoWork;
                    BackgroundWorkerCriticalBurden.RunWorkerCompleted += BackgroundWorkerCriticalBurden_RunWorkerCompleted;
                }

                // A BackgroundWorker cannot be started again while busy, because RunWorkerAsync
                // throws InvalidOperationException. A request during a run therefore only sets the
                // repeat flag, and the completed handler starts one more run. Several requests
                // during one run collapse into that single rerun.
                if (BackgroundWorkerCriticalBurden.IsBusy)
                {
                    controlRepeatCalculateCriticalBurden = true;
                }
                else
                {
                    BackgroundWorkerCriticalBurden.RunWorkerAsync();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Recomputes critical burden for every hole on the terrain through one shared worker. It
        /// returns in high-performance mode or when the terrain has no holes.
        /// </summary>
        public void calculateAllCriticalBurden()
        {
            try
            {
                if (Main.GetInstance(null).HighPerformance)
                {
                    return;
                }

                if (Main.GetInstance(null).getTerrain().BoreholesList.Count == 0)
                {
                    return;
                }

                if (bgCriticalBurden == null)
                {
                    bgCriticalBurden = new BackgroundWorker();
                    bgCriticalBurden.DoWork += Bg_DoWork;
                    bgCriticalBurden.RunWorkerCompleted += BgCriticalBurden_RunWorkerCompleted;
                }

                // Here WorkerReportsProgress serves as the pending-rerun marker, and nothing
                // reports progress. Set while the worker is busy, it makes the completed handler
                // call this method once more.
                if (bgCriticalBurden.IsBusy)
                {
                    bgCriticalBurden.WorkerReportsProgress = true;
                }
                else
                {
                    bgCriticalBurden.WorkerReportsProgress = false;
                    // The caller's SynchronizationContext is passed as the argument, or null when
                    // there is none, so Bg_DoWork can start each hole's worker on that context.
                    bgCriticalBurden.RunWorkerAsync(System.Threading.SynchronizationContext.Current);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The marker is cleared before the call, so the new run starts with no rerun pending; if
        /// the marker was not set, nothing happens.
        /// </summary>
        private void BgCriticalBurden_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (bgCriticalBurden.WorkerReportsProgress)
            {
                bgCriticalBurden.WorkerReportsProgress = false;
                calculateAllCriticalBurden();
            }
        }

        private void Bg_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Each hole starts its own worker; this loop only starts them and does not wait
                // for them to finish.
                // Each per-hole worker is started on the caller's context, when there is one, so
                // its completed handler runs there.
                System.Threading.SynchronizationContext uiContext = e.Argument as System.Threading.SynchronizationContext;
                foreach (Borehole c in Main.GetInstance(null).getTerrain().BoreholesList)
                {
                    if (uiContext != null)
                    {
                        // Send blocks until the call has returned on the context's thread, so the
                        // holes are started one after another.
                        uiContext.Send(_ => c.calculateCriticalBurden(), null);
                    }
                    else
                    {
                        // Without a context, the hole's worker is started directly from this
                        // worker thread.
                        c.calculateCriticalBurden();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Completion of one hole's critical-burden run. A pending repeat runs calculateCB again.
        /// Only when no repeat is pending does it refresh the BoreholeInfo form and move on to the
        /// offset step, so the offset work follows the last finished critical-burden run.
        /// </summary>
        private void BackgroundWorkerCriticalBurden_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            try
            {
                if (controlRepeatCalculateCriticalBurden)
                {
                    controlRepeatCalculateCriticalBurden = false;
                    BackgroundWorkerCriticalBurden.RunWorkerAsync();
                }
                else
                {
                    controlRepeatCalculateCriticalBurden = false;
                    // Forms are matched by the Name "BoreholeInfo" that tryEditHole assigns. Only
                    // the first match is updated.
                    for (int c = 0; c < Application.OpenForms.Count; c++)
                    {
                        if (Application.OpenForms[c].Name == "BoreholeInfo")
                        {
                            ((BoreholeInfo)Application.OpenForms[c]).updateView();
                            break;
                        }
                    }

                    calculateCriticalBurdenOffSet();
                }
            }
            catch
            {
                // On failure the repeat flag is reset, so a later request starts a fresh run
                // instead of waiting on a rerun that never came.
                controlRepeatCalculateCriticalBurden = false;
            }

        }

        /// <summary>
        /// Sets Main.HoleToCalculateOffSet to this hole before calculateCB runs; exceptions are
        /// swallowed.
        /// </summary>
        private void BackgroundWorkerCriticalBurden_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Main.GetInstance(null).HoleToCalculateOffSet = this;
                calculateCB();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Uses the same busy-and-repeat pattern as calculateCriticalBurden, with its own worker
        /// and flag, running calculateOffSet.
        /// </summary>
        public void calculateCriticalBurdenOffSet()
        {
            try
            {
                if (Main.GetInstance(null).HighPerformance)
                {
                    return;
                }

                if (BackgroundWorkerCriticalBurdenOffSet == null)
                {
                    BackgroundWorkerCriticalBurdenOffSet = new BackgroundWorker();
                    BackgroundWorkerCriticalBurdenOffSet.DoWork += BackgroundWorkerCriticalBurdenOffSet_DoWork;
                    BackgroundWorkerCriticalBurdenOffSet.RunWorkerCompleted += BackgroundWorkerCriticalBurdenOffSet_RunWorkerCompleted;
                }

                if (BackgroundWorkerCriticalBurdenOffSet.IsBusy)
                {
                    controlRepeatCalculateCriticalBurdenOffSet = true;
                }
                else
                {
                    BackgroundWorkerCriticalBurdenOffSet.RunWorkerAsync();
                }
            }
            catch
            {

            }
        }


        /// <summary>
        /// When no rerun is pending, reports the smallest critical distance to the open
        /// BoreholeInfo form, together with this hole's number. Nothing is reported when
        /// ListPointsCB is empty.
        /// </summary>
        private void BackgroundWorkerCriticalBurdenOffSet_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (controlRepeatCalculateCriticalBurdenOffSet)
                {
                    controlRepeatCalculateCriticalBurdenOffSet = false;
                    BackgroundWorkerCriticalBurdenOffSet.RunWorkerAsync();
                }
                else
                {
                    if (ListPointsCB.Count == 0)
                    {
                        return;
                    }

                    for (int c = 0; c < Application.OpenForms.Count; c++)
                    {
                        if (Application.OpenForms[c].Name == "BoreholeInfo")
                        {
                            BoreholeInfo form = (BoreholeInfo)Application.OpenForms[c];
                     
                            // The stemming point lies along the collar-to-toe direction, at a
                            // distance of stemming from the collar. Example: Position (0,0,10),
                            // toe (0,0,0), Length 10 and stemming 3 give (0,0,7).
                            Vector3 positionStemming = Position + (getToePosition() - Position) / Length * stemming;

                            if (BoretrackMeasure.Count > 0)
                            {
                                // Only critical-burden points lower than the stemming point, that
                                // is with a smaller Z, are considered.
                                List<Vector3> listPointsCBInStemming = ListPointsCB.Where(x => x.Z < positionStemming.Z).ToList();

                                if (listPointsCBInStemming.Count > 0)
                                {
                                    // For each point, the distance to the nearest measured
                                    // boretrack point is taken, and the smallest of these is the
                                    // critical value. Measurements are relative to the collar, so
                                    // Position is added to each. Example: nearest distances of 2.5
                                    // and 1.8 give 1.8.
                                    float critical = listPointsCBInStemming.Select(x => new
                                    {
                                        distance = boretrackMeasure.Select(p => Vector3.Distance(p + Position, x)).Min()
                                    }).Min(x => x.distance);

                                    // MyOffSetCB distances can lower the value further, and the
                                    // minimum of both sets is reported.
                                    if (MyOffSetCB.Count > 0)
                                    {
                                        critical = Math.Min(critical, MyOffSetCB.Min(x => x.distance));
                                    }

                                    form.updateCriticalBurden((decimal)critical, number);
                                    break;
                                }
                                else
                                {
                                    form.updateCriticalBurden((decimal)ListPointsCB.Where(x => x.Z < positionStemming.Z).Select(x => Mathes.distancePointAndLine(Position, getToePosition(), x)).Where(x => x > 0.1f).Select(x => x).Min(),
                                        number);

                                    break;
                                }
                            }
                            else
                            {
                                // Without boretrack measurements, the distance from each point to
                                // the designed collar-to-toe line is used instead. Distances of
                                // 0.1 or less are dropped before the minimum is taken.
                                form.updateCriticalBurden((decimal)ListPointsCB.Where(x => x.Z < positionStemming.Z).Select(x => Mathes.distancePointAndLine(Position, getToePosition(), x)).Where(x => x > 0.1f).Select(x => x).Min(),
                                    number);

                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
                // The repeat flag is reset on failure, as in the critical-burden handler.
                controlRepeatCalculateCriticalBurdenOffSet = false;
            }
        }

        /// <summary>
        /// Runs calculateOffSet on the worker thread. There is no try/catch here, so an exception
        /// is passed to the completed handler in e.Error rather than swallowed.
        /// </summary>
        private void BackgroundWorkerCriticalBurdenOffSet_DoWork(object sender, DoWorkEventArgs e)
        {
            calculateOffSet();
        }



        /// <summary>
        /// Builds the drawable boretrack: a red sphere at each measured point and a red tube of
        /// cylinder segments between consecutive points, uploaded to a vertex buffer and an index
        /// buffer. With no measurements, or with BoretrackNumber -1, the buffers are set to null
        /// and the sphere list is emptied.
        /// </summary>
        public void calculateBoretrackShape()
        {
            try
            {
                if (boretrackMeasure.Count == 0 || BoretrackNumber == -1)
                {
                    VertexBufferBoretrack = null;
                    IndexIndexBufferBoretrack = null;
                    boretrackSpheres = new List<Sphere>();
                    return;
                }

                boretrackSpheres = new List<Sphere>();

                for (int a = 0; a < boretrackMeasure.Count; a++)
                {
                    // Position is added because the measurements are relative to the collar. The
                    // sphere radius is a quarter of the zoomed diameter: diameter 0.1 at zoom 10
                    // gives 0.25.
                    boretrackSpheres.Add(new Sphere(boretrackMeasure[a] + Position, diameter * Main.GetInstance(null).getConfiguration().ZoomBoreholeDiameter / 4, Main.GetInstance(null).getXNA(), Color.Red));
                }

                List<Vector3> allPoints = new List<Vector3>();
                List<Vector3> normals = new List<Vector3>();

                List<int> index = new List<int>();


                // n measured points give n-1 segments. Each tube segment's radius is half the
                // zoomed diameter minus 0.05, so diameter 0.1 at zoom 10 gives 0.45.
                for (int a = 0; a < boretrackMeasure.Count - 1; a++)
                {
                    List<Vector3> cylinderAux = Cylinder.getPointsBoretrack(diameter * Main.GetInstance(null).getConfiguration().ZoomBoreholeDiameter / 2 - 0.05f, boretrackMeasure[a], boretrackMeasure[a + 1]);

                    Vector3 center = Mathes.getCenterOfPoints(cylinderAux);

                    // Each normal points from a vertex toward its segment's center, so the normals
                    // face inward.
                    normals.AddRange(cylinderAux.Select(x => center - x).ToList());

                    // The segment's template indices are shifted by the vertex count before this
                    // segment's points are added, so this must run before the AddRange below.
                    // Example: if the first segment has k points, the second segment's index 0
                    // becomes k.
                    index.AddRange(Cylinder.getIndexBoretrack().Select(x => x + allPoints.Count).ToList());

                    allPoints.AddRange(cylinderAux);
                }

                List<VertexPositionColorNormal> r = new List<VertexPositionColorNormal>();
                for (int a = 0; a < allPoints.Count; a++)
                {
                    r.Add(new VertexPositionColorNormal()
                    {
                        Color = Color.Red,
                        Normal = normals[a],
                        Position = allPoints[a] + Position
                    });
                }

                // Vertices get world positions here (Position was added above), and the buffers
                // are created on the XNA control's device.
                VertexBufferBoretrack = new VertexBuffer(Main.GetInstance(null).getXNA().getDevice(), VertexPositionColorNormal.VertexDeclaration, r.Count, BufferUsage.WriteOnly);

                VertexBufferBoretrack.SetData(
                r.Select(x => new VertexPositionColorNormal()
                {
                    Color = x.Color,
                    Normal = x.Normal,
                    Position = x.Position
                }).ToArray());

                // typeof(int) makes 32-bit indices.
                IndexIndexBufferBoretrack = new IndexBuffer(Main.GetInstance(null).getXNA().getDevice(), typeof(int), index.Count, BufferUsage.WriteOnly);
                IndexIndexBufferBoretrack.SetData(index.ToArray());

            }
            catch
            {
            }
        }


        public void clearBoretrack()
        {
            boretrackMeasure = new List<Vector3>();
            boretrackNumber = -1;
            boretrackSpheres = new List<Sphere>();
            VertexBufferBoretrack = null;
            IndexIndexBufferBoretrack = null;

            calculateBoretrackShape();
            calculateCriticalBurden();
        }



        /// <summary>
        ///     Get  holes visibles in fixed panel 3d and put in MainClass class.
        /// </summary>
        public static void verifyVisibleHoles(Main Main)
        {
            // A hole counts as visible when its collar projects in front of the camera (Z < 1) and
            // inside the control's width and height; only the collar is tested. With no holes,
            // VisibleHoles keeps its previous value.
            if (Main.getTerrain().BoreholesList.Count > 0)
            {
                var a = Main.getTerrain().BoreholesList.Select(x => new
                {
                    x,
                    transformed = Main.getXNA().getProjectedPointFromRealToScreen(x.Position)
                }).Where(x => x.transformed.Z < 1 && x.transformed.X >= 0 && x.transformed.X <= Main.getXNA().Width && x.transformed.Y >= 0 && x.transformed.Y <= Main.getXNA().Height).ToList();

                Main.VisibleHoles = a.Select(x => x.x).ToList();
            }
        }



        /// <summary>
        ///     Recreate the boreholes number.
        /// </summary>
        public static void auditBoreholesNumber(Main Main)
        {
            // The list is replaced by a copy sorted by number. The loop then increments every
            // later hole whose number equals an earlier one. Example: 1,1,2 becomes 1,2,2 in the
            // first pass, then 1,2,3.
            Main.getTerrain().BoreholesList = Main.getTerrain().BoreholesList.OrderBy(x => x.number).ToList();

            for (int a = 0; a < Main.getTerrain().BoreholesList.Count - 1; a++)
            {
                for (int b = (a + 1); b < Main.getTerrain().BoreholesList.Count; b++)
                {
                    if (Main.getTerrain().BoreholesList[b].number == Main.getTerrain().BoreholesList[a].number)
                    {
                        Main.getTerrain().BoreholesList[b].number++;
                    }
                }
            }
        }


        /// <summary>
        /// The tabIndex values of tryEditHole: the BoreholeInfo tab to open on (general,
        /// charge, timing).
        /// </summary>
        public static class boreholeEditType
        {
            public const int general = 0;
            public const int charge = 1;
            public const int timer = 2;
        }

        /// <summary>
        ///     Inicialize Borehole Info dialogs.
        /// </summary>
        /// <param name="e">Mouse Position.</param>
        /// <param name="tabIndex">Table Index.</param>
        public static void tryEditHole(Main Main, System.Drawing.Point e, int tabIndex)
        {
            // Opens BoreholeInfo on the given tab for the first hole whose verifyIntersection
            // matches the mouse point. Any BoreholeInfo form already open is closed first, so one
            // stays open.
            for (int a = 0; a < Main.getTerrain().BoreholesList.Count; a++)
            {
                if (Main.getTerrain().BoreholesList[a].verifyIntersection(e))
                {
                    bool openForm = false;
                    for (int aa = 0; aa < Application.OpenForms.Count; aa++)
                    {
                        if (Application.OpenForms[aa].Name == "BoreholeInfo")
                        {
                            Application.OpenForms[aa].Close();
                            break;
                        }
                    }

                    if (openForm)
                    {
                        break;
                    }

                    BoreholeInfo informationHole = new BoreholeInfo(Main, new List<Borehole>() { Main.getTerrain().BoreholesList[a] })
                    {
                        // This Name is what the worker completed handlers search
                        // Application.OpenForms for.
                        Name = "BoreholeInfo"
                    };
                    informationHole.setTabpage(tabIndex);
                    informationHole.Show();

                    break;
                }
            }
        }

        /// <summary>
        /// Tests only the holes that the mouse box division returns for the current 3D mouse
        /// position, instead of every hole. It returns true when a hole was hit and its dialog
        /// opened, and false otherwise.
        /// </summary>
        public static bool tryEditHole(Main Main, System.Drawing.Point e, int tabIndex, bool unsedVariable)
        {
            List<Borehole> boreholes = Main.getXNA().MouseEvents.MouseBoxDivision.GetHoles(Main.getXNA().MouseEvents.MouseActualPositionV3);

            for (int a = 0; a < boreholes.Count; a++)
            {
                if (boreholes[a].verifyIntersection(e))
                {
                    bool openForm = false;
                    for (int aa = 0; aa < Application.OpenForms.Count; aa++)
                    {
                        if (Application.OpenForms[aa].Name == "BoreholeInfo")
                        {
                            Application.OpenForms[aa].Close();
                            break;
                        }
                    }

                    if (!openForm)
                    {
                        BoreholeInfo informationHole = new BoreholeInfo(Main, new List<Borehole>() { boreholes[a] })
                        {
                            Name = "BoreholeInfo"
                        };
                        informationHole.setTabpage(tabIndex);
                        informationHole.Show();
                    }

                    return true;
                }
            }

            return false;
        }




        /// <summary>
        /// Rotates each hole in Main.BoreholesToRotate by degrees about the center of their
        /// collars. The center is computed once, before any hole moves, so all holes turn about the
        /// same point.
        /// </summary>
        public static void tryRotateAllBoreholes(Main Main, float degrees, BackgroundWorker BG)
        {
            if (Main.BoreholesToRotate.Count == 0)
            {
                return;
            }
            Vector3 center = new Vector3();

            center = Mathes.getCenterOfPoints(Main.BoreholesToRotate.Select(x => x.borehole.Position).ToList());

            if (Main.BoreholesToRotate.Count == 0)
            {
                return;
            }

            for (int d = 0; d < Main.BoreholesToRotate.Count; d++)
            {
                // BG must have WorkerReportsProgress set, or ReportProgress throws
                // InvalidOperationException. Example: 4 holes report 0, 25, 50 and 75; 100 is not
                // reported here.
                BG.ReportProgress((int)((100.0 * d) / Main.BoreholesToRotate.Count));
                Main.BoreholesToRotate[d].borehole.rotateBorehole(center, degrees);
            }
        }




        /// <summary>
        /// Both static workers are created together on the first call, and their handlers are
        /// attached only then.
        /// </summary>
        public static void calculateShowInformation()
        {
            if (backGroundStaticCalculateRectangleAux == null)
            {
                backGroundStaticCalculateRectangleAux = new BackgroundWorker();
                backGroundStaticCalculateRectangle = new BackgroundWorker();

                backGroundStaticCalculateRectangleAux.RunWorkerCompleted += BackGroundStaticCalculateRectangleAux_RunWorkerCompleted;
                backGroundStaticCalculateRectangleAux.DoWork += BackGroundStaticCalculateRectangleAux_DoWork;

                backGroundStaticCalculateRectangle.RunWorkerCompleted += BackGroundStaticCalculateRectangle_RunWorkerCompleted;
                backGroundStaticCalculateRectangle.DoWork += BackGroundStaticCalculateRectangle_DoWork;
            }

            // Main.GetInstance(null) is checked for null. In aggressive performance mode the main
            // rectangle worker runs; a request while it is busy only sets
            // pendingAggressiveCalculateShowInformation.
            if (Main.GetInstance(null) != null && Main.GetInstance(null).IsAggressivePerformanceEnabled)
            {
                if (backGroundStaticCalculateRectangle.IsBusy)
                {
                    pendingAggressiveCalculateShowInformation = true;
                    return;
                }

                pendingAggressiveCalculateShowInformation = false;
                backGroundStaticCalculateRectangle.RunWorkerAsync();
                return;
            }

            // Outside aggressive mode, the auxiliary worker starts only when it is idle, and a
            // request made while it is busy is dropped.
            if (!backGroundStaticCalculateRectangleAux.IsBusy)
            {
                backGroundStaticCalculateRectangleAux.RunWorkerAsync();
            }
        }
    }
}
