/*
 * Draws the accessories part of a PDF report as two tables. The first is a four-column table of
 * initiating devices, charge-rule accessories, boosters and entered-charge accessories, each with
 * a quantity. The second is a table of detonating cord with total lengths. The one method reads
 * the terrain's boreholes and connections through Main, builds lists with one entry per name,
 * counts or sums each entry's use, and draws each row with gfx at the vertical cursor actualLine.
 * It shares that cursor, the text and size scratch fields, pen1 and the margins marEsq and marInf
 * with the rest of the partial class, and leaves actualLine below the last table for the caller.
 * When a row passes marInf it calls drawToeInfoPlusPage and redraws the current table's header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TellaRio;
using Microsoft.Xna.Framework;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.Annotations;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using System.Windows.Media;
using WinFormsGraphicsDevice.Class.General_Class;
using Detonator = WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        /// <summary>
        /// Expects gfx to draw on page and actualLine to hold the top of the free space; both are
        /// used and actualLine is advanced in place. The page width fixes the columns: borders at
        /// 5%, 55%, 75% and 95% of the width, with Product, Type and Quantity text centred at 30%,
        /// 65% and 85%. On a page 595 points wide, for example, the Product column runs from about
        /// 29.75 to 327.25 points.
        /// </summary>
        private void drawAccessoriesOrdering(PdfPage page)
        {
            // Any exception thrown below is swallowed by the empty catch. The section then stops
            // wherever drawing had got to, and the caller carries on with actualLine where it was
            // left.
            try
            {
                // The title is drawn at the left margin marEsq with its baseline on actualLine.
                // The 3-point step puts the table's top border just below it.
                text = "Accessories Ordering";
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);
                actualLine += 3;

                // Top border of the header row, drawn across the full table width from 5% to 95%
                // of the page width.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                // The header row is one bold line-height tall, so actualLine now marks its bottom
                // border.
                actualLine += (fontCalibri10Bold.GetHeight());

                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                // Four vertical rules go from the bottom border up by the bold height. They frame
                // the header row and split it into the Product, Type and Quantity columns.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - (fontCalibri10Bold.GetHeight()));

                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - (fontCalibri10Bold.GetHeight()));

                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - (fontCalibri10Bold.GetHeight()));

                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - (fontCalibri10Bold.GetHeight()));

                // Each label is translated first and then measured, so centring uses the
                // translated width: x is the column centre minus half the text width. The baseline
                // sits 3 points above the bottom border.
                text = "Product";
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.30 - (size.Width / 2), actualLine - 3);
                text = "Type";
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.65 - (size.Width / 2), actualLine - 3);
                text = "Quantity";
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.85 - (size.Width / 2), actualLine - 3);
                // Stepping down one regular-font height makes actualLine the bottom border of the
                // first data row. Every row below is drawn upward from this cursor and then
                // advances it.
                actualLine += fontCalibri10Regular.GetHeight();

                // tempListDetonators gathers every initiating device found in holes and
                // connections. tempListConnectionCord later receives the cord-type ones, which are
                // split off for the second table.
                List<Detonator> tempListDetonators = new List<Detonator>();
                List<Detonator> tempListConnectionCord = new List<Detonator>();

                // Ghost boreholes are left out here once. Every later count and sum works on
                // allHoles, so ghosts never add to any quantity or length.
                List<Borehole> allHoles = (from x in Main.getTerrain().BoreholesList where x.Type != Borehole.typeOfBorehole.Ghost select x).ToList();

                for (int i = 0; i < allHoles.Count; i++)
                {
                    for (int j = 0; j < allHoles[i].Deck.Count; j++)
                    {
                        // Only decks whose index is also inside DecksAux are read; decks at or
                        // beyond DecksAux.Count add nothing. A deck Mode other than 0 to 3 adds no
                        // device.
                        if (j < allHoles[i].DecksAux.Count)
                        {
                            if (allHoles[i].Deck[j].Mode == 0) //connector as initiating device
                            {
                                tempListDetonators.Add(allHoles[i].Deck[j].Connector);
                            }
                            else if (allHoles[i].Deck[j].Mode == 1)//detonator as initiating device
                            {
                                tempListDetonators.Add(allHoles[i].Deck[j].Detonator);
                            }
                            else if (allHoles[i].Deck[j].Mode == 2)//connector x2 as initiating device
                            {
                                // Mode 2 adds both the deck's Detonator and its Connector, so each
                                // can get its own row.
                                tempListDetonators.Add(allHoles[i].Deck[j].Detonator);
                                tempListDetonators.Add(allHoles[i].Deck[j].Connector);
                            }
                            else if (allHoles[i].Deck[j].Mode == 3)//detonator is being used for both initiating device and charge main
                            {
                                tempListDetonators.Add(allHoles[i].Deck[j].Detonator);
                            }
                        }
                    }

                    // Every extra detonator of the hole is added whatever its type; cord-type ones
                    // are moved to the cord table later.
                    tempListDetonators.AddRange(allHoles[i].ExtraDetonators.Select(x => x.detonator).ToList());

                    // The in-hole detonator is added only when it exists and its Name is not the
                    // empty string.
                    if (allHoles[i].InholeDetonator != null)
                    {
                        if (allHoles[i].InholeDetonator.Name != "")
                        {
                            tempListDetonators.Add(allHoles[i].InholeDetonator);
                        }
                    }
                }

                // Connection devices are added unless they are cord. A cord used only on
                // connections therefore gets no cord row. When the same cord name also appears in
                // a hole, its connection lengths are still summed by name in the cord table.
                for (int i = 0; i < Main.getTerrain().ListConnections.Count; i++)
                {
                    if (Main.getTerrain().ListConnections[i].Detonator.TypeDetonator != Detonator.typeOfDetonator.Cord)
                    {
                        tempListDetonators.Add(Main.getTerrain().ListConnections[i].Detonator);
                    }
                }

                //se existir 1 detonador que está representado 2x ou mais na lista temporária, remover.
                //por nome
                tempListDetonators = tempListDetonators.Distinct().OrderBy(x => x.Name).OrderBy(x => x.TypeDetonator).ToList();

                // By here the list is sorted by type and, because LINQ's OrderBy is stable, by
                // name within each type. indexToRemove collects the positions of later entries
                // that repeat an earlier entry's name, so the first entry of each name is kept.
                List<int> indexToRemove = new List<int>();

                // Example with names A, A, A at positions 0, 1 and 2. At i = 0 both 1 and 2 are
                // recorded. At i = 1 the match with 2 is skipped because 1 is already marked, so 2
                // is not recorded twice.
                for (int i = 0; i < tempListDetonators.Count - 1; i++)
                {
                    for (int j = i + 1; j < tempListDetonators.Count; j++)
                    {
                        if (tempListDetonators[j].Name == tempListDetonators[i].Name)
                        {
                            if (!indexToRemove.Any(x => x == i))
                            {
                                indexToRemove.Add(j);
                            }
                        }
                    }
                }

                // Removal walks indexToRemove from its last entry back to its first. In the
                // example above, index 2 is removed before index 1, so removing 2 does not shift
                // position 1.
                for (int i = indexToRemove.Count - 1; i >= 0; i--)
                {
                    tempListDetonators.RemoveAt(indexToRemove[i]);
                }

                // Cord-type devices are copied into their own list for the detonating cord table.
                // The next step drops them from this list, so they get no row in the accessories
                // table.
                if (tempListDetonators.Any(x => x.TypeDetonator == Detonator.typeOfDetonator.Cord))
                {
                    tempListConnectionCord = tempListDetonators.Where(x => x.TypeDetonator == Detonator.typeOfDetonator.Cord).ToList();
                }

                tempListDetonators = tempListDetonators.Where(x => x.TypeDetonator != Detonator.typeOfDetonator.Cord).ToList();

                // One row is drawn per remaining device: its name, its type and its counted
                // quantity.
                for (int i = 0; i < tempListDetonators.Count; i++)
                {
                    text = tempListDetonators[i].Name;
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    // A name wider than half the page is cut from the front one character at a
                    // time until it fits, so the end of a long name stays visible. An empty string
                    // measures zero width, which also ends the loop.
                    while (size.Width > page.Width * 0.5)
                    {
                        text = text.Substring(1, text.Length - 1);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                    }
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.30 - (size.Width / 2), actualLine - 3);
                    // The Type column shows the enum member name of TypeDetonator as it is,
                    // without translation. It is trimmed from the front to fit 20% of the page
                    // width.
                    text = tempListDetonators[i].TypeDetonator.ToString();
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    while (size.Width > page.Width * 0.2)
                    {
                        text = text.Substring(1, text.Length - 1);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                    }
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.65 - (size.Width / 2), actualLine - 3);

                    // The quantity is counted by name, not by object, so every use of any device
                    // with this name adds to this row. Types not listed in the switch keep 0 and
                    // print a quantity of 0.
                    int contador = 0;
                    switch (tempListDetonators[i].TypeDetonator)
                    {
                        case Detonator.typeOfDetonator.DualDelay:
                        case Detonator.typeOfDetonator.InHoleDelay:
                        case Detonator.typeOfDetonator.Electronic:
                            // Each hole whose in-hole detonator has this name counts once, but
                            // only when the first flag of IsValidDetonatorAndCharge is true. That
                            // list goes with the in-hole device at index 0 and with deck k at
                            // index k + 1 in the walk below.
                            contador = allHoles.Where(x => x.InholeDetonator != null).Where(x => x.InholeDetonator.Name == tempListDetonators[i].Name && x.IsValidDetonatorAndCharge.First()).Count();
                            // Holes without decks are dropped first. Only holes with at least one
                            // deck whose Detonator has this name are walked.
                            List<Borehole> allHolesWithDecks = allHoles.Where(x => x.Deck.Count > 0).ToList();
                            if (allHolesWithDecks.Count > 0)
                            {
                                allHolesWithDecks = allHolesWithDecks.Where(x => x.Deck.Any(p => p.Detonator.Name == tempListDetonators[i].Name)).ToList();
                                for (int j = 0; j < allHolesWithDecks.Count; j++)
                                {
                                    for (int k = 0; k < allHolesWithDecks[j].Deck.Count; k++)
                                    {
                                        if (k < allHolesWithDecks[j].DecksAux.Count)
                                        {
                                            // Each matching deck inside DecksAux counts when its
                                            // flag at k + 1 is true. Example: decks 0 and 2 use
                                            // the device and the flags are false, true, false,
                                            // true. Flags 1 and 3 are true, so two are added.
                                            if (allHolesWithDecks[j].Deck[k].Detonator.Name == tempListDetonators[i].Name && allHolesWithDecks[j].IsValidDetonatorAndCharge[k + 1])
                                            {
                                                contador++;
                                            }
                                        }
                                    }
                                }
                            }

                            // Extra detonators with this name are added one per entry, with no
                            // validity check. Continuing the example, two valid in-hole uses, two
                            // valid deck uses and one extra give 5.
                            if (allHoles.Any(x => x.ExtraDetonators.Count > 0))
                            {
                                contador += allHoles.Where(x => x.ExtraDetonators.Count > 0).Select(x => new { x, contador = x.ExtraDetonators.Count(p => p.detonator.Name == tempListDetonators[i].Name) }).Sum(x => x.contador);
                            }

                            break;
                        // Surface connectors count every terrain connection whose device has this
                        // name, with no validity check. They then use the same deck walk as above,
                        // matched on the deck's Connector instead of its Detonator.
                        case Detonator.typeOfDetonator.SurfaceConnector:
                            contador = Main.getTerrain().ListConnections.Where(x => x.Detonator.Name == tempListDetonators[i].Name).Count();
                            List<Borehole> allHolesWithDecks2 = allHoles.Where(x => x.Deck.Count > 0).ToList();
                            if (allHolesWithDecks2.Count > 0)
                            {
                                // Holes are kept only when some deck's Connector has this name.
                                // Decks that carry the name only as their Detonator are not
                                // counted here.
                                allHolesWithDecks2 = allHolesWithDecks2.Where(x => x.Deck.Any(p => p.Connector.Name == tempListDetonators[i].Name)).ToList();
                                for (int j = 0; j < allHolesWithDecks2.Count; j++)
                                {
                                    for (int k = 0; k < allHolesWithDecks2[j].Deck.Count; k++)
                                    {
                                        if (k < allHolesWithDecks2[j].DecksAux.Count)
                                        {
                                            if (allHolesWithDecks2[j].Deck[k].Connector.Name == tempListDetonators[i].Name && allHolesWithDecks2[j].IsValidDetonatorAndCharge[k + 1])
                                            {
                                                contador++;
                                            }
                                        }
                                    }
                                }
                            }

                            if (allHoles.Any(x => x.ExtraDetonators.Count > 0))
                            {
                                // Extras with the same name are added here in the same way as for
                                // the in-hole types.
                                contador += allHoles.Where(x => x.ExtraDetonators.Count > 0).Select(x => new { x, contador = x.ExtraDetonators.Count(p => p.detonator.Name == tempListDetonators[i].Name) }).Sum(x => x.contador);
                            }

                            break;
                    }

                    // The count prints as a whole number centred in the Quantity column.
                    text = contador.ToString();
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.85 - (size.Width / 2), actualLine - 3);
                    // pen1 is shared with the rest of the class. It is switched to dots for this
                    // row's bottom line and the two inner separators, then set back to solid so
                    // later drawing with pen1 is not dotted. The outer borders use a new solid
                    // 0.5-point pen.
                    pen1.DashStyle = XDashStyle.Dot;
                    gfx.DrawLine(pen1, page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - (fontCalibri10Regular.GetHeight()));
                    gfx.DrawLine(pen1, page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - (fontCalibri10Regular.GetHeight()));
                    gfx.DrawLine(pen1, page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - (fontCalibri10Regular.GetHeight()));
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - (fontCalibri10Regular.GetHeight()));
                    pen1.DashStyle = XDashStyle.Solid;
                    // Moves the cursor to the next row's bottom border.
                    actualLine += fontCalibri10Regular.GetHeight();

                    // After each row the cursor is checked against the bottom margin marInf. Past
                    // it, drawToeInfoPlusPage is called and the title and column headers are drawn
                    // again, in the same steps as at the top, at whatever actualLine that call
                    // leaves. Column positions still come from the width of the page parameter.
                    if (actualLine > marInf)
                    {
                        drawToeInfoPlusPage(page);

                        text = "Accessories Ordering";
                        text = Translation.getTranslation(text, Main);
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);
                        actualLine += 3;

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                        actualLine += (fontCalibri10Bold.GetHeight());

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - (fontCalibri10Bold.GetHeight()));

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - (fontCalibri10Bold.GetHeight()));

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - (fontCalibri10Bold.GetHeight()));

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - (fontCalibri10Bold.GetHeight()));

                        text = "Product";
                        text = Translation.getTranslation(text, Main);
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.30 - (size.Width / 2), actualLine - 3);
                        text = "Type";
                        text = Translation.getTranslation(text, Main);
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.65 - (size.Width / 2), actualLine - 3);
                        text = "Quantity";
                        text = Translation.getTranslation(text, Main);
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.85 - (size.Width / 2), actualLine - 3);
                        actualLine += fontCalibri10Regular.GetHeight();
                    }
                }

                // Each entry pairs a charge-rule accessory with a quantity equal to the rule's Qty
                // divided by the accessory's Length. A rule adds one entry per hole that uses it.
                // Example: a rule with Qty 6 and Length 2 used by four holes adds four entries of
                // 3.
                List<Tuple<GalrevelAccessories.GalrevelAccessories, double>> listGalrevel = new List<Tuple<GalrevelAccessories.GalrevelAccessories, double>>();

                for (int i = 0; i < allHoles.Count; i++)
                {
                    if (allHoles[i].ChargeRuleCode > 0)
                    {
                        // Only holes with a ChargeRuleCode above zero are looked up. Only rules
                        // that carry a GalrevelAccessories entry add a row.
                        List<ChargeRule> tempChargeRuleList = Main.AllChargeRules.Where(x => x.Code == allHoles[i].ChargeRuleCode).ToList();
                        // A code that matches no rule, or only rules without an accessory, adds
                        // nothing for that hole.
                        if (tempChargeRuleList.Count > 0)
                        {
                            if (tempChargeRuleList.Any(x => x.GalrevelAccessories != null))
                            {
                                tempChargeRuleList = tempChargeRuleList.Where(x => x.GalrevelAccessories != null).ToList();
                                tempChargeRuleList.ForEach(x =>
                                {
                                    listGalrevel.Add(new Tuple<GalrevelAccessories.GalrevelAccessories, double>(x.GalrevelAccessories, x.Qty / x.GalrevelAccessories.Length));
                                });
                            }
                        }
                    }
                }

                // Entries with the same accessory name are merged into the first one: its quantity
                // gains each later entry's quantity and that later entry is set to 0. Continuing
                // the example, the four entries of 3 become 12, 0, 0, 0.
                for (int i = 0; i < listGalrevel.Count - 1; i++)
                {
                    for (int j = i + 1; j < listGalrevel.Count; j++)
                    {
                        if (listGalrevel[j].Item1.Name == listGalrevel[i].Item1.Name)
                        {
                            listGalrevel[i] = new Tuple<GalrevelAccessories.GalrevelAccessories, double>(listGalrevel[i].Item1, (listGalrevel[i].Item2) + (listGalrevel[j].Item2));
                            listGalrevel[j] = new Tuple<GalrevelAccessories.GalrevelAccessories, double>(listGalrevel[j].Item1, 0);
                        }
                    }
                }

                // Drops the zeroed duplicates, and also any entry whose summed quantity is zero or
                // negative.
                listGalrevel = listGalrevel.Where(x => x.Item2 > 0).ToList();

                // Charge-rule accessories print with the translated label Accessory in the Type
                // column. Their names are trimmed from the front like the device names.
                for (int i = 0; i < listGalrevel.Count; i++)
                {
                    text = listGalrevel[i].Item1.Name;
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    while (size.Width > page.Width * 0.5)
                    {
                        text = text.Substring(1, text.Length - 1);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                    }
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.30 - (size.Width / 2), actualLine - 3);
                    text = "Accessory";
                    text = Translation.getTranslation(text, Main);
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.65 - (size.Width / 2), actualLine - 3);
                    // The quantity is shown with two decimal places in the current culture's
                    // number format, so 12 prints as 12.00.
                    text = String.Format("{0:0.00}", listGalrevel[i].Item2);
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.85 - (size.Width / 2), actualLine - 3);
                    pen1.DashStyle = XDashStyle.Dot;
                    gfx.DrawLine(pen1, page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - (fontCalibri10Regular.GetHeight()));
                    gfx.DrawLine(pen1, page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - (fontCalibri10Regular.GetHeight()));
                    gfx.DrawLine(pen1, page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - (fontCalibri10Regular.GetHeight()));
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - (fontCalibri10Regular.GetHeight()));
                    pen1.DashStyle = XDashStyle.Solid;
                    actualLine += fontCalibri10Regular.GetHeight();

                    // Same overflow handling as for the device rows, with the accessories title
                    // and headers redrawn.
                    if (actualLine > marInf)
                    {
                        drawToeInfoPlusPage(page);

                        text = "Accessories Ordering";
                        text = Translation.getTranslation(text, Main);
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);
                        actualLine += 3;

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                        actualLine += (fontCalibri10Bold.GetHeight());

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - (fontCalibri10Bold.GetHeight()));

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - (fontCalibri10Bold.GetHeight()));

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - (fontCalibri10Bold.GetHeight()));

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - (fontCalibri10Bold.GetHeight()));

                        text = "Product";
                        text = Translation.getTranslation(text, Main);
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.30 - (size.Width / 2), actualLine - 3);
                        text = "Type";
                        text = Translation.getTranslation(text, Main);
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.65 - (size.Width / 2), actualLine - 3);
                        text = "Quantity";
                        text = Translation.getTranslation(text, Main);
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.85 - (size.Width / 2), actualLine - 3);
                        actualLine += fontCalibri10Regular.GetHeight();
                    }
                }

                // Boosters come from two sources in each hole: explosives in
                // ExplosivesAndQuantities1 whose type is booster, and entered charges whose
                // Explosive is present and is a booster.
                List<Explosives> tempListBooster = new List<Explosives>();
                for (int i = 0; i < allHoles.Count; i++)
                {
                    tempListBooster.AddRange(allHoles[i].ExplosivesAndQuantities1.Where(x => x.explosive.TypeExplosive == Explosives.typeOfExplosive.booster).Select(x => x.explosive).ToList());

                    for (int j = 0; j < allHoles[i].InputedChargeList.Count; j++)
                    {
                        if (allHoles[i].InputedChargeList[j].Explosive != null)
                        {
                            Explosives booster = allHoles[i].InputedChargeList[j].Explosive;
                            if (booster.TypeExplosive == Explosives.typeOfExplosive.booster)
                            {
                                tempListBooster.Add(booster);
                            }
                        }
                    }
                }
                // Boosters are ordered by name only, so equal names sit next to each other. The
                // same keep-the-first-of-each-name removal as for devices then leaves one entry
                // per name.
                tempListBooster = tempListBooster.Distinct().OrderBy(x => x.ExplosiveName).ToList();
                indexToRemove = new List<int>();
                for (int i = 0; i < tempListBooster.Count - 1; i++)
                {
                    for (int j = i + 1; j < tempListBooster.Count; j++)
                    {
                        if (tempListBooster[j].ExplosiveName == tempListBooster[i].ExplosiveName)
                        {
                            if (!indexToRemove.Any(x => x == i))
                            {
                                indexToRemove.Add(j);
                            }
                        }
                    }
                }
                for (int i = indexToRemove.Count - 1; i >= 0; i--)
                {
                    tempListBooster.RemoveAt(indexToRemove[i]);
                }

                for (int i = 0; i < tempListBooster.Count; i++)
                {
                    text = tempListBooster[i].ExplosiveName;
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    while (size.Width > page.Width * 0.5)
                    {
                        text = text.Substring(1, text.Length - 1);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                    }
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.30 - (size.Width / 2), actualLine - 3);
                    // Boosters print with the translated label Booster in the Type column.
                    text = "Booster";
                    text = Translation.getTranslation(text, Main);
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.65 - (size.Width / 2), actualLine - 3);
                    // The quantity is summed by name over all holes. Each ExplosivesAndQuantities1
                    // entry with this name adds its totalExplosive, and each entered charge whose
                    // Explosive has this name adds its Quantity. The outer Any skips the second
                    // sum only when no hole has such a charge, where it would be 0 anyway. The
                    // {0:0} format prints a whole number, so 3 from one source and 2 from the
                    // other print as 5.
                    text = String.Format("{0:0}", allHoles.Sum(x => x.ExplosivesAndQuantities1.Where(p => p.explosive.ExplosiveName == tempListBooster[i].ExplosiveName).Sum(p => p.totalExplosive)) + (allHoles.Any(x => x.InputedChargeList.Any(p => (p.Explosive?.ExplosiveName ?? "") == tempListBooster[i].ExplosiveName)) ? allHoles.Sum(x => { if (!x.InputedChargeList.Any(p => (p.Explosive?.ExplosiveName ?? "") == tempListBooster[i].ExplosiveName)) { return 0; } else { return x.InputedChargeList.Where(p => (p.Explosive?.ExplosiveName ?? "") == tempListBooster[i].ExplosiveName).Sum(p => p.Quantity); } }) : 0));
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.85 - (size.Width / 2), actualLine - 3);
                    pen1.DashStyle = XDashStyle.Dot;
                    gfx.DrawLine(pen1, page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - (fontCalibri10Regular.GetHeight()));
                    gfx.DrawLine(pen1, page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - (fontCalibri10Regular.GetHeight()));
                    gfx.DrawLine(pen1, page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - (fontCalibri10Regular.GetHeight()));
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - (fontCalibri10Regular.GetHeight()));
                    pen1.DashStyle = XDashStyle.Solid;
                    actualLine += fontCalibri10Regular.GetHeight();

                    if (actualLine > marInf)
                    {
                        drawToeInfoPlusPage(page);

                        text = "Accessories Ordering";
                        text = Translation.getTranslation(text, Main);
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);
                        actualLine += 3;

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                        actualLine += (fontCalibri10Bold.GetHeight());

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - (fontCalibri10Bold.GetHeight()));

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - (fontCalibri10Bold.GetHeight()));

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - (fontCalibri10Bold.GetHeight()));

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - (fontCalibri10Bold.GetHeight()));

                        text = "Product";
                        text = Translation.getTranslation(text, Main);
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.30 - (size.Width / 2), actualLine - 3);
                        text = "Type";
                        text = Translation.getTranslation(text, Main);
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.65 - (size.Width / 2), actualLine - 3);
                        text = "Quantity";
                        text = Translation.getTranslation(text, Main);
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.85 - (size.Width / 2), actualLine - 3);
                        actualLine += fontCalibri10Regular.GetHeight();
                    }
                }
                // accessoriesAndQuantity holds one entry per accessory name found on entered
                // charges. Its quantity starts at 0 and is filled in only after all holes have
                // been scanned.
                List<Tuple<GalrevelAccessories.GalrevelAccessories, double>> accessoriesAndQuantity = new List<Tuple<GalrevelAccessories.GalrevelAccessories, double>>();

                List<InputedChargeAuxiliar> tempListAccessories = new List<InputedChargeAuxiliar>();

                for (int i = 0; i < allHoles.Count; i++)
                {
                    // Only entered charges that carry a GalrevelAccessory are collected.
                    // tempListAccessories keeps every such entry so that its quantities can be
                    // summed across all holes.
                    List<InputedChargeAuxiliar> tempChargeList = allHoles[i].InputedChargeList.Where(x => x.GalrevelAccessory != null).ToList();
                    tempListAccessories.AddRange(tempChargeList);

                    if (tempChargeList.Count > 0)
                    {
                        // Each accessory name in this hole is registered once, alphabetically
                        // within the hole, using the accessory object from the first charge with
                        // that name. Names registered by an earlier hole are skipped, so the list
                        // is ordered by first appearance across holes.
                        List<string> namesOfAccessories = tempChargeList.Select(x => x.GalrevelAccessory.Name).ToList();
                        if (namesOfAccessories.Count > 0)
                        {
                            namesOfAccessories = namesOfAccessories.Distinct().OrderBy(x => x).ToList();

                            for (int j = 0; j < namesOfAccessories.Count; j++)
                            {
                                if (!accessoriesAndQuantity.Any(x => x.Item1.Name == namesOfAccessories[j]))
                                {
                                    accessoriesAndQuantity.Add(new Tuple<GalrevelAccessories.GalrevelAccessories, double>(tempChargeList.First(x => x.GalrevelAccessory.Name == namesOfAccessories[j]).GalrevelAccessory, 0));
                                }
                            }
                        }
                    }
                }

                // Quantities are summed over the collected charges from every hole that share the
                // accessory name. Example: charges of 2 and 1.5 in one hole and 4 in another give
                // 7.50. These rows are kept apart from the charge-rule accessory rows, so one name
                // can appear in both groups.
                for (int i = 0; i < accessoriesAndQuantity.Count; i++)
                {
                    accessoriesAndQuantity[i] = new Tuple<GalrevelAccessories.GalrevelAccessories, double>(accessoriesAndQuantity[i].Item1, tempListAccessories.Where(x => x.GalrevelAccessory.Name == accessoriesAndQuantity[i].Item1.Name).Sum(x => x.Quantity));
                }

                for (int i = 0; i < accessoriesAndQuantity.Count; i++)
                {
                    text = accessoriesAndQuantity[i].Item1.Name;
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    while (size.Width > page.Width * 0.5)
                    {
                        text = text.Substring(1, text.Length - 1);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                    }
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.30 - (size.Width / 2), actualLine - 3);
                    // Printed with the same Accessory label and two-decimal format as the
                    // charge-rule rows.
                    text = "Accessory";
                    text = Translation.getTranslation(text, Main);
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.65 - (size.Width / 2), actualLine - 3);
                    text = String.Format("{0:0.00}", accessoriesAndQuantity[i].Item2);
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.85 - (size.Width / 2), actualLine - 3);
                    pen1.DashStyle = XDashStyle.Dot;
                    gfx.DrawLine(pen1, page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - (fontCalibri10Regular.GetHeight()));
                    gfx.DrawLine(pen1, page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - (fontCalibri10Regular.GetHeight()));
                    gfx.DrawLine(pen1, page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - (fontCalibri10Regular.GetHeight()));
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - (fontCalibri10Regular.GetHeight()));
                    pen1.DashStyle = XDashStyle.Solid;
                    actualLine += fontCalibri10Regular.GetHeight();

                    // Same overflow handling as for the device rows.
                    if (actualLine > marInf)
                    {
                        drawToeInfoPlusPage(page);

                        text = "Accessories Ordering";
                        text = Translation.getTranslation(text, Main);
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);
                        actualLine += 3;

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                        actualLine += (fontCalibri10Bold.GetHeight());

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - (fontCalibri10Bold.GetHeight()));

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - (fontCalibri10Bold.GetHeight()));

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - (fontCalibri10Bold.GetHeight()));

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - (fontCalibri10Bold.GetHeight()));

                        text = "Product";
                        text = Translation.getTranslation(text, Main);
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.30 - (size.Width / 2), actualLine - 3);
                        text = "Type";
                        text = Translation.getTranslation(text, Main);
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.65 - (size.Width / 2), actualLine - 3);
                        text = "Quantity";
                        text = Translation.getTranslation(text, Main);
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.85 - (size.Width / 2), actualLine - 3);
                        actualLine += fontCalibri10Regular.GetHeight();
                    }
                }

                // Closes the first table at the cursor, which is already one row below the last
                // drawn row. A solid full-width line with a dotted line drawn over it, plus
                // vertical rules raised by the bold height, form one empty final row. With no rows
                // at all, that empty row sits directly under the header.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                pen1.DashStyle = XDashStyle.Dot;
                gfx.DrawLine(pen1, page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - (fontCalibri10Bold.GetHeight()));

                gfx.DrawLine(pen1, page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - (fontCalibri10Bold.GetHeight()));

                gfx.DrawLine(pen1, page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - (fontCalibri10Bold.GetHeight()));

                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - (fontCalibri10Bold.GetHeight()));
                pen1.DashStyle = XDashStyle.Solid;

                // Two bold line-heights of space come first. The Detonating Cord table then starts
                // with the same title-and-header layout. Its columns are Product, gramature in
                // g/m, and total length in meters or feet depending on isMetric.
                actualLine += 2 * (fontCalibri10Bold.GetHeight());
                text = "Detonating Cord";
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);
                actualLine += 3;

                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                actualLine += (fontCalibri10Bold.GetHeight());

                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - (fontCalibri10Bold.GetHeight()));

                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - (fontCalibri10Bold.GetHeight()));

                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - (fontCalibri10Bold.GetHeight()));

                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - (fontCalibri10Bold.GetHeight()));

                text = "Product";
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.30 - (size.Width / 2), actualLine - 3);
                text = text = Translation.getTranslation("Gramature", Main) + " (g/m)";
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.65 - (size.Width / 2), actualLine - 3);
                text = isMetric ? "Meters" : "Feet";
                text = Translation.getTranslation(text, Main);
                size = gfx.MeasureString(text, fontCalibri10Bold);
                gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.85 - (size.Width / 2), actualLine - 3);
                actualLine += fontCalibri10Regular.GetHeight();
                // One row is drawn per cord-type device split off earlier. They keep their order
                // by name from the earlier sort.
                for (int i = 0; i < tempListConnectionCord.Count; i++)
                {
                    Detonator tempDet = tempListConnectionCord[i];
                    text = tempListConnectionCord[i].Name;
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    while (size.Width > page.Width * 0.5)
                    {
                        text = text.Substring(1, text.Length - 1);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                    }
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.30 - (size.Width / 2), actualLine - 3);
                    // Gramature is shown as a whole number and trimmed from the front to fit 20%
                    // of the page width.
                    text = String.Format("{0:0}", tempListConnectionCord[i].Gramature);
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    while (size.Width > page.Width * 0.2)
                    {
                        text = text.Substring(1, text.Length - 1);
                        size = gfx.MeasureString(text, fontCalibri10Regular);
                    }
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.65 - (size.Width / 2), actualLine - 3);
                    // Total cord length: each hole whose in-hole device has this name adds the
                    // hole's Length. Each matching extra detonator adds that Length again, so a
                    // hole with a matching in-hole cord and two matching extras adds three
                    // lengths. Deck use adds no length.
                    double totalLengthDetonatorCord = 0;
                    List<Borehole> allHolesAux = allHoles.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).ToList();
                    for (int j = 0; j < allHolesAux.Count; j++)
                    {
                        if (allHolesAux[j].InholeDetonator != null && allHolesAux[j].InholeDetonator.Name == tempDet.Name)
                        {
                            totalLengthDetonatorCord = totalLengthDetonatorCord + allHolesAux[j].Length;
                        }
                        if (allHolesAux[j].ExtraDetonators.Count > 0)
                        {
                            for (int p = 0; p < allHolesAux[j].ExtraDetonators.Count; p++)
                            {
                                ExtraDetonator tempExtra = allHolesAux[j].ExtraDetonators[p];
                                if (tempExtra.detonator != null && tempExtra.detonator.Name == tempDet.Name)
                                {
                                    totalLengthDetonatorCord = totalLengthDetonatorCord + allHolesAux[j].Length;
                                }
                            }
                        }
                    }

                    // Every connection whose device has this name adds the straight-line distance
                    // between its two boreholes' positions. Example: holes of length 10 and 12
                    // with a matching in-hole cord, plus one connection between positions (0,0,0)
                    // and (3,4,0), give 10 + 12 + 5 = 27.
                    for (int i1 = 0; i1 < Main.getTerrain().ListConnections.Count; i1++)
                    {
                        Connection tempConn = Main.getTerrain().ListConnections[i1];
                        if (tempConn.Detonator != null && tempConn.Detonator.Name == tempDet.Name)
                        {
                            totalLengthDetonatorCord = totalLengthDetonatorCord + Vector3.Distance(tempConn.Borehole1.Position, tempConn.Borehole2.Position);
                        }
                    }

                    // Lengths are treated as meters and multiplied by meter2feet only when
                    // isMetric is false. The example's 27 prints as 27.00 in metric output.
                    text = String.Format("{0:0.00}", totalLengthDetonatorCord * (isMetric ? 1.0 : meter2feet));
                    size = gfx.MeasureString(text, fontCalibri10Regular);
                    gfx.DrawString(text, fontCalibri10Regular, XBrushes.Black, page.Width * 0.85 - (size.Width / 2), actualLine - 3);
                    pen1.DashStyle = XDashStyle.Dot;
                    gfx.DrawLine(pen1, page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - (fontCalibri10Regular.GetHeight()));
                    gfx.DrawLine(pen1, page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - (fontCalibri10Regular.GetHeight()));
                    gfx.DrawLine(pen1, page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - (fontCalibri10Regular.GetHeight()));
                    gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - (fontCalibri10Regular.GetHeight()));
                    pen1.DashStyle = XDashStyle.Solid;
                    actualLine += fontCalibri10Regular.GetHeight();

                    // An overflow here redraws the cord table's own title and headers, not the
                    // accessories ones.
                    if (actualLine > marInf)
                    {
                        drawToeInfoPlusPage(page);

                        text = "Detonating Cord";
                        text = Translation.getTranslation(text, Main);
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, marEsq, actualLine);
                        actualLine += 3;

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                        actualLine += (fontCalibri10Bold.GetHeight());

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - (fontCalibri10Bold.GetHeight()));

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - (fontCalibri10Bold.GetHeight()));

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - (fontCalibri10Bold.GetHeight()));

                        gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - (fontCalibri10Bold.GetHeight()));

                        text = "Product";
                        text = Translation.getTranslation(text, Main);
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.30 - (size.Width / 2), actualLine - 3);
                        text = Translation.getTranslation("Gramature", Main) + " (g/m)";
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.65 - (size.Width / 2), actualLine - 3);
                        text = isMetric ? "Meters" : "Feet";
                        text = Translation.getTranslation(text, Main);
                        size = gfx.MeasureString(text, fontCalibri10Bold);
                        gfx.DrawString(text, fontCalibri10Bold, XBrushes.Black, page.Width * 0.85 - (size.Width / 2), actualLine - 3);
                        actualLine += fontCalibri10Regular.GetHeight();
                    }
                }

                // Closes the cord table the same way as the first, with one empty final row. It
                // then leaves two bold line-heights of space before whatever the caller draws
                // next.
                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                pen1.DashStyle = XDashStyle.Dot;
                gfx.DrawLine(pen1, page.Width * 0.05, actualLine, page.Width * 0.95, actualLine);

                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.05, actualLine, page.Width * 0.05, actualLine - (fontCalibri10Bold.GetHeight()));

                gfx.DrawLine(pen1, page.Width * 0.55, actualLine, page.Width * 0.55, actualLine - (fontCalibri10Bold.GetHeight()));

                gfx.DrawLine(pen1, page.Width * 0.75, actualLine, page.Width * 0.75, actualLine - (fontCalibri10Bold.GetHeight()));

                gfx.DrawLine(new XPen(XColors.Black, 0.5), page.Width * 0.95, actualLine, page.Width * 0.95, actualLine - (fontCalibri10Bold.GetHeight()));
                pen1.DashStyle = XDashStyle.Solid;
                actualLine += 2 * (fontCalibri10Bold.GetHeight());
            }
            catch { }
        }
    }
}
