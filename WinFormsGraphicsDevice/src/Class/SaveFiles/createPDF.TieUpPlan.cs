/*
 * Draws the tie-up plan page of the PDF report: a framed plan view with a north arrow, in which
 * holes, surface connections, electronic firing paths and their labels share one scale. It first
 * chooses the plan axes and expresses every point in that base. The axes come from the widest pair
 * of points, a set azimuth, or the world axes. It then fits the bounding box of the printed points
 * into the frame to get equivalentWidth, in page units per coordinate unit. Each point is placed
 * at the frame centre plus its offset from the box centre times that scale, with Y negated because
 * page Y grows downward. Layers follow a fixed order, later ones drawn over earlier ones, each
 * switched by PrintOptions and narrowed to one zone when a zone is chosen. State shared across
 * createPDF (gfx, text, size, actualLine, actualPage) is read and updated here, and the page is
 * finished by drawToeInfo, drawLegend and drawComment.
 */
using Microsoft.Xna.Framework;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using Color = Microsoft.Xna.Framework.Color;
using DashStyle = PdfSharp.Drawing.XDashStyle;
using Matrix = Microsoft.Xna.Framework.Matrix;
using Point = System.Drawing.Point;
using RectangleF = System.Drawing.RectangleF;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        /// <summary>
        /// Renders the whole tie-up plan onto the page it is given when previewing, or onto a newly
        /// added page otherwise. Nothing is returned. The result is the set of drawing calls made
        /// on gfx, plus changes to actualLine, actualPage, text and size, which the drawing methods
        /// called at the end also use.
        /// </summary>
        private void drawTieUpPlan(PdfPage page)
        {
            // Every step below sits inside this try, and its catch is empty. An exception at any
            // point stops the drawing there and returns silently, leaving the page as far as it
            // got. The closing calls to drawToeInfo, drawLegend and drawComment are then skipped
            // as well.
            try
            {
                // prepareAll has its own empty catch, so a failure while preparing the electronic
                // paths does not stop the plan. The page is still drawn, using whatever state
                // EditPath.Connections holds at that point.
                try
                {
                    if (Main.EditPath != null)
                    {
                        Main.EditPath.prepareAll();
                    }
                }
                catch
                {

                }

                List<controlDrawString> listStringsToAdd = new List<controlDrawString>();

                // With no boreholes the method returns before a page is added or anything is
                // drawn. In a non-preview run the document therefore gets no tie-up page at all.
                // Later code relies on this guard, because the Max and Min calls on the point list
                // would throw on an empty list.
                if (Main.getTerrain().BoreholesList.Count < 1)
                {
                    return;
                }

                // In a real export a fresh page of myPdfSizePlan size is appended and gfx is
                // rebound to it. In preview the caller's page is used with the gfx already in
                // place. Either way, all the later drawing goes through the shared gfx field.
                if (!isPreview)
                {
                    page = document.AddPage();
                    page.Size = myPdfSizePlan;
                    gfx = XGraphics.FromPdfPage(page);
                    page.Orientation = PdfSharp.PageOrientation.Landscape;
                }

                // The header is drawn before the title because the title's vertical position comes
                // from actualLine, the shared cursor, whose value at that point is what the header
                // leaves.
                drawHeadInfo(page, false);

                // actualPage is a counter shared with the other createPDF drawing methods. Here it
                // changes only when at least one of these six report sections is enabled. With all
                // six off it keeps its incoming value.
                if (PrintOptions.explosiveOrdering || PrintOptions.accessoriesOrdering || PrintOptions.blastResume || PrintOptions.comments || PrintOptions.chargeRuleDesign || PrintOptions.boreholeInformation)
                {
                    actualPage++;
                }

                text = "Tie-up Plan";

                // The title is translated before it is measured and drawn, so the text placed in
                // the PDF is the translated string.
                text = Translation.getTranslation(text, Main);

                size = gfx.MeasureString(text, fontCalibri10Bold);
                // The title's baseline is drawn at the current actualLine, 5% in from the left
                // edge.
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.05, actualLine);
                // After this step actualLine is the top edge of the plan frame. The same value
                // bounds the clipping tests, the grid edges, the north arrow position and the
                // vertical centring of the plan, so moving this line moves all of them together.
                actualLine += 3;
                // These four lines draw the plan frame. It runs from 5% to 95% of the page width,
                // and from actualLine down to 96% of the page height less two Calibri 8 line
                // heights. That bottom value recurs below as the frame's lower bound and as the
                // anchor for the legends and the scale bar.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);

                // The plan base starts as the world axes. It stays that way when there are three
                // or fewer boreholes, so small layouts are drawn unrotated.
                Vector3 baseX = Vector3.UnitX;
                Vector3 baseY = Vector3.UnitY;
                Vector3 baseZ = Vector3.UnitZ;

                #region (N)

                // Best-north mode turns the plan so that baseX runs along the widest pair of
                // points. It needs more than three boreholes and useBestNorth.
                if (Main.getTerrain().BoreholesList.Count > 3 && PrintOptions.useBestNorth)
                {
                    // The boreholes are reduced to their convex hull first, which keeps the pair
                    // search below, with its cost growing with the square of the count, to hull
                    // vertices only. Crest, toe, zone and point positions are then appended as
                    // they are, without a hull, when their print options are on.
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
                            GeometricalZone isoZAux = Main.getTerrain().GeometricalZone[i];
                            poly.AddRange(isoZAux.Drawpoints.Select(x => x.sphere.Position).ToList());
                        }
                    }
                    if (PrintOptions.printPoints)
                    {
                        for (int i = 0; i < Main.getTerrain().GeometricalPoints.Count; i++)
                        {
                            DrawPoint isoZAux = Main.getTerrain().GeometricalPoints[i];
                            poly.Add(isoZAux.sphere.Position);
                        }
                    }
                    // The search keeps the pair whose larger axis gap, max(|dx|, |dy|), is
                    // greatest. Gaps within 0.01 of the best count as a tie, and a tie goes to the
                    // pair with the smaller minor gap. For example, from (0,0), (10,2) and (10,0),
                    // the pair (0,0)-(10,2) is found first with gaps 10 and 2. Then (0,0)-(10,0)
                    // ties on 10 with minor gap 0 and replaces it, so baseX becomes the X axis.
                    int index1 = 0;
                    int index2 = 0;
                    double distancia = -100000;
                    double distanciaMin = 1000000;
                    // The outer index stops one short of the end while the inner index covers
                    // every point, including i itself. Self pairs give a gap of 0 and only win the
                    // very first comparison against the starting value of -100000. Gaps are
                    // rounded to three decimals before comparing.
                    for (int i = 0; i < poly.Count - 1; i++)
                    {
                        for (int z = 0; z < poly.Count; z++)
                        {
                            Vector3 antes = poly[i];
                            Vector3 depois = poly[z];
                            double xAux = Math.Round(Math.Max(Math.Abs(antes.X - depois.X), Math.Abs(antes.Y - depois.Y)), 3);
                            double yAux = Math.Round(Math.Min(Math.Abs(antes.X - depois.X), Math.Abs(antes.Y - depois.Y)), 3);
                            if (xAux > distancia)
                            {
                                distancia = xAux;
                                index1 = i;
                                index2 = z;
                                distanciaMin = yAux;
                            }
                            else if (Math.Abs(xAux - distancia) < 0.01)
                            {
                                if (yAux < distanciaMin)
                                {
                                    distancia = xAux;
                                    index1 = i;
                                    index2 = z;
                                    distanciaMin = yAux;
                                }
                            }
                        }
                    }
                    // The chosen pair is flattened to the XY plane and normalised, so the plan
                    // rotation depends only on horizontal positions.
                    baseX = poly[index2] - poly[index1];
                    baseX.Z = 0;
                    baseX.Normalize();
                    // Cross(UnitZ, (a, b, 0)) is (-b, a, 0), which is baseX turned 90 degrees
                    // counterclockwise in plan. The base stays right-handed, with baseZ vertical.
                    baseY = Vector3.Cross(Vector3.UnitZ, baseX);
                    baseY.Normalize();
                    baseZ = Vector3.UnitZ;
                    // baseY.Y equals baseX.X here, so the two sign flips below always happen
                    // together. The pair therefore stays a counterclockwise right angle, and baseX
                    // ends with a non-negative X. For example, baseX (-0.6, -0.8) gives baseY
                    // (0.8, -0.6), and both flip to (0.6, 0.8) and (-0.8, 0.6).
                    if (baseX.X < 0)
                    {
                        baseX = baseX * -1;
                    }

                    if (baseY.Y < 0)
                    {
                        baseY = baseY * -1;
                    }
                }
                else if (Main.getTerrain().BoreholesList.Count > 3)
                {
                    baseX = Mathes.RotationXYbyAnyDegrees(baseX, Vector3.Zero, PrintOptions.printAzimuthValue);
                    baseY = Mathes.RotationXYbyAnyDegrees(baseY, Vector3.Zero, PrintOptions.printAzimuthValue);
                }

                double angleDegreesFromNorth = Mathes.angleBetweenVectors(Vector3.UnitY, baseY);

                // direcaoS is the reverse of baseY in plan. Page Y grows downward, so drawing it
                // with a positive page Y component makes the arrow point to world north as seen in
                // the rotated plan. With the default base it is (0, -1, 0), so the tip sits
                // straight above the centre.
                Vector3 direcaoS = new Vector3(-baseY.X, -baseY.Y, 0);
                direcaoS.Normalize();
                // The arrow's base point sits inside the frame's top-left corner, 5% of the page
                // height in from the left edge of the frame and the same distance below its top.
                Vector3 centroN = new Vector3((float)(page.Width * 0.05 + page.Height * 0.05), (float)(actualLine + page.Height * 0.05), 0);
                // The arrow is 3% of the page height long.
                Vector3 endN = centroN + (direcaoS * (float)(page.Height * 0.03));
                Vector3 direcaoN = endN - centroN;
                direcaoN.Normalize();
                // The two base corners of the triangle lie 0.2% of the page height on either side
                // of centroN, across the arrow direction. The result is a narrow filled triangle
                // with its tip at endN.
                Vector3 direcaoNPerpendicular = Mathes.RotationXYbyAnyDegrees(direcaoN, Vector3.Zero, 90);
                Vector3 tipReta1 = centroN + (direcaoNPerpendicular * (float)(page.Height * 0.002));
                Vector3 tipReta2 = centroN + (direcaoNPerpendicular * (float)(page.Height * -0.002));
                // The vertices pass through System.Drawing.Point, so each coordinate is truncated
                // to a whole page unit before it is handed to DrawPolygon.
                List<Point> arrow = new List<Point> { new Point((int)endN.X, (int)endN.Y), new Point((int)tipReta1.X, (int)tipReta1.Y), new Point((int)tipReta2.X, (int)tipReta2.Y) };
                gfx.DrawPolygon(XBrushes.Black, arrow.Select(point => new XPoint(point.X, point.Y)).ToArray(), XFillMode.Alternate);
                text = "N";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                // The N is centred horizontally on the arrow tip, with its baseline one unit above
                // the tip.
                Vector3 textN = endN + new Vector3((float)(-size.Width / 2), -1, 0);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, textN.X, textN.Y);

                #endregion

                #region (Grid)

                // These are the points used to size the plan: boreholes in the rotated base, plus
                // crest, toe, zone outlines and free points when each of them is printed. Their
                // bounding box decides the scale and the centre.
                List<Vector3> listOfPointsTemp = Main.getTerrain().BoreholesList.Select(x => Mathes.getPointInNewBase(x.Position, new List<Vector3> { baseX, baseY, baseZ })).ToList();
                if (PrintOptions.crestAndToe)
                {
                    listOfPointsTemp.AddRange(Main.getTerrain().CrestAndToe.Crest.Select(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ })).ToList());
                    listOfPointsTemp.AddRange(Main.getTerrain().CrestAndToe.Toe.Select(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ })).ToList());
                }
                if (PrintOptions.printZones)
                {
                    for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                    {
                        GeometricalZone isoZAux = Main.getTerrain().GeometricalZone[i];
                        listOfPointsTemp.AddRange(isoZAux.Drawpoints.Select(x => Mathes.getPointInNewBase(x.sphere.Position, new List<Vector3> { baseX, baseY, baseZ })).ToList());
                    }
                }
                if (PrintOptions.printPoints)
                {
                    listOfPointsTemp.AddRange(Main.getTerrain().GeometricalPoints.Select(x => x.sphere.Position).Select(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ })).ToList());
                }
                // Index 0 of the zone selector means all zones. Any other value n refers to
                // GeometricalZone[n - 1], and the plan, the collars, the connectors, the paths and
                // the points are then restricted to that zone.
                int comboZonesIndex = Main.getComboBoxExZonesToBePrinted();
                Vector3 minZoneX = new Vector3();
                Vector3 minZoneY = new Vector3();
                Vector3 maxZoneX = new Vector3();
                Vector3 maxZoneY = new Vector3();
                if (comboZonesIndex != 0)
                {
                    // Each of these is the extreme zone vertex along one axis, taken in rotated
                    // coordinates and then rotated. After rotation they span the zone's
                    // box in the new base.
                    minZoneX = Main.getTerrain().GeometricalZone[comboZonesIndex - 1].Drawpoints.Select(x => x.sphere.Position).OrderBy(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ }).X).First();
                    minZoneY = Main.getTerrain().GeometricalZone[comboZonesIndex - 1].Drawpoints.Select(x => x.sphere.Position).OrderBy(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ }).Y).First();
                    maxZoneX = Main.getTerrain().GeometricalZone[comboZonesIndex - 1].Drawpoints.Select(x => x.sphere.Position).OrderByDescending(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ }).X).First();
                    maxZoneY = Main.getTerrain().GeometricalZone[comboZonesIndex - 1].Drawpoints.Select(x => x.sphere.Position).OrderByDescending(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ }).Y).First();

                    minZoneX = Mathes.getPointInNewBase(minZoneX, new List<Vector3> { baseX, baseY, baseZ });
                    minZoneY = Mathes.getPointInNewBase(minZoneY, new List<Vector3> { baseX, baseY, baseZ });
                    maxZoneX = Mathes.getPointInNewBase(maxZoneX, new List<Vector3> { baseX, baseY, baseZ });
                    maxZoneY = Mathes.getPointInNewBase(maxZoneY, new List<Vector3> { baseX, baseY, baseZ });

                    // Only the sizing points inside the zone's rotated bounding box are kept.
                    // Points outside the zone, but inside its box, still count toward the scale.
                    listOfPointsTemp = listOfPointsTemp.Where(x => x.X >= minZoneX.X && x.X <= maxZoneX.X && x.Y >= minZoneY.Y && x.Y <= maxZoneY.Y).ToList();
                    // When fewer than three points remain, the four extreme zone vertices are
                    // added. The scale then comes at least from the zone's own extent, and an
                    // empty list cannot reach the Max and Min calls.
                    if (listOfPointsTemp.Count < 3)
                    {
                        listOfPointsTemp.AddRange(new List<Vector3> { minZoneX, minZoneY, maxZoneX, maxZoneY });
                    }
                }
                // If rangeX is 0, for example with all holes in one vertical line, equivalentWidth
                // below divides by zero. A single point, with no Y range either, takes one metre
                // as its width so that equivalentWidth stays finite.
                double rangeX = listOfPointsTemp.Max(x => x.X) - listOfPointsTemp.Min(x => x.X);
                double rangeY = listOfPointsTemp.Max(x => x.Y) - listOfPointsTemp.Min(x => x.Y);
                if (rangeX <= 0 && rangeY <= 0)
                {
                    rangeX = 1;
                }
                // center is the middle of the bounding box in the rotated base. It is halved
                // before adding, so the two extremes are not summed directly. Subtracting it later
                // puts the box centre at the frame centre.
                Vector3 center = new Vector3(listOfPointsTemp.Min(x => x.X) / 2 + listOfPointsTemp.Max(x => x.X) / 2, listOfPointsTemp.Min(x => x.Y) / 2 + listOfPointsTemp.Max(x => x.Y) / 2, 0);

                // This is the page point where center lands. Horizontally it is the page middle.
                // Vertically it is halfway between the frame top, actualLine, and the frame
                // bottom.
                double baseCenterX = (page.Width * 0.5);
                double baseCenterY = (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2) / 2 + actualLine / 2;

                double widthD = (page.Width * 0.9) * 0.95;
                double height = (page.Height);
                double yAuxPage = fontCalibri8Regular.GetHeight();
                double legendY = (page.Height);
                double drillingPlanY = actualLine;
                // equivalentWidth is the number of page units per coordinate unit. The first try
                // fills 95% of the frame width with rangeX. For example, on a page 1000 units
                // wide, widthD is 900 × 0.95 = 855, and rangeX 100 gives 8.55 units per coordinate
                // unit.
                double equivalentWidth = (widthD) / (rangeX);
                double ratio = 0.94;
                // If the fitted height overflows the frame, with a 5% page-height margin, the
                // width fraction is shrunk one percent at a time until it fits. If the ratio
                // reaches zero first, as with a zero rangeX, the scale is taken from the height
                // alone. The other assignments inside the loop have no effect
                // on the result.
                while (rangeY * (equivalentWidth) > page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - page.Height * 0.05 - actualLine && ratio > 0)
                {
                    // The first pass uses ratio 0.94, because widthDAux is computed before the
                    // decrement. The width fraction therefore goes 0.95, then 0.94, 0.93 and so
                    // on. With rangeY 80 and 500 units of usable height, 8.55 gives 684, which is
                    // too tall, and the passes continue until 80 × 9 × ratio is at most 500, which
                    // first holds at ratio 0.69.
                    double widthDAux = (page.Width * 0.9) * ratio;
                    height = (page.Height);
                    yAuxPage = fontCalibri8Regular.GetHeight();
                    legendY = (page.Height);
                    drillingPlanY = actualLine;
                    ratio -= 0.01;
                    equivalentWidth = (widthDAux) / (rangeX);
                }
                // This fallback fits rangeY exactly into the usable height, ignoring the width. It
                // is reached only when the loop ran all the way down, and rangeY is then positive.
                if (ratio <= 0)
                {
                    equivalentWidth = (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - page.Height * 0.05 - actualLine) / (rangeY);
                }

                #endregion

                #region (Contour Lines)

                // Terrain contour lines are drawn first, in a faint grey, so every later layer
                // sits on top of them.
                if (PrintOptions.contourLines)
                {
                    XPen pen5 = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                    pen5.DashStyle = DashStyle.Solid;
                    for (int iso = 0; iso < Main.getTerrain().IsolinesTerrain.Count; iso++)
                    {
                        // Vertices are read four at a time, and only the first two of each group
                        // are used, as the two ends of one segment. The list is expected to be a
                        // multiple of four long. Otherwise reading i + 1 can run past the end, and
                        // the outer catch ends the page.
                        for (int i = 0; i < Main.getTerrain().IsolinesTerrain[iso].VertexPositionColorNormal.Count; i += 4)
                        {
                            Vector3 begin = Mathes.getPointInNewBase(Main.getTerrain().IsolinesTerrain[iso].VertexPositionColorNormal[i].Position, new List<Vector3> { baseX, baseY, baseZ }) - center;
                            Vector3 end = Mathes.getPointInNewBase(Main.getTerrain().IsolinesTerrain[iso].VertexPositionColorNormal[i + 1].Position, new List<Vector3> { baseX, baseY, baseZ }) - center;

                            Vector3 pointA = new Vector3((float)(begin.X * equivalentWidth), (float)(begin.Y * equivalentWidth), 0);
                            Vector3 pointB = new Vector3((float)(end.X * equivalentWidth), (float)(end.Y * equivalentWidth), 0);

                            // This is the mapping used for every layer. Page X is baseCenterX plus
                            // the scaled offset. Page Y is baseCenterY minus the scaled offset,
                            // because PDF Y grows downward while plan Y grows northward.
                            double pAx = baseCenterX + pointA.X;
                            double pAy = baseCenterY - pointA.Y;
                            double pBx = baseCenterX + pointB.X;
                            double pBy = baseCenterY - pointB.Y;
                            // A segment is drawn only if both of its ends lie strictly inside the
                            // frame. A segment that crosses the border is dropped whole rather
                            // than clipped, so lines can stop short of the frame edge.
                            if (pAx > page.Width * 0.05 && pAx < page.Width * 0.95 && pBx > page.Width * 0.05 && pBx < page.Width * 0.95)
                            {
                                if (pAy > actualLine && pAy < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 && pBy > actualLine && pBy < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2)
                                {
                                    gfx.DrawLine(pen5, pAx, pAy, pBx, pBy);
                                }
                            }
                        }
                    }
                }
                #endregion

                #region (CrestAndToe)

                // Crest and toe are drawn as open polylines joining consecutive vertices, with the
                // crest in semi-transparent red and the toe in blue. A list of zero or one point
                // draws nothing, and the last vertex is not joined back to the first.
                if (PrintOptions.crestAndToe)
                {
                    for (int i = 0; i < Main.getTerrain().CrestAndToe.Crest.Count - 1; i++)
                    {
                        Vector3 begin = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Crest[i], new List<Vector3> { baseX, baseY, baseZ }) - center;
                        Vector3 end = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Crest[i + 1], new List<Vector3> { baseX, baseY, baseZ }) - center;

                        Vector3 pointA = new Vector3((float)(begin.X * equivalentWidth), (float)(begin.Y * equivalentWidth), 0);
                        Vector3 pointB = new Vector3((float)(end.X * equivalentWidth), (float)(end.Y * equivalentWidth), 0);

                        double pAx = baseCenterX + pointA.X;
                        double pAy = baseCenterY - pointA.Y;
                        double pBx = baseCenterX + pointB.X;
                        double pBy = baseCenterY - pointB.Y;
                        if (pAx > page.Width * 0.05 && pAx < page.Width * 0.95 && pBx > page.Width * 0.05 && pBx < page.Width * 0.95)
                        {
                            if (pAy > actualLine && pAy < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 && pBy > actualLine && pBy < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2)
                            {
                                gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Red.R, XColors.Red.G, XColors.Red.B), 1), pAx, pAy, pBx, pBy);
                            }
                        }
                    }
                    for (int i = 0; i < Main.getTerrain().CrestAndToe.Toe.Count - 1; i++)
                    {
                        Vector3 begin = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Toe[i], new List<Vector3> { baseX, baseY, baseZ }) - center;
                        Vector3 end = Mathes.getPointInNewBase(Main.getTerrain().CrestAndToe.Toe[i + 1], new List<Vector3> { baseX, baseY, baseZ }) - center;

                        Vector3 pointA = new Vector3((float)(begin.X * equivalentWidth), (float)(begin.Y * equivalentWidth), 0);
                        Vector3 pointB = new Vector3((float)(end.X * equivalentWidth), (float)(end.Y * equivalentWidth), 0);

                        double pAx = baseCenterX + pointA.X;
                        double pAy = baseCenterY - pointA.Y;
                        double pBx = baseCenterX + pointB.X;
                        double pBy = baseCenterY - pointB.Y;

                        if (pAx > page.Width * 0.05 && pAx < page.Width * 0.95 && pBx > page.Width * 0.05 && pBx < page.Width * 0.95)
                        {
                            if (pAy > actualLine && pAy < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 && pBy > actualLine && pBy < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2)
                            {
                                gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Blue.R, XColors.Blue.G, XColors.Blue.B), 1), pAx, pAy, pBx, pBy);
                            }
                        }
                    }
                }

                #endregion

                #region (TImeIsolines)

                // Timing isolines use the same four-vertex grouping and the same inside-frame test
                // as the contours, but each isoline's own colour.
                if (PrintOptions.timeIsolines)
                {

                    for (int iso = 0; iso < Main.getTerrain().Isolines.Count; iso++)
                    {
                        for (int i = 0; i < Main.getTerrain().Isolines[iso].VertexPositionColorNormal.Count; i += 4)
                        {
                            Vector3 begin = Mathes.getPointInNewBase(Main.getTerrain().Isolines[iso].VertexPositionColorNormal[i].Position, new List<Vector3> { baseX, baseY, baseZ }) - center;
                            Vector3 end = Mathes.getPointInNewBase(Main.getTerrain().Isolines[iso].VertexPositionColorNormal[i + 1].Position, new List<Vector3> { baseX, baseY, baseZ }) - center;

                            Vector3 pointA = new Vector3((float)(begin.X * equivalentWidth), (float)(begin.Y * equivalentWidth), 0);
                            Vector3 pointB = new Vector3((float)(end.X * equivalentWidth), (float)(end.Y * equivalentWidth), 0);

                            double pAx = baseCenterX + pointA.X;
                            double pAy = baseCenterY - pointA.Y;
                            double pBx = baseCenterX + pointB.X;
                            double pBy = baseCenterY - pointB.Y;

                            // A new pen is built for every segment, taking the isoline's colour at
                            // alpha 100.
                            XPen pen4 = new XPen(XColor.FromArgb(100, Main.getTerrain().Isolines[iso].Color.R, Main.getTerrain().Isolines[iso].Color.G, Main.getTerrain().Isolines[iso].Color.B), 0.5);
                            pen4.DashStyle = DashStyle.Solid;

                            if (pAx > page.Width * 0.05 && pAx < page.Width * 0.95 && pBx > page.Width * 0.05 && pBx < page.Width * 0.95)
                            {
                                if (pAy > actualLine && pAy < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 && pBy > actualLine && pBy < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2)
                                {
                                    gfx.DrawLine(pen4, pAx, pAy, pBx, pBy);
                                }
                            }
                        }
                    }
                }
                #endregion

                #region (Collars)

                List<RectangleF> listOfObjects = new List<RectangleF>();
                List<typeOfBoreholeAndColorOfStemming> listOfBoreholeTypeAndColor = Main.getConfiguration().getDefaultBoreholesStemmingColor();
                List<RectangleF> listOfVectorsInWhichConnectorTimeWasWrite = new List<RectangleF>();
                List<RectangleF> listOfBoreholeIdThatWasUsedInWhichConnectorTimeWasWrite = new List<RectangleF>();
                List<string> listOfBoreholesName = new List<string>();
                // boreholesToBePrinted is the set used for the collars, the hole IDs and the
                // firing times. When a zone is selected, only holes whose position passes the
                // point-in-polygon test against the zone outline remain.
                List<Borehole> boreholesToBePrinted = Main.getTerrain().BoreholesList;
                if (comboZonesIndex != 0)
                {
                    List<Vector3> pointsToSelectedZone = Main.getTerrain().GeometricalZone[comboZonesIndex - 1].Drawpoints.Select(x => x.sphere.Position).ToList();
                    boreholesToBePrinted = boreholesToBePrinted.Where(x => Mathes.VerifyIfPointIsInsidePolygon(pointsToSelectedZone, x.Position)).ToList();
                }
                // The collar fill is drawn before the connectors, so connection lines and labels
                // overlay the hole circles.
                foreach (var aux in boreholesToBePrinted)
                {
                    Vector3 center2 = Mathes.getPointInNewBase(aux.Position, new List<Vector3> { baseX, baseY, baseZ }) - center;
                    Vector3 Temp = new Vector3((float)(center2.X * equivalentWidth), (float)(center2.Y * equivalentWidth), 0);
                    double x = baseCenterX + Temp.X;
                    double y = baseCenterY - Temp.Y;
                    // The radius grows with the plan scale and with two user zoom factors, the
                    // configuration's ZoomBoreholeDiameter and the preview window's ZoomHole.
                    // Holes therefore keep their size relative to the plan rather than a fixed
                    // page size.
                    double r = (double)(aux.Diameter) / 2 * Main.getConfiguration().ZoomBoreholeDiameter * equivalentWidth * Main.PrintPreviewWindow.ZoomHole;
                    // Every borehole type must appear in the default stemming colour list. For a
                    // type that is missing, First throws, and the outer catch ends the page at
                    // this hole.
                    Color stemmingColor = listOfBoreholeTypeAndColor.First(c => c.type == aux.Type).color;
                    // When electronic paths are printed, a hole used by any path connection is
                    // filled with the colour of the first such connection. This takes precedence
                    // over the stemming colour and over the ghost mark.
                    if (Main.EditPath != null && Main.EditPath.Connections.Any(c => c.b1.Number == aux.Number || c.b2.Number == aux.Number) && PrintOptions.printElectronicPath)
                    {
                        Color pathColor = Main.EditPath.Connections.First(c => c.b1.Number == aux.Number || c.b2.Number == aux.Number).color;
                        gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(100, pathColor.R, pathColor.G, pathColor.B)), x - r, y - r, 2 * r, 2 * r);
                    }
                    else if (aux.Type != Borehole.typeOfBorehole.Ghost)
                    {
                        gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(100, stemmingColor.R, stemmingColor.G, stemmingColor.B)), x - r, y - r, 2 * r, 2 * r);
                    }
                    else
                    {
                        // Ghost holes that are not on a printed path get no fill. drawGhostX marks
                        // them instead.
                        drawGhostX(x, y, r, gfx);
                    }
                    // Every hole then gets a thin dotted black outline of the same radius,
                    // whichever fill branch ran.
                    XPen collarPen = new XPen(XColors.Black, 0.5);
                    collarPen.DashStyle = DashStyle.Dot;
                    gfx.DrawEllipse(collarPen, x - r, y - r, 2 * r, 2 * r);
                }

                #endregion

                #region (Connectors)

                // Surface connections drawn here come from the terrain. With a zone selected, a
                // connection is kept only when both of its holes lie inside the zone.
                List<Connection> conns = Main.getTerrain().ListConnections;

                if (comboZonesIndex != 0)
                {
                    List<Vector3> pointsToSelectedZone = Main.getTerrain().GeometricalZone[comboZonesIndex - 1].Drawpoints.Select(x => x.sphere.Position).ToList();
                    conns = conns.Where(x => Mathes.VerifyIfPointIsInsidePolygon(pointsToSelectedZone, x.Borehole1.Position) && Mathes.VerifyIfPointIsInsidePolygon(pointsToSelectedZone, x.Borehole2.Position)).ToList();
                }

                for (int i = 0; i < conns.Count; i++)
                {
                    Vector3 begin = Mathes.getPointInNewBase(conns[i].Borehole1.Position, new List<Vector3> { baseX, baseY, baseZ }) - center;
                    Vector3 end = Mathes.getPointInNewBase(conns[i].Borehole2.Position, new List<Vector3> { baseX, baseY, baseZ }) - center;

                    Vector3 pointA = new Vector3((float)(begin.X * equivalentWidth), (float)(begin.Y * equivalentWidth), 0);
                    Vector3 pointB = new Vector3((float)(end.X * equivalentWidth), (float)(end.Y * equivalentWidth), 0);

                    // dp is the unit direction of the connection in plan. Flipping its Y turns it
                    // into page orientation to match cAux and cAux2. A connection whose two holes
                    // share one plan position has no direction, so its arrowhead is not well
                    // defined.
                    Vector3 dp = pointB - pointA;
                    dp.Normalize();

                    dp = new Vector3(dp.X, -dp.Y, 0);

                    // The perpendicular gives the sideways offset of the two arrowhead barbs.
                    // Because the barbs are placed at plus and minus this vector, the direction of
                    // the rotation does not matter.
                    Vector3 dpPerpendicular = Mathes.RotationXYbyAnyDegrees(dp, Vector3.Zero, 90);
                    dpPerpendicular.Normalize();

                    Vector3 baseCenter = new Vector3((float)(baseCenterX), (float)(baseCenterY), 0);
                    // cAux and cAux2 are the page positions of Borehole1 and Borehole2. They use
                    // the same mapping as the collars, with Y negated.
                    Vector3 cAux = baseCenter + new Vector3(pointA.X, -pointA.Y, 0);
                    Vector3 cAux2 = baseCenter + new Vector3(pointB.X, -pointB.Y, 0);

                    Color color = conns[i].Detonator.Color;
                    XColor xcolor = XColor.FromArgb(color.R, color.G, color.B);

                    // Each connector is stroked twice at alpha 50: a 1-unit black line under a
                    // 0.5-unit line in the detonator's colour. The result is a coloured line with
                    // a dark edge. The arrowhead barbs repeat this pattern.
                    gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), cAux.X, cAux.Y, cAux2.X, cAux2.Y);
                    gfx.DrawLine(new XPen(XColor.FromArgb(50, xcolor.R, xcolor.G, xcolor.B), 0.5), cAux.X, cAux.Y, cAux2.X, cAux2.Y);
                    // The arrowhead is half a coordinate unit long and 0.2 units wide at plan
                    // scale, then clamped. For example, at 8 units per coordinate unit it is 4 by
                    // 1.6. At 40 units per coordinate unit the 20 is capped to 15 by 6.
                    double zz = 0.5 * equivalentWidth;
                    double zz2 = 0.2 * equivalentWidth;
                    // The minimum clamp, 0.5% of the page height, is applied first and the cap of
                    // 15 second. If the minimum ever exceeded 15, the cap would win.
                    if (zz < page.Height * 0.005)
                    {
                        zz = page.Height * 0.005;
                        zz2 = page.Height * 0.002;
                    }
                    if (zz > 15)
                    {
                        zz = 15;
                        zz2 = 6;
                    }
                    // The arrowhead sits at cAux2, so arrows point from Borehole1 to Borehole2.
                    // Each barb starts zz back along the line and zz2 to one side, and both are
                    // drawn into the tip.
                    Vector3 p3 = cAux2 - (dp * (float)(zz)) + (dpPerpendicular * (float)(zz2));
                    Vector3 p4 = cAux2 - (dp * (float)(zz)) - (dpPerpendicular * (float)(zz2));
                    gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), p3.X, p3.Y, cAux2.X, cAux2.Y);
                    gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), p4.X, p4.Y, cAux2.X, cAux2.Y);
                    gfx.DrawLine(new XPen(XColor.FromArgb(50, xcolor.R, xcolor.G, xcolor.B), 0.5), p3.X, p3.Y, cAux2.X, cAux2.Y);
                    gfx.DrawLine(new XPen(XColor.FromArgb(50, xcolor.R, xcolor.G, xcolor.B), 0.5), p4.X, p4.Y, cAux2.X, cAux2.Y);
                }

                #region Legend

                // The detonator legend is drawn only when at least one connection is on the plan,
                // and it lists only the detonators of the connections kept after the zone filter.
                if (conns.Count > 0 && PrintOptions.printLegend)
                {
                    // One legend entry is made per distinct detonator name, in order of first
                    // appearance. The entry takes the first detonator with that name, so other
                    // detonators sharing the name but with a different time or colour are not
                    // shown.
                    List<Detonator> detonatorCopies = conns.Select(c => c.Detonator.getCopy()).ToList();
                    List<string> conName = detonatorCopies.Select(d => d.Name).Distinct().ToList();
                    List<Detonator> legendDetonators = new List<Detonator>();
                    for (int i = 0; i < conName.Count; i++)
                    {
                        legendDetonators.Add(detonatorCopies.First(d => d.Name == conName[i]));
                    }

                    // The legend row starts at 20% of the page width, just above the bottom of the
                    // frame. That is the same baseline as the scale bar and the electronic path
                    // legend.
                    double legendPosX = page.Width * 0.2;
                    double legendPosY = page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - 10 - fontCalibri10Regular.GetHeight();
                    for (int i = 0; i < legendDetonators.Count; i++)
                    {
                        Detonator legendDetonator = legendDetonators[i];
                        gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), legendPosX, legendPosY, legendPosX + 30, legendPosY);
                        gfx.DrawLine(new XPen(XColor.FromArgb(50, legendDetonator.Color.R, legendDetonator.Color.G, legendDetonator.Color.B), 0.5), legendPosX, legendPosY, legendPosX + 30, legendPosY);
                        text = string.Format("{0:0}", legendDetonator.TimeSurface);
                        XFont legendFont = new XFont("Arial", 7, XFontStyleEx.Regular, options);
                        size = gfx.MeasureString(text, legendFont);
                        // The circle's radius is 60% of the larger text dimension, which leaves a
                        // margin around the TimeSurface value it encloses.
                        double number = Math.Max(size.Width, size.Height) / 2 * 1.2;
                        gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(50, legendDetonator.Color.R, legendDetonator.Color.G, legendDetonator.Color.B)), legendPosX + 30, legendPosY - number, 2 * number, 2 * number);
                        gfx.DrawEllipse(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 0.5), legendPosX + 30, legendPosY - number, 2 * number, 2 * number);
                        gfx.DrawString(text, legendFont, new XSolidBrush(XColor.FromArgb(120, XColors.Black.R, XColors.Black.G, XColors.Black.B)), legendPosX + 30 + number - size.Width / 2, legendPosY + size.Height / 3.5);

                        // After each entry the cursor moves past the 30-unit line sample, the
                        // circle and a 10-unit gap. If the next entry, allowing twice the current
                        // circle's width, would pass 80% of the page width, the remaining
                        // detonators are not drawn.
                        legendPosX += 30 + 2 * number + 10;
                        if (legendPosX + 30 + 4 * number > page.Width * 0.8)
                        {
                            break;
                        }
                    }
                }

                #endregion

                // Electronic paths are drawn only when some borehole has an electronic in-hole
                // detonator, printElectronicPath is on, and EditPath exists with at least one
                // connection.
                if (Main.getTerrain().BoreholesList.Any(x => x.InholeDetonator != null) && PrintOptions.printElectronicPath)
                {
                    if (Main.getTerrain().BoreholesList.Where(x => x.InholeDetonator != null).Any(x => x.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic))
                    {
                        if (Main.EditPath != null && Main.EditPath.Connections.Count > 0)
                        {
                            // Connections are grouped by PathLabel, in order of first appearance.
                            // Each group is drawn as one path and gets one legend entry.
                            List<string> paths = Main.EditPath.Connections.Select(x => x.PathLabel).Distinct().ToList();
                            double x = page.Width * 0.25;
                            double y = page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - 10 - fontCalibri10Regular.GetHeight();
                            for (int i = 0; i < paths.Count; i++)
                            {
                                List<connectionPath> pathAux = Main.EditPath.Connections.Where(x => x.PathLabel == paths[i]).ToList();
                                for (int cc = 0; cc < pathAux.Count; cc++)
                                {
                                    // With a zone selected, a path segment is drawn when either
                                    // end is inside the zone. Surface connectors above need both
                                    // ends inside.
                                    if (comboZonesIndex != 0)
                                    {
                                        List<Vector3> pos = Main.getTerrain().GeometricalZone[comboZonesIndex - 1].Drawpoints.Select(x => x.sphere.Position).ToList();
                                        if (Mathes.VerifyIfPointIsInsidePolygon(pos, pathAux[cc].b1.Position) || Mathes.VerifyIfPointIsInsidePolygon(pos, pathAux[cc].b2.Position))
                                        {
                                            Vector3 begin = Mathes.getPointInNewBase(pathAux[cc].b1.Position, new List<Vector3> { baseX, baseY, baseZ }) - center;
                                            Vector3 end = Mathes.getPointInNewBase(pathAux[cc].b2.Position, new List<Vector3> { baseX, baseY, baseZ }) - center;

                                            Vector3 pointA = new Vector3((float)(begin.X * equivalentWidth), (float)(begin.Y * equivalentWidth), 0);
                                            Vector3 pointB = new Vector3((float)(end.X * equivalentWidth), (float)(end.Y * equivalentWidth), 0);

                                            Vector3 dp = pointB - pointA;
                                            dp.Normalize();

                                            dp = new Vector3(dp.X, -dp.Y, 0);

                                            Vector3 dpPerpendicular = Mathes.RotationXYbyAnyDegrees(dp, Vector3.Zero, 90);
                                            dpPerpendicular.Normalize();

                                            Vector3 baseCenter = new Vector3((float)(baseCenterX), (float)(baseCenterY), 0);
                                            Vector3 cAux = baseCenter + new Vector3(pointA.X, -pointA.Y, 0);
                                            Vector3 cAux2 = baseCenter + new Vector3(pointB.X, -pointB.Y, 0);

                                            XColor pathColor = XColor.FromArgb(pathAux[cc].color.R, pathAux[cc].color.G, pathAux[cc].color.B);

                                            gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), cAux.X, cAux.Y, cAux2.X, cAux2.Y);
                                            gfx.DrawLine(new XPen(XColor.FromArgb(50, pathColor.R, pathColor.G, pathColor.B), 0.5), cAux.X, cAux.Y, cAux2.X, cAux2.Y);
                                            double zz = 0.5 * equivalentWidth;
                                            double zz2 = 0.2 * equivalentWidth;
                                            if (zz < page.Height * 0.005)
                                            {
                                                zz = page.Height * 0.005;
                                                zz2 = page.Height * 0.002;
                                            }
                                            if (zz > 15)
                                            {
                                                zz = 15;
                                                zz2 = 6;
                                            }
                                            Vector3 p3 = cAux2 - (dp * (float)(zz)) + (dpPerpendicular * (float)(zz2));
                                            Vector3 p4 = cAux2 - (dp * (float)(zz)) - (dpPerpendicular * (float)(zz2));
                                            gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), p3.X, p3.Y, cAux2.X, cAux2.Y);
                                            gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), p4.X, p4.Y, cAux2.X, cAux2.Y);
                                            gfx.DrawLine(new XPen(XColor.FromArgb(50, pathColor.R, pathColor.G, pathColor.B), 0.5), p3.X, p3.Y, cAux2.X, cAux2.Y);
                                            gfx.DrawLine(new XPen(XColor.FromArgb(50, pathColor.R, pathColor.G, pathColor.B), 0.5), p4.X, p4.Y, cAux2.X, cAux2.Y);
                                        }
                                    }
                                    else
                                    {
                                        Vector3 begin = Mathes.getPointInNewBase(pathAux[cc].b1.Position, new List<Vector3> { baseX, baseY, baseZ }) - center;
                                        Vector3 end = Mathes.getPointInNewBase(pathAux[cc].b2.Position, new List<Vector3> { baseX, baseY, baseZ }) - center;

                                        Vector3 pointA = new Vector3((float)(begin.X * equivalentWidth), (float)(begin.Y * equivalentWidth), 0);
                                        Vector3 pointB = new Vector3((float)(end.X * equivalentWidth), (float)(end.Y * equivalentWidth), 0);

                                        Vector3 dp = pointB - pointA;
                                        dp.Normalize();

                                        dp = new Vector3(dp.X, -dp.Y, 0);

                                        Vector3 dpPerpendicular = Mathes.RotationXYbyAnyDegrees(dp, Vector3.Zero, 90);
                                        dpPerpendicular.Normalize();

                                        Vector3 baseCenter = new Vector3((float)(baseCenterX), (float)(baseCenterY), 0);
                                        Vector3 cAux = baseCenter + new Vector3(pointA.X, -pointA.Y, 0);
                                        Vector3 cAux2 = baseCenter + new Vector3(pointB.X, -pointB.Y, 0);

                                        XColor pathColor = XColor.FromArgb(pathAux[cc].color.R, pathAux[cc].color.G, pathAux[cc].color.B);

                                        gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), cAux.X, cAux.Y, cAux2.X, cAux2.Y);
                                        gfx.DrawLine(new XPen(XColor.FromArgb(50, pathColor.R, pathColor.G, pathColor.B), 0.5), cAux.X, cAux.Y, cAux2.X, cAux2.Y);
                                        double zz = 0.5 * equivalentWidth;
                                        double zz2 = 0.2 * equivalentWidth;
                                        if (zz < page.Height * 0.005)
                                        {
                                            zz = page.Height * 0.005;
                                            zz2 = page.Height * 0.002;
                                        }
                                        if (zz > 15)
                                        {
                                            zz = 15;
                                            zz2 = 6;
                                        }
                                        Vector3 p3 = cAux2 - (dp * (float)(zz)) + (dpPerpendicular * (float)(zz2));
                                        Vector3 p4 = cAux2 - (dp * (float)(zz)) - (dpPerpendicular * (float)(zz2));
                                        gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), p3.X, p3.Y, cAux2.X, cAux2.Y);
                                        gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), p4.X, p4.Y, cAux2.X, cAux2.Y);
                                        gfx.DrawLine(new XPen(XColor.FromArgb(50, pathColor.R, pathColor.G, pathColor.B), 0.5), p3.X, p3.Y, cAux2.X, cAux2.Y);
                                        gfx.DrawLine(new XPen(XColor.FromArgb(50, pathColor.R, pathColor.G, pathColor.B), 0.5), p4.X, p4.Y, cAux2.X, cAux2.Y);
                                    }
                                }
                                // The path legend uses the same design as the detonator legend,
                                // but starts at 25% of the page width on the same baseline. Its
                                // colour and label come from the first connection of the group.
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1), x, y, x + 30, y);
                                gfx.DrawLine(new XPen(XColor.FromArgb(50, pathAux[0].color.R, pathAux[0].color.G, pathAux[0].color.B), 0.5), x, y, x + 30, y);

                                text = pathAux[0].PathLabel;
                                XFont fo = new XFont("Arial", 7, XFontStyleEx.Regular, options);
                                size = gfx.MeasureString(text, fo);
                                double q = Math.Max(size.Width, size.Height) / 2 * 1.2;
                                gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(50, pathAux[0].color.R, pathAux[0].color.G, pathAux[0].color.B)), x + 30, y - q, 2 * q, 2 * q);
                                gfx.DrawEllipse(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 0.5), x + 30, y - q, 2 * q, 2 * q);
                                gfx.DrawString(text, fo, new XSolidBrush(XColor.FromArgb(120, XColors.Black.R, XColors.Black.G, XColors.Black.B)), x + 30 + q - size.Width / 2, y + size.Height / 3.5);
                                // The PU value is printed with at least four digits, zero-padded,
                                // so 7 appears as "PU: 0007". A PU of 0 prints "NO PU: " instead.
                                if (pathAux[0].PU != 0)
                                {
                                    gfx.DrawString("PU: " + pathAux[0].PU.ToString("D4"), fo, new XSolidBrush(XColor.FromArgb(120, XColors.Black.R, XColors.Black.G, XColors.Black.B)), x, y - 3);
                                }
                                else
                                {
                                    gfx.DrawString("NO PU: ", fo, new XSolidBrush(XColor.FromArgb(120, XColors.Black.R, XColors.Black.G, XColors.Black.B)), x, y - 3);
                                }
                                // When the next entry would pass 80% of the page width, the cursor
                                // returns to 25%, and the row moves up by the circle's diameter,
                                // plus 4, plus the text height. Extra rows of the path legend
                                // therefore stack upward from the frame bottom.
                                x += 30 + 2 * q + 10;
                                if (x + 30 + 4 * q > page.Width * 0.8)
                                {
                                    x = (page.Width * 0.25);
                                    y = y - ((2 * q) + 4 + size.Height);
                                }
                            }
                        }
                    }
                }

                // Hole IDs are drawn after the connectors and the paths, so they stay readable
                // over the lines.
                foreach (var aux in boreholesToBePrinted)
                {
                    Vector3 center2 = Mathes.getPointInNewBase(aux.Position, new List<Vector3> { baseX, baseY, baseZ }) - center;
                    Vector3 Temp = new Vector3((float)(center2.X * equivalentWidth), (float)(center2.Y * equivalentWidth), 0);
                    double x = baseCenterX + Temp.X;
                    double y = baseCenterY - Temp.Y;
                    double r = (double)(aux.Diameter) / 2 * Main.getConfiguration().ZoomBoreholeDiameter * equivalentWidth * Main.PrintPreviewWindow.ZoomHole;
                    if (PrintOptions.printShowHoleId)
                    {
                        // The ID is the hole number. When printUseLabel is on and the label is not
                        // empty, the label is used instead.
                        text = aux.Number.ToString();
                        if (PrintOptions.printUseLabel)
                        {
                            if (aux.Label != "")
                                text = aux.Label;
                        }
                        // Holes on an ordered path add their order string, with its slashes
                        // replaced by dashes. For example, hole 12 with order "A/3" shows
                        // "12/A-3", which keeps the single "/" as the separator.
                        if (aux.OrderPath > 0)
                        {
                            text += "/" + aux.PathOrderString.Replace("/", "-");
                        }
                        size = gfx.MeasureString(text, fontNumber);
                        // The text is centred on the hole, with its baseline one unit above the
                        // collar circle, in the preview's number colour at alpha 120.
                        gfx.DrawString(text, fontNumber, new XSolidBrush(XColor.FromArgb(120, Main.PrintPreviewWindow.NumberColor.SelectedColor.R, Main.PrintPreviewWindow.NumberColor.SelectedColor.G, Main.PrintPreviewWindow.NumberColor.SelectedColor.B)), x - (size.Width / 2), y - r - 1);
                    }
                }

                // Connector delay labels are placed at the midpoint of each kept connection, after
                // all the lines, so they sit on top.
                if (PrintOptions.connectorLabel)
                {
                    for (int i = 0; i < conns.Count; i++)
                    {
                        Vector3 begin = Mathes.getPointInNewBase(conns[i].Borehole1.Position, new List<Vector3> { baseX, baseY, baseZ }) - center;
                        Vector3 end = Mathes.getPointInNewBase(conns[i].Borehole2.Position, new List<Vector3> { baseX, baseY, baseZ }) - center;

                        Vector3 pointA = new Vector3((float)(begin.X * equivalentWidth), (float)(begin.Y * equivalentWidth), 0);
                        Vector3 pointB = new Vector3((float)(end.X * equivalentWidth), (float)(end.Y * equivalentWidth), 0);

                        Vector3 dp = pointB - pointA;
                        dp.Normalize();

                        dp = new Vector3(dp.X, -dp.Y, 0);

                        Vector3 dpPerpendicular = Mathes.RotationXYbyAnyDegrees(dp, Vector3.Zero, 90);
                        dpPerpendicular.Normalize();

                        Vector3 baseCenter = new Vector3((float)(baseCenterX), (float)(baseCenterY), 0);
                        Vector3 cAux = baseCenter + new Vector3(pointA.X, -pointA.Y, 0);
                        Vector3 cAux2 = baseCenter + new Vector3(pointB.X, -pointB.Y, 0);
                        Color color = conns[i].Detonator.Color;
                        XColor xcolor = XColor.FromArgb(color.R, color.G, color.B);
                        // The "#,0" format rounds to a whole number and adds group separators for
                        // the current culture. For example, 1250.4 shows as "1,250" in an English
                        // culture.
                        text = string.Format("{0:#,0}", conns[i].Detonator.TimeSurface);
                        size = gfx.MeasureString(string.Format("{0:#,0}", conns[i].Detonator.TimeSurface), fontArial6Regular);
                        // The starting label size follows labelConnectorSize: 1 gives 6 points, 2
                        // gives 8, and any other value gives 10. x1 holds the same number so that
                        // the loop below can step it down.
                        XFont font1 = new XFont("Arial", this.Main.PrintPreviewWindow.labelConnectorSize == 1 ? 6 : this.Main.PrintPreviewWindow.labelConnectorSize == 2 ? 8 : 10, XFontStyleEx.Regular, options);
                        var x1 = this.Main.PrintPreviewWindow.labelConnectorSize == 1 ? 6 : this.Main.PrintPreviewWindow.labelConnectorSize == 2 ? 8 : 10;
                        // The first overlap test uses a box measured in fontArial6Regular, with
                        // its top-left corner at the midpoint. Only after a shrink is the box
                        // rebuilt from font1's size, so without a shrink the stored box is the
                        // 6-point size.
                        RectangleF tempRec = new RectangleF((float)(cAux2.X / 2 + cAux.X / 2), (float)(cAux2.Y / 2 + cAux.Y / 2 - 1), (float)size.Width, (float)size.Height);
                        size = gfx.MeasureString(text, font1);
                        // While the box overlaps any label already placed, the font shrinks one
                        // point at a time, down to 4. For example, a size-10 label that keeps
                        // colliding tries 9, 8, 7, 6, 5 and 4, and is then drawn at 4 points even
                        // if the overlap remains.
                        while (listOfVectorsInWhichConnectorTimeWasWrite.Any(x => x.IntersectsWith(tempRec)) && x1 > 4)
                        {
                            x1--;
                            font1 = new XFont("Arial", x1, XFontStyleEx.Regular, options);
                            size = gfx.MeasureString(text, font1);
                            tempRec = new RectangleF((float)(cAux2.X / 2 + cAux.X / 2), (float)(cAux2.Y / 2 + cAux.Y / 2 - 1), (float)size.Width, (float)size.Height);
                        }
                        listOfVectorsInWhichConnectorTimeWasWrite.Add(tempRec);
                        // The disc's radius is 60% of the larger text dimension, centred on the
                        // midpoint. The text is centred horizontally, with its baseline lowered by
                        // a third of its height so that it sits roughly in the middle of the disc.
                        double number = Math.Max(size.Height, size.Width) * 0.6;
                        gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(50, xcolor.R, xcolor.G, xcolor.B)), cAux2.X / 2 + cAux.X / 2 - number, cAux2.Y / 2 + cAux.Y / 2 - number, 2 * number, 2 * number);
                        gfx.DrawEllipse(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 0.5), cAux2.X / 2 + cAux.X / 2 - number, cAux2.Y / 2 + cAux.Y / 2 - number, 2 * number, 2 * number);
                        gfx.DrawString(string.Format("{0:#,0}", conns[i].Detonator.TimeSurface), font1, new XSolidBrush(XColor.FromArgb(120, XColors.Black.R, XColors.Black.G, XColors.Black.B)), cAux2.X / 2 + cAux.X / 2 - size.Width / 2, cAux2.Y / 2 + cAux.Y / 2 + size.Height / 3.5);
                    }
                }

                #endregion

                #region (Collars)

                List<controlDrawString> listStringsToPlot = new List<controlDrawString>();
                foreach (var aux in boreholesToBePrinted)
                {
                    // A hole whose DetonatingTime is negative is skipped when its first validity
                    // flag is set or when no flag is set. Such a hole is kept only when the main
                    // charge is invalid but some deck is valid. A time that is not a number also
                    // fails the >= 0 test.
                    if (!(aux.DetonatingTime >= 0))
                    {
                        // IsValidDetonatorAndCharge must not be empty here. For an empty list
                        // First throws, and the outer catch ends the page.
                        if (aux.IsValidDetonatorAndCharge.First())
                        {
                            continue;
                        }
                        if (!aux.IsValidDetonatorAndCharge.Any(valid => valid))
                        {
                            continue;
                        }
                    }
                    Vector3 center2 = Mathes.getPointInNewBase(aux.Position, new List<Vector3> { baseX, baseY, baseZ }) - center;
                    Vector3 Temp = new Vector3((float)(center2.X * equivalentWidth), (float)(center2.Y * equivalentWidth), 0);
                    double x = baseCenterX + Temp.X;
                    double y = baseCenterY - Temp.Y;
                    double r = (double)(aux.Diameter) / 2 * Main.getConfiguration().ZoomBoreholeDiameter * equivalentWidth * Main.PrintPreviewWindow.ZoomHole;

                    // Index 0 of the validity flags is the main charge. When it is set, the time
                    // is printed rounded to a whole number, so 25.6 shows as "26". Otherwise a
                    // dash is printed.
                    if (aux.IsValidDetonatorAndCharge.First())
                    {
                        text = string.Format("{0:0}", aux.DetonatingTime);
                    }
                    else
                    {
                        text = "-";
                    }
                    // Extra detonators with position -1 belong to the main charge. When
                    // extraDetsShowTime is on, each electronic one appends its own in-hole time
                    // after a "/".
                    if (aux.ExtraDetonators.Any(x => x.position == -1 && x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic))
                    {
                        if (PrintOptions.extraDetsShowTime)
                        {
                            List<ExtraDetonator> eds = aux.ExtraDetonators.Where(x => x.position == -1 && x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic).ToList();
                            for (int i = 0; i < eds.Count; i++)
                            {
                                text += "/" + string.Format("{0:0}", eds[i].detonator.TimeInhole);
                            }
                        }
                    }
                    // Non-electronic extras on the main charge show a time relative to the main
                    // detonator. That time is the hole's firing time plus the difference in
                    // in-hole delay. It is given only when the hole has an in-hole detonator and a
                    // time above -1. Otherwise only a count, such as "(+2)", is shown.
                    if (aux.ExtraDetonators.Any(x => x.position == -1 && !(x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic)))
                    {
                        if (PrintOptions.extraDetsShowTime)
                        {
                            List<ExtraDetonator> eds = aux.ExtraDetonators.Where(x => x.position == -1 && !(x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic)).ToList();
                            if (aux.InholeDetonator != null)
                            {
                                if (aux.DetonatingTime > -1)
                                {
                                    for (int i = 0; i < eds.Count; i++)
                                    {
                                        // For example, a firing time of 100 with a main in-hole
                                        // delay of 500 and an extra delay of 475 appends "/75".
                                        text += "/" + string.Format("{0:0}", aux.DetonatingTime + (eds[i].detonator.TimeInhole - aux.InholeDetonator.TimeInhole));
                                    }
                                }
                                else
                                {
                                    text += "(+" + string.Format("{0:0}", eds.Count) + ")";
                                }
                            }
                            else
                            {
                                text += "(+" + string.Format("{0:0}", eds.Count) + ")";
                            }
                        }
                    }
                    // The hole's time text is centred below the collar, with its baseline at y +
                    // 2r + half the text height, in the preview's main colour.
                    if (PrintOptions.printDetonatingTime)
                    {
                        size = gfx.MeasureString(text, fontMain);
                        gfx.DrawString(text, fontMain, new XSolidBrush(XColor.FromArgb(150, Main.PrintPreviewWindow.MainColor.SelectedColor.R, Main.PrintPreviewWindow.MainColor.SelectedColor.G, Main.PrintPreviewWindow.MainColor.SelectedColor.B)), (float)(x - (size.Width / 2)), (float)(y + 2 * r + (size.Height / 2)));
                    }

                    // Each deck adds one more line of text below the main time. Only decks whose
                    // index is also within DecksAux are printed.
                    for (int i = 0; i < aux.Deck.Count; i++)
                    {
                        // Extra detonators are matched to decks through a reversed index. With
                        // three decks, Deck[0] pairs with extras at position 2 and Deck[2] with
                        // position 0. The check for >= 0 that follows holds for every index in
                        // this loop.
                        int controlGetDeck = aux.Deck.Count - 1 - i;
                        if (i < aux.DecksAux.Count)
                        {
                            if (controlGetDeck >= 0)
                            {
                                // The flag for deck i is at index i + 1, because index 0 is the
                                // main charge. The list must therefore hold at least Deck.Count +
                                // 1 entries.
                                if (aux.IsValidDetonatorAndCharge[i + 1])
                                {
                                    text = string.Format("{0:0}", aux.Deck[i].detonatingTime);
                                }
                                else
                                {
                                    text = "-";
                                }
                                if (aux.ExtraDetonators.Any(x => x.position == controlGetDeck && x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic))
                                {
                                    if (PrintOptions.extraDetsShowTime)
                                    {
                                        List<ExtraDetonator> eds = aux.ExtraDetonators.Where(x => x.position == controlGetDeck && x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic).ToList();
                                        for (int d = 0; d < eds.Count; d++)
                                        {
                                            text += "/" + string.Format("{0:0}", eds[d].detonator.TimeInhole);
                                        }
                                    }
                                }
                                if (aux.ExtraDetonators.Any(x => x.position == controlGetDeck && !(x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic)))
                                {
                                    if (PrintOptions.extraDetsShowTime)
                                    {
                                        List<ExtraDetonator> eds = aux.ExtraDetonators.Where(x => x.position == controlGetDeck && !(x.detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic)).ToList();
                                        if (aux.Deck[i].detonatingTime > -1)
                                        {
                                            for (int d = 0; d < eds.Count; d++)
                                            {
                                                // A relative deck time that throws is left out of
                                                // the text without stopping the page. The other
                                                // extras and the rest of the hole are still drawn.
                                                try
                                                {
                                                    text += "/" + string.Format("{0:0}", aux.Deck[i].detonatingTime + (eds[d].detonator.TimeInhole - aux.Deck[i].Detonator.TimeInhole));
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }
                                        else
                                        {
                                            text += "(+" + string.Format("{0:0}", eds.Count) + ")";
                                        }
                                    }
                                }
                                if (PrintOptions.printDetonatingTime)
                                {
                                    size = gfx.MeasureString(text, fontMain);
                                    // Deck line i + 1 sits 0.8 text heights per step below the
                                    // main time line, so the decks stack downward in list order.
                                    gfx.DrawString(text, fontMain, new XSolidBrush(XColor.FromArgb(150, Main.PrintPreviewWindow.MainColor.SelectedColor.R, Main.PrintPreviewWindow.MainColor.SelectedColor.G, Main.PrintPreviewWindow.MainColor.SelectedColor.B)), (float)(x - (size.Width / 2)), (float)(y + 2 * r + (size.Height / 2) + (size.Height * 0.8 * (i + 1))));
                                }
                            }
                        }
                    }

                    // The first borehole gets a green ring of twice the collar radius. Four short
                    // ticks cross the ring from 1.5r to 2.5r on each side, forming a crosshair.
                    if (aux.FirstBorehole)
                    {
                        gfx.DrawEllipse(new XPen(XColor.FromArgb(120, XColors.Green.R, XColors.Green.G, XColors.Green.B), 0.5), x - r * 2, y - r * 2, 4 * r, 4 * r);
                        gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Green.R, XColors.Green.G, XColors.Green.B), 0.5), x, y - 2.5 * r, x, y - 1.5 * r);
                        gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Green.R, XColors.Green.G, XColors.Green.B), 0.5), x, y + 2.5 * r, x, y + 1.5 * r);
                        gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Green.R, XColors.Green.G, XColors.Green.B), 0.5), x - 2.5 * r, y, x - 1.5 * r, y);
                        gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Green.R, XColors.Green.G, XColors.Green.B), 0.5), x + 2.5 * r, y, x + 1.5 * r, y);
                    }
                }

                #endregion

                #region Zone of drawn points

                // Zone outlines and labels are drawn after the holes and are not tested against
                // the frame, so they can run past the frame edge.
                if (PrintOptions.printZones)
                {
                    if (comboZonesIndex != 0)
                    {
                        XPen pen3 = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                        pen3.DashStyle = DashStyle.Solid;

                        // This loop runs exactly once, for the selected zone only. The other
                        // branch below draws every zone.
                        for (int i = comboZonesIndex - 1; i <= comboZonesIndex - 1; i++)
                        {
                            List<Vector3> list = Main.getTerrain().GeometricalZone[i].Drawpoints.Select(x => x.sphere.Position).ToList();

                            // The grey pen is replaced by each zone's own colour at alpha 50 and
                            // width 1, so the grey settings above never reach the page.
                            Color colorAux2 = Main.getTerrain().GeometricalZone[i].mycolor;
                            pen3 = new XPen(XColor.FromArgb(50, colorAux2.R, colorAux2.G, colorAux2.B), 1);
                            pen3.DashStyle = DashStyle.Solid;

                            // The zone label is centred on the point returned by getCenterOfPoints
                            // for the outline, with its baseline at that point.
                            Vector3 centro = Mathes.getCenterOfPoints(list);
                            centro = Mathes.getPointInNewBase(centro, new List<Vector3> { baseX, baseY, baseZ }) - center;
                            Vector3 Temp = new Vector3((float)(centro.X * equivalentWidth), (float)(centro.Y * equivalentWidth), 0);
                            double x = baseCenterX + Temp.X;
                            double y = baseCenterY - Temp.Y;
                            size = gfx.MeasureString(Main.getTerrain().GeometricalZone[i].label, fontCalibri10Regular);
                            gfx.DrawString(Main.getTerrain().GeometricalZone[i].label, fontCalibri10Regular, new XSolidBrush(XColor.FromArgb(50, colorAux2.R, colorAux2.G, colorAux2.B)), x - (size.Width / 2), y);

                            // The modulo on z + 1 joins the last vertex back to the first, so the
                            // outline is drawn as a closed polygon, unlike crest and toe.
                            for (int z = 0; z < list.Count; z++)
                            {
                                Vector3 begin = Mathes.getPointInNewBase(list[z % list.Count], new List<Vector3> { baseX, baseY, baseZ }) - center;
                                Vector3 end = Mathes.getPointInNewBase(list[(z + 1) % list.Count], new List<Vector3> { baseX, baseY, baseZ }) - center;

                                Vector3 pointA = new Vector3((float)(begin.X * equivalentWidth), (float)(begin.Y * equivalentWidth), 0);
                                Vector3 pointB = new Vector3((float)(end.X * equivalentWidth), (float)(end.Y * equivalentWidth), 0);

                                double pAx = baseCenterX + pointA.X;
                                double pAy = baseCenterY - pointA.Y;
                                double pBx = baseCenterX + pointB.X;
                                double pBy = baseCenterY - pointB.Y;

                                gfx.DrawLine(pen3, pAx, pAy, pBx, pBy);
                            }
                        }
                    }
                    else
                    {
                        XPen pen3 = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                        pen3.DashStyle = DashStyle.Solid;

                        for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                        {
                            List<Vector3> list = Main.getTerrain().GeometricalZone[i].Drawpoints.Select(x => x.sphere.Position).ToList();

                            Color colorAux2 = Main.getTerrain().GeometricalZone[i].mycolor;
                            pen3 = new XPen(XColor.FromArgb(50, colorAux2.R, colorAux2.G, colorAux2.B), 1);
                            pen3.DashStyle = DashStyle.Solid;

                            Vector3 centro = Mathes.getCenterOfPoints(list);
                            centro = Mathes.getPointInNewBase(centro, new List<Vector3> { baseX, baseY, baseZ }) - center;
                            Vector3 Temp = new Vector3((float)(centro.X * equivalentWidth), (float)(centro.Y * equivalentWidth), 0);
                            double x = baseCenterX + Temp.X;
                            double y = baseCenterY - Temp.Y;

                            size = gfx.MeasureString(Main.getTerrain().GeometricalZone[i].label, fontCalibri10Regular);
                            gfx.DrawString(Main.getTerrain().GeometricalZone[i].label, fontCalibri10Regular, new XSolidBrush(XColor.FromArgb(50, colorAux2.R, colorAux2.G, colorAux2.B)), x - (size.Width / 2), y);

                            for (int z = 0; z < list.Count; z++)
                            {
                                Vector3 begin = Mathes.getPointInNewBase(list[z % list.Count], new List<Vector3> { baseX, baseY, baseZ }) - center;
                                Vector3 end = Mathes.getPointInNewBase(list[(z + 1) % list.Count], new List<Vector3> { baseX, baseY, baseZ }) - center;

                                Vector3 pointA = new Vector3((float)(begin.X * equivalentWidth), (float)(begin.Y * equivalentWidth), 0);
                                Vector3 pointB = new Vector3((float)(end.X * equivalentWidth), (float)(end.Y * equivalentWidth), 0);

                                double pAx = baseCenterX + pointA.X;
                                double pAy = baseCenterY - pointA.Y;
                                double pBx = baseCenterX + pointB.X;
                                double pBy = baseCenterY - pointB.Y;

                                gfx.DrawLine(pen3, pAx, pAy, pBx, pBy);
                            }
                        }
                    }
                }
                #endregion

                #region PrintPoints

                // Free points are drawn as filled dots whose radius comes from
                // RadioGeometricalZonePrint in page units. Unlike the collars, the dots do not
                // change size with the plan scale.
                if (PrintOptions.printPoints)
                {
                    if (comboZonesIndex != 0)
                    {
                        new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7).DashStyle = DashStyle.Solid;
                        // The zone test uses the zone's points list, not its Drawpoints, and it
                        // needs more than two vertices. With two or fewer vertices, no free points
                        // are drawn for a selected zone.
                        List<Vector3> pointsAux = Main.getTerrain().GeometricalZone[comboZonesIndex - 1].points;
                        if (pointsAux.Count > 2)
                        {
                            for (int i = 0; i < Main.getTerrain().GeometricalPoints.Count; i++)
                            {
                                DrawPoint aux = Main.getTerrain().GeometricalPoints[i];
                                // A point is shown when it lies inside the selected zone's
                                // polygon, or when its geometricalZone equals the selected zone,
                                // even if it lies outside the outline.
                                if (Mathes.VerifyIfPointIsInsidePolygon(pointsAux, Main.getTerrain().GeometricalPoints[i].sphere.Position) || aux.geometricalZone == Main.getTerrain().GeometricalZone[comboZonesIndex - 1])
                                {
                                    Vector3 center2 = Mathes.getPointInNewBase(aux.sphere.Position, new List<Vector3> { baseX, baseY, baseZ }) - center;
                                    Vector3 Temp = new Vector3((float)(center2.X * equivalentWidth), (float)(center2.Y * equivalentWidth), 0);
                                    double x = baseCenterX + Temp.X;
                                    double y = baseCenterY - Temp.Y;
                                    double r = Main.getConfiguration().RadioGeometricalZonePrint;
                                    gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(80, 232, 68, 0)), x - r, y - r, 2 * r, 2 * r);
                                }
                            }
                        }
                    }
                    else
                    {
                        new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7).DashStyle = DashStyle.Solid;
                        for (int i = 0; i < Main.getTerrain().GeometricalPoints.Count; i++)
                        {
                            Vector3 center2 = Mathes.getPointInNewBase(Main.getTerrain().GeometricalPoints[i].sphere.Position, new List<Vector3> { baseX, baseY, baseZ }) - center;
                            Vector3 Temp = new Vector3((float)(center2.X * equivalentWidth), (float)(center2.Y * equivalentWidth), 0);
                            double x = baseCenterX + Temp.X;
                            double y = baseCenterY - Temp.Y;
                            double r = Main.getConfiguration().RadioGeometricalZonePrint;
                            gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(80, 232, 68, 0)), x - r, y - r, 2 * r, 2 * r);
                        }
                    }
                }

                #endregion

                #region Grid
                // The coordinate grid is drawn late, after the plan content, as dashed light-blue
                // lines aligned with the plan axes and clipped to the frame.
                if (PrintOptions.grid)
                {
                    double gridRadius = 10;

                    // gridIndex chooses the spacing in coordinate units, from 1 up to 100. An
                    // index outside 0 to 7 keeps the default of 10.
                    switch (PrintOptions.gridIndex)
                    {
                        case 0:
                            gridRadius = 1;
                            break;
                        case 1:
                            gridRadius = 5;
                            break;
                        case 2:
                            gridRadius = 10;
                            break;
                        case 3:
                            gridRadius = 15;
                            break;
                        case 4:
                            gridRadius = 20;
                            break;
                        case 5:
                            gridRadius = 25;
                            break;
                        case 6:
                            gridRadius = 50;
                            break;
                        case 7:
                            gridRadius = 100;
                            break;
                    }

                    Vector3 myCenter = new Vector3((float)baseCenterX, (float)baseCenterY, 0);
                    // One family of grid lines runs parallel to direcaoS, the plan's north-south
                    // axis. direction1, at 90 degrees to it, is the step between those lines. The
                    // second family swaps the two roles.
                    Vector3 direction1 = Mathes.RotationXYbyAnyDegrees(direcaoS, Vector3.Zero, 90);

                    // This is the number of lines needed on each side of the centre to cover half
                    // the frame width. For example, 0.9 × 842 = 757.8 units at 7.2 per coordinate
                    // unit and spacing 10 gives about 5.26, rounded up to 6, so 13 lines in all.
                    // The same count is used for the second family, and lines that miss the frame
                    // are skipped.
                    int contXPlus = (int)Math.Ceiling(page.Width * 0.9 / equivalentWidth / gridRadius / 2);
                    XPen xPen = new XPen(XColor.FromArgb(100, System.Drawing.Color.LightBlue.R, System.Drawing.Color.LightBlue.G, System.Drawing.Color.LightBlue.B), 1);
                    xPen.DashStyle = DashStyle.Dash;

                    // These four corners are the frame corners. Each grid line is cut against the
                    // four edges between them.
                    Vector3 leftTop = new Vector3((float)(page.Width * 0.05), (float)(actualLine), 0);
                    Vector3 leftBottom = new Vector3((float)(page.Width * 0.05), (float)(page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2), 0);
                    Vector3 rigthTop = new Vector3((float)(page.Width * 0.95), (float)(actualLine), 0);
                    Vector3 rightBottom = new Vector3((float)(page.Width * 0.95), (float)(page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2), 0);

                    // drawedText collects the boxes of the coordinate labels already placed, so
                    // that later labels can be checked against them. It starts with the box of the
                    // translated "Drilling Plan" text at the frame's top-left, so no coordinate
                    // label is placed over that corner.
                    List<RectangleF> drawedText = new List<RectangleF>();
                    text = "Drilling Plan";
                    text = Translation.getTranslation(text, Main);
                    size = gfx.MeasureString(text, fontCalibri10Bold);

                    drawedText.Add(new RectangleF((float)(page.Width * 0.05), (float)(actualLine - size.Height), (float)size.Width, (float)size.Height));

                    // Each line passes through the frame centre offset by x grid steps along
                    // direction1 and runs along direcaoS. a1 and a2 are two points on it, one unit
                    // apart.
                    for (int x = -contXPlus; x <= contXPlus; x++)
                    {
                        List<Vector3> points = new List<Vector3>();

                        Vector3 a1 = myCenter + (direction1 * (float)(x * gridRadius * equivalentWidth));
                        Vector3 a2 = myCenter + (direction1 * (float)(x * gridRadius * equivalentWidth)) + direcaoS;

                        // The line is intersected with each frame edge. A hit counts when the
                        // lines are not parallel and the point lies on the edge segment within a
                        // tolerance of 1.
                        Mathes.intersectionTwoLines oneInter = Mathes.getIntersectionTwoLines2D(a1, a2, leftTop, leftBottom);

                        if (!oneInter.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(leftTop, leftBottom, oneInter.intersection, 1))
                            {
                                points.Add(oneInter.intersection);
                            }
                        }

                        Mathes.intersectionTwoLines twoInter = Mathes.getIntersectionTwoLines2D(a1, a2, leftTop, rigthTop);
                        if (!twoInter.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(leftTop, rigthTop, twoInter.intersection, 1))
                            {
                                points.Add(twoInter.intersection);
                            }
                        }

                        Mathes.intersectionTwoLines threeInter = Mathes.getIntersectionTwoLines2D(a1, a2, rightBottom, rigthTop);
                        if (!threeInter.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(rightBottom, rigthTop, threeInter.intersection, 1))
                            {
                                points.Add(threeInter.intersection);
                            }
                        }

                        Mathes.intersectionTwoLines forInter = Mathes.getIntersectionTwoLines2D(a1, a2, rightBottom, leftBottom);
                        if (!forInter.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(rightBottom, leftBottom, forInter.intersection, 1))
                            {
                                points.Add(forInter.intersection);
                            }
                        }

                        // A line is drawn only with exactly two hits. A line that misses the frame
                        // has fewer. A line passing through a corner can collect the same point
                        // from two edges, which gives more than two hits, so that line is not
                        // drawn.
                        if (points.Count == 2)
                        {
                            gfx.DrawLine(xPen, points[0].X, points[0].Y, points[1].X, points[1].Y);
                            // The label goes at the upper end of the line, the one with the
                            // smaller page Y.
                            if (points[0].Y < points[1].Y)
                            {
                                // The page point is mapped back to plan coordinates. Its offset
                                // from the frame centre is divided by the scale, with Y flipped,
                                // and added to center. getPointInCanonicBase then returns it to
                                // world axes, and the configured initial X coordinate is added, so
                                // the label shows an absolute easting.
                                Vector3 drillingCenterPointAux = new Vector3((float)(center.X - ((myCenter.X - points[0].X) / equivalentWidth)), (float)(center.Y - ((points[0].Y - myCenter.Y) / equivalentWidth)), 0);
                                drillingCenterPointAux = Mathes.getPointInCanonicBase(drillingCenterPointAux, new List<Vector3> { baseX, baseY, baseZ });
                                text = string.Format("{0:#,0}", drillingCenterPointAux.X + Main.getConfiguration().getInitialCoordinates()[0]);
                                size = gfx.MeasureString(text, fontArial6Regular);

                                RectangleF newRec = new RectangleF((float)(points[0].X - (size.Width / 2)), (float)(points[0].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                // The label is drawn only when its baseline lies above the frame
                                // top, meaning the line leaves through the top edge rather than a
                                // side, and only when it does not overlap an earlier label or the
                                // reserved title box.
                                if (!drawedText.Any(x => x.IntersectsWith(newRec)) && points[0].Y - 2 < actualLine)
                                {
                                    gfx.DrawString(text, fontArial6Regular, XBrushes.Black, (float)(points[0].X - (size.Width / 2)), points[0].Y - 2);
                                    drawedText.Add(newRec);
                                }
                            }
                            else
                            {
                                Vector3 drillingCenterPointAux = new Vector3((float)(center.X - ((myCenter.X - points[1].X) / equivalentWidth)), (float)(center.Y - ((points[1].Y - myCenter.Y) / equivalentWidth)), 0);
                                drillingCenterPointAux = Mathes.getPointInCanonicBase(drillingCenterPointAux, new List<Vector3> { baseX, baseY, baseZ });
                                text = string.Format("{0:#,0}", drillingCenterPointAux.X + Main.getConfiguration().getInitialCoordinates()[0]);
                                size = gfx.MeasureString(text, fontArial6Regular);

                                RectangleF newRec = new RectangleF((float)(points[1].X - (size.Width / 2)), (float)(points[1].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                if (!drawedText.Any(x => x.IntersectsWith(newRec)) && points[1].Y - 2 < actualLine)
                                {
                                    gfx.DrawString(text, fontArial6Regular, XBrushes.Black, (float)(points[1].X - (size.Width / 2)), points[1].Y - 2);
                                    drawedText.Add(newRec);
                                }

                            }
                        }
                    }

                    // The second family is stepped along direcaoS and runs along direction1. It is
                    // labelled with the world Y coordinate plus the configured initial Y
                    // coordinate.
                    for (int y = -contXPlus; y <= contXPlus; y++)
                    {
                        List<Vector3> points = new List<Vector3>();

                        Vector3 a1 = myCenter + (direcaoS * (float)(y * gridRadius * equivalentWidth));
                        Vector3 a2 = myCenter + (direcaoS * (float)(y * gridRadius * equivalentWidth)) + direction1;

                        Mathes.intersectionTwoLines oneInter = Mathes.getIntersectionTwoLines2D(a1, a2, leftTop, leftBottom);
                        if (!oneInter.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(leftTop, leftBottom, oneInter.intersection, 1))
                            {
                                points.Add(oneInter.intersection);
                            }
                        }

                        Mathes.intersectionTwoLines twoInter = Mathes.getIntersectionTwoLines2D(a1, a2, leftTop, rigthTop);
                        if (!twoInter.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(leftTop, rigthTop, twoInter.intersection, 1))
                            {
                                points.Add(twoInter.intersection);
                            }
                        }

                        Mathes.intersectionTwoLines threeInter = Mathes.getIntersectionTwoLines2D(a1, a2, rightBottom, rigthTop);
                        if (!threeInter.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(rightBottom, rigthTop, threeInter.intersection, 1))
                            {
                                points.Add(threeInter.intersection);
                            }
                        }

                        Mathes.intersectionTwoLines forInter = Mathes.getIntersectionTwoLines2D(a1, a2, rightBottom, leftBottom);
                        if (!forInter.isSingular)
                        {
                            if (Mathes.verifyIfPointIsInsideLineSegment(rightBottom, leftBottom, forInter.intersection, 1))
                            {
                                points.Add(forInter.intersection);
                            }
                        }

                        if (points.Count == 2)
                        {
                            gfx.DrawLine(xPen, points[0].X, points[0].Y, points[1].X, points[1].Y);
                            // For this family, the label goes at the left end of the line, just to
                            // its right. It is drawn only when that end lies on the frame's left
                            // edge, within one unit, and when its box does not overlap an earlier
                            // label.
                            if (points[0].X < points[1].X)
                            {
                                Vector3 drillingCenterPointAux = new Vector3((float)(center.X - ((myCenter.X - points[0].X) / equivalentWidth)), (float)(center.Y - ((points[0].Y - myCenter.Y) / equivalentWidth)), 0);
                                drillingCenterPointAux = Mathes.getPointInCanonicBase(drillingCenterPointAux, new List<Vector3> { baseX, baseY, baseZ });
                                text = string.Format("{0:#,0}", drillingCenterPointAux.Y + Main.getConfiguration().getInitialCoordinates()[1]);
                                size = gfx.MeasureString(text, fontArial6Regular);

                                RectangleF newRec = new RectangleF((float)(points[0].X + 1), (float)(points[0].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                if (!drawedText.Any(x => x.IntersectsWith(newRec)) && points[0].X - 1 < page.Width * 0.05)
                                {
                                    gfx.DrawString(text, fontArial6Regular, XBrushes.Black, (float)(points[0].X + 1), points[0].Y - 2);
                                    drawedText.Add(newRec);
                                }
                            }
                            else
                            {
                                Vector3 drillingCenterPointAux = new Vector3((float)(center.X - ((myCenter.X - points[1].X) / equivalentWidth)), (float)(center.Y - ((points[1].Y - myCenter.Y) / equivalentWidth)), 0);
                                drillingCenterPointAux = Mathes.getPointInCanonicBase(drillingCenterPointAux, new List<Vector3> { baseX, baseY, baseZ });
                                text = string.Format("{0:#,0}", drillingCenterPointAux.Y + Main.getConfiguration().getInitialCoordinates()[1]);
                                size = gfx.MeasureString(text, fontArial6Regular);

                                RectangleF newRec = new RectangleF((float)(points[1].X + 1), (float)(points[1].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                if (!drawedText.Any(x => x.IntersectsWith(newRec)) && points[1].X - 1 < page.Width * 0.05)
                                {
                                    gfx.DrawString(text, fontArial6Regular, XBrushes.Black, (float)(points[1].X + 1), points[1].Y - 2);
                                    drawedText.Add(newRec);
                                }
                            }
                        }
                    }
                }
                #endregion

                #region Scale

                // The scale bar sits at the frame's bottom-left, 10 units in from the frame, on
                // the same baseline as the legends.
                if (PrintOptions.scale)
                {
                    double scaleX = page.Width * 0.05 + 10;
                    double scaleY = page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - 10 - fontCalibri10Regular.GetHeight();
                    double scaleStep = 1;
                    double scaleWidth = 5 * scaleStep * equivalentWidth;
                    // The step is the smallest whole number for which a segment of 5 × step
                    // coordinate units is at least 2% of the page width. For example, at 7.2 per
                    // coordinate unit on an 842-unit page, step 1 gives 36 ≥ 16.84. At 0.5, step 7
                    // is the first with 17.5 ≥ 16.84, so each segment stands for 35 units.
                    while (scaleWidth < page.Width * 0.02)
                    {
                        scaleStep++;
                        scaleWidth = 5 * scaleStep * equivalentWidth;
                    }
                    int segment = 1;
                    bool drawScale = true;
                    // Segments are added until the next one would end beyond 20% of the page
                    // width. The first segment is always drawn, even when it alone passes that
                    // limit.
                    while (drawScale)
                    {
                        if (scaleX + scaleWidth > page.Width * 0.2 && segment > 1)
                        {
                            drawScale = false;
                        }
                        else
                        {
                            // Odd segments are drawn outlined and even segments filled, so the bar
                            // alternates white and black.
                            if (segment % 2 == 0)
                            {
                                gfx.DrawRectangle(XBrushes.Black, scaleX, scaleY, scaleWidth, fontCalibri10Regular.GetHeight());
                            }
                            else
                            {
                                gfx.DrawRectangle(XPens.Black, scaleX, scaleY, scaleWidth, fontCalibri10Regular.GetHeight());
                            }
                            // Each segment's right end is labelled with its running distance, 5 ×
                            // step × segment. For example, with step 7 the labels are 35, 70, 105
                            // and so on. The first segment also gets a "0" at its left end.
                            text = string.Format("{0:#,0}", 5 * scaleStep * segment);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                            gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, scaleWidth + scaleX - size.Width / 2, scaleY - 3);
                            if (segment == 1)
                            {
                                text = "0";
                                size = gfx.MeasureString(text, fontCalibri10Regular);
                                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, scaleX - size.Width / 2, scaleY - 3);
                            }
                            scaleX += scaleWidth;
                            segment++;
                        }
                    }
                }

                #endregion

                // The toe information, the legend in its mode 2, and the comments are drawn last,
                // on the same page and with the same shared gfx. They are reached only if nothing
                // above threw.
                drawToeInfo(page);
                drawLegend(page, 2);
                drawComment(page);
            }
            catch
            {
            }
        }
    }
}
