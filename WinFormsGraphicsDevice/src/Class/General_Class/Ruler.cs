/*
 * Models a measuring line between two 3D points, with an azimuth, an optional text label and
 * display toggles, stored in the terrain's RulerList. Either end can be tied to a borehole, and
 * the P1/P2 getters then return the borehole's Position, or, when the matching down-hole flag is
 * set, its last bore-track point offset by Position (or its toe when the track is empty). The
 * static handlers take the Main form and a mouse point, project ruler ends to screen pixels and
 * hit-test them to add, toggle, remove or pick rulers. After an end changes, calculateAzimuth must
 * run so azimuth and TextPosition follow it.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using Point = System.Drawing.Point;

namespace WinFormsGraphicsDevice.Class.General_Class
{
    [Serializable]
    public class Ruler
    {
        /// <summary>
        /// Backing value for P1, read only while no borehole is associated with the first end.
        /// </summary>
        private Vector3 p1;
        private Vector3 p2;
        /// <summary>
        /// An empty string means no label; both tryTouchText overloads skip rulers whose Text is
        /// empty.
        /// </summary>
        public string Text = "";
        /// <summary>
        /// Set by calculateAzimuth from the horizontal direction P1 to P2.
        /// </summary>
        public double azimuth;
        public Vector3 color= new Vector3 (0,0,0);
        /// <summary>
        /// Scale applied to the size measured by the XNA font when hit-testing the label.
        /// </summary>
        public double fontSize = 0.5;
        public bool showP1, showP2, showTriangle;
        public Vector3 P1
        {
            // The borehole association takes priority over the stored field, so setting P1 has no
            // visible effect while BoreholeAssociated1 is non-null.
            get
            {
                if (BoreholeAssociated1 != null)
                    if (IsDownHole1)
                        if (BoreholeAssociated1.BoretrackMeasure.Count > 0)
                            return BoreholeAssociated1.Position + BoreholeAssociated1.BoretrackMeasure.Last();
                        else 
                            return BoreholeAssociated1.getToePosition();
                    else
                        return BoreholeAssociated1.Position;
                return p1;
            }
            set { p1 = value; }
        }
        public Vector3 P2
        {
            // Same resolution as P1, using the second borehole and IsDownHole2.
            get
            {
                if (BoreholeAssociated2 != null)
                    if (IsDownHole2)
                        if (BoreholeAssociated2.BoretrackMeasure.Count > 0)
                            return BoreholeAssociated2.Position + BoreholeAssociated2.BoretrackMeasure.Last();
                        else
                            return BoreholeAssociated2.getToePosition();
                    else
                        return BoreholeAssociated2.Position;
                else
                    return p2;
            }
            set { p2 = value; }
        }
        /// <summary>
        /// Filled by associateBorehole when a new ruler's ends fall on a borehole on screen.
        /// </summary>
        public Borehole BoreholeAssociated1 = null, BoreholeAssociated2 = null;
        /// <summary>
        /// Toggled by right-clicking an end; they only matter when the matching borehole is set.
        /// </summary>
        public bool IsDownHole1 = false, IsDownHole2 = false;
        /// <summary>
        /// Anchor of the label in world space, recomputed from the ends by calculateAzimuth.
        /// </summary>
        public Vector3 TextPosition = new Vector3(0,0,0);
        public Ruler(Vector3 p1, Vector3 p2)
        {
            // Copies go through the setters into the backing fields; no borehole is associated
            // yet, so the getters return them.
            this.P1 = new Vector3(p1.X, p1.Y, p1.Z);
            this.P2 = new Vector3(p2.X, p2.Y, p2.Z);
            calculateAzimuth();
            // Places the label three quarters of the way from p1 to p2 and half a unit up, e.g.
            // p1=(0,0,0), p2=(4,0,0) gives (3,0,0.5); this runs even if calculateAzimuth failed
            // before setting it.
            TextPosition = p1 * 0.25f + p2 * 0.75f + new Vector3(0, 0, 0.5f);
        }
        public void calculateAzimuth()
        {
            try
            {
                // Z is dropped so the azimuth measures only the horizontal direction between the
                // effective ends.
                Vector3 difVec = new Vector3 (P2.X, P2.Y,0)- new Vector3(P1.X, P1.Y, 0);
                difVec.Normalize();
                azimuth = Mathes.angleBetweenVectors(new Vector3(0, 1, 0), difVec);
                // The angle from the +Y axis does not show which side the line lies on, so
                // directions with negative X are mirrored; if the helper gives 90 for a line
                // pointing to -X, the stored value becomes 270.
                if (difVec.X < 0)
                    this.azimuth = 360 - azimuth;
                // Kept here so any caller that moves an end also moves the label.
                TextPosition = P1 * 0.25f + P2 * 0.75f + new Vector3(0, 0, 0.5f);
            }
            catch
            {

            }
        }
        public static void tryAddRuler(Main Main)
        {
            try
            {
                // RulerPosition collects the two picked world points; nothing happens until both
                // exist.
                if (Main.RulerPosition.Count != 2)
                    return;
                // The undo snapshot is taken before the length check, so it is recorded even when
                // the ruler is then rejected.
                Main.UndoRedoClass.save();
                Vector3 P1 = Main.getXNA().getProjectedPointFromRealToScreen(Main.RulerPosition[0]);
                Vector3 P2 = Main.getXNA().getProjectedPointFromRealToScreen(Main.RulerPosition[1]);
                Vector2 P1_ = new Vector2(P1.X,P1.Y);
                Vector2 P2_ = new Vector2(P2.X, P2.Y);
                // Ends closer than 20 pixels on screen are not turned into a ruler, and
                // RulerPosition is left as it is in that case.
                if (Vector2.Distance(P1_, P2_) < 20)
                    return;
                Main.getTerrain().RulerList.Add(new Ruler(Main.RulerPosition[0], Main.RulerPosition[1]));
                // The new ruler is the last list entry, so it is the one tied to boreholes under
                // its ends.
                Main.getTerrain().RulerList.Last().associateBorehole(Main);
                // Cleared only after a ruler is added, ready for the next pair of picks.
                Main.RulerPosition = new List<Vector3>();
            }
            catch
            {

            }
        }
        public void associateBorehole(Main Main)
        {
            try
            {
                // Each end is projected to pixels and passed, with its world point, to the
                // borehole lookup; the returned value replaces any earlier association.
                var P1 = Main.getXNA().getProjectedPointFromRealToScreen(this.P1);
                BoreholeAssociated1 = Borehole.verifyPointGetBorehole(new Point((int)P1.X, (int)P1.Y), Main, this.P1);
                var P2 = Main.getXNA().getProjectedPointFromRealToScreen(this.P2);
                BoreholeAssociated2 = Borehole.verifyPointGetBorehole(new Point((int)P2.X, (int)P2.Y), Main, this.P2);
            }
            catch
            {

            }
        }
        public static void tryLeftClick(Main Main, Point e)
        {
            try
            {
                // Every ruler is tested, so overlapping rulers under the click are all toggled.
                for (int i = 0; i < Main.getTerrain().RulerList.Count; i++)
                {
                    Ruler ruler = Main.getTerrain().RulerList[i];

                    Vector3 P1 = Main.getXNA().getProjectedPointFromRealToScreen(ruler.P1);
                    Vector3 P2 = Main.getXNA().getProjectedPointFromRealToScreen(ruler.P2);
                    P1 = new Vector3(P1.X, P1.Y, 0);
                    P2 = new Vector3(P2.X, P2.Y, 0);

                    // A click within 15 pixels of either projected end flips both end markers
                    // together and skips the segment test for that ruler.
                    if (Vector3.Distance(P1, new Vector3(e.X, e.Y, 0)) < 15 || Vector3.Distance(P2, new Vector3(e.X, e.Y, 0)) < 15)
                    {
                        ruler.showP1 = !ruler.showP1;
                        ruler.showP2 = !ruler.showP2;
                        continue;
                    }
                    // On-segment test: the click's projection must lie within 15 pixels of the
                    // click, and its distances to both ends must add up to the segment length
                    // within 0.1; with ends (0,0) and (10,0), a projection at (12,0) gives
                    // 12+2=14, not 10, so it is outside.
                    var Projected = Mathes.projectionPointInLine(new Vector3(e.X, e.Y, 0), P1, P2);
                    if (Vector3.Distance(Projected, new Vector3(e.X, e.Y, 0)) < 15)
                        if (Math.Abs(Vector3.Distance(P1, Projected) + Vector3.Distance(P2, Projected) - Vector3.Distance(P1, P2)) < 0.1)
                        {
                            ruler.showTriangle = !ruler.showTriangle;
                            continue;
                        }

                }
            } 
            catch
            {

            }
        }
        public static bool tryRightClick(Main Main, Point e)
        {
            try
            {
                List<int> It_toRemove = new List<int>();
                for (int i = 0; i < Main.getTerrain().RulerList.Count; i++)
                {
                    Ruler ruler = Main.getTerrain().RulerList[i];

                    Vector3 P1 = Main.getXNA().getProjectedPointFromRealToScreen(ruler.P1);
                    Vector3 P2 = Main.getXNA().getProjectedPointFromRealToScreen(ruler.P2);
                    P1 = new Vector3(P1.X, P1.Y, 0);
                    P2 = new Vector3(P2.X, P2.Y, 0);
                    // An end only reacts to a right-click when a borehole is tied to it; the first
                    // matching end ends the whole call with true.
                    if (ruler.BoreholeAssociated1 != null)
                        if (Vector3.Distance(new Vector3(P1.X, P1.Y, 0), new Vector3(e.X, e.Y, 0)) < 15)
                        {
                            ruler.IsDownHole1=!ruler.IsDownHole1;
                            // These assignments write the backing field; while the borehole stays
                            // associated the getter already returns the same point from the flag.
                            if (!ruler.IsDownHole1)
                                ruler.P1 = ruler.BoreholeAssociated1.Position;
                            else
                                if(ruler.BoreholeAssociated1.BoretrackMeasure.Count>0)
                                    ruler.P1 = ruler.BoreholeAssociated1.BoretrackMeasure.Last()+ ruler.BoreholeAssociated1.Position;
                            else
                                    ruler.P1 = ruler.BoreholeAssociated1.getToePosition();
                            ruler.calculateAzimuth();
                            return true;
                        }
                    if (ruler.BoreholeAssociated2 != null)
                        if (Vector3.Distance(new Vector3(P2.X, P2.Y, 0), new Vector3(e.X, e.Y, 0)) < 15)
                        {
                            ruler.IsDownHole2 = !ruler.IsDownHole2;
                            if (!ruler.IsDownHole2)
                                ruler.P2 = ruler.BoreholeAssociated2.Position;
                            else
                                if (ruler.BoreholeAssociated2.BoretrackMeasure.Count > 0)
                                ruler.P2 = ruler.BoreholeAssociated2.BoretrackMeasure.Last() + ruler.BoreholeAssociated2.Position;
                            else
                                ruler.P2 = ruler.BoreholeAssociated2.getToePosition();
                            ruler.calculateAzimuth();
                            return true;
                        }

                    // Rulers hit on their segment are only collected here, so the list is not
                    // changed during the loop.
                    Vector3 Projected = Mathes.projectionPointInLine(new Vector3(e.X, e.Y, 0), P1, P2);
                    if (Vector3.Distance(Projected, new Vector3(e.X, e.Y, 0)) < 15)
                        if (Math.Abs(Vector3.Distance(P1, Projected) + Vector3.Distance(P2, Projected) - Vector3.Distance(P1, P2)) < 0.1)
                            It_toRemove.Add(i);

                }
                // One undo snapshot covers all removals from a single click.
                if (It_toRemove.Count > 0)
                    Main.UndoRedoClass.save();
                // Removing from the highest collected index down keeps the remaining indices
                // valid.
                for (int i = It_toRemove.Count - 1; i >= 0; i--)
                    Main.getTerrain().RulerList.RemoveAt(It_toRemove[i]);
            }
            catch
            {

            }
            // Returns false both when nothing was hit and when rulers were removed; only an end
            // toggle returns true.
            return false;
        }

        public static Ruler tryDoubleClick(Main Main, Point e)
        {
            try
            {
                // Returns the first ruler whose segment or label is under the point, or null if
                // none.
                for (int i = 0; i < Main.getTerrain().RulerList.Count; i++)
                {
                    Ruler ruler = Main.getTerrain().RulerList[i];

                    Vector3 P1 = Main.getXNA().getProjectedPointFromRealToScreen(ruler.P1);
                    Vector3 P2 = Main.getXNA().getProjectedPointFromRealToScreen(ruler.P2);
                    P1 = new Vector3(P1.X, P1.Y, 0);
                    P2 = new Vector3(P2.X, P2.Y, 0);

                    var Projected = Mathes.projectionPointInLine(new Vector3(e.X, e.Y, 0), P1, P2);
                    if (Vector3.Distance(Projected, new Vector3(e.X, e.Y, 0)) < 15)
                        if (Math.Abs(Vector3.Distance(P1, Projected) + Vector3.Distance(P2, Projected) - Vector3.Distance(P1, P2)) < 0.1)
                            return ruler;  

                    if (ruler.tryTouchText(Main, e, true))
                        return ruler;  
                }
            }
            catch
            {

            }
            return null;
        }

        /// <summary>
        /// The label's hit box is centred horizontally on the projected TextPosition and spans one
        /// scaled text height above and below it; a 100x20 measured size with fontSize 0.5 gives X
        /// within 25 pixels and Y within 10 pixels of that point.
        /// </summary>
        public static Ruler tryTouchText(Main Main, Point e)
        {
            try
            {
                for (int i = 0; i < Main.getTerrain().RulerList.Count; i++)
                {
                    Ruler ruler = Main.getTerrain().RulerList[i];
                    if (ruler.Text != "")
                    {
                        Vector3 P1 = Main.getXNA().getProjectedPointFromRealToScreen(ruler.TextPosition);
                        var txSize = Main.getXNA().font.MeasureString(ruler.Text);
                        txSize *= (float)ruler.fontSize;
                        if (e.X >= P1.X - txSize.X / 2 && e.X <= P1.X + txSize.X / 2)
                            if (e.Y >= P1.Y - txSize.Y && e.Y <= P1.Y + txSize.Y)

                                return ruler;
                    }

                }
            }
            catch
            {

            }
            return null;
        }
        /// <summary>
        /// Same box test as the static overload, for this ruler only.
        /// </summary>
        public bool tryTouchText(Main Main, Point e, bool onlyOne)
        {
            try
            {
                if (this.Text != "")
                {
                    Vector3 P1 = Main.getXNA().getProjectedPointFromRealToScreen(TextPosition);
                    var txSize = Main.getXNA().font.MeasureString(Text);
                    txSize *= (float)fontSize;
                    if (e.X >= P1.X - txSize.X / 2 && e.X <= P1.X + txSize.X / 2)
                        if (e.Y >= P1.Y - txSize.Y && e.Y <= P1.Y + txSize.Y)
                            return true;
                }
            }
            catch
            {

            }
            return false;
        }

        /// <summary>
        /// Recomputes azimuth and label position for every ruler, picking up any movement of
        /// associated boreholes through the P1/P2 getters.
        /// </summary>
        public static void updateAllAzimuth(Main Main)
        {
            try
            {
                for (int i = 0; i < Main.getTerrain().RulerList.Count; i++)
                {
                    Ruler ruler = Main.getTerrain().RulerList[i];
                    ruler.calculateAzimuth();
                }
            }
            catch
            {

            }
        }
        public Ruler getCopy()
        {
            // The constructor receives the effective ends, so a copy of a borehole-tied ruler
            // stores the borehole positions in its own fields; the initializer then overwrites the
            // constructor's azimuth and TextPosition with this ruler's values.
            return new Ruler(P1, P2)
            {
                azimuth = this.azimuth,
                showP1 = this.showP1,
                showP2 = this.showP2,
                showTriangle = this.showTriangle,
                BoreholeAssociated1 = this.BoreholeAssociated1,
                IsDownHole1 = this.IsDownHole1,
                BoreholeAssociated2 = this.BoreholeAssociated2,
                IsDownHole2 = this.IsDownHole2,
                Text = this.Text,
                TextPosition = new Vector3(TextPosition.X,TextPosition.Y,TextPosition.Z),
                color = new Vector3(this.color.X,this.color.Y,this.color.Z),
                fontSize = this.fontSize
            };
        }
    }
}
