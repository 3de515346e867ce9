/*
 * Draws one tile of a blast plan onto a PDF page: boreholes, contour, crest and toe lines, zones,
 * points, drag connection arrows with intervals, hole labels and times, a coordinate grid, a north
 * arrow and a scale bar. Each call rebuilds the same plan basis, extent and scale, and only the
 * world centre depends on the position code, so calls for "00", "01", "10" and "11", or "00" and
 * "01" in two-page mode, each show one share of one plan. Points go through the basis, are offset
 * by that centre, scaled and Y-flipped, and content outside the tile's clipping box is skipped.
 */
using System;
using System.Linq;
using WinFormsGraphicsDevice.Class.General_Class;
using System.Collections.Generic;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using PdfSharp.Drawing;
using Microsoft.Xna.Framework;
using PdfSharp.Pdf;
using System.Drawing;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using Point = System.Drawing.Point;
using WinFormsGraphicsDevice.Controles;


namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        /// <summary>
        /// position is a two-character code: a first character 0 puts the tile at the top of the
        /// assembled plan and 1 at the bottom, and a second 0 puts it at the left and 1 at the
        /// right, as the frame edges and centres below show. With isTwoPages only "00" and "01"
        /// have cases, splitting the plan into left and right halves. Any other code draws no frame
        /// edges and leaves the centre at the origin. The page argument is used as given only when
        /// isPreview is set.
        /// </summary>
        private void drawDragConnectionPlan(PdfPage page, string position, bool isTwoPages)
        {
            try
            {
                List<controlDrawString> ControlDrawStringsAux = new List<controlDrawString>();
                // With no boreholes nothing is drawn and no page is added, because this return
                // comes before AddPage.
                if (Main.getTerrain().BoreholesList.Count < 1)
                    return;
                if (!isPreview)
                {
                    // Outside preview a new page of myPdfSizePlan is appended and the shared gfx
                    // field is rebound to it; in preview the caller's page and whatever gfx
                    // already holds are used unchanged.
                    page = document.AddPage();
                    page.Size = myPdfSizePlan;
                    gfx = XGraphics.FromPdfPage(page);
                    page.Orientation = PdfSharp.PageOrientation.Landscape;
                }
                // The default basis is the world axes. It stays so with three or fewer boreholes,
                // because both rotating branches below need more than three.
                Vector3 BaseX = Microsoft.Xna.Framework.Vector3.UnitX;
                Vector3 BaseY = Microsoft.Xna.Framework.Vector3.UnitY;
                Vector3 BaseZ = Microsoft.Xna.Framework.Vector3.UnitZ;

                // Only the top-left tile carries the header block, the title and the north arrow,
                // so they appear once in the assembled plan.
                if (position == "00")
                    drawHeadInfo(page, false);
                // actualPage advances once per call whenever any of these six report sections is
                // enabled, whatever the position.
                if (PrintOptions.explosiveOrdering
                   || PrintOptions.accessoriesOrdering
                    || PrintOptions.blastResume
                    || PrintOptions.comments
                    || PrintOptions.chargeRuleDesign
                    || PrintOptions.boreholeInformation)
                    actualPage++;

                text = $"Drag Connection";
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                if (position == "00")
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.05, actualLine);
                // The 3-point step is applied for every position, not only where the title is
                // printed, so the frame top is placed the same way on each tile.
                actualLine += 3;

                // Each tile draws only the frame edges on the outside of the assembled plan: top
                // or bottom by the first character, left or right by the second. The bottom edge
                // sits at 96% of page height less two heights of fontCalibri8Regular, the same
                // limit used below for fitting the scale and for the grid frame.
                if (!isTwoPages)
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
                    }
                }
                else
                {
                    // In two-page mode each half spans the full plan height, so both tiles draw
                    // the top and bottom edges plus their own outer side.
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
                    }
                }


                ///drawing plans
                if (Main.getTerrain().BoreholesList.Count > 3 && PrintOptions.useBestNorth)
                {
                    // For best-north the orientation is found from the convex hull of the borehole
                    // positions, plus any printed crest, toe, zone and point coordinates.
                    List<Vector3> vertices = Main.getTerrain().BoreholesList.Select(x => x.Position).ToList();
                    vertices = ConvexHull.getPoly(vertices);
                    if (PrintOptions.crestAndToe)
                    {
                        // Crest, toe, zone and point coordinates are appended after the hull is
                        // taken, so they join the search without being reduced to a hull.
                        vertices.AddRange(Main.getTerrain().CrestAndToe.Crest);
                        vertices.AddRange(Main.getTerrain().CrestAndToe.Toe);
                    }
                    if (PrintOptions.printZones)
                        for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                        {
                            var zone = Main.getTerrain().GeometricalZone[i];
                            vertices.AddRange(zone.Drawpoints.Select(x => x.sphere.Position).ToList());
                        }
                    if (PrintOptions.printPoints)
                        for (int i = 0; i < Main.getTerrain().GeometricalPoints.Count; i++)
                        {
                            var zone = Main.getTerrain().GeometricalPoints[i];
                            vertices.Add(zone.sphere.Position);
                        }

                    // The search keeps the pair with the largest Chebyshev distance, max(|dx|,
                    // |dy|), rounded to three decimals. Within 0.01 of the best, the pair with the
                    // smaller min(|dx|, |dy|) wins, the one lying closest to an axis. The -100000
                    // start makes the very first pair accepted.
                    int idx1Max = 0, idx2Max = 0;
                    double iDist1 = -100000;
                    double iDist2 = 1000000;
                    // i stops one short of the end, but j covers every vertex, so pairs with the
                    // last vertex are still seen with it as the second index. Pairs with i equal
                    // to j give zero and lose once any positive distance exists.
                    for (var i = 0; i < vertices.Count - 1; i++)
                    {
                        for (var j = 0; j < vertices.Count; j++)
                        {
                            Vector3 p1 = vertices[i];
                            Vector3 p2 = vertices[j];
                            // Only X and Y are compared; heights play no part in choosing the
                            // axis.
                            var xDist = Math.Round(Math.Max(Math.Abs(p1.X - p2.X), Math.Abs(p1.Y - p2.Y)), 3);
                            var yDist = Math.Round(Math.Min(Math.Abs(p1.X - p2.X), Math.Abs(p1.Y - p2.Y)), 3);
                            if (xDist > iDist1)
                            {
                                iDist1 = xDist;
                                idx1Max = i;
                                idx2Max = j;
                                iDist2 = yDist;
                            }
                            else if (Math.Abs(xDist - iDist1) < 0.01)
                            {
                                if (yDist < iDist2)
                                {
                                    iDist1 = xDist;
                                    idx1Max = i;
                                    idx2Max = j;
                                    iDist2 = yDist;
                                }
                            }
                        }
                    }

                    // Example: with winners (0,0) and (10,2), BaseX is about (0.981, 0.196, 0).
                    // The cross product with +Z gives (0.196, -0.981, 0), which the sign check
                    // below flips to (-0.196, 0.981, 0). BaseY is thus horizontal and
                    // perpendicular to BaseX, and BaseZ stays vertical.
                    BaseX = vertices[idx2Max] - vertices[idx1Max];
                    BaseX.Normalize();
                    BaseY = Vector3.Cross(BaseX, new Vector3(0, 0, 1));
                    BaseY.Normalize();
                    BaseZ = Microsoft.Xna.Framework.Vector3.UnitZ;
                    // The sign checks make BaseX have a non-negative world X and BaseY a
                    // non-negative world Y, whichever vertex of the winning pair came first.
                    if (BaseX.X < 0) BaseX *= -1;
                    if (BaseY.Y < 0) BaseY *= -1;
                }
                else if (Main.getTerrain().BoreholesList.Count > 3)
                {
                    // Without best-north both axes are turned within the XY plane about the origin
                    // by the azimuth value from the print options.
                    BaseX = Mathes.RotationXYbyAnyDegrees(BaseX, Vector3.Zero, PrintOptions.printAzimuthValue);
                    BaseY = Mathes.RotationXYbyAnyDegrees(BaseY, Vector3.Zero, PrintOptions.printAzimuthValue);
                }

                Mathes.angleBetweenVectors(Vector3.UnitY, BaseY);
                // The north arrow points along the negated BaseY taken as a page vector. With the
                // unrotated basis cvec is (0, -1), which points up the page because page Y grows
                // downward. cvec is reused later as one grid direction.
                Vector3 cvec = new Vector3(-BaseY.X, -BaseY.Y, 0);
                cvec.Normalize();
                // The arrow base sits 5% of page height right of the frame's left edge and below
                // the frame top, the tip lies 3% of page height further along cvec, and the base
                // is 0.4% of page height wide.
                Vector3 pos = new Vector3((float)(page.Width * 0.05 + page.Height * 0.05), (float)(actualLine + page.Height * 0.05), 0);
                Vector3 pos2 = pos + cvec * (float)(page.Height * 0.03);
                Vector3 cvec2 = pos2 - pos;
                cvec2.Normalize();
                Vector3 vperp = Mathes.RotationXYbyAnyDegrees(cvec2, Vector3.Zero, 90);
                Vector3 op1norte = pos + vperp * (float)(page.Height * 0.002);
                Vector3 op2norte = pos - vperp * (float)(page.Height * 0.002);
                // The triangle corners are truncated to whole points through System.Drawing.Point
                // before being turned back into XPoints.
                var Points = new List<Point>() { new Point((int)pos2.X, (int)pos2.Y), new Point((int)op1norte.X, (int)op1norte.Y), new Point((int)op2norte.X, (int)op2norte.Y) };
                if (position == "00")
                    gfx.DrawPolygon(XBrushes.Black, Points.Select(point => new XPoint(point.X, point.Y)).ToArray(), XFillMode.Alternate);
                text = "N";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                // The N is centred horizontally on the tip, with its baseline one point above it.
                Vector3 posN = pos2 + new Vector3((float)-size.Width / 2, -1, 0);
                if (position == "00")
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, posN.X, posN.Y);

                //Finding new position for the points:
                List<Vector3> verticesNB = Main.getTerrain().BoreholesList.Select(x => Mathes.getPointInNewBase(x.Position, new List<Vector3> { BaseX, BaseY, BaseZ })).ToList();
                // The extent that sets the scale and the tile centres comes from these basis
                // coordinates. Crest, toe, zone and point coordinates join it only when they are
                // printed, so toggling those options can change the scale and the split between
                // tiles.
                if (PrintOptions.crestAndToe)
                {
                    verticesNB.AddRange(Main.getTerrain().CrestAndToe.Crest.Select(x => Mathes.getPointInNewBase(x, new List<Vector3> { BaseX, BaseY, BaseZ })).ToList());
                    verticesNB.AddRange(Main.getTerrain().CrestAndToe.Toe.Select(x => Mathes.getPointInNewBase(x, new List<Vector3> { BaseX, BaseY, BaseZ })).ToList());
                }
                if (PrintOptions.printZones)
                    for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                    {
                        var zone = Main.getTerrain().GeometricalZone[i];
                        verticesNB.AddRange(zone.Drawpoints.Select(x => Mathes.getPointInNewBase(x.sphere.Position, new List<Vector3> { BaseX, BaseY, BaseZ })).ToList());
                    }
                if (PrintOptions.printPoints)
                {
                    verticesNB.AddRange(Main.getTerrain().GeometricalPoints.Select(x => x.sphere.Position).ToList().Select(x => Mathes.getPointInNewBase(x, new List<Vector3> { BaseX, BaseY, BaseZ })).ToList());
                }


                //Finding Zoom factor:
                double diagonalX = 1, diagonalY = 1;
                // Four tiles halve both spans and two tiles halve only X, so each diagonal is the
                // span one tile covers. Example: X from 0 to 100 and Y from 0 to 40 give diagonalX
                // 50 and diagonalY 20 with four tiles, or 50 and 40 with two.
                if (!isTwoPages)
                {
                    diagonalX = (verticesNB.Max(x => x.X) - verticesNB.Min(x => x.X)) / 2;
                    diagonalY = (verticesNB.Max(x => x.Y) - verticesNB.Min(x => x.Y)) / 2;
                }
                else
                {
                    diagonalX = (verticesNB.Max(x => x.X) - verticesNB.Min(x => x.X)) / 2;
                    diagonalY = verticesNB.Max(x => x.Y) - verticesNB.Min(x => x.Y);
                }
                // A single location gives both spans zero; setting diagonalX to 1 keeps the scale
                // finite. When only diagonalY is zero the fitting loop below never runs.
                if (diagonalX == 0 && diagonalY == 0)
                {
                    diagonalX = 1;
                }

                //Finding center of each plan:
                Vector3 center = new Vector3();
                // Each tile is centred on the middle of its share: a quarter of the way in along X
                // from the side named by the second character, and along Y from the top for a
                // first character 0 or the bottom for 1, since basis Y grows upward. Example: X
                // 0..100 and Y 0..40 give (25, 30) for "00" and (75, 10) for "11"; two-page mode
                // uses the Y midpoint, giving (25, 20) and (75, 20).
                if (!isTwoPages)
                    switch (position)
                    {
                        case "00":
                            center = new Vector3(verticesNB.Min(x => x.X) * 3 / 4 + verticesNB.Max(x => x.X) * 1 / 4, verticesNB.Min(x => x.Y) * 1 / 4 + verticesNB.Max(x => x.Y) * 3 / 4, 0);
                            break;
                        case "10":
                            center = new Vector3(verticesNB.Min(x => x.X) * 3 / 4 + verticesNB.Max(x => x.X) * 1 / 4, verticesNB.Min(x => x.Y) * 3 / 4 + verticesNB.Max(x => x.Y) * 1 / 4, 0);
                            break;
                        case "01":
                            center = new Vector3(verticesNB.Min(x => x.X) * 1 / 4 + verticesNB.Max(x => x.X) * 3 / 4, verticesNB.Min(x => x.Y) * 1 / 4 + verticesNB.Max(x => x.Y) * 3 / 4, 0);
                            break;
                        case "11":
                            center = new Vector3(verticesNB.Min(x => x.X) * 1 / 4 + verticesNB.Max(x => x.X) * 3 / 4, verticesNB.Min(x => x.Y) * 3 / 4 + verticesNB.Max(x => x.Y) * 1 / 4, 0);
                            break;
                    }
                else
                    switch (position)
                    {
                        case "00":
                            center = new Vector3(verticesNB.Min(x => x.X) * 3 / 4 + verticesNB.Max(x => x.X) * 1 / 4, verticesNB.Min(x => x.Y) / 2 + verticesNB.Max(x => x.Y) / 2, 0);
                            break;
                        case "01":
                            center = new Vector3(verticesNB.Min(x => x.X) * 1 / 4 + verticesNB.Max(x => x.X) * 3 / 4, verticesNB.Min(x => x.Y) / 2 + verticesNB.Max(x => x.Y) / 2, 0);
                            break;
                    }


                //Finding drawing point of origin (coordinates) on page:
                double centerX = page.Width * 0.5;
                // The tile's page centre is halfway across the page and midway between actualLine
                // and the frame bottom; the basis point center is drawn here.
                double centerY = (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2) / 2 + actualLine / 2;
                double lengthX = page.Width * 0.9 * 0.95;
                double lengthY = page.Height;
                double fonteHeight = fontCalibri8Regular.GetHeight();
                double pdfHeight = page.Height;
                double pdfWidth = page.Width;
                double actualLineY = actualLine;
                // The scale starts from the horizontal fit to 85.5% of page width, then shrinks by
                // 1% steps until the height also fits, less a 5% top margin. The last extra 1%
                // leaves a slight gap. If diagonalX is 0 (all points share one X), the division
                // gives infinity and the scale is then taken from the height alone.
                double scaleFactor = lengthX / diagonalX;
                // Example: lengthX 720 and diagonalX 50 start at 14.4. With diagonalY 40 that
                // needs 576 points, so if 440 are free the loop multiplies by 0.99 twenty-seven
                // times, reaching about 10.98, and the final step gives about 10.87.
                while (diagonalY * scaleFactor > page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - page.Height * 0.05 - actualLine && !double.IsInfinity(scaleFactor))
                {
                    scaleFactor = scaleFactor * 0.99;
                }
                if (double.IsInfinity(scaleFactor))
                {
                    scaleFactor = (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - page.Height * 0.05 - actualLine) / diagonalY;
                }
                scaleFactor = scaleFactor * 0.99;

                // The clipping box is the scaled tile share around the page centre, padded by 3
                // points each way. Example: diagonalX 50 at scale 14 gives a box 700 points wide,
                // which with centre 25 holds basis X from 0 to 50, exactly this tile's share, so
                // neighbouring tiles do not repeat content.
                double xMin = centerX - scaleFactor * diagonalX / 2 - 3;
                double yMin = centerY - scaleFactor * diagonalY / 2 - 3;
                double xMax = centerX + scaleFactor * diagonalX / 2 + 3;
                double yMax = centerY + scaleFactor * diagonalY / 2 + 3;

                //drawing isolines
                if (PrintOptions.contourLines)
                {
                    // Contour lines are light grey and drawn first, so holes, arrows and labels
                    // are painted over them.
                    XPen pen = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                    pen.DashStyle = XDashStyle.Solid;
                    for (int i = 0; i < Main.getTerrain().IsolinesTerrain.Count; i++)
                        for (int j = 0; j < Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal.Count; j += 4)
                        {
                            // Each isoline's vertices are taken in groups of four, and one segment
                            // joins the first two vertices of each group.
                            Vector3 r0 = Mathes.getPointInNewBase(Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal[j].Position, new List<Vector3> { BaseX, BaseY, BaseZ }) - center;
                            Vector3 r1 = Mathes.getPointInNewBase(Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal[j + 1].Position, new List<Vector3> { BaseX, BaseY, BaseZ }) - center;
                            Vector3 p0 = new Vector3((float)(r0.X * scaleFactor), (float)(r0.Y * scaleFactor), 0);
                            Vector3 p1 = new Vector3((float)(r1.X * scaleFactor), (float)(r1.Y * scaleFactor), 0);
                            // Page X adds the scaled offset to the tile centre and page Y
                            // subtracts it, because basis Y points up while page Y points down.
                            // Every element below is placed with this same mapping.
                            double xp0 = centerX + p0.X;
                            double yp0 = centerY - p0.Y;
                            double xp1 = centerX + p1.X;
                            double yp1 = centerY - p1.Y;

                            // A segment is kept when either end lies inside the clipping box, so a
                            // segment crossing the tile border is drawn whole and may extend
                            // beyond the box.
                            if ((xp0 > xMin && xp0 < xMax && yp0 > yMin && yp0 < yMax) || (xp1 > xMin && xp1 < xMax && yp1 > yMin && yp1 < yMax))
                                gfx.DrawLine(pen, xp0, yp0, xp1, yp1);
                        }
                }
                //drawing crests and toes
                if (PrintOptions.crestAndToe)
                {
                    // Crest and toe are open polylines: consecutive points are joined, in
                    // translucent red for the crest and blue for the toe, with no closing segment.
                    // Fewer than two points draw nothing.
                    for (int i = 0; i < Main.getTerrain().CrestAndToe.Crest.Count - 1; i++)
                    {
                        Vector3 r0 = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Crest[i], new List<Vector3> { BaseX, BaseY, BaseZ }) - center;
                        Vector3 r1 = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Crest[i + 1], new List<Vector3> { BaseX, BaseY, BaseZ }) - center;
                        Vector3 p0 = new Vector3((float)(r0.X * scaleFactor), (float)(r0.Y * scaleFactor), 0);
                        Vector3 p1 = new Vector3((float)(r1.X * scaleFactor), (float)(r1.Y * scaleFactor), 0);
                        double xp0 = centerX + p0.X;
                        double yp0 = centerY - p0.Y;
                        double xp1 = centerX + p1.X;
                        double yp1 = centerY - p1.Y;

                        if ((xp0 > xMin && xp0 < xMax && yp0 > yMin && yp0 < yMax) || (xp1 > xMin && xp1 < xMax && yp1 > yMin && yp1 < yMax))
                            gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Red.R, XColors.Red.G, XColors.Red.B), 1), xp0, yp0, xp1, yp1);
                    }
                    for (int i = 0; i < Main.getTerrain().CrestAndToe.Toe.Count - 1; i++)
                    {
                        Vector3 r0 = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Toe[i], new List<Vector3> { BaseX, BaseY, BaseZ }) - center;
                        Vector3 r1 = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Toe[i + 1], new List<Vector3> { BaseX, BaseY, BaseZ }) - center;
                        Vector3 p0 = new Vector3((float)(r0.X * scaleFactor), (float)(r0.Y * scaleFactor), 0);
                        Vector3 p1 = new Vector3((float)(r1.X * scaleFactor), (float)(r1.Y * scaleFactor), 0);
                        double xp0 = centerX + p0.X;
                        double yp0 = centerY - p0.Y;
                        double xp1 = centerX + p1.X;
                        double yp1 = centerY - p1.Y;

                        if ((xp0 > xMin && xp0 < xMax && yp0 > yMin && yp0 < yMax) || (xp1 > xMin && xp1 < xMax && yp1 > yMin && yp1 < yMax))
                            gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Blue.R, XColors.Blue.G, XColors.Blue.B), 1), xp0, yp0, xp1, yp1);
                    }
                }

                //drawing holes
                List<RectangleF> alreadyDrawnRectangles = new List<RectangleF>();
                // Supplies one colour entry per borehole type, used as the normal hole fill.
                var positionMaker = Main.getConfiguration().getDefaultBoreholesStemmingColor();
                List<RectangleF> RectanglesAlreadyDrawnF = new List<RectangleF>();
                List<RectangleF> RectanglesToDrawF = new List<RectangleF>();
                List<string> TextToDrawIntoRecs = new List<string>();
                var BoreholesToDraw = Main.getTerrain().BoreholesList;
                // Holes are drawn in list order, before the connection arrows and all text.
                for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                {
                    Borehole b = Main.getTerrain().BoreholesList[i];
                    Vector3 r0 = Mathes.getPointInNewBase(b.Position, new List<Vector3> { BaseX, BaseY, BaseZ }) - center;
                    Vector3 p0 = new Vector3((float)(r0.X * scaleFactor), (float)(r0.Y * scaleFactor), 0);
                    double xp0 = centerX + p0.X;
                    double yp0 = centerY - p0.Y;

                    // The page radius follows the plan scale and two zoom factors. Example:
                    // diameter 0.1, zoom factors 10 and 1 and scale 11 give 0.1 × 10 × 11 / 2 =
                    // 5.5 points.
                    var radious = (b.Diameter * Main.getConfiguration().ZoomBoreholeDiameter * scaleFactor / 2) * Main.PrintPreviewWindow.ZoomHole;

                    //inner color
                    Microsoft.Xna.Framework.Color boreholecolor = positionMaker.First(x => x.type == b.Type).color;
                    // With electronic paths printed, a hole used by any connection, matched by
                    // hole number, takes the colour of the first such connection instead of its
                    // type colour. This check comes before the ghost check, so a connected ghost
                    // hole is filled too.
                    if (Main.EditPath.Connections.Any(x => x.b1.Number == b.Number || x.b2.Number == b.Number) && PrintOptions.printElectronicPath)
                    {
                        Microsoft.Xna.Framework.Color secondcolor = (Main.EditPath.Connections.First(x => x.b1.Number == b.Number || x.b2.Number == b.Number).color);
                        // Holes are tested by the top-left corner of their bounding square rather
                        // than by their centre.
                        if ((xp0 - radious > xMin && xp0 - radious < xMax &&
                        yp0 - radious > yMin && yp0 - radious < yMax))
                            gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(100, secondcolor.R, secondcolor.G, secondcolor.B)), xp0 - radious, yp0 - radious, 2 * radious, 2 * radious);
                    }
                    else
                    if (b.Type != Borehole.typeOfBorehole.Ghost)
                    {
                        if ((xp0 - radious > xMin && xp0 - radious < xMax &&
                            yp0 - radious > yMin && yp0 - radious < yMax))
                            gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(100,
                                boreholecolor.R, boreholecolor.G, boreholecolor.B)),
                                xp0 - radious, yp0 - radious, 2 * radious, 2 * radious);
                    }
                    else
                    {
                        // Ghost holes get no fill; drawGhostX marks them when their centre is
                        // inside the box.
                        if (xp0 > xMin && xp0 < xMax && yp0 > yMin && yp0 < yMax)
                            drawGhostX(xp0, yp0, radious, gfx);
                    }

                    // Every hole, ghosts included, gets a dotted black outline under the same
                    // corner test.
                    if ((xp0 - radious > xMin && xp0 - radious < xMax &&
                        yp0 - radious > yMin && yp0 - radious < yMax))
                        gfx.DrawEllipse(new XPen(XColors.Black, 0.5) { DashStyle = XDashStyle.Dot }, xp0 - radious, yp0 - radious, 2 * radious, 2 * radious);
                }

                // DragConnection
                List<controlDrawString> ControlDrawStrings = new List<controlDrawString>();

                // DragConnectionFlow
                if (Main.DragConnection == null)
                {
                    // Without a flow object one is built from Main.ListAuxDragFlow and stored on
                    // Main, so later tiles reuse it. With nothing to build from, the method
                    // returns here and this tile gets no arrows, labels, times, zones, points,
                    // grid, scale bar or closing sections.
                    if (Main.ListAuxDragFlow.Count > 0)
                        Main.DragConnection = new ElectronicDragConnectionFlow(Main.ListAuxDragFlow, Main);
                    else
                        return;
                }
                var DragConnectionFlow = Main.DragConnection;
                // updatePosition runs on every tile before the list is read, and the list drawn is
                // the flow object's own ListAuxDragFlow.
                DragConnectionFlow.updatePosition();
                var dragFlow = DragConnectionFlow.ListAuxDragFlow;

                // var pen to draw drops
                XPen penDrops = new XPen(XColor.FromArgb(200, 0, 0, 250), 0.7);
                // Connections use a solid blue pen; start markers use the dashed green pen below.
                penDrops.DashStyle = XDashStyle.Solid;

                // var pen to draw time in each hole
                XPen penTimes = new XPen(XColor.FromArgb(200, 0, 250, 0), 0.7);
                penTimes.DashStyle = XDashStyle.Dash;

                // select each dropFlow
                for (int i = 0; i < dragFlow.Count; i++)
                {
                    // drop in glob coord
                    var dco = dragFlow[i];
                    Vector3 fromPosGlob = dco.fromPosition;
                    Vector3 toPosGlob = dco.toPosition;

                    /* first step from glob position of each drop to print coord */ 
                    var r0 = Mathes.getPointInNewBase(fromPosGlob, new List<Vector3> { BaseX, BaseY, BaseZ }) - center;
                    // Both ends of each connection go through the same basis, centre, scale and
                    // flip as the holes.
                    Vector3 fromPosPrint1 = new Vector3((float)(r0.X * scaleFactor), (float)(r0.Y * scaleFactor), 0);
                    var fromXPrint = centerX + fromPosPrint1.X;
                    var fromYPrint = centerY - fromPosPrint1.Y;

                    r0 = Mathes.getPointInNewBase(toPosGlob, new List<Vector3> { BaseX, BaseY, BaseZ }) - center;
                    Vector3 toPosPrint1 = new Vector3((float)(r0.X * scaleFactor), (float)(r0.Y * scaleFactor), 0);
                    var toXPrint = centerX + toPosPrint1.X;
                    // A connection is drawn only when both ends are inside the box, unlike contour
                    // segments, so a connection crossing a tile border appears on neither tile.
                    var toYPrint = centerY - toPosPrint1.Y;

                    // check if in range
                    if ((fromXPrint > xMin && fromXPrint < xMax &&
                        toXPrint > xMin && toXPrint < xMax &&
                        fromYPrint > yMin && fromYPrint < yMax &&
                        toYPrint > yMin && toYPrint < yMax))
                    {
                        // connection line
                        gfx.DrawLine(penDrops, fromXPrint, fromYPrint, toXPrint, toYPrint);

                        // line of direction
                        Vector3 dirDrops = new Vector3((float)(toXPrint - fromXPrint), (float)(toYPrint - fromYPrint), 0);
                        // The unit direction in page coordinates and its 90-degree turn build the
                        // arrowhead: two strokes start at the end point and reach 5 points back
                        // along the direction, spread sideways by the normal.
                        dirDrops.Normalize();
                        Vector3 dirDropsNormal = Mathes.RotationXYbyAnyDegrees(dirDrops, Vector3.Zero, 90);
                        gfx.DrawLine(penDrops, toXPrint, toYPrint, toXPrint - dirDrops.X * 5 + dirDropsNormal.X *5, toYPrint - dirDrops.Y * 5 + dirDropsNormal.Y * 2.5);
                        gfx.DrawLine(penDrops, toXPrint, toYPrint, toXPrint - dirDrops.X * 5 + dirDropsNormal.X * 5, toYPrint - dirDrops.Y * 5 - dirDropsNormal.Y * 2.5);

                        // mean point write time below
                        var centerDrops_X = fromXPrint / 2 + toXPrint / 2;
                        var centerDrops_Y = fromYPrint / 2 + toYPrint / 2;
                        // The interval, rounded to a whole number, is written at the midpoint of
                        // the connection in the number colour chosen in the preview window.
                        gfx.DrawString($"{dco.interval:0}", fontNumber, new XSolidBrush(XColor.FromArgb(200,
                            Main.PrintPreviewWindow.NumberColor.SelectedColor.R, 
                            Main.PrintPreviewWindow.NumberColor.SelectedColor.G,
                            Main.PrintPreviewWindow.NumberColor.SelectedColor.B)), centerDrops_X-size.Width/2, centerDrops_Y);

                        // check if it's initial (draw with green)
                        if (dco.isInitial)
                        {
                            // A starting connection gets a dashed green ring 30 points across
                            // around its start hole, with the starter time written at the ring's
                            // upper right.
                            var diameter = 30;
                            // initial point
                            r0 = Mathes.getPointInNewBase(dco.fromPosition, new List<Vector3> { BaseX, BaseY, BaseZ }) - center;
                            Vector3 p0 = new Vector3((float)(r0.X * scaleFactor), (float)(r0.Y * scaleFactor), 0);

                            // create circle around initial with green
                            gfx.DrawEllipse(penTimes, centerX + p0.X - diameter / 2, centerY - p0.Y- diameter/2, diameter, diameter);

                            // write start time close to initial hole
                            gfx.DrawString($"{dco.starterTime:0}", fontNumber, new XSolidBrush(XColor.FromArgb(200,
                            0, 250, 0)), centerX + p0.X +diameter/2, centerY - p0.Y- diameter / 2);
                        }
                    }
                }

                foreach (Borehole b in BoreholesToDraw)
                {

                    if (PrintOptions.printShowHoleId)
                    {
                        // The label is the hole number, or its label when labels are enabled and
                        // non-empty, plus the path order with its slashes turned into dashes, so
                        // one slash separates the parts. Example: number 12 with PathOrderString
                        // "3/1" prints "12/3-1".
                        this.text = $"{b.Number}";
                        if (PrintOptions.printUseLabel && b.Label != "")
                        {
                            text = b.Label;
                        }
                        if (b.OrderPath > 0)
                        {
                            text += "/" + b.PathOrderString.Replace("/", "-");
                        }
                        // The label is centred above the hole with its baseline one point above
                        // the circle, and is drawn only when its left edge and baseline lie inside
                        // the box.
                        size = gfx.MeasureString(text, fontNumber);

                        Vector3 r0 = Mathes.getPointInNewBase(b.Position, new List<Vector3> { BaseX, BaseY, BaseZ }) - center;
                        Vector3 p0 = new Vector3((float)(r0.X * scaleFactor), (float)(r0.Y * scaleFactor), 0);
                        double xp0 = centerX + p0.X;
                        double yp0 = centerY - p0.Y;

                        var radious = (b.Diameter * Main.getConfiguration().ZoomBoreholeDiameter * scaleFactor / 2) * Main.PrintPreviewWindow.ZoomHole;

                        if ((xp0 - size.Width / 2 > xMin && xp0 - size.Width / 2 < xMax &&
                            yp0 - radious - 1 > yMin && yp0 - radious - 1 < yMax))
                            gfx.DrawString(text, fontNumber, new XSolidBrush(XColor.FromArgb(120, Main.PrintPreviewWindow.NumberColor.SelectedColor.R, Main.PrintPreviewWindow.NumberColor.SelectedColor.G, Main.PrintPreviewWindow.NumberColor.SelectedColor.B)), xp0 - size.Width / 2, yp0 - radious - 1);
                    }

                    // A hole with a negative detonating time is skipped here, losing its time text
                    // and first-hole marker, when its first validity flag is set or none is set.
                    // It continues, with text starting "-", only when the first flag is false and
                    // a later one true. First throws on an empty flag list and the outer catch
                    // ends the tile.
                    if (b.DetonatingTime < 0 && b.IsValidDetonatorAndCharge.First() == true || b.DetonatingTime < 0 && b.IsValidDetonatorAndCharge.Any(x => x == true) == false)
                        continue;
                    Vector3 r1 = Mathes.getPointInNewBase(b.Position, new List<Vector3> { BaseX, BaseY, BaseZ }) - center;
                    Vector3 p1 = new Vector3((float)(r1.X * scaleFactor), (float)(r1.Y * scaleFactor), 0);
                    double xp1 = centerX + p1.X;
                    double yp1 = centerY - p1.Y;

                    var radioHole = (b.Diameter * Main.getConfiguration().ZoomBoreholeDiameter * scaleFactor / 2) * Main.PrintPreviewWindow.ZoomHole;

                    // The main entry is the rounded time when the first flag holds, otherwise "-";
                    // extra detonator values follow after slashes.
                    text = b.IsValidDetonatorAndCharge.First() == true ? String.Format("{0:0}", b.DetonatingTime) : "-";

                    bool draw = false;

                    // Extra electronic detonators at position -1 belong to the main entry and show
                    // their own in-hole times. Example: main time 100 and one electronic extra at
                    // 42 give "100/42".
                    if (b.ExtraDetonators.Any(x => x.position == -1 && x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic) && PrintOptions.extraDetsShowTime)
                    {
                        var extraDetsConnectedTo1 = b.ExtraDetonators.Where(x => x.position == -1 && x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic).ToList();
                        for (int ii = 0; ii < extraDetsConnectedTo1.Count; ii++)
                        {
                            text += "/" + String.Format("{0:0}", extraDetsConnectedTo1[ii].detonator.TimeInhole);
                        }
                    }
                    // Other extra detonators at position -1 are shown relative to the in-hole
                    // detonator, as the main time plus the difference of in-hole times. Example:
                    // time 100, in-hole 500 and extra 525 give "100/125". Without an in-hole
                    // detonator, or with a negative time, only their count is added, such as
                    // "(+2)".
                    if (b.ExtraDetonators.Any(x => x.position == -1 && !(x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic)) && PrintOptions.extraDetsShowTime)
                    {
                        var extraDetsConnectedTo1 = b.ExtraDetonators.Where(x => x.position == -1 && !(x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic)).ToList();
                        if (b.InholeDetonator != null)
                        {
                            if (b.DetonatingTime > -1)
                            {
                                for (int ii = 0; ii < extraDetsConnectedTo1.Count; ii++)
                                {
                                    text += "/" + String.Format("{0:0}", b.DetonatingTime + (extraDetsConnectedTo1[ii].detonator.TimeInhole - b.InholeDetonator.TimeInhole));
                                }
                            }
                            else
                            {
                                text += "(+" + String.Format("{0:0}", extraDetsConnectedTo1.Count) + ")";
                            }
                        }
                        else
                        {
                            text += "(+" + String.Format("{0:0}", extraDetsConnectedTo1.Count) + ")";
                        }
                    }
                    // The main entry is centred under the hole, its anchor two radii plus half a
                    // text height below the centre, when printing times is enabled and that anchor
                    // is inside the box.
                    if (PrintOptions.printDetonatingTime &&
                        xp1 - size.Width / 2 > xMin && xp1 - size.Width / 2 < xMax &&
                        yp1 + 2 * radioHole + size.Height / 2 > yMin && yp1 + 2 * radioHole + size.Height / 2 < yMax)
                    {
                        size = gfx.MeasureString(text, fontMain);
                        gfx.DrawString(text, fontMain, new
                            XSolidBrush(XColor.FromArgb(150,
                            Main.PrintPreviewWindow.MainColor.SelectedColor.R,
                            Main.PrintPreviewWindow.MainColor.SelectedColor.G,
                            Main.PrintPreviewWindow.MainColor.SelectedColor.B)),
                            (float)(xp1 - size.Width / 2),
                            (float)(yp1 + 2 * radioHole + size.Height / 2));
                        // draw records that the main entry was printed; deck entries follow only
                        // then.
                        draw = true;
                    }
                    if (draw)
                        for (int i = 0; i < b.Deck.Count; i++)
                        {
                            // Decks and extra detonator positions are counted in opposite orders:
                            // deck i matches extra detonators whose position is Count - 1 - i.
                            // Example: with three decks, deck 0 pairs with position 2 and deck 2
                            // with position 0. Decks beyond DecksAux are skipped.
                            int controlGetDeck = b.Deck.Count - 1 - i;
                            if (i < b.DecksAux.Count && controlGetDeck >= 0)
                            {
                                // Validity flags are offset by one because index 0 belongs to the
                                // main entry, so deck i reads flag i + 1.
                                text = b.IsValidDetonatorAndCharge[i + 1] == true ? String.Format("{0:0}", b.Deck[i].detonatingTime) : "-";

                                if (b.ExtraDetonators.Any(x => x.position == controlGetDeck && x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic) && PrintOptions.extraDetsShowTime)
                                {
                                    var extraDetsConnectedTo1 = b.ExtraDetonators.Where(x => x.position == controlGetDeck && x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic).ToList();
                                    for (int ii = 0; ii < extraDetsConnectedTo1.Count; ii++)
                                    {
                                        text += "/" + String.Format("{0:0}", extraDetsConnectedTo1[ii].detonator.TimeInhole);
                                    }
                                }

                                if (b.ExtraDetonators.Any(x => x.position == controlGetDeck && !(x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic)) && PrintOptions.extraDetsShowTime)
                                {
                                    var extraDetsConnectedTo1 = b.ExtraDetonators.Where(x => x.position == controlGetDeck && !(x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic)).ToList();
                                    if(b.Deck[i].detonatingTime > -1)
                                    {
                                        for (int ii = 0; ii < extraDetsConnectedTo1.Count; ii++)
                                        {
                                            // A failure while building one extra detonator's value
                                            // is swallowed, so the rest of the deck text and the
                                            // other decks still print.
                                            try
                                            {
                                                text += "/" + String.Format("{0:0}", b.Deck[i].detonatingTime + (extraDetsConnectedTo1[ii].detonator.TimeInhole - b.Deck[i].Detonator.TimeInhole));
                                            }
                                            catch 
                                            {
                                              //unprevented error
                                            }

                                        }
                                    }
                                    else
                                    {
                                        text += "(+" + String.Format("{0:0}", extraDetsConnectedTo1.Count) + ")";
                                    }
                                }

                                if (PrintOptions.printDetonatingTime)
                                {
                                    size = gfx.MeasureString(text, fontMain);
                                    // Each deck line sits 0.8 of a text height below the previous
                                    // one, under the main entry; deck lines have no clipping test
                                    // of their own.
                                    gfx.DrawString(text, fontMain, new XSolidBrush(XColor.FromArgb(150,
                                        Main.PrintPreviewWindow.MainColor.SelectedColor.R,
                                        Main.PrintPreviewWindow.MainColor.SelectedColor.G,
                                        Main.PrintPreviewWindow.MainColor.SelectedColor.B)),
                                        (float)(xp1 - size.Width / 2),
                                        (float)(yp1 + 2 * radioHole + size.Height / 2 + (size.Height * 0.8) * (i + 1)));
                                }
                            }
                        }
                    // The first borehole gets a green ring at twice the hole radius with four
                    // ticks from 1.5 to 2.5 radii along each axis, drawn only when its centre is
                    // inside the box.
                    if (b.FirstBorehole && xp1 > xMin && xp1 < xMax && yp1 > yMin && yp1 < yMax)
                    {
                        gfx.DrawEllipse(new XPen(XColor.FromArgb(120, XColors.Green.R, XColors.Green.G, XColors.Green.B), 0.5), xp1 - radioHole * 2, yp1 - radioHole * 2, 4 * radioHole, 4 * radioHole);
                        gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Green.R, XColors.Green.G, XColors.Green.B), 0.5), xp1, yp1 - 2.5 * radioHole, xp1, yp1 - 1.5 * radioHole);
                        gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Green.R, XColors.Green.G, XColors.Green.B), 0.5), xp1, yp1 + 2.5 * radioHole, xp1, yp1 + 1.5 * radioHole);
                        gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Green.R, XColors.Green.G, XColors.Green.B), 0.5), xp1 - 2.5 * radioHole, yp1, xp1 - 1.5 * radioHole, yp1);
                        gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Green.R, XColors.Green.G, XColors.Green.B), 0.5), xp1 + 2.5 * radioHole, yp1, xp1 + 1.5 * radioHole, yp1);
                    }
                }

                //drawing zones
                if (PrintOptions.printZones)
                {
                    XPen penGeo = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                    penGeo.DashStyle = XDashStyle.Solid;
                    for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                    {
                        // Zones use their own colour at low opacity for both outline and label,
                        // and are not clipped to the box.
                        var itemPoint = Main.getTerrain().GeometricalZone[i].Drawpoints.Select(x => x.sphere.Position).ToList();
                        var tempColor = Main.getTerrain().GeometricalZone[i].mycolor;

                        penGeo = new XPen(XColor.FromArgb(50, tempColor.R, tempColor.G, tempColor.B), 1);
                        penGeo.DashStyle = XDashStyle.Solid;
                        // The label is centred horizontally on the centre of the zone's points,
                        // mapped like any other point.
                        Vector3 centerPoly = Mathes.getCenterOfPoints(itemPoint);

                        Vector3 rCenter = Mathes.getPointInNewBase(centerPoly, new List<Vector3> { BaseX, BaseY, BaseZ }) - center;
                        var r0 = new Vector3((float)(rCenter.X * scaleFactor), (float)(rCenter.Y * scaleFactor), 0);
                        var xCenter = centerX + r0.X;
                        var yCenter = centerY - r0.Y;

                        size = gfx.MeasureString(Main.getTerrain().GeometricalZone[i].label, fontCalibri10Regular);
                        gfx.DrawString(Main.getTerrain().GeometricalZone[i].label, fontCalibri10Regular, new XSolidBrush(XColor.FromArgb(50, tempColor.R, tempColor.G, tempColor.B)), xCenter - size.Width / 2, yCenter);

                        // The modulo on the next index joins the last point back to the first, so
                        // every zone is drawn as a closed polygon.
                        for (int j = 0; j < itemPoint.Count; j++)
                        {
                            Vector3 r1 = Mathes.getPointInNewBase(itemPoint[j % itemPoint.Count], new List<Vector3>() { BaseX, BaseY, BaseZ }) - center;
                            Vector3 r2 = Mathes.getPointInNewBase(itemPoint[(j + 1) % itemPoint.Count], new List<Vector3>() { BaseX, BaseY, BaseZ }) - center;
                            Vector3 p0 = new Vector3((float)(r1.X * scaleFactor), (float)(r1.Y * scaleFactor), 0);
                            Vector3 p1 = new Vector3((float)(r2.X * scaleFactor), (float)(r2.Y * scaleFactor), 0);
                            double xp0 = centerX + p0.X;
                            double yp0 = centerY - p0.Y;
                            double xp1 = centerX + p1.X;
                            double yp1 = centerY - p1.Y;
                            gfx.DrawLine(penGeo, xp0, yp0, xp1, yp1);
                        }
                    }
                }

                //drawing points
                if (PrintOptions.printPoints)
                {
                    XPen penGeo = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                    penGeo.DashStyle = XDashStyle.Solid;
                    for (int i = 0; i < Main.getTerrain().GeometricalPoints.Count; i++)
                    {
                        Vector3 r1 = Mathes.getPointInNewBase(Main.getTerrain().GeometricalPoints[i].sphere.Position, new List<Vector3> { BaseX, BaseY, BaseZ }) - center;
                        Vector3 p0 = new Vector3((float)(r1.X * scaleFactor), (float)(r1.Y * scaleFactor), 0);
                        double xp0 = centerX + p0.X;
                        double yp0 = centerY - p0.Y;
                        // The marker radius comes straight from the configuration in page points,
                        // so it does not change with the plan scale; points are not clipped
                        // either.
                        double radGeo = Main.getConfiguration().RadioGeometricalZonePrint;
                        gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(80, 232, 68, 0)), xp0 - radGeo, yp0 - radGeo, 2 * radGeo, 2 * radGeo);
                    }
                }

                //drawing grids
                if (PrintOptions.grid)
                {
                    // The selected index picks the grid spacing in world units: 1, 5, 10, 15, 20,
                    // 25, 50 or 100, and any other index keeps 10.
                    double gridColor = 10;
                    switch (PrintOptions.gridIndex)
                    {
                        case 0:
                            gridColor = 1;
                            break;
                        case 1:
                            gridColor = 5;
                            break;
                        case 2:
                            gridColor = 10;
                            break;
                        case 3:
                            gridColor = 15;
                            break;
                        case 4:
                            gridColor = 20;
                            break;
                        case 5:
                            gridColor = 25;
                            break;
                        case 6:
                            gridColor = 50;
                            break;
                        case 7:
                            gridColor = 100;
                            break;
                    }
                    // Grid lines run through the tile's page centre along the north arrow
                    // direction cvec and across it along perp.
                    Vector3 origin = new Vector3((float)centerX, (float)centerY, 0);
                    Vector3 perp = Mathes.RotationXYbyAnyDegrees(cvec, Vector3.Zero, 90);
                    // idx is how many lines fit on each side of the centre. Example: page width
                    // 842, scale 14 and spacing 10 give ceil(757.8 / 14 / 10 / 2) = ceil(2.71) =
                    // 3, so i runs from -3 to 3.
                    int idx = (int)Math.Ceiling((page.Width * 0.9) / scaleFactor / (gridColor) / 2);
                    XPen gridPen = new XPen(XColor.FromArgb(100, System.Drawing.Color.LightBlue.R, System.Drawing.Color.LightBlue.G, System.Drawing.Color.LightBlue.B), 1);
                    gridPen.DashStyle = XDashStyle.Dash;

                    // The frame rectangle: corner top-left, corner2 bottom-left, corner3 top-right
                    // and corner4 bottom-right, matching the frame edges drawn above.
                    Vector3 corner = new Vector3((float)(page.Width * 0.05), (float)actualLine, 0);
                    Vector3 corner2 = new Vector3((float)(page.Width * 0.05), (float)(page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2), 0);
                    Vector3 corner3 = new Vector3((float)(page.Width * 0.95), (float)actualLine, 0);
                    Vector3 corner4 = new Vector3((float)(page.Width * 0.95), (float)(page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2), 0);


                    List<RectangleF> rectTextNumber = new List<RectangleF>();

                    text = $"Drilling Plan";
                    text = Translation.getTranslation(text, Main);
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    // Label rectangles collect here so coordinate labels are not placed over one
                    // another; the first entry reserves the space of the translated "Drilling
                    // Plan" text just above the frame's top-left corner.
                    rectTextNumber.Add(new RectangleF((float)(page.Width * 0.05), (float)(actualLine - size.Height), (float)size.Width, (float)size.Height));

                    // First family: lines parallel to cvec, stepped along perp by spacing × scale
                    // page points.
                    for (int i = -idx; i <= idx; i++)
                    {
                        // see line in y direction
                        List<Vector3> ListaPontosLinhas = new List<Vector3>();
                        Vector3 ponto1 = origin + perp * (float)(i * (gridColor) * scaleFactor);
                        Vector3 ponto2 = origin + perp * (float)(i * (gridColor) * scaleFactor) + cvec;

                        var intersectionTemp1 = Mathes.getIntersectionTwoLines2D(ponto1, ponto2, corner, corner2);
                        if (!intersectionTemp1.isSingular && Mathes.verifyIfPointIsInsideLineSegment(corner, corner2, intersectionTemp1.intersection))
                            ListaPontosLinhas.Add(intersectionTemp1.intersection);
                        var intersectionTemp2 = Mathes.getIntersectionTwoLines2D(ponto1, ponto2, corner, corner3);
                        if (!intersectionTemp2.isSingular && Mathes.verifyIfPointIsInsideLineSegment(corner, corner3, intersectionTemp2.intersection))
                            ListaPontosLinhas.Add(intersectionTemp2.intersection);
                        var intersectionTemp3 = Mathes.getIntersectionTwoLines2D(ponto1, ponto2, corner4, corner3);
                        if (!intersectionTemp3.isSingular && Mathes.verifyIfPointIsInsideLineSegment(corner4, corner3, intersectionTemp3.intersection))
                            ListaPontosLinhas.Add(intersectionTemp3.intersection);
                        var intersectionTemp4 = Mathes.getIntersectionTwoLines2D(ponto1, ponto2, corner4, corner2);
                        if (!intersectionTemp4.isSingular && Mathes.verifyIfPointIsInsideLineSegment(corner4, corner2, intersectionTemp4.intersection))
                            ListaPontosLinhas.Add(intersectionTemp4.intersection);
                        // A line is drawn only when exactly two frame edges give an intersection
                        // on their segment; fewer means the line misses the frame, and any other
                        // count skips the line.
                        if (ListaPontosLinhas.Count == 2)
                        {
                            gfx.DrawLine(gridPen, ListaPontosLinhas[0].X, ListaPontosLinhas[0].Y, ListaPontosLinhas[1].X, ListaPontosLinhas[1].Y);
                            // The label goes at the upper end of the line, the end with the
                            // smaller page Y.
                            if (ListaPontosLinhas[0].Y < ListaPontosLinhas[1].Y)
                            {
                                // The page point is mapped back: basis X is center.X plus the page
                                // offset over scale and basis Y is center.Y minus it, then
                                // getPointInCanonicBase returns world coordinates and the first
                                // initial coordinate is added. Example: at scale 14, an end 140
                                // points right of the page centre is center.X + 10 in the basis.
                                Vector3 diff1 = new Vector3((float)(center.X - (origin.X - ListaPontosLinhas[0].X) / scaleFactor),
                                    (float)(center.Y - (ListaPontosLinhas[0].Y - origin.Y) / scaleFactor), 0);
                                diff1 = Mathes.getPointInCanonicBase(diff1, new List<Vector3>() { BaseX, BaseY, BaseZ });
                                text = $"{diff1.X + Main.getConfiguration().getInitialCoordinates()[0]:#,0}";
                                size = gfx.MeasureString(text, fontArial6Regular);
                                RectangleF newRec = new RectangleF((float)(ListaPontosLinhas[0].X - size.Width / 2), (float)(ListaPontosLinhas[0].Y - 2 - size.Height), (float)(size.Width), (float)(size.Height));
                                // Only ends on the top edge are labelled, where Y less 2 is above
                                // actualLine, and only when the label box clears every earlier
                                // one.
                                if (!rectTextNumber.Any(x => x.IntersectsWith(newRec)) && ListaPontosLinhas[0].Y - 2 < actualLine)
                                {
                                    // Labels print only on top tiles, while the rectangle is still
                                    // reserved on the other tiles.
                                    if (position == "00" || position == "01")
                                    {
                                        gfx.DrawString(text, fontArial6Regular, XBrushes.Black, ListaPontosLinhas[0].X - size.Width / 2, ListaPontosLinhas[0].Y - 2);
                                    }
                                    rectTextNumber.Add(newRec);
                                }
                            }
                            else
                            {
                                Vector3 diff1 = new Vector3((float)(center.X - (origin.X - ListaPontosLinhas[1].X) / scaleFactor),
                                    (float)(center.Y - (ListaPontosLinhas[1].Y - origin.Y) / scaleFactor), 0);
                                diff1 = Mathes.getPointInCanonicBase(diff1, new List<Vector3>() { BaseX, BaseY, BaseZ });
                                text = $"{diff1.X + Main.getConfiguration().getInitialCoordinates()[0]:#,0}";
                                size = gfx.MeasureString(text, fontArial6Regular);
                                RectangleF newRec = new RectangleF((float)(ListaPontosLinhas[1].X - size.Width / 2), (float)(ListaPontosLinhas[1].Y - 2 - size.Height), (float)(size.Width), (float)(size.Height));
                                if (!rectTextNumber.Any(x => x.IntersectsWith(newRec)) && ListaPontosLinhas[1].Y - 2 < actualLine)
                                {

                                    if (position == "00" || position == "01")
                                    {
                                        gfx.DrawString(text, fontArial6Regular, XBrushes.Black, ListaPontosLinhas[1].X - size.Width / 2, ListaPontosLinhas[1].Y - 2);
                                    }
                                    rectTextNumber.Add(newRec);
                                }
                            }
                        }
                    }
                    // Second family: lines parallel to perp, stepped along cvec by spacing × scale
                    // page points.
                    for (int i = -idx; i <= idx; i++)
                    {
                        //see line in x direction
                        List<Vector3> ListaPontosLinhas2 = new List<Vector3>();
                        Vector3 ponto3 = origin + cvec * (float)(i * (gridColor) * scaleFactor);
                        Vector3 ponto4 = origin + cvec * (float)(i * (gridColor) * scaleFactor) + perp;

                        var intersectionTemp1 = Mathes.getIntersectionTwoLines2D(ponto3, ponto4, corner, corner2);
                        if (!intersectionTemp1.isSingular && Mathes.verifyIfPointIsInsideLineSegment(corner, corner2, intersectionTemp1.intersection))
                            ListaPontosLinhas2.Add(intersectionTemp1.intersection);
                        var intersectionTemp2 = Mathes.getIntersectionTwoLines2D(ponto3, ponto4, corner, corner3);
                        if (!intersectionTemp2.isSingular && Mathes.verifyIfPointIsInsideLineSegment(corner, corner3, intersectionTemp2.intersection))
                            ListaPontosLinhas2.Add(intersectionTemp2.intersection);
                        var intersectionTemp3 = Mathes.getIntersectionTwoLines2D(ponto3, ponto4, corner4, corner3);
                        if (!intersectionTemp3.isSingular && Mathes.verifyIfPointIsInsideLineSegment(corner4, corner3, intersectionTemp3.intersection))
                            ListaPontosLinhas2.Add(intersectionTemp3.intersection);
                        var intersectionTemp4 = Mathes.getIntersectionTwoLines2D(ponto3, ponto4, corner4, corner2);
                        if (!intersectionTemp4.isSingular && Mathes.verifyIfPointIsInsideLineSegment(corner4, corner2, intersectionTemp4.intersection))
                            ListaPontosLinhas2.Add(intersectionTemp4.intersection);

                        if (ListaPontosLinhas2.Count == 2)
                        {
                            gfx.DrawLine(gridPen, ListaPontosLinhas2[0].X, ListaPontosLinhas2[0].Y, ListaPontosLinhas2[1].X, ListaPontosLinhas2[1].Y);
                            if (ListaPontosLinhas2[0].X < ListaPontosLinhas2[1].X)
                            {
                                Vector3 diff1 = new Vector3((float)(center.X - (origin.X - ListaPontosLinhas2[0].X) / scaleFactor),
                                    (float)(center.Y - (ListaPontosLinhas2[0].Y - origin.Y) / scaleFactor), 0);
                                diff1 = Mathes.getPointInCanonicBase(diff1, new List<Vector3>() { BaseX, BaseY, BaseZ });
                                // These lines are labelled with the world Y value plus the second
                                // initial coordinate at their left end.
                                text = $"{diff1.Y + Main.getConfiguration().getInitialCoordinates()[1]:#,0}";
                                size = gfx.MeasureString(text, fontArial6Regular);

                                RectangleF newRec = new RectangleF((float)(ListaPontosLinhas2[0].X + 1), (float)(ListaPontosLinhas2[0].Y - 2 - size.Height), (float)(size.Width), (float)(size.Height));
                                // A label is kept only when its end is on the left edge, X less 1
                                // being left of 5% of page width, and its box clears earlier ones.
                                if (!rectTextNumber.Any(x => x.IntersectsWith(newRec)) && ListaPontosLinhas2[0].X - 1 < page.Width * 0.05)
                                {
                                    // Printing is limited to left tiles, mirroring the top-tile
                                    // rule of the first family.
                                    if (position == "00" || position == "10")
                                    {
                                        gfx.DrawString(text, fontArial6Regular, XBrushes.Black, ListaPontosLinhas2[0].X + 1, ListaPontosLinhas2[0].Y - 2);
                                    }
                                    rectTextNumber.Add(newRec);
                                }
                            }
                            else
                            {
                                Vector3 diff1 = new Vector3((float)(center.X - (origin.X - ListaPontosLinhas2[1].X) / scaleFactor),
                                    (float)(center.Y - (ListaPontosLinhas2[1].Y - origin.Y) / scaleFactor), 0);
                                diff1 = Mathes.getPointInCanonicBase(diff1, new List<Vector3>() { BaseX, BaseY, BaseZ });
                                text = $"{diff1.Y + Main.getConfiguration().getInitialCoordinates()[1]:#,0}";
                                size = gfx.MeasureString(text, fontArial6Regular);
                                RectangleF newRec = new RectangleF((float)(ListaPontosLinhas2[1].X + 1), (float)(ListaPontosLinhas2[1].Y - 2 - size.Height), (float)(size.Width), (float)(size.Height));
                                if (!rectTextNumber.Any(x => x.IntersectsWith(newRec)) && ListaPontosLinhas2[1].X - 1 < page.Width * 0.05)
                                {
                                    if (position == "00" || position == "10")
                                    {
                                        gfx.DrawString(text, fontArial6Regular, XBrushes.Black, ListaPontosLinhas2[1].X + 1, ListaPontosLinhas2[1].Y - 2);
                                    }


                                    rectTextNumber.Add(newRec);
                                }
                            }
                        }
                    }
                }

                //drawing scale
                if (PrintOptions.scale && position == "10")
                {
                    // The scale bar is drawn only on the bottom-left tile, starting 10 points
                    // inside the frame's left edge and one text height plus 10 points above its
                    // bottom.
                    double xdraw = page.Width * 0.05 + 10;
                    double ydraw = (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2) - 10 - fontCalibri10Regular.GetHeight();
                    double sumOfDiv = 1;
                    double width = 5 * sumOfDiv * scaleFactor;
                    // Each segment covers 5 × sumOfDiv world units, and sumOfDiv grows until a
                    // segment is at least 2% of page width. Example: scale 2 on an 842-point page
                    // needs 16.84 points, so sumOfDiv reaches 2 and segments are 20 points for 10
                    // units.
                    while (width < page.Width * 0.02)
                    {
                        sumOfDiv++;
                        width = 5 * sumOfDiv * scaleFactor;
                    }
                    int i = 1;
                    bool stop = true;
                    while (stop)
                    {
                        // Segments are added until the next would end past 20% of page width, but
                        // the first is always drawn. Example: from x 52.1 with 20-point segments
                        // on an 842-point page, ends 72 to 152 fit under 168.4 and the sixth would
                        // end at 172, so five segments labelled 10 to 50 appear.
                        if (xdraw + width > page.Width * 0.20 && i > 1)
                            stop = false;
                        else
                        {
                            // Even segments are filled black and odd ones outlined; each is
                            // labelled with its cumulative distance at its right end, and the
                            // first also gets a 0 at its left end.
                            if (i % 2 == 0)
                                gfx.DrawRectangle(XBrushes.Black, xdraw, ydraw, width, fontCalibri10Regular.GetHeight());
                            else
                                gfx.DrawRectangle(XPens.Black, xdraw, ydraw, width, fontCalibri10Regular.GetHeight());

                            text = String.Format("{0:#,0}", 5 * sumOfDiv * i);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                            gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, width + xdraw - size.Width / 2, ydraw - 3);
                            if (i == 1)
                            {
                                text = String.Format("0");
                                size = gfx.MeasureString(text, fontCalibri10Regular);
                                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, xdraw - size.Width / 2, ydraw - 3);
                            }
                            xdraw += width;
                            i++;
                        }
                    }
                }

                // The bottom-right tile finishes with the toe information and the legend; the
                // top-right tile gets the comment block.
                if (position == "11")
                {
                    drawToeInfo(page);
                    drawLegend(page, 2);
                }
                if (position == "01")
                    drawComment(page);
            }
            catch { }
        }
    }
}
