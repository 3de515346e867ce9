/*
 * Drives the camera of the XNA view from mouse input: it orbits around the target, pans the
 * target, and runs timed animations toward a new target and radius. Rotate and Translate both
 * measure the pixel drag from MouseActualPosition. Each builds a sideways axis from the cross
 * product of the view vector with UnitZ and an upward axis perpendicular to both, then converts
 * pixels to world units through a projected one-unit step. MouseDownMiddle must run before a
 * perspective pan, because Translate reads the position and target it stores. The two animations
 * share newCamPositionCounter, newCamPosition and radioCamera: a counter above zero stops a new
 * animation from starting, and each tick handler sets it back to zero after 50 ticks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;
using static WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud;

namespace WinFormsGraphicsDevice.Class.Mouse_Class
{
    public partial class MouseEventsXNA
    {
        /// <summary>
        /// This is for rotating the camera around the object.
        /// </summary>
        /// <param name="e">Mouse event</param>
        public void Rotate(System.Drawing.Point e)
        {
            // Any exception silently ends this drag step, which can leave the horizontal angle
            // already changed and the vertical angle not.
            try
            {
                if (XNAControl.getMain().IsMovingBorehole) { return; }
                // MouseActualPosition is not updated here, so the caller must move it forward
                // after each call or the drag keeps adding up.
                float deltaX = e.X - this.MouseActualPosition.X;
                float deltaY = e.Y - this.MouseActualPosition.Y;
                // If the camera looks straight along Z, this cross product is zero and Normalize
                // yields NaN. The NaN checks on the angles below then skip the rotation.
                Microsoft.Xna.Framework.Vector3 direction = Microsoft.Xna.Framework.Vector3.Cross(XNAControl.getCamera().getCameraPosition() - XNAControl.getCamera().getTarget(), Microsoft.Xna.Framework.Vector3.UnitZ);

                direction.Normalize();
                Microsoft.Xna.Framework.Vector3 targetVector = Microsoft.Xna.Framework.Vector3.Cross(direction, XNAControl.getCamera().getCameraPosition() - XNAControl.getCamera().getTarget());

                targetVector.Normalize();

                Microsoft.Xna.Framework.Graphics.Viewport Viewport;
                Viewport = XNAControl.getDevice().Viewport;

                // With tan(pi/4) = 1, the orthographic box is 2 * radius wide and that width
                // divided by the aspect ratio high. For example, radius 100 and aspect 1.5 give
                // 200 by about 133.3.
                Microsoft.Xna.Framework.Vector3 a = Viewport.Project(direction, Microsoft.Xna.Framework.Matrix.CreateOrthographic((float)System.Math.Tan(System.Math.PI / 4) * XNAControl.getCamera().getRadio() * 2, (float)System.Math.Tan(System.Math.PI / 4) * XNAControl.getCamera().getRadio() * 2 / XNAControl.getDevice().Viewport.AspectRatio, -50000, 50000), XNAControl.getViewMatrix(), XNAControl.getWorldMatrix());
                Microsoft.Xna.Framework.Vector3 b = Viewport.Project(direction * 2, Microsoft.Xna.Framework.Matrix.CreateOrthographic((float)System.Math.Tan(System.Math.PI / 4) * XNAControl.getCamera().getRadio() * 2, (float)System.Math.Tan(System.Math.PI / 4) * XNAControl.getCamera().getRadio() * 2 / XNAControl.getDevice().Viewport.AspectRatio, -50000, 50000), XNAControl.getViewMatrix(), XNAControl.getWorldMatrix());
                // Despite the name, this is the number of pixels that one world unit along
                // direction covers. For example, a 200-unit-wide view on an 800-pixel viewport
                // gives 4.
                float worldSizeofPixel = Microsoft.Xna.Framework.Vector3.Distance(a, b);

                Microsoft.Xna.Framework.Vector3 actualVector = XNAControl.getCamera().getCameraPosition() - XNAControl.getCamera().getTarget();
                actualVector.Normalize();
                // Shifts the camera sideways by deltaX converted to world units, so 8 px at 4 px
                // per unit moves it 2 units. The angle between the old and new view directions
                // becomes the horizontal rotation.
                Microsoft.Xna.Framework.Vector3 newCameraDirection = XNAControl.getCamera().getCameraPosition() + 1 * direction * (deltaX / worldSizeofPixel) - XNAControl.getCamera().getTarget();
                newCameraDirection.Normalize();
                Microsoft.Xna.Framework.Vector3 newCameraDirection2 = XNAControl.getCamera().getCameraPosition() + 1 * (targetVector * (deltaY / worldSizeofPixel)) - XNAControl.getCamera().getTarget();
                newCameraDirection2.Normalize();
                float HAngleManage = Mathes.angleBetweenVectors(actualVector, newCameraDirection);
                float VAngleManage = Mathes.angleBetweenVectors(actualVector, newCameraDirection2);
                // angleBetweenVectors is unsigned, so the sign of deltaX chooses the turn
                // direction. Jumps of 50 px or more are ignored.
                if (!Single.IsNaN(HAngleManage) && !Single.IsInfinity(HAngleManage) && Math.Abs(deltaX) < 50)
                    XNAControl.getCamera().setHAngle(XNAControl.getCamera().getHAngle() - HAngleManage * Math.Sign(deltaX));

                // Vertical orbit applies only in 3D vision, and jumps over 80 px are ignored.
                if (!Single.IsNaN(VAngleManage) && !Single.IsInfinity(VAngleManage) && XNAControl.getMain().getConfiguration().getVisiond2D3D() == Configuration.Vision2D3D.Vision3D && Math.Abs(deltaY) <= 80)
                    XNAControl.getCamera().setVAngle(XNAControl.getCamera().getVAngle() - VAngleManage * Math.Sign(deltaY));
                // Keeps VAngle strictly between 0 and 180 with a 0.1 margin, so the view never
                // reaches the poles.
                if (XNAControl.getCamera().getVAngle() <= 0)//not 0 or less
                    XNAControl.getCamera().setVAngle(0.1f);
                if (XNAControl.getCamera().getVAngle() >= 180)// not 180 or more
                    XNAControl.getCamera().setVAngle(180f - .1f);

                XNAControl.getCamera().UpdateCamara(XNAControl);
            }
            catch { }
        }
        /// <summary>
        /// This is translating the camera and in the same way the Target.
        /// </summary>
        /// <param name="e">Mouse event</param>
        public void Translate(System.Drawing.Point e)
        {
            try
            {
                // Panning is blocked while a borehole is being moved.
                if (XNAControl.getMain().IsMovingBorehole) { return; }
                float deltaX = e.X - this.MouseActualPosition.X;
                float deltaY = e.Y - this.MouseActualPosition.Y;
                Microsoft.Xna.Framework.Vector3 direction = new Microsoft.Xna.Framework.Vector3(0, 0, 0), targetVector = new Microsoft.Xna.Framework.Vector3(0, 0, 0);
                Microsoft.Xna.Framework.Vector3 p1 = new Microsoft.Xna.Framework.Vector3(0, 0, 0);
                Microsoft.Xna.Framework.Vector3 p2 = new Microsoft.Xna.Framework.Vector3(0, 0, 0);
                // Orthographic mode takes its axes from the live camera. Perspective mode uses the
                // snapshot from MouseDownMiddle, so the axes and scale stay fixed for the whole
                // drag.
                if (XNAControl.getMain().getConfiguration().getPespectiveOrOrthographic() == Configuration.VisionPespectiveOrthographic.Orthographic)
                {
                    direction = Microsoft.Xna.Framework.Vector3.Cross(XNAControl.getCamera().getCameraPosition() - XNAControl.getCamera().getTarget(), Microsoft.Xna.Framework.Vector3.UnitZ);
                    direction.Normalize();
                    targetVector = Microsoft.Xna.Framework.Vector3.Cross(direction, XNAControl.getCamera().getCameraPosition() - XNAControl.getCamera().getTarget());
                    targetVector.Normalize();
                    // p1 and p2 are screen points one world unit apart along direction, so their
                    // distance is pixels per world unit.
                    p1 = XNAControl.getProjectedPointFromRealToScreen(direction + XNAControl.getCamera().getTarget());
                    p2 = XNAControl.getProjectedPointFromRealToScreen(direction * 2 + XNAControl.getCamera().getTarget());
                }
                else
                {
                    direction = Microsoft.Xna.Framework.Vector3.Cross(cameraPositionOnMiddleClick - cameraTargetOnMiddleClick, Microsoft.Xna.Framework.Vector3.UnitZ);
                    direction.Normalize();
                    targetVector = Microsoft.Xna.Framework.Vector3.Cross(direction, cameraPositionOnMiddleClick - cameraTargetOnMiddleClick);
                    targetVector.Normalize();
                    p1 = XNAControl.getProjectedPointFromRealToScreen(direction + cameraTargetOnMiddleClick);
                    p2 = XNAControl.getProjectedPointFromRealToScreen(cameraTargetOnMiddleClick);
                }
                float pixelMultipliyer = Microsoft.Xna.Framework.Vector3.Distance(p1, p2);
                // A zero value would divide by zero. Values wider than the control are also
                // rejected.
                if (pixelMultipliyer <= 0 || pixelMultipliyer > XNAControl.Width) { return; }
                // Catches a zero direction that Normalize turned into NaN before it reaches the
                // target.
                if (Single.IsNaN((direction / pixelMultipliyer * deltaX + targetVector / pixelMultipliyer * deltaY).X)) return;
                // Moves the target by the drag converted to world units. For example, 30 px at 10
                // px per unit moves it 3 units along direction.
                XNAControl.getCamera().setTarget(
                    XNAControl.getCamera().getTarget() +
                    direction / pixelMultipliyer * deltaX + targetVector / pixelMultipliyer * deltaY
                );

                XNAControl.getCamera().UpdateCamara(XNAControl);
                // In Pattern status with its arrow shown, the arrow is refreshed to follow the
                // panned view.
                if (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.Pattern && XNAControl.getMain().getTerrain().Pattern.DrawArrow)
                    XNAControl.getMain().getTerrain().Pattern.updateArow(XNAControl);
            }
            catch { }
        }
        /// <summary>
        /// Animation of camera position and distance
        /// </summary>
        /// <param name="position">final camera position</param>
        /// <param name="distance">final camera distance</param>
        public void animateCam(Microsoft.Xna.Framework.Vector3 position, float distance)
        {
            try
            {
                // The destination target is position raised by distance along Z.
                Microsoft.Xna.Framework.Vector3 direction = position + Microsoft.Xna.Framework.Vector3.UnitZ * distance - XNAControl.getCamera().getTarget();

                // Starts only when the target is more than one unit away and no animation is
                // running.
                if (direction.Length() > 1 && newCamPositionCounter == 0)
                {
                    // A new Timer is made for each animation, and the tick handler stops and
                    // disposes it.
                    Timer timer1 = new Timer();
                    timer1.Tick += new EventHandler(timer1_Tick);
                    timer1.Interval = 20;

                    // Splits the move into 50 equal steps. For example, 500 units gives 10 per
                    // tick, and at 20 ms per tick the move takes about a second.
                    float vectorLength = direction.Length() / 50;
                    direction.Normalize();
                    newCamPosition = direction * vectorLength;
                    newCamPositionCounter = 1;
                    // The radius step is subtracted on every tick, so it ends at distance. For
                    // example, going from 300 to 100 takes 4 per tick.
                    radioCamera = XNAControl.getCamera().getRadio() - distance;
                    radioCamera /= 50;
                    timer1.Start();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Each tick advances the target and radius by one precomputed step and redraws through
        /// UpdateCamara.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            XNAControl.getCamera().setTarget(XNAControl.getCamera().getTarget() + newCamPosition);
            XNAControl.getCamera().setRadio(XNAControl.getCamera().getRadio() - radioCamera);
            XNAControl.getCamera().UpdateCamara(XNAControl);
            newCamPositionCounter += 1;
            // The counter starts at 1, so it passes 50 after exactly 50 ticks. Resetting it to 0
            // allows the next animation.
            if (newCamPositionCounter > 50)
            {
                Timer timer1 = (Timer)sender;
                timer1.Stop();
                timer1.Dispose();
                newCamPositionCounter = 0;
            }
        }
        /// <summary>
        /// Animation sideview aimation
        /// </summary>
        /// <param name="position"> final camera position</param>
        /// <param name="vector"> camera direction</param>
        /// <param name="distance">distance to target</param>
        public void animateCamSideView(Microsoft.Xna.Framework.Vector3 position, Microsoft.Xna.Framework.Vector3 vector, float distance)
        {
            try
            {
                // Refuses to start while either animation is running.
                if (newCamPositionCounter > 0) { return; }
                // The destination target is position offset by vector times distance.
                Microsoft.Xna.Framework.Vector3 direction = position + vector * distance - XNAControl.getCamera().getTarget();
                if (newCamPositionCounter == 0)
                {
                    // Negative angles are moved into the 0 to 360 range before the steps toward
                    // the new angles are computed.
                    if (XNAControl.getCamera().getVAngle() < 0) { XNAControl.getCamera().setVAngle(360 + XNAControl.getCamera().getVAngle()); }
                    if (XNAControl.getCamera().getHAngle() < 0) { XNAControl.getCamera().setHAngle(360 + XNAControl.getCamera().getHAngle()); }
                    // Turns the unsigned angle from +X into a full-circle heading. For example,
                    // vector (0, -1, 0) gives 90, which becomes 270.
                    float hAngle = Mathes.angleBetweenVectors(vector, Microsoft.Xna.Framework.Vector3.UnitX);
                    if (vector.Y < 0) { hAngle = 360 - hAngle; }
                    Timer timer1 = new Timer();
                    timer1.Tick += new EventHandler(timer2_Tick);
                    timer1.Interval = 20;
                    float vectorLength = direction.Length() / 50;
                    direction.Normalize();
                    newCamPosition = direction * vectorLength;
                    newCamPositionCounter = 1;
                    radioCamera = XNAControl.getCamera().getRadio() - distance;
                    radioCamera /= 50;
                    // VAngle moves toward 90 over 50 ticks. For example, a start of 40 gives a
                    // step of -1, and subtracting it 50 times reaches 90.
                    vangleStep = (XNAControl.getCamera().getVAngle() - 90) / 50;
                    // HAngle moves to hAngle in the same way, so it ends exactly at the side-view
                    // heading.
                    hangleStep = (XNAControl.getCamera().getHAngle() - hAngle) / 50;
                    timer1.Start();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Works like timer1_Tick and also steps both angles, with the same 50-tick stop and reset.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            XNAControl.getCamera().setTarget(XNAControl.getCamera().getTarget() + newCamPosition);
            XNAControl.getCamera().setRadio(XNAControl.getCamera().getRadio() - radioCamera);
            XNAControl.getCamera().setVAngle(XNAControl.getCamera().getVAngle() - vangleStep);
            XNAControl.getCamera().setHAngle(XNAControl.getCamera().getHAngle() - hangleStep);
            XNAControl.getCamera().UpdateCamara(XNAControl);
            newCamPositionCounter += 1;
            if (newCamPositionCounter > 50)
            {
                newCamPositionCounter = 0;
                Timer timer1 = (Timer)sender;
                timer1.Stop();
                timer1.Dispose();
            }
        }
        /// <summary>
        /// This is for start panning the camera. This stores the actual position.
        /// </summary>
        /// <param name="e">Mouse event</param>
        public void MouseDownMiddle(System.Drawing.Point e)
        {
            try
            {
                // In TimeToolByClick status, a middle click returns the time and does not start a
                // pan.
                if (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.TimeToolByClick)
                {
                    XNAControl.getMain().ElectronicToolByClick.returnTime();
                    return;
                }
                // In EditPath status, a middle click that creates a connection rebuilds the path
                // order string. If no connection is made, the click falls through to panning.
                if (XNAControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.EditPath && XNAControl.getMain().EditPath.tryCreateConnection(e))
                {
                    XNAControl.getMain().mountPathOrderString();
                    return;
                }
                if (XNAControl.getMain().IsMovingBorehole) { return; }
                // Stores the camera position and target that Translate's perspective branch uses
                // for the rest of the drag.
                mouseActualPositionV3OnClick = MouseActualPositionV3OnClickMove;
                cameraPositionOnMiddleClick = XNAControl.getCamera().getCameraPosition();
                cameraTargetOnMiddleClick = XNAControl.getCamera().getTarget();
            }
            catch
            { }
        }
    }

}
