/*
 * Holds a bench floor: a plane at a given height over the terrain points' X and Y extent, tilted
 * by an inclination and turned by an azimuth, and built into XNA vertex and index buffers for
 * drawing. Both constructors set the level and angles and then call mountBench, which alone builds
 * the grid, PointsBench and the buffers. Changing Level, Inclination or Azimuth afterwards takes
 * effect only once mountBench is called again.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using WinFormsGraphicsDevice.Class.Error_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using System;
using WinFormsGraphicsDevice;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using static WinFormsGraphicsDevice.XNAControl;

namespace WinFormsGraphicsDevice.Class.Elements_Class
{
    [Serializable()]
    public class BenchBottom
    {
        private Vector3 center;

        /// <summary>
        /// VertexBuffer, IndexBuffer and Main are excluded from serialization, so a deserialized
        /// bench holds none of them.
        /// </summary>
        [NonSerialized()]
        public VertexBuffer VertexBuffer;

        [NonSerialized()]
        public IndexBuffer IndexBuffer;

        [NonSerialized()]
        private Main Main;

        private double level = 0;

        private double inclination = 0;

        private double azimuth = 0;
        /// <summary>
        /// Terrain points the bench is fitted over; mountBench uses only their X and Y extent, and
        /// getCopy shares this same list.
        /// </summary>
        private List<Vector3> pointsTerain;

        /// <summary>
        /// The 441 grid points of the projected plane, set by mountBench.
        /// </summary>
        private List<Vector3> pointsBench;

        private bool visible = true;

        /// <summary>
        /// OptionalField lets a serialized stream without this field still deserialize, leaving it
        /// at 0.
        /// </summary>
        [OptionalField]
        private float minLevel;

        //construtor
        public BenchBottom(List<Vector3> points, Main Main)
        {
            try
            {
                this.Main = Main;

                center = Mathes.getCenterOfPoints(points);
                // The level starts at the lowest terrain Z, so the untilted plane lies at the
                // terrain floor; Min throws on an empty list, and the catch passes that to
                // ErrorManagement.
                this.Level = points.Min(x => x.Z);
                this.center = new Vector3(center.X, center.Y, (float)this.Level);
                this.Inclination = 0;
                this.Azimuth = 0;
                this.pointsTerain = points;
                if (points.Count > 0)
                {
                    mountBench();
                }
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Works like the first constructor but takes the level and angles as given; getCopy relies
        /// on it.
        /// </summary>
        public BenchBottom(List<Vector3> points, Main Main, double level, double inclination, double azimuth)
        {
            try
            {
                this.Main = Main;

                this.center = Mathes.getCenterOfPoints(points);

                this.Level = level;
                this.center = new Vector3(center.X, center.Y, (float)this.Level);

                this.Inclination = inclination;
                this.Azimuth = azimuth;
                this.pointsTerain = points;
                if (points.Count > 0)
                {
                    mountBench();
                }
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }

        public float MinLevel { get => minLevel; set => minLevel = value; }
        public double Level { get => level; set => level = value; }
        public double Inclination { get => inclination; set => inclination = value; }
        public double Azimuth { get => azimuth; set => azimuth = value; }
        public List<Vector3> Points { get => pointsTerain; set => pointsTerain = value; }
        public List<Vector3> PointsBench { get => pointsBench; set => pointsBench = value; }

        public bool getVisible()
        {
            return visible;
        }
        public void setVisible(bool visible)
        {
            this.visible = visible;

        }
        public void mountBench()
        {
            try
            {
                // Re-pinning the centre's Z to Level lets a changed Level move the plane when
                // mountBench runs again.
                center = new Vector3(center.X, center.Y, (float)this.Level);
                float minX = pointsTerain.Min(x => x.X);
                float maxX = pointsTerain.Max(x => x.X);
                float minY = pointsTerain.Min(x => x.Y);
                float maxY = pointsTerain.Max(x => x.Y);
                // Each axis of the bounding box is split into 20 steps, giving 21 x 21 = 441
                // points stored row by row, so point (x, y) has index x + 21*y; if all points
                // share one X or Y, the step is 0 and the grid collapses to a line.
                var dX = (maxX - minX) / 20;
                var dY = (maxY - minY) / 20;

                List<Vector3> allPoints = new List<Vector3>();
                
                for (int y = 0; y <= 20; y++)
                {
                    for (int x = 0; x <= 20; x++)
                    {
                        allPoints.Add(new Vector3((float)(minX + x * dX), (float)(minY + y * dY), (float)this.Level));

                    }
                }
                List<Vector3> pointsNewPlane = new List<Vector3>();
                pointsNewPlane.Add(center);
                // Azimuth becomes an angle from the X axis: azimuth 0 gives 90°, along +Y, and
                // azimuth 90 gives 0°, along +X. The reference vector climbs tan(inclination) per
                // unit of run, 1 at 45°; crossing it with UnitZ gives a horizontal vector at right
                // angles, so the three points fix a plane that slopes only along the azimuth.
                var angle1 = (90 - this.azimuth) / 180 * Math.PI;
                var angle2 = this.inclination / 180 * Math.PI;
                var reference = new Vector3((float)Math.Cos(angle1), (float)Math.Sin(angle1), (float)Math.Tan(angle2));
                pointsNewPlane.Add(center + reference);
                pointsNewPlane.Add(center + Vector3.Cross(reference, Vector3.UnitZ));
                // Every flat grid point is moved onto that tilted plane through the centre.
                allPoints = allPoints.Select(x => Mathes.projectionPointInPlane(x, Mathes.getPlaneFrom3Points(pointsNewPlane[0], pointsNewPlane[1], pointsNewPlane[2]))).ToList();

                var triangleList = new List<int>();
                // Each of the 20 x 20 cells becomes two triangles split on one diagonal, 2400
                // indices in all; for cell (0, 0) they are 0, 1, 21 and 1, 21, 22.
                for (int y = 0; y < 20; y++)
                {
                    for (int x = 0; x < 20; x++)
                    {
                        triangleList.Add((x + 0) + (21 * (y + 0)));
                        triangleList.Add((x + 1) + (21 * (y + 0)));

                        triangleList.Add((x + 0) + (21 * (y + 1)));

                        triangleList.Add((x + 1) + (21 * (y + 0)));
                        triangleList.Add((x + 0) + (21 * (y + 1)));

                        triangleList.Add((x + 1) + (21 * (y + 1)));
                    }
                }

                List<VertexPositionColorNormal> listList = new List<VertexPositionColorNormal>();
                // Only R, G and B are passed on, so each vertex gets the configured colour at full
                // opacity, and every normal points straight up whatever the tilt.
                Microsoft.Xna.Framework.Color color = this.Main.getConfiguration().BenchBottomColor;
                PointsBench = allPoints;
                foreach (var point in allPoints)
                {
                    listList.Add(new VertexPositionColorNormal { Position = point, Color = new Microsoft.Xna.Framework.Color(color.R, color.G, color.B), Normal = new Vector3(0, 0, 1) });
                }
                this.VertexBuffer = new VertexBuffer(this.Main.getXNA().getDevice(), VertexPositionColorNormal.VertexDeclaration, listList.Count, BufferUsage.WriteOnly);
                this.VertexBuffer.SetData(listList.Select(x => new VertexPositionColorNormal() { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());
                // Indices are stored as 32-bit ints.
                this.IndexBuffer = new IndexBuffer(this.Main.getXNA().getDevice(), typeof(int), triangleList.Count, BufferUsage.WriteOnly);
                this.IndexBuffer.SetData(triangleList.Select(x => x).ToArray());
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// The copy builds its own buffers through the second constructor, then takes this bench's
        /// grid points and visibility; the terrain list is shared, not copied.
        /// </summary>
        public BenchBottom getCopy()
        {
            return new BenchBottom(this.pointsTerain, this.Main, this.Level, this.Inclination, this.Azimuth) { pointsBench = this.pointsBench, visible = this.visible };
        }

    }
}
