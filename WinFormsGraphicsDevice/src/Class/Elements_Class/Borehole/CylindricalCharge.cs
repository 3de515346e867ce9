/*
 * Holds the dimensions, placement and charge amounts of one cylindrical charge column in a
 * borehole, and builds the vertex and index buffers used to draw it. The constructor, both update
 * overloads and updateColor share one build sequence. Each asks Cylinder for points and indices,
 * using the diameter scaled by the configured zoom. It then rotates the points into a basis whose
 * third axis is Direction, shifts them by BoreholePosition, and uploads them with the configured
 * color and centroid-facing normals. The Main singleton, its configuration and its graphics device
 * must exist before any of these run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using static WinFormsGraphicsDevice.XNAControl;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

namespace WinFormsGraphicsDevice.Class.Elements_Class.Borehole
{
    /// <summary>
    /// Only the plain fields are serialized. The two buffers are marked NonSerialized, so a
    /// deserialized instance has null buffers until the constructor path or one of the update
    /// methods builds new ones.
    /// </summary>
    [Serializable()]
    public class CylindricalCharge
    {
        /// <summary>
        /// These are GPU resources created on Main's graphics device. updateColor returns early
        /// when the color is unchanged, so it cannot be relied on to recreate these after
        /// deserialization.
        /// </summary>
        [NonSerialized]
        public VertexBuffer VertexBuffer;
        [NonSerialized]
        public IndexBuffer IndexBuffer;

        /// <summary>
        /// The property setters only store values and do not rebuild the mesh. The drawn geometry
        /// matches new values only after one of the update methods runs.
        /// </summary>
        public float Length
        {
            get
            {
                return length;
            }

            set
            {
                length = value;
            }
        }

        /// <summary>
        /// Passed together with the scaled diameter and Length to Cylinder.getPoints. update(float)
        /// and updateColor reuse the stored value.
        /// </summary>
        public float Profundidad
        {
            get
            {
                return profundidad;
            }

            set
            {
                profundidad = value;
            }
        }

        /// <summary>
        /// Stored unscaled. The ZoomBoreholeDiameter factor is applied only when the points are
        /// generated, so changing the zoom needs a rebuild to show.
        /// </summary>
        public float Diameter
        {
            get
            {
                return diameter;
            }

            set
            {
                diameter = value;
            }
        }

        /// <summary>
        /// Need not be a unit vector, because each build normalizes a local copy before using it as
        /// the third basis axis.
        /// </summary>
        public Vector3 Direction
        {
            get
            {
                return direction;
            }

            set
            {
                direction = value;
            }
        }

        /// <summary>
        /// Added to every point after the rotation, so the points from Cylinder are relative to
        /// this position.
        /// </summary>
        public Vector3 BoreholePosition
        {
            get
            {
                return boreholePosition;
            }

            set
            {
                boreholePosition = value;
            }
        }

        public Borehole.typeOfBorehole Type
        {
            get
            {
                return type;
            }

            set
            {
                type = value;
            }
        }

        /// <summary>
        /// Set from the configuration by the constructor, update and update(float). updateColor
        /// compares the configured color against this value to decide whether to rebuild.
        /// </summary>
        public Color Color
        {
            get
            {
                return color;
            }

            set
            {
                color = value;
            }
        }

        /// <summary>
        /// Not used by any geometry code here; only stored and carried over by getCopy.
        /// </summary>
        public double Charge
        {
            get
            {
                return charge;
            }

            set
            {
                charge = value;
            }
        }

        public double ChargeBulk { get => chargeBulk; set => chargeBulk = value; }
        public double ChargeCartridge { get => chargeCartridge; set => chargeCartridge = value; }
        /// <summary>
        /// Stored only; getCopy carries it over along with both charge amounts.
        /// </summary>
        public bool IsFirstBorehole { get => isFirstBorehole; set => isFirstBorehole = value; }

        /// <summary>
        /// Leaves both buffers null and every value at its default. getCopy relies on it and then
        /// fills the fields in itself.
        /// </summary>
        public CylindricalCharge()
        {

        }

        /// <summary>
        /// Stores the parameters first, then builds the mesh from the same arguments, reading the
        /// color, the zoom and the HighPerformance flag from Main.
        /// </summary>
        public CylindricalCharge(float diameter, float profundidad, float length, Vector3 direction, Vector3 boreholePosition, Borehole.typeOfBorehole type)
        {
            Profundidad = profundidad;
            Length = length;
            Diameter = diameter;
            Direction = direction;
            BoreholePosition = boreholePosition;
            Type = type;
            Color = Main.GetInstance().getConfiguration().ChargeColumnColor;
            // The drawn diameter is diameter × (1 + zoom). For example, 0.1 with a zoom of 0.5
            // gives 0.15.
            List<Vector3> points = Cylinder.getPoints(diameter * (1 + Main.GetInstance().getConfiguration().ZoomBoreholeDiameter), length, profundidad, Main.GetInstance().HighPerformance);
            // Named IndexBuffer1 so it does not hide the IndexBuffer field and type inside this
            // constructor.
            List<int> IndexBuffer1 = Cylinder.getIndex(Main.GetInstance().HighPerformance);
            // create a base on the vector direction
            Vector3 baseZ = direction;
            baseZ.Normalize();
            // Builds a right-handed frame around the direction. For direction (1,0,0): baseY =
            // (1,0,0)×(0,0,1) = (0,-1,0), and baseX = (0,-1,0)×(1,0,0) = (0,0,1).
            Vector3 baseY = Vector3.Cross(baseZ, Vector3.UnitZ);
            baseY.Normalize();
            Vector3 baseX = Vector3.Cross(baseY, baseZ);
            baseX.Normalize();
            // For a straight-down direction the cross product with UnitZ is zero, so the frame
            // falls back to the world X and Y axes. The exact equality holds for input such as
            // (0,0,-5), which normalizes to (0,0,-1).
            if (baseZ == -Vector3.UnitZ)
            {
                baseX = Vector3.UnitX;
                baseY = Vector3.UnitY;
            }
            // transform all the point of circle in the new base
            List<Vector3> points1 = points.Select(x => Mathes.getPointInCanonicBase(x, new List<Vector3> { baseX, baseY, baseZ }) + boreholePosition).ToList();
            // One vertex per transformed point, in the same order, so the indices from
            // Cylinder.getIndex keep referring to the matching positions.
            List<VertexPositionColorNormal> vertices = new List<VertexPositionColorNormal>();
            // The centroid of all transformed points. It is used only to point each vertex normal.
            Vector3 average1 = Mathes.getCenterOfPoints(points1);
            foreach (var item in points1)
            {
                // The normal points from the vertex toward the centroid and is not normalized. A
                // vertex at (1,0,-5) with centroid (0,0,-5) gets the normal (-1,0,0).
                vertices.Add(
                    new VertexPositionColorNormal
                    {
                        Position = item,
                        Color = Main.GetInstance().getConfiguration().ChargeColumnColor,
                        Normal = average1-item
                    }
                    );
            }

            // A new buffer is created on every build and sized exactly to the vertex count.
            // WriteOnly means the data is only uploaded and never read back.
            this.VertexBuffer = new VertexBuffer(Main.GetInstance().getXNA().getDevice(), VertexPositionColorNormal.VertexDeclaration, vertices.Count, BufferUsage.WriteOnly);
            this.VertexBuffer.SetData(vertices.Select(x => new VertexPositionColorNormal { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());

            // typeof(int) gives 32-bit indices, one per entry returned by Cylinder.getIndex.
            this.IndexBuffer = new IndexBuffer(Main.GetInstance().getXNA().getDevice(), typeof(int), IndexBuffer1.Count, BufferUsage.WriteOnly);
            this.IndexBuffer.SetData(IndexBuffer1.Select(x => x).ToArray());

        }

        /// <summary>
        /// Replaces every stored value and both buffer references. Any copy made earlier with
        /// getCopy keeps pointing at the old buffers.
        /// </summary>
        public void update(float diameter, float profundidad, float length, Vector3 direction, Vector3 boreholePosition, Borehole.typeOfBorehole type)
        {
            Profundidad = profundidad;
            Length = length;
            Diameter = diameter;
            Direction = direction;
            BoreholePosition = boreholePosition;
            Type = type;
            Color = Main.GetInstance().getConfiguration().ChargeColumnColor;
            List<Vector3> points = Cylinder.getPoints(diameter * (1 + Main.GetInstance().getConfiguration().ZoomBoreholeDiameter), length, profundidad, Main.GetInstance().HighPerformance);
            // This local shares its name with the field and the type, so later lines must use
            // this.IndexBuffer and the fully qualified type name.
            List<int> IndexBuffer = Cylinder.getIndex(Main.GetInstance().HighPerformance);
            // create a base on the vector direction
            Vector3 baseZ = direction;
            baseZ.Normalize();
            Vector3 baseY = Vector3.Cross(baseZ, Vector3.UnitZ);
            baseY.Normalize();
            Vector3 baseX = Vector3.Cross(baseY, baseZ);
            baseX.Normalize();
            if (baseZ==-Vector3.UnitZ)
            {
                baseX = Vector3.UnitX;
                baseY = Vector3.UnitY;
            }

            // transform all the point of circle in the new base
            List<Vector3> points1 = points.Select(x => Mathes.getPointInCanonicBase(x, new List<Vector3> { baseX, baseY, baseZ }) + boreholePosition).ToList();
            List<VertexPositionColorNormal> vertices = new List<VertexPositionColorNormal>();
            Vector3 average1 = Mathes.getCenterOfPoints(points1);
            foreach (var item in points1)
            {
                vertices.Add(
                    new VertexPositionColorNormal
                    {
                        Position = item,
                        Color = Main.GetInstance().getConfiguration().ChargeColumnColor,
                        Normal = average1 - item
                    }
                    );
            }

            this.VertexBuffer = new VertexBuffer(Main.GetInstance().getXNA().getDevice(), VertexPositionColorNormal.VertexDeclaration, vertices.Count, BufferUsage.WriteOnly);
            this.VertexBuffer.SetData(vertices.Select(x => new VertexPositionColorNormal { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());

            // The type is fully qualified because the local list named IndexBuffer hides the short
            // type name here.
            this.IndexBuffer = new Microsoft.Xna.Framework.Graphics.IndexBuffer(Main.GetInstance().getXNA().getDevice(), typeof(int), IndexBuffer.Count, BufferUsage.WriteOnly);
            this.IndexBuffer.SetData(IndexBuffer.Select(x => x).ToArray());

        }

        /// <summary>
        /// Changes only the diameter and reuses the stored length, Profundidad, direction and
        /// position for the rebuild.
        /// </summary>
        public void update(float diameter)
        {
            // The buffers are cleared first, so if any later step throws, they stay null rather
            // than holding the old geometry.
            this.VertexBuffer = null;
            this.IndexBuffer = null;
            Diameter = diameter;
            Color = Main.GetInstance().getConfiguration().ChargeColumnColor;
            List<Vector3> points = Cylinder.getPoints(diameter * (1 + Main.GetInstance().getConfiguration().ZoomBoreholeDiameter), this.Length, this.Profundidad, Main.GetInstance().HighPerformance);
            List<int> IndexBuffer = Cylinder.getIndex(Main.GetInstance().HighPerformance);
            // create a base on the vector direction
            Vector3 baseZ = this.Direction;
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

            // transform all the point of circle in the new base
            List<Vector3> points1 = points.Select(x => Mathes.getPointInCanonicBase(x, new List<Vector3> { baseX, baseY, baseZ }) + this.BoreholePosition).ToList();
            List<VertexPositionColorNormal> vertices = new List<VertexPositionColorNormal>();
            Vector3 average1 = Mathes.getCenterOfPoints(points1);
            foreach (var item in points1)
            {
                vertices.Add(
                    new VertexPositionColorNormal
                    {
                        Position = item,
                        Color = Main.GetInstance().getConfiguration().ChargeColumnColor,
                        Normal = average1 - item
                    }
                    );
            }

            this.VertexBuffer = new VertexBuffer(Main.GetInstance().getXNA().getDevice(), VertexPositionColorNormal.VertexDeclaration, vertices.Count, BufferUsage.WriteOnly);
            this.VertexBuffer.SetData(vertices.Select(x => new VertexPositionColorNormal { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());

            this.IndexBuffer = new Microsoft.Xna.Framework.Graphics.IndexBuffer(Main.GetInstance().getXNA().getDevice(), typeof(int), IndexBuffer.Count, BufferUsage.WriteOnly);
            this.IndexBuffer.SetData(IndexBuffer.Select(x => x).ToArray());

        }

        /// <summary>
        /// Rebuilds the mesh from the stored geometry only when the configured color differs from
        /// the stored Color.
        /// </summary>
        public void updateColor()
        {
            Color color1;
            // If reading the configuration throws, Blue is used for the comparison instead.
            try
            {
                color1 = Main.GetInstance().getConfiguration().ChargeColumnColor;
            }
            catch (Exception)
            {
                color1 = Color.Blue;
            }
            // Only red, green and blue are compared, not alpha. (255,0,0,128) against a stored
            // (255,0,0,255) counts as unchanged and returns early.
            if (color1.R == Color.R && color1.G == Color.G && color1.B == Color.B)
                return;

            // The rebuild uses the stored Diameter, Length, Profundidad, Direction and
            // BoreholePosition, in the same sequence as the other builds.
            List<Vector3> points = Cylinder.getPoints(Diameter * (1 + Main.GetInstance().getConfiguration().ZoomBoreholeDiameter), this.Length, this.Profundidad, Main.GetInstance().HighPerformance);
            List<int> IndexBuffer = Cylinder.getIndex(Main.GetInstance().HighPerformance);
            // create a base on the vector direction
            Vector3 baseZ = this.Direction;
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
            // transform all the point of circle in the new base
            List<Vector3> points1 = points.Select(x => Mathes.getPointInCanonicBase(x, new List<Vector3> { baseX, baseY, baseZ }) + this.BoreholePosition).ToList();
            List<VertexPositionColorNormal> vertices = new List<VertexPositionColorNormal>();
            Vector3 average1 = Mathes.getCenterOfPoints(points1);
            foreach (var item in points1)
            {
                // The vertex color is read again from the configuration rather than taken from
                // color1.
                vertices.Add(
                    new VertexPositionColorNormal
                    {
                        Position = item,
                        Color = Main.GetInstance().getConfiguration().ChargeColumnColor,
                        Normal = average1 - item
                    }
                    );
            }

            this.VertexBuffer = new VertexBuffer(Main.GetInstance().getXNA().getDevice(), VertexPositionColorNormal.VertexDeclaration, vertices.Count, BufferUsage.WriteOnly);
            this.VertexBuffer.SetData(vertices.Select(x => new VertexPositionColorNormal { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());

            this.IndexBuffer = new Microsoft.Xna.Framework.Graphics.IndexBuffer(Main.GetInstance().getXNA().getDevice(), typeof(int), IndexBuffer.Count, BufferUsage.WriteOnly);
            this.IndexBuffer.SetData(IndexBuffer.Select(x => x).ToArray());

        }

        /// <summary>
        /// These backing fields are what serialization stores; getCopy writes them directly.
        /// </summary>
        private float length;
        private float profundidad;
        private float diameter;
        private Vector3 direction;
        private Vector3 boreholePosition;
        private Borehole.typeOfBorehole type;
        private Color color;
        private double charge;
        private double chargeBulk;
        private double chargeCartridge;
        private bool isFirstBorehole;

        /// <summary>
        /// Produces a shallow copy. Values are duplicated, but VertexBuffer and IndexBuffer are the
        /// same objects as this instance's. Because a later update on either instance only
        /// reassigns its own references, the two can end up drawing different meshes.
        /// </summary>
        public CylindricalCharge getCopy()
        {
            // Some values are set through both the field and its property. Both assignments write
            // the same value, so the result is unchanged.
            return new CylindricalCharge()
            {
                charge = this.charge,
                boreholePosition = this.boreholePosition,
                color = this.color,
                diameter = this.diameter,
                direction = this.direction,
                length = this.length,
                profundidad = this.profundidad,
                type = this.type,
                Length = this.Length,
                Type = this.type,
                Charge = this.Charge,
                VertexBuffer = this.VertexBuffer,
                IndexBuffer = this.IndexBuffer,
                chargeBulk = this.chargeBulk,
                chargeCartridge = this.chargeCartridge,
                isFirstBorehole = this.isFirstBorehole
            };
        }
    }
}
