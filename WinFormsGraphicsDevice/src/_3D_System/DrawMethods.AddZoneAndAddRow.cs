/*
 * Draws the on-screen overlays for the terrain editing modes: an electronic-vector arrow with its
 * fan of guide lines, the boretrack arrow, stored geometric zones (line buffers, outline wires and
 * labels), the zone being added, and the row of points being added with its evenly spaced markers.
 * Each method reads its data through xnaControl.getMain() and returns at once unless the
 * configuration status or a show flag selects it. Three-dimensional parts go through the shared
 * xnaControl.effect and device states, which each such method sets again itself. Flat parts are
 * world points turned into screen points by getProjectedPointFromRealToScreen and drawn with the
 * sprite batch or the DrawLines, DrawDashedLine and DrawString helpers. Every method wraps its
 * body in an empty catch, so a failure only drops that overlay for the frame.
 */
using System;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using System.Linq;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using Microsoft.Xna.Framework.Graphics;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using Microsoft.Xna.Framework.Graphics.PackedVector;
using System.Drawing.Printing;
using Font = Microsoft.Xna.Framework.Graphics.SpriteFont;

namespace WinFormsGraphicsDevice._3D_System
{
    public partial class DrawMethods
    {

        /// <summary>
        /// Draws the arrow between the first two PointsArrow entries in screen space. It then draws
        /// a pink line and a fan of dashed pink guide lines, laid out in world space behind the
        /// first point. Nothing is drawn when fewer than two points exist.
        /// </summary>
        public void DrawElectronicVector(XNAControl xnaControl)
        {
            try
            {

                if (xnaControl.getMain().getConfiguration().getStatus() != WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.AddElectronicByVector)
                    return;

                // Only the first two entries are used; any further entries are ignored.
                if (xnaControl.getMain().getTerrain().ElectronicVectors.PointsArrow.Count >= 2)
                {
                    Vector3 a = xnaControl.getMain().getTerrain().ElectronicVectors.PointsArrow[0];
                    Vector3 b = xnaControl.getMain().getTerrain().ElectronicVectors.PointsArrow[1];

                    //Proyectar puntos afuera de la pantalla
                    a = xnaControl.getProjectedPointFromRealToScreen(a);
                    b = xnaControl.getProjectedPointFromRealToScreen(b);

                    // Z is zeroed so that Vector3.Distance below gives the on-screen length in
                    // pixels, without mixing in projected depth.
                    a = new Vector3(a.X, a.Y, 0f);
                    b = new Vector3(b.X, b.Y, 0f);

                    float thickness = 8f;

                    Vector2 origin = new Vector2(thickness / 2, 0.0f);

                    // Atan2 of (a - b) gives the screen angle of the vector pointing from b back
                    // to a; both sprites below take their rotation from it.
                    float angle = (float)Math.Atan2(Convert.ToDouble(a.Y) - Convert.ToDouble(b.Y), Convert.ToDouble(a.X) - Convert.ToDouble(b.X));
                    // The length is in pixels and is used to stretch the body texture.
                    float length = Vector3.Distance(a, b);

                    xnaControl.getSpriteBatch().Begin();
                    // The body is anchored at a. Rotating by angle plus a quarter turn points the
                    // texture's downward axis from a toward b. The Y scale, length over texture
                    // height, stretches it to reach b, and the X scale makes it thickness pixels
                    // wide.
                    xnaControl.getSpriteBatch().Draw(xnaControl.arrowBody, new Vector2(a.X, a.Y),
                                      null,
                                      Color.White,
                                      angle + MathHelper.PiOver2,
                                      new Vector2(5.0f, 0f),
                                      new Vector2(thickness / xnaControl.arrowBody.Width, length / xnaControl.arrowBody.Height),
                                      SpriteEffects.None,
                                      0.0f
                                  );
                    // The head is placed at b with the opposite quarter turn, so its texture's
                    // downward axis points from b back toward a.
                    xnaControl.getSpriteBatch().Draw(xnaControl.arrowHead, new Vector2(b.X, b.Y),
                                                     null,
                                                     Color.White,
                                                     angle - MathHelper.PiOver2,
                                                     new Vector2(13f, 10f),
                                                     new Vector2(30 / xnaControl.arrowHead.Width, 50 / xnaControl.arrowHead.Height),
                                                     SpriteEffects.None, 0f);
                    // The batch is closed here, before the helper line calls below.
                    xnaControl.getSpriteBatch().End();


                    // The direction is taken from the world points, not the screen points, and
                    // points from the second point toward the first. Normalizing makes the scale
                    // factors below world-unit distances.
                    Vector3 dir = xnaControl.getMain().getTerrain().ElectronicVectors.PointsArrow[0] - xnaControl.getMain().getTerrain().ElectronicVectors.PointsArrow[1];
                    dir.Normalize();

                    Vector3 pointACentral = xnaControl.getMain().getTerrain().ElectronicVectors.PointsArrow[0];
                    // This point lies 1000 world units past the first point, on the side away from
                    // the second. The pink line therefore runs from the first point outward along
                    // the arrow's axis, away from the head.
                    Vector3 pointBCentral = xnaControl.getMain().getTerrain().ElectronicVectors.PointsArrow[0] + dir * 1000f;

                    pointACentral = xnaControl.getProjectedPointFromRealToScreen(pointACentral);
                    pointBCentral = xnaControl.getProjectedPointFromRealToScreen(pointBCentral);
                    DrawLines(new Vector2(pointACentral.X, pointACentral.Y), new Vector2(pointBCentral.X, pointBCentral.Y), Color.Pink, 1, xnaControl);

                    // After the flip, dir points from the first point toward the second. The two
                    // wing directions are dir turned by plus and minus half of BrAngle through
                    // Mathes.RotationXYbyAnyDegrees about the origin.
                    dir *= -1;
                    float rotation = (float)xnaControl.getMain().BrAngle / 2f;
                    Vector3 dirWingLeft = Mathes.RotationXYbyAnyDegrees(dir, Vector3.Zero, rotation);
                    Vector3 dirWingRight = Mathes.RotationXYbyAnyDegrees(dir, Vector3.Zero, -rotation);


                    // count 10 with <= gives 11 steps, i = 0 to 10, placed at 0, 10, ..., 100
                    // world units from the first point.
                    int count = 10;
                    for (int i = 0; i <= count; i++)
                    {
                        // Subtracting dir (now first-to-second) steps backward from the first
                        // point, along the same ray as the pink line; for i = 3 the start lies 30
                        // units behind it.
                        Vector3 pointA = xnaControl.getMain().getTerrain().ElectronicVectors.PointsArrow[0] - dir * 1f * 10f * i;
                        Vector3 pointB = pointA + dirWingLeft;

                        // Normalizing the wing offset makes each dashed line exactly 100 world
                        // units long, whatever length the rotation returned.
                        Vector3 dirF = pointB - pointA;
                        dirF.Normalize();
                        pointB = pointA + 100f * dirF;


                        pointA = xnaControl.getProjectedPointFromRealToScreen(pointA);
                        pointB = xnaControl.getProjectedPointFromRealToScreen(pointB);
                        DrawDashedLine(new Vector2(pointA.X, pointA.Y), new Vector2(pointB.X, pointB.Y), Color.Pink, 1, xnaControl);

                        // The start point is rebuilt because pointA was overwritten with its
                        // screen projection above; the right wing repeats the left wing's steps.
                        pointA = xnaControl.getMain().getTerrain().ElectronicVectors.PointsArrow[0] - dir * 1f * 10f * i;
                        pointB = pointA + dirWingRight;

                        dirF = pointB - pointA;
                        dirF.Normalize();
                        pointB = pointA + 100f * dirF;

                        pointA = xnaControl.getProjectedPointFromRealToScreen(pointA);
                        pointB = xnaControl.getProjectedPointFromRealToScreen(pointB);
                        DrawDashedLine(new Vector2(pointA.X, pointA.Y), new Vector2(pointB.X, pointB.Y), Color.Pink, 1, xnaControl);
                    }
                }
            }
            catch { }

        }


        /// <summary>
        /// Draws the boretrack arrow from either the cable's pointsView or ArrowBoretrackBar,
        /// chosen by IsUsingBoretrakBar. It uses the same sprite layout as the electronic-vector
        /// arrow.
        /// </summary>
        public void DrawBoretrackView(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getConfiguration().getStatus() != WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.AddBoretrakView)
                    return;

                // Cable branch: it needs a cable with at least two view points, and only the first
                // two are drawn.
                if (!xnaControl.getMain().IsUsingBoretrakBar)
                {
                    //Cable Boretrack
                    if (xnaControl.getMain().BoretrackCable == null)
                        return;
                    if (xnaControl.getMain().BoretrackCable.pointsView.Count < 2)
                        return;

                    Vector3 a = xnaControl.getMain().BoretrackCable.pointsView[0];
                    Vector3 b = xnaControl.getMain().BoretrackCable.pointsView[1];

                    //Proyectar puntos afuera de la pantalla
                    a = xnaControl.getProjectedPointFromRealToScreen(a);
                    b = xnaControl.getProjectedPointFromRealToScreen(b);

                    a = new Vector3(a.X, a.Y, 0f);
                    b = new Vector3(b.X, b.Y, 0f);

                    float thickness = 8f;

                    Vector2 origin = new Vector2(thickness / 2, 0.0f);

                    float angle = (float)Math.Atan2(Convert.ToDouble(a.Y) - Convert.ToDouble(b.Y), Convert.ToDouble(a.X) - Convert.ToDouble(b.X));
                    float length = Vector3.Distance(a, b);



                    xnaControl.getSpriteBatch().Begin();
                    // Same body and head placement as in DrawElectronicVector: the body is
                    // anchored at a and stretched to b, and the head sits at b turned back toward
                    // a.
                    xnaControl.getSpriteBatch().Draw(xnaControl.arrowBody, new Vector2(a.X, a.Y),
                                      null,
                                      Color.White,
                                      angle + MathHelper.PiOver2,
                                      new Vector2(5.0f, 0f),
                                      new Vector2(thickness / xnaControl.arrowBody.Width, length / xnaControl.arrowBody.Height),
                                      SpriteEffects.None,
                                      0.0f
                                  );
                    xnaControl.getSpriteBatch().Draw(xnaControl.arrowHead, new Vector2(b.X, b.Y),
                                                     null,
                                                     Color.White,
                                                     angle - MathHelper.PiOver2,
                                                     new Vector2(13f, 10f),
                                                     new Vector2(30 / xnaControl.arrowHead.Width, 50 / xnaControl.arrowHead.Height),
                                                     SpriteEffects.None, 0f);
                    xnaControl.getSpriteBatch().End();
                }
                else
                {
                    // Bar branch: nothing is drawn when BoretrackBarUseNorth is set or when fewer
                    // than two arrow points exist.
                    if (xnaControl.getMain().BoretrackBarUseNorth)
                        return;
                    if (xnaControl.getMain().ArrowBoretrackBar.Count < 2)
                        return;
                    Vector3 a = xnaControl.getMain().ArrowBoretrackBar[0];
                    Vector3 b = xnaControl.getMain().ArrowBoretrackBar[1];

                    //Proyectar puntos afuera de la pantalla
                    a = xnaControl.getProjectedPointFromRealToScreen(a);
                    b = xnaControl.getProjectedPointFromRealToScreen(b);

                    a = new Vector3(a.X, a.Y, 0f);
                    b = new Vector3(b.X, b.Y, 0f);

                    float thickness = 8f;

                    Vector2 origin = new Vector2(thickness / 2, 0.0f);

                    float angle = (float)Math.Atan2(Convert.ToDouble(a.Y) - Convert.ToDouble(b.Y), Convert.ToDouble(a.X) - Convert.ToDouble(b.X));
                    float length = Vector3.Distance(a, b);



                    xnaControl.getSpriteBatch().Begin();
                    xnaControl.getSpriteBatch().Draw(xnaControl.arrowBody, new Vector2(a.X, a.Y),
                                      null,
                                      Color.White,
                                      angle + MathHelper.PiOver2,
                                      new Vector2(5.0f, 0f),
                                      new Vector2(thickness / xnaControl.arrowBody.Width, length / xnaControl.arrowBody.Height),
                                      SpriteEffects.None,
                                      0.0f
                                  );
                    xnaControl.getSpriteBatch().Draw(xnaControl.arrowHead, new Vector2(b.X, b.Y),
                                                     null,
                                                     Color.White,
                                                     angle - MathHelper.PiOver2,
                                                     new Vector2(13f, 10f),
                                                     new Vector2(30 / xnaControl.arrowHead.Width, 50 / xnaControl.arrowHead.Height),
                                                     SpriteEffects.None, 0f);
                    xnaControl.getSpriteBatch().End();
                }
            }
            catch { }
        }


        /// <summary>
        /// Draws the line buffers of all stored geometric zones in 3D, when there is at least one
        /// zone and ShowZone is on.
        /// </summary>
        public void drawGeometricalZone(XNAControl xnaControl)
        {
            try
            {


                if (xnaControl.getMain().getTerrain().GeometricalZone.Count() == 0 || !xnaControl.getMain().getConfiguration().ShowZone)
                    return;

                // These device states are set here and stay on the device for whatever draws next.
                xnaControl.getDevice().RasterizerState = new RasterizerState { CullMode = CullMode.None };
                xnaControl.getDevice().DepthStencilState = DepthStencilState.Default;
                xnaControl.getDevice().BlendState = BlendState.AlphaBlend;

                // The shared effect takes the current camera matrices, vertex colors and a white
                // directional light along the configured sun direction. EnableDefaultLighting also
                // turns lighting back on after drawAddZone leaves it off.
                xnaControl.effect.View = xnaControl.getViewMatrix();
                xnaControl.effect.Projection = xnaControl.getProjectionMatrix();
                xnaControl.effect.World = xnaControl.getWorldMatrix();
                xnaControl.effect.Alpha = 0.3f;
                xnaControl.effect.VertexColorEnabled = true;
                xnaControl.effect.EnableDefaultLighting();
                xnaControl.effect.SpecularColor = Vector3.Zero;

                xnaControl.effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                xnaControl.effect.DirectionalLight0.Enabled = true;
                xnaControl.effect.DirectionalLight0.Direction = xnaControl.getMain().getConfiguration().getSun();
                xnaControl.effect.DirectionalLight0.DiffuseColor = Color.Lerp(Color.White, Color.White, 0.5f).ToVector3();

                for (int i = 0; i < xnaControl.getMain().getTerrain().GeometricalZone.Count; i++)
                {
                    // Alpha is set to 1 for each zone right before its passes, so the 0.3 set
                    // above is replaced and the lines draw with full effect alpha.
                    xnaControl.effect.Alpha = 1f;
                    if (xnaControl.getMain().getTerrain().GeometricalZone[i].VertexBufferLines != null)
                        foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                        {
                            pass.Apply();
                            xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTerrain().GeometricalZone[i].VertexBufferLines);
                            // A line list uses two vertices per segment, so VertexCount / 2 is the
                            // segment count; a buffer of 10 vertices gives 5 lines. Zones without
                            // a line buffer are skipped.
                            xnaControl.getDevice().DrawPrimitives(PrimitiveType.LineList, 0, xnaControl.getMain().getTerrain().GeometricalZone[i].VertexBufferLines.VertexCount / 2);
                        }
                }
            }
            catch { }
        }



        /// <summary>
        /// While a polygon is being added, draws a lit sphere for each picked point and then each
        /// point's own line buffer.
        /// </summary>
        public void drawAddZone(XNAControl xnaControl)
        {
            try
            {
                // Both the AddPolygon status and at least one picked point are required.
                if (xnaControl.getMain().getConfiguration().getStatus() != WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.AddPolygon || xnaControl.MouseEvents.PointsZone.Count == 0)
                    return;
                xnaControl.getDevice().RasterizerState = new RasterizerState { CullMode = CullMode.None };
                xnaControl.getDevice().DepthStencilState = DepthStencilState.Default;
                xnaControl.getDevice().BlendState = BlendState.AlphaBlend;

                xnaControl.effect.View = xnaControl.getViewMatrix();
                xnaControl.effect.Projection = xnaControl.getProjectionMatrix();
                xnaControl.effect.World = xnaControl.getWorldMatrix();
                xnaControl.effect.Alpha = 1f;
                xnaControl.effect.VertexColorEnabled = true;
                xnaControl.effect.EnableDefaultLighting();
                xnaControl.effect.SpecularColor = Vector3.Zero;

                xnaControl.effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                xnaControl.effect.DirectionalLight0.Enabled = true;
                xnaControl.effect.DirectionalLight0.Direction = xnaControl.getMain().getConfiguration().getSun();
                xnaControl.effect.DirectionalLight0.DiffuseColor = Color.Lerp(Color.White, Color.White, 0.5f).ToVector3();


                // This first loop draws each point's sphere as indexed triangles, IndexCount / 3
                // of them, so 60 indices give 20 triangles. The index buffer must be set before
                // DrawIndexedPrimitives.
                for (int i = 0; i < xnaControl.MouseEvents.PointsZone.Count; i++)
                    foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();
                        xnaControl.getDevice().Indices = xnaControl.MouseEvents.PointsZone[i].sphere.IndexBuffer;
                        xnaControl.getDevice().SetVertexBuffer(xnaControl.MouseEvents.PointsZone[i].sphere.VertexBuffer);
                        xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, xnaControl.MouseEvents.PointsZone[i].sphere.VertexBuffer.VertexCount, 0, xnaControl.MouseEvents.PointsZone[i].sphere.IndexBuffer.IndexCount / 3);
                    }

                // Lighting is turned off for the line buffers and is not turned back on here; the
                // methods that call EnableDefaultLighting restore it.
                xnaControl.effect.LightingEnabled = false;

                for (int i = 0; i < xnaControl.MouseEvents.PointsZone.Count; i++)
                    foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();
                        // Only the vertex buffer is bound; the index buffer left on the device by
                        // the sphere loop plays no part in DrawPrimitives.
                        xnaControl.getDevice().SetVertexBuffer(xnaControl.MouseEvents.PointsZone[i].VertexBuffer);
                        xnaControl.getDevice().DrawPrimitives(PrimitiveType.LineList, 0, xnaControl.MouseEvents.PointsZone[i].VertexBuffer.VertexCount / 2);
                    }
            }
            catch { }
        }


        /// <summary>
        /// Draws the open outline of the polygon being added as 2-pixel screen lines between
        /// consecutive picked points. A rubber-band line then runs from the last point to the
        /// mouse.
        /// </summary>
        public void DrawAddZoneLines(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getConfiguration().getStatus() != WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.AddPolygon || xnaControl.MouseEvents.PointsZone.Count == 0)
                    return;

                Vector3 pointA;
                Vector3 pointB;

                // The loop stops at Count - 1 so that each i pairs with i + 1. Three points give
                // segments 0-1 and 1-2, and the closing edge is left to the mouse line.
                for (int i = 0; i < xnaControl.MouseEvents.PointsZone.Count - 1; i++)
                {
                    pointA = xnaControl.MouseEvents.PointsZone[i].sphere.Position;
                    pointB = xnaControl.MouseEvents.PointsZone[i + 1].sphere.Position;

                    //Proyectar puntos afuera de la pantalla
                    pointA = xnaControl.getProjectedPointFromRealToScreen(pointA);
                    pointB = xnaControl.getProjectedPointFromRealToScreen(pointB);

                    //Pintar solo si se ven los puntos en la pantalla
                    if (pointA.Z < 1f && pointB.Z < 1f)
                        DrawLines(new Vector2(pointA.X, pointA.Y), new Vector2(pointB.X, pointB.Y), new Color(178, 58, 0), 2, xnaControl);
                }

                pointA = xnaControl.MouseEvents.PointsZone.Last().sphere.Position;
                // The mouse position is already in screen pixels, so it is not projected. Its Z of
                // 0 always passes the depth test below, leaving the last point's projection to
                // decide.
                pointB = new Vector3(xnaControl.MouseEvents.MouseActualPosition.X, xnaControl.MouseEvents.MouseActualPosition.Y, 0f);

                pointA = xnaControl.getProjectedPointFromRealToScreen(pointA);
                //Pintar solo si se ven los puntos en la pantalla
                if (pointA.Z < 1f && pointB.Z < 1f)
                    DrawLines(new Vector2(pointA.X, pointA.Y), new Vector2(pointB.X, pointB.Y), new Color(178, 58, 0), 2, xnaControl);
            }
            catch { }
        }


        /// <summary>
        /// Draws the closed outline of every stored zone with at least three points, in the zone's
        /// own color, when ShowZoneWires is on.
        /// </summary>
        public void DrawAddZoneWires(XNAControl xnaControl)
        {
            try
            {
                if (!xnaControl.getMain().getConfiguration().ShowZoneWires)
                    return;

                Vector3 pointA;
                Vector3 pointB;

                for (int j = 0; j < xnaControl.getMain().getTerrain().GeometricalZone.Count; j++)
                {
                    int count = xnaControl.getMain().getTerrain().GeometricalZone[j].points.Count();
                    if (count > 2)
                    {
                        // The modulo on i + 1 wraps the last point back to the first; with four
                        // points the edges are 0-1, 1-2, 2-3 and 3-0. Zones with two or fewer
                        // points draw nothing.
                        for (int i = 0; i < count; i++)
                        {
                            pointA = xnaControl.getMain().getTerrain().GeometricalZone[j].points[i % count];
                            pointB = xnaControl.getMain().getTerrain().GeometricalZone[j].points[(i + 1) % count];

                            //Proyectar puntos afuera de la pantalla
                            pointA = xnaControl.getProjectedPointFromRealToScreen(pointA);
                            pointB = xnaControl.getProjectedPointFromRealToScreen(pointB);

                            //Pintar solo si se ven los puntos en la pantalla
                            if (pointA.Z < 1f && pointB.Z < 1f)
                                DrawLines(new Vector2(pointA.X, pointA.Y), new Vector2(pointB.X, pointB.Y), xnaControl.getMain().getTerrain().GeometricalZone[j].mycolor, 2, xnaControl);
                        }
                    }
                }
            }
            catch { }
        }



        /// <summary>
        /// Writes each non-empty zone label centered on the zone's center point, in the zone color.
        /// This happens only when ShowZoneLabel is on and the center projects with depth below 1.
        /// </summary>
        public void DrawAddZoneLabel(XNAControl xnaControl)
        {
            try
            {
                if (!xnaControl.getMain().getConfiguration().ShowZoneLabel)
                    return;

                Vector3 pointA;

                for (int j = 0; j < xnaControl.getMain().getTerrain().GeometricalZone.Count; j++)
                {
                    string label = xnaControl.getMain().getTerrain().GeometricalZone[j].label;
                    if (label != "")
                    {

                        pointA = xnaControl.getMain().getTerrain().GeometricalZone[j].center; ;

                        //Proyectar puntos afuera de la pantalla
                        pointA = xnaControl.getProjectedPointFromRealToScreen(pointA);

                        //Pintar solo si se ven los puntos en la pantalla
                        if (pointA.Z < 1f)
                        {
                            // The measured size is halved to match the 0.5 scale passed to
                            // DrawString, then halved again for the offset so the text is
                            // centered. A label measuring 80 by 20 becomes 40 by 10 and is shifted
                            // left 20 and up 5.
                            Vector2 size = xnaControl.font.MeasureString(label) * 0.5f;
                            DrawString(xnaControl, new Vector2(pointA.X - (size.X) / 2, pointA.Y - (size.Y) / 2), label, xnaControl.getMain().getTerrain().GeometricalZone[j].mycolor, xnaControl.font, new Vector2(0.5f, 0.5f), false, 0f);
                        }
                    }
                }
            }
            catch { }
        }





        /// <summary>
        /// In AddRow mode, draws each sphere of AddRow1 as lit indexed triangles, with the same
        /// effect and device setup as drawAddZone uses for its spheres.
        /// </summary>
        public void drawAddRow(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getConfiguration().getStatus() != WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.AddRow)
                    return;
                xnaControl.getDevice().RasterizerState = new RasterizerState { CullMode = CullMode.None };
                xnaControl.getDevice().DepthStencilState = DepthStencilState.Default;
                xnaControl.getDevice().BlendState = BlendState.AlphaBlend;

                xnaControl.effect.View = xnaControl.getViewMatrix();
                xnaControl.effect.Projection = xnaControl.getProjectionMatrix();
                xnaControl.effect.World = xnaControl.getWorldMatrix();
                xnaControl.effect.Alpha = 1f;
                xnaControl.effect.VertexColorEnabled = true;
                xnaControl.effect.EnableDefaultLighting();
                xnaControl.effect.SpecularColor = Vector3.Zero;

                xnaControl.effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);
                xnaControl.effect.DirectionalLight0.Enabled = true;
                xnaControl.effect.DirectionalLight0.Direction = xnaControl.getMain().getConfiguration().getSun();
                xnaControl.effect.DirectionalLight0.DiffuseColor = Color.Lerp(Color.White, Color.White, 0.5f).ToVector3();


                // Each sphere binds its own index and vertex buffers before drawing IndexCount / 3
                // triangles.
                for (int i = 0; i < xnaControl.getMain().AddRow1.Spheres.Count; i++)
                    foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();
                        xnaControl.getDevice().Indices = xnaControl.getMain().AddRow1.Spheres[i].sphere.IndexBuffer;
                        xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().AddRow1.Spheres[i].sphere.VertexBuffer);
                        xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, xnaControl.getMain().AddRow1.Spheres[i].sphere.VertexBuffer.VertexCount, 0, xnaControl.getMain().AddRow1.Spheres[i].sphere.IndexBuffer.IndexCount / 3);
                    }
            }
            catch { }
        }



        /// <summary>
        /// In AddRow mode, draws the polyline through AddRow1's spheres and places blue markers
        /// every Spacing world units along it. A rubber-band line then runs from the last sphere to
        /// the mouse.
        /// </summary>
        public void drawAddRowAux(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getConfiguration().getStatus() != WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.AddRow)
                    return;

                // distancePosition is the offset into the current segment where the next marker
                // goes. It carries across segments, so the spacing runs along the whole polyline
                // instead of restarting at each sphere.
                float distancePosition = 0;
                float spacing = xnaControl.getMain().AddRow1.Spacing;

                for (int i = 0; i < xnaControl.getMain().AddRow1.Spheres.Count - 1; i++)
                {
                    Vector3 pointA = xnaControl.getMain().AddRow1.Spheres[i].sphere.Position;
                    Vector3 pointB = xnaControl.getMain().AddRow1.Spheres[i + 1].sphere.Position;

                    // distance and dir use the world positions; the screen projections below serve
                    // only to draw the segment line.
                    float distance = Vector3.Distance(pointA, pointB);
                    Vector3 dir = pointB - pointA;
                    dir.Normalize();


                    Vector3 pointARender = xnaControl.getProjectedPointFromRealToScreen(pointA);
                    Vector3 pointBRender = xnaControl.getProjectedPointFromRealToScreen(pointB);
                    //Pintar solo si se ven los puntos en la pantalla
                    if (pointARender.Z < 1f && pointBRender.Z < 1f)
                        DrawLines(new Vector2(pointARender.X, pointARender.Y), new Vector2(pointBRender.X, pointBRender.Y), new Color(178, 58, 0), 2, xnaControl);




                    //PointsAuxiliary
                    pointA = pointA + dir * distancePosition;
                    // pointA has just been moved distancePosition along the segment to the first
                    // marker position. Markers are placed while the offset stays inside the
                    // segment, and the overshoot past its end becomes the offset into the next
                    // segment. With spacing 4 and segments of 10 and 7: markers land at 0, 4 and
                    // 8, leaving offset 12 - 10 = 2. They then land at 2 and 6, leaving 10 - 7 =
                    // 3, which gives 0, 4, 8, 12 and 16 along the path.
                    if (distance > distancePosition)
                    {
                        while (distancePosition < distance && distance > 0f)
                        {

                            // The marker size scales with getFactorBasedOnCam for the point and
                            // with ZoomBoreholeDiameter. The result is used as a radius: the
                            // sprite is shifted up and left by it and scaled to twice it across.
                            float diameterA = xnaControl.getFactorBasedOnCam(pointA);
                            diameterA *= (0.102f * xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter) / 2f;

                            pointARender = xnaControl.getProjectedPointFromRealToScreen(pointA);
                            if (pointARender.Z < 1f)
                            {
                                xnaControl.getSpriteBatch().Begin();
                                // When the size is not positive the texture is drawn at its own
                                // size. Each marker opens and closes its own sprite batch.
                                xnaControl.getSpriteBatch().Draw(xnaControl.blueCircle, new Vector2(pointARender.X - diameterA, pointARender.Y - diameterA), null, Color.White, 0f, new Vector2(0f, 0f), new Vector2(diameterA > 0f ? 2 * diameterA / xnaControl.blueCircle.Width : 1, diameterA > 0f ? 2 * diameterA / xnaControl.blueCircle.Height : 1), SpriteEffects.None, 0f);
                                xnaControl.getSpriteBatch().End();
                            }



                            // Advances both the world point and the offset by one spacing.
                            pointA = pointA + dir * spacing;
                            distancePosition += spacing;

                        }
                        // Both branches subtract the segment length. When the pending offset
                        // already exceeds the segment, no marker lands on it and the next segment
                        // simply starts nearer the pending marker.
                        distancePosition -= distance;
                    }
                    else
                        distancePosition -= distance;
                }



                // The rubber-band line needs at least one sphere for Last() and is skipped while a
                // row point is being moved with the mouse.
                if (xnaControl.getMain().AddRow1.Spheres.Count > 0 && !xnaControl.MouseEvents.IsMovingPointFromAddRow)
                {
                    Vector3 pointA = xnaControl.getProjectedPointFromRealToScreen(xnaControl.getMain().AddRow1.Spheres.Last().sphere.Position);
                    Vector3 pointB = new Vector3(xnaControl.MouseEvents.MouseActualPosition.X, xnaControl.MouseEvents.MouseActualPosition.Y, 0f);

                    //Pintar solo si se ven los puntos en la pantalla
                    if (pointA.Z < 1f && pointB.Z < 1f)
                        DrawLines(new Vector2(pointA.X, pointA.Y), new Vector2(pointB.X, pointB.Y), new Color(178, 58, 0), 2, xnaControl);
                }
            }
            catch { }
        }




        /// <summary>
        /// In AddLastRow mode, draws a blue marker for each precomputed point in
        /// AddRowUsingSpacing1.Points, sized and placed the same way as the row markers in
        /// drawAddRowAux.
        /// </summary>
        public void drawAddRowSpacing(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getConfiguration().getStatus() != WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.AddLastRow)
                    return;

                for (int i = 0; i < xnaControl.getMain().AddRowUsingSpacing1.Points.Count; i++)
                {
                    Vector3 pointA = xnaControl.getMain().AddRowUsingSpacing1.Points[i];

                    float diameterA = xnaControl.getFactorBasedOnCam(pointA);
                    diameterA *= (0.102f * xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter) / 2f;

                    Vector3 pointARender = xnaControl.getProjectedPointFromRealToScreen(pointA);
                    // Points whose projected depth is 1 or more are skipped; each of the rest uses
                    // its own sprite batch Begin and End.
                    if (pointARender.Z < 1f)
                    {
                        xnaControl.getSpriteBatch().Begin();
                        xnaControl.getSpriteBatch().Draw(xnaControl.blueCircle, new Vector2(pointARender.X - diameterA, pointARender.Y - diameterA), null, Color.White, 0f, new Vector2(0f, 0f), new Vector2(diameterA > 0f ? 2 * diameterA / xnaControl.blueCircle.Width : 1, diameterA > 0f ? 2 * diameterA / xnaControl.blueCircle.Height : 1), SpriteEffects.None, 0f);
                        xnaControl.getSpriteBatch().End();
                    }
                }
            }
            catch { }
        }


    }
}
