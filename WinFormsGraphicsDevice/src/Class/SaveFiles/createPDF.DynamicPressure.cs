/*
 * Draws two report sections into a PDF with PdfSharp, working through state shared across the
 * partial class: the drawing context gfx, the vertical cursor actualLine, the page counter
 * actualPage, the document and the scratch variables text and size. drawDynamicPressure opens a
 * page, draws the common header with drawHeadInfo, then draws a table of non-Ghost boreholes
 * sorted by number, repeating the title and column headings whenever a row would run past the
 * bottom margin, and ends with drawToeInfo. auxDrawExtraDetsInfo closes the table on the current
 * page, draws its footer, opens a new page and draws only the heading row of a detonators table.
 * Every x position is a fraction of page.Width, so the layout scales with myPdfSize. Both methods
 * swallow any exception, leaving whatever was already drawn in place.
 */
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.General_Class;


namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        /// <summary>
        /// Draws the dynamic pressure table; the page argument is used only in preview mode,
        /// otherwise a fresh page replaces it before anything is drawn.
        /// </summary>
        private void drawDynamicPressure(PdfPage page)
        {
            // Any exception ends drawing silently at the point reached; pages already added stay
            // in the document.
            try
            {
                // Outside preview a new page is appended and gfx is rebound to it, so every later
                // draw call lands on that page; in preview the caller's page and gfx are drawn on
                // directly.
                if (!isPreview)
                {
                    page = document.AddPage();
                    page.Size = myPdfSize;
                    gfx = XGraphics.FromPdfPage(page);
                    page.Orientation = PdfSharp.PageOrientation.Portrait;
                }

                drawHeadInfo(page,false);

                text = "Dynamic Pressure";
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.05, actualLine);

                // The 3-point gap puts the title rule just below the title's baseline.
                actualLine += 3;
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                // The heading row is two text lines tall: the cursor moves to its bottom edge and
                // each vertical separator is drawn upward from there by two line heights. The
                // column edges are 0.05, 0.09, 0.2, 0.25, 0.6 and 0.95 of the width.
                actualLine += fontCalibri10Regular.GetHeight() * 2;

                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.09, actualLine, page.Width * 0.09, actualLine - 2 * fontCalibri10Regular.GetHeight());

                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.2, actualLine, page.Width * 0.2, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.25, actualLine, page.Width * 0.25, actualLine - 2 * fontCalibri10Regular.GetHeight());

                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.6, actualLine, page.Width * 0.6, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - 2 * fontCalibri10Regular.GetHeight());

                // Each heading is centred on its column midpoint, such as 0.07 = (0.05 + 0.09) /
                // 2, by subtracting half its measured width; the baseline sits half a line plus 3
                // points above the row bottom.
                size = gfx.MeasureString("Nr.", fontCalibri10Regular);
                gfx.DrawString("Nr.", fontCalibri10Regular, XBrushes.Black, page.Width * 0.07 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() / 2 - 3);

                size = gfx.MeasureString("Label", fontCalibri10Regular);
                gfx.DrawString("Label", fontCalibri10Regular, XBrushes.Black, page.Width * 0.145 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() / 2 - 3);

                // The narrow 0.2–0.25 column takes a two-line heading in the 8-point font, with
                // the first baseline one line above the row bottom and the second 4 points above
                // it.
                text = "Conflits";
                size = gfx.MeasureString(text, fontCalibri8Regular);
                gfx.DrawString(text, fontCalibri8Regular, XBrushes.Black, page.Width * 0.225 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);

                text = "Checked";
                size = gfx.MeasureString(text, fontCalibri8Regular);
                gfx.DrawString(text, fontCalibri8Regular, XBrushes.Black, page.Width * 0.225 - size.Width / 2, actualLine - 4);

                size = gfx.MeasureString("Name", fontCalibri10Regular);
                gfx.DrawString("Name", fontCalibri10Regular, XBrushes.Black, page.Width * 0.425 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() / 2 - 3);

                size = gfx.MeasureString("E-mail", fontCalibri10Regular);
                gfx.DrawString("E-mail", fontCalibri10Regular, XBrushes.Black, page.Width * 0.775 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() / 2 - 3);

                // Ghost boreholes are left out and the rest ordered by Number ascending; with an
                // empty result the loop is skipped and only the closing rule and toe info are
                // drawn.
                var table = Main.getTerrain().BoreholesList
                    .Where(x => x.Type != Borehole.typeOfBorehole.Ghost)
                    .OrderBy(x => x.Number).ToList();

                // Rows are drawn with their baseline near actualLine and their cell spanning one
                // line height above it, so one line of advance places the first row directly under
                // the heading row.
                actualLine += fontCalibri10Regular.GetHeight();

                // Counts rows on the current page for striping; it is reset on each new page so
                // every page starts with an unshaded row.
                int aux = 0;

                foreach (var hole in table)
                {
                    // Page-break test: the next row plus 3 points must stay above 96% of the page
                    // height less two line heights. For example, with a height of 842 and a line
                    // height of 12 the limit is 808.32 − 24 = 784.32, so a break happens once
                    // actualLine + 15 exceeds it.
                    if (actualLine + fontCalibri10Regular.GetHeight() + 3 > page.Height * 0.96 - fontCalibri10Regular.GetHeight() * 2)
                    {
                        aux = 0;
                        // Closes the table on the old page with a solid rule at the bottom of the
                        // last drawn row, which lies one line above the cursor.
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine - fontCalibri10Regular.GetHeight(), page.Width * 0.95, actualLine - fontCalibri10Regular.GetHeight());
                        actualPage++;
                        // In preview the page count is still raised, but the method returns at the
                        // first overflow, so the preview holds only the first page and drawToeInfo
                        // is skipped.
                        if (!isPreview)
                        {
                            page = document.AddPage();
                            page.Size = myPdfSize;
                            gfx = XGraphics.FromPdfPage(page);
                            page.Orientation = PdfSharp.PageOrientation.Portrait;
                        }
                        else
                            return;

                        drawHeadInfo(page,false);

                        text = "Dynamic Pressure";
                        text = Translation.getTranslation(text, Main);
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.05, actualLine);

                        actualLine += 3;

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                        actualLine += fontCalibri10Regular.GetHeight() * 2;

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.09, actualLine, page.Width * 0.09, actualLine - 2 * fontCalibri10Regular.GetHeight());

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.2, actualLine, page.Width * 0.2, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.25, actualLine, page.Width * 0.25, actualLine - 2 * fontCalibri10Regular.GetHeight());

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.6, actualLine, page.Width * 0.6, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - 2 * fontCalibri10Regular.GetHeight());

                        size = gfx.MeasureString("Nr.", fontCalibri10Regular);
                        gfx.DrawString("Nr.", fontCalibri10Regular, XBrushes.Black, page.Width * 0.07 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() / 2 - 3);

                        size = gfx.MeasureString("Label", fontCalibri10Regular);
                        gfx.DrawString("Label", fontCalibri10Regular, XBrushes.Black, page.Width * 0.145 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() / 2 - 3);

                        // Continuation pages label this column "Conflits Checked" / "(YES / NO)"
                        // in the 10-point font instead of the two-word 8-point heading used on the
                        // first page.
                        text = "Conflits Checked";
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.225 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);

                        text = "(YES / NO)";
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.225 - size.Width / 2, actualLine - 4);

                        size = gfx.MeasureString("Name", fontCalibri10Regular);
                        gfx.DrawString("Name", fontCalibri10Regular, XBrushes.Black, page.Width * 0.425 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() / 2 - 3);

                        size = gfx.MeasureString("E-mail", fontCalibri10Regular);
                        gfx.DrawString("E-mail", fontCalibri10Regular, XBrushes.Black, page.Width * 0.775 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() / 2 - 3);

                        actualLine += fontCalibri10Regular.GetHeight();
                    }

                    pen1.DashStyle = XDashStyle.Dot;
                    // Every second row on a page (aux 1, 3, 5 …) gets a near-opaque tinted fill
                    // across the full 0.9-width table; it is painted before the borders and text
                    // so they remain visible on top.
                    if (aux % 2 == 1)
                    {
                        gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(250, 230, 230, 250)), page.Width * 0.05, actualLine - fontCalibri10Regular.GetHeight(), page.Width * 0.9, fontCalibri10Regular.GetHeight());
                    }

                    // Row separators reach up two line heights, so each one also redraws the
                    // segment of the row above; the column edges match the heading row.
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - 2 * fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.09, actualLine, page.Width * 0.09, actualLine - 2 * fontCalibri10Regular.GetHeight());

                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.2, actualLine, page.Width * 0.2, actualLine - 2 * fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.25, actualLine, page.Width * 0.25, actualLine - 2 * fontCalibri10Regular.GetHeight());

                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.6, actualLine, page.Width * 0.6, actualLine - 2 * fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - 2 * fontCalibri10Regular.GetHeight());

                    // The "#,0" format adds group separators, so 1234 prints as "1,234" under a
                    // culture that uses commas; the separator follows the current culture.
                    size = gfx.MeasureString(string.Format("{0:#,0}", hole.Number), fontCalibri10Regular);
                    gfx.DrawString(string.Format("{0:#,0}", hole.Number), fontCalibri10Regular, XBrushes.Black, page.Width * 0.07 - size.Width / 2, actualLine - 3);

                    size = gfx.MeasureString(hole.Label, fontCalibri10Regular);
                    gfx.DrawString(hole.Label, fontCalibri10Regular, XBrushes.Black, page.Width * 0.145 - size.Width / 2, actualLine - 3);

                    // The boolean flag is printed as YES or NO in the narrow centre column.
                    size = gfx.MeasureString(hole.DynamicPressureChecked ? "YES" : "NO", fontCalibri10Regular);
                    gfx.DrawString(hole.DynamicPressureChecked ? "YES" : "NO", fontCalibri10Regular, XBrushes.Black, page.Width * 0.225 - size.Width / 2, actualLine - 3);

                    size = gfx.MeasureString(hole.UserName, fontCalibri10Regular);
                    gfx.DrawString(hole.UserName, fontCalibri10Regular, XBrushes.Black, page.Width * 0.425 - size.Width / 2, actualLine - 3);

                    size = gfx.MeasureString(hole.Login, fontCalibri10Regular);
                    gfx.DrawString(hole.Login, fontCalibri10Regular, XBrushes.Black, page.Width * 0.775 - size.Width / 2, actualLine - 3);

                    // A dashed rule marks the top of each row; for the first row on a page it
                    // falls on the heading's solid bottom line.
                    XPen rowPen = new XPen(XColors.Black, 0.5);
                    rowPen.DashStyle = XDashStyle.Dash;
                    gfx.DrawLine(rowPen, page.Width * 0.05, actualLine - fontCalibri10Regular.GetHeight(), page.Width * 0.95, actualLine - fontCalibri10Regular.GetHeight());
                    actualLine += fontCalibri10Regular.GetHeight();

                    aux++;
                }
                // After the loop the cursor sits one line below the last row, so this solid rule
                // closes the table at that row's bottom; with no rows it overlaps the heading's
                // bottom line.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine - fontCalibri10Regular.GetHeight(), page.Width * 0.95, actualLine - fontCalibri10Regular.GetHeight());
                // drawToeInfo receives the newest page, which may differ from the one the method
                // started on.
                drawToeInfo(page);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Ends the current page and starts the detonators table: the old page's closing rule and
        /// footer are drawn before page is reassigned, so they land on the outgoing page.
        /// </summary>
        private void auxDrawExtraDetsInfo(PdfPage page)
        {
            try
            {
                // The counter is raised before the footer is drawn, and the new page is added only
                // outside preview; in preview the header and headings are drawn again on the
                // passed page with the same gfx, and no early return happens.
                actualPage++;
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine - fontCalibri10Regular.GetHeight(), page.Width * 0.95, actualLine - fontCalibri10Regular.GetHeight());
                drawFooter(page, true);
                if (!isPreview)
                {
                    page = document.AddPage();
                    page.Size = myPdfSize;
                    gfx = XGraphics.FromPdfPage(page);
                    page.Orientation = PdfSharp.PageOrientation.Portrait;
                }

                drawHeadInfo(page, false);

                // The section title is drawn untranslated, while the column headings below pass
                // through Translation.getTranslation.
                text = "Detonators Information";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.05, actualLine);

                actualLine += 3;
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                // Same two-line heading layout as the pressure table, with column edges at 0.05,
                // 0.12, 0.32, 0.85 and 0.95 and headings centred at 0.085, 0.22, 0.585 and 0.9.
                actualLine += fontCalibri10Regular.GetHeight() * 2;

                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.12, actualLine, page.Width * 0.12, actualLine - 2 * fontCalibri10Regular.GetHeight());

                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.32, actualLine, page.Width * 0.32, actualLine - 2 * fontCalibri10Regular.GetHeight());

                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.85, actualLine, page.Width * 0.85, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - 2 * fontCalibri10Regular.GetHeight());

                size = gfx.MeasureString("Nr.", fontCalibri10Regular);
                gfx.DrawString("Nr.", fontCalibri10Regular, XBrushes.Black, page.Width * 0.085 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() / 2 - 3);

                text = Translation.getTranslation("Label", Main);
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.22 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() / 2 - 3);

                text = Translation.getTranslation("Detonator", Main);
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.585 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() / 2 - 3);

                // The unit suffix is added after translation, so only the word is translated and "
                // (ms)" always appears as written.
                text = Translation.getTranslation("Delay", Main) + " (ms)";
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.9 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() / 2 - 3);
            }
            catch
            {

            }
        }
    }
}
