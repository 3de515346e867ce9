/*
 * Fills the borehole information form from one Borehole. It first recalculates the charge cylinder
 * of the previously shown hole, then makes the new hole the current one and fills in any zero
 * length, burden or spacing on the hole itself. Next it writes the hole's geometry, coordinates,
 * stemming, critical burden and charge totals into the form's controls. Lengths are multiplied by
 * meter2feet and coordinates by transformToFeet. canChange is false while the controls are
 * assigned and is set back to true before the charge and timing views are rebuilt.
 */
using DevComponents.DotNetBar.Controls;
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;

namespace WinFormsGraphicsDevice.Controles
{
    public partial class BoreholeInfo : Form
    {
        /// <summary>
        /// Function that shows the values of a Borehole object on YOUR screen.
        /// </summary>
        /// <param name="hole">Borehole object</param>
        public void mount(Borehole hole)
        {
            try
            {
                // A new list is built, so adding or removing entries on the form's list leaves the
                // hole's own list unchanged; the entries themselves are shared.
                InputedChargeList = new List<InputedChargeAuxiliar>(hole.InputedChargeList);
                // A zero length would divide by zero further down: in the stemming point along the
                // hole axis and in the stemming percentage, where decimal division throws.
                if (hole.Length == 0)
                {
                    hole.updateLength(0.01f);
                }
                // The hole shown until now gets its charge cylinder recalculated before
                // BoreholeSelected is replaced below, with the same zero-length guard.
                if (BoreholeSelected != null)
                {
                    if (BoreholeSelected.Length == 0)
                    {
                        BoreholeSelected.updateLength(0.01f);
                    }

                    ChargeRule.calculateChargeCylinder(BoreholeSelected.ChargeRuleCode, BoreholeSelected, Main.AllChargeRules);
                }
                // The labels hold plain titles until the totals are written near the end, so an
                // exception in between leaves them without numbers.
                labelTotalCharge.Text = Translation.getTranslation(Translation.getTranslation("Total Charge:", Main), Main);
                labelHoleVolume.Text = Translation.getTranslation("Hole Volume:", Main);
                labelPowderFactor.Text = Translation.getTranslation("Powder Factor:", Main);

                // From here on, BoreholeSelected is the new hole, so the panel refreshes and every
                // later use of BoreholeSelected read its values.
                BoreholeSelected = hole;
                panelTiming.Refresh();
                panelBorehole.Refresh();
                // A LineNumber below 1 shows the warning panel and both warning boxes; any other
                // value hides all three.
                if (hole.LineNumber < 1)
                {
                    warningBox1.Visible = true;
                    warningBox2.Visible = true;
                    panelWarning.Visible = true;
                }
                else
                {
                    panelWarning.Visible = false;
                    warningBox1.Visible = false;
                    warningBox2.Visible = false;
                }

                // Stays false until every control below has been given its value; it is set back
                // just before prepareCharge.
                canChange = false;
                // The label, stemming type and drill are written only when boreholes holds exactly
                // one entry.
                if(boreholes.Count == 1)
                {
                    textBoxGeometryLabel.Text = hole.Label;
                    comboBoxStemmingType.Text = hole.StemType.ToString();

                    // A drilling with an empty name is matched by diameter in millimetres, e.g.
                    // Diameter 0.1016 gives 101.6, rounded to 102. If none matches, a drilling
                    // named "102" with price 0 is added to allDrillings and to the combo box.
                    if(hole.Drilling.Name == "")
                    {
                        if(allDrillings.Any(x => x.Diameter == (int)Math.Round(hole.Diameter * 1000, 0)))
                        {
                            hole.Drilling = allDrillings.First(x => x.Diameter == (int)Math.Round(hole.Diameter * 1000, 0));
                            comboBoxDrill.Text = hole.Drilling.Name;
                        }
                        else
                        {
                            Drilling d = new Drilling
                            {
                                Diameter = (int)Math.Round(hole.Diameter * 1000, 0),
                                Name = Math.Round(hole.Diameter * 1000, 0).ToString(),
                                Price = 0
                            };
                            allDrillings.Add(d);
                            hole.Drilling = d;

                            comboBoxDrill.Items.Add(d.Name);
                            comboBoxDrill.Text = allDrillings.Last().Name;
                        }
                    }
                    else
                    {
                        comboBoxDrill.Text = hole.Drilling.Name;
                    }
                }

                // A zero burden or spacing takes the average over boreholes when there are
                // several, or the first entry's values otherwise. First() throws on an empty
                // collection, which ends in the catch.
                if (hole.Burden == 0 || hole.Spacing == 0)
                {
                    if (boreholes.Count > 1)
                    {
                        hole.Burden = boreholes.Average(x => x.Burden);
                        hole.Spacing = boreholes.Average(x => x.Spacing);
                    }
                    else
                    {
                        hole.Burden = boreholes.First().Burden;
                        hole.Spacing = boreholes.First().Spacing;
                    }
                }

                // With several entries, the toe values take the average crest Burden and Spacing;
                // with one, they copy that entry's toe values.
                if (hole.BurdenToe == 0 || hole.SpacingToe == 0)
                {
                    if (boreholes.Count > 1)
                    {
                        hole.BurdenToe = boreholes.Average(x => x.Burden);
                        hole.SpacingToe = boreholes.Average(x => x.Spacing);
                    }
                    else
                    {
                        hole.BurdenToe = boreholes.First().BurdenToe;
                        hole.SpacingToe = boreholes.First().SpacingToe;
                    }
                }

                // If a toe value is still zero after the step above, it falls back to 3.
                if (hole.BurdenToe == 0)
                {
                    hole.BurdenToe = 3;
                }
                if (hole.SpacingToe == 0)
                {
                    hole.SpacingToe = 3;
                }

                updateInputedChargeText();
                // Any hole type other than these four leaves the combo box selection as it was.
                switch (hole.Type)
                {
                    case Borehole.typeOfBorehole.Production:
                        {
                            comboBoxTypeOfHole.SelectedIndex = 0;
                            break;
                        }
                    case Borehole.typeOfBorehole.Buffer:
                        {
                            comboBoxTypeOfHole.SelectedIndex = 1;
                            break;
                        }
                    case Borehole.typeOfBorehole.Contour:
                        {
                            comboBoxTypeOfHole.SelectedIndex = 2;
                            break;
                        }
                    case Borehole.typeOfBorehole.Ghost:
                        {
                            comboBoxTypeOfHole.SelectedIndex = 3;
                            break;
                        }
                }
                // The value is raised to the control's Minimum when it is too small, because
                // assigning a value outside the NumericUpDown range throws.
                numericCrestBurden.Value = hole.Burden * (float)meter2feet > (float)numericCrestBurden.Minimum ? (decimal)hole.Burden * meter2feet : numericCrestBurden.Minimum;
                numericCrestSpacing.Value = hole.Spacing * (float)meter2feet > (float)numericCrestSpacing.Minimum ? (decimal)hole.Spacing * meter2feet : numericCrestSpacing.Minimum;
                numericDiameter.Value = (decimal)Math.Round(hole.Diameter * 1000, 0);
                // Bench height is the absolute vertical distance between the collar and the bench
                // position, converted like the other lengths.
                numericbenchheight.Value = meter2feet * (decimal)Math.Abs(hole.Position.Z - hole.getBenchPosition().Z);
                numericLength.Value = (decimal)hole.Length * meter2feet;
                numericStemming.Value = (decimal)hole.Stemming * meter2feet;
                numericSubdrilling.Value = (decimal)hole.Subdrilling * meter2feet;
                numericInclination.Value = (decimal)hole.Angle;
                numericazimuth.Value = (decimal)hole.Azimuth;
                // Adding the configuration's initial Z turns the local bench Z into an absolute
                // elevation before it is converted.
                numericBenchBottom.Value = (decimal)(hole.getBenchPosition().Z + Main.getConfiguration().getInitialCoordinates()[2]) * transformToFeet;
                numerictoeburden.Value = (decimal)hole.BurdenToe * meter2feet;
                numerictoeSpacing.Value = (decimal)hole.SpacingToe * meter2feet;
                // The averages use the values already converted for display, e.g. crest 4 and toe
                // 3 give 3.5; critical spacing is the smaller of the two.
                numericaverageburden.Value = numericCrestBurden.Value / 2 + numerictoeburden.Value / 2;
                numericaveragespacing.Value = numericCrestSpacing.Value / 2 + numerictoeSpacing.Value / 2;
                numericcriticalspacing.Value = Math.Min(numerictoeSpacing.Value, numericCrestSpacing.Value);
                // The water column is clamped to both the Minimum and the Maximum of the control
                // before it is assigned.
                numericWaterColumn.Value = hole.WaterColumn * (float)meter2feet > (float)numericWaterColumn.Minimum ?
                                           (hole.WaterColumn * (float)meter2feet < (float)numericWaterColumn.Maximum ?
                                           (decimal)hole.WaterColumn * meter2feet :
                                           numericWaterColumn.Maximum) :
                                           numericWaterColumn.Minimum;

                //Allow the packing factor change by inserted boreholes
                if ((decimal)hole.Crushing > numericUpDownPackingFactor.Maximum)
                {
                    // A Crushing value above the control's Maximum raises the Maximum to Crushing
                    // + 0.1, so the assignment does not throw.
                    numericUpDownPackingFactor.Maximum = (decimal)hole.Crushing + 0.1M;
                    numericUpDownPackingFactor.Value = (decimal)hole.Crushing;
                }
                else
                {
                    numericUpDownPackingFactor.Value = (decimal)hole.Crushing;
                }

                checkBoxCalculateBurden.Checked = hole.CalculateBurden;
                textBoxLabel.Text = hole.Label;
                textBoxLabel2.Text = hole.Label2;
                richTextBox1.Text = hole.Comment;
                // Creating an empty list here lets the Any and Where calls on MyOffSetCB below run
                // without a null check.
                if (hole.MyOffSetCB == null)
                {
                    hole.MyOffSetCB = new List<Borehole.offSet>();
                }

                // The critical burden is measured only below the stemming point, which lies
                // Stemming metres down the collar-to-toe axis. For a vertical hole with collar Z
                // 0, toe Z -10, length 10 and stemming 3, that point has Z -3. For each point of
                // ListPointsCB below it, the smallest distance to the BoretrackMeasure points
                // (shifted by Position) is found. The result is the smallest of these, or a
                // smaller distance from an offset whose p1 lies below that point.
                if (hole.BoretrackMeasure.Count > 0)
                {
                    Vector3 positionStemming = hole.Position + ((hole.getToePosition() - hole.Position) / hole.Length * hole.Stemming);
                    List<Vector3> t = hole.ListPointsCB.Where(x => x.Z < positionStemming.Z).ToList();
                    if (t.Count > 0)
                    {
                        float measureMin = t.Select(x => new
                        {
                            distance = hole.BoretrackMeasure.Select(p => Vector3.Distance(p + hole.Position, x)).Min()
                        }).Min(x => x.distance);
                        if (hole.MyOffSetCB.Count > 0 && hole.MyOffSetCB.Any(x => x.p1.Z < positionStemming.Z))
                        {
                            measureMin = Math.Min(measureMin, hole.MyOffSetCB.Where(x => x.p1.Z < positionStemming.Z).Min(x => x.distance));
                        }

                        numericCriticalBurden.Value = (decimal)measureMin * meter2feet;
                    }
                    else
                    {
                        // With no points below the stemming point, or with no boretrack measures,
                        // the smaller of the toe and crest burdens is used.
                        numericCriticalBurden.Value = Math.Min(numerictoeburden.Value, numericCrestBurden.Value);
                    }
                }
                else
                {
                    numericCriticalBurden.Value = Math.Min(numerictoeburden.Value, numericCrestBurden.Value);
                }
                // Adding the configuration's initial coordinates turns the local X, Y and Z into
                // absolute coordinates before they are converted.
                numericUtmX.Value = (decimal)(hole.Position.X + Main.getConfiguration().getInitialCoordinates()[0]) * transformToFeet;
                numericUtmY.Value = (decimal)(hole.Position.Y + Main.getConfiguration().getInitialCoordinates()[1]) * transformToFeet;
                numericz1.Value = (decimal)(hole.Position.Z + Main.getConfiguration().getInitialCoordinates()[2]) * transformToFeet;
                
                // The percentage uses the values already shown, e.g. stemming 3 of length 10 gives
                // 30; the result is clamped to the range 0 to 100.
                decimal stemper = Math.Round((numericStemming.Value / (numericLength.Value)) * 100,0);
                numericPorcentagem.Value = stemper < 0 ? 0 : stemper > 100 ? 100 : stemper;
                doubleInputStemmingPercente.Value = (double)numericPorcentagem.Value;

                rownumber.Text = hole.LineNumber.ToString();
                boreholenumber.Text = hole.Number.ToString();
                numerictollerance.Value = hole.BurdenTolerance;
                numericidealburden.Value = hole.IdealBurden * meter2feet;
                numericview.Value = hole.BurdenViewOffset * meter2feet;
                

                BoreholeSelected.DeviceToCriticalBurden = xnaBoreholeInfo1.device;
                // mountView runs only when boreholes holds exactly one entry.
                if (boreholes.Count == 1)
                {
                    mountView(hole, true);
                }
                canChange = true;

                // prepareCharge and the timing grid are built after canChange has been set back to
                // true.
                prepareCharge();
                
                //Timing model
                prepareDatagridViewTiming();

                // Charge is multiplied by kilo2pound and volume by metroCubico2Yd3. The powder
                // factor divides the converted charge by the converted volume, e.g. 250 and 125
                // give 2.000, so it follows the unit chosen in the label.
                labelTotalCharge.Text = Translation.getTranslation("Total Charge: ", Main) + string.Format("{0:0.0}", BoreholeSelected.getCharge * (double)kilo2pound) + (Main.getConfiguration().IsMetric ? " Kg" : " Lb");
                labelHoleVolume.Text = Translation.getTranslation("Hole Volume: ", Main) + string.Format("{0:0.0}", BoreholeSelected.getVolume * metroCubico2Yd3) + (Main.getConfiguration().IsMetric ? " m³" : " yd³");
                labelPowderFactor.Text = Translation.getTranslation("Powder Factor: ", Main) + string.Format("{0:0.000}", BoreholeSelected.getCharge * (double)kilo2pound / (BoreholeSelected.getVolume * metroCubico2Yd3)) + (Main.getConfiguration().IsMetric ? " Kg/m³" : " Lb/Yd³");
                
                if(Main.getConfiguration().IsMetric)
                {
                    labelDiameter.Text = string.Format("{0:0}", BoreholeSelected.Drilling.Diameter) + " mm";
                }
                else
                {
                    labelDiameter.Text = string.Format("{0:0.0}", metricAndImperial.toImperial(BoreholeSelected.Drilling.Diameter, metricImperailMeasurements.units.mm2in, Main)) + " in";
                }

                // Every connection of the terrain is updated after the hole's values have been
                // changed above.
                for (int k = 0; k < Main.getTerrain().ListConnections.Count; k++)
                {
                    Main.getTerrain().ListConnections[k].update();
                }
            }
            catch (Exception)
            {
                // An exception only redraws the borehole panel. Controls set before the failure
                // keep their values, and canChange stays false if the failure happened before it
                // was set back.
                panelBorehole.Refresh();
            }
        }
    }
}
