/*
 * Draws the screen overlays for three timing-connection modes and a lift-centre mode, on top of
 * the 3D borehole scene. Each public draw method first checks the terrain status in the
 * configuration and returns early when its mode is not active. It then reads the connection lists
 * kept on the main object and draws arrows between world positions. Numeric labels are placed by
 * projecting world points to the screen, and a point is used only when its projected Z is below 1.
 * Any exception inside a draw method is caught and discarded, so that call draws nothing further.
 * drawCircuference is the shared helper that outlines initial holes as projected polylines.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Controles;

namespace WinFormsGraphicsDevice._3D_System
{
    public partial class DrawMethods
    {

        #region Electronic
        /// <summary>
        /// Draws the electronic drag-and-connect overlay in three passes. First it writes each
        /// visible hole's detonating time below the hole. Then, for each connected pair, it draws
        /// an arrow with red temporary times at both ends and a blue interval at the midpoint.
        /// Last, it draws a rubber-band line from a single selected hole to the mouse.
        /// </summary>
        public void DrawElectronicDragConnect(XNAControl xnaControl)
        {
            try
            {
                // Nothing is drawn unless the terrain status is exactly ElectronicDragAndConnect.
                if (xnaControl.getMain().getConfiguration().getStatus() != Configuration.StatusTerrain.ElectronicDragAndConnect)
                {
                    return;
                }

                if (xnaControl.getMain().ElectronicDragConnect != null)
                {
                    // This first pass labels every visible hole, whether or not it takes part in a
                    // connection.
                    for (int i = 0; i < xnaControl.getMain().VisibleHoles.Count; i++)
                    {
                        Borehole hole = xnaControl.getMain().VisibleHoles[i];
                        Vector3 hole3 = hole.Position;
                        // This camera-dependent factor, taken at the hole's world position, turns
                        // the world diameter into the screen offset used below.
                        float zoomByCam = xnaControl.getFactorBasedOnCam(hole3);

                        Vector3 hole2 = xnaControl.getProjectedPointFromRealToScreen(hole3);

                        // Holes that project with Z at 1 or above are skipped, and so are holes
                        // with a negative detonating time.
                        if (hole2.Z < 1 && hole.DetonatingTime >= 0)
                        {
                            // Screen Y grows downward, so this pushes the label below the hole by
                            // half the scaled diameter plus 10 pixels. For example, with factor 2,
                            // diameter 0.2 and ZoomBoreholeDiameter 5, the shift is 2*0.1*5+10 =
                            // 11.
                            hole2 += new Vector3(0, zoomByCam * hole.Diameter / 2 * xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter + 10, 0);
                            // The "{0:0}" format rounds to a whole number with no decimals, so
                            // 12.6 is shown as "13".
                            string drawText = String.Format("{0:0}", hole.DetonatingTime);
                            // The measured size is halved to match the 0.5 scale passed to
                            // DrawString. Subtracting half of it below centres the text on the
                            // shifted point.
                            Vector2 size = xnaControl.font.MeasureString(drawText) * 0.5f;
                            DrawString(xnaControl, new Vector2(
                            hole2.X - (size.X) / 2,
                            hole2.Y - (size.Y) / 2),
                            drawText,
                            Color.Black,
                            xnaControl.font, new Vector2(0.5f, 0.5f),
                            false,
                            0);
                        }
                    }


                    // Each entry links two boreholes, b1 and b2, and carries the interval shown at
                    // the midpoint of their arrow.
                    for (int i = 0; i < xnaControl.getMain().ElectronicDragConnect.ListAuxELectronicDragConnect.Count; i++)
                    {
                        Vector3 hole3 = xnaControl.getMain().ElectronicDragConnect.ListAuxELectronicDragConnect[i].b1.Position;
                        Vector3 hole2 = xnaControl.getMain().ElectronicDragConnect.ListAuxELectronicDragConnect[i].b2.Position;
                        // The midpoint is the average of the two world positions. It is projected
                        // to the screen later for the interval label.
                        Vector3 centerHole2 = hole3 / 2 + hole2 / 2;
                        // The blue arrow runs from b1 to b2 in world space.
                        DrawArrowShape(xnaControl, Color.Blue, hole3, hole2);
                        float zoomByCam = xnaControl.getFactorBasedOnCam(xnaControl.getMain().ElectronicDragConnect.ListAuxELectronicDragConnect[i].b1.Position);
                        Vector3 hole = xnaControl.getMain().ElectronicDragConnect.ListAuxELectronicDragConnect[i].b1.Position;
                        hole = xnaControl.getProjectedPointFromRealToScreen(hole);
                        // The temporary time for b1 is shown only when it is zero or more and the
                        // projected point passes the Z check.
                        if (hole.Z < 1 && xnaControl.getMain().ElectronicDragConnect.ListAuxELectronicDragConnect[i].b1.TempTimeELectronicDragConnect >= 0)
                        {
                            // The negative shift puts the red temporary time above the hole,
                            // opposite the black detonating time drawn below it in the first pass.
                            hole += new Vector3(0, -zoomByCam * xnaControl.getMain().ElectronicDragConnect.ListAuxELectronicDragConnect[i].b1.Diameter / 2 * xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter - 10, 0);
                            string drawText = String.Format("{0:0}", xnaControl.getMain().ElectronicDragConnect.ListAuxELectronicDragConnect[i].b1.TempTimeELectronicDragConnect);
                            Vector2 size = xnaControl.font.MeasureString(drawText) * 0.5f;
                            DrawString(xnaControl, new Vector2(
                            hole.X - (size.X) / 2,
                            hole.Y - (size.Y) / 2),
                            drawText,
                            Color.Red,
                            xnaControl.font, new Vector2(0.5f, 0.5f),
                            false,
                            0);
                        }
                        // b2 repeats the same steps, with the scale factor recomputed at b2's own
                        // position.
                        zoomByCam = xnaControl.getFactorBasedOnCam(xnaControl.getMain().ElectronicDragConnect.ListAuxELectronicDragConnect[i].b2.Position);
                        hole = xnaControl.getMain().ElectronicDragConnect.ListAuxELectronicDragConnect[i].b2.Position;
                        hole = xnaControl.getProjectedPointFromRealToScreen(hole);
                        if (hole.Z < 1 && xnaControl.getMain().ElectronicDragConnect.ListAuxELectronicDragConnect[i].b2.TempTimeELectronicDragConnect >= 0)
                        {
                            hole += new Vector3(0, -zoomByCam * xnaControl.getMain().ElectronicDragConnect.ListAuxELectronicDragConnect[i].b2.Diameter / 2 * xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter - 10, 0);

                            string drawText = String.Format("{0:0}", xnaControl.getMain().ElectronicDragConnect.ListAuxELectronicDragConnect[i].b2.TempTimeELectronicDragConnect);
                            Vector2 size = xnaControl.font.MeasureString(drawText) * 0.5f;
                            DrawString(xnaControl, new Vector2(
                            hole.X - (size.X) / 2,
                            hole.Y - (size.Y) / 2),
                            drawText,
                            Color.Red,
                            xnaControl.font, new Vector2(0.5f, 0.5f),
                            false,
                            0);
                        }
                        // The interval label is placed at the projected midpoint with no extra
                        // offset.
                        hole = centerHole2;
                        hole = xnaControl.getProjectedPointFromRealToScreen(hole);

                        // The blue interval appears only when ShowDragConnect is enabled, while
                        // the arrow and end labels do not depend on that flag.
                        if (hole.Z < 1 && xnaControl.getMain().getConfiguration().ShowDragConnect)
                        {
                            string drawText = String.Format("{0:0}", xnaControl.getMain().ElectronicDragConnect.ListAuxELectronicDragConnect[i].interval); ;
                            Vector2 size = xnaControl.font.MeasureString(drawText) * 0.5f;
                            DrawString(xnaControl, new Vector2(
                            hole.X - (size.X) / 2,
                            hole.Y - (size.Y) / 2),
                            drawText,
                            Color.Blue,
                            xnaControl.font, new Vector2(0.5f, 0.5f),
                            false,
                            0);
                        }
                    }
                    // The preview line is drawn only while exactly one hole is selected. With zero
                    // holes, or with two or more, nothing is drawn.
                    if (xnaControl.getMain().ElectronicDragConnect.holesSelected.Count == 1)
                    {
                        Vector3 pos1 = xnaControl.getMain().ElectronicDragConnect.holesSelected[0].Position;
                        // The mouse position is already in screen coordinates, so only the hole
                        // end is projected.
                        Vector3 pos2 = new Vector3(xnaControl.MouseEvents.MouseActualPosition.X, xnaControl.MouseEvents.MouseActualPosition.Y, 0);
                        pos1 = xnaControl.getProjectedPointFromRealToScreen(pos1);
                        Color color;
                        color = new Color();
                        color = Color.Black;
                        // The rubber band is skipped whenever the selected hole fails the
                        // projected Z check.
                        if (pos1.Z < 1)
                        {
                            DrawLines(new Vector2(pos1.X, pos1.Y), new Vector2(pos2.X, pos2.Y), color, 1, xnaControl);
                        }

                    }
                }
            }
            catch { }
        }
        #endregion
        #region DragFlow
        /// <summary>
        /// Draws the drag-flow connections as coloured arrows with interval labels, and marks the
        /// starting holes with a green circle and starter time. It also draws a rubber band from
        /// the selected point to the mouse. Per-hole time, number or label text is added only in
        /// DragConnection status. Holes not reached by any connection get a gray warning.
        /// </summary>
        public void DrawElectronicDragFlow(XNAControl xnaControl)
        {
            try
            {
                // The method returns only when the status is not DragConnection and
                // ShowDragConnect is also off. Arrows therefore still appear in other modes while
                // ShowDragConnect is set.
                if (xnaControl.getMain().getConfiguration().getStatus() != Configuration.StatusTerrain.DragConnection && !xnaControl.getMain().getConfiguration().ShowDragConnect)
                {
                    return;
                }

                if (xnaControl.getMain().DragConnection != null)
                {
                    for (int i = 0; i < xnaControl.getMain().DragConnection.ListAuxDragFlow.Count; i++)
                    {
                        // Each entry carries world endpoints, an RGB colour, an interval, and an
                        // isInitial flag with a radius and starter time.
                        auxDragFlow line = xnaControl.getMain().DragConnection.ListAuxDragFlow[i];
                        Vector3 p1 = line.fromPosition;
                        Vector3 p2 = line.toPosition;
                        Vector3 midPoint = p1 / 2 + p2 / 2;
                        // The arrow uses the entry's own r, g and b values at alpha 250, so it is
                        // nearly opaque.
                        DrawArrowShape(xnaControl, Color.FromNonPremultiplied(line.r, line.g, line.b, 250), p1, p2);
                        float zoomByCam = xnaControl.getFactorBasedOnCam(midPoint);
                        Vector3 hole = midPoint;
                        hole = xnaControl.getProjectedPointFromRealToScreen(hole);
                        if (hole.Z < 1)
                        {
                            // The interval sits 5 pixels above the projected midpoint of the
                            // arrow.
                            hole += new Vector3(0, -5, 0);
                            string drawText = String.Format("{0:0}", line.interval);
                            Vector2 size = xnaControl.font.MeasureString(drawText) * 0.5f;
                            DrawString(xnaControl, new Vector2(
                            hole.X - (size.X) / 2,
                            hole.Y - (size.Y) / 2),
                            drawText,
                            Color.Black,
                            xnaControl.font, new Vector2(0.5f, 0.5f),
                            false,
                            0);
                        }

                        // Lines flagged as initial get a marker at their starting hole.
                        if (line.isInitial)
                        {
                            // The circle's radius is twice the hole radius times
                            // ZoomBoreholeDiameter. It is drawn in 20-degree segments, 2 pixels
                            // wide, around the world start position.
                            this.drawCircuference(line.fromPosition, line.holeRadio * xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter * 2, Color.Green, 20, 2, xnaControl);
                            // The starter time is anchored at a world point offset by that same
                            // radius in both X and Y, so it sits diagonally beside the circle
                            // before projection.
                            hole = line.fromPosition + new Vector3((float)(line.holeRadio * xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter * 2), line.holeRadio * xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter * 2, 0);
                            hole = xnaControl.getProjectedPointFromRealToScreen(hole);
                            DrawString(xnaControl,
                                              new Vector2(hole.X, hole.Y),
                                              string.Format("{0:0}", line.starterTime),
                                              Color.Green,
                                              xnaControl.fontArial8, new Vector2(1, 1),
                                              false,
                                              0);
                        }
                    }

                    // A non-empty SelectedGlobalId means a start point is chosen, so a black line
                    // follows the mouse from that point.
                    if (xnaControl.getMain().DragConnection.SelectedGlobalId != "")
                    {
                        Vector3 pos1 = xnaControl.getMain().DragConnection.SelectedPosition;
                        Vector3 pos2 = new Vector3(xnaControl.MouseEvents.MouseActualPosition.X, xnaControl.MouseEvents.MouseActualPosition.Y, 0);
                        pos1 = xnaControl.getProjectedPointFromRealToScreen(pos1);
                        Color color;
                        color = new Color();
                        color = Color.Black;
                        if (pos1.Z < 1)
                        {
                            DrawLines(new Vector2(pos1.X, pos1.Y), new Vector2(pos2.X, pos2.Y), color, 1, xnaControl);
                        }

                    }
                    // Each visible hole is checked for labels, and for a warning when it is not
                    // connected.
                    for (int i = 0; i < xnaControl.getMain().VisibleHoles.Count; i++)
                    {
                        Borehole hole = xnaControl.getMain().VisibleHoles[i];
                        float zoomByCam = xnaControl.getFactorBasedOnCam(hole.Position);
                        Vector3 hole2 = hole.Position;                        
                        hole2 = xnaControl.getProjectedPointFromRealToScreen(hole2);
                        // Detonating times are drawn only in DragConnection status, for
                        // non-negative times, and only when the projected point passes the Z
                        // check.
                        if (hole.DetonatingTime >= 0 && hole2.Z < 1f && xnaControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.DragConnection)
                        {
                            // The shift is half the scaled diameter plus 1 pixel, and the text is
                            // placed below this point.
                            hole2 += new Vector3(0, zoomByCam * hole.Diameter / 2 * xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter + 1, 0);
                            string drawText = String.Format("{0:0}", hole.DetonatingTime);
                            Vector2 size = xnaControl.font.MeasureString(drawText) * 0.5f;
                            DrawString(xnaControl, new Vector2(
                            hole2.X - (size.X) / 2,
                            hole2.Y + (size.Y) / 2),
                            drawText,
                            Color.Black,
                            xnaControl.font, new Vector2(0.5f, 0.5f),
                            false,
                            0);
                        }
                        // hole2 is shifted again here. If the time label was drawn, the number
                        // therefore lands one more diameter-based step lower, stacking under the
                        // time instead of overlapping it.
                        if (xnaControl.getMain().DragConnection.showHoleNumber)
                        {
                            if (hole2.Z < 1f && xnaControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.DragConnection)
                            {
                                // The number is drawn at Y plus the full halved text height, which
                                // is lower than the time, drawn at Y plus half of it.
                                hole2 += new Vector3(0, zoomByCam * hole.Diameter / 2 * xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter + 1, 0);
                                string drawText = String.Format("{0:0}", hole.Number);
                                Vector2 size = xnaControl.font.MeasureString(drawText) * 0.5f;
                                DrawString(xnaControl, new Vector2(
                                hole2.X - (size.X) / 2,
                                hole2.Y + (size.Y)),
                                drawText,
                                Color.Red,
                                xnaControl.font, new Vector2(0.5f, 0.5f),
                                false,
                                0);
                            }
                        }
                        else if (xnaControl.getMain().DragConnection.showHoleLabel && hole2.Z < 1f && xnaControl.getMain().getConfiguration().getStatus() == Configuration.StatusTerrain.DragConnection)
                        {
                            // Hole labels are drawn only when hole numbers are off, because
                            // showHoleNumber takes precedence through the else branch.
                            hole2 += new Vector3(0, zoomByCam * hole.Diameter / 2 * xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter + 1, 0);
                            string drawText = hole.Label; ;
                            Vector2 size = xnaControl.font.MeasureString(drawText) * 0.5f;
                            DrawString(xnaControl, new Vector2(
                            hole2.X - (size.X) / 2,
                            hole2.Y + (size.Y)),
                            drawText,
                            Color.Red,
                            xnaControl.font, new Vector2(0.5f, 0.5f),
                            false,
                            0);
                        }
                        // A hole that appears as neither from nor to in any connection, matched by
                        // GlobalId, gets a gray warning.
                        if (!(xnaControl.getMain().DragConnection.ListAuxDragFlow.Any(x => x.from == hole.GlobalId || x.to == hole.GlobalId)))
                        {
                            this.drawBoreholeWarning(xnaControl, hole, Color.Gray);
                        }
                    }


                }
            }
            catch { }
        }
        #endregion
        #region Electronic Tool holes
        /// <summary>
        /// Draws the electronic tool's row-and-hole connections in the same way as the drag flow.
        /// The differences are that arrow colour depends on whether a connection is inter-row, and
        /// that only detonating times are written under the holes.
        /// </summary>
        public void DrawElectronicTool2(XNAControl xnaControl)
        {
            try
            {
                // Drawing needs the ElectronicToolRowsAndHoles status and the tool's canDraw flag
                // to be set at the same time.
                if (xnaControl.getMain().getConfiguration().getStatus() != Configuration.StatusTerrain.ElectronicToolRowsAndHoles || !xnaControl.getMain().ElectronicTool2.canDraw)
                {
                    return;
                }

                if (xnaControl.getMain().ElectronicTool2 != null)
                {
                    for (int i = 0; i < xnaControl.getMain().ElectronicTool2.ListAuxDragFlow.Count; i++)
                    {
                        auxDragFlow line = xnaControl.getMain().ElectronicTool2.ListAuxDragFlow[i];
                        Vector3 p1 = line.fromPosition;
                        Vector3 p2 = line.toPosition;
                        Vector3 midPoint = p1 / 2 + p2 / 2;
                        // Inter-row connections are drawn red and the others blue, both at alpha
                        // 250.
                        DrawArrowShape(xnaControl, Color.FromNonPremultiplied(line.isInterRow?250:0, 0, line.isInterRow ? 0 : 250, 250), p1, p2);
                        float zoomByCam = xnaControl.getFactorBasedOnCam(midPoint);
                        Vector3 hole = midPoint;
                        hole = xnaControl.getProjectedPointFromRealToScreen(hole);
                        if (hole.Z < 1)
                        {
                            // As in the drag flow, the interval is raised 5 pixels above the
                            // projected midpoint.
                            hole += new Vector3(0, -5, 0);
                            string drawText = String.Format("{0:0}", line.interval);
                            Vector2 size = xnaControl.font.MeasureString(drawText) * 0.5f;
                            DrawString(xnaControl, new Vector2(
                            hole.X - (size.X) / 2,
                            hole.Y - (size.Y) / 2),
                            drawText,
                            Color.Black,
                            xnaControl.font, new Vector2(0.5f, 0.5f),
                            false,
                            0);
                        }

                        // Starting connections get the same green circle and starter-time marker
                        // as in DrawElectronicDragFlow.
                        if (line.isInitial)
                        {
                            this.drawCircuference(line.fromPosition, line.holeRadio * xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter * 2, Color.Green, 20, 2, xnaControl);
                            hole = line.fromPosition + new Vector3((float)(line.holeRadio * xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter * 2), line.holeRadio * xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter * 2, 0);
                            hole = xnaControl.getProjectedPointFromRealToScreen(hole);
                            DrawString(xnaControl,
                                              new Vector2(hole.X, hole.Y),
                                              string.Format("{0:0}", line.starterTime),
                                              Color.Green,
                                              xnaControl.fontArial8, new Vector2(1, 1),
                                              false,
                                              0);
                        }
                    }

                    // While a start point is selected, a black line is drawn from its projected
                    // position to the current mouse position.
                    if (xnaControl.getMain().ElectronicTool2.SelectedGlobalId != "")
                    {
                        Vector3 pos1 = xnaControl.getMain().ElectronicTool2.SelectedPosition;
                        Vector3 pos2 = new Vector3(xnaControl.MouseEvents.MouseActualPosition.X, xnaControl.MouseEvents.MouseActualPosition.Y, 0);
                        pos1 = xnaControl.getProjectedPointFromRealToScreen(pos1);
                        Color color;
                        color = new Color();
                        color = Color.Black;
                        if (pos1.Z < 1)
                        {
                            DrawLines(new Vector2(pos1.X, pos1.Y), new Vector2(pos2.X, pos2.Y), color, 1, xnaControl);
                        }

                    }
                    for (int i = 0; i < xnaControl.getMain().VisibleHoles.Count; i++)
                    {
                        Borehole hole = xnaControl.getMain().VisibleHoles[i];
                        // Holes with a negative detonating time are neither projected nor
                        // labelled, but they still take part in the warning check below.
                        if (hole.DetonatingTime >= 0)
                        {
                            float zoomByCam = xnaControl.getFactorBasedOnCam(hole.Position);
                            Vector3 hole2 = hole.Position;                            
                            hole2 = xnaControl.getProjectedPointFromRealToScreen(hole2);
                            if (hole2.Z < 1 && hole.DetonatingTime >= 0)
                            {
                                // The offset matches the drag flow: half the scaled diameter plus
                                // 1 pixel, with the text below it.
                                hole2 += new Vector3(0, zoomByCam * hole.Diameter / 2 * xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter + 1, 0);
                                string drawText = String.Format("{0:0}", hole.DetonatingTime);
                                Vector2 size = xnaControl.font.MeasureString(drawText) * 0.5f;
                                DrawString(xnaControl, new Vector2(
                                hole2.X - (size.X) / 2,
                                hole2.Y + (size.Y) / 2),
                                drawText,
                                Color.Black,
                                xnaControl.font, new Vector2(0.5f, 0.5f),
                                false,
                                0);
                            }

                        }
                        // Unconnected holes are flagged in gray. This is the same test as in the
                        // drag flow, made against the tool's own connection list.
                        if (!(xnaControl.getMain().ElectronicTool2.ListAuxDragFlow.Any(x => x.from == hole.GlobalId || x.to == hole.GlobalId)))
                        {
                            this.drawBoreholeWarning(xnaControl, hole, Color.Gray);
                        }
                    }


                }
            }
            catch { }
        }
        #endregion
        /// <summary>
        /// Approximates a circle in the XY plane around center as straight segments stepSize
        /// degrees apart. Each endpoint is projected to the screen, and a segment is drawn only
        /// when both of its ends pass the Z check.
        /// </summary>
        public void drawCircuference(Vector3 center, float radio, Color color, int stepSize, int width, XNAControl xna)
        {
            try
            {
                #region draw circles
                // The angle is kept in degrees and converted to radians by dividing by 180 and
                // multiplying by pi.
                float angle = 0;
                // One segment is drawn per step while the next angle stays within 360. For
                // example, stepSize 25 gives 14 segments from 0 to 350, and then the closing
                // branch adds a segment from 350 to 360.
                while (angle + stepSize <= 360)
                {
                    // Z is left at 0 in the offset, so the circle keeps the centre's height.
                    Vector3 p1 = center + new Vector3((float)(radio * Math.Cos(angle / 180 * Math.PI)),
                       (float)(radio * Math.Sin(angle / 180 * Math.PI)),
                       0);

                    angle += stepSize;
                    Vector3 p2 = center + new Vector3((float)(radio * Math.Cos(angle / 180 * Math.PI)),
                       (float)(radio * Math.Sin(angle / 180 * Math.PI)),
                       0);

                    // Both ends are projected after the angle advances. p1 is still the point at
                    // the previous angle.
                    p1 = xna.getProjectedPointFromRealToScreen(p1);
                    p2 = xna.getProjectedPointFromRealToScreen(p2);
                    if (p1.Z < 1 && p2.Z < 1)
                    {
                        DrawLines(p1, p2, color, width, xna);
                    }
                    // When the next full step would pass 360, the remaining arc up to 360 is drawn
                    // as one shorter segment so that the outline closes.
                    if (angle + stepSize > 360)
                    {
                        p1 = center + new Vector3((float)(radio * Math.Cos(angle / 180 * Math.PI)),
                            (float)(radio * Math.Sin(angle / 180 * Math.PI)),
                            0);

                        // Forcing the angle to 360 also ends the while loop, because the next test
                        // adds stepSize to 360.
                        angle = 360;
                        p2 = center + new Vector3((float)(radio * Math.Cos(angle / 180 * Math.PI)),
                           (float)(radio * Math.Sin(angle / 180 * Math.PI)),
                           0);

                        p1 = xna.getProjectedPointFromRealToScreen(p1);
                        p2 = xna.getProjectedPointFromRealToScreen(p2);
                        if (p1.Z < 1 && p2.Z < 1)
                        {
                            DrawLines(p1, p2, color, width, xna);
                        }
                    }
                }
                #endregion

            }
            catch { }
        }
        /// <summary>
        /// In CenterLift status, marks the lift centre with a quarter-size blue circle sprite and
        /// draws arrows from it to each stored arrow target. While an arrow is being created, it
        /// also draws a black arrow from the centre to the mouse.
        /// </summary>
        public void DrawCenterLift(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getConfiguration().getStatus() != Configuration.StatusTerrain.CenterLift)
                {
                    return;
                }
                // The centre marker and arrows are drawn only when a CenterLift object exists.
                if(xnaControl.getMain().CenterLift != null)
                {
                    Vector3 p1 = xnaControl.getProjectedPointFromRealToScreen(xnaControl.getMain().CenterLift.position);
                    
                    if (p1.Z < 1)
                    {
                        // The sprite is drawn inside its own Begin/End pair on the control's
                        // sprite batch.
                        xnaControl.getSpriteBatch().Begin();
                        // At 0.25 scale the sprite's drawn width is Width/4, so subtracting
                        // Width/8 and Height/8 centres it on the projected point. For example, a
                        // 64-pixel texture becomes 16 pixels wide and is shifted left by 8.
                        xnaControl.getSpriteBatch().Draw(xnaControl.blueCircle, new Vector2(p1.X - xnaControl.blueCircle.Width/8, p1.Y- xnaControl.blueCircle.Height / 8), null, Color.White, 0,
                            new Vector2(0, 0), new Vector2(0.25f, 0.25f), SpriteEffects.None, 0);
                        xnaControl.getSpriteBatch().End();
                    }
                    // Every stored arrow starts at the lift centre and uses its own colour.
                    for (int i = 0; i < xnaControl.getMain().CenterLift.arrows.Count; i++)
                    {
                        DrawArrowShape(xnaControl, xnaControl.getMain().CenterLift.arrows[i].color, xnaControl.getMain().CenterLift.position, xnaControl.getMain().CenterLift.arrows[i].position);
                    }
                    // In creatingArrow status, a black preview arrow follows the mouse. The mouse
                    // position is passed as a Vector3 to the same arrow routine that the stored
                    // arrows use.
                    if(xnaControl.getMain().CenterLift.Status == centerLift.status.creatingArrow)
                    {
                        DrawArrowShape(xnaControl, Color.Black, xnaControl.getMain().CenterLift.position, xnaControl.MouseEvents.MouseActualPositionV3);
                    }

                }
            }
            catch { }
        }
    }
}
