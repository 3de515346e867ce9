/*
 * Hosts an XNA terrain view inside a WinForms control: a 3D point cloud is triangulated on a
 * background worker, colored by height and drawn as a lit triangle mesh around an orbiting camera.
 * StartTriangulation stores the point list and either starts the worker or queues one more run.
 * The worker fits a plane, triangulates in that plane's coordinates, then hands buffer creation to
 * the UI thread through Invoke. Draw runs from an Application.Idle repaint loop and renders
 * whatever buffers are current. The camera is two angles and a distance about target; mouse drag
 * and wheel change them, and UpdateCamara rebuilds the view and projection matrices, which needs
 * Main to have been set by StartVariableConditions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Triangulation;
using WinFormsGraphicsDevice.Class.Error_Class;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Controles;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Color = Microsoft.Xna.Framework.Color;
using Point = System.Drawing.Point;

namespace WinFormsGraphicsDevice
{
    /// <summary>
    /// Camera state, GPU buffers and the triangulation worker all live on this one control. The
    /// worker's Invoke replaces the buffer fields, and drawTerrain reads them.
    /// </summary>
    public class XNADefaultTerrain : GraphicsDeviceControl
    {
        /// <summary>
        /// Point the camera orbits and looks at. getCameraPosition adds the spherical offset to it,
        /// and centralizeView moves it to the points' center.
        /// </summary>
        public Vector3 target;
        

        /// <summary>
        /// Orbit angles in degrees as read by getCameraPosition: HAngle is the azimuth in the XY
        /// plane and VAngle the angle down from +Z. Radio is the camera's distance from target and
        /// also sets the orthographic view size.
        /// </summary>
        float HAngle;
        float VAngle;
        float Radio;

        Matrix WorldMatrix = Matrix.Identity;

        /// <summary>
        /// Field order must match the offsets in VertexDeclaration: Position takes 12 bytes at 0
        /// and Color 4 packed bytes at 12, so Normal starts at 16.
        /// </summary>
        public struct VertexPositionColorNormal
        {
            public Vector3 Position;
            public Color Color;
            public Vector3 Normal;

            // Create our vertex declaration, which identifies to XNA what this structure is made of.
            public readonly static VertexDeclaration VertexDeclaration = new VertexDeclaration
            (
                new VertexElement(0, VertexElementFormat.Vector3, VertexElementUsage.Position, 0),
                new VertexElement(sizeof(float) * 3, VertexElementFormat.Color, VertexElementUsage.Color, 0),
                new VertexElement(sizeof(float) * 4, VertexElementFormat.Vector3, VertexElementUsage.Normal, 0)
            );
        }

        public BasicEffect effect;
        private ContentManager content;
        private SpriteBatch spriteBatch;
        private GraphicsDevice device;
        public SpriteFont font;
        private Matrix ViewMatrix;
        private Matrix ProjectionMatrix;
        private Main Main;
        private KeyboardState KeyboardStatus;

        public Texture2D tex;

        /// <summary>
        /// Replaced as a set by the worker through Invoke; drawTerrain draws nothing while
        /// IndexBuffer is null or empty.
        /// </summary>
        private VertexBuffer VertexBuffer;
        private VertexBuffer VertexBufferTriangles;
        private IndexBuffer IndexBuffer;

        private BackgroundWorker BackgroundWorkerStartTriangulation;
        /// <summary>
        /// Set when a triangulation is requested while one is running. The completion handler
        /// consumes it to run exactly once more, so any number of requests made during a run
        /// collapse into one rerun.
        /// </summary>
        private bool TriangulationPending;
        /// <summary>
        /// The point cloud to triangulate. It holds the caller's list by reference, so the worker's
        /// point removals change the list passed to StartTriangulation.
        /// </summary>
        public List<Vector3> ListOfPointsV3 = new List<Vector3>();

        private DefaultTerrainOptions DefaultTerrainOptions;

        public SpriteBatch getSpriteBatch()
        {
            return this.spriteBatch;
        }

        public KeyboardState getKeyboardState()
        {
            return this.KeyboardStatus;
        }

        public void setKeyboardState(KeyboardState KeyboardStatus)
        {
            this.KeyboardStatus = KeyboardStatus;
        }
        public Matrix getWorldMatrix()
        {
            return this.WorldMatrix;
        }

        public void setWorldMatrix(Matrix WorldMatrix)
        {
            this.WorldMatrix = WorldMatrix;
        }
        public Matrix getViewMatrix()
        {
            return this.ViewMatrix;
        }

        public void setViewMatrix(Matrix ViewMatrix)
        {
            this.ViewMatrix = ViewMatrix;
        }
        public Matrix getProjectionMatrix()
        {
            return this.ProjectionMatrix;
        }

        public void setProjectionMatrix(Matrix ProjectionMatrix)
        {
            this.ProjectionMatrix = ProjectionMatrix;
        }
        public GraphicsDevice getDevice()
        {
            return this.device;
        }

        public void setDevice(GraphicsDevice device)
        {
            this.device = device;
        }

        public Main getMain()
        {
            return this.Main;
        }

        public void setMain(Main Main)
        {
            this.Main = Main;
        }
        protected override void Initialize()
        {
            
            try
            {
                // Starting camera: VAngle 135, HAngle 90 and Radio 50 put the camera at about (0,
                // 35.36, -35.36) from target, below it.
                target = new Vector3(50f, 50f, 50f);

                HAngle = 90f;
                VAngle = 135f;
                Radio = 50;
                

                // One worker is reused for every triangulation; IsBusy and TriangulationPending
                // decide whether a request starts it or waits.
                BackgroundWorkerStartTriangulation = new BackgroundWorker();
                BackgroundWorkerStartTriangulation.DoWork += BackgroundWorkerStartTriangulation_DoWork;
                BackgroundWorkerStartTriangulation.RunWorkerCompleted += BackgroundWorkerStartTriangulation_RunWorkerCompleted;

                this.device = GraphicsDevice;
                this.content = new ContentManager(Services, "Content");
                this.spriteBatch = new SpriteBatch(GraphicsDevice);
                this.font = this.content.Load<SpriteFont>(@"Content\Fonts\hudFont");
                this.effect = new BasicEffect(GraphicsDevice);

                this.KeyboardStatus = Keyboard.GetState();

                this.MouseMove += XNAControl_MouseMove;
                this.MouseWheel += XNAControl_MouseWheel;

                this.tex = new Texture2D(device, 1, 1);
                this.tex.SetData(new Color[] { Color.White });

                // Invalidating on every idle pass keeps the control repainting continuously, so
                // Draw picks up new buffers and camera changes without other triggers.
                System.Windows.Forms.Application.Idle += delegate { Invalidate(); };
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Runs after each worker pass. The flag is cleared before restarting, so a request that
        /// arrives during the new run sets it again and is not lost.
        /// </summary>
        private void BackgroundWorkerStartTriangulation_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (TriangulationPending)
            {
                TriangulationPending = false;
                BackgroundWorkerStartTriangulation.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Builds the mesh from ListOfPointsV3: a regression plane, a projection onto it, a basis
        /// for that plane, then a 2D Delaunay triangulation in basis coordinates, height colors and
        /// normals. If anything throws, the previous buffers are put back so the last good mesh
        /// keeps drawing.
        /// </summary>
        private void BackgroundWorkerStartTriangulation_DoWork(object sender, DoWorkEventArgs e)
        {
            // Saved so the outer catch can restore them, including when Invoke has already set the
            // fields to null.
            IndexBuffer bkpIndexBuffer = this.IndexBuffer;
            VertexBuffer bkpVertexBuffer = this.VertexBuffer;

            try
            {
                Vector3 planeRegresion = new Vector3();

                // The plane and basis are computed once from the full list; retries below only
                // re-express the remaining points in this same basis.
                planeRegresion = Mathes.RegresionMMQ3D(ListOfPointsV3);

                List<Vector3> listOfPointsV3Planoproyectado = ListOfPointsV3.Select(x => Mathes.projectionPointInPlane(x, planeRegresion)).ToList();

                List<Vector3> ListBase = Mathes.getBaseForPlanePoints(listOfPointsV3Planoproyectado);

                List<int> index = new List<int>();

                bool BanderaPuntos = true;

                List<XNAControl.VertexPositionColorNormal> pointList;
                float Max, Min;
                while (BanderaPuntos)
                {
                    try
                    {
                        // Only X and Y in the plane basis are triangulated, so triangle indices
                        // refer to positions in ListOfPointsV3 and stay valid for building
                        // vertices from that same list.
                        List<Vector3> listOfPointsV3PlanoTransformado = ListOfPointsV3.Select(x => Mathes.getPointInNewBase(x, ListBase)).ToList();

                        index.Clear();

                        // This is cleared before triangulating, so a successful pass ends the
                        // loop. The catch sets it again while points remain, so the loop
                        // retries with fewer points.
                        BanderaPuntos = false;

                        List<DelaunayVector2> curPoints = new List<DelaunayVector2>();

                        curPoints.AddRange(listOfPointsV3PlanoTransformado.Select(x => new DelaunayVector2(x.X, x.Y)).ToList());

                        IntegerTriangle[] triangles = null;
                        index = new List<int>();

                        triangles = Delaunay2D.Triangulate(curPoints, 1e-09f, null);

                        // A null result leaves index empty and still counts as success, ending the
                        // loop.
                        if (triangles != null)
                        {
                            foreach (var t in triangles)
                            {
                                index.Add(t.A);
                                index.Add(t.B);
                                index.Add(t.C);
                            }
                        }
                    }
                    catch
                    {
                        // A failed triangulation drops about 1% of the points at random and
                        // retries while more than one point is left. Example: 250 points gives
                        // newtri 247 (247.5 truncated), so three are removed. Below 100 points the
                        // truncation removes one per pass, for example 50 to 49.
                        BanderaPuntos = ListOfPointsV3.Count > 1;

                        int newtri = (int)(ListOfPointsV3.Count * 0.99);

                        Random r = new Random();

                        while (ListOfPointsV3.Count > newtri)
                        {
                            ListOfPointsV3.RemoveAt(r.Next(0, ListOfPointsV3.Count - 1));
                        }

                    }
                }

                pointList = new List<XNAControl.VertexPositionColorNormal>();

                // Heights span the remaining points' Z values. If retries emptied the list, Max
                // throws and the outer catch restores the old buffers.
                Max = ListOfPointsV3.Select(x => x).Max(x => x.Z);
                Min = ListOfPointsV3.Select(x => x).Min(x => x.Z);

                for (int i = 0; i < ListOfPointsV3.Count; i++)
                {
                    // r maps Z linearly onto 0..1 for the color blend. With Min 10 and Max 30, Z
                    // 25 gives 0.75, three quarters of the way from the down color to the up
                    // color.
                    float r = (ListOfPointsV3[i].Z - Min) / (Max - Min);
                    pointList.Add(new XNAControl.VertexPositionColorNormal()
                    {
                        Position = ListOfPointsV3[i],
                        Color = Color.Lerp(Main.getConfiguration().getDownColor(), Main.getConfiguration().getUpColor(), r),
                        Normal = Vector3.UnitZ
                    }); ;
                }

                // Normals must be computed after the final index list exists, since each comes
                // from a triangle face.
                pointList = CalculateNormals(pointList, index);

                // Buffers are created on the control's thread. Invoke blocks the worker until this
                // finishes and rethrows any exception into the outer catch.
                this.Invoke((MethodInvoker)delegate
                {
                this.VertexBuffer = null;
                this.IndexBuffer = null;

                VertexBuffer = new VertexBuffer(this.Main.getXNA().getDevice(),
                                                XNAControl.VertexPositionColorNormal.VertexDeclaration,
                                                pointList.Count,
                                                BufferUsage.WriteOnly);
                VertexBuffer.SetData(pointList.Select(x => new XNAControl.VertexPositionColorNormal()
                {
                    Color = x.Color,
                    Normal = x.Normal,
                    Position = x.Position
                }).ToArray());

                // Same positions and normals with every color black, in the same vertex order, so
                // the same index buffer fits both buffers.
                VertexBufferTriangles = new VertexBuffer(this.Main.getXNA().getDevice(),
                                              XNAControl.VertexPositionColorNormal.VertexDeclaration,
                                              pointList.Count,
                                              BufferUsage.WriteOnly);
                VertexBufferTriangles.SetData(pointList.Select(x => new XNAControl.VertexPositionColorNormal()
                {
                    Color = Color.Black,
                    Normal = x.Normal,
                    Position = x.Position
                }).ToArray());

                // typeof(int) gives 32-bit indices, so meshes with more than 65535 vertices still
                // index correctly.
                IndexBuffer = new IndexBuffer(this.Main.getXNA().getDevice(),
                                              typeof(int),
                                              index.Count,
                                              BufferUsage.WriteOnly);
                IndexBuffer.SetData(index.Select(x => x).ToList().ToArray());
                });
            }
            catch
            {
                this.IndexBuffer = bkpIndexBuffer;
                this.VertexBuffer = bkpVertexBuffer;
            }
        }

        /// <summary>
        /// Forward wheel (Delta &gt;= 0, zero included) moves the camera 1 unit closer unless that
        /// would leave Radio at or below 0.1. Backward moves it 1 unit away with no upper limit.
        /// Example: Radio 1.05 stays, since 0.05 is not above 0.1.
        /// </summary>
        private void XNAControl_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            float minZoo = 0.1f;
            float calibradorZoom = 1f;

            KeyboardState ks = Keyboard.GetState();

            if (e.Delta >= 0)
            {
                if (Radio - 1f * calibradorZoom > minZoo)
                {
                    Radio = Radio - 1f * calibradorZoom;
                }
            }
            else
            {
                Radio = Radio + 1f * calibradorZoom;
            }

            UpdateCamara();
        }

        private void XNAControl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // MouseActualPosition is updated only after Rotate, so Rotate measures the drag from
            // the previous mouse event's position.
            this.KeyboardStatus = Keyboard.GetState();

            if (Mouse.GetState().LeftButton.ToString() == "Pressed")
            {
                Rotate(new Point(e.X, e.Y));
            }

            MouseActualPosition = new Point(e.X, e.Y);
        }

        public Point MouseActualPosition;

        /// <summary>
        /// Turns a pixel drag into orbit angle changes. N is the horizontal direction across the
        /// view and UpS the screen-up direction. Projecting N and 2N shows how many pixels one
        /// world unit along N spans. The camera is nudged by dx and dy converted to world units
        /// along N and UpS. The angle between the old and nudged view directions, signed by the
        /// drag direction, is then subtracted from HAngle and VAngle.
        /// </summary>
        public void Rotate(Point e)
        {
            float anchoRelativo = Width / (float)Height;

            float dx = (e.X - MouseActualPosition.X);
            float dy = (e.Y - MouseActualPosition.Y);

            Vector3 cameraPosition = this.getCameraPosition();

            /* COORDENADAS DE LA CAMARA */

            Vector3 N = Vector3.Cross(cameraPosition - target, Vector3.UnitZ);
            N.Normalize();

            Vector3 UpS = Vector3.Cross(N, cameraPosition - target);
            UpS.Normalize();

            /* CORDENADAS DE LA PANTALLA */

            Viewport view = this.device.Viewport;

            // Width is 2 * Radio because Math.Tan(Math.PI / 4) is 1. With Radio 50 and a 2:1
            // control, this is a 100 by 50 view volume, matching UpdateCamara's orthographic
            // sizing.
            Vector3 mousePosition1 = view.Project(N, Matrix.CreateOrthographic((float)(Math.Tan(Math.PI / 4) * Radio * 2), (float)(Math.Tan(Math.PI / 4) * Radio * 2) / anchoRelativo, -50000, 50000), this.ViewMatrix, WorldMatrix);
            Vector3 mousePosition2 = view.Project(2 * N, Matrix.CreateOrthographic((float)(Math.Tan(Math.PI / 4) * Radio * 2), (float)(Math.Tan(Math.PI / 4) * Radio * 2) / anchoRelativo, -50000, 50000), this.ViewMatrix, WorldMatrix);

            float pixelDistanceNormalized = Vector3.Distance(mousePosition1, mousePosition2);

            Vector3 target1 = cameraPosition - target;
            target1.Normalize();

            Vector3 target2 = cameraPosition + N * dx / pixelDistanceNormalized - target;  //Rotación en el horizontal
            target2.Normalize();

            Vector3 target3 = cameraPosition + UpS * dy / pixelDistanceNormalized - target;  //Rotación en el vertical
            target3.Normalize();


            float newAngleHorizontal = Mathes.angleBetweenVectors(target1, target2);
            float newAngleVertical = Mathes.angleBetweenVectors(target1, target3);

            if (!Single.IsNaN(newAngleHorizontal) && !Single.IsInfinity(newAngleHorizontal))
                HAngle = HAngle - newAngleHorizontal * Math.Sign(dx);

            // Vertical orbit applies only in 3D vision mode; in 2D only the horizontal angle
            // changes.
            if (!Single.IsNaN(newAngleVertical) && !Single.IsInfinity(newAngleVertical) && (Main.getConfiguration().getVisiond2D3D() == WinFormsGraphicsDevice.Class.General_Class.Configuration.Vision2D3D.Vision3D))
                VAngle = VAngle - newAngleVertical * Math.Sign(dy);

            // VAngle is kept strictly inside 0..180 so the camera never sits on the Z axis through
            // target. There, the cross product with +Z above would be zero and the look-at up
            // vector would be parallel to the view direction.
            if (VAngle <= 0)
            {
                VAngle = .1f;
            }

            if (VAngle >= 180)
            {
                VAngle = 179.99f;
            }

            UpdateCamara();
        }

        /// <summary>
        /// Must run before camera updates and triangulation: UpdateCamara does nothing while Main
        /// is null, and Draw and the worker read colors and modes from Main's configuration.
        /// </summary>
        public void StartVariableConditions(Main Main, DefaultTerrainOptions DefaultTerrainOptions)
        {
            try
            {
                this.Main = Main;
                this.DefaultTerrainOptions = DefaultTerrainOptions;
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex, Main.getUsuario());
            }
        }

        /// <summary>
        /// Exceptions are discarded here, so a failed frame shows whatever was drawn before the
        /// failure, and the next idle repaint tries again.
        /// </summary>
        protected override void Draw()
        {
            try
            {
                GraphicsDevice.Clear(Main.getConfiguration().getSkyColor());

                drawTerrain();
            }

            catch
            {

            }

        }

        private void drawTerrain()
        {
            // The worker's Invoke replaces these fields on the same thread that paints, so a frame
            // sees either the old buffer set or the new one.
            if (this.IndexBuffer == null)
                return;
            if (IndexBuffer.IndexCount == 0)
                return;

            RasterizerState a = new RasterizerState();

            // Culling is off so triangles show from both sides regardless of their winding order.
            a.CullMode = CullMode.None;


            device.RasterizerState = a;
            device.DepthStencilState = DepthStencilState.Default;
            device.BlendState = BlendState.AlphaBlend;

            effect.View = this.ViewMatrix;
            effect.Projection = this.ProjectionMatrix;
            effect.World = this.WorldMatrix;
            // This alpha has an effect because AlphaBlend is set above.
            effect.Alpha = Main.getConfiguration().getTransparency();
            effect.VertexColorEnabled = true;
            // Default lighting is turned on first, then light 0 is overridden. Lerping white with
            // white at 0.5 is still white.
            effect.EnableDefaultLighting();
            effect.SpecularColor = Vector3.Zero;
            effect.AmbientLightColor = new Vector3(.3f, .3f, .3f);
            effect.DirectionalLight0.Enabled = true;
            effect.DirectionalLight0.Direction = new Vector3(0, 0, 1);
            effect.DirectionalLight0.DiffuseColor = Color.Lerp(new Color(Color.White.R, Color.White.G, Color.White.B), new Color(Color.White.R, Color.White.G, Color.White.B), 0.5f).ToVector3();

            foreach (EffectPass pass in effect.CurrentTechnique.Passes)
            {
                pass.Apply();

                device.Indices = this.IndexBuffer;
                device.SetVertexBuffer(this.VertexBuffer);
                // The primitive count is IndexCount / 3 because the list holds three indices per
                // triangle.
                device.DrawIndexedPrimitives(PrimitiveType.TriangleList,
                                               0,
                                               0,
                                               VertexBuffer.VertexCount,
                                               0,
                                               IndexBuffer.IndexCount / 3);
            }

            
        }

        /// <summary>
        /// Each call is a complete Begin/End batch, so it works on its own during drawing but costs
        /// one batch per string.
        /// </summary>
        public void DrawString(Vector2 position, string texto, Color myColor, SpriteFont font)
        {
            this.spriteBatch.Begin();
            this.spriteBatch.DrawString(font, texto, position, myColor);
            this.spriteBatch.End();
        }

        /// <summary>
        /// Replaces the stored list and starts the worker, or marks a rerun if it is busy; the
        /// rerun then uses whichever list was stored last. On an exception the ribbon control is
        /// re-enabled.
        /// </summary>
        public void StartTriangulation(List<Vector3> ListOfPointsV3)
        {
            try
            {
                Triangulation Triangulation = new Triangulation(this.Main);

                this.ListOfPointsV3 = ListOfPointsV3;

                // When busy, another run is queued to start once the current one completes.
                if (!BackgroundWorkerStartTriangulation.IsBusy)
                {
                    BackgroundWorkerStartTriangulation.RunWorkerAsync();
                }
                else
                {
                    TriangulationPending = true;
                }
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                this.Main.setEnableRibbonControl(true);
            }
        }

        /// <summary>
        /// Rebuilds the view from getCameraPosition with +Z as up. The projection is either a
        /// 45-degree perspective with near 0.001 and far 50000, or an orthographic volume 2 * Radio
        /// wide and 2 * Radio / aspect high. In orthographic mode the wheel therefore changes how
        /// much area is visible.
        /// </summary>
        public void UpdateCamara()
        {
            if (this.Main == null)
                return;

            float anchoRelativoPantalla = Width / (float)Height;

            try
            {
                this.ViewMatrix = Matrix.CreateLookAt(this.getCameraPosition(), target, Vector3.UnitZ);

                if (Main.getConfiguration().getPespectiveOrOrthographic() == Configuration.VisionPespectiveOrthographic.Pespective)
                    this.ProjectionMatrix = Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver4, anchoRelativoPantalla, 0.001F, 50000);

                else
                    this.ProjectionMatrix = Matrix.CreateOrthographic((float)(Math.Tan(Math.PI / 4) * Radio * 2), (float)(Math.Tan(Math.PI / 4) * Radio * 2) / anchoRelativoPantalla, -50000, 50000);
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Converts spherical to Cartesian with angles in degrees: Z = Radio·cos(VAngle), and X and
        /// Y are Radio·sin(VAngle) times cos and sin of HAngle, offset by target. Example: Radio
        /// 50, VAngle 90, HAngle 0 gives target + (50, 0, 0). On an exception the origin is
        /// returned.
        /// </summary>
        public Vector3 getCameraPosition()
        {
            Vector3 cameraPosition;

            try
            {
                cameraPosition = new Vector3();

                cameraPosition.Z = (float)(Radio * Math.Cos((VAngle) * Math.PI / 180));

                cameraPosition.X = (float)(Radio * Math.Sin((VAngle) * Math.PI / 180) * Math.Cos((HAngle) * Math.PI / 180));

                cameraPosition.Y = (float)(Radio * Math.Sin((VAngle) * Math.PI / 180) * Math.Sin((HAngle) * Math.PI / 180));

                cameraPosition += target;

            }
            catch
            {
                Vector3 emptyVector;

                emptyVector = new Vector3();

                cameraPosition = emptyVector;
            }
            
            return cameraPosition;
        }

        public void centralizeView()
        {
            Vector3 center = Mathes.getCenterOfPoints(ListOfPointsV3);

            target = center;

            // HAngle -90, VAngle 45 and Radio 150 place the camera at about (0, -106.07, 106.07)
            // from the points' center, above it and on the -Y side.
            HAngle = -90;
            VAngle = 45;

            Radio = 150;

            UpdateCamara();
        }

        /// <summary>
        /// Gives each vertex the face normal of the last triangle in index order that uses it, from
        /// cross(A - C, A - B), rather than an average of neighbours. Triangles whose normal has
        /// negative Z are counted. When that count is below half the vertex count, every normal is
        /// negated. Example: 100 vertices and 180 triangles with 30 facing down gives 30 &lt; 50,
        /// so all normals flip.
        /// </summary>
        static List<XNAControl.VertexPositionColorNormal> CalculateNormals(List<XNAControl.VertexPositionColorNormal> vertices, List<int> index)
        {
            int zeroInNormals = 0;

            for (int i = 0; i < index.Count; i += 3)
            {
                int ia = index[i];
                int ib = index[i + 1];
                int ic = index[i + 2];

                Vector3 AC = vertices[ia].Position - vertices[ic].Position;
                Vector3 AB = vertices[ia].Position - vertices[ib].Position;

                Vector3 normal = Vector3.Cross(AC, AB);
                normal.Normalize();

                if (normal.Z < 0)
                    zeroInNormals++;

                // List elements are structs returned by copy, so each vertex is rebuilt and stored
                // back rather than having Normal set in place.
                vertices[ia] = new XNAControl.VertexPositionColorNormal()
                {
                    Color = vertices[ia].Color,
                    Position = vertices[ia].Position,
                    Normal = normal
                };
                vertices[ib] = new XNAControl.VertexPositionColorNormal()
                {
                    Color = vertices[ib].Color,
                    Position = vertices[ib].Position,
                    Normal = normal
                };
                vertices[ic] = new XNAControl.VertexPositionColorNormal()
                {
                    Color = vertices[ic].Color,
                    Position = vertices[ic].Position,
                    Normal = normal
                };
            }

            if (zeroInNormals < vertices.Count/2)
            {
                vertices = vertices.Select(x => new XNAControl.VertexPositionColorNormal()
                {
                    Color = x.Color,
                    Position = x.Position,
                    Normal = - x.Normal
                }).ToList();
            }    

            return vertices;
        }
    }
}
