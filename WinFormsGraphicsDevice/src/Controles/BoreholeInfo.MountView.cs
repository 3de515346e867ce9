/*
 * Sets up the camera of the XNA view `xnaBoreholeInfo1` for one borehole and lets the user step
 * between boreholes. `mountView` picks the mode from toggle buttons: `buttonItem1` gives a
 * perspective view, and the other buttons give one of three orthographic views at the same
 * `vAngle` but different horizontal headings. The orthographic views center the target on the
 * hole's points, size `Radio` and check that collar and toe land on screen. `updateView`, the
 * arrow-button handlers and `refreshWithNewChargeRule` all work on the shared `BoreholeSelected`
 * and `boreholes` fields; the handlers hand the chosen hole to `mount`. Each method swallows any
 * exception.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Controles
{
    public partial class BoreholeInfo : Form  
    {
        /// <summary>
        /// Builds the camera for `hole` in three stages: optional critical-burden calculation, a
        /// perspective default, then an orthographic branch chosen by the checked button. Each
        /// branch sets the target, heading and `Radio`, then calls `UpdateCamara`.
        /// </summary>
        private void mountView(Borehole hole,bool calculateCritical)
        {
            // Any exception here is dropped silently, so a failure partway leaves the camera with
            // whatever values were set before it.
            try
            {
                // With more than one borehole in `boreholes`, the method returns before `canDraw`
                // or any camera value is touched.
                if (boreholes.Count > 1)
                {
                    return;
                }
                xnaBoreholeInfo1.canDraw = true;
                if ((hole.LineNumber == 1 || hole.calculateProfile || hole.CalculateBurden) && calculateCritical)
                {
                    hole.calculateCriticalBurden();
                }
                // Midpoint of collar and toe. Example: Position (0,0,10) and toe (2,0,0) give
                // (1,0,5). Only the perspective mode keeps it, because the orthographic branches
                // assign a new target.
                Vector3 middle_point = hole.Position / 2 + hole.getToePosition() / 2;
                xnaBoreholeInfo1.target = middle_point;
                xnaBoreholeInfo1.start(this, Main, hole, Main.getTerrain().BoreholesList);
                // `way` is the horizontal offset the orthographic views are built from. When
                // collar and burden position coincide (length under 0.0001), that direction has no
                // length to normalize, so the mode is forced to perspective.
                Vector3 way = hole.Position - hole.PositionBurden;
                if (way.Length() < 0.0001f)
                {
                    buttonItem1.Checked = true;
                    buttonItem2.Checked = false;
                    buttonItem3.Checked = false;
                    buttonItem4.Checked = false;
                }
                if (buttonItem1.Checked)
                {
                    xnaBoreholeInfo1.PespectiveOrOrthographic1 = Configuration.VisionPespectiveOrthographic.Pespective;
                }
                else
                {
                    xnaBoreholeInfo1.PespectiveOrOrthographic1 = Configuration.VisionPespectiveOrthographic.Orthographic;
                    // In all three orthographic branches the point list, target, `Radio` and
                    // on-screen check are the same; they differ only in how the viewing direction
                    // is built from the burden direction.
                    if (buttonItem2.Checked)
                    {
                        List<Vector3> points = new List<Vector3>();
                        if (hole.LineNumber == 1)
                        {
                            points.AddRange(hole.ListPointsCB);
                            if (hole.ListPointsCB.Count == 0)
                            {
                                points.Add(hole.Position);
                            }
                        }
                        else
                        {
                            points.Add(hole.Position);
                        }
                        points.Add(hole.getToePosition());

                        xnaBoreholeInfo1.vAngle = 90;
                        Vector3 direction_spoken = new Vector3();
                        Vector3 perpendicular = new Vector3();
                        direction_spoken = hole.PositionBurden - hole.Position;
                        // Z is dropped so the direction and its perpendicular stay horizontal and
                        // the heading depends only on X and Y.
                        direction_spoken = new Vector3(direction_spoken.X, direction_spoken.Y, 0);
                        direction_spoken.Normalize();
                        // Example: a burden direction of (1,0,0) crossed with UnitZ gives
                        // (0,-1,0), which the heading code below turns into 270 degrees.
                        perpendicular = Vector3.Cross(direction_spoken, Vector3.UnitZ);
                        perpendicular.Normalize();
                        // Target is the center of the points' bounding box. Example: X values 0
                        // and 4, Y values 2 and 2, Z values 0 and 10 give (2,2,5).
                        xnaBoreholeInfo1.target = new Vector3(
                            points.Max(x => x.X) / 2 + points.Min(x => x.X) / 2,
                            points.Max(x => x.Y) / 2 + points.Min(x => x.Y) / 2,
                            points.Max(x => x.Z) / 2 + points.Min(x => x.Z) / 2
                            );
                       var middle_point1 = hole.Position;
                       var center_deepPoint = hole.getToePosition();
                        // These projections use the camera as it stood before this branch's
                        // heading is applied. The extents therefore come from the previous view,
                        // not the one being built.
                        var projectedPoints = points.Select(x => xnaBoreholeInfo1.getProjectedPointFromRealToScreen(x)).ToList();
                        var screenRatio = (float)xnaBoreholeInfo1.Width / xnaBoreholeInfo1.Height;
                        var dy = projectedPoints.Max(x => x.Y) - projectedPoints.Min(x => x.Y);
                        var dx = projectedPoints.Max(x => x.X) - projectedPoints.Min(x => x.X);
                        float factor=xnaBoreholeInfo1.getFactorBasedOnCam(hole.Position);
                        if (hole.LineNumber == 1)
                        {
                            xnaBoreholeInfo1.Radio = (dy>dx?dy:dx) / factor +1;
                        }
                        else
                        {
                            // For other holes the radius is the vertical depth plus 3. Example:
                            // collar Z 10 and toe Z 2 give 11.
                            xnaBoreholeInfo1.Radio = hole.Position.Z - hole.getToePosition().Z + 3;
                        }
                        var positio_3d = perpendicular  * (float)xnaBoreholeInfo1.Radio;
                        // Rounding X to five places keeps a normalized component such as 1.0000001
                        // inside the [-1, 1] range `Math.Acos` accepts; without it acos returns
                        // NaN.
                        float adjacent = (float)(Math.Acos(Math.Round(perpendicular.X,5)) / System.Math.PI * 180);
                        // When perpendicular points to negative Y the heading is mirrored to 360
                        // minus it. Example: X = 0 and Y = -1 give acos 90, then 270.
                        if (perpendicular.Y < 0)
                        {
                            adjacent = 360- adjacent;
                        }
                        
                        xnaBoreholeInfo1.HAngle = (float)adjacent;
                        xnaBoreholeInfo1.DiferenceTarget = new Vector3();
                        // The heading and target must be applied here, before collar and toe are
                        // projected, so the on-screen test below measures the new view.
                        xnaBoreholeInfo1.UpdateCamara();
                        var position = xnaBoreholeInfo1.getProjectedPointFromRealToScreen(hole.Position);
                        var point_in_catheter = xnaBoreholeInfo1.getProjectedPointFromRealToScreen(hole.getToePosition());
                        // If either end falls outside the control's width or height, the radius
                        // grows by 5 once. The check is not repeated, so a single step is all the
                        // correction made.
                        if (position.X > xnaBoreholeInfo1.Width || position.X < 0 || position.Y < 0 || position.Y > xnaBoreholeInfo1.Height
                            || point_in_catheter.X > xnaBoreholeInfo1.Width || point_in_catheter.X < 0 || point_in_catheter.Y < 0 ||
                            point_in_catheter.Y > xnaBoreholeInfo1.Height)
                        {
                            xnaBoreholeInfo1.Radio += 5;
                            xnaBoreholeInfo1.UpdateCamara();
                        }
                    }
                    else if (buttonItem3.Checked)
                    {
                        // The view from the opposite side to the `buttonItem2` branch.
                        List<Vector3> points = new List<Vector3>();
                        if (hole.LineNumber == 1)
                        {
                            points.AddRange(hole.ListPointsCB);
                            if (hole.ListPointsCB.Count == 0)
                            {
                                points.Add(hole.Position);
                            }
                        }
                        else
                        {
                            points.Add(hole.Position);
                        }
                        points.Add(hole.getToePosition());

                        xnaBoreholeInfo1.vAngle = 90;
                        Vector3 direction_spoken = new Vector3();
                        Vector3 perpendicular = new Vector3();
                        direction_spoken = hole.PositionBurden - hole.Position;
                        direction_spoken = new Vector3(direction_spoken.X, direction_spoken.Y, 0);
                        direction_spoken.Normalize();
                        // Reversing the cross product flips the side. Example: UnitZ crossed with
                        // (1,0,0) gives (0,1,0), heading 90 instead of 270.
                        perpendicular = Vector3.Cross( Vector3.UnitZ, direction_spoken);
                        perpendicular.Normalize();
                        xnaBoreholeInfo1.target = new Vector3(
                            points.Max(x => x.X) / 2 + points.Min(x => x.X) / 2,
                            points.Max(x => x.Y) / 2 + points.Min(x => x.Y) / 2,
                            points.Max(x => x.Z) / 2 + points.Min(x => x.Z) / 2
                            );
                        var middle_point1 = hole.Position;
                        var center_deepPoint = hole.getToePosition();
                        var projectedPoints = points.Select(x => xnaBoreholeInfo1.getProjectedPointFromRealToScreen(x)).ToList();
                        var screenRatio = (float)xnaBoreholeInfo1.Width / xnaBoreholeInfo1.Height;
                        var dy = projectedPoints.Max(x => x.Y) - projectedPoints.Min(x => x.Y);
                        var dx = projectedPoints.Max(x => x.X) - projectedPoints.Min(x => x.X);
                        float factor = xnaBoreholeInfo1.getFactorBasedOnCam(hole.Position);
                        if (hole.LineNumber == 1)
                        {
                            xnaBoreholeInfo1.Radio = (dy > dx ? dy : dx) / factor + 1;
                        }
                        else
                        {
                            xnaBoreholeInfo1.Radio = hole.Position.Z - hole.getToePosition().Z + 3;
                        }
                        var positio_3d = perpendicular * (float)xnaBoreholeInfo1.Radio;
                        float adjacent = (float)(Math.Acos(Math.Round(perpendicular.X, 5)) / System.Math.PI * 180);
                        // The same mirror test as in the other side views: a negative Y mirrors
                        // the acos heading to 360 minus it.
                        if (perpendicular.Y < 0)
                        {
                            adjacent = 360 - adjacent;
                        }

                        xnaBoreholeInfo1.HAngle = (float)adjacent;
                        xnaBoreholeInfo1.DiferenceTarget = new Vector3();
                        xnaBoreholeInfo1.UpdateCamara();
                        var position = xnaBoreholeInfo1.getProjectedPointFromRealToScreen(hole.Position);
                        var point_in_catheter = xnaBoreholeInfo1.getProjectedPointFromRealToScreen(hole.getToePosition());
                        if (position.X > xnaBoreholeInfo1.Width || position.X < 0 || position.Y < 0 || position.Y > xnaBoreholeInfo1.Height
                            || point_in_catheter.X > xnaBoreholeInfo1.Width || point_in_catheter.X < 0 || point_in_catheter.Y < 0 ||
                            point_in_catheter.Y > xnaBoreholeInfo1.Height)
                        {
                            xnaBoreholeInfo1.Radio += 5;
                            xnaBoreholeInfo1.UpdateCamara();
                        }
                    }
                    else
                    {
                        // Reached for `buttonItem4`, or when no orthographic button other than 2
                        // or 3 is checked.
                        List<Vector3> points = new List<Vector3>();
                        if (hole.LineNumber == 1)
                        {
                            points.AddRange(hole.ListPointsCB);
                            if (hole.ListPointsCB.Count == 0)
                            {
                                points.Add(hole.Position);
                            }
                        }
                        else
                        {
                            points.Add(hole.Position);
                        }
                        points.Add(hole.getToePosition());

                        xnaBoreholeInfo1.vAngle = 90;
                        Vector3 direction_spoken = new Vector3();
                        Vector3 perpendicular = new Vector3();
                        direction_spoken = hole.PositionBurden - hole.Position;
                        direction_spoken = new Vector3(direction_spoken.X, direction_spoken.Y, 0);
                        direction_spoken.Normalize();
                        // Looks along the burden direction itself. Example: (1,0,0) gives acos(1)
                        // = 0 degrees, and (0,-1,0) gives 90, mirrored to 270.
                        perpendicular = direction_spoken;
                        perpendicular.Normalize();
                        xnaBoreholeInfo1.target = new Vector3(
                            points.Max(x => x.X) / 2 + points.Min(x => x.X) / 2,
                            points.Max(x => x.Y) / 2 + points.Min(x => x.Y) / 2,
                            points.Max(x => x.Z) / 2 + points.Min(x => x.Z) / 2
                            );
                        var middle_point1 = hole.Position;
                        var center_deepPoint = hole.getToePosition();
                        var projectedPoints = points.Select(x => xnaBoreholeInfo1.getProjectedPointFromRealToScreen(x)).ToList();
                        var screenRatio = (float)xnaBoreholeInfo1.Width / xnaBoreholeInfo1.Height;
                        var dy = projectedPoints.Max(x => x.Y) - projectedPoints.Min(x => x.Y);
                        var dx = projectedPoints.Max(x => x.X) - projectedPoints.Min(x => x.X);
                        float factor = xnaBoreholeInfo1.getFactorBasedOnCam(hole.Position);
                        if (hole.LineNumber == 1)
                        {
                            xnaBoreholeInfo1.Radio = (dy > dx ? dy : dx) / factor + 1;
                        }
                        else
                        {
                            xnaBoreholeInfo1.Radio = hole.Position.Z - hole.getToePosition().Z + 3;
                        }
                        var positio_3d = perpendicular * (float)xnaBoreholeInfo1.Radio;
                        float adjacent = (float)(Math.Acos(Math.Round(perpendicular.X, 5)) / System.Math.PI * 180);
                        if (perpendicular.Y < 0)
                        {
                            adjacent = 360 - adjacent;
                        }

                        xnaBoreholeInfo1.HAngle = (float)adjacent;
                        xnaBoreholeInfo1.DiferenceTarget = new Vector3();
                        xnaBoreholeInfo1.UpdateCamara();
                        var position = xnaBoreholeInfo1.getProjectedPointFromRealToScreen(hole.Position);
                        var point_in_catheter = xnaBoreholeInfo1.getProjectedPointFromRealToScreen(hole.getToePosition());
                        if (position.X > xnaBoreholeInfo1.Width || position.X < 0 || position.Y < 0 || position.Y > xnaBoreholeInfo1.Height
                            || point_in_catheter.X > xnaBoreholeInfo1.Width || point_in_catheter.X < 0 || point_in_catheter.Y < 0 ||
                            point_in_catheter.Y > xnaBoreholeInfo1.Height)
                        {
                            xnaBoreholeInfo1.Radio += 5;
                            xnaBoreholeInfo1.UpdateCamara();
                        }
                    }
                }
                // This final update also applies the perspective setting, which no branch above
                // pushes to the camera.
                xnaBoreholeInfo1.UpdateCamara();
                xnaBoreholeInfo1.canDraw = true;
            }
            catch
            {
                
            }
        }
        /// <summary>
        /// Redraws the current hole without recomputing the critical burden.
        /// </summary>
        public void updateView()
        {
            mountView(BoreholeSelected,false);
        }
        /// <summary>
        /// Moves to the highest-numbered borehole below the selected one, wrapping to the highest
        /// overall. Example: numbers 1, 3, 7 with 3 selected give 1, and with 1 selected give 7. An
        /// empty list throws inside `Last`, and the catch drops it.
        /// </summary>
        private void buttonrowleft_Click(object sender, EventArgs e)
        {
            try
            {
                if (Main.getTerrain().BoreholesList.Any(x => x.Number < BoreholeSelected.Number))
                {
                    mount(Main.getTerrain().BoreholesList.Where(x => x.Number < BoreholeSelected.Number).OrderBy(x => x.Number).Last());
                }
                else
                {
                    mount(Main.getTerrain().BoreholesList.OrderBy(x => x.Number).Last());
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Moves to the lowest-numbered borehole above the selected one, wrapping to the lowest
        /// overall. Example: with 1, 3, 7 and 3 selected it picks 7, and with 7 selected it picks
        /// 1.
        /// </summary>
        private void buttonrowright_Click(object sender, EventArgs e)
        {
            try
            {
                if (Main.getTerrain().BoreholesList.Any(x => x.Number > BoreholeSelected.Number))
                {
                    mount(Main.getTerrain().BoreholesList.Where(x => x.Number > BoreholeSelected.Number).OrderBy(x => x.Number).First());
                }
                else
                {
                    mount(Main.getTerrain().BoreholesList.OrderBy(x => x.Number).First());
                }
            }
            catch
            {

            }
        
        }
        /// <summary>
        /// Re-mounts only when exactly one borehole is shown, the same single-hole case `mountView`
        /// requires; otherwise nothing is redrawn.
        /// </summary>
        public void refreshWithNewChargeRule()
        {
            try
            {
                if (boreholes.Count == 1)
                {
                    mount(BoreholeSelected);
                }
            }
            catch
            {
            }
        }
    }
}
