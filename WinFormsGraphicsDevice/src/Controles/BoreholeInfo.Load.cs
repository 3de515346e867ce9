/*
 * Initialises the borehole editing form when it loads. It first adapts unit labels, registers the
 * form with Main and fills the three layer lists. When more than one borehole is selected, it
 * switches to a multi-edit layout: each value control shows the boreholes' average, kept within
 * the control's range, and a checkbox is marked Indeterminate where the boreholes disagree. With
 * one borehole, it instead reads the preview camera settings from the stored configuration. It
 * then restores the profile buttons, converts the tab pages to imperial, and sets a tooltip giving
 * the maximum charge that keeps vibration at the nearby structures under their PPV limits. The
 * three try blocks are separate, so a failure skips only the remaining steps of its own block.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.General_Class;
using System.Drawing;
using WinFormsGraphicsDevice.Class.Database;
using DevComponents.DotNetBar.Controls;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.TerrainClass;
using System.Data;
using static WinFormsGraphicsDevice.Class.Database.DatabaseExtraction;
using Microsoft.Xna.Framework;
using System.Runtime.Remoting.Messaging;
using System.CodeDom;
using Microsoft.Xna.Framework.Input;

namespace WinFormsGraphicsDevice.Controles
{
    public partial class BoreholeInfo : Form
    {
        private void BoreholeInfo_Load(object sender, EventArgs e)
        {
            try
            {
                // In imperial mode only the visible unit text is changed, by swapping the "mm" and
                // "(m)" substrings in the label texts.
                if (!Main.getConfiguration().IsMetric)
                {
                    cbHoleDiameter.Text = cbHoleDiameter.Text.Replace("mm", "ft");
                    label49.Text = label49.Text.Replace("(m)", "(ft)");
                }

                // Main keeps a reference to this form as the selected borehole info window, and
                // the terrain status is set to free camera.
                Main.BoreholeInfoSelected = this;


                Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FreeCam);
                comboBoxLayers.Items.Clear();
                comboBoxLayers.Items.Add("To Bench Bottom");
                comboBoxSetOfLayers.Items.Clear();
                comboBoxSetOfLayers2.Items.Clear();
                // If at least one layer has a non-empty name, every configured name is listed,
                // empty ones included. Otherwise one numbered entry per index buffer layer is
                // generated: two buffers give "Layer 1" and "Layer 2".
                if (Main.getTriangulation().LayerConfiguration.Any(x => x.name != ""))
                {
                    for (int i = 0; i < Main.getTriangulation().LayerConfiguration.Count; i++)
                    {
                        comboBoxLayers.Items.Add(Main.getTriangulation().LayerConfiguration[i].name);
                        comboBoxSetOfLayers.Items.Add(Main.getTriangulation().LayerConfiguration[i].name);
                        comboBoxSetOfLayers2.Items.Add(Main.getTriangulation().LayerConfiguration[i].name);
                    }
                }
                else
                {
                    for (int i = 0; i < Main.getTriangulation().IndexBufferLayer.Count; i++)
                    {
                        comboBoxLayers.Items.Add("Layer " + (i + 1));
                        comboBoxSetOfLayers.Items.Add("Layer " + (i + 1));
                        comboBoxSetOfLayers2.Items.Add("Layer " + (i + 1));
                    }

                }

                // Index 0 always exists here because "To Bench Bottom" was added before the layer
                // names. The other two lists can be empty, so they are guarded.
                comboBoxLayers.SelectedIndex = 0;
                if (comboBoxSetOfLayers.Items.Count > 0)
                    comboBoxSetOfLayers.SelectedIndex = 0;




                if (comboBoxSetOfLayers2.Items.Count > 0)
                    comboBoxSetOfLayers2.SelectedIndex = 0;
                Owner = Main;
                mountConfigs();

                // An undo state is saved through Main.UndoRedoClass before any edit is made in
                // this form.
                Main.UndoRedoClass.save();
                var allExplosives = Main.AllExplosives.ToList();

                // More than one selected borehole switches the form into multi-edit mode. In that
                // mode the inputs start disabled and the visible checkboxes decide which fields
                // are applied to all holes.
                if (boreholes.Count > 1)
                {
                    updateInputedChargeText();

                    comboBoxTypeOfHole.SelectedIndex = 0;
                    checkBoxPacking.Visible = true;
                    numericUpDownPackingFactor.Enabled = false;
                    dataGridViewExplosives.Enabled = false;

                    // The middle column's width is read before the outer columns are collapsed to
                    // 10 pixels, then reused to size the form to that column plus 30.
                    var toShowControles = tableLayoutPanel1.ColumnStyles[1].Width;



                    tableLayoutPanel1.ColumnStyles[0].SizeType = SizeType.Absolute;
                    tableLayoutPanel1.ColumnStyles[0].Width = 10;

                    tableLayoutPanel1.ColumnStyles[2].SizeType = SizeType.Absolute;
                    tableLayoutPanel1.ColumnStyles[2].Width = 10;

                    comboBoxDrill.Enabled = false;




                    // The checks use exact type equality and only cover direct children of the tab
                    // page. Subclasses, and controls nested in panels, are not affected.
                    foreach (Control c in tabPage1.Controls)
                    {
                        if (c.GetType() == typeof(CheckBox))
                        {

                            c.Visible = true;

                        }
                    }

                    foreach (Control c in tabPage1.Controls)
                    {
                        if (c.GetType() == typeof(NumericUpDown))
                        {

                            c.Enabled = false;

                        }
                    }




                    foreach (Control c in tabPage2.Controls)
                    {
                        if (c.GetType() == typeof(CheckBox))
                        {

                            c.Visible = true;

                        }
                    }

                    foreach (Control c in tabPage2.Controls)
                    {
                        if (c.GetType() == typeof(NumericUpDown))
                        {

                            c.Enabled = false;

                        }
                    }

                    comboBoxTypeOfHole.Enabled = false;
                    textBoxLabel.Enabled = false;
                    textBoxLabel2.Enabled = false;
                    richTextBox1.Enabled = false;
                    panel1.Visible = false;

                    Width = (int)toShowControles + 30;
                    this.MaximizeBox = false;

                    labelInputedCharge.Enabled = false;
                    checkBoxInputedCharge.Visible = true;

                    doubleInputStemmingPercente.Enabled = false;

                    // The average is clamped at both ends. For example, with Maximum 50 and an
                    // average converted value of 62, the control shows 50.
                    numericWaterColumn.Value = (decimal)boreholes.Average(x => x.WaterColumn * (float)meter2feet) <= numericWaterColumn.Maximum && (decimal)boreholes.Average(x => x.WaterColumn * (float)meter2feet) >= numericWaterColumn.Minimum ?
                        (decimal)boreholes.Average(x => x.WaterColumn * (float)meter2feet) :
                        (decimal)boreholes.Average(x => x.WaterColumn * (float)meter2feet) > numericWaterColumn.Maximum ?
                        numericWaterColumn.Maximum :
                        numericWaterColumn.Minimum;


                    // Values are compared after rounding to three decimals in stored units. Water
                    // columns of 2.0001 and 2.0004 count as equal and leave the checkbox
                    // unchanged.
                    if (boreholes.Select(x => Math.Round(x.WaterColumn, 3)).Distinct().Count() > 1)
                        cbWaterColumn.CheckState = CheckState.Indeterminate;


                    // This is true as soon as any two boreholes have different types.
                    if (boreholes.Any(x => boreholes.Any(p => p.Type != x.Type)))
                        cbTypeOfHole.CheckState = CheckState.Indeterminate;

                    checkBoxCalculateBurden.CheckState = CheckState.Indeterminate;



                    // The most frequent drilling name is chosen. For the drills A, B, A it picks A
                    // (count 2). On a tie, OrderByDescending keeps the first borehole's drill. If
                    // no drilling in allDrillings has that name, First throws and the catch skips
                    // everything after it in this block.
                    comboBoxDrill.Text = boreholes.Select(x => new { total = boreholes.Where(p => p.Drilling.Name == x.Drilling.Name).Count(), x }).OrderByDescending(x => x.total).First().x.Drilling.Name;
                    numericDiameter.Value = allDrillings.First(x => x.Name == comboBoxDrill.Text).Diameter;
                    numericCrestBurden.Value = (decimal)boreholes.Average(x => x.Burden * (float)meter2feet) <= numericCrestBurden.Maximum && (decimal)boreholes.Average(x => x.Burden * (float)meter2feet) >= numericCrestBurden.Minimum ?
                        (decimal)boreholes.Average(x => x.Burden * (float)meter2feet) :
                        (decimal)boreholes.Average(x => x.Burden * (float)meter2feet) > numericCrestBurden.Maximum ?
                        numericCrestBurden.Maximum :
                        numericCrestBurden.Minimum;


                    numericCrestSpacing.Value = (decimal)boreholes.Average(x => x.Spacing * (float)meter2feet) <= numericCrestSpacing.Maximum && (decimal)boreholes.Average(x => x.Spacing * (float)meter2feet) >= numericCrestSpacing.Minimum ?
                        (decimal)boreholes.Average(x => x.Spacing * (float)meter2feet) :
                        (decimal)boreholes.Average(x => x.Spacing * (float)meter2feet) > numericCrestSpacing.Maximum ?
                        numericCrestSpacing.Maximum :
                        numericCrestSpacing.Minimum;

                    // Diameters are multiplied by 1000 and rounded to whole numbers, so 0.1651 and
                    // 0.1652 both give 165 and count as the same.
                    if (boreholes.Select(x => Math.Round((double)(x.Diameter * 1000), 0)).Distinct().Count() > 1)
                        cbHoleDiameter.CheckState = CheckState.Indeterminate;
                    // Only the upper bound is clamped here and in most similar lines below. A value
                    // under Minimum would throw and abort the rest of the load through the catch.
                    numericidealburden.Value = boreholes.Average(x => x.IdealBurden * meter2feet) <= numericidealburden.Maximum ? boreholes.Average(x => x.IdealBurden * meter2feet) : numericidealburden.Maximum;

                    if (boreholes.Select(x => Math.Round(x.IdealBurden, 3)).Distinct().Count() > 1)
                        CBIdealBurden.CheckState = CheckState.Indeterminate;

                    // Only Maximum is checked. A value below Minimum makes the Value setter throw,
                    // which ends this block.
                    numericStemming.Value = (decimal)boreholes.Average(x => x.Stemming * (float)meter2feet) <= numericStemming.Maximum ?
                        (decimal)boreholes.Average(x => x.Stemming * (float)meter2feet) :
                        numericStemming.Maximum;


                    if (boreholes.Select(x => Math.Round(x.Stemming,3)).Distinct().Count() > 1)
                        cbStemming.CheckState = CheckState.Indeterminate;


                    // Inclination and azimuth are angles, so they are averaged without the
                    // meter2feet factor.
                    numericInclination.Value = (decimal)boreholes.Average(x => x.Angle) <= numericInclination.Maximum ? (decimal)boreholes.Average(x => x.Angle) : numericInclination.Maximum;
                    if (boreholes.Select(x => Math.Round(x.Angle, 1)).Distinct().Count() > 1)
                        cbInclination.CheckState = CheckState.Indeterminate;

                    numericLength.Value = (decimal)boreholes.Average(x => x.Length * (float)meter2feet) <= numericLength.Maximum ? (decimal)boreholes.Average(x => x.Length * (float)meter2feet) : numericLength.Maximum;
                    if (boreholes.Select(x => Math.Round(x.Length, 3)).Distinct().Count() > 1)
                        cbLength.CheckState = CheckState.Indeterminate;

                    // Unlike most neighbouring lines, subdrilling is clamped against both Maximum
                    // and Minimum.
                    numericSubdrilling.Value = (decimal)boreholes.Average(x => x.Subdrilling * (float)meter2feet) > numericSubdrilling.Maximum ? numericSubdrilling.Maximum :
                        (decimal)boreholes.Average(x => x.Subdrilling * (float)meter2feet) < numericSubdrilling.Minimum ? numericSubdrilling.Minimum :
                        (decimal)boreholes.Average(x => x.Subdrilling * (float)meter2feet);
                    if (boreholes.Select(x => Math.Round(x.Subdrilling, 3)).Distinct().Count() > 1)
                        cbSubdrilling.CheckState = CheckState.Indeterminate;


                    numericazimuth.Value = (decimal)boreholes.Average(x => x.Azimuth) <= numericazimuth.Maximum ? (decimal)boreholes.Average(x => x.Azimuth) : numericazimuth.Maximum;
                    if (boreholes.Select(x => Math.Round(x.Azimuth, 3)).Distinct().Count() > 1)
                        cbAzimuth.CheckState = CheckState.Indeterminate;

                    // Bench bottom positions are stored relative to the initial coordinates. The Z
                    // offset is added back before the feet conversion, so the control shows
                    // absolute elevation.
                    numericBenchBottom.Value = (decimal)(boreholes.Average(x => x.getBenchPosition().Z) + Main.getConfiguration().getInitialCoordinates()[2]) * transformToFeet <= numericBenchBottom.Maximum ?
                        (decimal)(boreholes.Average(x => x.getBenchPosition().Z) + Main.getConfiguration().getInitialCoordinates()[2]) * transformToFeet :
                        numericBenchBottom.Maximum;

                    // Distinctness is tested on the local Z values, without the offset. A constant
                    // offset cannot change whether the values are equal.
                    if (boreholes.Select(x => Math.Round(x.getBenchPosition().Z, 3)).Distinct().Count() > 1)
                        cbBenchBottom.CheckState = CheckState.Indeterminate;



                    // Burden tolerance is averaged without a unit conversion.
                    numerictollerance.Value = boreholes.Average(x => x.BurdenTolerance) <= numerictollerance.Maximum ? boreholes.Average(x => x.BurdenTolerance) : numerictollerance.Maximum;
                    if (boreholes.Select(x => Math.Round(x.BurdenTolerance, 3)).Distinct().Count() > 1)
                        CBTolerance.CheckState = CheckState.Indeterminate;


                    numericview.Value = boreholes.Average(x => x.BurdenViewOffset * meter2feet) <= numericview.Maximum ? boreholes.Average(x => x.BurdenViewOffset * meter2feet) : numericview.Maximum;
                    if (boreholes.Select(x => Math.Round(x.BurdenViewOffset, 3)).Distinct().Count() > 1)
                        CBInterval.CheckState = CheckState.Indeterminate;





                    // Easting is clamped against Maximum after the feet conversion, so the
                    // displayed imperial value stays within the control range.
                    numericUtmX.Value = Math.Min((decimal)(boreholes.Average(x => x.Position.X) + Main.getConfiguration().getInitialCoordinates()[0]) * transformToFeet, numericUtmX.Maximum);

                    // Northing follows the same rule as easting: it adds the Y offset, converts to
                    // feet and is clamped to Maximum only.
                    numericUtmY.Value = Math.Min((decimal)(boreholes.Average(x => x.Position.Y) + Main.getConfiguration().getInitialCoordinates()[1]) * transformToFeet, numericUtmY.Maximum);


                    // The percentage comes from the already clamped control values: stemming 3
                    // over length 12 gives 25. A length of zero makes the decimal division throw,
                    // and the rest of the block is skipped.
                    var percente = Math.Round(numericStemming.Value / numericLength.Value * 100, 0);

                    // The result is kept between 0 and 100 before it is copied into both
                    // percentage inputs.
                    numericPorcentagem.Value = percente < 0 ? 0 : percente > 100 ? 100 : percente;

                    doubleInputStemmingPercente.Value = (double)numericPorcentagem.Value;


                    cbView.Enabled = false;
                    checkBoxGraph.Enabled = false;

                    buttonApply.Visible = true;
                    buttonApplyTiming.Visible = true;
                    buttonApplyLabel.Visible = true;
                    numericUpDownQtyCharge.Enabled = false;

                    checkBoxQuantityElements.Visible = true;


                    // The timing grid is prepared only for multi-edit, after all the averaged
                    // values are in place.
                    prepareDatagridViewTiming();
                }
                else
                {

                    updateInputedChargeText();


                    // With a single borehole, the preview's radius and its two view angles come
                    // from named configuration entries. First throws if any of these entries is
                    // missing.
                    var allConfigurations = WinFormsGraphicsDevice.Class.Database.DatabaseExtraction.getAllConfigurations();

                    xnaBoreholeInfo1.Radio = allConfigurations.First(x => x.configName == "boreholeInfoRadio").floatValue;
                    xnaBoreholeInfo1.vAngle = allConfigurations.First(x => x.configName == "boreholeInfoVAngle").floatValue;
                    xnaBoreholeInfo1.HAngle = allConfigurations.First(x => x.configName == "boreholeInfoHAngle").floatValue;
                }


                expandableSplitter1.Expanded = false;
                // The wheel handler is attached once per Load, after the layout changes above.
                this.MouseWheel += BoreholeInfo_MouseWheel;
                // canChange becomes true only here, after all control values above have been
                // assigned.
                canChange = true;


                var Todos = WinFormsGraphicsDevice.Class.Database.DatabaseExtraction.getAllConfigurations();
                // All four profile buttons are cleared first. A stored value that matches no case
                // leaves all four unchecked.
                buttonItem1.Checked = false;
                buttonItem2.Checked = false;
                buttonItem3.Checked = false;
                buttonItem4.Checked = false;
                // First throws if there is no "profileSelection" entry, which ends this block
                // before the timer and size steps.
                var profileSelection = Todos.Where(x => x.configName == "profileSelection").First().intValue;
                switch (profileSelection)
                {
                    case ProfileSelection.Plane:
                        buttonItem1.Checked = true;
                        break;
                    case ProfileSelection.LongSection:
                        buttonItem2.Checked = true;
                        break;
                    case ProfileSelection.CrossSection:
                        buttonItem3.Checked = true;
                        break;
                    case ProfileSelection.Profile:
                        buttonItem4.Checked = true;
                        break;
                }

                timer3.Enabled = true;
                // The form is made tall enough to show panelBorehole plus 100 pixels. With the
                // panel at Y 400 and a height of 300, the minimum height is 800.
                if (Size.Height < panelBorehole.Location.Y + panelBorehole.Size.Height + 100)
                {
                    Size = new System.Drawing.Size(Size.Width, panelBorehole.Location.Y + panelBorehole.Size.Height + 100);
                }

                // The inputed charge text is refreshed again after every earlier step of the block
                // has run.
                updateInputedChargeText();

            }
            catch (Exception ex)
            {
            }
            // The imperial conversion has its own try, so a failure there does not undo or block
            // anything set above.
            try
            {
                metricAndImperial.changeToImperial(tabPage1, Main);
                metricAndImperial.changeToImperial(tabPage2, Main);
                metricAndImperial.changeToImperial(tabPageCharge, Main);
                metricAndImperial.changeToImperial(tabPageTiming, Main);
            }
            catch
            {

            }

            // This call is outside any try block, so its exceptions reach the caller of the Load
            // handler.
            updateOptions();

            try
            {
                var listMic = Histogram.getMic(Main, Main.MyVibrationOptions.timeWindow);

                toolTip2.RemoveAll();

                // The charge limit is computed only when at least one structure exists and the
                // microphone list contains boreholes.
                if (Main.MyVibrationOptions.allStructures.Count > 0 && listMic.boreholes.Count > 0)
                {
                    var center = Main.MyVibrationOptions.getCenterOfBlast(listMic);
                    // dist starts at 10,000,000 and keeps the smallest charge found. The tooltip
                    // appears only if some structure produced a smaller value.
                    var dist = 10000000.0;

                    // The attenuation law is matched to the selected name without regard to case.
                    // First throws if no law matches.
                    var temp = WinFormsGraphicsDevice.Class.Database.DatabaseExtraction.getAttenuationLaws(Main).Where(x => x.Name.ToLower() == Main.getSelectedAttenuationLaw().ToLower()).First();

                    var alpha = temp.Alpha;
                    var beta = temp.Beta;
                    var K = temp.K;

                    for (int i = 0; i < Main.MyVibrationOptions.allStructures.Count; i++)
                    {
                        var temp2 = Main.MyVibrationOptions.allStructures[i];

                        // The distance is measured in the horizontal plane only, from the blast
                        // centre to the structure.
                        var dist2 = Vector2.Distance(new Vector2((float)center[0], (float)center[1]), new Vector2((float)temp2.X, (float)temp2.Y));
                        // The charge is solved so that the predicted PPV equals the structure's
                        // limit: (Ppv / (K·d^beta))^(1/alpha). With Ppv 10, K 1000, d 100, beta
                        // −1.5 and alpha 0.8, the denominator is 1 and the charge is 10^1.25 ≈
                        // 17.8.
                        var Csm = Math.Pow(temp2.Ppv / (K * Math.Pow(dist2, beta)), (1 / alpha));

                        if (Csm < dist)
                            dist = Csm;
                    }
                    if (dist < 10000000)
                    {
                        // The label is underlined to show that a tooltip is attached. The value is
                        // shown with one decimal.
                        labelTotalCharge.Font = new Font("Sans Serif", 8.0f, FontStyle.Underline);
                        toolTip2.SetToolTip(labelTotalCharge, "Maximum instantaneous charge in order to avoid exceeding the limit of PPV: " + String.Format("{0:0.0}", dist) + " Kg");
                    }
                }

                bool isNull = false;

                // A trailing null or empty entry is removed from the stemming type list, but only
                // one such entry. An empty list makes the index −1 throw, which the catch absorbs.
                if (comboBoxStemmingType.Items[comboBoxStemmingType.Items.Count - 1] == null)
                    isNull = true;
                else if (comboBoxStemmingType.Items[comboBoxStemmingType.Items.Count - 1].ToString() == "")
                    isNull = true;

                if (isNull)
                    comboBoxStemmingType.Items.RemoveAt(comboBoxStemmingType.Items.Count - 1);

            }
            catch (Exception ex)
            {

            }
        }
    }
}
