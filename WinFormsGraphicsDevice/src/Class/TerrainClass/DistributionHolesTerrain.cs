/*
 * Colours every vertex of the terrain triangulation by how close it lies to the nearest non-ghost
 * borehole axis. calculate snapshots the holes and starts a lazily created BackgroundWorker, whose
 * DoWork builds one colour per vertex and reports progress to the main progress bar. The
 * completion handler resets the bar and pushes the colours to the triangulation buffers. It does
 * this only if the run was not cancelled and the colour count still matches the vertex count.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WinFormsGraphicsDevice.Class.TerrainClass
{
    public class DistributionHolesTerrain
    {
        private Main Main;
        public System.ComponentModel.BackgroundWorker BackgroundWorker;
        /// <summary>
        /// Set by DoWork when it sees a cancellation request, so the completion handler discards
        /// the partial colour list.
        /// </summary>
        private bool cancelate = false;
        private List<Elements_Class.Borehole.Borehole> allHoles = new List<Elements_Class.Borehole.Borehole>();
        private List<Color> allColors = new List<Color>();

        public DistributionHolesTerrain(Main Main)
        {
            this.Main = Main;
        }

        public void calculate()
        {
            try
            {
                // Ghost holes are left out, so they never count as the closest hole.
                allHoles = Main.getTerrain().BoreholesList.Where(x => x.Type != Elements_Class.Borehole.Borehole.typeOfBorehole.Ghost).ToList();

                // With no holes the worker is not started; this also keeps First() in DoWork from
                // running on an empty sequence.
                if (allHoles.Count == 0)
                    return;

                // Created once, so later calls reuse it without attaching the handlers a second
                // time.
                if (BackgroundWorker == null)
                {
                    BackgroundWorker = new System.ComponentModel.BackgroundWorker();
                    BackgroundWorker.WorkerReportsProgress = true;
                    BackgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
                    BackgroundWorker.WorkerSupportsCancellation = true;

                    BackgroundWorker.DoWork += BackgroundWorker_DoWork;
                    BackgroundWorker.ProgressChanged += BackgroundWorker_ProgressChanged;
                }

                Main.getProgressBarItem().Value = 0;
                cancelate = false;

                // RunWorkerAsync throws if a previous run is still busy; the catch below swallows
                // that, so the call does nothing in that case.
                BackgroundWorker.RunWorkerAsync();


            }
            catch { }

        }

        private void BackgroundWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            Main.getProgressBarItem().Value = e.ProgressPercentage;
        }

        private void BackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                allColors = new List<Color>();

                List<Microsoft.Xna.Framework.Vector3> allPoints = (Main.getTriangulation().getVertexs().Select(x=>x.getPosition()).ToList());

                for (int i = 0; i < allPoints.Count; i++)
                {
                    if (BackgroundWorker.CancellationPending)
                    {
                        cancelate = true;
                        return;
                    }

                    // Example: vertex 50 of 200 reports (int)(100*50/200) = 25.
                    BackgroundWorker.ReportProgress((int)(100 * (double)i / allPoints.Count));

                    // Distance is measured to the segment from the hole's position after stemming
                    // to its toe, and the hole with the smallest distance wins.
                    var closestHole = allHoles.Select(x => new { x = x, distance = getDist(x.getPositionAfterStemming() , x.getToeRealPosition(), allPoints[i]) }).OrderBy(x => x.distance).First();

                    // Example: IdealBurden 3 and BurdenTolerance 10 give a band of 2.7 to 3.3;
                    // closer than 2.7 is red, farther than 3.3 is blue, otherwise green.
                    if ((decimal)closestHole.distance < (closestHole.x.IdealBurden * (1 - closestHole.x.BurdenTolerance/100)))
                        allColors.Add(Color.Red);
                    else if ((decimal)closestHole.distance > (closestHole.x.IdealBurden * (1 + closestHole.x.BurdenTolerance / 100)))
                        allColors.Add(Color.Blue);
                    else
                        allColors.Add(Color.Green);
                }
            }
            catch { }
        }

        /// <summary>
        /// Projects p onto the infinite line through l1 and l2. If the projection lies on the
        /// segment, it returns the perpendicular distance; otherwise it returns the distance to the
        /// nearer endpoint. The 0.001 slack absorbs float error in the on-segment test.
        /// </summary>
        public float getDist(Microsoft.Xna.Framework.Vector3 l1, Microsoft.Xna.Framework.Vector3 l2, Microsoft.Xna.Framework.Vector3 p)
        {
            var projectionPoint = Class.MathematicalAndLogicalClass.Mathes.projectionPointInLine(p, l1, l2);

            if (Microsoft.Xna.Framework.Vector3.Distance(projectionPoint, l1) + Microsoft.Xna.Framework.Vector3.Distance(projectionPoint, l2) <= Microsoft.Xna.Framework.Vector3.Distance(l1, l2) + 0.001f)
                return (p - projectionPoint).Length();
            else
                return (float)Math.Min(Microsoft.Xna.Framework.Vector3.Distance(p, l1), Microsoft.Xna.Framework.Vector3.Distance(p, l2));
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            Main.getProgressBarItem().Value = 0;

            // An exception inside DoWork leaves the list short, so this count check also skips the
            // update then.
            if (!cancelate && allColors.Count == Main.getTriangulation().getVertexs().Count)
                Main.getTriangulation().copyToBuffersToChangeColorHoleNear(allColors);
        }
    }
}
