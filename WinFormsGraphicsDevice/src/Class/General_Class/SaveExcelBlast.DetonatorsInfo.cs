/*
 * Writes the detonator and booster listing of every hole placed on the terrain (Number not -1)
 * into worksheet ws with ClosedXML. It first counts detonators to work out how many 46-row pages
 * the listing needs. For each page after the first it copies the template block detonatorInfoRange
 * from ws2 into ws and raises the shared addedRows offset by 50. It then walks the holes in
 * ascending Number order and writes one row for each main charge, main-charge extra detonator,
 * deck and deck extra detonator, with hole id, label, detonator or booster text and firing time.
 * Any exception ends the listing silently.
 */
using global::System;
using global::ClosedXML.Excel;
using global::System.Collections.Generic;
using global::System.Data;
using global::System.Linq;
using global::System.Text;
using global::System.Threading.Tasks;
using global::WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using global::System.IO;
using global::System.Diagnostics;
using global::System.Windows.Forms;

namespace WinFormsGraphicsDevice.Class.General_Class
{
    public partial class SaveExcelBlast
    {
        /// <summary>
        /// The hole number that marks a hole not placed on the terrain; holes of this edition are
        /// numbered from 1, so none carries it.
        /// </summary>
        private static class Data
        {
            /// <summary>
            /// Both hole queries below drop holes carrying this number, so unplaced holes neither
            /// count toward pages nor get rows.
            /// </summary>
            public const int noPlacedBH = -1;
        }

        /// <summary>
        /// Details de detonadores
        /// </summary>
        private void detonatorsInfor()
        {
            // The empty catch at the end discards any exception. A failure stops the listing at
            // the row it reached, earlier rows stay in the sheet, and the caller is not told.
            try
            {
                List<Borehole> holes = Main.getTerrain().BoreholesList.Where(b => b.Number != Data.noPlacedBH).ToList();
                if (holes.Count == 0) { return; }

                // A hole with an inhole detonator, two ExtraDetonators entries and one deck adds 1
                // + 2 + 1 = 4. Every entry of ExtraDetonators is counted, null ones included.
                int nDetonators = 0;
                for (int i = 0; i < holes.Count; i++)
                {
                    nDetonators += (holes[i].InholeDetonator != null ? 1 : 0) + holes[i].ExtraDetonators.Count + holes[i].Deck.Count;
                }

                const int numRowsPage = 46;

                // The cast to double keeps the division from truncating. For example, 100
                // detonators give Ceiling(2.17) = 3 pages and 46 give 1.
                int npages = (int)Math.Ceiling((nDetonators) / (double)(numRowsPage));

                // The offset is captured before extra pages are added. Rows of this section are
                // therefore placed with the offset as it was on entry, while addedRows itself
                // grows by 50 for each extra page.
                int auxAddedRows = addedRows;
                if (npages > 1)
                {
                    for (int i = 2; i <= npages; i++)
                    {
                        // For each page after the first, rowsPerPage rows are inserted below row
                        // startRows[6] + addedRows across columns A to AE. The ws2 template, taken
                        // at the address of detonatorInfoRange, is then pasted at that row.
                        // Because addedRows rises each time, the next copy lands 50 rows further
                        // down.
                        IXLRange detonatorInfoRange2 = ws2.Range(detonatorInfoRange.RangeAddress);
                        ws.Range("A" + (startRows[6] + addedRows) + ":AE" + (startRows[6] + addedRows)).InsertRowsBelow(rowsPerPage); //pagebreak in detonator use
                        ws.Cell(startRows[6] + addedRows, 1).Value = detonatorInfoRange2;
                        // The stride of 50 matches the per-page offset in the height loop and the
                        // 46 written rows plus 4 skipped rows in the pagination checks.
                        addedRows += 50;
                    }
                }

                for (int j = 1; j <= npages; j++)
                {
                    // The header row of page j sits 50 * (j - 1) rows below the first header. With
                    // 3 pages the offsets are 0, 50 and 100.
                    ws.Rows(startRows[5] + 2 + (j - 1) * 50 + auxAddedRows, startRows[5] + 2 + (j - 1) * 50 + auxAddedRows).Height = 30;
                }

                int nRows = 1;
                // Data starts one row below the page header, which receives the "Detonators /
                // Boosters" caption in column 9.
                int row = startRows[5] + 3 + auxAddedRows;
                List<Borehole> drawHoles = Main.getTerrain().BoreholesList.Where(h => h.Number != Data.noPlacedBH).OrderBy(h => h.Number).ToList();
                ws.Cell(row - 1, 9).Value = "Detonators / Boosters";
                foreach (Borehole holei in drawHoles)
                {
                    // The main row is written only when there is an inhole detonator or a booster
                    // list. Holes without either still get their extra and deck rows below.
                    if (holei.InholeDetonator != null || holei.BoosterPerDeck.Count > 0)
                    {
                        // "{0:#,0}" groups thousands with the current culture's separator, so 1234
                        // becomes "1,234" under en-US. "/D1" marks the main charge as deck 1 when
                        // the hole has decks.
                        ws.Cell(row, 2).Value = string.Format("{0:#,0}", holei.Number) + (holei.DecksAux.Count > 0 ? "/D1" : "");
                        ws.Cell(row, 2).Style.NumberFormat.Format = "0";

                        string name = holei.Label == "" ? "-" : holei.Label;
                        ws.Cell(row, 4).Value = name;
                        ws.Cell(row, 4).Style.NumberFormat.Format = "0";

                        string stringAditionalCharges = "";
                        // The main row lists every booster with a positive total, whatever its
                        // deckPosition. Boosters A with 1 and B with 3 give " / A: 1 ud / B: 3
                        // uds".
                        if (holei.BoosterPerDeck.Any(e => e.totalExplosive > 0))
                        {
                            if (stringAditionalCharges == "")
                            {
                                stringAditionalCharges = " / ";
                            }

                            List<ChargeRule.explosiveAndQuantity> boosters = holei.BoosterPerDeck.Where(e => e.totalExplosive > 0).ToList();
                            for (int e = 0; e < boosters.Count; e++)
                            {
                                stringAditionalCharges += boosters[e].explosive.ExplosiveName + ": " + boosters[e].totalExplosive + (boosters[e].totalExplosive == 1 ? " ud" : " uds");
                                if (e < boosters.Count - 1)
                                {
                                    stringAditionalCharges += " / ";
                                }
                            }
                        }

                        // A row with boosters and no inhole detonator shows only the booster text,
                        // which starts with " / ", and leaves column 25 empty.
                        if (stringAditionalCharges != "" && holei.InholeDetonator == null)
                        {
                            ws.Cell(row, 9).Value = stringAditionalCharges;
                            ws.Cell(row, 9).Style.NumberFormat.Format = "0";
                        }
                        else
                        {
                            // Entry 0 of IsValidDetonatorAndCharge flags the main charge, and
                            // entry i + 1 flags Deck[i]. When the flag is false, "-" replaces the
                            // detonator name.
                            ws.Cell(row, 9).Value = (holei.IsValidDetonatorAndCharge.First() ? holei.InholeDetonator.Name : "-") + stringAditionalCharges;
                            ws.Cell(row, 9).Style.NumberFormat.Format = "0";

                            double dto = 0;
                            // Any negative DetonatingTime is normalised to -1, which the next
                            // write shows as "-".
                            if (holei.DetonatingTime < 0)
                            {
                                dto = -1;
                            }
                            else
                            {
                                dto = holei.DetonatingTime;
                            }
                            //Tiempo de detonador inhole
                            ws.Cell(row, 25).Value = (dto < 0 || !holei.IsValidDetonatorAndCharge.First()) ? "-" : string.Format("{0:0}", dto);
                            ws.Cell(row, 25).Style.NumberFormat.Format = "0";
                        }

                        row++;
                        nRows++;

                        // nRows starts at 1 and reaches 47 after 46 written rows. The 4 skipped
                        // rows then bring the step to 50, the page stride. The same check follows
                        // every row write below.
                        if (nRows % 47 == 0)
                        {
                            row += 4;
                            nRows = 1;
                        }
                    }

                    // Null entries in ExtraDetonators are skipped. Only extras of the main row
                    // (position -1) go here; a deck's extras are written under its own row below.
                    if (holei.ExtraDetonators.Any(e => e != null && e.position == -1))
                    {
                        List<ExtraDetonator> extras = holei.ExtraDetonators.Where(e => e != null && e.position == -1).ToList();
                        for (int e = 0; e < extras.Count; e++)
                        {
                            ws.Cell(row, 2).Value = string.Format("{0:#,0}", holei.Number) + (holei.DecksAux.Count > 0 ? "/D1" : "");
                            ws.Cell(row, 2).Style.NumberFormat.Format = "0";

                            string name = holei.Label == "" ? "-" : holei.Label;
                            ws.Cell(row, 4).Value = name;
                            ws.Cell(row, 4).Style.NumberFormat.Format = "0";

                            ws.Cell(row, 9).Value = "(EXTRA) " + extras[e].detonator.Name;
                            ws.Cell(row, 9).Style.NumberFormat.Format = "0";

                            double dto = 0;
                            // Electronic extras show their own TimeInhole. Otherwise the inhole
                            // delay is swapped for the extra's: a hole firing at 500 with inhole
                            // delay 400 and extra delay 425 shows 525. Without an inhole detonator
                            // the extra's delay is added to DetonatingTime.
                            if (holei.DetonatingTime >= 0)
                            {
                                if (extras[e].detonator.TypeDetonator == Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic)
                                {
                                    dto = extras[e].detonator.TimeInhole;
                                }
                                else if (holei.InholeDetonator != null)
                                {
                                    dto = holei.DetonatingTime - holei.InholeDetonator.TimeInhole + extras[e].detonator.TimeInhole;
                                }
                                else
                                {
                                    dto = holei.DetonatingTime + extras[e].detonator.TimeInhole;
                                }
                            }
                            else
                            {
                                dto = -1;
                            }

                            ws.Cell(row, 25).Value = dto < 0 ? "-" : string.Format("{0:0}", dto);
                            ws.Cell(row, 25).Style.NumberFormat.Format = "0";

                            row++;
                            nRows++;

                            if (nRows % 47 == 0)
                            {
                                row += 4;
                                nRows = 1;
                            }
                        }
                    }

                    // D1 is the main row, so Deck[i] is labelled D(i + 2) and Deck[0] appears as
                    // "/D2".
                    for (int i = 0; i < holei.Deck.Count; i++)
                    {
                        ws.Cell(row, 2).Value = string.Format("{0:#,0}", holei.Number) + "/D" + string.Format("{0:#,0}", (i + 2));
                        ws.Cell(row, 2).Style.NumberFormat.Format = "0";

                        string name = holei.Label == "" ? "-" : holei.Label;
                        ws.Cell(row, 4).Value = name;
                        ws.Cell(row, 4).Style.NumberFormat.Format = "0";

                        string stringAditionalCharges = "";
                        // Only boosters of this deck are listed on its row. BoosterPerDeck counts
                        // decks from the top, so Deck[i] is entry DecksAux.Count - 1 - i, the same
                        // reversed index the deck's extra detonators use below.
                        if (holei.BoosterPerDeck.Any(e => e.totalExplosive > 0 && e.deckPosition == holei.DecksAux.Count - 1 - i))
                        {
                            if (stringAditionalCharges == "")
                            {
                                stringAditionalCharges = " / ";
                            }

                            List<ChargeRule.explosiveAndQuantity> boosters = holei.BoosterPerDeck.Where(e => e.totalExplosive > 0 && e.deckPosition == holei.DecksAux.Count - 1 - i).ToList();
                            for (int e = 0; e < boosters.Count; e++)
                            {
                                stringAditionalCharges += boosters[e].explosive.ExplosiveName + ": " + boosters[e].totalExplosive + (boosters[e].totalExplosive == 1 ? " ud" : " uds");
                                if (e < boosters.Count - 1)
                                {
                                    stringAditionalCharges += " / ";
                                }
                            }
                        }

                        ws.Cell(row, 9).Value = (holei.IsValidDetonatorAndCharge[i + 1] ? holei.Deck[i].Detonator.Name : "-") + stringAditionalCharges;
                        ws.Cell(row, 9).Style.NumberFormat.Format = "0";

                        double dto = 0;
                        if (holei.DetonatingTime >= 0)
                        {
                            // This is checked only when the hole's DetonatingTime is not negative.
                            // Electronic deck detonators show their own TimeInhole, and others
                            // show the deck's detonatingTime.
                            if (holei.Deck[i].Detonator.TypeDetonator == Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic)
                            {
                                dto = holei.Deck[i].Detonator.TimeInhole;
                            }
                            else
                            {
                                dto = holei.Deck[i].detonatingTime;
                            }
                        }
                        else
                        {
                            dto = -1;
                        }

                        // A deck row shows "-" when the time is negative or the deck's validity
                        // flag is false.
                        ws.Cell(row, 25).Value = dto < 0 || !holei.IsValidDetonatorAndCharge[i + 1] ? "-" : string.Format("{0:0}", dto);
                        ws.Cell(row, 25).Style.NumberFormat.Format = "0";

                        row++;
                        nRows++;

                        if (nRows % 47 == 0)
                        {
                            row += 4;
                            nRows = 1;
                        }

                        // Decks map to positions in reverse order. With DecksAux.Count 3, Deck[0]
                        // matches position 2 and Deck[1] matches position 1.
                        int dexkPosChanged = holei.DecksAux.Count - 1 - i;

                        if (holei.ExtraDetonators.Any(e => e.position == dexkPosChanged))
                        {
                            List<ExtraDetonator> extras = holei.ExtraDetonators.Where(e => e.position == dexkPosChanged).ToList();
                            for (int e = 0; e < extras.Count; e++)
                            {
                                ws.Cell(row, 2).Value = string.Format("{0:#,0}", holei.Number) + "/D" + string.Format("{0:#,0}", (i + 2));
                                ws.Cell(row, 2).Style.NumberFormat.Format = "0";

                                name = holei.Label == "" ? "-" : holei.Label;
                                ws.Cell(row, 4).Value = name;
                                ws.Cell(row, 4).Style.NumberFormat.Format = "0";

                                ws.Cell(row, 9).Value = "(EXTRA) " + extras[e].detonator.Name;
                                ws.Cell(row, 9).Style.NumberFormat.Format = "0";

                                dto = 0;
                                if (holei.DetonatingTime >= 0)
                                {
                                    if (extras[e].detonator.TypeDetonator == Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic)
                                    {
                                        dto = extras[e].detonator.TimeInhole;
                                    }
                                    else
                                    {
                                        // The deck detonator's delay is swapped for the extra's. A
                                        // deck firing at 300 with detonator delay 200 and extra
                                        // delay 225 shows 325.
                                        dto = holei.Deck[i].detonatingTime - holei.Deck[i].Detonator.TimeInhole + extras[e].detonator.TimeInhole;
                                    }
                                }
                                else
                                {
                                    dto = -1;
                                }

                                // Unlike the deck row itself, an extra row ignores
                                // IsValidDetonatorAndCharge and hides only negative times.
                                ws.Cell(row, 25).Value = dto < 0 ? "-" : string.Format("{0:0}", dto);
                                ws.Cell(row, 25).Style.NumberFormat.Format = "0";

                                row++;
                                nRows++;

                                if (nRows % 47 == 0)
                                {
                                    row += 4;
                                    nRows = 1;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
