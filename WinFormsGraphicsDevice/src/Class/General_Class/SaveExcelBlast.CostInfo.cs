/*
 * Fills the cost section of a blast worksheet: the title, then blocks for explosives, for
 * detonators and other accessories with boosters, for drilling per diameter, for extra charges and
 * for extra costs. Each block gathers items from the non-ghost boreholes or the terrain, merges
 * entries that share a name, and writes name, quantity, unit price and total into columns 2, 10,
 * 17 and 24. Rows sit at fixed anchors shifted by addedRows. Each block has a fixed row budget,
 * and when it has more items a notice row is written and the rest are dropped. The method relies
 * on the class's worksheet ws, the isMetric flag and the conversion factors, and writes through
 * the shared text and style fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles;
using DotSpatial.Projections;
using static WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole;

namespace WinFormsGraphicsDevice.Class.General_Class
{
    public partial class SaveExcelBlast
    {
        /// <summary>
        /// Writes all cost blocks in one pass. The anchors are 303, 307, 316, 326, 334 and 342 plus
        /// addedRows, so each block's budget is the gap to the next anchor, less one row for the
        /// notice.
        /// </summary>
        private void costInfo()
        {
            // An exception anywhere keeps the cells already written and skips every block after
            // it, because the catch below does nothing.
            try
            {
                // Title

                ws.Cell(303 + addedRows, 21).Value = Main.TitleFile;

                // Explosives
                List<Borehole> holesNoGhost = Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).ToList();

                // Collects non-booster explosives from both the calculated charge list and the
                // entered charges. Calculated entries named "DECK" are left out, while entered
                // charges are filtered only by type.
                List<Explosives> tempListExplosives = new List<Explosives>();
                for (int h = 0; h < holesNoGhost.Count; h++)
                {
                    tempListExplosives.AddRange(holesNoGhost[h].ExplosivesAndQuantities1.Select(x => x.explosive).Where(x => x.TypeExplosive != Explosives.typeOfExplosive.booster && x.ExplosiveName != "DECK").ToList());
                    for (int i = 0; i < holesNoGhost[h].InputedChargeList.Count; i++)
                    {
                        if (holesNoGhost[h].InputedChargeList[i].Explosive.TypeExplosive != Explosives.typeOfExplosive.booster)
                        {
                            tempListExplosives.Add(holesNoGhost[h].InputedChargeList[i].Explosive);
                        }
                    }
                }
                // LINQ OrderBy is stable, so sorting by name and then by type groups the list by
                // type with names alphabetical inside each type. Distinct uses the type's own
                // equality, so distinct objects with the same name can remain; the name pass below
                // merges those.
                tempListExplosives = tempListExplosives.Distinct().OrderBy(x => x.ExplosiveName).OrderBy(x => x.TypeExplosive).ToList();

                // Accumulates the total price of only the explosive rows that are actually
                // written.
                double totalExplosives = 0;
                // Remove replices
                List<int> repliceExplosives = new List<int>();
                // Marks each later index whose name matches index i, unless i was itself marked,
                // so only the first occurrence of each name survives. Example: with names A, A, A
                // at 0, 1, 2, i = 0 marks 1 and 2, and at i = 1 the index is already marked, so
                // nothing more is added.
                for (int i = 0; i < tempListExplosives.Count - 1; i++)
                {
                    for (int h = i + 1; h < tempListExplosives.Count; h++)
                    {
                        if (tempListExplosives[h].ExplosiveName == tempListExplosives[i].ExplosiveName)
                        {
                            if (!repliceExplosives.Any(x => x == i))
                            {
                                repliceExplosives.Add(h);
                            }
                        }
                    }
                }
                // Removes the marked indices starting from the last one recorded, so with
                // ascending indices earlier removals do not shift the ones still pending. For A,
                // A, A it removes 2, then 1, and leaves 0.
                for (int h = repliceExplosives.Count - 1; h >= 0; h--)
                {
                    tempListExplosives.RemoveAt(repliceExplosives[h]);
                }

                // Explosives fill at most five rows, 307 to 311 plus addedRows.
                int startRowExplosives = 307 + addedRows;
                for (int i = 0; i < tempListExplosives.Count; i++)
                {
                    //Explosive Name
                    text = tempListExplosives[i].ExplosiveName;
                    ws.Cell(startRowExplosives, 2).Value = text;
                    ws.Cell(startRowExplosives, 2).Style.NumberFormat.Format = "0";

                    //Quantity
                    text = string.Format("{0:0.00}", (holesNoGhost.Select(x => x.ExplosivesAndQuantities1.Where(p => p.explosive.ExplosiveName == tempListExplosives[i].ExplosiveName).Sum(p => p.totalExplosive)).Sum() +
                         (holesNoGhost.Any(x => x.InputedChargeList.Any(p => p.Explosive.ExplosiveName == tempListExplosives[i].ExplosiveName)) ? holesNoGhost.Sum(x => (x.InputedChargeList.Any(p => p.Explosive.ExplosiveName == tempListExplosives[i].ExplosiveName) ? x.InputedChargeList.Where(p => p.Explosive.ExplosiveName == tempListExplosives[i].ExplosiveName).Sum(p => p.Quantity) : 0)) : 0)) * (isMetric ? 1 : kilo2libra));
                    // The quantity adds, across all non-ghost holes, the totalExplosive of
                    // calculated entries and the Quantity of entered charges with this name. It
                    // converts to pounds when isMetric is false. Example: calculated 10 and 15
                    // plus 5 entered give 30 Kg, or 30 × kilo2libra Lb.
                    ws.Cell(startRowExplosives, 10).Value = text;
                    // The unit is quoted inside the format so Excel shows it as literal text after
                    // the number.
                    ws.Cell(startRowExplosives, 10).Style.NumberFormat.Format = "#,0.00 " + (isMetric ? "\"Kg\"" : "\"Lb\"");

                    // Price per unit
                    text = string.Format("{0:0.00}", tempListExplosives[i].Price);
                    ws.Cell(startRowExplosives, 17).Value = text;
                    ws.Cell(startRowExplosives, 17).Style.NumberFormat.Format = "#,0.00 ";

                    // Total price
                    double totalPriceEachExplosive = tempListExplosives[i].Price * (holesNoGhost.Select(x => x.ExplosivesAndQuantities1.Where(p => p.explosive.ExplosiveName == tempListExplosives[i].ExplosiveName).Sum(p => p.totalExplosive)).Sum() +
                        (holesNoGhost.Any(x => x.InputedChargeList.Any(p => p.Explosive.ExplosiveName == tempListExplosives[i].ExplosiveName)) ? holesNoGhost.Sum(x => (x.InputedChargeList.Any(p => p.Explosive.ExplosiveName == tempListExplosives[i].ExplosiveName) ? x.InputedChargeList.Where(p => p.Explosive.ExplosiveName == tempListExplosives[i].ExplosiveName).Sum(p => p.Quantity) : 0)) : 0));
                    // The total repeats the quantity sum without the pound conversion, so it is
                    // Price times the stored quantity. With the 30 example and a price of 2, the
                    // total is 60.
                    text = string.Format("{0:0.00}", totalPriceEachExplosive);
                    ws.Cell(startRowExplosives, 24).Value = text;
                    ws.Cell(startRowExplosives, 24).Style.NumberFormat.Format = "#,0.00 ";

                    // Sum
                    totalExplosives += totalPriceEachExplosive;

                    // At the fifth item (i = 4), if more remain, the notice goes on row 312 plus
                    // addedRows and the loop stops. totalExplosives then holds only the five
                    // written items.
                    if (i == 4 && tempListExplosives.Count > 5)
                    {
                        ws.Cell(startRowExplosives + 1, 2).Value = "------NO ALL DATA WAS USED-------";
                        break;
                    }

                    startRowExplosives++;
                }

                // ACCESSORYS
                int startRowDetonator = 316 + addedRows;
                // Detonators
                List<Detonator> tempListDetonators = new List<Detonator>();

                for (int j = 0; j < holesNoGhost.Count; j++)
                {
                    for (int i = 0; i < holesNoGhost[j].Deck.Count; i++)
                    {
                        // Only decks whose index falls inside DecksAux contribute a device; later
                        // decks are ignored.
                        if (i < holesNoGhost[j].DecksAux.Count)
                        {
                            switch (holesNoGhost[j].Deck[i].Mode)
                            {
                                case 0://connector
                                    tempListDetonators.Add(holesNoGhost[j].Deck[i].Connector);
                                    break;
                                case 1://detonator
                                    tempListDetonators.Add(holesNoGhost[j].Deck[i].Detonator);
                                    break;
                                case 2://both
                                    tempListDetonators.Add(holesNoGhost[j].Deck[i].Detonator);
                                    tempListDetonators.Add(holesNoGhost[j].Deck[i].Connector);
                                    break;
                                case 3://empty
                                    tempListDetonators.Add(holesNoGhost[j].Deck[i].Detonator);
                                    break;
                                default:break;
                            }
                        }
                    }
                    // Each hole's extra detonators and its in-hole detonator join the list too.
                    // The in-hole detonator is added only when it exists and has a non-blank name.
                    tempListDetonators.AddRange(holesNoGhost[j].ExtraDetonators.Select(x => x.detonator).ToList());
                    if (holesNoGhost[j].InholeDetonator != null && holesNoGhost[j].InholeDetonator.Name != "")
                    {
                        tempListDetonators.Add(holesNoGhost[j].InholeDetonator);
                    }
                }

                //Adding the surface connetor if there are borehole's with connections
                for (int i = 0; i < Main.getTerrain().ListConnections.Count; i++)
                {
                    // Surface connection devices are added unless they are of Booster type.
                    if (Main.getTerrain().ListConnections[i].Detonator.TypeDetonator != Detonator.typeOfDetonator.Booster)
                    {
                        tempListDetonators.Add(Main.getTerrain().ListConnections[i].Detonator);
                    }
                }
                // Uses the same stable double sort: grouped by type, with names alphabetical
                // within each type.
                tempListDetonators = tempListDetonators.Distinct().OrderBy(x => x.Name).OrderBy(x => x.TypeDetonator).ToList();

                // Remove replices
                repliceExplosives = new List<int>();
                // Applies the same name-based merge as for explosives, reusing the index list.
                for (int i = 0; i < tempListDetonators.Count - 1; i++)
                {
                    for (int h = i + 1; h < tempListDetonators.Count; h++)
                    {
                        if (tempListDetonators[h].Name == tempListDetonators[i].Name)
                        {
                            if (!repliceExplosives.Any(x => x == i))
                            {
                                repliceExplosives.Add(h);
                            }
                        }
                    }
                }
                for (int h = repliceExplosives.Count - 1; h >= 0; h--)
                {
                    tempListDetonators.RemoveAt(repliceExplosives[h]);
                }

                double totalDetonators = 0;

                //Aseguro que toooodos los cord aparezcan al final de la lista.
                //Esto es necesario porque hay que calcular el total de metros de cordón que se ha utilizado al final y hay paquetes de cordón que
                //no están dentro de las boreholes, están sólo en connection y por eso hay que calcularlo ultimo
                List<Detonator> cordTemp = tempListDetonators.Where(x => x.TypeDetonator == Detonator.typeOfDetonator.Cord).ToList();
                tempListDetonators = tempListDetonators.Where(x => x.TypeDetonator != Detonator.typeOfDetonator.Cord).ToList();
                if(cordTemp.Count > 0)
                {
                    tempListDetonators.AddRange(cordTemp);
                }

                // Each accessory takes one row starting at 316 plus addedRows, for up to six rows,
                // 316 to 321.
                for (int i = 0; i < tempListDetonators.Count; i++)
                {
                    //Detonator Name
                    text = tempListDetonators[i].Name;
                    ws.Cell(startRowDetonator, 2).Value = text;
                    ws.Cell(startRowDetonator, 2).Style.NumberFormat.Format = "0";

                    //Quantity
                    int unitsOfAccessories = 0;
                    double meters = 0;

                    // A type not listed in this switch keeps zero units and zero meters, so it
                    // shows a quantity of 0 and a total of 0.
                    switch (tempListDetonators[i].TypeDetonator)
                    {
                        case Detonator.typeOfDetonator.DualDelay://DUALS
                        case Detonator.typeOfDetonator.InHoleDelay://IHD
                        case Detonator.typeOfDetonator.Electronic://ELECTRONIC

                            // Index 0 of IsValidDetonatorAndCharge gates the in-hole detonator and
                            // index f + 1 gates deck f. An invalid slot therefore adds no unit.
                            unitsOfAccessories = holesNoGhost.Where(x => x.InholeDetonator != null).Where(x => x.InholeDetonator.Name == tempListDetonators[i].Name && x.IsValidDetonatorAndCharge[0]).Count();

                            List<Borehole> valid = holesNoGhost.Where(x => x.Deck.Count > 0).ToList();
                            if (valid.Count > 0)
                            {
                                // Narrows the holes to those with a matching deck detonator, then
                                // counts each matching deck. A hole with two valid matching decks
                                // adds two.
                                valid = valid.Where(x => x.Deck.Any(p => p.Detonator.Name == tempListDetonators[i].Name)).ToList();
                                for (int j = 0; j < valid.Count; j++)
                                {
                                    for (int f = 0; f < valid[j].Deck.Count; f++)
                                    {
                                        if (f < valid[j].DecksAux.Count && valid[j].Deck[f].Detonator.Name == tempListDetonators[i].Name && valid[j].IsValidDetonatorAndCharge[f + 1])
                                        {
                                            ++unitsOfAccessories;
                                        }
                                    }
                                }
                            }

                            // Each extra detonator with this name adds one unit. Example: one
                            // valid in-hole, two valid decks and one extra of the same name give
                            // 4.
                            if (holesNoGhost.Any(x => x.ExtraDetonators.Count > 0))
                            {
                                unitsOfAccessories += holesNoGhost.Where(x => x.ExtraDetonators.Count > 0).Select(x => new { borehole = x, contador = x.ExtraDetonators.Count(p => p.detonator.Name == tempListDetonators[i].Name) }).Sum(x => x.contador);
                            }
                            break;
                        case Detonator.typeOfDetonator.SurfaceConnector://SURFACE CONNECTOR
                            // Connectors count once per terrain connection that uses them, once
                            // per deck connector inside DecksAux, and once per extra detonator
                            // with the name. No validity flag is checked for this type.
                            unitsOfAccessories = Main.getTerrain().ListConnections.Where(x => x.Detonator.Name == tempListDetonators[i].Name).Count();

                            valid = holesNoGhost.Where(x => x.Deck.Count > 0).ToList();
                            if (valid.Count > 0)
                            {
                                valid = valid.Where(x => x.Deck.Any(p => p.Connector.Name == tempListDetonators[i].Name)).ToList();
                                for (int j = 0; j < valid.Count; j++)
                                {
                                    for (int f = 0; f < valid[j].Deck.Count; f++)
                                    {
                                        if (f < valid[j].DecksAux.Count && valid[j].Deck[f].Connector.Name == tempListDetonators[i].Name)
                                        {
                                            ++unitsOfAccessories;
                                        }
                                    }
                                }
                            }

                            if (holesNoGhost.Any(x => x.ExtraDetonators.Count > 0))
                            {
                                unitsOfAccessories += holesNoGhost.Where(x => x.ExtraDetonators.Count > 0).Select(x => new { borehole = x, contador = x.ExtraDetonators.Count(p => p.detonator.Name == tempListDetonators[i].Name) }).Sum(x => x.contador);
                            }
                            break;
                        // Cord is measured in meters, not units.
                        case Detonator.typeOfDetonator.Cord://CORD

                            List<Borehole> temp = holesNoGhost.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).ToList();
                            for (int j = 0; j < temp.Count; j++)
                            {
                                if (temp[j].InholeDetonator != null && temp[j].InholeDetonator.Name == tempListDetonators[i].Name)
                                {
                                    // A hole adds its full length once for a matching in-hole cord
                                    // and once more for each matching extra detonator.
                                    meters += temp[j].Length;
                                }

                                //Extra detonators
                                if (temp[j].ExtraDetonators.Count > 0)
                                {
                                    for (int f = 0; f < temp[j].ExtraDetonators.Count; f++)
                                    {
                                        ExtraDetonator p = temp[j].ExtraDetonators[f];
                                        if (p.detonator != null && p.detonator.Name == tempListDetonators[i].Name)
                                        {
                                            meters += temp[j].Length;
                                        }
                                    }
                                }
                            }

                            //Surface conectors
                            List<Connection> connections = Main.getTerrain().ListConnections;
                            for (int j = 0; j < connections.Count; j++)
                            {
                                Connection p = connections[j];
                                if (p.Detonator != null && p.Detonator.Name == tempListDetonators[i].Name)
                                {
                                    meters += Vector3.Distance(p.Borehole1.Position, p.Borehole2.Position);
                                }
                            }

                            break;
                    }

                    // Cord shows meters with two decimals, and every other type shows a whole unit
                    // count. No imperial conversion is applied anywhere in this block.
                    text = tempListDetonators[i].TypeDetonator == Detonator.typeOfDetonator.Cord ? string.Format("{0:0.00}", meters) : unitsOfAccessories.ToString();
                    ws.Cell(startRowDetonator, 10).Value = text;
                    ws.Cell(startRowDetonator, 10).Style.NumberFormat.Format = "#,0.00";

                    // Price per unit
                    text = string.Format("{0:0.00}", tempListDetonators[i].Price);
                    ws.Cell(startRowDetonator, 17).Value = text;
                    ws.Cell(startRowDetonator, 17).Style.NumberFormat.Format = "#,0.00";
                    // Total price
                    text = string.Format("{0:#,0.00}", tempListDetonators[i].Price * (tempListDetonators[i].TypeDetonator == Detonator.typeOfDetonator.Cord ? meters : unitsOfAccessories));
                    // The running total multiplies the price by meters for cord and by units for
                    // everything else.
                    totalDetonators += tempListDetonators[i].Price * (tempListDetonators[i].TypeDetonator == Detonator.typeOfDetonator.Cord ? meters : unitsOfAccessories);
                    ws.Cell(startRowDetonator, 24).Value = text;
                    ws.Cell(startRowDetonator, 24).Style.NumberFormat.Format = "#,0.00";

                    startRowDetonator++;
                    // When the row reaches 322 plus addedRows and there are more than six
                    // accessories, the notice goes on row 322 and the loop ends. With exactly six
                    // there is no notice, and the booster block below is skipped because no row is
                    // left.
                    if (startRowDetonator >= 322 + addedRows && tempListDetonators.Count > 6)
                    {
                        ws.Cell(startRowDetonator, 2).Value = "------NO ALL DATA WAS USED-------";
                        break;
                    }
                }

                //BOOSTERS
                if (startRowDetonator < 322 + addedRows)
                {
                    // Explosives
                    List<Explosives> tempListBooster = new List<Explosives>();

                    // Boosters are written only when accessories left free rows, continuing on the
                    // next free row of the same table. They are collected like the explosives but
                    // keep only booster types, with no "DECK" filter.
                    for (int h = 0; h < holesNoGhost.Count; h++)
                    {
                        tempListBooster.AddRange(holesNoGhost[h].ExplosivesAndQuantities1.Where(x => x.explosive.TypeExplosive == Explosives.typeOfExplosive.booster).Select(x => x.explosive).ToList());
                        for (int i = 0; i < holesNoGhost[h].InputedChargeList.Count; i++)
                        {
                            if (holesNoGhost[h].InputedChargeList[i].Explosive.TypeExplosive == Explosives.typeOfExplosive.booster)
                            {
                                tempListBooster.Add(holesNoGhost[h].InputedChargeList[i].Explosive);
                            }
                        }
                    }
                    // Sorted by name only, since every entry shares the booster type.
                    tempListBooster = tempListBooster.Distinct().OrderBy(x => x.ExplosiveName).ToList();

                    // Remove replices
                    repliceExplosives = new List<int>();
                    for (int i = 0; i < tempListBooster.Count - 1; i++)
                    {
                        for (int h = i + 1; h < tempListBooster.Count; h++)
                        {
                            if (tempListBooster[h].ExplosiveName == tempListBooster[i].ExplosiveName)
                            {
                                if (!repliceExplosives.Any(x => x == i))
                                {
                                    repliceExplosives.Add(h);
                                }
                            }
                        }
                    }
                    // Applies the same name-based merge as above.
                    for (int h = repliceExplosives.Count - 1; h >= 0; h--)
                    {
                        tempListBooster.RemoveAt(repliceExplosives[h]);
                    }

                    double totalBooster = 0;
                    for (int i = 0; i < tempListBooster.Count; i++)
                    {
                        //Explosive Name
                        text = tempListBooster[i].ExplosiveName;
                        ws.Cell(startRowDetonator, 2).Value = text;
                        ws.Cell(startRowDetonator, 2).Style.NumberFormat.Format = "0";

                        // The booster quantity uses the same two-source sum and is shown as a
                        // plain number, with no unit conversion.
                        double qty = holesNoGhost.Select(x => x.ExplosivesAndQuantities1.Where(p => p.explosive.ExplosiveName == tempListBooster[i].ExplosiveName).Sum(p => p.totalExplosive)).Sum() +
                            (holesNoGhost.Any(x => x.InputedChargeList.Any(p => p.Explosive.ExplosiveName == tempListBooster[i].ExplosiveName)) ? holesNoGhost.Sum(x => (x.InputedChargeList.Any(p => p.Explosive.ExplosiveName == tempListBooster[i].ExplosiveName) ? x.InputedChargeList.Where(p => p.Explosive.ExplosiveName == tempListBooster[i].ExplosiveName).Sum(p => p.Quantity) : 0)) : 0);

                        text = qty.ToString();
                        ws.Cell(startRowDetonator, 10).Value = text;
                        ws.Cell(startRowDetonator, 10).Style.NumberFormat.Format = "0";

                        // Price per unit
                        text = string.Format("{0:0.00}", tempListBooster[i].Price);
                        ws.Cell(startRowDetonator, 17).Value = text;
                        ws.Cell(startRowDetonator, 17).Style.NumberFormat.Format = "#,0.00";

                        // Total price
                        text = string.Format("{0:0.00}", tempListBooster[i].Price * qty);
                        // Booster totals go into totalDetonators, the same running total used for
                        // accessories.
                        totalDetonators += tempListBooster[i].Price * qty;
                        ws.Cell(startRowDetonator, 24).Value = text;
                        ws.Cell(startRowDetonator, 24).Style.NumberFormat.Format = "#,0.00";

                        startRowDetonator++;
                        // The limit check uses the accessory and booster counts together, so the
                        // booster notice appears when both lists add up to more than six rows.
                        if (startRowDetonator >= 322 + addedRows && tempListDetonators.Count + tempListBooster.Count > 6)
                        {
                            ws.Cell(startRowDetonator, 2).Value = "------NO ALL DATA WAS USED-------";
                            break;
                        }

                    }

                }

                //TOOLS
                int startTools = 326 + addedRows;
                List<string> diameters = new List<string>();
                // Drilling rows are written only when at least one non-ghost hole exists, starting
                // at row 326 plus addedRows.
                if (Main.getTerrain().BoreholesList.Any(x => x.Type != Borehole.typeOfBorehole.Ghost))
                {
                    List<Borehole> boreholes = Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).ToList();

                    foreach (Borehole borehole in boreholes)
                    {
                        // A hole with no drilling name gets a zero-price Drilling whose name and
                        // diameter are the hole diameter times 1000, rounded; 0.089 becomes 89.
                        // The assignment is made on the hole objects themselves, so it persists
                        // after this method.
                        if (borehole.Drilling.Name == "")
                        {
                            borehole.Drilling = new Drilling() { Diameter = (int)Math.Round(borehole.Diameter * 1000), Name = Math.Round(borehole.Diameter * 1000).ToString(), Price = 0 };
                        }
                    }

                    // Produces one row per distinct drilling name, in first-seen order.
                    diameters = boreholes.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).Select(x => x.Drilling.Name).Distinct().ToList();

                    List<Drilling> drillingsChanged = boreholes.Select(x => x.Drilling).ToList();

                    totalDetonators = 0;
                    for (int i = 0; i < diameters.Count; i++)
                    {
                        //Diameter
                        text = drillingsChanged.First(x => x.Name == diameters[i]).Name;
                        ws.Cell(startTools, 2).Value = text;
                        ws.Cell(startTools, 2).Style.NumberFormat.Format = "0";

                        //Quantity
                        double totalLength = 0;
                        if (boreholes.Any(x => x.Drilling.Name == diameters[i]))
                        {
                            // Length sums all holes that share the drilling name, converted to
                            // feet with meter2feet when isMetric is false. The total price uses
                            // the unconverted length: two 10 m holes at price 3 show 20 and 60.
                            totalLength = boreholes.Where(x => x.Drilling.Name == diameters[i]).Select(x => x.Length).Sum();
                        }
                        text = string.Format("{0:0.00}", totalLength * (isMetric ? 1 : meter2feet));
                        ws.Cell(startTools, 10).Value = text;
                        ws.Cell(startTools, 10).Style.NumberFormat.Format = "#,0.00";

                        // Price per unit
                        double price = 0;
                        if (boreholes.Any(x => x.Drilling.Name == diameters[i]))
                        {
                            // The unit price comes from the first Drilling with this name, so
                            // holes that share a name but carry different prices all use that
                            // first price.
                            price = drillingsChanged.First(x => x.Name == diameters[i]).Price;
                        }
                        text = string.Format("{0:0.00}", price);
                        ws.Cell(startTools, 17).Value = text;
                        ws.Cell(startTools, 17).Style.NumberFormat.Format = "#,0.00";
                        // Total price
                        text = string.Format("{0:0.00}", price * totalLength);
                        ws.Cell(startTools, 24).Value = text;
                        ws.Cell(startTools, 24).Style.NumberFormat.Format = "#,0.00";

                        startTools++;
                        // Drilling fills four rows, 326 to 329; a fifth diameter triggers the
                        // notice on row 330 and ends the loop.
                        if (startTools >= 330 + addedRows && diameters.Count > 4)
                        {
                            ws.Cell(startTools, 2).Value = "------NO ALL DATA WAS USED-------";
                            break;
                        }
                    }
                }

                // EXTRAS CHARGE
                List<ExtraChargeData> extras = Main.getTerrain().ExtraChargeData.Where(x => x.Quantity > 0).ToList();

                int startExtraCharge = 334 + addedRows;
                // Only extra charges with a positive quantity are listed, starting at row 334 plus
                // addedRows.
                if (extras.Count > 0)
                {
                    for (int i = 0; i < extras.Count; i++)
                    {
                        //Explosive Name
                        text = extras[i].explosive.ExplosiveName;
                        ws.Cell(startExtraCharge, 2).Value = text;
                        ws.Cell(startExtraCharge, 2).Style.NumberFormat.Format = "0";

                        //Quantity
                        if (extras[i].explosive.TypeExplosive == Explosives.typeOfExplosive.booster)
                        {
                            // Boosters are counted in units, with the singular "ud" only when the
                            // quantity is exactly 1. Other explosives show weight, converted to
                            // pounds when isMetric is false. The suffix appears both in the text
                            // and in the number format.
                            text = string.Format("{0:#,0.00}", extras[i].Quantity) + (extras[i].Quantity == 1 ? " ud" : " uds");
                            style = "#,0.00" + (extras[i].Quantity == 1 ? " \"ud\"" : " \"uds\"");
                        }
                        else
                        {
                            text = string.Format("{0:#,0.00}", extras[i].Quantity * (isMetric ? 1 : kilo2libra)) + (isMetric ? " Kg" : " Lb");
                            style = "#,0.00" + (isMetric ? " \"Kg\"" : " \"Lb\"");
                        }
                        ws.Cell(startExtraCharge, 10).Value = text;
                        ws.Cell(startExtraCharge, 10).Style.NumberFormat.Format = style;

                        // Price per unit
                        text = string.Format("{0:0.00}", extras[i].explosive.Price);
                        ws.Cell(startExtraCharge, 17).Value = text;
                        ws.Cell(startExtraCharge, 17).Style.NumberFormat.Format = "#,0.00";
                        // Total price
                        double total = extras[i].explosive.Price * extras[i].Quantity;
                        // The total uses the unconverted quantity, so in imperial mode it does not
                        // match the pound figure shown.
                        text = string.Format("{0:0.00}", total);
                        ws.Cell(startExtraCharge, 24).Value = text;
                        ws.Cell(startExtraCharge, 24).Style.NumberFormat.Format = "#,0.00";

                        startExtraCharge++;
                        // Extra charges fill four rows, 334 to 337, with the notice on row 338
                        // when more exist.
                        if (startExtraCharge >= 338 + addedRows && extras.Count > 4)
                        {
                            ws.Cell(startExtraCharge, 2).Value = "------NO ALL DATA WAS USED-------";
                            break;
                        }
                    }
                }

                // EXTRA COST
                List<ExtraCosts> extraCosts = Main.getTerrain().ExtraCosts;
                // Extra costs start at row 342 plus addedRows. Their total is copied from the
                // stored Total rather than computed from Qty and Price.
                int startExtraCost = 342 + addedRows;
                if (extraCosts.Count > 0)
                {
                    for (int i = 0; i < extraCosts.Count; i++)
                    {
                        //Description
                        text = extraCosts[i].Description;
                        ws.Cell(startExtraCost, 2).Value = text;
                        ws.Cell(startExtraCost, 2).Style.NumberFormat.Format = "0";

                       ws.Cell(startExtraCost, 10).Value = string.Format("{0:0.00}", extraCosts[i].Qty);
                       ws.Cell(startExtraCost, 10).Style.NumberFormat.Format = "#,0.00";

                        ws.Cell(startExtraCost, 17).Value = string.Format("{0:0.00}", extraCosts[i].Price);
                        ws.Cell(startExtraCost, 17).Style.NumberFormat.Format = "#,0.00";

                        ws.Cell(startExtraCost, 24).Value = string.Format("{0:0.00}", extraCosts[i].Total);
                        ws.Cell(startExtraCost, 24).Style.NumberFormat.Format = "#,0.00";

                        startExtraCost++;
                        // Extra costs fill three rows, 342 to 344; a fourth cost triggers the
                        // notice on row 345.
                        if (startExtraCost >= 345 + addedRows && extraCosts.Count > 3)
                        {
                            ws.Cell(startExtraCost, 2).Value = "------NO ALL DATA WAS USED-------";
                            break;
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
