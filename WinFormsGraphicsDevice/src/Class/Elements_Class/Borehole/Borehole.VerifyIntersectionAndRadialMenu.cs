/*
 * Handles a borehole's screen hit-testing, points along its axis, colour refresh, copying,
 * deletion, rotation preview and radial context menus. Each hit test projects a world point to
 * screen space with the XNA control and compares pixel distances against a radius derived from the
 * hole diameter and the ZoomBoreholeDiameter setting. Colour refresh uses two BackgroundWorkers:
 * one cancels and waits out any running recolour, and its completion starts a fresh one.
 * deleteBorehole and rotateBorehole read and change the terrain's shared BoreholesList. Each
 * radial menu is added to the XNA control, stored in MyRadialMenu and disposed when it closes.
 */
using DevComponents.DotNetBar;
using IxMilia.Dxf.Entities;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using netDxf.Entities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Text = netDxf.Entities.Text;
using Point = System.Drawing.Point;
using Color = System.Drawing.Color;
using DevComponents.DotNetBar.Controls;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Controles.Garvobex;
using static WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;

namespace WinFormsGraphicsDevice.Class.Elements_Class.Borehole
{
    public partial class Borehole : IDisposable
    {
        /// <summary>
        /// Requests a recolour of every void and charge cylinder; repeated calls while a refresh is
        /// pending merge into the next run, because that run reads the lists as they are when it
        /// starts.
        /// </summary>
        public void updateColor()
        {
            // Both workers are created together on the first call, so a non-null Semaforo worker
            // means the colour worker exists too.
            if (BackgroundWorkerChangeColorSemaforo == null)
            {

                BackgroundWorkerChangeColorSemaforo = new BackgroundWorker();
                BackgroundWorkerChangeColorSemaforo.RunWorkerCompleted += BackgroundWorkerChangeColorSemaforo_RunWorkerCompleted;
                BackgroundWorkerChangeColorSemaforo.DoWork += BackgroundWorkerChangeColorSemaforo_DoWork;

                BackgroundWorkerChangeColor = new BackgroundWorker();
                BackgroundWorkerChangeColor.DoWork += BackgroundWorkerChangeColor_DoWork;
                BackgroundWorkerChangeColor.WorkerSupportsCancellation = true;
            }
            // If the Semaforo worker is already busy, this call is dropped; the restart it will
            // trigger already covers the request.
            if (!BackgroundWorkerChangeColorSemaforo.IsBusy)
                BackgroundWorkerChangeColorSemaforo.RunWorkerAsync();
        }

        /// <summary>
        /// Runs off the UI thread: asks the colour worker to cancel, then blocks until it reports
        /// it is no longer busy, so two recolours never overlap.
        /// </summary>
        private void BackgroundWorkerChangeColorSemaforo_DoWork(object sender, DoWorkEventArgs e)
        {
            if (BackgroundWorkerChangeColor.IsBusy)
                BackgroundWorkerChangeColor.CancelAsync();
            while (BackgroundWorkerChangeColor.IsBusy)
            {

            }
        } 
        /// <summary>
        /// Raised once the previous recolour has stopped; only then is a new recolour started,
        /// which keeps the cancel-then-restart order.
        /// </summary>
        private void BackgroundWorkerChangeColorSemaforo_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!BackgroundWorkerChangeColor.IsBusy)
                BackgroundWorkerChangeColor.RunWorkerAsync();
        }


        /// <summary>
        /// Voids are recoloured first, then charges; cancellation is checked before each element,
        /// so a cancelled run may leave some cylinders with the old colour until the next run.
        /// </summary>
        private void BackgroundWorkerChangeColor_DoWork(object sender, DoWorkEventArgs e)
        {
            for (int q = 0; q < CylindricalVoidList.Count; q++)
            {
                if (BackgroundWorkerChangeColor.CancellationPending)
                {
                    return;
                }
                // Voids need the hole type, line number and decksAux to pick their colour; charges
                // take no arguments.
                CylindricalVoidList[q].updateColor(this.type, LineNumber, decksAux);
            }
            for (int q = 0; q < cylindricalChargeList.Count; q++)
            {
                if (BackgroundWorkerChangeColor.CancellationPending)
                {
                    return;
                }
                cylindricalChargeList[q].updateColor();
            }
        }
        /// <summary>
        /// Builds a new hole at the given position with this hole's type and config.
        /// </summary>
        public Borehole Copy(Vector3 position)
        {

            Borehole nova = new Borehole(position, this.type, this.config);
            // A detonating time of -1 marks the copy as not yet timed, while the signal time is
            // carried over.
            nova.DetonatingTime = -1;
            nova.SignalTime = this.SignalTime;
            nova.LineNumber = this.LineNumber;
            nova.inholeDetonator = this.inholeDetonator;
            nova.chargeRuleCode = this.chargeRuleCode;
            nova.stemming = this.stemming;
            // update() runs on the copy before the charge rule is applied, so the charge cylinders
            // are computed on the refreshed hole using the rule code and stemming copied above.
            nova.update();
            ChargeRule.calculateChargeCylinder(nova.ChargeRuleCode, nova, Main.GetInstance().AllChargeRules);
            return nova;
        }

        /// <summary>
        /// Stops subdrilling short of the toe; for Length 12 and subdrilling 1 the point lies 11
        /// direction-lengths from the collar.
        /// </summary>
        public Vector3 getBenchPosition()
        {
            return Position + directionBorehole * (Length - subdrilling);
        }

        /// <summary>
        /// Design toe from the straight direction, ignoring any boretrack measurement.
        /// </summary>
        public Vector3 getToePosition()
        {
            return Position + (directionBorehole * Length);
        }

        /// <summary>
        /// Prefers the last boretrack sample, stored as an offset from the collar Position; with no
        /// samples it falls back to the design toe.
        /// </summary>
        public Vector3 getToeRealPosition()
        {
            if (boretrackMeasure.Count > 0)
                return this.Position + this.boretrackMeasure.Last();

            return Position + (directionBorehole * Length);
        }

        public Vector3 getPositionAfterStemming()
        {
            // Normalizes the stored direction in place, so the field stays a unit vector for later
            // calls and the result is exactly stemming units from the collar.
            directionBorehole.Normalize();
            return Position + directionBorehole * (stemming);
        }
        /// <summary>
        /// World-space hit test used by rotateBorehole: the radius is found by projecting a second
        /// point offset along X and measuring the projected gap, so it tracks perspective at the
        /// hole.
        /// </summary>
        public bool verifyIntersection(Vector3 pos)
        {
            Vector3 posCentroDoCirculo = this.Position;
            // Offset is half the diameter times the zoom factor; with diameter 0.2 and zoom 10 the
            // edge point lies 1 unit along X.
            Vector3 posExtremidade = new Vector3(posCentroDoCirculo.X + (this.Diameter / 2 * Main.GetInstance().getConfiguration().ZoomBoreholeDiameter), posCentroDoCirculo.Y, posCentroDoCirculo.Z);
            posCentroDoCirculo = Main.GetInstance().getXNA().getProjectedPointFromRealToScreen(posCentroDoCirculo);
            posExtremidade = Main.GetInstance().getXNA().getProjectedPointFromRealToScreen(posExtremidade);
            float raioCirculo = Vector2.Distance(new Vector2(posCentroDoCirculo.X, posCentroDoCirculo.Y), new Vector2(posExtremidade.X, posExtremidade.Y));

            Vector3 ponto = pos;
            ponto = Main.GetInstance().getXNA().getProjectedPointFromRealToScreen(ponto);
            // Only screen X and Y are compared; the projected depth is ignored.
            if (Vector2.Distance(new Vector2(posCentroDoCirculo.X, posCentroDoCirculo.Y), new Vector2(ponto.X, ponto.Y)) > raioCirculo)
                return false;
            else return true;
        }
        /// <summary>
        /// Mouse hit test on the collar with a fixed 10-pixel margin.
        /// </summary>
        public bool verifyIntersection(Point e)
        {
            Vector3 posCentroDoCirculo = this.Position;

            // Screen radius is diameter/2 × zoom scaled by the camera factor at the collar instead
            // of projecting an edge point.
            float transf = Main.GetInstance().getXNA().getFactorBasedOnCam(posCentroDoCirculo);

            posCentroDoCirculo = Main.GetInstance().getXNA().getProjectedPointFromRealToScreen(posCentroDoCirculo);
            float raioCirculo = transf * this.diameter / 2 * Main.GetInstance().getConfiguration().ZoomBoreholeDiameter;

            // Subtracting 10 widens the target: for a 6-pixel radius, a click 15 pixels away gives
            // 5, which is not above 6, so it counts as a hit.
            if (Vector2.Distance(new Vector2(posCentroDoCirculo.X, posCentroDoCirculo.Y), new Vector2(e.X, e.Y)) - 10 > raioCirculo)
                return false;
            else return true;
        }

        /// <summary>
        /// Returns the same projected centre and radius that the point hit tests use, so callers
        /// can draw or test against identical geometry.
        /// </summary>
        public (Vector3, float) GetScreenPosition()
        {
            Vector3 posCentroDoCirculo = this.Position;

            float transf = Main.GetInstance().getXNA().getFactorBasedOnCam(posCentroDoCirculo);

            posCentroDoCirculo = Main.GetInstance().getXNA().getProjectedPointFromRealToScreen(posCentroDoCirculo);
            float raioCirculo = transf * this.diameter / 2 * Main.GetInstance().getConfiguration().ZoomBoreholeDiameter;

            return (posCentroDoCirculo, raioCirculo);
        }

        /// <summary>
        /// Same test as the 10-pixel overload but with a caller-supplied margin; a negative value
        /// shrinks the target.
        /// </summary>
        public bool verifyIntersectionTollerance(Point e, float tollerance)
        {
            Vector3 posCentroDoCirculo = this.Position;

            float transf = Main.GetInstance().getXNA().getFactorBasedOnCam(posCentroDoCirculo);

            posCentroDoCirculo = Main.GetInstance().getXNA().getProjectedPointFromRealToScreen(posCentroDoCirculo);
            float raioCirculo = transf * this.diameter / 2 * Main.GetInstance().getConfiguration().ZoomBoreholeDiameter;

            if (Vector2.Distance(new Vector2(posCentroDoCirculo.X, posCentroDoCirculo.Y), new Vector2(e.X, e.Y)) - tollerance > raioCirculo)
                return false;
            else return true;
        }

        /// <summary>
        /// Narrows candidates through MouseBoxDivision at the current mouse world position, then
        /// returns the first hole whose circle contains the click, in list order.
        /// </summary>
        public static Borehole verifyPointGetBorehole(Point e, Main Main)
        {
            try
            {
                List<Borehole> holes = Main.getXNA().MouseEvents.MouseBoxDivision.GetHoles(Main.getXNA().MouseEvents.MouseActualPositionV3);
                foreach (Borehole hole in holes)
                {
                    if (hole.verifyIntersection(e))
                        return hole;
                }
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Same search, but the spatial lookup uses the given world position instead of the mouse
        /// position.
        /// </summary>
        public static Borehole verifyPointGetBorehole(Point e, Main Main,Vector3 positionToCheck)
        {
            try
            {
                List<Borehole> holes = Main.getXNA().MouseEvents.MouseBoxDivision.GetHoles(positionToCheck);
                foreach (Borehole hole in holes)
                {
                    if (hole.verifyIntersection(e))
                        return hole;
                }
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Tests a grip drawn 2.5 units from the collar, rotated by the negated boretrack azimuth
        /// with Mathes.RotationXYbyAnyDegrees; a hit needs the click strictly within 20 pixels.
        /// </summary>
        public bool verifyIntersectionBoretrackAzimuth(Point e)
        {
            Vector3 posCentroDoCirculo = new Vector3();

            posCentroDoCirculo = Position + Mathes.RotationXYbyAnyDegrees(Vector3.UnitY * 2.5f, Vector3.Zero, -(float)BoretrackAzimuth);

            posCentroDoCirculo = Main.GetInstance().getXNA().getProjectedPointFromRealToScreen(posCentroDoCirculo);

            if (Vector2.Distance(new Vector2(posCentroDoCirculo.X, posCentroDoCirculo.Y), new Vector2(e.X, e.Y)) < 20)
                return true;
            return false;
        }

        /// <summary>
        /// Tests the burden or spacing marker, but its radius still comes from this hole's diameter
        /// and zoom, with the same 10-pixel margin.
        /// </summary>
        public bool verifyIntersectionBurdenSpacingPosition(Point e, bool isBurden)
        {
            Vector3 posCentroDoCirculo = new Vector3();
            if (isBurden)
                posCentroDoCirculo = this.PositionBurden;
            else posCentroDoCirculo = this.PositionSpacing;

            float transf = Main.GetInstance().getXNA().getFactorBasedOnCam(posCentroDoCirculo);

            posCentroDoCirculo = Main.GetInstance().getXNA().getProjectedPointFromRealToScreen(posCentroDoCirculo);
            float raioCirculo = transf * this.diameter / 2 * Main.GetInstance().getConfiguration().ZoomBoreholeDiameter;

            if (Vector2.Distance(new Vector2(posCentroDoCirculo.X, posCentroDoCirculo.Y), new Vector2(e.X, e.Y)) - 10 > raioCirculo)
                return false;
            else return true;
        }

        /// <summary>
        /// Tests the design toe (Position + direction × Length), not the boretrack toe; there is no
        /// extra pixel margin.
        /// </summary>
        public bool verifyToeIntersection(Point e)
        {
            Vector3 posCentroDoCirculo = this.Position + directionBorehole * Length;
            Vector3 posExtremidade = new Vector3(posCentroDoCirculo.X + (this.Diameter / 2) * Main.GetInstance().getConfiguration().ZoomBoreholeDiameter, posCentroDoCirculo.Y, posCentroDoCirculo.Z);

            posCentroDoCirculo = Main.GetInstance().getXNA().getProjectedPointFromRealToScreen(posCentroDoCirculo);
            posExtremidade = Main.GetInstance().getXNA().getProjectedPointFromRealToScreen(posExtremidade);
            float raioCirculo = Vector2.Distance(new Vector2(posCentroDoCirculo.X, posCentroDoCirculo.Y), new Vector2(posExtremidade.X, posExtremidade.Y));

            if (Vector2.Distance(new Vector2(posCentroDoCirculo.X, posCentroDoCirculo.Y), new Vector2(e.X, e.Y)) > raioCirculo)
                return false;
            else return true;
        }

        /// <summary>
        /// Tests the same point as verifyToeIntersection, not getBenchPosition; unlike the other
        /// tests, a zoom of 0 is treated as 1, so the radius cannot collapse to zero.
        /// </summary>
        public bool verifyBenchAltitudIntersection(Point e)
        {
            Vector3 posCentroDoCirculo = this.Position + directionBorehole * Length;
            Vector3 posExtremidade = new Vector3(posCentroDoCirculo.X + ((this.Diameter / 2)) * (Main.GetInstance().getConfiguration().ZoomBoreholeDiameter == 0 ? 1 : Main.GetInstance().getConfiguration().ZoomBoreholeDiameter), posCentroDoCirculo.Y, posCentroDoCirculo.Z);

            posCentroDoCirculo = Main.GetInstance().getXNA().getProjectedPointFromRealToScreen(posCentroDoCirculo);
            posExtremidade = Main.GetInstance().getXNA().getProjectedPointFromRealToScreen(posExtremidade);
            float raioCirculo = Vector2.Distance(new Vector2(posCentroDoCirculo.X, posCentroDoCirculo.Y), new Vector2(posExtremidade.X, posExtremidade.Y));

            if (Vector2.Distance(new Vector2(posCentroDoCirculo.X, posCentroDoCirculo.Y), new Vector2(e.X, e.Y)) > raioCirculo)
                return false;
            else return true;
        }



        /// <summary>
        /// Removes the hole's connections first, passing saveUndoRedo through, then releases its
        /// rendering buffers and removes it from the terrain.
        /// </summary>
        public void deleteBorehole(bool saveUndoRedo = true)
        {
            Connection.deleteConnectionFromBorehole(this, Main.GetInstance(), saveUndoRedo);
            // The texture dictionary is replaced with an empty one so later lookups find nothing
            // instead of meeting null.
            if (HoleTextureControl != null)
            {
                HoleTextureControl.indexBuffer = null;
                HoleTextureControl.vertexBuffer = null;
                HoleTextureControl.bitmap = null;
                HoleTextureControl.texture = null;
                HoleTextureControl.texture = new Dictionary<string, Texture2D>();
            }
            this.VertexBufferBoretrack = null;
            this.VertexBufferCB = null;
            this.VertexBufferCharged = null;
            this.IndexBufferCB = null;
            this.IndexIndexBufferBoretrack = null;
            // The list is scanned from the end and matched by reference; only the first match is
            // removed, then the loop stops.
            for (int i = Main.GetInstance().getTerrain().BoreholesList.Count - 1; i >= 0; i--)
            {
                if (Main.GetInstance().getTerrain().BoreholesList[i] == this)
                {
                    for (int q = 0; q < this.cylindricalChargeList.Count; q++)
                    {
                        cylindricalChargeList[q].VertexBuffer = null;
                        cylindricalChargeList[q].IndexBuffer = null;
                    }
                    for (int q = 0; q < this.cylindricalVoidList.Count; q++)
                    {
                        cylindricalVoidList[q].VertexBuffer = null;
                        cylindricalVoidList[q].IndexBuffer = null;
                    }
                    // Cylinder buffers are cleared before the lists are replaced, so no old
                    // cylinder keeps GPU buffers from this hole.
                    cylindricalChargeList = new List<CylindricalCharge>();
                    cylindricalVoidList = new List<CylindricalVoid>();
                    BackgroundWorkerChangeColor?.Dispose();
                    BackgroundWorkerCalculateBurdenSpacing?.Dispose();
                    BackgroundWorkerCriticalBurdenOffSet?.Dispose();
                    BackgroundWorkerCriticalBurden?.Dispose();
                    BackgroundWorkerCalculateBurdenSpacingGeral?.Dispose();
                    bgCriticalBurden?.Dispose();
                    Main.GetInstance().getTerrain().BoreholesList.RemoveAt(i);
                    break;
                }
            }
            // Selection is refreshed after removal, then the hole disposes itself; both steps run
            // even if the hole was not found in the list.
            Main.GetInstance().updateSelectedHoles();
            Dispose();
        }

        /// <summary>
        /// Previews a rotation about center without moving the hole: a valid result is stored only
        /// in RotateProjection and Position is left unchanged.
        /// </summary>
        public void rotateBorehole(Vector3 center, float degrees)
        {
            Vector3 posBefore = Mathes.RotationXYbyAnyDegrees(this.Position, center, degrees);
            // The rotated XY point is dropped onto the terrain; if no terrain position is found,
            // nothing changes.
            FindAltitud.boolPlusPosition z = FindAltitud.GetXyzPosition(Main.GetInstance(), posBefore);
            if (z.founded)
            {
                bool allowPosition = true;
                // The new spot is refused if it falls inside the projected circle of any other
                // hole.
                for (int i = 0; i < Main.GetInstance().getTerrain().BoreholesList.Count; i++)
                {
                    Vector3 ponto = z.position;
                    if (Main.GetInstance().getTerrain().BoreholesList[i] != this && Main.GetInstance().getTerrain().BoreholesList[i].verifyIntersection(ponto))
                    {
                        allowPosition = false;
                        break;
                    }
                }
                if (allowPosition)
                    this.RotateProjection = z.position;
            }
        }

        /// <summary>
        /// Opens the main hole menu centred on the click; the control starts hidden and is shown by
        /// setting IsOpen after it is added.
        /// </summary>
        public void radialMenu(Point location)
        {

            RadialMenu rm = new RadialMenu();
            rm.Location = new System.Drawing.Point(location.X - rm.Width / 2, location.Y - rm.Height / 2);
            rm.Colors.RadialMenuBackground = Color.Transparent;
            rm.Colors.RadialMenuInactiveBorder = Color.FromArgb(237, 125, 49);
            rm.SubMenuEdgeWidth = 15;
            // Electronic detonators add an extra timing item, so the menu grows from 180 to 200
            // pixels to fit it.
            bool electrionic = false;
            //Adiciona os elementos
            if (inholeDetonator != null && inholeDetonator.TypeDetonator == typeOfDetonator.Electronic)
                electrionic = true;

            rm.Visible = false;
            rm.Diameter = electrionic ? 200 : 180;
            // All three menu kinds share these handlers, so clicks from any menu reach the same
            // RadialMenuItemClick.
            rm.ItemClick += RadialMenuItemClick;
            rm.MenuOpened += RadialMenuOpened;
            rm.MenuClosed += RadialMenuClosed;

            // Items have empty Text and are identified by Name, with Tooltip as their label; items
            // are added in the order they appear on the ring.
            RadialMenuItem item = new RadialMenuItem();
            item.Text = "";
            item.Name = "editHole";
            item.Image = Properties.Resources.Radialhole_edit_2;
            item.Tooltip = "Edit Hole";
            rm.Items.Add(item);


            RadialMenuItem item2 = new RadialMenuItem();
            item2.Text = "";
            item2.Name = "delete";
            item2.Tooltip = "Delete";
            item2.Image = Properties.Resources.Radialdelete_hole_2;
            rm.Items.Add(item2);

            RadialMenuItem item3 = new RadialMenuItem();
            item3.Text = "";
            item3.Name = "deck";
            item3.Tooltip = "Edit Deck";
            item3.Image = Properties.Resources.Radialedit_decking_2;
            rm.Items.Add(item3);

            RadialMenuItem item5 = new RadialMenuItem();
            item5.Text = "";
            item5.Name = "timing";
            item5.Tooltip = "Timing";
            item5.Image = Properties.Resources.Radialtiming;
            rm.Items.Add(item5);

            if (electrionic)
            {
                RadialMenuItem electrionicTiming = new RadialMenuItem();
                electrionicTiming.Text = "";
                electrionicTiming.Name = "electronic";
                electrionicTiming.Tooltip = "Electronic Timing";
                electrionicTiming.Image = Properties.Resources.radialDelay;
                rm.Items.Add(electrionicTiming);
            }

            RadialMenuItem item4 = new RadialMenuItem();
            item4.Text = "";
            item4.Name = "charge";
            item4.Tooltip = "Charge";
            item4.Image = Properties.Resources.RadialCharge;
            rm.Items.Add(item4);

            RadialMenuItem type = new RadialMenuItem();
            type.Text = "";
            type.Name = "type";
            type.Tooltip = "Type";
            type.Image = Properties.Resources.Radialholes_type;
            // Keeping the menu open on click lets the hole-type submenu of production, buffer,
            // contour and ghost be chosen.
            type.AutoCollapseOnClick = false;
            rm.Items.Add(type);

            //SubMenu de holes type
            RadialMenuItem sub = new RadialMenuItem();
            sub.Name = "production";
            sub.Text = "";
            sub.Tooltip = "Production Blastholes";
            sub.Image = Properties.Resources.edit_row;
            type.SubItems.Add(sub);

            sub = new RadialMenuItem();
            sub.Name = "buffer";
            sub.Text = "";
            sub.Tooltip = "Buffer Blastholes";
            sub.Image = Properties.Resources.Buffer_Blastholes;
            type.SubItems.Add(sub);

            sub = new RadialMenuItem();
            sub.Name = "contour";
            sub.Text = "";
            sub.Tooltip = "Contour Blastholes";
            sub.Image = Properties.Resources.Contour_Blastholes;
            type.SubItems.Add(sub);

            sub = new RadialMenuItem();
            sub.Name = "ghost";
            sub.Text = "";
            sub.Tooltip = "Ghost Blastholes";
            sub.Image = Properties.Resources.Ghost_Blasthole;
            type.SubItems.Add(sub);


            RadialMenuItem item10 = new RadialMenuItem();
            item10.Text = "";
            item10.Name = "first";
            item10.Tooltip = "First Borehole";
            item10.Image = Properties.Resources.RadialFirstBorehole;
            rm.Items.Add(item10);

            RadialMenuItem item11 = new RadialMenuItem();
            item11.Text = "";
            item11.Name = "move";
            item11.Tooltip = "Move";
            item11.Image = Properties.Resources.Radialmove_hole_2;
            rm.Items.Add(item11);

            // The menu becomes a child of the XNA control, so its Location is in that control's
            // client coordinates.
            Main.GetInstance().getXNA().Controls.Add(rm);
            rm.IsOpen = true;
            // Only the latest menu is kept here; each menu disposes itself on close through
            // RadialMenuClosed.
            MyRadialMenu = rm;
        }

        /// <summary>
        /// Smaller menu for the burden marker with reset, coordinates and size items.
        /// </summary>
        public void radialMenuBurden(Point location)
        {

            RadialMenu rm = new RadialMenu();
            rm.Location = new System.Drawing.Point(location.X - rm.Width / 2, location.Y - rm.Height / 2);
            rm.Colors.RadialMenuBackground = Color.Transparent;
            rm.Colors.RadialMenuInactiveBorder = Color.FromArgb(237, 125, 49);
            rm.SubMenuEdgeWidth = 10;

            rm.Visible = false;
            rm.Diameter = 140;
            rm.ItemClick += RadialMenuItemClick;
            rm.MenuOpened += RadialMenuOpened;
            rm.MenuClosed += RadialMenuClosed;

            RadialMenuItem item = new RadialMenuItem();
            item.Text = "";
            item.Name = "resetBurden";
            item.Image = Properties.Resources.RadialClearAll;
            item.Tooltip = "Reset Burden";
            rm.Items.Add(item);


            RadialMenuItem item10 = new RadialMenuItem();
            item10.Text = "";
            item10.Name = "locationBurden";
            item10.Tooltip = "Coordinates";
            item10.Image = Properties.Resources.RadialLocation;
            rm.Items.Add(item10);

            RadialMenuItem item2 = new RadialMenuItem();
            item2.Text = "";
            item2.Name = "sizeBurden";
            item2.Tooltip = "Size";
            item2.Image = Properties.Resources.radialSize;
            rm.Items.Add(item2);

            Main.GetInstance().getXNA().Controls.Add(rm);
            rm.IsOpen = true;
            MyRadialMenu = rm;
        }
        /// <summary>
        /// Mirror of the burden menu for the spacing marker, using spacing item names.
        /// </summary>
        public void radialMenuSpacing(Point location)
        {

            RadialMenu rm = new RadialMenu();
            rm.Location = new System.Drawing.Point(location.X - rm.Width / 2, location.Y - rm.Height / 2);
            rm.Colors.RadialMenuBackground = Color.Transparent;
            rm.Colors.RadialMenuInactiveBorder = Color.FromArgb(237, 125, 49);
            rm.SubMenuEdgeWidth = 10;

            rm.Visible = false;
            rm.Diameter = 140;
            rm.ItemClick += RadialMenuItemClick;
            rm.MenuOpened += RadialMenuOpened;
            rm.MenuClosed += RadialMenuClosed;

            RadialMenuItem item = new RadialMenuItem();
            item.Text = "";
            item.Name = "resetSpacing";
            item.Image = Properties.Resources.RadialClearAll;
            item.Tooltip = "Reset Spacing";
            rm.Items.Add(item);


            RadialMenuItem item10 = new RadialMenuItem();
            item10.Text = "";
            item10.Name = "locationSpacing";
            item10.Tooltip = "Coordinates";
            item10.Image = Properties.Resources.RadialLocation;
            rm.Items.Add(item10);

            RadialMenuItem item2 = new RadialMenuItem();
            item2.Text = "";
            item2.Name = "sizeSpacing";
            item2.Tooltip = "Size";
            item2.Image = Properties.Resources.radialSize;
            rm.Items.Add(item2);

            Main.GetInstance().getXNA().Controls.Add(rm);
            rm.IsOpen = true;
            MyRadialMenu = rm;
        }
        /// <summary>
        /// Each menu is disposed when it closes, so every opening builds a new control.
        /// </summary>
        private void RadialMenuClosed(object sender, EventArgs e)
        {
            (sender as RadialMenu).Dispose();
        }

        private void RadialMenuOpened(object sender, EventArgs e)
        {
        }
    }
}
