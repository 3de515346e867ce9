/*
 * Handles the interactive parts of the borehole information form: clicks on the timing drawing,
 * tab switches, drill and saved-configuration selection, and charge-related inputs. Most handlers
 * read and change the shared BoreholeSelected borehole and the boreholes list, then refresh the
 * views through prepareDatagridViewTiming, prepareCharge, mount or the charge labels. Many
 * handlers do nothing while canChange is false. Saved configurations are stored as ';'-separated
 * strings: getActualConfiguration builds the field order, and
 * comboBoxConfiguration_SelectedIndexChanged reads it back. Exceptions inside the try blocks are
 * caught and dropped, so a failed step leaves earlier changes in place.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;
using static WinFormsGraphicsDevice.Class.General_Class.metricImperailMeasurements;
using DevComponents.DotNetBar.Rendering;
using WinFormsGraphicsDevice;

namespace WinFormsGraphicsDevice.Controles
{
    public partial class BoreholeInfo : Form
    {

        #region Extra Detonators

        /// <summary>
        /// Adds an extra detonator when the user clicks on the timing drawing, or removes one when
        /// the click lands on an existing marker. It then rebuilds the timing grid.
        /// </summary>
        private void panelTiming_MouseClick(object sender, MouseEventArgs e)
        {

            try
            {
                // The borehole is drawn in the top 90% of the panel height, with its markers in
                // the left tenth of the width, so clicks outside that strip are ignored.
                if (e.X > panelTiming.Size.Width * 0.1 ||
                    e.Y > panelTiming.Size.Height * 0.9) { return; }
                // Depth maps to pixels as height*0.9*depth/Length. For example, a 500 px panel, a
                // 10 m hole and 3 m of stemming put the bottom of the stemming at 135 px, and
                // clicks above that are dropped.
                if (e.Y < panelTiming.Size.Height * 0.9 * (BoreholeSelected.Stemming / BoreholeSelected.Length)) { return; }

                // A click inside any auxiliary deck's span, from its drawn top down by its drawn
                // length, is ignored.
                for (int i = 0; i <  BoreholeSelected.DecksAux.Count;  i++)
                {
                    if (e.Y > panelTiming.Size.Height * 0.9 * (BoreholeSelected.DecksAux[i].position / BoreholeSelected.Length))
                    {
                        if (e.Y < panelTiming.Size.Height * 0.9 * (BoreholeSelected.DecksAux[i].position / BoreholeSelected.Length) + panelTiming.Size.Height * 0.9 * (BoreholeSelected.DecksAux[i].length / BoreholeSelected.Length)) { return; }
                    }
                }

                // The tolerance for hitting an existing marker is 2% of the panel width, used on
                // both axes.
                double maxDist = panelTiming.Size.Width * 0.02;

                var extras = new List<ExtraDetonator>();
                // With one hole, the list is that borehole's own ExtraDetonators; with several, it
                // is the form-level extraDetonators. Only the reference is assigned, so removals
                // and additions change that list directly.
                if (boreholes.Count == 1)
                {
                    extras = BoreholeSelected.ExtraDetonators; 
                
                }
                else
                {
                    extras = extraDetonators;
                }
                
                // A click near the marker column at 5% of the width removes the first extra whose
                // drawn height is within tolerance. For example, a 200 px width gives a 4 px
                // tolerance around x = 10.
                if (Math.Abs(e.X - panelTiming.Size.Width * 0.05) < maxDist)
                {
                    for (int i = 0; i < extras.Count; i++)
                    {
                        if (Math.Abs(e.Y - panelTiming.Size.Height * extras[i].positionInsidePercent * 0.9) < maxDist)
                        {
                            extras.RemoveAt(i);

                            prepareDatagridViewTiming();
                            return;
                        }
                    }

                }

                // New extras are added only while the add button is toggled on.
                if (!buttonAddExtraDetonators.Checked) return;


               
                // The extra starts with the first catalog detonator. Its relative position is the
                // click height over the drawn length, so y = 225 on a 500 px panel gives 0.5.
                var pos = getExtraPosition(e.Y);
                extras.Add(new ExtraDetonator { detonator = Main.AllDetonators.First(), positionInsidePercent = e.Y / (panelTiming.Size.Height * 0.9), position = pos });



                // -1 means the click is not matched to an auxiliary deck, so timing comes from the
                // in-hole detonator. Without an in-hole detonator, the extra is removed again and
                // a toast is shown.
                if (pos == -1)
                {
                    if (BoreholeSelected.InholeDetonator == null)
                    {
                        DevComponents.DotNetBar.ToastNotification.Show(this, ("You need to do tieup before add an extra..."), null, 3000, eToastGlowColor.None);
                        extras.RemoveAt(extras.Count - 1);

                        prepareDatagridViewTiming();
                        return;
                    }
                    else
                    {
                        // The extra is retimed only when the in-hole detonator is electronic, an
                        // electronic detonator is selected, and the firing time is non-negative.
                        // Otherwise it keeps the default detonator.
                        if ((BoreholeSelected.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic &&
                            Main.getSelectedElectronicDetonator() != "" &&
                            BoreholeSelected.DetonatingTime >= 0) )
                        {

                            extras.Last().detonator = Main.AllDetonators.First(x => x.Name == Main.getSelectedElectronicDetonator()).getCopy();
                            // The count includes the extra just added. With a firing time of 100
                            // and an inner time of 5, the first extra at a position gets 105 and
                            // the second gets 110.
                            extras.Last().detonator.TimeInhole = BoreholeSelected.DetonatingTime + Main.getDeckOptions().deckElectronicInnerTime * extras.Where(x => x.position == extras.Last().position).Count();

                            
                        }
                    }

                   
                }
                else
                {
                    // DecksAux and Deck are indexed in opposite order: with three auxiliary decks,
                    // pos 0 maps to Deck[2]. An index past the end of Deck gets the same toast and
                    // removal as a missing tie-up.
                    int deckIndex = BoreholeSelected.DecksAux.Count - 1 - pos;
                    if (deckIndex >= BoreholeSelected.Deck.Count)
                    {
                        DevComponents.DotNetBar.ToastNotification.Show(this, ("You need to do tieup before add an extra..."), null, 3000, eToastGlowColor.None);
                        extras.RemoveAt(extras.Count - 1);

                        prepareDatagridViewTiming();
                        return;
                    }

                    if (BoreholeSelected.Deck[deckIndex].Detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic &&
                            Main.getSelectedElectronicDetonator() != "" &&
                            BoreholeSelected.DetonatingTime >= 0)
                    {

                        extras.Last().detonator = Main.AllDetonators.First(x => x.Name == Main.getSelectedElectronicDetonator()).getCopy();
                        // Uses the same staggering as the in-hole case, but starts from the
                        // matching deck's own firing time.
                        extras.Last().detonator.TimeInhole = BoreholeSelected.Deck[deckIndex].detonatingTime + Main.getDeckOptions().deckElectronicInnerTime * extras.Where(x => x.position == extras.Last().position).Count();


                    }
                }

                
                prepareDatagridViewTiming();

                // Reached after any kept addition, whether or not retiming happened, and turns on
                // the display of extra detonators.
                Main.getConfiguration().ShowExtraDets = true;

            }
            catch { }



        }

        /// <summary>
        /// Returns the index of the first auxiliary deck, in list order, whose drawn top is at or
        /// above pixel y, using the same scale as the click handler. Returns -1 when there are no
        /// decks, none qualifies, or an exception is caught.
        /// </summary>
        private int getExtraPosition(int y)
        {
            try
            {
                if (boreholeSelected.DecksAux.Count == 0)
                {
                    return -1;
                }
                for (int i = 0; i < BoreholeSelected.DecksAux.Count; i++)
                {
                    var deckPosition = panelTiming.Size.Height * 0.9 * (BoreholeSelected.DecksAux[i].position / BoreholeSelected.Length);
                    if (y >= deckPosition)
                    {

                        return i;
                    }
                }
                return -1;

            }
            catch { }
            return -1;
        }
        /// <summary>
        /// Same lookup as the pixel version, but compares y directly with deck positions in
        /// borehole b's length units.
        /// </summary>
        private int getExtraPosition(double y,Borehole b)
        {
            try
            {
                if (b.DecksAux.Count == 0)
                {
                    return -1;
                }
                for (int i = 0; i < b.DecksAux.Count; i++)
                {
                    var deckPosition =  b.DecksAux[i].position;
                    if (y >= deckPosition)
                    {

                        return i;
                    }
                }
                return -1;

            }
            catch { }
            return -1;
        }

        #endregion

        /// <summary>
        /// When the timing or charge tab is selected with several holes, builds a single template
        /// borehole that stands for all of them. With one hole on the timing tab, it only decides
        /// whether the edit-times button is shown.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            var t = (TabControl)sender;
            try
            {
                // Hidden by default; it is shown again only for a single hole on the timing tab
                // with an electronic in-hole detonator.
                buttonEditTimes.Visible = false;

                if (t.SelectedTab == tabPageTiming || t.SelectedTab == tabPageCharge)
                {
                    if (boreholes.Count > 1)
                    {
                        // Length fields are divided by meter2feet to undo the display conversion;
                        // the diameter is passed as shown.
                        BoreholeSelected = new Borehole(new Microsoft.Xna.Framework.Vector3(), Borehole.typeOfBorehole.Production, new DefaultBoreholeConfig
                        {
                            Angle = (float)numericInclination.Value,
                            Azimuth = (float)numericazimuth.Value,
                            Burden = (float)numericCrestBurden.Value/(float)meter2feet,
                            Spacing = (float)numericCrestSpacing.Value / (float)meter2feet,
                            Diameter = (float)numericDiameter.Value,
                            Stemming = (float)numericStemming.Value / (float)meter2feet,
                            Subdrilling = (float)numericSubdrilling.Value / (float)meter2feet
                        });
                        BoreholeSelected.updateLength((float)numericLength.Value / (float)meter2feet);
                        BoreholeSelected.ChargeRuleCode = 0;

                        prepareCharge();

                        // The template gets an in-hole detonator only when every hole that has one
                        // uses the same name; mixed names clear it. Electronic copies have their
                        // in-hole and firing times reset to zero. If no hole has one, the template
                        // keeps what the constructor gave it.
                        if (boreholes.Any(x => x.InholeDetonator != null))
                        {
                            var holesWithInhole = boreholes.Where(x => x.InholeDetonator != null).ToList();
                            if (holesWithInhole.Select(x => x.InholeDetonator.Name).Distinct().Count() == 1)
                            {
                                BoreholeSelected.InholeDetonator  = Main.AllDetonators.Where(x => x.Name == holesWithInhole.First().InholeDetonator.Name).First().getCopy();
                                if (BoreholeSelected.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic)
                                {
                                    BoreholeSelected.InholeDetonator.TimeInhole = 0;
                                    BoreholeSelected.DetonatingTime = 0; 
                                }
                            }
                            else
                            {
                                BoreholeSelected.InholeDetonator = null;

                            }
                        }
                        // If any hole has decks, the template is rebuilt from the hole with the
                        // most auxiliary decks, replacing the form-based template.
                        if (boreholes.Any(x => x.DecksAux.Count > 0))
                        {

                            bool haveDecks = false;
                            int maxPosition = 0;
                            int maxDeckCount = -1000;

                            for (int i = 0; i < boreholes.Count; i++)
                            {
                                // The strict comparison keeps the earliest hole among ties, so
                                // deck counts 2, 3, 3 pick index 1.
                                if (boreholes[i].DecksAux.Count > maxDeckCount)
                                {
                                    maxDeckCount = boreholes[i].DecksAux.Count;
                                    maxPosition = i;
                                    haveDecks = true;
                                }
                            }
                            if (haveDecks)
                            {
                                BoreholeSelected = new Borehole(new Microsoft.Xna.Framework.Vector3(), Borehole.typeOfBorehole.Production, new DefaultBoreholeConfig
                                {
                                    Angle = boreholes[maxPosition].Angle,
                                    Azimuth = boreholes[maxPosition].Azimuth,
                                    Burden = boreholes[maxPosition].Burden,
                                    Spacing = boreholes[maxPosition].Spacing,
                                    Diameter = boreholes[maxPosition].Diameter,
                                    Stemming = boreholes[maxPosition].Stemming,
                                    Subdrilling = boreholes[maxPosition].Subdrilling
                                });
                                BoreholeSelected.updateLength(boreholes[maxPosition].Length);
                                BoreholeSelected.ChargeRuleCode = 0;
                                prepareCharge();
                                if (boreholes[maxPosition].InholeDetonator != null) 
                                {
                                    BoreholeSelected.InholeDetonator = boreholes[maxPosition].InholeDetonator.getCopy();
                                    BoreholeSelected.DetonatingTime = 0;
                                    BoreholeSelected.InholeDetonator.TimeInhole = 0; 
                                }
                                else
                                {
                                    BoreholeSelected.InholeDetonator = null;

                                }

                                // New lists are built from getCopy of each deck, so the template's
                                // lists are separate from the source hole's lists.
                                boreholeSelected.Deck = boreholes[maxPosition].Deck.Select(x => x.getCopy()).ToList();
                                boreholeSelected.DecksAux = boreholes[maxPosition].DecksAux.Select(x => x.getCopy()).ToList();
                            }
                        }
                    }
                    else if (t.SelectedTab == tabPageTiming)
                    {
                        // Single-hole branch: the edit-times button appears only for an electronic
                        // in-hole detonator.
                        if (boreholeSelected.InholeDetonator!= null  && boreholeSelected.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic)
                        {
                            buttonEditTimes.Visible = true;

                        }

                    }
                }
            }
            catch { }
        }

        private void toolTip1_Popup(object sender, PopupEventArgs e)
        {

        }

        #region Biiiggrr
        private void warningBox2_VisibleChanged(object sender, EventArgs e)
        {
            // Keeps the warning panel's visibility in step with warningBox2.
            this.panelWarning.Visible = warningBox2.Visible;
        }
        #endregion

        private void comboBoxDrill_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Metric mode shows the drill diameter in whole millimetres; otherwise it is
                // converted from mm to inches with one decimal. This label update runs even when
                // canChange is false.
                if (Main.getConfiguration().IsMetric)
                    labelDiameter.Text = String.Format("{0:0}", allDrillings.First(x => x.Name == comboBoxDrill.Text).Diameter) + " mm";
                else
                    labelDiameter.Text = String.Format("{0:0.0}", metricAndImperial.toImperial(allDrillings.First(x => x.Name == comboBoxDrill.Text).Diameter, units.mm2in, Main)) + " in";
            }
            catch { }

            if (!canChange) return;

            var drill = allDrillings.First(x => x.Name == comboBoxDrill.Text);
            this.numericDiameter.Value = drill.Diameter;
            numericDiameterFloat = (float)numericDiameter.Value;

            try
            {
                if (!canChange) return;
                // The stored value is the numeric value divided by 1000, so 115 is saved as 0.115.
                DatabaseUpdate.updateConfiguration("diameterBorehole", 0, "", (float)numericDiameter.Value / 1000);
                // The diameterInfo record is diameter;name;price, each number with three decimals
                // in the current culture's format.
                string x = string.Format("{0:0.000}", drill.Diameter) + ";" +
                drill.Name + ";" + string.Format("{0:0.000}", drill.Price);
                DatabaseUpdate.updateConfiguration("diameterInfo", 0, x, 0);

                // Main receives a copy, while the selected borehole keeps the drill object itself.
                Main.DrillingToBeUsed = drill.getCopy();



                BoreholeSelected.Drilling = drill;
                // The diameter is divided by 1000 before update recomputes the borehole, and mount
                // then redraws it.
                BoreholeSelected.Diameter = (float)numericDiameter.Value / 1000;
                BoreholeSelected.update();

                numericDiameter.Enabled = false; numericDiameter.Enabled = true;

                mount(BoreholeSelected);

            }
            catch { }

            
        }

        /// <summary>
        /// Returns six strings in a fixed order: drill name, stemming, subdrilling, ideal burden,
        /// tolerance and view. Length fields are divided by meter2feet; tolerance is kept as shown.
        /// The selection handler reads records as the configuration name followed by these same six
        /// fields.
        /// </summary>
        public List<string> getActualConfiguration()
        {
            List<string> config = new List<string>();

            try
            {
                config.Add(comboBoxDrill.Text);
                // string.Format uses the current culture, so the decimal separator may be a comma;
                // values are read back through DotComaSelection.
                config.Add(string.Format("{0:0.000}", numericStemming.Value / meter2feet));
                config.Add(string.Format("{0:0.000}", numericSubdrilling.Value / meter2feet));
                config.Add(string.Format("{0:0.000}", numericidealburden.Value / meter2feet));
                config.Add(string.Format("{0:0.000}", numerictollerance.Value));
                config.Add(string.Format("{0:0.000}", numericview.Value / meter2feet));
            }
            catch { }

            return config;
        }

        /// <summary>
        /// Adds the given name to the configuration list and makes it the combo's text.
        /// </summary>
        public void addNewConfiguration(string config)
        {
            try
            {
                comboBoxConfiguration.Items.Add(config);
                comboBoxConfiguration.Text = config;

            }
            catch { }
        }

        private void buttonX3_Click(object sender, EventArgs e)
        {

            var boreholeConfigAdd = new BoreholeInfoAddConfiguration(this);
            // Shown modally with this form passed in, so this handler waits until the dialog
            // closes.
            boreholeConfigAdd.ShowDialog();

        }

        private void buttonX2_Click_1(object sender, EventArgs e)
        {
            try
            {

                // An empty entry stands for no configuration and cannot be deleted.
                if (comboBoxConfiguration.Text == "") return;

                // Deletes the stored boreholeInfoConfig entries matching the current text, then
                // reloads the list.
                DatabaseUpdate.deleteConfigurationByString("boreholeInfoConfig", comboBoxConfiguration.Text);

                mountConfigs();

            }
            catch { }
        }

        private void mountConfigs()
        {
            try
            {
                comboBoxConfiguration.Items.Clear();
                // The blank first item lets the user choose no configuration; the selection
                // handler returns on it.
                comboBoxConfiguration.Items.Add("");

                List<DatabaseDefaultConfiguration> configs = DatabaseExtraction.getAllConfigurations();
                configs = configs.Where(x => x.configName == "boreholeInfoConfig").ToList();

                for (int i = 0; i < configs.Count; i++)
                {
                    // Only the first ';'-separated field, the configuration name, is listed.
                    var conf = configs[i].stringValue.Split(';').ToList();
                    if (conf.Count > 0)
                        comboBoxConfiguration.Items.Add(conf[0]);

                }

            }
            catch { }

        }

        /// <summary>
        /// Loads the stored configuration whose name matches the combo text and writes its values
        /// into the drill combo and numeric fields.
        /// </summary>
        private void comboBoxConfiguration_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (comboBoxConfiguration.Text == "") return;

                List<DatabaseDefaultConfiguration> configs = DatabaseExtraction.getAllConfigurations();
                configs = configs.Where(x => x.configName == "boreholeInfoConfig").ToList();

                for (int i = 0; i < configs.Count; i++)
                {

                    var conf = configs[i].stringValue.Split(';').ToList();
                    if (conf.Count > 0 && conf.First() == comboBoxConfiguration.Text)
                    {
                        for (int j = 0; j < comboBoxDrill.Items.Count; j++)
                        {
                            if (comboBoxDrill.Items[j].ToString() == conf[1])
                            {
                                // Changing SelectedItem raises the drill combo's own handler,
                                // which also updates the diameter.
                                comboBoxDrill.SelectedItem = comboBoxDrill.Items[j];
                                break;
                            }
                        }


                        // Multiplying by meter2feet reverses the division applied when saving;
                        // tolerance is saved and restored unconverted. A record with fewer than
                        // seven fields throws at the first missing index, and controls already set
                        // stay changed.
                        numericStemming.Value = (decimal)NumberComaDotChoose.DotComaSelection(conf[2]) * meter2feet;
                        numericSubdrilling.Value = (decimal)NumberComaDotChoose.DotComaSelection(conf[3]) * meter2feet;
                        numericidealburden.Value = (decimal)NumberComaDotChoose.DotComaSelection(conf[4]) * meter2feet;
                        numerictollerance.Value = (decimal)NumberComaDotChoose.DotComaSelection(conf[5]);
                        this.numericview.Value = (decimal)NumberComaDotChoose.DotComaSelection(conf[6]) * meter2feet;

                        // Stops at the first matching name, so later records with the same name
                        // are never applied.
                        return;
                    }


                }
            }
            catch { }
        }

        private void checkBoxPacking_CheckedChanged(object sender, EventArgs e)
        {
            // The packing factor can be edited only while packing is checked.
            numericUpDownPackingFactor.Enabled = checkBoxPacking.Checked;
        }





        #region Charge

        /// <summary>
        /// Recalculates and shows charge, volume and powder factor for a single borehole when the
        /// explosive changes. It does nothing with several holes or while canChange is false.
        /// </summary>
        private void InputedChargeExplosive_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!canChange) return;

                if (boreholes.Count == 1)
                {
                    ChargeRule.calculateChargeCylinder(0, BoreholeSelected, tempChargeRule);
                    labelTotalCharge.Text = Translation.getTranslation("Total Charge: ", Main) + string.Format("{0:0.0}", BoreholeSelected.getCharge * (double)kilo2pound) + (Main.getConfiguration().IsMetric ? " Kg" : " Lb");
                    labelHoleVolume.Text = Translation.getTranslation("Hole Volume: ", Main) + string.Format("{0:0.0}", BoreholeSelected.getVolume * metroCubico2Yd3) + (Main.getConfiguration().IsMetric ? " m³" : " yd³");
                    // Powder factor is charge over volume in display units, so 100 kg in 40 m³
                    // shows 2.500.
                    labelPowderFactor.Text = Translation.getTranslation("Powder Factor: ", Main) + string.Format("{0:0.000}", (BoreholeSelected.getCharge * (double)kilo2pound) / (BoreholeSelected.getVolume * metroCubico2Yd3)) + (Main.getConfiguration().IsMetric ? " Kg/m³" : " Lb/Yd³");

                }
            }
            catch { }

        }

        /// <summary>
        /// Runs the same single-hole recalculation when the inputed charge value changes.
        /// </summary>
        private void inputedCharge_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (!canChange) return;

                if (boreholes.Count == 1)
                {
                    ChargeRule.calculateChargeCylinder(0, BoreholeSelected, tempChargeRule);
                    labelTotalCharge.Text = Translation.getTranslation("Total Charge: ", Main) + string.Format("{0:0.0}", BoreholeSelected.getCharge * (double)kilo2pound) + (Main.getConfiguration().IsMetric ? " Kg" : " Lb");
                    labelHoleVolume.Text = Translation.getTranslation("Hole Volume: ", Main) + string.Format("{0:0.0}", BoreholeSelected.getVolume * metroCubico2Yd3) + (Main.getConfiguration().IsMetric ? " m³" : " yd³");
                    labelPowderFactor.Text = Translation.getTranslation("Powder Factor: ", Main) + string.Format("{0:0.000}", (BoreholeSelected.getCharge * (double)kilo2pound) / (BoreholeSelected.getVolume * metroCubico2Yd3)) + (Main.getConfiguration().IsMetric ? " Kg/m³" : " Lb/Yd³");

                }
            }
            catch { }

        }

        private void checkBoxInputedCharge_CheckedChanged(object sender, EventArgs e)
        {
            // Only the label's enabled state follows the checkbox.
            labelInputedCharge.Enabled = checkBoxInputedCharge.Checked;


        }

        /// <summary>
        /// Maps combo index 0 to 3 onto Production, Buffer, Contour and Ghost. Any other index
        /// leaves the type unchanged, but update still runs.
        /// </summary>
        private void comboBoxTypeOfHole_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!canChange) return;

                if (boreholes.Count == 1)
                {
                    switch (comboBoxTypeOfHole.SelectedIndex)
                    {
                        case 0:
                            {
                                BoreholeSelected.Type = Borehole.typeOfBorehole.Production;
                                break;

                            }
                        case 1:
                            {
                                BoreholeSelected.Type = Borehole.typeOfBorehole.Buffer;
                                break;

                            }
                        case 2:
                            {
                                BoreholeSelected.Type = Borehole.typeOfBorehole.Contour;
                                break;

                            }
                        case 3:
                            {
                                BoreholeSelected.Type = Borehole.typeOfBorehole.Ghost;
                                break;

                            }
                    }


                    BoreholeSelected.update();
                }
            }
            catch { }
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // The label text box can be edited only while cBoxLabel is checked.
            textBoxLabel.Enabled = cBoxLabel.Checked;
        }


        #endregion





    }
}
