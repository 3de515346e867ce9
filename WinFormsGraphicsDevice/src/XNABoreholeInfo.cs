/*
 * Renders a 3D view of one selected borehole in a WinForms control and lets the user orbit, pan
 * and zoom with the mouse. The camera is a target point plus a distance Radio and two angles in
 * degrees; the mouse handlers change these and call UpdateCamara, which rebuilds the view and
 * projection matrices that every draw and screen projection reads. start must run before camera
 * updates or drawing take effect, and Draw only renders layers once canDraw is true. Meshes go
 * through one shared BasicEffect, then 2D lines and labels are drawn at projected points,
 * including a distance label set by a background hit test.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Error_Class;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Controles;
using Color = Microsoft.Xna.Framework.Color;
using Point = System.Drawing.Point;
using Rectangle = Microsoft.Xna.Framework.Rectangle;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using Vector3 = Microsoft.Xna.Framework.Vector3;

namespace WinFormsGraphicsDevice
{
    /// <summary>
    /// WinForms control for the borehole view; Initialize and Draw override the
    /// GraphicsDeviceControl hooks to create resources and paint each frame.
    /// </summary>
    public class XNABoreholeInfo : GraphicsDeviceControl
    {
        /// <summary>
        /// Vertex layout with position, color and normal. The declaration's byte offsets follow the
        /// field order: Position fills bytes 0 to 11, the packed Color bytes 12 to 15, and Normal
        /// starts at 16, so one vertex is 28 bytes. Reordering or retyping the fields requires
        /// matching offsets here.
        /// </summary>
        public struct VertexPositionColorNormal
        {
            public static readonly VertexDeclaration VertexDeclaration = new VertexDeclaration(
                new VertexElement(0, VertexElementFormat.Vector3, VertexElementUsage.Position, 0),
                new VertexElement(12, VertexElementFormat.Color, VertexElementUsage.Color, 0),
                new VertexElement(16, VertexElementFormat.Vector3, VertexElementUsage.Normal, 0));

            public Vector3 Position;

            public Color Color;

            public Vector3 Normal;
        }

        /// <summary>
        /// Created on the first mouse move and reused afterwards; a new run starts only when the
        /// previous one has finished, so moves that arrive while it is busy trigger no extra hit
        /// test.
        /// </summary>
        BackgroundWorker backGrounGetHolePosition;

        /// <summary>
        /// Borehole whose geometry, burden lines, offsets and rings are drawn; supplied by start.
        /// </summary>
        private Borehole boreholeSelected;
        private Configuration.VisionPespectiveOrthographic PespectiveOrOrthographic;
        /// <summary>
        /// DrawBoreholes draws every entry here except boreholeSelected.
        /// </summary>
        private List<Borehole> allBoreholes;
        /// <summary>
        /// Read by UpdateCamara to pick an orthographic projection sized by Radio or a 45 degree
        /// perspective; changing it has no visible effect until UpdateCamara runs again.
        /// </summary>
        public Configuration.VisionPespectiveOrthographic PespectiveOrOrthographic1
        {
            get
            {
                return PespectiveOrOrthographic;
            }
            set
            {
                PespectiveOrOrthographic = value;
            }
        }

        public Vector3 DiferenceTarget { get => diferenceTarget; set => diferenceTarget = value; }

        /// <summary>
        /// Radio is the camera's distance from target and, in orthographic mode, the visible width
        /// in world units. vAngle is the polar angle in degrees from +Z, so 90 puts the camera
        /// level with target. Rotate keeps vAngle between 0.1 and 179.99 and wheel changes Radio in
        /// steps of 0.5.
        /// </summary>
        public double Radio = 10, vAngle = 90;

        /// <summary>
        /// Point the camera orbits and looks at; Translate moves it and getCameraPosition is
        /// measured from it.
        /// </summary>
        public Vector3 target;

        /// <summary>
        /// Azimuth in degrees around Z, measured from +X toward +Y in getCameraPosition.
        /// </summary>
        double hAngle = 0;

        /// <summary>
        /// Draw clears the background but returns before any layer while this is false.
        /// </summary>
        public bool canDraw = false;
        /// <summary>
        /// drawPosition and actualAltitud are written on the background worker thread and read by
        /// tryDrawHolePosition during Draw; actualAltitud is only shown while drawPosition is true.
        /// </summary>
        private bool drawPosition = false;
        private float actualAltitud;

        /// <summary>
        /// Last mouse position seen. Rotate and Translate compute their deltas against it before
        /// XNAControl_MouseMove overwrites it, and the background hit test reads it as the cursor
        /// pixel.
        /// </summary>
        public Point MouseActualPosition = new Point();

        public double HAngle { get => hAngle; set => hAngle = value; }

        Vector3 diferenceTarget = new Vector3();

        /// <summary>
        /// Stays identity in this class; it is passed to the effect and to every Project and
        /// Unproject call, so world coordinates are used as given.
        /// </summary>
        public Matrix WorldMatrix = Matrix.Identity;

        /// <summary>
        /// Efeito para os desenhos em 3D
        /// </summary>
        public BasicEffect effect;

        ContentManager content;

        SpriteBatch spriteBatch;

        /// <summary>
        /// Copy of GraphicsDevice taken in Initialize; the background worker and the projection
        /// helpers read its Viewport.
        /// </summary>
        public GraphicsDevice device;

        public SpriteFont font;

        /// <summary>
        /// Set only by the UpdateCamara overloads; until one of them runs they hold the default
        /// all-zero matrix value.
        /// </summary>
        public Matrix ViewMatrix;
        public Matrix ProjectionMatrix;

        private Main Main;
        private KeyboardState KeyboardStatus;
        private BoreholeInfo boreholeInfo;

        /// <summary>
        /// 1x1 white texture that DrawLines stretches and tints into each 2D line segment.
        /// </summary>
        public Texture2D tex;

        /// <summary>
        /// Inicia
        /// </summary>
        public void start(BoreholeInfo boreholeInfo, Main Main, Borehole boreholeSelected,List<Borehole> allBoreholes)
        {
            // Must be called before drawing: UpdateCamara returns early while Main is null, and
            // the draw methods dereference boreholeInfo, boreholeSelected and allBoreholes, with
            // any failure caught and that layer skipped.
            this.Main = Main;
            this.boreholeInfo = boreholeInfo;
            this.boreholeSelected = boreholeSelected;
            this.allBoreholes = allBoreholes;
        }

        /// <summary>
        /// Inicialização
        /// </summary>
        protected override void Initialize()
        {
            try
            {
                device = GraphicsDevice;

                content = new ContentManager(Services, "Content");

                spriteBatch = new SpriteBatch(GraphicsDevice);

                font = content.Load<SpriteFont>(@"Content\Fonts\hudFont");

                effect = new BasicEffect(GraphicsDevice);

                KeyboardStatus = Keyboard.GetState();

                // The mouse handlers are attached here, so camera interaction only works once
                // Initialize has run.
                MouseMove += new MouseEventHandler(XNAControl_MouseMove);
                MouseWheel += XNABoreholeInfo_MouseWheel;
                MouseUp += XNABoreholeInfo_MouseUp;

                tex = new Texture2D(device, 1, 1);
                tex.SetData<Color>(new Color[] { Color.White });

                // The handler is declared null first so the lambda can refer to itself and
                // unsubscribe once the control is disposed. Until then every Application.Idle
                // invalidates the control, so it repaints continuously whenever the message queue
                // is empty.
                EventHandler idleHandler = null;
                idleHandler = delegate (object ae, EventArgs be)
                {
                    if (this.IsDisposed)
                    {
                        Application.Idle -= idleHandler;
                        return;
                    }
                    this.Invalidate();
                };
                Application.Idle += idleHandler;
            }
            catch (Exception e)
            {
                // A failure is reported with the current method; fields assigned after the failing
                // step stay null and the draw methods that use them fail inside their own
                // handlers.
                ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), e);
            }
        }

        private void XNABoreholeInfo_MouseUp(object sender, MouseEventArgs e)
        {
            // Only with the free camera active are Radio and both angles saved through
            // DatabaseUpdate, once per button release rather than on every move.
            if (boreholeInfo.isFreeCamActivate())
            {
                DatabaseUpdate.updateBoreholeInfoRadioAngles(Radio, vAngle, hAngle);
            }
        }

        private void XNABoreholeInfo_MouseWheel(object sender, MouseEventArgs e)
        {
            // wheel only looks at the sign of Delta, not its size.
            wheel(e.Delta);
        }

        private void XNAControl_MouseMove(object sender, MouseEventArgs e)
        {
            KeyboardStatus = Keyboard.GetState();

            // The XNA button state enum is compared by its name. Left drag orbits and middle drag
            // pans; with both held only the left branch runs.
            if (Mouse.GetState().LeftButton.ToString() == "Pressed")
            {
                Rotate(new Point(e.X, e.Y));
            }
            else
            if (Mouse.GetState().MiddleButton.ToString() == "Pressed")
            {
                Translate(new Point(e.X, e.Y));
            }

            // Assigned after Rotate and Translate so they see the previous position as the start
            // of the delta; moving this line above them would make every delta zero.
            MouseActualPosition = new Point(e.X, e.Y);

            if (backGrounGetHolePosition == null)
            {
                backGrounGetHolePosition = new BackgroundWorker();
                backGrounGetHolePosition.DoWork += BackGrounGetHolePosition_DoWork;

                backGrounGetHolePosition.RunWorkerAsync();
            }
            else
            if (backGrounGetHolePosition.IsBusy == false)
            {
                backGrounGetHolePosition.RunWorkerAsync();
            }
        }

        private void BackGrounGetHolePosition_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Runs on the worker thread. The cursor is tested only when exactly one borehole
                // is listed and the hole is shown; otherwise, or if any step throws, drawPosition
                // and actualAltitud keep their last values.
                if (boreholeInfo.boreholes.Count != 1 || !boreholeInfo.showHole)
                {
                    return;
                }
                // The collar position and the toe position define the hole axis that the cursor is
                // matched against.
                Vector3 positionTopHole = boreholeInfo.boreholes.First().Position;
                Vector3 positionBottomHole = boreholeInfo.boreholes.First().getToePosition();

                // Unprojects the cursor pixel at depths 0.99 and 0.01 to get two points on the
                // line through that pixel; direction runs from the 0.99 point toward the 0.01
                // point.
                Vector3 nearPoint = device.Viewport.Unproject(new Vector3(MouseActualPosition.X, MouseActualPosition.Y, 0.99f), ProjectionMatrix, ViewMatrix, WorldMatrix);

                Vector3 farPoint = device.Viewport.Unproject(new Vector3(MouseActualPosition.X, MouseActualPosition.Y, 0.01f), ProjectionMatrix, ViewMatrix, WorldMatrix);

                Vector3 direction = farPoint - nearPoint;
                direction.Normalize();

                // A horizontal vector at right angles to the cursor line; farPoint plus this
                // vector gives a third point, so nearPoint, farPoint and farPoint2 span a plane
                // containing the cursor line. If the cursor line is vertical the cross product is
                // zero and normalizing gives NaN components.
                Vector3 direction2 = Vector3.Cross(Vector3.UnitZ, direction);
                direction2.Normalize();

                Vector3 farPoint2 = farPoint + direction2;

                // Mathes.projectionLineInPlane gets that plane's three points and the hole's
                // collar and toe, and its result is taken as the hit point on the hole.
                Vector3 nearest = Mathes.projectionLineInPlane(new List<Vector3>() { nearPoint, farPoint, farPoint2 }, new List<Vector3>() { positionTopHole, positionBottomHole });

                // The hit is rejected when Mathes.distancePointAndLine reports it farther from the
                // cursor line than twice the drawn diameter (Diameter times ZoomBoreholeDiameter),
                // or when its Z is above the collar or below the toe. Example: Diameter 0.1 and
                // zoom 10 give a tolerance of 2 units. The diameter comes from
                // boreholeInfo.BoreholeSelected.
                if (Mathes.distancePointAndLine(nearPoint, farPoint, nearest) > boreholeInfo.BoreholeSelected.Diameter * Main.getConfiguration().ZoomBoreholeDiameter * 2 || nearest.Z > positionTopHole.Z || nearest.Z < positionBottomHole.Z)
                {
                    drawPosition = false;
                    return;
                }

                // The label value is the straight distance from the toe to the hit point.
                actualAltitud = Vector3.Distance(positionBottomHole, nearest);
                drawPosition = true;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Pans by moving target within the plane facing the camera by the mouse delta converted to
        /// world units, so the scene moves with the cursor at the depth of target.
        /// </summary>
        public void Translate(Point e)
        {
            try
            {
                float deltaX = e.X - MouseActualPosition.X;
                float deltaY = e.Y - MouseActualPosition.Y;

                Vector3 x = new Vector3();
                Vector3 y = new Vector3();
                Vector3 A1;

                // x is horizontal and perpendicular to the view direction, y is perpendicular to
                // both, so together they span the plane facing the camera. The first cross product
                // is zero when the view direction is parallel to Z.
                x = Vector3.Cross((getCameraPosition() - target), Vector3.UnitZ);
                x.Normalize();

                y = Vector3.Cross(x, (getCameraPosition() - target));
                y.Normalize();

                // pixelsPerMeter is the screen distance between the projections of target+x and
                // target+2x, that is how many pixels one world unit spans sideways at target.
                // Example: at 50 pixels per unit a 100 pixel drag moves target 2 units along x.
                Vector3 A01 = getProjectedPointFromRealToScreen(x + target);

                A1 = getProjectedPointFromRealToScreen(x * 2 + target);
                float pixelsPerMeter = Vector3.Distance(A01, A1);

                // Dividing by pixelsPerMeter turns pixel deltas into world units; the camera
                // follows because getCameraPosition is relative to target.
                target = target + ((x / pixelsPerMeter) * deltaX + (y / pixelsPerMeter) * deltaY);

                UpdateCamara();
            }
            catch
            {
                // An exception leaves target unchanged and skips the camera update.
                return;
            }
        }

        /// <summary>
        /// Orbits the camera around target, turning horizontal drag into a change of HAngle and
        /// vertical drag into a change of vAngle.
        /// </summary>
        public void Rotate(Point e)
        {
            // Aspect ratio Width/Height, used for the height of the measuring projection below.
            float multiPlicador = (float)((double)Width / Height);

            float deltaX = e.X - MouseActualPosition.X;
            float deltaY = e.Y - MouseActualPosition.Y;

            Vector3 x = new Vector3();
            Vector3 y = new Vector3();

            x = Vector3.Cross((getCameraPosition() - target), Vector3.UnitZ);
            x.Normalize();

            y = Vector3.Cross(x, (getCameraPosition() - target));
            y.Normalize();

            Viewport viewport = device.Viewport;

            // A temporary orthographic projection tan(45°)*Radio*2 = 2*Radio wide and
            // 2*Radio/aspect high measures how many pixels one unit along x spans, by projecting x
            // and 2x. Orthographic scale is the same at every depth, so the result does not depend
            // on PespectiveOrOrthographic1. Example: Radio 10 on an 800 pixel wide control gives
            // 800/20 = 40 pixels per unit.
            Vector3 A01 = viewport.Project(x, Matrix.CreateOrthographic((float)Math.Tan(45 * Math.PI / 180) * (float)Radio * 2, (float)Math.Tan(45 * Math.PI / 180) * (float)Radio * 2 / multiPlicador, -50000, 50000), ViewMatrix, WorldMatrix);
            Vector3 A02 = viewport.Project(2 * x, Matrix.CreateOrthographic((float)Math.Tan(45 * Math.PI / 180) * (float)Radio * 2, (float)Math.Tan(45 * Math.PI / 180) * (float)Radio * 2 / multiPlicador, -50000, 50000), ViewMatrix, WorldMatrix);
            float PixelsPerMeter = Vector3.Distance(A01, A02);

            // The drag becomes a sideways offset of the camera: camPosition is the unit direction
            // from target to the camera, and pHorizontal and pVertical are the directions after
            // moving the camera by delta/PixelsPerMeter along x or y. Since PixelsPerMeter is
            // Width/(2*Radio), the offset is 2*Radio*delta/Width and the angle is about
            // atan(2*delta/Width) for any Radio; a 100 pixel drag on an 800 pixel control turns
            // about 14 degrees.
            Vector3 camPosition = (getCameraPosition() - target);
            camPosition.Normalize();
            Vector3 pHorizontal = (getCameraPosition() + (x * deltaX) / PixelsPerMeter) - target;
            pHorizontal.Normalize();
            Vector3 pVertical = (getCameraPosition() + (y * deltaY) / PixelsPerMeter) - target;
            pVertical.Normalize();

            // The angle gives only the amount and Math.Sign of the delta the direction, so a zero
            // delta leaves that angle unchanged. NaN or infinite results are skipped rather than
            // stored.
            float ipHorizontal = Mathes.angleBetweenVectors(camPosition, pHorizontal);
            float ipVertical = Mathes.angleBetweenVectors(camPosition, pVertical);

            if (!float.IsNaN(ipHorizontal) && !float.IsInfinity(ipHorizontal))
                HAngle -= ipHorizontal * Math.Sign(deltaX);

            if (!float.IsNaN(ipVertical) && !float.IsInfinity(ipVertical))
                vAngle -= ipVertical * Math.Sign(deltaY);

            // vAngle is held between 0.1 and 179.99 degrees so the camera never sits exactly on
            // the Z axis, where its offset from target would be parallel to the UnitZ up vector
            // given to CreateLookAt.
            if (vAngle <= 0)
                vAngle = 0.1f;

            if (vAngle >= 180)
                vAngle = 179.99f;

            UpdateCamara();
        }

        public void fixedCamOnBorehole(Borehole b)
        {

        }

        /// <summary>
        /// Desenha
        /// </summary>
        protected override void Draw()
        {
            try
            {
                // The clear runs before the canDraw test, so an inactive view still shows the sky
                // color.
                GraphicsDevice.Clear(Main.getConfiguration().getSkyColor());
                if (!canDraw)
                {
                    return;
                }

                // Meshes are drawn first and 2D overlays after them, so lines and labels sit on
                // top of the 3D scene. Each SpriteBatch.Begin changes the device's blend, depth
                // and rasterizer states, which is why the mesh methods set those states again
                // before drawing; an exception outside their handlers ends the remaining layers of
                // this frame.
                drawBoretrack(Main.getXNA());

                DrawBoreholeSelected(Main.getXNA());

                // The critical zone shows as a transparent cylinder in curved mode and as three
                // limit lines from drawLimitsBurden in strait mode; the two flags select exactly
                // one of them.
                if (boreholeInfo.showCriticalZone && !boreholeInfo.showCriticalStrait)
                {
                    DrawCriticalCylinder(Main.getXNA());
                }

                if (boreholeInfo.showBoreholes)
                {
                    DrawBoreholes(Main.getXNA());
                }

                if (boreholeInfo.showBenchBottom)
                {
                    DrawBenchBottom(Main.getXNA());
                }

                if (boreholeInfo.showRows)
                {
                    DrawRowsBoreholes(Main.getXNA());
                }

                if (boreholeInfo.showWaterColumn)
                {
                    DrawWaterColumn(Main.getXNA());
                }

                if (boreholeInfo.showLayers)
                {
                    DrawLayer(Main.getXNA());
                }

                if (boreholeInfo.showTerrain)
                {
                    DrawTerrain(Main.getXNA());
                }

                if (boreholeInfo.showCrest)
                {
                    DrawCrest(Main.getXNA());
                }

                if (boreholeInfo.showCriticalBurden)
                {
                    DrawCritical();
                }

                if (boreholeInfo.showOffset)
                {
                    DrawOffset();
                }

                // drawBenchLevel has no handler of its own, so its errors are caught here and the
                // later layers still draw.
                if (boreholeInfo.showHoleBottom)
                {
                    try
                    {
                        drawBenchLevel();
                    }
                    catch
                    {

                    }
                }

                if (boreholeInfo.showCriticalZone && boreholeInfo.showCriticalStrait)
                {
                    drawLimitsBurden();
                }

                if (boreholeInfo.showGraph)
                {
                    drawPointsFace();
                }

                // The cursor label comes last so it is on top of everything; it shows only after
                // the background hit test has set drawPosition.
                tryDrawHolePosition();
            }
            catch
            {

            }
        }

        public void drawPointsFace()
        {
            try
            {
                // PointsCandidatesCBurden is read as consecutive pairs, each pair one light pink
                // segment. With an odd count the last index access throws and is caught after all
                // complete pairs are drawn.
                for (int i = 0; i < boreholeSelected.PointsCandidatesCBurden.Count; i += 2)
                {
                    Vector3 p1 = getProjectedPointFromRealToScreen(boreholeSelected.PointsCandidatesCBurden[i]);
                    Vector3 p2 = getProjectedPointFromRealToScreen(boreholeSelected.PointsCandidatesCBurden[i + 1]);
                    // Viewport.Project gives pixel X, Y and a depth Z; a segment is drawn only
                    // when both ends have depth below 1, which drops segments that reach past the
                    // far plane. The other overlays use the same test.
                    if (p1.Z < 1 && p2.Z < 1)
                    {
                        DrawLines(new Vector2(p1.X, p1.Y), new Vector2(p2.X, p2.Y), Color.LightPink, 1);
                    }
                }
            }
            catch
            {

            }
        }

        private void tryDrawHolePosition()
        {
            try
            {
                if (drawPosition)
                {
                    // The label sits 10 pixels right of the cursor and is raised by 0.7 times the
                    // height of the sample text, its height at the 0.7 draw scale. The value goes
                    // through metricAndImperial.toImperial with two decimals, and the unit suffix
                    // follows IsMetric.
                    DrawString(new Vector2(MouseActualPosition.X + 10, MouseActualPosition.Y - Main.getXNA().font.MeasureString("1.1 m").Y * 0.7f), string.Format("{0:0.00}", metricAndImperial.toImperial(actualAltitud, metricImperailMeasurements.units.m2ft, Main)) + (Main.getConfiguration().IsMetric ? " m" : " ft"), Color.Red, Main.getXNA().font, new Vector2(0.7f, 0.7f));
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Draws the measured trajectory of the selected hole: each sphere in BoretrackSpheres
        /// opaque, then the connecting mesh at alpha 0.8. It needs exactly one borehole in
        /// boreholeInfo.boreholes, showBoretrack on and at least one sphere.
        /// </summary>
        public void drawBoretrack(XNAControl xnaControl)
        {
            try
            {
                if (boreholeInfo.boreholes.Count != 1 || !boreholeInfo.showBoretrack)
                {
                    return;
                }

                if (boreholeSelected.BoretrackSpheres.Count == 0)
                {
                    return;
                }

                // Culling is off so triangles show from both sides whatever their winding.
                device.RasterizerState = (new RasterizerState() { CullMode = CullMode.None });

                device.DepthStencilState = DepthStencilState.Default;
                device.BlendState = BlendState.AlphaBlend;

                effect.View = ViewMatrix;
                effect.Projection = ProjectionMatrix;
                effect.World = WorldMatrix;
                effect.Alpha = 1.0f;

                // The effect is shared, so only the properties set here are fixed and others, such
                // as VertexColorEnabled, keep whatever an earlier draw left. Lighting uses grey
                // 0.3 ambient, no specular and one directional light along getSun; the Lerp of
                // white with white is plain white.
                effect.LightingEnabled = true;
                effect.EnableDefaultLighting();
                effect.SpecularColor = Vector3.Zero;
                effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                effect.DirectionalLight0.Enabled = true;
                effect.DirectionalLight0.Direction = xnaControl.getMain().getConfiguration().getSun();
                effect.DirectionalLight0.DiffuseColor = Color.Lerp(Color.White, Color.White, 0.5f).ToVector3();

                for (int i = 0; i < boreholeSelected.BoretrackSpheres.Count; i++)
                {
                    foreach (EffectPass pass in effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();

                        device.Indices = boreholeSelected.BoretrackSpheres[i].IndexBuffer;
                        device.SetVertexBuffer(boreholeSelected.BoretrackSpheres[i].VertexBuffer);

                        // Triangle list: the primitive count is IndexCount / 3 and the vertex
                        // range covers the whole vertex buffer. The other mesh draws follow the
                        // same pattern.
                        device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, boreholeSelected.BoretrackSpheres[i].VertexBuffer.VertexCount, 0, boreholeSelected.BoretrackSpheres[i].IndexBuffer.IndexCount / 3);
                    }
                }

                effect.Alpha = 0.8f;

                foreach (EffectPass pass in effect.CurrentTechnique.Passes)
                {
                    pass.Apply();

                    device.Indices = boreholeSelected.IndexIndexBufferBoretrack;
                    device.SetVertexBuffer(boreholeSelected.VertexBufferBoretrack);

                    device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, boreholeSelected.VertexBufferBoretrack.VertexCount, 0, boreholeSelected.IndexIndexBufferBoretrack.IndexCount / 3);
                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// Draws a 20 segment dark blue ring around the hole axis, WaterColumn units from the toe
        /// toward the collar.
        /// </summary>
        public void DrawWaterColumn(XNAControl xnaControl)
        {
            try
            {
                // Local frame: baseZ runs along the hole from collar toward bench position. baseX
                // is horizontal; when baseZ is vertical (X and Y both under 0.0001) its cross
                // product with UnitZ would be zero and normalize to NaN, so UnitX is used instead.
                // baseY completes the frame.
                Vector3 baseZ = boreholeSelected.getBenchPosition() - boreholeSelected.Position;
                baseZ.Normalize();

                Vector3 baseX = new Vector3();

                if (Math.Abs(baseZ.X) < 0.0001f && Math.Abs(baseZ.Y) < 0.0001f)
                {
                    baseX = Vector3.UnitX;
                }
                else
                {
                    baseX = Vector3.Cross(baseZ, Vector3.UnitZ);
                    baseX.Normalize();
                }

                Vector3 baseY = Vector3.Cross(baseX, baseZ);
                baseY.Normalize();

                List<Vector3> points = new List<Vector3>();
                // i runs 0 to 20, giving 21 points where the last equals the first so the ring
                // closes. The radius Diameter/1.9 times the zoom is slightly wider than the
                // Diameter/2 ring of drawBenchLevel; Diameter 0.2 with zoom 5 gives 0.526 here
                // against 0.5 there.
                for (int i = 0; i <= 20; i++)
                {
                    points.Add(new Vector3((boreholeSelected.Diameter / 1.9f) * Main.getConfiguration().ZoomBoreholeDiameter * (float)Math.Cos(i * Math.PI * 2 / 20), (boreholeSelected.Diameter / 1.9f) * Main.getConfiguration().ZoomBoreholeDiameter * (float)Math.Sin(i * Math.PI * 2 / 20), 0));
                }

                Vector3 director = (boreholeSelected.Position - boreholeSelected.getToePosition());
                director.Normalize();

                // Each circle point is mapped into the local frame by
                // Mathes.getPointInCanonicBase, then moved to the toe plus WaterColumn along
                // director, the unit vector from toe to collar.
                points = points.Select(x => Mathes.getPointInCanonicBase(x, new List<Vector3>() { baseX, baseY, baseZ }) + boreholeSelected.getToePosition() + director * boreholeSelected.WaterColumn).ToList();


                // Consecutive points form the ring's 20 segments, each projected and depth tested
                // before drawing.
                for (int i = 0; i < points.Count - 1; i++)
                {
                    Vector3 p1 = points[i];
                    Vector3 p2 = points[i + 1];

                    p1 = getProjectedPointFromRealToScreen(p1);
                    p2 = getProjectedPointFromRealToScreen(p2);
                    if (p1.Z < 1 && p2.Z < 1)
                    {
                        DrawLines(new Vector2(p1.X, p1.Y), new Vector2(p2.X, p2.Y), Color.DarkBlue, 1);
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Draws three 2 pixel segments from ListPointsStraitLimitsCB: points 0-1 red, 2-3 green
        /// and 4-5 blue. With fewer than six points the first access past the end throws and the
        /// later segments are skipped.
        /// </summary>
        public void drawLimitsBurden()
        {
            try
            {
                Vector3 p1 = getProjectedPointFromRealToScreen(boreholeSelected.ListPointsStraitLimitsCB[0]);
                Vector3 p2 = getProjectedPointFromRealToScreen(boreholeSelected.ListPointsStraitLimitsCB[1]);

                if (p1.Z < 1 && p2.Z < 1)
                {
                    DrawLines(new Vector2(p1.X, p1.Y), new Vector2(p2.X, p2.Y), Color.Red, 2);
                }

                p1 = getProjectedPointFromRealToScreen(boreholeSelected.ListPointsStraitLimitsCB[2]);
                p2 = getProjectedPointFromRealToScreen(boreholeSelected.ListPointsStraitLimitsCB[3]);
                if (p1.Z < 1 && p2.Z < 1)
                {
                    DrawLines(new Vector2(p1.X, p1.Y), new Vector2(p2.X, p2.Y), Color.Green, 2);
                }

                p1 = getProjectedPointFromRealToScreen(boreholeSelected.ListPointsStraitLimitsCB[4]);
                p2 = getProjectedPointFromRealToScreen(boreholeSelected.ListPointsStraitLimitsCB[5]);
                if (p1.Z < 1 && p2.Z < 1)
                {
                    DrawLines(new Vector2(p1.X, p1.Y), new Vector2(p2.X, p2.Y), Color.Blue, 2);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Draws a hot pink ring of the drawn hole radius (Diameter/2 times ZoomBoreholeDiameter)
        /// centred on getBenchPosition, across the hole axis, using the same frame construction as
        /// DrawWaterColumn. It has no handler, so Draw guards the call.
        /// </summary>
        public void drawBenchLevel()
        {
            Vector3 baseZ = boreholeSelected.getBenchPosition() - boreholeSelected.Position;
            baseZ.Normalize();

            Vector3 baseX = new Vector3();

            if (Math.Abs(baseZ.X) < 0.0001f && Math.Abs(baseZ.Y) < 0.0001f)
            {
                baseX = Vector3.UnitX;
            }
            else
            {
                baseX = Vector3.Cross(baseZ, Vector3.UnitZ);
                baseX.Normalize();
            }

            Vector3 baseY = Vector3.Cross(baseX, baseZ);
            baseY.Normalize();

            List<Vector3> points = new List<Vector3>();
            for (int i = 0; i <= 20; i++)
            {
                points.Add(new Vector3((boreholeSelected.Diameter / 2) * Main.getConfiguration().ZoomBoreholeDiameter * (float)Math.Cos(i * Math.PI * 2 / 20), (boreholeSelected.Diameter / 2) * Main.getConfiguration().ZoomBoreholeDiameter * (float)Math.Sin(i * Math.PI * 2 / 20), 0));
            }

            points = points.Select(x => Mathes.getPointInCanonicBase(x, new List<Vector3>() { baseX, baseY, baseZ }) + boreholeSelected.getBenchPosition()).ToList();

            for (int i = 0; i < points.Count - 1; i++)
            {
                Vector3 p1 = points[i];
                Vector3 p2 = points[i + 1];

                p1 = getProjectedPointFromRealToScreen(p1);
                p2 = getProjectedPointFromRealToScreen(p2);
                if (p1.Z < 1 && p2.Z < 1)
                {
                    DrawLines(new Vector2(p1.X, p1.Y), new Vector2(p2.X, p2.Y), Color.HotPink, 1);
                }
            }
        }

        /// <summary>
        /// Draws each buffer in the terrain's ListLineBoreholes as a line list: every two vertices
        /// form one segment and VertexCount/2 lines are drawn, so an odd last vertex is not used.
        /// </summary>
        public void DrawRowsBoreholes(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getTerrain().ListLineBoreholes.Count == 0)
                {
                    return;
                }

                device.RasterizerState = (new RasterizerState() { CullMode = CullMode.None });

                device.DepthStencilState = DepthStencilState.Default;
                device.BlendState = BlendState.AlphaBlend;

                effect.View = ViewMatrix;
                effect.Projection = ProjectionMatrix;
                effect.World = WorldMatrix;
                effect.Alpha = 1.0f;
                // Per-vertex color stays on in the shared effect for later methods that do not
                // reset it.
                effect.VertexColorEnabled = true;

                effect.EnableDefaultLighting();
                effect.SpecularColor = Vector3.Zero;
                effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                effect.DirectionalLight0.Enabled = true;
                effect.DirectionalLight0.Direction = xnaControl.getMain().getConfiguration().getSun();
                effect.DirectionalLight0.DiffuseColor = Color.Lerp(Color.White, Color.White, 0.5f).ToVector3();

                for (int i = 0; i < xnaControl.getMain().getTerrain().ListLineBoreholes.Count; i++)
                {
                    foreach (EffectPass pass in effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();

                        device.SetVertexBuffer(xnaControl.getMain().getTerrain().ListLineBoreholes[i].VertexBuffer);

                        device.DrawPrimitives(PrimitiveType.LineList, 0, xnaControl.getMain().getTerrain().ListLineBoreholes[i].VertexBuffer.VertexCount / 2);
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Draws the bench bottom surface as an unlit wireframe in vertex colors; it returns when
        /// no index buffer has been built.
        /// </summary>
        public void DrawBenchBottom(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getBenchBottom().IndexBuffer == null)
                {
                    return;
                }

                device.RasterizerState = new RasterizerState() { CullMode = CullMode.None, FillMode = FillMode.WireFrame };

                device.DepthStencilState = DepthStencilState.Default;
                device.BlendState = BlendState.AlphaBlend;

                effect.View = ViewMatrix;
                effect.Projection = ProjectionMatrix;
                effect.World = WorldMatrix;
                effect.Alpha = 1.0f;

                effect.VertexColorEnabled = true;
                // Lighting is switched off here; later methods switch it back on through
                // EnableDefaultLighting.
                effect.LightingEnabled = false;

                foreach (EffectPass pass in effect.CurrentTechnique.Passes)
                {
                    pass.Apply();

                    device.Indices = xnaControl.getMain().getBenchBottom().IndexBuffer;
                    device.SetVertexBuffer(xnaControl.getMain().getBenchBottom().VertexBuffer);

                    device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, xnaControl.getMain().getBenchBottom().VertexBuffer.VertexCount, 0, xnaControl.getMain().getBenchBottom().IndexBuffer.IndexCount / 3);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Draws the terrain triangulation at alpha 0.3: one vertex buffer is shared by every index
        /// buffer in the IndexBuffer list, each drawn in turn. A null or empty list skips the
        /// layer.
        /// </summary>
        public void DrawTerrain(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getTriangulation().IndexBuffer == null)
                {
                    return;
                }

                if (xnaControl.getMain().getTriangulation().IndexBuffer.Count == 0)
                {
                    return;
                }

                device.RasterizerState = (new RasterizerState() { CullMode = CullMode.None });

                device.DepthStencilState = DepthStencilState.Default;
                device.BlendState = BlendState.AlphaBlend;

                effect.View = ViewMatrix;
                effect.Projection = ProjectionMatrix;
                effect.World = WorldMatrix;
                effect.Alpha = 0.3f;

                effect.VertexColorEnabled = true;

                effect.EnableDefaultLighting();
                effect.SpecularColor = Vector3.Zero;
                effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                effect.DirectionalLight0.Enabled = true;
                effect.DirectionalLight0.Direction = xnaControl.getMain().getConfiguration().getSun();
                effect.DirectionalLight0.DiffuseColor = Color.Lerp(Color.White, Color.White, 0.5f).ToVector3();

                for (int j = 0; j < xnaControl.getMain().getTriangulation().IndexBuffer.Count; j++)
                {
                    foreach (EffectPass pass in effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();

                        device.Indices = xnaControl.getMain().getTriangulation().IndexBuffer[j];
                        device.SetVertexBuffer(xnaControl.getMain().getTriangulation().VertexBuffer);

                        device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, xnaControl.getMain().getTriangulation().VertexBuffer.VertexCount, 0, xnaControl.getMain().getTriangulation().IndexBuffer[j].IndexCount / 3);
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Draws each configured layer at alpha 0.25, solid or wireframe as its solid flag says,
        /// then, when showWires is set, again as wireframe from VertexBufferLayerTriangles with the
        /// same index buffer. The loop runs over LayerConfiguration, so the three buffer lists need
        /// an entry for each index; a missing one throws and ends the loop.
        /// </summary>
        public void DrawLayer(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getTriangulation().IndexBufferLayer.Count == 0)
                {
                    return;
                }

                device.DepthStencilState = DepthStencilState.Default;
                device.BlendState = BlendState.AlphaBlend;

                effect.View = ViewMatrix;
                effect.Projection = ProjectionMatrix;
                effect.World = WorldMatrix;

                effect.VertexColorEnabled = true;

                effect.EnableDefaultLighting();
                effect.SpecularColor = Vector3.Zero;
                effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                effect.DirectionalLight0.Enabled = true;
                effect.DirectionalLight0.Direction = xnaControl.getMain().getConfiguration().getSun();
                effect.DirectionalLight0.DiffuseColor = Color.Lerp(Color.White, Color.White, 0.5f).ToVector3();

                for (int j = 0; j < xnaControl.getMain().getTriangulation().LayerConfiguration.Count; j++)
                {
                    effect.Alpha = 0.25f;

                    // A fresh rasterizer state per layer lets solid and wireframe layers alternate
                    // within one frame.
                    RasterizerState rasterizerState = new RasterizerState() { CullMode = CullMode.None };

                    if (!xnaControl.getMain().getTriangulation().LayerConfiguration[j].solid)
                    {
                        rasterizerState.FillMode = FillMode.WireFrame;
                    }

                    device.RasterizerState = rasterizerState;

                    foreach (EffectPass pass in effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();

                        device.Indices = xnaControl.getMain().getTriangulation().IndexBufferLayer[j];
                        device.SetVertexBuffer(xnaControl.getMain().getTriangulation().VertexBufferLayer[j]);

                        device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, xnaControl.getMain().getTriangulation().VertexBufferLayer[j].VertexCount, 0, xnaControl.getMain().getTriangulation().IndexBufferLayer[j].IndexCount / 3);
                    }

                    RasterizerState rasterizerState2 = new RasterizerState() { CullMode = CullMode.None, FillMode = FillMode.WireFrame };

                    device.RasterizerState = rasterizerState2;

                    if (xnaControl.getMain().getTriangulation().LayerConfiguration[j].showWires)
                    {
                        foreach (EffectPass pass in effect.CurrentTechnique.Passes)
                        {
                            pass.Apply();

                            device.Indices = xnaControl.getMain().getTriangulation().IndexBufferLayer[j];
                            device.SetVertexBuffer(xnaControl.getMain().getTriangulation().VertexBufferLayerTriangles[j]);

                            device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, xnaControl.getMain().getTriangulation().VertexBufferLayerTriangles[j].VertexCount, 0, xnaControl.getMain().getTriangulation().IndexBufferLayer[j].IndexCount / 3);
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Draws the void and charge cylinders of every borehole in allBoreholes except the
        /// selected one, at alpha 0.05. It needs exactly one entry in boreholeInfo.boreholes and a
        /// non-empty terrain triangulation.
        /// </summary>
        public void DrawBoreholes(XNAControl xnaControl)
        {
            try
            {
                if (boreholeInfo.boreholes.Count != 1)
                {
                    return;
                }

                if (xnaControl.getMain().getTriangulation().IndexBuffer == null)
                {
                    return;
                }

                if (xnaControl.getMain().getTriangulation().IndexBuffer.Count == 0)
                {
                    return;
                }

                device.RasterizerState = (new RasterizerState() { CullMode = CullMode.None });

                device.DepthStencilState = DepthStencilState.Default;
                device.BlendState = BlendState.AlphaBlend;

                effect.View = ViewMatrix;
                effect.Projection = ProjectionMatrix;
                effect.World = WorldMatrix;
                effect.Alpha = 1.0f;

                effect.LightingEnabled = true;
                effect.EnableDefaultLighting();
                effect.SpecularColor = Vector3.Zero;
                effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                effect.DirectionalLight0.Enabled = true;
                effect.DirectionalLight0.Direction = xnaControl.getMain().getConfiguration().getSun();
                effect.DirectionalLight0.DiffuseColor = Color.Lerp(Color.White, Color.White, 0.5f).ToVector3();

                // This alpha replaces the 1.0 set above before any of these draws.
                effect.Alpha = 0.05f;

                for (int k = 0; k < allBoreholes.Count; k++)
                {
                    if (allBoreholes[k] != boreholeSelected)
                    {
                        for (int i = 0; i < allBoreholes[k].CylindricalVoidList.Count; i++)
                        {
                            foreach (EffectPass pass in effect.CurrentTechnique.Passes)
                            {
                                pass.Apply();

                                device.Indices = allBoreholes[k].CylindricalVoidList[i].IndexBuffer;
                                device.SetVertexBuffer(allBoreholes[k].CylindricalVoidList[i].VertexBuffer);

                                device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, allBoreholes[k].CylindricalVoidList[i].VertexBuffer.VertexCount, 0, allBoreholes[k].CylindricalVoidList[i].IndexBuffer.IndexCount / 3);
                            }
                        }

                        for (int i = 0; i < allBoreholes[k].CylindricalChargeList.Count; i++)
                        {
                            foreach (EffectPass pass in effect.CurrentTechnique.Passes)
                            {
                                pass.Apply();

                                device.Indices = allBoreholes[k].CylindricalChargeList[i].IndexBuffer;
                                device.SetVertexBuffer(allBoreholes[k].CylindricalChargeList[i].VertexBuffer);

                                device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, allBoreholes[k].CylindricalChargeList[i].VertexBuffer.VertexCount, 0, allBoreholes[k].CylindricalChargeList[i].IndexBuffer.IndexCount / 3);
                            }
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Draws the selected hole's void cylinders and then its charge cylinders at alpha 0.9,
        /// only when one borehole is listed, showHole is on and the terrain triangulation is
        /// non-empty.
        /// </summary>
        public void DrawBoreholeSelected(XNAControl xnaControl)
        {
            try
            {
                if (boreholeInfo.boreholes.Count != 1 || !boreholeInfo.showHole)
                {
                    return;
                }

                if (xnaControl.getMain().getTriangulation().IndexBuffer == null)
                {
                    return;
                }

                if (xnaControl.getMain().getTriangulation().IndexBuffer.Count == 0)
                {
                    return;
                }

                device.RasterizerState = (new RasterizerState() { CullMode = CullMode.None });

                device.DepthStencilState = DepthStencilState.Default;
                device.BlendState = BlendState.AlphaBlend;

                effect.View = ViewMatrix;
                effect.Projection = ProjectionMatrix;
                effect.World = WorldMatrix;
                effect.Alpha = 0.9f;

                effect.LightingEnabled = true;
                effect.EnableDefaultLighting();
                effect.SpecularColor = Vector3.Zero;
                effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                effect.DirectionalLight0.Enabled = true;
                effect.DirectionalLight0.Direction = xnaControl.getMain().getConfiguration().getSun();
                effect.DirectionalLight0.DiffuseColor = Color.Lerp(Color.White, Color.White, 0.5f).ToVector3();

                for (int i = 0; i < boreholeSelected.CylindricalVoidList.Count; i++)
                {
                    foreach (EffectPass pass in effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();

                        device.Indices = boreholeSelected.CylindricalVoidList[i].IndexBuffer;
                        device.SetVertexBuffer(boreholeSelected.CylindricalVoidList[i].VertexBuffer);

                        device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, boreholeSelected.CylindricalVoidList[i].VertexBuffer.VertexCount, 0, boreholeSelected.CylindricalVoidList[i].IndexBuffer.IndexCount / 3);
                    }
                }

                for (int i = 0; i < boreholeSelected.CylindricalChargeList.Count; i++)
                {
                    foreach (EffectPass pass in effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();

                        device.Indices = boreholeSelected.CylindricalChargeList[i].IndexBuffer;
                        device.SetVertexBuffer(boreholeSelected.CylindricalChargeList[i].VertexBuffer);

                        device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, boreholeSelected.CylindricalChargeList[i].VertexBuffer.VertexCount, 0, boreholeSelected.CylindricalChargeList[i].IndexBuffer.IndexCount / 3);
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Draws the critical burden line as a black 2 pixel polyline, from ListPointsCB in curved
        /// mode or ListPointsStraitCB in strait mode.
        /// </summary>
        public void DrawCritical()
        {
            try
            {
                if (!boreholeInfo.showCriticalStrait)
                {
                    if (boreholeSelected.ListPointsCB.Count == 0 || (boreholeSelected.LineNumber != 1 && boreholeSelected.BoretrackMeasure.Count == 0 && !boreholeSelected.calculateProfile && !boreholeSelected.CalculateBurden))
                        return;

                    for (int i = 0; i < boreholeSelected.ListPointsCB.Count - 1; i++)
                    {
                        Vector3 p1 = boreholeSelected.ListPointsCB[i];
                        Vector3 p2 = boreholeSelected.ListPointsCB[i + 1];

                        p1 = getProjectedPointFromRealToScreen(p1);
                        p2 = getProjectedPointFromRealToScreen(p2);
                        if (p1.Z < 1 && p2.Z < 1)
                        {
                            DrawLines(new Vector2(p1.X, p1.Y), new Vector2(p2.X, p2.Y), Color.Black, 2);
                        }
                    }
                }
                else
                {
                    if (boreholeSelected.ListPointsStraitCB.Count == 0 || (boreholeSelected.LineNumber != 1 && boreholeSelected.BoretrackMeasure.Count == 0 && !boreholeSelected.calculateProfile))
                        return;

                    for (int i = 0; i < boreholeSelected.ListPointsStraitCB.Count - 1; i++)
                    {
                        Vector3 p1 = boreholeSelected.ListPointsStraitCB[i];
                        Vector3 p2 = boreholeSelected.ListPointsStraitCB[i + 1];

                        p1 = getProjectedPointFromRealToScreen(p1);
                        p2 = getProjectedPointFromRealToScreen(p2);
                        if (p1.Z < 1 && p2.Z < 1)
                        {
                            DrawLines(new Vector2(p1.X, p1.Y), new Vector2(p2.X, p2.Y), Color.Black, 2);
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Draws the offset segments stored on the selected hole, each labelled with its length,
        /// from MyOffSetCB and criticalOffSetCB in curved mode or from MyOffSetStreitCB and
        /// criticalOffSetStreitCB in strait mode.
        /// </summary>
        public void DrawOffset()
        {
            try
            {
                // One guard serves both modes and checks only MyOffSetCB, so the strait lists are
                // drawn only while MyOffSetCB is non-empty too.
                if (boreholeSelected.MyOffSetCB.Count == 0 || (boreholeSelected.LineNumber != 1 && boreholeSelected.BoretrackMeasure.Count == 0 && !boreholeSelected.calculateProfile && !boreholeSelected.CalculateBurden))
                    return;

                if (!boreholeInfo.showCriticalStrait)
                {
                    // With HasCriticalCB set, the critical offset is drawn in purple with its
                    // value.
                    if (boreholeSelected.HasCriticalCB)
                    {
                        Vector3 p1 = boreholeSelected.criticalOffSetCB.p1;
                        Vector3 p2 = boreholeSelected.criticalOffSetCB.p2;

                        p1 = getProjectedPointFromRealToScreen(p1);
                        p2 = getProjectedPointFromRealToScreen(p2);
                        if (p1.Z < 1 && p2.Z < 1)
                        {
                            DrawLines(new Vector2(p1.X, p1.Y), new Vector2(p2.X, p2.Y), Color.Purple, 1);
                            // v2 is the text size at scale 0.4 and p the unit screen direction
                            // from p1 to p2; the label starts at p2 pushed one text width further
                            // along the line and is centred vertically on it. If both ends project
                            // to the same pixel, normalizing p gives NaN components.
                            Vector2 v2 = Main.getXNA().font.MeasureString(string.Format("{0:0.00}", metricAndImperial.toImperial(boreholeSelected.criticalOffSetCB.distance, metricImperailMeasurements.units.m2ft, Main))) * 0.4f;
                            Vector2 p = new Vector2(p2.X, p2.Y) - new Vector2(p1.X, p1.Y);
                            p.Normalize();

                            DrawString(new Vector2(p2.X, p2.Y - v2.Y / 2) + p * v2.X, string.Format("{0:0.00}", metricAndImperial.toImperial(boreholeSelected.criticalOffSetCB.distance, metricImperailMeasurements.units.m2ft, Main)), Color.Purple, Main.getXNA().font, new Vector2(0.4f, 0.4f));
                        }
                    }

                    for (int j = 0; j < boreholeSelected.MyOffSetCB.Count; j++)
                    {
                        if (boreholeSelected.MyOffSetCB[j].canDraw)
                        {
                            Vector3 p1 = boreholeSelected.MyOffSetCB[j].p1;
                            Vector3 p2 = boreholeSelected.MyOffSetCB[j].p2;

                            p1 = getProjectedPointFromRealToScreen(p1);
                            p2 = getProjectedPointFromRealToScreen(p2);

                            Color c = new Color();
                            // Color by tolerance band around IdealBurden: below IdealBurden*(1 -
                            // BurdenTolerance/100) red, above IdealBurden*(1 +
                            // BurdenTolerance/100) blue, otherwise green, bounds included.
                            // Example: IdealBurden 4 and tolerance 10 give a green band from 3.6
                            // to 4.4, so 3.5 is red and 4.5 blue. The distance is cast to decimal
                            // for the comparison.
                            if ((decimal)boreholeSelected.MyOffSetCB[j].distance < boreholeSelected.IdealBurden - (boreholeSelected.IdealBurden * boreholeSelected.BurdenTolerance / 100))
                            {
                                c = Color.Red;
                            }
                            else if ((decimal)boreholeSelected.MyOffSetCB[j].distance > boreholeSelected.IdealBurden + (boreholeSelected.IdealBurden * boreholeSelected.BurdenTolerance / 100))
                            {
                                c = Color.Blue;
                            }
                            else
                            {
                                c = Color.Green;
                            }

                            if (p1.Z < 1 && p2.Z < 1)
                            {
                                DrawLines(new Vector2(p1.X, p1.Y), new Vector2(p2.X, p2.Y), c, 1);

                                Vector2 v2 = Main.getXNA().font.MeasureString(string.Format("{0:0.00}", metricAndImperial.toImperial(boreholeSelected.MyOffSetCB[j].distance, metricImperailMeasurements.units.m2ft, Main))) * 0.4f;
                                Vector2 p = new Vector2(p2.X, p2.Y) - new Vector2(p1.X, p1.Y);
                                p.Normalize();

                                DrawString(new Vector2(p2.X, p2.Y - v2.Y / 2) + p * v2.X, string.Format("{0:0.00}", metricAndImperial.toImperial(boreholeSelected.MyOffSetCB[j].distance, metricImperailMeasurements.units.m2ft, Main)), c, Main.getXNA().font, new Vector2(0.4f, 0.4f));
                            }
                        }
                    }
                }
                else
                {
                    // In strait mode the critical offset is drawn in pink.
                    if (boreholeSelected.HasCriticalCB)
                    {
                        Vector3 p1 = boreholeSelected.criticalOffSetStreitCB.p1;
                        Vector3 p2 = boreholeSelected.criticalOffSetStreitCB.p2;

                        p1 = getProjectedPointFromRealToScreen(p1);
                        p2 = getProjectedPointFromRealToScreen(p2);
                        if (p1.Z < 1 && p2.Z < 1)
                        {
                            DrawLines(new Vector2(p1.X, p1.Y), new Vector2(p2.X, p2.Y), Color.Pink, 1);

                            Vector2 v2 = Main.getXNA().font.MeasureString(string.Format("{0:0.00}", metricAndImperial.toImperial(boreholeSelected.criticalOffSetStreitCB.distance, metricImperailMeasurements.units.m2ft, Main))) * 0.4f;
                            Vector2 p = new Vector2(p2.X, p2.Y) - new Vector2(p1.X, p1.Y);
                            p.Normalize();

                            DrawString(new Vector2(p2.X, p2.Y - v2.Y / 2) + p * v2.X, string.Format("{0:0.00}", metricAndImperial.toImperial(boreholeSelected.criticalOffSetStreitCB.distance, metricImperailMeasurements.units.m2ft, Main)), Color.Pink, Main.getXNA().font, new Vector2(0.4f, 0.4f));
                        }
                    }

                    for (int j = 0; j < boreholeSelected.MyOffSetStreitCB.Count; j++)
                    {
                        if (boreholeSelected.MyOffSetStreitCB[j].canDraw)
                        {
                            Vector3 p1 = boreholeSelected.MyOffSetStreitCB[j].p1;
                            Vector3 p2 = boreholeSelected.MyOffSetStreitCB[j].p2;

                            p1 = getProjectedPointFromRealToScreen(p1);
                            p2 = getProjectedPointFromRealToScreen(p2);

                            Color c = new Color();
                            if ((decimal)boreholeSelected.MyOffSetStreitCB[j].distance < boreholeSelected.IdealBurden - (boreholeSelected.IdealBurden * boreholeSelected.BurdenTolerance / 100))
                            {
                                c = Color.Red;
                            }
                            else if ((decimal)boreholeSelected.MyOffSetStreitCB[j].distance > boreholeSelected.IdealBurden + (boreholeSelected.IdealBurden * boreholeSelected.BurdenTolerance / 100))
                            {
                                c = Color.Blue;
                            }
                            else
                            {
                                c = Color.Green;
                            }

                            if (p1.Z < 1 && p2.Z < 1)
                            {
                                DrawLines(new Vector2(p1.X, p1.Y), new Vector2(p2.X, p2.Y), c, 1);
                            }

                            // Here the label is drawn even when the depth test fails, and at p2
                            // without the shift along the line.
                            Vector2 v2 = Main.getXNA().font.MeasureString(string.Format("{0:0.00}", metricAndImperial.toImperial(boreholeSelected.MyOffSetStreitCB[j].distance, metricImperailMeasurements.units.m2ft, Main))) * 0.4f;

                            DrawString(new Vector2(p2.X, p2.Y - v2.Y / 2), string.Format("{0:0.00}", metricAndImperial.toImperial(boreholeSelected.MyOffSetStreitCB[j].distance, metricImperailMeasurements.units.m2ft, Main)), c, Main.getXNA().font, new Vector2(0.4f, 0.4f));
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Draws the terrain's crest and toe polylines, one pixel wide, in the colors stored on
        /// CrestAndToe; a list with fewer than two points draws nothing.
        /// </summary>
        public void DrawCrest(XNAControl xnaControl)
        {
            try
            {
                for (int i = 0; i < xnaControl.getMain().getTerrain().CrestAndToe.Crest.Count - 1; i++)
                {
                    Vector3 p1 = xnaControl.getMain().getTerrain().CrestAndToe.Crest[i];
                    Vector3 p2 = xnaControl.getMain().getTerrain().CrestAndToe.Crest[i + 1];

                    p1 = getProjectedPointFromRealToScreen(p1);
                    p2 = getProjectedPointFromRealToScreen(p2);
                    if (p1.Z < 1 && p2.Z < 1)
                    {
                        DrawLines(new Vector2(p1.X, p1.Y), new Vector2(p2.X, p2.Y), xnaControl.getMain().getTerrain().CrestAndToe.CrestColor, 1);
                    }
                }

                for (int i = 0; i < xnaControl.getMain().getTerrain().CrestAndToe.Toe.Count - 1; i++)
                {
                    Vector3 p1 = xnaControl.getMain().getTerrain().CrestAndToe.Toe[i];
                    Vector3 p2 = xnaControl.getMain().getTerrain().CrestAndToe.Toe[i + 1];

                    p1 = getProjectedPointFromRealToScreen(p1);
                    p2 = getProjectedPointFromRealToScreen(p2);
                    if (p1.Z < 1 && p2.Z < 1)
                    {
                        DrawLines(new Vector2(p1.X, p1.Y), new Vector2(p2.X, p2.Y), xnaControl.getMain().getTerrain().CrestAndToe.ToeColor, 1);
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Draws the selected hole's critical zone mesh (IndexBufferCB and VertexBufferCB) at alpha
        /// 0.25 with lighting; it returns unless exactly one borehole is listed.
        /// </summary>
        public void DrawCriticalCylinder(XNAControl xnaControl)
        {
            try
            {
                if (boreholeInfo.boreholes.Count != 1)
                {
                    return;
                }

                device.RasterizerState = (new RasterizerState() { CullMode = CullMode.None });

                device.DepthStencilState = DepthStencilState.Default;
                device.BlendState = BlendState.AlphaBlend;

                effect.View = ViewMatrix;
                effect.Projection = ProjectionMatrix;
                effect.World = WorldMatrix;
                effect.Alpha = 0.25f;
                effect.LightingEnabled = true;

                effect.EnableDefaultLighting();
                effect.SpecularColor = Vector3.Zero;
                effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                effect.DirectionalLight0.Enabled = true;
                effect.DirectionalLight0.Direction = xnaControl.getMain().getConfiguration().getSun();
                effect.DirectionalLight0.DiffuseColor = Color.Lerp(Color.White, Color.White, 0.5f).ToVector3();

                foreach (EffectPass pass in effect.CurrentTechnique.Passes)
                {
                    pass.Apply();

                    device.Indices = boreholeSelected.IndexBufferCB;
                    device.SetVertexBuffer(boreholeSelected.VertexBufferCB);

                    device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, boreholeSelected.VertexBufferCB.VertexCount, 0, boreholeSelected.IndexBufferCB.IndexCount / 3);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Each call is its own SpriteBatch Begin and End, so every label is submitted at once and
        /// changes the device states that later 3D draws set again.
        /// </summary>
        public void DrawString(Vector2 position, string texto, Color myColor, SpriteFont font, Vector2 scale)
        {
            spriteBatch.Begin();
            spriteBatch.DrawString(font, texto, position, myColor, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
            spriteBatch.End();
        }

        #region to3DModel

        /// <summary>
        /// Gives the three vertices of each triangle its face normal, cross(a - c, a - b)
        /// normalized, then flips every normal when few faces point down. A vertex shared by
        /// several triangles keeps the normal of the last triangle that lists it, and the list
        /// passed in is changed in place.
        /// </summary>
        private static List<XNAControl.VertexPositionColorNormal> CalculateNormals(List<XNAControl.VertexPositionColorNormal> vertices, List<int> index)
        {
            int posCount = 0;

            // index is read in triples; a count that is not a multiple of 3 makes the last access
            // throw.
            for (int i = 0; i < index.Count; i += 3)
            {
                int ia = index[i];
                int ib = index[i + 1];
                int ic = index[i + 2];

                Vector3 side1 = vertices[ia].Position - vertices[ic].Position;
                Vector3 side2 = vertices[ia].Position - vertices[ib].Position;
                Vector3 normal = Vector3.Cross(side1, side2);
                normal.Normalize();

                // posCount counts triangles whose normal points toward negative Z.
                if (normal.Z < 0)
                    posCount++;

                vertices[ia] = new XNAControl.VertexPositionColorNormal
                {
                    Color = vertices[ia].Color,
                    Position = vertices[ia].Position,
                    Normal = normal
                };

                vertices[ib] = new XNAControl.VertexPositionColorNormal
                {
                    Color = vertices[ib].Color,
                    Position = vertices[ib].Position,
                    Normal = normal
                };

                vertices[ic] = new XNAControl.VertexPositionColorNormal
                {
                    Color = vertices[ic].Color,
                    Position = vertices[ic].Position,
                    Normal = normal
                };
            }

            // The downward count is compared with half the vertex count, not the triangle count.
            // Example: 4 vertices in 2 triangles with one face down gives 1 < 2, so every normal
            // is flipped; with both down, 2 < 2 fails and nothing changes.
            if (posCount < vertices.Count / 2)
            {
                vertices = vertices.Select(x => new XNAControl.VertexPositionColorNormal { Color = x.Color, Position = x.Position, Normal = -x.Normal }).ToList();
            }

            return vertices;
        }

        #endregion

        /// <summary>
        /// Atualiza camara com a visão inicial
        /// </summary>
        public void UpdateCamara()
        {
            // Does nothing until start has supplied Main.
            if (Main == null)
            {
                return;
            }

            float multiPlicador = (float)((double)Width / Height);
            try
            {
                // Looks from the orbit position toward target with +Z up. Orthographic mode shows
                // Radio units across and Radio/aspect vertically, so zooming changes scale (Radio
                // 10 on 800x400 shows 10 by 5); perspective uses a 45 degree field of view over
                // depths 0.001 to 50000, so zooming only moves the camera.
                ViewMatrix = Matrix.CreateLookAt(getCameraPosition(), target, Vector3.UnitZ);
                if (PespectiveOrOrthographic1 == Configuration.VisionPespectiveOrthographic.Orthographic)
                {
                    ProjectionMatrix = Matrix.CreateOrthographic((float)Radio, (float)Radio / multiPlicador, -50000, 50000);
                }
                else
                {
                    ProjectionMatrix = Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver4, multiPlicador, 0.001f, 50000);
                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// Atualiza camara com a visão inicial
        /// </summary>
        public void UpdateCamara(Vector3 camPosition)
        {
            if (Main == null)
            {
                return;
            }

            float multiPlicador = (float)((double)Width / Height);
            try
            {
                // Looks from the given position instead of the orbit position; Radio and the
                // angles are not changed, so the next plain UpdateCamara returns to the orbit
                // position.
                ViewMatrix = Matrix.CreateLookAt(camPosition, target, Vector3.UnitZ);
                if (PespectiveOrOrthographic1 == Configuration.VisionPespectiveOrthographic.Orthographic)
                {
                    ProjectionMatrix = Matrix.CreateOrthographic((float)Radio, (float)Radio / multiPlicador, -50000, 50000);
                }
                else
                {
                    ProjectionMatrix = Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver4, multiPlicador, 0.001f, 50000);
                }

            }
            catch
            {

            }
        }

        public void UpdateCamara(Vector3 myCamPosition, Vector3 myTarget)
        {
            if (Main == null)
            {
                return;
            }

            try
            {
                // Places the camera at an explicit position and target and back-computes the orbit
                // state. Radio becomes their distance, hAngle the acos of the X offset over Radio
                // rounded to 5 decimals, which keeps float error inside the acos domain and gives
                // 0 to 180 degrees, and vAngle is set to 90. Offset (0, 10, 0) gives Radio 10 and
                // hAngle 90, the same position in getCameraPosition; offsets with negative Y or
                // nonzero Z are not reproduced. The projection here is always orthographic.
                float multiPlicador = (float)((double)Width / Height);

                target = myTarget;
                Radio = Vector3.Distance(myCamPosition, myTarget);

                Vector3 vectorTemp = (myCamPosition - myTarget);

                hAngle = (float)(Math.Acos(Math.Round(vectorTemp.X / (Radio * Math.Sin(Math.PI / 2)), 5)) / Math.PI * 180);
                vAngle = 90;

                ViewMatrix = Matrix.CreateLookAt(myCamPosition, myTarget, Vector3.UnitZ);
                ProjectionMatrix = Matrix.CreateOrthographic((float)Radio, (float)Radio / multiPlicador, -50000, 50000);
            }
            catch
            {

            }
        }

        public void wheel(int delta)
        {
            // A negative delta zooms out by 0.5; any other delta, including 0, zooms in by 0.5
            // while Radio stays above 1. Example: 1.6 becomes 1.1, and 1.1 stays because 0.6 is
            // not above 1.
            if (delta < 0)
                Radio += 0.5;
            else if (Radio - 0.5 > 1)
                Radio -= 0.5;

            UpdateCamara();
        }

        /// <summary>
        /// retorna a posicao da camara
        /// </summary>
        public Vector3 getCameraPosition()
        {
            Vector3 position;
            try
            {
                position = new Vector3();
                // Spherical to Cartesian with vAngle from +Z and HAngle from +X, both in degrees,
                // offset by target. Example: Radio 10, vAngle 90 and HAngle 0 give target + (10,
                // 0, 0); vAngle 0 would give target + (0, 0, 10).
                position.Z = (float)(Radio * Math.Cos((vAngle * Math.PI) / 180));
                position.X = (float)(Radio * Math.Sin((vAngle * Math.PI) / 180) * Math.Cos((HAngle * Math.PI) / 180));
                position.Y = (float)(Radio * Math.Sin((vAngle * Math.PI) / 180) * Math.Sin((HAngle * Math.PI) / 180));
                position = position + target;
            }
            catch
            {
                // Falls back to the origin if computing the position throws.
                position = new Vector3();
            }
            return position;
        }

        /// <summary>
        /// Draws a screen segment by stretching the 1x1 white texture into a rectangle length
        /// pixels long and width pixels thick, anchored at p2 and rotated by the angle from p2
        /// toward p1. Position and length are truncated to whole pixels.
        /// </summary>
        public void DrawLines(Vector2 p1, Vector2 p2, Color cor, int width)
        {
            try
            {
                float angle = (float)Math.Atan2(Convert.ToDouble(p1.Y) - Convert.ToDouble(p2.Y), Convert.ToDouble(p1.X) - Convert.ToDouble(p2.X));
                float length = Vector2.Distance(p1, p2);

                // A near-zero length is raised to 1 so coincident end points still draw a one
                // pixel dot.
                if (Math.Abs(length - 0) < 0.001f)
                {
                    length = 1;
                }

                spriteBatch.Begin();
                spriteBatch.Draw(tex,
                   new Rectangle((int)p2.X,
                       (int)p2.Y,
                       (int)length,
                       width),
                       null,
                       cor,
                       angle,
                       Vector2.Zero,
                       SpriteEffects.None,
                       0);
                spriteBatch.End();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Maps a world point to the control: X and Y in pixels, Z the depth the overlays test
        /// against 1. It uses the current matrices, so it reflects the last UpdateCamara.
        /// </summary>
        public Vector3 getProjectedPointFromRealToScreen(Vector3 real)
        {
            return device.Viewport.Project(real, ProjectionMatrix, ViewMatrix, WorldMatrix);
        }

        /// <summary>
        /// Returns how many screen pixels one world unit spans at v3 when laid sideways across the
        /// view, by projecting v3 and v3 plus the horizontal unit vector perpendicular to the view
        /// direction. Example: a result of 40 means one unit there covers 40 pixels.
        /// </summary>
        public float getFactorBasedOnCam(Vector3 v3)
        {
            Vector3 v31 = v3;
            Vector3 v32 = Vector3.Cross(target - getCameraPosition(), Vector3.UnitZ);
            v32.Normalize();
            v32 = v31 + v32;

            v31 = getProjectedPointFromRealToScreen(v31);
            v32 = getProjectedPointFromRealToScreen(v32);

            return Vector2.Distance(new Vector2(v31.X,v31.Y), new Vector2(v32.X, v32.Y));
        }
    }
}
