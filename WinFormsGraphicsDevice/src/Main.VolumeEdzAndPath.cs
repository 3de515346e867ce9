/*
 * Event handlers and helpers on the main ribbon form for the settings, volume, EDZ and
 * path-editing ribbon controls. Most handlers write the new control state to the in-memory
 * configuration and to the database through DatabaseUpdate.updateConfiguration. The public setters
 * let other code move the controls to stored values, which raises the same CheckedChanged or
 * ValueChanged handlers. The EDZ buttons first recompute every crush and crack zone with
 * CrushAndCrack, then choose which boreholes show it. mountPathOrderString builds the firing-order
 * label of each borehole from the EditPath connections and runs whenever path editing is switched
 * on or off.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Drawing.Drawing2D;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Class.TerrainClass;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using WinFormsGraphicsDevice.Class.General_Class;
using DevComponents.Editors;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.SaveFiles;
using System.Net.Mail;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using DevComponents.AdvTree;
using WinFormsGraphicsDevice.Controles.ImportAndExport;

namespace WinFormsGraphicsDevice
{
    public partial class Main : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Deletes the saved print configuration named in the combo box, then reloads the combo so
        /// the deleted name disappears from it. An empty name does nothing. Any exception is
        /// swallowed, so a failed delete leaves the list unchanged and shows no message.
        /// </summary>
        private void buttonPrintConfigurationDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (comboBoxConfigurationPrint.Text == "")
                {
                    return;
                }
                printConfiguration pc = new printConfiguration(this);
                pc.delete(comboBoxConfigurationPrint.Text);
                fillComboboxPrintConfigurations(null);
            }
            catch
            {

            }
        }
        /// <summary>
        /// Applies the saved print configuration whose configName equals the combo box text. All
        /// stored options are read from the database on each click. When no name matches, nothing
        /// is applied. When several match, the first one is used.
        /// </summary>
        private void buttonPrinConfigurationUse_Click(object sender, EventArgs e)
        {
            if (comboBoxConfigurationPrint.Text == "")
            {
                return;
            }
            printConfiguration pc = new printConfiguration(this);
            List<printConfigurationInfo> pci = DatabaseExtraction.getAllPrintOptions();
            if (pci.Any(x => x.configName == comboBoxConfigurationPrint.Text))
            {
                pc.mountConfiguration(pci.First(x => x.configName == comboBoxConfigurationPrint.Text));
            }
        }

        /// <summary>
        /// Returns the three print-option panels in a fixed order: general, plans, options.
        /// </summary>
        public List<ExpandablePanel> getPrintConfigurationAllExpand()
        {
            return new List<ExpandablePanel>
            {
                expandablePanelPrintPlanGeneral,
                expandablePanelPrintPlans,
                expandablePanelPrintPlanOptions
            };
        }
        /// <summary>
        /// Moves the metric/imperial switch to a value chosen by code, such as one loaded from the
        /// database. The flag is raised around the assignment so that
        /// switchButtonMetricOrImperial_ValueChanged returns early. Without it, the assignment
        /// would write the setting back to the database or show the restart message. The flag is
        /// cleared afterwards, so later clicks by the user are handled normally.
        /// </summary>
        public void setSwitchImperialOrMetric(bool value)
        {
            forbidenUseSwitchMetricOrImperial = true;
            if (switchButtonMetricOrImperial != null)
            {
                switchButtonMetricOrImperial.Value = value;
            }
            forbidenUseSwitchMetricOrImperial = false;
        }
        private void switchButtonMetricOrImperial_ValueChanged(object sender, EventArgs e)
        {
            // Exceptions from the database writes or the control updates are swallowed, and the
            // switch keeps its new position.
            try
            {
                if (forbidenUseSwitchMetricOrImperial)
                {
                    return;
                }
                // For this single login, the unit change takes effect at once. A true switch value
                // means imperial: the stored isMetric becomes 0 and Configuration.IsMetric becomes
                // false. The listed inputs are set to two decimal places.
                if (Usuario.Login == "dev.user@mail.example")
                {
                    DatabaseUpdate.updateConfiguration("isMetric", switchButtonMetricOrImperial.Value ? 0 : 1);
                    Configuration.IsMetric = !switchButtonMetricOrImperial.Value;
                    integerInputBoosterLength.DisplayFormat = "0.00";
                    integerInputBoosterWidth.DisplayFormat = "0.00";
                    integerInputBoosterWeight.DisplayFormat = "0.00";
                    integerInputCartridgeLength.DisplayFormat = "0.00";
                    integerInputCartridgeDiameter.DisplayFormat = "0.00";
                    integerInputCartridgeWeight.DisplayFormat = "0.00";
                    drillingDiameter.DisplayFormat = "0.00";
                }
                else
                {
                    // For every other login, the choice is stored under a separate changeMetric
                    // key and only announced. The running Configuration.IsMetric is left unchanged
                    // until the next start.
                    MessageBox.Show("The changes will be applied when you restart your O-Jalnetra.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    DatabaseUpdate.updateConfiguration("changeMetric", Convert.ToInt32(switchButtonMetricOrImperial.Value));
                }
            }
            catch
            {

            }

        }
        /// <summary>
        /// Opens the instructions dialog modally with page argument 4, owned by this form.
        /// </summary>
        private void buttonVolumeCalculationHelp_Click(object sender, EventArgs e)
        {
            InstructionsUseLaser form = new InstructionsUseLaser(4);
            form.ShowDialog(this);
        }
        /// <summary>
        /// Same instructions dialog as the volume help button, opened with argument 5.
        /// </summary>
        private void buttonX7_Click(object sender, EventArgs e)
        {
            InstructionsUseLaser form = new InstructionsUseLaser(5);
            form.ShowDialog(this);
        }
        /// <summary>
        /// Keeps the database value and the live configuration in step for using the bench in
        /// volume calculation, stored as 1 or 0.
        /// </summary>
        private void checkBoxVolumeUseBench_CheckedChanged(object sender, EventArgs e)
        {
            DatabaseUpdate.updateConfiguration("calculateVolumeUseBench", checkBoxVolumeUseBench.Checked ? 1 : 0);
            getConfiguration().CalculateVolumeMethodUseBench = checkBoxVolumeUseBench.Checked;
        }
        /// <summary>
        /// The four volume-method radio handlers share one body. Each reads the whole radio group
        /// through getVolumeMethod instead of its own button, so any handler that fires stores the
        /// method that is currently selected. The bench option is disabled while the by-holes
        /// method is selected.
        /// </summary>
        private void radioButtonVolumeByHoles_CheckedChanged(object sender, EventArgs e)
        {
            getConfiguration().VolumeMet = getVolumeMethod();
            DatabaseUpdate.updateConfiguration("VolumeMet", (int)getVolumeMethod());
            checkBoxVolumeUseBench.Enabled = !radioButtonVolumeByHoles.Checked;
        }
        /// <summary>
        /// The stored value is the inverse of the check state: checked stores 0 and unchecked
        /// stores 1. The live configuration is not changed here.
        /// </summary>
        private void checkBoxShowStepByStep_CheckedChanged(object sender, EventArgs e)
        {
            DatabaseUpdate.updateConfiguration("showStepByStep", !checkBoxShowStepByStep.Checked ? 1 : 0);
        }
        private void radioButtonVolumeByHull_CheckedChanged(object sender, EventArgs e)
        {
            getConfiguration().VolumeMet = getVolumeMethod();
            DatabaseUpdate.updateConfiguration("VolumeMet", (int)getVolumeMethod());
            checkBoxVolumeUseBench.Enabled = !radioButtonVolumeByHoles.Checked;
        }
        private void radioButtonVolumeManualPolygon_CheckedChanged(object sender, EventArgs e)
        {
            getConfiguration().VolumeMet = getVolumeMethod();
            DatabaseUpdate.updateConfiguration("VolumeMet", (int)getVolumeMethod());
            checkBoxVolumeUseBench.Enabled = !radioButtonVolumeByHoles.Checked;
        }
        private void radioButtonVolumeTheoretical_CheckedChanged(object sender, EventArgs e)
        {
            getConfiguration().VolumeMet = getVolumeMethod();
            DatabaseUpdate.updateConfiguration("VolumeMet", (int)getVolumeMethod());
            checkBoxVolumeUseBench.Enabled = !radioButtonVolumeByHoles.Checked;
        }
        /// <summary>
        /// Persists the stemming check box under calculateVolumeUseStemming and copies it into the
        /// configuration's CalculateVolumeUseSubdrilling property.
        /// </summary>
        private void checkBoxVolumeUseStemming_CheckedChanged(object sender, EventArgs e)
        {
            DatabaseUpdate.updateConfiguration("calculateVolumeUseStemming", checkBoxVolumeUseStemming.Checked ? 1 : 0);
            getConfiguration().CalculateVolumeUseSubdrilling = checkBoxVolumeUseStemming.Checked;
        }
        /// <summary>
        /// Only the database value is written here, and the live configuration is not touched.
        /// Readers get the current state from useTheoreticalBenchForVolume. While the theoretical
        /// bench is checked, the stemming option is disabled.
        /// </summary>
        private void checkBoxTheoreticalBenchForVolume_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                DatabaseUpdate.updateConfiguration("calculateVolumeUseTheoreticalBench", checkBoxTheoreticalBenchForVolume.Checked ? 1 : 0);
                checkBoxVolumeUseStemming.Enabled = !checkBoxTheoreticalBenchForVolume.Checked;
            }
            catch
            {

            }
        }
        /// <summary>
        /// Stores whether the first row uses the average burden, both in the database and in the
        /// live configuration. Errors are swallowed.
        /// </summary>
        private void checkBoxUseAverageHoleFIrstHole_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                DatabaseUpdate.updateConfiguration("firstRowUseAverageBurden", checkBoxUseAverageHoleFIrstHole.Checked ? 1 : 0);
                getConfiguration().FirstRowUseAverageBurden = checkBoxUseAverageHoleFIrstHole.Checked;
            }
            catch
            {

            }
        }
        public bool useTheoreticalBenchForVolume()
        {
            return checkBoxTheoreticalBenchForVolume.Checked;
        }
        /// <summary>
        /// Maps the checked radio button to a volume method, testing them in a fixed order. If none
        /// is checked, it falls back to ByHoles.
        /// </summary>
        private Class.General_Class.Configuration.volumeMethod getVolumeMethod()
        {
            if (radioButtonVolumeByHoles.Checked)
            {
                return Class.General_Class.Configuration.volumeMethod.ByHoles;
            }
            else if (radioButtonVolumeByHull.Checked)
            {
                return Class.General_Class.Configuration.volumeMethod.ConvexHull;
            }
            else if (radioButtonVolumeManualPolygon.Checked)
            {
                return Class.General_Class.Configuration.volumeMethod.ManualPolygon;
            }
            else if (radioButtonVolumeTheoretical.Checked)
            {
                return Class.General_Class.Configuration.volumeMethod.Theoretical;
            }
            return Class.General_Class.Configuration.volumeMethod.ByHoles;
        }
        /// <summary>
        /// Inverse of getVolumeMethod for stored integer codes: 0 is by holes, 1 is convex hull, 2
        /// is manual polygon, 3 is theoretical. Any other code leaves the selection unchanged.
        /// Checking a button raises its CheckedChanged handler, which writes VolumeMet back to the
        /// configuration and the database.
        /// </summary>
        public void setVolumeMethod(int type)
        {
            switch (type)
            {
                case (0):
                    {
                        radioButtonVolumeByHoles.Checked = true;
                        break;
                    }
                case (1):
                    {
                        radioButtonVolumeByHull.Checked = true;
                        break;
                    }
                case (2):
                    {
                        radioButtonVolumeManualPolygon.Checked = true;
                        break;
                    }
                case (3):
                    {
                        radioButtonVolumeTheoretical.Checked = true;
                        break;
                    }
            }
        }
        public void setUseBenchForVolume(bool useIt)
        {
            checkBoxVolumeUseBench.Checked = useIt;
        }
        /// <summary>
        /// The six level-of-detail radio buttons each set a fixed triangulation point budget, from
        /// 50000 up to 500000. Each value is written to the live configuration and to the database
        /// under triangulationPoints.
        /// </summary>
        private void radioButtonLevelDetail1_CheckedChanged(object sender, EventArgs e)
        {
            getConfiguration().TotalNumberOfPoints = 50000;
            DatabaseUpdate.updateConfiguration("triangulationPoints", 50000);
        }
        private void radioButtonLevelDetail2_CheckedChanged(object sender, EventArgs e)
        {
            getConfiguration().TotalNumberOfPoints = 100000;
            DatabaseUpdate.updateConfiguration("triangulationPoints", 100000);
        }
        private void radioButtonLevelDetail3_CheckedChanged(object sender, EventArgs e)
        {
            getConfiguration().TotalNumberOfPoints = 200000;
            DatabaseUpdate.updateConfiguration("triangulationPoints", 200000);
        }
        private void radioButtonLevelDetail4_CheckedChanged(object sender, EventArgs e)
        {
            getConfiguration().TotalNumberOfPoints = 300000;
            DatabaseUpdate.updateConfiguration("triangulationPoints", 300000);
        }
        private void radioButtonLevelDetail5_CheckedChanged(object sender, EventArgs e)
        {
            getConfiguration().TotalNumberOfPoints = 400000;
            DatabaseUpdate.updateConfiguration("triangulationPoints", 400000);
        }
        private void radioButtonLevelDetail6_CheckedChanged(object sender, EventArgs e)
        {
            getConfiguration().TotalNumberOfPoints = 500000;
            DatabaseUpdate.updateConfiguration("triangulationPoints", 500000);
        }

        /// <summary>
        /// Terrain remodelling is refused with a four-second toast while any borehole exists.
        /// Otherwise the clicked ribbon button is handed to enableDesableButtons.
        /// </summary>
        private void buttonItemElevate_Click(object sender, EventArgs e)
        {
            if (Terrain.BoreholesList.Count > 0)
            {
                ToastNotification.Show(this, "You can't remodelate the terrain with boreholes...", null, 4000, eToastGlowColor.None);
                return;
            }
            ButtonItem button = (ButtonItem)sender;
            enableDesableButtons(button);
        }
        /// <summary>
        /// Activates the azimuth-reference tool through enableDesableButtons, passing the ribbon
        /// button field.
        /// </summary>
        private void buttonItemAzimuthReference_Click(object sender, EventArgs e)
        {
            ButtonItem button = (ButtonItem)sender;
            enableDesableButtons(buttonItemAzimuthReference);
        }
        /// <summary>
        /// Only switches the terrain status to EditCloud. The editing window is opened later by
        /// completeEditCloud.
        /// </summary>
        private void buttonItemEditCloud_Click(object sender, EventArgs e)
        {
            getConfiguration().setStatusTerrain(Class.General_Class.Configuration.StatusTerrain.EditCloud);
        }
        /// <summary>
        /// Disables the ribbon and opens the cloud-editing window modelessly, starting with no
        /// vertex or index buffers and an empty point selection. The window is made owned and
        /// topmost after Show, so it stays above this form. It is kept in the cloudEdition field so
        /// other code can reach the open editor.
        /// </summary>
        public void completeEditCloud()
        {
            setEnableRibbonControl(false);
            WinFormsGraphicsDevice.Controles.Cloud_Edition ce = new Controles.Cloud_Edition(this);
            ce.VertexBuffer = null;
            ce.IndexBuffer = null;
            ce.pointsSelecteds = new List<Microsoft.Xna.Framework.Vector3>();
            ce.Show();
            ce.Owner = this;
            ce.TopMost = true;
            cloudEdition = ce;
        }
        /// <summary>
        /// Recomputes the EDZ for all boreholes without changing which of them display it. Failures
        /// are swallowed.
        /// </summary>
        private void buttonItemCalculateEdz_Click(object sender, EventArgs e)
        {
            try
            {
                CrushAndCrack cc = new CrushAndCrack();
                cc.calculateAll(this);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Each EDZ display button recalculates every zone first, then sets ShowEDZ by its own
        /// filter. This one shows the zone on every borehole.
        /// </summary>
        private void buttonItemEdzAllHoles_Click(object sender, EventArgs e)
        {
            try
            {
                CrushAndCrack cc = new CrushAndCrack();
                cc.calculateAll(this);
                for (int i = 0; i < getTerrain().BoreholesList.Count; i++)
                {
                    getTerrain().BoreholesList[i].ShowEDZ = true;
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Each flag is cleared first and then set only for production boreholes. Boreholes shown
        /// by an earlier filter are hidden again.
        /// </summary>
        private void buttonItemEdzProductionHoles_Click(object sender, EventArgs e)
        {
            try
            {
                CrushAndCrack cc = new CrushAndCrack();
                cc.calculateAll(this);
                for (int i = 0; i < getTerrain().BoreholesList.Count; i++)
                {
                    getTerrain().BoreholesList[i].ShowEDZ = false;
                    if (getTerrain().BoreholesList[i].Type == Class.Elements_Class.Borehole.Borehole.typeOfBorehole.Production)
                    {
                        getTerrain().BoreholesList[i].ShowEDZ = true;
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Same pattern as the production filter, limited to buffer boreholes.
        /// </summary>
        private void buttonItemEdzBuffer_Click(object sender, EventArgs e)
        {
            try
            {
                CrushAndCrack cc = new CrushAndCrack();
                cc.calculateAll(this);
                for (int i = 0; i < getTerrain().BoreholesList.Count; i++)
                {
                    getTerrain().BoreholesList[i].ShowEDZ = false;
                    if (getTerrain().BoreholesList[i].Type == Class.Elements_Class.Borehole.Borehole.typeOfBorehole.Buffer)
                    {
                        getTerrain().BoreholesList[i].ShowEDZ = true;
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// The recalculation runs once per borehole inside the loop, not once before it. With no
        /// boreholes it does not run at all. Only contour boreholes keep ShowEDZ.
        /// </summary>
        private void buttonItemEdzContour_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < getTerrain().BoreholesList.Count; i++)
                {
                    CrushAndCrack cc = new CrushAndCrack();
                    cc.calculateAll(this);
                    getTerrain().BoreholesList[i].ShowEDZ = false;
                    if (getTerrain().BoreholesList[i].Type == Class.Elements_Class.Borehole.Borehole.typeOfBorehole.Contour)
                    {
                        getTerrain().BoreholesList[i].ShowEDZ = true;
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Shows the EDZ only on boreholes that are currently selected in the scene.
        /// </summary>
        private void buttonItemEdzSelected_Click(object sender, EventArgs e)
        {
            try
            {
                CrushAndCrack cc = new CrushAndCrack();
                cc.calculateAll(this);
                for (int i = 0; i < getTerrain().BoreholesList.Count; i++)
                {
                    getTerrain().BoreholesList[i].ShowEDZ = false;
                    if (getTerrain().BoreholesList[i].Selected == true)
                    {
                        getTerrain().BoreholesList[i].ShowEDZ = true;
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Shows the EDZ only on boreholes whose LineNumber is 1.
        /// </summary>
        private void buttonItemEdzFirst_Click(object sender, EventArgs e)
        {
            try
            {
                CrushAndCrack cc = new CrushAndCrack();
                cc.calculateAll(this);
                for (int i = 0; i < getTerrain().BoreholesList.Count; i++)
                {
                    getTerrain().BoreholesList[i].ShowEDZ = false;
                    if (getTerrain().BoreholesList[i].LineNumber == 1)
                    {
                        getTerrain().BoreholesList[i].ShowEDZ = true;
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// The zones are recalculated before the label check, so they are refreshed even when the
        /// check fails. When at least one borehole has a non-empty label, all EDZ flags are cleared
        /// and the label selection dialog opens modally, created with true. Otherwise a
        /// three-second toast asks the user to define labels.
        /// </summary>
        private void buttonItemEdzLabel_Click(object sender, EventArgs e)
        {
            try
            {
                CrushAndCrack cc = new CrushAndCrack();
                cc.calculateAll(this);
                if (Terrain.BoreholesList.Any(x => x.Label != ""))
                {
                    for (int i = 0; i < getTerrain().BoreholesList.Count; i++)
                    {
                        getTerrain().BoreholesList[i].ShowEDZ = false;
                    }
                    selectBoreholeByLabel selectLabel = new selectBoreholeByLabel(this, true);
                    selectLabel.ShowDialog(this);
                }
                else
                {
                    ToastNotification.Show(this, "You must define any label for your boreholes...", null, 3000, eToastGlowColor.None);
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Shows a warning box naming the damage-zone model the EDZ calculation is based on.
        /// </summary>
        private void buttonItemEdzDisclaimer_Click(object sender, EventArgs e)
        {
            try
            {
                MessageBox.Show("Warning: This model is based on Damage Zone Prediction For Rock Blasting (Changshou Sun, 2013).\n" +
                    "Actual results may be different.\n" +
                    "Documentation can be downloaded from downloads.example.", "Disclaimer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch
            {

            }
        }
        /// <summary>
        /// Checking the button prepares the path editor and switches the terrain status to
        /// EditPath. Unchecking it returns to FreeCam. The order strings are rebuilt after the try
        /// block, so they are refreshed in both cases and even if the status change throws.
        /// </summary>
        private void buttonItemEditPath_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (buttonItemEditPath.Checked)
                {
                    editPath.prepareAll();
                    Configuration.setStatusTerrain(Class.General_Class.Configuration.StatusTerrain.EditPath);
                }
                else
                {
                    Configuration.setStatusTerrain(Class.General_Class.Configuration.StatusTerrain.FreeCam);
                }
            }
            catch
            {

            }
            mountPathOrderString();
        }
        /// <summary>
        /// Rebuilds the PathOrderString shown on each borehole. Every string is cleared first, so
        /// boreholes that are on no path end up blank. Connections are grouped by PathLabel, and a
        /// numbering counter starts at zero for each label.
        /// </summary>
        public void mountPathOrderString()
        {
            try
            {
                for (int i = 0; i < getTerrain().BoreholesList.Count; i++)
                {
                    getTerrain().BoreholesList[i].PathOrderString = "";
                }
                if (EditPath.Connections.Count > 0)
                {
                    List<string> paths = EditPath.Connections.Select(x => x.PathLabel).Distinct().ToList();
                    for (int g = 0; g < paths.Count; g++)
                    {
                        // Pairs each connection of the current path with its start borehole's
                        // position projected to screen. Only connections whose projected start
                        // point has Z below 1 are kept. If none remain, this path gets no strings.
                        List<ValueAndPosition<connectionPath, Vector3>> list = EditPath.Connections.Where(x => x.PathLabel == paths[g]).ToList().Select(x => new ValueAndPosition<connectionPath, Vector3>(x, getXNA().getProjectedPointFromRealToScreen(x.b1.Position))).ToList();
                        list = list.Where(x => x.position.Z < 1).ToList();
                        if (list.Count > 0)
                        {
                            // The path's boreholes are the start boreholes of the kept connections
                            // plus the end borehole of the last one. Duplicates are removed and
                            // the list is ordered by OrderPath, so the numbers follow firing order
                            // and not connection order.
                            List<Borehole> path = list.Select(x => x.x.b1).ToList();
                            path.Add(list.Last().x.b2);
                            path = path.Distinct().OrderBy(x => x.OrderPath).ToList();
                            int count = 0;
                            string subpath = "";

                            for (int i = 0; i < path.Count; i++)
                            {
                                Vector3 position2 = path[i].Position;
                                position2 = getXNA().getProjectedPointFromRealToScreen(position2);
                                // With no per-charge validity flags, the borehole takes one number
                                // for itself, one per deck and one per extra detonator. For
                                // example, starting after 0 with 2 decks and 1 extra detonator
                                // gives "1/2/3/4", and the counter ends at 4.
                                if (path[i].IsValidDetonatorAndCharge.Count == 0)
                                {
                                    count++;
                                    subpath = count.ToString();
                                    for (int j = 0; j < path[i].Deck.Count; j++)
                                    {
                                        count++;
                                        subpath = subpath + "/" + count.ToString();
                                    }
                                    for (int j = 0; j < path[i].ExtraDetonators.Count; j++)
                                    {
                                        count++;
                                        subpath = subpath + "/" + count.ToString();
                                    }
                                }
                                else
                                {
                                    // With validity flags, only true flags consume a number, and a
                                    // slash follows each one except at the last index. For
                                    // example, flags true,false,true with the counter at 4 give
                                    // "5/6".
                                    for (int j = 0; j < path[i].IsValidDetonatorAndCharge.Count; j++)
                                    {
                                        if (path[i].IsValidDetonatorAndCharge[j] == true)
                                        {
                                            count++;
                                            subpath = subpath + count.ToString() + (j < path[i].IsValidDetonatorAndCharge.Count - 1 ? "/" : "");
                                        }
                                    }
                                }
                                // Extra detonators are numbered here only when validity flags
                                // exist, because the branch above already counted them otherwise.
                                // Continuing the example, one extra detonator turns "5/6" into
                                // "5/6/7".
                                for (int j = 0; path[i].IsValidDetonatorAndCharge.Count > 0 && j < path[i].ExtraDetonators.Count; j++)
                                {
                                    count++;
                                    subpath += subpath == "" ? "" : "/";
                                    subpath += count.ToString();
                                }
                                path[i].PathOrderString = subpath;
                                subpath = "";
                            }
                        }
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Unchecking the button raises buttonItemEditPath_CheckedChanged, which restores FreeCam
        /// and rebuilds the order strings.
        /// </summary>
        public void uncheckPathEdit()
        {
            buttonItemEditPath.Checked = false;
        }
    }
}
