/*
 * Builds latitude-longitude sphere meshes as vertex and index buffers on the device obtained from
 * the stored control. A constructor can use a fine 21 by 21 point grid, a coarse 11 by 11 grid, or
 * points, normals and indices supplied by the caller. Each static point generator must be used
 * with its matching index generator, because each index formula assumes its generator's points per
 * ring. Positions are baked into the buffers in world space, so a change to Position shows only
 * after update rebuilds them. Copies share their buffers with the original.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WinFormsGraphicsDevice.Class.Elements_Class
{
    public class Sphere
    {
        public VertexBuffer VertexBuffer;
        public IndexBuffer IndexBuffer;
        public Vector3 Position;
        /// <summary>
        /// Radius used by update(Color); it is set by the constructors and getCopy, but not by
        /// update(Color, float).
        /// </summary>
        private float rad;
        /// <summary>
        /// Supplies the graphics device for every buffer created here; it stays null unless set by
        /// another constructor or by getCopy.
        /// </summary>
        private XNAControl XNAControl;
        /// <summary>
        /// Construye una esfera
        /// </summary>
        public Sphere()
        { }
        /// <summary>
        /// Constructor de una esfera
        /// </summary>
        /// <param name="posi">Posición de la esfera</param>
        /// <param name="rad">Radio de la esfera</param>
        /// <param name="XNAControl">Control XNA</param>
        /// <param name="color">Color de la esfera</param>
        public Sphere(Vector3 posi, float rad, XNAControl XNAControl, Color color)
        {
            // Any exception from here on is dropped by the empty catch. The constructor then
            // returns normally with only the fields assigned before the failure, so VertexBuffer
            // or IndexBuffer may be null.
            try
            {
                //Cargar datos
                this.rad = rad;
                this.XNAControl = XNAControl;
                Position = posi;

                List<XNAControl.VertexPositionColorNormal> vertexs = new List<XNAControl.VertexPositionColorNormal>();
                List<Vector3> points = new List<Vector3>();

                //Obtener punto
                points.AddRange(GetSphere(Vector3.Zero, rad));

                //Primitivas
                for (int i = 0; i < points.Count; i++)
                {
                    // The points are generated around the origin, so each point is also its
                    // direction from the centre. Negating it and dividing by its length gives a
                    // unit normal pointing toward the centre: point (0,0,2) gives normal (0,0,-1).
                    // Adding posi then moves the vertex into world space.
                    vertexs.Add(new XNAControl.VertexPositionColorNormal() { Position = points[i] + posi, Normal = -points[i] / points[i].Length(), Color = color });
                }

                //Crear vertexs
                VertexBuffer = new VertexBuffer(XNAControl.getDevice(), XNAControl.VertexPositionColorNormal.VertexDeclaration, vertexs.Count, BufferUsage.WriteOnly);
                VertexBuffer.SetData(vertexs.Select(x => new XNAControl.VertexPositionColorNormal() { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());

                //Crear Buffers
                var Index = GetIndex();

                // typeof(int) makes 32-bit index entries, which match the int array passed to
                // SetData.
                IndexBuffer = new IndexBuffer(XNAControl.getDevice(), typeof(int), Index.Count, BufferUsage.WriteOnly);
                IndexBuffer.SetData(Index.ToArray());
            }
            catch
            { }
        }
        /// <summary>
        /// Constructor de una esfera
        /// </summary>
        /// <param name="posi">Posición de la esfera</param>
        /// <param name="rad">Radio de la esfera</param>
        /// <param name="XNAControl">Control XNA</param>
        /// <param name="color">Color de la esfera</param>
        public Sphere(Vector3 posi, float rad, XNAControl XNAControl, Color color,bool low)
        {
            // Follows the same steps as the constructor above, but with GetSphereLow and
            // GetIndexLow. Calling this overload builds the coarse grid of 121 vertices and 600
            // indices whichever value low has.
            try
            {
                //Cargar datos
                this.rad = rad;
                this.XNAControl = XNAControl;
                Position = posi;

                List<XNAControl.VertexPositionColorNormal> vertexs = new List<XNAControl.VertexPositionColorNormal>();
                List<Vector3> points = new List<Vector3>();

                //Obtener punto
                points.AddRange(GetSphereLow(Vector3.Zero, rad));

                //Primitivas
                for (int i = 0; i < points.Count; i++)
                {
                    vertexs.Add(new XNAControl.VertexPositionColorNormal() { Position = points[i] + posi, Normal = -points[i] / points[i].Length(), Color = color });
                }

                //Crear vertexs
                VertexBuffer = new VertexBuffer(XNAControl.getDevice(), XNAControl.VertexPositionColorNormal.VertexDeclaration, vertexs.Count, BufferUsage.WriteOnly);
                VertexBuffer.SetData(vertexs.Select(x => new XNAControl.VertexPositionColorNormal() { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());

                //Crear Buffers
                var Index = GetIndexLow();

                IndexBuffer = new IndexBuffer(XNAControl.getDevice(), typeof(int), Index.Count, BufferUsage.WriteOnly);
                IndexBuffer.SetData(Index.ToArray());
            }
            catch
            { }
        }
        /// <summary>
        /// Constructor de un elipse
        /// </summary>
        /// <param name="XNAControl">Control XNA</param>
        public Sphere(Vector3 posi, List<Vector3> points,List<Vector3> normal, List<int> index, float rad, XNAControl XNAControl, Color color)
        {
            // points and normal are paired by position, so normal needs at least points.Count
            // entries. If it is shorter, ToList throws, the catch drops the exception and both
            // buffers stay null. Normals are used exactly as passed, without normalising or
            // negating.
            try
            {
                //Cargar datos
                this.rad = rad;
                this.XNAControl = XNAControl;
                Position = posi;

                List<XNAControl.VertexPositionColorNormal> vertexs = new List<XNAControl.VertexPositionColorNormal>();

                //Primitivas
                vertexs.AddRange(points.Select((x, i) => new XNAControl.VertexPositionColorNormal() { Position = x + posi, Normal = normal[i], Color = color }).ToList());

                //Crear vertexs
                VertexBuffer = new VertexBuffer(XNAControl.getDevice(), XNAControl.VertexPositionColorNormal.VertexDeclaration, vertexs.Count, BufferUsage.WriteOnly);
                VertexBuffer.SetData(vertexs.Select(x => new XNAControl.VertexPositionColorNormal() { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());

                //Crear Buffers
                IndexBuffer = new IndexBuffer(XNAControl.getDevice(), typeof(int), index.Count, BufferUsage.WriteOnly);
                // The index values reach the device unchanged, so each must already be a position
                // in points; no offset is added.
                IndexBuffer.SetData(index.ToArray());
            }
            catch
            { }
        }
        /// <summary>
        /// Actualizar punto
        /// </summary>
        public void update(Color color)
        {
            // Rebuilds both buffers from Position and rad using the fine grid, even for a sphere
            // made with the low or custom constructor. It assigns new buffer objects instead of
            // writing into the old ones, so a sphere copied earlier with getCopy keeps the
            // previous geometry.
            try
            {
                List<XNAControl.VertexPositionColorNormal> vertexs = new List<XNAControl.VertexPositionColorNormal>();
                List<Vector3> points = new List<Vector3>();

                //Obtener punto
                points.AddRange(GetSphere(Position, rad));

                //Primitivas
                for (int i = 0; i < points.Count; i++)
                {
                    // Here the points already include Position, so the normal runs from the point
                    // toward the centre directly; it is the same inward unit normal the
                    // constructors produce.
                    vertexs.Add(new XNAControl.VertexPositionColorNormal() { Position = points[i] , Normal = (Position- points[i]) / (Position - points[i]).Length(), Color = color });
                }

                //Crear vertexs
                VertexBuffer = new VertexBuffer(XNAControl.getDevice(), XNAControl.VertexPositionColorNormal.VertexDeclaration, vertexs.Count, BufferUsage.WriteOnly);
                VertexBuffer.SetData(vertexs.Select(x => new XNAControl.VertexPositionColorNormal() { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());

                //Crear Buffers
                var Index = GetIndex();

                IndexBuffer = new IndexBuffer(XNAControl.getDevice(), typeof(int), Index.Count, BufferUsage.WriteOnly);
                IndexBuffer.SetData(Index.ToArray());
            }
            catch
            { }
        }
        /// <summary>
        /// Actualizar punto
        /// </summary>
        public void update(Color color,float size)
        {
            // size replaces rad for this rebuild only and is not stored, so a later update(Color)
            // goes back to rad.
            try
            {
                List<XNAControl.VertexPositionColorNormal> vertexs = new List<XNAControl.VertexPositionColorNormal>();
                List<Vector3> points = new List<Vector3>();

                //Obtener punto
                points.AddRange(GetSphere(Position, size));

                //Primitivas
                for (int i = 0; i < points.Count; i++)
                {
                    vertexs.Add(new XNAControl.VertexPositionColorNormal() { Position = points[i], Normal = (Position - points[i]) / (Position - points[i]).Length(), Color = color });
                }

                //Crear vertexs
                VertexBuffer = new VertexBuffer(XNAControl.getDevice(), XNAControl.VertexPositionColorNormal.VertexDeclaration, vertexs.Count, BufferUsage.WriteOnly);
                VertexBuffer.SetData(vertexs.Select(x => new XNAControl.VertexPositionColorNormal() { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());

                //Crear Buffers
                var Index = GetIndex();

                IndexBuffer = new IndexBuffer(XNAControl.getDevice(), typeof(int), Index.Count, BufferUsage.WriteOnly);
                IndexBuffer.SetData(Index.ToArray());
            }
            catch
            { }
        }
        /// <summary>
        /// i is the angle from +Z and j the angle around Z, both in degrees. Steps of 9 and 18 with
        /// both end values included give 21 rings of 21 points, 441 in all, ring by ring. Each ring
        /// repeats its j = 0 point at j = 360, and the i = 0 and i = 180 rings collapse onto the
        /// poles. For example, i = 90 and j = 0 give roughly (radio, 0, 0).
        /// </summary>
        public static List<Vector3> GetSphere(Vector3 position, float radio)
        {
            List<Vector3> points = new List<Vector3>();

            for (int i = 0; i <= 180; i += 9)
            {
                for (int j = 0; j <= 360; j += 18)
                {
                    points.Add(new Vector3()
                    {
                        Z = radio * (float)Math.Cos(i / 180.0 * Math.PI),
                        X = radio * (float)Math.Sin(i / 180.0 * Math.PI) * (float)Math.Cos(j / 180.0 * Math.PI),
                        Y = radio * (float)Math.Sin(i / 180.0 * Math.PI) * (float)Math.Sin(j / 180.0 * Math.PI)
                    });
                }
            }

            // The offset is added after generation; constructors that pass Vector3.Zero add the
            // centre later themselves.
            points = points.Select(x => new Vector3(x.X + position.X, x.Y + position.Y, x.Z + position.Z)).ToList();

            return points;
        }
        /// <summary>
        /// Makes two triangles for each of the 20 by 20 grid cells, 2400 indices in all. The stride
        /// of 21 must equal the points per ring in GetSphere. The first cell, u = 0 and v = 0,
        /// gives triangles (0, 1, 21) and (1, 21, 22).
        /// </summary>
        public static List<int> GetIndex()
        {
            List<int> index = new List<int>();

            for (int u = 0; u < (180) / 9; u++)
            {
                for (int v = 0; v < (360) / 18; v++)
                {
                    index.Add(((360) / 18 + 1) * u + v);
                    index.Add(((360) / 18 + 1) * u + v + 1);
                    index.Add(((360) / 18 + 1) * (u + 1) + v);
                    index.Add(((360) / 18 + 1) * u + v + 1);
                    index.Add(((360) / 18 + 1) * (u + 1) + v);
                    index.Add(((360) / 18 + 1) * (u + 1) + v + 1);
                }
            }
            return index;
        }
        /// <summary>
        /// Uses the same layout as GetSphere with 18 and 36 degree steps, which gives 11 rings of
        /// 11 points, 121 in all.
        /// </summary>
        public static List<Vector3> GetSphereLow(Vector3 position, float radio)
        {
            List<Vector3> points = new List<Vector3>();

            for (int i = 0; i <= 180; i += 18)
            {
                for (int j = 0; j <= 360; j += 36)
                {
                    points.Add(new Vector3()
                    {
                        Z = radio * (float)Math.Cos(i / 180.0 * Math.PI),
                        X = radio * (float)Math.Sin(i / 180.0 * Math.PI) * (float)Math.Cos(j / 180.0 * Math.PI),
                        Y = radio * (float)Math.Sin(i / 180.0 * Math.PI) * (float)Math.Sin(j / 180.0 * Math.PI)
                    });
                }
            }

            points = points.Select(x => new Vector3(x.X + position.X, x.Y + position.Y, x.Z + position.Z)).ToList();

            return points;
        }
        /// <summary>
        /// The stride of 11 matches GetSphereLow. The 10 by 10 cells give 600 indices, and the
        /// first cell yields (0, 1, 11) and (1, 11, 12).
        /// </summary>
        public static List<int> GetIndexLow()
        {
            List<int> index = new List<int>();

            for (int u = 0; u < (180) / 18; u++)
            {
                for (int v = 0; v < (360) / 36; v++)
                {
                    index.Add(((360) / 36 + 1) * u + v);
                    index.Add(((360) / 36 + 1) * u + v + 1);
                    index.Add(((360) / 36 + 1) * (u + 1) + v);
                    index.Add(((360) / 36 + 1) * u + v + 1);
                    index.Add(((360) / 36 + 1) * (u + 1) + v);
                    index.Add(((360) / 36 + 1) * (u + 1) + v + 1);
                }
            }
            return index;
        }
        /// <summary>
        /// Obtiene una copia de la esfera
        /// </summary>
        public Sphere getCopy()
        {
            // The copy shares the original's VertexBuffer and IndexBuffer objects but gets its own
            // Position. Moving the copy's Position changes nothing drawn from those buffers until
            // update gives the copy new ones.
            return new Sphere()
            {
                IndexBuffer=IndexBuffer,
                Position=new Vector3(Position.X,Position.Y,Position.Z),
                rad=rad,
                VertexBuffer=VertexBuffer,
                XNAControl=XNAControl
            };
        }
    }
}
