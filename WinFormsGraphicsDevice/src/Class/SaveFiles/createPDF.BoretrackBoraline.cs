/*
 * Draws boretrack section pages into the PDF for the holes whose Row equals
 * Form1.idBHSelectedRowTo. A first pass covers the holes with a negative RowToID. When more than
 * one hole has a positive RowToID, a second pass covers those holes, and a later loop draws each
 * entry of Main.PrepareRows that matches at least two of the same holes. For each set, the holes
 * are put in order, their collars are unfolded onto a vertical plane by plan distance and
 * elevation, and collars, toes, stemming, decks and measured tracks are scaled into a page frame.
 * Horizontal grid lines every 2 units then carry distance labels between neighbouring holes. The
 * fields gfx, actualLine, actualPage and size are shared with the rest of the class, and opening a
 * page replaces gfx.
 */
using Microsoft.Xna.Framework;
using PdfSharp.Drawing;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Controles.PatternAndLineControl;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        /// <summary>
        /// The page argument is drawn on only in preview mode; otherwise it is replaced by freshly
        /// added pages. Each drawn set uses the fields document, gfx, actualLine, actualPage,
        /// isPreview, isMetric and size, and leaves gfx pointing at the last page it used.
        /// </summary>
        private void drawBoretrackLine(PdfSharp.Pdf.PdfPage page)
        {
            try
            {
                // In preview the page passed in and the current gfx are drawn on directly. Outside
                // preview a new page of myPdfSize is appended and gfx is rebuilt for it, so every
                // later draw call in this pass goes to that page.
                if (!isPreview)
                {
                    page = document.AddPage();
                    page.Size = myPdfSize;
                    gfx = XGraphics.FromPdfPage(page);
                    page.Orientation = PdfSharp.PageOrientation.Landscape;
                }

                // actualPage counts every page whose header is drawn. The frame below starts at
                // actualLine as it stands after drawHeadInfo returns, so the header call must come
                // first.
                drawHeadInfo(page, false);
                actualPage++;

                // The frame spans 5% to 95% of the page width. Its top is actualLine and its
                // bottom is 96% of the height minus two 8 pt Calibri line heights. For example, a
                // height of 600 and a line height of 10 put the bottom edge at 556.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);

                // The first page is always titled as row 1, whatever row number is selected. The
                // title sits 3 points above the frame top.
                gfx.DrawString(Translation.getTranslation("Row", Main) + " 1", fontCalibri12Bold, XBrushes.Black, page.Width * 0.05, actualLine - 3);


                // dx is the frame width and dy the frame height, which later bound the drawing
                // scale and the grid loop. For a page width of 800, dx is 720. Both are recomputed
                // whenever a new page is opened.
                float dx = (float)(page.Width * 0.9);
                float dy = (float)(page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - actualLine);

                // Every hole kept here has Row equal to Form1.idBHSelectedRowTo, so the distinct
                // row list built below holds exactly one value.
                List<Borehole> boreholesToWorkWithRowTo = Main.getTerrain().BoreholesList.Where(x => x.Row == Form1.idBHSelectedRowTo).ToList();

                // With no holes in the selected row, only the header, frame and title are drawn.
                // The prepared rows are skipped as well, because they filter this same list.
                if (boreholesToWorkWithRowTo.Count == 0)
                {
                    return;
                }

                List<int> rows = boreholesToWorkWithRowTo.Select(x => x.Row).OrderBy(y => y).Distinct().ToList();

                bool hasSeveralRowToIds = false;
                if (boreholesToWorkWithRowTo.Any(x => x.RowToID > 0)) //pode ter row to
                {
                    if (boreholesToWorkWithRowTo.Count(x => x.RowToID > 0) > 1) //tem pelo menos duas rows to
                    {
                        hasSeveralRowToIds = true;
                        rows.Add(rows.Max() + 1);
                    }
                }

                // The prepared rows are copied up front so the second loop can run even when
                // Main.PrepareRows is null or empty, in which case that loop does nothing.
                List<prepareRowsNumberAndBorehole> prepared = new List<prepareRowsNumberAndBorehole>();
                if (Main.PrepareRows != null)
                {
                    if (Main.PrepareRows.prepareRowsNumberAndBorehole.Count > 0)
                    {
                        prepared.AddRange(Main.PrepareRows.prepareRowsNumberAndBorehole);
                    }
                }

                // rows holds one or two entries, so this loop makes at most two passes: the
                // ordinary holes, then the holes with a positive RowToID.
                for (int i = 0; i < rows.Count; i++)
                {
                    List<Borehole> boresToUse = new List<Borehole>() { };
                    if (i == rows.Count - 1 && hasSeveralRowToIds)
                    {
                        // On the marker pass, the holes are all those with a positive RowToID,
                        // whatever their row.
                        boresToUse = boreholesToWorkWithRowTo.Where(x => x.RowToID > 0).ToList();
                    }
                    else
                    {
                        // On an ordinary pass, holes with a RowToID of 0 or more are left out.
                        boresToUse = boreholesToWorkWithRowTo.Where(x => x.RowToID < 0 && x.Row == rows[i]).ToList();
                    }


                    Vector3 baseX = Vector3.UnitX;
                    Vector3 baseY = Vector3.UnitY;
                    Vector3 baseZ = Vector3.UnitZ;

                    Vector3 decliveP1 = new Vector3();

                    Random r1 = new Random();

                    List<Vector3> baseProj1 = boresToUse.Select(x => new Vector3(x.Position.X, x.Position.Y, r1.Next((int)x.Position.Z - 10000, (int)x.Position.Z + 10000))).ToList();


                    if (boresToUse.Count > 1) //se vamos olhar furos diversos temos que escolher um vetor x1 que atravessa todos estes furos
                    {
                        //regressão linear perpendicular para ter a linha media entre os furos projetados num plano
                        createPDF_RegressaoPerpendicularPlanoV2 regressaoMMQ2 = new createPDF_RegressaoPerpendicularPlanoV2();
                        // The points are replaced by the results of calcularRegressao, so the
                        // direction taken for baseX follows the fitted points rather than the raw
                        // collars.
                        regressaoMMQ2.regressao = Mathes.RegresionMMQ2D(baseProj1);
                        baseProj1 = baseProj1.Select(x => regressaoMMQ2.calcularRegressao(x)).ToList();


                        // This search picks the first point at least 0.01 from the first one in
                        // plan, so baseX is never a zero vector. If every point lies within 0.01,
                        // i1 runs past the end of the list, and the resulting exception ends the
                        // whole method through the catch at the bottom.
                        int i1 = 1;
                        Vector3 p1 = baseProj1[0];
                        Vector3 p2 = baseProj1[i1];
                        while (Mathes.pointToPointDistanceV2(new Vector2(p1.X, p1.Y), new Vector2(p2.X, p2.Y)) < 0.01f)
                        {
                            i1++;
                            p2 = baseProj1[i1];
                        }
                        baseX = p2 - p1;

                        //soma dos vetores de declividade
                        for (int j = 0; j < boresToUse.Count; j++)
                        {
                            // This sums the plan burden offset of every hole in the set. Only the
                            // direction of the sum is used, to orient the row axis.
                            decliveP1 += boresToUse[j].PositionBurden - boresToUse[j].Position;
                        }

                        // The flip makes the Z of Cross(decliveP1, baseX) non-negative, which
                        // equals the dot product of decliveP1 with baseY = baseX × UnitZ. For
                        // example, with decliveP1 (0,1,0) and baseX (1,0,0) the Z is -1, so baseX
                        // becomes (-1,0,0). baseY then comes out as (0,1,0), on the burden side.
                        if (Vector3.Cross(decliveP1, baseX).Z < 0)
                        {
                            baseX *= -1f;
                        }

                        baseZ = Vector3.UnitZ;
                        // baseY is horizontal and perpendicular to the row direction. It is
                        // normalized only after the cross product, so only its direction carries
                        // over.
                        baseY = Vector3.Cross(baseX, baseZ);

                        baseX.Normalize();
                        baseY.Normalize();
                    }

                    //ordena os furos para se livrar de bugs quando o 0 for o ultimo
                    boresToUse = boresToUse.Select(x =>
                        new
                        {
                            projected = Vector3.Dot(x.Position, baseY),
                            bore = x
                        }
                    ).OrderByDescending(x => x.projected).Select(x => x.bore).ToList();

                    //ordena os furos para se livrar de bugs quando o 0 for o ultimo
                    boresToUse = Mathes.MinimumSpanningTreeOnlyTwoLeavesBorehole(boresToUse);

                    // This sums the Z of the cross product between each step to the next hole and
                    // that hole's burden offset. A positive value means the burden lies mostly to
                    // the left of the walking direction.
                    double sentidoEmPlanta = 0;
                    if (boresToUse.Count > 1)
                    {
                        for (int j = 0; j < boresToUse.Count - 1; j++)
                        {
                            Vector3 decliveF1 = boresToUse[j + 1].Position - boresToUse[j].Position;
                            Vector3 decliveP = boresToUse[j].PositionBurden - boresToUse[j].Position;

                            sentidoEmPlanta += Vector3.Cross(decliveF1, decliveP).Z;
                        }

                        // Dividing by Count rather than by the number of steps does not change the
                        // sign, which is all the check below reads.
                        sentidoEmPlanta /= boresToUse.Count;

                        // The reversal makes the holes run so that the burden falls to the right.
                        // For example, holes stepping along (1,0,0) with burden (0,1,0) give a
                        // cross Z of +1, so the list is reversed and the holes then step along -X.
                        if (sentidoEmPlanta > 0)
                        {
                            List<Borehole> boresTemp = new List<Borehole>() { };
                            for (int j = boresToUse.Count - 1; j >= 0; j--)
                            {
                                boresTemp.Add(boresToUse[j]);
                            }

                            boresToUse = boresTemp;
                        }

                        // This second check only runs on the pass whose row number is 1, when the
                        // terrain has no crest points and a marker pass exists. It compares plan
                        // directions from the origin to two averages: the average of all selected
                        // holes in that row, and the average of the holes in this set. If the
                        // angle between them exceeds 90, the order is reversed again.
                        if (rows[i] == 1 && Main.getTerrain().CrestAndToe.Crest.Count == 0 && rows.Count > 1)
                        {
                            List<Vector3> borehole0 = boreholesToWorkWithRowTo.Where(x => x.Row == rows[i]).ToList().Select(x => x.Position).ToList();
                            Vector3 borehole01 = new Vector3(borehole0.Average(x => x.X), borehole0.Average(x => x.Y), borehole0.Average(x => x.Z));

                            List<Vector3> borehole1 = boresToUse.Select(x => x.Position).ToList();
                            Vector3 borehole11 = new Vector3(borehole1.Average(x => x.X), borehole1.Average(x => x.Y), borehole1.Average(x => x.Z));

                            if (Mathes.angleBetweenVectors(new Vector3(borehole01.X, borehole01.Y, 0), new Vector3(borehole11.X, borehole11.Y, 0)) > 90)
                            {
                                List<Borehole> boresTemp = new List<Borehole>() { };
                                for (int j = boresToUse.Count - 1; j >= 0; j--)
                                {
                                    boresTemp.Add(boresToUse[j]);
                                }

                                boresToUse = boresTemp;
                            }
                        }
                    }

                    if (boresToUse.Count > 1)
                    {
                        baseZ *= -1;

                        // Only the first collar and the first toe come straight from
                        // getPointInNewBase. Every later collar is placed relative to the previous
                        // one.
                        List<Vector3> allPointsHoleCollar = new List<Vector3>() { Mathes.getPointInNewBase(boresToUse.First().Position, new List<Vector3>() { baseX, baseY, -baseZ }) };


                        List<Vector3> allToePoints = new List<Vector3>() { Mathes.getPointInNewBase(boresToUse.First().getToePosition(), new List<Vector3>() { baseX, baseY, -baseZ }) };

                        List<Vector3> boresMeasuredDepthPoints = new List<Vector3>();

                        for (int j = 1; j < boresToUse.Count; j++)
                        {
                            Vector3 distXY = boresToUse[j].Position - boresToUse[j - 1].Position;
                            Vector2 distXY2 = new Vector2(distXY.X, distXY.Y);

                            float distXY1 = distXY2.Length();
                            float distZ = boresToUse[j].Position.Z - boresToUse[j - 1].Position.Z;

                            // Collars are unfolded along X by the plan distance between
                            // consecutive holes, and along Z by their elevation difference. For
                            // example, collars at (0,0,100) and (3,4,98) give a plan distance of 5
                            // and a distZ of -2, so the second collar lands at the first plus
                            // (5,0,-2).
                            allPointsHoleCollar.Add(allPointsHoleCollar.Last() + Vector3.UnitX * distXY1 - baseZ * distZ);

                            // Each toe keeps its offset from its own collar in the row basis. That
                            // offset is then added to the unfolded collar, so hole inclination
                            // survives the unfolding.
                            Vector3 toe1 = Mathes.getPointInNewBase(boresToUse[j].getToePosition(), new List<Vector3>() { baseX, baseY, -baseZ });
                            distXY = toe1 - Mathes.getPointInNewBase(boresToUse[j].Position, new List<Vector3>() { baseX, baseY, -baseZ });
                            allToePoints.Add(allPointsHoleCollar.Last() + distXY);
                        }

                        for (int j = 0; j < boresToUse.Count; j++)
                        {
                            if (boresToUse[j].BoretrackMeasure.Count > 0)
                            {
                                // Measured points are offsets from the collar, so each one is
                                // added to that hole's unfolded collar. They are included in the
                                // bounds, so measured tracks always fit in the frame.
                                boresMeasuredDepthPoints.AddRange(boresToUse[j].BoretrackMeasure.Select(x => allPointsHoleCollar[j] + Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, -baseZ })).ToList());
                            }
                        }


                        List<Vector3> allPoints = new List<Vector3>();
                        allPoints.AddRange(allPointsHoleCollar);
                        allPoints.AddRange(allToePoints);
                        allPoints.AddRange(boresMeasuredDepthPoints);

                        // diffY is measured on Z, because the sections are drawn with X across the
                        // page and Z up the page.
                        float diffX = allPoints.Max(x => x.X) - allPoints.Min(x => x.X);
                        float diffY = allPoints.Max(x => x.Z) - allPoints.Min(x => x.Z);
                        float changeScaleX = 1;
                        double factorPointsFor1MeterY = 1;

                        // Each scale starts at three times what fits 90% of the frame, then
                        // shrinks by 1% per step until the extent fits. X and Y are scaled
                        // independently, so vertical and horizontal distances on paper use
                        // different factors.
                        changeScaleX = dx * 0.9f / diffX * 3; //3 para forçar a parte de baixo
                        factorPointsFor1MeterY = dy * 0.9 / diffY * 3;

                        // For example, with dx 720 and diffX 50, the start is 38.88 and the limit
                        // is 12.96. About 110 steps bring the scale just under 12.96.
                        while (diffX * changeScaleX > dx * 0.9f)
                        {
                            changeScaleX *= 0.99f;
                        }

                        while (diffY * factorPointsFor1MeterY > dy * 0.9)
                        {
                            factorPointsFor1MeterY *= 0.99;
                        }

                        // center is the midpoint of the bounding box in X and Z. Subtracting it
                        // and adding the paper centre places the drawing in the middle of the
                        // frame. Paper Y is computed as centerYPaper minus Z times the scale, so
                        // higher elevations appear higher up the page.
                        Vector3 center = new Vector3((allPoints.Min(x => x.X) / 2 + allPoints.Max(x => x.X) / 2), 0, allPoints.Min(x => x.Z) / 2 + allPoints.Max(x => x.Z) / 2);
                        double centerXPaper = page.Width * 0.05 + dx / 2;
                        double centerYPaper = actualLine + dy / 2;

                        XPen lineAux = new XPen(XColors.Gray, 5) { DashStyle = XDashStyle.Solid };


                        // The collar labels are collected for the whole set and passed together to
                        // organizate and paintIt after all the lines are drawn.
                        List<controlDrawString> create_BorehColl_otherStuffs = new List<controlDrawString>();

                        for (int j = 0; j < boresToUse.Count; j++)
                        {

                            // otherStuff2 becomes the unit direction from the unfolded collar to
                            // the toe, and otherStuff3 the drawn hole length. Stemming is drawn as
                            // the fraction Stemming/Length of that drawn length. For example,
                            // Length 10 and Stemming 3 give the top 30% of the line.
                            Vector3 otherStuff2 = allToePoints[j] - allPointsHoleCollar[j];
                            float otherStuff3 = otherStuff2.Length();
                            otherStuff2.Normalize();
                            Vector3 before = allPointsHoleCollar[j];
                            Vector3 after = allPointsHoleCollar[j] + otherStuff2 * (boresToUse[j].Stemming / boresToUse[j].Length) * otherStuff3;
                            before -= center;
                            after -= center;

                            lineAux = new XPen(XColors.Gray, 1.5) { DashStyle = XDashStyle.Solid };
                            // The design stemming line is drawn when the hole has at most one
                            // measured point, or when boretrakRowOnlyReal is false.
                            if (boresToUse[j].BoretrackMeasure.Count <= 1 || PrintOptions.boretrakRowOnlyReal == false)
                            {
                                gfx.DrawLine(lineAux,
                                    centerXPaper + before.X * changeScaleX,
                                    centerYPaper - before.Z * factorPointsFor1MeterY,
                                    centerXPaper + after.X * changeScaleX,
                                    centerYPaper - after.Z * factorPointsFor1MeterY);
                            }


                            // Decks are drawn only when boretrakRowOnlyReal is false, in the same
                            // gray pen as the stemming. They are placed by position/Length along
                            // the drawn hole. For example, a deck at position 4 with length 2 in a
                            // 10-unit hole spans 40% to 60%.
                            if (PrintOptions.boretrakRowOnlyReal == false)
                            {
                                for (int j1 = 0; j1 < boresToUse[j].DecksAux.Count; j1++)
                                {
                                    deckAux deckAuxTemp = boresToUse[j].DecksAux[j1];

                                    before = allPointsHoleCollar[j] + otherStuff2 * ((float)deckAuxTemp.position / boresToUse[j].Length) * otherStuff3;
                                    after = allPointsHoleCollar[j] + otherStuff2 * ((float)(deckAuxTemp.position + deckAuxTemp.length) / boresToUse[j].Length) * otherStuff3;

                                    before -= center;
                                    after -= center;

                                    gfx.DrawLine(lineAux,
                                        centerXPaper + before.X * changeScaleX,
                                        centerYPaper - before.Z * factorPointsFor1MeterY,
                                        centerXPaper + after.X * changeScaleX,
                                        centerYPaper - after.Z * factorPointsFor1MeterY);
                                }
                            }


                            // before and after are recomputed because the deck loop overwrote
                            // them. The label and the charge line below must start from the collar
                            // and the end of the stemming.
                            before = allPointsHoleCollar[j];
                            after = allPointsHoleCollar[j] + otherStuff2 * (boresToUse[j].Stemming / boresToUse[j].Length) * otherStuff3;

                            before -= center;
                            after -= center;


                            // A non-empty Label is used only when printUseLabel is set. Otherwise
                            // the hole Number is printed, rounded to a whole number.
                            string drawText = PrintOptions.printUseLabel && boresToUse[j].Label != "" ? boresToUse[j].Label : string.Format("{0:0}", boresToUse[j].Number);

                            // size is a shared field. It is overwritten here with the 10 pt label
                            // size and later with the size of each distance label.
                            size = gfx.MeasureString(drawText, fontCalibri10Regular);
                            // The label is anchored 3 points above the collar, and its control
                            // rectangle is centred horizontally on the collar.
                            create_BorehColl_otherStuffs.Add(new controlDrawString()
                            {
                                color = XBrushes.Black,
                                fontName = "Calibri",
                                fontSize = 10,
                                heiCorrection = 0,
                                limiteFont = 4,
                                posX = centerXPaper + before.X * changeScaleX,
                                posY = centerYPaper - before.Z * factorPointsFor1MeterY - 3,

                                rectangleControl = new RectangleF((float)(centerXPaper + before.X * changeScaleX - size.Width / 2), (float)(centerYPaper - before.Z * factorPointsFor1MeterY - 3), (float)size.Width, (float)size.Height),
                                text = PrintOptions.printUseLabel == true && boresToUse[j].Label != ""
                                        ? boresToUse[j].Label
                                        : string.Format("{0:0}", boresToUse[j].Number),
                                widCorrection = -0.5f
                            });

                            before = after;
                            // The charge line runs from the end of the stemming for the remaining
                            // fraction (Length - Stemming)/Length, so it ends at the toe. With
                            // Length 10 and Stemming 3, it covers the last 70%.
                            after = before + otherStuff2 * ((boresToUse[j].Length - boresToUse[j].Stemming) / boresToUse[j].Length) * otherStuff3;

                            lineAux = new XPen(XColor.FromArgb(90, 0, 0, 255), 1.5) { DashStyle = XDashStyle.Solid };
                            if (boresToUse[j].BoretrackMeasure.Count <= 1 || PrintOptions.boretrakRowOnlyReal == false)
                            {
                                gfx.DrawLine(lineAux,
                                    centerXPaper + before.X * changeScaleX,
                                    centerYPaper - before.Z * factorPointsFor1MeterY,
                                    centerXPaper + after.X * changeScaleX,
                                    centerYPaper - after.Z * factorPointsFor1MeterY);
                            }


                            lineAux = new XPen(XColor.FromArgb(125, 255, 0, 0), 2) { DashStyle = XDashStyle.Dash };
                            // The measured track, in translucent red dashes, is drawn only when
                            // the hole has more than two measured points.
                            if (boresToUse[j].BoretrackMeasure.Count > 2)
                            {
                                // Measured points, relative to the collar, are turned into the
                                // row base and placed on the unfolded collar like the toes. They
                                // are offset by the same centre as the design geometry, so both
                                // share one paper frame.
                                List<Vector3> newPos = boresToUse[j].BoretrackMeasure.Select(x => allPointsHoleCollar[j] + Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, -baseZ }) - center).ToList();

                                // Consecutive measured points are joined in list order, so the
                                // track follows the order of BoretrackMeasure.
                                for (int m = 0; m < newPos.Count - 1; m++)
                                {
                                    before = newPos[m];
                                    after = newPos[m + 1];

                                    gfx.DrawLine(lineAux,
                                        centerXPaper + before.X * changeScaleX,
                                        centerYPaper - before.Z * factorPointsFor1MeterY,
                                        centerXPaper + after.X * changeScaleX,
                                        centerYPaper - after.Z * factorPointsFor1MeterY);
                                }
                            }
                        }


                        // organizate receives every collar label of the set at once before paintIt
                        // draws them.
                        controlDrawString.organizate(create_BorehColl_otherStuffs, gfx);
                        controlDrawString.paintIt(create_BorehColl_otherStuffs, gfx);

                        #region teste

                        // MinValueRow starts at the paper Y of the highest collar, the smallest Y
                        // on the page. MaxValueRow is the paper Y of the lowest toe. The grid runs
                        // between these two.
                        double MinValueRow = allPointsHoleCollar.Min(x => centerYPaper - (x - center).Z * factorPointsFor1MeterY);
                        double MaxValueRow = allToePoints.Max(x => centerYPaper - (x - center).Z * factorPointsFor1MeterY);

                        lineAux = new XPen(XColors.Gray, 0.5) { DashStyle = XDashStyle.Dash };

                        // k is the printed depth below the first grid line, and kk the matching
                        // real elevation. kk starts at the highest collar Z, and both drop by 2 on
                        // each grid line.
                        int k = 0;
                        double kk = boresToUse.Max(x => x.Position.Z);


                        // There is one label list per gap between consecutive holes, indexed by
                        // the upper hole of the pair.
                        List<List<controlDrawString>> allSegments = new List<List<controlDrawString>>() { };

                        for (int i1 = 0; i1 < boresToUse.Count - 1; i1++)
                        {
                            allSegments.Add(new List<controlDrawString>() { });
                        }


                        // Grid lines stop at the frame bottom or past the lowest toe, whichever
                        // comes first. If the highest collar is already below the frame bottom, no
                        // grid is drawn.
                        while (MinValueRow < dy + actualLine && MinValueRow < MaxValueRow)
                        {
                            // Each step advances the paper Y by 2 times factorPointsFor1MeterY, so
                            // the lines sit 2 elevation units apart.
                            gfx.DrawLine(lineAux, page.Width * 0.05 + 1, MinValueRow, page.Width * 0.95 - 1, MinValueRow);


                            // The printed values read 0, -2, -4 and so on, and are multiplied by
                            // meter2feet when isMetric is false.
                            gfx.DrawString(string.Format("{0:0.0}", (k * (isMetric ? 1 : meter2feet))), fontCalibri10Regular, XBrushes.Gray, page.Width * 0.05 + 3, MinValueRow - 3);

                            // Paper points are stored as (x, 0, y), so these three points define
                            // the plane of constant Z at the current grid line.
                            // projectionLineInPlane intersects each hole segment with that plane.
                            List<Vector3> lineNumbers = new List<Vector3>() { new Vector3(0f, 0f, (float)MinValueRow), new Vector3(1f, 0f, (float)MinValueRow), new Vector3(0f, 1f, (float)MinValueRow) };

                            // Each pair of neighbouring holes gets at most one distance label per
                            // grid line. The label is added only when both holes are found at this
                            // level.
                            for (int j = 0; j < boresToUse.Count - 1; j++)
                            {
                                bool foundTopDepth = false;
                                bool foundBotDepth = false;
                                Vector3 paperTopDepth = new Vector3();
                                Vector3 paperBotDepth = new Vector3();
                                Vector3 positionTopDepth = new Vector3();
                                Vector3 positionBotDepth = new Vector3();

                                Borehole upBorehole = boresToUse[j];

                                Borehole downBorehole = boresToUse[j + 1];

                                // For a hole with more than two measured points, the paper
                                // crossing comes from the measured track. Otherwise it comes from
                                // the straight line from collar to toe.
                                if (upBorehole.BoretrackMeasure.Count > 2)
                                {
                                    List<Vector3> newPos = upBorehole.BoretrackMeasure.Select(x => allPointsHoleCollar[j] + Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, -baseZ }) - center).ToList();

                                    for (int mg = 0; mg < newPos.Count - 1; mg++)
                                    {
                                        Vector3 before = new Vector3((float)(centerXPaper + newPos[mg].X * changeScaleX), 0, (float)(centerYPaper - newPos[mg].Z * factorPointsFor1MeterY));
                                        Vector3 after = new Vector3((float)(centerXPaper + newPos[mg + 1].X * changeScaleX), 0, (float)(centerYPaper - newPos[mg + 1].Z * factorPointsFor1MeterY));

                                        // A segment crosses the grid line when it runs from above
                                        // the line to below it on the page, where paper Y grows
                                        // downward. The break keeps only the first crossing
                                        // segment.
                                        if (before.Z <= MinValueRow && after.Z >= MinValueRow)
                                        {
                                            paperTopDepth = Mathes.projectionLineInPlane(lineNumbers, new List<Vector3>() { before, after });

                                            for (int j1 = 0; j1 < upBorehole.BoretrackMeasure.Count - 1; j1++)
                                            {
                                                // The real crossing is searched separately in
                                                // absolute elevations, collar Z plus the measured Z,
                                                // against kk. There is no break, so the last pair of
                                                // points that brackets kk wins.
                                                if (upBorehole.BoretrackMeasure[j1].Z + upBorehole.Position.Z >= kk && upBorehole.BoretrackMeasure[j1 + 1].Z + upBorehole.Position.Z <= kk)
                                                {
                                                    Vector3 dist = upBorehole.BoretrackMeasure[j1] - upBorehole.BoretrackMeasure[j1 + 1];

                                                    // The point is interpolated between the two measured
                                                    // points by elevation. For example, absolute Z
                                                    // values of 100 and 96 with kk 98 give a fraction of
                                                    // 0.5, which is the midpoint.
                                                    positionTopDepth = upBorehole.BoretrackMeasure[j1 + 1] + upBorehole.Position + dist * (float)((kk - (upBorehole.BoretrackMeasure[j1 + 1].Z + upBorehole.Position.Z)) / (upBorehole.BoretrackMeasure[j1].Z + upBorehole.Position.Z - (upBorehole.BoretrackMeasure[j1 + 1].Z + upBorehole.Position.Z)));

                                                    foundTopDepth = true;
                                                }
                                            }

                                            break;
                                        }
                                    }
                                }
                                else
                                {

                                    // For a design-only hole, the single segment from the unfolded
                                    // collar to the toe is converted to paper coordinates the same
                                    // way as the measured points.
                                    Vector3 before = new Vector3((float)(centerXPaper + (allPointsHoleCollar[j] - center).X * changeScaleX), 0, (float)(centerYPaper - (allPointsHoleCollar[j] - center).Z * factorPointsFor1MeterY));
                                    Vector3 after = new Vector3((float)(centerXPaper + (allToePoints[j] - center).X * changeScaleX), 0, (float)(centerYPaper - (allToePoints[j] - center).Z * factorPointsFor1MeterY));

                                    if (before.Z <= MinValueRow && after.Z >= MinValueRow)
                                    {
                                        paperTopDepth = Mathes.projectionLineInPlane(lineNumbers, new List<Vector3>() { before, after });

                                        if (upBorehole.Position.Z >= kk && upBorehole.getToePosition().Z <= kk)
                                        {
                                            Vector3 dist = upBorehole.getToePosition() - upBorehole.Position;
                                            // Interpolating from collar to toe by elevation: a
                                            // collar at Z 100, a toe at Z 90 and kk 96 give a
                                            // fraction of 0.4, which is 40% of the way down the
                                            // hole.
                                            positionTopDepth = upBorehole.Position + dist * (float)((upBorehole.Position.Z - kk) / (upBorehole.Position.Z - upBorehole.getToePosition().Z));

                                            foundTopDepth = true;
                                        }
                                    }
                                }

                                // The lower hole of the pair is handled the same way, but measured
                                // from its own unfolded collar at index j+1.
                                if (downBorehole.BoretrackMeasure.Count > 2)
                                {
                                    List<Vector3> newPos2 = downBorehole.BoretrackMeasure.Select(x => allPointsHoleCollar[j + 1] + Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, -baseZ }) - center).ToList();

                                    for (int mg2 = 0; mg2 < newPos2.Count - 1; mg2++)
                                    {
                                        Vector3 before1 = new Vector3((float)(centerXPaper + newPos2[mg2].X * changeScaleX), 0, (float)(centerYPaper - newPos2[mg2].Z * factorPointsFor1MeterY));
                                        Vector3 after1 = new Vector3((float)(centerXPaper + newPos2[mg2 + 1].X * changeScaleX), 0, (float)(centerYPaper - newPos2[mg2 + 1].Z * factorPointsFor1MeterY));

                                        if (before1.Z <= MinValueRow && after1.Z >= MinValueRow)
                                        {
                                            paperBotDepth = Mathes.projectionLineInPlane(lineNumbers, new List<Vector3>() { before1, after1 });

                                            for (int j2 = 0; j2 < downBorehole.BoretrackMeasure.Count - 1; j2++)
                                            {
                                                if (downBorehole.BoretrackMeasure[j2].Z + downBorehole.Position.Z >= kk && downBorehole.BoretrackMeasure[j2 + 1].Z + downBorehole.Position.Z <= kk)
                                                {
                                                    Vector3 dist = downBorehole.BoretrackMeasure[j2] - downBorehole.BoretrackMeasure[j2 + 1];

                                                    positionBotDepth = downBorehole.BoretrackMeasure[j2 + 1] + downBorehole.Position + dist * (float)((kk - (downBorehole.BoretrackMeasure[j2 + 1].Z + downBorehole.Position.Z)) / (downBorehole.BoretrackMeasure[j2].Z + downBorehole.Position.Z - (downBorehole.BoretrackMeasure[j2 + 1].Z + downBorehole.Position.Z)));

                                                    foundBotDepth = true;
                                                }
                                            }

                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    Vector3 before1 = new Vector3((float)(centerXPaper + (allPointsHoleCollar[j + 1] - center).X * changeScaleX), 0, (float)(centerYPaper - (allPointsHoleCollar[j + 1] - center).Z * factorPointsFor1MeterY));
                                    Vector3 after1 = new Vector3((float)(centerXPaper + (allToePoints[j + 1] - center).X * changeScaleX), 0, (float)(centerYPaper - (allToePoints[j + 1] - center).Z * factorPointsFor1MeterY));

                                    if (before1.Z <= MinValueRow && after1.Z >= MinValueRow)
                                    {
                                        paperBotDepth = Mathes.projectionLineInPlane(lineNumbers, new List<Vector3>() { before1, after1 });

                                        if (downBorehole.Position.Z >= kk && downBorehole.getToePosition().Z <= kk)
                                        {
                                            Vector3 dist = downBorehole.getToePosition() - downBorehole.Position;

                                            positionBotDepth = downBorehole.Position + dist * (float)((downBorehole.Position.Z - kk) / (downBorehole.Position.Z - downBorehole.getToePosition().Z));


                                            foundBotDepth = true;
                                        }
                                    }
                                }

                                if (foundTopDepth && foundBotDepth)
                                {
                                    // The printed value is the true 3D distance between the two
                                    // holes at elevation kk. The dotted line on paper runs between
                                    // the two crossing points.
                                    double totalTxt = Vector3.Distance(positionTopDepth, positionBotDepth);
                                    // The label sits halfway between the two paper crossings, 3
                                    // points above that midpoint.
                                    Vector3 centerTxt = (paperTopDepth / 2 + paperBotDepth / 2);

                                    size = gfx.MeasureString(string.Format("{0:0.0}", (totalTxt * (isMetric ? 1 : meter2feet))), fontCalibri12Regular);
                                    allSegments[j].Add(new controlDrawString()
                                    {
                                        color = XBrushes.Black,
                                        fontName = "Calibri",
                                        fontSize = 9,
                                        heiCorrection = 0,
                                        limiteFont = 4,
                                        posX = centerTxt.X,
                                        posY = centerTxt.Z - 3,
                                        rectangleControl = new RectangleF((float)(centerTxt.X - size.Width / 2), (float)(centerTxt.Z - 3), (float)size.Width, (float)size.Height),
                                        text = string.Format("{0:0.0}", (totalTxt * (isMetric ? 1 : meter2feet))),
                                        widCorrection = -0.5f,
                                        limit1 = paperTopDepth,
                                        limit2 = paperBotDepth,
                                        lineColor = XColors.Black

                                    });
                                }
                            }

                            // The paper step and the elevation step move together, which keeps kk
                            // matched to the line just drawn.
                            MinValueRow += 2 * factorPointsFor1MeterY;
                            k -= 2;
                            kk -= 2;
                        }

                        // Each gap's labels are merged into one list, so spacing lines and texts
                        // from all gaps are arranged together.
                        List<controlDrawString> allStuff = new List<controlDrawString>() { };
                        for (int mgc = 0; mgc < allSegments.Count; mgc++)
                        {
                            if (allSegments[mgc].Count > 0)
                            {

                                // The labels of a gap are sorted by the Y of limit1 before the
                                // first and last are picked out.
                                allSegments[mgc] = allSegments[mgc].OrderBy(x => x.limit1.Y).ToList();

                                if (allSegments[mgc].Count == 1)
                                {
                                    allStuff.AddRange(allSegments[mgc]);
                                    continue;
                                }

                                // A gap with two or more labels gets its first label and line in
                                // red and its last in blue, while any labels in between stay
                                // black. A single label stays black through the continue above.
                                allSegments[mgc].First().color = XBrushes.Red;
                                allSegments[mgc].Last().color = XBrushes.Blue;
                                allSegments[mgc].First().lineColor = XColors.Red;
                                allSegments[mgc].Last().lineColor = XColors.Blue;
                                allStuff.AddRange(allSegments[mgc]);

                            }
                        }

                        // The dotted dimension lines go from limit1 to limit2, reading paper Y
                        // from the Z component.
                        for (int mhg = 0; mhg < allStuff.Count; mhg++)
                        {
                            lineAux = new XPen(allStuff[mhg].lineColor, 0.5) { DashStyle = XDashStyle.Dot };
                            gfx.DrawLine(lineAux, allStuff[mhg].limit1.X, allStuff[mhg].limit1.Z, allStuff[mhg].limit2.X, allStuff[mhg].limit2.Z);
                        }

                        // The labels are arranged and painted after the dotted lines, so the text
                        // is drawn over the lines.
                        controlDrawString.organizate(allStuff, gfx);
                        controlDrawString.paintIt(allStuff, gfx);


                        // drawToeInfo runs once for each drawn set, on the page that set was drawn
                        // on.
                        drawToeInfo(page);
                        #endregion


                        // Another page is needed only before the marker pass. That is the case
                        // when more than one hole has a negative RowToID, or when the next pass is
                        // the marker pass.
                        if (i < rows.Count - 1)
                        {
                            if (boreholesToWorkWithRowTo.Where(x => x.RowToID < 0).Count() > 1 || (hasSeveralRowToIds && i == rows.Count - 2))
                            {
                                if (!isPreview)
                                {
                                    page = document.AddPage();
                                    page.Size = myPdfSize;
                                    gfx = XGraphics.FromPdfPage(page);
                                    page.Orientation = PdfSharp.PageOrientation.Landscape;
                                }
                                else
                                {
                                    // In preview, the drawing stops instead of adding a page once
                                    // it is past the first pass.
                                    if (i > 0)
                                    {
                                        return;
                                    }
                                }

                                drawHeadInfo(page, false);
                                actualPage++;

                                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);

                                // The marker pass is titled as the selected holes. An ordinary
                                // next pass would be titled with its one-based row number.
                                if (i == rows.Count - 2 && hasSeveralRowToIds)
                                {
                                    gfx.DrawString(Translation.getTranslation("Selected Holes", Main), fontCalibri12Bold, XBrushes.Black, page.Width * 0.05, actualLine - 3);
                                }
                                else
                                {
                                    gfx.DrawString(Translation.getTranslation("Row", Main) + " " + (i + 2).ToString(), fontCalibri12Bold, XBrushes.Black, page.Width * 0.05, actualLine - 3);
                                }


                                // dx and dy are recomputed so the next pass scales against the new
                                // frame.
                                dx = (float)(page.Width * 0.9);
                                dy = (float)(page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - actualLine);
                            }
                        }
                    }
                }


                // Prepared rows are drawn after both passes. Only holes already in the
                // selected-row list are used, so a prepared row whose number differs from the
                // selected row finds no holes and draws nothing.
                for (int i = 0; i < prepared.Count; i++)
                {
                    List<Borehole> boresToUse = new List<Borehole>() { };

                    // Holes are taken in Number order. Unlike the row passes, there is no
                    // burden-based reversal and no spanning-tree reordering.
                    boresToUse = boreholesToWorkWithRowTo.Where(x => x.Row == prepared[i].number).OrderBy(x => x.Number).ToList();


                    Vector3 baseX = Vector3.UnitX;
                    Vector3 baseY = Vector3.UnitY;
                    Vector3 baseZ = Vector3.UnitZ;

                    // The collars are used as they are, with no random Z and no regression, so
                    // baseX comes straight from the first collars.
                    List<Vector3> baseProj1 = boresToUse.Select(x => new Vector3(x.Position.X, x.Position.Y, x.Position.Z)).ToList();

                    if (boresToUse.Count > 1) //se vamos olhar furos diversos temos que escolher um vetor x1 que atravessa todos estes furos
                    {

                        // The first prepared row, or one after a row with fewer than two holes,
                        // opens its own page here. Others get their page at the end of the
                        // previous iteration.
                        if (i == 0 || boreholesToWorkWithRowTo.Count(x => x.Row == prepared[i - 1].number) < 2)
                        {
                            // Outside preview a new page is appended. In preview the current page
                            // is drawn over.
                            if (!isPreview)
                            {
                                page = document.AddPage();
                                page.Size = myPdfSize;
                                gfx = XGraphics.FromPdfPage(page);
                                page.Orientation = PdfSharp.PageOrientation.Landscape;
                            }

                            drawHeadInfo(page, false);
                            actualPage++;

                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);

                            // The prepared-row title is printed without going through Translation.
                            gfx.DrawString("Prepared Row " + prepared[i].number, fontCalibri12Bold, XBrushes.Black, page.Width * 0.05, actualLine - 3);
                            dx = (float)(page.Width * 0.9);
                            dy = (float)(page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - actualLine);
                        }

                        // baseX runs from the first hole to the first later hole at least 0.01
                        // away in plan. Its sign is not corrected by burden, so the drawing
                        // direction follows the Number order.
                        int i1 = 1;
                        Vector3 p1 = baseProj1[0];
                        Vector3 p2 = baseProj1[i1];
                        while (Mathes.pointToPointDistanceV2(new Vector2(p1.X, p1.Y), new Vector2(p2.X, p2.Y)) < 0.01f)
                        {
                            i1++;
                            p2 = baseProj1[i1];
                        }

                        baseX = p2 - p1;

                        baseZ = Vector3.UnitZ;
                        baseY = Vector3.Cross(baseX, baseZ);

                        baseX.Normalize();
                        baseY.Normalize();
                    }


                    if (boresToUse.Count > 1)
                    {
                        // As in the row pass, flipping baseZ makes -baseZ equal UnitZ in the basis
                        // lists. It also makes the unfolding below add elevation change upward.
                        baseZ *= -1;

                        List<Vector3> allPointsHoleCollar = new List<Vector3>() { Mathes.getPointInNewBase(boresToUse.First().Position, new List<Vector3>() { baseX, baseY, -baseZ }) };


                        List<Vector3> allToePoints = new List<Vector3>() { Mathes.getPointInNewBase(boresToUse.First().getToePosition(), new List<Vector3>() { baseX, baseY, -baseZ }) };

                        List<Vector3> boresMeasuredDepthPoints = new List<Vector3>();

                        for (int j = 1; j < boresToUse.Count; j++)
                        {
                            Vector3 distXY = boresToUse[j].Position - boresToUse[j - 1].Position;
                            Vector2 distXY2 = new Vector2(distXY.X, distXY.Y);

                            float distXY1 = distXY2.Length();
                            float distZ = boresToUse[j].Position.Z - boresToUse[j - 1].Position.Z;

                            // Collars are unfolded along X by cumulative plan distance in Number
                            // order, and by elevation difference along Z.
                            allPointsHoleCollar.Add(allPointsHoleCollar.Last() + Vector3.UnitX * distXY1 - baseZ * distZ);

                            Vector3 toe1 = Mathes.getPointInNewBase(boresToUse[j].getToePosition(), new List<Vector3>() { baseX, baseY, -baseZ });
                            distXY = toe1 - Mathes.getPointInNewBase(boresToUse[j].Position, new List<Vector3>() { baseX, baseY, -baseZ });
                            allToePoints.Add(allPointsHoleCollar.Last() + distXY);
                        }

                        for (int j = 0; j < boresToUse.Count; j++)
                        {
                            if (boresToUse[j].BoretrackMeasure.Count > 0)
                            {
                                boresMeasuredDepthPoints.AddRange(boresToUse[j].BoretrackMeasure.Select(x => allPointsHoleCollar[j] + Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, -baseZ })).ToList());
                            }
                        }


                        List<Vector3> allPoints = new List<Vector3>();
                        allPoints.AddRange(allPointsHoleCollar);
                        allPoints.AddRange(allToePoints);
                        allPoints.AddRange(boresMeasuredDepthPoints);

                        float diffX = allPoints.Max(x => x.X) - allPoints.Min(x => x.X);
                        float diffY = allPoints.Max(x => x.Z) - allPoints.Min(x => x.Z);
                        float changeScaleX = 1;
                        double factorPointsFor1MeterY = 1;

                        // The scales are fitted with the same threefold start and 1% shrink,
                        // against the dx and dy of the current frame.
                        changeScaleX = dx * 0.9f / diffX * 3; //3 para forçar a parte de baixo
                        factorPointsFor1MeterY = dy * 0.9 / diffY * 3;

                        while (diffX * changeScaleX > dx * 0.9f)
                        {
                            changeScaleX *= 0.99f;
                        }

                        while (diffY * factorPointsFor1MeterY > dy * 0.9)
                        {
                            factorPointsFor1MeterY *= 0.99;
                        }

                        Vector3 center = new Vector3((allPoints.Min(x => x.X) / 2 + allPoints.Max(x => x.X) / 2), 0, allPoints.Min(x => x.Z) / 2 + allPoints.Max(x => x.Z) / 2);
                        double centerXPaper = page.Width * 0.05 + dx / 2;
                        double centerYPaper = actualLine + dy / 2;

                        XPen lineAux = new XPen(XColors.Gray, 5) { DashStyle = XDashStyle.Solid };


                        List<controlDrawString> create_BorehColl_otherStuffs = new List<controlDrawString>();

                        // Each hole is drawn exactly as in the row pass: stemming, decks, label,
                        // charge and measured track, in that order.
                        for (int j = 0; j < boresToUse.Count; j++)
                        {

                            Vector3 otherStuff2 = allToePoints[j] - allPointsHoleCollar[j];
                            float otherStuff3 = otherStuff2.Length();
                            otherStuff2.Normalize();
                            Vector3 before = allPointsHoleCollar[j];
                            Vector3 after = allPointsHoleCollar[j] + otherStuff2 * (boresToUse[j].Stemming / boresToUse[j].Length) * otherStuff3;
                            before -= center;
                            after -= center;

                            lineAux = new XPen(XColors.Gray, 1.5) { DashStyle = XDashStyle.Solid };
                            if (boresToUse[j].BoretrackMeasure.Count <= 1 || PrintOptions.boretrakRowOnlyReal == false)
                            {
                                gfx.DrawLine(lineAux,
                                    centerXPaper + before.X * changeScaleX,
                                    centerYPaper - before.Z * factorPointsFor1MeterY,
                                    centerXPaper + after.X * changeScaleX,
                                    centerYPaper - after.Z * factorPointsFor1MeterY);
                            }

                            if (PrintOptions.boretrakRowOnlyReal == false)
                            {
                                for (int j1 = 0; j1 < boresToUse[j].DecksAux.Count; j1++)
                                {
                                    deckAux deckAuxTemp = boresToUse[j].DecksAux[j1];

                                    before = allPointsHoleCollar[j] + otherStuff2 * ((float)deckAuxTemp.position / boresToUse[j].Length) * otherStuff3;
                                    after = allPointsHoleCollar[j] + otherStuff2 * ((float)(deckAuxTemp.position + deckAuxTemp.length) / boresToUse[j].Length) * otherStuff3;

                                    before -= center;
                                    after -= center;

                                    gfx.DrawLine(lineAux,
                                        centerXPaper + before.X * changeScaleX,
                                        centerYPaper - before.Z * factorPointsFor1MeterY,
                                        centerXPaper + after.X * changeScaleX,
                                        centerYPaper - after.Z * factorPointsFor1MeterY);
                                }
                            }


                            before = allPointsHoleCollar[j];
                            after = allPointsHoleCollar[j] + otherStuff2 * (boresToUse[j].Stemming / boresToUse[j].Length) * otherStuff3;

                            before -= center;
                            after -= center;


                            string drawText = PrintOptions.printUseLabel && boresToUse[j].Label != "" ? boresToUse[j].Label : string.Format("{0:0}", boresToUse[j].Number);

                            size = gfx.MeasureString(drawText, fontCalibri10Regular);
                            create_BorehColl_otherStuffs.Add(new controlDrawString()
                            {
                                color = XBrushes.Black,
                                fontName = "Calibri",
                                fontSize = 10,
                                heiCorrection = 0,
                                limiteFont = 4,
                                posX = centerXPaper + before.X * changeScaleX,
                                posY = centerYPaper - before.Z * factorPointsFor1MeterY - 3,

                                rectangleControl = new RectangleF((float)(centerXPaper + before.X * changeScaleX - size.Width / 2), (float)(centerYPaper - before.Z * factorPointsFor1MeterY - 3), (float)size.Width, (float)size.Height),
                                text = PrintOptions.printUseLabel == true && boresToUse[j].Label != ""
                                        ? boresToUse[j].Label
                                        : string.Format("{0:0}", boresToUse[j].Number),
                                widCorrection = -0.5f
                            });

                            before = after;
                            after = before + otherStuff2 * ((boresToUse[j].Length - boresToUse[j].Stemming) / boresToUse[j].Length) * otherStuff3;

                            lineAux = new XPen(XColor.FromArgb(90, 0, 0, 255), 1.5) { DashStyle = XDashStyle.Solid };
                            if (boresToUse[j].BoretrackMeasure.Count <= 1 || PrintOptions.boretrakRowOnlyReal == false)
                            {
                                gfx.DrawLine(lineAux,
                                    centerXPaper + before.X * changeScaleX,
                                    centerYPaper - before.Z * factorPointsFor1MeterY,
                                    centerXPaper + after.X * changeScaleX,
                                    centerYPaper - after.Z * factorPointsFor1MeterY);
                            }


                            lineAux = new XPen(XColor.FromArgb(125, 255, 0, 0), 2) { DashStyle = XDashStyle.Dash };
                            if (boresToUse[j].BoretrackMeasure.Count > 2)
                            {
                                List<Vector3> newPos = boresToUse[j].BoretrackMeasure.Select(x => allPointsHoleCollar[j] + Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, -baseZ }) - center).ToList();

                                for (int m = 0; m < newPos.Count - 1; m++)
                                {
                                    before = newPos[m];
                                    after = newPos[m + 1];

                                    gfx.DrawLine(lineAux,
                                        centerXPaper + before.X * changeScaleX,
                                        centerYPaper - before.Z * factorPointsFor1MeterY,
                                        centerXPaper + after.X * changeScaleX,
                                        centerYPaper - after.Z * factorPointsFor1MeterY);
                                }
                            }
                        }


                        controlDrawString.organizate(create_BorehColl_otherStuffs, gfx);
                        controlDrawString.paintIt(create_BorehColl_otherStuffs, gfx);

                        #region teste

                        // The grid runs from the highest collar to the lowest toe, on the same
                        // 2-unit step as in the row pass.
                        double MinValueRow = allPointsHoleCollar.Min(x => centerYPaper - (x - center).Z * factorPointsFor1MeterY);
                        double MaxValueRow = allToePoints.Max(x => centerYPaper - (x - center).Z * factorPointsFor1MeterY);

                        lineAux = new XPen(XColors.Gray, 0.5) { DashStyle = XDashStyle.Dash };

                        int k = 0;
                        double kk = boresToUse.Max(x => x.Position.Z);


                        List<List<controlDrawString>> allSegments = new List<List<controlDrawString>>() { };

                        for (int i1 = 0; i1 < boresToUse.Count - 1; i1++)
                        {
                            allSegments.Add(new List<controlDrawString>() { });
                        }


                        while (MinValueRow < dy + actualLine && MinValueRow < MaxValueRow)
                        {
                            gfx.DrawLine(lineAux, page.Width * 0.05 + 1, MinValueRow, page.Width * 0.95 - 1, MinValueRow);


                            // Here the depth labels are printed as whole numbers, while the row
                            // pass prints one decimal.
                            gfx.DrawString(string.Format("{0:0}", (k * (isMetric ? 1 : meter2feet))), fontCalibri10Regular, XBrushes.Gray, page.Width * 0.05 + 3, MinValueRow - 3);

                            List<Vector3> lineNumbers = new List<Vector3>() { new Vector3(0f, 0f, (float)MinValueRow), new Vector3(1f, 0f, (float)MinValueRow), new Vector3(0f, 1f, (float)MinValueRow) };

                            // Distance labels between neighbouring holes in Number order are found
                            // as in the row pass. A label needs crossings in both holes at the
                            // grid elevation kk.
                            for (int j = 0; j < boresToUse.Count - 1; j++)
                            {
                                bool foundTopDepth = false;
                                bool foundBotDepth = false;
                                Vector3 paperTopDepth = new Vector3();
                                Vector3 paperBotDepth = new Vector3();
                                Vector3 positionTopDepth = new Vector3();
                                Vector3 positionBotDepth = new Vector3();

                                Borehole upBorehole = boresToUse[j];

                                Borehole downBorehole = boresToUse[j + 1];

                                if (upBorehole.BoretrackMeasure.Count > 2)
                                {
                                    List<Vector3> newPos = upBorehole.BoretrackMeasure.Select(x => allPointsHoleCollar[j] + Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, -baseZ }) - center).ToList();

                                    for (int mg = 0; mg < newPos.Count - 1; mg++)
                                    {
                                        Vector3 before = new Vector3((float)(centerXPaper + newPos[mg].X * changeScaleX), 0, (float)(centerYPaper - newPos[mg].Z * factorPointsFor1MeterY));
                                        Vector3 after = new Vector3((float)(centerXPaper + newPos[mg + 1].X * changeScaleX), 0, (float)(centerYPaper - newPos[mg + 1].Z * factorPointsFor1MeterY));

                                        if (before.Z <= MinValueRow && after.Z >= MinValueRow)
                                        {
                                            paperTopDepth = Mathes.projectionLineInPlane(lineNumbers, new List<Vector3>() { before, after });

                                            for (int j1 = 0; j1 < upBorehole.BoretrackMeasure.Count - 1; j1++)
                                            {
                                                if (upBorehole.BoretrackMeasure[j1].Z + upBorehole.Position.Z >= kk && upBorehole.BoretrackMeasure[j1 + 1].Z + upBorehole.Position.Z <= kk)
                                                {
                                                    Vector3 dist = upBorehole.BoretrackMeasure[j1] - upBorehole.BoretrackMeasure[j1 + 1];

                                                    positionTopDepth = upBorehole.BoretrackMeasure[j1 + 1] + upBorehole.Position + dist * (float)((kk - (upBorehole.BoretrackMeasure[j1 + 1].Z + upBorehole.Position.Z)) / (upBorehole.BoretrackMeasure[j1].Z + upBorehole.Position.Z - (upBorehole.BoretrackMeasure[j1 + 1].Z + upBorehole.Position.Z)));

                                                    foundTopDepth = true;
                                                }
                                            }

                                            break;
                                        }
                                    }
                                }
                                else
                                {

                                    Vector3 before = new Vector3((float)(centerXPaper + (allPointsHoleCollar[j] - center).X * changeScaleX), 0, (float)(centerYPaper - (allPointsHoleCollar[j] - center).Z * factorPointsFor1MeterY));
                                    Vector3 after = new Vector3((float)(centerXPaper + (allToePoints[j] - center).X * changeScaleX), 0, (float)(centerYPaper - (allToePoints[j] - center).Z * factorPointsFor1MeterY));

                                    if (before.Z <= MinValueRow && after.Z >= MinValueRow)
                                    {
                                        paperTopDepth = Mathes.projectionLineInPlane(lineNumbers, new List<Vector3>() { before, after });

                                        if (upBorehole.Position.Z >= kk && upBorehole.getToePosition().Z <= kk)
                                        {
                                            Vector3 dist = upBorehole.getToePosition() - upBorehole.Position;
                                            positionTopDepth = upBorehole.Position + dist * (float)((upBorehole.Position.Z - kk) / (upBorehole.Position.Z - upBorehole.getToePosition().Z));

                                            foundTopDepth = true;
                                        }
                                    }
                                }

                                if (downBorehole.BoretrackMeasure.Count > 2)
                                {
                                    List<Vector3> newPos2 = downBorehole.BoretrackMeasure.Select(x => allPointsHoleCollar[j + 1] + Mathes.getPointInNewBase(x, new List<Vector3>() { baseX, baseY, -baseZ }) - center).ToList();

                                    for (int mg2 = 0; mg2 < newPos2.Count - 1; mg2++)
                                    {
                                        Vector3 before1 = new Vector3((float)(centerXPaper + newPos2[mg2].X * changeScaleX), 0, (float)(centerYPaper - newPos2[mg2].Z * factorPointsFor1MeterY));
                                        Vector3 after1 = new Vector3((float)(centerXPaper + newPos2[mg2 + 1].X * changeScaleX), 0, (float)(centerYPaper - newPos2[mg2 + 1].Z * factorPointsFor1MeterY));

                                        if (before1.Z <= MinValueRow && after1.Z >= MinValueRow)
                                        {
                                            paperBotDepth = Mathes.projectionLineInPlane(lineNumbers, new List<Vector3>() { before1, after1 });

                                            for (int j2 = 0; j2 < downBorehole.BoretrackMeasure.Count - 1; j2++)
                                            {
                                                if (downBorehole.BoretrackMeasure[j2].Z + downBorehole.Position.Z >= kk && downBorehole.BoretrackMeasure[j2 + 1].Z + downBorehole.Position.Z <= kk)
                                                {
                                                    Vector3 dist = downBorehole.BoretrackMeasure[j2] - downBorehole.BoretrackMeasure[j2 + 1];

                                                    positionBotDepth = downBorehole.BoretrackMeasure[j2 + 1] + downBorehole.Position + dist * (float)((kk - (downBorehole.BoretrackMeasure[j2 + 1].Z + downBorehole.Position.Z)) / (downBorehole.BoretrackMeasure[j2].Z + downBorehole.Position.Z - (downBorehole.BoretrackMeasure[j2 + 1].Z + downBorehole.Position.Z)));

                                                    foundBotDepth = true;
                                                }
                                            }

                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    Vector3 before1 = new Vector3((float)(centerXPaper + (allPointsHoleCollar[j + 1] - center).X * changeScaleX), 0, (float)(centerYPaper - (allPointsHoleCollar[j + 1] - center).Z * factorPointsFor1MeterY));
                                    Vector3 after1 = new Vector3((float)(centerXPaper + (allToePoints[j + 1] - center).X * changeScaleX), 0, (float)(centerYPaper - (allToePoints[j + 1] - center).Z * factorPointsFor1MeterY));

                                    if (before1.Z <= MinValueRow && after1.Z >= MinValueRow)
                                    {
                                        paperBotDepth = Mathes.projectionLineInPlane(lineNumbers, new List<Vector3>() { before1, after1 });

                                        if (downBorehole.Position.Z >= kk && downBorehole.getToePosition().Z <= kk)
                                        {
                                            Vector3 dist = downBorehole.getToePosition() - downBorehole.Position;

                                            positionBotDepth = downBorehole.Position + dist * (float)((downBorehole.Position.Z - kk) / (downBorehole.Position.Z - downBorehole.getToePosition().Z));


                                            foundBotDepth = true;
                                        }
                                    }
                                }

                                // The stored label carries both paper crossing points, so the
                                // dotted line and the text can be drawn later.
                                if (foundTopDepth && foundBotDepth)
                                {
                                    double totalTxt = Vector3.Distance(positionTopDepth, positionBotDepth);
                                    Vector3 centerTxt = (paperTopDepth / 2 + paperBotDepth / 2);

                                    size = gfx.MeasureString(string.Format("{0:0.0}", (totalTxt * (isMetric ? 1 : meter2feet))), fontCalibri12Regular);
                                    allSegments[j].Add(new controlDrawString()
                                    {
                                        color = XBrushes.Black,
                                        fontName = "Calibri",
                                        fontSize = 9,
                                        heiCorrection = 0,
                                        limiteFont = 4,
                                        posX = centerTxt.X,
                                        posY = centerTxt.Z - 3,
                                        rectangleControl = new RectangleF((float)(centerTxt.X - size.Width / 2), (float)(centerTxt.Z - 3), (float)size.Width, (float)size.Height),
                                        text = string.Format("{0:0.0}", (totalTxt * (isMetric ? 1 : meter2feet))),
                                        widCorrection = -0.5f,
                                        limit1 = paperTopDepth,
                                        limit2 = paperBotDepth,
                                        lineColor = XColors.Black

                                    });
                                }
                            }

                            MinValueRow += 2 * factorPointsFor1MeterY;
                            k -= 2;
                            kk -= 2;
                        }

                        List<controlDrawString> allStuff = new List<controlDrawString>() { };
                        for (int mgc = 0; mgc < allSegments.Count; mgc++)
                        {
                            if (allSegments[mgc].Count > 0)
                            {

                                // Sorting and red and blue marking follow the same rules as in the
                                // row pass.
                                allSegments[mgc] = allSegments[mgc].OrderBy(x => x.limit1.Y).ToList();

                                if (allSegments[mgc].Count == 1)
                                {
                                    allStuff.AddRange(allSegments[mgc]);
                                    continue;
                                }

                                allSegments[mgc].First().color = XBrushes.Red;
                                allSegments[mgc].Last().color = XBrushes.Blue;
                                allSegments[mgc].First().lineColor = XColors.Red;
                                allSegments[mgc].Last().lineColor = XColors.Blue;
                                allStuff.AddRange(allSegments[mgc]);

                            }
                        }

                        for (int mhg = 0; mhg < allStuff.Count; mhg++)
                        {
                            lineAux = new XPen(allStuff[mhg].lineColor, 0.5) { DashStyle = XDashStyle.Dot };
                            gfx.DrawLine(lineAux, allStuff[mhg].limit1.X, allStuff[mhg].limit1.Z, allStuff[mhg].limit2.X, allStuff[mhg].limit2.Z);
                        }

                        controlDrawString.organizate(allStuff, gfx);
                        controlDrawString.paintIt(allStuff, gfx);


                        // drawToeInfo is called after the labels, once per prepared row that was
                        // drawn.
                        drawToeInfo(page);
                        #endregion


                        // The page for the next prepared row is opened here, and titled with that
                        // row's number, only when this row had at least two holes. Otherwise the
                        // next iteration opens its own page.
                        if (i < prepared.Count - 1)
                        {
                            if (!isPreview)
                            {
                                page = document.AddPage();
                                page.Size = myPdfSize;
                                gfx = XGraphics.FromPdfPage(page);
                                page.Orientation = PdfSharp.PageOrientation.Landscape;
                            }

                            drawHeadInfo(page, false);
                            actualPage++;

                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2, page.Width * 0.95, page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2);

                            gfx.DrawString("Prepared Row " + prepared[i + 1].number, fontCalibri12Bold, XBrushes.Black, page.Width * 0.05, actualLine - 3);



                            // dx and dy follow the new frame, so the next prepared row is scaled
                            // to it.
                            dx = (float)(page.Width * 0.9);
                            dy = (float)(page.Height * 0.96 - fontCalibri8Regular.GetHeight() * 2 - actualLine);
                        }
                    }
                }


            }
            catch (Exception error)
            {
                // Any exception thrown while drawing, such as an index running past a list end,
                // stops the remaining sets. The method still returns normally, so earlier pages
                // stay in the document.
                string a = error.Message;
            }
        }
    }
}
