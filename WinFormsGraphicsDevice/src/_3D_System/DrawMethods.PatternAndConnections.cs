/*
 * Draws the editing overlays and 3D extras for the boreholes view: toe-dragging guides, pattern
 * placement markers, detonator connection wires and arrowheads, nominal delay labels, connection
 * cylinders, explosion spheres and first-borehole icons. Each method reads the current state from
 * getMain(), its terrain and its configuration on every call, and most check a mode or visibility
 * flag first and return at once when it does not apply. World points are passed through
 * getProjectedPointFromRealToScreen, and when a projected Z is checked, only points with Z below 1
 * are drawn. The 3D methods set the device's rasterizer, depth and blend states and the effect
 * parameters, and leave them set. Every method wraps its body in a catch that discards exceptions,
 * so a failure stops only that method's drawing for the current call.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using DevComponents.DotNetBar.Controls;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using Color = Microsoft.Xna.Framework.Color;
using Point = Microsoft.Xna.Framework.Point;
using Rectangle = Microsoft.Xna.Framework.Rectangle;
using Borehole = WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using System.ComponentModel.Design;
using System.Management.Instrumentation;
using System.Runtime.ConstrainedExecution;
using Newtonsoft.Json.Bson;
using System.Reflection.Emit;

namespace WinFormsGraphicsDevice._3D_System
{
    public partial class DrawMethods
    {
        /// <summary>
        /// Draws the toe-editing overlay: an orange circle on each borehole toe that is not being
        /// dragged, plus a dashed guide and a circle under the mouse for the toe that is being
        /// dragged, either alone or as part of a group. It also writes the shared Difference field,
        /// which holds the mouse offset applied to a dragged group.
        /// </summary>
        public void DrawLineToMoveBoreholeToe(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.EditBoreholeToe)
                {
                    // While the editor's texture flag is off, nothing is drawn in this mode,
                    // including the drag guides further down.
                    if (!xnaControl.getMain().getTerrain().DrawTextureBoreholesToMove)
                    {
                        return;
                    }

                    // With no group selected, every borehole in the terrain gets a circle.
                    // Otherwise only the boreholes in BoreholeListToMoveToe get one.
                    if (xnaControl.getMain().getTerrain().BoreholeListToMoveToe.Count == 0)
                    {
                        for (int i = 0; i < xnaControl.getMain().getTerrain().BoreholesList.Count; i++)
                        {
                            // Because i is never negative, this condition holds exactly when
                            // BoreholeToMoveToe differs from i. For example, with
                            // BoreholeToMoveToe = 2, indices 0, 1, 3 and so on are drawn and index
                            // 2 is skipped. With -1, every index is drawn.
                            if (xnaControl.getMain().getTerrain().BoreholeToMoveToe >= 0 &&
                                xnaControl.getMain().getTerrain().BoreholeToMoveToe != i ||
                                xnaControl.getMain().getTerrain().BoreholeToMoveToe < 0)
                            {
                                Borehole.Borehole borehole = xnaControl.getMain().getTerrain().BoreholesList[i];
                                // The screen radius is the distance between the projected toe and
                                // a point half a diameter, times ZoomBoreholeDiameter, away along
                                // world X. For example, Diameter 4 and zoom 0.5 give a 1-unit
                                // offset, and if that projects 3 pixels away, the radius is 3.
                                Vector3 posToShoe = xnaControl.getProjectedPointFromRealToScreen(borehole.getToePosition());
                                Vector3 posToShoeWithRadius = xnaControl.getProjectedPointFromRealToScreen(borehole.getToePosition() + new Vector3(borehole.Diameter/2 * xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter, 0, 0));
                                //Calcular el radio en pantalla del collar de la perforación.
                                float radius = Vector2.Distance(new Vector2(posToShoe.X, posToShoe.Y), new Vector2(posToShoeWithRadius.X, posToShoeWithRadius.Y));
                                // Keeps distant toes visible: a radius of 3 becomes 5, so the
                                // circle is at least 10 pixels wide. Only this branch applies the
                                // minimum.
                                if (radius < 5)
                                {
                                    radius = 5;
                                }

                                xnaControl.getSpriteBatch().Begin();
                                // The top-left corner is moved up and left by the radius, and the
                                // scale is 2 * radius / texture size, so the sprite is centred on
                                // the toe with a diameter of 2 * radius. For example, radius 5 on
                                // a 64-pixel texture gives a scale of 0.15625, which draws 10
                                // pixels.
                                xnaControl.getSpriteBatch().Draw(xnaControl.orangeCircle, new Vector2(posToShoe.X - radius, posToShoe.Y - radius), null, Color.White, 0f, new Vector2(0, 0), new Vector2((2 * radius / xnaControl.orangeCircle.Width), (2 * radius / xnaControl.orangeCircle.Height)), SpriteEffects.None, 0);
                                xnaControl.getSpriteBatch().End();
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < xnaControl.getMain().getTerrain().BoreholeListToMoveToe.Count; i++)
                        {
                            if (xnaControl.getMain().getTerrain().BoreholeToMoveToe >= 0 &&
                                xnaControl.getMain().getTerrain().BoreholeToMoveToe != i ||
                                xnaControl.getMain().getTerrain().BoreholeToMoveToe < 0)
                            {
                                Borehole.Borehole borehole = xnaControl.getMain().getTerrain().BoreholeListToMoveToe[i];
                                Vector3 posToShoe = xnaControl.getProjectedPointFromRealToScreen(borehole.getToePosition());
                                Vector3 posToShoeWithRadius = xnaControl.getProjectedPointFromRealToScreen(borehole.getToePosition() + new Vector3(borehole.Diameter/2 * xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter, 0, 0));
                                //Calcular el radio en pantalla del collar de la perforación.
                                float radius = Vector2.Distance(new Vector2(posToShoe.X, posToShoe.Y), new Vector2(posToShoeWithRadius.X, posToShoeWithRadius.Y));
                          
                                xnaControl.getSpriteBatch().Begin();
                                xnaControl.getSpriteBatch().Draw(xnaControl.orangeCircle, new Vector2(posToShoe.X - radius, posToShoe.Y - radius), null, Color.White, 0f, new Vector2(0, 0), new Vector2((2 * radius / xnaControl.orangeCircle.Width), (2 * radius / xnaControl.orangeCircle.Height)), SpriteEffects.None, 0);
                                xnaControl.getSpriteBatch().End();
                            }
                        }
                    }

                    // Single-borehole drag: BoreholeToMoveToe indexes BoreholesList, and the mouse
                    // stands in for the new toe position.
                    if (xnaControl.getMain().getTerrain().BoreholeToMoveToe >= 0 &&
                        xnaControl.getMain().getTerrain().BoreholeListToMoveToe.Count == 0)
                    {
                        Borehole.Borehole borehole =
                            xnaControl.getMain().getTerrain().BoreholesList[
                                xnaControl.getMain().getTerrain().BoreholeToMoveToe];
                        var selectedPos = xnaControl.getProjectedPointFromRealToScreen(borehole.Position);
                        var posToShoe = xnaControl.getProjectedPointFromRealToScreen(borehole.getToePosition());

                        // The guide runs from the projected collar, not the toe, to the current
                        // mouse position.
                        xnaControl.DrawMethods1.DrawDashedLine(new Vector2(selectedPos.X, selectedPos.Y),
                            new Vector2(xnaControl.MouseEvents.MouseActualPosition.X,
                                xnaControl.MouseEvents.MouseActualPosition.Y), Color.Orange, 2, xnaControl);

                        Vector3 posToShoeWithRadius = xnaControl.getProjectedPointFromRealToScreen(borehole.getToePosition() + new Vector3(borehole.Diameter/2 * xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter, 0, 0));
                        float radius = Vector2.Distance(new Vector2(posToShoe.X, posToShoe.Y), new Vector2(posToShoeWithRadius.X, posToShoeWithRadius.Y));
                    
                        xnaControl.getSpriteBatch().Begin();
                        // The circle follows the mouse but keeps the radius measured at the old
                        // toe, with no 5-pixel minimum.
                        xnaControl.getSpriteBatch().Draw(xnaControl.orangeCircle, new Vector2(xnaControl.MouseEvents.MouseActualPosition.X - radius, xnaControl.MouseEvents.MouseActualPosition.Y - radius), null, Color.White, 0f, new Vector2(0, 0), new Vector2((2 * radius / xnaControl.orangeCircle.Width), (2 * radius / xnaControl.orangeCircle.Height)), SpriteEffects.None, 0);
                        xnaControl.getSpriteBatch().End();

                        // These calls change the borehole itself on each call: its label point and
                        // its angle and azimuth are recomputed from the mouse position while
                        // dragging.
                        borehole.setLabelInfo(new System.Drawing.Point(xnaControl.MouseEvents.MouseActualPosition.X,
                            xnaControl.MouseEvents.MouseActualPosition.Y));
                        borehole.updateAngleAndAzimuth(xnaControl.MouseEvents.MouseActualPosition);
                    }

                    // Group drag: every toe in the group moves by the same screen offset, which is
                    // taken from the selected borehole.
                    if (xnaControl.getMain().getTerrain().BoreholeListToMoveToe.Count > 0 &&
                        xnaControl.getMain().getTerrain().BoreholeToMoveToe >= 0)
                    {
                        for (int i = 0; i < xnaControl.getMain().getTerrain().BoreholeListToMoveToe.Count; i++)
                        {
                            Borehole.Borehole borehole = xnaControl.getMain().getTerrain().BoreholeListToMoveToe[i];
                            Vector3 posToShoe = xnaControl.getProjectedPointFromRealToScreen(borehole.Position);
                            Vector3 posToShoeReal = xnaControl.getProjectedPointFromRealToScreen(borehole.getToePosition());

                            // Difference is the mouse position minus the selected toe's projected
                            // position, so the selected toe's label lands on the mouse: toe
                            // (100,50) with mouse (130,70) gives (30,20) and a label at (130,70).
                            // The field keeps its value between calls, so group members listed
                            // before the selected borehole use the value left from the previous
                            // call.
                            if (xnaControl.getMain().getTerrain().BoreholeListToMoveToe[i] == xnaControl.getMain().getTerrain().BoreholesList[xnaControl.getMain().getTerrain().BoreholeToMoveToe])
                            {
                                Difference = new Vector2(xnaControl.MouseEvents.MouseActualPosition.X, xnaControl.MouseEvents.MouseActualPosition.Y) - new Vector2(posToShoeReal.X, posToShoeReal.Y);
                                xnaControl.getMain().getTerrain().BoreholeListToMoveToe[i]
                                   .setLabelInfo(new System.Drawing.Point((int)(posToShoeReal.X + Difference.X), (int)(posToShoeReal.Y + Difference.Y)));
                            }

                            Vector3 posToShoeWithRadius = xnaControl.getProjectedPointFromRealToScreen(borehole.getToePosition() + new Vector3(borehole.Diameter/2 * xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter, 0, 0));
                            //Calcular el radio en pantalla del collar de la perforación.
                            float radius = Vector2.Distance(new Vector2(posToShoeReal.X, posToShoeReal.Y), new Vector2(posToShoeWithRadius.X, posToShoeWithRadius.Y));
                            
                            xnaControl.getSpriteBatch().Begin();
                            // Each toe circle and its dashed line from the collar are shifted by
                            // the same Difference, so the group keeps its shape on screen.
                            xnaControl.getSpriteBatch().Draw(xnaControl.orangeCircle, new Vector2(posToShoeReal.X - radius, posToShoeReal.Y - radius) + Difference, null, Color.White, 0f, new Vector2(0, 0), new Vector2((2 * radius / xnaControl.orangeCircle.Width), (2 * radius / xnaControl.orangeCircle.Height)), SpriteEffects.None, 0);
                            xnaControl.getSpriteBatch().End();
                  
                            xnaControl.DrawMethods1.DrawDashedLine(new Vector2(posToShoe.X, posToShoe.Y),
                                new Vector2(posToShoeReal.X, posToShoeReal.Y) + Difference, Color.Orange, 2, xnaControl);
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// In Pattern mode, draws the pattern being placed. When the arrow is shown, this is a move
        /// handle, a rotate handle and blue collar markers. Once Marker1 exists, it is the collar
        /// markers, gray toe markers and coloured collar-to-toe lines.
        /// </summary>
        public void DrawPattern(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getConfiguration().getStatus() != Configuration.StatusTerrain.Pattern)
                {
                    return;
                }

                // Points and marker positions are used directly as screen X and Y without
                // projection, so they must already be in screen coordinates. At least two Points
                // are needed, or the indexer throws and the drawing is skipped.
                if (xnaControl.getMain().getTerrain().Pattern.DrawArrow)
                {
                    Vector3 p0 = xnaControl.getMain().getTerrain().Pattern.Points[0];
                    Vector3 p1 = xnaControl.getMain().getTerrain().Pattern.Points[1];

                    Vector3 dir = (p1 - p0);
                    dir.Normalize();
                    // The dashed line ends 16 pixels short of p1 along the p0 to p1 direction, so
                    // it stops at the rotate icon. The icons are drawn with their top-left corners
                    // 16 pixels up and left of each point.
                    DrawDashedLine(new Vector2(p0.X, p0.Y), new Vector2(p1.X, p1.Y) - new Vector2(dir.X,dir.Y)*16, Color.Black, 1, xnaControl);
                    xnaControl.getSpriteBatch().Begin();
                    xnaControl.getSpriteBatch().Draw(xnaControl.moveTexture, new Vector2(p0.X - 16, p0.Y - 16), Color.White);
                    xnaControl.getSpriteBatch().Draw(xnaControl.rotateTexture, new Vector2(p1.X - 16, p1.Y - 16), Color.White);

                    // The marker radius comes from the configured borehole diameter, scaled by the
                    // camera factor at the pattern's initial position, so every marker has the
                    // same size whatever its own position.
                    float radius = xnaControl.getFactorBasedOnCam(xnaControl.getMain().getTerrain().Pattern.PositionInitial) * xnaControl.getMain().ConfigBoreholes.Diameter/2 * xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter;
                    for (int i = 0; i < xnaControl.getMain().getTerrain().Pattern.BoreholeMarkers.Count; i++)
                    {
                        Vector3 pos = xnaControl.getMain().getTerrain().Pattern.BoreholeMarkers[i].position;
                        xnaControl.getSpriteBatch().Draw(xnaControl.blueCircle, new Vector2(pos.X - radius, pos.Y - radius), null, Color.White, 0f, new Vector2(0, 0), new Vector2((2 * radius / xnaControl.blueCircle.Width), (2 * radius / xnaControl.blueCircle.Height)), SpriteEffects.None, 0);
                    }

                    xnaControl.getSpriteBatch().End();
                }

               

                // Two lists are built while drawing: vector3s gets every collar, and vectorsToe
                // gets only the toes of markers whose useToe is set, in the same order.
                if (xnaControl.getMain().getTerrain().Pattern.Marker1 != null)
                {
                    List<Vector3> vector3s = new List<Vector3>();
                    List<Vector3> vectorsToe = new List<Vector3>();

                    bool drawLine = false;
                    xnaControl.getSpriteBatch().Begin();
                    float radius = xnaControl.getFactorBasedOnCam(xnaControl.getMain().getTerrain().Pattern.PositionInitial) * xnaControl.getMain().ConfigBoreholes.Diameter/2 * xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter;
                    for (int i = 0; i < xnaControl.getMain().getTerrain().Pattern.BoreholeMarkers.Count; i++)
                    {
                        Vector3 pos = xnaControl.getMain().getTerrain().Pattern.BoreholeMarkers[i].position;
                        vector3s.Add(pos);
                        xnaControl.getSpriteBatch().Draw(xnaControl.blueCircle, new Vector2(pos.X - radius, pos.Y - radius), null, Color.White, 0f, new Vector2(0, 0), new Vector2((2 * radius / xnaControl.blueCircle.Width), (2 * radius / xnaControl.blueCircle.Height)), SpriteEffects.None, 0);


                        if (xnaControl.getMain().getTerrain().Pattern.BoreholeMarkers[i].useToe)
                        {
                            drawLine = true;
                            Vector3 posToe = xnaControl.getMain().getTerrain().Pattern.BoreholeMarkers[i].toePosition;
                            vectorsToe.Add(posToe);
                            // A toe marker is half the collar size: its offset is radius/2 and its
                            // scale is radius over blueCircle's dimensions, even though grayCircle
                            // is the texture drawn.
                            xnaControl.getSpriteBatch().Draw(xnaControl.grayCircle, new Vector2(posToe.X - radius/2, posToe.Y - radius/2), null, Color.White, 0f, new Vector2(0, 0), new Vector2((radius / xnaControl.blueCircle.Width), (radius / xnaControl.blueCircle.Height)), SpriteEffects.None, 0);


                        }
                    }

                    xnaControl.getSpriteBatch().End();

                    // The colour lines pair each collar in vector3s with the next entry of
                    // vectorsToe, skipping markers that do not use their toe.
                    if (drawLine)
                    {
                        // toeIndex advances only on markers that use their toe. For example, with
                        // useToe = [true, false, true], marker 0 pairs with vectorsToe[0] and
                        // marker 2 pairs with vectorsToe[1].
                        int toeIndex = 0;
                        for (int i = 0; i < vector3s.Count; i++)
                        {
                            if (!xnaControl.getMain().getTerrain().Pattern.BoreholeMarkers[i].useToe)
                            {
                                continue;
                            }
                            Color color = generalFunctions.getColor(i);
                            // The line colour comes from generalFunctions.getColor for the marker
                            // index, redrawn with alpha 200 so that it is slightly translucent.
                            DrawLines(new Vector2(vector3s[i].X, vector3s[i].Y), new Vector2(vectorsToe[toeIndex].X, vectorsToe[toeIndex].Y), Color.FromNonPremultiplied(color.R, color.G, color.B, 200), 1, xnaControl);
                            toeIndex++;
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Draws connection wires as screen lines. This is the rubber-band line while a connector
        /// is being added, and, when wire display is on, for each stored connection: inhole
        /// detonator ticks, the wire itself and an arrowhead at the second borehole.
        /// </summary>
        public void DrawConnectionsLines(XNAControl xnaControl)
        {
            try
            {
                // The rubber band starts at the last borehole picked for the pending connector and
                // ends at the mouse, in the selected surface detonator's colour.
                if (xnaControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.AddConnector && xnaControl.MouseEvents.MouseMove1.BoreholeToAddConnector.Count > 0)
                {
                    Detonator detonator = xnaControl.getMain().SelectedSurfaceDetonator;
                    Vector3 detonatorPosition = xnaControl.MouseEvents.MouseMove1.BoreholeToAddConnector.Last().Position;
                    Vector3 mousePosition = new Vector3(xnaControl.MouseEvents.MouseActualPosition.X, xnaControl.MouseEvents.MouseActualPosition.Y, 0);
                    detonatorPosition = xnaControl.getProjectedPointFromRealToScreen(detonatorPosition);
                    // The line is skipped when the projected start has Z of 1 or more. The mouse
                    // end is already in screen space.
                    if (detonatorPosition.Z < 1)
                    {
                        DrawLines(new Vector2(detonatorPosition.X, detonatorPosition.Y), new Vector2(mousePosition.X, mousePosition.Y), detonator.Color, 1, xnaControl);
                    }
                }

                if (xnaControl.getMain().getConfiguration().ShowWireConnections)
                {
                    // Each connection joins Borehole1 to Borehole2 using its Detonator's colour
                    // for the wire and the arrowhead.
                    for (int i = 0; i < xnaControl.getMain().getTerrain().ListConnections.Count; i++)
                    {
                        Borehole.Borehole start = xnaControl.getMain().getTerrain().ListConnections[i].Borehole1;
                        Borehole.Borehole final = xnaControl.getMain().getTerrain().ListConnections[i].Borehole2;
                        Color colorDelay = xnaControl.getMain().getTerrain().ListConnections[i].Detonator.Color;

                        // An inhole detonator is shown as a 3-pixel tick from the collar to 1 unit
                        // above it, in that detonator's colour. The same is done for each end of
                        // the connection.
                        Vector3 detonatorPosition = start.Position;
                        Vector3 detonatorPositionForolow = start.Position + new Vector3(0, 0, 1);
                        if (start.InholeDetonator != null)
                        {
                            detonatorPosition = xnaControl.getProjectedPointFromRealToScreen(detonatorPosition);
                            detonatorPositionForolow = xnaControl.getProjectedPointFromRealToScreen(detonatorPositionForolow);
                            Color colorInholeDetonator = start.InholeDetonator.Color;
                            if (detonatorPosition.Z < 1 && detonatorPositionForolow.Z < 1)
                            {
                                DrawLines(new Vector2(detonatorPosition.X, detonatorPosition.Y), new Vector2(detonatorPositionForolow.X, detonatorPositionForolow.Y), colorInholeDetonator, 3, xnaControl);
                            }
                        }

                        if (final.InholeDetonator != null)
                        {
                            detonatorPosition = final.Position;
                            detonatorPositionForolow = final.Position + new Vector3(0, 0, 1);
                            detonatorPosition = xnaControl.getProjectedPointFromRealToScreen(detonatorPosition);
                            detonatorPositionForolow = xnaControl.getProjectedPointFromRealToScreen(detonatorPositionForolow);
                            Color colorInholeDetonator2 = final.InholeDetonator.Color;

                            if (detonatorPosition.Z < 1 && detonatorPositionForolow.Z < 1)
                            {
                                DrawLines(new Vector2(detonatorPosition.X, detonatorPosition.Y), new Vector2(detonatorPositionForolow.X, detonatorPositionForolow.Y), colorInholeDetonator2, 3, xnaControl);
                            }
                        }

                        // Boreholes 0.5 units apart or less get no wire line, but can still get
                        // ticks and an arrowhead. The wire is drawn 1 unit above the collars,
                        // level with the tick tops.
                        if (Vector3.Distance(start.Position, final.Position) > 0.5f)
                        {
                            detonatorPosition = start.Position + new Vector3(0, 0, 1);
                            detonatorPositionForolow = final.Position + new Vector3(0, 0, 1);
                            detonatorPosition = xnaControl.getProjectedPointFromRealToScreen(detonatorPosition);
                            detonatorPositionForolow = xnaControl.getProjectedPointFromRealToScreen(detonatorPositionForolow);
                            if (detonatorPosition.Z < 1 && detonatorPositionForolow.Z < 1)
                            {
                                DrawLines(new Vector2(detonatorPosition.X, detonatorPosition.Y), new Vector2(detonatorPositionForolow.X, detonatorPositionForolow.Y), colorDelay, 1, xnaControl);
                            }
                        }

                        // The arrowhead is drawn only when both boreholes have a non-negative
                        // DetonatingTime. dir points from start to final, and dir2 is dir turned
                        // by Mathes.RotationXYbyAnyDegrees with 90.
                        if (start.DetonatingTime >= 0 && final.DetonatingTime >= 0)
                        {
                            Vector3 dir = final.Position - start.Position;
                            dir.Normalize();
                            Vector3 dir2 = Mathes.RotationXYbyAnyDegrees(dir, Vector3.Zero, 90);
                            dir2.Normalize();
                            detonatorPosition = final.Position + new Vector3(0, 0, 1);
                            // Each stroke runs from 1 unit above the final collar back 0.3 units
                            // along dir and 0.15 units along dir2, with the second stroke using
                            // -dir2. For example, start (0,0,0) and final (10,0,0) give a tip at
                            // (10,0,1) and stroke ends at (9.7,0,1) offset by ±0.15·dir2.
                            detonatorPositionForolow = detonatorPosition - dir * 0.3f + dir2 * 0.15f;
                            detonatorPosition = xnaControl.getProjectedPointFromRealToScreen(detonatorPosition);
                            detonatorPositionForolow = xnaControl.getProjectedPointFromRealToScreen(detonatorPositionForolow);
                            if (detonatorPosition.Z < 1 && detonatorPositionForolow.Z < 1)
                            {
                                DrawLines(new Vector2(detonatorPosition.X, detonatorPosition.Y), new Vector2(detonatorPositionForolow.X, detonatorPositionForolow.Y), colorDelay, 2, xnaControl);
                            }
                            detonatorPositionForolow = final.Position + new Vector3(0, 0, 1) - dir * 0.3f - dir2 * 0.15f;
                            detonatorPositionForolow = xnaControl.getProjectedPointFromRealToScreen(detonatorPositionForolow);
                            if (detonatorPosition.Z < 1 && detonatorPositionForolow.Z < 1)
                            {
                                DrawLines(new Vector2(detonatorPosition.X, detonatorPosition.Y), new Vector2(detonatorPositionForolow.X, detonatorPositionForolow.Y), colorDelay, 2, xnaControl);
                            }
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Renders each connection's prebuilt cylinder mesh in 3D with vertex colours and default
        /// lighting. It returns early when there are no connections or cylinder display is off.
        /// </summary>
        public void DrawConnectionsCylinders(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getTerrain().ListConnections.Count == 0 ||!xnaControl.getMain().getConfiguration().ShowCylinderConnections)
                {
                    return;
                }

                // Culling is turned off so both faces of every triangle show. Depth testing is on
                // so cylinders are hidden behind nearer geometry, and alpha blending is on. These
                // device states stay set after the method returns.
                RasterizerState rasterizerState1 = new RasterizerState();
                rasterizerState1.CullMode = CullMode.None;
                rasterizerState1.FillMode = FillMode.Solid;
                xnaControl.getDevice().RasterizerState = rasterizerState1;
                xnaControl.getDevice().DepthStencilState = DepthStencilState.Default;
                xnaControl.getDevice().BlendState = BlendState.AlphaBlend;


                xnaControl.effect.View = xnaControl.getViewMatrix();
                xnaControl.effect.Projection = xnaControl.getProjectionMatrix();
                xnaControl.effect.World = xnaControl.getWorldMatrix();
                xnaControl.effect.Alpha = 1;
                xnaControl.effect.VertexColorEnabled = true;
                // EnableDefaultLighting is followed by a black specular colour, an ambient of 0.3
                // grey, and light 0 aimed along the configured sun direction.
                xnaControl.effect.EnableDefaultLighting();
                xnaControl.effect.SpecularColor = Vector3.Zero;
                xnaControl.effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                xnaControl.effect.DirectionalLight0.Enabled = true;
                xnaControl.effect.DirectionalLight0.Direction = xnaControl.getMain().getConfiguration().getSun();
                // Lerping white to white gives white, so the diffuse colour is (1,1,1).
                xnaControl.effect.DirectionalLight0.DiffuseColor = Color.Lerp(Color.White, Color.White, 0.5f).ToVector3();

                for (int i = 0; i < xnaControl.getMain().getTerrain().ListConnections.Count; i++)
                {

                    // The index and vertex buffers are bound again for every pass, so each pass
                    // draws the current connection's mesh.
                    foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();
                        xnaControl.getDevice().Indices = xnaControl.getMain().getTerrain().ListConnections[i].IndexBuffer;
                        xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTerrain().ListConnections[i].VertexBuffer);
                        // The buffers hold a triangle list, so the primitive count is the index
                        // count divided by 3. For example, 36 indices give 12 triangles.
                        xnaControl.getDevice().DrawIndexedPrimitives(
                            PrimitiveType.TriangleList,
                            0,
                            0,
                            xnaControl.getMain().getTerrain().ListConnections[i].VertexBuffer.VertexCount,
                            0,
                            xnaControl.getMain().getTerrain().ListConnections[i].IndexBuffer.IndexCount / 3);
                    }
                }
            }
            catch 
            {

            }
        }

        /// <summary>
        /// Writes each flagged connection's surface delay, TimeSurface, as a label at the midpoint
        /// of its two boreholes, 1 unit above them, when nominal delays are shown.
        /// </summary>
        public void DrawConnectionsNominalTime(XNAControl xnaControl)
        {
            try
            {
                if (!xnaControl.getMain().getConfiguration().ShowNominalDelay)
                {
                    return;
                }

                for (int i = 0; i < xnaControl.getMain().getTerrain().ListConnections.Count; i++)
                {
                    if (xnaControl.getMain().getTerrain().ListConnections[i].ShowDetonatingNominalTime)
                    {
                        // Halving each position and adding the halves gives the midpoint. For
                        // example, (0,0,0) and (10,4,2) give (5,2,1), and the label point is then
                        // (5,2,2) before projection.
                        Vector3 position1 = xnaControl.getMain().getTerrain().ListConnections[i].Borehole1.Position / 2 + xnaControl.getMain().getTerrain().ListConnections[i].Borehole2.Position / 2;
                        position1 = xnaControl.getProjectedPointFromRealToScreen(position1 + new Vector3(0, 0, 1));
                        string textNominalTime = "";
                        if (position1.Z < 1)
                        {
                            // The "{0:0}" format prints the value rounded with no decimals, so
                            // 25.6 prints as 26.
                            textNominalTime = string.Format("{0:0}", xnaControl.getMain().getTerrain().ListConnections[i].Detonator.TimeSurface);
                            // The text scale is 1 + (NominalDelaySize - 20) / 20, so a size of 20
                            // draws at the font's natural size and 40 at double size. The measured
                            // width is scaled the same way so it can be used for centring.
                            Vector2 dimensionText = xnaControl.font.MeasureString(textNominalTime) * (1 + ((xnaControl.getMain().getConfiguration().NominalDelaySize - 20) / 20));
                            // The label is centred horizontally on the midpoint and placed 5
                            // pixels below it.
                            DrawString(xnaControl, new Vector2(position1.X - dimensionText.X / 2, position1.Y + 5), textNominalTime, xnaControl.getMain().getConfiguration().NominalDelayColor, xnaControl.font, new Vector2(1 + ((xnaControl.getMain().getConfiguration().NominalDelaySize - 20) / 20), 1 + ((xnaControl.getMain().getConfiguration().NominalDelaySize - 20) / 20)), false, 0f);
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// In LineConnection mode, draws a 2-pixel line in the selected surface detonator's colour
        /// from the first point placed to the mouse.
        /// </summary>
        public void DrawLineConnections(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getConfiguration().getStatus() != Configuration.StatusTerrain.LineConnection)
                {
                    return;
                }

                if (xnaControl.getMain().getTerrain().ListPointLineConnection.Count == 0)
                {
                    return;
                }

                Detonator detonator = xnaControl.getMain().SelectedSurfaceDetonator;
                // The stored point is used as screen X and Y without projection, so the list is
                // expected to hold screen coordinates.
                Vector3 detonatorPosition = xnaControl.getMain().getTerrain().ListPointLineConnection[0];
                Vector3 mousePosition = new Vector3(xnaControl.MouseEvents.MouseActualPosition.X, xnaControl.MouseEvents.MouseActualPosition.Y, 0);
                DrawLines(new Vector2(detonatorPosition.X, detonatorPosition.Y), new Vector2(mousePosition.X, mousePosition.Y), detonator.Color, 2, xnaControl);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Renders a lit, vertex-coloured sphere for each simulated borehole whose explosion is
        /// visible, using the same render state as the connection cylinders.
        /// </summary>
        public void DrawExplosionEffect(XNAControl xnaControl)
        {
            try
            {
                // A negative SimulationReloj means no simulation is running, so nothing is drawn
                // and the device state is left unchanged.
                if (xnaControl.getMain().getTerrain().SimulationReloj < 0)
                {
                    return;
                }

                RasterizerState rasterizerState1 = new RasterizerState();
                rasterizerState1.CullMode = CullMode.None;
                rasterizerState1.FillMode = FillMode.Solid;
                xnaControl.getDevice().RasterizerState = rasterizerState1;
                xnaControl.getDevice().DepthStencilState = DepthStencilState.Default;
                xnaControl.getDevice().BlendState = BlendState.AlphaBlend;


                xnaControl.effect.View = xnaControl.getViewMatrix();
                xnaControl.effect.Projection = xnaControl.getProjectionMatrix();
                xnaControl.effect.World = xnaControl.getWorldMatrix();
                xnaControl.effect.VertexColorEnabled = true;
                xnaControl.effect.EnableDefaultLighting();
                xnaControl.effect.SpecularColor = Vector3.Zero;
                xnaControl.effect.AmbientLightColor = new Vector3(0.3f, 0.3f, 0.3f);

                xnaControl.effect.DirectionalLight0.Enabled = true;
                xnaControl.effect.DirectionalLight0.Direction = xnaControl.getMain().getConfiguration().getSun();
                xnaControl.effect.DirectionalLight0.DiffuseColor = Color.Lerp(Color.White, Color.White, 0.5f).ToVector3();
                xnaControl.effect.Alpha = 1;
                for (int i = 0; i < xnaControl.getMain().BoreholesToSimulateExplosion.Count; i++)
                {
                    // Only explosions with Show set are drawn. Each one supplies its own sphere
                    // buffers, which are bound and drawn as a triangle list for every effect pass.
                    if (xnaControl.getMain().BoreholesToSimulateExplosion[i].Explosion.Show)
                    {

                        foreach (EffectPass pass in xnaControl.effect.CurrentTechnique.Passes)
                        {
                            pass.Apply();
                            xnaControl.getDevice().Indices = xnaControl.getMain().BoreholesToSimulateExplosion[i].Explosion.Sphere.IndexBuffer;
                            xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().BoreholesToSimulateExplosion[i].Explosion.Sphere.VertexBuffer);
                            xnaControl.getDevice().DrawIndexedPrimitives(
                                PrimitiveType.TriangleList,
                                0,
                                0,
                                xnaControl.getMain().BoreholesToSimulateExplosion[i].Explosion.Sphere.VertexBuffer.VertexCount,
                                0,
                                xnaControl.getMain().BoreholesToSimulateExplosion[i].Explosion.Sphere.IndexBuffer.IndexCount / 3);
                        }
                    }

                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Draws the firstBorehole icon over every borehole whose FirstBorehole flag is set, when
        /// the configuration shows first boreholes.
        /// </summary>
        public void DrawFirstBoreholes(XNAControl xnaControl)
        {
            try
            {
                if (!xnaControl.getMain().getConfiguration().ShowFirstBorehole)
                {
                    return;
                }
                // All icons share one Begin/End batch, unlike the per-circle batches used for toe
                // editing.
                xnaControl.getSpriteBatch().Begin();

                for (int i = 0; i < xnaControl.getMain().getTerrain().BoreholesList.Count; i++)
                {
                    if (xnaControl.getMain().getTerrain().BoreholesList[i].FirstBorehole)
                    {
                        // The anchor is 1 unit above the collar, and boreholes whose projected Z
                        // is 1 or more are skipped.
                        Vector3 collarPosition = xnaControl.getProjectedPointFromRealToScreen(xnaControl.getMain().getTerrain().BoreholesList[i].Position + new Vector3(0, 0, 1));
                        if (collarPosition.Z < 1)
                        {
                            // The icon's top-left corner is 16 pixels left of and 32 pixels above
                            // the anchor, so the icon sits above the projected point.
                            xnaControl.getSpriteBatch().Draw(xnaControl.firstBorehole, new Vector2(collarPosition.X - 16, collarPosition.Y - 32), null, Color.White);
                        }
                    }

                }

                xnaControl.getSpriteBatch().End();
            }
            catch
            {

            }
        }
    }
}
