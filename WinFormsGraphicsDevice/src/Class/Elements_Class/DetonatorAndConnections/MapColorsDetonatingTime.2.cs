/*
 * Computes, for each borehole, a relief value: the absolute detonating-time gap to its nearest
 * earlier-firing hole, divided by the horizontal distance between them. Each hole's value is
 * written back to that hole and turned into a colour on a graded scale. A calculation worker
 * triangulates the hole positions and fills a coloured vertex list. Its completion handler then
 * builds the vertex and index buffers on the window's thread and can rerun the calculation if one
 * was requested meanwhile. A second worker is driven by pointer moves: it interpolates the stored
 * per-hole values at the pointer and writes the result to the info label. That worker does nothing
 * until the buffers exist and the convex hull of the holes has been set.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;
using static WinFormsGraphicsDevice.XNAControl;
using System;
using System.ComponentModel;
using System.Linq;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Triangulation;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using DevComponents.DotNetBar;

using MyTriangulationStructure = WinFormsGraphicsDevice.Class.Triangulation.MyTriangulationStructure;
namespace WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections
{
    public class MapColorsDetonatingTime
    {
        Main Main;


        #region Propriedades


        /// <summary>
        /// Holes being mapped; each one's Position and DetonatingTime are read, and its
        /// VelocityRelief is written by the calculation and read back by the pointer interpolation.
        /// </summary>
        private List<Borehole.Borehole> allHoles = new List<Borehole.Borehole>();
        public VertexBuffer vertexBuffer;
        public VertexBuffer vertexBufferTriangles;
        public IndexBuffer indexBuffer;

        /// <summary>
        /// Parallel to points: entry k is the relief value for the position at index k.
        /// </summary>
        private List<double> velocity = new List<double>();

        private List<Vector3> points = new List<Vector3>();

        private BackgroundWorker BackgroundWorker;
        private BackgroundWorker BackgroundWorkerCalculate;
        private Vector3 positionActual;
        /// <summary>
        /// Coloured vertices built by the calculation worker; its completion handler replaces this
        /// list with a copy that has normals computed from the triangulation indices.
        /// </summary>
        private List<VertexPositionColorNormal> VertexPositionColorNormal = new List<VertexPositionColorNormal>();
        private List<int> indexFinal = new List<int>();
        /// <summary>
        /// Convex hull of the hole positions; pointer positions outside it get no interpolated
        /// value.
        /// </summary>
        public List<Vector3> Hull = new List<Vector3>();

        /// <summary>
        /// Set when another calculation is wanted; the completion handler starts it or, if the
        /// worker is still busy, keeps the flag set.
        /// </summary>
        public bool repeat = false;

        /// <summary>
        /// Latest triangulation; its indices become the index buffer, so it must describe the same
        /// vertices as the coloured list.
        /// </summary>
        MyTriangulationStructure.ListVector3AndIndex triangulation;

        


        #endregion

        public MapColorsDetonatingTime(Main Main)
        {
            this.Main = Main;

        }

        public List<Vector3> Points { get => points; set => points = value; }
        public List<int> IndexFinal { get => indexFinal; set => indexFinal = value; }
        public List<double> Velocity { get => velocity; set => velocity = value; }

        public void Calculate()
        {

            

        }

        void BackgroundWorkerCalculate_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                

                BackgroundWorkerCalculate.ReportProgress(0);
                VertexPositionColorNormal = new List<VertexPositionColorNormal>();

                // The loop below indexes allHoles by triangulation vertex number, so both are
                // assumed to hold the same points in the same order.
                triangulation = TriangulationOperations.getTriangulation(allHoles.Select(x => x.Position).ToList());

                // If the triangulation merged or dropped input points, the counts differ and the
                // method stops with an empty vertex list, so the completion handler clears the
                // buffers.
                if (triangulation.originalVertices.Count != triangulation.vertices.Count)
                {
                    return;
                }

                Hull = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.ConvexHull.getPoly(allHoles.Select(x=>x.Position).ToList());


                Velocity = new List<double>();
                Points = new List<Vector3>(); 

                for (int j = 0; j < triangulation.vertices.Count; j++)
                {
                    Borehole.Borehole borehole = allHoles[j];

                    // A hole with no strictly earlier hole fires first, or ties for first, and
                    // gets a relief value of 0; holes with an equal time never count as earlier.
                    if (!allHoles.Any(x => x != borehole && x.DetonatingTime < borehole.DetonatingTime))
                    {
                        Velocity.Add(0);
                        Points.Add(borehole.Position);
                        allHoles[j].VelocityRelief = Velocity.Last();
                        continue;
                    }

                    // Earlier-firing holes are ranked by plan (X, Y) distance only, so depth
                    // differences are ignored.
                    var candidatesHoles = allHoles
                        .Where(x => x != borehole && x.DetonatingTime < borehole.DetonatingTime)
                        .Select(x => new { x, distance = Vector3.Distance(new Vector3(x.Position.X, x.Position.Y, 0), new Vector3(borehole.Position.X, borehole.Position.Y, 0)) })
                        .OrderBy(x => x.distance);

                    // Among holes within 0.001 of the smallest distance, the earliest-firing one
                    // is chosen.
                    var nearestHole = candidatesHoles
                        .Where(x => Math.Abs(x.distance - candidatesHoles.First().distance) < 0.001f)
                        .OrderBy(x => x.x.DetonatingTime).First();

                    // Example: a hole firing at 100 with its nearest earlier neighbour at 75, 4
                    // units away, gives |75 − 100| / 4 = 6.25.
                    Velocity.Add(Math.Abs(nearestHole.x.DetonatingTime - borehole.DetonatingTime) / nearestHole.distance);


                    Points.Add(borehole.Position);
                    allHoles[j].VelocityRelief = Velocity.Last();
                }

                // Duplicate positions are removed from Points; Velocity is not changed here.
                Points=Points.Distinct().ToList();


                // Fewer than three distinct points cannot form a triangle, so Points is emptied
                // and no vertices are produced.
                if (Points.Count >= 3)
                {

                    bool subdviD = true;

                    while (Points.Count < 1 & subdviD)
                    {
                        // Each triangle's three edge midpoints are appended, with the relief
                        // averaged from the two edge ends.
                        for (int i = 0; i < triangulation.indices.Count; i += 3)
                        {
                            Points.Add(Points[triangulation.indices[i]] / 2 + Points[triangulation.indices[i + 1]] / 2);
                            Velocity.Add(Velocity[triangulation.indices[i]] / 2 + Velocity[triangulation.indices[i + 1]] / 2);


                            Points.Add(Points[triangulation.indices[i]] / 2 + Points[triangulation.indices[i + 2]] / 2);
                            Velocity.Add(Velocity[triangulation.indices[i]] / 2 + Velocity[triangulation.indices[i + 2]] / 2);

                            Points.Add(Points[triangulation.indices[i + 2]] / 2 + Points[triangulation.indices[i + 1]] / 2);
                            Velocity.Add(Velocity[triangulation.indices[i + 2]] / 2 + Velocity[triangulation.indices[i + 1]] / 2);

                        }

                        try
                        {
                            // The points are retriangulated after subdivision; a failure or an
                            // empty result empties Points and ends the loop.
                            triangulation = TriangulationOperations.getTriangulation(Points);
                            if (triangulation.indices.Count == 0)
                            {
                                subdviD = false;
                                Points = new List<Vector3>();
                            }
                        }
                        catch
                        {
                            subdviD = false;
                            Points = new List<Vector3>();
                        }

                    }

                }
                else
                {
                    Points = new List<Vector3>();
                }

                BackgroundWorkerCalculate.ReportProgress(90);

                // Each point's colour comes from a piecewise gradient; each band interpolates
                // between its two end colours. Example: 6.25 lies in the 5 to 7.5 band, so dt =
                // (6.25 − 5) / 2.5 = 0.5, halfway between (255,0,180) and (245,0,255).
                for (int j = 0; j < Points.Count; j++)
                {

                    // The colour starts as black, so values of 75 and above, which match no band,
                    // stay black.
                    Color color = new Color();
                    color = Color.Black;

                    // The value is never negative because it is an absolute difference over a
                    // distance, so this band starts at pure red for 0.
                    if (Velocity[j] < 2.5)
                    {
                        float dt = (float)Velocity[j] / 2.5f;
                        color = Color.Lerp(new Color(255, 0, 0), new Color(255, 0, 90), dt);
                    }

                    if (Velocity[j] < 5 && Velocity[j] >= 2.5)
                    {
                        float dt = ((float)Velocity[j] - 2.5f) / 2.5f;
                        color = Color.Lerp(new Color(255, 0, 90), new Color(255, 0, 180), dt);
                    }

                    if (Velocity[j] < 7.5 && Velocity[j] >= 5)
                    {
                        float dt = ((float)Velocity[j] - 5f) / 2.5f;
                        color = Color.Lerp(new Color(255, 0, 180), new Color(245, 0, 255), dt);
                    }

                    if (Velocity[j] < 10 && Velocity[j] >= 7.5)
                    {
                        float dt = ((float)Velocity[j] - 7.5f) / 2.5f;
                        color = Color.Lerp(new Color(245, 0, 255), new Color(125, 0, 255), dt);
                    }

                    if (Velocity[j] < 15 && Velocity[j] >= 10)
                    {
                        float dt = ((float)Velocity[j] - 10f) / 5f;
                        color = Color.Lerp(new Color(125, 0, 255), new Color(13, 0, 255), dt);
                    }

                    if (Velocity[j] < 20 && Velocity[j] >= 15)
                    {
                        float dt = ((float)Velocity[j] - 15f) / 5f;
                        color = Color.Lerp(new Color(13, 0, 255), new Color(0, 96, 255), dt);
                    }

                    if (Velocity[j] < 25 && Velocity[j] >= 20)
                    {
                        float dt = ((float)Velocity[j] - 20f) / 5f;
                        color = Color.Lerp(new Color(0, 96, 255), new Color(0, 186, 255), dt);
                    }

                    if (Velocity[j] < 30 && Velocity[j] >= 25)
                    {
                        float dt = ((float)Velocity[j] - 25f) / 5f;
                        color = Color.Lerp(new Color(0, 186, 255), new Color(0, 255, 186), dt);
                    }

                    if (Velocity[j] < 35 && Velocity[j] >= 30)
                    {
                        float dt = ((float)Velocity[j] - 30f) / 5f;
                        color = Color.Lerp(new Color(0, 255, 186), new Color(0, 255, 84), dt);
                    }

                    if (Velocity[j] < 40 && Velocity[j] >= 35)
                    {
                        float dt = ((float)Velocity[j] - 35f) / 5f;
                        color = Color.Lerp(new Color(0, 255, 84), new Color(36, 255, 0), dt);
                    }

                    if (Velocity[j] < 45 && Velocity[j] >= 40)
                    {
                        float dt = ((float)Velocity[j] - 40f) / 5f;
                        color = Color.Lerp(new Color(36, 255, 0), new Color(138, 255, 0), dt);
                    }

                    if (Velocity[j] < 50 && Velocity[j] >= 45)
                    {
                        float dt = ((float)Velocity[j] - 45f) / 5f;
                        color = Color.Lerp(new Color(138, 255, 0), new Color(228, 255, 0), dt);
                    }

                    if (Velocity[j] < 60 && Velocity[j] >= 50)
                    {
                        float dt = ((float)Velocity[j] - 50f) / 10f;
                        color = Color.Lerp(new Color(228, 255, 0), new Color(255, 156, 0), dt);
                    }

                    if (Velocity[j] < 75 && Velocity[j] >= 60)
                    {
                        float dt = ((float)Velocity[j] - 60f) / 15f;
                        color = Color.Lerp(new Color(255, 156, 0), Color.Black, dt);
                    }


                    // Every vertex faces up (UnitZ) here; the completion handler recomputes the
                    // normals.
                    VertexPositionColorNormal.Add(new VertexPositionColorNormal()
                    {
                        Position = Points[j],
                        Color = color,
                        Normal = Vector3.UnitZ
                    });


                }
            }
            catch { }
        }

        void BackgroundWorkerCalculate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {


                // Normals are recomputed from the triangle indices, and those indices become the
                // index list that the buffers use.
                if (VertexPositionColorNormal.Count > 0)
                {

                    VertexPositionColorNormal = TriangulationOperations.CalculateNormalsWithoutTouchTerrain(VertexPositionColorNormal, triangulation.indices, Main);
                    IndexFinal = triangulation.indices;
                }

                // Both buffers are cleared first, so an empty result leaves nothing to draw, and
                // the pointer worker treats the map as absent.
                vertexBuffer = null;
                indexBuffer = null;

                if (VertexPositionColorNormal.Count > 0)
                {
                    vertexBuffer = new VertexBuffer(Main.getXNA().getDevice(), XNAControl.VertexPositionColorNormal.VertexDeclaration, VertexPositionColorNormal.Count, BufferUsage.WriteOnly);
                    vertexBuffer.SetData(VertexPositionColorNormal.Select(x => new VertexPositionColorNormal
                    {
                        Color = x.Color,
                        Normal = x.Normal,
                        Position = x.Position
                    }).ToArray());


                    

                    // A second buffer holds the same positions and normals with every colour
                    // black, so the same index buffer can draw the mesh in black.
                    vertexBufferTriangles = new VertexBuffer(Main.getXNA().getDevice(), XNAControl.VertexPositionColorNormal.VertexDeclaration, VertexPositionColorNormal.Count, BufferUsage.WriteOnly);
                    vertexBufferTriangles.SetData(VertexPositionColorNormal.Select(x => new VertexPositionColorNormal
                    {
                        Color = Color.Black,
                        Normal = x.Normal,
                        Position = x.Position
                    }).ToArray());

                    // 32-bit indices are used, so vertex counts above the 16-bit range can still
                    // be indexed.
                    IndexBuffer newIndexBuffer = new IndexBuffer(Main.getXNA().getDevice(), typeof(int), IndexFinal.Count, BufferUsage.WriteOnly);
                    newIndexBuffer.SetData(IndexFinal.Select(x => x).ToList().ToArray());
                    indexBuffer = newIndexBuffer;


                    // A rerun is started only after the new buffers are in place; if the worker is
                    // busy, the flag stays set for a later completion.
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
                    // Isolines are rebuilt only when new vertices were produced.
                    Main.IsolineGenericToTerrain.prepareIsolinesRelief(Main);
                }

            }
            catch { }

            // The progress bar is reset after every completion, including when an exception was
            // swallowed above.
            Main.getProgressBarItem().Value = 0;
        }

        void BackgroundWorkerCalculate_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // Reported progress is capped at 100 before it reaches the bar.
                Main.getProgressBarItem().Value = e.ProgressPercentage > 100 ? 100 : e.ProgressPercentage;
            }
            catch { }
        }
        

        /// <summary>
        /// Returns a copy that shares the same buffers and list instances with this object, so
        /// changes to a list show in both. The triangulation and the workers are not carried over.
        /// </summary>
        public MapColorsDetonatingTime getCopy()
        {
            return new MapColorsDetonatingTime(Main)
            {
                indexBuffer = this.indexBuffer,
                vertexBuffer = this.vertexBuffer,
                allHoles = this.allHoles,
                Hull = this.Hull,
                IndexFinal = this.IndexFinal,
                Main = this.Main,
                Points = this.Points,
                positionActual = this.positionActual,
                repeat = this.repeat,
                Velocity = this.Velocity,
                vertexBufferTriangles = this.vertexBufferTriangles,
                VertexPositionColorNormal = this.VertexPositionColorNormal
            };
        }


        #region Relief

        /// <summary>
        /// Always stores the position, even when no lookup starts. A pointer move that arrives
        /// while the worker is busy is not queued, but the next run reads the newest stored
        /// position.
        /// </summary>
        public void updatePosition(Vector3 v)
        {
            this.positionActual = v;

            if (!Main.getConfiguration().ShowVelocity)
                return;

            // The worker is created on first use and reused afterwards.
            if (BackgroundWorker == null)
            {
                BackgroundWorker = new BackgroundWorker();
                BackgroundWorker.DoWork += new DoWorkEventHandler(BackgroundWorker_DoWork);
                BackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker_RunWorkerCompleted);
            }

            if (!BackgroundWorker.IsBusy)
                BackgroundWorker.RunWorkerAsync();
        }

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {

            try
            {

                // An interpolated value is shown only when buffers exist, more than two holes are
                // loaded and the pointer is inside the hull; otherwise the label shows "Info:".
                if (vertexBuffer != null)
                {

                    if (allHoles.Count > 2)
                    {

                        if (Mathes.VerifyIfPointIsInsidePolygon(Hull, positionActual))
                        {

                            double velocityF = 0;

                            // The three nearest holes are chosen by plan distance, but the weights
                            // below use full 3D distance.
                            var nearestHoles = allHoles
                                .Select(x => new { x, distance = Vector3.Distance(new Vector3(x.Position.X, x.Position.Y, 0), new Vector3(positionActual.X, positionActual.Y, 0)) })
                                .OrderBy(x => x.distance).Take(3).Select(x => x.x).ToList();

                            float dBL = Vector3.Distance(positionActual, nearestHoles[0].Position);
                            float dC = Vector3.Distance(positionActual, nearestHoles[1].Position);
                            float dBR = Vector3.Distance(positionActual, nearestHoles[2].Position);

                            // A pointer within 0.001 of a hole takes that hole's value directly,
                            // which also avoids dividing by a near-zero distance.
                            if (dBL < 0.001)
                            {
                                velocityF = nearestHoles[0].VelocityRelief;
                            }
                            else
                            if (dC < 0.001)
                            {
                                velocityF = nearestHoles[1].VelocityRelief;
                            }
                            else
                             if (dBR < 0.001)
                            {
                                velocityF = nearestHoles[2].VelocityRelief;
                            }
                            else
                            {
                                // Inverse-distance weighting: values 4, 8 and 12 at distances 1, 2
                                // and 4 give (4 + 4 + 3) / (1 + 0.5 + 0.25) = 6.29, shown as 6.3.
                                velocityF = ((nearestHoles[0].VelocityRelief / dBL + nearestHoles[1].VelocityRelief / dC + nearestHoles[2].VelocityRelief  / dBR) / (1 / dBL + 1 / dC + 1 / dBR));
                            }


                            // The text is shown with one decimal place; when the configuration is
                            // not metric, the value is multiplied by 0.3048 before formatting.
                            if (Main.getConfiguration().IsMetric)
                                e.Result = "Relief (ms/m): " + string.Format("{0:0.0}", velocityF);
                            else
                                e.Result = "Relief (ft/m): " + string.Format("{0:0.0}", velocityF * 0.3048);
                        }
                        else
                        {
                            e.Result = "Info:";
                        }


                    }
                    else
                    {
                        e.Result = "Info:";
                    }






                }
                else
                {
                    e.Result = "Info:";
                }
            }
            catch { }
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the window's thread, so the label is only written here.
            if (e.Error == null && e.Result != null)
                Main.getLabelInfo().Text = (string)e.Result;
        }

        #endregion


    }
}
