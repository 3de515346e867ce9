/*
 * Draws 2D screen overlays on a SpriteBatch for three terrain tools: an azimuth reference arrow,
 * the polylines of prepared rows with a rubber-band line to the mouse, and distance rulers with
 * their labels. World points go through getProjectedPointFromRealToScreen and then have Z set to 0
 * for the 2D math. The row and ruler code treats a projected Z below 1 as drawable. Each method
 * first checks a configuration status or flag and returns early. Each also wraps its body in an
 * empty catch, so any exception silently ends that method's drawing for the frame.
 */
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Newtonsoft.Json;
using PdfSharp;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using WinFormsGraphicsDevice.Class;

namespace WinFormsGraphicsDevice._3D_System
{
    public partial class DrawMethods
    {

      /// <summary>
      /// Draws an arrow from the reference's P1 (tail) to P2 (head), with an "Az:" label near the
      /// head. The label shows the reference angle rounded to whole units.
      /// </summary>
      public void DrawAzimuthReference(XNAControl xnaControl)
        {
            try
            {
                // Only the EditAzimuthReference status shows this overlay; in any other status
                // nothing is drawn.
                if (xnaControl.getMain().getConfiguration().getStatus() != Class.General_Class.Configuration.StatusTerrain.EditAzimuthReference)
                    return;

                // Until the reference is calculated, P1 and P2 are not drawn, even in edit status.
                if (xnaControl.getMain().getTerrain().AzimuthReference.IsCalculated)
                {
                    Vector3 point1 = xnaControl.getMain().getTerrain().AzimuthReference.P1;
                    Vector3 point2 = xnaControl.getMain().getTerrain().AzimuthReference.P2;
                    // Both ends are projected before any angle or length is measured, so the arrow
                    // is sized in screen pixels, not world units.
                    point1 = xnaControl.getProjectedPointFromRealToScreen(point1);
                    point2 = xnaControl.getProjectedPointFromRealToScreen(point2);

                    // Z holds projected depth; it is zeroed so Vector3.Distance and the label
                    // direction below measure only the on-screen X/Y separation.
                    point1 = new Vector3(point1.X, point1.Y, 0);
                    point2 = new Vector3(point2.X, point2.Y, 0);

                    float arrowWidth = 8;
                    
                    // The angle is that of the vector pointing from point2 back to point1. For
                    // example, point1 (100,100) and point2 (100,200) give atan2(-100, 0) = -π/2.
                    float angle = (float)Math.Atan2(Convert.ToDouble(point1.Y) - Convert.ToDouble(point2.Y), Convert.ToDouble(point1.X) - Convert.ToDouble(point2.X));

                    float distanceBetween = Vector3.Distance(point1, point2);
                    xnaControl.getSpriteBatch().Begin();
                    // The body is anchored at point1 with rotation angle+π/2. It is scaled so it
                    // is 8 pixels wide and exactly as tall as the screen distance. In the example,
                    // the rotation is 0 and the body is stretched to 100 pixels, running down from
                    // point1 to point2.
                    xnaControl.getSpriteBatch().Draw(xnaControl.arrowBody, new Vector2(point1.X, point1.Y), null, Color.White, angle + (float)Math.PI / 2, new Vector2(5, 0), new Vector2(arrowWidth / xnaControl.arrowBody.Width, distanceBetween / xnaControl.arrowBody.Height), SpriteEffects.None, 0f);
                    // The head is drawn at point2, rotated the opposite way (angle-π/2), with
                    // origin (13,10). Its texture is rescaled to a fixed 30×50 pixels whatever the
                    // arrow length.
                    xnaControl.getSpriteBatch().Draw(xnaControl.arrowHead, new Vector2(point2.X, point2.Y), null, Color.White, angle - (float)Math.PI / 2, new Vector2(13, 10), new Vector2((float)((float)30 / xnaControl.arrowHead.Width), (float)((float)50 / xnaControl.arrowHead.Height)), SpriteEffects.None, 0f);

                    xnaControl.getSpriteBatch().End();
                    Vector3 subtraction = point1 - point2;
                    subtraction = new Vector3(subtraction.X, subtraction.Y, 0);
                    // When both ends project to the same pixel, the difference is zero and
                    // Normalize would produce NaN. An arbitrary +X direction is substituted so the
                    // label still gets a finite position.
                    if (subtraction.Length() == 0)
                        subtraction = new Vector3(1, 0, 0);
                    subtraction.Normalize();

                    // The label sits 30 pixels from the head back toward the tail, along the unit
                    // vector point1-point2. Text is drawn at scale 1 and rotation 0.
                    DrawString(xnaControl, new Vector2(point2.X, point2.Y) + 30 * new Vector2(subtraction.X, subtraction.Y), "Az: " + string.Format("{0:0}", xnaControl.getMain().getTerrain().AzimuthReference.getAngle()), Color.Black, xnaControl.font, new Vector2(1, 1), false, 0);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// While preparing rows, draws each row's polyline and a faint drag line from the last
        /// borehole added to a row to the mouse.
        /// </summary>
        public void DrawPrepareRows(XNAControl xnaControl)
        {

            try
            {

                // Nothing is drawn unless the terrain status is PrepareRows.
                if (xnaControl.getMain().getConfiguration().getStatus() != Class.General_Class.Configuration.StatusTerrain.PrepareRows)
                    return;


                // The drag line appears only while the left button is held and a row is not being
                // moved, and only once a borehole has been picked.
                if (xnaControl.getMain().PrepareRows.lastBoreholeToIn != null && xnaControl.MouseEvents.LeftButoonPressed&& xnaControl.MouseEvents.MovePrepareRow == false)
                {
                    Vector3 lastBoreholeToInPosition = xnaControl.getProjectedPointFromRealToScreen(xnaControl.getMain().PrepareRows.lastBoreholeToIn.Position);
                    lastBoreholeToInPosition = new Vector3(lastBoreholeToInPosition.X, lastBoreholeToInPosition.Y, 0);
                    Vector3 mouseFixPosition = new Vector3(xnaControl.MouseEvents.MouseActualPosition.X, xnaControl.MouseEvents.MouseActualPosition.Y, 0);

                    Vector3 subtractionLast = lastBoreholeToInPosition - mouseFixPosition;

                    // Lines shorter than 5 pixels are skipped, so a click without dragging shows
                    // no stub. The line is black at alpha 100 and 1 pixel wide.
                    if (subtractionLast.Length() > 5)
                        DrawLines(new Vector2(lastBoreholeToInPosition.X, lastBoreholeToInPosition.Y), new Vector2(mouseFixPosition.X, mouseFixPosition.Y), Microsoft.Xna.Framework.Color.FromNonPremultiplied(0, 0, 0, 100), 1, xnaControl);
                }

                // Each entry holds a row's points in world coordinates, joined in list order; a
                // row with fewer than two points draws nothing.
                for (int i = 0; i < xnaControl.getMain().PrepareRows.prepareRowsNumberAndBorehole.Count; i++)
                {
                    List<Vector3> points = xnaControl.getMain().PrepareRows.prepareRowsNumberAndBorehole[i].points;

                    if (points.Count > 1)
                    {
                        for (int j = 0; j < points.Count - 1; j++)
                        {
                            Vector3 p1 = xnaControl.getProjectedPointFromRealToScreen(points[j]);
                            Vector3 p2 = xnaControl.getProjectedPointFromRealToScreen(points[j + 1]);
                            // A segment is drawn when either end has projected depth below 1, so a
                            // segment with only one visible end is still drawn.
                            if (p1.Z < 1 || p2.Z < 1)
                                DrawLines(p1, p2, Microsoft.Xna.Framework.Color.Black, 2, xnaControl);
                        }
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Draws the ruler being placed and then every stored ruler of the terrain. Each stored
        /// ruler gets a line, end markers, optional distance/azimuth or triangle labels, optional
        /// endpoint coordinates and an optional free text.
        /// </summary>
        public void DrawRulers(XNAControl xnaControl)
        {
            try
            {
                if (!xnaControl.getMain().getConfiguration().ShowRuler)
                    return;

                #region FIRST POINT AFTER CLICK TOO


                // Exactly one stored position means the first click has happened and the second
                // has not. The preview then follows the mouse and is shown only when ruler labels
                // are enabled.
                if (xnaControl.getMain().RulerPosition.Count == 1 && xnaControl.getMain().getConfiguration().ShowRulerLabel)
                {
                    Vector3 firstPoint = xnaControl.getProjectedPointFromRealToScreen(xnaControl.getMain().RulerPosition.First());
                    firstPoint = new Vector3(firstPoint.X, firstPoint.Y, 0);
                    Vector3 movePoint = new Vector3(xnaControl.MouseEvents.MouseActualPosition.X, xnaControl.MouseEvents.MouseActualPosition.Y, 0);

                    Vector3 subtraction = movePoint - firstPoint;


                    // Below 5 pixels of mouse travel the preview is not drawn, which also keeps
                    // Normalize away from a zero vector.
                    if (subtraction.Length() > 5)
                    {
                        subtraction.Normalize();
                        Vector2 direction = new Vector2(subtraction.X, subtraction.Y);
                        direction.Normalize();

                        Vector3 auxrotation = Class.MathematicalAndLogicalClass.Mathes.RotationXYbyAnyDegrees(new Vector3(direction.X, direction.Y, 0), Vector3.Zero, 90f);

                        Vector2 rotation = new Vector2(auxrotation.X, auxrotation.Y);
                        rotation.Normalize();

                        DrawLines(new Vector2(firstPoint.X, firstPoint.Y), new Vector2(movePoint.X, movePoint.Y), Microsoft.Xna.Framework.Color.FromNonPremultiplied(0, 0, 0, 100), 3, xnaControl);


                        // The text angle comes from the screen delta. Rounding the deltas to five
                        // decimals keeps noise below 0.00001 pixel from changing it.
                        float angleRotationText = (float)Math.Atan2((Math.Round(Convert.ToDouble(movePoint.Y) - Convert.ToDouble(firstPoint.Y), 5)), Math.Round(Convert.ToDouble(movePoint.X) - Convert.ToDouble(firstPoint.X), 5));
                        float textDirection = 1;
                        // These three steps keep the text upright and set textDirection, which
                        // decides which way the anchor is shifted along the line. For example,
                        // dragging straight left gives atan2(0,-100) = π (180°). That falls in the
                        // 90–270 band, so the rotation becomes 2π, which is upright, and
                        // textDirection becomes -1.
                        if ((angleRotationText / (float)Math.PI) * 180f < 0)
                        {
                            angleRotationText = (float)Math.PI + angleRotationText;
                            textDirection = -1;
                        }
                        // After the previous step the angle lies in 0–180°, so this band only
                        // catches 90–180°. Adding π turns such text the other way.
                        if (((angleRotationText / (float)Math.PI) * 180) > 90 && ((angleRotationText / (float)Math.PI) * 180) < 270)
                        {
                            textDirection = -1;
                            angleRotationText = angleRotationText + (float)Math.PI;
                        }
                        // With direction X ≥ 0 and Y ≤ 0, textDirection is forced back to 1,
                        // overriding the -1 set when atan2 was negative. Pointing up-right on
                        // screen is exactly that case.
                        if (direction.X >= 0 && direction.Y <= 0)
                            textDirection = 1;

                        // The azimuth uses world coordinates, from the first ruler point to the
                        // mouse's world position, flattened to the XY plane. It is measured
                        // against +Y.
                        Vector3 vectorBei = xnaControl.MouseEvents.MouseActualPositionV3 - xnaControl.getMain().RulerPosition.First();
                        vectorBei = new Vector3(vectorBei.X, vectorBei.Y, 0);
                        vectorBei.Normalize();
                        float beiReference = Class.MathematicalAndLogicalClass.Mathes.angleBetweenVectors(new Vector3(0, 1, 0), vectorBei);


                        // angleBetweenVectors gives an unsigned angle from +Y, so vectors pointing
                        // to -X are mirrored to 360 minus it. For example, an angle of 90 for a
                        // vector along -X shows as 270.
                        if (vectorBei.X < 0)
                        {
                            beiReference = 360 - beiReference;
                        }
                        // The distance is the 3D world distance to the mouse point. When not
                        // metric it is multiplied by 3.281 and suffixed "ft"; otherwise "m". The
                        // distance has two decimals and the azimuth one.
                        string nameString = string.Format("{0:0.00}", Vector3.Distance(xnaControl.getMain().RulerPosition.First(), xnaControl.MouseEvents.MouseActualPositionV3) * (xnaControl.getMain().getConfiguration().IsMetric ? 1 : 3.281)) +
                            (xnaControl.getMain().getConfiguration().IsMetric ? "m" : "ft") +
                            " / az:" + string.Format("{0:0.0}", beiReference);

                        // The measured size is halved to match the 0.5 drawing scale used below,
                        // so the half-width shift matches the drawn text.
                        Vector2 sizeText = xnaControl.font.MeasureString(nameString);
                        sizeText *= 0.5f;

                        // The anchor starts at the screen midpoint of the segment and moves half
                        // the scaled text width along the line. textDirection sets the sign: for
                        // the leftward drag, direction (-1,0) times -1 moves it to the left of the
                        // midpoint.
                        DrawStringRotationWithScale(xnaControl, (new Vector2(firstPoint.X, firstPoint.Y) / 2 + new Vector2(movePoint.X, movePoint.Y) / 2f) - direction * sizeText.X / 2 * textDirection, nameString,
                        Microsoft.Xna.Framework.Color.Black,
                        xnaControl.font, new Vector2(0.5f, 0.5f), true, angleRotationText);


                    }
                }
                #endregion


                #region RULERS


                // The loop runs over every ruler stored on the terrain. Any exception inside it
                // also skips all later rulers, because the catch is outside the loop.
                for (int j = 0; j < xnaControl.getMain().getTerrain().RulerList.Count; j++)
                {
                    var ruler = xnaControl.getMain().getTerrain().RulerList[j];

                    // An end not tied to a borehole uses the ruler's own P1. A borehole end uses
                    // the collar Position, unless marked downhole. A downhole end uses the last
                    // boretrack measure added to Position, so measures are offsets from the
                    // collar, or getToePosition when there are no measures.
                    Vector3 point1 = xnaControl.getProjectedPointFromRealToScreen(ruler.BoreholeAssociated1 == null ? ruler.P1 : ruler.IsDownHole1 ? (ruler.BoreholeAssociated1.BoretrackMeasure.Count == 0 ? ruler.BoreholeAssociated1.getToePosition() : ruler.BoreholeAssociated1.BoretrackMeasure.Last() + ruler.BoreholeAssociated1.Position) : ruler.BoreholeAssociated1.Position);
                    Vector3 point2 = xnaControl.getProjectedPointFromRealToScreen(ruler.BoreholeAssociated2 == null ? ruler.P2 : ruler.IsDownHole2 ? (ruler.BoreholeAssociated2.BoretrackMeasure.Count == 0 ? ruler.BoreholeAssociated2.getToePosition() : ruler.BoreholeAssociated2.BoretrackMeasure.Last() + ruler.BoreholeAssociated2.Position) : ruler.BoreholeAssociated2.Position);
                    //keep the projected depth of both points to know if they are in front of the camera
                    float realZ1 = point1.Z;
                    float realZ2 = point2.Z;

                    // After saving the depths, both points are flattened so the direction, length
                    // and text math below are purely 2D.
                    point1 = new Vector3(point1.X, point1.Y, 0);
                    point2 = new Vector3(point2.X, point2.Y, 0);

                    Vector3 subtraction = point2 - point1;
                    Vector3 textPosition = point1 / 2 + point2 / 2f;


                    // Line, markers and distance/coordinate labels are drawn only if the ends are
                    // more than 0.01 pixel apart and both ends pass the depth test. The free text
                    // further down is checked separately.
                    if (subtraction.Length() > 0.01f && realZ1 < 1 && realZ2 < 1)
                    {

                        subtraction.Normalize();
                        Vector2 direction = new Vector2(subtraction.X, subtraction.Y);
                        direction.Normalize();

                        Vector3 auxrotation = Class.MathematicalAndLogicalClass.Mathes.RotationXYbyAnyDegrees(new Vector3(direction.X, direction.Y, 0), Microsoft.Xna.Framework.Vector3.Zero, 90f);

                        Microsoft.Xna.Framework.Vector2 rotation = new Microsoft.Xna.Framework.Vector2(auxrotation.X, auxrotation.Y);
                        rotation.Normalize();


                        // ruler.color holds 0–255 RGB in X, Y and Z; the line uses alpha 100 and
                        // width 1, while the labels use full alpha.
                        DrawLines(new Vector2(point1.X, point1.Y), new Vector2(point2.X, point2.Y), Microsoft.Xna.Framework.Color.FromNonPremultiplied((int)ruler.color.X, (int)ruler.color.Y, (int)ruler.color.Z, 100), 1, xnaControl);
                        xnaControl.getSpriteBatch().Begin();
                        // A downhole end gets the orange marker, any other end the gray one. At
                        // scale 0.2 the sprite is a fifth of its size, so subtracting Width/10 and
                        // Height/10 (half of that) centres it on the point. The gray circle's size
                        // is used for both textures.
                        xnaControl.getSpriteBatch().Draw(ruler.IsDownHole1 ? xnaControl.orangeCircle : xnaControl.grayCircle, new Vector2(point1.X - xnaControl.grayCircle.Width / 10, point1.Y - xnaControl.grayCircle.Height / 10), null, Microsoft.Xna.Framework.Color.White, 0f, new Microsoft.Xna.Framework.Vector2(0f, 0f), new Vector2(0.2f, 0.2f), SpriteEffects.None, 0f);
                        xnaControl.getSpriteBatch().Draw(ruler.IsDownHole2 ? xnaControl.orangeCircle : xnaControl.grayCircle, new Vector2(point2.X - xnaControl.grayCircle.Width / 10, point2.Y - xnaControl.grayCircle.Height / 10), null, Microsoft.Xna.Framework.Color.White, 0f, new Microsoft.Xna.Framework.Vector2(0f, 0f), new Vector2(0.2f, 0.2f), SpriteEffects.None, 0f);
                        xnaControl.getSpriteBatch().End();

                        Vector2 sizeText = new Vector2();
                        if (xnaControl.getMain().getConfiguration().ShowRulerLabel)
                        {
                            // text of the distance and azimuth
                            if (!ruler.showTriangle)
                            {
                                float angleRotationText = (float)Math.Atan2((Math.Round(Convert.ToDouble(point2.Y) - Convert.ToDouble(point1.Y), 5)), Math.Round(Convert.ToDouble(point2.X) - Convert.ToDouble(point1.X), 5));
                                float textDirection = 1;
                                if ((angleRotationText / (float)Math.PI) * 180f < 0)
                                {
                                    angleRotationText = (float)Math.PI + angleRotationText;
                                    textDirection = -1;
                                }

                                if (((angleRotationText / (float)Math.PI) * 180) > 90 && ((angleRotationText / (float)Math.PI) * 180) < 270)
                                {
                                    textDirection = -1;
                                    angleRotationText = angleRotationText + (float)Math.PI;
                                }
                                if (direction.X >= 0 && direction.Y <= 0)
                                    textDirection = 1;
                                // The ruler's azimuth is recalculated before ruler.azimuth is read
                                // for the label.
                                ruler.calculateAzimuth();
                                // The label uses the stored P1 and P2, not the borehole-resolved
                                // points projected above. The unit handling is the same as in the
                                // preview.
                                string nameString = string.Format("{0:0.00}", Vector3.Distance(ruler.P1, ruler.P2) * (xnaControl.getMain().getConfiguration().IsMetric ? 1 : 3.281))
                                    + (xnaControl.getMain().getConfiguration().IsMetric ? "m" : "ft") + " / az:" + string.Format("{0:0.0}", ruler.azimuth);

                                sizeText = xnaControl.font.MeasureString(nameString);
                                sizeText *= (float)ruler.fontSize;

                                DrawStringRotationWithScale(xnaControl, (new Vector2(point1.X, point1.Y) / 2 + new Vector2(point2.X, point2.Y) / 2f) - direction * sizeText.X / 2 * textDirection, nameString,
                                     Microsoft.Xna.Framework.Color.FromNonPremultiplied((int)ruler.color.X, (int)ruler.color.Y, (int)ruler.color.Z, 255),
                                    xnaControl.font, new Vector2((float)ruler.fontSize, (float)ruler.fontSize), true, angleRotationText);
                            }
                            else
                            {
                                // Triangle mode draws a small fixed-size triangle just below the
                                // screen midpoint and labels its sides. The apex is 2 pixels below
                                // and 10 left of the midpoint.
                                Vector3 textDistance = textPosition + new Vector3(-10, 2, 0);

                                // Corner 1 shares the apex X, so apex→corner1 is a 20-pixel
                                // vertical leg. Corner1→corner2 is a 20-pixel horizontal base, and
                                // apex→corner2 is the slanted side.
                                Vector3 trianglePoint1 = textPosition + new Vector3(-10, 22, 0);
                                Vector3 trianglePoint2 = textPosition + new Vector3(10, 22, 0);

                                DrawLines(new Vector2(textDistance.X, textDistance.Y), new Vector2(trianglePoint1.X, trianglePoint1.Y), Microsoft.Xna.Framework.Color.FromNonPremultiplied((int)ruler.color.X, (int)ruler.color.Y, (int)ruler.color.Z, 255), 1, xnaControl);
                                DrawLines(new Vector2(textDistance.X, textDistance.Y), new Vector2(trianglePoint2.X, trianglePoint2.Y), Microsoft.Xna.Framework.Color.FromNonPremultiplied((int)ruler.color.X, (int)ruler.color.Y, (int)ruler.color.Z, 255), 1, xnaControl);
                                DrawLines(new Vector2(trianglePoint1.X, trianglePoint1.Y), new Vector2(trianglePoint2.X, trianglePoint2.Y), Microsoft.Xna.Framework.Color.FromNonPremultiplied((int)ruler.color.X, (int)ruler.color.Y, (int)ruler.color.Z, 255), 1, xnaControl);

                                //text distance
                                Vector3 horizontalDistanceTextPos = textDistance / 2 + trianglePoint2 / 2f;
                                // The slanted side carries the full 3D distance, placed at its
                                // midpoint, shifted right by half the text height and up by half
                                // of it.
                                string textToDraw = string.Format("{0:0.00}", Vector3.Distance(ruler.P1, ruler.P2) * (xnaControl.getMain().getConfiguration().IsMetric ? 1 : 3.281)); ;

                                sizeText = xnaControl.font.MeasureString(textToDraw);
                                sizeText *= (float)ruler.fontSize;
                                DrawStringRotationWithScale(xnaControl, new Vector2(horizontalDistanceTextPos.X + sizeText.Y / 2, horizontalDistanceTextPos.Y - sizeText.Y / 2), textToDraw, Microsoft.Xna.Framework.Color.FromNonPremultiplied((int)ruler.color.X, (int)ruler.color.Y, (int)ruler.color.Z, 255), xnaControl.font, new Vector2((float)ruler.fontSize, (float)ruler.fontSize), true, 0);

                                //text vertical distance
                                Vector3 verticalDistanceTextPos = textDistance / 2 + trianglePoint1 / 2;
                                // The vertical leg carries the absolute Z difference between P1
                                // and P2, right-aligned to the leg's midpoint.
                                textToDraw = string.Format("{0:0.00}", Math.Abs(ruler.P1.Z - ruler.P2.Z) * (xnaControl.getMain().getConfiguration().IsMetric ? 1 : 3.281)); ;
                                sizeText = xnaControl.font.MeasureString(textToDraw);
                                sizeText *= (float)ruler.fontSize;
                                DrawStringRotationWithScale(xnaControl, new Vector2(verticalDistanceTextPos.X - sizeText.X, verticalDistanceTextPos.Y - sizeText.Y / 2), textToDraw, Microsoft.Xna.Framework.Color.FromNonPremultiplied((int)ruler.color.X, (int)ruler.color.Y, (int)ruler.color.Z, 255), xnaControl.font, new Vector2((float)ruler.fontSize, (float)ruler.fontSize), true, 0);

                                //text horizontal distance
                                Vector3 distanceTextTriangle = trianglePoint1 / 2 + trianglePoint2 / 2;
                                // The base carries the horizontal distance, with both points' Z
                                // dropped, centred under the base.
                                textToDraw = string.Format("{0:0.00}", Vector3.Distance(new Vector3(ruler.P1.X, ruler.P1.Y, 0), new Vector3(ruler.P2.X, ruler.P2.Y, 0)) * (xnaControl.getMain().getConfiguration().IsMetric ? 1 : 3.281));
                                sizeText = xnaControl.font.MeasureString(textToDraw);
                                sizeText *= (float)ruler.fontSize;
                                DrawStringRotationWithScale(xnaControl, new Vector2(distanceTextTriangle.X - sizeText.X / 2, distanceTextTriangle.Y), textToDraw, Microsoft.Xna.Framework.Color.FromNonPremultiplied((int)ruler.color.X, (int)ruler.color.Y, (int)ruler.color.Z, 255), xnaControl.font, new Vector2((float)ruler.fontSize, (float)ruler.fontSize), true, 0);

                            }
                        }

                        // text of the points coordinates
                        if (ruler.showP1 || ruler.showP2)
                        {
                            // Either flag shows the X, Y and Z of both P1 and P2, but only when
                            // ruler labels are enabled.
                            if (xnaControl.getMain().getConfiguration().ShowRulerLabel)
                            {
                                //draw x coordinates
                                string nameString = string.Format("{0:#,0.00}", ruler.P1.X + xnaControl.getMain().getConfiguration().getInitialCoordinates()[0]);
                                // Each value adds the matching entry of getInitialCoordinates to
                                // the stored coordinate, so stored points are relative to that
                                // origin. The values use thousands separators and two decimals.
                                sizeText = xnaControl.font.MeasureString(nameString);
                                sizeText *= (float)ruler.fontSize;
                                DrawStringRotationWithScale(xnaControl, new Vector2(point1.X, point1.Y) + new Vector2(-sizeText.X / 2, 5), nameString,
                                     Microsoft.Xna.Framework.Color.FromNonPremultiplied((int)ruler.color.X, (int)ruler.color.Y, (int)ruler.color.Z, 255),
                                 xnaControl.font, new Vector2((float)ruler.fontSize, (float)ruler.fontSize), true, 0);

                                //draw y coordinates
                                nameString = string.Format("{0:#,0.00}", ruler.P1.Y + xnaControl.getMain().getConfiguration().getInitialCoordinates()[1]);
                                sizeText = xnaControl.font.MeasureString(nameString);
                                sizeText *= (float)ruler.fontSize;
                                // The three lines are stacked below the marker at offsets of 5, ¾
                                // text height + 5 and 1½ text height + 5, each centred
                                // horizontally on the point.
                                DrawStringRotationWithScale(xnaControl, new Vector2(point1.X, point1.Y) + new Vector2(-sizeText.X / 2, sizeText.Y * 3 / 4 + 5), nameString,
                                    Microsoft.Xna.Framework.Color.FromNonPremultiplied((int)ruler.color.X, (int)ruler.color.Y, (int)ruler.color.Z, 255),
                                    xnaControl.font, new Vector2((float)ruler.fontSize, (float)ruler.fontSize), true, 0);

                                //draw z coordinates
                                nameString = string.Format("{0:#,0.00}", ruler.P1.Z + xnaControl.getMain().getConfiguration().getInitialCoordinates()[2]);
                                sizeText = xnaControl.font.MeasureString(nameString);
                                sizeText *= (float)ruler.fontSize;
                                // The Z line is the last of the stack; the same three-line layout
                                // is then repeated below point2 for P2.
                                DrawStringRotationWithScale(xnaControl, new Vector2(point1.X, point1.Y) + new Vector2(-sizeText.X / 2, sizeText.Y * 3 / 2 + 5), nameString,
                                     Microsoft.Xna.Framework.Color.FromNonPremultiplied((int)ruler.color.X, (int)ruler.color.Y, (int)ruler.color.Z, 255),
                                  xnaControl.font, new Vector2((float)ruler.fontSize, (float)ruler.fontSize), true, 0);

                                //draw x coordinates
                                nameString = string.Format("{0:#,0.00}", ruler.P2.X + xnaControl.getMain().getConfiguration().getInitialCoordinates()[0]);
                                sizeText = xnaControl.font.MeasureString(nameString);
                                sizeText *= (float)ruler.fontSize;
                                DrawStringRotationWithScale(xnaControl, new Vector2(point2.X, point2.Y) + new Vector2(-sizeText.X / 2, 5), nameString,
                                    Microsoft.Xna.Framework.Color.FromNonPremultiplied((int)ruler.color.X, (int)ruler.color.Y, (int)ruler.color.Z, 255),
                                    xnaControl.font, new Vector2((float)ruler.fontSize, (float)ruler.fontSize), true, 0);

                                //draw y coordinates
                                nameString = string.Format("{0:#,0.00}", ruler.P2.Y + xnaControl.getMain().getConfiguration().getInitialCoordinates()[1]);
                                sizeText = xnaControl.font.MeasureString(nameString);
                                sizeText *= (float)ruler.fontSize;
                                DrawStringRotationWithScale(xnaControl, new Vector2(point2.X, point2.Y) + new Vector2(-sizeText.X / 2, sizeText.Y * 3 / 4 + 5), nameString,
                                    Microsoft.Xna.Framework.Color.FromNonPremultiplied((int)ruler.color.X, (int)ruler.color.Y, (int)ruler.color.Z, 255),
                                    xnaControl.font, new Vector2((float)ruler.fontSize, (float)ruler.fontSize), true, 0);

                                //draw z coordinates
                                nameString = string.Format("{0:#,0.00}", ruler.P2.Z + xnaControl.getMain().getConfiguration().getInitialCoordinates()[2]);
                                sizeText = xnaControl.font.MeasureString(nameString);
                                sizeText *= (float)ruler.fontSize;
                                DrawStringRotationWithScale(xnaControl, new Vector2(point2.X, point2.Y) + new Vector2(-sizeText.X / 2, sizeText.Y * 3 / 2 + 5), nameString,
                                    Microsoft.Xna.Framework.Color.FromNonPremultiplied((int)ruler.color.X, (int)ruler.color.Y, (int)ruler.color.Z, 255),
                                    xnaControl.font, new Vector2((float)ruler.fontSize, (float)ruler.fontSize), true, 0);
                            }
                        }
                    }

                    // The free text is drawn even when the ruler's line failed the visibility
                    // test, because it has its own anchor and depth check. An empty string draws
                    // nothing.
                    if (ruler.Text != "")
                    {
                        // TextPosition is a separate world point, so the text keeps its place when
                        // the ruler ends move.
                        Vector3 textToShow = xnaControl.getProjectedPointFromRealToScreen(ruler.TextPosition);
                        // Text whose anchor projects to a depth of 1 or more is skipped.
                        if (textToShow.Z < 1)
                        {
                            string name = ruler.Text;
                            Microsoft.Xna.Framework.Vector2 sizeDescription = xnaControl.font.MeasureString(name);
                            sizeDescription *= (float)ruler.fontSize;

                            // The text is centred horizontally on the anchor with its top at the
                            // anchor. It uses the ruler colour at full alpha, the ruler's fontSize
                            // and no rotation.
                            DrawString(xnaControl, new Microsoft.Xna.Framework.Vector2(textToShow.X, textToShow.Y) + new Vector2(-sizeDescription.X / 2, 0), name,
                                 Microsoft.Xna.Framework.Color.FromNonPremultiplied((int)ruler.color.X, (int)ruler.color.Y, (int)ruler.color.Z, 255),
                                 xnaControl.font, new Vector2((float)ruler.fontSize, (float)ruler.fontSize), false, 0);
                        }
                    }
                }
                #endregion
            }
            catch
            {

            }
        }

    }
}
