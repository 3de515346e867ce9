/*
 * Opens saved project files, links out from the Help buttons, requests credentials in the
 * background and drives the Print tab. Opening is deferred: openFileInitial stores a path and
 * enables timerOpenFile, and its tick offers to save pending changes, deserializes a saveFiles
 * object with BinaryFormatter and SaveFilesBinder, rebuilds the triangulation and drag-flow lists
 * from it and records the file among recent documents. The Print tab turns its controls into
 * createPDF.printOptions through getPrintOptions. Both buttonPrint_Click, which builds the final
 * PDF, and render, which draws the preview, pass these options to createPDF.generatePDF.
 * preparePreview sets paper size and orientation and hooks render as the preview's RenderEvent.
 * fillBlastsFromServer binds a WebBlast list to a grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Microsoft.Xna.Framework;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Controles.ToolBox;
using WinFormsGraphicsDevice.Class;
using Calvobex.GoogleMap;
using Calvobex.GoogleMap.WinForms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using Microsoft.Xna.Framework.Graphics;
using DevComponents.DotNetBar.Charts;
using Vector4 = Microsoft.Xna.Framework.Vector4;
using DevComponents.Editors;
using System.Net;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.Database;
using System.Runtime.Remoting.Contexts;
using System.Xml.Serialization;
using WinFormsGraphicsDevice.Controles.Help;
using valnofen;
using WinFormsGraphicsDevice.Class.Elements_Class;
using ClosedXML.Excel;
using System.Security.Policy;
using System.Net.Http;
using System.Security.Claims;
using Newtonsoft.Json;
using Color = System.Drawing.Color;

namespace WinFormsGraphicsDevice
{
    public partial class Main : DevComponents.DotNetBar.RibbonForm
    {


        #region Methods


        #region Button Arquivo

        #region Abrir Arquivo
        /// <summary>
        /// Abertura de um arquivo salvo
        /// </summary>
        private void timerOpenFile_Tick(object sender, EventArgs e)
        {
            // The timer is switched off first, so one enable produces exactly one load attempt.
            // canIBeDrawed stays false from here; this method restores it only on the not-found,
            // cancel and failure exits.
            timerOpenFile.Enabled = false;
            canIBeDrawed = false;
            if (!File.Exists(AddressFileToOpen))
            {
                ToastNotification.Show(this, "The file was not founded...", null, 3000, eToastGlowColor.Blue);
                canIBeDrawed = true;
                return;
            }

            try
            {
                // The save prompt appears only when the undo history has entries and
                // ControlQuestionAboutSave is true; an empty TitleFile selects the wording without
                // a file name. Yes saves, No goes on and drops the changes, and Cancel aborts
                // before the file is read.
                if (undoRedoClass.TerrainUndo1.Count > 0 && ControlQuestionAboutSave == true)
                {
                    if (TitleFile == "")
                    {
                        DialogResult resultSave = MessageBox.Show("Do you want to save your changes?", "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (resultSave == DialogResult.Yes)
                        {
                            save();
                        }
                        else if (resultSave == DialogResult.Cancel)
                        {
                            canIBeDrawed = true;
                            return;
                        }
                    }
                    else
                    {
                        DialogResult resultSave = MessageBox.Show("Do you want to save your changes to " + TitleFile + "?", "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (resultSave == DialogResult.Yes)
                        {
                            save();
                        }
                        else if (resultSave == DialogResult.Cancel)
                        {
                            canIBeDrawed = true;
                            return;
                        }
                    }

                }
                // Clearing mapImage means buttonCheckPicture_Click reports no picture until a new
                // one is taken for the opened project.
                mapImage = null;
                FileStream fs = new FileStream(AddressFileToOpen, FileMode.Open);
                saveFiles openedFile = null;

                // Construye un objeto  formateador binario
                BinaryFormatter formatter = new BinaryFormatter { Binder = new SaveFilesBinder() };
                // Deserializa el archivo indicado.
                openedFile = (saveFiles)formatter.Deserialize(fs);

                // The whole deserialized object is kept in SaveFilesOpenFile, besides the parts
                // copied into fields below.
                SaveFilesOpenFile = openedFile;

                // The bench backup comes from the file, but its colour and solid-triangulation
                // flag are overwritten with the current Configuration values.
                backupsForCutAndExpand = openedFile.BackupBench;
                //update backup color
                backupsForCutAndExpand.benchColor = Configuration.BenchBottomColor;
                backupsForCutAndExpand.benchSolidTriangulation = Configuration.BenchSolidTriangulation;

                // The drag-flow lists are emptied before triangulation starts and only replaced
                // with the file's lists afterwards, so during StartTriangulationFromFile they hold
                // nothing from the previous project.
                ListAuxDragFlow = new List<Controles.auxDragFlow>();
                ListAuxDragFlow2 = new List<Controles.auxDragFlow>();
                DragConnection.ListAuxDragFlow = new List<Controles.auxDragFlow>();

                // Files without an IndexTerrain use the overload that takes no terrain index; both
                // pass true for the two flags.
                if (openedFile.IndexTerrain == null)
                {
                    getTriangulationOperations().StartTriangulationFromFile(openedFile.ListVector3, openedFile.InitialValues, true, true);
                }
                else
                {
                    getTriangulationOperations().StartTriangulationFromFile(openedFile.ListVector3, openedFile.InitialValues, true, true, openedFile.IndexTerrain);
                }

                ListAuxDragFlow = openedFile.ListAuxDragFlow;
                ListAuxDragFlow2 = openedFile.ListAuxDragFlow2;

                if (DragConnection != null)
                    DragConnection.ListAuxDragFlow = ListAuxDragFlow;

                // The recent-document entry stores the path, the file name without extension, the
                // day/month/year and the 24-hour hour:minute of opening.
                DatabaseInserction.tryInsertRecentDocument(new RecentDocuments() { fileAddress = AddressFileToOpen, fileName = Path.GetFileNameWithoutExtension(AddressFileToOpen), fileDate = String.Format("{0:dd/MM/yyyy}", DateTime.Now), fileHour = String.Format("{0:HH:mm}", DateTime.Now) },this);
                fs.Close();
            }
            catch (Exception)
            {
                // Any failure, including a file that cannot be deserialized, ends here with a
                // toast and drawing re-enabled. Fields assigned before the failure keep their new
                // values.
                ToastNotification.Show(this, "The file cannot be opened...", null, 3000, eToastGlowColor.Blue);
                canIBeDrawed = true;
            }
        }

        //call when open the software for a double click to open a .opit
        public void openFileInitial(string address)
        {
            // The load itself happens on the next timerOpenFile tick, on the UI thread, not inside
            // this call.
            AddressFileToOpen = address;
            timerOpenFile.Enabled = true;
        }
        #endregion
        #region Save
        /// <summary>
        /// Event que cria um arquivo serializado com a informação da malha
        /// </summary>
        private void buttonItemSave_Click(object sender, EventArgs e)
        {
            save();
        }

        private void buttonItemOpenFilequeick_Click(object sender, EventArgs e)
        {
          
            openFileDialogOpenFile.FilterIndex = 0;
            // The ShowDialog result is not read here.
            openFileDialogOpenFile.ShowDialog();
        }

        private void buttonSaveAs_Click(object sender, EventArgs e)
        {
            // savingCopy is true only while the modal Save As dialog is open, so code that runs
            // during the dialog can tell a copy from a normal save.
            savingCopy = true;
            saveFileDialogSaveFile.ShowDialog();
            savingCopy = false;
        }
        #endregion

        #endregion

        #region Button Help
        /// <summary>
        /// Each help link opens a fixed address with the system's default handler through
        /// Process.Start. Any exception is swallowed, so a failure to launch does nothing visible.
        /// </summary>
        private void buttonItemHelpdesk_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("https://support.vendor.example/hc/en-us/requests/new?ticket_form_id=TICKET_FORM_ID");
            }
            catch { }
        }

        private void buttonItemHelp1_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("https://www.vendor.example/");
            }
            catch { }
        }
        private void buttonItemHelp2_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("https://www.vendor.example/contact-us");
            }
            catch { }
        }
        private void buttonItem76_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("https://form.jotform.com/vendor/customer-satisfaction-survey");
            }
            catch { }
        }

        private void buttonItem52_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("https://analytics.vendor.example/login.php");
            }
            catch { }
        }

        private void buttonItemLinkEco_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("https://vendor.example/products/eco");
            }
            catch { }
        }
        private void buttonItemHelp3_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("https://www.youtube.com/channel/CHANNEL_ID");
            }
            catch { }
        }
        private void buttonItemHelp4_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("https://www.facebook.com/VendorPage");
            }
            catch { }
        }

        private void buttonItemAskForHelp_Click(object sender, EventArgs e)
        {
            // An open AskForHelp window is closed first, so only the new instance, also kept in
            // askForHelp, exists afterwards; its Owner is set after Show.
            for (int i = 0; i < Application.OpenForms.Count; i++)
            {
                if (Application.OpenForms[i].GetType() == typeof(AskForHelp))
                {
                    ((AskForHelp)Application.OpenForms[i]).Close();
                    break;
                }
            }

            AskForHelp aux = new AskForHelp(this);
            askForHelp = aux;
            aux.Show();
            aux.Owner = this;
        }

        private void buttonItemGetManual_Click(object sender, EventArgs e)
        {
            try
            {
                // Without internet access, a toast is shown and the progress indicator is never
                // started; otherwise it starts spinning before WebServices.getManual is called.
                if (!generalFunctions.AccesoInternet())
                {
                    ToastNotification.Show(this, "You must have an internet connection", null, 3000, eToastGlowColor.Blue);
                    return;
                }
                circularProgressItem1.Visible = true;
                circularProgressItem1.IsRunning = true;
                WebServices.getManual();
            }
            catch { }
        }


        private void buttonItemHelpCredentials_Click(object sender, EventArgs e)
        {
            try
            {
                if (!generalFunctions.AccesoInternet())
                {
                    ToastNotification.Show(this, "You must have an internet connection", null, 3000, eToastGlowColor.Blue);
                    return;
                }
                // The request runs on a BackgroundWorker, so the UI does not block. DoWork stores
                // the reply in resultSendCredentials, and RunWorkerCompleted shows that field as a
                // toast on the thread that started the worker.
                BackgroundWorker backgroundSearchSendCredentials = new BackgroundWorker();
                backgroundSearchSendCredentials.DoWork += new DoWorkEventHandler(BackSendCredential_DoWork);
                backgroundSearchSendCredentials.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackSendCredential_RunWorkerCompleted);
                backgroundSearchSendCredentials.RunWorkerAsync();
            }
            catch { }
        }
        private void BackSendCredential_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ToastNotification.Show(this, resultSendCredentials, null, 3000, eToastGlowColor.Blue);
        }

        private void BackSendCredential_DoWork(object sender, DoWorkEventArgs e)
        {
            WebClient w = new WebClient();
            // The request address is the "serverAddress" configuration value plus a path and query
            // carrying Usuario.Login. First throws when that configuration row is missing.
            resultSendCredentials = w.DownloadString(new Uri(DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "//APIUsuarios.php?p=credentials&login=" + Usuario.Login));
        }

        #endregion

 

        #region Buttons Tab Print

        private void buttonCheckPicture_Click(object sender, EventArgs e)
        {
            try
            {
                if (mapImage == null)
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this, "You don't have any picture...", null, 3000, eToastGlowColor.Blue);
                    return;
                }

                seePicture aux = new seePicture(mapImage);
                aux.Owner = this;
                aux.ShowDialog();
            }
            catch { }
        }
        private void buttonPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // None of these 15 report options checked means nothing to print. Boxes outside
                // this list, such as the map or driller's report, do not count as an option here.
                if (checkBoxAccessoriesOrdering.Checked == false && checkBoxAngleAzimuth.Checked == false &&
                checkBoxBlastResume.Checked == false && checkBoxBoreholeInformation.Checked == false &&
                checkBoxChargeRuleDesign.Checked == false && checkBoxCommeents.Checked == false &&
                checkBoxContourLines.Checked == false && checkBoxCrestAndToe.Checked == false && checkBoxDrillingPlan.Checked==false && checkBoxChargePlan.Checked == false &&
                checkBoxExplosiveOrdering.Checked == false && checkBoxTieup.Checked == false && checkBoxPrintProfile.Checked == false && checkBoxPrintCost.Checked==false && checkBoxOffset.Checked==false)
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this, "Select a option...", null, 3000, eToastGlowColor.Blue);
                    return;
                }

                // When the only options chosen are among drilling, tie-up, offset and charge
                // plans, the terrain must have at least one hole. A mix with other options skips
                // this check.
                if (checkBoxAccessoriesOrdering.Checked == false && checkBoxAngleAzimuth.Checked == false &&
                checkBoxBlastResume.Checked == false && checkBoxBoreholeInformation.Checked == false &&
                checkBoxChargeRuleDesign.Checked == false && checkBoxCommeents.Checked == false &&
                checkBoxContourLines.Checked == false && checkBoxCrestAndToe.Checked == false &&
                checkBoxExplosiveOrdering.Checked == false && checkBoxPrintProfile.Checked == false && checkBoxPrintCost.Checked == false)
                {
                    if (checkBoxDrillingPlan.Checked == true || checkBoxTieup.Checked == true || checkBoxOffset.Checked == true || checkBoxChargePlan.Checked ==true)
                    {
                        if (Terrain.BoreholesList.Count == 0)
                        {
                            DevComponents.DotNetBar.ToastNotification.Show(this, "You dont't have holes...", null, 3000, eToastGlowColor.Blue);
                            return;
                        }
                    }
                }

                if (checkBoxAccessoriesOrdering.Checked == false && checkBoxAngleAzimuth.Checked == false &&
                checkBoxBlastResume.Checked == false && checkBoxBoreholeInformation.Checked == false &&
                checkBoxChargeRuleDesign.Checked == false && checkBoxCommeents.Checked == false &&
                checkBoxContourLines.Checked == false && checkBoxCrestAndToe.Checked == false &&
                checkBoxExplosiveOrdering.Checked == false && checkBoxOffset.Checked==false && checkBoxPrintProfile.Checked == true && checkBoxPrintCost.Checked == false)
                {
                    if (Terrain.BoreholesList.Any(x => x.LineNumber == 1 && x.ListPointsCB.Count() > 0) == false)
                    {
                        DevComponents.DotNetBar.ToastNotification.Show(this, "You dont't have holes with profile information...", null, 3000, eToastGlowColor.Blue);
                        return;
                    }
                }

                // Every hole's boretrack shape and critical burden are recalculated just before
                // generation, so the PDF uses current values.
                foreach (Borehole bore in Terrain.BoreholesList)
                {
                    bore.calculateBoretrackShape();
                    bore.calculateCriticalBurden();
                }

                // With the map option checked but no picture taken, printing stops with an
                // explanation instead of producing a report without the map.
                if (checkBoxPrintMap.Checked == true && MapImage == null)
                {
                    MessageBox.Show("You have 'map' option checked, but didn't take a picture.\nYou need uncheck it or go to 'map' tab and take one.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                createPDF pdfCreator = new createPDF();
                // The success toast appears only when generatePDF returns true. A false result or
                // an exception, which is swallowed, gives no message.
                if (pdfCreator.generatePDF(this, getPrintOptions()))
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this, "PDF created...", null, 3000, eToastGlowColor.Blue);
                }
            }
            catch { }
        }

        private void buttonItemPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Crush-and-crack results and detonating times are recalculated before the zone
                // list is rebuilt and the preview opens.
                CrushAndCrack classCrushCrack = new CrushAndCrack();
                classCrushCrack.calculateAll(this);
                updateHolesDetonatingTimeWithoutCharge();

                comboBoxExZonesToBePrinted.Items.Clear();
                // Index 0 is "ALL", and zone i of GeometricalZone sits at index i + 1;
                // getComboBoxExZonesToBePrinted returns this index as is.
                comboBoxExZonesToBePrinted.Items.Add("ALL");
                for (int i = 0; i < getTerrain().GeometricalZone.Count; i++)
                {
                    comboBoxExZonesToBePrinted.Items.Add(getTerrain().GeometricalZone[i].label);
                }
                comboBoxExZonesToBePrinted.SelectedIndex = 0;
                mountPathOrderString();
                // The preview button's handler is called directly with null arguments, so the same
                // Adobe and font checks apply here.
                buttonX4_Click(null, null);
            }
            catch { }
        }

        private void checkBoxExplosiveOrdering_CheckedChanged(object sender, EventArgs e)
        {
            CheckBoxX ctr = (CheckBoxX)sender;
            // The manual azimuth input is enabled only while best north is off. The preview is
            // rebuilt only for senders with a Tag, and only when the preview page is 8, 13, 14,
            // 15, 17 or 18.
            integerInputPrintAzimuthSelection.Enabled = !checkBoxUseBestNorth.Checked;
            List<int> listIndex = new List<int> { 8, 13, 14, 15, 17, 18 };
            if (ctr.Tag != null && listIndex.Contains(comboBoxPreviewOption.SelectedIndex))
                preparePreview();
        }

        private void comboBoxExZonesToBePrinted_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                preparePreview();
            }
            catch { }
        }

        /// <summary>
        /// Returns the zone combo index (0 for "ALL"), or 0 if reading it throws.
        /// </summary>
        public int getComboBoxExZonesToBePrinted()
        {
            try
            {
                return comboBoxExZonesToBePrinted.SelectedIndex;
            }
            catch
            {
                return 0;
            }
            
        }
          

        private void buttonPrinChargeRuleScheme_CheckedChanged(object sender, EventArgs e)
        {
            // Only preview page 4 is redrawn when this option changes.
            if (comboBoxPreviewOption.SelectedIndex == 4)
            {
                preparePreview();
            }
        }

        public void preparePreview()
        {
            // Paper indexes 0 to 4 map to A4, A3, A2, A1 and A0; any other index, including -1,
            // keeps A4.
            PdfSharp.PageSize temp = PdfSharp.PageSize.A4;

            switch (comboBoxTypeOfPaper.SelectedIndex)
            {
                case 0:
                    temp = PdfSharp.PageSize.A4;
                    break;
                case 1:
                    temp = PdfSharp.PageSize.A3;
                    break;
                case 2:
                    temp = PdfSharp.PageSize.A2;
                    break;
                case 3:
                    temp = PdfSharp.PageSize.A1;
                    break;
                case 4:
                    temp = PdfSharp.PageSize.A0;
                    break;
            }

            PdfSharp.Pdf.PdfPage paginaTeste = new PdfSharp.Pdf.PdfPage();

            // Preview pages 0 to 3, 6, 7, 9 and 10 are portrait and all others landscape; for
            // example, page 5 gets landscape.
            if (previewPage < 4 || previewPage == 6 || previewPage == 7 || previewPage == 9 || previewPage == 10)
            {
                paginaTeste.Orientation = PdfSharp.PageOrientation.Portrait;
            }
            else
            {
                paginaTeste.Orientation = PdfSharp.PageOrientation.Landscape;
            }

            paginaTeste.Size = temp;
            // The page's width and height are read after orientation and size are set, converted
            // to double and truncated to whole units for the preview.
            pagePreview.PageSizeF = new System.Drawing.Size((int)(double)paginaTeste.Width, (int)(double)paginaTeste.Height);
            // The render delegate is reassigned on every call, and Refresh makes the preview
            // control draw the page again.
            RenderEvent = new PdfSharp.Forms.PagePreview.RenderEvent(this.render);
            pagePreview.Refresh();
        }
        public void render(PdfSharp.Drawing.XGraphics gfx)
        {
            try
            {
                createPDF pdfCreator = new createPDF();
                // Draws only page previewPage onto the preview's graphics. Exceptions are
                // swallowed, so a failing page leaves the preview blank or partly drawn.
                pdfCreator.generatePDF(this, getPrintOptions(), gfx, previewPage,pagePreview);
            }
            catch { }
        }

        private void buttonX4_Click(object sender, EventArgs e)
        {
            try
            {
                // When isAdobeInstalled is false, PDFPreview.generatePDF writes a file and its
                // returned path is opened with the default application. An empty path or any
                // failure shows the install message instead.
                if (generalFunctions.isAdobeInstalled() == false)
                {
                    //Find the default application of pdf
                    try
                    {
                        string resultP = PDFPreview.generatePDF(this);
                        if (resultP != "")
                        {
                            try
                            {
                                System.Diagnostics.Process.Start(resultP);
                            }
                            catch
                            {

                                MessageBox.Show("You need to install Acrobat Reader to generate this report.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            }
                        }
                        else
                        {
                            MessageBox.Show("You need to install Acrobat Reader to generate this report.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    catch
                    {
                        MessageBox.Show("You need to install Acrobat Reader to generate this report.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    List<DatabaseDefaultConfiguration> allConfigurations = DatabaseExtraction.getAllConfigurations();

                    bool canContinue = false;
                    // With the language setting "zh-CN" and Arial Unicode missing, canContinue
                    // becomes true, which stops the preview from opening whether or not the user
                    // accepts the font install.
                    if (allConfigurations.Any(x => x.configName == "actualLanguage"))
                    {
                        if (allConfigurations.First(x => x.configName == "actualLanguage").stringValue == "zh-CN")
                        {
                            if (generalFunctions.verifyIfArialUnicodeIsInstalled() == false)
                            {
                                canContinue = true;
                                if (MessageBox.Show("Is necessary to install a new font. Do you accept it?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    generalFunctions.tryInstallArialUnicode();
                            }
                        }
                    }

                    if (!canContinue)
                    {
                        // An already open PDFPreview is closed first, so only one preview window
                        // exists at a time.
                        for (int i = 0; i < Application.OpenForms.Count; i++)
                        {
                            if (Application.OpenForms[i].GetType() == typeof(PDFPreview))
                            {
                                Application.OpenForms[i].Close();
                                break;
                            }
                        }

                        PDFPreview aux = new PDFPreview(this);
                        aux.Owner = this;
                        aux.Show(this);
                    }
                }
                
            }
            catch (Exception ex)
            {
                // Unlike the other handlers in this file, errors here are shown with their message
                // and stack trace instead of being swallowed.
                MessageBox.Show("Error\n" + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Takes a snapshot of the Print tab controls, read once per call by both the print and the
        /// preview paths.
        /// </summary>
        public createPDF.printOptions getPrintOptions()
        {
            bool havePrimer = false;
            // havePrimer is true when any hole has an electronic in-hole detonator.
            // printElectronicDifferences follows buttonItemDeckElectronicDown only in that case
            // and is false otherwise.
            if (Terrain.BoreholesList.Any(x => x.InholeDetonator != null))
            {
                if (Terrain.BoreholesList.Where(x => x.InholeDetonator != null).Any(x => x.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic))
                {
                    havePrimer = true;
                }
            }

            return new createPDF.printOptions
            {
                accessoriesOrdering = checkBoxAccessoriesOrdering.Checked,
                angleAzimuth = checkBoxAngleAzimuth.Checked,
                blastResume = checkBoxBlastResume.Checked,
                boreholeInformation = checkBoxBoreholeInformation.Checked,
                chargeRuleDesign = checkBoxChargeRuleDesign.Checked,
                comments = checkBoxCommeents.Checked,
                contourLines = checkBoxContourLines.Checked,
                crestAndToe = checkBoxCrestAndToe.Checked,
                drillingPlan = checkBoxDrillingPlan.Checked,
                explosiveOrdering = checkBoxExplosiveOrdering.Checked,
                sizeA4A3A2_Index_0_1_2 = comboBoxTypeOfPaper.SelectedIndex,
                sizeA4A3A2_Index_0_1_2Plan = comboBoxTypeOfPaperPlan.SelectedIndex,
                timeIsolines = checkBoxTimeIsolines.Checked,
                tieupPlan = checkBoxTieup.Checked,
                connectorLabel = checkBoxConnectorLabel.Checked,
                grid = checkBoxGrid.Checked,
                scale = checkBoxScale.Checked,
                gridIndex = comboBoxPrintGrid.SelectedIndex,
                useBestNorth = checkBoxUseBestNorth.Checked,
                printProfile = checkBoxPrintProfile.Checked,
                printCost = checkBoxPrintCost.Checked,
                printOffset = checkBoxOffset.Checked,
                printBoretrackLines = checkBoxPrintRows.Checked,
                printDetonatingTime = checkBoxShowDetTime.Checked,
                printUseLabel = checkBoxPrintUseLabel.Checked,
                printShowHoleId = checkBoxShowHoleId.Checked,
                drillingPlan4pages = drillingFourPages.Checked,
                offsetPlan4pages = offsetFourPages.Checked,
                tieupPlan4pages = tieupFourPages.Checked,
                drillingPlan2pages = drillingTwoPages.Checked,
                offsetPlan2pages = offsetTwoPages.Checked,
                tieupPlan2pages = tieupTwoPages.Checked,
                oneProfilePerPage = button1ProfilePerPage.Checked,
                boretrakRowOnlyReal = buttonShowOnlyRealBoretrakReport.Checked,
                fitBooster = checkBoxFitBooster.Checked,
                drawConnectionProfile = checkBoxConnectionProfile.Checked,
                extraDetsShowTime = checkBoxExtraDetonatorTime.Checked,

                printExtraDets = checkBoxListExtraDet.Checked,
                printDrillerReport = checkBoxDrillersReport.Checked,
                printDrillerReportOnlyDeviationInformation = buttonDrillerReportOnlyWithDeviationInformation.Checked,
                printMap =  checkBoxPrintMap.Checked,
                drawFragmentation = checkBoxPrintFragmentation.Checked,
                printChargeRuleScheme = buttonPrinChargeRuleScheme.Checked == true ? true : false,
                chargePlan2pages = ChargePlan2Pages.Checked,
                chargePlan4pages = chargePlan4Pages.Checked,
                printChargePlan = checkBoxChargePlan.Checked,
                printDrillersLog = checkBoxDrillersLog.Checked,
                printChargeLengthAndStemming = checkBoxShowStemmingOnCharge.Checked,
                printLegend = checkBoxPrintLegend.Checked,
                printComments = checkBoxPrintComments.Checked,
                printDrillPlanLength = checkBoxPrintDrillerLength.Checked,
                printAzimuthValue = integerInputPrintAzimuthSelection.Value,
                printElectronicPath = checkBoxPrintPath.Checked,
                printElectronicDifferences = havePrimer == true ? buttonItemDeckElectronicDown.Checked : false,
                picReport = Terrain.PicturesReport.Any(x => x.useIt()),
                printHistogram = checkBoxPrintHistogram.Checked,
                printIsolinesArrows = checkBoxPrintIsolineArrows.Checked,
                printDoubleTieup = checkBoxPrintDoubleTieUp.Checked,
                printPathLogger = checkBoxPrintPathLogger.Checked,
                printTheoreticalBench = checkBoxPrintTheoreticalBench.Checked,
                printZones = checkBoxPrintZones.Checked,
                printPoints = checkBoxPrintPoints.Checked,
                printDragConnection = checkBoxPrintDragConnection.Checked,
                printDragConnection2Pages = buttonDragConnection2Pages.Checked,
                printDragConnection4Pages = buttonDragConnection4Pages.Checked,
                printAngleHoleMaxMin = checkBoxPrintAngleMaxMin.Checked,
                printDynamicPressure = checkBoxPrintDynamicPressure.Checked

            };
        }
        #endregion

        private void comboBoxPrintGrid_SelectedIndexChanged(object sender, EventArgs e)   
        {
            ComboBoxEx ctrl = (ComboBoxEx)sender;
            // Grid changes redraw the preview only on preview pages 6, 7 and 8, but a change from
            // comboBoxTypeOfPaper always redraws, since paper size affects every page.
            if (comboBoxPreviewOption.SelectedIndex == 6 || comboBoxPreviewOption.SelectedIndex == 7 || comboBoxPreviewOption.SelectedIndex == 8 || ctrl.Name == "comboBoxTypeOfPaper")
            {
                preparePreview();
            }
        }

        private void comboBoxPreviewOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // previewPage is the combo index itself, so the page numbers tested in
                // preparePreview and the checkbox handlers are combo positions.
                previewPage = comboBoxPreviewOption.SelectedIndex;
                preparePreview();
            }
            catch { }
        }

        public void fillBlastsFromServer(List<WinFormsGraphicsDevice.Class.WebServices.WebBlast> webblasts, int selectedBlast = 0)
        {
            try
            {
                buttonXFilterCloudBlasts.Checked = false;
                // Clearing DataSource before rebinding makes the grid regenerate its columns for
                // the new list. Column "CreationData" is then formatted as day/month/year, and
                // columns 0 and 4 are hidden.
                dataGridViewAllBlasts.DataSource = null;
                dataGridViewAllBlasts.DataSource = webblasts;
                dataGridViewAllBlasts.Columns["CreationData"].DefaultCellStyle.Format = "dd/MM/yyyy";
                dataGridViewAllBlasts.Columns[0].Visible = false;
                dataGridViewAllBlasts.Columns[4].Visible = false;
                dataGridViewAllBlasts.ForeColor = Color.Black;

                // Row i is shaded from webblasts[i], light grey when Closed is 1 and white
                // otherwise, which relies on rows staying in list order.
                for (int i = 0; i < webblasts.Count; i++)
                {
                    if (webblasts[i].Closed == 1)
                    {
                        dataGridViewAllBlasts.Rows[i].DefaultCellStyle.BackColor = Color.LightGray;
                    }
                    else
                    {
                        dataGridViewAllBlasts.Rows[i].DefaultCellStyle.BackColor = Color.White;
                    }
                }

                if (dataGridViewAllBlasts.Rows.Count > 0)
                {
                    // Row 0 is deselected when another row is chosen, leaving only selectedBlast
                    // selected and scrolled into view. An out-of-range selectedBlast throws and is
                    // swallowed after the binding is done.
                    dataGridViewAllBlasts.Rows[selectedBlast].Selected = true;
                    if (selectedBlast != 0)
                        dataGridViewAllBlasts.Rows[0].Selected = false;
                    dataGridViewAllBlasts.FirstDisplayedScrollingRowIndex = selectedBlast;
                }
            }
            catch { }

        }

        #endregion
    }
}
