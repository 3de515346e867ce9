/*
 * Draws the electronic time-difference plan page of the PDF report: a framed plan view of the
 * boreholes with their firing times, with links and time gaps between consecutive holes of each
 * row and between rows. It first picks a horizontal drawing base. That base comes from the point
 * pair with the widest axis-aligned spread, from a configured azimuth, or from the world axes. It
 * then projects the holes and the enabled crest and toe lines, zones and points into that base and
 * fits their extent into a frame below the title. One base, centre and scale then place every
 * layer in turn: contours, crest and toe, hole circles, ids, times, row links, zone outlines,
 * points, a labelled coordinate grid and a scale bar. The method works through shared fields of
 * the partial class such as gfx, document, actualLine, text and size, and a zone picked in the
 * print preview narrows both the fitted extent and the drawn holes.
 */
using Calvobex.GoogleMap.Data;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Dynamic;
using System.Linq;
using System.Net.NetworkInformation;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        #region drawElectronicDifferencePlan
        /// <summary>
        /// In preview mode the caller's page and the already set gfx are drawn on; otherwise the
        /// page argument is replaced by a new page appended to document, so the page actually
        /// filled is not the one the caller passed in.
        /// </summary>
        private void drawElectronicDifferencePlan(PdfPage page)
        {
            // All steps share this try; an exception anywhere, for example from First on an empty
            // sequence, stops the remaining layers of the page and no error reaches the caller.
            // The inner try blocks around the link arrows narrow that to a single pair.
            try
            {
                // With no boreholes nothing is drawn and, outside preview, no page is added; the
                // later Max and Min calls on listPosition rely on at least one borehole being
                // present.
                if(Main.getTerrain().BoreholesList.Count < 1) { return; }
                
                if (!isPreview)
                {
                    // The new page gets the plan paper size and a fresh XGraphics in the shared
                    // gfx field, which every draw call below uses.
                    page = document.AddPage();
                    page.Size = myPdfSizePlan;
                    
                    gfx = XGraphics.FromPdfPage(page);
                    
                    page.Orientation = PageOrientation.Landscape;
                }
                
                //Head.
                drawHeadInfo(page, false);
                
                // The page counter advances only when at least one of these six report sections is
                // enabled; with all of them off it stays as it was.
                if(PrintOptions.explosiveOrdering || PrintOptions.accessoriesOrdering || PrintOptions.blastResume || PrintOptions.comments || PrintOptions.chargeRuleDesign || PrintOptions.boreholeInformation) { actualPage++; }

                // text and size are shared fields reused for every measured string on this page;
                // the title starts at the left frame edge, on the line held in actualLine.
                text = "Electronic Time Difference Plan";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.05, actualLine);
                // The rule sits 3 units under the title, and this new actualLine becomes the top
                // edge of the drawing frame used by every clip test, by the vertical centre and by
                // the grid.
                actualLine += 3;
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                // The frame's bottom edge, 96% of page height less two Calibri 8 line heights,
                // recurs below as the lower clipping limit, and the side edges sit at 5% and 95%
                // of page width. Example: a height of 600 and a line height of 10 put the bottom
                // at 556.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);

                //Busco los ejes
                Vector3 baseX = Vector3.UnitX;
                Vector3 baseY = Vector3.UnitY;
                Vector3 baseZ = Vector3.UnitZ;
                // The base defaults to the world axes. With more than three boreholes it is either
                // fitted to the data (useBestNorth) or rotated by the configured azimuth; with
                // three or fewer boreholes the world axes are kept whatever the options say.
                if(Main.getTerrain().BoreholesList.Count > 3 && PrintOptions.useBestNorth)
                {
                    // The candidate set for the axis search is the convex hull of the hole
                    // positions, extended by the enabled crest and toe lines, zone vertices and
                    // loose points, which are added whole and not hulled.
                    List<Vector3> poly = Main.getTerrain().BoreholesList.Select(x => x.Position).ToList();
                    poly = ConvexHull.getPoly(poly);
                    if (PrintOptions.crestAndToe)
                    {
                        poly.AddRange(Main.getTerrain().CrestAndToe.Crest);
                        poly.AddRange(Main.getTerrain().CrestAndToe.Toe);
                    }
                    if (PrintOptions.printZones)
                    {
                        for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                        {
                            var GeometricalZone = Main.getTerrain().GeometricalZone[i];
                            poly.AddRange(GeometricalZone.Drawpoints.Select(x => x.sphere.Position).ToList());
                        }
                    }
                    if (PrintOptions.printPoints)
                    {
                        for (int i = 0; i < Main.getTerrain().GeometricalPoints.Count; i++)
                        {
                            var point = Main.getTerrain().GeometricalPoints[i];
                            poly.Add(point.sphere.Position);
                        }
                    }
                    #region axis
                    // Searches for the pair whose larger axis-aligned gap, |dx| or |dy|, is
                    // greatest; when two pairs tie within 0.01, the one with the smaller other gap
                    // wins. Example: from (0,0), (10,2) and (10,0), both pairs through (0,0) have
                    // a larger gap of 10, and (10,0) wins with a second gap of 0 against 2. The
                    // start value of -100000 makes the first pair always taken.
                    int indexA = 0;
                    int indexB = 0;
                    double bestDistance = -100000;
                    double bestSecondDistance = 1000000;
                    // A pair met again in reverse order has the same gaps and does not replace the
                    // earlier one, because the tie branch needs a strictly smaller second gap.
                    for (int i = 0; i < (poly.Count - 1); i++)
                    {
                        for (int j = 0; j < (poly.Count); j++)
                        {
                            Vector3 punto1 = poly[i];
                            Vector3 punto2 = poly[j];

                            // Calcular distancia máxima
                            double maxDistance = Math.Round(Math.Max(Math.Abs(punto1.X - punto2.X), Math.Abs(punto1.Y - punto2.Y)), 3);

                            // Calcular segunda distancia
                            double secondDistance = Math.Round(Math.Min(Math.Abs(punto1.X - punto2.X), Math.Abs(punto1.Y - punto2.Y)), 3);

                            // Verificar si es la mejor distancia
                            if (maxDistance > bestDistance)
                            {
                                bestDistance = maxDistance;
                                indexA = i;
                                indexB = j;
                                bestSecondDistance = secondDistance;
                            }
                            // Si las distancias máximas son iguales, comparar las segundas distancias
                            else if (Math.Abs(maxDistance - bestDistance) < 0.01 && secondDistance < bestSecondDistance)
                            {
                                bestDistance = maxDistance;
                                indexA = i;
                                indexB = j;
                                bestSecondDistance = secondDistance;
                            }
                        }
                    }

                    // The winning pair sets the plan's X axis as its horizontal part, normalised;
                    // Y is Z cross X, a quarter turn counterclockwise in the XY plane, so (a,b,0)
                    // gives (-b,a,0).
                    baseX = (poly[indexB] - poly[indexA]);
                    baseX.Z = 0;
                    baseX.Normalize();
                    baseY = Vector3.Cross(Vector3.UnitZ, baseX);
                    baseY.Normalize();
                    baseZ = Vector3.UnitZ;

                    // Since baseY.Y equals baseX.X from before this flip, both flips fire together
                    // and the base keeps its handedness. Example: baseX (-0.6,0.8) gives baseY
                    // (-0.8,-0.6), and both flip to (0.6,-0.8) and (0.8,0.6). When baseX.X is 0
                    // neither flips.
                    if(baseX.X < 0) { baseX = baseX * -1.0f; }
                    if(baseY.Y < 0) { baseY = baseY * -1.0f; }
                    #endregion
                }
                else if(Main.getTerrain().BoreholesList.Count > 3)
                {
                    // Without the fitted axis, the world X and Y axes are turned together about
                    // the origin by printAzimuthValue, and Z stays vertical.
                    baseX = Mathes.RotationXYbyAnyDegrees(baseX, Vector3.Zero, PrintOptions.printAzimuthValue);
                    baseY = Mathes.RotationXYbyAnyDegrees(baseY, Vector3.Zero, PrintOptions.printAzimuthValue);
                }

                //Dibujo Norte
                Vector3 direction = new Vector3(-baseY.X, -baseY.Y, 0);
                // direction is the page vector of the north mark; with the world axes as base it
                // is (0,-1), straight up the page, because page y grows downward. The grid reuses
                // it as one of its two line directions.
                direction.Normalize();

                // The arrow base sits 5% of page height in from the frame's left edge and below
                // actualLine; the tip lies 3% of page height along direction, and the half-width
                // of the base is 0.2% of page height.
                Vector3 centerA = new Vector3((float)(page.Width * 0.05 + page.Height * 0.05), (float)(actualLine + page.Height * 0.05), 0);
                Vector3 centerB = centerA + direction * (float)(page.Height * 0.03);
                Vector3 centerToCenterB = centerB - centerA; centerToCenterB.Normalize();
                Vector3 perpendicular = Mathes.RotationXYbyAnyDegrees(centerToCenterB, Vector3.Zero, 90);
                Vector3 pointTriangle1 = centerA + perpendicular * (float)(page.Height * 0.002);
                Vector3 pointTriangle2 = centerA - perpendicular * (float)(page.Height * 0.002);
                // Corners are truncated to whole page units through System.Drawing.Point before
                // being turned back into XPoint for the filled triangle.
                List<System.Drawing.Point> list = new List<System.Drawing.Point>() { new System.Drawing.Point((int)centerB.X, (int)centerB.Y), new System.Drawing.Point((int)pointTriangle1.X, (int)pointTriangle1.Y), new System.Drawing.Point((int)pointTriangle2.X, (int)pointTriangle2.Y) };
                gfx.DrawPolygon(XBrushes.Black, list.Select(point => new XPoint(point.X, point.Y)).ToArray(), XFillMode.Alternate);
                text = "N";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                // The N label is centred horizontally on the tip, with its baseline 1 unit above
                // it.
                Vector3 centerText = centerB + new Vector3((float)(-size.Width / 2), -1, 0);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, centerText.X, centerText.Y);
               
                // listPosition holds every enabled element in drawing-base coordinates; it serves
                // only to find the extent and centre that fix the page scale, so the fit covers
                // crest, toe, zones and points as well as holes.
                List<Vector3> listPosition = Main.getTerrain().BoreholesList.Select(x => Mathes.getPointInNewBase(x.Position, new List<Vector3>() { baseX, baseY, baseZ })).ToList();
                if (PrintOptions.crestAndToe)
                {
                    listPosition.AddRange(Main.getTerrain().CrestAndToe.Crest.Select(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ })).ToList());
                    listPosition.AddRange(Main.getTerrain().CrestAndToe.Toe.Select(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ })).ToList());
                }
                if (PrintOptions.printZones)
                {
                    for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                    {
                        var GeometricalZone = Main.getTerrain().GeometricalZone[i];
                        // Zone vertices come from each zone's Drawpoints spheres, the same source
                        // used later to outline the zones.
                        listPosition.AddRange(GeometricalZone.Drawpoints.Select(x => Mathes.getPointInNewBase(x.sphere.Position, new List<Vector3>() { baseX, baseY, baseZ })).ToList());
                    }
                }
                if (PrintOptions.printPoints)
                {
                    listPosition.AddRange(Main.getTerrain().GeometricalPoints.Select(x => x.sphere.Position).ToList().Select(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ })).ToList());
                }

                // 0 means all zones; any other value n selects GeometricalZone[n - 1]. That zone
                // then bounds the fitted extent and filters the drawn holes, row links, zone
                // outlines and points.
                int comboBoxExZonesToBePrinted = Main.getComboBoxExZonesToBePrinted();

                Vector3 minZoneX= new Vector3();
                Vector3 minZoneY = new Vector3();
                Vector3 maxZoneX = new Vector3();
                Vector3 maxZoneY = new Vector3();

                if (comboBoxExZonesToBePrinted != 0)
                {
                    // These are the zone vertices with the extreme page-axis X and Y. They are
                    // converted to page axes afterwards, so under a rotated base they span
                    // the zone's rotated bounding box.
                    minZoneX = Main.getTerrain().GeometricalZone[comboBoxExZonesToBePrinted-1].Drawpoints.Select(x => x.sphere.Position).OrderBy(x=>Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ }).X).First();
                    minZoneY = Main.getTerrain().GeometricalZone[comboBoxExZonesToBePrinted - 1].Drawpoints.Select(x => x.sphere.Position).OrderBy(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ }).Y).First();
                    maxZoneX = Main.getTerrain().GeometricalZone[comboBoxExZonesToBePrinted - 1].Drawpoints.Select(x => x.sphere.Position).OrderByDescending(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ }).X).First();
                    maxZoneY = Main.getTerrain().GeometricalZone[comboBoxExZonesToBePrinted - 1].Drawpoints.Select(x => x.sphere.Position).OrderByDescending(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ }).Y).First();

                    // The extreme vertices are converted in turn, so their X or Y give the box
                    // edges in drawing coordinates.
                    minZoneX = Mathes.getPointInNewBase(minZoneX, new List<Vector3>() { baseX, baseY, baseZ });
                    minZoneY = Mathes.getPointInNewBase(minZoneY, new List<Vector3>() { baseX, baseY, baseZ });
                    maxZoneX = Mathes.getPointInNewBase(maxZoneX, new List<Vector3>() { baseX, baseY, baseZ });
                    maxZoneY = Mathes.getPointInNewBase(maxZoneY, new List<Vector3>() { baseX, baseY, baseZ });

                    // Only elements inside the zone's box in drawing coordinates are kept; if
                    // fewer than three remain, the four extreme vertices are added so the box
                    // still spans the zone and the Max and Min calls have data.
                    listPosition = listPosition.Where(x => x.X>= minZoneX.X && x.X <= maxZoneX.X && x.Y >= minZoneY.Y && x.Y <= maxZoneY.Y).ToList();
                    if(listPosition.Count < 3) { listPosition.AddRange(new List<Vector3>() { minZoneX, minZoneY, maxZoneX, maxZoneY }); }
                }

                // width and height are the extent of listPosition in base units. When every point
                // coincides, width becomes 1 so the scale division below stays finite; a height of
                // 0 does no harm because it is only multiplied.
                double width = listPosition.Max(x => x.X) - listPosition.Min(x => x.X);
                double height = listPosition.Max(x => x.Y) - listPosition.Min(x => x.Y);
                if (width == 0 && height == 0)
                {
                    width = 1;
                }
                // centerDrawX is the midpoint of the extent; subtracting it from any base point
                // and scaling gives an offset from the frame centre (center_X, center_Y).
                Vector3 centerDrawX= new Vector3(listPosition.Min(x => x.X)/2 + listPosition.Max(x => x.X) / 2, listPosition.Min(x => x.Y) / 2 + listPosition.Max(x => x.Y) / 2, 0);
                double center_X = page.Width * 0.5f;
                // center_Y lies halfway between actualLine and the frame bottom, so the drawing is
                // centred in the frame and not on the page.
                double center_Y = (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2) / 2 + actualLine / 2;
                // Initial scale in page units per base unit: 0.9 × 0.95 of page width over the
                // data width. Example: a page width of 800 and a width of 200 give 684 / 200 =
                // 3.42.
                double widthToPage = page.Width * 0.9f * 0.95f;
                double relationPageToBorehole = widthToPage / width;

                double percentToUse = 0.94f;
                // If the scaled height overflows the frame (less a 5% top margin), the width share
                // is cut in steps of 1%, starting from 94%, until it fits. If no share above zero
                // fits, as with a zero width, the scale is taken from the available height alone.
                if(height * relationPageToBorehole > (page.Height*0.96 - fontCalibri8Regular.GetHeight()*2 - page.Height * 0.05 - actualLine))
                {
                    while(height * relationPageToBorehole > page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - page.Height * 0.05 - actualLine && percentToUse > 0)
                    {
                        // Example: a page width of 800 and a width of 100 give a scale of 6.768 on
                        // the first pass (94%), then 6.696, 6.624 and so on, 0.072 less each step,
                        // until height × scale fits the frame.
                        double widthToPage_ = page.Width * 0.9f * percentToUse;
                        percentToUse -= 0.01f;
                        relationPageToBorehole = widthToPage_ / width;
                    }
                    if(percentToUse <= 0)
                    {
                        relationPageToBorehole = (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - page.Height * 0.05 - actualLine) / height;
                    }
                }

                if(PrintOptions.contourLines)
                {
                    // Contour segments use a light grey pen at alpha 100, drawn first so every
                    // later layer lies over them.
                    XPen p = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                    p.DashStyle = XDashStyle.Solid;
                    for (int i = 0; i < Main.getTerrain().IsolinesTerrain.Count; i++)
                    {
                        // Each isoline's vertex list is read in groups of four, and only vertices
                        // j and j+1 of each group form a drawn segment.
                        for (int j = 0; j < (Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal.Count); j += 4)
                        {
                            Vector3 pointA = Mathes.getPointInNewBase(Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal[j].Position, new List<Vector3>() { baseX, baseY, baseZ }) - centerDrawX;
                            Vector3 pointB = Mathes.getPointInNewBase(Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal[j+1].Position, new List<Vector3>() { baseX, baseY, baseZ }) - centerDrawX;

                            Vector3 pointA1 = new Vector3((float)(pointA.X * relationPageToBorehole), (float)(pointA.Y * relationPageToBorehole), 0);
                            Vector3 pointB1 = new Vector3((float)(pointB.X * relationPageToBorehole), (float)(pointB.Y * relationPageToBorehole), 0);

                            double x1 = center_X + pointA1.X;
                            double y1 = center_Y - pointA1.Y;
                            double x2 = center_X + pointB1.X;
                            double y2 = center_Y - pointB1.Y;
                            // A segment is drawn only when both ends fall strictly inside the
                            // frame; one crossing the border is dropped whole, not clipped. The
                            // same test guards the crest and toe lines.
                            if (x1 > page.Width * 0.05 && x1 < page.Width * 0.95 && x2 > page.Width * 0.05 && x2 < page.Width * 0.95 && y1 > actualLine && y1 < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 && y2 > actualLine && y2 < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2)
                            {
                                gfx.DrawLine(p, x1, y1, x2, y2);
                            }
                        }
                    }
                }

                if(PrintOptions.crestAndToe)
                {
                    // Crest points are joined in list order into an open red polyline; a list with
                    // fewer than two points draws nothing because Count - 1 is 0 or less.
                    for (int i = 0; i < (Main.getTerrain().CrestAndToe.Crest.Count - 1); i++)
                    {
                        Vector3 point1 = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Crest[i], new List<Vector3>() { baseX, baseY, baseZ }) - centerDrawX;
                        Vector3 point2 = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Crest[i + 1], new List<Vector3>() { baseX, baseY, baseZ }) - centerDrawX;

                        Vector3 borehole1 = new Vector3((float)(point1.X * relationPageToBorehole), (float)(point1.Y * relationPageToBorehole), 0);
                        Vector3 borehole2 = new Vector3((float)(point2.X * relationPageToBorehole), (float)(point2.Y * relationPageToBorehole), 0);

                        double x1 = center_X + borehole1.X;
                        double y1 = center_Y - borehole1.Y;
                        double x2 = center_X + borehole2.X;
                        double y2 = center_Y - borehole2.Y;
                        if (x1 > page.Width * 0.05 && x1 < page.Width * 0.95 && x2 > page.Width * 0.05 && x2 < page.Width * 0.95 && y1 > actualLine && y1 < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 && y2 > actualLine && y2 < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2)
                        {
                            gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Red), 1), x1, y1, x2, y2);
                        }
                    }

                    // The toe uses the same open polyline and clip rule, in blue.
                    for (int i = 0; i < (Main.getTerrain().CrestAndToe.Toe.Count - 1); i++)
                    {
                        Vector3 point1 = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Toe[i], new List<Vector3>() { baseX, baseY, baseZ }) - centerDrawX;
                        Vector3 point2 = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Toe[i + 1], new List<Vector3>() { baseX, baseY, baseZ }) - centerDrawX;

                        Vector3 borehole1 = new Vector3((float)(point1.X * relationPageToBorehole), (float)(point1.Y * relationPageToBorehole), 0);
                        Vector3 borehole2 = new Vector3((float)(point2.X * relationPageToBorehole), (float)(point2.Y * relationPageToBorehole), 0);

                        double x1 = center_X + borehole1.X;
                        double y1 = center_Y - borehole1.Y;
                        double x2 = center_X + borehole2.X;
                        double y2 = center_Y - borehole2.Y;
                        if (x1 > page.Width * 0.05 && x1 < page.Width * 0.95 && x2 > page.Width * 0.05 && x2 < page.Width * 0.95 && y1 > actualLine && y1 < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 && y2 > actualLine && y2 < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2)
                        {
                            gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Blue), 1), x1, y1, x2, y2);
                        }
                    }
                }

                //Boreholes
                List<typeOfBoreholeAndColorOfStemming> colorsOfStemming = Main.getConfiguration().getDefaultBoreholesStemmingColor();
                // boreholes is the list every later layer uses; with a zone selected it keeps only
                // the holes whose position lies inside that zone's drawn polygon.
                List<Borehole> boreholes = Main.getTerrain().BoreholesList;
                if (comboBoxExZonesToBePrinted != 0)
                {
                    List<Vector3> pointsToSelectedZone = Main.getTerrain().GeometricalZone[comboBoxExZonesToBePrinted - 1].Drawpoints.Select(x => x.sphere.Position).ToList();
                    boreholes = boreholes.Where(x => Mathes.VerifyIfPointIsInsidePolygon(pointsToSelectedZone, x.Position)).ToList();
                }

                // Circles are drawn for all holes before any ids or times, so no later circle
                // covers a label.
                foreach (Borehole b in boreholes)
                {
                    Vector3 position = Mathes.getPointInNewBase(b.Position, new List<Vector3>() { baseX, baseY, baseZ }) - centerDrawX;
                    Vector3 position1 = new Vector3((float)(position.X * relationPageToBorehole), (float)(position.Y * relationPageToBorehole), 0);
                    double x = center_X + position1.X;
                    double y = center_Y - position1.Y;
                    // Radius in page units: half the diameter times the configured diameter zoom,
                    // the page scale and the preview's hole zoom. Example: a diameter of 0.1, a
                    // zoom of 1, a scale of 5 and a hole zoom of 2 give 0.5.
                    double radio = b.Diameter / 2f * Main.getConfiguration().ZoomBoreholeDiameter * relationPageToBorehole * Main.PrintPreviewWindow.ZoomHole;
                    // First throws when the default colours hold no entry for a hole's type, and
                    // the outer catch then ends the page.
                    var color = colorsOfStemming.First(c => c.type == b.Type).color;
                    // Ghost holes get an X from drawGhostX in place of the fill; every hole gets
                    // the dotted black outline.
                    if (b.Type != Borehole.typeOfBorehole.Ghost)
                    {
                        gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(100, color.R, color.G, color.B)), x - radio, y - radio, 2 * radio, 2 * radio);
                    }
                    else
                    {
                        drawGhostX(x, y, radio, gfx);
                    }
                    gfx.DrawEllipse(new XPen(XColors.Black, 0.5) { DashStyle = XDashStyle.Dot }, x - radio, y - radio, 2 * radio, 2 * radio);
                }

                //Borehole ids
                foreach (Borehole b in boreholes)
                {
                    Vector3 position = Mathes.getPointInNewBase(b.Position, new List<Vector3>() { baseX, baseY, baseZ }) - centerDrawX;
                    Vector3 position1 = new Vector3((float)(position.X * relationPageToBorehole), (float)(position.Y * relationPageToBorehole), 0);
                    double x = center_X + position1.X;
                    double y = center_Y - position1.Y;
                    double radio = b.Diameter / 2f * Main.getConfiguration().ZoomBoreholeDiameter * relationPageToBorehole * Main.PrintPreviewWindow.ZoomHole;
                    if (PrintOptions.printShowHoleId)
                    {
                        // The id is the hole number, or the label when labels are on and the label
                        // is not empty. A positive OrderPath appends "/" and PathOrderString with
                        // its own slashes turned to dashes. Example: number 12 and path "2/3" give
                        // "12/2-3". The text is centred just above the circle in the preview's
                        // number colour at alpha 120.
                        text = b.Number.ToString();
                        if (PrintOptions.printUseLabel && b.Label != "") { text = b.Label; }
                        if (b.OrderPath > 0) { text = text + "/" + b.PathOrderString.Replace("/", "-"); }
                        size = gfx.MeasureString(text, fontNumber);
                        gfx.DrawString(text, fontNumber, new XSolidBrush(XColor.FromArgb(120, Main.PrintPreviewWindow.NumberColor.SelectedColor.R, Main.PrintPreviewWindow.NumberColor.SelectedColor.G, Main.PrintPreviewWindow.NumberColor.SelectedColor.B)), x - size.Width / 2, y - radio - 1);
                    }
                }

                //Detonating times
                foreach (Borehole b in boreholes)
                {
                    // Only holes with a time of zero or more get a time label, and only these can
                    // carry the first-hole mark.
                    if (b.DetonatingTime >= 0)
                    {
                        Vector3 position = Mathes.getPointInNewBase(b.Position, new List<Vector3>() { baseX, baseY, baseZ }) - centerDrawX;
                        Vector3 position1 = new Vector3((float)(position.X * relationPageToBorehole), (float)(position.Y * relationPageToBorehole), 0);
                        double x = center_X + position1.X;
                        double y = center_Y - position1.Y;
                        double radio = b.Diameter / 2f * Main.getConfiguration().ZoomBoreholeDiameter * relationPageToBorehole * Main.PrintPreviewWindow.ZoomHole;
                        // The time is rounded to a whole number by "{0:0}", or shown as "-" when
                        // the first IsValidDetonatorAndCharge flag is false; an empty flag list
                        // throws into the outer catch. The label is centred below the circle, at y
                        // + 2r plus half the text height.
                        text = b.IsValidDetonatorAndCharge.First() ? string.Format("{0:0}", b.DetonatingTime) : "-";
                        size = gfx.MeasureString(text, fontMain);
                        gfx.DrawString(text, fontMain, new XSolidBrush(XColor.FromArgb(150, Main.PrintPreviewWindow.MainColor.SelectedColor.R, Main.PrintPreviewWindow.MainColor.SelectedColor.G, Main.PrintPreviewWindow.MainColor.SelectedColor.B)), (float)(x - size.Width / 2), (float)(y + 2 * radio + size.Height / 2));
                        // The first hole gets a green circle of radius 2r with four ticks on the
                        // axes from 1.5r to 2.5r, forming a crosshair around it.
                        if (b.FirstBorehole)
                        {
                            gfx.DrawEllipse(new XPen(XColor.FromArgb(120, XColors.Green), 0.5), x - radio * 2, y - radio * 2, 4 * radio, 4 * radio);
                            gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Green), 0.5), x, y - 2.5 * radio, x, y - 1.5 * radio);
                            gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Green), 0.5), x, y + 2.5 * radio, x, y + 1.5 * radio);
                            gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Green), 0.5), x - 2.5 * radio, y, x - 1.5 * radio, y);
                            gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Green), 0.5), x + 2.5 * radio, y, x + 1.5 * radio, y);
                        }
                    }
                }

                //Time differences in each row
                List<int> rows = boreholes.Count > 0 ? boreholes.Where(x => x.DetonatingTime >= 0 && x.LineNumber > 0).Select(x => x.LineNumber).Distinct().ToList() : new List<int>();
                List<List<Borehole>> interRows = new List<List<Borehole>>();
                for (int indexRow = 0; indexRow < rows.Count; indexRow++)
                {
                    int row = rows[indexRow];
                    List<Borehole> holes = boreholes.Where(x => x.DetonatingTime >= 0 && x.LineNumber == row).ToList();
                    // interRows keeps, for each row, every hole sharing that row's lowest time;
                    // these candidates are cut to one per row further down.
                    interRows.Add(holes.Where(x => x.DetonatingTime == holes.Min(p => p.DetonatingTime)).ToList());
                    // The row is ordered from a start hole chosen by getFirstElectronicDifference.
                    // That hole is removed by reference, so an equal but distinct object stays,
                    // and orderToElectronicDifference completes the order from the rest.
                    // Consecutive holes of the result are linked below.
                    Borehole candidate = getFirstElectronicDifference(holes);
                    List<Borehole> remaining = holes.Where(x => !ReferenceEquals(x, candidate)).ToList();
                    List<Borehole> ordered = new List<Borehole>() { candidate };
                    List<Borehole> orderedHoles = orderToElectronicDifference(remaining, ordered);
                    // A row with fewer than two ordered holes draws nothing; a failing pair is
                    // skipped by its own catch and the next pair still draws.
                    for (int k = 0; k < orderedHoles.Count - 1; k++)
                    {
                        try
                        {
                            Borehole first = orderedHoles[k];
                            Borehole second = orderedHoles[k + 1];
                            Vector3 positionFirst = Mathes.getPointInNewBase(first.Position, new List<Vector3>() { baseX, baseY, baseZ }) - centerDrawX;
                            Vector3 positionFirst1 = new Vector3((float)(positionFirst.X * relationPageToBorehole), (float)(positionFirst.Y * relationPageToBorehole), 0);
                            double x1 = center_X + positionFirst1.X;
                            double y1 = center_Y - positionFirst1.Y;
                            Vector3 positionSecond = Mathes.getPointInNewBase(second.Position, new List<Vector3>() { baseX, baseY, baseZ }) - centerDrawX;
                            Vector3 positionSecond1 = new Vector3((float)(positionSecond.X * relationPageToBorehole), (float)(positionSecond.Y * relationPageToBorehole), 0);
                            double x2 = center_X + positionSecond1.X;
                            double y2 = center_Y - positionSecond1.Y;
                            // The direction is taken in base coordinates, where y grows upward,
                            // and its y is negated to match the page; the perpendicular gives the
                            // sideways offset of the arrowhead's two strokes.
                            Vector3 arrowDirection = positionSecond1 - positionFirst1;
                            arrowDirection.Normalize();
                            arrowDirection = new Vector3(arrowDirection.X, -arrowDirection.Y, 0);
                            Vector3 arrowPerpendicular = Mathes.RotationXYbyAnyDegrees(arrowDirection, Vector3.Zero, 90);
                            arrowPerpendicular.Normalize();
                            // A wide, faint black line under a thin blue one gives each link a
                            // soft outline; the arrowheads repeat the same pair of pens.
                            gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black), 1), x1, y1, x2, y2);
                            gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Blue), 0.5), x1, y1, x2, y2);
                            // The head is 0.5 base units long and 0.2 wide at page scale. It is
                            // raised to 0.5% and 0.2% of page height when smaller, and capped at
                            // 15 and 6 when larger. Example: a scale of 4 gives 2 and 0.8, but on
                            // a page 600 high the minimum of 3 applies, with a width of 1.2.
                            double arrowLength = 0.5 * relationPageToBorehole;
                            double arrowWidth = 0.2 * relationPageToBorehole;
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
                            // The head goes on the hole that fires later: on the first hole when
                            // its time is greater, on the second when it is smaller, and on both
                            // ends when the times are equal.
                            if (first.DetonatingTime > second.DetonatingTime)
                            {
                                Vector3 arrowA = new Vector3((float)x1, (float)y1, 0) + arrowDirection * (float)arrowLength + arrowPerpendicular * (float)arrowWidth;
                                Vector3 arrowB = new Vector3((float)x1, (float)y1, 0) + arrowDirection * (float)arrowLength - arrowPerpendicular * (float)arrowWidth;
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black), 1), arrowA.X, arrowA.Y, x1, y1);
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black), 1), arrowB.X, arrowB.Y, x1, y1);
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Blue), 0.5), arrowA.X, arrowA.Y, x1, y1);
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Blue), 0.5), arrowB.X, arrowB.Y, x1, y1);
                            }
                            else if (first.DetonatingTime < second.DetonatingTime)
                            {
                                Vector3 arrowA = new Vector3((float)x2, (float)y2, 0) - arrowDirection * (float)arrowLength + arrowPerpendicular * (float)arrowWidth;
                                Vector3 arrowB = new Vector3((float)x2, (float)y2, 0) - arrowDirection * (float)arrowLength - arrowPerpendicular * (float)arrowWidth;
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black), 1), arrowA.X, arrowA.Y, x2, y2);
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black), 1), arrowB.X, arrowB.Y, x2, y2);
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Blue), 0.5), arrowA.X, arrowA.Y, x2, y2);
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Blue), 0.5), arrowB.X, arrowB.Y, x2, y2);
                            }
                            else
                            {
                                Vector3 arrowA = new Vector3((float)x1, (float)y1, 0) + arrowDirection * (float)arrowLength + arrowPerpendicular * (float)arrowWidth;
                                Vector3 arrowB = new Vector3((float)x1, (float)y1, 0) + arrowDirection * (float)arrowLength - arrowPerpendicular * (float)arrowWidth;
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black), 1), arrowA.X, arrowA.Y, x1, y1);
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black), 1), arrowB.X, arrowB.Y, x1, y1);
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Blue), 0.5), arrowA.X, arrowA.Y, x1, y1);
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Blue), 0.5), arrowB.X, arrowB.Y, x1, y1);
                                arrowA = new Vector3((float)x2, (float)y2, 0) - arrowDirection * (float)arrowLength + arrowPerpendicular * (float)arrowWidth;
                                arrowB = new Vector3((float)x2, (float)y2, 0) - arrowDirection * (float)arrowLength - arrowPerpendicular * (float)arrowWidth;
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black), 1), arrowA.X, arrowA.Y, x2, y2);
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black), 1), arrowB.X, arrowB.Y, x2, y2);
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Blue), 0.5), arrowA.X, arrowA.Y, x2, y2);
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Blue), 0.5), arrowB.X, arrowB.Y, x2, y2);
                            }
                            // The label is the absolute time gap rounded to a whole number,
                            // centred on the midpoint of the two world positions and placed just
                            // below it.
                            Vector3 middle = Mathes.getPointInNewBase(first.Position / 2f + second.Position / 2f, new List<Vector3>() { baseX, baseY, baseZ }) - centerDrawX;
                            Vector3 middle1 = new Vector3((float)(middle.X * relationPageToBorehole), (float)(middle.Y * relationPageToBorehole), 0);
                            x1 = center_X + middle1.X;
                            y1 = center_Y - middle1.Y;
                            text = string.Format("{0:0}", Math.Abs(first.DetonatingTime - second.DetonatingTime));
                            size = gfx.MeasureString(text, fontArial8Bold);
                            gfx.DrawString(text, fontArial8Bold, new XSolidBrush(XColor.FromArgb(180, XColors.Black)), (float)(x1 - size.Width / 2), (float)(y1 + size.Height / 2));
                        }
                        catch { }
                    }
                }

                //Time differences between rows
                if (interRows.Count > 1)
                {
                    // Each row's candidates are cut to one hole. Row 0 keeps the candidate nearest
                    // in XY to any candidate of row 1. Every later row keeps the one nearest to
                    // the single hole already chosen for the row before it, so the loop must run
                    // in ascending order. With one row nothing is cut and no link is drawn.
                    for (int i = 0; i < interRows.Count; i++)
                    {
                        if (i == interRows.Count - 1)
                        {
                            interRows[i] = new List<Borehole>() { interRows[i].Select(x => new { x, distance = Vector2.Distance(new Vector2(x.Position.X, x.Position.Y), new Vector2(interRows[i - 1].First().Position.X, interRows[i - 1].First().Position.Y)) }).OrderBy(x => x.distance).First().x };
                        }
                        else if (i == 0)
                        {
                            interRows[i] = new List<Borehole>() { interRows[i].Select(x => new { x, distance = interRows[i + 1].Select(p => Vector2.Distance(new Vector2(x.Position.X, x.Position.Y), new Vector2(p.Position.X, p.Position.Y))).Min() }).OrderBy(x => x.distance).First().x };
                        }
                        else
                        {
                            interRows[i] = new List<Borehole>() { interRows[i].Select(x => new { x, distance = Vector2.Distance(new Vector2(x.Position.X, x.Position.Y), new Vector2(interRows[i - 1].First().Position.X, interRows[i - 1].First().Position.Y)) }).OrderBy(x => x.distance).First().x };
                        }
                    }
                }

                // The chosen holes of consecutive rows are linked like in-row pairs, but in red;
                // with a zone selected a link is drawn when either end lies inside the zone.
                for (int k = 0; k < interRows.Count - 1; k++)
                {
                    try
                    {
                        Borehole first = interRows[k].First();
                        Borehole second = interRows[k + 1].First();
                        bool drawDifference = true;
                        if (comboBoxExZonesToBePrinted != 0)
                        {
                            List<Vector3> pointsOfZone = Main.getTerrain().GeometricalZone[comboBoxExZonesToBePrinted - 1].Drawpoints.Select(x => x.sphere.Position).ToList();
                            drawDifference = Mathes.VerifyIfPointIsInsidePolygon(pointsOfZone, first.Position) || Mathes.VerifyIfPointIsInsidePolygon(pointsOfZone, second.Position);
                        }
                        if (drawDifference)
                        {
                            Vector3 positionFirst = Mathes.getPointInNewBase(first.Position, new List<Vector3>() { baseX, baseY, baseZ }) - centerDrawX;
                            Vector3 positionFirst1 = new Vector3((float)(positionFirst.X * relationPageToBorehole), (float)(positionFirst.Y * relationPageToBorehole), 0);
                            double x1 = center_X + positionFirst1.X;
                            double y1 = center_Y - positionFirst1.Y;
                            Vector3 positionSecond = Mathes.getPointInNewBase(second.Position, new List<Vector3>() { baseX, baseY, baseZ }) - centerDrawX;
                            Vector3 positionSecond1 = new Vector3((float)(positionSecond.X * relationPageToBorehole), (float)(positionSecond.Y * relationPageToBorehole), 0);
                            double x2 = center_X + positionSecond1.X;
                            double y2 = center_Y - positionSecond1.Y;
                            Vector3 arrowDirection = positionSecond1 - positionFirst1;
                            arrowDirection.Normalize();
                            arrowDirection = new Vector3(arrowDirection.X, -arrowDirection.Y, 0);
                            Vector3 arrowPerpendicular = Mathes.RotationXYbyAnyDegrees(arrowDirection, Vector3.Zero, 90);
                            arrowPerpendicular.Normalize();
                            gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black), 1), x1, y1, x2, y2);
                            gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Red), 0.5), x1, y1, x2, y2);
                            double arrowLength = 0.5 * relationPageToBorehole;
                            double arrowWidth = 0.2 * relationPageToBorehole;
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
                            if (first.DetonatingTime > second.DetonatingTime)
                            {
                                Vector3 arrowA = new Vector3((float)x1, (float)y1, 0) + arrowDirection * (float)arrowLength + arrowPerpendicular * (float)arrowWidth;
                                Vector3 arrowB = new Vector3((float)x1, (float)y1, 0) + arrowDirection * (float)arrowLength - arrowPerpendicular * (float)arrowWidth;
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black), 1), arrowA.X, arrowA.Y, x1, y1);
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black), 1), arrowB.X, arrowB.Y, x1, y1);
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Red), 0.5), arrowA.X, arrowA.Y, x1, y1);
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Red), 0.5), arrowB.X, arrowB.Y, x1, y1);
                            }
                            else if (first.DetonatingTime < second.DetonatingTime)
                            {
                                Vector3 arrowA = new Vector3((float)x2, (float)y2, 0) - arrowDirection * (float)arrowLength + arrowPerpendicular * (float)arrowWidth;
                                Vector3 arrowB = new Vector3((float)x2, (float)y2, 0) - arrowDirection * (float)arrowLength - arrowPerpendicular * (float)arrowWidth;
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black), 1), arrowA.X, arrowA.Y, x2, y2);
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black), 1), arrowB.X, arrowB.Y, x2, y2);
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Red), 0.5), arrowA.X, arrowA.Y, x2, y2);
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Red), 0.5), arrowB.X, arrowB.Y, x2, y2);
                            }
                            else
                            {
                                Vector3 arrowA = new Vector3((float)x1, (float)y1, 0) + arrowDirection * (float)arrowLength + arrowPerpendicular * (float)arrowWidth;
                                Vector3 arrowB = new Vector3((float)x1, (float)y1, 0) + arrowDirection * (float)arrowLength - arrowPerpendicular * (float)arrowWidth;
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black), 1), arrowA.X, arrowA.Y, x1, y1);
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black), 1), arrowB.X, arrowB.Y, x1, y1);
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Red), 0.5), arrowA.X, arrowA.Y, x1, y1);
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Red), 0.5), arrowB.X, arrowB.Y, x1, y1);
                                arrowA = new Vector3((float)x2, (float)y2, 0) - arrowDirection * (float)arrowLength + arrowPerpendicular * (float)arrowWidth;
                                arrowB = new Vector3((float)x2, (float)y2, 0) - arrowDirection * (float)arrowLength - arrowPerpendicular * (float)arrowWidth;
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black), 1), arrowA.X, arrowA.Y, x2, y2);
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black), 1), arrowB.X, arrowB.Y, x2, y2);
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Red), 0.5), arrowA.X, arrowA.Y, x2, y2);
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Red), 0.5), arrowB.X, arrowB.Y, x2, y2);
                            }
                            Vector3 middle = Mathes.getPointInNewBase(first.Position / 2f + second.Position / 2f, new List<Vector3>() { baseX, baseY, baseZ }) - centerDrawX;
                            Vector3 middle1 = new Vector3((float)(middle.X * relationPageToBorehole), (float)(middle.Y * relationPageToBorehole), 0);
                            x1 = center_X + middle1.X;
                            y1 = center_Y - middle1.Y;
                            text = string.Format("{0:0}", Math.Abs(first.DetonatingTime - second.DetonatingTime));
                            size = gfx.MeasureString(text, fontArial8Bold);
                            gfx.DrawString(text, fontArial8Bold, new XSolidBrush(XColor.FromArgb(180, XColors.Black)), (float)(x1 - size.Width / 2), (float)(y1 + size.Height / 2));
                        }
                    }
                    catch { }
                }

                // With a zone selected only that zone is outlined, the loop running once for index
                // n - 1; otherwise every zone is. Each zone gets its label at the centre of its
                // vertices and a closed outline, the modulo joining the last vertex back to the
                // first. Outlines are not clipped to the frame.
                if (PrintOptions.printZones)
                {
                    if(comboBoxExZonesToBePrinted != 0)
                    {
                        XPen p = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                        p.DashStyle = XDashStyle.Solid;
                        {
                            for (int z = (comboBoxExZonesToBePrinted-1); z <= (comboBoxExZonesToBePrinted-1); z++)
                            {
                                var points = Main.getTerrain().GeometricalZone[z].Drawpoints.Select(drawPoint => drawPoint.sphere.Position).ToList();

                                var color = Main.getTerrain().GeometricalZone[z].mycolor;
                                // The grey pen is replaced for each zone by the zone's own colour
                                // at alpha 50 and width 1; the label uses the same colour.
                                p = new XPen(XColor.FromArgb(50, color.R, color.G, color.B), 1.0);
                                p.DashStyle = XDashStyle.Solid;
                                Vector3 centerOfZone = Mathes.getCenterOfPoints(points);
                                centerOfZone = Mathes.getPointInNewBase(centerOfZone, new List<Vector3>() { baseX, baseY, baseZ }) - centerDrawX;
                                Vector3 centerOfZone1 = new Vector3((float)(centerOfZone.X * relationPageToBorehole), (float)(centerOfZone.Y * relationPageToBorehole), 0);
                                double x = center_X + centerOfZone1.X;
                                double y = center_Y - centerOfZone1.Y;
                                size = gfx.MeasureString(Main.getTerrain().GeometricalZone[z].label, fontCalibri10Regular);
                                gfx.DrawString(Main.getTerrain().GeometricalZone[z].label, fontCalibri10Regular, new XSolidBrush(XColor.FromArgb(50, color.R, color.G, color.B)), x - size.Width / 2, y);
                                for (int i = 0; i < points.Count; i++)
                                {
                                    Vector3 point1 = Mathes.getPointInNewBase(points[i % points.Count], new List<Vector3>() { baseX, baseY, baseZ }) - centerDrawX;
                                    Vector3 point2 = Mathes.getPointInNewBase(points[(i + 1) % points.Count], new List<Vector3>() { baseX, baseY, baseZ }) - centerDrawX;

                                    Vector3 borehole1 = new Vector3((float)(point1.X * relationPageToBorehole), (float)(point1.Y * relationPageToBorehole), 0);
                                    Vector3 borehole2 = new Vector3((float)(point2.X * relationPageToBorehole), (float)(point2.Y * relationPageToBorehole), 0);

                                    double x1 = center_X + borehole1.X;
                                    double y1 = center_Y - borehole1.Y;
                                    double x2 = center_X + borehole2.X;
                                    double y2 = center_Y - borehole2.Y;

                                    gfx.DrawLine(p, x1, y1, x2, y2);
                                }
                            }
                        }
                    }
                    else
                    {
                        XPen p = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                        p.DashStyle = XDashStyle.Solid;
                        {
                            for (int z = 0; z < Main.getTerrain().GeometricalZone.Count; z++)
                            {
                                var points = Main.getTerrain().GeometricalZone[z].Drawpoints.Select(drawPoint => drawPoint.sphere.Position).ToList();

                                var color = Main.getTerrain().GeometricalZone[z].mycolor;
                                p = new XPen(XColor.FromArgb(50, color.R, color.G, color.B), 1.0);
                                p.DashStyle = XDashStyle.Solid;
                                Vector3 centerOfZone = Mathes.getCenterOfPoints(points);
                                centerOfZone = Mathes.getPointInNewBase(centerOfZone, new List<Vector3>() { baseX, baseY, baseZ }) - centerDrawX;
                                Vector3 centerOfZone1 = new Vector3((float)(centerOfZone.X * relationPageToBorehole), (float)(centerOfZone.Y * relationPageToBorehole), 0);
                                double x = center_X + centerOfZone1.X;
                                double y = center_Y - centerOfZone1.Y;
                                size = gfx.MeasureString(Main.getTerrain().GeometricalZone[z].label, fontCalibri10Regular);
                                gfx.DrawString(Main.getTerrain().GeometricalZone[z].label, fontCalibri10Regular, new XSolidBrush(XColor.FromArgb(50, color.R, color.G, color.B)), x - size.Width / 2, y);
                                for (int i = 0; i < points.Count; i++)
                                {
                                    Vector3 point1 = Mathes.getPointInNewBase(points[i % points.Count], new List<Vector3>() { baseX, baseY, baseZ }) - centerDrawX;
                                    Vector3 point2 = Mathes.getPointInNewBase(points[(i + 1) % points.Count], new List<Vector3>() { baseX, baseY, baseZ }) - centerDrawX;

                                    Vector3 borehole1 = new Vector3((float)(point1.X * relationPageToBorehole), (float)(point1.Y * relationPageToBorehole), 0);
                                    Vector3 borehole2 = new Vector3((float)(point2.X * relationPageToBorehole), (float)(point2.Y * relationPageToBorehole), 0);

                                    double x1 = center_X + borehole1.X;
                                    double y1 = center_Y - borehole1.Y;
                                    double x2 = center_X + borehole2.X;
                                    double y2 = center_Y - borehole2.Y;

                                    gfx.DrawLine(p, x1, y1, x2, y2);
                                }
                            }
                        }
                    }
                }

                if (PrintOptions.printPoints)
                {
                    if (comboBoxExZonesToBePrinted != 0)
                    {
                        {
                            // With a zone selected, points are tested against the zone's points
                            // list rather than its Drawpoints, and only when that list has more
                            // than two vertices. A point is drawn when it lies inside the list's
                            // polygon or when it belongs to this zone.
                            List<Vector3> poly = Main.getTerrain().GeometricalZone[comboBoxExZonesToBePrinted - 1].points;
                            if(poly.Count > 2)
                            {
                                for (int i = 0; i < Main.getTerrain().GeometricalPoints.Count; i++)
                                {
                                    var point = Main.getTerrain().GeometricalPoints[i];
                                    if (Mathes.VerifyIfPointIsInsidePolygon(poly, Main.getTerrain().GeometricalPoints[i].sphere.Position) || point.geometricalZone == Main.getTerrain().GeometricalZone[comboBoxExZonesToBePrinted - 1])
                                    {
                                        Vector3 centerOfZone = Mathes.getPointInNewBase(point.sphere.Position, new List<Vector3>() { baseX, baseY, baseZ }) - centerDrawX;
                                        Vector3 centerOfZone1 = new Vector3((float)(centerOfZone.X * relationPageToBorehole), (float)(centerOfZone.Y * relationPageToBorehole), 0);
                                        double x = center_X + centerOfZone1.X;
                                        double y = center_Y - centerOfZone1.Y;
                                        // The dot radius comes straight from configuration in page
                                        // units, so it does not follow the plan scale.
                                        var radio = Main.getConfiguration().RadioGeometricalZonePrint;
                                        gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(80, 232, 68, 0)), x - radio, y - radio, 2 * radio, 2 * radio);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        {
                            // Without a selected zone every loose point is drawn, with no frame
                            // test.
                            for (int i = 0; i < Main.getTerrain().GeometricalPoints.Count; i++)
                            {
                                Vector3 centerOfZone = Mathes.getPointInNewBase(Main.getTerrain().GeometricalPoints[i].sphere.Position, new List<Vector3>() { baseX, baseY, baseZ }) - centerDrawX;
                                Vector3 centerOfZone1 = new Vector3((float)(centerOfZone.X * relationPageToBorehole), (float)(centerOfZone.Y * relationPageToBorehole), 0);
                                double x = center_X + centerOfZone1.X;
                                double y = center_Y - centerOfZone1.Y;
                                var radio = Main.getConfiguration().RadioGeometricalZonePrint;
                                gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(80, 232, 68, 0)), x - radio, y - radio, 2 * radio, 2 * radio);
                            }
                        }
                    }
                }

                if (PrintOptions.grid)
                {
                    // gridIndex 0 to 7 maps to cells of 1, 5, 10, 15, 20, 25, 50 and 100 base
                    // units; any other index keeps 10.
                    double gridCell = 10;
                    switch (PrintOptions.gridIndex)
                    {
                        case 0: gridCell = 1; break;
                        case 1: gridCell = 5; break;
                        case 2: gridCell = 10; break;
                        case 3: gridCell = 15; break;
                        case 4: gridCell = 20; break;
                        case 5: gridCell = 25; break;
                        case 6: gridCell = 50; break;
                        case 7: gridCell = 100; break;
                    }
                    
                    Vector3 centerPage = new Vector3((float)center_X, (float)center_Y, 0);
                    // The grid is aligned with the north mark: one family of lines runs along
                    // direction and is spaced along its perpendicular, the other the reverse, all
                    // offset from the frame centre.
                    Vector3 baseXPerpendicular = Mathes.RotationXYbyAnyDegrees(direction, Vector3.Zero, 90f);
                    // Lines per side: half of 90% of page width, in base units, over the cell
                    // size, rounded up. Example: a page width of 800, a scale of 5 and a cell of
                    // 10 give 7.2, so 8, and i runs from -8 to 8 for 17 lines per family.
                    int dimenstionMax = (int)Math.Ceiling(page.Width *0.9/relationPageToBorehole/ gridCell / 2.0);

                    XPen p = new XPen(XColor.FromArgb(100, System.Drawing.Color.LightBlue.R, System.Drawing.Color.LightBlue.G, System.Drawing.Color.LightBlue.B), 1.0);
                    p.DashStyle = XDashStyle.Dash;

                    // Frame corners: 1 is top-left, 2 bottom-left, 3 top-right and 4 bottom-right;
                    // the four edge tests below pair them as left, top, right and bottom.
                    Vector3 boundariesSegment1 = new Vector3((float)(page.Width * 0.05), (float)actualLine, 0);
                    Vector3 boundariesSegment2 = new Vector3((float)(page.Width * 0.05), (float)(page.Height*0.96- fontCalibri8Regular.GetHeight() * 2), 0);
                    Vector3 boundariesSegment3 = new Vector3((float)(page.Width * 0.95), (float)actualLine, 0);
                    Vector3 boundariesSegment4 = new Vector3((float)(page.Width * 0.95), (float)(page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2), 0);

                    // drawRectanglesF collects label boxes to prevent overlaps; it starts with a
                    // box the size of the translated "Drilling Plan" text at the top-left of the
                    // frame, so no coordinate is written there.
                    List<System.Drawing.RectangleF> drawRectanglesF = new List<System.Drawing.RectangleF>();
                    text = "Drilling Plan";
                    text = Translation.getTranslation(text, Main);
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    drawRectanglesF.Add(new System.Drawing.RectangleF((float)(page.Width * 0.05), (float)(actualLine - size.Height), (float)size.Width, (float)size.Height));

                    for (int i = -dimenstionMax; i <= dimenstionMax; i++)
                    {
                        List<Vector3> listPoints = new List<Vector3>();
                        Vector3 zeroInitialLine = centerPage + baseXPerpendicular * (float)(i * gridCell * relationPageToBorehole);
                        Vector3 dealtaInitialLine = (centerPage + baseXPerpendicular * (float)(i * gridCell * relationPageToBorehole)) + direction;

                        // Each grid line is intersected with the four frame edges, allowing a
                        // tolerance of 1 for lying on a segment; it is drawn only when exactly two
                        // edges are hit.
                        Mathes.intersectionTwoLines intersection = Mathes.getIntersectionTwoLines2D(zeroInitialLine, dealtaInitialLine, boundariesSegment1, boundariesSegment2);
                        if (intersection.isSingular == false)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(boundariesSegment1, boundariesSegment2, intersection.intersection, 1))
                            {
                                listPoints.Add(intersection.intersection);
                            }
                        }

                        Mathes.intersectionTwoLines intersection1 = Mathes.getIntersectionTwoLines2D(zeroInitialLine, dealtaInitialLine, boundariesSegment1, boundariesSegment3);
                        if (intersection1.isSingular == false)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(boundariesSegment1, boundariesSegment3, intersection1.intersection, 1))
                            {
                                listPoints.Add(intersection1.intersection);
                            }
                        }

                        Mathes.intersectionTwoLines intersection2 = Mathes.getIntersectionTwoLines2D(zeroInitialLine, dealtaInitialLine, boundariesSegment4, boundariesSegment3);
                        if (intersection2.isSingular == false)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(boundariesSegment4, boundariesSegment3, intersection2.intersection, 1))
                            {
                                listPoints.Add(intersection2.intersection);
                            }
                        }

                        Mathes.intersectionTwoLines intersection3 = Mathes.getIntersectionTwoLines2D(zeroInitialLine, dealtaInitialLine, boundariesSegment4, boundariesSegment2);
                        if (intersection3.isSingular == false)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(boundariesSegment4, boundariesSegment2, intersection3.intersection, 1))
                            {
                                listPoints.Add(intersection3.intersection);
                            }
                        }

                        if (listPoints.Count == 2)
                        {
                            gfx.DrawLine(p, listPoints[0].X, listPoints[0].Y, listPoints[1].X, listPoints[1].Y);
                            // The label goes at the upper end. The page point is turned back into
                            // base coordinates (scale and centring undone, y flipped), then into
                            // world axes, and offset by the first initial coordinate before
                            // formatting with thousands separators.
                            if (listPoints[0].Y < listPoints[1].Y)
                            {
                                // Example: centerPage.X 400, end x 350, scale 5 and centerDrawX.X
                                // 100 give a base x of 100 - 50 / 5 = 90.
                                Vector3 gridPoint = new Vector3((float)(centerDrawX.X - (centerPage.X - listPoints[0].X) / relationPageToBorehole), (float)(centerDrawX.Y - (listPoints[0].Y - centerPage.Y) / relationPageToBorehole), 0);
                                gridPoint = Mathes.getPointInCanonicBase(gridPoint, new List<Vector3>() { baseX, baseY, baseZ });
                                text = string.Format("{0:#,0}", gridPoint.X + Main.getConfiguration().getInitialCoordinates()[0]);
                                size = gfx.MeasureString(text, fontArial6Regular);

                                System.Drawing.RectangleF newRec = new System.Drawing.RectangleF((float)(listPoints[0].X - size.Width / 2), (float)(listPoints[0].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                {
                                    // The label is written only when it overlaps no earlier box
                                    // and its end sits on the top edge, within 2 units of
                                    // actualLine.
                                    if (!drawRectanglesF.Any(x => x.IntersectsWith(newRec)) && (listPoints[0].Y - 2) < actualLine)
                                    {
                                        gfx.DrawString(text, fontArial6Regular, XBrushes.Black, listPoints[0].X - size.Width / 2, (float)(listPoints[0].Y - 2));
                                        drawRectanglesF.Add(newRec);
                                    }
                                }
                            }
                            else
                            {
                                Vector3 gridPoint = new Vector3((float)(centerDrawX.X - (centerPage.X - listPoints[1].X) / relationPageToBorehole), (float)(centerDrawX.Y - (listPoints[1].Y - centerPage.Y) / relationPageToBorehole), 0);
                                gridPoint = Mathes.getPointInCanonicBase(gridPoint, new List<Vector3>() { baseX, baseY, baseZ });
                                text = string.Format("{0:#,0}", gridPoint.X + Main.getConfiguration().getInitialCoordinates()[0]);
                                size = gfx.MeasureString(text, fontArial6Regular);

                                System.Drawing.RectangleF newRec = new System.Drawing.RectangleF((float)(listPoints[1].X - size.Width / 2), (float)(listPoints[1].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                {
                                    if (!drawRectanglesF.Any(x => x.IntersectsWith(newRec)) && (listPoints[1].Y - 2) < actualLine)
                                    {
                                        gfx.DrawString(text, fontArial6Regular, XBrushes.Black, listPoints[1].X - size.Width / 2, (float)(listPoints[1].Y - 2));
                                        drawRectanglesF.Add(newRec);
                                    }
                                }
                            }
                        }
                    }

                    for (int i = -dimenstionMax; i <= dimenstionMax; i++)
                    {
                        List<Vector3> listPoints = new List<Vector3>();
                        // The second family runs along the perpendicular and is spaced along
                        // direction; its labels show the world Y plus the second initial
                        // coordinate.
                        Vector3 zeroInitialLine = centerPage + direction * (float)(i * gridCell * relationPageToBorehole);
                        Vector3 dealtaInitialLine = (centerPage + direction * (float)(i * gridCell * relationPageToBorehole)) + baseXPerpendicular;

                        Mathes.intersectionTwoLines intersection = Mathes.getIntersectionTwoLines2D(zeroInitialLine, dealtaInitialLine, boundariesSegment1, boundariesSegment2);
                        if (intersection.isSingular == false)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(boundariesSegment1, boundariesSegment2, intersection.intersection, 1))
                            {
                                listPoints.Add(intersection.intersection);
                            }
                        }

                        Mathes.intersectionTwoLines intersection1 = Mathes.getIntersectionTwoLines2D(zeroInitialLine, dealtaInitialLine, boundariesSegment1, boundariesSegment3);
                        if (intersection1.isSingular == false)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(boundariesSegment1, boundariesSegment3, intersection1.intersection, 1))
                            {
                                listPoints.Add(intersection1.intersection);
                            }
                        }

                        Mathes.intersectionTwoLines intersection2 = Mathes.getIntersectionTwoLines2D(zeroInitialLine, dealtaInitialLine, boundariesSegment4, boundariesSegment3);
                        if (intersection2.isSingular == false)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(boundariesSegment4, boundariesSegment3, intersection2.intersection, 1))
                            {
                                listPoints.Add(intersection2.intersection);
                            }
                        }

                        Mathes.intersectionTwoLines intersection3 = Mathes.getIntersectionTwoLines2D(zeroInitialLine, dealtaInitialLine, boundariesSegment4, boundariesSegment2);
                        if (intersection3.isSingular == false)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(boundariesSegment4, boundariesSegment2, intersection3.intersection, 1))
                            {
                                listPoints.Add(intersection3.intersection);
                            }
                        }

                        if (listPoints.Count == 2)
                        {
                            gfx.DrawLine(p, listPoints[0].X, listPoints[0].Y, listPoints[1].X, listPoints[1].Y);
                            // The label uses the left end and is written just right of it, only
                            // when that end sits on the frame's left edge (within 1 unit) and its
                            // box overlaps no earlier label.
                            if (listPoints[0].X < listPoints[1].X)
                            {
                                Vector3 gridPoint = new Vector3((float)(centerDrawX.X - (centerPage.X - listPoints[0].X) / relationPageToBorehole), (float)(centerDrawX.Y - (listPoints[0].Y - centerPage.Y) / relationPageToBorehole), 0);
                                gridPoint = Mathes.getPointInCanonicBase(gridPoint, new List<Vector3>() { baseX, baseY, baseZ });
                                text = string.Format("{0:#,0}", gridPoint.Y + Main.getConfiguration().getInitialCoordinates()[1]);
                                size = gfx.MeasureString(text, fontArial6Regular);
                                System.Drawing.RectangleF newRec = new System.Drawing.RectangleF((float)(listPoints[0].X + 1), (float)(listPoints[0].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                {
                                    if (!drawRectanglesF.Any(x => x.IntersectsWith(newRec)) && listPoints[0].X - 1 < page.Width * 0.05)
                                    {
                                        gfx.DrawString(text, fontArial6Regular, XBrushes.Black, listPoints[0].X + 1, (float)(listPoints[0].Y - 2));
                                        drawRectanglesF.Add(newRec);
                                    }
                                }
                            }
                            else
                            {
                                Vector3 gridPoint = new Vector3((float)(centerDrawX.X - (centerPage.X - listPoints[1].X) / relationPageToBorehole), (float)(centerDrawX.Y - (listPoints[1].Y - centerPage.Y) / relationPageToBorehole), 0);
                                gridPoint = Mathes.getPointInCanonicBase(gridPoint, new List<Vector3>() { baseX, baseY, baseZ });
                                text = string.Format("{0:#,0}", gridPoint.Y + Main.getConfiguration().getInitialCoordinates()[1]);
                                size = gfx.MeasureString(text, fontArial6Regular);
                                System.Drawing.RectangleF newRec = new System.Drawing.RectangleF((float)(listPoints[1].X + 1), (float)(listPoints[1].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                {
                                    if (!drawRectanglesF.Any(x => x.IntersectsWith(newRec)) && listPoints[1].X - 1 < page.Width * 0.05)
                                    {
                                        gfx.DrawString(text, fontArial6Regular, XBrushes.Black, listPoints[1].X + 1, (float)(listPoints[1].Y - 2));
                                        drawRectanglesF.Add(newRec);
                                    }
                                }
                            }
                        }
                    }
                }

                if (PrintOptions.scale)
                {
                    // The scale bar starts 10 units inside the frame's bottom-left corner and is
                    // one Calibri 10 line high.
                    double x = page.Width * 0.05 + 10.0;
                    double y = page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - 10.0 - fontCalibri10Regular.GetHeight();

                    // Each segment spans 5 × valor_para_dibujar base units, raised in steps of 5
                    // until it is at least 2% of page width. Example: a scale of 0.5 and a page
                    // width of 800 need 16 page units, first reached at 7, which gives 35 base
                    // units and 17.5 page units.
                    double valor_para_dibujar = 1.0;
                    double length_scale_virtual = 5 * valor_para_dibujar * relationPageToBorehole;
                    while (length_scale_virtual < page.Width * 0.02)
                    {
                        valor_para_dibujar += 1;
                        length_scale_virtual = 5 * valor_para_dibujar * relationPageToBorehole;
                    }
                    int index = 1;
                    bool salir = true;

                    while (salir)
                    {
                        // Segments alternate outlined and filled and are added until the next
                        // would pass 20% of page width, but the first is always drawn. Each right
                        // end is labelled with the running total (35, 70 and so on in the
                        // example), and the start with 0.
                        if (x + length_scale_virtual > page.Width * 0.20 && index > 1)
                        {
                            salir = false;
                        }
                        else
                        {
                            if (index % 2 == 0) { gfx.DrawRectangle(XBrushes.Black, x, y, length_scale_virtual, fontCalibri10Regular.GetHeight()); }
                            else { gfx.DrawRectangle(XPens.Black, x, y, length_scale_virtual, fontCalibri10Regular.GetHeight()); }
                            text = string.Format("{0:#,0}", 5 * valor_para_dibujar * index);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                            gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, length_scale_virtual + x - size.Width / 2, y - 3);
                            if (index == 1)
                            {
                                text = "0";
                                size = gfx.MeasureString(text, fontCalibri10Regular);
                                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, x - size.Width / 2, y - 3);
                            }
                            x += length_scale_virtual; index++;
                        }
                    }
                }
                
                // The toe info, legend and comment blocks are drawn after the plan on the same
                // page; they sit inside the outer try, so a failure earlier on skips them too.
                drawToeInfo(page);

                drawLegend(page, 5);

                drawComment(page);
                }
            catch {}
        }
        #endregion
    }        
}
