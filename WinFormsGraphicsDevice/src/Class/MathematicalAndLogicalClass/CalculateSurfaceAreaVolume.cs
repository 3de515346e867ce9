/*
 * Computes earthwork volumes and plan areas for polygonal outlines over a terrain triangulation.
 * It runs these in the background for an interactive selection and synchronously for blast-volume
 * totals. Each volume routine gathers the outline vertices and the terrain vertices inside it,
 * then triangulates them and keeps the triangles whose centroid lies inside the outline. For each
 * kept triangle it adds the area times the mean depth from the surface down to a reference, either
 * a plane through three bench-bottom points or a fixed elevation. calculateAreaGeneral stores the
 * outline in a shared field and starts an area worker and a volume worker, whose completion
 * handlers write the results into labels on Main; a pending flag reruns the volume work when a new
 * request arrives while it is busy. getBlastVolume picks a hole-based, convex-hull, theoretical or
 * manual-polygon method from the configuration.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.Triangulation;

using MyTriangulationStructure = WinFormsGraphicsDevice.Class.Triangulation.MyTriangulationStructure;
namespace WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass
{

    /// <summary>
    /// Instances keep the state of one interactive selection for the background calculation; the
    /// static methods use only their arguments and Main.
    /// </summary>
    public class CalculateSurfaceAreaVolume
    {
        /// <summary>
        /// Supplies the terrain triangulation, bench-bottom points, configuration and output labels
        /// used by every calculation.
        /// </summary>
        private Main Main;
        /// <summary>
        /// Area worker; calculateAreaGeneral replaces it with a new instance and starts it on every
        /// call.
        /// </summary>
        private BackgroundWorker BackgroundWorkerArea;
        /// <summary>
        /// Volume worker; the constructor's instance only has to exist so the first IsBusy check in
        /// calculateAreaGeneral has an object to query.
        /// </summary>
        private BackgroundWorker BackgroundWorkerVolume;

        /// <summary>
        /// Written by the area worker and by getVolumeString, read by the area completion handler;
        /// getAreaPolygon may return it negative, so the label shows its absolute value.
        /// </summary>
        private double surfaceArea = 0;
        /// <summary>
        /// Last volume result in model units, shown as m³ or converted to yd³; shared by the volume
        /// worker, its completion handler and getVolumeString.
        /// </summary>
        private double volumeArea = 0;

        /// <summary>
        /// Set when calculateAreaGeneral is called while the volume worker is busy; the volume
        /// completion handler then clears it and restarts the work with the newest outline instead
        /// of showing the older result.
        /// </summary>
        private bool recalculate = false;
        /// <summary>
        /// Outline of the current selection; calculateAreaGeneral assigns the caller's list
        /// reference here and both workers read it.
        /// </summary>
        private List<Vector3> pointsArea = new List<Vector3>();

        /// <summary>
        /// Wires both workers to their handlers and stores Main; no calculation starts until
        /// calculateAreaGeneral is called.
        /// </summary>
        public CalculateSurfaceAreaVolume(Main Main)
        {
            BackgroundWorkerVolume = new BackgroundWorker();
            BackgroundWorkerVolume.WorkerReportsProgress = true;
            BackgroundWorkerVolume.WorkerSupportsCancellation = true;
            BackgroundWorkerVolume.DoWork += new DoWorkEventHandler(BackgroundWorkerVolume_DoWork);
            BackgroundWorkerVolume.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerVolume_RunWorkerCompleted);

            BackgroundWorkerArea = new BackgroundWorker();
            BackgroundWorkerArea.WorkerReportsProgress = true;
            BackgroundWorkerArea.WorkerSupportsCancellation = true;
            BackgroundWorkerArea.DoWork += new DoWorkEventHandler(BackgroundWorkerArea_DoWork);
            BackgroundWorkerArea.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerArea_RunWorkerCompleted);
            this.Main = Main;
        }
        /// <summary>
        /// Computes the volume of the current outline against the bench-bottom plane and writes it
        /// to volumeArea; an outline with fewer than 3 points gives 0. Unlike the static variants,
        /// it uses the horizontal triangulation and takes the terrain vertices inside the outline
        /// without rounding or sampling.
        /// </summary>
        private void BackgroundWorkerVolume_DoWork(object sender, DoWorkEventArgs e)
        {
            if (pointsArea.Count < 3)
            {
                volumeArea = 0;
                return;
            }

            // Starts from the outline vertices so the triangulated surface reaches the boundary,
            // then adds every terrain vertex that lies inside the outline.
            List<Vector3> UsePoints = new List<Vector3>();
            UsePoints.AddRange(pointsArea);
            List<Vector3> AdditionalPoints = Main.getTriangulation().getVertexs().Select(x=>x.getPosition()).Where(x=> Mathes.VerifyIfPointIsInsidePolygon(pointsArea,x)).ToList();
            UsePoints.AddRange(AdditionalPoints);

            // If the gathered points span less than 0.1 in Z, for example all between 5.00 and
            // 5.08, the terrain vertices are dropped and only the outline is triangulated.
            if (UsePoints.Max(x => x.Z) - UsePoints.Min(x => x.Z) < 0.1)
            {
                UsePoints = new List<Vector3>();
                UsePoints.AddRange(pointsArea);
            }


            MyTriangulationStructure.ListVector3AndIndex p = new MyTriangulationStructure.ListVector3AndIndex();

            // More than 3 points are triangulated; with exactly 3 (fewer already returned above)
            // the points form a single triangle with indices 0, 1, 2.
            if (UsePoints.Count > 3)
                p = TriangulationOperations.getTriangulationHorizontal(UsePoints);
            else p = new MyTriangulationStructure.ListVector3AndIndex()
            {
                indices = new List<int>() {
                    0,
                    1,
                    2
                },
                originalVertices = UsePoints,
                vertices = UsePoints
            };
            // minZ is the lowest surface vertex and splits each triangle's depth into two parts:
            // from the surface down to minZ, then from minZ down to the reference.
            double minZ = p.vertices.Min(x => x.Z);
            double positiveArea = 0;
            double negativeArea = 0;
            // Indices come in threes, so each step handles one triangle.
            for (int i = 0; i < p.indices.Count; i += 3)
            {
                // The three vertices divided by 3 and summed give the triangle's centroid.
                // Triangles whose centroid lies outside the outline are skipped, so parts of the
                // triangulation beyond the selection add nothing.
                if (Mathes.VerifyIfPointIsInsidePolygon(pointsArea, p.vertices[p.indices[i]] / 3 + p.vertices[p.indices[i + 1]] / 3 + p.vertices[p.indices[i + 2]] / 3))
                {
                    Vector3 edge1 = p.vertices[p.indices[i + 2]] - p.vertices[p.indices[i]];
                    Vector3 edge2 = p.vertices[p.indices[i + 1]] - p.vertices[p.indices[i]];

                    // Calcula o produto vetorial para encontrar a normal do plano
                    Vector3 normal = Vector3.Cross(edge1, edge2);

                    // The part above minZ is the triangle's area times the mean height of its
                    // vertices over minZ. Example: area 2 with vertex Z values 10, 11, 12 and minZ
                    // 10 gives heights 0, 1, 2, a mean of 1 and a volume of 2.
                    double A1 = (p.vertices[p.indices[i]].Z - minZ);
                    double A2 = (p.vertices[p.indices[i + 1]].Z - minZ);
                    double A3 = (p.vertices[p.indices[i + 2]].Z - minZ);
                    double area = Math.Abs(Mathes.getAreaPolygon(new List<Vector3> { p.vertices[p.indices[i]], p.vertices[p.indices[i + 1]], p.vertices[p.indices[i + 2]] }));
                    double volume = area * ((A1 + A2 + A3) / 3.0);

                    // Each vertex is carried along a vertical line to the plane through
                    // bench-bottom points 0, 1 and 21. minZ minus the plane's height there is the
                    // depth from minZ down to the plane, which is negative where the plane lies
                    // above minZ.
                    A1 = minZ - Mathes.projectionLineInPlane(new List<Vector3> { Main.getBenchBottom().PointsBench[0], Main.getBenchBottom().PointsBench[1], Main.getBenchBottom().PointsBench[21] }, new List<Vector3> { p.vertices[p.indices[i]], p.vertices[p.indices[i]] + Microsoft.Xna.Framework.Vector3.UnitZ }).Z;
                    A2 = minZ - Mathes.projectionLineInPlane(new List<Vector3> { Main.getBenchBottom().PointsBench[0],Main.getBenchBottom().PointsBench[1],Main.getBenchBottom().PointsBench[21] }, new List<Vector3> { p.vertices[p.indices[i + 1]], p.vertices[p.indices[i + 1]] + Microsoft.Xna.Framework.Vector3.UnitZ }).Z;
                    A3 = minZ - Mathes.projectionLineInPlane(new List<Vector3> { Main.getBenchBottom().PointsBench[0],Main.getBenchBottom().PointsBench[1],Main.getBenchBottom().PointsBench[21] }, new List<Vector3> { p.vertices[p.indices[i + 2]], p.vertices[p.indices[i + 2]] + Microsoft.Xna.Framework.Vector3.UnitZ }).Z;



                    // Continuing the example, a plane at Z 7 under every vertex adds 2 × 3 = 6.
                    // The triangle's total is then 8, which equals its area times the mean surface
                    // height of 11 minus 7.
                    volume += area * ((A1 + A2 + A3) / 3.0);

                    // The sign of the normal's Z follows the triangle's winding. Each volume goes
                    // into one accumulator and is subtracted from the other, so the two always
                    // stay negatives of each other.
                    if (normal.Z > 0)
                    {
                        positiveArea += volume;
                        negativeArea -= volume;
                    }
                    else
                    {
                        negativeArea += volume;
                        positiveArea -= volume;
                    }
                }
            }
            // Taking the larger of two opposite values gives the absolute value of the signed
            // total, so the result does not depend on which way the triangulation winds.
            volumeArea = (positiveArea > negativeArea) ? positiveArea : negativeArea;
        }

        /// <summary>
        /// Synchronous counterpart of the workers that returns volume and plan area as a two-line
        /// string and also overwrites volumeArea and surfaceArea. It uses the general
        /// triangulation, rounds terrain vertices to 3 decimals and passes them through
        /// RandomSample.getSampleFixed with 10000. Any exception leaves the default message as the
        /// result.
        /// </summary>
        public string getVolumeString(List<Vector3> points)
        {
            string toReturn = "Was not possible calculate it...";

            try
            {
                // With fewer than 3 points both values become 0, and the string still reports 0.00
                // in the chosen units.
                if (points.Count < 3)
                {
                    volumeArea = 0;
                    surfaceArea = 0;
                }
                else
                {
                    List<Vector3> UsePoints = new List<Vector3>();
                    UsePoints.AddRange(points);
                    List<Vector3> AdditionalPoints = Main.getTriangulation().getVertexs().Select(x => x.getPosition()).Where(x => Mathes.VerifyIfPointIsInsidePolygon(points, x)).ToList();
                    // Terrain coordinates are rounded before sampling, so 12.34567 becomes 12.346.
                    AdditionalPoints = AdditionalPoints.Select(x => new Vector3((float)Math.Round(x.X, 3), (float)Math.Round(x.Y, 3), (float)Math.Round(x.Z, 3))).ToList();
                    AdditionalPoints = RandomSample.getSampleFixed(AdditionalPoints, 10000);
                    UsePoints.AddRange(AdditionalPoints);

                    if (UsePoints.Max(x => x.Z) - UsePoints.Min(x => x.Z) < 0.1)
                    {
                        UsePoints = new List<Vector3>();
                        UsePoints.AddRange(points);
                    }

                    MyTriangulationStructure.ListVector3AndIndex p = new MyTriangulationStructure.ListVector3AndIndex();

                    // Triangle filtering, depth terms and signed accumulation below match
                    // BackgroundWorkerVolume_DoWork, applied here to the general triangulation of
                    // the sampled points.
                    if (UsePoints.Count > 3)
                        p = TriangulationOperations.getTriangulation(UsePoints);
                    else p = new MyTriangulationStructure.ListVector3AndIndex()
                    {
                        indices = new List<int>() {
                            0,
                            1,
                            2
                        },
                        originalVertices = UsePoints,
                        vertices = UsePoints
                    };
                    double minZ = p.vertices.Min(x => x.Z);
                    double positiveArea = 0;
                    double negativeArea = 0;
                    for (int i = 0; i < p.indices.Count; i += 3)
                    {
                        if (Mathes.VerifyIfPointIsInsidePolygon(points, p.vertices[p.indices[i]] / 3 + p.vertices[p.indices[i + 1]] / 3 + p.vertices[p.indices[i + 2]] / 3))
                        {
                            Vector3 edge1 = p.vertices[p.indices[i + 2]] - p.vertices[p.indices[i]];
                            Vector3 edge2 = p.vertices[p.indices[i + 1]] - p.vertices[p.indices[i]];

                            // Calcula o produto vetorial para encontrar a normal do plano
                            Vector3 normal = Vector3.Cross(edge1, edge2);

                            double A1 = (p.vertices[p.indices[i]].Z - minZ);
                            double A2 = (p.vertices[p.indices[i + 1]].Z - minZ);
                            double A3 = (p.vertices[p.indices[i + 2]].Z - minZ);
                            double area = Math.Abs(Mathes.getAreaPolygon(new List<Vector3> { p.vertices[p.indices[i]], p.vertices[p.indices[i + 1]], p.vertices[p.indices[i + 2]] }));
                            double volume = area * ((A1 + A2 + A3) / 3.0);

                            A1 = minZ - Mathes.projectionLineInPlane(new List<Vector3> { Main.getBenchBottom().PointsBench[0], Main.getBenchBottom().PointsBench[1], Main.getBenchBottom().PointsBench[21] }, new List<Vector3> { p.vertices[p.indices[i]], p.vertices[p.indices[i]] + Microsoft.Xna.Framework.Vector3.UnitZ }).Z;
                            A2 = minZ - Mathes.projectionLineInPlane(new List<Vector3> { Main.getBenchBottom().PointsBench[0], Main.getBenchBottom().PointsBench[1], Main.getBenchBottom().PointsBench[21] }, new List<Vector3> { p.vertices[p.indices[i + 1]], p.vertices[p.indices[i + 1]] + Microsoft.Xna.Framework.Vector3.UnitZ }).Z;
                            A3 = minZ - Mathes.projectionLineInPlane(new List<Vector3> { Main.getBenchBottom().PointsBench[0], Main.getBenchBottom().PointsBench[1], Main.getBenchBottom().PointsBench[21] }, new List<Vector3> { p.vertices[p.indices[i + 2]], p.vertices[p.indices[i + 2]] + Microsoft.Xna.Framework.Vector3.UnitZ }).Z;
                            volume += area * ((A1 + A2 + A3) / 3.0);

                            if (normal.Z > 0)
                            {
                                positiveArea += volume;
                                negativeArea -= volume;
                            }
                            else
                            {
                                negativeArea += volume;
                                positiveArea -= volume;
                            }
                        }
                       
                    }
                   
                    volumeArea = (positiveArea > negativeArea) ? positiveArea : negativeArea;
                    // The plan area comes from the outline itself, not from the triangles kept
                    // above.
                    surfaceArea = Math.Abs(Mathes.getAreaPolygon(points));
                }

                // Metric values are shown unchanged; otherwise volume is multiplied by 1.308 (m³
                // to yd³) and area by 1.196 (m² to yd²), each with two decimals. Example: 100 m³
                // is shown as 130.80 yd³.
                toReturn = String.Format("{0:0.00}", volumeArea * (Main.getConfiguration().IsMetric ? 1 : 1.308)) + (Main.getConfiguration().IsMetric ? " m³" : " yd³") + "\n" + String.Format("{0:0.00}", surfaceArea * (Main.getConfiguration().IsMetric ? 1 : 1.196)) + (Main.getConfiguration().IsMetric ? " m²" : " yd²");
            }
            catch { }


            return toReturn;
        }
        /// <summary>
        /// Static volume of an outline against the bench-bottom plane that uses Main's
        /// triangulation and configuration but none of the instance fields, so it can run outside
        /// the workers. It returns 0 for fewer than 3 points or on any exception. Terrain vertices
        /// are sampled but, unlike in getVolumeString, not rounded.
        /// </summary>
        public static double getVolume(List<Vector3> points, Main Main)
        {
            double volume = 0;

            try
            {


                if (points.Count < 3)
                {
                    return 0;
                }


                List<Vector3> UsePoints = new List<Vector3>();
                UsePoints.AddRange(points);
                List<Vector3> AdditionalPoints = Main.getTriangulation().getVertexs().Select(x => x.getPosition()).Where(x => Mathes.VerifyIfPointIsInsidePolygon(points, x)).ToList();
                AdditionalPoints = RandomSample.getSampleFixed(AdditionalPoints, 10000);
                UsePoints.AddRange(AdditionalPoints);

                if (UsePoints.Max(x => x.Z) - UsePoints.Min(x => x.Z) < 0.1)
                {
                    UsePoints = new List<Vector3>();
                    UsePoints.AddRange(points);
                }


                MyTriangulationStructure.ListVector3AndIndex p = new MyTriangulationStructure.ListVector3AndIndex();

                if (UsePoints.Count > 3)
                    p = TriangulationOperations.getTriangulation(UsePoints);
                else p = new MyTriangulationStructure.ListVector3AndIndex()
                {
                    indices = new List<int>() {
                            0,
                            1,
                            2
                        },
                    originalVertices = UsePoints,
                    vertices = UsePoints
                };
                double minZ = p.vertices.Min(x => x.Z);
                double positiveArea = 0;
                double negativeArea = 0;
                // For each triangle, adds the area times the mean height above minZ plus the area
                // times the mean depth from minZ to the bench-bottom plane, signed by winding as
                // in BackgroundWorkerVolume_DoWork.
                for (int i = 0; i < p.indices.Count; i += 3)
                {
                    if (Mathes.VerifyIfPointIsInsidePolygon(points, p.vertices[p.indices[i]] / 3 + p.vertices[p.indices[i + 1]] / 3 + p.vertices[p.indices[i + 2]] / 3))
                    {
                        Vector3 edge1 = p.vertices[p.indices[i + 2]] - p.vertices[p.indices[i]];
                        Vector3 edge2 = p.vertices[p.indices[i + 1]] - p.vertices[p.indices[i]];

                        // Calcula o produto vetorial para encontrar a normal do plano
                        Vector3 normal = Vector3.Cross(edge1, edge2);

                        double A1 = (p.vertices[p.indices[i]].Z - minZ);
                        double A2 = (p.vertices[p.indices[i + 1]].Z - minZ);
                        double A3 = (p.vertices[p.indices[i + 2]].Z - minZ);
                        double area = Math.Abs(Mathes.getAreaPolygon(new List<Vector3> { p.vertices[p.indices[i]], p.vertices[p.indices[i + 1]], p.vertices[p.indices[i + 2]] }));
                        double vol = area * ((A1 + A2 + A3) / 3.0);

                        A1 = minZ - Mathes.projectionLineInPlane(new List<Vector3> { Main.getBenchBottom().PointsBench[0], Main.getBenchBottom().PointsBench[1], Main.getBenchBottom().PointsBench[21] }, new List<Vector3> { p.vertices[p.indices[i]], p.vertices[p.indices[i]] + Microsoft.Xna.Framework.Vector3.UnitZ }).Z;
                        A2 = minZ - Mathes.projectionLineInPlane(new List<Vector3> { Main.getBenchBottom().PointsBench[0], Main.getBenchBottom().PointsBench[1], Main.getBenchBottom().PointsBench[21] }, new List<Vector3> { p.vertices[p.indices[i + 1]], p.vertices[p.indices[i + 1]] + Microsoft.Xna.Framework.Vector3.UnitZ }).Z;
                        A3 = minZ - Mathes.projectionLineInPlane(new List<Vector3> { Main.getBenchBottom().PointsBench[0], Main.getBenchBottom().PointsBench[1], Main.getBenchBottom().PointsBench[21] }, new List<Vector3> { p.vertices[p.indices[i + 2]], p.vertices[p.indices[i + 2]] + Microsoft.Xna.Framework.Vector3.UnitZ }).Z;
                        vol += area * ((A1 + A2 + A3) / 3.0);

                        if (normal.Z > 0)
                        {
                            positiveArea += vol;
                            negativeArea -= vol;
                        }
                        else
                        {
                            negativeArea += vol;
                            positiveArea -= vol;
                        }
                    }
                }
                volume = (positiveArea > negativeArea) ? positiveArea : negativeArea;
                // A negative total is returned as 0.
                return volume >= 0 ? volume : 0;
            }
            catch { }


            return 0;
        }
      
        /// <summary>
        /// Works like getVolume, but the reference below minZ depends on the configuration. When
        /// CalculateVolumeMethodUseBench is set it is the bench-bottom plane and the bench argument
        /// goes unused; otherwise it is the flat elevation bench.
        /// </summary>
        public static double getVolumeUsingBench(List<Vector3> points, Main Main, double bench)
        {
            double volume = 0;

                    try
                    {


                        if (points.Count < 3)
                        {
                            return 0;
                        }


                        List<Vector3> UsePoints = new List<Vector3>();
                        UsePoints.AddRange(points);
                        List<Vector3> AdditionalPoints = Main.getTriangulation().getVertexs().Select(x => x.getPosition()).Where(x => Mathes.VerifyIfPointIsInsidePolygon(points, x)).ToList();
                        AdditionalPoints = RandomSample.getSampleFixed(AdditionalPoints, 10000);
                        UsePoints.AddRange(AdditionalPoints);

                        if (UsePoints.Max(x => x.Z) - UsePoints.Min(x => x.Z) < 0.1)
                        {
                            UsePoints = new List<Vector3>();
                            UsePoints.AddRange(points);
                        }


                        MyTriangulationStructure.ListVector3AndIndex p = new MyTriangulationStructure.ListVector3AndIndex();

                        if (UsePoints.Count > 3)
                            p = TriangulationOperations.getTriangulation(UsePoints);
                        else p = new MyTriangulationStructure.ListVector3AndIndex()
                        {
                            indices = new List<int>() {
                                    0,
                                    1,
                                    2
                                },
                            originalVertices = UsePoints,
                            vertices = UsePoints
                        };
                        double minZ = p.vertices.Min(x => x.Z);
                        double positiveArea = 0;
                        double negativeArea = 0;
                        for (int i = 0; i < p.indices.Count; i += 3)
                        {
                            if (Mathes.VerifyIfPointIsInsidePolygon(points, p.vertices[p.indices[i]] / 3 + p.vertices[p.indices[i + 1]] / 3 + p.vertices[p.indices[i + 2]] / 3))
                            {
                                Vector3 edge1 = p.vertices[p.indices[i + 2]] - p.vertices[p.indices[i]];
                                Vector3 edge2 = p.vertices[p.indices[i + 1]] - p.vertices[p.indices[i]];

                                // Calcula o produto vetorial para encontrar a normal do plano
                                Vector3 normal = Vector3.Cross(edge1, edge2);

                                double A1 = (p.vertices[p.indices[i]].Z - minZ);
                                double A2 = (p.vertices[p.indices[i + 1]].Z - minZ);
                                double A3 = (p.vertices[p.indices[i + 2]].Z - minZ);
                                double area = Math.Abs(Mathes.getAreaPolygon(new List<Vector3> { p.vertices[p.indices[i]], p.vertices[p.indices[i + 1]], p.vertices[p.indices[i + 2]] }));
                                double vol = area * ((A1 + A2 + A3) / 3.0);

                                // Example for the flat case: minZ 10 and bench 4 give a depth of 6
                                // at every vertex, so a triangle of area 2 adds 12 on top of its
                                // part above minZ.
                                if (Main.getConfiguration().CalculateVolumeMethodUseBench)
                                {
                                    A1 = minZ - Mathes.projectionLineInPlane(new List<Vector3> { Main.getBenchBottom().PointsBench[0], Main.getBenchBottom().PointsBench[1], Main.getBenchBottom().PointsBench[21] }, new List<Vector3> { p.vertices[p.indices[i]], p.vertices[p.indices[i]] + Microsoft.Xna.Framework.Vector3.UnitZ }).Z;
                                    A2 = minZ - Mathes.projectionLineInPlane(new List<Vector3> { Main.getBenchBottom().PointsBench[0], Main.getBenchBottom().PointsBench[1], Main.getBenchBottom().PointsBench[21] }, new List<Vector3> { p.vertices[p.indices[i + 1]], p.vertices[p.indices[i + 1]] + Microsoft.Xna.Framework.Vector3.UnitZ }).Z;
                                    A3 = minZ - Mathes.projectionLineInPlane(new List<Vector3> { Main.getBenchBottom().PointsBench[0], Main.getBenchBottom().PointsBench[1], Main.getBenchBottom().PointsBench[21] }, new List<Vector3> { p.vertices[p.indices[i + 2]], p.vertices[p.indices[i + 2]] + Microsoft.Xna.Framework.Vector3.UnitZ }).Z;
                                }
                                else
                                {
                                    A1 = minZ - bench;
                                    A2 = minZ - bench;
                                    A3 = minZ - bench;
                                }
                                vol += area * ((A1 + A2 + A3) / 3.0);

                                if (normal.Z > 0)
                                {
                                    positiveArea += vol;
                                    negativeArea -= vol;
                                }
                                else
                                {
                                    negativeArea += vol;
                                    positiveArea -= vol;
                                }
                            }
                        }
                        volume = (positiveArea > negativeArea) ? positiveArea : negativeArea;
                        return volume >= 0 ? volume : 0;
                    }
                    catch { }


                    return 0;
        }
        /// <summary>
        /// Computes the volume above the fixed elevation bench. With transform set, the sampled
        /// terrain vertices are first moved onto the bench-bottom plane, so inside the outline the
        /// surface follows that plane rather than the terrain; the outline vertices are used as
        /// given.
        /// </summary>
        public static double getVolumeUsingFixReference(List<Vector3> points, Main Main, double bench, bool transform)
        {
            double volume = 0;

            try
            {


                if (points.Count < 3)
                {
                    return 0;
                }


                List<Vector3> UsePoints = new List<Vector3>();
                UsePoints.AddRange(points);
                List<Vector3> AdditionalPoints = Main.getTriangulation().getVertexs().Select(x => x.getPosition()).Where(x => Mathes.VerifyIfPointIsInsidePolygon(points, x)).ToList();
                AdditionalPoints = AdditionalPoints.Select(x => new Vector3((float)Math.Round(x.X, 3), (float)Math.Round(x.Y, 3), (float)Math.Round(x.Z, 3))).ToList();
                AdditionalPoints = RandomSample.getSampleFixed(AdditionalPoints, 10000);
                // Each vertex is replaced by the point where the vertical line through it meets
                // the plane through bench-bottom points 0, 1 and 21.
                if (transform)
                {
                    AdditionalPoints = AdditionalPoints.Select(x => Mathes.projectionLineInPlane(new List<Vector3> { Main.getBenchBottom().PointsBench[0], Main.getBenchBottom().PointsBench[1], Main.getBenchBottom().PointsBench[21] }, new List<Vector3> { x, x + Microsoft.Xna.Framework.Vector3.UnitZ })).ToList();
                }
                UsePoints.AddRange(AdditionalPoints);

                if (UsePoints.Max(x => x.Z) - UsePoints.Min(x => x.Z) < 0.1)
                {
                    UsePoints = new List<Vector3>();
                    UsePoints.AddRange(points);
                }


                MyTriangulationStructure.ListVector3AndIndex p = new MyTriangulationStructure.ListVector3AndIndex();

                if (UsePoints.Count > 3)
                    p = TriangulationOperations.getTriangulation(UsePoints);
                else p = new MyTriangulationStructure.ListVector3AndIndex()
                {
                    indices = new List<int>() {
                            0,
                            1,
                            2
                        },
                    originalVertices = UsePoints,
                    vertices = UsePoints
                };
                double minZ = p.vertices.Min(x => x.Z);
                double positiveArea = 0;
                double negativeArea = 0;
                for (int i = 0; i < p.indices.Count; i += 3)
                {
                    if (Mathes.VerifyIfPointIsInsidePolygon(points, p.vertices[p.indices[i]] / 3 + p.vertices[p.indices[i + 1]] / 3 + p.vertices[p.indices[i + 2]] / 3))
                    {
                        Vector3 edge1 = p.vertices[p.indices[i + 2]] - p.vertices[p.indices[i]];
                        Vector3 edge2 = p.vertices[p.indices[i + 1]] - p.vertices[p.indices[i]];

                        // Calcula o produto vetorial para encontrar a normal do plano
                        Vector3 normal = Vector3.Cross(edge1, edge2);

                        double A1 = (p.vertices[p.indices[i]].Z - minZ);
                        double A2 = (p.vertices[p.indices[i + 1]].Z - minZ);
                        double A3 = (p.vertices[p.indices[i + 2]].Z - minZ);
                        double area = Math.Abs(Mathes.getAreaPolygon(new List<Vector3> { p.vertices[p.indices[i]], p.vertices[p.indices[i + 1]], p.vertices[p.indices[i + 2]] }));
                        double vol = area * ((A1 + A2 + A3) / 3.0);

                        // The reference here is always the flat elevation, whatever
                        // CalculateVolumeMethodUseBench says.
                        A1 = minZ - bench;
                        A2 = minZ - bench;
                        A3 = minZ - bench;
                        vol += area * ((A1 + A2 + A3) / 3.0);

                        if (normal.Z > 0)
                        {
                            positiveArea += vol;
                            negativeArea -= vol;
                        }
                        else
                        {
                            negativeArea += vol;
                            positiveArea -= vol;
                        }
                    }
                }
                volume = (positiveArea > negativeArea) ? positiveArea : negativeArea;
                return volume >= 0 ? volume : 0;
            }
            catch { }


            return 0;
        }

        /// <summary>
        /// Returns the total blast volume for the method set in Configuration.VolumeMet, leaving
        /// Ghost holes out of every hole-based figure. A method the switch does not handle, or any
        /// exception, yields 0.
        /// </summary>
        public static double getBlastVolume(Main Main)
        {
            try
            {
                float bench = 0;
                double toExclude = 0;
                switch (Main.getConfiguration().VolumeMet)
                {
                    case Configuration.volumeMethod.ByHoles:

                        // With the theoretical bench, each hole adds burden × spacing ×
                        // TheoreticalBenchHigh, and first-row holes use the mean of BurdenToe and
                        // Burden when FirstRowUseAverageBurden is set. Example: Burden 3,
                        // BurdenToe 4, Spacing 4 and height 10 give 120 per hole, or (2 + 1.5) × 4
                        // × 10 = 140 in row 1. Otherwise each counted hole's own getVolume is
                        // summed.
                        if (Main.useTheoreticalBenchForVolume())
                        {
                            // Only holes with a LineNumber above 0 are counted.
                            List<Borehole> HolesToCalculate = Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost && x.LineNumber > 0).ToList();

                            // Returns 0 at once when no hole qualifies.
                            if (HolesToCalculate.Count == 0) return 0;

                            return HolesToCalculate.Select(x => x.LineNumber == 1 && Main.getConfiguration().FirstRowUseAverageBurden ? ((x.BurdenToe / 2 + x.Burden / 2) * x.Spacing * Main.TheoreticalBenchHigh) : (x.Burden * x.Spacing * Main.TheoreticalBenchHigh)).Sum();
                        }
                        else return Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost && x.LineNumber > 0).Select(x => x.getVolume).Sum();
                    // Needs at least 3 non-ghost holes. The flat reference is the mean
                    // RealStartSubdrilling of those holes, and the volume is taken over the convex
                    // hull of their positions.
                    case Configuration.volumeMethod.ConvexHull:
                        if (Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).ToList().Count < 3) return 0;
                        bench = (float)Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).Average(x => x.RealStartSubdrilling());

                        List<Vector3> points = Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).Select(x => x.Position).ToList();

                        // ConvexHull.getPoly turns the hole positions into the hull outline that
                        // is passed on as the polygon.
                        points = ConvexHull.getPoly(points);
                        toExclude = 0;
                        // Only the first zone flagged IsBlastVolumeExcluded is subtracted. Its
                        // reference follows the same rule: with the theoretical bench, its lowest
                        // outline Z minus TheoreticalBenchHigh, otherwise the mean subdrilling
                        // start.
                        if (Main.getTerrain().GeometricalZone.Any(x => x.IsBlastVolumeExcluded))
                        {
                            toExclude = getVolumeUsingBench(Main.getTerrain().GeometricalZone.First(x => x.IsBlastVolumeExcluded).points, Main, Main.useTheoreticalBenchForVolume() ? Main.getTerrain().GeometricalZone.First(x => x.IsBlastVolumeExcluded).points.Min(x => x.Z) - Main.TheoreticalBenchHigh : bench);
                        }
                        // With the theoretical bench, the reference is the hull's lowest point
                        // minus TheoreticalBenchHigh, for example 102 − 10 = 92.
                        // getVolumeUsingBench ignores this value when
                        // CalculateVolumeMethodUseBench is set.
                        return getVolumeUsingBench(points, Main, Main.useTheoreticalBenchForVolume() ? (points.Min(x => x.Z) - Main.TheoreticalBenchHigh) : bench) - toExclude;
                    case Configuration.volumeMethod.Theoretical:
                        // Returns either the manually entered total or the sum of each non-ghost
                        // hole's getVolumeTheoretical, depending on UseVolumeTheoreticalyInputed.
                        return Main.getConfiguration().UseVolumeTheoreticalyInputed ? Main.getConfiguration().VolumeTheoreticalyInputed : (Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).Select(x => x.getVolumeTheoretical).Sum());
                    case Configuration.volumeMethod.ManualPolygon:
                        // The first zone flagged IsBlastVolume is the crest outline; without such
                        // a zone the volume is 0.
                        if (!Main.getTerrain().GeometricalZone.Any(x => x.IsBlastVolume))
                        {
                            return 0;
                        }

                        // When a toe outline also exists, the volume is a frustum between the
                        // crest and toe outlines plus a correction for each outline's own relief.
                        if (Main.getTerrain().GeometricalZone.Any(x=> x.IsBlastVolumeToe))
                        {
                            List<Vector3> PolygonOne = Main.getTerrain().GeometricalZone.First(x => x.IsBlastVolume).points;
                            List<Vector3> PolygonTwo = Main.getTerrain().GeometricalZone.First(x => x.IsBlastVolumeToe).points;

                            // The toe outline is dropped vertically onto the bench-bottom plane,
                            // so its Z values come from that plane.
                            PolygonTwo = PolygonTwo.Select(x=> Mathes.projectionLineInPlane(new List<Vector3> { Main.getBenchBottom().PointsBench[0], Main.getBenchBottom().PointsBench[1], Main.getBenchBottom().PointsBench[21] }, new List<Vector3> { x, x + Microsoft.Xna.Framework.Vector3.UnitZ })).ToList();

                            // The distance between the outline centres is the frustum height
                            // unless the theoretical bench height is used.
                            double distance = Microsoft.Xna.Framework.Vector3.Distance(Mathes.getCenterOfPoints(PolygonOne), Mathes.getCenterOfPoints(PolygonTwo));

                            // Volume of the terrain surface inside the crest outline above its
                            // lowest outline point.
                            double areainitial = getVolumeUsingFixReference(PolygonOne, Main, PolygonOne.Min(x=> x.Z), false);

                            // The toe counterpart, with its terrain vertices also projected onto
                            // the bench-bottom plane, so it measures the plane's relief above the
                            // toe's lowest point.
                            double areafinal = getVolumeUsingFixReference(PolygonTwo, Main, PolygonTwo.Min(x => x.Z), true);

                            // The plan areas of both outlines feed the frustum formula h / 3 × (A1
                            // + √(A1·A2) + A2). Example: h 10, A1 100 and A2 64 give 10 / 3 × (100
                            // + 80 + 64) ≈ 813.3.
                            double initialArea = Math.Abs(Mathes.getAreaPolygon(PolygonOne));
                            double finalArea = Math.Abs(Mathes.getAreaPolygon(PolygonTwo));
                            // Absolute areas keep the Math.Sqrt term defined whichever direction
                            // the outlines are wound in.
                            double Volume = (((Main.useTheoreticalBenchForVolume() ?  Main.TheoreticalBenchHigh : distance) / 3) * (initialArea + Math.Sqrt(initialArea * finalArea) + finalArea)) + areainitial - areafinal;

                            toExclude = 0;
                            if (Main.getTerrain().GeometricalZone.Any(x => x.IsBlastVolumeExcluded))
                            {
                                // The excluded zone is measured down to the lowest point of the
                                // toe outline on the bench-bottom plane.
                                toExclude = getVolumeUsingBench(Main.getTerrain().GeometricalZone.First(x => x.IsBlastVolumeExcluded).points, Main, PolygonTwo.Min(x => x.Z));
                            }
                            return Volume - toExclude;
                        }
                        else if (Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost && x.LineNumber > 0).Count() == 0)
                        {
                            // Reached when no non-ghost hole has a LineNumber above 0; the crest
                            // and excluded volumes are both measured against the bench-bottom
                            // plane through getVolume.
                            double theorycalTotal = getVolume(Main.getTerrain().GeometricalZone.First(x => x.IsBlastVolume).points, Main);
                            toExclude = 0;
                            if (Main.getTerrain().GeometricalZone.Any(x => x.IsBlastVolumeExcluded))
                            {
                                toExclude = getVolume(Main.getTerrain().GeometricalZone.First(x => x.IsBlastVolumeExcluded).points, Main);
                            }
                            return theorycalTotal - toExclude;
                        }

                        // Otherwise the flat reference is the mean RealStartSubdrilling of the
                        // counted holes. With the theoretical bench it is instead the lowest hole
                        // Position.Z minus TheoreticalBenchHigh, so a lowest Z of 50 and a height
                        // of 12 give 38.
                        bench = (float)Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost && x.LineNumber > 0).Average(x => x.RealStartSubdrilling());
                        if (Main.useTheoreticalBenchForVolume())
                        {
                            bench = Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost && x.LineNumber > 0).Min(x => x.Position.Z) - (float)Main.TheoreticalBenchHigh;
                        }
                        // Crest and excluded zones share this reference, and getVolumeUsingBench
                        // still switches to the bench-bottom plane when
                        // CalculateVolumeMethodUseBench is set.
                        double dif = getVolumeUsingBench(Main.getTerrain().GeometricalZone.First(x => x.IsBlastVolume).points, Main, bench);
                        toExclude = 0;
                        if (Main.getTerrain().GeometricalZone.Any(x => x.IsBlastVolumeExcluded))
                        {
                            toExclude = getVolumeUsingBench(Main.getTerrain().GeometricalZone.First(x => x.IsBlastVolumeExcluded).points, Main, bench);
                        }
                        return dif - toExclude;
                }



            }
            catch (Exception)
            {

            }


            return 0;
        }

        /// <summary>
        /// Runs after the volume worker. With no pending request it shows volumeArea with one
        /// decimal, in m³ or multiplied by 1.308 into yd³. With a pending request it clears the
        /// flag and starts over on the current pointsArea, so the label stays at Calculating...
        /// </summary>
        private void BackgroundWorkerVolume_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!recalculate)
            {
                Main.getVolumeLabel().Text ="Volume: "+ String.Format("{0:0.0}", Math.Abs(volumeArea * (Main.getConfiguration().IsMetric ? 1 : 1.308))) + (Main.getConfiguration().IsMetric ? " m³" : " yd³");
            }
            else
            {
                recalculate = false;
                calculateAreaGeneral(pointsArea);
            }
        }

        /// <summary>
        /// Plan area of the current outline, or 0 below 3 points. The sign that getAreaPolygon
        /// returns is kept here and removed only when the label is written.
        /// </summary>
        private void BackgroundWorkerArea_DoWork(object sender, DoWorkEventArgs e)
        {
            if (pointsArea.Count < 3)
            {
                surfaceArea = 0;
                return;
            }
            surfaceArea = Mathes.getAreaPolygon(pointsArea);
        }
        /// <summary>
        /// Shows the area with one decimal, in m² or multiplied by 1.196 into yd², then asks Main
        /// to update the selected holes.
        /// </summary>
        private void BackgroundWorkerArea_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Main.getSurfaceLabel().Text = "Surface: "+String.Format("{0:0.0}", Math.Abs(surfaceArea * (Main.getConfiguration().IsMetric ? 1 : 1.196))) + (Main.getConfiguration().IsMetric ? " m²" : " yd²");

            Main.updateSelectedHoles();
        }
        /// <summary>
        /// Entry point for a new selection: stores the outline, marks the volume label as
        /// Calculating... and always starts a fresh area worker.
        /// </summary>
        public void calculateAreaGeneral(List<Vector3> pointsArea)
        {
            this.pointsArea = pointsArea;

            Main.getVolumeLabel().Text = "Calculating...";
            BackgroundWorkerArea = new BackgroundWorker();
            BackgroundWorkerArea.WorkerReportsProgress = true;
            BackgroundWorkerArea.WorkerSupportsCancellation = true;
            BackgroundWorkerArea.DoWork += new DoWorkEventHandler(BackgroundWorkerArea_DoWork);
            BackgroundWorkerArea.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerArea_RunWorkerCompleted);
            BackgroundWorkerArea.RunWorkerAsync();

            // A volume run in progress is not interrupted. The flag makes its completion handler
            // call this method again, and since pointsArea was already replaced above, that rerun
            // uses the newest outline. Several calls during one run collapse into a single rerun.
            if (BackgroundWorkerVolume.IsBusy)
            {
                recalculate = true;
                return;
            }

            // A new worker is built for each run, so its handlers are attached again each time.
            BackgroundWorkerVolume = new BackgroundWorker();
            BackgroundWorkerVolume.WorkerReportsProgress = true;
            BackgroundWorkerVolume.WorkerSupportsCancellation = true;
            BackgroundWorkerVolume.DoWork += new DoWorkEventHandler(BackgroundWorkerVolume_DoWork);
            BackgroundWorkerVolume.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerVolume_RunWorkerCompleted);
            BackgroundWorkerVolume.RunWorkerAsync();

        }
    }
}
