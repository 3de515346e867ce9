/*
 * Applies the charge settings edited in the borehole form to one or several boreholes, and reloads
 * the explosive grid for a chosen deck. The apply handler first turns the working rule list
 * tempChargeRule into a rule code. It reuses a code in Main.AllChargeRules whose rules match one
 * for one, or stores copies under a new code. It then recalculates the selected borehole, or each
 * borehole in boreholes, according to the checked options. Finally it drops rules no terrain
 * borehole uses and searches detonation times again. The combo handler works the other way,
 * filling tempChargeRule and the grid from the rules stored for one deck.
 */
using DevComponents.DotNetBar;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Controles
{
    public partial class BoreholeInfo : Form
    {
        /// <summary>
        /// Any exception in the steps below ends the apply in the catch. Changes already made, such
        /// as rules added to Main.AllChargeRules or boreholes already recalculated, are kept.
        /// </summary>
        private void buttonApplySelectedBorehole_Click(object sender, EventArgs e)
        {
            try
            {
                // With a single borehole no option is required. With several, at least one of the
                // six check boxes must be ticked or nothing is applied.
                if (!checkBoxLayerFrom.Checked && !checkBoxQuantityElements.Checked && boreholes.Count > 1 && !cbPorcentagem2.Checked && !cbStemmingType.Checked && !checkBoxInputedCharge.Checked)
                {
                    MessageBox.Show("You need to check an option!", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // rulerCode stays -1 when tempChargeRule is empty. b becomes true only when an
                // existing code already holds exactly these rules.
                int rulerCode = -1;
                bool b = false;
                if (tempChargeRule.Count > 0)
                {
                    // An empty global rule list makes the first code 1.
                    if (Main.AllChargeRules.Count == 0)
                    {
                        rulerCode = 1;
                    }
                    else
                    {
                        // Each distinct code is tested as a group. It matches when it has as many
                        // rules as tempChargeRule and every temp rule has an equal rule in it by
                        // compareTwoChargeRules. Example: code 2 holding three rules equal to the
                        // three temp rules is reused; if no group matches and the codes are 1 and
                        // 2, the new code is 3.
                        List<int> allCodes = Main.AllChargeRules.Select(x => x.Code).Distinct().ToList();
                        for (int i = 0; i < allCodes.Count; i++)
                        {
                            bool test = true;
                            var tempRuleList = Main.AllChargeRules.Where(x => x.Code == allCodes[i]).ToList();
                            {
                                for (int j = 0; j < tempChargeRule.Count; j++)
                                {
                                    // The count check makes a group of another size fail on the
                                    // first temp rule, so a subset or superset of the temp rules
                                    // never matches.
                                    if (!tempRuleList.Any(x => ChargeRule.compareTwoChargeRules(x, tempChargeRule[j])) || tempChargeRule.Count != tempRuleList.Count)
                                    {
                                        test = false;
                                    }
                                    if (!test)
                                    {
                                        break;
                                    }
                                }
                                if (test)
                                {
                                    b = true;
                                    rulerCode = allCodes[i];
                                    break;
                                }
                            }
                        }
                        if (!b)
                        {
                            // Max plus one keeps the new code apart from every code already in the
                            // list.
                            rulerCode = Main.AllChargeRules.Max(x => x.Code) + 1;
                        }

                    }
                }
                if (!b)
                {
                    // Only for a new code are copies of the temp rules stored under it, each with
                    // an empty RuleName. When tempChargeRule is empty nothing is added.
                    Main.AllChargeRules.AddRange(tempChargeRule.Select(x => new ChargeRule
                    {
                        RuleName = "",
                        Code = rulerCode,
                        DeckNumber = x.DeckNumber,
                        Explosive = x.Explosive,
                        Metric = x.Metric,
                        Qty = x.Qty,
                        IsFit = x.IsFit,
                        GalrevelAccessories = x.GalrevelAccessories,
                    }).ToList());
                }
                // A single borehole takes the temp rules directly. Its extra detonators and decks
                // are reset before calculateChargeCylinder runs with code 0 on tempChargeRule
                // instead of on the stored rules.
                if (boreholes.Count == 1)
                {
                    // Enum.Parse throws if the combo text is not a stemmingType name; the catch
                    // below then ends the whole apply and shows the error.
                    boreholeSelected.StemType = (stemmingType)Enum.Parse(typeof(stemmingType), comboBoxStemmingType.Text);

                    BoreholeSelected.ChargeRuleCode = rulerCode;
                    panelBorehole.Refresh();
                    BoreholeSelected.update();

                    BoreholeSelected.ExtraDetonators = new List<ExtraDetonator>();
                    boreholeSelected.Deck = new List<deck>();
                      BoreholeSelected.InputedChargeList = new List<InputedChargeAuxiliar>(InputedChargeList);
                        ChargeRule.calculateChargeCylinder(0, BoreholeSelected, tempChargeRule);
                    // kilo2pound and metroCubico2Yd3 convert the stored charge and volume for
                    // display. The powder factor is converted charge over converted volume, e.g.
                    // 50 kg in 20 m³ shows 2.500 when both factors are 1.
                    labelTotalCharge.Text = Translation.getTranslation("Total Charge: ", Main) + string.Format("{0:0.0}", BoreholeSelected.getCharge * (double)kilo2pound) + (Main.getConfiguration().IsMetric ? " Kg" : " Lb");
                    labelHoleVolume.Text = Translation.getTranslation("Hole Volume: ", Main) + string.Format("{0:0.0}", BoreholeSelected.getVolume * metroCubico2Yd3) + (Main.getConfiguration().IsMetric ? " m³" : " yd³");
                    labelPowderFactor.Text = Translation.getTranslation("Powder Factor: ", Main) + string.Format("{0:0.000}", BoreholeSelected.getCharge * (double)kilo2pound / (BoreholeSelected.getVolume * metroCubico2Yd3)) + (Main.getConfiguration().IsMetric ? " Kg/m³" : " Lb/Yd³");
                }
                else if (checkBoxQuantityElements.Checked || cbPorcentagem2.Checked || cbStemmingType.Checked || checkBoxInputedCharge.Checked)
                {
                    // With several boreholes only the checked options are applied to each one. The
                    // selected borehole's code is set here, while the other boreholes get
                    // rulerCode only in the quantity branch.
                    BoreholeSelected.ChargeRuleCode = rulerCode;
                    foreach (var bh in boreholes)
                    {
                        if (cbStemmingType.Checked)
                        {
                            bh.StemType = (stemmingType)Enum.Parse(typeof(stemmingType), comboBoxStemmingType.Text);
                        }
                        if (cbPorcentagem2.CheckState == CheckState.Checked)
                        {
                            // Stemming is a percentage of hole length, capped at length minus
                            // subdrilling. For length 10 and subdrilling 1, 30% gives 3, while 95%
                            // gives 9.5 and is cut to 9.
                            bh.Stemming = (float)doubleInputStemmingPercente.Value / 100 * bh.Length;
                            if (bh.Stemming > (bh.Length - bh.Subdrilling))
                            {
                                bh.Stemming = (bh.Length - bh.Subdrilling);
                            }
                            // When quantities are not being replaced, the charge is recalculated
                            // with the borehole's existing code so it fits the new stemming.
                            // Otherwise recalculation is left to the quantity branch, which skips
                            // it when any temp rule is IsFit.
                            if (!checkBoxQuantityElements.Checked)
                            {
                                ChargeRule.calculateChargeCylinder(bh.ChargeRuleCode, bh, Main.AllChargeRules);
                            }
                        }
                        if (checkBoxInputedCharge.Checked)
                        {
                            // Each borehole gets its own list built from InputedChargeList, so
                            // adding or removing entries in one list does not reach the others.
                            // The entries themselves are shared objects.
                            bh.InputedChargeList = new List<InputedChargeAuxiliar>(InputedChargeList);
                        }
                        if (checkBoxQuantityElements.Checked)
                        {
                            if (checkBoxPacking.Checked)
                            {
                                // The packing factor is written to Crushing only when the packing
                                // box is also ticked.
                                bh.Crushing = (double)numericUpDownPackingFactor.Value;
                            }


                            // If any temp rule is IsFit, the borehole keeps its code and charge
                            // here. Otherwise it takes rulerCode, loses its extra detonators and
                            // is recalculated from the stored rules, after which its Deck list is
                            // emptied.
                            if (!tempChargeRule.Any(x => x.IsFit))
                            {
                                bh.ChargeRuleCode = rulerCode;
                                bh.ExtraDetonators = new List<ExtraDetonator>();
                                ChargeRule.calculateChargeCylinder(bh.ChargeRuleCode, bh, Main.AllChargeRules);
                                bh.Deck = new List<deck>();
                            }
                        }
                        // update runs for every borehole, whichever options were applied.
                        bh.update();
                    }
                }
                // Layer fitting runs only when layer sets exist and the From box is ticked. The To
                // layer is passed as null when its box is unticked, and the offset is divided by
                // meter2feet before use.
                if (comboBoxSetOfLayers.Items.Count > 0 && checkBoxLayerFrom.Checked)
                {
                    // For one borehole only the deck layout is refitted here, with no charge
                    // recalculation after it.
                    if (boreholes.Count == 1)
                    {
                        boreholeSelected.updateMyDeckSetToLayer(checkBoxLayerFrom.Checked ? Main.getTriangulation().LayerConfiguration[comboBoxSetOfLayers.SelectedIndex] : null, checkBoxLayerTo.Checked ? Main.getTriangulation().LayerConfiguration[comboBoxSetOfLayers2.SelectedIndex] : null, (double)(numericUpDownOffSetLayers.Value / meter2feet), this);
                    }
                    else
                    {
                        for (int i = 0; i < boreholes.Count; i++)
                        {
                            boreholes[i].updateMyDeckSetToLayer(checkBoxLayerFrom.Checked ? Main.getTriangulation().LayerConfiguration[comboBoxSetOfLayers.SelectedIndex] : null, checkBoxLayerTo.Checked ? Main.getTriangulation().LayerConfiguration[comboBoxSetOfLayers2.SelectedIndex] : null, (double)(numericUpDownOffSetLayers.Value / meter2feet), this);
                            // Each borehole is recalculated with its own code after its decks are
                            // fitted, then updated.
                            ChargeRule.calculateChargeCylinder(boreholes[i].ChargeRuleCode, boreholes[i], Main.AllChargeRules);
                            boreholes[i].update();
                        }
                        // When all boreholes share one code, the form is reloaded from the first
                        // of them through mount.
                        if (boreholes.Select(x => x.ChargeRuleCode).Distinct().Count() == 1)
                        {
                            mount(boreholes[0]);
                        }
                    }
                }
                // Rules whose code no terrain borehole uses are removed. This includes a code just
                // added that no terrain borehole took.
                Main.AllChargeRules = Main.AllChargeRules.Where(x => Main.getTerrain().BoreholesList.Any(p => p.ChargeRuleCode == x.Code)).ToList();
                // Detonation times are searched again from the updated boreholes before the toast
                // confirms the apply.
                Main.FindDetonatingTimes.TryFindTimes();
                ToastNotification.Show(Main, "Hole charged...");
            }
            catch (Exception ex)
            {
                // The exception message is shown as is, and no earlier change is undone.
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Loads the rules of the deck numbered in comboBox1 into tempChargeRule and the explosives
        /// grid. This is done for the selected borehole or, with several boreholes, only when they
        /// all share one rule code.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The catch below discards any exception without a message, so a failure part way
            // through can leave the grid with only some rows filled.
            try
            {
                if (boreholes.Count == 1)
                {
                    List<ChargeRule> tempRule = new List<ChargeRule>();

                    // Convert.ToInt32 throws on non-numeric combo text. The empty catch then
                    // leaves the grid and tempChargeRule as they were.
                    tempRule.AddRange(Main.AllChargeRules.Where(x => x.Code == BoreholeSelected.ChargeRuleCode && x.DeckNumber == Convert.ToInt32(comboBox1.Text)));
                    if (tempRule.Count > 0)
                    {
                        // tempChargeRule now refers to this new list, whose ChargeRule objects are
                        // the same ones held in Main.AllChargeRules.
                        tempChargeRule = tempRule;
                        dataGridViewExplosives.Rows.Clear();
                        for (int i = 0; i < tempRule.Count; i++)
                        {
                            dataGridViewExplosives.Rows.Add();
                            dataGridViewExplosives[0, dataGridViewExplosives.Rows.Count - 1].Value = (i + 1).ToString();
                            DataGridViewComboBoxCell combo = new DataGridViewComboBoxCell();
                            // An explosive missing from the catalog by name is added as a copy of
                            // its fields, so the combo below can offer it as an item.
                            if (!Main.AllExplosives.Any(x => x.ExplosiveName == tempRule[i].Explosive.ExplosiveName))
                            {
                                Main.AllExplosives.Add(new Explosives
                                {
                                    Crushing = tempRule[i].Explosive.Crushing,
                                    Density = tempRule[i].Explosive.Density,
                                    ExplosiveName = tempRule[i].Explosive.ExplosiveName,
                                    Descount = tempRule[i].Explosive.Descount,
                                    Length = tempRule[i].Explosive.Length,
                                    Price = tempRule[i].Explosive.Price,
                                    Rws = tempRule[i].Explosive.Rws,
                                    TypeExplosive = tempRule[i].Explosive.TypeExplosive,
                                    Weight = tempRule[i].Explosive.Weight,
                                    Width = tempRule[i].Explosive.Width,
                                });
                            }
                            // The combo lists every explosive name, then every accessory name
                            // prefixed with "*". This is the same prefix the cell value uses for
                            // accessory rows.
                            for (int j = 0; j < Main.AllExplosives.Count; j++)
                            {
                                combo.Items.Add(Main.AllExplosives[j].ExplosiveName);
                            }
                            for (int j = 0; j < Main.AllGalrevelAccessories.Count; j++)
                            {
                                combo.Items.Add("*" + Main.AllGalrevelAccessories[j].Name);
                            }
                            // The catalog holds at least this rule's explosive by now, so Items[0]
                            // exists. The real value is set once the cell is placed in the grid.
                            combo.Value = combo.Items[0];
                            dataGridViewExplosives[1, dataGridViewExplosives.Rows.Count - 1] = combo;
                            dataGridViewExplosives[1, dataGridViewExplosives.Rows.Count - 1].Value = tempRule[i].GalrevelAccessories == null ? tempRule[i].Explosive.ExplosiveName : "*" + tempRule[i].GalrevelAccessories.Name;
                            // Explosive rows show Qty, multiplied by meter2feet when the rule is
                            // metric and TypeExplosive is 0. Accessory rows show Qty divided by
                            // the accessory length to one decimal, e.g. Qty 6 with length 2.5
                            // gives 2.4.
                            dataGridViewExplosives[2, dataGridViewExplosives.Rows.Count - 1].Value = tempRule[i].GalrevelAccessories == null ? (tempRule[i].Qty) * (tempRule[i].Explosive.TypeExplosive == 0 && tempRule[i].Metric ? (double)meter2feet : 1) : Math.Round(tempRule[i].Qty / tempRule[i].GalrevelAccessories.Length, 1);
                            // Column 4 holds the inverse of Metric.
                            dataGridViewExplosives[4, dataGridViewExplosives.Rows.Count - 1].Value = !tempRule[i].Metric;
                        }
                        dataGridViewExplosives.Columns[0].ReadOnly = true;  //cursor
                        dataGridViewExplosives.Columns[1].ReadOnly = false; //explosive
                        dataGridViewExplosives.Columns[2].ReadOnly = false; // qty
                        dataGridViewExplosives.Columns[3].ReadOnly = true;  //total cost
                        dataGridViewExplosives.Columns[4].ReadOnly = false; //metric
                        // The quantity spinner is set to the number of loaded rules before
                        // updateDataGridExplosives runs on the filled grid.
                        numericUpDownQtyCharge.Value = tempChargeRule.Count;

                        updateDataGridExplosives();
                    }
                    else
                    {
                        // With no rules for this deck, the grid and spinner are cleared and
                        // tempChargeRule starts empty.
                        numericUpDownQtyCharge.Value = 0;
                        dataGridViewExplosives.Rows.Clear();
                        tempChargeRule = new List<ChargeRule>();
                    }
                }
                else
                {
                    // With mixed codes among the boreholes, the grid and tempChargeRule keep their
                    // current content.
                    if (boreholes.Select(x => x.ChargeRuleCode).Distinct().Count() == 1)
                    {
                        int tempCode = boreholes.Select(x => x.ChargeRuleCode).Distinct().First();
                        List<ChargeRule> tempRule = new List<ChargeRule>();

                        // This is the same lookup and grid fill as the single-borehole path, using
                        // the shared code.
                        tempRule.AddRange(Main.AllChargeRules.Where(x => x.Code == tempCode && x.DeckNumber == Convert.ToInt32(comboBox1.Text)));
                        if (tempRule.Count > 0)
                        {
                            tempChargeRule = tempRule;
                            dataGridViewExplosives.Rows.Clear();
                            for (int i = 0; i < tempRule.Count; i++)
                            {
                                dataGridViewExplosives.Rows.Add();
                                dataGridViewExplosives[0, dataGridViewExplosives.Rows.Count - 1].Value = (i + 1).ToString();
                                DataGridViewComboBoxCell combo = new DataGridViewComboBoxCell();
                                if (!Main.AllExplosives.Any(x => x.ExplosiveName == tempRule[i].Explosive.ExplosiveName))
                                {
                                    Main.AllExplosives.Add(new Explosives
                                    {
                                        Crushing = tempRule[i].Explosive.Crushing,
                                        Density = tempRule[i].Explosive.Density,
                                        ExplosiveName = tempRule[i].Explosive.ExplosiveName,
                                        Descount = tempRule[i].Explosive.Descount,
                                        Length = tempRule[i].Explosive.Length,
                                        Price = tempRule[i].Explosive.Price,
                                        Rws = tempRule[i].Explosive.Rws,
                                        TypeExplosive = tempRule[i].Explosive.TypeExplosive,
                                        Weight = tempRule[i].Explosive.Weight,
                                        Width = tempRule[i].Explosive.Width,
                                    });
                                }
                                for (int j = 0; j < Main.AllExplosives.Count; j++)
                                {
                                    combo.Items.Add(Main.AllExplosives[j].ExplosiveName);
                                }


                                for (int j = 0; j < Main.AllGalrevelAccessories.Count; j++)
                                {
                                    combo.Items.Add("*" + Main.AllGalrevelAccessories[j].Name);
                                }
                                combo.Value = combo.Items[0];
                                dataGridViewExplosives[1, dataGridViewExplosives.Rows.Count - 1] = combo;
                                dataGridViewExplosives[1, dataGridViewExplosives.Rows.Count - 1].Value = tempRule[i].GalrevelAccessories == null ? tempRule[i].Explosive.ExplosiveName : "*" + tempRule[i].GalrevelAccessories.Name;
                                dataGridViewExplosives[2, dataGridViewExplosives.Rows.Count - 1].Value = tempRule[i].GalrevelAccessories == null ? (tempRule[i].Qty) * (tempRule[i].Metric && tempRule[i].Explosive.TypeExplosive == 0 ? (double)meter2feet : 1) : Math.Round(tempRule[i].Qty / tempRule[i].GalrevelAccessories.Length, 1);
                                dataGridViewExplosives[4, dataGridViewExplosives.Rows.Count - 1].Value = !tempRule[i].Metric;
                            }
                            dataGridViewExplosives.Columns[0].ReadOnly = true;  //cursor
                            dataGridViewExplosives.Columns[1].ReadOnly = false; //explosive
                            dataGridViewExplosives.Columns[2].ReadOnly = false; // qty
                            dataGridViewExplosives.Columns[3].ReadOnly = true;  //total cost
                            dataGridViewExplosives.Columns[4].ReadOnly = false; //metric
                            numericUpDownQtyCharge.Value = tempChargeRule.Count;

                            updateDataGridExplosives();
                        }
                        else
                        {
                            numericUpDownQtyCharge.Value = 0;
                            dataGridViewExplosives.Rows.Clear();
                            tempChargeRule = new List<ChargeRule>();
                        }
                    }
                }
            }
            catch
            {
            }
        }
    }
}
