/*
 * Represents a straight segment from P1 to P2 as a thin cylinder of borehole diameter, built into
 * GPU vertex and index buffers, and answers nearest-point queries against that segment. The
 * buffers are not serialized, so after deserialization they stay null until mountIt runs again.
 * The main constructor scales the diameter by the configured zoom and builds the buffers at once;
 * the parameterless constructor builds nothing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using static WinFormsGraphicsDevice.XNAControl;

namespace WinFormsGraphicsDevice.Class.Elements_Class.Borehole
{
    [Serializable()]
    public class FloatingHole
    {
        [NonSerialized()]
        public VertexBuffer VertexBuffer;
        [NonSerialized()]       
        public IndexBuffer IndexBuffer;
        private Vector3 p1;
        private Vector3 p2;
        private float diameter = 0.102f;
        public Vector3 P1
        {
            get { return p1; }
            set { p1 = value; }
        }
        public Vector3 P2
        {
            get { return p2; }
            set { p2 = value; }
        }

        public FloatingHole(Main main, Vector3 p1, Vector3 p2)
        {
            P1 = p1;
            P2 = p2;
            // The base diameter of 0.102 is multiplied by the zoom factor, so a zoom of 2 gives
            // 0.204.
            diameter = 0.102f * main.getConfiguration().ZoomBoreholeDiameter;
            mountIt(main);
        }
        public FloatingHole()
        {

        }
        /// <summary>
        /// Any exception here is swallowed and leaves the buffers as they were, possibly null. This
        /// includes First finding no Production stemming colour.
        /// </summary>
        public void mountIt(Main main)
        {
            try
            {
                float distance = Vector3.Distance(P1, P2);
                // Cylinder points are generated along the local Z axis with length equal to the
                // P1–P2 distance, then rotated into a basis whose Z is the hole direction and
                // shifted to start at P1.
                List<Vector3> pointsCyllinder = Cylinder.getPoints(diameter, distance, 0f, main.HighPerformance);
                List<int> indexCyllinder = Cylinder.getIndex(main.HighPerformance);
                Vector3 directionLine = P2 - P1;
                directionLine.Normalize();
                Vector3 baseZ = directionLine;
                baseZ.Normalize();
                Vector3 baseY = Vector3.Cross(baseZ, Vector3.UnitZ);
                baseY.Normalize();
                Vector3 baseX = Vector3.Cross(baseY, baseZ);
                baseX.Normalize();
                // For a straight-down hole, the cross product with UnitZ is the zero vector and
                // normalising it gives NaN, so the world X and Y axes are used instead.
                if (baseZ == -Vector3.UnitZ)
                {
                    baseX = Vector3.UnitX;
                    baseY = Vector3.UnitY;
                }
                List<Vector3> points = pointsCyllinder.Select(x =>
                {
                    return Mathes.getPointInCanonicBase(x, new List<Vector3>() { baseX, baseY, baseZ }) + P1;
                }).ToList();
                List<VertexPositionColorNormal> vertices = new List<VertexPositionColorNormal>();
                Color color = main.getConfiguration().getDefaultBoreholesStemmingColor().First(x => x.type == Borehole.typeOfBorehole.Production).color;
                Color colorCharge = main.getConfiguration().ChargeColumnColor;
                Vector3 center = Mathes.getCenterOfPoints(points);
                // Each normal points from its vertex toward the centre of all cylinder points.
                foreach (Vector3 x in points)
                {
                    vertices.Add(new VertexPositionColorNormal()
                    {
                        Position = x,
                        Color = new Color(color.R, color.G, color.B),
                        Normal = center - x

                    });
                }
                VertexBuffer = new VertexBuffer(main.getXNA().getDevice(), VertexPositionColorNormal.VertexDeclaration, vertices.Count, BufferUsage.WriteOnly);
                VertexBuffer.SetData(vertices.Select(x =>
                {
                    return new VertexPositionColorNormal()
                    {
                        Color = x.Color,
                        Normal = x.Normal,
                        Position = x.Position
                    };
                }).ToArray());

                // Indices are stored as 32-bit ints, matching the List<int> returned by
                // Cylinder.getIndex.
                IndexBuffer = new IndexBuffer(main.getXNA().getDevice(), typeof(int), indexCyllinder.Count, BufferUsage.WriteOnly);
                IndexBuffer.SetData(indexCyllinder.Select(x => x).ToArray());
            }
            catch { }
        }
        /// <summary>
        /// Returns the point on the segment closest to p, not a distance. The projection onto the
        /// line is accepted if it lies on the segment or up to about 0.05 beyond an end; for a
        /// 10-long segment, a projection 0.04 past P2 gives 10.08 - 0.1 &lt; 10. Otherwise the
        /// nearer endpoint is returned.
        /// </summary>
        public Vector3 getDistancePoint(Vector3 p)
        {
            Vector3 projection = Mathes.projectionPointInLine(p, p1, p2);
            Vector3 d1 = p1;
            Vector3 d2 = p2;
            if (Vector3.Distance(projection, d1) + Vector3.Distance(projection, d2) - 0.1f < Vector3.Distance(d1, d2))
            {
                return projection;
            }
            else
            {
                if (Vector3.Distance(p, d1) < Vector3.Distance(p, d2))
                {
                    return d1;
                }
                else
                    return d2;
            }

        }
        /// <summary>
        /// The copy shares the same VertexBuffer and IndexBuffer objects as the original, so
        /// disposing or rebuilding one affects both.
        /// </summary>
        public FloatingHole getCopy()
        {
            return new FloatingHole()
            {
                VertexBuffer = VertexBuffer,
                IndexBuffer = IndexBuffer,
                diameter = diameter,
                P1 = P1,
                P2 = P2,

            };
        }
    }
}
