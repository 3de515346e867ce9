/*
 * Draws the multi-page "Borehole Information" table of a PDF report with PDFsharp: one main row
 * per non-ghost borehole, followed by one row per charge deck. Each main row merges the borehole's
 * stored explosive quantities with its manually entered charges and reports bulk and cartridge
 * amounts, the total, the geometry, the charge rule and wrapped comments. Deck rows spread each
 * entered charge over the decks in proportion to deck charge length. The partial class's fields
 * (gfx, document, the actualLine and actualPage cursors, the fonts, isPreview, isMetric, the
 * conversion factors) are shared state that every drawing step reads and moves forward. Whenever a
 * row would cross the bottom margin, the code starts a new landscape page and repeats the header,
 * except in preview, where drawing stops on the first page.
 */
using TellaRio;
using DevComponents.DotNetBar;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        /// <summary>
        /// Expects to be called while the previous section's page is still open, because it draws
        /// that page's footer first. The page parameter is reassigned locally every time a new page
        /// is added, so the caller's reference is not updated. drawToeInfo at the end receives
        /// whichever page is current at that point.
        /// </summary>
        private void drawBoreholesInfo(PdfPage page)
        {
            try
            {
                // Finishes the page that the previous section filled and advances the page
                // counter, so the table always begins on a fresh page number.
                drawFooter(page, true);
                actualPage++;

                // In preview no page is added and drawing continues on the page that was passed
                // in. In a real export a new page and a new XGraphics are created, and every later
                // call draws through the replaced gfx field.
                if (!isPreview)
                {
                    page = document.AddPage();
                    page.Size = myPdfSize;
                    gfx = XGraphics.FromPdfPage(page);
                    page.Orientation = PdfSharp.PageOrientation.Landscape;
                }

                // Draws the report heading block before the table title. The title and header
                // below are placed at whatever actualLine holds after this call.
                drawHeadInfo(page, false);

                // The section title is translated at run time, so its drawn width varies by
                // language; it is anchored on the left margin at 5% of the page width.
                text = "Borehole Information";
                text = Translation.getTranslation(text, Main);

                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.05, actualLine);

                // This legend maps the integer printed after each stemming value (bh.StemType cast
                // to int) to a fill type. It is right-aligned so that its end meets the right
                // table border at 95% of the page width.
                text = "* (0)air (1)water (2)gravel (3)cuttings (4)airbag (5)paraplug";
                text = Translation.getTranslation(text, Main);

                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.95 - size.Width, actualLine);

                // actualLine is a baseline position, so it moves down 3 points to let the top
                // table border clear the descenders of the title and legend.
                actualLine += 3;

                // The header band is two font heights tall and lies between this top border and
                // the bottom border drawn next. Two-line headings (name over unit) fit in it, and
                // one-line headings are centred vertically.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                actualLine += fontCalibri10Regular.GetHeight() * 2;
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                // Eleven vertical borders divide the table at these fractions of the page width.
                // Each column's text is centred on the midpoint of its two borders, for example
                // (0.09 + 0.24) / 2 = 0.165 for Bulk and (0.73 + 0.95) / 2 = 0.84 for Comments.
                // Moving a border means moving that column's centre values in every block below as
                // well.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.09, actualLine, page.Width * 0.09, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.24, actualLine, page.Width * 0.24, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.39, actualLine, page.Width * 0.39, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.45, actualLine, page.Width * 0.45, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.51, actualLine, page.Width * 0.51, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.57, actualLine, page.Width * 0.57, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.63, actualLine, page.Width * 0.63, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.69, actualLine, page.Width * 0.69, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.73, actualLine, page.Width * 0.73, actualLine - 2 * fontCalibri10Regular.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - 2 * fontCalibri10Regular.GetHeight());

                // Centring works by subtracting half the measured width from the column midpoint.
                // A one-line heading sits at actualLine - height/2 - 3, which is halfway up the
                // two-line band.
                size = gfx.MeasureString("Nr.", fontCalibri10Regular);
                gfx.DrawString("Nr.", fontCalibri10Regular, XBrushes.Black, page.Width * 0.07 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() / 2 - 3);

                // Two-line headings put the translated name on the upper line (baseline actualLine
                // - height - 3) and the unit on the lower line (baseline actualLine - 4). The unit
                // switches between metric and imperial with isMetric.
                text = Translation.getTranslation("Bulk", Main);
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.165 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);
                size = gfx.MeasureString("Exp. " + (isMetric ? "(Kg)" : "(Lb)"), fontCalibri10Regular);
                gfx.DrawString("Exp. " + (isMetric ? "(Kg)" : "(Lb)"), fontCalibri10Regular, XBrushes.Black, page.Width * 0.165 - size.Width / 2, actualLine - 4);

                text = Translation.getTranslation("Cartridge", Main);
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.315 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);
                size = gfx.MeasureString("Exp. " + (isMetric ? "(Kg)" : "(Lb)"), fontCalibri10Regular);
                gfx.DrawString("Exp. " + (isMetric ? "(Kg)" : "(Lb)"), fontCalibri10Regular, XBrushes.Black, page.Width * 0.315 - size.Width / 2, actualLine - 4);

                text = Translation.getTranslation("Total", Main);
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.42 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);
                size = gfx.MeasureString("Exp. " + (isMetric ? "(Kg)" : "(Lb)"), fontCalibri10Regular);
                gfx.DrawString("Exp. " + (isMetric ? "(Kg)" : "(Lb)"), fontCalibri10Regular, XBrushes.Black, page.Width * 0.42 - size.Width / 2, actualLine - 4);

                text = Translation.getTranslation("Diameter", Main);
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.48 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);
                size = gfx.MeasureString((isMetric ? "(mm)" : "(in)"), fontCalibri10Regular);
                gfx.DrawString((isMetric ? "(mm)" : "(in)"), fontCalibri10Regular, XBrushes.Black, page.Width * 0.48 - size.Width / 2, actualLine - 4);

                // Depth has room for only one heading line, so the translated word and its unit
                // are joined into a single string and centred vertically like "Nr.".
                text = Translation.getTranslation("Depth", Main) + " ";
                size = gfx.MeasureString(text + (isMetric ? "(m)" : "(ft)"), fontCalibri10Regular);
                gfx.DrawString(text + (isMetric ? "(m)" : "(ft)"), fontCalibri10Regular, XBrushes.Black, page.Width * 0.54 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() / 2 - 3);
                // The asterisk on this heading points to the legend on the title line, which
                // explains the code printed in brackets after each stemming value.
                text = Translation.getTranslation("Stemming*", Main);
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.6 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);
                size = gfx.MeasureString((isMetric ? "(m)" : "(ft)"), fontCalibri10Regular);
                gfx.DrawString((isMetric ? "(m)" : "(ft)"), fontCalibri10Regular, XBrushes.Black, page.Width * 0.6 - size.Width / 2, actualLine - 4);

                text = Translation.getTranslation("Subdrilling", Main);
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.66 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);
                size = gfx.MeasureString((isMetric ? "(m)" : "(ft)"), fontCalibri10Regular);
                gfx.DrawString((isMetric ? "(m)" : "(ft)"), fontCalibri10Regular, XBrushes.Black, page.Width * 0.66 - size.Width / 2, actualLine - 4);

                // The Rule/Design column holds the charge rule code and, when present, the
                // connection profile, written "code/profile".
                text = Translation.getTranslation("Rule", Main);
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.71 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);
                text = Translation.getTranslation("Design", Main);
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.71 - size.Width / 2, actualLine - 4);

                // Comments is the widest column, from 73% to 95% of the page, and is the only one
                // whose text may run over several lines.
                text = Translation.getTranslation("Comments", Main);
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.84 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() / 2 - 3);

                // Boreholes of type Ghost are left out, and the rest are printed in ascending
                // Number order. An empty list produces just the header and the closing line.
                List<Borehole> dif = Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).OrderBy(x => x.Number).ToList();
                // This moves the cursor to the first row's baseline. A row therefore runs from
                // actualLine - height (the header's bottom border) down to actualLine, plus extra
                // lines for multi-line comments.
                actualLine += fontCalibri10Regular.GetHeight();

                // Collects the distinct positive charge rule codes. A borehole whose
                // ChargeRuleCode is 0, negative or not in this list gets no rule code in the
                // Rule/Design column.
                List<int> rules = Main.AllChargeRules.Where(x => x.Code > 0).Select(x => x.Code).Distinct().ToList();
                // c counts the boreholes drawn on the current page. Its parity decides the
                // background shading and it is reset to 0 on every page break, so the first
                // borehole on each page is unshaded.
                int c = 0;
                foreach (Borehole bh in dif)
                {
                    // Item1 is the row height in text lines, used both for the page-break test and
                    // for the shading and border heights. Item2 is the comment text, already
                    // broken with '\n' to fit the Comments column.
                    Tuple<double, string> fWerwq = getNumberOfLinesForComment(bh, PrintOptions, page);

                    // Rebuilds the borehole's temporary list from copies of
                    // ExplosivesAndQuantities1 on every run. Entered charges are therefore merged
                    // only once and the source list is not changed. The result stays on the
                    // borehole after this method returns.
                    bh.ExplosivesAndQuantitiesTemporary = bh.ExplosivesAndQuantities1.Select(x => x.getCopy()).ToList();

                    // Entered charges are merged only when InputedCharge is positive. Entries
                    // without an explosive are skipped, and the rest are matched to existing
                    // entries by ExplosiveName.
                    if(bh.InputedCharge > 0)
                    {
                        for(int i = 0; i < bh.InputedChargeList.Count; i++)
                        {
                            InputedChargeAuxiliar icl = bh.InputedChargeList[i];

                            if (icl.Explosive != null)
                            {
                                // When the name is already present, Quantity is added to the first
                                // entry with that name by replacing it with a new object. For
                                // example, temporary [A 50, B 20] and an entered A 10 give [A 60,
                                // B 20]. An unknown name is appended as a new entry instead.
                                if (bh.ExplosivesAndQuantitiesTemporary.Any(x => x.explosive.ExplosiveName == icl.Explosive.ExplosiveName))
                                {
                                    for (int j = 0; j < bh.ExplosivesAndQuantitiesTemporary.Count; j++)
                                    {
                                        if (bh.ExplosivesAndQuantitiesTemporary[j].explosive.ExplosiveName == icl.Explosive.ExplosiveName)
                                        {
                                            // The entry is replaced, not edited in place, which
                                            // keeps the copy taken from ExplosivesAndQuantities1
                                            // separate from this sum.
                                            bh.ExplosivesAndQuantitiesTemporary[j] = new ChargeRule.explosiveAndQuantity()
                                            {
                                                explosive = bh.ExplosivesAndQuantitiesTemporary[j].explosive,
                                                totalExplosive = bh.ExplosivesAndQuantitiesTemporary[j].totalExplosive + icl.Quantity,
                                            };
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    // The entered explosive becomes a new entry carrying only its
                                    // entered quantity, so it shows up in the bulk or cartridge
                                    // column according to its type.
                                    bh.ExplosivesAndQuantitiesTemporary.Add(new ChargeRule.explosiveAndQuantity()
                                    {
                                        explosive = icl.Explosive,
                                        totalExplosive = icl.Quantity,
                                    });
                                }
                            }
                            
                        }
                    }

                    // Checks whether the whole row (Item1 lines plus 3 points) would pass the
                    // bottom limit, which is 96% of the page height minus two font heights
                    // reserved for the footer. For example, with height 12 and page height 600 the
                    // limit is 576 - 24 = 552. A cursor at 530 with a two-line row reaches 530 +
                    // 24 + 3 = 557 and breaks to a new page.
                    if (actualLine + fontCalibri10Regular.GetHeight() * fWerwq.Item1 + 3 > page.Height * 0.96 - fontCalibri10Regular.GetHeight() * 2)
                    {
                        // Shading restarts on the new page, so the first row under each repeated
                        // header is unshaded.
                        c = 0;
                        // Closes the table on the current page with a solid line along the top of
                        // the row that no longer fits.
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine - fontCalibri10Regular.GetHeight(), page.Width * 0.95, actualLine - fontCalibri10Regular.GetHeight());

                        actualPage++;

                        // In preview only the first page of the table is drawn; returning here
                        // also skips the closing line and drawToeInfo.
                        if (!isPreview)
                        {
                            page = document.AddPage();
                            page.Size = myPdfSize;
                            gfx = XGraphics.FromPdfPage(page);
                            page.Orientation = PdfSharp.PageOrientation.Landscape;
                        }
                        else
                        {
                            return;
                        }

                        // The new page receives the same heading block, title, legend and two-line
                        // column header as the first page, so the geometry notes above apply here
                        // too.
                        drawHeadInfo(page, false);

                        text = "Borehole Information";
                        text = Translation.getTranslation(text, Main);

                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.05, actualLine);

                        text = "* (0)air (1)water (2)gravel (3)cuttings (4)airbag (5)paraplug";
                        text = Translation.getTranslation(text, Main);

                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.95 - size.Width, actualLine);

                        actualLine += 3;

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                        actualLine += fontCalibri10Regular.GetHeight() * 2;
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.09, actualLine, page.Width * 0.09, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.24, actualLine, page.Width * 0.24, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.39, actualLine, page.Width * 0.39, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.45, actualLine, page.Width * 0.45, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.51, actualLine, page.Width * 0.51, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.57, actualLine, page.Width * 0.57, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.63, actualLine, page.Width * 0.63, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.69, actualLine, page.Width * 0.69, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.73, actualLine, page.Width * 0.73, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - 2 * fontCalibri10Regular.GetHeight());

                        size = gfx.MeasureString("Nr.", fontCalibri10Regular);
                        gfx.DrawString("Nr.", fontCalibri10Regular, XBrushes.Black, page.Width * 0.07 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() / 2 - 3);

                        text = Translation.getTranslation("Bulk", Main);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.165 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);
                        size = gfx.MeasureString("Exp. " + (isMetric ? "(Kg)" : "(Lb)"), fontCalibri10Regular);
                        gfx.DrawString("Exp. " + (isMetric ? "(Kg)" : "(Lb)"), fontCalibri10Regular, XBrushes.Black, page.Width * 0.165 - size.Width / 2, actualLine - 4);

                        text = Translation.getTranslation("Cartridge", Main);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.315 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);
                        size = gfx.MeasureString("Exp. " + (isMetric ? "(Kg)" : "(Lb)"), fontCalibri10Regular);
                        gfx.DrawString("Exp. " + (isMetric ? "(Kg)" : "(Lb)"), fontCalibri10Regular, XBrushes.Black, page.Width * 0.315 - size.Width / 2, actualLine - 4);

                        text = Translation.getTranslation("Total", Main);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.42 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);
                        size = gfx.MeasureString("Exp. " + (isMetric ? "(Kg)" : "(Lb)"), fontCalibri10Regular);
                        gfx.DrawString("Exp. " + (isMetric ? "(Kg)" : "(Lb)"), fontCalibri10Regular, XBrushes.Black, page.Width * 0.42 - size.Width / 2, actualLine - 4);

                        text = Translation.getTranslation("Diameter", Main);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.48 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);
                        size = gfx.MeasureString((isMetric ? "(mm)" : "(in)"), fontCalibri10Regular);
                        gfx.DrawString((isMetric ? "(mm)" : "(in)"), fontCalibri10Regular, XBrushes.Black, page.Width * 0.48 - size.Width / 2, actualLine - 4);

                        text = Translation.getTranslation("Depth", Main) + " ";
                        size = gfx.MeasureString(text + (isMetric ? "(m)" : "(ft)"), fontCalibri10Regular);
                        gfx.DrawString(text + (isMetric ? "(m)" : "(ft)"), fontCalibri10Regular, XBrushes.Black, page.Width * 0.54 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() / 2 - 3);
                        text = Translation.getTranslation("Stemming*", Main);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.6 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);
                        size = gfx.MeasureString((isMetric ? "(m)" : "(ft)"), fontCalibri10Regular);
                        gfx.DrawString((isMetric ? "(m)" : "(ft)"), fontCalibri10Regular, XBrushes.Black, page.Width * 0.6 - size.Width / 2, actualLine - 4);

                        text = Translation.getTranslation("Subdrilling", Main);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.66 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);
                        size = gfx.MeasureString((isMetric ? "(m)" : "(ft)"), fontCalibri10Regular);
                        gfx.DrawString((isMetric ? "(m)" : "(ft)"), fontCalibri10Regular, XBrushes.Black, page.Width * 0.66 - size.Width / 2, actualLine - 4);

                        text = Translation.getTranslation("Rule", Main); ;
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.71 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);
                        text = Translation.getTranslation("Design", Main);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.71 - size.Width / 2, actualLine - 4);

                        text = Translation.getTranslation("Comments", Main);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.84 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() / 2 - 3);

                        // Puts the cursor back on the first row's baseline under the repeated
                        // header, the same as after the first header.
                        actualLine += fontCalibri10Regular.GetHeight();
                    }

                    // pen1 is a shared pen field; its dash style is set to dotted here before it
                    // draws the inner column borders of the row.
                    pen1.DashStyle = XDashStyle.Dot;

                    // Every second borehole on a page gets a filled background over the full table
                    // width, Item1 lines high, starting at the row top.
                    if (c % 2 == 1)
                    {
                        gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(250, 230, 230, 250)), page.Width * 0.05, actualLine - fontCalibri10Regular.GetHeight(), page.Width * 0.9, fontCalibri10Regular.GetHeight() * fWerwq.Item1);
                    }

                    // The outer borders are solid and the inner ones dotted. They run from the row
                    // top (actualLine - height) down to actualLine + (Item1 - 1) * height, which
                    // is the row's last text baseline.
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine + (fWerwq.Item1 - 1) * fontCalibri10Regular.GetHeight(), page.Width * 0.05, actualLine - fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.09, actualLine + (fWerwq.Item1 - 1) * fontCalibri10Regular.GetHeight(), page.Width * 0.09, actualLine - fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.24, actualLine + (fWerwq.Item1 - 1) * fontCalibri10Regular.GetHeight(), page.Width * 0.24, actualLine - fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.39, actualLine + (fWerwq.Item1 - 1) * fontCalibri10Regular.GetHeight(), page.Width * 0.39, actualLine - fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.45, actualLine + (fWerwq.Item1 - 1) * fontCalibri10Regular.GetHeight(), page.Width * 0.45, actualLine - fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.51, actualLine + (fWerwq.Item1 - 1) * fontCalibri10Regular.GetHeight(), page.Width * 0.51, actualLine - fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.57, actualLine + (fWerwq.Item1 - 1) * fontCalibri10Regular.GetHeight(), page.Width * 0.57, actualLine - fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.63, actualLine + (fWerwq.Item1 - 1) * fontCalibri10Regular.GetHeight(), page.Width * 0.63, actualLine - fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.69, actualLine + (fWerwq.Item1 - 1) * fontCalibri10Regular.GetHeight(), page.Width * 0.69, actualLine - fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.73, actualLine + (fWerwq.Item1 - 1) * fontCalibri10Regular.GetHeight(), page.Width * 0.73, actualLine - fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine + (fWerwq.Item1 - 1) * fontCalibri10Regular.GetHeight(), page.Width * 0.95, actualLine - fontCalibri10Regular.GetHeight());

                    // Row text is drawn with its baseline 3 points above actualLine, inside the
                    // row's first line. The borehole number uses a thousands separator and no
                    // decimals.
                    size = gfx.MeasureString(string.Format("{0:#,0}", bh.Number), fontCalibri10Regular);
                    gfx.DrawString(string.Format("{0:#,0}", bh.Number), fontCalibri10Regular, XBrushes.Black, page.Width * 0.07 - size.Width / 2, actualLine - 3);

                    string StringBulk = "";
                    string StringCartridge = "";
                    
                    // Lists the explosive of every non-DECK entry in the temporary list. Several
                    // entries may share an explosive name at this point, so duplicates are removed
                    // next.
                    List<Explosives> explosivesUsed = bh.ExplosivesAndQuantitiesTemporary.Where(x => x.explosive.ExplosiveName != "DECK").Select(x => x.explosive).ToList();
                    
                    // Removes repeated names one at a time and restarts the scan after each
                    // removal, because RemoveAt shifts the indexes. The first occurrence of each
                    // name is kept in its original order, so [A, B, A, C, B] becomes [A, B, C].
                    bool haveRemove = true;
                    while (haveRemove)
                    {
                        haveRemove = false;

                        // The outer loop stops at Count - 1 because the inner loop compares each
                        // item only with the ones after it.
                        for (int i = 0; i < explosivesUsed.Count - 1; i++)
                        {
                            for (int j = i + 1; j < explosivesUsed.Count; j++)
                            {
                                if (explosivesUsed[i].ExplosiveName == explosivesUsed[j].ExplosiveName)
                                {
                                    explosivesUsed.RemoveAt(j);
                                    haveRemove = true;
                                    break;
                                }
                            }

                            if (haveRemove) break;
                        }
                    }

                    // Each unique explosive is reported once, with the sum of every entry of that
                    // name in the temporary list. Bulk and cartridge types go into separate
                    // strings, and other types (the default branch) are not listed in either
                    // column, although bh.getCharge may still include them in the total.
                    for (int i = 0; i < explosivesUsed.Count; i++)
                    {
                        Explosives e = explosivesUsed[i];

                        switch (e.TypeExplosive)
                        {
                            case Explosives.typeOfExplosive.bulk:
                                // Each amount is shown in kilograms, or converted with kilo2libra
                                // when isMetric is false, with one decimal, and followed by " / ".
                                // For example, bulk entries A 60 and A 15 give "75.0 / ".
                                StringBulk += string.Format("{0:#,0.0}", bh.ExplosivesAndQuantitiesTemporary.Where(x => x.explosive.ExplosiveName == explosivesUsed[i].ExplosiveName).Sum(x => x.totalExplosive) 
                                    * (isMetric ? 1 : kilo2libra)) + " / ";
                                break;
                            case Explosives.typeOfExplosive.cartridge:
                                StringCartridge += string.Format("{0:#,0.0}", bh.ExplosivesAndQuantitiesTemporary.Where(x => x.explosive.ExplosiveName == explosivesUsed[i].ExplosiveName).Sum(x => x.totalExplosive)
                                    * (isMetric ? 1 : kilo2libra)) + " / ";
                                break;
                            default:
                                break;
                        }
                    }

                    // A column with no explosive of that type shows "0.0". Otherwise the trailing
                    // three-character " / " separator is removed.
                    if (StringBulk == "")
                    {
                        StringBulk = "0.0";
                    }
                    else
                    {
                        StringBulk = StringBulk.Substring(0, StringBulk.Length - 3);
                    }

                    if (StringCartridge == "")
                    {
                        StringCartridge = "0.0";
                    }
                    else
                    {
                        StringCartridge = StringCartridge.Substring(0, StringCartridge.Length - 3);
                    }

                    // Shortens the bulk string until it is narrower than 15% of the page width,
                    // which is the width of the column between 0.09 and 0.24. Each pass drops one
                    // more character from the untrimmed text and appends "...", so the ellipsis
                    // never piles up.
                    string substring = StringBulk;
                    while(gfx.MeasureString(StringBulk, fontCalibri10Regular).Width >= page.Width * 0.15)
                    {
                        StringBulk = substring.Substring(0, substring.Length - 1) + "...";
                        substring = substring.Substring(0, substring.Length - 1);
                    }

                    // The cartridge column has the same 15% width (0.24 to 0.39), so it is
                    // shortened in the same way.
                    substring = StringCartridge;
                    while (gfx.MeasureString(StringCartridge, fontCalibri10Regular).Width >= page.Width * 0.15)
                    {
                        StringCartridge = substring.Substring(0, substring.Length - 1) + "...";
                        substring = substring.Substring(0, substring.Length - 1);
                    }

                    size = gfx.MeasureString(StringBulk, fontCalibri10Regular);
                    gfx.DrawString(StringBulk, fontCalibri10Regular, XBrushes.Black, page.Width * 0.165 - size.Width / 2, actualLine - 3);

                    size = gfx.MeasureString(StringCartridge, fontCalibri10Regular);
                    gfx.DrawString(StringCartridge, fontCalibri10Regular, XBrushes.Black, page.Width * 0.315 - size.Width / 2, actualLine - 3);

                    // The total comes from bh.getCharge rather than from the strings above, so it
                    // does not depend on how the bulk and cartridge columns were built.
                    size = gfx.MeasureString(string.Format("{0:#,0.0}", bh.getCharge * (isMetric ? 1 : kilo2libra)), fontCalibri10Regular);
                    gfx.DrawString(string.Format("{0:#,0.0}", bh.getCharge * (isMetric ? 1 : kilo2libra)), fontCalibri10Regular, XBrushes.Black, page.Width * 0.42 - size.Width / 2, actualLine - 3);

                    // The diameter is multiplied by 1000 before formatting, so a stored 0.089
                    // prints as 89 in metric (no decimals). In imperial the same value is
                    // converted with mm2in and printed with two decimals.
                    size = gfx.MeasureString(string.Format(isMetric ? "{0:#,0}" : "{0:#,0.00}", bh.Diameter * 1000 * (isMetric ? 1 : mm2in)), fontCalibri10Regular);
                    gfx.DrawString(string.Format(isMetric ? "{0:#,0}" : "{0:#,0.00}", bh.Diameter * 1000 * (isMetric ? 1 : mm2in)), fontCalibri10Regular, XBrushes.Black, page.Width * 0.48 - size.Width / 2, actualLine - 3);

                    // Depth and subdrilling are printed with three decimals, converted with
                    // meter2feet when isMetric is false.
                    size = gfx.MeasureString(string.Format("{0:#,0.000}", bh.Length * (isMetric ? 1 : meter2feet)), fontCalibri10Regular);
                    gfx.DrawString(string.Format("{0:#,0.000}", bh.Length * (isMetric ? 1 : meter2feet)), fontCalibri10Regular, XBrushes.Black, page.Width * 0.54 - size.Width / 2, actualLine - 3);

                    // Stemming is printed with two decimals, followed by the integer value of
                    // StemType in brackets; the legend on the title line lists these codes.
                    size = gfx.MeasureString(string.Format("{0:#,0.00}", bh.Stemming * (isMetric ? 1 : meter2feet)) + " (" + (int)bh.StemType + ")", fontCalibri10Regular);
                    gfx.DrawString(string.Format("{0:#,0.00}", bh.Stemming * (isMetric ? 1 : meter2feet)) + " (" + (int)bh.StemType + ")", fontCalibri10Regular, XBrushes.Black, page.Width * 0.6 - size.Width / 2, actualLine - 3);

                    size = gfx.MeasureString(string.Format("{0:#,0.000}", bh.Subdrilling * (isMetric ? 1 : meter2feet)), fontCalibri10Regular);
                    gfx.DrawString(string.Format("{0:#,0.000}", bh.Subdrilling * (isMetric ? 1 : meter2feet)), fontCalibri10Regular, XBrushes.Black, page.Width * 0.66 - size.Width / 2, actualLine - 3);

                    // A rule code is printed only when it is one of the distinct positive codes
                    // gathered before the loop. For example, code 3 with profile 7 prints "3/7",
                    // and code 3 with profile -1 prints "3".
                    bool printed = false;
                    for (int i = 0; i < rules.Count; i++)
                    {
                        if (bh.ChargeRuleCode == rules[i])
                        {
                            size = gfx.MeasureString("" + string.Format("{0:#,0}", bh.ChargeRuleCode) + (bh.ConnectionProfile != -1 ? "/" + string.Format("{0:#,0}", bh.ConnectionProfile) : ""), fontCalibri10Regular);
                            gfx.DrawString("" + string.Format("{0:#,0}", bh.ChargeRuleCode) + (bh.ConnectionProfile != -1 ? "/" + string.Format("{0:#,0}", bh.ConnectionProfile) : ""), fontCalibri10Regular, XBrushes.Black, page.Width * 0.71 - size.Width / 2, actualLine - 3);
                            printed = true;
                            break;
                        }
                    }

                    // With no listed rule but a connection profile set, the column shows "-/7" for
                    // profile 7. With neither, the column stays empty.
                    if (!printed && bh.ConnectionProfile != -1)
                    {
                        size = gfx.MeasureString("-" + "/" + string.Format("{0:#,0}", bh.ConnectionProfile), fontCalibri10Regular);
                        gfx.DrawString("-" + "/" + string.Format("{0:#,0}", bh.ConnectionProfile), fontCalibri10Regular, XBrushes.Black, page.Width * 0.71 - size.Width / 2, actualLine - 3);
                    }

                    // Each comment line is drawn in the smaller 8-point font but spaced by the
                    // 10-point line height, so the lines match the Item1 row height that the
                    // page-break test used.
                    List<string> comment = fWerwq.Item2.Split('\n').ToList();
                    for(int i = 0; i < comment.Count; i++)
                    {
                        gfx.DrawString(comment[i], fontCalibri8Regular, XBrushes.Black, page.Width * 0.73 + 1, actualLine - 3 + i * fontCalibri10Regular.GetHeight());
                    }

                    // Dashed separators mark the top edge of every borehole and deck row, drawn
                    // over the row top after its contents.
                    XPen xP = new XPen(XColors.Black, 0.5);
                    xP.DashStyle = XDashStyle.Dash;

                    gfx.DrawLine(xP, page.Width * 0.05, actualLine - fontCalibri10Regular.GetHeight(), page.Width * 0.95, actualLine - fontCalibri10Regular.GetHeight());
                    // Moves the cursor past the whole main row, Item1 lines, so the first deck row
                    // starts right below it.
                    actualLine += fontCalibri10Regular.GetHeight() * fWerwq.Item1;                    

                    // The deck labels go D1, D2, …. D1 is written as a literal, and deckActual
                    // starts at 2 for the rows built from DecksAux entries.
                    int deckActual = 2;

                    // DecksAux is walked from the last entry to the first, so the row labelled D2
                    // belongs to the last entry. A borehole with no DecksAux entries gets no deck
                    // rows at all, not even D1.
                    for (int i = bh.DecksAux.Count - 1; i >= 0; i--)
                    {
                        deckAux da = bh.DecksAux[i];

                        // The D1 row is drawn only once, just before the row for the last DecksAux
                        // entry. It covers the charge that lies outside all DecksAux charge
                        // lengths.
                        if (i == bh.DecksAux.Count - 1)
                        {
                            // Page-break test for a one-line row. It has the same limit as for
                            // main rows, but with a height of one line instead of Item1.
                            if (actualLine + fontCalibri10Regular.GetHeight() + 3 > page.Height * 0.96 - fontCalibri10Regular.GetHeight() * 2)
                            {
                                // A break here resets the shading counter, so on the new page this
                                // borehole's D1 row and later deck rows are unshaded until the
                                // next borehole.
                                c = 0;
                                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine - fontCalibri10Regular.GetHeight(), page.Width * 0.95, actualLine - fontCalibri10Regular.GetHeight());

                                actualPage++;

                                if (!isPreview)
                                {
                                    page = document.AddPage();
                                    page.Size = myPdfSize;
                                    gfx = XGraphics.FromPdfPage(page);
                                    page.Orientation = PdfSharp.PageOrientation.Landscape;
                                }
                                else
                                {
                                    return;
                                }

                                // The header repeated before a D1 row is built the same way as the
                                // first one, with the title, the two-line column band and the
                                // centred headings.
                                drawHeadInfo(page, false);

                                text = "Borehole Information";
                                text = Translation.getTranslation(text, Main);

                                size = gfx.MeasureString(text, fontCalibri10Bold);
                                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.05, actualLine);

                                // Before a D1 row, the repeated header has the title but no legend
                                // line; the cursor still moves 3 points before the top border.
                                actualLine += 3;

                                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                                actualLine += fontCalibri10Regular.GetHeight() * 2;
                                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - 2 * fontCalibri10Regular.GetHeight());
                                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.09, actualLine, page.Width * 0.09, actualLine - 2 * fontCalibri10Regular.GetHeight());
                                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.24, actualLine, page.Width * 0.24, actualLine - 2 * fontCalibri10Regular.GetHeight());
                                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.39, actualLine, page.Width * 0.39, actualLine - 2 * fontCalibri10Regular.GetHeight());
                                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.45, actualLine, page.Width * 0.45, actualLine - 2 * fontCalibri10Regular.GetHeight());
                                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.51, actualLine, page.Width * 0.51, actualLine - 2 * fontCalibri10Regular.GetHeight());
                                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.57, actualLine, page.Width * 0.57, actualLine - 2 * fontCalibri10Regular.GetHeight());
                                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.63, actualLine, page.Width * 0.63, actualLine - 2 * fontCalibri10Regular.GetHeight());
                                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.69, actualLine, page.Width * 0.69, actualLine - 2 * fontCalibri10Regular.GetHeight());
                                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.73, actualLine, page.Width * 0.73, actualLine - 2 * fontCalibri10Regular.GetHeight());
                                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - 2 * fontCalibri10Regular.GetHeight());

                                size = gfx.MeasureString("Nr.", fontCalibri10Regular);
                                gfx.DrawString("Nr.", fontCalibri10Regular, XBrushes.Black, page.Width * 0.07 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() / 2 - 3);

                                text = Translation.getTranslation("Bulk", Main);
                                size = gfx.MeasureString(text, fontCalibri10Regular);
                                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.165 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);
                                size = gfx.MeasureString("Exp. " + (isMetric ? "(Kg)" : "(Lb)"), fontCalibri10Regular);
                                gfx.DrawString("Exp. " + (isMetric ? "(Kg)" : "(Lb)"), fontCalibri10Regular, XBrushes.Black, page.Width * 0.165 - size.Width / 2, actualLine - 4);

                                text = Translation.getTranslation("Cartridge", Main);
                                size = gfx.MeasureString(text, fontCalibri10Regular);
                                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.315 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);
                                size = gfx.MeasureString("Exp. " + (isMetric ? "(Kg)" : "(Lb)"), fontCalibri10Regular);
                                gfx.DrawString("Exp. " + (isMetric ? "(Kg)" : "(Lb)"), fontCalibri10Regular, XBrushes.Black, page.Width * 0.315 - size.Width / 2, actualLine - 4);

                                text = Translation.getTranslation("Total", Main);
                                size = gfx.MeasureString(text, fontCalibri10Regular);
                                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.42 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);
                                size = gfx.MeasureString("Exp. " + (isMetric ? "(Kg)" : "(Lb)"), fontCalibri10Regular);
                                gfx.DrawString("Exp. " + (isMetric ? "(Kg)" : "(Lb)"), fontCalibri10Regular, XBrushes.Black, page.Width * 0.42 - size.Width / 2, actualLine - 4);

                                text = Translation.getTranslation("Diameter", Main);
                                size = gfx.MeasureString(text, fontCalibri10Regular);
                                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.48 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);
                                size = gfx.MeasureString((isMetric ? "(mm)" : "(in)"), fontCalibri10Regular);
                                gfx.DrawString((isMetric ? "(mm)" : "(in)"), fontCalibri10Regular, XBrushes.Black, page.Width * 0.48 - size.Width / 2, actualLine - 4);

                                text = Translation.getTranslation("Depth", Main) + " ";
                                size = gfx.MeasureString(text + (isMetric ? "(m)" : "(ft)"), fontCalibri10Regular);
                                gfx.DrawString(text + (isMetric ? "(m)" : "(ft)"), fontCalibri10Regular, XBrushes.Black, page.Width * 0.54 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() / 2 - 3);
                                text = Translation.getTranslation("Stemming", Main);
                                size = gfx.MeasureString(text, fontCalibri10Regular);
                                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.6 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);
                                size = gfx.MeasureString((isMetric ? "(m)" : "(ft)"), fontCalibri10Regular);
                                gfx.DrawString((isMetric ? "(m)" : "(ft)"), fontCalibri10Regular, XBrushes.Black, page.Width * 0.6 - size.Width / 2, actualLine - 4);

                                text = Translation.getTranslation("Subdrilling", Main);
                                size = gfx.MeasureString(text, fontCalibri10Regular);
                                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.66 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);
                                size = gfx.MeasureString((isMetric ? "(m)" : "(ft)"), fontCalibri10Regular);
                                gfx.DrawString((isMetric ? "(m)" : "(ft)"), fontCalibri10Regular, XBrushes.Black, page.Width * 0.66 - size.Width / 2, actualLine - 4);

                                text = Translation.getTranslation("Rule", Main);
                                size = gfx.MeasureString(text, fontCalibri10Regular);
                                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.71 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);
                                text = Translation.getTranslation("Design", Main);
                                size = gfx.MeasureString(text, fontCalibri10Regular);
                                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.71 - size.Width / 2, actualLine - 4);

                                text = Translation.getTranslation("Comments", Main);
                                size = gfx.MeasureString(text, fontCalibri10Regular);
                                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.84 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() / 2 - 3);

                                actualLine += fontCalibri10Regular.GetHeight();
                            }

                            // The one-line deck rows reuse the dotted inner-border style of the
                            // main rows.
                            pen1.DashStyle = XDashStyle.Dot;

                            // Deck rows take the shading of their borehole because c changes only
                            // after all of a borehole's deck rows are drawn. They are shaded for
                            // one line height.
                            if (c % 2 == 1)
                            {
                                gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(250, 230, 230, 250)), page.Width * 0.05, actualLine - fontCalibri10Regular.GetHeight(), page.Width * 0.9, fontCalibri10Regular.GetHeight());
                            }

                            // Deck-row borders run from actualLine up two line heights, unlike
                            // main rows, whose borders stop at the row top.
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine , page.Width * 0.05, actualLine - 2 * fontCalibri10Regular.GetHeight());
                            gfx.DrawLine(pen1, page.Width * 0.09, actualLine , page.Width * 0.09, actualLine - 2 * fontCalibri10Regular.GetHeight());
                            gfx.DrawLine(pen1, page.Width * 0.24, actualLine , page.Width * 0.24, actualLine - 2 * fontCalibri10Regular.GetHeight());
                            gfx.DrawLine(pen1, page.Width * 0.39, actualLine , page.Width * 0.39, actualLine - 2 * fontCalibri10Regular.GetHeight());
                            gfx.DrawLine(pen1, page.Width * 0.45, actualLine , page.Width * 0.45, actualLine - 2 * fontCalibri10Regular.GetHeight());
                            gfx.DrawLine(pen1, page.Width * 0.51, actualLine , page.Width * 0.51, actualLine - 2 * fontCalibri10Regular.GetHeight());
                            gfx.DrawLine(pen1, page.Width * 0.57, actualLine , page.Width * 0.57, actualLine - 2 * fontCalibri10Regular.GetHeight());
                            gfx.DrawLine(pen1, page.Width * 0.63, actualLine , page.Width * 0.63, actualLine - 2 * fontCalibri10Regular.GetHeight());
                            gfx.DrawLine(pen1, page.Width * 0.69, actualLine , page.Width * 0.69, actualLine - 2 * fontCalibri10Regular.GetHeight());
                            gfx.DrawLine(pen1, page.Width * 0.73, actualLine , page.Width * 0.73, actualLine - 2 * fontCalibri10Regular.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine , page.Width * 0.95, actualLine - 2 * fontCalibri10Regular.GetHeight());

                            // The string D1 is passed through a numeric format, but as a string
                            // argument it prints unchanged.
                            size = gfx.MeasureString(string.Format("{0:#,0}", "D1"), fontCalibri10Regular);
                            gfx.DrawString(string.Format("{0:#,0}", "D1"), fontCalibri10Regular, XBrushes.Black, page.Width * 0.07 - size.Width / 2, actualLine - 3);

                            StringBulk = "";
                            StringCartridge = "";

                            // Works on a new list filled from ExplosivesAndQuantitiesPerDeck, so
                            // adding entered charges here changes neither that list nor the
                            // temporary list of the main row.
                            List<ChargeRule.explosiveAndQuantity> eaqList = new List<ChargeRule.explosiveAndQuantity>();
                            eaqList.AddRange(bh.ExplosivesAndQuantitiesPerDeck);
                            
                            // Gives deck 1 its share of each entered charge:
                            // (getLengthWithoutStemmingWithoutDecks - sum of all DecksAux
                            // lengthCharge) / getLengthWithoutStemmingWithoutDecks * Quantity. For
                            // example, a length of 10 with deck charge lengths 3 and 2 gives (10 -
                            // 5) / 10 = 0.5, so 20 entered gives 10 to D1; the other decks then
                            // take 6 and 4.
                            if(bh.InputedCharge > 0)
                            {
                                for(int j = 0; j < bh.InputedChargeList.Count; j++)
                                {
                                    InputedChargeAuxiliar icl = bh.InputedChargeList[j];

                                    if (icl.Explosive != null)
                                    {
                                        // The share is added to an existing deck-1 entry only if
                                        // one with the same name exists that is not a booster. The
                                        // loop below then updates the first deck-1 entry with that
                                        // name. Otherwise a new deck-1 entry is appended.
                                        if (eaqList.Any(x => x.deckPosition == 1 && x.explosive.TypeExplosive != Explosives.typeOfExplosive.booster && x.explosive.ExplosiveName == icl.Explosive.ExplosiveName))
                                        {
                                            for (int k = 0; k < eaqList.Count; k++)
                                            {
                                                if (eaqList[k].deckPosition == 1 && eaqList[k].explosive.ExplosiveName == icl.Explosive.ExplosiveName)
                                                {
                                                    // The entry is replaced with a new object that holds
                                                    // a copy of the explosive, which leaves the objects
                                                    // from ExplosivesAndQuantitiesPerDeck unchanged.
                                                    eaqList[k] = new ChargeRule.explosiveAndQuantity()
                                                    {
                                                        totalExplosive = eaqList[k].totalExplosive + (bh.getLengthWithoutStemmingWithoutDecks() - bh.DecksAux.Sum(x => x.lengthCharge)) / bh.getLengthWithoutStemmingWithoutDecks() * icl.Quantity,
                                                        explosive = eaqList[k].explosive.getCopy(),
                                                        deckPosition = eaqList[k].deckPosition,
                                                    };
                                                    break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // An entered explosive that is not yet in deck 1
                                            // becomes a new entry holding only its proportional
                                            // share.
                                            eaqList.Add(new ChargeRule.explosiveAndQuantity()
                                            {
                                                deckPosition = 1,
                                                explosive = icl.Explosive.getCopy(),
                                                totalExplosive = (bh.getLengthWithoutStemmingWithoutDecks() - bh.DecksAux.Sum(x => x.lengthCharge)) / bh.getLengthWithoutStemmingWithoutDecks() * icl.Quantity
                                            });
                                        }
                                    }
                                }
                            }

                            // Unlike the main row, deck amounts are not summed per name: each bulk
                            // entry of deck 1 is listed on its own, joined by " / ", with the last
                            // separator removed.
                            if(eaqList.Any(x => x.deckPosition == 1))
                            {
                                if (eaqList.Any(x => x.deckPosition == 1 && x.explosive.TypeExplosive == Explosives.typeOfExplosive.bulk))
                                {
                                    List<string> stringList = eaqList.Where(x => x.deckPosition == 1 && x.explosive.TypeExplosive == Explosives.typeOfExplosive.bulk).Select(x => string.Format("{0:#,0.0}", x.totalExplosive * (isMetric ? 1 : kilo2libra))).ToList();
                                    for (int l = 0; l < stringList.Count; l++)
                                    {
                                        StringBulk += stringList[l] + " / ";
                                    }

                                    StringBulk = StringBulk.Substring(0, StringBulk.Length - 3);
                                }
                            }

                            // Cartridge entries of deck 1 are listed the same way as the bulk
                            // entries above.
                            if (eaqList.Any(x => x.deckPosition == 1))
                            {
                                if (eaqList.Any(x => x.deckPosition == 1 && x.explosive.TypeExplosive == Explosives.typeOfExplosive.cartridge))
                                {
                                    List<string> stringList = eaqList.Where(x => x.deckPosition == 1 && x.explosive.TypeExplosive == Explosives.typeOfExplosive.cartridge).Select(x => string.Format("{0:#,0.0}", x.totalExplosive * (isMetric ? 1 : kilo2libra))).ToList();
                                    for (int l = 0; l < stringList.Count; l++)
                                    {
                                        StringCartridge += stringList[l] + " / ";
                                    }

                                    StringCartridge = StringCartridge.Substring(0, StringCartridge.Length - 3);
                                }
                            }
                            
                            // A deck with no bulk or no cartridge entry shows "0.0" in that
                            // column, as main rows do.
                            if (StringBulk == "")
                            {
                                StringBulk = "0.0";
                            }

                            if (StringCartridge == "")
                            {
                                StringCartridge = "0.0";
                            }

                            // Deck strings are drawn at the same column centres as the main row
                            // and are not shortened to fit the column.
                            size = gfx.MeasureString(StringBulk, fontCalibri10Regular);
                            gfx.DrawString(StringBulk, fontCalibri10Regular, XBrushes.Black, page.Width * 0.165 - size.Width / 2, actualLine - 3);

                            size = gfx.MeasureString(StringCartridge, fontCalibri10Regular);
                            gfx.DrawString(StringCartridge, fontCalibri10Regular, XBrushes.Black, page.Width * 0.315 - size.Width / 2, actualLine - 3);

                            // The deck total adds every deck-1 entry whatever its type, boosters
                            // included, and converts with kilo2libra in imperial.
                            size = gfx.MeasureString(string.Format("{0:#,0.0}", (eaqList.Where(x => x.deckPosition == 1).Sum(x => x.totalExplosive)) * (isMetric ? 1 : kilo2libra)), fontCalibri10Regular);
                            gfx.DrawString(string.Format("{0:#,0.0}", (eaqList.Where(x => x.deckPosition == 1).Sum(x => x.totalExplosive)) * (isMetric ? 1 : kilo2libra)), fontCalibri10Regular, XBrushes.Black, page.Width * 0.42 - size.Width / 2, actualLine - 3);

                            // Diameter, subdrilling and rule apply to the whole borehole, so deck
                            // rows show "-" in those columns.
                            size = gfx.MeasureString("-", fontCalibri10Regular);
                            gfx.DrawString("-", fontCalibri10Regular, XBrushes.Black, page.Width * 0.48 - size.Width / 2, actualLine - 3);

                            // The depth column of D1 shows the position of the last DecksAux
                            // entry, the one whose turn triggered this row.
                            size = gfx.MeasureString(string.Format("{0:#,0.000}", da.position * (isMetric ? 1 : meter2feet)), fontCalibri10Regular);
                            gfx.DrawString(string.Format("{0:#,0.000}", da.position * (isMetric ? 1 : meter2feet)), fontCalibri10Regular, XBrushes.Black, page.Width * 0.54 - size.Width / 2, actualLine - 3);

                            // D1's stemming column shows the borehole's top stemming with three
                            // decimals and without the stem-type code.
                            size = gfx.MeasureString(string.Format("{0:#,0.000}", bh.Stemming * (isMetric ? 1 : meter2feet)), fontCalibri10Regular);
                            gfx.DrawString(string.Format("{0:#,0.000}", bh.Stemming * (isMetric ? 1 : meter2feet)), fontCalibri10Regular, XBrushes.Black, page.Width * 0.6 - size.Width / 2, actualLine - 3);

                            size = gfx.MeasureString("-", fontCalibri10Regular);
                            gfx.DrawString("-", fontCalibri10Regular, XBrushes.Black, page.Width * 0.66 - size.Width / 2, actualLine - 3);

                            size = gfx.MeasureString("-", fontCalibri10Regular);
                            gfx.DrawString("-", fontCalibri10Regular, XBrushes.Black, page.Width * 0.71 - size.Width / 2, actualLine - 3);

                            // Dashed top edge of the D1 row, then the cursor moves one line down
                            // to the next deck row.
                            gfx.DrawLine(xP, page.Width * 0.05, actualLine - fontCalibri10Regular.GetHeight(), page.Width * 0.95, actualLine - fontCalibri10Regular.GetHeight());
                            actualLine += fontCalibri10Regular.GetHeight();
                        }

                        // This test runs before every DecksAux row, including right after D1, so
                        // each deck row can start a new page by itself.
                        if (actualLine + fontCalibri10Regular.GetHeight() + 3 > page.Height * 0.96 - fontCalibri10Regular.GetHeight() * 2)
                        {
                            c = 0;
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine - fontCalibri10Regular.GetHeight(), page.Width * 0.95, actualLine - fontCalibri10Regular.GetHeight());

                            actualPage++;

                            if (!isPreview)
                            {
                                page = document.AddPage();
                                page.Size = myPdfSize;
                                gfx = XGraphics.FromPdfPage(page);
                                page.Orientation = PdfSharp.PageOrientation.Landscape;
                            }
                            else
                            {
                                // As with main rows, preview stops at the first page break and
                                // skips the closing line and drawToeInfo.
                                return;
                            }

                            // The header repeated before a deck row is laid out like the one
                            // repeated before D1.
                            drawHeadInfo(page, false);

                            text = "Borehole Information";
                            text = Translation.getTranslation(text, Main);

                            size = gfx.MeasureString(text, fontCalibri10Bold);
                            gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.05, actualLine);

                            actualLine += 3;

                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                            actualLine += fontCalibri10Regular.GetHeight() * 2;
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - 2 * fontCalibri10Regular.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.09, actualLine, page.Width * 0.09, actualLine - 2 * fontCalibri10Regular.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.24, actualLine, page.Width * 0.24, actualLine - 2 * fontCalibri10Regular.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.39, actualLine, page.Width * 0.39, actualLine - 2 * fontCalibri10Regular.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.45, actualLine, page.Width * 0.45, actualLine - 2 * fontCalibri10Regular.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.51, actualLine, page.Width * 0.51, actualLine - 2 * fontCalibri10Regular.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.57, actualLine, page.Width * 0.57, actualLine - 2 * fontCalibri10Regular.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.63, actualLine, page.Width * 0.63, actualLine - 2 * fontCalibri10Regular.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.69, actualLine, page.Width * 0.69, actualLine - 2 * fontCalibri10Regular.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.73, actualLine, page.Width * 0.73, actualLine - 2 * fontCalibri10Regular.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - 2 * fontCalibri10Regular.GetHeight());

                            size = gfx.MeasureString("Nr.", fontCalibri10Regular);
                            gfx.DrawString("Nr.", fontCalibri10Regular, XBrushes.Black, page.Width * 0.07 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() / 2 - 3);

                            text = Translation.getTranslation("Bulk", Main);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                            gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.165 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);
                            size = gfx.MeasureString("Exp. " + (isMetric ? "(Kg)" : "(Lb)"), fontCalibri10Regular);
                            gfx.DrawString("Exp. " + (isMetric ? "(Kg)" : "(Lb)"), fontCalibri10Regular, XBrushes.Black, page.Width * 0.165 - size.Width / 2, actualLine - 4);

                            text = Translation.getTranslation("Cartridge", Main);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                            gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.315 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);
                            size = gfx.MeasureString("Exp. " + (isMetric ? "(Kg)" : "(Lb)"), fontCalibri10Regular);
                            gfx.DrawString("Exp. " + (isMetric ? "(Kg)" : "(Lb)"), fontCalibri10Regular, XBrushes.Black, page.Width * 0.315 - size.Width / 2, actualLine - 4);

                            text = Translation.getTranslation("Total", Main);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                            gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.42 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);
                            size = gfx.MeasureString("Exp. " + (isMetric ? "(Kg)" : "(Lb)"), fontCalibri10Regular);
                            gfx.DrawString("Exp. " + (isMetric ? "(Kg)" : "(Lb)"), fontCalibri10Regular, XBrushes.Black, page.Width * 0.42 - size.Width / 2, actualLine - 4);

                            text = Translation.getTranslation("Diameter", Main);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                            gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.48 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);
                            size = gfx.MeasureString((isMetric ? "(mm)" : "(in)"), fontCalibri10Regular);
                            gfx.DrawString((isMetric ? "(mm)" : "(in)"), fontCalibri10Regular, XBrushes.Black, page.Width * 0.48 - size.Width / 2, actualLine - 4);

                            text = Translation.getTranslation("Depth", Main) + " ";
                            size = gfx.MeasureString(text + (isMetric ? "(m)" : "(ft)"), fontCalibri10Regular);
                            gfx.DrawString(text + (isMetric ? "(m)" : "(ft)"), fontCalibri10Regular, XBrushes.Black, page.Width * 0.54 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() / 2 - 3);
                            text = Translation.getTranslation("Stemming", Main);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                            gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.6 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);
                            size = gfx.MeasureString((isMetric ? "(m)" : "(ft)"), fontCalibri10Regular);
                            gfx.DrawString((isMetric ? "(m)" : "(ft)"), fontCalibri10Regular, XBrushes.Black, page.Width * 0.6 - size.Width / 2, actualLine - 4);

                            text = Translation.getTranslation("Subdrilling", Main);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                            gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.66 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);
                            size = gfx.MeasureString((isMetric ? "(m)" : "(ft)"), fontCalibri10Regular);
                            gfx.DrawString((isMetric ? "(m)" : "(ft)"), fontCalibri10Regular, XBrushes.Black, page.Width * 0.66 - size.Width / 2, actualLine - 4);

                            text = Translation.getTranslation("Rule", Main);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                            gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.71 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() - 3);
                            text = Translation.getTranslation("Design", Main);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                            gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.71 - size.Width / 2, actualLine - 4);

                            text = Translation.getTranslation("Comments", Main);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                            gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.84 - size.Width / 2, actualLine - fontCalibri10Regular.GetHeight() / 2 - 3);

                            actualLine += fontCalibri10Regular.GetHeight();
                        }

                        // From here each DecksAux entry gets its own one-line row, drawn with the
                        // same borders and shading rules as D1.
                        pen1.DashStyle = XDashStyle.Dot;

                        // The shading follows the borehole's c parity, or is off when a break just
                        // reset c.
                        if (c % 2 == 1)
                        {
                            gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(250, 230, 230, 250)), page.Width * 0.05, actualLine - fontCalibri10Regular.GetHeight(), page.Width * 0.9, fontCalibri10Regular.GetHeight());
                        }

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(pen1, page.Width * 0.09, actualLine, page.Width * 0.09, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(pen1, page.Width * 0.24, actualLine, page.Width * 0.24, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(pen1, page.Width * 0.39, actualLine, page.Width * 0.39, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(pen1, page.Width * 0.45, actualLine, page.Width * 0.45, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(pen1, page.Width * 0.51, actualLine, page.Width * 0.51, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(pen1, page.Width * 0.57, actualLine, page.Width * 0.57, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(pen1, page.Width * 0.63, actualLine, page.Width * 0.63, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(pen1, page.Width * 0.69, actualLine, page.Width * 0.69, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(pen1, page.Width * 0.73, actualLine, page.Width * 0.73, actualLine - 2 * fontCalibri10Regular.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - 2 * fontCalibri10Regular.GetHeight());

                        // The label is measured with the current deckActual and drawn with
                        // deckActual++, so after this line deckActual - 1 is the number of the
                        // deck being printed. For example, the first deck row shows D2 and then
                        // filters entries with deckPosition 2.
                        size = gfx.MeasureString("D" + string.Format("{0:#,0}", deckActual), fontCalibri10Regular);
                        gfx.DrawString("D" + string.Format("{0:#,0}", deckActual++), fontCalibri10Regular, XBrushes.Black, page.Width * 0.07 - size.Width / 2, actualLine - 3);

                        // A new copy of ExplosivesAndQuantitiesPerDeck is made for each deck row,
                        // so shares added for one deck never carry over to another.
                        List<ChargeRule.explosiveAndQuantity> eaqList2 = new List<ChargeRule.explosiveAndQuantity>();
                        eaqList2.AddRange(bh.ExplosivesAndQuantitiesPerDeck);

                        // This deck's share of each entered charge is its lengthCharge /
                        // getLengthWithoutStemmingWithoutDecks * Quantity. With the example
                        // lengths 10, 3 and 2 and 20 entered, the entry at i gets 3 / 10 * 20 = 6
                        // or 2 / 10 * 20 = 4.
                        if (bh.InputedCharge > 0)
                        {
                            for (int j = 0; j < bh.InputedChargeList.Count; j++)
                            {
                                InputedChargeAuxiliar icl = bh.InputedChargeList[j];

                                if (icl.Explosive != null)
                                {
                                    // Matching uses deckPosition equal to deckActual - 1, the deck
                                    // just labelled, with the same non-booster condition as for
                                    // D1.
                                    if (eaqList2.Any(x => x.deckPosition == deckActual - 1 && x.explosive.TypeExplosive != Explosives.typeOfExplosive.booster && x.explosive.ExplosiveName == icl.Explosive.ExplosiveName))
                                    {
                                        for (int k = 0; k < eaqList2.Count; k++)
                                        {
                                            if (eaqList2[k].deckPosition == deckActual - 1 && eaqList2[k].explosive.ExplosiveName == icl.Explosive.ExplosiveName)
                                            {
                                                // The updated entry keeps its deck position and
                                                // receives a copy of its explosive, so the source
                                                // list stays unchanged.
                                                eaqList2[k] = new ChargeRule.explosiveAndQuantity()
                                                {
                                                    totalExplosive = eaqList2[k].totalExplosive + bh.DecksAux[i].lengthCharge / bh.getLengthWithoutStemmingWithoutDecks() * icl.Quantity,
                                                    explosive = eaqList2[k].explosive.getCopy(),
                                                    deckPosition = eaqList2[k].deckPosition,
                                                };
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A new entry for this deck is tagged with deckActual - 1,
                                        // which keeps it inside the filters used for this row's
                                        // strings and total.
                                        eaqList2.Add(new ChargeRule.explosiveAndQuantity()
                                        {
                                            deckPosition = deckActual - 1,
                                            explosive = icl.Explosive.getCopy(),
                                            totalExplosive = bh.DecksAux[i].lengthCharge / bh.getLengthWithoutStemmingWithoutDecks() * icl.Quantity
                                        });
                                    }
                                }
                            }
                        }

                        // The strings are cleared so that the previous row's amounts do not leak
                        // into this deck.
                        StringBulk = "";
                        StringCartridge = "";

                        // Bulk and cartridge entries of this deck are listed one by one with " / "
                        // between them, as for D1.
                        if (eaqList2.Any(x => x.deckPosition == deckActual - 1))
                        {
                            if (eaqList2.Any(x => x.deckPosition == deckActual - 1 && x.explosive.TypeExplosive == Explosives.typeOfExplosive.bulk))
                            {
                                List<string> stringList = eaqList2.Where(x => x.deckPosition == deckActual - 1 && x.explosive.TypeExplosive == Explosives.typeOfExplosive.bulk).Select(x => string.Format("{0:#,0.0}", x.totalExplosive * (isMetric ? 1 : kilo2libra))).ToList();
                                for (int l = 0; l < stringList.Count; l++)
                                {
                                    StringBulk += stringList[l] + " / ";
                                }

                                StringBulk = StringBulk.Substring(0, StringBulk.Length - 3);
                            }
                        }

                        if (eaqList2.Any(x => x.deckPosition == deckActual - 1))
                        {
                            if (eaqList2.Any(x => x.deckPosition == deckActual - 1 && x.explosive.TypeExplosive == Explosives.typeOfExplosive.cartridge))
                            {
                                List<string> stringList = eaqList2.Where(x => x.deckPosition == deckActual - 1 && x.explosive.TypeExplosive == Explosives.typeOfExplosive.cartridge).Select(x => string.Format("{0:#,0.0}", x.totalExplosive * (isMetric ? 1 : kilo2libra))).ToList();
                                for (int l = 0; l < stringList.Count; l++)
                                {
                                    StringCartridge += stringList[l] + " / ";
                                }

                                StringCartridge = StringCartridge.Substring(0, StringCartridge.Length - 3);
                            }
                        }

                        // An empty column prints "0.0", keeping deck rows consistent with main
                        // rows.
                        if (StringBulk == "")
                        {
                            StringBulk = "0.0";
                        }

                        if (StringCartridge == "")
                        {
                            StringCartridge = "0.0";
                        }

                        size = gfx.MeasureString(StringBulk, fontCalibri10Regular);
                        gfx.DrawString(StringBulk, fontCalibri10Regular, XBrushes.Black, page.Width * 0.165 - size.Width / 2, actualLine - 3);

                        size = gfx.MeasureString(StringCartridge, fontCalibri10Regular);
                        gfx.DrawString(StringCartridge, fontCalibri10Regular, XBrushes.Black, page.Width * 0.315 - size.Width / 2, actualLine - 3);

                        // This deck's total sums every entry whose deckPosition matches, whatever
                        // its type.
                        size = gfx.MeasureString(string.Format("{0:#,0.0}", (eaqList2.Where(x => x.deckPosition == deckActual - 1).Sum(x => x.totalExplosive)) * (isMetric ? 1 : kilo2libra)), fontCalibri10Regular);
                        gfx.DrawString(string.Format("{0:#,0.0}", (eaqList2.Where(x => x.deckPosition == deckActual - 1).Sum(x => x.totalExplosive)) * (isMetric ? 1 : kilo2libra)), fontCalibri10Regular, XBrushes.Black, page.Width * 0.42 - size.Width / 2, actualLine - 3);

                        size = gfx.MeasureString("-", fontCalibri10Regular);
                        gfx.DrawString("-", fontCalibri10Regular, XBrushes.Black, page.Width * 0.48 - size.Width / 2, actualLine - 3);

                        // The depth column shows the deck's span: Length minus the position of the
                        // first entry when i is 0, and otherwise the previous entry's position
                        // minus this one's. For example, with Length 12 and positions [8, 5], D2
                        // (i = 1) shows 8 - 5 = 3 and D3 (i = 0) shows 12 - 8 = 4.
                        size = gfx.MeasureString(string.Format("{0:#,0.000}", (i == 0 ? (bh.Length - da.position) * (isMetric ? 1 : meter2feet) : (bh.DecksAux[i - 1].position - da.position) * (isMetric ? 1 : meter2feet))), fontCalibri10Regular);
                        gfx.DrawString(string.Format("{0:#,0.000}", (i == 0 ? (bh.Length - da.position) * (isMetric ? 1 : meter2feet) : (bh.DecksAux[i - 1].position - da.position) * (isMetric ? 1 : meter2feet))), fontCalibri10Regular, XBrushes.Black, page.Width * 0.54 - size.Width / 2, actualLine - 3);

                        // The stemming column of a deck row shows that entry's length, converted
                        // with meter2feet in imperial.
                        size = gfx.MeasureString(string.Format("{0:#,0.000}", da.length * (isMetric ? 1 : meter2feet)), fontCalibri10Regular);
                        gfx.DrawString(string.Format("{0:#,0.000}", da.length * (isMetric ? 1 : meter2feet)), fontCalibri10Regular, XBrushes.Black, page.Width * 0.6 - size.Width / 2, actualLine - 3);

                        // Subdrilling and rule do not apply per deck, so both show "-".
                        size = gfx.MeasureString("-", fontCalibri10Regular);
                        gfx.DrawString("-", fontCalibri10Regular, XBrushes.Black, page.Width * 0.66 - size.Width / 2, actualLine - 3);

                        size = gfx.MeasureString("-", fontCalibri10Regular);
                        gfx.DrawString("-", fontCalibri10Regular, XBrushes.Black, page.Width * 0.71 - size.Width / 2, actualLine - 3);

                        // Dashed top edge of the deck row, then the cursor moves one line down for
                        // the next deck or the next borehole.
                        gfx.DrawLine(xP, page.Width * 0.05, actualLine - fontCalibri10Regular.GetHeight(), page.Width * 0.95, actualLine - fontCalibri10Regular.GetHeight());
                        actualLine += fontCalibri10Regular.GetHeight();

                    }
                    // Counted once per borehole, after its decks, so the shading alternates
                    // between boreholes rather than between rows.
                    c++;
                }
                // Closes the table with a solid line at the top of the row that would come next,
                // which is the bottom edge of the last row drawn.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine - fontCalibri10Regular.GetHeight(), page.Width * 0.95, actualLine - fontCalibri10Regular.GetHeight());
                // Continues on the last page with the toe information, reading the shared
                // actualLine where the table ended.
                drawToeInfo(page);
            }
            catch (Exception erro) 
            {

            }
        }
    }
}
