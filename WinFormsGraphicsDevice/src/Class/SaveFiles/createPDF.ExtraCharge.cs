/*
 * Draws a three-column table of product, type and quantity into the PDF. It lists the extra
 * explosives and extra initiation-system items that Main.getTerrain() holds. It works through
 * state shared across the partial createPDF class: the gfx drawing surface, the fonts, the margins
 * marEsq and marInf, the unit flag isMetric, the pen pen1, and actualLine, the vertical cursor
 * that every row reads and moves down. drawExtraCharge writes a title and a header row, then one
 * row per explosive, then one row per detonator. When the cursor passes marInf it calls
 * drawToeInfoPlusPage and repeats the title and header before carrying on.
 */
using System;
using System.Collections.Generic;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Class;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {

        /// <summary>
        /// Leaves actualLine below the table, two bold line heights past the closing row, so the
        /// next section can start there. Each row is drawn with actualLine as its bottom edge, and
        /// its vertical rules reach up one font height. With a page width of 600, the column
        /// borders fall at 30, 330, 450 and 570, and the text centres at 180, 390 and 510.
        /// </summary>
        private void drawExtraCharge(PdfPage page)
        {
            // Any exception thrown while drawing is caught and discarded below. The table then
            // stops at the failing row and the method returns normally.
            try
            {
                text = "Extra (inputed manually)";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);
                // Moves the cursor 3 points below the title's baseline so the top rule of the
                // header sits just under the title text.
                actualLine += 3;
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                // The header row is one bold line tall, so its bottom rule and side rules are
                // drawn from this new cursor position.
                actualLine += fontCalibri10Bold.GetHeight();
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                // The four vertical rules sit at 5%, 55%, 75% and 95% of the page width, framing
                // columns of 50%, 20% and 20%.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                text = "Product";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                // Text is centred on its column's midpoint by subtracting half its measured width.
                // The y value is 3 points above the row's bottom rule, so the baseline sits just
                // inside the cell.
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.3 - size.Width / 2, actualLine - 3);
                text = "Type";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.65 - size.Width / 2, actualLine - 3);
                text = "Quantity";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.85 - size.Width / 2, actualLine - 3);
                // Advances the cursor by one regular line so it marks the bottom edge of the first
                // data row.
                actualLine += fontCalibri10Regular.GetHeight();
                List<ExtraChargeData> lstExtra = Main.getTerrain().ExtraChargeData;
                // The explosive rows are drawn first. An empty list leaves only the header and the
                // closing row.
                for (int i = 0; i < lstExtra.Count; i++)
                { 
                    text = lstExtra[i].explosive.ExplosiveName;
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    // Drops the first character on each pass until the name fits in half the page
                    // width, so a long name keeps its ending. For a 600-point page the limit is
                    // 300.
                    while(size.Width > page.Width * 0.5)
                    {
                        text = text.Substring(1, text.Length - 1);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                    }
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.3 - size.Width / 2, actualLine - 3);
                    // Marks booster rows, whose quantity is shown as a count, not a mass, and is
                    // never unit-converted.
                    bool isBooster = false;
                    switch (lstExtra[i].explosive.TypeExplosive)
                    {
                        case Class.Elements_Class.Explosives.typeOfExplosive.booster:
                            text = "Booster";
                            isBooster = true;
                            break;
                        case Class.Elements_Class.Explosives.typeOfExplosive.bulk:
                            text = "Bulk";
                            break;
                        case Class.Elements_Class.Explosives.typeOfExplosive.cartridge:
                            text = "Cartridge";
                            break;
                    }
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    // Trims the type label in the same way to fit the 20% type column.
                    while (size.Width > page.Width * 0.2)
                    {
                        text = text.Substring(1, text.Length - 1);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                    }
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.65 - size.Width / 2, actualLine - 3);
                    // Builds the quantity with one decimal place. Boosters print as a count, e.g.
                    // 12 gives "12.0 ud". Other explosives print in Kg when isMetric is true, or
                    // multiplied by kilo2libra and suffixed " Lb" when it is false.
                    text = ($"{lstExtra[i].Quantity * (!isMetric && !isBooster ? kilo2libra : 1):0.0}" + (isBooster ? " ud" : (isMetric ? " Kg" : " Lb")));
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.85 - size.Width / 2, actualLine - 3);
                    // pen1 is switched to dotted so the row's bottom rule and its two inner column
                    // rules come out dotted. The outer left and right rules use a separate solid
                    // pen.
                    pen1.DashStyle = XDashStyle.Dot;
                    gfx.DrawLine(pen1, page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Regular.GetHeight());
                    // Restores pen1 to solid, because pen1 is a shared field that other drawing in
                    // the class uses after this row.
                    pen1.DashStyle = XDashStyle.Solid;
                    // Moves the cursor down one regular line so it marks the bottom of the next
                    // row.
                    actualLine += fontCalibri10Regular.GetHeight();
                    // Once the cursor passes the bottom margin marInf, the rows continue under a
                    // fresh title and header. They are drawn at whatever actualLine is after
                    // drawToeInfoPlusPage returns.
                    if (actualLine > marInf)
                    {
                        drawToeInfoPlusPage(page);
                        text = "Extra (inputed manually)";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);
                        actualLine += 3;
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                        actualLine += fontCalibri10Bold.GetHeight();
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                        text = "Product";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.3 - size.Width / 2, actualLine - 3);
                        text = "Type";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.65 - size.Width / 2, actualLine - 3);
                        text = "Quantity";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.85 - size.Width / 2, actualLine - 3);
                        // Restores the invariant that actualLine is the bottom of the next data
                        // row, as the first header drawing does.
                        actualLine += fontCalibri10Regular.GetHeight();
                    }
                }
                // Initiation-system rows follow the explosive rows in the same table, with the
                // same layout and the same overflow handling.
                List<ExtraInitiationSystemData> lstInitSys = Main.getTerrain().ExtraInitiationSystemData;
                for (int i = 0; i < lstInitSys.Count; i++)
                {
                    text = lstInitSys[i].detonator.Name;
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    // Trims the detonator name from the front to fit half the page width, the same
                    // as explosive names.
                    while (size.Width > page.Width * 0.5)
                    {
                        text = text.Substring(1, text.Length - 1);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                    }
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page
                        .Width * 0.3 - size.Width / 2, actualLine - 3);

                    // Marks detonating-cord rows. Only cord has a length that is converted and
                    // shown in m or ft.
                    bool isCord = false;
                    switch (lstInitSys[i].detonator.TypeDetonator)
                    {
                        case Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Cord:
                            text = "Det Cord";
                            isCord = true;
                            break;
                        case Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.DualDelay:
                            text = "Dual";
                            break;
                        case Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic:
                            text = "Electronic";
                            break;
                        case Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.InHoleDelay:
                            text = "Detonator";
                            break;
                        case Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.SurfaceConnector:
                            text = "Surface";
                            break;
                    }
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    // Fits the detonator type label into the 20% type column by dropping leading
                    // characters.
                    while (size.Width > page.Width * 0.2)
                    {
                        text = text.Substring(1, text.Length - 1);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                    }
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.65 - size.Width / 2, actualLine - 3);

                    // A cord quantity of 50 prints as "50.0 m" when isMetric is true. Otherwise it
                    // is multiplied by meter2feet and suffixed " ft". Every other detonator type
                    // prints as a count with " ud".
                    text = ($"{lstInitSys[i].Quantity * (!isMetric && isCord ? meter2feet : 1):0.0}" + (!isCord ? " ud" : (isMetric ? " m" : " ft")));
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.85 - size.Width / 2, actualLine - 3);
                    // Dotted inner rules for this row, as in the explosive rows; pen1 is reset to
                    // solid after them.
                    pen1.DashStyle = XDashStyle.Dot;
                    gfx.DrawLine(pen1, page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Regular.GetHeight());
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Regular.GetHeight());
                    pen1.DashStyle = XDashStyle.Solid;
                    actualLine += fontCalibri10Regular.GetHeight();
                    // Applies the same marInf overflow check as the explosive rows, repeating the
                    // title and header after drawToeInfoPlusPage.
                    if (actualLine > marInf)
                    {
                        drawToeInfoPlusPage(page);
                        text = "Extra (inputed manually)";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);
                        actualLine += 3;
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                        actualLine += fontCalibri10Bold.GetHeight();
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                        text = "Product";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.3 - size.Width / 2, actualLine - 3);
                        text = "Type";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.65 - size.Width / 2, actualLine - 3);
                        text = "Quantity";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.85 - size.Width / 2, actualLine - 3);
                        actualLine += fontCalibri10Regular.GetHeight();
                    }
                }
                // After the last row, the cursor sits one row below it. These rules close the
                // table with one more empty row, using bold height for its side rules.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                pen1.DashStyle = XDashStyle.Dot;
                // The dotted rule is drawn over the solid one at the same y, so both strokes land
                // on the closing bottom edge.
                gfx.DrawLine(pen1, page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(pen1, page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(pen1, page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                pen1.DashStyle = XDashStyle.Solid;
                // Leaves a gap of two bold line heights below the table before whatever is drawn
                // next.
                actualLine += fontCalibri10Bold.GetHeight() * 2;
            }
            catch
            {      
            }

        }
}
}
