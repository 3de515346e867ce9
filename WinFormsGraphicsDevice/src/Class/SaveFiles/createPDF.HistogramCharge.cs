/*
 * Draws one report section, a charge-per-time-window chart over a plan view of the holes, using
 * the shared `gfx`, `actualLine`, `text`, `size`, fonts and unit fields of the partial class.
 * `Histogram.getMic` supplies the full-scale charge (`mic`) and the holes to highlight. The bar
 * chart fills the top third of the space left on the page. The plan view, with those holes drawn
 * in red, sits in a box below it. A summary and a hole table sit to the right of the box, reusing
 * the box bottom `ih` and right edge `iw`. Any exception ends the section silently and keeps
 * whatever was already drawn.
 */
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Remoting;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Properties;
using XColor = PdfSharp.Drawing.XColor;
using XPen = PdfSharp.Drawing.XPen;
using static System.Net.Mime.MediaTypeNames;
using System.Windows;
using Microsoft.Xna.Framework;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
       

        /// <summary>
        /// Writes the heading at `actualLine` and advances that shared cursor, then lays out the
        /// rest of the section from it in page points (y grows downward).
        /// </summary>
        private void drawHistogramCharge(PdfPage page)
        {
            // The empty catch below swallows every exception, so a failure partway leaves a partly
            // drawn section with no message.
            try
            {
                //Histogram
                text = "Histogram per charge";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.05, actualLine);
                actualLine += 3;
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                actualLine += fontCalibri10Bold.GetHeight();
                // `mO.mic` is the value every bar height and the y-axis scale are divided by.
                // `mO.boreholes` are the holes shown in red and listed in the table. When it holds
                // no holes, only the heading is drawn.
                MicOptions mO = Histogram.getMic(Main, Main.MyVibrationOptions.timeWindow);
                if (mO.boreholes.Count == 0) { return; }
                double ix = 0; double iy = 0; double iw = 0; double ih = 0;//Define histogram sizes
                double histogramMulti;
                double histogramHeigth;
                double histogramWidth;
                //Report  average size
                ix = page.Width * 0.05;
                // The chart takes a third of the space between the cursor and 96% of the page
                // height. Example: with a height of 842 and `actualLine` 100, this gives (808.32 -
                // 100) / 3 = 236.1.
                histogramHeigth = ((page.Height * 0.96) - actualLine) / 3;
                histogramWidth = (page.Width * 0.90);
                // `iy` is the chart baseline (its bottom) and `ih` its top, which equals
                // `actualLine`. `iw` is the right edge at 95% of the page width.
                iy = actualLine + histogramHeigth;
                iw = ix + histogramWidth;
                ih = iy - histogramHeigth;
                // Five grid lines at 0 to 4 quarters of the height, labelled with 0 to 4 quarters
                // of `mic`.
                double vertShift = histogramHeigth / 4;

                //Maximun y scale
                double dashInt = mO.mic / 4;
                XPen dasHLine = new XPen(XColor.FromArgb(100, XColors.LightGray), 0.7)
                {
                    DashStyle = XDashStyle.Dot
                };
                for (int i = 0; i <= 4; i++)
                {
                    gfx.DrawLine(dasHLine, ix, iy - vertShift * i, iw, iy - vertShift * i);
                    // Labels are converted with `kilo2libra` when not metric, then right-aligned 3
                    // points left of the axis at 5%.
                    text = (string.Format("{0:0.0}", dashInt * i * (isMetric ? 1 : kilo2libra))) + "";
                    size = gfx.MeasureString(text, fontArial8Regular);
                    gfx.DrawString(text, fontArial8Regular, XBrushes.Black, page.Width * 0.05 - 3 - size.Width, iy - vertShift * i + size.Height / 2 - 1);
                }
                
                // Bars start at 6% and span 89% of the width, so the first bar sits just right of
                // the axis drawn at 5%.
                ix = page.Width * 0.06;
                histogramWidth = (page.Width * 0.89);
                //Report  final size
                double actualHeight = histogramHeigth;
                // Holes are sorted by detonating time, so `First()` below is the earliest hole and
                // the sweep can prune from the front.
                List<Borehole> borAllOrdered = Borehole.getAllHolesWithDeckSepareted(Main);
                if (borAllOrdered.Count > 0) { borAllOrdered = borAllOrdered.OrderBy(x => x.DetonatingTime).ToList(); }
                
                // `Max` and `Min` need a non-empty list. On an empty one they throw, and the catch
                // ends the section.
                double maximuTime = borAllOrdered.Max(x => x.DetonatingTime);
                double minimumTime = borAllOrdered.Min(x => x.DetonatingTime);
                double totalSpan = maximuTime - minimumTime;
                if (totalSpan <= 0) { totalSpan = 1; }
                // Bars are sized so that totalSpan one-ms steps fill 90% of the width, less a
                // one-point gap. With all holes at one time a 1 ms span is used. Example: a width
                // of 480 and a span of 200 ms gives 480*0.9/200 - 1 = 1.16, which is raised to 2.
                double bar_width = ((histogramWidth * 0.9) / (totalSpan)) - 1;
                if (bar_width < 2)
                {
                    bar_width = 2;
                }
                // The sweep below moves a window of `time_window` ms, half-open [t, t+window),
                // from the earliest time in 1 ms steps. Each step that holds holes draws one bar
                // of their summed charge.
                double actualTime = borAllOrdered.First().DetonatingTime;
                double time_window = Main.MyVibrationOptions.timeWindow;
                bool first = true;
                while (actualTime <= maximuTime)
                {
                    // A hole exactly at t+window falls in the next window, not this one.
                    if (borAllOrdered.Any(x => x.DetonatingTime >= actualTime && x.DetonatingTime < actualTime + time_window))
                    {
                        double toWindow = borAllOrdered.Where(x => x.DetonatingTime >= actualTime && x.DetonatingTime < actualTime + time_window).ToList().Sum(x => x.getChargeConsideringDeck);
                        if (toWindow > 0)
                        {
                            // Bar x is proportional to the window start. Example: with min 0, span
                            // 200 and width 480, a window at t = 50 starts at ix + 120.
                            double rectX = ix + (actualTime - minimumTime) / (totalSpan) * histogramWidth;
                            // Height is the share of `mic`, so a window summing to `mic` reaches
                            // the top grid line. Larger sums rise above it.
                            double rectY = iy - (actualHeight * toWindow / mO.mic);
                            // Only the first window whose sum lies within 0.01 of `mic` is drawn
                            // red (alpha 200). Every other bar is translucent orange, and `first`
                            // keeps later equal windows orange.
                            if (Math.Abs(toWindow - mO.mic) < 0.01 & first)
                            {
                                gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(200, 250, 0, 0)), rectX, rectY, bar_width, actualHeight * toWindow / mO.mic);
                                first = false;
                            }
                            else
                            {
                                gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(100, 242, 169, 40)), rectX, rectY, bar_width, actualHeight * toWindow / mO.mic);
                            }

                        }
                        actualTime += 1;
                        // Holes earlier than t can no longer enter [t, t+window). Pruning keeps
                        // only times at least t-window+1, which shrinks the list that `Any` and
                        // `Where` scan. Example: with window 8 and t = 10, holes before 3 are
                        // dropped.
                        borAllOrdered = borAllOrdered.Where(x => x.DetonatingTime >= actualTime - time_window + 1).ToList();
                    }
                    else
                    {
                        // The list is empty only after pruning removed every hole. Moving past
                        // `maximuTime` ends the loop.
                        if (borAllOrdered.Count == 0)
                        {
                            actualTime = maximuTime + 1;
                        }
                        else
                        {
                            double oldTime = actualTime;
                            // Jumps ahead to the first remaining hole's time minus window plus
                            // one. It always moves forward by at least 1 ms, so the loop cannot
                            // stall.
                            actualTime = borAllOrdered.First().DetonatingTime - time_window + 1;
                            if (actualTime < oldTime) { actualTime = oldTime + 1; }
                        }
                    }
                }



                //borders
                gfx.DrawLine(new XPen(XColors.Black, 1), page.Width * 0.05, iy, page.Width * 0.05, ih);
                // X axis along the baseline. The y axis above it runs from the baseline up to
                // `ih`.
                gfx.DrawLine(new XPen(XColors.Black, 1), page.Width * 0.05, iy, iw, iy);
                //time marker
                double difTime = (maximuTime - minimumTime) / 4;
                // Five labels at quarters of the time span, each read as "start to start+window".
                // Their centres step 22.5% of the page width from 6%.
                for (int i = 0; i < 5; i++)
                {
                    text = (string.Format("{0:0}", minimumTime + i * difTime)) + " to " + (string.Format("{0:0}", minimumTime + i * difTime + time_window));
                    size = gfx.MeasureString(text, fontArial8Regular);
                    gfx.DrawString(text, fontArial8Regular, XBrushes.Black, page.Width * 0.06 + i * 0.225 * page.Width - size.Width / 2, iy + fontArial8Regular.Height);
                }
                // The plan box starts 0.2 chart heights below the axis and takes 90% of the space
                // down to 96% of the page height. It spans 5% to 70% of the width.
                iy = iy+ 0.2* histogramHeigth;
                histogramHeigth = ((page.Height * 0.96) - iy) * 0.9;
                gfx.DrawLine(new XPen(XColors.Black, 1), page.Width * 0.05, iy, page.Width * 0.05, iy + histogramHeigth);
                gfx.DrawLine(new XPen(XColors.Black, 1), page.Width * 0.05, iy, page.Width * 0.7, iy);
                gfx.DrawLine(new XPen(XColors.Black, 1), page.Width * 0.05, iy + histogramHeigth, page.Width * 0.7, iy + histogramHeigth);
                gfx.DrawLine(new XPen(XColors.Black, 1), page.Width * 0.7, iy, page.Width * 0.7, iy + histogramHeigth);
                // `ih` now marks the box bottom, which the charge table at the right also uses as
                // its bottom.
                ih = iy + histogramHeigth;

                //-------------------------------TOP VIEW----------------------------------
                ix = page.Width * 0.05;
                // The plan view is drawn only when the terrain has more than one hole. The text
                // and table on the right are drawn either way.
                if (Main.getTerrain().BoreholesList.Count > 1)
                {
                    //Base vectors of the view
                    Vector3 baseX = Vector3.UnitX;
                    Vector3 baseY = Vector3.UnitY;
                    Vector3 baseZ = Vector3.UnitZ;
                    // With more than three holes and best-north on, the view axes follow the
                    // convex-hull pair with the largest max(|dx|, |dy|). Ties within 0.01 go to
                    // the pair with the smaller min(|dx|, |dy|), the one closest to axis-aligned.
                    if (Main.getTerrain().BoreholesList.Count > 3 && PrintOptions.useBestNorth)
                    {
                        List<Vector3> pos = Main.getTerrain().BoreholesList.Select(x => x.Position).ToList();
                        pos = ConvexHull.getPoly(pos); //convex points
                                                       //Best pair of points
                        int index1 = 0;
                        int index2 = 0;
                        double maxDist = -100000;
                        double minMinor = 1000000;
                        for (int i = 0; i < pos.Count - 1; i++)
                        {
                            for (int j = i + 1; j < pos.Count; j++)
                            {
                                Vector3 p1 = pos[i];
                                Vector3 p2 = pos[j];
                                // Both values are rounded to 3 decimals so that near-equal pairs
                                // compare as ties.
                                double dist1 = Math.Round(Math.Max(Math.Abs(p1.X - p2.X), Math.Abs(p1.Y - p2.Y)), 3);
                                double dist2 = Math.Round(Math.Min(Math.Abs(p1.X - p2.X), Math.Abs(p1.Y - p2.Y)), 3);
                                if (dist1 > maxDist)
                                {
                                    maxDist = dist1;
                                    index1 = i;
                                    index2 = j;
                                    minMinor = dist2;
                                }
                                else if (Math.Abs(dist1 - maxDist) < 0.01 && dist2 < minMinor)
                                {
                                    maxDist = dist1;
                                    index1 = i;
                                    index2 = j;
                                    minMinor = dist2;
                                }
                            }
                        }
                        // `baseX` is flattened to XY before it is normalized. `baseY` = UnitZ ×
                        // `baseX` is perpendicular in the plane. Example: `baseX` (1,0,0) gives
                        // `baseY` (0,1,0).
                        baseX = pos[index2] - pos[index1];
                        baseX.Z = 0;
                        baseX.Normalize();
                        baseY = Vector3.Cross(Vector3.UnitZ, baseX);
                        baseY.Normalize();
                        baseZ = Vector3.UnitZ;
                        // Each axis is flipped to keep a non-negative X (for `baseX`) or Y (for
                        // `baseY`) component, so the plan is not drawn mirrored or upside down
                        // against world axes.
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
                        // Otherwise, with more than three holes, both world axes are turned by the
                        // print azimuth. With two or three holes the world axes stay as they are.
                        baseX = Mathes.RotationXYbyAnyDegrees(baseX, Vector3.Zero, PrintOptions.printAzimuthValue);
                        baseY = Mathes.RotationXYbyAnyDegrees(baseY, Vector3.Zero, PrintOptions.printAzimuthValue);
                    }


                    double angleL = Mathes.angleBetweenVectors(Vector3.UnitY, baseY);
                    // North marker: a filled triangle near the box's top-left corner. Its tip lies
                    // 1.8% of the page width from `pI1` along `gNorth`, the reverse of `baseY` in
                    // XY. `pI3` is offset 0.25% sideways, and `pI1` itself is the third corner.
                    Vector3 gNorth = new Vector3(-baseY.X, -baseY.Y, 0);
                    gNorth.Normalize();
                    Vector3 pI1 = new Vector3((float)(page.Width * 0.07), (float)(iy + page.Width * 0.02), 0);
                    Vector3 pI2 = pI1 + gNorth * (float)(page.Width * 0.018);
                    Vector3 dirN = pI2 - pI1;
                    dirN.Normalize();
                    Vector3 dirP = Mathes.RotationXYbyAnyDegrees(dirN, Vector3.Zero, 90);
                    Vector3 pI3 = pI1 + dirP * (float)(page.Width * 0.0025);
                    Vector3 pI4 = pI1;
                    // Corners are cast to int, so the triangle snaps to whole points.
                    List<System.Drawing.Point> pointsG = new List<System.Drawing.Point>() { new System.Drawing.Point((int)pI2.X, (int)pI2.Y), new System.Drawing.Point((int)pI3.X, (int)pI3.Y), new System.Drawing.Point((int)pI4.X, (int)pI4.Y) };

                    gfx.DrawPolygon(new XSolidBrush(XColor.FromArgb(150, 0, 0, 0)), pointsG.Select(point => new XPoint(point.X, point.Y)).ToArray(), XFillMode.Alternate);


                    //Burden space rectangle ->get limits
                    List<Vector3> pos1 = Main.getTerrain().BoreholesList.Select(x => Mathes.getPointInNewBase(x.Position, new List<Vector3>() { baseX, baseY, baseZ })).ToList();
                    //Get toe pos for those whare angled
                    if (Main.getTerrain().BoreholesList.Any(x => x.Angle > 0))
                    {
                        // Toe positions of angled holes join the collars, so the extents cover
                        // where those holes end.
                        pos1.AddRange(Main.getTerrain().BoreholesList.Where(x => x.Angle > 0).Select(x => Mathes.getPointInNewBase(x.getToePosition(), new List<Vector3>() { baseX, baseY, baseZ })).ToList());
                    }


                    double diffX = pos1.Max(x => x.X) - pos1.Min(x => x.X);
                    double diffY = pos1.Max(x => x.Y) - pos1.Min(x => x.Y);
                    // When every point coincides, a width of 1 keeps the scale division finite.
                    if (diffX == 0 && diffY == 0)
                    {
                        diffX = 1;
                    }
                    // Despite its name, `min` holds the midpoint of the extents. Subtracting it
                    // centres the plan on `x_center`, `y_center`.
                    Vector3 min = new Vector3(pos1.Min(x => x.X) / 2 + pos1.Max(x => x.X) / 2, pos1.Min(x => x.Y) / 2 + pos1.Max(x => x.Y) / 2, 0);
                    //Set map in view, in circular
                    double x_center = page.Width * 0.375;
                    double y_center = iy + histogramHeigth / 2;
                    double radius = page.Width * 0.6;
                    double radi = histogramHeigth;
                    // Scale starts by fitting diffX to 60% of the page width, then shrinks by a
                    // factor that grows each pass (0.95, 0.94, ...) until the height fits in 90%
                    // of the box. If diffX is zero the scale is infinite (a single point, with diffY
                    // also zero, was given a diffX of 1 above); the factor then falls to zero and
                    // the scale is taken from the available height alone.
                    double scale = radius / diffX;
                    double resolution = 0.95;
                    // Example: diffX 100, diffY 80, width 595, box height 300. The first scale is
                    // 357/100 = 3.57, and 285.6 > 270. Next, 339.15 gives 3.39, and 271.3 > 270.
                    // Then 318.8 gives 3.19, and 255 fits.
                    while ((diffY * scale) > histogramHeigth * 0.9 && resolution > 0)
                    {
                        radius = radius * resolution;
                        radi = radi * resolution;
                        resolution -= 0.01;
                        scale = radius / diffX;
                    }
                    if (resolution <= 0)
                    {
                        scale = (histogramHeigth * 0.9) / diffY;
                    }

                    XColor color3 = XBrushes.Black.Color;
                    XColor color4 = XColor.FromArgb(50, color3.R, color3.G, color3.B);
                    // Every terrain hole is drawn faint black (alpha 50), with ghost holes drawn
                    // as an X. The radius is half the diameter times the zoom and the scale, never
                    // below 3 points.
                    foreach (Borehole hole in Main.getTerrain().BoreholesList)
                    {
                        color3 = XBrushes.Black.Color;
                        color4 = XColor.FromArgb(50, color3.R, color3.G, color3.B);

                        Vector3 pos = Mathes.getPointInNewBase(hole.Position, new List<Vector3>() { baseX, baseY, baseZ }) - min;
                        Vector3 posC = new Vector3((float)(pos.X * scale), (float)(pos.Y * scale), 0);
                        double x = x_center + posC.X;
                        double y = y_center - posC.Y;
                        double radiB = hole.Diameter / 2 * Main.getConfiguration().ZoomBoreholeDiameter * scale;
                        if (radiB < 3) { radiB = 3; }
                        if (hole.Type != Borehole.typeOfBorehole.Ghost)
                        {
                            gfx.DrawEllipse(new XSolidBrush(color4), x - radiB, y - radiB, 2d * radiB, 2d * radiB);
                        }
                        else
                        {
                            drawGhostX(x, y, radiB, gfx);
                        }

                        // The outline is drawn for every hole, ghosts included.
                        gfx.DrawEllipse(new XPen(XColors.Black, 0.5), x - radiB, y - radiB, 2d * radiB, 2d * radiB);
                    }
                    //in vs Out

                    foreach (Borehole hole in mO.boreholes)
                    {
                        // Highlighted holes are redrawn over the faint layer in red (alpha 150),
                        // with the same sizing rules.
                        color3 = XBrushes.Red.Color;
                        color4 = XColor.FromArgb(150, color3.R, color3.G, color3.B);

                        // Entries marked `IsTempUsedForDeck` are drawn at their parent hole's
                        // position, so the decks of one hole share one circle.
                        Vector3 pos = Mathes.getPointInNewBase(hole.IsTempUsedForDeck? hole.HoleFatherPosition : hole.Position, new List<Vector3>() { baseX, baseY, baseZ }) - min;
                        Vector3 posC = new Vector3((float)(pos.X * scale), (float)(pos.Y * scale), 0);
                        double x = x_center + posC.X;
                        double y = y_center - posC.Y;
                        double radiB = hole.Diameter / 2 * Main.getConfiguration().ZoomBoreholeDiameter * scale;
                        if (radiB < 3) { radiB = 3; }
                        if (hole.Type != Borehole.typeOfBorehole.Ghost)
                        {
                            gfx.DrawEllipse(new XSolidBrush(color4), x - radiB, y - radiB, 2d * radiB, 2d * radiB);
                        }
                        else
                        {
                            drawGhostX(x, y, radiB, gfx);
                        }

                        gfx.DrawEllipse(new XPen(XColors.Black, 0.5), x - radiB, y - radiB, 2d * radiB, 2d * radiB);
                        if (PrintOptions.printShowHoleId)
                        {
                            // Deck entries show the parent number. A label replaces the number
                            // only when the label option is on, the label is non-empty and the
                            // entry is not a deck entry.
                            text = hole.IsTempUsedForDeck? hole.HoleFatherNumber.ToString() : hole.Number.ToString();
                            if (PrintOptions.printUseLabel && hole.Label != "" && !hole.IsTempUsedForDeck)
                            {
                                text = hole.Label;
                            }
                            size = gfx.MeasureString((text), fontNumber);
                            // The id is centred just above the circle, in the print-preview number
                            // colour at alpha 120.
                            gfx.DrawString((text), fontNumber, new XSolidBrush(XColor.FromArgb(120, Main.PrintPreviewWindow.NumberColor.SelectedColor.R, Main.PrintPreviewWindow.NumberColor.SelectedColor.G, Main.PrintPreviewWindow.NumberColor.SelectedColor.B)), x - size.Width / 2, y - radiB - 1);
                        }

                    }
                }

                //histogram other info
                ix = page.Width * 0.7 + 10;
                // The window length is the difference of the two `minAndMaxTimeList` entries.
                text = "Time window: " + (mO.minAndMaxTimeList[1] - mO.minAndMaxTimeList[0]) + " ms";
                gfx.DrawString(text, fontArial10Regular, new XSolidBrush(XColors.Black), ix, iy);
                //mic
                text = "MIC: " + string.Format("{0:0.0}", mO.mic * (isMetric ? 1 : kilo2libra)) + (isMetric ? " Kg" : " Lb") + (mO.mic == 1 || mO.mic == 0 ? "" : "s");
                gfx.DrawString(text, fontArial10Regular, new XSolidBrush(XColors.Black), ix, iy + fontArial10Regular.Height);
                //time range
                text = "Between " + string.Format("{0:0}", mO.minAndMaxTimeListCharge[0]) + "ms (included) and " + string.Format("{0:0}", mO.minAndMaxTimeListCharge[1]) + "ms";
                gfx.DrawString(text, fontArial10Regular, new XSolidBrush(XColors.Black), ix, iy + fontArial10Regular.Height * 2);
                //number of holes
                text = "Number of holes: " + string.Format("{0:0}", mO.boreholes.Count.ToString());
                gfx.DrawString(text, fontArial10Regular, new XSolidBrush(XColors.Black), ix, iy + fontArial10Regular.Height * 3);
                //charge table
                iy = iy + fontArial10Regular.Height * 4.5;
                gfx.DrawLine(new XPen(XColors.Black, 1), ix, iy, iw, iy);
                gfx.DrawLine(new XPen(XColors.Black, 1), iw, iy, iw, ih);
                gfx.DrawLine(new XPen(XColors.Black, 1), ix, ih, iw, ih);
                gfx.DrawLine(new XPen(XColors.Black, 1), ix, iy, ix, ih);
                double difW = iw - ix;
                gfx.DrawLine(new XPen(XColors.Black, 1), ix + difW / 3, iy, ix + difW / 3, ih);
                gfx.DrawLine(new XPen(XColors.Black, 1), ix + difW / 3 * 2, iy, ix + difW / 3 * 2, ih);
                iy = iy + fontArial10Regular.Height * 1.5;
                //header
                text = "Number";
                size = gfx.MeasureString(text, fontArial10Regular);
                // `difW / 6` is the centre of a column, so each header is centred in its column.
                gfx.DrawString(text, fontArial10Regular, new XSolidBrush(XColors.Black), ix +   difW / 6 - size.Width / 2, iy - 2);
                
                text = "Det. Time";
                size = gfx.MeasureString(text, fontArial10Regular);
                gfx.DrawString(text, fontArial10Regular, new XSolidBrush(XColors.Black), ix + difW /2 - size.Width/2 , iy - 2);
                //charge
                text = "Charge";
                size = gfx.MeasureString(text, fontArial10Regular);
                gfx.DrawString(text, fontArial10Regular, new XSolidBrush(XColors.Black), iw - difW / 6 - size.Width / 2, iy - 2);
                
                iy = iy + fontArial10Regular.Height * 0.5;
                gfx.DrawLine(new XPen(XColors.Black, 1), ix, iy, iw, iy);
                // One row per highlighted hole, spaced by the 8-point font height. Columns are
                // number (the parent number for deck entries), detonating time ("-" when negative)
                // and charge.
                for (int i = 0; i < mO.boreholes.Count; i++)
                {
                    Borehole hole = mO.boreholes[i];
                    text = hole.IsTempUsedForDeck ? hole.HoleFatherNumber.ToString() : hole.Number.ToString();
                    size = gfx.MeasureString(text, fontArial8Regular);
                    gfx.DrawString(text, fontArial8Regular, new XSolidBrush(XColors.Black), ix + 2, iy + fontArial8Regular.Height * (i + 1) - 2);
                    text = hole.DetonatingTime >= 0 ? string.Format("{0:0}", hole.DetonatingTime) : "-";
                    size = gfx.MeasureString(text, fontArial8Regular);
                    gfx.DrawString(text, fontArial8Regular, new XSolidBrush(XColors.Black), ix + 2 + difW/3, iy + fontArial8Regular.Height * (i + 1)-2);
                    text = (string.Format("{0:0.0}", hole.getChargeConsideringDeck * (isMetric ? 1 : kilo2libra)));//Charge in kg or lb
                    size = gfx.MeasureString(text, fontArial8Regular);
                    gfx.DrawString(text, fontArial8Regular, new XSolidBrush(XColors.Black), ix + 2 + difW/3*2, iy + fontArial8Regular.Height * (i + 1) - 2);
                    
                    //Check if exceed the table, end foor loop
                    if (iy + fontArial8Regular.Height * (i + 2) - 2 > ih)
                    {
                        break;
                    }
                    gfx.DrawLine(new XPen(XColors.Black, 1) { DashStyle = XDashStyle.Dot }, ix, iy + fontArial8Regular.Height * (i + 1), iw, iy + fontArial8Regular.Height * (i + 1));
                }


            }
            catch
            {

            }
        }
        
    }
}
