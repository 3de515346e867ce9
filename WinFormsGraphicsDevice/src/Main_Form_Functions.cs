/*
 * Loads the saved settings from the configuration database into the option controls of the main
 * ribbon form. It also keeps the currency selection, the currency rates and the
 * print-configuration list in step with what is stored. MountOptions reads every configuration row
 * once and checks each setting by name. Where a row is missing it falls back to a default, and
 * some values are taken from getConfiguration() instead. A currency change is saved and then
 * triggers a rate refresh, whose fetched JSON tryUpdateAllCurrencies checks and stores. Most
 * handlers swallow exceptions, so a failure just stops the step that raised it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.Database;

namespace WinFormsGraphicsDevice
{
    partial class Main : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Fills every option control from stored values. An exception at any point skips all the
        /// settings after it, and the catch only clears the fly-rock flag.
        /// </summary>
        public void MountOptions()
        {
            try
            {
                List<string> currencies = WinFormsGraphicsDevice.Class.General_Class.currencyOperations.getAllCurrencySymbols();
                // The currency list is rebuilt on each call, so the stored selection below is
                // matched against fresh items rather than leftovers.
                comboBoxCurrency.Items.Clear();

                for (int i = 0; i < currencies.Count; i++)
                {
                    comboBoxCurrency.Items.Add(currencies[i]);
                }



                List<DatabaseDefaultConfiguration> AllOptions = DatabaseExtraction.getAllConfigurations();

                // Each language code maps to a fixed item index, so the language box must list
                // English, Spanish and Chinese in that order. A stored code that matches none of
                // these cases leaves the current selection as it is.
                if (AllOptions.Any(x => x.configName == "actualLanguage"))
                {
                    switch (AllOptions.First(x => x.configName == "actualLanguage").stringValue)
                    {
                        case "en-US":
                            comboBoxSelectLanguage.SelectedItem = comboBoxSelectLanguage.Items[0];
                            break;
                        case "es-ES":
                            comboBoxSelectLanguage.SelectedItem = comboBoxSelectLanguage.Items[1];
                            break;
                        case "zh-CN":
                            comboBoxSelectLanguage.SelectedItem = comboBoxSelectLanguage.Items[2];
                            break;
                    }
                }
                else
                {
                    comboBoxSelectLanguage.SelectedItem = comboBoxSelectLanguage.Items[0];
                }

                if (AllOptions.Any(x => x.configName == "selectedCurrency"))
                {
                    string actualSelectedCurrency = AllOptions.First(x => x.configName == "selectedCurrency").stringValue;
                    // The stored text is compared exactly with each item's text. If nothing
                    // matches, the box keeps whatever it had selected before.
                    for (int i = 0; i < comboBoxCurrency.Items.Count; i++)
                    {
                        if (comboBoxCurrency.Items[i].ToString() == actualSelectedCurrency)
                        {
                            comboBoxCurrency.SelectedItem = comboBoxCurrency.Items[i];
                            break;
                        }
                    }
                }
                else
                {
                    // With no stored currency, EUR is saved and the first item is selected. When
                    // the index actually changes, comboBoxCurrency_SelectedIndexChanged runs and
                    // writes that item's text back. An empty currency list makes Items[0] throw,
                    // so the remaining settings are skipped.
                    DatabaseUpdate.updateConfiguration("selectedCurrency", 0, "EUR");
                    comboBoxCurrency.SelectedItem = comboBoxCurrency.Items[0];
                }

                // Finds the local symbol for the ISO code in the currency box. If no specific
                // culture uses that code, no symbol is stored and the settings below still
                // load. Several cultures share codes such as EUR, so the symbol comes from
                // whichever matching culture is enumerated first.
                string selectedCurrencySymbol = (from x in (from x in System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.SpecificCultures)
                                                            let r = new System.Globalization.RegionInfo(x.Name)
                                                            select new { cInfo = x, symbol = r.ISOCurrencySymbol, symbolCurrency = x.NumberFormat.CurrencySymbol })
                                                          where x.symbol.ToUpper() == comboBoxCurrency.Text.ToUpper()
                                                          select x.symbolCurrency).FirstOrDefault();

                // The query yields null when no specific culture uses the code, and then nothing
                // is written.
                if (selectedCurrencySymbol != null)
                {
                    DatabaseUpdate.updateConfiguration("symbolCurrency", 0, selectedCurrencySymbol);
                }

                // Only these six exact point counts check a radio button. Any other count leaves
                // all the detail radios as they were.
                switch (getConfiguration().TotalNumberOfPoints)
                {
                    case 50000:
                        radioButtonLevelDetail1.Checked = true;
                        break;
                    case 100000:
                        radioButtonLevelDetail2.Checked = true;
                        break;
                    case 200000:
                        radioButtonLevelDetail3.Checked = true;
                        break;
                    case 300000:
                        radioButtonLevelDetail4.Checked = true;
                        break;
                    case 400000:
                        radioButtonLevelDetail5.Checked = true;
                        break;
                    case 500000:
                        radioButtonLevelDetail6.Checked = true;
                        break;
                }

                // The bench checkbox is disabled only for the ByHoles method and enabled for the
                // other three.
                switch (getConfiguration().VolumeMet)
                {
                    case (Class.General_Class.Configuration.volumeMethod.ByHoles):
                        radioButtonVolumeByHoles.Checked = true;
                        checkBoxVolumeUseBench.Enabled = false;
                        break;
                    case (Class.General_Class.Configuration.volumeMethod.ConvexHull):
                        radioButtonVolumeByHull.Checked = true;
                        checkBoxVolumeUseBench.Enabled = true;
                        break;
                    case (Class.General_Class.Configuration.volumeMethod.ManualPolygon):
                        radioButtonVolumeManualPolygon.Checked = true;
                        checkBoxVolumeUseBench.Enabled = true;
                        break;
                    case (Class.General_Class.Configuration.volumeMethod.Theoretical):
                        radioButtonVolumeTheoretical.Checked = true;
                        checkBoxVolumeUseBench.Enabled = true;
                        break;
                }

                if (AllOptions.Any(x => x.configName == "calculateVolumeUseStemming"))
                {
                    // Any nonzero intValue counts as true. The same value drives both the checkbox
                    // and the configuration's CalculateVolumeUseSubdrilling.
                    var val = AllOptions.First(x => x.configName == "calculateVolumeUseStemming").intValue == 0 ? false : true;
                    checkBoxVolumeUseStemming.Checked = val;
                    getConfiguration().CalculateVolumeUseSubdrilling = val;
                }
                else
                {
                    checkBoxVolumeUseStemming.Checked = false;
                    getConfiguration().CalculateVolumeUseSubdrilling = false;
                }

                if (AllOptions.Any(x => x.configName == "calculateVolumeUseTheoreticalBench"))
                {
                    var val = AllOptions.First(x => x.configName == "calculateVolumeUseTheoreticalBench").intValue == 0 ? false : true;
                    checkBoxTheoreticalBenchForVolume.Checked = val;
                }
                else
                {
                    checkBoxTheoreticalBenchForVolume.Checked = false;
                }

                checkBoxUseAverageHoleFIrstHole.Checked = getConfiguration().FirstRowUseAverageBurden;


                //CLEARANCE ZONE
                if (AllOptions.Any(x => x.configName == "clearenceZoneK"))
                {
                    doubleInputClearenceZoneK.Value = AllOptions.First(x => x.configName == "clearenceZoneK").floatValue;
                }
                if (AllOptions.Any(x => x.configName == "clearenceZoneSF"))
                {
                    integerInputClearenceZoneSF.Value = AllOptions.First(x => x.configName == "clearenceZoneSF").intValue;
                }
                if (AllOptions.Any(x => x.configName == "clearenceZoneSFE"))
                {
                    integerInputClearenceZoneSFE.Value = AllOptions.First(x => x.configName == "clearenceZoneSFE").intValue;
                }
                if (AllOptions.Any(x => x.configName == "clearenceZoneManual"))
                {
                    checkBoxClearenceManualUse.Checked = AllOptions.First(x => x.configName == "clearenceZoneManual").intValue == 1;
                }
                if (AllOptions.Any(x => x.configName == "clearenceZoneSFManual"))
                {
                    // Manual distances are stored as integers and scaled for display when the
                    // project is not metric. For example, a stored 10 becomes Math.Round(10 *
                    // meter2feet), and in metric it stays 10.
                    integerInputClearenceZoneSFManual.Value = (int)Math.Round(AllOptions.First(x => x.configName == "clearenceZoneSFManual").intValue * (Configuration.IsMetric ? 1 : meter2feet));
                }
                if (AllOptions.Any(x => x.configName == "clearenceZoneSFEManual"))
                {
                    integerInputClearenceZoneSFEManual.Value = (int)Math.Round(AllOptions.First(x => x.configName == "clearenceZoneSFEManual").intValue * (Configuration.IsMetric ? 1 : meter2feet));
                }

                if (AllOptions.Any(x => x.configName == "showStepByStep"))
                {
                    // This one is inverted: a stored 1 unchecks the box and any other value checks
                    // it.
                    checkBoxShowStepByStep.Checked = AllOptions.First(x => x.configName == "showStepByStep").intValue != 1;
                }



                checkBoxCumulativeShowNominal.Checked = getConfiguration().ShowNominalDelayOnly;

                if (getConfiguration().ShowCoordinatesInFeet)
                {
                    checkBoxShowCoordinatesInFeet.Checked = true;
                }
                else
                {
                    checkBoxShowCoordinatesInFeet.Checked = false;
                }

                // The icon shows whether any credentials are saved in the application settings.
                if (Properties.Settings.Default.MelbemexCredentials == "")
                {
                    pictureBoxMelbemex.Image = Properties.Resources.cancel;
                }
                else
                {
                    pictureBoxMelbemex.Image = Properties.Resources.ok;
                }

                // The warning appears only when the method is Theoretical, a manually entered
                // volume is in use, and that volume is below 0.01. For example, 0.005 shows it and
                // 0.02 hides it.
                labelAttentionVolume.Visible = getConfiguration().VolumeMet == Class.General_Class.Configuration.volumeMethod.Theoretical ? getConfiguration().UseVolumeTheoreticalyInputed ? getConfiguration().VolumeTheoreticalyInputed < 0.01 : false : false;


                // The flag stays raised while the fly-rock and following controls are assigned. It
                // is lowered at the end or in the catch, so it is not left raised after this
                // method returns.
                avoidUpdateParametersFlyrock = true;
                checkBoxFlyRock1.Checked = getConfiguration().FlyRockParameters[0];
                checkBoxFlyRock2.Checked = getConfiguration().FlyRockParameters[1];
                checkBoxFlyRock3.Checked = getConfiguration().FlyRockParameters[2];
                checkBoxFlyRock4.Checked = getConfiguration().FlyRockParameters[3];
                checkBoxFlyRock5.Checked = getConfiguration().FlyRockParameters[4];
                checkBoxFlyRock6.Checked = getConfiguration().FlyRockParameters[5];
                // Indices 0 to 5 need at least six parameters, or the method jumps to the catch.
                // The seventh box defaults to checked unless the list has exactly seven entries.
                checkBox7.Checked = getConfiguration().FlyRockParameters.Count == 7 ? getConfiguration().FlyRockParameters[6] : true;

                // The casts truncate, so an angle of 12.9 shows as 12.
                integerInputHoleMinAngle.Value = (int)getConfiguration().MinAngleHole;
                integerInputHoleMaxAngle.Value = (int)getConfiguration().MaxAngleHole;
                doubleInputPPVIsolineMinimum.Value = getConfiguration().IntervalPPvIsolines;

                switchButtonForceReliefTool.Value = getConfiguration().ForceReliefTool;
                switchButtonUseXDDetonators.Value = getConfiguration().UseXDDetonators;
                switchButton1.Value = getConfiguration().UseDT5Detonators;

                // Both switches default to off when their rows are missing. Visibility is updated
                // only after both are set, because it is computed from their current values.
                switchButtonHighPerformance.Value = AllOptions.Any(x => x.configName == "highPerformance") ? AllOptions.First(x => x.configName == "highPerformance").intValue == 1 : false;
                switchButtonAggressivePerformance.Value = AllOptions.Any(x => x.configName == "aggressivePerformance") ? AllOptions.First(x => x.configName == "aggressivePerformance").intValue == 1 : false;
                updateAggressivePerformanceVisibility();

                // Also inverted: a stored 1 turns the switch off, and a missing row leaves it off.
                switchButtonElectronicPath.Value = AllOptions.Any(x => x.configName == "useMultiplePathes") ? AllOptions.First(x => x.configName == "useMultiplePathes").intValue != 1 : false; ;

                checkBoxTurnOffLabels.Checked = AllOptions.Any(x => x.configName == "turnOffLabelsRibbons") ? AllOptions.First(x => x.configName == "turnOffLabelsRibbons").intValue == 1 : false;
                if (checkBoxTurnOffLabels.Checked)
                {
                    // The ribbon labels are cleared right away when the stored option asks for
                    // them to be hidden.
                    ClearAllRibbonsLabels();
                }
                avoidUpdateParametersFlyrock = false;
            }
            catch
            {
                avoidUpdateParametersFlyrock = false;
            }
        }

        /// <summary>
        /// Opens the credentials dialog modally, owned by this form, and passes the form to it.
        /// </summary>
        private void buttonXAssociateMelbemexCredentials_Click(object sender, EventArgs e)
        {
            Melbemex.MelbemexCredentials credentials = new Melbemex.MelbemexCredentials(this);
            credentials.ShowDialog(this);
        }

        private void comboBoxCurrency_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The new currency text is saved first, so the refresh below runs with the current
                // selection already stored. Any failure is ignored and the selection stays.
                DatabaseUpdate.updateConfiguration("selectedCurrency", 0, comboBoxCurrency.Text);
                updateAllCurrencies();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Checks whether the stored rates date from today and fetches new ones if not. The stored
        /// date is split on '-' and read as year, month and day. A difference in any one of them
        /// triggers webServices.updateCurrency. A missing row, unreadable JSON or a malformed date
        /// also falls through to an update.
        /// </summary>
        private void updateAllCurrencies()
        {
            try
            {
                List<DatabaseDefaultConfiguration> AllOptions = DatabaseExtraction.getAllJson();

                if (AllOptions.Any(x => x.configName == "allCurrencies"))
                {
                    string[] dateOfUpdating = JsonConvert.DeserializeObject<Class.General_Class.currencyFixer>(AllOptions.First(x => x.configName == "allCurrencies").stringValue).date.Split('-');
                    if (DateTime.Now.Year != Convert.ToInt32(dateOfUpdating[0]))
                    {
                        webServices.updateCurrency();
                    }
                    else if (DateTime.Now.Month != Convert.ToInt32(dateOfUpdating[1]))
                    {
                        webServices.updateCurrency();
                    }
                    else if (DateTime.Now.Day != Convert.ToInt32(dateOfUpdating[2]))
                    {
                        webServices.updateCurrency();
                    }
                }
                else
                {
                    webServices.updateCurrency();
                }
            }
            catch
            {
                // An exception thrown by this fallback call is not caught here and goes up to the
                // caller. The currency-change handler catches it.
                webServices.updateCurrency();
            }
        }

        /// <summary>
        /// The JSON is deserialized before it is stored. Text that fails to parse throws before
        /// updateJson, so the database keeps the previous rates and CurrencyFixer is left as it
        /// was.
        /// </summary>
        public void tryUpdateAllCurrencies(string json)
        {
            try
            {
                CurrencyFixer = JsonConvert.DeserializeObject<Class.General_Class.currencyFixer>(json);
                DatabaseUpdate.updateJson("allCurrencies", json);
            }
            catch
            {
            }
        }

        private void buttonItemRenumberAutomatic_Click(object sender, EventArgs e)
        {
            try
            {
                // The undo state is saved before any number changes, so the whole renumbering can
                // be undone as one step.
                UndoRedoClass.save();

                // OrderBy is stable, so holes that share a number keep their list order and then
                // receive consecutive new numbers.
                Terrain.BoreholesList = Terrain.BoreholesList.OrderBy(x => x.Number).ToList();
                List<List<double>> RenumberedHoles = new List<List<double>>();
                for (int i = 0; i < Terrain.BoreholesList.Count; i++)
                {
                    Class.Elements_Class.Borehole.Borehole auxiliarBorehole = Terrain.BoreholesList[i];

                    // Holes are numbered 1 to n in sorted order. For example, 3, 5 and 9 become 1,
                    // 2 and 3, and the old and new numbers are recorded as the pairs [3,1], [5,2]
                    // and [9,3]. A hole already in place produces no pair.
                    if (auxiliarBorehole.Number != i + 1)
                    {
                        RenumberedHoles.Add(new List<double>() { auxiliarBorehole.Number });
                        auxiliarBorehole.Number = i + 1;
                        RenumberedHoles.Last().Add(i + 1);
                    }

                }
            }
            catch
            {
            }
        }

        private void buttonPrintConfigurationSave_Click(object sender, EventArgs e)
        {
            // Opens the dialog that names a print configuration, modally and with this form passed
            // in.
            Controles.PrintConfigName form = new Controles.PrintConfigName(this);
            form.ShowDialog();
        }

        /// <summary>
        /// Rebuilds the list of saved print configurations. A given name is selected only if an
        /// entry with that exact text exists. A null name selects the first entry, if there is one.
        /// Errors are shown to the user in a message box rather than swallowed.
        /// </summary>
        public void fillComboboxPrintConfigurations(string name)
        {
            try
            {
                Class.SaveFiles.printConfiguration printConfiguration = new Class.SaveFiles.printConfiguration(this);
                List<string> allConfigurations = printConfiguration.listAll();
                comboBoxConfigurationPrint.Items.Clear();

                for (int i = 0; i < allConfigurations.Count; i++)
                {
                    comboBoxConfigurationPrint.Items.Add(allConfigurations[i]);
                }

                if (name != null)
                {
                    for (int i = 0; i < comboBoxConfigurationPrint.Items.Count; i++)
                    {
                        if (comboBoxConfigurationPrint.Items[i] != null && comboBoxConfigurationPrint.Items[i].ToString() == name)
                        {
                            comboBoxConfigurationPrint.Text = name;
                            break;
                        }
                    }
                }
                else if (comboBoxConfigurationPrint.Items.Count > 0)
                {
                    comboBoxConfigurationPrint.Text = comboBoxConfigurationPrint.Items[0].ToString();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// These accessors expose the print-plan panels to other classes that hold a reference to
        /// this form.
        /// </summary>
        public DevComponents.DotNetBar.ExpandablePanel ExpandablePanelPrintPlanGeneral()
        {
            return expandablePanelPrintPlanGeneral;
        }

        public DevComponents.DotNetBar.ExpandablePanel ExpandablePanelPrintPlanSave()
        {
            return expandablePanelPrintPlanSave;
        }

        public DevComponents.DotNetBar.ExpandablePanel ExpandablePanelPrintPlanOptions()
        {
            return expandablePanelPrintPlanOptions;
        }

        public DevComponents.DotNetBar.ExpandablePanel ExpandablePanelPrintPlans()
        {
            return expandablePanelPrintPlans;
        }

        private void superTabItemPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Opening the print tab recalculates crush and crack for the form. It then
                // refreshes the configuration list with its first entry selected. Any failure is
                // silently ignored.
                Class.Elements_Class.Borehole.CrushAndCrack newCrushAndCrack = new Class.Elements_Class.Borehole.CrushAndCrack();
                newCrushAndCrack.calculateAll(this);

                fillComboboxPrintConfigurations(null);
            }
            catch 
            {
            }
        }
    }
}
