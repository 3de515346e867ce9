/*
 * Draws the charge plan page of the PDF: a framed top view of the boreholes, scaled to fit, with
 * optional contour lines, crest and toe lines, zones, points, a coordinate grid and a scale bar.
 * First it picks a plan base. That base is either aligned to the widest spread of the hull and
 * feature points, rotated by a set azimuth, or left as the world axes. Every feature is projected
 * into that base, and the extent of the features (or of a selected zone) gives a centre and a
 * scale multiplier. Each feature then goes through the same mapping: subtract the centre,
 * multiply, and offset from the middle of the frame with Y flipped. The method shares the class
 * fields gfx, actualLine, text and size with the other drawing methods and ends by handing the
 * page to the toe-info, legend and comment drawers.
 */
using Microsoft.Xna.Framework;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using Color = Microsoft.Xna.Framework.Color;
using Point = System.Drawing.Point;


namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        /// <summary>
        /// Draws the plan on the given page in preview mode, or on a newly added page otherwise;
        /// nothing is drawn when the terrain has no boreholes.
        /// </summary>
        private void drawChargePlan(PdfPage page)
        {
            try
            {
                // With no boreholes there is nothing to fit, and the Max and Min calls on the
                // point list below would throw.
                if (this.Main.getTerrain().BoreholesList.Count < 1)
                {
                    return;
                }

                // Outside preview a fresh landscape page is appended and gfx is rebound to it, so
                // every later draw call in this method lands on that page rather than the one
                // passed in.
                if (!isPreview)
                {
                    //new page for plan
                    page = document.AddPage();
                    page.Size = myPdfSizePlan;
                    gfx = XGraphics.FromPdfPage(page);
                    page.Orientation = PdfSharp.PageOrientation.Landscape;
                }

                //draw headInfo
                drawHeadInfo(page, false);

                // The page counter is advanced only when at least one of these other print
                // sections is enabled.
                if (PrintOptions.explosiveOrdering ||
                PrintOptions.accessoriesOrdering ||
                PrintOptions.blastResume ||
                PrintOptions.comments ||
                PrintOptions.chargeRuleDesign ||
                PrintOptions.boreholeInformation)
                {
                    actualPage++;
                }


                // The title is written at the current line and actualLine then moves 3 points
                // down, so the top edge of the frame sits just under the title.
                text = "Charge Plan";
                text = WinFormsGraphicsDevice.Class.General_Class.Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.05, actualLine);
                // From here on actualLine is the top edge of the plan frame; fitting, clipping and
                // the grid labels all compare against it.
                actualLine = actualLine + 3;
                //common base 
                Vector3 baseX = Vector3.UnitX, baseY = Vector3.UnitY, baseZ = Vector3.UnitZ;


                //graphical elements sizes
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05,
               actualLine,
                page.Width * 0.95,
               actualLine);

                // Left, right and bottom edges of the frame. The bottom, at 96% of the page height
                // less two small-font line heights, is the lower limit reused for centring,
                // fitting and clipping throughout the method.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05,
             actualLine,
              page.Width * 0.05,
          page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95,
         actualLine,
          page.Width * 0.95,
       page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05,
      page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2,
       page.Width * 0.95,
   page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);


                //N-S
                var base1 = Vector3.UnitX;
                // The best-north base needs more than 3 boreholes; with 3 or fewer the plan keeps
                // the world axes, and the azimuth rotation below is skipped too.
                if (Main.getTerrain().BoreholesList.Count > 3 && PrintOptions.useBestNorth)
                {
                    // Only the convex hull of the borehole collars takes part, reducing the pair
                    // search below; the enabled crest, toe, zone and point positions are then
                    // added unreduced.
                    List<Vector3> pts = Main.getTerrain().BoreholesList.Select(x => x.Position).ToList();
                    pts = ConvexHull.getPoly(pts);

                    if (PrintOptions.crestAndToe)
                    {
                        pts.AddRange(Main.getTerrain().CrestAndToe.Crest);
                        pts.AddRange(Main.getTerrain().CrestAndToe.Toe);
                    }

                    if (PrintOptions.printZones)
                    {
                        for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                        {
                            GeometricalZone geom = Main.getTerrain().GeometricalZone[i];
                            pts.AddRange(geom.Drawpoints.Select(x => x.sphere.Position).ToList());
                        }
                    }

                    if (PrintOptions.printPoints)
                    {
                        for (int i = 0; i < Main.getTerrain().GeometricalPoints.Count; i++)
                        {
                            var dPoint = Main.getTerrain().GeometricalPoints[i];
                            pts.Add(dPoint.sphere.Position);
                        }
                    }

                    // Finds the pair whose larger axis gap max(|dx|,|dy|) is greatest. Within 0.01
                    // of that maximum, the pair with the smaller other gap wins, that is, the pair
                    // lying more nearly along an axis.
                    int p1 = 0, p2 = 0;
                    double dmax = -100000, dmin = 1000000;
                    for (int i = 0; i < pts.Count - 1; i++)
                    {
                        for (int j = i + 1; j < pts.Count; j++)
                        {
                            var vec1 = pts[i];
                            var vec2 = pts[j];

                            // Example: A(0,0), B(10,2), C(10,0). The pair AB sets dmax 10 and dmin
                            // 2. The pair AC then has the same gap 10 and a smaller min of 0, so
                            // AC is kept.
                            var dtest = Math.Round(Math.Max(Math.Abs(vec1.X - vec2.X), Math.Abs(vec1.Y - vec2.Y)), 3);
                            var dtest2 = Math.Round(Math.Min(Math.Abs(vec1.X - vec2.X), Math.Abs(vec1.Y - vec2.Y)), 3);
                            if (dtest > dmax)
                            {
                                dmax = dtest;
                                p1 = i;
                                p2 = j;
                                dmin = dtest2;
                            }
                            else if (Math.Abs(dtest - dmax) < 0.01 && dtest2 < dmin)
                            {
                                // Tie branch: the gap is equal within 0.01 but the cross gap is
                                // smaller, so this pair replaces the current one.
                                dmax = dtest; p1 = i; p2 = j; dmin = dtest2;

                            }
                        }
                    }
                    // The chosen pair gives the plan X direction, flattened to the XY plane so
                    // height differences do not tilt it.
                    base1 = pts[p2] - pts[p1];
                    base1.Z = 0;
                    base1.Normalize();
                    // Cross(UnitZ, b) is (-b.Y, b.X, 0), the 90° counterclockwise turn of base1,
                    // giving a horizontal Y axis at right angles to X.
                    baseY = Vector3.Cross(Vector3.UnitZ, base1);
                    baseY.Normalize();

                    baseX = base1;

                    baseZ = Vector3.UnitZ;

                    // Because baseY.Y equals base1.X, both axes flip together whenever base1.X is
                    // negative. The base therefore stays right-handed and X points east rather
                    // than west.
                    if (baseX.X < 0) baseX *= -1;

                    if (baseY.Y < 0) baseY *= -1;

                }
                else if (Main.getTerrain().BoreholesList.Count > 3)
                {
                    // Without best north, both axes are turned about the origin by the configured
                    // azimuth in degrees.
                    baseX = Mathes.RotationXYbyAnyDegrees(baseX, Vector3.Zero, PrintOptions.printAzimuthValue);
                    baseY = Mathes.RotationXYbyAnyDegrees(baseY, Vector3.Zero, PrintOptions.printAzimuthValue);
                }

                float ang = Mathes.angleBetweenVectors(Vector3.UnitY, baseY);


                // The compass arrow direction is the negated plan Y axis in the XY plane. With the
                // default base, az1 is (0,-1); because page Y grows downward, the arrow points up
                // the page.
                Vector3 az1 = new Vector3(-baseY.X, -baseY.Y, 0);
                az1.Normalize();

                // The arrow starts inside the top-left corner of the frame, offset by 5% of the
                // page height, and runs 3% of the page height along az1.
                Vector3 initCompass = new Vector3((float)(page.Width * 0.05 + page.Height * 0.05),
                    (float)(actualLine + (page.Height * 0.05)), 0);
                Vector3 endCompass = initCompass + az1 * (float)(page.Height * 0.03);


                Vector3 dir1 = endCompass - initCompass;
                dir1.Normalize();

                // dir2 is perpendicular to the arrow, so dir3 and dir4 are base corners 0.2% of
                // the page height either side of the start, and endCompass is the tip of the
                // triangle.
                Vector3 dir2 = Mathes.RotationXYbyAnyDegrees(dir1, Vector3.Zero, 90);
                Vector3 dir3 = initCompass + dir2 * (float)(page.Height * 0.002);
                Vector3 dir4 = initCompass - dir2 * (float)(page.Height * 0.002);

                // Corners are truncated to whole points before being turned into XPoints.
                List<Point> pts1 = new List<Point> {new Point( (int)endCompass.X, (int)endCompass.Y), new Point((int)dir3.X,
                (int)dir3.Y),new Point((int)dir4.X,
                (int)dir4.Y)};
                //draw north
                gfx.DrawPolygon(XBrushes.Black, pts1.Select(point => new XPoint(point.X, point.Y)).ToArray(), XFillMode.Alternate);
                text = "N";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                // The N label is centred horizontally on the arrow tip, with its baseline 1 point
                // above the tip.
                var posn = endCompass + new Vector3(-(float)(size.Width / 2), -1, 0);
                gfx.DrawString(
                   text,
                   fontCalibri10Bold,
                   XBrushes.Black,
                   (posn.X),
                   (posn.Y));


                //get borehole list with new base
                List<Vector3> ptsList = Main.getTerrain().BoreholesList.Select(x => Mathes.getPointInNewBase(x.Position, new List<Vector3> { baseX, baseY, baseZ })).ToList();

                //get crest and toe points with new base
                if (PrintOptions.crestAndToe)
                {
                    // Crest and toe vertices, zone outlines, points and the toes of inclined holes
                    // join the collars in ptsList. The fitted extent therefore covers everything
                    // that may be drawn.
                    ptsList.AddRange(Main.getTerrain().CrestAndToe.Crest.Select(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ })).ToList());
                    ptsList.AddRange(Main.getTerrain().CrestAndToe.Toe.Select(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ })).ToList());
                }

                if (PrintOptions.printZones)
                {
                    for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                    {
                        GeometricalZone geom = Main.getTerrain().GeometricalZone[i];
                        ptsList.AddRange(geom.Drawpoints.Select(x => Mathes.getPointInNewBase(x.sphere.Position, new List<Vector3> { baseX, baseY, baseZ })).ToList());
                    }
                }

                if (PrintOptions.printPoints)
                {
                    ptsList.AddRange(Main.getTerrain().GeometricalPoints.Select(x => x.sphere.Position).ToList().Select(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ })).ToList());
                }

                // Holes with a positive Angle reach sideways, so their toe positions are added as
                // well, keeping the hole bottoms inside the fitted extent.
                if (Main.getTerrain().BoreholesList.Any(x => x.Angle > 0))
                {
                    ptsList.AddRange(Main.getTerrain().BoreholesList.Where(x => x.Angle > 0).Select(x => Mathes.getPointInNewBase(x.getToePosition(), new List<Vector3> { baseX, baseY, baseZ })).ToList());
                }

                //zoom
                int exzone = Main.getComboBoxExZonesToBePrinted();
                // A nonzero combo value selects zone number exzone - 1; 0 means the whole plan is
                // fitted.
                Vector3 minZoneX = new Vector3();
                Vector3 minZoneY = new Vector3();
                Vector3 maxZoneX = new Vector3();
                Vector3 maxZoneY = new Vector3();
                if (exzone != 0)
                {
                    // The extreme vertices are picked by their page coordinates and only then
                    // projected, so with a rotated base they are still the extremes in page
                    // coordinates.
                    minZoneX = Main.getTerrain().GeometricalZone[exzone - 1].Drawpoints.Select(x => x.sphere.Position).OrderBy(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ }).X).First();
                    minZoneY = Main.getTerrain().GeometricalZone[exzone - 1].Drawpoints.Select(x => x.sphere.Position).OrderBy(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ }).Y).First();
                    maxZoneX = Main.getTerrain().GeometricalZone[exzone - 1].Drawpoints.Select(x => x.sphere.Position).OrderByDescending(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ }).X).First();
                    maxZoneY = Main.getTerrain().GeometricalZone[exzone - 1].Drawpoints.Select(x => x.sphere.Position).OrderByDescending(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ }).Y).First();
                    minZoneX = Mathes.getPointInNewBase(minZoneX, new List<Vector3> { baseX, baseY, baseZ });
                    minZoneY = Mathes.getPointInNewBase(minZoneY, new List<Vector3> { baseX, baseY, baseZ });
                    maxZoneX = Mathes.getPointInNewBase(maxZoneX, new List<Vector3> { baseX, baseY, baseZ });
                    maxZoneY = Mathes.getPointInNewBase(maxZoneY, new List<Vector3> { baseX, baseY, baseZ });
                    // Only features inside the axis-aligned box of the zone's extremes in the plan
                    // base stay in the fit.
                    ptsList = ptsList.Where(x => x.X >= minZoneX.X && x.X <= maxZoneX.X && x.Y >= minZoneY.Y && x.Y <= maxZoneY.Y).ToList();
                    if (ptsList.Count < 3)
                    {
                        // If fewer than 3 features fall in that box, the four extreme vertices are
                        // added, so the fit still spans the zone.
                        ptsList.AddRange(new List<Vector3> { minZoneX, minZoneY, maxZoneX, maxZoneY });
                    }
                }

                // Extents of all fitted points in plan units along the plan X and Y axes.
                float diffx = ptsList.Max(x => x.X) - ptsList.Min(x => x.X);
                float diffy = ptsList.Max(x => x.Y) - ptsList.Min(x => x.Y);
                // A single point, or coincident points, would give zero width and height; 1 is
                // used as the width so the division below stays finite.
                if (diffx == 0 && diffy == 0) diffx = 1;

                // The midpoint of the extent, computed as min/2 + max/2. Every plan position is
                // made relative to this centre before scaling.
                Vector3 currentCenter = new Vector3(ptsList.Min(x => x.X) / 2 + ptsList.Max(x => x.X) / 2,
                    ptsList.Min(x => x.Y) / 2 + ptsList.Max(x => x.Y) / 2, 0);


                // midPageX is the page's horizontal middle, and midPageY is halfway between the
                // frame top (actualLine) and the frame bottom. Centred plan coordinates are offset
                // from this point.
                double midPageX = page.Width * 0.5;
                double midPageY = (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2) / 2 + actualLine / 2;
                // The first fit targets 95% of the frame width, which is 90% of the page width.
                var dd = (double)page.Width * 0.9 * 0.95;

                // Multiplier converts plan units to PDF points. Example: page width 842 gives dd ≈
                // 719.9, so diffx 100 gives a multiplier of about 7.2.
                double multiplier = dd / diffx;
                double zoom = 0.94;
                // If the scaled height exceeds the usable height (frame bottom minus 5% of the
                // page height minus actualLine), the target width shrinks from 94% of the page
                // width in steps of 0.01.
                while (diffy * multiplier > page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - page.Height * 0.05 - actualLine && zoom > 0)
                {
                    var ddd = (double)page.Width * 0.9 * zoom;

                    zoom -= 0.01;
                    multiplier = ddd / diffx;
                }
                // After about 94 shrinking steps without a fit, the multiplier is taken from the
                // height alone.
                if (zoom <= 0)
                {
                    multiplier = (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - page.Height * 0.05 - actualLine) / diffy;
                }

                //draw contour lines  
                if (PrintOptions.contourLines)
                {
                    // Contour segments use a light grey pen at alpha 100.
                    XPen p = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7)
                    { DashStyle = XDashStyle.Solid };

                    for (int i = 0; i < Main.getTerrain().IsolinesTerrain.Count; i++)
                    {
                        // Isoline vertices are read in groups of four, and only the first two of
                        // each group (j and j+1) are joined as a segment.
                        for (int j = 0; j < Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal.Count; j = j + 4)
                        {
                            // Projected into the plan base and made relative to the fitted centre;
                            // the lines below then scale it and place it on the page.
                            Vector3 pos = Mathes.getPointInNewBase(Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal[j].Position, new List<Vector3> { baseX, baseY, baseZ }) - currentCenter;

                            Vector3 pos2 = Mathes.getPointInNewBase(Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal[j + 1].Position, new List<Vector3> { baseX, baseY, baseZ }) - currentCenter;

                            Vector3 pos1 = new Vector3((float)(pos.X * multiplier), (float)(pos.Y * multiplier), 0);
                            Vector3 pos3 = new Vector3((float)(pos2.X * multiplier), (float)(pos2.Y * multiplier), 0);


                            // Page mapping: X = midPageX + x·multiplier and Y = midPageY −
                            // y·multiplier; Y is negated because page Y grows downward. Example:
                            // with multiplier 2, a point 10 units north of the centre lands 20
                            // points above midPageY.
                            var posX1 = midPageX + pos1.X;
                            var posY1 = midPageY - pos1.Y;

                            var posX2 = midPageX + pos3.X;
                            var posY2 = midPageY - pos3.Y;

                            // A segment is drawn only when both ends lie strictly inside the
                            // frame; segments crossing the border are dropped, not clipped.
                            if (posX1 > page.Width * 0.05 && posX1 < page.Width * 0.95 &&
                                posX2 > page.Width * 0.05 && posX2 < page.Width * 0.95 &&
                                posY1 > actualLine && posY1 < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 &&
                                posY2 > actualLine && posY2 < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2)
                            {
                                gfx.DrawLine(p,
                                    posX1,
                                    posY1,
                                    posX2,
                                    posY2);
                            }

                        }
                    }

                }

                if (PrintOptions.crestAndToe)
                {
                    // Crest vertices are joined in order as an open polyline, with no closing
                    // segment, using the same mapping and frame test as the contours.
                    for (int i = 0; i < Main.getTerrain().CrestAndToe.Crest.Count - 1; i++)
                    {

                        Vector3 pos = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Crest[i], new List<Vector3> { baseX, baseY, baseZ }) - currentCenter;

                        Vector3 pos2 = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Crest[i + 1], new List<Vector3> { baseX, baseY, baseZ }) - currentCenter;

                        Vector3 pos1 = new Vector3((float)(pos.X * multiplier), (float)(pos.Y * multiplier), 0);
                        Vector3 pos3 = new Vector3((float)(pos2.X * multiplier), (float)(pos2.Y * multiplier), 0);



                        var posX1 = midPageX + pos1.X;
                        var posY1 = midPageY - pos1.Y;

                        var posX2 = midPageX + pos3.X;
                        var posY2 = midPageY - pos3.Y;

                        if (posX1 > page.Width * 0.05 && posX1 < page.Width * 0.95 &&
                            posX2 > page.Width * 0.05 && posX2 < page.Width * 0.95 &&
                            posY1 > actualLine && posY1 < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 &&
                            posY2 > actualLine && posY2 < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2)
                        {
                            // Crest segments are semi-transparent red, and toe segments below are
                            // semi-transparent blue.
                            gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Red.R, XColors.Red.G, XColors.Red.B), 1),
                                posX1,
                                posY1,
                                posX2,
                                posY2);
                        }

                    }

                    // Toe polyline, handled like the crest.
                    for (int i = 0; i < Main.getTerrain().CrestAndToe.Toe.Count - 1; i++)
                    {

                        Vector3 pos = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Toe[i], new List<Vector3> { baseX, baseY, baseZ }) - currentCenter;

                        Vector3 pos2 = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Toe[i + 1], new List<Vector3> { baseX, baseY, baseZ }) - currentCenter;

                        Vector3 pos1 = new Vector3((float)(pos.X * multiplier), (float)(pos.Y * multiplier), 0);
                        Vector3 pos3 = new Vector3((float)(pos2.X * multiplier), (float)(pos2.Y * multiplier), 0);


                        var posX1 = midPageX + pos1.X;
                        var posY1 = midPageY - pos1.Y;

                        var posX2 = midPageX + pos3.X;
                        var posY2 = midPageY - pos3.Y;

                        if (posX1 > page.Width * 0.05 && posX1 < page.Width * 0.95 &&
                            posX2 > page.Width * 0.05 && posX2 < page.Width * 0.95 &&
                            posY1 > actualLine && posY1 < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 &&
                            posY2 > actualLine && posY2 < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2)
                        {
                            gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Blue.R, XColors.Blue.G, XColors.Blue.B), 1),
                                posX1,
                                posY1,
                                posX2,
                                posY2);
                        }

                    }
                }


                // Stemming colour entries are looked up by borehole type for each hole below.
                List<typeOfBoreholeAndColorOfStemming> colorBoreholes = Main.getConfiguration().getDefaultBoreholesStemmingColor();

                //draw center     
                List<Borehole> listBoreCenter = Main.getTerrain().BoreholesList;

                if (exzone != 0)
                {
                    var pointsToSelectedZone = Main.getTerrain().GeometricalZone[exzone - 1].Drawpoints.Select(x => x.sphere.Position).ToList();
                    // With a zone selected, only holes whose collar lies inside that zone's
                    // polygon are drawn, tested in world coordinates.
                    listBoreCenter = listBoreCenter.Where(x => Mathes.VerifyIfPointIsInsidePolygon(pointsToSelectedZone,
                    x.Position)).ToList();
                }


                foreach (Borehole b in listBoreCenter)
                {
                    // Collar mapped to the page the same way as the other features.
                    Vector3 pos = Mathes.getPointInNewBase(b.Position, new List<Vector3> { baseX, baseY, baseZ })
                        - currentCenter;
                    Vector3 pos1 = new Vector3((float)(pos.X * multiplier), (float)(pos.Y * multiplier), 0);

                    var posX = midPageX + pos1.X;
                    var posY = midPageY - pos1.Y;
                    // The drawn radius scales the real diameter by the configured diameter zoom,
                    // the plan multiplier and the preview window's hole zoom. Holes therefore grow
                    // with the plan scale.
                    var radBore = b.Diameter / 2 * Main.getConfiguration().ZoomBoreholeDiameter * multiplier *
                        Main.PrintPreviewWindow.ZoomHole;


                    //draw color
                    Microsoft.Xna.Framework.Color colorHole = colorBoreholes.Where(x => x.type == b.Type).First().color;

                    //get color
                    if (b.Type != Borehole.typeOfBorehole.Ghost)
                    {

                        // The fill uses the colour of the first entry whose type matches the hole.
                        // If no entry matches, First throws and the outer catch ends the plan at
                        // this hole.
                        gfx.DrawEllipse(new XSolidBrush
                            (XColor.FromArgb(100, colorHole.R, colorHole.G,
                            colorHole.B)), posX - radBore, posY - radBore, 2 * radBore, 2 * radBore);

                    }
                    else
                    {
                        // Ghost holes get an X mark instead of a filled disc; all holes then get
                        // the dotted outline.
                        drawGhostX(posX, posY, radBore, gfx);
                    }

                    //draw circle
                    gfx.DrawEllipse(new XPen(XColors.Black, 0.5)
                    { DashStyle = XDashStyle.Dot }, posX - radBore, posY - radBore, 2 * radBore, 2 * radBore);



                    //draw ID
                    if (PrintOptions.printShowHoleId)
                    {
                        text = b.Number.ToString();
                        // A non-empty label replaces the hole number only when the label option is
                        // on.
                        if (PrintOptions.printUseLabel && b.Label != "")
                        {
                            text = b.Label;
                        }
                        // The ID is centred above the circle, with its baseline 1 point above the
                        // top of the hole.
                        size = gfx.MeasureString(text, fontNumber);
                        gfx.DrawString(text, fontNumber, new XSolidBrush
                     (XColor.FromArgb(120, Main.PrintPreviewWindow.NumberColor.SelectedColor.R,
                         Main.PrintPreviewWindow.NumberColor.SelectedColor.G,
                         Main.PrintPreviewWindow.NumberColor.SelectedColor.B)), posX - size.Width / 2,
                        posY - radBore - 1);

                    }

                    //draw charge weight 
                    text = String.Format("{0:" + dpMain + "}", (b.getCharge * (isMetric ? 1 : kilo2libra)));
                    // The charge is formatted with the dpMain pattern and converted with
                    // kilo2libra when not metric, then centred below the hole, 2 radii plus 5
                    // points under the centre.
                    size = gfx.MeasureString(text, fontMain);
                    gfx.DrawString(text, fontMain, new XSolidBrush
                    (XColor.FromArgb(150, Main.PrintPreviewWindow.MainColor.SelectedColor.R,
                        Main.PrintPreviewWindow.MainColor.SelectedColor.G,
                        Main.PrintPreviewWindow.MainColor.SelectedColor.B)), (float)(posX - size.Width / 2),
                        (float)(posY + 2 * radBore + 5));

                    //draw charge lenght and stemming
                    if (PrintOptions.printChargeLengthAndStemming)
                    {
                        //partial length
                        text = String.Format("{0:" + dpLeft + "}", (b.Stemming * (isMetric ? 1 : meter2feet)));
                        // Stemming is printed to the left of the hole and total length to the
                        // right, both converted with meter2feet when not metric.
                        size = gfx.MeasureString(text, fontLeft);
                        gfx.DrawString(text, fontLeft, new XSolidBrush
                    (XColor.FromArgb(120, Main.PrintPreviewWindow.LeftColor.SelectedColor.R,
                        Main.PrintPreviewWindow.LeftColor.SelectedColor.G,
                        Main.PrintPreviewWindow.LeftColor.SelectedColor.B)), (float)(posX - size.Width - radBore - 1),
                        (float)(posY + radBore));

                        //total lenght
                        text = String.Format("{0:" + dpRight + "}", (b.Length * (isMetric ? 1 : meter2feet)));
                        // Total length is placed just right of the circle, on the same baseline as
                        // the stemming.
                        size = gfx.MeasureString(text, fontRight);
                        gfx.DrawString(text, fontRight, new XSolidBrush
                    (XColor.FromArgb(120, Main.PrintPreviewWindow.RightColor.SelectedColor.R,
                         Main.PrintPreviewWindow.RightColor.SelectedColor.G,
                         Main.PrintPreviewWindow.RightColor.SelectedColor.B)), (float)(posX + radBore + 1),
                        (float)(posY + radBore));

                    }
                }




                //draw zones
                if (PrintOptions.printZones)
                {

                    // With a zone selected, only that zone's outline and label are drawn;
                    // otherwise every zone is.
                    if (exzone != 0)
                    {
                        XPen p = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7)
                        { DashStyle = XDashStyle.Solid };
                        // This loop runs exactly once, over the selected zone's index.
                        for (int i = exzone - 1; i <= exzone - 1; i++)
                        {
                            List<Vector3> pt = Main.getTerrain().GeometricalZone[i].Drawpoints.Select(x => x.sphere.Position).ToList();


                            Microsoft.Xna.Framework.Color col = Main.getTerrain().GeometricalZone[i].mycolor;

                            p = new XPen(XColor.FromArgb(50, col.R, col.G,
                            col.B), 1)
                            { DashStyle = XDashStyle.Solid };

                            // The label is centred on the centre of the zone's draw points, as
                            // computed by getCenterOfPoints, mapped to the page.
                            Vector3 center = Mathes.getCenterOfPoints(pt);
                            center = Mathes.getPointInNewBase(center, new List<Vector3> { baseX, baseY, baseZ })
                                    - currentCenter;

                            Vector3 centerp = new Vector3((float)(center.X * multiplier), (float)(center.Y * multiplier), 0);

                            double midX1p = midPageX + centerp.X;
                            double midY1p = midPageY - centerp.Y;

                            size = gfx.MeasureString(Main.getTerrain().GeometricalZone[i].label, fontCalibri10Regular);
                            gfx.DrawString(Main.getTerrain().GeometricalZone[i].label, fontCalibri10Regular, new XSolidBrush
            (XColor.FromArgb(50, col.R, col.G,
                col.B)), midX1p - size.Width / 2, midY1p);

                            // Each vertex is joined to the next, and (i1 + 1) % Count joins the
                            // last vertex back to the first, closing the polygon. Zone outlines
                            // skip the frame test.
                            for (int i1 = 0; i1 < pt.Count; i1++)
                            {
                                Vector3 pos11 = Mathes.getPointInNewBase(pt[i1 % pt.Count], new List<Vector3> { baseX, baseY, baseZ }) - currentCenter;

                                Vector3 pos2 = Mathes.getPointInNewBase(pt[(i1 + 1) % pt.Count], new List<Vector3> { baseX, baseY, baseZ }) - currentCenter;

                                Vector3 pos11p = new Vector3((float)(pos11.X * multiplier), (float)(pos11.Y * multiplier), 0);
                                Vector3 pos2p = new Vector3((float)(pos2.X * multiplier), (float)(pos2.Y * multiplier), 0);


                                double midX1p1 = midPageX + pos11p.X;
                                double midY1p1 = midPageY - pos11p.Y;

                                double midX2p2 = midPageX + pos2p.X;
                                double midY2p2 = midPageY - pos2p.Y;

                                gfx.DrawLine(p,
                                    midX1p1,
                                    midY1p1,
                                    midX2p2,
                                    midY2p2);

                            }


                        }
                    }
                    else
                    {
                        XPen p = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7)
                        { DashStyle = XDashStyle.Solid };
                        // Same drawing as the selected-zone branch, repeated for every zone.
                        for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                        {
                            List<Vector3> pt = Main.getTerrain().GeometricalZone[i].Drawpoints.Select(x => x.sphere.Position).ToList();


                            Microsoft.Xna.Framework.Color col = Main.getTerrain().GeometricalZone[i].mycolor;

                            p = new XPen(XColor.FromArgb(50, col.R, col.G,
                            col.B), 1)
                            { DashStyle = XDashStyle.Solid };

                            Vector3 center = Mathes.getCenterOfPoints(pt);
                            center = Mathes.getPointInNewBase(center, new List<Vector3> { baseX, baseY, baseZ })
                                    - currentCenter;

                            Vector3 centerp = new Vector3((float)(center.X * multiplier), (float)(center.Y * multiplier), 0);

                            double midX1p = midPageX + centerp.X;
                            double midY1p = midPageY - centerp.Y;

                            size = gfx.MeasureString(Main.getTerrain().GeometricalZone[i].label, fontCalibri10Regular);
                            gfx.DrawString(Main.getTerrain().GeometricalZone[i].label, fontCalibri10Regular, new XSolidBrush
            (XColor.FromArgb(50, col.R, col.G,
                col.B)), midX1p - size.Width / 2, midY1p);
                            // Closed outline, as above.
                            for (int i1 = 0; i1 < pt.Count; i1++)
                            {
                                Vector3 pos11 = Mathes.getPointInNewBase(pt[i1 % pt.Count], new List<Vector3> { baseX, baseY, baseZ }) - currentCenter;

                                Vector3 pos2 = Mathes.getPointInNewBase(pt[(i1 + 1) % pt.Count], new List<Vector3> { baseX, baseY, baseZ }) - currentCenter;

                                Vector3 pos11p = new Vector3((float)(pos11.X * multiplier), (float)(pos11.Y * multiplier), 0);
                                Vector3 pos2p = new Vector3((float)(pos2.X * multiplier), (float)(pos2.Y * multiplier), 0);


                                double midX1p1 = midPageX + pos11p.X;
                                double midY1p1 = midPageY - pos11p.Y;

                                double midX2p2 = midPageX + pos2p.X;
                                double midY2p2 = midPageY - pos2p.Y;

                                gfx.DrawLine(p,
                                    midX1p1,
                                    midY1p1,
                                    midX2p2,
                                    midY2p2);

                            }


                        }
                    }

                }




                if (PrintOptions.printPoints)
                {

                    if (exzone != 0)
                    {

                        // The selected-zone branch tests points against the zone's points list,
                        // not its Draw points, and draws nothing unless that list has more than 2
                        // vertices.
                        List<Vector3> pt = Main.getTerrain().GeometricalZone[exzone - 1].points;
                        if (pt.Count > 2)
                        {

                            for (int i = 0; i < Main.getTerrain().GeometricalPoints.Count; i++)
                            {

                                DrawPoint geom = Main.getTerrain().GeometricalPoints[i];

                                // A point is drawn if it lies inside the zone polygon or is linked
                                // to that zone.
                                if (Mathes.VerifyIfPointIsInsidePolygon(pt, Main.getTerrain().GeometricalPoints[i].sphere.Position) ||
                                    geom.geometricalZone == Main.getTerrain().GeometricalZone[exzone - 1])
                                {
                                    Vector3 center = Main.getTerrain().GeometricalPoints[i].sphere.Position;

                                    center = Mathes.getPointInNewBase(center, new List<Vector3> { baseX, baseY, baseZ })
                                          - currentCenter;

                                    Vector3 centerp = new Vector3((float)(center.X * multiplier), (float)(center.Y * multiplier), 0);

                                    double posCenterX = midPageX + centerp.X;
                                    double posCenterY = midPageY - centerp.Y;

                                    // Point markers use a fixed radius in page units from
                                    // configuration, so, unlike holes, they do not grow with the
                                    // plan scale.
                                    double rad = Main.getConfiguration().RadioGeometricalZonePrint;

                                    gfx.DrawEllipse(new XSolidBrush
                                    (XColor.FromArgb(80, 232, 68, 0)), posCenterX - rad,
                                    posCenterY - rad, 2 * rad, 2 * rad);

                                }
                            }

                        }

                    }
                    else
                    {
                        // Without a selected zone, every geometric point is drawn with the same
                        // marker.
                        for (int i = 0; i < Main.getTerrain().GeometricalPoints.Count; i++)
                        {

                            Vector3 center = Main.getTerrain().GeometricalPoints[i].sphere.Position;

                            center = Mathes.getPointInNewBase(center, new List<Vector3> { baseX, baseY, baseZ })
                                    - currentCenter;

                            Vector3 centerp = new Vector3((float)(center.X * multiplier), (float)(center.Y * multiplier), 0);

                            double posCenterX = midPageX + centerp.X;
                            double posCenterY = midPageY - centerp.Y;

                            double rad = Main.getConfiguration().RadioGeometricalZonePrint;

                            gfx.DrawEllipse(new XSolidBrush
                            (XColor.FromArgb(80, 232, 68, 0)), posCenterX - rad,
                            posCenterY - rad, 2 * rad, 2 * rad);

                        }
                    }
                }




                //draw coordinates
                if (PrintOptions.grid)
                {

                    // Grid spacing in plan units. The combo index maps to 1, 5, 10, 15, 20, 25, 50
                    // or 100, and any other index keeps 10.
                    double grd = 10;

                    switch (PrintOptions.gridIndex)
                    {
                        case 0:
                            grd = 1;
                            break;
                        case 1:
                            grd = 5;
                            break;
                        case 2:
                            grd = 10;
                            break;
                        case 3:
                            grd = 15;
                            break;
                        case 4:
                            grd = 20;
                            break;
                        case 5:
                            grd = 25;
                            break;
                        case 6:
                            grd = 50;
                            break;
                        case 7:
                            grd = 100;
                            break;
                    }

                    // Grid lines are laid out from the frame middle, so one line of each family
                    // passes through midPageX, midPageY.
                    Vector3 offseteCoordinates = new Vector3((float)midPageX, (float)midPageY, 0);

                    // baseU is the arrow direction turned 90°. One line family runs along az1 and
                    // is stepped along baseU; the other runs along baseU and is stepped along az1.
                    Vector3 baseU = Mathes.RotationXYbyAnyDegrees(az1, Vector3.Zero, 90);

                    // Lines needed on each side of the middle to span the frame width. Example:
                    // width 842, multiplier 4, spacing 10 gives 757.8/4/10/2 ≈ 9.47, so 10, which
                    // yields 21 lines per family.
                    int qtd = (int)Math.Ceiling(page.Width * 0.9 / multiplier / grd / 2);

                    XPen p = new XPen(XColor.FromArgb(100, System.Drawing.Color.LightBlue.R, System.Drawing.Color.LightBlue.G,
                                    System.Drawing.Color.LightBlue.B), 1)
                    {
                        DashStyle = XDashStyle.Dash
                    };

                    // Frame corners: ld1 top-left, ld2 bottom-left, rd1 top-right and rd2
                    // bottom-right; the grid lines are intersected with the four edges these
                    // corners define.
                    Vector3 ld1 = new Vector3((float)(page.Width * 0.05), (float)actualLine, 0);
                    Vector3 ld2 = new Vector3((float)(page.Width * 0.05), (float)(page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2), 0);
                    Vector3 rd1 = new Vector3((float)(page.Width * 0.95), (float)actualLine, 0);
                    Vector3 rd2 = new Vector3((float)(page.Width * 0.95), (float)(page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2), 0);

                    // Rectangles already used by text. A coordinate label is skipped if it would
                    // overlap any of them, and the title's rectangle is reserved first.
                    List<RectangleF> myRectangle = new List<RectangleF>();

                    text = "Charge Plan";
                    text = WinFormsGraphicsDevice.Class.General_Class.Translation.getTranslation(text, Main);
                    // The title is measured again only to size its reserved rectangle.
                    size = gfx.MeasureString(text, fontCalibri10Bold);

                    //add white space 
                    myRectangle.Add(new RectangleF((float)(page.Width * 0.05), (float)(actualLine - size.Height), (float)size.Width, (float)size.Height));


                    // First family: lines parallel to the north arrow, each offset i·grd plan
                    // units, converted to points by the multiplier, along baseU.
                    for (int i = -qtd; i <= qtd; i++)
                    {
                        List<Vector3> intPts = new List<Vector3>();

                        // pt1 and pt2 are two points on the infinite grid line, one unit apart
                        // along az1, used only to define it for the edge intersections.
                        Vector3 pt1 = offseteCoordinates + baseU * (float)(i * grd * multiplier);
                        Vector3 pt2 = offseteCoordinates + baseU * (float)(i * grd * multiplier) + az1;

                        // Each frame edge is tested in turn, and an intersection counts only when
                        // it lies on that edge segment, using the tolerance argument 1.
                        Mathes.intersectionTwoLines itwol1 = Mathes.getIntersectionTwoLines2D(pt1, pt2, ld1, ld2);
                        if (!itwol1.isSingular && Mathes.verifyIfPointIsInsideLineSegment(ld1, ld2, itwol1.intersection, 1))
                        {
                            intPts.Add(itwol1.intersection);
                        }
                        Mathes.intersectionTwoLines itwol2 = Mathes.getIntersectionTwoLines2D(pt1, pt2, ld1, rd1);
                        if (!itwol2.isSingular && Mathes.verifyIfPointIsInsideLineSegment(ld1, rd1, itwol2.intersection, 1))
                        {
                            intPts.Add(itwol2.intersection);
                        }
                        Mathes.intersectionTwoLines itwol3 = Mathes.getIntersectionTwoLines2D(pt1, pt2, rd2, rd1);
                        if (!itwol3.isSingular && Mathes.verifyIfPointIsInsideLineSegment(rd2, rd1, itwol3.intersection, 1))
                        {
                            intPts.Add(itwol3.intersection);
                        }
                        Mathes.intersectionTwoLines itwol4 = Mathes.getIntersectionTwoLines2D(pt1, pt2, rd2, ld2);
                        if (!itwol4.isSingular && Mathes.verifyIfPointIsInsideLineSegment(rd2, ld2, itwol4.intersection, 1))
                        {
                            intPts.Add(itwol4.intersection);
                        }

                        // A line is drawn only when exactly two edge hits are found. Lines outside
                        // the frame give none, and a line through a corner may give more.
                        if (intPts.Count == 2)
                        {
                            gfx.DrawLine(p, intPts[0].X, intPts[0].Y, intPts[1].X, intPts[1].Y);
                            // The label goes at the upper end, the one with the smaller page Y.
                            if (intPts[0].Y < intPts[1].Y)
                            {
                                // Inverts the page mapping: plan x = centre.X + (px −
                                // midPageX)/multiplier and plan y = centre.Y − (py −
                                // midPageY)/multiplier. Example: multiplier 2 and px 20 right of
                                // the middle give centre.X + 10.
                                Vector3 pt3 = new Vector3((float)(currentCenter.X - (offseteCoordinates.X - intPts[0].X) / multiplier), (float)(currentCenter.Y - (intPts[0].Y - offseteCoordinates.Y) / multiplier), 0);
                                pt3 = Mathes.getPointInCanonicBase(pt3, new List<Vector3> { baseX, baseY, baseZ });

                                // After converting back from the plan base, the initial coordinate
                                // offset is added to the world X so the label shows an absolute
                                // easting.
                                text = String.Format("{0:#,0}", pt3.X + Main.getConfiguration().getInitialCoordinates()[0]);
                                size = gfx.MeasureString(text, fontArial6Regular);

                                RectangleF newRec = new RectangleF((float)((intPts[0].X) - (size.Width / 2))
                                        , (float)((intPts[0].Y) - 2 - (size.Height))
                                        ,
                                        (float)size.Width, (float)size.Height);

                                // The label is placed only when its line ends on the top edge and
                                // it overlaps no earlier label or the title.
                                if (!myRectangle.Any(x => x.IntersectsWith(newRec)) &&
                                    intPts[0].Y - 2 < actualLine)
                                {
                                    gfx.DrawString(text, fontArial6Regular, XBrushes.Black
                                    , (intPts[0].X) - (size.Width / 2)
                 , (intPts[0].Y) - 2);

                                    myRectangle.Add(newRec);
                                }
                            }
                            else
                            {
                                Vector3 pt3 = new Vector3((float)(currentCenter.X - (offseteCoordinates.X - intPts[1].X) / multiplier), (float)(currentCenter.Y - (intPts[1].Y - offseteCoordinates.Y) / multiplier), 0);
                                pt3 = Mathes.getPointInCanonicBase(pt3, new List<Vector3> { baseX, baseY, baseZ });

                                text = String.Format("{0:#,0}", pt3.X + Main.getConfiguration().getInitialCoordinates()[0]);
                                size = gfx.MeasureString(text, fontArial6Regular);

                                RectangleF newRec = new RectangleF((float)((intPts[1].X) - (size.Width / 2))
                                        , (float)((intPts[1].Y) - 2 - (size.Height))
                                        ,
                                        (float)size.Width, (float)size.Height);

                                if (!myRectangle.Any(x => x.IntersectsWith(newRec)) &&
                                    intPts[1].Y - 2 < actualLine)
                                {
                                    gfx.DrawString(text, fontArial6Regular, XBrushes.Black
                                    , (intPts[1].X) - (size.Width / 2)
                 , (intPts[1].Y) - 2);
                                    myRectangle.Add(newRec);

                                }
                            }
                        }
                    }


                    // Second family: lines across the arrow direction, stepped along az1, labelled
                    // at their left end.
                    for (int i = -qtd; i <= qtd; i++)
                    {
                        List<Vector3> intPts = new List<Vector3>();

                        // Same construction as the first family with the roles of az1 and baseU
                        // swapped.
                        Vector3 pt1 = offseteCoordinates + az1 * (float)(i * grd * multiplier);
                        Vector3 pt2 = offseteCoordinates + az1 * (float)(i * grd * multiplier) + baseU;

                        Mathes.intersectionTwoLines itwol1 = Mathes.getIntersectionTwoLines2D(pt1, pt2, ld1, ld2);
                        if (!itwol1.isSingular && Mathes.verifyIfPointIsInsideLineSegment(ld1, ld2, itwol1.intersection, 1))
                        {
                            intPts.Add(itwol1.intersection);
                        }
                        Mathes.intersectionTwoLines itwol2 = Mathes.getIntersectionTwoLines2D(pt1, pt2, ld1, rd1);
                        if (!itwol2.isSingular && Mathes.verifyIfPointIsInsideLineSegment(ld1, rd1, itwol2.intersection, 1))
                        {
                            intPts.Add(itwol2.intersection);
                        }
                        Mathes.intersectionTwoLines itwol3 = Mathes.getIntersectionTwoLines2D(pt1, pt2, rd2, rd1);
                        if (!itwol3.isSingular && Mathes.verifyIfPointIsInsideLineSegment(rd2, rd1, itwol3.intersection, 1))
                        {
                            intPts.Add(itwol3.intersection);
                        }
                        Mathes.intersectionTwoLines itwol4 = Mathes.getIntersectionTwoLines2D(pt1, pt2, rd2, ld2);
                        if (!itwol4.isSingular && Mathes.verifyIfPointIsInsideLineSegment(rd2, ld2, itwol4.intersection, 1))
                        {
                            intPts.Add(itwol4.intersection);
                        }

                        if (intPts.Count == 2)
                        {
                            gfx.DrawLine(p, intPts[0].X, intPts[0].Y, intPts[1].X, intPts[1].Y);
                            // The label goes at the leftmost end, the one with the smaller page X.
                            if (intPts[0].X < intPts[1].X)
                            {
                                Vector3 pt3 = new Vector3((float)(currentCenter.X - (offseteCoordinates.X - intPts[0].X) / multiplier), (float)(currentCenter.Y - (intPts[0].Y - offseteCoordinates.Y) / multiplier), 0);
                                pt3 = Mathes.getPointInCanonicBase(pt3, new List<Vector3> { baseX, baseY, baseZ });

                                text = String.Format("{0:#,0}", pt3.Y + Main.getConfiguration().getInitialCoordinates()[1]);

                                size = gfx.MeasureString(text, fontArial6Regular);
                                RectangleF newRec = new RectangleF((float)((intPts[0].X) + 1)
                                        , (float)((intPts[0].Y) - 2 - (size.Height))
                                        ,
                                        (float)size.Width, (float)size.Height);

                                // The label is drawn only when that end lies on the left edge (X −
                                // 1 below the frame's left border) and overlaps nothing already
                                // placed.
                                if (!myRectangle.Any(x => x.IntersectsWith(newRec)) &&
                                    intPts[0].X - 1 < page.Width * 0.05)
                                {


                                    gfx.DrawString(text, fontArial6Regular, XBrushes.Black
                    , intPts[0].X + 1, (intPts[0].Y) - 2
                       );
                                    myRectangle.Add(newRec);
                                }


                            }
                            else
                            {
                                Vector3 pt3 = new Vector3((float)(currentCenter.X - (offseteCoordinates.X - intPts[1].X) / multiplier), (float)(currentCenter.Y - (intPts[1].Y - offseteCoordinates.Y) / multiplier), 0);
                                pt3 = Mathes.getPointInCanonicBase(pt3, new List<Vector3> { baseX, baseY, baseZ });

                                text = String.Format("{0:#,0}", pt3.X + Main.getConfiguration().getInitialCoordinates()[1]);

                                size = gfx.MeasureString(text, fontArial6Regular);
                                RectangleF newRec = new RectangleF((float)((intPts[1].X) + 1)
                                        , (float)((intPts[1].Y) - 2 - (size.Height))
                                        ,
                                        (float)size.Width, (float)size.Height);

                                if (!myRectangle.Any(x => x.IntersectsWith(newRec)) &&
                                    intPts[1].X - 1 < page.Width * 0.05)
                                {


                                    gfx.DrawString(text, fontArial6Regular, XBrushes.Black
                    , intPts[1].X + 1, (intPts[1].Y) - 2
                       );
                                    myRectangle.Add(newRec);
                                }
                            }
                        }
                    }

                }

                // The scale bar sits just inside the lower-left corner of the frame, 10 points in
                // from the left edge and one font height plus 10 points above the frame bottom.
                if (PrintOptions.scale)
                {
                    double xs = page.Width * 0.05 + 10;
                    double ys = page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - 10 - fontCalibri10Regular.GetHeight();

                    double distTemp = 1;

                    // Each bar segment stands for 5·distTemp plan units. distTemp grows until a
                    // segment is at least 2% of the page wide. Example: multiplier 0.5 on an
                    // 842-wide page needs 16.84 points, reached at distTemp 7, which gives a
                    // 35-unit segment.
                    double tempScale = 5 * distTemp * multiplier;

                    while (tempScale < page.Width * 0.02)
                    {
                        distTemp++;
                        tempScale = 5 * distTemp * multiplier;
                    }

                    // Segments are added left to right, and the first is always drawn. Drawing
                    // stops once the next segment would end beyond 20% of the page width.
                    int cont = 1;
                    bool isRunning = true;
                    while (isRunning)
                    {
                        if (xs + tempScale > page.Width * 0.2 && cont > 1)
                        {
                            isRunning = false;
                        }
                        else
                        {
                            // Odd-numbered segments are outlined and even-numbered ones filled,
                            // giving the alternating bar pattern.
                            if (cont % 2 == 0)
                            {
                                gfx.DrawRectangle(XBrushes.Black, xs, ys, tempScale, fontCalibri10Regular.GetHeight());
                            }
                            else
                            {
                                gfx.DrawRectangle(XPens.Black, xs, ys, tempScale, fontCalibri10Regular.GetHeight());
                            }

                            // Each segment's right end is labelled with its cumulative distance,
                            // 5·distTemp·cont plan units, centred over the end.
                            text = String.Format("{0:#,0}", 5 * distTemp * cont);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                            gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, tempScale + xs - size.Width / 2, ys - 3);

                            // The first segment also gets a 0 at its left end.
                            if (cont == 1)
                            {
                                text = "0";
                                size = gfx.MeasureString(text, fontCalibri10Regular);
                                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, xs - size.Width / 2, ys - 3);
                            }

                            xs += tempScale;
                            cont++;
                        }
                    }

                }

                // These run after the plan is finished, so anything they draw on this page lies on
                // top of the plan.
                drawToeInfo(page);
                drawLegend(page, 3);
                drawComment(page);
            }

            catch (Exception ex)
            {
                string aux = ex.Message;
            }
        }



    }
}
