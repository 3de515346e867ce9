/*
 * Fills the general-information block of a blast report worksheet: header fields, four material
 * tables (explosives, detonators, boosters, cords) and a grid of blast totals and ratios. It reads
 * the blast data through Main, skips every borehole whose Type is Ghost, and writes each value as
 * formatted text into fixed cells of the worksheet held in ws. The shared fields isMetric, text
 * and style carry the unit choice and the current cell's text and number format from one write to
 * the next, so each style must be set before the cell that uses it is formatted. Each table has a
 * fixed row band, and when there are more items than rows the table ends with a notice row instead
 * of running into the next band.
 */
using ClosedXML.Excel;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Controles;

namespace WinFormsGraphicsDevice.Class.General_Class
{
    public partial class SaveExcelBlast
    {
        /// <summary>
        /// Works in a single pass over the current blast. Any exception from the worksheet or the
        /// data model reaches the caller through the rethrow at the end.
        /// </summary>
        private void generalInfo()
        {
            try
            {
                // The file title goes in row 53, column 21; the other header cells are addressed
                // in A1 notation instead.
                ws.Cell(53, 21).Value = Main.TitleFile;

                ws.Cell("F56").Value = Main.BlastInformation.SiteName;
                ws.Cell("F57").Value = Main.BlastInformation.Country;

                var cell = ws.Cell("P56");
                var date = Main.BlastInformation.Date;
                // The date is turned into text in day-month-year order, separated by dashes,
                // before it is written.
                cell.Value = date.ToString("dd-MM-yyyy");

                ws.Cell("P57").Value = Main.BlastInformation.Location;
                ws.Cell("Y56").Value = Main.BlastInformation.Shotfirer;
                ws.Cell("Y57").Value = Main.BlastInformation.DbResponsible;


                #region Tabela explosives

                // Collects every non-booster explosive used by non-ghost boreholes, from both the
                // computed charge list and the manually entered charges; boosters are gathered for
                // their own table further down.
                List<Explosives> tempListExplosives = new List<Explosives>();

                for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                {
                    if (Main.getTerrain().BoreholesList[i].Type != Borehole.typeOfBorehole.Ghost)
                    {
                        // Entries named "DECK" are dropped here along with boosters, so they never
                        // get a row; the entered-charge loop below filters out only boosters.
                        tempListExplosives.AddRange(Main.getTerrain().BoreholesList[i].ExplosivesAndQuantities1.Select(x => x.explosive).Where
                            (x => x.TypeExplosive != Explosives.typeOfExplosive.booster && x.ExplosiveName != "DECK").ToList());

                        for (int j = 0; j < Main.getTerrain().BoreholesList[i].InputedChargeList.Count; j++)
                        {
                            if (Main.getTerrain().BoreholesList[i].InputedChargeList[j].Explosive.TypeExplosive != Explosives.typeOfExplosive.booster)
                            {
                                tempListExplosives.Add(Main.getTerrain().BoreholesList[i].InputedChargeList[j].Explosive);
                            }
                        }

                    }
                }

                // The second OrderBy re-sorts the whole list by type. Because LINQ ordering is
                // stable, names stay alphabetical within each type, so rows come out grouped by
                // type and then by name.
                tempListExplosives = tempListExplosives.Distinct().OrderBy(x => x.ExplosiveName).OrderBy(x => x.TypeExplosive).ToList();
                // Distinct keeps only entries it considers unequal, so two different objects with
                // the same name can both remain. This pass records the index of each later entry
                // whose name repeats an earlier one, and records each index once.
                List<int> Positions = new List<int>();

                for (int i = 0; i < tempListExplosives.Count - 1; i++)
                {
                    for (int j = i + 1; j < tempListExplosives.Count; j++)
                    {
                        if (tempListExplosives[j].ExplosiveName == tempListExplosives[i].ExplosiveName)
                        {
                            if (!Positions.Any(x => x == j))
                            {
                                Positions.Add(j);
                            }
                        }
                    }
                }

                // Removal runs from the last recorded position back to the first. Example: the
                // names [Anfo, Anfo, Emulsion] record position 1, and removing it leaves [Anfo,
                // Emulsion].
                for (int j = Positions.Count - 1; j >= 0; j--)
                {
                    tempListExplosives.RemoveAt(Positions[j]);
                }

                // The non-ghost boreholes, used below for the quantity sums and, after the same
                // filter is applied again, for the detonator and booster tables.
                List<Borehole> temp = Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).ToList();
                bool extractData = false;
                // The explosive band has five rows, 61 to 65. With more than five names, only the
                // first six are kept, and the flag lets the loop write a notice in row 66 once
                // that row is reached.
                if (tempListExplosives.Count > 5)
                {
                    extractData = true;
                    tempListExplosives = tempListExplosives.Take(6).ToList();
                }

                int line = 61;
                for (int i = 0; i < tempListExplosives.Count; i++)
                {
                    // Total quantity of this explosive: the sum of totalExplosive over matching
                    // computed entries plus the sum of Quantity over matching entered charges,
                    // scaled by kilo2libra in imperial mode. A name with a zero total gets no row
                    // and does not advance line. Example: two holes holding 10 and 15 of a
                    // product, plus one entered charge of 5, give 30.
                    if (((temp.Sum(x => x.ExplosivesAndQuantities1.Where(p => p.explosive.ExplosiveName == tempListExplosives[i].ExplosiveName).Sum(p => p.totalExplosive)) + (temp.Any(x => x.InputedChargeList.Any(p => p.Explosive.ExplosiveName == tempListExplosives[i].ExplosiveName)) ?
                        temp.Sum(x =>
                        {
                            return (!x.InputedChargeList.Any(p => p.Explosive.ExplosiveName == tempListExplosives[i].ExplosiveName) ? 0 : x.InputedChargeList.Where(p => p.Explosive.ExplosiveName == tempListExplosives[i].ExplosiveName).Sum(p => p.Quantity));
                        })
                        : 0)) * (isMetric ? 1 : kilo2libra)) > 0)
                    {
                        text = tempListExplosives[i].ExplosiveName;
                        ws.Cell(line, 2).Value = text;

                        // Density is shown unchanged in metric mode. In imperial mode it is
                        // multiplied by 1000 and by 1.685779817, rounded to a whole number, and
                        // paired with a Lb/Yd³ format.
                        if (isMetric)
                        { text = $"{tempListExplosives[i].Density:0.00}"; style = "#,0.00 \"g/cm³\""; }
                        else
                        { text = $"{tempListExplosives[i].Density * 1000 * 1.685779817:0}"; style = "#,0.00 \"Lb/Yd³\""; }



                        // Cartridge products add their unit weight after a dash, e.g. "1.20 -
                        // 2.500", and the number format is reset to "0".
                        if (tempListExplosives[i].TypeExplosive == Explosives.typeOfExplosive.cartridge)
                        {
                            text += " - " + $"{tempListExplosives[i].Weight * (isMetric ? 1 : kilo2libra):0.000}";
                            style = "0";
                        }

                        ws.Cell(line, 10).Value = text;
                        ws.Cell(line, 10).Style.NumberFormat.Format = style;

                        text = tempListExplosives[i].TypeExplosive.ToString();
                        // Capitalises the first letter of the enum name and leaves the rest as it
                        // is, so cartridge becomes Cartridge.
                        text = text.Substring(0, 1).ToUpper() + text.Substring(1);
                        ws.Cell(line, 17).Value = text;

                        // Recomputes the same total used in the row test above and writes it with
                        // one decimal in column 24, under a Kg or Lb format.
                        text = string.Format("{0:0.0}", ((temp.Sum(x => x.ExplosivesAndQuantities1.Where(p => p.explosive.ExplosiveName == tempListExplosives[i].ExplosiveName).Sum(p => p.totalExplosive)) + (temp.Any(x => x.InputedChargeList.Any(p => p.Explosive.ExplosiveName == tempListExplosives[i].ExplosiveName)) ?
                        temp.Sum(x =>
                        {
                            return (!x.InputedChargeList.Any(p => p.Explosive.ExplosiveName == tempListExplosives[i].ExplosiveName) ? 0 : x.InputedChargeList.Where(p => p.Explosive.ExplosiveName == tempListExplosives[i].ExplosiveName).Sum(p => p.Quantity));
                        })
                        : 0)) * (isMetric ? 1 : kilo2libra)));

                        style = isMetric ? "#,0.0 \"Kg\"" : "#,0.0 \"Lb\"";
                        ws.Cell(line, 24).Value = text;
                        ws.Cell(line, 24).Style.NumberFormat.Format = style;
                        line++;

                        // Trace: writing rows 61 to 65 moves line to 66. When the overflow flag is
                        // set, row 66 gets the notice and the loop stops.
                        if (line == 66 && extractData == true)
                        {
                            ws.Cell(line, 2).Value = "------NO ALL DATA WAS USED-------";
                            break;
                        }
                    }
                }

                #endregion

                #region Tabela detonators

                // The detonator band starts at row 69. The overflow flag is reset because the
                // explosive table may have set it.
                extractData = false;
                line = 69;

                // Cord-type detonators are collected together with the rest and are moved into
                // tempListCord after de-duplication.
                List<Detonator> tempListDetonators = new List<Detonator>();
                List<Detonator> tempListCord = new List<Detonator>();
                temp = Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).ToList();

                for (int i = 0; i < temp.Count(); i++)
                {
                    for (int j = 0; j < temp[i].Deck.Count; j++)
                    {
                        // Only decks whose index is below the DecksAux count are read. Mode
                        // selects what a deck adds: 0 adds its connector, 1 and 3 add its
                        // detonator, 2 adds both, and any other mode adds nothing.
                        if (j < temp[i].DecksAux.Count())
                        {
                            switch (temp[i].Deck[j].Mode)
                            {
                                case 0:
                                    tempListDetonators.Add(temp[i].Deck[j].Connector);
                                    break;
                                case 1:
                                    tempListDetonators.Add(temp[i].Deck[j].Detonator);
                                    break;
                                case 2:
                                    tempListDetonators.Add(temp[i].Deck[j].Detonator);
                                    tempListDetonators.Add(temp[i].Deck[j].Connector);
                                    break;
                                case 3:
                                    tempListDetonators.Add(temp[i].Deck[j].Detonator);
                                    break;
                            }

                        }
                    }

                    tempListDetonators.AddRange(temp[i].ExtraDetonators.Select(x => x.detonator).ToList());

                    // The in-hole detonator is counted only when it is set and its name is not
                    // empty.
                    if (temp[i].InholeDetonator != null && temp[i].InholeDetonator.Name != "")
                    {
                        tempListDetonators.Add(temp[i].InholeDetonator);
                    }
                }

                // Surface connections add their detonators, except cords; surface cord lengths are
                // summed later, in the cord table.
                for (int i = 0; i < Main.getTerrain().ListConnections.Count; i++)
                {
                    if (Main.getTerrain().ListConnections[i].Detonator.TypeDetonator != Detonator.typeOfDetonator.Cord)
                    {
                        tempListDetonators.Add(Main.getTerrain().ListConnections[i].Detonator);
                    }
                }

                // Uses the same stable two-key sort as the explosives: grouped by TypeDetonator
                // and alphabetical within each type.
                tempListDetonators = tempListDetonators.Distinct().OrderBy(x => x.Name).OrderBy(x => x.TypeDetonator).ToList();

                // Applies the same name-based de-duplication as for explosives, keeping the first
                // entry of each name.
                Positions = new List<int>();
                for (int i = 0; i < tempListDetonators.Count - 1; i++)
                {
                    for (int j = i + 1; j < tempListDetonators.Count; j++)
                    {
                        if (tempListDetonators[j].Name == tempListDetonators[i].Name)
                        {
                            if (!Positions.Any(x => x == j))
                            {
                                Positions.Add(j);
                            }
                        }
                    }
                }

                for (int j = Positions.Count - 1; j >= 0; j--)
                {
                    tempListDetonators.RemoveAt(Positions[j]);
                }

                // Cords reach this list only from decks, extra detonators and in-hole detonators,
                // because cord surface connections were not added. Their rows are written in the
                // cord band further down.
                if (tempListDetonators.Any(x => x.TypeDetonator == Detonator.typeOfDetonator.Cord))
                {
                    tempListCord = tempListDetonators.Where(x => x.TypeDetonator == Detonator.typeOfDetonator.Cord).ToList();
                }

                tempListDetonators = tempListDetonators.Where(x => x.TypeDetonator != Detonator.typeOfDetonator.Cord).ToList();

                // The detonator band holds eight rows, 69 to 76. With more than eight detonators,
                // the notice goes in row 77 after the eighth row.
                if (tempListDetonators.Count > 8)
                {
                    extractData = true;
                }

                for (int i = 0; i < tempListDetonators.Count; i++)
                {
                    text = tempListDetonators[i].Name;
                    ws.Cell(line, 2).Value = text;

                    text = $"{tempListDetonators[i].TypeDetonator}";
                    ws.Cell(line, 17).Value = text;

                    // Types other than the three listed delay and electronic types and
                    // SurfaceConnector fall through the switch and show a count of 0.
                    int sum = 0;

                    switch (tempListDetonators[i].TypeDetonator)
                    {
                        case Detonator.typeOfDetonator.DualDelay:
                        case Detonator.typeOfDetonator.InHoleDelay:
                        case Detonator.typeOfDetonator.Electronic:
                            // Counts holes whose in-hole detonator has this name and whose first
                            // validity flag is true. IsValidDetonatorAndCharge uses slot 0 for the
                            // in-hole detonator and slot k + 1 for deck k, as in the loop below.
                            sum = temp.Where(x => x.InholeDetonator != null).Where(x => x.InholeDetonator.Name == tempListDetonators[i].Name && x.IsValidDetonatorAndCharge.First()).Count();

                            // Each valid deck that uses this detonator adds one, so a hole with
                            // two matching valid decks adds two.
                            List<Borehole> tempBoreholeList = temp.Where(x => x.Deck.Count > 0).ToList();
                            if (tempBoreholeList.Count > 0)
                            {
                                tempBoreholeList = tempBoreholeList.Where(x => x.Deck.Any(p => p.Detonator.Name == tempListDetonators[i].Name)).ToList();
                                for (int j = 0; j < tempBoreholeList.Count; j++)
                                {
                                    for (int k = 0; k < tempBoreholeList[j].Deck.Count; k++)
                                    {
                                        if (k < tempBoreholeList[j].DecksAux.Count && tempBoreholeList[j].Deck[k].Detonator.Name == tempListDetonators[i].Name && tempBoreholeList[j].IsValidDetonatorAndCharge[k + 1])
                                        {
                                            sum++;
                                        }
                                    }
                                }
                            }
                            
                            // Extra detonators with this name are added without checking any
                            // validity flag. Example: one valid in-hole use, two valid deck uses
                            // and one extra detonator give 4.
                            if (temp.Any(x => x.ExtraDetonators.Count > 0))
                            {
                                sum+=temp.Where(x => x.ExtraDetonators.Count > 0).Select(x => new{ bh = x, contador = x.ExtraDetonators.Count(p=>p.detonator.Name == tempListDetonators[i].Name)}).Sum(x => x.contador);
                            }

                            break;
                        case Detonator.typeOfDetonator.SurfaceConnector:
                            // For surface connectors, the count starts with the surface
                            // connections that use this name. It then adds valid deck connectors
                            // and extra detonators in the same way as above.
                            sum = Main.getTerrain().ListConnections.Where(x => x.Detonator.Name == tempListDetonators[i].Name).Count();

                            tempBoreholeList = temp.Where(x => x.Deck.Count > 0).ToList();
                            if (tempBoreholeList.Count > 0)
                            {
                                tempBoreholeList = tempBoreholeList.Where(x => x.Deck.Any(p => p.Connector.Name == tempListDetonators[i].Name)).ToList();
                                for (int j = 0; j < tempBoreholeList.Count; j++)
                                {
                                    for (int k = 0; k < tempBoreholeList[j].Deck.Count; k++)
                                    {
                                        if (k < tempBoreholeList[j].DecksAux.Count && tempBoreholeList[j].Deck[k].Connector.Name == tempListDetonators[i].Name && tempBoreholeList[j].IsValidDetonatorAndCharge[k + 1])
                                        {
                                            sum++;
                                        }
                                    }
                                }
                            }

                            if (temp.Any(x => x.ExtraDetonators.Count > 0))
                            {
                                sum += temp.Where(x => x.ExtraDetonators.Count > 0).Select(x => new { bh = x, contador = x.ExtraDetonators.Count(p => p.detonator.Name == tempListDetonators[i].Name) }).Sum(x => x.contador);
                            }

                            break;
                    }

                    text = $"{sum}";

                    ws.Cell(line, 24).Value = text;
                    line++;

                    // Writing rows 69 to 76 moves line to 77; the notice is written there only
                    // when the overflow flag is set.
                    if (line == 77 && extractData == true)
                    {
                        ws.Cell(line, 2).Value = "------NO ALL DATA WAS USED-------";
                        break;
                    }
                }

                #endregion

                #region Tabela Boosters


                // Boosters come from the same non-ghost hole list. They are written straight after
                // the last detonator row and share that band.
                List<Explosives> tempListBooster = new List<Explosives>();
                for (int i = 0; i < temp.Count; i++)
                {
                    tempListBooster.AddRange(temp[i].ExplosivesAndQuantities1.Where(x => x.explosive.TypeExplosive == Explosives.typeOfExplosive.booster).Select(x => x.explosive).ToList());

                    for (int j = 0; j < temp[i].InputedChargeList.Count; j++)
                    {
                        if (temp[i].InputedChargeList[j].Explosive.TypeExplosive == Explosives.typeOfExplosive.booster)
                        {
                            tempListBooster.Add(temp[i].InputedChargeList[j].Explosive);
                        }
                    }
                }
                // Sorted by name only, since every entry here has the booster type.
                tempListBooster = tempListBooster.Distinct().OrderBy(x => x.ExplosiveName).ToList();

                Positions = new List<int>();

                for (int i = 0; i < tempListBooster.Count - 1; i++)
                {
                    for (int j = i + 1; j < tempListBooster.Count; j++)
                    {
                        if (tempListBooster[j].ExplosiveName == tempListBooster[i].ExplosiveName)
                        {
                            if (!Positions.Any(x => x == j))
                            {
                                Positions.Add(j);
                            }
                        }
                    }
                }

                for (int j = Positions.Count - 1; j >= 0; j--)
                {
                    tempListBooster.RemoveAt(Positions[j]);
                }

                // If the detonators have already reached row 77, no booster row fits, so the
                // notice goes in B77 and no booster rows are written.
                for (int i = 0; i < tempListBooster.Count; i++)
                {
                    if (line >= 77)
                    {
                        ws.Cell(77, 2).Value = "------NO ALL DATA WAS USED-------";
                        break;
                    }

                    text = tempListBooster[i].ExplosiveName;
                    ws.Cell(line, 2).Value = text;

                    text = $"Booster";
                    ws.Cell(line, 17).Value = text;

                    // The booster total uses the same two-source sum as the explosives, with no
                    // unit conversion, rounded to a whole number.
                    text = string.Format("{0:0}", temp.Sum(x =>
                     x.ExplosivesAndQuantities1.Where(p => p.explosive.ExplosiveName == tempListBooster[i].ExplosiveName).Sum(p => p.totalExplosive)) + (temp.Any(x => x.InputedChargeList.Any(p => p.Explosive.ExplosiveName == tempListBooster[i].ExplosiveName)) ?
                     temp.Sum(x =>
                     {
                         return (!x.InputedChargeList.Any(p => p.Explosive.ExplosiveName == tempListBooster[i].ExplosiveName) ? 0 : x.InputedChargeList.Where(p => p.Explosive.ExplosiveName == tempListBooster[i].ExplosiveName).Sum(p => p.Quantity));
                     })
                    : 0));
                    ws.Cell(line, 24).Value = text;
                    line++;

                    // After row 76 is filled, the notice goes in row 77 only when more boosters
                    // remain; if the last booster lands in row 76, no notice is written.
                    if (line == 77 && i < tempListBooster.Count - 1)
                    {
                        ws.Cell(line, 2).Value = "------NO ALL DATA WAS USED-------";
                        break;
                    }
                }

                #endregion

                #region Tabela Cord

                // The cord band runs from row 80 to row 85. With more than six cords, the notice
                // goes in row 86.
                extractData = false;
                line = 80;

                if (tempListCord.Count > 6)
                {
                    extractData = true;
                }
                for (int i = 0; i < tempListCord.Count; i++)
                {
                    Detonator detonator = tempListCord[i];
                    text = tempListCord[i].Name;
                    ws.Cell(line, 2).Value = text;

                    // Gramature is written as a whole number in column 12.
                    text = $"{tempListCord[i].Gramature:0}";
                    ws.Cell(line, 12).Value = text;

                    // Cord length comes from three sources. The first is the full length of each
                    // non-ghost hole whose in-hole detonator is this cord. The second is that
                    // length again for each matching extra detonator in the hole. The third is the
                    // straight distance between the two boreholes of each surface connection that
                    // uses the cord. Example: a 12 m hole with the cord in-hole and once as an
                    // extra, plus a 5 m connection, gives 29.
                    double lenght = 0.0;
                    List<Borehole> tempboreholes = Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).ToList();

                    for (int j = 0; j < tempboreholes.Count; j++)
                    {
                        if (tempboreholes[j].InholeDetonator != null && tempboreholes[j].InholeDetonator.Name == detonator.Name)
                        {
                            lenght += tempboreholes[j].Length;
                        }

                        if (tempboreholes[j].ExtraDetonators.Count > 0)
                        {
                            for (int k = 0; k < tempboreholes[j].ExtraDetonators.Count; k++)
                            {
                                var det = tempboreholes[j].ExtraDetonators[k];
                                if (det.detonator != null && det.detonator.Name == detonator.Name)
                                {
                                    lenght += tempboreholes[j].Length;
                                }
                            }
                        }
                    }

                    var tempConnections = Main.getTerrain().ListConnections;

                    for (int k = 0; k < tempConnections.Count; k++)
                    {
                        var x1 = tempConnections[k];
                        if (x1.Detonator != null && x1.Detonator.Name == detonator.Name)
                        {
                            // Vector3.Distance gives the straight-line distance between the two
                            // hole positions, whatever the terrain between them.
                            lenght += Vector3.Distance(x1.Borehole1.Position, x1.Borehole2.Position);
                        }
                    }

                    // Converted with meter2feet in imperial mode and written with two decimals in
                    // column 21.
                    text = $"{lenght * (isMetric ? 1 : meter2feet):0.00}";

                    ws.Cell(line, 21).Value = text;
                    line++;

                    if (line == 86 && extractData == true)
                    {
                        ws.Cell(line, 2).Value = "------NO ALL DATA WAS USED-------";
                        break;
                    }
                }

                #endregion

                // This length format also applies to the bench height in G88 when that cell holds
                // "-".
                style = isMetric ? "#,0.00 \"m\"" : "#,0.00 \"ft\"";


                // Bench height: when printTheoreticalBench is set, the configured theoretical
                // value is printed, even when there are no holes. Otherwise it is the average of
                // (Length - Subdrilling) × cos(Angle), with Angle in degrees. Example: length 11,
                // subdrilling 1 and angle 60 give 5.
                if (Main.getTerrain().BoreholesList.Any(x => x.Type != Borehole.typeOfBorehole.Ghost))
                {
                    if (PrintOptions.printTheoreticalBench)
                    {
                        text = $"{Main.TheoreticalBenchHigh * (isMetric ? 1 : meter2feet):0.00}";
                    }
                    else
                    {
                        text = $"{Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).Select(x => (x.Length - x.Subdrilling) * Math.Cos(x.Angle / 180 * Math.PI)).Average() * (isMetric ? 1 : meter2feet):0.00}";
                    }
                }
                else
                {
                    if (PrintOptions.printTheoreticalBench)
                    {
                        text = $"{Main.TheoreticalBenchHigh * (isMetric ? 1 : meter2feet):0.00}";
                    }
                    else
                    {
                        text = "-";
                    }
                }
                ws.Cell("G88").Value = text;
                ws.Cell("G88").Style.NumberFormat.Format = style;

                // The blast volume drives the volume, powder factor and drilling ratios below. A
                // value that is not positive prints "-" in Q88 and AA88.
                double compVolume = CalculateSurfaceAreaVolume.getBlastVolume(Main);

                if (compVolume > 0)
                {
                    text = $"{compVolume * (isMetric ? 1 : m3toyd3):0}";
                    style = isMetric ? "#,0 \"m³\"" : "#,0 \"yd³\"";
                }
                else
                {
                    text = "-";
                    style = "0";
                }

                ws.Cell("Q88").Value = text;
                ws.Cell("Q88").Style.NumberFormat.Format = style;

                if (compVolume > 0)
                {
                    // Powder factor: the total getCharge of non-ghost holes divided by the volume.
                    // Example: 500 over 1000 gives 0.500 Kg/m³. When the volume is not positive,
                    // AA88 keeps the "0" format set for Q88.
                    text = $"{Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).Sum(x => x.getCharge) / compVolume * (isMetric ? 1 : KgByM3ToLbByYd3):0.000}";
                    style = isMetric ? "#,0.000 \"Kg/m³\"" : "#,0.000 \"Lb/yd³\"";
                }
                else
                {
                    text = "-";
                }

                ws.Cell("AA88").Value = text;
                ws.Cell("AA88").Style.NumberFormat.Format = style;


                if (Main.getTerrain().BoreholesList.Any(x => x.Type != Borehole.typeOfBorehole.Ghost))
                {
                    // The number of non-ghost holes, or "0" when there are none.
                    text = $"{Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).Count():0}";
                }
                else
                {
                    text = "0";
                }
                ws.Cell("G89").Value = text;
                style = "0";

                if (Main.getTerrain().BoreholesList.Any(x => x.Type != Borehole.typeOfBorehole.Ghost))
                {
                    // Rock tonnage is volume times rock density, e.g. 1000 × 2.6 = 2600.0. It is
                    // written under the "0" format set just above.
                    text = $"{compVolume * Main.RockProperties.Density * (isMetric ? 1 : tonelada2Ton):0.0}";
                }
                else
                {
                    text = "-";
                }
                ws.Cell("Q89").Value = text;
                ws.Cell("Q89").Style.NumberFormat.Format = style;

                if (Main.getTerrain().BoreholesList.Any(x => x.Type != Borehole.typeOfBorehole.Ghost))
                {
                    // Charge per tonne: total charge divided by volume times density, e.g. 500 /
                    // 2600 gives 0.192 Kg/t. In imperial mode the factor 2.0009 is applied as it
                    // stands.
                    text = $"{Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).Sum(x => x.getCharge) / (compVolume * Main.RockProperties.Density) * (isMetric ? 1 : 2.0009):0.000}";
                    style = isMetric ? "#,0.000 \"Kg/t\"" : "#,0.000 \"Lb/ton\"";
                }
                else
                {
                    text = "-";
                    style = "0";
                }


                ws.Cell("AA89").Value = text;
                ws.Cell("AA89").Style.NumberFormat.Format = style;


                if (Main.getTerrain().BoreholesList.Any(x => x.Type != Borehole.typeOfBorehole.Ghost))
                {
                    // Total drilled length of the non-ghost holes. With no holes, a bare 0 is
                    // shown with a whole-number length format.
                    text = $"{Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).Sum(x => x.Length) * (isMetric ? 1 : meter2feet):0.00}";
                    style = isMetric ? "#,0.00 \"m\"" : "#,0.00 \"ft\"";
                }
                else
                {
                    text = "0";
                    style = isMetric ? "#,0 \"m\"" : "#,0 \"ft\"";
                }

                ws.Cell("G90").Value = text;
                ws.Cell("G90").Style.NumberFormat.Format = style;

                if (Main.getTerrain().BoreholesList.Any(x => x.Type != Borehole.typeOfBorehole.Ghost))
                {
                    // Drilled length per unit of blast volume, e.g. 120 over 1000 gives 0.120
                    // m/m³. In imperial mode the factor 2.50841 is applied as it stands.
                    text = $"{Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).Sum(x => x.Length) / compVolume * (isMetric ? 1 : 2.50841):0.000}";
                    style = isMetric ? "#,0.000 \"m/m³\"" : "#,0.000 \"ft/yd³\"";
                }
                else
                {
                    text = "-";
                    style = "0";
                }

                ws.Cell("Q90").Value = text;
                ws.Cell("Q90").Style.NumberFormat.Format = style;

                if (Main.getTerrain().BoreholesList.Any(x => x.Type != Borehole.typeOfBorehole.Ghost))
                {
                    // Rock density has no imperial conversion and is labelled g/cm³ in both unit
                    // modes.
                    text = $"{Main.RockProperties.Density:0.000}";
                    style = "#,0.000 \"g/cm³\"";
                }
                else
                {
                    text = "-";
                    style = "0";
                }

                ws.Cell("AA90").Value = text;
                ws.Cell("AA90").Style.NumberFormat.Format = style;


                // Burden and spacing are written whether or not any holes exist, and both use the
                // length format set here.
                text = $"{Main.TheoreticalBurden * (isMetric ? 1 : meter2feet):0.00}";
                style = isMetric ? "#,0.00 \"m\"" : "#,0.00 \"ft\"";

                ws.Cell("G91").Value = text;
                ws.Cell("G91").Style.NumberFormat.Format = style;

                text = $"{Main.TheoreticalSpacing * (isMetric ? 1 : meter2feet):0.00}";
                ws.Cell("Q91").Value = text;
                ws.Cell("Q91").Style.NumberFormat.Format = style;


                // The summed theoretical volume is shown only when the configured volume method is
                // not Theoretical; otherwise the cell gets "-".
                if (Main.getTerrain().BoreholesList.Any(x => x.Type != Borehole.typeOfBorehole.Ghost) && Main.getConfiguration().VolumeMet != Configuration.volumeMethod.Theoretical)
                {
                    text = $"{Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).Sum(x => x.getVolumeTheoretical) * (isMetric ? 1 : m3toyd3):0}";
                    style = isMetric ? "#,0 \"m³\"" : "#,0 \"yd³\"";
                }
                else
                {
                    text = "-";
                    style = "0";
                }


                ws.Cell("AA91").Value = text;
                ws.Cell("AA91").Style.NumberFormat.Format = style;

                if (Main.getTerrain().BoreholesList.Any(x => x.Type != Borehole.typeOfBorehole.Ghost))
                {
                    // Average stemming length per non-ghost hole, with two decimals.
                    text = $"{Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).Average(x => x.Stemming) * (isMetric ? 1 : meter2feet):0.00}";
                    style = isMetric ? "#,0.00 \"m\"" : "#,0.00 \"ft\"";
                }
                else
                {
                    text = "-";
                    style = "0";
                }

                ws.Cell("G92").Value = text;
                ws.Cell("G92").Style.NumberFormat.Format = style;

                if (Main.getTerrain().BoreholesList.Any(x => x.Type != Borehole.typeOfBorehole.Ghost))
                {
                    // Q92 holds the summed stemming volume, and AA92 holds the per-hole average of
                    // the same value.
                    text = $"{Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).Sum(x => x.getStemmingVolume) * (isMetric ? 1 : m3toyd3):0.00}";
                    style = isMetric ? "#,0.00 \"m³\"" : "#,0.00 \"yd³\"";
                }
                else
                {
                    text = "-";
                    style = "0";
                }


                ws.Cell("Q92").Value = text;
                ws.Cell("Q92").Style.NumberFormat.Format = style;

                if (Main.getTerrain().BoreholesList.Any(x => x.Type != Borehole.typeOfBorehole.Ghost))
                {
                    text = $"{Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).Average(x => x.getStemmingVolume) * (isMetric ? 1 : m3toyd3):0.000}";
                    style = isMetric ? "#,0.000 \"m³\"" : "#,0.000 \"yd³\"";
                }
                else
                {
                    text = "-";
                    style = "0";
                }

                ws.Cell("AA92").Value = text;
                ws.Cell("AA92").Style.NumberFormat.Format = style;


                // Histogram.getMic is called with the configured time window even when there are
                // no holes. Its mic value is printed in G93.
                var masters = Histogram.getMic(Main, Main.MyVibrationOptions.timeWindow);

                if (Main.getTerrain().BoreholesList.Any(x => x.Type != Borehole.typeOfBorehole.Ghost))
                {
                    text = $"{masters.mic * (isMetric ? 1 : kilo2libra):0.0}";
                    // The unit label is singular when mic is exactly 0 or 1 and plural otherwise,
                    // judged on the value before kilo2libra conversion; e.g. 2.5 gives "Kgs".
                    style = isMetric ? "#,0.0 \"Kg" + (masters.mic == 1 || masters.mic == 0 ? "" : "s") + "\"" : "#,0.0 \"Lb" + (masters.mic == 1 || masters.mic == 0 ? "" : "s") + "\"";
                }
                else
                {
                    text = "-";
                    style = "0";
                }

                ws.Cell("G93").Value = text;
                ws.Cell("G93").Style.NumberFormat.Format = style;

                // The free-text comments go into B96 unchanged.
                ws.Cell("B96").Value = Main.BlastInformation.Comments;

            }
            catch (Exception ex)
            {
                // The bare throw rethrows the same exception with its original stack trace. Cells
                // written before the failure stay in the worksheet.
                throw;
            }
        }
    }
}
