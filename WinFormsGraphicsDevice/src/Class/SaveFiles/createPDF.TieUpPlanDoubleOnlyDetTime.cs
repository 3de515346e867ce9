/*
 * Draws the tie-up plan on one PDF page: boreholes, surface connections with arrowheads,
 * electronic path links and detonation time labels, plus optional contours, crest and toe lines,
 * zones, points, a coordinate grid and a scale bar. It works through createPDF members shared
 * across the partial class: it draws with gfx, uses text and size as scratch values, and advances
 * actualLine by 3. A plane basis is chosen first, and then the extent of the shown points fixes
 * basePoint and scale. Every later layer maps its points through those values, so that order must
 * hold. Any exception ends the drawing silently and keeps whatever is already on the page.
 */
using Microsoft.Xna.Framework;
using NGenerics.DataStructures.Mathematical;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Security;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Xml.Linq;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using Borehole = WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        //TIE-UP
        private void drawTieUpPlanDoubleOnlyDetTime(PdfPage page)
        {
            // Every later step sits inside this block. Because the catch at the end is empty, an
            // exception anywhere stops the rest of the page without any report, and drawLegend and
            // drawComment are skipped with it. One example is a borehole type that has no stemming
            // colour entry.
            try
            {
                try
                {
                    // prepareAll is called first so that the later reads of
                    // Main.EditPath.Connections come after it. Any exception it raises is
                    // swallowed by its own catch, and drawing carries on.
                    if (Main.EditPath != null)
                    {
                        Main.EditPath.prepareAll();
                    }
                }
                catch
                {

                }

                // With no boreholes nothing at all is drawn, not even the title or the frame, and
                // actualLine is left untouched.
                if (Main.getTerrain().BoreholesList.Count < 1)
                {
                    return;
                }

                // The translated title is drawn at the current actualLine. size is overwritten
                // here and again later, so it carries no value from one step to the next.
                text = "Tie-up Plan";
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.05, actualLine);

                // The frame top sits 3 points below the title baseline. actualLine stays advanced,
                // so all later clipping, centring and grid tests treat this line as the frame's
                // top edge.
                actualLine += 3;
                // These four lines form the plot frame. Its left and right edges are at 5% and 95%
                // of page width, and its bottom is at 96% of page height less two Calibri 8 line
                // heights. That bottom expression recurs throughout as the lower limit for
                // clipping and layout.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);

                // The unit axes are the fallback basis. They stay in use whenever there are three
                // or fewer boreholes, whatever the print options say.
                Vector3 baseX = Vector3.UnitX;
                Vector3 baseY = Vector3.UnitY;
                Vector3 baseZ = Vector3.UnitZ;



                //Best North
                if (Main.getTerrain().BoreholesList.Count > 3 && PrintOptions.useBestNorth)
                {
                    // Only the borehole positions pass through ConvexHull.getPoly before the pair
                    // search below, and that search is quadratic in the list length. Crest, toe,
                    // zone and point positions are appended afterwards in full, so with those
                    // options on the list can grow well beyond the hull.
                    List<Vector3> basepoints = Main.getTerrain().BoreholesList.Select(x => x.Position).ToList();
                    basepoints = ConvexHull.getPoly(basepoints);
                    if (PrintOptions.crestAndToe)
                    {
                        basepoints.AddRange(Main.getTerrain().CrestAndToe.Crest);
                        basepoints.AddRange(Main.getTerrain().CrestAndToe.Toe);
                    }
                    if (PrintOptions.printZones)
                    {
                        for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                        {
                            GeometricalZone zone = Main.getTerrain().GeometricalZone[i];
                            basepoints.AddRange(zone.Drawpoints.Select(x => x.sphere.Position).ToList());
                        }
                    }

                    if (PrintOptions.printPoints)
                    {
                        for (int i = 0; i < Main.getTerrain().GeometricalPoints.Count; i++)
                        {
                            DrawPoint point = Main.getTerrain().GeometricalPoints[i];
                            basepoints.Add(point.sphere.Position);
                        }

                    }

                    // The pair search keeps the two indices whose separation has the largest
                    // max(|dx|, |dy|), the longest axis-aligned span. A start value of -100000
                    // means the very first comparison is always taken.
                    int indexSmallest = 0;
                    int indexBigest = 0;

                    double smallestValue = -100000;
                    double smallestValueOther = 1000000;
                    // The outer loop stops one short of the end, but the inner loop covers every
                    // index, so every unordered pair is still compared. A point compared with
                    // itself scores zero, so a self-pair is kept only if every pair scores zero.
                    for (int i = 0; i < basepoints.Count - 1; i++)
                    {
                        for (int other = 0; other < basepoints.Count; other++)
                        {
                            Vector3 current = basepoints[i];
                            Vector3 otherValue = basepoints[other];
                            // Both measures are rounded to three decimals. Example with points
                            // (0,0), (10,0) and (10,3): the pair (0,0)-(10,0) scores 10 with a
                            // minor span of 0, and (0,0)-(10,3) also scores 10 with a minor span
                            // of 3.
                            double currentValue = Math.Round(Math.Max(Math.Abs(current.X - otherValue.X), Math.Abs(current.Y - otherValue.Y)), 3);
                            double otherSmall = Math.Round(Math.Min(Math.Abs(current.X - otherValue.X), Math.Abs(current.Y - otherValue.Y)), 3);
                            if (currentValue > smallestValue)
                            {
                                smallestValue = currentValue;
                                indexSmallest = i;
                                indexBigest = other;
                                smallestValueOther = otherSmall;
                            }
                            else if (Math.Abs(currentValue - smallestValue) < 0.01)
                            {
                                // When two pairs tie within 0.01 on the major span, the pair with
                                // the smaller minor span wins, which favours the pair lying
                                // closest to an axis. In the example above (0,0)-(10,0) keeps the
                                // win, so baseX comes out as (1,0).
                                if (otherSmall < smallestValueOther)
                                {
                                    smallestValue = currentValue;
                                    indexSmallest = i;
                                    indexBigest = other;
                                    smallestValueOther = otherSmall;
                                }
                            }
                        }

                    }

                    // baseX runs from the first winning point to the second, so its sign depends
                    // on the order of iteration. The flips below settle the sign.
                    baseX = basepoints[indexBigest] - basepoints[indexSmallest];
                    // Z is dropped before normalising, so the basis stays horizontal and height
                    // differences cannot shorten baseX.
                    baseX.Z = 0;
                    baseX.Normalize();

                    // Crossing UnitZ with baseX gives baseX turned +90° in the XY plane. Normalising
                    // keeps it a unit vector, so scale stays in map units per point.
                    baseY = Vector3.Cross(Vector3.UnitZ, baseX);
                    baseY.Normalize();
                    baseZ = Vector3.UnitZ;


                    // baseY is (-baseX.Y, baseX.X, 0), so baseY.Y always has the same sign as
                    // baseX.X. The two tests therefore agree, and both vectors flip together,
                    // which keeps the pair right-handed. Example: baseX (-0.6,0.8) gives baseY
                    // (-0.8,-0.6), and both flip, to (0.6,-0.8) and (0.8,0.6).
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
                    // Without best north, the unit X and Y axes are turned by printAzimuthValue
                    // through RotationXYbyAnyDegrees, and baseZ stays UnitZ. This branch also
                    // needs more than three boreholes, so small layouts ignore the azimuth.
                    baseX = Mathes.RotationXYbyAnyDegrees(baseX, Vector3.Zero, PrintOptions.printAzimuthValue);
                    baseY = Mathes.RotationXYbyAnyDegrees(baseY, Vector3.Zero, PrintOptions.printAzimuthValue);

                }
                //drawreference:
                Vector3 rectangleselectedvetor = new Vector3(-baseY.X, -baseY.Y, 0);
                // The north arrow points along baseY negated, taken as a page direction, and page
                // y grows downward. With the unit basis this is (0,-1), straight up the page. The
                // same vector orients the grid later.
                rectangleselectedvetor.Normalize();
                // The arrow's tail sits 5% of page height to the right of the frame's left edge
                // and 5% of page height below the frame top. Its tip lies a further 3% of page
                // height along the north direction.
                Vector3 p1 = new Vector3((float)(page.Width * 0.05 + page.Height * 0.05), (float)(actualLine + page.Height * 0.05), 0);
                Vector3 p2 = p1 + rectangleselectedvetor * (float)(page.Height * 0.03);
                Vector3 p2p1 = p2 - p1;
                p2p1.Normalize();
                // p3 and p4 lie 0.2% of page height either side of the tail, on the perpendicular.
                // The filled triangle is therefore a narrow spike that tapers to the tip p2.
                Vector3 perpen = Mathes.RotationXYbyAnyDegrees(p2p1, Vector3.Zero, 90);
                Vector3 p3 = p1 + perpen * (float)(page.Height * 0.002);
                Vector3 p4 = p1 - perpen * (float)(page.Height * 0.002);
                // Converting through System.Drawing.Point truncates each corner to whole points
                // before the XPoint is built, so the arrow snaps to integer positions.
                List<System.Drawing.Point> destinationPoints = new List<System.Drawing.Point> { new System.Drawing.Point((int)p2.X, (int)p2.Y), new System.Drawing.Point((int)p3.X, (int)p3.Y), new System.Drawing.Point((int)p4.X, (int)p4.Y) };
                gfx.DrawPolygon(XBrushes.Black, destinationPoints.Select(point => new XPoint(point.X, point.Y)).ToArray(), XFillMode.Alternate);
                text = "N";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                // The N is centred horizontally on the tip, and its drawing position is one point
                // above the tip.
                Vector3 t1 = p2 + new Vector3((float)(-size.Width / 2), -1, 0);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, t1.X, t1.Y);
                // allvectors collects every position that may appear on the plan, already in the
                // chosen basis. It is used only to find the extent and the centre for scaling, and
                // is never drawn.
                List<Vector3> allvectors = Main.getTerrain().BoreholesList.Select(x => Mathes.getPointInNewBase(x.Position, new List<Vector3> { baseX, baseY, baseZ })).ToList();

                if (PrintOptions.crestAndToe)
                {
                    allvectors.AddRange(Main.getTerrain().CrestAndToe.Crest.Select(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ })).ToList());
                    allvectors.AddRange(Main.getTerrain().CrestAndToe.Toe.Select(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ })).ToList());
                }

                if (PrintOptions.printZones)
                {
                    for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                    {
                        GeometricalZone zone = Main.getTerrain().GeometricalZone[i];
                        allvectors.AddRange(zone.Drawpoints.Select(x => Mathes.getPointInNewBase(x.sphere.Position, new List<Vector3> { baseX, baseY, baseZ })).ToList());
                    }
                }

                if (PrintOptions.printPoints)
                {
                    allvectors.AddRange(Main.getTerrain().GeometricalPoints.Select(x => x.sphere.Position).ToList().Select(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ })).ToList());
                }

                // A nonzero selection is a 1-based index into GeometricalZone, which is why
                // masterCombobox - 1 is used throughout. Zero means no zone restriction.
                int masterCombobox = Main.getComboBoxExZonesToBePrinted();
                Vector3 minZoneX = new Vector3();
                Vector3 minZoneY = new Vector3();
                Vector3 maxZoneX = new Vector3();
                Vector3 maxZoneY = new Vector3();

                if (masterCombobox != 0)
                {
                    // The extremes are taken in rotated coordinates and only then moved to the
                    // rotated base. The filter box built from them is therefore the zone's
                    // extremes in the rotated frame.
                    minZoneX = Main.getTerrain().GeometricalZone[masterCombobox - 1].Drawpoints.Select(x => x.sphere.Position).OrderBy(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ }).X).First();
                    minZoneY = Main.getTerrain().GeometricalZone[masterCombobox - 1].Drawpoints.Select(x => x.sphere.Position).OrderBy(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ }).Y).First();
                    maxZoneX = Main.getTerrain().GeometricalZone[masterCombobox - 1].Drawpoints.Select(x => x.sphere.Position).OrderByDescending(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ }).X).First();
                    maxZoneY = Main.getTerrain().GeometricalZone[masterCombobox - 1].Drawpoints.Select(x => x.sphere.Position).OrderByDescending(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ }).Y).First();

                    // Each extreme is one of the zone's draw points, so each edge of the box
                    // passes through an actual vertex.
                    minZoneX = Mathes.getPointInNewBase(minZoneX, new List<Vector3> { baseX, baseY, baseZ });
                    minZoneY = Mathes.getPointInNewBase(minZoneY, new List<Vector3> { baseX, baseY, baseZ });
                    maxZoneX = Mathes.getPointInNewBase(maxZoneX, new List<Vector3> { baseX, baseY, baseZ });
                    maxZoneY = Mathes.getPointInNewBase(maxZoneY, new List<Vector3> { baseX, baseY, baseZ });


                    // Points outside the selected zone's box in the rotated frame are dropped, so
                    // the plan zooms in on that zone.
                    allvectors = allvectors.Where(x => x.X >= minZoneX.X && x.X <= maxZoneX.X && x.Y >= minZoneY.Y && x.Y <= maxZoneY.Y).ToList();
                    // If fewer than three points remain, the zone's four extreme points are added.
                    // The extent then still covers the zone's box, and the list is never empty for
                    // the Max and Min calls below.
                    if (allvectors.Count < 3)
                    {
                        allvectors.AddRange(new List<Vector3> { minZoneX, minZoneY, maxZoneX, maxZoneY });
                    }
                }

                // xsize and ysize are the extents of the shown points in basis units.
                double xsize = allvectors.Max(x => x.X) - allvectors.Min(x => x.X);
                double ysize = allvectors.Max(x => x.Y) - allvectors.Min(x => x.Y);
                // When every point coincides, both extents are zero, and setting xsize to 1 keeps
                // the width-based scale finite.
                if (xsize == 0 && ysize == 0)
                {
                    xsize = 1;
                }
                // basePoint is the centre of the bounding box. Every drawn point is shifted by it,
                // so that this centre lands on (px, py).
                Vector3 basePoint = new Vector3((allvectors.Min(x => x.X) / 2) + (allvectors.Max(x => x.X) / 2), (allvectors.Min(x => x.Y) / 2) + (allvectors.Max(x => x.Y) / 2), 0);

                // px is the horizontal centre of the page. py is the midpoint between the frame
                // top, actualLine, and the frame bottom, so the plan is centred within the frame.
                double px = page.Width * 0.5;
                double py = ((page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2) / 2) + (actualLine / 2);
                // The first scale fills 95% of the frame width, which is 90% of page width.
                // Example: a width of 595 and an xsize of 100 give 595*0.9*0.95/100 ≈ 5.09 points
                // per unit.
                double scale = page.Width * 0.9 * 0.95 / xsize;

                // If the height then overflows, the width factor drops from 0.94 in steps of 0.01.
                // The limit is the space from the frame top to the bottom limit, less 5% of page
                // height. Example: xsize 100, ysize 150 and an available height of 500 need
                // 150*5.355*s ≤ 500, so the loop stops at s ≈ 0.62, with scale ≈ 3.32 and height ≈
                // 498.
                double scalechanger = 0.94;
                while (ysize * scale > page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - page.Height * 0.05 - actualLine && scalechanger > 0)
                {
                    scale = (page.Width * 0.9) * scalechanger / xsize;
                    scalechanger -= 0.01;
                }
                // If even a factor near 0.01 still overflows, the factor has run out, and scale is
                // set directly so that ysize exactly fills the available height.
                if (scalechanger <= 0)
                {
                    scale = (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - page.Height * 0.05 - actualLine) / ysize;
                }


                // Terrain contours are drawn first, so everything else sits on top of them. A
                // segment is drawn only when both of its ends fall strictly inside the frame, so a
                // segment that crosses the edge disappears whole instead of being cut.
                if (PrintOptions.contourLines)
                {
                    XPen shadownpen = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                    shadownpen.DashStyle = XDashStyle.Solid;
                    for (int i = 0; i < Main.getTerrain().IsolinesTerrain.Count; i++)
                    {
                        // The vertex list is walked in steps of four, and only the first two
                        // vertices of each group form the drawn segment. c + 1 is read without a
                        // bound check, so every group must hold at least two vertices.
                        for (int c = 0; c < Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal.Count; c += 4)
                        {
                            Vector3 v1 = Mathes.getPointInNewBase(Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal[c].Position, new List<Vector3> { baseX, baseY, baseZ }) - basePoint;
                            Vector3 v2 = Mathes.getPointInNewBase(Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal[c + 1].Position, new List<Vector3> { baseX, baseY, baseZ }) - basePoint;
                            Vector3 v1Scale = new Vector3((float)(v1.X * scale), (float)(v1.Y * scale), 0);
                            Vector3 v2Scale = new Vector3((float)(v2.X * scale), (float)(v2.Y * scale), 0);

                            // Every layer uses this page mapping: x = px + X*scale and y = py -
                            // Y*scale, so basis Y grows upward on the page. Example: X 10 and Y 4
                            // relative to basePoint, at scale 5, give (px+50, py-20).
                            double v1px = px + v1Scale.X;
                            double v1py = py - v1Scale.Y;
                            double v2px = px + v2Scale.X;
                            double v2py = py - v2Scale.Y;

                            if (v1px > page.Width * 0.05 && v1px < page.Width * 0.95 && v2px > page.Width * 0.05 && v2px < page.Width * 0.95 && v1py > actualLine && v1py < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 && v2py > actualLine && v2py < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2)
                            {
                                gfx.DrawLine(shadownpen, v1px, v1py, v2px, v2py);

                            }

                        }
                    }
                }

                if (PrintOptions.crestAndToe)
                {
                    // Crest and toe are open polylines that join consecutive points. The loop runs
                    // Count-1 times, so a list with zero or one point draws nothing. Each segment
                    // is clipped the same way as the contours.
                    for (int i = 0; i < Main.getTerrain().CrestAndToe.Crest.Count - 1; i++)
                    {
                        Vector3 v1;
                        Vector3 v2;
                        v1 = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Crest[i], new List<Vector3> { baseX, baseY, baseZ }) - basePoint;
                        v2 = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Crest[i + 1], new List<Vector3> { baseX, baseY, baseZ }) - basePoint;
                        Vector3 v1Scale = new Vector3((float)(v1.X * scale), (float)(v1.Y * scale), 0);
                        Vector3 v2Scale = new Vector3((float)(v2.X * scale), (float)(v2.Y * scale), 0);

                        double v1px = px + v1Scale.X;
                        double v1py = py - v1Scale.Y;
                        double v2px = px + v2Scale.X;
                        double v2py = py - v2Scale.Y;

                        if (v1px > page.Width * 0.05 && v1px < page.Width * 0.95 && v2px > page.Width * 0.05 && v2px < page.Width * 0.95 && v1py > actualLine && v1py < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 && v2py > actualLine && v2py < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2)
                        {
                            // Crest segments are red at alpha 120 and toe segments blue at alpha
                            // 120, each one point wide.
                            gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Red.R, XColors.Red.G, XColors.Red.B), 1), v1px, v1py, v2px, v2py);
                        }


                    }
                    for (int i = 0; i < Main.getTerrain().CrestAndToe.Toe.Count - 1; i++)
                    {
                        Vector3 v1;
                        Vector3 v2;

                        v1 = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Toe[i], new List<Vector3> { baseX, baseY, baseZ }) - basePoint;
                        v2 = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Toe[i + 1], new List<Vector3> { baseX, baseY, baseZ }) - basePoint;

                        Vector3 v1Scale = new Vector3((float)(v1.X * scale), (float)(v1.Y * scale), 0);
                        Vector3 v2Scale = new Vector3((float)(v2.X * scale), (float)(v2.Y * scale), 0);

                        double v1px = px + v1Scale.X;
                        double v1py = py - v1Scale.Y;
                        double v2px = px + v2Scale.X;
                        double v2py = py - v2Scale.Y;

                        if (v1px > page.Width * 0.05 && v1px < page.Width * 0.95 && v2px > page.Width * 0.05 && v2px < page.Width * 0.95 && v1py > actualLine && v1py < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 && v2py > actualLine && v2py < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2)
                        {
                            gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Blue.R, XColors.Blue.G, XColors.Blue.B), 1), v1px, v1py, v2px, v2py);
                        }
                    }
                }

                // Timing isolines use the same four-vertex stepping and clipping as the terrain
                // contours. Each takes its colour from its own isoline, at alpha 100 and half a
                // point wide.
                if (PrintOptions.timeIsolines)
                {
                    for (int i = 0; i < Main.getTerrain().Isolines.Count; i++)
                    {
                        for (int c = 0; c < Main.getTerrain().Isolines[i].VertexPositionColorNormal.Count; c += 4)
                        {
                            Vector3 v1 = Mathes.getPointInNewBase(Main.getTerrain().Isolines[i].VertexPositionColorNormal[c].Position, new List<Vector3> { baseX, baseY, baseZ }) - basePoint;
                            Vector3 v2 = Mathes.getPointInNewBase(Main.getTerrain().Isolines[i].VertexPositionColorNormal[c + 1].Position, new List<Vector3> { baseX, baseY, baseZ }) - basePoint;

                            Vector3 v1Scale = new Vector3((float)(v1.X * scale), (float)(v1.Y * scale), 0);
                            Vector3 v2Scale = new Vector3((float)(v2.X * scale), (float)(v2.Y * scale), 0);

                            double v1px = px + v1Scale.X;
                            double v1py = py - v1Scale.Y;
                            double v2px = px + v2Scale.X;
                            double v2py = py - v2Scale.Y;

                            XPen xp = new XPen(XColor.FromArgb(100, Main.getTerrain().Isolines[i].Color.R,
                                Main.getTerrain().Isolines[i].Color.G, Main.getTerrain().Isolines[i].Color.B), 0.5);
                            xp.DashStyle = XDashStyle.Solid;
                            if (v1px > page.Width * 0.05 && v1px < page.Width * 0.95 && v2px > page.Width * 0.05 && v2px < page.Width * 0.95 && v1py > actualLine && v1py < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 && v2py > actualLine && v2py < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2)
                            {
                                gfx.DrawLine(xp, v1px, v1py, v2px, v2py);

                            }

                        }
                    }
                }

                // used gathers the rectangles of connector time labels already placed, so that
                // later labels can shrink to avoid them.
                List<System.Drawing.RectangleF> used = new List<System.Drawing.RectangleF>();
                // types maps each borehole type to its stemming colour. A borehole whose type is
                // missing from it makes First throw below, which ends the page through the outer
                // catch.
                List<typeOfBoreholeAndColorOfStemming> types = Main.getConfiguration().getDefaultBoreholesStemmingColor();

                List<Borehole.Borehole> boreholesall = Main.getTerrain().BoreholesList;
                // With a zone selected, a borehole is kept only if its position lies inside the
                // polygon of the zone's draw points.
                if (masterCombobox != 0)
                {
                    List<Vector3> pointsToSelectedZone = Main.getTerrain().GeometricalZone[masterCombobox - 1].Drawpoints.Select(x => x.sphere.Position).ToList();
                    boreholesall = boreholesall.Where(x => Mathes.VerifyIfPointIsInsidePolygon(pointsToSelectedZone, x.Position)).ToList();
                }

                List<Connection> connectionsall = Main.getTerrain().ListConnections;
                // A connection is kept when either of its ends lies inside the zone. A link that
                // crosses the zone boundary is therefore still drawn, out to a borehole that is
                // not itself drawn.
                if (masterCombobox != 0)
                {
                    List<Vector3> pointsToSelectedZone = Main.getTerrain().GeometricalZone[masterCombobox - 1].Drawpoints.Select(x => x.sphere.Position).ToList();
                    connectionsall = connectionsall.Where(x => Mathes.VerifyIfPointIsInsidePolygon(pointsToSelectedZone, x.Borehole1.Position) || Mathes.VerifyIfPointIsInsidePolygon(pointsToSelectedZone, x.Borehole2.Position)).ToList();
                }

                foreach (Borehole.Borehole b in boreholesall)
                {
                    Vector3 Point = Mathes.getPointInNewBase(b.Position, new List<Vector3> { baseX, baseY, baseZ }) - basePoint;
                    Vector3 newPos = new Vector3((float)(Point.X * scale), (float)(Point.Y * scale), 0);
                    double x = px + newPos.X;
                    double y = py - newPos.Y;
                    // The drawn radius is half the diameter, times the configured diameter zoom,
                    // the map scale and the preview window's hole zoom, so holes grow with the
                    // plan scale.
                    double r = b.Diameter / 2 * (float)Main.getConfiguration().ZoomBoreholeDiameter * scale * Main.PrintPreviewWindow.ZoomHole;

                    Microsoft.Xna.Framework.Color color = types.First(rr => rr.type == b.Type).color;

                    // When the electronic path is printed and this borehole belongs to any path
                    // connection, its fill takes the colour of the first such connection in place
                    // of its type colour.
                    if (Main.EditPath.Connections.Any(cp => cp.b1.Number == b.Number || cp.b2.Number == b.Number) && PrintOptions.printElectronicPath)
                    {
                        Microsoft.Xna.Framework.Color ct = Main.EditPath.Connections.First(cp => cp.b1.Number == b.Number || cp.b2.Number == b.Number).color;
                        gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(100, ct.R, ct.G, ct.B)), (float)x - r, (float)y - r, 2 * r, 2 * r);
                    }
                    else
                    {
                        // A ghost borehole gets the drawGhostX mark in place of a filled disc.
                        // Every hole still receives the dotted black outline below.
                        if (b.Type != Borehole.Borehole.typeOfBorehole.Ghost)
                        {
                            gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(100, color.R, color.G, color.B)), (float)x - r, (float)y - r, 2 * r, 2 * r);
                        }
                        else
                        {
                            drawGhostX(x, y, r, gfx);
                        }
                    }

                    gfx.DrawEllipse(new XPen(XColors.Black, 0.5) { DashStyle = XDashStyle.Dot }, (float)x - r, (float)y - r, 2 * r, 2 * r);
                }


                // Surface connections are straight lines from Borehole1 to Borehole2, with an
                // arrowhead at the Borehole2 end.
                for (int i = 0; i < connectionsall.Count; i++)
                {
                    Vector3 Point1 = Mathes.getPointInNewBase(connectionsall[i].Borehole1.Position, new List<Vector3> { baseX, baseY, baseZ }) - basePoint;
                    Vector3 Point2 = Mathes.getPointInNewBase(connectionsall[i].Borehole2.Position, new List<Vector3> { baseX, baseY, baseZ }) - basePoint;
                    Vector3 newPoint1 = new Vector3((float)(Point1.X * scale), (float)(Point1.Y * scale), 0);
                    Vector3 newPoint2 = new Vector3((float)(Point2.X * scale), (float)(Point2.Y * scale), 0);

                    // diff is the unit direction in scaled plan space. Negating its Y turns it
                    // into a page direction, where y grows downward, to match the page points
                    // computed below.
                    Vector3 diff = (newPoint2 - newPoint1);

                    diff.Normalize();

                    diff = new Vector3(diff.X, -diff.Y, 0);
                    // left is diff turned a quarter turn. It gives the sideways offset for the two
                    // barbs of the arrowhead.
                    Vector3 left = Mathes.RotationXYbyAnyDegrees(diff, Vector3.Zero, 90);
                    left.Normalize();
                    Vector3 midpoint = new Vector3((float)px, (float)py, 0);

                    // Both ends are placed with the same page mapping as the boreholes: the page
                    // centre plus the scaled offset, with Y negated.
                    Vector3 point1curved = midpoint + new Vector3(newPoint1.X, -newPoint1.Y, 0);
                    Vector3 point2curved = midpoint + new Vector3(newPoint2.X, -newPoint2.Y, 0);

                    Microsoft.Xna.Framework.Color colorDraw = connectionsall[i].Detonator.Color;
                    XColor lineColor = XColor.FromArgb(colorDraw.R, colorDraw.G, colorDraw.B);

                    // Each link is drawn twice: a black line one point wide, under a half-point
                    // line in the detonator colour, both at alpha 50. The result is a coloured
                    // line with a dark edge.
                    gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), point1curved.X, point1curved.Y, point2curved.X, point2curved.Y);
                    gfx.DrawLine(new XPen(XColor.FromArgb(50, lineColor.R, lineColor.G, lineColor.B), 0.5), point1curved.X, point1curved.Y, point2curved.X, point2curved.Y);


                    // The arrowhead is 0.5 map units long and 0.2 map units wide, scaled to the
                    // page. It is clamped below at 0.5% and 0.2% of page height, and above at 15
                    // and 6 points. Example: scale 5 gives 2.5 by 1.0, which becomes 4.21 by 1.68
                    // on an 842-point page; scale 40 gives 20, capped at 15 by 6.
                    double arrowSize = 0.5 * scale;
                    double arrowSizeSmall = 0.2 * scale;
                    if (arrowSize < page.Height * 0.005)
                    {
                        arrowSize = page.Height * 0.005;
                        arrowSizeSmall = page.Height * 0.002;
                    }
                    if (arrowSize > 15)
                    {
                        arrowSize = 15;
                        arrowSizeSmall = 6;
                    }
                    // Each barb starts arrowSize back from the Borehole2 end along the line and
                    // arrowSizeSmall to one side. Both barbs are drawn to the end point in the
                    // same two-layer style as the line.
                    Vector3 pA = point2curved - (diff * (float)arrowSize) + (left * (float)arrowSizeSmall);
                    Vector3 pB = point2curved - (diff * (float)arrowSize) - (left * (float)arrowSizeSmall);
                    gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), pA.X, pA.Y, point2curved.X, point2curved.Y);
                    gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), pB.X, pB.Y, point2curved.X, point2curved.Y);

                    gfx.DrawLine(new XPen(XColor.FromArgb(50, lineColor.R, lineColor.G, lineColor.B), 0.5), pA.X, pA.Y, point2curved.X, point2curved.Y);
                    gfx.DrawLine(new XPen(XColor.FromArgb(50, lineColor.R, lineColor.G, lineColor.B), 0.5), pB.X, pB.Y, point2curved.X, point2curved.Y);


                }

                if (connectionsall.Count > 0 && PrintOptions.printLegend)
                {
                    // The legend has one entry per distinct detonator name among the shown
                    // connections, in first-seen order. Copies from getCopy are taken first, and
                    // templ keeps the first copy found for each name.
                    List<Detonator> legendsList = connectionsall.Select(x => x.Detonator.getCopy()).ToList();
                    List<string> conName = legendsList.Select(x => x.Name).Distinct().ToList();


                    List<Detonator> templ = new List<Detonator>();
                    for (int i = 0; i < conName.Count; i++)
                    {
                        templ.Add(legendsList.First(x => x.Name == conName[i]));
                    }



                    // Legend entries start at 20% of page width, on a row placed 10 points plus
                    // one Calibri 10 line above the frame bottom. The path legend and the scale
                    // bar use the same row height.
                    double currentXPosition = page.Width * 0.20;
                    double currentYPosition = page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - 10 - fontCalibri10Regular.GetHeight();

                    for (int i = 0; i < templ.Count; i++)
                    {
                        Detonator act = templ[i];

                        gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), currentXPosition, currentYPosition, currentXPosition + 30, currentYPosition);
                        gfx.DrawLine(new XPen(XColor.FromArgb(50, act.Color.R, act.Color.G, act.Color.B), 0.5), currentXPosition, currentYPosition, currentXPosition + 30, currentYPosition);
                        // Each entry shows a 30-point sample line and a circle holding the surface
                        // time. The {0:0} format rounds a fractional time to a whole number, so
                        // 17.6 becomes 18.
                        string msgCharge = string.Format("{0:0}", act.TimeSurface);
                        XFont f = new XFont("Arial", 7, XFontStyleEx.Regular, options);
                        XSize measurMain = gfx.MeasureString(msgCharge, f);
                        // The circle's radius is 60% of the larger side of the text, so the text
                        // always fits inside. Example: text 10 by 7 points gives a radius of 6 and
                        // a 12-point circle.
                        double distan = Math.Max(measurMain.Width, measurMain.Height) / 2 * 1.2;
                        gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(50, act.Color.R, act.Color.G, act.Color.B)), currentXPosition + 30, currentYPosition - distan, 2 * distan, 2 * distan);
                        gfx.DrawEllipse(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 0.5), currentXPosition + 30, currentYPosition - distan, 2 * distan, 2 * distan);

                        gfx.DrawString(msgCharge, f, new XSolidBrush(XColor.FromArgb(120, XColors.Black.R, XColors.Black.G, XColors.Black.B)),
       currentXPosition + 30 + distan - measurMain.Width / 2, currentYPosition + measurMain.Height / 3.5);
                        // The next entry starts after the line, the circle and a 10-point gap.
                        // With a radius of 6 that is 30 + 12 + 10 = 52 points further on.
                        currentXPosition += 30 + 2 * distan + 10;
                        // Entries stop once the next one would cross 80% of the page width,
                        // estimated from this entry's circle size plus a margin. Any remaining
                        // names are left out.
                        if (currentXPosition + 30 + 4 * distan > page.Width * 0.8)
                        {
                            break;
                        }
                    }

                }
                // Electronic path links are drawn only when path printing is on, at least one
                // borehole has an electronic in-hole detonator, and the edit path holds
                // connections.
                if ((Main.getTerrain().BoreholesList.Any(x => x.InholeDetonator != null)) && PrintOptions.printElectronicPath)
                {
                    if (Main.getTerrain().BoreholesList.Where(x => x.InholeDetonator != null).Any(x => x.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic) && Main.EditPath.Connections.Count > 0)
                    {
                        // Path connections are grouped by PathLabel in first-seen order. Each
                        // group is drawn and then given one legend entry.
                        List<string> createdBy = Main.EditPath.Connections.Select(x => x.PathLabel).Distinct().ToList();
                        double currentXPosition = page.Width * 0.25;
                        bool pathLegendFull = false;

                        for (int i = 0; i < createdBy.Count; i++)
                        {
                            List<connectionPath> alltheconnectionFor = Main.EditPath.Connections.Where(x => x.PathLabel == createdBy[i]).ToList();

                            for (int lll = 0; lll < alltheconnectionFor.Count; lll++)
                            {
                                // With a zone selected, a path link is drawn only if either of its
                                // ends lies inside the zone polygon, which matches the filter on
                                // surface connections. The polygon list is rebuilt for every link.
                                if (masterCombobox != 0)
                                {
                                    List<Vector3> pos = Main.getTerrain().GeometricalZone[masterCombobox - 1].Drawpoints.Select(x => x.sphere.Position).ToList();
                                    if (Mathes.VerifyIfPointIsInsidePolygon(pos, alltheconnectionFor[lll].b1.Position) || Mathes.VerifyIfPointIsInsidePolygon(pos, alltheconnectionFor[lll].b2.Position))
                                    {
                                        // The geometry and the two-layer styling match the surface
                                        // connections. The colour comes from the path connection,
                                        // and the arrowhead marks b2.
                                        Vector3 Point1 = Mathes.getPointInNewBase(alltheconnectionFor[lll].b1.Position, new List<Vector3> { baseX, baseY, baseZ }) - basePoint;
                                        Vector3 Point2 = Mathes.getPointInNewBase(alltheconnectionFor[lll].b2.Position, new List<Vector3> { baseX, baseY, baseZ }) - basePoint;
                                        Vector3 newPoint1 = new Vector3((float)(Point1.X * scale), (float)(Point1.Y * scale), 0);
                                        Vector3 newPoint2 = new Vector3((float)(Point2.X * scale), (float)(Point2.Y * scale), 0);

                                        Vector3 diff = (newPoint2 - newPoint1);

                                        diff.Normalize();

                                        diff = new Vector3(diff.X, -diff.Y, 0);
                                        Vector3 left = Mathes.RotationXYbyAnyDegrees(diff, Vector3.Zero, 90);
                                        left.Normalize();
                                        Vector3 midpoint = new Vector3((float)px, (float)py, 0);

                                        Vector3 point1curved = midpoint + new Vector3(newPoint1.X, -newPoint1.Y, 0);
                                        Vector3 point2curved = midpoint + new Vector3(newPoint2.X, -newPoint2.Y, 0);

                                        XColor lineColor = XColor.FromArgb(alltheconnectionFor[lll].color.R, alltheconnectionFor[lll].color.G, alltheconnectionFor[lll].color.B);

                                        gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), point1curved.X, point1curved.Y, point2curved.X, point2curved.Y);
                                        gfx.DrawLine(new XPen(XColor.FromArgb(50, lineColor.R, lineColor.G, lineColor.B), 0.5), point1curved.X, point1curved.Y, point2curved.X, point2curved.Y);


                                        double arrowSize = 0.5 * scale;
                                        double arrowSizeSmall = 0.2 * scale;
                                        if (arrowSize < page.Height * 0.005)
                                        {
                                            arrowSize = page.Height * 0.005;
                                            arrowSizeSmall = page.Height * 0.002;
                                        }
                                        if (arrowSize > 15)
                                        {
                                            arrowSize = 15;
                                            arrowSizeSmall = 6;
                                        }
                                        Vector3 pA = point2curved - (diff * (float)arrowSize) + (left * (float)arrowSizeSmall);
                                        Vector3 pB = point2curved - (diff * (float)arrowSize) - (left * (float)arrowSizeSmall);
                                        gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), pA.X, pA.Y, point2curved.X, point2curved.Y);
                                        gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), pB.X, pB.Y, point2curved.X, point2curved.Y);

                                        gfx.DrawLine(new XPen(XColor.FromArgb(50, lineColor.R, lineColor.G, lineColor.B), 0.5), pA.X, pA.Y, point2curved.X, point2curved.Y);
                                        gfx.DrawLine(new XPen(XColor.FromArgb(50, lineColor.R, lineColor.G, lineColor.B), 0.5), pB.X, pB.Y, point2curved.X, point2curved.Y);
                                    }
                                }
                                else
                                {
                                    // With no zone selected, every link in the group is drawn,
                                    // with the same geometry as in the zone branch.
                                    Vector3 Point1 = Mathes.getPointInNewBase(alltheconnectionFor[lll].b1.Position, new List<Vector3> { baseX, baseY, baseZ }) - basePoint;
                                    Vector3 Point2 = Mathes.getPointInNewBase(alltheconnectionFor[lll].b2.Position, new List<Vector3> { baseX, baseY, baseZ }) - basePoint;
                                    Vector3 newPoint1 = new Vector3((float)(Point1.X * scale), (float)(Point1.Y * scale), 0);
                                    Vector3 newPoint2 = new Vector3((float)(Point2.X * scale), (float)(Point2.Y * scale), 0);

                                    Vector3 diff = (newPoint2 - newPoint1);

                                    diff.Normalize();

                                    diff = new Vector3(diff.X, -diff.Y, 0);
                                    Vector3 left = Mathes.RotationXYbyAnyDegrees(diff, Vector3.Zero, 90);
                                    left.Normalize();
                                    Vector3 midpoint = new Vector3((float)px, (float)py, 0);

                                    Vector3 point1curved = midpoint + new Vector3(newPoint1.X, -newPoint1.Y, 0);
                                    Vector3 point2curved = midpoint + new Vector3(newPoint2.X, -newPoint2.Y, 0);

                                    XColor lineColor = XColor.FromArgb(alltheconnectionFor[lll].color.R, alltheconnectionFor[lll].color.G, alltheconnectionFor[lll].color.B);

                                    gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), point1curved.X, point1curved.Y, point2curved.X, point2curved.Y);
                                    gfx.DrawLine(new XPen(XColor.FromArgb(50, lineColor.R, lineColor.G, lineColor.B), 0.5), point1curved.X, point1curved.Y, point2curved.X, point2curved.Y);


                                    double arrowSize = 0.5 * scale;
                                    double arrowSizeSmall = 0.2 * scale;
                                    if (arrowSize < page.Height * 0.005)
                                    {
                                        arrowSize = page.Height * 0.005;
                                        arrowSizeSmall = page.Height * 0.002;
                                    }
                                    if (arrowSize > 15)
                                    {
                                        arrowSize = 15;
                                        arrowSizeSmall = 6;
                                    }
                                    Vector3 pA = point2curved - (diff * (float)arrowSize) + (left * (float)arrowSizeSmall);
                                    Vector3 pB = point2curved - (diff * (float)arrowSize) - (left * (float)arrowSizeSmall);
                                    gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), pA.X, pA.Y, point2curved.X, point2curved.Y);
                                    gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), pB.X, pB.Y, point2curved.X, point2curved.Y);

                                    gfx.DrawLine(new XPen(XColor.FromArgb(50, lineColor.R, lineColor.G, lineColor.B), 0.5), pA.X, pA.Y, point2curved.X, point2curved.Y);
                                    gfx.DrawLine(new XPen(XColor.FromArgb(50, lineColor.R, lineColor.G, lineColor.B), 0.5), pB.X, pB.Y, point2curved.X, point2curved.Y);

                                }

                            }


                            // Once the row fills, later path groups are still drawn but get no
                            // legend entry.
                            if (pathLegendFull)
                            {
                                continue;
                            }
                            // Path legend entries begin at 25% of page width, on the same row
                            // height as the detonator legend. Each shows the group's first colour
                            // and its PathLabel inside a circle sized like the other legend
                            // circles.
                            double currentYPosition = page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - 10 - fontCalibri10Regular.GetHeight();

                            gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), currentXPosition, currentYPosition, currentXPosition + 30, currentYPosition);
                            gfx.DrawLine(new XPen(XColor.FromArgb(50, alltheconnectionFor.First().color.R, alltheconnectionFor.First().color.G, alltheconnectionFor.First().color.B), 0.5), currentXPosition, currentYPosition, currentXPosition + 30, currentYPosition);
                            string msgCharge = alltheconnectionFor.First().PathLabel;
                            XFont f = new XFont("Arial", 7, XFontStyleEx.Regular, options);
                            XSize measurMain = gfx.MeasureString(msgCharge, f);
                            double distan = Math.Max(measurMain.Width, measurMain.Height) / 2 * 1.2;
                            gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(50, alltheconnectionFor.First().color.R, alltheconnectionFor.First().color.G, alltheconnectionFor.First().color.B)), currentXPosition + 30, currentYPosition - distan, 2 * distan, 2 * distan);
                            gfx.DrawEllipse(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 0.5), currentXPosition + 30, currentYPosition - distan, 2 * distan, 2 * distan);
                            gfx.DrawString(msgCharge, f, new XSolidBrush(XColor.FromArgb(120, XColors.Black.R, XColors.Black.G, XColors.Black.B)),
currentXPosition + 30 + distan - measurMain.Width / 2, currentYPosition + measurMain.Height / 3.5);
                            // Above the sample line the group's PU is shown zero-padded to four
                            // digits, so 7 gives PU: 0007. A PU of zero prints NO PU: instead.
                            if (alltheconnectionFor.First().PU != 0)
                            {
                                gfx.DrawString("PU: " + alltheconnectionFor.First().PU.ToString("D4"), f, new XSolidBrush(XColor.FromArgb(120, XColors.Black.R, XColors.Black.G, XColors.Black.B)),
                                     currentXPosition, currentYPosition - 3);
                            }
                            else
                            {
                                gfx.DrawString("NO PU: ", f, new XSolidBrush(XColor.FromArgb(120, XColors.Black.R, XColors.Black.G, XColors.Black.B)),
currentXPosition, currentYPosition - 3);
                            }

                            currentXPosition += 30 + 2 * distan + 10;
                            // pathLegendFull is set after the current entry has been drawn, so the
                            // entry that reaches the 80% limit still appears.
                            if (currentXPosition + 30 + 4 * distan > page.Width * 0.8)
                            {
                                pathLegendFull = true;
                            }
                        }
                    }

                }

                // Connector labels put the surface time of each shown connection in a tinted
                // circle at the midpoint of its segment. The {0:#,0} format rounds the time and
                // inserts the culture's group separator, so 1234.6 gives 1,235 where the separator
                // is a comma.
                if (PrintOptions.connectorLabel)
                {
                    for (int i = 0; i < connectionsall.Count; i++)
                    {
                        Vector3 Point1 = Mathes.getPointInNewBase(connectionsall[i].Borehole1.Position, new List<Vector3> { baseX, baseY, baseZ }) - basePoint;
                        Vector3 Point2 = Mathes.getPointInNewBase(connectionsall[i].Borehole2.Position, new List<Vector3> { baseX, baseY, baseZ }) - basePoint;
                        Vector3 newPoint1 = new Vector3((float)(Point1.X * scale), (float)(Point1.Y * scale), 0);
                        Vector3 newPoint2 = new Vector3((float)(Point2.X * scale), (float)(Point2.Y * scale), 0);

                        Vector3 diff = (newPoint2 - newPoint1);

                        diff.Normalize();

                        diff = new Vector3(diff.X, -diff.Y, 0);
                        Vector3 left = Mathes.RotationXYbyAnyDegrees(diff, Vector3.Zero, 90);
                        left.Normalize();
                        Vector3 midpoint = new Vector3((float)px, (float)py, 0);

                        Vector3 point1curved = midpoint + new Vector3(newPoint1.X, -newPoint1.Y, 0);
                        Vector3 point2curved = midpoint + new Vector3(newPoint2.X, -newPoint2.Y, 0);
                        Microsoft.Xna.Framework.Color c = connectionsall[i].Detonator.Color;
                        XColor lineColor = XColor.FromArgb(c.R, c.G, c.B);
                        string msgCharge = string.Format("{0:#,0}", connectionsall[i].Detonator.TimeSurface);
                        XSize measurMain = gfx.MeasureString(string.Format("{0:#,0}", connectionsall[i].Detonator.TimeSurface), fontArial6Regular);

                        // The starting font size comes from labelConnectorSize: 1 gives 6 points,
                        // 2 gives 8, and any other value gives 10.
                        XFont fMain = new XFont("Arial", (this.Main.PrintPreviewWindow.labelConnectorSize == 1 ? 6 : this.Main.PrintPreviewWindow.labelConnectorSize == 2 ? 8 : 10), XFontStyleEx.Regular, options);
                        // The collision rectangle has its top-left corner at the segment midpoint,
                        // one point up, instead of being centred there. This first rectangle is
                        // sized from the Arial 6 measurement, not from the chosen font.
                        System.Drawing.RectangleF tempRec = new System.Drawing.RectangleF((float)(point1curved.X / 2 + point2curved.X / 2), (float)(point1curved.Y / 2 + point2curved.Y / 2 - 1), (float)measurMain.Width, (float)measurMain.Height);

                        int sizer = (this.Main.PrintPreviewWindow.labelConnectorSize == 1 ? 6 : this.Main.PrintPreviewWindow.labelConnectorSize == 2 ? 8 : 10);
                        measurMain = gfx.MeasureString(msgCharge, fMain);
                        // While the rectangle overlaps an earlier label, the font shrinks by one
                        // point and the rectangle is measured again. This stops at 4 points even
                        // if the overlap remains. Example: a label that overlaps at sizes 8 and 7
                        // ends at 6.
                        while (used.Any(x => x.IntersectsWith(tempRec)) && sizer > 4)
                        {
                            sizer--;
                            fMain = new XFont("Arial", sizer, XFontStyleEx.Regular, options);
                            measurMain = gfx.MeasureString(msgCharge, fMain);
                            tempRec = new System.Drawing.RectangleF((float)(point1curved.X / 2 + point2curved.X / 2), (float)(point1curved.Y / 2 + point2curved.Y / 2 - 1), (float)measurMain.Width, (float)measurMain.Height);
                        }
                        // The final rectangle is recorded whether or not it still overlaps, so
                        // later labels also try to avoid it.
                        used.Add(tempRec);




                        // The circle's radius is 60% of the larger side of the text, and the
                        // circle is centred on the midpoint. The text is centred horizontally,
                        // with its drawing y about 0.29 of its height below the centre.
                        double distan = Math.Max(measurMain.Height, measurMain.Width) * 0.6;
                        gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(50, lineColor.R, lineColor.G, lineColor.B)), point1curved.X / 2 + point2curved.X / 2 - distan, point1curved.Y / 2 + point2curved.Y / 2 - distan, 2 * distan, 2 * distan);
                        gfx.DrawEllipse(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 0.5), point1curved.X / 2 + point2curved.X / 2 - distan, point1curved.Y / 2 + point2curved.Y / 2 - distan, 2 * distan, 2 * distan);

                        gfx.DrawString(string.Format("{0:#,0}", connectionsall[i].Detonator.TimeSurface), fMain, new XSolidBrush(XColor.FromArgb(120, XColors.Black.R, XColors.Black.G, XColors.Black.B)),
point1curved.X / 2 + point2curved.X / 2 - measurMain.Width / 2, point1curved.Y / 2 + point2curved.Y / 2 + measurMain.Height / 3.5);


                    }
                }

                // Time labels come after the holes and links, so they sit on top of them. A
                // borehole with a negative DetonatingTime gets no label and no first-borehole
                // marker.
                foreach (Borehole.Borehole b in boreholesall)
                {
                    if (b.DetonatingTime >= 0)
                    {
                        Vector3 Point = Mathes.getPointInNewBase(b.Position, new List<Vector3> { baseX, baseY, baseZ }) - basePoint;
                        Vector3 newPos = new Vector3((float)(Point.X * scale), (float)(Point.Y * scale), 0);
                        double x = px + newPos.X;
                        double y = py - newPos.Y;
                        double r = b.Diameter / 2 * (float)Main.getConfiguration().ZoomBoreholeDiameter * scale * Main.PrintPreviewWindow.ZoomHole;

                        // The main label is the borehole's detonating time rounded to a whole
                        // number. It becomes a dash when the first IsValidDetonatorAndCharge flag
                        // is false, and First requires at least one flag.
                        text = (b.IsValidDetonatorAndCharge.First() ? string.Format("{0:0}", b.DetonatingTime) : "-");
                        // Extra detonators with position -1 belong to the main label, and each
                        // electronic one appends its own in-hole time. Example: a main time of 100
                        // with electronic extras at 250 and 300 gives 100/250/300.
                        if (b.ExtraDetonators.Any(ed => ed.position == -1 && ed.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic) && PrintOptions.extraDetsShowTime)
                        {
                            List<ExtraDetonator> all = b.ExtraDetonators.Where(ed => ed.position == -1 && ed.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic).ToList();
                            for (int dets = 0; dets < all.Count; dets++)
                            {
                                text += ("/" + string.Format("{0:0}", all[dets].detonator.TimeInhole));
                            }
                        }
                        // Each non-electronic extra at position -1 appends the main time shifted
                        // by the difference between its in-hole time and that of the main in-hole
                        // detonator. Example: a main time of 100, a main in-hole time of 500 and
                        // an extra at 525 append /125. Without an in-hole detonator only the count
                        // is appended, such as (+2).
                        if (b.ExtraDetonators.Any(ed => ed.position == -1 && ed.detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic) && PrintOptions.extraDetsShowTime)
                        {
                            List<ExtraDetonator> all = b.ExtraDetonators.Where(ed => ed.position == -1 && ed.detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic).ToList();
                            if (b.InholeDetonator != null)
                            {

                                if (b.DetonatingTime > -1)
                                {
                                    for (int dets = 0; dets < all.Count; dets++)
                                    {
                                        text += ("/" + string.Format("{0:0}", b.DetonatingTime + (all[dets].detonator.TimeInhole - b.InholeDetonator.TimeInhole)));
                                    }

                                }
                                else
                                {
                                    text += "(+" + string.Format("{0:0}", all.Count) + ")";
                                }

                            }
                            else
                            {
                                text += "(+" + string.Format("{0:0}", all.Count) + ")";
                            }
                        }
                        // The label is drawn only when printDetonatingTime is set. It is centred
                        // under the hole, two radii plus half the text height below the centre, in
                        // the preview's main colour at alpha 150.
                        if (PrintOptions.printDetonatingTime)
                        {
                            size = gfx.MeasureString(text, fontMain);
                            gfx.DrawString(text, fontMain, new XSolidBrush(XColor.FromArgb(150, Main.PrintPreviewWindow.MainColor.SelectedColor.R,
                                Main.PrintPreviewWindow.MainColor.SelectedColor.G, Main.PrintPreviewWindow.MainColor.SelectedColor.B)), (float)(x - size.Width / 2), (float)(y + 2 * r + size.Height / 2));
                        }
                        // Each deck adds a line under the main label, moved down by 0.8 of the
                        // text height per deck. Deck i reads its validity flag at index i + 1,
                        // because index 0 belongs to the main label. Decks beyond DecksAux.Count
                        // are skipped.
                        for (int i = 0; i < b.Deck.Count; i++)
                        {
                            // Extra detonators are matched to decks in reverse order. With three
                            // decks, Deck[0] takes the extras at position 2 and Deck[2] takes
                            // those at position 0.
                            int controlGetDeck = b.Deck.Count - 1 - i;

                            if (i < b.DecksAux.Count && controlGetDeck >= 0)
                            {
                                text = (b.IsValidDetonatorAndCharge[i + 1] ? string.Format("{0:0}", b.Deck[i].detonatingTime) : "-");
                                if (b.ExtraDetonators.Any(ed => ed.position == controlGetDeck && ed.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic) && PrintOptions.extraDetsShowTime)
                                {
                                    List<ExtraDetonator> all = b.ExtraDetonators.Where(ed => ed.position == controlGetDeck && ed.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic).ToList();
                                    for (int dets = 0; dets < all.Count; dets++)
                                    {
                                        text += ("/" + string.Format("{0:0}", all[dets].detonator.TimeInhole));
                                    }
                                }
                                if (b.ExtraDetonators.Any(ed => ed.position == controlGetDeck && ed.detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic) && PrintOptions.extraDetsShowTime)
                                {
                                    List<ExtraDetonator> all = b.ExtraDetonators.Where(ed => ed.position == controlGetDeck && ed.detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic).ToList();
                                    // Non-electronic deck extras are offset from the deck's own
                                    // detonator time, the same way as on the main label. When the
                                    // deck time is not above -1, only their count is shown.
                                    if (b.Deck[i].detonatingTime > -1)
                                    {
                                        for (int dets = 0; dets < all.Count; dets++)
                                        {
                                            // A failing offset, such as one for a deck with no
                                            // detonator, is swallowed. That one extra is skipped,
                                            // and the rest of the label is still built.
                                            try
                                            {
                                                text += ("/" + string.Format("{0:0}", (b.Deck[i].detonatingTime + (all[dets].detonator.TimeInhole - b.Deck[i].Detonator.TimeInhole))));
                                            }
                                            catch
                                            {

                                            }
                                        }

                                    }
                                    else
                                    {
                                        text += "(+" + string.Format("{0:0}", all.Count) + ")";
                                    }
                                }
                                if (PrintOptions.printDetonatingTime)
                                {
                                    size = gfx.MeasureString(text, fontMain);
                                    gfx.DrawString(text, fontMain, new XSolidBrush(XColor.FromArgb(150, Main.PrintPreviewWindow.MainColor.SelectedColor.R,
                                        Main.PrintPreviewWindow.MainColor.SelectedColor.G, Main.PrintPreviewWindow.MainColor.SelectedColor.B)), (float)(x - size.Width / 2), (float)(y + 2 * r + size.Height / 2 + size.Height * 0.8 * (i + 1)));
                                }
                            }
                        }

                        // The first borehole gets a green ring of twice the hole radius, with four
                        // short ticks on the axes running from 1.5 to 2.5 radii out.
                        if (b.FirstBorehole)
                        {
                            gfx.DrawEllipse(new XPen(XColor.FromArgb(120, XColors.Green.R, XColors.Green.G, XColors.Green.B), 0.5), (float)x - r * 2, (float)y - r * 2, 4 * r, 4 * r);
                            gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Green.R, XColors.Green.G, XColors.Green.B), 0.5), x, y - 2.5 * r, x, y - 1.5 * r);
                            gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Green.R, XColors.Green.G, XColors.Green.B), 0.5), x, y + 2.5 * r, x, y + 1.5 * r);
                            gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Green.R, XColors.Green.G, XColors.Green.B), 0.5), x - 2.5 * r, y, x - 1.5 * r, y);
                            gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Green.R, XColors.Green.G, XColors.Green.B), 0.5), x + 2.5 * r, y, x + 1.5 * r, y);
                        }
                    }
                }

                // Zone outlines are drawn closed, because the modulo on z + 1 joins the last draw
                // point back to the first. Unlike the contours, they are not clipped to the frame.
                // With a zone selected, only that zone is drawn, and the loop runs exactly once.
                if (PrintOptions.printZones)
                {
                    if (masterCombobox != 0)
                    {
                        // This grey pen is replaced by one in the zone's colour before any line is
                        // drawn.
                        XPen thecolor = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                        thecolor.DashStyle = XDashStyle.Solid;

                        for (int i = masterCombobox - 1; i <= masterCombobox - 1; i++)
                        {
                            List<Vector3> c = Main.getTerrain().GeometricalZone[i].Drawpoints.Select(x => x.sphere.Position).ToList();
                            Microsoft.Xna.Framework.Color originalN = Main.getTerrain().GeometricalZone[i].mycolor;

                            thecolor = new XPen(XColor.FromArgb(50, originalN.R, originalN.G, originalN.B), 1);
                            thecolor.DashStyle = XDashStyle.Solid;

                            // The zone label is centred horizontally on the point from
                            // getCenterOfPoints, mapped like any other plan point, and drawn in
                            // the zone colour at alpha 50.
                            Vector3 fixedPoint = Mathes.getCenterOfPoints(c);

                            fixedPoint = Mathes.getPointInNewBase(fixedPoint, new List<Vector3> { baseX, baseY, baseZ }) - basePoint;
                            Vector3 fixedPointScal = new Vector3((float)(fixedPoint.X * scale), (float)(fixedPoint.Y * scale), 0);

                            double fixedPx = px + fixedPointScal.X;
                            double fixedPy = py - fixedPointScal.Y;

                            size = gfx.MeasureString(Main.getTerrain().GeometricalZone[i].label, fontCalibri10Regular);
                            gfx.DrawString(Main.getTerrain().GeometricalZone[i].label, fontCalibri10Regular, new XSolidBrush(XColor.FromArgb(50, originalN.R, originalN.G, originalN.B)), fixedPx - size.Width / 2, fixedPy);

                            for (int z = 0; z < c.Count; z++)
                            {
                                Vector3 v1 = Mathes.getPointInNewBase(c[(z) % c.Count], new List<Vector3> { baseX, baseY, baseZ }) - basePoint;
                                Vector3 v2 = Mathes.getPointInNewBase(c[(z + 1) % c.Count], new List<Vector3> { baseX, baseY, baseZ }) - basePoint;

                                Vector3 v1Scale = new Vector3((float)(v1.X * scale), (float)(v1.Y * scale), 0);
                                Vector3 v2Scale = new Vector3((float)(v2.X * scale), (float)(v2.Y * scale), 0);

                                double v1px = px + v1Scale.X;
                                double v1py = py - v1Scale.Y;
                                double v2px = px + v2Scale.X;
                                double v2py = py - v2Scale.Y;
                                gfx.DrawLine(thecolor, v1px, v1py, v2px, v2py);

                            }


                        }


                    }
                    else
                    {
                        // With no selection, every zone is drawn the same way, each with its own
                        // colour and label.
                        XPen thecolor = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                        thecolor.DashStyle = XDashStyle.Solid;
                        for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                        {
                            List<Vector3> c = Main.getTerrain().GeometricalZone[i].Drawpoints.Select(x => x.sphere.Position).ToList();
                            Microsoft.Xna.Framework.Color originalN = Main.getTerrain().GeometricalZone[i].mycolor;
                            thecolor = new XPen(XColor.FromArgb(50, originalN.R, originalN.G, originalN.B), 1);
                            thecolor.DashStyle = XDashStyle.Solid;

                            Vector3 fixedPoint = Mathes.getCenterOfPoints(c);

                            fixedPoint = Mathes.getPointInNewBase(fixedPoint, new List<Vector3> { baseX, baseY, baseZ }) - basePoint;
                            Vector3 fixedPointScal = new Vector3((float)(fixedPoint.X * scale), (float)(fixedPoint.Y * scale), 0);

                            double fixedPx = px + fixedPointScal.X;
                            double fixedPy = py - fixedPointScal.Y;

                            size = gfx.MeasureString(Main.getTerrain().GeometricalZone[i].label, fontCalibri10Regular);
                            gfx.DrawString(Main.getTerrain().GeometricalZone[i].label, fontCalibri10Regular, new XSolidBrush(XColor.FromArgb(50, originalN.R, originalN.G, originalN.B)), fixedPx - size.Width / 2, fixedPy);

                            for (int z = 0; z < c.Count; z++)
                            {
                                Vector3 v1 = Mathes.getPointInNewBase(c[(z) % c.Count], new List<Vector3> { baseX, baseY, baseZ }) - basePoint;
                                Vector3 v2 = Mathes.getPointInNewBase(c[(z + 1) % c.Count], new List<Vector3> { baseX, baseY, baseZ }) - basePoint;

                                Vector3 v1Scale = new Vector3((float)(v1.X * scale), (float)(v1.Y * scale), 0);
                                Vector3 v2Scale = new Vector3((float)(v2.X * scale), (float)(v2.Y * scale), 0);

                                double v1px = px + v1Scale.X;
                                double v1py = py - v1Scale.Y;
                                double v2px = px + v2Scale.X;
                                double v2py = py - v2Scale.Y;
                                gfx.DrawLine(thecolor, v1px, v1py, v2px, v2py);

                            }
                        }
                    }
                }

                // Geometric points are drawn as filled circles of radius
                // RadioGeometricalZonePrint, which is in page points and does not follow the plan
                // scale.
                if (PrintOptions.printPoints)
                {
                    if (masterCombobox != 0)
                    {
                        XPen thecolor = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                        thecolor.DashStyle = XDashStyle.Solid;

                        // With a zone selected, points are drawn only if the zone's points list
                        // has more than two entries. Only points inside that polygon, or whose
                        // geometricalZone equals the selected zone, are drawn. This test uses
                        // points, not the Drawpoints used elsewhere.
                        List<Vector3> pos = Main.getTerrain().GeometricalZone[masterCombobox - 1].points;
                        if (pos.Count > 2)
                        {
                            for (int i = 0; i < Main.getTerrain().GeometricalPoints.Count; i++)
                            {
                                DrawPoint zepoint = Main.getTerrain().GeometricalPoints[i];
                                if (Mathes.VerifyIfPointIsInsidePolygon(pos, Main.getTerrain().GeometricalPoints[i].sphere.Position) || zepoint.geometricalZone == Main.getTerrain().GeometricalZone[masterCombobox - 1])
                                {
                                    Vector3 fixedPoint = Mathes.getPointInNewBase(zepoint.sphere.Position, new List<Vector3> { baseX, baseY, baseZ }) - basePoint;
                                    Vector3 fixedPointScal = new Vector3((float)(fixedPoint.X * scale), (float)(fixedPoint.Y * scale), 0);

                                    double fixedPx = px + fixedPointScal.X;
                                    double fixedPy = py - fixedPointScal.Y;

                                    double fixedRP = Main.getConfiguration().RadioGeometricalZonePrint;
                                    gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(80, 232, 68, 0)), fixedPx - fixedRP, fixedPy - fixedRP, 2 * fixedRP, 2 * fixedRP);

                                }
                            }

                        }
                    }
                    else
                    {
                        XPen thecolor = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                        thecolor.DashStyle = XDashStyle.Solid;

                        // With no selection, every geometric point is drawn, whether or not it
                        // lies in a zone.
                        for (int i = 0; i < Main.getTerrain().GeometricalPoints.Count; i++)
                        {
                            {
                                Vector3 fixedPoint = Mathes.getPointInNewBase(Main.getTerrain().GeometricalPoints[i].sphere.Position, new List<Vector3> { baseX, baseY, baseZ }) - basePoint;
                                Vector3 fixedPointScal = new Vector3((float)(fixedPoint.X * scale), (float)(fixedPoint.Y * scale), 0);

                                double fixedPx = px + fixedPointScal.X;
                                double fixedPy = py - fixedPointScal.Y;

                                double fixedRP = Main.getConfiguration().RadioGeometricalZonePrint;
                                gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(80, 232, 68, 0)), fixedPx - fixedRP, fixedPy - fixedRP, 2 * fixedRP, 2 * fixedRP);

                            }
                        }


                    }
                }




                // The coordinate grid is built in page space around the page centre. Its lines are
                // therefore spaced gridSize map units apart starting from basePoint, not placed at
                // round coordinate values.
                if (PrintOptions.grid)
                {
                    double gridSize = 10;
                    // gridIndex 0 to 7 selects a spacing of 1, 5, 10, 15, 20, 25, 50 or 100 map
                    // units. Any other index keeps 10.
                    switch (PrintOptions.gridIndex)
                    {
                        case 0: gridSize = 1; break;
                        case 1: gridSize = 5; break;
                        case 2: gridSize = 10; break;
                        case 3: gridSize = 15; break;
                        case 4: gridSize = 20; break;
                        case 5: gridSize = 25; break;
                        case 6: gridSize = 50; break;
                        case 7: gridSize = 100; break;
                    }

                    Vector3 baseForGrid = new Vector3((float)px, (float)py, 0);
                    // basePlusY is perpendicular to the north direction. The first family of lines
                    // runs along north and is offset along basePlusY, and the second family is the
                    // other way round.
                    Vector3 basePlusY = Mathes.RotationXYbyAnyDegrees(rectangleselectedvetor, Vector3.Zero, 90);
                    // minCount lines are tried on each side of the centre, enough to span half the
                    // frame width. Example: width 595, scale 5 and spacing 10 give
                    // ceil(535.5/5/10/2) = 6, so 13 lines per family. Lines that miss the frame
                    // are discarded below.
                    int minCount = (int)Math.Ceiling(page.Width * 0.9 / scale / gridSize / 2);

                    XPen thecolor = new XPen(XColor.FromArgb(100, System.Drawing.Color.LightBlue.R, System.Drawing.Color.LightBlue.G, System.Drawing.Color.LightBlue.B), 1);
                    thecolor.DashStyle = XDashStyle.Dash;

                    // v1 to v4 are the frame corners: top-left, bottom-left, top-right and
                    // bottom-right. The edges tested are v1-v2 on the left, v1-v3 on top, v4-v3 on
                    // the right and v4-v2 at the bottom.
                    Vector3 v1 = new Vector3((float)(page.Width * 0.05), (float)(actualLine), 0);
                    Vector3 v2 = new Vector3((float)(page.Width * 0.05), (float)(page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2), 0);
                    Vector3 v3 = new Vector3((float)(page.Width * 0.95), (float)(actualLine), 0);
                    Vector3 v4 = new Vector3((float)(page.Width * 0.95), (float)(page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2), 0);

                    List<System.Drawing.RectangleF> currentUsed = new List<System.Drawing.RectangleF>();

                    text = "Drilling Plan";
                    text = Translation.getTranslation(text, Main);
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    // The title area above the frame's top-left corner is reserved, sized from the
                    // translated text Drilling Plan, so that grid labels never cover it.
                    currentUsed.Add(new System.Drawing.RectangleF((float)(page.Width * 0.05), (float)(actualLine - size.Height), (float)size.Width, (float)size.Height));

                    for (int i = -minCount; i <= minCount; i++)
                    {
                        List<Vector3> pointsA = new List<Vector3>();
                        Vector3 va1 = baseForGrid + (basePlusY * (float)(i * gridSize * scale));
                        Vector3 va2 = baseForGrid + (basePlusY * (float)(i * gridSize * scale)) + rectangleselectedvetor;
                        // Each candidate line is intersected with the four frame edges, and only
                        // hits that fall on an edge count. A line is drawn only when it has
                        // exactly two hits, its entry and exit points.
                        Mathes.intersectionTwoLines res1 = Mathes.getIntersectionTwoLines2D(va1, va2, v1, v2);
                        if (!res1.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(v1, v2, res1.intersection, 1))
                            {
                                pointsA.Add(res1.intersection);
                            }
                        }
                        Mathes.intersectionTwoLines res2 = Mathes.getIntersectionTwoLines2D(va1, va2, v1, v3);
                        if (!res2.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(v1, v3, res2.intersection, 1))
                            {
                                pointsA.Add(res2.intersection);
                            }
                        }
                        Mathes.intersectionTwoLines res3 = Mathes.getIntersectionTwoLines2D(va1, va2, v4, v3);
                        if (!res3.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(v4, v3, res3.intersection, 1))
                            {
                                pointsA.Add(res3.intersection);
                            }
                        }
                        Mathes.intersectionTwoLines res4 = Mathes.getIntersectionTwoLines2D(va1, va2, v4, v2);
                        if (!res4.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(v4, v2, res4.intersection, 1))
                            {
                                pointsA.Add(res4.intersection);
                            }
                        }
                        if (pointsA.Count == 2)
                        {
                            gfx.DrawLine(thecolor, pointsA[0].X, pointsA[0].Y, pointsA[1].X, pointsA[1].Y);

                            // The label goes at the upper end, the one with the smaller page y.
                            // Requiring its baseline to be above actualLine keeps labels for lines
                            // that reach the top edge and drops labels for lines that leave
                            // through a side.
                            if (pointsA[0].Y < pointsA[1].Y)
                            {

                                // The page point is taken back to basis coordinates by inverting
                                // the page mapping. Example: basePoint (100,200), scale 5, page
                                // centre (297.5,400) and a hit at (347.5,60) give X 110 and Y 268.
                                Vector3 valuetext = new Vector3((float)(basePoint.X - ((baseForGrid.X - pointsA[0].X) / scale)),
                                (float)(basePoint.Y - ((pointsA[0].Y - baseForGrid.Y) / scale)), 0);

                                valuetext = Mathes.getPointInCanonicBase(valuetext, new List<Vector3> { baseX, baseY, baseZ });

                                // The line is labelled with X after getPointInCanonicBase with the
                                // same basis, plus the first initial coordinate offset, formatted
                                // as a whole number with group separators.
                                text = string.Format("{0:#,0}", valuetext.X + Main.getConfiguration().getInitialCoordinates()[0]);

                                size = gfx.MeasureString(text, fontArial6Regular);
                                System.Drawing.RectangleF newRec = new System.Drawing.RectangleF((float)(pointsA[0].X - size.Width / 2), (float)(pointsA[0].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                if (!currentUsed.Any(x => x.IntersectsWith(newRec)) && pointsA[0].Y - 2 < actualLine)
                                {
                                    gfx.DrawString(text, fontArial6Regular, XBrushes.Black, pointsA[0].X - size.Width / 2, pointsA[0].Y - 2);
                                    currentUsed.Add(newRec);
                                }

                            }
                            else
                            {
                                Vector3 valuetext = new Vector3((float)(basePoint.X - ((baseForGrid.X - pointsA[1].X) / scale)),
                                   (float)(basePoint.Y - ((pointsA[1].Y - baseForGrid.Y) / scale)), 0);
                                valuetext = Mathes.getPointInCanonicBase(valuetext, new List<Vector3> { baseX, baseY, baseZ });

                                text = string.Format("{0:#,0}", valuetext.X + Main.getConfiguration().getInitialCoordinates()[0]);

                                size = gfx.MeasureString(text, fontArial6Regular);
                                System.Drawing.RectangleF newRec = new System.Drawing.RectangleF((float)(pointsA[1].X - size.Width / 2), (float)(pointsA[1].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                if (!currentUsed.Any(x => x.IntersectsWith(newRec)) && pointsA[1].Y - 2 < actualLine)
                                {
                                    gfx.DrawString(text, fontArial6Regular, XBrushes.Black, pointsA[1].X - size.Width / 2, pointsA[1].Y - 2);
                                    currentUsed.Add(newRec);
                                }
                            }
                        }

                    }
                    // The second family labels Y plus the second initial offset at its left end,
                    // the end with the smaller page x. A label is drawn only when that end lies on
                    // the left frame edge, and its text starts one point inside the frame.
                    for (int i = -minCount; i <= minCount; i++)
                    {
                        List<Vector3> pointsA = new List<Vector3>();
                        Vector3 va1 = baseForGrid + (rectangleselectedvetor * (float)(i * gridSize * scale));
                        Vector3 va2 = baseForGrid + (rectangleselectedvetor * (float)(i * gridSize * scale)) + basePlusY;
                        Mathes.intersectionTwoLines res1 = Mathes.getIntersectionTwoLines2D(va1, va2, v1, v2);
                        if (!res1.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(v1, v2, res1.intersection, 1))
                            {
                                pointsA.Add(res1.intersection);
                            }
                        }
                        Mathes.intersectionTwoLines res2 = Mathes.getIntersectionTwoLines2D(va1, va2, v1, v3);
                        if (!res2.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(v1, v3, res2.intersection, 1))
                            {
                                pointsA.Add(res2.intersection);
                            }
                        }
                        Mathes.intersectionTwoLines res3 = Mathes.getIntersectionTwoLines2D(va1, va2, v4, v3);
                        if (!res3.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(v4, v3, res3.intersection, 1))
                            {
                                pointsA.Add(res3.intersection);
                            }
                        }
                        Mathes.intersectionTwoLines res4 = Mathes.getIntersectionTwoLines2D(va1, va2, v4, v2);
                        if (!res4.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(v4, v2, res4.intersection, 1))
                            {
                                pointsA.Add(res4.intersection);
                            }
                        }
                        if (pointsA.Count == 2)
                        {
                            gfx.DrawLine(thecolor, pointsA[0].X, pointsA[0].Y, pointsA[1].X, pointsA[1].Y);

                            if (pointsA[0].X < pointsA[1].X)
                            {
                                Vector3 valuetext = new Vector3((float)(basePoint.X - ((baseForGrid.X - pointsA[0].X) / scale)),
                                    (float)(basePoint.Y - ((pointsA[0].Y - baseForGrid.Y) / scale)), 0);
                                valuetext = Mathes.getPointInCanonicBase(valuetext, new List<Vector3> { baseX, baseY, baseZ });

                                text = string.Format("{0:#,0}", valuetext.Y + Main.getConfiguration().getInitialCoordinates()[1]);

                                size = gfx.MeasureString(text, fontArial6Regular);

                                System.Drawing.RectangleF newRec = new System.Drawing.RectangleF((float)(pointsA[0].X + 1), (float)(pointsA[0].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                if (!currentUsed.Any(x => x.IntersectsWith(newRec)) && pointsA[0].X - 1 < page.Width * 0.05)
                                {
                                    gfx.DrawString(text, fontArial6Regular, XBrushes.Black, pointsA[0].X + 1, pointsA[0].Y - 2);
                                    currentUsed.Add(newRec);
                                }
                            }
                            else
                            {
                                Vector3 valuetext = new Vector3((float)(basePoint.X - ((baseForGrid.X - pointsA[1].X) / scale)),
                                    (float)(basePoint.Y - ((pointsA[1].Y - baseForGrid.Y) / scale)), 0);
                                valuetext = Mathes.getPointInCanonicBase(valuetext, new List<Vector3> { baseX, baseY, baseZ });

                                text = string.Format("{0:#,0}", valuetext.Y + Main.getConfiguration().getInitialCoordinates()[1]);

                                size = gfx.MeasureString(text, fontArial6Regular);
                                System.Drawing.RectangleF newRec = new System.Drawing.RectangleF((float)(pointsA[1].X + 1), (float)(pointsA[1].Y - 2 - size.Height), (float)size.Width, (float)size.Height);

                                if (!currentUsed.Any(x => x.IntersectsWith(newRec)) && pointsA[1].X - 1 < page.Width * 0.05)
                                {
                                    gfx.DrawString(text, fontArial6Regular, XBrushes.Black, pointsA[1].X + 1, pointsA[1].Y - 2);
                                    currentUsed.Add(newRec);
                                }
                            }

                        }

                    }
                }

                // The scale bar sits on the legend row, starting 10 points inside the frame's left
                // edge.
                if (PrintOptions.scale)
                {
                    double currentX = page.Width * 0.05 + 10;
                    double currentY = page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - 10 - fontCalibri10Regular.GetHeight();
                    double scaler = 1;
                    // Each segment is 5*scaler map units long, and scaler grows until a segment is
                    // at least 2% of the page width. Example: a width of 595 needs 11.9 points, so
                    // at scale 1 scaler reaches 3, giving 15 units drawn as 15 points.
                    double changedScale = 5 * scaler * scale;
                    while (changedScale < page.Width * 0.02)
                    {
                        scaler++;
                        changedScale = 5 * scaler * scale;
                    }

                    int index = 1;
                    bool showExtra = true;
                    while (showExtra)
                    {
                        // Segments are added until the next one would end beyond 20% of the page
                        // width, but the first segment is always drawn. Example: starting at 39.75
                        // with 15-point segments gives five segments ending at 114.75, because a
                        // sixth would reach 129.75, past 119.
                        if (currentX + changedScale > page.Width * 0.2 && index > 1)
                        {
                            showExtra = false;
                        }
                        else
                        {
                            // Segments alternate between outlined and filled, starting outlined.
                            // Each is labelled at its right end with the running distance, and the
                            // first also gets a 0 at its left end. In the example the labels read
                            // 0, 15, 30, 45, 60 and 75.
                            if (index % 2 == 0)
                            {
                                gfx.DrawRectangle(XBrushes.Black, currentX, currentY, changedScale, fontCalibri10Regular.GetHeight());
                            }
                            else
                            {
                                gfx.DrawRectangle(XPens.Black, currentX, currentY, changedScale, fontCalibri10Regular.GetHeight());
                            }
                            text = string.Format("{0:#,0}", 5 * scaler * index);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                            gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, changedScale + currentX - size.Width / 2, currentY - 3);
                            if (index == 1)
                            {
                                text = "0";
                                size = gfx.MeasureString(text, fontCalibri10Regular);
                                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, currentX - size.Width / 2, currentY - 3);

                            }

                            currentX += changedScale;
                            index++;
                        }
                    }


                }

                // The shared legend and comment blocks are drawn last, on top of the plan, with
                // drawLegend receiving 2.
                drawLegend(page, 2);

                drawComment(page);
            }
            catch
            {

            }


        }
    }
}
