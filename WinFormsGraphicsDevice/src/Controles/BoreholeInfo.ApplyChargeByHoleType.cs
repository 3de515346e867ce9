/*
 * Applies the charge rule being edited in this form to many boreholes at once: to every hole, or
 * only to the Production, Buffer or Contour holes. Each handler gives the rows in tempChargeRule a
 * fresh code and appends copies of them to Main.AllChargeRules. It then walks the chosen holes,
 * sets stem type, stemming, inputed charges and packing from the form's controls, and calls
 * ChargeRule.calculateChargeCylinder and update on each hole. Afterwards rules that no hole refers
 * to are dropped, detonating times are searched again and a toast reports the action. When the
 * form holds a single hole, its summary labels are recalculated, and any exception ends the
 * handler with a message box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

using DevComponents.DotNetBar;


namespace WinFormsGraphicsDevice.Controles
{
    public partial class BoreholeInfo : Form
    {
        /// <summary>
        /// Charges every hole on the terrain with the edited rule. Unlike the typed handlers, it
        /// also calls fitExplosive on each hole before the cylinder calculation and remounts the
        /// form on the selected hole at the end.
        /// </summary>
        private void buttonItemApplyChargeAllHoles_Click(object sender, EventArgs e)
        {
            try
            {
                // Sets the new rule code: 1 when no rules exist yet, otherwise one more than the
                // highest existing code, so codes 1, 2 and 4 give 5. If rules exist but
                // tempChargeRule is empty, the code stays -1, nothing is appended, and every
                // processed hole is given -1.
                int rulerCode = -1;
                if (Main.AllChargeRules.Count == 0)
                {
                    rulerCode = 1;
                }
                else if (this.tempChargeRule.Count > 0)
                {
                    rulerCode = this.Main.AllChargeRules.Max(x => x.Code) + 1;
                }

                // Each row is copied into a new ChargeRule with a blank name and the new code, so
                // later edits to the tempChargeRule rows do not alter the stored rule. The copies
                // must be in AllChargeRules before the loop, because calculateChargeCylinder is
                // given that list and the code.
                this.Main.AllChargeRules.AddRange(this.tempChargeRule.Select(x => new ChargeRule
                {
                    RuleName = "",
                    Code = rulerCode,
                    DeckNumber = x.DeckNumber,
                    Explosive = x.Explosive,
                    Metric = x.Metric,
                    Qty = x.Qty,
                    IsFit = x.IsFit,
                    GalrevelAccessories = x.GalrevelAccessories
                }).ToList());

                // Holes are changed in place one by one; if an exception stops the loop partway,
                // holes already visited keep their new values and later ones keep their old ones.
                foreach (var borehole in Main.getTerrain().BoreholesList)
                {
                    if (cbStemmingType.CheckState == CheckState.Checked)
                    {
                        // Enum.Parse throws if the combo text is not a stemmingType name (the
                        // blank entry); that happens on the first hole, before any hole changes,
                        // and the catch below shows the error. The rule rows added above stay
                        // until the next apply purges them.
                        borehole.StemType = (stemmingType)Enum.Parse(typeof(stemmingType), comboBoxStemmingType.Text);
                    }

                    if (cbPorcentagem2.CheckState == CheckState.Checked)
                    {
                        // Stemming is a percentage of hole length, so 40 on a hole of length 10
                        // gives 4.
                        borehole.Stemming = (float)doubleInputStemmingPercente.Value / 100f * borehole.Length;

                        // Stemming is capped at length minus subdrilling: 95 percent of a hole of
                        // length 10 with subdrilling 1 gives 9.5, which is cut back to 9.
                        if (borehole.Stemming > (borehole.Length - borehole.Subdrilling))
                        {
                            borehole.Stemming = (borehole.Length - borehole.Subdrilling);
                        }
                    }

                    // Each hole gets its own list built from the form's InputedChargeList, so
                    // adding or removing entries on one hole leaves the other holes and the form
                    // unchanged. The entries themselves are the same objects in every list.
                    borehole.InputedChargeList = new List<InputedChargeAuxiliar>(InputedChargeList);
                    if (checkBoxPacking.Checked)
                    {
                        // The packing factor is written only when its check box is ticked;
                        // otherwise the hole keeps its previous Crushing value.
                        borehole.Crushing = (double)numericUpDownPackingFactor.Value;
                    }

                    // The code is set before the calculation so that the hole carries the code of
                    // the rule rows just appended.
                    borehole.ChargeRuleCode = rulerCode;
                    // Any extra detonators the hole had are discarded before the recalculation.
                    borehole.ExtraDetonators = new List<ExtraDetonator>();
                    borehole.fitExplosive();

                    // Builds the hole's charge from AllChargeRules under rulerCode; update then
                    // runs on the hole with the new stemming, packing and charge.
                    ChargeRule.calculateChargeCylinder(rulerCode, borehole, this.Main.AllChargeRules);

                    borehole.update();

                    // The deck list is emptied after update, so nothing that update placed in Deck
                    // survives this handler.
                    borehole.Deck = new List<deck>();

                    // Stem type is set again from the combo only when the check box is ticked.
                    if (cbStemmingType.CheckState == CheckState.Checked)
                    {
                        borehole.StemType = (stemmingType)Enum.Parse(typeof(stemmingType), comboBoxStemmingType.Text);
                    }

                }

                // Keeps only the rules whose code some hole still carries, so a rule is dropped
                // once every hole that used it has been given the new code.
                Main.AllChargeRules = Main.AllChargeRules.Where(x => Main.getTerrain().BoreholesList.Any(p => p.ChargeRuleCode == x.Code)).ToList();

                // Detonation timing is searched again only after all holes have their new charges.
                Main.FindDetonatingTimes.TryFindTimes();
                DevComponents.DotNetBar.ToastNotification.Show(Main, "All holes charged...", null, 3000, eToastGlowColor.None);

                // When the form's boreholes list holds exactly one hole, its summary labels are
                // refreshed; with several holes, the labels are left as they were.
                if (boreholes.Count == 1)
                {
                    // Passes tempChargeRule and code 0 rather than AllChargeRules and rulerCode.
                    ChargeRule.calculateChargeCylinder(0, this.BoreholeSelected, this.tempChargeRule);
                    // Charge is multiplied by kilo2pound and the unit suffix is picked from the
                    // configuration's IsMetric flag. The label prefix goes through Translation,
                    // while the number uses a fixed format with one decimal place.
                    labelTotalCharge.Text = Translation.getTranslation("Total Charge: ", Main) + String.Format("{0:0.0}", BoreholeSelected.getCharge * (double)kilo2pound) + (Main.getConfiguration().IsMetric ? " Kg" : " Lb");
                    labelHoleVolume.Text = Translation.getTranslation("Hole Volume: ", Main) + String.Format("{0:0.0}", BoreholeSelected.getVolume * metroCubico2Yd3) + (Main.getConfiguration().IsMetric ? " m³" : " yd³");
                    // Powder factor is the converted charge divided by the converted volume, shown
                    // with three decimals; for example, a charge of 50 over a volume of 20, with
                    // both factors at 1, shows 2.500.
                    labelPowderFactor.Text = Translation.getTranslation("Powder Factor: ", Main) + String.Format("{0:0.000}", (BoreholeSelected.getCharge * (double)kilo2pound) / (BoreholeSelected.getVolume * metroCubico2Yd3)) + (Main.getConfiguration().IsMetric ? " Kg/m³" : " Lb/Yd³");
                }

                // Only this handler remounts the form on the selected hole, so its controls show
                // the hole's new values; the typed handlers leave the form's controls as they
                // were.
                this.mount(this.BoreholeSelected);
            }
            catch (Exception ex)
            {
                // Errors from parsing, calculation or the time search are shown as their message
                // only, and changes made before the failure are not undone.
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Runs the same steps as the all-holes handler but only for Production holes, without
        /// fitExplosive and without remounting the form.
        /// </summary>
        private void buttonItemApplyChargeProduction_Click(object sender, EventArgs e)
        {
            try
            {
                int rulerCode = -1;
                if (Main.AllChargeRules.Count == 0)
                {
                    rulerCode = 1;
                }
                else if (this.tempChargeRule.Count > 0)
                {
                    rulerCode = this.Main.AllChargeRules.Max(x => x.Code) + 1;
                }

                this.Main.AllChargeRules.AddRange(this.tempChargeRule.Select(x => new ChargeRule
                {
                    RuleName = "",
                    Code = rulerCode,
                    DeckNumber = x.DeckNumber,
                    Explosive = x.Explosive,
                    Metric = x.Metric,
                    Qty = x.Qty,
                    IsFit = x.IsFit,
                    GalrevelAccessories = x.GalrevelAccessories
                }).ToList());

                var terrain = Main.getTerrain();
                // Only holes whose Type is Production are visited; other holes keep their charge
                // and rule code, so the purge below keeps their rules.
                foreach (var borehole in terrain.BoreholesList.Where(x => x.Type == Borehole.typeOfBorehole.Production))
                {
                    if (cbStemmingType.CheckState == CheckState.Checked)
                    {
                        borehole.StemType = (stemmingType)Enum.Parse(typeof(stemmingType), comboBoxStemmingType.Text);
                    }

                    if (cbPorcentagem2.CheckState == CheckState.Checked)
                    {
                        borehole.Stemming = (float)doubleInputStemmingPercente.Value / 100f * borehole.Length;

                        if (borehole.Stemming > (borehole.Length - borehole.Subdrilling))
                        {
                            borehole.Stemming = (borehole.Length - borehole.Subdrilling);
                        }
                    }

                    borehole.InputedChargeList = new List<InputedChargeAuxiliar>(InputedChargeList);
                    if (checkBoxPacking.Checked)
                    {
                        borehole.Crushing = (double)numericUpDownPackingFactor.Value;
                    }

                    borehole.ChargeRuleCode = rulerCode;
                    borehole.ExtraDetonators = new List<ExtraDetonator>();

                    // Unlike the all-holes handler, this one does not call fitExplosive before the
                    // cylinder calculation.
                    ChargeRule.calculateChargeCylinder(rulerCode, borehole, this.Main.AllChargeRules);

                    borehole.update();

                    borehole.Deck = new List<deck>();

                    if (cbStemmingType.CheckState == CheckState.Checked)
                    {
                        borehole.StemType = (stemmingType)Enum.Parse(typeof(stemmingType), comboBoxStemmingType.Text);
                    }

                }

                // Rules still carried by holes of other types are kept; a rule is dropped only
                // when no hole on the terrain carries its code.
                Main.AllChargeRules = Main.AllChargeRules.Where(x => Main.getTerrain().BoreholesList.Any(p => p.ChargeRuleCode == x.Code)).ToList();

                Main.FindDetonatingTimes.TryFindTimes();
                DevComponents.DotNetBar.ToastNotification.Show(Main, "Production holes charged...", null, 3000, eToastGlowColor.None);

                // The label refresh runs whether or not the selected hole is a Production hole.
                if (boreholes.Count == 1)
                {
                    ChargeRule.calculateChargeCylinder(0, this.BoreholeSelected, this.tempChargeRule);
                    labelTotalCharge.Text = Translation.getTranslation("Total Charge: ", Main) + String.Format("{0:0.0}", BoreholeSelected.getCharge * (double)kilo2pound) + (Main.getConfiguration().IsMetric ? " Kg" : " Lb");
                    labelHoleVolume.Text = Translation.getTranslation("Hole Volume: ", Main) + String.Format("{0:0.0}", BoreholeSelected.getVolume * metroCubico2Yd3) + (Main.getConfiguration().IsMetric ? " m³" : " yd³");
                    labelPowderFactor.Text = Translation.getTranslation("Powder Factor: ", Main) + String.Format("{0:0.000}", (BoreholeSelected.getCharge * (double)kilo2pound) / (BoreholeSelected.getVolume * metroCubico2Yd3)) + (Main.getConfiguration().IsMetric ? " Kg/m³" : " Lb/Yd³");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Applies the same sequence to Buffer holes only; all other holes keep their rule codes
        /// and charges.
        /// </summary>
        private void buttonItemApplyChargeBuffer_Click(object sender, EventArgs e)
        {
            try
            {
                int rulerCode = -1;
                if (Main.AllChargeRules.Count == 0)
                {
                    rulerCode = 1;
                }
                else if (this.tempChargeRule.Count > 0)
                {
                    rulerCode = this.Main.AllChargeRules.Max(x => x.Code) + 1;
                }

                this.Main.AllChargeRules.AddRange(this.tempChargeRule.Select(x => new ChargeRule
                {
                    RuleName = "",
                    Code = rulerCode,
                    DeckNumber = x.DeckNumber,
                    Explosive = x.Explosive,
                    Metric = x.Metric,
                    Qty = x.Qty,
                    IsFit = x.IsFit,
                    GalrevelAccessories = x.GalrevelAccessories
                }).ToList());

                var terrain = Main.getTerrain();
                // A terrain with no Buffer holes still gets the rule rows appended, but the purge
                // below removes them, since no hole carries the new code.
                foreach (var borehole in terrain.BoreholesList.Where(x => x.Type == Borehole.typeOfBorehole.Buffer))
                {
                    if (cbStemmingType.CheckState == CheckState.Checked)
                    {
                        borehole.StemType = (stemmingType)Enum.Parse(typeof(stemmingType), comboBoxStemmingType.Text);
                    }

                    if (cbPorcentagem2.CheckState == CheckState.Checked)
                    {
                        borehole.Stemming = (float)doubleInputStemmingPercente.Value / 100f * borehole.Length;

                        if (borehole.Stemming > (borehole.Length - borehole.Subdrilling))
                        {
                            borehole.Stemming = (borehole.Length - borehole.Subdrilling);
                        }
                    }

                    borehole.InputedChargeList = new List<InputedChargeAuxiliar>(InputedChargeList);
                    if (checkBoxPacking.Checked)
                    {
                        borehole.Crushing = (double)numericUpDownPackingFactor.Value;
                    }

                    borehole.ChargeRuleCode = rulerCode;
                    borehole.ExtraDetonators = new List<ExtraDetonator>();

                    // The rows for rulerCode must already be in AllChargeRules when this runs.
                    ChargeRule.calculateChargeCylinder(rulerCode, borehole, this.Main.AllChargeRules);

                    borehole.update();

                    borehole.Deck = new List<deck>();

                    if (cbStemmingType.CheckState == CheckState.Checked)
                    {
                        borehole.StemType = (stemmingType)Enum.Parse(typeof(stemmingType), comboBoxStemmingType.Text);
                    }

                }

                Main.AllChargeRules = Main.AllChargeRules.Where(x => Main.getTerrain().BoreholesList.Any(p => p.ChargeRuleCode == x.Code)).ToList();

                Main.FindDetonatingTimes.TryFindTimes();
                // The toast shows fixed English text for three seconds, while the labels below go
                // through Translation.
                DevComponents.DotNetBar.ToastNotification.Show(Main, "Buffer holes charged...", null, 3000, eToastGlowColor.None);


                if (boreholes.Count == 1)
                {
                    ChargeRule.calculateChargeCylinder(0, this.BoreholeSelected, this.tempChargeRule);
                    labelTotalCharge.Text = Translation.getTranslation("Total Charge: ", Main) + String.Format("{0:0.0}", BoreholeSelected.getCharge * (double)kilo2pound) + (Main.getConfiguration().IsMetric ? " Kg" : " Lb");
                    labelHoleVolume.Text = Translation.getTranslation("Hole Volume: ", Main) + String.Format("{0:0.0}", BoreholeSelected.getVolume * metroCubico2Yd3) + (Main.getConfiguration().IsMetric ? " m³" : " yd³");
                    labelPowderFactor.Text = Translation.getTranslation("Powder Factor: ", Main) + String.Format("{0:0.000}", (BoreholeSelected.getCharge * (double)kilo2pound) / (BoreholeSelected.getVolume * metroCubico2Yd3)) + (Main.getConfiguration().IsMetric ? " Kg/m³" : " Lb/Yd³");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Applies the same sequence to Contour holes only, without fitExplosive or remounting the
        /// form.
        /// </summary>
        private void buttonItemApplyChargeContour_Click(object sender, EventArgs e)
        {
            try
            {
                int rulerCode = -1;
                if (Main.AllChargeRules.Count == 0)
                {
                    rulerCode = 1;
                }
                else if (this.tempChargeRule.Count > 0)
                {
                    rulerCode = this.Main.AllChargeRules.Max(x => x.Code) + 1;
                }

                this.Main.AllChargeRules.AddRange(this.tempChargeRule.Select(x => new ChargeRule
                {
                    RuleName = "",
                    Code = rulerCode,
                    DeckNumber = x.DeckNumber,
                    Explosive = x.Explosive,
                    Metric = x.Metric,
                    Qty = x.Qty,
                    IsFit = x.IsFit,
                    GalrevelAccessories = x.GalrevelAccessories
                }).ToList());

                var terrain = Main.getTerrain();
                // Holes of every other type are skipped and keep their existing rule codes.
                foreach (var borehole in terrain.BoreholesList.Where(x => x.Type == Borehole.typeOfBorehole.Contour))
                {
                    if (cbStemmingType.CheckState == CheckState.Checked)
                    {
                        borehole.StemType = (stemmingType)Enum.Parse(typeof(stemmingType), comboBoxStemmingType.Text);
                    }

                    if (cbPorcentagem2.CheckState == CheckState.Checked)
                    {
                        borehole.Stemming = (float)doubleInputStemmingPercente.Value / 100f * borehole.Length;

                        if (borehole.Stemming > (borehole.Length - borehole.Subdrilling))
                        {
                            borehole.Stemming = (borehole.Length - borehole.Subdrilling);
                        }
                    }

                    borehole.InputedChargeList = new List<InputedChargeAuxiliar>(InputedChargeList);
                    if (checkBoxPacking.Checked)
                    {
                        borehole.Crushing = (double)numericUpDownPackingFactor.Value;
                    }

                    borehole.ChargeRuleCode = rulerCode;
                    borehole.ExtraDetonators = new List<ExtraDetonator>();

                    ChargeRule.calculateChargeCylinder(rulerCode, borehole, this.Main.AllChargeRules);

                    borehole.update();

                    borehole.Deck = new List<deck>();

                    if (cbStemmingType.CheckState == CheckState.Checked)
                    {
                        borehole.StemType = (stemmingType)Enum.Parse(typeof(stemmingType), comboBoxStemmingType.Text);
                    }

                }

                // ToList creates a new list, so AllChargeRules becomes a new instance and any code
                // holding the previous list reference will not see the purge.
                Main.AllChargeRules = Main.AllChargeRules.Where(x => Main.getTerrain().BoreholesList.Any(p => p.ChargeRuleCode == x.Code)).ToList();

                Main.FindDetonatingTimes.TryFindTimes();
                DevComponents.DotNetBar.ToastNotification.Show(Main, "Contour holes charged...", null, 3000, eToastGlowColor.None);

                if (boreholes.Count == 1)
                {
                    ChargeRule.calculateChargeCylinder(0, this.BoreholeSelected, this.tempChargeRule);
                    labelTotalCharge.Text = Translation.getTranslation("Total Charge: ", Main) + String.Format("{0:0.0}", BoreholeSelected.getCharge * (double)kilo2pound) + (Main.getConfiguration().IsMetric ? " Kg" : " Lb");
                    labelHoleVolume.Text = Translation.getTranslation("Hole Volume: ", Main) + String.Format("{0:0.0}", BoreholeSelected.getVolume * metroCubico2Yd3) + (Main.getConfiguration().IsMetric ? " m³" : " yd³");
                    labelPowderFactor.Text = Translation.getTranslation("Powder Factor: ", Main) + String.Format("{0:0.000}", (BoreholeSelected.getCharge * (double)kilo2pound) / (BoreholeSelected.getVolume * metroCubico2Yd3)) + (Main.getConfiguration().IsMetric ? " Kg/m³" : " Lb/Yd³");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
