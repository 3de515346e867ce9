/*
 * Turns a screen point or a world point into a position on the triangulated terrain, and splits
 * the terrain triangle under a borehole when that borehole moves. The screen-point overloads build
 * a pick ray by unprojecting the point at depths 0 and 1. They then search the sector grids in
 * order, from Sector100 (Point overload) or Sector50 (Vector2 overload) down to Sector1, and
 * return the first triangle whose screen projection holds the point and to whose plane the ray is
 * not parallel. The world-point overloads run the same grid search but drop a vertical line
 * through the point instead of a ray. Results travel in boolPlusPosition: founded false means no
 * triangle matched, or every attempt threw. updateAltitudBorehole builds fresh index lists with
 * one triangle split in three and installs them through setIndex.
 */
using DevComponents.DotNetBar.Controls;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.Triangulation;
using WinFormsGraphicsDevice.Class.Triangulation.MyTriangulationStructure;

namespace WinFormsGraphicsDevice.Class.TerrainClass
{
    /// <summary>
    /// Clase para obtener las posiciones de la triangulacion del terreno
    /// </summary>
    public class FindAltitud
    {
        ///<summary>
        ///Metodo para obtener una coordenada del mundo real en base a una posicion en la pantalla
        ///</summary>
        ///<param name="e">Punto en la pantalla</param>
        ///<returns> Estructura conformada por un booleano y un vector si se encontro el vertice viitual respectivo a dicho punto</returns>
        public static boolPlusPosition GetXyzPosition(System.Drawing.Point e)
        {
            // Intersects the pick ray with the fixed plane z = 0 instead of the terrain, so it
            // needs no triangulation and ignores terrain height; any exception from the device,
            // the matrices or the intersection routine becomes a result with founded false.
            try
            {
                // Viewport.Unproject maps a screen X, Y plus a depth to world space: depth 0 lands
                // on the near clip plane and depth 1 on the far one, so the two calls below give
                // two points on the ray under the cursor.
                Viewport viewPort = Main.GetInstance().getXNA().getDevice().Viewport;
                // Projection, view and world matrices are fetched from the same XNA holder for
                // each call, so both ends of the ray use one consistent camera state as long as
                // nothing changes it between the calls.
                Vector3 nearPoint = viewPort.Unproject(new Vector3(e.X, e.Y, 0), Main.GetInstance().getXNA().getProjectionMatrix(), Main.GetInstance().getXNA().getViewMatrix(), Main.GetInstance().getXNA().getWorldMatrix());
                Vector3 farPoint = viewPort.Unproject(new Vector3(e.X, e.Y, 1), Main.GetInstance().getXNA().getProjectionMatrix(), Main.GetInstance().getXNA().getViewMatrix(), Main.GetInstance().getXNA().getWorldMatrix());
                // The three points (0,0,0), (1,0,0) and (0,1,0) span the horizontal plane z = 0;
                // projectionLineInPlane receives a plane as three points and a line as two.
                List<Vector3> plane = new List<Vector3>();
                plane.Add(new Vector3(0, 0, 0));
                plane.Add(new Vector3(1, 0, 0));
                plane.Add(new Vector3(0, 1, 0));
                // Near point first, far point second, matching the two-point form the terrain
                // overloads also pass to projectionLineInPlane.
                List<Vector3> line = new List<Vector3>();
                line.Add(nearPoint);
                line.Add(farPoint);
                // For a ray from (0,0,10) to (4,0,-10) the line meets z = 0 halfway along, at
                // (2,0,0).
                Vector3 final = Mathes.projectionLineInPlane(plane, line);
                // Any completed intersection is reported as found; this overload has no test that
                // the point lies over the terrain or inside its hull.
                boolPlusPosition vector = new boolPlusPosition();
                vector.founded = true;
                vector.position = final;
                return vector;
            }
            catch
            {
                // The initializer leaves position, triangles and index at their defaults, so
                // position reads as the zero vector after a failure.
                return new boolPlusPosition() { founded = false };
            }

        }

        ///<summary>
        ///Metodo para obtener una coordenada del mundo real en base a una posicion en la pantalla
        ///</summary>
        ///<param name="Main"> Main </param>
        ///<param name="e">Punto en la pantalla</param>
        ///<returns> Estructura conformada por un booleano y un vector si se encontro el vertice respectivo a dicho punto</returns>
        public static boolPlusPosition GetXyzPosition(Main Main, System.Drawing.Point e)
        {
            // Early exit in 3D view: the terrain's convex hull is projected to the screen, hull
            // points with depth 1 or more are dropped, and a click outside the remaining polygon
            // has no terrain under it. With an empty hull, or in any other view mode, this test is
            // skipped and the sector search runs.
            if (Main.getConfiguration().getVisiond2D3D() == General_Class.Configuration.Vision2D3D.Vision3D && Main.getTriangulation().ConvexHullTerrain.Count > 0 &&
                !Mathes.VerifyIfPointIsInsidePolygon(Main.getTriangulation().ConvexHullTerrain.Select(x => Main.getXNA().getProjectedPointFromRealToScreen(x)).Where(x => x.Z < 1).ToList(), new Vector3(e.X, e.Y, 0)))
            {
                // founded false with every other field at its default.
                return new boolPlusPosition { founded = false };
            }
            // Levels are tried in the order Sector100, Sector50, Sector20, Sector10, Sector5,
            // Sector1. Each block repeats the same search on its own grid, and the first triangle
            // that passes returns at once, so a hit at an earlier level hides every later one.
            var estructure = divisionTerrain.getIndexSector100(e, Main);
            // The list is only read inside the founded branch, where it is replaced by the two
            // indices the lookup returned.
            List<int> indexes = new List<int>();
            if (estructure.founded)
            {
                // indices[0] and indices[1] select the outer and inner entry of the jagged
                // Sector100 array; an out-of-range pair throws, and the empty catch sends the
                // search on to Sector50.
                indexes = estructure.indices;
                try
                {
                    // Read once per level; Project and Unproject both depend on the viewport's
                    // size and depth range.
                    Viewport viewPor = Main.getXNA().getDevice().Viewport;
                    // The division holds only the triangles assigned to this sector, so the loop
                    // below tests a subset of the mesh rather than all of it.
                    divisionTerrain division = Main.getTriangulation().Sector100[indexes[0]][indexes[1]];
                    // Triangles are tested in list order; the first one that covers the click and
                    // is not parallel to the ray wins, even if another triangle of the same sector
                    // lies nearer the camera.
                    for (int i = 0; i < division.Triangles.Count; i++)
                    {
                        // The list holds the three corner positions and then the first corner
                        // again; only the first three entries are projected and returned.
                        List<Vector3> triangle = new List<Vector3>();
                        // The values stored on each triangle entry are used as positions in
                        // getVertexs(), so they must stay in range of the current vertex list.
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].A].getPosition());
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].B].getPosition());
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].C].getPosition());
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].A].getPosition());
                        List<Vector3> planeProjected = new List<Vector3>();
                        // Project gives screen X, Y and a depth Z for each corner; the containment
                        // test below treats these screen-space corners as a polygon.
                        planeProjected.Add(viewPor.Project(triangle[0], Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix()));
                        planeProjected.Add(viewPor.Project(triangle[1], Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix()));
                        planeProjected.Add(viewPor.Project(triangle[2], Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix()));
                        // All three depths must be strictly below 1, which keeps any triangle with
                        // a corner at or past the far plane out of the pick; the click is then
                        // tested against the projected triangle in pixels.
                        if (planeProjected[0].Z < 1 && planeProjected[1].Z < 1 && planeProjected[2].Z < 1 && Mathes.VerifyIfPointIsInsidePolygon(planeProjected, new Vector3(e.X, e.Y, 0)))
                        {
                            // The ray is rebuilt per candidate from depths 0 and 1, as in the
                            // first overload, but only once a triangle has passed the screen test.
                            Vector3 nearPoint = viewPor.Unproject(new Vector3(e.X, e.Y, 0), Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix());
                            Vector3 farPoint = viewPor.Unproject(new Vector3(e.X, e.Y, 1), Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix());
                            List<Vector3> variables = new List<Vector3>();
                            // Two edges from the first corner plus the ray direction: these three
                            // vectors are linearly dependent exactly when the ray runs parallel to
                            // the triangle's plane, e.g. edges (1,0,0) and (0,1,0) with ray
                            // direction (1,1,0).
                            variables.Add(triangle[1] - triangle[0]);
                            variables.Add(triangle[2] - triangle[0]);
                            variables.Add(farPoint - nearPoint);
                            // A triangle that fails here is skipped and the loop goes on to the
                            // next one instead of returning.
                            if (!Mathes.isSingular(variables))
                            {
                                // position is where the ray meets the triangle's plane; triangles
                                // holds the three corner positions and index the three vertex-list
                                // indexes of the same triangle entry.
                                return new boolPlusPosition
                                {
                                    founded = true,
                                    position = Mathes.projectionLineInPlane(new List<Vector3>() { triangle[0], triangle[1], triangle[2] }, new List<Vector3>() { nearPoint, farPoint }),
                                    triangles = triangle.Take(3).ToList(),
                                    index = new List<int> { division.Triangles[i].A, division.Triangles[i].B, division.Triangles[i].C }
                                };
                            }
                        }
                    }
                }
                catch { }
            }
            // Sector50 pass, identical to the Sector100 one apart from the grid; it runs only when
            // the previous level found no sector, threw, or had no triangle that passed.
            estructure = divisionTerrain.getIndexSector50(e, Main);
            indexes = new List<int>();
            if (estructure.founded)
            {
                // A fresh pair of indices from the Sector50 lookup; the Sector100 pair is never
                // reused here.
                indexes = estructure.indices;
                try
                {
                    Viewport viewPor = Main.getXNA().getDevice().Viewport;
                    // An empty Triangles list skips the loop and falls through to Sector20.
                    divisionTerrain division = Main.getTriangulation().Sector50[indexes[0]][indexes[1]];
                    for (int i = 0; i < division.Triangles.Count; i++)
                    {
                        List<Vector3> triangle = new List<Vector3>();
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].A].getPosition());
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].B].getPosition());
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].C].getPosition());
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].A].getPosition());
                        List<Vector3> planeProjected = new List<Vector3>();
                        planeProjected.Add(viewPor.Project(triangle[0], Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix()));
                        planeProjected.Add(viewPor.Project(triangle[1], Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix()));
                        planeProjected.Add(viewPor.Project(triangle[2], Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix()));
                        // Same strict depth limit and pixel containment test as the Sector100
                        // pass.
                        if (planeProjected[0].Z < 1 && planeProjected[1].Z < 1 && planeProjected[2].Z < 1 && Mathes.VerifyIfPointIsInsidePolygon(planeProjected, new Vector3(e.X, e.Y, 0)))
                        {
                            Vector3 nearPoint = viewPor.Unproject(new Vector3(e.X, e.Y, 0), Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix());
                            Vector3 farPoint = viewPor.Unproject(new Vector3(e.X, e.Y, 1), Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix());
                            List<Vector3> variables = new List<Vector3>();
                            variables.Add(triangle[1] - triangle[0]);
                            variables.Add(triangle[2] - triangle[0]);
                            variables.Add(farPoint - nearPoint);
                            // Same parallel-ray rejection; a parallel triangle here can still be
                            // found at a later level if it also sits in a later grid.
                            if (!Mathes.isSingular(variables))
                            {
                                return new boolPlusPosition
                                {
                                    founded = true,
                                    position = Mathes.projectionLineInPlane(new List<Vector3>() { triangle[0], triangle[1], triangle[2] }, new List<Vector3>() { nearPoint, farPoint }),
                                    triangles = triangle.Take(3).ToList(),
                                    index = new List<int> { division.Triangles[i].A, division.Triangles[i].B, division.Triangles[i].C }
                                };
                            }
                        }
                    }
                }
                catch { }
            }
            // Sector20 pass, same steps on the Sector20 grid.
            estructure = divisionTerrain.getIndexSector20(e, Main);
            indexes = new List<int>();
            if (estructure.founded)
            {
                indexes = estructure.indices;
                try
                {
                    Viewport viewPor = Main.getXNA().getDevice().Viewport;
                    // An index pair outside Sector20 throws and the catch moves on to Sector10.
                    divisionTerrain division = Main.getTriangulation().Sector20[indexes[0]][indexes[1]];
                    for (int i = 0; i < division.Triangles.Count; i++)
                    {
                        List<Vector3> triangle = new List<Vector3>();
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].A].getPosition());
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].B].getPosition());
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].C].getPosition());
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].A].getPosition());
                        List<Vector3> planeProjected = new List<Vector3>();
                        planeProjected.Add(viewPor.Project(triangle[0], Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix()));
                        planeProjected.Add(viewPor.Project(triangle[1], Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix()));
                        planeProjected.Add(viewPor.Project(triangle[2], Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix()));
                        // Vertices at or beyond the far plane exclude the triangle, as in the
                        // earlier passes.
                        if (planeProjected[0].Z < 1 && planeProjected[1].Z < 1 && planeProjected[2].Z < 1 && Mathes.VerifyIfPointIsInsidePolygon(planeProjected, new Vector3(e.X, e.Y, 0)))
                        {
                            Vector3 nearPoint = viewPor.Unproject(new Vector3(e.X, e.Y, 0), Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix());
                            Vector3 farPoint = viewPor.Unproject(new Vector3(e.X, e.Y, 1), Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix());
                            List<Vector3> variables = new List<Vector3>();
                            variables.Add(triangle[1] - triangle[0]);
                            variables.Add(triangle[2] - triangle[0]);
                            variables.Add(farPoint - nearPoint);
                            if (!Mathes.isSingular(variables))
                            {
                                // Returned result has the same shape as the earlier levels:
                                // position, three corners and three vertex indexes.
                                return new boolPlusPosition
                                {
                                    founded = true,
                                    position = Mathes.projectionLineInPlane(new List<Vector3>() { triangle[0], triangle[1], triangle[2] }, new List<Vector3>() { nearPoint, farPoint }),
                                    triangles = triangle.Take(3).ToList(),
                                    index = new List<int> { division.Triangles[i].A, division.Triangles[i].B, division.Triangles[i].C }
                                };
                            }
                        }
                    }
                }
                catch { }
            }
            // Sector10 pass, same steps on the Sector10 grid.
            estructure = divisionTerrain.getIndexSector10(e, Main);
            indexes = new List<int>();
            if (estructure.founded)
            {
                indexes = estructure.indices;
                try
                {
                    Viewport viewPor = Main.getXNA().getDevice().Viewport;
                    // Lookup failure, an out-of-range pair or a bad vertex index all land in the
                    // empty catch below.
                    divisionTerrain division = Main.getTriangulation().Sector10[indexes[0]][indexes[1]];
                    for (int i = 0; i < division.Triangles.Count; i++)
                    {
                        List<Vector3> triangle = new List<Vector3>();
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].A].getPosition());
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].B].getPosition());
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].C].getPosition());
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].A].getPosition());
                        List<Vector3> planeProjected = new List<Vector3>();
                        planeProjected.Add(viewPor.Project(triangle[0], Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix()));
                        planeProjected.Add(viewPor.Project(triangle[1], Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix()));
                        planeProjected.Add(viewPor.Project(triangle[2], Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix()));
                        // Same depth and pixel containment test.
                        if (planeProjected[0].Z < 1 && planeProjected[1].Z < 1 && planeProjected[2].Z < 1 && Mathes.VerifyIfPointIsInsidePolygon(planeProjected, new Vector3(e.X, e.Y, 0)))
                        {
                            Vector3 nearPoint = viewPor.Unproject(new Vector3(e.X, e.Y, 0), Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix());
                            Vector3 farPoint = viewPor.Unproject(new Vector3(e.X, e.Y, 1), Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix());
                            List<Vector3> variables = new List<Vector3>();
                            variables.Add(triangle[1] - triangle[0]);
                            variables.Add(triangle[2] - triangle[0]);
                            variables.Add(farPoint - nearPoint);
                            if (!Mathes.isSingular(variables))
                            {
                                // First passing triangle in Sector10 returns here.
                                return new boolPlusPosition
                                {
                                    founded = true,
                                    position = Mathes.projectionLineInPlane(new List<Vector3>() { triangle[0], triangle[1], triangle[2] }, new List<Vector3>() { nearPoint, farPoint }),
                                    triangles = triangle.Take(3).ToList(),
                                    index = new List<int> { division.Triangles[i].A, division.Triangles[i].B, division.Triangles[i].C }
                                };
                            }
                        }
                    }
                }
                catch { }
            }
            // Sector5 pass; from here on the returned triangles list is built from the first three
            // ring entries directly, which yields the same three positions as Take(3).
            estructure = divisionTerrain.getIndexSector5(e, Main);
            indexes = new List<int>();
            if (estructure.founded)
            {
                indexes = estructure.indices;
                try
                {
                    Viewport viewPor = Main.getXNA().getDevice().Viewport;
                    // Sector5 grid lookup with the pair from getIndexSector5.
                    divisionTerrain division = Main.getTriangulation().Sector5[indexes[0]][indexes[1]];
                    for (int i = 0; i < division.Triangles.Count; i++)
                    {
                        List<Vector3> triangle = new List<Vector3>();
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].A].getPosition());
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].B].getPosition());
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].C].getPosition());
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].A].getPosition());
                        List<Vector3> planeProjected = new List<Vector3>();
                        planeProjected.Add(viewPor.Project(triangle[0], Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix()));
                        planeProjected.Add(viewPor.Project(triangle[1], Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix()));
                        planeProjected.Add(viewPor.Project(triangle[2], Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix()));
                        // Same strict depth limit as the other Point-overload passes.
                        if (planeProjected[0].Z < 1 && planeProjected[1].Z < 1 && planeProjected[2].Z < 1 && Mathes.VerifyIfPointIsInsidePolygon(planeProjected, new Vector3(e.X, e.Y, 0)))
                        {
                            Vector3 nearPoint = viewPor.Unproject(new Vector3(e.X, e.Y, 0), Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix());
                            Vector3 farPoint = viewPor.Unproject(new Vector3(e.X, e.Y, 1), Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix());
                            List<Vector3> variables = new List<Vector3>();
                            variables.Add(triangle[1] - triangle[0]);
                            variables.Add(triangle[2] - triangle[0]);
                            variables.Add(farPoint - nearPoint);
                            // Parallel triangles are skipped and the loop continues.
                            if (!Mathes.isSingular(variables))
                            {
                                return new boolPlusPosition
                                {
                                    founded = true,
                                    position = Mathes.projectionLineInPlane(new List<Vector3>() { triangle[0], triangle[1], triangle[2] }, new List<Vector3>() { nearPoint, farPoint }),
                                    triangles = new List<Vector3> { triangle[0], triangle[1], triangle[2] },
                                    index = new List<int> { division.Triangles[i].A, division.Triangles[i].B, division.Triangles[i].C }
                                };
                            }
                        }
                    }
                }
                catch { }
            }
            // Sector1 pass, the last grid tried.
            estructure = divisionTerrain.getIndexSector1(e, Main);
            indexes = new List<int>();
            if (estructure.founded)
            {
                indexes = estructure.indices;
                try
                {
                    Viewport viewPor = Main.getXNA().getDevice().Viewport;
                    // An exception here leads straight to the final not-found result.
                    divisionTerrain division = Main.getTriangulation().Sector1[indexes[0]][indexes[1]];
                    for (int i = 0; i < division.Triangles.Count; i++)
                    {
                        List<Vector3> triangle = new List<Vector3>();
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].A].getPosition());
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].B].getPosition());
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].C].getPosition());
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].A].getPosition());
                        List<Vector3> planeProjected = new List<Vector3>();
                        planeProjected.Add(viewPor.Project(triangle[0], Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix()));
                        planeProjected.Add(viewPor.Project(triangle[1], Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix()));
                        planeProjected.Add(viewPor.Project(triangle[2], Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix()));
                        // Same strict depth limit and pixel containment test.
                        if (planeProjected[0].Z < 1 && planeProjected[1].Z < 1 && planeProjected[2].Z < 1 && Mathes.VerifyIfPointIsInsidePolygon(planeProjected, new Vector3(e.X, e.Y, 0)))
                        {
                            Vector3 nearPoint = viewPor.Unproject(new Vector3(e.X, e.Y, 0), Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix());
                            Vector3 farPoint = viewPor.Unproject(new Vector3(e.X, e.Y, 1), Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix());
                            List<Vector3> variables = new List<Vector3>();
                            variables.Add(triangle[1] - triangle[0]);
                            variables.Add(triangle[2] - triangle[0]);
                            variables.Add(farPoint - nearPoint);
                            if (!Mathes.isSingular(variables))
                            {
                                // Last chance for a hit in this overload.
                                return new boolPlusPosition
                                {
                                    founded = true,
                                    position = Mathes.projectionLineInPlane(new List<Vector3>() { triangle[0], triangle[1], triangle[2] }, new List<Vector3>() { nearPoint, farPoint }),
                                    triangles = new List<Vector3> { triangle[0], triangle[1], triangle[2] },
                                    index = new List<int> { division.Triangles[i].A, division.Triangles[i].B, division.Triangles[i].C }
                                };
                            }
                        }
                    }
                }
                catch { }
            }
            // Reached when no level produced a triangle, including when every level threw; the
            // result does not say which happened.
            return new boolPlusPosition { founded = false };
        }

        /// <summary>
        /// Float screen-coordinate version of the search. It starts at Sector50 rather than
        /// Sector100 and rounds the coordinates only to pick a sector. It also accepts projected
        /// depths equal to 1, where the Point overload needs them strictly below 1.
        /// </summary>
        public static boolPlusPosition GetXyzPosition(Main Main, Microsoft.Xna.Framework.Vector2 e)
        {
            // Same convex-hull early exit as the Point overload, tested with the unrounded float
            // coordinates.
            if (Main.getConfiguration().getVisiond2D3D() == General_Class.Configuration.Vision2D3D.Vision3D && Main.getTriangulation().ConvexHullTerrain.Count > 0 &&
                !Mathes.VerifyIfPointIsInsidePolygon(Main.getTriangulation().ConvexHullTerrain.Select(x => Main.getXNA().getProjectedPointFromRealToScreen(x)).Where(x => x.Z < 1).ToList(), new Vector3(e.X, e.Y, 0)))
            {
                return new boolPlusPosition { founded = false };
            }
            // Math.Round with zero digits sends halves to the even integer, so 12.5 becomes 12 and
            // 13.5 becomes 14; the rounded pixel only picks the sector, while the triangle test
            // and the ray keep the exact e.X and e.Y.
            var estructure = divisionTerrain.getIndexSector50(new System.Drawing.Point((int)Math.Round(e.X, 0), (int)Math.Round(e.Y, 0)), Main);
            List<int> indexes = new List<int>();
            if (estructure.founded)
            {
                // Two indices into the jagged Sector50 array, as in the Point overload.
                indexes = estructure.indices;
                try
                {
                    // Viewport read once per level, as in the Point overload.
                    Viewport viewPor = Main.getXNA().getDevice().Viewport;
                    divisionTerrain division = Main.getTriangulation().Sector50[indexes[0]][indexes[1]];
                    // Triangles are taken in list order and the first passing one returns.
                    for (int i = 0; i < division.Triangles.Count; i++)
                    {
                        // Closed ring of corners again; only three entries are projected.
                        List<Vector3> triangle = new List<Vector3>();
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].A].getPosition());
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].B].getPosition());
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].C].getPosition());
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].A].getPosition());
                        List<Vector3> planeProjected = new List<Vector3>();
                        planeProjected.Add(viewPor.Project(triangle[0], Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix()));
                        planeProjected.Add(viewPor.Project(triangle[1], Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix()));
                        planeProjected.Add(viewPor.Project(triangle[2], Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix()));
                        // <= 1 lets a corner lying exactly on the far plane still count, unlike
                        // the Point overload.
                        if (planeProjected[0].Z <= 1 && planeProjected[1].Z <= 1 && planeProjected[2].Z <= 1 && Mathes.VerifyIfPointIsInsidePolygon(planeProjected, new Vector3(e.X, e.Y, 0)))
                        {
                            // Unprojecting the float point keeps the ray on the sub-pixel position
                            // the caller gave.
                            Vector3 nearPoint = viewPor.Unproject(new Vector3(e.X, e.Y, 0), Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix());
                            Vector3 farPoint = viewPor.Unproject(new Vector3(e.X, e.Y, 1), Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix());
                            List<Vector3> variables = new List<Vector3>();
                            variables.Add(triangle[1] - triangle[0]);
                            variables.Add(triangle[2] - triangle[0]);
                            variables.Add(farPoint - nearPoint);
                            // Rejects triangles parallel to the ray, same edge-and-direction test
                            // as above.
                            if (!Mathes.isSingular(variables))
                            {
                                // Same result shape as the Point overload: position, corners and
                                // vertex indexes.
                                return new boolPlusPosition
                                {
                                    founded = true,
                                    position = Mathes.projectionLineInPlane(new List<Vector3>() { triangle[0], triangle[1], triangle[2] }, new List<Vector3>() { nearPoint, farPoint }),
                                    triangles = triangle.Take(3).ToList(),
                                    index = new List<int> { division.Triangles[i].A, division.Triangles[i].B, division.Triangles[i].C }
                                };
                            }
                        }
                    }
                }
                catch { }
            }
            // Sector20 pass with the same rounded lookup point.
            estructure = divisionTerrain.getIndexSector20(new System.Drawing.Point((int)Math.Round(e.X, 0), (int)Math.Round(e.Y, 0)), Main);
            indexes = new List<int>();
            if (estructure.founded)
            {
                indexes = estructure.indices;
                try
                {
                    Viewport viewPor = Main.getXNA().getDevice().Viewport;
                    // Out-of-range or missing indices throw and move the search to Sector10.
                    divisionTerrain division = Main.getTriangulation().Sector20[indexes[0]][indexes[1]];
                    for (int i = 0; i < division.Triangles.Count; i++)
                    {
                        List<Vector3> triangle = new List<Vector3>();
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].A].getPosition());
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].B].getPosition());
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].C].getPosition());
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].A].getPosition());
                        List<Vector3> planeProjected = new List<Vector3>();
                        planeProjected.Add(viewPor.Project(triangle[0], Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix()));
                        planeProjected.Add(viewPor.Project(triangle[1], Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix()));
                        planeProjected.Add(viewPor.Project(triangle[2], Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix()));
                        // Inclusive depth limit again.
                        if (planeProjected[0].Z <= 1 && planeProjected[1].Z <= 1 && planeProjected[2].Z <= 1 && Mathes.VerifyIfPointIsInsidePolygon(planeProjected, new Vector3(e.X, e.Y, 0)))
                        {
                            Vector3 nearPoint = viewPor.Unproject(new Vector3(e.X, e.Y, 0), Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix());
                            Vector3 farPoint = viewPor.Unproject(new Vector3(e.X, e.Y, 1), Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix());
                            List<Vector3> variables = new List<Vector3>();
                            variables.Add(triangle[1] - triangle[0]);
                            variables.Add(triangle[2] - triangle[0]);
                            variables.Add(farPoint - nearPoint);
                            if (!Mathes.isSingular(variables))
                            {
                                // First passing Sector20 triangle returns here.
                                return new boolPlusPosition
                                {
                                    founded = true,
                                    position = Mathes.projectionLineInPlane(new List<Vector3>() { triangle[0], triangle[1], triangle[2] }, new List<Vector3>() { nearPoint, farPoint }),
                                    triangles = triangle.Take(3).ToList(),
                                    index = new List<int> { division.Triangles[i].A, division.Triangles[i].B, division.Triangles[i].C }
                                };
                            }
                        }
                    }
                }
                catch { }
            }
            // Sector10 pass with the rounded lookup point.
            estructure = divisionTerrain.getIndexSector10(new System.Drawing.Point((int)Math.Round(e.X, 0), (int)Math.Round(e.Y, 0)), Main);
            indexes = new List<int>();
            if (estructure.founded)
            {
                indexes = estructure.indices;
                try
                {
                    Viewport viewPor = Main.getXNA().getDevice().Viewport;
                    // Sector10 grid lookup.
                    divisionTerrain division = Main.getTriangulation().Sector10[indexes[0]][indexes[1]];
                    for (int i = 0; i < division.Triangles.Count; i++)
                    {
                        List<Vector3> triangle = new List<Vector3>();
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].A].getPosition());
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].B].getPosition());
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].C].getPosition());
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].A].getPosition());
                        List<Vector3> planeProjected = new List<Vector3>();
                        planeProjected.Add(viewPor.Project(triangle[0], Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix()));
                        planeProjected.Add(viewPor.Project(triangle[1], Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix()));
                        planeProjected.Add(viewPor.Project(triangle[2], Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix()));
                        // Inclusive depth limit and float-point containment test.
                        if (planeProjected[0].Z <= 1 && planeProjected[1].Z <= 1 && planeProjected[2].Z <= 1 && Mathes.VerifyIfPointIsInsidePolygon(planeProjected, new Vector3(e.X, e.Y, 0)))
                        {
                            Vector3 nearPoint = viewPor.Unproject(new Vector3(e.X, e.Y, 0), Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix());
                            Vector3 farPoint = viewPor.Unproject(new Vector3(e.X, e.Y, 1), Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix());
                            List<Vector3> variables = new List<Vector3>();
                            variables.Add(triangle[1] - triangle[0]);
                            variables.Add(triangle[2] - triangle[0]);
                            variables.Add(farPoint - nearPoint);
                            if (!Mathes.isSingular(variables))
                            {
                                // First passing Sector10 triangle returns here.
                                return new boolPlusPosition
                                {
                                    founded = true,
                                    position = Mathes.projectionLineInPlane(new List<Vector3>() { triangle[0], triangle[1], triangle[2] }, new List<Vector3>() { nearPoint, farPoint }),
                                    triangles = triangle.Take(3).ToList(),
                                    index = new List<int> { division.Triangles[i].A, division.Triangles[i].B, division.Triangles[i].C }
                                };
                            }
                        }
                    }
                }
                catch { }
            }
            // Sector5 pass with the rounded lookup point.
            estructure = divisionTerrain.getIndexSector5(new System.Drawing.Point((int)Math.Round(e.X, 0), (int)Math.Round(e.Y, 0)), Main);
            indexes = new List<int>();
            if (estructure.founded)
            {
                indexes = estructure.indices;
                try
                {
                    Viewport viewPor = Main.getXNA().getDevice().Viewport;
                    // Sector5 grid lookup.
                    divisionTerrain division = Main.getTriangulation().Sector5[indexes[0]][indexes[1]];
                    for (int i = 0; i < division.Triangles.Count; i++)
                    {
                        List<Vector3> triangle = new List<Vector3>();
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].A].getPosition());
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].B].getPosition());
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].C].getPosition());
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].A].getPosition());
                        List<Vector3> planeProjected = new List<Vector3>();
                        planeProjected.Add(viewPor.Project(triangle[0], Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix()));
                        planeProjected.Add(viewPor.Project(triangle[1], Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix()));
                        planeProjected.Add(viewPor.Project(triangle[2], Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix()));
                        // Inclusive depth limit and float-point containment test.
                        if (planeProjected[0].Z <= 1 && planeProjected[1].Z <= 1 && planeProjected[2].Z <= 1 && Mathes.VerifyIfPointIsInsidePolygon(planeProjected, new Vector3(e.X, e.Y, 0)))
                        {
                            Vector3 nearPoint = viewPor.Unproject(new Vector3(e.X, e.Y, 0), Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix());
                            Vector3 farPoint = viewPor.Unproject(new Vector3(e.X, e.Y, 1), Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix());
                            List<Vector3> variables = new List<Vector3>();
                            variables.Add(triangle[1] - triangle[0]);
                            variables.Add(triangle[2] - triangle[0]);
                            variables.Add(farPoint - nearPoint);
                            if (!Mathes.isSingular(variables))
                            {
                                // triangles built from the first three ring entries, same
                                // positions as Take(3).
                                return new boolPlusPosition
                                {
                                    founded = true,
                                    position = Mathes.projectionLineInPlane(new List<Vector3>() { triangle[0], triangle[1], triangle[2] }, new List<Vector3>() { nearPoint, farPoint }),
                                    triangles = new List<Vector3> { triangle[0], triangle[1], triangle[2] },
                                    index = new List<int> { division.Triangles[i].A, division.Triangles[i].B, division.Triangles[i].C }
                                };
                            }
                        }
                    }
                }
                catch { }
            }
            // Sector1 pass, the last grid tried.
            estructure = divisionTerrain.getIndexSector1(new System.Drawing.Point((int)Math.Round(e.X, 0), (int)Math.Round(e.Y, 0)), Main);
            indexes = new List<int>();
            if (estructure.founded)
            {
                indexes = estructure.indices;
                try
                {
                    Viewport viewPor = Main.getXNA().getDevice().Viewport;
                    // Sector1 grid lookup; a failure here ends in the not-found result.
                    divisionTerrain division = Main.getTriangulation().Sector1[indexes[0]][indexes[1]];
                    for (int i = 0; i < division.Triangles.Count; i++)
                    {
                        List<Vector3> triangle = new List<Vector3>();
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].A].getPosition());
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].B].getPosition());
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].C].getPosition());
                        triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].A].getPosition());
                        List<Vector3> planeProjected = new List<Vector3>();
                        planeProjected.Add(viewPor.Project(triangle[0], Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix()));
                        planeProjected.Add(viewPor.Project(triangle[1], Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix()));
                        planeProjected.Add(viewPor.Project(triangle[2], Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix()));
                        // Inclusive depth limit and float-point containment test.
                        if (planeProjected[0].Z <= 1 && planeProjected[1].Z <= 1 && planeProjected[2].Z <= 1 && Mathes.VerifyIfPointIsInsidePolygon(planeProjected, new Vector3(e.X, e.Y, 0)))
                        {
                            Vector3 nearPoint = viewPor.Unproject(new Vector3(e.X, e.Y, 0), Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix());
                            Vector3 farPoint = viewPor.Unproject(new Vector3(e.X, e.Y, 1), Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix());
                            List<Vector3> variables = new List<Vector3>();
                            variables.Add(triangle[1] - triangle[0]);
                            variables.Add(triangle[2] - triangle[0]);
                            variables.Add(farPoint - nearPoint);
                            if (!Mathes.isSingular(variables))
                            {
                                // Last chance for a hit in this overload.
                                return new boolPlusPosition
                                {
                                    founded = true,
                                    position = Mathes.projectionLineInPlane(new List<Vector3>() { triangle[0], triangle[1], triangle[2] }, new List<Vector3>() { nearPoint, farPoint }),
                                    triangles = new List<Vector3> { triangle[0], triangle[1], triangle[2] },
                                    index = new List<int> { division.Triangles[i].A, division.Triangles[i].B, division.Triangles[i].C }
                                };
                            }
                        }
                    }
                }
                catch { }
            }
            // No level matched, or every level threw.
            return new boolPlusPosition { founded = false };
        }

        ///<summary>
        ///Metodo para obtener el punto real a partir de un vector en la pantalla
        ///</summary>
        ///<param name="Main">Main</param>
        ///<param name="v3">Punto en pantalla</param>
        ///<returns>Estructura conformada por un booleano y un punto</returns>
        public static boolPlusPosition GetXyzPosition(Main Main, Vector3 v3)
        {
            // Finds the terrain height under a world point: at each level the triangle that
            // contains v3 is found, and a vertical line through v3 is dropped onto its plane. The
            // Sector50 lookup runs before the hull test, but its result is only used after that
            // test passes.
            var estructure = divisionTerrain.getIndexSector50(v3, Main);
            List<int> indexes = new List<int>();
            if (estructure.founded)
            {
                // Left empty when the lookup fails; the indexing below then throws on purpose of
                // the empty list and the catch moves on.
                indexes = estructure.indices;
            }
            // This hull test is in world coordinates and does not depend on the view mode; outside
            // the hull, the input point comes back unchanged with founded false.
            if (Main.getTriangulation().ConvexHullTerrain.Count > 0 && !Mathes.VerifyIfPointIsInsidePolygon(Main.getTriangulation().ConvexHullTerrain, v3))
            {
                return new boolPlusPosition
                {
                    founded = false,
                    position = v3
                };
            }
            // With an empty indexes list, indexes[0] throws and the catch below moves the search
            // to Sector20.
            try
            {
                // Sector50 is the first grid tried here, since this overload has no Sector100
                // pass.
                divisionTerrain division = Main.getTriangulation().Sector50[indexes[0]][indexes[1]];
                // First containing triangle in list order wins.
                for (int i = 0; i < division.Triangles.Count; i++)
                {
                    // Only the three corners are collected; no closing vertex is added in the
                    // world-point searches.
                    List<Vector3> triangle = new List<Vector3>();
                    triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].A].getPosition());
                    triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].B].getPosition());
                    triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].C].getPosition());
                    // Containment is tested with the stored 3D corner positions and v3 as given,
                    // without any projection to the screen.
                    if (Mathes.VerifyIfPointIsInsidePolygon(triangle, v3))
                    {
                        // The line from v3 to v3 + (0,0,1) is vertical, so meeting the triangle's
                        // plane keeps X and Y and replaces Z with the plane's height there; index
                        // is not set, so it stays null.
                        boolPlusPosition boolPlusPoint = new boolPlusPosition
                        {
                            founded = true,
                            position = Mathes.projectionLineInPlane(new List<Vector3>() { triangle[0], triangle[1], triangle[2] }, new List<Vector3> { v3, v3 + new Vector3(0, 0, 1) }),
                            triangles = new List<Vector3> {
                            triangle[0],triangle[1],triangle[2]
                        }
                        };
                        // Guard against a result well below the triangle: if Z falls more than 0.1
                        // under the lowest corner, it is reset to 0.05 above that corner. With
                        // corner heights 10, 12 and 11 the limit is 9.9, so Z = 9.8 becomes 10.05
                        // while Z = 9.95 is kept.
                        if (boolPlusPoint.position.Z < triangle.Min(x => x.Z) - 0.1f)
                        {
                            boolPlusPoint.position = new Vector3(boolPlusPoint.position.X, boolPlusPoint.position.Y, triangle.Min(x => x.Z) + 0.05f);
                        }
                        // Only this Sector50 branch clamps; the later levels retry at a shifted
                        // point instead.
                        return boolPlusPoint;

                    }
                }
            }
            catch { }
            // Sector20 pass, reached when the Sector50 lookup failed, threw, or had no triangle
            // containing v3.
            estructure = divisionTerrain.getIndexSector20(v3, Main);
            indexes = new List<int>();
            if (estructure.founded)
            {
                // Indices replaced only on a successful lookup; otherwise the list stays empty and
                // the next access throws into the catch.
                indexes = estructure.indices;
            }
            try
            {
                // Sector20 grid lookup with the pair found for v3.
                divisionTerrain division = Main.getTriangulation().Sector20[indexes[0]][indexes[1]];
                for (int i = 0; i < division.Triangles.Count; i++)
                {
                    List<Vector3> triangle = new List<Vector3>();
                    triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].A].getPosition());
                    triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].B].getPosition());
                    triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].C].getPosition());
                    // Same 3D containment test as the Sector50 pass.
                    if (Mathes.VerifyIfPointIsInsidePolygon(triangle, v3))
                    {
                        // Vertical-line projection onto the containing triangle, as above.
                        boolPlusPosition boolPlusPoint = new boolPlusPosition
                        {
                            founded = true,
                            position = Mathes.projectionLineInPlane(new List<Vector3>() { triangle[0], triangle[1], triangle[2] }, new List<Vector3> { v3, v3 + new Vector3(0, 0, 1) }),
                            triangles = new List<Vector3> {
                                triangle[0],triangle[1],triangle[2]
                            }
                        };
                        // Same 0.1 limit as the Sector50 pass, but instead of clamping, the search
                        // restarts 0.3 further along both X and Y through the overload with the
                        // extra bool. That overload applies no such check, so the retry happens at
                        // most once.
                        if (boolPlusPoint.position.Z < triangle.Min(x => x.Z) - 0.1f)
                        {
                            // The returned result describes the shifted point, not v3: for v3 =
                            // (100, 200, 5) the retry searches at (100.3, 200.3, 5).
                            return GetXyzPosition(Main, v3 + new Vector3(0.3f, 0.3f, 0), true);
                        }
                        // Result within the limit is returned as computed.
                        return boolPlusPoint;
                    }
                }
            }
            catch { }
            // Sector10 pass with the same steps and the same one-time shifted retry.
            estructure = divisionTerrain.getIndexSector10(v3, Main);
            indexes = new List<int>();
            if (estructure.founded)
            {
                indexes = estructure.indices;
            }
            try
            {
                // Sector10 grid lookup.
                divisionTerrain division = Main.getTriangulation().Sector10[indexes[0]][indexes[1]];
                for (int i = 0; i < division.Triangles.Count; i++)
                {
                    List<Vector3> triangle = new List<Vector3>();
                    triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].A].getPosition());
                    triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].B].getPosition());
                    triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].C].getPosition());
                    // Same 3D containment test.
                    if (Mathes.VerifyIfPointIsInsidePolygon(triangle, v3))
                    {
                        boolPlusPosition boolPlusPoint = new boolPlusPosition
                        {
                            founded = true,
                            position = Mathes.projectionLineInPlane(new List<Vector3>() { triangle[0], triangle[1], triangle[2] }, new List<Vector3> { v3, v3 + new Vector3(0, 0, 1) }),
                            triangles = new List<Vector3> {
                                triangle[0],triangle[1],triangle[2]
                            }
                        };
                        // Same 0.1 limit below the lowest corner.
                        if (boolPlusPoint.position.Z < triangle.Min(x => x.Z) - 0.1f)
                        {
                            // Retry at v3 shifted by 0.3 in X and Y.
                            return GetXyzPosition(Main, v3 + new Vector3(0.3f, 0.3f, 0), true);
                        }
                        // Result within the limit is returned as computed.
                        return boolPlusPoint;
                    }
                }
            }
            catch { }
            // Sector5 pass with the same steps and retry.
            estructure = divisionTerrain.getIndexSector5(v3, Main);
            indexes = new List<int>();
            if (estructure.founded)
            {
                indexes = estructure.indices;
            }
            try
            {
                // Sector5 grid lookup.
                divisionTerrain division = Main.getTriangulation().Sector5[indexes[0]][indexes[1]];
                for (int i = 0; i < division.Triangles.Count; i++)
                {
                    List<Vector3> triangle = new List<Vector3>();
                    triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].A].getPosition());
                    triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].B].getPosition());
                    triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].C].getPosition());
                    // Same 3D containment test.
                    if (Mathes.VerifyIfPointIsInsidePolygon(triangle, v3))
                    {
                        boolPlusPosition boolPlusPoint = new boolPlusPosition
                        {
                            founded = true,
                            position = Mathes.projectionLineInPlane(new List<Vector3>() { triangle[0], triangle[1], triangle[2] }, new List<Vector3> { v3, v3 + new Vector3(0, 0, 1) }),
                            triangles = new List<Vector3> {
                                triangle[0],triangle[1],triangle[2]
                            }
                        };
                        // Same 0.1 limit below the lowest corner.
                        if (boolPlusPoint.position.Z < triangle.Min(x => x.Z) - 0.1f)
                        {
                            // Retry at v3 shifted by 0.3 in X and Y.
                            return GetXyzPosition(Main, v3 + new Vector3(0.3f, 0.3f, 0), true);
                        }
                        return boolPlusPoint;
                    }
                }
            }
            catch { }
            // Sector1 pass, the last grid tried.
            estructure = divisionTerrain.getIndexSector1(v3, Main);
            indexes = new List<int>();
            if (estructure.founded)
            {
                indexes = estructure.indices;
            }
            try
            {
                // Sector1 grid lookup; any exception here leads to the not-found result.
                divisionTerrain division = Main.getTriangulation().Sector1[indexes[0]][indexes[1]];
                for (int i = 0; i < division.Triangles.Count; i++)
                {
                    List<Vector3> triangle = new List<Vector3>();
                    triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].A].getPosition());
                    triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].B].getPosition());
                    triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].C].getPosition());
                    // Same 3D containment test.
                    if (Mathes.VerifyIfPointIsInsidePolygon(triangle, v3))
                    {
                        boolPlusPosition boolPlusPoint = new boolPlusPosition
                        {
                            founded = true,
                            position = Mathes.projectionLineInPlane(new List<Vector3>() { triangle[0], triangle[1], triangle[2] }, new List<Vector3> { v3, v3 + new Vector3(0, 0, 1) }),
                            triangles = new List<Vector3> {
                                triangle[0],triangle[1],triangle[2]
                            }
                        };
                        // Same 0.1 limit below the lowest corner.
                        if (boolPlusPoint.position.Z < triangle.Min(x => x.Z) - 0.1f)
                        {
                            // Retry at v3 shifted by 0.3 in X and Y.
                            return GetXyzPosition(Main, v3 + new Vector3(0.3f, 0.3f, 0), true);
                        }
                        return boolPlusPoint;
                    }
                }
            }
            catch { }
            // Nothing contained v3: the point is returned unchanged, with triangles and index left
            // null.
            return new boolPlusPosition { founded = false, position = v3 };
        }

        /// <summary>
        /// Single-retry form of the world-point search: the same level-by-level vertical
        /// projection, without the below-the-triangle check, and it never calls back into
        /// GetXyzPosition, which ends the recursion.
        /// </summary>
        public static boolPlusPosition GetXyzPosition(Main Main, Vector3 v3, bool onlyOneTime)
        {
            // Sector lookup before the hull test, as in the overload above.
            var estructure = divisionTerrain.getIndexSector50(v3, Main);
            List<int> indexes = new List<int>();
            if (estructure.founded)
            {
                // On a failed lookup the list stays empty and the first access below throws into
                // the catch.
                indexes = estructure.indices;
            }
            // Outside the world-space hull, the point comes back unchanged with founded false.
            if (Main.getTriangulation().ConvexHullTerrain.Count > 0 && !Mathes.VerifyIfPointIsInsidePolygon(Main.getTriangulation().ConvexHullTerrain, v3))
            {
                return new boolPlusPosition
                {
                    founded = false,
                    position = v3
                };
            }
            // An empty indexes list makes the indexing throw, and the catch moves on to Sector20.
            try
            {
                // Sector50 grid lookup.
                divisionTerrain division = Main.getTriangulation().Sector50[indexes[0]][indexes[1]];
                for (int i = 0; i < division.Triangles.Count; i++)
                {
                    List<Vector3> triangle = new List<Vector3>();
                    triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].A].getPosition());
                    triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].B].getPosition());
                    triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].C].getPosition());
                    // First containing triangle in list order wins.
                    if (Mathes.VerifyIfPointIsInsidePolygon(triangle, v3))
                    {
                        // The plane height is returned as computed, even when it lies below the
                        // triangle's corners.
                        return new boolPlusPosition
                        {
                            founded = true,
                            position = Mathes.projectionLineInPlane(new List<Vector3>() { triangle[0], triangle[1], triangle[2] }, new List<Vector3> { v3, v3 + new Vector3(0, 0, 1) }),
                            triangles = new List<Vector3> {
                            triangle[0],triangle[1],triangle[2]
                        }
                        };
                    }
                }
            }
            catch { }
            // Sector20 pass, same vertical projection with no height check.
            estructure = divisionTerrain.getIndexSector20(v3, Main);
            indexes = new List<int>();
            if (estructure.founded)
            {
                indexes = estructure.indices;
            }
            try
            {
                // Sector20 grid lookup.
                divisionTerrain division = Main.getTriangulation().Sector20[indexes[0]][indexes[1]];
                for (int i = 0; i < division.Triangles.Count; i++)
                {
                    List<Vector3> triangle = new List<Vector3>();
                    triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].A].getPosition());
                    triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].B].getPosition());
                    triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].C].getPosition());
                    // Same 3D containment test.
                    if (Mathes.VerifyIfPointIsInsidePolygon(triangle, v3))
                    {
                        return new boolPlusPosition
                        {
                            founded = true,
                            position = Mathes.projectionLineInPlane(new List<Vector3>() { triangle[0], triangle[1], triangle[2] }, new List<Vector3> { v3, v3 + new Vector3(0, 0, 1) }),
                            triangles = new List<Vector3> {
                                triangle[0],triangle[1],triangle[2]
                            }
                        };
                    }
                }
            }
            catch { }
            // Sector10 pass, same steps.
            estructure = divisionTerrain.getIndexSector10(v3, Main);
            indexes = new List<int>();
            if (estructure.founded)
            {
                indexes = estructure.indices;
            }
            try
            {
                // Sector10 grid lookup.
                divisionTerrain division = Main.getTriangulation().Sector10[indexes[0]][indexes[1]];
                for (int i = 0; i < division.Triangles.Count; i++)
                {
                    List<Vector3> triangle = new List<Vector3>();
                    triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].A].getPosition());
                    triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].B].getPosition());
                    triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].C].getPosition());
                    if (Mathes.VerifyIfPointIsInsidePolygon(triangle, v3))
                    {
                        // Returned as computed, without the height check.
                        return new boolPlusPosition
                        {
                            founded = true,
                            position = Mathes.projectionLineInPlane(new List<Vector3>() { triangle[0], triangle[1], triangle[2] }, new List<Vector3> { v3, v3 + new Vector3(0, 0, 1) }),
                            triangles = new List<Vector3> {
                                triangle[0],triangle[1],triangle[2]
                            }
                        };
                    }
                }
            }
            catch { }
            // Sector5 pass, same steps.
            estructure = divisionTerrain.getIndexSector5(v3, Main);
            indexes = new List<int>();
            if (estructure.founded)
            {
                indexes = estructure.indices;
            }
            try
            {
                // Sector5 grid lookup.
                divisionTerrain division = Main.getTriangulation().Sector5[indexes[0]][indexes[1]];
                for (int i = 0; i < division.Triangles.Count; i++)
                {
                    List<Vector3> triangle = new List<Vector3>();
                    triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].A].getPosition());
                    triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].B].getPosition());
                    triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].C].getPosition());
                    if (Mathes.VerifyIfPointIsInsidePolygon(triangle, v3))
                    {
                        // Returned as computed, without the height check.
                        return new boolPlusPosition
                        {
                            founded = true,
                            position = Mathes.projectionLineInPlane(new List<Vector3>() { triangle[0], triangle[1], triangle[2] }, new List<Vector3> { v3, v3 + new Vector3(0, 0, 1) }),
                            triangles = new List<Vector3> {
                                triangle[0],triangle[1],triangle[2]
                            }
                        };
                    }
                }
            }
            catch { }
            // Sector1 pass, the last grid tried.
            estructure = divisionTerrain.getIndexSector1(v3, Main);
            indexes = new List<int>();
            if (estructure.founded)
            {
                indexes = estructure.indices;
            }
            try
            {
                // Sector1 grid lookup; any exception here leads to the not-found result.
                divisionTerrain division = Main.getTriangulation().Sector1[indexes[0]][indexes[1]];
                for (int i = 0; i < division.Triangles.Count; i++)
                {
                    List<Vector3> triangle = new List<Vector3>();
                    triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].A].getPosition());
                    triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].B].getPosition());
                    triangle.Add(Main.getTriangulation().getVertexs()[division.Triangles[i].C].getPosition());
                    if (Mathes.VerifyIfPointIsInsidePolygon(triangle, v3))
                    {
                        // Returned as computed, without the height check.
                        return new boolPlusPosition
                        {
                            founded = true,
                            position = Mathes.projectionLineInPlane(new List<Vector3>() { triangle[0], triangle[1], triangle[2] }, new List<Vector3> { v3, v3 + new Vector3(0, 0, 1) }),
                            triangles = new List<Vector3> {
                                triangle[0],triangle[1],triangle[2]
                            }
                        };
                    }
                }
            }
            catch { }
            // Nothing contained the point: it comes back unchanged with founded false.
            return new boolPlusPosition { founded = false, position = v3 };
        }

        /// <summary>
        /// Moves a borehole and inserts its new position into the terrain mesh. The first triangle
        /// that contains the borehole's old position is split into three triangles that share a new
        /// vertex. The index lists are rebuilt into fresh lists and handed back with setIndex.
        /// </summary>
        public static void updateAltitudBorehole(Main Main, Elements_Class.Borehole.Borehole b, Vector3 newPosition)
        {
            try
            {
                // index is built in parallel to _index: one output list per input list, with
                // triangles kept in the same order.
                List<List<int>> index = new List<List<int>>();
                List<List<int>> _index = Main.getTriangulation().getIndex();
                // Set after the first split so that only one triangle across all lists is split;
                // every later triple is copied unchanged.
                bool apply = false;
                // Each input list gets its own output list, even when it holds no triangles.
                for (int i = 0; i < _index.Count; i++)
                {
                    index.Add(new List<int>());
                    // Each list is read as consecutive triples of vertex indexes. A list whose
                    // length is not a multiple of 3 sends k + 1 or k + 2 out of range; the outer
                    // catch absorbs that, and setIndex is then not reached.
                    for (int k = 0; k < _index[i].Count; k += 3)
                    {
                        // After the split, triples pass straight through without any geometry
                        // test.
                        if (apply)
                        {
                            // Copying the three indexes keeps the triangle and its corner order as
                            // they were.
                            index.Last().Add(_index[i][k]);
                            index.Last().Add(_index[i][k + 1]);
                            index.Last().Add(_index[i][k + 2]);
                            continue;
                        }
                        // Corner positions are looked up from the current vertex list for the
                        // containment test.
                        var A = Main.getTriangulation().getVertexs()[_index[i][k]].getPosition();
                        var B = Main.getTriangulation().getVertexs()[_index[i][k + 1]].getPosition();
                        var C = Main.getTriangulation().getVertexs()[_index[i][k + 2]].getPosition();
                        // b.Position is read before updatePosition below, so the triangle is
                        // located from the borehole's old position; triangles that do not contain
                        // it are copied unchanged.
                        if (!Mathes.VerifyIfPointIsInsidePolygon(new List<Vector3> { A, B, C }, b.Position))
                        {
                            index.Last().Add(_index[i][k]);
                            index.Last().Add(_index[i][k + 1]);
                            index.Last().Add(_index[i][k + 2]);
                            continue;
                        }
                        Mathes.projectionPointInPlane(b.Position, Mathes.getPlaneFrom3Points(A, B, C));
                        // Marks the split as done before the borehole and the vertex list change.
                        apply = true;
                        // The borehole is moved first, then the new vertex is appended at the same
                        // newPosition.
                        b.updatePosition(newPosition, false, "");
                        // The new Vertex gets the current count as its number, which equals the
                        // slot it takes in the list: with 500 vertices it is numbered 500 and sits
                        // at index 500.
                        Main.getTriangulation().getVertexs().Add(new Vertex(newPosition, Main.getTriangulation().getVertexs().Count));
                        // e is the list index of the vertex just added.
                        int e = Main.getTriangulation().getVertexs().Count - 1;
                        // The split replaces one corner at a time with the new vertex and keeps
                        // the corner order. For a triangle 4, 7, 9 and new vertex 500 the output
                        // is 4, 7, 500, then 500, 7, 9, then 4, 500, 9, so every new triangle
                        // keeps the original winding.
                        index.Last().Add(_index[i][k]);
                        index.Last().Add(_index[i][k + 1]);
                        index.Last().Add(e);
                        // Second triangle: the first corner replaced by the new vertex.
                        index.Last().Add(e);
                        index.Last().Add(_index[i][k + 1]);
                        index.Last().Add(_index[i][k + 2]);
                        // Third triangle: the middle corner replaced by the new vertex.
                        index.Last().Add(_index[i][k]);
                        index.Last().Add(e);
                        index.Last().Add(_index[i][k + 2]);
                    }
                }
                // The rebuilt lists replace the old ones only here. If anything throws earlier,
                // the old index lists remain, while a borehole move and vertex append already done
                // stay in place.
                Main.getTriangulation().setIndex(index);
            }
            catch (Exception)
            {
            }
        }
        ///<summary>
        ///Estructura que almacena un booleano sy un vector
        ///</summary>
        public struct boolPlusPosition
        {
            /// <summary>
            /// Zero vector in failures of the screen-point overloads; the input point in failures
            /// of the world-point overloads.
            /// </summary>
            public Vector3 position { get; set; } // Punto que buscaba a partir de dos vectores en la pantalla
            /// <summary>
            /// The struct default is false, so any result built without setting it reads as not
            /// found.
            /// </summary>
            public bool founded { get; set; } // Booleano que indica si se encontro dicho punto
            /// <summary>
            /// Three corner positions in vertex order, without the repeated closing corner; null
            /// when nothing was found.
            /// </summary>
            public List<Vector3> triangles { get; set; } // Trangulo donde cae el vertice
            /// <summary>
            /// Vertex-list indexes of those corners, filled only by the screen-point searches; the
            /// world-point searches leave it null.
            /// </summary>
            public List<int> index { get; set; } // Trangulo donde cae el vertice
        }
    }
}
