/*
 * Sets up the main ribbon window when it loads. It first shows or hides tabs, buttons and options
 * according to the signed-in user's login and company. It then reads the stored configuration
 * entries once and pushes them into controls and fields, writing a default back to the database
 * wherever an entry is missing. Along the way it builds a default terrain, starts a background
 * authentication call, asks the error and access-control classes to update the server, and chooses
 * the drilling bit, rock and currency settings. Last, it opens a design passed on the command
 * line. All steps share one try block, so the first exception skips every later step, shows its
 * message and is logged, and the temporary panel is disposed either way.
 */
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles.ImportAndExport;
using WinFormsGraphicsDevice.Class.General_Class;
using Application = System.Windows.Forms.Application;
using ElementosClass = WinFormsGraphicsDevice.Class.Elements_Class;
using NumberComaDotChoose = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose;
using Vector3 = Microsoft.Xna.Framework.Vector3;

namespace WinFormsGraphicsDevice
{
    public partial class Main : RibbonForm
    {
        /// <summary>
        /// Load handler for the form. Visibility is decided in several passes that overwrite one
        /// another, so the last assignment to a control in this method is the one that holds.
        /// </summary>
        private void Main_Load(object sender, EventArgs e)
        {
            try
            {
                // Hidden here and shown again for one company further down, but it is hidden once
                // more near the end without a condition, so it always ends up hidden.
                ribbonTabItemJalberen.Visible = false;
                // For a user whose login passes IsTelsarenCustomer and who has no company set, the
                // company is filled in here. The company comparisons below then treat that user
                // like the company itself.
                if (IsTelsarenCustomer(Usuario.Login.ToLower()))
                {
                    if (string.IsNullOrEmpty(Usuario.Company))
                        Usuario.Company = "Telsaren";
                }

                switchButtonHighPerformance.Visible = true;
                label79.Visible = true;
                switchButtonAggressivePerformance.Visible = false;
                labelAggressivePerformance.Visible = false;
                ribbonBar40.Visible = true;
                buttonItem90.Visible = false;
                // Logins that contain this exact domain string get the extra and integration
                // controls. Every other login falls to the company check in the else branch.
                if (Usuario.Login.ToLower().Contains("@o-jalnetra.example"))
                {
                    checkBox8.Visible = true;
                    buttonItem90.Visible = true;
                    buttonSetHololensBlast.Visible = true;
                    buttonItemApiGoogle.Visible = true;
                    groupBoxMelbemex.Visible = true;
                    ribbonTabItemMelbemex.Visible = true;

                    buttonItemAllHolesSamePosition.Visible = true;
                    buttonItemExportAngleAzimuth.Visible = true;
                    ribbonTabItemJalberen.Visible = true;
                    buttonItemUpdateJalberen.Visible = true;
                }
                else
                {

                    if (Usuario.Company.ToLower() != "telsaren")
                    {
                        // For users outside the company, the last preview option is removed and
                        // the related PPV setting is switched off, both in memory and in the
                        // database. The list must still hold at least one item, because
                        // comboBoxPreviewOption.Items[0] is read further down.
                        comboBoxPreviewOption.Items.RemoveAt(comboBoxPreviewOption.Items.Count - 1);
                        Configuration.UsePPVScandinavia = false;
                        DatabaseUpdate.updateConfiguration("usePPVScandinavia", 0);
                        groupBoxMelbemex.Visible = false;
                        ribbonTabItemMelbemex.Visible = false;
                    }
                    else
                    {
                        groupBoxMelbemex.Visible = true;
                        ribbonTabItemMelbemex.Visible = true;
                    }
                }
                // Matches on either the lowercased company name or a substring of the login, so
                // both signals hide the same three export and import buttons.
                if (Usuario.Company.ToLower() == "galrevel" || Usuario.Login.ToLower().Contains("galrevel"))
                {
                    buttonItemHanwha.Visible = false;
                    buttonItemExportAustin.Visible = false;
                    buttonItemReadFromAustin.Visible = false;
                }
                if (Usuario.Login.ToLower().Contains("@o-jalnetra"))
                {
                    superTabItemAccessories.Visible = true;
                }


                // Unlike the other checks, this one compares the login exactly and
                // case-sensitively against a one-entry list, so a login differing only in case
                // does not match.
                if (new List<string>
                {
                    "lead.engineer@o-jalnetra.example"
                }.Any(x => x == Usuario.Login))
                {
                    buttonItemOptions.Visible = true;
                    ribbonBarExtraOprtionsFreeFace.Visible = true;
                }

                // Logins containing the domain string, with or without its suffix, get the
                // memory-usage checkbox, and it starts checked. All other logins have it hidden.
                if (Usuario.Login.ToLower().Contains("@o-jalnetra"))
                {
                    checkBoxMemoryUsage.Visible = true;
                    checkBoxMemoryUsage.Checked = true;
                    ribbonTabItemGarvobex.Visible = true;
                    ribbonBar40.Visible = true;
                    buttonItem75.Visible = true;
                }
                else
                {
                    checkBoxMemoryUsage.Visible = false;
                }
                imperialTransformed = metricAndImperial.getAll(this);


                // A University value of 1 disables structure, charge-limit, safety-zone and
                // optimization features. The buttons are disabled rather than hidden, so they stay
                // visible.
                if (Usuario.University == 1)
                {
                    buttonItemAddStructure.Enabled = false;
                    checkBoxItemChargeLimits.Enabled = false;
                    checkBoxItemSafetyBlastZone.Enabled = false;
                    buttonItemEditChargeLimits.Enabled = false;
                    buttonItemOptimization.Enabled = false;
                }
                // Three tabs are selected in turn and only the last selection stays, so the window
                // opens on the topography tab.
                ribbonControl1.SelectedRibbonTabItem = buttonTiming;
                ribbonControl1.SelectedRibbonTabItem = ribbonTabItem2;
                ribbonControl1.SelectedRibbonTabItem = buttonTopography;

                stopwatch.Start();
                comboBoxTypeOfPaper.Text = "A4";
                comboBoxTypeOfPaperPlan.Text = "A4";
                comboBoxPrintGrid.Text = "10m x 10m";
                comboBoxPreviewOption.Text = comboBoxPreviewOption.Items[0].ToString();
                xnaControl1.StartVariableConditions(this);

                // The stored simulation velocity selects one of seven checkboxes. Any other value
                // checks checkBoxVelocity3, the same box as 5, and sets
                // Configuration.SimulationVelocity to 38. For example, a stored 7 checks
                // checkBoxVelocity3 and leaves the velocity at 38.
                int simulationVelocity = DatabaseExtraction.getSimulationVelocity();


                switch (simulationVelocity)
                {
                    case -4:
                        checkBoxVelocity5.Checked = true;
                        break;
                    case -10:
                        checkBoxVelocity6.Checked = true;
                        break;
                    case -20:
                        checkBoxVelocity7.Checked = true;
                        break;
                    case 30:
                        checkBoxVelocity1.Checked = true;
                        break;
                    case 10:
                        checkBoxVelocity2.Checked = true;
                        break;
                    case 5:
                        checkBoxVelocity3.Checked = true;
                        break;
                    case 1:
                        checkBoxVelocity4.Checked = true;
                        break;
                    default:
                        checkBoxVelocity3.Checked = true;
                        Configuration.SimulationVelocity = 38;
                        break;
                }
                // BackgroundWorker runs SetAutenticatedInServer_DoWork on a thread-pool thread, so
                // loading continues without waiting for it.
                setAutenticatedInServer = new BackgroundWorker();
                setAutenticatedInServer.DoWork += SetAutenticatedInServer_DoWork;
                setAutenticatedInServer.RunWorkerAsync();

                // Fixed properties for the starting terrain: origin start point, 10 for both
                // altitudes, 5° for both angles, azimuth -90, height 50 and fixed widths.
                WinFormsGraphicsDevice.Controles.Import.DefaultTerrainProperties defaultTerrainProperties = new Controles.Import.DefaultTerrainProperties()
                {
                    startPoint = new List<double> { 0, 0, 0 },
                    model = 5,
                    altitud = 10,
                    altitud2 = 10,
                    Angle = 5f,
                    Angle2 = 5f,
                    azimuth = -90,
                    Height = 50,
                    widtchToe = 10f,
                    Width = 10f,
                    Width2 = 10f,
                    benchWidth = 20f
                };

                // The default terrain clears the file address, so a design passed on the command line is kept here.
                string designToOpen = AddressFileToOpen;
                // Builds the initial terrain from the defaults above. The design address has to be
                // captured before this call.
                Controles.Import.DefaultTerrain.startTriangulationUsingDefault(this, defaultTerrainProperties, false);

                fillDetonators();

                buttonItemToolBox_Click(null, null);


                Class.Error_Class.ErrorManagement errorManagement = new Class.Error_Class.ErrorManagement();
                errorManagement.tryUpdateToServer();

                Class.General_Class.AccessControlClass accessControlClass = new Class.General_Class.AccessControlClass();
                accessControlClass.tryUpdateToServer();


                comboBoxItemSelectHoles.SelectedItem = comboBoxItemSelectHoles.Items[0];

                this.fillComboboxChargeRules();

                // The flag is cleared before the layer configuration is loaded from the database.
                startingInitializationComponentes = false;
                ControlLayers.databaseToConfigurations(this);
                ControlLayers1.updateCheck();
                RecentDocuments.mountRecentDocuments(this);
                // Every configuration read below uses this single snapshot. Entries written later
                // through DatabaseUpdate are not seen by later lookups in this method.
                List<DatabaseDefaultConfiguration> configs = DatabaseExtraction.getAllConfigurations();
                // changeMetric is a one-time pending request. It sets the switch, stores isMetric
                // as the inverse of the switch, and is then deleted so it is applied only once.
                // For example, intValue 1 turns the switch on, stores isMetric 0 and makes
                // Configuration.IsMetric false.
                if (configs.Any(x => x.configName == "changeMetric"))
                {
                    // Set only while the switch value is assigned here and cleared right after.
                    forbidenUseSwitchMetricOrImperial = true;
                    switchButtonMetricOrImperial.Value = Convert.ToBoolean(configs.First(x => x.configName == "changeMetric").intValue);
                    DatabaseUpdate.deleteConfigurationByConfigName("changeMetric");
                    DatabaseUpdate.updateConfiguration("isMetric", switchButtonMetricOrImperial.Value ? 0 : 1);
                    Configuration.IsMetric = !switchButtonMetricOrImperial.Value;
                    forbidenUseSwitchMetricOrImperial = false;
                }

                if (configs.Any(x => x.configName == "clearenceZoneK"))
                    this.doubleInputClearenceZoneK.Value = configs.First(x => x.configName == "clearenceZoneK").floatValue;

                if (configs.Any(x => x.configName == "clearenceZoneSF"))
                    this.integerInputClearenceZoneSF.Value = configs.First(x => x.configName == "clearenceZoneSF").intValue;

                if (configs.Any(x => x.configName == "clearenceZoneSFE"))
                    this.integerInputClearenceZoneSFE.Value = configs.First(x => x.configName == "clearenceZoneSFE").intValue;

                if (configs.Any(x => x.configName == "clearenceZoneManual"))
                {
                    // Only a stored 1 counts as checked. A missing entry unchecks the box and
                    // writes 0 back.
                    checkBoxClearenceManualUse.Checked = configs.First(x => x.configName == "clearenceZoneManual").intValue == 1;
                }
                else
                {
                    checkBoxClearenceManualUse.Checked = false;
                    DatabaseUpdate.updateConfiguration("clearenceZoneManual", 0);
                }

                // The manual distances are stored in metres. They are shown as they are in metric
                // mode and are multiplied by meter2feet and rounded in imperial mode. A missing
                // entry defaults to 500 here and to 300 for the next input, and those metre values
                // are what get stored.
                if (configs.Any(x => x.configName == "clearenceZoneSFManual"))
                    integerInputClearenceZoneSFManual.Value = (int)Math.Round(configs.First(x => x.configName == "clearenceZoneSFManual").intValue * (Configuration.IsMetric ? 1 : meter2feet));
                else
                {
                    integerInputClearenceZoneSFManual.Value = (int)Math.Round(500 * (Configuration.IsMetric ? 1 : meter2feet));
                    DatabaseUpdate.updateConfiguration("clearenceZoneSFManual", Convert.ToInt32(500));
                }
                if (configs.Any(x => x.configName == "clearenceZoneSFEManual"))
                    this.integerInputClearenceZoneSFEManual.Value = (int)Math.Round(configs.First(x => x.configName == "clearenceZoneSFEManual").intValue * (Configuration.IsMetric ? 1 : meter2feet));
                else
                {
                    integerInputClearenceZoneSFEManual.Value = (int)Math.Round(300 * (Configuration.IsMetric ? 1 : meter2feet));
                    DatabaseUpdate.updateConfiguration("clearenceZoneSFEManual", Convert.ToInt32(300));
                }
                // First throws if companyLogoAddress is missing from the snapshot, which ends
                // loading through the outer catch.
                companyLogoAddress = configs.First(x => x.configName == "companyLogoAddress").stringValue;
                // histogramcontinuous is written as 1 on every load, whatever was stored before.
                DatabaseUpdate.updateConfiguration("histogramcontinuous", 1);

                // Only the company named here sees the PPV button and the charge-rule print
                // button. Its check state follows the stored usePPVScandinavia entry, and a
                // missing entry leaves both the button and the setting unchanged.
                if (Usuario.Company.ToLower() == "telsaren")
                {
                    ribbonTabItemJalberen.Visible = true;
                    buttonItemUpdateJalberen.Visible = true;
                    buttonPrinChargeRuleScheme.Visible = true;

                    buttonItemPPVScandinavia.Visible = true;
                    if (configs.Any(x => x.configName == "usePPVScandinavia"))
                    {
                        if (configs.First(x => x.configName == "usePPVScandinavia").intValue == 1)
                        {
                            buttonItemPPVScandinavia.Checked = true;
                            Configuration.UsePPVScandinavia = true;
                        }
                        else
                        {
                            buttonItemPPVScandinavia.Checked = false;
                            Configuration.UsePPVScandinavia = false;
                        }
                    }

                }
                else
                {
                    buttonItemPPVScandinavia.Visible = false;
                    itemContainerQvalue.Visible = false;
                }

                // This company also gets the reference-azimuth bar, and azimuth reference mode is
                // switched on.
                if (Usuario.Company.ToLower() == "dornenia")
                {
                    ribbonBarReferenceAzimuth.Visible = true;
                    Configuration.IsAzimuthReference = true;
                }
                string[] newValues;
                // When diameterInfo exists, it is split on ';' into diameter, name and price. The
                // diameter is rounded to a whole number and the price to three decimals. With
                // fewer than three parts, or a value that fails to parse, the catch falls back to
                // an empty bit with zero diameter and price.
                if (configs.Any(x => x.configName == "diameterInfo"))
                {
                    newValues =
                        configs.First(x => x.configName == "diameterInfo").stringValue.Split(';');
                    try
                    {

                        this.DrillingToBeUsed = new WinFormsGraphicsDevice.Class.TerrainClass.Drilling
                        {
                            Diameter = (int)Math.Round(NumberComaDotChoose.DotComaSelection(newValues[0]), 0),
                            Name = newValues[1],
                            Price = Math.Round(NumberComaDotChoose.DotComaSelection(newValues[2]), 3)
                        };
                    }
                    catch
                    {
                        this.DrillingToBeUsed = new Class.TerrainClass.Drilling
                        {
                            Name = "",
                            Diameter = (0),
                            Price = 0
                        };
                    }
                }
                else
                {
                    // Without diameterInfo, the bit is chosen from the database list by
                    // diameterBorehole. BitChisels must not be empty, because First() is called on
                    // it when nothing matches.
                    List<Drilling> BitChisels = DatabaseExtraction.getDrillingFromDB(this);
                    if (configs.Any(x => x.configName == "diameterBorehole"))
                    {
                      
                            // The stored value is in metres and is rounded to whole millimetres.
                            // For example, 0.089 gives 89, and a value just under a whole
                            // millimetre rounds to that millimetre.
                            int diameter = (int)Math.Round(configs.First(x => x.configName == "diameterBorehole").floatValue * 1000d);
                            // A stored diameter that rounds to zero or below is replaced by 89 mm
                            // and saved back as 0.089.
                            if (diameter <= 0)
                            {
                                diameter = 89;
                                DatabaseUpdate.updateConfiguration("diameterBorehole", 0, "", 0.089f);
                            }
                            if (BitChisels.Any(x => x.Diameter == diameter))
                            {
                                DrillingToBeUsed = BitChisels.First(x => x.Diameter == diameter).getCopy();
                            }
                            else
                            {
                                // When no bit has the requested diameter, the first bit in the
                                // list is used, but the requested diameter is saved, not the bit's
                                // own.
                                DrillingToBeUsed = BitChisels.First().getCopy();
                                DatabaseUpdate.updateConfiguration("diameterBorehole", 0, "", (float)(diameter / 1000d));
                            }
                       
                    }
                    else
                    {
                        // With no stored diameter, 89 mm is written first and then looked up the
                        // same way. Because configs is a snapshot, the check that follows still
                        // sees no diameterBorehole entry and is skipped.
                        DatabaseUpdate.updateConfiguration("diameterBorehole", 0, "", 0.089f);
                        int diameter = 89;
                        if (BitChisels.Any(x => x.Diameter == diameter))
                        {
                            DrillingToBeUsed = BitChisels.First(x => x.Diameter == diameter).getCopy();
                        }
                        else
                        {
                            DrillingToBeUsed = BitChisels.First().getCopy();
                            DatabaseUpdate.updateConfiguration("diameterBorehole", 0, "", (float)(diameter / 1000d));
                        }
                    }
                }

                // Keeps the stored diameter near the bit actually in use, with a tolerance of 0.01
                // m. For example, with a stored 0.120 and bits of 89 and 102 mm, the first bit
                // (89) is used, the difference is 0.031, and 0.089 is saved.
                if (configs.Any(x => x.configName == "diameterBorehole"))
                {
                    if (Math.Abs((DrillingToBeUsed.Diameter / 1000d) - configs.First(x => x.configName == "diameterBorehole").floatValue) > .01)
                    {
                        DatabaseUpdate.updateConfiguration("diameterBorehole", 0, "", (float)(DrillingToBeUsed.Diameter / 1000d));
                    }
                }
                #region Auto save
                // The interval is stored in milliseconds, and 300000 is five minutes. When the
                // entry exists, the input shows whole minutes, so 600000 shows as 10. In that case
                // the timer interval is not set here.
                if (!configs.Any(x => x.configName == "autoSaveInterval"))
                {
                    DatabaseUpdate.updateConfiguration("autoSaveInterval", 300000);
                    timerAutoSave.Interval = 300000;
                }
                else
                {
                    integerInputAutoSave.Value = configs.First(x => x.configName == "autoSaveInterval").intValue / 60000;
                }
                if (!configs.Any(x => x.configName == "autoSaveEnable"))
                {
                    DatabaseUpdate.updateConfiguration("autoSaveEnable", 0);
                    switchButtonAutoSave.Value = false;
                    timerAutoSave.Enabled = false;
                }
                else
                {
                    // Any nonzero stored value turns auto save on and starts the timer. A missing
                    // entry stores 0 and leaves the timer off.
                    switchButtonAutoSave.Value = configs.First(x => x.configName == "autoSaveEnable").intValue != 0;
                    timerAutoSave.Enabled = switchButtonAutoSave.Value;
                }
                // The interval can only be edited while auto save is switched off.
                integerInputAutoSave.Enabled = !switchButtonAutoSave.Value;
                #endregion

                // Currencies come from a separate JSON configuration list, not the snapshot above.
                // A failure while parsing is swallowed so that loading goes on.
                List<DatabaseDefaultConfiguration> configsNotMetric = DatabaseExtraction.getAllJson();

                if (configsNotMetric.Any(x => x.configName == "allCurrencies"))
                {
                    try
                    {
                        tryUpdateAllCurrencies(configsNotMetric.Where(x => x.configName == "allCurrencies").First().stringValue);
                    }
                    catch { }
                }
                if (configs.Any(x => x.configName == "symbolCurrency"))
                {
                    try
                    {
                        currencySymbol = configs.Where(x => x.configName == "symbolCurrency").First().stringValue;
                    }
                    catch { }
                }
                // The stored configurationShow string is passed to mountVisibleOptions, which
                // decides which optional controls appear.
                if (configs.Any(x => x.configName == "configurationShow"))
                {
                    mountVisibleOptions(configs.First(x => x.configName == "configurationShow").stringValue);
                }

                var allRockInfo = DatabaseExtraction.getRockProperties(this);
                // The first rock record from the database becomes the current rock, so at least
                // one record must exist.
                this.RockProperties = allRockInfo.First();

                DatabaseUpdate.verifyConfigsChanges();
                // Default timing texts in metric units. In imperial mode the burden and spacing
                // texts are replaced below.
                textBoxBrBurden.Text = "3.0 ms/m";
                textBoxBrSpacing.Text = "0.0 ms/m";
                textBoxBrAngle.Text = "90.0 º";
                textBoxBrAzimuth.Text = "180.0 º";
                // Runs only when a company is set and no logo address is stored. Any earlier logo
                // file in the local application-data folder is deleted, and a new logo is written
                // and recorded only for the one company with a bundled image. Other companies are
                // left with no logo file.
                if (Usuario.Company != "" && companyLogoAddress == "")
                {
                    string pathReportLogo = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\O-jalnetra" + "\\reportlogo";

                    if (File.Exists(pathReportLogo))
                    {
                        File.Delete(pathReportLogo);
                    }
                    if (Usuario.Company.ToLower() == "telsaren")
                    {
                        Properties.Resources.telsarenReport.Save(pathReportLogo);
                        companyLogoAddress = pathReportLogo;
                        DatabaseUpdate.updateCompanyLogoAddress(pathReportLogo);
                    }
                }

                DatabaseInserction.minimumOfDetonators();
                DatabaseInserction.minimumOfExplosives();
                if (configs.Any(x => x.configName == "offsetborehole"))
                {
                    this.BoreholesOffsetInterval = (decimal)configs.First(x => x.configName == "offsetborehole").floatValue;
                }
                // The ideal burden and the tolerance entries must exist, because First() on a
                // missing name throws into the outer catch.
                idealBurden = (decimal)configs.Where(x => x.configName == "idealBurdenBorehole").First().floatValue;
                this.burdenTolerance = (decimal)configs.Where(x => x.configName == "toleranceBorehole").First().floatValue;

                // Both the point list and the normal list come from separate calls that build a
                // unit sphere at the origin, and the index list comes from GetIndex.
                var verticesAndIndices = ElementosClass.Sphere.GetSphere(Vector3.Zero, 1);
                SphereRadio1Points = verticesAndIndices;
                SphereRadio1NormalPoints = ElementosClass.Sphere.GetSphere(Vector3.Zero, 1);
                SphereIndex = ElementosClass.Sphere.GetIndex();
                updateAllCurrencies();

                webServices.updateCompatibility();

                this.updateTopographyRock();
                if (configs.Any(x => x.configName == "lineAspect"))
                {
                    // A stored 0 turns the line-aspect switch on, and any other value turns it
                    // off.
                    switchButtonLineAspect.Value = configs.First(x => x.configName == "lineAspect").intValue == 0;
                }
                // In imperial mode the charge and drilling inputs show one decimal, and the
                // isoline step and its label change together.
                if (!getConfiguration().IsMetric)
                {
                    integerInputBoosterLength.DisplayFormat = "0.0";
                    integerInputBoosterWidth.DisplayFormat = "0.0";
                    integerInputBoosterWeight.DisplayFormat = "0.0";
                    integerInputCartridgeLength.DisplayFormat = "0.0";
                    integerInputCartridgeDiameter.DisplayFormat = "0.0";
                    integerInputCartridgeWeight.DisplayFormat = "0.0";
                    drillingDiameter.DisplayFormat = "0.0";
                    textBoxItemInterval.Text = "100 yd";
                    myVibrationOptions.StepIsolines = 91; //100 yd
                    textBoxBrBurden.Text = "0.9 ms/ft";
                    textBoxBrSpacing.Text = "0.0 ms/ft";
                    this.label48.Text = "* The price of the detonating cord is applied per feet.";
                    this.label29.Text = "Price per feet";
                }

                // The print panels are first all expanded, then set to their final state: general
                // and plans open, options and save closed.
                expandablePanelPrintPlanGeneral.Expanded = true;
                expandablePanelPrintPlanOptions.Expanded = true;
                expandablePanelPrintPlans.Expanded = true;
                expandablePanelPrintPlanSave.Expanded = true;

                expandablePanelPrintPlanGeneral.Expanded = true;
                expandablePanelPrintPlanOptions.Expanded = false;
                expandablePanelPrintPlans.Expanded = true;
                expandablePanelPrintPlanSave.Expanded = false;
                // The step-by-step instruction dialog opens modally when showStepByStep is 0 or
                // missing, and loading waits until it is closed.
                if (configs.Any(x => x.configName == "showStepByStep"))
                {
                    if (configs.First(x => x.configName == "showStepByStep").intValue == 0)
                    {
                        var instructionsUseLaser = new InstructionsUseLaser(9);
                        instructionsUseLaser.ShowDialog(this);
                    }
                }

                else
                {
                    {
                        var instructionsUseLaser = new InstructionsUseLaser(9);
                        instructionsUseLaser.ShowDialog(this);
                    }
                }


                saveFileDialogSaveFile.Filter = "O-Jalnetra Files|*.opit";

                updateShareCode();

                // Unit labels for prices switch to pounds and feet in imperial mode.
                if (!getConfiguration().IsMetric)
                {
                    label20.Text = "Price (per Lb)";

                    label20.Text = "Price (per Lb)";
                    label29.Text = "Price per feet";

                }

                // High performance is on only for a nonzero stored value, and setHighPerformance
                // is called only in that case. Aggressive performance is read the same way, but
                // nothing here applies it.
                if (configs.Any(x => x.configName == "highPerformance"))
                {
                    HighPerformance = configs.First(x => x.configName == "highPerformance").intValue != 0;
                }
                else
                {
                    HighPerformance = false;
                }

                if (HighPerformance)
                {
                    setHighPerformance();
                }


                if (configs.Any(x => x.configName == "aggressivePerformance"))
                {
                    AggressivePerformance = configs.First(x => x.configName == "aggressivePerformance").intValue != 0;
                }
                else
                {
                    AggressivePerformance = false;
                }


                // Only logins with this domain can see the integration and equipment checkboxes.
                // Each box and its tab follow the stored flag when it exists, and a missing flag
                // leaves the tab as it was. For other logins, the equipment tab is hidden, and so
                // is the integration tab unless the company matches.
                if (Usuario.Login.ToLower().Contains("@o-jalnetra.example"))
                {
                    checkBox8.Visible = true; 

                    if (configs.Any(x => x.configName == "showintegrationstabs"))
                    {
                        var state = configs.First(x => x.configName == "showintegrationstabs").intValue == 1;
                        checkBox8.Checked = state;
                        SetIntegrationsTabVisibility(state);

                    }

                    checkBox10.Visible = true;
                    if (configs.Any(x => x.configName == "showepiroc"))
                    {
                        var state = configs.First(x => x.configName == "showepiroc").intValue == 1;
                        checkBox10.Checked = state;
                        SetGarvobexVisibility(state);
                    }

                }
                else
                {
                    checkBox8.Visible = false;
                    checkBox10.Visible = false;
                    SetGarvobexVisibility(false);
                    if (Usuario.Company.ToLower() != "telsaren")
                        SetIntegrationsTabVisibility(false);
                }



                // This login always gets both the integration and equipment tabs, whatever the
                // stored flags say, because this runs after the block above.
                if (Usuario.Login.ToLower().Contains("lead.engineer@o-jalnetra.example"))
                {
                    checkBox8.Visible = true;
                    SetIntegrationsTabVisibility(true);
                    SetGarvobexVisibility(true);
                }

                // Logins containing any of three domain strings see the ultra-design checkbox and
                // follow its stored flag. All other logins have that tab hidden.
                if (Usuario.Login.ToLower().Contains("@o-jalnetra.example") || Usuario.Login.ToLower().Contains("@galrevel") || Usuario.Login.ToLower().Contains("@telsaren"))
                {
                    checkBox9.Visible = true;

                    if (configs.Any(x => x.configName == "showultradesign"))
                    {
                        var state = configs.First(x => x.configName == "showultradesign").intValue == 1;
                        checkBox9.Checked = state;
                        SetUltraDesignVisibility(state);

                    }
                }
                else
                {
                    SetUltraDesignVisibility(false);
                }
                ribbonTabItemJalberen.Visible = false;
                checkBoxPrintDynamicPressure.Visible = false;

                // Admin visibility is applied last among the visibility passes.
                SetAdminVisibility();

                // A design passed on the command line opens once the window is ready.
                if (!string.IsNullOrEmpty(designToOpen))
                    openFileInitial(designToOpen);

            }
            catch (Exception ex)
            {
                // Shows the message and logs the error along with the current method and user. The
                // steps after the failing one are skipped.
                System.Windows.Forms.MessageBox.Show(ex.Message);
                Class.Error_Class.ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex, this.Usuario);
            }

            // Runs after both success and a handled error, so the temporary panel is disposed
            // whenever loading ends.
            tempPanel.Dispose();
        }
    }
}
