/*
 * Builds a colored triangle mesh over the blast area, coloring each vertex by a time-per-distance
 * value derived from borehole detonating times, and shows that value under the cursor. Calculate
 * takes a snapshot of the eligible holes and hands it to a background worker. The worker
 * triangulates their prime positions and traces constant-time lines every 10 time units across the
 * triangles. It turns the gap between the two nearest lines at each hole into a value, refines the
 * mesh by edge midpoints, and colors each vertex from a stored band table or a built-in palette.
 * The completion handler turns the vertex list and indices into GPU buffers and refreshes the
 * terrain isolines, while CalculateWithoutThread does every step inline. updatePosition drives a
 * second worker that interpolates the value at the cursor from the three nearest holes and writes
 * it to the info label; that worker only answers once a build has filled vertexBuffer, allHoles
 * and Hull.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Charts;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Triangulation;
using WinFormsGraphicsDevice.Controles;
using static WinFormsGraphicsDevice.XNAControl;

using MyTriangulationStructure = WinFormsGraphicsDevice.Class.Triangulation.MyTriangulationStructure;
namespace WinFormsGraphicsDevice.Class.Elements_Class
{

    public class MapColorsDetonatingTimeByIsoline
    {

        /// <summary>
        /// Owner that supplies the borehole list, the configuration flags, the XNA device, the info
        /// label and the terrain isoline object.
        /// </summary>
        private Main Main;

        /// <summary>
        /// Mesh vertices with their computed colors; null when there is no mesh, which is also what
        /// the cursor lookup checks before it answers.
        /// </summary>
        public VertexBuffer vertexBuffer;

        /// <summary>
        /// Same positions and normals as vertexBuffer with every vertex black; it is rebuilt
        /// together with vertexBuffer but is never set to null when the mesh is cleared.
        /// </summary>
        public VertexBuffer vertexBufferTriangles;

        /// <summary>
        /// 32-bit indices copied from IndexFinal, three per triangle, addressing both vertex
        /// buffers.
        /// </summary>
        public IndexBuffer indexBuffer;

        /// <summary>
        /// Holes the current build works on, sorted by DetonatingTime; hole i is triangulation
        /// vertex i and also entry i of Points and Velocity.
        /// </summary>
        private List<WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole> allHoles = new List<WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole>();

        /// <summary>
        /// Worker for the cursor lookup started by updatePosition; created on first use.
        /// </summary>
        private BackgroundWorker BackgroundWorker;

        /// <summary>
        /// Worker for the mesh build; created by the first Calculate call and reused after that.
        /// </summary>
        private BackgroundWorker BackgroundWorkerCalculate;

        /// <summary>
        /// One value per mesh vertex, index-aligned with points: the time-per-distance value for
        /// each hole, then averaged values for added midpoints.
        /// </summary>
        private List<double> velocity = new List<double>();

        /// <summary>
        /// Last cursor position passed to updatePosition; the lookup worker reads this field while
        /// it runs.
        /// </summary>
        private Vector3 positionActual;

        /// <summary>
        /// Mesh vertex positions: hole prime positions first, then the edge midpoints added by
        /// refinement.
        /// </summary>
        private List<Vector3> points = new List<Vector3>();

        /// <summary>
        /// Colored vertices produced by a build, from which the GPU buffers are filled; emptied at
        /// the start of each build, so an early exit leaves it empty.
        /// </summary>
        private List<VertexPositionColorNormal> VertexPositionColorNormal = new List<VertexPositionColorNormal>();

        /// <summary>
        /// Triangle indices into the vertex list, taken from the last triangulation of Points.
        /// </summary>
        private List<int> indexFinal = new List<int>();

        /// <summary>
        /// Sampled points of each constant-time line, stored with that line's time.
        /// </summary>
        private List<auxIsolineAndTime> listAuxIsolineAndTime = new List<auxIsolineAndTime>();

        /// <summary>
        /// Convex outline of the hole prime positions; the cursor lookup only computes a value
        /// inside it.
        /// </summary>
        public List<Vector3> Hull = new List<Vector3>();

        /// <summary>
        /// Set when Calculate is called during a running build, asking for one more run once that
        /// build finishes.
        /// </summary>
        public bool repeat;

        public MapColorsDetonatingTimeByIsoline(Main Main)
        {
            this.Main = Main;
        }

        /// <summary>
        /// Setters replace the whole list, so Points and Velocity are always replaced together to
        /// keep entry i of each describing the same vertex.
        /// </summary>
        public List<Vector3> Points
        {
            get
            {
                return points;
            }

            set
            {
                points = value;
            }
        }

        /// <summary>
        /// Replacing this list does not touch indexBuffer; only a build copies it into the GPU
        /// buffer.
        /// </summary>
        public List<int> IndexFinal
        {
            get
            {
                return indexFinal;
            }

            set
            {
                indexFinal = value;
            }
        }

        public List<double> Velocity
        {
            get
            {
                return velocity;
            }

            set
            {
                velocity = value;
            }
        }

        /// <summary>
        /// Keeps non-Ghost holes with a non-negative DetonatingTime, sorted by time, and starts the
        /// build worker on them. Above 150 such holes nothing is rebuilt unless ForceReliefTool is
        /// set, and calls are not queued. Any exception is swallowed and leaves the current buffers
        /// as they are.
        /// </summary>
        public void Calculate()
        {
            try
            {
                // The filter is run here only to count; over 150 holes without ForceReliefTool the
                // method returns before touching the buffers, so the previous mesh stays in place.
                if (this.Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.Borehole.typeOfBorehole.Ghost && x.DetonatingTime >= 0).OrderBy(x => x.DetonatingTime).ToList().Count > 150 && !this.Main.getConfiguration().ForceReliefTool)
                {
                    return;
                }

                // Handlers are attached only when the worker is created, so each one fires once
                // per run.
                if (this.BackgroundWorkerCalculate == null)
                {
                    this.BackgroundWorkerCalculate = new System.ComponentModel.BackgroundWorker();
                    this.BackgroundWorkerCalculate.WorkerReportsProgress = true;
                    this.BackgroundWorkerCalculate.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerCalculate_ProgressChanged);
                    this.BackgroundWorkerCalculate.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorkerCalculate_RunWorkerCompleted);
                    this.BackgroundWorkerCalculate.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerCalculate_DoWork);
                }

                // This test covers every hole, Ghost included; when no hole has a non-negative
                // detonating time, the mesh is cleared.
                if (!this.Main.getTerrain().BoreholesList.Any(x => x.DetonatingTime >= 0))
                {
                    vertexBuffer = null;
                    indexBuffer = null;

                    return;
                }

                // Sorting by DetonatingTime fixes the hole order, which becomes the vertex order
                // of the triangulation.
                List<Borehole.Borehole> purifiedList = this.Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.Borehole.typeOfBorehole.Ghost && x.DetonatingTime >= 0).OrderBy(x => x.DetonatingTime).ToList();

                // A triangulation needs at least three points, so with fewer the mesh is cleared.
                if (purifiedList.Count < 3)
                {
                    vertexBuffer = null;

                    indexBuffer = null;

                    return;
                }

                // Only reachable when ForceReliefTool lifted the 150 limit;
                // RandomSample.getSampleFixed cuts the set down to 250 holes.
                if (purifiedList.Count > 250)
                {
                    purifiedList = RandomSample.getSampleFixed(purifiedList, 250);
                }

                this.repeat = false;

                // A request while the worker is busy is not queued. Setting repeat makes the
                // completion handler start one more run, which reads the newest list.
                if (this.BackgroundWorkerCalculate.IsBusy)
                {
                    this.repeat = true;
                }
                else
                {
                    // The worker reads this field, so it is only replaced while no run is active.
                    this.allHoles = purifiedList;

                    // DoWork runs on a pool thread, and RunWorkerCompleted is raised on the thread
                    // that made this call when that thread has a synchronization context, such as
                    // the window's thread.
                    this.BackgroundWorkerCalculate.RunWorkerAsync();
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Runs the whole build inline on the caller's thread, with no 150-hole limit and no
        /// sampling. The returns that come after the vertex list is reset leave the existing
        /// buffers unchanged, because only the end of the method rebuilds them.
        /// </summary>
        public void CalculateWithoutThread()
        {
            try
            {
                if (!this.Main.getTerrain().BoreholesList.Any(x => x.DetonatingTime >= 0))
                {
                    vertexBuffer = null;

                    indexBuffer = null;

                    return;
                }

                List<Borehole.Borehole> purifiedList = this.Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.Borehole.typeOfBorehole.Ghost && x.DetonatingTime >= 0).OrderBy(x => x.DetonatingTime).ToList();

                if (purifiedList.Count < 3)
                {
                    vertexBuffer = null;
                    indexBuffer = null;

                    return;
                }

                // From here on, the steps match BackgroundWorkerCalculate_DoWork; only the buffer
                // creation at the end is added.
                this.allHoles = purifiedList;

                // Moves each hole's PrimePosition onto its axis before it is used as a vertex; for
                // a hole with no PrimePosition, the .Value below throws and the catch ends the
                // build.
                this.updateAllHoles();

                this.VertexPositionColorNormal = new List<VertexPositionColorNormal>();

                // Triangulates the prime positions in allHoles order; the returned indices are
                // used directly as positions in allHoles, Points and Velocity.
                MyTriangulationStructure.ListVector3AndIndex aux = TriangulationOperations.getTriangulation(this.allHoles.Select(x => new Vector3(x.PrimePosition.Value.X, x.PrimePosition.Value.Y, x.PrimePosition.Value.Z)).ToList());

                // If the triangulation added or dropped vertices, its indices no longer line up
                // with allHoles, so the build stops here.
                if (aux.originalVertices.Count != aux.vertices.Count)
                {
                    return;
                }

                // Hull comes from the same prime positions and limits where the cursor lookup
                // answers.
                Hull = ConvexHull.getPoly(this.allHoles.Select(x => new Vector3(x.PrimePosition.Value.X, x.PrimePosition.Value.Y, x.PrimePosition.Value.Z)).ToList());

                Velocity = new List<double>();

                Points = new List<Vector3>();

                this.listAuxIsolineAndTime = new List<auxIsolineAndTime>();

                // Time levels start at the earliest detonating time and step by gapTime while not
                // past the latest: times from 3 to 35 give the levels 3, 13, 23 and 33.
                double minTime = this.allHoles.Min(x => x.DetonatingTime);

                double maxTime = this.allHoles.Max(x => x.DetonatingTime);

                double time = minTime;

                double gapTime = 10;

                while (time <= maxTime)
                {
                    // The level is added before its triangles are scanned, so the inner loop
                    // appends its samples to Last().
                    this.listAuxIsolineAndTime.Add(new auxIsolineAndTime() { time = time, points = new List<Vector3>() });

                    for (int i = 0; i < aux.indices.Count; i = i + 3)
                    {
                        Vector3 a = aux.vertices[aux.indices[i]];

                        Vector3 b = aux.vertices[aux.indices[i + 1]];

                        Vector3 c = aux.vertices[aux.indices[i + 2]];

                        // Vertex times are read from allHoles through the same index, which relies
                        // on the vertex-count check above.
                        double timePoint1 = this.allHoles[aux.indices[i + 0]].DetonatingTime;

                        double timePoint2 = this.allHoles[aux.indices[i + 1]].DetonatingTime;

                        double timePoint3 = this.allHoles[aux.indices[i + 2]].DetonatingTime;

                        List<Vector3> finalPoint = new List<Vector3>();

                        // The distances from the level to the two end times add up to the span
                        // only when the level lies between them, within 0.01. With times 0, 20 and
                        // 40 at a, b and c and level 10, edge ab gives 10+10-20=0, so it crosses
                        // at a+(b-a)*0.5.
                        if (Math.Abs(Math.Abs(timePoint1 - time) + Math.Abs(timePoint2 - time) - Math.Abs(timePoint1 - timePoint2)) < 0.01)
                        {
                            // Linear position of the level along the edge; when both ends and the
                            // level share one time, this is 0/0, and the resulting NaN point is
                            // dropped later.
                            Vector3 fp = a + (b - a) * (float)((time - timePoint1) / (timePoint2 - timePoint1));

                            finalPoint.Add(fp);
                        }

                        if (Math.Abs(Math.Abs(timePoint2 - time) + Math.Abs(timePoint3 - time) - Math.Abs(timePoint2 - timePoint3)) < 0.01)
                        {
                            Vector3 fp = b + (c - b) * (float)((time - timePoint2) / (timePoint3 - timePoint2));

                            finalPoint.Add(fp);
                        }

                        // Continuing the example, edge ca gives 30+10-40=0 and crosses at
                        // c+(a-c)*0.75, while bc gives 20 and misses, so two points are found.
                        if (Math.Abs(Math.Abs(timePoint3 - time) + Math.Abs(timePoint1 - time) - Math.Abs(timePoint3 - timePoint1)) < 0.01)
                        {
                            Vector3 fp = c + (a - c) * (float)((time - timePoint3) / (timePoint1 - timePoint3));

                            finalPoint.Add(fp);
                        }

                        // Only a level that crosses exactly two edges yields a segment. A level
                        // equal to a vertex time, such as 20 above, meets all three edges (b twice
                        // plus the middle of ca), so the triangle adds nothing at that level.
                        if (finalPoint.Count == 2)
                        {
                            Vector3 dif = finalPoint[1] - finalPoint[0];

                            // Six samples at fractions 0, 0.2 … 1.0 stand in for the segment, ends
                            // included, so the nearest-point searches below also see its interior.
                            for (int o = 0; o <= 5; o++)
                            {
                                this.listAuxIsolineAndTime.Last().points.Add(finalPoint[0] + dif * 0.2f * o);
                            }
                        }
                    }

                    time = time + gapTime;
                }

                // Shared edges produce identical samples, which Distinct removes; NaN samples from
                // equal-time edges are removed by their X.
                for (int i = 0; i < this.listAuxIsolineAndTime.Count; i++)
                {
                    this.listAuxIsolineAndTime[i].points = this.listAuxIsolineAndTime[i].points.Distinct().ToList();

                    if (this.listAuxIsolineAndTime[i].points.Count > 0)
                    {
                        this.listAuxIsolineAndTime[i].points = this.listAuxIsolineAndTime[i].points.Where(x => !float.IsNaN(x.X)).ToList();
                    }
                }

                // Levels with no samples are dropped, so each remaining level has at least one
                // point for the First() calls below.
                if (this.listAuxIsolineAndTime.Count > 0)
                {
                    this.listAuxIsolineAndTime = this.listAuxIsolineAndTime.Where(x => x.points.Count > 0).ToList();
                }

                // A value needs two different levels, so with one or none the build ends here with
                // the vertex list empty.
                if (this.listAuxIsolineAndTime.Count <= 1)
                {
                    return;
                }

                for (int i = 0; i < this.allHoles.Count; i++)
                {
                    var hole = this.allHoles[i];

                    // Finds the level holding the sample nearest to the hole, together with that
                    // sample.
                    var _p1 = this.listAuxIsolineAndTime.Select(x => new { x = x, distance = x.points.Select(k => new { k = k, dist = Vector3.Distance(new Vector3(hole.PrimePosition.Value.X, hole.PrimePosition.Value.Y, hole.PrimePosition.Value.Z), k) }).OrderBy(d => d.dist).First() }).OrderBy(x => x.distance.dist).First();

                    // The nearest sample on any other level; levels lie gapTime apart, so the two
                    // times differ by at least 10.
                    var _p2 = this.listAuxIsolineAndTime.Where(x => x.time != _p1.x.time).Select(x => new { x = x, distance = x.points.Select(k => new { k = k, dist = Vector3.Distance(new Vector3(hole.PrimePosition.Value.X, hole.PrimePosition.Value.Y, hole.PrimePosition.Value.Z), k) }).OrderBy(d => d.dist).First() }).OrderBy(x => x.distance.dist).First();

                    Vector3 p1 = _p1.distance.k;

                    Vector3 p2 = _p2.distance.k;

                    // Hole positions go into Points in allHoles order, so the triangulation
                    // indices still address them.
                    Points.Add(new Vector3(hole.PrimePosition.Value.X, hole.PrimePosition.Value.Y, hole.PrimePosition.Value.Z));

                    // Time gap between the two levels divided by the distance between their
                    // samples: levels 10 and 20 with samples 4 apart give 2.5.
                    Velocity.Add(Math.Abs((_p1.x.time - _p2.x.time) / Vector3.Distance(p1, p2)));

                    // Stored on the borehole, where the cursor lookup reads it for its
                    // inverse-distance average.
                    this.allHoles[i].VelocityReliefIsoline = this.Velocity.Last();
                }

                // With fewer than three values no mesh can be made, so Points is emptied and no
                // vertex gets colored.
                if (Points.Count < 3)
                {
                    Points = new List<Vector3>();
                }
                else
                {
                    bool can = true;

                    // Each pass adds the midpoint of every triangle edge, with the average of its
                    // two end values, then retriangulates all points so the next pass splits
                    // smaller triangles. One triangle of 3 holes grows to 6 points after one pass,
                    // then to at most 15. The size is only checked between passes, so the final
                    // count can go past 1000.
                    while (Points.Count < 1000 & can)
                    {
                        for (int g = 0; g < aux.indices.Count; g = g + 3)
                        {
                            // Adding the halves of both ends gives the midpoint; addMidpoint skips
                            // points already present, so an edge shared by two triangles adds one
                            // vertex.
                            this.addMidpoint((Points[aux.indices[g]] / 2) + (Points[aux.indices[g + 1]] / 2), (this.Velocity[aux.indices[g]] / 2) + (this.Velocity[aux.indices[g + 1]] / 2));

                            this.addMidpoint((Points[aux.indices[g]] / 2) + (Points[aux.indices[g + 2]] / 2), (this.Velocity[aux.indices[g]] / 2) + (this.Velocity[aux.indices[g + 2]] / 2));

                            this.addMidpoint((Points[aux.indices[g + 2]] / 2) + (Points[aux.indices[g + 1]] / 2), (this.Velocity[aux.indices[g + 2]] / 2) + (this.Velocity[aux.indices[g + 1]] / 2));
                        }

                        try
                        {
                            // The new indices address Points and Velocity directly and later
                            // become the final index list.
                            aux = TriangulationOperations.getTriangulation(Points);

                            // An empty or failed triangulation stops refinement and empties
                            // Points, so no vertices are colored and the mesh ends up cleared.
                            if (aux.indices.Count == 0)
                            {
                                can = false;

                                Points = new List<Vector3>();
                            }
                        }
                        catch
                        {
                            can = false;

                            Points = new List<Vector3>();
                        }
                    }
                }

                // Looks for a stored band table under the reliefAuxJson key; if it is missing or
                // empty, the built-in palette below is used instead.
                List<DatabaseDefaultConfiguration> listColors = DatabaseExtraction.getAllJson();

                bool convert = false;

                if (listColors.Any(x => x.configName == "reliefAuxJson"))
                {
                    // Each band has a range from br1 to br2 and two end colors, written as R.G.B
                    // text split on '.'.
                    List<reliefAux> computed = JsonConvert.DeserializeObject<List<reliefAux>>(listColors.First(x => x.configName == "reliefAuxJson").stringValue);

                    if (computed.Count == 0)
                    {
                        convert = true;
                    }
                    else
                    {
                        for (int i = 0; i < Points.Count; i++)
                        {
                            // Stays all-zero (transparent black) if no branch below sets it, for
                            // example for a NaN value, which fails every comparison.
                            Color actualColor = new Color();

                            // Values below zero take the first band's start color, and values at
                            // or past the last br2 take the last band's end color.
                            if (Velocity[i] < 0)
                            {
                                string[] colorString = computed.First().color1.Split('.');

                                actualColor = new Color(Convert.ToInt32(colorString[0]), Convert.ToInt32(colorString[1]), Convert.ToInt32(colorString[2]));
                            }
                            else if (Velocity[i] >= computed.Last().br2)
                            {
                                string[] colorString = computed.Last().color2.Split('.');

                                actualColor = new Color(Convert.ToInt32(colorString[0]), Convert.ToInt32(colorString[1]), Convert.ToInt32(colorString[2]));
                            }
                            else
                            {
                                // The first band whose br2 is above the value is used, so the
                                // bands must be listed in ascending br2 for a value to land in its
                                // own band.
                                for (int j = 0; j < computed.Count; j++)
                                {
                                    if (Velocity[i] < computed[j].br2)
                                    {
                                        // Position inside the band: br1 10, br2 20 and value 12.5
                                        // give 0.25 of the way toward color2.
                                        float fraction = (float)(((double)this.velocity[i] - computed[j].br1) / (computed[j].br2 - computed[j].br1));

                                        string[] colorCim = computed[j].color1.Split('.');

                                        string[] colorBax = computed[j].color2.Split('.');

                                        actualColor = Color.Lerp(new Color(Convert.ToInt32(colorCim[0]) / 1, Convert.ToInt32(colorCim[1]) / 1, Convert.ToInt32(colorCim[2]) / 1), new Color(Convert.ToInt32(colorBax[0]) / 1, Convert.ToInt32(colorBax[1]) / 1, Convert.ToInt32(colorBax[2]) / 1), fraction);

                                        break;
                                    }
                                }
                            }

                            this.VertexPositionColorNormal.Add(new VertexPositionColorNormal() { Position = Points[i], Color = actualColor, Normal = Vector3.UnitZ });
                        }
                    }
                }
                else
                {
                    convert = true;
                }

                // Built-in palette: fixed value ranges, with colors blended across each range.
                if (convert)
                {
                    for (int i = 0; i < Points.Count; i++)
                    {
                        Color algo = new Color();

                        // Values of 75 and above, and NaN, keep Color.Black because no range below
                        // matches them.
                        algo = Color.Black;

                        // Values come from Math.Abs or from averages of such values, so they are
                        // not negative and this first range starts at 0.
                        if ((this.Velocity[i] < 2.5))
                        {
                            float color = (float)(this.Velocity[i]) / 2.5f;

                            algo = Color.Lerp(new Color(255, 0, 0), new Color(255, 0, 90), color);
                        }
                        if ((this.Velocity[i] < 5) && (this.Velocity[i] >= 2.5))
                        {
                            float color = ((float)(this.Velocity[i]) - 2.5f) / 2.5f;

                            algo = Color.Lerp(new Color(255, 0, 90), new Color(255, 0, 180), color);
                        }
                        if ((this.Velocity[i] < 7.5) && (this.Velocity[i] >= 5))
                        {
                            float color = ((float)(this.Velocity[i]) - 5f) / 2.5f;

                            algo = Color.Lerp(new Color(255, 0, 180), new Color(245, 0, 255), color);
                        }
                        if ((this.Velocity[i] < 10) && (this.Velocity[i] >= 7.5))
                        {
                            float color = ((float)(this.Velocity[i]) - 7.5f) / 2.5f;

                            algo = Color.Lerp(new Color(245, 0, 255), new Color(125, 0, 255), color);
                        }
                        // Ranges widen from 2.5 to 5, 10 and 15 units; a value of 12.5 falls here
                        // with fraction 0.5, giving (69, 0, 255), halfway between the two blues.
                        if ((this.Velocity[i] < 15) && (this.Velocity[i] >= 10))
                        {
                            float color = ((float)(this.Velocity[i]) - 10f) / 5f;

                            algo = Color.Lerp(new Color(125, 0, 255), new Color(13, 0, 255), color);
                        }
                        if ((this.Velocity[i] < 20) && (this.Velocity[i] >= 15))
                        {
                            float color = ((float)(this.Velocity[i]) - 15f) / 5f;

                            algo = Color.Lerp(new Color(13, 0, 255), new Color(0, 96, 255), color);
                        }
                        if ((this.Velocity[i] < 25) && (this.Velocity[i] >= 20))
                        {
                            float color = ((float)(this.Velocity[i]) - 20f) / 5f;

                            algo = Color.Lerp(new Color(0, 96, 255), new Color(0, 186, 255), color);
                        }
                        if ((this.Velocity[i] < 30) && (this.Velocity[i] >= 25))
                        {
                            float color = ((float)(this.Velocity[i]) - 25f) / 5f;

                            algo = Color.Lerp(new Color(0, 186, 255), new Color(0, 255, 186), color);
                        }
                        if ((this.Velocity[i] < 35) && (this.Velocity[i] >= 30))
                        {
                            float color = ((float)(this.Velocity[i]) - 30f) / 5f;

                            algo = Color.Lerp(new Color(0, 255, 186), new Color(0, 255, 84), color);
                        }
                        if ((this.Velocity[i] < 40) && (this.Velocity[i] >= 35))
                        {
                            float color = ((float)(this.Velocity[i]) - 35f) / 5f;

                            algo = Color.Lerp(new Color(0, 255, 84), new Color(36, 255, 0), color);
                        }
                        if ((this.Velocity[i] < 45) && (this.Velocity[i] >= 40))
                        {
                            float color = ((float)(this.Velocity[i]) - 40f) / 5f;

                            algo = Color.Lerp(new Color(36, 255, 0), new Color(138, 255, 0), color);
                        }
                        if ((this.Velocity[i] < 50) && (this.Velocity[i] >= 45))
                        {
                            float color = ((float)(this.Velocity[i]) - 45f) / 5f;

                            algo = Color.Lerp(new Color(138, 255, 0), new Color(228, 255, 0), color);
                        }
                        if ((this.Velocity[i] < 60) && (this.Velocity[i] >= 50))
                        {
                            float color = ((float)(this.Velocity[i]) - 50f) / 10f;

                            algo = Color.Lerp(new Color(228, 255, 0), new Color(255, 156, 0), color);
                        }
                        // The last range fades from orange to black at 75.
                        if ((this.Velocity[i] < 75) && (this.Velocity[i] >= 60))
                        {
                            float color = ((float)(this.Velocity[i]) - 60f) / 15f;

                            algo = Color.Lerp(new Color(255, 156, 0), new Color(0, 0, 0), color);
                        }

                        this.VertexPositionColorNormal.Add(new VertexPositionColorNormal() { Position = Points[i], Color = algo, Normal = Vector3.UnitZ });
                    }
                }

                // TriangulationOperations.CalculateNormalsWithoutTouchTerrain replaces the normals
                // using the last triangulation, whose indices then become IndexFinal.
                if (this.VertexPositionColorNormal.Count > 0)
                {
                    this.VertexPositionColorNormal = TriangulationOperations.CalculateNormalsWithoutTouchTerrain(this.VertexPositionColorNormal, aux.indices, this.Main);

                    this.IndexFinal = aux.indices;
                }

                // Buffers are cleared first, so an empty vertex list leaves no mesh.
                vertexBuffer = null;

                indexBuffer = null;

                if (VertexPositionColorNormal.Count > 0)
                {
                    // Buffers are created on the graphics device; with WriteOnly the data is only
                    // set and never read back.
                    this.vertexBuffer = new VertexBuffer(Main.getXNA().getDevice(), XNAControl.VertexPositionColorNormal.VertexDeclaration, VertexPositionColorNormal.Count, BufferUsage.WriteOnly);

                    this.vertexBuffer.SetData(VertexPositionColorNormal.Select(x => new VertexPositionColorNormal() { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());

                    // The second buffer repeats the positions and normals with every color black
                    // and uses the same IndexFinal.
                    this.vertexBufferTriangles = new VertexBuffer(Main.getXNA().getDevice(), XNAControl.VertexPositionColorNormal.VertexDeclaration, VertexPositionColorNormal.Count, BufferUsage.WriteOnly);

                    this.vertexBufferTriangles.SetData(VertexPositionColorNormal.Select(x => new VertexPositionColorNormal() { Color = Color.Black, Normal = x.Normal, Position = x.Position }).ToArray());

                    // typeof(int) makes a 32-bit index buffer.
                    this.indexBuffer = new IndexBuffer(Main.getXNA().getDevice(), typeof(int), IndexFinal.Count, BufferUsage.WriteOnly);

                    this.indexBuffer.SetData(IndexFinal.Select(x => x).ToList().ToArray());


                    // A Calculate call that arrived during this build is honored by restarting the
                    // worker directly, so that run uses allHoles as they stand now instead of
                    // reading the borehole list again.
                    if (this.repeat)
                    {
                        this.repeat = false;

                        if (this.BackgroundWorkerCalculate.IsBusy)
                        {
                            this.repeat = true;
                        }
                        else
                        {
                            this.BackgroundWorkerCalculate.RunWorkerAsync();
                        }
                    }

                    // Only reached when a new mesh was built.
                    this.Main.IsolineGenericToTerrain.prepareIsolinesRelief(this.Main);
                }
            }
            catch(Exception e)
            {

            }
        }

        /// <summary>
        /// Moves each hole's PrimePosition along the line from Position toward getToePosition(), at
        /// Length minus PrimePositionAltitud, then resets its Z to Position's Z. Example: Position
        /// (0,0,100), toe (6,0,92), Length 10 and PrimePositionAltitud 5 give (3,0,96), then
        /// (3,0,100). Holes without a PrimePosition are skipped. It reads only Position, the toe,
        /// Length and PrimePositionAltitud, so repeating it gives the same result. An exception
        /// stops the loop and leaves the remaining holes as they were.
        /// </summary>
        private void updateAllHoles()
        {
            try
            {
                foreach (var b in this.allHoles)
                {
                    if (b.PrimePosition.HasValue)
                    {
                        Vector3 direction = b.getToePosition() - b.Position;

                        direction.Normalize();

                        Vector3 primePosition2 = b.Position + (direction * ((float)(b.Length - b.PrimePositionAltitud)));

                        b.PrimePosition = new Vector3(primePosition2.X, primePosition2.Y, b.Position.Z);
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Worker-thread version of the build: the same steps as CalculateWithoutThread up to the
        /// index list, with buffer creation left to RunWorkerCompleted. Early returns leave the
        /// vertex list empty, and the completion handler then clears the mesh.
        /// </summary>
        private void BackgroundWorkerCalculate_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                this.updateAllHoles();

                this.VertexPositionColorNormal = new List<VertexPositionColorNormal>();

                MyTriangulationStructure.ListVector3AndIndex aux = TriangulationOperations.getTriangulation(this.allHoles.Select(x => new Vector3(x.PrimePosition.Value.X, x.PrimePosition.Value.Y, x.PrimePosition.Value.Z)).ToList());

                // Stopping here leaves the vertex list empty, so the completion handler clears the
                // mesh.
                if (aux.originalVertices.Count != aux.vertices.Count)
                {
                    return;
                }

                Hull = ConvexHull.getPoly(this.allHoles.Select(x => new Vector3(x.PrimePosition.Value.X, x.PrimePosition.Value.Y, x.PrimePosition.Value.Z)).ToList());

                // Points and Velocity are replaced by new lists together, so their index alignment
                // starts over from zero.
                Velocity = new List<double>();

                Points = new List<Vector3>();

                this.listAuxIsolineAndTime = new List<auxIsolineAndTime>();

                double minTime = this.allHoles.Min(x => x.DetonatingTime);

                double maxTime = this.allHoles.Max(x => x.DetonatingTime);

                double time = minTime;

                double gapTime = 10;

                // Same level tracing as in CalculateWithoutThread: levels every 10 time units from
                // the earliest to the latest detonating time.
                while (time <= maxTime)
                {
                    this.listAuxIsolineAndTime.Add(new auxIsolineAndTime() { time = time, points = new List<Vector3>() });

                    for (int i = 0; i < aux.indices.Count; i = i + 3)
                    {
                        Vector3 a = aux.vertices[aux.indices[i]];

                        Vector3 b = aux.vertices[aux.indices[i + 1]];

                        Vector3 c = aux.vertices[aux.indices[i + 2]];

                        double timePoint1 = this.allHoles[aux.indices[i + 0]].DetonatingTime;

                        double timePoint2 = this.allHoles[aux.indices[i + 1]].DetonatingTime;

                        double timePoint3 = this.allHoles[aux.indices[i + 2]].DetonatingTime;

                        List<Vector3> finalPoint = new List<Vector3>();

                        // Edge test: the level lies between the two end times, within 0.01.
                        if (Math.Abs(Math.Abs(timePoint1 - time) + Math.Abs(timePoint2 - time) - Math.Abs(timePoint1 - timePoint2)) < 0.01)
                        {
                            Vector3 fp = a + (b - a) * (float)((time - timePoint1) / (timePoint2 - timePoint1));

                            finalPoint.Add(fp);
                        }

                        if (Math.Abs(Math.Abs(timePoint2 - time) + Math.Abs(timePoint3 - time) - Math.Abs(timePoint2 - timePoint3)) < 0.01)
                        {
                            Vector3 fp = b + (c - b) * (float)((time - timePoint2) / (timePoint3 - timePoint2));

                            finalPoint.Add(fp);
                        }

                        if (Math.Abs(Math.Abs(timePoint3 - time) + Math.Abs(timePoint1 - time) - Math.Abs(timePoint3 - timePoint1)) < 0.01)
                        {
                            Vector3 fp = c + (a - c) * (float)((time - timePoint3) / (timePoint1 - timePoint3));

                            finalPoint.Add(fp);
                        }

                        // Exactly two crossed edges make a segment, sampled at six evenly spaced
                        // points.
                        if (finalPoint.Count == 2)
                        {
                            Vector3 dif = finalPoint[1] - finalPoint[0];

                            for (int o = 0; o <= 5; o++)
                            {
                                this.listAuxIsolineAndTime.Last().points.Add(finalPoint[0] + dif * 0.2f * o);
                            }
                        }
                    }

                    time = time + gapTime;
                }

                for (int i = 0; i < this.listAuxIsolineAndTime.Count; i++)
                {
                    // Removes duplicate samples from shared edges before NaN points are filtered
                    // out.
                    this.listAuxIsolineAndTime[i].points = this.listAuxIsolineAndTime[i].points.Distinct().ToList();

                    if (this.listAuxIsolineAndTime[i].points.Count > 0)
                    {
                        this.listAuxIsolineAndTime[i].points = this.listAuxIsolineAndTime[i].points.Where(x => !float.IsNaN(x.X)).ToList();
                    }
                }

                if (this.listAuxIsolineAndTime.Count > 0)
                {
                    this.listAuxIsolineAndTime = this.listAuxIsolineAndTime.Where(x => x.points.Count > 0).ToList();
                }

                // Fewer than two non-empty levels leave no value to compute, so the run ends with
                // an empty vertex list.
                if (this.listAuxIsolineAndTime.Count <= 1)
                {
                    return;
                }

                for (int i = 0; i < this.allHoles.Count; i++)
                {
                    var hole = this.allHoles[i];

                    var _p1 = this.listAuxIsolineAndTime.Select(x => new { x = x, distance = x.points.Select(k => new { k = k, dist = Vector3.Distance(new Vector3(hole.PrimePosition.Value.X, hole.PrimePosition.Value.Y, hole.PrimePosition.Value.Z), k) }).OrderBy(d => d.dist).First() }).OrderBy(x => x.distance.dist).First();

                    // The second level must have a different time, which keeps the time difference
                    // above zero.
                    var _p2 = this.listAuxIsolineAndTime.Where(x => x.time != _p1.x.time).Select(x => new { x = x, distance = x.points.Select(k => new { k = k, dist = Vector3.Distance(new Vector3(hole.PrimePosition.Value.X, hole.PrimePosition.Value.Y, hole.PrimePosition.Value.Z), k) }).OrderBy(d => d.dist).First() }).OrderBy(x => x.distance.dist).First();

                    Vector3 p1 = _p1.distance.k;

                    Vector3 p2 = _p2.distance.k;

                    Points.Add(new Vector3(hole.PrimePosition.Value.X, hole.PrimePosition.Value.Y, hole.PrimePosition.Value.Z));

                    // Absolute value, so the order of the two levels does not matter.
                    Velocity.Add(Math.Abs((_p1.x.time - _p2.x.time) / Vector3.Distance(p1, p2)));

                    this.allHoles[i].VelocityReliefIsoline = this.Velocity.Last();
                }

                if (Points.Count < 3)
                {
                    Points = new List<Vector3>();
                }
                else
                {
                    bool can = true;

                    // Midpoint refinement until there are at least 1000 points, as in
                    // CalculateWithoutThread.
                    while (Points.Count < 1000 & can)
                    {
                        for (int g = 0; g < aux.indices.Count; g = g + 3)
                        {
                            this.addMidpoint((Points[aux.indices[g]] / 2) + (Points[aux.indices[g + 1]] / 2), (this.Velocity[aux.indices[g]] / 2) + (this.Velocity[aux.indices[g + 1]] / 2));

                            this.addMidpoint((Points[aux.indices[g]] / 2) + (Points[aux.indices[g + 2]] / 2), (this.Velocity[aux.indices[g]] / 2) + (this.Velocity[aux.indices[g + 2]] / 2));

                            this.addMidpoint((Points[aux.indices[g + 2]] / 2) + (Points[aux.indices[g + 1]] / 2), (this.Velocity[aux.indices[g + 2]] / 2) + (this.Velocity[aux.indices[g + 1]] / 2));
                        }

                        try
                        {
                            // Retriangulates the enlarged point set; a failure empties Points and
                            // ends refinement.
                            aux = TriangulationOperations.getTriangulation(Points);

                            if (aux.indices.Count == 0)
                            {
                                can = false;

                                Points = new List<Vector3>();
                            }
                        }
                        catch
                        {
                            can = false;

                            Points = new List<Vector3>();
                        }
                    }
                }

                List<DatabaseDefaultConfiguration> listColors = DatabaseExtraction.getAllJson();

                bool convert = false;

                // Band table lookup, falling back to the built-in palette when the table is
                // missing or empty.
                if (listColors.Any(x => x.configName == "reliefAuxJson"))
                {
                    List<reliefAux> computed = JsonConvert.DeserializeObject<List<reliefAux>>(listColors.First(x => x.configName == "reliefAuxJson").stringValue);

                    if (computed.Count == 0)
                    {
                        convert = true;
                    }
                    else
                    {
                        for (int i = 0; i < Points.Count; i++)
                        {
                            Color actualColor = new Color();

                            if (Velocity[i] < 0)
                            {
                                string[] colorString = computed.First().color1.Split('.');

                                actualColor = new Color(Convert.ToInt32(colorString[0]), Convert.ToInt32(colorString[1]), Convert.ToInt32(colorString[2]));
                            }
                            else if (Velocity[i] >= computed.Last().br2)
                            {
                                string[] colorString = computed.Last().color2.Split('.');

                                actualColor = new Color(Convert.ToInt32(colorString[0]), Convert.ToInt32(colorString[1]), Convert.ToInt32(colorString[2]));
                            }
                            else
                            {
                                for (int j = 0; j < computed.Count; j++)
                                {
                                    if (Velocity[i] < computed[j].br2)
                                    {
                                        // Reads the field velocity, which is the same list as the
                                        // Velocity property.
                                        float fraction = (float)(((double)this.velocity[i] - computed[j].br1) / (computed[j].br2 - computed[j].br1));

                                        string[] colorCim = computed[j].color1.Split('.');

                                        string[] colorBax = computed[j].color2.Split('.');

                                        actualColor = Color.Lerp(new Color(Convert.ToInt32(colorCim[0]) / 1, Convert.ToInt32(colorCim[1]) / 1, Convert.ToInt32(colorCim[2]) / 1), new Color(Convert.ToInt32(colorBax[0]) / 1, Convert.ToInt32(colorBax[1]) / 1, Convert.ToInt32(colorBax[2]) / 1), fraction);

                                        break;
                                    }
                                }
                            }

                            this.VertexPositionColorNormal.Add(new VertexPositionColorNormal() { Position = Points[i], Color = actualColor, Normal = Vector3.UnitZ });
                        }
                    }
                }
                else
                {
                    convert = true;
                }

                // Built-in palette; a value of 7.5 lands at the start of the fourth range and gets
                // (245, 0, 255).
                if (convert)
                {
                    for (int i = 0; i < Points.Count; i++)
                    {
                        Color algo = new Color();

                        algo = Color.Black;

                        if ((this.Velocity[i] < 2.5))
                        {
                            float color = (float)(this.Velocity[i]) / 2.5f;

                            algo = Color.Lerp(new Color(255, 0, 0), new Color(255, 0, 90), color);
                        }
                        if ((this.Velocity[i] < 5) && (this.Velocity[i] >= 2.5))
                        {
                            float color = ((float)(this.Velocity[i]) - 2.5f) / 2.5f;

                            algo = Color.Lerp(new Color(255, 0, 90), new Color(255, 0, 180), color);
                        }
                        if ((this.Velocity[i] < 7.5) && (this.Velocity[i] >= 5))
                        {
                            float color = ((float)(this.Velocity[i]) - 5f) / 2.5f;

                            algo = Color.Lerp(new Color(255, 0, 180), new Color(245, 0, 255), color);
                        }
                        if ((this.Velocity[i] < 10) && (this.Velocity[i] >= 7.5))
                        {
                            float color = ((float)(this.Velocity[i]) - 7.5f) / 2.5f;

                            algo = Color.Lerp(new Color(245, 0, 255), new Color(125, 0, 255), color);
                        }
                        if ((this.Velocity[i] < 15) && (this.Velocity[i] >= 10))
                        {
                            float color = ((float)(this.Velocity[i]) - 10f) / 5f;

                            algo = Color.Lerp(new Color(125, 0, 255), new Color(13, 0, 255), color);
                        }
                        if ((this.Velocity[i] < 20) && (this.Velocity[i] >= 15))
                        {
                            float color = ((float)(this.Velocity[i]) - 15f) / 5f;

                            algo = Color.Lerp(new Color(13, 0, 255), new Color(0, 96, 255), color);
                        }
                        if ((this.Velocity[i] < 25) && (this.Velocity[i] >= 20))
                        {
                            float color = ((float)(this.Velocity[i]) - 20f) / 5f;

                            algo = Color.Lerp(new Color(0, 96, 255), new Color(0, 186, 255), color);
                        }
                        if ((this.Velocity[i] < 30) && (this.Velocity[i] >= 25))
                        {
                            float color = ((float)(this.Velocity[i]) - 25f) / 5f;

                            algo = Color.Lerp(new Color(0, 186, 255), new Color(0, 255, 186), color);
                        }
                        if ((this.Velocity[i] < 35) && (this.Velocity[i] >= 30))
                        {
                            float color = ((float)(this.Velocity[i]) - 30f) / 5f;

                            algo = Color.Lerp(new Color(0, 255, 186), new Color(0, 255, 84), color);
                        }
                        if ((this.Velocity[i] < 40) && (this.Velocity[i] >= 35))
                        {
                            float color = ((float)(this.Velocity[i]) - 35f) / 5f;

                            algo = Color.Lerp(new Color(0, 255, 84), new Color(36, 255, 0), color);
                        }
                        if ((this.Velocity[i] < 45) && (this.Velocity[i] >= 40))
                        {
                            float color = ((float)(this.Velocity[i]) - 40f) / 5f;

                            algo = Color.Lerp(new Color(36, 255, 0), new Color(138, 255, 0), color);
                        }
                        if ((this.Velocity[i] < 50) && (this.Velocity[i] >= 45))
                        {
                            float color = ((float)(this.Velocity[i]) - 45f) / 5f;

                            algo = Color.Lerp(new Color(138, 255, 0), new Color(228, 255, 0), color);
                        }
                        if ((this.Velocity[i] < 60) && (this.Velocity[i] >= 50))
                        {
                            float color = ((float)(this.Velocity[i]) - 50f) / 10f;

                            algo = Color.Lerp(new Color(228, 255, 0), new Color(255, 156, 0), color);
                        }
                        if ((this.Velocity[i] < 75) && (this.Velocity[i] >= 60))
                        {
                            float color = ((float)(this.Velocity[i]) - 60f) / 15f;

                            algo = Color.Lerp(new Color(255, 156, 0), new Color(0, 0, 0), color);
                        }

                        this.VertexPositionColorNormal.Add(new VertexPositionColorNormal() { Position = Points[i], Color = algo, Normal = Vector3.UnitZ });
                    }
                }

                if (this.VertexPositionColorNormal.Count > 0)
                {
                    // IndexFinal is only set when vertices exist, so an empty run keeps the
                    // previous index list.
                    this.VertexPositionColorNormal = TriangulationOperations.CalculateNormalsWithoutTouchTerrain(this.VertexPositionColorNormal, aux.indices, this.Main);

                    this.IndexFinal = aux.indices;
                }
            }
            catch (Exception exc)
            {
            }
        }

        /// <summary>
        /// Clears the buffers, rebuilds them from the worker's vertex list when it has entries, and
        /// then refreshes the terrain isolines. It runs after DoWork has finished, so the vertex
        /// list is no longer being written. Exceptions are swallowed.
        /// </summary>
        private void BackgroundWorkerCalculate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                vertexBuffer = null;

                indexBuffer = null;

                if (VertexPositionColorNormal.Count > 0)
                {
                    this.vertexBuffer = new VertexBuffer(Main.getXNA().getDevice(), XNAControl.VertexPositionColorNormal.VertexDeclaration, VertexPositionColorNormal.Count, BufferUsage.WriteOnly);

                    this.vertexBuffer.SetData(VertexPositionColorNormal.Select(x => new VertexPositionColorNormal() { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());

                    this.vertexBufferTriangles = new VertexBuffer(Main.getXNA().getDevice(), XNAControl.VertexPositionColorNormal.VertexDeclaration, VertexPositionColorNormal.Count, BufferUsage.WriteOnly);

                    this.vertexBufferTriangles.SetData(VertexPositionColorNormal.Select(x => new VertexPositionColorNormal() { Color = Color.Black, Normal = x.Normal, Position = x.Position }).ToArray());

                    this.indexBuffer = new IndexBuffer(Main.getXNA().getDevice(), typeof(int), IndexFinal.Count, BufferUsage.WriteOnly);

                    this.indexBuffer.SetData(IndexFinal.Select(x => x).ToList().ToArray());

                    this.Main.IsolineGenericToTerrain.prepareIsolinesRelief(this.Main);
                }

                // Calculate may also return without starting a run, for example above the 150-hole
                // limit, and then no rerun happens.
                if (this.repeat)
                {
                    this.repeat = false;

                    if (this.BackgroundWorkerCalculate.IsBusy)
                    {
                        this.repeat = true;
                    }
                    else
                    {
                        this.Calculate();
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// DoWork never reports progress, so this handler is never given anything to do.
        /// </summary>
        private void BackgroundWorkerCalculate_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        /// <summary>
        /// Shallow copy: the new object shares the lists, buffers and borehole objects, so
        /// updateAllHoles on either one moves the same boreholes' PrimePosition. Its workers start
        /// out null and are created on first use. A later build assigns new lists, so it does not
        /// change the other object's lists.
        /// </summary>
        public MapColorsDetonatingTimeByIsoline getCopy()
        {
            return new MapColorsDetonatingTimeByIsoline(this.Main)
            {
                indexBuffer = indexBuffer,
                vertexBuffer = vertexBuffer,
                allHoles = allHoles,
                Hull = Hull,
                IndexFinal = IndexFinal,
                Main = this.Main,
                Points = Points,
                positionActual = positionActual,
                repeat = repeat,
                Velocity = Velocity,
                vertexBufferTriangles = vertexBufferTriangles,
                VertexPositionColorNormal = VertexPositionColorNormal,
                listAuxIsolineAndTime = listAuxIsolineAndTime
            };
        }

        /// <summary>
        /// Stores the cursor position and, when ShowVelocityByIsoline is on, starts the lookup
        /// worker if it is idle. A position that arrives while a lookup runs is only stored and not
        /// queued, so the label can lag until a later call finds the worker idle.
        /// </summary>
        public void updatePosition(Vector3 v)
        {
            this.positionActual = v;

            if (!Main.getConfiguration().ShowVelocityByIsoline)
            {
                return;
            }

            if (this.BackgroundWorker == null)
            {
                this.BackgroundWorker = new System.ComponentModel.BackgroundWorker();

                this.BackgroundWorker.DoWork += new DoWorkEventHandler(this.BackgroundWorker_DoWork);

                this.BackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundWorker_RunWorkerCompleted);
            }

            if (!this.BackgroundWorker.IsBusy)
            {
                this.BackgroundWorker.RunWorkerAsync();
            }
        }



        /// <summary>
        /// Estimates the value at positionActual from the three nearest holes and returns label
        /// text in e.Result. It answers "Info:" when there is no mesh, when there are at most two
        /// holes, or when the point is outside Hull. An exception leaves Result null, so the label
        /// is not changed.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (this.vertexBuffer == null || !(this.allHoles.Count > 2))
                {
                    e.Result = "Info:";

                    return;
                }

                // Mathes.VerifyIfPointIsInsidePolygon decides whether the cursor is within Hull.
                if (MathematicalAndLogicalClass.Mathes.VerifyIfPointIsInsidePolygon(this.Hull, this.positionActual))
                {
                    double velocity = 0;

                    // Holes are ranked by horizontal distance between Position and the cursor,
                    // heights ignored; the check above guarantees at least three.
                    List<Borehole.Borehole> x = this.allHoles.Select(h => new { x = h, distance = Vector3.Distance(new Vector3(h.Position.X, h.Position.Y, 0), new Vector3(this.positionActual.X, this.positionActual.Y, 0)) }).OrderBy(h => h.distance).Take(3).Select(h => h.x).ToList();

                    // The distances used for weighting are full 3D distances to Position.
                    float p1Dist = Vector3.Distance(this.positionActual, x[0].Position);

                    float p2Dist = Vector3.Distance(this.positionActual, x[1].Position);

                    float p3Dist = Vector3.Distance(this.positionActual, x[2].Position);

                    // A cursor within 0.001 of a hole takes that hole's VelocityRelief directly,
                    // which avoids dividing by zero below.
                    if (p1Dist < 0.001)
                    {
                        velocity = x[0].VelocityRelief;
                    }
                    else if (p2Dist < 0.001)
                    {
                        velocity = x[1].VelocityRelief;
                    }
                    else if (p3Dist < 0.001)
                    {
                        velocity = x[2].VelocityRelief;
                    }
                    else
                    {
                        // Inverse-distance weighting: values 2, 4 and 6 at distances 1, 2 and 4
                        // give (2 + 2 + 1.5) / (1 + 0.5 + 0.25) = 3.14, shown as 3.1.
                        velocity = ((x[0].VelocityReliefIsoline / p1Dist) + (x[1].VelocityReliefIsoline / p2Dist) + (x[2].VelocityReliefIsoline / p3Dist)) / ((1 / p1Dist) + (1 / p2Dist) + (1 / p3Dist));
                    }

                    if (this.Main.getConfiguration().IsMetric)
                    {
                        e.Result = "Relief (ms/m): " + string.Format("{0:0.0}", velocity);
                    }
                    else
                    {
                        // Non-metric output scales the value by 0.30479999, the number of metres
                        // in a foot.
                        e.Result = "Relief (ft/m): " + string.Format("{0:0.0}", velocity * 0.30479999);
                    }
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

        /// <summary>
        /// Runs on the window's thread, so the label is only written here, from the text the
        /// lookup left in Result.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null && e.Result != null)
            {
                this.Main.getLabelInfo().Text = (string)e.Result;
            }
        }

        /// <summary>
        /// Adjacent triangles share edges, so the same midpoint comes up twice in a pass. It is
        /// added once, keeping Points and Velocity in step with the next triangulation.
        /// </summary>
        private void addMidpoint(Vector3 point, double value)
        {
            if (!Points.Contains(point))
            {
                Points.Add(point);
                this.Velocity.Add(value);
            }
        }
    }
}
