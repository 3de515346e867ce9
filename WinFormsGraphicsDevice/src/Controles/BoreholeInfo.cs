/*
 * Event handlers and helpers for a borehole editing form, covering timing, burden recalculation,
 * comments, explosive charge rows, increments, layer geometry, stemming, labels and charged
 * totals. The handlers write edits straight onto the selected borehole model and then redraw the
 * form, so most of them depend on the shared canChange flag. That flag is cleared before a handler
 * changes controls, so the ValueChanged and TextChanged handlers it triggers only record values
 * and return. The explosives grid and the tempChargeRule list are kept row-aligned: row i of the
 * grid shows rule i, and every context-menu action finds its rule through the first selected
 * cell's row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Paragraph = System.Windows.Documents.Paragraph;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using static WinFormsGraphicsDevice.Class.Elements_Class.Explosives;
using WinFormsGraphicsDevice.Class;

namespace WinFormsGraphicsDevice.Controles
{
    public partial class BoreholeInfo : Form
    {
        /// <summary>
        /// Wraps the single selected borehole in a one-item list for the timing dialog, shows it
        /// modally over Main, and repaints panelTiming only after the dialog closes so new times
        /// are drawn; any exception is swallowed.
        /// </summary>
        private void buttonEditTimes_Click(object sender, EventArgs e)
        {
            try
            {
                List<Borehole> boreholes = new List<Borehole>();
                boreholes.Add(boreholeSelected);
                updateTimeBoreholes ets = new updateTimeBoreholes(boreholes, Main, null) { TopMost = true, isFromBoreholeInfo = true };
                ets.ShowDialog(Main);
                panelTiming.Refresh();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Uses canChange as a re-entry guard: the flag is cleared while the burden setting is
        /// written and recalculated, and set back to true even if that work throws, because the
        /// inner catch absorbs the error first.
        /// </summary>
        private void checkBoxCalculateBurden_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!canChange) return;
                try
                {
                    canChange = false;
                    BoreholeSelected.CalculateBurden = checkBoxCalculateBurden.Checked;
                    BoreholeSelected.calculateCriticalBurden();
                }
                catch { }
                canChange = true;
            }
            catch { }
        }

        #region Coments
        private void cbComments_CheckedChanged(object sender, EventArgs e)
        {
            richTextBox1.Enabled = cbComments.Checked;
        }
        #endregion

        #region DataGridView
        /// <summary>
        /// A right-click on a data row clears every row and cell selection, then selects only
        /// column 0 of the clicked row. Later menu handlers read SelectedCells[0].RowIndex, so this
        /// makes them act on the clicked row; header clicks (RowIndex below 0) are ignored.
        /// </summary>
        private void dataGridViewExplosives_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0) return; //Header

                if (e.Button.ToString() == "Right")
                {
                    foreach (DataGridViewRow x in dataGridViewExplosives.Rows)
                    {
                        x.Selected = false;
                        foreach (var cell in x.Cells)
                            ((DataGridViewCell)cell).Selected = false;
                    }

                    dataGridViewExplosives[0, e.RowIndex].Selected = true; //Force stay selected

                    contextMenuStripExplosiveOptions.Show(Cursor.Position);
                }
            }
            catch { }
        }

        /// <summary>
        /// Keeps the menu open when the last item pressed set blnClose to true. The flag is reset
        /// at once, so the next close, such as a click outside, goes through normally.
        /// </summary>
        private void contextMenuStripExplosiveOptions_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            e.Cancel = blnClose;
            blnClose = false;
        }

        /// <summary>
        /// Fit leaves blnClose false so the menu closes after fitting.
        /// </summary>
        private void toolStripMenuItemFit_MouseDown(object sender, MouseEventArgs e)
        {
            blnClose = false;
        }

        /// <summary>
        /// The four step items set blnClose to true on MouseDown, before Closing runs, so the menu
        /// stays open and the step can be clicked again.
        /// </summary>
        private void toolStripMenuItemPlus1_MouseDown_1(object sender, MouseEventArgs e)
        {
            blnClose = true;
        }

        private void toolStripMenuItemMinus1_MouseDown(object sender, MouseEventArgs e)
        {
            blnClose = true;
        }

        private void toolStripMenuItemPlus01_MouseDown(object sender, MouseEventArgs e)
        {
            blnClose = true;
        }

        private void toolStripMenuItemMinus01_MouseDown(object sender, MouseEventArgs e)
        {
            blnClose = true;
        }

        /// <summary>
        /// Clears IsFit on every row, then recalculates the charge distribution around the selected
        /// row. With one borehole the result only replaces tempChargeRule and the grid. With
        /// several, each borehole gets its own new rule set and code, and the grid is then rebuilt
        /// from the selected borehole. Any exception sets controlDataGridChanges.
        /// </summary>
        private void toolStripMenuItemFit_Click(object sender, EventArgs e)
        {
            try
            {
                //reset fits
                for (int i = 0; i < tempChargeRule.Count; i++)
                {
                    tempChargeRule[i].IsFit = false;
                }

                //apply logic
                if (boreholes.Count == 1)
                {
                    // Accessory rows cannot be fitted, so a message is shown and nothing changes.
                    int index = dataGridViewExplosives.SelectedCells[0].RowIndex;
                    if (index < 0) return; //Header
                    if (tempChargeRule[index].GalrevelAccessories != null)
                    {
                        System.Windows.Forms.MessageBox.Show(new System.Windows.Forms.Form() { TopMost = true }, "You can't fit by accessories.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        return;
                    }

                    bool isFit = tempChargeRule[index].IsFit;

                    // The grid is refilled from the result row by row, which assumes the result
                    // has the same order and no more rows than the grid.
                    var charge = ChargingCore.CalculateChargeDistribution(BoreholeSelected, tempChargeRule, index);

                    for (int i = 0; i < charge.Count; i++)
                    {
                        // Unit text depends on explosive type: cartridges show ud/uds when metric
                        // and % otherwise; boosters always show ud/uds; other types show m or ft
                        // from the configuration, or %. The metric column holds the inverse of
                        // Metric, except for boosters, where it is always false.
                        dataGridViewExplosives[(int)ExplosiveTableInfos.QTY, i].Value = charge[i].Qty;

                        switch (charge[i].Explosive.TypeExplosive)
                        {
                            case typeOfExplosive.cartridge:
                                if (charge[i].Metric)
                                {
                                    if (tempChargeRule[i].Qty > 1)
                                        dataGridViewExplosives[(int)ExplosiveTableInfos.unit, i].Value = "uds";
                                    else
                                        dataGridViewExplosives[(int)ExplosiveTableInfos.unit, i].Value = "ud";
                                }
                                else
                                    dataGridViewExplosives[(int)ExplosiveTableInfos.unit, i].Value = "%";

                                //metric
                                dataGridViewExplosives[(int)ExplosiveTableInfos.metric, i].Value = !charge[i].Metric;
                                break;
                            case typeOfExplosive.booster:
                                if (charge[i].Qty > 1)
                                    dataGridViewExplosives[(int)ExplosiveTableInfos.unit, i].Value = "uds";
                                else
                                    dataGridViewExplosives[(int)ExplosiveTableInfos.unit, i].Value = "ud";

                                //metric
                                dataGridViewExplosives[(int)ExplosiveTableInfos.metric, i].Value = false;
                                break;
                            default:
                                if (charge[i].Metric)
                                    dataGridViewExplosives[(int)ExplosiveTableInfos.unit, i].Value = Main.getConfiguration().IsMetric ? "m" : "ft";
                                else
                                    dataGridViewExplosives[(int)ExplosiveTableInfos.unit, i].Value = "%";

                                //metric
                                dataGridViewExplosives[(int)ExplosiveTableInfos.metric, i].Value = !charge[i].Metric;
                                break;
                        }
                    }

                    // The computed list becomes the new working list that the grid, Paint and
                    // later fits read.
                    tempChargeRule = charge;
                    updateDataGridExplosiveTimer();
                }
                else //More than one Borehole
                {
                    // An empty rule list leaves nothing to fit.
                    if (tempChargeRule.Count <= 0)
                        return;

                    int index = dataGridViewExplosives.SelectedCells[0].RowIndex;
                    // Unlike the single-borehole branch, the header check comes after this test,
                    // so the accessory message only appears for a real row.
                    if (index >= 0 && tempChargeRule[index].GalrevelAccessories != null)
                    {
                        System.Windows.Forms.MessageBox.Show(new System.Windows.Forms.Form() { TopMost = true }, "You can't fit by accessories.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        return;
                    }

                    //Apply to all boreholes
                    for (int i = 0; i < boreholes.Count; i++)
                    {
                        //get last charge rule code
                        int code = this.Main.AllChargeRules.Count > 0 ? this.Main.AllChargeRules.Max(x => x.Code) + 1 : 1;

                        if (index < 0) return; //Header
                        bool isFit = tempChargeRule[index].IsFit;

                        //apply logic
                        var charge = ChargingCore.CalculateChargeDistribution(boreholes[i], tempChargeRule, index);

                        // The new rules are added to the global list, then stamped with the
                        // borehole's code, then used to build its charge cylinder, in that order.
                        this.Main.AllChargeRules.AddRange(new List<ChargeRule>(charge));
                        boreholes[i].ChargeRuleCode = code;
                        //change all code to main code
                        for (int c = 0; c < charge.Count; c++)
                        {
                            charge[c].Code = code;
                        }
                        ChargeRule.calculateChargeCylinder(code, boreholes[i], charge);
                        //Only update first borehole ruleCode in the list
                        if (i == 0)
                            BoreholeSelected.ChargeRuleCode = code;
                    }

                    // The distribution is recalculated for the selected borehole only to refresh
                    // the grid, using the same unit rules as the single-borehole branch.
                    var tempCharge = ChargingCore.CalculateChargeDistribution(BoreholeSelected, tempChargeRule, index);

                    for (int i = 0; i < tempCharge.Count; i++)
                    {
                        dataGridViewExplosives[(int)ExplosiveTableInfos.QTY, i].Value = tempCharge[i].Qty;

                        switch (tempCharge[i].Explosive.TypeExplosive)
                        {
                            case typeOfExplosive.cartridge:
                                if (tempCharge[i].Metric)
                                {
                                    if (tempChargeRule[i].Qty > 1)
                                        dataGridViewExplosives[(int)ExplosiveTableInfos.unit, i].Value = "uds";
                                    else
                                        dataGridViewExplosives[(int)ExplosiveTableInfos.unit, i].Value = "ud";
                                }
                                else
                                    dataGridViewExplosives[(int)ExplosiveTableInfos.unit, i].Value = "%";

                                //metric
                                dataGridViewExplosives[(int)ExplosiveTableInfos.metric, i].Value = !tempCharge[i].Metric;
                                break;
                            case typeOfExplosive.booster:
                                if (tempCharge[i].Qty > 1)
                                    dataGridViewExplosives[(int)ExplosiveTableInfos.unit, i].Value = "uds";
                                else
                                    dataGridViewExplosives[(int)ExplosiveTableInfos.unit, i].Value = "ud";
                                //metric
                                dataGridViewExplosives[(int)ExplosiveTableInfos.metric, i].Value = false;
                                break;
                            default:
                                if (tempCharge[i].Metric)
                                    dataGridViewExplosives[(int)ExplosiveTableInfos.unit, i].Value = Main.getConfiguration().IsMetric ? "m" : "ft";
                                else
                                    dataGridViewExplosives[(int)ExplosiveTableInfos.unit, i].Value = "%";

                                //metric
                                dataGridViewExplosives[(int)ExplosiveTableInfos.metric, i].Value = !tempCharge[i].Metric;
                                break;
                        }
                    }

                    tempChargeRule = tempCharge;
                    // Marks the fitted row so Paint shades it AliceBlue.
                    tempChargeRule[index].IsFit = true;

                    updateDataGridExplosiveTimer();
                }
            }
            catch
            {
                controlDataGridChanges = true;
            }
        }

        /// <summary>
        /// Reads the QTY cell text as a number through DotComaSelection, adds 1, writes it back and
        /// reapplies the grid. Any failure, such as no selected cell, is swallowed and the value
        /// stays as it was.
        /// </summary>
        private void toolStripMenuItemPlus1_Click(object sender, EventArgs e)
        {
            try
            {
                int index = dataGridViewExplosives.SelectedCells[0].RowIndex;
                dataGridViewExplosives[(int)ExplosiveTableInfos.QTY, index].Value = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(dataGridViewExplosives[(int)ExplosiveTableInfos.QTY, index].Value.ToString()) + 1;
                updateDataGridExplosives();
            }
            catch { }
        }

        /// <summary>
        /// Same as +1 but subtracts 1; nothing here stops the quantity from going below zero.
        /// </summary>
        private void toolStripMenuItemMinus1_Click(object sender, EventArgs e)
        {
            try
            {
                int index = dataGridViewExplosives.SelectedCells[0].RowIndex;
                dataGridViewExplosives[(int)ExplosiveTableInfos.QTY, index].Value = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(dataGridViewExplosives[(int)ExplosiveTableInfos.QTY, index].Value.ToString()) - 1;
                updateDataGridExplosives();
            }
            catch { }
        }

        /// <summary>
        /// Adds 0.1 to the quantity, for example 3 becomes 3.1.
        /// </summary>
        private void toolStripMenuItemPlus01_Click(object sender, EventArgs e)
        {
            try
            {
                int index = dataGridViewExplosives.SelectedCells[0].RowIndex;
                dataGridViewExplosives[(int)ExplosiveTableInfos.QTY, index].Value = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(dataGridViewExplosives[(int)ExplosiveTableInfos.QTY, index].Value.ToString()) + 0.1;
                updateDataGridExplosives();
            }
            catch { }
        }

        /// <summary>
        /// Subtracts 0.1 from the quantity, for example 3 becomes 2.9.
        /// </summary>
        private void toolStripMenuItemMinus01_Click(object sender, EventArgs e)
        {
            try
            {
                int index = dataGridViewExplosives.SelectedCells[0].RowIndex;
                dataGridViewExplosives[(int)ExplosiveTableInfos.QTY, index].Value = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(dataGridViewExplosives[(int)ExplosiveTableInfos.QTY, index].Value.ToString()) - 0.1;
                updateDataGridExplosives();
            }
            catch { }
        }
        #endregion

        private void xnaBoreholeInfo1_MouseEnter_1(object sender, EventArgs e)
        {
            xnaBoreholeInfo1.Focus();
        }

        #region Increments
        /// <summary>
        /// Opens the increment editor without blocking and passes this form, so the editor can use
        /// the get and set increment methods below. Owner and TopMost are set after Show.
        /// </summary>
        private void buttonX4_Click(object sender, EventArgs e)
        {
            BoreholeInfoIncrement bii = new BoreholeInfoIncrement(this);
            bii.Show();
            bii.Owner = Main; // add form as owner of new form
            bii.TopMost = true;
        }

        /// <summary>
        /// Get Increment
        /// </summary>
        /// <returns></returns>
        public List<decimal> getIncrementBurdenSpacing()
        {
            // Order matters: index 0 is burden and index 1 is spacing, the same order
            // setIncrementBurdenSpacing takes.
            return new List<decimal>
            {
                this.numericCrestBurden.Increment,
                this.numericCrestSpacing.Increment
            };
        }

        /// <summary>
        /// Set increment
        /// </summary>
        /// <param name="burden"></param>
        /// <param name="spacing"></param>
        public void setIncrementBurdenSpacing(decimal burden, decimal spacing)
        {
            this.numericCrestBurden.Increment = burden;
            this.numericCrestSpacing.Increment = spacing;
        }
        #endregion

        private void button1_Click(object sender, EventArgs e)
        {
        }

        #region Geometry
        /// <summary>
        /// Every layer control depends on the From box. The second layer set is enabled only when
        /// both boxes are checked, and the To box itself is disabled while From is unchecked.
        /// </summary>
        private void checkBoxLayerFrom_CheckedChanged(object sender, EventArgs e)
        {
            this.comboBoxSetOfLayers.Enabled = checkBoxLayerFrom.Checked;
            this.comboBoxSetOfLayers2.Enabled = checkBoxLayerTo.Checked && checkBoxLayerFrom.Checked;
            this.numericUpDownOffSetLayers.Enabled = checkBoxLayerFrom.Checked;
            this.label49.Enabled = checkBoxLayerFrom.Checked;
            this.checkBoxLayerTo.Enabled = checkBoxLayerFrom.Checked;
        }

        private void checkBoxLayerTo_CheckedChanged(object sender, EventArgs e)
        {
            this.comboBoxSetOfLayers2.Enabled = checkBoxLayerTo.Checked;
        }
        #endregion

        #region Loading
        /// <summary>
        /// The quantity input and the explosives grid are enabled only while quantity editing is
        /// checked.
        /// </summary>
        private void checkBoxQuantityElements_CheckedChanged(object sender, EventArgs e)
        {
            this.numericUpDownQtyCharge.Enabled = checkBoxQuantityElements.Checked;
            this.dataGridViewExplosives.Enabled = checkBoxQuantityElements.Checked;
        }
        #endregion

        #region Stemming
        /// <summary>
        /// Turns the stemming percentage into a stemming length, limits it to the collar-to-grade
        /// length, and stores it on the borehole. The percentage is recorded first, even while
        /// canChange is false, so nested calls caused by the code below still keep the latest
        /// value.
        /// </summary>
        private void doubleInputStemmingPercente_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                numericStemmingPorcentagem = (float)doubleInputStemmingPercente.Value;

                if (!canChange)
                    return;
                canChange = false;

                if (!cbPorcentagem.Checked)
                {
                    // Example: 20% of a 12.5 length gives 2.50 stemming, rounded to two decimals.
                    numericStemming.Value = Math.Round((decimal)doubleInputStemmingPercente.Value * numericLength.Value / 100, 2);
                    numericStemmingPorcentagem = (float)doubleInputStemmingPercente.Value;
                }
                // The control value is divided by meter2feet to get model units and compared with
                // Length minus Subdrilling. Example with meter2feet at 1, Length 10, Subdrilling 1
                // and a displayed length of 10: 95% gives 9.5, which exceeds 9, so stemming
                // becomes 9 and the percentage is reset to 90. Setting the percentage here
                // re-enters this handler, but canChange is false, so only the percentage is
                // recorded.
                if (((float)numericStemming.Value / (float)meter2feet) > (BoreholeSelected.Length - BoreholeSelected.Subdrilling))
                {
                    numericStemming.Value = (decimal)(BoreholeSelected.Length - BoreholeSelected.Subdrilling) * meter2feet;
                    var result = Math.Round(numericStemming.Value / (numericLength.Value) * 100, 0);
                    doubleInputStemmingPercente.Value = result < 0 ? 0 : result > 100 ? 100 : (double)result;
                }

                // Stored back in model units, then the borehole is rebuilt and the whole form
                // reloaded from it.
                BoreholeSelected.Stemming = (float)numericStemming.Value / (float)meter2feet;

                BoreholeSelected.update();
                mount(BoreholeSelected);
                doubleInputStemmingPercente.Enabled = false;
                doubleInputStemmingPercente.Enabled = true;

                updateDataGridExplosives();
            }
            catch { }

            // Reached after the work and after any swallowed exception. The early return above
            // skips it, so a nested call never clears the outer handler's guard.
            canChange = true;
        }

        private void cbPorcentagem2_CheckedChanged(object sender, EventArgs e)
        {
            this.doubleInputStemmingPercente.Enabled = cbPorcentagem2.Checked;
        }

        /// <summary>
        /// avoidChangeStemmingType skips exactly one change event and then clears itself. Only a
        /// single borehole is updated. The combo text must exactly match a stemmingType member
        /// name, because Enum.Parse throws otherwise and nothing here catches it.
        /// </summary>
        private void comboBoxStemmingType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (avoidChangeStemmingType)
            {
                avoidChangeStemmingType = false;
                return;
            }
            if (boreholes.Count == 1)
            {
                boreholeSelected.StemType = (stemmingType)Enum.Parse(typeof(stemmingType), comboBoxStemmingType.Text);
            }
        }

        private void cbStemmingType_CheckedChanged(object sender, EventArgs e)
        {
            this.comboBoxStemmingType.Enabled = cbStemmingType.Checked;
        }
        #endregion

        /// <summary>
        /// Shades fitted rows on every paint. The row-count check stops a longer rule list from
        /// indexing past the grid.
        /// </summary>
        private void dataGridViewExplosives_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                for (int i = 0; i < tempChargeRule.Count; i++)
                {
                    if (dataGridViewExplosives.Rows.Count > i)
                    {
                        if (tempChargeRule[i].IsFit)
                            dataGridViewExplosives.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
                        else
                            dataGridViewExplosives.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.White;
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// On Enter (key value 13), jumps to the borehole whose label matches ignoring case, taking
        /// the first if several match. An unknown label puts the current borehole's label back.
        /// </summary>
        private void textBoxGeometryLabel_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                //validate if exist hole label
                if (e.KeyValue == 13)
                {
                    if (Main.getTerrain().BoreholesList.Any(x => x.Label.ToLower() == textBoxGeometryLabel.Text.ToLower()))
                        mount(Main.getTerrain().BoreholesList.First(x => x.Label.ToLower() == textBoxGeometryLabel.Text.ToLower()));
                    else
                        textBoxGeometryLabel.Text = boreholeSelected.Label;
                }
            }
            catch { }
        }

        /// <summary>
        /// Leaving the box always shows the current borehole's label again, discarding any
        /// unconfirmed text.
        /// </summary>
        private void textBoxGeometryLabel_Leave(object sender, EventArgs e)
        {
            try
            {
                textBoxGeometryLabel.Text = boreholeSelected.Label;
            }
            catch { }
        }

        private void cBoxLabel2_CheckedChanged(object sender, EventArgs e)
        {
            textBoxLabel2.Enabled = cBoxLabel2.Checked;
        }

        /// <summary>
        /// The text is always kept in textLabel2, but it is written to the borehole only while
        /// canChange is set, so filling the box from code does not push the value back to the
        /// model.
        /// </summary>
        private void textBoxLabel2_TextChanged(object sender, EventArgs e)
        {
            textLabel2 = textBoxLabel2.Text;
            if (!canChange) return;
            try
            {
                BoreholeSelected.Label2 = textLabel2;
            }
            catch { }
        }

        public void updateInputedChargeText()
        {
            // The first line is the sum of getQuantity over explosive entries, times kilo2pound,
            // in Kg or Lb. The second is accessory quantities plus booster quantities, in units.
            // Example with kilo2pound at 1 and metric on: explosives of 10 and 2.5, two
            // accessories and one booster give "12.50 Kg" and "3.00 uds".
            this.labelInputedCharge.Text = String.Format("{0:0.00}", InputedChargeList.Where(x => x.Explosive != null).Sum(x => x.getQuantity()) * (double)kilo2pound) + (isMetric ? " Kg" : " Lb") + "\n" + String.Format("{0:0.00}", (InputedChargeList.Where(x => x.GalrevelAccessory != null).Sum(x => x.Quantity) + InputedChargeList.Where(x => x.Explosive != null)?.Where(x => x.Explosive.TypeExplosive == typeOfExplosive.booster)?.Sum(x => x.Quantity))) + " uds";
        }

        private void buttonInputedChargeDetails_Click(object sender, EventArgs e)
        {
            // Shows the charge detail dialog modally with this form as owner, so it can reach this
            // form's charge list.
            new BoreholeInfoInputedCharge(this) { TopMost = true }.ShowDialog(this);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not from finalization.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
