/*
 * Draws the charge rule section of the PDF report: one framed box per charge rule code that
 * non-ghost holes actually use, three boxes to a row, each holding a vertical bar whose coloured
 * segments show the rule's bulk, cartridge and booster entries in proportion to a common length.
 * drawChargeDesign reads and moves the shared vertical cursor actualLine, reuses the shared text
 * and size fields, and calls drawToeInfoPlusPage when the next block would pass the page limits,
 * redrawing the section title afterwards. Segment labels are first collected with their positions,
 * nudged upward to reduce overlaps, and only then drawn, so they sit on top of the bar. Any
 * exception is swallowed, which leaves whatever was already drawn in place and skips the final
 * advance of actualLine.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using static WinFormsGraphicsDevice.Class.Elements_Class.Explosives;


using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        /// <summary>
        /// The page argument supplies the width and height the layout is built from and is handed
        /// on to drawToeInfoPlusPage; all drawing goes through the shared gfx field.
        /// </summary>
        private void drawChargeDesign(PdfPage page)
        {
            // The whole section runs inside a catch-all, so a failure part way leaves a half-drawn
            // box and actualLine not advanced past it.
            try
            {
                //primero, me aseguro que existe almenos un chargerule con explosivo
                if (!Main.AllChargeRules.Any(x => x.Code > 0))
                {
                    // With no rule of positive code there is nothing to chart, and actualLine is
                    // left untouched.
                    return;
                }
                // Ghost boreholes are left out of every later step: code filtering, charge-length
                // maxima, subdrilling averages, the stemming mode and the level labels.
                var allHoles = Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).ToList();
                //--------------------------------------------------------: 
                //ahora analizo si está cerca el final de la página, si es así debe pasar a otra página
                if (actualLine + page.Height * 0.25 + fontCalibri10Bold.GetHeight() + 3 > page.Height * 0.96 - size.Height)
                {
                    // The test reserves one box body (a quarter of the page), the title height and
                    // the 3-point gap under it, against 96% of the page less the height of the
                    // last measured text in size; if that does not fit, drawToeInfoPlusPage is
                    // called before any of the section is drawn.
                    drawToeInfoPlusPage(page);
                }
                //ahora, su>bdibujo el esquema de las cargas
                List<int> chargeRules = Main.AllChargeRules.Where(x => x.Code > 0).Select(x => x.Code).Distinct().ToList();
                // Codes defined but not assigned to any non-ghost hole are dropped, which also
                // guarantees that the per-code Max over holes further down has at least one
                // element.
                chargeRules = chargeRules.Where(x => allHoles.Any(p => p.ChargeRuleCode == x)).ToList();
                //ahora, si hay muchos, opto por comprimir, evalúo si son iguales para no repetir mucho   
                if (PrintOptions.printChargeRuleScheme)
                {
                    // In scheme mode labels carry no quantities, so two rules with the same
                    // sequence of explosive types would print identical boxes; only the first code
                    // of each such shape is kept. Example: codes 1 (bulk, booster), 2 (bulk,
                    // booster) and 3 (bulk, cartridge) reduce to 1 and 3.
                    List<int> toEnter = new List<int>();
                    for (int i = 0; i < chargeRules.Count; i++)
                    {
                        if (toEnter.Count == 0)
                        {
                            toEnter.Add(chargeRules[i]);
                            continue;
                        }
                        // Entries are compared in the order AllChargeRules holds them, position by
                        // position, so the same types in a different order count as different
                        // rules.
                        var iterate = Main.AllChargeRules.Where(x => x.Code == chargeRules[i]).ToList();
                        bool isEqual = false;
                        for (int j = 0; j < toEnter.Count; j++)
                        {
                            var findIterate = Main.AllChargeRules.Where(x => x.Code == toEnter[j]).ToList();
                            // A kept code with a different number of entries cannot match and is
                            // skipped without comparing types.
                            if (findIterate.Count == iterate.Count)
                            {
                                for (int h = 0; h < findIterate.Count; h++)
                                {
                                    // Only TypeExplosive is compared, not names or quantities; one
                                    // differing position sets isEqual to false and ends the scan
                                    // of this candidate.
                                    if (iterate[h].Explosive.TypeExplosive == findIterate[h].Explosive.TypeExplosive)
                                    {
                                        isEqual = true;
                                    }
                                    else
                                    {
                                        isEqual = false;
                                        break;
                                    }
                                }
                                if (isEqual)
                                {
                                    break;
                                }
                            }
                        }
                        if (!isEqual)
                        {
                            toEnter.Add(chargeRules[i]);
                        }

                    }
                    // The reduced list keeps the original order of codes, which fixes the order
                    // and columns of the boxes below.
                    chargeRules = toEnter;
                }
                //ahora itero 
                for (int i = 0; i < chargeRules.Count; i++)
                {
                    // Previews stop after nine boxes, that is three full rows.
                    if (isPreview && i == 9)
                    {
                        break;
                    }
                    // The title is drawn once at the current cursor, and the first row's frame
                    // starts only 3 points below that line.
                    if (i == 0)
                    {
                        text = "Charge Rule Design";
                        text = Translation.getTranslation(text, Main);
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);

                        actualLine += 3;

                    }
                    // Every third box starts a new row. actualLine still points at the top of the
                    // previous row, so room for two rows (body plus header each) is needed against
                    // marInf: the row already drawn and the new one.
                    if (i != 0 && i % 3 == 0)
                    {
                        //evaluo
                        if (actualLine + 2 * (page.Height * 0.25 + fontCalibri10Bold.GetHeight()) > marInf) //si excede la linea maxima
                        {
                            // After the call the title is repeated at actualLine and the new row
                            // starts 3 points below it, as on the first row.
                            drawToeInfoPlusPage(page);//creo otra
                            text = "Charge Rule Design";
                            text = Translation.getTranslation(text, Main);
                            size = gfx.MeasureString(text, fontCalibri10Bold);
                            gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);

                            actualLine += 3;

                        }
                        else
                        {
                            // Otherwise the cursor drops by one row height, 25% of the page plus
                            // the header strip.
                            actualLine += page.Height * 0.25 + fontCalibri10Bold.GetHeight();
                        }
                    }
                    //dibujo el contenedor que dice del chargerule
                    double initLine = actualLine;
                    double width = 0;
                    // Column by position in the row: left edges at 5%, 35% and 65% of the page
                    // width, each box 30% wide, leaving 5% on the right. For i = 4, 4 % 3 = 1
                    // picks the middle column.
                    switch (i % 3)
                    {
                        case 0:
                            width = page.Width * 0.05;
                            break;
                        case 1:
                            width = page.Width * 0.35;
                            break;
                        case 2:
                            width = page.Width * 0.65;
                            break;
                    }
                    // The frame is a header strip one bold-font line high above a body a quarter
                    // of the page high, drawn as seven separate segments that share the header's
                    // bottom edge.
                    XPen pen = new XPen(XColors.Black, 0.5);
                    gfx.DrawLine(pen, width, initLine, width + (page.Width * 0.3), initLine);//linea h
                    gfx.DrawLine(pen, width, initLine, width, initLine + fontCalibri10Bold.GetHeight());//linea v
                    gfx.DrawLine(pen, width, initLine + fontCalibri10Bold.GetHeight(), width + (page.Width * 0.3), initLine + fontCalibri10Bold.GetHeight());//linea h
                    gfx.DrawLine(pen, width + (page.Width * 0.3), initLine + fontCalibri10Bold.GetHeight(), width + (page.Width * 0.3), initLine);//linea v
                    gfx.DrawLine(pen, width, initLine + fontCalibri10Bold.GetHeight(), width, initLine + fontCalibri10Bold.GetHeight() + (page.Height * 0.25));//linea v
                    gfx.DrawLine(pen, width, initLine + fontCalibri10Bold.GetHeight() + (page.Height * 0.25), width + (page.Width * 0.3), initLine + fontCalibri10Bold.GetHeight() + (page.Height * 0.25));//linea h
                    gfx.DrawLine(pen, width + (page.Width * 0.3), initLine + fontCalibri10Bold.GetHeight() + (page.Height * 0.25), width + (page.Width * 0.3), initLine + fontCalibri10Bold.GetHeight());//linea v
                    //escribo el chargerule dentro
                    var lstRules = new List<ChargeRule>();
                    // All entries with this code in their stored order, which is also the stacking
                    // order from the bottom of the bar upward; the list is not empty because the
                    // code was taken from AllChargeRules.
                    lstRules = Main.AllChargeRules.Where(x => x.Code == chargeRules[i]).ToList();

                    text = string.Format("{0:0}", lstRules[0].Code);
                    size = gfx.MeasureString(text, fontCalibri10Bold);
                    // The code is centred on the box middle, 15% of the page width past its left
                    // edge, and set 3 points above the header bottom.
                    gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, (width + (page.Width * 0.15)) - (size.Width / 2), initLine + fontCalibri10Bold.GetHeight() - 3);

                    int contLineBulk = 1;
                    int contLineCart = 1;
                    // Three cursors track stack tops in page coordinates, where y grows downward,
                    // so each segment subtracts its height. All start at 24% of the page below the
                    // header, the bar's bottom. heightAct follows cartridges and boosters,
                    // heightDrawLineDeck is the base for bulk segments, and heightDrawLineBooster
                    // is the base for unpinned boosters.
                    double heightAct = initLine + fontCalibri10Bold.GetHeight() + (page.Height * 0.24);
                    var heightDrawLineDeck = initLine + fontCalibri10Bold.GetHeight() + (page.Height * 0.24);
                    var heightDrawLineBooster = initLine + fontCalibri10Bold.GetHeight() + (page.Height * 0.24);
                    var allRectangles = new List<Rectangle>();
                    var allStringsR = new List<string>();
                    var allBooleansR = new List<bool>();
                    string explosiveName = "";
                    Color colorActual = Color.AliceBlue;
                    var isFirstDeck = true;
                    //ahora, hay dos distintos que escribir, boosters y explosivo
                    //como son proporcionales, primero busco el mayor del chargerule
                    double maxLength = 0;
                    // maxLength is the length mapped onto the 21% of page height the bar uses for
                    // charge. With only percentage entries it is 100, so a 40% bulk fills 0.4 of
                    // that height.
                    if (!lstRules.Any(x => x.Metric)) // si todos son bulk
                    {
                        maxLength = 100;
                    }
                    else if (!lstRules.Any(x => !x.Metric))//caso inverso, ninguno es metrico
                    {
                        float max = 0;

                        // Here every entry is metric and the scale becomes the summed length of
                        // the rule; max is the longest charge length (hole length minus stemming)
                        // among holes using this code.
                        max = allHoles.Where(x => x.ChargeRuleCode == chargeRules[i]).Max(x => x.Length - x.Stemming);
                        double maxMetric = 0;

                        for (int j = 0; j < lstRules.Count; j++)//itero
                        {
                            switch (lstRules[j].Explosive.TypeExplosive)
                            {
                                // A booster adds its unit length once, regardless of Qty, while
                                // its drawn height below multiplies by Qty.
                                case typeOfExplosive.booster:
                                    maxMetric += lstRules[j].Explosive.Length;
                                    break;
                                case typeOfExplosive.cartridge:
                                    if (lstRules[j].Metric)
                                    {
                                        // Cartridge length times count, e.g. 3 cartridges of 0.5
                                        // add 1.5.
                                        maxMetric += (lstRules[j].Explosive.Length) * lstRules[j].Qty;
                                    }
                                    else
                                    {
                                        maxMetric += ((lstRules[j].Qty / 100) * max);
                                    }
                                    break;
                                case typeOfExplosive.bulk://para el bulk, se hace distinto, es un porcentaje, y lo transformo
                                    if (lstRules[j].Metric)
                                    {
                                        // Metric bulk takes its length from Qty2, not Qty.
                                        maxMetric += lstRules[j].Qty2;
                                    }
                                    else
                                    {
                                        maxMetric += ((lstRules[j].Qty / 100) * max);
                                    }
                                    break;
                            }
                        }
                        // Example: bulk Qty2 4, cartridges 2 x 0.5 and one booster of 0.2 sum to
                        // 5.2, so that bulk fills 4 / 5.2 of the 21% band.
                        maxLength = maxMetric;

                    }
                    else
                    {
                        // Mixed percentage and metric entries use the longest charge length among
                        // this code's holes as the scale, while percentage segments still take Qty
                        // / 100 of the band.
                        maxLength = allHoles.Where(x => x.ChargeRuleCode == chargeRules[i]).Max(x => x.Length - x.Stemming);
                    }

                    //luego itero y dibujo
                    for (int b = 0; b < lstRules.Count; b++)
                    {
                        switch (lstRules[b].Explosive.TypeExplosive)
                        {
                            case typeOfExplosive.bulk:

                                //primero, elijo el color para evitar similitudes
                                Color color = new Color();
                                // A new bulk name gets one of two oranges by the parity of the
                                // bulk entry count so far (decks included), so consecutive
                                // different products alternate; a repeated name or a DECK reuses
                                // the last chosen colour before the DECK override below.
                                if (lstRules[b].Explosive.ExplosiveName != explosiveName && lstRules[b].Explosive.ExplosiveName != "DECK")
                                {
                                    if (contLineBulk % 2 == 0)
                                    {
                                        color = Color.FromArgb(180, 239, 153, 0);
                                    }
                                    else
                                    {
                                        color = Color.FromArgb(180, 178, 59, 0);
                                    }
                                    explosiveName = lstRules[b].Explosive.ExplosiveName;
                                    colorActual = color;
                                }
                                else
                                {
                                    color = colorActual;
                                }
                                // DECK segments are black, or green when an accessory is attached;
                                // with an accessory its name replaces the explosive name in a
                                // metric label.
                                if (lstRules[b].Explosive.ExplosiveName == "DECK")
                                {
                                    if (lstRules[b].GalrevelAccessories == null)
                                    {
                                        color = Color.Black;
                                    }
                                    else
                                    {
                                        color = Color.Green;
                                    }

                                }
                                contLineBulk++;
                                var heightBulk = (double)0;
                                if (lstRules[b].Metric)
                                {
                                    // Metric bulk height is Qty2 / maxLength of the band; e.g.
                                    // Qty2 4 and maxLength 5.2 on a page 842 high give 4 / 5.2 x
                                    // 176.8, about 136 points.
                                    heightBulk = ((lstRules[b]).Qty2 / maxLength) * (double)page.Height * 0.21;
                                }
                                else
                                {
                                    heightBulk = ((lstRules[b]).Qty / 100d) * (double)page.Height * 0.21;
                                }
                                // Bulk fills the full bar width at alpha 90, so cartridges and
                                // boosters drawn over it stay visible.
                                gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(90, color.R, color.G, color.B)),
                                    width + 5, heightDrawLineDeck - heightBulk, page.Width * 0.06, heightBulk);

                                // Labels are collected only when Qty is positive, even for metric
                                // bulk whose height comes from Qty2.
                                if (lstRules[b].Qty > 0)
                                {
                                    //escribo el explosivo
                                    string iterate = "";
                                    if (lstRules[b].Metric)
                                    {
                                        if (lstRules[b].GalrevelAccessories == null)
                                        {
                                            // The metric bulk label shows Qty as a length,
                                            // converted with meter2feet when isMetric is false; in
                                            // scheme mode only the name remains.
                                            iterate =
                                            lstRules[b].Explosive.ExplosiveName + (PrintOptions.printChargeRuleScheme ? "" : ": " + string.Format("{0:#,0.00}",
                                           (lstRules[b]).Qty * (isMetric ? 1 : meter2feet)) + (isMetric ? "m" : "ft"));
                                        }
                                        else
                                        {
                                            // With an accessory the count is Qty divided by the
                                            // accessory length, e.g. 3 over 0.5 prints 6.00 uds.
                                            iterate = lstRules[b].GalrevelAccessories.Name +
                                                (PrintOptions.printChargeRuleScheme ? "" : ": " + string.Format("{0:#,0.00}",
                                            ((lstRules[b]).Qty / (lstRules[b]).GalrevelAccessories.Length)) + " uds");
                                        }
                                    }
                                    else
                                    {
                                        iterate = lstRules[b].Explosive.ExplosiveName + (PrintOptions.printChargeRuleScheme ? "" : ": " + string.Format("{0:#,0}",
                                                (lstRules[b]).Qty) + "%");
                                    }


                                    size = gfx.MeasureString(iterate, fontArial7Regular);
                                    // The label box sits 2 points right of the bar, its y at the
                                    // segment's vertical middle plus half the text height;
                                    // System.Drawing.Rectangle truncates all values to whole
                                    // points.
                                    allRectangles.Add(new Rectangle((int)(width + 5 + (page.Width * 0.06) + 2), (int)(heightDrawLineDeck - heightBulk / 2 + size.Height / 2), (int)size.Width, (int)size.Height));
                                    allStringsR.Add(iterate);
                                    allBooleansR.Add(false);
                                }
                                // Bulk moves all three cursors to its own top, so whatever comes
                                // next starts above it.
                                heightDrawLineDeck -= heightBulk;
                                heightAct = heightDrawLineDeck;
                                heightDrawLineBooster = heightDrawLineDeck;

                                break;
                            case typeOfExplosive.cartridge:
                                Color color2 = new Color();
                                // Cartridges alternate between two dark reds on their own counter,
                                // independent of bulk colours.
                                if (contLineCart % 2 == 0)
                                {
                                    color2 = Color.FromArgb(147, 11, 0);

                                }
                                else
                                {
                                    color2 = Color.FromArgb(84, 6, 0);
                                }
                                contLineCart++;
                                var height = (double)0;
                                if (lstRules[b].Metric)
                                {
                                    // Metric cartridge height is count times unit length over
                                    // maxLength; percentage cartridges take Qty / 100 of the band
                                    // like bulk.
                                    height = lstRules[b].Qty * lstRules[b].Explosive.Length / maxLength * (double)page.Height * 0.21;
                                }
                                else
                                {
                                    height = (lstRules[b].Qty / 100d) * (double)page.Height * 0.21;
                                }
                                // The cartridge is half the bar width, inset a quarter on each
                                // side, stacked on heightAct.
                                gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(200, color2.R, color2.G, color2.B)),
                                    width + 5 + page.Width * 0.06 * 0.25, heightAct - height, page.Width * 0.06 * 0.5, height);
                                if (lstRules[b].Qty > 0)
                                {
                                    //primero escribo el %
                                    string iterate = "";
                                    if (lstRules[b].Metric)
                                    {
                                        // The first label is the bare count or percentage, centred
                                        // on the bar and flagged true so it is later drawn in
                                        // white on the dark fill; scheme mode blanks the text but
                                        // still keeps the entry.
                                        iterate = string.Format("{0:#,0}",
                                                   (lstRules[b]).Qty);
                                    }
                                    else
                                    {
                                        iterate = string.Format("{0:#,0}",
                                                (lstRules[b]).Qty) + "%";
                                    }
                                    if (PrintOptions.printChargeRuleScheme)
                                    {
                                        iterate = "";
                                    }
                                    size = gfx.MeasureString(iterate, fontArial7Regular);
                                    allRectangles.Add(new Rectangle((int)(width + 5 + (page.Width * 0.06 * 0.5) - (size.Width / 2)), (int)(heightAct - (height / 2) + (size.Height / 2)), (int)size.Width, (int)size.Height));
                                    allStringsR.Add(iterate);
                                    allBooleansR.Add(true);
                                    //ahora, agrego el name
                                    iterate = lstRules[b].Explosive.ExplosiveName;
                                    if (lstRules[b].Metric)
                                    {
                                        iterate += (PrintOptions.printChargeRuleScheme ? "" : ": " + string.Format("{0:#,0.00}",
                                            (lstRules[b]).Qty) + (lstRules[b].Qty == 1 ? "ud" : "uds"));
                                    }

                                    // The name label goes beside the bar at the same height as the
                                    // count label and is drawn in black.
                                    allRectangles.Add(new Rectangle((int)
                                        (width + 5 + (page.Width * 0.06) + 2), (int)(heightAct - (height / 2) + (size.Height / 2)), (int)size.Width, (int)size.Height));
                                    allStringsR.Add(iterate);
                                    allBooleansR.Add(false);
                                }
                                // If a DECK bulk follows, the deck line is raised past this
                                // cartridge so the deck sits on top of it; otherwise the next bulk
                                // starts from the unchanged deck line and shares height with the
                                // cartridge.
                                if ((b + 1) < lstRules.Count && lstRules[b + 1].Explosive.TypeExplosive == typeOfExplosive.bulk &&
                                    lstRules[b + 1].Explosive.ExplosiveName == "DECK")
                                {
                                    heightDrawLineDeck -= height;
                                }
                                heightAct -= height;
                                heightDrawLineBooster -= height;
                                break;
                            case typeOfExplosive.booster:
                                var heightBooster = (double)0;
                                // Booster height is Qty times unit length over maxLength even for
                                // percentage rules where maxLength is 100; the 4-point floor keeps
                                // small boosters visible, e.g. 0.2 / 100 x 176.8 is about 0.35,
                                // raised to 4.
                                heightBooster = lstRules[b].Qty * lstRules[b].Explosive.Length / maxLength * (double)page.Height * 0.21;
                                if (heightBooster < 4)
                                {
                                    heightBooster = 4;
                                }
                                // While isFirstDeck holds and fitBooster is set, the booster is
                                // pinned to the bar bottom instead of the stack: 22% of the page
                                // below the header when average subdrilling is positive, matching
                                // the dashed grade line drawn later, else 24%.
                                if (isFirstDeck && PrintOptions.fitBooster)
                                {
                                    var subdrilling = allHoles.Average(x => x.Subdrilling);
                                    gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(200, XColors.HotPink.R, XColors.HotPink.G, XColors.HotPink.B)),
                                   width + 5 + page.Width * 0.06 * 0.4, initLine + fontCalibri10Bold.GetHeight() + (page.Height * (subdrilling > 0 ? 0.22 : 0.24)) - heightBooster,
                                   page.Width * 0.06 * 0.2, heightBooster);
                                }
                                else
                                {
                                    gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(200, XColors.HotPink.R, XColors.HotPink.G, XColors.HotPink.B)),
                                   width + 5 + page.Width * 0.06 * 0.4, heightDrawLineBooster - heightBooster,
                                   page.Width * 0.06 * 0.2, heightBooster);
                                }

                                if (lstRules[b].Qty > 0)
                                {
                                    string iterate = "";
                                    if (lstRules[b].Qty == 1)
                                    {
                                        iterate = lstRules[b].Explosive.ExplosiveName + (PrintOptions.printChargeRuleScheme ? "" : ": " + string.Format("{0:#,0}",
                                        (lstRules[b].Qty.ToString() + "ud")));
                                    }
                                    else
                                    {
                                        iterate = lstRules[b].Explosive.ExplosiveName + (PrintOptions.printChargeRuleScheme ? "" : ": " + string.Format("{0:#,0}",
                                        (lstRules[b].Qty)) + "uds");
                                    }

                                    size = gfx.MeasureString(iterate, fontArial7Regular);
                                    // isFirstDeck is cleared only here, in the labelled branch, so
                                    // the pinning ends after the first booster that has a positive
                                    // Qty.
                                    if (isFirstDeck && PrintOptions.fitBooster)
                                    {
                                        var subdrilling = allHoles.Average(x => x.Subdrilling);
                                        gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(200, XColors.HotPink.R, XColors.HotPink.G, XColors.HotPink.B)),
                                   width + 5 + page.Width * 0.06 * 0.4, initLine + fontCalibri10Bold.GetHeight() + (page.Height * (subdrilling > 0 ? 0.22 : 0.24)) - heightBooster,
                                   page.Width * 0.06 * 0.2, heightBooster);
                                        allRectangles.Add(new Rectangle((int)(width + 5 + (page.Width * 0.06) + 2), (int)(initLine + fontCalibri10Bold.GetHeight() + (page.Height * (subdrilling > 0 ? 0.22 : 0.24)) - heightBooster / 2 + size.Height / 2), (int)size.Width, (int)size.Height));
                                        isFirstDeck = false;
                                    }
                                    else
                                    {
                                        // Unpinned booster labels are centred on the booster's own
                                        // segment at heightDrawLineBooster.
                                        allRectangles.Add(new Rectangle((int)(width + 5 + (page.Width * 0.06) + 2), (int)(heightDrawLineBooster - heightBooster / 2 + size.Height / 2), (int)size.Width, (int)size.Height));
                                    }

                                    allStringsR.Add(iterate);
                                    allBooleansR.Add(false);
                                }
                                // Boosters move heightAct and the booster line but not the deck
                                // line, so a following bulk starts at the deck line beneath them.
                                heightAct -= heightBooster;
                                heightDrawLineBooster -= heightBooster;
                                break;
                        }

                    }
                    //ahora, en la linea de carga deck, agrego un rectangulo para el stemming
                    gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(160, 160, 165)), width + 5, initLine + fontCalibri10Bold.GetHeight() + (page.Height * 0.01),
                    page.Width * 0.06, page.Height * 0.02);



                    //busco el stemming mas repetido
                    float stemming = (float)(allHoles.Select(x => new
                    {
                        x,
                        qty = allHoles.Where(p => Math.Abs(p.Stemming - x.Stemming) < 0.01).Count(),
                    }).OrderByDescending(x => x.qty).First().x.Stemming);
                    // The printed stemming is the mode over all non-ghost holes, not only those
                    // using this code: each hole is ranked by how many holes lie within 0.01 of
                    // its stemming and the first with the highest count wins; it is shown in
                    // meters or, through meter2feet, feet.
                    gfx.DrawString("Stemming: " + string.Format("{0:0.00}", isMetric ? stemming : stemming * meter2feet) + (isMetric ? " m" : " ft") + " (mode)", fontArial8Regular, new XSolidBrush(XColors.Black),
                        width + 5 + (page.Width * 0.06) + 2, initLine + fontCalibri10Bold.GetHeight() + (page.Height * 0.02) + (page.Height * 0.01) - (fontArial8Regular.Height / 2));
                    // Drawn after the segments, this white strip covers the top 1% of the body
                    // above the bar and hides anything that stacked beyond the band.
                    gfx.DrawRectangle(new XSolidBrush(XColors.White), width + 5, initLine + fontCalibri10Bold.GetHeight() + 1,
                    page.Width * 0.06, page.Height * 0.01 - 1);
                    // The outline spans 1% to 24% of the page below the header: the 2% stemming
                    // block on top and the 21% charge band under it.
                    gfx.DrawRectangle(XPens.Black, new XRect((float)(width + 5), (float)(initLine + fontCalibri10Bold.GetHeight() + (page.Height * 0.01)), (float)(page.Width * 0.06),
                           (float)(page.Height * 0.23)));

                    /*Y aca para el final dibujo las lineas de superficie y la de fondo de pozo*/
                    if (allHoles.Count > 0)
                    {
                        // Positive average subdrilling draws a translucent dashed line at 22%, 2%
                        // above the bar bottom, labelled with the bench elevation; otherwise the
                        // line sits at the bar bottom labelled with the toe elevation.
                        if (allHoles.Average(x => x.Subdrilling) > 0)
                        {
                            XPen bluePenDashed = new XPen(XColor.FromArgb(90, 0, 0, 255), 2);
                            bluePenDashed.DashStyle = XDashStyle.Dash;
                            var heightPenDashed = initLine + fontCalibri10Bold.GetHeight() + (page.Height * 0.22);
                            gfx.DrawLine(bluePenDashed, width, heightPenDashed, width + (page.Width * 0.3), heightPenDashed);
                            // Elevations are averages over all non-ghost holes, shifted by the
                            // configuration's third initial coordinate and converted to feet
                            // unless isMetric.
                            var levelBench = allHoles.Average(x => x.getBenchPosition().Z) + Main.getConfiguration().getInitialCoordinates()[2];
                            string textToPrint = string.Format("{0:0.00}", isMetric ? levelBench : levelBench * meter2feet);
                            size = gfx.MeasureString(textToPrint, fontArial7Regular);
                            gfx.DrawString(textToPrint, fontArial7Regular, new XSolidBrush(XColors.Blue), width + (page.Width * 0.3) - 1 - size.Width, heightPenDashed - size.Height);

                        }
                        else
                        {
                            XPen bluePen = new XPen(XColors.Blue, 2);
                            bluePen.DashStyle = XDashStyle.Dash;
                            var heightPen = initLine + fontCalibri10Bold.GetHeight() + (page.Height * 0.24);
                            gfx.DrawLine(bluePen, width, heightPen, width + (page.Width * 0.3), heightPen);
                            var levelSixty = allHoles.Average(x => x.getToePosition().Z) + Main.getConfiguration().getInitialCoordinates()[2];
                            string textToPrint = string.Format("{0:0.00}", isMetric ? levelSixty : levelSixty * meter2feet);
                            size = gfx.MeasureString(textToPrint, fontArial7Regular);
                            gfx.DrawString(textToPrint, fontArial7Regular, new XSolidBrush(XColors.Blue), width + (page.Width * 0.3) - 1 - size.Width, heightPen - size.Height);
                        }
                    }

                    // Labels are separated pairwise in collection order: while a later box
                    // overlaps an earlier one it moves up 5 points, at most five times (25
                    // points), stopping once another step would put it above the header bottom. A
                    // box moved for one pair is not rechecked against boxes already passed.
                    for (int eje = 0; eje < allRectangles.Count - 1; eje++)
                    {
                        for (int ekp = eje + 1; ekp < allRectangles.Count; ekp++)
                        {
                            bool loop = true;
                            int count = 0;
                            while (allRectangles[eje].IntersectsWith(allRectangles[ekp]) && loop)
                            {
                                if (allRectangles[ekp].Y - 5 < initLine + fontCalibri10Bold.GetHeight() || count == 5)
                                {
                                    loop = false;
                                    break;
                                }
                                // Rectangle is a struct read out of the list by value, so the
                                // element is replaced rather than changed in place.
                                allRectangles[ekp] = new Rectangle(allRectangles[ekp].X, allRectangles[ekp].Y - 5, allRectangles[ekp].Width, allRectangles[ekp].Height);
                                count++;
                            }

                        }
                    }
                    // Labels are drawn last, over all segments and the stemming block: flagged
                    // cartridge counts in white, the rest in black.
                    for (int f = 0; f < allRectangles.Count; f++)
                    {
                        if (allBooleansR[f])
                        {
                            gfx.DrawString(allStringsR[f], fontArial7Regular, new XSolidBrush(XColors.White), allRectangles[f].X, allRectangles[f].Y);
                        }
                        else
                        {
                            gfx.DrawString(allStringsR[f], fontArial7Regular, new XSolidBrush(XColors.Black), allRectangles[f].X, allRectangles[f].Y);
                        }
                    }
                }
                // Moves the cursor past the last row: its body, its header, and one more header
                // height as spacing before the next section.
                actualLine += page.Height * 0.25 + fontCalibri10Bold.GetHeight() * 2;
            }
            catch { }
        }

    }

}
