/*
 * Handles the charging side of the main form: applying a named charge rule to a chosen set of
 * boreholes, clearing charges, opening the charge and detonator import/export dialogs, picking the
 * simulation speed and editing the isoline time interval. When a rule is applied, its rows are
 * pulled from the database into AllChargeRules under a numeric code, each target hole gets that
 * code and its charge recalculated, and rules no longer used by any hole are dropped. Charge and
 * discharge take an undo snapshot through undoRedoClass.save() before changing holes. The isoline
 * interval is kept at 1 or more by the text box handlers and the minus button, and isoline
 * recalculation is put off through one-shot timers rather than run at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Database;
using DevComponents.DotNetBar;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using WinFormsGraphicsDevice.Controles.ImportAndExport;


namespace WinFormsGraphicsDevice
{

    public partial class Main : DevComponents.DotNetBar.RibbonForm
    {
        private void useChargeRule()
        {
            // Any exception ends the method silently; holes already handled in the loop keep their
            // new charge.
            try
            {
                int rulerCode;
                undoRedoClass.save();
                if (AllChargeRules.Count == 0)
                {
                    rulerCode = 1;
                }
                else
                {
                    // A new rule gets one more than the highest code in use, e.g. existing codes
                    // 1, 2 and 5 give 6.
                    rulerCode = AllChargeRules.Max(x => x.Code) + 1;
                }
                // A case-insensitive name match reuses the existing code, so the same rule's rows
                // are not added to AllChargeRules a second time.
                if (AllChargeRules.Any(x => x.RuleName.ToLower() == comboBoxItemChargeRules.Text.ToLower()))
                {
                    rulerCode = AllChargeRules.First(x => x.RuleName.ToLower() == comboBoxItemChargeRules.Text.ToLower()).Code;
                }
                else
                {
                    // Every database row with the typed name is copied under the new code and the
                    // name as typed; if no row matches, nothing is added but holes still receive
                    // the code.
                    var jj = DatabaseExtraction.getChargeRules().Where(x => x.RuleName.ToLower() == comboBoxItemChargeRules.Text.ToLower()).ToList();
                    AllChargeRules.AddRange(jj.Select(
                        x => new ChargeRule(){RuleName = comboBoxItemChargeRules.Text,Code = rulerCode,DeckNumber = x.DeckNumber,
                            Explosive = x.Explosive,Metric = x.Metric,Qty = x.Qty,GalrevelAccessories = x.GalrevelAccessories}).ToList());
                }
                List<Borehole> bhcp = new List<Borehole>();
                // Without polygon arrows every borehole is a candidate; otherwise only holes whose
                // position lies inside the polygon formed by the arrow sphere positions.
                if (Terrain.ArrowList.Count == 0)
                {
                    bhcp = Terrain.BoreholesList;
                }
                else
                {
                    bhcp = Terrain.BoreholesList.Where(x =>
                        Mathes.VerifyIfPointIsInsidePolygon(Terrain.ArrowList.Select(p => p.sphere.Position).ToList(), x.Position)).ToList();
                }
                // Any selected hole overrides the polygon or full-list choice above.
                if (Terrain.BoreholesList.Any(x => x.Selected))
                {
                    bhcp = Terrain.BoreholesList.Where(x => x.Selected).ToList();
                }
                // Index 0 or any index not listed leaves the set as is; indexes 1 to 4 narrow it
                // by hole type.
                switch (comboBoxItemSelectHoles.SelectedIndex)
                {
                    case 1:
                        bhcp = bhcp.Where(x => x.Type == Borehole.typeOfBorehole.Production).ToList();
                        break;
                    case 2:
                        bhcp = bhcp.Where(x => x.Type == Borehole.typeOfBorehole.Buffer).ToList();
                        break;
                    case 3:
                        bhcp = bhcp.Where(x => x.Type == Borehole.typeOfBorehole.Contour).ToList();
                        break;
                    case 4:
                        bhcp = bhcp.Where(x => x.Type == Borehole.typeOfBorehole.Ghost).ToList();
                        break;
                    case 5:
                        selectBoreholeByLabel sbbl=new selectBoreholeByLabel(this, false);
                        sbbl.useToCharge = true;
                        sbbl.ShowDialog(this);
                        // Uses whatever holesReferenceToCharge holds once the modal dialog has
                        // closed, replacing the set built above.
                        bhcp = holesReferenceToCharge;
                        break;

                }
                // With no target holes nothing is asked, changed or announced.
                if (bhcp.Count > 0)
                {
                    if (MessageBox.Show(Translation.getTranslation("Do you want to charge the holes?", this), Translation.getTranslation("Confirm", this),
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                    foreach (var b in bhcp)
                    {
                        // The code must be set first because the charge calculation is passed
                        // b.ChargeRuleCode.
                        b.ChargeRuleCode = rulerCode;
                        ChargeRule.calculateChargeCylinder(b.ChargeRuleCode, b, AllChargeRules);
                        b.update();
                    }
                    // Keeps only rules whose code some borehole still carries, e.g. if every hole
                    // that used code 2 now has code 3, the rows for code 2 are removed.
                    AllChargeRules = AllChargeRules.Where(x => getTerrain().BoreholesList.Any(p => p.ChargeRuleCode == x.Code)).ToList();
                    ToastNotification.Show(this, Translation.getTranslation("All Holes charged...", this),
                        null, 3000, eToastGlowColor.None);
                }
            }
            catch
            {

            }
        }


        private void buttonItemEditCharge_Click(object sender, EventArgs e)
        {
            EditChargeRule editChargeRule = new EditChargeRule(this);
            editChargeRule.TopMost = true;
            editChargeRule.ShowDialog(this);
        }

        private void buttonItemSelectiveChargeByLength_Click(object sender, EventArgs e)
        {
            try
            {
                // Checks the saved rules in the database, not the in-memory AllChargeRules.
                if (DatabaseExtraction.getChargeRules().Count == 0)
                {
                    ToastNotification.Show(this, Translation.getTranslation("You don't have any charge rule saved...", this),
                        null, 3000, eToastGlowColor.None);
                }
                else if (!getTerrain().BoreholesList.Any(x => x.Type != Borehole.typeOfBorehole.Ghost))
                {
                    // Shown when the borehole list is empty or every hole is a Ghost hole.
                    ToastNotification.Show(this, Translation.getTranslation("You don't have any production, buffer or contour borehole...", this),
                        null, 3000, eToastGlowColor.None);
                }
                else
                {
                    ChargeSelective cs = new ChargeSelective();
                    cs.TopMost = true;
                    cs.ShowDialog();
                }
            }
            catch
            {

            }
        }

        private void buttonItem45_Click(object sender, EventArgs e)
        {
            ImportCharge ie = new ImportCharge(this);
            ie.ShowDialog();
            ie.Owner = this;
        }

        private void buttonItemDischarge_Click(object sender, EventArgs e)
        {

            // The polygon takes priority over a selection and needs at least three arrows; with
            // two or fewer the selection or, failing that, every hole is cleared.
            if (Terrain.ArrowList.Count > 2)
            {
                if (MessageBox.Show("Are you sure you want to discharge all holes inside polygon?",
                        "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                else
                {
                    undoRedoClass.save();
                    var bhcp = Terrain.BoreholesList.Where(x =>
                        Mathes.VerifyIfPointIsInsidePolygon(Terrain.ArrowList.Select(p => p.sphere.Position).ToList(), x.Position)).ToList();
                    foreach (var b in bhcp)
                    {
                        // A code of -1 marks a hole as carrying no rule, and the deck and
                        // explosive lists are replaced with empty ones.
                        b.ChargeRuleCode = -1;
                        b.DecksAux = new List<deckAux>();
                        b.InputedCharge = 0;
                        b.ExplosivesAndQuantities1 = new List<ChargeRule.explosiveAndQuantity>();
                        b.ExplosivesAndQuantitiesPerDeck = new List<ChargeRule.explosiveAndQuantity>();
                        b.update();
                    }
                    ToastNotification.Show(this, "Selected boreholes uncharged...",
                        null, 3000, eToastGlowColor.None);
                }
            }
            else if (Terrain.BoreholesList.Any(x => x.Selected))
            {
                if (MessageBox.Show("Are you sure you want to discharge the selected holes?",
                        "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                else
                {
                    // Counts cleared holes only to choose the singular or plural message; this
                    // branch needs a selected hole, so the count is at least 1.
                    int aux = 0;
                    undoRedoClass.save();
                    var bhcp = Terrain.BoreholesList.Where(x => x.Selected).ToList();
                    foreach (var b in bhcp)
                    {
                        aux++;
                        b.ChargeRuleCode = -1;
                        b.DecksAux = new List<deckAux>();
                        b.InputedCharge = 0;
                        b.ExplosivesAndQuantities1 = new List<ChargeRule.explosiveAndQuantity>();
                        b.ExplosivesAndQuantitiesPerDeck = new List<ChargeRule.explosiveAndQuantity>();
                        b.update();
                    }
                    if (aux > 1)
                    {
                        ToastNotification.Show(this,
                            "The charge on the selected boreholes was cleared....",
                            null, 3000, eToastGlowColor.None);
                    }
                    if (aux == 1)
                    {
                        ToastNotification.Show(this,
                            "The charge on the selected borehole was cleared....",
                            null, 3000, eToastGlowColor.None);
                    }
                }
            }
            else
            {
                if (MessageBox.Show(Translation.getTranslation("Are you sure you want to discharge all holes?", this),
                        Translation.getTranslation("Confirm", this), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                else
                {
                    undoRedoClass.save();
                    foreach (var b in Terrain.BoreholesList)
                    {
                        b.ChargeRuleCode = -1;
                        b.DecksAux = new List<deckAux>();
                        b.InputedCharge = 0;
                        b.ExplosivesAndQuantities1 = new List<ChargeRule.explosiveAndQuantity>();
                        b.ExplosivesAndQuantitiesPerDeck = new List<ChargeRule.explosiveAndQuantity>();
                        b.update();
                    }
                    ToastNotification.Show(this, Translation.getTranslation("All boreholes uncharged...", this),
                        null, 3000, eToastGlowColor.None);
                }
            }
        }


        private void buttonExportDetonatorsToCloud_Click(object sender, EventArgs e)
        {
            // The web services client is created on first use and kept for later calls.
            if (WebServices == null)
            {
                this.WebServices = new WinFormsGraphicsDevice.Class.WebServices.WebServices(this);
            }

            WebServices.updateDetonatorsToCloud(AllDetonators);
        }

        private void buttonImportDetonatorsFromCloud_Click(object sender, EventArgs e)
        {

            try
            {               
                ImportShared importshared = new ImportShared(this);
                importshared.Owner = this;
                importshared.ShowDialog();
            }
            catch
            {
            }
        }
        #region Simulator
        /// <summary>
        /// The first checked box in the order below decides the speed; with none of boxes 1 to 6
        /// checked the value is -20. Nothing changes while startingInitializationComponentes is
        /// set.
        /// </summary>
        private void checkBoxVelocity1_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            if (startingInitializationComponentes)
            {
                return;
            }
            if (checkBoxVelocity1.Checked == true)
            {
                Configuration.SimulationVelocity = 30;
            }
            else if (checkBoxVelocity2.Checked == true)
            {
                Configuration.SimulationVelocity = 10;
            }
            else if (checkBoxVelocity3.Checked == true)
            {
                Configuration.SimulationVelocity = 5;
            }
            else if (checkBoxVelocity4.Checked == true)
            {
                Configuration.SimulationVelocity = 1;
            }
            else if (checkBoxVelocity5.Checked == true)
            {
                Configuration.SimulationVelocity = -4;
            }
            else if (checkBoxVelocity6.Checked == true)
            {
                Configuration.SimulationVelocity = -10;
            }
            else
            {
                Configuration.SimulationVelocity = -20;
            }
        }
        /// <summary>
        /// Shows the play image while paused and the pause image while running.
        /// </summary>
        public void setPlayPauseIcon(bool paused)
        {
            if (paused)
            {
                buttonItemPlay.Image = Properties.Resources.play;
            }
            else
            {
                buttonItemPlay.Image = Properties.Resources.pause;
            }
        }
        #endregion

        #region Isolines 
        private void buttonItemEditTiming_Click(object sender, EventArgs e)
        {
            // The sender must be a ButtonItem, otherwise the cast throws.
            ButtonItem bi = (ButtonItem)sender;
            enableDesableButtons(bi);
        }

        private void buttonItemIsolines_Click(object sender, EventArgs e)
        {
            // The setting follows the button state, but isolines are prepared only when it is
            // switched on.
            this.Configuration.ShowIsolines = buttonItemIsolines.Checked;
            if (buttonItemIsolines.Checked == true)
            {
                Isolines.prepareIsolinesDetonatingTime(this, IsolineInterval);
            }
        }
        /// <summary>
        /// Works as a one-shot timer: it disables itself after one tick, even when the preparation
        /// throws.
        /// </summary>
        private void timerUpdateTimes_Tick(object sender, EventArgs e)
        {
            try
            {
                Isolines.prepareIsolinesDetonatingTime(this, this.IsolineInterval);
            }
            catch
            {

            }
            timerUpdateTimes.Enabled = false;
        }
        public void updateTimesAfterLoadFromServer()
        {
            // Enabling the timer puts the isoline preparation off to its next tick instead of
            // running it here.
            timerUpdateTimes.Enabled = true;
        }
        /// <summary>
        /// Writes the isolineInterval field directly, not the IsolineInterval property; the "{0:0}"
        /// format rounds, e.g. 12.6 is shown as "13 ms".
        /// </summary>
        public void setTextBoxItemIsolineInterval(double interval)
        {

            this.isolineInterval = interval;
            textBoxItemIsolineInterval.Text = string.Format("{0:0}", interval) + " ms";
        }

        public void UpdateIsolineIntervalPrivate(double interval)
        {
            // Sets only the field and leaves the text box text unchanged.
            this.isolineInterval = interval;
        }

        public void EnableIsolinesDetTimingEdition(bool isEnable) 
        {
            textBoxItemIsolineInterval.Enabled = isEnable;
            buttonItem4.Enabled = isEnable;
            buttonItem8.Enabled = isEnable;
        }

        private void textBoxItemIsolineInterval_KeyDown(object sender, KeyEventArgs e)
        {
            // Key value 13 is Enter; other keys are left to normal editing.
            if (e.KeyValue == 13)
            {
                double interval;
                // TryParse only checks that the text is a number; the value actually used comes
                // from NumberComaDotChoose.DotComaSelection.
                if (double.TryParse(textBoxItemIsolineInterval.Text.Replace(" ms", ""), out interval))
                {
                    interval = NumberComaDotChoose.DotComaSelection(textBoxItemIsolineInterval.Text.Replace(" ms", ""));
                    // Values below 1 are raised to 1, e.g. typing 0.5 stores 1 and shows "1 ms";
                    // text that does not parse restores the current interval.
                    if (interval >= 1)
                    {
                        IsolineInterval = interval;
                    }
                    else
                    {
                        IsolineInterval = 1;
                    }
                    textBoxItemIsolineInterval.Text = string.Format("{0:0}", IsolineInterval) + " ms";
                }
                else
                {
                    textBoxItemIsolineInterval.Text = string.Format("{0:0}", IsolineInterval) + " ms";
                }
            }
        }
        /// <summary>
        /// Same parsing and clamping as pressing Enter, then keyboard focus goes back to
        /// xnaControl1.
        /// </summary>
        private void textBoxItemIsolineInterval_LostFocus(object sender, EventArgs e)
        {
            double interval;
            if (double.TryParse(textBoxItemIsolineInterval.Text.Replace(" ms", ""), out interval))
            {
                interval = NumberComaDotChoose.DotComaSelection(textBoxItemIsolineInterval.Text.Replace(" ms", ""));
                if (interval >= 1)
                {
                    IsolineInterval = interval;
                }
                else
                {
                    IsolineInterval = 1;
                }
                textBoxItemIsolineInterval.Text = string.Format("{0:0}", IsolineInterval) + " ms";
            }
            else
            {
                textBoxItemIsolineInterval.Text = string.Format("{0:0}", IsolineInterval) + " ms";
            }
            xnaControl1.Focus();
        }
        private void textBoxItemIsolineInterval_MouseDown(object sender, MouseEventArgs e)
        {
            // Removes the unit so the user edits the bare number; the " ms" suffix is added back
            // on Enter or when focus leaves.
            textBoxItemIsolineInterval.Text = textBoxItemIsolineInterval.Text.Replace(" ms", "");
            textBoxItemIsolineInterval.SelectionLength = textBoxItemIsolineInterval.Text.Length;
        }
        private void buttonItem4_Click(object sender, EventArgs e)
        {
            // Increments have no upper bound.
            IsolineInterval++;
            textBoxItemIsolineInterval.Text = string.Format("{0:0}", IsolineInterval) + " ms";
        }

        private void buttonItem8_Click(object sender, EventArgs e)
        {
            // Decrementing stops at 1, the same floor the text handlers clamp to.
            if (IsolineInterval <= 1)
            {
                return;
            }
            // Math.Max still matters for fractional values, e.g. 1.5 minus 1 would give 0.5 and is
            // raised to 1.
            IsolineInterval = Math.Max(1, IsolineInterval - 1);
            textBoxItemIsolineInterval.Text = string.Format("{0:0}", IsolineInterval) + " ms";
        }

        public void setIsolinesInterval(double interval)
        {
            // While the current interval is 0 the requested value is ignored and the text box is
            // left as is.
            if (IsolineInterval != 0)
            {
                IsolineInterval = interval;
                textBoxItemIsolineInterval.Text = string.Format("{0:0}", IsolineInterval) + " ms";
            }
        }

        private void timerCalculateIsoline_Tick(object sender, EventArgs e)
        {
            // Recomputes every isoline once, then the timer turns itself off so this happens once
            // per scheduling.
            Isolines i = new Isolines();
            i.updateAllIsolines(this);
            timerCalculateIsoline.Enabled = false;
        }

        /// <summary>
        /// Puts off isoline recalculation so that a burst of calls leads to a single update.
        /// </summary>
        public void tryUpdateIsolines()
        {
            if (IsAggressivePerformanceEnabled)
            {
                // Stopping before re-enabling restarts the countdown, so in aggressive performance
                // mode the update runs 400 ms after the last call.
                timerCalculateIsoline.Stop();
                timerCalculateIsoline.Interval = 400;
                timerCalculateIsoline.Enabled = true;

                return;
            }
            // In normal mode an update already pending absorbs the call, so it runs 100 ms after
            // the first call of a burst.
            if (timerCalculateIsoline.Enabled)
            {
                return;
            }
            timerCalculateIsoline.Interval = 100;
            timerCalculateIsoline.Enabled = true;
        }
        #endregion
    }
}
