/*
 * Draws the driller deviation report into the PDF: each borehole gets a landscape page that
 * compares its planned collar-to-toe line with its measured trace. Holes come from the terrain,
 * sorted by number, and can be limited to those with measurements; if none remain, one framed page
 * reads NO DEVIATION DATA FOUND. Each page has four framed columns: a side profile, a back
 * profile, a per-station separation table, and a plan-view bull's eye above a technical data
 * block. Both profiles and the table's 2D column use one least-squares plane fitted to the hole's
 * points. The method shares gfx, document, actualLine, actualPage, text, size and the fonts with
 * the rest of createPDF, and it rebinds gfx to each new page before drawing on it.
 */
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        /// <summary>
        /// Outside preview, each hole adds and draws its own page, so the page passed in is drawn
        /// on only in preview or when no hole is selected. In preview, only the first hole is
        /// drawn, onto that passed page.
        /// </summary>
        public void drawDrillerReport(PdfPage page)
        {
            // Everything runs inside one try block. An exception stops drawing where it happens,
            // the message is kept only in a local, and the caller gets no signal, so pages already
            // added stay in the document as far as they were drawn.
            try
            {
                //--> GET ALL THE HOLES
                List<Elements_Class.Borehole.Borehole> BoreholeSelected = this.Main.getTerrain().BoreholesList.OrderBy(x => x.Number).ToList();

                //---- SI HAY QUE FILTRAR POR LOS QUE SOLO TIENEN DATOS DE BORETRAK
                if (PrintOptions.printDrillerReportOnlyDeviationInformation) BoreholeSelected = BoreholeSelected.Where(x => x.BoretrackMeasure.Count > 0).ToList();

                // This is the empty case: after filtering no hole is left, so the loop below draws
                // nothing. This branch puts the empty frame and the message on the page that was
                // passed in.
                if (BoreholeSelected.Count() == 0)
                {
                    // The header and toe blocks are drawn just as on a hole page, so the frame
                    // below starts from the actualLine that the header leaves.
                    drawHeadInfo(page, false);
                    drawToeInfo(page);

                    //----> BOTTOM LINE
                    actualLine += 3;
                    // The frame spans 5% to 95% of page width. Its bottom edge sits two Calibri 8
                    // line heights above 96% of page height, and every column line, grid limit and
                    // table cutoff later in the method uses that same bottom.
                    gfx.DrawLine(new XPen(XColors.Black, 0.5),
                                                (double)page.Width * 0.05,
                                                actualLine,
                                                (double)page.Width * 0.95,
                                                actualLine);

                    //----> LINE LEFT BORDER
                    gfx.DrawLine(new XPen(XColors.Black, 0.5),
                                                 page.Width * 0.05,
                                                 actualLine,
                                                 (double)page.Width * 0.05,
                                                 (double)page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);

                    //----> LINE RIGTH BORDER
                    gfx.DrawLine(new XPen(XColors.Black, 0.5),
                                                (page.Width) * 0.95,
                                                actualLine,
                                                (double)page.Width * 0.95,
                                                (double)page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);

                    //----> LINE BOTTOM BORDER
                    gfx.DrawLine(new XPen(XColors.Black, 0.5),
                                                (double)page.Width * 0.05,
                                                (double)page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2,
                                                (page.Width) * 0.95,
                                                (double)page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);

                    // w and h are the page centre, and the message is shifted back by half its
                    // measured width and height. Example: on an 842×595 page, a 150-point-wide
                    // string starts at x = 421 − 75 = 346.
                    var w = page.Width / 2;
                    var h = page.Height / 2;
                    text = "NO DEVIATION DATA FOUND";
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, w - size.Width / 2, h - size.Height / 2);
                }

                // Holes are drawn in the order of their Number, one iteration per hole.
                for (int h = 0; h < BoreholeSelected.Count; h++)
                {
                    var hole = BoreholeSelected[h];

                    // A new page is added before drawing, so gfx must be replaced before any
                    // drawing for this hole. Orientation is set before FromPdfPage, so the graphics
                    // object is created for the landscape page.
                    if (!isPreview)
                    {
                        page = document.AddPage();
                        page.Size = myPdfSize;
                        page.Orientation = PdfSharp.PageOrientation.Landscape;
                        gfx = XGraphics.FromPdfPage(page);
                    }
                    else { if (h > 0) return; }

                    // This line is reached in preview only for the first hole, because the second
                    // iteration returns first. The headings below are written at actualLine as
                    // drawHeadInfo leaves it.
                    drawHeadInfo(page, false);

                    //---> DRAW SIDE VIEW
                    actualPage++;
                    // The four headings share one baseline and start at 5%, 25%, 35% and 65% of
                    // page width, which are the left edges of the column boundaries drawn below.
                    // actualPage goes up by one per hole.
                    text = "Side View";
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width) * 0.05, actualLine);

                    //---> DRAW BACK VIEW
                    text = "Back View";
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width) * 0.25, actualLine);

                    //---> DRAW SEPARATIONS
                    text = "Separations " + (this.Main.getConfiguration().IsMetric ? "(m)" : "(ft)");
                    // The unit suffix follows the configuration's IsMetric flag. The table values
                    // below are multiplied by meter2feet when the report is not metric.
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width) * 0.35, actualLine);

                    //---> DRAW BULL'S EYE
                    text = "Bull's Eye";
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width) * 0.65, actualLine);

                    // The title sits in the lower-right cell, offset 5 points from the 65% line.
                    // Adding its own height to 70% of page height puts it just below the
                    // horizontal divider drawn at that height.
                    text = "Technical Data: Hole " + hole.Number;
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (double)page.Width * 0.65 + 5, (double)page.Height * 0.7 + size.Height);

                    //----> BOTTOM LINE
                    actualLine += 3;
                    // After this 3-point step, actualLine is the top of the frame and of every
                    // column. It stays fixed for the rest of the hole, and the profile heights,
                    // the grids and the bull's-eye centre are all measured from it.
                    gfx.DrawLine(new XPen(XColors.Black, 0.5),
                                                (page.Width) * 0.05,
                                                actualLine,
                                                (page.Width) * 0.95,
                                                actualLine);

                    //----> LINE LEFT BORDER
                    gfx.DrawLine(new XPen(XColors.Black, 0.5),
                                                page.Width * 0.05,
                                                actualLine,
                                                (page.Width) * 0.05,
                                                (page.Height) * 0.96 - fontCalibri8Regular.GetHeight() * 2);

                    //----> LINE RIGTH BORDER
                    gfx.DrawLine(new XPen(XColors.Black, 0.5),
                                                (page.Width) * 0.95,
                                                actualLine,
                                                (page.Width) * 0.95,
                                                (page.Height) * 0.96 - fontCalibri8Regular.GetHeight() * 2);

                    //----> LINE BOTTOM BORDER
                    gfx.DrawLine(new XPen(XColors.Black, 0.5),
                                                (page.Width) * 0.05,
                                                (page.Height) * 0.96 - fontCalibri8Regular.GetHeight() * 2,
                                                (page.Width) * 0.95,
                                                (page.Height) * 0.96 - fontCalibri8Regular.GetHeight() * 2);

                    //----> LINE TC1
                    gfx.DrawLine(new XPen(XColors.Black, 0.5),
                                                (page.Width) * 0.25,
                                                actualLine,
                                                (page.Width) * 0.25,
                                                (page.Height) * 0.96 - fontCalibri8Regular.GetHeight() * 2);

                    //----> LINE TC2
                    gfx.DrawLine(new XPen(XColors.Black, 0.5),
                                                (page.Width) * 0.35,
                                                actualLine,
                                                (page.Width) * 0.35,
                                                (page.Height) * 0.96 - fontCalibri8Regular.GetHeight() * 2);

                    //----> LINE TC3
                    gfx.DrawLine(new XPen(XColors.Black, 0.5),
                                                (page.Width) * 0.65,
                                                actualLine,
                                                (page.Width) * 0.65,
                                                (page.Height) * 0.96 - fontCalibri8Regular.GetHeight() * 2);

                    //----> HORIZONTAL LINE TC4
                    gfx.DrawLine(new XPen(XColors.Black, 0.5),
                                                (page.Width) * 0.65,
                                                (page.Height) * 0.7,
                                                (page.Width) * 0.95,
                                                (page.Height) * 0.7);

                    //--> CUADRICULADO BONITO
                    XPen xPenCuadricula = new XPen(XColors.Black, 0.5);
                    // The dashed pen is used only for the separation table's column dividers.
                    xPenCuadricula.DashStyle = XDashStyle.Dash;

                    // The dividers at 0.37, 0.426, 0.482, 0.538 and 0.594 of width split the
                    // 0.35–0.65 column into a narrow point-number column and five columns each
                    // 0.056 of page width wide. The table text below is placed 2 points right of
                    // these same fractions.
                    gfx.DrawLine(xPenCuadricula,
                                                    (page.Width) * 0.37,
                                                    actualLine,
                                                    (page.Width) * 0.37,
                                                    (page.Height) * 0.96 - fontCalibri8Regular.GetHeight() * 2);

                    gfx.DrawLine(xPenCuadricula,
                                                    (page.Width) * 0.426,
                                                    actualLine,
                                                    (page.Width) * 0.426,
                                                    (page.Height) * 0.96 - fontCalibri8Regular.GetHeight() * 2);

                    gfx.DrawLine(xPenCuadricula,
                                                    (page.Width) * 0.482,
                                                    actualLine,
                                                    (page.Width) * 0.482,
                                                    (page.Height) * 0.96 - fontCalibri8Regular.GetHeight() * 2);

                    gfx.DrawLine(xPenCuadricula,

                                                    (page.Width) * 0.538,
                                                    actualLine,
                                                    (page.Width) * 0.538,
                                                    (page.Height) * 0.96 - fontCalibri8Regular.GetHeight() * 2);

                    gfx.DrawLine(xPenCuadricula,
                                                    (page.Width) * 0.594,
                                                    actualLine,
                                                    (page.Width) * 0.594,
                                                    (page.Height) * 0.96 - fontCalibri8Regular.GetHeight() * 2);

                    //--> PRIMERAS PROYECCIONES
                    //==========================================
                    // PLANO XZ
                    // -----------------------------------------
                    List<Microsoft.Xna.Framework.Vector3> listaPuntos = new List<Microsoft.Xna.Framework.Vector3>() { hole.Position, hole.getToePosition() };
                    // Boretrak measures are stored as offsets from the collar, so adding
                    // hole.Position makes them absolute, in the same space as the collar and the
                    // toe.
                    List<Microsoft.Xna.Framework.Vector3> listaMeasures = new List<Microsoft.Xna.Framework.Vector3>();
                    if (hole.BoretrackMeasure.Count > 0) listaMeasures.AddRange(hole.BoretrackMeasure.Select(x => x + hole.Position).ToList());

                    // The order is collar, toe, then measured stations. projections.First() below
                    // is therefore the collar, and Last() is the last station, or the toe when
                    // there are no measures.
                    List<Microsoft.Xna.Framework.Vector3> listaAll = new List<Microsoft.Xna.Framework.Vector3>();
                    listaAll.AddRange(listaPuntos);
                    listaAll.AddRange(listaMeasures);

                    // When every point has nearly the same X (a spread under 0.001), the collar
                    // copy gets +0.01 in X, in both listaAll and listaPuntos. This gives the set
                    // passed to the plane fit and the axis construction an X spread.
                    if (Math.Abs(listaAll.Max(x => x.X) - listaAll.Min(x => x.X)) < 0.001)
                    {
                        listaAll[0] = new Microsoft.Xna.Framework.Vector3(listaAll[0].X + 0.01f, listaAll[0].Y, listaAll[0].Z);
                        listaPuntos[0] = new Microsoft.Xna.Framework.Vector3(listaAll[0].X, listaAll[0].Y, listaAll[0].Z);
                    }

                    //==========================================
                    // CALCULATION OF REGRESION PLANE
                    // -----------------------------------------
                    var regresion = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.RegresionMMQ3D(listaAll);

                    //==========================================
                    // CALCULATIONS OF PROJECTIONS
                    // -----------------------------------------
                    Microsoft.Xna.Framework.Vector3 a, b, baseZ, baseX, baseY;
                    // Every point is projected onto the plane that RegresionMMQ3D fitted to
                    // listaAll. The projected first-to-last vector sets the horizontal viewing
                    // direction.
                    var proyections = listaAll.Select(x => WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.projectionPointInPlane(x, regresion)).ToList();
                    // The double cross product with UnitZ gives the negated horizontal part of
                    // that vector. Example: d = (3,4,−10) gives d×Z = (4,−3,0), then (4,−3,0)×Z =
                    // (−3,−4,0), which normalizes to baseX = (−0.6,−0.8,0).
                    baseX = Microsoft.Xna.Framework.Vector3.Cross(proyections.Last() - proyections.First(), Microsoft.Xna.Framework.Vector3.UnitZ);
                    baseX = Microsoft.Xna.Framework.Vector3.Cross(baseX, Microsoft.Xna.Framework.Vector3.UnitZ);
                    baseX.Normalize();
                    // baseY is the horizontal direction perpendicular to baseX. Continuing the
                    // example, (−0.6,−0.8,0)×Z = (−0.8,0.6,0).
                    baseY = Microsoft.Xna.Framework.Vector3.Cross(baseX, Microsoft.Xna.Framework.Vector3.UnitZ);
                    baseY.Normalize();
                    // Because baseX and baseY are both horizontal, baseZ comes out vertical. In
                    // the example, (−0.6,−0.8,0)×(−0.8,0.6,0) = (0,0,−1).
                    baseZ = Microsoft.Xna.Framework.Vector3.Cross(baseX, baseY);
                    baseZ.Normalize();

                    // The burden position and the collar are expressed in the new base. If the
                    // burden point has the smaller first coordinate, baseX is reversed, so the
                    // burden side is always on the side of increasing X in the side view.
                    var PositionA = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(hole.PositionBurden, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ });
                    var PositionO = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(hole.Position, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ });
                    if (PositionA.X < PositionO.X)
                    {
                        baseX *= -1;
                    }
                    // The collar/toe pair and the measured stations are re-expressed in the final
                    // base. Only their X and Z coordinates are drawn below, as horizontal and
                    // vertical positions on the page.
                    listaPuntos = listaPuntos.Select(x => WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(x, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ })).ToList();
                    if (listaMeasures.Count > 0) listaMeasures = listaMeasures.Select(x => WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(x, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ })).ToList();
                    listaAll = new List<Microsoft.Xna.Framework.Vector3>();
                    listaAll.AddRange(listaPuntos);
                    listaAll.AddRange(listaMeasures);

                    // x1 is 90% of the 20%-wide side-view column. y1 is 90% of the column height
                    // from actualLine down to the frame bottom.
                    double x1 = page.Width * 0.2 * 0.9;
                    double y1 = (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - actualLine) * 0.9;

                    // These are the spans of the transformed points along the drawn horizontal (X)
                    // and vertical (Z) axes.
                    double Xdiff = listaAll.Max(x => x.X) - listaAll.Min(x => x.X);
                    double Ydiff = listaAll.Max(x => x.Z) - listaAll.Min(x => x.Z);

                    // MidPoint is the centre of the points' bounding box in X and Z. It is mapped
                    // onto the column centre, so the drawing is centred whatever the hole's real
                    // coordinates are.
                    var MidPoint = new Microsoft.Xna.Framework.Vector3((listaAll.Max(x => x.X) / 2 + listaAll.Min(x => x.X) / 2), 0, (listaAll.Max(x => x.Z) / 2 + listaAll.Min(x => x.Z) / 2));
                    // 0.15 of page width is the middle of the 0.05–0.25 column. y1/1.8 equals half
                    // of y1/0.9, which is half the column height, so newY0 is the column's
                    // vertical centre.
                    var newX0 = (page.Width) * 0.15;
                    var newY0 = actualLine + y1 / 1.8;
                    double scale = 1 / 1;

                    // A single scale in page points per model unit is used for both axes, taken
                    // from whichever span is larger. Example: Xdiff = 2, Ydiff = 20 and y1 = 400
                    // give 20 points per unit, so X needs only 40 points of width.
                    scale = (Xdiff > Ydiff) ? x1 / Xdiff : y1 / Ydiff;

                    bool moreGridLines = true;
                    // Horizontal grid lines start 5% of the column height below actualLine. y1/0.9
                    // recovers the full column height.
                    var t = actualLine + y1 / 0.9 * 0.05;
                    while (moreGridLines)
                    {
                        gfx.DrawLine(new XPen(XColor.FromArgb(90, XColors.LightGray.R, XColors.LightGray.G, XColors.LightGray.B), 0.3),
                                                    (page.Width) * 0.05 + 1,
                                                    t,
                                                    (page.Width) * 0.25 - 1,
                                                    t);
                        // Grid lines are one model unit apart, because the step is the scale. The
                        // loop ends once t passes the frame bottom.
                        t += scale;
                        if (t > (page.Height) * 0.96 - fontCalibri8Regular.GetHeight() * 2) moreGridLines = false;
                    }
                    moreGridLines = true;
                    // Vertical grid lines start 5 points inside the column's left edge, also step
                    // one unit, and stop past 25% of width.
                    t = (page.Width) * 0.05 + 5;
                    while (moreGridLines)
                    {
                        gfx.DrawLine(new XPen(XColor.FromArgb(90, XColors.LightGray.R, XColors.LightGray.G, XColors.LightGray.B), 0.3),
                                                    t,
                                                    actualLine + 1,
                                                    t,
                                                    (page.Height) * 0.96 - fontCalibri8Regular.GetHeight() * 2 - 1);
                        t += scale;
                        if (t > (page.Width) * 0.25) moreGridLines = false;
                    }

                    var MidPoint2D = new Microsoft.Xna.Framework.Vector3(MidPoint.X, 0, MidPoint.Z);
                    var newPoint2D = new Microsoft.Xna.Framework.Vector3((float)newX0, 0, (float)newY0);

                    // A point p is drawn at newX0 + (p − MidPoint).X·scale and newY0 + (p −
                    // MidPoint).Z·scale. The blue line joins the collar and the toe mapped this
                    // way.
                    var newVec = listaPuntos[0] - MidPoint2D;
                    var newVec2 = listaPuntos[1] - MidPoint2D;

                    gfx.DrawLine(new XPen(XColors.Blue, 1),
                                                newX0 + newVec.X * scale,
                                                newY0 + newVec.Z * scale,
                                                newX0 + newVec2.X * scale,
                                                newY0 + newVec2.Z * scale);

                    // Consecutive measured stations are joined by red segments, with a 6-point red
                    // dot at each segment's far end, so the first station gets no dot. With zero
                    // or one station the loop does not run.
                    for (int j = 0; j < listaMeasures.Count - 1; j++)
                    {
                        newVec = listaMeasures[j] - MidPoint2D;
                        newVec2 = listaMeasures[j + 1] - MidPoint2D;

                        gfx.DrawLine(new XPen(XColors.Red, 1),
                                                    newX0 + newVec.X * scale,
                                                    newY0 + newVec.Z * scale,
                                                    newX0 + newVec2.X * scale,
                                                    newY0 + newVec2.Z * scale);

                        gfx.DrawEllipse(XBrushes.Red,
                                                    newX0 + newVec2.X * scale - 3,
                                                    newY0 + newVec2.Z * scale - 3,
                                                    6,
                                                    6);
                    }

                    //-------------------------------------------------------------------------------------
                    //--> PLANO YZ
                    //---------------------------------------------------------------------------------------
                    listaPuntos = new List<Microsoft.Xna.Framework.Vector3>() { hole.Position, hole.getToePosition() };
                    // The back view rebuilds its lists from the hole, because the side-view lists
                    // now hold coordinates in the side-view base.
                    listaMeasures = new List<Microsoft.Xna.Framework.Vector3>();
                    if (hole.BoretrackMeasure.Count > 0) listaMeasures.AddRange(hole.BoretrackMeasure.Select(x => x + hole.Position).ToList());

                    listaAll = new List<Microsoft.Xna.Framework.Vector3>();
                    listaAll.AddRange(listaPuntos);
                    listaAll.AddRange(listaMeasures);

                    // This is the same nearly-constant-X nudge as in the side view, applied to the
                    // fresh copy of the collar.
                    if (Math.Abs(listaAll.Max(x => x.X) - listaAll.Min(x => x.X)) < 0.001)
                    {
                        listaAll[0] = new Microsoft.Xna.Framework.Vector3(listaAll[0].X + 0.01f, listaAll[0].Y, listaAll[0].Z);
                        listaPuntos[0] = new Microsoft.Xna.Framework.Vector3(listaAll[0].X, listaAll[0].Y, listaAll[0].Z);
                    }

                    //==========================================
                    // CALCULATIONS OF PROJECTIONS
                    // -----------------------------------------
                    proyections = listaAll.Select(x => WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.projectionPointInPlane(x, regresion)).ToList();
                    // The axes are built exactly as for the side view, against the same regression
                    // plane, which is not refitted.
                    baseX = Microsoft.Xna.Framework.Vector3.Cross(proyections.Last() - proyections.First(), Microsoft.Xna.Framework.Vector3.UnitZ);
                    baseX = Microsoft.Xna.Framework.Vector3.Cross(baseX, Microsoft.Xna.Framework.Vector3.UnitZ);
                    baseX.Normalize();
                    baseY = Microsoft.Xna.Framework.Vector3.Cross(baseX, Microsoft.Xna.Framework.Vector3.UnitZ);
                    baseY.Normalize();
                    baseZ = Microsoft.Xna.Framework.Vector3.Cross(baseX, baseY);
                    baseZ.Normalize();
                    // Swapping the axes makes the back view's horizontal axis perpendicular to the
                    // trend. Using the earlier example, baseX becomes (−0.8,0.6,0) and baseY
                    // becomes (−0.6,−0.8,0).
                    var temp = baseX;
                    baseX = baseY;
                    baseY = temp;

                    // The burden test runs again on the swapped axis, so the burden side is also
                    // on the side of increasing X in this view.
                    var PositionA2 = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(hole.PositionBurden, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ });
                    PositionO = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(hole.Position, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ });
                    if (PositionA2.X < PositionO.X)
                    {
                        baseX *= -1;
                    }
                    listaPuntos = listaPuntos.Select(x => WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(x, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ })).ToList();
                    if (listaMeasures.Count > 0) listaMeasures = listaMeasures.Select(x => WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getPointInNewBase(x, new List<Microsoft.Xna.Framework.Vector3> { baseX, baseY, baseZ })).ToList();
                    listaAll = new List<Microsoft.Xna.Framework.Vector3>();
                    listaAll.AddRange(listaPuntos);
                    listaAll.AddRange(listaMeasures);

                    // The back view gets 90% of the 10%-wide column. Its centre is at 0.3 of
                    // width, the middle of 0.25–0.35, and its vertical centring matches the side
                    // view.
                    x1 = page.Width * 0.1 * 0.9;
                    y1 = (page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - actualLine) * 0.9;

                    newX0 = (page.Width) * 0.3;
                    newY0 = actualLine + y1 / 1.8;

                    Xdiff = listaAll.Max(x => x.X) - listaAll.Min(x => x.X);
                    Ydiff = listaAll.Max(x => x.Z) - listaAll.Min(x => x.Z);

                    MidPoint = new Microsoft.Xna.Framework.Vector3((listaAll.Max(x => x.X) / 2 + listaAll.Min(x => x.X) / 2), 0, (listaAll.Max(x => x.Z) / 2 + listaAll.Min(x => x.Z) / 2));
                    scale = 1 / 1;

                    // This scale is computed independently, so the side and back views can be
                    // drawn at different scales for the same hole.
                    scale = (Xdiff > Ydiff) ? x1 / Xdiff : y1 / Ydiff;

                    moreGridLines = true;
                    // The grid is built as in the side view, but it is clipped to the 0.25–0.35
                    // column.
                    t = actualLine + y1 / 0.9 * 0.05;
                    while (moreGridLines)
                    {
                        gfx.DrawLine(new XPen(XColor.FromArgb(90, XColors.LightGray.R, XColors.LightGray.G, XColors.LightGray.B), 0.3),
                                                    (page.Width) * 0.25 + 1,
                                                    t,
                                                    (page.Width) * 0.35 - 1,
                                                    t);
                        t += scale;
                        if (t > (page.Height) * 0.96 - fontCalibri8Regular.GetHeight() * 2) moreGridLines = false;
                    }

                    moreGridLines = true;
                    t = (page.Width) * 0.25 + 5;
                    while (moreGridLines)
                    {
                        gfx.DrawLine(new XPen(XColor.FromArgb(90, XColors.LightGray.R, XColors.LightGray.G, XColors.LightGray.B), 0.3),
                                                    t,
                                                    actualLine + 1,
                                                    t,
                                                    (page.Height) * 0.96 - fontCalibri8Regular.GetHeight() * 2 - 1);
                        t += scale;
                        if (t > (page.Width) * 0.35) moreGridLines = false;
                    }

                    MidPoint2D = new Microsoft.Xna.Framework.Vector3(MidPoint.X, 0, MidPoint.Z);
                    newPoint2D = new Microsoft.Xna.Framework.Vector3((float)newX0, 0, (float)newY0);

                    // The planned line and the measured polyline are drawn with the same mapping
                    // as the side view, using this view's midpoint and scale.
                    newVec = listaPuntos[0] - MidPoint2D;
                    newVec2 = listaPuntos[1] - MidPoint2D;

                    gfx.DrawLine(new XPen(XColors.Blue, 1),
                                                newX0 + newVec.X * scale,
                                                newY0 + newVec.Z * scale,
                                                newX0 + newVec2.X * scale,
                                                newY0 + newVec2.Z * scale);

                    // The red segments and dots match the side view. Nothing is drawn when there
                    // are fewer than two stations.
                    for (int j = 0; j < listaMeasures.Count - 1; j++)
                    {
                        newVec = listaMeasures[j] - MidPoint2D;
                        newVec2 = listaMeasures[j + 1] - MidPoint2D;

                        gfx.DrawLine(new XPen(XColors.Red, 1),
                                                    newX0 + newVec.X * scale,
                                                    newY0 + newVec.Z * scale,
                                                    newX0 + newVec2.X * scale,
                                                    newY0 + newVec2.Z * scale);

                        gfx.DrawEllipse(XBrushes.Red,
                                                    newX0 + newVec2.X * scale - 3,
                                                    newY0 + newVec2.Z * scale - 3,
                                                    6,
                                                    6);
                    }

                    //--> DRAW SEPARATIONS
                    //----> TITLES
                    double GapSeparationTable = actualLine;
                    // The table cursor starts two Arial 7 heights below actualLine. Each header is
                    // centred in its column; for example, 0.398 is the midpoint of 0.37 and 0.426.
                    GapSeparationTable += fontArial7Regular.Height * 2;
                    // 0.36 is the midpoint of the narrow 0.35–0.37 point-number column.
                    text = "Pt";
                    size = gfx.MeasureString(text, fontArial7Regular);
                    gfx.DrawString(text, fontArial7Regular, XBrushes.Black, (page.Width) * 0.36 - size.Width / 2.0, GapSeparationTable - fontArial7Regular.Height + size.Height / 2.0);

                    text = "3D";
                    size = gfx.MeasureString(text, fontArial7Regular);
                    gfx.DrawString(text, fontArial7Regular, XBrushes.Black, (page.Width) * 0.398 - size.Width / 2.0, GapSeparationTable - fontArial7Regular.Height + size.Height / 2.0);

                    text = "2D";
                    size = gfx.MeasureString(text, fontArial7Regular);
                    gfx.DrawString(text, fontArial7Regular, XBrushes.Black, (page.Width) * 0.454 - size.Width / 2.0, GapSeparationTable - fontArial7Regular.Height + size.Height / 2.0);

                    text = "SepX";
                    size = gfx.MeasureString(text, fontArial7Regular);
                    gfx.DrawString(text, fontArial7Regular, XBrushes.Black, (page.Width) * 0.51 - size.Width / 2.0, GapSeparationTable - fontArial7Regular.Height + size.Height / 2.0);

                    text = "SepY";
                    size = gfx.MeasureString(text, fontArial7Regular);
                    gfx.DrawString(text, fontArial7Regular, XBrushes.Black, (page.Width) * 0.566 - size.Width / 2.0, GapSeparationTable - fontArial7Regular.Height + size.Height / 2.0);

                    text = "SepZ";
                    size = gfx.MeasureString(text, fontArial7Regular);
                    gfx.DrawString(text, fontArial7Regular, XBrushes.Black, (page.Width) * 0.622 - size.Width / 2.0, GapSeparationTable - fontArial7Regular.Height + size.Height / 2.0);

                    // A full-width rule under the headers separates them from the first data row.
                    gfx.DrawLine(new XPen(XColors.Black, 0.5),
                                            (page.Width) * 0.35,
                                            GapSeparationTable,
                                            (page.Width) * 0.65,
                                            GapSeparationTable);

                    // actualLength is the running path length along the measured stations.
                    // lastPoint starts at Zero, which in the offset frame of the measures is the
                    // collar.
                    double actualLength = 0;
                    Microsoft.Xna.Framework.Vector3 lastPoint = Microsoft.Xna.Framework.Vector3.Zero;
                    // vecDir is the unit direction of the planned hole. The planned position at a
                    // given path length is the collar plus vecDir times that length.
                    var vecDir = hole.getToePosition() - hole.Position;
                    var vecDirMod = vecDir.Length(); vecDir.Normalize();
                    // Rows start at station 1. The distance from the collar to station 1 is the
                    // first amount added to actualLength.
                    for (int j = 1; j < hole.BoretrackMeasure.Count; j++)
                    {
                        // Each row is 1.2 Arial 7 heights tall. Rows that would pass the frame
                        // bottom are not drawn, and the break drops all the remaining stations for
                        // this hole.
                        GapSeparationTable += fontArial7Regular.Height * 1.2;

                        if (GapSeparationTable > (page.Height) * 0.96 - fontCalibri8Regular.GetHeight() * 1.2) break;

                        gfx.DrawLine(new XPen(XColors.Black, 0.5),
                                                    (page.Width) * 0.35,
                                                    GapSeparationTable,
                                                    (page.Width) * 0.65,
                                                    GapSeparationTable);

                        // The row label is the station index j, drawn in dark grey at the left of
                        // the Pt column.
                        text = j.ToString();
                        size = gfx.MeasureString(text, fontArial7Regular);
                        gfx.DrawString(text, fontArial7Regular, XBrushes.DarkGray, (page.Width) * 0.35 + 2, GapSeparationTable - fontCalibri8Regular.GetHeight() * 0.2 - 1);

                        // Example: with station 1 at offset (0.1,0,−5), actualLength = √(0.01 +
                        // 25) ≈ 5.001.
                        actualLength += Microsoft.Xna.Framework.Vector3.Distance(lastPoint, hole.BoretrackMeasure[j]);
                        lastPoint = hole.BoretrackMeasure[j];

                        // The real point is the collar plus station j's offset, and the planned
                        // point is the same path length along the planned direction. Example: with
                        // vecDir = (0,0,−1), planned = collar + (0,0,−5.001), real = collar +
                        // (0.1,0,−5), and the difference is (0.1,0,0.001).
                        var Punto3DReal = hole.Position + ((hole.BoretrackMeasure[j]));
                        var Punto3DPlan = hole.Position + (vecDir * (float)actualLength);

                        var vector3DSeparations = Punto3DReal - Punto3DPlan;
                        var distance3D = vector3DSeparations.Length();

                        // The per-axis separations are absolute world-axis differences, so they
                        // carry no sign.
                        double separationX = Math.Abs(vector3DSeparations.X);
                        double separationY = Math.Abs(vector3DSeparations.Y);
                        double separationZ = Math.Abs(vector3DSeparations.Z);

                        // Both points are projected onto the regression plane before differencing,
                        // so distance2D ignores the part of the separation along the plane's
                        // normal.
                        Punto3DReal = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.projectionPointInPlane(Punto3DReal, regresion);
                        Punto3DPlan = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.projectionPointInPlane(Punto3DPlan, regresion);
                        vector3DSeparations = Punto3DReal - Punto3DPlan;
                        var distance2D = vector3DSeparations.Length();

                        // Each cell shows the separation and its percentage of the path length
                        // drilled so far. Example: 0.1 over 5.001 prints "0.10 (2.0%)". In feet
                        // only the first number changes, because both values of the ratio are in
                        // the same units.
                        text = string.Format("{0:0.00}", (distance3D * (this.Main.getConfiguration().IsMetric ? 1 : meter2feet))) + " (" + string.Format("{0:0.0}", (100 * distance3D / actualLength)) + "%)";
                        gfx.DrawString(text, fontArial7Regular, XBrushes.DarkGray, (page.Width) * 0.37 + 2, GapSeparationTable - fontCalibri8Regular.GetHeight() * 0.2 - 1);

                        text = string.Format("{0:0.00}", (distance2D * (this.Main.getConfiguration().IsMetric ? 1 : meter2feet))) + " (" + string.Format("{0:0.0}", (100 * distance2D / actualLength)) + "%)";
                        gfx.DrawString(text, fontArial7Regular, XBrushes.DarkGray, (page.Width) * 0.426 + 2, GapSeparationTable - fontCalibri8Regular.GetHeight() * 0.2 - 1);

                        text = string.Format("{0:0.00}", (separationX * (this.Main.getConfiguration().IsMetric ? 1 : meter2feet))) + " (" + string.Format("{0:0.0}", (100 * separationX / actualLength)) + "%)";
                        gfx.DrawString(text, fontArial7Regular, XBrushes.DarkGray, (page.Width) * 0.482 + 2, GapSeparationTable - fontCalibri8Regular.GetHeight() * 0.2 - 1);

                        text = string.Format("{0:0.00}", (separationY * (this.Main.getConfiguration().IsMetric ? 1 : meter2feet))) + " (" + string.Format("{0:0.0}", (100 * separationY / actualLength)) + "%)";
                        gfx.DrawString(text, fontArial7Regular, XBrushes.DarkGray, (page.Width) * 0.538 + 2, GapSeparationTable - fontCalibri8Regular.GetHeight() * 0.2 - 1);

                        text = string.Format("{0:0.00}", (separationZ * (this.Main.getConfiguration().IsMetric ? 1 : meter2feet))) + " (" + string.Format("{0:0.0}", (100 * separationZ / actualLength)) + "%)";
                        gfx.DrawString(text, fontArial7Regular, XBrushes.DarkGray, (page.Width) * 0.594 + 2, GapSeparationTable - fontCalibri8Regular.GetHeight() * 0.2 - 1);
                    }

                    //---> DRAW CIRCLE BULLS EYE
                    newX0 = (page.Width) * 0.8;
                    // The bull's-eye centre is at 0.8 of width, the middle of 0.65–0.95, and
                    // halfway between actualLine and the 70% divider.
                    newY0 = actualLine + ((page.Height) * 0.7 - actualLine) / 2;

                    // The outer circle's diameter is 90% of the 30%-wide column, and bullEyeRadius
                    // is half of that.
                    double distanceWindow = page.Width * 0.3 * 0.9;
                    double bullEyeWidthHeight = distanceWindow;
                    double bullEyeRadius = distanceWindow / 2.0;

                    gfx.DrawEllipse(new XPen(XColors.Black, 1),
                                                newX0 - distanceWindow / 2,
                                                newY0 - distanceWindow / 2,
                                                distanceWindow,
                                                distanceWindow);

                    // The inner circle has half the outer diameter.
                    gfx.DrawEllipse(new XPen(XColors.Black, 1),
                                                newX0 - distanceWindow / 4,
                                                newY0 - distanceWindow / 4,
                                                distanceWindow / 2,
                                                distanceWindow / 2);

                    // The label is centred above the outer circle, 10 points above its top edge.
                    text = "N";
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, newX0 - size.Width / 2, newY0 - distanceWindow / 2 - 10);

                    // longitudExtension is the planned collar-to-toe vector flattened to its
                    // horizontal part. Its length is the planned horizontal offset.
                    var center = new Microsoft.Xna.Framework.Vector3((float)newX0, (float)newY0, 0);
                    var longitudExtension = hole.getToePosition() - hole.Position;
                    longitudExtension = new Microsoft.Xna.Framework.Vector3(longitudExtension.X, longitudExtension.Y, 0);
                    var vectorDir = Microsoft.Xna.Framework.Vector3.Zero;
                    // maximaDistancia is the horizontal distance that maps to bullEyeRadius. With
                    // no usable measures it is the planned offset alone.
                    double maximaDistancia = longitudExtension.Length();

                    //--> REAL
                    if (hole.BoretrackMeasure.Count > 1)
                    {
                        // This is the measured horizontal span from the first station to the last.
                        // Intermediate stations do not count.
                        vectorDir = hole.BoretrackMeasure.Last() - hole.BoretrackMeasure.First();
                        vectorDir = new Microsoft.Xna.Framework.Vector3(vectorDir.X, vectorDir.Y, 0);
                        // Taking the larger span keeps both the planned line and the measured
                        // trace's end point within the outer circle.
                        maximaDistancia = (vectorDir.Length() > longitudExtension.Length()) ? vectorDir.Length() : longitudExtension.Length();
                    }

                    // When both horizontal spans are zero, the grid is skipped, because the factor
                    // would divide by zero.
                    if (maximaDistancia > 0)
                    {
                        moreGridLines = (bullEyeRadius > 0);
                        // factor is page points per model unit, so grid lines fall one unit apart.
                        // Example: a planned span of 4, a measured span of 5 and a radius of 100
                        // give 20 points between lines.
                        var factor = bullEyeRadius / maximaDistancia;
                        t = factor;
                        while (moreGridLines)
                        {
                            gfx.DrawLine(new XPen(XColor.FromArgb(90, XColors.LightGray.R, XColors.LightGray.G, XColors.LightGray.B), 0.3),
                                                (page.Width) * 0.65 + 1,
                                                newY0,
                                                (page.Width) * 0.95 - 1,
                                                newY0);
                            // This loop moves newY0 upward from the centre line and draws the
                            // centre line too. newY0 and newX0 are left changed here and are reset
                            // further down.
                            newY0 -= t;
                            if (newY0 < (actualLine) + 1) moreGridLines = false;
                        }

                        moreGridLines = (bullEyeRadius > 0);
                        // The downward lines start one step below the centre, so the centre line
                        // is not drawn twice.
                        newY0 = actualLine + ((page.Height) * 0.7 - actualLine) / 2 + t;
                        while (moreGridLines)
                        {
                            gfx.DrawLine(new XPen(XColor.FromArgb(90, XColors.LightGray.R, XColors.LightGray.G, XColors.LightGray.B), 0.3),
                                                (page.Width) * 0.65 + 1,
                                                newY0,
                                                (page.Width) * 0.95 - 1,
                                                newY0);
                            newY0 += t;
                            if (newY0 > (page.Height) * 0.7 - 1) moreGridLines = false;
                        }

                        moreGridLines = (bullEyeRadius > 0);

                        // newX0 still holds 0.8 of width here, because only newY0 has moved. The
                        // vertical lines run from the centre leftward, then from one step right of
                        // the centre to the right.
                        while (moreGridLines)
                        {
                            gfx.DrawLine(new XPen(XColor.FromArgb(90, XColors.LightGray.R, XColors.LightGray.G, XColors.LightGray.B), 0.3),
                                                newX0,
                                                actualLine,
                                                newX0,
                                                actualLine + ((page.Height) * 0.7 - actualLine) - 1);
                            newX0 -= t;
                            if (newX0 < (page.Width) * 0.65 + 1) moreGridLines = false;
                        }

                        moreGridLines = (bullEyeRadius > 0);
                        newX0 = (page.Width) * 0.8 + t;
                        while (moreGridLines)
                        {
                            gfx.DrawLine(new XPen(XColor.FromArgb(90, XColors.LightGray.R, XColors.LightGray.G, XColors.LightGray.B), 0.3),
                                                newX0,
                                                actualLine,
                                                newX0,
                                                actualLine + ((page.Height) * 0.7 - actualLine) - 1);
                            newX0 += t;
                            if (newX0 > (page.Width) * 0.95 - 1) moreGridLines = false;
                        }
                    }

                    //--> DIBUJO DE LA PROYECCION DE LINDEASX
                    newX0 = (page.Width) * 0.8;
                    // The centre is restored after the grid loops moved newX0 and newY0.
                    newY0 = actualLine + ((page.Height) * 0.7 - actualLine) / 2;
                    // A hole with an angle under 0.001 has no planned horizontal offset, so it is
                    // marked as a black dot at the centre.
                    if (hole.Angle < 0.001)
                    {
                        gfx.DrawEllipse(XBrushes.Black,
                                                    newX0 - 5,
                                                    newY0 - 5,
                                                    10,
                                                    10);
                    }
                    else
                    {
                        // UnitY is turned by the negated azimuth with RotationXYbyAnyDegrees. The
                        // Y component is negated because page Y grows downward.
                        Microsoft.Xna.Framework.Vector3 Projection = Microsoft.Xna.Framework.Vector3.UnitY;
                        Projection = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.RotationXYbyAnyDegrees(Projection, Microsoft.Xna.Framework.Vector3.Zero, -hole.Azimuth);
                        Projection.Normalize();
                        // The line's length is the planned horizontal span over maximaDistancia,
                        // times the radius. Example: 4/5 × 100 = 80 points, which reaches the
                        // outer circle only when the planned span is the larger one.
                        var centerPoint = center + (new Microsoft.Xna.Framework.Vector3(Projection.X, -Projection.Y, 0) * (float)((longitudExtension.Length() / maximaDistancia) * bullEyeRadius));
                        gfx.DrawLine(new XPen(XColor.FromArgb(90, XColors.Blue.R, XColors.Blue.G, XColors.Blue.B), 2),
                                                    center.X,
                                                    center.Y,
                                                    centerPoint.X,
                                                    centerPoint.Y);
                    }
                    // The measured trace in plan view needs at least two stations. With fewer,
                    // only the planned mark is drawn.
                    if (hole.BoretrackMeasure.Count > 1)
                    {
                        // The trace counts as flat when every station rounds to one X and one Y at
                        // three decimals. A flat trace is drawn as a red dot at the centre, and if
                        // X differs the Y test is skipped.
                        var checkFlat = hole.BoretrackMeasure.Select(x => Math.Round(x.X, 3).ToString()).Distinct().Count() == 1;
                        if (checkFlat)
                        {
                            checkFlat = hole.BoretrackMeasure.Select(x => Math.Round(x.Y, 3).ToString()).Distinct().Count() == 1;
                            if (checkFlat)
                            {
                                gfx.DrawEllipse(XBrushes.Red,
                                                            newX0 - 3,
                                                            newY0 - 3,
                                                            6,
                                                            6);
                            }
                        }
                        if (!checkFlat)
                        {
                            // Segments are chained from the centre, each scaled against
                            // maximaDistancia. A zero-length segment adds no offset to the
                            // chain.
                            var oldPoint = new Microsoft.Xna.Framework.Vector3((float)newX0, (float)newY0, 0);
                            for (int k = 0; k < hole.BoretrackMeasure.Count - 1; k++)
                            {
                                var actualPoint = hole.BoretrackMeasure[k];

                                vecDir = hole.BoretrackMeasure[k + 1] - actualPoint;
                                vecDir = new Microsoft.Xna.Framework.Vector3(vecDir.X, -vecDir.Y, 0);
                                float modulo = vecDir.Length(); if (modulo > 0) vecDir.Normalize();
                                // Each step adds the segment times radius/maximaDistancia, so the
                                // chain ends at (last − first) scaled by the same amount. That end
                                // point lies inside the outer circle. Example: a segment of length
                                // 1 with a radius of 100 and a span of 5 moves 20 points.
                                var centerPoint2 = oldPoint + vecDir * (float)((modulo / maximaDistancia) * bullEyeRadius);
                                gfx.DrawLine(new XPen(XColor.FromArgb(90, XColors.Red.R, XColors.Red.G, XColors.Red.B), 2),
                                                            oldPoint.X,
                                                            oldPoint.Y,
                                                            centerPoint2.X,
                                                            centerPoint2.Y);
                                oldPoint = centerPoint2;
                            }
                        }
                    }

                    //--> LINEA DE LA LONGITUD
                    gfx.DrawLine(new XPen(XColor.FromArgb(90, XColors.Black.R, XColors.Black.G, XColors.Black.B), 1),
                                                    newX0,
                                                    newY0,
                                                    newX0 + bullEyeRadius,
                                                    newY0);

                    // The scale bar runs from the centre for one radius. Its label is the distance
                    // that the radius stands for, centred at three quarters of the bar and 3
                    // points above it.
                    text = string.Format("{0:0.00}", maximaDistancia);
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    gfx.DrawString(text, fontCalibri10Bold, new XSolidBrush(XColor.FromArgb(120, 0, 0, 0)),
                        newX0 + bullEyeRadius / 4 * 3 - size.Width / 2,
                                                    newY0 - 3);

                    // The technical rows start four Calibri 8 heights below the 70% divider and
                    // are 1.5 text heights apart. The label order is length, azimuth, inclination.
                    double maxXWrite = (page.Height) * 0.7 + 4 * fontCalibri8Regular.Height;
                    text = "Length " + (this.Main.getConfiguration().IsMetric ? "(m)" : "(ft)");
                    size = gfx.MeasureString(text, fontCalibri8Regular);
                    gfx.DrawString(text, fontCalibri8Regular, XBrushes.Black, (page.Width) * 0.65 + 10, maxXWrite + size.Height / 2);

                    maxXWrite += 1.5 * size.Height;
                    text = "Azimuth (º)";
                    size = gfx.MeasureString(text, fontCalibri8Regular);
                    gfx.DrawString(text, fontCalibri8Regular, XBrushes.Black, (page.Width) * 0.65 + 10, maxXWrite + size.Height / 2);

                    maxXWrite += 1.5 * size.Height;
                    text = "Inclination (º)";
                    size = gfx.MeasureString(text, fontCalibri8Regular);
                    gfx.DrawString(text, fontCalibri8Regular, XBrushes.Black, (page.Width) * 0.65 + 10, maxXWrite + size.Height / 2);

                    // The Real column starts at 1.2 times the width of "Inclination (º)", and
                    // distancia is 0.2 of that width, used as the gap to the Planned column.
                    double maxX = (page.Width) * 0.65 + 10 + size.Width * 1.2;
                    double distancia = size.Width * 0.2;
                    maxXWrite = (page.Height) * 0.7 + 4 * fontCalibri8Regular.Height;

                    // Column headers are raised 1.2 line heights above the first value row.
                    text = "Real";
                    size = gfx.MeasureString(text, fontCalibri8Regular);
                    gfx.DrawString(text, fontCalibri8Regular, XBrushes.Black, maxX, maxXWrite + size.Height / 2 - 1.2 * fontCalibri8Regular.Height);

                    // Real values print only with at least two stations. They come from
                    // realLength, averageBoretrakAzimuth and averageBoretrakAngle, and only the
                    // length is converted to feet.
                    if (hole.BoretrackMeasure.Count > 1)
                    {
                        text = string.Format("{0:0.00}", (hole.realLength() * (this.Main.getConfiguration().IsMetric ? 1 : meter2feet)));
                        size = gfx.MeasureString(text, fontCalibri8Regular);
                        gfx.DrawString(text, fontCalibri8Regular, XBrushes.Black, maxX, maxXWrite + size.Height / 2);
                        maxXWrite += 1.5 * size.Height;

                        text = string.Format("{0:0.00}", hole.averageBoretrakAzimuth());
                        size = gfx.MeasureString(text, fontCalibri8Regular);
                        gfx.DrawString(text, fontCalibri8Regular, XBrushes.Black, maxX, maxXWrite + size.Height / 2);
                        maxXWrite += 1.5 * size.Height;

                        text = string.Format("{0:0.00}", hole.averageBoretrakAngle());
                        size = gfx.MeasureString(text, fontCalibri8Regular);
                        gfx.DrawString(text, fontCalibri8Regular, XBrushes.Black, maxX, maxXWrite + size.Height / 2);
                    }

                    maxXWrite = (page.Height) * 0.7 + 4 * fontCalibri8Regular.Height;
                    // The Planned column's x uses size from the last MeasureString, which is the
                    // Real header or the last real value. Its position therefore shifts with those
                    // texts.
                    maxX += distancia * 3 + size.Width;
                    text = "Planned";
                    size = gfx.MeasureString(text, fontCalibri8Regular);
                    gfx.DrawString(text, fontCalibri8Regular, XBrushes.Black, maxX, maxXWrite + size.Height / 2 - 1.2 * fontCalibri8Regular.Height);

                    // The planned values are the hole's stored Length, Azimuth and Angle. Only
                    // Length is converted when the report is not metric.
                    text = string.Format("{0:0.00}", (hole.Length * (this.Main.getConfiguration().IsMetric ? 1 : meter2feet)));
                    size = gfx.MeasureString(text, fontCalibri8Regular);
                    gfx.DrawString(text, fontCalibri8Regular, XBrushes.Black, maxX, maxXWrite + size.Height / 2);
                    maxXWrite += 1.5 * size.Height;

                    text = string.Format("{0:0.00}", hole.Azimuth);
                    size = gfx.MeasureString(text, fontCalibri8Regular);
                    gfx.DrawString(text, fontCalibri8Regular, XBrushes.Black, maxX, maxXWrite + size.Height / 2);
                    maxXWrite += 1.5 * size.Height;

                    text = string.Format("{0:0.00}", hole.Angle);
                    size = gfx.MeasureString(text, fontCalibri8Regular);
                    gfx.DrawString(text, fontCalibri8Regular, XBrushes.Black, maxX, maxXWrite + size.Height / 2);

                    // The toe info is drawn last for each hole, after the frame and all four
                    // columns.
                    drawToeInfo(page);
                }
            }
            catch (Exception ex)
            {
                // The exception message is stored only in this local and goes nowhere else.
                string a = ex.Message;
            }
        }
    }
}
