/*
 * Draws the screen-space overlays for several terrain editing modes. Each public method first
 * compares the configuration's current status with its own mode and returns when they differ;
 * DrawDynamicPressure also runs while the halo option is on. The methods read world-space points
 * from the main object's tool state and convert each one with getProjectedPointFromRealToScreen.
 * Only points whose projected Z is below 1 are drawn. They are drawn as lines, dashed lines, X
 * marks, labels, circle sprites, warning triangles or an arrow, through drawing helpers elsewhere
 * in the partial class. Every method wraps its work in a try with an empty catch, so a failure
 * stops only the rest of that overlay for that call.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;

namespace WinFormsGraphicsDevice._3D_System
{
    public partial class DrawMethods
    {


        private Vector2 difference;
        public Vector2 Difference { get => difference; set => difference = value; }

        /// <summary>
        /// Draws the addHolesCrestLinePolygon overlay in this order: the crest as a red polyline,
        /// each point as a gray X with its burden label, ListLine segments in blue, projections as
        /// gray dashed lines, and holes as blue circles. When crest points exist, it also draws a
        /// direction arrow from StarterPoint along DirectorVector.
        /// </summary>
        public void DrawHolesHolesBackPolygon(XNAControl xnaControl)
        {
            // Any exception below lands in the empty catch, so the remaining layers of this
            // overlay are skipped for this call without being reported.
            try
            {
                if (xnaControl.getMain().getConfiguration().getStatus() != Class.General_Class.Configuration.StatusTerrain.addHolesCrestLinePolygon)
                    return;

                // Joins consecutive crest points into an open polyline, so N points give N-1
                // segments. With zero or one point, Count - 1 is -1 or 0 and no segment is drawn.
                for (int i = 0; i < xnaControl.getMain().HolesBackUsingPolygon.CrestPoints.Count - 1; i++)
                {
                    Vector3 point1 = xnaControl.getMain().HolesBackUsingPolygon.CrestPoints[i];
                    Vector3 point2 = xnaControl.getMain().HolesBackUsingPolygon.CrestPoints[i + 1];

                    point1 = xnaControl.getProjectedPointFromRealToScreen(point1);
                    point2 = xnaControl.getProjectedPointFromRealToScreen(point2);

                    // A segment is drawn only when both ends pass the Z test. A segment with one
                    // failing end is dropped whole rather than clipped.
                    if (point1.Z < 1 && point2.Z < 1)
                    {
                        DrawLines(new Vector2(point1.X, point1.Y), new Vector2(point2.X, point2.Y), Color.Red, 4, xnaControl);
                    }

                }
                for (int i = 0; i < xnaControl.getMain().HolesBackUsingPolygon.Points.Count; i++)
                {
                    Vector3 point = xnaControl.getMain().HolesBackUsingPolygon.Points[i].point;

                    point = xnaControl.getProjectedPointFromRealToScreen(point);

                    if (point.Z < 1)
                    {
                        // The X mark uses screen offsets of 10 pixels. For a point at (100,200),
                        // one diagonal runs from (90,190) to (110,210) and the other from (90,210)
                        // to (110,190).
                        Vector3 dl1 = point + new Vector3(-10, -10, 0);
                        Vector3 dr1 = point + new Vector3(-10, 10, 0);

                        Vector3 dl2 = point + new Vector3(10, -10, 0);
                        Vector3 dr2 = point + new Vector3(10, 10, 0);

                        DrawLines(new Vector2(dl1.X, dl1.Y), new Vector2(dr2.X, dr2.Y), Color.Gray, 2, xnaControl);
                        DrawLines(new Vector2(dr1.X, dr1.Y), new Vector2(dl2.X, dl2.Y), Color.Gray, 2, xnaControl);
                    }
                    // Both the empty-string and the null test must pass before the label is drawn.
                    // The label is not gated on the point's Z test, unlike the X mark.
                    if (xnaControl.getMain().HolesBackUsingPolygon.Points[i].burden != "" && xnaControl.getMain().HolesBackUsingPolygon.Points[i].burden != null)
                    {
                        // The measured width centres the text under the point, 10 pixels below it.
                        // A 30-pixel-wide label at (100,200) starts at (85,210).
                        Vector2 size = xnaControl.fontArial8.MeasureString(xnaControl.getMain().HolesBackUsingPolygon.Points[i].burden);

                        DrawString(xnaControl, new Vector2(point.X - size.X / 2, point.Y + 10), xnaControl.getMain().HolesBackUsingPolygon.Points[i].burden, Color.Black, xnaControl.fontArial8, new Vector2(1, 1), false, 0);

                    }
                }
                for (int i = 0; i < xnaControl.getMain().HolesBackUsingPolygon.ListLine.Count; i++)
                {
                    // Only the first two vectors of each ListLine entry are read, so every entry
                    // needs at least two.
                    List<Vector3> line = xnaControl.getMain().HolesBackUsingPolygon.ListLine[i];
                    Vector3 point1 = line[0];
                    Vector3 point2 = line[1];

                    point1 = xnaControl.getProjectedPointFromRealToScreen(point1);
                    point2 = xnaControl.getProjectedPointFromRealToScreen(point2);

                    if (point1.Z < 1 && point2.Z < 1)
                    {
                        DrawLines(new Vector2(point1.X, point1.Y), new Vector2(point2.X, point2.Y), Color.Blue, 4, xnaControl);
                    }

                }
                for (int i = 0; i < xnaControl.getMain().HolesBackUsingPolygon.Projections.Count; i++)
                {
                    // Each projection is a v1/v2 pair drawn as a 1-pixel dashed gray line.
                    Controles.PatternAndLineControl.HolesBackUsingPolygon.lineFromCrest line = xnaControl.getMain().HolesBackUsingPolygon.Projections[i];
                    Vector3 point1 = line.v1;
                    Vector3 point2 = line.v2;

                    point1 = xnaControl.getProjectedPointFromRealToScreen(point1);
                    point2 = xnaControl.getProjectedPointFromRealToScreen(point2);

                    if (point1.Z < 1 && point2.Z < 1)
                    {
                        DrawDashedLine(new Vector2(point1.X, point1.Y), new Vector2(point2.X, point2.Y), Color.Gray, 1, xnaControl);
                    }
                }

                // All hole circles share one Begin/End pair, so they are batched together and kept
                // apart from the line helper calls above.
                xnaControl.getSpriteBatch().Begin();
                for (int i = 0; i < xnaControl.getMain().HolesBackUsingPolygon.Holes.Count; i++)
                {
                    Vector3 vector = xnaControl.getMain().HolesBackUsingPolygon.Holes[i];

                    vector = xnaControl.getProjectedPointFromRealToScreen(vector);


                    if (vector.Z < 1)
                    {
                        // The blue circle is scaled to a quarter size. The offset uses the gray
                        // circle's Width / 8 and Height / 8, half of the quarter size, so the
                        // sprite is centred on the point when both textures share a size. A
                        // 64-pixel texture gives a 16-pixel circle shifted by 8.
                        xnaControl.getSpriteBatch().Draw(xnaControl.blueCircle, new Vector2(vector.X - xnaControl.grayCircle.Width / 8, vector.Y - xnaControl.grayCircle.Height / 8), default(Nullable<Rectangle>), Color.White, 0, new Vector2(0, 0), new Vector2(0.25f, 0.25f), SpriteEffects.None, 0);
                    }

                }
                xnaControl.getSpriteBatch().End();

                // The arrow is drawn only while at least one crest point exists.
                if (xnaControl.getMain().HolesBackUsingPolygon.CrestPoints.Count > 0)
                {
                    Vector3 point1 = xnaControl.getMain().HolesBackUsingPolygon.StarterPoint;
                    Vector3 point2 = point1 + xnaControl.getMain().HolesBackUsingPolygon.DirectorVector;



                    point1 = xnaControl.getProjectedPointFromRealToScreen(point1);
                    point2 = xnaControl.getProjectedPointFromRealToScreen(point2);

                    // The direction is taken in screen space: Z is dropped and the vector
                    // normalised. The end point is then placed exactly 60 pixels from the start,
                    // so the arrow keeps the same on-screen length at any zoom.
                    Vector3 vector = point2 - point1;
                    vector = new Vector3(vector.X, vector.Y, 0);
                    vector.Normalize();

                    point2 = point1 + vector * 60;

                    Vector3 d = new Vector3(point1.X, point1.Y, 0); // starting point
                    Vector3 f = new Vector3(point2.X, point2.Y, 0);



                    float arrowWidth = 8;
                    Vector2 arrowbodyOrigin = new Vector2(arrowWidth / 2, 0);
                    // rotate is the angle from f back to d. For d=(0,0) and f=(60,0), Atan2(0,-60)
                    // gives π, so the body turns by 3π/2 and the head by π/2.
                    float rotate = (float)Math.Atan2(Convert.ToDouble(d.Y) - Convert.ToDouble(f.Y), Convert.ToDouble(d.X) - Convert.ToDouble(f.X));
                    // Here height equals the 60-pixel length. The body is scaled to arrowWidth
                    // pixels wide and that many pixels tall, around origin (5,0) in texture
                    // pixels.
                    float height = Vector3.Distance(d, f);

                    xnaControl.getSpriteBatch().Begin();
                    xnaControl.getSpriteBatch().Draw(xnaControl.arrowBody, new Vector2(d.X, d.Y), default(Nullable<Rectangle>), Color.White, rotate + (float)(Math.PI / 2), new Vector2(5, 0), new Vector2(arrowWidth / xnaControl.arrowBody.Width, height / xnaControl.arrowBody.Height), SpriteEffects.None, 0);
                    // The head sits at the far end f. It is rotated π less than the body around
                    // texture origin (13,10).
                    xnaControl.getSpriteBatch().Draw(xnaControl.arrowHead, new Vector2(f.X, f.Y), default(Nullable<Rectangle>), Color.White, rotate - (float)(Math.PI / 2), new Vector2(13, 10), new Vector2(30 / xnaControl.arrowHead.Width, 50 / xnaControl.arrowHead.Height), SpriteEffects.None, 0);
                    xnaControl.getSpriteBatch().End();


                }
            }
            catch { }
        }

        /// <summary>
        /// Draws the addHolesBetweenCrestLine overlay: points as gray X marks with burden labels,
        /// ListLine segments in blue, dashed gray projections, hole circles and the direction
        /// arrow. It has no crest polyline, and its arrow has no count guard.
        /// </summary>
        public void DrawHolesBetweenCrestAndLine(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getConfiguration().getStatus() != Class.General_Class.Configuration.StatusTerrain.addHolesBetweenCrestLine)
                    return;


                for (int i = 0; i < xnaControl.getMain().HolesBetwennCrestAndLine.Points.Count; i++)
                {
                    Vector3 point = xnaControl.getMain().HolesBetwennCrestAndLine.Points[i].point;

                    point = xnaControl.getProjectedPointFromRealToScreen(point);

                    if (point.Z < 1)
                    {
                        Vector3 dl1 = point + new Vector3(-10, -10, 0);
                        Vector3 dr1 = point + new Vector3(-10, 10, 0);

                        Vector3 dl2 = point + new Vector3(10, -10, 0);
                        Vector3 dr2 = point + new Vector3(10, 10, 0);

                        DrawLines(new Vector2(dl1.X, dl1.Y), new Vector2(dr2.X, dr2.Y), Color.Gray, 2, xnaControl);
                        DrawLines(new Vector2(dr1.X, dr1.Y), new Vector2(dl2.X, dl2.Y), Color.Gray, 2, xnaControl);
                    }
                    // The same label rule applies as in the other mode: the text must be non-empty
                    // and non-null, and is centred 10 pixels below the projected point.
                    if (xnaControl.getMain().HolesBetwennCrestAndLine.Points[i].burden != "" && xnaControl.getMain().HolesBetwennCrestAndLine.Points[i].burden != null)
                    {
                        Vector2 size = xnaControl.fontArial8.MeasureString(xnaControl.getMain().HolesBetwennCrestAndLine.Points[i].burden);

                        DrawString(xnaControl, new Vector2(point.X - size.X / 2, point.Y + 10), xnaControl.getMain().HolesBetwennCrestAndLine.Points[i].burden, Color.Black, xnaControl.fontArial8, new Vector2(1, 1), false, 0);

                    }
                }
                for (int i = 0; i < xnaControl.getMain().HolesBetwennCrestAndLine.ListLine.Count; i++)
                {
                    // These entries are Line objects whose endpoints are read through each end's
                    // sphere position.
                    Line line = xnaControl.getMain().HolesBetwennCrestAndLine.ListLine[i];
                    Vector3 point1 = line.p1.sphere.Position;
                    Vector3 point2 = line.p2.sphere.Position;

                    point1 = xnaControl.getProjectedPointFromRealToScreen(point1);
                    point2 = xnaControl.getProjectedPointFromRealToScreen(point2);

                    if (point1.Z < 1 && point2.Z < 1)
                    {
                        DrawLines(new Vector2(point1.X, point1.Y), new Vector2(point2.X, point2.Y), Color.Blue, 4, xnaControl);
                    }

                }
                for (int i = 0; i < xnaControl.getMain().HolesBetwennCrestAndLine.Projections.Count; i++)
                {
                    Controles.PatternAndLineControl.HolesBetwennCrestAndLine.lineFromCrest line = xnaControl.getMain().HolesBetwennCrestAndLine.Projections[i];
                    Vector3 point1 = line.v1;
                    Vector3 point2 = line.v2;

                    point1 = xnaControl.getProjectedPointFromRealToScreen(point1);
                    point2 = xnaControl.getProjectedPointFromRealToScreen(point2);

                    if (point1.Z < 1 && point2.Z < 1)
                    {
                        DrawDashedLine(new Vector2(point1.X, point1.Y), new Vector2(point2.X, point2.Y), Color.Gray, 1, xnaControl);
                    }
                }

                xnaControl.getSpriteBatch().Begin();
                for (int i = 0; i < xnaControl.getMain().HolesBetwennCrestAndLine.Holes.Count; i++)
                {
                    Vector3 vector = xnaControl.getMain().HolesBetwennCrestAndLine.Holes[i];


                    vector = xnaControl.getProjectedPointFromRealToScreen(vector);

                    if (vector.Z < 1)
                    {
                        // The circle is scaled and centred the same way as in
                        // DrawHolesHolesBackPolygon.
                        xnaControl.getSpriteBatch().Draw(xnaControl.blueCircle, new Vector2(vector.X - xnaControl.grayCircle.Width / 8, vector.Y - xnaControl.grayCircle.Height / 8), default(Nullable<Rectangle>), Color.White, 0, new Vector2(0, 0), new Vector2(0.25f, 0.25f), SpriteEffects.None, 0);
                    }

                }
                xnaControl.getSpriteBatch().End();

                ///DRAW ARROW 
                Vector3 point11 = xnaControl.getMain().HolesBetwennCrestAndLine.StarterPoint;
                // Unlike the polygon mode, the arrow is always drawn from whatever StarterPoint
                // and DirectorVector hold. The steps that follow produce the same 60-pixel
                // screen-space arrow.
                Vector3 point22 = point11 + xnaControl.getMain().HolesBetwennCrestAndLine.DirectorVector;



                point11 = xnaControl.getProjectedPointFromRealToScreen(point11);
                point22 = xnaControl.getProjectedPointFromRealToScreen(point22);

                Vector3 vector4 = point22 - point11;
                vector4 = new Vector3(vector4.X, vector4.Y, 0);
                vector4.Normalize();

                point22 = point11 + vector4 * 60;

                Vector3 d = new Vector3(point11.X, point11.Y, 0); // starting point
                Vector3 f = new Vector3(point22.X, point22.Y, 0);



                float arrowWidth = 8;
                Vector2 arrowbodyOrigin = new Vector2(arrowWidth / 2, 0);
                float rotate = (float)Math.Atan2(Convert.ToDouble(d.Y) - Convert.ToDouble(f.Y), Convert.ToDouble(d.X) - Convert.ToDouble(f.X));
                float height = Vector3.Distance(d, f);

                xnaControl.getSpriteBatch().Begin();
                xnaControl.getSpriteBatch().Draw(xnaControl.arrowBody, new Vector2(d.X, d.Y), default(Nullable<Rectangle>), Color.White, rotate + (float)(Math.PI / 2), new Vector2(5, 0), new Vector2(arrowWidth / xnaControl.arrowBody.Width, height / xnaControl.arrowBody.Height), SpriteEffects.None, 0);
                xnaControl.getSpriteBatch().Draw(xnaControl.arrowHead, new Vector2(f.X, f.Y), default(Nullable<Rectangle>), Color.White, rotate - (float)(Math.PI / 2), new Vector2(13, 10), new Vector2(30 / xnaControl.arrowHead.Width, 50 / xnaControl.arrowHead.Height), SpriteEffects.None, 0);
                xnaControl.getSpriteBatch().End();
            }
            catch { }
        }

        /// <summary>
        /// For the SetHoleToeToLine mode, draws each selected line in blue at 4 pixels, then marks
        /// the tool's holes with circles through drawHoleCollar.
        /// </summary>
        public void DrawBoreholeInfoSelectedLines(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getConfiguration().getStatus() != Class.General_Class.Configuration.StatusTerrain.SetHoleToeToLine)
                    return;
                for (int i = 0; i < xnaControl.getMain().HoleToeToLine.SelectedLines.Count; i++)
                {
                    Line line = xnaControl.getMain().HoleToeToLine.SelectedLines[i];
                    Vector3 point1 = line.p1.sphere.Position;
                    Vector3 point2 = line.p2.sphere.Position;

                    point1 = xnaControl.getProjectedPointFromRealToScreen(point1);
                    point2 = xnaControl.getProjectedPointFromRealToScreen(point2);

                    if (point1.Z < 1 && point2.Z < 1)
                    {
                        DrawLines(new Vector2(point1.X, point1.Y), new Vector2(point2.X, point2.Y), Color.Blue, 4, xnaControl);
                    }

                }

                // The count check skips opening a sprite batch when there are no holes.
                if (xnaControl.getMain().HoleToeToLine.Holes.Count > 0)
                    drawHoleCollar(xnaControl, xnaControl.getMain().HoleToeToLine.Holes);
            }
            catch { }
        }

        /// <summary>
        /// Draws a quarter-size blue circle at each borehole Position whose projection passes the Z
        /// test, all inside one sprite batch. It has its own empty catch, so a failure here does
        /// not reach the caller's catch.
        /// </summary>
        private void drawHoleCollar(XNAControl xnaControl, List<Borehole> holes)
        {
            try
            {
                xnaControl.getSpriteBatch().Begin();
                for (int i = 0; i < holes.Count; i++)
                {
                    Vector3 vector = holes[i].Position;

                    vector = xnaControl.getProjectedPointFromRealToScreen(vector);

                    if (vector.Z < 1)
                    {
                        xnaControl.getSpriteBatch().Draw(xnaControl.blueCircle, new Vector2(vector.X - xnaControl.grayCircle.Width / 8, vector.Y - xnaControl.grayCircle.Height / 8), default(Nullable<Rectangle>), Color.White, 0, new Vector2(0, 0), new Vector2(0.25f, 0.25f), SpriteEffects.None, 0);
                    }

                }
                xnaControl.getSpriteBatch().End();
            }
            catch { }
        }

        /// <summary>
        /// Marks every visible hole with a warning triangle coloured by its dynamic pressure state,
        /// and optionally draws a halo circle. It returns only when the status is not
        /// ApplyDynamicPressure and the halo option is off; either one alone is enough to draw.
        /// </summary>
        public void DrawDynamicPressure(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getConfiguration().getStatus() != Class.General_Class.Configuration.StatusTerrain.ApplyDynamicPressure &&
                    !xnaControl.getMain().getConfiguration().ShowDynamicPressureHalo)
                    return;

                // ZoomBoreholeDiameter enlarges the square used to size each triangle.
                float zoom = (float)xnaControl.getMain().getConfiguration().ZoomBoreholeDiameter;
                for (int i = 0; i < xnaControl.getMain().VisibleHoles.Count; i++)
                {
                    Borehole borehole = xnaControl.getMain().VisibleHoles[i];

                    Color mcolor;
                    // Green means valid. Red means a DynamicPressure object exists but is not
                    // valid. Yellow means there is none.
                    if (borehole.DynamicPressureValid)
                        mcolor = Color.Green;
                    else if (borehole.DynamicPressure != null)
                        mcolor = Color.Red;
                    else
                        mcolor = Color.Yellow;

                    float pixSize = 2.5f;

                    // Builds two opposite corners of a square around the hole in world X/Y with
                    // half-side Diameter * 2.5 * zoom / 2. A diameter of 0.1 with zoom 4 puts the
                    // corners 0.5 from the centre on each axis.
                    Vector3 topLeft = borehole.Position - Vector3.UnitX*borehole.Diameter*pixSize* zoom / 2 + Vector3.UnitY * borehole.Diameter * pixSize * zoom / 2;
                    Vector3 bottomRight = borehole.Position + Vector3.UnitX * borehole.Diameter * pixSize * zoom / 2 - Vector3.UnitY * borehole.Diameter * pixSize * zoom / 2;

                    topLeft  = xnaControl.getProjectedPointFromRealToScreen(topLeft);
                    bottomRight = xnaControl.getProjectedPointFromRealToScreen(bottomRight);

                    // The triangle size is the projected corner spread divided by 2.5, never less
                    // than 10. Corners 80 pixels apart give 32; corners 20 pixels apart give 8,
                    // raised to 10.
                    float width = (float)Math.Abs(topLeft.X - bottomRight.X) / 2.5f;
                    if (width < 10)
                        width = 10;
                    // Only the centre's projection is tested against Z; the corners are used for
                    // size alone.
                    Vector3 vector = xnaControl.getProjectedPointFromRealToScreen(borehole.Position);

                    if (vector.Z < 1)
                    {
                        DrawTriangleWarning(xnaControl, vector, mcolor, width);
                    }

                    // A halo needs a valid, non-null DynamicPressure and the halo option on. Under
                    // ApplyDynamicPressure with the option off, only triangles appear.
                    if (borehole.DynamicPressureValid && borehole.DynamicPressure != null &&
                        xnaControl.getMain().getConfiguration().ShowDynamicPressureHalo)
                    {
                        // The radius is the pressure Distance, passed with the world Position. The
                        // halo is green when DynamicPressureChecked is set and red otherwise.
                        float radius = (float)borehole.DynamicPressure.Distance;
                        drawCircuference(borehole.Position, radius, borehole.DynamicPressureChecked?Color.Green:Color.Red, 10, 2, xnaControl);
                    }
                }

            }
            catch { }
        }

        /// <summary>
        /// For MoveHoleOverLine with a selection, draws a black-and-white dashed line from p1 to
        /// the hole with a 20-pixel black triangle at p1. It does the same for p2 when
        /// SelectedInnerHoles is set, then draws a blue circle at Point.
        /// </summary>
        public void DrawBoreholeMoveOverLine(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getConfiguration().getStatus() != Class.General_Class.Configuration.StatusTerrain.MoveHoleOverLine)
                    return;
                if (!xnaControl.getMain().BoreholeMoveOverLine.Selected)
                    return;

                Vector3 vector1 = xnaControl.getMain().BoreholeMoveOverLine.p1;
                Vector3 hole = xnaControl.getMain().BoreholeMoveOverLine.Hole.Position;

                vector1 = xnaControl.getProjectedPointFromRealToScreen(vector1);
                // The hole's screen position is computed once and reused for the p2 line.
                hole = xnaControl.getProjectedPointFromRealToScreen(hole);
                if (vector1.Z < 1 && hole.Z < 1)
                {
                    DrawDashedLineAlternate(new Vector2(vector1.X, vector1.Y), new Vector2(hole.X, hole.Y), Color.Black,Color.White, 2, xnaControl);
                    DrawTriangleWarning(xnaControl, vector1, Color.Black, 20);
                }

                if (xnaControl.getMain().BoreholeMoveOverLine.SelectedInnerHoles)
                {
                    vector1 = xnaControl.getProjectedPointFromRealToScreen(xnaControl.getMain().BoreholeMoveOverLine.p2);
                    if (vector1.Z < 1 && hole.Z < 1)
                    {
                        DrawDashedLineAlternate(new Vector2(vector1.X, vector1.Y), new Vector2(hole.X, hole.Y), Color.Black, Color.White, 2, xnaControl);
                        DrawTriangleWarning(xnaControl, vector1, Color.Black, 20);
                    }
                }

                // Point gets its circle on its own Z test, whether or not the dashed lines were
                // drawn.
                vector1 = xnaControl.getMain().BoreholeMoveOverLine.Point;
                vector1 = xnaControl.getProjectedPointFromRealToScreen(vector1);
                if (vector1.Z < 1)
                {

                    xnaControl.getSpriteBatch().Begin();
                    xnaControl.getSpriteBatch().Draw(xnaControl.blueCircle, new Vector2(vector1.X - xnaControl.grayCircle.Width / 8, vector1.Y - xnaControl.grayCircle.Height / 8), default(Nullable<Rectangle>), Color.White, 0, new Vector2(0, 0), new Vector2(0.25f, 0.25f), SpriteEffects.None, 0);
                    xnaControl.getSpriteBatch().End();
                }

            }
            catch { }
        }

        /// <summary>
        /// For the DuplicatePolygon mode with a non-null Zone, draws the zone outline as a closed
        /// blue loop, then Points as an open black polyline.
        /// </summary>
        public void DrawDuplicatePolygon(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getConfiguration().getStatus() != Class.General_Class.Configuration.StatusTerrain.DuplicatePolygon ||
                    xnaControl.getMain().DuplicatePolygon.Zone == null )
                    return;

                GeometricalZone zone = xnaControl.getMain().DuplicatePolygon.Zone;
                for (int i = 0; i < zone.points.Count; i++)
                {
                    // i % Count is i itself, and (i + 1) % Count wraps the last index to 0. Four
                    // points give segments 0-1, 1-2, 2-3 and 3-0.
                    Vector3 point1 = zone.points[i % zone.points.Count];
                    Vector3 point2 = zone.points[(i + 1) % zone.points.Count];

                    point1 = xnaControl.getProjectedPointFromRealToScreen(point1);
                    point2 = xnaControl.getProjectedPointFromRealToScreen(point2);

                    if (point1.Z < 1 && point2.Z < 1)
                    {
                        DrawLines(new Vector2(point1.X, point1.Y), new Vector2(point2.X, point2.Y), Color.Blue, 4, xnaControl);
                    }
                }

                List<Vector3> points = xnaControl.getMain().DuplicatePolygon.Points;
                // Points form an open chain: N points give N-1 one-pixel black segments, and none
                // for fewer than two.
                for (int i = 0; i < points.Count - 1; i++)
                {
                    Vector3 point1 = points[i];
                    Vector3 point2 = points[i + 1];

                    point1 = xnaControl.getProjectedPointFromRealToScreen(point1);
                    point2 = xnaControl.getProjectedPointFromRealToScreen(point2);

                    if (point1.Z < 1 && point2.Z < 1)
                    {
                        DrawLines(new Vector2(point1.X, point1.Y), new Vector2(point2.X, point2.Y), Color.Black, 1, xnaControl);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// For the DuplicateLines mode, follows the chain of lines linked through Sun from
        /// DuplicateLines.Lines and draws each in blue at 2 pixels. It then draws Points as an open
        /// black polyline.
        /// </summary>
        public void DrawDuplicateLines(XNAControl xnaControl)
        {
            try
            {
                if (xnaControl.getMain().getConfiguration().getStatus() != Class.General_Class.Configuration.StatusTerrain.DuplicateLines)
                    return;
                // If Lines is null, the first endpoint read throws and the catch absorbs it, so
                // Points are not drawn either.
                Line line = xnaControl.getMain().DuplicateLines.Lines;
                bool continueLoop = true;
                while (continueLoop)
                {
                    Vector3 point1 = line.p1.sphere.Position;
                    Vector3 point2 = line.p2.sphere.Position;

                    point1 = xnaControl.getProjectedPointFromRealToScreen(point1);
                    point2 = xnaControl.getProjectedPointFromRealToScreen(point2);

                    if (point1.Z < 1 && point2.Z < 1)
                    {
                        DrawLines(new Vector2(point1.X, point1.Y), new Vector2(point2.X, point2.Y), Color.Blue, 2, xnaControl);
                    }
                    // The walk ends at a null Sun or when Sun leads back to the starting line. A
                    // chain closed back to its head therefore draws each segment once.
                    if (line.Sun != null && line.Sun != xnaControl.getMain().DuplicateLines.Lines)
                        line = line.Sun;
                    else
                        continueLoop = false;

                }

                // These points follow the same open-chain rule as in DrawDuplicatePolygon: N
                // points make N-1 segments.
                List<Vector3> points = xnaControl.getMain().DuplicateLines.Points;
                for (int i = 0; i < points.Count - 1; i++)
                {
                    Vector3 point1 = points[i];
                    Vector3 point2 = points[i + 1];

                    point1 = xnaControl.getProjectedPointFromRealToScreen(point1);
                    point2 = xnaControl.getProjectedPointFromRealToScreen(point2);

                    if (point1.Z < 1 && point2.Z < 1)
                    {
                        DrawLines(new Vector2(point1.X, point1.Y), new Vector2(point2.X, point2.Y), Color.Black, 1, xnaControl);
                    }
                }
            }
            catch { }
        }
    }
}
