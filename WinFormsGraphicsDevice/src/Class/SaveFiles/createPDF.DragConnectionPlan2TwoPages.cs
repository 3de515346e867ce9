/*
 * Draws one tile of a "Drag Connection" plan into a PDF page. The plan is split into a 2x2 grid of
 * quarter views, or into left and right halves when two pages are used. The plan uses the borehole
 * layout, and optionally terrain contours, crest and toe lines, zones and points, the
 * drag-connection flow arrows with their delay intervals, a coordinate grid and a scale bar. Every
 * tile computes the same plan base and the same bounding extents, so the tiles join up. The
 * `position` string only selects which quarter or half is centred on the page and which
 * decorations are drawn. The method shares state with the rest of the partial class through fields
 * such as `gfx`, `actualLine`, `actualPage`, `text` and `size`. When not previewing it adds its
 * own page to `document` first.
 */
#region Using Directives

#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Xna.Framework.Graphics;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf;
using System.Drawing.Drawing2D;
using PdfSharp.Pdf.Advanced;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using System.Data;
using Microsoft.Xna.Framework;
#endregion

#endregion
namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        /// <summary>
        /// Renders one tile of the drag-connection plan. `position` is a two-character code: the
        /// first character is the row (0 upper, 1 lower) and the second is the column (0 left, 1
        /// right). `isTwoPages` switches from four quarter tiles to two half tiles, "00" and "01",
        /// each showing the full height. Headings, the north arrow and the top and left grid labels
        /// appear only on the tiles that own those edges.
        /// </summary>
        private void drawDragConnectionPlan2(PdfPage page, string position, bool isTwoPages)
        {
            //aux string 
            try
            {
                // Everything below runs inside a try whose catch discards any exception. A failure
                // partway through, such as a missing colour entry, stops the tile silently and
                // leaves whatever was already drawn.
                List<controlDrawString> addToFile = new List<controlDrawString>();

                // With no boreholes there is nothing to frame or scale. The method returns before
                // adding a page, so no empty page appears in the document.
                if (this.Main.getTerrain().BoreholesList.Count < 1) return;

                #region Create a Plan Page
                // In preview the caller's `page` and the current `gfx` are drawn on directly.
                // Otherwise a fresh page is appended, and `gfx` is rebound to it so all later
                // drawing lands on the new page.
                if (isPreview == false)
                {
                    page = document.AddPage();
                    page.Size = myPdfSizePlan;
                    gfx = XGraphics.FromPdfPage(page);
                    // Orientation is set after the size and after `gfx` is created. Later code
                    // reads `page.Width` and `page.Height` for every coordinate, so the frame and
                    // scale follow whatever dimensions the page reports from here on.
                    page.Orientation = PdfSharp.PageOrientation.Landscape;
                    
                }

                #endregion
                // The shared document header is written only on the top-left tile, so a split plan
                // shows it once.
                if(position == "00")
                {
                    drawHeadInfo(page, false);
                }
                // Counts this tile as a further page whenever any of these report sections is
                // enabled. The counter is shared with the other drawing methods of the class.
                if (PrintOptions.explosiveOrdering || PrintOptions.accessoriesOrdering || PrintOptions.blastResume || PrintOptions.comments || PrintOptions.chargeRuleDesign || PrintOptions.boreholeInformation)
                {
                    actualPage++;
                }

                #region Header

                // `text` and `size` are shared fields that are overwritten many times below. The
                // translated heading is measured on every tile but drawn only on "00".
                text = "Drag Connection";
                text = Class.General_Class.Translation.getTranslation(text, this.Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                if(position == "00") gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.05, actualLine);

                #endregion

                #region Draw Boreholes In Plan

                // `actualLine` is the shared vertical cursor and marks the top edge of the plan
                // frame. Every later height, the page centre and the grid label tests are measured
                // from it.
                actualLine += 3;
                // Each quarter draws only the frame sides that lie on the outside of the assembled
                // 2x2 sheet. "00" draws top and left, "10" bottom and left, "01" top and right,
                // "11" bottom and right. When the tiles are joined they form one rectangle without
                // inner borders.
                if (!isTwoPages)
                {
                    switch (position)
                    {
                        case "00":
                            #region 00
                            if (position == "00") gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);//horizontal               
                            if (position == "00") gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, page.Height * 0.96 - (this.fontCalibri8Regular.GetHeight() * 2));//Vertical
                            #endregion
                            break;
                        case "10":
                            #region 10
                            // The bottom frame edge sits at 96% of the page height minus two lines
                            // of the 8pt font, which leaves room for footer text. The same
                            // expression recurs below as the lower limit of the drawing area.
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, page.Height * 0.96 - (this.fontCalibri8Regular.GetHeight() * 2), page.Width * 0.95, page.Height * 0.96 - (this.fontCalibri8Regular.GetHeight() * 2));//horizontal               
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, page.Height * 0.96 - (this.fontCalibri8Regular.GetHeight() * 2));//Vertical
                            #endregion
                            break;
                        case "01":
                            #region 01
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);//horizontal               
                            if (position == "01") gfx.DrawLine(new XPen(XColors.Black, 0.95), page.Width * 0.95, actualLine, page.Width * 0.95, page.Height * 0.96 - (this.fontCalibri8Regular.GetHeight() * 2));//Vertical
                            #endregion
                            break;
                        case "11":
                            #region 11
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, page.Height * 0.96 - (this.fontCalibri8Regular.GetHeight() * 2), page.Width * 0.95, page.Height * 0.96 - (this.fontCalibri8Regular.GetHeight() * 2));//horizontal               
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, page.Height * 0.96 - (this.fontCalibri8Regular.GetHeight() * 2));//Vertical

                            #endregion
                            break;
                    }
                }
                else
                {
                    // In two-page mode each half spans the full height, so both halves draw the
                    // top and bottom edges. The left half adds the left side and the right half
                    // adds the right side.
                    switch (position)
                    {
                        case "00":
                            #region 00

                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);//horizontal               
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, page.Height * 0.96 - (this.fontCalibri8Regular.GetHeight() * 2));//Vertical


                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, page.Height * 0.96 - (this.fontCalibri8Regular.GetHeight() * 2), page.Width * 0.95, page.Height * 0.96 - (this.fontCalibri8Regular.GetHeight() * 2));//horizontal               

                            #endregion
                            break;
                        case "01":
                            #region 01

                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);//horizontal               
                            gfx.DrawLine(new XPen(XColors.Black, 0.95), page.Width * 0.95, actualLine, page.Width * 0.95, page.Height * 0.96 - (this.fontCalibri8Regular.GetHeight() * 2));//Vertical

                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, page.Height * 0.96 - (this.fontCalibri8Regular.GetHeight() * 2), page.Width * 0.95, page.Height * 0.96 - (this.fontCalibri8Regular.GetHeight() * 2));//horizontal               

                            #endregion
                            break;
                    }
                }

                // The plan base defaults to world axes. With three or fewer boreholes it stays
                // that way, and neither the best-north search nor the azimuth rotation runs.
                Vector3 baseX = Vector3.UnitX,
                        baseY = Vector3.UnitY,
                        baseZ = Vector3.UnitZ;
                // Best-north mode rotates the plan so that the widest spread of the layout runs
                // along the page X axis. The candidate points are the hull of the boreholes plus
                // any crest, toe, zone and point geometry that will also be printed.
                if (this.Main.getTerrain().BoreholesList.Count > 3 && PrintOptions.useBestNorth)
                {
                    List<Vector3> listPoints = this.Main.getTerrain().BoreholesList.Select(x => x.Position).ToList();
                    // Replacing the boreholes with their convex hull keeps the extreme points and
                    // shrinks the quadratic pair search below. Crest, toe, zone and point
                    // positions are appended after the hull and are searched in full.
                    listPoints = Class.MathematicalAndLogicalClass.ConvexHull.getPoly(listPoints);

                    if (PrintOptions.crestAndToe)
                    {
                        listPoints.AddRange(this.Main.getTerrain().CrestAndToe.Crest);
                        listPoints.AddRange(this.Main.getTerrain().CrestAndToe.Toe);
                    }
                    if (PrintOptions.printZones)
                    {
                        for (int j = 0; j < this.Main.getTerrain().GeometricalZone.Count; j++)
                        {
                            WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.GeometricalZone rec_X = this.Main.getTerrain().GeometricalZone[j];
                            listPoints.AddRange(rec_X.Drawpoints.Select(x => x.sphere.Position).ToList());
                        }
                    }
                    if (PrintOptions.printPoints)
                    {
                        for (int j = 0; j < this.Main.getTerrain().GeometricalPoints.Count; j++)
                        {
                            DrawPoint point = this.Main.getTerrain().GeometricalPoints[j];
                            listPoints.Add(point.sphere.Position);
                        }
                    }
                    // `maxSquare` starts far below any possible size, so the first pair examined
                    // is always taken. `minWidth` holds the smaller axis gap of the pair currently
                    // chosen.
                    int index1 = 0,
                        index2 = 0;
                    double maxSquare = -100000,
                           minWidth = 1000000;
                    // Each pair is scored by its larger axis gap, max(|dx|,|dy|), rounded to 3
                    // decimals. For A(0,0) and B(30,10), size1 is 30 and size2 is 10. The outer
                    // loop stops one short of the end, and pairs with s == t score 0 and never
                    // win.
                    for (int t = 0; t < listPoints.Count - 1; t++)
                    {
                        for (int s = 0; s < listPoints.Count; s++)
                        {

                            Vector3 A = listPoints[t];
                            Vector3 B = listPoints[s];
                            double size1 = Math.Round(Math.Max(Math.Abs(A.X - B.X), Math.Abs(A.Y - B.Y)), 3);
                            double size2 = Math.Round(Math.Min(Math.Abs(A.X - B.X), Math.Abs(A.Y - B.Y)), 3);
                            if (size1 > maxSquare)
                            {
                                maxSquare = size1;
                                index1 = t;
                                index2 = s;
                                minWidth = size2;
                            }
                            else if (Math.Abs(size1 - maxSquare) < 0.01)
                            {
                                // When two pairs tie on the larger gap to within 0.01, the one
                                // with the smaller perpendicular gap wins. This favours the pair
                                // that lies closest to a single axis.
                                if (size2 < minWidth)
                                {
                                    maxSquare = size1;
                                    index1 = t;
                                    index2 = s;
                                    minWidth = size2;
                                }

                            }
                        }
                    }
                    // The X axis follows the chosen pair, flattened to the horizontal plane. If
                    // index1 and index2 are equal, for example when every point coincides, this
                    // vector is zero before normalising.
                    baseX = listPoints[index2] - listPoints[index1];
                    baseX.Z = 0;
                    baseX.Normalize();
                    // UnitZ cross baseX gives the horizontal vector 90 degrees counter-clockwise
                    // from baseX, so the two axes stay orthogonal and right-handed.
                    baseY = Vector3.Cross(Vector3.UnitZ, baseX);
                    baseY.Normalize();
                    baseZ = Vector3.UnitZ;
                    // Each axis is flipped independently so that it points toward positive world X
                    // or positive world Y. The plan is therefore never printed upside down
                    // relative to east and north.
                    if (baseX.X < 0)
                    {
                        baseX *= -1;
                    }
                    if (baseY.Y < 0)
                    {
                        baseY *= -1;
                    }


                }
                else if (this.Main.getTerrain().BoreholesList.Count > 3)
                {
                    // Without best north, both axes are rotated in the XY plane by the user's
                    // azimuth setting, in degrees, about the origin.
                    baseX = Class.MathematicalAndLogicalClass.Mathes.RotationXYbyAnyDegrees(baseX, Vector3.Zero, PrintOptions.printAzimuthValue);
                    baseY = Class.MathematicalAndLogicalClass.Mathes.RotationXYbyAnyDegrees(baseY, Vector3.Zero, PrintOptions.printAzimuthValue);
                }




                #region Drawing TRUE NORTH !!!
                var angle = Class.MathematicalAndLogicalClass.Mathes.angleBetweenVectors(Vector3.UnitY, baseY);
                // `v1` is the negated plan Y axis. Page Y grows downward, so for the unrotated
                // base v1 is (0,-1) and points straight up on the page. `center` places the arrow
                // 5% of the page height right of and below the frame's top-left corner.
                Vector3 v1 = new Vector3(-baseY.X, -baseY.Y, 0),
                        center = new Vector3((float)(page.Width * 0.05 + page.Height * 0.05), (float)(actualLine + page.Height * 0.05), 0); 
                
                v1.Normalize();
                // The apex lies 3% of the page height along v1. `diff` is the same direction
                // normalised again.
                Vector3 apex = center + v1 * (float)(page.Height * 0.03),
                        diff = apex - center;
                diff.Normalize();

                // Rotating by 90 degrees gives the arrow's base direction. The two base corners
                // sit 0.2% of the page height on either side of the centre, which makes a thin
                // triangle.
                Vector3 diffOrtogonal = Class.MathematicalAndLogicalClass.Mathes.RotationXYbyAnyDegrees(diff, Vector3.Zero, 90);

                Vector3 arrowP1 = center + diffOrtogonal * (float)(page.Height * 0.002);
                Vector3 arrowP2 = center - diffOrtogonal * (float)(page.Height * 0.002);
                // Converting to System.Drawing.Point truncates each corner to whole units before
                // it is turned back into XPoints.
                List<System.Drawing.Point> ListPoint_ = new List<System.Drawing.Point> { new System.Drawing.Point((int)apex.X, (int)apex.Y), new System.Drawing.Point((int)arrowP1.X, (int)arrowP1.Y), new System.Drawing.Point((int)arrowP2.X, (int)arrowP2.Y) };
                // The arrow and its "N" are drawn only on "00". They are still computed on every
                // tile because `v1` orients the grid later.
                if (position == "00") gfx.DrawPolygon(XBrushes.Black, ListPoint_.Select(point => new XPoint(point.X, point.Y)).ToArray(), XFillMode.Alternate);

                text = "N";
                size = gfx.MeasureString(text, fontCalibri10Bold);

                // The "N" is centred horizontally over the apex and raised by one unit.
                var position_ = apex + new Vector3((float)(-size.Width / 2), -1, 0);
                if(position == "00") gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, position_.X, position_.Y);

                #endregion

                //Get all boreholes positions
                List<Vector3> positionList = this.Main.getTerrain().BoreholesList.Select(x => Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(x.Position, new List<Vector3> { baseX, baseY, baseZ })).ToList();
                // The extents used for scaling and centring include every element that will be
                // printed, all expressed in the plan base. Every tile of the same plan therefore
                // gets the same scale.
                if (PrintOptions.crestAndToe)
                {
                    positionList.AddRange(this.Main.getTerrain().CrestAndToe.Crest.Select(x => Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ })).ToList());
                    positionList.AddRange(this.Main.getTerrain().CrestAndToe.Toe.Select(x => Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ })).ToList());

                }
                if (PrintOptions.printZones)
                {
                    for (int j = 0; j < this.Main.getTerrain().GeometricalZone.Count; j++)
                    {
                        WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.GeometricalZone rec_X = this.Main.getTerrain().GeometricalZone[j];

                        positionList.AddRange(rec_X.Drawpoints.Select(x => Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(x.sphere.Position, new List<Vector3> { baseX, baseY, baseZ })).ToList());                   
                    }
                }
                if (PrintOptions.printPoints)
                {
                    positionList.AddRange(this.Main.getTerrain().GeometricalPoints.Select(x => x.sphere.Position).ToList().Select(x => Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, baseZ })).ToList());


                }
                //Calculate a new base!!!
                var deltaX = 1d;
                var deltaY = 1d;
                // Each quarter shows half the layout in both directions, so deltaX and deltaY are
                // half extents. In two-page mode each page shows half the width but the full
                // height. For X from 0 to 100 and Y from 0 to 80, single mode gives 50 and 40, and
                // two-page mode gives 50 and 80.
                if (!isTwoPages)
                {
                    deltaX = (positionList.Max(x => x.X) - positionList.Min(x => x.X)) / 2;
                    deltaY = (positionList.Max(x => x.Y) - positionList.Min(x => x.Y)) / 2;
                }
                else
                {
                    deltaX = (positionList.Max(x => x.X) - positionList.Min(x => x.X)) / 2;
                    deltaY = (positionList.Max(x => x.Y) - positionList.Min(x => x.Y));
                }
                // A single point or fully coincident geometry gives zero extents. Forcing deltaX
                // to 1 keeps the scale finite. If only deltaX is zero, the infinity branch below
                // handles it.
                if (deltaX == 0 && deltaY == 0)
                {
                    deltaX = 1;
                }
                Vector3 center2 = new Vector3();
                // `center2` is the plan point mapped to the page centre: the centre of the chosen
                // quarter of the bounding box. With X 0..100 and Y 0..80, "00" centres on (25,60),
                // "10" on (25,20), "01" on (75,60) and "11" on (75,20). Plan Y is drawn upward, so
                // row 0 takes the upper Y half.
                if (!isTwoPages)
                {
                    switch (position)
                    {
                        case "00":
                            center2 = new Vector3(positionList.Min(x => x.X) * 3 / 4 + positionList.Max(x => x.X) * 1 / 4, positionList.Min(x => x.Y) * 1 / 4 + positionList.Max(x => x.Y) * 3 / 4, 0);
                            break;
                        case "10":
                            center2 = new Vector3(positionList.Min(x => x.X) * 3 / 4 + positionList.Max(x => x.X) * 1 / 4, positionList.Min(x => x.Y) * 3 / 4 + positionList.Max(x => x.Y) * 1 / 4, 0);
                            break;
                        case "01":
                            center2 = new Vector3(positionList.Min(x => x.X) * 1 / 4 + positionList.Max(x => x.X) * 3 / 4, positionList.Min(x => x.Y) * 1 / 4 + positionList.Max(x => x.Y) * 3 / 4, 0);
                            break;
                        case "11":
                            center2 = new Vector3(positionList.Min(x => x.X) * 1 / 4 + positionList.Max(x => x.X) * 3 / 4, positionList.Min(x => x.Y) * 3 / 4 + positionList.Max(x => x.Y) * 1 / 4, 0);
                            break;
                    }
                }
                else
                {
                    // Two-page halves centre on the quarter X positions and the middle of Y. With
                    // the same box, "00" uses (25,40) and "01" uses (75,40).
                    switch (position)
                    {
                        case "00":
                            center2 = new Vector3(positionList.Min(x => x.X) * 3 / 4 + positionList.Max(x => x.X) * 1 / 4, positionList.Min(x => x.Y) / 2 + positionList.Max(x => x.Y) / 2, 0);
                            break;
                        case "01":
                            center2 = new Vector3(positionList.Min(x => x.X) * 1 / 4 + positionList.Max(x => x.X) * 3 / 4, positionList.Min(x => x.Y) / 2 + positionList.Max(x => x.Y) / 2, 0);
                            break;
                    }
                }

                //Frist page center position
                double xCenterPage = page.Width * 0.5;
                // Vertical page centre, halfway between the frame top (`actualLine`) and the
                // bottom frame edge. With a bottom at 560 and actualLine 60, this gives 310.
                double yCenterPage = ((page.Height * 0.96 - (this.fontCalibri8Regular.GetHeight() * 2)) / 2 + actualLine / 2);               
                
                #region Draw Information
                // The usable width is 95% of the framed 90% of the page width. A 1000-wide page
                // gives 855.
                double maximumWidth = (page.Width * 0.9 * 0.95), //take 95% of the drawing width 
                       maximumHeight = page.Height * 0.96 - (this.fontCalibri8Regular.GetHeight() * 2) - (page.Height * 0.05) - actualLine - (this.fontCalibri8Regular.GetHeight() / 2);
                // The scale is first chosen so the half extent fills the usable width. With deltaX
                // 50 and a width of 855, the scale is 17.1 page units per plan unit.
                double scale = maximumWidth / deltaX; //Scale to 95% of the page!


                // The scale is shrunk 1% at a time until the scaled deltaY fits between the frame
                // top and the bottom edge less 5% of the page height. An infinite scale (deltaX
                // zero) skips the loop.
                while (deltaY * scale > page.Height * 0.96 - (this.fontCalibri8Regular.GetHeight() * 2) - (page.Height * 0.05) - actualLine && !double.IsInfinity(scale))
                {
                    scale = scale * 0.99;
                }
                // With zero deltaX, the scale is taken directly from the available height over
                // deltaY.
                if (double.IsInfinity(scale))
                {
                    scale = (page.Height * 0.96 - (this.fontCalibri8Regular.GetHeight() * 2) - (page.Height * 0.05) - actualLine) / deltaY;
                }
                // A final 1% reduction keeps the drawing just inside the frame.
                scale = scale * 0.99;



                // The clipping box is the scaled extent around the page centre, plus a 3-unit
                // margin. Geometry outside it belongs to another tile and is skipped by the tests
                // below.
                double minX = xCenterPage - scale * deltaX / 2 - 3,
                       minY = yCenterPage - scale * deltaY / 2 - 3,
                       maxX = xCenterPage + scale * deltaX / 2 + 3,
                       maxY = yCenterPage + scale * deltaY / 2 + 3;
                // Terrain contours are drawn as faint translucent grey lines, mapped with the same
                // transform as everything else: subtract center2, multiply by scale, then offset
                // from the page centre with Y flipped.
                if (PrintOptions.contourLines)
                {
                    XPen contourPen = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                    contourPen.DashStyle = XDashStyle.Solid;
                    for (int i = 0; i < this.Main.getTerrain().IsolinesTerrain.Count; i++)
                    {               
                        // The contour vertex list is read in groups of four, and only the segment
                        // between the first two vertices of each group is drawn.
                        for (int j = 0; j < this.Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal.Count; j = j + 4)
                        {
                            #region Draw isolines
                            Vector3 inicial = Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(this.Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal[j].Position, new List<Vector3> { baseX, baseY, baseZ }) - center2;
                            Vector3 final = Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(this.Main.getTerrain().IsolinesTerrain[i].VertexPositionColorNormal[j + 1].Position, new List<Vector3> { baseX, baseY, baseZ }) - center2;

                            Vector3 iniPosition = new Vector3((float)(inicial.X * scale), (float)(inicial.Y * scale), 0),
                                    finPosition = new Vector3((float)(final.X * scale), (float)(final.Y * scale), 0);

                            double point1X = xCenterPage + iniPosition.X;
                            double point1Y = yCenterPage - iniPosition.Y;
                            double point2X = xCenterPage + finPosition.X;
                            double point2Y = yCenterPage - finPosition.Y;
                            // A contour segment is kept if either endpoint is inside the clip box,
                            // so lines crossing a tile edge still reach it.
                            if ((point1X > minX && point1X < maxX && point1Y > minY && point1Y < maxY) || (point2X > minX && point2X < maxX && point2Y > minY && point2Y < maxY))
                            {
                                gfx.DrawLine(contourPen, point1X, point1Y, point2X, point2Y);
                            }
                            #endregion
                        }
                    }

                }

                // Crest and toe are open polylines. Each consecutive pair of points gives one
                // segment, clipped with the same either-endpoint rule.
                if (PrintOptions.crestAndToe)
                {

                    for (int j = 0; j < this.Main.getTerrain().CrestAndToe.Crest.Count - 1; j++)
                    {
                        #region Draw isolines
                        Vector3 inicial = Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(this.Main.getTerrain().CrestAndToe.Crest[j], new List<Vector3> { baseX, baseY, baseZ }) - center2;
                        Vector3 final = Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(this.Main.getTerrain().CrestAndToe.Crest[j + 1], new List<Vector3> { baseX, baseY, baseZ }) - center2;

                        Vector3 iniPosition = new Vector3((float)(inicial.X * scale), (float)(inicial.Y * scale), 0),
                                finPosition = new Vector3((float)(final.X * scale), (float)(final.Y * scale), 0);

                        double point1X = xCenterPage + iniPosition.X;
                        double point1Y = yCenterPage - iniPosition.Y;
                        double point2X = xCenterPage + finPosition.X;
                        double point2Y = yCenterPage - finPosition.Y;
                        if ((point1X > minX && point1X < maxX && point1Y > minY && point1Y < maxY) || (point2X > minX && point2X < maxX && point2Y > minY && point2Y < maxY))
                        {
                            // Crest segments are semi-transparent red.
                            gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Red.R, XColors.Red.G, XColors.Red.B), 1), point1X, point1Y, point2X, point2Y);
                   
                        }
                        #endregion
                    }
                    for (int j = 0; j < this.Main.getTerrain().CrestAndToe.Toe.Count - 1; j++)
                    {
                        #region Draw isolines
                        Vector3 inicial = Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(this.Main.getTerrain().CrestAndToe.Toe[j], new List<Vector3> { baseX, baseY, baseZ }) - center2;
                        Vector3 final = Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(this.Main.getTerrain().CrestAndToe.Toe[j + 1], new List<Vector3> { baseX, baseY, baseZ }) - center2;

                        Vector3 iniPosition = new Vector3((float)(inicial.X * scale), (float)(inicial.Y * scale), 0),
                                finPosition = new Vector3((float)(final.X * scale), (float)(final.Y * scale), 0);

                        double point1X = xCenterPage + iniPosition.X;
                        double point1Y = yCenterPage - iniPosition.Y;
                        double point2X = xCenterPage + finPosition.X;
                        double point2Y = yCenterPage - finPosition.Y;
                        if ((point1X > minX && point1X < maxX && point1Y > minY && point1Y < maxY) || (point2X > minX && point2X < maxX && point2Y > minY && point2Y < maxY))
                        {
                            // Toe segments are semi-transparent blue.
                            gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Blue.R, XColors.Blue.G, XColors.Blue.B), 1), point1X, point1Y, point2X, point2Y);
                        }
                        #endregion
                    }

                }

                #region Draw boreholes in plan
                // The default colour per borehole type is used to fill boreholes that are not part
                // of an edited connection path.
                List<Class.Database.typeOfBoreholeAndColorOfStemming> ListColor = this.Main.getConfiguration().getDefaultBoreholesStemmingColor();
                List<System.Drawing.RectangleF> ListRectangles = new List<System.Drawing.RectangleF>();
                List<System.Drawing.RectangleF> ListRectangles2 = new List<System.Drawing.RectangleF>();
                List<string> StringRectangle = new List<string>();
                List<System.Drawing.RectangleF> ListRectangles3 = new List<System.Drawing.RectangleF>();
                // Each borehole is mapped to page coordinates with the same transform as the other
                // geometry.
                foreach (WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole b in this.Main.getTerrain().BoreholesList)
                {
                    Vector3 center3 = (Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(b.Position, new List<Vector3> { baseX, baseY, baseZ }) - center2);
                    Vector3 centerPosition = new Vector3((float)(center3.X * scale), (float)(center3.Y * scale), 0);

                    double x1 = xCenterPage + centerPosition.X;
                    double y1 = yCenterPage - centerPosition.Y;

                    // The radius is half the diameter multiplied by the configured hole zoom, the
                    // plan scale and the preview window's hole zoom. Holes therefore grow with the
                    // plan scale.
                    double radio = b.Diameter / 2 * this.Main.getConfiguration().ZoomBoreholeDiameter * scale * this.Main.PrintPreviewWindow.ZoomHole;



                    // First() throws when the colour table has no entry for this type. The outer
                    // catch then ends the tile.
                    Microsoft.Xna.Framework.Color color = ListColor.Where(x => x.type == b.Type).First().color;
                    // When the electronic path is printed, a hole that appears in any connection
                    // takes the colour of the first such connection instead of its type colour.
                    if (this.Main.EditPath.Connections.Any(x => x.b1.Number == b.Number || x.b2.Number == b.Number) && PrintOptions.printElectronicPath)
                    {
                        Microsoft.Xna.Framework.Color aux_color = this.Main.EditPath.Connections.Where(x => x.b1.Number == b.Number || x.b2.Number == b.Number).First().color;

                        // Clipping for holes tests only the top-left corner of the hole's bounding
                        // square, so a hole is drawn or dropped as a whole.
                        if (x1 - radio > minX && x1 - radio < maxX && y1 - radio > minY && y1 - radio < maxY)
                        {
                            gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(100, aux_color.R, aux_color.G, aux_color.B)), x1 - radio, y1 - radio, 2 * radio, 2 * radio);
                        }
                    }
                    else if (b.Type != WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole.typeOfBorehole.Ghost)
                    {
                        if (x1 - radio > minX && x1 - radio < maxX && y1 - radio > minY && y1 - radio < maxY)
                        {
                            gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(100, color.R, color.G, color.B)), x1 - radio, y1 - radio, 2 * radio, 2 * radio);

                        }

                    }
                    else
                    {
                        // Ghost holes get an X mark instead of a fill. The test uses the centre
                        // with a 1-unit tolerance, not the corner.
                        if (x1 > minX - 1 && x1 < maxX + 1 && y1 > minY - 1 && y1 < maxY + 1)
                        {
                            drawGhostX(x1, y1, radio, gfx);
                        }

                    }
                    // Every hole, ghost or not, gets a dotted black outline under the same corner
                    // test.
                    if (x1 - radio > minX && x1 - radio < maxX && y1 - radio > minY && y1 - radio < maxY)
                    {
                        gfx.DrawEllipse(new XPen(XColors.Black, 0.5) { DashStyle = XDashStyle.Dot }, x1 - radio, y1 - radio, 2 * radio, 2 * radio);
                    }
                   
                }
                #endregion


                #endregion






                #endregion
                #region Drag Updates

                List<controlDrawString> addToFile2 = new List<controlDrawString>();
                // Without a drag connection, one is built from the auxiliary flow list. If that
                // list is empty the method returns here, which also skips zones, points, grid,
                // scale bar, legend and comments for this tile.
                if (this.Main.DragConnection == null)
                {
                    if (this.Main.ListAuxDragFlow.Count > 0)
                    {
                        this.Main.DragConnection = new Controles.ElectronicDragConnectionFlow(this.Main.ListAuxDragFlow, this.Main);
                    }
                    else
                    {
                        return;
                    }
                }
                WinFormsGraphicsDevice.Controles.ElectronicDragConnectionFlow dragAux = this.Main.DragConnection;



                // Positions are refreshed before the flows are read, so the arrows reflect the
                // current flow state.
                dragAux.updatePosition();
                List<WinFormsGraphicsDevice.Controles.auxDragFlow> ListAuxFlow = dragAux.ListAuxDragFlow;
                // Flows are sorted by interval so that the legend row and the colour indices come
                // out in ascending order.
                ListAuxFlow = ListAuxFlow.OrderBy(x => x.interval).ToList();
                // Each distinct interval gets one colour slot. For intervals 0, 25, 25 and 42,
                // this list is 0, 25, 42.
                List<int> ListInterval = ListAuxFlow.Select(x => x.interval).Distinct().OrderBy(x => x).ToList();
                List<XColor> ListColors = new List<XColor>();
                for(int i = 0;i< ListInterval.Count; i++)
                {
                    // The first 20 intervals take generated colours and any later ones share gray.
                    // All colours are drawn at alpha 200.
                    Microsoft.Xna.Framework.Color c1 = i < 20 ? Class.General_Class.generalFunctions.getColor(i) : Microsoft.Xna.Framework.Color.Gray;
                    ListColors.Add(XColor.FromArgb(200, c1.R, c1.G, c1.B));
                }
                XPen pen1 = new XPen(XColor.FromArgb(200, 0, 0, 250), 0.7);
                pen1.DashStyle = XDashStyle.Solid;
                XPen pen2 = new XPen(XColor.FromArgb(200, 0, 250, 0), 0.7);
                pen2.DashStyle = XDashStyle.Dash;



                // The interval legend row starts a quarter of the way across the page, just above
                // the bottom frame edge.
                double X_Interval = page.Width * 0.25;
                double Y_Interval = page.Height * 0.96 - (this.fontCalibri8Regular.GetHeight() * 2) - (this.fontCalibri10Regular.GetHeight());


                for (int i = 0; i < ListAuxFlow.Count; i++)
                {
                    int index = 0;
                    // The flow's colour slot is found by matching its interval in the distinct
                    // list. If nothing matches, slot 0 is used.
                    for (int j = 0; j < ListInterval.Count; j++)
                    {
                        if (Math.Abs(ListAuxFlow[i].interval - ListInterval[j]) < 0.01)
                        {
                            index = j;
                            break;
                        }
                    }
          
                    double radio = 20;
                    // The legend entries are drawn inside the flow loop using the loop counter as
                    // an interval index. A circle appears for each of the first min(20, distinct
                    // intervals) intervals, independent of which flow is being drawn. The legend
                    // is drawn on every tile.
                    if (i < 20 && i < ListColors.Count)
                    {
                        XFont font1 = new XFont("Arial", 7, XFontStyleEx.Regular, options);
                        size = gfx.MeasureString(ListInterval[i].ToString(), font1);
                        // The legend circle's radius is 1.2 times half the larger text dimension,
                        // so the label always fits inside.
                        radio = Math.Max(size.Width, size.Height) / 2 * 1.2;
                        #region Draw interval
                        gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(50, ListColors[i].R, ListColors[i].G, ListColors[i].B)), X_Interval + 30, Y_Interval - radio, 2 * radio, 2 * radio);
                        gfx.DrawEllipse(new XPen(XColor.FromArgb(50, XColors.Black.R, XColors.Black.G, XColors.Black.B), 0.5), X_Interval + 30, Y_Interval - radio, 2 * radio, 2 * radio);

                        gfx.DrawString(ListInterval[i].ToString(), font1, new XSolidBrush(XColor.FromArgb(120, XColors.Black.R, XColors.Black.G, XColors.Black.B)), X_Interval + 30 + radio - size.Width / 2, Y_Interval + size.Height / 3.5);

                        #endregion
                        // Successive legend circles are spaced three radii apart.
                        X_Interval += 3 * radio;

                    }
                    WinFormsGraphicsDevice.Controles.auxDragFlow flow_1 = ListAuxFlow[i];

                    // Each flow line uses its interval's colour, so all flows fired at the same
                    // interval share one colour.
                    pen1 = new XPen(ListColors[index], 0.7);
                    // The start and end of the flow are both mapped into the plan and then scaled.
                    // The page offset is added afterwards.
                    Vector3 iniPosition = Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(flow_1.fromPosition, new List<Vector3> { baseX, baseY, baseZ }) - center2;
                    Vector3 finalPosition = flow_1.toPosition;

                    iniPosition = new Vector3((float)(iniPosition.X * scale), (float)(iniPosition.Y * scale), 0);
                    finalPosition = Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(finalPosition, new List<Vector3> { baseX, baseY, baseZ }) - center2;

                    finalPosition = new Vector3((float)(finalPosition.X * scale), (float)(finalPosition.Y * scale), 0);


                    double point1X = xCenterPage + iniPosition.X;
                    double point1Y = yCenterPage - iniPosition.Y;
                    double point2X = xCenterPage + finalPosition.X;
                    double point2Y = yCenterPage - finalPosition.Y;

                    // Unlike the contours, a flow arrow is drawn only when both endpoints are
                    // inside the clip box. A flow crossing a tile boundary appears on neither
                    // tile.
                    if (point1X > minX && point1X < maxX && point2X > minX && point2X < maxX && point1Y > minY && point1Y < maxY && point2Y > minY && point2Y < maxY)
                    {
                        gfx.DrawLine(pen1, point1X, point1Y, point2X, point2Y);

                        //Draw Mark
                        Vector3 mark1 = new Vector3((float)(point2X - point1X), (float)(point2Y - point1Y), 0);
                        mark1.Normalize();
                        // The two short strokes at the end point are built from the unit direction
                        // and its 90-degree rotation, 5 units back along the line.
                        Vector3 orto = Class.MathematicalAndLogicalClass.Mathes.RotationXYbyAnyDegrees(mark1, Vector3.Zero, 90);
                        gfx.DrawLine(pen1, point2X, point2Y, point2X - mark1.X * 5 + orto.X * 5, point2Y - mark1.Y * 5 + orto.Y * 2.5);
                        gfx.DrawLine(pen1, point2X, point2Y, point2X - mark1.X * 5 + orto.X * 5, point2Y - mark1.Y * 5 - orto.Y * 2.5);
                        //Draw the time
                        if (flow_1.isInitial)
                        {
                            // A starting flow gets a green dashed circle, 30 units across, around
                            // its origin. The starter time is printed beside it, rounded to a
                            // whole number.
                            radio = 30;
                            var center3 = Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(flow_1.fromPosition, new List<Vector3> { baseX, baseY, baseZ }) - center2;
                            center = new Vector3((float)(center3.X * scale), (float)(center3.Y * scale), 0);
                            gfx.DrawEllipse(pen2, xCenterPage + center.X - radio / 2, yCenterPage - center.Y - radio / 2, radio, radio);
                            gfx.DrawString(String.Format("{0:0}",flow_1.starterTime), fontNumber, new XSolidBrush(XColor.FromArgb(200,0,250,0)), xCenterPage + center.X + radio / 2, yCenterPage - center.Y - radio / 2);

                        }
                    }
                }

                #region Draw zones
                // Zones are outlined and labelled in their own colour at low alpha. They are drawn
                // without the clip-box test.
                if(PrintOptions.printZones)
                {
                    XPen pen3 = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                    pen3.DashStyle = XDashStyle.Solid;
                    for (int i = 0; i < this.Main.getTerrain().GeometricalZone.Count; i++)
                    {
                        List<Vector3> ListPoints = this.Main.getTerrain().GeometricalZone[i].Drawpoints.Select(x => x.sphere.Position).ToList();
                        Microsoft.Xna.Framework.Color color = this.Main.getTerrain().GeometricalZone[i].mycolor;
                        pen3 = new XPen(XColor.FromArgb(50, color.R,color.G, color.B), 1);
                        pen3.DashStyle = XDashStyle.Solid;
                        // The label sits at the centroid of the zone's points, transformed the
                        // same way as the outline.
                        Vector3 mid = Class.MathematicalAndLogicalClass.Mathes.getCenterOfPoints(ListPoints);
                        mid = Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(mid, new List<Vector3> { baseX, baseY, baseZ }) - center2;
                        Vector3 centerP = new Vector3((float)(mid.X * scale), (float)(mid.Y * scale), 0);

                        double X_P = xCenterPage + centerP.X;
                        double Y_P = yCenterPage - centerP.Y;

                        size = gfx.MeasureString(this.Main.getTerrain().GeometricalZone[i].label, fontCalibri10Regular);
                        gfx.DrawString(this.Main.getTerrain().GeometricalZone[i].label, fontCalibri10Regular, new XSolidBrush(XColor.FromArgb(50, color.R, color.G, color.B)), X_P -size.Width / 2, Y_P);
                        // The modulo on j + 1 joins the last point back to the first, which closes
                        // the outline.
                        for (int j = 0; j < ListPoints.Count; j++)
                        {
                            #region Draw lines
                            Vector3 p1 = Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(ListPoints[j % ListPoints.Count], new List<Vector3> { baseX, baseY, baseZ }) - center2;

                            Vector3 p2 = Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(ListPoints[(j + 1) % ListPoints.Count], new List<Vector3> { baseX, baseY, baseZ }) - center2;

                            Vector3 iniPosition = new Vector3((float)(p1.X * scale), (float)(p1.Y * scale), 0),
                              finPosition = new Vector3((float)(p2.X * scale), (float)(p2.Y * scale), 0);

                            double point1X = xCenterPage + iniPosition.X;
                            double point1Y = yCenterPage - iniPosition.Y;

                            double point2X = xCenterPage + finPosition.X;
                            double point2Y = yCenterPage - finPosition.Y;
                            gfx.DrawLine(pen3, point1X, point1Y, point2X, point2Y);
                            #endregion
                        }
                    }
                }
                #endregion

                #region Draw Points
                // Geometric points are drawn as small orange discs without clipping.
                if (PrintOptions.printPoints)
                {
                    XPen pen4 = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                    pen4.DashStyle = XDashStyle.Solid;
                    for (int i = 0; i < this.Main.getTerrain().GeometricalPoints.Count; i++)
                    {
                        #region Draw point
                        Vector3 p1 = Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(this.Main.getTerrain().GeometricalPoints[i].sphere.Position, new List<Vector3> { baseX, baseY, baseZ }) - center2;

                        Vector3 iniPosition = new Vector3((float)(p1.X * scale), (float)(p1.Y * scale), 0);

                        double point1X = xCenterPage + iniPosition.X;
                        double point1Y = yCenterPage - iniPosition.Y;
                        // Point radius comes from configuration in page units, so unlike hole
                        // radius it does not change with the plan scale.
                        double radio = this.Main.getConfiguration().RadioGeometricalZonePrint;
                        gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(80, 232, 68, 0)), point1X - radio, point1Y - radio, 2 * radio, 2 * radio);
                        #endregion

                    }
                }
                #endregion





                #region Draw grid
                // The grid is drawn in plan units aligned with north, clipped to the frame
                // rectangle, and labelled with world coordinates.
                if (PrintOptions.grid)
                {
                    double gridSize = 10;
                    // The grid index selects a spacing in plan units. Indices outside 0 to 7 keep
                    // the default of 10.
                    switch (PrintOptions.gridIndex)
                    {

                        case 0:
                            gridSize = 1;
                            break;
                        case 1:
                            gridSize = 5;
                            break;
                        case 2:
                            gridSize = 10;
                            break;
                        case 3:
                            gridSize = 15;
                            break;

                        case 4:
                            gridSize = 20;
                            break;
                        case 5:
                            gridSize = 25;
                            break;
                        case 6:
                            gridSize = 50;
                            break;
                        case 7:
                            gridSize = 100;
                            break;

                    }

                    // Grid lines radiate from the page centre, which corresponds to `center2` in
                    // the plan.
                    Vector3 middlePoint = new Vector3((float)xCenterPage, (float)yCenterPage,0);
                    // `v1` (page-up north) and this perpendicular give the two families of grid
                    // directions.
                    Vector3 perpendicularBase = Class.MathematicalAndLogicalClass.Mathes.RotationXYbyAnyDegrees(v1, Vector3.Zero, 90);
                    // `count` lines are drawn on each side of the centre, enough to span the
                    // framed width. With a width of 1000, scale 10 and spacing 5, it is
                    // ceil(900/10/5/2) = 9, which gives 19 lines per family.
                    int count = (int)Math.Ceiling(page.Width * 0.9 / scale / gridSize/2);

                    XPen gridPen1 = new XPen(XColor.FromArgb(100, System.Drawing.Color.LightBlue.R, System.Drawing.Color.LightBlue.G, System.Drawing.Color.LightBlue.B), 1);
                    gridPen1.DashStyle = XDashStyle.Dash;
                    // These are the frame corners: top-left, bottom-left, top-right and
                    // bottom-right. The four edges tested are left (p1-p2), top (p1-p3), right
                    // (p4-p3) and bottom (p4-p2).
                    Vector3 p1_ = new Vector3((float)(page.Width * 0.05), (float)(actualLine), 0);

                    Vector3 p2_ = new Vector3((float)(page.Width * 0.05), (float)(page.Height * 0.96 - (this.fontCalibri8Regular.GetHeight() * 2)), 0);

                    Vector3 p3_ = new Vector3((float)(page.Width * 0.95), (float)(actualLine), 0);

                    Vector3 p4_ = new Vector3((float)(page.Width * 0.95), (float)(page.Height * 0.96 - (this.fontCalibri8Regular.GetHeight() * 2)), 0);
                    List<System.Drawing.RectangleF> ListRectanglesText = new List<System.Drawing.RectangleF>();

                    text = "Drilling Plan";
                    text = Class.General_Class.Translation.getTranslation(text, this.Main);
                    size = gfx.MeasureString(text, fontCalibri10Bold);

                    // A rectangle for the measured heading text is reserved first, so grid labels
                    // near the top-left corner never overlap it.
                    ListRectanglesText.Add(new System.Drawing.RectangleF((float)(page.Width * 0.05), (float)actualLine - (float)size.Height, (float)size.Width, (float)size.Height));


                    // The first family runs parallel to north, offset sideways in steps of
                    // gridSize times scale. These lines carry the X coordinate labels along the
                    // top edge.
                    for (int i = -count; i <= count; i++)
                    {
                        #region Draw Vertical lines
                        List<Vector3> ListVertical = new List<Vector3>();
                        #region Draw Vertical lines

                        Vector3 positionSuper = middlePoint + perpendicularBase * (float)(i * gridSize * scale);
                        Vector3 vectorS = middlePoint + perpendicularBase * (float)(i * gridSize * scale) + v1;
                        Class.MathematicalAndLogicalClass.Mathes.intersectionTwoLines inter1 = Class.MathematicalAndLogicalClass.Mathes.getIntersectionTwoLines2D(positionSuper, vectorS, p1_, p2_);
                        // Each grid line is intersected with the four frame edges. Only hits
                        // inside an edge, within a tolerance of 1, are kept.
                        if (!inter1.isSingular && Class.MathematicalAndLogicalClass.Mathes.verifyIfPointIsInsideLineSegment(p1_, p2_, inter1.intersection, 1))
                        {
                            ListVertical.Add(inter1.intersection);
                        }
                        Class.MathematicalAndLogicalClass.Mathes.intersectionTwoLines inter2 = Class.MathematicalAndLogicalClass.Mathes.getIntersectionTwoLines2D(positionSuper, vectorS, p1_, p3_);
                        if (!inter2.isSingular && Class.MathematicalAndLogicalClass.Mathes.verifyIfPointIsInsideLineSegment(p1_, p3_, inter2.intersection, 1))
                        {
                            ListVertical.Add(inter2.intersection);
                        }
                        Class.MathematicalAndLogicalClass.Mathes.intersectionTwoLines inter3 = Class.MathematicalAndLogicalClass.Mathes.getIntersectionTwoLines2D(positionSuper, vectorS, p4_, p3_);
                        if (!inter3.isSingular && Class.MathematicalAndLogicalClass.Mathes.verifyIfPointIsInsideLineSegment(p4_, p3_, inter3.intersection, 1))
                        {
                            ListVertical.Add(inter3.intersection);
                        }
                        Class.MathematicalAndLogicalClass.Mathes.intersectionTwoLines inter4 = Class.MathematicalAndLogicalClass.Mathes.getIntersectionTwoLines2D(positionSuper, vectorS, p4_, p2_);
                        if (!inter4.isSingular && Class.MathematicalAndLogicalClass.Mathes.verifyIfPointIsInsideLineSegment(p4_, p2_, inter4.intersection, 1))
                        {
                            ListVertical.Add(inter4.intersection);
                        }
                        // A line is drawn only when it crosses the frame at exactly two points.
                        // Lines that miss the frame, or that pass through a corner and record
                        // extra hits, are dropped.
                        if (ListVertical.Count == 2)
                        {
                            gfx.DrawLine(gridPen1, ListVertical[0].X, ListVertical[0].Y, ListVertical[1].X, ListVertical[1].Y);

                            // The label goes at the upper of the two end points, which is on the
                            // top edge when the line reaches it.
                            if (ListVertical[0].Y < ListVertical[1].Y)
                            {
                                // This inverts the page transform back into plan units: plan.X =
                                // center2.X + (pageX - centreX)/scale and plan.Y = center2.Y -
                                // (pageY - centreY)/scale. For example, 100 units right of centre
                                // at scale 10 is center2.X + 10. The result is then returned to
                                // world axes.
                                Vector3 posiTemp = new Vector3((float)(center2.X - (middlePoint.X - ListVertical[0].X)/scale), (float)(center2.Y - (ListVertical[0].Y - middlePoint.Y)/scale), 0);
                                posiTemp = Class.MathematicalAndLogicalClass.Mathes.getPointInCanonicBase(posiTemp, new List<Vector3> { baseX, baseY, baseZ });

                                // The world coordinate, shifted by the configured initial
                                // coordinates, is printed with thousands separators and no
                                // decimals.
                                text = String.Format("{0:#,0}", posiTemp.X + this.Main.getConfiguration().getInitialCoordinates()[0]);
                                size = gfx.MeasureString(text, this.fontArial6Regular);
                                System.Drawing.RectangleF rec1 = new System.Drawing.RectangleF((float)(ListVertical[0].X - size.Width / 2), (float)(ListVertical[0].Y - 2 - size.Height), (float)size.Width, (float)size.Height);


                                // A label is placed only if it overlaps no earlier label and its
                                // anchor lies on the top edge (`Y - 2 < actualLine`).
                                if (!ListRectanglesText.Any(x => x.IntersectsWith(rec1)) && ListVertical[0].Y - 2 < actualLine)
                                {

                                    // Top labels are drawn only on top-row tiles, but the
                                    // rectangle is recorded on every tile. The overlap decisions
                                    // are therefore the same across tiles.
                                    if (position == "00" || position == "01") gfx.DrawString(text, this.fontArial6Regular, XBrushes.Black, ListVertical[0].X - size.Width / 2, ListVertical[0].Y - 2);
                                    ListRectanglesText.Add(rec1);
                                }

                            }
                            else
                            {
                                Vector3 posiTemp = new Vector3((float)(center2.X - (middlePoint.X - ListVertical[1].X)/ scale), (float)(center2.Y - (ListVertical[1].Y - middlePoint.Y)/ scale), 0);
                                posiTemp = Class.MathematicalAndLogicalClass.Mathes.getPointInCanonicBase(posiTemp, new List<Vector3> { baseX, baseY, baseZ });

                                text = String.Format("{0:#,0}", posiTemp.X + this.Main.getConfiguration().getInitialCoordinates()[0]);
                                size = gfx.MeasureString(text, this.fontArial6Regular);
                                System.Drawing.RectangleF rec1 = new System.Drawing.RectangleF((float)(ListVertical[1].X - size.Width / 2), (float)(ListVertical[1].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                if (!ListRectanglesText.Any(x => x.IntersectsWith(rec1)) && ListVertical[1].Y - 2 < actualLine)
                                {
                                    if (position == "00" || position == "01") gfx.DrawString(text, this.fontArial6Regular, XBrushes.Black, ListVertical[1].X - size.Width / 2, ListVertical[1].Y - 2);
                                    ListRectanglesText.Add(rec1);

                                }
                            }
                        }
                        #endregion
                        #endregion

                    }
                    // The second family runs perpendicular to north, offset along v1. These lines
                    // carry the Y coordinate labels down the left edge.
                    for (int i = -count; i <= count; i++)
                    {
                        #region Draw Vertical lines
                        List<Vector3> ListVertical = new List<Vector3>();
                       

                        Vector3 positionSuper = middlePoint + v1 * (float)(i * gridSize * scale);
                        Vector3 vectorS = middlePoint + v1 * (float)(i * gridSize * scale) + perpendicularBase;

                        #region Draw Horizontal lines

                        Class.MathematicalAndLogicalClass.Mathes.intersectionTwoLines inter1 = Class.MathematicalAndLogicalClass.Mathes.getIntersectionTwoLines2D(positionSuper, vectorS, p1_, p2_);

                        if (!inter1.isSingular && Class.MathematicalAndLogicalClass.Mathes.verifyIfPointIsInsideLineSegment(p1_, p2_, inter1.intersection, 1))
                        {
                            ListVertical.Add(inter1.intersection);
                        }
                        Class.MathematicalAndLogicalClass.Mathes.intersectionTwoLines inter2 = Class.MathematicalAndLogicalClass.Mathes.getIntersectionTwoLines2D(positionSuper, vectorS, p1_, p3_);
                        if (!inter2.isSingular && Class.MathematicalAndLogicalClass.Mathes.verifyIfPointIsInsideLineSegment(p1_, p3_, inter2.intersection, 1))
                        {
                            ListVertical.Add(inter2.intersection);
                        }
                        Class.MathematicalAndLogicalClass.Mathes.intersectionTwoLines inter3 = Class.MathematicalAndLogicalClass.Mathes.getIntersectionTwoLines2D(positionSuper, vectorS, p4_, p3_);
                        if (!inter3.isSingular && Class.MathematicalAndLogicalClass.Mathes.verifyIfPointIsInsideLineSegment(p4_, p3_, inter3.intersection, 1))
                        {
                            ListVertical.Add(inter3.intersection);
                        }
                        Class.MathematicalAndLogicalClass.Mathes.intersectionTwoLines inter4 = Class.MathematicalAndLogicalClass.Mathes.getIntersectionTwoLines2D(positionSuper, vectorS, p4_, p2_);
                        if (!inter4.isSingular && Class.MathematicalAndLogicalClass.Mathes.verifyIfPointIsInsideLineSegment(p4_, p2_, inter4.intersection, 1))
                        {
                            ListVertical.Add(inter4.intersection);
                        }
                        if (ListVertical.Count == 2)
                        {
                            gfx.DrawLine(gridPen1, ListVertical[0].X, ListVertical[0].Y, ListVertical[1].X, ListVertical[1].Y);

                            // The label goes at the left end point of the line.
                            if (ListVertical[0].X < ListVertical[1].X)
                            {
                                Vector3 posiTemp = new Vector3((float)(center2.X - (middlePoint.X - ListVertical[0].X) / scale), (float)(center2.Y - (ListVertical[0].Y - middlePoint.Y) / scale), 0);
                                posiTemp = Class.MathematicalAndLogicalClass.Mathes.getPointInCanonicBase(posiTemp, new List<Vector3> { baseX, baseY, baseZ });

                                text = String.Format("{0:#,0}", posiTemp.Y + this.Main.getConfiguration().getInitialCoordinates()[1]);
                                size = gfx.MeasureString(text, this.fontArial6Regular);
                                System.Drawing.RectangleF rec1 = new System.Drawing.RectangleF(ListVertical[0].X + 1, (float)(ListVertical[0].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                // The label is kept only if it does not collide with another and
                                // its anchor is at the left frame edge (`X - 1 < 5%` of the page
                                // width).
                                if (!ListRectanglesText.Any(x => x.IntersectsWith(rec1)) && ListVertical[0].X - 1 < page.Width*0.05)
                                {
                                    // Left labels are drawn only on left-column tiles. The
                                    // rectangle is still recorded on every tile.
                                    if (position == "00" || position == "10") gfx.DrawString(text, this.fontArial6Regular, XBrushes.Black, ListVertical[0].X + 1, ListVertical[0].Y - 2);
                                    ListRectanglesText.Add(rec1);
                                }
                            }
                            else
                            {
                                Vector3 posiTemp = new Vector3((float)(center2.X - (middlePoint.X - ListVertical[1].X) / scale), (float)(center2.Y - (ListVertical[1].Y - middlePoint.Y) / scale), 0);
                                posiTemp = Class.MathematicalAndLogicalClass.Mathes.getPointInCanonicBase(posiTemp, new List<Vector3> { baseX, baseY, baseZ });

                                text = String.Format("{0:#,0}", posiTemp.Y + this.Main.getConfiguration().getInitialCoordinates()[1]);
                                size = gfx.MeasureString(text, this.fontArial6Regular);
                                System.Drawing.RectangleF rec1 = new System.Drawing.RectangleF(ListVertical[1].X + 1, (float)(ListVertical[1].Y - 2 - size.Height), (float)size.Width, (float)size.Height);
                                if (!ListRectanglesText.Any(x => x.IntersectsWith(rec1)) && ListVertical[1].X - 1 < page.Width * 0.05)
                                {
                                    if (position == "00" || position == "10") gfx.DrawString(text, this.fontArial6Regular, XBrushes.Black, ListVertical[1].X + 1, ListVertical[1].Y - 2);
                                    ListRectanglesText.Add(rec1);

                                }
                            }
                        }
                        #endregion

                        #endregion

                    }
                }
                #endregion 

                #region Scale
                // The scale bar is drawn once, on the lower-left tile, inside the frame's
                // bottom-left corner.
                if(PrintOptions.scale && position == "10")
                {
                    double X_scale = page.Width * 0.05 + 10;
                    double Y_scale = page.Height * 0.96 - (this.fontCalibri8Regular.GetHeight() * 2) - 10 - fontCalibri10Regular.GetHeight();
                    double increment = 1;
                    // The segment length in plan units is the smallest multiple of 5 whose scaled
                    // length reaches 2% of the page width. At scale 2 on a 1000-wide page, 5 gives
                    // 10 units (too short) and 10 gives 20, so each segment shows 10.
                    double dx = (5 * increment) * scale;
                    while (dx < page.Width * 0.02)
                    {
                        increment++;
                        dx = (5 * increment) * scale;

                    }
                    int index = 1;
                    bool enter = true;
                    while (enter)
                    {
                        // Segments are added until the next one would pass 20% of the page width.
                        // The first segment is always drawn.
                        if(X_scale + dx > page.Width * 0.2 && index > 1)
                        {
                            enter = false;
                            continue;
                        }
                        // Segments alternate between outlined (odd) and filled (even).
                        if (index % 2 == 0)
                        {
                            gfx.DrawRectangle(XBrushes.Black, X_scale, Y_scale, dx, fontCalibri10Regular.GetHeight());
                        }
                        else
                        {
                            gfx.DrawRectangle(XPens.Black, X_scale, Y_scale, dx, fontCalibri10Regular.GetHeight());
                        }

                        // Each segment end is labelled with its cumulative distance, for example
                        // 10, 20 and 30. The start is labelled 0 once.
                        text = String.Format("{0:#,0}", (5 * increment * index));
                        size = gfx.MeasureString(text, this.fontCalibri10Regular);
                        gfx.DrawString(text, this.fontCalibri10Regular, XBrushes.Black, dx + X_scale - size.Width / 2, Y_scale - 3);
                        if(index == 1)
                        {
                            text = String.Format("0");
                            size = gfx.MeasureString(text, this.fontCalibri10Regular);
                            gfx.DrawString(text, this.fontCalibri10Regular, XBrushes.Black, X_scale - size.Width / 2, Y_scale - 3);

                        }

                        X_scale += dx;
                        index = index + 1;



                    }
                }
                #endregion

                #region Draw Legend

                // Toe information and the legend go on the lower-right tile.
                if(position == "11")
                {
                    drawToeInfo(page);
                    drawLegend(page, 2);
                }
                #endregion

                #region Comments
                // Comments go on the upper-right tile. This is the last step, and the catch below
                // discards any failure in these helpers too.
                if (position == "01")
                {
                    drawComment(page);
                }
                #endregion



                #endregion
                
            }
            catch
            {

            }
        }
    }
}
