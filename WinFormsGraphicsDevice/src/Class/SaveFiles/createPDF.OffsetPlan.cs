/*
 * Draws the offset plan page of the PDF export: a framed plan view of the boreholes with crest and
 * toe lines, contour lines, geometric zones and points, offset lines with their distances, a north
 * arrow, an optional coordinate grid and a scale bar. drawOffsetPlan first picks a horizontal
 * base, which is the identity, one turned by the printed azimuth, or one aligned with the widest
 * pair of features. It then moves every feature into that base and fits their bounding box into
 * the frame with a single scale. Each point reaches the page through the same steps: subtract the
 * centre, scale, then flip Y. The method works on state shared across the createPDF partial class,
 * chiefly gfx, document, actualLine, actualPage, text, size, the fonts and the PrintOptions flags.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Microsoft.Xna.Framework;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;


namespace WinFormsGraphicsDevice.Class.SaveFiles
{

    public partial class createPDF
    {
        #region OffsetPlan
        /// <summary>
        /// Draws the whole offset plan onto a page. In preview it draws onto the page and gfx it
        /// already has; otherwise it appends a new page and rebinds the shared gfx to it. It moves
        /// the shared actualLine down and overwrites the shared text and size fields. Drawing order
        /// is fixed: frame, north arrow, contours, crest and toe, offset lines, boreholes, zones,
        /// points, grid, scale bar, toe information. Later items therefore paint over earlier ones.
        /// </summary>
        private void drawOffsetPlan(PdfPage page)
        {
            // Any exception thrown below is swallowed by the empty catch at the end. The drawing
            // stops at that point, whatever was already drawn stays on the page, and the caller
            // gets no signal.
            try
            {
                // With no boreholes, nothing is drawn and no page is added. This also guarantees
                // that ptos below holds at least one point, so the Max and Min calls over it
                // always have data.
                if (Main.getTerrain().BoreholesList.Count < 1)
                    return;

                // Outside preview, a fresh page with the plan size is appended and gfx is bound to
                // it before anything is drawn on it.
                if (!isPreview)
                {
                    page = document.AddPage();
                    page.Size = myPdfSizePlan;
                    gfx = XGraphics.FromPdfPage(page);
                    page.Orientation = PdfSharp.PageOrientation.Landscape;
                }

                // The header is drawn before the title. The title and frame below start from
                // actualLine as it stands after this call.
                drawHeadInfo(page, false);

                // The page counter moves on only when at least one of these eight report sections
                // is enabled; with all of them off, actualPage keeps its value.
                if (PrintOptions.explosiveOrdering || PrintOptions.accessoriesOrdering || PrintOptions.blastResume || PrintOptions.comments
                    || PrintOptions.chargeRuleDesign || PrintOptions.boreholeInformation || PrintOptions.drillingPlan || PrintOptions.tieupPlan)
                    actualPage++;

                // The title goes at the frame's left edge, 5% of the page width, on the current
                // line. actualLine then moves 3 points down so the frame's top edge sits just
                // under the title. Example: a page 842 wide puts the title at x 42.1.
                text = "Offset Plan";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.05, actualLine);
                actualLine += 3;

                // These four lines form the frame. The top is at actualLine, the sides are at 5%
                // and 95% of the width, and the bottom is at 96% of the height minus two lines of
                // the 8-point font. The same bottom value is recomputed throughout the method as
                // the lower drawing limit, and every frame test below uses these four edges.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.95, actualLine);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, actualLine, (double)page.Width * 0.05, (double)page.Height * 0.96 - (fontCalibri8Regular.GetHeight() * 2));
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.95, actualLine, (double)page.Width * 0.95, (double)page.Height * 0.96 - (fontCalibri8Regular.GetHeight() * 2));
                gfx.DrawLine(new XPen(XColors.Black, 0.5), (double)page.Width * 0.05, (double)page.Height * 0.96 - (fontCalibri8Regular.GetHeight() * 2), (double)page.Width * 0.95, (double)page.Height * 0.96 - (fontCalibri8Regular.GetHeight() * 2));

                // Identity axes are the default. They stay in force when there are three or fewer
                // boreholes, whatever the orientation options say.
                Vector3 baseX = Vector3.UnitX;
                Vector3 baseY = Vector3.UnitY;
                Vector3 baseZ = Vector3.UnitZ;

                // With more than three boreholes and best north enabled, the plan is turned so
                // that the widest pair of features runs along the page's horizontal axis. The
                // candidates are the convex hull of the borehole positions plus, when they are
                // printed, crest and toe points, zone draw points and geometric points.
                if (Main.getTerrain().BoreholesList.Count > 3 && PrintOptions.useBestNorth)
                {
                    var ptosX = Main.getTerrain().BoreholesList.Select(x => x.Position).ToList();
                    // Only the borehole positions are reduced to their hull. The crest, toe, zone
                    // and point positions are appended afterwards as they are.
                    ptosX = ConvexHull.getPoly(ptosX);
                    if (PrintOptions.crestAndToe)
                    {
                        ptosX.AddRange(Main.getTerrain().CrestAndToe.Crest);
                        ptosX.AddRange(Main.getTerrain().CrestAndToe.Toe);
                    }

                    if (PrintOptions.printZones)
                    {
                        for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                        {
                            GeometricalZone z = Main.getTerrain().GeometricalZone[i];
                            ptosX.AddRange(z.Drawpoints.Select(x => x.sphere.Position).ToList());
                        }
                    }

                    if (PrintOptions.printPoints)
                    {
                        for (int i = 0; i < Main.getTerrain().GeometricalPoints.Count; i++)
                        {
                            var point = Main.getTerrain().GeometricalPoints[i];
                            ptosX.Add(point.sphere.Position);
                        }
                    }

                    // Searches every pair for the largest span, max(|dx|,|dy|), rounded to 3
                    // decimals. A pair whose span is within 0.01 of the best one replaces it when
                    // its smaller gap, min(|dx|,|dy|), is lower. Example: the best so far has span
                    // 10 and smaller gap 3; a pair with span 9.995 and smaller gap 1 takes over,
                    // and the best span becomes 9.995.
                    int indexI = 0, indexJ = 0;
                    double maxDistX = -100000, minDistX = 1000000;
                    for (int i = 0; i < ptosX.Count-1; i++)
                    {
                        for (int j = 0; j < ptosX.Count; j++)
                        {
                            Vector3 point1 = ptosX[i];
                            Vector3 point2 = ptosX[j];

                            // distX holds the larger of the two coordinate gaps and distY the
                            // smaller one; they are not tied to the X and Y axes.
                            double distX = Math.Round(Math.Max(Math.Abs(point1.X - point2.X), Math.Abs(point1.Y - point2.Y)),3);
                            double distY = Math.Round(Math.Min(Math.Abs(point1.X - point2.X), Math.Abs(point1.Y - point2.Y)),3);

                            if (distX > maxDistX)
                            {
                                maxDistX = distX;
                                indexI = i;
                                indexJ = j;
                                minDistX = distY;
                            } else if(Math.Abs(distX-maxDistX)<0.01 && distY<minDistX)
                            {
                                maxDistX = distX;
                                indexI = i;
                                indexJ = j;
                                minDistX = distY;
                            }
                        }
                    }

                    // baseX runs from point indexI to point indexJ and is flattened to the XY
                    // plane before being normalised, so differences in height do not tilt the
                    // plan. Example: points (0,0,5) and (3,4,9) give (3,4,0), normalised to
                    // (0.6,0.8,0).
                    baseX = ptosX[indexJ] - ptosX[indexI];
                    baseX.Z = 0;
                    baseX.Normalize();
                    // For a horizontal baseX, the cross product of UnitZ with it is (-baseX.Y,
                    // baseX.X, 0), perpendicular to baseX in the XY plane. Example: baseX
                    // (0.6,0.8,0) gives baseY (-0.8,0.6,0).
                    baseY = Vector3.Cross(Vector3.UnitZ, baseX);
                    baseY.Normalize();
                    // baseZ stays vertical, so the new base differs from the original axes only by
                    // a turn about the vertical axis.
                    baseZ = Vector3.UnitZ;

                    // Flipping keeps baseX pointing to positive X and baseY to positive Y, so the
                    // plan is never mirrored or turned upside down whatever order the pair was
                    // found in. Example: baseX (-0.6,-0.8,0) gives baseY (0.8,-0.6,0); both are
                    // flipped, to (0.6,0.8,0) and (-0.8,0.6,0).
                    if (baseX.X < 0)
                        baseX *= -1;

                    if (baseY.Y < 0)
                        baseY *= -1;

                }else if(Main.getTerrain().BoreholesList.Count > 3)
                {
                    // Without best north, the unit X and Y axes are turned in the XY plane about
                    // the origin by the printed azimuth value. Every plan coordinate below is then
                    // taken in that turned frame.
                    baseX = Mathes.RotationXYbyAnyDegrees(baseX, Vector3.Zero, PrintOptions.printAzimuthValue);
                    baseY = baseY = Mathes.RotationXYbyAnyDegrees(baseY, Vector3.Zero, PrintOptions.printAzimuthValue);
                }

                double angleBetweenAxy = Mathes.angleBetweenVectors(Vector3.UnitY, baseY);

                // xX, the north arrow direction, is baseY reversed and kept horizontal. With the
                // identity base it is (0,-1,0); page Y grows downward, so the arrow tip then lands
                // straight above the symbol's centre. The grid below reuses xX as one of its two
                // line directions.
                Vector3 xX = new Vector3(-baseY.X, -baseY.Y, 0);
                xX.Normalize();
                // The symbol's centre sits 5% of the page height to the right of the frame's left
                // edge and 5% of the height below actualLine. Example: a page 842 by 595 with
                // actualLine 80 puts it at (71.85, 109.75).
                Vector3 centerNorthSymbol = new Vector3((float)((double)page.Width * 0.05 + (double)page.Height * 0.05), (float)(actualLine + (double)page.Height * 0.05), 0);
                // The tip lies 3% of the page height from the centre along xX, which is 17.85
                // points for a height of 595.
                Vector3 point1Arrow = centerNorthSymbol + xX * (float)((double)page.Height * 0.03);

                // perpx is xX again at unit length. Turning it 90 degrees gives the direction of
                // the arrow's base.
                Vector3 perpx = point1Arrow - centerNorthSymbol;

                perpx.Normalize();

                Vector3 point2Arrow = Mathes.RotationXYbyAnyDegrees(perpx, Vector3.Zero, 90);

                // The two base corners lie 0.2% of the page height on either side of the centre,
                // 1.19 points for a height of 595. This makes a thin triangle from the centre to
                // the tip.
                Vector3 point2Arrow1 = centerNorthSymbol + point2Arrow * (float)((double)page.Height * 0.002);
                Vector3 point2Arrow2 = centerNorthSymbol - point2Arrow * (float)((double)page.Height * 0.002);

                // Converting to System.Drawing.Point truncates every coordinate to a whole number,
                // so the triangle's corners snap to integer page positions before they become
                // XPoint values.
                List<System.Drawing.Point> arrowPointsSys = new List<System.Drawing.Point>
                    {
                        new System.Drawing.Point ((int)point1Arrow.X, (int)point1Arrow.Y),
                        new System.Drawing.Point ((int)point2Arrow1.X, (int)point2Arrow1.Y),
                        new System.Drawing.Point ((int)point2Arrow2.X, (int)point2Arrow2.Y)
                    };

                gfx.DrawPolygon(XBrushes.Black, arrowPointsSys.Select(point => new XPoint(point.X, point.Y)).ToArray(), XFillMode.Alternate);

                text = "N";
                size = gfx.MeasureString(text, fontCalibri10Bold);

                // The "N" is centred horizontally on the tip, with its baseline 1 point above it.
                Vector3 peeee = point1Arrow + new Vector3((float)(-size.Width / 2), -1, 0);

                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, peeee.X,
                    peeee.Y);

                // ptos gathers every feature that must fit on the page, already moved into the
                // plan base. It always holds all borehole positions. It optionally adds crest and
                // toe, zone draw points and geometric points, the toe position of each hole with
                // Angle above zero, and every point of each offset line. Only these points decide
                // the scale and centre below.
                List<Vector3> ptos = Main.getTerrain().BoreholesList.Select(x =>
                        Mathes.getPointInNewBase(x.Position, new List<Vector3>()
                        {
                            baseX, baseY, baseZ
                        })
                    ).ToList();

                if (PrintOptions.crestAndToe)
                {
                    ptos.AddRange(Main.getTerrain().CrestAndToe.Crest
                        .Select(x => Mathes.getPointInNewBase(x, new List<Vector3>()
                        {
                            baseX, baseY, baseZ
                        })).ToList());

                    ptos.AddRange(Main.getTerrain().CrestAndToe.Toe
                        .Select(x => Mathes.getPointInNewBase(x, new List<Vector3>()
                        {
                            baseX, baseY, baseZ
                        })).ToList());
                }

                if (PrintOptions.printZones)
                {
                    for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                    {
                        GeometricalZone z = Main.getTerrain().GeometricalZone[i];
                        ptos.AddRange(z.Drawpoints.Select(x => Mathes.getPointInNewBase(x.sphere.Position, new List<Vector3>()
                        {
                            baseX, baseY, baseZ
                        })).ToList());
                    }
                }

                if (PrintOptions.printPoints)
                {
                    ptos.AddRange(Main.getTerrain().GeometricalPoints.Select(x => x.sphere.Position).ToList()
                        .Select(x => Mathes.getPointInNewBase(x, new List<Vector3>()
                        {
                            baseX, baseY, baseZ
                        })).ToList());
                }


                // Holes with Angle 0 contribute only their position. Holes with Angle above zero
                // also add the result of getToePosition.
                if (Main.getTerrain().BoreholesList.Any(x => x.Angle > 0))
                {
                    ptos.AddRange(Main.getTerrain().BoreholesList
                        .Where(x => x.Angle > 0)
                        .Select(x => Mathes.getPointInNewBase(x.getToePosition(), new List<Vector3>()
                        {
                            baseX, baseY, baseZ
                        })).ToList());
                }

                if (Main.getTerrain().LineBoreholesOffSet != null)
                {
                    for (int i = 0; i < Main.getTerrain().LineBoreholesOffSet.offSets.Count; i++)
                        ptos.AddRange(Main.getTerrain().LineBoreholesOffSet.offSets[i]
                            .Select(x => Mathes.getPointInNewBase(x, new List<Vector3>()
                            {
                                baseX, baseY, baseZ
                            })).ToList());
                }




                // 0 means no zone is chosen; any other value n selects GeometricalZone[n - 1].
                // Example: a value of 2 selects GeometricalZone[1].
                var IndexZoneToBePrinted = Main.getComboBoxExZonesToBePrinted();

                var minZoneX = new Vector3();
                var minZoneY = new Vector3();

                var maxZoneX = new Vector3();
                var maxZoneY = new Vector3();

                // With a zone chosen, the extent shrinks to that zone's bounding box in plan
                // coordinates. The four extreme draw points are found, ptos keeps only the points
                // inside the box, and the four extremes are added back. The box itself therefore
                // always sets the extent, even when nothing else falls inside it. A zone with no
                // draw points makes First throw, which ends the drawing through the catch.
                if (IndexZoneToBePrinted != 0)
                {
                    // The extremes are picked in the new base's X/Y and only then moved into it.
                    minZoneX = Main.getTerrain().GeometricalZone[IndexZoneToBePrinted - 1].Drawpoints.Select(x => x.sphere.Position).OrderBy(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ }).X).First();
                    minZoneY = Main.getTerrain().GeometricalZone[IndexZoneToBePrinted - 1].Drawpoints.Select(x => x.sphere.Position).OrderBy(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ }).Y).First();

                    maxZoneX = Main.getTerrain().GeometricalZone[IndexZoneToBePrinted - 1].Drawpoints.Select(x => x.sphere.Position).OrderByDescending(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ }).X).First();
                    maxZoneY = Main.getTerrain().GeometricalZone[IndexZoneToBePrinted - 1].Drawpoints.Select(x => x.sphere.Position).OrderByDescending(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, baseZ }).Y).First();

                    // Each extreme is moved into the plan base so it can be compared with the
                    // points in ptos and added to them.
                    minZoneX = Mathes.getPointInNewBase(minZoneX, new List<Vector3>()
                        {
                            baseX, baseY, baseZ
                        });

                    minZoneY = Mathes.getPointInNewBase(minZoneY, new List<Vector3>()
                        {
                            baseX, baseY, baseZ
                        });

                    maxZoneX = Mathes.getPointInNewBase(maxZoneX, new List<Vector3>()
                        {
                            baseX, baseY, baseZ
                        });

                    maxZoneY = Mathes.getPointInNewBase(maxZoneY, new List<Vector3>()
                        {
                            baseX, baseY, baseZ
                        });

                    ptos = ptos.Where(x => x.X >= minZoneX.X
                    && x.X <= maxZoneX.X
                    && x.Y >= minZoneY.Y
                    && x.Y <= maxZoneY.Y).ToList();

                    ptos.AddRange(new List<Vector3>()
                    {
                        minZoneX,
                        minZoneY,
                        maxZoneX,
                        maxZoneY
                    });
                }



                // The bounding box of ptos gives the horizontal and vertical extents in plan
                // units.
                double maximumDistanceAbscissa = ptos.Max(x => x.X) - ptos.Min(x => x.X);

                double maximumDistanceOrdinate = ptos.Max(x => x.Y) - ptos.Min(x => x.Y);
                // When every point coincides, the horizontal extent is set to 1 so the scale below
                // is finite. If only the horizontal extent is zero, maxWidth / 0 is infinite. The
                // shrink loop then runs until widthFactor drops to zero, and the fallback takes
                // the scale from the vertical extent alone.
                if (maximumDistanceAbscissa == 0 && maximumDistanceOrdinate == 0)
                {
                    maximumDistanceAbscissa = 1;
                }

                // midPoint is the centre of that box, computed as half the minimum plus half the
                // maximum. It maps to the centre of the drawing area. Example: X from 10 to 50
                // gives 25.
                var midPoint = new Vector3()
                {
                    X = ((ptos.Min(x => x.X) / 2f) + (ptos.Max(x => x.X) / 2f)),
                    Y = ((ptos.Min(x => x.Y) / 2f) + (ptos.Max(x => x.Y) / 2f))
                };

                // xxxCenterOfRectangleBoreholesOrigin2 is the page's horizontal centre.
                // yxxxCenterOfRectangleBoreholesOrigin2 is halfway between actualLine and the
                // frame's bottom. Example: a bottom of 560 and actualLine 80 give 320.
                double xxxCenterOfRectangleBoreholesOrigin2 = ((double)page.Width * 0.5);
                double yxxxCenterOfRectangleBoreholesOrigin2 = (((double)page.Height * 0.96 - ((fontCalibri8Regular.GetHeight() * 2))) / 2) + actualLine / 2;
                // The first try gives the extent 95% of the frame's inner width, which is 90% of
                // the page. Example: a page 842 wide gives 757.8 × 0.95 = 719.91.
                double maxWidth = ((double)page.Width * 0.9) * 0.95;

                // actualScale is page units per plan unit and is applied to every point below.
                // Example: a horizontal extent of 100 gives 7.1991.
                double actualScale = (maxWidth) / (maximumDistanceAbscissa);
                double widthFactor = 0.94;

                // While the vertical extent at this scale is taller than the room from actualLine
                // to the frame bottom less 5% of the page height, the width used is cut by 1% at a
                // time, starting at 94%. Example: extents of 100 by 80, an inner width of 757.8
                // and 450.25 of room. The loop stops once maxWidth is 757.8 × 0.74 = 560.77, a
                // scale of 5.6077 that makes the plan 448.6 tall.
                while ((maximumDistanceOrdinate * actualScale) > ((double)page.Height * 0.96 - (fontCalibri8Regular.GetHeight() * 2)) - (double)page.Height * 0.05 - actualLine && widthFactor > 0)
                {
                    maxWidth = ((double)page.Width * 0.9) * widthFactor;
                    widthFactor -= 0.01;

                    actualScale = (maxWidth) / (maximumDistanceAbscissa);

                }
                // When no width factor down to zero fits, the scale is taken directly as the
                // vertical room divided by the vertical extent.
                if (widthFactor <= 0)
                {
                    actualScale = (((double)page.Height * 0.96 - (fontCalibri8Regular.GetHeight() * 2)) - (double)page.Height * 0.05 - actualLine) / (maximumDistanceOrdinate);
                }

                // Contour lines are drawn in light grey. Each isoline's vertex list is read in
                // groups of four, and each group gives one segment from its first vertex to its
                // second.
                if (PrintOptions.contourLines)
                {
                    XPen pen = new XPen(XColor.FromArgb(220, 220, 220), 0.5);
                    pen.DashStyle = XDashStyle.Solid;
                    for (int i = 0; i < Main.getTerrain().IsolinesTerrain.Count; i++)
                    {
                        for (int j = 0; j < Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal.Count; j += 4)
                        {
                            // Every point is placed on the page the same way. It is moved into the
                            // plan base, midPoint is subtracted, and the result is multiplied by
                            // actualScale. X is then added to the horizontal centre and Y
                            // subtracted from the vertical centre, because page Y grows downward.
                            // Example: a point 10 units along +X and 5 along +Y from midPoint, at
                            // scale 5, lands at (centre X + 50, centre Y − 25).
                            Vector3 startVector = Mathes.getPointInNewBase(Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal[j].Position, new List<Vector3>()
                        {
                           baseX, baseY, baseZ
                        }) - midPoint;
                            Vector3 finalVector = Mathes.getPointInNewBase(Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal[j + 1].Position, new List<Vector3>()
                        {
                            baseX, baseY, baseZ
                        }) - midPoint;

                            Vector3 escaledVectorInit = new Vector3((float)(startVector.X * actualScale), (float)(startVector.Y * actualScale), 0);
                            Vector3 escaledVectorFinal = new Vector3((float)(finalVector.X * actualScale), (float)(finalVector.Y * actualScale), 0);

                            double init_X = xxxCenterOfRectangleBoreholesOrigin2 + escaledVectorInit.X;
                            double init_Y = yxxxCenterOfRectangleBoreholesOrigin2 - escaledVectorInit.Y;

                            double fin_X = xxxCenterOfRectangleBoreholesOrigin2 + escaledVectorFinal.X;
                            double fin_Y = yxxxCenterOfRectangleBoreholesOrigin2 - escaledVectorFinal.Y;

                            // A segment is drawn only when both ends lie strictly inside the
                            // frame. Segments that cross an edge are dropped whole, not cut at the
                            // edge.
                            if (init_X > ((double)page.Width * 0.05) && init_X < ((double)page.Width * 0.95)
                                && fin_X > ((double)page.Width * 0.05) && fin_X < ((double)page.Width * 0.95))
                                if (init_Y > actualLine && init_Y < ((double)page.Height * 0.96 - (fontCalibri8Regular.GetHeight() * 2))
                                    && fin_Y > actualLine && fin_Y < ((double)page.Height * 0.96 - (fontCalibri8Regular.GetHeight() * 2)))
                                    gfx.DrawLine(pen, init_X, init_Y, fin_X, fin_Y);
                        }
                    }
                }

                // The crest is drawn as an open red polyline through consecutive points and the
                // toe as a blue one. The last point is not joined back to the first, and a list
                // with fewer than two points draws nothing. Each segment gets the same
                // inside-the-frame test.
                if (PrintOptions.crestAndToe)
                {
                    for (int i = 0; i < Main.getTerrain().CrestAndToe.Crest.Count - 1; i++)
                    {
                        Vector3 startVector = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Crest[i], new List<Vector3>()
                        {
                           baseX, baseY, baseZ
                        }) - midPoint;
                        Vector3 finalVector = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Crest[i + 1], new List<Vector3>()
                        {
                            baseX, baseY, baseZ

                        }) - midPoint;
                        
                        Vector3 escaledVectorInit = new Vector3((float)(startVector.X * actualScale), (float)(startVector.Y * actualScale), 0);
                        Vector3 escaledVectorFinal = new Vector3((float)(finalVector.X * actualScale), (float)(finalVector.Y * actualScale), 0);
                        
                        double init_X = xxxCenterOfRectangleBoreholesOrigin2 + escaledVectorInit.X;
                        double init_Y = yxxxCenterOfRectangleBoreholesOrigin2 - escaledVectorInit.Y;

                        double fin_X = xxxCenterOfRectangleBoreholesOrigin2 + escaledVectorFinal.X;
                        double fin_Y = yxxxCenterOfRectangleBoreholesOrigin2 - escaledVectorFinal.Y;
                        if(init_X > ((double)page.Width * 0.05) && init_X < ((double)page.Width * 0.95)
                            && fin_X > ((double)page.Width * 0.05) && fin_X < ((double)page.Width * 0.95))
                        if(init_Y > actualLine && init_Y < ((double)page.Height * 0.96 - (fontCalibri8Regular.GetHeight() * 2))
                            && fin_Y > actualLine && fin_Y < ((double)page.Height * 0.96 - (fontCalibri8Regular.GetHeight() * 2)))
                            gfx.DrawLine(new XPen(XColors.Red, 1f), init_X, init_Y, fin_X, fin_Y);
                    }

                    for (int i = 0; i < Main.getTerrain().CrestAndToe.Toe.Count - 1; i++)
                    {

                        Vector3 startVector = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Toe[i], new List<Vector3>()
                        {
                            baseX, baseY, baseZ

                        }) - midPoint;
                        Vector3 finalVector = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Toe[i + 1], new List<Vector3>()
                        {
                            baseX, baseY, baseZ

                        }) - midPoint;

                        Vector3 escaledVectorInit = new Vector3((float)(startVector.X * actualScale), (float)(startVector.Y * actualScale), 0);
                        Vector3 escaledVectorFinal = new Vector3((float)(finalVector.X * actualScale), (float)(finalVector.Y * actualScale), 0);

                        double init_X = xxxCenterOfRectangleBoreholesOrigin2 + escaledVectorInit.X;
                        double init_Y = yxxxCenterOfRectangleBoreholesOrigin2 - escaledVectorInit.Y;

                        double fin_X = xxxCenterOfRectangleBoreholesOrigin2 + escaledVectorFinal.X;
                        double fin_Y = yxxxCenterOfRectangleBoreholesOrigin2 - escaledVectorFinal.Y;

                        if (init_X > ((double)page.Width * 0.05) && init_X < ((double)page.Width * 0.95)
                            && fin_X > ((double)page.Width * 0.05) && fin_X < ((double)page.Width * 0.95))
                            if (init_Y > actualLine && init_Y < ((double)page.Height * 0.96 - (fontCalibri8Regular.GetHeight() * 2))
                                && fin_Y > actualLine && fin_Y < ((double)page.Height * 0.96 - (fontCalibri8Regular.GetHeight() * 2)))
                                gfx.DrawLine(new XPen(XColors.Blue, 1f), init_X, init_Y, fin_X, fin_Y);
                    }
                }

                // Fill colours keyed by borehole type. A hole whose type has no entry makes First
                // throw, which ends the drawing through the catch.
                List<typeOfBoreholeAndColorOfStemming> colorsOfStemming = Main.getConfiguration().getDefaultBoreholesStemmingColor();

                List<RectangleF> textsDrawed = new List<RectangleF>();
                List<RectangleF> rectangleDrawed = new List<RectangleF>();

                // Each offset line is drawn as one straight red line from its first point to its
                // last. The points in between are not drawn.
                if (Main.getTerrain().LineBoreholesOffSet != null)
                {
                    for (int j = 0; j < Main.getTerrain().LineBoreholesOffSet.offSets.Count; j++)
                    {
                        Vector3 vector1 = Mathes.getPointInNewBase(Main.getTerrain().LineBoreholesOffSet.offSets[j].First(), new List<Vector3>()
                            {
                               baseX, baseY, baseZ
                            }) - midPoint;
                        Vector3 vector2 = Mathes.getPointInNewBase(Main.getTerrain().LineBoreholesOffSet.offSets[j].Last(), new List<Vector3>()
                            {
                               baseX, baseY, baseZ
                            }) - midPoint;
                        Vector3 escaledVector = new Vector3((float)(vector1.X * actualScale), (float)(vector1.Y * actualScale), 0);
                        Vector3 escaledVector2 = new Vector3((float)(vector2.X * actualScale), (float)(vector2.Y * actualScale), 0);

                        double init_X = xxxCenterOfRectangleBoreholesOrigin2 + escaledVector.X;
                        double init_Y = yxxxCenterOfRectangleBoreholesOrigin2 - escaledVector.Y;

                        double fin_X = xxxCenterOfRectangleBoreholesOrigin2 + escaledVector2.X;
                        double fin_Y = yxxxCenterOfRectangleBoreholesOrigin2 - escaledVector2.Y;

                        XPen pen = new XPen(XColors.Red, 1);

                        gfx.DrawLine(pen, (double)init_X, (double)init_Y, (double)fin_X, (double)fin_Y);

                    }

                    // With two or more offset lines, two dashed red lines join the first and last
                    // of them: one through their first points and one through their second points.
                    // Each offset line then needs at least two points, or the index [1] throws.
                    if (Main.getTerrain().LineBoreholesOffSet.offSets.Count > 1)
                    {
                        Vector3 vector1Hyp, vector2Hyp;

                        vector1Hyp = Mathes.getPointInNewBase(Main.getTerrain().LineBoreholesOffSet.offSets.First()[0], new List<Vector3>()
                            {
                               baseX, baseY, baseZ
                            }) - midPoint;
                        vector2Hyp = Mathes.getPointInNewBase(Main.getTerrain().LineBoreholesOffSet.offSets.Last()[0], new List<Vector3>()
                            {
                               baseX, baseY, baseZ
                            }) - midPoint;

                        Vector3 escaledVectorHyp1 = new Vector3((float)(vector1Hyp.X * actualScale), (float)(vector1Hyp.Y * actualScale), 0);
                        Vector3 escaledVectorHyp21 = new Vector3((float)(vector2Hyp.X * actualScale), (float)(vector2Hyp.Y * actualScale), 0);

                        double init_XHyp1 = xxxCenterOfRectangleBoreholesOrigin2 + escaledVectorHyp1.X;
                        double init_YHyp1 = yxxxCenterOfRectangleBoreholesOrigin2 - escaledVectorHyp1.Y;

                        double fin_XHyp1 = xxxCenterOfRectangleBoreholesOrigin2 + escaledVectorHyp21.X;
                        double fin_YHyp1 = yxxxCenterOfRectangleBoreholesOrigin2 - escaledVectorHyp21.Y;

                        XPen penHip = new XPen(XColors.Red, 1);
                        penHip.DashStyle = XDashStyle.Dash;
                        gfx.DrawLine(penHip, init_XHyp1, init_YHyp1, fin_XHyp1, fin_YHyp1);

                        vector1Hyp = Mathes.getPointInNewBase(Main.getTerrain().LineBoreholesOffSet.offSets.First()[1], new List<Vector3>()
                            {
                               baseX, baseY, baseZ
                            }) - midPoint;
                        vector2Hyp = Mathes.getPointInNewBase(Main.getTerrain().LineBoreholesOffSet.offSets.Last()[1], new List<Vector3>()
                            {
                               baseX, baseY, baseZ
                            }) - midPoint;
                        escaledVectorHyp1 = new Vector3((float)(vector1Hyp.X * actualScale), (float)(vector1Hyp.Y * actualScale), 0);
                        escaledVectorHyp21 = new Vector3((float)(vector2Hyp.X * actualScale), (float)(vector2Hyp.Y * actualScale), 0);
                        init_XHyp1 = xxxCenterOfRectangleBoreholesOrigin2 + escaledVectorHyp1.X;
                        init_YHyp1 = yxxxCenterOfRectangleBoreholesOrigin2 - escaledVectorHyp1.Y;
                        fin_XHyp1 = xxxCenterOfRectangleBoreholesOrigin2 + escaledVectorHyp21.X;
                        fin_YHyp1 = yxxxCenterOfRectangleBoreholesOrigin2 - escaledVectorHyp21.Y;
                        gfx.DrawLine(penHip, init_XHyp1, init_YHyp1, fin_XHyp1, fin_YHyp1);

                    }

                    // Each vectorsAndNumber entry is drawn as a thin dashed blue line from v1 to
                    // v2.
                    for (int i = 0; i < Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber.Count; i++)
                    {
                        LineBoreholesOffSet.VectorsAndBoreholesNumber number = Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[i];

                        Vector3 vector1 = Mathes.getPointInNewBase(number.v1, new List<Vector3>()
                            {
                               baseX, baseY, baseZ
                            }) - midPoint;
                        Vector3 vector2 = Mathes.getPointInNewBase(number.v2, new List<Vector3>()
                            {
                               baseX, baseY, baseZ
                            }) - midPoint;

                        Vector3 escaledVector = new Vector3((float)(vector1.X * actualScale), (float)(vector1.Y * actualScale), 0);
                        Vector3 escaledVector2 = new Vector3((float)(vector2.X * actualScale), (float)(vector2.Y * actualScale), 0);

                        double init_X = xxxCenterOfRectangleBoreholesOrigin2 + escaledVector.X;
                        double init_Y = yxxxCenterOfRectangleBoreholesOrigin2 - escaledVector.Y;

                        double fin_X = xxxCenterOfRectangleBoreholesOrigin2 + escaledVector2.X;
                        double fin_Y = yxxxCenterOfRectangleBoreholesOrigin2 - escaledVector2.Y;

                        XPen pen = new XPen(XColors.Blue, 0.5);
                        pen.DashStyle = XDashStyle.Dash;
                        gfx.DrawLine(pen, (double)init_X, (double)init_Y, (double)fin_X, (double)fin_Y);

                    }

                    // Between each pair of neighbouring offset lines, the distance between their
                    // first points is written with two decimals and an "m" suffix, centred at the
                    // midpoint of those points. The distance uses the points' original X and Y.
                    // Example: first points (0,0) and (3,4) give "5.00m".
                    if (Main.getTerrain().LineBoreholesOffSet.offSets.Count > 1)
                        for (int i = 0; i < Main.getTerrain().LineBoreholesOffSet.offSets.Count - 1; i++)
                        {
                            var start = Main.getTerrain().LineBoreholesOffSet.offSets[i];
                            var end = Main.getTerrain().LineBoreholesOffSet.offSets[i + 1];

                            var distance = string.Format("{0:0.00}", Vector2.Distance(new Vector2(start.First().X, start.First().Y), new Vector2(end.First().X, end.First().Y))) + "m";
                            var midpoint = Mathes.getPointInNewBase((start.First() / 2) + (end.First() / 2), new List<Vector3>()
                            {
                               baseX, baseY, baseZ
                            }) - midPoint;

                            Vector3 escaledVector = new Vector3 ((float)(midpoint.X * actualScale), (float)(midpoint.Y * actualScale), 0);

                            double init_X = xxxCenterOfRectangleBoreholesOrigin2 + escaledVector.X;
                            double init_Y = yxxxCenterOfRectangleBoreholesOrigin2 - escaledVector.Y;

                            size = gfx.MeasureString(distance, fontArial7Regular);
                            gfx.DrawString(distance, fontArial7Regular, XBrushes.Black, init_X- (size.Width/2), init_Y);
                        }
                }

                List<Borehole> boreholes = Main.getTerrain().BoreholesList;

                // With a zone chosen, only boreholes whose position lies inside that zone's
                // draw-point polygon are drawn. Without one, the terrain's whole list is drawn.
                if (IndexZoneToBePrinted != 0)
                {
                    List<Vector3> pointsToSelectedZone = Main.getTerrain().GeometricalZone[IndexZoneToBePrinted - 1].Drawpoints.Select(x => x.sphere.Position).ToList();
                    boreholes = boreholes.Where(x => Mathes.VerifyIfPointIsInsidePolygon(pointsToSelectedZone, x.Position)).ToList();
                }


                foreach (Borehole b in boreholes)
                {
                    Vector3 vector = Mathes.getPointInNewBase(b.Position, new List<Vector3>()
                        {
                           baseX, baseY, baseZ
                        }) - midPoint;
                    Vector3 escaledVector = new Vector3((float)(vector.X * actualScale), (float)(vector.Y * actualScale), 0);

                    double x = xxxCenterOfRectangleBoreholesOrigin2 + escaledVector.X;
                    double y = yxxxCenterOfRectangleBoreholesOrigin2 - escaledVector.Y;
                    // The circle's radius is half the diameter, times the configured diameter
                    // zoom, the plan scale and the preview window's hole zoom. Example: diameter
                    // 0.1, zoom 10, scale 5 and hole zoom 1 give a radius of 2.5.
                    double radius = (((double)b.Diameter / 2) * Main.getConfiguration().ZoomBoreholeDiameter) * actualScale * Main.PrintPreviewWindow.ZoomHole;
                    Microsoft.Xna.Framework.Color baseFillColor = colorsOfStemming.First(c => c.type == b.Type).color;
                    // Ordinary holes get a filled circle in their type's colour at alpha 200;
                    // ghost holes get drawGhostX instead. Both then get the same thin black
                    // outline.
                    if (b.Type != Borehole.typeOfBorehole.Ghost)
                    {
                        gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(200, baseFillColor.R, baseFillColor.G, baseFillColor.B)), x - radius, y - radius, 2 * radius, 2 * radius);
                    }
                    else
                    {
                        drawGhostX(x, y, radius, gfx);
                    }

                    gfx.DrawEllipse(new XPen(XColors.Black, 0.5), x - radius, y - radius, 2 * radius, 2 * radius);

                    var angleString = "";
                    var directionString = "";
                    // A hole listed in vectorsAndNumber, taking the first match only, gets two
                    // numbers printed under it. angleString receives the XY distance from vStart
                    // to v2. directionString receives the XY distance from v1 to v2, signed by the
                    // turn from v1 to v2 as seen from vStart: a positive cross-product Z gives
                    // "-", anything else "+". Example: vStart (0,0), v1 (1,0) and v2 (1,1) give
                    // angleString "1.41"; cross Z is about 0.707, so directionString is "-1.00".
                    if (Main.getTerrain().LineBoreholesOffSet != null)
                     if (Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber.Any(n => n.boreholeNumber == b.Number))
                        {
                            var vectorNumber = Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber.First(n => n.boreholeNumber == b.Number);

                            var offSetString = string.Format("{0:0.00}", Vector2.Distance(new Vector2(vectorNumber.v2.X, vectorNumber.v2.Y), new Vector2(vectorNumber.vStart.X, vectorNumber.vStart.Y)));
                            var parallelString = string.Format("{0:0.00}", Vector2.Distance(new Vector2(vectorNumber.v2.X, vectorNumber.v2.Y), new Vector2(vectorNumber.v1.X, vectorNumber.v1.Y)));

                            var v1 = vectorNumber.v1 - vectorNumber.vStart;
                            var v2 = vectorNumber.v2 - vectorNumber.vStart;

                            v1.Normalize();
                            v2.Normalize();

                            if (Vector3.Cross(v1, v2).Z > 0)
                                parallelString = "-" + parallelString;
                            else
                                parallelString = "+" + parallelString;

                            angleString = offSetString;
                            directionString = parallelString;                        }

                    // The label is the hole number, or its Label when labels are enabled and the
                    // Label is not empty.
                    text = b.Number + "";
                    if (PrintOptions.printUseLabel && b.Label != "")
                    {
                        text = b.Label;
                    }

                    
                    size = gfx.MeasureString(text, fontNumber);

                    // When offset values exist, the id, if shown, sits just above the circle and
                    // the two values sit on the next two text lines below it. Otherwise only the
                    // id, if enabled, is drawn above the circle. Positions are text baselines, so
                    // y - radius - 1 puts the id's baseline 1 point above the top of the circle.
                    if(angleString != "")
                    {
                        var angleSize = gfx.MeasureString(angleString, fontNumber);
                        var directionSize = gfx.MeasureString(directionString, fontNumber);

                        if(PrintOptions.printShowHoleId)
                            gfx.DrawString(text, fontNumber, XBrushes.Black, x - (size.Width / 2), y - radius - 1);

                        gfx.DrawString(angleString, fontNumber, XBrushes.Black, x - (angleSize.Width / 2), y + radius + 1 + angleSize.Height);
                        gfx.DrawString(directionString, fontNumber, XBrushes.Black, x - (directionSize.Width / 2), y + radius + 1 + angleSize.Height+ directionSize.Height);
                    } else if (PrintOptions.printShowHoleId)
                        gfx.DrawString(text, fontNumber, XBrushes.Black, x - (size.Width / 2), y - radius - 1);

                    textsDrawed.Add(new RectangleF((float)(x - (size.Width / 2)), (float)(y - radius - 1), (float)size.Width, (float)size.Height));
                    rectangleDrawed.Add(new RectangleF());
                }

                // Zone outlines are drawn in the zone's colour at alpha 50, with the zone's label
                // near its centre. With a zone chosen, only that zone is drawn, because the loop
                // runs once, starting at IndexZoneToBePrinted - 1.
                if (PrintOptions.printZones)
                {

                    if (IndexZoneToBePrinted != 0)
                    {

                        XPen penZoneLine = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                        penZoneLine.DashStyle = XDashStyle.Solid;

                        for (int indexZoneToBePrinted = IndexZoneToBePrinted - 1; indexZoneToBePrinted < IndexZoneToBePrinted; indexZoneToBePrinted++)
                        {
                            var listPoints = Main.getTerrain().GeometricalZone[indexZoneToBePrinted].Drawpoints.Select(d => d.sphere.Position).ToList();

                            Microsoft.Xna.Framework.Color zoneColor = Main.getTerrain().GeometricalZone[indexZoneToBePrinted].mycolor;

                            penZoneLine = new XPen(XColor.FromArgb(50, zoneColor.R, zoneColor.G, zoneColor.B), 1);
                            penZoneLine.DashStyle = XDashStyle.Solid;

                            // The modulo closes the outline: with four points, i = 3 joins point 3
                            // back to point 0. Unlike the crest and toe, these edges get no frame
                            // test.
                            for (int i = 0; i < listPoints.Count; i++)
                            {
                                Vector3 vect = Mathes.getPointInNewBase(listPoints[(i + 0) % listPoints.Count()], new List<Vector3>()
                                {
                                   baseX, baseY, baseZ
                                }) - midPoint;
                                Vector3 vect2 = Mathes.getPointInNewBase(listPoints[(i + 1) % listPoints.Count()],
                                    new List<Vector3>()
                                {
                                   baseX, baseY, baseZ
                                }) - midPoint;

                                Vector3 vectorEscalada = new Vector3((float)(vect.X * actualScale), (float)(vect.Y * actualScale), 0);
                                Vector3 vectorEscalada2 = new Vector3((float)(vect2.X * actualScale), (float)(vect2.Y * actualScale), 0);

                                double fin_XX = xxxCenterOfRectangleBoreholesOrigin2 + vectorEscalada.X;
                                double fin_YY = yxxxCenterOfRectangleBoreholesOrigin2 - vectorEscalada.Y;

                                double fin_XX2 = xxxCenterOfRectangleBoreholesOrigin2 + vectorEscalada2.X;
                                double fin_YY2 = yxxxCenterOfRectangleBoreholesOrigin2 - vectorEscalada2.Y;
                                gfx.DrawLine(penZoneLine, fin_XX, fin_YY, fin_XX2, fin_YY2);
                            }

                            // The label is centred horizontally on the point returned by
                            // Mathes.getCenterOfPoints for the draw points, with its baseline at
                            // that point.
                            Vector3 centerOfZone = Mathes.getCenterOfPoints(listPoints);
                            centerOfZone = Mathes.getPointInNewBase(centerOfZone, new List<Vector3>()
                                {
                                   baseX, baseY, baseZ
                                }) - midPoint;
                            Vector3 escaledVector = new Vector3((float)(centerOfZone.X * actualScale), (float)(centerOfZone.Y * actualScale), 0);

                            double x = xxxCenterOfRectangleBoreholesOrigin2 + escaledVector.X;
                            double y = yxxxCenterOfRectangleBoreholesOrigin2 - escaledVector.Y;

                            size = gfx.MeasureString(Main.getTerrain().GeometricalZone[indexZoneToBePrinted].label, fontCalibri10Regular);

                            gfx.DrawString(Main.getTerrain().GeometricalZone[indexZoneToBePrinted].label, fontCalibri10Regular, new XSolidBrush(XColor.FromArgb(50, zoneColor.R, zoneColor.G, zoneColor.B)), x - (size.Width / 2), y);
                        }
                    }
                    else
                    {
                        XPen penZoneLine = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                        penZoneLine.DashStyle = XDashStyle.Solid;

                        for (int k = 0; k < Main.getTerrain().GeometricalZone.Count; k++)
                        {
                            var listPoints = Main.getTerrain().GeometricalZone[k].Drawpoints.Select(d => d.sphere.Position).ToList();

                            Microsoft.Xna.Framework.Color zoneColor = Main.getTerrain().GeometricalZone[k].mycolor;

                            penZoneLine = new XPen(XColor.FromArgb(50, zoneColor.R, zoneColor.G, zoneColor.B), 1);
                            penZoneLine.DashStyle = XDashStyle.Solid;

                            for (int i = 0; i < listPoints.Count; i++)
                            {
                                Vector3 vect = Mathes.getPointInNewBase(listPoints[(i + 0) % listPoints.Count()], new List<Vector3>()
                                {
                                   baseX, baseY, baseZ
                                }) - midPoint;
                                Vector3 vect2 = Mathes.getPointInNewBase(listPoints[(i + 1) % listPoints.Count()], new List<Vector3>()
                                {
                                   baseX, baseY, baseZ
                                }) - midPoint;

                                Vector3 vectorEscalada = new Vector3((float)(vect.X * actualScale), (float)(vect.Y * actualScale), 0);
                                Vector3 vectorEscalada2 = new Vector3((float)(vect2.X * actualScale), (float)(vect2.Y * actualScale), 0);

                                double fin_XX = xxxCenterOfRectangleBoreholesOrigin2 + vectorEscalada.X;
                                double fin_YY = yxxxCenterOfRectangleBoreholesOrigin2 - vectorEscalada.Y;

                                double fin_XX2 = xxxCenterOfRectangleBoreholesOrigin2 + vectorEscalada2.X;
                                double fin_YY2 = yxxxCenterOfRectangleBoreholesOrigin2 - vectorEscalada2.Y;
                                gfx.DrawLine(penZoneLine, fin_XX, fin_YY, fin_XX2, fin_YY2);
                            }

                            Vector3 centerOfZone = Mathes.getCenterOfPoints(listPoints);
                            centerOfZone = Mathes.getPointInNewBase(centerOfZone, new List<Vector3>()
                                {
                                   baseX, baseY, baseZ
                                }) - midPoint;
                            Vector3 escaledVector = new Vector3((float)(centerOfZone.X * actualScale), (float)(centerOfZone.Y * actualScale), 0);

                            double x = xxxCenterOfRectangleBoreholesOrigin2 + escaledVector.X;
                            double y = yxxxCenterOfRectangleBoreholesOrigin2 - escaledVector.Y;

                            size = gfx.MeasureString(Main.getTerrain().GeometricalZone[k].label, fontCalibri10Regular);

                            gfx.DrawString(Main.getTerrain().GeometricalZone[k].label, fontCalibri10Regular, new XSolidBrush(XColor.FromArgb(50, zoneColor.R, zoneColor.G, zoneColor.B)), x - (size.Width / 2), y);
                        }
                    }
                }

                // Geometric points are drawn as orange-red dots at alpha 80. Their radius comes
                // straight from the configuration, so their size does not follow the plan scale.
                // With a zone chosen, a point is drawn when it lies inside the polygon of the
                // zone's points list, not its Drawpoints, or when it belongs to that zone. Nothing
                // is drawn when that list has fewer than three points.
                if (PrintOptions.printPoints)
                {
                    if (IndexZoneToBePrinted != 0)
                    {
                        var geoZone = Main.getTerrain().GeometricalZone[IndexZoneToBePrinted - 1];
                        List<Vector3> ptosMesh = geoZone.points;
                        
                        if(ptosMesh.Count > 2)
                        {
                            for (int indexP = 0; indexP < Main.getTerrain().GeometricalPoints.Count; indexP++)
                            {
                                var z = Main.getTerrain().GeometricalPoints[indexP];

                                if(Mathes.VerifyIfPointIsInsidePolygon(ptosMesh, Main.getTerrain().GeometricalPoints[indexP].sphere.Position) 
                                    || z.geometricalZone == geoZone)
                                {
                                    var v = Mathes.getPointInNewBase(z.sphere.Position, new List<Vector3>()
                                {
                                   baseX, baseY, baseZ
                                }) - midPoint;
                                    Vector3 vv = new Vector3((float)(v.X * actualScale), (float)(v.Y * actualScale), 0);

                                    double x = xxxCenterOfRectangleBoreholesOrigin2 + vv.X;
                                    double y = yxxxCenterOfRectangleBoreholesOrigin2 - vv.Y;
                                    double radius = Main.getConfiguration().RadioGeometricalZonePrint;

                                    gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(80, 232, 68, 0)), x - radius, y - radius, 2 * radius, 2 * radius);
                                }
                            }
                        }
                    }
                    else
                    {
                        for (int indexP = 0; indexP < Main.getTerrain().GeometricalPoints.Count; indexP++)
                        {
                            var v = Mathes.getPointInNewBase(Main.getTerrain().GeometricalPoints[indexP].sphere.Position, new List<Vector3>()
                                {
                                   baseX, baseY, baseZ
                                }) - midPoint;
                            Vector3 vv = new Vector3((float)(v.X * actualScale), (float)(v.Y * actualScale), 0);

                            double x = xxxCenterOfRectangleBoreholesOrigin2 + vv.X;
                            double y = yxxxCenterOfRectangleBoreholesOrigin2 - vv.Y;
                            double radius = Main.getConfiguration().RadioGeometricalZonePrint;

                            gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(80, 232, 68, 0)), x - radius, y - radius, 2 * radius, 2 * radius);
                        }
                    }
                }

                if (PrintOptions.grid)
                {
                    // gridIndex 0 to 7 selects steps of 1, 5, 10, 15, 20, 25, 50 and 100 plan
                    // units; any other value keeps 10. Example: index 3 gives 15.
                    double gridStep = 10;

                    switch (PrintOptions.gridIndex)
                    {
                        case 0: gridStep = 1; break;
                        case 1: gridStep = 5; break;
                        case 2: gridStep = 10; break;
                        case 3: gridStep = 15; break;
                        case 4: gridStep = 20; break;
                        case 5: gridStep = 25; break;
                        case 6: gridStep = 50; break;
                        case 7: gridStep = 100; break;
                    }

                    // The grid is anchored at the drawing area's centre, which corresponds to
                    // midPoint. One line of each family, the one with i = 0, passes through that
                    // position.
                    Vector3 originGridPoint = new Vector3((float)(xxxCenterOfRectangleBoreholesOrigin2), (float)(yxxxCenterOfRectangleBoreholesOrigin2), 0);

                    // The two line directions are xX and xX turned 90 degrees, so the grid turns
                    // with the north arrow.
                    Vector3 gridDirAxisY = Mathes.RotationXYbyAnyDegrees(xX, Vector3.Zero, 90);

                    // ciclesConstruction is how many grid steps fit in half the frame width.
                    // Example: a width of 757.8 at scale 5.6077 covers 135.1 plan units. With step
                    // 10 that is 6.76, rounded up to 7, so i runs from -7 to 7 for each family.
                    int ciclesConstruction = (int)Math.Ceiling((((double)page.Width * 0.9) / actualScale) / gridStep / 2);

                    XPen gridLine = new XPen(XColor.FromArgb(100, System.Drawing.Color.LightBlue.R, System.Drawing.Color.LightBlue.G, System.Drawing.Color.LightBlue.B), 1);
                    gridLine.DashStyle = XDashStyle.Dash;
                    // Frame corners: ptLimitX1 is top left, ptLimitX2 bottom left, ptLimitX3 top
                    // right and ptLimitX4 bottom right. The grid is cut to the four edges between
                    // them.
                    Vector3 ptLimitX1 = new Vector3((float)((double)page.Width * 0.05), (float)(actualLine), 0);
                    Vector3 ptLimitX2 = new Vector3((float)((double)page.Width * 0.05), (float)(((double)page.Height * 0.96 - (fontCalibri8Regular.GetHeight() * 2))), 0);
                    Vector3 ptLimitX3 = new Vector3((float)((double)page.Width * .95), (float)(actualLine), 0);
                    Vector3 ptLimitX4 = new Vector3((float)((double)page.Width * .95), (float)(((double)page.Height * 0.96 - (fontCalibri8Regular.GetHeight() * 2))), 0);
                    List<RectangleF> rectanglesLineGrid = new List<RectangleF>();

                    // The title's box is registered first so that no coordinate label is placed
                    // over it. Each label drawn is added to the same list, so a later label that
                    // would overlap any earlier one is skipped.
                    text = "Offset Plan";
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    rectanglesLineGrid.Add(new RectangleF((float)((double)page.Width * 0.05), (float)(actualLine - size.Height), (float)size.Width, (float)size.Height));

                    // First family: lines along xX, stepped along gridDirAxisY. Each line is
                    // intersected with all four frame edges and only hits that fall on an edge are
                    // kept. The line is drawn between them when exactly two hits are found; lines
                    // that miss the frame are skipped.
                    for (int i = -ciclesConstruction; i <= ciclesConstruction; i++)
                    {
                        List<Vector3> ptosdelineaAbs = new List<Vector3>();

                        Vector3 piBase = originGridPoint + gridDirAxisY * (float)(i * gridStep * actualScale);
                        Vector3 pfBase = originGridPoint + gridDirAxisY * (float)(i * gridStep * actualScale) + xX;

                        Mathes.intersectionTwoLines segmentIntersectionAux = Mathes.getIntersectionTwoLines2D(piBase, pfBase, ptLimitX1, ptLimitX2);

                        if (!segmentIntersectionAux.isSingular && Mathes.verifyIfPointIsInsideLineSegment(ptLimitX1, ptLimitX2, segmentIntersectionAux.intersection, 1f))
                        {
                            ptosdelineaAbs.Add(segmentIntersectionAux.intersection);
                        }

                        segmentIntersectionAux = Mathes.getIntersectionTwoLines2D(piBase, pfBase, ptLimitX1, ptLimitX3);

                        if (!segmentIntersectionAux.isSingular && Mathes.verifyIfPointIsInsideLineSegment(ptLimitX1, ptLimitX3, segmentIntersectionAux.intersection, 1f))
                        {
                            ptosdelineaAbs.Add(segmentIntersectionAux.intersection);
                        }

                        segmentIntersectionAux = Mathes.getIntersectionTwoLines2D(piBase, pfBase, ptLimitX4, ptLimitX3);

                        if (!segmentIntersectionAux.isSingular && Mathes.verifyIfPointIsInsideLineSegment(ptLimitX4, ptLimitX3, segmentIntersectionAux.intersection, 1f))
                        {
                            ptosdelineaAbs.Add(segmentIntersectionAux.intersection);
                        }

                        segmentIntersectionAux = Mathes.getIntersectionTwoLines2D(piBase, pfBase, ptLimitX4, ptLimitX2);

                        if (!segmentIntersectionAux.isSingular && Mathes.verifyIfPointIsInsideLineSegment(ptLimitX4, ptLimitX2, segmentIntersectionAux.intersection, 1f))
                        {
                            ptosdelineaAbs.Add(segmentIntersectionAux.intersection);
                        }

                        if (ptosdelineaAbs.Count == 2)
                        {
                            gfx.DrawLine(gridLine, ptosdelineaAbs[0].X, ptosdelineaAbs[0].Y, ptosdelineaAbs[1].X, ptosdelineaAbs[1].Y);

                            if (ptosdelineaAbs[0].Y < ptosdelineaAbs[1].Y)
                            {
                                Vector3 ptoReal = new Vector3((float)(midPoint.X - (((originGridPoint.X - ptosdelineaAbs[0].X) / actualScale))),
                                    (float)(midPoint.Y - (((ptosdelineaAbs[0].Y - originGridPoint.Y) / actualScale))), 0);

                                ptoReal = Mathes.getPointInCanonicBase(ptoReal, new List<Vector3>()
                                {
                                   baseX, baseY, baseZ
                                });

                                text = string.Format("{0:#,0}", ptoReal.X + Main.getConfiguration().getInitialCoordinates()[0]);
                                size = gfx.MeasureString(text, fontArial6Regular);
                                RectangleF newRec = new RectangleF((float)(ptosdelineaAbs[0].X - (size.Width / 2)), (float)(ptosdelineaAbs[0].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                if (!rectanglesLineGrid.Any(x => x.IntersectsWith(newRec)) && ptosdelineaAbs[0].Y - 2 < actualLine)
                                {
                                    gfx.DrawString(text, fontArial6Regular, XBrushes.Black, ptosdelineaAbs[0].X - (size.Width / 2), ptosdelineaAbs[0].Y - 2);
                                    rectanglesLineGrid.Add(newRec);
                                }
                            }
                            else
                            {
                                Vector3 ptoReal = new Vector3((float)(midPoint.X - ((originGridPoint.X - ptosdelineaAbs[1].X) / actualScale)),
                                    (float)(midPoint.Y - ((ptosdelineaAbs[1].Y - originGridPoint.Y) / actualScale)), 0);

                                ptoReal = Mathes.getPointInCanonicBase(ptoReal, new List<Vector3>()
                                {
                                   baseX, baseY, baseZ
                                });

                                text = string.Format("{0:#,0}", ptoReal.X + Main.getConfiguration().getInitialCoordinates()[0]);
                                size = gfx.MeasureString(text, fontArial6Regular);
                                RectangleF newRec = new RectangleF((float)(ptosdelineaAbs[1].X - (size.Width / 2)), (float)(ptosdelineaAbs[1].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                if (!rectanglesLineGrid.Any(x => x.IntersectsWith(newRec)) && ptosdelineaAbs[1].Y - 2 < actualLine)
                                {
                                    gfx.DrawString(text, fontArial6Regular, XBrushes.Black, ptosdelineaAbs[1].X - (size.Width / 2), ptosdelineaAbs[1].Y - 2);
                                    rectanglesLineGrid.Add(newRec);
                                }
                            }
                        }
                    }

                    // Second family: lines along gridDirAxisY, stepped along xX and cut to the
                    // frame the same way. Each is labelled at its left end, the smaller page X,
                    // with the Y coordinate plus the initial Y offset, drawn just right of that
                    // end. The label appears only when that end lies less than 1 point right of
                    // the frame's left edge and overlaps no earlier label.
                    for (int i = -ciclesConstruction; i <= ciclesConstruction; i++)
                    {
                        List<Vector3> ptosdelineaAbs = new List<Vector3>();

                        Vector3 pi = originGridPoint + xX * (float)(i * gridStep * actualScale);
                        Vector3 pf = originGridPoint + (xX * (float)(i * gridStep * actualScale)) + gridDirAxisY;

                        Mathes.intersectionTwoLines segmentIntersectionAux = Mathes.getIntersectionTwoLines2D(pi, pf, ptLimitX1, ptLimitX2);

                        if (!segmentIntersectionAux.isSingular && Mathes.verifyIfPointIsInsideLineSegment(ptLimitX1, ptLimitX2, segmentIntersectionAux.intersection, 1f))
                        {
                            ptosdelineaAbs.Add(segmentIntersectionAux.intersection);
                        }

                        segmentIntersectionAux = Mathes.getIntersectionTwoLines2D(pi, pf, ptLimitX1, ptLimitX3);

                        if (!segmentIntersectionAux.isSingular && Mathes.verifyIfPointIsInsideLineSegment(ptLimitX1, ptLimitX3, segmentIntersectionAux.intersection, 1f))
                        {
                            ptosdelineaAbs.Add(segmentIntersectionAux.intersection);
                        }

                        segmentIntersectionAux = Mathes.getIntersectionTwoLines2D(pi, pf, ptLimitX4, ptLimitX3);

                        if (!segmentIntersectionAux.isSingular && Mathes.verifyIfPointIsInsideLineSegment(ptLimitX4, ptLimitX3, segmentIntersectionAux.intersection, 1f))
                        {
                            ptosdelineaAbs.Add(segmentIntersectionAux.intersection);
                        }

                        segmentIntersectionAux = Mathes.getIntersectionTwoLines2D(pi, pf, ptLimitX4, ptLimitX2);

                        if (!segmentIntersectionAux.isSingular && Mathes.verifyIfPointIsInsideLineSegment(ptLimitX4, ptLimitX2, segmentIntersectionAux.intersection, 1f))
                        {
                            ptosdelineaAbs.Add(segmentIntersectionAux.intersection);
                        }

                        if (ptosdelineaAbs.Count == 2)
                        {
                            gfx.DrawLine(gridLine, ptosdelineaAbs[0].X, ptosdelineaAbs[0].Y, ptosdelineaAbs[1].X, ptosdelineaAbs[1].Y);

                            if (ptosdelineaAbs[0].X < ptosdelineaAbs[1].X)
                            {
                                Vector3 ptoReal = new Vector3((float)(midPoint.X - ((originGridPoint.X - ptosdelineaAbs[0].X) / actualScale)),
                                    (float)(midPoint.Y - ((ptosdelineaAbs[0].Y - originGridPoint.Y) / actualScale)), 0);

                                ptoReal = Mathes.getPointInCanonicBase(ptoReal, new List<Vector3>()
                                {
                                   baseX, baseY, baseZ
                                });

                                text = string.Format("{0:#,0}", ptoReal.Y + Main.getConfiguration().getInitialCoordinates()[1]);
                                size = gfx.MeasureString(text, fontArial6Regular);
                                RectangleF newRec = new RectangleF((float)(ptosdelineaAbs[0].X + 1), (float)(ptosdelineaAbs[0].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                if (!rectanglesLineGrid.Any(x => x.IntersectsWith(newRec)) && ptosdelineaAbs[0].X - 1 < (double)page.Width * 0.05)
                                {
                                    gfx.DrawString(text, fontArial6Regular, XBrushes.Black, ptosdelineaAbs[0].X + 1, ptosdelineaAbs[0].Y - 2);
                                    rectanglesLineGrid.Add(newRec);
                                }

                            }
                            else
                            {
                                Vector3 ptoReal = new Vector3((float)(midPoint.X - ((originGridPoint.X - ptosdelineaAbs[1].X) / actualScale)),
                                    (float)(midPoint.Y - ((ptosdelineaAbs[1].Y - originGridPoint.Y) / actualScale)), 0);

                                ptoReal = Mathes.getPointInCanonicBase(ptoReal, new List<Vector3>()
                                {
                                   baseX, baseY, baseZ
                                });

                                text = string.Format("{0:#,0}", ptoReal.Y + Main.getConfiguration().getInitialCoordinates()[1]);
                                size = gfx.MeasureString(text, fontArial6Regular);
                                RectangleF newRec = new RectangleF((float)(ptosdelineaAbs[1].X + 1), (float)(ptosdelineaAbs[1].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                if (!rectanglesLineGrid.Any(x => x.IntersectsWith(newRec)) && ptosdelineaAbs[1].X - 1 < (double)page.Width * 0.05)
                                {
                                    gfx.DrawString(text, fontArial6Regular, XBrushes.Black, ptosdelineaAbs[1].X + 1, ptosdelineaAbs[1].Y - 2);
                                    rectanglesLineGrid.Add(newRec);
                                }
                            }
                        }
                    }
                }

                // The scale bar sits at the frame's bottom left. It starts 10 points in from the
                // left edge, with its top one 10-point line plus 10 points above the frame bottom.
                if (PrintOptions.scale)
                {
                    double currentXSize = (((double)page.Width * 0.05)) + 10;
                    double currentYSize = ((double)page.Height * 0.96 - (fontCalibri8Regular.GetHeight() * 2)) - 10 - fontCalibri10Regular.GetHeight();
                    // Each segment stands for 5 × multiple plan units, and multiple grows until a
                    // segment is at least 2% of the page width. Example: at scale 1.5 on a page
                    // 842 wide, 2% is 16.84. Multiple 1 gives 7.5, 2 gives 15 and 3 gives 22.5, so
                    // each segment stands for 15 units.
                    double multiple = 1;
                    double squareSize = 5 * multiple * actualScale;

                    while (squareSize < ((double)page.Width * 0.02))
                    {
                        multiple++;
                        squareSize = 5 * multiple * actualScale;
                    }

                    // Segments alternate between outlined (odd index) and filled (even index).
                    // Each is labelled at its right end with its running total, and the first also
                    // gets a "0" at its left end. The bar stops before a segment that would end
                    // past 20% of the page width, but the first segment is always drawn. Example:
                    // starting at 52.1 with segments 22.5 wide and a limit of 168.4, five segments
                    // are drawn, labelled 15, 30, 45, 60 and 75.
                    int index = 1;
                    bool ciclo = true;
                    while (ciclo)
                    {
                        if (currentXSize + squareSize > ((double)page.Width * 0.2) && index > 1)
                        {
                            ciclo = false;
                            continue;
                        }

                        if ((index % 2) == 0)
                        {
                            gfx.DrawRectangle(XBrushes.Black, currentXSize, currentYSize, squareSize, fontCalibri10Regular.GetHeight());
                        }
                        else
                        {
                            gfx.DrawRectangle(XPens.Black, currentXSize, currentYSize, squareSize, fontCalibri10Regular.GetHeight());
                        }

                        text = string.Format("{0:#,0}", 5 * multiple * index);
                        size = gfx.MeasureString(text, fontCalibri10Regular);

                        // Each label's baseline sits 3 points above the bar, centred on the
                        // segment's right end.
                        gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, squareSize + currentXSize - (size.Width / 2), currentYSize - 3);

                        if (index == 1)
                        {
                            text = "0";
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                            gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (currentXSize - (size.Width / 2)), currentYSize - 3);
                        }

                        currentXSize = currentXSize + squareSize;
                        index++;
                    }
                }

                // The toe information is drawn last, after everything else on the plan.
                drawToeInfo(page);

            }
            catch
            {

            }

        }
        #endregion

    }
}
