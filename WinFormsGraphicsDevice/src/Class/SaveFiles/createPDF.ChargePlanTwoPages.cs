using System;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using ClosedXML.Excel;
using System.Collections.Generic;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using Microsoft.Xna.Framework;
using System.Drawing;
using System.Linq;
using DevComponents.DotNetBar.Charts;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using PdfSharp.Drawing.Layout;
using System.Xml.XPath;
using ClosedXML.Excel.Drawings;
using System.Windows.Forms;
namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {

        #region helpers

        /// <summary>
        /// Draws a plan image
        /// </summary>
        /// <param name="page">Document page</param>
        /// <param name="position">Page position</param>
        /// <param name="isTwoPages">Is two Pages</param>
        private void drawChargePlan(PdfPage page, string position, bool isTwoPages)
        {
            // Every step below runs inside one try block. The catch at the end takes any exception
            // and returns, so a failure part way through leaves the page with whatever was drawn
            // before it.
            try
            {
                //check if there's boreholes
                if (Main.getTerrain().BoreholesList.Count < 1)
                {
                    // With no boreholes the method leaves before any page is added, so no empty
                    // plan page is created.
                    return;
                }

                //if of the charges in the bench is zero
                if (Main.getTerrain().BoreholesList.Sum(x => x.getCharge) < 0.1)
                {
                    // The sum of all borehole charges must reach 0.1; a plan whose holes are all
                    // (near) uncharged is skipped, again before a page is added.
                    return;
                }

                // Outside preview each call adds its own page and rebinds the shared gfx to it. In
                // preview, the page passed in and the existing gfx are drawn on instead.
                if (!isPreview)
                {
                    page = document.AddPage();
                    page.Size = myPdfSize;
                    // Orientation is set before gfx is created from the page, so the drawing code
                    // reads page.Width and page.Height as they stand at that point.
                    page.Orientation = PdfSharp.PageOrientation.Landscape;
                    gfx = XGraphics.FromPdfPage(page);
                }

                // Only the top-left piece carries the header block, so a plan split over several
                // pages shows it once.
                if (position == "00")
                {
                    //header info
                    drawHeadInfo(page, false);
                }
                // actualPage counts one more page whenever any of these six print options is on;
                // with all of them off the count is left unchanged.
                if (PrintOptions.explosiveOrdering || PrintOptions.accessoriesOrdering || PrintOptions.blastResume || PrintOptions.comments || PrintOptions.chargeRuleDesign || PrintOptions.boreholeInformation)
                {
                    actualPage++;
                }
                //Charge Plan
                text = "Charge Plan";
                // The title passes through Translation.getTranslation and is measured on every
                // position, even where it is not drawn.
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                if (position == "00")
                {
                    // The title is drawn 5% of the page width in from the left, at the current
                    // actualLine, only on the top-left piece.
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.05, actualLine);
                }
                // From here on, actualLine marks the top edge of the frame. The frame lines, the
                // north arrow, the vertical plot center and the scale fit all measure from it, so
                // it is advanced by 3 points on every position even though the title is drawn on
                // only one.
                actualLine += 3;

                // more lines
                if (!isTwoPages)
                {
                    // Each quarter draws only its two outer frame edges, so the four pages laid
                    // side by side form one rectangle around the whole plan. The bottom edge sits
                    // at 96% of the page height less two Calibri 8 line heights, the same limit
                    // used for scaling and clipping below.
                    switch (position)
                    {
                        // Top-left quarter: top edge and left edge.
                        case "00":
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), (page.Width * 0.05), actualLine, (page.Width * 0.95), actualLine);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), (page.Width * 0.05), actualLine, (page.Width * 0.05), (page.Height * 0.96) - fontCalibri8Regular.GetHeight() * 2);
                            break;

                        // Bottom-left quarter: bottom edge and left edge.
                        case "10":
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), (page.Width * 0.05), (page.Height * 0.96) - fontCalibri8Regular.GetHeight() * 2, (page.Width * 0.95), (page.Height * 0.96) - fontCalibri8Regular.GetHeight() * 2);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), (page.Width * 0.05), actualLine, (page.Width * 0.05), (page.Height * 0.96) - fontCalibri8Regular.GetHeight() * 2);

                            break;

                        // Top-right quarter: top edge and right edge.
                        case "01":
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), (page.Width * 0.05), actualLine, (page.Width * 0.95), actualLine);
                            gfx.DrawLine(new XPen(XColors.Black, 0.95), (page.Width * 0.95), actualLine, (page.Width * 0.95), (page.Height * 0.96) - fontCalibri8Regular.GetHeight() * 2);

                            break;
                        // Bottom-right quarter: bottom edge and right edge.
                        case "11":
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), (page.Width * 0.05), (page.Height * 0.96) - fontCalibri8Regular.GetHeight() * 2, (page.Width * 0.95), (page.Height * 0.96) - fontCalibri8Regular.GetHeight() * 2);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), (page.Width * 0.95), actualLine, (page.Width * 0.95), (page.Height * 0.96) - fontCalibri8Regular.GetHeight() * 2);
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // With two pages each half spans the whole height. Both top and bottom edges
                    // are drawn, plus the outer side edge; any other position draws no frame.
                    switch (position)
                    {
                        case "00":
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), (page.Width * 0.05), actualLine, (page.Width * 0.95), actualLine);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), (page.Width * 0.05), actualLine, (page.Width * 0.05), (page.Height * 0.96) - fontCalibri8Regular.GetHeight() * 2);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), (page.Width * 0.05), (page.Height * 0.96) - fontCalibri8Regular.GetHeight() * 2, (page.Width * 0.95), (page.Height * 0.96) - fontCalibri8Regular.GetHeight() * 2);
                            break;

                        case "01":
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), (page.Width * 0.05), actualLine, (page.Width * 0.95), actualLine);
                            gfx.DrawLine(new XPen(XColors.Black, 0.95), (page.Width * 0.95), actualLine, (page.Width * 0.95), (page.Height * 0.96) - fontCalibri8Regular.GetHeight() * 2);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), (page.Width * 0.05), (page.Height * 0.96) - fontCalibri8Regular.GetHeight() * 2, (page.Width * 0.95), (page.Height * 0.96) - fontCalibri8Regular.GetHeight() * 2);
                            break;

                        default:
                            break;
                    }
                }

                //calculate north direction
                var baseX = Vector3.UnitX;
                // The plan basis starts as the world axes. It stays that way when there are three
                // boreholes or fewer, whatever the print options say.
                var baseY = Vector3.UnitY;
                var baseZ = Vector3.UnitZ;
                // Best-north mode takes the plan's X axis from the widest pair of outline points,
                // so the plan lies along its longest extent.
                if (Main.getTerrain().BoreholesList.Count > 3 && PrintOptions.useBestNorth)
                {
                    List<Vector3> convexHullPoints = Main.getTerrain().BoreholesList.Select(x => x.Position).ToList();
                    // Only the borehole outline returned by ConvexHull.getPoly enters the pair
                    // search, which keeps the quadratic loop below short. Crest, toe, zone and
                    // point positions are appended as they are.
                    convexHullPoints = ConvexHull.getPoly(convexHullPoints);
                    // When printed, crest, toe, zone and point positions join the pair search, so
                    // the chosen axis also takes them into account.
                    if (PrintOptions.crestAndToe)
                    {
                        convexHullPoints.AddRange(Main.getTerrain().CrestAndToe.Crest);
                        convexHullPoints.AddRange(Main.getTerrain().CrestAndToe.Toe);
                    }
                    if (PrintOptions.printZones)
                    {
                        for (int nGeoZones = 0; nGeoZones < Main.getTerrain().GeometricalZone.Count; nGeoZones++)
                        {
                            var item = Main.getTerrain().GeometricalZone[nGeoZones];
                            convexHullPoints.AddRange(item.Drawpoints.Select(x => x.sphere.Position).ToList());
                        }
                    }

                    if (PrintOptions.printPoints)
                    {
                        for (int nGeoPoints = 0; nGeoPoints < Main.getTerrain().GeometricalPoints.Count; nGeoPoints++)
                        {
                            var item = Main.getTerrain().GeometricalPoints[nGeoPoints];
                            convexHullPoints.Add(item.sphere.Position);
                        }
                    }
                    // The pair search keeps the pair whose larger axis difference, |dx| or |dy|
                    // rounded to 3 decimals, is greatest. Pairs within 0.01 of the best are
                    // compared on the smaller difference, and the one nearer an axis wins.
                    // Example: from (0,0), (10,1) and (3,9) the pairs give m = 10, 9 and 8, so
                    // (0,0)-(10,1) is chosen with a = 1.
                    int p1 = 0;
                    int p2 = 0;
                    // The starting values lie below and above any real difference, so the first
                    // pair examined always sets p1, p2 and minAngle.
                    double maxDistance = -100000;
                    double minAngle = 1000000;
                    for (int i = 0; i < convexHullPoints.Count - 1; i++)
                    {
                        for (int j = i + 1; j < convexHullPoints.Count; j++)
                        {
                            Vector3 p11 = convexHullPoints[i];
                            Vector3 p22 = convexHullPoints[j];
                            var m = Math.Round(Math.Max(Math.Abs(p11.X - p22.X), Math.Abs(p11.Y - p22.Y)), 3);
                            var a = Math.Round(Math.Min(Math.Abs(p11.X - p22.X), Math.Abs(p11.Y - p22.Y)), 3);
                            if (m > maxDistance)
                            {
                                maxDistance = m;
                                p1 = i;
                                p2 = j;
                                minAngle = a;
                            }
                            else if (Math.Abs(m - maxDistance) < 0.01)
                            {
                                // A near-tie replaces the kept pair only when a is strictly
                                // smaller, so among fully equal pairs the earliest in list order
                                // stays.
                                if (a < minAngle)
                                {
                                    maxDistance = m;
                                    p1 = i;
                                    p2 = j;
                                    minAngle = a;
                                }
                            }
                        }
                    }

                    // baseX is the chosen pair's direction laid flat in the XY plane. With the
                    // example pair it is (10,1,0), normalised to about (0.995, 0.0995, 0).
                    baseX = convexHullPoints[p2] - convexHullPoints[p1];
                    baseX.Z = 0;
                    baseX.Normalize();
                    // baseY is Z×X, baseX turned +90° in the XY plane, so the basis is
                    // right-handed; the sign checks below keep it so.
                    baseY = Vector3.Cross(Vector3.UnitZ, baseX);
                    // For the example, baseY comes out near (-0.0995, 0.995, 0).
                    baseY.Normalize();
                    baseZ = Vector3.UnitZ;

                    // The flips give each axis a non-negative component along its world
                    // counterpart, whichever way round the pair was found.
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
                    // Without best north, the world X and Y axes are turned by
                    // PrintOptions.printAzimuthValue degrees through
                    // Mathes.RotationXYbyAnyDegrees; baseZ stays vertical.
                    baseX = Mathes.RotationXYbyAnyDegrees(baseX, Vector3.Zero, PrintOptions.printAzimuthValue);
                    baseY = Mathes.RotationXYbyAnyDegrees(baseY, Vector3.Zero, PrintOptions.printAzimuthValue);
                }

                var angle = Mathes.angleBetweenVectors(Vector3.UnitY, baseY);

                // normal is the plan north (baseY) with both components negated, because page Y
                // grows downward. With baseY = (0,1,0) it is (0,-1,0), and the arrow points up the
                // page.
                var normal = new Vector3(-baseY.X, -baseY.Y, 0);
                normal.Normalize();
                // The arrow base sits 5% of the page height to the right of and below the frame's
                // top-left corner. The tip lies a further 3% of the height along normal.
                Vector3 p11New = new Vector3((float)((page.Width * 0.05) + (page.Height * 0.05)), (float)(actualLine + (page.Height * 0.05)), 0);
                var p22New = p11New + (normal * (float)(page.Height * 0.03));

                var pendiente = p22New - p11New;
                pendiente.Normalize();
                // The two base corners lie 0.2% of the page height on either side of the base,
                // across the arrow direction, giving a thin triangle of tip, corner and corner.
                var perp = Mathes.RotationXYbyAnyDegrees(pendiente, Vector3.Zero, 90);
                var p44New = p11New + (perp * (float)(page.Height * 0.002));
                var p33New = p11New - (perp * (float)(page.Height * 0.002));

                // The int casts cut the triangle's corners to whole page units before drawing.
                var arrowDir = new List<System.Drawing.Point>() {
                    new System.Drawing.Point((int)p22New.X,(int)p22New.Y),
                    new System.Drawing.Point((int)p44New.X,(int)p44New.Y),
                    new System.Drawing.Point((int)p33New.X,(int)p33New.Y)
                };
                // The arrow and its N are drawn only on the top-left piece, but their geometry is
                // computed on every position because normal is reused by the grid.
                if (position == "00")
                {
                    gfx.DrawPolygon(XBrushes.Black, arrowDir.Select(point => new XPoint(point.X, point.Y)).ToArray(), XFillMode.Alternate);
                }
                text = "N";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                // The N is centred horizontally on the arrow tip and placed 1 point above it.
                Vector3 posArrowDir = p22New + new Vector3((float)(-size.Width / 2), -1, 0);
                if (position == "00")
                {
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, posArrowDir.X, posArrowDir.Y);
                }

                // limitsPoints gathers, in the plan basis, everything the plan must fit: borehole
                // collars here, then crest, toe, zones and points when printed, and the toes of
                // inclined holes.
                List<Vector3> limitsPoints = Main.getTerrain().BoreholesList.Select(x => Mathes.getPointInNewBase(x.Position, new()
                {
                    baseX, baseY, baseZ
                })).ToList();
                if (PrintOptions.crestAndToe)
                {
                    limitsPoints.AddRange(Main.getTerrain().CrestAndToe.Crest.Select(x => Mathes.getPointInNewBase(x, new()
                    {
                        baseX, baseY, baseZ
                    })).ToList());
                    limitsPoints.AddRange(Main.getTerrain().CrestAndToe.Toe.Select(x => Mathes.getPointInNewBase(x, new()
                    {
                        baseX, baseY, baseZ
                    })).ToList());
                }
                if (PrintOptions.printZones)
                {
                    for (int nGeoZones = 0; nGeoZones < Main.getTerrain().GeometricalZone.Count; nGeoZones++)
                    {
                        var item = Main.getTerrain().GeometricalZone[nGeoZones];
                        limitsPoints.AddRange(item.Drawpoints.Select(x => Mathes.getPointInNewBase(x.sphere.Position, new()
                    {
                        baseX, baseY, baseZ
                    })).ToList());
                    }
                }
                if (PrintOptions.printPoints)
                {
                    limitsPoints.AddRange(Main.getTerrain().GeometricalPoints.Select(x => x.sphere.Position).ToList().Select(x => Mathes.getPointInNewBase(x, new()
                    {
                        baseX, baseY, baseZ
                    })).ToList());
                }
                if (Main.getTerrain().BoreholesList.Any(x => x.Angle > 0))
                {
                    // Holes with Angle above 0 add their getToePosition result, so inclined holes
                    // whose bottoms reach past the collars still fit in the extents.
                    limitsPoints.AddRange(Main.getTerrain().BoreholesList.Where(x => x.Angle > 0).Select(x => Mathes.getPointInNewBase(x.getToePosition(), new()
                    {
                        baseX, baseY, baseZ
                    })).ToList());
                }

                // deltaX and deltaY are the extents one page must show. Single-page mode halves
                // both, one quarter per page; two-page mode halves only X and gives each page the
                // full Y range. Example: X from 0 to 100 and Y from 0 to 40 give deltaX = 50 and
                // deltaY = 20, or 50 and 40 with two pages.
                double deltaX = 1, deltaY = 1;
                if (!isTwoPages)
                {
                    deltaX = (limitsPoints.Max(x => x.X) - limitsPoints.Min(x => x.X)) / 2;
                    deltaY = (limitsPoints.Max(x => x.Y) - limitsPoints.Min(x => x.Y)) / 2;
                }
                else
                {
                    deltaX = (limitsPoints.Max(x => x.X) - limitsPoints.Min(x => x.X)) / 2;
                    deltaY = (limitsPoints.Max(x => x.Y) - limitsPoints.Min(x => x.Y));
                }
                // Only when every point shares one plan position is deltaX forced to 1 to keep the
                // scale finite. A zero deltaX with a nonzero deltaY is handled by the infinity
                // check instead.
                if (deltaX == 0 && deltaY == 0)
                {
                    deltaX = 1;
                }

                // center is the world point shown at the page center: the midpoint of the quarter
                // or half this position shows. With X 0..100 and Y 0..40, "00" uses (25, 30), "10"
                // (25, 10), "01" (75, 30) and "11" (75, 10).
                Vector3 center = new Vector3();
                if (!isTwoPages)
                {
                    switch (position)
                    {
                        case "00":
                            center = new Vector3((float)(limitsPoints.Min(x => x.X) * (3.0 / 4.0) + limitsPoints.Max(x => x.X) * (1.0 / 4.0)), (float)(limitsPoints.Min(x => x.Y) * (1.0 / 4.0) + limitsPoints.Max(x => x.Y) * (3.0 / 4.0)), 0);
                            break;

                        case "10":
                            center = new Vector3((float)(limitsPoints.Min(x => x.X) * (3.0 / 4.0) + limitsPoints.Max(x => x.X) * (1.0 / 4.0)), (float)(limitsPoints.Min(x => x.Y) * (3.0 / 4.0) + limitsPoints.Max(x => x.Y) * (1.0 / 4.0)), 0);
                            break;

                        case "01":
                            center = new Vector3((float)(limitsPoints.Min(x => x.X) * (1.0 / 4.0) + limitsPoints.Max(x => x.X) * (3.0 / 4.0)), (float)(limitsPoints.Min(x => x.Y) * (1.0 / 4.0) + limitsPoints.Max(x => x.Y) * (3.0 / 4.0)), 0);
                            break;
                        case "11":
                            center = new Vector3((float)(limitsPoints.Min(x => x.X) * (1.0 / 4.0) + limitsPoints.Max(x => x.X) * (3.0 / 4.0)), (float)(limitsPoints.Min(x => x.Y) * (3.0 / 4.0) + limitsPoints.Max(x => x.Y) * (1.0 / 4.0)), 0);
                            break;

                        // Any position not listed leaves center at the origin.
                        default:
                            break;
                    }
                }
                else
                {
                    // In two-page mode Y is centred on the midpoint of the full range, 20 in the
                    // example, and X takes the left or right quarter point as above.
                    switch (position)
                    {
                        case "00":
                            center = new Vector3((float)(limitsPoints.Min(x => x.X) * (3.0 / 4.0) + limitsPoints.Max(x => x.X) * (1.0 / 4.0)), (float)(limitsPoints.Min(x => x.Y) / (2) + limitsPoints.Max(x => x.Y) / (2)), 0);
                            break;

                        case "01":
                            center = new Vector3((float)(limitsPoints.Min(x => x.X) * (1.0 / 4.0) + limitsPoints.Max(x => x.X) * (3.0 / 4.0)), (float)(limitsPoints.Min(x => x.Y) / (2) + limitsPoints.Max(x => x.Y) / (2)), 0);
                            break;

                        default:
                            break;
                    }
                }

                // The plot is centred horizontally on the page and vertically halfway between
                // actualLine and the bottom frame edge.
                double centerPxX = page.Width * 0.5;
                double centerPxY = ((page.Height * 0.96) - fontCalibri8Regular.GetHeight() * 2) / 2 + actualLine / 2;

                // The horizontal extent may fill 95% of the 90% of the page width that lies inside
                // the frame.
                double xlenPx = page.Width * 0.90 * 0.95;
                double ylenPx = page.Height;
                double hLabelpx = fontCalibri8Regular.GetHeight();
                double hFooterpx = page.Height;
                double hHeadpx = actualLine;

                // Scale, in page points per world unit, is first set so that deltaX fills that
                // width. For a page 842 points wide and deltaX = 50 it is 719.9 / 50 ≈ 14.4.
                double scale = (xlenPx) / (deltaX);
                // Scale then shrinks in 1% steps until deltaY fits the height between actualLine
                // and the bottom edge, less a 5% margin. The infinity test ends the loop when
                // deltaX was 0, since shrinking infinity would never stop.
                while (((deltaY) * scale) > ((page.Height * 0.96) - fontCalibri8Regular.GetHeight() * 2) - (page.Height * 0.05) - actualLine && !double.IsInfinity(scale))
                {
                    scale *= 0.99;
                }
                if (double.IsInfinity(scale))
                {
                    // With deltaX at 0, the scale comes straight from the available height, so
                    // deltaY alone sets it.
                    scale = (((page.Height * 0.96) - fontCalibri8Regular.GetHeight() * 2) - (page.Height * 0.05) - actualLine) / (deltaY);
                }
                // A final 1% cut leaves a small gap between the extents and the frame.
                scale *= 0.99;
                // These four bounds are the page rectangle that this piece of the plan occupies.
                // Contours, crest and toe segments and borehole items are drawn only when they
                // fall inside it, so neighbouring pieces do not repeat each other's content. In
                // the example, "00" shows world X 0..50, which maps to centerPxX ± 25·scale.
                var minxPlot = centerPxX - (scale * (deltaX / 2));
                var minyPlot = centerPxY - (scale * (deltaY / 2));
                var maxxPlot = centerPxX + (scale * (deltaX / 2));
                var maxyPlot = centerPxY + (scale * (deltaY / 2));

                if (PrintOptions.contourLines)
                {
                    // Contours use a faint grey pen at alpha 100 of 255.
                    var penGrid = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                    penGrid.DashStyle = XDashStyle.Solid;
                    for (int lvl = 0; lvl < Main.getTerrain().IsolinesTerrain.Count; lvl++)
                    {
                        // Vertices are read in groups of four, and only the first two of each
                        // group are taken as the ends of one segment.
                        for (int i = 0; i < Main.getTerrain().IsolinesTerrain[lvl].VertexPositionColorNormal.Count; i += 4)
                        {
                            Vector3 point1 = Mathes.getPointInNewBase(Main.getTerrain().IsolinesTerrain[lvl].VertexPositionColorNormal[i].Position, new()
                            {
                                baseX, baseY, baseZ
                            }) - center;
                            Vector3 point2 = Mathes.getPointInNewBase(Main.getTerrain().IsolinesTerrain[lvl].VertexPositionColorNormal[i + 1].Position, new()
                            {
                                baseX, baseY, baseZ
                            }) - center;
                            Vector3 point1Plot = new Vector3((float)(point1.X * scale), (float)(point1.Y * scale), 0);
                            Vector3 point2Plot = new Vector3((float)(point2.X * scale), (float)(point2.Y * scale), 0);

                            double x1 = centerPxX + point1Plot.X;
                            // Page Y is centerPxY minus the plan Y, because plan north points up
                            // while page Y grows downward.
                            double y1 = centerPxY - point1Plot.Y;
                            double x2 = centerPxX + point2Plot.X;
                            double y2 = centerPxY - point2Plot.Y;

                            //check if is inside plot
                            if (!((x1 > minxPlot && x1 < maxxPlot && y1 > minyPlot && y1 < maxyPlot) || (x2 > minxPlot && x2 < maxxPlot && y2 > minyPlot && y2 < maxyPlot)))
                            {
                                // A segment is kept if either end lies strictly inside the piece's
                                // rectangle, so lines crossing a piece edge are drawn whole and
                                // may run a little past it.
                                continue;
                            }

                            gfx.DrawLine(penGrid, x1, y1, x2, y2);
                        }
                    }
                }

                #region drawCrestAndToe

                if (PrintOptions.crestAndToe)
                {
                    // Crest and toe are open polylines: each point joins the next, and the last
                    // does not join back to the first. A list with fewer than two points draws
                    // nothing.
                    for (int h = 0; h < Main.getTerrain().CrestAndToe.Crest.Count - 1; h++)
                    {
                        Vector3 point1 = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Crest[h], new()
                        {
                            baseX, baseY, baseZ
                        }) - center;
                        Vector3 point2 = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Crest[h + 1], new()
                        {
                            baseX, baseY, baseZ
                        }) - center;
                        Vector3 point1Plot = new Vector3((float)(point1.X * scale), (float)(point1.Y * scale), 0);
                        Vector3 point2Plot = new Vector3((float)(point2.X * scale), (float)(point2.Y * scale), 0);

                        double x1 = centerPxX + point1Plot.X;
                        double y1 = centerPxY - point1Plot.Y;
                        double x2 = centerPxX + point2Plot.X;
                        double y2 = centerPxY - point2Plot.Y;

                        //check if is inside plot
                        if (!((x1 > minxPlot && x1 < maxxPlot && y1 > minyPlot && y1 < maxyPlot) || (x2 > minxPlot && x2 < maxxPlot && y2 > minyPlot && y2 < maxyPlot)))
                        {
                            continue;
                        }
                        // Crest segments use semi-transparent red; toe segments below use blue.
                        gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Red.R, XColors.Red.G, XColors.Red.B), 1), x1, y1, x2, y2);
                    }
                    for (int h = 0; h < Main.getTerrain().CrestAndToe.Toe.Count - 1; h++)
                    {
                        Vector3 point1 = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Toe[h], new()
                        {
                            baseX, baseY, baseZ
                        }) - center;
                        Vector3 point2 = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Toe[h + 1], new()
                        {
                            baseX, baseY, baseZ
                        }) - center;
                        Vector3 point1Plot = new Vector3((float)(point1.X * scale), (float)(point1.Y * scale), 0);
                        Vector3 point2Plot = new Vector3((float)(point2.X * scale), (float)(point2.Y * scale), 0);

                        double x1 = centerPxX + point1Plot.X;
                        double y1 = centerPxY - point1Plot.Y;
                        double x2 = centerPxX + point2Plot.X;
                        double y2 = centerPxY - point2Plot.Y;

                        //check if is inside plot
                        if (y2 >= (page.Height * 0.96) - fontCalibri8Regular.GetHeight() * 2)
                        {
                            // A toe segment whose second end reaches the bottom frame edge is
                            // skipped outright, before the rectangle test.
                            continue;
                        }

                        if (!((x1 > minxPlot && x1 < maxxPlot && y1 > minyPlot && y1 < maxyPlot) || (x2 > minxPlot && x2 < maxxPlot && y2 > minyPlot && y2 < maxyPlot)))
                        {
                            continue;
                        }

                        gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Blue.R, XColors.Blue.G, XColors.Blue.B), 1), x1, y1, x2, y2);
                    }
                }
                #endregion

                #region drawBoreholeData

                // Default stemming colours per borehole type; each hole's fill colour is looked up
                // here by its Type.
                var boreholedata = Main.getConfiguration().getDefaultBoreholesStemmingColor();
                List<System.Drawing.RectangleF> ListaLabel = new();
                List<System.Drawing.RectangleF> ListaColor = new();
                List<string> Listaval = new();
                List<System.Drawing.RectangleF> Listadim = new();

                //first draw all the circles 
                foreach (Borehole b in Main.getTerrain().BoreholesList)
                {
                    var pointPosBase = Mathes.getPointInNewBase(b.Position, new()
                    {
                        baseX, baseY, baseZ
                    }) - center;
                    Vector3 pointDeltaPlot = new Vector3((float)(pointPosBase.X * scale), (float)(pointPosBase.Y * scale), 0);
                    var pointPosx = centerPxX + pointDeltaPlot.X;
                    var pointPosy = centerPxY - pointDeltaPlot.Y;
                    // The circle radius is half the hole diameter, multiplied by
                    // ZoomBoreholeDiameter from the configuration, by the plot scale and by the
                    // preview window's ZoomHole. With diameter 0.2, zooms 1 and 2 and scale 14.4
                    // it is 0.1 × 1 × 14.4 × 2 = 2.88 points.
                    var radio = b.Diameter / 2 * Main.getConfiguration().ZoomBoreholeDiameter * scale * Main.PrintPreviewWindow.ZoomHole;
                    // First throws when no default entry matches the hole's Type. The exception is
                    // caught at the end of the method and ends the rest of the drawing.
                    var color = boreholedata.First(x => x.type == b.Type).color;

                    // check if inside plot and pasimetry between borenoles are visible
                    if (pointPosx > minxPlot - 1 && pointPosx < maxxPlot + 1 && pointPosy > minyPlot - 1 && pointPosy < maxyPlot + 1)
                    {
                        // Inside the piece, with 1 point of slack on each side, ordinary holes get
                        // a filled circle at alpha 100, while Ghost holes get the mark from
                        // drawGhostX instead.
                        if (b.Type != Borehole.typeOfBorehole.Ghost)
                        {
                            gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(100, color.R, color.G, color.B)), pointPosx - radio, pointPosy - radio, 2 * radio, 2 * radio);
                        }
                        else
                        {
                            drawGhostX(pointPosx, pointPosy, radio, gfx);
                        }
                    }

                    if (pointPosx > minxPlot - 1 && pointPosx < maxxPlot + 1 && pointPosy > minyPlot - 1 && pointPosy < maxyPlot + 1)
                    {
                        // Every hole inside the piece, ghost or not, also gets a dotted black
                        // outline of the same radius.
                        gfx.DrawEllipse(new XPen(XColors.Black, 0.5) { DashStyle = XDashStyle.Dot }, pointPosx - radio, pointPosy - radio, 2 * radio, 2 * radio);
                    }

                    if (PrintOptions.printShowHoleId)
                    {
                        text = b.Number.ToString();
                        // The hole id shows its Number unless labels are enabled and the hole has
                        // a non-empty Label.
                        if (PrintOptions.printUseLabel && b.Label != "")
                        {
                            text = b.Label;
                        }
                        size = gfx.MeasureString(text, fontNumber);
                        if (pointPosx > minxPlot - 1 && pointPosx < maxxPlot + 1 && pointPosy > minyPlot - 1 && pointPosy < maxyPlot + 1)
                        {
                            // The id is centred over the circle, with its y one point above the
                            // top of the circle.
                            gfx.DrawString(text, fontNumber, new XSolidBrush(XColor.FromArgb(120, Main.PrintPreviewWindow.NumberColor.SelectedColor.R, Main.PrintPreviewWindow.NumberColor.SelectedColor.G, Main.PrintPreviewWindow.NumberColor.SelectedColor.B)), (pointPosx - size.Width / 2), pointPosy - radio - 1);
                        }
                    }

                    // The charge is formatted with the dpMain pattern and converted by kilo2libra
                    // when isMetric is false. It is centred below the circle, 2·radius + 5 points
                    // under the hole's center.
                    text = string.Format($"{{0:{dpMain}}}", b.getCharge * (isMetric ? 1 : kilo2libra));
                    size = gfx.MeasureString(text, fontMain);
                    if (pointPosx > minxPlot - 1 && pointPosx < maxxPlot + 1 && pointPosy > minyPlot - 1 && pointPosy < maxyPlot + 1)
                    {
                        gfx.DrawString(text, fontMain, new XSolidBrush(XColor.FromArgb(150, Main.PrintPreviewWindow.MainColor.SelectedColor.R, Main.PrintPreviewWindow.MainColor.SelectedColor.G, Main.PrintPreviewWindow.MainColor.SelectedColor.B)), (float)(pointPosx - size.Width / 2), (float)(pointPosy + (2 * radio) + 5));
                    }
                    // Stemming is written at the lower left of the circle and Length at the lower
                    // right. Each is converted by meter2feet when isMetric is false and uses its
                    // own font, format and colour from the preview window.
                    if (PrintOptions.printChargeLengthAndStemming)
                    {
                        text = string.Format($"{{0:{dpLeft}}}", b.Stemming * (isMetric ? 1 : meter2feet));
                        size = gfx.MeasureString(text, fontLeft);
                        if (pointPosx > minxPlot - 1 && pointPosx < maxxPlot + 1 && pointPosy > minyPlot - 1 && pointPosy < maxyPlot + 1)
                        {
                            gfx.DrawString(text, fontLeft, new XSolidBrush(XColor.FromArgb(120, Main.PrintPreviewWindow.LeftColor.SelectedColor.R, Main.PrintPreviewWindow.LeftColor.SelectedColor.G, Main.PrintPreviewWindow.LeftColor.SelectedColor.B)), (float)(pointPosx - size.Width - radio - 1), (float)(pointPosy + radio));
                        }

                        text = string.Format($"{{0:{dpRight}}}", b.Length * (isMetric ? 1 : meter2feet));
                        size = gfx.MeasureString(text, fontRight);
                        if (pointPosx > minxPlot - 1 && pointPosx < maxxPlot + 1 && pointPosy > minyPlot - 1 && pointPosy < maxyPlot + 1)
                        {
                            gfx.DrawString(text, fontRight, new XSolidBrush(XColor.FromArgb(120, Main.PrintPreviewWindow.RightColor.SelectedColor.R, Main.PrintPreviewWindow.RightColor.SelectedColor.G, Main.PrintPreviewWindow.RightColor.SelectedColor.B)), (float)(pointPosx + radio + 1), (float)(pointPosy + radio));
                        }
                    }
                }
                #endregion

                #region drawZones

                if (PrintOptions.printZones)
                {
                    XPen pen = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                    pen.DashStyle = XDashStyle.Solid;
                    // Each zone is drawn as a closed outline: the modulo on j + 1 joins the last
                    // draw point back to the first.
                    for (int k = 0; k < Main.getTerrain().GeometricalZone.Count; k++)
                    {
                        List<Vector3> pw = Main.getTerrain().GeometricalZone[k].Drawpoints.Select(x => x.sphere.Position).ToList();


                        // The pen built before the loop is replaced for every zone by one in the
                        // zone's own colour at alpha 50.
                        var mycolor = Main.getTerrain().GeometricalZone[k].mycolor;
                        pen = new XPen(XColor.FromArgb(50, mycolor.R, mycolor.G, mycolor.B), 1);
                        pen.DashStyle = XDashStyle.Solid;
                        // The zone label is centred horizontally on Mathes.getCenterOfPoints of
                        // the raw draw points, taken before the change of basis.
                        Vector3 posCenter = Mathes.getCenterOfPoints(pw);
                        posCenter = Mathes.getPointInNewBase(posCenter, new()
                        {
                            baseX, baseY, baseZ
                        }) - center;
                        Vector3 posCenterPlot = new Vector3((float)(posCenter.X * scale), (float)(posCenter.Y * scale), 0);

                        var CenterX = centerPxX + posCenterPlot.X;
                        var CenterY = centerPxY - posCenterPlot.Y;

                        size = gfx.MeasureString(Main.getTerrain().GeometricalZone[k].label, fontCalibri10Regular);
                        gfx.DrawString(Main.getTerrain().GeometricalZone[k].label, fontCalibri10Regular, new XSolidBrush(XColor.FromArgb(50, mycolor.R, mycolor.G, mycolor.B)), (CenterX - size.Width / 2), CenterY);

                        for (int j = 0; j < pw.Count; j++)
                        {
                            Vector3 point1 = Mathes.getPointInNewBase(pw[j % pw.Count], new()
                        {
                            baseX, baseY, baseZ
                        }) - center;
                            Vector3 point2 = Mathes.getPointInNewBase(pw[(j + 1) % pw.Count], new()
                        {
                            baseX, baseY, baseZ
                        }) - center;
                            Vector3 point1Plot = new Vector3((float)(point1.X * scale), (float)(point1.Y * scale), 0);
                            Vector3 point2Plot = new Vector3((float)(point2.X * scale), (float)(point2.Y * scale), 0);

                            double x1 = centerPxX + point1Plot.X;
                            double y1 = centerPxY - point1Plot.Y;
                            double x2 = centerPxX + point2Plot.X;
                            double y2 = centerPxY - point2Plot.Y;
                            gfx.DrawLine(pen, x1, y1, x2, y2);
                        }
                    }
                }

                #endregion

                #region drawGeometricalPoints

                if (PrintOptions.printPoints)
                {
                    XPen pen = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                    pen.DashStyle = XDashStyle.Solid;
                    for (int gp = 0; gp < Main.getTerrain().GeometricalPoints.Count; gp++)
                    {
                        Vector3 point = Mathes.getPointInNewBase(Main.getTerrain().GeometricalPoints[gp].sphere.Position, new()
                        {
                            baseX, baseY, baseZ
                        }) - center;
                        Vector3 posCenterPlot = new Vector3((float)(point.X * scale), (float)(point.Y * scale), 0);

                        var CenterX = centerPxX + posCenterPlot.X;
                        var CenterY = centerPxY - posCenterPlot.Y;
                        // Point markers use a fixed radius in page points from the configuration,
                        // not multiplied by scale, so they keep the same size at any plot scale.
                        double radio = Main.getConfiguration().RadioGeometricalZonePrint;

                        gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(80, 232, 68, 0)), CenterX - radio, CenterY - radio, 2 * radio, 2 * radio);
                    }
                }

                #endregion

                #region drawGrid

                if (PrintOptions.grid)
                {
                    // gridIndex 0 to 7 picks a spacing in world units from 1 to 100; any other
                    // index keeps 10.
                    double gridSize = 10;
                    switch (PrintOptions.gridIndex)
                    {
                        case 0:
                            gridSize = 1;
                            break;
                        case 1:
                            gridSize = 5;
                            break;
                        case 2:
                            gridSize = 10;
                            break;
                        case 3:
                            gridSize = 15;
                            break;
                        case 4:
                            gridSize = 20;
                            break;
                        case 5:
                            gridSize = 25;
                            break;
                        case 6:
                            gridSize = 50;
                            break;
                        case 7:
                            gridSize = 100;
                            break;
                    }


                    // Grid lines are built in page space through the plot center. uDir is normal
                    // turned 90 degrees, so one family of lines runs along plan north and the
                    // other runs across it.
                    Vector3 pPlot = new Vector3((float)centerPxX, (float)centerPxY, 0);
                    Vector3 uDir = Mathes.RotationXYbyAnyDegrees(normal, Vector3.Zero, 90);
                    // numIterations is how many spacings fit in half the frame width, rounded up.
                    // Example: width 842, scale 14.4 and spacing 10 give 757.8 / 14.4 / 10 / 2 ≈
                    // 2.63, so 3, and lines i = -3 to 3 are tried in each family.
                    int numIterations = (int)Math.Ceiling(page.Width * 0.90 / scale / gridSize / 2);

                    XPen penGrid = new XPen(XColor.FromArgb(100, System.Drawing.Color.LightBlue.R, System.Drawing.Color.LightBlue.G, System.Drawing.Color.LightBlue.B), 1);
                    penGrid.DashStyle = XDashStyle.Dash;

                    // p1 to p4 are the frame corners: p1 top-left, p2 bottom-left, p3 top-right
                    // and p4 bottom-right. Every grid line is clipped against the four edges
                    // between them.
                    Vector3 p1 = new Vector3((float)(page.Width * 0.05), (float)(actualLine), 0);
                    Vector3 p2 = new Vector3((float)(page.Width * 0.05), (float)((page.Height * 0.96) - fontCalibri8Regular.GetHeight() * 2), 0);
                    Vector3 p3 = new Vector3((float)(page.Width * 0.95), (float)(actualLine), 0);
                    Vector3 p4 = new Vector3((float)(page.Width * 0.95), (float)((page.Height * 0.96) - fontCalibri8Regular.GetHeight() * 2), 0);
                    // rectangleTakenX holds page areas already taken by text, starting with the
                    // Charge Plan title. A coordinate label that overlaps the title or an earlier
                    // label is dropped.
                    List<RectangleF> rectangleTakenX = new List<RectangleF>();
                    text = "Charge Plan";
                    text = Translation.getTranslation(text, Main);
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    rectangleTakenX.Add(new RectangleF((float)(page.Width * 0.05), (float)(actualLine - size.Height), (float)size.Width, (float)size.Height));
                    for (int i = -numIterations; i <= numIterations; i++)
                    {
                        List<Vector3> interPoints = new List<Vector3>();
                        // First family: lines along normal, each shifted i spacings along uDir,
                        // that is, lines of constant plan X.
                        Vector3 p44Grid = (pPlot + uDir * (float)(i * gridSize * scale));
                        Vector3 p55Grid = (pPlot + uDir * (float)(i * gridSize * scale) + normal);

                        // The grid line is intersected with each frame edge. A hit counts when the
                        // two lines are not parallel and the point lies on the edge, with a
                        // tolerance of 1 passed to verifyIfPointIsInsideLineSegment.
                        var inter = Mathes.getIntersectionTwoLines2D(p44Grid, p55Grid, p1, p2);
                        if (!inter.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(p1, p2, inter.intersection, 1))
                            {
                                interPoints.Add(inter.intersection);
                            }
                        }

                        var inter1 = Mathes.getIntersectionTwoLines2D(p44Grid, p55Grid, p1, p3);
                        if (!inter1.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(p1, p3, inter1.intersection, 1))
                            {
                                interPoints.Add(inter1.intersection);
                            }
                        }
                        var inter2 = Mathes.getIntersectionTwoLines2D(p44Grid, p55Grid, p4, p3);
                        if (!inter2.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(p4, p3, inter2.intersection, 1))
                            {
                                interPoints.Add(inter2.intersection);
                            }
                        }
                        var inter3 = Mathes.getIntersectionTwoLines2D(p44Grid, p55Grid, p4, p2);
                        if (!inter3.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(p4, p2, inter3.intersection, 1))
                            {
                                interPoints.Add(inter3.intersection);
                            }
                        }

                        // A line is drawn only when exactly two edge hits were found; a line that
                        // misses the frame has none and is skipped.
                        if (interPoints.Count == 2)
                        {
                            gfx.DrawLine(penGrid, interPoints[0].X, interPoints[0].Y, interPoints[1].X, interPoints[1].Y);

                            // The X label goes at the upper of the two ends.
                            if (interPoints[0].Y < interPoints[1].Y)
                            {
                                // The page point is turned back into a world coordinate. Its
                                // offset from the page center is divided by scale, with the Y sign
                                // flipped, added to center and passed through
                                // getPointInCanonicBase with the plan basis. Adding the first
                                // value of getInitialCoordinates gives the printed X value.
                                var posGrid = new Vector3((float)(center.X - ((pPlot.X - interPoints[0].X) / scale)), (float)(center.Y - ((interPoints[0].Y - pPlot.Y) / scale)), 0);
                                posGrid = Mathes.getPointInCanonicBase(posGrid, new()
                                {
                                    baseX, baseY, baseZ
                                });
                                // "#,0" prints the value as a rounded whole number with group
                                // separators.
                                text = string.Format("{0:#,0}", posGrid.X + Main.getConfiguration().getInitialCoordinates()[0]);
                                size = gfx.MeasureString(text, fontArial6Regular);
                                RectangleF rectangleNewX = new RectangleF((float)(interPoints[0].X - size.Width / 2), (float)(interPoints[0].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                // The label is kept only if it touches no taken area and its end
                                // lies on the top frame edge, with 2 points of slack; ends on the
                                // side edges get no X label.
                                if (!rectangleTakenX.Any(x => x.IntersectsWith(rectangleNewX)) && interPoints[0].Y - 2 < actualLine)
                                {
                                    // Only top-row pieces print X labels, but the area is recorded
                                    // either way.
                                    if (position == "00" || position == "01")
                                    {
                                        gfx.DrawString(text, fontArial6Regular, XBrushes.Black, interPoints[0].X - size.Width / 2, interPoints[0].Y - 2);
                                    }

                                    rectangleTakenX.Add(rectangleNewX);
                                }
                            }
                            else
                            {
                                var posGrid = new Vector3((float)(center.X - ((pPlot.X - interPoints[1].X) / scale)), (float)(center.Y - ((interPoints[1].Y - pPlot.Y) / scale)), 0);
                                posGrid = Mathes.getPointInCanonicBase(posGrid, new()
                                {
                                    baseX, baseY, baseZ
                                });
                                text = string.Format("{0:#,0}", posGrid.X + Main.getConfiguration().getInitialCoordinates()[0]);
                                size = gfx.MeasureString(text, fontArial6Regular);
                                RectangleF rectangleNewX = new RectangleF((float)(interPoints[1].X - size.Width / 2), (float)(interPoints[1].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                if (!rectangleTakenX.Any(x => x.IntersectsWith(rectangleNewX)) && interPoints[1].Y - 2 < actualLine)
                                {
                                    if (position == "00" || position == "01")
                                    {
                                        gfx.DrawString(text, fontArial6Regular, XBrushes.Black, (interPoints[1].X - size.Width / 2), (interPoints[1].Y - 2));
                                    }
                                    rectangleTakenX.Add(rectangleNewX);
                                }
                            }
                        }
                    }

                    // Second family: lines along uDir, shifted along normal, that is, lines of
                    // constant plan Y. They are labelled at their left end with the world Y value.
                    for (int i = -numIterations; i <= numIterations; i++)
                    {
                        List<Vector3> interPoints = new List<Vector3>();
                        Vector3 p44Grid = (pPlot + normal * (float)(i * gridSize * scale));
                        Vector3 p55Grid = (pPlot + normal * (float)(i * gridSize * scale) + uDir);

                        var inter = Mathes.getIntersectionTwoLines2D(p44Grid, p55Grid, p1, p2);
                        if (!inter.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(p1, p2, inter.intersection, 1))
                            {
                                interPoints.Add(inter.intersection);
                            }
                        }

                        var inter1 = Mathes.getIntersectionTwoLines2D(p44Grid, p55Grid, p1, p3);
                        if (!inter1.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(p1, p3, inter1.intersection, 1))
                            {
                                interPoints.Add(inter1.intersection);
                            }
                        }
                        var inter2 = Mathes.getIntersectionTwoLines2D(p44Grid, p55Grid, p4, p3);
                        if (!inter2.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(p4, p3, inter2.intersection, 1))
                            {
                                interPoints.Add(inter2.intersection);
                            }
                        }
                        var inter3 = Mathes.getIntersectionTwoLines2D(p44Grid, p55Grid, p4, p2);
                        if (!inter3.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(p4, p2, inter3.intersection, 1))
                            {
                                interPoints.Add(inter3.intersection);
                            }
                        }

                        if (interPoints.Count == 2)
                        {
                            gfx.DrawLine(penGrid, interPoints[0].X, interPoints[0].Y, interPoints[1].X, interPoints[1].Y);

                            // The Y label goes at the left of the two ends, and only if that end
                            // lies on the left frame edge within 1 point.
                            if (interPoints[0].X < interPoints[1].X)
                            {
                                var posGrid = new Vector3((float)(center.X - ((pPlot.X - interPoints[0].X) / scale)), (float)(center.Y - ((interPoints[0].Y - pPlot.Y) / scale)), 0);
                                posGrid = Mathes.getPointInCanonicBase(posGrid, new()
                                {
                                    baseX, baseY, baseZ
                                });
                                text = string.Format("{0:#,0}", posGrid.Y + Main.getConfiguration().getInitialCoordinates()[1]);
                                size = gfx.MeasureString(text, fontArial6Regular);
                                RectangleF rectangleNewY = new RectangleF((float)(interPoints[0].X + 1), (float)(interPoints[0].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                if (!rectangleTakenX.Any(x => x.IntersectsWith(rectangleNewY)) && interPoints[0].X - 1 < (page.Width * 0.05))
                                {
                                    // Only left-column pieces, "00" and "10", print Y labels.
                                    if (position == "00" || position == "10")
                                    {
                                        gfx.DrawString(text, fontArial6Regular, XBrushes.Black, (interPoints[0].X + 1), (float)(interPoints[0].Y - 2));
                                    }
                                    rectangleTakenX.Add(rectangleNewY);
                                }
                            }
                            else
                            {
                                var posGrid = new Vector3((float)(center.X - ((pPlot.X - interPoints[1].X) / scale)), (float)(center.Y - ((interPoints[1].Y - pPlot.Y) / scale)), 0);
                                posGrid = Mathes.getPointInCanonicBase(posGrid, new()
                                {
                                    baseX, baseY, baseZ
                                });
                                text = string.Format("{0:#,0}", posGrid.Y + Main.getConfiguration().getInitialCoordinates()[1]);
                                size = gfx.MeasureString(text, fontArial6Regular);
                                RectangleF rectangleNewY = new RectangleF((float)(interPoints[1].X + 1), (float)(interPoints[1].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                if (!rectangleTakenX.Any(x => x.IntersectsWith(rectangleNewY)) && interPoints[1].X - 1 < (page.Width * 0.05))
                                {
                                    if (position == "00" || position == "10")
                                    {
                                        gfx.DrawString(text, fontArial6Regular, XBrushes.Black, (interPoints[1].X + 1), (float)(interPoints[1].Y - 2));
                                    }
                                    rectangleTakenX.Add(rectangleNewY);
                                }
                            }
                        }
                    }
                }

                #endregion

                #region drawScale

                // The scale bar appears only on the bottom-left piece, just above the bottom frame
                // edge and 10 points in from the left edge. Two-page mode has no "10" page, so it
                // draws no scale bar.
                if (PrintOptions.scale && position == "10")
                {
                    double minLimit = page.Width * 0.05 + 10;
                    double yLocation = (page.Height * 0.96) - fontCalibri8Regular.GetHeight() * 2 - 10 - fontCalibri10Regular.GetHeight();
                    double segments = 1;
                    // segments is raised until one box of 5·segments world units measures at least
                    // 2% of the page width. At scale 14.4 and width 842, 5 units already measure
                    // 72 points, so segments stays 1.
                    double interChange = 5 * segments * scale;
                    while (interChange < (page.Width * 0.02))
                    {
                        segments += 1;
                        interChange = 5 * segments * scale;
                    }
                    int numSegment = 1;
                    bool flagB = true;
                    // Boxes are added from the left, outlined when odd and filled when even, until
                    // the next one would end beyond 20% of the page width; at least one box is
                    // always drawn. In the example the first box ends at 52.1 + 72 = 124.1, within
                    // 168.4, and the second would end at 196.1, so only one box appears, labelled
                    // 0 and 5.
                    while (flagB)
                    {
                        if (minLimit + 1 * interChange > page.Width * 0.2 && numSegment > 1)
                        {
                            flagB = false;
                            break;
                        }
                        else if (numSegment % 2 == 0)
                        {
                            gfx.DrawRectangle(
                            XBrushes.Black,
                            minLimit,
                            yLocation,
                            interChange,
                            fontCalibri10Regular.GetHeight());
                        }
                        else
                        {
                            gfx.DrawRectangle(
                            XPens.Black,
                            minLimit,
                            yLocation,
                            interChange,
                            fontCalibri10Regular.GetHeight());
                        }
                        // Each box's right end is labelled with its distance from the start,
                        // 5·segments·numSegment world units, centred on that point.
                        text = string.Format("{0:#,0}", (5 * segments * numSegment));
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, interChange + minLimit - (size.Width) / 2, yLocation - 3);
                        // The zero label is added once, at the left end of the first box.
                        if (numSegment == 1)
                        {
                            text = "0";
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                            gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (minLimit - (size.Width) / 2), yLocation - 3);
                        }
                        minLimit += interChange;
                        numSegment++;
                    }
                }
                #endregion

                //footer
                if (position == "11")
                {
                    // The bottom-right piece carries the toe info and the legend (drawLegend with
                    // 3), and the top-right piece carries the comments. Two-page mode has no "11"
                    // page, so it shows comments but no toe info or legend.
                    drawToeInfo(page);
                    drawLegend(page, 3);
                }
                if (position == "01")
                {
                    drawComment(page);
                }
            }
            catch (Exception e)
            {
                // The message is kept only in a local. The exception is not passed on, so callers
                // see a normal return.
                var error = e.Message;

            }

        }
        #endregion
    }
}
