/*
 * Builds the cost section of a PDF blast report by drawing ruled tables with PdfSharp onto the
 * shared XGraphics gfx, with data read from Main's terrain, charge rules and manual entries.
 * Layout state lives in fields shared across the partial class. actualLine is the vertical cursor
 * that every table reads and advances, text and size are scratch values reused for each cell, and
 * pen1 is a single pen whose dash style is switched back and forth between rows. Every table
 * follows the same sequence: title, header row, data rows with a bottom-margin check that hands
 * off to drawToeInfoPlusPage, an empty closing row, and a subtotal box. Before the call, gfx, the
 * fonts, the margins and actualLine must be ready; afterwards, actualLine sits below the last line
 * drawn.
 */
using DevComponents.DotNetBar;
using PdfSharp.Drawing;
using PdfSharp.Drawing.BarCodes;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Security;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.GalrevelAccessories;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles;
using Borehole = WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        /// <summary>
        /// Draws the cost tables onto the report, starting at actualLine and moving actualLine past
        /// them. The sections come in this order: explosives, accessories (detonators and
        /// connectors, charge-rule accessories, boosters), drilling, manually entered products,
        /// blast cost, extra costs with global cost, and a cost summary. Each section's subtotal is
        /// added to General_Costs, which drives every total and share at the end.
        /// </summary>
        private void drawCost(PdfPage page)
        {
            // Any exception ends the cost section silently. Rows already drawn stay on the page,
            // the remaining tables are never drawn, and the caller gets no error.
            try
            {
                // Ghost holes are left out here, so every count, length, quantity and per-hole
                // figure below ignores them.
                List<Borehole.Borehole> allHoles = Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.Borehole.typeOfBorehole.Ghost).ToList();
                // These two keep the accessories and drilling subtotals after the shared
                // accumulator explosives moves on to the next section. Only the Accessories % and
                // Drilling % shares at the end read them. A new cost section that needs its own
                // share would need a similar variable, assigned before explosives is reset.
                double AccessoriesCosts = 0;
                double DrillingCosts = 0;
                // The table header puts the title on actualLine and a rule 3 points lower. Below
                // that comes a header row one bold line high, whose bottom rule and column borders
                // are drawn upward from its lower edge.
                text = "Explosive Cost";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                // Section titles are placed at the fixed x position marEsq with their baseline on
                // actualLine, so the title's width plays no part in where it goes. Cells, by
                // contrast, are centred on their column.
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);
                actualLine += 3;
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                actualLine += fontCalibri10Bold.GetHeight();
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                // Each vertical runs from actualLine upward by one bold line height, so together
                // with the two horizontal rules it frames the header band exactly. Every table in
                // this method except the summary grid reuses the same five x positions.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.35, actualLine, page.Width * 0.35, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                text = "Explosive Product";
                // Only this table's header labels pass through Translation.getTranslation with
                // Main. The section title and the headers of every later table are drawn in
                // English as written. A translated label longer than its column is not trimmed,
                // unlike the data cells.
                text = General_Class.Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                // Header labels are centred the same way as cells. For example, on a page 600
                // points wide, a label 60 points wide starts at 600 × 0.20 − 30 = 90.
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.20) - size.Width / 2, actualLine - 3);

                text = "Quantity";
                text = General_Class.Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.45) - size.Width / 2, actualLine - 3);
                text = "Unit Price";
                text = General_Class.Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.65) - size.Width / 2, actualLine - 3);
                text = "Total";
                text = General_Class.Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.85) - size.Width / 2, actualLine - 3);
                // After the header the cursor drops one regular line height. actualLine now marks
                // the bottom rule of the first data row, and that row's text is drawn 3 points
                // above it.
                actualLine += fontCalibri10Regular.GetHeight();

                //distinict explosives
                List<Explosives> tempListExplosives = new List<Explosives>();
                for (int y = 0; y < allHoles.Count; y++)
                {
                    // Boosters and entries named "DECK" stay out of the explosive table; boosters
                    // are listed in the accessories table instead. Manually charged explosives are
                    // added only for holes with InputedCharge above 0 and a non-null Explosive
                    // that is not a booster.
                    tempListExplosives.AddRange(allHoles[y].ExplosivesAndQuantities1.Select(x => x.explosive).Where(x => x.TypeExplosive != Explosives.typeOfExplosive.booster && x.ExplosiveName != "DECK").ToList());
                    // A hole whose InputedCharge is 0 or below has its manual entries left out of
                    // this list. The quantity sums further down still add those entries for any
                    // name that does get a row, because they scan the InputedChargeList of every
                    // hole.
                    if (allHoles[y].InputedCharge > 0)
                    {
                        for (int k = 0; k < allHoles[y].InputedChargeList.Count; k++)
                        {
                            if (allHoles[y].InputedChargeList[k].Explosive != null && allHoles[y].InputedChargeList[k].Explosive.TypeExplosive != Explosives.typeOfExplosive.booster)
                            {
                                // The manual entry's explosive object is added as it is. A manual
                                // entry and a load entry naming the same product therefore end up
                                // as one row after the name merge, using the price of whichever
                                // object is kept.
                                tempListExplosives.Add(allHoles[y].InputedChargeList[k].Explosive);
                            }
                        }
                    }
                }
                // OrderBy is a stable sort, so the second OrderBy groups the rows by explosive
                // type and keeps name order within each type. Distinct only drops entries that
                // Equals treats as equal. Separate objects that share a name survive it and are
                // merged by name in the loop below.
                tempListExplosives = tempListExplosives.Distinct().OrderBy(x => x.ExplosiveName).OrderBy(x => x.TypeExplosive).ToList();
                // explosives is the section accumulator. Here it sums Price times quantity over
                // the explosive rows; each later section reassigns it or resets it to 0 before
                // using it for its own subtotal.
                double explosives = 0;
                //remove duplicated explosives
                List<int> removeIndex = new List<int>();
                // Keeps the first entry of each name and marks the later ones for removal. The
                // check on i skips entries that are already marked, so each later duplicate is
                // marked once. For example, A, A, A at 0, 1, 2 yields marks 1 and 2.
                for (int i = 0; i < tempListExplosives.Count - 1; i++)
                {
                    // Each entry is compared only with the entries after it, so every pair of
                    // positions is examined once, about n²/2 comparisons for n entries.
                    for (int k = i + 1; k < tempListExplosives.Count; k++)
                    {
                        // String == is ordinal and case-sensitive. Names that differ only in
                        // letter case or spacing stay as separate rows, each with its own quantity
                        // sum.
                        if (tempListExplosives[k].ExplosiveName == tempListExplosives[i].ExplosiveName)
                        {
                            if (!removeIndex.Any(x => x == i))
                            {
                                removeIndex.Add(k);
                            }
                        }
                    }
                }
                //remove duplicated explosives
                for (int i = removeIndex.Count - 1; i >= 0; --i)
                {
                    // Marks are removed starting from the last one. While the marks ascend, each
                    // removal leaves the lower indices still to be removed pointing at the same
                    // entries.
                    tempListExplosives.RemoveAt(removeIndex[i]);
                }


                double tonelage = 0;
                double General_Costs = 0;
                // One row is drawn for each remaining explosive. The row's Quantity and Total are
                // summed by name over every hole, so the merge above only decides which object's
                // name and Price the row shows.
                for (int i = 0; i < tempListExplosives.Count; i++)
                {
                    //name
                    text = tempListExplosives[i].ExplosiveName;
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    // Characters are dropped from the front until the text fits its column: 30 %
                    // of the page width for names, 20 % for numbers. An overlong value loses its
                    // leading characters, not its trailing ones. An empty string measures zero
                    // width and skips the loop.
                    while (size.Width > page.Width * 0.3)
                    {
                        // Substring(1, Length − 1) drops one leading character per pass, and the
                        // text is measured again each time. A name ten characters too long
                        // therefore takes ten passes.
                        text = text.Substring(1, text.Length - 1);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                    }
                    // Column borders sit at 5, 35, 55, 75 and 95 % of the page width. Each cell is
                    // centred on its column midpoint, for example (0.05 + 0.35) / 2 = 0.20, and
                    // its baseline is 3 points above the row's bottom rule.
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.20) - size.Width / 2, actualLine - 3);

                    //total 
                    text = string.Format("{0:#,0.00}", (allHoles.Select(x => x.ExplosivesAndQuantities1.Where(p => p.explosive.ExplosiveName == tempListExplosives[i].ExplosiveName).Sum(p => p.totalExplosive)).Sum() + (allHoles.Any(x => x.InputedChargeList.Any(p => (p.Explosive?.ExplosiveName ?? "") == tempListExplosives[i].ExplosiveName)) ? allHoles.Sum(x => !x.InputedChargeList.Any(p => (p.Explosive?.ExplosiveName ?? "") == tempListExplosives[i].ExplosiveName) ? 0 : x.InputedChargeList.Where(p => (p.Explosive?.ExplosiveName ?? "") == tempListExplosives[i].ExplosiveName).Sum(p => p.Quantity)) : 0)) * (isMetric ? 1 : kilo2libra)) + (isMetric ? " Kg" : " Lb");
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    // The unit suffix is part of the text, so trimming from the front removes
                    // leading digits and keeps the unit visible when the column is too narrow.
                    while (size.Width > page.Width * 0.2)
                    {
                        text = text.Substring(1, text.Length - 1);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                    }
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.45) - size.Width / 2, actualLine - 3);


                    //price
                    text = string.Format("{0:#,0.00}", tempListExplosives[i].Price);
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    while (size.Width > page.Width * 0.2)
                    {
                        text = text.Substring(1, text.Length - 1);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                    }
                    // Price is drawn as stored, with no kilo2libra conversion, in both unit
                    // systems.
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.65) - size.Width / 2, actualLine - 3);

                    //total
                    var total = tempListExplosives[i].Price * (allHoles.Select(x => x.ExplosivesAndQuantities1.Where(p => p.explosive.ExplosiveName == tempListExplosives[i].ExplosiveName).Sum(p => p.totalExplosive)).Sum() + (allHoles.Any(x => x.InputedChargeList.Any(p => (p.Explosive?.ExplosiveName ?? "") == tempListExplosives[i].ExplosiveName)) ? allHoles.Sum(x => !x.InputedChargeList.Any(p => (p.Explosive?.ExplosiveName ?? "") == tempListExplosives[i].ExplosiveName) ? 0 : x.InputedChargeList.Where(p => (p.Explosive?.ExplosiveName ?? "") == tempListExplosives[i].ExplosiveName).Sum(p => p.Quantity)) : 0));
                    text = string.Format("{0:#,0.00}", total);
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    while (size.Width > page.Width * 0.2)
                    {
                        text = text.Substring(1, text.Length - 1);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                    }
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.85) - size.Width / 2, actualLine - 3);
                    // The unrounded product is added. The subtotal can therefore differ in the
                    // last cent from the sum of the two-decimal figures printed in the Total
                    // column.
                    explosives += total;


                    // pen1 is shared, so it is set to dotted only for the inner rules and put back
                    // to solid afterwards. The outer borders use a new solid pen and stay solid.
                    pen1.DashStyle = XDashStyle.Dot;
                    // This dotted rule is the current row's bottom edge. Its top edge is either
                    // the previous row's rule or the header's solid rule.
                    gfx.DrawLine(pen1, page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.35, actualLine, page.Width * 0.35, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                    pen1.DashStyle = XDashStyle.Solid;
                    actualLine += fontCalibri10Regular.GetHeight();
                    // When a row passes the bottom margin, drawToeInfoPlusPage is called. The
                    // section title and header row are then drawn again so the table continues
                    // under the same columns.
                    if (actualLine > marInf)
                    {
                        // After drawToeInfoPlusPage returns, drawing continues with the same gfx
                        // field at whatever actualLine it leaves. Column positions keep using the
                        // width of the page passed to this method.
                        drawToeInfoPlusPage(page);
                        // This repeated title and header copy the block at the start of the table
                        // line for line, including the translation calls. A change to one needs
                        // the same change to the other.
                        text = "Explosive Cost";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);
                        actualLine += 3;
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                        actualLine += fontCalibri10Bold.GetHeight();
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.35, actualLine, page.Width * 0.35, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                        text = "Explosive Product";
                        text = General_Class.Translation.getTranslation(text, Main);
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.20) - size.Width / 2, actualLine - 3);

                        text = "Quantity";
                        text = General_Class.Translation.getTranslation(text, Main);
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.45) - size.Width / 2, actualLine - 3);
                        text = "Unit Price";
                        text = General_Class.Translation.getTranslation(text, Main);
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.65) - size.Width / 2, actualLine - 3);
                        text = "Total";
                        text = General_Class.Translation.getTranslation(text, Main);
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.85) - size.Width / 2, actualLine - 3);
                        actualLine += fontCalibri10Regular.GetHeight();
                    }
                }
                // Closes the table with a solid rule. Then draws a one-row box over the last two
                // columns to hold the "Total" label and the section subtotal.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                pen1.DashStyle = XDashStyle.Dot;
                // actualLine was already advanced past the last data row. These verticals,
                // together with the solid rule above, therefore frame one empty row at the foot of
                // the table, and the subtotal box is drawn below it.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(pen1, page.Width * 0.35, actualLine, page.Width * 0.35, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(pen1, page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(pen1, page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                pen1.DashStyle = XDashStyle.Solid;
                actualLine += fontCalibri10Bold.GetHeight();

                // The subtotal box covers only the last two columns. Its bottom rule spans 55 to
                // 95 %, and verticals at 55, 75 and 95 % close the label and value cells.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.95, actualLine);
                pen1.DashStyle = XDashStyle.Dot;
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(pen1, page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                pen1.DashStyle = XDashStyle.Solid;

                text = "Total";
                size = gfx.MeasureString(text, fontCalibri10Regular);
                // The Total label uses the regular font, like the data rows, and is centred in the
                // Unit Price column beside the figure.
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.65) - size.Width / 2, actualLine - 3);
                // explosives is reused as the running subtotal of every later section. The
                // explosive subtotal is kept in tonelage because the Explosive % share needs it at
                // the end.
                tonelage = explosives;
                //total 
                text = string.Format("{0:#,0.00}", explosives);
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.85) - size.Width / 2, actualLine - 3);


                // Two bold line heights separate the subtotal box from the next section title. No
                // margin check is made here, so the next title follows directly.
                actualLine += fontCalibri10Bold.GetHeight() * 2;

                // The explosive subtotal is the first part of General_Costs.
                General_Costs += explosives;


                // A single accessories table is built from three lists in turn: detonators and
                // connectors, then charge-rule and manual accessories, then boosters. All rows
                // share this header and a single subtotal box drawn after the boosters.
                text = "Accessories Cost";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);
                actualLine += 3;
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                actualLine += fontCalibri10Bold.GetHeight();
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.35, actualLine, page.Width * 0.35, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                text = "Accessories Product";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.20) - size.Width / 2, actualLine - 3);

                text = "Quantity";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.45) - size.Width / 2, actualLine - 3);
                text = "Unit Price";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.65) - size.Width / 2, actualLine - 3);
                text = "Total";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.85) - size.Width / 2, actualLine - 3);
                actualLine += fontCalibri10Regular.GetHeight();


                //detonators and conections
                List<Detonator> tempListDetonators = new List<Detonator>();
                for (int i = 0; i < allHoles.Count; i++)
                {
                    for (int j = 0; j < allHoles[i].Deck.Count; j++)
                    {
                        // What a deck contributes depends on Mode: 0 adds its connector, 1 or 3
                        // adds its detonator, 2 adds both, and any other mode adds nothing. Only
                        // decks whose index is below DecksAux.Count are considered, which is the
                        // same bound the counting below applies.
                        if (j < allHoles[i].DecksAux.Count)
                        {
                            // For example, a hole with two decks in modes 2 and 0 contributes its
                            // first deck's detonator and connector, plus the second deck's
                            // connector.
                            switch (allHoles[i].Deck[j].Mode)
                            {
                                case 0:
                                    // Mode 0 lists only the connector, so the deck's Detonator
                                    // object is not read for the listing.
                                    tempListDetonators.Add(allHoles[i].Deck[j].Connector);
                                    break;
                                case 1:
                                    tempListDetonators.Add(allHoles[i].Deck[j].Detonator);
                                    break;
                                case 2:
                                    tempListDetonators.Add(allHoles[i].Deck[j].Detonator);
                                    tempListDetonators.Add(allHoles[i].Deck[j].Connector);
                                    break;
                                case 3:
                                    tempListDetonators.Add(allHoles[i].Deck[j].Detonator);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    // Extra detonators are added whatever their type, so a cord used only as an
                    // extra detonator still gets its own row.
                    tempListDetonators.AddRange(allHoles[i].ExtraDetonators.Select(x => x.detonator).ToList());
                    // An in-hole detonator with an empty Name is not listed.
                    if (allHoles[i].InholeDetonator != null && allHoles[i].InholeDetonator.Name != "")
                    {
                        tempListDetonators.Add(allHoles[i].InholeDetonator);
                    }
                }
                for (int i = 0; i < Main.getTerrain().ListConnections.Count; i++)
                {
                    // Cord connections are not listed from here. A cord row appears only when that
                    // cord name also comes from a deck, an extra detonator or an in-hole
                    // detonator. Its connection lengths are then added in the Cord case below.
                    if (Main.getTerrain().ListConnections[i].Detonator.TypeDetonator != Detonator.typeOfDetonator.Cord)
                    {
                        tempListDetonators.Add(Main.getTerrain().ListConnections[i].Detonator);
                    }
                }
                // Uses the same stable double sort and name merge as the explosives: rows are
                // grouped by detonator type and ordered by name within a type.
                tempListDetonators = tempListDetonators.Distinct().OrderBy(x => x.Name).OrderBy(x => x.TypeDetonator).ToList();
                //remove duplicated detonators
                removeIndex = new List<int>();
                for (int i = 0; i < tempListDetonators.Count - 1; i++)
                {
                    for (int k = i + 1; k < tempListDetonators.Count; k++)
                    {
                        // Detonators merge by Name alone. Objects that share a Name but have
                        // different prices give one row, showing the Price of the copy kept, which
                        // is the first one after sorting.
                        if (tempListDetonators[k].Name == tempListDetonators[i].Name)
                        {
                            if (!removeIndex.Any(x => x == i))
                            {
                                removeIndex.Add(k);
                            }
                        }
                    }
                }
                //remove duplicated detonators
                for (int i = removeIndex.Count - 1; i >= 0; --i)
                {
                    tempListDetonators.RemoveAt(removeIndex[i]);
                }
                // explosives now accumulates the accessories subtotal, which covers detonators,
                // charge-rule accessories and boosters.
                explosives = 0;
                // Cords are split off after sorting and appended, so cord rows always come after
                // every other accessory row.
                List<Detonator> tempListCords = tempListDetonators.Where(x => x.TypeDetonator == Detonator.typeOfDetonator.Cord).ToList();
                tempListDetonators = tempListDetonators.Where(x => x.TypeDetonator != Detonator.typeOfDetonator.Cord).ToList();
                if (tempListCords.Count > 0)
                {
                    tempListDetonators.AddRange(tempListCords);
                }
                // Each accessory row recounts its quantity by name from holes and connections. The
                // switch on TypeDetonator below decides whether that quantity is a piece count or
                // a cord length.
                for (int i = 0; i < tempListDetonators.Count; i++)
                {
                    //name
                    text = tempListDetonators[i].Name;
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    while (size.Width > page.Width * 0.3)
                    {
                        text = text.Substring(1, text.Length - 1);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                    }
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.20) - size.Width / 2, actualLine - 3);
                    // contador holds the piece count for delays and connectors, and length holds
                    // the cord length. Only one of them is displayed and priced for a given row.
                    var contador = 0;
                    double length = 0;
                    // The quantity rule depends on the detonator type. Types not handled here keep
                    // contador and length at 0, so their row shows 0 and adds nothing to the
                    // subtotal.
                    switch (tempListDetonators[i].TypeDetonator)
                    {
                        // The three delay types share one rule: they count valid in-hole uses,
                        // valid deck uses, and all extra detonators with this name.
                        case Detonator.typeOfDetonator.DualDelay:
                        case Detonator.typeOfDetonator.InHoleDelay:
                        case Detonator.typeOfDetonator.Electronic:
                            //inhole delays
                            contador = allHoles.Where(x => x.InholeDetonator != null).Where(x => x.InholeDetonator.Name == tempListDetonators[i].Name && x.IsValidDetonatorAndCharge[0]).Count();
                            //decks detonators
                            var tempDelayDecks = allHoles.Where(x => x.Deck.Count > 0).ToList();
                            // The Count test only skips the name filter when no hole has decks;
                            // the result is the same either way.
                            if (tempDelayDecks.Count > 0)
                            {
                                // This pre-filters holes with any deck using this name. The inner
                                // loop still limits decks to DecksAux.Count and applies the
                                // validity flag.
                                tempDelayDecks = tempDelayDecks.Where(x => x.Deck.Any(p => p.Detonator.Name == tempListDetonators[i].Name)).ToList();
                                for (int k = 0; k < tempDelayDecks.Count; k++)
                                {
                                    for (int n = 0; n < tempDelayDecks[k].Deck.Count; n++)
                                    {
                                        // For example, take a hole whose decks 0 and 1 both use
                                        // this detonator, with flags [true, true, false]. It adds
                                        // 1: deck 0 reads flag 1, which is set, and deck 1 reads
                                        // flag 2, which is not.
                                        if (n < tempDelayDecks[k].DecksAux.Count && tempDelayDecks[k].Deck[n].Detonator.Name == tempListDetonators[i].Name && tempDelayDecks[k].IsValidDetonatorAndCharge[n + 1])
                                        {
                                            contador += 1;
                                        }
                                    }
                                }
                            }
                            //extradelays
                            if (allHoles.Any(x => x.ExtraDetonators.Count > 0))
                            {
                                // Adds, for each hole, how many of its extra detonators carry this
                                // name. Extra detonators are counted without a validity check.
                                contador += allHoles.Where(x => x.ExtraDetonators.Count > 0).Select(x => new { x, contador = x.ExtraDetonators.Count(p => p.detonator.Name == tempListDetonators[i].Name) }).Sum(x => x.contador);
                            }
                            break;
                        // Surface connectors count terrain connections with this name, deck
                        // connectors with this name, and extra detonators with this name. No
                        // validity flag is checked in this case.
                        case Detonator.typeOfDetonator.SurfaceConnector:
                            //insurface connectors
                            contador = Main.getTerrain().ListConnections.Where(x => x.Detonator.Name == tempListDetonators[i].Name).Count();
                            //decks connectors
                            var tempDelayConnectors = allHoles.Where(x => x.Deck.Count > 0).ToList();
                            if (tempDelayConnectors.Count > 0)
                            {
                                tempDelayConnectors = tempDelayConnectors.Where(x => x.Deck.Any(p => p.Connector.Name == tempListDetonators[i].Name)).ToList();
                                for (int k = 0; k < tempDelayConnectors.Count; k++)
                                {
                                    for (int n = 0; n < tempDelayConnectors[k].Deck.Count; n++)
                                    {
                                        // A deck connector counts whenever its name matches and
                                        // the deck index is below DecksAux.Count, regardless of
                                        // the deck's Mode. The listing above, by contrast, adds a
                                        // deck's connector only for modes 0 and 2.
                                        if (n < tempDelayConnectors[k].DecksAux.Count && tempDelayConnectors[k].Deck[n].Connector.Name == tempListDetonators[i].Name)
                                        {
                                            contador += 1;
                                        }
                                    }
                                }
                            }
                            //extradelays
                            if (allHoles.Any(x => x.ExtraDetonators.Count > 0))
                            {
                                // Extra detonators named like this connector add to its count,
                                // using the same per-hole tally as the delay case.
                                contador += allHoles.Where(x => x.ExtraDetonators.Count > 0).Select(x => new { x, contador = x.ExtraDetonators.Count(p => p.detonator.Name == tempListDetonators[i].Name) }).Sum(x => x.contador);
                            }
                            break;
                        case Detonator.typeOfDetonator.Cord:
                            // For cord the quantity builds up in length, while contador stays 0.
                            var tempHolesWithCord = allHoles.Where(x => x.Type != Borehole.Borehole.typeOfBorehole.Ghost).ToList();

                            // Cord quantity is a length. A matching in-hole detonator adds the
                            // full hole Length, and so does each matching extra detonator. Each
                            // matching connection adds the straight distance between the two
                            // connected hole positions. For example, two 12 m holes with cord
                            // in-hole, joined by a 5 m connection, give 12 + 12 + 5 = 29.
                            for (int k = 0; k < tempHolesWithCord.Count; k++)
                            {
                                // The null test keeps holes without an in-hole detonator from
                                // reaching the Name comparison.
                                if (tempHolesWithCord[k].InholeDetonator != null && tempHolesWithCord[k].InholeDetonator.Name == tempListDetonators[i].Name)
                                {
                                    length += tempHolesWithCord[k].Length;
                                }
                                if (tempHolesWithCord[k].ExtraDetonators.Count > 0)
                                {
                                    for (int j = 0; j < tempHolesWithCord[k].ExtraDetonators.Count; j++)
                                    {
                                        var extraDetonator = tempHolesWithCord[k].ExtraDetonators[j];
                                        // Each matching extra detonator adds another full hole
                                        // Length. Two cord extras on a 12 m hole therefore add 24,
                                        // on top of any in-hole cord.
                                        if (extraDetonator.detonator != null && extraDetonator.detonator.Name == tempListDetonators[i].Name)
                                        {
                                            length += tempHolesWithCord[k].Length;
                                        }
                                    }
                                }
                            }
                            // This loop adds every connection carrying this cord name, including
                            // the cord connections that were kept out of the listing loop above.
                            var tempConnectorCord = Main.getTerrain().ListConnections;
                            for (int k = 0; k < tempConnectorCord.Count; k++)
                            {
                                var Conection = tempConnectorCord[k];
                                // A connection with a null Detonator is passed over here.
                                if (Conection.Detonator != null && Conection.Detonator.Name == tempListDetonators[i].Name)
                                {
                                    length += Microsoft.Xna.Framework.Vector3.Distance(Conection.Borehole1.Position, Conection.Borehole2.Position);
                                }
                            }
                            break;
                    }
                    
                    // Cord shows its length with two decimals; every other type shows a whole
                    // count.
                    text = tempListDetonators[i].TypeDetonator == Detonator.typeOfDetonator.Cord ? string.Format("{0:0.00}", length) : contador.ToString();
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    // The quantity text is not trimmed to the column, and no meter2feet conversion
                    // is applied, so cord length appears in the unit of the stored lengths and
                    // positions.
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.45) - size.Width / 2, actualLine - 3);
                    //price
                    text = string.Format("{0:#,0.00}", tempListDetonators[i].Price);
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    while (size.Width > page.Width * 0.2)
                    {
                        text = text.Substring(1, text.Length - 1);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                    }
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.65) - size.Width / 2, actualLine - 3);

                    //total 
                    text = string.Format("{0:#,0.00}", tempListDetonators[i].Price * (tempListDetonators[i].TypeDetonator == Detonator.typeOfDetonator.Cord ? length : contador));
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    // The same product is added to the subtotal, so the subtotal matches the
                    // unrounded row totals of this list.
                    explosives += tempListDetonators[i].Price * (tempListDetonators[i].TypeDetonator == Detonator.typeOfDetonator.Cord ? length : contador);
                    while (size.Width > page.Width * 0.2)
                    {
                        text = text.Substring(1, text.Length - 1);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                    }
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.85) - size.Width / 2, actualLine - 3);

                    pen1.DashStyle = XDashStyle.Dot;
                    gfx.DrawLine(pen1, page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.35, actualLine, page.Width * 0.35, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                    pen1.DashStyle = XDashStyle.Solid;
                    actualLine += fontCalibri10Regular.GetHeight();

                    // Same page-break rule as the explosive table, with the accessories title and
                    // header repeated.
                    if (actualLine > marInf)
                    {
                        // The page-break block is repeated in each of the three accessory row
                        // loops. A break can fall inside any of the lists, and the header is
                        // restored each time.
                        drawToeInfoPlusPage(page);
                        text = "Accessories Cost";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);
                        actualLine += 3;
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                        actualLine += fontCalibri10Bold.GetHeight();
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.35, actualLine, page.Width * 0.35, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                        text = "Accessories Product";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.20) - size.Width / 2, actualLine - 3);

                        text = "Quantity";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.45) - size.Width / 2, actualLine - 3);
                        text = "Unit Price";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.65) - size.Width / 2, actualLine - 3);
                        text = "Total";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.85) - size.Width / 2, actualLine - 3);
                        actualLine += fontCalibri10Regular.GetHeight();
                    }
                }

                // Each tuple pairs an accessory object with a piece quantity. One tuple is added
                // per occurrence, and the merge below folds them into one entry per Name.
                List<Tuple<GalrevelAccessories.GalrevelAccessories,double>> listGalrevel = new List<Tuple<GalrevelAccessories.GalrevelAccessories, double>>();
                //charge rules
                for (int i = 0; i < allHoles.Count; i++)
                {
                    
                    // A ChargeRuleCode of 0 or below means the hole has no rule to look up.
                    if (allHoles[i].ChargeRuleCode > 0)
                    {
                        // Every hole that uses a charge rule adds that rule's accessory entries
                        // again. A rule used by 10 holes therefore adds 10 sets of entries, which
                        // the merge below sums by name.
                        var chargeRule = Main.AllChargeRules.Where(x => x.Code == allHoles[i].ChargeRuleCode).ToList();
                        if (chargeRule.Count > 0)
                        {
                            //add new entry for rule
                            if (chargeRule.Any(x => x.GalrevelAccessories != null))
                            {
                                chargeRule = chargeRule.Where(x => x.GalrevelAccessories != null).ToList();
                                // The rule quantity is turned into pieces by dividing by the
                                // accessory Length. For example, Qty 12 over Length 3 gives 4.
                                chargeRule.ForEach(x => listGalrevel.Add(new Tuple<GalrevelAccessories.GalrevelAccessories, double>(x.GalrevelAccessories, x.Qty/x.GalrevelAccessories.Length)));
                            }
                        }
                    }
                    //imputed charge
                    for (int k = 0; k < allHoles[i].InputedChargeList.Count; k++)
                    {
                        if (allHoles[i].InputedChargeList[k].GalrevelAccessory != null)
                        {
                            // Manually charged accessories add their Quantity as entered, with no
                            // Length division.
                            listGalrevel.Add(new Tuple<GalrevelAccessories.GalrevelAccessories,double>(allHoles[i].InputedChargeList[k].GalrevelAccessory,allHoles[i].InputedChargeList[k].Quantity));
                        }
                    }
                }
                //merge
                for (int i = 0; i < listGalrevel.Count - 1; i++)
                {
                    for (int j = i + 1; j < listGalrevel.Count; j++)
                    {
                        if (listGalrevel[j].Item1.Name == listGalrevel[i].Item1.Name)
                        {
                            // Tuple items are read-only, so the sum is stored by replacing the
                            // tuple at i with a new one that keeps the same accessory object.
                            listGalrevel[i] = new Tuple<GalrevelAccessories.GalrevelAccessories, double>(listGalrevel[i].Item1, listGalrevel[i].Item2 + listGalrevel[j].Item2);
                            listGalrevel[j] = new Tuple<GalrevelAccessories.GalrevelAccessories, double>(listGalrevel[j].Item1, 0);

                        }
                    }
                }
                // Keeping only positive quantities drops the zeroed duplicates, and also drops any
                // name whose summed quantity is 0 or below.
                listGalrevel= listGalrevel.Where(x=>x.Item2>0).ToList();
                for (int i = 0; i < listGalrevel.Count; i++)
                {
                    //name
                    text = listGalrevel[i].Item1.Name;
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    while (size.Width > page.Width * 0.3)
                    {
                        text = text.Substring(1, text.Length - 1);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                    }
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.20) - size.Width / 2, actualLine - 3);
                    //qty
                    var qty = listGalrevel[i].Item2;
                    // qty uses the default double format, so fractional rule quantities print with
                    // all their digits.
                    text = qty.ToString();
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.45) - size.Width / 2, actualLine - 3);
                    //price
                    text = string.Format("{0:#,0.00}", listGalrevel[i].Item1.Price);
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    while (size.Width > page.Width * 0.2)
                    {
                        text = text.Substring(1, text.Length - 1);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                    }
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.65) - size.Width / 2, actualLine - 3);

                    //total     
                    text = string.Format("{0:#,0.00}",listGalrevel[i].Item1.Price * qty);
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    explosives += listGalrevel[i].Item1.Price * qty;
                    while (size.Width > page.Width * 0.2)
                    {
                        text = text.Substring(1, text.Length - 1);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                    }
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.85) - size.Width / 2, actualLine - 3);

                    pen1.DashStyle = XDashStyle.Dot;
                    gfx.DrawLine(pen1, page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.35, actualLine, page.Width * 0.35, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                    pen1.DashStyle = XDashStyle.Solid;
                    actualLine += fontCalibri10Regular.GetHeight();

                    // Charge-rule rows continue the accessories table, so a page break repeats the
                    // accessories title.
                    if (actualLine > marInf)
                    {
                        drawToeInfoPlusPage(page);
                        text = "Accessories Cost";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);
                        actualLine += 3;
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                        actualLine += fontCalibri10Bold.GetHeight();
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.35, actualLine, page.Width * 0.35, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                        text = "Accessories Product";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.20) - size.Width / 2, actualLine - 3);

                        text = "Quantity";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.45) - size.Width / 2, actualLine - 3);
                        text = "Unit Price";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.65) - size.Width / 2, actualLine - 3);
                        text = "Total";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.85) - size.Width / 2, actualLine - 3);
                        actualLine += fontCalibri10Regular.GetHeight();
                    }
                }

                //boosters
                List<Explosives> tempListBooster = new List<Explosives>();
                for (int i = 0; i < allHoles.Count; i++)
                {
                    // Boosters from hole loads and from manual charges are gathered here, so they
                    // stay inside the accessories table and subtotal.
                    tempListBooster.AddRange(allHoles[i].ExplosivesAndQuantities1.Where(x => x.explosive.TypeExplosive == Explosives.typeOfExplosive.booster).Select(x => x.explosive).ToList());
                    for (int k = 0; k < allHoles[i].InputedChargeList.Count; k++)
                    {
                        var exp = allHoles[i].InputedChargeList[k].Explosive;
                        // Manual boosters are taken from every hole, whatever its InputedCharge,
                        // unlike manual explosives in the explosive table.
                        if (exp != null && exp.TypeExplosive == Explosives.typeOfExplosive.booster)
                        {
                            tempListBooster.Add(exp);
                        }
                    }
                }
                // Boosters are sorted by name only; the same name merge follows.
                tempListBooster = tempListBooster.Distinct().OrderBy(x => x.ExplosiveName).ToList();
                //remove duplicated boosters
                removeIndex = new List<int>();
                for (int i = 0; i < tempListBooster.Count - 1; i++)
                {
                    for (int k = i + 1; k < tempListBooster.Count; k++)
                    {
                        if (tempListBooster[k].ExplosiveName == tempListBooster[i].ExplosiveName)
                        {
                            if (!removeIndex.Any(x => x == i))
                            {
                                removeIndex.Add(k);
                            }
                        }
                    }
                }
                //remove duplicated boosters
                for (int i = removeIndex.Count - 1; i >= 0; --i)
                {
                    tempListBooster.RemoveAt(removeIndex[i]);
                }
                // Each booster row takes its quantity by name from all holes, and its Price from
                // the entry kept by the merge.
                for (int i = 0; i < tempListBooster.Count; i++)
                {
                    //name
                    text = tempListBooster[i].ExplosiveName;
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    while (size.Width > page.Width * 0.3)
                    {
                        text = text.Substring(1, text.Length - 1);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                    }
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.20) - size.Width / 2, actualLine - 3);
                    //qty
                    var qty = allHoles.Select(x => x.ExplosivesAndQuantities1.Where(p => p.explosive.ExplosiveName == tempListBooster[i].ExplosiveName).Sum(p => p.totalExplosive)).Sum() + allHoles.Sum(x => !x.InputedChargeList.Any(p => (p.Explosive?.ExplosiveName ?? "") == tempListBooster[i].ExplosiveName) ? 0 : x.InputedChargeList.Where(p => (p.Explosive?.ExplosiveName ?? "") == tempListBooster[i].ExplosiveName).Sum(p => p.Quantity));
                    // The default double format keeps every digit of the sum, and the text is not
                    // trimmed to the column.
                    text = qty.ToString();
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.45) - size.Width / 2, actualLine - 3);
                    //price
                    text = string.Format("{0:#,0.00}", tempListBooster[i].Price);
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    while (size.Width > page.Width * 0.2)
                    {
                        text = text.Substring(1, text.Length - 1);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                    }
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.65) - size.Width / 2, actualLine - 3);

                    //total 

                    text = string.Format("{0:#,0.00}", (tempListBooster[i].Price * qty));
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    explosives += tempListBooster[i].Price * qty;
                    while (size.Width > page.Width * 0.2)
                    {
                        text = text.Substring(1, text.Length - 1);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                    }
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.85) - size.Width / 2, actualLine - 3);

                    pen1.DashStyle = XDashStyle.Dot;
                    gfx.DrawLine(pen1, page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.35, actualLine, page.Width * 0.35, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                    pen1.DashStyle = XDashStyle.Solid;
                    actualLine += fontCalibri10Regular.GetHeight();

                    // Booster rows also continue the accessories table across a page break.
                    if (actualLine > marInf)
                    {
                        drawToeInfoPlusPage(page);
                        text = "Accessories Cost";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);
                        actualLine += 3;
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                        actualLine += fontCalibri10Bold.GetHeight();
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.35, actualLine, page.Width * 0.35, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                        text = "Accessories Product";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.20) - size.Width / 2, actualLine - 3);

                        text = "Quantity";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.45) - size.Width / 2, actualLine - 3);
                        text = "Unit Price";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.65) - size.Width / 2, actualLine - 3);
                        text = "Total";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.85) - size.Width / 2, actualLine - 3);
                        actualLine += fontCalibri10Regular.GetHeight();
                    }
                }
                // The empty closing row and the subtotal box are drawn once, after the booster
                // rows. The whole accessories table therefore has a single Total, even when some
                // of the three lists are empty.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                pen1.DashStyle = XDashStyle.Dot;
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(pen1, page.Width * 0.35, actualLine, page.Width * 0.35, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(pen1, page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(pen1, page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                pen1.DashStyle = XDashStyle.Solid;
                actualLine += fontCalibri10Bold.GetHeight();

                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.95, actualLine);
                pen1.DashStyle = XDashStyle.Dot;
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(pen1, page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                pen1.DashStyle = XDashStyle.Solid;

                text = "Total";
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.65) - size.Width / 2, actualLine - 3);

                //total 
                text = string.Format("{0:#,0.00}", explosives);
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.85) - size.Width / 2, actualLine - 3);
                // AccessoriesCosts holds detonators, charge-rule accessories and boosters
                // together; the Accessories % share uses it.
                AccessoriesCosts = explosives;


                actualLine += fontCalibri10Bold.GetHeight() * 2;

                // After this line General_Costs holds the explosive and accessory subtotals.
                General_Costs += explosives;


                // The drilling title and header are drawn even when there are no holes. In that
                // case the rows, closing row and subtotal box below are skipped, leaving a header
                // with no table body.
                text = "Drilling Cost";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);
                actualLine += 3;
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                actualLine += fontCalibri10Bold.GetHeight();
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.35, actualLine, page.Width * 0.35, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                // The name column is titled Diameter, and its rows show each Drilling Name. For
                // holes without a drilling name, that is the diameter times 1000, rounded.
                text = "Diameter";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.20) - size.Width / 2, actualLine - 3);

                // The quantity column header names the length unit of the report.
                text = isMetric ? "Meters" : "Feet";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.45) - size.Width / 2, actualLine - 3);
                text = "Unit Price";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.65) - size.Width / 2, actualLine - 3);
                text = "Total";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.85) - size.Width / 2, actualLine - 3);
                actualLine += fontCalibri10Regular.GetHeight();

                // diameters holds distinct drilling names, not numeric diameters, and stays empty
                // when there are no holes.
                List<string> diameters = new List<string>();
                // allHoles already excludes ghost holes, so the drilling table is drawn whenever
                // at least one hole exists. With no holes, DrillingCosts stays 0 and no drilling
                // cost enters General_Costs.
                if (allHoles.Any(x=>x.Type != Borehole.Borehole.typeOfBorehole.Ghost))
                {



                    //select drillings and fill with empty
                    List<Borehole.Borehole> temp = allHoles.Where(x => x.Type != Borehole.Borehole.typeOfBorehole.Ghost).ToList();
                    foreach (var item in temp)
                    {
                        // A hole with no named drilling gets a zero-priced Drilling named after
                        // its diameter times 1000, rounded. For example, 0.1016 gives "102". This
                        // replaces the hole's own Drilling object, so the change outlives the
                        // report.
                        if (item.Drilling.Name == "")
                        {
                            item.Drilling = new Drilling() { Diameter = (int)Math.Round(item.Diameter * 1000), Name = (Math.Round(item.Diameter * 1000)).ToString(), Price = 0 };
                        }
                    }
                    // Produces one row per distinct drilling name. Each row's price comes from the
                    // first Drilling in hole order that has that name.
                    diameters = temp.Where(x => x.Type != Borehole.Borehole.typeOfBorehole.Ghost).Select(x => x.Drilling.Name).Distinct().ToList();
                    // drillings is taken after the empty names have been filled. Every name in
                    // diameters therefore has at least one match, and each First lookup below
                    // finds one.
                    List<Drilling> drillings = temp.Select(x => x.Drilling).ToList();
                        // explosives is reset to hold the drilling subtotal.
                        explosives = 0;
                    // One row is drawn per distinct drilling name, each priced from the first
                    // Drilling object in drillings that has that name.
                    for (int i = 0; i < diameters.Count; i++)
                    {
                        //name
                        text = drillings.First(x => x.Name == diameters[i]).Name;
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        while (size.Width > page.Width * 0.3)
                        {
                            text = text.Substring(1, text.Length - 1);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                        }
                        gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.20) - size.Width / 2, actualLine - 3);

                        //total 
                        double meters = 0;
                        //distinct actual drilling
                        if (temp.Any(x => x.Drilling.Name == diameters[i]))
                        {
                            // Meters are the summed Length of the holes using this drilling. The
                            // display converts them with meter2feet and rounds to whole units.
                            meters = temp.Where(x => x.Drilling.Name == diameters[i]).Select(x => x.Length).Sum();
                        }
                        // The {0:0} format rounds to a whole number, so 123.6 m shows as 124.
                        // Imperial reports multiply by meter2feet before rounding.
                        text = string.Format("{0:0}", meters * (isMetric ? 1 : meter2feet));
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.45) - size.Width / 2, actualLine - 3);

                        double price = 0;
                        if (temp.Any(x => x.Drilling.Name == diameters[i]))
                        {
                            // In imperial reports the displayed unit price is divided by 3.281,
                            // but the row total still uses the undivided Price times meters. For
                            // example, Price 10 over 100 m shows 3.05 as the imperial unit price
                            // and 1,000.00 as the total in both systems.
                            price = drillings.First(x => x.Name == diameters[i]).Price / (Main.getConfiguration().IsMetric ? 1 : meter2feet);
                        }
                        //price
                        text = string.Format("{0:#,0.00}", price);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        while (size.Width > page.Width * 0.2)
                        {
                            text = text.Substring(1, text.Length - 1);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                        }
                        gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.65) - size.Width / 2, actualLine - 3);

                        // The total multiplies the first Drilling's Price by the unconverted
                        // meters, and the same product is added to the subtotal on the next line.
                        // For example, Price 12 over 250 m gives 3,000.00.
                        text = string.Format("{0:#,0.00}", drillings.First(x => x.Name == diameters[i]).Price * meters);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        explosives += drillings.First(x => x.Name == diameters[i]).Price * meters;
                        while (size.Width > page.Width * 0.2)
                        {
                            text = text.Substring(1, text.Length - 1);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                        }
                        gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.85) - size.Width / 2, actualLine - 3);

                        pen1.DashStyle = XDashStyle.Dot;
                        gfx.DrawLine(pen1, page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(pen1, page.Width * 0.35, actualLine, page.Width * 0.35, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(pen1, page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(pen1, page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                        pen1.DashStyle = XDashStyle.Solid;
                        actualLine += fontCalibri10Regular.GetHeight();
                        // Same page-break rule; the drilling title and header row are repeated.
                        if (actualLine > marInf)
                        {
                            drawToeInfoPlusPage(page);
                            text = "Drilling Cost";
                            size = gfx.MeasureString(text, fontCalibri10Bold);
                            gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);
                            actualLine += 3;
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                            actualLine += fontCalibri10Bold.GetHeight();
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.35, actualLine, page.Width * 0.35, actualLine - fontCalibri10Bold.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                            text = "Diameter";
                            size = gfx.MeasureString(text, fontCalibri10Bold);
                            gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.20) - size.Width / 2, actualLine - 3);

                            text = "Meters";
                            size = gfx.MeasureString(text, fontCalibri10Bold);
                            gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.45) - size.Width / 2, actualLine - 3);
                            text = "Unit Price";
                            size = gfx.MeasureString(text, fontCalibri10Bold);
                            gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.65) - size.Width / 2, actualLine - 3);
                            text = "Total";
                            size = gfx.MeasureString(text, fontCalibri10Bold);
                            gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.85) - size.Width / 2, actualLine - 3);
                            actualLine += fontCalibri10Regular.GetHeight();
                        }
                    }
                    // The empty closing row and subtotal box are drawn only inside this branch, so
                    // with no holes the drilling section ends after its header.
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                    pen1.DashStyle = XDashStyle.Dot;
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.35, actualLine, page.Width * 0.35, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                    pen1.DashStyle = XDashStyle.Solid;
                    actualLine += fontCalibri10Bold.GetHeight();

                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.95, actualLine);
                    pen1.DashStyle = XDashStyle.Dot;
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                    pen1.DashStyle = XDashStyle.Solid;

                    text = "Total";
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.65) - size.Width / 2, actualLine - 3);

                    //total 
                    text = string.Format("{0:#,0.00}", explosives);
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.85) - size.Width / 2, actualLine - 3);
                    // DrillingCosts keeps this subtotal for the Drilling % share, because
                    // explosives is reset again for the extra costs.
                    DrillingCosts = explosives;


                    actualLine += fontCalibri10Bold.GetHeight() * 2;

                    General_Costs += explosives;
                }

                //inputed charge       
                List<ExtraCosts> ExtraCosts;
                // Only manual entries with a positive Quantity are listed, and the section is
                // drawn only if at least one remains in either list.
                List<ExtraChargeData> charges = this.Main.getTerrain().ExtraChargeData.Where(x=>x.Quantity > 0).ToList();
                List<ExtraInitiationSystemData> initiators = this.Main.getTerrain().ExtraInitiationSystemData.Where(x => x.Quantity > 0).ToList();
                // inputedCharge is a separate accumulator, so explosives keeps the drilling
                // subtotal while this table runs.
                double inputedCharge = 0;
                if (charges.Count > 0 || initiators.Count > 0)
                {
                    text = "Inputed Manually";
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);
                    actualLine += 3;
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                    actualLine += fontCalibri10Bold.GetHeight();
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.35, actualLine, page.Width * 0.35, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                    text = "Product";
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.20) - size.Width / 2, actualLine - 3);

                    text = "Quantity";
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.45) - size.Width / 2, actualLine - 3);
                    text = "Unit Price";
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.65) - size.Width / 2, actualLine - 3);
                    text = "Total";
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.85) - size.Width / 2, actualLine - 3);
                    actualLine += fontCalibri10Regular.GetHeight();
                    // Charge rows come first, in terrain list order, with no sorting or name
                    // merge, so two entries for one product show as two rows.
                    for (int i = 0; i < charges.Count; i++)
                    {
                        //name
                        text = charges[i].explosive.ExplosiveName;
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        while (size.Width > page.Width * 0.3)
                        {
                            text = text.Substring(1, text.Length - 1);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                        }
                        gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.20) - size.Width / 2, actualLine - 3);

                        // Boosters are counted in pieces, with "ud" for exactly 1 and "uds"
                        // otherwise. Other explosives are weights converted to Lb for display
                        // only; the total uses the raw Quantity.
                        if (charges[i].explosive.TypeExplosive == Explosives.typeOfExplosive.booster)
                        {
                            // For example, Quantity 1 shows 1.00 ud and Quantity 2 shows 2.00 uds.
                            // A booster quantity is never converted to pounds.
                            text = string.Format("{0:#,0.00}", charges[i].Quantity) + (charges[i].Quantity == 1 ? " ud" : " uds");
                        }
                        else
                        {
                            // For example, a stored 40 shows as 40.00 Kg in metric reports, and as
                            // 40 times kilo2libra followed by Lb otherwise.
                            text = string.Format("{0:#,0.00}", charges[i].Quantity * (isMetric ? 1 : kilo2libra)) + (isMetric ? " Kg" : " Lb");
                        }
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        while (size.Width > page.Width * 0.2)
                        {
                            text = text.Substring(1, text.Length - 1);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                        }
                        gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.45) - size.Width / 2, actualLine - 3);
                        //price
                        var total = charges[i].explosive.Price * charges[i].Quantity;
                        text = string.Format("{0:#,0.00}", charges[i].explosive.Price);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        while (size.Width > page.Width * 0.2)
                        {
                            text = text.Substring(1, text.Length - 1);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                        }
                        gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.65) - size.Width / 2, actualLine - 3);
                        //total 
                        text = string.Format("{0:#,0.00}", total);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        while (size.Width > page.Width * 0.2)
                        {
                            text = text.Substring(1, text.Length - 1);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                        }
                        gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.85) - size.Width / 2, actualLine - 3);
                        // Each manual row's total is added unrounded to inputedCharge.
                        inputedCharge += total;
                        pen1.DashStyle = XDashStyle.Dot;
                        gfx.DrawLine(pen1, page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(pen1, page.Width * 0.35, actualLine, page.Width * 0.35, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(pen1, page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(pen1, page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                        pen1.DashStyle = XDashStyle.Solid;
                        actualLine += fontCalibri10Regular.GetHeight();

                        // A page break inside the manual table repeats its title and header.
                        if (actualLine > marInf)
                        {
                            drawToeInfoPlusPage(page);
                            text = "Inputed Manually";
                            size = gfx.MeasureString(text, fontCalibri10Bold);
                            gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);
                            actualLine += 3;
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                            actualLine += fontCalibri10Bold.GetHeight();
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.35, actualLine, page.Width * 0.35, actualLine - fontCalibri10Bold.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                            text = "Product";
                            size = gfx.MeasureString(text, fontCalibri10Bold);
                            gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.20) - size.Width / 2, actualLine - 3);

                            text = "Quantity";
                            size = gfx.MeasureString(text, fontCalibri10Bold);
                            gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.45) - size.Width / 2, actualLine - 3);
                            text = "Unit Price";
                            size = gfx.MeasureString(text, fontCalibri10Bold);
                            gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.65) - size.Width / 2, actualLine - 3);
                            text = "Total";
                            size = gfx.MeasureString(text, fontCalibri10Bold);
                            gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.85) - size.Width / 2, actualLine - 3);
                            actualLine += fontCalibri10Regular.GetHeight();
                        }
                    }


                    // Initiator rows follow the charge rows in the same table and add to the same
                    // subtotal.
                    for (int i = 0; i < initiators.Count; i++)
                    {
                        //name
                        text = initiators[i].detonator.Name;
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        while (size.Width > page.Width * 0.3)
                        {
                            text = text.Substring(1, text.Length - 1);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                        }
                        gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.20) - size.Width / 2, actualLine - 3);

                        // Non-cord initiators are pieces. Cord is a length converted to feet for
                        // display only, while the total uses the raw Quantity.
                        if (initiators[i].detonator.TypeDetonator != Detonator.typeOfDetonator.Cord)
                        {
                            // For example, Quantity 1 shows 1.00 ud and 0.5 shows 0.50 uds, since
                            // only exactly 1 takes the singular.
                            text = string.Format("{0:#,0.00}", initiators[i].Quantity) + (initiators[i].Quantity == 1 ? " ud" : " uds");
                        }
                        else
                        {
                            text = string.Format("{0:#,0.00}", initiators[i].Quantity * (isMetric ? 1 : meter2feet)) + (isMetric ? " m" : " ft");
                        }
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        while (size.Width > page.Width * 0.2)
                        {
                            text = text.Substring(1, text.Length - 1);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                        }
                        gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.45) - size.Width / 2, actualLine - 3);
                        //price
                        var total2 = initiators[i].detonator.Price * (initiators[i].Quantity);
                        text = string.Format("{0:#,0.00}", initiators[i].detonator.Price);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        while (size.Width > page.Width * 0.2)
                        {
                            text = text.Substring(1, text.Length - 1);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                        }
                        gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.65) - size.Width / 2, actualLine - 3);
                        //total 
                        text = string.Format("{0:#,0.00}", total2);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        while (size.Width > page.Width * 0.2)
                        {
                            text = text.Substring(1, text.Length - 1);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                        }
                        gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.85) - size.Width / 2, actualLine - 3);
                        inputedCharge += total2;
                        pen1.DashStyle = XDashStyle.Dot;
                        gfx.DrawLine(pen1, page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(pen1, page.Width * 0.35, actualLine, page.Width * 0.35, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(pen1, page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(pen1, page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                        pen1.DashStyle = XDashStyle.Solid;
                        actualLine += fontCalibri10Regular.GetHeight();

                        // Same page-break rule for the initiator rows.
                        if (actualLine > marInf)
                        {
                            drawToeInfoPlusPage(page);
                            text = "Inputed Manually";
                            size = gfx.MeasureString(text, fontCalibri10Bold);
                            gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);
                            actualLine += 3;
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                            actualLine += fontCalibri10Bold.GetHeight();
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.35, actualLine, page.Width * 0.35, actualLine - fontCalibri10Bold.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                            text = "Product";
                            size = gfx.MeasureString(text, fontCalibri10Bold);
                            gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.20) - size.Width / 2, actualLine - 3);

                            text = "Quantity";
                            size = gfx.MeasureString(text, fontCalibri10Bold);
                            gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.45) - size.Width / 2, actualLine - 3);
                            text = "Unit Price";
                            size = gfx.MeasureString(text, fontCalibri10Bold);
                            gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.65) - size.Width / 2, actualLine - 3);
                            text = "Total";
                            size = gfx.MeasureString(text, fontCalibri10Bold);
                            gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.85) - size.Width / 2, actualLine - 3);
                            actualLine += fontCalibri10Regular.GetHeight();
                        }
                    }



                    // The manual table closes with the same empty framed row and Total box as the
                    // cost tables above.
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                    pen1.DashStyle = XDashStyle.Dot;
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.35, actualLine, page.Width * 0.35, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                    pen1.DashStyle = XDashStyle.Solid;
                    actualLine += fontCalibri10Bold.GetHeight();

                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.95, actualLine);
                    pen1.DashStyle = XDashStyle.Dot;
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                    pen1.DashStyle = XDashStyle.Solid;

                    text = "Total";
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.65) - size.Width / 2, actualLine - 3);

                    //total 
                    text = string.Format("{0:#,0.00}",inputedCharge);
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.85) - size.Width / 2, actualLine - 3);

                    actualLine += fontCalibri10Bold.GetHeight() * 2;
                    // The manual subtotal enters General_Costs but none of the three shares.
                    // Because of this, the shares in the summary need not add up to 100 %.
                    General_Costs += inputedCharge;
                }


                // Blast Cost is General_Costs before any extra costs are added.
                actualLine += 3;

                // Blast Cost is a single line: the bold title at marEsq, and the figure in the
                // larger bold font, right-aligned at marDir on the same baseline.
                text = "Blast Cost";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);

                //blast cost
                text = string.Format("{0:#,0.00}", General_Costs);
                size = gfx.MeasureString(text, fontCalibri12Bold);
                // Right-aligned to marDir by subtracting the measured width of the figure.
                gfx.DrawString(text, fontCalibri12Bold, XBrushes.Black, marDir - size.Width, actualLine);
                // The rule sits 3 points below the text baseline. It is followed by another
                // 3-point gap and two bold line heights of space.
                actualLine += 3;
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                actualLine += 3;

                actualLine += fontCalibri10Bold.GetHeight() * 2;

                // Extra costs come after the Blast Cost line, so they affect only Global Cost and
                // the summary.
                ExtraCosts = this.Main.getTerrain().ExtraCosts;
                // With no extra costs there is no table and no Global Cost line, and General_Costs
                // keeps the Blast Cost value for the summary.
                if (ExtraCosts.Count > 0)
                {
                    text = "Extra Costs";
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);
                    actualLine += 3;
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                    actualLine += fontCalibri10Bold.GetHeight();
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.35, actualLine, page.Width * 0.35, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                    text = "Description";
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.20) - size.Width / 2, actualLine - 3);

                    // In this table Price comes before Qty, the reverse of the other tables.
                    text = "Price";
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.45) - size.Width / 2, actualLine - 3);
                    text = "Qty";
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.65) - size.Width / 2, actualLine - 3);
                    text = "Total";
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.85) - size.Width / 2, actualLine - 3);
                    actualLine += fontCalibri10Regular.GetHeight();
                    // explosives is reset to hold the extra-costs subtotal.
                    explosives = 0;
                    // Rows follow terrain list order with no merge, and each shows Description,
                    // Price, Qty and the stored Total.
                    for (int i = 0; i < ExtraCosts.Count; i++)
                    {
                        //name
                        text = ExtraCosts[i].Description;
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        while (size.Width > page.Width * 0.3)
                        {
                            text = text.Substring(1, text.Length - 1);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                        }
                        gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.20) - size.Width / 2, actualLine - 3);
                        //price
                        text = string.Format("{0:#,0.00}", ExtraCosts[i].Price);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        // Price is neither trimmed nor converted, while Qty is rounded to a whole
                        // number with {0:0}, so 2.6 shows as 3.
                        gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.45) - size.Width / 2, actualLine - 3);

                        //qty
                        text = string.Format("{0:0}", ExtraCosts[i].Qty);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        while (size.Width > page.Width * 0.2)
                        {
                            text = text.Substring(1, text.Length - 1);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                        }
                        gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.65) - size.Width / 2, actualLine - 3);

                        //total 
                        text = string.Format("{0:#,0.00}", ExtraCosts[i].Total);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        // The subtotal adds each entry's stored Total; nothing is recomputed here
                        // from Price and Qty.
                        explosives += ExtraCosts[i].Total;
                        while (size.Width > page.Width * 0.2)
                        {
                            text = text.Substring(1, text.Length - 1);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                        }
                        gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.85) - size.Width / 2, actualLine - 3);

                        pen1.DashStyle = XDashStyle.Dot;
                        gfx.DrawLine(pen1, page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(pen1, page.Width * 0.35, actualLine, page.Width * 0.35, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(pen1, page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(pen1, page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                        pen1.DashStyle = XDashStyle.Solid;
                        actualLine += fontCalibri10Regular.GetHeight();

                        // A page break inside the extra-costs table repeats its title and header.
                        if (actualLine > marInf)
                        {
                            drawToeInfoPlusPage(page);
                            text = "Extra Costs";
                            size = gfx.MeasureString(text, fontCalibri10Bold);
                            gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);
                            actualLine += 3;
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                            actualLine += fontCalibri10Bold.GetHeight();
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.35, actualLine, page.Width * 0.35, actualLine - fontCalibri10Bold.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                            gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                            text = "Description";
                            size = gfx.MeasureString(text, fontCalibri10Bold);
                            gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.20) - size.Width / 2, actualLine - 3);

                            text = "Price";
                            size = gfx.MeasureString(text, fontCalibri10Bold);
                            gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.45) - size.Width / 2, actualLine - 3);
                            text = "Qty";
                            size = gfx.MeasureString(text, fontCalibri10Bold);
                            gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.65) - size.Width / 2, actualLine - 3);
                            text = "Total";
                            size = gfx.MeasureString(text, fontCalibri10Bold);
                            gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (page.Width * 0.85) - size.Width / 2, actualLine - 3);
                            actualLine += fontCalibri10Regular.GetHeight();
                        }
                    }
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                    pen1.DashStyle = XDashStyle.Dot;
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.35, actualLine, page.Width * 0.35, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                    pen1.DashStyle = XDashStyle.Solid;
                    actualLine += fontCalibri10Bold.GetHeight();

                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.95, actualLine);
                    pen1.DashStyle = XDashStyle.Dot;
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(pen1, page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                    pen1.DashStyle = XDashStyle.Solid;

                    text = "Total";
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.65) - size.Width / 2, actualLine - 3);

                    //total 
                    text = string.Format("{0:#,0.00}", explosives);
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.85) - size.Width / 2, actualLine - 3);

                    actualLine += fontCalibri10Bold.GetHeight() * 2;

                    // General_Costs now includes the extra-cost subtotal and becomes the Global
                    // Cost figure drawn below.
                    General_Costs += explosives;
                    actualLine += 3;

                    // Global Cost is drawn only when extra costs exist; otherwise Blast Cost is
                    // the final figure.
                    text = "Global Cost";
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);

                    //global cost
                    text = string.Format("{0:#,0.00}", General_Costs);
                    size = gfx.MeasureString(text, fontCalibri12Bold);
                    gfx.DrawString(text, fontCalibri12Bold, XBrushes.Black, marDir - size.Width, actualLine);
                    actualLine += 3;
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                    actualLine += 3;

                    actualLine += fontCalibri10Bold.GetHeight() * 2;
                }
                // The summary is skipped when General_Costs is 0, which also keeps every division
                // below from dividing by zero.
                if (General_Costs != 0)
                {
                    text = "Cost Resume";
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);
                    actualLine += 3;
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                    // Draws a two-row grid. Dividers at 20, 35, 50, 65 and 80 % of the page width
                    // make three label and value pairs per row, with values centred at 27.5, 57.5
                    // and 87.5 %.
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine + fontCalibri10Bold.GetHeight() * 2);
                    // The whole grid is drawn from actualLine downward, two bold line heights
                    // tall, before any text. The cells are then filled row by row as actualLine
                    // advances.
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine + fontCalibri10Bold.GetHeight() * 2, page.Width * 0.95, actualLine + fontCalibri10Bold.GetHeight() * 2);
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine + fontCalibri10Bold.GetHeight() * 2);
                    pen1.DashStyle = XDashStyle.Dot;
                    gfx.DrawLine(pen1, page.Width * 0.05, actualLine + fontCalibri10Bold.GetHeight() * 1, page.Width * 0.95, actualLine + fontCalibri10Bold.GetHeight() * 1);
                    gfx.DrawLine(pen1, page.Width * 0.05, actualLine + fontCalibri10Bold.GetHeight() * 2, page.Width * 0.95, actualLine + fontCalibri10Bold.GetHeight() * 2);
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.20, actualLine, page.Width * 0.20, actualLine + fontCalibri10Bold.GetHeight() * 2);
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.35, actualLine, page.Width * 0.35, actualLine + fontCalibri10Bold.GetHeight() * 2);
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.5, actualLine, page.Width * 0.5, actualLine + fontCalibri10Bold.GetHeight() * 2);
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.65, actualLine, page.Width * 0.65, actualLine + fontCalibri10Bold.GetHeight() * 2);
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.8, actualLine, page.Width * 0.8, actualLine + fontCalibri10Bold.GetHeight() * 2);
                    pen1.DashStyle = XDashStyle.Solid;
                    // actualLine moves to the first row's bottom edge, and labels and values are
                    // drawn 2 points above it.
                    actualLine += fontCalibri10Bold.GetHeight();
                    text = "Per hole";
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    // Labels sit 2 points inside the left border of their cell.
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.05 + 2, actualLine - 2);
                    // This guard and the division count the same filtered holes, so inside it the
                    // divisor is at least 1.
                    if (allHoles.Any(x=>x.Type != Borehole.Borehole.typeOfBorehole.Ghost))
                    {
                        // Cost per hole counts the holes left after the ghost filter. For example,
                        // 12,000.00 over 40 holes gives 300.00.
                        text = string.Format("{0:#,0.00}", General_Costs / allHoles.Where(x => x.Type != Borehole.Borehole.typeOfBorehole.Ghost).Count());
                    }
                    else
                    {
                        // Without holes the per-hole cell shows a dash.
                        text = "-";
                    }
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.275) - size.Width / 2, actualLine - 2);
                    // The unit label follows isMetric, matching the m3toyd3 divisor applied to the
                    // value below.
                    text = isMetric ? "Per m³" : "Per yd³";
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.35 + 2, actualLine - 2);
                    // The volume and tonnage figures need at least one hole with LineNumber above
                    // 0; otherwise "-" is shown.
                    if (allHoles.Any(x => x.Type != Borehole.Borehole.typeOfBorehole.Ghost && x.LineNumber>0))
                    {

                        // Cost per blast volume uses getBlastVolume; imperial reports divide
                        // further by m3toyd3.
                        text = string.Format("{0:#,0.00}", General_Costs / CalculateSurfaceAreaVolume.getBlastVolume(this.Main) / (isMetric ? 1 : m3toyd3));
                    }
                    else
                    {
                        text = "-";
                    }
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.575) - size.Width / 2, actualLine - 2);
                    text = "Per tons";
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.65 + 2, actualLine - 2);
                    if (allHoles.Any(x => x.Type != Borehole.Borehole.typeOfBorehole.Ghost && x.LineNumber > 0))
                    {

                        // Tonnage is blast volume times rock density, and imperial reports divide
                        // by 1.102. For example, 12,000 over 5,000 × 2.5 = 12,500 gives 0.96.
                        text = string.Format("{0:#,0.00}", General_Costs / (CalculateSurfaceAreaVolume.getBlastVolume(this.Main) * this.Main.RockProperties.Density) / (isMetric ? 1 : tonelada2Ton));
                    }
                    else
                    {
                        text = "-";
                    }
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.875) - size.Width / 2, actualLine - 2);
                    actualLine += fontCalibri10Bold.GetHeight();
                    // Each share on this row is 100 times a stored subtotal over General_Costs,
                    // rounded to two decimals and printed with a percent sign.
                    text = "Explosive %";
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.05 + 2, actualLine - 2);
                    // This guard checks only that holes exist, not LineNumber. Its fallback prints
                    // 0 without a percent sign, rather than a dash.
                    if (allHoles.Any(x => x.Type != Borehole.Borehole.typeOfBorehole.Ghost))
                    {

                        // This share is taken of General_Costs, which includes manual and extra
                        // costs. For example, an explosive subtotal of 4,800 out of 12,000 gives
                        // 40.00%.
                        text = string.Format("{0:0.00}", Math.Round((100 * tonelage) / General_Costs, 2)) + "%";
                    }
                    else
                    {
                        text = "0";
                    }
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.275) - size.Width / 2, actualLine - 2);
                    text = "Accessories %";
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.35 + 2, actualLine - 2);
                    if (allHoles.Any(x => x.Type != Borehole.Borehole.typeOfBorehole.Ghost && x.LineNumber > 0))
                    {

                        // Uses the same LineNumber condition as the volume and tonnage figures.
                        text = string.Format("{0:0.00}", Math.Round((100 * AccessoriesCosts) / General_Costs, 2)) + "%";
                    }
                    else
                    {
                        text = "-";
                    }
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.575) - size.Width / 2, actualLine - 2);
                    text = "Drilling %";
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.65 + 2, actualLine - 2);
                    if (allHoles.Any(x => x.Type != Borehole.Borehole.typeOfBorehole.Ghost && x.LineNumber > 0))
                    {

                        // DrillingCosts is 0 when no drilling table was drawn, so this share then
                        // shows 0.00%.
                        text = string.Format("{0:0.00}", Math.Round((100 * DrillingCosts) / General_Costs, 2)) + "%";
                    }
                    else
                    {
                        text = "-";
                    }
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, (page.Width * 0.875) - size.Width / 2, actualLine - 2);
                    // actualLine ends below the summary's second row, which is where the caller
                    // continues.
                    actualLine += fontCalibri10Bold.GetHeight();

                }
            }
            catch (Exception)
            {

                // actualLine keeps the position it had reached when the exception occurred, so
                // whatever the caller draws next starts from there.
                return;
            }
        }






    }
}
