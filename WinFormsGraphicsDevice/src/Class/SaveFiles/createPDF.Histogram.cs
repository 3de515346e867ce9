/*
 * Draws one PDF section for the holes returned by Histogram.getMic. It has three parts: a bar
 * chart counting how many holes fire in each sliding time window, a plan view of all holes with
 * the getMic holes overlaid in red, and a table of those holes with their number, time and charge.
 * drawHistogram works through fields shared across the partial class: the XGraphics gfx, the
 * scratch text and size values, the fonts, the options, and actualLine, the vertical cursor the
 * caller must set first. The window length comes from Main.MyVibrationOptions.timeWindow and is
 * used both by getMic and by the chart loop. Everything runs in one try block whose empty catch
 * ends drawing at the first exception, leaving what was already drawn on the page.
 */
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Controles;
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.SaveFiles;
using Point = System.Drawing.Point;
using Application = System.Windows.Forms.Application;
using ButtonItem = DevComponents.DotNetBar.ButtonItem;
using Control = System.Windows.Forms.Control;
using String = System.String;
using PointF = System.Drawing.PointF;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    /// <summary>
    /// Create PDF file from printPreview
    /// </summary>
    public partial class createPDF
    {
        #region Draw HISTOGRAM
        /// <summary>
        /// Layout runs down the page from actualLine. The chart takes one third of the height left
        /// above 96% of the page, and the plan view and table share 90% of what remains below it.
        /// actualLine is advanced only past the title.
        /// </summary>
        void drawHistogram(PdfPage page)
        {
            try
            {
                #region Title
                text = "Histogram per holes";
                // size keeps this title measurement until the grid loop, where its height offsets
                // the first label position.
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black,
                    page.Width * 0.05, actualLine);
                // The rule is drawn 3 points below the y where the title was written. The cursor
                // then moves one bold-font height further down.
                actualLine += 3;
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                actualLine += fontCalibri10Bold.GetHeight();
                #endregion
                #region Set MIC
                MicOptions mic = Histogram.getMic(Main, Main.MyVibrationOptions.timeWindow);
                // When getMic finds no boreholes, only the title is left on the page.
                if (mic.boreholes.Count == 0)
                {
                    return;
                }
                double x = 0, x2 = 0, heightLine = 0, width = 0, y = 0, y2 = 0;
                x = page.Width * 0.05;
                heightLine = (page.Height * 0.96 - actualLine) / 3; // 1/3 of potential heigth for histogram by holes;
                width = page.Width * 0.90;
                // Page y grows downward, so y is the chart's bottom axis and y2 = y - heightLine
                // is its top.
                y = actualLine + heightLine;
                x2 = x + width;
                y2 = y - heightLine;
                // Height of one hole on the count axis; a zero maxNumberOfHoles counts as 1.
                // Example: a 180-point chart with a maximum of 6 holes gives 30 points per hole.
                double heigth1HolePerStep = heightLine / (mic.maxNumberOfHoles > 0 ? mic.maxNumberOfHoles : 1);
                //Horizontal
                XPen pen2 = new XPen(XColor.FromArgb(100, XColors.LightGray), 0.7);
                pen2.DashStyle = XDashStyle.Dash;
                bool horLineText = true;
                double lastYText1 = y - heigth1HolePerStep * 1 + size.Height / 2 - 1;
                // One dashed grid line per hole count, from 1 up to the maximum (at least 1).
                for (int i = 1; i <= (mic.maxNumberOfHoles > 0 ? mic.maxNumberOfHoles : 1); i++)
                {
                    //Gride
                    gfx.DrawLine(pen2, x, y - heigth1HolePerStep * i, x2, y - heigth1HolePerStep * i);
                    //Text Horizontal
                    if (horLineText)
                    {
                        text = i.ToString();
                        size = gfx.MeasureString(text, fontArial8Regular);
                        // Labels are right-aligned 3 points left of the axis at 5% of the page
                        // width and shifted by half their height to sit on their line.
                        gfx.DrawString(text, fontArial8Regular, XBrushes.Black,
                            page.Width * 0.05 - 3 - size.Width, y - heigth1HolePerStep * i + size.Height / 2 - 1);
                    }
                    // The next line's label is suppressed when its position falls within 1.5 font
                    // heights of lastYText1. Otherwise lastYText1 moves to the current line i and
                    // the next label is drawn.
                    if (y - heigth1HolePerStep * (i + 1) + size.Height / 2 - 1 > lastYText1 - fontArial8Regular.Height * 1.5)
                    {
                        horLineText = false;
                    }
                    else { lastYText1 = y - heigth1HolePerStep * i + size.Height / 2 - 1; horLineText = true; }
                }

                // Bars use 6% to 95% of the page width, so they start just inside the axis drawn
                // at 5%.
                x = page.Width * 0.06;
                width = page.Width * 0.89;
                double heightLineForHole = heightLine / (mic.maxNumberOfHoles > 0 ? mic.maxNumberOfHoles : 1);
                // Bars count the entries of getAllHolesWithDeckSepareted. They are sorted by
                // DetonatingTime so First() is the earliest. If the list is empty, Max below
                // throws and the catch ends the section.
                List<Borehole> bhSorted = Borehole.getAllHolesWithDeckSepareted(Main);
                if (bhSorted.Count > 0)
                {
                    bhSorted = bhSorted.OrderBy(h => h.DetonatingTime).ToList();
                }
                /* Draw Rec */
                double timeMax = bhSorted.Max(h => h.DetonatingTime);
                double timeMin = bhSorted.Min(h => h.DetonatingTime);
                double timeLength = timeMax - timeMin;
                if (timeLength <= 0) { timeLength = 1; }
                // Bar width comes from 90% of the chart width over the time span, minus 1 for a
                // gap. Example: 500 units of width over 250 ms gives 0.9*500/250-1 = 0.8, raised
                // to the 2 minimum. If every hole fires at the same time, a 1 ms span is used.
                double recWidth = width * 0.9 / timeLength - 1;
                if (recWidth < 2) { recWidth = 2; }
                // The first window starts at the earliest detonation time, which equals timeMin.
                double actualTime = bhSorted.First().DetonatingTime;
                double holesWindow = Main.MyVibrationOptions.timeWindow;
                bool firstRecPerfomed = true;
                // Each pass tests the half-open window [actualTime, actualTime + holesWindow).
                // Example, 8 ms window, holes at 0, 3 and 20: start 0 counts two holes and starts
                // 1 to 3 count one each. Starts 4 to 12 are empty and advance 1 ms at a time,
                // because the 0 ms hole still heads the list. Starts 13 to 20 count the 20 ms
                // hole, and actualTime 21 ends the loop.
                while (actualTime <= timeMax)
                {
                    if (bhSorted.Any(h => h.DetonatingTime >= actualTime && h.DetonatingTime < actualTime + holesWindow))
                    {
                        int numberOfHoles = bhSorted.Where(h => h.DetonatingTime >= actualTime && h.DetonatingTime < actualTime + holesWindow).ToList().Count;
                        if (numberOfHoles > 0)
                        {
                            // Despite its name this is the bar's left x: the window start mapped
                            // linearly onto the chart width. Example: times 0 to 200 over 500
                            // points put a 50 ms start at x + 125.
                            var width1hole = x + (actualTime - timeMin) / timeLength * width;
                            // Top of the bar; its height is the hole count times the per-hole
                            // height.
                            var height1hole = y - heightLineForHole * numberOfHoles;
                            // Only the first window whose count equals the number of getMic holes,
                            // and is above 1, is red. Later equal windows and all others are
                            // translucent orange.
                            if (numberOfHoles == mic.boreholesMicByHole.Count && numberOfHoles > 1 && firstRecPerfomed)
                            {

                                gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(200, 250, 0, 0)), width1hole, height1hole, recWidth, heightLineForHole * numberOfHoles);
                                firstRecPerfomed = false;
                            }
                            else
                            {
                                gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(100, 242, 169, 40)), width1hole, height1hole, recWidth, heightLineForHole * numberOfHoles);
                            }
                        }
                        // After a window with holes the start moves 1 ms. Holes firing before
                        // actualTime - holesWindow + 1 are dropped. This is the only place the
                        // list shrinks.
                        actualTime += 1;
                        bhSorted = bhSorted.Where(h => h.DetonatingTime >= actualTime - holesWindow + 1).ToList();
                    }
                    else if (bhSorted.Count == 0)
                    {
                        // An emptied list ends the loop by pushing actualTime past timeMax.
                        actualTime = timeMax + 1;
                    }
                    else
                    {
                        var lastDetTime = actualTime;
                        // Jump to the earliest window start that still contains the first
                        // remaining hole.
                        actualTime = bhSorted.First().DetonatingTime - holesWindow + 1;
                        // That hole may lie behind the cursor, because empty windows do not prune.
                        // The start then moves just 1 ms forward, so windows are never revisited.
                        if (actualTime < lastDetTime) { actualTime = lastDetTime + 1; }
                    }
                }
                /* Draw black axe*/
                gfx.DrawLine(new XPen(XColors.Black, 1), page.Width * 0.05, y, page.Width * 0.05, y2);
                // Axes are drawn after the bars so they stay on top.
                gfx.DrawLine(new XPen(XColors.Black, 1), page.Width * 0.05, y, x2, y);

                /* Text to divide holes */
                double increment = (timeMax - timeMin) / 4;
                // Five labels at quarters of the time span, each reading "start to start + window"
                // rounded to whole ms. They are centred at 6% + i × 22.5% of the page width, so
                // the last sits at 96%. Example: 0 to 200 ms with an 8 ms window gives "0 to 8",
                // "50 to 58" … "200 to 208".
                for (int i = 0; i < 5; i++)
                {
                    text = string.Format("{0:0}", timeMin + i * increment) + " to " + string.Format("{0:0}", timeMin + i * increment + holesWindow);
                    size = gfx.MeasureString(text, fontArial8Regular);
                    gfx.DrawString(text, fontArial8Regular, XBrushes.Black,
                        page.Width * 0.06 + i * (0.225) * page.Width - size.Width / 2, y + fontArial8Regular.Height);
                }
                #endregion
                #region Draw AOP
                // The plan frame starts 20% of the chart height below the chart axis, leaving room
                // for the time labels. It spans 5% to 70% of the page width.
                y += 0.2 * heightLine;
                heightLine = (page.Height * 0.96 - y) * 0.9;
                gfx.DrawLine(new XPen(XColors.Black, 1), page.Width * 0.05, y, page.Width * 0.05, y + heightLine);
                gfx.DrawLine(new XPen(XColors.Black, 1), page.Width * 0.05, y, page.Width * 0.7, y);
                gfx.DrawLine(new XPen(XColors.Black, 1), page.Width * 0.05, y + heightLine, page.Width * 0.7, y + heightLine);
                gfx.DrawLine(new XPen(XColors.Black, 1), page.Width * 0.7, y, page.Width * 0.7, y + heightLine);
                // y2 now marks the frame bottom and is reused as the table bottom; x2 keeps the
                // chart's right edge at 95%.
                y2 = y + heightLine;
                x = page.Width * 0.05;
                // The plan view, north arrow and red holes are drawn only when the terrain has
                // more than one borehole. The frame and the data column are drawn either way.
                if (Main.getTerrain().BoreholesList.Count > 1)
                {
                    Vector3 baseX = Vector3.UnitX;
                    Vector3 baseY = Vector3.UnitY;
                    Vector3 baseZ = Vector3.UnitZ;
                    // With more than three holes and useBestNorth, the x axis follows an edge of
                    // the convex hull of the collar positions.
                    if (Main.getTerrain().BoreholesList.Count > 3 && PrintOptions.useBestNorth)
                    {
                        var listOfVector = Main.getTerrain().BoreholesList.Select(h => h.Position).ToList();
                        listOfVector = ConvexHull.getPoly(listOfVector);
                        int selectedI = 0;
                        int selectedJ = 0;
                        double maxDist = -100000;
                        double minHigher = 1000000;
                        // Picks the hull pair with the largest max(|dx|, |dy|). Ties within 0.01
                        // go to the pair with the smaller min(|dx|, |dy|), the one closer to a
                        // grid axis. Example: hull (0,0), (10,2), (10,10): the first two pairs tie
                        // at 10, and (0,0)–(10,2) wins with 2 against 10.
                        for (int i = 0; i < listOfVector.Count - 1; i++)
                        {
                            for (int j = i + 1; j < listOfVector.Count; j++)
                            {
                                Vector3 v1 = listOfVector[i];
                                Vector3 v2 = listOfVector[j];
                                double maxD = Math.Round(Math.Max(Math.Abs(v1.X - v2.X), Math.Abs(v1.Y - v2.Y)), 3);
                                double minD = Math.Round(Math.Min(Math.Abs(v1.X - v2.X), Math.Abs(v1.Y - v2.Y)), 3);
                                if (maxD > maxDist)
                                {
                                    maxDist = maxD;
                                    selectedI = i;
                                    selectedJ = j;
                                    minHigher = minD;
                                }
                                else if (Math.Abs(maxD - maxDist) < 0.01 && minD < minHigher)
                                {
                                    maxDist = maxD;
                                    selectedI = i;
                                    selectedJ = j;
                                    minHigher = minD;
                                }
                            }
                        }

                        // The chosen edge is flattened to the XY plane, and baseY is made
                        // perpendicular to it through UnitZ × baseX. Each is then flipped if
                        // needed so baseX has a non-negative x part and baseY a non-negative y
                        // part.
                        baseX = listOfVector[selectedJ] - listOfVector[selectedI];
                        baseX.Z = 0;
                        baseX.Normalize();
                        baseY = Vector3.Cross(Vector3.UnitZ, baseX);
                        baseY.Normalize();
                        baseZ = Vector3.UnitZ;
                        if (baseX.X < 0) { baseX *= -1; }
                        if (baseY.Y < 0) { baseY *= -1; }
                    }
                    else if (Main.getTerrain().BoreholesList.Count > 3)
                    {
                        // Without best north, more than three holes rotate the unit axes by
                        // printAzimuthValue. With two or three holes the unit axes stay unchanged.
                        baseX = Mathes.RotationXYbyAnyDegrees(baseX, Vector3.Zero, PrintOptions.printAzimuthValue);
                        baseY = Mathes.RotationXYbyAnyDegrees(baseY, Vector3.Zero, PrintOptions.printAzimuthValue);
                    }
                    double angBX = Mathes.angleBetweenVectors(Vector3.UnitY, baseY);

                    // The arrow points along -baseY in page coordinates, where y grows downward.
                    // With unrotated axes it therefore points up the page.
                    Vector3 dirArrow = new Vector3(-baseY.X, -baseY.Y, 0);
                    dirArrow.Normalize();
                    Vector3 arrowP3 = new Vector3((float)(page.Width * 0.07), (float)(y + page.Width * 0.02), 0);
                    Vector3 arrowP1 = arrowP3 + dirArrow * (float)(page.Width * 0.018);
                    Vector3 dirArrowN = arrowP1 - arrowP3; dirArrowN.Normalize();
                    Vector3 dirArrowNN = Mathes.RotationXYbyAnyDegrees(dirArrowN, Vector3.Zero, 90);
                    // P2 is offset sideways from the base by 0.25% of the page width, giving a
                    // thin triangle. All three points are truncated to whole units through
                    // System.Drawing.Point.
                    Vector3 arrowP2 = arrowP3 + dirArrowNN * (float)(page.Width * 0.0025);

                    List<System.Drawing.Point> Vs = new List<Point>
                        {
                            new Point((int)arrowP1.X, (int)arrowP1.Y),
                            new Point((int)arrowP2.X, (int)arrowP2.Y),
                            new Point((int)arrowP3.X, (int)arrowP3.Y),
                        };

                    gfx.DrawPolygon(new XSolidBrush(XColor.FromArgb(150, 0, 0, 0)),
                        Vs.Select(point => new XPoint(point.X, point.Y)).ToArray(), XFillMode.Alternate);

                    //Change to vectors
                    List<Vector3> listV3 = Main.getTerrain().BoreholesList
                        .Select(h => Mathes.getPointInNewBase(h.Position, new List<Vector3> { baseX, baseY, baseZ })).ToList();
                    //Add to toe
                    if (Main.getTerrain().BoreholesList.Any(h => h.Angle > 0))
                    {
                        // Toes of angled holes are added only to the extents, so the scale leaves
                        // room for them. Only collars are drawn below.
                        listV3.AddRange(Main.getTerrain().BoreholesList.Where(h => h.Angle > 0).Select(h =>
                        Mathes.getPointInNewBase(h.getToePosition(), new List<Vector3> { baseX, baseY, baseZ })).ToList());
                    }

                    var pW = listV3.Max(v => v.X) - listV3.Min(v => v.X);
                    var pH = listV3.Max(v => v.Y) - listV3.Min(v => v.Y);
                    // A single point in both directions would leave no scale, so pW becomes 1.
                    if (pW == 0 && pH == 0)
                    {
                        pW = 1;
                    }
                    // Centre of the bounding box. Subtracting it from each point puts that centre
                    // at (xSize, ySize), the middle of the frame: 37.5% is halfway between 5% and
                    // 70%.
                    Vector3 medium = new Vector3(listV3.Min(v => v.X) / 2 + listV3.Max(v => v.X) / 2,
                        listV3.Min(v => v.Y) / 2 + listV3.Max(v => v.Y) / 2,
                        0);
                    double xSize = page.Width * 0.375, ySize = y + heightLine / 2;
                    double width2 = page.Width * 0.6;
                    double height2 = heightLine;
                    // Scale fills 60% of the page width. When every point shares one x, pW is zero
                    // and the scale is taken from the height once the loop below runs out.
                    double resize = width2 / pW;
                    double zoomOut = 0.95;

                    // Shrinks the drawing while its height exceeds 90% of the frame. Each pass
                    // multiplies by a factor 0.01 smaller than the last. Example: 100 × 100
                    // extents, a 360-point width2 and a 200-point frame give 360 → 342 → 321.5 … →
                    // 176.4 after eight passes, so resize is 1.764.
                    while (pH * resize > heightLine * 0.9 && zoomOut > 0)
                    {
                        width2 *= zoomOut;
                        height2 *= zoomOut;
                        zoomOut -= 0.01;
                        resize = width2 / pW;
                    }
                    if (zoomOut <= 0)
                    {
                        resize = (heightLine * 0.9) / pH;
                    }

                    #region Draw Holes
                    // Every hole is first drawn as a faint black disc. The getMic holes are then
                    // redrawn over it in translucent red.
                    int transparencyBH = 50;
                    XColor baseColor = XBrushes.Black.Color;

                    XColor colorBHZone = XColor.FromArgb(transparencyBH, baseColor.R, baseColor.G, baseColor.B);
                    foreach (var bh in Main.getTerrain().BoreholesList)
                    {
                        int transparencyBHLocal = 50;
                        XColor baseColorLocal = XBrushes.Black.Color;
                        colorBHZone = XColor.FromArgb(transparencyBHLocal, baseColorLocal.R, baseColorLocal.G, baseColorLocal.B);

                        // Points are moved into the chosen base and centred. y is subtracted when
                        // drawn, because page y grows downward.
                        Vector3 holePRT = Mathes.getPointInNewBase(bh.Position, new List<Vector3> { baseX, baseY, baseZ }) - medium;
                        Vector3 holePBig = new Vector3((float)(holePRT.X * resize), (float)(holePRT.Y * resize), 0);

                        double x1 = xSize + holePBig.X;
                        double y1 = ySize - holePBig.Y;
                        // Radius follows hole diameter, the configured zoom and the plan scale,
                        // with a 3-point minimum. Example: diameter 0.1, zoom 10 and resize 3 give
                        // 1.5, raised to 3.
                        double r = bh.Diameter / 2 * Main.getConfiguration().ZoomBoreholeDiameter * resize;
                        if (r < 3)
                        {
                            r = 3;
                        }

                        if (bh.Type != Borehole.typeOfBorehole.Ghost)
                        {
                            gfx.DrawEllipse(new XSolidBrush(colorBHZone), x1 - r, y1 - r, 2 * r, 2 * r);
                        }
                        else
                        {
                            drawGhostX(x1, y1, r, gfx);
                        }
                        // The black outline is drawn for ghost and normal holes alike.
                        gfx.DrawEllipse(new XPen(XColors.Black, 0.5), x1 - r, y1 - r, 2 * r, 2 * r);

                    }
                    #endregion
                    #region Draw Mic Holes
                    foreach (var hole in mic.boreholesMicByHole)
                    {
                        transparencyBH = 150;
                        baseColor = XBrushes.Red.Color;

                        colorBHZone = XColor.FromArgb(transparencyBH, baseColor.R, baseColor.G, baseColor.B);
                        // Deck entries are placed at their father hole's position, so they overlay
                        // that hole's collar.
                        Vector3 holePRT = Mathes.getPointInNewBase(!hole.IsTempUsedForDeck ? hole.Position : hole.HoleFatherPosition, new List<Vector3> { baseX, baseY, baseZ }) - medium;
                        Vector3 holePBig = new Vector3((float)(holePRT.X * resize), (float)(holePRT.Y * resize), 0);

                        double x1 = xSize + holePBig.X;
                        double y1 = ySize - holePBig.Y;
                        double r = hole.Diameter / 2 * Main.getConfiguration().ZoomBoreholeDiameter * resize;
                        if (r < 3)
                        {
                            r = 3;
                        }

                        if (hole.Type != Borehole.typeOfBorehole.Ghost)
                        {
                            gfx.DrawEllipse(new XSolidBrush(colorBHZone), x1 - r, y1 - r, 2 * r, 2 * r);
                        }
                        else
                        {
                            drawGhostX(x1, y1, r, gfx);
                        }
                        gfx.DrawEllipse(new XPen(XColors.Black, 0.5), x1 - r, y1 - r, 2 * r, 2 * r);

                        // Draw number of hole
                        if (!PrintOptions.printShowHoleId) continue;
                        // Deck entries show their father's number. A non-empty Label replaces the
                        // number only for non-deck holes, and only when printUseLabel is set.
                        text = Convert.ToString(hole.IsTempUsedForDeck ? hole.HoleFatherNumber : hole.Number);
                        if (PrintOptions.printUseLabel && hole.Label != "" && !hole.IsTempUsedForDeck)
                        {
                            text = hole.Label;
                        }
                        size = gfx.MeasureString(text, fontNumber);
                        // The id uses the preview's number colour at alpha 120, centred
                        // horizontally and ending just above the circle.
                        gfx.DrawString(text, fontNumber, new XSolidBrush(XColor.FromArgb(120, Main.PrintPreviewWindow.NumberColor.SelectedColor.R, Main.PrintPreviewWindow.NumberColor.SelectedColor.G, Main.PrintPreviewWindow.NumberColor.SelectedColor.B)),
                            x1 - size.Width / 2, y1 - r - 1);

                    }

                    #endregion
                }


                #endregion
                #region Data Mic
                // The data column starts 10 points right of the plan frame.
                x = page.Width * 0.7 + 10;
                // The window length is the difference of the two minAndMaxTimeList values. The
                // next line states that the start is included.
                text = "Time window: " + (mic.minAndMaxTimeList[1] - mic.minAndMaxTimeList[0]).ToString() + " ms";
                gfx.DrawString(text, fontArial10Regular, new XSolidBrush(XColors.Black),
                         x, y + fontArial10Regular.Height);
                text = "Between " + string.Format("{0:0}", mic.minAndMaxTimeList[0]) + "ms (included) and " + string.Format("{0:0}", mic.minAndMaxTimeList[1]) + "ms";
                gfx.DrawString(text, fontArial10Regular, new XSolidBrush(XColors.Black),
                         x, y + fontArial10Regular.Height * 2);
                text = "Number of holes: " + string.Format("{0:0}", mic.boreholesMicByHole.Count.ToString());
                gfx.DrawString(text, fontArial10Regular, new XSolidBrush(XColors.Black),
                         x, y + fontArial10Regular.Height * 3);
                // The table runs from here down to the plan frame's bottom, y2, and right to x2 at
                // 95% of the page width.
                y += fontArial10Regular.Height * 4.5;
                gfx.DrawLine(new XPen(XColors.Black, 1), x, y, x2, y);
                gfx.DrawLine(new XPen(XColors.Black, 1), x2, y, x2, y2);
                gfx.DrawLine(new XPen(XColors.Black, 1), x, y2, x2, y2);
                gfx.DrawLine(new XPen(XColors.Black, 1), x, y, x, y2);

                width = x2 - x;
                // Two dividers split the table into three equal columns: number, detonation time
                // and charge.
                gfx.DrawLine(new XPen(XColors.Black, 1), x + width / 3, y, x + width / 3, y2);
                gfx.DrawLine(new XPen(XColors.Black, 1), x + width / 3 * 2, y, x + width / 3 * 2, y2);

                y += fontArial10Regular.Height * 1.5;

                text = "Number";
                size = gfx.MeasureString(text, fontArial10Regular);
                gfx.DrawString(text, fontArial10Regular, new XSolidBrush(XColors.Black),
                            x + width / 6 - size.Width / 2, y - 2);
                text = "Det. Time";
                size = gfx.MeasureString(text, fontArial10Regular);
                gfx.DrawString(text, fontArial10Regular, new XSolidBrush(XColors.Black),
                             x + width / 2 - size.Width / 2, y - 2);
                text = "Charge";
                size = gfx.MeasureString(text, fontArial10Regular);
                gfx.DrawString(text, fontArial10Regular, new XSolidBrush(XColors.Black),
                             x2 - width / 6 - size.Width / 2, y - 2);

                y += fontArial10Regular.Height * 0.5;

                gfx.DrawLine(new XPen(XColors.Black, 1), x, y, x2, y);
                // The list stored on mic is replaced by a copy ordered by Number, the entry's own
                // number even for decks.
                mic.boreholesMicByHole = mic.boreholesMicByHole.OrderBy(h => h.Number).ToList();
                for (int i = 0; i < mic.boreholesMicByHole.Count; i++)
                {
                    Borehole item = mic.boreholesMicByHole[i];


                    text = Convert.ToString(item.IsTempUsedForDeck ? item.HoleFatherNumber : item.Number);
                    size = gfx.MeasureString(text, fontArial8Regular);
                    gfx.DrawString(text, fontArial8Regular, new XSolidBrush(XColors.Black),
                             x + 2, y + fontArial8Regular.Height * (i + 1) - 2);


                    // Negative detonation times print as "-".
                    text = item.DetonatingTime >= 0 ? string.Format("{0:0}", item.DetonatingTime) : "-";
                    size = gfx.MeasureString(text, fontArial8Regular);
                    gfx.DrawString(text, fontArial8Regular, new XSolidBrush(XColors.Black),
                             x + 2 + width / 3, y + fontArial8Regular.Height * (i + 1) - 2);
                    // Charge is shown with one decimal and multiplied by kilo2libra unless
                    // isMetric.
                    text = string.Format("{0:0.0}", item.getChargeConsideringDeck * (isMetric ? 1 : kilo2libra));
                    size = gfx.MeasureString(text, fontArial8Regular);
                    gfx.DrawString(text, fontArial8Regular, new XSolidBrush(XColors.Black),
                                 x + 2 + width / 3 * 2, y + fontArial8Regular.Height * (i + 1) - 2);
                    // Rows stop once the next one would pass the frame bottom. The row that
                    // triggers the stop gets no dashed separator.
                    if (y + fontArial8Regular.Height * (i + 2) - 2 > y2) { break; }
                    gfx.DrawLine(new XPen(XColors.Black, 1) { DashStyle = XDashStyle.Dash },
                        x, y + fontArial8Regular.Height * (i + 1),
                        x2, y + fontArial8Regular.Height * (i + 1));
                }
                #endregion
            }
            catch { }
        }
        #endregion
    }
}
