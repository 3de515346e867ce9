/*
 * Keeps an orbit camera around a target point in spherical form and turns it into the control's
 * view and projection matrices. HAngle is the angle around the Z axis and VAngle the angle down
 * from +Z, both in degrees, with Radio as the distance. getCameraPosition converts these to a
 * point, and UpdateCamara builds the matrices from that point. The centralizeView overloads move
 * the target to the centre of a point set, reset the angles and radius, then call UpdateCamara.
 * The setters only change state, and the control sees nothing until UpdateCamara runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Controles.Garvobex;

namespace WinFormsGraphicsDevice._3D_System
{
    public class Camera
    {
        Vector3 target = new Vector3(50, 50, 50);
        /// <summary>
        /// Default orbit state. With these values getCameraPosition returns about (50, 120.7,
        /// -20.7), since sin 135° ≈ 0.707, cos 135° ≈ -0.707 and cos 90° = 0.
        /// </summary>
        float HAngle = 90, VAngle = 135, Radio = 100;

        public Camera(){

        }

        public float getHAngle()
        {
            return this.HAngle;
        }

        public void setHAngle(float HAngle)
        {
            this.HAngle = HAngle;
        }

        public float getVAngle()
        {
            return this.VAngle;
        }

        public void setVAngle(float VAngle)
        {
            this.VAngle = VAngle;
        }

        public float getRadio()
        {
            return this.Radio;
        }

        public void setRadio(float Radio)
        {
            this.Radio = Radio;
        }

        public Vector3 getCameraPosition()
        {
            Vector3 pos;
            try
            {
                // Spherical to Cartesian with Z as the pole, after converting degrees to radians.
                // VAngle 0 puts the camera straight above the target, and 90 puts it on the
                // target's horizontal plane.
                pos = new Vector3(
                    (float)(Radio * Math.Sin(VAngle * Math.PI / 180.0) * Math.Cos(HAngle * Math.PI / 180.0)),
                    (float)(Radio * Math.Sin(VAngle * Math.PI / 180.0) * Math.Sin(HAngle * Math.PI / 180.0)),
                    (float)(Radio * Math.Cos(VAngle * Math.PI / 180.0))
                    );
                pos = pos + target;
            }
            catch
            {
                // Any failure yields the origin instead of an exception.
                pos = new Vector3();
            }
            return pos;
        }

        public Vector3 getTarget()
        {
            return target;
        }

        public void setTarget(Vector3 target)
        {
            this.target = target;
        }

        public void UpdateCamara(XNAControl XNAControl)
        {
            if (XNAControl.getMain() == null)
            {
                return;
            }
            try
            {
                float aspectRatio = XNAControl.Width / (float)XNAControl.Height;

                // Z is the up vector, so VAngle must stay off 0 and 180, where the view direction
                // would be parallel to it and CreateLookAt degenerates.
                XNAControl.setViewMatrix(Matrix.CreateLookAt(getCameraPosition(), target, Vector3.UnitZ));

                if (XNAControl.getMain().getConfiguration().getVisiond2D3D() == Configuration.Vision2D3D.Vision3D)
                {
                    if (XNAControl.getMain().getConfiguration().getPespectiveOrOrthographic() == Configuration.VisionPespectiveOrthographic.Pespective)
                    {
                        XNAControl.setProjectionMatrix(Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45.0f), aspectRatio, 0.1f, 5000.0f));
                    }
                    else
                    {
                        // tan 45° is 1, so the view spans 2 × Radio world units across and that
                        // width divided by the aspect ratio vertically. For example, Radio 100 on
                        // an 800×400 control gives 200 by 100, so zooming in this mode works by
                        // changing Radio.
                        XNAControl.setProjectionMatrix(Matrix.CreateOrthographic((float)Math.Tan(MathHelper.ToRadians(45.0f)) * Radio * 2, (float)Math.Tan(MathHelper.ToRadians(45.0f)) * Radio * 2 / aspectRatio, -50000.0f, 50000.0f));
                    }
                }
                else
                {
                    // 2D mode pins the camera almost straight above the target. The view matrix
                    // was already built above, so this value only takes effect on the next call.
                    VAngle = 0.01f;
                    XNAControl.setProjectionMatrix(Microsoft.Xna.Framework.Matrix.CreateOrthographic((float)Math.Tan(MathHelper.ToRadians(45.0f)) * Radio * 2, (float)Math.Tan(MathHelper.ToRadians(45.0f)) * Radio * 2 / aspectRatio, -50000.0f, 50000.0f));
                }

            }
            catch {

            }
            // Stamped even when matrix setup failed, since the catch above swallows errors.
            XNAControl.LastUpdate = DateTime.Now;
            if (Main.GetInstance(null).getConfiguration().getStatus() == Configuration.StatusTerrain.MWDDataShow)
            {
                if(Main.GetInstance(null).MWDView != null)
                {
                    // In the MWD data view, the arrow calculation state is reset and the arrows
                    // are recomputed after every camera update.
                    Main.GetInstance(null).MWDView.PlanesCalculation.Status = PlanesCalculation.statusPlanesCalculation.none;
                    Main.GetInstance(null).MWDView?.PlanesCalculation.CalculateArrows();
                }
            }
        }

        public void centralizeView(XNAControl XNAControl)
        {
            try
            {
                // The target becomes the centre of all triangulation vertices. Any exception is
                // swallowed and skips the rest of the reset.
                Vector3 c = Mathes.getCenterOfPoints(XNAControl.getMain().getTriangulation().getVertexs().Select(x => x.getPosition()).ToList());
                XNAControl.getCamera().setTarget(c);
                
                if (XNAControl.getMain().getConfiguration().getVisiond2D3D() == Configuration.Vision2D3D.Vision3D)
                {
                    // HAngle -90 places the camera on the -Y side of the target, since cos -90° =
                    // 0 and sin -90° = -1.
                    HAngle = -90;
                    VAngle = 45;
                    Radio = 100;
                }
                else
                {
                    HAngle = -90;
                    VAngle = 0.01f;
                    Radio = 100;
                }
                UpdateCamara(XNAControl);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Unlike the overload above, this one has no catch, so errors from the list or the
        /// configuration reach the caller.
        /// </summary>
        public void centralizeView(XNAControl XNAControl, List<Vector3> list, float radio)
        {
            Vector3 c = Mathes.getCenterOfPoints(list);
            XNAControl.getCamera().setTarget(c);
            this.Radio = radio;
            if (XNAControl.getMain().getConfiguration().getVisiond2D3D() == Configuration.Vision2D3D.Vision3D)
            {
                HAngle = -90;
                VAngle = 45;
                Radio = radio;
            }
            else
            {
                HAngle = -90;
                VAngle = 0.01f;
                Radio = radio;
            }
            UpdateCamara(XNAControl);
        }
    }
}
