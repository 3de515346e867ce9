/*
 * Draws a plan view of the boreholes onto a PDF page through PdfSharp's XGraphics. The plan shows
 * their crack radii, terrain contours, crest and toe lines, zones, points, a rotated coordinate
 * grid, a north arrow and a scale bar. One call draws one tile of the plan. A position code picks
 * a quarter of the extent of all plotted features, or a half when the plan is split over two
 * pages, and the tile is scaled to fill the frame below the current line. Boreholes, contours,
 * crest, toe, zones and points all go through the same chain: a change of base to the chosen plan
 * axes, a shift by the tile's centre, a uniform zoom, and a flip of Y onto the page. The method
 * reads and writes the partial class's shared drawing state (gfx, actualLine, actualPage, text,
 * size), and leaves the head info, toe info, legend and comments to the class's other draw
 * methods, each called for one position code only.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Linq.Expressions;
using System.Numerics;
using System.Security.Policy;
using System.Windows.Forms;
using System.Xml.Linq;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Charts;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Ribbon;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Properties;
using WinFormsGraphicsDevice;
using static WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using Vector3 = Microsoft.Xna.Framework.Vector3;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        /// <summary>
        /// Draws one tile of the plan. The frame edges and centre offsets below treat the first
        /// character of position as upper (0) or lower (1) and the second as left (0) or right (1),
        /// so "00" is the upper-left tile and "11" the lower-right. With isTwoPages the plan is
        /// split into left and right halves only and just "00" and "01" are handled; any other code
        /// draws no frame and leaves the centre offset at zero. The page argument is replaced by a
        /// new page unless isPreview is set.
        /// </summary>
        private void drawEDZPlan(PdfPage page, string position, bool isTwoPages)
        {
            // Any exception thrown below is caught at the end and discarded, so a failure stops
            // the tile part-way and leaves whatever was already drawn on the page.
            try
            {
                // With no boreholes nothing at all is drawn for the tile. The Min and Max calls on
                // newPositions further down rely on this list holding at least one borehole
                // position.
                if (this.Main.getTerrain().BoreholesList.Count < 1)
                {
                    return;
                }
                // Outside preview each tile gets its own new page in this.document with the
                // configured size, and this.gfx is rebound to it. In preview the caller's page and
                // the current gfx are used as they are.
                if (!isPreview)
                {
                    page = this.document.AddPage();
                    page.Size = myPdfSize;
                    this.gfx = XGraphics.FromPdfPage(page);
                    page.Orientation = PdfSharp.PageOrientation.Landscape;
                }
                // Only the upper-left tile carries the document head and the section title. Every
                // tile still measures the title and advances actualLine by 3 points, so the plan
                // area starts at the same offset on each.
                if (position == "00")
                {
                    this.drawHeadInfo(page, false);
                }
                // actualPage counts one more page whenever any of these other report sections is
                // enabled.
                if (PrintOptions.explosiveOrdering || PrintOptions.accessoriesOrdering || PrintOptions.blastResume || PrintOptions.comments || PrintOptions.chargeRuleDesign || PrintOptions.boreholeInformation)
                {
                    this.actualPage++;
                }
                this.text = "Excavation Damage Zone";
                this.size = this.gfx.MeasureString(this.text, this.fontCalibri10Bold);
                if (position == "00")
                {
                    this.gfx.DrawString(this.text, this.fontCalibri10Bold, XBrushes.Black, page.Width * 0.05, this.actualLine);
                }
                // From here actualLine marks the frame's top edge. The bottom edge used throughout
                // is 96% of the page height less two line heights of the 8-point Calibri font, and
                // the side edges sit at 5% and 95% of the page width.
                this.actualLine += 3;
                // Each tile draws only the frame edges on its outer sides, so tiles laid side by
                // side form one box. Upper tiles get the top edge, lower tiles the bottom, left
                // tiles the left side and right tiles the right side. The right side is drawn with
                // a 0.95-point pen, the other edges with 0.5 points.
                if (!isTwoPages)
                {
                    switch (position)
                    {
                        case "00":
                            this.gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, this.actualLine, page.Width * 0.95, this.actualLine);
                            this.gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, this.actualLine, page.Width * 0.05, page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0);
                            break;
                        case "10":
                            this.gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0, page.Width * 0.95, page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0);
                            this.gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, this.actualLine, page.Width * 0.05, page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0);
                            break;
                        case "01":
                            this.gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, this.actualLine, page.Width * 0.95, this.actualLine);
                            this.gfx.DrawLine(new XPen(XColors.Black, 0.95), page.Width * 0.95, this.actualLine, page.Width * 0.95, page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0);
                            break;
                        case "11":
                            this.gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0, page.Width * 0.95, page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0);
                            this.gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, this.actualLine, page.Width * 0.95, page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0);
                            break;
                    }
                }
                else
                {
                    // In the two-page split each half spans the full height, so both halves draw
                    // the top and bottom edges plus their own outer side.
                    switch (position)
                    {
                        case "00":
                            this.gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, this.actualLine, page.Width * 0.95, this.actualLine);
                            this.gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, this.actualLine, page.Width * 0.05, page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0);
                            this.gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0, page.Width * 0.95, page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0);
                            break;
                        case "01":
                            this.gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, this.actualLine, page.Width * 0.95, this.actualLine);
                            this.gfx.DrawLine(new XPen(XColors.Black, 0.95), page.Width * 0.95, this.actualLine, page.Width * 0.95, page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0);
                            this.gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0, page.Width * 0.95, page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0);
                            break;
                    }
                }
                // The plan axes default to world X, Y and Z, and they change only when there are
                // more than three boreholes.
                Vector3 baseX = Vector3.UnitX;
                Vector3 baseY = Vector3.UnitY;
                Vector3 baseZ = Vector3.UnitZ;
                // Best-north mode lays the plan's X axis along the longest span of the plotted
                // features, so the layout stretches along the page width.
                if (this.Main.getTerrain().BoreholesList.Count > 3 && PrintOptions.useBestNorth)
                {
                    // The collars are reduced to the hull returned by ConvexHull.getPoly before
                    // the pair search. Crest, toe, zone vertices and points are appended whole,
                    // but only when they will be printed.
                    List<Vector3> points = (from x in this.Main.getTerrain().BoreholesList
                        select x.Position).ToList<Vector3>();
                    points = ConvexHull.getPoly(points);
                    if (PrintOptions.crestAndToe)
                    {
                        points.AddRange(this.Main.getTerrain().CrestAndToe.Crest);
                        points.AddRange(this.Main.getTerrain().CrestAndToe.Toe);
                    }
                    if (PrintOptions.printZones)
                    {
                        for (int j = 0; j < this.Main.getTerrain().GeometricalZone.Count; j++)
                        {
                            GeometricalZone gm = this.Main.getTerrain().GeometricalZone[j];
                            points.AddRange((from x in gm.Drawpoints
                                select x.sphere.Position).ToList<Vector3>());
                        }
                    }
                    if (PrintOptions.printPoints)
                    {
                        for (int k = 0; k < this.Main.getTerrain().GeometricalPoints.Count; k++)
                        {
                            DrawPoint d = this.Main.getTerrain().GeometricalPoints[k];
                            points.Add(d.sphere.Position);
                        }
                    }
                    // The search visits every unordered pair once. It keeps the pair with the
                    // largest greater coordinate difference (the larger of |dx| and |dy|, rounded
                    // to 3 decimals). When a pair comes within 0.01 of that maximum, the one with
                    // the smaller other difference wins, i.e. the pair closer to axis-aligned.
                    // Example: (0,0)-(100,10) scores 100 with 10, and (0,0)-(100,0) scores 100
                    // with 0, so the second pair is kept. The cost grows with the square of the
                    // point count.
                    int indFirst = 0;
                    int indSec = 0;
                    double maxDist = -100000.0;
                    double minY = 1000000.0;
                    for (int i = 0; i < points.Count - 1; i++)
                    {
                        for (int a = i + 1; a < points.Count; a++)
                        {
                            Vector3 posI = points[i];
                            Vector3 posA = points[a];
                            double diffX = Math.Round((double)Math.Max(Math.Abs(posI.X - posA.X), Math.Abs(posI.Y - posA.Y)), 3);
                            double diffY = Math.Round((double)Math.Min(Math.Abs(posI.X - posA.X), Math.Abs(posI.Y - posA.Y)), 3);
                            if (diffX > maxDist)
                            {
                                maxDist = diffX;
                                indFirst = i;
                                indSec = a;
                                minY = diffY;
                            }
                            else if (Math.Abs(diffX - maxDist) < 0.01 && diffY < minY)
                            {
                                maxDist = diffX;
                                indFirst = i;
                                indSec = a;
                                minY = diffY;
                            }
                        }
                    }
                    // baseX is the horizontal direction between the chosen pair with its Z
                    // component dropped. baseY is UnitZ × baseX, which is baseX turned 90°
                    // counter-clockwise in the XY plane, and Z stays vertical.
                    baseX = points[indSec] - points[indFirst];
                    baseX.Z = 0;
                    baseX.Normalize();
                    baseY = Vector3.Cross(Vector3.UnitZ, baseX);
                    baseY.Normalize();
                    baseZ = Vector3.UnitZ;
                    // The signs are then forced so that baseX points towards positive world X and
                    // baseY towards positive world Y; each axis is checked separately.
                    if (baseX.X < 0f)
                    {
                        baseX *= -1f;
                    }
                    if (baseY.Y < 0f)
                    {
                        baseY *= -1f;
                    }
                }
                else if (this.Main.getTerrain().BoreholesList.Count > 3)
                {
                    baseX = Mathes.RotationXYbyAnyDegrees(baseX, Vector3.Zero, PrintOptions.printAzimuthValue);
                    baseY = Mathes.RotationXYbyAnyDegrees(baseY, Vector3.Zero, PrintOptions.printAzimuthValue);
                }
                float angleWithY = Mathes.angleBetweenVectors(Vector3.UnitY, baseY);
                // The north arrow points along the negated plan Y axis in page coordinates, where
                // Y grows downwards. With the default axes this is (0,-1), straight up the page.
                // The same direction also orients the grid below.
                Vector3 direction = new Vector3(-baseY.X, -baseY.Y, 0f);
                direction.Normalize();
                // The arrow is a thin triangle. pp0 sits 5% of the page height right of and below
                // the frame's top-left corner, and the tip pp1 lies 3% of the page height away
                // along direction. The base corners pp2 and pp3 lie 0.2% of the page height to
                // either side of pp0. On a page 595 points high that is an arrow 17.85 points long
                // with a base about 2.4 points wide.
                Vector3 pp0 = new Vector3((float)page.Width * 0.05f + (float)page.Height * 0.05f, (float)this.actualLine + (float)page.Height * 0.05f, 0f);
                Vector3 pp1 = pp0 + direction * ((float)page.Height * 0.03f);
                Vector3 direNV = pp1 - pp0;
                direNV.Normalize();
                Vector3 perpendicular = Mathes.RotationXYbyAnyDegrees(direNV, Vector3.Zero, 90f);
                Vector3 pp2 = pp0 + perpendicular * ((float)page.Height * 0.002f);
                Vector3 pp3 = pp0 - perpendicular * ((float)page.Height * 0.002f);
                // The triangle's vertices are truncated to whole points before drawing.
                List<Point> points2 = new List<Point>
                {
                    new Point((int)pp1.X, (int)pp1.Y),
                    new Point((int)pp2.X, (int)pp2.Y),
                    new Point((int)pp3.X, (int)pp3.Y)
                };
                if (position == "00")
                {
                    // The arrow and its letter are drawn only on the upper-left tile, but their
                    // geometry is always computed because direction is reused by the grid.
                    this.gfx.DrawPolygon(XBrushes.Black, points2.Select(point => new XPoint(point.X, point.Y)).ToArray(), XFillMode.Alternate);
                }
                this.text = "N";
                this.size = this.gfx.MeasureString(this.text, this.fontCalibri10Bold);
                // The "N" is centred horizontally on the arrow tip and raised by one point.
                Vector3 posT = pp1 + new Vector3((float)(-(float)this.size.Width / 2.0), -1f, 0f);
                if (position == "00")
                {
                    this.gfx.DrawString(this.text, this.fontCalibri10Bold, XBrushes.Black, posT.X, posT.Y);
                }
                // newPositions gathers every plotted feature, expressed in the plan axes, so the
                // tile size and offsets below cover all of them. For inclined boreholes (Angle
                // above zero) the toe position is added as well, since it lies away from the
                // collar.
                List<Vector3> newPositions = (from x in this.Main.getTerrain().BoreholesList
                    select Mathes.getPointInNewBase(x.Position, new List<Vector3>
                    {
                        baseX,
                        baseY,
                        baseZ
                    })).ToList<Vector3>();
                if (PrintOptions.crestAndToe)
                {
                    newPositions.AddRange((from x in this.Main.getTerrain().CrestAndToe.Crest
                        select Mathes.getPointInNewBase(x, new List<Vector3>
                        {
                            baseX,
                            baseY,
                            baseZ
                        })).ToList<Vector3>());
                    newPositions.AddRange((from x in this.Main.getTerrain().CrestAndToe.Toe
                        select Mathes.getPointInNewBase(x, new List<Vector3>
                        {
                            baseX,
                            baseY,
                            baseZ
                        })).ToList<Vector3>());
                }
                if (PrintOptions.printZones)
                {
                    for (int t = 0; t < this.Main.getTerrain().GeometricalZone.Count; t++)
                    {
                        GeometricalZone gm2 = this.Main.getTerrain().GeometricalZone[t];
                        newPositions.AddRange((from x in gm2.Drawpoints
                            select Mathes.getPointInNewBase(x.sphere.Position, new List<Vector3>
                            {
                                baseX,
                                baseY,
                                baseZ
                            })).ToList<Vector3>());
                    }
                }
                if (PrintOptions.printPoints)
                {
                    newPositions.AddRange((from x in (from x in this.Main.getTerrain().GeometricalPoints
                        select x.sphere.Position).ToList<Vector3>()
                        select Mathes.getPointInNewBase(x, new List<Vector3>
                        {
                            baseX,
                            baseY,
                            baseZ
                        })).ToList<Vector3>());
                }
                if (this.Main.getTerrain().BoreholesList.Any((Borehole x) => x.Angle > 0f))
                {
                    newPositions.AddRange((from x in this.Main.getTerrain().BoreholesList.Where((Borehole x) => x.Angle > 0f)
                        select Mathes.getPointInNewBase(x.getToePosition(), new List<Vector3>
                        {
                            baseX,
                            baseY,
                            baseZ
                        })).ToList<Vector3>());
                }
                // maxX and maxY are the world-unit width and height shown by one tile. A quarter
                // tile takes half the full extent in each direction; a two-page half takes half
                // the width and the full height. Example: plan extents X from 0 to 200 and Y from
                // 0 to 100 give a quarter tile of 100 by 50.
                double maxX = 1.0;
                double maxY = 1.0;
                if (!isTwoPages)
                {
                    maxX = (double)(newPositions.Max((Vector3 x) => x.X) - newPositions.Min((Vector3 x) => x.X)) / 2.0;
                    maxY = (double)(newPositions.Max((Vector3 x) => x.Y) - newPositions.Min((Vector3 x) => x.Y)) / 2.0;
                }
                else
                {
                    maxX = (double)(newPositions.Max((Vector3 x) => x.X) - newPositions.Min((Vector3 x) => x.X)) / 2.0;
                    maxY = (double)(newPositions.Max((Vector3 x) => x.Y) - newPositions.Min((Vector3 x) => x.Y));
                }
                // If every feature sits on one point, both sizes are zero, and setting maxX to 1
                // keeps the zoom finite.
                if (maxX == 0 && maxY == 0)
                {
                    maxX = 1;
                }
                // displaceZero is the plan coordinate placed at the centre of the page area, the
                // midpoint of this tile's share of the extents. With the extents above, "00" gets
                // X = 0·3/4 + 200·1/4 = 50 and Y = 0·1/4 + 100·3/4 = 75, the centre of the
                // upper-left quarter. "11" gets X = 150 and Y = 25.
                Vector3 displaceZero = default(Vector3);
                if (!isTwoPages)
                {
                    switch (position)
                    {
                        case "00":
                            displaceZero = new Vector3((float)newPositions.Min((Vector3 x) => x.X) * 3f / 4f + (float)newPositions.Max((Vector3 x) => x.X) * 1f / 4f, (float)newPositions.Min((Vector3 x) => x.Y) * 1f / 4f + (float)newPositions.Max((Vector3 x) => x.Y) * 3f / 4f, 0f);
                            break;
                        case "10":
                            displaceZero = new Vector3((float)newPositions.Min((Vector3 x) => x.X) * 3f / 4f + (float)newPositions.Max((Vector3 x) => x.X) * 1f / 4f, (float)newPositions.Min((Vector3 x) => x.Y) * 3f / 4f + (float)newPositions.Max((Vector3 x) => x.Y) * 1f / 4f, 0f);
                            break;
                        case "01":
                            displaceZero = new Vector3((float)newPositions.Min((Vector3 x) => x.X) * 1f / 4f + (float)newPositions.Max((Vector3 x) => x.X) * 3f / 4f, (float)newPositions.Min((Vector3 x) => x.Y) * 1f / 4f + (float)newPositions.Max((Vector3 x) => x.Y) * 3f / 4f, 0f);
                            break;
                        case "11":
                            displaceZero = new Vector3((float)newPositions.Min((Vector3 x) => x.X) * 1f / 4f + (float)newPositions.Max((Vector3 x) => x.X) * 3f / 4f, (float)newPositions.Min((Vector3 x) => x.Y) * 3f / 4f + (float)newPositions.Max((Vector3 x) => x.Y) * 1f / 4f, 0f);
                            break;
                    }
                }
                else
                {
                    // In the two-page split only X is moved to a half, while Y is centred on the
                    // full extent.
                    switch (position)
                    {
                        case "00":
                            displaceZero = new Vector3((float)newPositions.Min((Vector3 x) => x.X) * 3f / 4f + (float)newPositions.Max((Vector3 x) => x.X) * 1f / 4f, (float)newPositions.Min((Vector3 x) => x.Y) / 2f + (float)newPositions.Max((Vector3 x) => x.Y) / 2f, 0f);
                            break;
                        case "01":
                            displaceZero = new Vector3((float)newPositions.Min((Vector3 x) => x.X) * 1f / 4f + (float)newPositions.Max((Vector3 x) => x.X) * 3f / 4f, (float)newPositions.Min((Vector3 x) => x.Y) / 2f + (float)newPositions.Max((Vector3 x) => x.Y) / 2f, 0f);
                            break;
                    }
                }
                // The plan is centred horizontally on the page, and vertically midway between
                // actualLine and the frame's bottom edge.
                double XCenter = (double)page.Width * 0.5;
                double YCenter = (double)(page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0) / 2.0 + this.actualLine / 2.0;
                // zoomAll converts world units to points. It starts by fitting the tile width into
                // 95% of 90% of the page width. It then shrinks by 1% per step until the tile
                // height fits the frame height less a margin of 5% of the page height. Example: an
                // 842-point width gives 719.91 points, so maxX = 100 starts at 7.2 points per
                // unit; if maxY = 50 must fit in 300 points, the loop stops after 19 steps near
                // 5.95.
                double maxWidthPoint = (double)page.Width * 0.9 * 0.95;
                double zoomAll = maxWidthPoint / maxX;
                while ((double)maxY * zoomAll > (double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0 - (double)page.Height * 0.05 - this.actualLine && !double.IsInfinity(zoomAll))
                {
                    zoomAll *= 0.99;
                }
                // When maxX is zero (all features share one plan X), the first division gives
                // infinity. The loop is then skipped, because scaling infinity never brings it
                // down, and the zoom is taken from the available height alone.
                if (double.IsInfinity(zoomAll))
                {
                    zoomAll = ((double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0 - (double)page.Height * 0.05 - this.actualLine) / maxY;
                }
                // A final 1% cut leaves a small margin, so 5.95 in the example above becomes about
                // 5.89.
                zoomAll *= 0.99;
                // xRef, yRef, maxXGraph and maxYGraph bound the scaled tile on the page.
                // Boreholes, contours, crest and toe are drawn only when they fall inside this
                // box, which is how each tile shows just its part of the plan.
                double xRef = XCenter - zoomAll * maxX / 2.0;
                double yRef = YCenter - zoomAll * maxY / 2.0;
                double maxXGraph = XCenter + zoomAll * maxX / 2.0;
                double maxYGraph = YCenter + zoomAll * maxY / 2.0;
                if (PrintOptions.contourLines)
                {
                    XPen isoPen = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                    isoPen.DashStyle = XDashStyle.Solid;
                    // Contour vertices are read four at a time, and only the first two of each
                    // group, k and k+1, form the drawn segment. Every k reached therefore needs an
                    // element at k+1. A segment is drawn when either end lies inside the tile box,
                    // so it can run past the box edge.
                    for (int j = 0; j < this.Main.getTerrain().IsolinesTerrain.Count; j++)
                    {
                        for (int k = 0; k < this.Main.getTerrain().IsolinesTerrain[j].VertexPositionColorNormal.Count; k += 4)
                        {
                            Vector3 pos0 = Mathes.getPointInNewBase(this.Main.getTerrain().IsolinesTerrain[j].VertexPositionColorNormal[k].Position, new List<Vector3>
                            {
                                baseX,
                                baseY,
                                baseZ
                            }) - displaceZero;
                            Vector3 pos_2 = Mathes.getPointInNewBase(this.Main.getTerrain().IsolinesTerrain[j].VertexPositionColorNormal[k + 1].Position, new List<Vector3>
                            {
                                baseX,
                                baseY,
                                baseZ
                            }) - displaceZero;
                            // Each plan point reaches the page as X = XCenter + (x −
                            // displaceZero.X)·zoomAll and Y = YCenter − (y −
                            // displaceZero.Y)·zoomAll. The minus on Y turns the plan's upward Y
                            // into the page's downward Y.
                            Vector3 newpointF = new Vector3((float)(pos0.X * (float)zoomAll), (float)(pos0.Y * (float)zoomAll), 0f);
                            Vector3 newpointS = new Vector3((float)(pos_2.X * (float)zoomAll), (float)(pos_2.Y * (float)zoomAll), 0f);
                            double XF = XCenter + newpointF.X;
                            double YF = YCenter - newpointF.Y;
                            double XS = XCenter + newpointS.X;
                            double YS = YCenter - newpointS.Y;
                            if ((XF > xRef && XF < maxXGraph && YF > yRef && YF < maxYGraph) || (XS > xRef && XS < maxXGraph && YS > yRef && YS < maxYGraph))
                            {
                                this.gfx.DrawLine(isoPen, XF, YF, XS, YS);
                            }
                        }
                    }
                }
                // Crest and toe are open polylines joining consecutive points, the crest in
                // translucent red and the toe in translucent blue. A list with fewer than two
                // points draws nothing.
                if (PrintOptions.crestAndToe)
                {
                    for (int j = 0; j < this.Main.getTerrain().CrestAndToe.Crest.Count - 1; j++)
                    {
                        Vector3 pos0 = Mathes.getPointInNewBase(this.Main.getTerrain().CrestAndToe.Crest[j], new List<Vector3>
                        {
                            baseX,
                            baseY,
                            baseZ
                        }) - displaceZero;
                        Vector3 pos_2 = Mathes.getPointInNewBase(this.Main.getTerrain().CrestAndToe.Crest[j + 1], new List<Vector3>
                        {
                            baseX,
                            baseY,
                            baseZ
                        }) - displaceZero;
                        Vector3 newpointF = new Vector3((float)(pos0.X * (float)zoomAll), (float)(pos0.Y * (float)zoomAll), 0f);
                        Vector3 newpointS = new Vector3((float)(pos_2.X * (float)zoomAll), (float)(pos_2.Y * (float)zoomAll), 0f);
                        double XF = XCenter + newpointF.X;
                        double YF = YCenter - newpointF.Y;
                        double XS = XCenter + newpointS.X;
                        double YS = YCenter - newpointS.Y;
                        if ((XF > xRef && XF < maxXGraph && YF > yRef && YF < maxYGraph) || (XS > xRef && XS < maxXGraph && YS > yRef && YS < maxYGraph))
                        {
                            this.gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Red.R, XColors.Red.G, XColors.Red.B), 1.0), XF, YF, XS, YS);
                        }
                    }
                    for (int j = 0; j < this.Main.getTerrain().CrestAndToe.Toe.Count - 1; j++)
                    {
                        Vector3 pos0 = Mathes.getPointInNewBase(this.Main.getTerrain().CrestAndToe.Toe[j], new List<Vector3>
                        {
                            baseX,
                            baseY,
                            baseZ
                        }) - displaceZero;
                        Vector3 pos_2 = Mathes.getPointInNewBase(this.Main.getTerrain().CrestAndToe.Toe[j + 1], new List<Vector3>
                        {
                            baseX,
                            baseY,
                            baseZ
                        }) - displaceZero;
                        Vector3 newpointF = new Vector3((float)(pos0.X * (float)zoomAll), (float)(pos0.Y * (float)zoomAll), 0f);
                        Vector3 newpointS = new Vector3((float)(pos_2.X * (float)zoomAll), (float)(pos_2.Y * (float)zoomAll), 0f);
                        double XF = XCenter + newpointF.X;
                        double YF = YCenter - newpointF.Y;
                        double XS = XCenter + newpointS.X;
                        double YS = YCenter - newpointS.Y;
                        // A toe segment also needs its second end above the frame's bottom edge.
                        if (YS < (double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0 && ((XF > xRef && XF < maxXGraph && YF > yRef && YF < maxYGraph) || (XS > xRef && XS < maxXGraph && YS > yRef && YS < maxYGraph)))
                        {
                            this.gfx.DrawLine(new XPen(XColor.FromArgb(120, XColors.Blue.R, XColors.Blue.G, XColors.Blue.B), 1.0), XF, YF, XS, YS);
                        }
                    }
                }
                // Each borehole's fill colour is looked up by its type in the configured stemming
                // colours. First throws when a type has no entry, which ends the tile through the
                // catch below.
                List<typeOfBoreholeAndColorOfStemming> typehole = this.Main.getConfiguration().getDefaultBoreholesStemmingColor();
                new List<RectangleF>();
                new List<RectangleF>();
                new List<string>();
                new List<RectangleF>();
                // Per-hole positions, radii and label texts are computed for every borehole. Only
                // the drawing calls are gated by the tile box, widened by one point on every side,
                // so holes within a point of a tile boundary can appear on both neighbouring
                // tiles.
                foreach (Borehole b in this.Main.getTerrain().BoreholesList)
                {
                    Vector3 newpoint = Mathes.getPointInNewBase(b.Position, new List<Vector3>
                    {
                        baseX,
                        baseY,
                        baseZ
                    }) - displaceZero;
                    Vector3 newposition = new Vector3((float)(newpoint.X * (float)zoomAll), (float)(newpoint.Y * (float)zoomAll), 0f);
                    double X = XCenter + newposition.X;
                    double Y = YCenter - newposition.Y;
                    // The hole radius on the page is half the diameter, scaled by the configured
                    // diameter zoom, the plan zoom and the preview window's hole zoom, so holes
                    // can be drawn larger than true scale.
                    double siholes = (double)b.Diameter / 2.0 * this.Main.getConfiguration().ZoomBoreholeDiameter * (double)zoomAll * (double)this.Main.PrintPreviewWindow.ZoomHole;
                    Microsoft.Xna.Framework.Color newholes = typehole.First((typeOfBoreholeAndColorOfStemming x) => x.type == b.Type).color;
                    if (X > xRef - 1.0 && X < maxXGraph + 1.0 && Y > yRef - 1.0 && Y < maxYGraph + 1.0)
                    {
                        // Non-ghost holes get a disc in their stemming colour at alpha 100 of 255.
                        // Ghost holes get the class's cross symbol instead. Every visible hole
                        // then gets a dotted black outline of the same radius.
                        if (b.Type != Borehole.typeOfBorehole.Ghost)
                        {
                            this.gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(100, newholes.R, newholes.G, newholes.B)), X - siholes, Y - siholes, 2.0 * siholes, 2.0 * siholes);
                        }
                        else
                        {
                            this.drawGhostX(X, Y, siholes, this.gfx);
                        }
                    }
                    if (X > xRef - 1.0 && X < maxXGraph + 1.0 && Y > yRef - 1.0 && Y < maxYGraph + 1.0)
                    {
                        this.gfx.DrawEllipse(new XPen(XColors.Black, 0.5)
                        {
                            DashStyle = XDashStyle.Dot
                        }, X - siholes, Y - siholes, 2.0 * siholes, 2.0 * siholes);
                    }
                    // The crack circle is scaled by zoomAll alone, so it keeps the true plan
                    // scale, and it is drawn only for a positive crack radius. Example: a radius
                    // of 2.5 units at zoom 5.89 gives a circle of about 14.7 points.
                    if (X > xRef - 1.0 && X < maxXGraph + 1.0 && Y > yRef - 1.0 && Y < maxYGraph + 1.0 && b.CrushAndCrack.CrackRadius > 0.0)
                    {
                        double crackRadius = b.CrushAndCrack.CrackRadius * zoomAll;
                        Microsoft.Xna.Framework.Color newCrackC = Microsoft.Xna.Framework.Color.Red;
                        this.gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(50, newCrackC.R, newCrackC.G, newCrackC.B)), X - crackRadius, Y - crackRadius, 2.0 * crackRadius, 2.0 * crackRadius);
                        this.gfx.DrawEllipse(new XPen(XColors.Black, 0.5)
                        {
                            DashStyle = XDashStyle.Dot
                        }, X - crackRadius, Y - crackRadius, 2.0 * crackRadius, 2.0 * crackRadius);
                    }
                    // The hole tag is its number, or its label text when labels are enabled and
                    // the label is not empty. It is centred horizontally on the hole and placed
                    // one point above the hole's outline.
                    if (PrintOptions.printShowHoleId)
                    {
                        this.text = b.Number.ToString();
                        if (PrintOptions.printUseLabel && b.Label != "")
                        {
                            this.text = b.Label;
                        }
                        if (PrintOptions.printUseLabel && b.Label != "")
                        {
                            this.text = b.Label;
                        }
                        this.size = this.gfx.MeasureString(this.text, this.fontNumber);
                        if (X > xRef - 1.0 && X < maxXGraph + 1.0 && Y > yRef - 1.0 && Y < maxYGraph + 1.0)
                        {
                            // The tag uses the preview window's number colour at alpha 120.
                            this.gfx.DrawString(this.text, this.fontNumber, new XSolidBrush(XColor.FromArgb(120, Main.PrintPreviewWindow.NumberColor.SelectedColor.R, Main.PrintPreviewWindow.NumberColor.SelectedColor.G, Main.PrintPreviewWindow.NumberColor.SelectedColor.B)), X - this.size.Width / 2.0, Y - siholes - 1.0);
                        }
                    }
                    // The crack radius is printed under each hole with one decimal and thousands
                    // separators, and converted by meter2feet when the report is not metric. It is
                    // printed even when the radius is zero.
                    this.text = string.Format("{0:#,0.0}", b.CrushAndCrack.CrackRadius * (this.isMetric ? 1.0 : this.meter2feet));
                    this.size = this.gfx.MeasureString(this.text, this.fontArial6Regular);
                    if (X > xRef - 1.0 && X < maxXGraph + 1.0 && Y > yRef - 1.0 && Y < maxYGraph + 1.0)
                    {
                        // The value is drawn in 7-point Arial in the preview window's main colour
                        // at alpha 150. It is centred under the hole, twice the hole radius plus 5
                        // points below its centre.
                        this.gfx.DrawString(this.text, new XFont("Arial", 7.0, XFontStyleEx.Regular, this.options), new XSolidBrush(XColor.FromArgb(150, Main.PrintPreviewWindow.MainColor.SelectedColor.R, Main.PrintPreviewWindow.MainColor.SelectedColor.G, Main.PrintPreviewWindow.MainColor.SelectedColor.B)), (double)((float)(X - this.size.Width / 2.0)), (double)((float)(Y + 2.0 * siholes + 5.0)));
                    }
                }
                // Each zone is drawn as a closed outline: the modulo wraps the last vertex back to
                // the first. Zone outlines and labels skip the tile box test, so every tile draws
                // them wherever they fall.
                if (PrintOptions.printZones)
                {
                    XPen zonePen = new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7);
                    zonePen.DashStyle = XDashStyle.Solid;
                    for (int j = 0; j < this.Main.getTerrain().GeometricalZone.Count; j++)
                    {
                        List<Vector3> vertexpo = (from x in this.Main.getTerrain().GeometricalZone[j].Drawpoints
                            select x.sphere.Position).ToList<Vector3>();
                        Microsoft.Xna.Framework.Color co = this.Main.getTerrain().GeometricalZone[j].mycolor;
                        zonePen = new XPen(XColor.FromArgb(50, co.R, co.G, co.B), 1.0);
                        zonePen.DashStyle = XDashStyle.Solid;
                        // The label goes at the point Mathes.getCenterOfPoints returns for the
                        // zone's world vertices, mapped to the page like any other point, in the
                        // zone colour at alpha 50.
                        Vector3 cv = Mathes.getCenterOfPoints(vertexpo);
                        cv = Mathes.getPointInNewBase(cv, new List<Vector3>
                        {
                            baseX,
                            baseY,
                            baseZ
                        }) - displaceZero;
                        Vector3 newcv = new Vector3((float)(cv.X * (float)zoomAll), (float)(cv.Y * (float)zoomAll), 0f);
                        double XC = XCenter + newcv.X;
                        double YC = YCenter - newcv.Y;
                        this.size = this.gfx.MeasureString(this.Main.getTerrain().GeometricalZone[j].label, this.fontCalibri10Regular);
                        this.gfx.DrawString(this.Main.getTerrain().GeometricalZone[j].label, this.fontCalibri10Regular, new XSolidBrush(XColor.FromArgb(50, co.R, co.G, co.B)), XC - this.size.Width / 2.0, YC);
                        for (int k = 0; k < vertexpo.Count; k++)
                        {
                            Vector3 pos0 = Mathes.getPointInNewBase(vertexpo[k % vertexpo.Count], new List<Vector3>
                            {
                                baseX,
                                baseY,
                                baseZ
                            }) - displaceZero;
                            Vector3 pos_2 = Mathes.getPointInNewBase(vertexpo[(k + 1) % vertexpo.Count], new List<Vector3>
                            {
                                baseX,
                                baseY,
                                baseZ
                            }) - displaceZero;
                            Vector3 newpointF = new Vector3((float)(pos0.X * (float)zoomAll), (float)(pos0.Y * (float)zoomAll), 0f);
                            Vector3 newpointS = new Vector3((float)(pos_2.X * (float)zoomAll), (float)(pos_2.Y * (float)zoomAll), 0f);
                            double XF = XCenter + newpointF.X;
                            double YF = YCenter - newpointF.Y;
                            double XS = XCenter + newpointS.X;
                            double YS = YCenter - newpointS.Y;
                            this.gfx.DrawLine(zonePen, XF, YF, XS, YS);
                        }
                    }
                }
                // Points are discs of a fixed configured radius in page units, not scaled by
                // zoomAll. Like zones, they are not tested against the tile box.
                if (PrintOptions.printPoints)
                {
                    new XPen(XColor.FromArgb(100, 220, 220, 220), 0.7).DashStyle = XDashStyle.Solid;
                    for (int j = 0; j < this.Main.getTerrain().GeometricalPoints.Count; j++)
                    {
                        Vector3 pos0 = Mathes.getPointInNewBase(this.Main.getTerrain().GeometricalPoints[j].sphere.Position, new List<Vector3>
                        {
                            baseX,
                            baseY,
                            baseZ
                        }) - displaceZero;
                        Vector3 newpoint = new Vector3((float)(pos0.X * (float)zoomAll), (float)(pos0.Y * (float)zoomAll), 0f);
                        double XF = XCenter + newpoint.X;
                        double YF = YCenter - newpoint.Y;
                        double rad = this.Main.getConfiguration().RadioGeometricalZonePrint;
                        this.gfx.DrawEllipse(new XSolidBrush(XColor.FromArgb(80, 232, 68, 0)), XF - rad, YF - rad, 2.0 * rad, 2.0 * rad);
                    }
                }
                // The grid spacing in world units comes from the selected index: 1, 5, 10, 15, 20,
                // 25, 50 or 100. Any other index keeps 10.
                if (PrintOptions.grid)
                {
                    double gridFactor = 10.0;
                    switch (PrintOptions.gridIndex)
                    {
                        case 0:
                            gridFactor = 1.0;
                            break;
                        case 1:
                            gridFactor = 5.0;
                            break;
                        case 2:
                            gridFactor = 10.0;
                            break;
                        case 3:
                            gridFactor = 15.0;
                            break;
                        case 4:
                            gridFactor = 20.0;
                            break;
                        case 5:
                            gridFactor = 25.0;
                            break;
                        case 6:
                            gridFactor = 50.0;
                            break;
                        case 7:
                            gridFactor = 100.0;
                            break;
                    }
                    // Grid lines are built directly in page space through the page centre, which
                    // maps to displaceZero, so their labels show whatever coordinate each line
                    // crosses. One family runs along the north arrow's direction and is spaced
                    // along its perpendicular, directionMeridian; the other family swaps the two.
                    Vector3 positionZeroXY = new Vector3((float)XCenter, (float)YCenter, 0f);
                    Vector3 directionMeridian = Mathes.RotationXYbyAnyDegrees(direction, Vector3.Zero, 90f);
                    // number is how many spacings fit in half of 90% of the page width. Example: a
                    // width of 842, zoomAll 2 and spacing 10 give ceil(757.8 / 2 / 10 / 2) =
                    // ceil(18.9) = 19, so m runs from −19 to 19.
                    int number = (int)Math.Ceiling((double)page.Width * 0.9 / (double)zoomAll / gridFactor / 2.0);
                    XPen pen = new XPen(XColor.FromArgb(100, Color.LightBlue.R, Color.LightBlue.G, Color.LightBlue.B), 1.0);
                    pen.DashStyle = XDashStyle.Dash;
                    // These are the frame's four corners. Each grid line is intersected with the
                    // four frame edges with a 1-point tolerance, and it is drawn between the hits
                    // only when exactly two edges are met.
                    Vector3 leftUP = new Vector3((float)(page.Width * 0.05), (float)this.actualLine, 0f);
                    Vector3 leftDown = new Vector3((float)(page.Width * 0.05), (float)(page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0), 0f);
                    Vector3 rightUP = new Vector3((float)(page.Width * 0.95), (float)this.actualLine, 0f);
                    Vector3 rightDown = new Vector3((float)(page.Width * 0.95), (float)(page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0), 0f);
                    // textPosition holds the rectangles of labels placed so far, starting with the
                    // title. A new coordinate label is skipped if it would overlap any of them.
                    List<RectangleF> textPosition = new List<RectangleF>();
                    this.text = "Excavation Damage Zone";
                    this.size = this.gfx.MeasureString(this.text, this.fontCalibri10Bold);
                    textPosition.Add(new RectangleF((float)(page.Width * 0.05), (float)(this.actualLine - this.size.Height), (float)this.size.Width, (float)this.size.Height));
                    // Lines of the first family are labelled at their upper end with the world X
                    // coordinate. The page point is mapped back to plan coordinates by inverting
                    // the page transform, turned back to world axes with getPointInCanonicBase,
                    // and offset by the first initial coordinate.
                    for (int m = -number; m <= number; m++)
                    {
                        List<Vector3> twoPoints = new List<Vector3>();
                        Vector3 point0 = positionZeroXY + directionMeridian * (m * (float)gridFactor * (float)zoomAll);
                        Vector3 point_ = positionZeroXY + directionMeridian * (m * (float)gridFactor * (float)zoomAll) + direction;
                        Mathes.intersectionTwoLines inters = Mathes.getIntersectionTwoLines2D(point0, point_, leftUP, leftDown);
                        if (!inters.isSingular && Mathes.verifyIfPointIsInsideLineSegment(leftUP, leftDown, inters.intersection, 1f))
                        {
                            twoPoints.Add(inters.intersection);
                        }
                        Mathes.intersectionTwoLines inters2 = Mathes.getIntersectionTwoLines2D(point0, point_, leftUP, rightUP);
                        if (!inters2.isSingular && Mathes.verifyIfPointIsInsideLineSegment(leftUP, rightUP, inters2.intersection, 1f))
                        {
                            twoPoints.Add(inters2.intersection);
                        }
                        Mathes.intersectionTwoLines inters3 = Mathes.getIntersectionTwoLines2D(point0, point_, rightDown, rightUP);
                        if (!inters3.isSingular && Mathes.verifyIfPointIsInsideLineSegment(rightDown, rightUP, inters3.intersection, 1f))
                        {
                            twoPoints.Add(inters3.intersection);
                        }
                        Mathes.intersectionTwoLines inters4 = Mathes.getIntersectionTwoLines2D(point0, point_, rightDown, leftDown);
                        if (!inters4.isSingular && Mathes.verifyIfPointIsInsideLineSegment(rightDown, leftDown, inters4.intersection, 1f))
                        {
                            twoPoints.Add(inters4.intersection);
                        }
                        if (twoPoints.Count == 2)
                        {
                            this.gfx.DrawLine(pen, twoPoints[0].X, twoPoints[0].Y, twoPoints[1].X, twoPoints[1].Y);
                            if (twoPoints[0].Y < twoPoints[1].Y)
                            {
                                Vector3 newCoor = new Vector3((float)(displaceZero.X - (XCenter - twoPoints[0].X) / (double)zoomAll), (float)(displaceZero.Y - (twoPoints[0].Y - YCenter) / (double)zoomAll), 0f);
                                newCoor = Mathes.getPointInCanonicBase(newCoor, new List<Vector3>
                                {
                                    baseX,
                                    baseY,
                                    baseZ
                                });
                                this.text = string.Format("{0:#,0}", newCoor.X + this.Main.getConfiguration().getInitialCoordinates()[0]);
                                this.size = this.gfx.MeasureString(this.text, this.fontArial6Regular);
                                RectangleF newRec = new RectangleF((float)(twoPoints[0].X - this.size.Width / 2.0), twoPoints[0].Y - 2f - (float)this.size.Height, (float)this.size.Width, (float)this.size.Height);
                                // A label is kept only when that end lies within 2 points of the
                                // frame's top edge; ends on a side edge get no label. It is drawn
                                // only on upper tiles, but its rectangle is reserved on every
                                // tile, so each tile makes the same overlap choices.
                                if (!textPosition.Any((RectangleF x) => x.IntersectsWith(newRec)) && twoPoints[0].Y - 2f < (float)this.actualLine)
                                {
                                    if (position == "00" || position == "01")
                                    {
                                        this.gfx.DrawString(this.text, this.fontArial6Regular, XBrushes.Black, twoPoints[0].X - this.size.Width / 2.0, (double)(twoPoints[0].Y - 2f));
                                    }
                                    textPosition.Add(newRec);
                                }
                            }
                            else
                            {
                                Vector3 newCoor = new Vector3((float)(displaceZero.X - (XCenter - twoPoints[1].X) / (double)zoomAll), (float)(displaceZero.Y - (twoPoints[1].Y - YCenter) / (double)zoomAll), 0f);
                                newCoor = Mathes.getPointInCanonicBase(newCoor, new List<Vector3>
                                {
                                    baseX,
                                    baseY,
                                    baseZ
                                });
                                this.text = string.Format("{0:#,0}", newCoor.X + this.Main.getConfiguration().getInitialCoordinates()[0]);
                                this.size = this.gfx.MeasureString(this.text, this.fontArial6Regular);
                                RectangleF newRec = new RectangleF((float)(twoPoints[1].X - this.size.Width / 2.0), twoPoints[1].Y - 2f - (float)this.size.Height, (float)this.size.Width, (float)this.size.Height);
                                if (!textPosition.Any((RectangleF x) => x.IntersectsWith(newRec)) && twoPoints[1].Y - 2f < (float)this.actualLine)
                                {
                                    if (position == "00" || position == "01")
                                    {
                                        this.gfx.DrawString(this.text, this.fontArial6Regular, XBrushes.Black, twoPoints[1].X - this.size.Width / 2.0, (double)(twoPoints[1].Y - 2f));
                                    }
                                    textPosition.Add(newRec);
                                }
                            }
                        }
                    }
                    // The second family is labelled at its left end with the world Y coordinate
                    // plus the second initial coordinate. The label sits just right of the end
                    // point, is kept only when that end lies within a point of the frame's left
                    // edge, and is drawn only on left tiles.
                    for (int m = -number; m <= number; m++)
                    {
                        List<Vector3> twoPoints = new List<Vector3>();
                        Vector3 point0 = positionZeroXY + direction * (m * (float)gridFactor * (float)zoomAll);
                        Vector3 point_ = positionZeroXY + direction * (m * (float)gridFactor * (float)zoomAll) + directionMeridian;
                        Mathes.intersectionTwoLines inters = Mathes.getIntersectionTwoLines2D(point0, point_, leftUP, leftDown);
                        if (!inters.isSingular && Mathes.verifyIfPointIsInsideLineSegment(leftUP, leftDown, inters.intersection, 1f))
                        {
                            twoPoints.Add(inters.intersection);
                        }
                        Mathes.intersectionTwoLines inters2 = Mathes.getIntersectionTwoLines2D(point0, point_, leftUP, rightUP);
                        if (!inters2.isSingular && Mathes.verifyIfPointIsInsideLineSegment(leftUP, rightUP, inters2.intersection, 1f))
                        {
                            twoPoints.Add(inters2.intersection);
                        }
                        Mathes.intersectionTwoLines inters3 = Mathes.getIntersectionTwoLines2D(point0, point_, rightDown, rightUP);
                        if (!inters3.isSingular && Mathes.verifyIfPointIsInsideLineSegment(rightDown, rightUP, inters3.intersection, 1f))
                        {
                            twoPoints.Add(inters3.intersection);
                        }
                        Mathes.intersectionTwoLines inters4 = Mathes.getIntersectionTwoLines2D(point0, point_, rightDown, leftDown);
                        if (!inters4.isSingular && Mathes.verifyIfPointIsInsideLineSegment(rightDown, leftDown, inters4.intersection, 1f))
                        {
                            twoPoints.Add(inters4.intersection);
                        }
                        if (twoPoints.Count == 2)
                        {
                            this.gfx.DrawLine(pen, twoPoints[0].X, twoPoints[0].Y, twoPoints[1].X, twoPoints[1].Y);
                            if (twoPoints[0].X < twoPoints[1].X)
                            {
                                Vector3 newCoor = new Vector3((float)(displaceZero.X - (XCenter - twoPoints[0].X) / (double)zoomAll), (float)(displaceZero.Y - (twoPoints[0].Y - YCenter) / (double)zoomAll), 0f);
                                newCoor = Mathes.getPointInCanonicBase(newCoor, new List<Vector3>
                                {
                                    baseX,
                                    baseY,
                                    baseZ
                                });
                                this.text = string.Format("{0:#,0}", newCoor.Y + this.Main.getConfiguration().getInitialCoordinates()[1]);
                                this.size = this.gfx.MeasureString(this.text, this.fontArial6Regular);
                                RectangleF newRec = new RectangleF(twoPoints[0].X + 1f, twoPoints[0].Y - 2f - (float)this.size.Height, (float)this.size.Width, (float)this.size.Height);
                                if (!textPosition.Any((RectangleF x) => x.IntersectsWith(newRec)) && twoPoints[0].X - 1f < (float)page.Width * 0.05f)
                                {
                                    if (position == "00" || position == "10")
                                    {
                                        this.gfx.DrawString(this.text, this.fontArial6Regular, XBrushes.Black, (double)(twoPoints[0].X + 1f), (double)(twoPoints[0].Y - 2f));
                                    }
                                    textPosition.Add(newRec);
                                }
                            }
                            else
                            {
                                Vector3 newCoor = new Vector3((float)(displaceZero.X - (XCenter - twoPoints[1].X) / (double)zoomAll), (float)(displaceZero.Y - (twoPoints[1].Y - YCenter) / (double)zoomAll), 0f);
                                newCoor = Mathes.getPointInCanonicBase(newCoor, new List<Vector3>
                                {
                                    baseX,
                                    baseY,
                                    baseZ
                                });
                                this.text = string.Format("{0:#,0}", newCoor.Y + this.Main.getConfiguration().getInitialCoordinates()[1]);
                                this.size = this.gfx.MeasureString(this.text, this.fontArial6Regular);
                                RectangleF newRec = new RectangleF(twoPoints[1].X + 1f, twoPoints[1].Y - 2f - (float)this.size.Height, (float)this.size.Width, (float)this.size.Height);
                                if (!textPosition.Any((RectangleF x) => x.IntersectsWith(newRec)) && twoPoints[1].X - 1f < (float)page.Width * 0.05f)
                                {
                                    if (position == "00" || position == "10")
                                    {
                                        this.gfx.DrawString(this.text, this.fontArial6Regular, XBrushes.Black, (double)(twoPoints[1].X + 1f), (double)(twoPoints[1].Y - 2f));
                                    }
                                    textPosition.Add(newRec);
                                }
                            }
                        }
                    }
                }
                // The scale bar appears only on the lower-left tile, 10 points inside the frame's
                // left edge and one font height plus 10 points above its bottom edge.
                if (PrintOptions.scale && position == "10")
                {
                    double xpoint = (double)page.Width * 0.05 + 10.0;
                    double ypoint = (double)page.Height * 0.96 - this.fontCalibri8Regular.GetHeight() * 2.0 - 10.0 - this.fontCalibri10Regular.GetHeight();
                    // Each bar segment stands for 5·multiple world units, and multiple grows by
                    // one until a segment is at least 2% of the page width. Example: zoomAll 0.5
                    // on an 842-point page needs 16.84 points, reached at multiple 7 (5·7·0.5 =
                    // 17.5), so each segment stands for 35 units.
                    double multiple = 1.0;
                    double width = 5.0 * multiple * zoomAll;
                    while (width < (double)page.Width * 0.02)
                    {
                        multiple += 1.0;
                        width = 5.0 * multiple * zoomAll;
                    }
                    // Segments alternate between outlined (odd ind) and filled (even ind). Each is
                    // labelled at its right end with its running total, so the example reads 0,
                    // 35, 70 and so on. Segments are added until the next one would pass 20% of
                    // the page width, but the first is always drawn.
                    int ind = 1;
                    bool keepGoing = true;
                    while (keepGoing)
                    {
                        if (xpoint + width > (double)page.Width * 0.2 && ind > 1)
                        {
                            keepGoing = false;
                            continue;
                        }
                        if (ind % 2 == 0)
                        {
                            this.gfx.DrawRectangle(XBrushes.Black, xpoint, ypoint, width, this.fontCalibri10Regular.GetHeight());
                        }
                        else
                        {
                            this.gfx.DrawRectangle(XPens.Black, xpoint, ypoint, width, this.fontCalibri10Regular.GetHeight());
                        }
                        this.text = string.Format("{0:#,0}", 5.0 * multiple * ind);
                        this.size = this.gfx.MeasureString(this.text, this.fontCalibri10Regular);
                        this.gfx.DrawString(this.text, this.fontCalibri10Regular, XBrushes.Black, width + xpoint - this.size.Width / 2.0, ypoint - 3.0);
                        if (ind == 1)
                        {
                            this.text = "0";
                            this.size = this.gfx.MeasureString(this.text, this.fontCalibri10Regular);
                            this.gfx.DrawString(this.text, this.fontCalibri10Regular, XBrushes.Black, 0.0 + xpoint - this.size.Width / 2.0, ypoint - 3.0);
                        }
                        xpoint += width;
                        ind++;
                    }
                }
                // The lower-right tile also gets the toe information and the legend, and the
                // upper-right tile gets the comments. These calls depend only on the position
                // code, not on isTwoPages.
                if (position == "11")
                {
                    this.drawToeInfo(page);
                    this.drawLegend(page, 4);
                }
                if (position == "01")
                {
                    this.drawComment(page);
                }
            }
            catch (Exception ex)
            {
                string exmessage = ex.Message;
            }
        }
    }
}
