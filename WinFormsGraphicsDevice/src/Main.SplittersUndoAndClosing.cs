/*
 * Keeps the ribbon form's side panels, licence check, undo/redo buttons and shutdown sequence in
 * step. Three expandable splitters act as exclusive panels. Expanding or collapsing splitter 2 or
 * 3 collapses the others, and the controlExpandSplitters flag keeps the nested ExpandedChanged
 * events from repeating that step. The blast-information panel copies stored metric values into
 * its controls on expand, scaled to feet when imperial, and reads them back on collapse. A
 * background worker checks the academic licence with the server and exits the application when the
 * reply is not "ok". Form closing asks to save, stores layer configuration and ends helper
 * processes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;
using WinFormsGraphicsDevice.Properties;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.Database;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Xml.Linq;
using System.Runtime.CompilerServices;
using WinFormsGraphicsDevice.Class.WebServices;
using System.Net.Http;
using System.Diagnostics;
using WinFormsGraphicsDevice.Class.Elements_Class;

namespace WinFormsGraphicsDevice
{
    public partial class Main : RibbonForm
    {

        /// <summary>
        /// Hands the surface-area label to other classes so they can write the computed area into
        /// the ribbon.
        /// </summary>
        public DevComponents.DotNetBar.LabelItem getSurfaceLabel()
        {
            return labelItemSurfaceArea;
        }

        public LabelItem getVolumeLabel()
        {
            return labelItemVolume;
        }

        /// <summary>
        /// Runs on the BackgroundWorker thread; its only result is the server reply left in
        /// controlAcademicVersion for BackVerifyAcademic_RunWorkerCompleted to read.
        /// </summary>
        private void BackVerifyAcademic_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Without internet the session length is logged and the application is told to
                // exit before any server request is tried.
                if (!generalFunctions.AccesoInternet())
                {
                    MessageBox.Show("Academic version must be connected with internet!", "Close", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                    stopwatch.Stop();
                    // Stopwatch seconds are cast to int, so 12.9 s is stored as 12.
                    DatabaseInserction.insertNewAccessControl((int)stopwatch.Elapsed.TotalSeconds);
                    System.Windows.Forms.Application.Exit();
                }

                List<string> macAddresses = generalFunctions.getCPUinfo();
                // Cleared first so that if anything below throws, the swallowed exception leaves
                // "" behind and the completed handler treats it as a failed check.
                controlAcademicVersion = "";
              

                System.Net.WebClient MyWCL = new System.Net.WebClient();
                // The server base comes from the "serverAddress" configuration row; First throws
                // if that row is missing, which also ends as a failed check. The first MAC entry
                // is sent, or the literal text NULL when the list is empty.
                controlAcademicVersion = MyWCL.DownloadString(new Uri(DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIUsuarios.php?p=verifyacademic&login=" + Usuario.Login+"&macaddress="+(macAddresses.Count==0 ? "NULL": macAddresses[0])));
            }
            catch
            {
            }
        }

        private void BackVerifyAcademic_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Only the exact reply "ok" lets the session continue; any other text, including ""
            // after a failed request, logs the elapsed seconds and exits.
            if (controlAcademicVersion != "ok")
            {
                MessageBox.Show("You need wait more... Limit of licenses being used!", "Close", MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
                stopwatch.Stop();
                DatabaseInserction.insertNewAccessControl((int)stopwatch.Elapsed.TotalSeconds);
                System.Windows.Forms.Application.Exit();
            }
        }
        
        public void addToComboboxAttenuationLaw(string attenuationName)
        {
            comboBoxItemAttenuationLaw.Items.Add(attenuationName);
        }


        private void buttonItem40_Click_1(object sender, EventArgs e)
        {
            // Only flips the state; the splitter's ExpandedChanged handler does the loading or
            // saving of the panel fields.
            expandableSplitter2.Expanded = !expandableSplitter2.Expanded;
        }

        private void comboBoxRockPropertie_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // If the typed or selected name matches no stored rock, the previous
                // rockProperties stays in use.
                List<RockProperties> lstRockProperties = DatabaseExtraction.getRockProperties(this).ToList();
                if (lstRockProperties.Any(x => x.RockName == comboBoxRockPropertie.Text))
                {
                    rockProperties = lstRockProperties.First(x => x.RockName == comboBoxRockPropertie.Text);
                }
                // Mirrors the chosen rock into the topography combo so both lists show the same
                // rock.
                updateTopographyRock();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rebuilds the topography rock list from the database and reselects the entry whose name
        /// equals the current rockProperties. When no name matches, the list is left with no
        /// selection because it was just cleared.
        /// </summary>
        public void updateTopographyRock()
        {
            try
            {
                List<RockProperties> lstRockProperties = DatabaseExtraction.getRockProperties(this);
                comboBoxItemTopographyRock.Items.Clear();
                for (int i = 0; i < lstRockProperties.Count; i++)
                {
                    comboBoxItemTopographyRock.Items.Add(lstRockProperties[i].RockName);
                }
                for (int i = 0; i < lstRockProperties.Count; i++)
                {
                    // Indexing Items[i] is in range because the combo was filled with exactly
                    // lstRockProperties.Count entries above.
                    if (comboBoxItemTopographyRock.Items[i].ToString() == rockProperties.RockName)
                    {
                        comboBoxItemTopographyRock.SelectedItem = comboBoxItemTopographyRock.Items[i];
                        break;
                    }
                }
            }
            catch
            {
            }
        }

        public bool getCheckboxUseBlastingMat()
        {
            return checkBoxBlastingMat.Checked;
        }

        private void expandableSplitter2_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
        {
            try
            {
                if (!controlExpandSplitters)
                {
                    // The flag is raised before collapsing the other panels, so a handler that
                    // checks it, as splitter 3's does, skips its own collapsing step instead of
                    // cascading.
                    controlExpandSplitters = true;
                    expandableSplitter1.Expanded = false;
                    expandableSplitter3.Expanded = false;
                    controlExpandSplitters = false;
                }

                // Stored values are metric. The factor is 1 for metric and meter2feet otherwise,
                // so a stored burden of 3 shows as 3 × meter2feet and is divided by the same
                // factor on collapse, giving 3 again.
                double controlConversion = getConfiguration().IsMetric ? 1 : meter2feet;


                if (expandableSplitter2.Expanded)
                {

                    //Update to imperial
                    if (!getConfiguration().IsMetric)
                    {
                        // Only the imperial case rewrites the captions; in metric mode the
                        // designer's labels are kept.
                        labelX26.Text = "Burden (ft):";
                        labelX27.Text = "Spacing (ft):";
                        labelX7.Text = "Bench High (ft):";
                    }

                    // Expanding loads the saved blast information and theoretical geometry into
                    // the panel controls.
                    textBoxSiteName.Text = blastInformation.SiteName;
                    textBoxCountry.Text = blastInformation.Country;
                    textBoxLocation.Text = blastInformation.Location;
                    textBoxShotfirer.Text = blastInformation.Shotfirer;
                    textBoxDBResponsible.Text = blastInformation.DbResponsible;
                    richTextBoxComments.Text = BlastInformation.Comments;
                    checkBoxBlastingMat.Checked = blastInformation.UseBlastingMat;
                    doubleInputBurdenTheoretical.Value = TheoreticalBurden * controlConversion;
                    doubleInputSpacingTheoretical.Value = TheoreticalSpacing * controlConversion;
                    doubleInputBenchHighTheoretical.Value = TheoreticalBenchHigh * controlConversion;

                    dateTimePickerDateToday.Value = blastInformation.Date;
                    // The rock list is reloaded from the database on each expand, then the entry
                    // matching the current rockProperties name is selected, as in
                    // updateTopographyRock.
                    List<RockProperties> lstRockProperties = DatabaseExtraction.getRockProperties(this);
                    comboBoxRockPropertie.Items.Clear();
                    for (int i = 0; i < lstRockProperties.Count; i++)
                    {
                        comboBoxRockPropertie.Items.Add(lstRockProperties[i].RockName);
                    }
                    for (int i = 0; i < lstRockProperties.Count; i++)
                    {
                        if (comboBoxRockPropertie.Items[i].ToString() == rockProperties.RockName)
                        {
                            comboBoxRockPropertie.SelectedItem = comboBoxRockPropertie.Items[i];
                            break;
                        }
                    }
                }
                else
                {
                    // Collapsing builds a new BlastInformation from the eight panel fields and
                    // replaces the stored object instead of editing it.
                    BlastInformation = new BlastInformation()
                    {
                        Country = textBoxCountry.Text,
                        Date = dateTimePickerDateToday.Value,
                        DbResponsible = textBoxDBResponsible.Text,
                        Location = textBoxLocation.Text,
                        Shotfirer = textBoxShotfirer.Text,
                        SiteName = textBoxSiteName.Text,
                        Comments = richTextBoxComments.Text,
                        UseBlastingMat = checkBoxBlastingMat.Checked
                    };



                    //Update to metric
                    TheoreticalBurden = doubleInputBurdenTheoretical.Value / controlConversion;
                    // Dividing by the same factor stores feet inputs back as metres; in metric
                    // mode the factor is 1 and values pass unchanged.
                    TheoreticalSpacing = doubleInputSpacingTheoretical.Value / controlConversion;
                    TheoreticalBenchHigh = doubleInputBenchHighTheoretical.Value / controlConversion;

                }
            }
            catch
            {
            }
        }

        private void buttonItemShare_Click(object sender, EventArgs e)
        {
            try
            {
                // The projects are charged from the web service on every click, whether the panel
                // is opening or closing.
                expandableSplitter3.Expanded = !expandableSplitter3.Expanded;
                
                webServices.chargeProjects();
            }
            catch
            {
            }
        }

        private void expandableSplitter3_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
        {
            try
            {
                // Same guard as splitter 2, so opening the cloud panel collapses the other two
                // panels once.
                if (!controlExpandSplitters)
                {
                    controlExpandSplitters = true;
                    expandableSplitter1.Expanded = false;
                    expandableSplitter2.Expanded = false;
                    controlExpandSplitters = false;
                }
                // The user and version captions are refreshed from the stored system user on every
                // toggle, not only on expand.
                buttonUpdateHolesFromServer.Visible = true;
                Usuario userSystem = DatabaseExtraction.getSystemUser();
                system.Text = "O-PitSurface version: " + Application.ProductVersion.ToString() + " - " + DateTime.Now.Year;
                name.Text = "Name: " + userSystem.Name;
                login.Text = "Login: " + userSystem.Login;
                expiry.Text = "Expiry Date: " + userSystem.DataFinal;
                if (expandableSplitter3.Expanded)
                {
                    // Messages are checked only when the panel opens.
                    webMessages.verifyMessages();
                }
                else
                {
                    // On collapse, the selected project row index is remembered; the guard skips
                    // this when no row is selected.
                    if (dataGridViewAllProjects.SelectedRows.Count > 0 && dataGridViewAllProjects.SelectedRows[0].Index > -1)
                    {

                        actualProjectSelectedInServer = dataGridViewAllProjects.SelectedRows[0].Index;
                    }

                }
            }
            catch
            {
            }
            // Kept outside the try so the buttons come back even if the code above threw. The
            // update button is placed 12 px left of the close/open button at the same height.
            if (!expandableSplitter3.Expanded)
            {
                opitCloudEnableButtons(true);
                buttonUpdateHolesFromServer.Location = new Point(buttonCloseOpenBlastServer.Location.X - 12 - buttonUpdateHolesFromServer.Size.Width, buttonCloseOpenBlastServer.Location.Y);
            }
        }
        /// <summary>
        /// True shows the full set of cloud buttons; false hides them and moves the update button
        /// onto the download button's spot. The update button ends visible in both cases.
        /// </summary>
        public void opitCloudEnableButtons(bool value)
        {
            try
            {
                if (value)
                {
                    // Fixed coordinates for the full layout; after a collapse,
                    // expandableSplitter3_ExpandedChanged moves the button again relative to the
                    // close/open button.
                    buttonUpdateHolesFromServer.Location = new Point(374, 949);
                }
                else
                {
                    buttonUpdateHolesFromServer.Location = buttonDownloadBlastFromServer.Location;
                }
                buttonProjectServerInformation.Visible = value;
                buttonUploadVibrationData.Visible = value;
                buttonInvitePersons.Visible = value;
                buttonDeleteProjectCloud.Visible = value;
                buttonAddProject.Visible = value;
                buttonDownloadBlastFromServer.Visible = value;
                buttonX3.Visible = value;
                buttonCloneBlast.Visible = value;
                buttonSendBlastReport.Visible = value;
                buttonHololens.Visible = value;
                buttonUpdateBlastServer.Visible = value;
                buttonUpdateBlastServer.Visible = value;
                buttonUploadBlast.Visible = value;
                buttonCloseOpenBlastServer.Visible = value;
                buttonXImportLayer.Visible = value;
                buttonDeleteBlastFromServer.Visible = value;
                buttonSetHololensBlast.Visible = value;
                buttonUpdateHolesFromServer.Visible = true;
            }
            catch { }
        }

        private void buttonItemDownloadQAQC_Click(object sender, EventArgs e)
        {
            // A collapsed panel is about to open, so it opens in the reduced layout; collapsing
            // later restores the buttons through the splitter handler.
            if (!expandableSplitter3.Expanded)
            {
                opitCloudEnableButtons(false);
            }
            expandableSplitter3.Expanded = !expandableSplitter3.Expanded;
            // Projects are loaded only when the grid is still empty, by calling the reload handler
            // with null arguments.
            if (expandableSplitter3.Expanded && dataGridViewAllProjects.Rows.Count == 0)
            {
                buttonReloadProjects_Click(null, null);
            }
        }

        /// <summary>
        /// Marks the academic version, shows its label and disables the share and new-messages
        /// ribbon buttons.
        /// </summary>
        public void prepareUniversityVersion()
        {
            labelAcademic.Visible = true;
            universityVersion = true;
            buttonItemShare.Enabled = false;
            buttonItemNewMessages.Enabled = false;
        }
        private void buttonItemNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Starts a companion executable from the application folder; a failed start is
                // ignored.
                System.Diagnostics.Process.Start(System.IO.Path.Combine(Application.StartupPath, "O-jalnetra.exe"));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Undo and redo are delegated to UndoRedoClass, which keeps the history.
        /// </summary>
        private void buttonItemUndo_Click(object sender, EventArgs e)
        {
            UndoRedoClass.undo();
        }

        private void buttonItemRedo_Click(object sender, EventArgs e)
        {
            UndoRedoClass.redo();
        }

        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Any open BoreholeInfo window blocks closing; a toast is shown for 3000 ms and
                // the close is cancelled.
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    if (Application.OpenForms[i].GetType() == typeof(BoreholeInfo))
                    {
                        ToastNotification.Show(this, "Close first the Borehole's info window...", null, 3000);
                        e.Cancel = true;
                        return;
                    }
                }

                // An empty TitleFile means the work has no file yet, so the prompt names no file.
                // Yes saves, No closes without saving, and Cancel keeps the form open and skips
                // the cleanup below.
                if (TitleFile == "")
                {
                    DialogResult dr = MessageBox.Show("Do you want to save your changes?", "",
                     MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (dr == System.Windows.Forms.DialogResult.Yes)
                        save();
                    else if (dr == System.Windows.Forms.DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                else
                {
                    DialogResult dr = MessageBox.Show("Do you want to save your changes to " + titleFile + "?", "",
                                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (dr == System.Windows.Forms.DialogResult.Yes) 
                        save();
                    else if (dr == System.Windows.Forms.DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }

                }


                // Layer configurations are written to the database only after the user has agreed
                // to close.
                ControlLayers.configurationsToDatabaseFinal(this);


                // Every running process whose lower-cased name equals the given name is killed.
                foreach (Process proc in Process.GetProcesses())
                {
                    if (proc.ProcessName.ToLower().CompareTo("waveanalysis") == 0)
                    {
                        proc.Kill();
                    }
                }

                try
                {
                    // exit is set before the kill is tried, so it is true even when the kill
                    // throws.
                    exit = true;
                    // The child process is killed only if it was started and has not already
                    // exited.
                    if (processUltraDesign != null && !processUltraDesign.HasExited)
                    {
                        processUltraDesign.Kill();
                    }
                }
                catch
                {
                }


            }
            catch
            {
            }
        }

        public ButtonItem getButtonUndo()
        {
            return buttonItemUndo;
        }

        /// <summary>
        /// The button and its image change only when the state really changes, swapping to the grey
        /// image when disabled. The ribbon is refreshed on every call.
        /// </summary>
        public void setUndoButtonActive(bool active)
        {
            if (active)
            {
                if (!buttonItemUndo.Enabled)
                {
                    buttonItemUndo.Enabled = true;
                    buttonItemUndo.Image = Resources.undo;
                }
            }
            else
            {
                if (buttonItemUndo.Enabled)
                {
                    buttonItemUndo.Enabled = false;
                    buttonItemUndo.Image = Resources.undo_grey2;
                }
            }
            ribbonControl1.Refresh();
        }


        /// <summary>
        /// Works like setUndoButtonActive for the redo button and its images.
        /// </summary>
        public void setRedoButtonActive(bool active)
        {
            if (active)
            {
                if (!buttonItemRedo.Enabled)
                {
                    buttonItemRedo.Enabled = true;
                    buttonItemRedo.Image = Resources.redo;
                }
            }
            else
            {
                if (buttonItemRedo.Enabled)
                {
                    buttonItemRedo.Enabled = false;
                    buttonItemRedo.Image = Resources.redo_grey2;
                }
            }
            ribbonControl1.Refresh();
        }

        public ButtonItem getButtonRedo()
        {
            return buttonItemRedo;
        }

        /// <summary>
        /// Disables the print tab, a ribbon tab, the share button and an item container, giving
        /// each the same tooltip so users see why.
        /// </summary>
        private void setHighPerformance()
        {
            try
            {
                superTabItemPrint.Enabled = false;
                superTabItemPrint.Tooltip = "Not available on high-performance mode";
                ribbonTabItem3.Enabled = false;
                ribbonTabItem3.Tooltip = "Not available on high-performance mode";
                buttonItemShare.Enabled = false;
                buttonItemShare.Tooltip = "Not available on high-performance mode";
                itemContainer47.Enabled = false;
                itemContainer47.Tooltip = "Not available on high-performance mode";
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Shows or hides the aggressive performance controls according to the current
        /// high performance state.
        /// </summary>
        private void updateAggressivePerformanceVisibility()
        {
            // The value is read at call time, so this must run again whenever the high-performance
            // switch changes.
            bool highPerfEnabled = switchButtonHighPerformance.Value;
            switchButtonAggressivePerformance.Visible = highPerfEnabled;
            labelAggressivePerformance.Visible = highPerfEnabled;
        }

        public RibbonTabItem getTabMap(){
            return ribbonTabItemAttenuationMap;
        }


        /// <summary>
        /// Joins consecutive two-character pairs with colons, so "A1B2C3" becomes "A1:B2:C3". With
        /// an odd length the last character is dropped, because Length / 2 rounds down.
        /// </summary>
        private static string FormatMacAddress(string macAddress)
        {
            return string.Join(":", Enumerable.Range(0, macAddress.Length / 2)
                .Select(i => macAddress.Substring(i * 2, 2)));
        }
    }

}
