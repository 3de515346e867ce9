/*
 * Lets the user assign detonators to a borehole's timing rows and then apply them to one or more
 * boreholes. The grid dataGridViewTiming holds row labels in column 0 ("Hole" for row 0, then
 * "Deck…" and "Extra…" rows) and detonator names in column 1, and each name is looked up in
 * Main.AllDetonators. updateDataGridViewTiming runs after every committed cell edit. It changes
 * only BoreholeSelected, or the form-level extraDetonators list when several boreholes are open.
 * buttonApplyTiming_Click copies the grid to every borehole in boreholes, rescales extra detonator
 * positions and chains electronic delay times from the deck options. The remaining handlers switch
 * tabs, open the charge-rule save dialog and jump to another borehole by the number typed in
 * boreholenumber.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;

namespace WinFormsGraphicsDevice.Controles
{
    public partial class BoreholeInfo : Form
    {
        /// <summary>
        /// Stores the radio button's checked state in showCriticalStrait, which other code of the
        /// form reads.
        /// </summary>
        private void radioButtonStrait_CheckedChanged(object sender, EventArgs e)
        {
            this.showCriticalStrait = radioButtonStrait.Checked;
        }

        #region AreaChargeRules

        #region Timings


        /**
         * update a tabela de timmings e de detonadores!
         *
         **/
        private void updateDataGridViewTiming()
        {
            try
            {
                // Row 0 is the in-hole row. A null cell clears the in-hole detonator and sets
                // DetonatingTime to -1, while an empty string clears only the detonator and keeps
                // the time. A name not found in Main.AllDetonators leaves the current detonator as
                // it was.
                if (dataGridViewTiming[1, 0].Value != null)
                {
                    if (dataGridViewTiming[1, 0].Value.ToString() != "")
                    {
                        if (Main.AllDetonators.Any(x => x.Name == dataGridViewTiming[1, 0].Value.ToString()))
                        {
                            this.BoreholeSelected.InholeDetonator = Main.AllDetonators.First(x => x.Name == dataGridViewTiming[1, 0].Value.ToString()).getCopy();
                            if (this.BoreholeSelected.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic)
                            {
                                // An electronic in-hole detonator takes the borehole's
                                // DetonatingTime. A value of -1 is turned into 0 on both the
                                // detonator and the borehole, so a borehole at -1 ends with both
                                // at 0.
                                this.BoreholeSelected.InholeDetonator.TimeInhole = this.BoreholeSelected.DetonatingTime;
                                if (this.BoreholeSelected.InholeDetonator.TimeInhole == -1)
                                {
                                    this.BoreholeSelected.InholeDetonator.TimeInhole = 0;
                                    this.BoreholeSelected.DetonatingTime = 0;
                                }
                            }
                        }
                    }
                    else
                    {
                        this.BoreholeSelected.InholeDetonator = null;
                    }
                }
                else
                {
                    this.BoreholeSelected.InholeDetonator = null;
                    this.BoreholeSelected.DetonatingTime = -1;
                }

                // Deck rows are matched to Deck[i - 1] by row position, so they must follow row 0
                // directly and in deck order. The Count >= i test keeps i - 1 inside the list.
                // First throws when a name is not in AllDetonators, and the outer catch then skips
                // the rest of the method.
                for (int i = 1; i < dataGridViewTiming.Rows.Count; i++)
                {
                    if (dataGridViewTiming[0, i].Value.ToString().Substring(0, 4) == "Deck")
                    {
                        if (this.BoreholeSelected.Deck.Count >= i && dataGridViewTiming[1, i].Value != null)
                        {
                            this.BoreholeSelected.Deck[i - 1].Detonator = Main.AllDetonators.First(x => x.Name == dataGridViewTiming[1, i].Value.ToString()).getCopy();
                            if (this.BoreholeSelected.Deck[i - 1].Detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic)
                            {
                                // A negative deck time is clamped to 0 and written back to the
                                // deck, so the deck and its detonator hold the same value; for
                                // example, -1 becomes 0 on both.
                                this.BoreholeSelected.Deck[i - 1].Detonator.TimeInhole = Math.Max(this.BoreholeSelected.Deck[i - 1].detonatingTime, 0);
                                this.BoreholeSelected.Deck[i - 1].detonatingTime = this.BoreholeSelected.Deck[i - 1].Detonator.TimeInhole;
                            }
                        }
                    }
                }
                // Runs after the in-hole and deck assignments and before the extra rows are
                // processed.
                Main.FindDetonatingTimes.TryFindTimes();
                // The scan restarts after each removal, because removing a grid row shifts the row
                // indices. It stops after a full pass removes nothing. mounts and
                // auxiliarEXTRMount count the Extra rows seen so far, so the nth Extra row pairs
                // with the nth extra detonator.
                bool remove = true;
                while (remove)
                {
                    //remove if needed
                    int auxiliarEXTRMount = 0;
                    remove = false;
                    int mounts = 0;
                    for (int i = 0; i < dataGridViewTiming.Rows.Count; i++)
                    {
                        // Only rows whose label begins with "Extra" are processed here; the "Hole"
                        // row is excluded before the prefix test.
                        if (dataGridViewTiming[0, i].Value.ToString() != "Hole" && dataGridViewTiming[0, i].Value.ToString().Substring(0, 5) == "Extra")
                        {
                            // A cleared Extra cell removes both the grid row and the matching
                            // extra detonator. With one borehole open it is removed from
                            // BoreholeSelected.ExtraDetonators; otherwise it is removed from the
                            // form's extraDetonators list shared by all boreholes.
                            if (dataGridViewTiming[1, i].Value == null)
                            {
                                //extra detonator is null. need to remove
                                if (this.boreholes.Count == 1)
                                {
                                    //remove the extra detonator
                                    this.BoreholeSelected.ExtraDetonators.RemoveAt(auxiliarEXTRMount);
                                    this.dataGridViewTiming.Rows.RemoveAt(i);
                                    remove = true;
                                    break;
                                }
                                else
                                {
                                    this.extraDetonators.RemoveAt(auxiliarEXTRMount);
                                    this.dataGridViewTiming.Rows.RemoveAt(i);
                                    remove = true;
                                    break;
                                }
                            }

                            // With a single borehole, the extra detonator is replaced and, if
                            // electronic, keeps its previous in-hole time clamped at 0. With
                            // several boreholes the shared list is updated instead, and the old
                            // time is carried over only when it was nonzero.
                            if (this.boreholes.Count == 1)
                            {
                                if (this.BoreholeSelected.ExtraDetonators.Count > mounts)
                                {
                                    var previousTime = BoreholeSelected.ExtraDetonators[mounts].detonator.TimeInhole;
                                    this.BoreholeSelected.ExtraDetonators[mounts].detonator = Main.AllDetonators.First(x => x.Name == dataGridViewTiming[1, i].Value.ToString()).getCopy();
                                    //set time
                                    if (this.BoreholeSelected.ExtraDetonators[mounts].detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic)
                                    {
                                        this.BoreholeSelected.ExtraDetonators[mounts].detonator.TimeInhole = Math.Max(previousTime, 0);
                                    }
                                }
                            }
                            else
                            {
                                if (this.extraDetonators.Count > mounts)
                                {
                                    var previousTime = extraDetonators.Count != 0 ? extraDetonators[mounts].detonator.TimeInhole : 0;
                                    this.extraDetonators[mounts].detonator = Main.AllDetonators.First(x => x.Name == dataGridViewTiming[1, i].Value.ToString()).getCopy();
                                    //set time
                                    if (previousTime != 0)
                                    {
                                        if (this.extraDetonators[mounts].detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic)
                                        {
                                            this.extraDetonators[mounts].detonator.TimeInhole = Math.Max(previousTime, 0);
                                        }
                                    }
                                }
                            }
                            mounts++;
                            auxiliarEXTRMount++;
                        }
                    }
                }
                // Redraws the timing panel so it shows the detonators just assigned.
                panelTiming.Refresh();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Commits the edit as soon as the cell becomes dirty, so a newly chosen value is already
        /// in the cell's Value when updateDataGridViewTiming reads it. Without this, the value
        /// would arrive only after the cell loses focus.
        /// </summary>
        private void dataGridViewTiming_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            //verifica se está muda
            try
            {
                if (this.dataGridViewTiming.IsCurrentCellDirty)
                {
                    this.dataGridViewTiming.CommitEdit(System.Windows.Forms.DataGridViewDataErrorContexts.Commit);
                    updateDataGridViewTiming();
                }
            }
            catch { }
        }

        /// <summary>
        /// Applies the grid to every borehole in boreholes. For each one it sets the in-hole
        /// detonator, rebuilds the extra detonators at positions scaled to that borehole's
        /// geometry, assigns deck detonators with chained electronic delays, sets extra times and
        /// renumbers extra positions.
        /// </summary>
        private void buttonApplyTiming_Click(object sender, EventArgs e)
        {
            try
            {
                // Deck detonators are collected once, in row order; decksAuxiliar[k] is later
                // assigned to Deck[k] of each borehole.
                var decksAuxiliar = new List<Detonator>();
                for (int i = 1; i < dataGridViewTiming.Rows.Count; i++)
                {
                    if (dataGridViewTiming[0, i].Value.ToString().Substring(0, 4) == "Deck")
                    {
                        decksAuxiliar.Add(Main.AllDetonators.First(x => x.Name == dataGridViewTiming[1, i].Value.ToString()).getCopy());
                    }
                }

                // electronicTime is the step between successive electronic deck delays.
                // electronicInnerTime is the offset added for extra detonators.
                var electronicTime = Main.getDeckOptions().deckElectronicTime;
                var electronicInnerTime = Main.getDeckOptions().deckElectronicInnerTime;

                foreach (var borehole in this.boreholes)
                {
                    //inhole
                    if (dataGridViewTiming[1, 0].Value != null)
                    {
                        if (dataGridViewTiming[1, 0].Value.ToString() != "")
                        {
                            // An electronic in-hole detonator gets surface time 0 and the
                            // borehole's DetonatingTime as its in-hole time, or 0 when that time
                            // is negative.
                            borehole.InholeDetonator = Main.AllDetonators.First(x => x.Name == dataGridViewTiming[1, 0].Value.ToString()).getCopy();
                            if (borehole.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic)
                            {
                                borehole.InholeDetonator.TimeSurface = 0;
                                borehole.InholeDetonator.TimeInhole = borehole.DetonatingTime >= 0 ? borehole.DetonatingTime : 0;

                            }
                        }
                        else
                        {
                            // An empty or null in-hole cell clears the detonator only when there
                            // are no extra detonators. A null cell also resets DetonatingTime to
                            // -1.
                            if (this.extraDetonators.Count == 0)
                            {
                                borehole.InholeDetonator = null;
                            }
                        }
                    }
                    else
                    {
                        if (this.extraDetonators.Count == 0)
                        {
                            borehole.InholeDetonator = null;
                            borehole.DetonatingTime = -1;
                        }
                    }

                    // Each borehole's extra detonators are rebuilt from scratch out of the shared
                    // extraDetonators list.
                    borehole.ExtraDetonators = new List<ExtraDetonator>();
                    for (int i = 0; i < this.extraDetonators.Count; i++)
                    {
                        // Converts the stored fraction into a pixel depth on panelTiming, where
                        // 0.9 of the panel height spans the whole borehole; for example, 0.5 on a
                        // 400 px panel gives round(0.5 × 0.9 × 400) = 180. getExtraPosition maps
                        // that pixel depth to a deck index, or to -1.
                        var xPosition = (int)Math.Round(extraDetonators[i].positionInsidePercent * 0.9 * (this.panelTiming.Size.Height), 0);
                        int positionExtra = getExtraPosition(xPosition);
                        var positionExtraFixed = positionExtra;
                        // At -1, the relative depth inside the selected borehole's zone below
                        // stemming is reproduced in the target borehole. Precedence makes Stemming
                        // / Length * 0.9 * H the stemming in pixels. Example: Length 10, Stemming
                        // 2, last DecksAux position 8 and a 400 px panel give 72 px; xPosition 180
                        // gives 108 / 216 = 0.5. For a target with Length 12, Stemming 3 and last
                        // deck at 9, the result is 3 + 6 × 0.5 = 6, so positionInsidePercent is
                        // 0.5.
                        if (positionExtra == -1)
                        {
                            //away from holes
                            borehole.ExtraDetonators.Add(this.extraDetonators[i].getCopy());

                            if (borehole.DecksAux.Count > 0 && BoreholeSelected.DecksAux.Count > 0)
                            { //to create a false position for borehole in file when all zones are verified
                                double calculatePosition = (xPosition - BoreholeSelected.Stemming / BoreholeSelected.Length * 0.9 * (this.panelTiming.Size.Height));
                                calculatePosition /= (((BoreholeSelected.DecksAux.Last().position - BoreholeSelected.Stemming) / BoreholeSelected.Length) * 0.9 * (this.panelTiming.Size.Height));

                                double zoneLenght = borehole.DecksAux.Last().position - borehole.Stemming;
                                zoneLenght = zoneLenght * calculatePosition;
                                double finalPosition = borehole.Stemming + zoneLenght;

                                borehole.ExtraDetonators.Last().positionInsidePercent = finalPosition / borehole.Length;
                            }
                            else
                            {
                                // Used when either borehole has no DecksAux. The target zone runs
                                // from stemming to the full length, and the selected zone also
                                // uses the full length when it has no decks.
                                double calculatePosition = (xPosition - BoreholeSelected.Stemming / BoreholeSelected.Length * 0.9 * (this.panelTiming.Size.Height));
                                calculatePosition /= (((BoreholeSelected.DecksAux.Count == 0? BoreholeSelected.Length - BoreholeSelected.Stemming : BoreholeSelected.DecksAux.Last().position - BoreholeSelected.Stemming) / BoreholeSelected.Length) * 0.9 * (this.panelTiming.Size.Height));

                                double zoneLenght = borehole.Length - borehole.Stemming;
                                zoneLenght = zoneLenght * calculatePosition;
                                double finalPosition = borehole.Stemming + zoneLenght;

                                borehole.ExtraDetonators.Last().positionInsidePercent = finalPosition / borehole.Length;
                            }
                        }
                        else
                        {

                            // The index from getExtraPosition is converted here to count from the
                            // other end of DecksAux. The unconverted value is kept in
                            // positionExtraFixed.
                            positionExtra = BoreholeSelected.DecksAux.Count - 1 - positionExtra;
                            if (positionExtra < borehole.Deck.Count && positionExtra < borehole.DecksAux.Count)
                            {
                                try
                                {
                                    // The difference in DecksAux counts aligns deck indices with a
                                    // target that has fewer decks. For example, with 3 decks in
                                    // the selected borehole and 2 in the target, index 2 becomes
                                    // 1, and index 0 becomes -1, which gives no extra detonator
                                    // for that borehole.
                                    var correction = BoreholeSelected.DecksAux.Count - borehole.DecksAux.Count;
                                    positionExtraFixed = positionExtraFixed - correction;

                                    if (positionExtraFixed >= 0)
                                    {
                                        //se for diferente de -1 entao
                                        borehole.ExtraDetonators.Add(this.extraDetonators[i].getCopy());
                                        // Measures how far the extra sits below the end (position
                                        // + length) of the matched deck, as a fraction of the gap
                                        // up to DecksAux[k - 1].position. For k = 0 the gap runs
                                        // to the borehole length. The same fraction of the
                                        // target's corresponding gap then gives the final
                                        // position.
                                        var calculatePosition = (xPosition - ((BoreholeSelected.DecksAux[positionExtraFixed + correction].position + BoreholeSelected.DecksAux[positionExtraFixed + correction].length) / BoreholeSelected.Length) * 0.9 * (this.panelTiming.Size.Height));
                                        if (positionExtraFixed + correction == 0)
                                        {
                                            calculatePosition /= ((BoreholeSelected.Length - BoreholeSelected.DecksAux[positionExtraFixed + correction].position - BoreholeSelected.DecksAux[positionExtraFixed + correction].length) / BoreholeSelected.Length) * 0.9 * (this.panelTiming.Size.Height);
                                        }
                                        else
                                        {
                                            calculatePosition /= ((BoreholeSelected.DecksAux[positionExtraFixed - 1 + correction].position - BoreholeSelected.DecksAux[positionExtraFixed + correction].position - BoreholeSelected.DecksAux[positionExtraFixed + correction].length) / BoreholeSelected.Length) * 0.9 * (this.panelTiming.Size.Height);
                                        }

                                        double zoneLenght = 0;
                                        double finalPosition = 0;
                                        if (positionExtraFixed == 0)
                                        {
                                            zoneLenght = borehole.Length - borehole.DecksAux[positionExtraFixed].position - borehole.DecksAux[positionExtraFixed].length;
                                            zoneLenght = zoneLenght * calculatePosition;
                                        }
                                        else
                                        {
                                            zoneLenght = borehole.DecksAux[positionExtraFixed - 1].position - borehole.DecksAux[positionExtraFixed].position - borehole.DecksAux[positionExtraFixed].length;

                                            zoneLenght = zoneLenght * calculatePosition;
                                        }

                                        finalPosition = borehole.DecksAux[positionExtraFixed].position + borehole.DecksAux[positionExtraFixed].length + zoneLenght;

                                        borehole.ExtraDetonators.Last().positionInsidePercent = finalPosition / borehole.Length;
                                    }
                                }
                                catch
                                {
                                    // On an exception during the calculation, the last entry of
                                    // the borehole's extra list is removed.
                                    borehole.ExtraDetonators.RemoveAt(borehole.ExtraDetonators.Count - 1);
                                }

                            }
                        }
                    }

                    // Electronic deck delays chain from the borehole time. For example,
                    // DetonatingTime 100 and electronicTime 25 give 125, 150 and 175. Only
                    // electronic decks advance the step, and only when DetonatingTime is not
                    // negative.
                    double previousDelayTime = borehole.DetonatingTime + electronicTime;
                    for (int i = 0; i < borehole.Deck.Count; i++)
                    {
                        // Decks beyond the count of DecksAux or decksAuxiliar keep their current
                        // detonator.
                        if (i < borehole.DecksAux.Count && i < decksAuxiliar.Count)
                        {
                            //deck
                            borehole.Deck[i].Detonator = decksAuxiliar[i].getCopy();
                            if (borehole.Deck[i].Detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic && borehole.DetonatingTime >= 0)
                            {
                                borehole.Deck[i].Detonator.TimeInhole = previousDelayTime;
                                previousDelayTime += electronicTime;
                            }
                        }
                    }

                    //inhole
                    if (borehole.InholeDetonator != null)
                    {
                        // With an electronic in-hole detonator, each extra outside any deck gets
                        // DetonatingTime + electronicInnerTime. An extra inside a deck gets that
                        // deck's detonatingTime + electronicInnerTime. The lookup passes the
                        // target borehole and a depth in its own length units.
                        if (borehole.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic)
                        {
                            // moveIndex is the position of the first extra with a non-negative
                            // position. When this borehole's DecksAux count differs from the
                            // selected borehole's, every non-negative position is shifted down by
                            // it, so positions 2 and 3 become 0 and 1.
                            bool hadSameZone = false;
                            int moveIndex = 0;
                            if (borehole.ExtraDetonators.Any(x => x.position >= 0))
                            {
                                hadSameZone = true;
                                moveIndex = borehole.ExtraDetonators.Where(x => x.position >= 0).First().position;
                            }

                            for (int i = 0; i < borehole.ExtraDetonators.Count; i++)
                            {
                                //extra
                                int positionExtra = getExtraPosition(borehole.ExtraDetonators[i].positionInsidePercent * borehole.Length, borehole);

                                if (positionExtra == -1)
                                {
                                    borehole.ExtraDetonators[i].detonator.TimeInhole = borehole.DetonatingTime + electronicInnerTime;
                                }
                                else
                                {
                                    positionExtra = borehole.DecksAux.Count - 1 - positionExtra;
                                    if (positionExtra < borehole.Deck.Count && positionExtra >= 0)
                                    {
                                        borehole.ExtraDetonators[i].detonator.TimeInhole = borehole.Deck[positionExtra].detonatingTime + electronicInnerTime;
                                    }
                                }

                                if (borehole.ExtraDetonators[i].position >= 0 & hadSameZone && borehole.DecksAux.Count != boreholeSelected.DecksAux.Count)
                                {
                                    borehole.ExtraDetonators[i].position -= moveIndex;
                                }

                            }
                        }
                        else
                        {
                            // The same position shift is applied without changing times when the
                            // in-hole detonator is not electronic.
                            int moveIndex = 0;
                            if (borehole.ExtraDetonators.Any(x => x.position >= 0))
                            {
                                moveIndex = borehole.ExtraDetonators.Where(x => x.position >= 0).First().position;
                            }

                            for (int i = 0; i < borehole.ExtraDetonators.Count; i++)
                            {
                                if (borehole.ExtraDetonators[i].position >= 0 && borehole.DecksAux.Count != boreholeSelected.DecksAux.Count)
                                {
                                    borehole.ExtraDetonators[i].position -= moveIndex;
                                }
                            }
                        }
                    }
                }
                panelTiming.Refresh();
                // On both success and failure, timing is recomputed and a 3000 ms toast reports
                // the result. In the failure case, boreholes processed before the exception keep
                // their changes.
                Main.FindDetonatingTimes.TryFindTimes();
                ToastNotification.Show(this, "Changes applied...", null, 3000, eToastGlowColor.None);
            }
            catch (Exception)
            {
                panelTiming.Refresh();
                Main.FindDetonatingTimes.TryFindTimes();
                ToastNotification.Show(this, "Changes could not be applied...", null, 3000, eToastGlowColor.None);
                
            }
        }
        #endregion
        #endregion



        /// <summary>
        /// Does nothing when tabControl1 is null.
        /// </summary>
        public void setTabpage(int index)
        {
            this.tabControl1?.SelectTab(index);
        }

        /// <summary>
        /// At least one rule must exist in tempChargeRule; otherwise a toast is shown on Main. The
        /// save dialog opens modal and top-most, and the using block disposes it after it closes.
        /// </summary>
        private void buttonSaveChargeRule_Click(object sender, EventArgs e)
        {
            if (tempChargeRule.Count == 0)
            {
                ToastNotification.Show(this.Main, "You need to create a rule...", null, 3000, eToastGlowColor.None);
                return;
            }
            
            using (var form = new WinFormsGraphicsDevice.Controles.saveChargeRule(tempChargeRule, this.Main) { TopMost = true }) form.ShowDialog(this);
        }

        /// <summary>
        /// Key value 13 is Enter; Handled and SuppressKeyPress stop the key from reaching the text
        /// box. The text is parsed as a double and truncated to int, with values below 1 raised to
        /// 1, so "3.7" gives 3 and "-2" gives 1. A number with no matching borehole restores the
        /// text to BoreholeSelected.Number.
        /// </summary>
        private void boreholenumber_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;

                double number;
                if (double.TryParse(boreholenumber.Text, out number))
                {
                    if ((int)number < 1)
                        number = 1;

                    if (Main.getTerrain().BoreholesList.Any(x => x.Number == (int)number))
                        this.mount(Main.getTerrain().BoreholesList.First(x => x.Number == (int)number));
                    else
                        boreholenumber.Text = BoreholeSelected.Number.ToString();

                }
                else
                {
                    boreholenumber.Text = BoreholeSelected.Number.ToString();
                }


                // Sets the selection length to the full text length after the lookup.
                boreholenumber.SelectionLength = boreholenumber.Text.Length;

            }
        }
        /// <summary>
        /// Runs the same number lookup as the Enter key handler when focus leaves the box, and
        /// ignores any exception.
        /// </summary>
        private void boreholenumber_Leave(object sender, EventArgs e)
        {
            try
            {
                double number;
                if (double.TryParse(boreholenumber.Text, out number))
                {
                    if ((int)number < 1)
                        number = 1;

                    if (Main.getTerrain().BoreholesList.Any(x => x.Number == (int)number))
                        this.mount(Main.getTerrain().BoreholesList.First(x => x.Number == (int)number));
                    else
                        boreholenumber.Text = BoreholeSelected.Number.ToString();

                }
                else
                {
                    boreholenumber.Text = BoreholeSelected.Number.ToString();
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Runs the same number lookup on every mouse press in the box. Unlike the Leave handler,
        /// it does not catch exceptions.
        /// </summary>
        private void boreholenumber_MouseDown(object sender, MouseEventArgs e)
        {

            double number;
            if (double.TryParse(boreholenumber.Text, out number))
            {
                if ((int)number < 1)
                    number = 1;

                if (Main.getTerrain().BoreholesList.Any(x => x.Number == (int)number))
                    this.mount(Main.getTerrain().BoreholesList.First(x => x.Number == (int)number));
                else
                    boreholenumber.Text = BoreholeSelected.Number.ToString();

            }
            else
            {
                boreholenumber.Text = BoreholeSelected.Number.ToString();
            }


            boreholenumber.SelectionLength = boreholenumber.Text.Length;

        }
    }
}
