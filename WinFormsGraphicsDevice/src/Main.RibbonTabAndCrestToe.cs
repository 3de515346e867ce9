/*
 * Handles the main form's ribbon and toolbar events for tab switching, side splitters, booster
 * sharing, outlier removal from the terrain and from the crest and toe lines, the terrain isoline
 * interval, and crest and toe editing. Tab changes reset the edit state and rebuild the
 * tab-specific panels, most of all the vibration panel behind MyVibrationOptions. The outlier
 * handlers remove indices from highest to lowest, and the terrain handler then retriangulates the
 * remaining vertices. The isoline interval is kept in metric units and only converted to feet when
 * shown, and each text box, button and popup rewrites the same unit-suffixed text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using Microsoft.Xna.Framework;
using System.Windows.Forms;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using System.Reflection;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Topograph;
using WinFormsGraphicsDevice.Class.Triangulation;
using WinFormsGraphicsDevice.Class.TerrainClass;
using DevComponents.DotNetBar.Metro;
using WinFormsGraphicsDevice.Class.WebServices;
using System.Drawing.Imaging;


namespace WinFormsGraphicsDevice
{
    public partial class Main : DevComponents.DotNetBar.RibbonForm
    {
        #region Events WinForms-(Undo and Redo, Mouse and Key Pressed and others)
        /// <summary>
        /// Runs on every ribbon tab change. It clears tab-specific overlays and the edit mode,
        /// prepares the new tab, and shows or hides the vibration panel. Any exception is passed to
        /// ErrorManagement together with the current user.
        /// </summary>
        private void ribbonControl1_SelectedRibbonTabChanged(object sender, EventArgs e)
        {
            try
            {
                // Walks backwards because a disposed control leaves the Controls collection, which
                // shifts the indices of the controls after it.
                for (int i = getXNA().Controls.Count - 1; i >= 0; i--)
                {
                    if (getXNA().Controls[i].GetType() == typeof(Controles.ManuallyCharge) ||
                        getXNA().Controls[i].GetType() == typeof(Controles.BoreholeGrid) ||
                        getXNA().Controls[i].GetType() == typeof(Controles.AddExtraCost))
                    {
                        getXNA().Controls[i].Dispose();
                    }
                }
                // Collapses the side splitter, returns focus to the 3D view and puts the terrain
                // back into free-camera mode, so no edit tool stays active on the new tab.
                expandableSplitter2.Expanded = false;
                xnaControl1.Focus();
                enableDesableButtons(null);
                Configuration.setStatusTerrain(Class.General_Class.Configuration.StatusTerrain.FreeCam);
                pictureBoxCompanyLogo.Visible = true;
                if (ribbonControl1.SelectedRibbonTabItem == ribbonTabItemJalberen)
                    organizeRibbonJalberen();

                if (ribbonControl1.SelectedRibbonTabItem == buttonCharge)
                {
                    fillComboboxChargeRules();
                    buttonItemShowDecks.Checked = Configuration.ShowDecks;
                }

                // The heat map is dropped whenever any tab other than ribbonTabItem3 is selected.
                if (ribbonControl1.SelectedRibbonTabItem != ribbonTabItem3)
               {
                    HeatMap = null;
                }

                // Only the timing and electronic tabs keep the relief isoline toggles; every other
                // tab unchecks both.
                if(ribbonControl1.SelectedRibbonTabItem != buttonTiming && ribbonControl1.SelectedRibbonTabItem != buttonElectronic)
                {
                    buttonItemReliefContourIsoline.Checked = false;
                    buttonItemReliefIsoline.Checked = false;
                }

                // The same set of isoline, histogram and play items is added to whichever bar
                // belongs to the selected tab. That way both the timing and electronic tabs show
                // these controls, and the bar is sized to match ribbonBar27.
                if(ribbonControl1.SelectedRibbonTabItem == buttonTiming)
                {
                    ribbonBar9.Items.AddRange(new BaseItem[] { buttonItemIsolines, buttonItemHistogram, buttonItem62,buttonItemPlay, itemContainer28});
                    ribbonBar9.AutoOverflowEnabled = true;
                    ribbonBar9.Size = new Size(ribbonBar27.Size.Width, ribbonBar27.Size.Height);
                }
                else if(ribbonControl1.SelectedRibbonTabItem == buttonElectronic)
                {
                    ribbonBar29.Items.AddRange(new BaseItem[] { buttonItemIsolines, buttonItemHistogram, buttonItem62, buttonItemPlay, itemContainer28 });
                    ribbonBar29.AutoOverflowEnabled = true;
                    ribbonBar29.Size = new Size(ribbonBar27.Size.Width, ribbonBar27.Size.Height);
                }


                // Leaving the attenuation map closes the first open structure dialog it finds. The
                // break also stops the loop after Close, which changes Application.OpenForms.
                if (ribbonControl1.SelectedRibbonTabItem != ribbonTabItemAttenuationMap)
                {
                    for (int i = 0; i < Application.OpenForms.Count; i++)
                    {
                        if (Application.OpenForms[i].GetType() == typeof(Controles.FragmentationAndVibration.addStructureToMap))
                        {
                            ((Controles.FragmentationAndVibration.addStructureToMap)Application.OpenForms[i]).Close();
                            break;
                        }
                    }

                    MyVibrationOptions.panelOff();

                    if (MyVibrationOptions != null)
                        MyVibrationOptions.Map_Leave(null, null);

                }

                // The attenuation law tab shows the vibration panel with its map hidden.
                if (ribbonControl1.SelectedRibbonTabItem == ribbonTabItemAttenuationLaw)
                {
                    MyVibrationOptions.BringToFront();
                    MyVibrationOptions.Map.Visible = false;
                    MyVibrationOptions.Visible = true;
                }
                else if (ribbonControl1.SelectedRibbonTabItem == ribbonTabItemAttenuationMap)
                {
                    // Refreshes the PPV and MIC data before the correction fields are shown.
                    // "{0:#,0.00}" gives two decimals with group separators, so 1234.5 becomes
                    // "1,234.50" under an English culture.
                    MyVibrationOptions.updateMyppv();
                    MyVibrationOptions.updateMICInfo();

                    switchButtonUseCorrection.Value = Configuration.UserCorrection;
                    textBoxCorrectionX.Text = string.Format("{0:#,0.00}", Configuration.CorrectionX);
                    textBoxItemCorrectionY.Text = string.Format("{0:#,0.00}", Configuration.CorrectionY);

                    MyVibrationOptions.BringToFront();
                    MyVibrationOptions.Map.Visible = true;
                    MyVibrationOptions.panelWait.BringToFront();
                    MyVibrationOptions.panelWait.Visible = true;
                    // A failure while making the panel visible is ignored here, so the rest of the
                    // map setup still runs.
                    try
                    {
                        MyVibrationOptions.Visible = true;
                    }
                    catch { }

                    MyVibrationOptions.Map.Visible = false;
                    MyVibrationOptions.updateMICInfo();

                    // Zone and hemisphere come from the stored default configurations. First
                    // throws if "attenuationZone" or "attenuationUseNorth" is missing, and that
                    // exception ends the handler in the outer catch.
                    List<DatabaseDefaultConfiguration> listConfig = DatabaseExtraction.getAllConfigurations();
                    MyVibrationOptions.Zone = listConfig.First(x => x.configName == "attenuationZone").intValue;

                    textBoxZone.Text = string.Format("{0:0}", MyVibrationOptions.Zone);
                    textBoxCorrectionX.Text = string.Format("{0:#,0.00}", Configuration.CorrectionX);
                    textBoxItemCorrectionY.Text = string.Format("{0:#,0.00}", Configuration.CorrectionY);

                    // An intValue of 1 selects the northern hemisphere; any other value selects
                    // the southern one and ticks the south box.
                    if (listConfig.First(x => x.configName == "attenuationUseNorth").intValue == 1)
                    {
                        MyVibrationOptions.hemi = ConvertBetweenUTMandLatLong.Hemisphere.Northern;
                        checkBoxItemNorth.Checked = true;
                    }
                    else
                    {
                        MyVibrationOptions.hemi = ConvertBetweenUTMandLatLong.Hemisphere.Southern;
                        checkBoxItemSouth.Checked = true;
                    }

                    myVibrationOptions.Map.Visible = true;
                    myVibrationOptions.Map.BringToFront();
                    calculateQScandinavia();

                    if (!MyVibrationOptions.Visible)
                    {
                        MyVibrationOptions.Visible = true;
                    }

                    // The map is redrawn with fresh data only after the zone, hemisphere and Q
                    // value have been set above.
                    myVibrationOptions.Map.UpdateData(true, true);
                }
                else
                {
                    // Any tab other than the two attenuation tabs hides the vibration panel and
                    // pushes its map to the back.
                    MyVibrationOptions.Visible = false;
                    myVibrationOptions.Map.Visible = false;
                    myVibrationOptions.Map.SendToBack();
                }
            }
            catch (Exception exc)
            {
                Class.Error_Class.ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), exc, Usuario);
            }
        }

        /// <summary>
        /// Writes the current layer configuration to the database through ControlLayers; any
        /// exception is ignored.
        /// </summary>
        public void updateControlLayerUpdateDataBase()
        {
            try
            {
                Class.General_Class.ControlLayers.configurationsToDatabaseFinal(this);
            }
            catch { }
        }

        /// <summary>
        /// Expanding or collapsing the first splitter always collapses the other two. When it ends
        /// up expanded, the layer check states are refreshed.
        /// </summary>
        private void expandableSplitter1_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
        {
            try
            {
                // controlExpandSplitters is raised while the other two splitters are collapsed and
                // lowered afterwards. The collapse is then repeated without the flag check.
                if (!controlExpandSplitters)
                {
                    controlExpandSplitters = true;
                    expandableSplitter2.Expanded = false;
                    expandableSplitter3.Expanded = false;
                    controlExpandSplitters = false;
                }

                expandableSplitter2.Expanded = false;
                expandableSplitter3.Expanded = false;

                if (expandableSplitter1.Expanded)
                {
                    ControlLayers1.updateCheck();
                }
            }
            catch { }
        }

        /// <summary>
        /// Lets other code refresh the layer checks, but only while the layer splitter is open.
        /// </summary>
        public void updateSideViewControl()
        {
            if (expandableSplitter1.Expanded)
            {
                ControlLayers1.updateCheck();
            }
        }

        /// <summary>
        /// Hands the clicked tree node to ControlLayers to update its status; errors are ignored.
        /// </summary>
        private void advTree1_NodeClick(object sender, TreeNodeMouseEventArgs e)
        {
            try
            {
                ControlLayers1.updateStatus(e);
            }
            catch { }
        }
        #endregion
        #region Jalberen
        #region Booster
        /// <summary>
        /// Creates the web services helper on first use and reuses it afterwards. Only explosives
        /// whose type is booster are uploaded.
        /// </summary>
        private void buttonSendBoosterList_Click(object sender, EventArgs e)
        {
            try
            {
                if (WebServices == null)
                {
                    WebServices = new WebServices(this);
                }

                WebServices.updateProductsToCloud(AllExplosives.Where(x => x.TypeExplosive == Explosives.typeOfExplosive.booster).ToList());
            }
            catch { }
        }

        private void buttonImportBoosterShared_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the shared-product import dialog as a modal child of this form, limited to
                // boosters.
                Controles.ImportAndExport.ImportShared import = new Controles.ImportAndExport.ImportShared(this, Explosives.typeOfExplosive.booster);
                import.Owner = this;
                import.ShowDialog();
            }
            catch { }
        }
        #endregion
        #endregion
        /// <summary>
        /// Finds terrain vertex outliers sector by sector. After confirmation it rebuilds the
        /// triangulation from all the other vertices; Cancel and No both leave the terrain
        /// untouched.
        /// </summary>
        private void buttonItemOutliersTerrainBySector_Click(object sender, EventArgs e)
        {
            try
            {
                List<int> outliers = new List<int>();
                Class.MathematicalAndLogicalClass.Mathes m = new Class.MathematicalAndLogicalClass.Mathes();
                m.findOutliersBySectors(this, outliers, Triangulation.getVertexs(), true);
                // The indices are made distinct and put in ascending order, so the backward loop
                // below removes each vertex once without shifting the indices still to be removed.
                // With outliers {7, 2, 7}, the list becomes [2, 7], and 7 is removed before 2.
                outliers = outliers.Distinct().ToList();
                outliers = outliers.OrderBy(x => x).ToList();
                // Copies the vertex positions in the same order as the triangulation vertices, so
                // the outlier indices point at the matching points.
                List<Vector3> points = new List<Vector3>(Triangulation.getVertexs().Select(x => x.getPosition()));

                if (outliers.Count > 0)
                {
                    DialogResult result = MessageBox.Show("O-Jalnetra has detected " + outliers.Count.ToString() + " outliers." + "\nWould you like to eliminate those points?", "Question", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                    if (result == DialogResult.Cancel)
                    {
                        return;
                    }

                    if (result == DialogResult.Yes)
                    {
                        // The undo snapshot is taken before any point is removed, so undo returns
                        // to the original terrain.
                        UndoRedoClass.save();
                        for (int i = outliers.Count - 1; i >= 0; i--)
                        {
                            points.RemoveAt(outliers[i]);
                        }

                        // Keeps references to the current boreholes, crest and toe, and
                        // connections, plus a snapshot of bench settings and edit paths, in form
                        // fields before the triangulation is restarted.
                        backupBoreholes = Terrain.BoreholesList;
                        CrestAndToeBackUp = Terrain.CrestAndToe;
                        BackupConnections = getTerrain().ListConnections;

                        backupsForCutAndExpand = new Class.General_Class.backupsForCutAndExpand()
                        {
                            benchColor = getConfiguration().BenchBottomColor,
                            benchSolidTriangulation = getConfiguration().BenchSolidTriangulation,
                            benchAzimuth = getBenchBottom().Azimuth,
                            benchInclination = getBenchBottom().Inclination,
                            benchLevel = getBenchBottom().Level,
                            showIsolinesTerrain = getConfiguration().ShowIsolinesTerrain,
                            connectionPath = EditPath.Connections.Select(x => Class.SaveFiles.editPathToSave.toFile(x)).ToList()
                        };

                        // Restarts the triangulation from the reduced point list, using the
                        // configured initial coordinates.
                        getTriangulationOperations().StartTriangulation(points, Configuration.getInitialCoordinates(), false, true, false);
                    }
                }
                else
                {
                    ToastNotification.Show(this, "No outliers detected...", null, 3000);
                }
            }
            catch { }
        }

        #region Topography
        /// <summary>
        /// Hands off to updateTopographyRock.
        /// </summary>
        private void buttonTopography_Click(object sender, EventArgs e)
        {
            updateTopographyRock();
        }

        /// <summary>
        /// Reloads the rock list and selects the entry whose name matches the combo text. An
        /// unknown name leaves rockProperties as it was.
        /// </summary>
        private void comboBoxItemTopographyRock_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                List<RockProperties> rockList = DatabaseExtraction.getRockProperties(this).ToList();

                if (rockList.Any(x => x.RockName == comboBoxItemTopographyRock.Text))
                {
                    rockProperties = rockList.First(x => x.RockName == comboBoxItemTopographyRock.Text);
                }
            }
            catch { }
        }
        #endregion
        #region Terrain Isolines    
        /// <summary>
        /// Stores the toggle in the configuration. Isolines are prepared again only when they are
        /// switched on and the interval differs from the last one computed.
        /// </summary>
        private void buttonItemShowIsolinesTerrain_Click(object sender, EventArgs e)
        {
            Configuration.ShowIsolinesTerrain = buttonItemShowIsolinesTerrain.Checked;
            if(buttonItemShowIsolinesTerrain.Checked && IsolineTerrainInterval != Configuration.LastIsolinesTerrainInterval)
            {
                isolineGenericToTerrain.prepareIsolinesTerrain(this, IsolineTerrainInterval);
            }
        }
        #endregion
        #region GroupCharge2
        /// <summary>
        /// Turning on the charge rule unchecks the manual charge button. The hole-selection and
        /// rule combos are enabled only while the rule box is checked.
        /// </summary>
        private void checkBoxItemUseChargeRule_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            if(checkBoxItemUseChargeRule.Checked)
            {
                buttonItemCharge.Checked = false;
            }
            comboBoxItemSelectHoles.Enabled = checkBoxItemUseChargeRule.Checked;
            comboBoxItemChargeRules.Enabled = checkBoxItemUseChargeRule.Checked;
        }
        #endregion
        #region GroupFinite

        private void textBoxItemIsolineTerrainInterval_KeyDown(object sender, KeyEventArgs e)
        {
            // Key value 13 is Enter. The unit suffix is stripped before parsing, and the text is
            // always rewritten afterwards in the current unit.
            if (e.KeyValue == 13)
            {
                double Isoline;
                if (double.TryParse(textBoxItemIsolineTerrainInterval.Text.Replace(getConfiguration().IsMetric ? " m" : " ft", ""), out Isoline))
                {
                    // TryParse only decides whether the text is numeric; the value that is used
                    // comes from DotComaSelection.
                    Isoline = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(textBoxItemIsolineTerrainInterval.Text.Replace(getConfiguration().IsMetric ? " m" : " ft", ""));
                    // Values below 0.1 in the entered unit are raised to 0.1 of the stored value.
                    // In metric mode, typing 0.05 stores 0.1 and shows "0.10 m".
                    if (Isoline >= 0.1)
                    {
                        // Input in feet is divided by meter2feet, so the interval is always kept
                        // in the metric unit.
                        IsolineTerrainInterval = Isoline / (getConfiguration().IsMetric ? 1 : meter2feet);
                    }
                    else
                    {
                        IsolineTerrainInterval = 0.1;
                    }
                    textBoxItemIsolineTerrainInterval.Text = string.Format("{0:0.00}", IsolineTerrainInterval * (getConfiguration().IsMetric ? 1 : meter2feet)) + (getConfiguration().IsMetric ? " m" : " ft");
                }
                else
                {
                    // Unparseable input, such as "abc", puts back the current interval in its
                    // formatted form.
                    textBoxItemIsolineTerrainInterval.Text = string.Format("{0:0.00}", IsolineTerrainInterval * (getConfiguration().IsMetric ? 1 : meter2feet)) + (getConfiguration().IsMetric ? " m" : " ft");
                }
            }

        }

        /// <summary>
        /// Removes the unit suffix when the box is clicked so that only the number can be edited,
        /// and selects the text.
        /// </summary>
        private void textBoxItemIsolineTerrainInterval_MouseDown(object sender, MouseEventArgs e)
        {
            textBoxItemIsolineTerrainInterval.Text = textBoxItemIsolineTerrainInterval.Text.Replace(getConfiguration().IsMetric ? " m" : " ft", "");
            textBoxItemIsolineTerrainInterval.SelectionLength = textBoxItemIsolineTerrainInterval.Text.Length;
        }

        /// <summary>
        /// Applies the same parsing, the same 0.1 floor and the same reformatting as pressing
        /// Enter, so leaving the box also commits the value.
        /// </summary>
        private void textBoxItemIsolineTerrainInterval_LostFocus(object sender, EventArgs e)
        {
            double Isoline;
            if (double.TryParse(textBoxItemIsolineTerrainInterval.Text.Replace(getConfiguration().IsMetric ? " m" : " ft", ""), out Isoline))
            {
                Isoline = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(textBoxItemIsolineTerrainInterval.Text.Replace(getConfiguration().IsMetric ? " m" : " ft", ""));
                if (Isoline >= 0.1)
                {
                    IsolineTerrainInterval = Isoline / (getConfiguration().IsMetric ? 1 : meter2feet);
                }
                else
                {
                    IsolineTerrainInterval = 0.1;
                }
                textBoxItemIsolineTerrainInterval.Text = string.Format("{0:0.00}", IsolineTerrainInterval * (getConfiguration().IsMetric ? 1 : meter2feet)) + (getConfiguration().IsMetric ? " m" : " ft");
            }
            else
            {
                textBoxItemIsolineTerrainInterval.Text = string.Format("{0:0.00}", IsolineTerrainInterval * (getConfiguration().IsMetric ? 1 : meter2feet)) + (getConfiguration().IsMetric ? " m" : " ft");
            }
        }

        /// <summary>
        /// Checks the terrain isoline button in code and applies the same recompute rule as
        /// clicking it.
        /// </summary>
        public void tryCheckIsolinesTerrainButton()
        {
            buttonItemShowIsolinesTerrain.Checked = true;
            Configuration.ShowIsolinesTerrain = buttonItemShowIsolinesTerrain.Checked;
            if (buttonItemShowIsolinesTerrain.Checked && IsolineTerrainInterval != Configuration.LastIsolinesTerrainInterval)
            {
                isolineGenericToTerrain.prepareIsolinesTerrain(this, IsolineTerrainInterval);
            }
        }

        /// <summary>
        /// Triggered when popup is open
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItem33_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            // Shows the stored interval converted to the current unit, with two decimals and the
            // unit suffix.
            textBoxItemIsolineTerrainInterval.Text = string.Format("{0:0.00}", IsolineTerrainInterval * (getConfiguration().IsMetric ? 1 : meter2feet)) + (getConfiguration().IsMetric ? " m" : " ft");
        }

        private void buttonItem37_Click(object sender, EventArgs e)
        {
            // Adds a fixed step in metric mode or a different fixed step in imperial mode to the
            // stored metric interval, then shows the result.
            IsolineTerrainInterval += getConfiguration().IsMetric ? 0.1 : 0.30478512648582745;
            textBoxItemIsolineTerrainInterval.Text = string.Format("{0:0.00}", IsolineTerrainInterval * (getConfiguration().IsMetric ? 1 : meter2feet)) + (getConfiguration().IsMetric ? " m" : " ft");
        }

        private void buttonItem38_Click(object sender, EventArgs e)
        {
            // A decrement that would take the interval below 0.1 is refused and leaves the value
            // unchanged. In metric mode 0.15 would become 0.05, so the button does nothing.
            if (IsolineTerrainInterval - (getConfiguration().IsMetric ? 0.1 : 0.30478512648582745) < 0.1)
            {
                return;
            }

            IsolineTerrainInterval -= getConfiguration().IsMetric ? 0.1 : 0.30478512648582745;
            textBoxItemIsolineTerrainInterval.Text = string.Format("{0:0.00}", IsolineTerrainInterval * (getConfiguration().IsMetric ? 1 : meter2feet)) + (getConfiguration().IsMetric ? " m" : " ft");
        }
        #endregion

        /// <summary>
        /// Checks the crest and the toe lines separately for 2D outliers and offers to remove them.
        /// Each line needs more than three points to be checked. If either line is skipped, the
        /// other line's result decides whether the toast is shown.
        /// </summary>
        private void buttonItemOutliersCrestToe_Click(object sender, EventArgs e)
        {
            try
            {
                if (getTerrain().CrestAndToe == null)
                {
                    return;
                }

                List<int> outliers = new List<int>();

                bool profileNoMistakes = false;
                bool crestHasOutliers = false;

                if (Terrain.CrestAndToe.Crest.Count > 3)
                {
                    // The backward removal loop below relies on detectOutliers2D returning its
                    // indices in ascending order.
                    outliers = Class.MathematicalAndLogicalClass.Mathes.detectOutliers2D(Terrain.CrestAndToe.Crest);

                    if (outliers.Count > 0)
                    {
                        crestHasOutliers = true;
                        if (MessageBox.Show("O-Jalnetra has detected " + outliers.Count.ToString() + " crest outliers." + "\nWould you like to eliminate those points?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            for (int i = outliers.Count - 1; i >= 0; i--)
                            {
                                getTerrain().CrestAndToe.Crest.RemoveAt(outliers[i]);
                            }
                        }
                    }
                    else
                    {
                        // A crest that was checked and found clean marks the profile as having no
                        // mistakes, unless the toe check changes that.
                        profileNoMistakes = true;
                    }
                }

                if (Terrain.CrestAndToe.Toe.Count > 3)
                {
                    outliers = Class.MathematicalAndLogicalClass.Mathes.detectOutliers2D(Terrain.CrestAndToe.Toe);

                    if (outliers.Count > 0)
                    {
                        if (MessageBox.Show("O-Jalnetra has detected " + outliers.Count.ToString() + " toe outliers." + "\nWould you like to eliminate those points?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            for (int i = outliers.Count - 1; i >= 0; i--)
                            {
                                getTerrain().CrestAndToe.Toe.RemoveAt(outliers[i]);
                            }
                        }
                        // Toe outliers clear the result, so the toast isn't shown. A toe without
                        // outliers keeps the crest result when the crest had outliers.
                        profileNoMistakes = false;
                    }
                    else
                    {
                        // A clean toe gives the toast only when the crest had no outliers. For
                        // example, a clean crest plus a clean toe shows the toast.
                        profileNoMistakes = !crestHasOutliers;
                    }
                }

                // When both lines have three points or fewer, profileNoMistakes stays false, so
                // update runs and no toast is shown. Update also runs after the user declines a
                // removal.
                if (profileNoMistakes)
                {
                    ToastNotification.Show(this, "No outliers detected...", null, 3000);
                }
                else
                {
                    getTerrain().CrestAndToe.update();
                }
            }
            catch (Exception exc)
            {
                Class.Error_Class.ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), exc, Usuario);
            }

        }
        #region Crest and Toe
        /// <summary>
        /// Switches the edit mode through enableDesableButtons, then shows the crest icon on the
        /// shared edit button while crest editing is checked, or the general icon otherwise.
        /// </summary>
        private void buttonItemEditCrest_Click(object sender, EventArgs e)
        {
            ButtonItem sender_ = (ButtonItem)sender;
            enableDesableButtons(sender_);
            if (buttonItemEditCrest.Checked)
            {
                buttonItemCrestOrToeEdition.Image = Properties.Resources.edit_crest;
            }
            else
            {
                buttonItemCrestOrToeEdition.Image = Properties.Resources.editar_face;
            }
        }

        /// <summary>
        /// Same as the crest handler, using the toe icon while toe editing is checked.
        /// </summary>
        private void buttonItemEditToeTerrain_Click(object sender, EventArgs e)
        {
            ButtonItem sender_ = (ButtonItem)sender;
            enableDesableButtons(sender_);
            if (buttonItemEditToeTerrain.Checked)
            {
                buttonItemCrestOrToeEdition.Image = Properties.Resources.edit_toe;
            }
            else
            {
                buttonItemCrestOrToeEdition.Image = Properties.Resources.editar_face;
            }
        }

        public void setImageButtonCrestAndToeEditAsGeneral()
        {
            buttonItemCrestOrToeEdition.Image = Properties.Resources.editar_face;
        }
        private void buttonItemCrestOrToeEdition_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            try
            {
                // The slider holds the sphere size times 100, rounded; a size of 0.256 shows as
                // 26.
                sliderItemCrestToeSize.Value = (int)System.Math.Round(getConfiguration().CrestAndToeSize * 100f, 0);
            }
            catch { }
        }

        private void sliderItemCrestToeSize_ValueChanged(object sender, EventArgs e)
        {
            // Dividing by 100 turns the slider value back into a size, so 26 becomes 0.26. Only
            // the spheres of the line currently being edited are redrawn with the new size and
            // that line's color.
            getConfiguration().CrestAndToeSize = (float)(sliderItemCrestToeSize.Value / 100d);
            if (getConfiguration().getStatus() == Class.General_Class.Configuration.StatusTerrain.ToeEdit)
            {
                for (int i = 0; i < getTerrain().CrestAndToe.SphereToe.Count; i++)
                {
                    getTerrain().CrestAndToe.SphereToe[i].update(getTerrain().CrestAndToe.ToeColor, getConfiguration().CrestAndToeSize);
                }
            }
            if (getConfiguration().getStatus() == Class.General_Class.Configuration.StatusTerrain.CrestEdit)
            {
                for (int i = 0; i < getTerrain().CrestAndToe.SphereCrest.Count; i++)
                {
                    getTerrain().CrestAndToe.SphereCrest[i].update(getTerrain().CrestAndToe.CrestColor, getConfiguration().CrestAndToeSize);
                }
            }
        }

        /// <summary>
        /// Takes an undo snapshot, then replaces the crest points and their spheres with empty
        /// lists.
        /// </summary>
        private void buttonItemClearCrest_Click(object sender, EventArgs e)
        {
            UndoRedoClass.save();
            Terrain.CrestAndToe.Crest = new List<Vector3>();
            Terrain.CrestAndToe.SphereCrest = new List<Sphere>();
        }

        /// <summary>
        /// Takes an undo snapshot, then replaces the toe points and their spheres with empty lists.
        /// </summary>
        private void buttonItemClearToe_Click(object sender, EventArgs e)
        {
            UndoRedoClass.save();
            Terrain.CrestAndToe.Toe = new List<Vector3>();
            Terrain.CrestAndToe.SphereToe = new List<Sphere>();
        }
        #endregion

    }
}
