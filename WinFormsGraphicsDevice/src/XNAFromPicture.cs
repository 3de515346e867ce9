/*
 * Shows one image file as a textured rectangle lying on the z = 0 plane and views it through an
 * orbiting orthographic camera, with drag, zoom, hole markers and a two-point scale line. The
 * camera state (target, HAngle, VAngle, Radio) becomes the view and projection matrices in
 * UpdateCamara, and every mouse handler and draw routine converts between world and screen points
 * through those matrices. Each Draw pass renders the plane, the scale line and the holes, then
 * unprojects the last mouse position onto z = 0 into vector3RealPosition, which the click handlers
 * read as the cursor's world point. StartVariableConditions needs the device set by Initialize,
 * and setMain must supply the ImportPicture before any camera update, because UpdateCamara reads
 * its aspect.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using WinFormsGraphicsDevice.Class.Error_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using static WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes;
using Point = System.Drawing.Point;
using Color = Microsoft.Xna.Framework.Color;
using Rectangle = Microsoft.Xna.Framework.Rectangle;
using Keys = Microsoft.Xna.Framework.Input.Keys;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using Vector3 = Microsoft.Xna.Framework.Vector3;
using Vector4 = Microsoft.Xna.Framework.Vector4;

namespace WinFormsGraphicsDevice
{
    public class XNAFromPicture : GraphicsDeviceControl
    {
        /// <summary>
        /// World-space endpoints of the scale line, all at Z = 0; MouseDown starts it with one
        /// point, MouseUp appends the second or clears it, and drawSetScale reads the first two.
        /// </summary>
        public List<Vector3> pointsSetScale = new List<Vector3>();
        /// <summary>
        /// Scale mode flag: while set, left drags build the scale line instead of panning, middle
        /// drags do not rotate, and right clicks no longer toggle holes.
        /// </summary>
        public bool setScalse;
        /// <summary>
        /// Point the camera orbits and looks at; panning and zooming move it, and getCameraPosition
        /// offsets from it.
        /// </summary>
        public Vector3 target = new Vector3();
        /// <summary>
        /// World point on z = 0 under the mouse, refreshed at the end of each Draw; it keeps its
        /// last value while the cursor is outside the control or the pick fails.
        /// </summary>
        public Vector3 vector3RealPosition;

        public BasicEffect effect; //need BasiceEffect to set transform matrix. For your own shader, you may write a new class inherit from Effect and use setvalue() to set matrix(e.g. EffectPassClass.SetValue())
        /// <summary>
        /// Angles are in degrees; HAngle is the azimuth around the Z axis, and 270 places the
        /// camera on the -Y side of the target.
        /// </summary>
        private float HAngle = 270f; // 定義横向旋轉角度
        /// <summary>
        /// VAngle is measured from +Z, so 0.01 puts the camera almost straight above the target
        /// while keeping the view off exact alignment with the UnitZ up vector passed to
        /// CreateLookAt.
        /// </summary>
        private float VAngle = 0.01f; //定義縱向旋轉角度
        /// <summary>
        /// Radio also sets the zoom: UpdateCamara makes the orthographic view 2 * Radio world units
        /// wide, so 100 shows a 200-unit span.
        /// </summary>
        private float Radio = 100f; //定義與攝影機距離

        private ContentManager content; //讀取Content manager連接用管道
        private SpriteBatch spriteBatch;
        private GraphicsDevice device; // 顯示卡
        public SpriteFont font;

        private Matrix ViewMatrix; //定義View Matrix
        private Matrix ProjectionMatrix; //定義Projection Matrix
        /// <summary>
        /// Identity, so vertex positions are already world positions for drawing, projecting and
        /// unprojecting.
        /// </summary>
        private Matrix WorldMatrix = Matrix.Identity;

        private Main Main;
        private KeyboardState KeyboardStatus;

        /// <summary>
        /// Source of the aspect ratio UpdateCamara uses for the projection height.
        /// </summary>
        private WinFormsGraphicsDevice.Controles.ImportAndExport.ImportPicture ImportPicture;

        /// <summary>
        /// The four corners of the image rectangle, built by StartVariableConditions and copied
        /// into VertexBuffer.
        /// </summary>
        private List<VertexPositionNormalTexture> VertexPositionNormTexture = new List<VertexPositionNormalTexture>();

        public Texture2D tex; //textura 1x1 para desenhar a seleção
        public Texture2D blueCircle;
        /// <summary>
        /// Two triangles over the four corners, kept as ints to match the 32-bit IndexBuffer.
        /// </summary>
        private List<int> indexImage = new List<int>();

        private VertexBuffer VertexBuffer;
        private IndexBuffer IndexBuffer;

        private string fileAddress = "";

        /// <summary>
        /// Last known mouse position in control pixels; drag handlers take deltas against it before
        /// MouseMove overwrites it, and Draw unprojects it each frame.
        /// </summary>
        private Point MouseActualPosition =
            new Point(); //MouseActualPosition.X //MouseActualPosition.Y //indica a posição atual do mouse na janela

        /// <summary>
        /// World points marked by clicks; tryAddHole toggles entries and drawHoles draws a circle
        /// at each.
        /// </summary>
        public List<Vector3> holes =
            new List<Vector3>();

              /// <summary>
              /// Texture made from the image file, applied to the rectangle by drawPlane.
              /// </summary>
              public Texture2D textureExtendTerrain;

        /// <summary>
        /// Sets up drawing resources and input hooks once the graphics device exists; any exception
        /// is passed to ErrorManagement rather than raised.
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
                // Button, Shift, A and Z state come from the XNA Mouse and Keyboard classes; only
                // MouseMove uses the event's own coordinates.
                MouseMove += (XNAControl_MouseMove);
                MouseWheel += (XNAControl_MouseWheel);
                
                MouseDown += XNAFromPicture_MouseDown;
                MouseUp += XNAFromPicture_MouseUp;

                // One white pixel, which DrawLines stretches and tints into a line of any color.
                tex = new Texture2D(device, 1, 1, false, SurfaceFormat.Color);
                tex.SetData(new Color[] { Color.White });

                blueCircle = content.Load<Texture2D>(@"Content\Textures\blueCircle");

                // Invalidating on every idle tick makes the control redraw continuously, so camera
                // moves and the scale rubber band show without other repaint calls.
                Application.Idle += delegate { Invalidate(); };
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
            }
        }

        /// <summary>
        /// Finishes a scale line in scale mode: the cursor's world point becomes the next endpoint,
        /// and the line is dropped when it had no start point or is too short on screen.
        /// </summary>
        private void XNAFromPicture_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (setScalse)
                {
                    pointsSetScale.Add(vector3RealPosition);
                    // A count below two means the list was empty before this release, so the lone
                    // point is discarded.
                    if(pointsSetScale.Count < 2)
                    {
                        pointsSetScale = new List<Vector3>();
                    }else
                    {
                        Vector3 p1 = getProjectedPointFromRealToScreen(pointsSetScale[0]);
                        Vector3 p2 = getProjectedPointFromRealToScreen(pointsSetScale[1]);
                        // Endpoints closer than 20 pixels on screen count as a click, not a drag;
                        // a press at (100, 100) and release at (110, 105) are about 11.2 pixels
                        // apart, so the line is cleared.
                        if (Vector2.Distance(new Vector2(p1.X,p1.Y), new Vector2(p2.X, p2.Y)) < 20)
                        {
                            pointsSetScale = new List<Vector3>();
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// A left press without Shift in scale mode starts a fresh scale line at the cursor's world
        /// point; a right press outside scale mode, or a Shift+left press in any mode, toggles a
        /// hole instead.
        /// </summary>
        private void XNAFromPicture_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                KeyboardStatus = Keyboard.GetState();
                if (setScalse)
                {
                    // ToString of ButtonState.Pressed yields this text, so the test holds only
                    // while the button is down.
                    if(Microsoft.Xna.Framework.Input.Mouse.GetState().LeftButton.ToString() == "Pressed" && 
                        !(KeyboardStatus.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.RightShift)||
                        KeyboardStatus.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.LeftShift))) {
                        pointsSetScale = new List<Vector3>();
                        pointsSetScale.Add(vector3RealPosition);
                    }
                }
                if ((!setScalse && Microsoft.Xna.Framework.Input.Mouse.GetState().RightButton.ToString() == "Pressed")
                    ||
                    (Microsoft.Xna.Framework.Input.Mouse.GetState().LeftButton.ToString() == "Pressed" &&
                        (KeyboardStatus.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.RightShift)||
                        KeyboardStatus.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.LeftShift))))
                {
                    tryAddHole();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Removes every hole whose screen position lies within 16 pixels of the cursor's projected
        /// world point; only when none was removed is the cursor point added, so one click toggles
        /// a marker.
        /// </summary>
        private void tryAddHole()
        {
            try
            {
                bool  removed = false;
                // Walking backwards keeps the remaining indices valid after RemoveAt.
                for(int m = holes.Count-1;m>=0; m--)
                {
                    var hole = holes[m];

                    Vector3 p1 = getProjectedPointFromRealToScreen(hole);
                    Vector3 p2 = getProjectedPointFromRealToScreen(vector3RealPosition);
                    // Comparing on screen makes the pick radius a fixed 16 pixels at any zoom.
                    if (Vector2.Distance(new Vector2(p1.X,p1.Y), new Vector2(p2.X, p2.Y)) < 16)
                    {
                        removed = true;
                        holes.RemoveAt(m);
                    }
                }
                if (!removed)
                {
                    holes.Add(vector3RealPosition);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Must run before any call to UpdateCamara, which reads the aspect from ImportPicture.
        /// </summary>
        public void setMain(Main Main, WinFormsGraphicsDevice.Controles.ImportAndExport.ImportPicture ImportPicture)
        {
            this.Main = Main;
            this.ImportPicture = ImportPicture;
        }

        /// <summary>
        /// Vertex layout with a position, a packed color and a normal; the declaration's offsets
        /// must follow the field order.
        /// </summary>
        public struct VertexPositionColorNormal
        {
            public Vector3 Position;
            public Color Color;
            public Vector3 Normal;

            /// <summary>
            /// Position takes 12 bytes at offset 0, the packed 4-byte Color sits at 12 and Normal
            /// starts at 16, for a 28-byte vertex.
            /// </summary>
            public static readonly VertexDeclaration VertexDeclaration = new VertexDeclaration(new[]
            {
                new VertexElement(0, VertexElementFormat.Vector3, VertexElementUsage.Position, 0),
                new VertexElement(sizeof(float) * 3, VertexElementFormat.Color, VertexElementUsage.Color, 0),
                new VertexElement(sizeof(float) * 4, VertexElementFormat.Vector3, VertexElementUsage.Normal, 0),
            });
        }

        private void XNAControl_MouseWheel(object sender, MouseEventArgs e)
        {
            wheel(e.Delta, true);
        }

        /// <summary>
        /// Changes Radio by a step chosen from the keyboard and, when zooming in with move set,
        /// shifts target toward the cursor by the same fraction the view shrank. A non-negative
        /// Delta zooms in and a negative one zooms out; only its sign is used.
        /// </summary>
        public void wheel(int Delta, bool move)
        {
            try
            {
                int e = Delta;

                float oldRadio = Radio;
                float minRadio = 0.1f;
                float velocity = 1f;

                KeyboardState actualKeyboardStatus = Keyboard.GetState();

                // Step size: 20 while A is held, 0.1 while Z is held, otherwise 5.
                if (actualKeyboardStatus.IsKeyDown(Keys.A))
                {
                    velocity = 20f;
                }
                else if (actualKeyboardStatus.IsKeyDown(Keys.Z))
                {
                    velocity = 0.1f;
                }
                else
                {
                    velocity *= 5f;
                }

                if (e >= 0)
                {
                    // Zooming in stops once another step would take Radio below 0.1; zooming out
                    // has no upper limit.
                    if (!(Radio - 1 * velocity < minRadio)) Radio -= 1 * velocity;
                }
                else
                {
                    Radio += 1 * velocity;
                }

                // grau is the relative change in Radio: from 100 with step 5, zooming in gives 95
                // and grau 0.05. At the lower limit Radio stays put, grau is 0 and no pan happens.
                float grau = Math.Abs(Radio - oldRadio) / oldRadio;

                // dif runs from target to the cursor's world point; with Delta positive and move
                // set, target advances grau of it, so with grau 0.05 a point 40 units away pulls
                // target 2 units closer and the point stays near the cursor as the view shrinks.
                Vector3 dif = vector3RealPosition - target;
                dif *= (e >= 0) ? 1 : -1;

                //span
                if (e > 0 && move) target += grau * dif;
                //span

                UpdateCamara();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Left drag pans and middle drag rotates, both off in scale mode; the stored position is
        /// updated only afterwards because both measure the drag from it.
        /// </summary>
        private void XNAControl_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                KeyboardStatus = Keyboard.GetState();
                if(!setScalse)
                {
                    if (Microsoft.Xna.Framework.Input.Mouse.GetState().LeftButton.ToString() == "Pressed")
                    {
                        Translate(new Point(e.X, e.Y));
                    }
                    if (Microsoft.Xna.Framework.Input.Mouse.GetState().MiddleButton.ToString() == "Pressed")
                    {
                        Rotate(new Point(e.X, e.Y));
                    }
                }
                MouseActualPosition = new Point(e.X, e.Y);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Result of a screen-to-plane pick; when found is false, position holds its default.
        /// </summary>
        public struct resultPosition
        {
            public bool found { get; set; }
            public Vector3 position { get; set; }
        }

        /// <summary>
        /// Casts a ray through the screen point and intersects it with the z = 0 plane, returning
        /// the hit with Z forced to exactly 0; any exception gives a not-found result.
        /// </summary>
        private resultPosition getRealPosition(Point e)
        {
            try
            {
                Microsoft.Xna.Framework.Graphics.Viewport View = device.Viewport;
                  // Unprojecting the same pixel at two nearby depths gives two points on the view
                  // ray; their difference is its direction.
                  Vector3 PointToPoint1 = View.Unproject(new Vector3(e.X, e.Y,0.49f),
                        ProjectionMatrix, ViewMatrix, WorldMatrix);
                Vector3 PointToPoint2 = View.Unproject(new Vector3(e.X, e.Y, 0.51f),
                    ProjectionMatrix, ViewMatrix, WorldMatrix);

              
                
                // The origin and two points on the X and Y axes, spanning the z = 0 plane.
                var p1p2Clicados = new List<Vector3>()
                {
                    new Vector3(0f, 0f, 0f),
                    new Vector3(10f, 0f, 0f),
                    new Vector3(0f, 10f, 0f)
                };
                
                // The plane's two spanning vectors and the ray direction are linearly dependent
                // exactly when the ray runs parallel to z = 0, where the intersection below would
                // divide by a zero Z.
                if (!Mathes.isSingular(new List<Vector3>() { p1p2Clicados[1] - p1p2Clicados[0], p1p2Clicados[2] - p1p2Clicados[0], PointToPoint2 - PointToPoint1 }))
                {
                    Vector3 VetorDirecao = Vector3.Normalize(PointToPoint2 - PointToPoint1);
                    Vector3 realPossition = Vector3.Zero;
                    // Moving along the ray by -P1.Z / dir.Z lands on Z = 0; for P1 = (3, 4, 10)
                    // and dir = (0, 0, -1) the factor is -10 and the result is (3, 4, 0).
                    realPossition = PointToPoint1 - VetorDirecao * (PointToPoint1.Z / VetorDirecao.Z);
                    return new resultPosition { found = true, position = new Vector3(realPossition.X, realPossition.Y, 0) };
                }
                else
                    return new resultPosition { found = false };
            }catch(Exception ex)
            {
                return new resultPosition { found = false };
            }
        }

        /// <summary>
        /// Loads the image as a texture, builds a 50-unit-wide rectangle with the image's
        /// height-to-width ratio on z = 0, uploads its vertex and index buffers and resets the
        /// camera. device must already be set by Initialize; exceptions are swallowed.
        /// </summary>
        public void StartVariableConditions(Main Main,
            string fileAddress)
        {
            try
            {
                this.Main = Main;
                this.fileAddress = fileAddress;
                FileStream fileStream = new FileStream(fileAddress, FileMode.Open);
                textureExtendTerrain = Texture2D.FromStream(device, fileStream);
                fileStream.Close();



                // Two triangles, 0-1-2 and 0-2-3, cover the four corners added below.
                indexImage = new List<int>();

                indexImage.Add(0);
                indexImage.Add(1);
                indexImage.Add(2);
                indexImage.Add(0);
                indexImage.Add(2);
                indexImage.Add(3);
                
             
                VertexPositionNormTexture = new List<VertexPositionNormalTexture>();
                // The file is opened again through System.Drawing only to read its size; an 800 by
                // 600 image gives a ratio of 0.75 and a 50 by 37.5 rectangle.
                Image image = Image.FromFile(fileAddress);
                float imageRatio = image.Height / (float)image.Width;
                image.Dispose();
                Vector3 VectorOrigin = new Vector3(0f, 0f, 0);
                Vector3 Vector1 = new Vector3(50f, 0f, 0);
                Vector3 VectorCorner = new Vector3(50f, 50f * imageRatio, 0);
                Vector3 VectorTop = new Vector3(0f, 50f * imageRatio, 0);
                // Vertex order is Top, Corner, Vector1, Origin; Top and Corner get texture V = 0,
                // so the image's top row lies along the rectangle's high-Y edge.
                VertexPositionNormTexture.Add(new VertexPositionNormalTexture
                {
                    Normal = -Vector3.UnitZ,
                    Position = VectorTop,
                    TextureCoordinate = new Vector2(0f, 0f)
                });
                VertexPositionNormTexture.Add(new VertexPositionNormalTexture
                {
                    Normal = -Vector3.UnitZ,
                    Position = VectorCorner,
                    TextureCoordinate = new Vector2(1f, 0f)
                });
                VertexPositionNormTexture.Add(new VertexPositionNormalTexture
                {
                    Normal = -Vector3.UnitZ,
                    Position = Vector1,
                    TextureCoordinate = new Vector2(1f, 1f)
                });
                VertexPositionNormTexture.Add(new VertexPositionNormalTexture
                {
                    Normal = -Vector3.UnitZ,
                    Position = VectorOrigin,
                    TextureCoordinate = new Vector2(0f, 1f)
                });

                // The recomputed normals replace the -UnitZ values set above; for this rectangle
                // each face normal points along +Z.
                VertexPositionNormTexture = calculateVerticesNormals(VertexPositionNormTexture.ToArray(), indexImage.ToArray()).ToList();
                
                VertexBuffer = new VertexBuffer(device, VertexPositionNormalTexture.VertexDeclaration,
                    VertexPositionNormTexture.Count, BufferUsage.WriteOnly);
                VertexBuffer.SetData(VertexPositionNormTexture.ToArray());

                // typeof(int) gives 32-bit indices, matching the int list.
                IndexBuffer = new IndexBuffer(device, typeof(int), indexImage.Count, BufferUsage.WriteOnly);
                IndexBuffer.SetData(indexImage.ToArray());
                centralizeView();
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Maps a world point to control pixels with the current camera; X and Y are pixels and Z
        /// is depth, which callers drop.
        /// </summary>
        public Vector3 getProjectedPointFromRealToScreen(Vector3 real)
        {
            return device.Viewport.Project(real, ProjectionMatrix, ViewMatrix, WorldMatrix);
        }

        /// <summary>
        /// Pans by moving target so the view follows the drag: the pixel delta since the last mouse
        /// event is divided by how many pixels one world unit spans along the screen's horizontal
        /// direction.
        /// </summary>
        public void Translate(Point e)
        {
            try
            {
                float deltaX = e.X - MouseActualPosition.X;
                float deltaY = e.Y - MouseActualPosition.Y;

                Vector3 dirEsq = new Vector3();
                Vector3 dirCima = new Vector3();

                Vector3 PontoNoPlano3;
                float distancia;
                PontoNoPlano3 = new Vector3();

                // dirEsq is perpendicular to both the viewing direction and Z, so it runs
                // horizontally on screen; dirCima, perpendicular to dirEsq and the viewing
                // direction, is the screen's vertical.
                dirEsq = Vector3.Cross(getCameraPosition() - target, Vector3.UnitZ);
                dirEsq.Normalize();

                dirCima = Vector3.Cross(dirEsq, getCameraPosition() - target);
                dirCima.Normalize();

                // Projecting target + dirEsq and target + 2 * dirEsq gives the on-screen length of
                // one world unit; at 4 pixels per unit a 20-pixel drag moves target 5 units.
                Vector3 OrigemTela = getProjectedPointFromRealToScreen(dirEsq + target);
                PontoNoPlano3 = getProjectedPointFromRealToScreen(dirEsq * 2 + target);
                distancia = Microsoft.Xna.Framework.Vector3.Distance(OrigemTela, PontoNoPlano3);

                // Skips the move when one unit has no length on screen or spans more than the
                // control's width.
                if (distancia <= 0 || distancia > Width)
                    return;
                // A NaN step, as when the normalized directions come from a zero cross product,
                // leaves target unchanged.
                if (float.IsNaN((dirEsq / distancia * deltaX + dirCima / distancia * deltaY).X))
                    return;
                target = target + dirEsq / distancia * deltaX + dirCima / distancia * deltaY;

                UpdateCamara();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Turns the camera around the vertical axis through target by a horizontal middle drag;
        /// only HAngle changes here.
        /// </summary>
        public void Rotate(Point e)
        {
            try
            {
                float deltaX = e.X - MouseActualPosition.X;

                float deltaY = e.Y - MouseActualPosition.Y;

                Vector3 dirEsq = new Vector3();
                Vector3 dirCima = new Vector3();
                dirEsq = Vector3.Cross(getCameraPosition() - target, Vector3.UnitZ);
                dirEsq.Normalize();

                dirCima = Vector3.Cross(dirEsq, getCameraPosition() - target);
                dirCima.Normalize();

                Viewport View = device.Viewport;

                float AspectRatio = Width / (float) Height;

                // Pixels per world unit are measured with an orthographic projection rebuilt from
                // Radio and the control's own Width / Height, with a depth range of -50000 to
                // 50000.
                Vector3 OrigemTela =
                    View.Project(dirEsq,
                        Matrix.CreateOrthographic((float) Math.Tan(Microsoft.Xna.Framework.MathHelper.PiOver4) * Radio * 2,
                            (float) Math.Tan(Microsoft.Xna.Framework.MathHelper.PiOver4) * Radio * 2 / AspectRatio, -50000, 50000),
                        ViewMatrix, WorldMatrix);
                Vector3 PontoNoPlano3 =
                    View.Project(2 * dirEsq,
                        Matrix.CreateOrthographic((float) Math.Tan(Microsoft.Xna.Framework.MathHelper.PiOver4) * Radio * 2,
                            (float) Math.Tan(Microsoft.Xna.Framework.MathHelper.PiOver4) * Radio * 2 / AspectRatio, -50000, 50000),
                        ViewMatrix, WorldMatrix);
                float distancia = Vector3.Distance(OrigemTela, PontoNoPlano3);


                Vector3 d = getCameraPosition() - target;
                d.Normalize();

                // a and c are view directions after shifting the camera by the drag, converted to
                // world units, sideways and upward; the angle between d and a is the turn to
                // apply.
                Vector3 a = getCameraPosition() + (dirEsq * deltaX) / distancia - target;
                a.Normalize();

                Vector3 c = getCameraPosition() + (dirCima * deltaY) / distancia - target;
                c.Normalize();

                float angleX = angleBetweenVectors(d, a);
                float angleY = angleBetweenVectors(d, c);

                // Per-event drags of 50 pixels or more and non-finite angles are ignored; the sign
                // of deltaX picks the turning direction.
                if (!float.IsNaN(angleX) && !float.IsInfinity(angleX) && Math.Abs(deltaX) < 50f)
                    HAngle -= angleX * Math.Sign(deltaX);

                {
                    // Keeps VAngle strictly between 0 and 180 degrees so the camera never reaches
                    // a pole, where the view direction would line up with the up vector.
                    if (VAngle <= 0f) VAngle = 0.1f;
                    if (VAngle >= 180f) VAngle = 179.9f;
                }

                UpdateCamara();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Resets the camera to its starting pose: looking down from just off vertical at (25, 25,
        /// 0), the rectangle's center when the image is square, with a 200-unit-wide view.
        /// </summary>
        public void centralizeView()
        {
            try
            {
                Vector3 a = new Vector3(25, 25, 0f);
                
                target = a;
               
                HAngle = 270f;
                VAngle = 0.01f;
                Radio = 100;
                UpdateCamara();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets each vertex normal to the normalized sum of the face normals of the triangles using
        /// it, working in place on vertData and returning the same array. Null arrays are returned
        /// as given; indices are read three at a time, so one or two leftover entries are ignored.
        /// </summary>
        public VertexPositionNormalTexture[] calculateVerticesNormals(VertexPositionNormalTexture[] vertData, int[] indices)
        {

            if (vertData != null && indices != null)
            {

                for (int i = 0; i < vertData.Length; i++)
                {
                    vertData[i].Normal = new Vector3(0, 0, 0);
                }
                for (int i = 0; i < indices.Length / 3; i++)
                {
                    int index1 = indices[i * 3];
                    int index2 = indices[i * 3 + 1];
                    int index3 = indices[i * 3 + 2];
                    Vector3 vector1 = vertData[index1].Position - vertData[index3].Position;
                    Vector3 vector2 = vertData[index1].Position - vertData[index2].Position;
                    Vector3 normalFace = Vector3.Cross(vector1, vector2);
                    // Faces pointing toward -Y are flipped so their normal has a non-negative Y;
                    // faces in the z = 0 plane have Y = 0 and keep their sign. For the image
                    // rectangle with ratio 1, the first face gives (0, 0, 2500).
                    if (normalFace.Y < 0) normalFace *= -1;
                    vertData[index1].Normal += normalFace;
                    vertData[index2].Normal += normalFace;
                    vertData[index3].Normal += normalFace;
                }
                for (int i = 0; i < vertData.Length; i++)
                {
                    vertData[i].Normal.Normalize();
                }
            }
            return vertData;
        }

        /// <summary>
        /// Renders the frame, then updates the cursor's world point, so click handlers see the
        /// point picked on the latest frame rather than at the moment of the click.
        /// </summary>
        protected override void Draw()
        {
            try
            {
                GraphicsDevice.Clear(Color.Gray);

                // Call order sets layering: sprites drawn after the plane sit on top of it.
                drawPlane();
                drawSetScale();
                drawHoles();
                // The pick runs only while the last mouse position lies inside the control, edges
                // included.
                if (MouseActualPosition.X >= 0 && MouseActualPosition.X <= Width && MouseActualPosition.Y >= 0 && MouseActualPosition.Y <= Height)
                {
                    resultPosition resultado = getRealPosition(MouseActualPosition);
                    if (resultado.found)
                        vector3RealPosition = resultado.position;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws each hole as blueCircle at quarter size, centred on its projected screen point,
        /// with a separate sprite batch per hole.
        /// </summary>
        private void drawHoles()
        {
            try
            {
                for (int m = 0; m < holes.Count; m ++)
                {
                    Vector3 p1 = getProjectedPointFromRealToScreen(holes[m]);
                    spriteBatch.Begin();
                    // At scale 0.25 the sprite is Width / 4 wide, so subtracting Width / 8 centres
                    // it; a 64-pixel texture is drawn 16 wide and shifted 8 left.
                    spriteBatch.Draw(blueCircle, new Vector2(p1.X - blueCircle.Width / 8, p1.Y - blueCircle.Height / 8), null, Color.White, 0, new Vector2(0, 0), new Vector2(0.25f, 0.25f), SpriteEffects.None, 0);
                    spriteBatch.End();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// In scale mode draws a thin black rubber band from the first point to the mouse, or the
        /// finished line in red, 3 pixels thick; outside scale mode a finished line stays drawn in
        /// red.
        /// </summary>
        private void drawSetScale()
        {
            try
            {
                if (setScalse)
                {
                    if (pointsSetScale.Count == 1)
                    {
                        Vector3 p1 = getProjectedPointFromRealToScreen(pointsSetScale.First());
                        DrawLines(new Vector2(p1.X, p1.Y), new Vector2(MouseActualPosition.X, MouseActualPosition.Y), Color.Black, 1);
                    }else if (pointsSetScale.Count == 2)
                    {
                        Vector3 p1 = getProjectedPointFromRealToScreen(pointsSetScale[0]);
                        Vector3 p2 = getProjectedPointFromRealToScreen(pointsSetScale[1]);
                        DrawLines(new Vector2(p1.X, p1.Y), new Vector2(p2.X, p2.Y), Color.Red, 3);
                    }

                }else
                {
                    if (pointsSetScale.Count >= 2)
                    {
                        Vector3 p1 = getProjectedPointFromRealToScreen(pointsSetScale.First());
                        Vector3 p2 = getProjectedPointFromRealToScreen(pointsSetScale[1]);
                        DrawLines(new Vector2(p1.X, p1.Y), new Vector2(p2.X, p2.Y), Color.Red, 3);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws the textured rectangle unlit, with culling off so it shows from either side and
        /// alpha blending for transparent image pixels, then sets blend and rasterizer states back
        /// for later drawing.
        /// </summary>
        private void drawPlane()
        {
            try
            {
                RasterizerState rasterizerState = new RasterizerState();
                rasterizerState.CullMode = CullMode.None;
                device.RasterizerState = rasterizerState;
                device.DepthStencilState = DepthStencilState.Default;
                device.BlendState = BlendState.AlphaBlend;
                Vector3 lightDirection = new Vector3(0.0f, 0.0f, 1.0f);
             
                effect.TextureEnabled = true;
                effect.View = ViewMatrix;
                effect.Projection = ProjectionMatrix;
                effect.World = WorldMatrix;
           
                effect.Alpha = 1f;
                effect.LightingEnabled = false;
                effect.PreferPerPixelLighting = true;
                effect.Texture = textureExtendTerrain;
                foreach (var effectPass in effect.CurrentTechnique.Passes)
                {  
                   effectPass.Apply();
                   device.Indices = IndexBuffer;
                   device.SetVertexBuffer(VertexBuffer);
                  // Four vertices and two triangles, matching the buffers built in
                  // StartVariableConditions.
                  device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, 4, 0, 2);
                }

                device.BlendState = BlendState.Opaque;
                device.RasterizerState = RasterizerState.CullNone;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws a straight line by stretching the 1x1 texture into a length by width rectangle
        /// anchored at p2 and rotated toward p1.
        /// </summary>
        public void DrawLines(Vector2 p1, Vector2 p2, Color cor, int width)
        {
            try
            {
                // atan2 of p1 - p2 gives the direction from p2 to p1, used as the rotation about
                // the rectangle's top-left corner at p2.
                float angle = (float)Math.Atan2(Convert.ToDouble(p1.Y) - Convert.ToDouble(p2.Y), Convert.ToDouble(p1.X) - Convert.ToDouble(p2.X));

                float length = Vector2.Distance(p1, p2);

                // A zero-length line is drawn 1 pixel long so it still shows as a dot.
                if (Math.Abs(length - 0) < 0.001f)
                    length = 1;

                spriteBatch.Begin();

                spriteBatch.Draw(tex, new Rectangle((int)p2.X, (int)p2.Y, (int)length, width), null, cor, angle, Vector2.Zero, SpriteEffects.None, 0);

                spriteBatch.End();
            }
            catch
            {
                // Ends the batch if Begin had succeeded, so the next Begin does not fail; if Begin
                // itself threw, End throws too and is ignored.
                try
                {
                    spriteBatch.End();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Draws text in its own sprite batch; unlike the other draw helpers it has no exception
        /// guard.
        /// </summary>
        public void DrawString(Vector2 position, string texto, Color myColor, SpriteFont font)
        {
            spriteBatch.Begin();
            spriteBatch.DrawString(font, texto, position, myColor);
            spriteBatch.End();
        }

        /// <summary>
        /// Rebuilds both camera matrices from target, the angles and Radio; every pick, projection
        /// and draw uses the result. For Radio 100 and aspect 2 the view is 200 units wide and 100
        /// high. The aspect is read outside the try, so failures there reach the caller.
        /// </summary>
        public void UpdateCamara()
        {
            float AspectRatio = ImportPicture.getAspect();
            try
            {
                ViewMatrix = Matrix.CreateLookAt(getCameraPosition(), target, Vector3.UnitZ);
                // The depth range of -5000 to 5000 around the camera keeps geometry behind the eye
                // drawn, which an orthographic view allows.
                ProjectionMatrix = Matrix.CreateOrthographic((float)Math.Tan(Microsoft.Xna.Framework.MathHelper.PiOver4) * Radio * 2, (float)Math.Tan(Microsoft.Xna.Framework.MathHelper.PiOver4) * Radio * 2 / AspectRatio, -5000, 5000);
            }
            catch (Exception erro)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), erro);
            }
        }

        /// <summary>
        /// Places the camera on a sphere of radius Radio around target, with VAngle measured from
        /// +Z and HAngle around Z. At the defaults H = 270, V = 0.01 and Radio 100 it sits about
        /// 0.017 units toward -Y and 100 above target.
        /// </summary>
        public Vector3 getCameraPosition()
        {
            try
            {
                Vector3 cameraPosition = new Vector3();

                cameraPosition.Z = (float) (Radio * Math.Cos(VAngle * Math.PI / 180));
                cameraPosition.X = (float)(Radio * Math.Sin(VAngle * Math.PI / 180) * Math.Cos(HAngle * Math.PI / 180));
                cameraPosition.Y = (float)(Radio * Math.Sin(VAngle * Math.PI / 180) * Math.Sin(HAngle * Math.PI / 180));
                cameraPosition += target;
                return cameraPosition;
            }
            catch
            {
                Vector3 cameraPosition = new Vector3();
                return cameraPosition;
            }
        }

        /// <summary>
        /// Gives every vertex of each triangle that triangle's unit face normal, later triangles
        /// overwriting earlier ones, counts faces whose normal points toward -Z, then negates all
        /// normals when that count is below half the vertex count. A flat quad of 4 vertices and 2
        /// faces facing +Z counts 0, below 2, so every normal ends up along -Z. The index count
        /// must be a multiple of three.
        /// </summary>
        private static List<XNAControl.VertexPositionColorNormal> CalculateNormals(List<XNAControl.VertexPositionColorNormal> vertices, List<int> index)
        {
            int error = 0;

            for (int i = 0; i < index.Count; i += 3)
            {
                int index1 = index[i];
                int index2 = index[i + 1];
                int index3 = index[i + 2];
                var v1 = vertices[index1].Position - vertices[index3].Position;
                var v2 = vertices[index1].Position - vertices[index2].Position;
                var normalFace = Vector3.Cross(v1, v2);
                normalFace.Normalize();
                if (normalFace.Z < 0) error++;
                vertices[index1] = new XNAControl.VertexPositionColorNormal()
                {
                    Color = vertices[index1].Color,
                    Position = vertices[index1].Position,
                    Normal = normalFace
                };
                vertices[index2] = new XNAControl.VertexPositionColorNormal()
                {
                    Color = vertices[index2].Color,
                    Position = vertices[index2].Position,
                    Normal = normalFace
                };
                vertices[index3] = new XNAControl.VertexPositionColorNormal()
                {
                    Color = vertices[index3].Color,
                    Position = vertices[index3].Position,
                    Normal = normalFace
                };
            }

            // The loop above changed the input list in place; when this branch runs, a new list is
            // returned instead.
            if (error < vertices.Count / 2) //se maioria dos vectores normais estiverem invertidos, inverte para Z = -Z
                vertices = vertices.Select(x => new XNAControl.VertexPositionColorNormal()
                {
                    Color = x.Color,
                    Position = x.Position,
                    Normal = -x.Normal
                }).ToList();
            return vertices;
        }
    }
}
