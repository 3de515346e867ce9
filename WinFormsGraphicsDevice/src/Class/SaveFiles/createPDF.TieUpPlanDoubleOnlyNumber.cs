/*
 * Draws a "Tie-up Plan" section onto a PDF page with the shared PdfSharp `gfx` surface: a title
 * and frame below `actualLine`, a north arrow, and a scaled plan of the terrain's boreholes,
 * connections, optional layers, legends, grid and scale bar. The plan's orientation is chosen
 * first, either from the widest-spread pair of points or from the print azimuth. Every point then
 * goes through one chain: `Mathes.getPointInNewBase` into that base, subtraction of the
 * bounding-box center `centerX`, multiplication by the fit scale `T`, and offset from the page
 * point (`printX`, `printY`) with Y flipped. Layers are drawn in a fixed order, so later ones
 * (hole labels, connector labels, zones, grid) sit over earlier ones. The method reads and writes
 * class state: the fields `gfx`, `actualLine`, the fonts, `options` and `text`, plus
 * `PrintOptions` flags. Any exception ends drawing silently, and whatever was already drawn stays
 * on the page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.Xna.Framework;
using System.Linq;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using DevComponents.DotNetBar;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        /// <summary>
        /// Renders the tie-up plan on `page` at the current `actualLine`; it returns without
        /// drawing anything when the terrain has no boreholes, and it does not advance `actualLine`
        /// past the frame.
        /// </summary>
        private void drawTieUpPlanDoubleOnlyNumber(PdfPage page)
        {
            // The outer try wraps all drawing, so a throw from any step (for example a `First`
            // call with no match) stops the rest of the plan but keeps what is already on the
            // page.
            try
            {
                // Preparing the edit path is best effort; its failure is swallowed so the plan can
                // still be drawn with whatever state `EditPath` has.
                try
                {
                    if (this.Main.EditPath != null)
                    {
                        this.Main.EditPath.prepareAll();
                    }
                }
                catch
                {

                }
                /// adicionar titulo;
                if (this.Main.getTerrain().BoreholesList.Count < 1)
                {
                    // With no boreholes the method leaves before the title, so no empty frame or
                    // arrow is printed.
                    return;
                }
                string stringLabel = "Tie-up Plan";
                stringLabel = Translation.getTranslation(stringLabel, this.Main);
                XSize labelSize = gfx.MeasureString(stringLabel, fontCalibri10Bold);
                // The title sits at the left margin (5% of page width) on the current
                // `actualLine`.
                gfx.DrawString(stringLabel, fontCalibri10Bold, XBrushes.Black, page.Width * 0.05, actualLine);
                // Moving down 3 units puts the frame's top edge just under the title text.
                actualLine += 3;
                // Top edge of the frame, from 5% to 95% of page width; these two x values are the
                // left and right clip limits used by every layer below.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                // Left and right frame edges run down to `page.Height * 0.96` minus two line
                // heights of the 8-point font; that y value is the bottom clip limit used
                // throughout, leaving room below the frame.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                // Bottom edge of the frame, closing the rectangle that bounds the whole plan.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);

                // The default base is the world axes; it stays in use when there are three or
                // fewer boreholes.
                Vector3 baseX = Vector3.UnitX;
                Vector3 baseY = Vector3.UnitY;
                Vector3 baseZ = Vector3.UnitZ;
                // The automatic orientation runs only with more than three boreholes and the
                // best-north option on; otherwise the azimuth branch below may rotate the axes
                // instead.
                if (this.Main.getTerrain().BoreholesList.Count > 3 && PrintOptions.useBestNorth)
                {
                    /// solve problem best base;
                    List<Microsoft.Xna.Framework.Vector3> allpoints = this.Main.getTerrain().BoreholesList.Select(x => x.Position).ToList();
                    /// verify convex hull
                    allpoints = ConvexHull.getPoly(allpoints);
                    /// verify crest and toe
                    if (PrintOptions.crestAndToe)
                    {
                        // Crest and toe vertices are added so the orientation also respects these
                        // lines when they are to be printed.
                        allpoints.AddRange(this.Main.getTerrain().CrestAndToe.Crest);
                        allpoints.AddRange(this.Main.getTerrain().CrestAndToe.Toe);
                    }
                    /// verify zones
                    if (PrintOptions.printZones)
                    {
                        // Each zone contributes all its drawn vertices.
                        for (int i = 0; i < this.Main.getTerrain().GeometricalZone.Count; i++)
                        {
                            var tempZone = this.Main.getTerrain().GeometricalZone[i];
                            allpoints.AddRange(tempZone.Drawpoints.Select(x => x.sphere.Position).ToList());
                        }
                    }
                    /// verify points
                    if (PrintOptions.printPoints)
                    {
                        // Single geometric points are added one by one when points are printed.
                        for (int i = 0; i < this.Main.getTerrain().GeometricalPoints.Count; i++)
                        {
                            var tempPoint = this.Main.getTerrain().GeometricalPoints[i];
                            allpoints.Add(tempPoint.sphere.Position);
                        }
                    }
                    // `indexBestX` and `indexBestY` hold the pair whose difference becomes the new
                    // X axis; the starting `bestDistance` is negative so the first pair examined
                    // always takes the lead.
                    int indexBestX = 0;
                    int indexBestY = 0;
                    double bestDistance = -100000;
                    double minDistance = 1000000;
                    // The outer index stops one short of the end while the inner one covers every
                    // point, so pairs are seen in both orders and `i == j` is tried with distance
                    // 0.
                    for (int i = 0; i < allpoints.Count - 1; i++)
                    {
                        for (int j = 0; j < allpoints.Count; j++)
                        {
                            var P1 = allpoints[i];
                            var P2 = allpoints[j];
                            // `distance` is the larger of the X and Y gaps, rounded to 3 decimals.
                            // Example: P1 = (0,0), P2 = (10,3) gives distance 10 and `distance2`
                            // 3.
                            var distance = Math.Round((double)Math.Max(Math.Abs(P1.X - P2.X), Math.Abs(P1.Y - P2.Y)), 3);
                            var distance2 = Math.Round((double)Math.Min(Math.Abs(P1.X - P2.X), Math.Abs(P1.Y - P2.Y)), 3);
                            // A strictly larger axis gap replaces the leader and resets the
                            // tie-break value to this pair's smaller gap.
                            if (distance > bestDistance)
                            {
                                bestDistance = distance;
                                indexBestX = i;
                                indexBestY = j;
                                minDistance = distance2;
                            }
                            else
                            {
                                // Ties within 0.01 go to the pair with the smaller minor gap, i.e.
                                // the most axis-aligned one. Example: after (0,0)-(10,3) leads
                                // with 10/3, the pair (0,0)-(10,0) ties at 10 with minor gap 0 and
                                // takes over.
                                if (Math.Abs(distance - bestDistance) < 0.01 && distance2 < minDistance)
                                {
                                    bestDistance = distance;
                                    indexBestX = i;
                                    indexBestY = j;
                                    minDistance = distance2;
                                }
                            }
                        }
                    }
                    // The new X axis points from the first to the second point of the winning
                    // pair, flattened onto the horizontal plane and normalized.
                    baseX = allpoints[indexBestY] - allpoints[indexBestX];
                    baseX.Z = 0;
                    baseX.Normalize();
                    // `Cross(UnitZ, baseX)` turns `baseX` 90° counterclockwise in XY, e.g. (1,0,0)
                    // gives (0,1,0), so `baseY.Y` equals `baseX.X`.
                    baseY = Vector3.Cross(Vector3.UnitZ, baseX);
                    baseY.Normalize();
                    baseZ = Vector3.UnitZ;
                    // Because `baseY.Y` equals `baseX.X`, both sign flips happen together (a 180°
                    // turn), keeping the axes a counterclockwise pair. Example: `baseX` (-0.6,0.8)
                    // with `baseY` (-0.8,-0.6) becomes (0.6,-0.8) and (0.8,0.6).
                    if (baseX.X < 0)
                    {
                        baseX *= -1;
                    }
                    if (baseY.Y < 0)
                    {
                        baseY *= -1;
                    }

                }
                else
                {
                    // This branch also runs when best-north is on but there are three or fewer
                    // boreholes; only with more than three does the azimuth rotation apply, so
                    // small blasts always print with the world axes.
                    if (this.Main.getTerrain().BoreholesList.Count > 3)
                    {
                        // Both axes are rotated by the same azimuth about the origin, so they stay
                        // perpendicular.
                        baseX = Mathes.RotationXYbyAnyDegrees(baseX, Vector3.Zero, PrintOptions.printAzimuthValue);
                        baseY = Mathes.RotationXYbyAnyDegrees(baseY, Vector3.Zero, PrintOptions.printAzimuthValue);
                    }
                }

                ///printPoint;
                Vector3 u = new Vector3(-baseY.X, -baseY.Y, 0);
                // `u` is `-baseY` flattened; with the default base it is (0,-1), which on the page
                // (y grows downward) points straight up. It is reused as one grid direction
                // further down.
                u.Normalize();
                // The arrow's base sits one page-height-5% step right of the frame's left edge and
                // the same distance below `actualLine`.
                Vector3 start = new Vector3((float)(page.Width * 0.05 + page.Height * 0.05), (float)(actualLine + page.Height * 0.05), 0);
                // The arrow is 3% of the page height long, measured along `u`.
                Vector3 end = start + u * (float)(page.Height * 0.03);
                Vector3 d = end - start;
                d.Normalize();
                // `n` is the arrow direction turned 90°. `w` and `wn` lie 0.2% of the page height
                // on either side of `start`, forming a narrow triangle with its tip at `end`.
                Vector3 n = Mathes.RotationXYbyAnyDegrees(d, Vector3.Zero, 90);
                Vector3 w = start + n * (float)(page.Height * 0.002);
                Vector3 wn = start - n * (float)(page.Height * 0.002);
                // The vertices are truncated to integers, so the triangle snaps to whole page
                // units.
                List<System.Drawing.Point> poly = new List<System.Drawing.Point>()
                {
                    new System.Drawing.Point((int)end.X, (int)end.Y),
                    new System.Drawing.Point((int)w.X, (int)w.Y),
                    new System.Drawing.Point((int)wn.X, (int)wn.Y)
                };
                gfx.DrawPolygon(
                XBrushes.Black,
                poly.Select(point => new XPoint(point.X, point.Y)).ToArray(),
                XFillMode.Alternate);
                /// desenhar o N;
                string s = "N";
                labelSize = gfx.MeasureString(s, fontCalibri10Bold);
                // The "N" is centered on the arrow tip by shifting left half its measured width
                // and up one unit.
                Vector3 n2 = end + new Vector3((float)(-labelSize.Width / 2), -1, 0);
                gfx.DrawString(s, fontCalibri10Bold, XBrushes.Black, n2.X, n2.Y);
                List<Vector3> pointsX = new List<Vector3>();
                // `pointsX` gathers every point, already in the new base, that the fit and
                // centering are based on; boreholes always count and the layers are added under
                // the same options as for the orientation search.
                pointsX = this.Main.getTerrain().BoreholesList.Select(x => Mathes.getPointInNewBase(x.Position, new List<Vector3>() { baseX, baseY, baseZ })).ToList();
                if (PrintOptions.crestAndToe)
                {
                    pointsX.AddRange(this.Main.getTerrain().CrestAndToe.Crest.Select(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ })).ToList());
                    pointsX.AddRange(this.Main.getTerrain().CrestAndToe.Toe.Select(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ })).ToList());
                }
                if (PrintOptions.printZones)
                {
                    for (int i = 0; i < this.Main.getTerrain().GeometricalZone.Count; i++)
                    {
                        var tempZone = this.Main.getTerrain().GeometricalZone[i];
                        pointsX.AddRange(tempZone.Drawpoints.Select(x => Mathes.getPointInNewBase(x.sphere.Position, new List<Vector3>() { baseX, baseY, baseZ })).ToList());
                    }
                }
                if (PrintOptions.printPoints)
                {
                    pointsX.AddRange(this.Main.getTerrain().GeometricalPoints.Select(x => x.sphere.Position).ToList().Select(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ })).ToList());
                }
                // 0 means no zone is selected; any other value `k` picks `GeometricalZone[k - 1]`,
                // which crops the fit here and filters holes, connections, paths, zones and points
                // further down.
                int indexcomboBoxExZone = this.Main.getComboBoxExZonesToBePrinted();
                Vector3 minZoneX = new Vector3();
                Vector3 minZoneY = new Vector3();
                Vector3 maxZoneX = new Vector3();
                Vector3 maxZoneY = new Vector3();
                // With a zone selected, the fit is limited to the zone's box in the new base.
                if (indexcomboBoxExZone != 0)
                {
                    // The extreme vertices are picked in rotated coordinates and then transformed.
                    // After a rotation they are still the extremes in the new base, so the crop
                    // box is exact.
                    minZoneX = this.Main.getTerrain().GeometricalZone[indexcomboBoxExZone - 1].Drawpoints.Select(x => x.sphere.Position).OrderBy(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ }).X).First();
                    minZoneY = this.Main.getTerrain().GeometricalZone[indexcomboBoxExZone - 1].Drawpoints.Select(x => x.sphere.Position).OrderBy(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ }).Y).First();
                    maxZoneX = this.Main.getTerrain().GeometricalZone[indexcomboBoxExZone - 1].Drawpoints.Select(x => x.sphere.Position).OrderByDescending(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ }).X).First();
                    maxZoneY = this.Main.getTerrain().GeometricalZone[indexcomboBoxExZone - 1].Drawpoints.Select(x => x.sphere.Position).OrderByDescending(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ }).Y).First();
                    // The chosen vertices are converted once more so their new-base X and Y can
                    // bound the filter below; only `.X` of the X extremes and `.Y` of the Y
                    // extremes are read.
                    minZoneX = Mathes.getPointInNewBase(minZoneX, new List<Vector3>() { baseX, baseY, baseZ });
                    minZoneY = Mathes.getPointInNewBase(minZoneY, new List<Vector3>() { baseX, baseY, baseZ });
                    maxZoneX = Mathes.getPointInNewBase(maxZoneX, new List<Vector3>() { baseX, baseY, baseZ });
                    maxZoneY = Mathes.getPointInNewBase(maxZoneY, new List<Vector3>() { baseX, baseY, baseZ });
                    // Keeps only points inside the rectangle from `minZoneX.X` to `maxZoneX.X` and
                    // from `minZoneY.Y` to `maxZoneY.Y`, bounds included.
                    pointsX = pointsX.Where(x => x.X >= minZoneX.X && x.X <= maxZoneX.X && x.Y >= minZoneY.Y && x.Y <= maxZoneY.Y).ToList();
                    if (pointsX.Count < 3)
                    {
                        // When fewer than three points survive, the four extreme vertices are
                        // added so the zone's own box sets the extent instead of one or two stray
                        // points.
                        pointsX.AddRange(new List<Vector3>() { minZoneX, minZoneY, maxZoneX, maxZoneY });
                    }
                }
                // `xmax` and `ymax` are the width and height of the bounding box in the new base,
                // not maxima.
                var xmax = pointsX.Max(x => x.X) - pointsX.Min(x => x.X);
                var ymax = pointsX.Max(x => x.Y) - pointsX.Min(x => x.Y);
                // A single point (or all points coinciding) gives zero extents; setting `xmax` to
                // 1 keeps the scale division finite.
                if (xmax == 0 && ymax == 0)
                {
                    xmax = 1;
                }
                // Midpoint of the bounding box in the new base with Z dropped; subtracting it from
                // every point puts the box center on (`printX`, `printY`).
                var centerX = new Vector3(pointsX.Min(x => x.X) / 2 + pointsX.Max(x => x.X) / 2, pointsX.Min(x => x.Y) / 2 + pointsX.Max(x => x.Y) / 2, 0);
                double printX = page.Width * 0.5;
                // `printY` is halfway between `actualLine` and the frame's bottom edge, so the
                // plan is centered vertically inside the frame.
                double printY = (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2) / 2 + actualLine / 2;
                // The usable width is the frame interior (90% of the page) with a further 5%
                // margin.
                double maxpageWidth = page.Width * 0.90 * 0.95;
                // `T` is page units per drawing unit, first chosen so the width fills
                // `maxpageWidth`. Example: page width 595 and `xmax` 100 give 508.7 / 100 ≈ 5.09.
                double T = maxpageWidth / xmax;
                double Q = 0.94;
                // If the height does not fit, the width share drops by 1% per step until it does.
                // Example: with a page width of 595, xmax = 100 and a tall ymax, T goes from 5.09
                // to 5.03, then 4.98, and so on. If ymax is very large, Q can fall to zero and
                // T is then taken from the available height alone.
                while (ymax * T > page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - page.Height * 0.05 - actualLine && Q > 0)
                {
                    double maxpageHeight2 = page.Width * 0.90 * Q;
                    Q -= 0.01;
                    T = maxpageHeight2 / xmax;
                }
                // When all points share one new-base X, `xmax` is 0 and `T` is infinite. The loop
                // then runs until `Q` drops to zero or below, and this line sets `T` from the
                // available height alone.
                if (Q <= 0)
                {
                    T = (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - page.Height * 0.05 - actualLine) / ymax;
                }

                // Contour lines are drawn in a light gray with alpha 100 and a 0.7 width.
                if (PrintOptions.contourLines)
                {
                    XPen contourLinePen = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                    contourLinePen.DashStyle = XDashStyle.Solid;

                    for (int i = 0; i < this.Main.getTerrain().IsolinesTerrain.Count; i++)
                    {
                        // Vertices are read in groups of four, and only the first two of each
                        // group (`j`, `j + 1`) are used as the ends of one segment.
                        for (int j = 0; j < this.Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal.Count; j += 4)
                        {
                            var p1X = Mathes.getPointInNewBase(this.Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal[j].Position, new List<Vector3>() { baseX, baseY, baseZ });
                            var p2X = Mathes.getPointInNewBase(this.Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal[j + 1].Position, new List<Vector3>() { baseX, baseY, baseZ });
                            // Every layer uses the same mapping: subtract `centerX`, scale by `T`,
                            // add X to `printX` and subtract Y from `printY`. Example: a point 10
                            // right of and 4 above the center with `T` = 5 lands 50 right of and
                            // 20 above the page center.
                            p1X -= centerX;
                            p2X -= centerX;
                            var pp1 = new Vector3((float)(p1X.X * T), (float)(p1X.Y * T), 0);
                            var pp2 = new Vector3((float)(p2X.X * T), (float)(p2X.Y * T), 0);
                            var inite_X1 = printX + pp1.X;
                            var inite_Y1 = printY - pp1.Y;
                            var end_X1 = printX + pp2.X;
                            var end_Y1 = printY - pp2.Y;
                            // A segment is drawn only if both ends lie strictly inside the frame;
                            // a segment crossing an edge is dropped whole, not clipped.
                            if (inite_X1 > page.Width * 0.05 && inite_X1 < page.Width * 0.95 && end_X1 > page.Width * 0.05 && end_X1 < page.Width * 0.95 && inite_Y1 > actualLine && inite_Y1 < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 && end_Y1 > actualLine && end_Y1 < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2)
                            {
                                gfx.DrawLine(contourLinePen, inite_X1, inite_Y1, end_X1, end_Y1);
                            }
                        }
                    }
                }
                // Crest and toe are open polylines joining consecutive vertices; the last vertex
                // is not joined back to the first.
                if (PrintOptions.crestAndToe)
                {
                    for (int i = 0; i < this.Main.getTerrain().CrestAndToe.Crest.Count - 1; i++)
                    {
                        var p1X = Mathes.getPointInNewBase(this.Main.getTerrain().CrestAndToe.Crest[i], new List<Vector3>() { baseX, baseY, baseZ });
                        var p2X = Mathes.getPointInNewBase(this.Main.getTerrain().CrestAndToe.Crest[i + 1], new List<Vector3>() { baseX, baseY, baseZ });
                        p1X -= centerX;
                        p2X -= centerX;
                        var pp1 = new Vector3((float)(p1X.X * T), (float)(p1X.Y * T), 0);
                        var pp2 = new Vector3((float)(p2X.X * T), (float)(p2X.Y * T), 0);
                        var inite_X1 = printX + pp1.X;
                        var inite_Y1 = printY - pp1.Y;
                        var end_X1 = printX + pp2.X;
                        var end_Y1 = printY - pp2.Y;
                        if (inite_X1 > page.Width * 0.05 && inite_X1 < page.Width * 0.95 && end_X1 > page.Width * 0.05 && end_X1 < page.Width * 0.95 && inite_Y1 > actualLine && inite_Y1 < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 && end_Y1 > actualLine && end_Y1 < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2)
                        {
                            // Crest segments are red and toe segments blue, both with alpha 120
                            // and width 1, under the same frame test as the contour lines.
                            gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Red.R, XColors.Red.G, XColors.Red.B), 1), inite_X1, inite_Y1, end_X1, end_Y1);
                        }
                    }
                    for (int i = 0; i < this.Main.getTerrain().CrestAndToe.Toe.Count - 1; i++)
                    {
                        var p1X = Mathes.getPointInNewBase(this.Main.getTerrain().CrestAndToe.Toe[i], new List<Vector3>() { baseX, baseY, baseZ });
                        var p2X = Mathes.getPointInNewBase(this.Main.getTerrain().CrestAndToe.Toe[i + 1], new List<Vector3>() { baseX, baseY, baseZ });
                        p1X -= centerX;
                        p2X -= centerX;
                        var pp1 = new Vector3((float)(p1X.X * T), (float)(p1X.Y * T), 0);
                        var pp2 = new Vector3((float)(p2X.X * T), (float)(p2X.Y * T), 0);
                        var inite_X1 = printX + pp1.X;
                        var inite_Y1 = printY - pp1.Y;
                        var end_X1 = printX + pp2.X;
                        var end_Y1 = printY - pp2.Y;
                        if (inite_X1 > page.Width * 0.05 && inite_X1 < page.Width * 0.95 && end_X1 > page.Width * 0.05 && end_X1 < page.Width * 0.95 && inite_Y1 > actualLine && inite_Y1 < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 && end_Y1 > actualLine && end_Y1 < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2)
                        {
                            gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Blue.R, XColors.Blue.G, XColors.Blue.B), 1), inite_X1, inite_Y1, end_X1, end_Y1);
                        }
                    }
                }
                // Time isolines use the same four-vertex stepping as contour lines, but each
                // isoline keeps its own color at alpha 100.
                if (PrintOptions.timeIsolines)
                {
                    for (int i = 0; i < this.Main.getTerrain().Isolines.Count; i++)
                    {
                        for (int j = 0; j < this.Main.getTerrain().Isolines[i].VertexPositionColorNormal.Count; j += 4)
                        {
                            var p1X = Mathes.getPointInNewBase(this.Main.getTerrain().Isolines[i].VertexPositionColorNormal[j].Position, new List<Vector3>() { baseX, baseY, baseZ });
                            var p2X = Mathes.getPointInNewBase(this.Main.getTerrain().Isolines[i].VertexPositionColorNormal[j + 1].Position, new List<Vector3>() { baseX, baseY, baseZ });
                            p1X -= centerX;
                            p2X -= centerX;
                            var pp1 = new Vector3((float)(p1X.X * T), (float)(p1X.Y * T), 0);
                            var pp2 = new Vector3((float)(p2X.X * T), (float)(p2X.Y * T), 0);
                            var inite_X1 = printX + pp1.X;
                            var inite_Y1 = printY - pp1.Y;
                            var end_X1 = printX + pp2.X;
                            var end_Y1 = printY - pp2.Y;
                            // The pen is rebuilt for every segment from the isoline's color.
                            var timeIsolinePen = new XPen(XColor.FromArgb(100, this.Main.getTerrain().Isolines[i].Color.R, this.Main.getTerrain().Isolines[i].Color.G, this.Main.getTerrain().Isolines[i].Color.B), 0.5);
                            timeIsolinePen.DashStyle = XDashStyle.Solid;
                            if (inite_X1 > page.Width * 0.05 && inite_X1 < page.Width * 0.95 && end_X1 > page.Width * 0.05 && end_X1 < page.Width * 0.95 && inite_Y1 > actualLine && inite_Y1 < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 && end_Y1 > actualLine && end_Y1 < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2)
                            {
                                gfx.DrawLine(timeIsolinePen, inite_X1, inite_Y1, end_X1, end_Y1);

                            }
                        }
                    }
                }

                /// holes
                List<RectangleF> LabelConnectorWTemShapesToDetonator = new List<RectangleF>();
                var holesStemmings = this.Main.getConfiguration().getDefaultBoreholesStemmingColor();
                var temp_holes = this.Main.getTerrain().BoreholesList;
                // With a zone selected, only holes whose position lies inside the zone polygon are
                // drawn.
                if (indexcomboBoxExZone != 0)
                {
                    var pointsToSelectedZone = this.Main.getTerrain().GeometricalZone[indexcomboBoxExZone - 1].Drawpoints.Select(x => x.sphere.Position).ToList();
                    temp_holes = temp_holes.Where(x => (Mathes.VerifyIfPointIsInsidePolygon(pointsToSelectedZone, x.Position))).ToList();
                }
                var temp_connections = this.Main.getTerrain().ListConnections;
                if (indexcomboBoxExZone != 0)
                {
                    var pointsToSelectedZone = this.Main.getTerrain().GeometricalZone[indexcomboBoxExZone - 1].Drawpoints.Select(x => x.sphere.Position).ToList();
                    // A connection is kept when either of its two holes lies inside the zone, so
                    // lines leaving the zone still show.
                    temp_connections = temp_connections.Where(x => (Mathes.VerifyIfPointIsInsidePolygon(pointsToSelectedZone, x.Borehole1.Position) || Mathes.VerifyIfPointIsInsidePolygon(pointsToSelectedZone, x.Borehole2.Position))).ToList();
                }
                // First pass over holes draws only the circles; numbers come in a second pass
                // after all lines, so text stays on top.
                foreach (Borehole b in temp_holes)
                {
                    Vector3 p1X = Mathes.getPointInNewBase(b.Position, new List<Vector3>() { baseX, baseY, baseZ });
                    p1X -= centerX;
                    var pp1 = new Vector3((float)(p1X.X * T), (float)(p1X.Y * T), 0);
                    var printPX = printX + pp1.X;
                    var printPY = printY - pp1.Y;
                    // Despite its name `printDiameter` is used as a radius: half the hole diameter
                    // times the configuration zoom, `T`, and the preview zoom. Example: diameter
                    // 0.1, zooms 10 and 1, `T` = 5 give 2.5, a circle 5 units wide.
                    var printDiameter = b.Diameter / 2 * this.Main.getConfiguration().ZoomBoreholeDiameter * T * this.Main.PrintPreviewWindow.ZoomHole;
                    Microsoft.Xna.Framework.Color a = holesStemmings.First(x => x.type == b.Type).color;
                    // Holes on an electronic path (when that option is on) are filled with the
                    // color of the first path connection touching them; other holes use their type
                    // color.
                    if (this.Main.EditPath.Connections.Any(x => x.b1.Number == b.Number || x.b2.Number == b.Number) && PrintOptions.printElectronicPath)
                    {
                        var color = this.Main.EditPath.Connections.First(x => x.b1.Number == b.Number || x.b2.Number == b.Number).color;
                        gfx.DrawEllipse(
                        new XSolidBrush(XColor.FromArgb(100, color.R, color.G, color.B)),
                        printPX - printDiameter,
                        printPY - printDiameter,
                        2 * printDiameter,
                        2 * printDiameter);
                    }
                    else
                    {
                        // Ghost holes get no fill and are passed to `drawGhostX` with the same
                        // center and radius.
                        if (b.Type != Borehole.typeOfBorehole.Ghost)
                        {
                            gfx.DrawEllipse(
                            new XSolidBrush(XColor.FromArgb(100, a.R, a.G, a.B)),
                            printPX - printDiameter,
                            printPY - printDiameter,
                            2 * printDiameter,
                            2 * printDiameter);
                        }
                        else
                        {
                            drawGhostX(printPX, printPY, printDiameter, gfx);
                        }
                    }
                    // Every hole, whatever its fill, gets a dotted black outline of the same
                    // radius.
                    gfx.DrawEllipse(new XPen(XColors.Black, 0.5) { DashStyle = XDashStyle.Dot },
                    printPX - printDiameter,
                    printPY - printDiameter,
                    2 * printDiameter,
                    2 * printDiameter);
                }
                // Each surface connection is an arrow from `Borehole1` to `Borehole2`, drawn as
                // two overlaid strokes: a wider faint black one and a thinner one in the detonator
                // color.
                for (int c = 0; c < temp_connections.Count; c++)
                {
                    Vector3 p1X = Mathes.getPointInNewBase(temp_connections[c].Borehole1.Position, new List<Vector3>() { baseX, baseY, baseZ });
                    Vector3 p2X = Mathes.getPointInNewBase(temp_connections[c].Borehole2.Position, new List<Vector3>() { baseX, baseY, baseZ });
                    p1X -= centerX;
                    p2X -= centerX;
                    var pp1 = new Vector3((float)(p1X.X * T), (float)(p1X.Y * T), 0);
                    var pp2 = new Vector3((float)(p2X.X * T), (float)(p2X.Y * T), 0);
                    // The direction is taken in drawing units and its Y is negated, giving the
                    // direction from `print_pp1` to `print_pp2` on the page; `u2` is its
                    // perpendicular.
                    Vector3 u1 = pp2 - pp1;
                    u1.Normalize();
                    u1 = new Vector3(u1.X, -u1.Y, 0);
                    Vector3 u2 = Mathes.RotationXYbyAnyDegrees(u1, Vector3.Zero, 90);
                    u2.Normalize();
                    Vector3 temp1 = new Vector3((float)printX, (float)printY, 0);
                    Vector3 print_pp1 = temp1 + new Vector3(pp1.X, -pp1.Y, 0);
                    Vector3 print_pp2 = temp1 + new Vector3(pp2.X, -pp2.Y, 0);
                    XColor cs = XColor.FromArgb(temp_connections[c].Detonator.Color.R, temp_connections[c].Detonator.Color.G, temp_connections[c].Detonator.Color.B);
                    gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1.0), print_pp1.X, print_pp1.Y, print_pp2.X, print_pp2.Y);
                    gfx.DrawLine(new XPen(XColor.FromArgb(50, cs.R, cs.G, cs.B), 0.5), print_pp1.X, print_pp1.Y, print_pp2.X, print_pp2.Y);
                    // The arrowhead is 0.5 drawing units long and 0.2 wide at scale `T`, with a
                    // floor of 0.5% of the page height and a cap of 15. Example: `T` = 5 on a page
                    // 842 high gives 2.5, raised to 4.21 and 1.68; `T` = 40 gives 20, capped to 15
                    // and 6.
                    double seta = 0.5 * T;
                    double seta1 = 0.2 * T;
                    if (seta < page.Height * 0.005)
                    {
                        seta = page.Height * 0.005;
                        seta1 = page.Height * 0.002;
                    }
                    if (seta > 15)
                    {
                        seta = 15;
                        seta1 = 6;
                    }
                    // `A` and `A1` lie `seta` back from the tip along the line and `seta1` to each
                    // side; the two strokes to the tip form an open V, not a filled head.
                    Vector3 A = print_pp2 - u1 * (float)seta + u2 * (float)seta1;
                    Vector3 A1 = print_pp2 - u1 * (float)seta - u2 * (float)seta1;
                    gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1.0), A.X, A.Y, print_pp2.X, print_pp2.Y);
                    gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1.0), A1.X, A1.Y, print_pp2.X, print_pp2.Y);

                    gfx.DrawLine(new XPen(XColor.FromArgb(50, cs.R, cs.G, cs.B), 0.5), A.X, A.Y, print_pp2.X, print_pp2.Y);
                    gfx.DrawLine(new XPen(XColor.FromArgb(50, cs.R, cs.G, cs.B), 0.5), A1.X, A1.Y, print_pp2.X, print_pp2.Y);
                }
                // The detonator legend lists one entry per distinct detonator `Name`, taking the
                // first connection with that name for color and time.
                if (temp_connections.Count > 0 && PrintOptions.printLegend)
                {
                    List<Detonator> colors = temp_connections.Select(x => x.Detonator.getCopy()).ToList();
                    List<string> conName = colors.Select(x => x.Name).Distinct().ToList();
                    List<Detonator> cs = new List<Detonator>();
                    for (int i = 0; i < conName.Count; i++)
                    {
                        cs.Add(colors.First(x => x.Name == conName[i]));
                    }
                    // Legend entries share one baseline 10 units plus one 10-point line height
                    // above the frame's bottom edge, starting at 20% of the page width.
                    double positionX = page.Width * 0.20; double positionY = page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - 10 - fontCalibri10Regular.GetHeight();
                    for (int i = 0; i < cs.Count; i++)
                    {
                        var ccc = cs[i];
                        gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1.0), positionX, positionY, positionX + 30, positionY);
                        gfx.DrawLine(new XPen(XColor.FromArgb(50, ccc.Color.R, ccc.Color.G, ccc.Color.B), 0.5), positionX, positionY, positionX + 30, positionY);

                        // The entry's label is the surface time rounded to a whole number with no
                        // grouping.
                        string labelConnector = String.Format("{0:0}", ccc.TimeSurface);
                        var fontRelay0 = new XFont("Arial", 7, XFontStyleEx.Regular, options);
                        var sizeRelay0 = gfx.MeasureString(labelConnector, fontRelay0);
                        // The circle's radius is 1.2 times half of the label's larger measured
                        // side, so the text fits inside it.
                        var diameterRelay0 = Math.Max(sizeRelay0.Width, sizeRelay0.Height) / 2 * 1.2;
                        gfx.DrawEllipse(
                            new XSolidBrush(XColor.FromArgb(50, ccc.Color.R, ccc.Color.G, ccc.Color.B)),
                            positionX + 30, positionY - diameterRelay0, 2 * diameterRelay0, 2 * diameterRelay0);

                        gfx.DrawEllipse(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 0.5),
                            positionX + 30, positionY - diameterRelay0, 2 * diameterRelay0, 2 * diameterRelay0);

                        gfx.DrawString(labelConnector, fontRelay0, new XSolidBrush(XColor.FromArgb(120, XColors.Black.R, XColors.Black.G, XColors.Black.B)), positionX + 30 + diameterRelay0 - sizeRelay0.Width / 2, positionY + sizeRelay0.Height / 3.5);

                        // Each entry takes its 30-unit line, the circle's diameter and a 10-unit
                        // gap. The loop stops once an entry of this size would reach past 80% of
                        // the page width, and the remaining names are left out.
                        positionX += 30 + 2 * diameterRelay0 + 10;
                        if (positionX + 30 + 4 * diameterRelay0 > page.Width * 0.80)
                        {
                            break;
                        }
                    }
                }
                // Electronic paths are drawn only when the option is on, some hole has an in-hole
                // detonator of Electronic type, and the edit path has connections.
                if (this.Main.getTerrain().BoreholesList.Any(x => x.InholeDetonator != null) && PrintOptions.printElectronicPath)
                {
                    if (this.Main.getTerrain().BoreholesList.Where(x => x.InholeDetonator != null).Any(x => x.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic)
                         && this.Main.EditPath.Connections.Count > 0)
                    {
                        /// organize paths;
                        List<string> Paths = this.Main.EditPath.Connections.Select(x => x.PathLabel).Distinct().ToList();
                        double positionX = page.Width * 0.25; double positionY = page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - 10 - fontCalibri10Regular.GetHeight();
                        // Once set, no more path legend entries are drawn, but later paths' arrows
                        // still are.
                        bool pathLegendFull = false;

                        for (int p = 0; p < Paths.Count; p++)
                        {
                            List<connectionPath> con = this.Main.EditPath.Connections.Where(x => x.PathLabel == Paths[p]).ToList();
                            for (int c = 0; c < con.Count; c++)
                            {
                                // With a zone selected, a path connection is skipped unless one of
                                // its two holes lies inside the zone, matching the surface
                                // connection filter.
                                if (indexcomboBoxExZone != 0)
                                {
                                    var pos = this.Main.getTerrain().GeometricalZone[indexcomboBoxExZone - 1].Drawpoints.Select(x => x.sphere.Position).ToList();
                                    if (!(Mathes.VerifyIfPointIsInsidePolygon(pos, con[c].b1.Position) || Mathes.VerifyIfPointIsInsidePolygon(pos, con[c].b2.Position)))
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        // Same arrow construction as for surface connections, but
                                        // colored by the path connection's own color.
                                        Vector3 p1X = Mathes.getPointInNewBase(con[c].b1.Position, new List<Vector3>() { baseX, baseY, baseZ });
                                        Vector3 p2X = Mathes.getPointInNewBase(con[c].b2.Position, new List<Vector3>() { baseX, baseY, baseZ });
                                        p1X -= centerX;
                                        p2X -= centerX;
                                        var pp1 = new Vector3((float)(p1X.X * T), (float)(p1X.Y * T), 0);
                                        var pp2 = new Vector3((float)(p2X.X * T), (float)(p2X.Y * T), 0);
                                        Vector3 u1 = pp2 - pp1;
                                        u1.Normalize();
                                        u1 = new Vector3(u1.X, -u1.Y, 0);
                                        Vector3 u2 = Mathes.RotationXYbyAnyDegrees(u1, Vector3.Zero, 90);
                                        u2.Normalize();
                                        Vector3 temp1 = new Vector3((float)printX, (float)printY, 0);
                                        Vector3 print_pp1 = temp1 + new Vector3(pp1.X, -pp1.Y, 0);
                                        Vector3 print_pp2 = temp1 + new Vector3(pp2.X, -pp2.Y, 0);
                                        XColor cs = XColor.FromArgb(con[c].color.R, con[c].color.G, con[c].color.B);
                                        gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1.0), print_pp1.X, print_pp1.Y, print_pp2.X, print_pp2.Y);
                                        gfx.DrawLine(new XPen(XColor.FromArgb(50, cs.R, cs.G, cs.B), 0.5), print_pp1.X, print_pp1.Y, print_pp2.X, print_pp2.Y);
                                        double seta = 0.5 * T;
                                        double seta1 = 0.2 * T;
                                        if (seta < page.Height * 0.005)
                                        {
                                            seta = page.Height * 0.005;
                                            seta1 = page.Height * 0.002;
                                        }
                                        if (seta > 15)
                                        {
                                            seta = 15;
                                            seta1 = 6;
                                        }
                                        Vector3 A = print_pp2 - u1 * (float)seta + u2 * (float)seta1;
                                        Vector3 A1 = print_pp2 - u1 * (float)seta - u2 * (float)seta1;
                                        gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1.0), A.X, A.Y, print_pp2.X, print_pp2.Y);
                                        gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1.0), A1.X, A1.Y, print_pp2.X, print_pp2.Y);
                                        gfx.DrawLine(new XPen(XColor.FromArgb(50, cs.R, cs.G, cs.B), 0.5), A.X, A.Y, print_pp2.X, print_pp2.Y);
                                        gfx.DrawLine(new XPen(XColor.FromArgb(50, cs.R, cs.G, cs.B), 0.5), A1.X, A1.Y, print_pp2.X, print_pp2.Y);
                                    }
                                }
                                else
                                {
                                    // Without a zone, every connection of the path is drawn with
                                    // the same arrow construction.
                                    Vector3 p1X = Mathes.getPointInNewBase(con[c].b1.Position, new List<Vector3>() { baseX, baseY, baseZ });
                                    Vector3 p2X = Mathes.getPointInNewBase(con[c].b2.Position, new List<Vector3>() { baseX, baseY, baseZ });
                                    p1X -= centerX;
                                    p2X -= centerX;
                                    var pp1 = new Vector3((float)(p1X.X * T), (float)(p1X.Y * T), 0);
                                    var pp2 = new Vector3((float)(p2X.X * T), (float)(p2X.Y * T), 0);
                                    Vector3 u1 = pp2 - pp1;
                                    u1.Normalize();
                                    u1 = new Vector3(u1.X, -u1.Y, 0);
                                    Vector3 u2 = Mathes.RotationXYbyAnyDegrees(u1, Vector3.Zero, 90);
                                    u2.Normalize();
                                    Vector3 temp1 = new Vector3((float)printX, (float)printY, 0);
                                    Vector3 print_pp1 = temp1 + new Vector3(pp1.X, -pp1.Y, 0);
                                    Vector3 print_pp2 = temp1 + new Vector3(pp2.X, -pp2.Y, 0);
                                    XColor cs = XColor.FromArgb(con[c].color.R, con[c].color.G, con[c].color.B);
                                    gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1.0), print_pp1.X, print_pp1.Y, print_pp2.X, print_pp2.Y);
                                    gfx.DrawLine(new XPen(XColor.FromArgb(50, cs.R, cs.G, cs.B), 0.5), print_pp1.X, print_pp1.Y, print_pp2.X, print_pp2.Y);
                                    double seta = 0.5 * T;
                                    double seta1 = 0.2 * T;
                                    if (seta < page.Height * 0.005)
                                    {
                                        seta = page.Height * 0.005;
                                        seta1 = page.Height * 0.002;
                                    }
                                    if (seta > 15)
                                    {
                                        seta = 15;
                                        seta1 = 6;
                                    }
                                    Vector3 A = print_pp2 - u1 * (float)seta + u2 * (float)seta1;
                                    Vector3 A1 = print_pp2 - u1 * (float)seta - u2 * (float)seta1;
                                    gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1.0), A.X, A.Y, print_pp2.X, print_pp2.Y);
                                    gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1.0), A1.X, A1.Y, print_pp2.X, print_pp2.Y);

                                    gfx.DrawLine(new XPen(XColor.FromArgb(50, cs.R, cs.G, cs.B), 0.5), A.X, A.Y, print_pp2.X, print_pp2.Y);
                                    gfx.DrawLine(new XPen(XColor.FromArgb(50, cs.R, cs.G, cs.B), 0.5), A1.X, A1.Y, print_pp2.X, print_pp2.Y);
                                }
                            }
                            // `continue` rather than `break` keeps the outer loop running, so
                            // paths after a full legend still get their arrows drawn.
                            if (pathLegendFull)
                            {
                                continue;
                            }
                            // The path legend uses the same baseline as the detonator legend but
                            // starts at 25% of the page width.
                            positionY = page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - 10 - fontCalibri10Regular.GetHeight();
                            gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1.0), positionX, positionY, positionX + 30, positionY);
                            gfx.DrawLine(new XPen(XColor.FromArgb(50, con.First().color.R, con.First().color.G, con.First().color.B), 0.5), positionX, positionY, positionX + 30, positionY);

                            // The circle shows the path label itself, colored by the first
                            // connection of the path.
                            string labelConnector = con.First().PathLabel;
                            var fontRelay0 = new XFont("Arial", 7, XFontStyleEx.Regular, options);
                            var sizeRelay0 = gfx.MeasureString(labelConnector, fontRelay0);
                            var diameterRelay0 = Math.Max(sizeRelay0.Width, sizeRelay0.Height) / 2 * 1.2;
                            gfx.DrawEllipse(
                                new XSolidBrush(XColor.FromArgb(50, con.First().color.R, con.First().color.G, con.First().color.B)),
                                positionX + 30, positionY - diameterRelay0, 2 * diameterRelay0, 2 * diameterRelay0);

                            gfx.DrawEllipse(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 0.5),
                                positionX + 30, positionY - diameterRelay0, 2 * diameterRelay0, 2 * diameterRelay0);

                            gfx.DrawString(labelConnector, fontRelay0, new XSolidBrush(XColor.FromArgb(120, XColors.Black.R, XColors.Black.G, XColors.Black.B)), positionX + 30 + diameterRelay0 - sizeRelay0.Width / 2, positionY + sizeRelay0.Height / 3.5);
                            // A nonzero `PU` is written with at least four digits, e.g. 7 prints
                            // as "PU: 0007"; zero prints "NO PU: ". The text sits 3 units above
                            // the legend line.
                            if (con.First().PU != 0)
                            {
                                gfx.DrawString("PU: " + con.First().PU.ToString("D4"), fontRelay0,
                                    new XSolidBrush(XColor.FromArgb(120, XColors.Black.R, XColors.Black.G, XColors.Black.B)), positionX, positionY - 3);
                            }
                            else
                            {
                                gfx.DrawString("NO PU: ", fontRelay0,
                                    new XSolidBrush(XColor.FromArgb(120, XColors.Black.R, XColors.Black.G, XColors.Black.B)), positionX, positionY - 3);
                            }
                            positionX += 30 + 2 * diameterRelay0 + 10;
                            // The width check matches the detonator legend, but here it only marks
                            // the legend as full.
                            if (positionX + 30 + 4 * diameterRelay0 > page.Width * 0.80)
                            {
                                pathLegendFull = true;
                            }
                        }
                    }
                }
                // Second pass over the same holes writes their labels over the circles and
                // connection lines drawn before.
                foreach (Borehole b in temp_holes)
                {
                    Vector3 p1X = Mathes.getPointInNewBase(b.Position, new List<Vector3>() { baseX, baseY, baseZ });
                    p1X -= centerX;
                    var pp1 = new Vector3((float)(p1X.X * T), (float)(p1X.Y * T), 0);
                    var printPX = printX + pp1.X;
                    var printPY = printY - pp1.Y;
                    var printDiameter = b.Diameter / 2 * this.Main.getConfiguration().ZoomBoreholeDiameter * T * this.Main.PrintPreviewWindow.ZoomHole;
                    // `text` is a class field, reused here and in the scale bar.
                    text = b.Number.ToString();
                    if (PrintOptions.printUseLabel)
                    {
                        // With the label option on, a non-empty `Label` replaces the hole number;
                        // an empty one keeps the number.
                        if (b.Label != "")
                        {
                            text = b.Label;
                        }
                    }
                    if (b.OrderPath > 0)
                    {
                        // Holes on a path get "/" plus their path order, with any "/" in that
                        // string turned into "-", so the first "/" stays the only separator.
                        // Example: number 12 and order "A/3" give "12/A-3".
                        text += "/" + b.PathOrderString.Replace("/", "-");
                    }
                    labelSize = gfx.MeasureString(text, fontNumber);
                    // The label is centered over the hole one unit above the circle's top, in the
                    // preview's number color at alpha 120.
                    gfx.DrawString(text, fontNumber, new XSolidBrush(XColor.FromArgb(120, this.Main.PrintPreviewWindow.NumberColor.SelectedColor.R, this.Main.PrintPreviewWindow.NumberColor.SelectedColor.G, this.Main.PrintPreviewWindow.NumberColor.SelectedColor.B)), printPX - labelSize.Width / 2, printPY - printDiameter - 1);
                }
                // Connector labels show each connection's surface time at the midpoint of its
                // line, inside a tinted circle.
                if (PrintOptions.connectorLabel)
                {
                    for (int c = 0; c < temp_connections.Count; c++)
                    {
                        Vector3 p1X = Mathes.getPointInNewBase(temp_connections[c].Borehole1.Position, new List<Vector3>() { baseX, baseY, baseZ });
                        Vector3 p2X = Mathes.getPointInNewBase(temp_connections[c].Borehole2.Position, new List<Vector3>() { baseX, baseY, baseZ });
                        p1X -= centerX;
                        p2X -= centerX;
                        var pp1 = new Vector3((float)(p1X.X * T), (float)(p1X.Y * T), 0);
                        var pp2 = new Vector3((float)(p2X.X * T), (float)(p2X.Y * T), 0);
                        Vector3 u1 = pp2 - pp1;
                        u1.Normalize();
                        u1 = new Vector3(u1.X, -u1.Y, 0);
                        Vector3 u2 = Mathes.RotationXYbyAnyDegrees(u1, Vector3.Zero, 90);
                        u2.Normalize();
                        Vector3 temp1 = new Vector3((float)printX, (float)printY, 0);
                        Vector3 print_pp1 = temp1 + new Vector3(pp1.X, -pp1.Y, 0);
                        Vector3 print_pp2 = temp1 + new Vector3(pp2.X, -pp2.Y, 0);

                        XColor colorP = XColor.FromArgb(temp_connections[c].Detonator.Color.R, temp_connections[c].Detonator.Color.G, temp_connections[c].Detonator.Color.B);
                        // `#,0` rounds to a whole number and adds the current culture's group
                        // separators, e.g. 1234.6 prints as "1,235" under an English culture.
                        var labelConnector = String.Format("{0:#,0}", temp_connections[c].Detonator.TimeSurface);
                        labelSize = (gfx.MeasureString(String.Format("{0:#,0}", temp_connections[c].Detonator.TimeSurface), fontArial6Regular));
                        // Size setting 1 picks 6 points, 2 picks 8, and any other value 10.
                        var fontRelay0 = new XFont("Arial", this.Main.PrintPreviewWindow.labelConnectorSize == 1 ? 6 : this.Main.PrintPreviewWindow.labelConnectorSize == 2 ? 8 : 10, XFontStyleEx.Regular, options);
                        // The overlap test box starts at the line's midpoint and extends right and
                        // down by the label's size measured in the 6-point font.
                        var tempRec = new RectangleF((float)(print_pp1.X / 2 + print_pp2.X / 2), (float)(print_pp1.Y / 2 + print_pp2.Y / 2) - 1, (float)(labelSize.Width), (float)(labelSize.Height));
                        var fontsize = this.Main.PrintPreviewWindow.labelConnectorSize == 1 ? 6 : this.Main.PrintPreviewWindow.labelConnectorSize == 2 ? 8 : 10;
                        labelSize = gfx.MeasureString(labelConnector, fontRelay0);
                        // While the box overlaps an earlier label, the font shrinks one point at a
                        // time and the box is remeasured; at 4 points it stops shrinking even if
                        // overlap remains. Example: size 8 that keeps colliding goes 7, 6, 5, 4.
                        while (LabelConnectorWTemShapesToDetonator.Any(x => x.IntersectsWith(tempRec)) && fontsize > 4)
                        {
                            fontsize -= 1;
                            fontRelay0 = new XFont("Arial", fontsize, XFontStyleEx.Regular, options);
                            labelSize = gfx.MeasureString(labelConnector, fontRelay0);
                            tempRec = new RectangleF((float)(print_pp1.X / 2 + print_pp2.X / 2), (float)(print_pp1.Y / 2 + print_pp2.Y / 2) - 1, (float)(labelSize.Width), (float)(labelSize.Height));
                        }
                        // The final box is always recorded, so later labels are checked against
                        // this one whether or not it still overlaps.
                        LabelConnectorWTemShapesToDetonator.Add(tempRec);
                        var relay0score = Math.Max(labelSize.Height, labelSize.Width);
                        // The circle's radius is 0.6 times the label's larger side, slightly more
                        // than half, so the text fits inside.
                        var diameterRelay0 = relay0score * 0.6;
                        gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(50, colorP.R, colorP.G, colorP.B)), print_pp1.X / 2 + print_pp2.X / 2 - diameterRelay0, print_pp1.Y / 2 + print_pp2.Y / 2 - diameterRelay0, 2 * diameterRelay0, 2 * diameterRelay0);
                        gfx.DrawEllipse(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 0.5), print_pp1.X / 2 + print_pp2.X / 2 - diameterRelay0, print_pp1.Y / 2 + print_pp2.Y / 2 - diameterRelay0, 2 * diameterRelay0, 2 * diameterRelay0);
                        // The text is centered horizontally on the midpoint, with y shifted down
                        // by a 3.5th of its height.
                        gfx.DrawString(String.Format("{0:#,0}", temp_connections[c].Detonator.TimeSurface), fontRelay0,
                        new XSolidBrush(XColor.FromArgb(120, XColors.Black.R, XColors.Black.G, XColors.Black.B)), print_pp1.X / 2 + print_pp2.X / 2 - labelSize.Width / 2, print_pp1.Y / 2 + print_pp2.Y / 2 + labelSize.Height / 3.5);

                    }
                }

                /// zones
                if (PrintOptions.printZones)
                {
                    // With a zone selected only that zone is outlined (the loop runs exactly
                    // once); otherwise every zone is.
                    if (indexcomboBoxExZone != 0)
                    {
                        var zonepen = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                        zonepen.DashStyle = XDashStyle.Solid;
                        for (int zone = (indexcomboBoxExZone - 1); zone <= (indexcomboBoxExZone - 1); zone++)
                        {
                            List<Vector3> points = this.Main.getTerrain().GeometricalZone[zone].Drawpoints.Select(x => x.sphere.Position).ToList();
                            Microsoft.Xna.Framework.Color tempColor = this.Main.getTerrain().GeometricalZone[zone].mycolor;
                            // The initial light gray pen is replaced by one in the zone's own
                            // color at alpha 50 and width 1.
                            zonepen = new XPen(XColor.FromArgb(50, tempColor.R, tempColor.G, tempColor.B), 1);
                            zonepen.DashStyle = XDashStyle.Solid;
                            // The zone name is placed at the point returned by
                            // `Mathes.getCenterOfPoints`, mapped like any other point and centered
                            // horizontally.
                            Vector3 center1 = Mathes.getCenterOfPoints(points);
                            center1 = Mathes.getPointInNewBase(center1, new List<Vector3>() { baseX, baseY, baseZ });
                            center1 -= centerX;
                            var pp11 = new Vector3((float)(center1.X * T), (float)(center1.Y * T), 0);
                            var printCenterX = printX + pp11.X;
                            var printCenterY = printY - pp11.Y;
                            labelSize = gfx.MeasureString(this.Main.getTerrain().GeometricalZone[zone].label, fontCalibri10Regular);
                            gfx.DrawString(this.Main.getTerrain().GeometricalZone[zone].label, fontCalibri10Regular, new XSolidBrush(XColor.FromArgb(50, tempColor.R, tempColor.G, tempColor.B)), printCenterX - labelSize.Width / 2, printCenterY);
                            for (int p = 0; p < points.Count; p++)
                            {
                                // The modulo joins the last vertex back to the first, so zones are
                                // closed outlines; unlike the lines above, zone edges are not
                                // tested against the frame.
                                Vector3 p1X = Mathes.getPointInNewBase(points[p % points.Count], new List<Vector3>() { baseX, baseY, baseZ });
                                Vector3 p2X = Mathes.getPointInNewBase(points[(p + 1) % points.Count], new List<Vector3>() { baseX, baseY, baseZ });
                                p1X -= centerX;
                                p2X -= centerX;
                                var pp1 = new Vector3((float)(p1X.X * T), (float)(p1X.Y * T), 0);
                                var pp2 = new Vector3((float)(p2X.X * T), (float)(p2X.Y * T), 0);
                                var printPX1 = printX + pp1.X;
                                var printPY1 = printY - pp1.Y;

                                var printPX2 = printX + pp2.X;
                                var printPY2 = printY - pp2.Y;
                                gfx.DrawLine(zonepen, printPX1, printPY1, printPX2, printPY2);
                            }
                        }
                    }
                    else
                    {
                        // Same outline and label drawing as above, repeated for each zone in list
                        // order.
                        var zonepen = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                        zonepen.DashStyle = XDashStyle.Solid;
                        for (int zone = 0; zone < this.Main.getTerrain().GeometricalZone.Count; zone++)
                        {
                            List<Vector3> points = this.Main.getTerrain().GeometricalZone[zone].Drawpoints.Select(x => x.sphere.Position).ToList();
                            Microsoft.Xna.Framework.Color tempColor = this.Main.getTerrain().GeometricalZone[zone].mycolor;
                            zonepen = new XPen(XColor.FromArgb(50, tempColor.R, tempColor.G, tempColor.B), 1);
                            zonepen.DashStyle = XDashStyle.Solid;
                            Vector3 center1 = Mathes.getCenterOfPoints(points);
                            center1 = Mathes.getPointInNewBase(center1, new List<Vector3>() { baseX, baseY, baseZ });
                            center1 -= centerX;
                            var pp11 = new Vector3((float)(center1.X * T), (float)(center1.Y * T), 0);
                            var printCenterX = printX + pp11.X;
                            var printCenterY = printY - pp11.Y;
                            labelSize = gfx.MeasureString(this.Main.getTerrain().GeometricalZone[zone].label, fontCalibri10Regular);
                            gfx.DrawString(this.Main.getTerrain().GeometricalZone[zone].label, fontCalibri10Regular, new XSolidBrush(XColor.FromArgb(50, tempColor.R, tempColor.G, tempColor.B)), printCenterX - labelSize.Width / 2, printCenterY);
                            for (int p = 0; p < points.Count; p++)
                            {
                                Vector3 p1X = Mathes.getPointInNewBase(points[p % points.Count], new List<Vector3>() { baseX, baseY, baseZ });
                                Vector3 p2X = Mathes.getPointInNewBase(points[(p + 1) % points.Count], new List<Vector3>() { baseX, baseY, baseZ });
                                p1X -= centerX;
                                p2X -= centerX;
                                var pp1 = new Vector3((float)(p1X.X * T), (float)(p1X.Y * T), 0);
                                var pp2 = new Vector3((float)(p2X.X * T), (float)(p2X.Y * T), 0);
                                var printPX1 = printX + pp1.X;
                                var printPY1 = printY - pp1.Y;

                                var printPX2 = printX + pp2.X;
                                var printPY2 = printY - pp2.Y;
                                gfx.DrawLine(zonepen, printPX1, printPY1, printPX2, printPY2);
                            }
                        }
                    }
                }
                if (PrintOptions.printPoints)
                {
                    // With a zone selected, geometric points are drawn only if that zone's
                    // `points` list has more than two entries.
                    if (indexcomboBoxExZone != 0)
                    {
                        var points = this.Main.getTerrain().GeometricalZone[indexcomboBoxExZone - 1].points;
                        if (points.Count > 2)
                        {
                            for (int i = 0; i < this.Main.getTerrain().GeometricalPoints.Count; i++)
                            {
                                var tempPoint = this.Main.getTerrain().GeometricalPoints[i];
                                // A point is shown when it lies inside the zone's `points` polygon
                                // or is assigned to that zone.
                                if (Mathes.VerifyIfPointIsInsidePolygon(points, this.Main.getTerrain().GeometricalPoints[i].sphere.Position) || tempPoint.geometricalZone == this.Main.getTerrain().GeometricalZone[indexcomboBoxExZone - 1])
                                {
                                    var p1X = Mathes.getPointInNewBase(tempPoint.sphere.Position, new List<Vector3>() { baseX, baseY, baseZ });
                                    p1X -= centerX;
                                    var pp1 = new Vector3((float)(p1X.X * T), (float)(p1X.Y * T), 0);
                                    var printPX1 = printX + pp1.X;
                                    var printPY1 = printY - pp1.Y;
                                    // The radius comes from the configuration in page units and is
                                    // not scaled by `T`, so points keep one size at every zoom.
                                    double D = this.Main.getConfiguration().RadioGeometricalZonePrint;
                                    gfx.DrawEllipse(
                                    new XSolidBrush(XColor.FromArgb(80, 232, 68, 0)),
                                    printPX1 - D,
                                    printPY1 - D,
                                    2 * D,
                                    2 * D);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without a zone selection, every geometric point is drawn with the same
                        // fixed radius and color.
                        for (int i = 0; i < this.Main.getTerrain().GeometricalPoints.Count; i++)
                        {
                            var p1X = Mathes.getPointInNewBase(this.Main.getTerrain().GeometricalPoints[i].sphere.Position, new List<Vector3>() { baseX, baseY, baseZ });
                            p1X -= centerX;
                            var pp1 = new Vector3((float)(p1X.X * T), (float)(p1X.Y * T), 0);
                            var printPX1 = printX + pp1.X;
                            var printPY1 = printY - pp1.Y;
                            double D = this.Main.getConfiguration().RadioGeometricalZonePrint;
                            gfx.DrawEllipse(
                            new XSolidBrush(XColor.FromArgb(80, 232, 68, 0)),
                            printPX1 - D,
                            printPY1 - D,
                            2 * D,
                            2 * D);
                        }
                    }
                }
                // The grid is two families of dashed light blue lines, turned with the plan's
                // base, with coordinate labels taken from the world position of their end points.
                if (PrintOptions.grid)
                {
                    // vamos buscar a escala;
                    var dgrid = 10.0;
                    // Options 0 to 7 give spacings of 1, 5, 10, 15, 20, 25, 50 and 100 drawing
                    // units; any other index keeps the default 10.
                    switch (PrintOptions.gridIndex)
                    {
                        case 0:
                            {
                                dgrid = 1.0;
                                break;
                            }
                        case 1:
                            {
                                dgrid = 5.0;
                                break;
                            }
                        case 2:
                            {
                                dgrid = 10.0;
                                break;
                            }
                        case 3:
                            {
                                dgrid = 15.0;
                                break;
                            }
                        case 4:
                            {
                                dgrid = 20.0;
                                break;
                            }
                        case 5:
                            {
                                dgrid = 25.0;
                                break;
                            }
                        case 6:
                            {
                                dgrid = 50.0;
                                break;
                            }
                        case 7:
                            {
                                dgrid = 100.0;
                                break;
                            }
                    }
                    // Grid lines are laid out from the page center, which maps to `centerX`, so
                    // one line of each family passes through the middle of the plan.
                    Vector3 printP = new Vector3((float)(printX), (float)(printY), 0);
                    Vector3 u3 = Mathes.RotationXYbyAnyDegrees(u, Vector3.Zero, 90);
                    // Enough lines to cover half the frame width on each side. Example: page width
                    // 595, `T` = 5 and spacing 10 give ceil(5.355) = 6, so `i` runs from -6 to 6.
                    var count = (int)Math.Ceiling(page.Width * 0.9 / T / dgrid / 2);
                    XPen gridpen = new XPen(XColor.FromArgb(100, System.Drawing.Color.LightBlue.R, System.Drawing.Color.LightBlue.G, System.Drawing.Color.LightBlue.B), 1);
                    gridpen.DashStyle = XDashStyle.Dash;
                    // `limit1` to `limit4` are the frame's top-left, bottom-left, top-right and
                    // bottom-right corners; each grid line is cut against the four frame edges
                    // they define.
                    Vector3 limit1 = new Vector3((float)(page.Width * 0.05), (float)(actualLine), 0);
                    Vector3 limit2 = new Vector3((float)(page.Width * 0.05), (float)(page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2), 0);
                    Vector3 limit3 = new Vector3((float)(page.Width * 0.95), (float)(actualLine), 0);
                    Vector3 limit4 = new Vector3((float)(page.Width * 0.95), (float)(page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2), 0);
                    // The first reserved box covers the title area just above `actualLine`, sized
                    // from the translated "Drilling Plan" string, so grid labels are not written
                    // there.
                    List<RectangleF> printedLabels = new List<RectangleF>();
                    string draw = "Drilling Plan";
                    draw = Translation.getTranslation(draw, this.Main);
                    labelSize = gfx.MeasureString(draw, fontCalibri10Bold);
                    printedLabels.Add(new RectangleF((float)(page.Width * 0.05), (float)(actualLine - labelSize.Height), (float)labelSize.Width, (float)labelSize.Height));
                    // First family: lines through points spaced along `u3`, running in direction
                    // `u`, the north arrow's direction.
                    for (int i = -count; i <= count; i++)
                    {
                        var points1 = new List<Vector3>();
                        Vector3 w1 = printP + u3 * (float)(i * dgrid * T);
                        Vector3 w2 = printP + u3 * (float)(i * dgrid * T) + u;
                        Mathes.intersectionTwoLines i1 = Mathes.getIntersectionTwoLines2D(w1, w2, limit1, limit2);
                        if (!i1.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(limit1, limit2, i1.intersection, 1))
                            {
                                points1.Add(i1.intersection);
                            }
                        }
                        Mathes.intersectionTwoLines i2 = Mathes.getIntersectionTwoLines2D(w1, w2, limit1, limit3);
                        if (!i2.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(limit1, limit3, i2.intersection, 1))
                            {
                                points1.Add(i2.intersection);
                            }
                        }
                        Mathes.intersectionTwoLines i3 = Mathes.getIntersectionTwoLines2D(w1, w2, limit4, limit3);
                        if (!i3.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(limit4, limit3, i3.intersection, 1))
                            {
                                points1.Add(i3.intersection);
                            }
                        }
                        Mathes.intersectionTwoLines i4 = Mathes.getIntersectionTwoLines2D(w1, w2, limit4, limit2);
                        if (!i4.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(limit4, limit2, i4.intersection, 1))
                            {
                                points1.Add(i4.intersection);
                            }
                        }
                        // A grid line is drawn only when exactly two frame edges are hit, between
                        // those two points.
                        if (points1.Count == 2)
                        {
                            gfx.DrawLine(gridpen, points1[0].X, points1[0].Y, points1[1].X, points1[1].Y);
                            //// draw texts;
                            if (points1[0].Y < points1[1].Y)
                            {
                                // Maps the upper end point back into the new base (offset from the
                                // page center divided by `T`, Y flipped, plus `centerX`), then to
                                // world axes, and adds the first initial coordinate to get the
                                // printed X value.
                                Vector3 v = new Vector3((float)(centerX.X - (printP.X - points1[0].X) / T), (float)(centerX.Y - (points1[0].Y - printP.Y) / T), 0);
                                v = Mathes.getPointInCanonicBase(v, new List<Vector3>() { baseX, baseY, baseZ });
                                draw = String.Format("{0:#,0}", v.X + this.Main.getConfiguration().getInitialCoordinates()[0]);
                                labelSize = gfx.MeasureString(draw, fontArial6Regular);
                                var newRec = new RectangleF((float)(points1[0].X - labelSize.Width / 2), (float)(points1[0].Y - 2 - labelSize.Height), (float)labelSize.Width, (float)labelSize.Height);
                                if (!printedLabels.Any(x => x.IntersectsWith(newRec)))
                                {
                                    // The label is written only when the end point is on the top
                                    // frame edge (2 units up falls above `actualLine`), so lines
                                    // ending on a side edge stay unlabeled.
                                    if (points1[0].Y - 2 < actualLine)
                                    {
                                        gfx.DrawString(draw, fontArial6Regular, XBrushes.Black, points1[0].X - labelSize.Width / 2, points1[0].Y - 2);
                                        printedLabels.Add(newRec);
                                    }
                                }
                            }
                            else
                            {
                                // Same labeling for the other end point when it is the upper one.
                                Vector3 v = new Vector3((float)(centerX.X - (printP.X - points1[1].X) / T), (float)(centerX.Y - (points1[1].Y - printP.Y) / T), 0);
                                v = Mathes.getPointInCanonicBase(v, new List<Vector3>() { baseX, baseY, baseZ });
                                draw = String.Format("{0:#,0}", v.X + this.Main.getConfiguration().getInitialCoordinates()[0]);
                                labelSize = gfx.MeasureString(draw, fontArial6Regular);
                                var newRec = new RectangleF((float)(points1[1].X - labelSize.Width / 2), (float)(points1[1].Y - 2 - labelSize.Height), (float)labelSize.Width, (float)labelSize.Height);
                                if (!printedLabels.Any(x => x.IntersectsWith(newRec)))
                                {
                                    if (points1[1].Y - 2 < actualLine)
                                    {
                                        gfx.DrawString(draw, fontArial6Regular, XBrushes.Black, points1[1].X - labelSize.Width / 2, points1[1].Y - 2);
                                        printedLabels.Add(newRec);
                                    }
                                }
                            }
                        }
                    }
                    // Second family: lines through points spaced along `u`, running in direction
                    // `u3`.
                    for (int i = -count; i <= count; i++)
                    {
                        var points2 = new List<Vector3>();
                        Vector3 w3 = printP + u * (float)(i * dgrid * T);
                        Vector3 w4 = printP + u * (float)(i * dgrid * T) + u3;
                        Mathes.intersectionTwoLines i1 = Mathes.getIntersectionTwoLines2D(w3, w4, limit1, limit2);
                        if (!i1.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(limit1, limit2, i1.intersection, 1))
                            {
                                points2.Add(i1.intersection);
                            }
                        }
                        Mathes.intersectionTwoLines i2 = Mathes.getIntersectionTwoLines2D(w3, w4, limit1, limit3);
                        if (!i2.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(limit1, limit3, i2.intersection, 1))
                            {
                                points2.Add(i2.intersection);
                            }
                        }
                        Mathes.intersectionTwoLines i3 = Mathes.getIntersectionTwoLines2D(w3, w4, limit4, limit3);
                        if (!i3.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(limit4, limit3, i3.intersection, 1))
                            {
                                points2.Add(i3.intersection);
                            }
                        }
                        Mathes.intersectionTwoLines i4 = Mathes.getIntersectionTwoLines2D(w3, w4, limit4, limit2);
                        if (!i4.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(limit4, limit2, i4.intersection, 1))
                            {
                                points2.Add(i4.intersection);
                            }
                        }
                        if (points2.Count == 2)
                        {
                            gfx.DrawLine(gridpen, points2[0].X, points2[0].Y, points2[1].X, points2[1].Y);
                            //// draw texts;
                            if (points2[0].X < points2[1].X)
                            {
                                // The left end point is mapped back to world coordinates as above,
                                // and the printed value is Y plus the second initial coordinate.
                                Vector3 v = new Vector3((float)(centerX.X - (printP.X - points2[0].X) / T), (float)(centerX.Y - (points2[0].Y - printP.Y) / T), 0);
                                v = Mathes.getPointInCanonicBase(v, new List<Vector3>() { baseX, baseY, baseZ });
                                draw = String.Format("{0:#,0}", v.Y + this.Main.getConfiguration().getInitialCoordinates()[1]);
                                labelSize = gfx.MeasureString(draw, fontArial6Regular);
                                var newRec = new RectangleF(points2[0].X + 1, (float)(points2[0].Y - 2 - labelSize.Height), (float)labelSize.Width, (float)labelSize.Height);
                                if (!printedLabels.Any(x => x.IntersectsWith(newRec)))
                                {
                                    // Only end points on the left frame edge are labeled; the text
                                    // is placed 1 unit inside the frame and 2 units above the
                                    // line.
                                    if (points2[0].X - 1 < page.Width * 0.05)
                                    {
                                        gfx.DrawString(draw, fontArial6Regular, XBrushes.Black, points2[0].X + 1, points2[0].Y - 2);
                                        printedLabels.Add(newRec);
                                    }
                                }
                            }
                            else
                            {
                                Vector3 v = new Vector3((float)(centerX.X - (printP.X - points2[1].X) / T), (float)(centerX.Y - (points2[1].Y - printP.Y) / T), 0);
                                v = Mathes.getPointInCanonicBase(v, new List<Vector3>() { baseX, baseY, baseZ });
                                draw = String.Format("{0:#,0}", v.Y + this.Main.getConfiguration().getInitialCoordinates()[1]);
                                labelSize = gfx.MeasureString(draw, fontArial6Regular);
                                var newRec = new RectangleF(points2[1].X + 1, (float)(points2[1].Y - 2 - labelSize.Height), (float)labelSize.Width, (float)labelSize.Height);
                                if (!printedLabels.Any(x => x.IntersectsWith(newRec)))
                                {
                                    if (points2[1].X - 1 < page.Width * 0.05)
                                    {
                                        gfx.DrawString(draw, fontArial6Regular, XBrushes.Black, points2[1].X + 1, points2[1].Y - 2);
                                        printedLabels.Add(newRec);
                                    }
                                }
                            }
                        }
                    }
                }

                if (PrintOptions.scale)
                {
                    // The scale bar starts 10 units inside the frame's left edge, on the legend
                    // baseline.
                    double x0 = page.Width * 0.05 + 10;
                    double y0 = page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - 10 - fontCalibri10Regular.GetHeight();
                    double factor = 1;
                    double m = 5 * factor * T;
                    // Segment length `m` is 5·`factor` drawing units at scale `T`, with `factor`
                    // raised until `m` reaches 2% of the page width. Example: `T` = 0.5 on a page
                    // 595 wide needs 11.9, so `factor` 5 gives 12.5, segments of 25 units.
                    while (m < page.Width * 0.02)
                    {
                        factor++;
                        m = 5 * factor * T;
                    }
                    int counter = 1;
                    bool sai = true;
                    while (sai)
                    {
                        // Segments are added until the next one would end past 20% of the page
                        // width, but the first is always drawn. Example: from 39.75 with `m` =
                        // 12.5, six segments are drawn, labelled 25 to 150.
                        if (x0 + m > page.Width * 0.20 && counter > 1)
                        {
                            sai = false;
                        }
                        else
                        {
                            // Odd segments are outlined and even ones filled, giving the
                            // alternating bar.
                            if (counter % 2 == 0)
                            {
                                gfx.DrawRectangle(XBrushes.Black, x0, y0, m, fontCalibri10Regular.GetHeight());
                            }
                            else
                            {
                                gfx.DrawRectangle(XPens.Black, x0, y0, m, fontCalibri10Regular.GetHeight());
                            }
                            // Each segment's end is labelled with its cumulative distance,
                            // centered on the boundary 3 units above the bar.
                            text = String.Format("{0:#,0}", 5 * factor * counter);
                            labelSize = gfx.MeasureString(text, fontCalibri10Regular);
                            gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, m + x0 - labelSize.Width / 2, y0 - 3);
                            // The first segment also gets a "0" at its left end.
                            if (counter == 1)
                            {
                                text = "0";
                                labelSize = gfx.MeasureString(text, fontCalibri10Regular);
                                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, x0 - labelSize.Width / 2, y0 - 3);
                            }
                            x0 += m;
                            counter++;
                        }
                    }

                }
                // The shared legend and comment drawers run last, after the whole plan is on the
                // page.
                drawLegend(page, 2);
                drawComment(page);
            }
            catch
            {
            }
        }


    }
}
