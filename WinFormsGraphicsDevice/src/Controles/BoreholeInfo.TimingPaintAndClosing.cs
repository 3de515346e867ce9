/*
 * Lets the borehole info form apply its charge settings to every ghost hole, recalculate the blast
 * when the form closes, save its view options, and draw the selected hole's charge and timing
 * column. The ghost-charge handler and the closing handler both end with
 * ChargeRule.calculateChargeCylinder over terrain boreholes, using the shared Main.AllChargeRules
 * list. The paint handler reads BoreholeSelected, boreholes, extraDetonators and
 * dataGridViewTiming. When BoreholeSelected is null, it builds a placeholder hole from the numeric
 * inputs. Every handler swallows exceptions, so a failure stops the remaining steps without any
 * message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class;
using Microsoft.SqlServer.Server;

namespace WinFormsGraphicsDevice.Controles
{
    public partial class BoreholeInfo : System.Windows.Forms.Form
    {
        #region Evento
        /// <summary>
        /// Copies the form's stemming, charge list and packing settings onto every Ghost borehole
        /// in the terrain, then refreshes detonating times. If exactly one borehole is open in the
        /// form, it also refreshes the summary labels.
        /// </summary>
        private void buttonItemApplyChargeGhost_Click(object sender, EventArgs e)
        {
            try
            {
                // The rule code stays -1 for every ghost hole, so each hole's charge comes from
                // its own InputedChargeList rather than from a stored rule.
                int code = -1;
                stemmingType stemType = stemmingType.air;
                // A stem type is only needed when its checkbox is ticked. Text that is not a
                // stemmingType name stops the whole operation before any hole is changed.
                if (cbStemmingType.CheckState == CheckState.Checked && !System.Enum.TryParse(comboBoxStemmingType.Text, out stemType))
                {
                    MessageBox.Show(Translation.getTranslation("Invalid stemming type.", Main));
                    return;
                }
                int failed = 0;

                // Holes of any other type are not touched.
                foreach (var item in Main.getTerrain().BoreholesList.Where(x=>x.Type == Borehole.typeOfBorehole.Ghost))
                {
                    // Each hole has its own try, so one failing hole is counted and the loop moves
                    // on to the next.
                    try
                    {
                    if (cbStemmingType.CheckState == CheckState.Checked)
                    {
                        item.StemType = stemType;
                    }

                    if (cbPorcentagem2.CheckState == CheckState.Checked)
                    {                        
                        // The input is a percentage of hole length. For example, 20 on a 10 m hole
                        // gives 2 m of stemming.
                        item.Stemming = (float)doubleInputStemmingPercente.Value / 100f * item.Length;
                        // Stemming may not reach into the subdrilling zone. On a 10 m hole with 9
                        // m subdrilling, 2 m is cut to 1 m.
                        if (item.Stemming>item.Length-item.Subdrilling)
                            item.Stemming = item.Length - item.Subdrilling;
                    }                   

                    // Each hole gets its own list object, so later adds or removes on one hole's
                    // list do not affect the form's list or other holes.
                    item.InputedChargeList = new List<InputedChargeAuxiliar>(InputedChargeList);

                    if (checkBoxPacking.Checked)
                    {
                        item.Crushing = (double)numericUpDownPackingFactor.Value;
                    }

                    item.ChargeRuleCode = code;
                    // Extra detonators and decks are cleared, so the new charge fully replaces any
                    // earlier layout. The stem type is written again after update only when the
                    // checkbox is ticked.
                    item.ExtraDetonators = new List<ExtraDetonator>();
                    ChargeRule.calculateChargeCylinder(code, item, Main.AllChargeRules);
                    item.update();
                    item.Deck = new List<deck>();
                    if (cbStemmingType.CheckState == CheckState.Checked)
                        item.StemType = stemType;
                    }
                    catch { failed++; }
                }
                // Drops every charge rule whose Code no ghost or other borehole still uses, which
                // keeps AllChargeRules from growing with each apply.
                Main.AllChargeRules = Main.AllChargeRules.Where(x => Main.getTerrain().BoreholesList.Any(p => p.ChargeRuleCode == x.Code)).ToList();
                // Charge changes can alter timing, so times are searched again after all holes are
                // updated.
                Main.FindDetonatingTimes.TryFindTimes();

                if (failed > 0)
                    MessageBox.Show(failed + Translation.getTranslation(" ghost holes could not be charged.", Main));
                DevComponents.DotNetBar.ToastNotification.Show(Main, "Ghost holes charged...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                // The labels describe a single hole, so they are only refreshed when the form is
                // editing exactly one.
                if (boreholes.Count == 1)
                {
                    ChargeRule.calculateChargeCylinder(0, BoreholeSelected, tempChargeRule);
                    labelTotalCharge.Text = Translation.getTranslation("Total Charge: ", Main) + String.Format("{0:0.0}", BoreholeSelected.getCharge * (double)kilo2pound) + (Main.getConfiguration().IsMetric ? " Kg" : " Lb");
                    labelHoleVolume.Text = Translation.getTranslation("Hole Volume: ", Main) + String.Format("{0:0.0}", BoreholeSelected.getVolume * metroCubico2Yd3) + (Main.getConfiguration().IsMetric ? " m³" : " yd³");
                    // The powder factor is charge divided by volume, both converted with the same
                    // factors as the two labels above. For example, 50 kg in 20 m³ gives 2.500
                    // Kg/m³.
                    labelPowderFactor.Text = Translation.getTranslation("Powder Factor: ", Main) + String.Format("{0:0.000}", (BoreholeSelected.getCharge * (double)kilo2pound) / (BoreholeSelected.getVolume * metroCubico2Yd3)) + (Main.getConfiguration().IsMetric ? " Kg/m³" : " Lb/Yd³");
                }

            }
            catch { }
        }

        /// <summary>
        /// Recalculates terrain-dependent data for the edited hole and the whole blast. Because the
        /// steps run in order inside one try, an exception leaves all later steps undone, and the
        /// form still closes.
        /// </summary>
        private void BoreholeInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                SelectedLines = new List<Line>();
                saveOptions();
                FindAltitud.boolPlusPosition res = new FindAltitud.boolPlusPosition();
                // Snaps the hole onto the terrain surface. The position is kept unchanged when no
                // terrain point is found.
                res = FindAltitud.GetXyzPosition(Main, BoreholeSelected.Position);
                if (res.founded)
                    BoreholeSelected.Position = res.position;

                BoreholeSelected.update();
                // Burden and spacing only depend on the hole's line, and they must be recalculated
                // before the lines and crush zones are rebuilt.
                Borehole.calculateAllBurdenSpacing(BoreholeSelected.LineNumber);
                LineBorehole.updateAll(Main);
                CrushAndCrack allCrushAndCrack = new CrushAndCrack();
                allCrushAndCrack.calculateAll(Main);
                foreach (Borehole item in Main.getTerrain().BoreholesList)
                {
                    // Every borehole is recharged with its own rule code, so changes to shared
                    // rules made in the form reach all holes.
                    ChargeRule.calculateChargeCylinder(item.ChargeRuleCode, item, Main.AllChargeRules);
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Stores the tree's check states and the two increment values as JSON in user settings,
        /// then closes an open BoreholeInfoIncrement form.
        /// </summary>
        private void saveOptions()
        {
            try
            {
                boreholeInfoOptions bio = new boreholeInfoOptions();
                bio.checkboxView = "";

                // Writes one digit per top-level node, joined by dashes. For example, checked,
                // unchecked, checked gives "1-0-1".
                for (int i = 0; i < advTree1.Nodes.Count; i++)
                {
                    bio.checkboxView += (advTree1.Nodes[i].CheckState == System.Windows.Forms.CheckState.Checked ? "1" : "0");
                    if (i < advTree1.Nodes.Count - 1)
                        bio.checkboxView += "-";
                }

                bio.spacingIncrement = (double)numericCrestSpacing.Increment;
                bio.burdenIncrement = (double)numericCrestBurden.Increment;

                string json = JsonConvert.SerializeObject(bio);
                Properties.Settings.Default.boreholeInfoOptions = json;
                Properties.Settings.Default.Save();

                // Only the first BoreholeInfoIncrement window found is closed. The break also
                // stops the loop from running on after OpenForms has changed.
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    if (Application.OpenForms[i].GetType() == typeof(BoreholeInfoIncrement))
                    {
                        Application.OpenForms[i].Close();
                        break;
                    }
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Draws the hole as a column 10% of the panel width and 90% of its height, with stemming,
        /// decks, detonator labels and extra detonators. Positions are fractions of hole length
        /// scaled to that height.
        /// </summary>
        private void panelTiming_Paint(object sender, PaintEventArgs e)
        {
            int row = 0;
            try
            {
                #region startProperties
                // With no selected hole, the column is drawn from a temporary Production hole
                // built from the form's inputs.
                if (BoreholeSelected is null)
                {
                    // Burden, spacing, stemming and subdrilling are divided by meter2feet, and
                    // angle, azimuth and diameter are used as entered.
                    BoreholeSelected = new Borehole(
                    new Microsoft.Xna.Framework.Vector3(),
                    Borehole.typeOfBorehole.Production,
                    new DefaultBoreholeConfig()
                    {
                        Angle = (float)numericInclination.Value,
                        Azimuth = (float)numericazimuth.Value,
                        Burden = (float)numericCrestBurden.Value / (float)meter2feet,
                        Spacing = (float)numericCrestSpacing.Value / (float)meter2feet,
                        Diameter = (float)numericDiameter.Value,
                        Stemming = (float)numericStemming.Value / (float)meter2feet,
                        Subdrilling = (float)numericSubdrilling.Value / (float)meter2feet
                    });
                    BoreholeSelected.updateLength((float)numericLength.Value / (float)meter2feet);
                    BoreholeSelected.ChargeRuleCode = 0;
                    BoreholeSelected.Deck = new List<deck>();
                    BoreholeSelected.DecksAux = new List<deckAux>();
                    prepareCharge();
                    // Takes its deck layout from the open borehole with the most DecksAux entries.
                    if (boreholes.Any(x => x.DecksAux.Count > 0))
                    {
                        for (int i = 0; i < boreholes.Count; i++)
                        {
                            // The comparison is against the count just copied. Only a strictly
                            // larger count replaces it, so on a tie the first such borehole wins.
                            if (boreholes[i].DecksAux.Count > boreholeSelected.DecksAux.Count)
                            {
                                boreholeSelected.Deck = boreholes[i].Deck.Select(x => x.getCopy()).ToList();
                                boreholeSelected.DecksAux = boreholes[i].DecksAux.Select(x => x.getCopy()).ToList();
                            }
                        }
                    }
                }
                #endregion
                #region Collor
                // Any other hole type keeps the default Color value for its fill.
                System.Drawing.Color color = new System.Drawing.Color();
                switch (BoreholeSelected.Type)
                {
                    case Borehole.typeOfBorehole.Buffer:
                        color = System.Drawing.Color.FromArgb(Main.getConfiguration().BufferBlastHoleColor.R, Main.getConfiguration().BufferBlastHoleColor.G, Main.getConfiguration().BufferBlastHoleColor.B);
                        break;
                    case Borehole.typeOfBorehole.Contour:
                        color = System.Drawing.Color.FromArgb(Main.getConfiguration().ContourBlastholeColor.R, Main.getConfiguration().ContourBlastholeColor.G, Main.getConfiguration().ContourBlastholeColor.B);
                        break;
                    case Borehole.typeOfBorehole.Ghost:
                        color = System.Drawing.Color.FromArgb(Main.getConfiguration().GhostBlastholeColor.R, Main.getConfiguration().GhostBlastholeColor.G, Main.getConfiguration().GhostBlastholeColor.B);
                        break;
                    case Borehole.typeOfBorehole.Production:
                        color = System.Drawing.Color.FromArgb(Main.getConfiguration().ProductionBlastHoleColor.R, Main.getConfiguration().ProductionBlastHoleColor.G, Main.getConfiguration().ProductionBlastHoleColor.B);
                        break;
                    default:
                        break;
                }
                #endregion
                #region Calc
                // Stemming is drawn from the top. For example, 3 m on a 10 m hole with a 200 px
                // panel gives 0.3 × 180 = 54 px.
                float percentStemming = BoreholeSelected.Stemming / BoreholeSelected.Length;
                float with = (float)(panelTiming.Size.Height * 0.9) * percentStemming;

                System.Drawing.Graphics g = e.Graphics;

                // The filled stemming rectangle is drawn first, and the full-length outline is
                // then drawn over it.
                System.Drawing.Rectangle rectangle = new Rectangle(0, 0, (int)(panelTiming.Width * 0.1), (int)with);
                g.FillRectangle(new System.Drawing.SolidBrush(color), rectangle);
                g.DrawRectangle(new Pen(Color.Black), rectangle);

                rectangle = new Rectangle(0, 0, (int)(panelTiming.Width * 0.1), (int)(panelTiming.Size.Height * 0.9));
                g.DrawRectangle(new Pen(Color.Black), rectangle);

                if (BoreholeSelected.DecksAux.Count > 0)
                {
                    List<int> positionY = new List<int>();
                    // Decks are walked from last to first. With three decks, positionY ends as top
                    // of deck 1, top of deck 0, then hole bottom, and Deck[i] is labelled at
                    // positionY[i].
                    for (int i = BoreholeSelected.DecksAux.Count - 1; i >= 0; i--)
                    {
                        var positionFirt = (float)BoreholeSelected.DecksAux[i].position / BoreholeSelected.Length * panelTiming.Size.Height * 0.9;
                        var size = (float)BoreholeSelected.DecksAux[i].length / BoreholeSelected.Length * panelTiming.Size.Height * 0.9;
                        rectangle = new Rectangle(0, (int)positionFirt, (int)(panelTiming.Width * 0.1), (int)size);
                        g.FillRectangle(new System.Drawing.SolidBrush(color), rectangle);
                        g.DrawRectangle(new Pen(Color.Black), rectangle);
                        // The last deck adds no position, and the hole bottom is appended after
                        // deck 0, so the list holds exactly one entry per deck.
                        if (i < BoreholeSelected.DecksAux.Count - 1)
                            positionY.Add((int)positionFirt);
                        if (i == 0)
                        {
                            positionY.Add((int)(panelTiming.Size.Height * 0.9));

                        }
                    }
                    // A Deck entry with no matching positionY entry gets no label.
                    for (int i = 0; i < BoreholeSelected.Deck.Count; i++)
                    {
                        if (i < BoreholeSelected.Deck.Count)
                        {
                            var text = BoreholeSelected.Deck[i].Detonator.Name;
                            if (BoreholeSelected.Deck[i].Detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic)
                            {
                                text = text + " - Delay: " + (boreholes.Count == 1 && (BoreholeSelected.Deck[i].detonatingTime >= 0) ? $"{BoreholeSelected.Deck[i].detonatingTime:0}" + "ms" : "-");
                            }
                            else
                            {
                                text = text + " - Delay: " + $"{BoreholeSelected.Deck[i].Detonator.TimeInhole:0}" + "ms";
                            }
                            SizeF sizeString = g.MeasureString(text, new System.Drawing.Font("arial", 7));
                            if (i < positionY.Count)
                            {
                                // IsValidDetonatorAndCharge index 0 belongs to the in-hole
                                // detonator, so deck i reads i+1. A missing entry counts as valid.
                                if ((BoreholeSelected.IsValidDetonatorAndCharge.Count > (i + 1) ? BoreholeSelected.IsValidDetonatorAndCharge[i + 1] : true))
                                {
                                    int position = positionY[i];
                                    // The text sits just above the mark at 12% of the width, and a
                                    // red dot with the text's height as its diameter is centred at
                                    // 5% of the width.
                                    g.DrawString(text, new System.Drawing.Font("arial", 7), new SolidBrush(Color.Black), (int)(panelTiming.Width * 0.12), (position - sizeString.Height));
                                    g.FillEllipse(new SolidBrush(Color.Red), (int)(panelTiming.Width * 0.05) - (int)(sizeString.Height / 2), position - (int)(sizeString.Height / 2), sizeString.Height, sizeString.Height);
                                }
                            }
                        }
                    }
                    if (BoreholeSelected.InholeDetonator != null)
                    {
                        // The in-hole detonator is drawn only when index 0 is valid or missing.
                        if ((BoreholeSelected.IsValidDetonatorAndCharge.Count > 0 ? BoreholeSelected.IsValidDetonatorAndCharge[0] : true))
                        {
                            var text = BoreholeSelected.InholeDetonator.Name;
                            if (BoreholeSelected.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic)
                            {
                                text = text + " - Delay: " + (boreholes.Count == 1 && (BoreholeSelected.DetonatingTime >= 0) ? $"{BoreholeSelected.DetonatingTime:0}" + "ms" : "-");
                            }
                            else
                            {
                                text = text + " - Delay: " + $"{BoreholeSelected.InholeDetonator.TimeInhole:0}" + "ms";
                            }
                            SizeF sizeString = g.MeasureString(text, new System.Drawing.Font("arial", 7));
                            // The in-hole detonator is placed at the start of the last DecksAux
                            // entry.
                            int position = (int)((float)BoreholeSelected.DecksAux.Last().position / BoreholeSelected.Length * panelTiming.Size.Height * 0.9);
                            g.DrawString(text, new System.Drawing.Font("arial", 7), new SolidBrush(Color.Black), (int)(panelTiming.Width * 0.12), (position - sizeString.Height));
                            g.FillEllipse(new SolidBrush(Color.Red), (int)(panelTiming.Width * 0.05) - (int)(sizeString.Height / 2), position - (int)(sizeString.Height / 2), sizeString.Height, sizeString.Height);
                        }
                    }
                }
                else
                {
                    int Ystring = 0;
                    // With no decks, only row 0's detonator name in column 1 is drawn. Ystring
                    // stays 0, so that label sits at the hole bottom.
                    for (row = 0; row < dataGridViewTiming.Rows.Count; row++)
                    {
                        if (dataGridViewTiming[1, row].Value != null && dataGridViewTiming[1, row].Value.ToString() != "")
                        {
                            if (row == 0)
                            {
                                var text = dataGridViewTiming[1, row].Value.ToString();
                                // First throws when no detonator has this name. The outer catch
                                // then ends painting, so extra detonators are not drawn either.
                                var temp = Main.AllDetonators.First(x => x.Name == dataGridViewTiming[1, row].Value.ToString());
                                if (temp.TypeDetonator == Detonator.typeOfDetonator.Electronic)
                                {
                                    text = text + " - Delay: " + (boreholes.Count == 1 && (BoreholeSelected.DetonatingTime >= 0) ? $"{BoreholeSelected.DetonatingTime:0}" + "ms" : "-");
                                }
                                else
                                {
                                    text = text + " - Delay: " + $"{temp.TimeInhole:0}" + "ms";
                                }
                                SizeF sizeString = g.MeasureString(text, new System.Drawing.Font("arial", 7));
                                int position = (int)(panelTiming.Size.Height * 0.9) - Ystring;
                                g.DrawString(text, new System.Drawing.Font("arial", 7), new SolidBrush(Color.Black), (int)(panelTiming.Width * 0.12), (position - sizeString.Height));
                                g.FillEllipse(new SolidBrush(Color.Red), (int)(panelTiming.Width * 0.05) - (int)(sizeString.Height / 2), position - (int)(sizeString.Height / 2), sizeString.Height, sizeString.Height);
                            }
                        }
                    }
                }
                // The count is drawn in 12 pt semi-transparent red, right-aligned with a 1 px
                // margin, 25 px from the top.
                if (BoreholeSelected.ExtraDetonators.Count > 0 || extraDetonators.Count > 0)
                {
                    string s = "+ " + (boreholes.Count == 1 ? BoreholeSelected.ExtraDetonators.Count.ToString() : extraDetonators.Count.ToString()) + " extra detonators";
                    SizeF sizeS = g.MeasureString(s, new System.Drawing.Font("arial", 12));
                    g.DrawString(s, new System.Drawing.Font("arial", 12), new SolidBrush(Color.FromArgb(100, System.Drawing.Color.Red)), panelTiming.Width - sizeS.Width-1, 25);


                    // One open borehole shows its own extra detonators, and several show the
                    // form-level list.
                    List<WinFormsGraphicsDevice.Class.Elements_Class.Borehole.ExtraDetonator> extraDetonatorsAux = ( boreholes.Count == 1)? BoreholeSelected.ExtraDetonators : extraDetonators ;
                    double radius = panelTiming.Size.Width * 0.02;

                    for (int i = 0; i < extraDetonatorsAux.Count; i++)
                    {
                        var text = (i + 1) + ") " + extraDetonatorsAux[i].detonator.Name;
                        // As with electronic deck detonators, the delay is shown only when one
                        // borehole is open and TimeInhole is not negative.
                        text = text + " - Delay: " + (boreholes.Count == 1 && (extraDetonatorsAux[i].detonator.TimeInhole >= 0) ? $"{extraDetonatorsAux[i].detonator.TimeInhole:0}" + "ms" : "-");

                        SizeF sizeString = g.MeasureString(text, new System.Drawing.Font("arial", 7));
                        // positionInsidePercent is a fraction of the drawn height. For example,
                        // 0.5 on a 200 px panel gives 90 px.
                        int position = (int)(panelTiming.Size.Height * 0.9 * extraDetonatorsAux[i].positionInsidePercent);
                        g.DrawString(text, new System.Drawing.Font("arial", 7), new SolidBrush(Color.Blue), (int)(panelTiming.Width * 0.12), (position - sizeString.Height));
                        // Extra detonators use blue circles whose radius is 2% of the panel width,
                        // so their size does not depend on the font.
                        g.FillEllipse(new SolidBrush(Color.Blue), (int)(panelTiming.Width * 0.05) - (int)radius, position - (int)radius, (int)(2 * radius), (int)(2 * radius));
                    }
                }
                #endregion
            }
            catch (Exception ex)
            { }
        }
        #endregion Evento
    }
}
