/*
 * Hosts an XNA graphics device inside a WinForms control. It loads the fonts and textures, turns
 * mouse and keyboard events into calls on MouseEventsXNA and KeyPressClass, and repaints whenever
 * the application goes idle. Each frame clears to the configured sky colour and then runs a fixed
 * sequence of DrawMethods calls, chosen by view mode. Each call receives this control and reads
 * the shared matrices, device, sprite batch, fonts and textures from it. Initialize must run first
 * and StartVariableConditions must supply Main; until Main is set, every frame throws inside Draw,
 * the exception is swallowed, and nothing is drawn.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.ComponentModel;
using System.Drawing;
using WinFormsGraphicsDevice.Class.Error_Class;
using WinFormsGraphicsDevice.Class.Mouse_Class;
using WinFormsGraphicsDevice._3D_System;

using Color = Microsoft.Xna.Framework.Color;
using Point = System.Drawing.Point;
using Microsoft.Xna.Framework.Input;
using System.Reflection;
using Microsoft.Xna.Framework;
using Keys = Microsoft.Xna.Framework.Input.Keys;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice
{
    public class XNAControl : GraphicsDeviceControl
    {
        /// <summary>
        /// Created in Initialize on this control's device and left public, so any code holding the
        /// control can configure and use them.
        /// </summary>
        public BasicEffect effect;
        public BasicEffect effectTexture;
        public BasicEffect effectTexturePlanes;

        /// <summary>
        /// Loads every font and texture in Initialize, with "Content" as its root directory.
        /// </summary>
        ContentManager content;
        SpriteBatch spriteBatch;
        /// <summary>
        /// Set to GraphicsDevice in Initialize and replaceable through setDevice; the projections,
        /// the axis gizmo and the line texture all use this field rather than the property.
        /// </summary>
        GraphicsDevice device;

        /// <summary>
        /// Only WorldMatrix has a starting value (identity); View and Projection come through their
        /// setters. All three feed every Viewport.Project call below, so a stale one puts every
        /// projected point in the wrong place.
        /// </summary>
        Matrix WorldMatrix = Matrix.Identity;
        Matrix ViewMatrix;
        Matrix ProjectionMatrix;

        public SpriteFont font;
        public SpriteFont fontArial8;

        Main Main;

        /// <summary>
        /// A snapshot of the keyboard, refreshed only on KeyDown and KeyUp. MouseDown reads it to
        /// detect a held Ctrl key instead of polling the keyboard itself.
        /// </summary>
        KeyboardState KeyboardStatus;

        MouseEventsXNA mouseEvents;
        DrawMethods DrawMethods;
        KeyPressClass KeyPressClass;

        private Camera Camera = new Camera();

        /// <summary>
        /// Set in Initialize to a single white texel that drawing code can stretch and tint to any
        /// colour.
        /// </summary>
        public Texture2D tex;
        public Texture2D blueCircle;
        public Texture2D grayCircle;
        public Texture2D arrowHead;
        public Texture2D arrowBody;
        public Texture2D arrowBlue;
        public Texture2D arrowGreen;
        public Texture2D arrowRed;
        public Texture2D orangeCircle;
        public Texture2D firstBorehole;
        public Texture2D rotateTexture;
        public Texture2D moveTexture;
        public Texture2D warningRed;
        public Texture2D warningOrange;
        public Texture2D warningBlue;
        private double turnsMethodDraw = 0;
        private bool blockTranslateRotate = false;

        /// <summary>
        /// LastUpdate is the public timestamp ShouldSkipDrawForAggressiveMovement compares against.
        /// lastUpdateZoomAction is the timestamp the zoom background worker waits on.
        /// </summary>
        private DateTime lastUpdate = DateTime.Now;
        private DateTime lastUpdateZoomAction = DateTime.Now;
        public DateTime LastUpdate = DateTime.Now;
        private BackgroundWorker backgroundWorkerZoomActions;
        /// <summary>
        /// Length in milliseconds of the reduced-frame window. A LastUpdate 150 ms old gives 150
        /// &lt; 400, so only terrain is drawn; at 400 ms or more the full frame returns.
        /// </summary>
        private const double AggressiveMovingRenderWindowMs = 400;

        #region getters&setters

        /// <summary>
        /// Returns null until Initialize has created the batch.
        /// </summary>
        public Microsoft.Xna.Framework.Graphics.SpriteBatch getSpriteBatch()
        {
            return spriteBatch;
        }

        public WinFormsGraphicsDevice._3D_System.Camera getCamera()
        {
            return Camera;
        }

        public MouseEventsXNA MouseEvents { get => mouseEvents; set => mouseEvents = value; }
        /// <summary>
        /// The backing field is also named DrawMethods, so inside this class "this.DrawMethods"
        /// means the field, not the type. Draw mixes that spelling with DrawMethods1, and both
        /// reach the same instance.
        /// </summary>
        public DrawMethods DrawMethods1 { get => DrawMethods; set => DrawMethods = value; }
        public KeyPressClass KeyPressClass1 { get => KeyPressClass; set => KeyPressClass = value; }
        public double TurnsMethodDraw { get => turnsMethodDraw; set => turnsMethodDraw = value; }
        public bool BlockTranslateRotate { get => blockTranslateRotate; set => blockTranslateRotate = value; }

        public KeyboardState getKeyboardState()
        {
            return KeyboardStatus;
        }

        /// <summary>
        /// Called from both key handlers with a fresh Keyboard.GetState(), so the Ctrl check in
        /// MouseDown sees the modifiers as of the last key event.
        /// </summary>
        public void setKeyboardState(KeyboardState KeyboardStatus)
        {
            this.KeyboardStatus = KeyboardStatus;
        }

        public Matrix getWorldMatrix()
        {
            return WorldMatrix;
        }

        public void setWorldMatrix(Matrix WorldMatrix)
        {
            this.WorldMatrix = WorldMatrix;
        }

        public Matrix getViewMatrix()
        {
            return ViewMatrix;
        }

        public void setViewMatrix(Matrix ViewMatrix)
        {
            this.ViewMatrix = ViewMatrix;
        }

        public Matrix getProjectionMatrix()
        {
            return ProjectionMatrix;
        }

        public void setProjectionMatrix(Matrix ProjectionMatrix)
        {
            this.ProjectionMatrix = ProjectionMatrix;
        }

        public GraphicsDevice getDevice()
        {
            return device;
        }

        public void setDevice(GraphicsDevice device)
        {
            this.device = device;
        }
        #endregion getters&setters

        public Main getMain()
        {
            return this.Main;
        }

        /// <summary>
        /// Sets only the reference; StartVariableConditions also sets it and additionally builds
        /// KeyPressClass.
        /// </summary>
        public void setMain(Main Main)
        {
            this.Main = Main;
        }

        /// <summary>
        /// The order matters: device, content manager and sprite batch must exist before the assets
        /// and the 1x1 texture are created. If any step throws, for example a missing asset, the
        /// error is logged and every later step is skipped, leaving those fields null and the
        /// events unsubscribed.
        /// </summary>
        protected override void Initialize()
        {
            try
            {
                device = this.GraphicsDevice;
                this.content = new ContentManager(this.Services, "Content");
                this.spriteBatch = new SpriteBatch(GraphicsDevice);

                //fonts
                font = content.Load<SpriteFont>("Content\\Fonts\\hudFont");
                fontArial8 = content.Load<SpriteFont>("Content\\Fonts\\arial8");

                effect = new BasicEffect(this.GraphicsDevice);
                effectTexture = new BasicEffect(this.GraphicsDevice);
                effectTexturePlanes = new BasicEffect(this.GraphicsDevice);

                // Called after the effects exist, passing this control so the camera can work with
                // its state.
                Camera.UpdateCamara(this);

                // Seeds the snapshot so getKeyboardState returns a real state before the first key
                // event.
                this.KeyboardStatus = Keyboard.GetState();

                // Input is subscribed only here, so a failure earlier in Initialize leaves the
                // control deaf to mouse and keys.
                this.MouseMove += new MouseEventHandler(XNAControl_MouseMove);
                this.MouseDown += new MouseEventHandler(XNAControl_MouseDown);
                this.MouseUp += new MouseEventHandler(XNAControl_MouseUp);
                this.MouseDoubleClick += new MouseEventHandler(XNAControl_MouseDoubleClick);
                this.MouseWheel += new MouseEventHandler(XNAControl_MouseWheel);
                this.KeyDown += new KeyEventHandler(XNAControl_KeyDown);
                this.KeyUp += new KeyEventHandler(XNAControl_KeyUp);
                this.SizeChanged += new EventHandler(XNAControl_SizeChanged);
                this.PreviewKeyDown += new PreviewKeyDownEventHandler(XNAControl_PreviewKeyDown);

                //textures
                blueCircle = content.Load<Texture2D>("Content\\Textures\\blueCircle");
                grayCircle = content.Load<Texture2D>("Content\\Textures\\GrayCircle");
                arrowHead = content.Load<Texture2D>("Content\\Textures\\arrowHead");
                arrowBody = content.Load<Texture2D>("Content\\Textures\\arrowBody");
                arrowGreen = content.Load<Texture2D>("Content\\Textures\\arrowGreen");
                arrowBlue = content.Load<Texture2D>("Content\\Textures\\arrowBlue");
                arrowRed = content.Load<Texture2D>("Content\\Textures\\arrowRed");
                orangeCircle = content.Load<Texture2D>("Content\\Textures\\orangeCircle");
                firstBorehole = content.Load<Texture2D>("Content\\Textures\\firstBorehole");
                rotateTexture = content.Load<Texture2D>("Content\\Textures\\rotate");
                moveTexture = content.Load<Texture2D>("Content\\Textures\\move");
                warningRed = content.Load<Texture2D>("Content\\Textures\\warningRed");
                warningOrange = content.Load<Texture2D>("Content\\Textures\\warningOrange");
                warningBlue = content.Load<Texture2D>("Content\\Textures\\warningBlue");

                //texture to draw lines
                tex = new Texture2D(device, 1, 1, false, SurfaceFormat.Color);
                tex.SetData<Color>(new Color[] { Color.White });
                // Both helpers are created after all assets load, so they can rely on the fonts
                // and textures already being set on this control.
                MouseEvents = new MouseEventsXNA(this);
                DrawMethods1 = new DrawMethods();

                // Each time the message queue empties the control invalidates itself, asking for a
                // repaint. Frames therefore render continuously rather than only after input. The
                // anonymous delegate cannot be unsubscribed later.
                Application.Idle += delegate { Invalidate(); };
            }
            catch (Exception e)
            {
                // No user is passed here, unlike in StartVariableConditions, because Main may not
                // be set yet.
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e);
            }
        }

        /// <summary>
        /// PreviewKeyDown is raised before KeyDown. KeyValue 38 (up arrow) steps the line-number
        /// tool by +1 and 40 (down arrow) by -1. There is no try block here, so KeyPressClass must
        /// already have been built by StartVariableConditions.
        /// </summary>
        private void XNAControl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            switch (e.KeyValue)
            {
                case 38: //arrow up
                    KeyPressClass.tryUpdateLineNumberTool(1);
                    break;

                case 40: //arrow down
                    KeyPressClass.tryUpdateLineNumberTool(-1);
                    break;
            }
        }

        private void XNAControl_KeyUp(object sender, KeyEventArgs e)
        {
            // Refreshing on release lets a Ctrl key that has been let go stop counting as held in
            // MouseDown.
            setKeyboardState(Keyboard.GetState());
        }

        /// <summary>
        /// Enables Main's camera timer on every resize. Any exception, such as Main still being
        /// null during early layout, is ignored.
        /// </summary>
        private void XNAControl_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                this.Main.timerUpdateCamera.Enabled = true;
            }
            catch { }
        }

        /// <summary>
        /// The snapshot is refreshed before dispatch so handlers see current modifiers. KeyValue 13
        /// is Enter, 27 Esc, 46 Delete and 32 Space. checkKeyboard then runs for every key,
        /// including those four, and any exception is swallowed.
        /// </summary>
        private void XNAControl_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                setKeyboardState(Keyboard.GetState());

                switch (e.KeyValue)
                {
                    case 13: KeyPressClass1.enterPress(); break;
                    case 27: KeyPressClass1.escPress(); break;
                    case 46: KeyPressClass1.deletePress(); break;
                    case 32: KeyPressClass1.espacePress(); break;
                }

                KeyPressClass1.checkKeyboard(e);
            }
            catch { }
        }

        private void XNAControl_MouseWheel(object sender, MouseEventArgs e)
        {
            // Passes the raw WinForms delta, which is a signed multiple of 120 per notch on a
            // standard wheel.
            MouseEvents.MouseWheel(e.Delta);
        }

        /// <summary>
        /// Runs on the worker thread and checks the clock in a tight loop until 250 ms have passed
        /// since lastUpdateZoomAction. If a zoom at time t is followed by another at t+100, the
        /// loop ends at t+350.
        /// </summary>
        private void BackgroundWorkerZoomActions_DoWork(object sender, DoWorkEventArgs e)
        {
            TimeSpan a;

            do //wait until stopped moving
            {
                a = System.DateTime.Now - lastUpdateZoomAction;
            } while (a.TotalMilliseconds < 250);
        }

        /// <summary>
        /// Runs after the wait ends, so the box division is recomputed once, after zooming has
        /// paused.
        /// </summary>
        private void BackgroundWorkerZoomActions_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            MouseEvents.MouseBoxDivision.Update();
        }

        private void XNAControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The control named PREVIEW ignores double clicks. The button is matched by its enum
            // name, so only a left double click is forwarded.
            if (this.Name == "PREVIEW") return;

            if (e.Button.ToString() == "Left")
            {
                MouseEvents.MouseDoubleClick(new Point(e.X, e.Y));
            }
        }

        private void XNAControl_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Flagged on every button release, before the button-specific handler runs.
                Main.SaveConnection = true; //mouse_up

                if (e.Button.ToString() == "Left") MouseEvents.MouseUpLeft(new Point(e.X, e.Y));
                if (e.Button.ToString() == "Right")
                {
                    MouseEvents.MouseUpRight(new Point(e.X, e.Y));
                }
                if (e.Button.ToString() == "Middle") MouseEvents.MouseMiddleUp(new Point(e.X, e.Y));

                // Refreshed after every release, whatever the button and whatever the handler did.
                MouseEvents.MouseBoxDivision.Update();
            }
            catch { }
        }

        private void XNAControl_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Taking focus here routes later key events to this control.
                this.Focus();

                // Any press in the view collapses three of Main's expandable panels.
                Main.ExpandableSplitter.Expanded = false;
                Main.ExpandableSplitterBlastProperties.Expanded = false;
                Main.ExpandableSplitterUserProjects.Expanded = false;

                if (e.Button.ToString() == "Left")
                {
                    MouseEvents.MouseDownLeft(new Point(e.X, e.Y));

                    // Ctrl with a left press runs the left-down handling and then the middle-down
                    // handling at the same point. Ctrl is read from the stored snapshot, not
                    // polled at this moment.
                    if (getKeyboardState().IsKeyDown(Keys.LeftControl) || getKeyboardState().IsKeyDown(Keys.RightControl))
                    {
                        MouseEvents.MouseDownMiddle(new Point(e.X, e.Y));
                    }
                }
                if (e.Button.ToString() == "Right") MouseEvents.MouseDownRight(new Point(e.X, e.Y));
                if (e.Button.ToString() == "Middle") MouseEvents.MouseDownMiddle(new Point(e.X, e.Y));
            }
            catch { }
        }

        private void XNAControl_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves are forwarded without a try block, unlike the button handlers.
            MouseEvents.MouseMove(new Point(e.X, e.Y));
        }

        /// <summary>
        /// Must be called with the owning form before the first useful frame. Draw and the key
        /// handlers depend on Main and on the KeyPressClass built here. Failures are logged along
        /// with Main's user.
        /// </summary>
        public void StartVariableConditions(Main Main)
        {
            try
            {
                this.Main = Main;
                KeyPressClass1 = new _3D_System.KeyPressClass(Main);
            }
            catch (Exception e)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), e, Main.getUsuario());
            }
        }

        /// <summary>
        /// Returns true only when Main is set, its aggressive-performance flag is on, this is not
        /// the PREVIEW control, and LastUpdate is under 400 ms old. With LastUpdate 399 ms ago it
        /// returns true; at 400 ms it returns false.
        /// </summary>
        private bool ShouldSkipDrawForAggressiveMovement()
        {
            if (this.Main == null || !this.Main.IsAggressivePerformanceEnabled || this.Name == "PREVIEW")
            {
                return false;
            }

            return (DateTime.Now - LastUpdate).TotalMilliseconds < AggressiveMovingRenderWindowMs;
        }

        /// <summary>
        /// The reduced frame: initial and extended terrain, then either only the free face
        /// (FreeFace view) or the full terrain, then the axis gizmo. Everything else is left out
        /// for that frame.
        /// </summary>
        private void DrawAggressiveMovingTerrainFrame()
        {
            DrawMethods1.DrawTerrainInitial(this);
            DrawMethods1.DrawExtendTerrain(this);

            if (this.Main.getConfiguration().ViewsSelection1 == Configuration.ViewsSelection.FreeFace)
            {
                DrawMethods1.DrawOnlyFreeFace(this);
            }
            else
            {
                DrawMethods1.DrawTerrain(this);
            }

            DrawAxis.Draw(device, Camera.getRadio(), ViewMatrix, WorldMatrix, spriteBatch, tex, font, arrowBlue, arrowRed, arrowGreen, Height);
        }

        /// <summary>
        /// Clears first, so a frame that returns early or throws still shows the sky colour. Calls
        /// run strictly in sequence, so anything not sorted by depth, such as sprite overlays,
        /// drawn later lands on top of earlier output.
        /// </summary>
        protected override void Draw()
        {
            try
            {
                GraphicsDevice.Clear(Main.getConfiguration().getSkyColor());

                if (this.Name != "PREVIEW")
                {
                    // A non-preview control that Main marks as not drawable shows only the cleared
                    // background.
                    if (!getMain().canIBeDrawed) return;

                    if (ShouldSkipDrawForAggressiveMovement())
                    {
                        DrawAggressiveMovingTerrainFrame();
                        return;
                    }

                    // DXF view draws every layer unconditionally. That includes terrain, terrain
                    // layer, heat maps, isoline relief, velocity connections, MWD planes and
                    // arrows, and the electronic tools. The other branch either omits these or
                    // gates them by view.
                    if (Main.getConfiguration().ViewsSelection1 == Configuration.ViewsSelection.DXF)
                    {
                        this.DrawMethods1.DrawGrid(this);
                        this.DrawMethods1.DrawArrows(this);
                        this.DrawMethods1.DrawGeometricalPoints(this);
                        this.DrawMethods1.DrawGeometricalLinesPattern(this);
                        this.DrawMethods1.DrawSphereCrest(this);
                        this.DrawMethods1.DrawBenchBottom(this);
                        this.DrawMethods1.DrawPoints(this);
                        this.DrawMethods1.DrawElectronicSelectedBorehole(this);
                        this.DrawMethods1.drawAddRow(this);
                        this.DrawMethods1.drawAddZone(this);
                        this.DrawMethods1.DrawTerrainInitial(this);
                        this.DrawMethods1.DrawExtendTerrain(this);
                        this.DrawMethods1.DrawBoretrack(this);
                        this.DrawMethods1.DrawBoreholes(this);
                        this.DrawMethods1.DrawPlanesMWD(this);
                        this.DrawMethods1.DrawBoreholesFloating(this);
                        this.DrawMethods1.DrawWaterColumn(this);
                        this.DrawMethods1.DrawConnectionsCylinders(this);
                        this.DrawMethods1.DrawExplosionEffect(this);
                        this.DrawMethods1.DrawRowsBoreholes(this);
                        this.DrawMethods1.drawRowsLineToolSpheres(this);
                        this.DrawMethods1.DrawIsolines(this);
                        this.DrawMethods1.DrawIsolinesRelief(this);
                        this.DrawMethods1.DrawIsolinesReliefByIsoline(this);
                        this.DrawMethods1.DrawIsolinesTerrain(this);
                        this.DrawMethods1.DrawCloudEdition(this);
                        this.DrawMethods1.DrawTerrainLayer(this);
                        this.DrawMethods1.DrawConnectionsVelocity(this);
                        this.DrawMethods1.DrawConnectionsVelocityByIsolines(this);
                        this.DrawMethods1.DrawHeatMaps(this);
                        this.DrawMethods1.DrawEliminateTriangles(this);
                        this.DrawMethods1.DrawTerrain(this);
                        this.DrawMethods1.drawGeometricalZone(this);
                        this.DrawMethods1.DrawGeometricalLines(this);
                        this.DrawMethods1.DrawAddZoneLines(this);
                        this.DrawMethods1.DrawIsolinesArrows(this);
                        this.DrawMethods.DrawWarnings(this);
                        this.DrawMethods1.DrawArrowsLines(this);
                        this.DrawMethods1.DrawLineToMoveBorehole(this);
                        this.DrawMethods1.DrawLineToMoveBoreholeToe(this);
                        this.DrawMethods1.DrawPattern(this);
                        this.DrawMethods1.DrawLineConnections(this);
                        this.DrawMethods1.DrawFirstBoreholes(this);
                        this.DrawMethods1.DrawBoreholesInfo(this);
                        this.DrawMethods1.DrawElectronicToolByClick(this);
                        this.DrawMethods1.DrawConnectionsNominalTime(this);
                        this.DrawMethods1.drawRotationProjectionBoreholes(this);
                        this.DrawMethods1.DrawCrest(this);
                        this.DrawMethods.drawRowOneByOne(this);
                        this.DrawMethods.drawRowsInfo(this);
                        this.DrawMethods.drawRowLineSelectionBorehole(this);
                        this.DrawMethods.drawRowsLineToolLines(this);
                        this.DrawMethods.drawRowsWarning(this);
                        this.DrawMethods.DrawIsolinesText(this);
                        this.DrawMethods.DrawLabels(this);
                        this.DrawMethods1.DrawConnectionsLines(this);
                        this.DrawMethods1.DrawGeometricalLinesAuxiliar(this);
                        this.DrawMethods1.DrawGeometricalLinesAuxiliarText(this);
                        this.DrawMethods1.DrawGeometricalPointsAuxText(this);
                        this.DrawMethods1.DrawBoretrackSelectionHole(this);
                        this.DrawMethods1.DrawEditBurdenOrSpacing(this);
                        this.DrawMethods1.DrawBoretrackAzimuth(this);
                        this.DrawMethods1.drawAddRowAux(this);
                        this.DrawMethods1.drawAddRowSpacing(this);
                        this.DrawMethods1.DrawElectronicVector(this);
                        this.DrawMethods1.DrawBoretrackView(this);
                        this.DrawMethods1.DrawElectronicCenter(this);
                        this.DrawMethods1.DrawCenterLift(this);

                        this.DrawMethods1.DrawAddZoneWires(this);
                        this.DrawMethods1.DrawAddZoneLabel(this);

                        this.DrawMethods1.DrawElectronicTool(this);
                        this.DrawMethods1.DrawElectronicDragConnect(this);
                        this.DrawMethods1.DrawElectronicDragFlow(this);
                        this.DrawMethods1.DrawElectronicTool2(this);
                        this.DrawMethods1.DrawPaths(this);
                        this.DrawMethods1.DrawNoElectricToolLine(this);
                        this.DrawMethods1.DrawElectronicDifference(this);
                        this.DrawMethods1.DrawDecks(this);
                        this.DrawMethods1.DrawRulers(this);
                        this.DrawMethods1.DrawVerticalLine(this);
                        this.DrawMethods1.DrawEditBurdenSpacingTool(this);
                        this.DrawMethods1.DrawPrepareRows(this);
                        this.DrawMethods1.DrawAzimuthReference(this);

                        // The axis gizmo is drawn after the scene layers, and a group of tool
                        // overlays follows it, so those overlays are painted after the gizmo.
                        DrawAxis.Draw(device, Camera.getRadio(), ViewMatrix, WorldMatrix, spriteBatch, tex, font, arrowBlue, arrowRed, arrowGreen, Height);

                        this.DrawMethods1.simulateExplosion(this);
                        this.DrawMethods1.DrawBoreholesOffSet(this);

                        this.DrawMethods1.drawLineFromBack(this);
                        this.DrawMethods1.drawHolesAlongLine(this);
                        this.DrawMethods1.drawPolyLinesTool(this);
                        this.DrawMethods1.drawHolesFromPic(this);
                        this.DrawMethods1.drawGhostHole(this);

                        this.DrawMethods1.DrawFloatingDistances(this);
                        this.DrawMethods1.DrawDuplicateLines(this);
                        this.DrawMethods1.DrawDuplicatePolygon(this);
                        this.DrawMethods1.DrawBoreholeMoveOverLine(this);
                        this.DrawMethods1.DrawDynamicPressure(this);

                        this.DrawMethods1.DrawBoreholeInfoSelectedLines(this);
                        this.DrawMethods1.DrawHolesBetweenCrestAndLine(this);
                        this.DrawMethods1.DrawHolesHolesBackPolygon(this);
                        this.DrawMethods1.drawMWDArrows(this);
                    }
                    else
                    {
                        // All non-DXF views share this list. Sphere crest and crest appear only in
                        // CrestToe, points only in Dots, terrain isolines only in Isolines, and
                        // the free face only in FreeFace. Neither the initial terrain nor the full
                        // terrain is drawn here.
                        DrawMethods1.DrawGrid(this);
                        DrawMethods1.DrawArrows(this);
                        DrawMethods1.DrawGeometricalPoints(this);
                        DrawMethods1.DrawGeometricalLines(this);
                        DrawMethods1.DrawGeometricalLinesPattern(this);
                        if (Main.getConfiguration().ViewsSelection1 == Configuration.ViewsSelection.CrestToe) DrawMethods1.DrawSphereCrest(this);
                        DrawMethods1.DrawBenchBottom(this);
                        if (Main.getConfiguration().ViewsSelection1 == Configuration.ViewsSelection.Dots) DrawMethods1.DrawPoints(this);
                        DrawMethods1.DrawElectronicSelectedBorehole(this);
                        DrawMethods1.drawAddRow(this);
                        DrawMethods1.drawAddZone(this);
                        DrawMethods1.DrawExtendTerrain(this);
                        DrawMethods1.DrawBoretrack(this);
                        DrawMethods1.DrawBoreholes(this);
                        DrawMethods1.DrawWaterColumn(this);
                        DrawMethods1.DrawConnectionsCylinders(this);
                        DrawMethods1.DrawExplosionEffect(this);
                        DrawMethods1.DrawRowsBoreholes(this);
                        DrawMethods1.drawRowsLineToolSpheres(this);
                        DrawMethods1.DrawIsolines(this);
                        DrawMethods1.DrawCloudEdition(this);
                        if (Main.getConfiguration().ViewsSelection1 == Configuration.ViewsSelection.Isolines) DrawMethods1.DrawIsolinesTerrain(this);
                        if (Main.getConfiguration().ViewsSelection1 == Configuration.ViewsSelection.FreeFace) DrawMethods1.DrawOnlyFreeFace(this);
                        DrawMethods1.DrawAddZoneLines(this);
                        DrawMethods1.DrawIsolinesArrows(this);
                        DrawMethods.DrawWarnings(this);
                        DrawMethods1.DrawArrowsLines(this);
                        DrawMethods1.DrawLineToMoveBorehole(this);
                        DrawMethods1.DrawLineToMoveBoreholeToe(this);
                        DrawMethods1.DrawPattern(this);
                        DrawMethods1.DrawLineConnections(this);
                        DrawMethods1.DrawFirstBoreholes(this);
                        DrawMethods1.DrawBoreholesInfo(this);
                        DrawMethods1.DrawElectronicToolByClick(this);
                        DrawMethods1.DrawConnectionsNominalTime(this);
                        DrawMethods1.drawRotationProjectionBoreholes(this);
                        if (Main.getConfiguration().ViewsSelection1 == Configuration.ViewsSelection.CrestToe) DrawMethods1.DrawCrest(this);
                        DrawMethods.drawRowOneByOne(this);
                        DrawMethods.drawRowsInfo(this);
                        DrawMethods.drawRowLineSelectionBorehole(this);
                        DrawMethods.drawRowsLineToolLines(this);
                        DrawMethods.drawRowsWarning(this);
                        DrawMethods.DrawIsolinesText(this);
                        DrawMethods.DrawLabels(this);
                        DrawMethods1.DrawConnectionsLines(this);
                        DrawMethods1.DrawGeometricalLinesAuxiliar(this);
                        DrawMethods1.DrawGeometricalLinesAuxiliarText(this);
                        DrawMethods1.DrawGeometricalPointsAuxText(this);
                        DrawMethods1.DrawBoretrackSelectionHole(this);
                        DrawMethods1.DrawEditBurdenOrSpacing(this);
                        DrawMethods1.DrawBoretrackAzimuth(this);
                        DrawMethods1.drawAddRowAux(this);
                        DrawMethods1.drawAddRowSpacing(this);
                        DrawMethods1.DrawElectronicVector(this);
                        DrawMethods1.DrawPaths(this);
                        DrawMethods1.DrawBoretrackView(this);
                        DrawMethods1.DrawElectronicCenter(this);
                        DrawMethods1.DrawCenterLift(this);

                        DrawMethods1.DrawPrepareRows(this);
                        DrawMethods1.DrawAzimuthReference(this);

                        DrawAxis.Draw(device, Camera.getRadio(), ViewMatrix, WorldMatrix, spriteBatch, tex, font, arrowBlue, arrowRed, arrowGreen, Height);

                        DrawMethods1.simulateExplosion(this);
                        DrawMethods1.DrawBoreholesOffSet(this);
                        // Here decks, rulers, vertical line and burden/spacing tool come after the
                        // axis gizmo, while the DXF branch draws them before it.
                        DrawMethods1.DrawDecks(this);
                        DrawMethods1.DrawRulers(this);
                        DrawMethods1.DrawVerticalLine(this);
                        DrawMethods1.DrawEditBurdenSpacingTool(this);

                        DrawMethods1.drawLineFromBack(this);
                        DrawMethods1.drawHolesAlongLine(this);
                        DrawMethods1.drawPolyLinesTool(this);
                        DrawMethods1.drawHolesFromPic(this);
                        DrawMethods1.drawGhostHole(this);

                        DrawMethods1.DrawDuplicateLines(this);

                        DrawMethods1.DrawDuplicatePolygon(this);
                        DrawMethods1.DrawBoreholeMoveOverLine(this);
                        DrawMethods1.DrawDynamicPressure(this);

                        DrawMethods1.DrawBoreholeInfoSelectedLines(this);
                        DrawMethods1.DrawHolesBetweenCrestAndLine(this);
                        DrawMethods1.DrawHolesHolesBackPolygon(this);
                    }
                }
                else
                {
                    // The PREVIEW control draws only the terrain preview and none of the tools or
                    // overlays.
                    DrawMethods1.DrawTerrainPreview(this);
                }
            }
            catch { }
        }

        /// <summary>
        /// Projects the origin and the points 10 units along X, Y and Z, then draws screen-space
        /// lines labelled E (green), N (blue) and Z (red). X is treated as east, Y as north and Z
        /// as up; projected depth is discarded.
        /// </summary>
        private void drawInfo()
        {
            Viewport vp = device.Viewport;

            Vector3 origem = vp.Project(Vector3.Zero, ProjectionMatrix, ViewMatrix, WorldMatrix);

            Vector3 X = vp.Project(Vector3.UnitX * 10, ProjectionMatrix, ViewMatrix, WorldMatrix);
            Vector3 Y = vp.Project(Vector3.UnitY * 10, ProjectionMatrix, ViewMatrix, WorldMatrix);
            Vector3 Z = vp.Project(Vector3.UnitZ * 10, ProjectionMatrix, ViewMatrix, WorldMatrix);

            DrawMethods1.DrawLines(new Vector2(origem.X, origem.Y), new Vector2(X.X, X.Y), Color.Green, 2, this);
            DrawMethods1.DrawLines(new Vector2(origem.X, origem.Y), new Vector2(Y.X, Y.Y), Color.Blue, 2, this);
            DrawMethods1.DrawLines(new Vector2(origem.X, origem.Y), new Vector2(Z.X, Z.Y), Color.Red, 2, this);

            DrawString(new Vector2(X.X, X.Y), "E", Color.Green, font);
            DrawString(new Vector2(Y.X, Y.Y), "N", Color.Blue, font);
            DrawString(new Vector2(Z.X, Z.Y), "Z", Color.Red, font);
        }

        /// <summary>
        /// Wraps each string in its own Begin/End pair, so it works between other drawing but must
        /// not be called while spriteBatch is already begun, because XNA rejects a second Begin.
        /// </summary>
        public void DrawString(Vector2 position, string texto, Color myColor, SpriteFont font)
        {
            spriteBatch.Begin();
            spriteBatch.DrawString(font, texto, position, myColor);
            spriteBatch.End();
        }

        /// <summary>
        /// Returns screen X and Y in pixels, plus Z as depth within the viewport's depth range. It
        /// uses whatever matrices are currently stored.
        /// </summary>
        public Vector3 getProjectedPointFromRealToScreen(Vector3 real)
        {
            Viewport vp = device.Viewport;
            return vp.Project(real, ProjectionMatrix, ViewMatrix, WorldMatrix);
        }

        /// <summary>
        /// Measures how many screen pixels one world unit spans at v3, along a horizontal direction
        /// across the view. The cross product of the look direction with UnitZ gives that
        /// direction; it is normalised to length 1, added to v3, and both points are projected. If
        /// 1 unit spans 20 px the result is 20. A camera looking straight along Z gives a zero
        /// cross product, so normalising yields NaN and the result is NaN.
        /// </summary>
        public float getFactorBasedOnCam(Vector3 v3)
        {
            Vector3 centerPoint = v3;
            Vector3 centerPoint2 = Vector3.Cross(Camera.getTarget() - Camera.getCameraPosition(), Vector3.UnitZ);
            centerPoint2.Normalize();
            centerPoint2 = centerPoint + centerPoint2;

            centerPoint = getProjectedPointFromRealToScreen(centerPoint);
            centerPoint2 = getProjectedPointFromRealToScreen(centerPoint2);

            return Vector2.Distance(new Vector2(centerPoint.X, centerPoint.Y), new Vector2(centerPoint2.X, centerPoint2.Y));
        }

        /// <summary>
        /// A 28-byte vertex: position at byte 0 (12 bytes), packed colour at 12 (4 bytes), normal
        /// at 16 (12 bytes). The offsets in the declaration must keep matching this field order and
        /// these sizes.
        /// </summary>
        public struct VertexPositionColorNormal
        {
            public Vector3 Position;
            public Color Color;
            public Vector3 Normal;

            public static readonly VertexDeclaration VertexDeclaration = new VertexDeclaration(
               new VertexElement(0, VertexElementFormat.Vector3, VertexElementUsage.Position, 0),
               new VertexElement(12, VertexElementFormat.Color, VertexElementUsage.Color, 0),
               new VertexElement(16, VertexElementFormat.Vector3, VertexElementUsage.Normal, 0)
            );
        }
    }
}
