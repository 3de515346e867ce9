/*
 * Draws a plan of the boreholes into a PDF page section, with an arrow from each hole toward its
 * isoline direction. It uses the shared gfx, fonts, text, size and actualLine fields of createPDF,
 * so gfx must already draw on this page and actualLine must hold the vertical position for the
 * heading. The method first picks a plan base: axes aligned with the widest spread of the printed
 * geometry, axes turned by a set azimuth, or the world axes. Printed points are converted to that
 * base, fitted into a frame by one scale factor, and mapped to page coordinates with Y flipped.
 * Layers are then drawn in a set order (contours, crest and toe, holes and arrows, labels, times,
 * zones, points, grid, scale bar), followed by the legend and the comment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using System.Drawing;
using Point = System.Drawing.Point;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {





        /// <summary>
        /// Draws the whole section onto page, starting at actualLine and ending just above the page
        /// foot. Its only result is what it paints with gfx, plus the moved actualLine and the last
        /// values left in the shared text and size fields.
        /// </summary>
        private void drawTieUpPlanIsolineArrow(PdfPage page)
        {
            // Every step runs inside one try block, so an exception at any layer stops all drawing
            // after it, legend and comment included, and the caller gets no error.
            try
            {
                // With no boreholes the method returns before the heading or frame is drawn, so
                // the page keeps whatever was already on it.
                if (Main.getTerrain().BoreholesList.Count < 1) return;
                text = "Tie-up Plan: Isoline Arrows";
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.05), actualLine);
                // Moves the shared cursor 3 units below the heading. The frame top, the clipping
                // tests and the grid labels that follow all read this new value.
                actualLine += 3;
                // The four lines form the frame: top at actualLine, sides at 5% and 95% of the
                // page width, bottom at 96% of the page height minus two Calibri 8 line heights.
                // The same bottom expression is repeated below as the lower clipping and scaling
                // limit.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (page.Width * 0.05), actualLine, (page.Width * 0.95), actualLine);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (page.Width * 0.05), actualLine, (page.Width * 0.05), page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (page.Width * 0.95), actualLine, (page.Width * 0.95), page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (page.Width * 0.05), page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2, (page.Width * 0.95), page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);

                // World axes are the default base. They remain in use when there are three or
                // fewer boreholes, whatever the print options say.
                Vector3 baseX = Vector3.UnitX, baseY = Vector3.UnitY, baseZ = Vector3.UnitZ;
                // Best-north alignment needs more than three boreholes and the useBestNorth
                // option. Otherwise, with more than three holes, the azimuth branch below is used
                // instead.
                if (Main.getTerrain().BoreholesList.Count > 3 && PrintOptions.useBestNorth)
                {
                    // Only the hull of the borehole positions is kept. Crest, toe, zone and loose
                    // points are added afterwards without hull reduction, but only when their
                    // print options are on. The axis therefore follows what will actually be
                    // printed.
                    var myPoints = Main.getTerrain().BoreholesList.Select(x => x.Position).ToList();
                    myPoints = ConvexHull.getPoly(myPoints);
                    if (PrintOptions.crestAndToe)
                    {
                        myPoints.AddRange(Main.getTerrain().CrestAndToe.Crest);
                        myPoints.AddRange(Main.getTerrain().CrestAndToe.Toe);
                    }
                    if (PrintOptions.printZones)
                    {
                        for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                        {
                            GeometricalZone zone = Main.getTerrain().GeometricalZone[i];
                            myPoints.AddRange(zone.Drawpoints.Select(x => x.sphere.Position).ToList());
                        }
                    }
                    if (PrintOptions.printPoints)
                    {
                        for (int i = 0; i < Main.getTerrain().GeometricalPoints.Count; i++)
                        {
                            DrawPoint gPoint = Main.getTerrain().GeometricalPoints[i];
                            myPoints.Add(gPoint.sphere.Position);
                        }
                    }

                    // Finds the pair of points whose larger axis-aligned gap (the longer of |dX|
                    // and |dY|) is greatest. Ties within 0.01 go to the pair with the smaller
                    // other gap. For example, from (0,0) the pairs to (10,2) and (10,0) both give
                    // 10, and (10,0) wins with a minor gap of 0, so the new X axis runs along the
                    // straighter pair.
                    int i1 = 0, i2 = 0;
                    double dxMax = -100000, dyMin = 1000000;
                    // The outer index stops one short of the last point while the inner one covers
                    // all points. Pairs with i equal to j give a gap of 0 and never win after the
                    // first pair sets dxMax.
                    for (int i = 0; i < myPoints.Count - 1; i++)
                    {
                        for (int j = 0; j < myPoints.Count; j++)
                        {
                            Vector3 v1 = myPoints[i], v2 = myPoints[j];
                            // Rounding to three decimals keeps float noise from splitting pairs
                            // that are equal in practice, before the 0.01 tie test is applied.
                            double dx = Math.Round(Math.Max(Math.Abs(v1.X - v2.X), Math.Abs(v1.Y - v2.Y)), 3), dy = Math.Round(Math.Min(Math.Abs(v1.X - v2.X), Math.Abs(v1.Y - v2.Y)), 3);
                            if (dx > dxMax)
                            {
                                dxMax = dx;
                                i1 = i;
                                i2 = j;
                                dyMin = dy;
                            }
                            else if (Math.Abs(dx - dxMax) < 0.01 && dy < dyMin)
                            {
                                dxMax = dx;
                                i1 = i;
                                i2 = j;
                                dyMin = dy;
                            }
                        }

                    }
                    // The winning pair sets the direction of the new X axis. Its height difference
                    // is dropped before normalising, so the axis lies flat in the plan.
                    baseX = myPoints[i2] - myPoints[i1];
                    baseX.Z = 0;
                    baseX.Normalize();
                    // Cross(Z, X) lies in the XY plane at right angles to the new X axis. The sign
                    // flips below keep X pointing rightwards and Y pointing upwards, so the plan
                    // is not mirrored or upside down.
                    baseY = Vector3.Cross(Vector3.UnitZ, baseX);
                    baseY.Normalize();
                    baseZ = Vector3.UnitZ;
                    if (baseX.X < 0)
                    {
                        baseX *= -1;
                    }
                    if (baseY.Y < 0)
                    {
                        baseY *= -1;
                    }
                }
                else if (Main.getTerrain().BoreholesList.Count > 3)
                {
                    // With no best-north, both world axes are turned about the origin by
                    // printAzimuthValue through Mathes.RotationXYbyAnyDegrees.
                    baseX = Mathes.RotationXYbyAnyDegrees(baseX, Vector3.Zero, PrintOptions.printAzimuthValue);
                    baseY = Mathes.RotationXYbyAnyDegrees(baseY, Vector3.Zero, PrintOptions.printAzimuthValue);
                }

                // For perpendicular unit axes, (-baseY.X, -baseY.Y) is world +Y expressed in page
                // directions, where page Y grows downward. Example: with baseY = (0,1) this gives
                // (0,-1), so the arrow tip sits above its base on the page. The grid below also
                // uses this vector as its north direction.
                Vector3 originNPosition = new Vector3(-baseY.X, -baseY.Y, 0);
                originNPosition.Normalize();
                // The north arrow's base sits 5% of the page height in from the frame's left edge
                // and below the frame top. Its length is 3% of the page height.
                Vector3 originN = new Vector3((float)(page.Width * 0.05 + page.Height * 0.05), (float)(actualLine + page.Height * 0.05), 0);
                Vector3 tipN = originN + originNPosition * ((float)(page.Height * 0.03));

                Vector3 dirN = tipN - originN;
                dirN.Normalize();
                // The perpendicular to the arrow sets its two feet, each 0.2% of the page height
                // to either side of the base, which makes a thin triangle.
                Vector3 rotatedN = Mathes.RotationXYbyAnyDegrees(dirN, Vector3.Zero, 90);
                Vector3 leftFoot = originN + rotatedN * ((float)(page.Height * 0.002));
                Vector3 rightFoot = originN - rotatedN * ((float)(page.Height * 0.002));

                // Casting through System.Drawing.Point truncates the three corners to whole page
                // units before they are turned back into XPoints.
                List<System.Drawing.Point> myPts = new List<System.Drawing.Point>() { new System.Drawing.Point((int)tipN.X, (int)tipN.Y), new System.Drawing.Point((int)leftFoot.X, (int)leftFoot.Y), new System.Drawing.Point((int)rightFoot.X, (int)rightFoot.Y) };

                gfx.DrawPolygon(XBrushes.Black, myPts.Select(point => new XPoint(point.X, point.Y)).ToArray(), XFillMode.Alternate);
                text = "N";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                // The N is centred horizontally on the tip and placed one unit above it.
                Vector3 tNPosition = tipN + new Vector3((float)-size.Width / 2, -1, 0);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, tNPosition.X, tNPosition.Y);

                // Collects, in plan coordinates, every point that will decide the plan's extent:
                // all boreholes, then crest, toe, zone vertices and loose points when their
                // options are on. Holes outside a selected zone are still included here. They are
                // removed only by the zone box filter below.
                List<Vector3> Positions = Main.getTerrain().BoreholesList.Select(x => Mathes.getPointInNewBase(x.Position, new List<Vector3> { baseX, baseY, baseZ })).ToList();
                if (PrintOptions.crestAndToe)
                {
                    Positions.AddRange(Main.getTerrain().CrestAndToe.Crest.Select(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ })).ToList());
                    Positions.AddRange(Main.getTerrain().CrestAndToe.Toe.Select(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ })).ToList());
                }

                if (PrintOptions.printZones)
                {
                    for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                    {
                        GeometricalZone zone = Main.getTerrain().GeometricalZone[i];
                        Positions.AddRange(zone.Drawpoints.Select(x => Mathes.getPointInNewBase(x.sphere.Position, new List<Vector3> { baseX, baseY, baseZ })).ToList());
                    }
                }

                if (PrintOptions.printPoints)
                {
                    Positions.AddRange(Main.getTerrain().GeometricalPoints.Select(x => x.sphere.Position).ToList().Select(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ })).ToList());
                }

                // A value of 0 means no zone is selected. Any other value is a 1-based index into
                // GeometricalZone, hence the "orderZone - 1" used below.
                int orderZone = Main.getComboBoxExZonesToBePrinted();
                Vector3 minZoneX = new Vector3(), minZoneY = new Vector3(), maxZoneX = new Vector3(), maxZoneY = new Vector3();
                if (orderZone != 0)
                {
                    // Each extreme is chosen by its coordinate in the rotated base, and the chosen
                    // point is then converted to that base.
                    minZoneX = Main.getTerrain().GeometricalZone[orderZone - 1].Drawpoints.Select(x => x.sphere.Position).OrderBy(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ }).X).First();
                    minZoneY = Main.getTerrain().GeometricalZone[orderZone - 1].Drawpoints.Select(x => x.sphere.Position).OrderBy(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ }).Y).First();
                    maxZoneX = Main.getTerrain().GeometricalZone[orderZone - 1].Drawpoints.Select(x => x.sphere.Position).OrderByDescending(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ }).X).First();
                    maxZoneY = Main.getTerrain().GeometricalZone[orderZone - 1].Drawpoints.Select(x => x.sphere.Position).OrderByDescending(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ }).Y).First();

                    minZoneX = Mathes.getPointInNewBase(minZoneX, new List<Vector3> { baseX, baseY, baseZ });
                    minZoneY = Mathes.getPointInNewBase(minZoneY, new List<Vector3> { baseX, baseY, baseZ });
                    maxZoneX = Mathes.getPointInNewBase(maxZoneX, new List<Vector3> { baseX, baseY, baseZ });
                    maxZoneY = Mathes.getPointInNewBase(maxZoneY, new List<Vector3> { baseX, baseY, baseZ });

                    // Keeps only the extent points inside the selected zone's axis-aligned box in
                    // plan coordinates. If fewer than three remain, the four extreme zone vertices
                    // are added so that the box still spans the zone. For example, with one hole
                    // left, the box becomes the zone's own extent.
                    Positions = Positions.Where(x => x.X >= minZoneX.X && x.X <= maxZoneX.X && x.Y >= minZoneY.Y && x.Y <= maxZoneY.Y).ToList();
                    if (Positions.Count < 3) Positions.AddRange(new List<Vector3> { minZoneX, minZoneY, maxZoneX, maxZoneY});
                }
                // Width and height of the bounding box in plan units. They set the scale and, with
                // middlePosition, the centring of the drawing.
                float widthSquareBox = Positions.Max(x => x.X) - Positions.Min(x => x.X);
                float heigthSquareBox = Positions.Max(x => x.Y) - Positions.Min(x => x.Y);
                // When every point coincides, a width of 1 avoids dividing by zero in the scale. A
                // zero width with a nonzero height is left for the height fallback below.
                if (widthSquareBox == 0 && heigthSquareBox == 0)
                {
                    widthSquareBox = 1;
                }
                // Centre of the bounding box, computed as min/2 + max/2. Subtracting it from each
                // plan point centres the drawing on the middle of the frame.
                Vector3 middlePosition = new Vector3(Positions.Min(x => x.X) / 2 + Positions.Max(x => x.X) / 2, Positions.Min(x => x.Y) / 2 + Positions.Max(x => x.Y) / 2, 0);


                // Page anchor for the plan centre: half the page width across, and halfway between
                // actualLine and the frame bottom down.
                double middlePageWidthPosition = page.Width * 0.5, middleHeigthPosition = (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2) / 2 + actualLine / 2;
                // The first try fills 95% of the frame width, the frame being 90% of the page
                // width. For a page 595 units wide and a box 100 units wide, that gives 595 × 0.9
                // × 0.95 / 100, about 5.09 page units per plan unit.
                double scaleWidthOption1 = page.Width * 0.9 * 0.95;

                // scaleOption1 is the single page-units-per-plan-unit factor used by every later
                // layer, including the grid spacing and the scale bar. Changing it here moves
                // everything consistently.
                double scaleOption1 = scaleWidthOption1 / widthSquareBox;
                double scaleOption2 = 0.94;
                #region scale

                // While the scaled height overflows the frame, the width share drops by 1% per
                // pass from 94%. If no share above zero fits, as with a zero-width box, the
                // scale is taken from the available height alone.
                while (heigthSquareBox * scaleOption1 > (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2) - page.Height * 0.05 - actualLine && scaleOption2 > 0)
                {
                    double scaleWidthOption2 = page.Width * 0.9 * scaleOption2;
                    scaleOption2 -= 0.01;
                    scaleOption1 = scaleWidthOption2 / widthSquareBox;
                }
                if (scaleOption2 <= 0)
                {
                    scaleOption1 = ((page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2) - page.Height * 0.05 - actualLine) / heigthSquareBox;
                }

                #endregion scale

                // Contour lines are drawn in a faint grey pen at alpha 100.
                if (PrintOptions.contourLines)
                {
                    XPen iso = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                    iso.DashStyle = XDashStyle.Solid;
                    for (int i = 0; i < Main.getTerrain().IsolinesTerrain.Count; i++)
                    {
                        // Only vertices j and j+1 of each group of four form a drawn segment; the
                        // other two in the group are not read.
                        for (int j = 0; j < Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal.Count; j += 4)
                        {
                            Vector3 v1 = Mathes.getPointInNewBase(Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal[j].Position, new List<Vector3> { baseX, baseY, baseZ }) - middlePosition;
                            Vector3 v2 = Mathes.getPointInNewBase(Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal[j + 1].Position, new List<Vector3> { baseX, baseY, baseZ }) - middlePosition;
                            Vector3 pv1 = new Vector3((float)(v1.X * scaleOption1), (float)(v1.Y * scaleOption1), 0);
                            Vector3 pv2 = new Vector3((float)(v2.X * scaleOption1), (float)(v2.Y * scaleOption1), 0);
                            // Maps plan offsets to the page: X is added to the centre anchor, and
                            // Y is subtracted because page Y grows downward.
                            double x1 = middlePageWidthPosition + pv1.X, y1 = middleHeigthPosition - pv1.Y, x2 = middlePageWidthPosition + pv2.X, y2 = middleHeigthPosition - pv2.Y;

                            // A segment is drawn only when both ends lie strictly inside the
                            // frame. Segments that cross the border are dropped entirely rather
                            // than cut.
                            if (x1 > (page.Width * 0.05) && x1 < (page.Width * 0.95) && x2 > (page.Width * 0.05) && x2 < (page.Width * 0.95) && y1 > actualLine && y1 < (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2) && y2 > actualLine && y2 < (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2))
                            {
                                gfx.DrawLine(iso, x1, y1, x2, y2);
                            }


                        }
                    }
                }

                if (PrintOptions.crestAndToe)
                {
                    // Consecutive crest points are joined as an open polyline, with no segment
                    // from last back to first. A list with fewer than two points draws nothing.
                    for (int i = 0; i < Main.getTerrain().CrestAndToe.Crest.Count - 1; i++)
                    {
                        Vector3 v1 = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Crest[i], new List<Vector3> { baseX, baseY, baseZ }) - middlePosition;
                        Vector3 v2 = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Crest[i + 1], new List<Vector3> { baseX, baseY, baseZ }) - middlePosition;
                        Vector3 pv1 = new Vector3((float)(v1.X * scaleOption1), (float)(v1.Y * scaleOption1), 0);
                        Vector3 pv2 = new Vector3((float)(v2.X * scaleOption1), (float)(v2.Y * scaleOption1), 0);

                        double x1 = middlePageWidthPosition + pv1.X, y1 = middleHeigthPosition - pv1.Y, x2 = middlePageWidthPosition + pv2.X, y2 = middleHeigthPosition - pv2.Y;
                        if (x1 > (page.Width * 0.05) && x1 < (page.Width * 0.95) && x2 > (page.Width * 0.05) && x2 < (page.Width * 0.95) && y1 > actualLine && y1 < (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2) && y2 > actualLine && y2 < (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2))
                        {
                            // Crest segments use semi-transparent red and toe segments
                            // semi-transparent blue, both at alpha 120 and width 1. Both use the
                            // same frame clipping as the contours.
                            gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Red.R, XColors.Red.G, XColors.Red.B), 1), x1, y1, x2, y2);
                        }

                    }

                    for (int i = 0; i < Main.getTerrain().CrestAndToe.Toe.Count - 1; i++)
                    {
                        Vector3 v1 = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Toe[i], new List<Vector3> { baseX, baseY, baseZ }) - middlePosition;
                        Vector3 v2 = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Toe[i + 1], new List<Vector3> { baseX, baseY, baseZ }) - middlePosition;
                        Vector3 pv1 = new Vector3((float)(v1.X * scaleOption1), (float)(v1.Y * scaleOption1), 0);
                        Vector3 pv2 = new Vector3((float)(v2.X * scaleOption1), (float)(v2.Y * scaleOption1), 0);

                        double x1 = middlePageWidthPosition + pv1.X, y1 = middleHeigthPosition - pv1.Y, x2 = middlePageWidthPosition + pv2.X, y2 = middleHeigthPosition - pv2.Y;
                        if (x1 > (page.Width * 0.05) && x1 < (page.Width * 0.95) && x2 > (page.Width * 0.05) && x2 < (page.Width * 0.95) && y1 > actualLine && y1 < (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2) && y2 > actualLine && y2 < (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2))
                        {
                            gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Blue.R, XColors.Blue.G, XColors.Blue.B), 1), x1, y1, x2, y2);
                        }

                    }
                }

                // Maps borehole types to fill colours. The First call below throws if a hole's
                // type has no entry, which ends the section through the outer catch.
                List<typeOfBoreholeAndColorOfStemming> colorsAndTypes = Main.getConfiguration().getDefaultBoreholesStemmingColor();

                List<Borehole> boreholes = Main.getTerrain().BoreholesList;
                // With a zone selected, only holes whose world position lies inside the zone's
                // draw-point polygon are drawn. This is narrower than the box filter used for the
                // scale.
                if (orderZone != 0)
                {
                    List<Vector3> pointsToSelectedZone = Main.getTerrain().GeometricalZone[orderZone - 1].Drawpoints.Select(x => x.sphere.Position).ToList();
                    boreholes = boreholes.Where(x => Mathes.VerifyIfPointIsInsidePolygon(pointsToSelectedZone, x.Position)).ToList();
                }

                // The first pass paints each hole's circle and isoline arrow. Labels and times are
                // drawn in later passes, so text is drawn over the circles of neighbouring holes.
                foreach (var b in boreholes)
                {
                    Vector3 v1 = Mathes.getPointInNewBase(b.Position, new List<Vector3> { baseX, baseY, baseZ }) - middlePosition;
                    Vector3 v2 = new Vector3((float)(v1.X * scaleOption1), (float)(v1.Y * scaleOption1), 0);
                    double x1 = middlePageWidthPosition + v2.X, y1 = middleHeigthPosition - v2.Y;
                    // On-page radius: half the diameter times the configured hole zoom, the plan
                    // scale and the print-preview hole zoom. Holes therefore grow with the plan,
                    // and both zooms enlarge them further.
                    double r1 = b.Diameter / 2.0 * Main.getConfiguration().ZoomBoreholeDiameter * scaleOption1 * Main.PrintPreviewWindow.ZoomHole;
                    Microsoft.Xna.Framework.Color mainColor = colorsAndTypes.First(x => x.type == b.Type).color;
                    // When electronic paths are printed and the hole belongs to any connection,
                    // the first such connection's colour fills it. Otherwise the type colour is
                    // used, and Ghost holes get drawGhostX instead of a fill.
                    if (Main.EditPath.Connections.Any(x => x.b1.Number == b.Number || x.b2.Number == b.Number) && PrintOptions.printElectronicPath)
                    {
                        Microsoft.Xna.Framework.Color pathColor = Main.EditPath.Connections.First(x => x.b1.Number == b.Number || x.b2.Number == b.Number).color;
                        gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(100, pathColor.R, pathColor.G, pathColor.B)), x1 - r1, y1 - r1, 2.0 * r1, 2.0 * r1);
                    }
                    else
                    {
                        if (b.Type != Borehole.typeOfBorehole.Ghost)
                        {
                            gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(100, mainColor.R, mainColor.G, mainColor.B)), x1 - r1, y1 - r1, 2.0 * r1, 2.0 * r1);
                        }
                        else
                        {
                            drawGhostX(x1, y1, r1, gfx);
                        }
                    }
                    // Every hole gets a thin dotted black outline whichever fill branch ran.
                    gfx.DrawEllipse(new XPen(XColors.Black, 0.5) { DashStyle = XDashStyle.Dot }, x1 - r1, y1 - r1, 2.0 * r1, 2.0 * r1);
                    // IsolineDirection is converted and centred like a position, so v3 is the
                    // point the arrow aims at, not a raw direction.
                    Vector3 v3 = Mathes.getPointInNewBase(b.IsolineDirection, new List<Vector3> { baseX, baseY, baseZ }) - middlePosition;
                    // The arrow is skipped when the target lies within 0.1 plan units of the hole
                    // in plan (so it has no usable direction) or when the hole has a negative
                    // detonating time.
                    if (Vector3.Distance(new Vector3(v3.X, v3.Y, 0), new Vector3(v1.X, v1.Y, 0)) > 0.1f && b.DetonatingTime >= 0)
                    {
                        Vector3 v4 = new Vector3((float)(v3.X * scaleOption1), (float)(v3.Y * scaleOption1), 0);
                        Microsoft.Xna.Framework.Color c = b.IsolineColor;

                        Vector3 direction = v4 - v2;

                        direction.Normalize();
                        Vector3 rotated = Mathes.RotationXYbyAnyDegrees(direction, Vector3.Zero, 90);
                        // The shaft is always 20 page units long, whatever the plan scale. Only
                        // its direction comes from the target point.
                        v4 = v2 + 20 * direction;
                        // The two head strokes start at the tip and end 5 units back and 5 units
                        // to either side. For a shaft pointing along +X, they end at tip + (-5,
                        // +5) and tip + (-5, -5) in plan-oriented page units.
                        Vector3 arrow1 = v4 - direction * 5 + rotated * 5;
                        Vector3 arrow2 = v4 - direction * 5 - rotated * 5;
                        gfx.DrawLine(new XPen(XColor.FromArgb(120, c.R, c.G, c.B), 1.5), middlePageWidthPosition + v2.X, middleHeigthPosition - v2.Y, middlePageWidthPosition + v4.X, middleHeigthPosition - v4.Y);
                        gfx.DrawLine(new XPen(XColor.FromArgb(120, c.R, c.G, c.B), 1.5), middlePageWidthPosition + v4.X, middleHeigthPosition - v4.Y, middlePageWidthPosition + arrow1.X, middleHeigthPosition - arrow1.Y);
                        gfx.DrawLine(new XPen(XColor.FromArgb(120, c.R, c.G, c.B), 1.5), middlePageWidthPosition + v4.X, middleHeigthPosition - v4.Y, middlePageWidthPosition + arrow2.X, middleHeigthPosition - arrow2.Y);

                    }
                }

                // The second pass writes hole identifiers, computing the same page position and
                // radius as the first pass.
                foreach (var b in boreholes)
                {
                    Vector3 v1 = Mathes.getPointInNewBase(b.Position, new List<Vector3> { baseX, baseY, baseZ }) - middlePosition;
                    Vector3 v2 = new Vector3((float)(v1.X * scaleOption1), (float)(v1.Y * scaleOption1), 0);
                    double x1 = middlePageWidthPosition + v2.X, y1 = middleHeigthPosition - v2.Y;
                    double r1 = b.Diameter / 2.0 * Main.getConfiguration().ZoomBoreholeDiameter * scaleOption1 * Main.PrintPreviewWindow.ZoomHole;
                    if (PrintOptions.printShowHoleId)
                    {
                        text = b.Number.ToString();
                        // The label replaces the number only when label printing is on and the
                        // label is not empty.
                        if (PrintOptions.printUseLabel && b.Label != "")
                        {
                            text = b.Label;
                        }
                        if (b.OrderPath > 0)
                        {
                            // Any slash inside the path order string becomes a dash, so the only
                            // slash left separates the identifier from the path order. For
                            // example, hole 12 with path order "2/3" prints as "12/2-3".
                            text = text + "/" + b.PathOrderString.Replace("/", "-");
                        }
                        size = gfx.MeasureString(text, fontNumber);
                        // Centred on the hole and placed one unit above the top of its circle, in
                        // the preview's number colour at alpha 120.
                        gfx.DrawString(text, fontNumber, new XSolidBrush(XColor.FromArgb(120, Main.PrintPreviewWindow.NumberColor.SelectedColor.R, Main.PrintPreviewWindow.NumberColor.SelectedColor.G, Main.PrintPreviewWindow.NumberColor.SelectedColor.B)), x1 - size.Width / 2, y1 - r1 - 1);
                    }



                }




                #region Drawing decks and Times

                // The third pass writes the main time and one line per deck below each hole, and
                // marks the first borehole. Holes with a negative detonating time, or all holes
                // when printDetonatingTime is off, are skipped entirely, including the first-hole
                // mark.
                foreach (var b in boreholes)
                {
                    if (b.DetonatingTime >= 0 && PrintOptions.printDetonatingTime)
                    {
                        Vector3 v1 = Mathes.getPointInNewBase(b.Position, new List<Vector3> { baseX, baseY, baseZ }) - middlePosition;
                        Vector3 v2 = new Vector3((float)(v1.X * scaleOption1), (float)(v1.Y * scaleOption1), 0);
                        double x1 = middlePageWidthPosition + v2.X, y1 = middleHeigthPosition - v2.Y;
                        double r1 = b.Diameter / 2.0 * Main.getConfiguration().ZoomBoreholeDiameter * scaleOption1 * Main.PrintPreviewWindow.ZoomHole;
                        // Times are rounded to whole numbers by "{0:0}". A dash replaces the time
                        // when the first validity flag, which belongs to the main charge, is
                        // false.
                        text = b.IsValidDetonatorAndCharge.First() ? string.Format("{0:0}", b.DetonatingTime) : "-";
                        // Extra detonators at position -1 belong to the main charge. Electronic
                        // ones add their own in-hole time after a slash.
                        if (b.ExtraDetonators.Any(x => x.position == -1 && x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic) && PrintOptions.extraDetsShowTime)
                        {
                            var oneOrNone = b.ExtraDetonators.Where(x => x.position == -1 && x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic).ToList();
                            for (int k = 0; k < oneOrNone.Count; k++)
                            {
                                text += "/" + string.Format("{0:0}", oneOrNone[k].detonator.TimeInhole);
                            }
                        }
                        // Non-electronic extras on the main charge are shown relative to the hole
                        // time. Example: time 100, in-hole detonator 500, extra 475 gives "/75".
                        // Without an in-hole detonator, only a count such as "(+2)" is appended.
                        if (b.ExtraDetonators.Any(x => x.position == -1 && x.detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic) && PrintOptions.extraDetsShowTime)
                        {
                            var oneOrNone = b.ExtraDetonators.Where(x => x.position == -1 && x.detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic).ToList();
                            if (b.InholeDetonator != null)
                            {
                                if (b.DetonatingTime > -1)
                                {
                                    for (int k = 0; k < oneOrNone.Count; k++)
                                    {
                                        text += "/" + string.Format("{0:0}", b.DetonatingTime + (oneOrNone[k].detonator.TimeInhole - b.InholeDetonator.TimeInhole));
                                    }
                                }
                                else
                                {
                                    text += "(+" + string.Format("{0:0}", oneOrNone.Count) + ")";
                                }
                            }
                            else
                            {
                                text += "(+" + string.Format("{0:0}", oneOrNone.Count) + ")";
                            }
                        }
                        size = gfx.MeasureString(text, fontMain);
                        // The main time line is centred under the hole, starting two radii plus
                        // half a text height below its centre.
                        gfx.DrawString(text, fontMain, new XSolidBrush(XColor.FromArgb(150, Main.PrintPreviewWindow.MainColor.SelectedColor.R, Main.PrintPreviewWindow.MainColor.SelectedColor.G, Main.PrintPreviewWindow.MainColor.SelectedColor.B)), (float)(x1 - size.Width/2), (float)(y1 + 2 * r1 + size.Height/2));
                        for (int j = 0; j < b.Deck.Count; j++)
                        {
                            // Extra-detonator positions count decks from the other end. With three
                            // decks, deck 0 matches position 2 and deck 2 matches position 0.
                            int controlGetDeck = b.Deck.Count - 1 - j;
                            // A deck line is written only when DecksAux has an entry at the same
                            // index.
                            if (j < b.DecksAux.Count && controlGetDeck >= 0)
                            {
                                // Validity index j+1 is used because index 0 holds the main
                                // charge's flag.
                                text = b.IsValidDetonatorAndCharge[j+1] ? string.Format("{0:0}", b.Deck[j].detonatingTime) : "-";
                                if (b.ExtraDetonators.Any(x => x.position == controlGetDeck && x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic) && PrintOptions.extraDetsShowTime)
                                {
                                    var oneOrNone = b.ExtraDetonators.Where(x => x.position == controlGetDeck && x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic).ToList();
                                    for (int k = 0; k < oneOrNone.Count; k++)
                                    {
                                        text += "/" + string.Format("{0:0}", oneOrNone[k].detonator.TimeInhole);
                                    }
                                }
                                if (b.ExtraDetonators.Any(x => x.position == controlGetDeck && x.detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic) && PrintOptions.extraDetsShowTime)
                                {
                                    var oneOrNone = b.ExtraDetonators.Where(x => x.position == controlGetDeck && x.detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic).ToList();
                                    if (b.Deck[j].detonatingTime > -1)
                                    {
                                        for (int k = 0; k < oneOrNone.Count; k++)
                                        {
                                            // If one relative time cannot be computed, that term
                                            // is left out and the remaining terms are still added.
                                            try
                                            {
                                                text += "/" + string.Format("{0:0}", b.Deck[j].detonatingTime + (oneOrNone[k].detonator.TimeInhole - b.Deck[j].Detonator.TimeInhole));
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    else
                                    {
                                        text += "(+" + string.Format("{0:0}", oneOrNone.Count) + ")";
                                    }

                                }
                                size = gfx.MeasureString(text, fontMain);
                                // Each deck line is placed 0.8 text heights below the previous
                                // one, starting under the main time line.
                                gfx.DrawString(text, fontMain, new XSolidBrush(XColor.FromArgb(150, Main.PrintPreviewWindow.MainColor.SelectedColor.R, Main.PrintPreviewWindow.MainColor.SelectedColor.G, Main.PrintPreviewWindow.MainColor.SelectedColor.B)), (float)(x1 - size.Width/2), (float)(y1 + 2 * r1 + size.Height/2 + size.Height * 0.8 * (j + 1)));
                            }
                        }
                        // The first borehole gets a green ring of twice the hole radius, with four
                        // short ticks running from 1.5 to 2.5 radii on each axis.
                        if (b.FirstBorehole)
                        {
                            gfx.DrawEllipse(new XPen(XColor.FromArgb(120, XColors.Green.R, XColors.Green.G, XColors.Green.B), 0.5), x1 - r1 * 2, y1 - r1 * 2, 4 * r1, 4 * r1);
                            gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Green.R, XColors.Green.G, XColors.Green.B), 0.5), x1, y1 - 2.5*r1, x1, y1 - 1.5*r1);
                            gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Green.R, XColors.Green.G, XColors.Green.B), 0.5), x1, y1 + 2.5 * r1, x1, y1 + 1.5 * r1);
                            gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Green.R, XColors.Green.G, XColors.Green.B), 0.5), x1-2.5*r1, y1, x1 - 1.5 * r1, y1);
                            gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Green.R, XColors.Green.G, XColors.Green.B), 0.5), x1 + 2.5 * r1, y1, x1 + 1.5 * r1, y1);
                        }
                    }
                }
                #endregion

                if (PrintOptions.printZones)
                {
                    // With a zone selected, only that zone is outlined and labelled. The loop
                    // below runs exactly once, for index orderZone - 1.
                    if(orderZone != 0)
                    {
                        XPen iso = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                        iso.DashStyle = XDashStyle.Solid;
                        for (int k = orderZone -1; k <= orderZone - 1; k++)
                        {
                            List<Vector3> points = Main.getTerrain().GeometricalZone[k].Drawpoints.Select(x => x.sphere.Position).ToList();
                            Microsoft.Xna.Framework.Color c = Main.getTerrain().GeometricalZone[k].mycolor;
                            // The initial grey pen is replaced by the zone's own colour at alpha
                            // 50 before anything is drawn.
                            iso = new XPen(XColor.FromArgb(50, c.R, c.G, c.B), 1);
                            iso.DashStyle = XDashStyle.Solid;
                            // The label is centred horizontally on the centre point returned by
                            // Mathes.getCenterOfPoints for the zone's draw points, converted to
                            // plan and then page coordinates like any other point.
                            Vector3 center = Mathes.getCenterOfPoints(points);
                            center = Mathes.getPointInNewBase(center, new List<Vector3> { baseX, baseY, baseZ }) - middlePosition;
                            Vector3 pcenter = new Vector3((float)(center.X * scaleOption1), (float)(center.Y * scaleOption1), 0);
                            double xc = middlePageWidthPosition + pcenter.X, yc = middleHeigthPosition - pcenter.Y;
                            size = gfx.MeasureString(Main.getTerrain().GeometricalZone[k].label, fontCalibri10Regular);
                            gfx.DrawString(Main.getTerrain().GeometricalZone[k].label, fontCalibri10Regular, new XSolidBrush(XColor.FromArgb(50, c.R, c.G, c.B)), xc - size.Width/2, yc);

                            // The modulo on i + 1 joins the last vertex back to the first, giving
                            // a closed outline. Unlike contours, zone edges are not clipped to the
                            // frame.
                            for (int i = 0; i < points.Count; i++)
                            {
                                Vector3 v1 = Mathes.getPointInNewBase(points[(i + 0) % points.Count], new List<Vector3> { baseX, baseY, baseZ }) - middlePosition;
                                Vector3 v2 = Mathes.getPointInNewBase(points[(i + 1) % points.Count], new List<Vector3> { baseX, baseY, baseZ }) - middlePosition;
                                Vector3 pv1 = new Vector3((float)(v1.X * scaleOption1), (float)(v1.Y * scaleOption1), 0);
                                Vector3 pv2 = new Vector3((float)(v2.X * scaleOption1), (float)(v2.Y * scaleOption1), 0);
                                double x1 = middlePageWidthPosition + pv1.X, y1 = middleHeigthPosition - pv1.Y, x2 = middlePageWidthPosition + pv2.X, y2 = middleHeigthPosition - pv2.Y;
                                gfx.DrawLine(iso, x1, y1, x2, y2);


                            }
                        }
                    }
                    else
                    {
                        // Without a selected zone, every zone gets the same closed outline and
                        // centred label as above.
                        XPen iso = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                        iso.DashStyle = XDashStyle.Solid;
                        for (int k = 0; k < Main.getTerrain().GeometricalZone.Count; k++)
                        {
                            List<Vector3> points = Main.getTerrain().GeometricalZone[k].Drawpoints.Select(x => x.sphere.Position).ToList();
                            Microsoft.Xna.Framework.Color c = Main.getTerrain().GeometricalZone[k].mycolor;
                            iso = new XPen(XColor.FromArgb(50, c.R, c.G, c.B), 1);
                            iso.DashStyle = XDashStyle.Solid;
                            Vector3 center = Mathes.getCenterOfPoints(points);
                            center = Mathes.getPointInNewBase(center, new List<Vector3> { baseX, baseY, baseZ }) - middlePosition;
                            Vector3 pcenter = new Vector3((float)(center.X * scaleOption1), (float)(center.Y * scaleOption1), 0);
                            double xc = middlePageWidthPosition + pcenter.X, yc = middleHeigthPosition - pcenter.Y;
                            size = gfx.MeasureString(Main.getTerrain().GeometricalZone[k].label, fontCalibri10Regular);
                            gfx.DrawString(Main.getTerrain().GeometricalZone[k].label, fontCalibri10Regular, new XSolidBrush(XColor.FromArgb(50, c.R, c.G, c.B)), xc - size.Width / 2, yc);

                            for (int i = 0; i < points.Count; i++)
                            {
                                Vector3 v1 = Mathes.getPointInNewBase(points[(i + 0) % points.Count], new List<Vector3> { baseX, baseY, baseZ }) - middlePosition;
                                Vector3 v2 = Mathes.getPointInNewBase(points[(i + 1) % points.Count], new List<Vector3> { baseX, baseY, baseZ }) - middlePosition;
                                Vector3 pv1 = new Vector3((float)(v1.X * scaleOption1), (float)(v1.Y * scaleOption1), 0);
                                Vector3 pv2 = new Vector3((float)(v2.X * scaleOption1), (float)(v2.Y * scaleOption1), 0);
                                double x1 = middlePageWidthPosition + pv1.X, y1 = middleHeigthPosition - pv1.Y, x2 = middlePageWidthPosition + pv2.X, y2 = middleHeigthPosition - pv2.Y;
                                gfx.DrawLine(iso, x1, y1, x2, y2);


                            }
                        }
                    }
                }

                if (PrintOptions.printPoints)
                {
                    if (orderZone != 0)
                    {
                        // The selected zone's points list, not its draw points, is used as the
                        // inclusion polygon. With two or fewer entries, no loose points are drawn
                        // at all.
                        List<Vector3> unfThesePoints = Main.getTerrain().GeometricalZone[orderZone - 1].points;
                        if (unfThesePoints.Count > 2)
                        {
                            for (int i = 0; i < Main.getTerrain().GeometricalPoints.Count; i++)
                            {
                                DrawPoint surroundZone = Main.getTerrain().GeometricalPoints[i];
                                // A loose point is drawn when it lies inside that polygon or when
                                // it is assigned to that zone, so zone-owned points appear even if
                                // they fall outside.
                                if (Mathes.VerifyIfPointIsInsidePolygon(unfThesePoints, Main.getTerrain().GeometricalPoints[i].sphere.Position) || surroundZone.geometricalZone == Main.getTerrain().GeometricalZone[orderZone - 1])
                                {
                                    Vector3 v1 = Mathes.getPointInNewBase(surroundZone.sphere.Position, new List<Vector3> { baseX, baseY, baseZ }) - middlePosition;
                                    Vector3 v2 = new Vector3((float)(v1.X * scaleOption1), (float)(v1.Y * scaleOption1), 0);
                                    double x1 = middlePageWidthPosition + v2.X, y1 = middleHeigthPosition - v2.Y;
                                    // Point markers use a fixed radius from the configuration.
                                    // Unlike holes, they do not scale with the plan.
                                    double r1 = Main.getConfiguration().RadioGeometricalZonePrint;
                                    gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(80, 232, 68, 0)), x1 - r1, y1 - r1, 2.0 * r1, 2.0 * r1);
                                }
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < Main.getTerrain().GeometricalPoints.Count; i++)
                        {
                            Vector3 v1 = Mathes.getPointInNewBase(Main.getTerrain().GeometricalPoints[i].sphere.Position, new List<Vector3> { baseX, baseY, baseZ }) - middlePosition;
                            Vector3 v2 = new Vector3((float)(v1.X * scaleOption1), (float)(v1.Y * scaleOption1), 0);
                            double x1 = middlePageWidthPosition + v2.X, y1 = middleHeigthPosition - v2.Y;
                            double r1 = Main.getConfiguration().RadioGeometricalZonePrint;
                            gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(80, 232, 68, 0)), x1 - r1, y1 - r1, 2.0 * r1, 2.0 * r1);
                        }
                    }
                }

                #region grid

                if (PrintOptions.grid)
                {

                    // Grid spacing in plan units follows the option index: 0→1, 1→5, 2→10, 3→15,
                    // 4→20, 5→25, 6→50, 7→100. Any other index keeps the initial 10.
                    double interval = 10;
                    int indexGrid = PrintOptions.gridIndex;
                    switch (indexGrid)
                    {
                        case 0:
                            interval = 1;
                            break;
                        case 1:
                            interval = 5;
                            break;
                        case 2:
                            interval = 10;
                            break;
                        case 3:
                            interval = 15;
                            break;
                        case 4:
                            interval = 20;
                            break;
                        case 5:
                            interval = 25;
                            break;
                        case 6:
                            interval = 50;
                            break;
                        case 7:
                            interval = 100;
                            break;
                        default:
                            break;
                    }
                    Vector3 centerPointInScreen = new Vector3((float)middlePageWidthPosition, (float)middleHeigthPosition, 0);
                    // normalToLine is the north direction turned by 90°. The first grid family
                    // steps along it, the second family steps along north.
                    Vector3 normalToLine = Mathes.RotationXYbyAnyDegrees(originNPosition, Vector3.Zero, 90);
                    // Line count on each side of the centre: half the frame width in plan units,
                    // divided by the spacing and rounded up. A page 595 wide at scale 5 with
                    // spacing 10 gives ceil(5.355) = 6, so lines -6 to 6 are tried. The same count
                    // is used for both families.
                    int limit = (int)Math.Ceiling((page.Width * 0.9) / scaleOption1 / interval / 2);

                    XPen grey = new XPen(XColor.FromArgb(100, System.Drawing.Color.LightBlue.R, System.Drawing.Color.LightBlue.G, System.Drawing.Color.LightBlue.B), 1) { DashStyle = XDashStyle.Dash };
                    // Frame corners: v1 top-left, v2 bottom-left, v3 top-right, v4 bottom-right.
                    // The pairs tested below are the left, top, right and bottom edges.
                    Vector3 v1 = new Vector3((float)(page.Width * 0.05), (float)actualLine, 0);
                    Vector3 v2 = new Vector3((float)(page.Width * 0.05), (float)(page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2), 0);
                    Vector3 v3 = new Vector3((float)(page.Width * 0.95), (float)actualLine, 0);
                    Vector3 v4 = new Vector3((float)(page.Width * 0.95), (float)(page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2), 0);
                    List<RectangleF> labelPositions = new List<RectangleF>();

                    text = "Drilling Plan";
                    text = Translation.getTranslation(text, Main);
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    // A rectangle measured from the translated "Drilling Plan" text, placed just
                    // above the frame's top-left corner, is reserved before any grid label is
                    // placed.
                    labelPositions.Add(new RectangleF((float)(page.Width * 0.05), (float)(actualLine - size.Height), (float)size.Width, (float)size.Height));

                    // Lines of this family run along the north direction through points stepped
                    // sideways from the page centre. Each is intersected with the four frame
                    // edges, with a tolerance of 1 unit.
                    for (int i = -limit; i <= limit; i++)
                    {
                        List<Vector3> myPoints = new List<Vector3>();
                        Vector3 point = centerPointInScreen + normalToLine * (float)(i * interval * scaleOption1);
                        Vector3 point2 = centerPointInScreen + normalToLine * (float)(i * interval * scaleOption1) + originNPosition;
                        Mathes.intersectionTwoLines intersection = Mathes.getIntersectionTwoLines2D(point, point2, v1, v2);
                        if (!intersection.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(v1, v2, intersection.intersection, 1f))
                            {
                                myPoints.Add(intersection.intersection);
                            }
                        }
                        intersection = Mathes.getIntersectionTwoLines2D(point, point2, v1, v3);
                        if (!intersection.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(v1, v3, intersection.intersection, 1f))
                            {
                                myPoints.Add(intersection.intersection);
                            }
                        }
                        intersection = Mathes.getIntersectionTwoLines2D(point, point2, v4, v3);
                        if (!intersection.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(v4, v3, intersection.intersection, 1f))
                            {
                                myPoints.Add(intersection.intersection);
                            }
                        }
                        intersection = Mathes.getIntersectionTwoLines2D(point, point2, v4, v2);
                        if (!intersection.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(v4, v2, intersection.intersection, 1f))
                            {
                                myPoints.Add(intersection.intersection);
                            }
                        }
                        // Only a line with exactly two edge hits is drawn. A line through a frame
                        // corner can meet two edges at the same point, give more than two hits,
                        // and be skipped.
                        if (myPoints.Count == 2)
                        {
                            gfx.DrawLine(grey, myPoints[0].X, myPoints[0].Y, myPoints[1].X, myPoints[1].Y);

                            if (myPoints[0].Y < myPoints[1].Y)
                            {
                                // Inverts the page mapping, from a page offset divided by the
                                // scale back to plan units, then returns to world axes and adds
                                // the initial X coordinate. The label therefore shows a real
                                // easting with thousand separators.
                                Vector3 vecCal = new Vector3((float)(middlePosition.X - (centerPointInScreen.X - myPoints[0].X) / scaleOption1), (float)(middlePosition.Y - (myPoints[0].Y - centerPointInScreen.Y) / scaleOption1), 0);
                                vecCal = Mathes.getPointInCanonicBase(vecCal, new List<Vector3> { baseX, baseY, baseZ });
                                text = string.Format("{0:#,0}", vecCal.X + Main.getConfiguration().getInitialCoordinates()[0]);
                                size = gfx.MeasureString(text, fontArial6Regular);
                                RectangleF newRec = new RectangleF((float)(myPoints[0].X - size.Width / 2), (float)(myPoints[0].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                // A label is written only when it overlaps no earlier label and
                                // its hit lies on the top edge. Hits on the bottom edge fail the
                                // actualLine test.
                                if (!labelPositions.Any(x=>x.IntersectsWith(newRec)) && myPoints[0].Y - 2 < actualLine)
                                {
                                    gfx.DrawString(text, fontArial6Regular, XBrushes.Black, myPoints[0].X - size.Width / 2, myPoints[0].Y - 2);
                                    labelPositions.Add(newRec);
                                }
                            }
                            else
                            {
                                Vector3 vecCal = new Vector3((float)(middlePosition.X - (centerPointInScreen.X - myPoints[1].X) / scaleOption1), (float)(middlePosition.Y - (myPoints[1].Y - centerPointInScreen.Y) / scaleOption1), 0);
                                vecCal = Mathes.getPointInCanonicBase(vecCal, new List<Vector3> { baseX, baseY, baseZ });
                                text = string.Format("{0:#,0}", vecCal.X + Main.getConfiguration().getInitialCoordinates()[0]);
                                size = gfx.MeasureString(text, fontArial6Regular);
                                RectangleF newRec = new RectangleF((float)(myPoints[1].X - size.Width / 2), (float)(myPoints[1].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                if (!labelPositions.Any(x=>x.IntersectsWith(newRec)) && myPoints[1].Y - 2 < actualLine) 
                                {
                                    gfx.DrawString(text, fontArial6Regular, XBrushes.Black, myPoints[1].X - size.Width / 2, myPoints[1].Y - 2);
                                    labelPositions.Add(newRec);
                                }
                            }
                        }
                    }
                    // The second family runs across north, stepped along north from the page
                    // centre, and is labelled with the world Y plus the initial Y coordinate.
                    for (int i = -limit; i <= limit; i++)
                    {
                        List<Vector3> myPoints = new List<Vector3>();
                        Vector3 point = centerPointInScreen + originNPosition * (float)(i * interval * scaleOption1);
                        Vector3 point2 = centerPointInScreen + originNPosition * (float)(i * interval * scaleOption1) + normalToLine;
                        Mathes.intersectionTwoLines intersection = Mathes.getIntersectionTwoLines2D(point, point2, v1, v2);
                        if (!intersection.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(v1, v2, intersection.intersection, 1f))
                            {
                                myPoints.Add(intersection.intersection);
                            }
                        }
                        intersection = Mathes.getIntersectionTwoLines2D(point, point2, v1, v3);
                        if (!intersection.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(v1, v3, intersection.intersection, 1f))
                            {
                                myPoints.Add(intersection.intersection);
                            }
                        }
                        intersection = Mathes.getIntersectionTwoLines2D(point, point2, v4, v3);
                        if (!intersection.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(v4, v3, intersection.intersection, 1f))
                            {
                                myPoints.Add(intersection.intersection);
                            }
                        }
                        intersection = Mathes.getIntersectionTwoLines2D(point, point2, v4, v2);
                        if (!intersection.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(v4, v2, intersection.intersection, 1f))
                            {
                                myPoints.Add(intersection.intersection);
                            }
                        }
                        if (myPoints.Count == 2)
                        {
                            gfx.DrawLine(grey, myPoints[0].X, myPoints[0].Y, myPoints[1].X, myPoints[1].Y);

                            if (myPoints[0].X < myPoints[1].X)
                            {
                                Vector3 vecCal = new Vector3((float)(middlePosition.X - (centerPointInScreen.X - myPoints[0].X) / scaleOption1), (float)(middlePosition.Y - (myPoints[0].Y - centerPointInScreen.Y) / scaleOption1), 0);
                                vecCal = Mathes.getPointInCanonicBase(vecCal, new List<Vector3> { baseX, baseY, baseZ });
                                text = string.Format("{0:#,0}", vecCal.Y + Main.getConfiguration().getInitialCoordinates()[1]);
                                size = gfx.MeasureString(text, fontArial6Regular);
                                RectangleF newRec = new RectangleF((float)(myPoints[0].X + 1), (float)(myPoints[0].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                // Here the left end is labelled, just right of the hit, and only
                                // when that end lies on the frame's left edge and overlaps no
                                // earlier label.
                                if (!labelPositions.Any(x => x.IntersectsWith(newRec)) && myPoints[0].X - 1 < page.Width * 0.05)
                                {
                                    gfx.DrawString(text, fontArial6Regular, XBrushes.Black, myPoints[0].X + 1, myPoints[0].Y - 2);
                                    labelPositions.Add(newRec);
                                }
                            }
                            else
                            {
                                Vector3 vecCal = new Vector3((float)(middlePosition.X - (centerPointInScreen.X - myPoints[1].X) / scaleOption1), (float)(middlePosition.Y - (myPoints[1].Y - centerPointInScreen.Y) / scaleOption1), 0);
                                vecCal = Mathes.getPointInCanonicBase(vecCal, new List<Vector3> { baseX, baseY, baseZ });
                                text = string.Format("{0:#,0}", vecCal.Y + Main.getConfiguration().getInitialCoordinates()[1]);
                                size = gfx.MeasureString(text, fontArial6Regular);
                                RectangleF newRec = new RectangleF((float)(myPoints[1].X + 1), (float)(myPoints[1].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                if (!labelPositions.Any(x => x.IntersectsWith(newRec)) && myPoints[1].X - 1 < page.Width * 0.05)
                                {
                                    gfx.DrawString(text, fontArial6Regular, XBrushes.Black, myPoints[1].X + 1, myPoints[1].Y - 2);
                                    labelPositions.Add(newRec);
                                }
                            }
                        }
                    }
                }
                #endregion grid
                #region scale

                if (PrintOptions.scale)
                {
                    // The scale bar starts 10 units right of the frame's left edge and sits 10
                    // units plus one text height above the frame bottom.
                    double widthP = (page.Width * 0.05) + 10;
                    double heightP = (page.Height * 0.96) - fontCalibri8Regular.GetHeight() * 2 - 10 - fontCalibri10Regular.GetHeight();
                    double mu = 1;
                    double scale = 5 * mu * scaleOption1;
                    // Each segment stands for 5·mu plan units, and mu grows until a segment is at
                    // least 2% of the page width. At scale 0.5 on a page 595 wide, mu reaches 5,
                    // giving segments 12.5 units long for 25 plan units.
                    while (scale < page.Width * 0.02)
                    {
                        mu += 1;
                        scale = 5 * mu * scaleOption1;
                    }
                    int onOff = 1;
                    bool scaleDo = true;
                    while (scaleDo)
                    {
                        // Segments stop once the next one would pass 20% of the page width, but
                        // the first is always drawn. Continuing the example, starting at 39.75
                        // with a limit of 119, six segments are drawn, labelled 25 up to 150.
                        if (widthP + scale > page.Width * 0.2 && onOff > 1)
                        {
                            scaleDo = false;
                        }
                        else
                        {
                            // Even segments are filled black and odd ones outlined, so the bar
                            // alternates.
                            if (onOff % 2 == 0)
                            {
                                gfx.DrawRectangle(XBrushes.Black, widthP, heightP, scale, fontCalibri10Regular.GetHeight());
                            }
                            else
                            {
                                gfx.DrawRectangle(XPens.Black, widthP, heightP, scale, fontCalibri10Regular.GetHeight());
                            }
                            // Each segment's end is labelled with its running total, 5·mu·onOff
                            // plan units. The first segment also gets a "0" at its start.
                            text = string.Format("{0:#,0}", (5 * mu * onOff));
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                            gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, scale + widthP - size.Width/2, heightP - 3);
                            if (onOff == 1)
                            {
                                text = "0";
                                size = gfx.MeasureString(text, fontCalibri10Regular);
                                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, widthP - size.Width/2, heightP - 3);
                            }
                            widthP += scale;
                            onOff += 1;

                        }
                    }
                }

                #endregion scale

                // The legend and comment are added only when every earlier layer finished without
                // throwing.
                drawLegend(page, 2);
                drawComment(page);
            }
            catch (Exception)
            {

            }
        }

    }
}
