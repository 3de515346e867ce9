/*
 * Event handlers on the main ribbon form for heat-map toggles, fly-rock criteria, hole-angle
 * limits, configuration switches, checks on extra-detonator timing and the dynamic-pressure tab.
 * Most handlers write straight into the object returned by getConfiguration(). Some also persist a
 * value through DatabaseUpdate.updateConfiguration under a string key. The HeatMap field is shared
 * by all heat-map buttons, so only one heat map exists at a time. While
 * avoidUpdateParametersFlyrock is set, the handlers that check it skip their configuration and
 * database writes.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.DynamicPressure;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.General_Class;


namespace WinFormsGraphicsDevice
{
    public partial class Main : DevComponents.DotNetBar.RibbonForm
    {






        /// <summary>
        /// Toggles the subdrill heat map. With no map, it creates one; if subdrill is already
        /// shown, it clears the field; if another type is shown, it replaces that map with a
        /// subdrill one. For example, clicking here while a Charge map is active swaps it for
        /// subdrill, and a second click turns it off. Exceptions only go to the console.
        /// </summary>
        private void buttonItemHeatMapSubdrilling_Click(object sender, EventArgs e)
        {
            try
            {
                if (HeatMap == null)
                {
                    HeatMap = new HeatMap(this, typeHeatMap.subdrill);
                }
                else if (HeatMap.TypeHeatMap == typeHeatMap.subdrill)
                {
                    HeatMap = null;
                }
                else
                {
                    HeatMap = new HeatMap(this, typeHeatMap.subdrill);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Uses the same toggle as the subdrill button but for the water-level map, so clicking it
        /// twice in a row returns HeatMap to null.
        /// </summary>
        private void buttonItemHeatMapWaterLevel_Click(object sender, EventArgs e)
        {
            try
            {
                if (HeatMap == null)
                {
                    HeatMap = new HeatMap(this, typeHeatMap.WaterLevel);
                }
                else if (HeatMap.TypeHeatMap == typeHeatMap.WaterLevel)
                {
                    HeatMap = null;
                }
                else
                {
                    HeatMap = new HeatMap(this, typeHeatMap.WaterLevel);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Toggles the charge heat map. It creates, clears or replaces the shared HeatMap in the
        /// same three cases as the other heat-map buttons.
        /// </summary>
        private void buttonItemHeatMapCharge_Click(object sender, EventArgs e)
        {

            try
            {
                if (HeatMap == null)
                {
                    HeatMap = new HeatMap(this, typeHeatMap.Charge);
                }
                else if (HeatMap.TypeHeatMap == typeHeatMap.Charge)
                {
                    HeatMap = null;
                }
                else
                {
                    HeatMap = new HeatMap(this, typeHeatMap.Charge);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Toggles the stemming heat map in the same way as the other heat-map buttons. A different
        /// active type is replaced, not layered.
        /// </summary>
        private void buttonItemHeatMapStemming_Click(object sender, EventArgs e)
        {
            try
            {
                if (HeatMap == null)
                {
                    HeatMap = new HeatMap(this, typeHeatMap.Stemming);
                }
                else if (HeatMap.TypeHeatMap == typeHeatMap.Stemming)
                {
                    HeatMap = null;
                }
                else
                {
                    HeatMap = new HeatMap(this, typeHeatMap.Stemming);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Toggles the powder-factor heat map, again sharing the single HeatMap field with the
        /// other buttons.
        /// </summary>
        private void buttonItemHeatMapPowderFactor_Click(object sender, EventArgs e)
        {
            try
            {
                if (HeatMap == null)
                {
                    HeatMap = new HeatMap(this, typeHeatMap.PowderFactor);
                }
                else if (HeatMap.TypeHeatMap == typeHeatMap.PowderFactor)
                {
                    HeatMap = null;
                }
                else
                {
                    HeatMap = new HeatMap(this, typeHeatMap.PowderFactor);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Opens the relief editing dialog modally for the heat-map type now shown. When no heat
        /// map is active, it falls back to Altitud.
        /// </summary>
        private void buttonItemHeatMapEdit_Click(object sender, EventArgs e)
        {
            try
            {
                ReliefToolEdition ReliefToolEdition = new ReliefToolEdition(this, HeatMap == null ? typeHeatMap.Altitud : HeatMap.TypeHeatMap);
                ReliefToolEdition.ShowDialog(this);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Keeps at least one box checked in each group of three (1–3 and 4–6). If the user
        /// unchecks the last checked box of a group, that same box is checked again. All seven
        /// states, including checkBox7, are then copied into the configuration and saved as a JSON
        /// array of seven booleans under "flyRockParameters".
        /// </summary>
        private void updateFlyrockCriteria_bycheckbox(object sender, EventArgs e)
        {
            try
            {
                // Returns before any group enforcement or saving while the suppression flag is
                // set.
                if (avoidUpdateParametersFlyrock) { return; }
                CheckBox cb = (CheckBox)sender;

                // Each of these checks fires only when the sender is the box and its whole group
                // is now unchecked. Unchecking box 2 while box 3 is still checked therefore leaves
                // box 2 unchecked.
                if (cb == checkBoxFlyRock1 && checkBoxFlyRock1.Checked == false && checkBoxFlyRock2.Checked == false && checkBoxFlyRock3.Checked == false)
                    checkBoxFlyRock1.Checked = true;
                if (cb == checkBoxFlyRock2 && checkBoxFlyRock1.Checked == false && checkBoxFlyRock2.Checked == false && checkBoxFlyRock3.Checked == false)
                    checkBoxFlyRock2.Checked = true;
                if (cb == checkBoxFlyRock3 && checkBoxFlyRock1.Checked == false && checkBoxFlyRock2.Checked == false && checkBoxFlyRock3.Checked == false)
                    checkBoxFlyRock3.Checked = true;

                if (cb == checkBoxFlyRock4 && checkBoxFlyRock4.Checked == false && checkBoxFlyRock5.Checked == false && checkBoxFlyRock6.Checked == false)
                    checkBoxFlyRock4.Checked = true;
                if (cb == checkBoxFlyRock5 && checkBoxFlyRock4.Checked == false && checkBoxFlyRock5.Checked == false && checkBoxFlyRock6.Checked == false)
                    checkBoxFlyRock5.Checked = true;
                if (cb == checkBoxFlyRock6 && checkBoxFlyRock4.Checked == false && checkBoxFlyRock5.Checked == false && checkBoxFlyRock6.Checked == false)
                    checkBoxFlyRock6.Checked = true;

                // The list order fixes each box's index in the stored list: box 1 is index 0 and
                // checkBox7 is index 6.
                List<bool> values = new List<bool>() { checkBoxFlyRock1.Checked, checkBoxFlyRock2.Checked, checkBoxFlyRock3.Checked, checkBoxFlyRock4.Checked, checkBoxFlyRock5.Checked, checkBoxFlyRock6.Checked, checkBox7.Checked };
                // ConvertAll gives the configuration its own list, separate from the one that is
                // serialized.
                getConfiguration().FlyRockParameters = (values.ConvertAll(item => item));
                DatabaseUpdate.updateConfiguration("flyRockParameters", 0, JsonConvert.SerializeObject(values), 0);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Saves checkBox7 together with the other six boxes, without the group rule or the
        /// suppression flag.
        /// </summary>
        private void checkBox7_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The list must already hold at least seven entries. Otherwise this indexer
                // throws, the empty catch swallows it, and nothing is saved.
                getConfiguration().FlyRockParameters[6] = checkBox7.Checked;
                // Rebuilds the full seven-value list from the controls, so the stored list ends up
                // matching every box and not just index 6.
                List<bool> values = new List<bool>() { checkBoxFlyRock1.Checked, checkBoxFlyRock2.Checked, checkBoxFlyRock3.Checked, checkBoxFlyRock4.Checked, checkBoxFlyRock5.Checked, checkBoxFlyRock6.Checked, checkBox7.Checked };
                getConfiguration().FlyRockParameters = (values.ConvertAll(item => item));
                DatabaseUpdate.updateConfiguration("flyRockParameters", 0, JsonConvert.SerializeObject(values), 0);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Keeps the angle range ordered by raising the maximum when the new minimum goes past it.
        /// For example, minimum 40 with maximum 30 moves the maximum to 40. Both bounds are then
        /// written to the configuration.
        /// </summary>
        private void integerInputHoleMinAngle_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (avoidUpdateParametersFlyrock) { return; }
                if (integerInputHoleMinAngle.Value > integerInputHoleMaxAngle.Value)
                {
                    integerInputHoleMaxAngle.Value = integerInputHoleMinAngle.Value;
                }

                getConfiguration().MinAngleHole = integerInputHoleMinAngle.Value;
                getConfiguration().MaxAngleHole = integerInputHoleMaxAngle.Value;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Mirror of the minimum handler: a maximum set below the minimum pulls the minimum down to
        /// match, and both bounds are stored.
        /// </summary>
        private void integerInput2_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (avoidUpdateParametersFlyrock) { return; }
                if (integerInputHoleMaxAngle.Value < integerInputHoleMinAngle.Value)
                {
                    integerInputHoleMinAngle.Value = integerInputHoleMaxAngle.Value;
                }

                getConfiguration().MinAngleHole = integerInputHoleMinAngle.Value;
                getConfiguration().MaxAngleHole = integerInputHoleMaxAngle.Value;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies the PPV isoline value into the configuration's IntervalPPvIsolines. Any exception
        /// is ignored.
        /// </summary>
        private void doubleInputPPVIsolineMinimum_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                getConfiguration().IntervalPPvIsolines = doubleInputPPVIsolineMinimum.Value;
            }
            catch
            {
            }
        }


        /// <summary>
        /// Stores the force-relief-tool switch in the configuration only; nothing is written to the
        /// database here.
        /// </summary>
        private void switchButtonForceReliefTool_ValueChanged(object sender, EventArgs e)
        {
            getConfiguration().ForceReliefTool = switchButtonForceReliefTool.Value;
        }

        /// <summary>
        /// Stores the Jalberen integration switch in the configuration.
        /// </summary>
        private void switchButtonIntegrateJalberen_ValueChanged(object sender, EventArgs e)
        {
            getConfiguration().ConnectJalberen = switchButtonIntegrateJalberen.Value;
        }

        /// <summary>
        /// Updates the in-memory flag and the visibility of the aggressive option before checking
        /// the suppression flag, so the UI follows the switch in both cases. The database write and
        /// the restart notice happen only when suppression is off.
        /// </summary>
        private void switchButtonHighPerformance_ValueChanged(object sender, EventArgs e)
        {
            HighPerformance = switchButtonHighPerformance.Value;
            updateAggressivePerformanceVisibility();
            if (avoidUpdateParametersFlyrock) { return; }
            // Stored as an integer: 1 for on, 0 for off.
            DatabaseUpdate.updateConfiguration("highPerformance", switchButtonHighPerformance.Value == true ? 1 : 0, "", 0);
            // The throwaway TopMost owner form keeps the message box in front of other windows.
            MessageBox.Show(new Form() { TopMost = true }, "This option will appear next time you open your O-PitSurface", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Same pattern as high performance: set the field first, then persist as 1 or 0 unless
        /// suppressed.
        /// </summary>
        private void switchButtonAggressivePerformance_ValueChanged(object sender, EventArgs e)
        {
            AggressivePerformance = switchButtonAggressivePerformance.Value;
            if (avoidUpdateParametersFlyrock) { return; }
            DatabaseUpdate.updateConfiguration("aggressivePerformance", switchButtonAggressivePerformance.Value == true ? 1 : 0, "", 0);
        }

        /// <summary>
        /// The switch is inverted relative to the stored setting. Off means multiple paths, saved
        /// as 1, and on means a single path. This handler persists even while the suppression flag
        /// is set.
        /// </summary>
        private void switchButtonElectronicPath_ValueChanged(object sender, EventArgs e)
        {
            DatabaseUpdate.updateConfiguration("useMultiplePathes", switchButtonElectronicPath.Value == false ? 1 : 0, "", 0);

            Configuration.UseMultiplePathes = !switchButtonElectronicPath.Value;

            // Bolds and enables the label for the active mode and dims the other. The early return
            // skips the single-path styling below.
            if (switchButtonElectronicPath.Value == false)
            {
                labelMultiplePaths.Font = new Font(labelMultiplePaths.Font, FontStyle.Bold);
                labelSinglePath.Font = new Font(labelSinglePath.Font, FontStyle.Regular);
                labelSinglePath.Enabled = false;
                labelMultiplePaths.Enabled = true;
                return;
            }

            labelMultiplePaths.Font = new Font(labelMultiplePaths.Font, FontStyle.Regular);
            labelSinglePath.Font = new Font(labelSinglePath.Font, FontStyle.Bold);
            labelSinglePath.Enabled = true;
            labelMultiplePaths.Enabled = false;
        }

        /// <summary>
        /// Opens the branch-association window only when a usable path exists. At least one
        /// non-ghost borehole must have OrderPath above zero, and EditPath's connections may carry
        /// at most one distinct PathLabel.
        /// </summary>
        private void buttonItemAssociateBranchs_Click(object sender, EventArgs e)
        {
            if (getTerrain().BoreholesList.Where(x => x.OrderPath > 0 && !(x.Type == Borehole.typeOfBorehole.Ghost)).ToList().Count == 0)
            {
                DevComponents.DotNetBar.Controls.DesktopAlert.Show("You need to create a path!", "\uf12a", eSymbolSet.Awesome, Color.Empty, (eDesktopAlertColor)10, (eAlertPosition)2, 10000, 100, resultOfSearchForMistakesConnections);
                return;
            }
            // Zero or one distinct label passes this check; two different labels show the alert
            // and stop.
            if (EditPath.Connections.Select(x => x.PathLabel).Distinct().Count() > 1)
            {
                DevComponents.DotNetBar.Controls.DesktopAlert.Show("Only one path is allowed for this operation!", "\uf12a", eSymbolSet.Awesome, Color.Empty, (eDesktopAlertColor)10, (eAlertPosition)2, 10000, 100, resultOfSearchForMistakesConnections);
                return;
            }

            // Closes the first AssociateBranch window found, then breaks, so the new instance
            // below is not opened beside an existing one.
            for (int i = 0; i < Application.OpenForms.Count; i++)
            {
                if (Application.OpenForms[i].GetType() == typeof(AssociateBranch))
                {
                    ((AssociateBranch)Application.OpenForms[i]).Close();
                    break;
                }
            }

            new AssociateBranch(this) { TopMost = true }.Show();
        }

        /// <summary>
        /// Flags non-ghost boreholes whose extra detonators fire at a different time from what they
        /// are attached to, with a tolerance of 0.01. A click while any desktop alert is open
        /// closes the alerts and stops, so a second click dismisses the previous result instead of
        /// running the check again.
        /// </summary>
        private void buttonItemCheckDifferentInnerDelays_Click(object sender, EventArgs e)
        {
            buttonItemVerifyConnection.Enabled = false;
            try
            {
                bool hasDesktopAlertOn = false;
                // Walks backwards because closing a form removes it from OpenForms, which would
                // shift later indices on a forward pass.
                for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                {
                    if (Application.OpenForms[i].GetType() == typeof(DesktopAlertWindow))
                    {
                        Application.OpenForms[i].Close();
                        hasDesktopAlertOn = true;
                    }
                }

                if (hasDesktopAlertOn)
                {
                    buttonItemVerifyConnection.Enabled = true;
                    return;
                }

                // Clears every borehole's selection, ghosts included. Afterwards, Selected marks
                // only the boreholes found faulty by this run.
                foreach (Borehole item in Terrain.BoreholesList)
                {
                    item.Selected = false;
                }

                var bhs = Terrain.BoreholesList.Where(x => !(x.Type == Borehole.typeOfBorehole.Ghost)).ToList();

                if (bhs.Count > 0)
                {
                    foreach (Borehole bh in bhs)
                    {
                        if (bh.ExtraDetonators.Count > 0)
                        {
                            // Position -1 marks a detonator compared against the borehole's own
                            // DetonatingTime, not against a deck.
                            var extraDetonators = bh.ExtraDetonators.Where(x => x.position == -1).ToList();

                            if (extraDetonators.Count > 0)
                            {
                                // A difference of 0.01 or less counts as equal. For example, times
                                // 100.000 and 100.008 pass, while 100 and 100.02 flag the
                                // borehole.
                                if (extraDetonators.Any(x => (Math.Abs(x.detonator.TimeInhole - bh.DetonatingTime) > 0.01))) { bh.Selected = true; }
                            }

                            var extra = bh.ExtraDetonators.Where(x => !(x.position == -1)).ToList();

                            if (extra.Count > 0)
                            {
                                for (int i = 0; i < extra.Count; i++)
                                {
                                    int pos = extra[i].position;

                                    // Positions index decks from the end of the list. With three
                                    // decks, position 0 reads Deck[2] and position 2 reads
                                    // Deck[0]. The loop stops at the first mismatch because one is
                                    // enough to select the borehole.
                                    if (Math.Abs(bh.Deck[bh.Deck.Count - 1 - pos].detonatingTime - extra[i].detonator.TimeInhole) > 0.01) { bh.Selected = true; break; }
                                }
                            }
                        }
                    }

                    // The failure alert stays up for 10000, while the success alert uses 10. Both
                    // go to resultOfSearchForMistakesConnections.
                    if (bhs.Any(x => x.Selected))
                    {
                        DevComponents.DotNetBar.Controls.DesktopAlert.Show("The selected boreholes have differents times inside extra detonators!", "\uf12a", eSymbolSet.Awesome, Color.Empty, (eDesktopAlertColor)10, (eAlertPosition)2, 10000, 100, resultOfSearchForMistakesConnections);
                    }
                    else
                    {
                        DevComponents.DotNetBar.Controls.DesktopAlert.Show("The extra detonators time are apparently fine.", "\uf00c", eSymbolSet.Awesome, Color.Empty, (eDesktopAlertColor)9, (eAlertPosition)2, 10, 100, resultOfSearchForMistakesConnections);
                    }

                }
                else
                {
                    ToastNotification.Show(this, "You don't have any borehole...", null, 3000, 0);
                }
            }
            catch
            {
            }
            // Placed after the try/catch, so the button is enabled again even when the check
            // throws.
            buttonItemVerifyConnection.Enabled = true;
        }


        /// <summary>
        /// Stores the XD detonator switch in the configuration.
        /// </summary>
        private void switchButtonUseXDDetonators_ValueChanged(object sender, EventArgs e)
        {
            getConfiguration().UseXDDetonators = switchButtonUseXDDetonators.Value;
        }

        /// <summary>
        /// Stores switchButton1's value as the DT5 detonator setting.
        /// </summary>
        private void switchButton1_ValueChanged(object sender, EventArgs e)
        {
            getConfiguration().UseDT5Detonators = switchButton1.Value;
        }


    

        private void buttonItemAutomaticNumber_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows the memory estimate with an "MU: " prefix each time the timer ticks.
        /// </summary>
        private void timerVerifyMemory_Tick(object sender, EventArgs e)
        {
            labelItemMemoryUsage.Text = "MU: " + MemoryControl.EstimateMemoryUsageInMB();
        }

        /// <summary>
        /// One switch drives both the timer and the label, so the estimate is refreshed only while
        /// it is visible.
        /// </summary>
        private void switchButtonMemoryUsage_ValueChanged(object sender, EventArgs e)
        {
            timerVerifyMemory.Enabled = switchButtonMemoryUsage.Value;
            labelItemMemoryUsage.Visible = switchButtonMemoryUsage.Value;
        }

        // Dynamic Pressure

        private void buttonAddNewDynamicPressure_Click(object sender, EventArgs e)
        {
            // Hands creation of a new rule to DynamicPressureClass. Any exception is swallowed.
            try
            {
                DynamicPressureClass.AddNewDynamicPressureForm();
            }
            catch { }
        }

        /// <summary>
        /// Rebuilds the dynamic-pressure grid through DynamicPressureClass. The tab change and
        /// deletion handlers call this to refresh the grid.
        /// </summary>
        public void mountDynamicPressureDatagrid()
        {
            DynamicPressureClass.MountDataGrid(dataGridViewDynamicPressure);
        }

        /// <summary>
        /// Refreshes the grid belonging to the newly selected tab. For the dynamic-pressure tab,
        /// the grid is remounted and its CellClick handler is attached again.
        /// </summary>
        private void superTabControl2_SelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            try
            {
                if (superTabControl2.SelectedTab == superTabItemDynamicPressure)
                {
                    mountDynamicPressureDatagrid();
                    // Detaching before attaching leaves exactly one subscription, however often
                    // the tab is selected.
                    dataGridViewDynamicPressure.CellClick -= new DataGridViewCellEventHandler(DynamicPressureClass.DataGridViewDynamicPressure_CellClick);
                    dataGridViewDynamicPressure.CellClick += new DataGridViewCellEventHandler(DynamicPressureClass.DataGridViewDynamicPressure_CellClick);
                }
                if (superTabControl2.SelectedTab == superTabItemAccessories)
                {
                    mountGalrevelAccessoriesDatagrid();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Fills the three combo boxes from current data and copies the rule's name, distance and
        /// lengths into the inputs. Each combo then moves to the entry whose name matches the rule,
        /// ignoring case.
        /// </summary>
        public void mountDynamicPressure(DynamicPressure dp)
        {
            try
            {
                // Boosters are left out of the explosive choices.
                List<Explosives> explosives = GetInstance(null).AllExplosives.Where(x => x.TypeExplosive != Explosives.typeOfExplosive.booster).ToList();
                comboBoxExplosiveDynamicPressure.DataSource = explosives;
                comboBoxExplosiveDynamicPressure.DisplayMember = "ExplosiveName";
                // Defaults to the first entry, which stays selected if no name matches later. On
                // an empty list this throws, and the catch then leaves the remaining fields
                // unfilled.
                comboBoxExplosiveDynamicPressure.SelectedIndex = 0;

                List<Drilling> drillers = DatabaseExtraction.getDrillingFromDB(GetInstance(null));
                comboBoxDrillerDynamicPressure.DataSource = drillers;
                comboBoxDrillerDynamicPressure.DisplayMember = "Name";
                comboBoxDrillerDynamicPressure.SelectedIndex = 0;

                List<RockProperties> lithology = DatabaseExtraction.getRockPropertiesOnlyFromDB(GetInstance(null));
                comboBoxLithologyDynamicPressure.DataSource = lithology;
                comboBoxLithologyDynamicPressure.DisplayMember = "RockName";
                comboBoxLithologyDynamicPressure.SelectedIndex = 0;

                textBoxNameDynamicPressure.Text = dp.Name;
                doubleInputDistanceDynamicPressure.Value = dp.Distance;
                doubleInputHoleLenghtDynamicPressure.Value = dp.HoleLenght;
                doubleInputExplosiveLenghtDynamicPressure.Value = dp.ExplosiveLenght;

                // Case-insensitive name match. For example, "ANFO" in the rule selects an "anfo"
                // entry. The break keeps the first match when names repeat.
                for (int i = 0; i < explosives.Count; i++)
                {
                    if (explosives[i].ExplosiveName.ToLower() == dp.Explosive.ExplosiveName.ToLower())
                    {
                        comboBoxExplosiveDynamicPressure.SelectedIndex = i;
                        break;
                    }
                }
                for (int i = 0; i < drillers.Count; i++)
                {
                    if (drillers[i].Name.ToLower() == dp.Driller.Name.ToLower())
                    {
                        comboBoxDrillerDynamicPressure.SelectedIndex = i;
                        break;
                    }
                }
                for (int i = 0; i < lithology.Count; i++)
                {
                    if (lithology[i].RockName.ToLower() == dp.Lithology.RockName.ToLower())
                    {
                        comboBoxLithologyDynamicPressure.SelectedIndex = i;
                        break;
                    }
                }
            }
            catch { }
        }


        /// <summary>
        /// Deletes the selected dynamic-pressure rules after a Yes/No confirmation. It passes their
        /// grid row indices to DynamicPressureClass and remounts the grid.
        /// </summary>
        private void buttonX13_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(new Form() { TopMost = true }, "Delete the selected(s) dynamic pressure rules?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            List<int> positions = new List<int>();

            for (int i = 0; i < dataGridViewDynamicPressure.SelectedRows.Count; i++)
            {
                positions.Add(dataGridViewDynamicPressure.SelectedRows[i].Index);
            }

            // With no rows selected, nothing is deleted and the grid is not rebuilt.
            if (positions.Count > 0)
            {
                DynamicPressureClass.DeleteDynamicPressure(positions);
                mountDynamicPressureDatagrid();
            }
        }
    }

}
