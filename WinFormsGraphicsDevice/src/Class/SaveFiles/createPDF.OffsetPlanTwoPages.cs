/*
 * Draws one tile of the offset plan, a scaled top view of the terrain's boreholes, onto a PDF page
 * with PdfSharp, using the graphics object, fonts and layout counters held as fields of the
 * partial createPDF class. The plan is cut either into four tiles keyed "00", "10", "01" and "11"
 * (first digit row, second digit column) or, when isTwoPages is set, into two side-by-side tiles
 * "00" and "01". Every tile computes the same extent, base and scale and only shifts its own
 * centre, so the tiles for all keys together cover the whole extent. Points are expressed in a
 * possibly rotated base, offset from the tile centre, scaled and flipped into page coordinates
 * with Y growing downward. The frame, title, north arrow, grid labels and scale bar are drawn only
 * on the tiles whose edge or corner they belong to, and drawToeInfo then gets the page.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        /// <summary>
        /// Returns at once when the terrain has no boreholes. position must be one of the keys
        /// handled by the switches; with any other key the frame switches draw nothing and the tile
        /// centre stays at the origin of the rotated base. The method reads and advances the shared
        /// fields actualLine, actualPage, text and size, and actualLine as left by earlier drawing
        /// sets the top of the frame.
        /// </summary>
        private void drawOffsetPlan(PdfPage page, string position, bool isTwoPages)
        {
            // The empty catch at the end swallows every exception, so a failure anywhere stops the
            // tile silently and leaves whatever was already drawn on the page, for example a
            // borehole type with no stemming colour.
            try
            {
                if (Main.getTerrain().BoreholesList.Count < 1)
                {
                    return;
                }

                // In preview mode the page passed in and the existing gfx are used; otherwise a
                // new page is appended to the document, the page argument is replaced by it and
                // gfx is rebound to it, so all later drawing goes there.
                if (!isPreview)
                {
                    page = document.AddPage();
                    page.Size = myPdfSize;
                    gfx = XGraphics.FromPdfPage(page);
                    page.Orientation = PdfSharp.PageOrientation.Landscape;
                }


                // Only the top-left tile carries the page header.
                if (position == "00")
                {
                    drawHeadInfo(page, false);
                }
                // The page counter moves on only when at least one of these other report sections
                // is enabled.
                if (PrintOptions.explosiveOrdering || PrintOptions.accessoriesOrdering || PrintOptions.blastResume || PrintOptions.comments|| PrintOptions.chargeRuleDesign || PrintOptions.boreholeInformation || PrintOptions.drillingPlan || PrintOptions.tieupPlan)
                {
                    actualPage++;
                }

                text = "Offset Plan";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                // The title appears only on the top-left tile, at 5% of the page width and on the
                // current line.
                if(position == "00")
                {
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.05, actualLine);
                }

                // From here actualLine is the top edge of the frame; the bottom edge is always
                // page.Height * 0.96 minus two lines of the 8-point font, and the sides sit at 5%
                // and 95% of the page width.
                actualLine += 3;

                // Each tile draws only the outer edges of the full plan that fall on it: in
                // four-tile mode "00" top and left, "10" bottom and left, "01" top and right, "11"
                // bottom and right; in two-tile mode each tile also draws the bottom edge because
                // it spans the whole plan height.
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
                            // The right edge is drawn with a 0.95-point pen while the other edges
                            // use 0.5.
                            gfx.DrawLine(new XPen(XColors.Black, 0.95), page.Width * 0.95, actualLine, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                            break;
                        case "11":
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                            break;
                    }
                }
                else {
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
                // The base starts as the canonic axes; with three boreholes or fewer it stays so
                // and the plan is drawn unrotated.
                Vector3 baseX = Vector3.UnitX;
                Vector3 baseY = Vector3.UnitY;
                Vector3 baseZ = Vector3.UnitZ;
                // With more than three boreholes and useBestNorth, the base is aligned with the
                // widest spread of the features to be drawn. The candidate set is the
                // ConvexHull.getPoly result for the borehole positions, plus crest, toe, zone and
                // geometric points when those layers are printed.
                if (Main.getTerrain().BoreholesList.Count > 3 && PrintOptions.useBestNorth)
                {
                    var sentence = Main.getTerrain().BoreholesList.Select(x => x.Position).ToList();
                    sentence = ConvexHull.getPoly(sentence);
                    if (PrintOptions.crestAndToe)
                    {
                        sentence.AddRange(Main.getTerrain().CrestAndToe.Crest);
                        sentence.AddRange(Main.getTerrain().CrestAndToe.Toe);
                    }
                    if (PrintOptions.printZones)
                    {
                        for (int w = 0; w < Main.getTerrain().GeometricalZone.Count; w++)
                        {
                            GeometricalZone mygeozone = Main.getTerrain().GeometricalZone[w];
                            sentence.AddRange(mygeozone.Drawpoints.Select(x => x.sphere.Position).ToList());
                        }
                    }
                    if (PrintOptions.printPoints)
                    {
                        for (int w = 0; w < Main.getTerrain().GeometricalPoints.Count; w++)
                        {
                            DrawPoint myDraw = Main.getTerrain().GeometricalPoints[w];
                            sentence.Add(myDraw.sphere.Position);
                        }
                    }

                    // The pair search keeps the pair whose larger axis difference (the XY
                    // Chebyshev distance, rounded to 3 decimals) is greatest; among pairs within
                    // 0.01 of that maximum it prefers the smaller minor difference, i.e. the pair
                    // nearest to lying along a coordinate axis. With points (0,0), (10,2) and
                    // (3,9) the pairs score 10, 9 and 7, so the first pair wins and baseX follows
                    // (10,2).
                    int index1 = 0;
                    int index2 = 0;
                    double distMax = -100000;
                    double minDiff = 1000000;
                    // j starts at 0, so each point is also paired with itself and with earlier
                    // points; a self pair scores 0.
                    for (int i = 0; i < sentence.Count - 1; i++)
                    {
                        for (int j = 0; j < sentence.Count; j++)
                        {

                            Vector3 v1 = sentence[i];
                            Vector3 v2 = sentence[j];

                            double myMax = Math.Round(Math.Max(Math.Abs(v1.X - v2.X), Math.Abs(v1.Y - v2.Y)), 3);
                            double myMin = Math.Round(Math.Min(Math.Abs(v1.X - v2.X), Math.Abs(v1.Y - v2.Y)), 3);
                            if (myMax > distMax)
                            {
                                distMax = myMax;
                                index1 = i;
                                index2 = j;
                                minDiff = myMin;
                            }
                            else if (Math.Abs(myMax - distMax) < 0.01 && myMin < minDiff)
                            {
                                distMax = myMax;
                                index1 = i;
                                index2 = j;
                                minDiff = myMin;
                            }

                        }
                    }

                    // baseX is the chosen direction flattened to the XY plane; baseY = UnitZ ×
                    // baseX turns it 90° counterclockwise, so (0.98, 0.20, 0) gives (-0.20, 0.98,
                    // 0). The two sign checks then make baseX point towards +X and baseY towards
                    // +Y, each flipped on its own.
                    baseX = sentence[index2] - sentence[index1];
                    baseX.Z = 0;
                    baseX.Normalize();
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
                    baseX = Mathes.RotationXYbyAnyDegrees(baseX, Vector3.Zero, PrintOptions.printAzimuthValue);
                    baseY = Mathes.RotationXYbyAnyDegrees(baseY, Vector3.Zero, PrintOptions.printAzimuthValue);
                }

                Mathes.angleBetweenVectors(Vector3.UnitY, baseY);

                // u is the north direction in page coordinates: with the canonic base it is
                // (0,-1), pointing up the page, which is where world +Y lands because plan Y is
                // subtracted from midY. Both the arrow and the grid use it.
                Vector3 u = new Vector3(-baseY.X, -baseY.Y, 0);
                u.Normalize();

                // The arrow is a thin triangle whose base sits 5% of the page height to the right
                // of the frame's left edge and below its top, with the tip 3% of the page height
                // away along u.
                var arrowStart = new Vector3((float)(page.Width * 0.05 + page.Height * 0.05), (float)(actualLine + page.Height * 0.05), 0);
                var arrowTip = arrowStart + u * (float)(page.Height * 0.03);
                var v = arrowTip - arrowStart;
                v.Normalize();
                // arrowSide is the arrow direction turned 90°, and the base corners lie 0.2% of
                // the page height to either side of the start; all three corners are cut to whole
                // points through System.Drawing.Point before drawing.
                var arrowSide = Mathes.RotationXYbyAnyDegrees(v, Vector3.Zero, 90);

                var p3 = arrowStart + arrowSide * (float)(page.Height * 0.002);
                var p4 = arrowStart - arrowSide * (float)(page.Height * 0.002);
                List<System.Drawing.Point> l = new List<System.Drawing.Point>() { new System.Drawing.Point((int)arrowTip.X, (int)arrowTip.Y), new System.Drawing.Point((int)p3.X, (int)p3.Y), new System.Drawing.Point((int)p4.X, (int)p4.Y)};
                // The arrow, like the N below, is drawn only on the top-left tile.
                if (position == "00")
                {
                    gfx.DrawPolygon(XBrushes.Black, l.Select(point => new XPoint(point.X, point.Y)).ToArray(), XFillMode.Alternate);
                }

                text = "N";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                // The N sits one point above the arrow tip, centred on it horizontally.
                var p5 = arrowTip + new Vector3((float)(-size.Width / 2), -1, 0);
                if (position == "00")
                {
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, p5.X, p5.Y);
                }

                // l100 gathers every point that can be drawn, already in the new base, to fix the
                // plan's extent: borehole collars, crest and toe, zone and geometric points when
                // printed, toe positions of holes with Angle above 0, and every offset line point.
                // Contour lines are not part of it, so they never widen the plan.
                List<Vector3> l100 = Main.getTerrain().BoreholesList.Select(x => Mathes.getPointInNewBase(x.Position, new List<Vector3>() { baseX, baseY, baseZ })).ToList();
                if (PrintOptions.crestAndToe)
                {
                    l100.AddRange(Main.getTerrain().CrestAndToe.Crest.Select(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ })).ToList());
                    l100.AddRange(Main.getTerrain().CrestAndToe.Toe.Select(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ })).ToList());
                }
                if (PrintOptions.printZones)
                {
                    for (int w = 0; w < Main.getTerrain().GeometricalZone.Count; w++)
                    {
                        GeometricalZone mygeozone = Main.getTerrain().GeometricalZone[w];
                        l100.AddRange(mygeozone.Drawpoints.Select(x => Mathes.getPointInNewBase(x.sphere.Position, new List<Vector3>() { baseX, baseY, baseZ })).ToList());
                    }
                }
                if (PrintOptions.printPoints)
                {
                    l100.AddRange(Main.getTerrain().GeometricalPoints.Select(x => x.sphere.Position).ToList().Select(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ })).ToList());
                }
                if (Main.getTerrain().BoreholesList.Any(x => x.Angle > 0))
                {
                    l100.AddRange(Main.getTerrain().BoreholesList.Where(x => x.Angle > 0).Select(x => Mathes.getPointInNewBase(x.getToePosition(), new List<Vector3>() { baseX, baseY, baseZ })).ToList());
                }
                if (Main.getTerrain().LineBoreholesOffSet != null)
                {
                    for (int w = 0; w < Main.getTerrain().LineBoreholesOffSet.offSets.Count; w++)
                    {
                        l100.AddRange(Main.getTerrain().LineBoreholesOffSet.offSets[w].Select(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ })).ToList());
                    }
                }

                // xDiff and yDiff are the extent one tile has to show: half the width in both
                // modes, and half the height in four-tile mode or all of it in two-tile mode. l100
                // always holds the boreholes, so Max and Min have data; when every point coincides
                // both spans are 0 and xDiff is set to 1 so the scale stays finite.
                double xDiff = 1;
                double yDiff = 1;

                if (!isTwoPages)
                {
                    xDiff = (l100.Max(x => x.X) - l100.Min(x => x.X)) / 2;
                    yDiff = (l100.Max(x => x.Y) - l100.Min(x => x.Y)) / 2;
                }
                else
                {
                    xDiff = (l100.Max(x => x.X) - l100.Min(x => x.X)) / 2;
                    yDiff = l100.Max(x => x.Y) - l100.Min(x => x.Y);
                }
                if (xDiff == 0 && yDiff == 0)
                {
                    xDiff = 1;
                }

                // mCenter is the tile's centre in the new base. The first digit picks the upper
                // half (Y at 3/4 of the range) or the lower half (Y at 1/4), the second the left
                // (X at 1/4) or right (X at 3/4) half; two-tile mode uses the Y midpoint. For X
                // from 0 to 100 and Y from 0 to 60, tile "00" is centred on (25, 45) and, with
                // xDiff 50 and yDiff 30, shows X 0 to 50 and Y 30 to 60.
                Vector3 mCenter = new Vector3();
                if (!isTwoPages)
                {
                    switch (position)
                    {
                        case "00":
                            mCenter = new Vector3((l100.Min(x => x.X) * 3) / 4 + (l100.Max(x => x.X) * 1) / 4, (l100.Min(x => x.Y) * 1) / 4 + (l100.Max(x => x.Y) * 3) / 4, 0);
                            break;
                        case "10":
                            mCenter = new Vector3((l100.Min(x => x.X) * 3) / 4 + (l100.Max(x => x.X) * 1) / 4, (l100.Min(x => x.Y) * 3) / 4 + (l100.Max(x => x.Y) * 1) / 4, 0);
                            break;
                        case "01":
                            mCenter = new Vector3((l100.Min(x => x.X) * 1) / 4 + (l100.Max(x => x.X) * 3) / 4, (l100.Min(x => x.Y) * 1) / 4 + (l100.Max(x => x.Y) * 3) / 4, 0);
                            break;
                        case "11":
                            mCenter = new Vector3((l100.Min(x => x.X) * 1) / 4 + (l100.Max(x => x.X) * 3) / 4, (l100.Min(x => x.Y) * 3) / 4 + (l100.Max(x => x.Y) * 1) / 4, 0);
                            break;
                    }
                }
                else
                {
                    switch (position)
                    {
                        case "00":
                            mCenter = new Vector3((l100.Min(x => x.X) * 3) / 4 + (l100.Max(x => x.X) * 1) / 4, (l100.Min(x => x.Y) / 2) + (l100.Max(x => x.Y) / 2), 0);
                            break;
                        case "01":
                            mCenter = new Vector3((l100.Min(x => x.X) * 1) / 4 + (l100.Max(x => x.X) * 3) / 4, (l100.Min(x => x.Y) / 2) + (l100.Max(x => x.Y) / 2), 0);
                            break;
                    }
                }

                // midX and midY are the centre of the frame on the page; every point is placed at
                // (midX + scale·x, midY − scale·y) after mCenter is subtracted, which flips Y to
                // match page coordinates.
                double midX = page.Width * 0.5;
                double midY = (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2) / 2 + actualLine / 2;

                // The scale first fills 95% of the frame width (90% of the page). It is then
                // shrunk in 1% steps until the tile height fits under the frame top, leaving room
                // for 5% of the page height, and reduced once more by 1% as a margin. If xDiff is
                // 0 (all points share X) the scale is infinite and is then taken from the height.
                double totalW = page.Width * 0.9 * 0.95;
                // For a page 800 points wide totalW is 684, so with xDiff 50 the scale starts at
                // 13.68 points per unit; if yDiff is 30 and 500 points of height are free, 30 ×
                // 13.68 = 410.4 already fits, and only the final 1% cut applies, giving about
                // 13.54.
                double scale = totalW / xDiff;
                while (yDiff * scale > page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - page.Height * 0.05 - actualLine && !double.IsInfinity(scale))
                {
                    scale = scale * 0.99;
                }
                if (double.IsInfinity(scale))
                {
                    scale = (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - page.Height * 0.05 - actualLine) / yDiff;
                }
                scale = scale * 0.99;

                // x1, y1, x2 and y2 bound this tile's share of the plan on the page, centred in
                // the frame; with midX 400, scale 10 and xDiff 50 the box runs from x 150 to 650.
                // A segment below is drawn whole when at least one end lies strictly inside this
                // box and is dropped otherwise.
                double x1 = midX - scale * xDiff / 2;
                double y1 = midY - scale * yDiff / 2;
                double x2 = midX + scale * xDiff / 2;
                double y2 = midY + scale * yDiff / 2;

                // Contours come from the terrain's isoline vertex lists, read in groups of four of
                // which vertices j and j+1 form one light grey segment.
                if (PrintOptions.contourLines)
                {
                    var pen = new XPen(XColor.FromArgb(220, 220, 220), 0.5);
                    pen.DashStyle = XDashStyle.Solid;

                    for (int i = 0; i < Main.getTerrain().IsolinesTerrain.Count; i++)
                    {
                        for (int j = 0; j < Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal.Count; j += 4)
                        {
                            // Each contour end is projected into the plan base and shifted by
                            // mCenter exactly like the holes, so both line up on the page.
                            Vector3 c1 = Mathes.getPointInNewBase(Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal[j].Position, new List<Vector3>() { baseX, baseY, baseZ }) - mCenter;
                            Vector3 c2 = Mathes.getPointInNewBase(Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal[j + 1].Position, new List<Vector3>() { baseX, baseY, baseZ }) - mCenter;
                            Vector3 p1 = new Vector3((float)(c1.X * scale), (float)(c1.Y * scale), 0);
                            Vector3 p2 = new Vector3((float)(c2.X * scale), (float)(c2.Y * scale), 0);
                            double xMm = midX + p1.X;
                            double yMm = midY - p1.Y;
                            double xMx = midX + p2.X;
                            double yMx = midY - p2.Y;
                            if ((xMm > x1 && xMm < x2 && yMm > y1 && yMm < y2) || (xMx > x1 && xMx < x2 && yMx > y1 && yMx < y2))
                            {
                                gfx.DrawLine(pen, xMm, yMm, xMx, yMx);
                            }
                        }
                    }
                }

                // Crest and toe are open polylines joining consecutive points, crest in red and
                // toe in blue; a list with fewer than two points draws nothing.
                if (PrintOptions.crestAndToe)
                {
                    for (int i = 0; i < Main.getTerrain().CrestAndToe.Crest.Count - 1; i++)
                    {
                        Vector3 c1 = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Crest[i], new List<Vector3>() { baseX, baseY, baseZ }) - mCenter;
                        Vector3 c2 = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Crest[i + 1], new List<Vector3>() { baseX, baseY, baseZ }) - mCenter;
                        Vector3 p1 = new Vector3((float)(c1.X * scale), (float)(c1.Y * scale), 0);
                        Vector3 p2 = new Vector3((float)(c2.X * scale), (float)(c2.Y * scale), 0);
                        double xMm = midX + p1.X;
                        double yMm = midY - p1.Y;
                        double xMx = midX + p2.X;
                        double yMx = midY - p2.Y;
                        if ((xMm > x1 && xMm < x2 && yMm > y1 && yMm < y2) || (xMx > x1 && xMx < x2 && yMx > y1 && yMx < y2))
                        {
                            gfx.DrawLine(new XPen(XColors.Red, 1), xMm, yMm, xMx, yMx);
                        }
                    }
                    for (int i = 0; i < Main.getTerrain().CrestAndToe.Toe.Count - 1; i++)
                    {
                        Vector3 c1 = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Toe[i], new List<Vector3>() { baseX, baseY, baseZ }) - mCenter;
                        Vector3 c2 = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Toe[i + 1], new List<Vector3>() { baseX, baseY, baseZ }) - mCenter;
                        Vector3 p1 = new Vector3((float)(c1.X * scale), (float)(c1.Y * scale), 0);
                        Vector3 p2 = new Vector3((float)(c2.X * scale), (float)(c2.Y * scale), 0);
                        double xMm = midX + p1.X;
                        double yMm = midY - p1.Y;
                        double xMx = midX + p2.X;
                        double yMx = midY - p2.Y;
                        if ((xMm > x1 && xMm < x2 && yMm > y1 && yMm < y2) || (xMx > x1 && xMx < x2 && yMx > y1 && yMx < y2))
                        {
                            gfx.DrawLine(new XPen(XColors.Blue, 1), xMm, yMm, xMx, yMx);
                        }
                    }
                }

                // Stemming colours per borehole type, looked up for each hole below with First.
                List<typeOfBoreholeAndColorOfStemming> boreholeColors = Main.getConfiguration().getDefaultBoreholesStemmingColor();

                List<RectangleF> list = new List<RectangleF>();
                List<RectangleF> pieceList = new List<RectangleF>();



                // Each list in offSets is drawn as one solid red line from its first to its last
                // point, ignoring any points between.
                if (Main.getTerrain().LineBoreholesOffSet != null)
                {
                    for (int i = 0; i < Main.getTerrain().LineBoreholesOffSet.offSets.Count; i++)
                    {
                        var myV = Mathes.getPointInNewBase(Main.getTerrain().LineBoreholesOffSet.offSets[i].First(), new List<Vector3>() { baseX, baseY, baseZ }) - mCenter;
                        var myV2 = Mathes.getPointInNewBase(Main.getTerrain().LineBoreholesOffSet.offSets[i].Last(), new List<Vector3>() { baseX, baseY, baseZ }) - mCenter;
                        var myV3 = new Vector3((float)(myV.X * scale), (float)(myV.Y * scale), 0);
                        var myV4 = new Vector3((float)(myV2.X * scale), (float)(myV2.Y * scale), 0);
                        var xMain = midX + myV3.X;
                        var yMain = midY - myV3.Y;
                        var xMain2 = midX + myV4.X;
                        var yMain2 = midY - myV4.Y;
                        var brushA = new XPen(XColors.Red, 1);
                        if ((xMain > x1 && xMain < x2 && yMain > y1 && yMain < y2) || (xMain2 > x1 && xMain2 < x2 && yMain2 > y1 && yMain2 < y2))
                        {
                            gfx.DrawLine(brushA, xMain, yMain, xMain2, yMain2);
                        }
                    }
                    // With two or more offset lines, two dashed red lines join the first points
                    // and the second points of the first and last offset lines, which needs at
                    // least two points in each of those two lists.
                    if (Main.getTerrain().LineBoreholesOffSet.offSets.Count > 1)
                    {
                        var myV = Mathes.getPointInNewBase(Main.getTerrain().LineBoreholesOffSet.offSets.First()[0], new List<Vector3>() { baseX, baseY, baseZ }) - mCenter;
                        var myV2 = Mathes.getPointInNewBase(Main.getTerrain().LineBoreholesOffSet.offSets.Last()[0], new List<Vector3>() { baseX, baseY, baseZ }) - mCenter;
                        var myV3 = new Vector3((float)(myV.X * scale), (float)(myV.Y * scale), 0);
                        var myV4 = new Vector3((float)(myV2.X * scale), (float)(myV2.Y * scale), 0);
                        var xMain = midX + myV3.X;
                        var yMain = midY - myV3.Y;
                        var xMain2 = midX + myV4.X;
                        var yMain2 = midY - myV4.Y;
                        var brushA = new XPen(XColors.Red, 1);
                        brushA.DashStyle = XDashStyle.Dash;
                        if ((xMain > x1 && xMain < x2 && yMain > y1 && yMain < y2) || (xMain2 > x1 && xMain2 < x2 && yMain2 > y1 && yMain2 < y2))
                        {
                            gfx.DrawLine(brushA, xMain, yMain, xMain2, yMain2);
                        }

                        myV = Mathes.getPointInNewBase(Main.getTerrain().LineBoreholesOffSet.offSets.First()[1], new List<Vector3>() { baseX, baseY, baseZ }) - mCenter;
                        myV2 = Mathes.getPointInNewBase(Main.getTerrain().LineBoreholesOffSet.offSets.Last()[1], new List<Vector3>() { baseX, baseY, baseZ }) - mCenter;
                        myV3 = new Vector3((float)(myV.X * scale), (float)(myV.Y * scale), 0);
                        myV4 = new Vector3((float)(myV2.X * scale), (float)(myV2.Y * scale), 0);
                        xMain = midX + myV3.X;
                        yMain = midY - myV3.Y;
                        xMain2 = midX + myV4.X;
                        yMain2 = midY - myV4.Y;
                        if ((xMain > x1 && xMain < x2 && yMain > y1 && yMain < y2) || (xMain2 > x1 && xMain2 < x2 && yMain2 > y1 && yMain2 < y2))
                        {
                            gfx.DrawLine(brushA, xMain, yMain, xMain2, yMain2);
                        }
                    }
                    // Each vectorsAndNumber entry is drawn as a thin dashed blue line from v1 to
                    // v2.
                    for(int n = 0; n < Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber.Count; n++)
                    {
                        var myV = Mathes.getPointInNewBase(Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[n].v1, new List<Vector3>() { baseX, baseY, baseZ }) - mCenter;
                        var myV2 = Mathes.getPointInNewBase(Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[n].v2, new List<Vector3>() { baseX, baseY, baseZ }) - mCenter;
                        var myV3 = new Vector3((float)(myV.X * scale), (float)(myV.Y * scale), 0);
                        var myV4 = new Vector3((float)(myV2.X * scale), (float)(myV2.Y * scale), 0);
                        var xMain = midX + myV3.X;
                        var yMain = midY - myV3.Y;
                        var xMain2 = midX + myV4.X;
                        var yMain2 = midY - myV4.Y;
                        var brushB= new XPen(XColors.Blue, 0.5);
                        brushB.DashStyle = XDashStyle.Dash;
                        if ((xMain > x1 && xMain < x2 && yMain > y1 && yMain < y2) || (xMain2 > x1 && xMain2 < x2 && yMain2 > y1 && yMain2 < y2))
                        {
                            gfx.DrawLine(brushB, xMain, yMain, xMain2, yMain2);
                        }
                    }
                    // Between each pair of neighbouring offset lines the XY distance of their
                    // first points is printed with two decimals and an m, centred at the midpoint
                    // taken in world coordinates; points (0,0) and (3,4) give "5.00m". The label
                    // test allows one point of tolerance around the tile box instead of the strict
                    // test used for segments.
                    if (Main.getTerrain().LineBoreholesOffSet.offSets.Count > 1)
                    {
                        for (int i = 0; i < Main.getTerrain().LineBoreholesOffSet.offSets.Count - 1; i++)
                        {
                            var startLine = Main.getTerrain().LineBoreholesOffSet.offSets[i];
                            var endLine = Main.getTerrain().LineBoreholesOffSet.offSets[i + 1];
                            var str = string.Format("{0:0.00}", Vector2.Distance(new Vector2(startLine[0].X, startLine[0].Y), new Vector2(endLine[0].X, endLine[0].Y))) + "m";

                            var myV = Mathes.getPointInNewBase((startLine[0] / 2 + endLine[0] / 2), new List<Vector3>() { baseX, baseY, baseZ }) - mCenter;
                            var myV3 = new Vector3((float)(myV.X * scale), (float)(myV.Y * scale), 0);
                            var xMain = midX + myV3.X;
                            var yMain = midY - myV3.Y;
                            size = gfx.MeasureString(str, fontArial7Regular);
                            if (xMain > x1 - 1 && xMain < x2 + 1 && yMain > y1 - 1 && yMain < y2 + 1)
                            {
                                gfx.DrawString(str, fontArial7Regular, XBrushes.Black, xMain - size.Width / 2, yMain);
                            }
                        }
                    }
                }


                // Each borehole is placed like any other point; the one-point tolerance lets a
                // hole lying on a tile border show on both neighbouring tiles.
                foreach (Borehole b in Main.getTerrain().BoreholesList)
                {
                    var myVectorBH0 = Mathes.getPointInNewBase(b.Position, new List<Vector3>() { baseX, baseY, baseZ }) - mCenter;
                    var myVectorBHt = new Vector3((float)(myVectorBH0.X * scale), (float)(myVectorBH0.Y * scale), 0);
                    var myPointX = midX + myVectorBHt.X;
                    var myPointY = midY - myVectorBHt.Y;
                    // The radius is the hole diameter in plan units, multiplied by the
                    // configuration's ZoomBoreholeDiameter, by the plan scale and by the preview
                    // window's ZoomHole twice; a diameter of 0.1 with zoom factors of 1 and scale
                    // 10 gives a radius of 0.5 points.
                    var radius = b.Diameter / 2 * Main.getConfiguration().ZoomBoreholeDiameter * scale * Main.PrintPreviewWindow.ZoomHole * Main.PrintPreviewWindow.ZoomHole;
                    // First throws when no colour entry matches the hole's type, and the outer
                    // catch then ends the tile at this hole.
                    var color = boreholeColors.First(x => x.type == b.Type).color;
                    if (myPointX > x1 - 1 && myPointX < x2 + 1 && myPointY > y1 - 1 && myPointY < y2 + 1)
                    {
                        // Ghost holes get the cross from drawGhostX instead of a fill; every hole
                        // inside the box gets the black outline.
                        if (b.Type != Borehole.typeOfBorehole.Ghost)
                        {
                            gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(200, color.R, color.G, color.B)), myPointX - radius, myPointY - radius, 2 * radius, 2 * radius);
                        }
                        else
                        {
                            drawGhostX(myPointX, myPointY, radius, gfx);
                        }
                        gfx.DrawEllipse(new XPen(XColors.Black, 0.5), myPointX - radius, myPointY - radius, 2 * radius, 2 * radius);
                    }
                    // hlvh and hlvh2 hold the two offset distances printed under the hole; they
                    // stay empty when there are no offset lines or no entry for this hole number,
                    // and only the first matching entry is used.
                    string hlvh = "";
                    string hlvh2 = "";
                    if (Main.getTerrain().LineBoreholesOffSet != null)
                    {
                        if (Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber.Any(x=>x.boreholeNumber==b.Number))
                        {
                            var myV = Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber.First(x => x.boreholeNumber == b.Number);
                            // dist0 is the XY distance from vStart to v2 and dist1 the XY distance
                            // from v1 to v2, both with two decimals.
                            var dist0 = string.Format("{0:0.00}", Vector2.Distance(new Vector2(myV.v2.X, myV.v2.Y), new Vector2(myV.vStart.X, myV.vStart.Y)));

                            var dist1 = string.Format("{0:0.00}", Vector2.Distance(new Vector2(myV.v2.X, myV.v2.Y), new Vector2(myV.v1.X, myV.v1.Y)));

                            // The sign of dist1 comes from the Z of the cross product of the
                            // directions vStart→v1 and vStart→v2: positive (v2 counterclockwise
                            // from v1) gives "-", anything else "+". With vStart (0,0), v1 (10,0)
                            // and v2 (4,3) the Z is 0.6, so the labels read 5.00 and -6.71.
                            var vectorBase0 = myV.v1 - myV.vStart;
                            var vectorLOS0 = myV.v2 - myV.vStart;
                            vectorBase0.Normalize();
                            vectorLOS0.Normalize();
                            var cross = Vector3.Cross(vectorBase0, vectorLOS0);
                            if (cross.Z > 0)
                            {
                                dist1 = "-" + dist1;
                            }
                            else
                            {
                                dist1 = "+" + dist1;
                            }
                            hlvh = dist0;
                            hlvh2 = dist1;
                        }
                    }
                    // The label is the hole number, or the hole's own label when printUseLabel is
                    // set and that label is not empty.
                    text = b.Number + "";
                    if (PrintOptions.printUseLabel)
                    {
                        if (b.Label != "")
                        {
                            text = b.Label;
                        }
                    }
                    size = gfx.MeasureString(text, fontNumber);
                    // With offset distances, the ID (only if printShowHoleId) sits with its
                    // baseline one point above the circle, and the two distances are stacked below
                    // the circle, one line apart; the distances are printed whether or not
                    // printShowHoleId is set.
                    if (hlvh != "")
                    {
                        var size0 = gfx.MeasureString(hlvh, fontNumber);
                        var size1 = gfx.MeasureString(hlvh2, fontNumber);
                        if (PrintOptions.printShowHoleId && myPointX > x1 - 1 && myPointX < x2 + 1 && myPointY > y1 - 1 && myPointY < y2 + 1)
                        {
                            gfx.DrawString(text, fontNumber, XBrushes.Black, myPointX - size.Width / 2, myPointY - radius - 1);
                        }
                        if (myPointX > x1 - 1 && myPointX < x2 + 1 && myPointY > y1 - 1 && myPointY < y2 + 1)
                        {
                            gfx.DrawString(hlvh, fontNumber, XBrushes.Black, myPointX - size0.Width / 2, myPointY + radius + 1 + size0.Height);
                            gfx.DrawString(hlvh2, fontNumber, XBrushes.Black, myPointX - size1.Width / 2, myPointY + radius + 1 + size0.Height + size1.Height);
                        }
                    }
                    else if(PrintOptions.printShowHoleId && myPointX > x1 - 1 && myPointX < x2 + 1 && myPointY > y1 - 1 && myPointY < y2 + 1)
                    {
                        gfx.DrawString(text, fontNumber, XBrushes.Black, myPointX - size.Width / 2, myPointY - radius - 1);
                    }
                    list.Add(new RectangleF((float)(myPointX - size.Width / 2), (float)(myPointY - radius - 1), (float)size.Width, (float)size.Height));
                    pieceList.Add(RectangleF.Empty);
                }

               
                
                // Zones are closed outlines, as the modulo index joins the last point back to the
                // first. Each zone's label is centred on the centre of its points from
                // getCenterOfPoints, label and outline use the zone colour at alpha 50, and
                // neither is tested against the tile box.
                if (PrintOptions.printZones)
                {
                    var penZ = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                    penZ.DashStyle = XDashStyle.Solid;
                    for (int zz = 0; zz < Main.getTerrain().GeometricalZone.Count; zz++)
                    {
                        var points = Main.getTerrain().GeometricalZone[zz].Drawpoints.Select(x => x.sphere.Position).ToList();
                        var myColor = Main.getTerrain().GeometricalZone[zz].mycolor;
                        penZ = new XPen(XColor.FromArgb(50, myColor.R, myColor.G, myColor.B), 1);
                        penZ.DashStyle = XDashStyle.Solid;
                        Vector3 center = Mathes.getCenterOfPoints(points);
                        center = Mathes.getPointInNewBase(center, new List<Vector3>() { baseX, baseY, baseZ }) - mCenter;
                        var myVectorBH0 = new Vector3((float)(center.X * scale), (float)(center.Y * scale), 0);
                        double xMZ = midX + myVectorBH0.X;
                        double yMZ = midY - myVectorBH0.Y;
                        size = gfx.MeasureString(Main.getTerrain().GeometricalZone[zz].label, fontCalibri10Regular);
                        gfx.DrawString(Main.getTerrain().GeometricalZone[zz].label, fontCalibri10Regular, new XSolidBrush(XColor.FromArgb(50, myColor.R, myColor.G, myColor.B)), xMZ - size.Width / 2, yMZ);
                        for (int ww = 0; ww < points.Count; ww++)
                        {
                            var myVectorBH1 = Mathes.getPointInNewBase(points[ww % points.Count], new List<Vector3>() { baseX, baseY, baseZ }) - mCenter;
                            var myVectorBH2 = Mathes.getPointInNewBase(points[(ww + 1) % points.Count], new List<Vector3>() { baseX, baseY, baseZ }) - mCenter;
                            var myVectorBHt1 = new Vector3((float)(myVectorBH1.X * scale), (float)(myVectorBH1.Y * scale), 0);
                            var myVectorBHt2 = new Vector3((float)(myVectorBH2.X * scale), (float)(myVectorBH2.Y * scale), 0);
                            var xM1 = midX + myVectorBHt1.X;
                            var yM1 = midY - myVectorBHt1.Y;
                            var xM2 = midX + myVectorBHt2.X;
                            var yM2 = midY - myVectorBHt2.Y;
                            gfx.DrawLine(penZ, xM1, yM1, xM2, yM2);
                        }
                    }
                }
                // Geometric points are translucent orange discs whose radius
                // RadioGeometricalZonePrint is in page points, so it does not change with the
                // scale; they are not tested against the tile box.
                if (PrintOptions.printPoints)
                {
                    for (int zz = 0; zz < Main.getTerrain().GeometricalPoints.Count; zz++)
                    {
                        var point = Main.getTerrain().GeometricalPoints[zz].sphere.Position;
                        point = Mathes.getPointInNewBase(point, new List<Vector3>() { baseX, baseY, baseZ }) - mCenter;
                        var myVectorBH0 = new Vector3((float)(point.X * scale), (float)(point.Y * scale), 0);
                        double xMZ = midX + myVectorBH0.X;
                        double yMZ = midY - myVectorBH0.Y;
                        double rd = Main.getConfiguration().RadioGeometricalZonePrint;
                        gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(80, 232, 68, 00)), xMZ - rd, yMZ - rd, 2 * rd, 2 * rd);
                    }
                }
                // gridIndex 0 to 7 maps to spacings of 1, 5, 10, 15, 20, 25, 50 and 100 plan
                // units; any other index keeps 10.
                if (PrintOptions.grid)
                {
                    double gridVal = 10;
                    switch (PrintOptions.gridIndex)
                    {
                        case 0:
                            gridVal = 1d;
                            break;
                        case 1:
                            gridVal = 5d;
                            break;
                        case 2:
                            gridVal = 10d;
                            break;
                        case 3:
                            gridVal = 15d;
                            break;
                        case 4:
                            gridVal = 20d;
                            break;
                        case 5:
                            gridVal = 25d;
                            break;
                        case 6:
                            gridVal = 50d;
                            break;
                        case 7:
                            gridVal = 100d;
                            break;
                    }
                    // Grid lines run through the frame centre sp1 in two families: lines parallel
                    // to u (the north arrow) stepped along sp2, which is u turned 90°, and lines
                    // parallel to sp2 stepped along u. Consecutive lines are gridVal·scale points
                    // apart.
                    Vector3 sp1 = new Vector3((float)midX, (float)midY, 0);
                    var sp2 = Mathes.RotationXYbyAnyDegrees(u, Vector3.Zero, 90);
                    // ni lines on each side of the centre cover the frame width of 90% of the
                    // page: for a width of 800, scale 10 and spacing 10, 720 / 10 = 72 units, 72 /
                    // 10 / 2 = 3.6, so ni = 4 and i runs from -4 to 4. The same count serves both
                    // families.
                    int ni = (int)Math.Ceiling((page.Width * 0.9 / scale) / gridVal / 2);
                    var p = new XPen(XColor.FromArgb(100, System.Drawing.Color.LightBlue.R, System.Drawing.Color.LightBlue.G, System.Drawing.Color.LightBlue.B), 1);
                    p.DashStyle = XDashStyle.Dash;
                    // v1 and v3 are the frame's top-left and top-right corners, v2 and v4 its
                    // bottom-left and bottom-right; the four tests below intersect each infinite
                    // grid line with the left, top, right and bottom edges, accepting points
                    // within 1 of an edge.
                    var v1 = new Vector3((float)(page.Width * 0.05), (float)(actualLine), 0);
                    var v2 = new Vector3((float)(page.Width * 0.05), (float)(page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2), 0);
                    var v3 = new Vector3((float)(page.Width * 0.95), (float)(actualLine), 0);
                    var v4 = new Vector3((float)(page.Width * 0.95), (float)(page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2), 0);
                    // rectYs holds the boxes of labels placed so far, starting with the title's
                    // box, so grid labels never overlap the title or each other; boxes are
                    // recorded even on tiles where the text is not drawn.
                    List<RectangleF> rectYs = new List<RectangleF>();
                    text = "Offset Plan";
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    rectYs.Add(new RectangleF((float)(page.Width * 0.05), (float)(actualLine - size.Height), (float)size.Width, (float)size.Height));
                    for (int i = -ni; i <= ni; i++)
                    {
                        List<Vector3> ints = new List<Vector3>();

                        Vector3 pt1 = sp1 + sp2 * (float)(i * gridVal * scale);
                        Vector3 pt2 = sp1 + sp2 * (float)(i * gridVal * scale) + u;
                        Mathes.intersectionTwoLines myInter = Mathes.getIntersectionTwoLines2D(pt1, pt2, v1, v2);
                        if (!myInter.isSingular && Mathes.verifyIfPointIsInsideLineSegment(v1, v2, myInter.intersection, 1))
                        {
                            ints.Add(myInter.intersection);
                        }
                        Mathes.intersectionTwoLines myInter2 = Mathes.getIntersectionTwoLines2D(pt1, pt2, v1, v3);
                        if (!myInter2.isSingular && Mathes.verifyIfPointIsInsideLineSegment(v1, v3, myInter2.intersection, 1))
                        {
                            ints.Add(myInter2.intersection);
                        }
                        Mathes.intersectionTwoLines myInter3 = Mathes.getIntersectionTwoLines2D(pt1, pt2, v4, v3);
                        if (!myInter3.isSingular && Mathes.verifyIfPointIsInsideLineSegment(v4, v3, myInter3.intersection, 1))
                        {
                            ints.Add(myInter3.intersection);
                        }
                        Mathes.intersectionTwoLines myInter4 = Mathes.getIntersectionTwoLines2D(pt1, pt2, v4, v2);
                        if (!myInter4.isSingular && Mathes.verifyIfPointIsInsideLineSegment(v4, v2, myInter4.intersection, 1))
                        {
                            ints.Add(myInter4.intersection);
                        }
                        // A line is drawn only when it meets exactly two frame edges; a line
                        // through a corner can give three or four hits within the tolerance and is
                        // then skipped.
                        if (ints.Count == 2)
                        {
                            gfx.DrawLine(p, ints[0].X, ints[0].Y, ints[1].X, ints[1].Y);
                            // Easting labels go at the upper end of the line. The page point is
                            // mapped back by undoing the placement, plan x = mCenter.X + (px −
                            // midX)/scale and plan y = mCenter.Y + (midY − py)/scale, then
                            // getPointInCanonicBase returns to world axes and the first initial
                            // coordinate is added; "#,0" rounds to whole units with the current
                            // culture's group separator.
                            if (ints[0].Y < ints[1].Y)
                            {
                                Vector3 centerInScale = new Vector3((float)(mCenter.X - ((sp1.X - ints[0].X) / scale)), (float)(mCenter.Y - ((ints[0].Y - sp1.Y) / scale)), 0);
                                Vector3 centerInOriginalBase = Mathes.getPointInCanonicBase(centerInScale, new List<Vector3>() { baseX, baseY, baseZ });
                                text = string.Format("{0:#,0}", centerInOriginalBase.X + Main.getConfiguration().getInitialCoordinates()[0]);
                                size = gfx.MeasureString(text, fontArial6Regular);
                                RectangleF newRec = new RectangleF((float)(ints[0].X - size.Width / 2), (float)(ints[0].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                // The label is kept only when its box overlaps no earlier box and
                                // the end lies on the top edge (within 2 points of actualLine),
                                // and it is printed only on the top tiles "00" and "01".
                                if (!rectYs.Any(x => x.IntersectsWith(newRec)) && ints[0].Y - 2 < actualLine)
                                {
                                    if (position == "00" || position == "01")
                                    {
                                        gfx.DrawString(text, fontArial6Regular, XBrushes.Black, ints[0].X - size.Width / 2, ints[0].Y - 2);
                                    }
                                    rectYs.Add(newRec);
                                }
                            }
                            else
                            {
                                // Same as the branch above for when the second intersection is the
                                // upper end.
                                Vector3 centerInScale = new Vector3((float)(mCenter.X - ((sp1.X - ints[1].X) / scale)), (float)(mCenter.Y - ((ints[1].Y - sp1.Y) / scale)), 0);
                                Vector3 centerInOriginalBase = Mathes.getPointInCanonicBase(centerInScale, new List<Vector3>() { baseX, baseY, baseZ });
                                text = string.Format("{0:#,0}", centerInOriginalBase.X + Main.getConfiguration().getInitialCoordinates()[0]);
                                size = gfx.MeasureString(text, fontArial6Regular);
                                RectangleF newRec = new RectangleF((float)(ints[1].X - size.Width / 2), (float)(ints[1].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                if (!rectYs.Any(x => x.IntersectsWith(newRec)) && ints[1].Y - 2 < actualLine)
                                {
                                    if (position == "00" || position == "01")
                                    {
                                        gfx.DrawString(text, fontArial6Regular, XBrushes.Black, ints[1].X - size.Width / 2, ints[1].Y - 2);
                                    }
                                    rectYs.Add(newRec);
                                }
                            }
                        }
                    }

                    // Second family: lines parallel to sp2, labelled at their left end with the
                    // northing, plan Y mapped back to world axes plus the second initial
                    // coordinate.
                    for (int i = -ni; i <= ni; i++)
                    {
                        List<Vector3> ints = new List<Vector3>();

                        Vector3 pt1 = sp1 + u * (float)(i * gridVal * scale);
                        Vector3 pt2 = sp1 + u * (float)(i * gridVal * scale) + sp2;
                        Mathes.intersectionTwoLines myInter = Mathes.getIntersectionTwoLines2D(pt1, pt2, v1, v2);
                        if (!myInter.isSingular && Mathes.verifyIfPointIsInsideLineSegment(v1, v2, myInter.intersection, 1))
                        {
                            ints.Add(myInter.intersection);
                        }
                        Mathes.intersectionTwoLines myInter2 = Mathes.getIntersectionTwoLines2D(pt1, pt2, v1, v3);
                        if (!myInter2.isSingular && Mathes.verifyIfPointIsInsideLineSegment(v1, v3, myInter2.intersection, 1))
                        {
                            ints.Add(myInter2.intersection);
                        }
                        Mathes.intersectionTwoLines myInter3 = Mathes.getIntersectionTwoLines2D(pt1, pt2, v4, v3);
                        if (!myInter3.isSingular && Mathes.verifyIfPointIsInsideLineSegment(v4, v3, myInter3.intersection, 1))
                        {
                            ints.Add(myInter3.intersection);
                        }
                        Mathes.intersectionTwoLines myInter4 = Mathes.getIntersectionTwoLines2D(pt1, pt2, v4, v2);
                        if (!myInter4.isSingular && Mathes.verifyIfPointIsInsideLineSegment(v4, v2, myInter4.intersection, 1))
                        {
                            ints.Add(myInter4.intersection);
                        }
                        if (ints.Count == 2)
                        {
                            gfx.DrawLine(p, ints[0].X, ints[0].Y, ints[1].X, ints[1].Y);
                            // The label goes just right of and above the left end, is kept only if
                            // that end lies on the left frame edge and overlaps no earlier box,
                            // and is printed only on the left tiles "00" and "10".
                            if (ints[0].X < ints[1].X)
                            {
                                Vector3 centerInScale = new Vector3((float)(mCenter.X - ((sp1.X - ints[0].X) / scale)), (float)(mCenter.Y - ((ints[0].Y - sp1.Y) / scale)), 0);
                                Vector3 centerInOriginalBase = Mathes.getPointInCanonicBase(centerInScale, new List<Vector3>() { baseX, baseY, baseZ });
                                text = string.Format("{0:#,0}", centerInOriginalBase.Y + Main.getConfiguration().getInitialCoordinates()[1]);
                                size = gfx.MeasureString(text, fontArial6Regular);
                                RectangleF newRec = new RectangleF((float)(ints[0].X + 1), (float)(ints[0].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                if (!rectYs.Any(x => x.IntersectsWith(newRec)) && ints[0].X - 1 < page.Width * 0.05)
                                {
                                    if (position == "00" || position == "10")
                                    {
                                        gfx.DrawString(text, fontArial6Regular, XBrushes.Black, ints[0].X + 1, ints[0].Y - 2);
                                    }
                                    rectYs.Add(newRec);
                                }
                            }
                            else
                            {
                                // Same as the branch above for when the second intersection is the
                                // left end.
                                Vector3 centerInScale = new Vector3((float)(mCenter.X - ((sp1.X - ints[1].X) / scale)), (float)(mCenter.Y - ((ints[1].Y - sp1.Y) / scale)), 0);
                                Vector3 centerInOriginalBase = Mathes.getPointInCanonicBase(centerInScale, new List<Vector3>() { baseX, baseY, baseZ });
                                text = string.Format("{0:#,0}", centerInOriginalBase.Y + Main.getConfiguration().getInitialCoordinates()[1]);
                                size = gfx.MeasureString(text, fontArial6Regular);
                                RectangleF newRec = new RectangleF((float)(ints[1].X + 1), (float)(ints[1].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                if (!rectYs.Any(x => x.IntersectsWith(newRec)) && ints[1].X - 1 < page.Width * 0.05)
                                {
                                    if (position == "00" || position == "10")
                                    {
                                        gfx.DrawString(text, fontArial6Regular, XBrushes.Black, ints[1].X + 1, ints[1].Y - 2);
                                    }
                                    rectYs.Add(newRec);
                                }
                            }
                        }
                    }
                }
                // The scale bar appears only on the bottom-left tile "10", starting 10 points
                // right of the frame's left edge and sitting one 10-point line plus 10 points
                // above the frame bottom.
                if (PrintOptions.scale && position == "10")
                {

                    var pointX = page.Width * 0.05 + 10;
                    var pointY = page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - 10 - fontCalibri10Regular.GetHeight();
                    // Each bar segment stands for 5·delta plan units, and delta grows by 1 until a
                    // segment is at least 2% of the page width. With scale 2 and a width of 800,
                    // 2% is 16 points: delta 1 gives 10 points, delta 2 gives 20, so each segment
                    // stands for 10 units.
                    var delta = 1d;
                    var distanceRuler = 5 * delta * scale;
                    while (distanceRuler < page.Width * 0.02)
                    {
                        delta = delta + 1;
                        distanceRuler = 5 * delta * scale;
                    }
                    // Segments alternate outlined (odd i) and filled (even i), each labelled at
                    // its right end with the running total 5·delta·i, and the first also gets 0 at
                    // its left end. The loop stops before a segment would end past 20% of the page
                    // width, but the first is always drawn; in the example, starting at x 50,
                    // segments begin at 50, 70, 90, 110 and 130, then 150 + 20 > 160 stops it,
                    // with labels 10 to 50.
                    int i = 1;
                    bool drawing = true;
                    while (drawing)
                    {
                        if (pointX + distanceRuler > page.Width * 0.2 && i > 1)
                        {
                            drawing = false;
                        }
                        else
                        {
                            if (i % 2 == 0)
                            {
                                gfx.DrawRectangle(XBrushes.Black, pointX, pointY, distanceRuler, fontCalibri10Regular.GetHeight());
                            }
                            else
                            {
                                gfx.DrawRectangle(XPens.Black, pointX, pointY, distanceRuler, fontCalibri10Regular.GetHeight());
                            }
                            text = string.Format("{0:#,0}", 5 * delta * i);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                            gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, distanceRuler + pointX - size.Width / 2, pointY - 3);
                            if (i == 1)
                            {
                                text = "0";
                                size = gfx.MeasureString(text, fontCalibri10Regular);
                                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, pointX - size.Width / 2, pointY - 3);
                            }
                            pointX += distanceRuler;
                            i++;
                        }
                    }
                }
                // drawToeInfo then adds toe details to the same page after the plan.
                drawToeInfo(page);
            }
            catch
            {

            }
        }
    }
}
