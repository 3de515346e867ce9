/*
 * Draws the on-screen overlays for several terrain editing tools: floating-hole distance lines and
 * warnings, floating-hole meshes, holes placed from a picture, polyline arrows, from-back lines,
 * holes along a line, burden/spacing nodes and vertical measuring lines. Most methods first return
 * unless the configuration status or a show flag on the main object matches their tool. World
 * positions go through getProjectedPointFromRealToScreen, and items are usually skipped unless the
 * projected Z is below 1. Each method wraps its body in an empty catch, so any exception silently
 * ends that method's drawing for the frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Controles;

namespace WinFormsGraphicsDevice._3D_System
{
    public partial class DrawMethods
    {
        /// <summary>
        /// Draws every entry of the floating-distance list as a coloured segment with a rotated
        /// distance label. It adds a red warning marker for critical holes and a rubber-band line
        /// from the selected hole to the mouse.
        /// </summary>
        public void DrawFloatingDistances(XNAControl xnaControl)
        {
            try
            {
                // Nothing is drawn unless the terrain status is the floating-holes-distance mode.
                if (xnaControl.getMain().getConfiguration().getStatus() != WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.FloatingHolesDistance)
                {
                    return;
                }

                List<auxFloating> listLine = xnaControl.getMain().FloatingDistanceCalculation.ListFloating;

                for (int i = 0; i < listLine.Count; i++)
                {
                    auxFloating auxline = listLine[i];
                    Vector3 positionText = auxline.p1;
                    Vector3 positionText2 = auxline.p2;

                    // After projection, X and Y are screen pixels and Z is the depth. The segment
                    // is drawn only when both ends have Z below 1.
                    positionText = xnaControl.getProjectedPointFromRealToScreen(positionText);
                    positionText2 = xnaControl.getProjectedPointFromRealToScreen(positionText2);


                    if (positionText.Z < 1 && positionText2.Z < 1)
                        DrawLines(new Vector2(positionText.X, positionText.Y), new Vector2(positionText2.X, positionText2.Y), auxline.color, 2, xnaControl);

                    Vector3 positionString = auxline.positionString;
                    positionString = xnaControl.getProjectedPointFromRealToScreen(positionString);
                    if (positionString.Z < 1)
                    {
                        // Screen-space angle of the segment, from the p1 minus p2 difference
                        // rounded to 5 decimals. Atan2 gives (-π, π]. A negative result has π
                        // added, so the angle ends up in [0, π]. For example, -30° becomes 150°.
                        float angle = (float)Math.Atan2(Math.Round(Convert.ToDouble(positionText.Y) - Convert.ToDouble(positionText2.Y), 5), Math.Round(Convert.ToDouble(positionText.X) - Convert.ToDouble(positionText2.X), 5));
                        if (angle / MathHelper.Pi * 180 < 0)
                            angle = MathHelper.Pi + angle;

                        // Angles past 90° are turned by a further half turn so the text does not
                        // read upside down. For example, 150° becomes 330°, which is -30°. After
                        // the step above only the (90°, 180°] range can reach this branch.
                        if (angle / MathHelper.Pi * 180 > 90 && angle / MathHelper.Pi * 180 < 270)
                        {
                            angle = angle + MathHelper.Pi;
                        }


                        // Unit direction of the segment on screen from p1 towards p2. It is used
                        // to slide the label along the line by one text width.
                        Vector2 director = (new Vector2(positionText2.X, positionText2.Y) - new Vector2(positionText.X, positionText.Y));
                        director.Normalize();
                        Vector2 size = xnaControl.fontArial8.MeasureString(auxline.distance);

                        Vector2 realPoisition = new Vector2(positionString.X, positionString.Y);

                        // Both branches move the label one text width along the line towards
                        // smaller X. With director (1,0) and width 40, start.X is x-40, so the
                        // label moves to x-40. With director (-1,0), start.X is x+40, the else
                        // branch runs, and x + (-1)·40 also gives x-40.
                        Vector2 start = realPoisition - director * size.X;

                        if(start.X< realPoisition.X)
                        {
                            realPoisition = realPoisition - director * size.X;
                        }
                        else
                        {
                            realPoisition = realPoisition + director * size.X;
                        }


                        DrawString(xnaControl, realPoisition, auxline.distance.ToString(), Color.Black, xnaControl.fontArial8, new Vector2(1, 1), true, angle);
                        // The warning cross and triangle are drawn only when the label position
                        // itself passed the depth test.
                        if (auxline.isCritical)
                        {
                            drawWarningFloatingHoles(xnaControl, auxline.hole);
                        }
                    }
                }

                // While a hole is selected, a thin black line follows the mouse from that hole's
                // projected position.
                if (xnaControl.getMain().FloatingDistanceCalculation.SelectedHole != null)
                {
                    Vector3 positionText = xnaControl.getMain().FloatingDistanceCalculation.SelectedHole.Position;
                    positionText = xnaControl.getProjectedPointFromRealToScreen(positionText);
                    if (positionText.Z < 1)
                        DrawLines(new Vector2(positionText.X, positionText.Y), new Vector2(xnaControl.MouseEvents.MouseActualPosition.X, xnaControl.MouseEvents.MouseActualPosition.Y), Color.Black, 1, xnaControl);
                }

            }
            catch { }
        }

        /// <summary>
        /// Draws a red X over the borehole plus a red warning triangle at its centre. The X is
        /// sized from the hole diameter scaled by 2.5 and by the configured zoom factor for
        /// borehole diameters. Its corners lie in the XY plane at the hole's own Z.
        /// </summary>
        public void drawWarningFloatingHoles(XNAControl xnaControl, Borehole b)
        {
            try
            {
                float increment = (float)xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter;
                Borehole borehole = b;


                float proportion = 2.5f;

                // Half the cross width is Diameter·2.5·increment/2. For example, diameter 0.1 and
                // increment 2 give 0.25, so this diagonal runs from (x+0.25, y+0.25) to (x-0.25,
                // y-0.25).
                Vector3 p1 = borehole.Position + Vector3.UnitX * borehole.Diameter * proportion * increment / 2 + Vector3.UnitY * borehole.Diameter * proportion * increment / 2;
                Vector3 p2 = borehole.Position - Vector3.UnitX * borehole.Diameter * proportion * increment / 2 - Vector3.UnitY * borehole.Diameter * proportion * increment / 2;

                //dibujar cruz
                p1 = xnaControl.getProjectedPointFromRealToScreen(p1);
                p2 = xnaControl.getProjectedPointFromRealToScreen(p2);
                // This method accepts Z equal to 1 (<=), while the other checks in this file
                // require Z strictly below 1.
                if (p1.Z <= 1 && p2.Z <= 1)
                    DrawLines(p1, p2, Color.Red, 1, xnaControl);

                p1 = borehole.Position - Vector3.UnitX * borehole.Diameter * proportion * increment / 2 + Vector3.UnitY * borehole.Diameter * proportion * increment / 2;
                p2 = borehole.Position + Vector3.UnitX * borehole.Diameter * proportion * increment / 2 - Vector3.UnitY * borehole.Diameter * proportion * increment / 2;
                p1 = xnaControl.getProjectedPointFromRealToScreen(p1);
                p2 = xnaControl.getProjectedPointFromRealToScreen(p2);
                if (p1.Z <= 1 && p2.Z <= 1)
                    DrawLines(p1, p2, Color.Red, 1, xnaControl);


                // Triangle size is the screen width of the second diagonal divided by 2.5, so it
                // tracks the scaled diameter in pixels. A cross spanning 50 px gives a size of 20.
                // Those points are projected even when they failed the depth test.
                float size = Math.Abs(p1.X - p2.X) / proportion;

                p1 = xnaControl.getProjectedPointFromRealToScreen(borehole.Position);
                if (p1.Z < 1)
                    DrawTriangleWarning(xnaControl, p1, Color.Red, size);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Renders each floating-hole mesh from its own vertex and index buffers through the shared
        /// 3D effect, half-transparent and unlit, when floating holes are enabled.
        /// </summary>
        public void DrawBoreholesFloating(XNAControl xnaControl)
        {
            try
            {
                if (!xnaControl.getMain().getConfiguration().ShowFloatingHoles)
                {
                    return;
                }


                // Culling is turned off so triangles show from either side. Depth testing stays on
                // and alpha blending is set so the 0.5 alpha below takes effect.
                RasterizerState r = new RasterizerState();
                r.CullMode = CullMode.None;
                xnaControl.getDevice().RasterizerState = r;
                xnaControl.getDevice().DepthStencilState = DepthStencilState.Default;
                xnaControl.getDevice().BlendState = BlendState.AlphaBlend;


                xnaControl.effect.View = xnaControl.getViewMatrix();
                xnaControl.effect.Projection = xnaControl.getProjectionMatrix();
                xnaControl.effect.World = xnaControl.getWorldMatrix();
                // The view, projection and world matrices come from the control each call, so the
                // meshes follow the current camera.
                xnaControl.effect.Alpha = 0.5f;



                xnaControl.effect.VertexColorEnabled = true;
                xnaControl.effect.LightingEnabled = false;
                for (int i = 0; i < xnaControl.getMain().getTerrain().FloatingHoles.Count; i++)
                {
                    foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();
                        xnaControl.getDevice().Indices = xnaControl.getMain().getTerrain().FloatingHoles[i].IndexBuffer;
                        xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTerrain().FloatingHoles[i].VertexBuffer);
                        // The whole triangle list is drawn in one call. The primitive count is
                        // IndexCount/3, so the index buffer is read as consecutive triples.
                        xnaControl.getDevice().DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, xnaControl.getMain().getTerrain().FloatingHoles[i].VertexBuffer.VertexCount, 0, xnaControl.getMain().getTerrain().FloatingHoles[i].IndexBuffer.IndexCount / 3);
                    }


                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// In add-holes-from-picture mode, marks every picture hole with a blue circle and the
        /// picture centre with an orange circle. All sprites go in one batch with no depth test.
        /// </summary>
        public void drawHolesFromPic(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getConfiguration().getStatus() != WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.addHolesFromPicture)
                {
                    return;
                }
                xnaControl.getSpriteBatch().Begin();
                for (int i = 0; i < xnaControl.getMain().HolesFromPicture.Holes.Count; i++)
                {
                    Vector3 proj = xnaControl.getMain().HolesFromPicture.Holes[i];
                  

                    proj = xnaControl.getProjectedPointFromRealToScreen(proj);

                    // At 0.25 scale the drawn sprite is a quarter of the texture, so subtracting
                    // Width/8 and Height/8 centres it on the point. A 64 px texture draws 16 px
                    // wide with an 8 px offset. The offset is taken from grayCircle's size even
                    // when another circle texture is drawn.
                    xnaControl.getSpriteBatch().Draw(xnaControl.blueCircle, new Vector2(proj.X - xnaControl.grayCircle.Width / 8, proj.Y - xnaControl.grayCircle.Height / 8), null,
                           Color.White, 0, new Vector2(0, 0), new Vector2(0.25f, 0.25f), SpriteEffects.None, 0);
                }
                {
                    // Centre point of the picture layout, drawn in orange with the same
                    // quarter-scale centring.
                    Vector3 proj = xnaControl.getMain().HolesFromPicture.Center;
                    proj = xnaControl.getProjectedPointFromRealToScreen(proj);
                    xnaControl.getSpriteBatch().Draw(xnaControl.orangeCircle, new Vector2(proj.X - xnaControl.grayCircle.Width / 8, proj.Y - xnaControl.grayCircle.Height / 8), null,
                                Color.White, 0, new Vector2(0, 0), new Vector2(0.25f, 0.25f), SpriteEffects.None, 0);
                
                }

                xnaControl.getSpriteBatch().End();
            }
            catch
            {

            }

        }

        /// <summary>
        /// In polyline-tool mode, draws each polyline segment in gray with a chevron and its brb
        /// value at its centre. Blue and gray circles mark the segment start and end. A guide line
        /// is added while a segment is being created or moved.
        /// </summary>
        public void drawPolyLinesTool(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getConfiguration().getStatus() != WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.PolyLinesTool)
                {
                    return;
                }

                for (int i = 0; i < xnaControl.getMain().getTerrain().PolyLinesToolElectronic.ListLines.Count; i++)
                {
                    polyLineAux polyLine = xnaControl.getMain().getTerrain().PolyLinesToolElectronic.ListLines[i];
                    Vector3 from = polyLine.from;
                    Vector3 to = polyLine.to;
                    from = xnaControl.getProjectedPointFromRealToScreen(from);
                    to = xnaControl.getProjectedPointFromRealToScreen(to);

                    if (from.Z < 1 && to.Z < 1)
                        DrawLines(new Vector2(from.X, from.Y), new Vector2(to.X, to.Y), Color.Gray, 2, xnaControl);

                    // flechas
                    Vector3 dir = to - from;
                    // Screen-space direction with depth dropped. The chevron and value are shown
                    // only for segments longer than 25 pixels on screen, so short segments stay
                    // uncluttered.
                    dir = new Vector3(dir.X, dir.Y, 0);
                    if (dir.Length() > 25)
                    {
                        dir.Normalize();
                        Vector3 position = polyLine.Center;
                        // Perpendicular from rotating the direction 90 degrees in the XY plane
                        // about the origin. directorSignal multiplies it and so chooses which side
                        // of the line the chevron points to.
                        Vector3 normal = Mathes.RotationXYbyAnyDegrees(dir, Vector3.Zero, 90) * polyLine.directorSignal;

                        position = xnaControl.getProjectedPointFromRealToScreen(position);
                        // The chevron is two 20-pixel strokes from points 20 px either side of the
                        // centre along the line to a tip 20 px out along the normal. It is not
                        // depth-tested.
                        Vector3 p1 = position + dir * 20;
                        Vector3 p2 = position - dir * 20;
                        Vector3 p3 = position + normal * 20;
                        DrawLines(new Vector2(p1.X, p1.Y), new Vector2(p3.X, p3.Y), Color.Gray, 2, xnaControl);
                        DrawLines(new Vector2(p2.X, p2.Y), new Vector2(p3.X, p3.Y), Color.Gray, 2, xnaControl);


                        // The brb value is formatted to two decimals, for example 3.456 becomes
                        // "3.46", at half font scale on the projected centre.
                        DrawString(xnaControl, new Vector2(position.X, position.Y), string.Format("{0:0.00}", polyLine.brb), Color.Black, xnaControl.font, new Vector2(0.5f, 0.5f), false, 0);

                    }


                    // nodos
                    xnaControl.getSpriteBatch().Begin();
                    // Node markers get their own sprite batch per segment: blue at the start, gray
                    // at the end. Neither marker is depth-tested.
                    xnaControl.getSpriteBatch().Draw(xnaControl.blueCircle, new Vector2(from.X - xnaControl.grayCircle.Width / 8, from.Y - xnaControl.grayCircle.Height / 8), null,
                           Color.White, 0, new Vector2(0, 0), new Vector2(0.25f, 0.25f), SpriteEffects.None, 0);

                    xnaControl.getSpriteBatch().Draw(xnaControl.grayCircle, new Vector2(to.X - xnaControl.grayCircle.Width / 8, to.Y - xnaControl.grayCircle.Height / 8), null,
                         Color.White, 0, new Vector2(0, 0), new Vector2(0.25f, 0.25f), SpriteEffects.None, 0);
                    xnaControl.getSpriteBatch().End();





                }

                if (xnaControl.getMain().getTerrain().PolyLinesToolElectronic.IsCreating)
                {
                    // The rubber band starts from the last segment's start point. On an empty list
                    // Last() throws, and the catch below absorbs it, ending this frame's drawing
                    // here.
                    Vector3 from = xnaControl.getMain().getTerrain().PolyLinesToolElectronic.ListLines.Last().from;
                    from = xnaControl.getProjectedPointFromRealToScreen(from);
                    if (from.Z < 1)
                    DrawLines(new Vector2(from.X, from.Y), new Vector2(xnaControl.MouseEvents.MouseActualPosition.X, xnaControl.MouseEvents.MouseActualPosition.Y), Color.Black, 1, xnaControl);

                }


                else if (xnaControl.getMain().getTerrain().PolyLinesToolElectronic.IsMovingAll || xnaControl.getMain().getTerrain().PolyLinesToolElectronic.IsMovingPoint)
                {


                    // MiddleClickPosition is passed straight to the screen-space line with no
                    // projection, unlike every other point in this method.
                    Vector3 from = xnaControl.getMain().getTerrain().PolyLinesToolElectronic.MiddleClickPosition;
                    DrawLines(new Vector2(from.X, from.Y), new Vector2(xnaControl.MouseEvents.MouseActualPosition.X, xnaControl.MouseEvents.MouseActualPosition.Y), Color.Black, 1, xnaControl);
                }

            }
            catch
            {

            }

        }

        /// <summary>
        /// In from-back mode, draws each numbered blue line and, depending on SelectedMode, the
        /// projection polylines (mode 1) or arrows to one or two reference positions (modes 2 and
        /// 3). It then draws the reference markers and the picked points.
        /// </summary>
        public void drawLineFromBack(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getConfiguration().getStatus() != WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.FromBack)
                {
                    return;
                }


                for (int i = 0; i < xnaControl.getMain().FromBack.ListLine.Count; i++)
                {
                    Vector3 p1 = xnaControl.getMain().FromBack.ListLine[i].p1.sphere.Position;
                    Vector3 p2 = xnaControl.getMain().FromBack.ListLine[i].p2.sphere.Position;
                    p1 = xnaControl.getProjectedPointFromRealToScreen(p1);
                    p2 = xnaControl.getProjectedPointFromRealToScreen(p2);
                    if (p1.Z < 1 && p2.Z < 1)
                    {
                        DrawLines(new Vector2(p1.X, p1.Y), new Vector2(p2.X, p2.Y), Color.Blue, 3, xnaControl);

                        // Midpoint of the projected ends. The 1-based line number is drawn 20
                        // pixels above it in red.
                        Vector3 mid = p1 / 2 + p2 / 2;

                        DrawString(xnaControl, new Vector2(mid.X, mid.Y - 20), (i + 1).ToString(), Color.Red, xnaControl.font, new Vector2(0.5f, 0.5f), false, 0);


                        // This sits inside the per-line loop and depth check, so the full set of
                        // projection polylines is drawn once for each visible line. Each inner
                        // list is joined point to point, and each segment must pass the depth
                        // test.
                        if (xnaControl.getMain().FromBack.SelectedMode == 1)
                        {
                            List<List<Vector3>> projectionLines = xnaControl.getMain().FromBack.LinesProjection;

                            for (int j = 0; j < projectionLines.Count; j++)
                            {
                                for (int z = 0; z < projectionLines[j].Count - 1; z++)
                                {
                                    Vector3 projection1 = xnaControl.getProjectedPointFromRealToScreen(projectionLines[j][z]);
                                    Vector3 projection2 = xnaControl.getProjectedPointFromRealToScreen(projectionLines[j][z + 1]);

                                    if (projection1.Z < 1 && projection2.Z < 1)
                                    {
                                        DrawLines(new Vector2(projection1.X, projection1.Y), new Vector2(projection2.X, projection2.Y), Color.Black, 1, xnaControl);
                                    }
                                }
                            }
                        }
                        if (xnaControl.getMain().FromBack.SelectedMode == 2)
                        {
                            // Mode 2 sends arrows from both ends of every line to the single
                            // shared Position1.
                            DrawArrowShape(xnaControl, Color.Gray, xnaControl.getMain().FromBack.ListLine[i].p1.sphere.Position, xnaControl.getMain().FromBack.Position1);
                            DrawArrowShape(xnaControl, Color.Gray, xnaControl.getMain().FromBack.ListLine[i].p2.sphere.Position, xnaControl.getMain().FromBack.Position1);
                        }
                        if (xnaControl.getMain().FromBack.SelectedMode == 3)
                        {
                            // Mode 3 keeps two targets per line in ListMode3: entry 2i for p1 and
                            // entry 2i+1 for p2. Line i = 1 uses entries 2 and 3, so the list
                            // needs at least twice as many entries as there are lines.
                            DrawArrowShape(xnaControl, Color.Gray, xnaControl.getMain().FromBack.ListLine[i].p1.sphere.Position, xnaControl.getMain().FromBack.ListMode3[2 * i]);
                            DrawArrowShape(xnaControl, Color.Gray, xnaControl.getMain().FromBack.ListLine[i].p2.sphere.Position, xnaControl.getMain().FromBack.ListMode3[2 * i + 1]);
                        }
                    }
                }

                // In modes 2 and 3 Position1 is marked with a gray circle, drawn without a depth
                // test.
                if (xnaControl.getMain().FromBack.SelectedMode == 2 || xnaControl.getMain().FromBack.SelectedMode == 3)
                {
                    Vector3 p1 = xnaControl.getMain().FromBack.Position1;
                    p1 = xnaControl.getProjectedPointFromRealToScreen(p1);


                    xnaControl.getSpriteBatch().Begin();
                    xnaControl.getSpriteBatch().Draw(xnaControl.grayCircle, new Vector2(p1.X - xnaControl.grayCircle.Width / 8, p1.Y - xnaControl.grayCircle.Height / 8), null,
                           Color.White, 0, new Vector2(0, 0), new Vector2(0.25f, 0.25f), SpriteEffects.None, 0);
                    xnaControl.getSpriteBatch().End();

                }

                if (xnaControl.getMain().FromBack.SelectedMode == 3)
                {
                    Vector3 p1 = xnaControl.getMain().FromBack.Position1;
                    p1 = xnaControl.getProjectedPointFromRealToScreen(p1);

                    Vector3 p2 = xnaControl.getMain().FromBack.Position2;
                    p2 = xnaControl.getProjectedPointFromRealToScreen(p2);

                    // Mode 3 joins Position1 to Position2 in gray once both are set. While the
                    // line is being created, it instead follows the mouse in black.
                    if (!xnaControl.getMain().FromBack.IsCreatingLine)
                    {
                        DrawLines(new Vector2(p1.X, p1.Y), new Vector2(p2.X, p2.Y), Color.Gray, 1, xnaControl);

                    }
                    else
                    {
                        System.Drawing.Point pos = xnaControl.MouseEvents.MouseActualPosition;
                        DrawLines(new Vector2(p1.X, p1.Y), new Vector2(pos.X, pos.Y), Color.Black, 1, xnaControl);
                    }

                    //p2
                    xnaControl.getSpriteBatch().Begin();
                    xnaControl.getSpriteBatch().Draw(xnaControl.grayCircle, new Vector2(p2.X - xnaControl.grayCircle.Width / 8, p2.Y - xnaControl.grayCircle.Height / 8), null,
                           Color.White, 0, new Vector2(0, 0), new Vector2(0.25f, 0.25f), SpriteEffects.None, 0);
                    xnaControl.getSpriteBatch().End();
                }

                // Picked points are drawn as blue circles, each in its own sprite batch, and only
                // when they pass the depth test.
                for (int i = 0; i < xnaControl.getMain().FromBack.Points.Count; i++)
                {
                    Vector3 p = xnaControl.getMain().FromBack.Points[i];

                    p = xnaControl.getProjectedPointFromRealToScreen(p);

                    if (p.Z < 1)
                    {
                        xnaControl.getSpriteBatch().Begin();
                        xnaControl.getSpriteBatch().Draw(xnaControl.blueCircle, new Vector2(p.X - xnaControl.blueCircle.Width / 8, p.Y - xnaControl.blueCircle.Height / 8), null,
                                   Color.White, 0, new Vector2(0, 0), new Vector2(0.25f, 0.25f), SpriteEffects.None, 0);
                        xnaControl.getSpriteBatch().End();
                    }
                }

            }
            catch
            {

            }

        }

        /// <summary>
        /// In holes-along-line mode, draws each defining line in blue with its 1-based number above
        /// the midpoint. Each generated point is shown as a blue circle, with the same depth checks
        /// as the from-back tool.
        /// </summary>
        public void drawHolesAlongLine(XNAControl xnaControl)
        {
            try
            {

                if (xnaControl.getMain().getConfiguration().getStatus() != WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.HolesAlongLine)
                {
                    return;
                }


                for (int i = 0; i < xnaControl.getMain().HolesAlongLine.ListLine.Count; i++)
                {
                    Vector3 p1 = xnaControl.getMain().HolesAlongLine.ListLine[i].p1.sphere.Position;
                    Vector3 p2 = xnaControl.getMain().HolesAlongLine.ListLine[i].p2.sphere.Position;
                    p1 = xnaControl.getProjectedPointFromRealToScreen(p1);
                    p2 = xnaControl.getProjectedPointFromRealToScreen(p2);
                    if (p1.Z < 1 && p2.Z < 1)
                    {
                        DrawLines(new Vector2(p1.X, p1.Y), new Vector2(p2.X, p2.Y), Color.Blue, 3, xnaControl);

                        Vector3 mid = p1 / 2 + p2 / 2;

                        DrawString(xnaControl, new Vector2(mid.X, mid.Y - 20), (i + 1).ToString(), Color.Red, xnaControl.font, new Vector2(0.5f, 0.5f), false, 0);

                    }

                }

                // Points are drawn after the lines so their circles sit on top.
                for (int i = 0; i < xnaControl.getMain().HolesAlongLine.Points.Count; i++)
                {
                    Vector3 p = xnaControl.getMain().HolesAlongLine.Points[i];

                    p = xnaControl.getProjectedPointFromRealToScreen(p);

                    if (p.Z < 1)
                    {
                        xnaControl.getSpriteBatch().Begin();
                        xnaControl.getSpriteBatch().Draw(xnaControl.blueCircle, new Vector2(p.X - xnaControl.blueCircle.Width / 8, p.Y - xnaControl.blueCircle.Height / 8), null,
                                   Color.White, 0, new Vector2(0, 0), new Vector2(0.25f, 0.25f), SpriteEffects.None, 0);
                        xnaControl.getSpriteBatch().End();
                    }
                }

            }
            catch
            {

            }

        }

        /// <summary>
        /// In edit-burden-spacing mode, draws every node of the nested node lists as a
        /// quarter-scale circle, skipping nodes that fail the depth test.
        /// </summary>
        public void DrawEditBurdenSpacingTool(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getConfiguration().getStatus() != WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.EditBurdenSpacing)
                {
                    return;
                }

                List<List<Controles.PatternAndLineControl.EditBurdenSpacingAux>> nodes = xnaControl.getMain().EditBurdenSpacing.ListEditBurdenSpacing;

                for (int i = 0; i < nodes.Count; i++)
                {
                    for (int j = 0; j < nodes[i].Count; j++)
                    {



                        Vector3 position = nodes[i][j].position;

                        position = xnaControl.getProjectedPointFromRealToScreen(position);

                        if (position.Z < 1)
                        {
                            xnaControl.getSpriteBatch().Begin();
                            // Centre nodes are gray and all others blue, so the reference node of
                            // a group stands out.
                            if (nodes[i][j].isCenter)
                            {
                                xnaControl.getSpriteBatch().Draw(xnaControl.grayCircle, new Vector2(position.X - xnaControl.grayCircle.Width / 8, position.Y - xnaControl.grayCircle.Height / 8), null,
                                               Color.White, 0, new Vector2(0, 0), new Vector2(0.25f, 0.25f), SpriteEffects.None, 0);
                            }
                            else
                            {
                                xnaControl.getSpriteBatch().Draw(xnaControl.blueCircle, new Vector2(position.X - xnaControl.blueCircle.Width / 8, position.Y - xnaControl.blueCircle.Height / 8), null,
                                                Color.White, 0, new Vector2(0, 0), new Vector2(0.25f, 0.25f), SpriteEffects.None, 0);
                            }
                            xnaControl.getSpriteBatch().End();
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// When vertical lines are enabled, draws each as a blue dashed line. Its distance labels
        /// are added when the camera's vertical angle allows.
        /// </summary>
        public void DrawVerticalLine(XNAControl xnaControl)
        {
            try
            {
                if (!xnaControl.getMain().getConfiguration().ShowVerticalLine)
                {
                    return;
                }
                // Distances are shown as stored when metric, otherwise multiplied by 3.28084 to
                // convert metres to feet. For example, 10 displays as "32.81".
                double conv = xnaControl.getMain().getConfiguration().IsMetric ? 1 : 3.28084;
                for (int i = 0; i < xnaControl.getMain().getTerrain().VerticalLine.Count; i++)
                {
                    Vector3 p1 = xnaControl.getMain().getTerrain().VerticalLine[i].P1;
                    Vector3 p2 = xnaControl.getMain().getTerrain().VerticalLine[i].P2;

                    p1 = xnaControl.getProjectedPointFromRealToScreen(p1);
                    p2 = xnaControl.getProjectedPointFromRealToScreen(p2);
                    if (p1.Z < 1 && p2.Z < 1)
                    {
                        DrawDashedLine(new Vector2(p1.X, p1.Y), new Vector2(p2.X, p2.Y), Color.Blue, 1, xnaControl);
                    }

                    // Labels are drawn only when the camera's vertical angle is strictly between 1
                    // and 179. The dashed line itself is drawn at any angle.
                    if (xnaControl.getCamera().getVAngle() > 1 && xnaControl.getCamera().getVAngle() < 179)
                    {
                        for (int j = 0; j < xnaControl.getMain().getTerrain().VerticalLine[i].distances.Count; j++)
                        {
                            // distances and pointsText are read as parallel lists by index j.
                            // pointsText needs at least as many entries as distances.
                            p1 = xnaControl.getMain().getTerrain().VerticalLine[i].pointsText[j];
                            p1 = xnaControl.getProjectedPointFromRealToScreen(p1);
                            if (p1.Z < 1)
                            {
                                // Each label shows the converted distance to two decimals in blue,
                                // rotated by π/2 so it runs along the vertical line.
                                DrawString(xnaControl, new Vector2(p1.X, p1.Y), string.Format("{0:0.00}", xnaControl.getMain().getTerrain().VerticalLine[i].distances[j] * conv), Color.Blue, xnaControl.fontArial8, new Vector2(0.5f, 0.5f), true, (float)(Math.PI / 2));

                            }
                        }
                    }
                }
            }
            catch { }
        }

    }
}
