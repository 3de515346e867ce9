/*
 * Draws the explosives ordering table into the PDF: a titled header row with product,
 * density/weight, type and quantity columns, one row per distinct explosive name used in the
 * non-Ghost boreholes, and a closing total row. Explosives are gathered from each borehole's
 * ExplosivesAndQuantities1 and InputedChargeList and reduced to one entry per name. For each name,
 * the amounts from both sources are summed again across boreholes to fill the quantity cell and a
 * running total. Layout relies on shared fields of createPDF: gfx and pen1 for drawing, actualLine
 * as the vertical cursor that each row advances, marEsq and marInf as margins, and isMetric with
 * kilo2libra for the unit choice. When the cursor passes marInf, drawToeInfoPlusPage is called and
 * the header is drawn again before the next row.
 */
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.General_Class;
using XPDF = PdfSharp.Drawing;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        /// <summary>
        /// Writes the section starting at the current actualLine and leaves actualLine two bold
        /// line heights below the total row. The page argument is only used for its Width, which
        /// sets every column edge and text centre as a fraction: edges at 5, 35, 55, 75 and 95
        /// percent, centres at 20, 45, 65 and 85 percent.
        /// </summary>
        private void drawExplosivesOrdering(PdfSharp.Pdf.PdfPage page)
        {
            // Any exception inside the block is swallowed by the empty catch, so the method
            // returns quietly and leaves whatever part of the table was already drawn on the page.
            try
            {
                // updateFonts is called before any font field below is measured or drawn with.
                updateFonts(null);
                text = "Explosive Ordering";
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                // The title sits at the left margin marEsq, and the header row's top rule is drawn
                // 3 units under it.
                gfx.DrawString(text, fontCalibri10Bold, XPDF.XBrushes.Black, marEsq, actualLine);
                actualLine += 3;
                gfx.DrawLine(new XPDF.XPen(XPDF.XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                // The header row is one bold-font line tall; its bottom rule and the five vertical
                // column edges are drawn upward from the new cursor position.
                actualLine += fontCalibri10Bold.GetHeight();
                gfx.DrawLine(new XPDF.XPen(XPDF.XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                gfx.DrawLine(new XPDF.XPen(XPDF.XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPDF.XPen(XPDF.XColors.Black, 0.5), page.Width * 0.35, actualLine, page.Width * 0.35, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPDF.XPen(XPDF.XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPDF.XPen(XPDF.XColors.Black, 0.5), page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPDF.XPen(XPDF.XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                text = "Explosive Product";
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                // Each header label is centred on its column by subtracting half its measured
                // width from the column centre, and it is drawn 3 units above the row's bottom
                // rule.
                gfx.DrawString(text, fontCalibri10Bold, XPDF.XBrushes.Black, page.Width * 0.2 - size.Width / 2, actualLine - 3);
                text = "Density & Weight";
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XPDF.XBrushes.Black, page.Width * 0.45 - size.Width / 2, actualLine - 3);
                text = "Type";
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XPDF.XBrushes.Black, page.Width * 0.65 - size.Width / 2, actualLine - 3);
                text = "Quantity";
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XPDF.XBrushes.Black, page.Width * 0.85 - size.Width / 2, actualLine - 3);
                // The cursor advances by one regular-font height, so the first data row's bottom
                // rule lands that far below the header.
                actualLine += fontCalibri10Regular.GetHeight();

                // Collects every explosive referenced by non-Ghost boreholes; entries may repeat
                // here and are reduced to one per name further down.
                var tempListExplosives = new List<Explosives>();
                for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                {
                    if (Main.getTerrain().BoreholesList[i].Type != Borehole.typeOfBorehole.Ghost)
                    {
                        // From the planned explosives, boosters and entries named DECK are left
                        // out. The quantities for the listed names are still summed later from the
                        // whole ExplosivesAndQuantities1 list.
                        tempListExplosives.AddRange(Main.getTerrain().BoreholesList[i].ExplosivesAndQuantities1.Select(x => x.explosive).Where(x => x.TypeExplosive != Explosives.typeOfExplosive.booster && x.ExplosiveName != "DECK").ToList());
                        for (int j = 0; j < Main.getTerrain().BoreholesList[i].InputedChargeList.Count; j++)
                        {
                            // Inputed charges can have no explosive, so null entries are skipped
                            // here; boosters are skipped as in the planned list.
                            if (Main.getTerrain().BoreholesList[i].InputedChargeList[j].Explosive != null)
                            {
                                if (Main.getTerrain().BoreholesList[i].InputedChargeList[j].Explosive.TypeExplosive != Explosives.typeOfExplosive.booster)
                                {
                                    tempListExplosives.Add(Main.getTerrain().BoreholesList[i].InputedChargeList[j].Explosive);
                                }
                            }
                        }
                    }
                }
                // Distinct uses the default equality of Explosives. Because LINQ OrderBy is
                // stable, the second OrderBy sorts by type while keeping the name order within
                // each type, so the list is grouped by type and alphabetical inside each group.
                tempListExplosives = tempListExplosives.Distinct().OrderBy(x => x.ExplosiveName).OrderBy(x => x.TypeExplosive).ToList();
                double totalExplosive = 0;
                // aux collects the indices of later entries that share a name with an earlier one.
                // An index only marks others if it is not itself in aux, so only the first
                // occurrence of a name marks its repeats. For names A, A, A at indices 0, 1, 2, i
                // = 0 adds 1 and 2, and i = 1 adds nothing because 1 is already in aux.
                var aux = new List<int>();
                for (int i = 0; i < tempListExplosives.Count - 1; i++)
                {
                    for (int j = i + 1; j < tempListExplosives.Count; j++)
                    {
                        if (tempListExplosives[j].ExplosiveName == tempListExplosives[i].ExplosiveName)
                        {
                            if (!aux.Any(x => x == i))
                            {
                                aux.Add(j);
                            }
                        }
                    }
                }
                // Indices are removed walking aux from its end; in the A, A, A example index 2
                // goes before index 1, so the first removal does not shift the position of the
                // second.
                for (int i = aux.Count - 1; i >= 0; i--)
                {
                    tempListExplosives.RemoveAt(aux[i]);
                }
                // Ghost boreholes are excluded here once, so the per-name sums below use the same
                // set of boreholes the names came from.
                var tempBoreholeList = Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).ToList();
                for (int i = 0; i < tempListExplosives.Count; i++)
                {
                    // A row is drawn only when the name's total is positive. The total is the sum
                    // of totalExplosive over matching ExplosivesAndQuantities1 entries across
                    // tempBoreholeList, plus the sum of Quantity over matching inputed charges; a
                    // charge with no explosive is compared using an empty name. For example, 120
                    // from planned entries plus 30 from inputed charges gives 150, which is
                    // multiplied by kilo2libra in imperial mode.
                    if (((tempBoreholeList.Sum(x => x.ExplosivesAndQuantities1.Where(p => p.explosive.ExplosiveName == tempListExplosives[i].ExplosiveName).Sum(p => p.totalExplosive)) +
                         (tempBoreholeList.Any(x => x.InputedChargeList.Any(p => (p.Explosive?.ExplosiveName ?? "") == tempListExplosives[i].ExplosiveName))
                             ? tempBoreholeList.Sum(x => (x.InputedChargeList.Any(p => (p.Explosive?.ExplosiveName ?? "") == tempListExplosives[i].ExplosiveName))
                                 ? x.InputedChargeList.Where(p => (p.Explosive?.ExplosiveName ?? "") == tempListExplosives[i].ExplosiveName).Sum(p => p.Quantity)
                                 : 0)
                             : 0)) * (isMetric ? 1 : kilo2libra)) > 0)
                    {
                        // The product name is shortened by dropping its first character until it
                        // fits in 30 percent of the page width, so long names lose their beginning
                        // rather than their end.
                        text = tempListExplosives[i].ExplosiveName;
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        while (size.Width > page.Width * 0.30)
                        {
                            text = text.Substring(1, text.Length - 1);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                        }
                        gfx.DrawString(text, fontCalibri10Regular, XPDF.XBrushes.Black, page.Width * 0.2 - size.Width / 2, actualLine - 3);
                        // Density is printed with two decimals in g/cm³ in metric mode. In
                        // imperial mode it is multiplied by 1000 and by the fixed factor below,
                        // then printed with no decimals as Lb/Yd³.
                        if (isMetric)
                        {
                            text = string.Format("{0:#,0.00}", tempListExplosives[i].Density) + " g/cm³";
                        }
                        else
                        {
                            text = string.Format("{0:#,0}", (tempListExplosives[i].Density * 1000) * 1.685779817) + " Lb/Yd³";
                        }
                        // Cartridges also show their unit weight, with three decimals and
                        // converted by kilo2libra in imperial mode; for example, density 1.15 and
                        // weight 0.5 print as 1.15 g/cm³ - 0.500 Kg in metric mode.
                        if (tempListExplosives[i].TypeExplosive == Explosives.typeOfExplosive.cartridge)
                        {
                            text += " - " + string.Format("{0:#,0.000}", tempListExplosives[i].Weight * (isMetric ? 1 : kilo2libra)) + (isMetric ? " Kg" : " Lb");
                        }
                        // Cartridge cells, which carry the longer density-and-weight text, are
                        // measured and drawn in the 8-point font. The same choice is repeated in
                        // the trim loop and in DrawString, so the measured width matches the drawn
                        // text.
                        size = gfx.MeasureString(text, tempListExplosives[i].TypeExplosive == Explosives.typeOfExplosive.cartridge ? fontCalibri8Regular : fontCalibri10Regular);
                        while (size.Width > page.Width * 0.2)
                        {
                            text = text.Substring(1, text.Length - 1);
                            size = gfx.MeasureString(text, tempListExplosives[i].TypeExplosive == Explosives.typeOfExplosive.cartridge ? fontCalibri8Regular : fontCalibri10Regular);
                        }
                        gfx.DrawString(text, tempListExplosives[i].TypeExplosive == Explosives.typeOfExplosive.cartridge ? fontCalibri8Regular : fontCalibri10Regular, XPDF.XBrushes.Black, page.Width * 0.45 - size.Width / 2, actualLine - 3);
                        // The type cell shows the enum member's name, trimmed from the left to 20
                        // percent of the page width.
                        text = tempListExplosives[i].TypeExplosive.ToString();
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        while (size.Width > page.Width * 0.2)
                        {
                            text = text.Substring(1, text.Length - 1);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                        }
                        // The first letter is capitalised after measuring, so centring uses the
                        // width of the uncapitalised text.
                        text = text.Substring(0, 1).ToUpper() + text.Substring(1);
                        gfx.DrawString(text, fontCalibri10Regular, XPDF.XBrushes.Black, page.Width * 0.65 - size.Width / 2, actualLine - 3);
                        // The quantity cell repeats the row filter's sum, converted and formatted
                        // with one decimal plus Kg or Lb; for example, 150 becomes 150.0 Kg.
                        text = string.Format("{0:#,0.0}",
                                    ((tempBoreholeList.Sum(x => x.ExplosivesAndQuantities1.Where(p => p.explosive.ExplosiveName == tempListExplosives[i].ExplosiveName).Sum(p => p.totalExplosive)) +
                         (tempBoreholeList.Any(x => x.InputedChargeList.Any(p => (p.Explosive?.ExplosiveName ?? "") == tempListExplosives[i].ExplosiveName))
                             ? tempBoreholeList.Sum(x => (x.InputedChargeList.Any(p => (p.Explosive?.ExplosiveName ?? "") == tempListExplosives[i].ExplosiveName))
                                 ? x.InputedChargeList.Where(p => (p.Explosive?.ExplosiveName ?? "") == tempListExplosives[i].ExplosiveName).Sum(p => p.Quantity)
                                 : 0)
                             : 0)) * (isMetric ? 1 : kilo2libra))) + (isMetric ? " Kg" : " Lb");
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                        // totalExplosive accumulates the same sum without the unit factor; the
                        // conversion is applied once, when the total is printed.
                        totalExplosive += tempBoreholeList.Sum(x => x.ExplosivesAndQuantities1.Where(p => p.explosive.ExplosiveName == tempListExplosives[i].ExplosiveName).Sum(p => p.totalExplosive)) +
                         (tempBoreholeList.Any(x => x.InputedChargeList.Any(p => (p.Explosive?.ExplosiveName ?? "") == tempListExplosives[i].ExplosiveName))
                             ? tempBoreholeList.Sum(x => (x.InputedChargeList.Any(p => (p.Explosive?.ExplosiveName ?? "") == tempListExplosives[i].ExplosiveName))
                                 ? x.InputedChargeList.Where(p => (p.Explosive?.ExplosiveName ?? "") == tempListExplosives[i].ExplosiveName).Sum(p => p.Quantity)
                                 : 0)
                             : 0);
                        while (size.Width > page.Width * 0.2)
                        {
                            text = text.Substring(1, text.Length - 1);
                            size = gfx.MeasureString(text, fontCalibri10Regular);
                        }
                        gfx.DrawString(text, fontCalibri10Regular, XPDF.XBrushes.Black, page.Width * 0.85 - size.Width / 2, actualLine - 3);
                        // pen1 is a shared pen, so its dash style is set to dotted only for the
                        // interior row rule and inner column edges, then reset to solid
                        // afterwards; the outer edges use a fresh solid pen.
                        pen1.DashStyle = XPDF.XDashStyle.Dot;
                        gfx.DrawLine(pen1, page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                        gfx.DrawLine(new XPDF.XPen(XPDF.XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(pen1, page.Width * 0.35, actualLine, page.Width * 0.35, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(pen1, page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(pen1, page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                        gfx.DrawLine(new XPDF.XPen(XPDF.XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                        pen1.DashStyle = XPDF.XDashStyle.Solid;
                        // After the row's bottom rule the cursor moves down one regular line.
                        // Passing the lower margin marInf triggers drawToeInfoPlusPage and a
                        // repeated title and header before the next row.
                        actualLine += fontCalibri10Regular.GetHeight();
                        if (actualLine > marInf)
                        {
                            drawToeInfoPlusPage(page);
                            text = "Explosive Ordering";
                            text = Translation.getTranslation(text, Main);
                            size = gfx.MeasureString(text, fontCalibri10Bold);
                            gfx.DrawString(text, fontCalibri10Bold, XPDF.XBrushes.Black, marEsq, actualLine);
                            actualLine += 3;
                            gfx.DrawLine(new XPDF.XPen(XPDF.XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                            actualLine += fontCalibri10Bold.GetHeight();
                            gfx.DrawLine(new XPDF.XPen(XPDF.XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                            gfx.DrawLine(new XPDF.XPen(XPDF.XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                            gfx.DrawLine(new XPDF.XPen(XPDF.XColors.Black, 0.5), page.Width * 0.35, actualLine, page.Width * 0.35, actualLine - fontCalibri10Bold.GetHeight());
                            gfx.DrawLine(new XPDF.XPen(XPDF.XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                            gfx.DrawLine(new XPDF.XPen(XPDF.XColors.Black, 0.5), page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                            gfx.DrawLine(new XPDF.XPen(XPDF.XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                            text = "Explosive Product";
                            text = Translation.getTranslation(text, Main);
                            size = gfx.MeasureString(text, fontCalibri10Bold);
                            gfx.DrawString(text, fontCalibri10Bold, XPDF.XBrushes.Black, page.Width * 0.2 - size.Width / 2, actualLine - 3);
                            // The repeated header labels the second column Density, where the
                            // first header uses Density & Weight.
                            text = "Density";
                            text = Translation.getTranslation(text, Main);
                            size = gfx.MeasureString(text, fontCalibri10Bold);
                            gfx.DrawString(text, fontCalibri10Bold, XPDF.XBrushes.Black, page.Width * 0.45 - size.Width / 2, actualLine - 3);
                            text = "Type";
                            text = Translation.getTranslation(text, Main);
                            size = gfx.MeasureString(text, fontCalibri10Bold);
                            gfx.DrawString(text, fontCalibri10Bold, XPDF.XBrushes.Black, page.Width * 0.65 - size.Width / 2, actualLine - 3);
                            text = "Quantity";
                            text = Translation.getTranslation(text, Main);
                            size = gfx.MeasureString(text, fontCalibri10Bold);
                            gfx.DrawString(text, fontCalibri10Bold, XPDF.XBrushes.Black, page.Width * 0.85 - size.Width / 2, actualLine - 3);
                            actualLine += fontCalibri10Regular.GetHeight();
                        }
                    }
                }
                // The cursor is already one line below the last data row, so this closes an empty
                // row under the data: a solid bottom rule, solid outer edges and dotted inner
                // edges.
                gfx.DrawLine(new XPDF.XPen(XPDF.XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                pen1.DashStyle = XPDF.XDashStyle.Dot;
                gfx.DrawLine(new XPDF.XPen(XPDF.XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(pen1, page.Width * 0.35, actualLine, page.Width * 0.35, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(pen1, page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(pen1, page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPDF.XPen(XPDF.XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                pen1.DashStyle = XPDF.XDashStyle.Solid;
                // The total row covers only the last two columns, from 55 to 95 percent of the
                // width, one bold line below the closing rule.
                actualLine += fontCalibri10Bold.GetHeight();
                gfx.DrawLine(new XPDF.XPen(XPDF.XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.95, actualLine);
                pen1.DashStyle = XPDF.XDashStyle.Dot;
                gfx.DrawLine(new XPDF.XPen(XPDF.XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(pen1, page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - fontCalibri10Bold.GetHeight());
                gfx.DrawLine(new XPDF.XPen(XPDF.XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - fontCalibri10Bold.GetHeight());
                pen1.DashStyle = XPDF.XDashStyle.Solid;
                // The Total label is drawn as written, without passing through Translation, and is
                // centred in the type column.
                text = "Total";
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XPDF.XBrushes.Black, page.Width * 0.65 - size.Width / 2, actualLine - 3);
                // The running total, kept in the units of the planned and inputed quantities, is
                // converted here by kilo2libra in imperial mode; with rows of 150 and 80 the cell
                // reads 230.0 Kg in metric mode.
                text = string.Format("{0:#,0.0}", totalExplosive * (isMetric ? 1 : kilo2libra)) + (isMetric ? " Kg" : " Lb");
                size = gfx.MeasureString(text, fontCalibri10Regular);
                gfx.DrawString(text, fontCalibri10Regular, XPDF.XBrushes.Black, page.Width * 0.85 - size.Width / 2, actualLine - 3);
                // Two bold line heights are left below the total row before whatever is drawn
                // next.
                actualLine += (fontCalibri10Bold.GetHeight() * 2);
            }
            catch { }
        }
    }
}
