/*
 * Draws one landscape plan page of a PDF report showing boreholes and the drag connections between
 * them as arrows coloured by interval. As print options allow, it also draws contour lines, crest
 * and toe lines, zones, points, a scale bar and a coordinate grid. It first picks a horizontal
 * base: one aligned with the pair of features that spans the widest single axis, one turned by the
 * user's azimuth, or the canonical axes. Every world position is expressed in that base, centred
 * on the bounding box of the shown features and scaled by one factor into a frame between the
 * title line and the footer. It reads and updates fields shared with the rest of createPDF, such
 * as gfx, text, size, actualLine and actualPage, and ends by calling drawToeInfo and drawComment.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Controles;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using PdfSharp.Pdf.IO;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using PdfSharp;
using ClosedXML.Excel;


namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {

        /// <summary>
        /// In preview mode the caller's page and the current gfx are drawn on. Otherwise the page
        /// argument is replaced by a new page appended to document, so its value matters only for
        /// previews.
        /// </summary>
        private void drawDragConnectionPlan2(PdfPage page)
        {
            // Every exception from the drawing below is caught and discarded. A failure leaves the
            // page with whatever was drawn before it, the caller is not told, and the footer calls
            // at the end are skipped, as they are by the early returns.
            try
            {
                List<controlDrawString> ListDrawString = new List<controlDrawString>();
                if (isPreview == false)
                {
                    // gfx is rebound to the new page, so all later drawing in this method goes
                    // there rather than to any earlier page.
                    page = document.AddPage();
                    page.Size = myPdfSizePlan;
                    gfx = XGraphics.FromPdfPage(page);
                    page.Orientation = PageOrientation.Landscape;
                }
                // The title and frame below are placed from actualLine as it stands after
                // drawHeadInfo returns.
                drawHeadInfo(page, false);

                // The page counter advances only when at least one of these other report sections
                // is enabled. With all of them off, actualPage keeps its value.
                if (PrintOptions.explosiveOrdering || PrintOptions.accessoriesOrdering || PrintOptions.blastResume || PrintOptions.comments || PrintOptions.chargeRuleDesign || PrintOptions.boreholeInformation)
                {
                    actualPage = actualPage + 1;
                }

                text = "Drag Connection";
                text = Class.General_Class.Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);

                // The translated title's baseline sits on actualLine at the 5% left margin, and
                // the frame's top line is then placed three points below it.
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.05, actualLine);

                // The frame runs from 5% to 95% of the page width and down to 96% of the page
                // height minus two line heights of fontCalibri8Regular. That bottom value recurs
                // below as the lower limit for clipping, the legend and the scale bar.
                actualLine = actualLine + 3;
                gfx.DrawLine(new PdfSharp.Drawing.XPen(PdfSharp.Drawing.XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                gfx.DrawLine(new PdfSharp.Drawing.XPen(PdfSharp.Drawing.XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                gfx.DrawLine(new PdfSharp.Drawing.XPen(PdfSharp.Drawing.XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                gfx.DrawLine(new PdfSharp.Drawing.XPen(PdfSharp.Drawing.XColors.Black, 0.5), page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);

                // With no boreholes only the header, title and frame are drawn, and drawToeInfo
                // and drawComment are skipped.
                if (Main.getTerrain().BoreholesList.Count < 1) return;
                // These canonical axes stay in use when there are three or fewer boreholes,
                // because both branches below need more than three.
                Vector3 uX = Vector3.UnitX;
                Vector3 uY = Vector3.UnitY;
                Vector3 uZ = Vector3.UnitZ;

                // Best-north mode turns the plan so its widest extent runs along the page.
                // Candidate points are what ConvexHull.getPoly returns for the borehole positions,
                // plus crest, toe, zone outline and point positions when those are enabled.
                if (Main.getTerrain().BoreholesList.Count > 3 && PrintOptions.useBestNorth == true)
                {

                    #region computarDesvio


                    List<Vector3> temp = Main.getTerrain().BoreholesList.Select(x => x.Position).ToList();

                    temp = ConvexHull.getPoly(temp);

                    if (PrintOptions.crestAndToe == true)
                    {
                        temp.AddRange(Main.getTerrain().CrestAndToe.Crest);
                        temp.AddRange(Main.getTerrain().CrestAndToe.Toe);
                    }

                    if (PrintOptions.printZones == true)
                    {
                        for (int k = 0; k < Main.getTerrain().GeometricalZone.Count; k++)
                        {
                            GeometricalZone selectedZone = Main.getTerrain().GeometricalZone[k];

                            temp.AddRange(selectedZone.Drawpoints.Select(x => x.sphere.Position).ToList());
                        }
                    }

                    if (PrintOptions.printPoints == true)
                    {
                        for (int k = 0; k < Main.getTerrain().GeometricalPoints.Count; k++)
                        {
                            DrawPoint selectedPoint = Main.getTerrain().GeometricalPoints[k];

                            temp.Add(selectedPoint.sphere.Position);
                        }
                    }

                    // Searches pairs, with i from the first to the second-last point and j over
                    // all points including j == i. It looks for the pair whose larger axis
                    // difference, |dx| or |dy|, is greatest. Example: A(0,0), B(10,4), C(10,-1).
                    // A-B gives 10 and 4, and A-C gives 10 and 1, so A-C wins with i1 = 0 and i2 =
                    // 2. The start values make the first pair examined always accepted.
                    int i2 = 0;
                    int i1 = 0;
                    double largestDistance = -100000;
                    double smallestDistance = 1000000;
                    for (int i = 0; i < temp.Count - 1; i += 1)
                    {
                        for (int j = 0; j < temp.Count; j++)
                        {
                            Vector3 pointA = temp[i];
                            Vector3 pointB = temp[j];

                            double bigDif = Math.Round((float)Math.Max(Math.Abs(pointA.X - pointB.X), Math.Abs(pointA.Y - pointB.Y)), 3);
                            double lessDif = Math.Round((float)Math.Min(Math.Abs(pointA.X - pointB.X), Math.Abs(pointA.Y - pointB.Y)), 3);
                            if (bigDif > largestDistance)
                            {
                                largestDistance = bigDif;
                                i1 = i;
                                i2 = j;
                                smallestDistance = lessDif;
                            }
                            else if (Math.Abs(bigDif - largestDistance) < 0.01)
                            {
                                if (lessDif < smallestDistance)
                                {
                                    largestDistance = bigDif;
                                    i1 = i;
                                    i2 = j;
                                    smallestDistance = lessDif;
                                }

                            }
                        }
                    }



                    // The new base: uX runs along the chosen pair, and uY = UnitZ x uX is
                    // horizontal and perpendicular to it. The two flips below keep uX pointing
                    // toward +X and uY toward +Y, so the plan is not mirrored or turned upside
                    // down.
                    uX = temp[i2] - temp[i1];
                    // Z is cleared before normalising, so a height difference between the two
                    // chosen points does not tilt the base.
                    uX.Z = 0;
                    uX.Normalize();

                    // Continuing the example, uX = C - A = (10,-1,0), normalised to about
                    // (0.995,-0.0995,0). UnitZ x uX = (-uX.Y, uX.X, 0) gives uY of about
                    // (0.0995,0.995,0), and neither flip below applies.
                    uY = Vector3.Cross(Vector3.UnitZ, uX);
                    uY.Normalize();

                    uZ = Vector3.UnitZ;

                    if (uX.X < 0)
                    {
                        uX *= -1;
                    }

                    if (uY.Y < 0)
                    {
                        uY *= -1;
                    }
                }

                #endregion

                else if (Main.getTerrain().BoreholesList.Count > 3)
                {

                    // With more than three boreholes and best-north off, both canonical axes are
                    // passed through Mathes.RotationXYbyAnyDegrees with printAzimuthValue, so the
                    // plan turns by the user's azimuth. uZ stays UnitZ.
                    uX = Mathes.RotationXYbyAnyDegrees(uX, Vector3.Zero, PrintOptions.printAzimuthValue);

                    uY = Mathes.RotationXYbyAnyDegrees(uY, Vector3.Zero, PrintOptions.printAzimuthValue);
                }

                float angleRotateForNorth = Mathes.angleBetweenVectors(Vector3.UnitY, uY);

                #region computarDesenhoSetaNorte

                // The arrow is drawn directly in page space from the negated uY. With canonical
                // axes, uY = (0,1) gives (0,-1), which points up on the page because page Y grows
                // downward.
                Vector3 vectorNorthDirection = new Vector3(-uY.X, -uY.Y, 0);

                vectorNorthDirection.Normalize();
                // The arrow's base sits 5% of the page height in from the frame's left edge and
                // below its top line. The tip v2 is 3% of the page height away along the north
                // direction.
                Vector3 v1 = new Vector3((float)(page.Width * 0.05 + page.Height * 0.05), (float)(actualLine + page.Height * 0.05), 0);

                Vector3 v2 = v1 + vectorNorthDirection * (float)(page.Height * 0.03);
                Vector3 v2minusv1 = v2 - v1;

                v2minusv1.Normalize();

                Vector3 v3 = Mathes.RotationXYbyAnyDegrees(v2minusv1, Vector3.Zero, 90); //vetor perpendicular do vetor que aponta para o norte

                // The base corners lie 0.2% of the page height on each side of v1 along the
                // perpendicular, so the triangle is very narrow. Its corners are truncated to
                // integers before being filled as a polygon.
                Vector3 v4 = v1 + v3 * (float)(page.Height * 0.2 / 100);
                Vector3 v5 = v1 - v3 * (float)(page.Height * 0.2 / 100);

                List<System.Drawing.Point> points = new List<System.Drawing.Point>()
            {
                new System.Drawing.Point((int)v2.X, (int)v2.Y), new System.Drawing.Point((int)v4.X, (int)v4.Y), new System.Drawing.Point((int)v5.X, (int)v5.Y)
            };
                gfx.DrawPolygon(XBrushes.Black, points.Select(point => new XPoint(point.X, point.Y)).ToArray(), XFillMode.Alternate);

                text = "N";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                // The "N" is centred horizontally on the arrow tip, with its baseline one unit
                // above the tip.
                Vector3 posToWrite = v2 + new Vector3((float)(-size.Width / 2), -1, 0);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, posToWrite.X, posToWrite.Y);
                #endregion

                // normalPointList holds every feature that will be shown, in the new base. It is
                // used only to find the plan's extent and centre, not for drawing.
                List<Vector3> normalPointList = Main.getTerrain().BoreholesList.Select(x => Mathes.getPointInNewBase(x.Position, new List<Vector3>() { uX, uY, uZ })).ToList();

                if (PrintOptions.crestAndToe == true)
                {
                    normalPointList.AddRange(Main.getTerrain().CrestAndToe.Crest.Select(x => Mathes.getPointInNewBase(x, new List<Vector3>() { uX, uY, uZ })).ToList());
                    normalPointList.AddRange(Main.getTerrain().CrestAndToe.Toe.Select(x => Mathes.getPointInNewBase(x, new List<Vector3>() { uX, uY, uZ })).ToList());
                }

                if (PrintOptions.printZones == true)
                {
                    for (int k = 0; k < Main.getTerrain().GeometricalZone.Count; k++)
                    {
                        GeometricalZone selectedZone = Main.getTerrain().GeometricalZone[k];

                        normalPointList.AddRange(selectedZone.Drawpoints.Select(x => Mathes.getPointInNewBase(x.sphere.Position, new List<Vector3>() { uX, uY, uZ })).ToList());
                    }
                }

                if (PrintOptions.printPoints == true)
                {
                    normalPointList.AddRange(Main.getTerrain().GeometricalPoints.Select(x => x.sphere.Position).ToList().Select(x => Mathes.getPointInNewBase(x, new List<Vector3>() { uX, uY, uZ })).ToList());
                }

                // A combo index of 0 means no zone is selected. Any other value n selects
                // GeometricalZone[n - 1], and that choice narrows the extent, boreholes, flows,
                // zones and points drawn below.
                var selectedZoneIndex = Main.getComboBoxExZonesToBePrinted();
                Vector3 minZoneX = new Vector3();
                Vector3 minZoneY = new Vector3();
                Vector3 maxZoneX = new Vector3();
                Vector3 maxZoneY = new Vector3();

                if (selectedZoneIndex != 0)
                {
                    // A selected zone with no draw points makes First throw, which the outer catch
                    // absorbs, ending the page at this point.
                    minZoneX = Main.getTerrain().GeometricalZone[selectedZoneIndex - 1].Drawpoints.Select(x => x.sphere.Position).OrderBy(x => Mathes.getPointInNewBase(x, new List<Vector3>() { uX, uY, uZ }).X).First();
                    minZoneY = Main.getTerrain().GeometricalZone[selectedZoneIndex - 1].Drawpoints.Select(x => x.sphere.Position).OrderBy(x => Mathes.getPointInNewBase(x, new List<Vector3>() { uX, uY, uZ }).Y).First();

                    maxZoneX = Main.getTerrain().GeometricalZone[selectedZoneIndex - 1].Drawpoints.Select(x => x.sphere.Position).OrderByDescending(x => Mathes.getPointInNewBase(x, new List<Vector3>() { uX, uY, uZ }).X).First();
                    maxZoneY = Main.getTerrain().GeometricalZone[selectedZoneIndex - 1].Drawpoints.Select(x => x.sphere.Position).OrderByDescending(x => Mathes.getPointInNewBase(x, new List<Vector3>() { uX, uY, uZ }).Y).First();

                    minZoneX = Mathes.getPointInNewBase(minZoneX, new List<Vector3>() { uX, uY, uZ });
                    minZoneY = Mathes.getPointInNewBase(minZoneY, new List<Vector3>() { uX, uY, uZ });
                    maxZoneX = Mathes.getPointInNewBase(maxZoneX, new List<Vector3>() { uX, uY, uZ });
                    maxZoneY = Mathes.getPointInNewBase(maxZoneY, new List<Vector3>() { uX, uY, uZ });

                    // Keeps only the points inside the zone's bounding box in the rotated base.
                    // The box corners come from the zone points that are extreme in the rotated X
                    // and Y, converted afterwards, so the box matches the zone's true extent.
                    normalPointList = normalPointList.Where(x => x.X >= minZoneX.X & x.X <= maxZoneX.X & x.Y >= minZoneY.Y & x.Y <= maxZoneY.Y).ToList();

                    // If fewer than three features fall inside the box, the four extreme zone
                    // points are added so the extent still covers the zone. The list is therefore
                    // never empty at the Max and Min calls below.
                    if (normalPointList.Count < 3)
                    {
                        normalPointList.AddRange(new List<Vector3>() { minZoneX, minZoneY, maxZoneX, maxZoneY });
                    }
                }

                float normalXMax = normalPointList.Select(x => x.X).Max();
                float normalYMax = normalPointList.Select(x => x.Y).Max();

                float normalXMin = normalPointList.Select(x => x.X).Min();
                float normalYMin = normalPointList.Select(x => x.Y).Min();

                float amplitudeX = normalXMax - normalXMin;
                float amplitudeY = normalYMax - normalYMin;
                // When every feature shares one plan position, both spans are zero. Setting
                // amplitudeX to 1 keeps the width-based factor finite, giving sheetWidth points
                // per unit.
                if (amplitudeX == 0 && amplitudeY == 0)
                {
                    amplitudeX = 1;
                }

                // The centre is the midpoint of the bounding box, not the mean of the points, and
                // every drawn position is taken relative to it.
                Vector3 normalMedPoint = new Vector3(normalPointList.Select(x => x.X).Min() / 2 + normalPointList.Select(x => x.X).Max() / 2, normalPointList.Select(x => x.Y).Min() / 2 + normalPointList.Select(x => x.Y).Max() / 2, 0);

                // middleX is the page centre and middleY is halfway between actualLine and the
                // frame bottom, so the bounding-box centre lands in the middle of the frame.
                double middleX = page.Width * 0.5f;
                double middleY = (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2) / 2 + actualLine / 2;

                double sheetWidth = page.Width * 0.9 * 0.95;
                double sheetHeight = page.Height;
                double legendHeight = fontCalibri8Regular.GetHeight() * 2;
                double multiplicatorScaleLegend = (page.Height / 2960);
                double initialLine = actualLine;

                // The scale starts by fitting the plan's width into 85.5% (0.9 x 0.95) of the page
                // width. For an 842-point-wide page and a 100-unit span, that is 719.9 / 100,
                // about 7.2 points per unit.
                double factor = sheetWidth / amplitudeX;
                double pixelAdjustFormat = 0.94;
                // The scaled height must fit between actualLine and the frame bottom, less 5% of
                // the page height. While it does not, the width fraction shrinks by 0.01 from 0.9
                // x 0.94 and the factor is recomputed, each time using the fraction before its
                // decrement. The loop ends once the height fits or the fraction is no longer
                // positive.
                while (amplitudeY * factor > page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - page.Height * 0.05 - actualLine && pixelAdjustFormat > 0)
                {
                    double sheetWidth2 = page.Width * 0.9 * pixelAdjustFormat;
                    double sheetHeight2 = page.Height;
                    double legendHeight2 = fontCalibri8Regular.GetHeight() * 2;
                    double multiplicatorScaleLegend2 = (page.Height / 2960);
                    double initialLine2 = actualLine;
                    pixelAdjustFormat -= 0.01;
                    factor = sheetWidth2 / amplitudeX;

                }
                // A non-positive fraction means no width fraction made the height fit, so the
                // factor is taken from the height alone. Example: amplitudeX 0 with amplitudeY 50
                // makes every width-based factor infinite. The loop then runs to the end, and the
                // factor becomes the available height divided by 50.
                if (pixelAdjustFormat <= 0)
                {
                    factor = (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - page.Height * 0.05 - actualLine) / amplitudeY;
                }

                // Contour lines are drawn one segment at a time in a faint grey pen.
                if (PrintOptions.contourLines)
                {
                    XPen xp2 = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7); xp2.DashStyle = PdfSharp.Drawing.XDashStyle.Solid;
                    for (int t = 0; t < Main.getTerrain().IsolinesTerrain.Count; t++)
                    {
                        // Vertices are read in groups of four, and each group contributes one
                        // segment from its first vertex to its second.
                        for (int i = 0; i < Main.getTerrain().IsolinesTerrain[t].VertexPositionColorNormal.Count; i += 4)
                        {
                            Vector3 n1 = Main.getTerrain().IsolinesTerrain[t].VertexPositionColorNormal[i].Position;
                            Vector3 n2 = Main.getTerrain().IsolinesTerrain[t].VertexPositionColorNormal[i + 1].Position;

                            // Every feature uses the same mapping: convert to the new base and
                            // subtract the bounding-box centre. Then scale by factor, add X to
                            // middleX and subtract Y from middleY, so plan Y grows upward on the
                            // page. Example: a point 10 units right of and 5 above the centre,
                            // with factor 7.2, lands at (middleX + 72, middleY - 36).
                            n1 = Mathes.getPointInNewBase(n1, new List<Vector3>() { uX, uY, uZ }) - normalMedPoint;
                            n2 = Mathes.getPointInNewBase(n2, new List<Vector3>() { uX, uY, uZ }) - normalMedPoint;

                            Vector3 n1Scaled = new Vector3((float)(n1.X * factor), (float)(n1.Y * factor), 0);
                            Vector3 n2Scaled = new Vector3((float)(n2.X * factor), (float)(n2.Y * factor), 0);

                            double fromX = middleX + n1Scaled.X;
                            double fromY = middleY - n1Scaled.Y;

                            double toX = middleX + n2Scaled.X;
                            double toY = middleY - n2Scaled.Y;
                            // A segment is drawn only when both ends lie strictly inside the
                            // frame. A segment with either end outside is dropped whole rather
                            // than cut at the edge.
                            if (fromX > page.Width * 0.05 & fromX < page.Width * 0.95 & toX > page.Width * 0.05 & toX < page.Width * 0.95 & fromY > actualLine & fromY < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 & toY > actualLine & toY < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2)
                            {
                                gfx.DrawLine(xp2, fromX, fromY, toX, toY);
                            }
                        }
                    }
                }

                // Crest and toe are drawn as open polylines through consecutive points, crest in
                // translucent red and toe in translucent blue, clipped like the contours. A list
                // with fewer than two points draws nothing.
                if (PrintOptions.crestAndToe == true)
                {
                    for (int i = 0; i < Main.getTerrain().CrestAndToe.Crest.Count - 1; i++)
                    {
                        Vector3 n1 = Main.getTerrain().CrestAndToe.Crest[i];
                        Vector3 n2 = Main.getTerrain().CrestAndToe.Crest[i + 1];

                        n1 = Mathes.getPointInNewBase(n1, new List<Vector3>() { uX, uY, uZ }) - normalMedPoint;
                        n2 = Mathes.getPointInNewBase(n2, new List<Vector3>() { uX, uY, uZ }) - normalMedPoint;

                        Vector3 n1Scaled = new Vector3((float)(n1.X * factor), (float)(n1.Y * factor), 0);

                        Vector3 n2Scaled = new Vector3((float)(n2.X * factor), (float)(n2.Y * factor), 0);

                        double fromX = middleX + n1Scaled.X;
                        double fromY = middleY - n1Scaled.Y;

                        double toX = middleX + n2Scaled.X;
                        double toY = middleY - n2Scaled.Y;
                        if (fromX > page.Width * 0.05 & fromX < page.Width * 0.95 & toX > page.Width * 0.05 & toX < page.Width * 0.95 & fromY > actualLine & fromY < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 & toY > actualLine & toY < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2)
                        {
                            gfx.DrawLine(new PdfSharp.Drawing.XPen(XColor.FromArgb(120, XColors.Red.R, XColors.Red.G, XColors.Red.B), 1), fromX, fromY, toX, toY);
                        }
                    }

                    for (int i = 0; i < Main.getTerrain().CrestAndToe.Toe.Count - 1; i++)
                    {
                        Vector3 n1 = Main.getTerrain().CrestAndToe.Toe[i];
                        Vector3 n2 = Main.getTerrain().CrestAndToe.Toe[i + 1];

                        n1 = Mathes.getPointInNewBase(n1, new List<Vector3>() { uX, uY, uZ }) - normalMedPoint;
                        n2 = Mathes.getPointInNewBase(n2, new List<Vector3>() { uX, uY, uZ }) - normalMedPoint;

                        Vector3 n1Scaled = new Vector3((float)(n1.X * factor), (float)(n1.Y * factor), 0);

                        Vector3 n2Scaled = new Vector3((float)(n2.X * factor), (float)(n2.Y * factor), 0);

                        double fromX = middleX + n1Scaled.X;
                        double fromY = middleY - n1Scaled.Y;

                        double toX = middleX + n2Scaled.X;
                        double toY = middleY - n2Scaled.Y;
                        if (fromX > page.Width * 0.05 & fromX < page.Width * 0.95 & toX > page.Width * 0.05 & toX < page.Width * 0.95 & fromY > actualLine & fromY < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 & toY > actualLine & toY < page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2)
                        {
                            gfx.DrawLine(new PdfSharp.Drawing.XPen(XColor.FromArgb(120, XColors.Blue.R, XColors.Blue.G, XColors.Blue.B), 1), fromX, fromY, toX, toY);
                        }
                    }
                }


                List<RectangleF> rectangleLoadTimeZone = new List<RectangleF>();

                // Maps each borehole type to a fill colour. The First lookup below throws if a
                // borehole's type has no entry, and the outer catch absorbs that.
                List<typeOfBoreholeAndColorOfStemming> config = Main.getConfiguration().getDefaultBoreholesStemmingColor();

                List<RectangleF> rectangleCommentsGround = new List<RectangleF>();
                List<RectangleF> rectanglePhysicalGround = new List<RectangleF>();
                List<RectangleF> rectangleHideFootageGround = new List<RectangleF>();
                List<string> stringAlreadyDrawOnGround = new List<string>();

                List<Borehole> bl1 = Main.getTerrain().BoreholesList;

                // With a zone selected, only boreholes whose positions pass
                // Mathes.VerifyIfPointIsInsidePolygon against the zone's draw points are drawn.
                // The extent itself was already set from the zone's bounding box.
                if (selectedZoneIndex != 0)
                {
                    List<Vector3> pointsToSelectedZone = Main.getTerrain().GeometricalZone[selectedZoneIndex - 1].Drawpoints.Select(x => x.sphere.Position).ToList();
                    bl1 = Main.getTerrain().BoreholesList.Where(x => Mathes.VerifyIfPointIsInsidePolygon(pointsToSelectedZone, x.Position)).ToList();
                }

                foreach (Borehole b in bl1)
                {
                    Vector3 transformedPoint = Mathes.getPointInNewBase(b.Position, new List<Vector3>() { uX, uY, uZ }) - normalMedPoint;

                    Vector3 transformedPointScaled = new Vector3((float)(transformedPoint.X * factor), (float)(transformedPoint.Y * factor), 0);

                    double fromX = middleX + transformedPointScaled.X;
                    double fromY = middleY - transformedPointScaled.Y;

                    // The circle radius is half the borehole diameter times the configured
                    // borehole zoom, the preview window's hole zoom and factor, so holes grow with
                    // the plan scale. Borehole circles are not clipped to the frame.
                    double sideCircle = (double)b.Diameter / 2 * Main.getConfiguration().ZoomBoreholeDiameter * factor * Main.PrintPreviewWindow.ZoomHole;

                    Microsoft.Xna.Framework.Color colorUsed = config.First(x => x.type == b.Type).color;

                    // A borehole at either end of any EditPath connection, matched by Number,
                    // takes the first matching connection's colour when the electronic path is
                    // printed. Otherwise, non-ghost holes use their type colour, and ghost holes
                    // get drawGhostX instead of a fill.
                    if (Main.EditPath.Connections.Any(x => x.b1.Number == b.Number || x.b2.Number == b.Number) && PrintOptions.printElectronicPath == true)
                    {
                        Microsoft.Xna.Framework.Color color2 = Main.EditPath.Connections.First(x => x.b1.Number == b.Number || x.b2.Number == b.Number).color;

                        gfx.DrawEllipse(new PdfSharp.Drawing.XSolidBrush(XColor.FromArgb(100, color2.R, color2.G, color2.B)), fromX - sideCircle, fromY - sideCircle, 2 * sideCircle, 2 * sideCircle);
                    }
                    else if (b.Type != Borehole.typeOfBorehole.Ghost)
                    {
                        gfx.DrawEllipse(new PdfSharp.Drawing.XSolidBrush(XColor.FromArgb(100, colorUsed.R, colorUsed.G, colorUsed.B)), fromX - sideCircle, fromY - sideCircle, 2 * sideCircle, 2 * sideCircle);
                    }
                    else
                    {
                        drawGhostX(fromX, fromY, sideCircle, gfx);
                    }

                    // The dotted black outline is drawn over every drawn borehole, whatever its
                    // fill.
                    gfx.DrawEllipse(new PdfSharp.Drawing.XPen(PdfSharp.Drawing.XColors.Black, 0.5) { DashStyle = XDashStyle.Dot }, fromX - sideCircle, fromY - sideCircle, 2 * sideCircle, 2 * sideCircle);

                }
                #region drawConnections


                List<controlDrawString> ListDrawStringFromDraf = new List<controlDrawString>();

                // A missing DragConnection is built from Main.ListAuxDragFlow and stored on Main
                // for later calls. With no flows the method returns here, skipping the scale,
                // zones, points, grid and footer calls.
                if (Main.DragConnection == null)
                {
                    if (Main.ListAuxDragFlow.Count > 0)
                    {
                        Main.DragConnection = new ElectronicDragConnectionFlow(Main.ListAuxDragFlow, Main);
                    }
                    else { return; }
                }

                ElectronicDragConnectionFlow map = Main.DragConnection;

                // Positions are refreshed before fromPosition and toPosition are read below.
                map.updatePosition();

                List<auxDragFlow> selectedGroup = map.ListAuxDragFlow;
            // With a zone selected, only flows whose start and end both lie inside the zone
            // polygon are kept.
            if (selectedZoneIndex != 0)
            {
                List<Vector3> pointsToSelectedZone = Main.getTerrain().GeometricalZone[selectedZoneIndex - 1].Drawpoints.Select(x => x.sphere.Position).ToList();
                selectedGroup = map.ListAuxDragFlow.Where(x => Mathes.VerifyIfPointIsInsidePolygon(pointsToSelectedZone, x.fromPosition) && Mathes.VerifyIfPointIsInsidePolygon(pointsToSelectedZone, x.toPosition)).ToList();
            }
            // Flows are drawn in ascending interval order, so later intervals are painted over
            // earlier ones. distinctIntervals gives each interval a colour slot in that same
            // order.
            selectedGroup = selectedGroup.OrderBy(x => x.interval).ToList();
                List<int> distinctIntervals = selectedGroup.Select(x => x.interval).Distinct().OrderBy(x => x).ToList();
                List<XColor> colorsPdf = new List<XColor>();

                // The first 20 intervals take generalFunctions.getColor(i), and any later ones
                // share grey, all at alpha 200.
                for (int i = 0; i < distinctIntervals.Count; i++)
                {
                    Microsoft.Xna.Framework.Color c = i < 20 ? Class.General_Class.generalFunctions.getColor(i) : Microsoft.Xna.Framework.Color.Gray;
                    colorsPdf.Add(XColor.FromArgb(200, c.R, c.G, c.B));
                }

                XPen xp = new XPen(XColor.FromArgb(200, 0, 0, 250), 0.7);
                xp.DashStyle = XDashStyle.Solid;

                XPen xpInitial = new XPen(XColor.FromArgb(200, 0, 250, 0), 0.7);
                xpInitial.DashStyle = XDashStyle.Dash;

                // Legend circles start at a quarter of the page width, centred one
                // fontCalibri10Regular line above the frame bottom.
                double xLegendStart = page.Width * 0.25;
                double yLegendStart = page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - fontCalibri10Regular.GetHeight();

                double r2 = 20;

                for (int drag = 0; drag < selectedGroup.Count; drag++)
                {
                    int colorIndexInDrawString = 0;

                    // Finds the flow's interval in distinctIntervals. Both values are ints, so the
                    // 0.01 tolerance acts as equality, and every interval is found because the
                    // list was built from these flows.
                    for (int j = 0; j < distinctIntervals.Count; j++)
                    {
                        if (Math.Abs(selectedGroup[drag].interval - distinctIntervals[j]) < 0.01)
                        {
                            colorIndexInDrawString = j;
                            break;
                        }
                    }

                    // The legend is drawn inside the flow loop but indexed by loop position, not
                    // by the flow, so iteration k draws distinctIntervals[k]. With intervals 5, 5,
                    // 10 the distinct list is [5, 10]: the first two iterations draw "5" and "10",
                    // and the third draws nothing. There are never fewer flows than distinct
                    // intervals, so the first min(20, count) intervals each appear once.
                    if (drag < 20 && drag < colorsPdf.Count)
                    {
                        XFont fontNumberLegend = new XFont("Arial", 7f, XFontStyleEx.Regular, options);

                        size = gfx.MeasureString(distinctIntervals[drag].ToString(), fontNumberLegend);

                        // The circle radius is 60% of the larger of the label's width and height.
                        // The label is centred in the circle, and the next circle starts three
                        // radii further right.
                        r2 = Math.Max(size.Width, size.Height) / 2 * 1.2;

                        gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(50, colorsPdf[drag].R, colorsPdf[drag].G, colorsPdf[drag].B)), xLegendStart + 30, yLegendStart - r2, 2 * r2, 2 * r2);
                        gfx.DrawEllipse(new PdfSharp.Drawing.XPen(XColor.FromArgb(50, PdfSharp.Drawing.XColors.Black.R, PdfSharp.Drawing.XColors.Black.G, PdfSharp.Drawing.XColors.Black.B), 0.5), xLegendStart + 30, yLegendStart - r2, 2 * r2, 2 * r2);
                        gfx.DrawString(distinctIntervals[drag].ToString(), fontNumberLegend, new XSolidBrush(XColor.FromArgb(120, PdfSharp.Drawing.XColors.Black.R, PdfSharp.Drawing.XColors.Black.G, PdfSharp.Drawing.XColors.Black.B)), xLegendStart + 30 + r2 - size.Width / 2, yLegendStart + size.Height / 3.5);

                        xLegendStart += 3 * r2;
                    }

                    auxDragFlow n = selectedGroup[drag];

                    // Each flow's pen takes its interval's colour from the slot found above.
                    xp = new PdfSharp.Drawing.XPen(colorsPdf[colorIndexInDrawString], 0.7);


                    Vector3 n1 = n.fromPosition;
                    Vector3 n2 = n.toPosition;

                    n1 = Mathes.getPointInNewBase(n1, new List<Vector3>() { uX, uY, uZ }) - normalMedPoint;
                    n2 = Mathes.getPointInNewBase(n2, new List<Vector3>() { uX, uY, uZ }) - normalMedPoint;

                    Vector3 n1Scaled = new Vector3((float)(n1.X * factor), (float)(n1.Y * factor), 0);

                    Vector3 n2Scaled = new Vector3((float)(n2.X * factor), (float)(n2.Y * factor), 0);

                    double fromX = middleX + n1Scaled.X;
                    double fromY = middleY - n1Scaled.Y;

                    double toX = middleX + n2Scaled.X;
                    double toY = middleY - n2Scaled.Y;

                    gfx.DrawLine(xp, fromX, fromY, toX, toY);

                    // even is the unit direction of the drawn line on the page, and perpendicular
                    // is that direction turned by 90 degrees. Both feed the arrowhead strokes.
                    Vector3 even = new Vector3((float)(toX - fromX), (float)(toY - fromY), 0);
                    even.Normalize();
                    Vector3 perpendicular = Mathes.RotationXYbyAnyDegrees(even, Vector3.Zero, 90);

                    gfx.DrawLine(xp, fromX, fromY, toX, toY);

                    // Two short strokes run from the end point back toward the start, forming an
                    // arrowhead at the toPosition end to show the flow direction.
                    gfx.DrawLine(xp, toX, toY, toX - even.X * 5 + perpendicular.X * 5, toY - even.Y * 5 + perpendicular.Y * 2.5);
                    gfx.DrawLine(xp, toX, toY, toX - even.X * 5 + perpendicular.X * 5, toY - even.Y * 5 - perpendicular.Y * 2.5);

                    // An initial flow gets a dashed green circle of diameter 30 around its start
                    // point. Its starter time, rounded to a whole number by "{0:0}", is written at
                    // the circle's upper right.
                    if(n.isInitial)
                    {
                        r2 = 30;
                        Vector3 n3 = Mathes.getPointInNewBase(n.fromPosition, new List<Vector3>() { uX, uY, uZ }) - normalMedPoint;
                        Vector3 n3Scaled = new Vector3((float)(n3.X * factor), (float)(n3.Y * factor), 0);

                        gfx.DrawEllipse(xpInitial, (middleX + n3Scaled.X) - r2 / 2, (middleY - n3Scaled.Y) - r2 / 2, r2, r2);

                        gfx.DrawString(string.Format("{0:0}", n.starterTime), fontNumber, new XSolidBrush(XColor.FromArgb(200, 0, 250, 0)), (middleX + n3Scaled.X) + r2 / 2, (middleY - n3Scaled.Y) - r2 / 2);
                    }
                }
                #endregion


                #region printScale

                // The scale bar sits near the frame's bottom-left corner, with the bottom of the
                // bar 10 points above the frame bottom and its labels just above the bar.
                if (PrintOptions.scale == true)
                {
                    double xScale = page.Width * 0.05 + 10;
                    double yScale = page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - 10 - fontCalibri10Regular.GetHeight();

                    double multiplicator = 1;
                    double sideSquare = 5 * multiplicator * factor;

                    // Each bar segment stands for 5 x multiplicator plan units, and multiplicator
                    // grows until a segment is at least 2% of the page width. Example: factor 1 on
                    // an 842-point page needs 16.84 points, so multiplicator stops at 4 and each
                    // segment stands for 20 units.
                    while (sideSquare < page.Width * 0.02)
                    {
                        multiplicator++;
                        sideSquare = 5 * multiplicator * factor;
                    }

                    int cont6 = 1;
                    bool cont7 = true;
                    while (cont7)
                    {
                        // Segments alternate between outlined (odd cont6) and filled (even) and
                        // stop once the next one would pass 20% of the page width. The cont6 > 1
                        // test lets the first segment be drawn even if it is wider than that.
                        if (xScale + sideSquare > page.Width * 0.2 && cont6 > 1)
                        {
                            cont7 = false;
                        }
                        else
                        {
                            if (cont6 % 2 == 0)
                            {
                                gfx.DrawRectangle(PdfSharp.Drawing.XBrushes.Black, xScale, yScale, sideSquare, fontCalibri10Regular.GetHeight());
                            }
                            else
                            {
                                gfx.DrawRectangle(PdfSharp.Drawing.XPens.Black, xScale, yScale, sideSquare, fontCalibri10Regular.GetHeight());
                            }
                            // Each segment's right end is labelled with the cumulative distance, 5
                            // x multiplicator x cont6, using thousands separators. The first
                            // segment also gets a "0" at its left end.
                            text = string.Format("{0:#,0}", (5 * multiplicator * cont6));
                            size = gfx.MeasureString(text, fontCalibri10Regular);

                            gfx.DrawString(text, fontCalibri10Regular, PdfSharp.Drawing.XBrushes.Black, sideSquare + xScale - size.Width / 2, yScale - 3);

                            if (cont6 == 1)
                            {
                                text = "0";
                                size = gfx.MeasureString(text, fontCalibri10Regular);

                                gfx.DrawString(text, fontCalibri10Regular, PdfSharp.Drawing.XBrushes.Black, xScale - size.Width / 2, yScale - 3);
                            }
                            xScale += sideSquare;
                            cont6++;

                        }
                    }
                }




                #endregion


                #region printZones

                if (PrintOptions.printZones == true)
                {


                    // With a zone selected, only that zone is outlined and labelled; the loop runs
                    // exactly once, for index selectedZoneIndex - 1.
                    if (selectedZoneIndex != 0)
                    {
                        XPen xp5 = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                        xp5.DashStyle = PdfSharp.Drawing.XDashStyle.Solid;

                        for (int k = selectedZoneIndex - 1; k <= selectedZoneIndex - 1; k++)
                        {
                            List<Vector3> zonePoints = Main.getTerrain().GeometricalZone[k].Drawpoints.Select(x => x.sphere.Position).ToList();


                            // The grey pen set above is replaced by one in the zone's own colour
                            // at alpha 50.
                            xp5 = new PdfSharp.Drawing.XPen(XColor.FromArgb(50, Main.getTerrain().GeometricalZone[k].mycolor.R, Main.getTerrain().GeometricalZone[k].mycolor.G, Main.getTerrain().GeometricalZone[k].mycolor.B), 1);

                            xp5.DashStyle = PdfSharp.Drawing.XDashStyle.Solid;

                            // The zone label is centred horizontally on Mathes.getCenterOfPoints
                            // of the outline, with its baseline there.
                            Vector3 medPoint = Mathes.getCenterOfPoints(zonePoints);

                            medPoint = Mathes.getPointInNewBase(medPoint, new List<Vector3>() { uX, uY, uZ }) - normalMedPoint;
                            Vector3 n12Scaled = new Vector3((float)(medPoint.X * factor), (float)(medPoint.Y * factor), 0);
                            double fromX2 = middleX + n12Scaled.X;
                            double fromY2 = middleY - n12Scaled.Y;

                            size = gfx.MeasureString(Main.getTerrain().GeometricalZone[k].label, fontCalibri10Regular);

                            gfx.DrawString(Main.getTerrain().GeometricalZone[k].label, fontCalibri10Regular, new XSolidBrush(XColor.FromArgb(50, Main.getTerrain().GeometricalZone[k].mycolor.R, Main.getTerrain().GeometricalZone[k].mycolor.G, Main.getTerrain().GeometricalZone[k].mycolor.B)), fromX2 - size.Width / 2, fromY2);

                            // The modulo wraps the last point back to the first, closing the
                            // outline. Zone edges are not clipped to the frame.
                            for (int i = 0; i < zonePoints.Count; i++)
                            {
                                Vector3 n1 = Mathes.getPointInNewBase(zonePoints[(i) % zonePoints.Count], new List<Vector3>() { uX, uY, uZ }) - normalMedPoint;
                                Vector3 n2 = Mathes.getPointInNewBase(zonePoints[(i + 1) % zonePoints.Count], new List<Vector3>() { uX, uY, uZ }) - normalMedPoint;

                                Vector3 n1Scaled = new Vector3((float)(n1.X * factor), (float)(n1.Y * factor), 0);
                                Vector3 n2Scaled = new Vector3((float)(n2.X * factor), (float)(n2.Y * factor), 0);

                                double fromX = middleX + n1Scaled.X;
                                double fromY = middleY - n1Scaled.Y;

                                double toX = middleX + n2Scaled.X;
                                double toY = middleY - n2Scaled.Y;

                                gfx.DrawLine(xp5, fromX, fromY, toX, toY);
                            }

                        }
                    }
                    else
                    {
                        XPen xp5 = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                        xp5.DashStyle = PdfSharp.Drawing.XDashStyle.Solid;

                        // Without a selected zone, every zone is outlined and labelled the same
                        // way.
                        for (int k = 0; k < Main.getTerrain().GeometricalZone.Count; k++)
                        {
                            List<Vector3> zonePoints = Main.getTerrain().GeometricalZone[k].Drawpoints.Select(x => x.sphere.Position).ToList();


                            xp5 = new PdfSharp.Drawing.XPen(XColor.FromArgb(50, Main.getTerrain().GeometricalZone[k].mycolor.R, Main.getTerrain().GeometricalZone[k].mycolor.G, Main.getTerrain().GeometricalZone[k].mycolor.B), 1);

                            xp5.DashStyle = PdfSharp.Drawing.XDashStyle.Solid;

                            Vector3 medPoint = Mathes.getCenterOfPoints(zonePoints);

                            medPoint = Mathes.getPointInNewBase(medPoint, new List<Vector3>() { uX, uY, uZ }) - normalMedPoint;
                            Vector3 n12Scaled = new Vector3((float)(medPoint.X * factor), (float)(medPoint.Y * factor), 0);
                            double fromX2 = middleX + n12Scaled.X;
                            double fromY2 = middleY - n12Scaled.Y;

                            size = gfx.MeasureString(Main.getTerrain().GeometricalZone[k].label, fontCalibri10Regular);

                            gfx.DrawString(Main.getTerrain().GeometricalZone[k].label, fontCalibri10Regular, new XSolidBrush(XColor.FromArgb(50, Main.getTerrain().GeometricalZone[k].mycolor.R, Main.getTerrain().GeometricalZone[k].mycolor.G, Main.getTerrain().GeometricalZone[k].mycolor.B)), fromX2 - size.Width / 2, fromY2);

                            for (int i = 0; i < zonePoints.Count; i++)
                            {
                                Vector3 n1 = Mathes.getPointInNewBase(zonePoints[(i) % zonePoints.Count], new List<Vector3>() { uX, uY, uZ }) - normalMedPoint;
                                Vector3 n2 = Mathes.getPointInNewBase(zonePoints[(i + 1) % zonePoints.Count], new List<Vector3>() { uX, uY, uZ }) - normalMedPoint;

                                Vector3 n1Scaled = new Vector3((float)(n1.X * factor), (float)(n1.Y * factor), 0);
                                Vector3 n2Scaled = new Vector3((float)(n2.X * factor), (float)(n2.Y * factor), 0);

                                double fromX = middleX + n1Scaled.X;
                                double fromY = middleY - n1Scaled.Y;

                                double toX = middleX + n2Scaled.X;
                                double toY = middleY - n2Scaled.Y;

                                gfx.DrawLine(xp5, fromX, fromY, toX, toY);
                            }

                        }
                    }


                }
                #endregion


                #region printPoints

                // Points are drawn as translucent orange discs.
                if (PrintOptions.printPoints == true)
                {
                    XPen xp5 = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                    xp5.DashStyle = PdfSharp.Drawing.XDashStyle.Solid;

                    if (selectedZoneIndex != 0)
                    {

                        // Selection here tests against the zone's points list, not its Drawpoints.
                        // Nothing is drawn unless that list has at least three vertices.
                        List<Vector3> interestPoints = Main.getTerrain().GeometricalZone[selectedZoneIndex - 1].points;

                        if (interestPoints.Count > 2)
                        {
                            for (int k = 0; k < Main.getTerrain().GeometricalPoints.Count; k++)
                            {
                                DrawPoint selectedPoint = Main.getTerrain().GeometricalPoints[k];

                                // A point is drawn if it lies inside that polygon or if its
                                // geometricalZone equals the selected zone.
                                if (Mathes.VerifyIfPointIsInsidePolygon(interestPoints, Main.getTerrain().GeometricalPoints[k].sphere.Position) || selectedPoint.geometricalZone == Main.getTerrain().GeometricalZone[selectedZoneIndex - 1])
                                {
                                    Vector3 medPoint = Main.getTerrain().GeometricalPoints[k].sphere.Position;

                                    medPoint = Mathes.getPointInNewBase(medPoint, new List<Vector3>() { uX, uY, uZ }) - normalMedPoint;
                                    Vector3 n12Scaled = new Vector3((float)(medPoint.X * factor), (float)(medPoint.Y * factor), 0);
                                    double fromX2 = middleX + n12Scaled.X;
                                    double fromY2 = middleY - n12Scaled.Y;
                                    // The disc radius comes from configuration in page units and
                                    // does not scale with factor.
                                    double radio = Main.getConfiguration().RadioGeometricalZonePrint;

                                    gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(80, 232, 68, 0)), fromX2 - radio, fromY2 - radio, 2 * radio, 2 * radio);


                                }
                            }
                        }
                    }
                    else
                    {
                        xp5 = new PdfSharp.Drawing.XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                        xp5.DashStyle = PdfSharp.Drawing.XDashStyle.Solid;

                        for (int k = 0; k < Main.getTerrain().GeometricalPoints.Count; k++)
                        {
                            Vector3 medPoint = Main.getTerrain().GeometricalPoints[k].sphere.Position;

                            medPoint = Mathes.getPointInNewBase(medPoint, new List<Vector3>() { uX, uY, uZ }) - normalMedPoint;
                            Vector3 n12Scaled = new Vector3((float)(medPoint.X * factor), (float)(medPoint.Y * factor), 0);
                            double fromX2 = middleX + n12Scaled.X;
                            double fromY2 = middleY - n12Scaled.Y;
                            double radio = Main.getConfiguration().RadioGeometricalZonePrint;

                            gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(80, 232, 68, 0)), fromX2 - radio, fromY2 - radio, 2 * radio, 2 * radio);



                        }
                    }


                }

                #endregion

                #region computeGrid

                // The grid has two families of dashed light-blue lines, one parallel to the north
                // arrow and one across it. Each family is spaced xx plan units apart and cut to
                // the frame.
                if (PrintOptions.grid == true)
                {
                    double xx = 10;

                    // gridIndex values 0 to 7 map to 1, 5, 10, 15, 20, 25, 50 or 100 units, and
                    // any other index keeps 10.
                    switch (PrintOptions.gridIndex)
                    {
                        case 0:
                            xx = 1;
                            break;
                        case 1:
                            xx = 5;
                            break;
                        case 2:
                            xx = 10;
                            break;
                        case 3:
                            xx = 15;
                            break;
                        case 4:
                            xx = 20;
                            break;
                        case 5:
                            xx = 25;
                            break;
                        case 6:
                            xx = 50;
                            break;
                        case 7:
                            xx = 100;
                            break;
                    }

                    // Lines are laid out around the plan centre on the page. vector is the north
                    // direction turned 90 degrees, so both families follow the plan's rotation.
                    Vector3 origin = new Vector3((float)middleX, (float)middleY, 0);
                    Vector3 vector = Mathes.RotationXYbyAnyDegrees(vectorNorthDirection, Vector3.Zero, 90);

                    // maxX is the number of lines needed on each side of the centre to span half
                    // the plan area's width. Example: an 842-point page, factor 7.2 and xx 10 give
                    // 757.8 / 7.2 / 10 / 2 = 5.26, rounded up to 6, so i runs from -6 to 6. Both
                    // families use the same count.
                    int maxX = (int)Math.Ceiling((page.Width * 0.9 / factor / xx / 2));


                    XPen xpGrid = new XPen(XColor.FromArgb(100, System.Drawing.Color.LightBlue.R, System.Drawing.Color.LightBlue.G, System.Drawing.Color.LightBlue.B), 1);
                    xpGrid.DashStyle = PdfSharp.Drawing.XDashStyle.Dash;

                    Vector3 topLeft = new Vector3((float)(page.Width * 0.05), (float)actualLine, 0);
                    Vector3 bottomLeft = new Vector3((float)(page.Width * 0.05), (float)(page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2), 0);
                    Vector3 topRight = new Vector3((float)(page.Width * 0.95), (float)actualLine, 0);
                    Vector3 botRight = new Vector3((float)(page.Width * 0.95), (float)(page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2), 0);

                    // Collects placed label rectangles. It starts with the area just above the
                    // frame's top-left corner, sized by the translated "Drilling Plan" text, so no
                    // coordinate label lands there.
                    List<RectangleF> elementsToDoNot = new List<RectangleF>();

                    text = "Drilling Plan";
                    text = Class.General_Class.Translation.getTranslation(text, Main);
                    size = gfx.MeasureString(text, fontCalibri10Bold);

                    elementsToDoNot.Add(new System.Drawing.RectangleF((float)(page.Width * 0.05), (float)(actualLine - size.Height), (float)size.Width, (float)size.Height));

                    // First family: each line passes through the centre offset by i x xx x factor
                    // along vector, and runs along the north direction.
                    for (int i = -maxX; i <= maxX; i++)
                    {
                        List<Vector3> intersectionsLines = new List<Vector3>();


                        Vector3 newStart = origin + vector * (float)(i * xx * factor);

                        Vector3 newEnd = origin + vector * (float)(i * xx * factor) + vectorNorthDirection;

                        // Each infinite line is intersected with the four frame edges. A hit is
                        // kept only if it is non-singular and lies on that edge within a tolerance
                        // of 1.
                        var intersect1 = Mathes.getIntersectionTwoLines2D(newStart, newEnd, topLeft, bottomLeft);
                        if (!intersect1.isSingular && Mathes.verifyIfPointIsInsideLineSegment(topLeft, bottomLeft, intersect1.intersection, tol: 1))
                        {
                            intersectionsLines.Add(intersect1.intersection);
                        }
                        var intersect2 = Mathes.getIntersectionTwoLines2D(newStart, newEnd, topLeft, topRight);
                        if (!intersect2.isSingular && Mathes.verifyIfPointIsInsideLineSegment(topLeft, topRight, intersect2.intersection, tol: 1))
                        {
                            intersectionsLines.Add(intersect2.intersection);
                        }
                        var intersect3 = Mathes.getIntersectionTwoLines2D(newStart, newEnd, botRight, topRight);
                        if (!intersect3.isSingular && Mathes.verifyIfPointIsInsideLineSegment(botRight, topRight, intersect3.intersection, tol: 1))
                        {
                            intersectionsLines.Add(intersect3.intersection);
                        }
                        var intersect4 = Mathes.getIntersectionTwoLines2D(newStart, newEnd, botRight, bottomLeft);
                        if (!intersect4.isSingular && Mathes.verifyIfPointIsInsideLineSegment(botRight, bottomLeft, intersect4.intersection, tol: 1))
                        {
                            intersectionsLines.Add(intersect4.intersection);
                        }

                        // Only a line that meets the frame at exactly two points is drawn and
                        // labelled. A line that misses the frame, or whose hits near a corner
                        // count more than twice, is skipped.
                        if (intersectionsLines.Count == 2)
                        {
                            gfx.DrawLine(xpGrid, intersectionsLines[0].X, intersectionsLines[0].Y, intersectionsLines[1].X, intersectionsLines[1].Y);

                            // The label goes at the line's upper end, the one with the smaller
                            // page Y.
                            if (intersectionsLines[0].Y < intersectionsLines[1].Y)
                            {
                                // Inverts the page mapping: the page offset from origin is divided
                                // by factor and added to the centre, with Y negated, giving the
                                // plan position. getPointInCanonicBase then turns that back into
                                // world axes.
                                Vector3 posNovo = new Vector3((float)(normalMedPoint.X - (origin.X - intersectionsLines[0].X) / factor), (float)(normalMedPoint.Y - (intersectionsLines[0].Y - origin.Y) / factor), 0);

                                posNovo = Mathes.getPointInCanonicBase(posNovo, new List<Vector3>() { uX, uY, uZ });

                                // Prints the world X plus the configured initial X coordinate,
                                // with thousands separators.
                                text = string.Format("{0:#,0}", (posNovo.X + Main.getConfiguration().getInitialCoordinates()[0]));
                                size = gfx.MeasureString(text, fontArial6Regular);
                                RectangleF jj = new RectangleF((float)(intersectionsLines[0].X - size.Width / 2), (float)(intersectionsLines[0].Y - 2 - size.Height), (float)(size.Width), (float)(size.Height));

                                // A label is drawn only if its rectangle overlaps no earlier label
                                // or the reserved title area. Its end must also lie on the top
                                // edge, less than 2 points below actualLine, and the rectangle is
                                // then reserved.
                                if (elementsToDoNot.Any(x => x.IntersectsWith(jj)) == false)
                                {

                                    if (intersectionsLines[0].Y - 2 < actualLine)
                                    {
                                        gfx.DrawString(text, fontArial6Regular, XBrushes.Black, intersectionsLines[0].X - size.Width / 2, intersectionsLines[0].Y - 2);
                                        elementsToDoNot.Add(jj);

                                    }
                                }
                            }
                            else
                            {
                                Vector3 posNovo = new Vector3((float)(normalMedPoint.X - (origin.X - intersectionsLines[1].X) / factor), (float)(normalMedPoint.Y - (intersectionsLines[1].Y - origin.Y) / factor), 0);

                                posNovo = Mathes.getPointInCanonicBase(posNovo, new List<Vector3>() { uX, uY, uZ });

                                text = string.Format("{0:#,0}", (posNovo.X + Main.getConfiguration().getInitialCoordinates()[0]));
                                size = gfx.MeasureString(text, fontArial6Regular);
                                RectangleF jj = new RectangleF((float)(intersectionsLines[1].X - size.Width / 2), (float)(intersectionsLines[1].Y - 2 - size.Height), (float)(size.Width), (float)(size.Height));

                                if (elementsToDoNot.Any(x => x.IntersectsWith(jj)) == false)
                                {

                                    if (intersectionsLines[1].Y - 2 < actualLine)
                                    {
                                        gfx.DrawString(text, fontArial6Regular, XBrushes.Black, intersectionsLines[1].X - size.Width / 2, intersectionsLines[1].Y - 2);
                                        elementsToDoNot.Add(jj);

                                    }
                                }
                            }
                        }

                    }

                    // Second family: lines offset along the north direction and running across it,
                    // labelled with world Y.
                    for (int i = -maxX; i <= maxX; i++)
                    {
                        List<Vector3> intersectionsLines = new List<Vector3>();


                        Vector3 newStart = origin + vectorNorthDirection * (float)(i * xx * factor);
                        Vector3 newEnd = origin + vectorNorthDirection * (float)(i * xx * factor) + vector;

                        var intersect1 = Mathes.getIntersectionTwoLines2D(newStart, newEnd, topLeft, bottomLeft);
                        if (!intersect1.isSingular && Mathes.verifyIfPointIsInsideLineSegment(topLeft, bottomLeft, intersect1.intersection, tol: 1))
                        {
                            intersectionsLines.Add(intersect1.intersection);
                        }
                        var intersect2 = Mathes.getIntersectionTwoLines2D(newStart, newEnd, topLeft, topRight);
                        if (!intersect2.isSingular && Mathes.verifyIfPointIsInsideLineSegment(topLeft, topRight, intersect2.intersection, tol: 1))
                        {
                            intersectionsLines.Add(intersect2.intersection);
                        }
                        var intersect3 = Mathes.getIntersectionTwoLines2D(newStart, newEnd, botRight, topRight);
                        if (!intersect3.isSingular && Mathes.verifyIfPointIsInsideLineSegment(botRight, topRight, intersect3.intersection, tol: 1))
                        {
                            intersectionsLines.Add(intersect3.intersection);
                        }
                        var intersect4 = Mathes.getIntersectionTwoLines2D(newStart, newEnd, botRight, bottomLeft);
                        if (!intersect4.isSingular && Mathes.verifyIfPointIsInsideLineSegment(botRight, bottomLeft, intersect4.intersection, tol: 1))
                        {
                            intersectionsLines.Add(intersect4.intersection);
                        }

                        if (intersectionsLines.Count == 2)
                        {
                            gfx.DrawLine(xpGrid, intersectionsLines[0].X, intersectionsLines[0].Y, intersectionsLines[1].X, intersectionsLines[1].Y);

                            // The label goes to the right of the line's left end, the one with the
                            // smaller page X. It is printed only when that end lies on the left
                            // frame edge, within 1 point of 5% of the width, using the initial Y
                            // coordinate offset.
                            if (intersectionsLines[0].X < intersectionsLines[1].X)
                            {
                                Vector3 posNovo = new Vector3((float)(normalMedPoint.X - (origin.X - intersectionsLines[0].X) / factor), (float)(normalMedPoint.Y - (intersectionsLines[0].Y - origin.Y) / factor), 0);

                                posNovo = Mathes.getPointInCanonicBase(posNovo, new List<Vector3>() { uX, uY, uZ });

                                text = string.Format("{0:#,0}", (posNovo.Y + Main.getConfiguration().getInitialCoordinates()[1]));
                                size = gfx.MeasureString(text, fontArial6Regular);
                                RectangleF jj = new RectangleF((float)(intersectionsLines[0].X + 1), (float)(intersectionsLines[0].Y - 2 - size.Height), (float)(size.Width), (float)(size.Height));

                                if (elementsToDoNot.Any(x => x.IntersectsWith(jj)) == false)
                                {
                                    if (intersectionsLines[0].X - 1 < page.Width * 0.05)
                                    {

                                        gfx.DrawString(text, fontArial6Regular, XBrushes.Black, intersectionsLines[0].X + 1, intersectionsLines[0].Y - 2);
                                        elementsToDoNot.Add(jj);
                                    }
                                }
                            }
                            else
                            {
                                Vector3 posNovo = new Vector3((float)(normalMedPoint.X - (origin.X - intersectionsLines[1].X) / factor), (float)(normalMedPoint.Y - (intersectionsLines[1].Y - origin.Y) / factor), 0);

                                posNovo = Mathes.getPointInCanonicBase(posNovo, new List<Vector3>() { uX, uY, uZ });

                                text = string.Format("{0:#,0}", (posNovo.Y + Main.getConfiguration().getInitialCoordinates()[1]));
                                size = gfx.MeasureString(text, fontArial6Regular);
                                RectangleF jj = new RectangleF((float)(intersectionsLines[1].X + 1), (float)(intersectionsLines[1].Y - 2 - size.Height), (float)(size.Width), (float)(size.Height));

                                if (elementsToDoNot.Any(x => x.IntersectsWith(jj)) == false)
                                {
                                    if (intersectionsLines[1].X - 1 < page.Width * 0.05)
                                    {
                                        gfx.DrawString(text, fontArial6Regular, XBrushes.Black, intersectionsLines[1].X + 1, intersectionsLines[1].Y - 2);
                                        elementsToDoNot.Add(jj);
                                    }
                                }
                            }
                        }

                    }
                }

                #endregion


                // These two calls are reached only when the plan was drawn without an exception or
                // an early return.
                drawToeInfo(page);
                drawComment(page);
            }
            catch (Exception)
            {

            }
        }
    }
}
