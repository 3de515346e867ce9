/*
 * Draws the Excavation Damage Zone plan page of the PDF: a framed top view of the boreholes with
 * each hole's crack radius drawn to scale. It first picks a horizontal base for the plan. That
 * base is either turned so the widest spread of the collected points runs along page X, or turned
 * by a user azimuth. It then moves every feature into that base, fits a scale and centre to the
 * frame, and draws contours, crest and toe, holes, zones, points, a coordinate grid and a scale
 * bar. All drawing goes through the partial class's shared gfx, text, size, actualLine and
 * actualPage fields, so the page and gfx must be set up before anything is drawn.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using Microsoft.Xna.Framework;
using static PdfSharp.Pdf.PdfDictionary;
using PdfSharp.Pdf.Content.Objects;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using System.Drawing.Printing;
using Rectangle = System.Drawing.Rectangle;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using static WinFormsGraphicsDevice.Class.Elements_Class.Explosives;
using System.Drawing;
using System.Drawing.Imaging;
using Bitmap = System.Drawing.Bitmap;
using PdfSharp.Pdf.IO;
using Newtonsoft.Json;
using Color = Microsoft.Xna.Framework.Color;
using Point = System.Drawing.Point;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        /// <summary>
        /// Builds the whole plan page in one pass. In preview the given page and the current gfx
        /// are used; otherwise a new page is made. Every step sits inside one try block whose catch
        /// only reads the exception message, so an exception part-way leaves whatever was already
        /// drawn on the page and ends the method.
        /// </summary>
        private void drawEDZPlan(PdfPage page)
        {
            try
            {
                {
                    // With no boreholes nothing is drawn and no page is added; the Max over crack
                    // radii further down also needs at least one hole.
                    if (Main.getTerrain().BoreholesList.Count < 1)
                    {
                        return;
                    }

                    // Outside preview a fresh landscape page of the plan size is appended and gfx
                    // is rebound to it, so every later draw call lands on this new page rather
                    // than on the one passed in.
                    if (!isPreview)
                    {
                        page = document.AddPage();
                        page.Size = myPdfSizePlan;
                        page.Orientation = PdfSharp.PageOrientation.Landscape;
                        gfx = XGraphics.FromPdfPage(page);
                    }

                    // The title, frame and drawing area below all start from actualLine, so the
                    // header helper runs before any of them.
                    drawHeadInfo(page);

                    // The page counter goes up only when at least one of these six sections is
                    // selected; with all of them off it stays as it was.
                    if (PrintOptions.explosiveOrdering ||
                        PrintOptions.accessoriesOrdering ||
                        PrintOptions.blastResume ||
                        PrintOptions.comments ||
                        PrintOptions.chargeRuleDesign ||
                        PrintOptions.boreholeInformation
                        )
                    {
                        // Only the counter is changed here; no extra page is added by this method
                        // for those sections.
                        actualPage++;
                    }

                    // The title sits at the 5% left margin on the current actualLine; its measured
                    // size is used again by the grid to keep labels off it.
                    text = "Excavation Damage Zone";
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width) * 0.05, actualLine);

                    // Moves down three units so the frame's top edge sits just below the title
                    // text.
                    actualLine += 3;

                    // The frame runs from 5% to 95% of the page width and from actualLine down to
                    // 96% of the page height minus two 8 pt line heights. That lower limit recurs
                    // as the bottom of the drawing area. For example, with a height of 595 and a
                    // line height of 10 it is 571.2 − 20 = 551.2.
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);

                    // Default plan base is the world axes; it is kept unchanged when there are
                    // three or fewer boreholes, whatever the print options say.
                    Vector3 baseX = Vector3.UnitX;
                    Vector3 baseY = Vector3.UnitY;
                    Vector3 baseZ = Vector3.UnitZ;

                    // Best-north orientation needs more than three boreholes; the base is then
                    // derived from the spread of the hull points and of any optional features that
                    // will also be drawn.
                    if (Main.getTerrain().BoreholesList.Count > 3 && PrintOptions.useBestNorth)
                    {
                        // Only the hull of the collar positions is kept from the boreholes; crest,
                        // toe, zone and point positions are appended afterwards without a second
                        // hull pass.
                        List<Vector3> hullPoints = Main.getTerrain().BoreholesList.Select(x => x.Position).ToList();
                        hullPoints = ConvexHull.getPoly(hullPoints);

                        // Crest and toe polylines join the candidates only when they will be
                        // printed, so hidden features do not steer the orientation.
                        if (PrintOptions.crestAndToe)
                        {
                            hullPoints.AddRange(Main.getTerrain().CrestAndToe.Crest);
                            hullPoints.AddRange(Main.getTerrain().CrestAndToe.Toe);
                        }

                        // Each zone's outline points are added as they are, with no hull taken of
                        // them.
                        if (PrintOptions.printZones)
                        {
                            for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                            {
                                GeometricalZone zone = Main.getTerrain().GeometricalZone[i];

                                hullPoints.AddRange(zone.Drawpoints.Select(x => x.sphere.Position).ToList());
                            }
                        }

                        // Loose geometric points count only when they are printed too.
                        if (PrintOptions.printPoints)
                        {
                            for (int i = 0; i < Main.getTerrain().GeometricalPoints.Count; i++)
                            {
                                DrawPoint point = Main.getTerrain().GeometricalPoints[i];
                                hullPoints.Add(point.sphere.Position);
                            }
                        }

                        {
                            // iz and jz end up as the indices of the chosen pair; maxZ starts far
                            // below any distance, so the very first pair always sets all four
                            // trackers.
                            int iz = 0;
                            int jz = 0;

                            double maxZ = -100000;
                            double minZ = 1000000;

                            // Checks every unordered pair once, so the work grows with the square
                            // of the number of candidate points.
                            for (int i = 0; i < hullPoints.Count - 1; i++)
                            {
                                for (int j = i + 1; j < hullPoints.Count; j++)
                                {
                                    Vector3 vi = hullPoints[i];
                                    Vector3 vj = hullPoints[j];

                                    // For each pair, distX is the larger of |dx| and |dy| and
                                    // distY the smaller, both rounded to 3 decimals. For example,
                                    // A(0,0) and B(10,1) give distX 10 and distY 1, while A and
                                    // C(9,9) give 9 and 9.
                                    double distX = Math.Round(Math.Max(Math.Abs(vi.X - vj.X), Math.Abs(vi.Y - vj.Y)), 3);
                                    double distY = Math.Round(Math.Min(Math.Abs(vi.X - vj.X), Math.Abs(vi.Y - vj.Y)), 3);

                                    // The pair with the largest dominant offset wins. In the A, B,
                                    // C example AB (10) beats AC (9) and BC (8), so the plan axis
                                    // follows A→B.
                                    if (distX > maxZ)
                                    {
                                        maxZ = distX;
                                        iz = i;
                                        jz = j;

                                        minZ = distY;
                                    }
                                    else if (Math.Abs(distX - maxZ) < 0.01)
                                    {
                                        // When two pairs are within 0.01 on the dominant offset,
                                        // the one that is more nearly aligned with a world axis
                                        // (smaller distY) is preferred.
                                        if (distY < minZ)
                                        {
                                            maxZ = distX;
                                            iz = i;
                                            jz = j;

                                            minZ = distY;
                                        }

                                    }
                                }
                            }

                            // The new X axis is the horizontal direction from point iz to point
                            // jz, with height dropped so the plan stays flat.
                            baseX = new Vector3(hullPoints[jz].X - hullPoints[iz].X, hullPoints[jz].Y - hullPoints[iz].Y, 0);
                            baseX.Normalize();

                            // Crossing Z with baseX turns baseX 90° counter-clockwise in the XY
                            // plane. For example, baseX (1,0,0) gives baseY (0,1,0), and baseX
                            // (−0.8,0.6) gives (−0.6,−0.8).
                            baseY = Vector3.Cross(Vector3.UnitZ, baseX);
                            baseY.Normalize();

                            baseZ = Vector3.UnitZ;

                            // After normalising, baseY.Y equals baseX.X, so these two sign flips
                            // always fire together. For example, (−0.8,0.6)/(−0.6,−0.8) become
                            // (0.8,−0.6)/(0.6,0.8), which keeps baseY at +90° from baseX while
                            // pointing both axes toward positive world X and Y.
                            if (baseX.X < 0)
                            {
                                baseX *= -1;
                            }

                            if (baseY.Y < 0)
                            {
                                baseY *= -1;
                            }
                        }
                    }
                    else
                    {
                        // Without best-north, both axes are turned by the user azimuth in degrees
                        // about the origin, again only when there are more than three holes.
                        if (Main.getTerrain().BoreholesList.Count > 3)
                        {
                            baseX = Mathes.RotationXYbyAnyDegrees(baseX, Vector3.Zero, PrintOptions.printAzimuthValue);
                            baseY = Mathes.RotationXYbyAnyDegrees(baseY, Vector3.Zero, PrintOptions.printAzimuthValue);
                        }
                    }
                    float dot = Mathes.angleBetweenVectors(Vector3.UnitY, baseY);

                    // The north arrow points along the reverse of baseY in the XY plane. Plan Y is
                    // drawn upward by subtracting it from the page centre, while page y grows
                    // downward, hence the sign change.
                    Vector3 _baseZ = new Vector3(-baseY.X, -baseY.Y, 0);
                    _baseZ.Normalize();

                    // The arrow starts inside the frame's top-left corner, 5% of the page height
                    // to the right of the left edge and below actualLine.
                    Vector3 startCompass = new Vector3(
                            (float)(page.Width * 0.05 + page.Height * 0.05),
                            (float)(actualLine + page.Height * 0.05), 0);

                    // The arrow is 3% of the page height long; for a height of 595 that is about
                    // 17.9 units.
                    Vector3 endCompass = startCompass + _baseZ * (float)(page.Height * 0.03);

                    Vector3 dirCompass = endCompass - startCompass;
                    dirCompass.Normalize();
                    // dirP is the arrow direction turned 90° and gives the sideways offset for the
                    // arrowhead's base corners.
                    Vector3 dirP = Mathes.RotationXYbyAnyDegrees(dirCompass, Vector3.Zero, 90);

                    // The base corners sit 0.2% of the page height to either side of the start,
                    // about 1.2 units for a height of 595, giving a thin triangle whose apex is
                    // the tip.
                    Vector3 startCompassP = startCompass + dirP * (float)(page.Height * 0.002);
                    Vector3 endCompassP = startCompass - dirP * (float)(page.Height * 0.002);

                    // Vertices are cast to int here, so the triangle snaps to whole page units
                    // before being filled.
                    List<Point> points2 = new List<Point>() {   new Point( (int)endCompass.X, (int)endCompass.Y ),
                                                                new Point( (int)startCompassP.X, (int)startCompassP.Y ),
                                                                new Point( (int)endCompassP.X, (int)endCompassP.Y )};
                    gfx.DrawPolygon(XBrushes.Black, points2.Select(point => new XPoint(point.X, point.Y)).ToArray(), XFillMode.Alternate);

                    text = "N";
                    size = gfx.MeasureString(text, fontCalibri10Bold);

                    // The N is centred on the tip horizontally and raised by one unit so it sits
                    // just beyond the apex.
                    Vector3 textC = endCompass + new Vector3((float)(-size.Width / 2), -1, 0);
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, textC.X, textC.Y);

                    // Fitting set: every borehole collar moved into the plan base. Optional
                    // features are added below only when they will be drawn, so the scale fits
                    // what is visible.
                    List<Vector3> points = Main.getTerrain().BoreholesList.Select(x => Mathes.getPointInNewBase(x.Position, new List<Vector3> { baseX, baseY, baseZ })).ToList();

                    if (PrintOptions.crestAndToe)
                    {
                        // Crest and toe vertices join the fitting set so those polylines stay
                        // inside the frame.
                        points.AddRange(Main.getTerrain().CrestAndToe.Crest.Select(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ })).ToList());
                        points.AddRange(Main.getTerrain().CrestAndToe.Toe.Select(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ })).ToList());
                    }

                    if (PrintOptions.printZones)
                    {
                        for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                        {
                            GeometricalZone zone = Main.getTerrain().GeometricalZone[i];

                            points.AddRange(zone.Drawpoints.Select(x => Mathes.getPointInNewBase(x.sphere.Position, new List<Vector3> { baseX, baseY, baseZ })).ToList());
                        }
                    }

                    if (PrintOptions.printPoints)
                    {
                        // Geometric points are converted to positions first and then to the plan
                        // base.
                        points.AddRange(Main.getTerrain().GeometricalPoints.Select(x => x.sphere.Position).ToList().Select(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ })).ToList());
                    }

                    // Inclined holes (Angle above zero) also add their toe position, so a toe that
                    // lies beyond every collar still fits on the page.
                    if (Main.getTerrain().BoreholesList.Any(x => x.Angle > 0))
                    {
                        points.AddRange(Main.getTerrain().BoreholesList.Where(x => x.Angle > 0).
                                                Select(x =>
                                                Mathes.getPointInNewBase(x.getToePosition(), new List<Vector3> { baseX, baseY, baseZ }
                                                )).ToList());
                    }

                    // The largest crack radius among all holes becomes a margin added on every
                    // side of the fitted extent. If that maximum is NaN, a margin of 1 is used
                    // instead.
                    double radius = Main.getTerrain().BoreholesList.Max(x => x.CrushAndCrack.CrackRadius);
                    if (double.IsNaN(radius))
                    {
                        radius = 1;
                    }

                    // Zero means no zone filter; any other value is taken as a one-based index
                    // into GeometricalZone, hence the filterZone − 1 lookups.
                    int filterZone = Main.getComboBoxExZonesToBePrinted();
                    // Stay at the zero vector unless a zone filter is active.
                    Vector3 minZoneX = new Vector3();
                    Vector3 minZoneY = new Vector3();
                    Vector3 maxZoneX = new Vector3();
                    Vector3 maxZoneY = new Vector3();

                    if (filterZone != 0)
                    {
                        // The extremes are picked along the plan base's X and Y and then moved into
                        // that base. When the plan is rotated, the box uses those four transformed
                        // points.
                        minZoneX = Main.getTerrain().GeometricalZone[filterZone - 1].Drawpoints.Select(x => x.sphere.Position).OrderBy(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ }).X).First();
                        minZoneY = Main.getTerrain().GeometricalZone[filterZone - 1].Drawpoints.Select(x => x.sphere.Position).OrderBy(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ }).Y).First();
                        maxZoneX = Main.getTerrain().GeometricalZone[filterZone - 1].Drawpoints.Select(x => x.sphere.Position).OrderByDescending(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ }).X).First();
                        maxZoneY = Main.getTerrain().GeometricalZone[filterZone - 1].Drawpoints.Select(x => x.sphere.Position).OrderByDescending(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ }).Y).First();

                        // These four points are the zone's bounding box corners in plan
                        // coordinates; only their X or Y parts are read for the box test.
                        minZoneX = Mathes.getPointInNewBase(minZoneX, new List<Vector3> { baseX, baseY, baseZ });
                        minZoneY = Mathes.getPointInNewBase(minZoneY, new List<Vector3> { baseX, baseY, baseZ });
                        maxZoneX = Mathes.getPointInNewBase(maxZoneX, new List<Vector3> { baseX, baseY, baseZ });
                        maxZoneY = Mathes.getPointInNewBase(maxZoneY, new List<Vector3> { baseX, baseY, baseZ });

                        // The fitting set is cut down to points inside the zone's bounding box in
                        // plan coordinates; the box, not the polygon, decides what counts toward
                        // the scale.
                        points = points.Where(x => x.X >= minZoneX.X &&
                                                    x.X <= maxZoneX.X &&
                                                    x.Y >= minZoneY.Y &&
                                                    x.Y <= maxZoneY.Y).ToList();

                        // If fewer than three points survive, the four extreme zone points are
                        // added so the fit still spans the whole zone.
                        if (points.Count < 3)
                        {
                            points.AddRange(new List<Vector3> { minZoneX, minZoneY, maxZoneX, maxZoneY });
                        }
                    }

                    // Extent in plan units including the margin on both sides. For example, X from
                    // −20 to 30 with a radius of 2 gives 50 + 4 = 54.
                    double maxPointX = points.Max(x => x.X) - points.Min(x => x.X) + 2 * radius;
                    double maxPointY = points.Max(x => x.Y) - points.Min(x => x.Y) + 2 * radius;

                    // Centre of the fitting set's bounding box, without the margin; it is
                    // subtracted from every drawn position so that this point lands on the page
                    // centre.
                    Vector3 middlePoint = new Vector3(
                          (points.Min(x => x.X) / 2f + points.Max(x => x.X) / 2f),
                          (points.Min(x => x.Y) / 2f + points.Max(x => x.Y) / 2f),
                          0);

                    double newCenterX = page.Width * 0.5;
                    // Vertical centre halfway between actualLine and the frame bottom, so the plan
                    // is centred inside the frame rather than on the whole page.
                    double middleYPage = (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2) / 2 + actualLine / 2;
                    double newCenterY = middleYPage;

                    // size1 is page units per plan unit, first chosen so the width fills 0.9 ×
                    // 0.95 of the page. For example, a width of 842 and a 100-unit extent give
                    // about 7.2.
                    double size1 = (page.Width * 0.9 * 0.95) / maxPointX;
                    double size2 = 0.94;
                    // While the scaled height overflows the space between actualLine and the frame
                    // bottom less 5% of the page height, the width share is lowered in 0.01 steps
                    // starting from 0.94. For example, with width 842, extent 100 × 80 and 481.45
                    // units free, it stops at 0.79, giving size1 ≈ 5.99.
                    while (maxPointY * size1 > page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - page.Height * 0.05 - actualLine && size2 > 0)
                    {
                        double auxSizeX = page.Width * 0.9 * size2;
                        size2 -= 0.01;
                        size1 = auxSizeX / maxPointX;
                    }
                    // If the width share runs down to zero, the scale is taken from the height
                    // alone so the extent exactly fills the free height.
                    if (size2 <= 0)
                    {
                        size1 = (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - page.Height * 0.05 - actualLine) / maxPointY;
                    }

                    if (PrintOptions.contourLines)
                    {
                        // Contours use a faint, mostly transparent light grey so they stay behind
                        // the holes.
                        XPen pen = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7)
                        {
                            DashStyle = XDashStyle.Solid
                        };

                        // Each isoline stores its vertices in groups of four; only the first two
                        // of each group are joined into a segment here.
                        for (int c = 0; c < Main.getTerrain().IsolinesTerrain.Count; c++)
                        {
                            for (int i = 0; i < Main.getTerrain().IsolinesTerrain[c].VertexPositionColorNormal.Count; i = i + 4)
                            {
                                // Every drawn feature uses the same mapping: move into the plan
                                // base, subtract middlePoint, multiply by size1, then add X to the
                                // page centre and subtract Y from it.
                                Vector3 lineStart = Mathes.getPointInNewBase(Main.getTerrain().IsolinesTerrain[c].VertexPositionColorNormal[i].Position, new List<Vector3> { baseX, baseY, baseZ }) - middlePoint;
                                Vector3 lineEnd = Mathes.getPointInNewBase(Main.getTerrain().IsolinesTerrain[c].VertexPositionColorNormal[i + 1].Position, new List<Vector3> { baseX, baseY, baseZ }) - middlePoint;

                                // For example, a plan offset of (10,5) with size1 6 and centre
                                // (421, 295.6) maps to the page point (481, 265.6).
                                Vector3 lineStart2 = new Vector3((float)(lineStart.X * size1), (float)(lineStart.Y * size1), 0);
                                Vector3 lineEnd2 = new Vector3((float)(lineEnd.X * size1), (float)(lineEnd.Y * size1), 0);

                                double holeX = newCenterX + lineStart2.X;
                                double holeY = newCenterY - lineStart2.Y;

                                double holeX2 = newCenterX + lineEnd2.X;
                                double holeY2 = newCenterY - lineEnd2.Y;

                                // A segment is drawn only when both ends lie strictly inside the
                                // frame; segments crossing the border are dropped whole, not
                                // clipped.
                                if (holeX > page.Width * 0.05 && holeX < page.Width * 0.95 &&
                                    holeX2 > page.Width * 0.05 && holeX2 < page.Width * 0.95 &&
                                    holeY > actualLine && holeY < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 &&
                                    holeY2 > actualLine && holeY2 < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2)
                                {
                                    gfx.DrawLine(pen, holeX, holeY, holeX2, holeY2);
                                }
                            }
                        }
                    }

                    if (PrintOptions.crestAndToe)
                    {
                        // Crest vertices are joined in order as an open polyline, so a list of n
                        // points gives n − 1 segments and a single point gives none.
                        for (int c = 0; c < Main.getTerrain().CrestAndToe.Crest.Count - 1; c++)
                        {
                            Vector3 lineStart = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Crest[c], new List<Vector3> { baseX, baseY, baseZ }) - middlePoint;
                            Vector3 lineEnd = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Crest[c + 1], new List<Vector3> { baseX, baseY, baseZ }) - middlePoint;

                            Vector3 lineStart2 = new Vector3((float)(lineStart.X * size1), (float)(lineStart.Y * size1), 0);
                            Vector3 lineEnd2 = new Vector3((float)(lineEnd.X * size1), (float)(lineEnd.Y * size1), 0);

                            double holeX = newCenterX + lineStart2.X;
                            double holeY = newCenterY - lineStart2.Y;

                            double holeX2 = newCenterX + lineEnd2.X;
                            double holeY2 = newCenterY - lineEnd2.Y;

                            if (holeX > page.Width * 0.05 && holeX < page.Width * 0.95 &&
                                holeX2 > page.Width * 0.05 && holeX2 < page.Width * 0.95 &&
                                holeY > actualLine && holeY < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 &&
                                holeY2 > actualLine && holeY2 < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2)
                            {
                                // Crest lines are half-transparent red, one unit wide, with the
                                // same all-or-nothing frame test as the contours.
                                gfx.DrawLine(new XPen(
                                    XColor.FromArgb(120, XColors.Red.R, XColors.Red.G, XColors.Red.B),
                                    1), holeX, holeY, holeX2, holeY2);
                            }

                        }
                        // The toe polyline is drawn the same way in half-transparent blue.
                        for (int c = 0; c < Main.getTerrain().CrestAndToe.Toe.Count - 1; c++)
                        {
                            Vector3 lineStart = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Toe[c], new List<Vector3> { baseX, baseY, baseZ }) - middlePoint;
                            Vector3 lineEnd = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Toe[c + 1], new List<Vector3> { baseX, baseY, baseZ }) - middlePoint;

                            Vector3 lineStart2 = new Vector3((float)(lineStart.X * size1), (float)(lineStart.Y * size1), 0);
                            Vector3 lineEnd2 = new Vector3((float)(lineEnd.X * size1), (float)(lineEnd.Y * size1), 0);

                            double holeX = newCenterX + lineStart2.X;
                            double holeY = newCenterY - lineStart2.Y;

                            double holeX2 = newCenterX + lineEnd2.X;
                            double holeY2 = newCenterY - lineEnd2.Y;

                            if (holeX > page.Width * 0.05 && holeX < page.Width * 0.95 &&
                                holeX2 > page.Width * 0.05 && holeX2 < page.Width * 0.95 &&
                                holeY > actualLine && holeY < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 &&
                                holeY2 > actualLine && holeY2 < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2)
                            {
                                gfx.DrawLine(new XPen(
                                    XColor.FromArgb(120, XColors.Blue.R, XColors.Blue.G, XColors.Blue.B),
                                    1), holeX, holeY, holeX2, holeY2);
                            }
                        }
                    }

                    // Holds a colour for each borehole type; each hole's type is looked up in this
                    // list below.
                    List<typeOfBoreholeAndColorOfStemming> stemmingColor = Main.getConfiguration().getDefaultBoreholesStemmingColor();

                    List<Borehole> boreHoles = Main.getTerrain().BoreholesList;

                    if (filterZone != 0)
                    {
                        // With a zone filter, only holes whose collar lies inside the zone polygon
                        // are drawn, which can be fewer than those inside the bounding box used
                        // for the fit.
                        List<Vector3> pointsToSelectedZone = Main.getTerrain().GeometricalZone[filterZone - 1].Drawpoints.Select(x => x.sphere.Position).ToList();
                        boreHoles = boreHoles.Where(x => Mathes.VerifyIfPointIsInsidePolygon(pointsToSelectedZone, x.Position)).ToList();
                    }

                    foreach (Borehole b in boreHoles)
                    {
                        // Holes are drawn in list order, so later holes and their labels paint
                        // over earlier ones.
                        Vector3 borePosition = Mathes.getPointInNewBase(b.Position, new List<Vector3> { baseX, baseY, baseZ }) - middlePoint;

                        Vector3 borePosition2 = new Vector3((float)(borePosition.X * size1), (float)(borePosition.Y * size1), 0);

                        double holeX = newCenterX + borePosition2.X;
                        double holeY = newCenterY - borePosition2.Y;
                        // The hole glyph is exaggerated for visibility: half the diameter times
                        // the configured zoom, the page scale and the preview zoom. For example,
                        // 0.1 × 0.5 × 10 × 6 × 1 gives a radius of 3.
                        double rad = b.Diameter / 2 * Main.getConfiguration().ZoomBoreholeDiameter * size1 * Main.PrintPreviewWindow.ZoomHole;

                        Color aux;

                        // First throws when no colour entry matches the hole's type; the outer
                        // catch then ends the page at that hole.
                        aux = stemmingColor.First(x => x.type == b.Type).color;

                        // Ghost holes get an X mark instead of the tinted fill; every hole, ghost
                        // or not, then gets the dotted outline.
                        if (b.Type != Borehole.typeOfBorehole.Ghost)
                        {
                            gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(100, aux.R, aux.G, aux.B)), holeX - rad, holeY - rad, 2 * rad, 2 * rad);
                        }
                        else
                        {
                            drawGhostX(holeX, holeY, rad, gfx);
                        }

                        gfx.DrawEllipse(new XPen(XColors.Black, 0.5) { DashStyle = XDashStyle.Dot }, holeX - rad, holeY - rad, 2 * rad, 2 * rad);

                        // The crack circle uses the true crack radius times the page scale only,
                        // so unlike the hole glyph it is drawn to the plan's scale. A zero radius
                        // or a ghost hole skips it.
                        if (b.CrushAndCrack.CrackRadius > 0 && b.Type != Borehole.typeOfBorehole.Ghost)
                        {
                            // For example, a crack radius of 2 at size1 6 gives a 12-unit circle
                            // around the hole centre.
                            double radC = b.CrushAndCrack.CrackRadius * size1;

                            Color colorC = Color.Red;

                            gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(50, colorC.R, colorC.G, colorC.B)), holeX - radC, holeY - radC, 2 * radC, 2 * radC);
                            gfx.DrawEllipse(new XPen(XColors.Black, 0.5) { DashStyle = XDashStyle.Dot }, holeX - radC, holeY - radC, 2 * radC, 2 * radC);
                        }

                        if (PrintOptions.printShowHoleId)
                        {
                            // The hole number is the default text and is replaced by the label
                            // when labels are enabled and the label is not empty.
                            text = b.Number + "";

                            if (PrintOptions.printUseLabel && b.Label != "")
                            {
                                text = b.Label;
                            }

                            if (PrintOptions.printUseLabel && b.Label != "")
                            {
                                text = b.Label;
                            }
                            // The id is centred horizontally and sits one unit above the top of
                            // the hole glyph, tinted with the user's number colour at partial
                            // opacity.
                            size = gfx.MeasureString(text, fontNumber);
                            gfx.DrawString(text, fontNumber, new XSolidBrush(XColor.FromArgb(120, Main.PrintPreviewWindow.NumberColor.SelectedColor.R, Main.PrintPreviewWindow.NumberColor.SelectedColor.G, Main.PrintPreviewWindow.NumberColor.SelectedColor.B)), holeX - size.Width / 2, holeY - rad - 1);
                        }

                        // The crack radius is printed under every drawn hole, converted with
                        // meter2feet when not metric. dpMain completes the numeric pattern after
                        // "#,"; for example, "0.00" would turn 1234.5 into "1,234.50".
                        text = string.Format("{0:#," + dpMain + "}", b.CrushAndCrack.CrackRadius * (isMetric ? 1 : meter2feet));
                        size = gfx.MeasureString(text, fontMain);
                        // The text sits below the hole at twice the glyph radius plus five units,
                        // which keeps it clear of the id drawn above.
                        gfx.DrawString(text, fontMain, new XSolidBrush(XColor.FromArgb(150, Main.PrintPreviewWindow.MainColor.SelectedColor.R, Main.PrintPreviewWindow.MainColor.SelectedColor.G, Main.PrintPreviewWindow.MainColor.SelectedColor.B)), (float)(holeX - size.Width / 2), holeY + 2 * rad + 5);
                    }

                    // Zone outlines and labels are not tested against the frame, unlike the
                    // contours and crest and toe lines.
                    if (PrintOptions.printZones)
                    {
                        if (filterZone != 0)
                        {
                            // This pen is replaced inside the loop by one in the zone's own
                            // colour; only the replacement is used to draw.
                            XPen MyPen = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                            {
                                MyPen.DashStyle = XDashStyle.Solid;
                            };

                            // With a filter this loop runs exactly once, for the selected zone
                            // only.
                            for (int zone = filterZone - 1; zone <= filterZone - 1; zone++)
                            {
                                List<Vector3> zonePoints = Main.getTerrain().GeometricalZone[zone].Drawpoints.Select(x => x.sphere.Position).ToList();

                                Color myColor = Main.getTerrain().GeometricalZone[zone].mycolor;
                                MyPen = new XPen(XColor.FromArgb(50, myColor.R, myColor.G, myColor.B), 1)
                                {
                                    DashStyle = XDashStyle.Solid
                                };

                                // The label is placed at the centre of the zone's outline points,
                                // after mapping to the page like any other point.
                                Vector3 centerZone = Mathes.getCenterOfPoints(zonePoints);
                                centerZone = Mathes.getPointInNewBase(centerZone, new List<Vector3> { baseX, baseY, baseZ }) - middlePoint;

                                Vector3 centerZone2 = new Vector3((float)(centerZone.X * size1), (float)(centerZone.Y * size1), 0);

                                double holeX = newCenterX + centerZone2.X;
                                double holeY = newCenterY - centerZone2.Y;
                                size = gfx.MeasureString(Main.getTerrain().GeometricalZone[zone].label, fontCalibri10Regular);
                                gfx.DrawString(Main.getTerrain().GeometricalZone[zone].label, fontCalibri10Regular, new XSolidBrush(XColor.FromArgb(50, myColor.R, myColor.G, myColor.B)), holeX - size.Width / 2, holeY);

                                // The modulo joins the last point back to the first, closing the
                                // outline. For example, with 4 points the final step draws 3→0.
                                for (int i = 0; i < zonePoints.Count; i++)
                                {
                                    Vector3 lineStart = Mathes.getPointInNewBase(zonePoints[i % zonePoints.Count], new List<Vector3> { baseX, baseY, baseZ }) - middlePoint;
                                    Vector3 lineEnd = Mathes.getPointInNewBase(zonePoints[(i + 1) % zonePoints.Count], new List<Vector3> { baseX, baseY, baseZ }) - middlePoint;

                                    Vector3 lineStart2 = new Vector3((float)(lineStart.X * size1), (float)(lineStart.Y * size1), 0);
                                    Vector3 lineEnd2 = new Vector3((float)(lineEnd.X * size1), (float)(lineEnd.Y * size1), 0);

                                    double holeX2 = newCenterX + lineStart2.X;
                                    double holeY2 = newCenterY - lineStart2.Y;
                                    double holeX3 = newCenterX + lineEnd2.X;
                                    double holeY3 = newCenterY - lineEnd2.Y;
                                    gfx.DrawLine(MyPen, holeX2, holeY2, holeX3, holeY3);
                                }
                            }
                        }
                        else
                        {
                            XPen MyPen = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                            {
                                MyPen.DashStyle = XDashStyle.Solid;
                            };

                            // Without a filter every zone gets the same treatment: a label at its
                            // centre and a closed outline in its own colour.
                            for (int zone = 0; zone < Main.getTerrain().GeometricalZone.Count; zone++)
                            {
                                List<Vector3> zonePoints = Main.getTerrain().GeometricalZone[zone].Drawpoints.Select(x => x.sphere.Position).ToList();

                                Color myColor = Main.getTerrain().GeometricalZone[zone].mycolor;
                                MyPen = new XPen(XColor.FromArgb(50, myColor.R, myColor.G, myColor.B), 1)
                                {
                                    DashStyle = XDashStyle.Solid
                                };

                                Vector3 centerZone = Mathes.getCenterOfPoints(zonePoints);
                                centerZone = Mathes.getPointInNewBase(centerZone, new List<Vector3> { baseX, baseY, baseZ }) - middlePoint;

                                Vector3 centerZone2 = new Vector3((float)(centerZone.X * size1), (float)(centerZone.Y * size1), 0);

                                double holeX = newCenterX + centerZone2.X;
                                double holeY = newCenterY - centerZone2.Y;
                                size = gfx.MeasureString(Main.getTerrain().GeometricalZone[zone].label, fontCalibri10Regular);
                                gfx.DrawString(Main.getTerrain().GeometricalZone[zone].label, fontCalibri10Regular, new XSolidBrush(XColor.FromArgb(50, myColor.R, myColor.G, myColor.B)), holeX - size.Width / 2, holeY);

                                for (int i = 0; i < zonePoints.Count; i++)
                                {
                                    Vector3 lineStart = Mathes.getPointInNewBase(zonePoints[i % zonePoints.Count], new List<Vector3> { baseX, baseY, baseZ }) - middlePoint;
                                    Vector3 lineEnd = Mathes.getPointInNewBase(zonePoints[(i + 1) % zonePoints.Count], new List<Vector3> { baseX, baseY, baseZ }) - middlePoint;

                                    Vector3 lineStart2 = new Vector3((float)(lineStart.X * size1), (float)(lineStart.Y * size1), 0);
                                    Vector3 lineEnd2 = new Vector3((float)(lineEnd.X * size1), (float)(lineEnd.Y * size1), 0);

                                    double holeX2 = newCenterX + lineStart2.X;
                                    double holeY2 = newCenterY - lineStart2.Y;
                                    double holeX3 = newCenterX + lineEnd2.X;
                                    double holeY3 = newCenterY - lineEnd2.Y;
                                    gfx.DrawLine(MyPen, holeX2, holeY2, holeX3, holeY3);
                                }
                            }
                        }
                    }

                    if (PrintOptions.printPoints)
                    {
                        if (filterZone != 0)
                        {
                            // Point filtering uses the zone's points list, not its Drawpoints
                            // outline used elsewhere, and is skipped entirely unless that list has
                            // more than two entries.
                            List<Vector3> pointsToSelectedZone = Main.getTerrain().GeometricalZone[filterZone - 1].points;
                            if (pointsToSelectedZone.Count > 2)
                            {
                                for (int i = 0; i < Main.getTerrain().GeometricalPoints.Count; i++)
                                {
                                    DrawPoint point = Main.getTerrain().GeometricalPoints[i];
                                    // A point is kept if it lies inside the zone polygon or is
                                    // assigned to the selected zone, so assigned points outside
                                    // the outline still show.
                                    if (Mathes.VerifyIfPointIsInsidePolygon(pointsToSelectedZone, Main.getTerrain().GeometricalPoints[i].sphere.Position) ||
                                        point.geometricalZone == Main.getTerrain().GeometricalZone[filterZone - 1])
                                    {
                                        {

                                            Vector3 pointP = Mathes.getPointInNewBase(point.sphere.Position, new List<Vector3> { baseX, baseY, baseZ }) - middlePoint;

                                            Vector3 centerZone2 = new Vector3((float)(pointP.X * size1), (float)(pointP.Y * size1), 0);

                                            double holeX = newCenterX + centerZone2.X;
                                            double holeY = newCenterY - centerZone2.Y;

                                            // The dot radius is a fixed page size from the
                                            // configuration and does not change with the plan
                                            // scale.
                                            double rad = Main.getConfiguration().RadioGeometricalZonePrint;
                                            gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(80, 232, 68, 0)),
                                                holeX - rad, holeY - rad, 2 * rad, 2 * rad);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without a filter every geometric point is drawn, with no frame test.
                            for (int i = 0; i < Main.getTerrain().GeometricalPoints.Count; i++)
                            {
                                {
                                    Vector3 pointP = Mathes.getPointInNewBase(Main.getTerrain().GeometricalPoints[i].sphere.Position, new List<Vector3> { baseX, baseY, baseZ }) - middlePoint;

                                    Vector3 centerZone2 = new Vector3((float)(pointP.X * size1), (float)(pointP.Y * size1), 0);

                                    double holeX = newCenterX + centerZone2.X;
                                    double holeY = newCenterY - centerZone2.Y;

                                    double rad = Main.getConfiguration().RadioGeometricalZonePrint;
                                    gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(80, 232, 68, 0)),
                                        holeX - rad, holeY - rad, 2 * rad, 2 * rad);
                                }
                            }
                        }
                    }

                    if (PrintOptions.grid)
                    {
                        // Grid spacing in plan units; indices 0–7 map to 1, 5, 10, 15, 20, 25, 50
                        // and 100, and any other index keeps 10.
                        double qty = 10;

                        switch (PrintOptions.gridIndex)
                        {
                            case 0:
                                qty = 1;
                                break;
                            case 1:
                                qty = 5;
                                break;
                            case 2:
                                qty = 10;
                                break;
                            case 3:
                                qty = 15;
                                break;
                            case 4:
                                qty = 20;
                                break;
                            case 5:
                                qty = 25;
                                break;
                            case 6:
                                qty = 50;
                                break;
                            case 7:
                                qty = 100;
                                break;
                        }

                        {
                            // The grid is anchored at the page centre, which is where middlePoint
                            // lands, so one line of each family passes through the middle of the
                            // fitted extent.
                            Vector3 borePosition = new Vector3((float)(newCenterX), (float)(newCenterY), 0);

                            // dir is the north direction turned 90°, giving the second grid
                            // direction.
                            Vector3 dir = Mathes.RotationXYbyAnyDegrees(_baseZ, Vector3.Zero, 90);

                            // Number of lines each side of centre: half the frame width in plan
                            // units divided by the spacing, rounded up. For example, 842 × 0.9 / 6
                            // / 10 / 2 ≈ 6.3 gives 7, so i runs from −7 to 7. Lines that miss the
                            // frame are dropped later.
                            int max = (int)Math.Ceiling(page.Width * 0.9 / size1 / qty / 2);

                            XPen MyPen2 = new XPen(XColor.FromArgb(100, System.Drawing.Color.LightBlue.R, System.Drawing.Color.LightBlue.G, System.Drawing.Color.LightBlue.B), 1)
                            {
                                DashStyle = XDashStyle.Dash
                            };

                            // Frame corners: gridLeft is top-left, gridDown bottom-left, gridRight
                            // top-right and gridUp bottom-right; the four edges are built from
                            // these pairs.
                            Vector3 gridLeft = new Vector3((float)(page.Width * 0.05), (float)(actualLine), 0);
                            Vector3 gridDown = new Vector3((float)(page.Width * 0.05), (float)(page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2), 0);
                            Vector3 gridRight = new Vector3((float)(page.Width * 0.95), (float)(actualLine), 0);
                            Vector3 gridUp = new Vector3((float)(page.Width * 0.95), (float)(page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2), 0);

                            // alreadyDraw collects label rectangles so that no two grid labels
                            // overlap; the title's box is put in first so labels also avoid it.
                            List<RectangleF> alreadyDraw = new List<RectangleF>();

                            text = "Excavation Damage Zone";
                            size = gfx.MeasureString(text, fontCalibri10Bold);
                            alreadyDraw.Add(new RectangleF(
                                (float)((page.Width) * 0.05),
                                (float)(actualLine - size.Height),
                                (float)size.Width,
                                (float)size.Height));

                            for (int i = -max; i <= max; i++)
                            {
                                List<Vector3> intersections = new List<Vector3>();

                                // Each line of the first family runs parallel to the north arrow,
                                // offset by i spacings along dir; the two points define its
                                // direction only.
                                Vector3 newPointY = borePosition + dir * (float)(i * qty * size1);
                                Vector3 newPointX = borePosition + dir * (float)(i * qty * size1) + _baseZ;

                                // The infinite line is intersected with each frame edge; a hit
                                // counts only if the lines are not parallel and the point lies on
                                // that edge segment.
                                Mathes.intersectionTwoLines i1 = Mathes.getIntersectionTwoLines2D(newPointY, newPointX, gridLeft, gridDown);

                                if (i1.isSingular == false &&
                                    Mathes.verifyIfPointIsInsideLineSegment(gridLeft, gridDown, i1.intersection) == true)
                                {
                                    intersections.Add(i1.intersection);
                                }

                                Mathes.intersectionTwoLines i2 = Mathes.getIntersectionTwoLines2D(newPointY, newPointX, gridLeft, gridRight);

                                if (i2.isSingular == false &&
                                    Mathes.verifyIfPointIsInsideLineSegment(gridLeft, gridRight, i2.intersection) == true)
                                {
                                    intersections.Add(i2.intersection);
                                }

                                Mathes.intersectionTwoLines i3 = Mathes.getIntersectionTwoLines2D(newPointY, newPointX, gridUp, gridRight);

                                if (i3.isSingular == false &&
                                    Mathes.verifyIfPointIsInsideLineSegment(gridUp, gridRight, i3.intersection) == true)
                                {
                                    intersections.Add(i3.intersection);
                                }

                                Mathes.intersectionTwoLines i4 = Mathes.getIntersectionTwoLines2D(newPointY, newPointX, gridUp, gridDown);

                                if (i4.isSingular == false &&
                                    Mathes.verifyIfPointIsInsideLineSegment(gridUp, gridDown, i4.intersection) == true)
                                {
                                    intersections.Add(i4.intersection);
                                }

                                // A line is drawn only when exactly two edge hits are found; a
                                // line missing the frame gives fewer, and one that passes exactly
                                // through a corner can register extra hits and is then skipped.
                                if (intersections.Count == 2)
                                {
                                    gfx.DrawLine(MyPen2, intersections[0].X, intersections[0].Y, intersections[1].X, intersections[1].Y);

                                    // The label goes at the endpoint with the smaller page y, the
                                    // upper end of the line.
                                    if (intersections[0].Y < intersections[1].Y)
                                    {
                                        // Reverses the page mapping: plan X = middle.X + (pageX −
                                        // centreX) / size1 and plan Y = middle.Y − (pageY −
                                        // centreY) / size1.
                                        Vector3 newP = new Vector3(
                                            (float)(middlePoint.X - ((borePosition.X - intersections[0].X) / size1)),
                                            (float)(middlePoint.Y - ((intersections[0].Y - borePosition.Y) / size1)), 0);
                                        // The point is turned back to world axes before its
                                        // coordinate is read, so labels show world values even on
                                        // a rotated plan.
                                        newP = Mathes.getPointInCanonicBase(newP, new List<Vector3> { baseX, baseY, baseZ });

                                        // The world X plus the first configured initial coordinate
                                        // is printed as a whole number with grouping, for example
                                        // 12345.6 gives "12,346".
                                        text = string.Format("{0:#,0}", newP.X + Main.getConfiguration().getInitialCoordinates()[0]);
                                        size = gfx.MeasureString(text, fontArial6Regular);

                                        // Label box centred on the endpoint and ending two units
                                        // above it, the same box tested against earlier labels.
                                        RectangleF newRec = new RectangleF((float)(intersections[0].X - size.Width / 2), (float)(intersections[0].Y - 2 - size.Height), (float)size.Width, (float)size.Height);

                                        if (alreadyDraw.Any(x => x.IntersectsWith(newRec)) == false)
                                        {

                                            // Only endpoints on the frame's top edge are labelled;
                                            // a line ending on a side edge gets no label.
                                            if (intersections[0].Y - 2 < actualLine)
                                            {
                                                gfx.DrawString(text, fontArial6Regular, XBrushes.Black, intersections[0].X - size.Width / 2, intersections[0].Y - 2);
                                                alreadyDraw.Add(newRec);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Same as above for the case where the second hit is the
                                        // upper end.
                                        Vector3 newP = new Vector3(
                                            (float)(middlePoint.X - ((borePosition.X - intersections[1].X) / size1)),
                                            (float)(middlePoint.Y - ((intersections[1].Y - borePosition.Y) / size1)), 0);
                                        newP = Mathes.getPointInCanonicBase(newP, new List<Vector3> { baseX, baseY, baseZ });

                                        text = string.Format("{0:#,0}", newP.X + Main.getConfiguration().getInitialCoordinates()[0]);
                                        size = gfx.MeasureString(text, fontArial6Regular);

                                        RectangleF newRec = new RectangleF((float)(intersections[1].X - size.Width / 2), (float)(intersections[1].Y - 2 - size.Height), (float)size.Width, (float)size.Height);

                                        if (alreadyDraw.Any(x => x.IntersectsWith(newRec)) == false)
                                        {
                                            if (intersections[1].Y - 2 < actualLine)
                                            {
                                                gfx.DrawString(text, fontArial6Regular, XBrushes.Black, intersections[1].X - size.Width / 2, intersections[1].Y - 2);
                                                alreadyDraw.Add(newRec);
                                            }
                                        }
                                    }
                                }
                            }

                            // The second family runs along dir, offset by i spacings along the
                            // north direction; it uses the same frame test and the same count of
                            // lines.
                            for (int i = -max; i <= max; i++)
                            {
                                List<Vector3> intersections = new List<Vector3>();

                                Vector3 newPointY = borePosition + _baseZ * (float)(i * qty * size1);
                                Vector3 newPointX = borePosition + _baseZ * (float)(i * qty * size1) + dir;

                                Mathes.intersectionTwoLines i1 = Mathes.getIntersectionTwoLines2D(newPointY, newPointX, gridLeft, gridDown);

                                if (i1.isSingular == false &&
                                    Mathes.verifyIfPointIsInsideLineSegment(gridLeft, gridDown, i1.intersection) == true)
                                {
                                    intersections.Add(i1.intersection);
                                }

                                Mathes.intersectionTwoLines i2 = Mathes.getIntersectionTwoLines2D(newPointY, newPointX, gridLeft, gridRight);

                                if (i2.isSingular == false &&
                                    Mathes.verifyIfPointIsInsideLineSegment(gridLeft, gridRight, i2.intersection) == true)
                                {
                                    intersections.Add(i2.intersection);
                                }

                                Mathes.intersectionTwoLines i3 = Mathes.getIntersectionTwoLines2D(newPointY, newPointX, gridUp, gridRight);

                                if (i3.isSingular == false &&
                                    Mathes.verifyIfPointIsInsideLineSegment(gridUp, gridRight, i3.intersection) == true)
                                {
                                    intersections.Add(i3.intersection);
                                }

                                Mathes.intersectionTwoLines i4 = Mathes.getIntersectionTwoLines2D(newPointY, newPointX, gridUp, gridDown);

                                if (i4.isSingular == false &&
                                    Mathes.verifyIfPointIsInsideLineSegment(gridUp, gridDown, i4.intersection) == true)
                                {
                                    intersections.Add(i4.intersection);
                                }

                                // Drawn only with exactly two frame hits, as in the first family.
                                if (intersections.Count == 2)
                                {
                                    gfx.DrawLine(MyPen2, intersections[0].X, intersections[0].Y, intersections[1].X, intersections[1].Y);

                                    // These lines are labelled at their leftmost endpoint.
                                    if (intersections[0].X < intersections[1].X)
                                    {
                                        Vector3 newP = new Vector3(
                                            (float)(middlePoint.X - ((borePosition.X - intersections[0].X) / size1)),
                                            (float)(middlePoint.Y - ((intersections[0].Y - borePosition.Y) / size1)), 0);
                                        newP = Mathes.getPointInCanonicBase(newP, new List<Vector3> { baseX, baseY, baseZ });

                                        // Shows world Y plus the second configured initial
                                        // coordinate.
                                        text = string.Format("{0:#,0}", newP.Y + Main.getConfiguration().getInitialCoordinates()[1]);
                                        size = gfx.MeasureString(text, fontArial6Regular);

                                        // The label starts one unit to the right of the endpoint,
                                        // so it reads inward from the left edge.
                                        RectangleF newRec = new RectangleF((float)(intersections[0].X + 1), (float)(intersections[0].Y - 2 - size.Height), (float)size.Width, (float)size.Height);

                                        if (alreadyDraw.Any(x => x.IntersectsWith(newRec)) == false)
                                        {

                                            // Only endpoints on the frame's left edge get a label.
                                            if (intersections[0].X - 1 < page.Width * 0.05)
                                            {
                                                gfx.DrawString(text, fontArial6Regular, XBrushes.Black, (float)(intersections[0].X + 1), intersections[0].Y - 2);
                                                alreadyDraw.Add(newRec);
                                            }
                                        }

                                    }
                                    else
                                    {
                                        Vector3 newP = new Vector3(
                                            (float)(middlePoint.X - ((borePosition.X - intersections[1].X) / size1)),
                                            (float)(middlePoint.Y - ((intersections[1].Y - borePosition.Y) / size1)), 0);
                                        newP = Mathes.getPointInCanonicBase(newP, new List<Vector3> { baseX, baseY, baseZ });

                                        text = string.Format("{0:#,0}", newP.Y + Main.getConfiguration().getInitialCoordinates()[1]);
                                        size = gfx.MeasureString(text, fontArial6Regular);

                                        RectangleF newRec = new RectangleF((float)(intersections[1].X + 1), (float)(intersections[1].Y - 2 - size.Height), (float)size.Width, (float)size.Height);

                                        if (alreadyDraw.Any(x => x.IntersectsWith(newRec)) == false)
                                        {

                                            if (intersections[1].X - 1 < page.Width * 0.05)
                                            {
                                                gfx.DrawString(text, fontArial6Regular, XBrushes.Black, (float)(intersections[1].X + 1), intersections[1].Y - 2);
                                                alreadyDraw.Add(newRec);
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }

                    if (PrintOptions.scale)
                    {
                        // The scale bar starts 10 units inside the frame's left edge and sits one
                        // 10 pt line height plus 10 units above the frame bottom.
                        double scaleXMeterLeft = page.Width * 0.05 + 10;
                        double scaleXMeterY = page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - 10 - fontCalibri10Regular.GetHeight();
                        double cf = 1;
                        // Each segment stands for 5·cf plan units; cf grows until a segment is at
                        // least 2% of the page width. For example, size1 0.5 needs cf 7, which
                        // gives 17.5 units against a minimum of 16.84.
                        double segmentWidth = 5 * cf * size1;
                        while (segmentWidth < page.Width * 0.02)
                        {
                            cf++;
                            segmentWidth = 5 * cf * size1;
                        }

                        // at counts segments from 1; odd segments are outlined and even ones
                        // filled, giving the alternating bar.
                        int at = 1;
                        bool drawing = true;

                        while (drawing)
                        {
                            // Stops once the next segment would end past 20% of the page width,
                            // but the first segment is always drawn. For example, width 842 and
                            // segments of 30 starting at 52.1 give three segments.
                            if (scaleXMeterLeft + segmentWidth > page.Width * 0.2 && at > 1)
                            {
                                drawing = false;
                            }
                            else
                            {
                                if (at % 2 == 0)
                                {
                                    gfx.DrawRectangle(XBrushes.Black, scaleXMeterLeft, scaleXMeterY, segmentWidth, fontCalibri10Regular.GetHeight());
                                }
                                else
                                {
                                    gfx.DrawRectangle(XPens.Black, scaleXMeterLeft, scaleXMeterY, segmentWidth, fontCalibri10Regular.GetHeight());
                                }

                                // Each segment is labelled at its right end with the running total
                                // 5·cf·at, for example 5, 10, 15 for cf 1.
                                text = string.Format("{0:#,0}", 5 * cf * at);
                                size = gfx.MeasureString(text, fontCalibri10Regular);
                                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, segmentWidth + scaleXMeterLeft - size.Width / 2, scaleXMeterY - 3);

                                // The first segment also gets a "0" at its left end.
                                if (at == 1)
                                {
                                    text = "0";
                                    size = gfx.MeasureString(text, fontCalibri10Regular);
                                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, scaleXMeterLeft - size.Width / 2, scaleXMeterY - 3);
                                }
                                // Moves to the next segment's start before the width limit is
                                // tested again.
                                scaleXMeterLeft += segmentWidth;
                                at++;
                            }
                        }
                    }

                    // The remaining helpers draw on this same page after the plan, so their
                    // content paints over any plan drawing in the same place.
                    drawToeInfo(page);

                    drawLegend(page, 4);

                    drawComment(page);
                }
            }
            catch (Exception e)
            {
                // The message is only stored in a local, so no error reaches the caller and the
                // document keeps the partly drawn page.
                string message = e.Message;
            }
        }
    }
}
