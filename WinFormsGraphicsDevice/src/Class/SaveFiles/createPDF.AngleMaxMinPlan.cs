/*
 * Draws one PDF section: a plan view of every borehole, coloured by whether its angle lies inside
 * the configured minimum and maximum, together with optional contour lines, crest and toe, zones,
 * points, a coordinate grid and a scale bar. It first chooses plan axes: the longest extent of the
 * site, a user azimuth, or the world axes. It then gathers every point that must fit, optionally
 * crops them to one selected zone, and derives a centre and a single points-per-unit scale. Each
 * layer maps model positions through that same transform onto the page. The shared class fields
 * gfx, text, size, actualLine, the fonts and PrintOptions carry state in and out, and the page is
 * finished by drawToeInfo, drawLegend and drawComment.
 */
using Microsoft.Xna.Framework;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    /// <summary>
    /// Main class to generate the pdf file
    /// </summary>
    public partial class createPDF
    {
         /// <summary>
         /// Expects gfx to draw on this page and actualLine to hold the page Y where the section
         /// starts. It reads the terrain, configuration and print options through Main and
         /// PrintOptions, and writes only to gfx and the shared text, size and actualLine fields.
         /// </summary>
         private void drawAngleMaxMinPlan(PdfPage page)
        {
            try
            {
                // With no boreholes nothing at all is drawn, and actualLine is left untouched.
                if (Main.getTerrain().BoreholesList.Count < 1)
                {
                    return;
                }

                text = "Hole's angle analysis";
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.05, actualLine);
                // The 3-point gap below the title stays in actualLine after the method returns.
                // actualLine then marks the top edge of the frame for every later step.
                actualLine += 3;

                //Draw Boundary:
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                // The frame's bottom edge sits at 0.96·page.Height minus two lines of the 8-point
                // font, which leaves room below for the footer. The same expression is repeated
                // later as the lower clipping limit and the grid's bottom edge.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);

                //Draw Axis:
                Vector3 baseX = Vector3.UnitX;
                // With three or fewer holes these world axes are kept, whatever the print options
                // say.
                Vector3 baseY = Vector3.UnitY;
                Vector3 baseZ = Vector3.UnitZ;

                // Best-north alignment needs more than three holes. It turns the plan so that the
                // site's longest extent runs across the page.
                if (Main.getTerrain().BoreholesList.Count > 3 && PrintOptions.useBestNorth)
                {
                    List<Vector3> lv = Main.getTerrain().BoreholesList.Select(x => x.Position).ToList();

                    // Only the hull of the hole positions takes part, which keeps the quadratic
                    // pair search below small. Crest, toe, zone and point geometry are then added
                    // in full.
                    lv = ConvexHull.getPoly(lv);

                    if (PrintOptions.crestAndToe)
                    {
                        lv.AddRange(Main.getTerrain().CrestAndToe.Crest);
                        lv.AddRange(Main.getTerrain().CrestAndToe.Toe);
                    }
                    if (PrintOptions.printZones)
                    {
                        for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                        {
                            GeometricalZone k = Main.getTerrain().GeometricalZone[i];


                            lv.AddRange(k.Drawpoints.Select(x => x.sphere.Position).ToList());
                        }
                    }
                    if (PrintOptions.printPoints)
                    {
                        for (int j = 0; j < Main.getTerrain().GeometricalPoints.Count; j++)
                        {
                            DrawPoint key = Main.getTerrain().GeometricalPoints[j];
                            lv.Add(key.sphere.Position);
                        }
                    }

                    // Verify the largest line: 
                    int p1 = 0;
                    int p2 = 0;

                    // Lines
                    double maxX = -100000;
                    double minY = 1000000;

                    // Checks every pair once. dx is the larger and dy the smaller of the pair's
                    // |ΔX| and |ΔY|, both rounded to 3 decimals. A strictly larger dx always wins.
                    // A dx within 0.01 of the best wins only if its dy is smaller, which favours
                    // the more axis-aligned of two equally long pairs. For example, (0,0)–(100,2)
                    // scores dx 100, dy 2, and (0,0)–(100.005,30) then fails both tests because
                    // 100.005 < 100.005 is false and 30 > 2.
                    for (int i = 0; i < lv.Count - 1; i++)
                    {
                        for (int j = i + 1; j < lv.Count; j++)
                        {
                            Vector3 p1v = lv[i];
                            Vector3 p2v = lv[j];

                            double dx = Math.Round((double)Math.Max(Math.Abs(p1v.X - p2v.X), Math.Abs(p1v.Y - p2v.Y)), 3);
                            double dy = Math.Round((double)Math.Min(Math.Abs(p1v.X - p2v.X), Math.Abs(p1v.Y - p2v.Y)), 3);


                            if (dx > maxX)
                            {
                                maxX = dx;
                                p1 = i;
                                p2 = j;
                                minY = dy;
                            }
                            else if (Math.Abs(dx - maxX) < 0.01 && dy < minY)
                            {
                                maxX = dx;
                                p1 = i;
                                p2 = j;
                                minY = dy;
                            }
                        }
                    }

                    // The chosen pair gives baseX, flattened onto the XY plane. Z × baseX is its
                    // left-hand perpendicular, so baseX = (cos t, sin t, 0) yields baseY = (−sin
                    // t, cos t, 0).
                    baseX = lv[p2] - lv[p1];
                    baseX.Z = 0;
                    baseX.Normalize();
                    baseY = Vector3.Cross(Vector3.UnitZ, baseX);
                    baseY.Normalize();
                    baseZ = Vector3.UnitZ;

                    // baseX.X and baseY.Y both equal cos t, so the two flips always happen
                    // together and the axes stay a proper rotation with baseX pointing toward
                    // positive X. For example, at t = 120°, (−0.5, 0.866) becomes (0.5, −0.866)
                    // and (−0.866, −0.5) becomes (0.866, 0.5), which is again Z × baseX.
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
                if (Main.getTerrain().BoreholesList.Count > 3)
                {
                    // Reached only when best north is off and there are more than three holes.
                    // Both axes are turned by the same printAzimuthValue about the origin.
                    baseX = Mathes.RotationXYbyAnyDegrees(baseX, Vector3.Zero, PrintOptions.printAzimuthValue);
                    baseY = Mathes.RotationXYbyAnyDegrees(baseY, Vector3.Zero, PrintOptions.printAzimuthValue);

                }

                var ang = Mathes.angleBetweenVectors(Vector3.UnitY, baseY);
                // For baseY = (−sin t, cos t), world north (0,1) expressed in the new axes is (sin
                // t, cos t). Page Y grows downward, so on the page north is (sin t, −cos t), which
                // is (−baseY.X, −baseY.Y). With t = 0 this gives (0,−1), straight up the page.
                Vector3 baseNorth = new Vector3(-baseY.X, -baseY.Y, 0);
                baseNorth.Normalize();

                //Fazer Centro:
                var c = new Vector3((float)(page.Width * 0.05 + page.Height * 0.05), (float)(actualLine + page.Height * 0.05), 0);
                Vector3 pNorth = c + (baseNorth * (float)(page.Height * 0.03));
                Vector3 dif = pNorth - c;
                dif.Normalize();
                // The tip lies 0.03·page.Height along baseNorth. The two base corners lie
                // ±0.002·page.Height across it; on an 842-point page that is about 25.3 points and
                // 1.7 points. The System.Drawing.Point list below truncates all three corners to
                // whole points.
                Vector3 pa = Mathes.RotationXYbyAnyDegrees(dif, Vector3.Zero, 90);
                Vector3 pB = c + (pa * (float)(page.Height * 0.002));
                Vector3 pC = c - pa * (float)(page.Height * 0.002);

                List<System.Drawing.Point> arrowPoints = new List<System.Drawing.Point>()
                         {
                             new System.Drawing.Point((int)pNorth.X, (int)pNorth.Y),
                             new System.Drawing.Point((int)pB.X, (int)pB.Y),
                             new System.Drawing.Point((int)pC.X, (int)pC.Y)
                         };

                gfx.DrawPolygon(XBrushes.Black, arrowPoints.Select(point => new XPoint(point.X, point.Y)).ToArray(), XFillMode.Alternate);

                text = "N";
                size = gfx.MeasureString(text, fontCalibri10Bold);

                // The "N" is centred horizontally on the arrow tip and placed 1 point above it.
                Vector3 pt = pNorth + new Vector3((float)(-size.Width / 2), -1, 0);

                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, pt.X, pt.Y);

                baseX.Normalize();
                baseY.Normalize();
                baseZ.Normalize();

                // points3D collects everything the scale must fit, expressed in the plan axes.
                // Only X and Y are used from here on.
                List<Vector3> points3D = Main.getTerrain().BoreholesList.Select(x => Mathes.getPointInNewBase(x.Position, new List<Vector3>() { baseX, baseY, baseZ })).ToList();



                if (PrintOptions.crestAndToe)
                {
                    points3D.AddRange(Main.getTerrain().CrestAndToe.Crest.Select(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ })).ToList());
                    points3D.AddRange(Main.getTerrain().CrestAndToe.Toe.Select(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ })).ToList());
                }

                if (PrintOptions.printZones)
                {
                    for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                    {
                        GeometricalZone k = Main.getTerrain().GeometricalZone[i];

                        points3D.AddRange(k.Drawpoints.Select(x => Mathes.getPointInNewBase(x.sphere.Position, new List<Vector3>() { baseX, baseY, baseZ })).ToList());
                    }
                }

                if (PrintOptions.printPoints)
                {
                    points3D.AddRange(Main.getTerrain().GeometricalPoints.Select(x => x.sphere.Position).ToList().Select(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ })).ToList());
                }

                // Toe positions of holes with Angle above 0 are added as well, so inclined holes
                // do not run off the mapped area.
                if (Main.getTerrain().BoreholesList.Any(x => x.Angle > 0))
                {
                    points3D.AddRange(Main.getTerrain().BoreholesList.Where(x => x.Angle > 0).Select(x => Mathes.getPointInNewBase(x.getToePosition(), new List<Vector3>() { baseX, baseY, baseZ })).ToList());
                }

                //Get Points to Print:
                int comboBoxExZonesToBePrinted = Main.getComboBoxExZonesToBePrinted();
                Vector3 minZoneX = new Vector3();
                Vector3 minZoneY = new Vector3();
                Vector3 maxZoneX = new Vector3();
                Vector3 maxZoneY = new Vector3();
                if (comboBoxExZonesToBePrinted != 0)
                {
                    // The extremes are picked by their rotated coordinates and only then transformed,
                    // so they are the true min/max of the zone in page axes.
                    minZoneX = Main.getTerrain().GeometricalZone[comboBoxExZonesToBePrinted - 1].Drawpoints.Select(x => x.sphere.Position).OrderBy(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ }).X).First();
                    minZoneY = Main.getTerrain().GeometricalZone[comboBoxExZonesToBePrinted - 1].Drawpoints.Select(x => x.sphere.Position).OrderBy(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ }).Y).First();
                    maxZoneX = Main.getTerrain().GeometricalZone[comboBoxExZonesToBePrinted - 1].Drawpoints.Select(x => x.sphere.Position).OrderByDescending(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ }).X).First();
                    maxZoneY = Main.getTerrain().GeometricalZone[comboBoxExZonesToBePrinted - 1].Drawpoints.Select(x => x.sphere.Position).OrderByDescending(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ }).Y).First();

                    minZoneX = Mathes.getPointInNewBase(minZoneX, new List<Vector3>() { baseX, baseY, baseZ });
                    minZoneY = Mathes.getPointInNewBase(minZoneY, new List<Vector3>() { baseX, baseY, baseZ });
                    maxZoneX = Mathes.getPointInNewBase(maxZoneX, new List<Vector3>() { baseX, baseY, baseZ });
                    maxZoneY = Mathes.getPointInNewBase(maxZoneY, new List<Vector3>() { baseX, baseY, baseZ });

                    // Everything outside the selected zone's bounding box in plan axes is dropped,
                    // so the scale fits that zone only.
                    points3D = points3D.Where(x => x.X >= minZoneX.X && x.X <= maxZoneX.X && x.Y >= minZoneY.Y && x.Y <= maxZoneY.Y).ToList();

                    // If fewer than three points survive, the zone's four extreme vertices are
                    // added so the extent is still the zone's box.
                    if(points3D.Count<3)
                    {
                        points3D.AddRange(new List<Vector3>() { minZoneX, minZoneY, maxZoneX, maxZoneY });
                    }
                }

                double sizeXTerrain = points3D.Max(x => x.X) - points3D.Min(x => x.X) ;
                double sizeYTerrain = points3D.Max(x => x.Y) - points3D.Min(x => x.Y);
                // Both spans are zero only when every collected point shares one plan position.
                // The width then becomes the largest hole diameter times ZoomBoreholeDiameter, and
                // sizeYTerrain stays 0, so the height test in the fitting loop passes at once.
                if (sizeXTerrain <= 0 && sizeYTerrain <= 0)
                {
                    sizeXTerrain = Main.getTerrain().BoreholesList.Max(x => x.Diameter) * Main.getConfiguration().ZoomBoreholeDiameter;
                }

                // middlePoint is the centre of the collected box in plan axes. All layers subtract
                // it, so the box centre lands on (startX, startY).
                Vector3 middlePoint = new Vector3(points3D.Min(x => x.X) / 2 + points3D.Max(x => x.X) / 2, points3D.Min(x => x.Y) / 2 + points3D.Max(x => x.Y) / 2, 0);

                // startX is the frame's horizontal centre, and startY lies halfway between
                // actualLine and the frame's bottom edge.
                double startX = page.Width * 0.5;
                double startY = (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2) / 2 + actualLine / 2;

                double factorX = page.Width * 0.9 * 0.95;

                // Points per metre are chosen first to fill 95% of the frame width. If all points
                // share the same X, sizeXTerrain is 0 and this ratio becomes infinite; a single
                // point takes the largest hole diameter as its width.
                double aspect_ratio = factorX / sizeXTerrain;
                // Each loop pass uses factorMaid before lowering it, so the tried widths run 95%,
                // then 94%, 93% and so on of the frame width.
                double factorMaid = 0.94;

                // The width fill is shrunk by 1% per step until the height also fits between the
                // frame bottom, a 0.05·page.Height margin and actualLine. For example, a 200 m
                // wide area on a 595-point page starts at about 2.54 points/m. If factorMaid
                // reaches 0 or below, the ratio is taken from the available height alone.
                while (sizeYTerrain * aspect_ratio > page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - page.Height * 0.05 - actualLine && factorMaid > 0)
                {
                    double factorX2 = page.Width * 0.9 * factorMaid;

                    factorMaid -= 0.01;

                    aspect_ratio = factorX2 / sizeXTerrain;
                }
                if (factorMaid <= 0)
                {
                    aspect_ratio = (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - page.Height * 0.05 - actualLine) / sizeYTerrain;
                }

                //Draw ContourLines:
                if (PrintOptions.contourLines)
                {
                    // A faint grey pen at alpha 100 of 255.
                    var pen = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                    pen.DashStyle = XDashStyle.Solid;
                    for (int i = 0; i < Main.getTerrain().IsolinesTerrain.Count; i++)
                    {
                        // Vertices are read in groups of four, and only the first two of each
                        // group are joined as one segment.
                        for (int j = 0; j < Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal.Count; j = j + 4)
                        {
                            // This is the mapping shared by every layer: world → plan axes
                            // (getPointInNewBase) → minus middlePoint → × aspect_ratio → page with
                            // Y flipped. For example, a point 50 units right of and 20 above
                            // middlePoint at 2.54 points/unit lands at startX + 127, startY −
                            // 50.8.
                            Vector3 dPR = Mathes.getPointInNewBase(Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal[j].Position, new List<Vector3>() { baseX, baseY, baseZ }) - middlePoint;
                            Vector3 dPN = Mathes.getPointInNewBase(Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal[j + 1].Position, new List<Vector3>() { baseX, baseY, baseZ }) - middlePoint;

                            Vector3 BPt = new Vector3((float)(dPR.X * aspect_ratio), (float)(dPR.Y * aspect_ratio), 0f);
                            Vector3 BPt2 = new Vector3((float)(dPN.X * aspect_ratio), (float)(dPN.Y * aspect_ratio), 0f);

                            //Draw:
                            double x1 = startX + BPt.X;
                            double y1 = startY - BPt.Y;

                            double x2 = startX + BPt2.X;
                            double y2 = startY - BPt2.Y;

                            // A segment is drawn only if both ends lie strictly inside the frame.
                            // A segment crossing the border is dropped whole, not clipped.
                            if (x1 > page.Width * 0.05 && x1 < page.Width * 0.95) if (x2 > page.Width * 0.05 && x2 < page.Width * 0.95) if (y1 > actualLine && y1 < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2) if (y2 > actualLine && y2 < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2)
                                        gfx.DrawLine(pen, x1, y1, x2, y2);
                        }
                    }
                }

                //Draw Armis Crest and Toe:
                if (PrintOptions.crestAndToe)
                {
                    //Crest Points:
                    for (int j = 0; j < Main.getTerrain().CrestAndToe.Crest.Count - 1; j++)
                    {
                        // Crest points are joined in list order as an open line, with no closing
                        // segment. A list of fewer than two points draws nothing.
                        Vector3 dPR = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Crest[j], new List<Vector3>() { baseX, baseY, baseZ }) - middlePoint;
                        Vector3 dPN = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Crest[j + 1], new List<Vector3>() { baseX, baseY, baseZ }) - middlePoint;

                        Vector3 BPt = new Vector3((float)(dPR.X * aspect_ratio), (float)(dPR.Y * aspect_ratio), 0f);
                        Vector3 BPt2 = new Vector3((float)(dPN.X * aspect_ratio), (float)(dPN.Y * aspect_ratio), 0f);

                        //Draw:
                        double x1 = startX + BPt.X;
                        double y1 = startY - BPt.Y;

                        double x2 = startX + BPt2.X;
                        double y2 = startY - BPt2.Y;

                        // Uses the same frame test as the contours, drawn in red at alpha 120.
                        if (x1 > page.Width * 0.05 && x1 < page.Width * 0.95) if (x2 > page.Width * 0.05 && x2 < page.Width * 0.95) if (y1 > actualLine && y1 < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2) if (y2 > actualLine && y2 < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2)
                                    gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Red.R, XColors.Red.G, XColors.Red.B), 1), x1, y1, x2, y2);


                    }
                    //Toe Points:
                    for (int j = 0; j < Main.getTerrain().CrestAndToe.Toe.Count - 1; j++)
                    {
                        // Toe points follow the same rule, drawn in blue.
                        Vector3 dPR = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Toe[j], new List<Vector3>() { baseX, baseY, baseZ }) - middlePoint;
                        Vector3 dPN = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Toe[j + 1], new List<Vector3>() { baseX, baseY, baseZ }) - middlePoint;

                        Vector3 BPt = new Vector3((float)(dPR.X * aspect_ratio), (float)(dPR.Y * aspect_ratio), 0f);
                        Vector3 BPt2 = new Vector3((float)(dPN.X * aspect_ratio), (float)(dPN.Y * aspect_ratio), 0f);

                        //Draw:
                        double x1 = startX + BPt.X;
                        double y1 = startY - BPt.Y;

                        double x2 = startX + BPt2.X;
                        double y2 = startY - BPt2.Y;

                        if (x1 > page.Width * 0.05 && x1 < page.Width * 0.95) if (x2 > page.Width * 0.05 && x2 < page.Width * 0.95) if (y1 > actualLine && y1 < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2) if (y2 > actualLine && y2 < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2)
                                    gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Blue.R, XColors.Blue.G, XColors.Blue.B), 1), x1, y1, x2, y2);
                    }

                }

                //Draw StoredHoles:
                List<Borehole> boreholes = Main.getTerrain().BoreholesList;
                // When a zone is selected, only holes whose world position falls inside that
                // zone's drawpoint polygon are drawn.
                if (comboBoxExZonesToBePrinted != 0)
                {
                    List<Vector3> pointsToSelectedZone = Main.getTerrain().GeometricalZone[comboBoxExZonesToBePrinted - 1].Drawpoints.Select(x => x.sphere.Position).ToList();
                    boreholes = boreholes.Where(x => Mathes.VerifyIfPointIsInsidePolygon(pointsToSelectedZone, x.Position)).ToList();
                }
                foreach (var item in boreholes)
                {
                    // Holes are placed with the same mapping as the other layers.
                    Vector3 dPR = Mathes.getPointInNewBase(item.Position, new List<Vector3>() { baseX, baseY, baseZ }) - middlePoint;
                    Vector3 pos = new Vector3((float)(dPR.X * aspect_ratio), (float)(dPR.Y * aspect_ratio), 0f);
                    //Draw:
                    double x = startX + pos.X;
                    double y = startY - pos.Y;

                    // The radius scales with the map, multiplied by ZoomBoreholeDiameter and the
                    // preview window's ZoomHole. A 0.2-unit hole with both zooms at 1 and 2.54
                    // points/unit gets a radius of 0.254 points.
                    double radio = item.Diameter / 2f * Main.getConfiguration().ZoomBoreholeDiameter * aspect_ratio * Main.PrintPreviewWindow.ZoomHole;

                    // The range is inclusive at both ends. With limits 5 and 15, an angle of 15 is
                    // green and 15.1 is red.
                    var color = item.Angle >= Main.getConfiguration().MinAngleHole && item.Angle <= Main.getConfiguration().MaxAngleHole ? Microsoft.Xna.Framework.Color.Green : Microsoft.Xna.Framework.Color.Red;

                    // Ghost holes get the drawGhostX mark instead of a coloured fill. Every hole,
                    // ghost or not, gets the dotted outline below.
                    if (item.Type != Borehole.typeOfBorehole.Ghost)
                    {
                        gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(100, color.R, color.G, color.B)), x - radio, y - radio, 2 * radio, 2 * radio);
                    }
                    else
                    {
                        drawGhostX(x, y, radio, gfx);
                    }

                    gfx.DrawEllipse(new XPen(XColors.Black, 0.5) { DashStyle = XDashStyle.Dot }, x - radio, y - radio, 2 * radio, 2 * radio);
                   
                    // The hole number is replaced by its label when labels are enabled and the
                    // label is not empty. The text is centred above the circle, 1 point over its
                    // top.
                    if (PrintOptions.printShowHoleId)
                    {
                        text = item.Number.ToString();
                        if (PrintOptions.printUseLabel && item.Label != "")
                        {
                            text = item.Label;
                        }
                        if (PrintOptions.printUseLabel && item.Label != "")
                        {
                            text = item.Label;
                        }
                        size = gfx.MeasureString(text, fontNumber);
                        gfx.DrawString(text, fontNumber, new XSolidBrush(XColor.FromArgb(120, Main.PrintPreviewWindow.NumberColor.SelectedColor.R, Main.PrintPreviewWindow.NumberColor.SelectedColor.G, Main.PrintPreviewWindow.NumberColor.SelectedColor.B)), x - size.Width / 2, y - radio - 1);
                    }

                    // The custom format is built from dpMain's text, so dpMain must form a valid
                    // .NET numeric format fragment. The angle text is centred below the hole at y
                    // + 2·radio + 5.
                    text = string.Format("{0:#," + dpMain + "}", item.Angle);
                    size = gfx.MeasureString(text, fontMain);

                    gfx.DrawString(text, fontMain, new XSolidBrush(XColor.FromArgb(150, Main.PrintPreviewWindow.MainColor.SelectedColor.R, Main.PrintPreviewWindow.MainColor.SelectedColor.G, Main.PrintPreviewWindow.MainColor.SelectedColor.B)), (float)(x - size.Width / 2), (float)(y + 2 * radio + 5));
                }

                //Draw Zones:
                if (PrintOptions.printZones)
                {
                    // With a zone selected only that zone is outlined; otherwise every zone is
                    // drawn.
                    if (comboBoxExZonesToBePrinted != 0)
                    {
                        var pen = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                        pen.DashStyle = XDashStyle.Solid;

                        // This loop runs exactly once, for the selected index.
                        for (int z = comboBoxExZonesToBePrinted - 1; z <= comboBoxExZonesToBePrinted - 1; z++)
                        {
                            List<Vector3> points = Main.getTerrain().GeometricalZone[z].Drawpoints.Select(x => x.sphere.Position).ToList();

                            var color = Main.getTerrain().GeometricalZone[z].mycolor;

                            // The grey pen set above is replaced here by the zone's own colour at
                            // alpha 50.
                            pen = new XPen(XColor.FromArgb(50, color.R, color.G, color.B), 1);
                            pen.DashStyle = XDashStyle.Solid;

                            // The zone label is centred horizontally on the point
                            // getCenterOfPoints returns for the zone's vertices.
                            Vector3 center = Mathes.getCenterOfPoints(points);
                            Vector3 dPe = Mathes.getPointInNewBase(center, new List<Vector3>() { baseX, baseY, baseZ }) - middlePoint;
                            Vector3 Ptt = new Vector3((float)(dPe.X * aspect_ratio), (float)(dPe.Y * aspect_ratio), 0f);
                            double xC = startX + Ptt.X;
                            double yC = startY - Ptt.Y;
                            size = gfx.MeasureString(Main.getTerrain().GeometricalZone[z].label, fontCalibri10Regular);
                            gfx.DrawString(Main.getTerrain().GeometricalZone[z].label, fontCalibri10Regular, new XSolidBrush(XColor.FromArgb(50, color.R, color.G, color.B)), xC - size.Width / 2, yC);
                            // (i + 1) % points.Count links the last vertex back to the first,
                            // closing the outline. Unlike contours and crest/toe, zone edges get
                            // no frame test.
                            for (int i = 0; i < points.Count; i++)
                            {
                                Vector3 dP = Mathes.getPointInNewBase(points[i % points.Count], new List<Vector3>() { baseX, baseY, baseZ }) - middlePoint;
                                Vector3 dP2 = Mathes.getPointInNewBase(points[(i + 1) % points.Count], new List<Vector3>() { baseX, baseY, baseZ }) - middlePoint;

                                Vector3 Pt = new Vector3((float)(dP.X * aspect_ratio), (float)(dP.Y * aspect_ratio), 0f);
                                Vector3 Pt2 = new Vector3((float)(dP2.X * aspect_ratio), (float)(dP2.Y * aspect_ratio), 0f);
                                double x = startX + Pt.X;
                                double y = startY - Pt.Y;
                                double x2 = startX + Pt2.X;
                                double y2 = startY - Pt2.Y;


                                gfx.DrawLine(pen, x, y, x2, y2);
                            }

                        }
                    }
                    else
                    {
                        var pen = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                        pen.DashStyle = XDashStyle.Solid;

                        for (int z = 0; z < Main.getTerrain().GeometricalZone.Count; z++)
                        {
                            List<Vector3> points = Main.getTerrain().GeometricalZone[z].Drawpoints.Select(x => x.sphere.Position).ToList();

                            var color = Main.getTerrain().GeometricalZone[z].mycolor;

                            pen = new XPen(XColor.FromArgb(50, color.R, color.G, color.B), 1);
                            pen.DashStyle = XDashStyle.Solid;

                            Vector3 center = Mathes.getCenterOfPoints(points);
                            Vector3 dPe = Mathes.getPointInNewBase(center, new List<Vector3>() { baseX, baseY, baseZ }) - middlePoint;
                            Vector3 Ptt = new Vector3((float)(dPe.X * aspect_ratio), (float)(dPe.Y * aspect_ratio), 0f);
                            double xC = startX + Ptt.X;
                            double yC = startY - Ptt.Y;
                            size = gfx.MeasureString(Main.getTerrain().GeometricalZone[z].label, fontCalibri10Regular);
                            gfx.DrawString(Main.getTerrain().GeometricalZone[z].label, fontCalibri10Regular, new XSolidBrush(XColor.FromArgb(50, color.R, color.G, color.B)), xC - size.Width / 2, yC);
                            for (int i = 0; i < points.Count; i++)
                            {
                                Vector3 dP = Mathes.getPointInNewBase(points[i % points.Count], new List<Vector3>() { baseX, baseY, baseZ }) - middlePoint;
                                Vector3 dP2 = Mathes.getPointInNewBase(points[(i + 1) % points.Count], new List<Vector3>() { baseX, baseY, baseZ }) - middlePoint;

                                Vector3 Pt = new Vector3((float)(dP.X * aspect_ratio), (float)(dP.Y * aspect_ratio), 0f);
                                Vector3 Pt2 = new Vector3((float)(dP2.X * aspect_ratio), (float)(dP2.Y * aspect_ratio), 0f);
                                double x = startX + Pt.X;
                                double y = startY - Pt.Y;
                                double x2 = startX + Pt2.X;
                                double y2 = startY - Pt2.Y;


                                gfx.DrawLine(pen, x, y, x2, y2);
                            }

                        }
                    }
                }
                //Draw Points:
                if (PrintOptions.printPoints)
                {
                    if (comboBoxExZonesToBePrinted != 0)
                    {
                        // The polygon here comes from the zone's points list, not its Drawpoints.
                        // With two or fewer vertices no points are drawn for the zone.
                        List<Vector3> points = Main.getTerrain().GeometricalZone[comboBoxExZonesToBePrinted - 1].points;

                        if (points.Count > 2)
                            for (int i = 0; i < Main.getTerrain().GeometricalPoints.Count; i++)
                            {
                                DrawPoint geometricalPoint = Main.getTerrain().GeometricalPoints[i];
                                // A point is drawn if it lies inside the polygon or is assigned to
                                // the selected zone.
                                if (Mathes.VerifyIfPointIsInsidePolygon(points, Main.getTerrain().GeometricalPoints[i].sphere.Position) || geometricalPoint.geometricalZone == Main.getTerrain().GeometricalZone[comboBoxExZonesToBePrinted - 1])
                                {
                                    Vector3 dP = Mathes.getPointInNewBase(geometricalPoint.sphere.Position, new List<Vector3>() { baseX, baseY, baseZ }) - middlePoint;
                                    Vector3 pos2 = new Vector3((float)(dP.X * aspect_ratio), (float)(dP.Y * aspect_ratio), 0f);
                                    //Draw:
                                    double x = startX + pos2.X;
                                    double y = startY - pos2.Y;
                                    // This radius is in page points and is not scaled by
                                    // aspect_ratio, so points keep one size at any map scale.
                                    double radio = Main.getConfiguration().RadioGeometricalZonePrint;
                                    gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(80, 232, 68, 00)), x - radio, y - radio, 2 * radio, 2 * radio);
                                }
                            }
                    }
                    else
                    {
                        // With no zone selected every point is drawn, with no frame test.
                        for (int i = 0; i < Main.getTerrain().GeometricalPoints.Count; i++)
                        {
                            Vector3 dP = Mathes.getPointInNewBase(Main.getTerrain().GeometricalPoints[i].sphere.Position, new List<Vector3>() { baseX, baseY, baseZ }) - middlePoint;
                            Vector3 pos2 = new Vector3((float)(dP.X * aspect_ratio), (float)(dP.Y * aspect_ratio), 0f);
                            //Draw:
                            double x = startX + pos2.X;
                            double y = startY - pos2.Y;
                            double radio = Main.getConfiguration().RadioGeometricalZonePrint;
                            gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(80, 232, 68, 00)), x - radio, y - radio, 2 * radio, 2 * radio);
                        }
                    }
                }

                //Draw Grid:
                if (PrintOptions.grid)
                {
                    // Grid spacing is in model units. Indexes 0–7 map to 1, 5, 10, 15, 20, 25, 50
                    // and 100; any other index keeps 10.
                    double spaceA = 10;
                    switch (PrintOptions.gridIndex)
                    {
                        case 0: { spaceA = 1; } break;
                        case 1: { spaceA = 5; } break;
                        case 2: { spaceA = 10; } break;
                        case 3: { spaceA = 15; } break;
                        case 4: { spaceA = 20; } break;
                        case 5: { spaceA = 25; } break;
                        case 6: { spaceA = 50; } break;
                        case 7: { spaceA = 100; } break;
                    }

                    Vector3 srPR = new Vector3((float)startX, (float)startY, 0f);
                    // demaid is baseNorth turned 90°. The first line family runs along baseNorth
                    // and steps along demaid; the second family swaps the two.
                    Vector3 demaid = Mathes.RotationXYbyAnyDegrees(baseNorth, Vector3.Zero, 90);
                    // The number of lines on each side of the centre covers half the frame width.
                    // For example, 535.5 points / 2.54 / 10 / 2 = 10.54 rounds up to 11, giving 23
                    // lines. The same count serves both families.
                    double interestnumberX = Math.Ceiling(((page.Width * 0.9) / aspect_ratio / spaceA / 2f));

                    var penA = new XPen(XColor.FromArgb(100, System.Drawing.Color.LightBlue.R, System.Drawing.Color.LightBlue.G, System.Drawing.Color.LightBlue.B), 1);
                    penA.DashStyle = XDashStyle.Dash;

                    // Verify Limits:
                    Vector3 pdl1 = new Vector3((float)(page.Width * 0.05), (float)(actualLine), 0);
                    // The frame corners are pdl1 top-left, pdl2 bottom-left, pdl3 top-right and
                    // pdl4 bottom-right; the four checks below test the left, top, right and
                    // bottom edges.
                    Vector3 pdl2 = new Vector3((float)(page.Width * 0.05), (float)(page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2), 0);
                    Vector3 pdl3 = new Vector3((float)(page.Width * 0.95), (float)(actualLine), 0);
                    Vector3 pdl4 = new Vector3((float)(page.Width * 0.95), (float)(page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2), 0);
                    // This list holds the page rectangles of labels already placed. A new grid
                    // label is skipped if it would overlap any of them.
                    List<RectangleF> rectangles = new List<RectangleF>();

                    text = "Drilling Plan";
                    text = Translation.getTranslation(text, Main);

                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    // Reserves the area just above the frame's top-left corner, sized to the
                    // translated "Drilling Plan" text, so grid labels stay clear of it.
                    rectangles.Add(new RectangleF((float)(page.Width * 0.05), (float)(actualLine - size.Height), (float)size.Width, (float)size.Height));

                    for (int j = -(int)interestnumberX; j <= (int)interestnumberX; j++)
                    {
                        List<Vector3> listPoins = new List<Vector3>();
                        // stp and endp are two points one unit of baseNorth apart on grid line j.
                        // They serve only to define the infinite line for the edge intersections.
                        Vector3 stp = srPR + demaid * (float)(j * spaceA * aspect_ratio);
                        Vector3 endp = srPR + demaid * (float)(j * spaceA * aspect_ratio) + baseNorth;

                        // Each frame edge is tested in turn. An intersection counts when the lines
                        // are not parallel and the point lies on the edge segment within a
                        // tolerance of 1.
                        var inter = Mathes.getIntersectionTwoLines2D(stp, endp, pdl1, pdl2);
                        if (inter.isSingular == false)
                            if (Mathes.verifyIfPointIsInsideLineSegment(pdl1, pdl2, inter.intersection, 1f))
                            {
                                listPoins.Add(inter.intersection);
                            }
                        var inter2 = Mathes.getIntersectionTwoLines2D(stp, endp, pdl1, pdl3);
                        if (inter2.isSingular == false)
                            if (Mathes.verifyIfPointIsInsideLineSegment(pdl1, pdl3, inter2.intersection, 1f))
                            {
                                listPoins.Add(inter2.intersection);
                            }
                        var inter3 = Mathes.getIntersectionTwoLines2D(stp, endp, pdl4, pdl3);
                        if (inter3.isSingular == false)
                            if (Mathes.verifyIfPointIsInsideLineSegment(pdl4, pdl3, inter3.intersection, 1f))
                            {
                                listPoins.Add(inter3.intersection);
                            }
                        var inter4 = Mathes.getIntersectionTwoLines2D(stp, endp, pdl4, pdl2);
                        if (inter4.isSingular == false)
                            if (Mathes.verifyIfPointIsInsideLineSegment(pdl4, pdl2, inter4.intersection, 1f))
                            {
                                listPoins.Add(inter4.intersection);
                            }


                        // Only a line crossing the frame at exactly two recorded points is drawn;
                        // any other count skips both the line and its label.
                        if (listPoins.Count == 2)
                        {
                            gfx.DrawLine(penA, listPoins[0].X, listPoins[0].Y, listPoins[1].X, listPoins[1].Y);
                            // The label goes at the upper end, the one with the smaller page Y.
                            if (listPoins[0].Y < listPoins[1].Y)
                            {
                                // This inverts the forward mapping: model = middlePoint + ((x −
                                // startX)/aspect_ratio, (startY − y)/aspect_ratio). The result is
                                // turned back to world axes, and the first initial coordinate is
                                // added, so the printed value is a world X.
                                Vector3 ptr = new Vector3((float)(middlePoint.X - (srPR.X - listPoins[0].X) / aspect_ratio), (float)(middlePoint.Y - (listPoins[0].Y - srPR.Y) / aspect_ratio), 0f);
                                ptr = Mathes.getPointInCanonicBase(ptr, new List<Vector3>() { baseX, baseY, baseZ });
                                text = string.Format("{0:#,0}", ptr.X + Main.getConfiguration().getInitialCoordinates()[0]);
                                size = gfx.MeasureString(text, fontArial6Regular);

                                RectangleF newRec = new RectangleF((float)(listPoins[0].X - size.Width / 2), (float)(listPoins[0].Y - 2 - size.Height), (float)size.Width, (float)size.Height);


                                // The label is placed only if it overlaps no earlier label and its
                                // anchor lies within 2 points below the frame's top edge, so these
                                // labels appear only along the top.
                                if (!rectangles.Any(x => x.IntersectsWith(newRec)) && listPoins[0].Y - 2 < actualLine)
                                {
                                    gfx.DrawString(text, fontArial6Regular, XBrushes.Black, listPoins[0].X - size.Width / 2, (listPoins[0].Y - 2));
                                    rectangles.Add(newRec);
                                }
                            }
                            else
                            {
                                Vector3 ptr = new Vector3((float)(middlePoint.X - (srPR.X - listPoins[1].X) / aspect_ratio), (float)(middlePoint.Y - (listPoins[1].Y - srPR.Y) / aspect_ratio), 0f);
                                ptr = Mathes.getPointInCanonicBase(ptr, new List<Vector3>() { baseX, baseY, baseZ });
                                text = string.Format("{0:#,0}", ptr.X + Main.getConfiguration().getInitialCoordinates()[0]);
                                size = gfx.MeasureString(text, fontArial6Regular);

                                RectangleF newRec = new RectangleF((float)(listPoins[1].X - size.Width / 2), (float)(listPoins[1].Y - 2 - size.Height), (float)size.Width, (float)size.Height);


                                if (!rectangles.Any(x => x.IntersectsWith(newRec)) && listPoins[1].Y - 2 < actualLine)
                                {
                                    gfx.DrawString(text, fontArial6Regular, XBrushes.Black, listPoins[1].X - size.Width / 2, (listPoins[1].Y - 2));
                                    rectangles.Add(newRec);
                                }
                            }
                        }
                    }
                    // This second family runs along demaid and is spaced along baseNorth. Its
                    // labels show world Y plus the second initial coordinate.
                    for (int j = -(int)interestnumberX; j <= (int)interestnumberX; j++)
                    {
                        List<Vector3> listPoins = new List<Vector3>();

                        Vector3 stp = srPR + baseNorth * (float)(j * spaceA * aspect_ratio);
                        Vector3 endp = srPR + baseNorth * (float)(j * spaceA * aspect_ratio) + demaid;

                        var inter = Mathes.getIntersectionTwoLines2D(stp, endp, pdl1, pdl2);
                        if (inter.isSingular == false)
                            if (Mathes.verifyIfPointIsInsideLineSegment(pdl1, pdl2, inter.intersection, 1f))
                            {
                                listPoins.Add(inter.intersection);
                            }
                        var inter2 = Mathes.getIntersectionTwoLines2D(stp, endp, pdl1, pdl3);
                        if (inter2.isSingular == false)
                            if (Mathes.verifyIfPointIsInsideLineSegment(pdl1, pdl3, inter2.intersection, 1f))
                            {
                                listPoins.Add(inter2.intersection);
                            }
                        var inter3 = Mathes.getIntersectionTwoLines2D(stp, endp, pdl4, pdl3);
                        if (inter3.isSingular == false)
                            if (Mathes.verifyIfPointIsInsideLineSegment(pdl4, pdl3, inter3.intersection, 1f))
                            {
                                listPoins.Add(inter3.intersection);
                            }
                        var inter4 = Mathes.getIntersectionTwoLines2D(stp, endp, pdl4, pdl2);
                        if (inter4.isSingular == false)
                            if (Mathes.verifyIfPointIsInsideLineSegment(pdl4, pdl2, inter4.intersection, 1f))
                            {
                                listPoins.Add(inter4.intersection);
                            }


                        if (listPoins.Count == 2)
                        {
                            gfx.DrawLine(penA, listPoins[0].X, listPoins[0].Y, listPoins[1].X, listPoins[1].Y);
                            // The label goes at the left end, the one with the smaller page X.
                            if (listPoins[0].X < listPoins[1].X)
                            {

                                Vector3 ptr = new Vector3((float)(middlePoint.X - (srPR.X - listPoins[0].X) / aspect_ratio), (float)(middlePoint.Y - (listPoins[0].Y - srPR.Y) / aspect_ratio), 0f);
                                ptr = Mathes.getPointInCanonicBase(ptr, new List<Vector3>() { baseX, baseY, baseZ });
                                text = string.Format("{0:#,0}", ptr.Y + Main.getConfiguration().getInitialCoordinates()[1]);
                                size = gfx.MeasureString(text, fontArial6Regular);

                                RectangleF newRec = new RectangleF((float)(listPoins[0].X + 1), (float)(listPoins[0].Y - 2 - size.Height), (float)size.Width, (float)size.Height);


                                // The label is placed only at the left frame edge and only without
                                // overlap. Its text starts 1 point right of the edge with the
                                // baseline 2 points above the crossing.
                                if (!rectangles.Any(x => x.IntersectsWith(newRec)) && listPoins[0].X - 1 < page.Width * 0.05)
                                {
                                    gfx.DrawString(text, fontArial6Regular, XBrushes.Black, listPoins[0].X + 1, (listPoins[0].Y - 2));
                                    rectangles.Add(newRec);
                                }

                            }
                            else
                            {
                                Vector3 ptr = new Vector3((float)(middlePoint.X - (srPR.X - listPoins[1].X) / aspect_ratio), (float)(middlePoint.Y - (listPoins[1].Y - srPR.Y) / aspect_ratio), 0f);
                                ptr = Mathes.getPointInCanonicBase(ptr, new List<Vector3>() { baseX, baseY, baseZ });
                                text = string.Format("{0:#,0}", ptr.Y + Main.getConfiguration().getInitialCoordinates()[1]);
                                size = gfx.MeasureString(text, fontArial6Regular);

                                RectangleF newRec = new RectangleF((float)(listPoins[1].X + 1), (float)(listPoins[1].Y - 2 - size.Height), (float)size.Width, (float)size.Height);


                                if (!rectangles.Any(x => x.IntersectsWith(newRec)) && listPoins[1].X - 1 < page.Width * 0.05)
                                {
                                    gfx.DrawString(text, fontArial6Regular, XBrushes.Black, listPoins[1].X + 1, (listPoins[1].Y - 2));
                                    rectangles.Add(newRec);
                                }

                            }
                        }
                    }

                }

                //Draw scale:
                if (PrintOptions.scale)
                {
                    // The scale bar starts 10 points inside the frame's bottom-left corner, raised
                    // by 10 points plus one 10-point text line.
                    double xscale = page.Width * 0.05 + 10;
                    double yscale = page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - 10 - fontCalibri10Regular.GetHeight();


                    // Each bar segment stands for 5·scaleYhg model units.
                    double scaleYhg = 1;

                    double Yscalehg = 5 * scaleYhg * aspect_ratio;

                    // scaleYhg grows by 1 until a segment is at least 2% of the page width long.
                    // At 2.54 points/unit on a 595-point page, 5 × 1 × 2.54 = 12.7 ≥ 11.9, so each
                    // segment stands for 5 units.
                    while (Yscalehg < page.Width * 0.02)
                    {
                        scaleYhg++;

                        Yscalehg = 5 * scaleYhg * aspect_ratio;
                    }

                    int i = 1;
                    bool drawing = true;
                    // The first segment is always drawn. Later segments stop once the next one
                    // would end past 0.2·page.Width. With a 39.75-point start, 12.7-point segments
                    // and a limit of 119, six segments are drawn, labelled 5 through 30.
                    while (drawing)
                    {
                        if (xscale + Yscalehg > page.Width * 0.2 && i > 1)
                        { drawing = false; }
                        else
                        {
                            // Odd segments are drawn as outlines and even segments filled, so the
                            // bar alternates.
                            if (i % 2 == 0)
                            {
                                gfx.DrawRectangle(XBrushes.Black, xscale, yscale, Yscalehg, fontCalibri10Regular.GetHeight());
                            }
                            else
                            {
                                gfx.DrawRectangle(XPens.Black, xscale, yscale, Yscalehg, fontCalibri10Regular.GetHeight());
                            }

                            // Each label shows the running distance, centred on the segment's
                            // right end. The first segment also gets a "0" at its left end.
                            text = string.Format("{0:#,0}", 5 * scaleYhg * i);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                            gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, Yscalehg + xscale - size.Width / 2, yscale - 3);
                            if (i == 1)
                            {
                                text = "0";
                                size = gfx.MeasureString(text, fontCalibri10Regular);
                                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, xscale - size.Width / 2, yscale - 3);
                            }

                            xscale += Yscalehg;
                            i++;
                        }
                    }


                }
                // The page is completed with the toe information, the legend (passed 6) and the
                // comment block, all placed below this plan.
                drawToeInfo(page);
                drawLegend(page, 6);
                drawComment(page);
            }
            catch (Exception e)
            {
                // Any exception ends drawing at that point. Whatever was already drawn stays on
                // the page, and the caller is not informed.
                string s = e.Message;
            }



        }


    }
}
