/*
 * Renders a plan view of the blast's boreholes onto one PDF page, where the full drawing is split
 * either into two pages (left and right halves) or four (quadrants), and the position code picks
 * which part this call shows: the first digit is the row (0 upper, 1 lower) and the second the
 * column (0 left, 1 right). The method works through state shared by the partial class: it draws
 * with gfx, advances actualLine and actualPage, overwrites text and size, and reads PrintOptions,
 * the fonts and the terrain from Main. It first picks a pair of horizontal drawing axes, projects
 * every drawable point into them, and derives one shared scale and a per-part centre so that the
 * parts tile into one plan. Contours, crest and toe, holes with their labels, zones, points, a
 * coordinate grid and a scale bar are then drawn in page units, and the part-specific extras
 * finish the page. Any exception ends the drawing silently, keeping whatever was already drawn.
 */
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NGenerics;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using Color = Microsoft.Xna.Framework.Color;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        /// <summary>
        /// Draws one part of the drilling plan. position must be "00", "10", "01" or "11" when
        /// isTwoPages is false, and "00" or "01" when it is true. Any other value still draws holes
        /// and lines, but it leaves the frame undrawn and the drawing centre at the origin. The
        /// incoming page is used only in preview mode; otherwise a freshly added page replaces it.
        /// </summary>
        private void drawDrillingPlan(PdfPage page, string position, bool isTwoPages)
        {
            try
            {
                // With no boreholes there is nothing to scale against, so not even a page is
                // added.
                if (Main.getTerrain().BoreholesList.Count < 1)
                {
                    return;
                }
                
                // Outside preview, a new landscape page of the configured size is appended and gfx
                // is rebound to it, so every later draw call here, and the helpers called at the
                // end, work on that page. In preview, the caller's page and the current gfx are
                // used as they are.
                if (!isPreview)
                {
                    page = document.AddPage();
                    page.Size = myPdfSize;
                    page.Orientation = PdfSharp.PageOrientation.Landscape;
                    gfx = XGraphics.FromPdfPage(page);

                }

                // Only the upper-left part carries the report header, so it appears once per plan.
                if (position == "00")
                {
                    drawHeadInfo(page, false);
                }
                // The page counter advances only when at least one of these other report sections
                // is enabled.
                if (PrintOptions.explosiveOrdering || PrintOptions.accessoriesOrdering || PrintOptions.blastResume || PrintOptions.comments || PrintOptions.chargeRuleDesign || PrintOptions.boreholeInformation)
                {
                    actualPage++;
                }


                // The title goes through translation and is drawn at the left margin on the
                // upper-left part only. Every part still shifts actualLine the same way, so frames
                // and centres line up across the sheets.
                text = "Drilling Plan";
                text = Class.General_Class.Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                if (position == "00")
                {
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.05, actualLine);
                }
                // From here actualLine marks the frame's top edge. The bottom edge used throughout
                // is page.Height * 0.96 minus two line heights of the 8-point font, so the frame
                // is identical on every part.
                actualLine += 3;
                // In the four-page split each quadrant draws only its two outer frame edges: top
                // and left for "00", bottom and left for "10", top and right for "01", bottom and
                // right for "11". The sides shared with a neighbouring sheet stay open.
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
                    // In the two-page split each half spans the full height. It therefore draws
                    // top and bottom plus its outer side: left for "00", right for "01".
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

                // The drawing axes default to the world axes, which keeps north straight up the
                // page when there are three or fewer holes.
                Vector3 baseX = Vector3.UnitX;
                Vector3 baseY = Vector3.UnitY;
                Vector3 baseZ = Vector3.UnitZ;

                // With more than three holes and best-north enabled, the axes are aligned to the
                // widest horizontal extent of the layout. Only the collars' convex hull is
                // searched, plus any crest, toe, zone and point vertices that will be printed.
                // This keeps the quadratic pair search below small for dense patterns.
                if (Main.getTerrain().BoreholesList.Count > 3 && PrintOptions.useBestNorth)
                {

                    // Collars are taken with their Z, but only X and Y enter the pair comparison.
                    List<Vector3> points = Main.getTerrain().BoreholesList.Select(x => x.Position).ToList();
          
                    // ConvexHull.getPoly replaces the collar list with its outline. The extra
                    // geometry appended below is added unfiltered.
                    points = ConvexHull.getPoly(points);
                    if (PrintOptions.crestAndToe)
                    {


                        points.AddRange(Main.getTerrain().CrestAndToe.Crest);
                        points.AddRange(Main.getTerrain().CrestAndToe.Toe);
                    }

                    // Zone and point vertices join only when they will be printed, so hidden
                    // geometry does not steer the orientation.
                    if (PrintOptions.printZones)
                    {
                        for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                        {
                            GeometricalZone geom = Main.getTerrain().GeometricalZone[i];
                            points.AddRange(geom.Drawpoints.Select(x => x.sphere.Position).ToList());
                        }
                    }
                    if (PrintOptions.printPoints)
                    {
                        for (int i = 0; i < Main.getTerrain().GeometricalPoints.Count; i++)
                        {
                            DrawPoint geom = Main.getTerrain().GeometricalPoints[i];
                            points.Add(geom.sphere.Position);
                        }
                    }
                    // maxDist starts below any possible score, so the first pair always takes the
                    // lead. Its indices are kept in idX and idY.
                    int idX = 0;
                    int idY = 0;
                    double maxDist = -100000;
                    double minDist = 1000000;
                    // Pairs are scored by the larger of |dx| and |dy|, rounded to three decimals.
                    // A near tie within 0.01 is broken by the smaller of the two, so among the
                    // widest pairs the one lying closest to a world axis wins. Example:
                    // (0,0)-(10,3) scores 10 with 3, while (0,0)-(10,1) also scores 10 but only 1,
                    // so it replaces the first.
                    for (int i = 0; i < points.Count - 1; i++)
                    {
                        for (int j = i + 1; j < points.Count; j++)
                        {

                            Vector3 pointI = points[i];
                            Vector3 pointJ = points[j];

                            double distX = Math.Round(Math.Max(Math.Abs(pointI.X - pointJ.X), Math.Abs(pointI.Y - pointJ.Y)), 3);
                            double distY = Math.Round(Math.Min(Math.Abs(pointI.X - pointJ.X), Math.Abs(pointI.Y - pointJ.Y)), 3);
                            if (distX > maxDist)//está a aproximar-se do SW-NE
                            {
                                maxDist = distX;
                                idX = i;
                                idY = j;
                                minDist = distY;
                            }
                            else if (Math.Abs(distX - maxDist) < 0.01)
                            {
                                if (distY < minDist)
                                {
                                    maxDist = distX;
                                    idX = i;
                                    idY = j;
                                    minDist = distY;
                                }
                            }
                        }
                    }

                    // The chosen pair becomes the page's horizontal axis, flattened to the XY
                    // plane and normalised. baseY is baseX turned 90 degrees in XY by crossing
                    // UnitZ with it; for example, baseX (0.8, 0.6) gives baseY (-0.6, 0.8).
                    baseX = points[idY] - points[idX];
                    baseX.Z = 0;
                    baseX.Normalize();
                    baseY = Vector3.Cross(Vector3.UnitZ, baseX);
                    baseY.Normalize();
                    baseZ = Vector3.UnitZ;
                    // Each axis is flipped on its own so baseX has a non-negative X and baseY a
                    // non-negative Y. The result therefore does not depend on which point of the
                    // pair came first.
                    if (baseX.X < 0) baseX *= -1;
                    if (baseY.Y < 0) baseY *= -1;

                }
                else if (Main.getTerrain().BoreholesList.Count > 3)
                {
                    baseX = Mathes.RotationXYbyAnyDegrees(baseX, Vector3.Zero, PrintOptions.printAzimuthValue);
                    baseY = Mathes.RotationXYbyAnyDegrees(baseY, Vector3.Zero, PrintOptions.printAzimuthValue);
                }

                double angleX = Mathes.angleBetweenVectors(Vector3.UnitY, baseY);

                // The north arrow points along -baseY on the page. Page Y grows downward, so with
                // the default axes direction is (0, -1) and the arrow points up. A rotated baseY
                // tilts the arrow with the drawing.
                Vector3 direction = new Vector3(-baseY.X, -baseY.Y, 0);
                direction.Normalize();
                // The arrow starts 5% of page height right of the left margin and below the frame
                // top, and it is 3% of page height long. Its base is 0.4% of page height wide,
                // built from offsets along the perpendicular normalTrisDirection.
                Vector3 beginArrow = new Vector3((float)(page.Width * 0.05 + page.Height * 0.05), (float)(actualLine + page.Height * 0.05), 0);
                Vector3 headArrow = beginArrow + direction * (float)(page.Height * 0.03);

                Vector3 tangentDirection = headArrow - beginArrow;
                tangentDirection.Normalize();
                Vector3 normalTrisDirection = Mathes.RotationXYbyAnyDegrees(tangentDirection, Vector3.Zero, 90);
                Vector3 LeftTrisBase = beginArrow + normalTrisDirection * (float)(page.Height * 0.002);
                Vector3 RightTrisbase = beginArrow - normalTrisDirection * (float)(page.Height * 0.002);


                // The triangle's vertices are truncated to whole page units by the
                // System.Drawing.Point conversion. It is filled only on the upper-left part.
                List<System.Drawing.Point> points2 = new List<System.Drawing.Point>()
                {
                    new System.Drawing.Point((int)headArrow.X,(int)headArrow.Y),
                    new System.Drawing.Point((int)LeftTrisBase.X,(int)LeftTrisBase.Y),
                    new System.Drawing.Point((int)RightTrisbase.X,(int)RightTrisbase.Y)
                };
                if (position == "00")
                {
                    gfx.DrawPolygon(XBrushes.Black, points2.Select(point => new XPoint(point.X, point.Y)).ToArray(), XFillMode.Alternate);
                }

                text = "N";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                // The N label is centred horizontally on the arrow head, with its y one unit above
                // the head.
                Vector3 labelN = headArrow + new Vector3((float)(-size.Width / 2), -1, 0);
                if (position == "00")
                {
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, labelN.X, labelN.Y);
                }

                // Every point that will be drawn is projected into the page axes: collars always;
                // crest, toe, zone and point vertices when enabled; and toe positions of holes
                // with Angle > 0. Their bounding box decides both the scale and each part's
                // centre. Geometry not included here, such as contour lines, appears only where it
                // overlaps that box.
                List<Vector3> allPointsXY = Main.getTerrain().BoreholesList.Select(x => Mathes.getPointInNewBase(x.Position, new List<Vector3> { baseX, baseY, baseZ })).ToList();
                if (PrintOptions.crestAndToe)
                {
                    allPointsXY.AddRange(Main.getTerrain().CrestAndToe.Crest.Select(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ })).ToList());
                    allPointsXY.AddRange(Main.getTerrain().CrestAndToe.Toe.Select(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ })).ToList());
                }
                if (PrintOptions.printZones)
                {
                    for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                    {
                        GeometricalZone geom = Main.getTerrain().GeometricalZone[i];
                        allPointsXY.AddRange(geom.Drawpoints.Select(x => Mathes.getPointInNewBase(x.sphere.Position, new List<Vector3> { baseX, baseY, baseZ })).ToList());
                    }
                }
                if (PrintOptions.printPoints)
                {
                    allPointsXY.AddRange(Main.getTerrain().GeometricalPoints.Select(x => x.sphere.Position).ToList().Select(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ })).ToList());
                }
                if (Main.getTerrain().BoreholesList.Any(x => x.Angle > 0))
                {
                    allPointsXY.AddRange(Main.getTerrain().BoreholesList.Where(x => x.Angle > 0).Select(x => Mathes.getPointInNewBase(x.getToePosition(), new List<Vector3> { baseX, baseY, baseZ })).ToList());
                }

                // Each part shows half the total width, so the horizontal extent to fit is half
                // the box width. In the four-page split the vertical extent is also halved, while
                // the two-page halves each hold the full height. Example: a layout 120 wide and 60
                // high gives 60 and 30 on four pages, or 60 and 60 on two.
                double factorLDistance = 1;
                double factorHDistance = 1;
                if (!isTwoPages)
                {
                    factorLDistance = (allPointsXY.Max(x => x.X) - allPointsXY.Min(x => x.X)) / 2;
                    factorHDistance = (allPointsXY.Max(x => x.Y) - allPointsXY.Min(x => x.Y)) / 2;
                }
                else
                {
                    factorLDistance = (allPointsXY.Max(x => x.X) - allPointsXY.Min(x => x.X)) / 2;
                    factorHDistance = (allPointsXY.Max(x => x.Y) - allPointsXY.Min(x => x.Y));
                }
                // A single point, or coincident points, give zero extents; setting the width to 1
                // keeps the scale division finite. A zero width with a nonzero height is handled
                // instead by the infinity check after the fit loop.
                if (factorLDistance == 0 && factorHDistance == 0)
                {
                    factorLDistance = 1;
                }

                // The part centre is the middle of its quarter, or half, of the bounding box.
                // Higher Y is drawn higher on the page, so the upper row uses the quarter nearest
                // max Y. Example: X from 0 to 100 and Y from 0 to 40 put "00" at (25, 30), "10" at
                // (25, 10), "01" at (75, 30) and "11" at (75, 10).
                Vector3 centerPointOfDrawing = new Vector3();
                if (!isTwoPages)
                {
                    switch (position)
                    {
                        case "00":
                            centerPointOfDrawing = new Vector3(allPointsXY.Min(x => x.X) * 3 / 4 + allPointsXY.Max(x => x.X) * 1 / 4, allPointsXY.Min(x => x.Y) * 1 / 4 + allPointsXY.Max(x => x.Y) * 3 / 4, 0);//para o centro dos 2/4
                            break;
                        case "10":
                            centerPointOfDrawing = new Vector3(allPointsXY.Min(x => x.X) * 3 / 4 + allPointsXY.Max(x => x.X) * 1 / 4, allPointsXY.Min(x => x.Y) * 3 / 4 + allPointsXY.Max(x => x.Y) * 1 / 4, 0);//para o centro dos 2/4
                            break;
                        case "01":
                            centerPointOfDrawing = new Vector3(allPointsXY.Min(x => x.X) * 1 / 4 + allPointsXY.Max(x => x.X) * 3 / 4, allPointsXY.Min(x => x.Y) * 1 / 4 + allPointsXY.Max(x => x.Y) * 3 / 4, 0);//para o centro dos 2/4
                            break;
                        case "11":
                            centerPointOfDrawing = new Vector3(allPointsXY.Min(x => x.X) * 1 / 4 + allPointsXY.Max(x => x.X) * 3 / 4, allPointsXY.Min(x => x.Y) * 3 / 4 + allPointsXY.Max(x => x.Y) * 1 / 4, 0);//para o centro dos 2/4
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // In the two-page split both halves share the vertical middle of the box. They
                    // differ only in X: the left quarter point for "00" and the right one for
                    // "01".
                    switch (position)
                    {
                        case "00":
                            centerPointOfDrawing = new Vector3(allPointsXY.Min(x => x.X) * 3 / 4 + allPointsXY.Max(x => x.X) * 1 / 4, allPointsXY.Min(x => x.Y) / 2 + allPointsXY.Max(x => x.Y) / 2, 0);//para o centro dos 2/4
                            break;
                        case "01":
                            centerPointOfDrawing = new Vector3(allPointsXY.Min(x => x.X) * 1 / 4 + allPointsXY.Max(x => x.X) * 3 / 4, allPointsXY.Min(x => x.Y) / 2 + allPointsXY.Max(x => x.Y) / 2, 0);//para o centro dos 2/4
                            break;
                        default:
                            break;
                    }
                }

                // Page position of the part centre: horizontally the page middle, vertically
                // midway between the frame top (actualLine) and the frame bottom.
                double xCenter = page.Width * 0.5;
                double yCenter = ((page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2) / 2) + actualLine / 2;

                // The scale, in page units per drawing unit, starts so that the part's width fills
                // 85.5% of the page width (95% of the 90% between the margins). Example: a target
                // of 720 and a half-width of 60 give 12.
                double hDistanceToscale = ((page.Width * 0.9) * 0.95);
                double vDistanceToScale = page.Height;
                double alturaDoTexto = fontCalibri8Regular.GetHeight();
                double coordenadaYFinal = page.Height;
                double escalonovoInicio = actualLine;

                double scale = hDistanceToscale / factorLDistance;

                // While the scaled height would not fit between frame top and bottom less a 5%
                // page-height margin, the scale shrinks by 1% per step. Width and height thus
                // share one scale and the plan keeps its proportions. An infinite scale (zero
                // width) skips the loop and is recomputed from the height alone.
                while (factorHDistance * scale > page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - page.Height * 0.05 - actualLine && !double.IsInfinity(scale))
                {
                    scale *= 0.99;
                }
                if (double.IsInfinity(scale))
                {
                    scale = (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - page.Height * 0.05 - actualLine) / factorHDistance;
                }
                // A final 1% reduction leaves a small gap between the outermost points and the
                // clipping box.
                scale *= 0.99;


                // hmin to hmax and vmin to vmax form this part's box on the page. A point at the
                // edge of the part's quarter, which is the centre plus or minus half the extent,
                // lands exactly on it, so the tests below use the box to decide what belongs on
                // this sheet.
                double hmin = xCenter - scale * factorLDistance / 2;
                double vmin = yCenter - scale * factorHDistance / 2;
                double hmax = xCenter + scale * factorLDistance / 2;
                double vmax = yCenter + scale * factorHDistance / 2;



                // Contour segments are read in steps of four vertices, taking indices j and j+1 as
                // one segment. Each point is mapped like all other geometry: subtract the part
                // centre, multiply by scale, then add to (xCenter, yCenter) with Y negated because
                // page Y grows downward.
                if (PrintOptions.contourLines)
                {
                    XPen pen11 = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                    pen11.DashStyle = XDashStyle.Solid;
                    for (int i = 0; i < Main.getTerrain().IsolinesTerrain.Count; i++)
                    {
                        for (int j = 0; j < Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal.Count; j += 4)
                        {
                            Vector3 pointABase = Mathes.getPointInNewBase(Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal[j].Position, new List<Vector3> { baseX, baseY, baseZ });
                            Vector3 pointBBase = Mathes.getPointInNewBase(Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal[j + 1].Position, new List<Vector3> { baseX, baseY, baseZ });
                            Vector3 pointA = pointABase - centerPointOfDrawing;
                            Vector3 pointB = pointBBase - centerPointOfDrawing;
                            Vector3 vectA_relativo = new Vector3((float)(pointA.X * scale), (float)(pointA.Y * scale), 0);
                            Vector3 vectB_relativo = new Vector3((float)(pointB.X * scale), (float)(pointB.Y * scale), 0);

                            double linhaInicioX = xCenter + vectA_relativo.X;
                            double linhaInicioY = yCenter - vectA_relativo.Y;
                            double linhaFinalX = xCenter + vectB_relativo.X;
                            double linhaFinalY = yCenter - vectB_relativo.Y;

                            // A segment is drawn whole when either end is inside the box, so it
                            // can reach past the box edge.
                            if ((linhaInicioX > hmin && linhaInicioX < hmax && linhaInicioY > vmin && linhaInicioY < vmax) ||
                                (linhaFinalX > hmin && linhaFinalX < hmax && linhaFinalY > vmin && linhaFinalY < vmax))
                            {
                                gfx.DrawLine(pen11, linhaInicioX, linhaInicioY, linhaFinalX, linhaFinalY);
                            }
                        }
                    }
                }

                // Crest and toe are open polylines drawn between consecutive vertices, crest in
                // translucent red and toe in translucent blue. Both use the same either-end-inside
                // test as the contours.
                if (PrintOptions.crestAndToe)
                {
                    for (int i = 0; i < Main.getTerrain().CrestAndToe.Crest.Count - 1; i++)
                    {
                        Vector3 pointABase = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Crest[i], new List<Vector3> { baseX, baseY, baseZ });
                        Vector3 pointBBase = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Crest[i + 1], new List<Vector3> { baseX, baseY, baseZ });
                        Vector3 pointA = pointABase - centerPointOfDrawing;
                        Vector3 pointB = pointBBase - centerPointOfDrawing;
                        Vector3 vectA_relativo = new Vector3((float)(pointA.X * scale), (float)(pointA.Y * scale), 0);
                        Vector3 vectB_relativo = new Vector3((float)(pointB.X * scale), (float)(pointB.Y * scale), 0);

                        double linhaInicioX = xCenter + vectA_relativo.X;
                        double linhaInicioY = yCenter - vectA_relativo.Y;
                        double linhaFinalX = xCenter + vectB_relativo.X;
                        double linhaFinalY = yCenter - vectB_relativo.Y;

                        if ((linhaInicioX > hmin && linhaInicioX < hmax && linhaInicioY > vmin && linhaInicioY < vmax) ||
                            (linhaFinalX > hmin && linhaFinalX < hmax && linhaFinalY > vmin && linhaFinalY < vmax))
                        {
                            gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Red.R, XColors.Red.G, XColors.Red.B), 1), linhaInicioX, linhaInicioY, linhaFinalX, linhaFinalY);
                        }
                    }

                    for (int i = 0; i < Main.getTerrain().CrestAndToe.Toe.Count - 1; i++)
                    {
                        Vector3 pointABase = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Toe[i], new List<Vector3> { baseX, baseY, baseZ });
                        Vector3 pointBBase = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Toe[i + 1], new List<Vector3> { baseX, baseY, baseZ });
                        Vector3 pointA = pointABase - centerPointOfDrawing;
                        Vector3 pointB = pointBBase - centerPointOfDrawing;
                        Vector3 vectA_relativo = new Vector3((float)(pointA.X * scale), (float)(pointA.Y * scale), 0);
                        Vector3 vectB_relativo = new Vector3((float)(pointB.X * scale), (float)(pointB.Y * scale), 0);

                        double linhaInicioX = xCenter + vectA_relativo.X;
                        double linhaInicioY = yCenter - vectA_relativo.Y;
                        double linhaFinalX = xCenter + vectB_relativo.X;
                        double linhaFinalY = yCenter - vectB_relativo.Y;

                        // Toe segments are also dropped when their end point falls below the frame
                        // bottom.
                        if (linhaFinalY < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2)
                        {
                            if ((linhaInicioX > hmin && linhaInicioX < hmax && linhaInicioY > vmin && linhaInicioY < vmax) ||
                            (linhaFinalX > hmin && linhaFinalX < hmax && linhaFinalY > vmin && linhaFinalY < vmax))
                            {
                                gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Blue.R, XColors.Blue.G, XColors.Blue.B), 1), linhaInicioX, linhaInicioY, linhaFinalX, linhaFinalY);
                            }
                        }
                    }
                }

                // The stemming list maps each borehole type to a colour. First throws when a
                // hole's type is missing from it, which ends the whole plan through the catch
                // below.
                List<typeOfBoreholeAndColorOfStemming> stemmingInfo = Main.getConfiguration().getDefaultBoreholesStemmingColor();

                List<System.Drawing.RectangleF> newFonts = new List<System.Drawing.RectangleF>();
                List<System.Drawing.RectangleF> oldFonts = new List<System.Drawing.RectangleF>();
                List<string> newText = new List<string>();
                List<System.Drawing.RectangleF> idFonts = new List<System.Drawing.RectangleF>();
                // Each hole is placed with the shared transform. Everything drawn for it is gated
                // by the box test widened by one unit on each side, so holes sitting on a part
                // edge still appear.
                foreach (Borehole b in Main.getTerrain().BoreholesList)
                {
                    Vector3 boreHolePosition = Mathes.getPointInNewBase(b.Position, new List<Vector3> { baseX, baseY, baseZ }) - centerPointOfDrawing;
                    double idBH = b.Number;
                    Vector3 relativeBHPositon = new Vector3((float)(boreHolePosition.X * scale), (float)(boreHolePosition.Y * scale), 0);
                    double posBHInitialX = xCenter + relativeBHPositon.X;
                    double posBHInitialY = yCenter - relativeBHPositon.Y;
                    // The radius is in page units: half the diameter times the configured zoom,
                    // the page scale and the preview window's hole zoom. Example: diameter 0.1,
                    // zoom 2, scale 12 and hole zoom 1 give 1.2.
                    double radius = b.Diameter / 2 * Main.getConfiguration().ZoomBoreholeDiameter * scale * Main.PrintPreviewWindow.ZoomHole;//zoomPrintHole

                    Color yy = stemmingInfo.First(x => x.type == b.Type).color;

                    if (posBHInitialX > hmin - 1 && posBHInitialX < hmax + 1 && posBHInitialY > vmin - 1 && posBHInitialY < vmax + 1)
                    {

                        // Ghost holes are drawn as a cross by drawGhostX; all others as a disc
                        // filled with their type colour at alpha 100. Both kinds then get the
                        // dotted black outline below.
                        if (b.Type != Borehole.typeOfBorehole.Ghost)
                        {
                            gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(100, yy.R, yy.G, yy.B)), posBHInitialX - radius,
                            posBHInitialY - radius, 2 * radius, 2 * radius);
                        }
                        else
                        {
                            drawGhostX(posBHInitialX, posBHInitialY, radius, gfx);
                        }
                    }


                    if (posBHInitialX > hmin - 1 && posBHInitialX < hmax + 1 && posBHInitialY > vmin - 1 &&
                                posBHInitialY < vmax + 1)

                    {


                        gfx.DrawEllipse(new XPen(XColors.Black, 0.5) { DashStyle = XDashStyle.Dot },
                    posBHInitialX - radius, posBHInitialY - radius, 2 * radius, 2 * radius);
                    }


                    // For inclined holes the toe is projected the same way. With angleAzimuth on,
                    // a faint dotted line joins collar and toe.
                    if (b.Angle > 0)
                    {
                        Vector3 boreHoleToePosition = Mathes.getPointInNewBase(b.getToePosition(), new List<Vector3> { baseX, baseY, baseZ }) - centerPointOfDrawing;
                        Vector3 relativeBHToePositon = new Vector3((float)(boreHoleToePosition.X * scale), (float)(boreHoleToePosition.Y * scale), 0);
                        double posToeBHInitialX = xCenter + relativeBHToePositon.X;
                        double posToeBHInitialY = yCenter - relativeBHToePositon.Y;
                        double difX = posToeBHInitialX - posBHInitialX;
                        double difY = posToeBHInitialY - posBHInitialY;
                        double lenght = Math.Sqrt(Math.Pow(difX, 2) + Math.Pow(difY, 2));
                        double cosX = difX / lenght;
                        double sinY = difY / lenght;
                        if (PrintOptions.angleAzimuth)
                        {
                            XPen penA = new XPen(XColor.FromArgb(50, XBrushes.DarkBlue.Color.R, XBrushes.DarkBlue.Color.G, XBrushes.DarkBlue.Color.B), 0.5);
                            penA.DashStyle = XDashStyle.Dot;
                            if (posBHInitialX > hmin - 1 && posBHInitialX < hmax + 1 && posBHInitialY > vmin - 1 &&
                                posBHInitialY < vmax + 1)
                            {
                                gfx.DrawLine(penA, posBHInitialX, posBHInitialY, posToeBHInitialX,
                                posToeBHInitialY);
                            }

                            // The azimuth is written to the lower left of the hole and the angle
                            // to the lower right. Each uses its own shared format string, font and
                            // preview-window colour at alpha 120.
                            text = string.Format("{0:" + dpLeft + "}", b.Azimuth);
                            size = gfx.MeasureString(text, fontLeft);
                            if (posBHInitialX > hmin - 1 && posBHInitialX < hmax + 1 && posBHInitialY > vmin - 1 &&
                                posBHInitialY < vmax + 1)
                            {
                                gfx.DrawString(text, fontLeft,
                                new XSolidBrush(XColor.FromArgb(120, Main.PrintPreviewWindow.LeftColor.SelectedColor.R,
                                Main.PrintPreviewWindow.LeftColor.SelectedColor.G, Main.PrintPreviewWindow.LeftColor.SelectedColor.B

                                   )), (float)(posBHInitialX - size.Width - radius - 1), posBHInitialY + radius);
                            }

                            text = string.Format("{0:" + dpRight + "}", b.Angle);
                            size = gfx.MeasureString(text, fontRight);

                            if (posBHInitialX > hmin - 1 && posBHInitialX < hmax + 1 && posBHInitialY > vmin - 1 &&
                                posBHInitialY < vmax + 1)
                            {
                                gfx.DrawString(text, fontRight,
                                new XSolidBrush(XColor.FromArgb(120, Main.PrintPreviewWindow.RightColor.SelectedColor.R,
                                Main.PrintPreviewWindow.RightColor.SelectedColor.G, Main.PrintPreviewWindow.RightColor.SelectedColor.B
                                    )), (float)(posBHInitialX + radius + 1), posBHInitialY + radius);
                            }
                        }

                    }

                    // The hole id is its number, replaced by the label when labels are enabled and
                    // the label is not empty. It is centred just above the circle.
                    if (PrintOptions.printShowHoleId)
                    {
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
                        if (posBHInitialX > hmin - 1 && posBHInitialX < hmax + 1 && posBHInitialY > vmin - 1 &&
                                posBHInitialY < vmax + 1)
                        {
                            gfx.DrawString(text, fontNumber,
                                new XSolidBrush(XColor.FromArgb(120, Main.PrintPreviewWindow.NumberColor.SelectedColor.R,
                                Main.PrintPreviewWindow.NumberColor.SelectedColor.G, Main.PrintPreviewWindow.NumberColor.SelectedColor.B)),
                                posBHInitialX - size.Width / 2, posBHInitialY - radius - 1);
                        }
                    }

                    // The length is shown as is when metric, or multiplied by meter2feet
                    // otherwise, with one decimal. It is centred below the hole.
                    if (PrintOptions.printDrillPlanLength)
                    {
                        text = string.Format("{0:#,0.0}", b.Length * (isMetric ? 1 : meter2feet));
                        size = gfx.MeasureString(text, fontArial6Regular);
                        if (posBHInitialX > hmin - 1 && posBHInitialX < hmax + 1 && posBHInitialY > vmin - 1 &&
                                posBHInitialY < vmax + 1)
                        {
                            gfx.DrawString(text, new XFont("Arial", 7, XFontStyleEx.Regular, options),
                                new XSolidBrush(XColor.FromArgb(150, Main.PrintPreviewWindow.MainColor.SelectedColor.R,
                                Main.PrintPreviewWindow.MainColor.SelectedColor.G, Main.PrintPreviewWindow.MainColor.SelectedColor.B)),
                                (float)(posBHInitialX - size.Width / 2), (float)(posBHInitialY + radius * 2 + 5));
                        }
                    }


                }

                // Each zone is drawn as a closed outline, since the modulo index pairs the last
                // vertex with the first. Its label is centred horizontally on the vertices'
                // centre. Neither outline nor label goes through the box test, so zones are drawn
                // on every part wherever their coordinates fall.
                if (PrintOptions.printZones)
                {
                    XPen pen12 = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                    pen12.DashStyle = XDashStyle.Solid;
                    for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                    {
                        List<Vector3> geomZonePoints = Main.getTerrain().GeometricalZone[i].Drawpoints.Select(x => x.sphere.Position).ToList();
                        Microsoft.Xna.Framework.Color zColor = Main.getTerrain().GeometricalZone[i].mycolor;
                        pen12 = new XPen(XColor.FromArgb(50, zColor.R, zColor.G, zColor.B), 1);
                        pen12.DashStyle = XDashStyle.Solid;
                        Vector3 gCenter = Mathes.getCenterOfPoints(geomZonePoints);
                        gCenter = Mathes.getPointInNewBase(gCenter, new List<Vector3> { baseX, baseY, baseZ }) - centerPointOfDrawing;
                        Vector3 relativeGCenter = new Vector3((float)(gCenter.X * scale), (float)(gCenter.Y * scale), 0);
                        double posGCenterX = xCenter + relativeGCenter.X;
                        double posGCenterY = yCenter - relativeGCenter.Y;


                        size = gfx.MeasureString(Main.getTerrain().GeometricalZone[i].label, fontCalibri10Regular);
                        gfx.DrawString(Main.getTerrain().GeometricalZone[i].label, fontCalibri10Regular, new XSolidBrush(XColor.FromArgb(50, zColor.R, zColor.G, zColor.B)), posGCenterX - size.Width / 2, posGCenterY);

                        for (int k = 0; k < geomZonePoints.Count; k++)
                        {
                            Vector3 pontoA = Mathes.getPointInNewBase(geomZonePoints[k % geomZonePoints.Count], new List<Vector3> { baseX, baseY, baseZ }) - centerPointOfDrawing;
                            Vector3 pontoB = Mathes.getPointInNewBase(geomZonePoints[(k + 1) % geomZonePoints.Count], new List<Vector3> { baseX, baseY, baseZ }) - centerPointOfDrawing;
                            Vector3 vectA_relativo = new Vector3((float)(pontoA.X * scale), (float)(pontoA.Y * scale), 0);
                            Vector3 vectB_relativo = new Vector3((float)(pontoB.X * scale), (float)(pontoB.Y * scale), 0);
                            double linhaInicioX = xCenter + vectA_relativo.X;
                            double linhaInicioY = yCenter - vectA_relativo.Y;
                            double linhaFinalX = xCenter + vectB_relativo.X;
                            double linhaFinalY = yCenter - vectB_relativo.Y;
                            gfx.DrawLine(pen12, linhaInicioX, linhaInicioY, linhaFinalX, linhaFinalY);
                        }
                    }
                }
                // Geometric points are filled circles whose radius comes straight from
                // configuration in page units, so their size does not follow the scale. They are
                // drawn without the box test.
                if (PrintOptions.printPoints)
                {
                    XPen pen13 = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                    pen13.DashStyle = XDashStyle.Solid;
                    for (int i = 0; i < Main.getTerrain().GeometricalPoints.Count; i++)
                    {
                        Vector3 pontoBase = Mathes.getPointInNewBase(Main.getTerrain().GeometricalPoints[i].sphere.Position, new List<Vector3> { baseX, baseY, baseZ }) - centerPointOfDrawing;
                        Vector3 pontoRelativo = new Vector3((float)(pontoBase.X * scale), (float)(pontoBase.Y * scale), 0);
                        double X = xCenter + pontoRelativo.X;
                        double Y = yCenter - pontoRelativo.Y;
                        double r = (double)Main.getConfiguration().RadioGeometricalZonePrint;
                        gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(80, 232, 68, 0)), X - r, Y - r, 2 * r, 2 * r);
                    }
                }

                // The grid spacing is a distance in drawing units chosen by gridIndex: 0 to 7 give
                // 1, 5, 10, 15, 20, 25, 50 and 100. Any other index keeps 10.
                if (PrintOptions.grid)
                {
                    double step = 10;
                    switch (PrintOptions.gridIndex)
                    {
                        case 0:
                            step = 1;
                            break;
                        case 1:
                            step = 5;
                            break;
                        case 2:
                            step = 10;
                            break;
                        case 3:
                            step = 15;
                            break;
                        case 4:
                            step = 20;
                            break;
                        case 5:
                            step = 25;
                            break;
                        case 6:
                            step = 50;
                            break;
                        case 7:
                            step = 100;
                            break;
                    }

                    // Grid lines are laid out from the page centre. One family runs along
                    // direction (north on the page) and is offset along yCentro, its
                    // perpendicular; the other family is the reverse. index counts lines on each
                    // side, enough to span 90% of the page width. Example: width 800, scale 4 and
                    // step 10 give ceil(720/4/10/2) = 9, so i runs from -9 to 9.
                    Vector3 xCentro = new Vector3((float)xCenter, (float)yCenter, 0);
                    Vector3 yCentro = Mathes.RotationXYbyAnyDegrees(direction, Vector3.Zero, 90);
                    int index = (int)Math.Ceiling(page.Width * 0.9 / scale / step / 2);
                    XPen penGrid = new XPen(XColor.FromArgb(100, System.Drawing.Color.LightBlue.R, System.Drawing.Color.LightBlue.G, System.Drawing.Color.LightBlue.B), 1);
                    penGrid.DashStyle = XDashStyle.Dash;
                    // The four frame corners are pBeginIndices top-left, pEndIndices bottom-left,
                    // pEndxIndices top-right and pExEndIndices bottom-right. Each grid line is
                    // clipped against the edges between them.
                    Vector3 pBeginIndices = new Vector3((float)(page.Width * 0.05), (float)actualLine, 0);
                    Vector3 pEndIndices = new Vector3((float)(page.Width * 0.05), (float)(page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2), 0);
                    Vector3 pEndxIndices = new Vector3((float)(page.Width * 0.95), (float)actualLine, 0);
                    Vector3 pExEndIndices = new Vector3((float)(page.Width * 0.95), (float)(page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2), 0);

                    // stuff collects the rectangles of labels already placed, seeded with the
                    // title's area. Later coordinate labels that would overlap any of them are
                    // skipped.
                    List<System.Drawing.RectangleF> stuff = new List<System.Drawing.RectangleF>();

                    text = "Drilling Plan";
                    text = Class.General_Class.Translation.getTranslation(text, Main);
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    stuff.Add(new System.Drawing.RectangleF((float)(page.Width * 0.05), (float)(actualLine - size.Height), (float)size.Width, (float)(size.Height)));

                    // Lines along direction hold constant easting. Each is intersected with the
                    // four frame edges and drawn only when exactly two hits lie on the edge
                    // segments. A line that misses the frame, or passes through a corner and is
                    // counted on both edges there, is skipped.
                    for (int i = -index; i <= index; i++)
                    {
                        List<Vector3> intersections = new List<Vector3>();
                        Vector3 pBeg = xCentro + yCentro * (float)(i * step * scale);
                        Vector3 pEnd = xCentro + yCentro * (float)(i * step * scale) + direction;
                        Mathes.intersectionTwoLines leftCrossing = Mathes.getIntersectionTwoLines2D(pBeg, pEnd, pBeginIndices, pEndIndices);
                        if (!leftCrossing.isSingular && Mathes.verifyIfPointIsInsideLineSegment(pBeginIndices, pEndIndices, leftCrossing.intersection))
                        {
                            intersections.Add(leftCrossing.intersection);
                        }
                        Mathes.intersectionTwoLines topCrossing = Mathes.getIntersectionTwoLines2D(pBeg, pEnd, pBeginIndices, pEndxIndices);
                        if (!topCrossing.isSingular && Mathes.verifyIfPointIsInsideLineSegment(pBeginIndices, pEndxIndices, topCrossing.intersection))
                        {
                            intersections.Add(topCrossing.intersection);
                        }
                        Mathes.intersectionTwoLines rightCrossing = Mathes.getIntersectionTwoLines2D(pBeg, pEnd, pExEndIndices, pEndxIndices);
                        if (!rightCrossing.isSingular && Mathes.verifyIfPointIsInsideLineSegment(pExEndIndices, pEndxIndices, rightCrossing.intersection))
                        {
                            intersections.Add(rightCrossing.intersection);
                        }
                        Mathes.intersectionTwoLines bottomCrossing = Mathes.getIntersectionTwoLines2D(pBeg, pEnd, pExEndIndices, pEndIndices);
                        if (!bottomCrossing.isSingular && Mathes.verifyIfPointIsInsideLineSegment(pExEndIndices, pEndIndices, bottomCrossing.intersection))
                        {
                            intersections.Add(bottomCrossing.intersection);
                        }


                        if (intersections.Count == 2)
                        {
                            gfx.DrawLine(penGrid, intersections[0].X, intersections[0].Y, intersections[1].X, intersections[1].Y);
                            // The label goes at the upper end. That page point is mapped back to
                            // drawing units by inverting the transform: offset from the page
                            // centre divided by scale, Y negated, plus the part centre. It is then
                            // returned to world axes and shifted by the configured initial X, so
                            // the printed easting is absolute.
                            if (intersections[0].Y < intersections[1].Y)
                            {
                                Vector3 sol1 = new Vector3((float)(centerPointOfDrawing.X - (xCentro.X - intersections[0].X) / scale), (float)(centerPointOfDrawing.Y - (intersections[0].Y - xCentro.Y) / scale), 0);
                                sol1 = Mathes.getPointInCanonicBase(sol1, new List<Vector3> { baseX, baseY, baseZ });
                                text = string.Format("{0:#,0}", sol1.X + Main.getConfiguration().getInitialCoordinates()[0]);
                                size = gfx.MeasureString(text, fontArial6Regular);
                                System.Drawing.RectangleF fontTest111 = new System.Drawing.RectangleF((float)(intersections[0].X - (size.Width / 2)),
                                    (float)(intersections[0].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                // A label is kept only when its end lies on the top edge and it
                                // overlaps no earlier label. Its rectangle is reserved even on the
                                // lower parts, where the text is not drawn, so every part filters
                                // labels the same way.
                                if (!stuff.Any(x => x.IntersectsWith(fontTest111)) && intersections[0].Y - 2 < actualLine)
                                {
                                    if (position == "00" || position == "01")
                                    {
                                        gfx.DrawString(text, fontArial6Regular, XBrushes.Black, intersections[0].X - (size.Width / 2), intersections[0].Y - 2);
                                    }
                                    stuff.Add(fontTest111);

                                }
                            }
                            else
                            {
                                // Same conversion and placement when the second hit is the upper
                                // end.
                                Vector3 sol1 = new Vector3((float)(centerPointOfDrawing.X - (xCentro.X - intersections[1].X) / scale), (float)(centerPointOfDrawing.Y - (intersections[1].Y - xCentro.Y) / scale), 0);
                                sol1 = Mathes.getPointInCanonicBase(sol1, new List<Vector3> { baseX, baseY, baseZ });
                                text = string.Format("{0:#,0}", sol1.X + Main.getConfiguration().getInitialCoordinates()[0]);
                                size = gfx.MeasureString(text, fontArial6Regular);
                                System.Drawing.RectangleF fontTest112 = new System.Drawing.RectangleF((float)(intersections[1].X - (size.Width / 2)),
                                    (float)(intersections[1].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                if (!stuff.Any(x => x.IntersectsWith(fontTest112)) && intersections[1].Y - 2 < actualLine)
                                {
                                    if (position == "00" || position == "01")
                                    {
                                        gfx.DrawString(text, fontArial6Regular, XBrushes.Black, intersections[1].X - (size.Width / 2), intersections[1].Y - 2);

                                    }
                                    stuff.Add(fontTest112);
                                }

                            }
                        }
                    }
                    // The second family runs along yCentro and so carries constant northing. Its
                    // labels use the Y coordinate plus the initial Y offset, sit just right of the
                    // left end, and are drawn only on the left parts "00" and "10".
                    for (int i = -index; i <= index; i++)
                    {
                        List<Vector3> intersections = new List<Vector3>();
                        Vector3 pBeg = xCentro + direction * (float)(i * step * scale);
                        Vector3 pEnd = xCentro + direction * (float)(i * step * scale) + yCentro;
                        Mathes.intersectionTwoLines leftCrossing = Mathes.getIntersectionTwoLines2D(pBeg, pEnd, pBeginIndices, pEndIndices);

                        if (!leftCrossing.isSingular && Mathes.verifyIfPointIsInsideLineSegment(pBeginIndices, pEndIndices, leftCrossing.intersection))
                        {
                            intersections.Add(leftCrossing.intersection);
                        }
                        Mathes.intersectionTwoLines topCrossing = Mathes.getIntersectionTwoLines2D(pBeg, pEnd, pBeginIndices, pEndxIndices);
                        if (!topCrossing.isSingular && Mathes.verifyIfPointIsInsideLineSegment(pBeginIndices, pEndxIndices, topCrossing.intersection))
                        {
                            intersections.Add(topCrossing.intersection);
                        }
                        Mathes.intersectionTwoLines rightCrossing = Mathes.getIntersectionTwoLines2D(pBeg, pEnd, pExEndIndices, pEndxIndices);
                        if (!rightCrossing.isSingular && Mathes.verifyIfPointIsInsideLineSegment(pExEndIndices, pEndxIndices, rightCrossing.intersection))
                        {
                            intersections.Add(rightCrossing.intersection);
                        }
                        Mathes.intersectionTwoLines bottomCrossing = Mathes.getIntersectionTwoLines2D(pBeg, pEnd, pExEndIndices, pEndIndices);
                        if (!bottomCrossing.isSingular && Mathes.verifyIfPointIsInsideLineSegment(pExEndIndices, pEndIndices, bottomCrossing.intersection))
                        {
                            intersections.Add(bottomCrossing.intersection);
                        }

                        if (intersections.Count == 2)
                        {
                            gfx.DrawLine(penGrid, intersections[0].X, intersections[0].Y, intersections[1].X, intersections[1].Y);
                            if (intersections[0].X < intersections[1].X)
                            {
                                Vector3 sol1 = new Vector3((float)(centerPointOfDrawing.X - (xCentro.X - intersections[0].X) / scale), (float)(centerPointOfDrawing.Y - (intersections[0].Y - xCentro.Y) / scale), 0);
                                sol1 = Mathes.getPointInCanonicBase(sol1, new List<Vector3> { baseX, baseY, baseZ });
                                text = string.Format("{0:#,0}", sol1.Y + Main.getConfiguration().getInitialCoordinates()[1]);
                                size = gfx.MeasureString(text, fontArial6Regular);
                                System.Drawing.RectangleF fontTest112 = new System.Drawing.RectangleF((float)(intersections[0].X + 1),
                                    (float)(intersections[0].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                // Only an end lying on the left frame edge gets a label; overlap
                                // with earlier labels is checked as above.
                                if (!stuff.Any(x => x.IntersectsWith(fontTest112)) && intersections[0].X - 1 < page.Width * 0.05)
                                {
                                    if (position == "00" || position == "10")
                                    {
                                        gfx.DrawString(text, fontArial6Regular, XBrushes.Black, intersections[0].X + 1, intersections[0].Y - 2

                                           );
                                    }
                                    stuff.Add(fontTest112);
                                }
                            }
                            else
                            {
                                Vector3 sol1 = new Vector3((float)(centerPointOfDrawing.X - (xCentro.X - intersections[1].X) / scale), (float)(centerPointOfDrawing.Y - (intersections[1].Y - xCentro.Y) / scale), 0);
                                sol1 = Mathes.getPointInCanonicBase(sol1, new List<Vector3> { baseX, baseY, baseZ });
                                text = string.Format("{0:#,0}", sol1.Y + Main.getConfiguration().getInitialCoordinates()[1]);
                                size = gfx.MeasureString(text, fontArial6Regular);
                                System.Drawing.RectangleF fontTest113 = new System.Drawing.RectangleF((float)(intersections[1].X + 1),
                                    (float)(intersections[1].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                if (!stuff.Any(x => x.IntersectsWith(fontTest113)) && (intersections[1].X - 1) < (page.Width * 0.05))
                                {
                                    if (position == "00" || position == "10")
                                    {

                                        gfx.DrawString(text, fontArial6Regular, XBrushes.Black, intersections[1].X + 1, intersections[1].Y - 2

                                            );
                                    }
                                    stuff.Add(fontTest113);
                                }
                            }
                        }
                    }
                }
                // The scale bar appears once, on the lower-left part, just above the frame bottom.
                // Each segment stands for 5 × index3 drawing units, with index3 raised until a
                // segment is at least 2% of the page width wide.
                if (PrintOptions.scale && position == "10")
                {
                    double xScale = page.Width * 0.05 + 10;
                    double yScale = page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - 10 - fontCalibri10Regular.GetHeight();
                    double index3 = 1;
                    double hlScale = 5 * index3 * scale;

                    while (hlScale < (page.Width * 0.02))
                    {
                        index3++;
                        hlScale = 5 * index3 * scale;
                    }

                    int i = 1;

                    // Segments alternate outlined (odd i) and filled (even i) and are added until
                    // the next one would pass 20% of the page width; the first segment is always
                    // drawn. Example: scale 3 and page width 800 make index3 2, so segments are 30
                    // wide from x = 50. Labels 0, 10, 20 and 30 are drawn, and a fourth segment
                    // would end at 170 > 160, so the bar stops.
                    while (true)
                    {
                        if (xScale + hlScale > (page.Width * 0.2) && i > 1)
                            break;

                        if (i % 2 == 0)
                        {
                            gfx.DrawRectangle(XBrushes.Black, xScale, yScale, hlScale, fontCalibri10Regular.GetHeight());
                        }
                        else
                        {
                            gfx.DrawRectangle(XPens.Black, xScale, yScale, hlScale, fontCalibri10Regular.GetHeight());
                        }
                        // Each segment's right end is labelled with its cumulative distance, and
                        // "0" is added at the start alongside the first segment.
                        text = string.Format("{0:#,0}", (5 * index3 * i));
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, hlScale + xScale - size.Width / 2, yScale - 3);

                        if (i == 1)
                        {
                            text = "0";
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                            gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, xScale - size.Width / 2, yScale - 3);
                        }

                        xScale += hlScale;
                        i++;
                    }
                }
                // The lower-right part carries toe information and the legend; the upper-right
                // part carries the comments.
                if (position == "11")
                {
                    drawToeInfo(page);

                    drawLegend(page, 1);
                }
                if (position == "01")
                {
                    drawComment(page);
                }



            }
            catch (Exception ex)
            {
                // Any failure is swallowed: the message stays in a local and the page keeps what
                // was drawn so far, so a partial plan is produced rather than an error.
                String erro = ex.Message;
                return;
            }
        }
    }
}
