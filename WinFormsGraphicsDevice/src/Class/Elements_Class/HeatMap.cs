/*
 * Builds a coloured, triangulated surface over the terrain's non-Ghost boreholes, colouring each
 * vertex by one borehole quantity that TypeHeatMap selects through getValue. Calculate takes a
 * snapshot of the holes and starts BackgroundWorkerCalculate. Its DoWork handler triangulates the
 * holes, checks that the value range gives more than one isoline level, refines the mesh with edge
 * midpoints and colours each point from a stored or a default legend. RunWorkerCompleted then
 * turns the vertex and index lists into GPU buffers, reruns the calculation if one was requested
 * meanwhile, and shows the legend form. A second worker, started by updatePosition, interpolates
 * the value under the cursor and writes it to the main label.
 */
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Class.Database;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Triangulation;
using WinFormsGraphicsDevice.Controles;
using static WinFormsGraphicsDevice.XNAControl;

using MyTriangulationStructure = WinFormsGraphicsDevice.Class.Triangulation.MyTriangulationStructure;
namespace WinFormsGraphicsDevice.Class.Elements_Class
{
    /// <summary>
    /// Points, Velocity and VertexPositionColorNormal are parallel lists indexed by the same vertex
    /// number, and IndexFinal holds triangles as triples of those numbers; the worker threads and
    /// the completed handler all read and replace these fields.
    /// </summary>
    public class HeatMap
    {
        private Main Main;
        /// <summary>
        /// Legend bands shown by LegendRelief after a run, filled either from the stored
        /// heatMapJson configuration or from the default 14-band palette.
        /// </summary>
        private List<reliefAux> listLegend = new List<reliefAux>();
        /// <summary>
        /// Snapshot of the non-Ghost holes taken by Calculate when a run starts; triangulation
        /// vertex i corresponds to allHoles[i], so the list must keep its order during a run.
        /// </summary>
        private List<Borehole.Borehole> allHoles = new List<Borehole.Borehole>();
        /// <summary>
        /// Value of each entry in Points at the same index: the holes come first, then the
        /// refinement midpoints.
        /// </summary>
        private List<double> velocity = new List<double>();
        private List<Vector3> points = new List<Vector3>();
        /// <summary>
        /// Coloured vertices built by the calculation worker; emptied at the start of each run, so
        /// a run that stops early leaves it empty and the completed handler then leaves the buffers
        /// null.
        /// </summary>
        private List<VertexPositionColorNormal> VertexPositionColorNormal = new List<VertexPositionColorNormal>();
        private List<int> indexFinal = new List<int>();
        /// <summary>
        /// One entry per isoline level with its sampled crossing points; DoWork stops when fewer
        /// than two levels have any points.
        /// </summary>
        private List<auxIsolineAndTime> listAuxIsolineAndTime = new List<auxIsolineAndTime>();
        /// <summary>
        /// Convex hull of the prime positions; the hover worker reports a value only for cursor
        /// positions inside it.
        /// </summary>
        public List<Vector3> Hull = new List<Vector3>();
        public typeHeatMap TypeHeatMap;
        public VertexBuffer vertexBuffer;
        /// <summary>
        /// Same vertices as vertexBuffer, but every colour is black.
        /// </summary>
        public VertexBuffer vertexBufferTriangles;
        public IndexBuffer indexBuffer;
        /// <summary>
        /// Worker for the cursor readout started by updatePosition; it is separate from the
        /// calculation worker, so a readout can run while a rebuild is in progress.
        /// </summary>
        private BackgroundWorker BackgroundWorker;
        private BackgroundWorker BackgroundWorkerCalculate;
        /// <summary>
        /// Latest cursor position, written by updatePosition and read by the hover worker.
        /// </summary>
        private Vector3 positionActual;

        /// <summary>
        /// Set when Calculate is called while a calculation is running; the completed handler then
        /// starts one more run.
        /// </summary>
        public bool repeat = false;

        /// <summary>
        /// The surface is not ready when the constructor returns: Calculate only queues the
        /// background work, and the buffers stay null until the completed handler creates them.
        /// </summary>
        public HeatMap(Main Main, typeHeatMap TypeHeatMap)
        {
            Main.closeRelief();
            this.Main = Main;
            this.TypeHeatMap = TypeHeatMap;
            this.Calculate();
        }
        public List<Vector3> Points { get => points; set => points = value; }
        public List<int> IndexFinal { get => indexFinal; set => indexFinal = value; }
        public List<double> Velocity { get => velocity; set => velocity = value; }
        /// <summary>
        /// Either starts a background rebuild or, when one is already running, sets repeat so the
        /// completed handler rebuilds once more; several calls during one run collapse into a
        /// single extra run. Exceptions are swallowed.
        /// </summary>
        public void Calculate()
        {
            try
            {
              
                // The worker and its handlers are created once and then reused, so the handlers
                // are not attached twice.
                if (BackgroundWorkerCalculate == null)
                {
                    BackgroundWorkerCalculate = new BackgroundWorker();
                    this.BackgroundWorkerCalculate.WorkerReportsProgress = true;
                    this.BackgroundWorkerCalculate.ProgressChanged += new ProgressChangedEventHandler(BackgroundWorkerCalculate_ProgressChanged);
                    this.BackgroundWorkerCalculate.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerCalculate_RunWorkerCompleted);
                    this.BackgroundWorkerCalculate.DoWork += new DoWorkEventHandler(BackgroundWorkerCalculate_DoWork);
                }
                // Any open legend form is closed here; the completed handler opens a new one for
                // this run.
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    if (Application.OpenForms[i].GetType() == typeof(LegendRelief))
                    {
                        ((LegendRelief)Application.OpenForms[i]).Close();
                        break;
                    }
                }

                // Ghost holes never take part in the surface.
                List<Borehole.Borehole> aux = Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.Borehole.typeOfBorehole.Ghost).ToList();

                // A triangle needs at least three holes; with fewer, the surface is cleared at
                // once and the worker is not started.
                if (aux.Count < 3)
                {
                    vertexBuffer = null;
                    indexBuffer = null;
                    return;
                }
                if (BackgroundWorkerCalculate.IsBusy)
                {
                    repeat = true;
                }
                else
                {
                    // The snapshot is replaced only when no run is active, so a running worker
                    // keeps reading a stable list.
                    this.allHoles = aux;
                    BackgroundWorkerCalculate.RunWorkerAsync();
                }
            }
            catch (System.Exception ex)
            {
               
            }

        }
        /// <summary>
        /// Recomputes PrimePosition for each hole that has one: it walks Length minus
        /// PrimePositionAltitud along the collar-to-toe direction, then keeps that point's X and Y
        /// with the collar's Z. For example, a hole of Length 12 with PrimePositionAltitud 2 gives
        /// the point 10 units down the hole axis, lifted back to collar height. Any exception ends
        /// the pass silently.
        /// </summary>
        private void updateAllHoles()
        {
            try
            {
                foreach (Borehole.Borehole item in allHoles)
                {
                    if (item.PrimePosition != null)
                    {
                        Vector3 v = item.getToePosition() - item.Position;
                        v.Normalize();
                        Vector3 primeToBottom = item.Position + v * (item.Length - item.PrimePositionAltitud);
                        item.PrimePosition = new Vector3(primeToBottom.X, primeToBottom.Y, item.Position.Z);
                    }

                }
            }
            catch
            {
                
            }
        }
        /// <summary>
        /// Runs on a thread-pool thread and only builds lists; the GPU buffers are created in the
        /// completed handler. Every early return leaves VertexPositionColorNormal empty, so the
        /// completed handler then clears the buffers.
        /// </summary>
        private void BackgroundWorkerCalculate_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                this.updateAllHoles();
                this.VertexPositionColorNormal = new List<VertexPositionColorNormal>();

                // Triangulates the prime positions in allHoles order, so each index in tri.indices
                // is also an index into allHoles.
                MyTriangulationStructure.ListVector3AndIndex tri = TriangulationOperations.getTriangulation(allHoles.Select(x => new Vector3(x.PrimePosition.Value.X, x.PrimePosition.Value.Y, x.PrimePosition.Value.Z)).ToList());
                // If the triangulation dropped or merged any point, its vertex indices would no
                // longer match allHoles, so the run stops.
                if (tri.originalVertices.Count != tri.vertices.Count)
                {
                    return;
                }
                this.Hull = Class.MathematicalAndLogicalClass.ConvexHull.getPoly(allHoles.Select(x => new Vector3(x.PrimePosition.Value.X, x.PrimePosition.Value.Y, x.PrimePosition.Value.Z)).ToList());
                this.Velocity = new List<double>();
                this.Points = new List<Vector3>();
                this.listAuxIsolineAndTime = new List<auxIsolineAndTime>();
                List<Borehole.Borehole> auxHole = allHoles;

                // Infinite values are left out of the range; with the values 10, 30 and one
                // infinite value, minT is 10 and maxT is 30.
                double minT = auxHole?.Select(x => getValue(x))?.Where(x => !double.IsInfinity(x))?.Min(x => x) ?? 0;
                double maxT = auxHole?.Select(x => getValue(x))?.Where(x => !double.IsInfinity(x))?.Max(x => x) ?? 0;

                double realT = minT;
                // Ten equal steps give up to eleven isoline levels: for minT 10 and maxT 30 the
                // levels are 10, 12, ..., 30, although float rounding can end the loop before the
                // last one.
                double stepT = (maxT - minT) / 10;
                int loop = 0;

                while (realT <= maxT)
                {
                    loop++;
                    // When all values are equal, stepT is 0 and realT never grows; after 100
                    // levels the run is abandoned, which leaves no surface.
                    if (loop > 100)
                    {
                        return;
                    }
                    this.listAuxIsolineAndTime.Add(new auxIsolineAndTime() { time = realT, points = new List<Vector3>() });

                    for (int i = 0; i < tri.indices.Count; i += 3)
                    {
                        Vector3 p1 = tri.vertices[tri.indices[i]];
                        Vector3 p2 = tri.vertices[tri.indices[i + 1]];
                        Vector3 p3 = tri.vertices[tri.indices[i + 2]];
                        // Value at each triangle corner, looked up by the same index in allHoles.
                        double p1t = getValue(allHoles[tri.indices[i]]);
                        double p2t = getValue(allHoles[tri.indices[i + 1]]);
                        double p3t = getValue(allHoles[tri.indices[i + 2]]);

                        List<Vector3> tPoints = new List<Vector3>();

                        // The two distances add up to the edge span only when realT lies between
                        // the corner values (within 0.01), which means the level crosses this
                        // edge. For p1t 10, p2t 20 and realT 12, the point sits 0.2 of the way
                        // from p1 to p2. Corner values that both equal the level divide zero by
                        // zero and give NaN, which is removed later.
                        if (Math.Abs(Math.Abs(p1t - realT) + Math.Abs(p2t - realT) - Math.Abs(p1t - p2t)) < 0.01)
                        {
                            Vector3 calculated = p1 + (p2 - p1) * (float)((realT - p1t) / (p2t - p1t));
                            tPoints.Add(calculated);

                        }
                        if (Math.Abs(Math.Abs(p2t - realT) + Math.Abs(p3t - realT) - Math.Abs(p2t - p3t)) < 0.01)
                        {
                            Vector3 calculated = p2 + (p3 - p2) * (float)((realT - p2t) / (p3t - p2t));
                            tPoints.Add(calculated);
                        }
                        if (Math.Abs(Math.Abs(p3t - realT) + Math.Abs(p1t - realT) - Math.Abs(p3t - p1t)) < 0.01)
                        {
                            Vector3 calculated = p3 + (p1 - p3) * (float)((realT - p3t) / (p1t - p3t));
                            tPoints.Add(calculated);
                        }

                        // Only a triangle crossed on exactly two edges adds a segment; the segment
                        // is sampled at six evenly spaced points, at fractions 0 to 1 in steps of
                        // 0.2.
                        if (tPoints.Count == 2)
                        {
                            Vector3 vDirection = tPoints[1] - tPoints[0];
                            for (int j = 0; j <= 5; j++)
                            {
                                this.listAuxIsolineAndTime.Last().points.Add(tPoints[0] + vDirection * 0.2f * j);
                            }
                        }
                    }

                    realT += stepT;
                }

                for (int i = 0; i < listAuxIsolineAndTime.Count; i++)
                {
                    // Neighbouring triangles produce the same crossing points on shared edges, so
                    // duplicates are removed, and NaN points from flat edges are dropped.
                    listAuxIsolineAndTime[i].points = listAuxIsolineAndTime[i].points.Distinct().ToList();
                    if (listAuxIsolineAndTime[i].points.Count > 0)
                    {
                        listAuxIsolineAndTime[i].points = listAuxIsolineAndTime[i].points.Where(x => !float.IsNaN(x.X)).ToList();
                    }

                }

                if (listAuxIsolineAndTime.Count > 0)
                {
                    listAuxIsolineAndTime = listAuxIsolineAndTime.Where(x => x.points.Count > 0).ToList();
                }
                // With at most one non-empty level the values barely vary across the holes, and no
                // surface is built.
                if (this.listAuxIsolineAndTime.Count <= 1)
                {
                    return;
                }

                for (int i = 0; i < allHoles.Count; i++)
                {
                    Borehole.Borehole hole = this.allHoles[i];
                    // Points and Velocity start with the holes in allHoles order, so the indices
                    // in tri still address them.
                    this.Points.Add(new Vector3((float)hole.PrimePosition?.X, (float)hole.PrimePosition?.Y, (float)hole.PrimePosition?.Z));
                    this.Velocity.Add(this.getValue(hole));
                    // The hover worker interpolates from this stored value later.
                    this.allHoles[i].VelocityReliefIsoline = Velocity.Last();
                }

                if (Points.Count >= 3)
                {
                    bool isInsideDisabled = true;
                    // Refinement step. Each pass adds the three edge midpoints of every triangle,
                    // each with the average of its endpoint values, then retriangulates all
                    // points. It repeats until there are at least 1000 points. The new indices
                    // refer to Points, so Velocity must grow in the same order as Points. Shared
                    // edges give the same midpoint twice; it is added only once.
                    while (Points.Count < 1000 && isInsideDisabled)
                    {
                        for (int i = 0; i < tri.indices.Count; i += 3)
                        {


                            Vector3 p12 = (Points[tri.indices[i]] / 2) + (Points[tri.indices[i + 1]] / 2);

                            double v12 = (Velocity[tri.indices[i]] / 2) + (Velocity[tri.indices[i + 1]] / 2);
                            Vector3 p13 = (Points[tri.indices[i]] / 2) + (Points[tri.indices[i + 2]] / 2);

                            double v13 = (Velocity[tri.indices[i]] / 2) + (Velocity[tri.indices[i + 2]] / 2);
                            Vector3 p23 = (Points[tri.indices[i + 2]] / 2) + (Points[tri.indices[i + 1]] / 2);
                            double v23 = (Velocity[tri.indices[i + 2]] / 2) + (Velocity[tri.indices[i + 1]] / 2);
                            if (!this.Points.Contains(p12)) { this.Points.Add(p12); Velocity.Add(v12); }
                            if (!this.Points.Contains(p13)) { this.Points.Add(p13); Velocity.Add(v13); }
                            if (!this.Points.Contains(p23)) { this.Points.Add(p23); Velocity.Add(v23); }
                        }
                        try
                        {
                            tri = TriangulationOperations.getTriangulation(Points);
                            if (tri.indices.Count == 0)
                            {
                                isInsideDisabled = false;
                                Points = new List<Vector3>();
                            }
                        }
                        catch
                        {
                            isInsideDisabled = false;
                            Points = new List<Vector3>();
                        }

                    }
                }
                else
                {
                    Points = new List<Vector3>();
                }
                // A stored configuration named heatMapJson can hold legend bands for each heat-map
                // type; bands for this type take precedence over the default palette.
                List<DatabaseDefaultConfiguration> DatabaseDefaultList = DatabaseExtraction.getAllJson();
                bool single = false;
                listLegend = new List<reliefAux>();
                if (DatabaseDefaultList.Any(x => x.configName == "heatMapJson"))
                {
                    List<reliefAux> hmLegend = JsonConvert.DeserializeObject<List<reliefAux>>(DatabaseDefaultList.First(x => x.configName == "heatMapJson").stringValue);
                    // Only the bands for the current TypeHeatMap are kept; if none remain, the
                    // default palette is used.
                    hmLegend = hmLegend.Where(x => x.Type == TypeHeatMap).ToList();
                    if (hmLegend.Count == 0)
                    {
                        single = true;
                    }
                    else
                    {
                        listLegend.AddRange(hmLegend);
                        for (int i = 0; i < Points.Count; i++)
                        {
                            Color colorinter = new Color();
                            // Negative values take the first band's start colour, and values at or
                            // beyond the last band's br2 take its end colour. Any other value is
                            // blended inside the first band whose br2 exceeds it, which relies on
                            // the bands being in ascending order; if no band matches, colorinter
                            // keeps its default value.
                            if (velocity[i] < 0)
                            {
                                // Colours are stored as R.G.B strings with dots as separators.
                                string[] split = hmLegend.First().color1.Split('.');
                                colorinter = new Color(Convert.ToInt32(split[0]), Convert.ToInt32(split[1]), Convert.ToInt32(split[2]));
                            }
                            else if (velocity[i] >= hmLegend.Last().br2)
                            {
                                string[] split = hmLegend.Last().color2.Split('.');
                                colorinter = new Color(Convert.ToInt32(split[0]), Convert.ToInt32(split[1]), Convert.ToInt32(split[2]));
                            }
                            else
                            {
                                for (int j = 0; j < hmLegend.Count; j++)
                                {
                                    if (velocity[i] < hmLegend[j].br2)
                                    {
                                        // Position of the value inside the band: for br1 0, br2 10
                                        // and a value of 2.5 the amount is 0.25, a quarter of the
                                        // way from color1 to color2.
                                        float amount = (float)((velocity[i] - hmLegend[j].br1) / (hmLegend[j].br2 - hmLegend[j].br1));
                                        string[] split = hmLegend[j].color1.Split('.');
                                        string[] split1 = hmLegend[j].color2.Split('.');
                                        colorinter = Color.Lerp(new Color((int)(Convert.ToInt32(split[0]) / 1.0), (int)(Convert.ToInt32(split[1]) / 1.0), (int)(Convert.ToInt32(split[2]) / 1.0)), new Color((int)(Convert.ToInt32(split1[0]) / 1.0), (int)(Convert.ToInt32(split1[1]) / 1.0), (int)(Convert.ToInt32(split1[2]) / 1.0)), amount);
                                        break;
                                    }
                                }
                            }
                            // Each point gets exactly one vertex, so vertex i matches Points[i]
                            // and the triangle indices apply unchanged.
                            this.VertexPositionColorNormal.Add(new VertexPositionColorNormal()
                            {
                                Position = this.Points[i],
                                Color = colorinter,
                                Normal = Vector3.UnitZ,
                            });
                        }
                    }
                }
                else
                {
                    single = true;
                }
                List<double> tsList = new List<double>();
                // The default palette splits the value range into 14 equal bands, marked by 15
                // breakpoints.
                stepT = (maxT - minT) / 14;
                for (int i = 0; i <= 14; i++)
                {
                    tsList.Add(minT + i * stepT);
                }
                // The top breakpoint is raised by 0.01 so that maxT itself falls inside the last
                // half-open interval; for minT 0 and maxT 14 the breakpoints are 0, 1, ..., 13,
                // 14.01.
                tsList[tsList.Count - 1] = tsList.Last() + 0.01;
                // Fifteen colours, one for each breakpoint; each band blends between two
                // neighbouring colours.
                List<Color> colorValues = new List<Color> { new Color(255, 0, 0), new Color(255, 0, 90), new Color(255, 0, 180), new Color(245, 0, 255), new Color(125, 0, 255),
                        new Color(13, 0, 255), new Color(0, 96, 255), new Color(0, 186, 255), new Color(0, 255, 186), new Color(0, 255, 84), new Color(36, 255, 0), new Color(138, 255, 0), new Color(228, 255, 0), new Color(255, 156, 0), Color.Black };
                if (single)
                {
                    for (int i = 0; i < colorValues.Count - 1; i++)
                    {
                        // The legend bands mirror the breakpoints and colours used below, in the
                        // same R.G.B string form as the stored bands.
                        listLegend.Add(new reliefAux() { br1 = tsList[i], br2 = tsList[i + 1], color1 = colorValues[i].R + "." + colorValues[i].G + "." + colorValues[i].B, color2 = colorValues[i + 1].R + "." + colorValues[i + 1].G + "." + colorValues[i + 1].B, Type = TypeHeatMap });
                    }

                    for (int j = 0; j < Points.Count; j++)
                    {

                        Color c = Color.Red;
                        if (tsList.Last() - tsList.First() > 0.001)
                        {
                            for (int i = 0; i < tsList.Count - 1; i++)
                            {

                                // A value in [tsList[i], tsList[i+1]) is blended between colours i
                                // and i+1; for breakpoints 2 and 3 and a value of 2.25 the amount
                                // is 0.25. Values outside every interval keep red.
                                if (Velocity[j] >= tsList[i] && Velocity[j] < tsList[i + 1])
                                {
                                    float amount = (float)(Velocity[j] - tsList[i]) / (float)(tsList[i + 1] - tsList[i]);
                                    c = Color.Lerp(colorValues[i], colorValues[i + 1], amount);
                                    break;
                                }
                            }
                        }
                        this.VertexPositionColorNormal.Add(new VertexPositionColorNormal()
                        {
                            Position = this.Points[j],
                            Color = c,
                            Normal = Vector3.UnitZ,
                        });
                    }
                }
                // Normals are recomputed from the final triangles, and IndexFinal comes from the
                // same triangulation the vertices were built on.
                if (VertexPositionColorNormal.Count > 0)
                {
                    VertexPositionColorNormal = TriangulationOperations.CalculateNormalsWithoutTouchTerrain(VertexPositionColorNormal, tri.indices, this.Main);
                    this.IndexFinal = tri.indices;
                }
            }
            catch (System.Exception ex)
            {

            }
        }

        /// <summary>
        /// Runs after DoWork finishes, including when DoWork returned early or swallowed an
        /// exception, and builds the GPU buffers from the lists DoWork left behind.
        /// </summary>
        private void BackgroundWorkerCalculate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The buffers are cleared first, so an empty result leaves no surface to draw.
                vertexBuffer = null;
                indexBuffer = null;

                if (VertexPositionColorNormal.Count > 0)
                {
                    vertexBuffer = new VertexBuffer(Main.getXNA().getDevice(), XNAControl.VertexPositionColorNormal.VertexDeclaration, this.VertexPositionColorNormal.Count, BufferUsage.WriteOnly);
                    // Each vertex is copied into a new array; the index buffer below uses 32-bit
                    // ints, so vertex numbers above 65535 can be addressed.
                    vertexBuffer.SetData(this.VertexPositionColorNormal.Select(x => new VertexPositionColorNormal() { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());
                    vertexBufferTriangles = new VertexBuffer(Main.getXNA().getDevice(), XNAControl.VertexPositionColorNormal.VertexDeclaration, this.VertexPositionColorNormal.Count, BufferUsage.WriteOnly);
                    vertexBufferTriangles.SetData(this.VertexPositionColorNormal.Select(x => new VertexPositionColorNormal() { Color = Color.Black, Normal = x.Normal, Position = x.Position }).ToArray());
                    IndexBuffer aux = new IndexBuffer(Main.getXNA().getDevice(), typeof(int), this.IndexFinal.Count, BufferUsage.WriteOnly);
                    aux.SetData(this.IndexFinal.Select(x => x).ToList().ToArray());
                    indexBuffer = aux;
                    // Called only after the new buffers exist.
                    Main.IsolineGenericToTerrain.prepareIsolinesRelief(Main);
                }
                // If Calculate was called while the worker was busy, the run is started again
                // here so the surface reflects the latest holes, also when the last run produced
                // no vertices.
                if (repeat)
                {
                    repeat = false;
                    // If a run is active again at this point, the flag stays set so that run's
                    // completion handles it.
                    if (BackgroundWorkerCalculate.IsBusy)
                    {
                        repeat = true;
                    }
                    else
                    {
                        this.Calculate();
                    }
                }
                // Any legend form still open is replaced by one showing the bands of this run.
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    if (Application.OpenForms[i].GetType() == typeof(LegendRelief))
                    {
                        ((LegendRelief)Application.OpenForms[i]).Close();
                        break;
                    }
                }
                if (listLegend.Count != 0)
                {
                    // The form is shown first and then given Main as its owner.
                    LegendRelief lg = new LegendRelief(Main, listLegend);
                    lg.Show();
                    lg.Owner = Main;
                }
            }
            catch (System.Exception ex)
            {

            }

        }

        private void BackgroundWorkerCalculate_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        /// <summary>
        /// The new instance's constructor calls closeRelief and starts its own calculation before
        /// the initializer runs. The initializer then points the copy's fields at this instance's
        /// lists and buffers, so both share them until the copy's own run replaces them.
        /// </summary>
        public HeatMap getCopy()
        {
            return new HeatMap(Main, TypeHeatMap)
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
        }
        /// <summary>
        /// A call that arrives while a readout is running starts no new run, but the position it
        /// stores is the one the next run will use.
        /// </summary>
        public void updatePosition(Vector3 v)
        {
            positionActual = v;
            if (BackgroundWorker == null)
            {
                BackgroundWorker = new BackgroundWorker();
                BackgroundWorker.DoWork += new DoWorkEventHandler(BackgroundWorker_DoWork);
            }
            if (!BackgroundWorker.IsBusy)
            {
                BackgroundWorker.RunWorkerAsync();
            }

        }

        /// <summary>
        /// Reads the value under positionActual from the three holes nearest in plan and posts a
        /// label text to the UI thread; outside the hull, or when there is no surface, the label
        /// shows Info:.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (this.vertexBuffer != null && this.allHoles.Count > 2)
                {


                    if (Mathes.VerifyIfPointIsInsidePolygon(Hull, positionActual))
                    {
                        double z = 0;
                        // The nearest holes are chosen by X and Y distance only, while d1 to d3
                        // below are full 3D distances.
                        var t = allHoles.Select(x => new { x = x, distance = Vector3.Distance(new Vector3(x.Position.X, x.Position.Y, 0), new Vector3(positionActual.X, positionActual.Y, 0)) }).OrderBy(x => x.distance).Take(3).Select(x => x.x).ToList();
                        float d1 = Vector3.Distance(positionActual, t[0].Position);
                        float d2 = Vector3.Distance(positionActual, t[1].Position);
                        float d3 = Vector3.Distance(positionActual, t[2].Position);
                        // A cursor within 0.001 of a hole shows that hole's VelocityRelief
                        // directly, which avoids dividing by a near-zero distance.
                        if (d1 < 0.001)
                        {
                            z = t[0].VelocityRelief;
                        }
                        else if (d2 < 0.001)
                        {
                            z = t[1].VelocityRelief;
                        }
                        else if (d3 < 0.001)
                        {
                            z = t[2].VelocityRelief;
                        }
                        else
                        {
                            // Inverse-distance weighting: the values 10, 20 and 30 at distances 1,
                            // 2 and 4 get weights 1, 0.5 and 0.25, so z = (10 + 10 + 7.5) / 1.75,
                            // about 15.71.
                            z = ((t[0].VelocityReliefIsoline / d1) + (t[1].VelocityReliefIsoline / d2) + (t[2].VelocityReliefIsoline / d3)) / ((1 / d1) + (1 / d2) + (1 / d3));
                        }

                        // Default text; the switch overwrites it for every listed type.
                        string text = "Altitud " + (Main.getConfiguration().IsMetric ? "(m)" : "(ft)") + ": ";
                        switch (TypeHeatMap)
                        {
                            case typeHeatMap.Altitud:
                                {
                                    text = "Altitud " + (Main.getConfiguration().IsMetric ? "(m)" : "(ft)") + ": ";
                                    // Length values are multiplied by 3.281 when the configuration
                                    // is not metric, which converts metres to feet.
                                    text += string.Format("{0:0.00}", z * (Main.getConfiguration().IsMetric ? 1 : (3.281)));
                                    break;
                                }
                            case typeHeatMap.Charge:
                                {
                                    text = "Charge (Kg): ";
                                    text += string.Format("{0:0.0}", z);
                                    break;
                                }
                            case typeHeatMap.Depth:
                                {
                                    text = "Length " + (Main.getConfiguration().IsMetric ? "(m)" : "(ft)") + ": ";
                                    text += string.Format("{0:0.00}", z * (Main.getConfiguration().IsMetric ? 1 : (3.281)));
                                    break;
                                }
                            case typeHeatMap.PowderFactor:
                                {
                                    text = "P. Fac. (Kg/m³): ";
                                    text += string.Format("{0:0.000}", z);
                                    break;
                                }
                            case typeHeatMap.Stemming:
                                {
                                    text = "Stemming " + (Main.getConfiguration().IsMetric ? "(m)" : "(ft)") + ": ";
                                    text += string.Format("{0:0.00}", z * (Main.getConfiguration().IsMetric ? 1 : (3.281)));
                                    break;
                                }
                            case typeHeatMap.subdrill:
                                {
                                    text = "Subdrilling " + (Main.getConfiguration().IsMetric ? "(m)" : "(ft)") + ": ";
                                    text += string.Format("{0:0.00}", z * (Main.getConfiguration().IsMetric ? 1 : (3.281)));
                                    break;
                                }
                            case typeHeatMap.WaterLevel:
                                {
                                    text = "Water Level " + (Main.getConfiguration().IsMetric ? "(m)" : "(ft)") + ": ";
                                    text += string.Format("{0:0.00}", z * (Main.getConfiguration().IsMetric ? 1 : (3.281)));
                                    break;
                                }
                        }

                        // DoWork runs off the UI thread, so the label is changed through
                        // Main.BeginInvoke.
                        this.Main.BeginInvoke((Action)(() => this.Main.getLabelInfo().Text = text));
                    }
                    else
                    {

                        this.Main.BeginInvoke((Action)(() => this.Main.getLabelInfo().Text = "Info:"));
                    }
                }
                else
                {
                    this.Main.BeginInvoke((Action)(() => this.Main.getLabelInfo().Text = "Info:"));
                }
            }
            catch (System.Exception)
            {

            }

        }
        /// <summary>
        /// Maps TypeHeatMap to the borehole quantity the map shows; an unlisted type gives 0 for
        /// every hole.
        /// </summary>
        private double getValue(Borehole.Borehole b)
        {
            switch (TypeHeatMap)
            {
                case typeHeatMap.Altitud:
                    return b.Position.Z;
                case typeHeatMap.Charge:
                    return b.getCharge;
                case typeHeatMap.Depth:
                    return b.Length;
                case typeHeatMap.PowderFactor:
                    return b.getPowderFactor;
                case typeHeatMap.Stemming:
                    return b.Stemming;
                case typeHeatMap.subdrill:
                    return b.Subdrilling;
                case typeHeatMap.WaterLevel:
                    return b.WaterColumn;
                default:
                    return 0;
            }
        }
    }
}
