/*
 * Draws the drilling-plan page of the PDF report: a framed plan view of the terrain's boreholes,
 * with optional contour lines, crest and toe, zones, points, coordinate grid, scale bar and north
 * arrow. It first picks an in-plane base: a best-fit axis, a configured azimuth, or the world
 * axes. It expresses every drawable position in that base and derives one centre and one scale
 * from their extent. Every layer is then mapped to the page through the same centre, scale and
 * Y-flip chain. State is shared with the rest of createPDF through gfx, the actualLine cursor,
 * actualPage, the reusable text and size fields and the fonts, and the same page is passed on to
 * drawToeInfo, drawLegend and drawComment at the end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.Xna.Framework;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.General_Class;
using static System.Net.WebRequestMethods;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Database;
using System.Windows.Forms.DataVisualization.Charting;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using System.Diagnostics.CodeAnalysis;

namespace WinFormsGraphicsDevice.Class.SaveFiles

{
    public partial class createPDF
    {
        /// <summary>
        /// Renders the plan onto page, or onto a freshly added landscape page when not previewing,
        /// and does nothing when the terrain has no boreholes. Layers are drawn in a fixed order:
        /// contours, crest and toe, holes, zones, points, grid, scale. Each later layer is painted
        /// on top of the earlier ones.
        /// </summary>
        private void drawDrillingPlan(PdfPage page)
        {
            // Every step runs inside one try block, so an exception anywhere stops the page at
            // that point and whatever was already drawn stays on it.
            try
            {
                // With no boreholes nothing is drawn, no page is added and actualPage is not
                // touched.
                if (Main.getTerrain().BoreholesList.Count < 1)
                {
                    return;
                }

                // In preview mode the caller's page and the already bound gfx are used as they
                // are. Otherwise the page argument is replaced by a new page sized by
                // myPdfSizePlan and turned to landscape, and gfx is rebound to it before any
                // drawing happens.
                if (!isPreview)
                {
                    page = document.AddPage();
                    page.Size = myPdfSizePlan;
                    page.Orientation = PdfSharp.PageOrientation.Landscape;
                    gfx = XGraphics.FromPdfPage(page);
                }

                // The header is drawn first; the title, the frame and every layer below are placed
                // relative to actualLine as it stands after this call.
                drawHeadInfo(page, false);

                // actualPage advances only when at least one of these six other report sections is
                // enabled; with all of them off it stays unchanged.
                if (PrintOptions.explosiveOrdering || PrintOptions.accessoriesOrdering || PrintOptions.blastResume || PrintOptions.comments ||
                    PrintOptions.chargeRuleDesign || PrintOptions.boreholeInformation)
                {
                    actualPage++;
                }


                // The title is translated before it is measured. Its baseline sits at actualLine,
                // and actualLine then moves 3 points down to become the top edge of the frame.
                text = "Drilling Plan";
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);

                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.05, actualLine);
                actualLine += 3;

                // The frame spans 5% to 95% of the page width, and runs from actualLine down to
                // 96% of the page height less two small-font line heights. The same four bounds
                // are reused below for clipping, centring, the grid and the scale bar.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2); // footer
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2); // footer
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);


                // updating config
                Vector3 baseX = Vector3.UnitX;
                // The base starts as the world axes, which is what stays in use when there are
                // three holes or fewer.
                Vector3 baseY = Vector3.UnitY;
                Vector3 baseZ = Vector3.UnitZ;


                // trying to find best configuration
                #region
                if (Main.getTerrain().BoreholesList.Count > 3 && PrintOptions.useBestNorth)
                {
                    // Best-fit orientation starts from the hole positions reduced by
                    // ConvexHull.getPoly. When each layer is printed, every crest, toe, zone
                    // vertex and geometric point is added to them, so the chosen axis accounts for
                    // everything that can appear on the plan.
                    List<Vector3> pointsToFit = Main.getTerrain().BoreholesList.Select(x => x.Position).ToList();
                    pointsToFit = ConvexHull.getPoly(pointsToFit);
                    if (PrintOptions.crestAndToe)
                    {
                        pointsToFit.AddRange(Main.getTerrain().CrestAndToe.Crest);
                        pointsToFit.AddRange(Main.getTerrain().CrestAndToe.Toe);
                    }

                    if (PrintOptions.printZones)
                    {
                        for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                        {
                            GeometricalZone myZone = Main.getTerrain().GeometricalZone[i];
                            pointsToFit.AddRange(myZone.Drawpoints.Select(x => x.sphere.Position).ToList());
                        }
                    }

                    if (PrintOptions.printPoints)
                    {
                        for (int i = 0; i < Main.getTerrain().GeometricalPoints.Count; i++)
                        {
                            DrawPoint dp = Main.getTerrain().GeometricalPoints[i];
                            pointsToFit.Add(dp.sphere.Position);
                        }
                    }

                    // Searches every pair of points for the greatest major separation, the larger
                    // of |dx| and |dy| rounded to 3 decimals. Example: for (0,0), (10,2) and (3,9)
                    // the pairs score 10, 9 and 7, so (0,0)-(10,2) wins. The search is quadratic
                    // in the number of points.
                    int bestIndexA = 0;
                    int bestIndexB = 0;
                    // Any pair's rounded score is non-negative, so the first pair examined always
                    // beats these starting values and becomes the initial best.
                    double bestMax = -100000;
                    double bestMin = 1000000;
                    for (int i = 0; i < pointsToFit.Count - 1; i++)
                    {
                        for (int j = i + 1; j < pointsToFit.Count; j++)
                        {
                            Vector3 a1 = pointsToFit[i];
                            Vector3 a2 = pointsToFit[j];
                            double distMax = Math.Round(Math.Max(Math.Abs(a1.X - a2.X), Math.Abs(a1.Y - a2.Y)), 3);
                            double distMin = Math.Round(Math.Min(Math.Abs(a1.X - a2.X), Math.Abs(a1.Y - a2.Y)), 3);
                            if (distMax > bestMax)
                            {
                                bestMax = distMax;
                                bestIndexA = i;
                                bestIndexB = j;
                                bestMin = distMin;

                            }
                            else if (Math.Abs(distMax - bestMax) < 0.01)
                            {
                                // On a near tie, within 0.01 of the current best, the pair with
                                // the smaller minor separation wins, meaning the one lying closer
                                // to a world axis. Example: best (10, 4) followed by (9.995, 1) is
                                // replaced, and bestMax becomes 9.995.
                                if (distMin < bestMin)
                                {
                                    bestMax = distMax;
                                    bestIndexA = i;
                                    bestIndexB = j;
                                    bestMin = distMin;
                                }
                            }

                        }

                    }

                    // The winning pair's direction, flattened to the horizontal plane, becomes
                    // baseX. baseY is baseX turned a quarter turn counterclockwise, because
                    // Cross(UnitZ, (x, y, 0)) = (-y, x, 0).
                    baseX = pointsToFit[bestIndexB] - pointsToFit[bestIndexA];
                    baseX.Z = 0;
                    baseX.Normalize();
                    baseY = Vector3.Cross(Vector3.UnitZ, baseX);
                    baseY.Normalize();
                    baseZ = Vector3.UnitZ;

                    // Each axis is then flipped on its own so that baseX.X and baseY.Y are not
                    // negative. Example: baseX (-0.6, 0.8) gives baseY (-0.8, -0.6); both flips
                    // apply, leaving baseX (0.6, -0.8) and baseY (0.8, 0.6), which are still
                    // perpendicular.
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
                    // Without best fit, but with more than three holes, both axes are rotated in
                    // the XY plane about the origin by PrintOptions.printAzimuthValue degrees.
                    baseX = Mathes.RotationXYbyAnyDegrees(baseX, Vector3.Zero, PrintOptions.printAzimuthValue);
                    baseY = Mathes.RotationXYbyAnyDegrees(baseY, Vector3.Zero, PrintOptions.printAzimuthValue);

                }

                double angle = Mathes.angleBetweenVectors(Vector3.UnitY, baseY);
                #endregion




                // trying to draw north
                #region
                Vector3 northDirection = new Vector3(-baseY.X, -baseY.Y, 0);
                // The north arrow direction is baseY mirrored and read directly as a page
                // direction. With the world base it is (0, -1), which points up the page because
                // page Y grows downward.
                northDirection.Normalize();
                // The arrow's base point sits 5% of the page height right of the frame's left edge
                // and below the frame top, and its tip lies 3% of the page height further along
                // the north direction. For a 595-point-high page that is about 29.75 points in and
                // 17.85 points long.
                Vector3 firstPoint = new Vector3((float)(page.Width * 0.05 + page.Height * 0.05), (float)(actualLine + page.Height * 0.05), 0);
                Vector3 secondPoint = firstPoint + northDirection * (float)(page.Height * 0.03);
                // direction is the unit north vector on the page. The grid below reuses it and its
                // perpendicular as the directions of its two line families.
                Vector3 direction = secondPoint - firstPoint;
                direction.Normalize();
                Vector3 perpendicular = Mathes.RotationXYbyAnyDegrees(direction, Vector3.Zero, 90);
                // The two base corners lie 0.2% of the page height to either side of the base
                // point, making a narrow triangle. The int casts truncate all three corners to
                // whole points.
                Vector3 baseA = firstPoint + perpendicular * (float)(page.Height * 0.002);
                Vector3 baseB = firstPoint - perpendicular * (float)(page.Height * 0.002);
                List<System.Drawing.Point> desenho = new List<System.Drawing.Point>() {new System.Drawing.Point((int)secondPoint.X, (int)secondPoint.Y),
                                                         new System.Drawing.Point((int)baseA.X, (int)baseA.Y),
                                                         new System.Drawing.Point((int)baseB.X, (int)baseB.Y)};

                gfx.DrawPolygon(XBrushes.Black, desenho.Select(point => new XPoint(point.X, point.Y)).ToArray(), XFillMode.Alternate);


                text = "N";
                size = gfx.MeasureString(text, fontCalibri10Bold);

                // The N is centred horizontally on the arrow tip, with its baseline one point
                // above the tip.
                Vector3 wordPosition = secondPoint + new Vector3((float)(-size.Width / 2), -1, 0);

                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, wordPosition.X, wordPosition.Y);
                #endregion

                // updating bases
                baseX.Normalize();
                baseY.Normalize();
                baseZ.Normalize();

                // changing the references in a new axis (rotating)
                List<Vector3> points = Main.getTerrain().BoreholesList.Select(x => Mathes.getPointInNewBase(x.Position, new List<Vector3>() { baseX, baseY, baseZ })).ToList();

                // points gathers everything whose extent decides the scale and centre, all
                // expressed in the chosen base. Hole collars are always included; crest, toe, zone
                // vertices and geometric points are included only when their layer is printed.
                if (PrintOptions.crestAndToe)
                {
                    points.AddRange(Main.getTerrain().CrestAndToe.Crest.Select(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ })).ToList());
                    points.AddRange(Main.getTerrain().CrestAndToe.Toe.Select(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ })).ToList());
                }

                if (PrintOptions.printZones)
                {
                    for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                    {
                        GeometricalZone myZone = Main.getTerrain().GeometricalZone[i];
                        points.AddRange(myZone.Drawpoints.Select(x => Mathes.getPointInNewBase(x.sphere.Position, new List<Vector3>() { baseX, baseY, baseZ })).ToList());
                    }
                }

                if (PrintOptions.printPoints)
                {
                    points.AddRange(Main.getTerrain().GeometricalPoints.Select(x => x.sphere.Position).ToList().Select(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ })).ToList());
                }

                // Inclined holes also contribute their toe positions, so a hole leaning outward
                // past the outermost collars still fits inside the frame.
                if (Main.getTerrain().BoreholesList.Any(x => x.Angle > 0))
                {
                    points.AddRange(Main.getTerrain().BoreholesList.Where(x => x.Angle > 0).Select(x => Mathes.getPointInNewBase(x.getToePosition(), new List<Vector3>() { baseX, baseY, baseZ })).ToList()); //we need to print to position aswell
                }

                // A combo index of 0 means no zone is selected; index k selects GeometricalZone[k
                // - 1].
                int indexOfSelectedZone = Main.getComboBoxExZonesToBePrinted();
                Vector3 minZoneX = new Vector3(), minZoneY = new Vector3(), maxZoneX = new Vector3(), maxZoneY = new Vector3();
                if (indexOfSelectedZone != 0)
                {
                    // Each extreme is chosen by its coordinate in the rotated base, and the chosen
                    // vertex is then converted to that base.
                    minZoneX = Main.getTerrain().GeometricalZone[indexOfSelectedZone - 1].Drawpoints.Select(x => x.sphere.Position).OrderBy(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ }).X).First();
                    minZoneY = Main.getTerrain().GeometricalZone[indexOfSelectedZone - 1].Drawpoints.Select(x => x.sphere.Position).OrderBy(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ }).Y).First();
                    maxZoneX = Main.getTerrain().GeometricalZone[indexOfSelectedZone - 1].Drawpoints.Select(x => x.sphere.Position).OrderByDescending(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ }).X).First();
                    maxZoneY = Main.getTerrain().GeometricalZone[indexOfSelectedZone - 1].Drawpoints.Select(x => x.sphere.Position).OrderByDescending(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ }).Y).First();

                    minZoneX = Mathes.getPointInNewBase(minZoneX, new List<Vector3>() { baseX, baseY, baseZ });
                    minZoneY = Mathes.getPointInNewBase(minZoneY, new List<Vector3>() { baseX, baseY, baseZ });
                    maxZoneX = Mathes.getPointInNewBase(maxZoneX, new List<Vector3>() { baseX, baseY, baseZ });
                    maxZoneY = Mathes.getPointInNewBase(maxZoneY, new List<Vector3>() { baseX, baseY, baseZ });

                    // Keeps only the points inside the zone's bounding rectangle in the rotated
                    // base, so the scale and centre fit the selected zone rather than the whole
                    // terrain.
                    points = points.Where(x => (x.X >= minZoneX.X) && (x.X <= maxZoneX.X) && (x.Y >= minZoneY.Y) && (x.Y <= maxZoneY.Y)).ToList();
                    // If fewer than three points remain, the four extreme zone vertices are added.
                    // That keeps the extent equal to the zone's box, and keeps Max and Min below
                    // from running on an empty list.
                    if (points.Count < 3)
                    {
                        points.AddRange(new List<Vector3>() { minZoneX, minZoneY, maxZoneX, maxZoneY });
                    }


                }

                // A zero width makes the scale factor infinite, because it divides the page width;
                // the loop below then falls back to the height. A single point has no height
                // either, so the longest hole stands in for its width.
                double lenghtX = points.Max(x => x.X) - points.Min(x => x.X);
                double lenghtY = points.Max(x => x.Y) - points.Min(x => x.Y);
                if (lenghtX == 0 && lenghtY == 0)
                {
                    lenghtX = Main.getTerrain().BoreholesList.Max(x => x.Length);
                }

                // center is the midpoint of the extent in the rotated base; subtracting it from
                // every point puts the middle of the extent at (x0, y0).
                Vector3 center = new Vector3(points.Min(x => x.X) / 2 + points.Max(x => x.X) / 2, points.Min(x => x.Y) / 2 + points.Max(x => x.Y) / 2, 0);

                // x0 is the horizontal middle of the frame (0.05W + 0.45W = 0.5W), and y0 is
                // halfway between actualLine and the frame's bottom edge.
                double x0 = page.Width * 0.05 + (page.Width * 0.9) / 2;
                double y0 = (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2) / 2 + actualLine / 2;

                // factor converts model units to page points so that the width fills 95% of the
                // frame width. The loop retries at 94%, 93% and so on, one percent per pass, while
                // the scaled height overruns the frame bottom minus actualLine minus 5% of the
                // page height. Example: an 842-point page and an extent 100 units wide start at
                // 842 × 0.855 / 100 ≈ 7.2 points per unit.
                double factor = (page.Width * 0.90 * 0.95) / lenghtX; //factor in meters
                double shrinkFactor = 0.94;
                while (lenghtY * factor > page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - page.Height * 0.05 - actualLine && shrinkFactor > 0)
                {
                    factor = (page.Width * 0.90 * shrinkFactor) / lenghtX; //factor in meters
                    shrinkFactor -= 0.01;
                }
                // The shrink only runs out when every width-based factor is still too tall, as
                // with an infinite factor from zero width. In that case the factor comes from the
                // height alone, so the extent's height exactly fills the available space.
                if (shrinkFactor <= 0)
                {
                    factor = (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - page.Height * 0.05 - actualLine) / lenghtY;
                }

                #region prints contour lines (isolines)
                // Contour layer: each isoline's vertex list is read in groups of four, and the
                // segment between the first two vertices of each group is drawn with a translucent
                // light-grey pen.
                if (PrintOptions.contourLines)
                {
                    XPen contourLinePen = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                    contourLinePen.DashStyle = XDashStyle.Solid;

                    for (int i = 0; i < Main.getTerrain().IsolinesTerrain.Count; i++)
                    {
                        for (int j = 0; j < Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal.Count; j += 4)
                        {
                            // Every layer maps a world position the same way: express it in the
                            // chosen base, subtract center, multiply by factor, then add X to x0
                            // and subtract Y from y0, which turns model-up into page-down.
                            // Example: 10 units along baseX and 5 along baseY from center, with
                            // factor 7.2, land 72 points right of x0 and 36 points above y0.
                            Vector3 firstPositions = Mathes.getPointInNewBase(Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal[j].Position, new List<Vector3>() { baseX, baseY, baseZ });
                            Vector3 secondPositions = Mathes.getPointInNewBase(Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal[j + 1].Position, new List<Vector3>() { baseX, baseY, baseZ });

                            firstPositions -= center;
                            secondPositions -= center;

                            Vector3 firstFinalPosition = new Vector3((float)(firstPositions.X * factor), (float)(firstPositions.Y * factor), 0);
                            Vector3 secondFinalPosition = new Vector3((float)(secondPositions.X * factor), (float)(secondPositions.Y * factor), 0);

                            double firstPositionX = x0 + firstFinalPosition.X;
                            double firstPositionY = y0 - firstFinalPosition.Y;
                            double secondPositionX = x0 + secondFinalPosition.X;
                            double secondPositionY = y0 - secondFinalPosition.Y;

                            // A segment is drawn only when both endpoints lie strictly inside the
                            // frame. A segment with an endpoint on or beyond an edge is dropped
                            // whole, not cut at the edge.
                            if ((firstPositionX > page.Width * 0.05 && firstPositionX < page.Width * 0.95) && (secondPositionX > page.Width * 0.05 && secondPositionX < page.Width * 0.95) &&
                                (firstPositionY > actualLine && firstPositionY < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2) && (secondPositionY > actualLine && secondPositionY < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2))
                            {
                                gfx.DrawLine(contourLinePen, firstPositionX, firstPositionY, secondPositionX, secondPositionY);
                            }
                        }

                    }

                }
                #endregion

                #region prints crest and toe
                // Crest (translucent red) and toe (translucent blue) are drawn as open polylines
                // joining consecutive points, with the same whole-segment clipping as the
                // contours. A list with fewer than two points draws nothing.
                if (PrintOptions.crestAndToe)
                {
                    for (int i = 0; i < Main.getTerrain().CrestAndToe.Crest.Count - 1; i++)
                    {
                        Vector3 firstPositions = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Crest[i], new List<Vector3>() { baseX, baseY, baseZ });
                        Vector3 secondPositions = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Crest[i + 1], new List<Vector3>() { baseX, baseY, baseZ });

                        firstPositions -= center;
                        secondPositions -= center;


                        Vector3 firstFinalPosition = new Vector3((float)(firstPositions.X * factor), (float)(firstPositions.Y * factor), 0);
                        Vector3 secondFinalPosition = new Vector3((float)(secondPositions.X * factor), (float)(secondPositions.Y * factor), 0);

                        double firstPositionX = x0 + firstFinalPosition.X;
                        double firstPositionY = y0 - firstFinalPosition.Y;
                        double secondPositionX = x0 + secondFinalPosition.X;
                        double secondPositionY = y0 - secondFinalPosition.Y;

                        if ((firstPositionX > page.Width * 0.05 && firstPositionX < page.Width * 0.95) && (secondPositionX > page.Width * 0.05 && secondPositionX < page.Width * 0.95) &&
                            (firstPositionY > actualLine && firstPositionY < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2) && (secondPositionY > actualLine && secondPositionY < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2))
                        {
                            XColor myColor = XColor.FromArgb(120, XColors.Red.R, XColors.Red.G, XColors.Red.B);
                            gfx.DrawLine(new XPen(myColor, 1), firstPositionX, firstPositionY, secondPositionX, secondPositionY);
                        }

                    }

                    for (int i = 0; i < Main.getTerrain().CrestAndToe.Toe.Count - 1; i++)
                    {
                        Vector3 firstPositions = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Toe[i], new List<Vector3>() { baseX, baseY, baseZ });
                        Vector3 secondPositions = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Toe[i + 1], new List<Vector3>() { baseX, baseY, baseZ });

                        firstPositions -= center;
                        secondPositions -= center;


                        Vector3 firstFinalPosition = new Vector3((float)(firstPositions.X * factor), (float)(firstPositions.Y * factor), 0);
                        Vector3 secondFinalPosition = new Vector3((float)(secondPositions.X * factor), (float)(secondPositions.Y * factor), 0);

                        double firstPositionX = x0 + firstFinalPosition.X;
                        double firstPositionY = y0 - firstFinalPosition.Y;
                        double secondPositionX = x0 + secondFinalPosition.X;
                        double secondPositionY = y0 - secondFinalPosition.Y;

                        if ((firstPositionX > page.Width * 0.05 && firstPositionX < page.Width * 0.95) && (secondPositionX > page.Width * 0.05 && secondPositionX < page.Width * 0.95) &&
                            (firstPositionY > actualLine && firstPositionY < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2) && (secondPositionY > actualLine && secondPositionY < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2))
                        {
                            XColor myColor = XColor.FromArgb(120, XColors.Blue.R, XColors.Blue.G, XColors.Blue.B);
                            gfx.DrawLine(new XPen(myColor, 1), firstPositionX, firstPositionY, secondPositionX, secondPositionY);
                        }
                    }
                }
                #endregion

                #region prints holes

                // Hole layer: fill colours come from the configuration's per-type table. First
                // throws when a hole's type has no entry, and that ends the page through the outer
                // catch.
                List<typeOfBoreholeAndColorOfStemming> boreholeColor = Main.getConfiguration().getDefaultBoreholesStemmingColor();

                List<RectangleF> windowDrillingLine = new List<RectangleF>();

                List<Borehole> TMPboreholesList = Main.getTerrain().BoreholesList;
                // With a zone selected, only holes whose collar lies inside the zone polygon are
                // drawn. This is a stricter test than the bounding-rectangle filter used for the
                // extent.
                if (indexOfSelectedZone != 0)
                {
                    var ex = Main.getTerrain().GeometricalZone[indexOfSelectedZone - 1].Drawpoints.Select(x => x.sphere.Position).ToList();
                    TMPboreholesList = TMPboreholesList.Where(x => Mathes.VerifyIfPointIsInsidePolygon(ex, x.Position) == true).ToList();
                }

                foreach (var b in TMPboreholesList)
                {
                    Vector3 firstPositions = Mathes.getPointInNewBase(b.Position, new List<Vector3>() { baseX, baseY, baseZ });
                    firstPositions -= center;

                    Vector3 firstFinalPosition = new Vector3((float)(firstPositions.X * factor), (float)(firstPositions.Y * factor), 0);

                    double firstPositionX = x0 + firstFinalPosition.X;
                    double firstPositionY = y0 - firstFinalPosition.Y;

                    // The drawn radius is the real radius scaled by the configured diameter zoom,
                    // the page factor and the preview's hole zoom. Example: diameter 0.1, zoom 10,
                    // factor 7.2 and hole zoom 1 give 0.05 × 10 × 7.2 × 1 = 3.6 points.
                    double radioPrint = b.Diameter / 2 * Main.getConfiguration().ZoomBoreholeDiameter * factor * Main.PrintPreviewWindow.ZoomHole;
                    Microsoft.Xna.Framework.Color myColor;
                    myColor = boreholeColor.First(x => x.type == b.Type).color;


                    // Ghost holes get the drawGhostX mark instead of a filled disc. Every hole,
                    // ghost or not, then gets a dotted black outline of the same radius.
                    if (b.Type != Borehole.typeOfBorehole.Ghost)
                    {
                        gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(100, myColor.R, myColor.G, myColor.B)), firstPositionX - radioPrint, firstPositionY - radioPrint, 2 * radioPrint, 2 * radioPrint);
                    }
                    else
                    {
                        drawGhostX(firstPositionX, firstPositionY, radioPrint, gfx);
                    }

                    gfx.DrawEllipse(new XPen(XColors.Black, 0.5) { DashStyle = XDashStyle.Dot }, firstPositionX - radioPrint, firstPositionY - radioPrint, 2 * radioPrint, 2 * radioPrint);


                    // Inclined holes also have their toe mapped to the page. When angle and
                    // azimuth printing is on, a dotted line joins collar and toe in the preview's
                    // drilling colour and opacity, with a width equal to the control value divided
                    // by 100.
                    if ((b.Angle > 0))
                    {

                        Vector3 secondPositions = Mathes.getPointInNewBase(b.getToePosition(), new List<Vector3>() { baseX, baseY, baseZ });
                        secondPositions -= center;


                        Vector3 secondFinalPosition = new Vector3((float)(secondPositions.X * factor), (float)(secondPositions.Y * factor), 0);

                        double secondPositionX = x0 + secondFinalPosition.X;
                        double secondPositionY = y0 - secondFinalPosition.Y;

                        double linhaX = secondPositionX - firstPositionX;
                        double linhaY = secondPositionY - firstPositionY;

                        double modulo = Math.Sqrt(Math.Pow(linhaX, 2) + Math.Pow(linhaY, 2));
                        double linhaXProportional = linhaX / modulo;
                        double linhaYProportional = linhaY / modulo;

                        if (PrintOptions.angleAzimuth)
                        {
                            System.Drawing.Color drillingColor = Main.PrintPreviewWindow.DrillingLineColor.SelectedColor;
                            XPen penDrilling = new XPen(XColor.FromArgb(Main.PrintPreviewWindow.DrillingTransparency.Value, drillingColor.R, drillingColor.G, drillingColor.B), Main.PrintPreviewWindow.DrillingWidth.Value / 100d);
                            penDrilling.DashStyle = XDashStyle.Dot;
                            gfx.DrawLine(penDrilling, firstPositionX, firstPositionY, secondPositionX, secondPositionY);



                            // The azimuth goes left of the hole and the angle to its right, both
                            // with their baselines at the bottom of the hole circle. Their number
                            // formats are built at run time from dpLeft and dpRight.
                            text = string.Format("{0:0" + dpLeft + "}", b.Azimuth);
                            size = gfx.MeasureString(text, fontLeft);
                            gfx.DrawString(text, fontLeft, new XSolidBrush(XColor.FromArgb(120, Main.PrintPreviewWindow.LeftColor.SelectedColor.R, Main.PrintPreviewWindow.LeftColor.SelectedColor.G, Main.PrintPreviewWindow.LeftColor.SelectedColor.B)), (float)(firstPositionX - size.Width - radioPrint - 1), (float)(firstPositionY + radioPrint));



                            text = string.Format("{0:" + dpRight + "}", b.Angle);
                            size = gfx.MeasureString(text, fontRight);
                            gfx.DrawString(text, fontRight, new XSolidBrush(XColor.FromArgb(120, Main.PrintPreviewWindow.RightColor.SelectedColor.R, Main.PrintPreviewWindow.RightColor.SelectedColor.G, Main.PrintPreviewWindow.RightColor.SelectedColor.B)), (float)(firstPositionX + radioPrint + 1), (float)(firstPositionY + radioPrint));
                        }
                    }

                    #region prints hole ID
                    if (PrintOptions.printShowHoleId)
                    {
                        // The hole number is shown unless label use is on and the hole has a
                        // non-empty label, in which case the label replaces it. The text is
                        // centred above the circle, with its baseline one point over the top.
                        text = b.Number.ToString();

                        if (PrintOptions.printUseLabel && b.Label != "")
                        {
                            text = b.Label;
                        }

                        if (PrintOptions.printUseLabel && b.Label != "")
                        {
                            text = b.Label;
                        }

                        size = gfx.MeasureString(text, fontNumber);
                        gfx.DrawString(text, fontNumber, new XSolidBrush(XColor.FromArgb(120, Main.PrintPreviewWindow.NumberColor.SelectedColor.R, Main.PrintPreviewWindow.NumberColor.SelectedColor.G, Main.PrintPreviewWindow.NumberColor.SelectedColor.B)), firstPositionX - size.Width / 2, firstPositionY - radioPrint - 1);
                    }
                    #endregion

                    if (PrintOptions.printDrillPlanLength)
                    {
                        // Length is multiplied by meter2feet when the report is not metric, then
                        // printed with thousands grouping and dpMain decimals. It is centred under
                        // the hole, with its baseline two radii plus 5 points below the centre.
                        text = string.Format("{0:#," + dpMain + "}", b.Length * (this.isMetric ? 1 : meter2feet));
                        size = gfx.MeasureString(text, fontMain);
                        gfx.DrawString(text, fontMain, new XSolidBrush(XColor.FromArgb(150, Main.PrintPreviewWindow.MainColor.SelectedColor.R, Main.PrintPreviewWindow.MainColor.SelectedColor.G, Main.PrintPreviewWindow.MainColor.SelectedColor.B)), (float)(firstPositionX - size.Width / 2), (float)(firstPositionY + 2 * radioPrint + 5));
                    }
                }
                #endregion

                #region prints zones
                // Zone layer: with a zone selected, the loop runs once, for that zone's index
                // only; otherwise every zone is drawn. Each label is centred on the point from
                // Mathes.getCenterOfPoints, and each outline is drawn in the zone colour at low
                // opacity.
                if (PrintOptions.printZones)
                {
                    if (indexOfSelectedZone != 0)
                    {
                        XPen contourLinePenZone = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                        contourLinePenZone.DashStyle = XDashStyle.Solid;
                        for (int i = indexOfSelectedZone - 1; i <= indexOfSelectedZone - 1; i++)
                        {
                            List<Vector3> pointsOfTheZone = Main.getTerrain().GeometricalZone[i].Drawpoints.Select(x => x.sphere.Position).ToList();
                            Microsoft.Xna.Framework.Color zoneColor = Main.getTerrain().GeometricalZone[i].mycolor;
                            contourLinePenZone = new XPen(XColor.FromArgb(50, zoneColor.R, zoneColor.G, zoneColor.B), 1);
                            contourLinePenZone.DashStyle = XDashStyle.Solid;

                            Vector3 middlePosition = Mathes.getCenterOfPoints(pointsOfTheZone);

                            middlePosition = Mathes.getPointInNewBase(middlePosition, new List<Vector3>() { baseX, baseY, baseZ });
                            middlePosition -= center;
                            Vector3 finalPositionZone = new Vector3((float)(middlePosition.X * factor), (float)(middlePosition.Y * factor), 0);

                            double firstZonePositionX = x0 + finalPositionZone.X;
                            double firstZonePositionY = y0 - finalPositionZone.Y;

                            size = gfx.MeasureString(Main.getTerrain().GeometricalZone[i].label, fontCalibri10Regular);
                            gfx.DrawString(Main.getTerrain().GeometricalZone[i].label, fontCalibri10Regular, new XSolidBrush(XColor.FromArgb(50, zoneColor.R, zoneColor.G, zoneColor.B)), firstZonePositionX - size.Width / 2, firstZonePositionY);

                            // The modulo closes the outline: for j = Count - 1 the second index
                            // wraps to 0, joining the last vertex to the first. Zone edges are not
                            // clipped to the frame.
                            for (int j = 0; j < pointsOfTheZone.Count; j++)
                            {
                                Vector3 firstZonePositions = Mathes.getPointInNewBase(pointsOfTheZone[(j + 0) % pointsOfTheZone.Count], new List<Vector3>() { baseX, baseY, baseZ });
                                firstZonePositions -= center;


                                Vector3 secondZonePositions = Mathes.getPointInNewBase(pointsOfTheZone[(j + 1) % pointsOfTheZone.Count], new List<Vector3>() { baseX, baseY, baseZ });
                                secondZonePositions -= center;


                                Vector3 firstZoneFinalPosition = new Vector3((float)(firstZonePositions.X * factor), (float)(firstZonePositions.Y * factor), 0);
                                Vector3 secondZoneFinalPosition = new Vector3((float)(secondZonePositions.X * factor), (float)(secondZonePositions.Y * factor), 0);

                                double firstPositionZoneX = x0 + firstZoneFinalPosition.X;
                                double firstPositionZoneY = y0 - firstZoneFinalPosition.Y;

                                double secondPositionZoneX = x0 + secondZoneFinalPosition.X;
                                double secondPositionZoneY = y0 - secondZoneFinalPosition.Y;

                                gfx.DrawLine(contourLinePenZone, firstPositionZoneX, firstPositionZoneY, secondPositionZoneX, secondPositionZoneY);
                            }
                        }
                    }
                    else
                    {
                        XPen contourLinePenZone = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                        contourLinePenZone.DashStyle = XDashStyle.Solid;
                        for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                        {
                            List<Vector3> pointsOfTheZone = Main.getTerrain().GeometricalZone[i].Drawpoints.Select(x => x.sphere.Position).ToList();
                            Microsoft.Xna.Framework.Color zoneColor = Main.getTerrain().GeometricalZone[i].mycolor;
                            contourLinePenZone = new XPen(XColor.FromArgb(50, zoneColor.R, zoneColor.G, zoneColor.B), 1);
                            contourLinePenZone.DashStyle = XDashStyle.Solid;

                            Vector3 middlePosition = Mathes.getCenterOfPoints(pointsOfTheZone);
                            middlePosition = Mathes.getPointInNewBase(middlePosition, new List<Vector3>() { baseX, baseY, baseZ });
                            middlePosition -= center;
                            Vector3 finalPositionZone = new Vector3((float)(middlePosition.X * factor), (float)(middlePosition.Y * factor), 0);

                            double firstZonePositionX = x0 + finalPositionZone.X;
                            double firstZonePositionY = y0 - finalPositionZone.Y;

                            size = gfx.MeasureString(Main.getTerrain().GeometricalZone[i].label, fontCalibri10Regular);
                            gfx.DrawString(Main.getTerrain().GeometricalZone[i].label, fontCalibri10Regular, new XSolidBrush(XColor.FromArgb(50, zoneColor.R, zoneColor.G, zoneColor.B)), firstZonePositionX - size.Width / 2, firstZonePositionY);

                            for (int j = 0; j < pointsOfTheZone.Count; j++)
                            {
                                Vector3 firstZonePositions = Mathes.getPointInNewBase(pointsOfTheZone[(j + 0) % pointsOfTheZone.Count], new List<Vector3>() { baseX, baseY, baseZ });
                                firstZonePositions -= center;


                                Vector3 secondZonePositions = Mathes.getPointInNewBase(pointsOfTheZone[(j + 1) % pointsOfTheZone.Count], new List<Vector3>() { baseX, baseY, baseZ });
                                secondZonePositions -= center;


                                Vector3 firstZoneFinalPosition = new Vector3((float)(firstZonePositions.X * factor), (float)(firstZonePositions.Y * factor), 0);
                                Vector3 secondZoneFinalPosition = new Vector3((float)(secondZonePositions.X * factor), (float)(secondZonePositions.Y * factor), 0);

                                double firstPositionZoneX = x0 + firstZoneFinalPosition.X;
                                double firstPositionZoneY = y0 - firstZoneFinalPosition.Y;

                                double secondPositionZoneX = x0 + secondZoneFinalPosition.X;
                                double secondPositionZoneY = y0 - secondZoneFinalPosition.Y;

                                gfx.DrawLine(contourLinePenZone, firstPositionZoneX, firstPositionZoneY, secondPositionZoneX, secondPositionZoneY);
                            }
                        }
                    }
                }


                #endregion

                #region prints points
                // Point layer: each geometric point is a translucent disc in a fixed colour. Its
                // radius comes from the configuration in page points, not scaled by factor, and it
                // is not clipped to the frame.
                if (PrintOptions.printPoints)
                {
                    if (indexOfSelectedZone != 0)
                    {
                        //os pontos da zona selecionada vs as outras.
                        XPen contourLinePenZone = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                        contourLinePenZone.DashStyle = XDashStyle.Solid;
                        // With a zone selected, a point is drawn when it lies inside the zone's
                        // points polygon or its geometricalZone is that zone. A zone with fewer
                        // than three polygon points draws no points at all.
                        List<Vector3> pointsOfTheZone = Main.getTerrain().GeometricalZone[indexOfSelectedZone - 1].points;
                        if (pointsOfTheZone.Count > 2)
                        {
                            for (int i = 0; i < Main.getTerrain().GeometricalPoints.Count; i++)
                            {
                                DrawPoint myDp = Main.getTerrain().GeometricalPoints[i];
                                bool isInside = Mathes.VerifyIfPointIsInsidePolygon(pointsOfTheZone, Main.getTerrain().GeometricalPoints[i].sphere.Position);
                                if (isInside || myDp.geometricalZone == Main.getTerrain().GeometricalZone[indexOfSelectedZone - 1])
                                {
                                    Vector3 auxPos = Mathes.getPointInNewBase(myDp.sphere.Position, new List<Vector3>() { baseX, baseY, baseZ });
                                    auxPos -= center;
                                    Vector3 auxFinalPosition = new Vector3((float)(auxPos.X * factor), (float)(auxPos.Y * factor), 0);
                                    double auxPositionX = x0 + auxFinalPosition.X;
                                    double auxPositionY = y0 - auxFinalPosition.Y;
                                    double radio = Main.getConfiguration().RadioGeometricalZonePrint;
                                    gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(80, 232, 68, 0)), auxPositionX - radio, auxPositionY - radio, 2 * radio, 2 * radio);
                                }
                            }

                        }
                    }
                    else
                    {
                        //todos os pontos.
                        XPen contourLinePenZone = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                        contourLinePenZone.DashStyle = XDashStyle.Solid;
                        for (int i = 0; i < Main.getTerrain().GeometricalPoints.Count; i++)
                        {
                            Vector3 auxPos = Mathes.getPointInNewBase(Main.getTerrain().GeometricalPoints[i].sphere.Position, new List<Vector3>() { baseX, baseY, baseZ });
                            auxPos -= center;
                            Vector3 auxFinalPosition = new Vector3((float)(auxPos.X * factor), (float)(auxPos.Y * factor), 0);
                            double auxPositionX = x0 + auxFinalPosition.X;
                            double auxPositionY = y0 - auxFinalPosition.Y;
                            double radio = Main.getConfiguration().RadioGeometricalZonePrint;

                            gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(80, 232, 68, 0)), auxPositionX - radio, auxPositionY - radio, 2 * radio, 2 * radio);
                        }
                    }
                }
                #endregion

                #region prints coordenates
                // Grid layer: the spacing delta comes from gridIndex (1, 5, 10, 15, 20, 25, 50 or
                // 100 model units), and stays 10 for any other index.
                if (PrintOptions.grid)
                {
                    double delta = 10;
                    switch (PrintOptions.gridIndex)
                    {
                        case 0:
                            delta = 1;
                            break;
                        case 1:
                            delta = 5;
                            break;
                        case 2:
                            delta = 10;
                            break;
                        case 3:
                            delta = 15;
                            break;
                        case 4:
                            delta = 20;
                            break;
                        case 5:
                            delta = 25;
                            break;
                        case 6:
                            delta = 50;
                            break;
                        case 7:
                            delta = 100;
                            break;
                        default:
                            break;
                    }

                    // Grid lines are laid out from the frame centre (x0, y0), not from round
                    // coordinates, at multiples of delta × factor points along direction and along
                    // its perpendicular.
                    Vector3 center1 = new Vector3((float)x0, (float)y0, 0);
                    Vector3 perpendicular1 = Mathes.RotationXYbyAnyDegrees(direction, Vector3.Zero, 90);

                    // indexOfGridLines is half the frame width in grid steps, rounded up, and
                    // lines run from -index to +index. Example: 842-point page, factor 7.2, delta
                    // 10 gives 757.8 / 7.2 / 10 / 2 ≈ 5.26, so 6, and 13 candidate lines per
                    // family.
                    int indexOfGridLines = (int)Math.Ceiling(page.Width * 0.9 / factor / delta / 2);


                    XPen fineLinePen = new XPen(XColor.FromArgb(100, System.Drawing.Color.LightBlue.R, System.Drawing.Color.LightBlue.G, System.Drawing.Color.LightBlue.B), 1) { DashStyle = XDashStyle.Dash };
                    // limit1 to limit4 are the frame's top-left, bottom-left, top-right and
                    // bottom-right corners. Each grid line is intersected with the four edges they
                    // define.
                    Vector3 limit1 = new Vector3((float)(page.Width * 0.05), (float)actualLine, 0);
                    Vector3 limit2 = new Vector3((float)(page.Width * 0.05), (float)(page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2), 0);
                    Vector3 limit3 = new Vector3((float)(page.Width * 0.95), (float)actualLine, 0);
                    Vector3 limit4 = new Vector3((float)(page.Width * 0.95), (float)(page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2), 0);

                    #region x axis
                    text = "Drilling Plan";
                    text = Translation.getTranslation(text, Main);
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    // The title's box is registered first, so no coordinate label is placed over
                    // the heading. Every label placed later is registered too, so the labels drawn
                    // here never overlap one another.
                    windowDrillingLine.Add(new RectangleF((float)(page.Width * 0.05), (float)(actualLine - size.Height), (float)size.Width, (float)size.Height));

                    for (int i = -indexOfGridLines; i <= indexOfGridLines; i++)
                    {
                        // retorna os pontos de interseção possiveis para cada uma das linhas secundarias
                        List<Vector3> newPoints = new List<Vector3>();
                        // Each x-axis line runs along direction through the centre, offset along
                        // perpendicular1. Hits are kept only where they fall on an edge segment
                        // within a tolerance of 1.
                        Vector3 l1p1 = (center1 + perpendicular1 * (float)(i * delta * factor));
                        Vector3 l1p2 = (center1 + perpendicular1 * (float)(i * delta * factor) + (direction));


                        Mathes.intersectionTwoLines tmpp = Mathes.getIntersectionTwoLines2D(l1p1, l1p2, limit1, limit2);
                        if (!tmpp.isSingular && Mathes.verifyIfPointIsInsideLineSegment(limit1, limit2, tmpp.intersection, 1f))
                        {
                            newPoints.Add(tmpp.intersection);
                        }

                        Mathes.intersectionTwoLines tmpp2 = Mathes.getIntersectionTwoLines2D(l1p1, l1p2, limit1, limit3);
                        if (!tmpp2.isSingular && Mathes.verifyIfPointIsInsideLineSegment(limit1, limit3, tmpp2.intersection, 1f))
                        {
                            newPoints.Add(tmpp2.intersection);
                        }

                        Mathes.intersectionTwoLines tmpp3 = Mathes.getIntersectionTwoLines2D(l1p1, l1p2, limit4, limit3);
                        if (!tmpp3.isSingular && Mathes.verifyIfPointIsInsideLineSegment(limit4, limit3, tmpp3.intersection, 1f))
                        {
                            newPoints.Add(tmpp3.intersection);
                        }

                        Mathes.intersectionTwoLines tmpp4 = Mathes.getIntersectionTwoLines2D(l1p1, l1p2, limit4, limit2);
                        if (!tmpp4.isSingular && Mathes.verifyIfPointIsInsideLineSegment(limit4, limit2, tmpp4.intersection, 1f))
                        {
                            newPoints.Add(tmpp4.intersection);
                        }


                        // Only a line with exactly two edge hits is drawn; any other count skips
                        // it. The label goes on the hit with the smaller page Y, the upper end.
                        if (newPoints.Count == 2)
                        {
                            // draws a line
                            gfx.DrawLine(fineLinePen, newPoints[0].X, newPoints[0].Y, newPoints[1].X, newPoints[1].Y);

                            if (newPoints[0].Y < newPoints[1].Y)
                            {
                                // The page point goes back to model units by inverting the forward
                                // mapping: X = center.X + (px - x0) / factor and Y = center.Y -
                                // (py - y0) / factor. getPointInCanonicBase then leaves the
                                // rotated base, and the X component plus the first initial
                                // coordinate is printed with no decimals.
                                Vector3 aux3 = new Vector3((float)((center.X) - (((x0) - newPoints[0].X) / (factor))), (float)(center.Y - ((newPoints[0].Y - (y0)) / (factor))), 0);
                                aux3 = Mathes.getPointInCanonicBase(aux3, new List<Vector3>() { baseX, baseY, baseZ });

                                text = string.Format("{0:#,0}", (aux3.X + Main.getConfiguration().getInitialCoordinates()[0]));
                                size = gfx.MeasureString(text, fontArial6Regular);

                                RectangleF rectToCreate = new RectangleF((float)(newPoints[0].X - size.Width / 2), (float)(newPoints[0].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                // The label is placed only if its box overlaps no registered box
                                // and its anchor, two points up, lies above actualLine. So a line
                                // whose upper end leaves through a side edge gets no label.
                                if (!windowDrillingLine.Any(x => x.IntersectsWith(rectToCreate)) && newPoints[0].Y - 2 < actualLine)
                                {
                                    gfx.DrawString(text, fontArial6Regular, XBrushes.Black, (float)(newPoints[0].X - size.Width / 2), (float)(newPoints[0].Y - 2));
                                    windowDrillingLine.Add(rectToCreate);
                                }


                            }
                            else
                            {
                                Vector3 aux3 = new Vector3((float)((center.X) - (((x0) - newPoints[1].X) / (factor))), (float)(center.Y - ((newPoints[1].Y - (y0)) / (factor))), 0);
                                aux3 = Mathes.getPointInCanonicBase(aux3, new List<Vector3>() { baseX, baseY, baseZ });

                                text = string.Format("{0:#,0}", (aux3.X + Main.getConfiguration().getInitialCoordinates()[0]));
                                size = gfx.MeasureString(text, fontArial6Regular);

                                RectangleF rectToCreate = new RectangleF((float)(newPoints[1].X - size.Width / 2), (float)(newPoints[1].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                if (!windowDrillingLine.Any(x => x.IntersectsWith(rectToCreate)) && newPoints[1].Y - 2 < actualLine)
                                {
                                    gfx.DrawString(text, fontArial6Regular, XBrushes.Black, (float)(newPoints[1].X - size.Width / 2), (float)(newPoints[1].Y - 2));
                                    windowDrillingLine.Add(rectToCreate);
                                }

                            }

                        }

                    }
                    #endregion

                    #region y axis

                    // Y-axis lines run along perpendicular1 and are offset along direction. The
                    // label goes on the left end and shows the Y component plus the second initial
                    // coordinate. It is drawn only when that end lies on the frame's left edge and
                    // its box overlaps no registered box.
                    for (int i = -indexOfGridLines; i <= indexOfGridLines; i++)
                    {
                        List<Vector3> newPoints = new List<Vector3>();
                        Vector3 l1p1 = (center1 + direction * (float)(i * delta * factor));
                        Vector3 l1p2 = (center1 + direction * (float)(i * delta * factor) + perpendicular1);

                        Mathes.intersectionTwoLines tmpp = Mathes.getIntersectionTwoLines2D(l1p1, l1p2, limit1, limit2);
                        if (!tmpp.isSingular && Mathes.verifyIfPointIsInsideLineSegment(limit1, limit2, tmpp.intersection, 1f))
                        {
                            newPoints.Add(tmpp.intersection);
                        }

                        Mathes.intersectionTwoLines tmpp2 = Mathes.getIntersectionTwoLines2D(l1p1, l1p2, limit1, limit3);
                        if (!tmpp2.isSingular && Mathes.verifyIfPointIsInsideLineSegment(limit1, limit3, tmpp2.intersection, 1f))
                        {
                            newPoints.Add(tmpp2.intersection);
                        }

                        Mathes.intersectionTwoLines tmpp3 = Mathes.getIntersectionTwoLines2D(l1p1, l1p2, limit4, limit3);
                        if (!tmpp3.isSingular && Mathes.verifyIfPointIsInsideLineSegment(limit4, limit3, tmpp3.intersection, 1f))
                        {
                            newPoints.Add(tmpp3.intersection);
                        }

                        Mathes.intersectionTwoLines tmpp4 = Mathes.getIntersectionTwoLines2D(l1p1, l1p2, limit4, limit2);
                        if (!tmpp4.isSingular && Mathes.verifyIfPointIsInsideLineSegment(limit4, limit2, tmpp4.intersection, 1f))
                        {
                            newPoints.Add(tmpp4.intersection);
                        }

                        if (newPoints.Count == 2)
                        {
                            // draws a line
                            gfx.DrawLine(fineLinePen, newPoints[0].X, newPoints[0].Y, newPoints[1].X, newPoints[1].Y);

                            if (newPoints[0].X < newPoints[1].X)
                            {
                                Vector3 aux3 = new Vector3((float)((center.X) - (((x0) - newPoints[0].X) / (factor))), (float)(center.Y - ((newPoints[0].Y - (y0)) / (factor))), 0);
                                aux3 = Mathes.getPointInCanonicBase(aux3, new List<Vector3>() { baseX, baseY, baseZ });

                                text = string.Format("{0:#,0}", (aux3.Y + Main.getConfiguration().getInitialCoordinates()[1]));
                                size = gfx.MeasureString(text, fontArial6Regular);

                                RectangleF rectToCreate = new RectangleF((float)(newPoints[0].X + 1), (float)(newPoints[0].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                if (!windowDrillingLine.Any(x => x.IntersectsWith(rectToCreate)) && newPoints[0].X - 1 < page.Width * 0.05)
                                {
                                    gfx.DrawString(text, fontArial6Regular, XBrushes.Black, (float)(newPoints[0].X + 1), (float)(newPoints[0].Y - 2));
                                    windowDrillingLine.Add(rectToCreate);
                                }

                            }
                            else
                            {
                                Vector3 aux3 = new Vector3((float)((center.X) - (((x0) - newPoints[1].X) / (factor))), (float)(center.Y - ((newPoints[1].Y - (y0)) / (factor))), 0);
                                aux3 = Mathes.getPointInCanonicBase(aux3, new List<Vector3>() { baseX, baseY, baseZ });

                                text = string.Format("{0:#,0}", (aux3.Y + Main.getConfiguration().getInitialCoordinates()[1]));
                                size = gfx.MeasureString(text, fontArial6Regular);

                                RectangleF rectToCreate = new RectangleF((float)(newPoints[1].X + 1), (float)(newPoints[1].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                if (!windowDrillingLine.Any(x => x.IntersectsWith(rectToCreate)) && newPoints[1].X - 1 < page.Width * 0.05)
                                {
                                    gfx.DrawString(text, fontArial6Regular, XBrushes.Black, (float)(newPoints[1].X + 1), (float)(newPoints[1].Y - 2));
                                    windowDrillingLine.Add(rectToCreate);
                                }

                            }

                        }

                    }

                    #endregion
                }
                #endregion

                #region prints scale
                // Scale bar: unitFactor grows by one until a block of 5 × unitFactor model units
                // is at least 2% of the page width. Example: factor 7.2 on an 842-point page needs
                // 16.84 points, and one 5-unit block is already 36, so unitFactor stays 1.
                if (PrintOptions.scale)
                {
                    double unitFactor = 1;
                    double sizeOfBlock = 5 * unitFactor * factor;

                    while (sizeOfBlock < page.Width * 0.02)
                    {
                        unitFactor += 1;
                        sizeOfBlock = 5 * unitFactor * factor;
                    }

                    // Blocks start 10 points inside the frame's left edge, just above the frame
                    // bottom, and alternate outlined (odd sign) and filled (even sign). Each block
                    // is labelled at its right end with its running total, and 0 is written at the
                    // start of the first.
                    double initialScaleX = page.Width * 0.05 + 10;
                    double initialScaleY = page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - 10 - fontCalibri10Regular.GetHeight();
                    int sign = 1;
                    bool isOn = true;
                    while (isOn)
                    {
                        // A new block is refused once its right end would pass 20% of the page
                        // width, though the first block is always drawn. Example: starting at 52.1
                        // with 36-point blocks and a 168.4 limit, blocks end at 88.1, 124.1 and
                        // 160.1; the fourth would end at 196.1 and is refused, so the labels read
                        // 0, 5, 10, 15.
                        if (initialScaleX + sizeOfBlock > page.Width * 0.2 && sign > 1)
                        {
                            isOn = false;
                        }
                        else
                        {
                            if (sign % 2 == 0)
                            {
                                gfx.DrawRectangle(XBrushes.Black, initialScaleX, initialScaleY, sizeOfBlock, fontCalibri10Regular.GetHeight());
                            }
                            else
                            {
                                gfx.DrawRectangle(XPens.Black, initialScaleX, initialScaleY, sizeOfBlock, fontCalibri10Regular.GetHeight());

                            }
                            text = string.Format("{0:#,0}", (5 * unitFactor * sign));

                            size = gfx.MeasureString(text, fontCalibri10Regular);
                            gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, sizeOfBlock + initialScaleX - size.Width / 2, initialScaleY - 3);

                            if (sign == 1)
                            {
                                text = "0";

                                size = gfx.MeasureString(text, fontCalibri10Regular);
                                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, initialScaleX - size.Width / 2, initialScaleY - 3);
                            }
                            initialScaleX += sizeOfBlock;
                            sign++;
                        }
                    }
                }
                #endregion

                // drawToeInfo, drawLegend with argument 1, and drawComment then draw on this same
                // page, after every plan layer.
                drawToeInfo(page);
                drawLegend(page, 1);
                drawComment(page);
            }
            catch (Exception exc)
            {
                // The exception is absorbed here: the method returns normally, and every step
                // after the failing one is skipped, including these last three calls.
                exc.ToString();
            }

        }

    }
}
