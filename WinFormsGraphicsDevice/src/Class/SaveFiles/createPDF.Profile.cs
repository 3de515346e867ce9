/*
 * Draws the borehole profile pages of the PDF. Each page holds two stacked section views, and each
 * view shows one borehole that has enough ListPointsCB points and is selected by line number,
 * boretrack data or its profile/burden flags. For each borehole the method projects its contour
 * points, straight contour points and boretrack measurements onto a vertical plane through the
 * hole, scales them to fit the box, and draws a burden table, the charge column, coloured offset
 * lines and an elevation scale. Beside these it draws a plan-view compass with depth rings and a
 * General Information block. It works through shared state of the partial class (gfx, document,
 * actualLine, margins, fonts, isMetric, meter2feet, size, text, actualPage) and calls drawToeInfo,
 * drawHeadInfo and drawProjectInfo around page breaks.
 */
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.General_Class;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using PdfSharp.Fonts;
using PdfSharp.Pdf.AcroForms;
using PdfSharp.Pdf.Security;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        /// <summary>
        /// Renders every qualifying borehole, two per page, starting on the given page. New pages
        /// are appended to document, and gfx is re-bound to each new page. The page variable is
        /// only reassigned locally, so the caller keeps its original reference while gfx points at
        /// the last page created.
        /// </summary>
        private void drawProfile(PdfPage page)
        {
            try
            {
                // Portrait is set before any layout is computed. Each newly added page gets it
                // again further down.
                page.Orientation = PageOrientation.Portrait;
                // The 3-unit step leaves a gap below whatever was drawn above. boxHeigth is then
                // all the vertical space left down to the bottom margin marInf, shared by the two
                // profile boxes.
                actualLine += 3;
                double boxHeigth = marInf - actualLine;

                List<Borehole> bholes = Main.getTerrain().BoreholesList.Where(x => (x.LineNumber == 1 || x.BoretrackMeasure.Count > 0 || x.calculateProfile || x.CalculateBurden) && x.ListPointsCB.Count > 4).ToList();

                // With nothing to draw, only the toe information is rendered on the current page
                // and no profile box is created.
                if (bholes.Count == 0)
                {
                    drawToeInfo(page);
                    return;
                }

                // Sorting by Number fixes the order in which boreholes fill the page slots, so
                // borehole pairs appear on pages in ascending number.
                bholes = bholes.OrderBy(x => x.Number).ToList();

                int cont_aux2 = 0;

                // Each pass of this loop fills one page: two slots, then a page break when
                // boreholes remain.
                while (cont_aux2 < bholes.Count)
                {

                    // s selects the slot: 0 is the upper box and 1 the lower box. Each slot
                    // consumes the next borehole from bholes.
                    for (int s = 0; s < 2; s++)
                    {

                        // This loop runs once with cont_proft at 0, so the box starts at marEsq
                        // and spans the full width between the side margins.
                        for (int cont_proft = 0; cont_proft < 1; cont_proft++)
                        {

                            
                            Vector3 baseX, baseY;



                            // The two boxes share boxHeigth with a 5-unit gap between them. For
                            // example, with boxHeigth 705 each box is (705 - 5) / 2 = 350 high.
                            double bxWidth = (boxHeigth - 5) / 2;

                            double aux_ancho_pag = marDir - marEsq;

                            double offSet_prof_X = marEsq + aux_ancho_pag * cont_proft;
                            double offSet_prof_X2 = offSet_prof_X + aux_ancho_pag;

                            // Continuing the example with actualLine at 100: slot 0 spans 100 to
                            // 450 and slot 1 spans 455 to 805. The bottom of the second box
                            // therefore lands exactly on actualLine + boxHeigth, which is marInf.
                            double offSet_prof_y = actualLine + bxWidth * s + 5 * s;
                            double offSet_prof_y2 = offSet_prof_y + bxWidth;

                            XPen strLine5 = new XPen(XColors.Black, 0.5);

                            Borehole actualBorehole = bholes[cont_aux2];


                            

                            // When a critical offset exists but no entry of MyOffSetCB lies within
                            // 0.001 of its distance, the critical offset is merged into both
                            // offset lists. The check stops a second rendering from adding it
                            // again, because the additions stay on the borehole objects.
                            if (actualBorehole.HasCriticalCB)
                            {
                                if (!actualBorehole.MyOffSetCB.Any(x => Math.Abs(x.distance - actualBorehole.criticalOffSetCB.distance) < 0.001))
                                {
                                    actualBorehole.MyOffSetCB.Add(actualBorehole.criticalOffSetCB);

                                    // Both lists are re-sorted by the distance from the collar
                                    // (Position) to each entry's p1. The offset-line loop further
                                    // down pairs MyOffSetStreitCB and MyOffSetCB by index, so both
                                    // must keep this same order.
                                    actualBorehole.MyOffSetCB = actualBorehole.MyOffSetCB.Select(x => new { distance = Vector3.Distance(actualBorehole.Position, x.p1), x = x })
                                        .OrderBy(x => x.distance).Select(x => x.x).ToList();

                                    actualBorehole.MyOffSetStreitCB.Add(actualBorehole.criticalOffSetStreitCB);


                                    actualBorehole.MyOffSetStreitCB = actualBorehole.MyOffSetStreitCB.Select(x => new { distance = Vector3.Distance(actualBorehole.Position, x.p1), x = x })
                                        .OrderBy(x => x.distance).Select(x => x.x).ToList();
                                }
                            }


                            // The contour polyline gets the collar and toe added, and Distinct
                            // drops exact duplicates while keeping the first occurrence. The
                            // projected form of this list later supplies the first and last points
                            // that orient the drawn borehole.
                            List<Vector3> aux_lines = actualBorehole.ListPointsCB.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                            aux_lines.Add(bholes[cont_aux2].Position);
                            aux_lines.Add(bholes[cont_aux2].getToePosition());
                            aux_lines = aux_lines.Distinct().ToList();

                            List<Vector3> aux_lines2 = actualBorehole.ListPointsStraitCB.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();

                            // Boretrack measurements are stored relative to the collar, so
                            // Position is added to place them in the same space as the contour
                            // points.
                            List<Vector3> aux_lines3 = actualBorehole.BoretrackMeasure.Select(x => new Vector3(x.X, x.Y, x.Z) + actualBorehole.Position).ToList();

                            List<Vector3> totalPts = new List<Vector3>() { actualBorehole.Position, actualBorehole.getToePosition() };
                            totalPts.AddRange(actualBorehole.MyOffSetCB.Select(x => x.p2).ToList());

                            bool calcDir = true;

                            baseX = new Vector3();
                            Vector3 baseZ = Vector3.UnitZ;
                            baseY = new Vector3();

                            // This block picks a horizontal unit vector baseX that defines the
                            // section plane. It takes two random points from ListPointsStraitCB
                            // and uses the horizontal part of the line through them. A new Random
                            // is created on each call, so the pair chosen can differ between
                            // renderings.
                            Random random = new Random();
                            int contErr = 0;

                            while (calcDir)
                            {
                                contErr++;
                                calcDir = false;
                                Vector3 p1 = actualBorehole.ListPointsStraitCB[random.Next(0, actualBorehole.ListPointsStraitCB.Count - 1)];
                                Vector3 p2 = actualBorehole.ListPointsStraitCB[random.Next(0, actualBorehole.ListPointsStraitCB.Count - 1)];
                                // After 20 rejected attempts, the direction from the collar to
                                // PositionBurden is used instead and made horizontal through the
                                // same pair of cross products. The loop is then left at once with
                                // that basis.
                                if (contErr > 20)
                                {
                                    baseX = actualBorehole.PositionBurden - actualBorehole.Position;
                                    baseX.Normalize();

                                    baseZ = Vector3.UnitZ;
                                    baseZ.Normalize();

                                    baseY = Vector3.Cross(baseZ, baseX);
                                    baseY.Normalize();

                                    baseX = Vector3.Cross(baseY, baseZ);
                                    baseX.Normalize();
                                    break;
                                }

                                Vector3 l = p2 - p1;

                                // Two nearly coincident points (closer than 0.01) give no usable
                                // direction, so the pair is redrawn.
                                if (Vector3.Distance(p2, p1) < 0.01f)
                                {
                                    calcDir = true;
                                    continue;
                                }

                                // A segment within 0.01 degrees of vertical, either up or down,
                                // has no horizontal part, so the cross product with UnitZ would
                                // vanish. The pair is redrawn in that case.
                                if (Math.Abs(Mathes.angleBetweenVectors(l, Vector3.UnitZ)) < 0.01 || Math.Abs(Mathes.angleBetweenVectors(l, Vector3.UnitZ) - 180) < 0.01)
                                {
                                    calcDir = true;
                                    continue;
                                }


                                // The first cross product gives the horizontal normal of the
                                // vertical plane containing l. The second gives the horizontal
                                // direction inside that plane, so baseX, baseY and UnitZ form an
                                // orthonormal set.
                                baseX = l; baseX.Normalize();

                                baseY = Vector3.Cross(baseZ, baseX); baseY.Normalize();
                                baseX = Vector3.Cross(baseY, baseZ); baseX.Normalize();
                            }


                            // The horizontal direction from collar to burden point decides the
                            // sign of baseX. If the two are more than 90 degrees apart, baseX is
                            // reversed, so the burden side always ends up on the positive X side
                            // of the section and is drawn to the right of the hole.
                            Vector3 dir_aux = actualBorehole.PositionBurden - actualBorehole.Position;

                            dir_aux = new Vector3(dir_aux.X, dir_aux.Y, 0);

                            dir_aux.Normalize();




                            if (Mathes.angleBetweenVectors(dir_aux, baseX) > 90)
                            {
                                baseX *= -1;
                            }

                           


                            // Points are expressed in the basis baseX, baseY, -baseZ and their Y
                            // (out-of-plane) component is dropped. Because the third axis is
                            // -baseZ, deeper points get larger Z, which maps straight onto page y
                            // that grows downward.
                            List<Vector3> newLines = aux_lines.Select(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, -baseZ })).ToList();
                            newLines = newLines.Select(x => new Vector3(x.X, 0, x.Z)).ToList();

                            List<Vector3> newLines2 = aux_lines2.Select(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, -baseZ })).ToList();
                            newLines2 = newLines2.Select(x => new Vector3(x.X, 0, x.Z)).ToList();

                            List<Vector3> newLines3 = new List<Vector3>();
                            if (aux_lines3.Count > 0)
                            {
                                newLines3 = aux_lines3.Select(x => Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, -baseZ })).ToList();
                                newLines3 = newLines3.Select(x => new Vector3(x.X, 0, x.Z)).ToList();
                            }

                            // The bounding box is taken over all three projected sets together, so
                            // contour, straight contour and boretrack all fit inside the same
                            // scale.
                            List<Vector3> allVector = new List<Vector3>();
                            allVector.AddRange(newLines);
                            allVector.AddRange(newLines2);
                            if (newLines3.Count > 0)
                            {
                                allVector.AddRange(newLines3);
                            }

                            // center is the midpoint of that bounding box. It is mapped to the
                            // middle of the box, so every projected point p is drawn at the box
                            // centre plus (p - center) * zoomWidth.
                            Vector3 center = new Vector3(
                                allVector.Max(x => x.X) / 2 + allVector.Min(x => x.X) / 2,
                                allVector.Max(x => x.Y) / 2 + allVector.Min(x => x.Y) / 2,
                                allVector.Max(x => x.Z) / 2 + allVector.Min(x => x.Z) / 2);
                            double maxHeight = allVector.Max(x => x.Z) - allVector.Min(x => x.Z);
                            double maxWidth = allVector.Max(x => x.X) - allVector.Min(x => x.X);

                            // zoomWidth is page units per model unit, chosen so the vertical
                            // extent fills 90% of the box height. For example, a box 350 high and
                            // 20 units of depth extent give 350 * 0.9 / 20 = 15.75. A zero
                            // vertical extent is not handled here.
                            double zoomWidth = bxWidth * 0.9 / maxHeight;

                            // The scale then shrinks in 1% steps until the section is no wider
                            // than 49.5% of the page width. With a page width of 500 the limit is
                            // 247.5. A 30-unit-wide section at 15.75 is 472.5, so 65 steps bring
                            // the scale to about 8.20 and the width to about 246.
                            while (maxWidth * zoomWidth > aux_ancho_pag * 0.9 * 0.55)
                            {
                                zoomWidth *= 0.99; ;
                            }

                            strLine5 = new XPen(XColors.LightBlue, 1);
                            strLine5.DashStyle = XDashStyle.Dot;

                            double i = 0;

                            // The dotted light-blue grid has one line per model unit in each
                            // direction, starting one step in from the left and top edges of the
                            // box.
                            for (i = offSet_prof_X + zoomWidth; i < offSet_prof_X2; i += zoomWidth)
                            {
                                gfx.DrawLine(strLine5, i, offSet_prof_y, i, offSet_prof_y2);
                            }

                            double j = offSet_prof_y + zoomWidth;
                            for (j = offSet_prof_y + zoomWidth; j < offSet_prof_y2; j += zoomWidth)
                            {
                                gfx.DrawLine(strLine5, offSet_prof_X, j, offSet_prof_X2, j);
                            }


                            // The white rectangle covers the grid over the left 20% of the box,
                            // where the depth/burden table goes.
                            double fondoProfileX = offSet_prof_X + aux_ancho_pag * 0.2;

                            List<System.Drawing.Point> pts = new List<System.Drawing.Point>() {
                            new System.Drawing.Point((Int32)offSet_prof_X,(Int32)offSet_prof_y),
                            new System.Drawing.Point((Int32)offSet_prof_X,(Int32)offSet_prof_y2),
                            new System.Drawing.Point((Int32)fondoProfileX,(Int32)offSet_prof_y2),
                            new System.Drawing.Point((Int32)fondoProfileX,(Int32)offSet_prof_y),
                            new System.Drawing.Point((Int32)offSet_prof_X,(Int32)offSet_prof_y)
                        };

                            gfx.DrawPolygon(XBrushes.White, pts.Select(point => new XPoint(point.X, point.Y)).ToArray(), XFillMode.Alternate);

                            // The matching white panel on the right 20% holds the compass and the
                            // information block. Its border follows.
                            pts = new List<System.Drawing.Point>() {
                            new System.Drawing.Point((Int32)offSet_prof_X2,(Int32)offSet_prof_y),
                            new System.Drawing.Point((Int32)offSet_prof_X2,(Int32)offSet_prof_y2),
                            new System.Drawing.Point((Int32)(offSet_prof_X2 - aux_ancho_pag * 0.2),(Int32)offSet_prof_y2),
                            new System.Drawing.Point((Int32)(offSet_prof_X2 - aux_ancho_pag * 0.2),(Int32)offSet_prof_y),
                            new System.Drawing.Point((Int32)offSet_prof_X2,(Int32)offSet_prof_y)
                        };

                            gfx.DrawPolygon(XBrushes.White, pts.Select(point => new XPoint(point.X, point.Y)).ToArray(), XFillMode.Alternate);


                            gfx.DrawLine(new XPen(XColors.Black, 0.5), (Int32)(offSet_prof_X2 - aux_ancho_pag * 0.2), offSet_prof_y, (Int32)(offSet_prof_X2 - aux_ancho_pag * 0.2), offSet_prof_y2);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), (Int32)(offSet_prof_X2 - aux_ancho_pag * 0.2), offSet_prof_y2, offSet_prof_X2, offSet_prof_y2);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), offSet_prof_X2, offSet_prof_y2, offSet_prof_X2, offSet_prof_y);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), offSet_prof_X2, offSet_prof_y, (Int32)(offSet_prof_X2 - aux_ancho_pag * 0.2), offSet_prof_y);

                            // The grey header band is two text lines high, measured with the
                            // 10-point Depth label.
                            size = gfx.MeasureString("Depth" + (isMetric ? "(m)" : "(ft)"), fontCalibri10Regular);
                            pts = new List<System.Drawing.Point>() {
                            new System.Drawing.Point((Int32)offSet_prof_X,(Int32)offSet_prof_y),
                            new System.Drawing.Point((Int32)offSet_prof_X,(Int32)(offSet_prof_y + size.Height * 2)),
                            new System.Drawing.Point((Int32)fondoProfileX,(Int32)(offSet_prof_y + size.Height * 2)),
                            new System.Drawing.Point((Int32)fondoProfileX,(Int32)offSet_prof_y),
                            new System.Drawing.Point((Int32)offSet_prof_X,(Int32)offSet_prof_y)
                        };

                            double heiInfo = size.Height;
                            double offHei = offSet_prof_y + size.Height * 2;

                            // offHei2 is the text baseline for the header labels, 1.25 line
                            // heights below the box top. offHei is the bottom of the header band.
                            double offHei2 = offSet_prof_y + size.Height * 1.25;

                            gfx.DrawPolygon(XBrushes.LightGray, pts.Select(point => new XPoint(point.X, point.Y)).ToArray(), XFillMode.Alternate);



                            gfx.DrawLine(new XPen(XColors.Black, 0.5), offSet_prof_X, offSet_prof_y, offSet_prof_X, offSet_prof_y2);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), offSet_prof_X, offSet_prof_y2, fondoProfileX, offSet_prof_y2);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), fondoProfileX, offSet_prof_y2, fondoProfileX, offSet_prof_y);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), fondoProfileX, offSet_prof_y, offSet_prof_X, offSet_prof_y);

                            // The dashed line at 10% of the width splits the table into a depth
                            // column and a burden column.
                            fondoProfileX = offSet_prof_X + aux_ancho_pag * 0.1;
                            strLine5 = new XPen(XColors.Black, 0.5);
                            strLine5.DashStyle = XDashStyle.Dash;
                            gfx.DrawLine(strLine5, fondoProfileX, offSet_prof_y2, fondoProfileX, offSet_prof_y);
                            double startYHead = offSet_prof_y + size.Height * 2;

                            // Table rows start one 12-point line below the header band.
                            size = gfx.MeasureString("Burden"+ (isMetric ? "(m)" : "(ft)"), fontCalibri12Regular);
                            startYHead += size.Height;

                            bool reduceYHead = false;
                            XFont myXFont = new XFont("Calibri", 10, XFontStyleEx.Regular, options);
                            // heightMyoffset is the space left for rows between the first row and
                            // one text line above the box bottom.
                            double heightMyoffset = (offSet_prof_y2 - size.Height) - startYHead;
                            // The font is chosen in a fixed ladder. Single-column layout is tried
                            // at 10, 9 and then 8 points, using the height of the sample "3.23" as
                            // the row height. If even 8 points overflows, two-column layout is
                            // tried at 10, 9 and 8 points with half the rows per column. If that
                            // still overflows, 8 points is kept and the row loop simply stops at
                            // the box bottom.
                            if (actualBorehole.MyOffSetCB.Count * gfx.MeasureString("3.23", myXFont).Height > heightMyoffset)
                            {

                                myXFont = new XFont("Calibri", 9, XFontStyleEx.Regular, options);
                                if (actualBorehole.MyOffSetCB.Count * gfx.MeasureString("3.23", myXFont).Height > heightMyoffset)
                                {

                                    myXFont = new XFont("Calibri", 8, XFontStyleEx.Regular, options);
                                    if (actualBorehole.MyOffSetCB.Count * gfx.MeasureString("3.23", myXFont).Height > heightMyoffset)
                                    {

                                        myXFont = new XFont("Calibri", 10, XFontStyleEx.Regular, options);
                                        reduceYHead = true;
                                        if (actualBorehole.MyOffSetCB.Count / 2.0 * gfx.MeasureString("3.23", myXFont).Height > heightMyoffset)
                                        {
                                            myXFont = new XFont("Calibri", 9, XFontStyleEx.Regular, options);

                                            if (actualBorehole.MyOffSetCB.Count / 2.0 * gfx.MeasureString("3.23", myXFont).Height > heightMyoffset)
                                            {
                                                myXFont = new XFont("Calibri", 8, XFontStyleEx.Regular, options);


                                            }

                                        }
                                    }
                                }
                            }

                            // Single-column layout centres one Depth label and one Burden label
                            // over the two 10%-wide columns.
                            if (!reduceYHead)
                            {
                                gfx.DrawString("Depth" + (isMetric ? "(m)" : "(ft)"), fontCalibri10Regular, XBrushes.Black, offSet_prof_X + aux_ancho_pag * 0.05 - size.Width / 2, offHei2);
                                gfx.DrawString("Burden" + (isMetric ? "(m)" : "(ft)"), fontCalibri10Regular, XBrushes.Black, offSet_prof_X + aux_ancho_pag * 0.15 - size.Width / 2, offHei2);
                                gfx.DrawLine(strLine5, offSet_prof_X, offHei, offSet_prof_X + aux_ancho_pag * 0.2, offHei);
                            }
                            else
                            {
                                // Two-column layout needs four narrow headers. Each label is split
                                // into the word and the unit on a second line, in 8 points,
                                // centred at 2.5%, 7.5%, 12.5% and 17.5% of the width. The
                                // baseline moves up 0.35 lines so both lines fit inside the band.
                                offHei2 -= size.Height * 0.35;
                                XSize aux_sizes = gfx.MeasureString("Depth", fontCalibri8Regular);
                                gfx.DrawString("Depth", fontCalibri8Regular, XBrushes.Black, offSet_prof_X + aux_ancho_pag * 0.025 - aux_sizes.Width / 2, offHei2);
                                aux_sizes = gfx.MeasureString((isMetric ? "(m)":"(ft)"), fontCalibri8Regular);
                                gfx.DrawString((isMetric ? "(m)":"(ft)"), fontCalibri8Regular, XBrushes.Black, offSet_prof_X + aux_ancho_pag * 0.025 - aux_sizes.Width / 2, offHei2 + aux_sizes.Height * 0.90);

                                aux_sizes = gfx.MeasureString("Burden", fontCalibri8Regular);
                                gfx.DrawString("Burden", fontCalibri8Regular, XBrushes.Black, offSet_prof_X + aux_ancho_pag * 0.075 - aux_sizes.Width / 2, offHei2);
                                aux_sizes = gfx.MeasureString((isMetric ? "(m)" : "(ft)"), fontCalibri8Regular);
                                gfx.DrawString((isMetric ? "(m)" : "(ft)"), fontCalibri8Regular, XBrushes.Black, offSet_prof_X + aux_ancho_pag * 0.075 - aux_sizes.Width / 2, offHei2 + aux_sizes.Height * 0.90);


                                aux_sizes = gfx.MeasureString("Depth", fontCalibri8Regular);
                                gfx.DrawString("Depth", fontCalibri8Regular, XBrushes.Black, offSet_prof_X + aux_ancho_pag * 0.125 - aux_sizes.Width / 2, offHei2);
                                aux_sizes = gfx.MeasureString((isMetric ? "(m)" : "(ft)"), fontCalibri8Regular);
                                gfx.DrawString((isMetric ? "(m)" : "(ft)"), fontCalibri8Regular, XBrushes.Black, offSet_prof_X + aux_ancho_pag * 0.125 - aux_sizes.Width / 2, offHei2 + aux_sizes.Height * 0.90);

                                aux_sizes = gfx.MeasureString("Burden", fontCalibri8Regular);
                                gfx.DrawString("Burden", fontCalibri8Regular, XBrushes.Black, offSet_prof_X + aux_ancho_pag * 0.175 - aux_sizes.Width / 2, offHei2);
                                aux_sizes = gfx.MeasureString((isMetric ? "(m)" : "(ft)"), fontCalibri8Regular);
                                gfx.DrawString((isMetric ? "(m)" : "(ft)"), fontCalibri8Regular, XBrushes.Black, offSet_prof_X + aux_ancho_pag * 0.175 - aux_sizes.Width / 2, offHei2 + aux_sizes.Height * 0.90);

                                gfx.DrawLine(strLine5, offSet_prof_X, offHei, offSet_prof_X + aux_ancho_pag * 0.2, offHei);
                                // Two more dashed lines at 5% and 15% divide the header band into
                                // four columns for the two-column table.
                                gfx.DrawLine(strLine5, offSet_prof_X + aux_ancho_pag * 0.05, offSet_prof_y, offSet_prof_X + aux_ancho_pag * 0.05, offHei);
                                gfx.DrawLine(strLine5, offSet_prof_X + aux_ancho_pag * 0.15, offSet_prof_y, offSet_prof_X + aux_ancho_pag * 0.15, offHei);
                            }

                            // The smallest burden is the critical value. Any row within 0.01 of it
                            // is drawn purple, and this overrides the tolerance colour. An empty
                            // MyOffSetCB gives 0.
                            double minOff = actualBorehole.MyOffSetCB.Select(x => (double)x.distance).DefaultIfEmpty(0d).Min();
                            bool bool2column = false;
                            double offHei_Aux = 0;
                            // Each row shows, in grey, the distance from the collar to the
                            // offset's p1, and next to it the burden distance in a tolerance
                            // colour. Values are converted with meter2feet when isMetric is false
                            // and printed with two decimals.
                            for (int cont4 = 0; cont4 < actualBorehole.MyOffSetCB.Count; cont4++)
                            {
                                if (!reduceYHead)
                                {

                                    var auxoff = actualBorehole.MyOffSetCB[cont4];
                                    float dis0 = Vector3.Distance(auxoff.p1, actualBorehole.Position);

                                    auxoff = actualBorehole.MyOffSetCB[cont4];
                                    float dis = auxoff.distance;

                                    XSize aux_sizes = gfx.MeasureString(String.Format("{0:0.00}", dis0 * (isMetric?1:meter2feet)), myXFont);
                                    gfx.MeasureString(String.Format("{0:0.00}", dis * (isMetric ? 1 : meter2feet)), myXFont);
                                    double y0 = startYHead - aux_sizes.Height / 2;

                                    gfx.DrawString(String.Format("{0:0.00}", dis0 * (isMetric ? 1 : meter2feet)), myXFont, XBrushes.DarkGray, offSet_prof_X + 3, y0);
                                    XBrush actualBrush = XBrushes.Black;
                                    auxoff = actualBorehole.MyOffSetCB[cont4];
                                    // The tolerance band is IdealBurden plus or minus
                                    // BurdenTolerance percent, compared as decimal. For example,
                                    // with IdealBurden 4 and tolerance 10, a distance below 3.6 is
                                    // red, above 4.4 blue, and anything from 3.6 to 4.4 green.
                                    if ((decimal)auxoff.distance < actualBorehole.IdealBurden - (actualBorehole.IdealBurden * actualBorehole.BurdenTolerance) / 100)
                                    {
                                        actualBrush = XBrushes.Red;
                                    }
                                    else
                                    {
                                        auxoff = actualBorehole.MyOffSetCB[cont4];
                                        if ((decimal)auxoff.distance > actualBorehole.IdealBurden + (actualBorehole.IdealBurden * actualBorehole.BurdenTolerance) / 100)
                                        {
                                            actualBrush = XBrushes.Blue;
                                        }
                                        else
                                        {
                                            actualBrush = XBrushes.Green;
                                        }
                                    }

                                    if (Math.Abs(minOff - auxoff.distance) < 0.01)
                                    {
                                        actualBrush = XBrushes.Purple;
                                    }

                                    gfx.DrawString(String.Format("{0:0.00}", dis * (isMetric ? 1 : meter2feet)), myXFont, actualBrush, offSet_prof_X + aux_ancho_pag * 0.1 + 3, y0);
                                    // Rows advance by the font height. Drawing stops once the next
                                    // row would start below the box, so rows that do not fit are
                                    // left out.
                                    startYHead += myXFont.Height;
                                    if (startYHead > offSet_prof_y2)
                                    {
                                        break;
                                    }
                                }
                                else
                                {

                                    var auxoff = actualBorehole.MyOffSetCB[cont4];
                                    float dis0 = Vector3.Distance(auxoff.p1, actualBorehole.Position);

                                    auxoff = actualBorehole.MyOffSetCB[cont4];
                                    float dis = auxoff.distance;

                                    XSize aux_sizes = gfx.MeasureString(String.Format("{0:0.00}", dis0 * (isMetric ? 1 : meter2feet)), myXFont);
                                    gfx.MeasureString(String.Format("{0:0.00}", dis * (isMetric ? 1 : meter2feet)), myXFont);
                                    double y0 = startYHead - aux_sizes.Height / 2;

                                    // The first row's position is kept so the second column can
                                    // start at the same height.
                                    if (cont4 == 0)
                                    {
                                        offHei_Aux = startYHead;
                                    }

                                    // In the first column, depth and burden sit at 0% and 5% of
                                    // the width. In the second column they sit at 10% and 15%.
                                    gfx.DrawString(String.Format("{0:0.00}", dis0 * (isMetric ? 1 : meter2feet)), myXFont, XBrushes.DarkGray, bool2column ? offSet_prof_X + aux_ancho_pag * 0.1 + 1 : offSet_prof_X + 1, y0);
                                    XBrush actualBrush = XBrushes.Black;
                                    auxoff = actualBorehole.MyOffSetCB[cont4];
                                    if ((decimal)auxoff.distance < actualBorehole.IdealBurden - (actualBorehole.IdealBurden * actualBorehole.BurdenTolerance) / 100)
                                    {
                                        actualBrush = XBrushes.Red;
                                    }
                                    else
                                    {
                                        auxoff = actualBorehole.MyOffSetCB[cont4];
                                        if ((decimal)auxoff.distance > actualBorehole.IdealBurden + (actualBorehole.IdealBurden * actualBorehole.BurdenTolerance) / 100)
                                        {
                                            actualBrush = XBrushes.Blue;
                                        }
                                        else
                                        {
                                            actualBrush = XBrushes.Green;
                                        }
                                    }

                                    if (Math.Abs(minOff - auxoff.distance) < 0.01)
                                    {
                                        actualBrush = XBrushes.Purple;
                                    }

                                    gfx.DrawString(String.Format("{0:0.00}", dis * (isMetric ? 1 : meter2feet)), myXFont, actualBrush, bool2column ? offSet_prof_X + aux_ancho_pag * 0.15 + 1 : offSet_prof_X + aux_ancho_pag * 0.05 + 1, y0);
                                    startYHead += myXFont.Height;
                                    // When the first column runs past the box bottom, drawing
                                    // restarts at the first row's height in the second column.
                                    // Overflowing the second column ends the table.
                                    if (startYHead > offSet_prof_y2)
                                    {
                                        if (bool2column)
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            startYHead = offHei_Aux;
                                            bool2column = true;
                                        }
                                    }
                                }
                            }

                            // The full box outline is drawn after the white panels and table, so
                            // the panels do not hide its edges.
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), offSet_prof_X, offSet_prof_y, offSet_prof_X, offSet_prof_y2);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), offSet_prof_X, offSet_prof_y2, offSet_prof_X2, offSet_prof_y2);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), offSet_prof_X2, offSet_prof_y2, offSet_prof_X2, offSet_prof_y);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), offSet_prof_X2, offSet_prof_y, offSet_prof_X, offSet_prof_y);


                            double offX_aux = offSet_prof_X + (offSet_prof_X2 - offSet_prof_X) / 2;
                            double offY_aux = offSet_prof_y + (offSet_prof_y2 - offSet_prof_y) / 2;

                            strLine5 = new XPen(XColors.Black, 0.5);
                            strLine5.DashStyle = XDashStyle.Dash;

                            List<Vector3> offSetPts = new List<Vector3>();
                            var aux_lines_cbeee = actualBorehole.ListPointsCB;
                            var aux_lines_cbeee2 = actualBorehole.ListPointsStraitCB;

                            // The straight contour is drawn as a dashed polyline, segment by
                            // segment, in section coordinates.
                            for (int cont3 = 0; cont3 < newLines2.Count - 1; cont3++)
                            {

                                float distSup = (aux_lines_cbeee[cont3] - Mathes.projectionPointInLine(aux_lines_cbeee[cont3], actualBorehole.Position, actualBorehole.getToePosition())).Length();
                                float distInf = (aux_lines_cbeee2[cont3] - Mathes.projectionPointInLine(aux_lines_cbeee[cont3], actualBorehole.Position, actualBorehole.getToePosition())).Length();

                                float distSup2 = (aux_lines_cbeee[cont3 + 1] - Mathes.projectionPointInLine(aux_lines_cbeee2[cont3 + 1], actualBorehole.Position, actualBorehole.getToePosition())).Length();
                                float distInf2 = (aux_lines_cbeee2[cont3 + 1] - Mathes.projectionPointInLine(aux_lines_cbeee2[cont3 + 1], actualBorehole.Position, actualBorehole.getToePosition())).Length();

                                Vector3 p1 = newLines2[cont3] - center;
                                Vector3 p2 = newLines2[cont3 + 1] - center;

                                gfx.DrawLine(strLine5, offX_aux + p1.X * zoomWidth, offY_aux + p1.Z * zoomWidth, offX_aux + p2.X * zoomWidth, offY_aux + p2.Z * zoomWidth);

                                if (cont3 == 0)
                                    offSetPts.Add(new Vector3((float)(offX_aux + p1.X * zoomWidth), (float)(offY_aux + p1.Z * zoomWidth), 0));

                                offSetPts.Add(new Vector3((float)(offX_aux + p2.X * zoomWidth), (float)(offY_aux + p2.Z * zoomWidth), 0));
                            }

                            // new_direction is the unit direction from the first to the last
                            // projected contour point. The charge column is laid out along it,
                            // starting at newLines.First().
                            Vector3 new_direction = newLines.Last() - newLines.First();
                            new_direction.Normalize();

                            Vector3 perpendicularDirection = new Vector3(0, 0, 0);
                            // For a direction in the XZ section plane, the two cross products with
                            // UnitZ give the in-plane perpendicular used for the column width. An
                            // exactly vertical direction would make them vanish, so the X axis is
                            // used instead.
                            if (new_direction != Vector3.UnitZ && new_direction != -Vector3.UnitZ)
                            {
                                perpendicularDirection = Vector3.Cross(new_direction, Vector3.UnitZ);
                                perpendicularDirection = Vector3.Cross(perpendicularDirection, new_direction);
                            }
                            else
                            {
                                perpendicularDirection = new Vector3(1, 0, 0);
                            }

                            perpendicularDirection.Normalize();

                            // The column walls sit half a diameter on each side of the axis,
                            // widened by the configured ZoomBoreholeDiameter factor so the hole
                            // stays visible at page scale.
                            Vector3 p1CB = newLines.First() - center - ((perpendicularDirection * actualBorehole.Diameter / 2) * (float)Main.getConfiguration().ZoomBoreholeDiameter);
                            Vector3 p2CB = newLines.First() - center + ((perpendicularDirection * actualBorehole.Diameter / 2) * (float)Main.getConfiguration().ZoomBoreholeDiameter);

                            // The brown quadrilateral covers the stemming, from the column start
                            // down Stemming units along new_direction.
                            Vector3 p3CB = p1CB + new_direction * actualBorehole.Stemming;
                            Vector3 p4CB = p2CB + new_direction * actualBorehole.Stemming;


                            gfx.DrawPolygon(new XPen(XColors.Brown, 0.5), new List<PointF>() {
                            new System.Drawing.PointF((float)(offX_aux + p1CB.X * zoomWidth), (float)(offY_aux + p1CB.Z * zoomWidth)),
                            new System.Drawing.PointF((float)(offX_aux + p2CB.X * zoomWidth), (float)(offY_aux + p2CB.Z * zoomWidth)),
                            new System.Drawing.PointF((float)(offX_aux + p4CB.X * zoomWidth), (float)(offY_aux + p4CB.Z * zoomWidth)),
                            new System.Drawing.PointF((float)(offX_aux + p3CB.X * zoomWidth), (float)(offY_aux + p3CB.Z * zoomWidth))
                       }.Select(point => new XPoint(point.X, point.Y)).ToArray());

                            p1CB = p3CB;
                            p2CB = p4CB;

                            // The blue quadrilateral is the rest of the hole, Length minus
                            // Stemming, continuing from the end of the stemming.
                            p3CB = p1CB + new_direction * ((float)actualBorehole.Length - actualBorehole.Stemming);
                            p4CB = p2CB + new_direction * ((float)actualBorehole.Length - actualBorehole.Stemming);


                            gfx.DrawPolygon(new XPen(XColors.Blue, 0.5), new List<PointF>() {
                            new System.Drawing.PointF((float)(offX_aux + p1CB.X * zoomWidth), (float)(offY_aux + p1CB.Z * zoomWidth)),
                            new System.Drawing.PointF((float)(offX_aux + p2CB.X * zoomWidth), (float)(offY_aux + p2CB.Z * zoomWidth)),
                            new System.Drawing.PointF((float)(offX_aux + p4CB.X * zoomWidth), (float)(offY_aux + p4CB.Z * zoomWidth)),
                            new System.Drawing.PointF((float)(offX_aux + p3CB.X * zoomWidth), (float)(offY_aux + p3CB.Z * zoomWidth))
                       }.Select(point => new XPoint(point.X, point.Y)).ToArray());

                            // Each entry in DecksAux is outlined in brown from its position along
                            // the column for its length, on top of the charge drawn above.
                            for (int cont44 = 0; cont44 < actualBorehole.DecksAux.Count; cont44++)
                            {
                                p1CB = newLines.First() - center - ((perpendicularDirection * actualBorehole.Diameter / 2) * (float)Main.getConfiguration().ZoomBoreholeDiameter) + new_direction * (float)actualBorehole.DecksAux[cont44].position;
                                p2CB = newLines.First() - center + ((perpendicularDirection * actualBorehole.Diameter / 2) * (float)Main.getConfiguration().ZoomBoreholeDiameter) + new_direction * (float)actualBorehole.DecksAux[cont44].position;

                                p3CB = p1CB + new_direction * (float)actualBorehole.DecksAux[cont44].length;
                                p4CB = p2CB + new_direction * (float)actualBorehole.DecksAux[cont44].length;

                                gfx.DrawPolygon(new XPen(XColors.Brown, 0.5), new List<PointF>() {
                            new System.Drawing.PointF((float)(offX_aux + p1CB.X * zoomWidth), (float)(offY_aux + p1CB.Z * zoomWidth)),
                            new System.Drawing.PointF((float)(offX_aux + p2CB.X * zoomWidth), (float)(offY_aux + p2CB.Z * zoomWidth)),
                            new System.Drawing.PointF((float)(offX_aux + p4CB.X * zoomWidth), (float)(offY_aux + p4CB.Z * zoomWidth)),
                            new System.Drawing.PointF((float)(offX_aux + p3CB.X * zoomWidth), (float)(offY_aux + p3CB.Z * zoomWidth))
                       }.Select(point => new XPoint(point.X, point.Y)).ToArray());
                            }

                            // The borehole number is printed at the top of the drawing area, just
                            // right of the table panel.
                            size = gfx.MeasureString(String.Format("{0:0}", actualBorehole.Number), fontCalibri12Regular);
                            gfx.DrawString(String.Format("{0:0}", actualBorehole.Number), fontCalibri12Regular, XBrushes.Black, offSet_prof_X + aux_ancho_pag * 0.2 + 5, offSet_prof_y + size.Height);

                            strLine5 = new XPen(XColors.Red, 3);
                            strLine5.DashStyle = XDashStyle.Dash;
                            // The measured boretrack is overlaid as a thick red dashed polyline
                            // when any measurements exist.
                            if (newLines3.Count > 0)
                            {
                                for (int cont3 = 0; cont3 < newLines3.Count - 1; cont3++)
                                {
                                    Vector3 p1 = newLines3[cont3] - center;
                                    Vector3 p2 = newLines3[cont3 + 1] - center;

                                    gfx.DrawLine(strLine5, offX_aux + p1.X * zoomWidth, offY_aux + p1.Z * zoomWidth, offX_aux + p2.X * zoomWidth, offY_aux + p2.Z * zoomWidth);
                                }
                            }

                            List<System.Drawing.Rectangle> allRectangles = new List<System.Drawing.Rectangle>();
                            List<System.Drawing.Rectangle> all_rect2 = new List<System.Drawing.Rectangle>();

                            List<XPen> all_pen = new List<XPen>();
                            List<double> dists_insert = new List<double>();


                            strLine5 = new XPen(XColors.Black, 1);
                            List<controlDrawString> listOfStrings = new List<controlDrawString>();
                            // Offset lines are drawn for each index present in both offset lists.
                            // The straight offset supplies the two endpoints and the matching
                            // MyOffSetCB entry supplies the distance that sets the colour and the
                            // label, so both lists must stay in the same collar-distance order.
                            for (int cont3 = 0; cont3 < Math.Min(actualBorehole.MyOffSetStreitCB.Count, actualBorehole.MyOffSetCB.Count); cont3++)
                            {

                                var actualuN = actualBorehole.MyOffSetStreitCB[cont3];
                                Vector3 pAux = actualuN.p1;


                                actualuN = actualBorehole.MyOffSetStreitCB[cont3];
                                Vector3 pAux2 = actualuN.p2;
                                float heightAux = 0;
                                float heightAux2 = 0;
                                try
                                {
                                    var aux_rr = actualBorehole.MyOffSetCB[cont3];
                                    Vector3 p3 = aux_rr.p2;

                                    aux_rr = actualBorehole.MyOffSetCB[cont3];
                                    heightAux = (p3 - Mathes.projectionPointInLine(aux_rr.p2, actualBorehole.Position, actualBorehole.getToePosition())).Length();


                                    actualuN = actualBorehole.MyOffSetStreitCB[cont3];
                                    Vector3 p4 = actualuN.p2;

                                    actualuN = actualBorehole.MyOffSetStreitCB[cont3];
                                    heightAux2 = (p4 - Mathes.projectionPointInLine(actualuN.p2, actualBorehole.Position, actualBorehole.getToePosition())).Length();
                                }
                                catch (Exception)
                                {

                                    
                                }

                                
                                    // The endpoints go through the same projection and recentring
                                    // as the polylines, so the lines land on the drawn section.
                                    pAux = Mathes.getPointInNewBase(pAux, new List<Vector3>() { baseX, baseY, -baseZ });
                                    pAux2 = Mathes.getPointInNewBase(pAux2, new List<Vector3>() { baseX, baseY, -baseZ });

                                    pAux = new Vector3(pAux.X, 0, pAux.Z);
                                    pAux2 = new Vector3(pAux2.X, 0, pAux2.Z);


                                    pAux -= center;
                                    pAux2 -= center;

                                    XBrush brochaDraw = XBrushes.Black;

                                    // The colour rule is the same one used in the table, so each
                                    // line matches its row.
                                    if ((decimal)actualBorehole.MyOffSetCB[cont3].distance < actualBorehole.IdealBurden - (actualBorehole.IdealBurden * actualBorehole.BurdenTolerance) / 100)
                                    {
                                        strLine5 = new XPen(XColors.Red, 1);
                                        brochaDraw = XBrushes.Red;

                                    }
                                    else
                                    {
                                        if ((decimal)actualBorehole.MyOffSetCB[cont3].distance > actualBorehole.IdealBurden + (actualBorehole.IdealBurden * actualBorehole.BurdenTolerance) / 100)
                                        {
                                            strLine5 = new XPen(XColors.Blue, 1);
                                            brochaDraw = XBrushes.Blue;
                                        }
                                        else
                                        {
                                            strLine5 = new XPen(XColors.Green, 1);
                                            brochaDraw = XBrushes.Green;
                                        }
                                    }

                                    // The critical (minimum) burden line also gets a 2-unit pen
                                    // instead of 1, so it stands out.
                                    if (Math.Abs(minOff - actualBorehole.MyOffSetCB[cont3].distance) < 0.01)
                                    {
                                        strLine5 = new XPen(XColors.Purple, 2);
                                        brochaDraw = XBrushes.Purple;
                                    }

                                    strLine5.DashStyle = XDashStyle.Solid;

                                    Vector3 l = pAux2 - pAux;
                                    l.Normalize();

                                    gfx.DrawLine(strLine5, offX_aux + pAux.X * zoomWidth, offY_aux + pAux.Z * zoomWidth, offX_aux + pAux2.X * zoomWidth, offY_aux + pAux2.Z * zoomWidth);

                                    size = gfx.MeasureString(String.Format("{0:0.00}", (actualBorehole.MyOffSetCB[cont3].distance * (isMetric?1:meter2feet))), fontCalibri8Regular);
                                // The burden label is queued, not drawn, 4 units right of the
                                // line's far end. Its rectangle is kept for the overlap pass
                                // below.
                                listOfStrings.Add(new controlDrawString() { color = brochaDraw, fontName = "Calibri", fontSize = 8, rectangleControl = new RectangleF((float)(offX_aux + pAux2.X * zoomWidth + 4), (float)(offY_aux + pAux2.Z * zoomWidth + size.Height / 4), (float)size.Width, (float)size.Height), posY = offY_aux + pAux2.Z * zoomWidth + size.Height / 4, posX = offX_aux + pAux2.X * zoomWidth + 4, text = String.Format("{0:0.00}", (actualBorehole.MyOffSetCB[cont3].distance * (isMetric?1:meter2feet))), widCorrection = 0, heiCorrection = 0, limiteFont = 4 });

                                    string tt = String.Format("{0:0.00}", (Vector3.Distance(actualBorehole.MyOffSetCB[cont3].p1, actualBorehole.Position) * (isMetric ?1 : meter2feet)));
                                    size = gfx.MeasureString(tt, fontCalibri8Regular);
                                    // The depth label is queued in grey to the left of the drawn
                                    // hole wall at the line's near end. Its offset subtracts the
                                    // scaled half-diameter and the text width.
                                    listOfStrings.Add(new controlDrawString() { color = XBrushes.Gray, fontName = "Calibri", fontSize = 8, rectangleControl = new RectangleF((float)(offX_aux + pAux.X * zoomWidth - actualBorehole.Diameter / 2 * (float)Main.getConfiguration().ZoomBoreholeDiameter * zoomWidth - size.Width - 3), (float)(offY_aux + pAux.Z * zoomWidth + size.Height / 2), (float)size.Width, (float)size.Height), posY = offY_aux + pAux.Z * zoomWidth, posX = offX_aux + pAux.X * zoomWidth - actualBorehole.Diameter / 2 * (float)Main.getConfiguration().ZoomBoreholeDiameter * zoomWidth - 3, text = tt, widCorrection = -1, heiCorrection = 0.5f, limiteFont = 4 });

                                    // The pen and the collar-to-p1 depth of each line are kept for
                                    // the matching rings in the compass.
                                    all_pen.Add(strLine5);
                                    dists_insert.Add((double)Vector3.Distance(actualBorehole.MyOffSetStreitCB[cont3].p1, actualBorehole.Position));
                               
                            }

                            // Labels are deduplicated in list order: when an earlier label that
                            // can still paint intersects a later one, the later one is suppressed.
                            // Labels queued first therefore win any overlap.
                            for (int i2 = 0; i2 < listOfStrings.Count - 1; i2++)
                            {
                                for (int j2 = i2 + 1; j2 < listOfStrings.Count; j2++)
                                {
                                    if (listOfStrings[i2].rectangleControl.IntersectsWith(listOfStrings[j2].rectangleControl) && listOfStrings[i2].canPaint)
                                    {
                                        listOfStrings[j2].canPaint = false;
                                    }
                                }
                            }

                            // The surviving labels are drawn in one pass by
                            // controlDrawString.paintIt.
                            controlDrawString.paintIt(listOfStrings, gfx);

                            // The elevation scale starts at the page height of the first projected
                            // contour point and steps down 2 model units (2 * zoomWidth) per
                            // label. Each label shows Position.Z minus 2 per step, plus the third
                            // component of the configured initial coordinates, with one decimal.
                            double hei_oddd = ((newLines.First() - center).Z * zoomWidth) + offY_aux;

                            double cont_ee = 0;

                            // Labels stop once the next one would run past the box bottom. They
                            // are right-aligned just left of the right panel.
                            while (hei_oddd + fontCalibri10Regular.Height < offSet_prof_y2)
                            {
                                
                                size = gfx.MeasureString(String.Format("{0:0.0}", (actualBorehole.Position.Z - cont_ee * 2 + Main.getConfiguration().getInitialCoordinates()[2]) * (isMetric?1:meter2feet)), fontCalibri10Regular);
                                gfx.DrawString(String.Format("{0:0.0}", (actualBorehole.Position.Z - cont_ee * 2 + Main.getConfiguration().getInitialCoordinates()[2]) * (isMetric?1:meter2feet)), fontCalibri10Regular, XBrushes.Gray, offSet_prof_X2 - size.Width - 3 - aux_ancho_pag * 0.2, hei_oddd + size.Height / 2);
                                hei_oddd += 2 * zoomWidth;
                                 cont_ee += 1;
                            }

                            // The compass is centred at 90% of the width, with a radius of 8% of
                            // the width, and its top edge sits 16 units below the box top. It
                            // shows a white disc, an N label, an outline and a black centre dot.
                            double x_init = offSet_prof_X + 0.9 * aux_ancho_pag, rCircle = 0.08 * aux_ancho_pag;
                            double y_init = offSet_prof_y + rCircle + 16;
                            gfx.DrawEllipse(XBrushes.White, x_init - rCircle, y_init - rCircle, 2 * rCircle, 2 * rCircle);
                            size = gfx.MeasureString("N", fontCalibri10Regular);
                            gfx.DrawString("N", fontCalibri10Regular, XBrushes.Black, x_init - size.Width / 2, offSet_prof_y + size.Height - 1);
                            strLine5 = new XPen(XColors.Black, 1);
                            strLine5.DashStyle = XDashStyle.Solid;
                            gfx.DrawEllipse(strLine5, x_init - rCircle, y_init - rCircle, 2 * rCircle, 2 * rCircle);
                            gfx.DrawEllipse(XBrushes.Black, x_init - 3, y_init - 3, 6, 6);


                            // escDrill maps depth along the hole to ring radius, so the full
                            // Length reaches the compass edge. For example, Length 20 and radius
                            // 40 give 2 per unit, and an offset at depth 5 gets a ring of radius
                            // 10.
                            double escDrill = rCircle / actualBorehole.Length;

                            strLine5.DashStyle = XDashStyle.Dash;

                            // Each offset line gets a dashed-style ring in its own pen. A zero
                            // depth is replaced by 1 in the ring's vertical position and size so
                            // it still shows.
                            for (int cont44 = 0; cont44 < all_pen.Count; cont44++)
                            {
                                rCircle = dists_insert[cont44] * escDrill;
                                gfx.DrawEllipse(all_pen[cont44], x_init - rCircle, y_init - (rCircle == 0 ? 1 : rCircle), 2 * (rCircle == 0 ? 1 : rCircle), 2 * (rCircle == 0 ? 1 : rCircle));

                            }

                            strLine5 = new XPen(XColors.Black, 2);
                            strLine5.DashStyle = XDashStyle.Solid;

                            rCircle = 0.08 * aux_ancho_pag;

                            // The design azimuth is drawn from the compass centre, measured
                            // clockwise from north. Converting with 90 - Azimuth and subtracting
                            // the sine from y makes 0 point straight up and 90 point right.
                            gfx.DrawLine(strLine5, x_init, y_init, x_init + rCircle * Math.Cos((90 - actualBorehole.Azimuth) / 180 * Math.PI), y_init - rCircle * Math.Sin((90-actualBorehole.Azimuth) / 180 * Math.PI));


                            strLine5 = new XPen(XColors.Red, 2);
                            strLine5.DashStyle = XDashStyle.Dot;

                           double y_ref = y_init;

                           // With more than two measurements, the measured track is drawn in plan
                           // as a red dotted chain starting at the compass centre, each segment
                           // continuing from the end of the previous one.
                           if (actualBorehole.BoretrackMeasure.Count > 2)
                            {
                                for (int cont_track = 0; cont_track< actualBorehole.BoretrackMeasure.Count-1; cont_track++)
                                {

                                    Vector3 v = actualBorehole.BoretrackMeasure[cont_track];
                                    Vector3 v2 = actualBorehole.BoretrackMeasure[cont_track + 1] - v;

                                    // The segment's horizontal azimuth is its angle to UnitY,
                                    // mirrored for negative X so it runs 0 to 360 clockwise. For
                                    // example, (1, 1) gives 45 and (-1, 1) gives 315.
                                    double ag = Mathes.angleBetweenVectors(new Vector3(v2.X, v2.Y, 0), Vector3.UnitY);
                                    double azimuth_aux = v2.X < 0 ? 360 - ag : ag;


                                    // Each segment's plan length is its share of realLength times
                                    // the compass radius. For example, a 5-unit segment of a
                                    // 20-unit hole with radius 40 is drawn 10 long.
                                    double wd = (v2.Length() / actualBorehole.realLength()) * rCircle;

                                    gfx.DrawLine(strLine5, x_init, y_init, x_init + wd * Math.Cos((90 - azimuth_aux) / 180 * Math.PI), y_init - wd * Math.Sin((90 - azimuth_aux) / 180 * Math.PI));

                                    x_init += wd * Math.Cos((90 - azimuth_aux) / 180 * Math.PI);
                                    y_init -= wd * Math.Sin((90 - azimuth_aux) / 180 * Math.PI);
                                }

                            }

                            // The information block starts 20 units below a point one radius under
                            // the compass's bottom edge, using y_ref because y_init moved along
                            // the track. It is indented to 80% of the width plus 5.
                            double muliOffset = y_ref + 2 * rCircle + 20;
                            double heiOffShows = offSet_prof_X + aux_ancho_pag * 0.8 + 5;

                            text = "General Information";
                            text = Translation.getTranslation(text, Main);
                            size = gfx.MeasureString(text, fontCalibri12Regular);
                            gfx.DrawString(text, fontCalibri12Regular, XBrushes.Black, heiOffShows, muliOffset);
                            muliOffset += 2 * size.Height;

                            // Each item is a black caption line followed by a value line. Design
                            // values are blue and measured values red, separated by " / ".
                            size = gfx.MeasureString(Translation.getTranslation("Borehole Length ", Main) + (isMetric ? "(m)" : "(ft)")+ ":", fontCalibri10Regular);
                            gfx.DrawString(Translation.getTranslation("Borehole Length ", Main) + (isMetric ? "(m)" : "(ft)") + ":", fontCalibri10Regular, XBrushes.Black, heiOffShows, muliOffset);
                            muliOffset += fontCalibri10Regular.Height;

                            size = gfx.MeasureString(String.Format("{0:0.00}", (actualBorehole.Length * (isMetric?1:meter2feet))) + " / ", fontCalibri10Regular);

                            gfx.DrawString(String.Format("{0:0.00}", (actualBorehole.Length * (isMetric ? 1 : meter2feet))) + " / ", fontCalibri10Regular, XBrushes.Blue, heiOffShows, muliOffset);
                            double totalLength = 0;
                            // Measured length is the sum of distances between consecutive
                            // boretrack measurements. It is printed only when measurements exist,
                            // but totalLength is also reused for the toe deviation percentage.
                            if (actualBorehole.BoretrackMeasure.Count > 0)
                            {
                                for (int rr = 0; rr < actualBorehole.BoretrackMeasure.Count - 1; rr++)
                                {
                                    totalLength += Vector3.Distance(actualBorehole.BoretrackMeasure[rr], actualBorehole.BoretrackMeasure[rr + 1]);
                                }
                                gfx.DrawString(String.Format("{0:0.00}", (totalLength * (isMetric ? 1 : meter2feet))), fontCalibri10Regular, XBrushes.Red, heiOffShows + size.Width, muliOffset);
                            }

                            muliOffset += fontCalibri10Regular.Height;
                            size = gfx.MeasureString(Translation.getTranslation("Borehole Inclination (º):", Main), fontCalibri10Regular);
                            gfx.DrawString(Translation.getTranslation("Borehole Inclination (º):", Main), fontCalibri10Regular, XBrushes.Black, heiOffShows, muliOffset);
                            muliOffset += fontCalibri10Regular.Height;
                            size = gfx.MeasureString(String.Format("{0:0.0}", actualBorehole.Angle) + " / ", fontCalibri10Regular);
                            gfx.DrawString(String.Format("{0:0.0}", actualBorehole.Angle) + " / ", fontCalibri10Regular, XBrushes.Blue, heiOffShows, muliOffset);

                        if (actualBorehole.BoretrackMeasure.Count > 1)
                        {
                            Vector3 dirAver = new Vector3();
                            double angleAux = 0;
                            for (int yy = 0; yy < actualBorehole.BoretrackMeasure.Count - 1; yy++)
                            {
                                // Measured inclination is the average, over all segments, of each
                                // segment's angle to straight down. For example, segments at 10
                                // and 14 degrees give 12.0. It needs at least two measurements to
                                // form a segment.
                                angleAux += Mathes.angleBetweenVectors(new Vector3(0, 0, -1), actualBorehole.BoretrackMeasure[yy + 1] - actualBorehole.BoretrackMeasure[yy]);
                            }

                            angleAux /= actualBorehole.BoretrackMeasure.Count - 1;

                            dirAver = actualBorehole.BoretrackMeasure.Last();
                            dirAver.Normalize();

                            double dd = Mathes.angleBetweenVectors(dirAver, new Vector3(0, 0, -1));
                            gfx.DrawString(String.Format("{0:0.0}", angleAux), fontCalibri10Regular, XBrushes.Red, heiOffShows + size.Width, muliOffset);
                        }

                        muliOffset += fontCalibri10Regular.Height;
                            size = gfx.MeasureString(Translation.getTranslation("Critical Burden:", Main), fontCalibri10Regular);

                            gfx.DrawString(Translation.getTranslation("Critical Burden:", Main), fontCalibri10Regular, XBrushes.Black, heiOffShows, muliOffset);

                            muliOffset += fontCalibri10Regular.Height;
                            // The critical burden value is the minimum offset distance already
                            // found for the purple highlighting. A dash is shown when the borehole
                            // has no critical offset.
                            if (actualBorehole.HasCriticalCB)
                            {
                                size = gfx.MeasureString(String.Format("{0:0.00}", (minOff *(isMetric ? 1 : meter2feet))) + (isMetric?"m":"ft"), fontCalibri10Regular);
                                gfx.DrawString(String.Format("{0:0.00}", (minOff * (isMetric ? 1 : meter2feet))) + (isMetric ? "m" : "ft"), fontCalibri10Regular, XBrushes.Purple, heiOffShows, muliOffset);
                            }
                            else
                            {
                                size = gfx.MeasureString("-", fontCalibri10Regular);
                                gfx.DrawString("-", fontCalibri10Regular, XBrushes.Purple, heiOffShows, muliOffset);
                            }

                            muliOffset += fontCalibri10Regular.Height;
                            size = gfx.MeasureString(Translation.getTranslation("Toe Deviation ", Main) + (isMetric ? "(m):" : "(ft):"), fontCalibri10Regular);
                            gfx.DrawString(Translation.getTranslation("Toe Deviation ", Main) + (isMetric ? "(m):" : "(ft):"), fontCalibri10Regular, XBrushes.Black, heiOffShows, muliOffset);
                            muliOffset += fontCalibri10Regular.Height;

                        if (actualBorehole.BoretrackMeasure.Count > 0)
                        {
                            // Toe deviation is the straight distance from the design toe to the
                            // last measured point, which is collar-relative and so has Position
                            // added.
                            var aux = actualBorehole.getToePosition() - (actualBorehole.BoretrackMeasure.Last() + actualBorehole.Position);
                            float mdss = Vector3.Distance(actualBorehole.getToePosition(), actualBorehole.BoretrackMeasure.Last() + actualBorehole.Position);



                            // The percentage divides by the measured length. For example, a
                            // deviation of 0.5 over 20 gives "0.50 / 2.5%". With zero measured
                            // length only the distance is printed, which avoids dividing by zero.
                            if (actualBorehole.BoretrackMeasure.Count > 0 && totalLength > 0)
                            {
                                // The percentage is unitless, so it is not scaled by
                                // meter2feet.
                                gfx.DrawString(String.Format("{0:0.00}", (mdss * (isMetric ? 1 : meter2feet))) + " / " + String.Format("{0:0.0}", (100.0 * mdss / totalLength)) + "%", fontCalibri10Regular, XBrushes.Red, heiOffShows, muliOffset);
                            }
                            else
                            {
                                gfx.DrawString(String.Format("{0:0.00}", (mdss * (isMetric ? 1 : meter2feet))), fontCalibri10Regular, XBrushes.Red, heiOffShows, muliOffset);

                            }
                        }
                        else
                        {
                            gfx.DrawString("-", fontCalibri10Regular, XBrushes.Red, heiOffShows, muliOffset);
                        }



                        // Advancing here makes the next slot, or the next page, take the following
                        // borehole.
                        cont_aux2++;
                    }
                    }

                    // Boreholes remain, so the current page is finished with the toe information
                    // and a new page is started.
                    if (cont_aux2 < bholes.Count)
                    {
                        drawToeInfo(page);
                        actualPage++;

                        // In preview mode only the first page is rendered, and the method ends
                        // here without adding pages.
                        if (!isPreview)
                        {
                            page = document.AddPage();
                            page.Size = myPdfSize;
                            // gfx is re-bound to the new page, so every later draw call, here and
                            // in the header and project helpers, targets it.
                            gfx = XGraphics.FromPdfPage(page);
                            page.Orientation = PageOrientation.Portrait;
                        }
                        else
                        {
                            return;
                        }

                        // The new page gets its header and project block before the loop lays out
                        // the next pair. actualLine is not recomputed here, so the boxes keep the
                        // vertical layout worked out at the start.
                        drawHeadInfo(page, false);
                        drawProjectInfo(page);

                    }
                }
            }
            catch (Exception exs)
            {

                // Any exception ends the rendering of the profile pages at that point. The message
                // is only kept in a local variable and is not passed on to the caller.
                string aa = exs.Message;

            }
        }
    }
}
