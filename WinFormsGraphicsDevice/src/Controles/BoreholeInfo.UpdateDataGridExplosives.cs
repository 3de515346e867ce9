/*
 * Keeps the borehole dialog's explosives grid and the tempChargeRule list matched row by row, and
 * turns grid entries into loaded lengths along the charge column. The quantity spinner and the
 * grid's dirty-cell event edit rows and rules, then call updateDataGridExplosives. That call only
 * turns on timerUpdateDataGrid, whose tick runs the heavy recalculation once. The recalculation
 * rebuilds every rule from its grid row and fits the rules in order into the column length. It
 * writes the clipped quantities and unit labels back to the grid and refreshes the totals labels.
 * The controlDataGridChanges flag is false while this runs, so a nested call only repaints.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Controles
{
    public partial class BoreholeInfo : Form
    {
        /// <summary>
        /// Grows or shrinks the grid for the deck in comboBox1 to match the spinner value, keeping
        /// one new ChargeRule per added row. Any exception, such as a non-numeric deck text, is
        /// swallowed and leaves the grid as it was at that point.
        /// </summary>
        private void numericUpDownQtyCharge_ValueChanged(object sender, EventArgs e)
        {
            #region Monoblock
            try
            {
                // The number of rules already on this deck is used as the current row count for
                // the add and remove loops below.
                int numCharges = tempChargeRule.Where(x => x.DeckNumber == Convert.ToInt32(comboBox1.Text)).Count();

                //No mas NumericUpDown
                if (numericUpDownQtyCharge.Value == 0)
                {
                    // A quantity of zero drops every rule of this deck and empties the grid
                    // without scheduling a recalculation; only the panel is repainted.
                    tempChargeRule = tempChargeRule.Where(x => x.DeckNumber != Convert.ToInt32(comboBox1.Text)).ToList();

                    dataGridViewExplosives.Rows.Clear();
                    panelBorehole.Refresh();
                    return;
                }
                //Update Charge
                List<Explosives> allExplosive = Main.AllExplosives.ToList();
                if (numericUpDownQtyCharge.Value > numCharges)
                {
                    // New rows are numbered on from the existing count, e.g. with 2 rules and a
                    // spinner value of 4, rows "3" and "4" are added.
                    for (int v = numCharges + 1; v <= numericUpDownQtyCharge.Value; v++)
                    {
                        dataGridViewExplosives.Rows.Add();
                        dataGridViewExplosives[0, dataGridViewExplosives.Rows.Count - 1].Value = v.ToString();
                        // Each new row gets its own combo cell: explosive names first, then
                        // accessory names marked with a leading "*". That prefix is how the
                        // recalculation tells an accessory row from an explosive row.
                        DataGridViewComboBoxCell myColumns = new DataGridViewComboBoxCell();
                        for (int i = 0; i < Main.AllExplosives.Count; i++)
                        {
                            myColumns.Items.Add(allExplosive[i].ExplosiveName);
                        }
                        for (int i = 0; i < Main.AllGalrevelAccessories.Count; i++)
                        {
                            myColumns.Items.Add("*" + Main.AllGalrevelAccessories[i].Name);
                        }


                        // The first explosive is the default choice, and it is also the explosive
                        // looked up for the column 4 check and for the new rule below.
                        myColumns.Value = myColumns.Items[0];
                        dataGridViewExplosives[1, dataGridViewExplosives.Rows.Count - 1] = myColumns;
                        dataGridViewExplosives[2, dataGridViewExplosives.Rows.Count - 1].Value = 0;
                        // Column 4 and the rule's Metric start out equal: false when the default
                        // explosive is a booster, true otherwise.
                        bool metric;
                        if (allExplosive.First(x => x.ExplosiveName == myColumns.Items[0].ToString()).TypeExplosive == Explosives.typeOfExplosive.booster)
                        {
                            dataGridViewExplosives[4, dataGridViewExplosives.Rows.Count - 1].Value = false;
                            metric = false;
                        }
                        else
                        {
                            dataGridViewExplosives[4, dataGridViewExplosives.Rows.Count - 1].Value = true;
                            metric = true;
                        }
                        // The rule starts with zero quantity. Its real values are filled in from
                        // the grid row at the same position on the next recalculation.
                        tempChargeRule.Add(
                            new ChargeRule()
                            {
                                Code = 0,
                                DeckNumber = Convert.ToInt32(comboBox1.Text),
                                Explosive = allExplosive.First(x => x.ExplosiveName == myColumns.Items[0].ToString()),
                                Metric = metric,
                                Qty = 0,
                                RuleName = ""
                            }
                            );
                    }

                }
                else
                {
                    // Removes from the top down so indices stay valid, e.g. count 5 and value 3
                    // removes index 4, then index 3. Grid and list lose the same index, keeping
                    // them aligned.
                    for (int v = numCharges - 1; v >= numericUpDownQtyCharge.Value; v--)
                    {
                        dataGridViewExplosives.Rows.RemoveAt(v);
                        tempChargeRule.RemoveAt(v);

                    }
                }
                // Only product (1), amount (2) and column 4 are editable; the row number and the
                // units column, which the recalculation writes, stay locked.
                dataGridViewExplosives.Columns[0].ReadOnly = true;
                dataGridViewExplosives.Columns[1].ReadOnly = false;
                dataGridViewExplosives.Columns[2].ReadOnly = false;
                dataGridViewExplosives.Columns[3].ReadOnly = true;
                dataGridViewExplosives.Columns[4].ReadOnly = false;
                updateDataGridExplosives();
            }
            catch { }

            #endregion
        }

        /// <summary>
        /// Turning on the timer, rather than recalculating here, lets several requests made before
        /// the next tick run as one update, after the current event has finished.
        /// </summary>
        private void updateDataGridExplosives()
        {
            timerUpdateDataGrid.Enabled = true;
        }

        private void timerUpdateDataGrid_Tick(object sender, EventArgs e)
        {
            try { updateDataGridExplosiveTimer(); } catch { }
            // The timer is switched off even when the update throws, so one request produces one
            // tick.
            timerUpdateDataGrid.Enabled = false;
        }

        /// <summary>
        /// Recalculates in four passes: register accessories, rebuild rules from the grid, fit the
        /// rules into the column length, then write the clipped values back.
        /// </summary>
        private void updateDataGridExplosiveTimer()
        {
            try
            {
                // Set when a cartridge overflows while auto packing is on; it triggers a retry
                // with a higher packing factor at the end.
                bool isAutoIdle = false;
                // controlDataGridChanges works as a re-entry guard. It is false only while a
                // recalculation is in progress, so a call made during one just repaints.
                if (!controlDataGridChanges)
                {
                    panelBorehole.Refresh();
                    if (boreholes.Count == 1)
                    {
                        BoreholeSelected.update();

                    }
                    return;
                }
                controlDataGridChanges = false;
                List<Explosives> allExplosive = Main.AllExplosives.ToList();

                // Adds the accessory of any rule to Main's shared accessory list when its name is
                // missing, so the name lookups below can find it.
                for (int i = 0; i < tempChargeRule.Count; i++)
                {
                    if (tempChargeRule[i].GalrevelAccessories != null)
                    {
                        if (!Main.GetInstance(null).AllGalrevelAccessories.Any(p => p.Name == tempChargeRule[i].GalrevelAccessories.Name))
                            Main.GetInstance(null).AllGalrevelAccessories.Add(tempChargeRule[i].GalrevelAccessories);
                    }
                }

                for (int i = 0; i < tempChargeRule.Count; i++)
                {
                    // Rebuilds the rule from row i. For a "*" row, Explosive is DECK, Metric is
                    // true and Qty is accessory length times the count rounded to one decimal,
                    // e.g. length 0.5 and count 2.04 give 1.0. For other rows Metric is true only
                    // when column 4 reads "False", and bulk rows in that case have column 2
                    // divided by meter2feet. IsFit carries over from the old rule.
                    tempChargeRule[i] = new ChargeRule()

                    {
                        Code = 0,
                        DeckNumber = Convert.ToInt32(comboBox1.Text),
                        Explosive = dataGridViewExplosives[1, i].Value.ToString().Substring(0, 1) == "*" ? allExplosive.First(x => x.ExplosiveName == "DECK") : allExplosive.First(x => x.ExplosiveName == dataGridViewExplosives[1, i].Value.ToString()),
                        Metric = dataGridViewExplosives[1, i].Value.ToString().Substring(0, 1) == "*" || dataGridViewExplosives[4, i].Value.ToString() == "False",
                        Qty = dataGridViewExplosives[1, i].Value.ToString().Substring(0, 1) == "*" ? Main.GetInstance(null).AllGalrevelAccessories.First(x => "*" + x.Name == dataGridViewExplosives[1, i].Value.ToString()).Length * Math.Round(Convert.ToDouble(dataGridViewExplosives[2, i].Value.ToString()), 1) : Convert.ToDouble(dataGridViewExplosives[2, i].Value.ToString()) / ((dataGridViewExplosives[4, i].Value.ToString() == "False" && allExplosive.First(x => x.ExplosiveName == dataGridViewExplosives[1, i].Value.ToString()).TypeExplosive == Explosives.typeOfExplosive.bulk) ? (double)meter2feet : 1),
                        IsFit = tempChargeRule[i].IsFit,
                        GalrevelAccessories = dataGridViewExplosives[1, i].Value.ToString().Substring(0, 1) == "*" ? Main.GetInstance(null).AllGalrevelAccessories.First(x => "*" + x.Name == dataGridViewExplosives[1, i].Value.ToString()) : null
                    };
                    // Negative entries are clamped to zero before any fitting.
                    if (tempChargeRule[i].Qty < 0)
                    {
                        tempChargeRule[i].Qty = 0;
                    }

                    // Shows the rounded accessory count that was used to compute Qty.
                    if (dataGridViewExplosives[1, i].Value.ToString().Substring(0, 1) == "*")
                    {
                        dataGridViewExplosives[2, i].Value = Math.Round(Convert.ToDouble(dataGridViewExplosives[2, i].Value.ToString()), 1);
                    }
                    // Boosters are whole units, so a typed 2.6 becomes 3.
                    if (tempChargeRule[i].Explosive.TypeExplosive == Explosives.typeOfExplosive.booster)
                    {
                        tempChargeRule[i].Qty = Math.Round(tempChargeRule[i].Qty, 0);
                    }

                    // Chooses the units text for column 3. "%" marks a quantity read as a
                    // percentage of the column length.
                    switch (tempChargeRule[i].Explosive.TypeExplosive)
                    {
                        // Covers bulk and any other type. Accessory rows count units, Metric rows
                        // show a length unit taken from the configuration, and the rest show a
                        // percentage.
                        default:
                            if (tempChargeRule[i].GalrevelAccessories != null)
                            {
                                if (tempChargeRule[i].Qty > 1)
                                {
                                    dataGridViewExplosives[3, i].Value = "uds";
                                }
                                else
                                {
                                    dataGridViewExplosives[3, i].Value = "ud";
                                }
                            }
                            else
                            {
                                if (tempChargeRule[i].Metric)
                                {
                                    dataGridViewExplosives[3, i].Value = Main.getConfiguration().IsMetric ? "m" : "ft";
                                }
                                else
                                {
                                    dataGridViewExplosives[3, i].Value = "%";
                                }

                            }
                            break;
                        // Metric cartridges are counted in units ("ud" for 0 or 1, "uds" above 1);
                        // the others are a percentage.
                        case Explosives.typeOfExplosive.cartridge:
                            #region "Cartridge"
                            if (tempChargeRule[i].Metric)
                            {
                                if (tempChargeRule[i].Qty > 1)
                                {
                                    dataGridViewExplosives[3, i].Value = "uds";
                                }
                                else
                                {
                                    dataGridViewExplosives[3, i].Value = "ud";
                                }
                            }
                            else
                            {
                                dataGridViewExplosives[3, i].Value = "%";
                            }
                            break;
                        #endregion
                        // Boosters are always counted in units.
                        case Explosives.typeOfExplosive.booster:
                            #region Booster
                            if (tempChargeRule[i].Qty > 1)
                            {
                                dataGridViewExplosives[3, i].Value = "uds";
                            }
                            else
                            {
                                dataGridViewExplosives[3, i].Value = "ud";
                            }
                            break;
                            #endregion
                    }
                }

                // qtyCharge is the highest filled point so far, charge is the charged length, and
                // vol is the bulk fill cursor. Rules are placed in list order from zero.
                double qtyCharge = 0, charge = 0;
                double vol = 0;
                // Every rule is fitted into the first cylindrical charge's length; quantities past
                // it are clipped.
                double length = BoreholeSelected.CylindricalChargeList[0].Length;
                for (int i = 0; i < tempChargeRule.Count; i++)
                {
                    double qtyChargeEx;
                    switch (tempChargeRule[i].Explosive.TypeExplosive)
                    {
                        case Explosives.typeOfExplosive.bulk:
                            #region "Bulk"
                            qtyChargeEx = 0;
                            // A DECK rule restarts the bulk cursor at the current top of fill. An
                            // accessory marked NullVolume leaves the cursor where it was.
                            if (tempChargeRule[i].Explosive.ExplosiveName == "DECK")
                            {
                                if (tempChargeRule[i].GalrevelAccessories == null)
                                {
                                    vol = qtyCharge;
                                }
                                else if (tempChargeRule[i].GalrevelAccessories.NullVolume == false)
                                {
                                    vol = qtyCharge;
                                }
                            }

                            // Worked example with length 10: a percent rule of 30 gives 3 and
                            // moves vol from 0 to 3; a following rule of 80 asks for 8, 3+8
                            // exceeds 10, so it is clipped to 7 and its Qty rewritten to 70.
                            if (vol < length)
                            {
                                if (tempChargeRule[i].Metric)
                                {
                                    qtyChargeEx = tempChargeRule[i].Qty2;
                                }
                                else
                                {
                                    qtyChargeEx = tempChargeRule[i].Qty / 100 * length;
                                }

                                // qtyCharge and charge only move up to vol, never down, because a
                                // deck can restart vol below them.
                                if ((vol + qtyChargeEx) <= length)
                                {
                                    vol = vol + qtyChargeEx;
                                    if (vol > qtyCharge) qtyCharge = vol;
                                    if (vol > charge) charge = vol;
                                }
                                else
                                {
                                    // On overflow the rule takes only what is left and the column
                                    // counts as full, so later bulk rules get zero.
                                    qtyChargeEx = length - vol;
                                    vol = length;
                                    qtyCharge = length;
                                    charge = length;

                                    if (tempChargeRule[i].Metric)
                                    {
                                        if (tempChargeRule[i].GalrevelAccessories != null)
                                            tempChargeRule[i].Qty = Math.Round(qtyChargeEx, 1);
                                        else
                                            tempChargeRule[i].Qty = qtyChargeEx;
                                    }
                                    else
                                    {
                                        tempChargeRule[i].Qty = qtyChargeEx / length * 100;
                                    }
                                }
                            }
                            else
                            {
                                tempChargeRule[i].Qty = 0;
                            }

                            break;
                        #endregion
                        // Cartridges stack on qtyCharge directly, not on the bulk cursor.
                        case Explosives.typeOfExplosive.cartridge:
                            #region "Cartridge"
                            qtyChargeEx = 0;

                            if (qtyCharge < length)
                            {
                                if (tempChargeRule[i].Metric)
                                {
                                    // Loaded length is count times cartridge length reduced by the
                                    // packing percentage, e.g. 4 × 0.5 × (1 − 20/100) = 1.6.
                                    qtyChargeEx = tempChargeRule[i].Qty * tempChargeRule[i].Explosive.Length * (1 - ((double)numericUpDownPackingFactor.Value / 100));
                                }
                                else
                                {
                                    qtyChargeEx = tempChargeRule[i].Qty / 100 * length;
                                }

                                if ((qtyCharge + qtyChargeEx) <= length)
                                {
                                    qtyCharge = qtyCharge + qtyChargeEx;
                                    charge = charge + qtyChargeEx;
                                }
                                else
                                {
                                    // With auto packing on and room to raise the factor to at most
                                    // 70, the overflowing rule is left untouched and the whole
                                    // pass is rerun with a higher factor.
                                    if (buttonAutoPacking.Checked && (numericUpDownPackingFactor.Value + 1 <= 70))
                                    {
                                        isAutoIdle = true;
                                    }
                                    else
                                    {

                                        // Otherwise the cartridge is clipped, and its count may
                                        // become fractional, e.g. 1.2 left and 0.4 per cartridge
                                        // gives 3.
                                        qtyChargeEx = length - qtyCharge;
                                        qtyCharge = length;
                                        charge = length;
                                        if (tempChargeRule[i].Metric)
                                        {
                                            tempChargeRule[i].Qty = qtyChargeEx / (tempChargeRule[i].Explosive.Length * (1 - ((double)numericUpDownPackingFactor.Value / 100)));
                                        }
                                        else
                                        {
                                            tempChargeRule[i].Qty = qtyChargeEx / length * 100;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                tempChargeRule[i].Qty = 0;
                            }

                            break;
                        #endregion
                        case Explosives.typeOfExplosive.booster:
                            #region "Booster"
                            qtyChargeEx = 0;
                            // A booster adds nothing once the charged length has reached the
                            // column length.
                            if (charge >= length)
                            {
                                tempChargeRule[i].Qty = 0;
                            }
                            else
                            {
                                // Booster length is count times unit length, with no packing
                                // reduction.
                                qtyChargeEx = tempChargeRule[i].Qty * tempChargeRule[i].Explosive.Length;

                                if ((qtyCharge + qtyChargeEx) <= length)
                                {
                                    qtyCharge = qtyCharge + qtyChargeEx;
                                    charge = charge + qtyChargeEx;
                                }
                                else
                                {
                                    qtyChargeEx = length - qtyCharge;
                                    qtyCharge = length;
                                    charge = length;
                                    // A clipped booster count is rounded down, e.g. 0.7 left with
                                    // 0.3 per unit gives 2, so it never exceeds the remaining
                                    // space.
                                    tempChargeRule[i].Qty = Math.Floor(qtyChargeEx / tempChargeRule[i].Explosive.Length);
                                }
                            }


                            break;
                            #endregion
                    }
                }

                // Writes the fitted quantities back so the grid shows any clipping.
                for (int i = 0; i < tempChargeRule.Count; i++)
                {
                    if (tempChargeRule[i].GalrevelAccessories != null)
                    {
                        // Accessory rows show Qty divided by accessory length, the reverse of the
                        // rebuild step, e.g. 1.0 / 0.5 = 2.0.
                        dataGridViewExplosives[2, i].Value = Math.Round(tempChargeRule[i].Qty / tempChargeRule[i].GalrevelAccessories.Length, 1);

                    }
                    else
                    {
                        // Multiplying Metric bulk rows by meter2feet undoes the division made on
                        // rebuild, so an unclipped value comes back as typed.
                        dataGridViewExplosives[2, i].Value = tempChargeRule[i].Qty * (tempChargeRule[i].Metric && (tempChargeRule[i].Explosive.TypeExplosive == Explosives.typeOfExplosive.bulk) ? (double)meter2feet : 1);
                    }
                    // Column 4 is forced false for boosters and accessories, whatever the user
                    // set.
                    if (tempChargeRule[i].Explosive.TypeExplosive == Explosives.typeOfExplosive.booster)
                    {
                        dataGridViewExplosives[4, i].Value = false;

                    }
                    else if (tempChargeRule[i].GalrevelAccessories != null)
                    {
                        dataGridViewExplosives[4, i].Value = false;

                    }
                }

                //Refresh label

                controlDataGridChanges = true;
                // Totals are computed only when a single borehole is being edited; with several,
                // the labels show captions without values.
                if (boreholes.Count == 1)
                {
                    ChargeRule.calculateChargeCylinder(0, BoreholeSelected, tempChargeRule);
                    labelTotalCharge.Text = WinFormsGraphicsDevice.Class.General_Class.Translation.getTranslation("Total Charge: ", Main) + string.Format("{0:0.0}", BoreholeSelected.getCharge * (double)kilo2pound) + (Main.getConfiguration().IsMetric ? " Kg" : " Lb");
                    labelHoleVolume.Text = WinFormsGraphicsDevice.Class.General_Class.Translation.getTranslation("Hole Volume: ", Main) + string.Format("{0:0.0}", BoreholeSelected.getVolume * metroCubico2Yd3) + (Main.getConfiguration().IsMetric ? " m³" : " yd³");
                    // Powder factor is the converted charge divided by the converted volume, shown
                    // to three decimals.
                    labelPowderFactor.Text = WinFormsGraphicsDevice.Class.General_Class.Translation.getTranslation("Powder Factor: ", Main) + string.Format("{0:0.000}", BoreholeSelected.getCharge * (double)kilo2pound / (BoreholeSelected.getVolume * metroCubico2Yd3)) + (Main.getConfiguration().IsMetric ? " Kg/m³" : " Lb/Yd³");
                }
                else
                {
                    labelTotalCharge.Text = WinFormsGraphicsDevice.Class.General_Class.Translation.getTranslation("Total Charge:", Main);
                    labelHoleVolume.Text = WinFormsGraphicsDevice.Class.General_Class.Translation.getTranslation("Hole Volume:", Main);
                    labelPowderFactor.Text = WinFormsGraphicsDevice.Class.General_Class.Translation.getTranslation("Powder Factor:", Main);
                }
                panelBorehole.Refresh();
                // Each retry raises the packing factor by 1, stores it as the borehole's Crushing
                // and recalculates recursively. The 70 cap bounds the depth, e.g. from 68 it runs
                // at 69 and 70, then clips.
                if (isAutoIdle)
                {
                    numericUpDownPackingFactor.Value = numericUpDownPackingFactor.Value + 1;
                    BoreholeSelected.Crushing = (double)numericUpDownPackingFactor.Value;
                    updateDataGridExplosiveTimer();
                }
            }
            catch
            {
                // Restores the guard so a failed pass does not block later recalculations.
                controlDataGridChanges = true;
            }
        }



        /// <summary>
        /// Commits each edit as soon as the cell turns dirty, so a combo or check change is
        /// recalculated without the user leaving the cell.
        /// </summary>
        private void dataGridViewExplosives_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridViewExplosives.IsCurrentCellDirty)
                {
                    dataGridViewExplosives.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    updateDataGridExplosives();
                }
            }
            catch
            { }
        }
    }

}
