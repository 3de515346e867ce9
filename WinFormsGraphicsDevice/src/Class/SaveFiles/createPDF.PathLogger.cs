/*
 * Draws a "Path Logger" table into the PDF, with one row per valid detonator in each labelled path
 * of the edit path. It collects the distinct non-empty path labels from the edit path's
 * connections and gathers the boreholes joined under each label, ordered by OrderPath. Each
 * borehole becomes a base row followed by deck rows, so order counts across the whole path while
 * the dets count restarts for each hole. Drawing uses state kept on the partial class: gfx,
 * actualLine, actualPage, text, size, the fonts and pen1. When a row would cross the bottom
 * margin, a new page is added, the head info and table header are redrawn, and drawing goes on.
 * Any exception ends drawing without being reported.
 */
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        /// <summary>
        /// Draws the whole table starting at the current actualLine on the given page. Rows are
        /// drawn upward from actualLine, so each row occupies the band from actualLine minus one
        /// font height to actualLine, and actualLine then moves down one font height.
        /// </summary>
        private void drawPathLogger(PdfPage page)
        {
            try
            {
                // prepareAll is wrapped separately so that a failure there is ignored and the
                // table is still drawn from whatever connection data exists.
                try
                {
                    if (Main.EditPath != null)
                    {
                        Main.EditPath.prepareAll();
                    }
                }
                catch { }

                // The title baseline sits at actualLine, with a left margin of 5% of the page
                // width; the table header is drawn below it.
                text = "Path Logger";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * (0.05), actualLine);
                // A 3-point gap separates the title baseline from the header's top rule.
                actualLine += 3;

                //Header
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * (0.05), actualLine, page.Width * .95, actualLine);
                // The header band is two regular font heights tall; actualLine now marks its
                // bottom rule, and the vertical separators are drawn upward from there.
                actualLine += fontCalibri10Regular.GetHeight() * 2;
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * (0.05), actualLine, page.Width * .95, actualLine);
                // Separators at 5%, 15%, 25%, ... 75% and 95% of the width make eight columns; the
                // last column, Comments, spans 75% to 95%, which is why its title is centred at
                // 85% rather than on a 10% step.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * (0.05), actualLine, page.Width * .05, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * (0.15), actualLine, page.Width * .15, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * (0.25), actualLine, page.Width * .25, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * (0.35), actualLine, page.Width * .35, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * (0.45), actualLine, page.Width * .45, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * (0.55), actualLine, page.Width * .55, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * (0.65), actualLine, page.Width * .65, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * (0.75), actualLine, page.Width * .75, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * (0.95), actualLine, page.Width * .95, actualLine - 2 * fontCalibri10Regular.GetHeight());
                //Collumn Titles
                text = WinFormsGraphicsDevice.Class.General_Class.Translation.getTranslation("Path", Main);
                size = gfx.MeasureString(text, fontCalibri10Regular);
                // Each title is centred on its column midpoint by subtracting half its measured
                // width. The baseline sits half a font height plus 3 points above the header
                // bottom; for example, with a font height of 12 the baseline is at actualLine - 9.
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * (0.10) - size.Width / 2, actualLine - (fontCalibri10Regular.GetHeight() / 2) - 3);
                text = WinFormsGraphicsDevice.Class.General_Class.Translation.getTranslation("Order", Main);
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * (0.20) - size.Width / 2, actualLine - (fontCalibri10Regular.GetHeight() / 2) - 3);
                text = WinFormsGraphicsDevice.Class.General_Class.Translation.getTranslation("Hole", Main);
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * (0.30) - size.Width / 2, actualLine - (fontCalibri10Regular.GetHeight() / 2) - 3);
                text = WinFormsGraphicsDevice.Class.General_Class.Translation.getTranslation("#Dets", Main);
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * (0.40) - size.Width / 2, actualLine - (fontCalibri10Regular.GetHeight() / 2) - 3);
                text = WinFormsGraphicsDevice.Class.General_Class.Translation.getTranslation("Delay (ms)", Main);
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * (0.50) - size.Width / 2, actualLine - (fontCalibri10Regular.GetHeight() / 2) - 3);
                text = WinFormsGraphicsDevice.Class.General_Class.Translation.getTranslation("Checked", Main);
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * (0.60) - size.Width / 2, actualLine - (fontCalibri10Regular.GetHeight() / 2) - 3);
                text = WinFormsGraphicsDevice.Class.General_Class.Translation.getTranslation("Verify", Main);
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * (0.70) - size.Width / 2, actualLine - (fontCalibri10Regular.GetHeight() / 2) - 3);
                text = WinFormsGraphicsDevice.Class.General_Class.Translation.getTranslation("Comments", Main);
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * (0.85) - size.Width / 2, actualLine - (fontCalibri10Regular.GetHeight() / 2) - 3);




                var myValidBoreholes = Main.getTerrain().BoreholesList.Where(x => x.Type != Elements_Class.Borehole.Borehole.typeOfBorehole.Ghost).OrderBy(x => x.Number).ToList();
                // One row height is added so the first data row's band lies directly below the
                // header, because rows are drawn upward from actualLine.
                actualLine += fontCalibri10Regular.GetHeight();

                // j counts the rows drawn on the current page and drives the alternating shading;
                // it is reset on each page break so shading restarts on every page.
                int j = 0;
                // With no edit path the label list is empty, so no rows are drawn and only the
                // closing rule and toe info follow. Distinct keeps one entry per label, so each
                // path is listed once.
                List<string> allPathes = Main.EditPath != null ? Main.EditPath.Connections.Select(x => x.PathLabel).Distinct().ToList() : new List<string>(); // pathes labels only
                allPathes = allPathes.Where(x => !string.IsNullOrEmpty(x)).ToList(); // remove nulls and "" empty strings
                if (allPathes.Count > 0)
                {
                    // The sort uses only the first character, and OrderBy is stable, so labels
                    // sharing a first letter keep their existing relative order. For example, "B",
                    // "A2", "A1" becomes "A2", "A1", "B".
                    allPathes = allPathes.OrderBy(x => x.ToCharArray()[0]).ToList(); //sort in order A,B,C...etc
                }

                //Sequence
                for (int i = 0; i < allPathes.Count; i++)
                {
                    // This is the set of boreholes connected under the current label.
                    List<Elements_Class.Borehole.Borehole> boreholesInPath = new List<Borehole>();
                    // Both ends of every matching connection are added; Distinct then drops
                    // boreholes that appear in more than one connection, and OrderBy(OrderPath)
                    // sets the sequence in which the holes are listed.
                    boreholesInPath.AddRange(Main.EditPath.Connections.Where(p => p.PathLabel == allPathes[i]).Select(x => x.b1).ToList());
                    boreholesInPath.AddRange(Main.EditPath.Connections.Where(p => p.PathLabel == allPathes[i]).Select(x => x.b2).ToList());
                    //Taking Boreholes that exist in that path
                    boreholesInPath = boreholesInPath.Distinct().OrderBy(x => x.OrderPath).ToList();
                    //Ordering Holes in that path 

                    int order = 1; // order in path
                    // These are the rows for the current path only. They are built completely
                    // before drawing, so page breaks can occur in the middle of a path.
                    List<createPDF.pathLoggerStruc> loggerInfoPath = new List<pathLoggerStruc>();
                    for (int j1 = 0; j1 < boreholesInPath.Count; j1++)
                    {
                        // numberDets restarts at 1 for each borehole, while order keeps counting
                        // across the path. For example, hole 5 with a valid base and first deck
                        // gives (order 1, dets 1) and (order 2, dets 2); a following hole 7 with
                        // only a base gives (order 3, dets 1).
                        int numberDets = 1;
                        // Index 0 of IsValidDetonatorAndCharge is the base and index j2+1 is deck
                        // j2, so the array needs at least Deck.Count + 1 entries. A shorter array
                        // throws, and the outer catch then ends the whole table.
                        if (boreholesInPath[j1].IsValidDetonatorAndCharge[0])
                        {// base
                            // The delay is cast to int, which truncates toward zero; a detonating
                            // time of 25.7 becomes 25.
                            loggerInfoPath.Add(new createPDF.pathLoggerStruc { path = allPathes[i], order = order, holeNumber = boreholesInPath[j1].Number, numberDets = numberDets, delay = (int)(boreholesInPath[j1].DetonatingTime) });
                            numberDets++;
                            order++;
                        }
                        // Decks are visited in list order after the base, so deck rows always
                        // follow the base row of the same hole.
                        for (int j2 = 0; j2 < boreholesInPath[j1].Deck.Count; j2++)
                        {
                            if (boreholesInPath[j1].IsValidDetonatorAndCharge[j2 + 1])//deck x
                            {
                                // A deck row takes its delay from the deck's own detonatingTime
                                // rather than from the borehole's.
                                deck myDeck = boreholesInPath[j1].Deck[j2];
                                loggerInfoPath.Add(new createPDF.pathLoggerStruc { path = allPathes[i], order = order, holeNumber = boreholesInPath[j1].Number, numberDets = numberDets, delay = (int)myDeck.detonatingTime });
                                numberDets++;
                                order++;
                            }
                        }
                    }

                    for (int j2 = 0; j2 < loggerInfoPath.Count; j2++)
                    {
                        // A page break happens when the next row plus 3 points would pass 96% of
                        // the page height minus two font heights. For example, with a height of
                        // 842 and a font height of 12 the limit is 808.32 - 24 = 784.32, so the
                        // break occurs when actualLine + 15 exceeds it.
                        if (actualLine + fontCalibri10Regular.GetHeight() + 3 > page.Height * (0.96) - fontCalibri10Regular.GetHeight() * 2)
                        {
                            // Shading restarts on the new page, so the first row there is
                            // unshaded.
                            j = 0;

                            // A solid rule at the top of the pending row's band closes the table
                            // on the old page, along the bottom of the last row drawn.
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * (0.05), actualLine - fontCalibri10Regular.GetHeight(), page.Width * .95, actualLine - fontCalibri10Regular.GetHeight());
                            actualPage++;
                            // The new page takes the same size and portrait orientation. gfx is
                            // replaced, so all later drawing, including drawToeInfo at the end,
                            // goes to the newest page.
                            page = document.AddPage();
                            page.Size = myPdfSize;
                            gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(page);
                            page.Orientation = PdfSharp.PageOrientation.Portrait;
                            // actualLine is not reset in this method, so the repeated title is
                            // placed wherever actualLine stands after drawHeadInfo returns.
                            drawHeadInfo(page, false);

                            // The title and header repeat the first page's layout exactly, so any
                            // column change must be made in both places.
                            text = "Path Logger";
                            size = gfx.MeasureString(text, fontCalibri10Bold);
                            gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * (0.05), actualLine);
                            actualLine += 3;
                            //Header
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * (0.05), actualLine, page.Width * .95, actualLine);
                            actualLine += fontCalibri10Regular.GetHeight() * 2;
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * (0.05), actualLine, page.Width * .95, actualLine);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * (0.05), actualLine, page.Width * .05, actualLine - 2 * fontCalibri10Regular.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * (0.15), actualLine, page.Width * .15, actualLine - 2 * fontCalibri10Regular.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * (0.25), actualLine, page.Width * .25, actualLine - 2 * fontCalibri10Regular.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * (0.35), actualLine, page.Width * .35, actualLine - 2 * fontCalibri10Regular.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * (0.45), actualLine, page.Width * .45, actualLine - 2 * fontCalibri10Regular.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * (0.55), actualLine, page.Width * .55, actualLine - 2 * fontCalibri10Regular.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * (0.65), actualLine, page.Width * .65, actualLine - 2 * fontCalibri10Regular.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * (0.75), actualLine, page.Width * .75, actualLine - 2 * fontCalibri10Regular.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * (0.95), actualLine, page.Width * .95, actualLine - 2 * fontCalibri10Regular.GetHeight());
                            //Collumn Titles
                            text = WinFormsGraphicsDevice.Class.General_Class.Translation.getTranslation("Path", Main);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                            gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * (0.10) - size.Width / 2, actualLine - (fontCalibri10Regular.GetHeight() / 2) - 3);
                            text = WinFormsGraphicsDevice.Class.General_Class.Translation.getTranslation("Order", Main);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                            gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * (0.20) - size.Width / 2, actualLine - (fontCalibri10Regular.GetHeight() / 2) - 3);
                            text = WinFormsGraphicsDevice.Class.General_Class.Translation.getTranslation("Hole", Main);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                            gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * (0.30) - size.Width / 2, actualLine - (fontCalibri10Regular.GetHeight() / 2) - 3);
                            text = WinFormsGraphicsDevice.Class.General_Class.Translation.getTranslation("#Dets", Main);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                            gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * (0.40) - size.Width / 2, actualLine - (fontCalibri10Regular.GetHeight() / 2) - 3);
                            text = WinFormsGraphicsDevice.Class.General_Class.Translation.getTranslation("Delay (ms)", Main);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                            gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * (0.50) - size.Width / 2, actualLine - (fontCalibri10Regular.GetHeight() / 2) - 3);
                            text = WinFormsGraphicsDevice.Class.General_Class.Translation.getTranslation("Checked", Main);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                            gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * (0.60) - size.Width / 2, actualLine - (fontCalibri10Regular.GetHeight() / 2) - 3);
                            text = WinFormsGraphicsDevice.Class.General_Class.Translation.getTranslation("Verify", Main);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                            gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * (0.70) - size.Width / 2, actualLine - (fontCalibri10Regular.GetHeight() / 2) - 3);
                            text = WinFormsGraphicsDevice.Class.General_Class.Translation.getTranslation("Comments", Main);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                            gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * (0.85) - size.Width / 2, actualLine - (fontCalibri10Regular.GetHeight() / 2) - 3);

                            // This advance matches the one on the first page and puts the first
                            // row on the new page directly under its header.
                            actualLine += fontCalibri10Regular.GetHeight();
                        }
                        // Interior column separators use pen1 dotted, while the outer left and
                        // right borders are drawn solid.
                        pen1.DashStyle = PdfSharp.Drawing.XDashStyle.Dot;
                        // Odd-numbered rows on a page get a light, nearly opaque fill (alpha 250)
                        // covering the row band from actualLine minus one font height to
                        // actualLine across 90% of the width.
                        if (j % 2 == 1)
                        {
                            gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(250, 230, 230, 250)),
                                page.Width * (0.05), actualLine - fontCalibri10Regular.GetHeight(), page.Width * (0.9), fontCalibri10Regular.GetHeight());
                        }
                        // The vertical lines run two font heights upward from the row bottom, so
                        // they also cover the previous row's separators.
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * (0.05), actualLine, page.Width * (0.05), actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(pen1, page.Width * (0.15), actualLine, page.Width * .15, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(pen1, page.Width * (0.25), actualLine, page.Width * .25, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(pen1, page.Width * (0.35), actualLine, page.Width * .35, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(pen1, page.Width * (0.45), actualLine, page.Width * .45, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(pen1, page.Width * (0.55), actualLine, page.Width * .55, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(pen1, page.Width * (0.65), actualLine, page.Width * .65, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(pen1, page.Width * (0.75), actualLine, page.Width * .75, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * (0.95), actualLine, page.Width * .95, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        // Cell values are centred on the same column midpoints as the titles, with
                        // the baseline 3 points above the row bottom.
                        size = gfx.MeasureString(loggerInfoPath[j2].path.ToString(), fontCalibri10Regular);
                        gfx.DrawString(loggerInfoPath[j2].path.ToString(), fontCalibri10Regular, XBrushes.Black, page.Width * (0.10) - size.Width / 2, actualLine - 3);
                        size = gfx.MeasureString(loggerInfoPath[j2].order.ToString(), fontCalibri10Regular);
                        gfx.DrawString(loggerInfoPath[j2].order.ToString(), fontCalibri10Regular, XBrushes.Black, page.Width * (0.20) - size.Width / 2, actualLine - 3);
                        size = gfx.MeasureString(loggerInfoPath[j2].holeNumber.ToString(), fontCalibri10Regular);
                        gfx.DrawString(loggerInfoPath[j2].holeNumber.ToString(), fontCalibri10Regular, XBrushes.Black, page.Width * (0.30) - size.Width / 2, actualLine - 3);
                        size = gfx.MeasureString(loggerInfoPath[j2].numberDets.ToString(), fontCalibri10Regular);
                        gfx.DrawString(loggerInfoPath[j2].numberDets.ToString(), fontCalibri10Regular, XBrushes.Black, page.Width * (0.40) - size.Width / 2, actualLine - 3);
                        size = gfx.MeasureString(loggerInfoPath[j2].delay.ToString(), fontCalibri10Regular);
                        // A negative delay leaves the Delay cell blank; the measurement taken just
                        // before it is then not used.
                        if (loggerInfoPath[j2].delay >= 0)
                        {
                            gfx.DrawString(loggerInfoPath[j2].delay.ToString(), fontCalibri10Regular, XBrushes.Black, page.Width * (0.50) - size.Width / 2, actualLine - 3);
                        }
                        // A dashed horizontal rule along the top of the row separates it from the
                        // row above.
                        XPen pen2 = new XPen(XColors.Black, 0.5);
                        pen2.DashStyle = PdfSharp.Drawing.XDashStyle.Dash;
                        gfx.DrawLine(pen2, page.Width * (0.05), actualLine - fontCalibri10Regular.GetHeight(), page.Width * .95, actualLine - fontCalibri10Regular.GetHeight());
                        // Moving down one row height and counting the row keeps the page-break
                        // test and the shading in step.
                        actualLine += fontCalibri10Regular.GetHeight();
                        j++;
                    }
                }
                // This solid rule along the top of the next unused row position closes the table
                // under its last row. With no rows at all, it falls on the header's bottom rule.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * (0.05), actualLine - fontCalibri10Regular.GetHeight(), page.Width * .95, actualLine - fontCalibri10Regular.GetHeight());
                // Toe info is drawn on the current page, which is the last one added if any page
                // break occurred.
                drawToeInfo(page);
            }
            catch (Exception ex1) { }
        }
    }
}
