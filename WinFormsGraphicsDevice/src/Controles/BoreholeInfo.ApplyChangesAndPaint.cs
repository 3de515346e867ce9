/*
 * Applies the values edited on the borehole information form to one or many selected boreholes,
 * and draws the charge column of the selected borehole. The check-box handlers decide which
 * attributes are editable: an unchecked box locks its numeric control and resets it to the average
 * over all selected boreholes. buttonApply_Click runs applyChangesButton, which writes only the
 * checked attributes into each borehole and then refreshes the lines of boreholes. The canChange
 * flag blocks handlers from re-entering while mount or value setters fire more events.
 * panelBorehole_Paint reads the shared tempChargeRule list and the numeric controls to lay out
 * stemming, bulk, cartridge and booster segments to scale.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using System.Management;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;
using Vector3 = Microsoft.Xna.Framework.Vector3;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// Form that shows the information from the borehole.
    /// </summary>
    public partial class BoreholeInfo: Form
    {
        /// <summary>
        /// Open button to calculate the length from the borehole.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">Argument.</param>
        private void buttonAdjustButtom_Click(Object sender, EventArgs e)
        {
            // Any exception is caught below, so execution still reaches the reset of canChange at
            // the end and the form is not left locked.
            try
            {
                // With one borehole the button acts at once on that hole; with several it only
                // toggles a mode that applyChangesButton reads later.
                if (this.boreholes.Count == 1)
                {
                    if (!this.canChange)
                        return;

                    // Cleared before mount runs so that value-changed handlers raised while the
                    // controls are refilled return early instead of editing the hole again.
                    this.canChange = false;

                    // Index 0 of comboBoxLayers means the bench; every later index maps to terrain
                    // layer index minus one.
                    if (this.comboBoxLayers.SelectedIndex == 0)
                    {
                        this.BoreholeSelected.updateToBench();
                        this.mount(this.BoreholeSelected);
                    }
                    else
                    {
                        // Looks for where the hole meets the chosen layer, starting from the
                        // collar height.
                        FindAltitud.boolPlusPosition isBelow = this.BoreholeSelected.findIntersectionWithLayer(this.comboBoxLayers.SelectedIndex-1, this.BoreholeSelected.Position.Z);

                        if (isBelow.founded)
                        {
                            // The new length is the straight distance from collar to the layer
                            // intersection plus subdrilling, so the hole passes the layer by its
                            // subdrilling. Example: distance 12 and subdrilling 1 give 13.
                            float length = Vector3.Distance(this.BoreholeSelected.Position, isBelow.position) + this.BoreholeSelected.Subdrilling;

                            this.BoreholeSelected.updateLength(length);
                        }
                    }
                }
                else
                {
                    // Adjusting to the bottom, a fixed bench bottom and a fixed length all set the
                    // hole length, so turning this mode on clears the other two.
                    this.buttonAdjustButtom.Checked = !this.buttonAdjustButtom.Checked;
                    if (this.buttonAdjustButtom.Checked)
                    {
                        this.cbBenchBottom.Checked = false;
                        this.cbLength.Checked = false;
                    }
                }

               
                // Reloads the form controls from the selected borehole so they show the updated
                // length.
                this.mount(this.BoreholeSelected);
            }
            catch { }

            canChange = true;
        }
        
        /// <summary>
        /// Their check box to hole diameter change event.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">Argument.</param>
        private void cbHoleDiameter_CheckedChanged(Object sender, EventArgs e)
        {
            // An unchecked box locks the diameter and shows the selected boreholes' average
            // diameter multiplied by 1000, capped at the control's Maximum. An empty borehole list
            // makes Average throw, which is caught here.
            try
            {
                this.numericDiameter.Enabled = (this.cbHoleDiameter.CheckState == CheckState.Checked);
                if (!this.numericDiameter.Enabled)
                    this.numericDiameter.Value = (decimal)this.boreholes.Average(x => x.Diameter*1000) <= this.numericDiameter.Maximum ? (decimal)this.boreholes.Average(x => x.Diameter*1000) : this.numericDiameter.Maximum;
                // The drill combo box follows the same check state, because applyChangesButton
                // takes the diameter from the chosen drill.
                this.comboBoxDrill.Enabled = (this.cbHoleDiameter.CheckState == CheckState.Checked);
            }
            catch { }
        }

        /// <summary>
        /// Their check box to stemming change event.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">Argument.</param>
        private void cbStemming_CheckedChanged(Object sender, EventArgs e)
        {
            // Stemming is shown in display units: metres multiplied by meter2feet. Example:
            // stemming of 2 and 3 with a factor of 1 shows 2.5 when the box is unchecked.
            try
            {
                this.numericStemming.Enabled = (this.cbStemming.CheckState == CheckState.Checked);
                if (!this.numericStemming.Enabled)
                    this.numericStemming.Value = (decimal)this.boreholes.Average(x => x.Stemming * (float)this.meter2feet) <= this.numericStemming.Maximum ? (decimal)this.boreholes.Average(x => x.Stemming * (float)this.meter2feet) : this.numericStemming.Maximum;
                // A fixed stemming and a stemming given as a percentage of length exclude each
                // other, so checking this box clears the percentage box.
                if (this.cbStemming.Checked)
                {
                    this.cbPorcentagem.Checked = false;
                }
            }
            catch { }
        }

        /// <summary>
        /// Their check box to inclination change event.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">Argument.</param>
        private void cbInclination_CheckedChanged(Object sender, EventArgs e)
        {
            // The inclination is averaged without unit conversion, in the same degrees that
            // applyChangesButton writes back to Angle.
            try
            {
                this.numericInclination.Enabled = (this.cbInclination.CheckState == CheckState.Checked);
                if (!this.numericInclination.Enabled)
                    this.numericInclination.Value = (decimal)this.boreholes.Average(x => x.Angle) <= this.numericInclination.Maximum ? (decimal)this.boreholes.Average(x => x.Angle) : this.numericInclination.Maximum;
            }
            catch { }
        }

        /// <summary>
        /// Their check box to length change event.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">Argument.</param>
        private void cbLength_CheckedChanged(Object sender, EventArgs e)
        {
            // Length, bench bottom and adjust-to-bottom each decide the hole length, so checking
            // Length clears the other two modes.
            try
            {
                this.numericLength.Enabled = (this.cbLength.CheckState == CheckState.Checked);
                if (this.cbLength.CheckState == CheckState.Checked)
                {
                    this.buttonAdjustButtom.Checked = false;
                    this.cbBenchBottom.Checked = false;
                }
                // When locked, the control shows the average length converted to display units and
                // capped at its Maximum.
                if (!this.numericLength.Enabled)
                    this.numericLength.Value = (decimal)this.boreholes.Average(x => x.Length * (float)this.meter2feet) <= this.numericLength.Maximum ? (decimal)this.boreholes.Average(x => x.Length * (float)this.meter2feet) : this.numericLength.Maximum;
            }
            catch { }
        }

        /// <summary>
        /// Their check box to subdrilling change event.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">Argument.</param>
        private void cbSubdrilling_CheckedChanged(Object sender, EventArgs e)
        {
            // When locked, the subdrilling control shows the average subdrilling in display units,
            // capped at its Maximum.
            try
            {
                this.numericSubdrilling.Enabled = (this.cbSubdrilling.CheckState == CheckState.Checked);
                if (!this.numericSubdrilling.Enabled)
                    this.numericSubdrilling.Value = (decimal)this.boreholes.Average(x => x.Subdrilling * (float)this.meter2feet) <= this.numericSubdrilling.Maximum ? (decimal)this.boreholes.Average(x => x.Subdrilling * (float)this.meter2feet) : this.numericSubdrilling.Maximum;
            }
            catch { }
        }

        /// <summary>
        /// Their check box to azimuth change event.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">Argument.</param>
        private void cbAzimuth_CheckedChanged(Object sender, EventArgs e)
        {
            // A fixed azimuth overrides the automatic crest-based azimuth, so checking this box
            // clears buttonAdjustAzimuth.
            try
            {
                this.numericazimuth.Enabled = (this.cbAzimuth.CheckState == CheckState.Checked);
                if (this.cbAzimuth.CheckState == CheckState.Checked)
                {
                    this.buttonAdjustAzimuth.Checked = false;
                }

                if (!this.numericazimuth.Enabled)
                    this.numericazimuth.Value = (decimal)this.boreholes.Average(x => x.Azimuth) <= this.numericazimuth.Maximum ? (decimal)this.boreholes.Average(x => x.Azimuth) : this.numericazimuth.Maximum;
            }
            catch { }
        }

        /// <summary>
        /// Their check box to bench bottom change event.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">Argument.</param>
        private void cbBenchBottom_CheckedChanged(Object sender, EventArgs e)
        {
            // A fixed bench bottom also sets the length, so it clears adjust-to-bottom and the
            // fixed length.
            try
            {
                this.numericBenchBottom.Enabled = (this.cbBenchBottom.CheckState == CheckState.Checked);
                if (this.cbBenchBottom.CheckState == CheckState.Checked)
                {
                    this.buttonAdjustButtom.Checked = false;
                    this.cbLength.Checked = false;
                }

                // Bench positions are local, so the initial Z coordinate of the configuration is
                // added to show an absolute elevation, which is then scaled by transformToFeet.
                // Example: average bench Z 20 plus origin Z 500 shows 520 with a factor of 1.
                if (!this.numericBenchBottom.Enabled)
                    this.numericBenchBottom.Value = (decimal)(this.boreholes.Average(x => x.getBenchPosition().Z) + this.Main.getConfiguration().getInitialCoordinates()[2]) * transformToFeet <= this.numericBenchBottom.Maximum ? (decimal)(this.boreholes.Average(x => x.getBenchPosition().Z) + this.Main.getConfiguration().getInitialCoordinates()[2]) * transformToFeet : this.numericBenchBottom.Maximum;
            }
            catch { }
        }

        /// <summary>
        /// Apply changes event. Also update the current selected borehole.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">Argument.</param>
        private void numericBenchBottom_ValueChanged(Object sender, EventArgs e)
        {
            // Kept in metres before the canChange guard, so applyChangesButton always reads the
            // current bench bottom even when the value was set by code.
            numericBenchBottomFloat = (float)numericBenchBottom.Value / (float)transformToFeet;

            try
            {
                if (!this.canChange)
                    return;

                this.canChange = false;

                // Vertical drop from the collar down to the wanted bottom: collar Z minus the
                // bottom converted back to metres and to local coordinates by subtracting the
                // origin Z.
                float oldValue = this.BoreholeSelected.Position.Z - (float)this.numericBenchBottom.Value / (float)this.transformToFeet + (float)this.Main.getConfiguration().getInitialCoordinates()[2];
                float newLength = 0;

                // A bottom above the collar gives a negative drop; the hole then keeps only its
                // subdrilling as length.
                if (oldValue < 0)
                    newLength = this.BoreholeSelected.Subdrilling;
                else
                    newLength = (oldValue) / (float)Math.Cos(this.BoreholeSelected.Angle / 180 * Math.PI) + this.BoreholeSelected.Subdrilling;


                // The guard is released before the length control is set, so the handlers reached
                // from that assignment are not blocked by it.
                this.canChange = true;

                // The result is in metres and is converted to display units for the length
                // control.
                this.numericLength.Value = (decimal)newLength * this.meter2feet;
                this.mount(this.BoreholeSelected);
            }
            catch { }
        }

        /// <summary>
        /// Click handler of the apply button; all work happens in applyChangesButton.
        /// </summary>
        private void buttonApply_Click(Object sender, EventArgs e)
        {
            try
            {
                applyChangesButton();
            }
            catch { }
        }


        /// <summary>
        /// Writes every checked attribute into each selected borehole and leaves unchecked
        /// attributes as they are on every hole. The order of steps matters: azimuth, inclination,
        /// stemming, subdrilling and diameter are set first and the borehole is rebuilt, and only
        /// then is the length decided by bench bottom, fixed length, stemming percentage or
        /// adjust-to-bottom.
        /// </summary>
        private void applyChangesButton()
        {
            try
            {
                // Boreholes are handled in line order; the list kept on the form is replaced by
                // the sorted copy.
                this.boreholes = this.boreholes.OrderBy(x => x.LineNumber).ToList();
                double amountOfBoreholes = this.boreholes.Count;
                double count = 1;

                bool alreadyAdjust = false;

                foreach (Borehole b in this.boreholes)
                {
                    // Progress is the share of holes reached so far. Example: with 4 holes the bar
                    // shows 25, 50, 75 and 100.
                    this.Main.getProgressBarItem().Value = (int)(100.0 * count / amountOfBoreholes);
                    count++;

                    if (this.buttonAdjustAzimuth.Checked)
                    {
                        // With more than one crest point the azimuth points from the collar to its
                        // projection on the crest; otherwise it falls back to
                        // calculateNormalWithOutCrest.
                        if (this.Main.getTerrain().CrestAndToe.Crest.Count > 1)
                        {
                            Vector3 distance = CrestAndToe.getCrestProjection(this.Main, b.Position) - b.Position;
                            // temos de projetar o vector na horizontal...
                            distance = new Vector3(distance.X, distance.Y, 0);
                            // Azimuth is measured from the +Y axis.
                            Vector3 getV1 = Vector3.UnitY;
                            float angle = Mathes.angleBetweenVectors(distance, getV1);

                            // A horizontal vector with negative X lies on the other side of +Y, so
                            // its angle is mirrored. Example: an angle of 90 becomes 270.
                            if (distance.X < 0)
                                angle = 360 - angle;

                            b.Azimuth = angle;
                        }
                        else
                        {
                            b.Azimuth = (float)this.calculateNormalWithOutCrest(b);
                        }
                    }

                    // Runs after the automatic azimuth, so a checked fixed azimuth wins over it.
                    if (this.cbAzimuth.CheckState == CheckState.Checked)
                    {
                        b.Azimuth = this.numericAzimuthFloat;
                    }
                    //infelizmente temos de utilizar estes ifs em todos os atributos para nos certificar que se o check de underlaying nao esta selecionado nao mexemos no valor...
                    if (this.cbInclination.CheckState == CheckState.Checked)
                    {
                        b.Angle = numericInclinationFloat;
                    }
                    if (this.cbStemming.CheckState == CheckState.Checked)
                    {
                        // Stemming is converted from display units to metres and capped so it
                        // never exceeds the length above the subdrilling.
                        b.Stemming = (float)this.numericStemming.Value / (float)this.meter2feet;
                        if (b.Stemming > b.Length - b.Subdrilling)
                            b.Stemming = b.Length - b.Subdrilling;
                    }
                    if (this.cbSubdrilling.CheckState == CheckState.Checked)
                    {
                        // The length changes by the same amount as the subdrilling, so the part
                        // above the subdrilling stays the same. Example: length 10 with
                        // subdrilling 1 changed to 1.5 becomes 10.5.
                        float diff = (numericSubdrillingFloat - b.Subdrilling);
                        b.Subdrilling = numericSubdrillingFloat;
                        b.updateLength(b.Length + diff);
                    }
                    if (this.cbHoleDiameter.CheckState == CheckState.Checked)
                    {
                        // The drill is looked up by the name shown in comboBoxDrill; if none
                        // matches, First throws and the catch below ends the whole update at this
                        // hole.
                        b.Drilling = this.allDrillings.First(x => x.Name == this.comboBoxDrill.Text);
                        // The numeric diameter control is set to the drill's diameter before the
                        // borehole diameter is taken from numericDiameterFloat and divided by
                        // 1000.
                        this.numericDiameter.Value = b.Drilling.Diameter;
                        b.Diameter = numericDiameterFloat / 1000;
                        //o change de diametro foi movido para baixo, pois numa situaçao onde o diametro vai de 8 para 7 metros há um erro de caixa com a altura...
                    }
                    // Rebuilds the borehole with the attributes set above before any length mode
                    // uses them.
                    b.update();

                    if (this.cbBenchBottom.CheckState == CheckState.Checked)
                    {
                        //temos de calcular o comprimento a partir do valor do bottom que queremos, e da inclinaçao que ele tem...
                        float oldValue = b.Position.Z - numericBenchBottomFloat + (float)this.Main.getConfiguration().getInitialCoordinates()[2];
                        // Same length rule as numericBenchBottom_ValueChanged: the vertical drop
                        // to the wanted bottom divided by the cosine of the inclination, plus
                        // subdrilling, or only subdrilling when the bottom is above the collar.
                        float newLength = 0;

                        if (oldValue < 0)
                            newLength = b.Subdrilling;
                        else
                            newLength = (oldValue) / (float)Math.Cos(b.Angle / 180 * Math.PI) + b.Subdrilling;

                        // Subdrilling is capped so that subdrilling plus stemming fits in the
                        // length taken from the length control.
                        if (b.Subdrilling > numericLengthFloat - b.Stemming)
                            b.Subdrilling = numericLengthFloat - b.Stemming;

                        b.updateLength(newLength);
                    }
                    if (this.cbLength.CheckState == CheckState.Checked)
                    {
                        // Before the fixed length is applied, subdrilling is capped so that it and
                        // the stemming fit in that length.
                        if (b.Subdrilling > numericLengthFloat - b.Stemming)
                            b.Subdrilling = numericLengthFloat - b.Stemming;

                        b.updateLength(numericLengthFloat);
                    }
                    if (this.cbPorcentagem.CheckState == CheckState.Checked)
                    {
                        // The stemming is a percentage of the length already decided above.
                        // Example: 25 percent of a 12 m hole gives 3 m, then capped to length
                        // minus subdrilling.
                        b.Stemming = (float)this.numericPorcentagem.Value / 100 * b.Length;
                        if (b.Stemming > b.Length - b.Subdrilling)
                            b.Stemming = b.Length - b.Subdrilling;
                        b.update();
                    }
                    if (this.CBTolerance.CheckState == CheckState.Checked)
                    {
                        // The tolerance is copied without unit conversion, unlike the view offset
                        // and ideal burden below, which are converted from display units to
                        // metres.
                        b.BurdenTolerance = this.numerictollerance.Value;
                    }
                    if (this.CBInterval.CheckState == CheckState.Checked)
                    {
                        b.BurdenViewOffset = this.numericview.Value / this.meter2feet;
                    }
                    if (this.CBIdealBurden.CheckState == CheckState.Checked)
                    {
                        b.IdealBurden = this.numericidealburden.Value / this.meter2feet;
                    }
                    // An indeterminate state means the selected holes disagree, so each hole keeps
                    // its own CalculateBurden value.
                    if (this.checkBoxCalculateBurden.CheckState != CheckState.Indeterminate)
                    {
                        if (this.checkBoxCalculateBurden.Checked)
                            b.CalculateBurden = true;
                        else
                            b.CalculateBurden = false;
                    }
                    // Adjust-to-bottom runs last, so it replaces a length set by the earlier steps
                    // for this hole.
                    if (this.buttonAdjustButtom.Checked)
                    {
                        if (this.comboBoxLayers.SelectedIndex == 0)
                        {
                            // updateToBenchWithBool returns true when it adjusted the hole;
                            // alreadyAdjust records that at least one hole changed.
                            if (b.updateToBenchWithBool())
                                alreadyAdjust = true;
                        }
                        else if (this.comboBoxLayers.SelectedIndex <= this.Main.getTriangulation().indexLayer.Count)
                        {
                            // Layer indices past the number of triangulated layers are skipped by
                            // the check above; otherwise the length becomes the distance to the
                            // layer plus subdrilling.
                            FindAltitud.boolPlusPosition isBelow = b.findIntersectionWithLayer(this.comboBoxLayers.SelectedIndex - 1, b.Position.Z);

                            if (isBelow.founded)
                            {
                                float length = Vector3.Distance(b.Position, isBelow.position) + b.Subdrilling;

                                b.updateLength(length);
                            }
                        }
                    }
                }

                // Only updateToBenchWithBool sets alreadyAdjust, so this toast appears on this
                // form whenever adjust mode is on and that call returned true for no hole.
                if (this.buttonAdjustButtom.Checked && !alreadyAdjust)
                    ToastNotification.Show(this    , "All the holes are already adjusted...", null, 3 * 1000, eToastGlowColor.Blue);

                ToastNotification.Show(this.Main, "Updated...", null, 3 * 1000, eToastGlowColor.Blue);

                //update linhas
                LineBorehole.updateAll(this.Main);
                // Resets the progress bar after the lines of boreholes are updated.
                this.Main.getProgressBarItem().Value = 0;
            }
            catch { }
        }

        /// <summary>
        /// Paint event of the panelBorehole. Insert graphic with explosive information.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">Argument.</param>
        private void panelBorehole_Paint(Object sender, PaintEventArgs e)
        {

            // Draws the selected borehole to scale, with panel height equal to hole length:
            // stemming at the top, then charge segments stacked up from the bottom.
            try
            {
                // With no borehole selected, a production hole at the origin is built from the
                // current control values in metres, so the preview still has a length and charges
                // to draw.
                if (this.BoreholeSelected == null)
                {
                    this.BoreholeSelected = new Borehole(new Vector3(), Borehole.typeOfBorehole.Production, new DefaultBoreholeConfig()
                    {
                        Angle = (float)this.numericInclination.Value,
                        Azimuth = (float)this.numericazimuth.Value,
                        Burden = (float)this.numericCrestBurden.Value / (float)this.meter2feet,
                        Spacing = (float)this.numericCrestSpacing.Value / (float)this.meter2feet,
                        Diameter = (float)this.numericDiameter.Value,
                        Stemming = (float)this.numericStemming.Value / (float)this.meter2feet,
                        Subdrilling = (float)this.numericSubdrilling.Value / (float)this.meter2feet,

                    });
                    // Charge rule 0 is given to the new hole, and prepareCharge then refreshes
                    // this panel; BoreholeSelected is already set by then, so the nested paint
                    // does not build another hole.
                    this.BoreholeSelected.updateLength((float)this.numericLength.Value / (float)this.meter2feet);
                    this.BoreholeSelected.ChargeRuleCode = 0;
                    this.prepareCharge();
                }

                System.Drawing.Color cor = new System.Drawing.Color();
                // The stemming fill colour comes from the configuration colour for the hole type,
                // with its alpha dropped.
                switch (this.BoreholeSelected.Type)
                {
                    case Borehole.typeOfBorehole.Buffer:
                        cor = System.Drawing.Color.FromArgb(this.Main.getConfiguration().BufferBlastHoleColor.R, this.Main.getConfiguration().BufferBlastHoleColor.G, this.Main.getConfiguration().BufferBlastHoleColor.B); ;
                        break;
                    case Borehole.typeOfBorehole.Contour:
                        cor = System.Drawing.Color.FromArgb(this.Main.getConfiguration().ContourBlastholeColor.R, this.Main.getConfiguration().ContourBlastholeColor.G, this.Main.getConfiguration().ContourBlastholeColor.B); ;
                        break;
                    case Borehole.typeOfBorehole.Ghost:
                        cor = System.Drawing.Color.FromArgb(this.Main.getConfiguration().GhostBlastholeColor.R, this.Main.getConfiguration().GhostBlastholeColor.G, this.Main.getConfiguration().GhostBlastholeColor.B); ;
                        break;
                    case Borehole.typeOfBorehole.Production:
                        cor = System.Drawing.Color.FromArgb(this.Main.getConfiguration().ProductionBlastHoleColor.R, this.Main.getConfiguration().ProductionBlastHoleColor.G, this.Main.getConfiguration().ProductionBlastHoleColor.B); ;
                        break;
                }

                // Stemming height in pixels is its share of the length times the panel height.
                // Example: 2 m of a 10 m hole on a 300 px panel gives 60 px.
                float percentageTampon = this.BoreholeSelected.Stemming / this.BoreholeSelected.Length;
                float heightTampon = this.panelBorehole.Size.Height * percentageTampon;

                Graphics graphics = e.Graphics;
                System.Drawing.Rectangle rectangle = new Rectangle(0, 0, this.panelBorehole.Width-3, (int)heightTampon);
                graphics.FillRectangle(new System.Drawing.SolidBrush(cor), rectangle);
                graphics.DrawRectangle(new System.Drawing.Pen(System.Drawing.Color.Black), rectangle);

                // count1 and count2 alternate the shades of bulk and cartridge segments so
                // neighbours can be told apart.
                int count1 = 1;
                int count2 = 1;

                //variavel preco
                double y = this.panelBorehole.Height;

                //variavel deck
                double x = this.panelBorehole.Height;

                //update da longitud do range
                double z = panelBorehole.Height;

                //temos de calcular o tamanho relativo disto ao boreholeselected, e inserir todo o tamanho do produto lá dentro
                double maxLength = this.BoreholeSelected.CylindricalChargeList.First().Length;

                // The three cursors start at the panel bottom and move up: y is the top of bulk
                // explosive, z the top used for cartridges and x the top used for boosters.
                double value;

                // Cartridge labels are collected here and drawn after every segment, so later
                // rectangles do not cover them.
                List<System.Drawing.Rectangle> stringRectangles = new List<System.Drawing.Rectangle>();
                List<string> stringVolumes = new List<string>();

                // The charge rules are drawn when the hole has a charge rule code of zero or more,
                // or when the explosives grid has rows.
                if (this.BoreholeSelected.ChargeRuleCode > -1 || this.dataGridViewExplosives.Rows.Count > 0)
                {
                    for (int j = 0; j < tempChargeRule.Count; j++)
                    {
                        switch (tempChargeRule[j].Explosive.TypeExplosive)
                        {
                            // Bulk segments stack on y. A DECK entry is drawn translucent, green
                            // when it has accessories, and moves y up to z so the next bulk starts
                            // above anything placed since.
                            case Explosives.typeOfExplosive.bulk:

                                System.Drawing.Color c = new System.Drawing.Color();
                                //determinar se é deck ou coluna
                                if (count1 % 2 == 0)
                                    c = System.Drawing.Color.FromArgb(180, 239, 153, 0);
                                else
                                    c = System.Drawing.Color.FromArgb(180, 178, 59, 0);

                                //localizar o ponto deck...
                                if (tempChargeRule[j].Explosive.ExplosiveName == "DECK")
                                {
                                    // The deck keeps y only when its accessory has NullVolume.
                                    if (tempChargeRule[j].GalrevelAccessories != null)
                                        c = System.Drawing.Color.FromArgb(100, 0, 255, 0);
                                    else
                                        c = System.Drawing.Color.FromArgb(100, cor.R, cor.G, cor.B);

                                    //define o ponto deck na sondagem
                                    if (tempChargeRule[j].GalrevelAccessories == null)
                                        y = z;
                                    else if (!tempChargeRule[j].GalrevelAccessories.NullVolume)
                                        y = z;
                                }
                                // The shade counter advances for every bulk entry, DECK entries
                                // included.
                                count1 += 1;

                                //calcular o valor do retangulo
                                //temos de perceber se o volume é metros
                                value = 0;
                                // Metric rules give a height in metres in Qty2; other rules give a
                                // percentage of maxLength in Qty. Example: 50 percent of 8 m in a
                                // 10 m hole on a 300 px panel gives 120 px.
                                if (tempChargeRule[j].Metric)
                                    value = ((double)tempChargeRule[j].Qty2 / this.BoreholeSelected.Length * this.panelBorehole.Height);
                                else
                                    value = ((double)tempChargeRule[j].Qty / 100 * maxLength / this.BoreholeSelected.Length * this.panelBorehole.Height);

                                // An accessory with NullVolume takes no height, though its
                                // rectangle is still filled with zero height.
                                if (tempChargeRule[j].GalrevelAccessories != null)
                                    if (tempChargeRule[j].GalrevelAccessories.NullVolume)
                                        value = 0;

                                // The rectangle spans from y - value down to y, and then y moves
                                // up by value.
                                rectangle = new System.Drawing.Rectangle(0, (int)(y - value), panelBorehole.Width, (int)(value));
                                graphics.FillRectangle(new System.Drawing.SolidBrush(c), rectangle);
                                y -= value;
                                // z and x are pulled up to the bulk top, so cartridges and
                                // boosters drawn next sit above the bulk.
                                if (y < z)
                                    z = y;

                                if (y < x)
                                    x = y;
                                break;
                            // Cartridges are drawn half as wide and centred, starting at z.
                            case Explosives.typeOfExplosive.cartridge:
                                System.Drawing.Color c3 = new System.Drawing.Color();
                                if (count2 % 2 == 0)
                                    c3 = System.Drawing.Color.FromArgb(147, 11, 0);
                                else
                                    c3 = System.Drawing.Color.FromArgb(84, 6, 0);
                                count2++;
                                value = 0;
                                // For a metric rule the height is count times cartridge length
                                // reduced by the packing factor. Example: 3 cartridges of 0.5 m
                                // with 20 percent packing give 1.2 m.
                                if (tempChargeRule[j].Metric)
                                    value = ((double)tempChargeRule[j].Qty * tempChargeRule[j].Explosive.Length * (1 - (double)this.numericUpDownPackingFactor.Value / 100) / this.BoreholeSelected.Length * this.panelBorehole.Height);
                                else
                                    value = ((double)tempChargeRule[j].Qty / 100 * maxLength / this.BoreholeSelected.Length * this.panelBorehole.Height);
                                rectangle = new System.Drawing.Rectangle((int)(panelBorehole.Width * 0.25), (int)(z - value), (int)(panelBorehole.Width * 0.5), (int)(value));
                                graphics.FillRectangle(new System.Drawing.SolidBrush(c3), rectangle);

                                // The label is the cartridge count: Qty for metric rules,
                                // otherwise the percentage length divided by the packed length of
                                // one cartridge.
                                if (tempChargeRule[j].Qty > 0)
                                {
                                    string text;
                                    if (tempChargeRule[j].Metric)
                                        text = string.Format("{0:0.0}", tempChargeRule[j].Qty);
                                    else
                                        text = string.Format("{0:0.0}",((double)tempChargeRule[j].Qty / 100 * maxLength / (tempChargeRule[j].Explosive.Length * (1 - (double)this.numericUpDownPackingFactor.Value / 100))));

                                    
                                    var stringSize = graphics.MeasureString(text, new Font("arial", 7));

                                    // The label is centred on the middle of the cartridge segment;
                                    // only the X and Y of the rectangle are used when drawing.
                                    stringRectangles.Add(new System.Drawing.Rectangle((int)(panelBorehole.Width / 2.0 - stringSize.Width / 2), (int)(z - value / 2 - stringSize.Height / 2), 10, 10));
                                    stringVolumes.Add(text);
                                }

                                // Cartridges move z and x but not y, so later bulk still starts
                                // from y unless a deck moves it.
                                z -= value;
                                x -= value;
                                break;
                            // Boosters are a narrow pink strip at x, sized by count times booster
                            // length, and they also move z and x.
                            case Explosives.typeOfExplosive.booster:
                                value = 0;
                                value = ((double)tempChargeRule[j].Qty * tempChargeRule[j].Explosive.Length / this.BoreholeSelected.Length * this.panelBorehole.Height);
                                rectangle = new System.Drawing.Rectangle((int)(panelBorehole.Width * 0.4), (int)(x - value), (int)(panelBorehole.Width * 0.2), (int)(value));
                                graphics.FillRectangle(new System.Drawing.SolidBrush(Color.HotPink), rectangle);
                                z -= value;
                                x -= value;
                                break;
                        }
                    }

                    // Labels are drawn in white last, over all the segments.
                    for (int k = 0; k < stringRectangles.Count; k++)
                        graphics.DrawString(stringVolumes[k], new System.Drawing.Font("arial", 7), new SolidBrush(Color.White), stringRectangles[k].X, stringRectangles[k].Y);
                }

                // The timing and ruler panels are redrawn with the charge column so they match it.
                this.panelTiming.Refresh();
                this.panelRuler.Refresh();
            }
            catch { }
        }

        /// <summary>
        /// Prepare the borehole for charging.
        /// </summary>
        private void prepareCharge()
        {
            // Refreshes the preview and fills comboBox1 with one entry per cylindrical charge,
            // numbered from 1, then selects the first.
            try
            {
                this.panelBorehole.Refresh();

                this.comboBox1.Items.Clear();

                for (int j = 0; j < this.BoreholeSelected.CylindricalChargeList.Count; j++)
                {
                    this.comboBox1.Items.Add((j + 1).ToString());
                }
                this.comboBox1.Text = "1";
            }
            catch { }
        }
        /// <summary>
        /// When a grid cell edits through a combo box, its drop-down is widened to fit its longest
        /// item each time it opens.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            Control control = e.Control;
            if (control is ComboBox comboBox)
            {
                comboBox.DropDown += (s, args) =>
                {
                    int maxWidth = GetPreferredComboBoxWidth(comboBox);
                    comboBox.DropDownWidth = maxWidth;
                };
            }
        }
        /// <summary>
        /// Starts from the current drop-down width, so the result never shrinks it; an empty item
        /// list returns that width unchanged.
        /// </summary>
        private int GetPreferredComboBoxWidth(ComboBox comboBox)
        {
            int maxWidth = comboBox.DropDownWidth;

            foreach (var item in comboBox.Items)
            {
                // Each item is measured with the combo box font, the same way it will be rendered.
                int itemWidth = TextRenderer.MeasureText(item.ToString(), comboBox.Font).Width;
                maxWidth = Math.Max(maxWidth, itemWidth);
            }

            return maxWidth;
        }
    }
}
