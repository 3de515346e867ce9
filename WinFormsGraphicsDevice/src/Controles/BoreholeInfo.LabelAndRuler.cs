/*
 * Supports a borehole editing form. It works out a hole's facing angle from the crest, the
 * neighbouring rows or a line fitted through all holes, and it paints a depth ruler beside the
 * borehole panel. It also handles edits to label, comment, water column, stemming percentage,
 * packing factor, hole type and extra detonators. Single-field handlers write to BoreholeSelected,
 * while the apply button copies each checked field onto every hole in boreholes. The shared
 * canChange flag gates writes: handlers cache the control value first, then return early while
 * canChange is false, and writers clear it so value changes they cause themselves don't recurse.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Charts;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;
using Vector3 = Microsoft.Xna.Framework.Vector3;

namespace WinFormsGraphicsDevice.Controles
{
    public partial class BoreholeInfo : Form
    {
        /// <summary>
        /// Returns a plan-view bearing in the range 0 to 360, measured from +Y and turning toward
        /// +X. The angle from Y is mirrored to 360 minus itself when X is negative, so (1,0,0)
        /// gives 90 and (-1,0,0) gives 270. The source vector is chosen by the first case that
        /// applies: crest data, several borehole lines, a single hole, or a regression through one
        /// line.
        /// </summary>
        private double calculateNormalWithOutCrest(Borehole hole)
        {
            // The crest case uses BoreholeSelected's position rather than the hole parameter,
            // taking the horizontal offset from that hole to its projection on the crest.
            if (this.Main.getTerrain().CrestAndToe.Crest.Count > 1)
            {
                var projection = CrestAndToe.getCrestProjection(this.Main, BoreholeSelected.Position) - BoreholeSelected.Position;
                // Dropping Z keeps the angle a pure plan-view bearing, unaffected by height
                // differences.
                projection = new Vector3(projection.X, projection.Y, 0);
                var angle = Mathes.angleBetweenVectors(projection, Vector3.UnitY);
                if (projection.X < 0) angle = 360 - (float)angle;
                return angle;
            }
            else if (this.Main.getTerrain().BoreholesList.Select(x => x.LineNumber).Distinct().Count() > 1)
            {
                Vector3 crest = new Vector3();
                // Holes below the highest line number look at the next line. Holes on the last
                // line look at the previous one instead, because there is no next line.
                if (hole.LineNumber < this.Main.getTerrain().BoreholesList.Select(x => x.LineNumber).Max())
                {
                    var snap = Mathes.projectPointInSetOfPoints(this.Main.getTerrain().BoreholesList.Where(x => x.LineNumber == hole.LineNumber + 1).Select(x => x.Position).ToList(), hole.Position);
                    // Points from the next line's nearest point toward this hole, so it runs from
                    // the higher line number to the lower.
                    crest = hole.Position - snap;
                    crest.Normalize();
                }
                else
                {
                    var snap = Mathes.projectPointInSetOfPoints(this.Main.getTerrain().BoreholesList.Where(x => x.LineNumber == hole.LineNumber - 1).Select(x => x.Position).ToList(), hole.Position);
                    // Reversed relative to the other branch (hole toward the previous line's
                    // point), so both branches give the same direction across the rows.
                    crest = snap - hole.Position;
                    crest.Normalize();
                }
                var angle = Mathes.angleBetweenVectors(crest, Vector3.UnitY);
                if (crest.X < 0) angle = 360 - (float)angle;
                return angle;
            }
            else if (this.Main.getTerrain().BoreholesList.Count == 1)
            {
                // With only one hole there is no row or line to measure against, so its own
                // azimuth is used.
                return hole.Azimuth;
            }
            else
            {
                // Least-squares fit of y = values.X + values.Y * x through every hole; as used on
                // the next lines, values.X is the intercept and values.Y is the slope.
                var values = Mathes.RegresionMMQ2D(Main.getTerrain().BoreholesList.Select(x => x.Position).ToList());
                // First() picks the earliest hole when several share the lowest or highest Number.
                var positioni = Main.getTerrain().BoreholesList.Where(x => x.Number == Main.getTerrain().BoreholesList.Min(p => p.Number)).First().Position;
                var positionf = Main.getTerrain().BoreholesList.Where(x => x.Number == Main.getTerrain().BoreholesList.Max(p => p.Number)).First().Position;
                // Both end holes are moved onto the fitted line at their own X, with Z set to 0,
                // so the crest direction follows the regression rather than the raw positions.
                positioni = new Vector3(positioni.X, values.X + values.Y * positioni.X, 0);
                positionf = new Vector3(positionf.X, values.X + values.Y * positionf.X, 0);

                Vector3 crest = positionf - positioni;
                crest.Normalize();
                // Crossing with +Z turns the crest direction 90 degrees clockwise in plan. For
                // example, a crest of (1,0,0) gives a normal of (0,-1,0), which returns 180.
                Vector3 Normal = Vector3.Cross(crest, Vector3.UnitZ);
                var angle = Mathes.angleBetweenVectors(Normal, Vector3.UnitY);
                if (Normal.X < 0) angle = 360 - (float)angle;
                return angle;
            }
        }

        private void boreholenumber_MouseUp(object sender, MouseEventArgs e)
        {
            // Selects the whole number text on click so typing replaces it.
            this.boreholenumber.SelectionLength = this.boreholenumber.Text.Length;
        }

        private void numericbenchheight_ValueChanged(object sender, EventArgs e)
        {
        }

        private void numericz1_ValueChanged(object sender, EventArgs e)
        {
        }

        public bool isFreeCamActivate()
        {
            // The free-camera state is read directly from the checked state of buttonItem1.
            return this.buttonItem1.Checked;
        }

        private void timerWheelUpdateDatabase_Tick(object sender, EventArgs e)
        {
            // Disabling the timer first makes each enable produce a single tick. The camera radius
            // and angles are saved only while free camera is on.
            this.timerWheelUpdateDatabase.Enabled = false;
            if (isFreeCamActivate())
                DatabaseUpdate.updateBoreholeInfoRadioAngles(this.xnaBoreholeInfo1.Radio, this.xnaBoreholeInfo1.vAngle, this.xnaBoreholeInfo1.HAngle);
        }

        private void richTextBox1_TextChanged(object sender, EventArgs e)
        {
            // The text is cached before the canChange gate, so edits made while loading are still
            // kept in textComment. Any exception from the assignment is discarded.
            textComment = richTextBox1.Text;
            if (!canChange)
                return;
            try
            {
                this.BoreholeSelected.Comment = textComment;
            }
            catch { }
        }

        private void textBoxLabel_TextChanged(object sender, EventArgs e)
        {
            // Same pattern as the comment box: cache first, then write to the selected hole only
            // when changes are allowed.
            textLabel = this.textBoxLabel.Text;
            if (!canChange)
                return;
            try
            {
                this.BoreholeSelected.Label = textLabel;
            }
            catch { }
        }

        private void buttonApplyLabel_Click(object sender, EventArgs e)
        {
            // Copies every checked field onto all holes in boreholes. An exception in any section
            // abandons the remaining sections, but sections already run stay applied.
            try
            {
                if (this.cbWaterColumn.Checked)
                {
                    foreach (Borehole hole in this.boreholes)
                    {
                        // The water column is capped at the charge length (Length - Stemming). For
                        // example, a length of 10 with stemming of 3 and a request of 8 stores 7.
                        if (numericWaterColumnFloat < (hole.Length - hole.Stemming))
                            hole.WaterColumn = numericWaterColumnFloat;
                        else
                            hole.WaterColumn = (hole.Length - hole.Stemming);
                    }

                    // The water column display is refreshed once after the loop, not once per
                    // hole.
                    this.Main.WaterColumns.update();
                }

                if (this.cBoxLabel.Checked)
                {
                    foreach (Borehole hole in this.boreholes)
                    {
                        hole.Label = textBoxLabel.Text;
                    }
                } 
                if (this.cBoxLabel2.Checked)
                {
                    foreach (Borehole hole in this.boreholes)
                    {
                        hole.Label2 = textBoxLabel2.Text;
                    }
                }

                if (this.cbComments.Checked)
                {
                    foreach (Borehole hole in this.boreholes)
                    {
                        hole.Comment = richTextBox1.Text;
                    }
                }

                if (this.cbTypeOfHole.Checked)
                {
                    foreach (Borehole hole in this.boreholes)
                    {
                        // Combo indexes 0-3 map to the four types. Any other index, such as -1
                        // when nothing is selected, leaves Type unchanged, but update() still
                        // runs.
                        switch (comboBoxTypeOfHole.SelectedIndex)
                        {
                            case 0:
                                hole.Type = Borehole.typeOfBorehole.Production;
                                break;
                            case 1:
                                hole.Type = Borehole.typeOfBorehole.Buffer;
                                break;
                            case 2:
                                hole.Type = Borehole.typeOfBorehole.Contour;
                                break;
                            case 3:
                                hole.Type = Borehole.typeOfBorehole.Ghost;
                                break;
                        }
                        hole.update();
                    }
                }
            }
            catch { }
        }

        private void panelRuler_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                var graphics = e.Graphics;
                var positions = new List<Rectangle>();
                Font font = new Font("arial", 7.5f);

                // Pixels per stored unit of length, rounded to a whole number. For example, a
                // height of 300 and a length of 12 gives 25. In imperial mode this is scaled by
                // 0.3048 to get pixels per foot (7.62).
                double oneFoot = (int)Math.Round((double)panelBorehole.Size.Height / BoreholeSelected.Length, 0);
                oneFoot *= Main.getConfiguration().IsMetric ? 1 : 0.3048;
                var valueY = oneFoot;
                // Running label value in stored units; in imperial mode it is divided by 0.304804
                // for display, so the first label reads 1.
                var meter = Main.getConfiguration().IsMetric ? 1 : 0.304804;
                var xLocation = panelBorehole.Location.X - panelRuler.Location.X;
                int itern = 0;
                // Each pass draws a label (when it doesn't overlap an earlier one), a major tick,
                // a half-step minor tick and the spine segment back up one step.
                while (valueY < panelRuler.Size.Height && (valueY + Font.Height) < panelRuler.Size.Height)
                {
                    itern++;
                    if (positions.Count == 0)
                    {
                        graphics.DrawString(string.Format("{0:0}", Main.getConfiguration().IsMetric ? meter : meter / 0.304804), font, Brushes.Gray, 7, (float)valueY - font.Height / 2);
                        Rectangle position = new Rectangle(7, (int)valueY, 10, font.Height);
                        positions.Add(position);
                    }

                    else
                    {
                        Rectangle position = new Rectangle(0, (int)valueY, 10, font.Height);
                        int width = 0;
                        // Single-digit labels (below 10 m, or below 10 ft expressed in metres) are
                        // indented 7 px so they sit right-aligned with two-digit ones.
                        if (meter < (Main.getConfiguration().IsMetric ? 10 : 3.048037)) width = 7;

                        // A label is skipped if its 10-px-wide box intersects an already drawn
                        // label, which stops text piling up when steps are only a few pixels
                        // apart.
                        if (!positions.Any(x => (x.IntersectsWith(position))))
                        {
                            positions.Add(position);
                            graphics.DrawString(string.Format("{0:0}", Main.getConfiguration().IsMetric ? meter : meter / 0.304804), font, Brushes.Gray, width, (float)valueY - font.Height / 2);
                        }
                    }

                    graphics.DrawLine(Pens.Gray, xLocation - 7, (float)valueY, xLocation - 3, (float)valueY);
                    // The minor tick is half a step above the major tick. In imperial mode a step
                    // is 4 feet while only the first label exists and 5 feet after that.
                    graphics.DrawLine(Pens.Gray, xLocation - 5, (float)(valueY - (Main.getConfiguration().IsMetric ? oneFoot : ((positions.Count == 1 ? 4 : 5) * oneFoot)) / 2), xLocation - 3, (float)(valueY - (Main.getConfiguration().IsMetric ? oneFoot : ((positions.Count == 1 ? 4 : 5) * oneFoot)) / 2));

                    graphics.DrawLine(Pens.Gray, xLocation - 3, (float)valueY, xLocation - 3, (float)(valueY - (Main.getConfiguration().IsMetric ? oneFoot : ((positions.Count == 1 ? 4 : 5) * oneFoot))));

                    valueY += Main.getConfiguration().IsMetric ? oneFoot : (5 * oneFoot);
                    // In imperial mode the first increment is 4 feet, so labels read 1, 5, 10, 15
                    // and so on.
                    meter += Main.getConfiguration().IsMetric ? 1 : ((positions.Count == 1 ? 4 : 5) * 0.304804);
                    // When the next step would leave the panel, the spine is closed from the
                    // bottom of the borehole panel up by the remaining distance. A half tick is
                    // added only if that remainder is longer than half a step.
                    if (valueY >= panelRuler.Size.Height || (valueY + Font.Height) >= panelRuler.Size.Height)
                    {
                        var lastStep = panelBorehole.Size.Height - valueY + (Main.getConfiguration().IsMetric ? oneFoot : ((positions.Count == 1 ? 4 : 5) * oneFoot));
                        graphics.DrawLine(Pens.Gray, xLocation - 3, panelBorehole.Size.Height, xLocation - 3, panelBorehole.Size.Height - (float)lastStep);

                        if (lastStep > (Main.getConfiguration().IsMetric ? oneFoot : ((positions.Count == 1 ? 4 : 5) * oneFoot)) / 2)
                            graphics.DrawLine(Pens.Gray, xLocation - 5, (float)(valueY - (oneFoot / 2)), xLocation - 3, (float)(valueY - (Main.getConfiguration().IsMetric ? oneFoot : ((positions.Count == 1 ? 4 : 5) * oneFoot)) / 2));
                    }

                    // The cap ends the loop after 101 passes. This matters when the scale rounds
                    // to 0, for example a height of 100 against a length of 300, because then
                    // valueY never grows.
                    if (itern > 100) break;
                }
            }
            catch { }
        }

        private void numericWaterColumn_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The control shows display units; dividing by meter2feet gives the stored value.
                // It is cached before the gate so the apply button can use it.
                numericWaterColumnFloat = (float)numericWaterColumn.Value / (float)meter2feet;
                if (!canChange)
                    return;
                canChange = false;
                // The value is clamped to Length - Stemming. Setting Value re-enters this handler,
                // but with canChange false that call only refreshes the cached value.
                if (((float)numericWaterColumn.Value / (float)meter2feet) > (BoreholeSelected.Length - BoreholeSelected.Stemming))
                    numericWaterColumn.Value = (decimal)(BoreholeSelected.Length - BoreholeSelected.Stemming) * meter2feet;
                this.BoreholeSelected.WaterColumn = (float)numericWaterColumn.Value / (float)meter2feet;
                this.numericWaterColumn.Enabled = false;
                this.numericWaterColumn.Enabled = true;
                this.Main.WaterColumns.update();
                canChange = true;
            }
            catch { }
        }

        private void cbTypeOfHole_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Turning the checkbox on with no type chosen defaults the combo to index 0
                // (Production).
                this.comboBoxTypeOfHole.Enabled = this.cbTypeOfHole.CheckState == CheckState.Checked;
                if (comboBoxTypeOfHole.Text == "")
                    this.comboBoxTypeOfHole.SelectedIndex = 0;
            }
            catch { }
        }

        private void cbWaterColumn_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.numericWaterColumn.Enabled = this.cbWaterColumn.CheckState == CheckState.Checked;
                // When the box is unticked, the control shows the selection's average water column
                // in display units, clamped to the control's Minimum and Maximum. An empty
                // selection throws, and the exception is discarded.
                if (!this.numericWaterColumn.Enabled)
                    this.numericWaterColumn.Value = (decimal)boreholes.Average(x => x.WaterColumn * (float)meter2feet) <= numericWaterColumn.Maximum ? (decimal)boreholes.Average(x => x.WaterColumn * (float)meter2feet) >= numericWaterColumn.Minimum ? (decimal)boreholes.Average(x => x.WaterColumn * (float)meter2feet) : numericWaterColumn.Minimum : numericWaterColumn.Maximum;
            }
            catch { }
        }

        private void xnaBoreholeInfo1_MouseEnter(object sender, EventArgs e)
        {
            // Focusing the render control on hover sends mouse-wheel and key input to it without a
            // click.
            xnaBoreholeInfo1.Focus();
        }

        private void cbPorcentagem_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.numericPorcentagem.Enabled = this.cbPorcentagem.CheckState == CheckState.Checked;
                if (!this.numericPorcentagem.Enabled)
                {
                    // Stemming is shown as a whole percentage of length, for example 2.5 of 10
                    // gives 25, clamped to 0-100. A zero length throws a decimal divide-by-zero,
                    // which is swallowed.
                    var percentage = Math.Round((numericStemming.Value / numericLength.Value) * 100, 0);
                    this.numericPorcentagem.Value = percentage < 0 ? 0 : percentage > 100 ? 100 : percentage;
                }
                // Percentage and absolute stemming are exclusive, so enabling one unticks the
                // other.
                if (cbPorcentagem.Checked)
                    cbStemming.Checked = false;
            }
            catch { }
        }

        private void numericPorcentagem_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                this.numericStemmingPorcentagem = (float)numericPorcentagem.Value;
                if (!canChange)
                    return;
                canChange = false;
                if (!cbPorcentagem.Checked)
                {
                    // The percentage is turned into an absolute stemming value rounded to 2
                    // decimals. For example, 30% of 12 gives 3.60.
                    this.numericStemming.Value = Math.Round(((numericPorcentagem.Value * numericLength.Value) / 100), 2);
                    this.numericStemmingPorcentagem = (float)numericPorcentagem.Value;
                }
                // Stemming may not exceed Length - Subdrilling. When it is clamped, the percentage
                // control is recomputed to match.
                if (((float)this.numericStemming.Value / (float)meter2feet) > BoreholeSelected.Length - BoreholeSelected.Subdrilling)
                {
                    this.numericStemming.Value = (decimal)(BoreholeSelected.Length - BoreholeSelected.Subdrilling) * meter2feet;
                    var percentage = Math.Round((numericStemming.Value / numericLength.Value) * 100, 0);
                    this.numericPorcentagem.Value = percentage < 0 ? 0 : percentage > 100 ? 100 : percentage;
                }
                BoreholeSelected.Stemming = (float)numericStemming.Value / (float)meter2feet;
                BoreholeSelected.update();
                // After the new stemming is stored and the hole recomputed, mount reloads the form
                // from the hole.
                mount(BoreholeSelected);
                this.numericPorcentagem.Enabled = false;
                this.numericPorcentagem.Enabled = true;
            }
            catch { }
            // Reset outside the try so that an exception after canChange was cleared doesn't leave
            // every later write blocked.
            canChange = true;
        }

        private void dataGridViewExplosives_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Grid data errors are reported in a dialog; no other handling is done here.
            System.Windows.Forms.MessageBox.Show("Problems with the data!\n" +
                      "Report to support@blastsoft.example.", "Message",
                     System.Windows.Forms.MessageBoxButtons.OK,
                      System.Windows.Forms.MessageBoxIcon.Asterisk);
        }

        private void numericUpDownPackingFactor_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // With several holes, the value is written to every hole even while canChange is
                // false, so it is applied during loading too.
                if (boreholes.Count > 1)
                {
                    foreach (var item in boreholes)
                    {
                        item.Crushing = (double)numericUpDownPackingFactor.Value;
                    }
                    this.panelRuler.Refresh();
                    this.panelBorehole.Refresh();
                }
                if (!canChange)
                    return;
                canChange = false;
                // The selected hole is then updated under the canChange guard, and the explosive
                // grid refresh is scheduled.
                BoreholeSelected.Crushing = (double)numericUpDownPackingFactor.Value;
                this.panelRuler.Refresh();
                this.panelBorehole.Refresh();
                updateDataGridExplosiveTimer();
                canChange = true;
            }
            catch { }
        }

        private void CBIdealBurden_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.numericidealburden.Enabled = this.CBIdealBurden.CheckState == CheckState.Checked;
                // Shows the average ideal burden in display units, capped only at Maximum.
                if (!this.numericidealburden.Enabled)
                    this.numericidealburden.Value = boreholes.Average(x => x.IdealBurden * meter2feet) <= numericidealburden.Maximum ? boreholes.Average(x => x.IdealBurden * meter2feet) : numericidealburden.Maximum;
            }
            catch { }
        }

        private void CBTolerance_CheckedChanged(object sender, EventArgs e)
        {
            this.numerictollerance.Enabled = this.CBTolerance.CheckState == CheckState.Checked;
        }

        private void CBInterval_CheckedChanged(object sender, EventArgs e)
        {
            this.numericview.Enabled = this.CBInterval.CheckState == CheckState.Checked;
        }

        private void checkBoxGraph_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!canChange)
                    return;
                // The graph flag follows the checkbox only when user edits are allowed.
                this.showGraph = this.checkBoxGraph.Checked;
            }
            catch { }
        }

        private void buttonDeleteExtraDetonators_Click(object sender, EventArgs e)
        {
            // A single hole clears its own list; a multi-hole selection clears the shared
            // extraDetonators list instead. Either way the timing grid is rebuilt afterwards.
            if (boreholes.Count == 1)
                BoreholeSelected.ExtraDetonators = new List<ExtraDetonator>();
            else
                extraDetonators = new List<ExtraDetonator>();
            prepareDatagridViewTiming();
        }

        private void buttonAddExtraDetonators_Click(object sender, EventArgs e)
        {
            try
            {
                // The toggle only shows a 3-second prompt when it is switched on.
                if (buttonAddExtraDetonators.Checked)
                    ToastNotification.Show(this, "Place your detonator on the borehole...", null, 3000, eToastGlowColor.None);
            }
            catch { }
        }
    }
}
