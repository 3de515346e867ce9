/*
 * Builds a coloured relief surface from the firing times of the terrain's boreholes and shows a
 * value under the pointer. Usable holes (not Ghost, DetonatingTime of 0 or more) are flattened to
 * collar height and triangulated. Isolines of firing time are traced through the triangles every
 * 10 time units, and each hole gets a value: the time difference between its two nearest isolines
 * divided by the distance between their nearest points. The mesh is then refined by edge midpoints
 * to at least 1000 points, coloured from configured bands or a built-in ramp, and written to
 * vertex and index buffers. Calculate runs this on BackgroundWorkerCalculate, whose completion
 * handler builds the buffers, while CalculateWithoutThread does both on the caller. updatePosition
 * uses a second worker that interpolates the stored per-hole values near the pointer and writes
 * the result to Main's info label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using XNAControl;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNAControl.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Class.Triangulation;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Class.Database;
using static WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole;

namespace WinFormsGraphicsDevice.Class.Elements_Class
{
    /// <summary>
    /// Holds the relief mesh state that both calculation paths fill in and the pointer lookup
    /// reads. allHoles, Points, Velocity, the vertex list, IndexFinal, Hull and the buffers are all
    /// shared fields, so a run on either path replaces what the other left.
    /// </summary>
    public class MapColorsDetonatingTimeByIsoline
    {
        /// <summary>
        /// Holes of the latest calculation, sorted by firing time. Their order fixes the order of
        /// the triangulation input and of the first entries of Points and Velocity.
        /// </summary>
        private List<Borehole.Borehole> allHoles = new List<Borehole.Borehole>();
        private Main Main;
        /// <summary>
        /// One value per entry of Points, kept at the same index. Holes come first in allHoles
        /// order, then the midpoints that addMidpoint appends.
        /// </summary>
        List<double> velocity = new List<double>();
        /// <summary>
        /// Mesh positions, which are the hole positions at collar height followed by the refinement
        /// midpoints. The final index buffer indexes into this order.
        /// </summary>
        List<Vector3> points = new List<Vector3>();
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
        /// Within this class this name means the list when it is used as a value, and the vertex
        /// type after new or typeof. The list is filled in Points order, so IndexFinal indexes it
        /// directly.
        /// </summary>
        List<VertexPositionColorNormal> VertexPositionColorNormal = new List<VertexPositionColorNormal>();

        /// <summary>
        /// Coloured mesh. It is null when no calculation has produced vertices, and the pointer
        /// lookup then reports "Info:".
        /// </summary>
        public VertexBuffer vertexBuffer;
        /// <summary>
        /// Same positions and normals as vertexBuffer, with every vertex black. It is rebuilt only
        /// together with vertexBuffer.
        /// </summary>
        public VertexBuffer vertexBufferTriangles;
        /// <summary>
        /// Built with 32-bit elements, holding IndexFinal, and indexes both vertex buffers.
        /// </summary>
        public IndexBuffer indexBuffer;

        /// <summary>
        /// Triangle indices of the last triangulation of the refined Points, three per triangle.
        /// </summary>
        List<int> indexFinal = new List<int>();

        /// <summary>
        /// One entry per isoline time, holding the sampled crossing points of that isoline. It is
        /// rebuilt on every calculation.
        /// </summary>
        List<auxIsolineAndTime> listAuxIsolineAndTime = new List<auxIsolineAndTime>();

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
        /// Only stores Main. Both workers are created on first use.
        /// </summary>
        public MapColorsDetonatingTimeByIsoline(Main Main)
        {
            this.Main = Main;
        }

        /// <summary>
        /// Worker for the pointer lookup. It is started by updatePosition and creates no mesh.
        /// </summary>
        System.ComponentModel.BackgroundWorker BackgroundWorker;
        /// <summary>
        /// Worker for the full mesh calculation. It is created by the first Calculate call, and
        /// RunWorkerCompleted turns its output into buffers.
        /// </summary>
        System.ComponentModel.BackgroundWorker BackgroundWorkerCalculate;
        /// <summary>
        /// Starts the calculation on a background worker. Ghost holes and holes with a negative
        /// firing time are left out, and holes are sorted by firing time. Fewer than three holes
        /// clear the buffers, since no triangle can be formed.
        /// </summary>
        public void Calculate()
        {
            try
            {
                // Returns with more than 150 usable holes unless ForceReliefTool is set in the
                // configuration.
                if (Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.Borehole.typeOfBorehole.Ghost && x.DetonatingTime >= 0).OrderBy(x => x.DetonatingTime).ToList().Count > 150 && !Main.getConfiguration().ForceReliefTool)
                {
                    return;
                }
                // The handlers are attached only when the worker is created, so repeated calls do
                // not subscribe them more than once.
                if (BackgroundWorkerCalculate == null)
                {
                    BackgroundWorkerCalculate = new System.ComponentModel.BackgroundWorker();
                    BackgroundWorkerCalculate.WorkerReportsProgress = true;
                    BackgroundWorkerCalculate.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerCalculate_ProgressChanged);
                    BackgroundWorkerCalculate.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorkerCalculate_RunWorkerCompleted);
                    BackgroundWorkerCalculate.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerCalculate_DoWork);
                }
                
                // This test includes Ghost holes. It returns early only when no hole of any type
                // has a firing time of 0 or more, and the next filter then catches the other
                // cases.
                if (!Main.getTerrain().BoreholesList.Any(x => x.DetonatingTime >= 0))
                {
                    vertexBuffer = null;
                    indexBuffer = null;
                    return;
                }


                // Same filter and order as the size check above. OrderBy is stable, so holes with
                // equal times keep their order in BoreholesList.
                List<Borehole.Borehole> toProces = Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.Borehole.typeOfBorehole.Ghost && x.DetonatingTime >= 0).OrderBy(x => x.DetonatingTime).ToList();

                if (toProces.Count < 3)
                {
                    vertexBuffer = null;
                    indexBuffer = null;
                    return;
                }

                // More than 250 holes are cut down to a sample of 250 before triangulation.
                if (toProces.Count > 250)
                {
                    toProces = RandomSample.getSampleFixed<Borehole.Borehole>(toProces, 250);
                }
                
                // The worker reads this field when it starts. Assigning it while a run is in
                // progress changes what the queued repeat run will use.
                allHoles = toProces;

                repeat = false;
                // A call made while the worker runs only sets repeat; the completion handler then
                // starts one more run with the latest allHoles.
                if (BackgroundWorkerCalculate.IsBusy)
                {
                    repeat = true;
                }
                else
                {
                    // DoWork runs on a thread-pool thread. RunWorkerCompleted is raised through
                    // the synchronization context captured here, which is where the buffers are
                    // created.
                    BackgroundWorkerCalculate.RunWorkerAsync();
                }
            }
            catch (Exception )
            {
                
            }
        }

        /// <summary>
        /// Same calculation as the background worker, run on the calling thread, followed by
        /// building the graphics buffers. This version has no 150 or 250 hole limit.
        /// </summary>
        public void CalculateWithoutThread()
        {
            // Unlike Calculate, this path returns without touching the buffers when the
            // triangulation check or the isoline check fails, so the previous buffers stay in
            // place.
            try
            {

                // Ghost holes count in this first test as well; only the next filter excludes
                // them.
                if (!Main.getTerrain().BoreholesList.Any(x => x.DetonatingTime >= 0))
                {
                    vertexBuffer = null;
                    indexBuffer = null;
                    return;
                }

                List<Borehole.Borehole> toProces = Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.Borehole.typeOfBorehole.Ghost && x.DetonatingTime >= 0).OrderBy(x => x.DetonatingTime).ToList();

                if (toProces.Count < 3)
                {
                    vertexBuffer = null;
                    indexBuffer = null;
                    return;
                }

                allHoles = toProces;

                // This must run before the triangulation, which reads PrimePosition.Value. A hole
                // whose PrimePosition has no value throws there, and the outer catch ends the run
                // with the previous buffers unchanged.
                updateAllHoles();

                // Cleared before anything else, so any early return after this point leaves the
                // list empty.
                VertexPositionColorNormal = new List<VertexPositionColorNormal>();

                // The triangulation input is each hole's PrimePosition. After updateAllHoles this
                // is the collar-level point, so the triangles are laid out in plan at collar
                // height.
                MyTriangulationStructure.ListVector3AndIndex _listVertices = TriangulationOperations.getTriangulation(allHoles.Select(x => new Vector3(x.PrimePosition.Value.X, x.PrimePosition.Value.Y, x.PrimePosition.Value.Z)).ToList());
                // Returns when the triangulation dropped or added vertices, because the indices
                // would then no longer line up with allHoles.
                if (_listVertices.originalVertices.Count != _listVertices.vertices.Count)
                {
                    return;
                }
                // The outline of the hole points. The pointer lookup worker tests positionActual
                // against it before it interpolates.
                Hull = ConvexHull.getPoly(allHoles.Select(x => new Vector3(x.PrimePosition.Value.X, x.PrimePosition.Value.Y, x.PrimePosition.Value.Z)).ToList());

                // Both lists restart empty and are filled in step, first one entry per hole and
                // then by addMidpoint.
                Velocity = new List<double>();
                Points = new List<Vector3>();

                listAuxIsolineAndTime = new List<auxIsolineAndTime>();
                // allHoles holds at least three holes here, so Min and Max always have input.
                double min = allHoles.Min(x => x.DetonatingTime);
                double max = allHoles.Max(x => x.DetonatingTime);

                // The first isoline sits exactly at the earliest firing time, so a hole at min
                // lies on it.
                double aux = min;

                double spaceIsoline = 10;

                // Builds one isoline every spaceIsoline time units from the earliest to the latest
                // firing time. Example: min=0, max=35 gives isolines at 0, 10, 20 and 30; max
                // itself is reached only when max-min is a multiple of 10.
                while (aux <= max)
                {
                    // The new entry is added before its triangles are scanned, so Last() inside
                    // the scan refers to this isoline.
                    listAuxIsolineAndTime.Add(new auxIsolineAndTime() { points = new List<Vector3>(), time = aux });
                    // Each triple of indices is one triangle. Its corner positions come from the
                    // triangulation output, and its corner times come from allHoles at the same
                    // indices.
                    for (int i = 0; i < _listVertices.indices.Count; i = i + 3)
                    {

                        Vector3 p1 = _listVertices.vertices[_listVertices.indices[i]];
                        Vector3 p2 = _listVertices.vertices[_listVertices.indices[i + 1]];
                        Vector3 p3 = _listVertices.vertices[_listVertices.indices[i + 2]];

                        // Triangle indices are used to index allHoles, so this relies on the
                        // triangulation keeping its vertices in the same order as allHoles; the
                        // count check after getTriangulation is the only guard shown for that.
                        double tV1 = allHoles[_listVertices.indices[i]].DetonatingTime;
                        double tV2 = allHoles[_listVertices.indices[i + 1]].DetonatingTime;
                        double tV3 = allHoles[_listVertices.indices[i + 2]].DetonatingTime;


                        // Collects the crossing points of the current isoline on the triangle's
                        // three edges, at most one per edge.
                        List<Vector3> cor = new List<Vector3>();

                        if (Math.Abs(Math.Abs(tV1 - aux) + Math.Abs(tV2 - aux) - Math.Abs(tV1 - tV2)) < 0.01)
                        {
                            // The edge test above holds when |tV1-aux|+|tV2-aux| equals |tV1-tV2|
                            // within 0.01, i.e. aux lies between tV1 and tV2; this line places the
                            // crossing by linear interpolation. Example: tV1=0, tV2=20, aux=10
                            // gives p1 + 0.5*(p2-p1). When tV1 equals tV2 equals aux the ratio is
                            // 0/0 and the point becomes NaN, which the NaN filter further down
                            // removes.
                            Vector3 aux2 = p1 + (p2 - p1) * (float)((aux - tV1) / (tV2 - tV1));
                            cor.Add(aux2);
                        }

                        // Same between-test and interpolation for the edge from the second to the
                        // third corner.
                        if (Math.Abs(Math.Abs(tV2 - aux) + Math.Abs(tV3 - aux) - Math.Abs(tV2 - tV3)) < 0.01)
                        {
                            Vector3 aux2 = p2 + (p3 - p2) * (float)((aux - tV2) / (tV3 - tV2));
                            cor.Add(aux2);
                        }

                        // Same for the edge from the third corner back to the first.
                        if (Math.Abs(Math.Abs(tV3 - aux) + Math.Abs(tV1 - aux) - Math.Abs(tV3 - tV1)) < 0.01)
                        {
                            Vector3 aux2 = p3 + (p1 - p3) * (float)((aux - tV3) / (tV1 - tV3));
                            cor.Add(aux2);
                        }

                        // Only a triangle cut on exactly two edges adds a segment; a crossing
                        // through a vertex can satisfy all three tests and is then skipped.
                        if (cor.Count == 2)
                        {
                            // The vector from the first crossing to the second. The samples below
                            // run along it.
                            Vector3 dist = cor[1] - cor[0];
                            // Samples the segment at t = 0..5, six points at steps of 0.2, so the
                            // nearest-point search below has more than the two ends to choose
                            // from.
                            for (int t = 0; t <= 5; t++)
                            {
                                // With t=5 the factor is 1.0, so both crossing points are
                                // included. Example: cor[0]=(0,0,0) and cor[1]=(5,0,0) give x = 0,
                                // 1, 2, 3, 4, 5.
                                listAuxIsolineAndTime.Last().points.Add(cor[0] + dist * 0.2f * t);

                            }
                        }
                    }

                    // The step is added after the scan. With min=5 and max=5 a single isoline at 5
                    // is built and the loop ends at 15.
                    aux += spaceIsoline;
                }

                // Cleans each isoline in place before empty ones are dropped.
                for (int v = 0; v < listAuxIsolineAndTime.Count; v++)
                {
                    // Distinct removes the shared endpoints that neighbouring triangles add twice
                    // along the same isoline.
                    listAuxIsolineAndTime[v].points = listAuxIsolineAndTime[v].points.Distinct().ToList();
                    if (listAuxIsolineAndTime[v].points.Count > 0)
                    {
                        // Checking X alone is enough, because a NaN interpolation factor makes
                        // every component of the point NaN.
                        listAuxIsolineAndTime[v].points = listAuxIsolineAndTime[v].points.Where(x => !float.IsNaN(x.X)).ToList();
                    }
                }

                if (listAuxIsolineAndTime.Count > 0)
                {
                    // Isolines with no points are dropped so that First() in the nearest-point
                    // search below always has a point to return.
                    listAuxIsolineAndTime = listAuxIsolineAndTime.Where(x => x.points.Count > 0).ToList();

                }

                // At least two isolines with different times are needed to take a time difference
                // per hole.
                if (listAuxIsolineAndTime.Count <= 1)
                {
                    // Returns before the buffers and before any hole value is written, so
                    // VelocityReliefIsoline keeps its earlier value on every hole.
                    return;
                }

                // Runs in allHoles order, so Points[i] and Velocity[i] belong to allHoles[i]. This
                // keeps the first triangulation's indices valid for Points during refinement.
                for (int i = 0; i < allHoles.Count; i++)
                {
                    // Captured for the lambdas below, which measure from this hole's
                    // PrimePosition.
                    Borehole.Borehole hole = allHoles[i];

                    // Finds the isoline whose closest point is nearest to the hole, keeping that
                    // point and its time.
                    var _p1 = listAuxIsolineAndTime.Select(x => new { x = x, distance = x.points.Select(k => new { k = k, dist = Vector3.Distance(new Vector3(hole.PrimePosition.Value.X, hole.PrimePosition.Value.Y, hole.PrimePosition.Value.Z), k) }).OrderBy(y => y.dist).First() }).OrderBy(x => x.distance.dist).First();

                    // Finds the nearest point on any other isoline, excluded by time, so the two
                    // times always differ.
                    var _p2 = listAuxIsolineAndTime.Where(x => x.time != _p1.x.time).Select(x => new { x = x, distance = x.points.Select(k => new { k = k, dist = Vector3.Distance(new Vector3(hole.PrimePosition.Value.X, hole.PrimePosition.Value.Y, hole.PrimePosition.Value.Z), k) }).OrderBy(y => y.dist).First() }).OrderBy(x => x.distance.dist).First();

                    // The nearest point on the closest isoline and the nearest point on the
                    // closest isoline with a different time.
                    Vector3 vector3 = _p1.distance.k;
                    Vector3 vector31 = _p2.distance.k;



                    // The same collar-level position that went into the triangulation, so the
                    // first set of indices addresses it.
                    Points.Add(new Vector3(allHoles[i].PrimePosition.Value.X, allHoles[i].PrimePosition.Value.Y, allHoles[i].PrimePosition.Value.Z));
                    // Local value is the time difference of the two isolines divided by the
                    // distance between their nearest points. Example: times 10 and 20 with points
                    // 4 apart give |10-20|/4 = 2.5. When both points coincide the distance is zero
                    // and the result is infinity.
                    Velocity.Add(Math.Abs((_p1.x.time - _p2.x.time) / Vector3.Distance(vector3, vector31)));
                    // Stored on the hole so updatePosition can interpolate it later without
                    // recalculating.
                    allHoles[i].VelocityReliefIsoline = Velocity.Last();
                }


                // Refines the mesh by adding the three edge midpoints of each triangle, with the
                // average of the two end values, then retriangulates, until there are at least
                // 1000 points. Points and Velocity must stay the same length, because the colour
                // loops below index both with the same i.
                if (Points.Count >= 3)
                {
                    // Cleared when a retriangulation fails or returns no triangles, which ends
                    // refinement.
                    bool more = true;
                    // The non-short-circuit & gives the same result as && here. The loop stops
                    // once a pass leaves at least 1000 points.
                    while (Points.Count < 1000 & more)
                    {
                        // Uses the indices of the previous triangulation. addMidpoint only
                        // appends, so those indices still point at the same Points entries.
                        for (int i = 0; i < _listVertices.indices.Count; i = i + 3)
                        {
                            // The position and value are halved and summed. Example: points
                            // (0,0,0) and (2,4,0) with values 1 and 3 give (1,2,0) with 2.
                            addMidpoint(Points[_listVertices.indices[i]] / 2 + Points[_listVertices.indices[i + 1]] / 2, Velocity[_listVertices.indices[i]] / 2 + Velocity[_listVertices.indices[i + 1]] / 2);

                            addMidpoint(Points[_listVertices.indices[i]] / 2 + Points[_listVertices.indices[i + 2]] / 2, Velocity[_listVertices.indices[i]] / 2 + Velocity[_listVertices.indices[i + 2]] / 2);

                            addMidpoint(Points[_listVertices.indices[i + 2]] / 2 + Points[_listVertices.indices[i + 1]] / 2, Velocity[_listVertices.indices[i + 2]] / 2 + Velocity[_listVertices.indices[i + 1]] / 2);
                        }
                        // Retriangulates the enlarged point set. The result feeds the next pass
                        // and, on exit, IndexFinal.
                        try
                        {
                            // The new triangulation supplies the indices for the next pass and for
                            // the final index buffer; an empty or failed triangulation clears
                            // Points, so no vertices are built.
                            _listVertices = TriangulationOperations.getTriangulation(Points);
                            if (_listVertices.indices.Count == 0)
                            {
                                more = false;
                                // Velocity is left as it is. With Points empty, both colour loops
                                // run zero times and no buffer is built.
                                Points = new List<Vector3>();
                            }
                        }
                        catch
                        {
                            more = false;
                            Points = new List<Vector3>();
                        }
                    }
                }
                else
                {
                    Points = new List<Vector3>();

                }


                // The band configuration is read again on every calculation, so saved changes
                // apply on the next run.
                List<DatabaseDefaultConfiguration> list = DatabaseExtraction.getAllJson();
                // True selects the built-in ramp further down. It is set when no stored bands
                // exist or the stored list is empty.
                bool exception = false;
                if (list.Any(x => x.configName == "reliefAuxJson"))
                {
                    // Colour bands come from the stored configuration as a list of ranges
                    // br1..br2, each with colour1 and colour2 written as "R.G.B".
                    List<reliefAux> values = JsonConvert.DeserializeObject<List<reliefAux>>(list.First(x => x.configName == "reliefAuxJson").stringValue);
                    // An empty stored list is handled like a missing one.
                    if (values.Count == 0)
                    {
                        exception = true;
                    }
                    else
                    {
                        // Points and Velocity share the index, so each vertex takes the value
                        // computed for its point.
                        for (int i = 0; i < Points.Count; i++)
                        {
                            Color ColorVertex = new Color();

                            // Negative values take the first band's start colour, values at or
                            // above the last br2 take the last band's end colour, and anything
                            // else is blended inside the first band whose br2 is above it.
                            if (Velocity[i] < 0)
                            {
                                // Colours are stored as "R.G.B" text, and each part is parsed as
                                // an int channel.
                                string[] value = values.First().color1.Split('.');
                                ColorVertex = new Color(System.Convert.ToInt32(value[0]), System.Convert.ToInt32(value[1]), System.Convert.ToInt32(value[2]));

                            }
                            else if (Velocity[i] >= values.Last().br2)
                            {
                                string[] value = values.Last().color2.Split('.');
                                ColorVertex = new Color(System.Convert.ToInt32(value[0]), System.Convert.ToInt32(value[1]), System.Convert.ToInt32(value[2]));
                            }
                            else
                            {
                                // Bands are checked in stored order, and the first band whose br2
                                // exceeds the value is used, so the stored order decides the
                                // result.
                                for (int j = 0; j < values.Count; j++)
                                {
                                    if (Velocity[i] < values[j].br2)
                                    {
                                        // Blend weight inside the band. Example: br1=10, br2=20,
                                        // value 15 gives 0.5, halfway between color1 and color2.
                                        float amount = (float)((velocity[i] - values[j].br1) / (values[j].br2 - values[j].br1));

                                        string[] value1 = values[j].color1.Split('.');
                                        string[] val2 = values[j].color2.Split('.');

                                        // Dividing by 1.0 and casting back leaves each parsed
                                        // channel unchanged. Lerp mixes the band's two colours by
                                        // amount.
                                        ColorVertex = Color.Lerp(new Color((int)(System.Convert.ToInt32(value1[0]) / 1.0), (int)(System.Convert.ToInt32(value1[1]) / 1.0), (int)(System.Convert.ToInt32(value1[2]) / 1.0)), new Color((int)(System.Convert.ToInt32(val2[0]) / 1.0), (int)(System.Convert.ToInt32(val2[1]) / 1.0), (int)(System.Convert.ToInt32(val2[2]) / 1.0)), amount);
                                        break;
                                    }
                                }
                            }

                            // Every vertex starts with normal UnitZ; the recalculation below
                            // replaces it.
                            VertexPositionColorNormal.Add(new VertexPositionColorNormal() { Position = Points[i], Color = ColorVertex, Normal = Vector3.UnitZ });
                        }
                    }
                }
                else
                {
                    exception = true;
                }

                // Built-in scale used when no band configuration exists or it is empty. Each range
                // blends linearly between two fixed colours; ranges are half-open [low, high).
                // Values of 75 and above, and NaN, keep the Black set first.
                if (exception)
                {
                    for (int i = 0; i < Points.Count; i++)
                    {
                        Color ColorVertex = new Color();


                        ColorVertex = Color.Black;

                        // Every value below 2.5 takes this first range, including negatives.
                        if (Velocity[i] < 2.5)
                        {
                            // Below 2.5 the weight is value/2.5, so 1.25 gives 0.5.
                            float amount = (float)Velocity[i] / 2.5f;
                            ColorVertex = Color.Lerp(new Color(255, 0, 0), new Color(255, 0, 90), amount);
                        }

                        // The ranges do not overlap, so at most one of these tests changes the
                        // colour set above.
                        if (Velocity[i] < 5 && Velocity[i] >= 2.5)
                        {
                            float amount = ((float)Velocity[i] - 2.5f) / 2.5f;
                            ColorVertex = Color.Lerp(new Color(255, 0, 90), new Color(255, 0, 180), amount);
                        }

                        if (Velocity[i] < 7.5 && Velocity[i] >= 5)
                        {
                            float amount = ((float)Velocity[i] - 5f) / 2.5f;
                            ColorVertex = Color.Lerp(new Color(255, 0, 180), new Color(245, 0, 255), amount);
                        }

                        if (Velocity[i] < 10 && Velocity[i] >= 7.5)
                        {
                            float amount = ((float)Velocity[i] - 7.5f) / 2.5f;
                            ColorVertex = Color.Lerp(new Color(245, 0, 255), new Color(125, 0, 255), amount);
                        }

                        if (Velocity[i] < 15 && Velocity[i] >= 10)
                        {
                            float amount = ((float)Velocity[i] - 10f) / 5f;
                            ColorVertex = Color.Lerp(new Color(125, 0, 255), new Color(13, 0, 255), amount);
                        }

                        if (Velocity[i] < 20 && Velocity[i] >= 15)
                        {
                            float amount = ((float)Velocity[i] - 15f) / 5f;
                            ColorVertex = Color.Lerp(new Color(13, 0, 255), new Color(0, 96, 255), amount);
                        }

                        if (Velocity[i] < 25 && Velocity[i] >= 20)
                        {
                            float amount = ((float)Velocity[i] - 20f) / 5f;
                            ColorVertex = Color.Lerp(new Color(0, 96, 255), new Color(0, 186, 255), amount);
                        }

                        if (Velocity[i] < 30 && Velocity[i] >= 25)
                        {
                            float amount = ((float)Velocity[i] - 25f) / 5f;
                            ColorVertex = Color.Lerp(new Color(0, 186, 255), new Color(0, 255, 186), amount);
                        }

                        if (Velocity[i] < 35 && Velocity[i] >= 30)
                        {
                            float amount = ((float)Velocity[i] - 30f) / 5f;
                            ColorVertex = Color.Lerp(new Color(0, 255, 186), new Color(0, 255, 84), amount);
                        }

                        if (Velocity[i] < 40 && Velocity[i] >= 35)
                        {
                            float amount = ((float)Velocity[i] - 35f) / 5f;
                            ColorVertex = Color.Lerp(new Color(0, 255, 84), new Color(36, 255, 0), amount);
                        }


                        if (Velocity[i] < 45 && Velocity[i] >= 40)
                        {
                            float amount = ((float)Velocity[i] - 40f) / 5f;
                            ColorVertex = Color.Lerp(new Color(36, 255, 0), new Color(138, 255, 0), amount);
                        }

                        if (Velocity[i] < 50 && Velocity[i] >= 45)
                        {
                            float amount = ((float)Velocity[i] - 45f) / 5f;
                            ColorVertex = Color.Lerp(new Color(138, 255, 0), new Color(228, 255, 0), amount);
                        }

                        // From 50 upward the ranges widen to 10 and then 15 units.
                        if (Velocity[i] < 60 && Velocity[i] >= 50)
                        {
                            float amount = ((float)Velocity[i] - 50f) / 10f;
                            ColorVertex = Color.Lerp(new Color(228, 255, 0), new Color(255, 156, 0), amount);
                        }

                        if (Velocity[i] < 75 && Velocity[i] >= 60)
                        {
                            float amount = ((float)Velocity[i] - 60f) / 15f;
                            // The last range fades to black across 60..75, so 67.5 is half-way.
                            ColorVertex = Color.Lerp(new Color(255, 156, 0), Color.Black, amount);
                        }

                        // Added even when no range matched, with the Black default.
                        VertexPositionColorNormal.Add(new VertexPositionColorNormal() { Position = Points[i], Color = ColorVertex, Normal = Vector3.UnitZ });
                    }
                }
                // Normals are recalculated only when there are vertices. Otherwise IndexFinal
                // keeps its earlier indices.
                if (VertexPositionColorNormal.Count > 0)
                {
                    // Normals are recalculated from the triangle indices; the UnitZ set per vertex
                    // above is only a starting value.
                    VertexPositionColorNormal = TriangulationOperations.CalculateNormalsWithoutTouchTerrain(VertexPositionColorNormal, _listVertices.indices, Main);
                    // These indices come from the last triangulation of Points, in the same order
                    // as the vertex list.
                    IndexFinal = _listVertices.indices;
                }

                // Cleared first, so when no vertices were built the mesh stops drawing instead of
                // keeping old buffers.
                vertexBuffer = null;
                indexBuffer = null;
                if (VertexPositionColorNormal.Count > 0)
                {
                    // Sized to the vertex list. Each vertex is copied field by field into the
                    // array that goes to the device.
                    vertexBuffer = new VertexBuffer(Main.getXNA().getDevice(), typeof(VertexPositionColorNormal), VertexPositionColorNormal.Count, BufferUsage.WriteOnly);
                    vertexBuffer.SetData(VertexPositionColorNormal.Select(x => new VertexPositionColorNormal()
                    {
                        Color = x.Color,
                        Normal = x.Normal,
                        Position = x.Position
                    }).ToArray());
                    // Same geometry with every vertex black, kept in a separate buffer from the
                    // coloured one.
                    vertexBufferTriangles = new VertexBuffer(Main.getXNA().getDevice(), typeof(VertexPositionColorNormal), VertexPositionColorNormal.Count, BufferUsage.WriteOnly);
                    // The black copy is built from the same list, so its vertex order and count
                    // match the coloured buffer.
                    vertexBufferTriangles.SetData(VertexPositionColorNormal.Select(x => new VertexPositionColorNormal()
                    {
                        Color = Color.Black,
                        Normal = x.Normal,
                        Position = x.Position
                    }).ToArray());


                    // 32-bit indices allow vertex counts above 65535 to be addressed.
                    IndexBuffer indexBufferAux = new IndexBuffer(Main.getXNA().getDevice(), typeof(int), IndexFinal.Count, BufferUsage.WriteOnly);
                    // The buffer is assigned to indexBuffer only after SetData succeeds.
                    indexBufferAux.SetData(IndexFinal.Select(x => x).ToList().ToArray());
                    indexBuffer = indexBufferAux;

                    // A request that came in while the worker was busy is run now that this result
                    // is ready.
                    if (repeat)
                    {
                        repeat = false;
                        // RunWorkerAsync throws when the worker is already running, so IsBusy
                        // decides whether to start now or leave repeat set.
                        if (BackgroundWorkerCalculate.IsBusy)
                        {
                            repeat = true;
                        }
                        else
                        {
                            BackgroundWorkerCalculate.RunWorkerAsync();
                        }
                    }

                    // Called only after new buffers were built in this path.
                    Main.IsolineGenericToTerrain.prepareIsolinesRelief(Main);
                }
            }
            catch(Exception )
            {

            }
        }

        /// <summary>
        /// Moves PrimePosition of each hole along its collar-to-toe direction by Length minus
        /// PrimePositionAltitud, then sets Z back to the collar height, so the triangulation works
        /// on collar-level points.
        /// </summary>
        void updateAllHoles()
        {
            // A failure on any hole ends the loop, and holes already processed keep their new
            // PrimePosition.
            try
            {

                // The holes in allHoles are the terrain's own objects taken from BoreholesList, so
                // PrimePosition changes on them directly.
                foreach (Borehole.Borehole h in allHoles)
                {
                    // Holes without a PrimePosition are skipped and keep no value.
                    if (h.PrimePosition.HasValue)
                    {
                        // Unit direction from collar to toe. When the toe equals the collar, the
                        // zero vector normalizes to non-finite components.
                        Vector3 final = h.getToePosition() - h.Position;
                        final.Normalize();

                        // Example: collar (0,0,100), toe (6,0,92), Length 10, PrimePositionAltitud
                        // 0. The direction is (0.6,0,-0.8), aux is (6,0,92), and the stored point
                        // becomes (6,0,100).
                        Vector3 aux = h.Position + (final * (h.Length - h.PrimePositionAltitud));
                        // Only the plan offset along the hole is kept. Z always becomes the collar
                        // height, whatever the hole's dip.
                        h.PrimePosition = new Vector3(aux.X, aux.Y, h.Position.Z);
                    }
                }
            } catch
            {

            }
        }

        /// <summary>
        /// Worker body. It fills VertexPositionColorNormal and IndexFinal only; the graphics
        /// buffers are made in RunWorkerCompleted.
        /// </summary>
        private void BackgroundWorkerCalculate_DoWork(object sender, DoWorkEventArgs e)
        {
            // Any exception ends the run quietly. RunWorkerCompleted then builds from whatever the
            // vertex list holds at that moment.
            try
            {
                // The list as it stood when the run started. updateAllHoles still reads the field.
                List<Borehole.Borehole> allHoles = this.allHoles;
                updateAllHoles();

                // Replaced on the worker thread and read by RunWorkerCompleted. An early return
                // below leaves it empty, and the completion handler then sets the buffers to null.
                VertexPositionColorNormal = new List<VertexPositionColorNormal>();

                // From here the steps match CalculateWithoutThread one for one. A change to one
                // body needs the same change in the other for both paths to give the same mesh.
                MyTriangulationStructure.ListVector3AndIndex _listVertices = TriangulationOperations.getTriangulation(allHoles.Select(x => new Vector3(x.PrimePosition.Value.X, x.PrimePosition.Value.Y, x.PrimePosition.Value.Z)).ToList());
                if (_listVertices.originalVertices.Count != _listVertices.vertices.Count)
                {
                    return;
                }
                Hull = ConvexHull.getPoly(allHoles.Select(x => new Vector3(x.PrimePosition.Value.X, x.PrimePosition.Value.Y, x.PrimePosition.Value.Z)).ToList());

                Velocity = new List<double>();
                Points = new List<Vector3>();

                listAuxIsolineAndTime = new List<auxIsolineAndTime>();
                double min = allHoles.Min(x => x.DetonatingTime);
                double max = allHoles.Max(x => x.DetonatingTime);

                double aux = min;

                double spaceIsoline = 10;

                // Same isoline sweep as the synchronous path: one isoline every 10 time units
                // starting at min.
                while (aux <= max)
                {
                    listAuxIsolineAndTime.Add(new auxIsolineAndTime() { points = new List<Vector3>(), time = aux });
                    for (int i = 0; i < _listVertices.indices.Count; i = i + 3)
                    {

                        Vector3 p1 = _listVertices.vertices[_listVertices.indices[i]];
                        Vector3 p2 = _listVertices.vertices[_listVertices.indices[i + 1]];
                        Vector3 p3 = _listVertices.vertices[_listVertices.indices[i + 2]];

                        double tV1 = allHoles[_listVertices.indices[i]].DetonatingTime;
                        double tV2 = allHoles[_listVertices.indices[i + 1]].DetonatingTime;
                        double tV3 = allHoles[_listVertices.indices[i + 2]].DetonatingTime;


                        List<Vector3> cor = new List<Vector3>();

                        if (Math.Abs(Math.Abs(tV1 - aux) + Math.Abs(tV2 - aux) - Math.Abs(tV1 - tV2)) < 0.01)
                        {
                            Vector3 aux2 = p1 + (p2 - p1) * (float)((aux - tV1) / (tV2 - tV1));
                            cor.Add(aux2);
                        }

                        if (Math.Abs(Math.Abs(tV2 - aux) + Math.Abs(tV3 - aux) - Math.Abs(tV2 - tV3)) < 0.01)
                        {
                            Vector3 aux2 = p2 + (p3 - p2) * (float)((aux - tV2) / (tV3 - tV2));
                            cor.Add(aux2);
                        }

                        if (Math.Abs(Math.Abs(tV3 - aux) + Math.Abs(tV1 - aux) - Math.Abs(tV3 - tV1)) < 0.01)
                        {
                            Vector3 aux2 = p3 + (p1 - p3) * (float)((aux - tV3) / (tV1 - tV3));
                            cor.Add(aux2);
                        }

                        // As in the synchronous path, only triangles cut on exactly two edges add
                        // points.
                        if (cor.Count == 2)
                        {
                            Vector3 dist = cor[1] - cor[0];
                            for (int t = 0; t <= 5; t++)
                            {
                                listAuxIsolineAndTime.Last().points.Add(cor[0] + dist * 0.2f * t);

                            }
                        }
                    }

                    aux += spaceIsoline;
                }

                for (int v = 0; v < listAuxIsolineAndTime.Count; v++)
                {
                    listAuxIsolineAndTime[v].points = listAuxIsolineAndTime[v].points.Distinct().ToList();
                    if (listAuxIsolineAndTime[v].points.Count > 0)
                    {
                        listAuxIsolineAndTime[v].points = listAuxIsolineAndTime[v].points.Where(x => !float.IsNaN(x.X)).ToList();
                    }
                }

                if (listAuxIsolineAndTime.Count > 0)
                {
                    listAuxIsolineAndTime = listAuxIsolineAndTime.Where(x => x.points.Count > 0).ToList();

                }

                // With one isoline or none no hole value can be formed, and RunWorkerCompleted
                // will then clear the buffers.
                if (listAuxIsolineAndTime.Count <= 1)
                {
                    return;
                }

                for (int i = 0; i < allHoles.Count; i++)
                {
                    Borehole.Borehole hole = allHoles[i];

                    // Every point of every isoline is measured for each hole, so the cost grows
                    // with holes times isoline points.
                    var _p1 = listAuxIsolineAndTime.Select(x => new { x = x, distance = x.points.Select(k => new { k = k, dist = Vector3.Distance(new Vector3(hole.PrimePosition.Value.X, hole.PrimePosition.Value.Y, hole.PrimePosition.Value.Z), k) }).OrderBy(y => y.dist).First() }).OrderBy(x => x.distance.dist).First();
                    

                    var _p2 = listAuxIsolineAndTime.Where(x => x.time != _p1.x.time).Select(x => new { x = x, distance = x.points.Select(k => new { k = k, dist = Vector3.Distance(new Vector3(hole.PrimePosition.Value.X, hole.PrimePosition.Value.Y, hole.PrimePosition.Value.Z), k) }).OrderBy(y => y.dist).First() }).OrderBy(x => x.distance.dist).First();

                    Vector3 vector3 = _p1.distance.k;
                    Vector3 vector31 = _p2.distance.k;

                    Points.Add(new Vector3(allHoles[i].PrimePosition.Value.X, allHoles[i].PrimePosition.Value.Y, allHoles[i].PrimePosition.Value.Z));
                    // Coincident nearest points give infinity here. That colours as the last
                    // band's color2 with stored bands, or Black on the built-in ramp.
                    Velocity.Add(Math.Abs((_p1.x.time - _p2.x.time) / Vector3.Distance(vector3, vector31)));
                    // Written on the hole objects, where the pointer lookup reads it without
                    // rerunning the calculation.
                    allHoles[i].VelocityReliefIsoline = Velocity.Last();
                }


                if (Points.Count >= 3)
                {
                    bool more = true;
                    // Same refinement loop as the synchronous path, with the same 1000-point
                    // target.
                    while (Points.Count < 1000 & more)
                    {
                        for (int i = 0; i < _listVertices.indices.Count; i = i + 3)
                        {
                            addMidpoint(Points[_listVertices.indices[i]] / 2 + Points[_listVertices.indices[i + 1]] / 2, Velocity[_listVertices.indices[i]] / 2 + Velocity[_listVertices.indices[i + 1]] / 2);

                            addMidpoint(Points[_listVertices.indices[i]] / 2 + Points[_listVertices.indices[i + 2]] / 2, Velocity[_listVertices.indices[i]] / 2 + Velocity[_listVertices.indices[i + 2]] / 2);

                            addMidpoint(Points[_listVertices.indices[i + 2]] / 2 + Points[_listVertices.indices[i + 1]] / 2, Velocity[_listVertices.indices[i + 2]] / 2 + Velocity[_listVertices.indices[i + 1]] / 2);
                        }
                        try
                        {
                            _listVertices = TriangulationOperations.getTriangulation(Points);
                            if (_listVertices.indices.Count == 0)
                            {
                                more = false;
                                Points = new List<Vector3>();
                            }
                        }
                        catch
                        {
                            more = false;
                            Points = new List<Vector3>();
                        }
                    }
                }
                else
                {
                    Points = new List<Vector3>();
                    
                }

                List<DatabaseDefaultConfiguration> list = DatabaseExtraction.getAllJson();
                bool exception = false;
                if (list.Any(x => x.configName == "reliefAuxJson"))
                {
                    // Same band handling as the synchronous path: first band color1 below zero,
                    // last band color2 at or above the last br2.
                    List<reliefAux> values = JsonConvert.DeserializeObject<List<reliefAux>>(list.First(x => x.configName == "reliefAuxJson").stringValue);
                    if (values.Count == 0)
                    {
                        exception = true;
                    }
                    else
                    {
                        for (int i = 0; i < Points.Count; i++)
                        {
                            Color ColorVertex = new Color();

                            if (Velocity[i] < 0)
                            {
                                string[] value = values.First().color1.Split('.');
                                ColorVertex = new Color(System.Convert.ToInt32(value[0]), System.Convert.ToInt32(value[1]), System.Convert.ToInt32(value[2]));

                            }
                            else if (Velocity[i] >= values.Last().br2)
                            {
                                string[] value = values.Last().color2.Split('.');
                                ColorVertex = new Color(System.Convert.ToInt32(value[0]), System.Convert.ToInt32(value[1]), System.Convert.ToInt32(value[2]));
                            }
                            else
                            {
                                for (int j = 0; j < values.Count; j++)
                                {
                                    if (Velocity[i] < values[j].br2)
                                    {
                                        // velocity is the backing field of Velocity, so this reads
                                        // the same list.
                                        float amount = (float)((velocity[i] - values[j].br1) / (values[j].br2 - values[j].br1));

                                        string[] value1 = values[j].color1.Split('.');
                                        string[] val2 = values[j].color2.Split('.');

                                        ColorVertex = Color.Lerp(new Color((int)(System.Convert.ToInt32(value1[0]) / 1.0), (int)(System.Convert.ToInt32(value1[1]) / 1.0), (int)(System.Convert.ToInt32(value1[2]) / 1.0)), new Color((int)(System.Convert.ToInt32(val2[0]) / 1.0), (int)(System.Convert.ToInt32(val2[1]) / 1.0), (int)(System.Convert.ToInt32(val2[2]) / 1.0)), amount);
                                        break;
                                    }
                                }
                            }

                            VertexPositionColorNormal.Add(new VertexPositionColorNormal() { Position = Points[i], Color = ColorVertex, Normal = Vector3.UnitZ });
                        }
                    }
                }
                else
                {
                    exception = true;
                }

                // Same built-in ramp as the synchronous path, over 0 to 75 with Black beyond.
                if (exception)
                {
                    for (int i = 0; i < Points.Count; i++)
                    {
                        Color ColorVertex = new Color();


                        ColorVertex = Color.Black;

                        if (Velocity[i] < 2.5)
                        {
                            float amount = (float)Velocity[i] / 2.5f;
                            ColorVertex = Color.Lerp(new Color(255, 0, 0), new Color(255, 0, 90), amount);
                        }

                        if (Velocity[i] < 5 && Velocity[i] >= 2.5)
                        {
                            float amount = ((float)Velocity[i] - 2.5f) / 2.5f;
                            ColorVertex = Color.Lerp(new Color(255, 0, 90), new Color(255, 0, 180), amount);
                        }

                        if (Velocity[i] < 7.5 && Velocity[i] >= 5)
                        {
                            float amount = ((float)Velocity[i] - 5f) / 2.5f;
                            ColorVertex = Color.Lerp(new Color(255, 0, 180), new Color(245, 0, 255), amount);
                        }

                        if (Velocity[i] < 10 && Velocity[i] >= 7.5)
                        {
                            float amount = ((float)Velocity[i] - 7.5f) / 2.5f;
                            ColorVertex = Color.Lerp(new Color(245, 0, 255), new Color(125, 0, 255), amount);
                        }

                        if (Velocity[i] < 15 && Velocity[i] >= 10)
                        {
                            float amount = ((float)Velocity[i] - 10f) / 5f;
                            ColorVertex = Color.Lerp(new Color(125, 0, 255), new Color(13, 0, 255), amount);
                        }

                        if (Velocity[i] < 20 && Velocity[i] >= 15)
                        {
                            float amount = ((float)Velocity[i] - 15f) / 5f;
                            ColorVertex = Color.Lerp(new Color(13, 0, 255), new Color(0, 96, 255), amount);
                        }

                        if (Velocity[i] < 25 && Velocity[i] >= 20)
                        {
                            float amount = ((float)Velocity[i] - 20f) / 5f;
                            ColorVertex = Color.Lerp(new Color(0, 96, 255), new Color(0, 186, 255), amount);
                        }

                        if (Velocity[i] < 30 && Velocity[i] >= 25)
                        {
                            float amount = ((float)Velocity[i] - 25f) / 5f;
                            ColorVertex = Color.Lerp(new Color(0, 186, 255), new Color(0, 255, 186), amount);
                        }

                        if (Velocity[i] < 35 && Velocity[i] >= 30)
                        {
                            float amount = ((float)Velocity[i] - 30f) / 5f;
                            ColorVertex = Color.Lerp(new Color(0, 255, 186), new Color(0, 255, 84), amount);
                        }

                        if (Velocity[i] < 40 && Velocity[i] >= 35)
                        {
                            float amount = ((float)Velocity[i] - 35f) / 5f;
                            ColorVertex = Color.Lerp(new Color(0, 255, 84), new Color(36, 255, 0), amount);
                        }


                        if (Velocity[i] < 45 && Velocity[i] >= 40)
                        {
                            float amount = ((float)Velocity[i] - 40f) / 5f;
                            ColorVertex = Color.Lerp(new Color(36, 255, 0), new Color(138, 255, 0), amount);
                        }

                        if (Velocity[i] < 50 && Velocity[i] >= 45)
                        {
                            float amount = ((float)Velocity[i] - 45f) / 5f;
                            ColorVertex = Color.Lerp(new Color(138, 255, 0), new Color(228, 255, 0), amount);
                        }

                        if (Velocity[i] < 60 && Velocity[i] >= 50)
                        {
                            float amount = ((float)Velocity[i] - 50f) / 10f;
                            ColorVertex = Color.Lerp(new Color(228, 255, 0), new Color(255, 156, 0), amount);
                        }

                        if (Velocity[i] < 75 && Velocity[i] >= 60)
                        {
                            float amount = ((float)Velocity[i] - 60f) / 15f;
                            ColorVertex = Color.Lerp(new Color(255, 156, 0), Color.Black, amount);
                        }

                        VertexPositionColorNormal.Add(new VertexPositionColorNormal() { Position = Points[i], Color = ColorVertex, Normal = Vector3.UnitZ });
                    }
                }
                // Only normals and indices are prepared here. No graphics object is created on the
                // worker thread.
                if (VertexPositionColorNormal.Count > 0)
                {
                    VertexPositionColorNormal = TriangulationOperations.CalculateNormalsWithoutTouchTerrain(VertexPositionColorNormal, _listVertices.indices, Main);
                    IndexFinal = _listVertices.indices;
                }
            }
            catch(Exception )
            {

            }
        }

        /// <summary>
        /// Runs after the worker finishes and builds the vertex and index buffers from the worker's
        /// output.
        /// </summary>
        private void BackgroundWorkerCalculate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Any exception here leaves the buffers in whatever state they reached, and repeat is
            // then not processed.
            try
            {
                vertexBuffer = null;
                indexBuffer = null;
                // An empty vertex list, from an early return or a failed run, leaves both main
                // buffers null, so nothing is drawn.
                if (VertexPositionColorNormal.Count > 0)
                {
                    vertexBuffer = new VertexBuffer(Main.getXNA().getDevice(), typeof(VertexPositionColorNormal), VertexPositionColorNormal.Count, BufferUsage.WriteOnly);
                    vertexBuffer.SetData(VertexPositionColorNormal.Select(x => new VertexPositionColorNormal()
                    {
                        Color = x.Color,
                        Normal = x.Normal,
                        Position = x.Position
                    }).ToArray());
                    // The black copy is rebuilt together with the coloured buffer, in the same
                    // vertex order.
                    vertexBufferTriangles = new VertexBuffer(Main.getXNA().getDevice(), typeof(VertexPositionColorNormal), VertexPositionColorNormal.Count, BufferUsage.WriteOnly);
                    vertexBufferTriangles.SetData(VertexPositionColorNormal.Select(x => new VertexPositionColorNormal()
                    {
                        Color = Color.Black,
                        Normal = x.Normal,
                        Position = x.Position
                    }).ToArray());


                    IndexBuffer indexBufferAux = new IndexBuffer(Main.getXNA().getDevice(), typeof(int), IndexFinal.Count, BufferUsage.WriteOnly);
                    indexBufferAux.SetData(IndexFinal.Select(x => x).ToList().ToArray());
                    indexBuffer = indexBufferAux;

                    // Called only when new buffers were built.
                    Main.IsolineGenericToTerrain.prepareIsolinesRelief(Main);
                }

                // Checked whether or not buffers were built, so a queued request runs even after a
                // failed or empty run.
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
            } catch
            {

            }
        }

        private void BackgroundWorkerCalculate_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        /// <summary>
        /// Set by Calculate when a request arrives during a run. It is cleared when the queued run
        /// starts.
        /// </summary>
        public bool repeat;

        /// <summary>
        /// Shallow copy: the lists and graphics buffers are shared with this instance.
        /// </summary>
        public MapColorsDetonatingTimeByIsoline getCopy()
        {
            
            // The worker fields are not copied, so the copy creates its own workers on first use
            // and does not share pending runs.
            MapColorsDetonatingTimeByIsoline result = new MapColorsDetonatingTimeByIsoline(Main)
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
                VertexPositionColorNormal = VertexPositionColorNormal,
                listAuxIsolineAndTime = listAuxIsolineAndTime,

            };
            return result;

        }

        /// <summary>
        /// Written by updatePosition on the caller's thread and read by the lookup worker while it
        /// runs.
        /// </summary>
        Vector3 positionActual;
        /// <summary>
        /// Stores the pointer position and, when ShowVelocityByIsoline is set, starts the lookup
        /// worker. A call made while that worker is busy stores the position but does not start a
        /// new lookup.
        /// </summary>
        public void updatePosition(Vector3 v)
        {
            // Stored before the configuration check, so the latest position is kept even when no
            // lookup runs.
            positionActual = v;


            if (!Main.getConfiguration().ShowVelocityByIsoline)
                return;

            // Created on first use, with DoWork and RunWorkerCompleted attached once.
            if(BackgroundWorker == null)
            {
                BackgroundWorker = new System.ComponentModel.BackgroundWorker();
                BackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker_DoWork);
                BackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker_RunWorkerCompleted);
            }

            // A position that arrives while a lookup runs is not processed on its own. The next
            // call after the run ends uses the latest stored position.
            if (!BackgroundWorker.IsBusy)
            {
                BackgroundWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Plan outline of the collar-level hole points from the last calculation. It is empty
        /// until a calculation reaches the hull step.
        /// </summary>
        public List<Vector3> Hull = new List<Vector3>();

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {

                // Without a built mesh the lookup only resets the label.
                if (vertexBuffer != null)
                {
                    // Three holes are needed, because the lookup reads lista[0] to lista[2].
                    if (allHoles.Count > 2)
                    {
                        // Outside the hole hull the label is reset to "Info:".
                        if (Mathes.VerifyIfPointIsInsidePolygon(Hull, positionActual))
                        {
                            double velocityWithIsoline = 0;
                            // Picks the three holes nearest in plan, ignoring Z.
                            List<Borehole.Borehole> lista = allHoles.Select(x => new { x = x, distance = Vector3.Distance(new Vector3(x.Position.X, x.Position.Y, 0), new Vector3(positionActual.X, positionActual.Y, 0)) }).OrderBy(x => x.distance).Take(3).Select(x => x.x).ToList();

                            // Holes are picked by plan distance, but these weights use the full 3D
                            // distance to each hole's Position, not to its PrimePosition.
                            float p1 = Vector3.Distance(positionActual, lista[0].Position);
                            float p2 = Vector3.Distance(positionActual, lista[1].Position);
                            float p3 = Vector3.Distance(positionActual, lista[2].Position);

                            // Within 0.001 of a hole the value is taken from VelocityRelief, not
                            // VelocityReliefIsoline, which also avoids dividing by zero.
                            if (p1 < 0.001)
                            {
                                velocityWithIsoline = lista[0].VelocityRelief;
                            }
                            else if (p2 < 0.001)
                            {
                                velocityWithIsoline = lista[1].VelocityRelief;
                            }
                            else if (p3 < 0.001)
                            {
                                velocityWithIsoline = lista[2].VelocityRelief;
                            }
                            else
                            {
                                // Inverse-distance weighting of the three nearest holes. Example:
                                // values 2 and 4 at distances 1 and 1, plus 6 at distance 2, give
                                // (2+4+3)/(1+1+0.5) = 3.6.
                                velocityWithIsoline = ((lista[0].VelocityReliefIsoline / p1) + (lista[1].VelocityReliefIsoline / p2) + (lista[2].VelocityReliefIsoline / p3)) / ((1f / p1) + (1f / p2) + (1f / p3));
                            }

                            // The configured unit system chooses the label text and the factor
                            // applied.
                            if (Main.getConfiguration().IsMetric)
                            {
                                e.Result = "Relief (ms/m): " + string.Format("{0:0.0}", velocityWithIsoline);
                            }
                            else
                            {
                                // Non-metric display multiplies the value by 0.30479999.
                                e.Result = "Relief (ft/m): " + string.Format("{0:0.0}", velocityWithIsoline * 0.30479999);
                            }
                        }
                        else
                        {
                            // The pointer is outside Hull, so no value is interpolated.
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
            catch
            {

            }
        }

        /// <summary>
        /// Raised through the synchronization context captured when updatePosition started the
        /// worker.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // DoWork catches its own exceptions, so a failed lookup leaves Result null and the
            // label keeps its previous text.
            if (e.Error == null && e.Result != null)
            {
                // Shows the text built in DoWork, either the relief value with its unit or
                // "Info:".
                Main.getLabelInfo().Text = (string)e.Result;
            }
        }

        /// <summary>
        /// Adds a refinement point with its value and keeps Points and Velocity the same length.
        /// </summary>
        private void addMidpoint(Vector3 point, double value)
        {
            // Contains compares Vector3 values exactly. A midpoint shared by two neighbouring
            // triangles is skipped the second time, because a/2+b/2 and b/2+a/2 give the same
            // floats.
            if (!Points.Contains(point))
            {
                Points.Add(point);
                Velocity.Add(value);
            }
        }

    }
}
