/*
 * Stores a triangle as three indices into the vertex list of Main's triangulation and derives
 * centres and a size from those vertices. Two methods project the corners to screen space through
 * the device viewport and Main's projection, view and world matrices. A third gives the centroid
 * in model space, and isEquals compares triangles by their index sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WinFormsGraphicsDevice.Class.Triangulation.MyTriangulationStructure
{
    public class Triangle
    {
        /// <summary>
        /// A, B and C must be valid positions in Main.getTriangulation().getVertexs(), since every
        /// method indexes that list directly.
        /// </summary>
        public int A { get; set; }
        public int B { get; set; }
        public int C { get; set; }

        /// <summary>
        /// Returns the screen-space distance from the projected centroid to projected corner A
        /// only; the depth from Viewport.Project is dropped by zeroing Z on both points, so the
        /// distance is measured in the screen's X and Y.
        /// </summary>
        public float getRadioProjected(Main Main)
        {
            Microsoft.Xna.Framework.Graphics.Viewport v = Main.getXNA().getDevice().Viewport;

            var x1 = Main.getTriangulation().getVertexs()[this.A].getPosition();
            var x2 = Main.getTriangulation().getVertexs()[this.B].getPosition();
            var x3 = Main.getTriangulation().getVertexs()[this.C].getPosition();

            var v1 = v.Project(x1, Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix());
            var v2 = v.Project(x2, Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix());
            var v3 = v.Project(x3, Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix());


            // Each coordinate is divided by 3 before summing, giving the average of the three
            // projected points.
            var center = new Microsoft.Xna.Framework.Vector3((v1.X / 3.0f + v2.X / 3.0f + v3.X / 3.0f), (v1.Y / 3.0f + v2.Y / 3.0f + v3.Y / 3.0f), 0.0f);

            return Microsoft.Xna.Framework.Vector3.Distance(center, new Microsoft.Xna.Framework.Vector3(v1.X, v1.Y, 0));

        }

        public Microsoft.Xna.Framework.Vector3 getCenterProjected(Main Main)
        {
            Microsoft.Xna.Framework.Graphics.Viewport v = Main.getXNA().getDevice().Viewport;

            var x1 = Main.getTriangulation().getVertexs()[this.A].getPosition();
            var x2 = Main.getTriangulation().getVertexs()[this.B].getPosition();
            var x3 = Main.getTriangulation().getVertexs()[this.C].getPosition();

            var v1 = v.Project(x1, Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix());
            var v2 = v.Project(x2, Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix());
            var v3 = v.Project(x3, Main.getXNA().getProjectionMatrix(), Main.getXNA().getViewMatrix(), Main.getXNA().getWorldMatrix());


            var center = new Microsoft.Xna.Framework.Vector3((v1.X / 3.0f + v2.X / 3.0f + v3.X / 3.0f), (v1.Y / 3.0f + v2.Y / 3.0f + v3.Y / 3.0f), 0.0f);

            return center;
        }

        /// <summary>
        /// Centroid in the vertices' own coordinates, without projection and keeping Z.
        /// </summary>
        public Microsoft.Xna.Framework.Vector3 getCenter(Main Main)
        {
            var x1 = Main.getTriangulation().getVertexs()[this.A].getPosition();
            var x2 = Main.getTriangulation().getVertexs()[this.B].getPosition();
            var x3 = Main.getTriangulation().getVertexs()[this.C].getPosition();

            var center = new Microsoft.Xna.Framework.Vector3((x1.X / 3.0f + x2.X / 3.0f + x3.X / 3.0f), (x1.Y / 3.0f + x2.Y / 3.0f + x3.Y / 3.0f), (x1.Z / 3.0f + x2.Z / 3.0f + x3.Z / 3.0f));

            return center;
        }


        /// <summary>
        /// Order-independent: (1, 2, 3) equals (3, 1, 2). Only t1's indices are looked up in t2, so
        /// a t1 with a repeated index such as (1, 1, 2) also equals (1, 2, 3).
        /// </summary>
        public static bool isEquals(Triangle t1, Triangle t2)
        {
            List<int> indexTriangleDraw = new List<int>() { t2.A, t2.B, t2.C };

            if (indexTriangleDraw.Contains(t1.A) && indexTriangleDraw.Contains(t1.B) && indexTriangleDraw.Contains(t1.C))
            {

                return true;
            }
            else
            {

                return false;
            }

        }
    }
}
