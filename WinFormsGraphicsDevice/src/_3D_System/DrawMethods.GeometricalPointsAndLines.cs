/*
 * Draws the overlays of the 3D terrain view. These are the borehole markers for boretrack
 * swapping, geometric points with their spheres, lines, circles and radius labels, geometric lines
 * with distance labels, a pattern line, previews while a line or an offset is being placed, and
 * the initial triangulated terrain with an optional wire overlay. World-space geometry goes
 * through the shared xnaControl.effect and device states. Each method sets these itself, because
 * the methods here leave them in different states. Screen-space items are projected to pixels and
 * drawn as sprites, strings or 2D lines. Every method reads terrain, triangulation and
 * configuration through xnaControl.getMain(), returns early when its mode or flag is off, and
 * wraps its body in a try with an empty catch, so an exception only ends that method's drawing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice._3D_System
{
    public partial class DrawMethods
    {
        /// <summary>
        /// Runs only in the boretrack swap mode. It rings every borehole that has boretrack
        /// measurements with a blue circle labelled with its boretrack number. If a hole is already
        /// picked, it also draws a line from that hole to the mouse cursor.
        /// </summary>
        public void DrawBoretrackSelectionHole(XNAControl xnaControl)
        {
            try
            {

                if (xnaControl.getMain().getConfiguration().getStatus() != Configuration.StatusTerrain.BoretrackSwaptHole) return;

                for (int i = 0; i < xnaControl.getMain().getTerrain().BoreholesList.Count; i++)
                {
                    if (xnaControl.getMain().getTerrain().BoreholesList[i].BoretrackMeasure.Count > 0)
                    {
                        // factor starts as the camera-dependent pixel scale at the hole and
                        // becomes the on-screen radius: scale × diameter × ZoomBoreholeDiameter /
                        // 2. For example, a scale of 4, a diameter of 0.5 and a zoom of 10 give a
                        // radius of 10 pixels.
                        float factor = xnaControl.getFactorBasedOnCam(xnaControl.getMain().getTerrain().BoreholesList[i].Position);
                        factor = factor * xnaControl.getMain().getTerrain().BoreholesList[i].Diameter * xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter / 2;
                        Vector3 pos = xnaControl.getProjectedPointFromRealToScreen(xnaControl.getMain().getTerrain().BoreholesList[i].Position);
                        // Only points whose projected depth Z is below 1 are drawn; this is the
                        // visibility test used throughout this class.
                        if (pos.Z < 1)
                        {
                            xnaControl.getSpriteBatch().Begin();
                            // The texture's top-left corner is placed one radius up and left of
                            // the centre, and the texture is scaled so its width and height both
                            // become 2 × factor pixels. With a 64-pixel texture and a radius of
                            // 10, the scale is 20/64 = 0.3125, giving a 20-pixel circle centred on
                            // the hole.
                            xnaControl.getSpriteBatch().Draw(xnaControl.blueCircle, new Vector2(pos.X - factor, pos.Y - factor), null, Color.White, 0f, new Vector2(0f, 0f), new Vector2(2f * factor / xnaControl.blueCircle.Width, 2f * factor / xnaControl.blueCircle.Height), SpriteEffects.None, 0f);
                            xnaControl.getSpriteBatch().End();

                            // The measured size is scaled by 0.6 to match the 0.6 text scale
                            // passed below, so the label ends 3 pixels left of the circle and is
                            // vertically centred on the hole.
                            var centerText = xnaControl.font.MeasureString(xnaControl.getMain().getTerrain().BoreholesList[i].BoretrackNumber.ToString()) * 0.6f;
                            xnaControl.DrawMethods1.DrawString(xnaControl, new Vector2(pos.X - factor - centerText.X - 3, pos.Y - centerText.Y / 2), xnaControl.getMain().getTerrain().BoreholesList[i].BoretrackNumber.ToString(), Color.Black, xnaControl.font, new Vector2(0.6f, 0.6f), false, 0);
                        }
                    }
                }
                // BoretrackSelectionHole holds the index of the hole already picked, with -1
                // meaning none. It indexes BoreholesList directly, so it must stay within the
                // list's range.
                if (xnaControl.getMain().getTerrain().BoretrackSelectionHole > -1)
                {
                    var coordinatesHole = xnaControl.getProjectedPointFromRealToScreen(xnaControl.getMain().getTerrain().BoreholesList[xnaControl.getMain().getTerrain().BoretrackSelectionHole].Position);
                    // The mouse position is already in screen pixels, so only the hole needs
                    // projecting.
                    xnaControl.DrawMethods1.DrawLines(new Vector2(coordinatesHole.X, coordinatesHole.Y), new Vector2(xnaControl.MouseEvents.MouseActualPosition.X, xnaControl.MouseEvents.MouseActualPosition.Y), Color.Black, 1, xnaControl);
                }
            }
            catch { }
        }
        /// <summary>
        /// Draws each geometric point in two sweeps over the list. The first draws its lit sphere
        /// mesh as indexed triangles. The second, with lighting off, draws the point's own line
        /// geometry and, when present, its circumference outline. Depth testing and alpha blending
        /// are on, and nothing is drawn when the list is empty or ShowGeometricShapes is off.
        /// </summary>
        public void DrawGeometricalPoints(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getTerrain().GeometricalPoints.Count == 0 || !xnaControl.getMain().getConfiguration().ShowGeometricShapes) return;

                // Culling is off, so the sphere triangles show whichever way they are wound.
                RasterizerState CCW = new RasterizerState();
                CCW.CullMode = CullMode.None;
                xnaControl.getDevice().RasterizerState = CCW;
                xnaControl.getDevice().DepthStencilState = DepthStencilState.Default;
                xnaControl.getDevice().BlendState = BlendState.AlphaBlend;

                // View, projection and world are reloaded from the control on each call, so the
                // effect matches the current camera.
                xnaControl.effect.View = xnaControl.getViewMatrix();
                xnaControl.effect.Projection = xnaControl.getProjectionMatrix();
                xnaControl.effect.World = xnaControl.getWorldMatrix();
                xnaControl.effect.Alpha = 1f;
                xnaControl.effect.VertexColorEnabled = true;

                // EnableDefaultLighting comes first and its defaults are then overridden: no
                // specular highlight, a dim grey ambient, and one directional light along the
                // configured sun vector.
                xnaControl.effect.EnableDefaultLighting();
                xnaControl.effect.SpecularColor = Vector3.Zero;
                xnaControl.effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                xnaControl.effect.DirectionalLight0.Enabled = true;
                xnaControl.effect.DirectionalLight0.Direction = xnaControl.getMain().getConfiguration().getSun();
                xnaControl.effect.DirectionalLight0.DiffuseColor = Color.Lerp(Color.White, Color.White, 0.5f).ToVector3();

                for (int i = 0; i < xnaControl.getMain().getTerrain().GeometricalPoints.Count; i++)
                {
                    foreach (var pass in xnaControl.effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();
                        // Each sphere has its own index and vertex buffer, so both are rebound per
                        // point. A triangle list draws IndexCount / 3 triangles; for example, 240
                        // indices draw 80 triangles.
                        xnaControl.getDevice().Indices = xnaControl.getMain().getTerrain().GeometricalPoints[i].sphere.IndexBuffer;
                        xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTerrain().GeometricalPoints[i].sphere.VertexBuffer);

                        xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, xnaControl.getMain().getTerrain().GeometricalPoints[i].sphere.VertexBuffer.VertexCount, 0, xnaControl.getMain().getTerrain().GeometricalPoints[i].sphere.IndexBuffer.IndexCount / 3);
                    }
                }
                

                // Lighting stays off on the shared effect after this method returns. The methods
                // here that need light call EnableDefaultLighting again before drawing.
                xnaControl.effect.LightingEnabled = false;

                for (int i = 0; i < xnaControl.getMain().getTerrain().GeometricalPoints.Count; i++)
                {
                    foreach (var pass in xnaControl.effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();
                        xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTerrain().GeometricalPoints[i].VertexBuffer);
                       
                        // A line list uses two vertices per segment, so VertexCount / 2 segments
                        // are drawn; for example, 12 vertices give 6 segments.
                        xnaControl.getDevice().DrawPrimitives(PrimitiveType.LineList, 0, xnaControl.getMain().getTerrain().GeometricalPoints[i].VertexBuffer.VertexCount / 2);
                    }
                    // VertexBufferCircuference is null for points without a circle, and such
                    // points draw only their own lines.
                    if (xnaControl.getMain().getTerrain().GeometricalPoints[i].VertexBufferCircuference != null)
                    {
                        foreach (var pass in xnaControl.effect.CurrentTechnique.Passes)
                        {
                            pass.Apply();
                            xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTerrain().GeometricalPoints[i].VertexBufferCircuference);
                            xnaControl.getDevice().DrawPrimitives(PrimitiveType.LineList, 0, xnaControl.getMain().getTerrain().GeometricalPoints[i].VertexBufferCircuference.VertexCount / 2);
                        }
                    } 
                }
            }
            catch { }
        }

        /// <summary>
        /// Writes the circle radius beside each geometric point that has a circumference. The value
        /// has two decimals and is shown in metres, or converted to feet with the factor 3.281 when
        /// the configuration is not metric. Runs only when ShowGeometricTexts is on.
        /// </summary>
        public void DrawGeometricalPointsAuxText(XNAControl xnaControl)
        {

            try
            {
                if (xnaControl.getMain().getTerrain().GeometricalPoints.Count == 0 || !xnaControl.getMain().getConfiguration().ShowGeometricTexts)
                {
                    return;
                }

                for (int i = 0; i < xnaControl.getMain().getTerrain().GeometricalPoints.Count; i++)
                {
                    if (xnaControl.getMain().getTerrain().GeometricalPoints[i].VertexBufferCircuference != null)
                    {
                        // The label anchor is the sphere centre raised 3 units on Z and moved half
                        // the radius along X.
                        Vector3 p3Label = xnaControl.getProjectedPointFromRealToScreen(xnaControl.getMain().getTerrain().GeometricalPoints[i].sphere.Position + (Vector3.UnitZ * 3) + new Vector3(xnaControl.getMain().getTerrain().GeometricalPoints[i].circleRadio / 2, 0, 0));
                        if (p3Label.Z < 1)
                        {
                            // For example, a radius of 2.5 prints 2.50m in metric; otherwise 2.5 ×
                            // 3.281 = 8.2025 is shown as 8.20ft.
                            DrawString(xnaControl, new Vector2(p3Label.X, p3Label.Y), string.Format("{0:0.00}", xnaControl.getMain().getTerrain().GeometricalPoints[i].circleRadio * (xnaControl.getMain().getConfiguration().IsMetric ? 1 : 3.281)) + (xnaControl.getMain().getConfiguration().IsMetric ? "m" : "ft"), Color.Black, xnaControl.fontArial8, new Vector2(1, 1), true, 0.0f);
                        }

                    }
                }
            }
            catch { }

        }

        /// <summary>
        /// Fills the circle of each geometric point that has one, using a triangle list drawn with
        /// Alpha 0.2 so the terrain stays visible through it. It uses the same lighting setup and
        /// early exits as DrawGeometricalPoints.
        /// </summary>
        public void DrawGeometricalPointsCircles(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getTerrain().GeometricalPoints.Count == 0 || !xnaControl.getMain().getConfiguration().ShowGeometricShapes) return;

                RasterizerState CCW = new RasterizerState();
                CCW.CullMode = CullMode.None;

                xnaControl.getDevice().RasterizerState = CCW;
                xnaControl.getDevice().DepthStencilState = DepthStencilState.Default;
                xnaControl.getDevice().BlendState = BlendState.AlphaBlend;

                xnaControl.effect.View = xnaControl.getViewMatrix();
                xnaControl.effect.Projection = xnaControl.getProjectionMatrix();
                xnaControl.effect.World = xnaControl.getWorldMatrix();
                xnaControl.effect.Alpha = 0.2f;
                xnaControl.effect.VertexColorEnabled = true;

                xnaControl.effect.EnableDefaultLighting();
                xnaControl.effect.SpecularColor = Vector3.Zero;
                xnaControl.effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                xnaControl.effect.DirectionalLight0.Enabled = true;
                xnaControl.effect.DirectionalLight0.Direction = xnaControl.getMain().getConfiguration().getSun();
                xnaControl.effect.DirectionalLight0.DiffuseColor = Color.Lerp(Color.White, Color.White, 0.5f).ToVector3();

                for (int i = 0; i < xnaControl.getMain().getTerrain().GeometricalPoints.Count; i++)
                {
                    if (xnaControl.getMain().getTerrain().GeometricalPoints[i].VertexBufferCircle != null)
                    {
                        foreach (var pass in xnaControl.effect.CurrentTechnique.Passes)
                        {
                            pass.Apply();
                            xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTerrain().GeometricalPoints[i].VertexBufferCircle);
                            // A non-indexed triangle list takes three vertices per triangle, so
                            // VertexCount / 3 triangles are drawn; for example, 96 vertices give
                            // 32 triangles.
                            xnaControl.getDevice().DrawPrimitives(PrimitiveType.TriangleList, 0, xnaControl.getMain().getTerrain().GeometricalPoints[i].VertexBufferCircle.VertexCount / 3);
                        }
                    }
                }

            }
            catch { }
        }

        /// <summary>
        /// Draws the geometric lines in one of two styles chosen by LineAspect. One style draws
        /// unlit 3D line lists from each line's own vertex buffer. The other draws 2-pixel red
        /// screen-space segments between the projected centres of the line's two end spheres.
        /// </summary>
        public void DrawGeometricalLines(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getTerrain().GeometricalPoints.Count == 0 || !xnaControl.getMain().getConfiguration().ShowGeometricShapes)
                {
                    return;
                }

                if (xnaControl.getMain().getConfiguration().LineAspect)
                {

                    RasterizerState CCW = new RasterizerState();
                    CCW.CullMode = CullMode.None;

                    xnaControl.getDevice().RasterizerState = CCW;
                    xnaControl.getDevice().DepthStencilState = DepthStencilState.Default;
                    xnaControl.getDevice().BlendState = BlendState.AlphaBlend;

                    xnaControl.effect.View = xnaControl.getViewMatrix();
                    xnaControl.effect.Projection = xnaControl.getProjectionMatrix();
                    xnaControl.effect.World = xnaControl.getWorldMatrix();
                    xnaControl.effect.Alpha = 1f;
                    xnaControl.effect.VertexColorEnabled = true;

                    xnaControl.effect.LightingEnabled = false;

                    for (int i = 0; i < xnaControl.getMain().getTerrain().GeometricalLines.Count; i++)
                    {
                        foreach (var pass in xnaControl.effect.CurrentTechnique.Passes)
                        {
                            pass.Apply();
                            // This inner try skips only the line whose buffer fails. The rest of
                            // the list is still drawn, instead of the outer catch ending the whole
                            // loop.
                            try
                            {
                                xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTerrain().GeometricalLines[i].VertexBuffer);
                                xnaControl.getDevice().DrawPrimitives(PrimitiveType.LineList, 0, xnaControl.getMain().getTerrain().GeometricalLines[i].VertexBuffer.VertexCount / 2);
                            }
                            catch { }

                        }
                    }
                    
                }
                else
                {
                    // In this style each segment is rebuilt from its end spheres on every frame.
                    // It is drawn only when both ends pass the Z < 1 depth test.
                    for (int i = 0; i < xnaControl.getMain().getTerrain().GeometricalLines.Count; i++)
                    {
                        Line l = xnaControl.getMain().getTerrain().GeometricalLines[i];

                        Vector3 coordinatesGeoP1 = l.p1.sphere.Position;
                        Vector3 coordinatesGeoP2 = l.p2.sphere.Position;

                        coordinatesGeoP1 = xnaControl.getProjectedPointFromRealToScreen(coordinatesGeoP1);
                        coordinatesGeoP2 = xnaControl.getProjectedPointFromRealToScreen(coordinatesGeoP2);
                        if (coordinatesGeoP1.Z < 1 && coordinatesGeoP2.Z < 1)
                        {
                            DrawLines(new Vector2(coordinatesGeoP1.X, coordinatesGeoP1.Y), new Vector2(coordinatesGeoP2.X, coordinatesGeoP2.Y), Color.Red, 2, xnaControl);
                        }
                    }
                    
                }
            }
            catch (Exception)
            {

            }

        }
        /// <summary>
        /// Draws the terrain Pattern's line as an unlit 3D line list in world space, with the same
        /// state setup as the other line passes.
        /// </summary>
        public void DrawGeometricalLinesPattern(XNAControl xnaControl)
        {
            try
            {

                if (xnaControl.getMain().getTerrain().Pattern.Marker1 == null || xnaControl.getMain().getTerrain().Pattern.Marker1 == null)
                {
                    return;
                }

                RasterizerState CCW = new RasterizerState();
                CCW.CullMode = CullMode.None;

                xnaControl.getDevice().RasterizerState = CCW;
                xnaControl.getDevice().DepthStencilState = DepthStencilState.Default;
                xnaControl.getDevice().BlendState = BlendState.AlphaBlend;

                xnaControl.effect.View = xnaControl.getViewMatrix();
                xnaControl.effect.Projection = xnaControl.getProjectionMatrix();
                xnaControl.effect.World = xnaControl.getWorldMatrix();
                xnaControl.effect.Alpha = 1f;
                xnaControl.effect.VertexColorEnabled = true;

                xnaControl.effect.LightingEnabled = false;

                foreach (var pass in xnaControl.effect.CurrentTechnique.Passes)
                {
                    pass.Apply();

                    xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTerrain().Pattern.Line.VertexBuffer);
                    // As with the other line lists, two vertices make one segment, so VertexCount
                    // / 2 segments are drawn.
                    xnaControl.getDevice().DrawPrimitives(PrimitiveType.LineList, 0, xnaControl.getMain().getTerrain().Pattern.Line.VertexBuffer.VertexCount / 2);
                }
            }
            catch { }
        }
        /// <summary>
        /// Preview shown while a geometric line or arrow is being placed. Once the first point is
        /// chosen, a dashed line alternating black and white runs from that point to the mouse
        /// cursor.
        /// </summary>
        public void DrawGeometricalLinesAuxiliar(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getConfiguration().getStatus() != Configuration.StatusTerrain.AddGeometricLine && xnaControl.getMain().getConfiguration().getStatus() != Configuration.StatusTerrain.AddGeometricArrow) return;
                if (xnaControl.getMain().getTerrain().LineFirstPoint == null) return;
                Viewport viewPort = xnaControl.getDevice().Viewport;
                // The start point is 3 units above the sphere centre on Z, the same lift used for
                // point labels. It is projected here with the viewport directly, passing the
                // projection, view and world matrices in the order Viewport.Project takes them.
                Vector3 p1 = xnaControl.getMain().getTerrain().LineFirstPoint.sphere.Position + (Vector3.UnitZ * 3);
                // The mouse position is already in screen pixels, so it is used unchanged as the
                // end point; its Z of 0 is not used.
                Vector3 p2 = new Vector3(xnaControl.MouseEvents.MouseActualPosition.X, xnaControl.MouseEvents.MouseActualPosition.Y, 0f);
                p1 = viewPort.Project(p1, xnaControl.getProjectionMatrix(), xnaControl.getViewMatrix(), xnaControl.getWorldMatrix());
                DrawDashedLineAlternate(new Vector2(p1.X, p1.Y), new Vector2(p2.X, p2.Y), Color.Black, Color.White, 1, xnaControl);
            }
            catch { }
        }
        /// <summary>
        /// Preview shown in AddBoreholeOffSet mode. Points is a list of pairs whose entries [0] and
        /// [1] are the front and back points. Each pair is drawn as a solid red segment, and
        /// consecutive pairs are joined by dashed red lines front to front and back to back. The
        /// offSetPoints pairs are then drawn as solid black segments. Every inner list must hold at
        /// least two points.
        /// </summary>
        public void DrawBoreholesOffSet(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getConfiguration().getStatus() != Configuration.StatusTerrain.AddBoreholeOffSet) return;

                Viewport viewPort = xnaControl.getDevice().Viewport;
                List<List<Vector3>> Points = xnaControl.getMain().BoreholesOffSet.Points;
                for (int i = 0; i < Points.Count; i++)
                {
                    Vector3 p1 = xnaControl.getProjectedPointFromRealToScreen(Points[i][0]);
                    Vector3 p2 = xnaControl.getProjectedPointFromRealToScreen(Points[i][1]);
                    if (p1.Z < 1 && p2.Z < 1)
                    {
                        DrawLines(new Vector2(p1.X, p1.Y), new Vector2(p2.X, p2.Y), Color.Red, 1, xnaControl);
                    }

                    // The links start from the second pair, each joining pair i to pair i - 1. So
                    // n pairs give n - 1 front and n - 1 back links; for example, 3 pairs give 2
                    // of each.
                    if (i > 0)
                    {
                        //front
                        p1 = xnaControl.getProjectedPointFromRealToScreen(Points[i][0]);
                        p2 = xnaControl.getProjectedPointFromRealToScreen(Points[i - 1][0]);
                        if (p1.Z < 1 && p2.Z < 1)
                        {
                            DrawDashedLine(new Vector2(p1.X, p1.Y), new Vector2(p2.X, p2.Y), Color.Red, 1, xnaControl);
                        }

                        //back
                        p1 = xnaControl.getProjectedPointFromRealToScreen(Points[i][1]);
                        p2 = xnaControl.getProjectedPointFromRealToScreen(Points[i - 1][1]);
                        if (p1.Z < 1 && p2.Z < 1)
                        {
                            DrawDashedLine(new Vector2(p1.X, p1.Y), new Vector2(p2.X, p2.Y), Color.Red, 1, xnaControl);
                        }
                    }
                }

                // The same variable is reused for the second list, and its pairs are drawn without
                // links.
                Points = xnaControl.getMain().BoreholesOffSet.offSetPoints;

                for (int i = 0; i < Points.Count; i++)
                {
                    Vector3 p1 = xnaControl.getProjectedPointFromRealToScreen(Points[i][0]);
                    Vector3 p2 = xnaControl.getProjectedPointFromRealToScreen(Points[i][1]);
                    if (p1.Z < 1 && p2.Z < 1)
                    {
                        DrawLines(new Vector2(p1.X, p1.Y), new Vector2(p2.X, p2.Y), Color.Black, 1, xnaControl);
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Writes each geometric line's distance at its label position, in metres or converted to
        /// feet, rotated to follow the line's on-screen direction. It needs both ShowGeometricTexts
        /// and ShowGeometricShapes on, and all three projected points must pass the depth test.
        /// </summary>
        public void DrawGeometricalLinesAuxiliarText(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getTerrain().GeometricalLines.Count == 0 || !xnaControl.getMain().getConfiguration().ShowGeometricTexts || !xnaControl.getMain().getConfiguration().ShowGeometricShapes)
                {
                    return;
                }

                for (int i = 0; i < xnaControl.getMain().getTerrain().GeometricalLines.Count; i++)
                {

                    Vector3 p1 = xnaControl.getProjectedPointFromRealToScreen(xnaControl.getMain().getTerrain().GeometricalLines[i].p1.sphere.Position);
                    Vector3 p2 = xnaControl.getProjectedPointFromRealToScreen(xnaControl.getMain().getTerrain().GeometricalLines[i].p2.sphere.Position);
                    // With LineAspect off the label point is lowered 3 units on Z; with it on,
                    // LabelPosition is used as is.
                    Vector3 p3 = xnaControl.getProjectedPointFromRealToScreen(xnaControl.getMain().getTerrain().GeometricalLines[i].LabelPosition + (xnaControl.getMain().getConfiguration().LineAspect ? new Vector3(0f, 0f, 0f) : new Vector3(0, 0, -3)));

                    if (p3.Z < 1 && p2.Z < 1 && p1.Z < 1)
                    {
                        // The angle is the screen direction from p2 to p1. Both differences are
                        // rounded to five decimals, so tiny floating-point differences collapse to
                        // exactly zero before Atan2 sees them.
                        var angle = (float)Math.Atan2(Math.Round(Convert.ToDouble(p1.Y) - Convert.ToDouble(p2.Y), 5), Math.Round(Convert.ToDouble(p1.X) - Convert.ToDouble(p2.X), 5));
                        // A negative angle gets π added, folding every direction into 0 to 180
                        // degrees, since a segment reads the same from either end.
                        if ((angle / (float)Math.PI * 180) < 0)
                        {
                            angle = (float)Math.PI + angle;
                        }
                        // Angles strictly between 90 and 270 degrees get another π so the text is
                        // not upside down. For example, p1 − p2 = (−10, 10) gives 135°, then 315°.
                        // The reverse, (10, −10), gives −45°, then 135°, then 315° as well, so
                        // both end orders give the same slope.
                        if ((angle / (float)Math.PI) * 180 > 90 && (angle / (float)Math.PI) * 180 < 270)
                        {
                            angle += (float)Math.PI;
                        }
                        DrawString(xnaControl, new Vector2(p3.X, p3.Y), string.Format("{0:0.00}", xnaControl.getMain().getTerrain().GeometricalLines[i].distance * (xnaControl.getMain().getConfiguration().IsMetric ? 1 : 3.281)) + (xnaControl.getMain().getConfiguration().IsMetric ? "m" : "ft"), Color.Black, xnaControl.fontArial8, new Vector2(1, 1), true, angle);
                    }

                }
            }
            catch { }
        }
        /// <summary>
        /// Draws the initial triangulated terrain. Its vertices sit in one shared
        /// VertexBufferInitial, and its triangles are split across the index buffers of
        /// IndexBufferInitial, which are drawn in turn. The fill is solid or wireframe depending on
        /// the configuration, and Alpha comes from the configured transparency. Nothing is drawn
        /// when IndexBufferInitial is null or empty.
        /// </summary>
        public void DrawTerrainInitial(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getTriangulation().IndexBufferInitial == null) return;
                if (xnaControl.getMain().getTriangulation().IndexBufferInitial.Count == 0) return;

                RasterizerState CCW = new RasterizerState();
                CCW.CullMode = CullMode.None;
                if (!xnaControl.getMain().getConfiguration().getSolidTriangulation())
                {
                    CCW.FillMode = FillMode.WireFrame;
                }

                xnaControl.getDevice().RasterizerState = CCW;
                xnaControl.getDevice().DepthStencilState = DepthStencilState.Default;
                xnaControl.getDevice().BlendState = BlendState.AlphaBlend;

                xnaControl.effect.View = xnaControl.getViewMatrix();
                xnaControl.effect.Projection = xnaControl.getProjectionMatrix();
                xnaControl.effect.World = xnaControl.getWorldMatrix();
                xnaControl.effect.Alpha = xnaControl.getMain().getConfiguration().getTransparency();
                xnaControl.effect.VertexColorEnabled = true;

                xnaControl.effect.EnableDefaultLighting();
                xnaControl.effect.SpecularColor = Vector3.Zero;
                xnaControl.effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                xnaControl.effect.DirectionalLight0.Enabled = true;
                xnaControl.effect.DirectionalLight0.Direction = xnaControl.getMain().getConfiguration().getSun();
                xnaControl.effect.DirectionalLight0.DiffuseColor = Color.Lerp(Color.White, Color.White, 0.5f).ToVector3();

                for (int n = 0; n < xnaControl.getMain().getTriangulation().IndexBufferInitial.Count; n++)
                {
                    foreach (var pass in xnaControl.effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();

                        xnaControl.getDevice().Indices = xnaControl.getMain().getTriangulation().IndexBufferInitial[n];
                        xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTriangulation().VertexBufferInitial);

                        // Each draw spans the whole shared vertex range and takes IndexCount / 3
                        // triangles from the current index buffer.
                        xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, xnaControl.getMain().getTriangulation().VertexBufferInitial.VertexCount, 0, xnaControl.getMain().getTriangulation().IndexBufferInitial[n].IndexCount / 3);
                    }
                }

                // When the wire option is on, a second wireframe pass draws the triangles of the
                // IndexBuffer list over VertexBufferTriangles on top, with the lit effect still
                // set. The device keeps this wireframe state afterwards, and the other methods
                // here set their own rasterizer state before drawing.
                if (xnaControl.getMain().getConfiguration().getShowWire())
                {

                    RasterizerState CCWWwire = new RasterizerState();
                    CCWWwire.CullMode = CullMode.None;
                    CCWWwire.FillMode = FillMode.WireFrame;

                    xnaControl.getDevice().RasterizerState = CCWWwire;
                    for (int n = 0; n < xnaControl.getMain().getTriangulation().IndexBuffer.Count; n++)
                    {
                        foreach (var pass in xnaControl.effect.CurrentTechnique.Passes)
                        {
                            pass.Apply();

                            xnaControl.getDevice().Indices = xnaControl.getMain().getTriangulation().IndexBuffer[n];

                            xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTriangulation().VertexBufferTriangles);
                            xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, xnaControl.getMain().getTriangulation().VertexBufferTriangles.VertexCount, 0, xnaControl.getMain().getTriangulation().IndexBuffer[n].IndexCount / 3);
                        }
                    }

                }
            }
            catch { }
        }
    }
}
