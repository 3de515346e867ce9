/*
 * Represents one selectable point in the 3D scene. It keeps the point's position, a sphere, a
 * four-vertex marker buffer and an optional circle buffer around the point. Hit tests project the
 * stored position to the screen and compare the pixel distance with a camera-based factor. A
 * radial menu opened at a screen location lets the user move, delete, clear all points or edit
 * coordinates. Its clicks change the terrain's point, line and zone lists after saving an undo
 * state. update rebuilds the geometry and then refreshes lines that use this point as an end.
 */
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Properties;
using Color = Microsoft.Xna.Framework.Color;
using Point = System.Drawing.Point;

namespace WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements
{
    /// <summary>
    /// Only the fields without [NonSerialized] (myVector3, radio, circleRadio) survive
    /// serialization. After deserialization the sphere, buffers, menu, Main and zone are null until
    /// a constructor or update sets them again.
    /// </summary>
    [Serializable]
    public class DrawPoint
    {
        /// <summary>
        /// Plain float copy of the position. It is the persisted coordinate, and the hit tests read
        /// it, while the circle code reads sphere.Position instead.
        /// </summary>
        [Serializable]
        public struct MyVector3
        {
            public float X { get; set; }
            public float Y { get; set; }
            public float Z { get; set; }
        }

        /// <summary>
        /// Scene objects and UI links that are rebuilt at run time rather than serialized.
        /// </summary>
        [NonSerialized]
        public Sphere sphere;
        [NonSerialized]
        public VertexBuffer VertexBuffer;
        [NonSerialized]
        public VertexBuffer VertexBufferCircle;
        [NonSerialized]
        public VertexBuffer VertexBufferCircuference;
        [NonSerialized]
        private RadialMenu myRadialMenu;
        [NonSerialized]
        private Main Main;
        [NonSerialized]
        public GeometricalZone geometricalZone;

        /// <summary>
        /// Written together with sphere and radio by the full constructor and by update, so all
        /// three describe the same point.
        /// </summary>
        public MyVector3 myVector3;
        private float radio;
        /// <summary>
        /// Circle radius in world units. Values under 0.1 mean no circle: updateCircle clears both
        /// circle buffers, and update skips the rebuild.
        /// </summary>
        public float circleRadio;
        public float Radio
        {
            get { return radio; }
            set { radio = value; }
        }

        public RadialMenu MyRadialMenu
        {
            get { return myRadialMenu; }
            set { myRadialMenu = value; }
        }

        /// <summary>
        /// Leaves every field at its default, including a null sphere and a null Main. Only getCopy
        /// fills it in, through an object initializer.
        /// </summary>
        public DrawPoint()
        {

        }
        public DrawPoint(Vector3 posi, float rad, XNAControl XNAControl, Color color)
        {
            // Keeps Main because updateCircle and the menu handlers reach the terrain and the
            // device through it, not through a parameter.
            Main = XNAControl.getMain();
            this.sphere = new Sphere(posi, rad, XNAControl, color);

            myVector3 = new MyVector3
            {
                X = posi.X,
                Y = posi.Y,
                Z = posi.Z
            };
            Radio = rad;

            // Builds two vertex pairs stacked along Z: white from posi to posi+1.5Z, then black
            // from posi+1.5Z to posi+3Z. For posi (10,5,0) the four positions are (10,5,0),
            // (10,5,1.5), (10,5,1.5) and (10,5,3).
            List<XNAControl.VertexPositionColorNormal> meshList = new List<XNAControl.VertexPositionColorNormal>();

            meshList.Add(new XNAControl.VertexPositionColorNormal() { Color = Color.White, Normal = Vector3.UnitZ, Position = posi + 0 * Vector3.UnitZ });
            meshList.Add(new XNAControl.VertexPositionColorNormal() { Color = Color.White, Normal = Vector3.UnitZ, Position = posi + 1.5f * Vector3.UnitZ });

            meshList.Add(new XNAControl.VertexPositionColorNormal() { Color = Color.Black, Normal = Vector3.UnitZ, Position = posi + 1.5f * Vector3.UnitZ });
            meshList.Add(new XNAControl.VertexPositionColorNormal() { Color = Color.Black, Normal = Vector3.UnitZ, Position = posi + 3f * Vector3.UnitZ });


            // The buffer is sized to the list count (4) and filled from a copied array of the same
            // vertices.
            VertexBuffer = new VertexBuffer(XNAControl.getDevice(), XNAControl.VertexPositionColorNormal.VertexDeclaration, meshList.Count(), BufferUsage.WriteOnly);
            VertexBuffer.SetData(meshList.Select(x => new XNAControl.VertexPositionColorNormal() { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());
        }
        /// <summary>
        /// Repeats the constructor's geometry for a new position, radius and color, but keeps the
        /// Main field already set. Each call creates a new sphere and a new vertex buffer.
        /// </summary>
        public void update(Vector3 posi, float rad, XNAControl XNAControl, Color color)
        {
            this.sphere = new Sphere(posi, rad, XNAControl, color);

            myVector3 = new MyVector3
            {
                X = posi.X,
                Y = posi.Y,
                Z = posi.Z
            };
            Radio = rad;

            List<XNAControl.VertexPositionColorNormal> meshList = new List<XNAControl.VertexPositionColorNormal>();

            meshList.Add(new XNAControl.VertexPositionColorNormal() { Color = Color.White, Normal = Vector3.UnitZ, Position = posi + 0 * Vector3.UnitZ });
            meshList.Add(new XNAControl.VertexPositionColorNormal() { Color = Color.White, Normal = Vector3.UnitZ, Position = posi + 1.5f * Vector3.UnitZ });

            meshList.Add(new XNAControl.VertexPositionColorNormal() { Color = Color.Black, Normal = Vector3.UnitZ, Position = posi + 1.5f * Vector3.UnitZ });
            meshList.Add(new XNAControl.VertexPositionColorNormal() { Color = Color.Black, Normal = Vector3.UnitZ, Position = posi + 3f * Vector3.UnitZ });


            VertexBuffer = new VertexBuffer(XNAControl.getDevice(), XNAControl.VertexPositionColorNormal.VertexDeclaration, meshList.Count(), BufferUsage.WriteOnly);
            VertexBuffer.SetData(meshList.Select(x => new XNAControl.VertexPositionColorNormal() { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());
            // Lines whose p1 or p2 is this same instance rebuild themselves, so they follow the
            // point to its new position.
            foreach (Line line in XNAControl.getMain().getTerrain().GeometricalLines)
            {
                if (line.p1 == this || line.p2 == this)
                {
                    line.update();
                }
            }
            // Redraws the circle at the new sphere position with the radius it already has.
            // updateCircle() reads the Main field, so this needs an object built by the full
            // constructor or by getCopy.
            if (circleRadio > 0.1f)
            {
                updateCircle();
            }
        }

        /// <summary>
        /// Both color methods act on the existing sphere and leave the marker buffer unchanged.
        /// </summary>
        public void updateColor(Color color)
        {
            this.sphere.update(color);
        }

        public void updateColorAndSize(Color color, float size)
        {
            this.sphere.update(color, size);
        }

        /// <summary>
        /// Uses the same hit test as verifyIfTouchme. On a hit it saves an undo state, then removes
        /// this point from the terrain points. It also removes every line that ends at it and, when
        /// set, drops it from its zone before refreshing that zone. Returns true only if it removed
        /// the point. Any exception inside is caught and reported as false.
        /// </summary>
        public bool tryDeleteMe(Point e, Main Main)
        {
            try
            {
                Vector3 point0 = new Vector3(myVector3.X, myVector3.Y, myVector3.Z);
                float ratio0 = Main.getXNA().getFactorBasedOnCam(point0);
                point0 = Main.getXNA().getProjectedPointFromRealToScreen(point0);
                // A hit needs projected Z below 1 and a screen distance under 0.3 times the camera
                // factor. For example, with a factor of 20 the cursor must be within 6 pixels of
                // the projected point.
                if (point0.Z < 1 && Vector2.Distance(new Vector2(point0.X, point0.Y), new Vector2(e.X, e.Y)) < 0.3f * ratio0)
                {

                    Main.UndoRedoClass.save();
                    // Where filters build new lists, so the terrain gets new list instances
                    // instead of being changed in place.
                    Main.getTerrain().GeometricalPoints = Main.getTerrain().GeometricalPoints.Where(x => x != this).ToList();
                    Main.getTerrain().GeometricalLines = Main.getTerrain().GeometricalLines.Where(x => x.p1 != this && x.p2 != this).ToList();
                    if (geometricalZone != null)
                    {
                        geometricalZone.Drawpoints = geometricalZone.Drawpoints.Where(x => x != this).ToList();
                        geometricalZone.update(geometricalZone.Drawpoints);
                    }

                    return true;
                }

            }
            catch
            {

            }

            return false;

        }

        /// <summary>
        /// Same test as tryDeleteMe but with no side effects. An exception counts as a miss.
        /// </summary>
        public bool verifyIfTouchme(Point e, Main Main)
        {
            try
            {
                Vector3 point0 = new Vector3(myVector3.X, myVector3.Y, myVector3.Z);
                float ratio0 = Main.getXNA().getFactorBasedOnCam(point0);
                point0 = Main.getXNA().getProjectedPointFromRealToScreen(point0);
                if (point0.Z < 1 && Vector2.Distance(new Vector2(point0.X, point0.Y), new Vector2(e.X, e.Y)) < 0.3f * ratio0)
                {
                    return true;
                }

            }
            catch
            {

            }

            return false;
        }

        /// <summary>
        /// Same test with the caller's multiplier in place of 0.3. A distance of 0.5 with a factor
        /// of 20 gives a 10-pixel threshold.
        /// </summary>
        public bool verifyIfTouchme(Point e, Main Main, float distance)
        {
            try
            {
                Vector3 point0 = new Vector3(myVector3.X, myVector3.Y, myVector3.Z);
                float ratio0 = Main.getXNA().getFactorBasedOnCam(point0);
                point0 = Main.getXNA().getProjectedPointFromRealToScreen(point0);
                if (point0.Z < 1 && Vector2.Distance(new Vector2(point0.X, point0.Y), new Vector2(e.X, e.Y)) < ratio0 * distance)
                {
                    return true;
                }

            }
            catch
            {

            }

            return false;
        }
        /// <summary>
        /// Builds a new menu on each call and centers it on location using the menu's size at that
        /// moment. The handlers run against this DrawPoint, and the menu is kept in MyRadialMenu so
        /// the click handler can dispose it when a click fails.
        /// </summary>
        public void radialMenu(System.Drawing.Point location)
        {
            try
            {

                RadialMenu myRadialMenu = new RadialMenu();
                myRadialMenu.Location = new System.Drawing.Point(location.X - myRadialMenu.Width / 2, location.Y - myRadialMenu.Height / 2);
                myRadialMenu.Colors.RadialMenuBackground = System.Drawing.Color.Transparent;
                myRadialMenu.Colors.RadialMenuInactiveBorder = System.Drawing.Color.FromArgb(237, 125, 49);
                myRadialMenu.SubMenuEdgeWidth = 10;
                myRadialMenu.Visible = false;
                myRadialMenu.Diameter = 150;
                myRadialMenu.ItemClick += new System.EventHandler(this.RadialMenuItemClick);
                myRadialMenu.MenuOpened += new System.EventHandler(this.RadialMenuOpened);
                myRadialMenu.MenuClosed += new System.EventHandler(this.RadialMenuClosed);

                // Item Name values are the keys that RadialMenuItemClick switches on. Renaming one
                // without changing its case stops that action.
                RadialMenuItem centerItem3 = new RadialMenuItem();
                centerItem3.Text = "";
                centerItem3.Name = "move";
                centerItem3.Image = Resources.RadialMove;
                centerItem3.Tooltip = "Move Point";
                myRadialMenu.Items.Add(centerItem3);

                centerItem3 = new RadialMenuItem();
                centerItem3.Text = "";
                centerItem3.Name = "delete";
                centerItem3.Tooltip = "Delete Point";
                centerItem3.Image = Resources.RadialDelete;
                myRadialMenu.Items.Add(centerItem3);


                centerItem3 = new RadialMenuItem();
                centerItem3.Text = "";
                centerItem3.Name = "reload";
                centerItem3.Tooltip = "Clear All Points";
                centerItem3.Image = Resources.RadialClearAll;
                myRadialMenu.Items.Add(centerItem3);

                centerItem3 = new RadialMenuItem();
                centerItem3.Text = "";
                centerItem3.Name = "coordinates";
                centerItem3.Tooltip = "Coordinates";
                centerItem3.Image = Resources.RadialLocation;

                // Only the coordinates item turns off AutoCollapseOnClick.
                centerItem3.AutoCollapseOnClick = false;

                myRadialMenu.Items.Add(centerItem3);

                // The menu is hosted on the XNA control, so it shares that control's coordinate
                // space with the click location.
                Main.getXNA().Controls.Add(myRadialMenu);

                myRadialMenu.IsOpen = true;
                MyRadialMenu = myRadialMenu;
            }
            catch
            {

            }

        }
        /// <summary>
        /// Disposes the menu that raised the event, so a closed menu is not reused. The next
        /// radialMenu call builds a new one.
        /// </summary>
        void RadialMenuClosed(object sender, EventArgs e)
        {

            try
            {
                (sender as RadialMenu).Dispose();
            }
            catch
            {

            }

        }

        void RadialMenuOpened(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Dispatches on the clicked item's Name. Any exception disposes the stored menu instead of
        /// being rethrown.
        /// </summary>
        void RadialMenuItemClick(object sender, EventArgs e)
        {

            try
            {
                switch ((sender as RadialMenuItem).Name)
                {


                    // Same removal steps as tryDeleteMe, without the hit test.
                    case "delete":
                        this.Main.UndoRedoClass.save();
                        Main.getTerrain().GeometricalPoints = Main.getTerrain().GeometricalPoints.Where(x => x != this).ToList();
                        Main.getTerrain().GeometricalLines = Main.getTerrain().GeometricalLines.Where(x => x.p1 != this && x.p2 != this).ToList();
                        if (geometricalZone != null)
                        {
                            geometricalZone.Drawpoints = geometricalZone.Drawpoints.Where(x => x != this).ToList();
                            geometricalZone.update(geometricalZone.Drawpoints);
                        }
                        break;
                    // Redraws the point in red with radius 0.3 at its current sphere position,
                    // then marks it as the terrain's point to move.
                    case "move":
                        update(this.sphere.Position, 0.3f, Main.getXNA(), Color.Red);
                        this.Main.getTerrain().GeometricalPointToMove = this;
                        break;
                    // Runs only after the user confirms. It saves an undo state first, removes
                    // zones whose Drawpoints contain this point, and then empties the terrain's
                    // point and line lists.
                    case "reload":
                        if (MessageBox.Show("Delete all points?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            this.Main.UndoRedoClass.save();
                            for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                            {
                                if (Main.getTerrain().GeometricalZone[i].Drawpoints.Any(x => x == this))
                                {
                                    Main.getTerrain().GeometricalZone.RemoveAt(i);
                                }
                            }
                            Main.getTerrain().GeometricalPoints.Clear();
                            Main.getTerrain().GeometricalLines.Clear();
                        }

                        break;
                    // Disposes the geometricPointChangeCoordinate controls found on the XNA
                    // control. It then adds a new editor for this point at (150,150) and brings it
                    // to the front.
                    case "coordinates":
                        for (int i = 0; i < Main.getXNA().Controls.Count; i++)
                            if (Main.getXNA().Controls[i].GetType() == typeof(geometricPointChangeCoordinate))
                            {
                                Main.getXNA().Controls[i].Dispose();
                            }
                        geometricPointChangeCoordinate UCEdits = new geometricPointChangeCoordinate(Main, this);
                        Main.getXNA().Controls.Add(UCEdits);
                        UCEdits.BringToFront();
                        UCEdits.Location = new System.Drawing.Point(150, 150);
                        break;
                }
            }
            catch
            {
                MyRadialMenu.Dispose();
            }

        }
        /// <summary>
        /// Sets circleRadio from the screen distance between positionScreen and the projected
        /// sphere center, divided by the camera factor to get world units. For example, 50 pixels
        /// with a factor of 25 gives a radius of 2. Radii under 0.1 clear both circle buffers
        /// instead of building geometry.
        /// </summary>
        public void updateCircle(Vector3 positionScreen)
        {
            Vector3 actualPosition = sphere.Position;
            actualPosition = Main.getXNA().getProjectedPointFromRealToScreen(actualPosition);
            float ratio0 = Main.getXNA().getFactorBasedOnCam(sphere.Position);
            circleRadio = Vector2.Distance(new Vector2(positionScreen.X, positionScreen.Y), new Vector2(actualPosition.X, actualPosition.Y)) / ratio0;
            if (circleRadio < 0.1f)
            {
                VertexBufferCircuference = null;
                VertexBufferCircle = null;
                return;
            }
            // First pair: from the center raised by 3 on Z to the rim point at angle 0. Then 36
            // pairs, each spanning 10 degrees of the rim. i=0 covers 0 to 10 degrees and i=35
            // covers 350 to 360, so the buffer holds 74 vertices.
            List<XNAControl.VertexPositionColorNormal> meshList = new List<XNAControl.VertexPositionColorNormal>();

            meshList.Add(new XNAControl.VertexPositionColorNormal() { Color = Color.Black, Normal = Vector3.UnitZ, Position = sphere.Position + Vector3.UnitZ * 3f });
            meshList.Add(new XNAControl.VertexPositionColorNormal() { Color = Color.Black, Normal = Vector3.UnitZ, Position = sphere.Position + Vector3.UnitZ * 3f + Vector3.UnitX * circleRadio });

            for (int i = 0; i < 36; i++)
            {
                // The angle in degrees is i*10, and dividing by 180d before multiplying by PI
                // converts it to radians in double precision.
                meshList.Add(new XNAControl.VertexPositionColorNormal() { Color = Color.Black, Normal = Vector3.UnitZ, Position = sphere.Position + Vector3.UnitZ * 3f + new Vector3((float)Math.Cos(i * 10 / 180d * Math.PI), (float)Math.Sin(i * 10 / 180d * Math.PI), 0f) * circleRadio });
                meshList.Add(new XNAControl.VertexPositionColorNormal() { Color = Color.Black, Normal = Vector3.UnitZ, Position = sphere.Position + Vector3.UnitZ * 3f + new Vector3((float)Math.Cos((i + 1) * 10 / 180d * Math.PI), (float)Math.Sin((i + 1) * 10 / 180d * Math.PI), 0f) * circleRadio });
            }
            VertexBufferCircuference = new VertexBuffer(Main.getXNA().getDevice(), XNAControl.VertexPositionColorNormal.VertexDeclaration, meshList.Count(), BufferUsage.WriteOnly);
            VertexBufferCircuference.SetData(meshList.Select(x => new XNAControl.VertexPositionColorNormal() { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());
        }
        /// <summary>
        /// Rebuilds the circle from the stored circleRadio and the current sphere position, with
        /// the same geometry as the overload above. update calls it after a move.
        /// </summary>
        public void updateCircle()
        {

            if (circleRadio < 0.1f)
            {
                VertexBufferCircuference = null;
                VertexBufferCircle = null;
                return;
            }
            List<XNAControl.VertexPositionColorNormal> meshList = new List<XNAControl.VertexPositionColorNormal>();

            meshList.Add(new XNAControl.VertexPositionColorNormal() { Color = Color.Black, Normal = Vector3.UnitZ, Position = sphere.Position + Vector3.UnitZ * 3f });
            meshList.Add(new XNAControl.VertexPositionColorNormal() { Color = Color.Black, Normal = Vector3.UnitZ, Position = sphere.Position + Vector3.UnitZ * 3f + Vector3.UnitX * circleRadio });

            for (int i = 0; i < 36; i++)
            {
                meshList.Add(new XNAControl.VertexPositionColorNormal() { Color = Color.Black, Normal = Vector3.UnitZ, Position = sphere.Position + Vector3.UnitZ * 3f + new Vector3((float)Math.Cos(i * 10 / 180d * Math.PI), (float)Math.Sin(i * 10 / 180d * Math.PI), 0f) * circleRadio });
                meshList.Add(new XNAControl.VertexPositionColorNormal() { Color = Color.Black, Normal = Vector3.UnitZ, Position = sphere.Position + Vector3.UnitZ * 3f + new Vector3((float)Math.Cos((i + 1) * 10 / 180d * Math.PI), (float)Math.Sin((i + 1) * 10 / 180d * Math.PI), 0f) * circleRadio });
            }
            VertexBufferCircuference = new VertexBuffer(Main.getXNA().getDevice(), XNAControl.VertexPositionColorNormal.VertexDeclaration, meshList.Count(), BufferUsage.WriteOnly);
            VertexBufferCircuference.SetData(meshList.Select(x => new XNAControl.VertexPositionColorNormal() { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());
        }

        /// <summary>
        /// Returns a new DrawPoint with copied value fields and a sphere from sphere.getCopy().
        /// Main, the menu, the zone and the three vertex buffers are the same object references as
        /// the source. Replacing a buffer field on one object therefore leaves the other's field
        /// unchanged, while both start out sharing the buffer objects.
        /// </summary>
        public DrawPoint getCopy()
        {
            return new DrawPoint()
            {
                circleRadio = circleRadio,
                geometricalZone = geometricalZone,
                Main = Main,
                myRadialMenu = myRadialMenu,
                myVector3 = myVector3,
                radio = radio,
                sphere = sphere.getCopy(),
                VertexBuffer = VertexBuffer,
                VertexBufferCircle = VertexBufferCircle,
                VertexBufferCircuference = VertexBufferCircuference
            };
        }

    }
}
