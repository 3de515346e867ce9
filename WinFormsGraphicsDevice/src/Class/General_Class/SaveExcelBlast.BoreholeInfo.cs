/*
 * Writes the borehole table of the report into a ClosedXML worksheet: one row per non-ghost
 * borehole with its charges, geometry and notes. A borehole with decks is followed by one row per
 * charged segment, labelled D1, D2 and so on. Before writing, it counts the rows needed and pastes
 * a copy of the range at boreholeInfoRange's address on ws2 for each page after the first. It also
 * sets one row height per page. Rows are written from a fixed start row in pages of 46, with four
 * rows skipped between pages, so each page spans 50 rows. It reads the fields ws, ws2, startRows,
 * rowsPerPage, boreholeInfoRange, isMetric and kilo2libra, and advances addedRows, which stays
 * changed on the instance after the call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using ClosedXML.Excel;
using System.Data.SqlClient;

namespace WinFormsGraphicsDevice.Class.General_Class
{
    public partial class SaveExcelBlast
    {
        private void boreholeInfo()
        {
            try
            {
                // Ghost boreholes are dropped before anything is counted, so they take no rows and
                // do not add to the page count.
                List<Borehole> boreholes = Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).ToList();

                // With no non-ghost boreholes the method returns before inserting pages or writing
                // cells, so the sheet is left as it was.
                if (boreholes.Count == 0)
                {
                    return;
                }

                //Calculate the amount of pages we need
                int pages = (int)(Math.Ceiling((boreholes.Count + boreholes.Sum(x => x.DecksAux.Count > 0 ? x.DecksAux.Count + 1 : 0)) / 46d));

                //Add rows of the amount of pages needed
                if (pages > 1)
                {
                    // Each borehole takes one row, and one with N decks adds N+1 deck rows (D1 to
                    // DN+1), which is what the Sum adds. The total is divided by 46 rows per page
                    // and rounded up. Example: 40 plain boreholes plus 3 with 2 decks each give 43
                    // + 3×3 = 52 rows, so 2 pages, and this loop runs once, for page 2.
                    for (int i = 2; i <= pages; i++)
                    {
                        // The copied range is read from ws2 at the same address as
                        // boreholeInfoRange, so each added page gets the same layout as that
                        // range.
                        IXLRange temp = ws2.Range(boreholeInfoRange.RangeAddress);
                        // The insertion row moves down by addedRows on each pass, so each new page
                        // lands below the one inserted before it.
                        ws.Range("A" + (startRows[3] + addedRows) + ":AE" + (startRows[3] + addedRows)).InsertRowsBelow(rowsPerPage);
                        // Assigning a range to a cell's Value pastes the range's contents starting
                        // at that cell.
                        ws.Cell(startRows[3] + addedRows, 1).Value = temp;

                        // 50 is the page stride used throughout this method: 46 data rows plus the
                        // 4 rows skipped between pages.
                        addedRows += 50;
                    }
                }

                //Set Height rows
                for (int k = 1; k <= pages; k++)
                {
                    // On each page, the row two below startRows[2] gets height 30, offset by
                    // (k-1)×50 for page k, which is the same stride as the inserted pages.
                    ws.Rows(startRows[2] + 2 + ((k - 1) * 50), startRows[2] + 2 + ((k - 1) * 50)).Height = 30;
                }

                // countPerPage counts rows on the current page, starting at 1. When it reaches 47,
                // after 46 rows, the write row jumps 4 rows to the next page and the count resets
                // to 1.
                int countPerPage = 1;
                // Data always starts at row 104, whatever startRows holds.
                int row = 104;
                for (int i = 0; i < boreholes.Count; i++)
                {
                    Borehole bh = boreholes[i];
                    ws.Cell(row, 2).Value = bh.Number;
                    ws.Cell(row, 2).Style.NumberFormat.Format = "#,0";

                    ws.Cell(row, 4).Value = bh.getChargeBulk;
                    ws.Cell(row, 4).Style.NumberFormat.Format = "#,0.0";

                    ws.Cell(row, 6).Value = bh.getChargeCartridge;
                    ws.Cell(row, 6).Style.NumberFormat.Format = "#,0.0";

                    ws.Cell(row, 9).Value = bh.getCharge;
                    ws.Cell(row, 9).Style.NumberFormat.Format = "#,0.0";

                    // Diameter is multiplied by 1000 and shown without decimals, for example 0.165
                    // becomes 165.
                    ws.Cell(row, 12).Value = (bh.Diameter * 1000);
                    ws.Cell(row, 12).Style.NumberFormat.Format = "#,0";

                    ws.Cell(row, 15).Value = bh.Length;
                    ws.Cell(row, 15).Style.NumberFormat.Format = "#,0.00";

                    ws.Cell(row, 17).Value = bh.Stemming;
                    ws.Cell(row, 17).Style.NumberFormat.Format = "#,0.00";

                    ws.Cell(row, 20).Value = bh.Subdrilling;
                    ws.Cell(row, 20).Style.NumberFormat.Format = "#,0.00";

                    ws.Cell(row, 23).Value = bh.ChargeRuleCode;
                    ws.Cell(row, 23).Style.NumberFormat.Format = "#,0";

                    // Labels and the water column are appended only when present, each after " /
                    // ". A water column of 0.001 or less counts as none. Example: Comment "A",
                    // Label "L1", empty Label2 and water 1.5 give "A / L1 / Water Column: 1.50".
                    ws.Cell(row, 25).Value = bh.Comment + ((bh.Label != "") ? " / " + bh.Label : "") + ((bh.Label2 != "") ? " / " + bh.Label2 : "") + (bh.WaterColumn > 0.001f ? " / Water Column: " + $"{bh.WaterColumn:0.00}" : "");
                    ws.Cell(row, 25).Style.NumberFormat.Format = "0";

                    row++;
                    countPerPage++;

                    // The same paging check follows each of the three row writes in this method,
                    // so deck rows count toward the 46-row page just like borehole rows.
                    if (countPerPage % 47 == 0)
                    {
                        row += 4;
                        countPerPage = 1;
                    }

                    // Deck rows in the loop start at D2 because D1 is written separately on the
                    // first pass. After the increment, deckActual - 1 equals both the label just
                    // written and the deckPosition looked up in the charge list.
                    int deckActual = 2;
                    string decksPRIMER = "";
                    string decksSEGUNDO = "";
                    // Decks are walked from the highest index down to 0, so D2, D3 and so on
                    // follow descending index. The D1 row is written only on the first pass,
                    // before D2.
                    for (int j = bh.DecksAux.Count - 1; j >= 0; j--)
                    {
                        deckAux dk = bh.DecksAux[j];

                        if (j == bh.DecksAux.Count - 1)
                        {
                            decksPRIMER = "";
                            decksSEGUNDO = "";

                            //Deck1 Primer y Segundo
                            List<WinFormsGraphicsDevice.Class.Elements_Class.Borehole.ChargeRule.explosiveAndQuantity> listNew2 = new List<WinFormsGraphicsDevice.Class.Elements_Class.Borehole.ChargeRule.explosiveAndQuantity>();
                            // The borehole's per-deck list is copied, so entries replaced below
                            // change only this copy and not bh.ExplosivesAndQuantitiesPerDeck.
                            listNew2.AddRange(bh.ExplosivesAndQuantitiesPerDeck);


                            //Input charge
                            for (int kk = 0; kk < bh.InputedChargeList.Count; kk++)
                            {
                                InputedChargeAuxiliar icl = bh.InputedChargeList[kk];
                                // Each inputed charge is scaled to the share of the charged length
                                // not taken by decks and added to deck 1. With L =
                                // getLengthWithoutStemmingWithoutDecks(), the share is (L − sum of
                                // lengthCharge) / L. Example: L 10, deck charge lengths summing to
                                // 4 and quantity 50 give 6/10 × 50 = 30. If deck 1 already holds a
                                // non-booster entry with that explosive name, the amount goes into
                                // the first deck-1 entry with that name; otherwise a new deck-1
                                // entry is appended.
                                if (listNew2.Any(x => x.deckPosition == 1 && x.explosive.TypeExplosive != Explosives.typeOfExplosive.booster && x.explosive.ExplosiveName == icl.Explosive.ExplosiveName))
                                {
                                    //PRIMERO
                                    for (int i2 = 0; i2 < listNew2.Count; i2++)
                                    {
                                        if (listNew2[i2].deckPosition == 1)
                                        {
                                            if (listNew2[i2].explosive.ExplosiveName == icl.Explosive.ExplosiveName)
                                            {
                                                // The entry is replaced by a new one holding a
                                                // copied explosive rather than edited in place. The
                                                // break stops after the first match, so the quantity
                                                // is added only once.
                                                listNew2[i2] = new ChargeRule.explosiveAndQuantity { totalExplosive = listNew2[i2].totalExplosive + (bh.getLengthWithoutStemmingWithoutDecks() - bh.DecksAux.Sum(x => x.lengthCharge)) / bh.getLengthWithoutStemmingWithoutDecks() * icl.Quantity, explosive = listNew2[i2].explosive.getCopy(), deckPosition = listNew2[i2].deckPosition };
                                                break;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    listNew2.Add(new ChargeRule.explosiveAndQuantity { deckPosition = 1, explosive = icl.Explosive.getCopy(), totalExplosive = (bh.getLengthWithoutStemmingWithoutDecks() - bh.DecksAux.Sum(x => x.lengthCharge)) / bh.getLengthWithoutStemmingWithoutDecks() * icl.Quantity });
                                }
                            }

                            if (listNew2.Any(x => x.deckPosition == 1))
                            {
                                if (listNew2.Any(x => x.deckPosition == 1 && x.explosive.TypeExplosive == Explosives.typeOfExplosive.bulk))
                                {
                                    // Each deck-1 bulk amount is converted to pounds when not
                                    // metric and formatted with one decimal. The loop joins the
                                    // amounts with " / " and Substring drops the trailing
                                    // separator. Example: 120 and 35.5 give "120.0 / 35.5".
                                    List<string> bulksString = listNew2.Where(x => x.deckPosition == 1 && x.explosive.TypeExplosive == Explosives.typeOfExplosive.bulk).Select(x => string.Format("{0:#,0.0}", x.totalExplosive * (isMetric ? 1 : kilo2libra))).ToList();
                                    for (int j2 = 0; j2 < bulksString.Count; j2++)
                                    {
                                        decksPRIMER += bulksString[j2] + " / ";
                                    }
                                    decksPRIMER = decksPRIMER.Substring(0, decksPRIMER.Length - 3);
                                }
                            }

                            if (listNew2.Any(x => x.deckPosition == 1))
                            {
                                if (listNew2.Any(x => x.deckPosition == 1 && x.explosive.TypeExplosive == Explosives.typeOfExplosive.cartridge))
                                {
                                    // Cartridge amounts for deck 1 are joined the same way, and
                                    // the result goes into the cartridge column.
                                    List<string> cartridgeString = listNew2.Where(x => x.deckPosition == 1 && x.explosive.TypeExplosive == Explosives.typeOfExplosive.cartridge).Select(x => string.Format("{0:#,0.0}", x.totalExplosive * (isMetric ? 1 : kilo2libra))).ToList();
                                    for (int j2 = 0; j2 < cartridgeString.Count; j2++)
                                    {
                                        decksSEGUNDO += cartridgeString[j2] + " / ";
                                    }
                                    decksSEGUNDO = decksSEGUNDO.Substring(0, decksSEGUNDO.Length - 3);
                                }
                            }

                            // A deck with no bulk or no cartridge entries shows "0.0" instead of
                            // an empty cell.
                            if (decksPRIMER == "")
                            {
                                decksPRIMER = "0.0";
                            }
                            if (decksSEGUNDO == "")
                            {
                                decksSEGUNDO = "0.0";
                            }

                            ws.Cell(row, 2).Value = "D1";

                            ws.Cell(row, 4).Value = decksPRIMER;
                            ws.Cell(row, 4).Style.NumberFormat.Format = "#,0.0";

                            ws.Cell(row, 6).Value = decksSEGUNDO;
                            ws.Cell(row, 6).Style.NumberFormat.Format = "#,0.0";

                            // The total is the sum of every deck-1 entry, whatever its explosive
                            // type.
                            ws.Cell(row, 9).Value = listNew2.Where(x => x.deckPosition == 1).Sum(x => x.totalExplosive);
                            ws.Cell(row, 9).Style.NumberFormat.Format = "#,0.0";

                            ws.Cell(row, 12).Value = "-";

                            // The D1 row's length column shows the position of the deck at the
                            // highest index, and its stemming column repeats the borehole's
                            // stemming.
                            ws.Cell(row, 15).Value = dk.position;
                            ws.Cell(row, 15).Style.NumberFormat.Format = "#,0.00";

                            ws.Cell(row, 17).Value = bh.Stemming;
                            ws.Cell(row, 17).Style.NumberFormat.Format = "#,0.00";

                            ws.Cell(row, 20).Value = "-";
                            ws.Cell(row, 23).Value = "-";
                            ws.Cell(row, 25).Value = "";
                            ws.Cell(row, 25).Style.NumberFormat.Format = "0";

                            row++;
                            countPerPage++;
                            if (countPerPage % 47 == 0)
                            {
                                row += 4;
                                countPerPage = 1;
                            }
                        }

                        ws.Cell(row, 2).Value = "D" + $"{deckActual:#,0}";
                        deckActual++;

                        //Decks X
                        List<WinFormsGraphicsDevice.Class.Elements_Class.Borehole.ChargeRule.explosiveAndQuantity> listNew = new List<WinFormsGraphicsDevice.Class.Elements_Class.Borehole.ChargeRule.explosiveAndQuantity>();
                        // listNew is rebuilt from the borehole for every deck, with the same
                        // deck-1 additions. Only entries whose deckPosition equals this row's
                        // number are read below.
                        listNew.AddRange(bh.ExplosivesAndQuantitiesPerDeck);

                        //Input charge
                        for (int kk = 0; kk < bh.InputedChargeList.Count; kk++)
                        {
                            InputedChargeAuxiliar icl = bh.InputedChargeList[kk];
                            if (listNew.Any(x => x.deckPosition == 1 && x.explosive.TypeExplosive != Explosives.typeOfExplosive.booster && x.explosive.ExplosiveName == icl.Explosive.ExplosiveName))
                            {
                                //PRIMERO
                                for (int i2 = 0; i2 < listNew.Count; i2++)
                                {
                                    if (listNew[i2].deckPosition == 1)
                                    {
                                        if (listNew[i2].explosive.ExplosiveName == icl.Explosive.ExplosiveName)
                                        {
                                            listNew[i2] = new ChargeRule.explosiveAndQuantity { totalExplosive = listNew[i2].totalExplosive + (bh.getLengthWithoutStemmingWithoutDecks() - bh.DecksAux.Sum(x => x.lengthCharge)) / bh.getLengthWithoutStemmingWithoutDecks() * icl.Quantity, explosive = listNew[i2].explosive.getCopy(), deckPosition = listNew[i2].deckPosition };
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                listNew.Add(new ChargeRule.explosiveAndQuantity { deckPosition = 1, explosive = icl.Explosive.getCopy(), totalExplosive = (bh.getLengthWithoutStemmingWithoutDecks() - bh.DecksAux.Sum(x => x.lengthCharge)) / bh.getLengthWithoutStemmingWithoutDecks() * icl.Quantity });
                            }
                        }

                        decksPRIMER = "";
                        decksSEGUNDO = "";
                        // deckActual - 1 is the number in this row's label, for example 2 for D2.
                        if (listNew.Any(x => x.deckPosition == (deckActual - 1)))
                        {
                            if (listNew.Any(x => x.deckPosition == (deckActual - 1) && x.explosive.TypeExplosive == Explosives.typeOfExplosive.bulk))
                            {
                                List<string> bulksString = listNew.Where(x => x.deckPosition == (deckActual - 1) && x.explosive.TypeExplosive == Explosives.typeOfExplosive.bulk).Select(x => string.Format("{0:#,0.0}", x.totalExplosive * (isMetric ? 1 : kilo2libra))).ToList();
                                for (int j2 = 0; j2 < bulksString.Count; j2++)
                                {
                                    decksPRIMER += bulksString[j2] + " / ";
                                }
                                decksPRIMER = decksPRIMER.Substring(0, decksPRIMER.Length - 3);
                            }
                        }

                        if (listNew.Any(x => x.deckPosition == (deckActual - 1)))
                        {
                            if (listNew.Any(x => x.deckPosition == (deckActual - 1) && x.explosive.TypeExplosive == Explosives.typeOfExplosive.cartridge))
                            {
                                List<string> cartridgeString = listNew.Where(x => x.deckPosition == (deckActual - 1) && x.explosive.TypeExplosive == Explosives.typeOfExplosive.cartridge).Select(x => string.Format("{0:#,0.0}", x.totalExplosive * (isMetric ? 1 : kilo2libra))).ToList();
                                for (int j2 = 0; j2 < cartridgeString.Count; j2++)
                                {
                                    decksSEGUNDO += cartridgeString[j2] + " / ";
                                }
                                decksSEGUNDO = decksSEGUNDO.Substring(0, decksSEGUNDO.Length - 3);
                            }
                        }

                        if (decksPRIMER == "")
                        {
                            decksPRIMER = "0.0";
                        }
                        if (decksSEGUNDO == "")
                        {
                            decksSEGUNDO = "0.0";
                        }

                        ws.Cell(row, 4).Value = decksPRIMER;
                        ws.Cell(row, 4).Style.NumberFormat.Format = "#,0.0";

                        ws.Cell(row, 6).Value = decksSEGUNDO;
                        ws.Cell(row, 6).Style.NumberFormat.Format = "#,0.0";

                        ws.Cell(row, 9).Value = listNew.Where(x => x.deckPosition == (deckActual - 1)).Sum(x => x.totalExplosive);
                        ws.Cell(row, 9).Style.NumberFormat.Format = "#,0.0";

                        ws.Cell(row, 12).Value = "-";

                        // For index 0, the segment length is Length minus that deck's position;
                        // for other indexes it is the previous index's position minus this one.
                        // Example: Length 12 with positions 8 at index 0 and 4 at index 1 gives D1
                        // 4, D2 8 − 4 = 4 and D3 12 − 8 = 4.
                        ws.Cell(row, 15).Value = (j == 0) ? bh.Length - dk.position : bh.DecksAux[j - 1].position - dk.position;
                        ws.Cell(row, 15).Style.NumberFormat.Format = "#,0.00";

                        // For deck rows, the stemming column shows the deck's own length.
                        ws.Cell(row, 17).Value = dk.length;
                        ws.Cell(row, 17).Style.NumberFormat.Format = "#,0.00";

                        ws.Cell(row, 20).Value = "-";
                        ws.Cell(row, 23).Value = "-";
                        ws.Cell(row, 25).Value = "";
                        ws.Cell(row, 25).Style.NumberFormat.Format = "0";

                        row++;
                        countPerPage++;
                        if (countPerPage % 47 == 0)
                        {
                            row += 4;
                            countPerPage = 1;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // throw; rethrows with the original stack trace, so callers see the same exception
                // they would without the try.
                throw;
            }
        }
    }
}
