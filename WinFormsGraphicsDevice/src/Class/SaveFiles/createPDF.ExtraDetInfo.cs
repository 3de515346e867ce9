/*
 * Draws a table of borehole detonator rows onto a PDF page, using drawing state shared across the
 * partial class: gfx, pen1, size, actualLine, isPreview and fontCalibri10Regular. Boreholes that
 * are not Ghost are taken in Number order. Each one gives up to four kinds of row: its inhole
 * detonator, extra detonators at position -1, one row per deck, and the extra detonators tied to
 * that deck. Before every row, a bottom limit is checked. On overflow a preview stops, and a full
 * render calls auxDrawExtraDetsInfo again and carries on. actualLine only ever grows, and every
 * row is drawn in the band just above it.
 */
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using Microsoft.Xna.Framework;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing.Printing;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using static WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole;
using static WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Connection;
using static WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        /// <summary>
        /// Writes into the page from the current actualLine and leaves actualLine just below the
        /// last row, so later drawing must start from there. Any exception ends the table silently,
        /// and rows already drawn stay on the page.
        /// </summary>
        private void drawExtraDetInfo(PdfPage page)
        {
            try
            {
                // Called once before any row. It is also called again at every overflow, so
                // anything it resets or draws is repeated there.
                auxDrawExtraDetsInfo(page);
                // Ghost boreholes are dropped and the rest are sorted by Number ascending. Rows
                // therefore follow borehole numbers, not the order of the terrain list.
                List<Borehole> allBoreholeInMapProperties = Main.getTerrain().BoreholesList.Where(x=> x.Type != typeOfBorehole.Ghost).OrderBy(x=> x.Number).ToList();
                // Moves down one font height so the first row's band (actualLine minus one height
                // up to actualLine) sits below what auxDrawExtraDetsInfo left.
                actualLine += fontCalibri10Regular.GetHeight();
                // Stripe parity, advanced once per borehole, so every row of one borehole gets the
                // same shading. It restarts at 0 after each overflow.
                int counterInterclockWise = 0;
                foreach (Borehole b in allBoreholeInMapProperties)
                {
                    // Overflow test repeated before every row. For example, with a page height of
                    // 842 and a font height of 12, the limit is 842*0.96 - 24 = 784.32. A row is
                    // refused once actualLine + 15 exceeds that, that is, once actualLine passes
                    // 769.32.
                    if (actualLine + fontCalibri10Regular.GetHeight() + 3 > page.Height * 0.96 - 2 * fontCalibri10Regular.GetHeight())
                    {
                        if (isPreview)
                        {
                            // In preview, the table simply ends at the first overflow, so the
                            // preview shows only the rows that fit.
                            return;
                        }
                        else
                        {
                            // Resetting parity here means the next row is unshaded, even in the
                            // middle of a borehole.
                            counterInterclockWise = 0;
                            auxDrawExtraDetsInfo(page);
                            actualLine += fontCalibri10Regular.GetHeight();
                        }
                    }
                    // Dotted style for the three inner column separators. It is set on the shared
                    // pen1 on each pass, so its earlier style does not matter here.
                    pen1.DashStyle = XDashStyle.Dot;
                    #region INHOLE DETONATOR 

                    // Row for the inhole detonator. It is drawn only when one exists, and its
                    // validity flag sits at index 0 of IsValidDetonatorAndCharge.
                    if (b.InholeDetonator != null)
                    {
                        if (actualLine + fontCalibri10Regular.GetHeight() + 3 > page.Height * 0.96 - 2 * fontCalibri10Regular.GetHeight())
                        {
                            if (isPreview)
                            {
                                return;
                            }
                            else
                            {
                                counterInterclockWise = 0;
                                auxDrawExtraDetsInfo(page);
                                actualLine += fontCalibri10Regular.GetHeight();
                            }
                        }
                        

                        // Boreholes at odd counter values get a light tinted band covering the
                        // row: from 5% to 95% of the width, and one font height up from
                        // actualLine.
                        if (counterInterclockWise % 2 == 1)
                            gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(250, 230, 230, 250)), page.Width * 0.05, (actualLine - fontCalibri10Regular.GetHeight()), page.Width * 0.9, fontCalibri10Regular.GetHeight());


                        // Column edges for this row at 5%, 12%, 32%, 85% and 95% of the page
                        // width. They give number, label, detonator and time columns. Each line
                        // reaches two heights up, so it overlaps the row above.
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(pen1, page.Width * 0.12, actualLine, page.Width * 0.12, actualLine - 2 * fontCalibri10Regular.GetHeight()); //separacao number/label
                        gfx.DrawLine(pen1, page.Width * 0.32, actualLine, page.Width * 0.32, actualLine - 2 * fontCalibri10Regular.GetHeight());//separacao label/detonador
                        gfx.DrawLine(pen1, page.Width * 0.85, actualLine, page.Width * 0.85, actualLine - 2 * fontCalibri10Regular.GetHeight());//separacao detonador/time
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - 2 * fontCalibri10Regular.GetHeight());

                        // "{0:#,0}" groups thousands, so 1234 prints as "1,234" in a comma
                        // culture. When the borehole has DecksAux entries, "/D1" marks this row as
                        // the first deck. The text is centred at 8.5% of the width.
                        size = gfx.MeasureString(string.Format("{0:#,0}", b.Number) + (b.DecksAux.Count > 0 ? "/D1" : ""), fontCalibri10Regular);
                        gfx.DrawString(string.Format("{0:#,0}", b.Number) + (b.DecksAux.Count > 0 ? "/D1" : ""), fontCalibri10Regular, XBrushes.Black, page.Width * 0.085 - size.Width / 2, actualLine - 3);

                        // An empty label prints as "-" so the column is never blank.
                        string BoreholeLabel = b.Label == "" ? "-" : b.Label;
                        size = gfx.MeasureString(BoreholeLabel, fontCalibri10Regular);
                        string originalText = BoreholeLabel;
                        int counterCharRemove = 1;
                        // Shortens the label one character at a time, adding "...", until its
                        // measured width drops below 22% of the page width. For example, "ABCDEFG"
                        // becomes "ABCDEF..." and then "ABCDE...". Each try is re-measured with
                        // the same font.
                        while (size.Width >= page.Width * 0.22)
                        {
                            BoreholeLabel = originalText.Substring(0, originalText.Length - counterCharRemove) + "...";
                            counterCharRemove++;
                            size = gfx.MeasureString(BoreholeLabel, fontCalibri10Regular);
                        }

                        // The label is centred at 22% of the width, the middle of the 12%–32%
                        // column.
                        gfx.DrawString(BoreholeLabel, fontCalibri10Regular, XBrushes.Black, page.Width * 0.22 - size.Width / 2, actualLine - 3);

                        size = gfx.MeasureString(b.InholeDetonator.Name, fontCalibri10Regular);
                        // The detonator column is left-aligned 10 points past the 32% separator.
                        // An invalid detonator or charge prints "-" in place of the name.
                        gfx.DrawString(b.IsValidDetonatorAndCharge.First() ? b.InholeDetonator.Name : "-", fontCalibri10Regular, XBrushes.Black, page.Width * 0.32 + 10, actualLine - 3);
                        double time = 0;
                        // A negative DetonatingTime is folded to -1, so the drawing step can test
                        // only for "< 0".
                        if (b.DetonatingTime < 0)
                        {
                            time = -1;
                        }
                        else
                        {
                            time = b.DetonatingTime;
                        }
                        // "-" is shown when the time is negative or the row is invalid. Otherwise
                        // the time is rounded to a whole number by "{0:0}", so 12.6 becomes "13".
                        // The text is centred at 90% of the width.
                        size = gfx.MeasureString(time < 0 || !b.IsValidDetonatorAndCharge.First() ? "-" : string.Format("{0:0}", time), fontCalibri10Regular);
                        gfx.DrawString(time < 0 || !b.IsValidDetonatorAndCharge.First() ? "-" : string.Format("{0:0}", time), fontCalibri10Regular, XBrushes.Black, page.Width * 0.9 - size.Width / 2, actualLine - 3);
                        

                        // Dashed rule across the top of this row's band (actualLine minus one
                        // height). Together, these rules separate consecutive rows.
                        XPen line = new XPen(XColors.Black, 0.5);
                        line.DashStyle = XDashStyle.Dash;
                        gfx.DrawLine(line, page.Width * 0.05, actualLine - fontCalibri10Regular.GetHeight(), page.Width * 0.95, actualLine - fontCalibri10Regular.GetHeight());
                        // Moves to the next row. Every row adds exactly one font height.
                        actualLine += fontCalibri10Regular.GetHeight();
                    }
                    #endregion
                    #region FOR EXTRA DETONATORS
                    // for extra detonators with position -1
                    if (b.ExtraDetonators.Any(x => x.position == -1))
                    {
                        // Extra detonators with position -1 are listed right after the inhole row,
                        // and before any deck. This happens even when there is no inhole
                        // detonator.
                        var extrasDetonators = b.ExtraDetonators.Where(x => x.position == -1).ToList();
                        for (int ex = 0; ex < extrasDetonators.Count; ex++)
                        {
                            // draw extra detonator data
                            if (actualLine + fontCalibri10Regular.GetHeight() + 3 > page.Height * 0.96 - 2 * fontCalibri10Regular.GetHeight())
                            {
                                if (isPreview)
                                {
                                    return;
                                }
                                else
                                {
                                    counterInterclockWise = 0;
                                    auxDrawExtraDetsInfo(page);
                                    actualLine += fontCalibri10Regular.GetHeight();
                                }
                            }
                            // Same stripe test as the inhole row, so extras share their borehole's
                            // shading.
                            if (counterInterclockWise % 2 == 1)
                                gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(250, 230, 230, 250)), page.Width * 0.05, (actualLine - fontCalibri10Regular.GetHeight()), page.Width * 0.9, fontCalibri10Regular.GetHeight());


                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - 2 * fontCalibri10Regular.GetHeight());  // left separation in detonator
                            gfx.DrawLine(pen1, page.Width * 0.12, actualLine, page.Width * 0.12, actualLine - 2 * fontCalibri10Regular.GetHeight());  //separacao number/label in detonator
                            gfx.DrawLine(pen1, page.Width * 0.32, actualLine, page.Width * 0.32, actualLine - 2 * fontCalibri10Regular.GetHeight());//separacao label/detonador in detonator
                            gfx.DrawLine(pen1, page.Width * 0.85, actualLine, page.Width * 0.85, actualLine - 2 * fontCalibri10Regular.GetHeight());//separacao detonador/time in detonator
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - 2 * fontCalibri10Regular.GetHeight()); // right separator

                            // Extra rows reuse the borehole number and the "/D1" marker of the
                            // first deck.
                            size = gfx.MeasureString(string.Format("{0:#,0}", b.Number) + (b.DecksAux.Count > 0 ? "/D1" : ""), fontCalibri10Regular);
                            gfx.DrawString(string.Format("{0:#,0}", b.Number) + (b.DecksAux.Count > 0 ? "/D1" : ""), fontCalibri10Regular, XBrushes.Black, page.Width * 0.085 - size.Width / 2, actualLine - 3);

                            string BoreholeLabel = b.Label == "" ? "-" : b.Label;
                            size = gfx.MeasureString(BoreholeLabel, fontCalibri10Regular);
                            string originalText = BoreholeLabel;
                            int counterCharRemove = 1;
                            while (size.Width >= page.Width * 0.22)
                            {
                                BoreholeLabel = originalText.Substring(0, originalText.Length - counterCharRemove) + "...";
                                counterCharRemove++;
                                size = gfx.MeasureString(BoreholeLabel, fontCalibri10Regular);
                            }

                            gfx.DrawString(BoreholeLabel, fontCalibri10Regular, XBrushes.Black, page.Width * 0.22 - size.Width / 2, actualLine - 3);

                            // The "(EXTRA) " prefix tells these rows apart from the main detonator
                            // of the same deck. No validity flag is checked here.
                            size = gfx.MeasureString("(EXTRA) " + extrasDetonators[ex].detonator.Name, fontCalibri10Regular);
                            gfx.DrawString("(EXTRA) " + extrasDetonators[ex].detonator.Name, fontCalibri10Regular, XBrushes.Black, page.Width * 0.32 + 10, actualLine - 3);

                            // An electronic extra uses its own TimeInhole. Any other extra is
                            // shifted from the borehole's firing time by its delay relative to the
                            // inhole detonator. For example, DetonatingTime 500, inhole delay 400
                            // and extra delay 450 give 500 - 400 + 450 = 550.
                            double timeExtra = 0;
                            if (b.DetonatingTime >= 0)
                            {
                                if(extrasDetonators[ex].detonator.TypeDetonator == typeOfDetonator.Electronic)
                                {
                                    timeExtra = extrasDetonators[ex].detonator.TimeInhole;
                                }
                                else
                                {
                                    if (b.InholeDetonator != null)
                                    {
                                        timeExtra = b.DetonatingTime - b.InholeDetonator.TimeInhole + extrasDetonators[ex].detonator.TimeInhole;
                                    }
                                    else
                                    {
                                        // With no inhole detonator, the extra's delay is added
                                        // straight on. For example, 500 + 25 = 525.
                                        timeExtra = b.DetonatingTime + extrasDetonators[ex].detonator.TimeInhole;
                                    }
                                }   
                            }
                            else
                            {
                                // A negative borehole time makes the extra's time print as "-" as
                                // well.
                                timeExtra = -1;
                            }
                            // Only the sign is checked here. Unlike the inhole and deck rows,
                            // validity flags do not blank the time.
                            size = gfx.MeasureString(timeExtra < 0 ? "-" : string.Format("{0:0}", timeExtra), fontCalibri10Regular);
                            gfx.DrawString(timeExtra < 0 ? "-" : string.Format("{0:0}", timeExtra), fontCalibri10Regular, XBrushes.Black, page.Width * 0.9 - size.Width / 2, actualLine - 3);

                            
                            XPen line2 = new XPen(XColors.Black, 0.5);
                            line2.DashStyle = XDashStyle.Dash;
                            gfx.DrawLine(line2, page.Width * 0.05, actualLine - fontCalibri10Regular.GetHeight(), page.Width * 0.95, actualLine - fontCalibri10Regular.GetHeight());
                            actualLine += fontCalibri10Regular.GetHeight();
                        }
                    }
                    #endregion
                    #region FOR ALL DECKS

                    // Rows for the entries of Deck. Deck[d] is labelled D(d+2), because D1 is the
                    // inhole row. Its validity flag is at index d+1.
                    for (int d = 0; d < b.Deck.Count; d++)
                    {
                        #region ALL DECKS
                        if (actualLine + fontCalibri10Regular.GetHeight() + 3 > page.Height * 0.96 - 2 * fontCalibri10Regular.GetHeight())
                        {
                            if (isPreview)
                            {
                                return;
                            }
                            else
                            {
                                counterInterclockWise = 0;
                                auxDrawExtraDetsInfo(page);
                                actualLine += fontCalibri10Regular.GetHeight();
                            }
                        }
                        if (counterInterclockWise % 2 == 1)
                            gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(250, 230, 230, 250)), page.Width * 0.05, (actualLine - fontCalibri10Regular.GetHeight()), page.Width * 0.9, fontCalibri10Regular.GetHeight());


                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - 2 * fontCalibri10Regular.GetHeight()); // left separation in deck
                        gfx.DrawLine(pen1, page.Width * 0.12, actualLine, page.Width * 0.12, actualLine - 2 * fontCalibri10Regular.GetHeight());  //separacao number/label in deck
                        gfx.DrawLine(pen1, page.Width * 0.32, actualLine, page.Width * 0.32, actualLine - 2 * fontCalibri10Regular.GetHeight());//separacao label/detonador in deck
                        gfx.DrawLine(pen1, page.Width * 0.85, actualLine, page.Width * 0.85, actualLine - 2 * fontCalibri10Regular.GetHeight());//separacao detonador/time in deck
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - 2 * fontCalibri10Regular.GetHeight()); // right separator

                        // The deck number is formatted like the borehole number, so Deck[0] of
                        // borehole 7 prints "7/D2".
                        size = gfx.MeasureString(string.Format("{0:#,0}", b.Number) + "/D" + string.Format("{0:#,0}", d + 2), fontCalibri10Regular);
                        gfx.DrawString(string.Format("{0:#,0}", b.Number) + "/D" + string.Format("{0:#,0}", d + 2), fontCalibri10Regular, XBrushes.Black, page.Width * 0.085 - size.Width / 2, actualLine - 3);

                        string BoreholeLabel = b.Label == "" ? "-" : b.Label;
                        size = gfx.MeasureString(BoreholeLabel, fontCalibri10Regular);
                        string originalText = BoreholeLabel;
                        int counterCharRemove = 1;
                        while (size.Width >= page.Width * 0.22)
                        {
                            BoreholeLabel = originalText.Substring(0, originalText.Length - counterCharRemove) + "...";
                            counterCharRemove++;
                            size = gfx.MeasureString(BoreholeLabel, fontCalibri10Regular);
                        }

                        gfx.DrawString(BoreholeLabel, fontCalibri10Regular, XBrushes.Black, page.Width * 0.22 - size.Width / 2, actualLine - 3);

                        // An invalid deck detonator or charge prints "-" in place of the name.
                        size = gfx.MeasureString(b.IsValidDetonatorAndCharge[d + 1] ? b.Deck[d].Detonator.Name : "-", fontCalibri10Regular);
                        gfx.DrawString(b.IsValidDetonatorAndCharge[d + 1] ? b.Deck[d].Detonator.Name : "-", fontCalibri10Regular, XBrushes.Black, page.Width * 0.32 + 10, actualLine - 3);
                        double time = 0;
                        // Same rule as the extras: a negative borehole time blanks the deck time.
                        // Otherwise an electronic deck detonator shows its TimeInhole, and any
                        // other shows the deck's own detonatingTime.
                        if (b.DetonatingTime >= 0)
                        {
                            if(b.Deck[d].Detonator.TypeDetonator == typeOfDetonator.Electronic)
                            {
                                time = b.Deck[d].Detonator.TimeInhole;
                            }
                            else
                            {
                                time = b.Deck[d].detonatingTime;
                            }
                        }
                        else
                        {
                            time = -1;
                        }
                        // As on the inhole row, both a negative time and an invalid flag give "-".
                        size = gfx.MeasureString(time < 0 || !b.IsValidDetonatorAndCharge[d + 1] ? "-" : string.Format("{0:0}", time), fontCalibri10Regular);
                        gfx.DrawString(time < 0 || !b.IsValidDetonatorAndCharge[d + 1] ? "-" : string.Format("{0:0}", time), fontCalibri10Regular, XBrushes.Black, page.Width * 0.9 - size.Width / 2, actualLine - 3);
                        



                        XPen line = new XPen(XColors.Black, 0.5);
                        line.DashStyle = XDashStyle.Dash;
                        gfx.DrawLine(line, page.Width * 0.05, actualLine - fontCalibri10Regular.GetHeight(), page.Width * 0.95, actualLine - fontCalibri10Regular.GetHeight());
                        actualLine += fontCalibri10Regular.GetHeight();
                        #endregion

                        // Extra detonators for a deck are matched by position counted from the far
                        // end of DecksAux. For example, with 3 DecksAux entries, d = 0 matches
                        // position 2 and d = 1 matches position 1.
                        int dexkPosChanged = b.DecksAux.Count - 1 - d;


                        // A deck's extras are printed directly below that deck's row and carry the
                        // same D label.
                        if (b.ExtraDetonators.Any(x => x.position == dexkPosChanged))
                        {
                            var extrasDetonators = b.ExtraDetonators.Where(x => x.position == dexkPosChanged).ToList();
                            for (int ex = 0; ex < extrasDetonators.Count; ex++)
                            {
                                // draw extra detonator data
                                if (actualLine + fontCalibri10Regular.GetHeight() + 3 > page.Height * 0.96 - 2 * fontCalibri10Regular.GetHeight())
                                {
                                    if (isPreview)
                                    {
                                        return;
                                    }
                                    else
                                    {
                                        counterInterclockWise = 0;
                                        auxDrawExtraDetsInfo(page);
                                        actualLine += fontCalibri10Regular.GetHeight();
                                    }
                                }
                                if (counterInterclockWise % 2 == 1)
                                    gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(250, 230, 230, 250)), page.Width * 0.05, (actualLine - fontCalibri10Regular.GetHeight()), page.Width * 0.9, fontCalibri10Regular.GetHeight());


                                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - 2 * fontCalibri10Regular.GetHeight());  // left separation in detonator
                                gfx.DrawLine(pen1, page.Width * 0.12, actualLine, page.Width * 0.12, actualLine - 2 * fontCalibri10Regular.GetHeight());  //separacao number/label in detonator
                                gfx.DrawLine(pen1, page.Width * 0.32, actualLine, page.Width * 0.32, actualLine - 2 * fontCalibri10Regular.GetHeight());//separacao label/detonador in detonator
                                gfx.DrawLine(pen1, page.Width * 0.85, actualLine, page.Width * 0.85, actualLine - 2 * fontCalibri10Regular.GetHeight());//separacao detonador/time in detonator
                                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - 2 * fontCalibri10Regular.GetHeight()); // right separator

                                size = gfx.MeasureString(string.Format("{0:#,0}", b.Number) + "/D" + string.Format("{0:#,0}", d + 2), fontCalibri10Regular);
                                gfx.DrawString(string.Format("{0:#,0}", b.Number) + "/D" + string.Format("{0:#,0}", d + 2), fontCalibri10Regular, XBrushes.Black, page.Width * 0.085 - size.Width / 2, actualLine - 3);

                                 // These reuse the label variables declared for the deck row
                                 // above, and start fresh for each extra.
                                 BoreholeLabel = b.Label == "" ? "-" : b.Label;
                                size = gfx.MeasureString(BoreholeLabel, fontCalibri10Regular);
                                 originalText = BoreholeLabel;
                                 counterCharRemove = 1;
                                while (size.Width >= page.Width * 0.22)
                                {
                                    BoreholeLabel = originalText.Substring(0, originalText.Length - counterCharRemove) + "...";
                                    counterCharRemove++;
                                    size = gfx.MeasureString(BoreholeLabel, fontCalibri10Regular);
                                }

                                gfx.DrawString(BoreholeLabel, fontCalibri10Regular, XBrushes.Black, page.Width * 0.22 - size.Width / 2, actualLine - 3);

                                size = gfx.MeasureString("(EXTRA) " + extrasDetonators[ex].detonator.Name, fontCalibri10Regular);
                                gfx.DrawString("(EXTRA) " + extrasDetonators[ex].detonator.Name, fontCalibri10Regular, XBrushes.Black, page.Width * 0.32 + 10, actualLine - 3);

                                // time is reused from the deck row and reset here. A
                                // non-electronic extra is offset from the deck's firing time by
                                // its delay relative to the deck's detonator. For example, deck
                                // time 300, deck delay 200 and extra delay 225 give 325.
                                time = 0;
                                if (b.DetonatingTime >= 0)
                                {
                                    if (extrasDetonators[ex].detonator.TypeDetonator == typeOfDetonator.Electronic)
                                    {
                                        time = extrasDetonators[ex].detonator.TimeInhole;
                                    }
                                    else
                                    {
                                        time = b.Deck[d].detonatingTime - b.Deck[d].Detonator.TimeInhole + extrasDetonators[ex].detonator.TimeInhole;
                                    }
                                }
                                else
                                {
                                    time = -1;
                                }
                                // As with the position -1 extras, only a negative time prints "-".
                                size = gfx.MeasureString(time < 0 ? "-" : string.Format("{0:0}", time), fontCalibri10Regular);
                                gfx.DrawString(time < 0 ? "-" : string.Format("{0:0}", time), fontCalibri10Regular, XBrushes.Black, page.Width * 0.9 - size.Width / 2, actualLine - 3);

                                



                                XPen line2 = new XPen(XColors.Black, 0.5);
                                line2.DashStyle = XDashStyle.Dash;
                                gfx.DrawLine(line2, page.Width * 0.05, actualLine - fontCalibri10Regular.GetHeight(), page.Width * 0.95, actualLine - fontCalibri10Regular.GetHeight());
                                actualLine += fontCalibri10Regular.GetHeight();
                            }
                        }
                    }
                    #endregion
                    // Advanced after all of a borehole's rows, so a borehole with no inhole
                    // detonator, extras or decks draws nothing but still flips the shading of the
                    // next one.
                    counterInterclockWise++;
                }
                // Closing rule along the bottom of the last row drawn. That row ends one font
                // height above actualLine, because of the advance after each row.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, (actualLine - fontCalibri10Regular.GetHeight()), page.Width * 0.95, (actualLine - fontCalibri10Regular.GetHeight()));
            }
            catch(Exception)
            {

            }
        }
    }
}
