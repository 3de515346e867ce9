/*
 * Draws borehole measurement overlays and three kinds of 3D geometry for the XNA view. Each method
 * reads the main object's configuration and terrain through the control it is given. The
 * measurement method projects pairs of each borehole's reference points to the screen and draws a
 * line, a length label and an arrowhead between them. It picks the pairs by the edit status or,
 * outside editing, by the Show flags. The grid, water-column and boretrack methods all use the
 * control's single effect object: each sets device states and matrices and then draws from
 * prebuilt buffers, and any effect property a method leaves alone keeps the value an earlier draw
 * gave it. Every method returns early when its content is switched off, and any exception ends
 * that method's drawing without reaching the caller.
 */
using System;
using System.Drawing.Text;

namespace WinFormsGraphicsDevice._3D_System
{
    public partial class DrawMethods
    {
        /// <summary>
        /// For each borehole with LineNumber above zero, draws a line between two projected points,
        /// labels it at its midpoint with the real-world distance, and puts an arrowhead at one
        /// end. In EditSpacing or EditBurden only that mode's measure is drawn and the Show flags
        /// are ignored. Otherwise each set flag among ShowSpacingToe, ShowSpacing, ShowBurdenToe
        /// and ShowBurden adds its own pass over every borehole, in that order.
        /// </summary>
        public void DrawEditBurdenOrSpacing(XNAControl xnaControl)
        {
            // Leave before any work when the status is neither edit mode and all four Show flags
            // are off, because no branch below would draw anything.
            if (xnaControl.getMain().getConfiguration().getStatus() != WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.EditSpacing &&
           xnaControl.getMain().getConfiguration().getStatus() != WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.EditBurden &&
           !xnaControl.getMain().getConfiguration().ShowBurden && !xnaControl.getMain().getConfiguration().ShowSpacing &&
           !xnaControl.getMain().getConfiguration().ShowBurdenToe && !xnaControl.getMain().getConfiguration().ShowSpacingToe)
                return;

            // An exception anywhere in the loops, such as a toe-position array with fewer than two
            // entries, stops every remaining overlay for this call and is discarded.
            try
            {
                // Spacing edit mode pairs each borehole's Position with PositionSpacing, and the
                // arrow tip lands on the spacing point.
                if (xnaControl.getMain().getConfiguration().getStatus() == WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.EditSpacing)
                {
                    for (int i = 0; i < xnaControl.getMain().getTerrain().BoreholesList.Count; i++)
                    {
                        // Boreholes with LineNumber zero or below get no measure. Instead a purple
                        // warning marker is drawn for them, but only while ShowRowWarning is
                        // false.
                        if (xnaControl.getMain().getTerrain().BoreholesList[i].LineNumber > 0)
                        {
                            // Both ends go through the control's real-to-screen projection. X and
                            // Y then place the drawing on screen, and Z is used for the visibility
                            // test and carried into the arrow direction.
                            Microsoft.Xna.Framework.Vector3 v = xnaControl.getProjectedPointFromRealToScreen(xnaControl.getMain().getTerrain().BoreholesList[i].Position);
                            // PositionSpacing is the far end, so it becomes the arrow tip below.
                            Microsoft.Xna.Framework.Vector3 v1 = xnaControl.getProjectedPointFromRealToScreen(xnaControl.getMain().getTerrain().BoreholesList[i].PositionSpacing);

                            // Both projected Z values must be below 1. If either end fails, the
                            // line, label and arrow for this borehole are all skipped for this
                            // frame.
                            if (v.Z < 1f && v1.Z < 1f)
                            {
                                // Width 2 line in the same colour as the two arrowhead strokes
                                // below.
                                DrawLines(new Microsoft.Xna.Framework.Vector2(v.X, v.Y), new Microsoft.Xna.Framework.Vector2(v1.X, v1.Y),
                             new Microsoft.Xna.Framework.Color(178, 58, 00), 2, xnaControl);

                                //Desenha o espaçamento em status EditSpacing
                                Microsoft.Xna.Framework.Vector3 textPosition = v / 2 + v1 / 2;
                                // The label is the planar distance between the real points,
                                // ignoring Z, printed with two decimals and multiplied by 3.281
                                // when IsMetric is false. Example: Position (0,0,10) and
                                // PositionSpacing (6,8,2) are 10 apart, shown as "10.00", or
                                // "32.81" when not metric.
                                string measureText = string.Format("{0:0.00}", (Microsoft.Xna.Framework.Vector2.Distance(new Microsoft.Xna.Framework.Vector2 (xnaControl.getMain().getTerrain().BoreholesList[i].Position.X,
                                    xnaControl.getMain().getTerrain().BoreholesList[i].Position.Y), 
                                    new Microsoft.Xna.Framework.Vector2(xnaControl.getMain().getTerrain().BoreholesList[i].PositionSpacing.X, 
                                    xnaControl.getMain().getTerrain().BoreholesList[i].PositionSpacing.Y))) *
                                    (xnaControl.getMain().getConfiguration().IsMetric == true ? 1 : 3.281));

                                // MeasureString returns the full-scale size, and halving it
                                // matches the 0.5 scale passed to DrawString. Taking half of that
                                // size away from the screen midpoint centres the text. Example: a
                                // 40 by 20 measurement becomes 20 by 10, so the text starts 10
                                // left of and 5 above the midpoint.
                                Microsoft.Xna.Framework.Vector2 textWidth = xnaControl.font.MeasureString(measureText) * 0.5f;

                                DrawString(xnaControl, new Microsoft.Xna.Framework.Vector2(textPosition.X - textWidth.X / 2, textPosition.Y - textWidth.Y / 2),
                                    measureText, Microsoft.Xna.Framework.Color.Black, xnaControl.font, new Microsoft.Xna.Framework.Vector2(0.5f, 0.5f), false, 0);

                                // Skip the arrowhead when both ends land on the same screen spot,
                                // because the direction below would have no length to normalise
                                // and its perpendicular would be zero.
                                if (Microsoft.Xna.Framework.Vector2.Distance(new Microsoft.Xna.Framework.Vector2(v.X, v.Y), new Microsoft.Xna.Framework.Vector2(v1.X, v1.Y)) > 0.0001f)
                                {
                                    //Desenha a seta em status EditSpacing
                                    Microsoft.Xna.Framework.Vector3 arrowo = (v - v1);
                                    // Unit vector from the tip v1 back toward the borehole point
                                    // v. It may include a Z part taken from the projected depths.
                                    arrowo.Normalize();
                                    // Base of the arrowhead, 10 screen units back from the tip
                                    // along the line.
                                    Microsoft.Xna.Framework.Vector3 endo = v1 + 10 * arrowo;

                                    // Crossing (x, y, z) with UnitZ gives (y, -x, 0), a
                                    // perpendicular lying in the screen plane. It is normalised
                                    // again because any Z part of arrowo made it shorter than 1.
                                    // Example: v (0,100) and v1 (100,100) give arrowo (-1,0,0),
                                    // base (90,100) and ortho (0,1,0).
                                    Microsoft.Xna.Framework.Vector3 ortho = Microsoft.Xna.Framework.Vector3.Cross(arrowo, Microsoft.Xna.Framework.Vector3.UnitZ);
                                    ortho.Normalize();

                                    // Shift the base 5 units to one side and draw the first stroke
                                    // to the tip, from (90,105) in the example.
                                    endo += ortho * 5;
                                    DrawLines(new Microsoft.Xna.Framework.Vector2(endo.X, endo.Y), new Microsoft.Xna.Framework.Vector2(v1.X, v1.Y),
                                        new Microsoft.Xna.Framework.Color(178, 58, 00), 2, xnaControl);

                                    // Moving back 10 lands 5 units on the other side, (90,95) in
                                    // the example, so the two strokes form a head 10 long and 10
                                    // wide at the tip.
                                    endo -= ortho * 10;
                                    DrawLines(new Microsoft.Xna.Framework.Vector2(endo.X, endo.Y), new Microsoft.Xna.Framework.Vector2(v1.X, v1.Y),
                                        new Microsoft.Xna.Framework.Color(178, 58, 00), 2, xnaControl);
                                }
                            }
                        }
                        else if(!xnaControl.getMain().getConfiguration().ShowRowWarning)
                        {
                            // Only the two edit-mode branches draw this warning. The Show-flag
                            // passes below skip such boreholes without a marker.
                            drawBoreholeWarning(xnaControl, xnaControl.getMain().getTerrain().BoreholesList[i], 
                                Microsoft.Xna.Framework.Color.Purple);
                        }
                    }
                }
                else if (xnaControl.getMain().getConfiguration().getStatus() == WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.EditBurden)
                {
                    // Burden edit mode repeats the spacing logic with PositionBurden as the far
                    // end and arrow tip.
                    for (int i = 0; i < xnaControl.getMain().getTerrain().BoreholesList.Count; i++)
                    {
                        if (xnaControl.getMain().getTerrain().BoreholesList[i].LineNumber > 0)
                        {
                            Microsoft.Xna.Framework.Vector3 v = xnaControl.getProjectedPointFromRealToScreen(xnaControl.getMain().getTerrain().BoreholesList[i].Position);
                            // PositionBurden takes the place of PositionSpacing. The visibility,
                            // label and arrow rules are unchanged.
                            Microsoft.Xna.Framework.Vector3 v1 = xnaControl.getProjectedPointFromRealToScreen(xnaControl.getMain().getTerrain().BoreholesList[i].PositionBurden);

                            if (v.Z < 1f && v1.Z < 1f)
                            {
                                DrawLines(new Microsoft.Xna.Framework.Vector2(v.X, v.Y), new Microsoft.Xna.Framework.Vector2(v1.X, v1.Y),
                             new Microsoft.Xna.Framework.Color(178, 58, 00), 2, xnaControl);

                                //Desenha o afastamento em status EditBurden
                                Microsoft.Xna.Framework.Vector3 textPosition = v / 2 + v1 / 2;
                                // This is also the XY distance only, so a height difference
                                // between Position and PositionBurden does not change the label.
                                string measureText = string.Format("{0:0.00}", (Microsoft.Xna.Framework.Vector2.Distance(new Microsoft.Xna.Framework.Vector2(xnaControl.getMain().getTerrain().BoreholesList[i].Position.X,
                                    xnaControl.getMain().getTerrain().BoreholesList[i].Position.Y),
                                    new Microsoft.Xna.Framework.Vector2(xnaControl.getMain().getTerrain().BoreholesList[i].PositionBurden.X,
                                    xnaControl.getMain().getTerrain().BoreholesList[i].PositionBurden.Y))) *
                                    (xnaControl.getMain().getConfiguration().IsMetric == true ? 1 : 3.281));

                                Microsoft.Xna.Framework.Vector2 textWidth = xnaControl.font.MeasureString(measureText) * 0.5f;

                                DrawString(xnaControl, new Microsoft.Xna.Framework.Vector2(textPosition.X - textWidth.X / 2, textPosition.Y - textWidth.Y / 2),
                                    measureText, Microsoft.Xna.Framework.Color.Black, xnaControl.font, new Microsoft.Xna.Framework.Vector2(0.5f, 0.5f), false, 0);

                                // Same coincident-point guard as in the spacing branch, protecting
                                // both Normalize calls.
                                if (Microsoft.Xna.Framework.Vector2.Distance(new Microsoft.Xna.Framework.Vector2(v.X, v.Y), new Microsoft.Xna.Framework.Vector2(v1.X, v1.Y)) > 0.0001f)
                                {
                                    //Desenha a seta em status EditBurden
                                    Microsoft.Xna.Framework.Vector3 arrowo = (v - v1);
                                    arrowo.Normalize();
                                    Microsoft.Xna.Framework.Vector3 endo = v1 + 10 * arrowo;

                                    Microsoft.Xna.Framework.Vector3 ortho = Microsoft.Xna.Framework.Vector3.Cross(arrowo, Microsoft.Xna.Framework.Vector3.UnitZ);
                                    ortho.Normalize();

                                    endo += ortho * 5;
                                    DrawLines(new Microsoft.Xna.Framework.Vector2(endo.X, endo.Y), new Microsoft.Xna.Framework.Vector2(v1.X, v1.Y),
                                        new Microsoft.Xna.Framework.Color(178, 58, 00), 2, xnaControl);

                                    endo -= ortho * 10;
                                    DrawLines(new Microsoft.Xna.Framework.Vector2(endo.X, endo.Y), new Microsoft.Xna.Framework.Vector2(v1.X, v1.Y),
                                        new Microsoft.Xna.Framework.Color(178, 58, 00), 2, xnaControl);
                                }
                            }
                        }
                        else if (!xnaControl.getMain().getConfiguration().ShowRowWarning)
                        {
                            drawBoreholeWarning(xnaControl, xnaControl.getMain().getTerrain().BoreholesList[i],
                                Microsoft.Xna.Framework.Color.Purple);
                        }
                    }
                }
                else
                {
                    // Outside the edit modes the four passes are independent. With several flags
                    // set, all their lines and labels are drawn, and each pass walks the whole
                    // borehole list again.
                    if (xnaControl.getMain().getConfiguration().ShowSpacingToe)
                    {
                        for (int i = 0; i < xnaControl.getMain().getTerrain().BoreholesList.Count; i++)
                        {
                            if (xnaControl.getMain().getTerrain().BoreholesList[i].LineNumber > 0)
                            {
                                // The spacing toe pair is read from SpacingToePosition index 1 as
                                // v and index 0 as v1.
                                Microsoft.Xna.Framework.Vector3 v = xnaControl.getProjectedPointFromRealToScreen(xnaControl.getMain().getTerrain().BoreholesList[i].
                                    SpacingToePosition[1]);
                                Microsoft.Xna.Framework.Vector3 v1 = xnaControl.getProjectedPointFromRealToScreen(xnaControl.getMain().getTerrain().BoreholesList[i].
                                    SpacingToePosition[0]);

                                // Toe points go through the same below-1 depth test on both
                                // projected ends.
                                if (v.Z < 1f && v1.Z < 1f)
                                {
                                    // Toe measures use width 1 and colour (200,58,0), while the
                                    // Position-based measures use width 2 and (178,58,0).
                                    DrawLines(new Microsoft.Xna.Framework.Vector2(v.X, v.Y), new Microsoft.Xna.Framework.Vector2(v1.X, v1.Y),
                                 new Microsoft.Xna.Framework.Color(200, 58, 00), 1, xnaControl);

                                    //Desenha o espaçamento no pé em status !=EditBurden and !=EditSpacing
                                    Microsoft.Xna.Framework.Vector3 textPosition = v / 2 + v1 / 2;
                                    // Unlike the Position-based labels, the toe label uses the
                                    // full 3D distance. Example: toe points (0,0,0) and (3,4,12)
                                    // are 13 apart, shown as "13.00", or "42.65" when not metric.
                                    string measureText = string.Format("{0:0.00}", (Microsoft.Xna.Framework.Vector3.Distance(xnaControl.getMain().getTerrain().BoreholesList[i].
                                        SpacingToePosition[1], xnaControl.getMain().getTerrain().BoreholesList[i].SpacingToePosition[0])) *
                                        (xnaControl.getMain().getConfiguration().IsMetric == true ? 1 : 3.281));

                                    Microsoft.Xna.Framework.Vector2 textWidth = xnaControl.font.MeasureString(measureText) * 0.5f;

                                    DrawString(xnaControl, new Microsoft.Xna.Framework.Vector2(textPosition.X - textWidth.X / 2, textPosition.Y - textWidth.Y / 2),
                                        measureText, Microsoft.Xna.Framework.Color.Black, xnaControl.font, new Microsoft.Xna.Framework.Vector2(0.5f, 0.5f), false, 0);

                                    if (Microsoft.Xna.Framework.Vector2.Distance(new Microsoft.Xna.Framework.Vector2(v.X, v.Y), new Microsoft.Xna.Framework.Vector2(v1.X, v1.Y)) > 0.0001f)
                                    {
                                        //Desenha a seta no pé em status !=EditBurden and !=EditSpacing
                                        Microsoft.Xna.Framework.Vector3 arrowo = (v - v1);
                                        arrowo.Normalize();
                                        // Here the tip is v, the index-1 toe point. The base sits
                                        // 10 units back from v toward v1, and both strokes end at
                                        // v rather than v1.
                                        Microsoft.Xna.Framework.Vector3 endo = v - 10 * arrowo;

                                        Microsoft.Xna.Framework.Vector3 ortho = Microsoft.Xna.Framework.Vector3.Cross(arrowo, Microsoft.Xna.Framework.Vector3.UnitZ);
                                        ortho.Normalize();

                                        endo += ortho * 5;
                                        DrawLines(new Microsoft.Xna.Framework.Vector2(endo.X, endo.Y), new Microsoft.Xna.Framework.Vector2(v.X, v.Y),
                                            new Microsoft.Xna.Framework.Color(200, 58, 00), 1, xnaControl);

                                        endo -= ortho * 10;
                                        DrawLines(new Microsoft.Xna.Framework.Vector2(endo.X, endo.Y), new Microsoft.Xna.Framework.Vector2(v.X, v.Y),
                                            new Microsoft.Xna.Framework.Color(200, 58, 00), 1, xnaControl);
                                    }
                                }
                            }
                        }
                    }

                    // Draws the same spacing measure as the spacing edit mode, but boreholes with
                    // LineNumber zero or below get no warning here.
                    if (xnaControl.getMain().getConfiguration().ShowSpacing)
                    {
                        for (int i = 0; i < xnaControl.getMain().getTerrain().BoreholesList.Count; i++)
                        {
                            if (xnaControl.getMain().getTerrain().BoreholesList[i].LineNumber > 0)
                            {
                                // Same end points as in EditSpacing: the arrow tip is
                                // PositionSpacing.
                                Microsoft.Xna.Framework.Vector3 v = xnaControl.getProjectedPointFromRealToScreen(xnaControl.getMain().getTerrain().BoreholesList[i].Position);
                                Microsoft.Xna.Framework.Vector3 v1 = xnaControl.getProjectedPointFromRealToScreen(xnaControl.getMain().getTerrain().BoreholesList[i].PositionSpacing);

                                if (v.Z < 1f && v1.Z < 1f)
                                {
                                    DrawLines(new Microsoft.Xna.Framework.Vector2(v.X, v.Y), new Microsoft.Xna.Framework.Vector2(v1.X, v1.Y),
                                 new Microsoft.Xna.Framework.Color(178, 58, 00), 2, xnaControl);

                                    //Desenha o espaçamento no circulo em status !=EditBurden and !=EditSpacing
                                    Microsoft.Xna.Framework.Vector3 textPosition = v / 2 + v1 / 2;
                                    // The value comes from the real points, not from the drawn
                                    // screen length, so zooming moves the label but never changes
                                    // its number.
                                    string measureText = string.Format("{0:0.00}", (Microsoft.Xna.Framework.Vector2.Distance(new Microsoft.Xna.Framework.Vector2(xnaControl.getMain().getTerrain().BoreholesList[i].Position.X,
                                        xnaControl.getMain().getTerrain().BoreholesList[i].Position.Y),
                                        new Microsoft.Xna.Framework.Vector2(xnaControl.getMain().getTerrain().BoreholesList[i].PositionSpacing.X,
                                        xnaControl.getMain().getTerrain().BoreholesList[i].PositionSpacing.Y))) *
                                        (xnaControl.getMain().getConfiguration().IsMetric == true ? 1 : 3.281));

                                    Microsoft.Xna.Framework.Vector2 textWidth = xnaControl.font.MeasureString(measureText) * 0.5f;

                                    DrawString(xnaControl, new Microsoft.Xna.Framework.Vector2(textPosition.X - textWidth.X / 2, textPosition.Y - textWidth.Y / 2),
                                        measureText, Microsoft.Xna.Framework.Color.Black, xnaControl.font, new Microsoft.Xna.Framework.Vector2(0.5f, 0.5f), false, 0);

                                    if (Microsoft.Xna.Framework.Vector2.Distance(new Microsoft.Xna.Framework.Vector2(v.X, v.Y), new Microsoft.Xna.Framework.Vector2(v1.X, v1.Y)) > 0.0001f)
                                    {
                                        //Desenha a seta no circulo em status !=EditBurden and !=EditSpacing
                                        Microsoft.Xna.Framework.Vector3 arrowo = (v - v1);
                                        arrowo.Normalize();
                                        Microsoft.Xna.Framework.Vector3 endo = v1 + 10 * arrowo;

                                        Microsoft.Xna.Framework.Vector3 ortho = Microsoft.Xna.Framework.Vector3.Cross(arrowo, Microsoft.Xna.Framework.Vector3.UnitZ);
                                        ortho.Normalize();

                                        endo += ortho * 5;
                                        DrawLines(new Microsoft.Xna.Framework.Vector2(endo.X, endo.Y), new Microsoft.Xna.Framework.Vector2(v1.X, v1.Y),
                                            new Microsoft.Xna.Framework.Color(178, 58, 00), 2, xnaControl);

                                        endo -= ortho * 10;
                                        DrawLines(new Microsoft.Xna.Framework.Vector2(endo.X, endo.Y), new Microsoft.Xna.Framework.Vector2(v1.X, v1.Y),
                                            new Microsoft.Xna.Framework.Color(178, 58, 00), 2, xnaControl);
                                    }
                                }
                            }
                        }
                    }

                    // Burden toe reverses the toe index order: v is BurdenToePosition[0], so the
                    // arrow tip points at index 0.
                    if (xnaControl.getMain().getConfiguration().ShowBurdenToe)
                    {
                        for (int i = 0; i < xnaControl.getMain().getTerrain().BoreholesList.Count; i++)
                        {
                            if (xnaControl.getMain().getTerrain().BoreholesList[i].LineNumber > 0)
                            {
                                Microsoft.Xna.Framework.Vector3 v = xnaControl.getProjectedPointFromRealToScreen(xnaControl.getMain().getTerrain().BoreholesList[i].
                                    BurdenToePosition[0]);
                                Microsoft.Xna.Framework.Vector3 v1 = xnaControl.getProjectedPointFromRealToScreen(xnaControl.getMain().getTerrain().BoreholesList[i].
                                    BurdenToePosition[1]);

                                if (v.Z < 1f && v1.Z < 1f)
                                {
                                    DrawLines(new Microsoft.Xna.Framework.Vector2(v.X, v.Y), new Microsoft.Xna.Framework.Vector2(v1.X, v1.Y),
                                 new Microsoft.Xna.Framework.Color(200, 58, 00), 1, xnaControl);

                                    //Desenha o afastamento no pé em status !=EditBurden and !=EditSpacing
                                    Microsoft.Xna.Framework.Vector3 textPosition = v / 2 + v1 / 2;
                                    // 3D distance between the two burden toe points, with the same
                                    // two-decimal format and non-metric factor.
                                    string measureText = string.Format("{0:0.00}", (Microsoft.Xna.Framework.Vector3.Distance(xnaControl.getMain().getTerrain().BoreholesList[i].
                                        BurdenToePosition[0], xnaControl.getMain().getTerrain().BoreholesList[i].BurdenToePosition[1])) *
                                        (xnaControl.getMain().getConfiguration().IsMetric == true ? 1 : 3.281));

                                    Microsoft.Xna.Framework.Vector2 textWidth = xnaControl.font.MeasureString(measureText) * 0.5f;

                                    DrawString(xnaControl, new Microsoft.Xna.Framework.Vector2(textPosition.X - textWidth.X / 2, textPosition.Y - textWidth.Y / 2),
                                        measureText, Microsoft.Xna.Framework.Color.Black, xnaControl.font, new Microsoft.Xna.Framework.Vector2(0.5f, 0.5f), false, 0);

                                    if (Microsoft.Xna.Framework.Vector2.Distance(new Microsoft.Xna.Framework.Vector2(v.X, v.Y), new Microsoft.Xna.Framework.Vector2(v1.X, v1.Y)) > 0.0001f)
                                    {
                                        //Desenha a seta no pé em status !=EditBurden and !=EditSpacing
                                        Microsoft.Xna.Framework.Vector3 arrowo = (v - v1);
                                        arrowo.Normalize();
                                        // As with the spacing toe, the tip is v, and the strokes
                                        // start 10 units back from it toward v1.
                                        Microsoft.Xna.Framework.Vector3 endo = v - 10 * arrowo;

                                        Microsoft.Xna.Framework.Vector3 ortho = Microsoft.Xna.Framework.Vector3.Cross(arrowo, Microsoft.Xna.Framework.Vector3.UnitZ);
                                        ortho.Normalize();

                                        endo += ortho * 5;
                                        DrawLines(new Microsoft.Xna.Framework.Vector2(endo.X, endo.Y), new Microsoft.Xna.Framework.Vector2(v.X, v.Y),
                                            new Microsoft.Xna.Framework.Color(200, 58, 00), 1, xnaControl);

                                        endo -= ortho * 10;
                                        DrawLines(new Microsoft.Xna.Framework.Vector2(endo.X, endo.Y), new Microsoft.Xna.Framework.Vector2(v.X, v.Y),
                                            new Microsoft.Xna.Framework.Color(200, 58, 00), 1, xnaControl);
                                    }
                                }
                            }
                        }
                    }

                    // Draws the same burden measure as the burden edit mode, with no warning
                    // marker for unassigned boreholes.
                    if (xnaControl.getMain().getConfiguration().ShowBurden)
                    {
                        for (int i = 0; i < xnaControl.getMain().getTerrain().BoreholesList.Count; i++)
                        {
                            if (xnaControl.getMain().getTerrain().BoreholesList[i].LineNumber > 0)
                            {
                                Microsoft.Xna.Framework.Vector3 v = xnaControl.getProjectedPointFromRealToScreen(xnaControl.getMain().getTerrain().BoreholesList[i].Position);
                                Microsoft.Xna.Framework.Vector3 v1 = xnaControl.getProjectedPointFromRealToScreen(xnaControl.getMain().getTerrain().BoreholesList[i].PositionBurden);

                                if (v.Z < 1f && v1.Z < 1f)
                                {
                                    DrawLines(new Microsoft.Xna.Framework.Vector2(v.X, v.Y), new Microsoft.Xna.Framework.Vector2(v1.X, v1.Y),
                                 new Microsoft.Xna.Framework.Color(178, 58, 00), 2, xnaControl);

                                    //Desenha o afastamento em status !=EditBurden and !=EditSpacing
                                    Microsoft.Xna.Framework.Vector3 textPosition = v / 2 + v1 / 2;
                                    // The number comes from the real XY coordinates, while its
                                    // placement comes from the projected ones.
                                    string measureText = string.Format("{0:0.00}", (Microsoft.Xna.Framework.Vector2.Distance(new Microsoft.Xna.Framework.Vector2(xnaControl.getMain().getTerrain().BoreholesList[i].Position.X,
                                        xnaControl.getMain().getTerrain().BoreholesList[i].Position.Y),
                                        new Microsoft.Xna.Framework.Vector2(xnaControl.getMain().getTerrain().BoreholesList[i].PositionBurden.X,
                                        xnaControl.getMain().getTerrain().BoreholesList[i].PositionBurden.Y))) *
                                        (xnaControl.getMain().getConfiguration().IsMetric == true ? 1 : 3.281));

                                    Microsoft.Xna.Framework.Vector2 textWidth = xnaControl.font.MeasureString(measureText) * 0.5f;

                                    DrawString(xnaControl, new Microsoft.Xna.Framework.Vector2(textPosition.X - textWidth.X / 2, textPosition.Y - textWidth.Y / 2),
                                        measureText, Microsoft.Xna.Framework.Color.Black, xnaControl.font, new Microsoft.Xna.Framework.Vector2(0.5f, 0.5f), false, 0);

                                    if (Microsoft.Xna.Framework.Vector2.Distance(new Microsoft.Xna.Framework.Vector2(v.X, v.Y), new Microsoft.Xna.Framework.Vector2(v1.X, v1.Y)) > 0.0001f)
                                    {
                                        //Desenha a seta no circulo em status !=EditBurden and !=EditSpacing
                                        Microsoft.Xna.Framework.Vector3 arrowo = (v - v1);
                                        arrowo.Normalize();
                                        Microsoft.Xna.Framework.Vector3 endo = v1 + 10 * arrowo;

                                        Microsoft.Xna.Framework.Vector3 ortho = Microsoft.Xna.Framework.Vector3.Cross(arrowo, Microsoft.Xna.Framework.Vector3.UnitZ);
                                        ortho.Normalize();

                                        endo += ortho * 5;
                                        DrawLines(new Microsoft.Xna.Framework.Vector2(endo.X, endo.Y), new Microsoft.Xna.Framework.Vector2(v1.X, v1.Y),
                                            new Microsoft.Xna.Framework.Color(178, 58, 00), 2, xnaControl);

                                        endo -= ortho * 10;
                                        DrawLines(new Microsoft.Xna.Framework.Vector2(endo.X, endo.Y), new Microsoft.Xna.Framework.Vector2(v1.X, v1.Y),
                                            new Microsoft.Xna.Framework.Color(178, 58, 00), 2, xnaControl);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Draws the grid as a line list with vertex colours and no lighting, from one of two
        /// prebuilt buffers chosen by the 2D/3D vision setting.
        /// </summary>
        public void DrawGrid(XNAControl xnaControl)
        {
            try
            {
                // Nothing is drawn when VertexBuffer3D is null or ShowGrid is off, whichever
                // vision mode is active.
                if (xnaControl.getMain().Grid.VertexBuffer3D == null || !xnaControl.getMain().getConfiguration().ShowGrid)
                    return;

                // Culling is turned off, and this state stays on the device for every draw that
                // follows until something replaces it.
                Microsoft.Xna.Framework.Graphics.RasterizerState rasterizerState = new Microsoft.Xna.Framework.Graphics.RasterizerState();
                rasterizerState.CullMode = Microsoft.Xna.Framework.Graphics.CullMode.None;
                xnaControl.getDevice().RasterizerState = rasterizerState;

                // Default depth testing and writing lets nearer geometry hide grid lines.
                // AlphaBlend lets vertex alpha take effect.
                xnaControl.getDevice().DepthStencilState = Microsoft.Xna.Framework.Graphics.DepthStencilState.Default;
                xnaControl.getDevice().BlendState = Microsoft.Xna.Framework.Graphics.BlendState.AlphaBlend;

                // Matrices are reloaded from the control on every call, so camera changes apply
                // and values left on the shared effect by other draws are replaced.
                xnaControl.effect.View = xnaControl.getViewMatrix();
                xnaControl.effect.Projection = xnaControl.getProjectionMatrix();
                xnaControl.effect.World = xnaControl.getWorldMatrix();
                xnaControl.effect.Alpha = 1f;
                // The other two methods never reset VertexColorEnabled, so after this runs it
                // stays true for them. LightingEnabled, however, is set by each method itself.
                xnaControl.effect.VertexColorEnabled = true;
                xnaControl.effect.LightingEnabled = false;

                // 3D vision draws VertexBuffer3D, and any other vision value falls through to
                // VertexBuffer2D.
                if (xnaControl.getMain().getConfiguration().getVisiond2D3D() == WinFormsGraphicsDevice.Class.General_Class.Configuration.Vision2D3D.Vision3D)
                {
                    foreach (Microsoft.Xna.Framework.Graphics.EffectPass effectPass in xnaControl.effect.CurrentTechnique.Passes)
                    {
                        effectPass.Apply();

                        xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().Grid.VertexBuffer3D);
                        // LineList uses two vertices per line, so the primitive count is half the
                        // vertex count. For example, 200 vertices give 100 lines, and with 201 the
                        // last vertex goes unused.
                        xnaControl.getDevice().DrawPrimitives(Microsoft.Xna.Framework.Graphics.PrimitiveType.LineList, 0, xnaControl.getMain().Grid.VertexBuffer3D.VertexCount / 2);
                    }
                }
                else
                {
                    foreach (Microsoft.Xna.Framework.Graphics.EffectPass effectPass in xnaControl.effect.CurrentTechnique.Passes)
                    {
                        effectPass.Apply();

                        xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().Grid.VertexBuffer2D);
                        // The 2D buffer is counted the same way, from its own VertexCount.
                        xnaControl.getDevice().DrawPrimitives(Microsoft.Xna.Framework.Graphics.PrimitiveType.LineList, 0, xnaControl.getMain().Grid.VertexBuffer2D.VertexCount / 2);
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Draws the water-column mesh as translucent, lit triangles from one vertex buffer and one
        /// index buffer.
        /// </summary>
        public void DrawWaterColumn(XNAControl xnaControl)
        {
            try
            {
                // Returns when the vertex buffer has not been built or ShowWaterColumn is off.
                if (xnaControl.getMain().WaterColumns.VertexBuffer == null)
                    return;

                if (!xnaControl.getMain().getConfiguration().ShowWaterColumn)
                    return;

                Microsoft.Xna.Framework.Graphics.RasterizerState rasterizerState = new Microsoft.Xna.Framework.Graphics.RasterizerState();
                rasterizerState.CullMode = Microsoft.Xna.Framework.Graphics.CullMode.None;
                xnaControl.getDevice().RasterizerState = rasterizerState;
                xnaControl.getDevice().DepthStencilState = Microsoft.Xna.Framework.Graphics.DepthStencilState.Default;
                xnaControl.getDevice().BlendState = Microsoft.Xna.Framework.Graphics.BlendState.AlphaBlend;

                xnaControl.effect.View = xnaControl.getViewMatrix();
                xnaControl.effect.Projection = xnaControl.getProjectionMatrix();
                xnaControl.effect.World = xnaControl.getWorldMatrix();
                // At alpha 0.3 with AlphaBlend the columns show what is behind them. Depth writes
                // stay on under DepthStencilState.Default, so anything drawn later behind a column
                // fails the depth test.
                xnaControl.effect.Alpha = 0.3f;
                xnaControl.effect.LightingEnabled = true;
                // EnableDefaultLighting sets up the effect's three directional lights. The
                // following lines replace specular with none, ambient with a 0.3 grey, and light
                // 0's direction and colour, while lights 1 and 2 keep their default settings.
                xnaControl.effect.EnableDefaultLighting();
                xnaControl.effect.SpecularColor = Microsoft.Xna.Framework.Vector3.Zero;
                xnaControl.effect.AmbientLightColor = new Microsoft.Xna.Framework.Vector3(0.3f, 0.3f, 0.3f);
                xnaControl.effect.DirectionalLight0.Enabled = true;
                // Light 0 shines along the configuration's sun vector. Lerping white with white at
                // 0.5 yields white, so its diffuse colour is full white.
                xnaControl.effect.DirectionalLight0.Direction = xnaControl.getMain().getConfiguration().getSun();
                xnaControl.effect.DirectionalLight0.DiffuseColor = Microsoft.Xna.Framework.Color.Lerp(Microsoft.Xna.Framework.Color.White,
                    Microsoft.Xna.Framework.Color.White, 0.5f).ToVector3();

                foreach (Microsoft.Xna.Framework.Graphics.EffectPass effectPass in xnaControl.effect.CurrentTechnique.Passes)
                {
                    effectPass.Apply();
                    // Indices and vertices are bound after Apply, and both must be set before
                    // DrawIndexedPrimitives.
                    xnaControl.getDevice().Indices = xnaControl.getMain().WaterColumns.IndexBuffer;
                    xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().WaterColumns.VertexBuffer);

                    // A triangle list takes three indices per triangle, so the count is IndexCount
                    // / 3; for example, 36 indices draw 12 triangles.
                    xnaControl.getDevice().DrawIndexedPrimitives(Microsoft.Xna.Framework.Graphics.PrimitiveType.TriangleList,
                        0, 0, xnaControl.getMain().WaterColumns.VertexBuffer.VertexCount, 0, xnaControl.getMain().WaterColumns.IndexBuffer.IndexCount / 3);
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// For every borehole, draws its boretrack spheres at full opacity, then in a second loop
        /// its boretrack mesh at 0.8 alpha. The lighting setup is the same as DrawWaterColumn's.
        /// </summary>
        public void DrawBoretrack(XNAControl xnaControl)
        {
            try
            {
                // ShowBoretrack is the only switch here; the per-borehole checks below decide what
                // gets drawn.
                if (!xnaControl.getMain().getConfiguration().ShowBoretrack)
                    return;

                Microsoft.Xna.Framework.Graphics.RasterizerState rasterizerState = new Microsoft.Xna.Framework.Graphics.RasterizerState();
                rasterizerState.CullMode = Microsoft.Xna.Framework.Graphics.CullMode.None;
                xnaControl.getDevice().RasterizerState = rasterizerState;
                xnaControl.getDevice().DepthStencilState = Microsoft.Xna.Framework.Graphics.DepthStencilState.Default;
                xnaControl.getDevice().BlendState = Microsoft.Xna.Framework.Graphics.BlendState.AlphaBlend;

                xnaControl.effect.View = xnaControl.getViewMatrix();
                xnaControl.effect.Projection = xnaControl.getProjectionMatrix();
                xnaControl.effect.World = xnaControl.getWorldMatrix();
                xnaControl.effect.Alpha = 1f;
                xnaControl.effect.LightingEnabled = true;
                xnaControl.effect.EnableDefaultLighting();
                xnaControl.effect.SpecularColor = Microsoft.Xna.Framework.Vector3.Zero;
                xnaControl.effect.AmbientLightColor = new Microsoft.Xna.Framework.Vector3(0.3f, 0.3f, 0.3f);
                xnaControl.effect.DirectionalLight0.Enabled = true;
                xnaControl.effect.DirectionalLight0.Direction = xnaControl.getMain().getConfiguration().getSun();
                xnaControl.effect.DirectionalLight0.DiffuseColor = Microsoft.Xna.Framework.Color.Lerp(Microsoft.Xna.Framework.Color.White,
                    Microsoft.Xna.Framework.Color.White, 0.5f).ToVector3();

                // Spheres for all boreholes are drawn before any boretrack mesh, using two full
                // passes over the list.
                for (int i = 0; i < xnaControl.getMain().getTerrain().BoreholesList.Count; i++)
                {
                    // Spheres are drawn only when BoretrackMeasure has entries. The inner loop
                    // runs over BoretrackSpheres.Count, so an empty sphere list draws nothing even
                    // when measures exist.
                    if (xnaControl.getMain().getTerrain().BoreholesList[i].BoretrackMeasure.Count > 0)
                    {
                        for (int j = 0; j < xnaControl.getMain().getTerrain().BoreholesList[i].BoretrackSpheres.Count; j++)
                        {
                            // Each sphere has its own buffers, so the binding and the draw call
                            // repeat for every sphere inside each effect pass.
                            foreach (Microsoft.Xna.Framework.Graphics.EffectPass effectPass in xnaControl.effect.CurrentTechnique.Passes)
                            {
                                effectPass.Apply();
                                xnaControl.getDevice().Indices = xnaControl.getMain().getTerrain().BoreholesList[i].BoretrackSpheres[j].IndexBuffer;
                                xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTerrain().BoreholesList[i].BoretrackSpheres[j].VertexBuffer);

                                xnaControl.getDevice().DrawIndexedPrimitives(Microsoft.Xna.Framework.Graphics.PrimitiveType.TriangleList,
                                    0, 0, xnaControl.getMain().getTerrain().BoreholesList[i].BoretrackSpheres[j].VertexBuffer.VertexCount, 0,
                                    xnaControl.getMain().getTerrain().BoreholesList[i].BoretrackSpheres[j].IndexBuffer.IndexCount / 3);
                            }
                        }
                    }
                }

                // Alpha is lowered only after the sphere loop ends, so every sphere draws opaque
                // and every boretrack mesh draws at 0.8.
                xnaControl.effect.Alpha = 0.8f;

                for (int i = 0; i < xnaControl.getMain().getTerrain().BoreholesList.Count; i++)
                {
                    // A borehole with no VertexBufferBoretrack is skipped. When the buffer exists,
                    // its paired IndexIndexBufferBoretrack supplies the indices, and that buffer's
                    // IndexCount / 3 gives the triangle count.
                    if (xnaControl.getMain().getTerrain().BoreholesList[i].VertexBufferBoretrack != null)
                    {
                        foreach (Microsoft.Xna.Framework.Graphics.EffectPass effectPass in xnaControl.effect.CurrentTechnique.Passes)
                        {
                            effectPass.Apply();
                            xnaControl.getDevice().Indices = xnaControl.getMain().getTerrain().BoreholesList[i].IndexIndexBufferBoretrack;
                            xnaControl.getDevice().SetVertexBuffer(xnaControl.getMain().getTerrain().BoreholesList[i].VertexBufferBoretrack);

                            xnaControl.getDevice().DrawIndexedPrimitives(Microsoft.Xna.Framework.Graphics.PrimitiveType.TriangleList,
                                0, 0, xnaControl.getMain().getTerrain().BoreholesList[i].VertexBufferBoretrack.VertexCount, 0,
                                xnaControl.getMain().getTerrain().BoreholesList[i].IndexIndexBufferBoretrack.IndexCount / 3);
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }
    }
}
