/*
 * Draws one sheet of a blasting tie-up plan into the PDF being built: boreholes, surface
 * connections with direction arrows, electronic paths, timing labels and optional terrain
 * overlays, all shown in a plan view whose axes may be rotated. The position code splits the plan
 * into four quadrants or, in two-page mode, two halves. Each call takes its share of the data
 * extents, scales that share to the frame, and tests most elements against a clip rectangle for
 * that share. The method reads and writes shared fields of the partial class (document, gfx,
 * actualLine, actualPage, text, size and the fonts), so its layout depends on actualLine on entry.
 * Only the top-left sheet draws the head info, title and north arrow; legends, toe info, comments
 * and the scale bar each go to one fixed position.
 */
using DataTable = System.Data.DataTable;
using File = System.IO.File;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        /// <summary>
        /// position selects the sheet: the first digit is the row (0 top, 1 bottom) and the second
        /// the column (0 left, 1 right), as the cornerPoint cases below show. With isTwoPages only
        /// "00" and "01" have layouts, and any other code leaves cornerPoint at zero. In preview
        /// mode the page passed in and the current gfx are drawn on; otherwise page is replaced by
        /// a new document page.
        /// </summary>
        private void drawTieUpPlan(PdfPage page, string position, bool isTwoPages)
        {
            // Any exception in the rest of the method is swallowed by the empty catch at the end,
            // leaving whatever was already drawn on the sheet.
            try
            {
                // EditPath.prepareAll runs first inside its own empty catch, so a failure there
                // does not stop the plan; the path connections read later come from the same
                // EditPath.
                try
                {
                    if (Main.EditPath != null)
                    {
                        Main.EditPath.prepareAll();
                    }
                }
                catch
                {

                }

                // With no boreholes the method returns before a page is added, so nothing is added
                // or drawn for this position.
                if (Main.getTerrain().BoreholesList.Count < 1)
                {
                    return;
                }
                // Outside preview a new page is appended to document with the plan size, gfx is
                // pointed at it and the page is set to landscape; in preview the existing page and
                // gfx are used unchanged.
                if (!isPreview)
                {
                    page = document.AddPage();
                    page.Size = myPdfSizePlan;
                    gfx = XGraphics.FromPdfPage(page);
                    page.Orientation = PdfSharp.PageOrientation.Landscape;
                }

                // Head information is drawn only on the top-left sheet.
                if (position == "00")
                {
                    drawHeadInfo(page, false);
                }
                // The shared page counter advances only when at least one of these report sections
                // is enabled; with all of them off actualPage keeps its value.
                if (PrintOptions.explosiveOrdering || PrintOptions.accessoriesOrdering || PrintOptions.blastResume || PrintOptions.comments || PrintOptions.chargeRuleDesign || PrintOptions.boreholeInformation)
                {
                    actualPage++;
                }

                // The title is translated through Translation.getTranslation and drawn at the left
                // frame edge on the current line, on the top-left sheet only.
                text = "Tie-up Plan";
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                if (position == "00")
                {
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.05, actualLine);
                }
                // Runs for every position, so the frame top sits 3 points below the current line
                // even on sheets that do not draw the title.
                actualLine += 3;



                // The frame spans 5% to 95% of the page width and runs from actualLine down to 96%
                // of the page height less two line heights of fontCalibri8Regular. In quadrant
                // mode each sheet draws only the two edges on its outer side: "00" top and left,
                // "10" bottom and left, "01" top and right, "11" bottom and right.
                if (!isTwoPages)
                {
                    if (position == "00")
                    {
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                    }
                    if (position == "10")
                    {
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                    }
                    if (position == "01")
                    {
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                        gfx.DrawLine(new XPen(XColors.Black, 0.95), page.Width * 0.95, actualLine, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);

                    }
                    if (position == "11")
                    {
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                    }
                }
                else
                {
                    // In two-page mode each half draws top, bottom and its outer side edge, left
                    // for "00" and right for "01"; any other code draws no frame lines here.
                    if (position == "00")
                    {
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                    }
                    if (position == "01")
                    {
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                        gfx.DrawLine(new XPen(XColors.Black, 0.95), page.Width * 0.95, actualLine, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                    }
                }


                // The plan axes default to the world axes; they are replaced only when there are
                // more than three boreholes.
                Microsoft.Xna.Framework.Vector3 baseX = Microsoft.Xna.Framework.Vector3.UnitX;
                Microsoft.Xna.Framework.Vector3 baseY = Microsoft.Xna.Framework.Vector3.UnitY;
                Microsoft.Xna.Framework.Vector3 baseZ = Microsoft.Xna.Framework.Vector3.UnitZ;


                // Best north: baseX is set along the pair of plotted points with the largest
                // spread, and that axis becomes the page's horizontal.
                if (Main.getTerrain().BoreholesList.Count > 3 && PrintOptions.useBestNorth)
                {
                    List<Microsoft.Xna.Framework.Vector3> allPoints2;
                    allPoints2 = Main.getTerrain().BoreholesList.Select(x => x.Position).ToList();

                    // Borehole positions pass through ConvexHull.getPoly, and the crest, toe, zone
                    // and point positions are then appended unchanged. Only enabled overlays take
                    // part, so turning one on can change the chosen axis.
                    allPoints2 = ConvexHull.getPoly(allPoints2);
                    if (PrintOptions.crestAndToe)
                    {
                        allPoints2.AddRange(Main.getTerrain().CrestAndToe.Crest);
                        allPoints2.AddRange(Main.getTerrain().CrestAndToe.Toe);
                    }

                    if (PrintOptions.printZones)
                    {
                        for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                        {
                            GeometricalZone gz = Main.getTerrain().GeometricalZone[i];
                            allPoints2.AddRange(gz.Drawpoints.Select(x => x.sphere.Position).ToList());
                        }
                    }

                    if (PrintOptions.printPoints)
                    {
                        for (int i = 0; i < Main.getTerrain().GeometricalPoints.Count; i++)
                        {
                            DrawPoint gz = Main.getTerrain().GeometricalPoints[i];
                            allPoints2.Add(gz.sphere.Position);
                        }
                    }

                    // Brute-force search over ordered pairs, with every i except the last against
                    // every j, including j = i and j < i, for the largest Chebyshev spread, the
                    // larger of |dx| and |dy|. The starting maxdistance is negative, so the first
                    // pair (i = 0, j = 0) always sets it.
                    int indexA = 0;
                    int indexB = 0;
                    double maxdistance = -100000;
                    double mindistance = 1000000;
                    for (int i = 0; i < allPoints2.Count - 1; i++)
                    {
                        for (int j = 0; j < allPoints2.Count; j++)
                        {
                            Microsoft.Xna.Framework.Vector3 point1 = allPoints2[i];
                            Microsoft.Xna.Framework.Vector3 point2 = allPoints2[j];
                            // Both spreads are rounded to 3 decimals before comparing, so
                            // differences below 0.0005 do not decide the pair.
                            double aux = Math.Round(Math.Max(Math.Abs(point1.X - point2.X), Math.Abs(point1.Y - point2.Y)), 3);
                            double aux2 = Math.Round(Math.Min(Math.Abs(point1.X - point2.X), Math.Abs(point1.Y - point2.Y)), 3);
                            if (aux > maxdistance)
                            {
                                maxdistance = aux;
                                indexA = i;
                                indexB = j;
                                mindistance = aux2;
                            }
                            else if (Math.Abs(aux - maxdistance) < 0.01)
                            {
                                // When two pairs have major spreads within 0.01 of each other, the
                                // one with the smaller minor spread wins, which favours a pair
                                // lying closer to the X or Y axis. Example: (dx 40, dy 0) replaces
                                // (dx 40, dy 10) because 0 < 10.
                                if (aux2 < mindistance)
                                {
                                    maxdistance = aux;
                                    indexA = i;
                                    indexB = j;
                                    mindistance = aux2;
                                }
                            }
                        }
                    }
                    // The axis runs from point A to point B in plan only, because Z is zeroed
                    // before normalising. Example: A (0,0) and B (-30,40) give (-0.6, 0.8).
                    baseX = allPoints2[indexB] - allPoints2[indexA];
                    baseX.Z = 0;
                    baseX.Normalize();
                    // Cross(UnitZ, v) equals (-v.Y, v.X, 0), which is baseX turned 90 degrees
                    // counter-clockwise in plan; for (-0.6, 0.8) this gives (-0.8, -0.6).
                    baseY = Microsoft.Xna.Framework.Vector3.Cross(Microsoft.Xna.Framework.Vector3.UnitZ, baseX);
                    baseY.Normalize();
                    baseZ = Microsoft.Xna.Framework.Vector3.UnitZ;
                    // Because baseY.Y equals baseX.X, the two flips always happen together and the
                    // pair stays right-handed. The example becomes baseX (0.6, -0.8) and baseY
                    // (0.8, 0.6), so baseX never has a negative X and baseY never a negative Y.
                    if (baseX.X < 0f)
                    {
                        baseX *= -1f;
                    }
                    if (baseY.Y < 0f)
                    {
                        baseY *= -1f;
                    }
                }
                else if (Main.getTerrain().BoreholesList.Count > 3)
                {
                    // With more than three boreholes but best north off, both axes are turned by
                    // PrintOptions.printAzimuthValue about the origin through
                    // Mathes.RotationXYbyAnyDegrees; baseZ stays UnitZ.
                    baseX = Mathes.RotationXYbyAnyDegrees(baseX, Microsoft.Xna.Framework.Vector3.Zero, PrintOptions.printAzimuthValue);
                    baseY = Mathes.RotationXYbyAnyDegrees(baseY, Microsoft.Xna.Framework.Vector3.Zero, PrintOptions.printAzimuthValue);
                }

                double angleBetweenUnitYAndBaseY = Mathes.angleBetweenVectors(Microsoft.Xna.Framework.Vector3.UnitY, baseY);
                Microsoft.Xna.Framework.Vector3 negativeBaseY;

                // -baseY, flattened to plan, is the page direction of the north arrow. Page Y
                // grows downward, so with the default baseY = UnitY this is (0, -1) and the arrow
                // points straight up. The grid below reuses it as one of its line directions.
                negativeBaseY = new Microsoft.Xna.Framework.Vector3(-baseY.X, -baseY.Y, 0);
                negativeBaseY.Normalize();

                // The arrow base sits inside the frame's top-left corner, 5% of the page height to
                // the right of the left frame edge and 5% of the page height below actualLine.
                Microsoft.Xna.Framework.Vector3 point1Arrow = new Microsoft.Xna.Framework.Vector3(
                    (float)(page.Width * 0.05 + page.Height * 0.05),
                    (float)(actualLine + page.Height * 0.05),
                    0);
                // The tip lies 3% of the page height from the base along the north direction.
                Microsoft.Xna.Framework.Vector3 point2Arrow = point1Arrow + negativeBaseY * (float)(page.Height * 0.03);
                Microsoft.Xna.Framework.Vector3 normilizeT = point2Arrow - point1Arrow;
                normilizeT.Normalize();
                // The arrow is a thin triangle made of the tip and two base corners offset 0.2% of
                // the page height to either side of the shaft, so the base is 0.4% of the page
                // height wide.
                Microsoft.Xna.Framework.Vector3 perpendicularVector = Mathes.RotationXYbyAnyDegrees(normilizeT, Microsoft.Xna.Framework.Vector3.Zero, 90);
                Microsoft.Xna.Framework.Vector3 point1Triangle = point1Arrow + perpendicularVector * (float)(page.Height * 0.002);
                Microsoft.Xna.Framework.Vector3 point2Triangle = point1Arrow - perpendicularVector * (float)(page.Height * 0.002);

                // Coordinates are truncated to whole points through System.Drawing.Point before
                // drawing, so the triangle snaps to integer page positions.
                List<Point> points = new List<Point> { new Point((int)point2Arrow.X, (int)point2Arrow.Y), new Point((int)point1Triangle.X, (int)point1Triangle.Y), new Point((int)point2Triangle.X, (int)point2Triangle.Y) };

                if (position == "00")
                {
                    gfx.DrawPolygon(XBrushes.Black, points.Select(point => new XPoint(point.X, point.Y)).ToArray(), XFillMode.Alternate);
                }
                text = "N";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                // The "N" is centred horizontally on the tip, with its y one point above it.
                Microsoft.Xna.Framework.Vector3 where = point2Arrow + new Microsoft.Xna.Framework.Vector3((float)-size.Width / 2, -1, 0);
                if (position == "00")
                {
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, where.X, where.Y);
                }

                // Every plotted position is expressed in the plan base (baseX, baseY, baseZ)
                // before the extents are taken, so the extents follow the rotated axes. The same
                // optional overlays as in the best-north search are included, so enabling crest
                // and toe, zones or points widens the plotted area.
                List<Microsoft.Xna.Framework.Vector3> allPoints = Main.getTerrain().BoreholesList.Select(x => Mathes.getPointInNewBase(x.Position, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ })).ToList();
                if (PrintOptions.crestAndToe)
                {
                    allPoints.AddRange(Main.getTerrain().CrestAndToe.Crest.Select(x => Mathes.getPointInNewBase(x, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ })).ToList());
                    allPoints.AddRange(Main.getTerrain().CrestAndToe.Toe.Select(x => Mathes.getPointInNewBase(x, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ })).ToList());

                }

                if (PrintOptions.printZones)
                {
                    for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                    {
                        GeometricalZone gz = Main.getTerrain().GeometricalZone[i];
                        allPoints.AddRange(gz.Drawpoints.Select(x => x.sphere.Position).Select(x => Mathes.getPointInNewBase(x, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ })).ToList());
                    }
                }

                if (PrintOptions.printPoints)
                {
                    allPoints.AddRange(Main.getTerrain().GeometricalPoints.Select(x => x.sphere.Position).Select(x => Mathes.getPointInNewBase(x, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ })).ToList());
                }


                // Each quadrant shows half the X range and half the Y range; in two-page mode each
                // half shows half the X range but the full Y range. Example: X from 0 to 100 and Y
                // from 0 to 60 give 50 and 30 in quadrant mode, and 50 and 60 in two-page mode.
                double maxDistanceX = 1;
                double maxDistanceY = 1;
                if (!isTwoPages)
                {
                    maxDistanceX = (allPoints.Max(x => x.X) - allPoints.Min(x => x.X)) / 2;
                    maxDistanceY = (allPoints.Max(x => x.Y) - allPoints.Min(x => x.Y)) / 2;
                }
                else
                {
                    maxDistanceX = (allPoints.Max(x => x.X) - allPoints.Min(x => x.X)) / 2;
                    maxDistanceY = allPoints.Max(x => x.Y) - allPoints.Min(x => x.Y);
                }
                // When all points coincide, both extents are zero; setting X to 1 keeps the scale
                // finite. When only X is zero, the scale is recovered from the Y extent below.
                if (maxDistanceX == 0 && maxDistanceY == 0)
                {
                    maxDistanceX = 1;
                }
                // cornerPoint is the plan point that lands at the centre of the sheet's drawing
                // area; it stays at zero for a position code with no case below.
                Microsoft.Xna.Framework.Vector3 cornerPoint = new Microsoft.Xna.Framework.Vector3();
                if (!isTwoPages)
                {
                    // Top-left: a quarter of the way in from min X and from max Y. With X from 0
                    // to 100 and Y from 0 to 60 this is (25, 45).
                    if (position == "00")
                    {
                        cornerPoint = new Microsoft.Xna.Framework.Vector3(
                           allPoints.Min(x => x.X) * 3 / 4 + allPoints.Max(x => x.X) * 1 / 4,
                           allPoints.Min(x => x.Y) * 1 / 4 + allPoints.Max(x => x.Y) * 3 / 4,
                           0
                           );
                    }
                    // Bottom-left: a quarter in from min X and from min Y, (25, 15) in the same
                    // example.
                    if (position == "10")
                    {
                        cornerPoint = new Microsoft.Xna.Framework.Vector3(
                            allPoints.Min(x => x.X) * 3 / 4 + allPoints.Max(x => x.X) * 1 / 4,
                            allPoints.Min(x => x.Y) * 3 / 4 + allPoints.Max(x => x.Y) * 1 / 4,
                            0
                            );
                    }
                    // Top-right: a quarter in from max X and from max Y, (75, 45) in the same
                    // example.
                    if (position == "01")
                    {
                        cornerPoint = new Microsoft.Xna.Framework.Vector3(
                            allPoints.Min(x => x.X) * 1 / 4 + allPoints.Max(x => x.X) * 3 / 4,
                            allPoints.Min(x => x.Y) * 1 / 4 + allPoints.Max(x => x.Y) * 3 / 4,
                            0
                            );
                    }
                    // Bottom-right: a quarter in from max X and from min Y, (75, 15) in the same
                    // example.
                    if (position == "11")
                    {
                        cornerPoint = new Microsoft.Xna.Framework.Vector3(
                            allPoints.Min(x => x.X) * 1 / 4 + allPoints.Max(x => x.X) * 3 / 4,
                            allPoints.Min(x => x.Y) * 3 / 4 + allPoints.Max(x => x.Y) * 1 / 4,
                            0
                            );
                    }
                }
                else
                {
                    // Two-page halves share the Y midpoint and differ only in X: with X from 0 to
                    // 100 and Y from 0 to 60, "00" centres on (25, 30) and "01" on (75, 30).
                    if (position == "00")
                    {
                        cornerPoint = new Microsoft.Xna.Framework.Vector3(
                           allPoints.Min(x => x.X) * 3 / 4 + allPoints.Max(x => x.X) * 1 / 4,
                           allPoints.Min(x => x.Y) / 2 + allPoints.Max(x => x.Y) / 2,
                          0);
                    }
                    if (position == "01")
                    {
                        cornerPoint = new Microsoft.Xna.Framework.Vector3(
                            allPoints.Min(x => x.X) * 1 / 4 + allPoints.Max(x => x.X) * 3 / 4,
                            allPoints.Min(x => x.Y) / 2 + allPoints.Max(x => x.Y) / 2,
                            0
                            );
                    }
                }
                // Horizontal centre of the page, which is also the centre of the frame.
                double centerX = page.Width * 0.5;
                // Vertical centre of the drawing area, halfway between actualLine and the frame
                // bottom.
                double centerY = (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2) / 2 + actualLine / 2;
                double whereIsABootomLimitY, whereIsATopLimitY, whereIsAYBottomLimit, whereIsARightLimitX, whereIsALeftLimitX, whereIsATopLimitX;
                // The initial scale, in page points per plan unit, fits maxDistanceX units into
                // 95% of the frame width, which is 90% of the page. Example: page width 800 and
                // maxDistanceX 50 give 800 * 0.855 / 50 = 13.68.
                double currentEscale = page.Width * 0.9 * 0.95 / maxDistanceX;

                // The scale shrinks by 1% per step until the scaled Y extent fits between
                // actualLine plus 5% of the page height and the frame bottom. Example: with 400
                // points available and maxDistanceY 40, 40 * 13.68 = 547 is too tall, and 32 steps
                // bring the scale to about 9.92, giving 397 points. An infinite scale, from
                // maxDistanceX of 0, skips the loop.
                while (maxDistanceY * currentEscale > page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - page.Height * 0.05 - actualLine && !double.IsInfinity(currentEscale))
                {
                    currentEscale *= 0.99;
                }
                // A maxDistanceX of 0 makes the first division infinite, so the scale is then
                // taken from the Y extent alone and fills the available height.
                if (double.IsInfinity(currentEscale))
                {
                    currentEscale = (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - page.Height * 0.05 - actualLine) / maxDistanceY;
                }

                // A final 1% margin; the example ends near 9.82.
                currentEscale *= 0.99;

                // Clip rectangle on the page: the sheet's share of the plan spans half an extent
                // on each side of cornerPoint, so scaled around the centre this rectangle covers
                // exactly the quadrant or half being drawn.
                whereIsALeftLimitX = centerX - currentEscale * maxDistanceX / 2;
                whereIsATopLimitY = centerY - currentEscale * maxDistanceY / 2;
                // Three points of slack on every side keep elements that sit right on a sheet
                // boundary from being dropped.
                whereIsALeftLimitX -= 3;
                whereIsATopLimitY -= 3;

                whereIsARightLimitX = centerX + currentEscale * maxDistanceX / 2;
                whereIsABootomLimitY = centerY + currentEscale * maxDistanceY / 2;
                whereIsARightLimitX += 3;
                whereIsABootomLimitY += 3;


                // Terrain contour lines are drawn in light grey at alpha 100 and 0.7 points wide.
                if (PrintOptions.contourLines)
                {
                    XPen lines = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                    lines.DashStyle = XDashStyle.Solid;
                    for (int i = 0; i < Main.getTerrain().IsolinesTerrain.Count; i++)
                    {
                        // Vertices are read in groups of four, and only the first two of each
                        // group form the segment that is drawn.
                        for (int j = 0; j < Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal.Count; j += 4)
                        {
                            Microsoft.Xna.Framework.Vector3 A, B;
                            A = Mathes.getPointInNewBase(Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal[j].Position, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ }) - cornerPoint;
                            B = Mathes.getPointInNewBase(Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal[j + 1].Position, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ }) - cornerPoint;
                            Microsoft.Xna.Framework.Vector3 testA = new Microsoft.Xna.Framework.Vector3((float)(A.X * currentEscale), (float)(A.Y * currentEscale), 0f);
                            Microsoft.Xna.Framework.Vector3 testB = new Microsoft.Xna.Framework.Vector3((float)(B.X * currentEscale), (float)(B.Y * currentEscale), 0f);
                            // Page mapping used throughout: the offset from cornerPoint is
                            // multiplied by the scale, then added to the centre in X and
                            // subtracted from it in Y, because page Y grows downward.
                            double boreholeX = centerX + testA.X;
                            double boreholeY = centerY - testA.Y;

                            double boreholeX2 = centerX + testB.X;
                            double boreholeY2 = centerY - testB.Y;
                            // A segment is drawn in full when either end lies inside the clip
                            // rectangle, so it may extend past the sheet's share. A segment with
                            // both ends outside is skipped even if it crosses the rectangle.
                            if ((boreholeX > whereIsALeftLimitX && boreholeX < whereIsARightLimitX && boreholeY > whereIsATopLimitY && boreholeY < whereIsABootomLimitY)
                                || (boreholeX2 > whereIsALeftLimitX && boreholeX2 < whereIsARightLimitX && boreholeY2 > whereIsATopLimitY && boreholeY2 < whereIsABootomLimitY))
                            {
                                gfx.DrawLine(lines, boreholeX, boreholeY, boreholeX2, boreholeY2);
                            }
                        }
                    }
                }

                // Crest and toe polylines are drawn in red and blue respectively, at alpha 120 and
                // 1 point wide.
                if (PrintOptions.crestAndToe)
                {
                    // Crest points are joined one after another as an open polyline, and the last
                    // point is not joined back to the first; a list with fewer than two points
                    // draws nothing.
                    for (int i = 0; i < Main.getTerrain().CrestAndToe.Crest.Count - 1; i++)
                    {
                        Microsoft.Xna.Framework.Vector3 A, B;
                        A = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Crest[i], new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ }) - cornerPoint;
                        B = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Crest[i + 1], new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ }) - cornerPoint;
                        Microsoft.Xna.Framework.Vector3 testA = new Microsoft.Xna.Framework.Vector3((float)(A.X * currentEscale), (float)(A.Y * currentEscale), 0f);
                        Microsoft.Xna.Framework.Vector3 testB = new Microsoft.Xna.Framework.Vector3((float)(B.X * currentEscale), (float)(B.Y * currentEscale), 0f);
                        double boreholeX = centerX + testA.X;
                        double boreholeY = centerY - testA.Y;

                        double boreholeX2 = centerX + testB.X;
                        double boreholeY2 = centerY - testB.Y;
                        if ((boreholeX > whereIsALeftLimitX && boreholeX < whereIsARightLimitX && boreholeY > whereIsATopLimitY && boreholeY < whereIsABootomLimitY)
                            || (boreholeX2 > whereIsALeftLimitX && boreholeX2 < whereIsARightLimitX && boreholeY2 > whereIsATopLimitY && boreholeY2 < whereIsABootomLimitY))
                        {
                            gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Red.R, XColors.Red.G, XColors.Red.B), 1), boreholeX, boreholeY, boreholeX2, boreholeY2);
                        }
                    }
                    // The toe is joined the same way as the crest, as an open polyline.
                    for (int i = 0; i < Main.getTerrain().CrestAndToe.Toe.Count - 1; i++)
                    {
                        Microsoft.Xna.Framework.Vector3 A, B;
                        A = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Toe[i], new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ }) - cornerPoint;
                        B = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Toe[i + 1], new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ }) - cornerPoint;
                        Microsoft.Xna.Framework.Vector3 testA = new Microsoft.Xna.Framework.Vector3((float)(A.X * currentEscale), (float)(A.Y * currentEscale), 0f);
                        Microsoft.Xna.Framework.Vector3 testB = new Microsoft.Xna.Framework.Vector3((float)(B.X * currentEscale), (float)(B.Y * currentEscale), 0f);
                        double boreholeX = centerX + testA.X;
                        double boreholeY = centerY - testA.Y;

                        double boreholeX2 = centerX + testB.X;
                        double boreholeY2 = centerY - testB.Y;
                        if ((boreholeX > whereIsALeftLimitX && boreholeX < whereIsARightLimitX && boreholeY > whereIsATopLimitY && boreholeY < whereIsABootomLimitY)
                            || (boreholeX2 > whereIsALeftLimitX && boreholeX2 < whereIsARightLimitX && boreholeY2 > whereIsATopLimitY && boreholeY2 < whereIsABootomLimitY))
                        {
                            gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Blue.R, XColors.Blue.G, XColors.Blue.B), 1), boreholeX, boreholeY, boreholeX2, boreholeY2);
                        }
                    }
                }

                // Timing isolines are read from Main.getTerrain().Isolines with the same
                // four-vertex grouping and either-end clip test as the contour lines.
                if (PrintOptions.timeIsolines)
                {
                    for (int i = 0; i < Main.getTerrain().Isolines.Count; i++)
                    {
                        for (int j = 0; j < Main.getTerrain().Isolines[i].VertexPositionColorNormal.Count; j += 4)
                        {
                            Microsoft.Xna.Framework.Vector3 A, B;
                            A = Mathes.getPointInNewBase(Main.getTerrain().Isolines[i].VertexPositionColorNormal[j].Position, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ }) - cornerPoint;
                            B = Mathes.getPointInNewBase(Main.getTerrain().Isolines[i].VertexPositionColorNormal[j + 1].Position, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ }) - cornerPoint;
                            Microsoft.Xna.Framework.Vector3 testA = new Microsoft.Xna.Framework.Vector3((float)(A.X * currentEscale), (float)(A.Y * currentEscale), 0f);
                            Microsoft.Xna.Framework.Vector3 testB = new Microsoft.Xna.Framework.Vector3((float)(B.X * currentEscale), (float)(B.Y * currentEscale), 0f);
                            double boreholeX = centerX + testA.X;
                            double boreholeY = centerY - testA.Y;

                            double boreholeX2 = centerX + testB.X;
                            double boreholeY2 = centerY - testB.Y;

                            // The pen takes each isoline's own colour at alpha 100 and is rebuilt
                            // for every segment.
                            XPen limitsPen = new XPen(XColor.FromArgb(100, Main.getTerrain().Isolines[i].Color.R, Main.getTerrain().Isolines[i].Color.G, Main.getTerrain().Isolines[i].Color.B), 0.5);
                            limitsPen.DashStyle = XDashStyle.Solid;
                            if ((boreholeX > whereIsALeftLimitX && boreholeX < whereIsARightLimitX && boreholeY > whereIsATopLimitY && boreholeY < whereIsABootomLimitY)
                            || (boreholeX2 > whereIsALeftLimitX && boreholeX2 < whereIsARightLimitX && boreholeY2 > whereIsATopLimitY && boreholeY2 < whereIsABootomLimitY))
                            {
                                gfx.DrawLine(limitsPen, boreholeX, boreholeY, boreholeX2, boreholeY2);
                            }
                        }
                    }
                }


                // Holds the rectangles of connector labels already placed; the label pass uses
                // them to shrink labels that would overlap.
                List<RectangleF> usedSpace = new List<RectangleF>();
                List<typeOfBoreholeAndColorOfStemming> defaultBoreholesStemmingColor = Main.getConfiguration().getDefaultBoreholesStemmingColor();

                // The first pass over boreholes draws only the hole circles, so connection lines
                // and labels drawn later sit on top of them.
                foreach (Borehole b in Main.getTerrain().BoreholesList)
                {
                    Microsoft.Xna.Framework.Vector3 B;
                    B = Mathes.getPointInNewBase(b.Position, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ }) - cornerPoint;
                    Microsoft.Xna.Framework.Vector3 A = new Microsoft.Xna.Framework.Vector3((float)(B.X * currentEscale), (float)(B.Y * currentEscale), 0f);
                    double boreholeX = centerX + A.X;
                    double boreholeY = centerY - A.Y;
                    // Circle radius in page points: half the diameter times the configured
                    // diameter zoom, the plan scale and the preview window's hole zoom. Example:
                    // diameter 0.1, zoom 10, scale 9.82 and hole zoom 1 give about 4.9 points.
                    double larguraCirculo = b.Diameter / 2 * Main.getConfiguration().ZoomBoreholeDiameter * currentEscale * Main.PrintPreviewWindow.ZoomHole;
                    // The colour is looked up for every borehole, even those outside the clip.
                    // First throws when no entry matches the hole's type, and the outer catch then
                    // stops the rest of the sheet.
                    Microsoft.Xna.Framework.Color c = defaultBoreholesStemmingColor.First(x => x.type == b.Type).color;
                    // Circles use a clip test one point looser on every side than the one used for
                    // lines.
                    if (boreholeX > whereIsALeftLimitX - 1 && boreholeX < whereIsARightLimitX + 1 && boreholeY > whereIsATopLimitY - 1 && boreholeY < whereIsABootomLimitY + 1)
                    {
                        // Fill priority: when electronic paths are printed and the hole is either
                        // end of an EditPath connection, the first such connection's colour is
                        // used. Otherwise the type's stemming colour is used, and Ghost holes get
                        // a cross from drawGhostX instead of a fill. All fills are alpha 100.
                        if (Main.EditPath != null && Main.EditPath.Connections.Any(x => x.b1.Number == b.Number || x.b2.Number == b.Number) && PrintOptions.printElectronicPath)
                        {
                            Microsoft.Xna.Framework.Color c2 = Main.EditPath.Connections.First(x => x.b1.Number == b.Number || x.b2.Number == b.Number).color;
                            gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(100, c2.R, c2.G, c2.B)), boreholeX - larguraCirculo, boreholeY - larguraCirculo, 2 * larguraCirculo, 2 * larguraCirculo);
                        }
                        else if (b.Type != Borehole.typeOfBorehole.Ghost)
                        {
                            gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(100, c.R, c.G, c.B)), boreholeX - larguraCirculo, boreholeY - larguraCirculo, 2 * larguraCirculo, 2 * larguraCirculo);
                        }
                        else
                        {
                            drawGhostX(boreholeX, boreholeY, larguraCirculo, gfx);
                        }
                    }
                    // Every hole in range, ghosts included, gets a dotted black outline of the
                    // same radius.
                    if (boreholeX > whereIsALeftLimitX - 1 && boreholeX < whereIsARightLimitX + 1 && boreholeY > whereIsATopLimitY - 1 && boreholeY < whereIsABootomLimitY + 1)
                    {
                        gfx.DrawEllipse(new XPen(XColors.Black, 0.5) { DashStyle = XDashStyle.Dot }, boreholeX - larguraCirculo, boreholeY - larguraCirculo, 2 * larguraCirculo, 2 * larguraCirculo);
                    }
                }

                // Surface connections: each one is a line from Borehole1 to Borehole2 with an
                // arrowhead at the Borehole2 end, drawn in the detonator's colour.
                for (int i = 0; i < Main.getTerrain().ListConnections.Count; i++)
                {
                    Microsoft.Xna.Framework.Vector3 posBorehole, posBorehole2;
                    posBorehole = Mathes.getPointInNewBase(Main.getTerrain().ListConnections[i].Borehole1.Position, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ }) - cornerPoint;
                    posBorehole2 = Mathes.getPointInNewBase(Main.getTerrain().ListConnections[i].Borehole2.Position, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ }) - cornerPoint;
                    Microsoft.Xna.Framework.Vector3 A = new Microsoft.Xna.Framework.Vector3((float)(posBorehole.X * currentEscale), (float)(posBorehole.Y * currentEscale), 0f);
                    Microsoft.Xna.Framework.Vector3 B = new Microsoft.Xna.Framework.Vector3((float)(posBorehole2.X * currentEscale), (float)(posBorehole2.Y * currentEscale), 0f);
                    // result2 is the unit direction from Borehole1 to Borehole2 in page space,
                    // with Y negated because page Y grows downward. Example: a plan offset of (3,
                    // 4) normalises to (0.6, 0.8) and becomes (0.6, -0.8) on the page.
                    Microsoft.Xna.Framework.Vector3 result2 = B - A;
                    result2.Normalize();
                    result2 = new Microsoft.Xna.Framework.Vector3(result2.X, -result2.Y, 0f);
                    // result3 is perpendicular to the direction and gives the sideways offset of
                    // the arrowhead corners.
                    Microsoft.Xna.Framework.Vector3 result3 = Mathes.RotationXYbyAnyDegrees(result2, Microsoft.Xna.Framework.Vector3.Zero, 90);
                    result3.Normalize();
                    Microsoft.Xna.Framework.Vector3 oldCenter2 = new Microsoft.Xna.Framework.Vector3((float)centerX, (float)centerY, 0f);
                    // This is the same page mapping as for the other elements, written as the
                    // centre plus (x, -y).
                    Microsoft.Xna.Framework.Vector3 convertPoint = oldCenter2 + new Microsoft.Xna.Framework.Vector3(A.X, -A.Y, 0f);
                    Microsoft.Xna.Framework.Vector3 convertPoint2 = oldCenter2 + new Microsoft.Xna.Framework.Vector3(B.X, -B.Y, 0f);

                    Microsoft.Xna.Framework.Color detonatorColor = Main.getTerrain().ListConnections[i].Detonator.Color;
                    // Only the RGB channels of the detonator colour are kept; alpha is set for
                    // each stroke below.
                    XColor converColor = XColor.FromArgb(detonatorColor.R, detonatorColor.G, detonatorColor.B);
                    if ((convertPoint.X > whereIsALeftLimitX && convertPoint.X < whereIsARightLimitX && convertPoint.Y > whereIsATopLimitY && convertPoint.Y < whereIsABootomLimitY)
                        || (convertPoint2.X > whereIsALeftLimitX && convertPoint2.X < whereIsARightLimitX && convertPoint2.Y > whereIsATopLimitY && convertPoint2.Y < whereIsABootomLimitY))
                    {
                        // Each line is a 1-point black stroke under a 0.5-point stroke in the
                        // detonator colour, both at alpha 50, which gives a coloured line with a
                        // faint dark edge.
                        gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), convertPoint.X, convertPoint.Y, convertPoint2.X, convertPoint2.Y);
                        gfx.DrawLine(new XPen(XColor.FromArgb(50, converColor.R, converColor.G, converColor.B), 0.5), convertPoint.X, convertPoint.Y, convertPoint2.X, convertPoint2.Y);
                    }

                    // The arrowhead is 0.5 by 0.2 plan units scaled to the page, clamped between
                    // 0.5% of the page height (width 0.2%) and 15 points (width 6). Example: scale
                    // 9.82 gives 4.91 by 1.96 points; on a page 595 high, the minimum of about
                    // 2.98 applies only when the scaled length falls below it.
                    double arrowLength = 0.5 * currentEscale;
                    double arrowWidth = 0.2 * currentEscale;
                    if (arrowLength < page.Height * 0.005)
                    {
                        arrowLength = page.Height * 0.005;
                        arrowWidth = page.Height * 0.002;
                    }
                    if (arrowLength > 15)
                    {
                        arrowLength = 15;
                        arrowWidth = 6;
                    }
                    // Both arrowhead corners sit arrowLength back from the Borehole2 end and
                    // arrowWidth to either side, and each corner is joined to the tip.
                    Microsoft.Xna.Framework.Vector3 arrowPoint1 = convertPoint2 - result2 * (float)arrowLength + result3 * (float)arrowWidth;
                    Microsoft.Xna.Framework.Vector3 arrowPoint2 = convertPoint2 - result2 * (float)arrowLength - result3 * (float)arrowWidth;
                    // The head is drawn when its first corner or its tip lies inside the clip
                    // rectangle.
                    if ((arrowPoint1.X > whereIsALeftLimitX && arrowPoint1.X < whereIsARightLimitX && arrowPoint1.Y > whereIsATopLimitY && arrowPoint1.Y < whereIsABootomLimitY)
                        || (convertPoint2.X > whereIsALeftLimitX && convertPoint2.X < whereIsARightLimitX && convertPoint2.Y > whereIsATopLimitY && convertPoint2.Y < whereIsABootomLimitY))
                    {
                        gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), arrowPoint1.X, arrowPoint1.Y, convertPoint2.X, convertPoint2.Y);
                        gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), arrowPoint2.X, arrowPoint2.Y, convertPoint2.X, convertPoint2.Y);
                        gfx.DrawLine(new XPen(XColor.FromArgb(50, converColor.R, converColor.G, converColor.B), 0.5), arrowPoint1.X, arrowPoint1.Y, convertPoint2.X, convertPoint2.Y);
                        gfx.DrawLine(new XPen(XColor.FromArgb(50, converColor.R, converColor.G, converColor.B), 0.5), arrowPoint2.X, arrowPoint2.Y, convertPoint2.X, convertPoint2.Y);
                    }
                }

                // Detonator legend: drawn only on the bottom-right sheet, when legends are enabled
                // and at least one surface connection exists.
                if (Main.getTerrain().ListConnections.Count > 0 && position == "11" && PrintOptions.printLegend)
                {
                    // There is one entry per distinct detonator name, using the detonator copy
                    // (from getCopy) of the first connection with that name for colour and surface
                    // time.
                    List<Detonator> detonators = Main.getTerrain().ListConnections.Select(x => x.Detonator.getCopy()).ToList();
                    List<string> detonatorNames = detonators.Select(x => x.Name).Distinct().ToList();
                    List<Detonator> legendDetonators = new List<Detonator>();
                    for (int i = 0; i < detonatorNames.Count; i++)
                    {
                        legendDetonators.Add(detonators.First(x => x.Name == detonatorNames[i]));
                    }
                    // The row starts at 20% of the page width, 10 points plus one
                    // fontCalibri10Regular line above the frame bottom.
                    double legendX = page.Width * 0.2;
                    double legendY = page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - 10 - fontCalibri10Regular.GetHeight();
                    for (int i = 0; i < legendDetonators.Count; i++)
                    {
                        Detonator detonator = legendDetonators[i];
                        gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), legendX, legendY, legendX + 30, legendY);
                        gfx.DrawLine(new XPen(XColor.FromArgb(50, detonator.Color.R, detonator.Color.G, detonator.Color.B), 0.5), legendX, legendY, legendX + 30, legendY);
                        // The surface time is shown with no decimals, so 42.6 prints as 43.
                        text = string.Format("{0:0}", detonator.TimeSurface);
                        XFont legendFont = new XFont("Arial", 7, XFontStyleEx.Regular, options);
                        size = gfx.MeasureString(text, legendFont);
                        // The circle is sized to its label, with a radius of half the label's
                        // larger measured side plus 20%, and is placed right after the 30-point
                        // line sample.
                        double radius = Math.Max(size.Width, size.Height) / 2 * 1.2;
                        gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(50, detonator.Color.R, detonator.Color.G, detonator.Color.B)), legendX + 30, legendY - radius, 2 * radius, 2 * radius);
                        gfx.DrawEllipse(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 0.5), legendX + 30, legendY - radius, 2 * radius, 2 * radius);
                        gfx.DrawString(text, legendFont, new XSolidBrush(XColor.FromArgb(120, XColors.Black.R, XColors.Black.G, XColors.Black.B)), legendX + 30 + radius - size.Width / 2, legendY + size.Height / 3.5);
                        // The next entry starts 10 points after this circle. Entries stop once
                        // another line sample plus a circle twice this one's diameter would pass
                        // 80% of the page width, so any remaining names are not listed.
                        legendX = legendX + 30 + 2 * radius + 10;
                        if (legendX + 30 + 4 * radius > page.Width * 0.8)
                        {
                            break;
                        }
                    }
                }

                // Electronic paths: drawn only when electronic paths are printed, some borehole
                // has an electronic in-hole detonator, and EditPath holds connections.
                if (Main.getTerrain().BoreholesList.Any(x => x.InholeDetonator != null) && PrintOptions.printElectronicPath)
                {
                    if (Main.getTerrain().BoreholesList.Where(x => x.InholeDetonator != null).Any(x => x.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic) && Main.EditPath.Connections.Count > 0)
                    {
                        // Connections are grouped by PathLabel; each group is drawn in turn and
                        // gets one legend entry.
                        List<string> paths = Main.EditPath.Connections.Select(x => x.PathLabel).Distinct().ToList();
                        double pathLegendX = page.Width * 0.2;
                        bool pathLegendFull = false;
                        // The path legend row starts at the same x and y as the detonator legend
                        // row.
                        double pathLegendY = page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - 10 - fontCalibri10Regular.GetHeight();
                        for (int i = 0; i < paths.Count; i++)
                        {
                            List<connectionPath> pathConnections = Main.EditPath.Connections.Where(x => x.PathLabel == paths[i]).ToList();
                            for (int j = 0; j < pathConnections.Count; j++)
                            {
                                // Each path connection is drawn like a surface connection, from b1
                                // to b2 with the arrowhead at b2, but in the connection's own
                                // colour.
                                Microsoft.Xna.Framework.Vector3 posBorehole = Mathes.getPointInNewBase(pathConnections[j].b1.Position, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ }) - cornerPoint;
                                Microsoft.Xna.Framework.Vector3 posBorehole2 = Mathes.getPointInNewBase(pathConnections[j].b2.Position, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ }) - cornerPoint;
                                Microsoft.Xna.Framework.Vector3 A = new Microsoft.Xna.Framework.Vector3((float)(posBorehole.X * currentEscale), (float)(posBorehole.Y * currentEscale), 0f);
                                Microsoft.Xna.Framework.Vector3 B = new Microsoft.Xna.Framework.Vector3((float)(posBorehole2.X * currentEscale), (float)(posBorehole2.Y * currentEscale), 0f);
                                Microsoft.Xna.Framework.Vector3 result2 = B - A;
                                result2.Normalize();
                                result2 = new Microsoft.Xna.Framework.Vector3(result2.X, -result2.Y, 0f);
                                Microsoft.Xna.Framework.Vector3 result3 = Mathes.RotationXYbyAnyDegrees(result2, Microsoft.Xna.Framework.Vector3.Zero, 90);
                                result3.Normalize();
                                Microsoft.Xna.Framework.Vector3 oldCenter2 = new Microsoft.Xna.Framework.Vector3((float)centerX, (float)centerY, 0f);
                                Microsoft.Xna.Framework.Vector3 convertPoint = oldCenter2 + new Microsoft.Xna.Framework.Vector3(A.X, -A.Y, 0f);
                                Microsoft.Xna.Framework.Vector3 convertPoint2 = oldCenter2 + new Microsoft.Xna.Framework.Vector3(B.X, -B.Y, 0f);
                                XColor pathColor = XColor.FromArgb(pathConnections[j].color.R, pathConnections[j].color.G, pathConnections[j].color.B);
                                if ((convertPoint.X > whereIsALeftLimitX && convertPoint.X < whereIsARightLimitX && convertPoint.Y > whereIsATopLimitY && convertPoint.Y < whereIsABootomLimitY)
                                    || (convertPoint2.X > whereIsALeftLimitX && convertPoint2.X < whereIsARightLimitX && convertPoint2.Y > whereIsATopLimitY && convertPoint2.Y < whereIsABootomLimitY))
                                {
                                    gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), convertPoint.X, convertPoint.Y, convertPoint2.X, convertPoint2.Y);
                                    gfx.DrawLine(new XPen(XColor.FromArgb(50, pathColor.R, pathColor.G, pathColor.B), 0.5), convertPoint.X, convertPoint.Y, convertPoint2.X, convertPoint2.Y);
                                }
                                double arrowLength = 0.5 * currentEscale;
                                double arrowWidth = 0.2 * currentEscale;
                                if (arrowLength < page.Height * 0.005)
                                {
                                    arrowLength = page.Height * 0.005;
                                    arrowWidth = page.Height * 0.002;
                                }
                                if (arrowLength > 15)
                                {
                                    arrowLength = 15;
                                    arrowWidth = 6;
                                }
                                Microsoft.Xna.Framework.Vector3 arrowPoint1 = convertPoint2 - result2 * (float)arrowLength + result3 * (float)arrowWidth;
                                Microsoft.Xna.Framework.Vector3 arrowPoint2 = convertPoint2 - result2 * (float)arrowLength - result3 * (float)arrowWidth;
                                if ((arrowPoint1.X > whereIsALeftLimitX && arrowPoint1.X < whereIsARightLimitX && arrowPoint1.Y > whereIsATopLimitY && arrowPoint1.Y < whereIsABootomLimitY)
                                    || (convertPoint2.X > whereIsALeftLimitX && convertPoint2.X < whereIsARightLimitX && convertPoint2.Y > whereIsATopLimitY && convertPoint2.Y < whereIsABootomLimitY))
                                {
                                    gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), arrowPoint1.X, arrowPoint1.Y, convertPoint2.X, convertPoint2.Y);
                                    gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), arrowPoint2.X, arrowPoint2.Y, convertPoint2.X, convertPoint2.Y);
                                    gfx.DrawLine(new XPen(XColor.FromArgb(50, pathColor.R, pathColor.G, pathColor.B), 0.5), arrowPoint1.X, arrowPoint1.Y, convertPoint2.X, convertPoint2.Y);
                                    gfx.DrawLine(new XPen(XColor.FromArgb(50, pathColor.R, pathColor.G, pathColor.B), 0.5), arrowPoint2.X, arrowPoint2.Y, convertPoint2.X, convertPoint2.Y);
                                }
                            }
                            // Legend entries are added only on the bottom-right sheet with legends
                            // on, and the ListConnections check means they appear only when
                            // surface connections also exist.
                            if (Main.getTerrain().ListConnections.Count > 0 && position == "11" && PrintOptions.printLegend && !pathLegendFull)
                            {
                                // The group's first connection supplies the colour and label shown
                                // in the entry.
                                connectionPath firstConnection = pathConnections.First();
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), pathLegendX, pathLegendY, pathLegendX + 30, pathLegendY);
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, firstConnection.color.R, firstConnection.color.G, firstConnection.color.B), 0.5), pathLegendX, pathLegendY, pathLegendX + 30, pathLegendY);
                                text = firstConnection.PathLabel;
                                XFont legendFont = new XFont("Arial", 7, XFontStyleEx.Regular, options);
                                size = gfx.MeasureString(text, legendFont);
                                double radius = Math.Max(size.Width, size.Height) / 2 * 1.2;
                                gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(50, firstConnection.color.R, firstConnection.color.G, firstConnection.color.B)), pathLegendX + 30, pathLegendY - radius, 2 * radius, 2 * radius);
                                gfx.DrawEllipse(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 0.5), pathLegendX + 30, pathLegendY - radius, 2 * radius, 2 * radius);
                                gfx.DrawString(text, legendFont, new XSolidBrush(XColor.FromArgb(120, XColors.Black.R, XColors.Black.G, XColors.Black.B)), pathLegendX + 30 + radius - size.Width / 2, pathLegendY + size.Height / 3.5);
                                // PU is printed zero-padded to four digits, so 7 shows as "PU:
                                // 0007", and a PU of 0 prints "NO PU: " instead. The text sits 3
                                // points above the start of the line sample.
                                if (firstConnection.PU != 0)
                                {
                                    gfx.DrawString("PU: " + firstConnection.PU.ToString("D4"), legendFont, new XSolidBrush(XColor.FromArgb(120, XColors.Black.R, XColors.Black.G, XColors.Black.B)), pathLegendX, pathLegendY - 3);
                                }
                                else
                                {
                                    gfx.DrawString("NO PU: ", legendFont, new XSolidBrush(XColor.FromArgb(120, XColors.Black.R, XColors.Black.G, XColors.Black.B)), pathLegendX, pathLegendY - 3);
                                }
                                // Advances past this entry's circle plus 10 points, as the
                                // detonator legend does.
                                pathLegendX = pathLegendX + 30 + 2 * radius + 10;
                                if (pathLegendX + 30 + 4 * radius > page.Width * 0.8)
                                {
                                    // Paths past the 80% width limit lose only their legend
                                    // entry; their connection lines are still drawn.
                                    pathLegendFull = true;
                                }
                            }
                        }
                    }
                }

                // Hole identifiers get their own pass after connections and paths, so they are
                // drawn over them. Only holes strictly inside the clip, with no slack, are
                // labelled.
                foreach (Borehole b in Main.getTerrain().BoreholesList)
                {
                    Microsoft.Xna.Framework.Vector3 B = Mathes.getPointInNewBase(b.Position, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ }) - cornerPoint;
                    Microsoft.Xna.Framework.Vector3 A = new Microsoft.Xna.Framework.Vector3((float)(B.X * currentEscale), (float)(B.Y * currentEscale), 0f);
                    double boreholeX = centerX + A.X;
                    double boreholeY = centerY - A.Y;
                    double larguraCirculo = b.Diameter / 2 * Main.getConfiguration().ZoomBoreholeDiameter * currentEscale * Main.PrintPreviewWindow.ZoomHole;
                    if (PrintOptions.printShowHoleId && boreholeX > whereIsALeftLimitX && boreholeX < whereIsARightLimitX && boreholeY > whereIsATopLimitY && boreholeY < whereIsABootomLimitY)
                    {
                        text = b.Number.ToString();
                        // The label replaces the number only when labels are enabled and the hole
                        // has a non-empty label.
                        if (PrintOptions.printUseLabel && b.Label != "")
                        {
                            text = b.Label;
                        }
                        // When the hole has a path order, its order string is appended after a
                        // slash, with its own slashes turned into dashes so that the only slash is
                        // the separator. Example: number 12 and order string "A/3" print "12/A-3".
                        if (b.OrderPath > 0)
                        {
                            text += "/" + b.PathOrderString.Replace("/", "-");
                        }

                        size = gfx.MeasureString(text, fontNumber);
                        // The identifier is centred on the hole one point above the top of its
                        // circle, in the preview window's number colour at alpha 120.
                        gfx.DrawString(text, fontNumber, new XSolidBrush(XColor.FromArgb(120, Main.PrintPreviewWindow.NumberColor.SelectedColor.R, Main.PrintPreviewWindow.NumberColor.SelectedColor.G, Main.PrintPreviewWindow.NumberColor.SelectedColor.B)),
                            boreholeX - size.Width / 2, boreholeY - larguraCirculo - 1);
                    }
                }

                // Connector labels: each surface connection's surface delay is printed in a circle
                // at the midpoint of its line, and the font shrinks when the label would overlap
                // one already placed.
                if (PrintOptions.connectorLabel)
                {
                    for (int i = 0; i < Main.getTerrain().ListConnections.Count; i++)
                    {
                        Microsoft.Xna.Framework.Vector3 posBorehole, posBorehole2;
                        posBorehole = Mathes.getPointInNewBase(Main.getTerrain().ListConnections[i].Borehole1.Position, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ }) - cornerPoint;
                        posBorehole2 = Mathes.getPointInNewBase(Main.getTerrain().ListConnections[i].Borehole2.Position, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ }) - cornerPoint;
                        Microsoft.Xna.Framework.Vector3 A = new Microsoft.Xna.Framework.Vector3((float)(posBorehole.X * currentEscale), (float)(posBorehole.Y * currentEscale), 0f);
                        Microsoft.Xna.Framework.Vector3 B = new Microsoft.Xna.Framework.Vector3((float)(posBorehole2.X * currentEscale), (float)(posBorehole2.Y * currentEscale), 0f);
                        Microsoft.Xna.Framework.Vector3 result2 = B - A;
                        result2.Normalize();
                        result2 = new Microsoft.Xna.Framework.Vector3(result2.X, -result2.Y, 0f);
                        Microsoft.Xna.Framework.Vector3 result3 = Mathes.RotationXYbyAnyDegrees(result2, Microsoft.Xna.Framework.Vector3.Zero, 90);
                        result3.Normalize();
                        Microsoft.Xna.Framework.Vector3 oldCenter2 = new Microsoft.Xna.Framework.Vector3((float)centerX, (float)centerY, 0f);
                        Microsoft.Xna.Framework.Vector3 convertPoint = oldCenter2 + new Microsoft.Xna.Framework.Vector3(A.X, -A.Y, 0f);
                        Microsoft.Xna.Framework.Vector3 convertPoint2 = oldCenter2 + new Microsoft.Xna.Framework.Vector3(B.X, -B.Y, 0f);

                        Microsoft.Xna.Framework.Color detonatorColor = Main.getTerrain().ListConnections[i].Detonator.Color;
                        XColor converColor = XColor.FromArgb(detonatorColor.R, detonatorColor.G, detonatorColor.B);
                        // The delay is printed with group separators and no decimals, so 1250
                        // prints as "1,250" in an English culture.
                        text = string.Format("{0:#,0}", Main.getTerrain().ListConnections[i].Detonator.TimeSurface);
                        size = gfx.MeasureString(string.Format("{0:#,0}", Main.getTerrain().ListConnections[i].Detonator.TimeSurface), fontArial6Regular);
                        // The font size comes from the preview setting labelConnectorSize: 1 gives
                        // 6, 2 gives 8 and anything else 10.
                        XFont auxFont = new XFont("Arial", Main.PrintPreviewWindow.labelConnectorSize == 1 ? 6 : Main.PrintPreviewWindow.labelConnectorSize == 2 ? 8 : 10, XFontStyleEx.Regular, options);

                        // The overlap box starts at the segment midpoint (1 point higher) and is
                        // first sized from fontArial6Regular, not from the chosen font.
                        RectangleF tempRec = new RectangleF((float)(convertPoint.X / 2 + convertPoint2.X / 2), (float)(convertPoint.Y / 2 + convertPoint2.Y / 2 - 1), (float)size.Width, (float)size.Height);
                        int aux = Main.PrintPreviewWindow.labelConnectorSize == 1 ? 6 : (Main.PrintPreviewWindow.labelConnectorSize == 2 ? 8 : 10);
                        size = gfx.MeasureString(text, auxFont);

                        // While the box overlaps any earlier label, the font drops one size at a
                        // time down to 4, and the text and box are measured again. Example:
                        // starting at 8 with an overlap that never clears gives 7, 6, 5 and then
                        // 4, and the label is drawn at 4 even though it still overlaps.
                        while (usedSpace.Any(x => x.IntersectsWith(tempRec)) && aux > 4)
                        {
                            aux--;
                            auxFont = new XFont("Arial", aux, XFontStyleEx.Regular, options);
                            size = gfx.MeasureString(text, auxFont);
                            tempRec = new RectangleF((float)(convertPoint.X / 2 + convertPoint2.X / 2), (float)(convertPoint.Y / 2 + convertPoint2.Y / 2 - 1), (float)size.Width, (float)size.Height);
                        }
                        // The box is recorded even when the label falls outside the clip and is
                        // not drawn, so off-sheet labels can still make later labels shrink.
                        usedSpace.Add(tempRec);

                        // The circle radius is 60% of the label's larger side, so the text fits
                        // inside it.
                        double labelRadius = Math.Max(size.Height, size.Width) * 0.6;
                        double labelX = convertPoint.X / 2f + convertPoint2.X / 2f;
                        double labelY = convertPoint.Y / 2f + convertPoint2.Y / 2f;
                        if (labelX > whereIsALeftLimitX && labelX < whereIsARightLimitX && labelY > whereIsATopLimitY && labelY < whereIsABootomLimitY)
                        {
                            gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(50, converColor.R, converColor.G, converColor.B)), labelX - labelRadius, labelY - labelRadius, 2 * labelRadius, 2 * labelRadius);
                            gfx.DrawEllipse(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 0.5), labelX - labelRadius, labelY - labelRadius, 2 * labelRadius, 2 * labelRadius);
                            gfx.DrawString(text, auxFont, new XSolidBrush(XColor.FromArgb(120, XColors.Black.R, XColors.Black.G, XColors.Black.B)), labelX - size.Width / 2, labelY + size.Height / 3.5);
                        }
                    }
                }

                // Detonation times: holes with a negative DetonatingTime get no time labels and no
                // first-hole marker.
                foreach (Borehole b in Main.getTerrain().BoreholesList)
                {
                    if (b.DetonatingTime >= 0)
                    {
                        Microsoft.Xna.Framework.Vector3 B = Mathes.getPointInNewBase(b.Position, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ }) - cornerPoint;
                        Microsoft.Xna.Framework.Vector3 A = new Microsoft.Xna.Framework.Vector3((float)(B.X * currentEscale), (float)(B.Y * currentEscale), 0f);
                        double boreholeX = centerX + A.X;
                        double boreholeY = centerY - A.Y;
                        double larguraCirculo = b.Diameter / 2 * Main.getConfiguration().ZoomBoreholeDiameter * currentEscale * Main.PrintPreviewWindow.ZoomHole;
                        // isInside uses the strict clip with no slack and is shared by the time
                        // labels and the first-hole marker.
                        bool isInside = boreholeX > whereIsALeftLimitX && boreholeX < whereIsARightLimitX && boreholeY > whereIsATopLimitY && boreholeY < whereIsABootomLimitY;

                        // The main time is shown without decimals, or as "-" when the first entry
                        // of IsValidDetonatorAndCharge is false.
                        text = b.IsValidDetonatorAndCharge.First() ? string.Format("{0:0}", b.DetonatingTime) : "-";
                        // Extra detonators with position -1 belong with the main charge;
                        // electronic ones append their own in-hole time after a slash.
                        if (b.ExtraDetonators.Any(x => x.position == -1 && x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic) && PrintOptions.extraDetsShowTime)
                        {
                            List<ExtraDetonator> electronicExtras = b.ExtraDetonators.Where(x => x.position == -1 && x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic).ToList();
                            for (int k = 0; k < electronicExtras.Count; k++)
                            {
                                text += "/" + string.Format("{0:0}", electronicExtras[k].detonator.TimeInhole);
                            }
                        }
                        // Non-electronic extras at position -1 show the hole's time shifted by
                        // their in-hole delay relative to the main in-hole detonator. With no
                        // in-hole detonator, only their count is appended, for example "(+2)".
                        if (b.ExtraDetonators.Any(x => x.position == -1 && x.detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic) && PrintOptions.extraDetsShowTime)
                        {
                            List<ExtraDetonator> otherExtras = b.ExtraDetonators.Where(x => x.position == -1 && x.detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic).ToList();
                            if (b.InholeDetonator != null)
                            {
                                if (b.DetonatingTime > -1)
                                {
                                    for (int k = 0; k < otherExtras.Count; k++)
                                    {
                                        // Example: DetonatingTime 142, a main in-hole delay of 500
                                        // and an extra of 525 give 142 + 25 = 167, so the label
                                        // reads "142/167".
                                        text += "/" + string.Format("{0:0}", b.DetonatingTime + (otherExtras[k].detonator.TimeInhole - b.InholeDetonator.TimeInhole));
                                    }
                                }
                                else
                                {
                                    text += "(+" + string.Format("{0:0}", otherExtras.Count) + ")";
                                }
                            }
                            else
                            {
                                text += "(+" + string.Format("{0:0}", otherExtras.Count) + ")";
                            }
                        }
                        if (PrintOptions.printDetonatingTime && isInside)
                        {
                            size = gfx.MeasureString(text, fontMain);
                            gfx.DrawString(text, fontMain, new XSolidBrush(XColor.FromArgb(150, Main.PrintPreviewWindow.MainColor.SelectedColor.R, Main.PrintPreviewWindow.MainColor.SelectedColor.G, Main.PrintPreviewWindow.MainColor.SelectedColor.B)),
                                (float)(boreholeX - size.Width / 2), (float)(boreholeY + 2 * larguraCirculo + size.Height / 2));
                        }

                        // Each deck gets its own time line below the main one, built by the same
                        // rules as the main time.
                        for (int deckIndex = 0; deckIndex < b.Deck.Count; deckIndex++)
                        {
                            // Extra detonators refer to decks in reverse order: with three decks,
                            // deckIndex 0 matches extras at position 2, and deckIndex 2 matches
                            // those at position 0.
                            int controlGetDeck = b.Deck.Count - 1 - deckIndex;
                            // Decks beyond the length of DecksAux get no time line.
                            if (deckIndex < b.DecksAux.Count && controlGetDeck >= 0)
                            {
                                // The validity index is deckIndex + 1 because entry 0 belongs to
                                // the main charge.
                                text = b.IsValidDetonatorAndCharge[deckIndex + 1] ? string.Format("{0:0}", b.Deck[deckIndex].detonatingTime) : "-";
                                if (b.ExtraDetonators.Any(x => x.position == controlGetDeck && x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic) && PrintOptions.extraDetsShowTime)
                                {
                                    List<ExtraDetonator> electronicExtras = b.ExtraDetonators.Where(x => x.position == controlGetDeck && x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic).ToList();
                                    for (int k = 0; k < electronicExtras.Count; k++)
                                    {
                                        text += "/" + string.Format("{0:0}", electronicExtras[k].detonator.TimeInhole);
                                    }
                                }
                                if (b.ExtraDetonators.Any(x => x.position == controlGetDeck && x.detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic) && PrintOptions.extraDetsShowTime)
                                {
                                    List<ExtraDetonator> otherExtras = b.ExtraDetonators.Where(x => x.position == controlGetDeck && x.detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic).ToList();
                                    // As for the main charge, the deck time is shifted by the
                                    // extra's in-hole delay minus the deck detonator's; a deck
                                    // time of -1 or below shows only the count, for example
                                    // "(+1)".
                                    if (b.Deck[deckIndex].detonatingTime > -1)
                                    {
                                        for (int k = 0; k < otherExtras.Count; k++)
                                        {
                                            // A failure for one extra, such as a deck with no
                                            // detonator, skips only that extra's time.
                                            try
                                            {
                                                text += "/" + string.Format("{0:0}", b.Deck[deckIndex].detonatingTime + (otherExtras[k].detonator.TimeInhole - b.Deck[deckIndex].Detonator.TimeInhole));
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    else
                                    {
                                        text += "(+" + string.Format("{0:0}", otherExtras.Count) + ")";
                                    }
                                }
                                if (PrintOptions.printDetonatingTime && isInside)
                                {
                                    size = gfx.MeasureString(text, fontMain);
                                    // Deck lines stack below the main time, each a further 80% of
                                    // a text height down: deck 0 one step down and deck 1 two
                                    // steps down.
                                    gfx.DrawString(text, fontMain, new XSolidBrush(XColor.FromArgb(150, Main.PrintPreviewWindow.MainColor.SelectedColor.R, Main.PrintPreviewWindow.MainColor.SelectedColor.G, Main.PrintPreviewWindow.MainColor.SelectedColor.B)),
                                        (float)(boreholeX - size.Width / 2), (float)(boreholeY + 2 * larguraCirculo + size.Height / 2 + size.Height * 0.8 * (deckIndex + 1)));
                                }
                            }
                        }

                        // First-hole marker: a green circle of twice the hole radius with four
                        // short ticks crossing it from 1.5 to 2.5 radii on each axis, like a
                        // target.
                        if (b.FirstBorehole && isInside)
                        {
                            XPen firstPen = new XPen(XColor.FromArgb(120, XColors.Green.R, XColors.Green.G, XColors.Green.B), 0.5);
                            gfx.DrawEllipse(firstPen, boreholeX - larguraCirculo * 2, boreholeY - larguraCirculo * 2, 4 * larguraCirculo, 4 * larguraCirculo);
                            gfx.DrawLine(firstPen, boreholeX, boreholeY - 2.5 * larguraCirculo, boreholeX, boreholeY - 1.5 * larguraCirculo);
                            gfx.DrawLine(firstPen, boreholeX, boreholeY + 2.5 * larguraCirculo, boreholeX, boreholeY + 1.5 * larguraCirculo);
                            gfx.DrawLine(firstPen, boreholeX - 2.5 * larguraCirculo, boreholeY, boreholeX - 1.5 * larguraCirculo, boreholeY);
                            gfx.DrawLine(firstPen, boreholeX + 2.5 * larguraCirculo, boreholeY, boreholeX + 1.5 * larguraCirculo, boreholeY);
                        }
                    }
                }

                // Zones are drawn on every sheet with no clip test, each as a closed outline plus
                // a label.
                if (PrintOptions.printZones)
                {
                    for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                    {
                        List<Microsoft.Xna.Framework.Vector3> zonePoints = Main.getTerrain().GeometricalZone[i].Drawpoints.Select(x => x.sphere.Position).ToList();
                        Microsoft.Xna.Framework.Color zoneColor = Main.getTerrain().GeometricalZone[i].mycolor;
                        XPen zonePen = new XPen(XColor.FromArgb(50, zoneColor.R, zoneColor.G, zoneColor.B), 1);
                        zonePen.DashStyle = XDashStyle.Solid;
                        // The label is placed at the centre of the zone's points, as computed by
                        // Mathes.getCenterOfPoints, in the zone colour at alpha 50.
                        Microsoft.Xna.Framework.Vector3 zoneCenter = Mathes.getCenterOfPoints(zonePoints);
                        zoneCenter = Mathes.getPointInNewBase(zoneCenter, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ }) - cornerPoint;
                        Microsoft.Xna.Framework.Vector3 C = new Microsoft.Xna.Framework.Vector3((float)(zoneCenter.X * currentEscale), (float)(zoneCenter.Y * currentEscale), 0f);
                        double zoneX = centerX + C.X;
                        double zoneY = centerY - C.Y;
                        size = gfx.MeasureString(Main.getTerrain().GeometricalZone[i].label, fontCalibri10Regular);
                        gfx.DrawString(Main.getTerrain().GeometricalZone[i].label, fontCalibri10Regular, new XSolidBrush(XColor.FromArgb(50, zoneColor.R, zoneColor.G, zoneColor.B)), zoneX - size.Width / 2, zoneY);
                        // The index (j + 1) % Count wraps the last point back to the first and
                        // closes the outline; a zone with one point draws a zero-length line.
                        for (int j = 0; j < zonePoints.Count; j++)
                        {
                            Microsoft.Xna.Framework.Vector3 A, B;
                            A = Mathes.getPointInNewBase(zonePoints[j % zonePoints.Count], new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ }) - cornerPoint;
                            B = Mathes.getPointInNewBase(zonePoints[(j + 1) % zonePoints.Count], new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ }) - cornerPoint;
                            Microsoft.Xna.Framework.Vector3 testA = new Microsoft.Xna.Framework.Vector3((float)(A.X * currentEscale), (float)(A.Y * currentEscale), 0f);
                            Microsoft.Xna.Framework.Vector3 testB = new Microsoft.Xna.Framework.Vector3((float)(B.X * currentEscale), (float)(B.Y * currentEscale), 0f);
                            gfx.DrawLine(zonePen, centerX + testA.X, centerY - testA.Y, centerX + testB.X, centerY - testB.Y);
                        }
                    }
                }

                // Geometric points are drawn on every sheet with no clip test, as orange-red dots
                // at alpha 80.
                if (PrintOptions.printPoints)
                {
                    for (int i = 0; i < Main.getTerrain().GeometricalPoints.Count; i++)
                    {
                        Microsoft.Xna.Framework.Vector3 B = Mathes.getPointInNewBase(Main.getTerrain().GeometricalPoints[i].sphere.Position, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ }) - cornerPoint;
                        Microsoft.Xna.Framework.Vector3 A = new Microsoft.Xna.Framework.Vector3((float)(B.X * currentEscale), (float)(B.Y * currentEscale), 0f);
                        double pointX = centerX + A.X;
                        double pointY = centerY - A.Y;
                        // The dot radius comes from configuration in page points and does not
                        // follow the plan scale.
                        double radius = Main.getConfiguration().RadioGeometricalZonePrint;
                        gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(80, 232, 68, 0)), pointX - radius, pointY - radius, 2 * radius, 2 * radius);
                    }
                }

                // Coordinate grid: lines along and across the north arrow direction, spaced
                // gridSpacing plan units apart through the page centre, cut to the frame and
                // labelled with world coordinates.
                if (PrintOptions.grid)
                {
                    double gridSpacing = 10;
                    // gridIndex 0 to 7 map to 1, 5, 10, 15, 20, 25, 50 and 100; any other index
                    // keeps 10.
                    switch (PrintOptions.gridIndex)
                    {
                        case 0:
                            gridSpacing = 1;
                            break;
                        case 1:
                            gridSpacing = 5;
                            break;
                        case 2:
                            gridSpacing = 10;
                            break;
                        case 3:
                            gridSpacing = 15;
                            break;
                        case 4:
                            gridSpacing = 20;
                            break;
                        case 5:
                            gridSpacing = 25;
                            break;
                        case 6:
                            gridSpacing = 50;
                            break;
                        case 7:
                            gridSpacing = 100;
                            break;
                    }
                    Microsoft.Xna.Framework.Vector3 gridCenter = new Microsoft.Xna.Framework.Vector3((float)centerX, (float)centerY, 0f);
                    // gridDirection is the north direction turned 90 degrees, so the two families
                    // of lines are perpendicular on the page.
                    Microsoft.Xna.Framework.Vector3 gridDirection = Mathes.RotationXYbyAnyDegrees(negativeBaseY, Microsoft.Xna.Framework.Vector3.Zero, 90);
                    // This is the number of lines needed on each side of the centre to cover half
                    // the frame width. Example: page width 800, scale 9.82 and spacing 10 give
                    // ceil(720 / 9.82 / 10 / 2) = ceil(3.67) = 4, so lines -4 to 4, nine in each
                    // family.
                    int gridLines = (int)Math.Ceiling(page.Width * 0.9 / currentEscale / gridSpacing / 2);
                    XPen gridPen = new XPen(XColor.FromArgb(100, System.Drawing.Color.LightBlue.R, System.Drawing.Color.LightBlue.G, System.Drawing.Color.LightBlue.B), 1);
                    gridPen.DashStyle = XDashStyle.Dash;
                    // These are the corners of the frame drawn earlier; every grid line is cut to
                    // this rectangle.
                    Microsoft.Xna.Framework.Vector3 topLeft = new Microsoft.Xna.Framework.Vector3((float)(page.Width * 0.05), (float)actualLine, 0f);
                    Microsoft.Xna.Framework.Vector3 bottomLeft = new Microsoft.Xna.Framework.Vector3((float)(page.Width * 0.05), (float)(page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2), 0f);
                    Microsoft.Xna.Framework.Vector3 topRight = new Microsoft.Xna.Framework.Vector3((float)(page.Width * 0.95), (float)actualLine, 0f);
                    Microsoft.Xna.Framework.Vector3 bottomRight = new Microsoft.Xna.Framework.Vector3((float)(page.Width * 0.95), (float)(page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2), 0f);
                    // Label boxes placed so far; both families share the list, so labels never
                    // overlap each other.
                    List<RectangleF> usedGridSpace = new List<RectangleF>();
                    text = "Drilling Plan";
                    text = Translation.getTranslation(text, Main);
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    // Reserves a box just above the frame's top-left corner, as wide as the
                    // translated "Drilling Plan" text, so no label is placed over the title.
                    usedGridSpace.Add(new RectangleF((float)(page.Width * 0.05), (float)(actualLine - size.Height), (float)size.Width, (float)size.Height));

                    // First family: lines parallel to the north arrow, offset sideways by i grid
                    // spacings.
                    for (int i = -gridLines; i <= gridLines; i++)
                    {
                        List<Microsoft.Xna.Framework.Vector3> intersections = new List<Microsoft.Xna.Framework.Vector3>();
                        Microsoft.Xna.Framework.Vector3 linePoint1 = gridCenter + gridDirection * (float)(i * gridSpacing * currentEscale);
                        // The second point is one unit along the north direction, which is enough
                        // to define the line for the intersection tests.
                        Microsoft.Xna.Framework.Vector3 linePoint2 = gridCenter + gridDirection * (float)(i * gridSpacing * currentEscale) + negativeBaseY;
                        // Each frame side is intersected with the infinite grid line, and hits
                        // within 1 point of the side segment are kept.
                        Mathes.intersectionTwoLines leftSide = Mathes.getIntersectionTwoLines2D(linePoint1, linePoint2, topLeft, bottomLeft);
                        if (!leftSide.isSingular && Mathes.verifyIfPointIsInsideLineSegment(topLeft, bottomLeft, leftSide.intersection, 1f))
                        {
                            intersections.Add(leftSide.intersection);
                        }
                        Mathes.intersectionTwoLines topSide = Mathes.getIntersectionTwoLines2D(linePoint1, linePoint2, topLeft, topRight);
                        if (!topSide.isSingular && Mathes.verifyIfPointIsInsideLineSegment(topLeft, topRight, topSide.intersection, 1f))
                        {
                            intersections.Add(topSide.intersection);
                        }
                        Mathes.intersectionTwoLines rightSide = Mathes.getIntersectionTwoLines2D(linePoint1, linePoint2, bottomRight, topRight);
                        if (!rightSide.isSingular && Mathes.verifyIfPointIsInsideLineSegment(bottomRight, topRight, rightSide.intersection, 1f))
                        {
                            intersections.Add(rightSide.intersection);
                        }
                        Mathes.intersectionTwoLines bottomSide = Mathes.getIntersectionTwoLines2D(linePoint1, linePoint2, bottomRight, bottomLeft);
                        if (!bottomSide.isSingular && Mathes.verifyIfPointIsInsideLineSegment(bottomRight, bottomLeft, bottomSide.intersection, 1f))
                        {
                            intersections.Add(bottomSide.intersection);
                        }
                        // Only lines with exactly two hits, entering and leaving the frame, are
                        // drawn.
                        if (intersections.Count == 2)
                        {
                            gfx.DrawLine(gridPen, intersections[0].X, intersections[0].Y, intersections[1].X, intersections[1].Y);
                            // The X label goes at the upper end of the line.
                            Microsoft.Xna.Framework.Vector3 labelPoint = intersections[0].Y < intersections[1].Y ? intersections[0] : intersections[1];
                            // Inverts the page mapping: the page offset from the centre, divided
                            // by the scale with Y flipped back and added to cornerPoint, gives the
                            // plan point. getPointInCanonicBase then returns it to world axes, and
                            // the configured initial X coordinate is added. Example: 98 points
                            // right of centre at scale 9.8 is cornerPoint.X + 10 in plan units.
                            Microsoft.Xna.Framework.Vector3 coordinate = new Microsoft.Xna.Framework.Vector3((float)(cornerPoint.X - (gridCenter.X - labelPoint.X) / currentEscale), (float)(cornerPoint.Y - (labelPoint.Y - gridCenter.Y) / currentEscale), 0f);
                            coordinate = Mathes.getPointInCanonicBase(coordinate, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ });
                            text = string.Format("{0:#,0}", coordinate.X + Main.getConfiguration().getInitialCoordinates()[0]);
                            size = gfx.MeasureString(text, fontArial6Regular);
                            RectangleF newRec = new RectangleF((float)(labelPoint.X - size.Width / 2), (float)(labelPoint.Y - 2f - size.Height), (float)size.Width, (float)size.Height);
                            // The label is placed only when its box overlaps no earlier box and
                            // the line's upper end lies on the frame's top edge, so lines leaving
                            // through a side edge stay unlabelled.
                            if (!usedGridSpace.Any(x => x.IntersectsWith(newRec)) && labelPoint.Y - 2f < actualLine)
                            {
                                // Only the top sheets print X labels, but the box is reserved on
                                // every sheet.
                                if (position == "00" || position == "01")
                                {
                                    gfx.DrawString(text, fontArial6Regular, XBrushes.Black, labelPoint.X - size.Width / 2, labelPoint.Y - 2f);
                                }
                                usedGridSpace.Add(newRec);
                            }
                        }
                    }

                    // Second family: lines across the north arrow, offset along it by i grid
                    // spacings.
                    for (int i = -gridLines; i <= gridLines; i++)
                    {
                        List<Microsoft.Xna.Framework.Vector3> intersections = new List<Microsoft.Xna.Framework.Vector3>();
                        Microsoft.Xna.Framework.Vector3 linePoint1 = gridCenter + negativeBaseY * (float)(i * gridSpacing * currentEscale);
                        Microsoft.Xna.Framework.Vector3 linePoint2 = gridCenter + negativeBaseY * (float)(i * gridSpacing * currentEscale) + gridDirection;
                        Mathes.intersectionTwoLines leftSide = Mathes.getIntersectionTwoLines2D(linePoint1, linePoint2, topLeft, bottomLeft);
                        if (!leftSide.isSingular && Mathes.verifyIfPointIsInsideLineSegment(topLeft, bottomLeft, leftSide.intersection, 1f))
                        {
                            intersections.Add(leftSide.intersection);
                        }
                        Mathes.intersectionTwoLines topSide = Mathes.getIntersectionTwoLines2D(linePoint1, linePoint2, topLeft, topRight);
                        if (!topSide.isSingular && Mathes.verifyIfPointIsInsideLineSegment(topLeft, topRight, topSide.intersection, 1f))
                        {
                            intersections.Add(topSide.intersection);
                        }
                        Mathes.intersectionTwoLines rightSide = Mathes.getIntersectionTwoLines2D(linePoint1, linePoint2, bottomRight, topRight);
                        if (!rightSide.isSingular && Mathes.verifyIfPointIsInsideLineSegment(bottomRight, topRight, rightSide.intersection, 1f))
                        {
                            intersections.Add(rightSide.intersection);
                        }
                        Mathes.intersectionTwoLines bottomSide = Mathes.getIntersectionTwoLines2D(linePoint1, linePoint2, bottomRight, bottomLeft);
                        if (!bottomSide.isSingular && Mathes.verifyIfPointIsInsideLineSegment(bottomRight, bottomLeft, bottomSide.intersection, 1f))
                        {
                            intersections.Add(bottomSide.intersection);
                        }
                        if (intersections.Count == 2)
                        {
                            gfx.DrawLine(gridPen, intersections[0].X, intersections[0].Y, intersections[1].X, intersections[1].Y);
                            // The Y label goes at the left end of the line, just right of the
                            // frame edge.
                            Microsoft.Xna.Framework.Vector3 labelPoint = intersections[0].X < intersections[1].X ? intersections[0] : intersections[1];
                            Microsoft.Xna.Framework.Vector3 coordinate = new Microsoft.Xna.Framework.Vector3((float)(cornerPoint.X - (gridCenter.X - labelPoint.X) / currentEscale), (float)(cornerPoint.Y - (labelPoint.Y - gridCenter.Y) / currentEscale), 0f);
                            coordinate = Mathes.getPointInCanonicBase(coordinate, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ });
                            // This is the same inversion as for the X labels, showing world Y plus
                            // the configured initial Y coordinate.
                            text = string.Format("{0:#,0}", coordinate.Y + Main.getConfiguration().getInitialCoordinates()[1]);
                            size = gfx.MeasureString(text, fontArial6Regular);
                            RectangleF newRec = new RectangleF(labelPoint.X + 1f, (float)(labelPoint.Y - 2f - size.Height), (float)size.Width, (float)size.Height);
                            // The label is placed only when the line's left end lies on the
                            // frame's left edge and its box is free.
                            if (!usedGridSpace.Any(x => x.IntersectsWith(newRec)) && labelPoint.X - 1f < page.Width * 0.05)
                            {
                                // Only the left sheets print Y labels.
                                if (position == "00" || position == "10")
                                {
                                    gfx.DrawString(text, fontArial6Regular, XBrushes.Black, labelPoint.X + 1f, labelPoint.Y - 2f);
                                }
                                usedGridSpace.Add(newRec);
                            }
                        }
                    }
                }

                // Scale bar: drawn only on the bottom-left sheet, starting 10 points inside the
                // left frame edge at the same height as the legend rows.
                if (PrintOptions.scale && position == "10")
                {
                    double scaleX = page.Width * 0.05 + 10;
                    double scaleY = page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - 10 - fontCalibri10Regular.GetHeight();
                    double scaleUnit = 1;
                    // Each segment is 5 × scaleUnit plan units, and scaleUnit grows by 1 until a
                    // segment is at least 2% of the page width. Example: a page 800 wide needs 16
                    // points; at scale 1.5, units 1 and 2 give 7.5 and 15 points, so scaleUnit 3
                    // gives 22.5-point segments of 15 units each.
                    double segmentWidth = 5 * scaleUnit * currentEscale;
                    while (segmentWidth < page.Width * 0.02)
                    {
                        scaleUnit++;
                        segmentWidth = 5 * scaleUnit * currentEscale;
                    }
                    int segment = 1;
                    bool drawing = true;
                    // Segments alternate between outlined (odd) and filled (even). Any segment
                    // after the first is dropped once it would end past 20% of the page width, so
                    // at least one is always drawn. Example: width 800, start 50 and 49-point
                    // segments: two fit, ending at 148, and the third would end at 197, past 160.
                    while (drawing)
                    {
                        if (scaleX + segmentWidth > page.Width * 0.2 && segment > 1)
                        {
                            drawing = false;
                        }
                        else
                        {
                            if (segment % 2 == 0)
                            {
                                gfx.DrawRectangle(XBrushes.Black, scaleX, scaleY, segmentWidth, fontCalibri10Regular.GetHeight());
                            }
                            else
                            {
                                gfx.DrawRectangle(XPens.Black, scaleX, scaleY, segmentWidth, fontCalibri10Regular.GetHeight());
                            }
                            // Each segment is labelled at its right end with the running distance
                            // 5 × scaleUnit × segment, and the first segment also gets a "0" at
                            // its left end.
                            text = string.Format("{0:#,0}", 5 * scaleUnit * segment);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                            gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, segmentWidth + scaleX - size.Width / 2, scaleY - 3);
                            if (segment == 1)
                            {
                                text = "0";
                                size = gfx.MeasureString(text, fontCalibri10Regular);
                                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, scaleX - size.Width / 2, scaleY - 3);
                            }
                            scaleX += segmentWidth;
                            segment++;
                        }
                    }
                }

                // The bottom-right sheet adds the toe information and the legend block, passing 2
                // to drawLegend.
                if (position == "11")
                {
                    drawToeInfo(page);
                    drawLegend(page, 2);
                }
                // The top-right sheet carries the comments.
                if (position == "01")
                {
                    drawComment(page);
                }
            }
            catch { }
        }
    }
}
