/*
 * Manages which parts of the main ribbon form are shown and how the scene is viewed. Visibility
 * depends on the logged-in email. SetAdminVisibility unlocks hidden tabs and tools for two fixed
 * logins, while SetTelsarenVisibilitysByEmails matches the email against allowed companies and
 * users and then applies SetTelsarenVisibilitys, which also reads the stored usePPVScandinavia
 * setting. set2DOr3D and setPerspectiveOrOrthogonal keep the view buttons, the shared
 * Configuration and the camera in step: 2D forces orthographic and perspective forces 3D. The
 * remaining methods fill the charge-rule combobox, write the status and coordinate labels, and
 * record the session length when the form closes.
 */
#region

using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Error_Class;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Controles.PatternAndLineControl;
using WinFormsGraphicsDevice.Properties;
using Color = System.Drawing.Color;
using Color2 = Microsoft.Xna.Framework.Color;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using Vector3 = Microsoft.Xna.Framework.Vector3;

#endregion

namespace WinFormsGraphicsDevice
{
    public partial class Main : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Acts only when the email is non-empty and matches a Telsaren customer. Otherwise nothing
        /// changes, so the elements keep whatever visibility they already had. Any exception, such
        /// as a null allconfigs list reaching Any, is swallowed.
        /// </summary>
        private void SetTelsarenVisibilitysByEmails(string loginEmail, List<DatabaseDefaultConfiguration> allconfigs)
        {
            try
            {
                // Return if email is null or empty
                if (string.IsNullOrEmpty(loginEmail))
                {
                    return;
                }
                
                // Check if the user is a Telsaren customer
                if (IsTelsarenCustomer(loginEmail))
                {
                    // Only shows the Telsaren elements. This method never hides them, since a
                    // non-matching email leaves the tab untouched.
                    SetTelsarenVisibilitys(true, allconfigs);
                    this.ribbonTabItemMelbemex.Visible = true;
                }
            }
            catch { }
        }
        
        /// <summary>
        /// Returns true when any AllowedCompanies entry appears as a substring anywhere in the
        /// email, or when AllowedUsers contains the email. string.Contains is case-sensitive, so a
        /// company fragment in different letter case does not match. A null email would throw here,
        /// which the caller rules out first.
        /// </summary>
        private bool IsTelsarenCustomer(string loginEmail)
        {
            if (AllowedCompanies.Any(c => loginEmail.Contains(c)) || AllowedUsers.Contains(loginEmail))
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Unlocks hidden tabs, buttons and options for two fixed admin logins. The comparison uses
        /// the lower-cased login, so letter case in the stored login does not matter. Any other
        /// user changes nothing, and a null Usuario or login throws inside the try and is ignored.
        /// </summary>
        private void SetAdminVisibility()
        {
            try
            {
                // Check for specific admin usernames.
                if (Usuario.Login.ToLower() == "admin.one@company.example" || 
                    Usuario.Login.ToLower() == "admin.two@company.example")
                {
                    // Set UI elements' visibility for admin.
                    this.checkBox8.Visible = true;
                    // Integrations, Garvobex and UltraDesign go through their helper methods, so
                    // each helper's related buttons, refreshes and tab handling are applied as
                    // well.
                    this.SetIntegrationsTabVisibility(true);
                    this.SetGarvobexVisibility(true);
                    this.superTabItemAccessories.Visible = true;
                    this.ribbonBar40.Visible = true;
                    this.checkBoxMemoryUsage.Visible = true;
                    // For admins the memory usage option is switched on, not just shown.
                    this.checkBoxMemoryUsage.Checked = true;
                    this.ribbonTabItemGarvobex.Visible = true;
                    this.ribbonBar40.Visible = true;
                    this.buttonItem75.Visible = true;
                    this.SetUltraDesignVisibility(true);
                    this.buttonItemOptions.Visible = true;
                }
            }
            catch { }
        }
        
        /// <summary>
        /// First sets every Telsaren element, the button's checked state and
        /// Configuration.UsePPVScandinavia to the visibility argument. A stored usePPVScandinavia
        /// entry then overrides the checked state and the configuration. Example: visibility true
        /// with a stored intValue of 0 leaves the button visible but unchecked and
        /// UsePPVScandinavia false. With no such entry, both simply follow the argument.
        /// </summary>
        private void SetTelsarenVisibilitys(bool visibility, List<DatabaseDefaultConfiguration> allconfigs)
        {
            // Set visibility for various UI elements.
            this.ribbonTabItemMelbemex.Visible = visibility;
            this.groupBoxMelbemex.Visible = visibility;
            this.ribbonTabItemMelbemex.Visible = visibility;
            this.buttonPrinChargeRuleScheme.Visible = visibility;
            this.buttonItemPPVScandinavia.Visible = visibility;
            this.buttonItemPPVScandinavia.Checked = visibility;
            this.Configuration.UsePPVScandinavia = visibility;
            this.buttonPrinChargeRuleScheme.Visible = visibility;
            this.buttonItemPPVScandinavia.Visible = visibility;

            // Check and set configuration based on specific rules.
            if (allconfigs.Any(x => x.configName == "usePPVScandinavia"))
            {
                // If the list holds duplicates, the first entry with this name is used. Only an
                // intValue of exactly 1 enables the option; any other value disables it.
                if (allconfigs.First(x => x.configName == "usePPVScandinavia").intValue == 1)
                {
                    this.buttonItemPPVScandinavia.Checked = true;
                    this.Configuration.UsePPVScandinavia = true;
                }
                else
                {
                    this.buttonItemPPVScandinavia.Checked = false;
                    this.Configuration.UsePPVScandinavia = false;
                }
            }
        }
        
        private void SetUltraDesignVisibility(bool showUltraDesign)
        {
            this.buttonItemUltraDesign.Visible = showUltraDesign;
        }

        /// <summary>
        /// Each button and its parent container are refreshed so the ribbon redraws right after the
        /// visibility change.
        /// </summary>
        private void SetGarvobexVisibility(bool showGarvobex)
        {
            this.ribbonTabItemGarvobex.Visible = showGarvobex;
            this.buttonItem75.Visible = showGarvobex;
            this.buttonItem90.Visible = showGarvobex;

            this.buttonItem90.Refresh();
            this.buttonItem90.Parent.Refresh();

            this.buttonItem75.Refresh();
            this.buttonItem75.Parent.Refresh();
            
            // When hiding, the ribbon moves to the Topography tab so the hidden Garvobex tab does
            // not stay selected.
            if (!showGarvobex)
            {
                this.buttonTopography.Select();
                this.ribbonControl1.SelectedRibbonTabItem = this.buttonTopography;
            }
        }

        /// <summary>
        /// Switches the ribbon to the attenuation law tab, for callers outside this form.
        /// </summary>
        public void setAttenuationBar()
        {
            ribbonControl1.SelectedRibbonTabItem = ribbonTabItemAttenuationLaw;
        }

        /// <summary>
        /// Reloads the charge-rule combobox from the database, with rule names sorted and
        /// duplicates removed. The combobox is cleared before refilling, so repeated calls do not
        /// stack items. A failure while loading is swallowed and leaves the combobox in whatever
        /// state it had reached.
        /// </summary>
        public void fillComboboxChargeRules()
        {
            try
            {
                // Retrieve a distinct list of rule names from the charge rule data, sorted alphabetically.
                List<string> list = (from x in DatabaseExtraction.getChargeRules() orderby x.RuleName select x.RuleName).Distinct().ToList<string>();

                // Populate the combobox with charge rule names.
                this.getChargeRuleComboBox().Items.Clear();
                for (int i = 0; i < list.Count; i++)
                {
                    this.getChargeRuleComboBox().Items.Add(list[i]);
                }

                // Select the first item in the combobox if there are any items.
                if (this.getChargeRuleComboBox().Items.Count > 0)
                {
                    // With at least one rule, the first name is preselected and the
                    // use-charge-rule checkbox is enabled.
                    getChargeRuleComboBox().SelectedItem = getChargeRuleComboBox().Items[0];
                    this.checkBoxItemUseChargeRule.Enabled = true;
                }
                else
                {
                    // With no rules, the checkbox is both disabled and unchecked, so a charge rule
                    // cannot stay switched on with nothing to apply.
                    this.checkBoxItemUseChargeRule.Enabled = false;
                    this.checkBoxItemUseChargeRule.Checked = false;
                }
            }
            catch { }
        }

        public ComboBoxItem getChargeRuleComboBox()
        {
            return this.comboBoxItemChargeRules;
        }
        
        /// <summary>
        /// Runs as a background worker's DoWork handler, so the server call for the current login
        /// happens off the UI thread. Any failure is ignored and the form carries on.
        /// </summary>
        private void SetAutenticatedInServer_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                webServiceComunication.setAutenticatedInTheServer(this.Usuario.Login);
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// Stops the session stopwatch before reading it, then stores the session length in whole
        /// seconds. The int cast truncates, so 125.9 seconds is stored as 125. Application.Exit
        /// then ends the whole application, not just this form.
        /// </summary>
        private void Main_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                this.stopwatch.Stop();
                DatabaseInserction.insertNewAccessControl((int)this.stopwatch.Elapsed.TotalSeconds);
                Application.Exit();
            }
            catch { }
        }
        
        public LabelItem getLabelInfo()
        {
            return labelItemInfo;
        }
        
        public void setLabelPosition(Vector3 v3)
        {
            try
            {
                // For each axis, adds the configured initial coordinate offset to the scene
                // position and multiplies by 3.28084 when ShowCoordinatesInFeet is set. The result
                // is formatted with two decimals. Example: X of 10 with an offset of 500 gives
                // 510.00, or 1673.23 in feet.
                labelPosition.Text = "     X:" + 
                                     string.Format("{0:0.00}", 
                                         (v3.X + this.Configuration.getInitialCoordinates()[0]) * (getConfiguration().ShowCoordinatesInFeet ? 3.28084f : 1)) +
                                     "     Y:" + 
                                     string.Format("{0:0.00}", 
                                         (v3.Y + this.Configuration.getInitialCoordinates()[1]) * (getConfiguration().ShowCoordinatesInFeet ? 3.28084f : 1)) +
                                     "     Z:" + 
                                     string.Format("{0:0.00}",
                                         (v3.Z + this.Configuration.getInitialCoordinates()[2]) * (getConfiguration().ShowCoordinatesInFeet ? 3.28084f : 1));
            }
            catch { }
        }
        
        /// <summary>
        /// Shows the 2D position exactly as given: no initial-coordinate offset, no feet conversion
        /// and no Z value.
        /// </summary>
        public void setLabelPosition(Vector2 v2)
        {
            try
            {
                labelPosition.Text = "     X:" + string.Format("{0:0.00}", v2.X) + "     Y:" + string.Format("{0:0.00}", v2.Y);
            }
            catch { }
        }
        
        /// <summary>
        /// Shows a waiting text in place of coordinates.
        /// </summary>
        public void setLabelPosition()
        {
            labelPosition.Text = "Looking for...";
        }

        public void setLabelStatus(String text)
        {
            this.labelItemStatus.Text = text;
        }

        /// <summary>
        /// Enables or disables the whole ribbon at once; an exception is ignored.
        /// </summary>
        public void setEnableRibbonControl(bool value)
        {
            try
            {
                this.ribbonControl1.Enabled = value;

            }
            catch (Exception){}
        }

        public void setMapEnabled(bool value)
        {
            try
            {
                this.ribbonTabItemAttenuationMap.Enabled = value;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Stores the 2D/3D mode in Configuration and marks the chosen button checked with white
        /// text, leaving the other unchecked in dark grey. Choosing 2D also forces orthographic
        /// projection. setPerspectiveOrOrthogonal calls back here only when perspective is chosen,
        /// so the two methods do not loop. Errors go to ErrorManagement along with the method and
        /// the current user.
        /// </summary>
        public void set2DOr3D(Configuration.Vision2D3D V2D3D)
        {
            try
            {
                if (V2D3D == Configuration.Vision2D3D.Vision2D)
                {
                    Configuration.setVision2D3D(Configuration.Vision2D3D.Vision2D);
                    this.buttonItemSet3D.ForeColor = Color.FromArgb(64, 64, 64);
                    this.buttonItemSet3D.Checked = false;

                    this.buttonItemSet2D.ForeColor = Color.White;
                    this.buttonItemSet2D.Checked = true;

                    this.setPerspectiveOrOrthogonal(Configuration.VisionPespectiveOrthographic.Orthographic);
                }
                else
                {
                    Configuration.setVision2D3D(Configuration.Vision2D3D.Vision3D);

                    this.buttonItemSet2D.ForeColor = Color.FromArgb(64, 64, 64);
                    this.buttonItemSet2D.Checked = false;

                    this.buttonItemSet3D.ForeColor = Color.White;
                    this.buttonItemSet3D.Checked = true;

                    //Si estamos en Pespectiva no podemos tener las siguientes herramientas y si estan las desactivo
                    if (this.Configuration.getStatus() == Configuration.StatusTerrain.Pattern ||
                        this.Configuration.getStatus() == Configuration.StatusTerrain.RowsLineTool ||
                        this.Configuration.getStatus() == Configuration.StatusTerrain.EditBurden ||
                        this.Configuration.getStatus() == Configuration.StatusTerrain.EditSpacing ||
                        this.Configuration.getStatus() == Configuration.StatusTerrain.AddBoreholeOffSet ||
                        this.Configuration.getStatus() == Configuration.StatusTerrain.EditBoreholeToe ||
                        this.Configuration.getStatus() == Configuration.StatusTerrain.AddPolygon ||
                        this.Configuration.getStatus() == Configuration.StatusTerrain.AddElectronicByVector ||
                        this.Configuration.getStatus() == Configuration.StatusTerrain.AddElectronicByCenter ||
                        this.Configuration.getStatus() == Configuration.StatusTerrain.BoretrackAzimuth ||
                        this.Configuration.getStatus() == Configuration.StatusTerrain.AddElectronicByTool ||
                        this.Configuration.getStatus() == Configuration.StatusTerrain.AddBoretrakView ||
                        this.Configuration.getStatus() == Configuration.StatusTerrain.NoElectricTool ||
                        this.Configuration.getStatus() == Configuration.StatusTerrain.PrepareRows ||

                        this.Configuration.getStatus() == Configuration.StatusTerrain.AddLastRow ||
                        this.Configuration.getStatus() == Configuration.StatusTerrain.CenterLift ||

                        this.Configuration.getStatus() == Configuration.StatusTerrain.EditAzimuthReference ||
                        this.Configuration.getStatus() == Configuration.StatusTerrain.ElectronicDragAndConnect ||

                        this.Configuration.getStatus() == Configuration.StatusTerrain.FromBack ||

                        this.Configuration.getStatus() == Configuration.StatusTerrain.PolyLinesTool ||

                        // add holes from drawing
                        this.Configuration.getStatus() == Configuration.StatusTerrain.addHolesFromPicture
                        || this.Configuration.getStatus() == Configuration.StatusTerrain.DragConnection
                        || this.Configuration.getStatus() == Configuration.StatusTerrain.DuplicateLines
                        || this.Configuration.getStatus() == Configuration.StatusTerrain.DuplicatePolygon
                        || this.Configuration.getStatus() == Configuration.StatusTerrain.SetHoleToeToLine
                        || this.Configuration.getStatus() == Configuration.StatusTerrain.addHolesBetweenCrestLine
                        || this.Configuration.getStatus() == Configuration.StatusTerrain.addHolesCrestLinePolygon)
                    {
                        // The tools listed above work only in 2D. Entering 3D while one is active
                        // warns the user, returns the status to FreeCam and calls
                        // enableDesableButtons(null) to update the buttons for that status.
                        ToastNotification.Show(this, "This operations can only be made in 2D view...", null, 3000,
                            eToastGlowColor.Blue);
                        this.Configuration.setStatusTerrain(Configuration.StatusTerrain.FreeCam);
                        enableDesableButtons(null);
                    }

                    // Deck display is likewise 2D-only, so it is switched off with a notice when
                    // entering 3D.
                    if( this.Configuration.ShowDecks == true )
                    {
                        this.Configuration.ShowDecks = false;
                        ToastNotification.Show(this, "Decks only can be viewed in 2D view...", null, 3000,
                            eToastGlowColor.Blue, eToastPosition.MiddleCenter);
                    }
                }
                // After either branch the camera is updated from the new mode so the view changes
                // at once.
                this.xnaControl1.getCamera().UpdateCamara(xnaControl1);
                this.xnaControl1.getCamera().UpdateCamara(xnaControl1);
            }
            catch (Exception a) { ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), a, this.Usuario); }
        }

        /// <summary>
        /// Stores the projection in Configuration and marks the chosen button checked with a white
        /// symbol, leaving the other grey. Perspective also forces 3D through set2DOr3D.
        /// Orthographic keeps the current 2D/3D mode, so 3D with an orthographic projection is
        /// allowed.
        /// </summary>
        public void setPerspectiveOrOrthogonal(Configuration.VisionPespectiveOrthographic PorO)
        {
            try
            {
                if (PorO == Configuration.VisionPespectiveOrthographic.Orthographic)
                {
                    this.Configuration.setPespectiveOrOrthographic(Configuration.VisionPespectiveOrthographic.Orthographic);

                    this.buttonItemSetOrtographic.Checked = true;
                    this.buttonItemSetOrtographic.SymbolColor = Color.White;
                    this.buttonItemSetPerspective.Checked = false;
                    this.buttonItemSetPerspective.SymbolColor = Color.FromArgb(64, 64, 64);
                }
                else
                {
                    this.Configuration.setPespectiveOrOrthographic(Configuration.VisionPespectiveOrthographic.Pespective);

                    this.buttonItemSetPerspective.Checked = true;
                    this.buttonItemSetPerspective.SymbolColor = Color.White;

                    this.buttonItemSetOrtographic.Checked = false;
                    this.buttonItemSetOrtographic.SymbolColor = Color.FromArgb(64, 64, 64);
                    this.set2DOr3D(Configuration.Vision2D3D.Vision3D);

                }
                this.xnaControl1.getCamera().UpdateCamara(xnaControl1);
                this.xnaControl1.getCamera().UpdateCamara(xnaControl1);
            }
            catch (Exception a) { ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), a, this.Usuario); }
        }

        /// <summary>
        /// The four view-button click handlers each just forward to the matching setter.
        /// </summary>
        public void buttonItemSet2D_Click(object sender, EventArgs e)
        {
            set2DOr3D(Configuration.Vision2D3D.Vision2D);
        }

        private void buttonItemSet3D_Click(object sender, EventArgs e)
        {
            set2DOr3D(Configuration.Vision2D3D.Vision3D);
        }

        public void buttonItemSetOrtographic_Click(object sender, EventArgs e)
        {
            setPerspectiveOrOrthogonal(Configuration.VisionPespectiveOrthographic.Orthographic);
        }

        private void buttonItemSetPerspective_Click(object sender, EventArgs e)
        {
            setPerspectiveOrOrthogonal(Configuration.VisionPespectiveOrthographic.Pespective);
        }
        
        /// <summary>
        /// Reads the mode from the ribbon button rather than from Configuration, so it reflects the
        /// state last shown. If the button is not yet created or reading it throws, it defaults to
        /// true, meaning 3D.
        /// </summary>
        public bool get3DView()
        {
            try
            {
                if (this.buttonItemSet3D == null)
                    return true;
                return this.buttonItemSet3D.Checked;
            }
            catch (Exception)
            {
                return true;
            }
        }
        
        public bool getPespectiveView()
        {
            try
            {
                // Check if the button for perspective view is not null
                if (this.buttonItemSetPerspective == null)
                    return true;

                // Return the checked state of the perspective view button
                return this.buttonItemSetPerspective.Checked;
            }
            catch (Exception)
            {
                // Return true as a default value in case of an exception
                return true;
            }
        }
    }
}
