/*
 * Builds reference-grid line geometry around the bounding box of the triangulation's vertices and
 * snaps points to that grid's XY nodes. update reads every vertex position, pads the box by one
 * unit per side, and fills two vertex buffers with segment endpoints, replacing the public buffers
 * each time. It also stores the spacing that getMagnetc then uses. getMagnetc rounds a point to
 * the nearest node counted from the padded minimum, so snapping lines up with the drawn lines only
 * after update has run with the same spacing and vertex set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.Triangulation;
using Microsoft.Xna.Framework;
using static WinFormsGraphicsDevice.XNAControl;
using Microsoft.Xna.Framework.Graphics;

namespace WinFormsGraphicsDevice.Class.TerrainClass
{
    public class Grid
    {
        /// <summary>
        /// Both are null until the first update and are replaced by new buffers on every update.
        /// Each consecutive pair of vertices holds the two ends of one segment.
        /// </summary>
        public VertexBuffer VertexBuffer3D, VertexBuffer2D;
        private Main Main;
        /// <summary>
        /// Spacing between grid lines in world units. Setting Distance changes snapping at once but
        /// leaves the buffers unchanged until update is called again.
        /// </summary>
        private float distance = 10; public float Distance { get => distance; set => distance = value; }

        public Grid(Main Main)
        {
            this.Main = Main;
        }

        /// <summary>
        /// Returns the snapped position when the looked-up node lies within 0.6 units of v3 in XY,
        /// otherwise v3 unchanged. Example: vertex X values from 1 to 50 give minX = 0; with
        /// spacing 10 and v3.X = 23, (23 - 0) / 10 = 2.3 rounds to 2, so Xposition = 20. Y is
        /// handled the same way. Math.Round with 0 digits rounds halves to the even integer, so 2.5
        /// becomes 2.
        /// </summary>
        public Vector3 getMagnetc(Vector3 v3)
        {
            // Any exception is caught and the input point is returned, including the one Min
            // throws on an empty vertex list.
            try
            {
                float minX = this.Main.getTriangulation().getVertexs().Select(x => x.getPosition().X).Min() - 1;
                float maxX = this.Main.getTriangulation().getVertexs().Select(x => x.getPosition().X).Max() + 1;

                float minY = this.Main.getTriangulation().getVertexs().Select(x => x.getPosition().Y).Min() - 1;
                float maxY = this.Main.getTriangulation().getVertexs().Select(x => x.getPosition().Y).Max() + 1;


                double Xposition = Math.Round((v3.X - minX) / distance, 0) * distance + minX;
                double Yposition = Math.Round((v3.Y - minY) / distance, 0) * distance + minY;
                // Z is passed as 0. The position returned here, not the rounded X and Y, is what
                // gets compared and returned.
                var result = FindAltitud.GetXyzPosition(this.Main, new Vector3((float)Xposition, (float)Yposition, 0));
                if (result.founded)
                {
                    // The tolerance is measured in the XY plane only. If the returned position
                    // sits at X = 20 in the example above, the point at 23 is 3 units away and
                    // keeps its own position.
                    if (Vector2.Distance(new Vector2(v3.X, v3.Y), new Vector2(result.position.X, result.position.Y)) < 0.6f)
                    {

                        return result.position;
                    }
                    else
                    {
                        return v3;
                    }
                }
            }
            catch { }
            // Reached when no position was found or an exception was caught.
            return v3;
        }

    

        /// <summary>
        /// Rebuilds both buffers from the current vertices. Unlike getMagnetc it has no catch, so
        /// an empty vertex list makes Min throw to the caller. The spacing must be positive: at
        /// zero v3 never moves and the loops do not end.
        /// </summary>
        public void update(float distance)
        {
            this.distance = distance;
            // The box is padded by one unit on every side, so the lines clear the outermost
            // vertices.
            float minX = this.Main.getTriangulation().getVertexs().Select(x => x.getPosition().X).Min() - 1;
            float maxX = this.Main.getTriangulation().getVertexs().Select(x => x.getPosition().X).Max() + 1;

            float minY = this.Main.getTriangulation().getVertexs().Select(x => x.getPosition().Y).Min() - 1;
            float maxY = this.Main.getTriangulation().getVertexs().Select(x => x.getPosition().Y).Max() + 1;

            float minZ = this.Main.getTriangulation().getVertexs().Select(x => x.getPosition().Z).Min() - 1;
            float maxZ = this.Main.getTriangulation().getVertexs().Select(x => x.getPosition().Z).Max() + 1;

            List<VertexPositionColorNormal> vertexList = new List<VertexPositionColorNormal>();

            // Every loop starts from this padded minimum corner, where the floor and the two
            // upright walls of the 3D grid meet.
            Vector3 centrer = new Vector3(minX, minY, minZ);
            float distanceX = maxX - minX;
            float distanceY = maxY - minY;
            float distanceZ = maxZ - minZ;

            // Steps along X while the distance from the corner stays within the width. Example:
            // width 42 and spacing 10 give offsets 0, 10, 20, 30 and 40, five steps. The last line
            // sits 2 units short of maxX because 50 exceeds 42. Each step adds one segment along Y
            // on the floor plane z = minZ and one along Z in the wall y = minY.
            for (Vector3 v3 = new Vector3(centrer.X, centrer.Y, centrer.Z); Vector3.Distance(v3, centrer) <= distanceX; v3 += Vector3.UnitX * this.distance)
            {
                vertexList.Add(new VertexPositionColorNormal()
                {
                    Position = v3,
                    Color = this.Main.getConfiguration().GridColor,
                    Normal = Vector3.UnitZ
                });
                vertexList.Add(new VertexPositionColorNormal()
                {
                    Position = v3 + Vector3.UnitY * distanceY,
                    Color = this.Main.getConfiguration().GridColor,
                    Normal = Vector3.UnitZ
                });
                vertexList.Add(new VertexPositionColorNormal()
                {
                    Position = v3,
                    Color = this.Main.getConfiguration().GridColor,
                    Normal = Vector3.UnitZ
                });
                vertexList.Add(new VertexPositionColorNormal()
                {
                    Position = v3 + Vector3.UnitZ * distanceZ,
                    Color = this.Main.getConfiguration().GridColor,
                    Normal = Vector3.UnitZ
                });
            }
            // The same stepping along Y adds one segment along X on the floor and one along Z in
            // the wall x = minX.
            for (Vector3 v3 = new Vector3(centrer.X, centrer.Y, centrer.Z); Vector3.Distance(v3, centrer) <= distanceY; v3 += Vector3.UnitY * this.distance)
            {
                vertexList.Add(new VertexPositionColorNormal()
                {
                    Position = v3,
                    Color = this.Main.getConfiguration().GridColor,
                    Normal = Vector3.UnitZ
                });
                vertexList.Add(new VertexPositionColorNormal()
                {
                    Position = v3 + Vector3.UnitX * distanceX,
                    Color = this.Main.getConfiguration().GridColor,
                    Normal = Vector3.UnitZ
                });
                vertexList.Add(new VertexPositionColorNormal()
                {
                    Position = v3,
                    Color = this.Main.getConfiguration().GridColor,
                    Normal = Vector3.UnitZ
                });
                vertexList.Add(new VertexPositionColorNormal()
                {
                    Position = v3 + Vector3.UnitZ * distanceZ,
                    Color = this.Main.getConfiguration().GridColor,
                    Normal = Vector3.UnitZ
                });
            }
            // Stepping along Z fills the two upright walls, with segments along Y in x = minX and
            // along X in y = minY.
            for (Vector3 v3 = new Vector3(centrer.X, centrer.Y, centrer.Z); Vector3.Distance(v3, centrer) <= distanceZ; v3 += Vector3.UnitZ * this.distance)
            {
                vertexList.Add(new VertexPositionColorNormal()
                {
                    Position = v3,
                    Color = this.Main.getConfiguration().GridColor,
                    Normal = Vector3.UnitZ
                });
                vertexList.Add(new VertexPositionColorNormal()
                {
                    Position = v3 + Vector3.UnitY * distanceY,
                    Color = this.Main.getConfiguration().GridColor,
                    Normal = Vector3.UnitZ
                });
                vertexList.Add(new VertexPositionColorNormal()
                {
                    Position = v3,
                    Color = this.Main.getConfiguration().GridColor,
                    Normal = Vector3.UnitZ
                });
                vertexList.Add(new VertexPositionColorNormal()
                {
                    Position = v3 + Vector3.UnitX * distanceX,
                    Color = this.Main.getConfiguration().GridColor,
                    Normal = Vector3.UnitZ
                });
            }

            // The buffer is sized to the exact vertex count. WriteOnly marks it as not meant to be
            // read back.
            this.VertexBuffer3D = new VertexBuffer(
                   this.Main.getXNA().getDevice(),
                   VertexPositionColorNormal.VertexDeclaration,
                   vertexList.Count,
                   BufferUsage.WriteOnly);

            this.VertexBuffer3D.SetData<VertexPositionColorNormal>((from x in vertexList
                                                                    select new VertexPositionColorNormal { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());

            // The second buffer uses the same corner and stepping but lifts the segments by the
            // full height.
            vertexList = new List<VertexPositionColorNormal>();

            // Segments along Y on the top plane z = maxZ.
            for (Vector3 v3 = new Vector3(centrer.X, centrer.Y, centrer.Z); Vector3.Distance(v3, centrer) <= distanceX; v3 += Vector3.UnitX * this.distance)
            {
                vertexList.Add(new VertexPositionColorNormal()
                {
                    Position = v3 + Vector3.UnitZ * distanceZ,
                    Color = this.Main.getConfiguration().GridColor,
                    Normal = Vector3.UnitZ
                });
                vertexList.Add(new VertexPositionColorNormal()
                {
                    Position = v3 + Vector3.UnitY * distanceY + Vector3.UnitZ * distanceZ,
                    Color = this.Main.getConfiguration().GridColor,
                    Normal = Vector3.UnitZ
                });
            }
            // Segments along X on the top plane z = maxZ.
            for (Vector3 v3 = new Vector3(centrer.X, centrer.Y, centrer.Z); Vector3.Distance(v3, centrer) <= distanceY; v3 += Vector3.UnitY * this.distance)
            {
                vertexList.Add(new VertexPositionColorNormal()
                {
                    Position = v3 + Vector3.UnitZ * distanceZ,
                    Color = this.Main.getConfiguration().GridColor,
                    Normal = Vector3.UnitZ
                });
                vertexList.Add(new VertexPositionColorNormal()
                {
                    Position = v3 + Vector3.UnitX * distanceX + Vector3.UnitZ * distanceZ,
                    Color = this.Main.getConfiguration().GridColor,
                    Normal = Vector3.UnitZ
                });
            }
            // Here the height offset is added to v3, which already climbs along Z. These
            // X-direction segments in the plane y = minY therefore start at maxZ and rise by one
            // spacing each step.
            for (Vector3 v3 = new Vector3(centrer.X, centrer.Y, centrer.Z); Vector3.Distance(v3, centrer) <= distanceZ; v3 += Vector3.UnitZ * this.distance)
            {
                vertexList.Add(new VertexPositionColorNormal()
                {
                    Position = v3 + Vector3.UnitZ * distanceZ,
                    Color = this.Main.getConfiguration().GridColor,
                    Normal = Vector3.UnitZ
                });
                vertexList.Add(new VertexPositionColorNormal()
                {
                    Position = v3 + Vector3.UnitX * distanceX + Vector3.UnitZ * distanceZ,
                    Color = this.Main.getConfiguration().GridColor,
                    Normal = Vector3.UnitZ
                });
            }

            this.VertexBuffer2D = new VertexBuffer(
                   this.Main.getXNA().getDevice(),
                   VertexPositionColorNormal.VertexDeclaration,
                   vertexList.Count,
                   BufferUsage.WriteOnly);

            this.VertexBuffer2D.SetData<VertexPositionColorNormal>((from x in vertexList
                                                                    select new VertexPositionColorNormal { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());

        }
    }
}
