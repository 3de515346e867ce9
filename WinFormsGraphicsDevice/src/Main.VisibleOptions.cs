/*
 * Handlers on the main ribbon form for several settings. The core pair keeps the ribbon's visible
 * parts in step with a row of configuration checkboxes: mountVisibleOptions loads a
 * semicolon-separated "1"/"0" string into the checkboxes, and checkBoxConfiguration_CheckedChanged
 * reads them back in numeric order, shows or hides the matching ribbon tabs and bars, and saves
 * the string again. A shared flag lets mountVisibleOptions set every checkbox without running that
 * work once per box. The other handlers hide boreholes that have boretrack measurements, open
 * option and extra-cost screens, export detonating boreholes as JSON for an external wave-analysis
 * program, and store the chosen language.
 */
using DevComponents.DotNetBar;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Controles.Add_Products_and_Geomechanic;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MessageBox = System.Windows.Forms.MessageBox;

namespace WinFormsGraphicsDevice{
    public partial class Main : RibbonForm    {
        /// <summary>
        /// Hides every borehole whose BoretrackMeasure list is not empty. Boreholes are only hidden
        /// here, never shown again, and any exception is swallowed.
        /// </summary>
        private void buttonItemInvisibleWithBoretrak_Click(object sender, EventArgs e)
        {
            try
            {
                if (Terrain.BoreholesList.Any(x => x.BoretrackMeasure.Count > 0))
                {
                    // ToList takes a snapshot of the matching boreholes before their Visible flags
                    // are changed.
                    foreach (var hole in Terrain.BoreholesList.Where(x => x.BoretrackMeasure.Count > 0).ToList())
                    {
                        hole.Visible = false;
                    }
                }
                    

            }
            catch (Exception){
                
            }
        }

        /// <summary>
        /// Returns the checked state of the automatic-numbering ribbon button.
        /// </summary>
        public bool getAutomaticNumberRenumber()
        {
            return buttonItemAutomaticNumber.Checked;
        }
        /// <summary>
        /// Stores the renumbering start value and shows it in the ribbon text box. The "{0:0}"
        /// format writes the whole number with no decimals, so 5 shows as "5" and -3 as "-3".
        /// </summary>
        public void setAutomaticNumberRenumber(int number)
        {
            RenumberStart = number;
            textBoxItemRenumber.Text = String.Format("{0:0}", number);
        }
        /// <summary>
        /// Applies the checkbox states to the ribbon and saves them. It returns at once while
        /// avoidUpdateCheckBoxVisibleConfiguration is false, which is how mountVisibleOptions stops
        /// every single Checked change from running this.
        /// </summary>
        private void checkBoxConfiguration_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!avoidUpdateCheckBoxVisibleConfiguration)
                    return;

                // Collects only the direct CheckBox children of the configuration panel; controls
                // of other types are skipped.
                var listOfCheckboc = new List<CheckBox>();
                for (int i = 0; i < superTabControlPanelConfiguration.Controls.Count; i++)
                    if (superTabControlPanelConfiguration.Controls[i].GetType() == typeof(CheckBox))
                        listOfCheckboc.Add((CheckBox)superTabControlPanelConfiguration.Controls[i]);


                // Substring(11) drops the 11-character "cbConfigure" prefix, so "cbConfigure12"
                // gives 12. Sorting on the parsed number puts cbConfigure10 after cbConfigure9,
                // where sorting on the name text would not. The result is the Checked values in
                // that order. A name whose tail is not a number makes Convert throw, and the catch
                // below skips the whole update.
                var selectConvertList = listOfCheckboc.Select(x => new { number = Convert.ToInt32(x.Name.Substring(11)), x = x}).OrderBy(x => x.number).Select(x => x.x.Checked).ToList();
                for (int i = 0; i < selectConvertList.Count; i++)
                {
                    var value = selectConvertList[i];
                    // The position in the sorted list picks the ribbon element. When every
                    // checkbox from 1 to 40 is present, position i belongs to cbConfigure(i+1), so
                    // case 39 is cbConfigure40.
                    switch (i)
                    {
                        // Positions 0 and 1 ignore the checkbox value and always show their
                        // elements, so those parts of the ribbon cannot be hidden.
                        case 0:
                            buttonTopography.Visible = true;
                            ribbonPanel2.Visible = true;
                            break;
                        case 1:
                            ribbonPanel2.Visible = true;
                            break;
                        case 2:

                            ribbonBar15.Visible = value;
                            break;
                        case 3:
                            ribbonBar16.Visible = value;
                            break;
                        case 4:
                            // Whole tabs are handled differently from bars. When the tab being
                            // hidden is the one currently selected, the selection moves to the
                            // topography tab so the ribbon is not left on a hidden tab.
                            ribbonTabItem2.Visible = value;
                            if (ribbonControl1.SelectedRibbonTabItem == ribbonTabItem2)
                                ribbonControl1.SelectedRibbonTabItem = buttonTopography;
                            break;
                        case 5:

                            ribbonBar3.Visible = value;
                            break;
                        case 6:
                            ribbonBar14.Visible = value;
                            break;
                        case 7:
                            buttonBoreholes.Visible = value;
                            if (ribbonControl1.SelectedRibbonTabItem == buttonBoreholes)
                                ribbonControl1.SelectedRibbonTabItem = buttonTopography;
                            break;
                        case 8:
                            ribbonBar4.Visible = value;
                            break;
                        case 9:
                            ribbonBar30.Visible = value;
                            break;
                        case 10:
                            ribbonBar5.Visible = value;
                            break;
                        case 11:
                            ribbonBar6.Visible = value;
                            break;
                        case 12:
                            ribbonBar13.Visible = value;
                            break;
                        case 13:
                            buttonCharge.Visible = value;
                            if (ribbonControl1.SelectedRibbonTabItem == buttonCharge)
                                ribbonControl1.SelectedRibbonTabItem = buttonTopography;
                            break;
                        case 14:
                            ribbonBar10.Visible = value;
                            break;
                        case 15:
                            ribbonBar31.Visible = value;
                            break;
                        // Position 39 sits in the middle of the switch, but a switch matches by
                        // value, so its place in the list has no effect.
                        case 39:
                            buttonElectronic.Visible = value;
                            if (ribbonControl1.SelectedRibbonTabItem == buttonElectronic)
                                ribbonControl1.SelectedRibbonTabItem = buttonTopography;
                            break;
                        case 16:
                            ribbonBar1.Visible = value;
                            break;
                        case 17:
                            ribbonBar28.Visible = value;
                            break;
                        case 18:
                            ribbonBar29.Visible = value;
                            break;
                        case 19:
                            buttonTiming.Visible = value;
                            if (ribbonControl1.SelectedRibbonTabItem == buttonTiming)
                                ribbonControl1.SelectedRibbonTabItem = buttonTopography;
                            break;
                        case 20:
                            ribbonBar8.Visible = value;
                            break;
                        case 21:
                            ribbonBar27.Visible = value;
                            break;
                        case 22:
                            ribbonBar9.Visible = value;
                            break;
                        case 23:
                            ribbonTabItem3.Visible = value;
                            if (ribbonControl1.SelectedRibbonTabItem == ribbonTabItem3)
                                ribbonControl1.SelectedRibbonTabItem = buttonTopography;
                            break;
                        case 24:
                            ribbonBar17.Visible = value;
                            break;
                        case 25:
                            ribbonBar25.Visible = value;
                            break;
                        case 26:
                            ribbonTabItemAttenuationLaw.Visible = value;
                            if (ribbonControl1.SelectedRibbonTabItem == ribbonTabItemAttenuationLaw)
                                ribbonControl1.SelectedRibbonTabItem = buttonTopography;
                            break;
                        case 27:
                            ribbonBar23.Visible = value;
                            break;
                        case 28:
                            ribbonBar22.Visible = value;
                            break;
                        case 29:
                            ribbonBar21.Visible = value;
                            break;
                        case 30:
                            ribbonBar20.Visible = value;
                            break;
                        case 31:
                            ribbonBar19.Visible = value;
                            break;
                        case 32:
                            ribbonTabItem1.Visible = value;
                            if (ribbonControl1.SelectedRibbonTabItem == ribbonTabItem1)
                                ribbonControl1.SelectedRibbonTabItem = buttonTopography;
                            break;
                        case 33:
                            ribbonBar11.Visible = value;
                            break;
                        case 34:
                            ribbonBar12.Visible = value;
                            break;
                        case 35:
                            ribbonTabItemAttenuationMap.Visible = value;
                            if (ribbonControl1.SelectedRibbonTabItem == ribbonTabItemAttenuationMap)
                                ribbonControl1.SelectedRibbonTabItem = buttonTopography;
                            break;
                        case 36:
                            ribbonBar24.Visible = value;
                            break;
                        case 37:
                            ribbonBar18.Visible = value;
                            break;
                        case 38:
                            ribbonBar26.Visible = value;
                            break;
                    }
                }





                // Writes the states back in the same numeric order as "1" or "0" joined by
                // semicolons. For example, three boxes checked, unchecked, checked give "1;0;1".
                // mountVisibleOptions reads this same format.
                var list_of_bool = selectConvertList.Select(x => x ? "1" : "0").ToList();
                Class.Database.DatabaseUpdate.updateConfiguration("configurationShow", 0, String.Join(";", list_of_bool), 0);
            }
            catch 
            {
            }
        }
        /// <summary>
        /// Loads a saved visibility string such as "1;0;1" into the checkboxes, then applies it
        /// once. Entry i goes to cbConfigure(i+1); indexes past 39 are ignored, and boxes with no
        /// entry keep their current state.
        /// </summary>
        private void mountVisibleOptions(String options)
        {
            try
            {
                // Clearing the guard first makes every CheckedChanged call caused by the
                // assignments below return early.
                avoidUpdateCheckBoxVisibleConfiguration = false;
                var list = options.Split(';').ToList();
                for (int i = 0; i < list.Count; i++)
                {
                    // Only the exact text "1" counts as checked; any other entry, including an
                    // empty one, is unchecked.
                    bool v = list[i] == "1" ? true : false;
                    switch (i)
                    {
                        // The first two boxes are always checked whatever the string holds, which
                        // matches positions 0 and 1 always being shown.
                        case 0: cbConfigure1.Checked = true; break;
                        case 1: cbConfigure2.Checked = true; break;
                        case 2: cbConfigure3.Checked = v; break;
                        case 3: cbConfigure4.Checked = v; break;
                        case 4: cbConfigure5.Checked = v; break;
                        case 5: cbConfigure6.Checked = v; break;
                        case 6: cbConfigure7.Checked = v; break;
                        case 7: cbConfigure8.Checked = v; break;
                        case 8: cbConfigure9.Checked = v; break;
                        case 9: cbConfigure10.Checked = v; break;
                        case 10: cbConfigure11.Checked = v; break;
                        case 11: cbConfigure12.Checked = v; break;
                        case 12: cbConfigure13.Checked = v; break;
                        case 13: cbConfigure14.Checked = v; break;
                        case 14: cbConfigure15.Checked = v; break;
                        case 15: cbConfigure16.Checked = v; break;
                        case 39: cbConfigure40.Checked = v; break;
                        case 16: cbConfigure17.Checked = v; break;
                        case 17: cbConfigure18.Checked = v; break;
                        case 18: cbConfigure19.Checked = v; break;
                        case 19: cbConfigure20.Checked = v; break;
                        case 20: cbConfigure21.Checked = v; break;
                        case 21: cbConfigure22.Checked = v; break;
                        case 22: cbConfigure23.Checked = v; break;
                        case 23: cbConfigure24.Checked = v; break;
                        case 24: cbConfigure25.Checked = v; break;
                        case 25: cbConfigure26.Checked = v; break;
                        case 26: cbConfigure27.Checked = v; break;
                        case 27: cbConfigure28.Checked = v; break;
                        case 28: cbConfigure29.Checked = v; break;
                        case 29: cbConfigure30.Checked = v; break;
                        case 30: cbConfigure31.Checked = v; break;
                        case 31: cbConfigure32.Checked = v; break;
                        case 32: cbConfigure33.Checked = v; break;
                        case 33: cbConfigure34.Checked = v; break;
                        case 34: cbConfigure35.Checked = v; break;
                        case 35: cbConfigure36.Checked = v; break;
                        case 36: cbConfigure37.Checked = v; break;
                        case 37: cbConfigure38.Checked = v; break;
                        case 38: cbConfigure39.Checked = v; break;

                    }
                }
            }
            catch
            {                
            }
            // The guard is set back outside the try, so it is restored even if parsing failed.
            // Then one direct call applies every checkbox to the ribbon and saves the string
            // again.
            avoidUpdateCheckBoxVisibleConfiguration= true;
            checkBoxConfiguration_CheckedChanged(null, null);

        }

        /// <summary>
        /// Opens the Options form as a modal dialog owned by this form.
        /// </summary>
        private void buttonItemOptions_Click(object sender, EventArgs e)
        {
            Options frm = new Options(this);

            frm.ShowDialog(this);
        }

        /// <summary>
        /// Opens the addExtraCost form as a modal dialog; any exception while it is created or
        /// shown is swallowed.
        /// </summary>
        private void buttonAddExtraCost_Click(object sender, EventArgs e)
        {
            try
            {
                addExtraCost addExtraCost = new addExtraCost(this);
                addExtraCost.ShowDialog(this);
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Exports the boreholes that will fire to an external wave-analysis program, passing them
        /// through a file in a temporary folder.
        /// </summary>
        private void buttonItemVibrationWave_Click(object sender, EventArgs e)
        {
            try
            {
                // A borehole counts only if it is not a Ghost and its DetonatingTime is zero or
                // more. If there are none, a toast is shown for 4000 ms and nothing is written.
                if (!Terrain.BoreholesList.Any(x => x.Type != Borehole.typeOfBorehole.Ghost && x.DetonatingTime >= 0))
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this, "You don't have any boeholes with detonators initialized...",
                        null, 4000, DevComponents.DotNetBar.eToastGlowColor.None);
                    return;
                }
                
                // Each entry carries the borehole number, DetonatingTime divided by 1000, and the
                // value from getCharge. JsonConvert turns the list into a JSON array of objects
                // with the keys holeNumber, time and charge.
                var list = Terrain.BoreholesList
                    .Where(x => x.Type != Borehole.typeOfBorehole.Ghost && x.DetonatingTime >= 0)
                    .ToList()
                    .Select(x => new { holeNumber = x.Number, time = x.DetonatingTime / 1000, charge = x.getCharge })
                    .ToList();

                var json = JsonConvert.SerializeObject(list);
                // Creates the temporary folder under the program's startup path if it is missing,
                // then empties it of files and subfolders, so only the file written by this call
                // is left there.
                if (!System.IO.Directory.Exists(Application.StartupPath + "\\WaveAnalysis\\tempFolder"))
                {
                    System.IO.Directory.CreateDirectory(Application.StartupPath + "\\WaveAnalysis\\tempFolder");
                }

                DirectoryInfo dir = new DirectoryInfo(Application.StartupPath + "\\WaveAnalysis\\tempFolder");
                foreach (FileInfo file in dir.GetFiles())
                {
                    file.Delete();
                }
                foreach (DirectoryInfo subDirectory in dir.GetDirectories())
                {
                    subDirectory.Delete(true);
                }

                // The file name is the number of milliseconds since 1970-01-01 UTC, rounded to a
                // whole number. That value is also the first argument passed to the external
                // program.
                string epochTime = Math.Round((DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds, 0).ToString();
                // After the folder has been emptied this file should not exist, but if it does it
                // is deleted, and a failed delete stops the export with a message.
                if (System.IO.File.Exists(Application.StartupPath + "\\WaveAnalysis\\tempFolder\\" + epochTime + ".txt"))
                {
                    try
                    {
                        System.IO.File.Delete(Application.StartupPath + "\\WaveAnalysis\\tempFolder\\" + epochTime + ".txt");
                    }
                    catch
                    {
                        MessageBox.Show("Error trying open the file.");
                        return;
                    }
                }

                // WriteAllText creates the file, or replaces it if it exists, with the JSON text.
                System.IO.File.WriteAllText(Application.StartupPath + "\\WaveAnalysis\\tempFolder\\" + epochTime + ".txt", json);

                // Starts WaveAnalysis.exe from the WaveAnalysis folder with three space-separated
                // arguments: the file-name number, a fixed string, and "A". The process is not
                // waited on.
                var proc = new Process();
                var processInfo = new ProcessStartInfo();
                processInfo.FileName = Path.Combine(Application.StartupPath, "WaveAnalysis", "WaveAnalysis.exe");
                processInfo.Arguments = epochTime + " " + "WAVE_ANALYSIS_KEY_PLACEHOLDER" + " " + "A";
                proc.StartInfo = processInfo;
                proc.Start();
            }
            catch (Exception)
            {
                // Any failure in the steps above, including file access and process start, ends up
                // in this single message.
                MessageBox.Show("Problems trying to open new form.\nPlease, try run O-Jalnetra as administrator.");
            }

        }

        /// <summary>
        /// Shows the AddExtraCost control inside the container returned by getXNA(). It is docked
        /// to fill the container and brought to the front, so it covers the other controls there.
        /// </summary>
        private void buttonItemAddExtraCost_Click(object sender, EventArgs e)
        {
            try
            {
                AddExtraCost frm = new AddExtraCost(this);
                getXNA().Controls.Add(frm);
                frm.Dock = DockStyle.Fill;
                frm.BringToFront();
                frm.Visible = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills the options tab by calling MountOptions when the tab is clicked.
        /// </summary>
        private void superTabItem10_Click(object sender, EventArgs e)
        {
            MountOptions();
        }

        /// <summary>
        /// Saves the chosen language. A message says the change takes effect after the program is
        /// restarted.
        /// </summary>
        private void comboBoxSelectLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Reads all stored configurations to compare with the combo box. When an
                // "actualLanguage" entry exists, any difference from the combo text counts as a
                // change.
                var settings = Class.Database.DatabaseExtraction.getAllConfigurations();
                bool hadChange = false;
                if (settings.Any(x => x.configName == "actualLanguage"))
                {
                    if (settings.First(x => x.configName == "actualLanguage").stringValue != comboBoxSelectLanguage.Text)
                    {
                        hadChange = true;
                    }
                }
                else if (comboBoxSelectLanguage.SelectedIndex > 0)
                {
                    hadChange = true;
                }

                if (hadChange)
                {
                    MessageBox.Show("The changes in language will be effective the next time your start O-Jalnetra", "Message",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The combo box text is stored under "actualLanguage" with zero in both
                    // numeric slots, the same call pattern used for "configurationShow".
                    Class.Database.DatabaseUpdate.updateConfiguration("actualLanguage", 0, comboBoxSelectLanguage.Text, 0);

                }
            }
            catch
            {

            }
        }
    }
}
