/*
 * Draws the MWD overlays of the 3D view: vertical and horizontal plane meshes, screen-space arrows
 * on those planes, a line between two picked points, red crosses on ghost boreholes, crack-radius
 * scale bars and detonating-time labels. Each method takes the XNAControl for the current frame
 * and reads shared state from the Main singleton: its PlanesCalculation, its MWDView (and that
 * view's own PlanesCalculation) and its configuration. drawMWDArrows calls drawLineMWD before any
 * status check, so the picked line is drawn in every status. The planes and the arrows are both
 * skipped while any of HoleTextureControl's four background workers is busy. Every method swallows
 * all exceptions, so a failure only drops the rest of that overlay for the frame.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Charts;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data.SqlServerCe;
using System.Linq;
using System.Management;
using System.Net.Http;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Controles.Garvobex;
using Microsoft.Xna.Framework.Input;
using Color = Microsoft.Xna.Framework.Color;

namespace WinFormsGraphicsDevice._3D_System
{
    public partial class DrawMethods
    {
        /// <summary>
        /// Draws the vertical plane mesh, then the horizontal one, and only while the terrain
        /// status is MWDDataShow. The vertical mesh is lit by vertex colours alone, while the
        /// horizontal mesh gets default lighting with the configured sun direction.
        /// </summary>
        public void DrawPlanesMWD(XNAControl xnaControl)
        {
            // Any exception, such as a disposed buffer, leaves the rest of this frame's planes
            // undrawn, with no error shown.
            try
            {
                if (xnaControl.getMain().getConfiguration().getStatus() != Configuration.StatusTerrain.MWDDataShow)
                    return;

                PlanesCalculation pcc = Main.GetInstance().PlanesCalculation;

                // CullMode.None draws both faces, so a plane stays visible from whichever side the
                // camera views it.
                RasterizerState rasterizerStateTexture1 = new RasterizerState
                {
                    CullMode = CullMode.None
                };
                // A null MWDView counts as hidden.
                if (Main.GetInstance().MWDView?.visibleVertical1 ?? false)
                {
                    xnaControl.getDevice().RasterizerState = rasterizerStateTexture1;
                    xnaControl.getDevice().DepthStencilState = DepthStencilState.Default;
                    xnaControl.getDevice().BlendState = BlendState.AlphaBlend;

                    xnaControl.effectTexturePlanes.View = xnaControl.getViewMatrix();
                    xnaControl.effectTexturePlanes.Projection = xnaControl.getProjectionMatrix();
                    xnaControl.effectTexturePlanes.World = xnaControl.getWorldMatrix();
                    // Opacity comes from Main's PlanesCalculation even though the horizontal mesh
                    // below is looked up through MWDView's PlanesCalculation.
                    xnaControl.effectTexturePlanes.Alpha = Main.GetInstance().PlanesCalculation.opacity;

                    // The effect is shared between both planes, so lighting is switched off here
                    // explicitly; the horizontal branch leaves it switched on for the next frame.
                    xnaControl.effectTexturePlanes.VertexColorEnabled = true;
                    xnaControl.effectTexturePlanes.LightingEnabled = false;

                    // Both dictionary levels are checked, first parameter and then keyVertical1,
                    // so a missing entry skips the vertical plane without throwing.
                    if (pcc.planesPropertiesInformationVertical1.ContainsKey(pcc.parameter) && pcc.planesPropertiesInformationVertical1[pcc.parameter].ContainsKey(pcc.keyVertical1))
                    {
                        // Only Item4 (vertex buffer) and Item5 (index buffer) of the cached tuple
                        // are used for drawing.
                        Tuple<List<Vector3>, List<int>, List<double>, VertexBuffer,
                    IndexBuffer, Vector3> res = pcc.planesPropertiesInformationVertical1[pcc.parameter][pcc.keyVertical1];
                        foreach (EffectPass pass in xnaControl.effectTexturePlanes.CurrentTechnique.Passes)
                        {
                            pass.Apply();
                            xnaControl.getDevice().Indices = res.Item5;
                            xnaControl.getDevice().SetVertexBuffer(res.Item4);
                            // A triangle list uses three indices per triangle, so the primitive
                            // count is IndexCount / 3; for example, 600 indices give 200
                            // triangles.
                            xnaControl.getDevice().DrawIndexedPrimitives(Microsoft.Xna.Framework.Graphics.PrimitiveType.TriangleList, 0, 0, res.Item4.VertexCount, 0, res.Item5.IndexCount / 3);

                        }


                    }
                }
                if (Main.GetInstance().MWDView?.visibleHorizontal ?? false)
                {

                    // With no MWDView, key 0 is used, and the lookup below then returns.
                    double keyPlane = Main.GetInstance().MWDView?.keyPlane ?? 0;

                    // Comparing with "!= true" treats a null dictionary and a missing key alike.
                    // This returns from the whole method, but the vertical plane has already been
                    // drawn by then.
                    if (Main.GetInstance().MWDView?.PlanesCalculation.GetTextureParameter()?.ContainsKey(keyPlane) != true)
                        return;
                    // A busy worker may still be rebuilding these buffers, so nothing is drawn
                    // until all four are idle.
                    if ((HoleTextureControl.bgw1?.IsBusy ?? false) || (HoleTextureControl.bgw2?.IsBusy ?? false) || (HoleTextureControl.bgw3?.IsBusy ?? false) || (HoleTextureControl.bgw4?.IsBusy ?? false))
                        return;
                    rasterizerStateTexture1 = new RasterizerState
                    {
                        CullMode = CullMode.None
                    };
                    xnaControl.getDevice().RasterizerState = rasterizerStateTexture1;
                    xnaControl.getDevice().DepthStencilState = DepthStencilState.Default;
                    xnaControl.getDevice().BlendState = BlendState.AlphaBlend;
                    // Item1 is the vertex buffer and Item2 the index buffer of the horizontal
                    // mesh.
                    var textureParameter = Main.GetInstance().MWDView?.PlanesCalculation.GetTextureParameter()[keyPlane];
                    xnaControl.effectTexturePlanes.LightingEnabled = true;
                    xnaControl.effectTexturePlanes.View = xnaControl.getViewMatrix();
                    xnaControl.effectTexturePlanes.Projection = xnaControl.getProjectionMatrix();
                    xnaControl.effectTexturePlanes.World = xnaControl.getWorldMatrix();
                    xnaControl.effectTexturePlanes.Alpha = Main.GetInstance().PlanesCalculation.opacity;
                    xnaControl.effectTexturePlanes.VertexColorEnabled = true;
                    // EnableDefaultLighting sets up the standard light rig. The lines after it
                    // then zero the specular, lower the ambient to 0.3 and aim light 0 along the
                    // configured sun vector.
                    xnaControl.effectTexturePlanes.EnableDefaultLighting();
                    xnaControl.effectTexturePlanes.SpecularColor = Vector3.Zero;
                    xnaControl.effectTexturePlanes.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                    xnaControl.effectTexturePlanes.DirectionalLight0.Enabled = true;
                    xnaControl.effectTexturePlanes.DirectionalLight0.Direction = xnaControl.getMain().getConfiguration().getSun();
                    // Lerping white with white gives white, so the diffuse colour is plain white
                    // whatever the amount.
                    xnaControl.effectTexturePlanes.DirectionalLight0.DiffuseColor = Color.Lerp(Color.White, Color.White, 0.5f).ToVector3();

                    foreach (EffectPass pass in xnaControl.effectTexturePlanes.CurrentTechnique.Passes)
                    {
                        pass.Apply();
                        xnaControl.getDevice().Indices = textureParameter.Item2;
                        xnaControl.getDevice().SetVertexBuffer(textureParameter.Item1);
                        xnaControl.getDevice().DrawIndexedPrimitives(Microsoft.Xna.Framework.Graphics.PrimitiveType.TriangleList, 0, 0, textureParameter.Item1.VertexCount, 0, textureParameter.Item2.IndexCount / 3);

                    }
                }

            }
            catch (Exception )
            {

            }

        }
        /// <summary>
        /// Draws an arrow on screen from each visible plane's centre point to its head point: a
        /// shaft plus two wings meeting at the head. The picked line is drawn first and on its own,
        /// before the status check.
        /// </summary>
        public void drawMWDArrows(XNAControl xnaControl)
        {
            try
            {
                drawLineMWD(xnaControl);
                if (xnaControl.getMain().getConfiguration().getStatus() != Configuration.StatusTerrain.MWDDataShow)
                    return;


                double keyPlane = Main.GetInstance().MWDView?.keyPlane ?? 0;
                // The arrows are drawn only when the horizontal texture for the current key
                // exists, even for the vertical arrow.
                if (Main.GetInstance().MWDView?.PlanesCalculation.GetTextureParameter()?.ContainsKey(keyPlane) != true) 
                    return;

                if ((HoleTextureControl.bgw1?.IsBusy ?? false) || (HoleTextureControl.bgw2?.IsBusy ?? false) || (HoleTextureControl.bgw3?.IsBusy ?? false) || (HoleTextureControl.bgw4?.IsBusy ?? false))
                    return;
                // No arrows are drawn while the plane calculation is running, since the centre and
                // head points may be mid-update.
                if (Main.GetInstance().MWDView?.PlanesCalculation.Status != PlanesCalculation.statusPlanesCalculation.calculating)
                {
                    if (Main.GetInstance().MWDView?.visibleHorizontal ?? false)
                    {
                        // Arrows shorter than 0.01 are skipped; this also keeps Normalize from
                        // being called on a zero-length vector.
                        if (Vector3.Distance(Main.GetInstance().MWDView?.PlanesCalculation.centerPlane2D ?? Vector3.Zero, Main.GetInstance().MWDView?.PlanesCalculation.headUp2D ?? Vector3.Zero) > 0.01f)
                        {
                            // Pink marks the plane being edited in the "up" status; otherwise the
                            // arrow is blue.
                            Color colorLines = Main.GetInstance().MWDView?.PlanesCalculation.Status == PlanesCalculation.statusPlanesCalculation.up ? Color.LightPink : Color.Blue;

                            Vector2 point1 = new Vector2(Main.GetInstance().MWDView.PlanesCalculation.centerPlane2D.X, Main.GetInstance().MWDView.PlanesCalculation.centerPlane2D.Y);
                            Vector2 point2 = new Vector2(Main.GetInstance().MWDView.PlanesCalculation.headUp2D.X, Main.GetInstance().MWDView.PlanesCalculation.headUp2D.Y);
                            // The vector runs from the head back toward the centre, is made unit
                            // length, and is scaled to 10 screen units as the wing length. For
                            // example, centre (0,0) and head (50,0) give (-10,0).
                            var center = Main.GetInstance().MWDView.PlanesCalculation.centerPlane2D - Main.GetInstance().MWDView.PlanesCalculation.headUp2D;
                            center.Normalize();
                            center *= 10;

                            // Rotating the back vector by -25 and 25 degrees gives the two wing
                            // offsets, which open 50 degrees around the shaft.
                            Vector3 point2Rotate1 = Mathes.RotationXYbyAnyDegrees(center, Vector3.Zero, -25);
                            Vector3 point2Rotate2 = Mathes.RotationXYbyAnyDegrees(center, Vector3.Zero, 25);


                            var point2Wing = point2 + new Vector2(point2Rotate2.X, point2Rotate2.Y);
                            var point2_ = point2 + new Vector2(point2Rotate1.X, point2Rotate1.Y);
                            // All three segments end at the head point, so the wings meet at the
                            // tip.
                            DrawLines(point1, new Vector2(Main.GetInstance().MWDView.PlanesCalculation.headUp2D.X, Main.GetInstance().MWDView.PlanesCalculation.headUp2D.Y), colorLines, 3, xnaControl);
                            DrawLines(point2Wing, new Vector2(Main.GetInstance().MWDView.PlanesCalculation.headUp2D.X, Main.GetInstance().MWDView.PlanesCalculation.headUp2D.Y), colorLines, 3, xnaControl);
                            DrawLines(point2_, new Vector2(Main.GetInstance().MWDView.PlanesCalculation.headUp2D.X, Main.GetInstance().MWDView.PlanesCalculation.headUp2D.Y), colorLines, 3, xnaControl);
                        }
                    }
                    if (Main.GetInstance().MWDView?.visibleVertical1 ?? false)
                    {
                        if (Vector3.Distance(Main.GetInstance().MWDView?.PlanesCalculation.centerPlane2DVertical ?? Vector3.Zero, Main.GetInstance().MWDView?.PlanesCalculation.headUp2DVertical ?? Vector3.Zero) > 0.01f)
                        {
                            // This status is read from Main's PlanesCalculation, unlike the
                            // horizontal branch, which reads MWDView's.
                            Color colorLines = Main.GetInstance().PlanesCalculation.Status == PlanesCalculation.statusPlanesCalculation.vertical1 ? Color.LightPink : Color.Blue;
                            Vector2 point1 = new Vector2(Main.GetInstance().MWDView.PlanesCalculation.centerPlane2DVertical.X, Main.GetInstance().MWDView.PlanesCalculation.centerPlane2DVertical.Y);
                            Vector2 point2 = new Vector2(Main.GetInstance().MWDView.PlanesCalculation.headUp2DVertical.X, Main.GetInstance().MWDView.PlanesCalculation.headUp2DVertical.Y);
                            var center = Main.GetInstance().MWDView.PlanesCalculation.centerPlane2DVertical - Main.GetInstance().MWDView.PlanesCalculation.headUp2DVertical;
                            center.Normalize();
                            center *= 10;

                            Vector3 point2Rotate1 = Mathes.RotationXYbyAnyDegrees(center, Vector3.Zero, -25);
                            Vector3 point2Rotate2 = Mathes.RotationXYbyAnyDegrees(center, Vector3.Zero, 25);


                            var point2Wing = point2 + new Vector2(point2Rotate2.X, point2Rotate2.Y);
                            var point2_ = point2 + new Vector2(point2Rotate1.X, point2Rotate1.Y);
                            DrawLines(point1, new Vector2(Main.GetInstance().MWDView.PlanesCalculation.headUp2DVertical.X, Main.GetInstance().MWDView.PlanesCalculation.headUp2DVertical.Y), colorLines, 3, xnaControl);
                            DrawLines(point2Wing, new Vector2(Main.GetInstance().MWDView.PlanesCalculation.headUp2DVertical.X, Main.GetInstance().MWDView.PlanesCalculation.headUp2DVertical.Y), colorLines, 3, xnaControl);
                            DrawLines(point2_, new Vector2(Main.GetInstance().MWDView.PlanesCalculation.headUp2DVertical.X, Main.GetInstance().MWDView.PlanesCalculation.headUp2DVertical.Y), colorLines, 3, xnaControl);
                        }
                    }
                }
            }
            catch
            {

            }

        }
        /// <summary>
        /// Draws a blue 2-pixel line between the first two VerticalPlanePoints once they are
        /// projected to the screen, but only while IsDrawingLine is set.
        /// </summary>
        public void drawLineMWD(XNAControl xnaControl)
        {
            try
            {
                if (!Main.GetInstance().PlanesCalculation.IsDrawingLine)
                    return;
                // At least two points are needed; any points after the second are ignored.
                if(Main.GetInstance().PlanesCalculation.VerticalPlanePoints.Count<2)
                    return;
                var point1 = xnaControl.getProjectedPointFromRealToScreen(Main.GetInstance().PlanesCalculation.VerticalPlanePoints[0]);
                var point2 = xnaControl.getProjectedPointFromRealToScreen(Main.GetInstance().PlanesCalculation.VerticalPlanePoints[1]);
                // Both projected depths must be below 1, or the line is not drawn at all. One end
                // off-depth is enough to hide it.
                if (point1.Z < 1 && point2.Z < 1)
                {
                    Vector2 point1_ = new Vector2(point1.X, point1.Y);
                    Vector2 point2_ = new Vector2(point2.X, point2.Y);
                    DrawLines(point1_, point2_, Color.Blue, 2, xnaControl);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Marks each visible ghost borehole with a red X whose half-width on each axis is Diameter
        /// * 1.2 * zBore / 2. For example, a diameter of 0.1 with zoom 10 puts the corners at ±0.6
        /// in X and Y around the position.
        /// </summary>
        public void drawGhostHole(XNAControl xnaControl)
        {
            try
            {
                float zBore = (float)xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter;



                // The filter is copied to a list, so the loop walks a fixed snapshot of the ghost
                // holes.
                List<Borehole> ghostHoles = xnaControl.getMain().VisibleHoles.Where(x => x.Type == Borehole.typeOfBorehole.Ghost).ToList();
                for (int i = 0; i < ghostHoles.Count; i++)
                {
                    var boreHoleIndex = ghostHoles[i];

                    // The first diagonal runs from the +X+Y corner to the -X-Y corner; the second,
                    // at 234, runs from -X+Y to +X-Y.
                    Vector3 pointR21 = boreHoleIndex.Position + Vector3.UnitX * boreHoleIndex.Diameter * 1.2f * zBore / 2 + Vector3.UnitY * boreHoleIndex.Diameter * 1.2f * zBore / 2;
                    Vector3 pointR22 = boreHoleIndex.Position - Vector3.UnitX * boreHoleIndex.Diameter * 1.2f * zBore / 2 - Vector3.UnitY * boreHoleIndex.Diameter * 1.2f * zBore / 2;
                    pointR21 = xnaControl.getProjectedPointFromRealToScreen(pointR21);
                    pointR22 = xnaControl.getProjectedPointFromRealToScreen(pointR22);
                    // Each diagonal is tested on its own, using <= 1 here, so one arm of the X can
                    // be drawn without the other.
                    if (pointR21.Z <= 1 && pointR22.Z <= 1)
                    {
                        DrawLines(pointR21, pointR22, Color.Red, 2, xnaControl);
                    }
                    pointR21 = boreHoleIndex.Position - Vector3.UnitX * boreHoleIndex.Diameter * 1.2f * zBore / 2 + Vector3.UnitY * boreHoleIndex.Diameter * 1.2f * zBore / 2;
                    pointR22 = boreHoleIndex.Position + Vector3.UnitX * boreHoleIndex.Diameter * 1.2f * zBore / 2 - Vector3.UnitY * boreHoleIndex.Diameter * 1.2f * zBore / 2;
                    pointR21 = xnaControl.getProjectedPointFromRealToScreen(pointR21);
                    pointR22 = xnaControl.getProjectedPointFromRealToScreen(pointR22);
                    if (pointR21.Z <= 1 && pointR22.Z <= 1)
                    {
                        DrawLines(pointR21, pointR22, Color.Red, 2, xnaControl);
                    }
                }
         
            }
            catch
            {

            }


        }
        /// <summary>
        /// Draws a horizontal black scale bar from each borehole whose EDZ is shown, with a length
        /// equal to its crack radius, labelled in metres or feet.
        /// </summary>
        public void drawEDZAux(XNAControl xnaControl)
        {
            try
            {
                // Projecting the origin and (1,0,0) measures how many screen units one world unit
                // along X covers. The result ignores depth, so it fits boreholes near the origin
                // best.
                Vector3 point1 = new Vector3(0f, 0f, 0f);
                Vector3 point2 = new Vector3(1f, 0f, 0f);
                point1 = xnaControl.getProjectedPointFromRealToScreen(point1);
                point2 = xnaControl.getProjectedPointFromRealToScreen(point2);
                var lengthMeter = Vector3.Distance(new Vector3(point1.X, point1.Y, 0), new Vector3(point2.X, point2.Y, 0));
                for (int i = 0; i < xnaControl.getMain().getTerrain().BoreholesList.Count; i++)
                {
                    
                    // Boreholes whose crush/crack mesh has no index buffer yet are skipped, as are
                    // those with ShowEDZ off.
                    if (xnaControl.getMain().getTerrain().BoreholesList[i].CrushAndCrack.IndexBuffer != null && xnaControl.getMain().getTerrain().BoreholesList[i].ShowEDZ)
                    {
                        Vector3 pos = xnaControl.getMain().getTerrain().BoreholesList[i].Position;

                        pos = xnaControl.getProjectedPointFromRealToScreen(pos);
                        // The bar length is pixels-per-unit times the crack radius; for example,
                        // 40 per unit and a radius of 2.5 give 100.
                        DrawLines(new Vector2(pos.X, pos.Y), new Vector2(pos.X, pos.Y) + new Vector2(lengthMeter * (float)xnaControl.getMain().getTerrain().BoreholesList[i].CrushAndCrack.CrackRadius, 0), Color.Black, 1, xnaControl);
                        // Imperial mode multiplies by 3.281 and formats with one decimal, so a
                        // radius of 2.5 becomes "8.2ft".
                        var text = String.Format("{0:0.0}", xnaControl.getMain().getTerrain().BoreholesList[i].CrushAndCrack.CrackRadius * (xnaControl.getMain().getConfiguration().IsMetric ? 1 : 3.281)) + (xnaControl.getMain().getConfiguration().IsMetric ? "m" : "ft");
                        var size = xnaControl.fontArial8.MeasureString(text) * 1f;
                        // The label starts at half the bar length minus the text width measured at
                        // scale 1, which puts its right end at the bar's middle.
                        DrawString(xnaControl, new Vector2(pos.X, pos.Y) + new Vector2(lengthMeter / 2 * (float)xnaControl.getMain().getTerrain().BoreholesList[i].CrushAndCrack.CrackRadius - size.X * 1f, 0), text, Color.Black, xnaControl.fontArial8, new Vector2(1, 1), false, 0);
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// In TimeToolByClick status, writes each visible hole's detonating time next to it. Holes
        /// whose time is negative are skipped.
        /// </summary>
        public void DrawElectronicToolByClick(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getConfiguration().getStatus() != Configuration.StatusTerrain.TimeToolByClick)
                    return;
                for (int i = 0; i < xnaControl.getMain().VisibleHoles.Count; i++)
                {

                    if (xnaControl.getMain().VisibleHoles[i].DetonatingTime >= 0)
                    {
                        Vector3 pos = xnaControl.getMain().VisibleHoles[i].Position;
                        // A point offset from the centre along -Y by the zoomed radius, once
                        // projected, gives the hole's on-screen radius, which is used as the label
                        // offset.
                        Vector3 pos2 = xnaControl.getMain().VisibleHoles[i].Position + new Vector3(0, -xnaControl.getMain().VisibleHoles[i].Diameter / 2 *  xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter, 0);
                   
                        pos = xnaControl.getProjectedPointFromRealToScreen(pos);
                        pos2 = xnaControl.getProjectedPointFromRealToScreen(pos2);
                        float size = Vector2.Distance(new Vector2(pos.X, pos.Y), new Vector2(pos2.X, pos2.Y));
                        // The extra 5 adds a gap, so the label sits just outside the drawn hole.
                        size += 5;
                        string myDetonatingTime1 = "";
                        Vector2 strLength1 = new Vector2();
                        // Only the hole centre's depth is checked; the edge point's depth is not
                        // checked.
                        if (pos.Z<1)
                        {
                            // The "0" format rounds the time to a whole number.
                            myDetonatingTime1 = String.Format("{0:0}", xnaControl.getMain().VisibleHoles[i].DetonatingTime);
                            // The scale is 1 + (CumulativeDelaySize - 20) / 20, so a size of 20
                            // gives 1.0, 30 gives 1.5 and 10 gives 0.5. The measured width uses
                            // the same scale so that centring matches the drawn text.
                            strLength1 = xnaControl.font.MeasureString(myDetonatingTime1) * (float)(1 + ((double)xnaControl.getMain().getConfiguration().CumulativeDelaySize - 20) / 20);
                            // Subtracting half the scaled width centres the text on the hole
                            // horizontally; it is then shifted along screen Y by 1 plus the offset
                            // size.
                            DrawString(xnaControl, new Vector2(pos.X - strLength1.X / 2, pos.Y + 1) + new Vector2(0, size), myDetonatingTime1, xnaControl.getMain().getConfiguration().CumulativeDelayColor, xnaControl.font, new Vector2((float)(1 + ((double)xnaControl.getMain().getConfiguration().CumulativeDelaySize - 20) / 20), (float)(1 + ((double)xnaControl.getMain().getConfiguration().CumulativeDelaySize - 20) / 20)), false, 0);
                        }


                    }
                }
            }
            catch (Exception)
            {
                
            }


        }

    }
}
