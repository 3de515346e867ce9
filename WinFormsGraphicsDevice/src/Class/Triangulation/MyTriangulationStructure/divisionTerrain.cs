/*
 * Splits a triangulated terrain into a square grid of cells over the XY extent of its vertices,
 * then picks one cell from a mouse position or from a 3D point. getDivisions files each triangle
 * under every distinct cell that holds one of its vertices. It then gives each cell a center, an
 * axis-aligned box and a four-corner outline. The screen-point getIndexSector overloads cast a ray
 * under the cursor, using the XNA viewport and matrices in Main, and keep the box hit nearest the
 * camera. The Vector3 overloads return the first cell whose outline contains the point. Both
 * search the Sector grids held by Main.getTriangulation().
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Controles;
using Ray = Microsoft.Xna.Framework.Ray;
using Vector3 = Microsoft.Xna.Framework.Vector3;
using Viewport = Microsoft.Xna.Framework.Graphics.Viewport;

namespace WinFormsGraphicsDevice.Class.Triangulation.MyTriangulationStructure
{
    /// <summary>
    /// One cell of the terrain grid: the triangles that touch it, its corner outline, its center
    /// and its bounding box. Grids of these are indexed [i][j], with i along X and j along Y.
    /// </summary>
    public class divisionTerrain
    {
        /// <summary>
        /// Four corners A, B, C, D in order around the cell rectangle, set by getDivisions; the
        /// Vector3 getIndexSector overloads test points against this polygon.
        /// </summary>
        private List<Vector3> limites = new List<Vector3>();
        /// <summary>
        /// Triangles with at least one vertex inside this cell. A triangle that straddles cells
        /// sits in each distinct cell its vertices fall in, so up to three cells share it.
        /// </summary>
        private List<Triangle> triangles = new List<Triangle>();
        public List<Vector3> Limites { get => limites; set => limites = value; }
        /// <summary>
        /// Exposes the same list that getDivisions fills and getMyPoints reads; assigning a new
        /// list replaces it for both.
        /// </summary>
        public List<Triangle> Triangles { get => triangles; set => triangles = value; }
        /// <summary>
        /// Result of a cell lookup: founded tells whether a cell was found, and indices then holds
        /// its [i, j] in the searched grid; on a miss indices stays null.
        /// </summary>
        public struct boolPlusPosition
        {
            public Vector3 position { get; set; }
            public bool founded { get; set; }
            public List<int> indices { get; set; }
        }
        /// <summary>
        /// Mean of the vertex positions of this cell's triangles, counted once per triangle, so a
        /// vertex shared by several of them weighs more; Vector3.Zero for a cell with no triangles.
        /// </summary>
        private Vector3 center;
        /// <summary>
        /// Axis-aligned box over the cell's XY rectangle and the Z range of its triangles'
        /// vertices; it is private and assigned only in getDivisions, and it is what the mouse ray
        /// is tested against.
        /// </summary>
        BoundingBox box;
        public Vector3 Center { get => center; set => center = value; }
        /// <summary>
        /// Builds a numberDivision by numberDivision grid over the vertices' XY extent and returns
        /// it as numberDivision rows of numberDivision cells. Any exception is swallowed and
        /// whatever was built so far is returned. An empty vertex list makes Min throw and gives an
        /// empty list. A zero-width extent makes findIndex throw as soon as a triangle is placed,
        /// leaving cells without their triangles, centers, boxes or outlines.
        /// </summary>
        public static List<List<divisionTerrain>> getDivisions(int numberDivision, List<List<Triangle>> Triangles, List<Vertex> vertexes, Main Main)
        {
            List<List<divisionTerrain>> BaseDeDivision = new List<List<divisionTerrain>>();
            try
            {
                // Bounds come from every vertex, including ones no triangle uses, so the grid may
                // extend past the triangulated area.
                float minx = vertexes.Min(x => x.getPosition().X);
                float maxx = vertexes.Max(x => x.getPosition().X);
                float miny = vertexes.Min(x => x.getPosition().Y);
                float maxy = vertexes.Max(x => x.getPosition().Y);
                // Cell size per axis; for X from 0 to 100 and numberDivision 4, each cell is 25
                // wide.
                float paso1x = (maxx - minx) / (numberDivision);
                float paso1y = (maxy - miny) / (numberDivision);
                // The whole grid is created before any triangle is placed, because findIndex can
                // return any [i, j] in range.
                for (int i = 1; i <= numberDivision; i++)
                {
                    BaseDeDivision.Add(new List<divisionTerrain>());
                    for (int j = 1; j <= numberDivision; j++)
                        BaseDeDivision.Last().Add(new divisionTerrain());
                }
                // Triangles arrives as a list of lists; every inner list is flattened into the
                // same grid.
                for (int i = 0; i < Triangles.Count; i++)
                {
                    for (int j = 0; j < Triangles[i].Count; j++)
                    {
                        // A triangle that refers to a vertex index at or past the end of vertexes
                        // is left out of every cell.
                        if (Triangles[i][j].A < vertexes.Count && Triangles[i][j].B < vertexes.Count && Triangles[i][j].C < vertexes.Count)
                        {
                            var A = vertexes[Triangles[i][j].A].getPosition();
                            var B = vertexes[Triangles[i][j].B].getPosition();
                            var C = vertexes[Triangles[i][j].C].getPosition();
                            // Each vertex goes to the cell under it, and the triangle is added
                            // once per distinct cell, so it never appears twice in one cell.
                            var iA = findIndex(vertexes[Triangles[i][j].A].getPosition(), minx, paso1x, miny, paso1y, numberDivision);
                            BaseDeDivision[iA[0]][iA[1]].Triangles.Add(Triangles[i][j]);
                            var iB = findIndex(vertexes[Triangles[i][j].B].getPosition(), minx, paso1x, miny, paso1y, numberDivision);
                            // B's cell is skipped when it is the same as A's.
                            if (iB[0] != iA[0] || iB[1] != iA[1])
                                BaseDeDivision[iB[0]][iB[1]].Triangles.Add(Triangles[i][j]);
                            var iC = findIndex(vertexes[Triangles[i][j].C].getPosition(), minx, paso1x, miny, paso1y, numberDivision);
                            // C is added only if its cell differs from both B's and A's. A cell
                            // the triangle crosses without holding any of its vertices does not
                            // receive it.
                            if (iC[0] != iB[0] || iC[1] != iB[1])
                                if (iC[0] != iA[0] || iC[1] != iA[1])
                                    BaseDeDivision[iC[0]][iC[1]].Triangles.Add(Triangles[i][j]);
                        }
                    }
                }
                // Second pass: each cell gets its center, box and outline from the triangles
                // gathered above.
                for (int i = 0; i < numberDivision; i++)
                {
                    for (int j = 0; j < numberDivision; j++)
                    {
                        BaseDeDivision[i][j].center = Vector3.Zero;
                        // These defaults stay for a cell without triangles, giving it a flat box
                        // and outline at Z 0.
                        float Z = 0, minz = 0, maxz = 0;
                        if (BaseDeDivision[i][j].Triangles.Count > 0)
                        {
                            // Vertices are gathered per triangle with repeats, and that list
                            // drives both the Z range and the weighted center.
                            List<Vector3> Posiciones = new List<Vector3>();
                            for (int z = 0; z < BaseDeDivision[i][j].Triangles.Count; z++)
                            {
                                Posiciones.Add(vertexes[BaseDeDivision[i][j].Triangles[z].A].getPosition());
                                Posiciones.Add(vertexes[BaseDeDivision[i][j].Triangles[z].B].getPosition());
                                Posiciones.Add(vertexes[BaseDeDivision[i][j].Triangles[z].C].getPosition());
                            }
                            maxz = Posiciones.Max(x => x.Z);
                            minz = Posiciones.Min(x => x.Z);
                            // Z becomes half the cell's height range. With minz 10 and maxz 30 it
                            // is 10, and the outline below then sits at center.Z minus and plus
                            // 10. That need not match minz and maxz, because center.Z is a mean.
                            Z = maxz - minz;
                            Z /= 2;
                            BaseDeDivision[i][j].center = new Vector3(Posiciones.Average(x => x.X), Posiciones.Average(x => x.Y), Posiciones.Average(x => x.Z));
                        }
                        // Corners walk the rectangle in turn: A at (i, j), B at (i+1, j), C at
                        // (i+1, j+1), D at (i, j+1). The low-Y edge gets center.Z - Z and the
                        // high-Y edge gets center.Z + Z, so the outline tilts along Y.
                        var A = new Vector3(minx + paso1x * i, miny + paso1y * j, BaseDeDivision[i][j].center.Z - Z);
                        var B = new Vector3(minx + paso1x * (i + 1), miny + paso1y * j, BaseDeDivision[i][j].center.Z - Z);
                        var C = new Vector3(minx + paso1x * (i + 1), miny + paso1y * (j + 1), BaseDeDivision[i][j].center.Z + Z);
                        var D = new Vector3(minx + paso1x * i, miny + paso1y * (j + 1), BaseDeDivision[i][j].center.Z + Z);
                        // The box spans exactly the cell's rectangle in XY and minz to maxz in Z;
                        // with minx 0, step 25 and i 1, its X runs from 25 to 50.
                        BaseDeDivision[i][j].box = new BoundingBox(new Vector3(minx + paso1x * i, miny + paso1y * j, minz), new Vector3(minx + paso1x * (i + 1), miny + paso1y * (j + 1), maxz));
                        BaseDeDivision[i][j].Limites = new List<Vector3>()
                        {
                            A, B, C, D
                        };
                    }
                }
            }
            catch (Exception)
            {

            }
            // Returned even after a swallowed exception, so callers may get an empty or partly
            // filled grid.
            return BaseDeDivision;
        }
        /// <summary>
        /// Returns [column along X, row along Y] of the cell holding v, computed as
        /// floor((coordinate - min) / step). A value equal to the top bound would give
        /// QtyPasoSector and is pulled back into the last cell. For example, with min 0, step 25
        /// and four cells, X 100 gives 4 and then 3, while X 60 gives 2. Points below the minimum
        /// give negative indices and are not clamped. The decimal cast throws OverflowException
        /// when the quotient is NaN or infinite, as it is with a zero step.
        /// </summary>
        public static List<int> findIndex(Vector3 v, float minXSector, float pasoXSector, float minYSector, float pasoYSector, int QtyPasoSector)
        {
            int a = (int)Math.Floor((decimal)((v.X - minXSector) / pasoXSector));
            if (a == QtyPasoSector) a -= 1;
            int b = (int)Math.Floor((decimal)((v.Y - minYSector) / pasoYSector));
            if (b == QtyPasoSector) b -= 1;
            return new List<int>() { a, b };

        }
        /// <summary>
        /// Lists the distinct positions of this cell's triangle vertices, looked up by index in
        /// Main's current triangulation, so the triangles must index that same vertex list.
        /// Distinct compares positions exactly, so two vertices at the same point give one entry.
        /// </summary>
        public List<Vector3> getMyPoints(Main Main)
        {
            List<Vector3> Posiciones = new List<Vector3>();
            for (int z = 0; z < triangles.Count; z++)
            {
                Posiciones.Add(Main.getTriangulation().getVertexs()[triangles[z].A].getPosition());
                Posiciones.Add(Main.getTriangulation().getVertexs()[triangles[z].B].getPosition());
                Posiciones.Add(Main.getTriangulation().getVertexs()[triangles[z].C].getPosition());
            }
            var puntos = Posiciones.Distinct().ToList();
            return puntos;
        }
        /// <summary>
        /// Picks the Sector100 cell whose box the mouse ray hits nearest the camera. Any
        /// exception, and a miss, both give founded = false with indices left null.
        /// </summary>
        public static divisionTerrain.boolPlusPosition getIndexSector100(System.Drawing.Point e, Main Main)
        {
            try
            {
                var vp = Main.getXNA().getDevice().Viewport;
                var maxMinZ = Main.getTriangulation().getVertexs().Max(x => x.getPosition().Z) - Main.getTriangulation().getVertexs().Min(x => x.getPosition().Z);
                maxMinZ /= 2;
                float? mejorDistancia = null;
                List<int> mejorIndices = null;
                for (int i = 0; i < Main.getTriangulation().Sector100.Count; i++)
                {
                    for (int j = 0; j < Main.getTriangulation().Sector100[i].Count; j++)
                    {
                        var vp1 = Main.getXNA().getDevice().Viewport;
                        // Unprojecting the mouse at depth 0 and depth 1 gives the world points on
                        // the near and far planes under the cursor.
                        var nearPoint = vp1.Unproject(new Vector3(e.X, e.Y, 0), Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix());
                        var farPoint = vp1.Unproject(new Vector3(e.X, e.Y, 1),
                                                        Main.getXNA().getProjectionMatrix(),
                                                        Main.getXNA().getViewMatrix(),
                                                        Main.getXNA().getWorldMatrix());
                        // The direction is left unnormalized, so the distance Intersects returns
                        // is a fraction of the far-to-near span: 0 at the far point and 1 at the
                        // near point.
                        Ray ray = new Ray(farPoint, nearPoint - farPoint);
                        var intersectionLayer = ray.Intersects(Main.getTriangulation().Sector100[i][j].box);

                        // The ray runs toward the camera, so a larger distance is nearer to it; past 1 it
                        // is behind the near plane.
                        if (intersectionLayer != null && intersectionLayer <= 1f && (mejorDistancia == null || intersectionLayer > mejorDistancia))
                        {
                            // Because the test uses a strict greater-than, equal distances keep
                            // the cell found first in i, j order.
                            mejorDistancia = intersectionLayer;
                            mejorIndices = new List<int>() { i, j };
                        }

                    }
                }
                // Only a hit between the far and near planes makes the result found; an empty
                // Sector100 grid or a miss falls through to the not-found result.
                if (mejorIndices != null)
                {
                    return new divisionTerrain.boolPlusPosition()
                    {
                        founded = true,
                        indices = mejorIndices
                    };
                }
            }
            catch { }
            return new divisionTerrain.boolPlusPosition() { founded = false };
        }
        /// <summary>
        /// Same nearest-box ray pick as getIndexSector100, run over Main's Sector50 grid; indices
        /// are [i, j] into that grid.
        /// </summary>
        public static divisionTerrain.boolPlusPosition getIndexSector50(System.Drawing.Point e, Main Main)
        {
            try
            {
                var vp = Main.getXNA().getDevice().Viewport;
                var maxMinZ = Main.getTriangulation().getVertexs().Max(x => x.getPosition().Z) - Main.getTriangulation().getVertexs().Min(x => x.getPosition().Z);
                maxMinZ /= 2;
                float? mejorDistancia = null;
                List<int> mejorIndices = null;
                for (int i = 0; i < Main.getTriangulation().Sector50.Count; i++)
                {
                    for (int j = 0; j < Main.getTriangulation().Sector50[i].Count; j++)
                    {
                        // The ray depends only on the mouse point and the current matrices, so
                        // every cell is tested against the same ray.
                        var vp1 = Main.getXNA().getDevice().Viewport;
                        var nearPoint = vp1.Unproject(new Vector3(e.X, e.Y, 0), Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix());
                        var farPoint = vp1.Unproject(new Vector3(e.X, e.Y, 1),
                                                        Main.getXNA().getProjectionMatrix(),
                                                        Main.getXNA().getViewMatrix(),
                                                        Main.getXNA().getWorldMatrix());
                        Ray ray = new Ray(farPoint, nearPoint - farPoint);
                        var intersectionLayer = ray.Intersects(Main.getTriangulation().Sector50[i][j].box);

                        if (intersectionLayer != null && intersectionLayer <= 1f && (mejorDistancia == null || intersectionLayer > mejorDistancia))
                        {
                            mejorDistancia = intersectionLayer;
                            mejorIndices = new List<int>() { i, j };
                        }
                    }
                }
                if (mejorIndices != null)
                {
                    return new divisionTerrain.boolPlusPosition()
                    {
                        founded = true,
                        indices = mejorIndices
                    };
                }
            }
            catch (Exception)
            {

            }
            // Any exception ends here as not found, for example an empty vertex list making Max
            // throw before any cell is tested.
            return new divisionTerrain.boolPlusPosition() { founded = false };
        }
        /// <summary>
        /// Same nearest-box ray pick as getIndexSector100, run over Main's Sector20 grid.
        /// </summary>
        public static divisionTerrain.boolPlusPosition getIndexSector20(System.Drawing.Point e, Main Main)
        {
            try
            {
                var vp = Main.getXNA().getDevice().Viewport;
                var maxMinZ = Main.getTriangulation().getVertexs().Max(x => x.getPosition().Z) - Main.getTriangulation().getVertexs().Min(x => x.getPosition().Z);
                maxMinZ /= 2;
                float? mejorDistancia = null;
                List<int> mejorIndices = null;
                for (int i = 0; i < Main.getTriangulation().Sector20.Count; i++)
                {
                    for (int j = 0; j < Main.getTriangulation().Sector20[i].Count; j++)
                    {
                        var vp1 = Main.getXNA().getDevice().Viewport;
                        var nearPoint = vp1.Unproject(new Vector3(e.X, e.Y, 0), Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix());
                        var farPoint = vp1.Unproject(new Vector3(e.X, e.Y, 1),
                                                        Main.getXNA().getProjectionMatrix(),
                                                        Main.getXNA().getViewMatrix(),
                                                        Main.getXNA().getWorldMatrix());
                        Ray ray = new Ray(farPoint, nearPoint - farPoint);
                        var intersectionLayer = ray.Intersects(Main.getTriangulation().Sector20[i][j].box);

                        if (intersectionLayer != null && intersectionLayer <= 1f && (mejorDistancia == null || intersectionLayer > mejorDistancia))
                        {
                            mejorDistancia = intersectionLayer;
                            mejorIndices = new List<int>() { i, j };
                        }
                    }
                }
                if (mejorIndices != null)
                {
                    return new divisionTerrain.boolPlusPosition()
                    {
                        founded = true,
                        indices = mejorIndices
                    };
                }
            }
            catch { }
            return new divisionTerrain.boolPlusPosition() { founded = false };
        }
        /// <summary>
        /// Same nearest-box ray pick as getIndexSector100, run over Main's Sector10 grid.
        /// </summary>
        public static divisionTerrain.boolPlusPosition getIndexSector10(System.Drawing.Point e, Main Main)
        {
            try
            {
                var vp = Main.getXNA().getDevice().Viewport;
                var maxMinZ = Main.getTriangulation().getVertexs().Max(x => x.getPosition().Z) - Main.getTriangulation().getVertexs().Min(x => x.getPosition().Z);
                maxMinZ /= 2;
                float? mejorDistancia = null;
                List<int> mejorIndices = null;
                for (int i = 0; i < Main.getTriangulation().Sector10.Count; i++)
                {
                    for (int j = 0; j < Main.getTriangulation().Sector10[i].Count; j++)
                    {
                        var vp1 = Main.getXNA().getDevice().Viewport;
                        var nearPoint = vp1.Unproject(new Vector3(e.X, e.Y, 0), Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix());
                        var farPoint = vp1.Unproject(new Vector3(e.X, e.Y, 1),
                                                        Main.getXNA().getProjectionMatrix(),
                                                        Main.getXNA().getViewMatrix(),
                                                        Main.getXNA().getWorldMatrix());
                        Ray ray = new Ray(farPoint, nearPoint - farPoint);
                        var intersectionLayer = ray.Intersects(Main.getTriangulation().Sector10[i][j].box);

                        if (intersectionLayer != null && intersectionLayer <= 1f && (mejorDistancia == null || intersectionLayer > mejorDistancia))
                        {
                            mejorDistancia = intersectionLayer;
                            mejorIndices = new List<int>() { i, j };
                        }

                    }
                }
                if (mejorIndices != null)
                {
                    return new divisionTerrain.boolPlusPosition()
                    {
                        founded = true,
                        indices = mejorIndices
                    };
                }
            }
            catch { }
            return new divisionTerrain.boolPlusPosition() { founded = false };
        }
        /// <summary>
        /// Same nearest-box ray pick as getIndexSector100, run over Main's Sector5 grid.
        /// </summary>
        public static divisionTerrain.boolPlusPosition getIndexSector5(System.Drawing.Point e, Main Main)
        {
            try
            {
                var vp = Main.getXNA().getDevice().Viewport;
                var maxMinZ = Main.getTriangulation().getVertexs().Max(x => x.getPosition().Z) - Main.getTriangulation().getVertexs().Min(x => x.getPosition().Z);
                maxMinZ /= 2;
                float? mejorDistancia = null;
                List<int> mejorIndices = null;
                for (int i = 0; i < Main.getTriangulation().Sector5.Count; i++)
                {
                    for (int j = 0; j < Main.getTriangulation().Sector5[i].Count; j++)
                    {
                        var vp1 = Main.getXNA().getDevice().Viewport;
                        var nearPoint = vp1.Unproject(new Vector3(e.X, e.Y, 0), Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix());
                        var farPoint = vp1.Unproject(new Vector3(e.X, e.Y, 1),
                                                        Main.getXNA().getProjectionMatrix(),
                                                        Main.getXNA().getViewMatrix(),
                                                        Main.getXNA().getWorldMatrix());
                        Ray ray;
                        ray = new Ray(farPoint, nearPoint - farPoint);
                        var intersectionLayer = ray.Intersects(Main.getTriangulation().Sector5[i][j].box);
                        if (intersectionLayer != null && intersectionLayer <= 1f && (mejorDistancia == null || intersectionLayer > mejorDistancia))
                        {
                            mejorDistancia = intersectionLayer;
                            mejorIndices = new List<int>() { i, j };
                        }
                    }
                }
                if (mejorIndices != null)
                {
                    return new divisionTerrain.boolPlusPosition()
                    {
                        founded = true,
                        indices = mejorIndices
                    };
                }
            }
            catch { }
            return new divisionTerrain.boolPlusPosition() { founded = false };
        }
        /// <summary>
        /// Same nearest-box ray pick as getIndexSector100, run over Main's Sector1 grid.
        /// </summary>
        public static divisionTerrain.boolPlusPosition getIndexSector1(System.Drawing.Point e, Main Main)
        {
            try
            {
                var vp = Main.getXNA().getDevice().Viewport;
                var maxMinZ = Main.getTriangulation().getVertexs().Max(x => x.getPosition().Z) - Main.getTriangulation().getVertexs().Min(x => x.getPosition().Z);
                maxMinZ /= 2;
                float? mejorDistancia = null;
                List<int> mejorIndices = null;
                for (int i = 0; i < Main.getTriangulation().Sector1.Count; i++)
                {
                    for (int j = 0; j < Main.getTriangulation().Sector1[i].Count; j++)
                    {
                        var vp1 = Main.getXNA().getDevice().Viewport;
                        var nearPoint = vp1.Unproject(new Vector3(e.X, e.Y, 0), Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix());
                        var farPoint = vp1.Unproject(new Vector3(e.X, e.Y, 1),
                                                        Main.getXNA().getProjectionMatrix(),
                                                        Main.getXNA().getViewMatrix(),
                                                        Main.getXNA().getWorldMatrix());
                        Ray ray = new Ray(farPoint, nearPoint - farPoint);
                        var intersectionLayer = ray.Intersects(Main.getTriangulation().Sector1[i][j].box);

                        if (intersectionLayer != null && intersectionLayer <= 1f && (mejorDistancia == null || intersectionLayer > mejorDistancia))
                        {
                            mejorDistancia = intersectionLayer;
                            mejorIndices = new List<int>() { i, j };
                        }
                    }
                }
                if (mejorIndices != null)
                {
                    return new divisionTerrain.boolPlusPosition()
                    {
                        founded = true,
                        indices = mejorIndices
                    };
                }
            }
            catch { }
            return new divisionTerrain.boolPlusPosition() { founded = false };
        }
        /// <summary>
        /// Scans Sector50 in i, then j order and returns the first cell whose Limites outline
        /// contains v3, according to Mathes.VerifyIfPointIsInsidePolygon. Later cells are not
        /// checked, so if two outlines both report a hit, the lower index wins.
        /// </summary>
        public static divisionTerrain.boolPlusPosition getIndexSector50(Vector3 v3, Main Main)
        {
            try
            {
                for (int i = 0; i < Main.getTriangulation().Sector50.Count; i++)
                {
                    for (int j = 0; j < Main.getTriangulation().Sector50[i].Count; j++)
                    {
                        if (Class.MathematicalAndLogicalClass.Mathes.VerifyIfPointIsInsidePolygon(Main.getTriangulation().Sector50[i][j].limites, v3))
                        {
                            return new divisionTerrain.boolPlusPosition()
                            {
                                founded = true,
                                indices = new List<int>() { i, j }
                            };
                        }
                    }
                }
            }
            catch { }
            // Reached on a miss or on any exception, with indices left null.
            return new divisionTerrain.boolPlusPosition() { founded = false };
        }
        /// <summary>
        /// Same first-match outline search as the Vector3 getIndexSector50, over Sector20.
        /// </summary>
        public static divisionTerrain.boolPlusPosition getIndexSector20(Vector3 v3, Main Main)
        {
            try
            {
                for (int i = 0; i < Main.getTriangulation().Sector20.Count; i++)
                {
                    for (int j = 0; j < Main.getTriangulation().Sector20[i].Count; j++)
                    {
                        if (Class.MathematicalAndLogicalClass.Mathes.VerifyIfPointIsInsidePolygon(Main.getTriangulation().Sector20[i][j].limites, v3))
                        {
                            return new divisionTerrain.boolPlusPosition()
                            {
                                founded = true,
                                indices = new List<int>() { i, j }
                            };
                        }
                    }
                }
            }
            catch { }
            return new divisionTerrain.boolPlusPosition() { founded = false };
        }
        /// <summary>
        /// Same first-match outline search as the Vector3 getIndexSector50, over Sector10.
        /// </summary>
        public static divisionTerrain.boolPlusPosition getIndexSector10(Vector3 v3, Main Main)
        {
            try
            {
                for (int i = 0; i < Main.getTriangulation().Sector10.Count; i++)
                {
                    for (int j = 0; j < Main.getTriangulation().Sector10[i].Count; j++)
                    {
                        if (Class.MathematicalAndLogicalClass.Mathes.VerifyIfPointIsInsidePolygon(Main.getTriangulation().Sector10[i][j].limites, v3))
                        {
                            return new divisionTerrain.boolPlusPosition()
                            {
                                founded = true,
                                indices = new List<int>() { i, j }
                            };
                        }
                    }
                }
            }
            catch { }
            return new divisionTerrain.boolPlusPosition() { founded = false };
        }
        /// <summary>
        /// Same first-match outline search as the Vector3 getIndexSector50, over Sector5.
        /// </summary>
        public static divisionTerrain.boolPlusPosition getIndexSector5(Vector3 v3, Main Main)
        {
            try
            {
                for (int i = 0; i < Main.getTriangulation().Sector5.Count; i++)
                {
                    for (int j = 0; j < Main.getTriangulation().Sector5[i].Count; j++)
                    {
                        if (Class.MathematicalAndLogicalClass.Mathes.VerifyIfPointIsInsidePolygon(Main.getTriangulation().Sector5[i][j].limites, v3))
                        {
                            return new divisionTerrain.boolPlusPosition()
                            {
                                founded = true,
                                indices = new List<int>() { i, j }
                            };
                        }
                    }
                }
            }
            catch { }
            return new divisionTerrain.boolPlusPosition() { founded = false };
        }
        /// <summary>
        /// Same first-match outline search as the Vector3 getIndexSector50, over Sector1.
        /// </summary>
        public static divisionTerrain.boolPlusPosition getIndexSector1(Vector3 v3, Main Main)
        {
            try
            {
                for (int i = 0; i < Main.getTriangulation().Sector1.Count; i++)
                {
                    for (int j = 0; j < Main.getTriangulation().Sector1[i].Count; j++)
                    {
                        if (Class.MathematicalAndLogicalClass.Mathes.VerifyIfPointIsInsidePolygon(Main.getTriangulation().Sector1[i][j].limites, v3))
                        {
                            return new divisionTerrain.boolPlusPosition()
                            {
                                founded = true,
                                indices = new List<int>() { i, j }
                            };
                        }
                    }
                }
            }
            catch { }
            return new divisionTerrain.boolPlusPosition() { founded = false };
        }
    }
    /// <summary>
    /// Plain holder pairing a vertex list with an index list and a second list of vertices.
    /// </summary>
    public class ListVector3AndIndex
    {
        public List<Vector3> vertices { get; set; }
        public List<int> indices { get; set; }
        public List<Vector3> originalVertices { get; set; }
    }
}
