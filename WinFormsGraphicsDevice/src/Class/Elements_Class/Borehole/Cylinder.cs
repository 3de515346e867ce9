/*
 * Static helpers that build cylinder, disc and tube meshes for boreholes as vertex lists plus
 * triangle index lists. Points are first laid out in a local frame as rings around the z axis,
 * some with a centre point per ring. Most methods then build an orthonormal frame from a
 * direction, map each point through Mathes.getPointInCanonicBase and add a start position. Index
 * methods address vertices by their place in that fixed layout, so an index list only fits a point
 * list with the same ring count and centre points. Each method taking highPerformance sets it to
 * true before using it, so those methods use the ten-segment layout.
 */
using Calvobex.GoogleMap;
using Microsoft.Xna.Framework;
using ScottPlot;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;

namespace WinFormsGraphicsDevice.Class.Elements_Class.Borehole
{
    public class Cylinder
    {


        /// <summary>
        /// Vertex layout: 0 is the bottom centre at z = profundidad, 1..10 the bottom rim at 36°
        /// steps, 11 the top centre at profundidad + Length and 12..21 the top rim. The 18-segment
        /// branch uses 0, 1..18, 19 and 20..37 at 20° steps. The points stay in local coordinates.
        /// </summary>
        public static List<Vector3> getPoints(float diameter, float Length, float profundidad, bool highPerformance)
        {
            highPerformance = true;
            if (highPerformance)
            {
                var puntos = new List<Vector3>();
                var radio = diameter / 2;
                // The bottom centre goes first so the cap fans can use index 0.
                puntos.Add(new Vector3(0, 0, profundidad));
                for (int i = 0; i < 10; i++)
                {
                    puntos.Add(new Vector3(radio * (float)Math.Cos(36d * i / 180 * Math.PI), radio * (float)Math.Sin(36d * i / 180 * Math.PI), profundidad));
                }
                // The top centre lands at index 11, right after the ten bottom rim points.
                puntos.Add(new Vector3(0, 0, profundidad + Length));
                for (int i = 0; i < 10; i++)
                {
                    puntos.Add(new Vector3(radio * (float)Math.Cos(36d * i / 180 * Math.PI), radio * (float)Math.Sin(36d * i / 180 * Math.PI), profundidad + Length));
                }
                // Every point is lowered by 0.05 along local z after the rings are built.
                puntos = puntos.Select(x => x + new Vector3(0, 0, -(0.05f))).ToList();
                return puntos;
            }
            else
            {
                var puntos = new List<Vector3>();
                var radio = diameter / 2;
                puntos.Add(new Vector3(0, 0, profundidad));
                for (int i = 0; i < 18; i++)
                {
                    puntos.Add(new Vector3(radio * (float)Math.Cos(20d * i / 180 * Math.PI), radio * (float)Math.Sin(20d * i / 180 * Math.PI), profundidad));
                }
                puntos.Add(new Vector3(0, 0, profundidad + Length));
                for (int i = 0; i < 18; i++)
                {
                    puntos.Add(new Vector3(radio * (float)Math.Cos(20d * i / 180 * Math.PI), radio * (float)Math.Sin(20d * i / 180 * Math.PI), profundidad + Length));
                }
                puntos = puntos.Select(x => x + new Vector3(0, 0, -(0.05f))).ToList();
                return puntos;
            }
        }
        /// <summary>
        /// Same 22-point layout and 0.05 shift as the overload above, then oriented along
        /// Borehole.DirectionBorehole and placed at Borehole.Position.
        /// </summary>
        public static List<Vector3> getPoints(float diameter, float Length, float profundidad,Borehole Borehole, bool highPerformance)
        {
            highPerformance = true;
            var puntos = new List<Vector3>();
            var radio = diameter / 2;
            puntos.Add(new Vector3(0, 0, profundidad));
            int aa = highPerformance ? 10 : 18;
            double dd = highPerformance ? 36 : 20;
            for (int i = 0; i < aa; i++)
            {
                puntos.Add(new Vector3(radio * (float)Math.Cos(dd * i / 180 * Math.PI), radio * (float)Math.Sin(dd * i / 180 * Math.PI), profundidad));
            }
            puntos.Add(new Vector3(0, 0, profundidad + Length));
            for (int i = 0; i < aa; i++)
            {
                puntos.Add(new Vector3(radio * (float)Math.Cos(dd * i / 180 * Math.PI), radio * (float)Math.Sin(dd * i / 180 * Math.PI), profundidad + Length));
            }
            puntos = puntos.Select(x => x + new Vector3(0, 0, -(0.05f))).ToList();
            Vector3 baseZ =Borehole.DirectionBorehole;
            baseZ.Normalize();
            // baseY is perpendicular to both the hole and world up, and baseX completes the frame.
            Vector3 baseY = Vector3.Cross(baseZ, Vector3.UnitZ);
            baseY.Normalize();
            Vector3 baseX = Vector3.Cross(baseY, baseZ);
            baseX.Normalize();
            // For a hole pointing straight down the cross product with UnitZ is zero, so the world
            // X and Y axes are used instead.
            if (baseZ == -Vector3.UnitZ)
            {
                baseX = Vector3.UnitX;
                baseY = Vector3.UnitY;
            }
            // Each point is mapped with the three basis vectors, then moved by the borehole
            // position to become a world position.
            puntos = puntos.Select(x => Mathes.getPointInCanonicBase(x, new List<Vector3>() { baseX, baseY, baseZ })+Borehole.Position).ToList();

            return puntos;
        }
       
        /// <summary>
        /// Builds only the centre at profundidad and its ten rim points (11 vertices), without the
        /// 0.05 shift, then orients and places them the same way as getPoints.
        /// </summary>
        public static List<Vector3> getPointsOnlyHeader(float diameter, float Length, float profundidad, Borehole Borehole, bool highPerformance)
        {
            highPerformance = true;
            var puntos = new List<Vector3>();
            var radio = diameter / 2;
            puntos.Add(new Vector3(0, 0, profundidad));
            int aa = highPerformance ? 10 : 18;
            double dd = highPerformance ? 36 : 20;
            for (int i = 0; i < aa; i++)
            {
                puntos.Add(new Vector3(radio * (float)Math.Cos(dd * i / 180 * Math.PI), radio * (float)Math.Sin(dd * i / 180 * Math.PI), profundidad));
            }
            Vector3 baseZ = Borehole.DirectionBorehole;
            baseZ.Normalize();
            Vector3 baseY = Vector3.Cross(baseZ, Vector3.UnitZ);
            baseY.Normalize();
            Vector3 baseX = Vector3.Cross(baseY, baseZ);
            baseX.Normalize();
            if (baseZ == -Vector3.UnitZ)
            {
                baseX = Vector3.UnitX;
                baseY = Vector3.UnitY;
            }
            puntos = puntos.Select(x => Mathes.getPointInCanonicBase(x, new List<Vector3>() { baseX, baseY, baseZ }) + Borehole.Position).ToList();
            return puntos;
        }
        /// <summary>
        /// Triangles for the full 22-point layout: a fan on each cap, then two triangles per side
        /// quad, 120 indices in total for ten segments.
        /// </summary>
        public static List<int> getIndex(bool highPerformance)
        {
            highPerformance = true;
            var indices = new List<int>();
            if (highPerformance)
            {

                for (int i = 1; i < 10; i++)
                {
                    indices.Add(0);
                    indices.Add(i);
                    indices.Add(i + 1);
                }
                indices.Add(0);
                indices.Add(10);
                indices.Add(1);

                // The top cap fans around vertex 11 over rim 12..21 and is closed by (11, 21, 12).
                for (int i = 12; i < 21; i++)
                {
                    indices.Add(11);
                    indices.Add(i);
                    indices.Add(i + 1);
                }
                indices.Add(11);
                indices.Add(21);
                indices.Add(12);
                ///Paredes
                for (int i = 1; i < 10; i++)
                {
                    // Each side quad joins bottom rim i, i+1 with top rim i+11, i+12; for i = 1
                    // this gives (1, 2, 12) and (12, 2, 13).
                    indices.Add(i);
                    indices.Add(i + 1);
                    indices.Add(i + 11);


                    indices.Add(i + 11);
                    indices.Add(i + 1);
                    indices.Add(i + 12);
                }

                // The last quad wraps from rim vertex 10 back to 1 on the bottom and from 21 back
                // to 12 on the top.
                indices.Add(10);
                indices.Add(1);
                indices.Add(21);


                indices.Add(21);
                indices.Add(1);
                indices.Add(12);
            }
            else
            {
                // The same pattern for 18 segments, with offsets 19 and 20 for the top ring,
                // giving 216 indices.
                for (int i = 1; i < 18; i++)
                {
                    indices.Add(0);
                    indices.Add(i);
                    indices.Add(i + 1);
                }
                indices.Add(0);
                indices.Add(18);
                indices.Add(1);

                for (int i = 20; i < 37; i++)
                {
                    indices.Add(19);
                    indices.Add(i);
                    indices.Add(i + 1);
                }
                indices.Add(19);
                indices.Add(37);
                indices.Add(20);
                ///Paredes
                for (int i = 1; i < 18; i++)
                {
                    indices.Add(i);
                    indices.Add(i + 1);
                    indices.Add(i + 19);


                    indices.Add(i + 19);
                    indices.Add(i + 1);
                    indices.Add(i + 20);
                }

                indices.Add(18);
                indices.Add(1);
                indices.Add(37);


                indices.Add(37);
                indices.Add(1);
                indices.Add(20);
            }
            return indices;
        }
        /// <summary>
        /// Bottom cap only: ten triangles fanned from vertex 0, 30 indices, matching the 11 points
        /// of getPointsOnlyHeader.
        /// </summary>
        public static List<int> getIndexOnlyHeader(bool highPerformance)
        {
            highPerformance = true;
            var indices = new List<int>();
            if (highPerformance)
            {

                for (int i = 1; i < 10; i++)
                {
                    indices.Add(0);
                    indices.Add(i);
                    indices.Add(i + 1);
                }
                indices.Add(0);
                indices.Add(10);
                indices.Add(1);
            }
            else
            {
                for (int i = 1; i < 18; i++)
                {
                    indices.Add(0);
                    indices.Add(i);
                    indices.Add(i + 1);
                }
                indices.Add(0);
                indices.Add(18);
                indices.Add(1);
            }
            return indices;
        }

        /// <summary>
        /// Side walls only, 60 indices; they still refer to vertices 1..21, so the points must
        /// follow the full 22-point layout with both centres.
        /// </summary>
        public static List<int> getIndexWithOutHead(bool highPerformance)
        {
            highPerformance = true;
            var indices = new List<int>();
            if (highPerformance)
            {
                ///Paredes
                for (int i = 1; i < 10; i++)
                {
                    indices.Add(i);
                    indices.Add(i + 1);
                    indices.Add(i + 11);


                    indices.Add(i + 11);
                    indices.Add(i + 1);
                    indices.Add(i + 12);
                }

                indices.Add(10);
                indices.Add(1);
                indices.Add(21);


                indices.Add(21);
                indices.Add(1);
                indices.Add(12);
            }
            else
            {
                ///Paredes
                for (int i = 1; i < 18; i++)
                {
                    indices.Add(i);
                    indices.Add(i + 1);
                    indices.Add(i + 19);


                    indices.Add(i + 19);
                    indices.Add(i + 1);
                    indices.Add(i + 20);
                }

                indices.Add(18);
                indices.Add(1);
                indices.Add(37);


                indices.Add(37);
                indices.Add(1);
                indices.Add(20);
            }
            return indices;
        }


        /// <summary>
        /// Always uses 18 segments: 38 vertices ordered as centre 0, rim 1..18, centre 19 and rim
        /// 20..37, with the second ring at the distance between p1 and p2. The frame comes from p2
        /// - p1 and the points are placed at p1, with no 0.05 shift.
        /// </summary>
        public static List<Vector3> getPointsBoretrack(float diameter, Vector3 p1,Vector3 p2)
        {
            var puntos = new List<Vector3>();
            var radio = diameter / 2;
            puntos.Add(new Vector3(0, 0, 0));
            var distanciaPuntos = Vector3.Distance(p1, p2);
            for (int i = 0; i < 18; i++)
            {
                puntos.Add(new Vector3(radio * (float)Math.Cos(20d * i / 180 * Math.PI), radio * (float)Math.Sin(20d * i / 180 * Math.PI), 0));
            }
            puntos.Add(new Vector3(0, 0, distanciaPuntos));
            for (int i = 0; i < 18; i++)
            {
                puntos.Add(new Vector3(radio * (float)Math.Cos(20d * i / 180 * Math.PI), radio * (float)Math.Sin(20d * i / 180 * Math.PI), distanciaPuntos));
            }

            Vector3 baseZ = p2 - p1;
            baseZ.Normalize();
            Vector3 baseY = Vector3.Cross(baseZ, Vector3.UnitZ);
            baseY.Normalize();
            Vector3 baseX = Vector3.Cross(baseY, baseZ);
            baseX.Normalize();
            if (baseZ == -Vector3.UnitZ)
            {
                baseX = Vector3.UnitX;
                baseY = Vector3.UnitY;
            }
            puntos = puntos.Select(x => Mathes.getPointInCanonicBase(x, new List<Vector3>() { baseX, baseY, baseZ }) + p1).ToList();

            return puntos;
        }

        /// <summary>
        /// Side walls for the 38 points of getPointsBoretrack: 18 quads and 108 indices, with no
        /// caps.
        /// </summary>
        public static List<int> getIndexBoretrack()
        {
            var indices = new List<int>();
            for (int i = 1; i < 18; i++)
            {
                indices.Add(i);
                indices.Add(i + 1);
                indices.Add(i + 19);


                indices.Add(i + 19);
                indices.Add(i + 1);
                indices.Add(i + 20);
            }

            indices.Add(18);
            indices.Add(1);
            indices.Add(37);


            indices.Add(37);
            indices.Add(1);
            indices.Add(20);

            return indices;
        }

        /// <summary>
        /// An open tube with ten rim points at the collar (z = 0) and ten at depth profundidad, no
        /// centre points, oriented from the collar toward getToePosition.
        /// </summary>
        public static Tuple<List<Vector3>, List<int>, List<Vector2>> GetHoleShape(Borehole hole, float profundidad)
        {
            // A hole with no ListGarvobexParameters entries gets three empty lists instead of a
            // mesh.
            if (hole.ListGarvobexParameters.Count == 0)
            {
                return new Tuple<List<Vector3>, List<int>, List<Vector2>>(new List<Vector3>(), new List<int>(), new List<Vector2>());
            }

            var hash = new List<Vector3>();
            // The radius is half the diameter times the configured ZoomBoreholeDiameter, so the
            // drawn tube can be wider than the real hole.
            var r = hole.Diameter / 2 * Main.GetInstance(null).getConfiguration().ZoomBoreholeDiameter;
            var n = 10;
            float angleStep = (360f / n);
            for (int i = 0; i < n; i++)
            {
                hash.Add(new Vector3(r * (float)Math.Cos(angleStep * i / 180 * Math.PI), r * (float)Math.Sin(angleStep * i / 180 * Math.PI), 0f));
            }
            for (int i = 0; i < n; i++)
            {
                hash.Add(new Vector3(r * (float)Math.Cos(angleStep * i / 180 * Math.PI), r * (float)Math.Sin(angleStep * i / 180 * Math.PI), profundidad));
            }
            var ind = new List<int>();
            for (int i = 0; i < n; i++)
            {
                // Quad i uses (i, i+n, i+n+1) and (i, i+n+1, i+1); for i = 0 that gives (0, 10,
                // 11) and (0, 11, 1).
                ind.Add(i);
                ind.Add(i + n);
                ind.Add(i + n + 1);

                ind.Add(i);
                ind.Add(i + n + 1);
                ind.Add(i + 1);
            }
            // The last quad (i = 9) comes out as (9, 19, 20) and (9, 20, 10); overwriting these
            // three entries turns it into (9, 19, 10) and (9, 10, 0), so each ring wraps back to
            // its first vertex and every index stays below 20.
            ind[ind.Count - 4] = n;
            ind[ind.Count - 2] = n;
            ind[ind.Count - 1] = 0;
            // The direction runs from the collar to the toe; a straight-down hole falls back to
            // the world X and Y axes.
            Vector3 baseZ = hole.getToePosition() - hole.Position;
            baseZ.Normalize();
            Vector3 baseY = Vector3.Cross(baseZ, Vector3.UnitZ);
            baseY.Normalize();
            Vector3 baseX = Vector3.Cross(baseY, baseZ);
            baseX.Normalize();
            if (baseZ == -Vector3.UnitZ)
            {
                baseX = Vector3.UnitX;
                baseY = Vector3.UnitY;
            }
            hash = hash.Select(x => Mathes.getPointInCanonicBase(x, new List<Vector3>() { baseX, baseY, baseZ }) + hole.Position).ToList();
            List<Vector2> cc = new List<Vector2>();
            // Vertex i gets a u coordinate of i * n (0, 10, ... 90), with v = 0 on the collar ring
            // and v = 1 on the deep ring.
            for (int i = 0; i < n; i++)
            {
                cc.Add(new Vector2(i * n, 0));
            }
            for (int i = 0; i < n; i++)
            {
                cc.Add(new Vector2(i * n, 1));
            }
            return new Tuple<List<Vector3>, List<int>, List<Vector2>>(hash, ind, cc);
        }
    }
}
