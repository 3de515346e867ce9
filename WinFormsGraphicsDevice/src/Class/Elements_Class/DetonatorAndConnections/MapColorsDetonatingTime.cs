/*
 * Builds a colored surface over the blast holes that shows, for each hole, the firing-time
 * difference per unit of horizontal distance to its nearest earlier-firing hole, and reports an
 * interpolated value under the cursor. A calculation worker triangulates the hole positions,
 * derives a velocity for each hole, stores it on the hole and maps it to a vertex color. Its
 * completion handler computes normals, uploads the vertex and index buffers and reruns the
 * calculation when repeat is set. A second worker, started from updatePosition, reads the last
 * cursor position, the convex hull and the stored per-hole velocities. Its completion handler
 * writes the resulting text into the info label, and a value appears only once a vertex buffer
 * exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using WinFormsGraphicsDevice.Class.Triangulation;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Elements_Class.Terrain;
using XNAControl;

namespace WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections
{
	/// <summary>
	/// Holds both the GPU buffers for the colored surface and the per-hole data the hover lookup
	/// reads, so the two workers share state through these fields.
	/// </summary>
	public class MapColorsDetonatingTime
    {
        Main Main;
        /// <summary>
        /// Null until a calculation finishes with at least one vertex. The hover worker treats null
        /// as "no map yet" and answers with the plain info text.
        /// </summary>
        public VertexBuffer vertexBuffer;
        /// <summary>
        /// Same positions and normals as vertexBuffer, but every vertex color is black.
        /// </summary>
        public VertexBuffer vertexBufferTriangles;
        public IndexBuffer indexBuffer = null;
        BackgroundWorker BackgroundWorker;
        BackgroundWorker BackgroundWorkerCalculate;
        /// <summary>
        /// Last position passed to updatePosition. The hover worker reads it when it runs, so it
        /// always sees the most recent value, even if earlier updates were skipped while it was
        /// busy.
        /// </summary>
        Vector3 positionActual;
        /// <summary>
        /// Boreholes the surface is built from. The calculation writes VelocityRelief on each one,
        /// and the hover lookup reads it back.
        /// </summary>
        List<Borehole> allHoles = new List<Borehole>();
        List<double> velocity = new List<double>();
        List<Vector3> points = new List<Vector3>();
        /// <summary>
        /// Colored vertices produced on the calculation worker's thread and turned into buffers in
        /// the completion handler; an empty list means nothing is drawn.
        /// </summary>
        List<VertexPositionColorNormal> VertexPositionColorNormal = new List<VertexPositionColorNormal>();
        /// <summary>
        /// Its indices become IndexFinal and the index buffer, so it must match the vertex list
        /// when the completion handler runs.
        /// </summary>
        MyTriangulationStructure.ListVector3AndIndex triangulation;
        List<int> indexFinal = new List<int>();
        /// <summary>
        /// Convex outline of the hole positions; the hover lookup answers only for points inside
        /// it.
        /// </summary>
        public List<Vector3> Hull = new List<Vector3>();
        /// <summary>
        /// Request to run the calculation again once the current run completes; see the completion
        /// handler.
        /// </summary>
        public bool repeat;

        public MapColorsDetonatingTime(Main Main)
        {
            this.Main = Main;
        }

        public List<Vector3> Points
        {
            get { return points; }
            set { points = value; }
        }

        public List<int> IndexFinal
        {
            get { return indexFinal; }
            set { indexFinal = value; }
        }

        public List<double> Velocity
        {
            get { return velocity; }
            set { velocity = value; }
        }

        public void Calculate()
        {
        }

        private void BackgroundWorkerCalculate_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorkerCalculate.ReportProgress(0);
                VertexPositionColorNormal = new List<VertexPositionColorNormal>();
                // Triangulates the hole positions. The loop below pairs vertex p with allHoles[p],
                // so this relies on the vertex order following the hole order.
                triangulation = TriangulationOperations.getTriangulation(allHoles.Select(x => x.Position).ToList());
                // A count mismatch means the triangulation dropped or merged positions, so the
                // index pairing would be wrong. The run stops with an empty vertex list, and the
                // completion handler then clears the buffers.
                if (triangulation.originalVertices.Count != triangulation.vertices.Count) return;

                Hull = ConvexHull.getPoly(allHoles.Select(x => x.Position).ToList());

                Velocity = new List<double>();
                Points = new List<Vector3>();
                for (int p = 0; p < triangulation.vertices.Count; p++)
                {
                    Borehole t = allHoles[p];

                    // A hole with no strictly earlier hole gets velocity 0; holes firing at the
                    // same time are not counted as earlier.
                    if (!allHoles.Any(x => x != t && x.DetonatingTime < t.DetonatingTime))
                    {
                        Velocity.Add(0);
                    }
                    else
                    {

                        // Distance is measured in the horizontal plane only (Z set to 0), so
                        // elevation differences do not affect the velocity.
                        var candidatesHoles = allHoles.Where(x => x != t && x.DetonatingTime < t.DetonatingTime).Select(x => new
                        {
                            x,
                            distance = Vector3.Distance(new Vector3(x.Position.X, x.Position.Y, 0), new Vector3(t.Position.X, t.Position.Y, 0))
                        }).OrderBy(x => x.distance);
                        // Among candidates within 0.001 of the nearest distance, the
                        // earliest-firing one is chosen, which makes the result independent of
                        // list order when distances tie.
                        var l = candidatesHoles.Where(x => Math.Abs(x.distance - candidatesHoles.First().distance) < 0.001f).OrderBy(x => x.x.DetonatingTime).First();

                        // Example: hole fires at 50, nearest earlier hole at horizontal distance 4
                        // fires at 30, giving |30 - 50| / 4 = 5.
                        Velocity.Add(Math.Abs(l.x.DetonatingTime - t.DetonatingTime) / l.distance);

                    }
                    Points.Add(t.Position);
                    // Stored on the hole so the hover worker can interpolate without recomputing.
                    allHoles[p].VelocityRelief = Velocity.Last();
                }

                Points = Points.Distinct().ToList();
                // Fewer than three distinct positions cannot form a triangle, so the point list is
                // emptied and no surface is produced.
                if (Points.Count >= 3)
                {
                    bool w = true;
                    while (Points.Count < 1 & w == true)
                    {
                        for (int p = 0; p < triangulation.indices.Count; p += 3)
                        {
                            Points.Add(Points[triangulation.indices[p]] / 2 + Points[triangulation.indices[p + 1]] / 2);
                            Velocity.Add(Velocity[triangulation.indices[p]] / 2 + Velocity[triangulation.indices[p + 1]] / 2);

                            Points.Add(Points[triangulation.indices[p]] / 2 + Points[triangulation.indices[p + 2]] / 2);
                            Velocity.Add(Velocity[triangulation.indices[p]] / 2 + Velocity[triangulation.indices[p + 2]] / 2);

                            Points.Add(Points[triangulation.indices[p + 2]] / 2 + Points[triangulation.indices[p + 1]] / 2);
                            Velocity.Add(Velocity[triangulation.indices[p + 2]] / 2 + Velocity[triangulation.indices[p + 1]] / 2);
                        }
                        try
                        {
                            triangulation = TriangulationOperations.getTriangulation(Points);
                            if (triangulation.indices.Count == 0)
                            {
                                w = false;
                                Points = new List<Vector3>();
                            }
                        }
                        catch
                        {
                            w = false;
                            Points = new List<Vector3>();
                        }
                    }
                }
                else
                {
                    Points = new List<Vector3>();
                }
                // Color mapping follows; progress jumps to 90 because triangulation and velocity
                // are done.
                BackgroundWorkerCalculate.ReportProgress(90);
                for (int p = 0; p < Points.Count; p++)
                {
                    Color c = new Color();
                    // Stays black for any velocity not caught by a band below, which includes
                    // every value of 75 or more.
                    c = Color.Black;

                    // Each band blends linearly between two fixed colors. Example: velocity 12
                    // falls in the 10–15 band, vev = (12 - 10) / 5 = 0.4, and red goes from 125
                    // toward 13, giving 125 - 112 * 0.4 ≈ 80.
                    if (Velocity[p] < 2.5)
                    {
                        float vev = (float)Velocity[p] / 2.5f;
                        c = Color.Lerp(new Color(255, 0, 0), new Color(255, 0, 90), vev);
                    }
                    if (Velocity[p] < 5 & Velocity[p] >= 2.5)
                    {
                        float vev = ((float)Velocity[p] - 2.5f) / 2.5f;
                        c = Color.Lerp(new Color(255, 0, 90), new Color(255, 0, 180), vev);
                    }
                    if (Velocity[p] < 7.5 & Velocity[p] >= 5)
                    {
                        float vev = ((float)Velocity[p] - 5) / 2.5f;
                        c = Color.Lerp(new Color(255, 0, 180), new Color(245, 0, 255), vev);
                    }
                    if (Velocity[p] < 10 & Velocity[p] >= 7.5)
                    {
                        float vev = ((float)Velocity[p] - 7.5f) / 2.5f;
                        c = Color.Lerp(new Color(245, 0, 255), new Color(125, 0, 255), vev);
                    }
                    if (Velocity[p] < 15 & Velocity[p] >= 10)
                    {
                        float vev = ((float)Velocity[p] - 10) / 5;
                        c = Color.Lerp(new Color(125, 0, 255), new Color(13, 0, 255), vev);
                    }
                    if (Velocity[p] < 20 & Velocity[p] >= 15)
                    {
                        float vev = ((float)Velocity[p] - 15) / 5;
                        c = Color.Lerp(new Color(13, 0, 255), new Color(0, 96, 255), vev);
                    }
                    if (Velocity[p] < 25 & Velocity[p] >= 20)
                    {
                        float vev = ((float)Velocity[p] - 20) / 5;
                        c = Color.Lerp(new Color(0, 96, 255), new Color(0, 186, 255), vev);
                    }
                    if (Velocity[p] < 30 & Velocity[p] >= 25)
                    {
                        float vev = ((float)Velocity[p] - 25) / 5;
                        c = Color.Lerp(new Color(0, 186, 255), new Color(0, 255, 186), vev);
                    }
                    if (Velocity[p] < 35 & Velocity[p] >= 30)
                    {
                        float vev = ((float)Velocity[p] - 30) / 5;
                        c = Color.Lerp(new Color(0, 255, 186), new Color(0, 255, 84), vev);
                    }
                    if (Velocity[p] < 40 & Velocity[p] >= 35)
                    {
                        float vev = ((float)Velocity[p] - 35) / 5;
                        c = Color.Lerp(new Color(0, 255, 84), new Color(36, 255, 0), vev);
                    }
                    if (Velocity[p] < 45 & Velocity[p] >= 40)
                    {
                        float vev = ((float)Velocity[p] - 40) / 5;
                        c = Color.Lerp(new Color(36, 255, 0), new Color(138, 255, 0), vev);
                    }
                    if (Velocity[p] < 50 & Velocity[p] >= 45)
                    {
                        float vev = ((float)Velocity[p] - 45) / 5;
                        c = Color.Lerp(new Color(138, 255, 0), new Color(228, 255, 0), vev);
                    }
                    if (Velocity[p] < 60 & Velocity[p] >= 50)
                    {
                        float vev = ((float)Velocity[p] - 50) / 25;
                        c = Color.Lerp(new Color(228, 255, 0), new Color(255, 156, 0), vev);
                    }
                    if (Velocity[p] < 75 & Velocity[p] >= 60)
                    {
                        float vev = ((float)Velocity[p] - 60) / 15;
                        c = Color.Lerp(new Color(255, 156, 0), Color.Black, vev);
                    }

                    // Normal is a placeholder pointing up; the completion handler replaces it with
                    // computed normals.
                    VertexPositionColorNormal.Add(new VertexPositionColorNormal { Position = Points[p], Color = c, Normal = Vector3.UnitZ });
                }
            }
            catch
            {
            }
        }

        private void BackgroundWorkerCalculate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Normals are computed here, from the final triangle indices, only when there is
                // something to draw.
                if (VertexPositionColorNormal.Count > 0)
                {
                    VertexPositionColorNormal = TriangulationOperations.CalculateNormalsWithoutTouchTerrain(VertexPositionColorNormal, triangulation.indices, Main);
                    IndexFinal = triangulation.indices;
                }

                // Buffers are cleared first, so a run that produced no vertices leaves no stale
                // surface and makes the hover lookup return the plain info text.
                vertexBuffer = null;
                indexBuffer = null;
                if (VertexPositionColorNormal.Count > 0)
                {
                    vertexBuffer = new VertexBuffer(Main.getXNA().getDevice(), XNAControl.VertexPositionColorNormal.VertexDeclaration, VertexPositionColorNormal.Count, BufferUsage.WriteOnly);
                    vertexBuffer.SetData(VertexPositionColorNormal.Select(x => new VertexPositionColorNormal { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());

                    vertexBufferTriangles = new VertexBuffer(Main.getXNA().getDevice(), XNAControl.VertexPositionColorNormal.VertexDeclaration, VertexPositionColorNormal.Count, BufferUsage.WriteOnly);
                    vertexBufferTriangles.SetData(VertexPositionColorNormal.Select(x => new VertexPositionColorNormal { Color = Color.Black, Normal = x.Normal, Position = x.Position }).ToArray());

                    // Indices are 32-bit ints, one per entry in IndexFinal.
                    indexBuffer = new IndexBuffer(Main.getXNA().getDevice(), typeof(int), IndexFinal.Count, BufferUsage.WriteOnly);
                    indexBuffer.SetData(IndexFinal.Select(x => x).ToList().ToArray());

                    // A pending repeat is consumed here and starts a new run. If the worker is
                    // still busy, the flag is set again so a later completion retries.
                    if (repeat)
                    {
                        repeat = false;
                        if (BackgroundWorkerCalculate.IsBusy)
                        {
                            repeat = true;
                        }
                        else
                        {
                            BackgroundWorkerCalculate.RunWorkerAsync();
                        }
                    }


                    // Isolines are prepared only after a surface has been built.
                    this.Main.IsolineGenericToTerrain.prepareIsolinesRelief(Main);
                }

            }
            catch
            {
            }
            // Runs after both success and failure, so the progress bar always returns to zero.
            this.Main.getProgressBarItem().Value = 0;
        }

        private void BackgroundWorkerCalculate_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // Clamped so a percentage above 100 never reaches the progress bar.
                this.Main.getProgressBarItem().Value = e.ProgressPercentage > 100 ? 100 : e.ProgressPercentage;
            }
            catch
            {
            }
        }

        /// <summary>
        /// The copy shares the same list and buffer references rather than duplicating them, so
        /// changes through one object's lists show in the other. The workers and the triangulation
        /// are not carried over.
        /// </summary>
        public MapColorsDetonatingTime getCopy()
        {
            return new MapColorsDetonatingTime(Main)
            {
                indexBuffer = indexBuffer,
                vertexBuffer = vertexBuffer,
                allHoles = allHoles,
                Hull = Hull,
                IndexFinal = IndexFinal,
                Main = Main,
                Points = Points,
                positionActual = positionActual,
                repeat = repeat,
                Velocity = Velocity,
                vertexBufferTriangles = vertexBufferTriangles,
                VertexPositionColorNormal = VertexPositionColorNormal
            };
        }

        public void updatePosition(Vector3 v)
        {
            positionActual = v;
            // With velocity display turned off, only the position is recorded and no lookup runs.
            if (Main.getConfiguration().ShowVelocity == false)
            {
                return;
            }



            // The hover worker is created on first use and reused afterwards.
            if (BackgroundWorker == null)
            {
                BackgroundWorker = new BackgroundWorker();
                BackgroundWorker.DoWork += new DoWorkEventHandler(BackgroundWorker_DoWork);
                BackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker_RunWorkerCompleted);
            }
            // Updates that arrive while a lookup runs start no new one. The running lookup has
            // already read its position, so the label may lag until the next update.
            if (!BackgroundWorker.IsBusy)
                BackgroundWorker.RunWorkerAsync();
        }



        void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Needs a built surface and at least three holes, because the interpolation below
                // indexes the three nearest candidates.
                if (vertexBuffer != null)
                    if (allHoles.Count > 2)
                    {
                        if (Mathes.VerifyIfPointIsInsidePolygon(Hull, positionActual))
                        {
                            double velocity = 0;

                            // Nearest three holes are chosen by horizontal distance, but the
                            // weights below use full 3D distance to the cursor position.
                            var candidates = allHoles.Select(x => new
                            {
                                x,
                                distance = Vector3.Distance(new Vector3(x.Position.X, x.Position.Y, 0),
                                                            new Vector3(positionActual.X, positionActual.Y, 0))
                            }).OrderBy(x => x.distance).Take(3).Select(x => x.x).ToList();


                            var dist0 = Vector3.Distance(positionActual, candidates[0].Position);
                            var dist1 = Vector3.Distance(positionActual, candidates[1].Position);
                            var dist2 = Vector3.Distance(positionActual, candidates[2].Position);
                            // A cursor within 0.001 of a hole takes that hole's value directly,
                            // which avoids dividing by a near-zero distance.
                            if (dist0 < 0.001)
                                velocity = candidates[0].VelocityRelief;
                            else if (dist1 < 0.001)
                                velocity = candidates[1].VelocityRelief;
                            else if (dist2 < 0.001)
                                velocity = candidates[2].VelocityRelief;
                            else
                            {
                                // Inverse-distance weighting of the three values. Example:
                                // distances 1, 2, 4 with velocities 10, 20, 40 give (10 + 10 + 10)
                                // / (1 + 0.5 + 0.25) = 30 / 1.75 ≈ 17.1.
                                velocity = ((candidates[0].VelocityRelief / dist0) + (candidates[1].VelocityRelief / dist1) + (candidates[2].VelocityRelief / dist2)) / ((1.0f / dist0) + (1.0f / dist1) + (1.0f / dist2));
                            }
                            // The metric setting selects the label text and whether the value is
                            // multiplied by the fixed factor before formatting.
                            if (Main.getConfiguration().IsMetric)
                                e.Result = "Relief (ms/m): " + String.Format("{0:0.0}", velocity);
                            else
                                e.Result = "Relief (ft/m): " + String.Format("{0:0.0}", velocity * 0.30479999);
                        }
                        else
                        {
                            // Outside the hull, the label shows the plain info text rather than an
                            // extrapolated value.
                            e.Result = "Info:";
                        }
                    }
                    else
                    {
                        e.Result = "Info:";
                    }
                else
                {
                    e.Result = "Info:";
                }
            }
            catch
            {
            }
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the window's thread, so the label is only written here.
            if (e.Error == null && e.Result != null)
                Main.getLabelInfo().Text = (string)e.Result;
        }


    }
}
