/*
 * Draws one landscape PDF page per qualifying borehole, each showing the hole's burden profile. A
 * table of depths and burdens sits on the left, a scaled side view of the hole with its stemming,
 * decks, measured trace and burden lines fills the middle, and a plan-view circle with general
 * figures sits on the right. For each hole, drawProfileOnePage builds a horizontal base from the
 * hole's own points and flattens every 3D point onto a vertical plane. It then fits a zoom to the
 * frame and draws through the gfx, font, unit and layout fields shared by the partial createPDF
 * class. When more holes remain, it closes the page with drawToeInfo and advances actualPage. In
 * preview it then stops; otherwise it opens a new page, rebinds gfx and redraws the header and
 * project info. Any exception ends the method quietly.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using PdfSharp.Pdf.IO;
using WinFormsGraphicsDevice.Class;
using Path = System.IO.Path;
using WinFormsGraphicsDevice.Class.Elements_Class;

#endregion

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        // CB
        private void drawProfileOnePage(PdfSharp.Pdf.PdfPage page)
        {
            // Any exception thrown while drawing lands in the empty catch at the end, so the
            // document keeps whatever was drawn up to that point and nothing is rethrown to the
            // caller.
            try
            {
                // Orientation is set before page.Width is read below, so the frame width LX is
                // taken from the landscape width.
                page.Orientation = PdfSharp.PageOrientation.Landscape;
                // actualLine is the shared vertical cursor. Moving it down 3 points leaves a gap
                // below what was drawn before. alturaUtil, the space left down to the lower margin
                // marInf, is computed only once here and becomes the frame height VA on every
                // page.
                actualLine += 3;
                double alturaUtil = (marInf - actualLine);
                // Tratamento de amostra
                List<Borehole> vet = Main.getTerrain().BoreholesList.Where(x => (x.LineNumber == 1 || x.BoretrackMeasure.Count > 0 || x.CalculateBurden || x.calculateProfile) && x.ListPointsCB.Count > 4).ToList();
                // A hole qualifies when it is line number 1, has measured trace points, or has
                // burden or profile calculation switched on, and in every case has more than four
                // CB points. With no hole left, the method returns before drawing anything, after
                // actualLine has already moved.
                if (vet.Count == 0) { return; }
                else
                {
                    // Sorting by Number puts the pages in hole order.
                    vet = vet.OrderBy(x => x.Number).ToList();
                }

                // i is advanced only by the i++ at the end of the inner body, so each pass of this
                // loop draws exactly one hole and then decides whether another page is needed.
                for (int i = 0; i < vet.Count;)
                {
                    // jj and the j loop below each run only for the value 0, so the row and column
                    // offsets in the coordinates below are zero and one frame fills the whole
                    // usable area of the page.
                    for (int jj = 0; jj < 1; jj++)
                    {
                        for (int j = 0; j < 1; j++)
                        {
                            // VA is the frame height and LX the frame width, 90% of the page
                            // width.
                            double VA = (double)(alturaUtil);
                            double LX = (double)page.Width * 0.90;

                            // With j and jj both 0, the frame spans marEsq to marEsq + LX across
                            // and actualLine to actualLine + VA down. For example, a page 800
                            // points wide gives LX = 720.
                            double inicioX = marEsq + (double)(LX * j);
                            double fimX = inicioX + LX;

                            double inicioY = (double)(actualLine + VA * jj + 5 * jj);
                            double fimY = inicioY + VA;

                            // penBase is reassigned for each drawing stage; this black pen is
                            // replaced by the grid pen before anything is drawn with it.
                            XPen penBase = new XPen(XColors.Black, 0.5d);

                            // vet[i] and actualBorehole are the same object, and the code below
                            // uses both names for it.
                            Borehole actualBorehole = vet[i];
                            // Add critical Burden to OffSet
                            if (actualBorehole.HasCriticalCB)
                            {
                                // The critical offset is appended and the list is re-sorted by the
                                // distance of p1 from the collar, so the table and profile read
                                // top to bottom. MyOffSetCB is changed on the borehole itself, so
                                // the critical entry is only added when it is not already there.
                                if (!actualBorehole.MyOffSetCB.Contains(actualBorehole.criticalOffSetCB))
                                    actualBorehole.MyOffSetCB.Add(actualBorehole.criticalOffSetCB);
                                // Each offset is paired with the distance from the collar Position
                                // to its p1, ordered ascending and unwrapped again. Because
                                // OrderBy is stable, offsets at equal depth keep their list order.
                                // The result replaces the hole's own list, so the table, labels
                                // and rings below all follow this order.
                                actualBorehole.MyOffSetCB = actualBorehole.MyOffSetCB.Select(x => new
                                {
                                    distance = Vector3.Distance(actualBorehole.Position, x.p1),
                                    x
                                }).OrderBy(x => x.distance).Select(x => x.x).ToList();
                            }

                            // New lists are built for the points because the projection below
                            // rewrites them, and the hole's own lists are still needed unprojected
                            // later. Collar and toe are appended so the bounding box spans the
                            // whole hole. First() stays the first CB point and Last() is now the
                            // toe.
                            List<Vector3> ListPointsCB = actualBorehole.ListPointsCB.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                            ListPointsCB.Add(vet[i].Position);
                            ListPointsCB.Add(vet[i].getToePosition());
                            // The straight CB line is copied the same way and is the line actually
                            // drawn as the profile.
                            List<Vector3> ListPointsStraitCB = actualBorehole.ListPointsStraitCB.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                            // Trace points are stored relative to the collar; adding Position
                            // makes them absolute like the other lists, so one projection fits
                            // all.
                            List<Vector3> BoretrackMeasure = actualBorehole.BoretrackMeasure.Select(x => new Vector3(x.X, x.Y, x.Z) + actualBorehole.Position).ToList();

                            List<Vector3> Bench = new List<Vector3>
                                {
                                    actualBorehole.Position,
                                    actualBorehole.getToePosition()
                                };
                            Bench.AddRange(actualBorehole.MyOffSetCB.Select(x => x.p2).ToList());

                            // repeat drives a search for a horizontal axis along the hole's
                            // straight CB line, using randomly chosen pairs of its points.
                            bool repeat = true;
                            // baseZ stays world up in every path below, so the drawing plane is
                            // always vertical; only baseX, and baseY with it, are searched for.
                            Vector3 baseX = new Vector3(), baseZ = Vector3.UnitZ, baseY = new Vector3();

                            // Reference Base
                            Random rand = new Random();

                            // Counts attempts. After ten rejected pairs, the fallback axis toward
                            // PositionBurden is used instead.
                            int troubleMakerCount = 0;
                            while (repeat)
                            {
                                repeat = false;
                                troubleMakerCount++;
                                // rand.Next excludes its upper bound, so the indices range over 0
                                // to Count-2. With one point both indices are 0 and the pair is
                                // rejected as coincident. An empty list makes rand.Next throw,
                                // which the outer catch absorbs.
                                Vector3 a1 = actualBorehole.ListPointsStraitCB[rand.Next(0, actualBorehole.ListPointsStraitCB.Count - 1)];
                                Vector3 b1 = actualBorehole.ListPointsStraitCB[rand.Next(0, actualBorehole.ListPointsStraitCB.Count - 1)];
                                // Fallback base: the direction from collar to PositionBurden.
                                // Crossing twice, Y = Z×X then X = Y×Z, removes its vertical part
                                // and leaves three unit axes at right angles with Z up.
                                if (troubleMakerCount > 10)
                                {
                                    baseX = actualBorehole.PositionBurden - actualBorehole.Position;
                                    baseX.Normalize();
                                    baseZ = Vector3.UnitZ;
                                    baseZ.Normalize();
                                    baseY = Vector3.Cross(baseZ, baseX);
                                    baseY.Normalize();
                                    baseX = Vector3.Cross(baseY, baseZ);
                                    baseX.Normalize();
                                    // break leaves the while loop with the fallback base, skipping
                                    // the pair tests below.
                                    break;
                                }

                                // The direction between the two sampled points becomes the
                                // candidate horizontal axis once its vertical part is removed
                                // below.
                                Vector3 firstVector = b1 - a1;

                                // Points less than 0.01 apart, including the same index drawn
                                // twice, give no usable direction, so another pair is drawn.
                                if (Vector3.Distance(b1, a1) < 0.01f) { repeat = true; }
                                else
                                {
                                    // angleBetweenVectors is compared with 0 and 180, so it works
                                    // in degrees. A direction within 0.01 degrees of straight up
                                    // or down would make Cross(baseZ, baseX) almost zero and the
                                    // base undefined, so such a pair is rejected.
                                    float alfax = Mathes.angleBetweenVectors(firstVector, Vector3.UnitZ);
                                    if (Math.Abs(alfax) < 0.01 || Math.Abs(alfax - 180) < 0.01) { repeat = true; }
                                    else
                                    {
                                        // Same double cross product as the fallback: baseX becomes
                                        // the horizontal part of the sampled direction, and baseY
                                        // the horizontal axis across the hole.
                                        baseX = firstVector;
                                        baseX.Normalize();
                                        baseY = Vector3.Cross(baseZ, baseX);
                                        baseY.Normalize();
                                        baseX = Vector3.Cross(baseY, baseZ);
                                        baseX.Normalize();
                                    }
                                }
                            }

                            // Confirm base side
                            Vector3 a = actualBorehole.PositionBurden - actualBorehole.Position;
                            // Only the horizontal part of the collar-to-burden direction is
                            // compared, so a steep PositionBurden does not affect the choice of
                            // side.
                            a = new Vector3(a.X, a.Y, 0);
                            a.Normalize();
                            // If baseX points more than 90 degrees away from the burden side, it
                            // is reversed, so the burden side always lies toward positive X, which
                            // is to the right on the page.
                            if (Mathes.angleBetweenVectors(a, baseX) > 90)
                            {
                                baseX *= -1;
                            }


                            // Each point is expressed in the axes baseX, baseY and -baseZ. Because
                            // the third axis is -baseZ, the vertical coordinate that is later
                            // added to page Y, which grows downward, grows with depth. Zeroing Y
                            // then flattens every point onto the vertical plane along baseX.
                            ListPointsCB = ListPointsCB.Select(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, -baseZ })).ToList();
                            ListPointsCB = ListPointsCB.Select(x => new Vector3(x.X, 0, x.Z)).ToList();
                            ListPointsStraitCB = ListPointsStraitCB.Select(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, -baseZ })).ToList();
                            ListPointsStraitCB = ListPointsStraitCB.Select(x => new Vector3(x.X, 0, x.Z)).ToList();
                            // The trace is projected only when it has points; it is empty for
                            // holes chosen by the other criteria.
                            if (BoretrackMeasure.Count > 0)
                            {
                                BoretrackMeasure = BoretrackMeasure.Select(x => Mathes.getPointInNewBase(x, new List<Vector3> { baseX, baseY, -baseZ })).ToList();
                                BoretrackMeasure = BoretrackMeasure.Select(x => new Vector3(x.X, 0, x.Z)).ToList();
                            }


                            // allPoints gathers every projected point so that one bounding box
                            // covers the CB points, the straight line and the trace.
                            List<Vector3> allPoints = new List<Vector3>();
                            allPoints.AddRange(ListPointsCB);
                            allPoints.AddRange(ListPointsStraitCB);
                            if (BoretrackMeasure.Count > 0)
                            {
                                allPoints.AddRange(BoretrackMeasure);
                            }


                            // center is the middle of the bounding box, taken as max/2 + min/2.
                            // For example, X running from -2 to 10 gives 4. Subtracting it later
                            // puts the box's middle on the frame's middle.
                            Vector3 center = new Vector3
                            {
                                X = allPoints.Max(x => x.X) / 2 + allPoints.Min(x => x.X) / 2,
                                Y = allPoints.Max(x => x.Y) / 2 + allPoints.Min(x => x.Y) / 2,
                                Z = allPoints.Max(x => x.Z) / 2 + allPoints.Min(x => x.Z) / 2,
                            };

                            // Get diference in height
                            double deltaZ = allPoints.Max(x => x.Z) - allPoints.Min(x => x.Z);
                            // deltaZ and deltaX are the vertical and along-plane extents of the
                            // flattened points; both drive the fit below.
                            double deltaX = allPoints.Max(x => x.X) - allPoints.Min(x => x.X);


                            // Test zoom levels in order to fit the blast drawing in correct page space

                            // 1: Get the zoom by the height
                            double zoom = (VA * 0.9) / deltaZ;

                            // 2: Adjust zoom as long as it doesnt go beyond 55% of the page width
                            while (deltaX * zoom > LX * 0.9 * 0.55)
                            {
                                // Worked example: VA = 400 and deltaZ = 20 give zoom = 18 points
                                // per unit. With LX = 720 the width limit is 720 × 0.9 × 0.55 =
                                // 356.4. A deltaX of 25 needs 450 at that zoom, so each pass cuts
                                // the zoom by 1%, and after 24 passes it is about 14.14, where 25
                                // units take about 353.5 points.
                                zoom *= 0.99;
                            }


                            // Draw grid
                            penBase = new XPen(XColors.LightBlue, 1);
                            // Grid spacing equals zoom, so each dotted cell is one model unit in
                            // the profile's scale. The lines start from the frame edge rather than
                            // from center.
                            penBase.DashStyle = PdfSharp.Drawing.XDashStyle.Dot;
                            for (double x = inicioX + zoom; x < fimX; x += zoom)
                            {
                                gfx.DrawLine(penBase, x, inicioY, x, fimY);
                            }
                            for (double gridY = inicioY + zoom; gridY < fimY; gridY += zoom)
                            {
                                gfx.DrawLine(penBase, inicioX, gridY, fimX, gridY);
                            }

                            // Left box
                            double xfim = inicioX + LX * 0.2;
                            // The left 20% of the frame becomes the table area. Its corners are
                            // cast to whole points.
                            List<System.Drawing.Point> pt = new List<System.Drawing.Point>
                                {
                                    new System.Drawing.Point((int)inicioX,(int)inicioY),
                                    new System.Drawing.Point((int)inicioX,(int)fimY),
                                    new System.Drawing.Point((int)(xfim),(int)fimY),
                                    new System.Drawing.Point((int)(xfim),(int)inicioY),
                                    new System.Drawing.Point((int)inicioX,(int)inicioY)
                                };

                            // The white fill covers the grid lines under the table; no outline is
                            // drawn with the fill.
                            gfx.DrawPolygon(XBrushes.White, pt.Select(point => new XPoint(point.X, point.Y)).ToArray(), XFillMode.Alternate);

                            // Right box
                            pt = new List<System.Drawing.Point>
                                {
                                    new System.Drawing.Point((int)fimX,(int)inicioY),
                                    new System.Drawing.Point((int)fimX,(int)fimY),
                                    new System.Drawing.Point((int)(fimX - LX * 0.2),(int)fimY),
                                    new System.Drawing.Point((int)(fimX - LX * 0.2),(int)inicioY),
                                    new System.Drawing.Point((int)fimX,(int)inicioY)
                                };

                            // The right 20% is whitened the same way for the plan view and the
                            // information text.
                            gfx.DrawPolygon(XBrushes.White, pt.Select(point => new XPoint(point.X, point.Y)).ToArray(), XFillMode.Alternate);

                            // These four lines outline the right box on top of its white fill.
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), (int)(fimX - LX * 0.2), inicioY, (int)(fimX - LX * 0.2), fimY);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), (int)(fimX - LX * 0.2), fimY, fimX, fimY);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), fimX, fimY, fimX, inicioY);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), fimX, inicioY, (int)(fimX - LX * 0.2), inicioY);

                            // BARRA 1
                            size = gfx.MeasureString("Depth " + (isMetric ? "(m)" : "(ft)"), fontCalibri10Regular);
                            // The table header band is two 10-point text heights tall, spanning
                            // the full table width.
                            pt = new List<System.Drawing.Point>
                                {
                                    new System.Drawing.Point((int)inicioX,(int)inicioY),
                                    new System.Drawing.Point((int)inicioX,(int)(inicioY+size.Height*2)),
                                    new System.Drawing.Point((int)(xfim),(int)(inicioY+size.Height*2))
                                     ,new System.Drawing.Point((int)(xfim),(int)inicioY)
                                    ,new System.Drawing.Point((int)inicioX,(int)inicioY)
                                };
                            // axx is the bottom of the header band and axxx the text line inside
                            // it, 1.25 text heights below the frame top.
                            double axx = inicioY + size.Height * 2;
                            double axxx = inicioY + size.Height * 1.25;
                            // The band is filled light gray, then the four lines below outline the
                            // whole table column.
                            gfx.DrawPolygon(XBrushes.LightGray, pt.Select(point => new XPoint(point.X, point.Y)).ToArray(), XFillMode.Alternate);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), inicioX, inicioY, inicioX, fimY);       // left vertical
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), inicioX, fimY, xfim, fimY);               // end horizontal
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), xfim, fimY, xfim, inicioY);               // right vertical
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), xfim, inicioY, inicioX, inicioY);              // top horizontal
                            // xfim moves to 10% of the width so the dashed divider splits the
                            // table into a left half and a right half.
                            xfim = inicioX + LX * 0.1;
                            penBase = new XPen(XColors.Black, 0.5d);
                            penBase.DashStyle = PdfSharp.Drawing.XDashStyle.Dash;
                            gfx.DrawLine(penBase, xfim, fimY, xfim, inicioY);// meio
                            // The row cursor y starts at the bottom of the header band.
                            double y = inicioY + size.Height * 2;

                            // size is re-measured with the 12-point font. It sets the gap before
                            // the first row, and its width is the one used to centre the
                            // single-layout headers below.
                            size = gfx.MeasureString("Burden " + (isMetric ? "(m)" : "(ft)"), fontCalibri12Regular);
                            y += size.Height;

                            // changeFont selects the layout with two depth and burden column
                            // pairs, used when a single pair cannot hold every row.
                            bool changeFont = false;
                            // espaco is the height left for rows between the cursor and one text
                            // height above the frame bottom. Fonts of 10, 9 and then 8 points are
                            // tried for one pair. If 8 points still overflows, two pairs are used,
                            // which halves the rows per column, and 10, 9 and 8 points are tried
                            // again.
                            XFont fontCalibri09RegularTable = new XFont("Calibri", 10, XFontStyleEx.Regular, options);
                            double espaco = fimY - size.Height - y;
                            // Example: if espaco is 300 and a 10-point row measures 12.2, forty
                            // rows need 488 and do not fit in one pair. If 8 points still does not
                            // fit, two pairs at 10 points need 244, which fits. If even two pairs
                            // at 8 points overflow, the loop below simply stops writing rows.
                            if (actualBorehole.MyOffSetCB.Count * gfx.MeasureString("3.23", fontCalibri09RegularTable).Height > espaco)
                            {
                                fontCalibri09RegularTable = new XFont("Calibri", 9, XFontStyleEx.Regular, options);
                                if (actualBorehole.MyOffSetCB.Count * gfx.MeasureString("3.23", fontCalibri09RegularTable).Height > espaco)
                                {
                                    fontCalibri09RegularTable = new XFont("Calibri", 8, XFontStyleEx.Regular, options);
                                    if (actualBorehole.MyOffSetCB.Count * gfx.MeasureString("3.23", fontCalibri09RegularTable).Height > espaco)
                                    {
                                        fontCalibri09RegularTable = new XFont("Calibri", 10, XFontStyleEx.Regular, options);
                                        changeFont = true;
                                        if (actualBorehole.MyOffSetCB.Count / 2.0f * gfx.MeasureString("3.23", fontCalibri09RegularTable).Height > espaco)
                                        {
                                            fontCalibri09RegularTable = new XFont("Calibri", 9, XFontStyleEx.Regular, options);
                                            if (actualBorehole.MyOffSetCB.Count / 2.0f * gfx.MeasureString("3.23", fontCalibri09RegularTable).Height > espaco)
                                            {
                                                fontCalibri09RegularTable = new XFont("Calibri", 8, XFontStyleEx.Regular, options);
                                            }
                                        }
                                    }
                                }
                            }


                            // Single layout: "Depth" is centred near 5% and "Burden" near 15% of
                            // the width, with a dashed rule under the header band.
                            if (!changeFont)
                            {
                                gfx.DrawString("Depth " + (isMetric ? "(m)" : "(ft)"), fontCalibri10Regular, XBrushes.Black, inicioX + LX * 0.05 - size.Width / 2, axxx);
                                gfx.DrawString("Burden " + (isMetric ? "(m)" : "(ft)"), fontCalibri10Regular, XBrushes.Black, inicioX + LX * 0.15 - size.Width / 2, axxx);

                                gfx.DrawLine(penBase, inicioX, axx, (inicioX + LX * 0.2), axx);
                            }
                            else
                            {
                                // Two-pair layout, all in 8 points: headers are centred at 2.5%,
                                // 7.5%, 12.5% and 17.5%. Short dashed dividers at 5% and 15% run
                                // only through the band, while the earlier 10% divider separates
                                // the two pairs.
                                XSize aux = gfx.MeasureString("Depth " + (isMetric ? "(m)" : "(ft)"), fontCalibri8Regular);
                                gfx.DrawString("Depth " + (isMetric ? "(m)" : "(ft)"), fontCalibri8Regular, XBrushes.Black, inicioX + LX * 0.025 - aux.Width / 2, axxx);

                                aux = gfx.MeasureString("Burden " + (isMetric ? "(m)" : "(ft)"), fontCalibri8Regular);
                                gfx.DrawString("Burden " + (isMetric ? "(m)" : "(ft)"), fontCalibri8Regular, XBrushes.Black, inicioX + LX * 0.075 - aux.Width / 2, axxx);

                                aux = gfx.MeasureString("Depth " + (isMetric ? "(m)" : "(ft)"), fontCalibri8Regular);
                                gfx.DrawString("Depth " + (isMetric ? "(m)" : "(ft)"), fontCalibri8Regular, XBrushes.Black, inicioX + LX * 0.125 - aux.Width / 2, axxx);

                                aux = gfx.MeasureString("Burden " + (isMetric ? "(m)" : "(ft)"), fontCalibri8Regular);
                                gfx.DrawString("Burden " + (isMetric ? "(m)" : "(ft)"), fontCalibri8Regular, XBrushes.Black, inicioX + LX * 0.175 - aux.Width / 2, axxx);

                                gfx.DrawLine(penBase, inicioX, axx, (inicioX + LX * 0.2), axx);
                                gfx.DrawLine(penBase, inicioX + LX * 0.05, inicioY, inicioX + LX * 0.05, axx);
                                gfx.DrawLine(penBase, inicioX + LX * 0.15, inicioY, inicioX + LX * 0.15, axx);
                            }
                            // Write CB distance
                            bool DesLine = false;
                            // desloc keeps the y of the first row, so the right pair can restart
                            // at the same height once the left pair overflows. DesLine marks which
                            // pair is being filled.
                            double desloc = 0;
                            // One table row per offset, in the depth order fixed above.
                            for (int o = 0; o < actualBorehole.MyOffSetCB.Count; o++)
                            {

                                if (!changeFont)
                                {
                                    var x = actualBorehole.MyOffSetCB[o];

                                    // distancia is the depth of the offset's start p1 below the
                                    // collar, and distancia2 the length of the offset itself, from
                                    // p1 to p2. Both are multiplied by meter2feet when the units
                                    // are not metric.
                                    float distancia = Vector3.Distance(x.p1, actualBorehole.Position);
                                    var wew = actualBorehole.MyOffSetCB[o].p1;
                                    float distancia2 = Vector3.Distance(wew, x.p2);

                                    XSize tamanhoDIS = gfx.MeasureString(string.Format("{0:0.00}", distancia * (isMetric ? 1 : meter2feet)), fontCalibri09RegularTable);
                                    gfx.MeasureString(string.Format("{0:0.00}", distancia2 * (isMetric ? 1 : meter2feet)), fontCalibri09RegularTable);
                                    // ey3 places the row's text half a text height above the
                                    // cursor y.
                                    var ey3 = y - tamanhoDIS.Height / 2;
                                    // The depth is written in dark gray just inside the left edge.
                                    gfx.DrawString(string.Format("{0:0.00}", distancia * (isMetric ? 1 : meter2feet)), fontCalibri09RegularTable, XBrushes.DarkGray, inicioX + 3, ey3);

                                    var color = XBrushes.Black;
                                    // Burden colour rule: below IdealBurden minus BurdenTolerance
                                    // percent is red, above IdealBurden plus that percent is blue,
                                    // and otherwise green. For example, an ideal of 3.0 with 10%
                                    // gives a band of 2.7 to 3.3, so 2.5 is red, 3.5 blue and 3.0
                                    // green. The colour comes from the stored distance field,
                                    // while the printed number is distancia2.
                                    if ((decimal)actualBorehole.MyOffSetCB[o].distance < actualBorehole.IdealBurden - actualBorehole.IdealBurden * actualBorehole.BurdenTolerance / 100)
                                    {
                                        color = XBrushes.Red;
                                    }
                                    else if ((decimal)actualBorehole.MyOffSetCB[o].distance > actualBorehole.IdealBurden + actualBorehole.IdealBurden * actualBorehole.BurdenTolerance / 100)
                                    {
                                        color = XBrushes.Blue;
                                    }
                                    else
                                    {
                                        color = XBrushes.Green;
                                    }

                                    // The burden is written 3 points right of the 10% divider.
                                    gfx.DrawString(string.Format("{0:0.00}", distancia2 * (isMetric ? 1 : meter2feet)), fontCalibri09RegularTable, color, (inicioX + LX * 0.1) + 3, ey3);


                                    // The cursor moves down one row height. The row that crosses
                                    // fimY has already been drawn, and the rows after it are
                                    // dropped.
                                    y += fontCalibri09RegularTable.Height;
                                    if (y > fimY) { break; }
                                }
                                else
                                {
                                    // Two-pair layout: same values and colours, but the row's
                                    // position depends on which pair is being filled.
                                    var x = actualBorehole.MyOffSetCB[o];

                                    float distancia = Vector3.Distance(x.p1, actualBorehole.Position);
                                    var wew = actualBorehole.MyOffSetCB[o].p1;
                                    float distancia2 = Vector3.Distance(wew, x.p2);

                                    XSize tamanhoDIS = gfx.MeasureString(string.Format("{0:0.00}", distancia * (isMetric ? 1 : meter2feet)), fontCalibri09RegularTable);
                                    gfx.MeasureString(string.Format("{0:0.00}", distancia2 * (isMetric ? 1 : meter2feet)), fontCalibri09RegularTable);
                                    var ey3 = y - tamanhoDIS.Height / 2;
                                    // The first row's y is kept so the right pair can start level
                                    // with the left one.
                                    if (o == 0) { desloc = y; }

                                    // Until the left pair overflows, depth goes at the frame edge
                                    // and burden at 5%; afterwards they go at 10% and 15%.
                                    gfx.DrawString(string.Format("{0:0.00}", distancia * (isMetric ? 1 : meter2feet)), fontCalibri09RegularTable, XBrushes.DarkGray, DesLine ? inicioX + (LX * 0.1) + 1 : inicioX + 1, ey3);

                                    var color = XBrushes.Black;
                                    // Same red, blue and green band as the single layout.
                                    if ((decimal)actualBorehole.MyOffSetCB[o].distance < actualBorehole.IdealBurden - actualBorehole.IdealBurden * actualBorehole.BurdenTolerance / 100)
                                    {
                                        color = XBrushes.Red;
                                    }
                                    else if ((decimal)actualBorehole.MyOffSetCB[o].distance > actualBorehole.IdealBurden + actualBorehole.IdealBurden * actualBorehole.BurdenTolerance / 100)
                                    {
                                        color = XBrushes.Blue;
                                    }
                                    else
                                    {
                                        color = XBrushes.Green;
                                    }

                                    gfx.DrawString(string.Format("{0:0.00}", distancia2 * (isMetric ? 1 : meter2feet)), fontCalibri09RegularTable, color, DesLine ? (inicioX + LX * 0.15) + 1 : (inicioX + LX * 0.05) + 1, ey3);


                                    y += fontCalibri09RegularTable.Height;
                                    // The first overflow sends y back to desloc and switches to
                                    // the right pair; an overflow in the right pair ends the
                                    // table.
                                    if (y > fimY)
                                    {
                                        if (DesLine) { break; }
                                        else
                                        {
                                            y = desloc;
                                            DesLine = true;
                                        }
                                    }

                                }
                            }

                            // The full frame outline is drawn again over the grid and both white
                            // boxes.
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), inicioX, inicioY, inicioX, fimY);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), inicioX, fimY, fimX, fimY);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), fimX, fimY, fimX, inicioY);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), fimX, inicioY, inicioX, inicioY);


                            // Normals Draw
                            var mediddlepx = inicioX + (fimX - inicioX) / 2;
                            // Every profile point is placed at the frame middle plus (point minus
                            // center) times zoom, so the bounding box is centred on the frame.
                            var mediddlepy = inicioY + (fimY - inicioY) / 2;
                            // Dashed black pen for the profile line.
                            penBase = new XPen(XColors.Black, 0.5d);
                            penBase.DashStyle = PdfSharp.Drawing.XDashStyle.Dash;

                            // Draw Profile
                            List<Vector3> ptX = new List<Vector3>();
                            // These refer to the hole's own unprojected lists, used to measure 3D
                            // distances from the collar-to-toe axis.
                            List<Vector3> puabCB = actualBorehole.ListPointsCB;
                            List<Vector3> puabStraitCB = actualBorehole.ListPointsStraitCB;
                            // Segments are drawn from point 0 up to point Count-2 of the projected
                            // straight line.
                            for (int ab = 0; ab < ListPointsStraitCB.Count - 2; ab++)
                            {
                                // The distance from the axis to the CB point minus the distance
                                // from the axis to the straight point gives a sideways shift. For
                                // example, 3.4 minus 3.0 moves that vertex 0.4 units along X, so
                                // the dashed line shows the CB profile at the straight line's
                                // depths.
                                var x1cb = (puabCB[ab] - Mathes.projectionPointInLine(puabCB[ab], actualBorehole.Position, actualBorehole.getToePosition())).Length();
                                var x1st = (puabStraitCB[ab] - Mathes.projectionPointInLine(puabCB[ab], actualBorehole.Position, actualBorehole.getToePosition())).Length();

                                var x2cb = (puabCB[ab + 1] - Mathes.projectionPointInLine(puabStraitCB[ab + 1], actualBorehole.Position, actualBorehole.getToePosition())).Length();
                                var x2st = (puabStraitCB[ab + 1] - Mathes.projectionPointInLine(puabStraitCB[ab + 1], actualBorehole.Position, actualBorehole.getToePosition())).Length();

                                float shift1 = x1cb - x1st;
                                float shift2 = x2cb - x2st;

                                // Points are taken relative to the box centre before scaling onto
                                // the page.
                                Vector3 a1 = ListPointsStraitCB[ab] - center;
                                Vector3 b1 = ListPointsStraitCB[ab + 1] - center;

                                gfx.DrawLine(penBase, mediddlepx + (a1.X + shift1) * zoom, mediddlepy + a1.Z * zoom, mediddlepx + (b1.X + shift2) * zoom, mediddlepy + b1.Z * zoom);
                                // ptX collects the page positions of the drawn vertices: the first
                                // start once, then every segment end. It is later handed to label
                                // placement.
                                if (ab == 0)
                                {
                                    ptX.Add(new Vector3((float)(mediddlepx + (a1.X + shift1) * zoom), (float)(mediddlepy + a1.Z * zoom), 0));
                                }
                                ptX.Add(new Vector3((float)(mediddlepx + (b1.X + shift2) * zoom), (float)(mediddlepy + b1.Z * zoom), 0));
                            }


                            // Bancada
                            Vector3 vv = ListPointsCB.Last() - ListPointsCB.First();
                            // vv is the unit direction of the hole in the flattened drawing, from
                            // the first CB point to the toe, which is the last entry.
                            vv.Normalize();
                            Vector3 aux2 = new Vector3();
                            // The double cross product gives the in-plane direction across the
                            // hole, at right angles to vv. An exactly vertical vv would make it
                            // zero, so the drawing X axis is used instead.
                            if (vv != Vector3.UnitZ && vv != -Vector3.UnitZ)
                            {
                                aux2 = Vector3.Cross(vv, Vector3.UnitZ);
                                aux2 = Vector3.Cross(aux2, vv);
                            }
                            else
                            {
                                aux2 = new Vector3(1.0f, 0.0f, 0.0f);
                            }
                            aux2.Normalize();

                            // p and p2 are the two walls of the hole at the first CB point, half
                            // the diameter either side, scaled by the ZoomBoreholeDiameter
                            // setting. p3 and p4 lie Stemming further along the hole, so the brown
                            // outline is the stemming column.
                            Vector3 p = ListPointsCB.First() - center - aux2 * actualBorehole.Diameter / 2f * Main.getConfiguration().ZoomBoreholeDiameter;
                            Vector3 p2 = ListPointsCB.First() - center + aux2 * actualBorehole.Diameter / 2f * Main.getConfiguration().ZoomBoreholeDiameter;
                            Vector3 p3 = p + vv * actualBorehole.Stemming;
                            Vector3 p4 = p2 + vv * actualBorehole.Stemming;

                            gfx.DrawPolygon(new XPen(XColors.Brown, 0.5), new List<System.Drawing.PointF>
                                    {
                                        new System.Drawing.PointF((float)(mediddlepx + p.X * zoom), (float)(mediddlepy + p.Z * zoom)),
                                        new System.Drawing.PointF((float)(mediddlepx + p2.X * zoom), (float)(mediddlepy + p2.Z * zoom)),
                                        new System.Drawing.PointF((float)(mediddlepx + p4.X * zoom), (float)(mediddlepy + p4.Z * zoom)),
                                        new System.Drawing.PointF((float)(mediddlepx + p3.X * zoom), (float)(mediddlepy + p3.Z * zoom))
                                    }.Select(point => new XPoint(point.X, point.Y)).ToArray());

                            // The blue outline continues from the end of the stemming to Length
                            // along the hole, covering the rest of the column.
                            p = p3;
                            p2 = p4;
                            p3 = p + vv * (actualBorehole.Length - actualBorehole.Stemming);
                            p4 = p2 + vv * (actualBorehole.Length - actualBorehole.Stemming);

                            // blue
                            gfx.DrawPolygon(new XPen(XColors.Blue, 0.5), new List<System.Drawing.PointF>
                                    {
                                        new System.Drawing.PointF((float)(mediddlepx + p.X * zoom), (float)(mediddlepy + p.Z * zoom)),
                                        new System.Drawing.PointF((float)(mediddlepx + p2.X * zoom), (float)(mediddlepy + p2.Z * zoom)),
                                        new System.Drawing.PointF((float)(mediddlepx + p4.X * zoom), (float)(mediddlepy + p4.Z * zoom)),
                                        new System.Drawing.PointF((float)(mediddlepx + p3.X * zoom), (float)(mediddlepy + p3.Z * zoom))
                                    }.Select(point => new XPoint(point.X, point.Y)).ToArray());

                            // deck
                            for (int o = 0; o < actualBorehole.DecksAux.Count; o++)
                            {
                                // Each deck in DecksAux becomes a brown outline starting at its
                                // position along the hole from the same first CB point and running
                                // for its length.
                                p = ListPointsCB.First() - center - aux2 * actualBorehole.Diameter / 2f * Main.getConfiguration().ZoomBoreholeDiameter + vv * (float)actualBorehole.DecksAux[o].position;
                                p2 = ListPointsCB.First() - center + aux2 * actualBorehole.Diameter / 2f * Main.getConfiguration().ZoomBoreholeDiameter + vv * (float)actualBorehole.DecksAux[o].position;
                                p3 = p + vv * (float)actualBorehole.DecksAux[o].length;
                                p4 = p2 + vv * (float)actualBorehole.DecksAux[o].length;

                                gfx.DrawPolygon(new XPen(XColors.Brown, 0.5), new List<System.Drawing.PointF>
                                        {
                                            new System.Drawing.PointF((float)(mediddlepx + p.X * zoom), (float)(mediddlepy + p.Z * zoom)),
                                            new System.Drawing.PointF((float)(mediddlepx + p2.X * zoom), (float)(mediddlepy + p2.Z * zoom)),
                                            new System.Drawing.PointF((float)(mediddlepx + p4.X * zoom), (float)(mediddlepy + p4.Z * zoom)),
                                            new System.Drawing.PointF((float)(mediddlepx + p3.X * zoom), (float)(mediddlepy + p3.Z * zoom))
                                        }.Select(point => new XPoint(point.X, point.Y)).ToArray());
                            }

                            // The hole number is written just right of the table, one text height
                            // below the frame top.
                            size = gfx.MeasureString(string.Format("{0:0}", actualBorehole.Number), fontCalibri12Regular);
                            gfx.DrawString(string.Format("{0:0}", actualBorehole.Number), fontCalibri12Regular, XBrushes.Black, inicioX + LX * 0.2 + 5, inicioY + size.Height);

                            // A thick red dashed pen for the measured trace, which is drawn in the
                            // flattened plane without the sideways shift used for the profile.
                            penBase = new XPen(XColors.Red, 3d);
                            penBase.DashStyle = PdfSharp.Drawing.XDashStyle.Dash;
                            // Draw Perforation measurement
                            if (BoretrackMeasure.Count > 0)
                            {
                                for (int o = 0; o < BoretrackMeasure.Count - 1; o++)
                                {
                                    Vector3 aaaw = BoretrackMeasure[o] - center;
                                    Vector3 bbbw = BoretrackMeasure[o + 1] - center;
                                    gfx.DrawLine(penBase, mediddlepx + (aaaw.X) * zoom, mediddlepy + aaaw.Z * zoom, mediddlepx + (bbbw.X) * zoom, mediddlepy + bbbw.Z * zoom);
                                }
                            }

                            List<System.Drawing.Rectangle> rectsInfo = new List<System.Drawing.Rectangle>();
                            List<System.Drawing.Rectangle> rectsAux = new List<System.Drawing.Rectangle>();
                            // allPens and allNumbers are filled in step, one entry per burden
                            // line, and later give each ring of the plan view its pen and depth.
                            List<XPen> allPens = new List<XPen>();
                            List<double> allNumbers = new List<double>();

                            // The smallest offset distance is taken as the critical burden. An
                            // empty MyOffSetCB gives 0.
                            double criticalBurden = vet[i].MyOffSetCB.Select(x => (double)x.distance).DefaultIfEmpty(0d).Min();

                            // Black default pen; each burden line below replaces it with its own
                            // coloured pen.
                            penBase = new XPen(XColors.Black, 1d);

                            // Labels go into hitList rather than onto the page, so their placement
                            // can be adjusted together before painting.
                            List<controlDrawString> hitList = new List<controlDrawString>();
                            // Straight and CB offsets are paired by index over the shorter list.
                            // MyOffSetCB may have been re-sorted with the critical entry above, so
                            // the pairing follows that order.
                            for (int o = 0; o < System.Math.Min(actualBorehole.MyOffSetStreitCB.Count, actualBorehole.MyOffSetCB.Count); o++)
                            {
                                var B1 = actualBorehole.MyOffSetStreitCB[o].p1;
                                var B2 = actualBorehole.MyOffSetStreitCB[o].p2;
                                var A2 = actualBorehole.MyOffSetCB[o].p2;
                                // dist is how much farther the CB end lies from the axis than the
                                // straight end. It stretches the line's end the same way the
                                // profile vertices are shifted.
                                var dist1cb = (A2 - Mathes.projectionPointInLine(actualBorehole.MyOffSetCB[o].p2, actualBorehole.Position, actualBorehole.getToePosition())).Length();
                                var dist2cb = (actualBorehole.MyOffSetStreitCB[o].p2 - Mathes.projectionPointInLine(actualBorehole.MyOffSetStreitCB[o].p2, actualBorehole.Position, actualBorehole.getToePosition())).Length();

                                var dist = dist1cb - dist2cb;

                                // The straight line's start and end go through the same
                                // projection, flattening and centring as the profile points.
                                B1 = Mathes.getPointInNewBase(B1, new List<Vector3> { baseX, baseY, -baseZ });
                                B2 = Mathes.getPointInNewBase(B2, new List<Vector3> { baseX, baseY, -baseZ });

                                B1 = new Vector3(B1.X, 0, B1.Z);
                                B2 = new Vector3(B2.X, 0, B2.Z);

                                B1 -= center;
                                B2 -= center;

                                XBrush colorToText = XBrushes.Black;
                                // The same red, blue and green tolerance band as the table colours
                                // the line and its label.
                                if ((decimal)actualBorehole.MyOffSetCB[o].distance < actualBorehole.IdealBurden - actualBorehole.IdealBurden * actualBorehole.BurdenTolerance / 100)
                                {
                                    penBase = new XPen(XColors.Red, 1d);
                                    colorToText = XBrushes.Red;
                                }
                                else if ((decimal)actualBorehole.MyOffSetCB[o].distance > actualBorehole.IdealBurden + actualBorehole.IdealBurden * actualBorehole.BurdenTolerance / 100)
                                {
                                    penBase = new XPen(XColors.Blue, 1d);
                                    colorToText = XBrushes.Blue;
                                }
                                else
                                {
                                    penBase = new XPen(XColors.Green, 1d);
                                    colorToText = XBrushes.Green;
                                }

                                // Any offset within 0.01 of criticalBurden is drawn purple with a
                                // 2-point pen instead. For example, with a critical value of 2.41,
                                // an offset of 2.415 turns purple, and several offsets can
                                // qualify.
                                if (Math.Abs(criticalBurden - actualBorehole.MyOffSetCB[o].distance) < 0.01)
                                {
                                    penBase = new XPen(XColors.Purple, 2d);
                                    colorToText = XBrushes.Purple;
                                }



                                // The dash style is reset to solid so burden lines never pick up a
                                // dash.
                                penBase.DashStyle = PdfSharp.Drawing.XDashStyle.Solid;
                                // Each burden line runs from the straight start to the shifted
                                // end.
                                gfx.DrawLine(penBase, mediddlepx + B1.X * zoom, mediddlepy + B1.Z * zoom, mediddlepx + (B2.X + dist) * zoom, mediddlepy + B2.Z * zoom);
                                // The burden label, with one decimal, is queued 6 points right of
                                // the line end in the line's colour. It is measured with the
                                // 10-point font, while the record carries size 12.
                                size = gfx.MeasureString(string.Format("{0:0.0}", actualBorehole.MyOffSetCB[o].distance), fontCalibri10Regular);
                                hitList.Add(new controlDrawString() { color = colorToText, fontName = "Calibri", fontSize = 12, rectangleControl = new System.Drawing.RectangleF((float)(mediddlepx + B2.X * zoom + 6), (float)(mediddlepy + B2.Z * zoom + size.Height / 2), (float)size.Width, (float)size.Height), posY = (mediddlepy + B2.Z * zoom), posX = mediddlepx + (B2.X + dist) * zoom + 6, text = string.Format("{0:0.0}", actualBorehole.MyOffSetCB[o].distance), widCorrection = 0, heiCorrection = 0.5f, limiteFont = 4 });


                                // The depth label, in gray, is queued left of the hole wall: half
                                // the scaled diameter plus the text width plus 3 points left of
                                // the line start.
                                string hei = string.Format("{0:0.0}", Vector3.Distance(actualBorehole.MyOffSetCB[o].p1, actualBorehole.Position));
                                size = gfx.MeasureString(hei, fontCalibri10Regular);
                                hitList.Add(new controlDrawString() { color = XBrushes.Gray, fontName = "Calibri", fontSize = 12, rectangleControl = new System.Drawing.RectangleF((float)(mediddlepx + B1.X * zoom - actualBorehole.Diameter / 2f * Main.getConfiguration().ZoomBoreholeDiameter * zoom - size.Width - 3), (float)(mediddlepy + B1.Z * zoom + size.Height / 2), (float)size.Width, (float)size.Height), posY = (mediddlepy + B1.Z * zoom), posX = mediddlepx + B1.X * zoom - actualBorehole.Diameter / 2f * Main.getConfiguration().ZoomBoreholeDiameter * zoom - 3, text = hei, widCorrection = -1, heiCorrection = 0.5f, limiteFont = 4 });

                                // The pen kept is the final colour chosen for this line. The
                                // number kept is the depth of the straight start below the collar.
                                allPens.Add(penBase);
                                allNumbers.Add(Vector3.Distance(actualBorehole.MyOffSetStreitCB[o].p1, actualBorehole.Position));
                            }

                            // organizateNotRepeat receives the queued labels and the profile
                            // vertices before paintIt draws them, so placement is settled first.
                            controlDrawString.organizateNotRepeat(hitList, gfx, ptX);
                            controlDrawString.paintIt(hitList, gfx);


                            // The elevation scale starts at the page height of the first CB point
                            // and steps 2 × zoom down the page, labelling each step 2 units lower
                            // than the last. The collar Z plus the third initial coordinate is the
                            // starting value; for example, 120 with an offset of 0 gives 120.0,
                            // 118.0, 116.0 and so on until a label would pass the frame bottom.
                            double ykep = mediddlepy + (ListPointsCB.First() - center).Z * zoom;
                            int contakep = 0;
                            while (ykep + fontCalibri10Regular.Height < fimY)
                            {
                                size = gfx.MeasureString(string.Format("{0:0.0}", (actualBorehole.Position.Z - (contakep * 2) + Main.getConfiguration().getInitialCoordinates()[2]) * (isMetric ? 1 : meter2feet)), fontCalibri10Regular);
                                gfx.DrawString(string.Format("{0:0.0}", (actualBorehole.Position.Z - (contakep * 2) + Main.getConfiguration().getInitialCoordinates()[2]) * (isMetric ? 1 : meter2feet)), fontCalibri10Regular, XBrushes.Gray, fimX - size.Width - 3 - (LX * 0.2), ykep + size.Height / 2);

                                ykep += (2 * zoom);
                                contakep++;
                            }

                            // The plan view is centred at 90% of the width, the middle of the
                            // right box. Its radius is 8% of LX and its centre sits 16 points plus
                            // that radius below the top; for example, LX = 720 gives a radius of
                            // 57.6.
                            var centX = inicioX + (LX * 0.9);
                            var rar = LX * 0.08;
                            var centY = inicioY + rar + 16;
                            // The white fill clears the grid before "N" is written above the
                            // circle and the outline is drawn.
                            gfx.DrawEllipse(XBrushes.White, centX - rar, centY - rar, 2 * rar, 2 * rar);
                            size = gfx.MeasureString("N", fontCalibri10Regular);
                            gfx.DrawString("N", fontCalibri10Regular, XBrushes.Black, centX - size.Width / 2, inicioY + size.Height - 1);
                            penBase = new XPen(XColors.Black, 1d);
                            penBase.DashStyle = PdfSharp.Drawing.XDashStyle.Solid;
                            gfx.DrawEllipse(penBase, centX - rar, centY - rar, 2 * rar, 2 * rar);

                            // The black dot marks the collar at the circle centre.
                            gfx.DrawEllipse(XBrushes.Black, centX - 3, centY - 3, 6, 6);

                            // The scale maps depth along the hole to radius, so the full Length
                            // reaches the outer circle. For example, a length of 15 with a radius
                            // of 57.6 gives 3.84 per unit, and an offset at depth 6 becomes a ring
                            // of radius 23.04.
                            float razaoEscala = (float)rar / actualBorehole.Length;


                            penBase.DashStyle = PdfSharp.Drawing.XDashStyle.Dash;
                            for (int o = 0; o < allPens.Count; o++)
                            {
                                // One ring per burden line, in that line's pen. A zero depth would
                                // give a zero-sized ellipse, so 1 is used for its top offset,
                                // width and height.
                                rar = allNumbers[o] * razaoEscala;
                                gfx.DrawEllipse(allPens[o], centX - rar, centY - (rar == 0 ? 1 : rar), 2 * (rar == 0 ? 1 : rar), 2 * (rar == 0 ? 1 : rar));
                            }
                            // Draw North NIC
                            penBase = new XPen(XColors.Black, 2d);
                            penBase.DashStyle = PdfSharp.Drawing.XDashStyle.Solid;
                            rar = LX * 0.08;
                            // Azimuth is measured clockwise from north, which is up on the page.
                            // Converting it to 90 − Azimuth and subtracting the sine term, because
                            // page Y grows downward, makes 0 point up and 90 point right.
                            gfx.DrawLine(penBase, centX, centY, centX + rar * Math.Cos((90.0f - actualBorehole.Azimuth) / 180.0f * Math.PI), centY - rar * Math.Sin((90.0f - actualBorehole.Azimuth) / 180.0f * Math.PI));

                            // Perforation measurement
                            penBase = new XPen(XColors.Red, 2d);
                            // Red dotted pen for the trace seen from above.
                            penBase.DashStyle = PdfSharp.Drawing.XDashStyle.Dot;

                            // centX and centY move as the trace is walked, so the circle's centre
                            // height is kept for placing the text below.
                            double otherCenterY = centY;
                            // Only traces with more than two points are drawn.
                            if (actualBorehole.BoretrackMeasure.Count > 2)
                            {
                                for (int o = 0; o < actualBorehole.BoretrackMeasure.Count - 1; o++)
                                {
                                    var aaa = actualBorehole.BoretrackMeasure[o];
                                    var bbb = actualBorehole.BoretrackMeasure[o + 1] - aaa;
                                    // Each segment's horizontal heading is measured from +Y, which
                                    // is north. angleBetweenVectors gives 0 to 180, so segments
                                    // heading toward negative X use 360 minus it; for example,
                                    // (-1, 1) gives 45 and then 315.
                                    double angleFinal = Mathes.angleBetweenVectors(new Vector3(bbb.X, bbb.Y, 0), Vector3.UnitY);
                                    double azummF = (bbb.X < 0 ? 360 - angleFinal : angleFinal);
                                    // Each step's length is the segment's full 3D length over
                                    // realLength, times the radius. The steps are chained, so the
                                    // walk ends where the trace's horizontal path ends on that
                                    // scale.
                                    double fatorX = (bbb.Length() / actualBorehole.realLength()) * rar;
                                    gfx.DrawLine(penBase, centX, centY, centX + fatorX * Math.Cos((90 - azummF) / 180.0f * Math.PI), centY - fatorX * Math.Sin((90 - azummF) / 180.0f * Math.PI));
                                    centX += fatorX * Math.Cos((90 - azummF) / 180.0f * Math.PI);
                                    centY -= fatorX * Math.Sin((90 - azummF) / 180.0f * Math.PI);
                                }
                            }



                            // The information text starts 20 points below the bottom of the
                            // circle, just inside the right box.
                            double limitY = otherCenterY + (2 * rar + 20);
                            double x2 = inicioX + (LX * 0.8) + 5;

                            size = gfx.MeasureString("General Information", fontCalibri12Regular);
                            gfx.DrawString("General Information", fontCalibri12Regular, XBrushes.Black, x2, limitY);
                            // Two text heights are skipped under the title.
                            limitY += 2 * size.Height;


                            size = gfx.MeasureString("Borehole Length " + (isMetric ? "(m):" : "(ft):"), fontCalibri10Regular);
                            gfx.DrawString("Borehole Length " + (isMetric ? "(m):" : "(ft):"), fontCalibri10Regular, XBrushes.Black, x2, limitY);
                            limitY += fontCalibri10Regular.Height;
                            // The design length is written in blue, followed by " / ", after which
                            // the measured length is written in red.
                            size = gfx.MeasureString(string.Format("{0:0.00}", actualBorehole.Length * (isMetric ? 1 : meter2feet)) + " / ", fontCalibri10Regular);
                            gfx.DrawString(string.Format("{0:0.00}", actualBorehole.Length * (isMetric ? 1 : meter2feet)) + " / ", fontCalibri10Regular, XBrushes.Blue, x2, limitY);
                            // The measured length is the sum of distances between consecutive
                            // trace points. It is reused below for the deviation percentage.
                            double calcPerfLenTot = 0;
                            if (actualBorehole.BoretrackMeasure.Count > 0)
                            {


                                for (int g = 0; g < actualBorehole.BoretrackMeasure.Count - 1; g++)
                                {
                                    calcPerfLenTot += Vector3.Distance(actualBorehole.BoretrackMeasure[g], actualBorehole.BoretrackMeasure[g + 1]);
                                }

                                gfx.DrawString(string.Format("{0:0.00}", calcPerfLenTot * (isMetric ? 1 : meter2feet)), fontCalibri10Regular, XBrushes.Red, x2 + size.Width, limitY);
                            }
                            limitY += fontCalibri10Regular.Height;

                            size = gfx.MeasureString("Borehole Inclination (º):", fontCalibri10Regular);
                            gfx.DrawString("Borehole Inclination (º):", fontCalibri10Regular, XBrushes.Black, x2, limitY);
                            limitY += fontCalibri10Regular.Height;
                            size = gfx.MeasureString(string.Format("{0:0.0}", actualBorehole.Angle) + " / ", fontCalibri10Regular);
                            // The design inclination is written in blue.
                            gfx.DrawString(string.Format("{0:0.0}", actualBorehole.Angle) + " / ", fontCalibri10Regular, XBrushes.Blue, x2, limitY);

                            // The measured inclination is the angle between the collar-relative
                            // last trace point and straight down, so 0 is vertical. For example,
                            // (0, 3, -4) gives about 36.9 degrees.
                            if (actualBorehole.BoretrackMeasure.Count > 0)
                            {
                                Vector3 aax = new Vector3();
                                aax = actualBorehole.BoretrackMeasure.Last();
                                aax.Normalize();
                                float angleFinal = Mathes.angleBetweenVectors(aax, new Vector3(0, 0, -1));
                                gfx.DrawString(string.Format("{0:0.0}", angleFinal), fontCalibri10Regular, XBrushes.Red, x2 + size.Width, limitY);
                            }

                            limitY += fontCalibri10Regular.Height;

                            size = gfx.MeasureString("Critical Burden:", fontCalibri10Regular);
                            gfx.DrawString("Critical Burden:", fontCalibri10Regular, XBrushes.Black, x2, limitY);
                            limitY += fontCalibri10Regular.Height;


                            // The critical value is printed only when HasCriticalCB is set;
                            // otherwise a dash takes its place.
                            if (actualBorehole.HasCriticalCB)
                            {
                                size = gfx.MeasureString(string.Format("{0:0.00}", criticalBurden * (isMetric ? 1 : meter2feet)) + (isMetric ? "m" : "ft"), fontCalibri10Regular);
                                gfx.DrawString(string.Format("{0:0.00}", criticalBurden * (isMetric ? 1 : meter2feet)) + (isMetric ? "m" : "ft"), fontCalibri10Regular, XBrushes.Purple, x2, limitY);
                            }
                            else
                            {
                                size = gfx.MeasureString("-", fontCalibri10Regular);
                                gfx.DrawString("-", fontCalibri10Regular, XBrushes.Purple, x2, limitY);
                            }

                            limitY += fontCalibri10Regular.Height;

                            size = gfx.MeasureString("Toe Deviation " + (isMetric ? "(m):" : "(ft):"), fontCalibri10Regular);
                            gfx.DrawString("Toe Deviation " + (isMetric ? "(m):" : "(ft):"), fontCalibri10Regular, XBrushes.Black, x2, limitY);
                            limitY += fontCalibri10Regular.Height;
                            if (actualBorehole.BoretrackMeasure.Count > 0)
                            {
                                // The deviation is the gap between the design toe and the measured
                                // end, which is the last trace point plus the collar. For example,
                                // 0.6 over a measured length of 15 prints "0.60 / 4.0%". A zero
                                // measured length prints the distance alone.
                                float asx = Vector3.Distance(actualBorehole.getToePosition(), actualBorehole.BoretrackMeasure.Last() + actualBorehole.Position);

                                if (actualBorehole.BoretrackMeasure.Count > 0 && calcPerfLenTot > 0)
                                {
                                    gfx.DrawString(string.Format("{0:0.00}", asx * (isMetric ? 1 : meter2feet)) + " / " + string.Format("{0:0.0}", 100.0f * asx / calcPerfLenTot) + "%", fontCalibri10Regular, XBrushes.Red, x2, limitY);
                                }
                                else
                                {
                                    gfx.DrawString(string.Format("{0:0.00}", asx), fontCalibri10Regular, XBrushes.Red, x2, limitY);
                                }
                            }
                            else
                            {
                                gfx.DrawString("-", fontCalibri10Regular, XBrushes.Red, x2, limitY);
                            }

                            // This hole is done, and the outer loop tests whether another remains.
                            i++;
                        }

                    }

                    // Only when holes remain is the current page closed with drawToeInfo and
                    // counted; after the last hole the loop ends without these calls.
                    if (i < vet.Count)
                    {
                        drawToeInfo(page);
                        actualPage++;
                        if (isPreview)
                        {
                            // In preview, the method stops after the first page.
                            return;
                        }
                        else
                        {
                            // gfx is bound to the page it was created for, so it must be replaced
                            // for every new page. Otherwise, later drawing would go onto the
                            // previous page.
                            page = document.AddPage();
                            page.Size = myPdfSize;
                            gfx = XGraphics.FromPdfPage(page);
                            page.Orientation = PdfSharp.PageOrientation.Landscape;
                        }
                        // Header and project info are redrawn on the new page before the next hole
                        // is laid out.
                        drawHeadInfo(page, false);
                        drawProjectInfo(page);
                    }
                }
            }
            catch (Exception) { }
        }
    }
}
