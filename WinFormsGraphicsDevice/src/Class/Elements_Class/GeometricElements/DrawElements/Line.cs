/*
 * Models a segment between two DrawPoint spheres and turns it into a GPU vertex buffer. It also
 * answers 2D hit-test queries against that segment. update reads both sphere positions and fills
 * distance, LabelPosition and VertexBuffer. It must be rerun after the points move or ArrowLine
 * changes. Vertices are laid out as consecutive endpoint pairs: 2 for a plain line, 14 when
 * ArrowLine adds arrowhead strokes at the end and at the midpoint. getDistanceForPoint and
 * getProjectionForPoint flatten everything to Z = 0, then clamp to the segment's endpoints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using WinFormsGraphicsDevice;
using static WinFormsGraphicsDevice.XNAControl;

namespace WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements
{
    [Serializable]
    public class Line
    {
        /// <summary>
        /// These five fields are excluded from serialization, so a deserialized Line holds defaults
        /// here; update recomputes VertexBuffer and LabelPosition but needs Main, which only the
        /// constructors and getCopy assign.
        /// </summary>
        [NonSerialized]
        public VertexBuffer VertexBuffer;

        [NonSerialized]
        private Main Main;

        [NonSerialized]
        public Vector3 LabelPosition;

        [NonSerialized]
        public Vector3 V1;

        [NonSerialized]
        public Vector3 V2;

        /// <summary>
        /// Set by update; both ends get the same Z lift, so this equals the distance between the
        /// two sphere positions, 0 when they coincide.
        /// </summary>
        public float distance;

        public DrawPoint p1;

        public DrawPoint p2;

        private bool arrowLine;

        public Line Sun;

        /// <summary>
        /// Changing this does not rebuild the buffer; call update afterwards.
        /// </summary>
        public bool ArrowLine
        {
            get
            {
                return this.arrowLine;
            }

            set
            {
                this.arrowLine = value;
            }
        }

        public Line()
        {
        }

        /// <summary>
        /// Builds the vertex buffer immediately, so Main must already give a graphics device.
        /// </summary>
        public Line(DrawPoint p1, DrawPoint p2, Main Main, bool arrowLine)
        {
            this.Main = Main;
            this.p1 = p1;
            this.p2 = p2;
            this.ArrowLine = arrowLine;
            this.update();
        }

        /// <summary>
        /// The value of dontUpdate is ignored; choosing this overload alone skips update, leaving
        /// VertexBuffer null and distance 0 until update is called.
        /// </summary>
        public Line(DrawPoint p1, DrawPoint p2, Main Main, bool arrowLine, bool dontUpdate)
        {
            this.Main = Main;
            this.p1 = p1;
            this.p2 = p2;
            this.ArrowLine = arrowLine;
        }

        public void update()
        {
            try
            {
                // Both endpoints are lifted 3 units along Z, so direction and length are those of
                // the sphere-to-sphere segment.
                Vector3 start = this.p1.sphere.Position + Vector3.UnitZ * 3f;
                Vector3 end = this.p2.sphere.Position + Vector3.UnitZ * 3f;
                Vector3 direction = end - start;
                float length = direction.Length();
                direction.Normalize();
                this.distance = length;
                // Midpoint of the lifted segment, e.g. start (0,0,3) and end (4,0,3) give (2,0,3);
                // arrow mode draws a second arrowhead here.
                this.LabelPosition = start / 2f + (end / 2f);
                List<VertexPositionColorNormal> vertices = new List<VertexPositionColorNormal>(0);
                // Stays zero unless ArrowLine is set, since only arrow vertices use it.
                Vector3 side = new Vector3();
                if (this.ArrowLine)
                {
                    // Perpendicular to the line in the XY plane, e.g. direction (1,0,0) gives side
                    // (0,-1,0).
                    side = Vector3.Cross(direction, Vector3.UnitZ);
                    side.Normalize();
                }

                Color color = new Color();
                color = Color.Black;
                vertices.Add(new VertexPositionColorNormal
                {
                    Color = color,
                    Normal = Vector3.UnitZ,
                    Position = start
                });
                vertices.Add(new VertexPositionColorNormal
                {
                    Color = color,
                    Normal = Vector3.UnitZ,
                    Position = end
                });
                // Two black strokes from the tip back 0.5 along the line and 0.1 to each side,
                // e.g. tip (4,0,3) gives (3.5,-0.1,3) and (3.5,0.1,3).
                if (this.ArrowLine)
                {
                    vertices.Add(new VertexPositionColorNormal
                    {
                        Color = color,
                        Normal = Vector3.UnitZ,
                        Position = end
                    });
                    vertices.Add(new VertexPositionColorNormal
                    {
                        Color = color,
                        Normal = Vector3.UnitZ,
                        Position = end - direction * 0.5f + side * 0.1f
                    });
                    vertices.Add(new VertexPositionColorNormal
                    {
                        Color = color,
                        Normal = Vector3.UnitZ,
                        Position = end
                    });
                    vertices.Add(new VertexPositionColorNormal
                    {
                        Color = color,
                        Normal = Vector3.UnitZ,
                        Position = end - direction * 0.5f - side * 0.1f
                    });
                }

                // Repeats the tip strokes in white with sides swapped, then adds the same
                // arrowhead shape at LabelPosition, e.g. (1.5,0.1,3) and (1.5,-0.1,3) for midpoint
                // (2,0,3).
                if (this.ArrowLine)
                {
                    vertices.Add(new VertexPositionColorNormal
                    {
                        Color = Color.White,
                        Normal = Vector3.UnitZ,
                        Position = end
                    });
                    vertices.Add(new VertexPositionColorNormal
                    {
                        Color = Color.White,
                        Normal = Vector3.UnitZ,
                        Position = end - direction * 0.5f - side * 0.1f
                    });
                    vertices.Add(new VertexPositionColorNormal
                    {
                        Color = Color.White,
                        Normal = Vector3.UnitZ,
                        Position = end
                    });
                    vertices.Add(new VertexPositionColorNormal
                    {
                        Color = Color.White,
                        Normal = Vector3.UnitZ,
                        Position = end - direction * 0.5f + side * 0.1f
                    });
                    vertices.Add(new VertexPositionColorNormal
                    {
                        Color = Color.White,
                        Normal = Vector3.UnitZ,
                        Position = this.LabelPosition
                    });
                    vertices.Add(new VertexPositionColorNormal
                    {
                        Color = Color.White,
                        Normal = Vector3.UnitZ,
                        Position = this.LabelPosition - direction * 0.5f - side * 0.1f
                    });
                    vertices.Add(new VertexPositionColorNormal
                    {
                        Color = Color.White,
                        Normal = Vector3.UnitZ,
                        Position = this.LabelPosition
                    });
                    vertices.Add(new VertexPositionColorNormal
                    {
                        Color = Color.White,
                        Normal = Vector3.UnitZ,
                        Position = this.LabelPosition - direction * 0.5f + side * 0.1f
                    });
                }

                // A fresh buffer is created on every call, sized to the 2 or 14 vertices gathered.
                // Any exception above, such as a null Main or sphere, is swallowed, so distance
                // and LabelPosition may already be updated while VertexBuffer keeps its old value.
                this.VertexBuffer = new VertexBuffer(this.Main.getXNA().getDevice(), VertexPositionColorNormal.VertexDeclaration, vertices.Count, BufferUsage.WriteOnly);
                // Copies each vertex field by field into an array and uploads it to the buffer.
                this.VertexBuffer.SetData(vertices.Select(x => new VertexPositionColorNormal { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());
            }
            catch
            {
            }
        }

        /// <summary>
        /// The points are copied through DrawPoint.getCopy, but Main and the VertexBuffer instance
        /// are shared and Sun is left null. The copy therefore draws the original geometry until
        /// its own update runs.
        /// </summary>
        public Line getCopy()
        {
            return new Line
            {
                Main = this.Main,
                ArrowLine = this.ArrowLine,
                distance = this.distance,
                LabelPosition = this.LabelPosition,
                p1 = this.p1.getCopy(),
                p2 = this.p2.getCopy(),
                VertexBuffer = this.VertexBuffer
            };
        }

        /// <summary>
        /// Returns the XY-plane distance from p to the segment, ignoring all Z values.
        /// </summary>
        public double getDistanceForPoint(Vector3 p)
        {
            try
            {
                p = new Vector3(p.X, p.Y, 0f);
                Vector3 start = new Vector3(this.p1.sphere.Position.X, this.p1.sphere.Position.Y, 0f);
                Vector3 end = new Vector3(this.p2.sphere.Position.X, this.p2.sphere.Position.Y, 0f);
                // Points closer than 0.01 count as one point, so the result is the distance to
                // start.
                if (Vector3.Distance(start, end) < 0.01f)
                {
                    return Vector3.Distance(start, p);
                }

                Vector3 projection = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.projectionPointInLine(p, start, end);
                // The projection counts as on the segment when its distances to both ends sum to
                // the length within 0.01. For start (0,0), end (4,0) and p (6,1), a projection at
                // (6,0) gives 2+6=8 > 4.01. The nearer end (4,0) is then used, giving √5.
                if (Vector3.Distance(projection, start) + Vector3.Distance(projection, end) <= Vector3.Distance(start, end) + 0.01f)
                {
                    return Vector3.Distance(projection, p);
                }

                if (Vector3.Distance(projection, start) < Vector3.Distance(projection, end))
                {
                    return Vector3.Distance(start, p);
                }

                return Vector3.Distance(end, p);
            }
            catch
            {
            }

            // Large fallback distance returned when any step throws.
            return 1000.0;
        }

        /// <summary>
        /// Uses the same XY on-segment test as getDistanceForPoint but returns a 3D point: the
        /// projection of the unflattened p onto the sphere positions, or the nearer endpoint's
        /// sphere position.
        /// </summary>
        public Vector3 getProjectionForPoint(Vector3 p)
        {
            try
            {
                // Keeps the original Z before p is flattened, for the 3D projection at the inside
                // case.
                Vector3 v = new Vector3(p.X, p.Y, p.Z);
                p = new Vector3(p.X, p.Y, 0f);
                // The local p2 comes from this.p1 and the local p3 from this.p2.
                Vector3 p2 = new Vector3(this.p1.sphere.Position.X, this.p1.sphere.Position.Y, 0f);
                Vector3 p3 = new Vector3(this.p2.sphere.Position.X, this.p2.sphere.Position.Y, 0f);
                if (Vector3.Distance(p2, p3) < 0.01f)
                {
                    return this.p1.sphere.Position;
                }

                Vector3 projection = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.projectionPointInLine(p, p2, p3);
                if (Vector3.Distance(projection, p2) + Vector3.Distance(projection, p3) <= Vector3.Distance(p2, p3) + 0.01f)
                {
                    return WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.projectionPointInLine(v, this.p1.sphere.Position, this.p2.sphere.Position);
                }

                if (Vector3.Distance(projection, p2) < Vector3.Distance(projection, p3))
                {
                    return this.p1.sphere.Position;
                }

                return this.p2.sphere.Position;
            }
            catch
            {
            }

            // Zero vector on any exception, which looks the same as a real result at the origin.
            return new Vector3();
        }
    }
}
