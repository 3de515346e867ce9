/*
 * Draws one sheet of a borehole tie-up plan: frame, north arrow, contour, crest, toe and timing
 * lines, boreholes, surface connections with arrowheads, electronic paths, number and time labels,
 * zones, points, grid, scale bar and legends. The position code picks which quarter of the plan
 * the sheet shows, or which half when isTwoPages is set, so several calls tile the whole plan.
 * Each element goes through the same chain: change to the plan base, subtract the sheet origin,
 * multiply by the scale, place about the page centre with Y flipped, then test against the clip
 * box. It shares gfx, actualLine, actualPage, text and size with the rest of the partial class,
 * and it swallows all exceptions.
 */
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {


        /// <summary>
        /// Draws the sheet named by position. The frame edges and origins below show that the first
        /// character picks the upper (0) or lower (1) half of the plan extent and the second picks
        /// the left (0) or right (1) half. With isTwoPages only "00" and "01" are handled, each
        /// showing a left or right half at full height. Any other code draws no frame and leaves
        /// the origin at zero. The page argument is used only in preview mode; otherwise it is
        /// replaced by a newly added page.
        /// </summary>
        private void drawTieUpPlanDoubleOnlyNumber(PdfPage page, String position, Boolean isTwoPages)
        {
            // Any exception from here to the end is caught and dropped, so a failure part way
            // through leaves the sheet with whatever was already drawn, and the caller gets no
            // signal.
            try
            {
                try
                {
                    // Prepares the electronic path data that the borehole fill, path and legend
                    // steps later read from EditPath.Connections; an error in that preparation is
                    // ignored so the rest of the plan still prints.
                    if (this.Main.EditPath != null)
                    {
                        this.Main.EditPath.prepareAll();
                    }
                }
                catch
                {

                }
                // With no boreholes there is nothing to scale the plan to, so the method returns
                // before a page is added or anything is drawn.
                if (this.Main.getTerrain().BoreholesList.Count < 1)
                {
                    return;
                }
                // Outside preview a new page is appended with the plan size and landscape
                // orientation, and gfx is pointed at it. In preview the caller's page and the
                // current gfx are drawn on as they stand.
                if (isPreview == false)
                {
                    page = document.AddPage();
                    page.Size = myPdfSizePlan;
                    gfx = XGraphics.FromPdfPage(page);
                    page.Orientation = PdfSharp.PageOrientation.Landscape;
                }

                // Only the first sheet, position "00", carries the head block, the title and the
                // north arrow; the other sheets get the frame and the plan content only.
                if (position == "00")
                {
                    drawHeadInfo(page, false);

                }
                // The shared page counter moves on by one when any of these other report sections
                // is selected, and stays as it is when none is.
                if (PrintOptions.explosiveOrdering || PrintOptions.accessoriesOrdering || PrintOptions.blastResume || PrintOptions.comments || PrintOptions.chargeRuleDesign || PrintOptions.boreholeInformation)
                {
                    actualPage++;
                }

                text = "Tie-up Plan";
                text = WinFormsGraphicsDevice.Class.General_Class.Translation.getTranslation(text, this.Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);

                if (position == "00")
                {
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.05, actualLine);

                }
                // Every sheet advances actualLine by the same 3 units, whether or not it drew the
                // title, so the frame top and the centre used for scaling line up across sheets.
                actualLine += 3;
                // In four-sheet mode each quarter draws only its outer edges: "00" top and left,
                // "10" bottom and left, "01" top and right, "11" bottom and right, so the four
                // sheets placed two by two form one frame. The frame runs from 5% to 95% of the
                // width and from actualLine down to 96% of the height less two lines of the
                // 8-point font.
                if (isTwoPages == false)
                {
                    switch (position)
                    {
                        case "00":
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                            break;
                        case "10":
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                            break;
                        case "01":
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                            gfx.DrawLine(new XPen(XColors.Black, 0.95), page.Width * 0.95, actualLine, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                            break;
                        case "11":
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // In two-sheet mode both halves draw the top and bottom edges plus their outer
                    // side: left for "00" and right for "01".
                    switch (position)
                    {
                        case "00":
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                            break;
                        case "01":
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                            gfx.DrawLine(new XPen(XColors.Black, 0.95), page.Width * 0.95, actualLine, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                            break;
                        default:
                            break;
                    }
                }

                // The canonical base is kept as it is when there are three boreholes or fewer;
                // with more, one of the two branches below replaces it.
                Microsoft.Xna.Framework.Vector3 baseX = Microsoft.Xna.Framework.Vector3.UnitX;
                Microsoft.Xna.Framework.Vector3 baseY = Microsoft.Xna.Framework.Vector3.UnitY;
                Microsoft.Xna.Framework.Vector3 baseZ = Microsoft.Xna.Framework.Vector3.UnitZ;

                // Best north turns the plan so its horizontal axis follows the longest stretch of
                // the site. The candidates are the convex hull of the borehole positions plus,
                // when those layers are printed, every crest, toe, zone and geometric point. The
                // extra points are appended after the hull step, so they are not reduced to a
                // hull.
                if (this.Main.getTerrain().BoreholesList.Count > 3 && PrintOptions.useBestNorth)
                {
                    List<Microsoft.Xna.Framework.Vector3> allPoints = this.Main.getTerrain().BoreholesList.Select(x => x.Position).ToList();
                    allPoints = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.ConvexHull.getPoly(allPoints);

                    if (PrintOptions.crestAndToe)
                    {
                        allPoints.AddRange(this.Main.getTerrain().CrestAndToe.Crest);
                        allPoints.AddRange(this.Main.getTerrain().CrestAndToe.Toe);
                    }
                    if (PrintOptions.printZones)
                    {
                        for (int i = 0; i < this.Main.getTerrain().GeometricalZone.Count; i++)
                        {
                            WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.GeometricalZone gz = this.Main.getTerrain().GeometricalZone[i];
                            allPoints.AddRange(gz.Drawpoints.Select(x => x.sphere.Position).ToList());
                        }
                    }
                    if (PrintOptions.printPoints)
                    {
                        for (int i = 0; i < this.Main.getTerrain().GeometricalPoints.Count; i++)
                        {
                            WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.DrawPoint temp = this.Main.getTerrain().GeometricalPoints[i];
                            allPoints.Add(temp.sphere.Position);
                        }
                    }

                    // Tests pairs with i up to the second-to-last point and j over every point, j
                    // equal to i included, and keeps the best pair as index1 to index2.
                    int index1 = 0;
                    int index2 = 0;
                    double distanceMax = -100000;
                    double distanceMin = 1000000;
                    for (int i = 0; i < allPoints.Count - 1; i++)
                    {
                        for (int j = 0; j < allPoints.Count; j++)
                        {
                            Microsoft.Xna.Framework.Vector3 temp1 = allPoints[i];
                            Microsoft.Xna.Framework.Vector3 temp2 = allPoints[j];
                            // distX is the larger and distY the smaller of the X and Y
                            // differences, each rounded to three decimals; Z is ignored. For (0,0)
                            // and (10,2), distX is 10 and distY is 2; for (0,0) and (3,9), distX
                            // is 9 and distY is 3.
                            double distX = Math.Round(Math.Max(Math.Abs(temp1.X - temp2.X), Math.Abs(temp1.Y - temp2.Y)), 3);
                            double distY = Math.Round(Math.Min(Math.Abs(temp1.X - temp2.X), Math.Abs(temp1.Y - temp2.Y)), 3);
                            // A strictly larger distX always wins and resets distanceMin to that
                            // pair's distY. When a pair is within 0.01 of the best distX, it wins
                            // if its distY is smaller, which favours the pair lying closer to an
                            // axis. A pair can be met in both orders, so the chosen direction may
                            // point either way until the sign fixes below.
                            if (distX > distanceMax)
                            {
                                distanceMax = distX;
                                index1 = i;
                                index2 = j;
                                distanceMin = distY;
                            }
                            else if (Math.Abs(distX - distanceMax) < 0.01 && distY < distanceMin)
                            {
                                distanceMax = distX;
                                index1 = i;
                                index2 = j;
                                distanceMin = distY;
                            }
                        }
                    }
                    //baseX is the vectors that go towards the largest direction that passes throught two points
                    //and have the smallest difference between the higher coordinate to the lower coordinate
                    baseX = allPoints[index2] - allPoints[index1];
                    // Only the horizontal part of the pair's direction is kept, so height
                    // differences between the two points do not tilt the base; it is then scaled
                    // to unit length.
                    baseX.Z = 0;
                    baseX.Normalize();
                    // baseY is UnitZ cross baseX, a quarter turn counterclockwise in the XY plane:
                    // baseX (1,0,0) gives baseY (0,1,0).
                    baseY = Microsoft.Xna.Framework.Vector3.Cross(Microsoft.Xna.Framework.Vector3.UnitZ, baseX);
                    baseY.Normalize();
                    baseZ = Microsoft.Xna.Framework.Vector3.UnitZ;
                    // Because baseY.Y equals baseX.X after the cross product, both flip together
                    // whenever baseX.X is negative, and the pair stays right-handed. For example
                    // baseX (-0.8,0.6,0) first gives baseY (-0.6,-0.8,0); after the flips they are
                    // (0.8,-0.6,0) and (0.6,0.8,0).
                    if (baseX.X < 0) { baseX *= -1; }
                    if (baseY.Y < 0) { baseY *= -1; }

                }
                else if (this.Main.getTerrain().BoreholesList.Count > 3)
                {
                    // Without best north, a site with more than three boreholes is turned by the
                    // user's azimuth. Both base axes are rotated in XY by printAzimuthValue
                    // degrees about the origin, and baseZ stays UnitZ.
                    baseX = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.RotationXYbyAnyDegrees(baseX, Microsoft.Xna.Framework.Vector3.Zero,
                    PrintOptions.printAzimuthValue);
                    baseY = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.RotationXYbyAnyDegrees(baseY, Microsoft.Xna.Framework.Vector3.Zero,
                    PrintOptions.printAzimuthValue);
                }

                //North indicator
                Microsoft.Xna.Framework.Vector3 direction = new Microsoft.Xna.Framework.Vector3(-baseY.X, -baseY.Y, 0);
                // direction is baseY negated and flattened. With the canonical base it is
                // (0,-1,0), which points up the sheet because page Y grows downward, so the arrow
                // turns with baseY.
                direction.Normalize();
                // The arrow's base sits 5% of the page height in from the frame's left edge and
                // below actualLine; its tip lies 3% of the page height along direction.
                Microsoft.Xna.Framework.Vector3 pointInit = new Microsoft.Xna.Framework.Vector3((float)(page.Width * 0.05 + page.Height * 0.05), (float)(actualLine + page.Height * 0.05), 0);
                Microsoft.Xna.Framework.Vector3 pointEndTip = pointInit + (direction * (float)(page.Height * 0.03));
                Microsoft.Xna.Framework.Vector3 dirTip = pointEndTip - pointInit;
                dirTip.Normalize();
                // The two base corners lie 0.2% of the page height on either side of the anchor,
                // across the arrow, giving a thin triangle 0.4% wide and 3% long. The side the
                // rotation turns to does not matter because both signs are used.
                Microsoft.Xna.Framework.Vector3 dirTipRight = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.RotationXYbyAnyDegrees(dirTip, Microsoft.Xna.Framework.Vector3.Zero, 90);
                Microsoft.Xna.Framework.Vector3 pointIP1 = pointInit + (dirTipRight * (float)(page.Height * 0.002));
                Microsoft.Xna.Framework.Vector3 pointIP2 = pointInit - (dirTipRight * (float)(page.Height * 0.002));

                // The corners pass through System.Drawing.Point, so their coordinates are
                // truncated to whole page units before the polygon is drawn.
                List<Point> p = new List<Point>() { new Point((int)pointEndTip.X, (int)pointEndTip.Y),
                        new Point((int)pointIP1.X, (int)pointIP1.Y), new Point((int)pointIP2.X, (int)pointIP2.Y) };
                if (position == "00")
                {
                    gfx.DrawPolygon(XBrushes.Black, p.Select(point => new XPoint(point.X, point.Y)).ToArray(), XFillMode.Alternate);
                }
                text = "N";


                size = gfx.MeasureString(text, fontCalibri10Bold);
                // The N is centred horizontally on the arrow tip and raised one unit from it.
                Microsoft.Xna.Framework.Vector3 northLabelPoint = pointEndTip + new Microsoft.Xna.Framework.Vector3((float)(-size.Width / 2), -1, 0);
                if (position == "00")
                {
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, northLabelPoint.X, northLabelPoint.Y);
                }

                // The plan extent is taken from all printed point elements in the plan base:
                // borehole positions plus, when their layers are on, crest, toe, zone and
                // geometric points. Contour and timing lines do not count toward it.
                List<Microsoft.Xna.Framework.Vector3> allPointsToDraw = this.Main.getTerrain().BoreholesList.Select(
                    x => WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(x.Position, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ })).ToList();
                if (PrintOptions.crestAndToe)
                {
                    allPointsToDraw.AddRange(this.Main.getTerrain().CrestAndToe.Crest.Select(
                    x => WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(x, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ })).ToList());
                    allPointsToDraw.AddRange(this.Main.getTerrain().CrestAndToe.Toe.Select(
                    x => WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(x, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ })).ToList());
                }
                if (PrintOptions.printZones)
                {
                    for (int i = 0; i < this.Main.getTerrain().GeometricalZone.Count; i++)
                    {
                        WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.GeometricalZone gz = this.Main.getTerrain().GeometricalZone[i];
                        allPointsToDraw.AddRange(gz.Drawpoints.Select(
                    x => WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(x.sphere.Position, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ })).ToList());
                    }
                }
                if (PrintOptions.printPoints)
                {
                    allPointsToDraw.AddRange(this.Main.getTerrain().GeometricalPoints.Select(x => x.sphere.Position).ToList().Select(
                    x => WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(x, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ })).ToList());
                }
                // Each sheet covers half the plan width. In four-sheet mode it also covers half
                // the height; in two-sheet mode it covers the full height. With X from 0 to 100
                // and Y from 0 to 60, a quarter sheet gets widthRange 50 and heigthRange 30, and a
                // half sheet gets 50 and 60.
                double widthRange = 1;
                double heigthRange = 1;
                if (!isTwoPages)
                {
                    widthRange = (allPointsToDraw.Max(x => x.X) - allPointsToDraw.Min(x => x.X)) / 2;
                    heigthRange = (allPointsToDraw.Max(x => x.Y) - allPointsToDraw.Min(x => x.Y)) / 2;
                }
                else
                {
                    widthRange = (allPointsToDraw.Max(x => x.X) - allPointsToDraw.Min(x => x.X)) / 2;
                    heigthRange = (allPointsToDraw.Max(x => x.Y) - allPointsToDraw.Min(x => x.Y));
                }
                // When every point shares one position, both ranges are zero, and widthRange is
                // set to 1 so the scale stays finite. A zero width with a non-zero height is
                // handled by the infinity check further down.
                if (widthRange == 0 && heigthRange == 0)
                {
                    widthRange = 1;
                }
                // origin is the plan-base point that lands on the page centre: the middle of this
                // sheet's share. With X 0..100 and Y 0..60, "00" gets (25,45), upper left; "10"
                // gets (25,15); "01" gets (75,45); "11" gets (75,15). In two-sheet mode Y is the
                // middle, 30. An unknown position leaves origin at zero.
                Microsoft.Xna.Framework.Vector3 origin = new Microsoft.Xna.Framework.Vector3();
                if (!isTwoPages)
                {
                    switch (position)
                    {
                        case "00":
                            origin = new Microsoft.Xna.Framework.Vector3(
                            allPointsToDraw.Min(x => x.X) * 3 / 4 + allPointsToDraw.Max(x => x.X) * 1 / 4,
                                allPointsToDraw.Min(x => x.Y) * 1 / 4 + allPointsToDraw.Max(x => x.Y) * 3 / 4, 0);
                            break;
                        case "10":
                            origin = new Microsoft.Xna.Framework.Vector3(
                            allPointsToDraw.Min(x => x.X) * 3 / 4 + allPointsToDraw.Max(x => x.X) * 1 / 4,
                                allPointsToDraw.Min(x => x.Y) * 3 / 4 + allPointsToDraw.Max(x => x.Y) * 1 / 4, 0);
                            break;
                        case "01":
                            origin = new Microsoft.Xna.Framework.Vector3(
                            allPointsToDraw.Min(x => x.X) * 1 / 4 + allPointsToDraw.Max(x => x.X) * 3 / 4,
                                allPointsToDraw.Min(x => x.Y) * 1 / 4 + allPointsToDraw.Max(x => x.Y) * 3 / 4, 0);
                            break;
                        case "11":
                            origin = new Microsoft.Xna.Framework.Vector3(
                            allPointsToDraw.Min(x => x.X) * 1 / 4 + allPointsToDraw.Max(x => x.X) * 3 / 4,
                                allPointsToDraw.Min(x => x.Y) * 3 / 4 + allPointsToDraw.Max(x => x.Y) * 1 / 4, 0);
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    switch (position)
                    {
                        case "00":
                            origin = new Microsoft.Xna.Framework.Vector3(
                            allPointsToDraw.Min(x => x.X) * 3 / 4 + allPointsToDraw.Max(x => x.X) * 1 / 4,
                                allPointsToDraw.Min(x => x.Y) / 2 + allPointsToDraw.Max(x => x.Y) / 2, 0);
                            break;
                        case "01":
                            origin = new Microsoft.Xna.Framework.Vector3(
                            allPointsToDraw.Min(x => x.X) * 1 / 4 + allPointsToDraw.Max(x => x.X) * 3 / 4,
                                allPointsToDraw.Min(x => x.Y) / 2 + allPointsToDraw.Max(x => x.Y) / 2, 0);
                            break;
                        default:
                            break;
                    }
                }

                // centerX is the middle of the page width, and centerY is the midpoint between
                // actualLine and the frame bottom, so the sheet's share of the plan is centred in
                // the frame.
                double centerX = page.Width * 0.5;
                double centerY = (page.Height * 0.96 - (fontCalibri8Regular.GetHeight() * 2)) / 2
                    + actualLine / 2;
                // The width share is first fitted to 95% of the 90% frame width. For a page 800
                // units wide, pageWidth is 684, and widthRange 50 gives a scale of 13.68 page
                // units per plan unit. A zero widthRange with a non-zero height gives infinity
                // here.
                double pageWidth = (page.Width * 0.9) * 0.95;
                double scale = (pageWidth) / widthRange;
                // If the height share then overflows the space between actualLine and the frame
                // bottom, less a 5% page-height margin, the scale is cut by 1% per pass until it
                // fits. The test skips an infinite scale, which would never shrink.
                while (heigthRange * scale > page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 -
                    page.Height * 0.05 - actualLine && !double.IsInfinity(scale))
                {
                    scale *= 0.99;
                }
                // An infinite scale means the plan has no width, so the scale is taken from the
                // available height alone.
                if (double.IsInfinity(scale))
                {
                    scale = (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 -
                        page.Height * 0.05 - actualLine) / heigthRange;
                }
                // A last 1% cut leaves a small gap between the drawn plan and the frame.
                scale *= 0.99;
                // The clip box is the sheet's share mapped onto the page, centred on the page
                // centre, with 3 units of slack on each side. With scale 13.68 cut to 13.54 and
                // widthRange 50, it is about 683 units wide. Lines, circles and arrows are drawn
                // only when the tests below put them inside it, so each element appears on the
                // sheet that owns it.
                double xIni = centerX - scale * widthRange / 2 - 3;
                double yIni = centerY - scale * heigthRange / 2 - 3;
                double xFin = centerX + scale * widthRange / 2 + 3;
                double yFin = centerY + scale * heigthRange / 2 + 3;

                if (PrintOptions.contourLines)
                {
                    
                    // Terrain contour segments are drawn as thin light grey lines with alpha 100.
                    XPen aux = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                    aux.DashStyle = XDashStyle.Solid;
                    for (int j = 0; j < this.Main.getTerrain().IsolinesTerrain.Count; j++)
                    {
                        // The vertex list is walked four entries at a time, and only entries i and
                        // i+1 of each group form a segment; the other two are not read.
                        for (int i = 0; i < this.Main.getTerrain().IsolinesTerrain[j].VertexPositionColorNormal.Count; i += 4)
                        {
                            Microsoft.Xna.Framework.Vector3 vector1 = this.Main.getTerrain().IsolinesTerrain[j].VertexPositionColorNormal[i].Position;
                            Microsoft.Xna.Framework.Vector3 vector2 = this.Main.getTerrain().IsolinesTerrain[j].VertexPositionColorNormal[i + 1].Position;

                            vector1 = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(vector1, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ });
                            vector2 = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(vector2, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ });
                            vector1 -= origin;
                            vector2 -= origin;

                            Microsoft.Xna.Framework.Vector3 pointInBase1 = new Microsoft.Xna.Framework.Vector3(
                    (float)(vector1.X * scale), (float)(vector1.Y * scale), 0);
                            Microsoft.Xna.Framework.Vector3 pointInBase2 = new Microsoft.Xna.Framework.Vector3(
                    (float)(vector2.X * scale), (float)(vector2.Y * scale), 0);
                            double x1 = centerX + pointInBase1.X;
                            double y1 = centerY - pointInBase1.Y;
                            double x2 = centerX + pointInBase2.X;
                            double y2 = centerY - pointInBase2.Y;


                            // A segment is kept when either end falls inside the clip box, so a
                            // segment crossing a sheet edge is drawn whole and may reach past the
                            // frame. The crest, toe and timing lines use the same test.
                            if ((x1 > xIni && x1 < xFin && y1 > yIni && y1 < yFin) ||
                                (x2 > xIni && x2 < xFin && y2 > yIni && y2 < yFin))
                            {
                                gfx.DrawLine(aux, x1, y1, x2, y2);
                            }
                        }
                    }
                }

                // Crest and toe are open polylines joining consecutive points: crest in red and
                // toe in blue, both with alpha 120 and width 1. A list with fewer than two points
                // draws nothing.
                if (PrintOptions.crestAndToe)
                {
                    //draw crest points
                    for (int i = 0; i < this.Main.getTerrain().CrestAndToe.Crest.Count - 1; i++)
                    {
                        Microsoft.Xna.Framework.Vector3 vector1 = this.Main.getTerrain().CrestAndToe.Crest[i];
                        Microsoft.Xna.Framework.Vector3 vector2 = this.Main.getTerrain().CrestAndToe.Crest[i + 1];

                        vector1 = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(vector1, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ });
                        vector2 = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(vector2, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ });
                        vector1 -= origin;
                        vector2 -= origin;

                        Microsoft.Xna.Framework.Vector3 pointInBase1 = new Microsoft.Xna.Framework.Vector3(
                (float)(vector1.X * scale), (float)(vector1.Y * scale), 0);
                        Microsoft.Xna.Framework.Vector3 pointInBase2 = new Microsoft.Xna.Framework.Vector3(
                (float)(vector2.X * scale), (float)(vector2.Y * scale), 0);
                        double x1 = centerX + pointInBase1.X;
                        double y1 = centerY - pointInBase1.Y;
                        double x2 = centerX + pointInBase2.X;
                        double y2 = centerY - pointInBase2.Y;
                        if ((x1 > xIni && x1 < xFin && y1 > yIni && y1 < yFin) ||
                            (x2 > xIni && x2 < xFin && y2 > yIni && y2 < yFin))
                        {
                            gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Red.R, XColors.Red.G, XColors.Red.B), 1), x1, y1, x2, y2);
                        }
                    }
                    //draw toe points
                    for (int i = 0; i < this.Main.getTerrain().CrestAndToe.Toe.Count - 1; i++)
                    {
                        Microsoft.Xna.Framework.Vector3 vector1 = this.Main.getTerrain().CrestAndToe.Toe[i];
                        Microsoft.Xna.Framework.Vector3 vector2 = this.Main.getTerrain().CrestAndToe.Toe[i + 1];

                        vector1 = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(vector1, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ });
                        vector2 = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(vector2, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ });
                        vector1 -= origin;
                        vector2 -= origin;

                        Microsoft.Xna.Framework.Vector3 pointInBase1 = new Microsoft.Xna.Framework.Vector3(
                    (float)(vector1.X * scale), (float)(vector1.Y * scale), 0);
                        Microsoft.Xna.Framework.Vector3 pointInBase2 = new Microsoft.Xna.Framework.Vector3(
                    (float)(vector2.X * scale), (float)(vector2.Y * scale), 0);

                        double x1 = centerX + pointInBase1.X;
                        double y1 = centerY - pointInBase1.Y;
                        double x2 = centerX + pointInBase2.X;
                        double y2 = centerY - pointInBase2.Y;


                        if ((x1 > xIni && x1 < xFin && y1 > yIni && y1 < yFin) ||
                            (x2 > xIni && x2 < xFin && y2 > yIni && y2 < yFin))
                        {
                            gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Blue.R, XColors.Blue.G, XColors.Blue.B), 1), x1, y1, x2, y2);
                        }
                    }
                }
                // Timing isolines use the same four-entry stride and clip test as the contours,
                // with each isoline in its own colour at alpha 100 and width 0.5.
                if (PrintOptions.timeIsolines)
                {
                    for (int j = 0; j < this.Main.getTerrain().Isolines.Count; j++)
                    {
                        for (int i = 0; i < this.Main.getTerrain().Isolines[j].VertexPositionColorNormal.Count; i += 4)
                        {
                            Microsoft.Xna.Framework.Vector3 vector1 = this.Main.getTerrain().Isolines[j].VertexPositionColorNormal[i].Position;
                            Microsoft.Xna.Framework.Vector3 vector2 = this.Main.getTerrain().Isolines[j].VertexPositionColorNormal[i + 1].Position;

                            vector1 = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(vector1, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ });
                            vector2 = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(vector2, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ });
                            vector1 -= origin;
                            vector2 -= origin;

                            Microsoft.Xna.Framework.Vector3 pointInBase1 = new Microsoft.Xna.Framework.Vector3(
                    (float)(vector1.X * scale), (float)(vector1.Y * scale), 0);
                            Microsoft.Xna.Framework.Vector3 pointInBase2 = new Microsoft.Xna.Framework.Vector3(
                    (float)(vector2.X * scale), (float)(vector2.Y * scale), 0);
                            double x1 = centerX + pointInBase1.X;
                            double y1 = centerY - pointInBase1.Y;
                            double x2 = centerX + pointInBase2.X;
                            double y2 = centerY - pointInBase2.Y;


                            if ((x1 > xIni && x1 < xFin && y1 > yIni && y1 < yFin) ||
                                (x2 > xIni && x2 < xFin && y2 > yIni && y2 < yFin))
                            {
                                XPen aux = new XPen(XColor.FromArgb(100,
                                    this.Main.getTerrain().Isolines[j].Color.R,
                                    this.Main.getTerrain().Isolines[j].Color.G,
                                    this.Main.getTerrain().Isolines[j].Color.B), 0.5);
                                aux.DashStyle = XDashStyle.Solid;
                                gfx.DrawLine(aux, x1, y1, x2, y2);
                            }
                        }
                    }
                }

                // Collects the rectangles of the connector time labels placed so far, so a later
                // label can shrink its font to avoid overlapping them.
                List<RectangleF> texts = new List<RectangleF>();

                // Stemming colours by borehole type; the fill takes the first entry whose type
                // matches the borehole. If none matches, First throws, and the outer catch ends
                // drawing on this sheet.
                List<WinFormsGraphicsDevice.Class.Database.typeOfBoreholeAndColorOfStemming> boreholes = this.Main.getConfiguration().getDefaultBoreholesStemmingColor();

                foreach (WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole b in this.Main.getTerrain().BoreholesList)
                {
                    Microsoft.Xna.Framework.Vector3 pointInBase1 = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(
                        b.Position, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ });
                    pointInBase1 -= origin;
                    Microsoft.Xna.Framework.Vector3 pointInBase = new Microsoft.Xna.Framework.Vector3((float)(pointInBase1.X * scale),
                        (float)(pointInBase1.Y * scale), 0);

                    double x = centerX + pointInBase.X;
                    double y = centerY - pointInBase.Y;

                    // The circle radius is half the borehole diameter, times the configured
                    // borehole zoom, the plan scale and the print preview hole zoom. A 0.1
                    // diameter with zooms of 20 and 1 at scale 13.68 gives a radius of 13.68.
                    double radio = b.Diameter / 2 * this.Main.getConfiguration().ZoomBoreholeDiameter * scale
                        * this.Main.PrintPreviewWindow.ZoomHole;

                    Microsoft.Xna.Framework.Color drawColor = boreholes.First(bc => bc.type == b.Type).color;

                    // Boreholes test only their centre, with one more unit of slack than the line
                    // test.
                    if (x > xIni - 1 && x < xFin + 1 && y > yIni - 1 && y < yFin + 1)
                    {
                        // With electronic paths printed, a borehole at either end of any EditPath
                        // connection is filled with the colour of the first such connection.
                        // Otherwise non-ghost boreholes get their stemming colour, and ghost
                        // boreholes are drawn by drawGhostX. All fills use alpha 100.
                        if (this.Main.EditPath.Connections.Any(z => z.b1.Number == b.Number || z.b2.Number == b.Number) && PrintOptions.printElectronicPath)
                        {
                            Microsoft.Xna.Framework.Color temp = this.Main.EditPath.Connections.First(z => z.b1.Number == b.Number || z.b2.Number == b.Number).color;
                            gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(100, temp.R, temp.G, temp.B)), x - radio, y - radio, 2 * radio, 2 * radio);
                        }
                        else
                        {
                            if (b.Type != WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole.typeOfBorehole.Ghost)
                            {
                                gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(100,
                                    drawColor.R, drawColor.G, drawColor.B)),
                                        x - radio, y - radio, 2 * radio, 2 * radio);
                            }
                            else
                            {
                                drawGhostX(x, y, radio, gfx);
                            }
                        }
                    }
                    if (x > xIni - 1 && x < xFin + 1 && y > yIni - 1 && y < yFin + 1)
                    {
                        // Every borehole inside the box, ghost or not, also gets a dotted black
                        // outline of the same radius.
                        gfx.DrawEllipse(new XPen(XColors.Black, 0.5) { DashStyle = XDashStyle.Dot },
                                    x - radio, y - radio, radio * 2, radio * 2);
                    }
                }


                // Surface connections from ListConnections are drawn as lines from Borehole1 to
                // Borehole2, with an arrowhead at Borehole2, in the connection's detonator colour.
                for (int i = 0; i < this.Main.getTerrain().ListConnections.Count; i += 1)
                {
                    Microsoft.Xna.Framework.Vector3 new1 =
                        WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(
                            this.Main.getTerrain().ListConnections[i].Borehole1.Position,
                            new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ });
                    new1 -= origin;
                    Microsoft.Xna.Framework.Vector3 new2 =
                        WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(
                            this.Main.getTerrain().ListConnections[i].Borehole2.Position,
                            new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ });
                    new2 -= origin;
                    Microsoft.Xna.Framework.Vector3 new3 = new Microsoft.Xna.Framework.Vector3(
                        (float)(new1.X * scale), (float)(new1.Y * scale), 0);
                    Microsoft.Xna.Framework.Vector3 new4 = new Microsoft.Xna.Framework.Vector3(
                        (float)(new2.X * scale), (float)(new2.Y * scale), 0);
                    // dir is the unit direction from the first to the second borehole in scaled
                    // plan coordinates; its Y is then negated to match page coordinates, where Y
                    // grows downward. dir2 is dir turned a quarter turn and gives the arrowhead
                    // its width.
                    Microsoft.Xna.Framework.Vector3 dir = new4 - new3;
                    dir.Normalize();
                    dir = new Microsoft.Xna.Framework.Vector3(dir.X, -dir.Y, 0);
                    Microsoft.Xna.Framework.Vector3 dir2 = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.RotationXYbyAnyDegrees(dir, Microsoft.Xna.Framework.Vector3.Zero, 90);
                    dir2.Normalize();

                    Microsoft.Xna.Framework.Vector3 originCenterX = new Microsoft.Xna.Framework.Vector3((float)centerX, (float)centerY, 0);

                    // new5 and new6 are the page positions of the two ends, built the same way as
                    // borehole centres: page centre plus scaled X, minus scaled Y.
                    Microsoft.Xna.Framework.Vector3 new5 = originCenterX + new Microsoft.Xna.Framework.Vector3(new3.X, -new3.Y, 0);
                    Microsoft.Xna.Framework.Vector3 new6 = originCenterX + new Microsoft.Xna.Framework.Vector3(new4.X, -new4.Y, 0);

                    Microsoft.Xna.Framework.Color colorS = this.Main.getTerrain().ListConnections[i].Detonator.Color;
                    XColor cd = XColor.FromArgb(colorS.R, colorS.G, colorS.B);

                    if ((new5.X > xIni && new5.X < xFin && new5.Y > yIni && new5.Y < yFin) ||
                            (new6.X > xIni && new6.X < xFin && new6.Y > yIni && new6.Y < yFin))
                    {
                        // Each line is stroked twice at alpha 50: a black pen of width 1, then the
                        // colour pen of width 0.5 over it, giving a coloured line with a dark
                        // edge. The arrow strokes repeat this.
                        gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1),
                            new5.X, new5.Y, new6.X, new6.Y);
                        gfx.DrawLine(new XPen(XColor.FromArgb(50, cd.R, cd.G, cd.B), 0.5), new5.X, new5.Y,
                                 new6.X, new6.Y);
                    }

                    // The arrowhead length is half a plan unit and its half-width a fifth of one,
                    // both scaled. They are kept at no less than 0.5% and 0.2% of the page height
                    // and no more than 15 and 6 units. At scale 13.68 that is 6.84 by 2.736; at
                    // scale 40 the 20 by 8 result is cut to 15 by 6.
                    double size1 = 0.5 * scale;
                    double size2 = 0.2 * scale;
                    if (size1 < page.Height * 0.005)
                    {
                        size1 = page.Height * 0.005;
                        size2 = page.Height * 0.002;
                    }
                    if (size1 > 15)
                    {
                        size1 = 15;
                        size2 = 6;
                    }
                    // The two barb ends lie size1 back from new6 along dir and size2 to either
                    // side along dir2; each barb is a line from one of them to new6.
                    Microsoft.Xna.Framework.Vector3 p1 = new6 - dir * (float)size1 + dir2 * (float)size2;
                    Microsoft.Xna.Framework.Vector3 p2 = new6 - dir * (float)size1 - dir2 * (float)size2;
                    // The barbs are drawn when the tip or the first barb end is inside the clip
                    // box; the second barb end is not tested.
                    if ((p1.X > xIni && p1.X < xFin && p1.Y > yIni && p1.Y < yFin) ||
                            (new6.X > xIni && new6.X < xFin && new6.Y > yIni && new6.Y < yFin))
                    {
                        gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), p1.X, p1.Y,
                            new6.X, new6.Y);
                        gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), p2.X, p2.Y,
                            new6.X, new6.Y);
                        gfx.DrawLine(new XPen(XColor.FromArgb(50, cd.R, cd.G, cd.B), 0.5), p1.X, p1.Y,
                                 new6.X, new6.Y);
                        gfx.DrawLine(new XPen(XColor.FromArgb(50, cd.R, cd.G, cd.B), 0.5), p2.X, p2.Y,
                                 new6.X, new6.Y);
                    }
                }
                // The detonator legend is drawn only on the lower right sheet "11", when there are
                // connections and the legend option is on. It lists one entry per distinct
                // detonator name, using the first copy found with that name.
                if (this.Main.getTerrain().ListConnections.Count > 0 && position == "11" && PrintOptions.printLegend)
                {
                    // Detonators are copied with getCopy before grouping, so the legend works on
                    // the copies rather than on the connections' own objects.
                    List<Detonator> detonators = this.Main.getTerrain().ListConnections.Select(x => x.Detonator.getCopy()).ToList();
                    List<String> conName = detonators.Select(x => x.Name).Distinct().ToList();
                    List<Detonator> detonatorsLeg = new List<Detonator>();
                    for (int i = 0; i < conName.Count; i++)
                    {
                        detonatorsLeg.Add(detonators.First(x => x.Name == conName[i]));
                    }
                    double xGraph = page.Width * 0.2;
                    // Legend entries run left to right from 20% of the page width, on a row 10
                    // units plus one line of the 10-point font above the frame bottom.
                    double yGraph = page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - 10 - fontCalibri10Regular.GetHeight();
                    for (int i = 0; i < detonatorsLeg.Count; i++)
                    {
                        Detonator d = detonatorsLeg[i];
                        gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), xGraph, yGraph,
                            xGraph + 30, yGraph);
                        gfx.DrawLine(new XPen(XColor.FromArgb(50, d.Color.R, d.Color.G, d.Color.B), 0.5), xGraph, yGraph,
                            xGraph + 30, yGraph);
                        // The surface time is printed with no decimals, so 12.6 shows as 13,
                        // inside a circle filled with the detonator colour, after a 30-unit sample
                        // of the line.
                        text = string.Format("{0:0}",d.TimeSurface);
                        XFont xfont = new XFont("Arial", 7, XFontStyleEx.Regular, options);
                        size = gfx.MeasureString(text, xfont);
                        // The circle radius is 1.2 times half the larger text dimension, so the
                        // circle clears the label.
                        double radius = Math.Max(size.Width, size.Height) / 2 * 1.2;
                        gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(50, d.Color.R, d.Color.G, d.Color.B)),
                            xGraph + 30, yGraph - radius, 2 * radius, 2 * radius);
                        gfx.DrawEllipse(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 0.5),
                            xGraph + 30, yGraph - radius, 2 * radius, 2 * radius);
                        gfx.DrawString(text, xfont, new XSolidBrush(XColor.FromArgb(120, XColors.Black.R, XColors.Black.G, XColors.Black.B)),
                            xGraph + 30 + radius - size.Width / 2, yGraph + size.Height / 3.5);
                        // The next entry starts 10 units after this circle. The loop stops when a
                        // 30-unit line plus a circle twice this size would pass 80% of the page
                        // width; later names are left out.
                        xGraph = xGraph + 30 + 2 * radius + 10;
                        if (xGraph + 30 + 4 * radius > page.Width * 0.8)
                        {
                            break;
                        }
                    }
                }

                //draw paths
                if (this.Main.getTerrain().BoreholesList.Any(x => x.InholeDetonator != null) && PrintOptions.printElectronicPath)
                {
                    // Electronic paths are drawn only when at least one in-hole detonator is
                    // electronic and EditPath holds connections.
                    if (this.Main.getTerrain().BoreholesList.Where(x => x.InholeDetonator != null).Any(x => x.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic)
                        && this.Main.EditPath.Connections.Count > 0)
                    {
                        // The distinct PathLabel values define the path groups, with one legend
                        // entry each.
                        List<String> paths = this.Main.EditPath.Connections.Select(x => x.PathLabel).Distinct().ToList();
                        double xGraphPath = page.Width * 0.2;
                        bool pathLegendFull = false;
                        for (int j = 0; j < paths.Count; j++)
                        {
                            // A path's connections are drawn like the surface connections above,
                            // line and arrowhead, but in the colour stored on each connection.
                            List<connectionPath> myPath = this.Main.EditPath.Connections.Where(x => x.PathLabel == paths[j]).ToList();
                            for (int i = 0; i < myPath.Count; i += 1)
                            {
                                Microsoft.Xna.Framework.Vector3 new1 =
                                    WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(
                                        myPath[i].b1.Position,
                                        new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ });
                                new1 -= origin;
                                Microsoft.Xna.Framework.Vector3 new2 =
                                    WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(
                                        myPath[i].b2.Position,
                                        new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ });
                                new2 -= origin;
                                Microsoft.Xna.Framework.Vector3 new3 = new Microsoft.Xna.Framework.Vector3(
                                    (float)(new1.X * scale), (float)(new1.Y * scale), 0);
                                Microsoft.Xna.Framework.Vector3 new4 = new Microsoft.Xna.Framework.Vector3(
                                    (float)(new2.X * scale), (float)(new2.Y * scale), 0);
                                Microsoft.Xna.Framework.Vector3 dir = new4 - new3;
                                dir.Normalize();
                                dir = new Microsoft.Xna.Framework.Vector3(dir.X, -dir.Y, 0);
                                Microsoft.Xna.Framework.Vector3 dir2 = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.RotationXYbyAnyDegrees(dir, Microsoft.Xna.Framework.Vector3.Zero, 90);
                                dir2.Normalize();

                                Microsoft.Xna.Framework.Vector3 originCenterX = new Microsoft.Xna.Framework.Vector3((float)centerX, (float)centerY, 0);

                                Microsoft.Xna.Framework.Vector3 new5 = originCenterX + new Microsoft.Xna.Framework.Vector3(new3.X, -new3.Y, 0);
                                Microsoft.Xna.Framework.Vector3 new6 = originCenterX + new Microsoft.Xna.Framework.Vector3(new4.X, -new4.Y, 0);

                                XColor cd = XColor.FromArgb(myPath[i].color.R, myPath[i].color.G, myPath[i].color.B);

                                if ((new5.X > xIni && new5.X < xFin && new5.Y > yIni && new5.Y < yFin) ||
                                        (new6.X > xIni && new6.X < xFin && new6.Y > yIni && new6.Y < yFin))
                                {
                                    gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1),
                                        new5.X, new5.Y, new6.X, new6.Y);
                                    gfx.DrawLine(new XPen(XColor.FromArgb(50, cd.R, cd.G, cd.B), 0.5), new5.X, new5.Y,
                                             new6.X, new6.Y);
                                }

                                double size1 = 0.5 * scale;
                                double size2 = 0.2 * scale;
                                if (size1 < page.Height * 0.005)
                                {
                                    size1 = page.Height * 0.005;
                                    size2 = page.Height * 0.002;
                                }
                                if (size1 > 15)
                                {
                                    size1 = 15;
                                    size2 = 6;
                                }
                                Microsoft.Xna.Framework.Vector3 p1 = new6 - dir * (float)size1 + dir2 * (float)size2;
                                Microsoft.Xna.Framework.Vector3 p2 = new6 - dir * (float)size1 - dir2 * (float)size2;
                                if ((p1.X > xIni && p1.X < xFin && p1.Y > yIni && p1.Y < yFin) ||
                                        (new6.X > xIni && new6.X < xFin && new6.Y > yIni && new6.Y < yFin))
                                {
                                    gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), p1.X, p1.Y,
                                        new6.X, new6.Y);
                                    gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), p2.X, p2.Y,
                                        new6.X, new6.Y);
                                    gfx.DrawLine(new XPen(XColor.FromArgb(50, cd.R, cd.G, cd.B), 0.5), p1.X, p1.Y,
                                             new6.X, new6.Y);
                                    gfx.DrawLine(new XPen(XColor.FromArgb(50, cd.R, cd.G, cd.B), 0.5), p2.X, p2.Y,
                                             new6.X, new6.Y);
                                }
                            }
                            //draw legend
                            if (this.Main.getTerrain().ListConnections.Count > 0 && position == "11" && PrintOptions.printLegend && !pathLegendFull)
                            {
                                
                                // Path legend entries share the detonator legend's row and also
                                // start at 20% of the page width; xGraphPath carries the next free
                                // x from one path to the next. They are drawn only on "11", and
                                // only when surface connections also exist.
                                double xGraph = xGraphPath;
                                double yGraph = page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - 10 - fontCalibri10Regular.GetHeight();
                                
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), xGraph, yGraph,
                                xGraph + 30, yGraph);
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, myPath.First().color.R, myPath.First().color.G, myPath.First().color.B), 0.5), xGraph, yGraph,
                                    xGraph + 30, yGraph);
                                text = myPath.First().PathLabel;
                                XFont xfont = new XFont("Arial", 7, XFontStyleEx.Regular, options);
                                size = gfx.MeasureString(text, xfont);
                                double radius = Math.Max(size.Width, size.Height) / 2 * 1.2;
                                gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(50, myPath.First().color.R, myPath.First().color.G, myPath.First().color.B)),
                                    xGraph + 30, yGraph - radius, 2 * radius, 2 * radius);
                                gfx.DrawEllipse(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 0.5),
                                    xGraph + 30, yGraph - radius, 2 * radius, 2 * radius);
                                gfx.DrawString(text, xfont, new XSolidBrush(XColor.FromArgb(120, XColors.Black.R, XColors.Black.G, XColors.Black.B)),
                                    xGraph + 30 + radius - size.Width / 2, yGraph + size.Height / 3.5);
                                // A path with a non-zero PU shows it above the sample line in the
                                // D4 format (an integer 7 prints as 0007); a zero PU shows "NO PU:
                                // " instead.
                                if (myPath.First().PU != 0)
                                {
                                    gfx.DrawString("PU: " + myPath.First().PU.ToString("D4"), xfont, new XSolidBrush(XColor.FromArgb(120, XColors.Black.R, XColors.Black.G, XColors.Black.B)),
                                    xGraph, yGraph - 3);
                                }
                                else
                                {
                                    gfx.DrawString("NO PU: ", xfont, new XSolidBrush(XColor.FromArgb(120, XColors.Black.R, XColors.Black.G, XColors.Black.B)),
                                    xGraph, yGraph - 3);
                                }
                                xGraph = xGraph + 30 + 2 * radius + 10;
                                xGraphPath = xGraph;
                                // Once the next entry would pass 80% of the page width,
                                // pathLegendFull stops any further path legend entries, but the
                                // remaining paths are still drawn on the plan.
                                if (xGraph + 30 + 4 * radius > page.Width * 0.8)
                                {
                                    pathLegendFull = true;
                                }
                            }
                        }
                    }
                }


                // Borehole numbers are drawn in a second pass after circles, connections and
                // paths, so the text lies on top. Unlike the circles, no clip-box test applies
                // here.
                foreach (WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole b in this.Main.getTerrain().BoreholesList)
                {
                    Microsoft.Xna.Framework.Vector3 pointInBase1 = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(
                        b.Position, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ });
                    pointInBase1 -= origin;
                    Microsoft.Xna.Framework.Vector3 pointInBase = new Microsoft.Xna.Framework.Vector3((float)(pointInBase1.X * scale),
                        (float)(pointInBase1.Y * scale), 0);

                    double x = centerX + pointInBase.X;
                    double y = centerY - pointInBase.Y;

                    double radio = b.Diameter / 2 * this.Main.getConfiguration().ZoomBoreholeDiameter * scale
                        * this.Main.PrintPreviewWindow.ZoomHole;
                    System.Drawing.Color drawC = this.Main.PrintPreviewWindow.NumberColor.SelectedColor;
                    // The label is the borehole number, or its Label when labels are chosen and
                    // the label is not empty. A borehole on a path gets "/" and its path order,
                    // with any "/" in that order turned into "-": number 12 with order "2/5"
                    // prints as 12/2-5.
                    text = b.Number + "";
                    if (PrintOptions.printUseLabel && b.Label != "")
                    {
                        text = b.Label;
                    }
                    if(b.OrderPath > 0)
                    {
                        text += "/" + b.PathOrderString.Replace("/", "-");
                    }
                    size = gfx.MeasureString(text, fontNumber);
                    // The text is centred horizontally on the borehole and placed one unit above
                    // the top of its circle, in the colour chosen in the print preview window,
                    // with alpha 120.
                    gfx.DrawString(text, fontNumber, new XSolidBrush(XColor.FromArgb(120, drawC.R, drawC.G, drawC.B)), x - size.Width / 2, y - radio-1);
                }
                // Connector labels show each surface connection's delay time in a circle at the
                // midpoint of its line, in the detonator colour.
                if (PrintOptions.connectorLabel)
                {
                    for (int i = 0; i < this.Main.getTerrain().ListConnections.Count; i += 1)
                    {
                        Microsoft.Xna.Framework.Vector3 new1 =
                            WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(
                                this.Main.getTerrain().ListConnections[i].Borehole1.Position,
                                new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ });
                        new1 -= origin;
                        Microsoft.Xna.Framework.Vector3 new2 =
                            WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(
                                this.Main.getTerrain().ListConnections[i].Borehole2.Position,
                                new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ });
                        new2 -= origin;
                        Microsoft.Xna.Framework.Vector3 new3 = new Microsoft.Xna.Framework.Vector3(
                            (float)(new1.X * scale), (float)(new1.Y * scale), 0);
                        Microsoft.Xna.Framework.Vector3 new4 = new Microsoft.Xna.Framework.Vector3(
                            (float)(new2.X * scale), (float)(new2.Y * scale), 0);
                        Microsoft.Xna.Framework.Vector3 dir = new4 - new3;
                        dir.Normalize();
                        dir = new Microsoft.Xna.Framework.Vector3(dir.X, -dir.Y, 0);
                        Microsoft.Xna.Framework.Vector3 dir2 = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.RotationXYbyAnyDegrees(dir, Microsoft.Xna.Framework.Vector3.Zero, 90);
                        dir2.Normalize();

                        Microsoft.Xna.Framework.Vector3 originCenterX = new Microsoft.Xna.Framework.Vector3((float)centerX, (float)centerY, 0);

                        Microsoft.Xna.Framework.Vector3 new5 = originCenterX + new Microsoft.Xna.Framework.Vector3(new3.X, -new3.Y, 0);
                        Microsoft.Xna.Framework.Vector3 new6 = originCenterX + new Microsoft.Xna.Framework.Vector3(new4.X, -new4.Y, 0);

                        Microsoft.Xna.Framework.Color colorS = this.Main.getTerrain().ListConnections[i].Detonator.Color;
                        XColor cd = XColor.FromArgb(colorS.R, colorS.G, colorS.B);


                        // The time is formatted with group separators and no decimals; 1250
                        // becomes 1,250 under a culture that groups with commas.
                        text = string.Format("{0:#,0}", this.Main.getTerrain().ListConnections[i].Detonator.TimeSurface);
                        size = gfx.MeasureString(string.Format("{0:#,0}", this.Main.getTerrain().ListConnections[i].Detonator.TimeSurface), fontArial6Regular);
                        // The font size follows labelConnectorSize: 1 gives 6 points, 2 gives 8,
                        // and any other value gives 10.
                        XFont xfont = new XFont("Arial",
                            this.Main.PrintPreviewWindow.labelConnectorSize == 1 ? 6 :
                            this.Main.PrintPreviewWindow.labelConnectorSize == 2 ? 8 : 10
                            , XFontStyleEx.Regular, options);
                        // The overlap test starts from a rectangle at the line midpoint measured
                        // with fontArial6Regular; each pass of the loop re-measures it with the
                        // smaller font.
                        RectangleF tempRec = new RectangleF((float)(new5.X / 2 + new6.X / 2), (float)(new5.Y / 2 +
                            new6.Y / 2 - 1), (float)size.Width, (float)size.Height);
                        int it = this.Main.PrintPreviewWindow.labelConnectorSize == 1 ? 6 :
                            this.Main.PrintPreviewWindow.labelConnectorSize == 2 ? 8 : 10;
                        size = gfx.MeasureString(text, xfont);
                        // While the label rectangle meets any earlier one, the font is reduced one
                        // point at a time down to a floor of 4. A label that still overlaps at 4
                        // points is drawn anyway. From size 10 that is at most six steps.
                        while (texts.Any(x => x.IntersectsWith(tempRec)) && it > 4)
                        {
                            it--;
                            xfont = new XFont("Arial", it, XFontStyleEx.Regular, options);
                            size = gfx.MeasureString(text, xfont);
                            tempRec = new RectangleF((float)(new5.X / 2 + new6.X / 2), (float)(new5.Y / 2 +
                            new6.Y / 2 - 1), (float)size.Width, (float)size.Height);
                        }
                        // Every rectangle is recorded, even for labels outside the clip box that
                        // are not drawn, so off-sheet labels also push later ones to smaller
                        // sizes.
                        texts.Add(tempRec);
                        // The circle radius is 0.6 times the larger text dimension, and only the
                        // midpoint is tested against the clip box.
                        double radius = Math.Max(size.Height, size.Width) * 0.6;
                        if ((new5.X / 2 + new6.X / 2 > xIni && new5.X / 2 + new6.X / 2 < xFin &&
                new5.Y / 2 + new6.Y / 2 > yIni && new5.Y / 2 + new6.Y / 2 < yFin))
                        {
                            gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(50, cd.R, cd.G, cd.B)),
                                new5.X / 2 + new6.X / 2 - radius, new5.Y / 2 + new6.Y / 2 - radius, 2 * radius, 2 * radius);
                            gfx.DrawEllipse(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 0.5),
                                        new5.X / 2 + new6.X / 2 - radius, new5.Y / 2 + new6.Y / 2 - radius,
                                        2 * radius, 2 * radius);
                            gfx.DrawString(text, xfont, new XSolidBrush(XColor.FromArgb(120, XColors.Black.R, XColors.Black.G, XColors.Black.B)),
                                        new5.X / 2 + new6.X / 2 - size.Width / 2, new5.Y / 2 + new6.Y / 2 + size.Height / 3.5);
                        }
                    }
                }

                // Each geometric zone is drawn as a closed outline in its own colour at alpha 50,
                // with its label at the zone's centre. No clip-box test applies, so zones are
                // drawn on every sheet wherever they fall.
                if (PrintOptions.printZones)
                {
                    XPen aux = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                    aux.DashStyle = XDashStyle.Solid;
                    for (int j = 0; j < this.Main.getTerrain().GeometricalZone.Count; j++)
                    {
                        List<Microsoft.Xna.Framework.Vector3> vectors1 = this.Main.getTerrain().GeometricalZone[j].Drawpoints.Select(dp => dp.sphere.Position).ToList();
                        Microsoft.Xna.Framework.Color drawColorT = this.Main.getTerrain().GeometricalZone[j].mycolor;
                        aux = new XPen(XColor.FromArgb(50, drawColorT.R, drawColorT.G, drawColorT.B), 1);
                        aux.DashStyle = XDashStyle.Solid;
                        // The label point is the centre of the zone's world positions as computed
                        // by getCenterOfPoints, sent through the same base change, origin and
                        // scale as the outline.
                        Microsoft.Xna.Framework.Vector3 center = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getCenterOfPoints(vectors1);
                        center = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(
                            center,
                            new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ });
                        center -= origin;
                        Microsoft.Xna.Framework.Vector3 pointInBasex = new Microsoft.Xna.Framework.Vector3(
                    (float)(center.X * scale), (float)(center.Y * scale), 0);
                        double x = centerX + pointInBasex.X;
                        double y = centerY - pointInBasex.Y;
                        size = gfx.MeasureString(this.Main.getTerrain().GeometricalZone[j].label, fontCalibri10Regular);
                        gfx.DrawString(this.Main.getTerrain().GeometricalZone[j].label, fontCalibri10Regular, new XSolidBrush(XColor.FromArgb(50, drawColorT.R, drawColorT.G, drawColorT.B)), x - size.Width / 2, y);

                        // Indices wrap with modulo, so the last pass joins the last point back to
                        // the first and closes the outline; a zone with one point draws a
                        // zero-length line.
                        for (int i = 0; i < vectors1.Count; i++)
                        {
                            Microsoft.Xna.Framework.Vector3 vector1 = vectors1[i % vectors1.Count];
                            Microsoft.Xna.Framework.Vector3 vector2 = vectors1[(i + 1) % vectors1.Count];

                            vector1 = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(vector1, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ });
                            vector2 = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(vector2, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ });
                            vector1 -= origin;
                            vector2 -= origin;

                            Microsoft.Xna.Framework.Vector3 pointInBase1 = new Microsoft.Xna.Framework.Vector3(
                    (float)(vector1.X * scale), (float)(vector1.Y * scale), 0);
                            Microsoft.Xna.Framework.Vector3 pointInBase2 = new Microsoft.Xna.Framework.Vector3(
                    (float)(vector2.X * scale), (float)(vector2.Y * scale), 0);

                            double x1 = centerX + pointInBase1.X;
                            double y1 = centerY - pointInBase1.Y;
                            double x2 = centerX + pointInBase2.X;
                            double y2 = centerY - pointInBase2.Y;
                            gfx.DrawLine(aux, x1, y1, x2, y2);
                        }
                    }
                }

                // Geometric points are filled orange-red circles at alpha 80. Their radius comes
                // straight from the configuration in page units and does not follow the plan
                // scale; no clip test applies.
                if (PrintOptions.printPoints)
                {
                    for (int i = 0; i < this.Main.getTerrain().GeometricalPoints.Count; i++)
                    {
                        Microsoft.Xna.Framework.Vector3 vector1 = this.Main.getTerrain().GeometricalPoints[i].sphere.Position;

                        vector1 = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(vector1, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ });
                        vector1 -= origin;

                        Microsoft.Xna.Framework.Vector3 pointInBase1 = new Microsoft.Xna.Framework.Vector3(
                    (float)(vector1.X * scale), (float)(vector1.Y * scale), 0);
                        double x1 = centerX + pointInBase1.X;
                        double y1 = centerY - pointInBase1.Y;
                        double point = this.Main.getConfiguration().RadioGeometricalZonePrint;
                        gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(80, 232, 68, 0)), x1 - point, y1 - point, 2 * point, 2 * point);

                    }
                }
                // The grid is laid in page space as two families of dashed light blue lines, one
                // parallel to the north arrow and one across it, cut to the frame, with world
                // coordinate labels on the outer edges.
                if (PrintOptions.grid)
                {
                    // gridIndex 0 to 7 chooses a spacing of 1, 5, 10, 15, 20, 25, 50 or 100 plan
                    // units; any other index keeps 10.
                    double stepGrid = 10;
                    switch (PrintOptions.gridIndex)
                    {
                        case 0: stepGrid = 1; break;
                        case 1: stepGrid = 5; break;
                        case 2: stepGrid = 10; break;
                        case 3: stepGrid = 15; break;
                        case 4: stepGrid = 20; break;
                        case 5: stepGrid = 25; break;
                        case 6: stepGrid = 50; break;
                        case 7: stepGrid = 100; break;
                    }
                    // Grid lines are offset from the page centre, where origin lands, so one line
                    // of each family passes through the centre of the sheet.
                    Microsoft.Xna.Framework.Vector3 orign2 = new Microsoft.Xna.Framework.Vector3((float)centerX, (float)centerY, 0);
                    Microsoft.Xna.Framework.Vector3 dirUp = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.RotationXYbyAnyDegrees(direction, Microsoft.Xna.Framework.Vector3.Zero, 90);
                    
                    // sizeGrid is how many spacings cover half the 90% frame width at this scale,
                    // rounded up, and lines run from -sizeGrid to +sizeGrid. With page width 800,
                    // scale 13.5 and spacing 10, 720/13.5/10/2 is 2.67, rounded up to 3, giving
                    // seven lines per family. Only the width is used; lines that miss the frame
                    // are dropped by the count test below.
                    int sizeGrid = (int)Math.Ceiling(page.Width * 0.9 / scale / stepGrid / 2);
                    
                    XPen aux6 = new XPen(XColor.FromArgb(100, Color.LightBlue.R, Color.LightBlue.G, Color.LightBlue.B), 1);
                    aux6.DashStyle = XDashStyle.Dash;
                    // These are the frame corners used by the frame edges; each grid line is cut
                    // where it meets these four edges.
                    Microsoft.Xna.Framework.Vector3 topLeft = new Microsoft.Xna.Framework.Vector3((float)(page.Width * 0.05), (float)(actualLine), 0);
                    Microsoft.Xna.Framework.Vector3 bottomLeft = new Microsoft.Xna.Framework.Vector3((float)(page.Width * 0.05),
                        (float)((page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2)), 0);
                    Microsoft.Xna.Framework.Vector3 topRight = new Microsoft.Xna.Framework.Vector3((float)(page.Width * 0.95), (float)(actualLine), 0);
                    Microsoft.Xna.Framework.Vector3 bottomRight = new Microsoft.Xna.Framework.Vector3((float)(page.Width * 0.95), (float)((page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2)), 0);
                    List<RectangleF> linedrawer1 = new List<RectangleF>();
                    text = "Drilling Plan";
                    text = WinFormsGraphicsDevice.Class.General_Class.Translation.getTranslation(text, this.Main);
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    // The area just above the frame's left end is reserved with the measured size
                    // of the translated "Drilling Plan" text, so no coordinate label lands there.
                    linedrawer1.Add(new RectangleF((float)(page.Width * 0.05), (float)(actualLine - size.Height), (float)size.Width, (float)size.Height));
                    
                    // In the first family, lines pass through points stepped along dirUp from the
                    // centre and run parallel to direction, the north arrow. Their labels give the
                    // world X coordinate on the top edge.
                    for (int i = -sizeGrid; i <= sizeGrid; i++)
                    {
                        List<Microsoft.Xna.Framework.Vector3> points = new List<Microsoft.Xna.Framework.Vector3>();
                        Microsoft.Xna.Framework.Vector3 firstPoint = orign2 + (dirUp * (float)(i * stepGrid * scale));
                        Microsoft.Xna.Framework.Vector3 secondPoint = orign2 + (dirUp * (float)(i * stepGrid * scale)) + direction;

                        // The four tests use, in order, the left, top, right and bottom frame
                        // edges, whatever the variable names say. Each accepts an intersection
                        // that is not singular and lies on the edge within a tolerance of 1.
                        WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.intersectionTwoLines intertop
                            = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getIntersectionTwoLines2D(firstPoint, secondPoint, topLeft, bottomLeft);
                        if (!intertop.isSingular)
                        {
                            if (WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.verifyIfPointIsInsideLineSegment(topLeft, bottomLeft, intertop.intersection, 1f))
                            {
                                points.Add(intertop.intersection);
                            }
                        }
                        WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.intersectionTwoLines interbottom
                            = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getIntersectionTwoLines2D(firstPoint, secondPoint, topLeft, topRight);
                        if (!interbottom.isSingular)
                        {
                            if (WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.verifyIfPointIsInsideLineSegment(topLeft, topRight, interbottom.intersection, 1f))
                            {
                                points.Add(interbottom.intersection);

                            }
                        }
                        WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.intersectionTwoLines interright
                            = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getIntersectionTwoLines2D(firstPoint, secondPoint, bottomRight, topRight);
                        if (!interright.isSingular)
                        {
                            if (WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.verifyIfPointIsInsideLineSegment(bottomRight, topRight, interright.intersection, 1f))
                            {
                                points.Add(interright.intersection);

                            }
                        }
                        WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.intersectionTwoLines interleft
                            = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getIntersectionTwoLines2D(firstPoint, secondPoint, bottomRight, bottomLeft);
                        if (!interleft.isSingular)
                        {
                            if (WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.verifyIfPointIsInsideLineSegment(bottomRight, bottomLeft, interleft.intersection, 1f))
                            {
                                points.Add(interleft.intersection);
                            }
                        }
                        // Only a line that meets exactly two edges is drawn. A line outside the
                        // frame meets none, and one through a corner may be counted on two edges
                        // at once, giving three or four, so it is skipped.
                        if (points.Count == 2)
                        {
                            gfx.DrawLine(aux6, points[0].X, points[0].Y, points[1].X, points[1].Y);
                            // The label goes at the upper end, the one with the smaller page Y.
                            if (points[0].Y < points[1].Y)
                            {
                                // The page point is turned back into plan-base coordinates by
                                // undoing the page mapping: plan X = origin.X - (centreX - page
                                // x)/scale and plan Y = origin.Y - (page y - centreY)/scale. With
                                // origin.X 25, scale 10, centreX 400 and page x 450, that gives
                                // 30. getPointInCanonicBase then returns to the world axes.
                                Microsoft.Xna.Framework.Vector3 posic0 = new Microsoft.Xna.Framework.Vector3((float)(origin.X - (orign2.X - points[0].X) / scale),
                                    (float)(origin.Y - (points[0].Y - orign2.Y) / scale), 0);
                                posic0 = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInCanonicBase(posic0,
                                    new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ });
                                // Adding the first entry of the configured initial coordinates
                                // turns the local X into the printed value, formatted with group
                                // separators.
                                text = string.Format("{0:#,0}", posic0.X + this.Main.getConfiguration().getInitialCoordinates()[0]);
                                size = gfx.MeasureString(text, fontArial6Regular);
                                RectangleF newRec = new RectangleF((float)(points[0].X - size.Width / 2),
                                    (float)(points[0].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                // A label is placed only when it hits neither the title area nor
                                // an earlier label, and the end is on the top edge (its y minus 2
                                // is above actualLine); ends on the side edges are not labelled.
                                if (!linedrawer1.Any(x => x.IntersectsWith(newRec)) && points[0].Y - 2 < actualLine)
                                {
                                    // Only the top-row sheets print these labels, but the
                                    // rectangle is recorded on every sheet all the same.
                                    if (position == "00" || position == "01")
                                    {
                                        gfx.DrawString(text, fontArial6Regular, XBrushes.Black, points[0].X - size.Width / 2, points[0].Y - 2);
                                    }
                                    linedrawer1.Add(newRec);
                                }
                            }
                            else
                            {
                                Microsoft.Xna.Framework.Vector3 posic0 = new Microsoft.Xna.Framework.Vector3((float)(origin.X - (orign2.X - points[1].X) / scale),
                                    (float)(origin.Y - (points[1].Y - orign2.Y) / scale), 0);
                                posic0 = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInCanonicBase(posic0,
                                    new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ });
                                text = string.Format("{0:#,0}", posic0.X + this.Main.getConfiguration().getInitialCoordinates()[0]);
                                size = gfx.MeasureString(text, fontArial6Regular);
                                RectangleF newRec = new RectangleF((float)(points[1].X - size.Width / 2),
                                    (float)(points[1].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                if (!linedrawer1.Any(x => x.IntersectsWith(newRec)) && points[1].Y - 2 < actualLine)
                                {
                                    if (position == "00" || position == "01")
                                    {
                                        gfx.DrawString(text, fontArial6Regular, XBrushes.Black, points[1].X - size.Width / 2, points[1].Y - 2);
                                    }
                                    linedrawer1.Add(newRec);
                                }

                            }
                        }
                    }
                    // In the second family, lines are stepped along direction and run parallel to
                    // dirUp, across the north arrow. Their labels give the world Y coordinate on
                    // the left edge.
                    for (int i = -sizeGrid; i <= sizeGrid; i++)
                    {
                        List<Microsoft.Xna.Framework.Vector3> points = new List<Microsoft.Xna.Framework.Vector3>();
                        Microsoft.Xna.Framework.Vector3 firstPoint = orign2 + (direction * (float)(i * stepGrid * scale));
                        Microsoft.Xna.Framework.Vector3 secondPoint = orign2 + (direction * (float)(i * stepGrid * scale)) + dirUp;

                        WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.intersectionTwoLines intertop
                            = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getIntersectionTwoLines2D(firstPoint, secondPoint, topLeft, bottomLeft);
                        if (!intertop.isSingular)
                        {
                            if (WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.verifyIfPointIsInsideLineSegment(topLeft, bottomLeft, intertop.intersection, 1f))
                            {
                                points.Add(intertop.intersection);
                            }
                        }
                        WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.intersectionTwoLines interbottom
                            = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getIntersectionTwoLines2D(firstPoint, secondPoint, topLeft, topRight);
                        if (!interbottom.isSingular)
                        {
                            if (WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.verifyIfPointIsInsideLineSegment(topLeft, topRight, interbottom.intersection, 1f))
                            {
                                points.Add(interbottom.intersection);

                            }
                        }
                        WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.intersectionTwoLines interright
                            = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getIntersectionTwoLines2D(firstPoint, secondPoint, bottomRight, topRight);
                        if (!interright.isSingular)
                        {
                            if (WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.verifyIfPointIsInsideLineSegment(bottomRight, topRight, interright.intersection, 1f))
                            {
                                points.Add(interright.intersection);

                            }
                        }
                        WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.intersectionTwoLines interleft
                            = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getIntersectionTwoLines2D(firstPoint, secondPoint, bottomRight, bottomLeft);
                        if (!interleft.isSingular)
                        {
                            if (WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.verifyIfPointIsInsideLineSegment(bottomRight, bottomLeft, interleft.intersection, 1f))
                            {
                                points.Add(interleft.intersection);
                            }
                        }
                        if (points.Count == 2)
                        {
                            gfx.DrawLine(aux6, points[0].X, points[0].Y, points[1].X, points[1].Y);
                            // The label goes at the left end, the one with the smaller page X,
                            // just to its right.
                            if (points[0].X < points[1].X)
                            {
                                Microsoft.Xna.Framework.Vector3 posic0 = new Microsoft.Xna.Framework.Vector3((float)(origin.X - (orign2.X - points[0].X) / scale),
                                    (float)(origin.Y - (points[0].Y - orign2.Y) / scale), 0);
                                posic0 = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInCanonicBase(posic0,
                                    new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ });
                                text = string.Format("{0:#,0}", posic0.Y + this.Main.getConfiguration().getInitialCoordinates()[1]);
                                size = gfx.MeasureString(text, fontArial6Regular);
                                RectangleF newRec = new RectangleF((float)(points[0].X + 1),
                                    (float)(points[0].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                // The label is kept only when the end is on the left frame edge (x
                                // minus 1 left of 5% of the width) and it hits neither an earlier
                                // label nor the title area, both already filled by the first
                                // family.
                                if (!linedrawer1.Any(x => x.IntersectsWith(newRec)) && points[0].X - 1 < page.Width * 0.05)
                                {
                                    // Only the left-column sheets, "00" and "10", print these
                                    // labels.
                                    if (position == "00" || position == "10")
                                    {
                                        gfx.DrawString(text, fontArial6Regular, XBrushes.Black, points[0].X + 1, points[0].Y - 2);
                                    }
                                    linedrawer1.Add(newRec);
                                }
                            }
                            else
                            {
                                Microsoft.Xna.Framework.Vector3 posic0 = new Microsoft.Xna.Framework.Vector3((float)(origin.X - (orign2.X - points[1].X) / scale),
                                    (float)(origin.Y - (points[1].Y - orign2.Y) / scale), 0);
                                posic0 = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInCanonicBase(posic0,
                                    new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ });
                                text = string.Format("{0:#,0}", posic0.Y + this.Main.getConfiguration().getInitialCoordinates()[1]);
                                size = gfx.MeasureString(text, fontArial6Regular);
                                RectangleF newRec = new RectangleF((float)(points[1].X + 1),
                                    (float)(points[1].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                if (!linedrawer1.Any(x => x.IntersectsWith(newRec)) && points[1].X - 1 < page.Width * 0.05)
                                {
                                    if (position == "00" || position == "10")
                                    {
                                        gfx.DrawString(text, fontArial6Regular, XBrushes.Black, points[1].X + 1, points[1].Y - 2);
                                    }
                                    linedrawer1.Add(newRec);
                                }

                            }
                        }
                    }
                }
                // The scale bar goes on the lower left sheet only, on the row used by the legends,
                // starting 10 units in from the frame's left edge.
                if (PrintOptions.scale && position == "10")
                {
                    double xScale = page.Width * 0.05 + 10;
                    double yScale = page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - 10 - fontCalibri10Regular.GetHeight();
                    double scale2 = 1;
                    // Each bar segment stands for 5*scale2 plan units, so its page length is that
                    // times scale, and scale2 grows by one until a segment is at least 2% of the
                    // page width. At scale 13.68 and width 800, one step of 5 units (68.4 long) is
                    // enough. At scale 1 it takes scale2 of 4, giving segments of 20 plan units
                    // and 20 page units.
                    double realSize = 5 * scale2 * scale;
                    while (realSize < page.Width * 0.02)
                    {
                        scale2 += 1;
                        realSize = 5 * scale2 * scale;
                    }

                    int step = 1;
                    bool search = true;
                    while (search)
                    {
                        // Segments are added until the next would end past 20% of the page width,
                        // but the first is always drawn. Starting at x 50 with 68.4-unit segments,
                        // the first runs to 118.4 and the second would end at 186.8, past 160, so
                        // the bar has one segment labelled 0 and 5.
                        if (xScale + realSize > page.Width * 0.2 && step > 1)
                        {
                            search = false;
                        }
                        else
                        {
                            // Odd segments are outlined and even ones filled, giving an
                            // alternating bar.
                            if (step % 2 == 0)
                            {
                                gfx.DrawRectangle(XBrushes.Black, xScale, yScale, realSize, fontCalibri10Regular.GetHeight());
                            }
                            else
                            {
                                gfx.DrawRectangle(XPens.Black, xScale, yScale, realSize, fontCalibri10Regular.GetHeight());
                            }
                            // Each segment end is labelled with the total distance so far,
                            // 5*scale2*step, and the first segment also gets a 0 at its start; the
                            // labels sit 3 units above the bar's top edge.
                            text = string.Format("{0:#,0}", 5 * scale2 * step);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                            gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, realSize + xScale - size.Width / 2, yScale - 3);
                            if (step == 1)
                            {
                                text = "0";
                                size = gfx.MeasureString(text, fontCalibri10Regular);
                                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, xScale - size.Width / 2, yScale - 3);
                            }
                            xScale += realSize;
                            step += 1;
                        }
                    }

                }
                // The lower right sheet finishes with the toe information and the legend block,
                // and the upper right with the comment block; these are drawn after the plan, over
                // it.
                if (position == "11")
                {
                    drawToeInfo(page);
                    drawLegend(page, 2);
                }
                if (position == "01")
                {
                    drawComment(page);
                }
            }
            catch
            {

            }
        }
    }
}
