using System;
using System.Collections.Generic;
using System.Linq;

namespace WinFormsGraphicsDevice {
    /// <summary>
    /// Main of sharp plast.
    /// </summary>
    public partial class Main : DevComponents.DotNetBar.RibbonForm {
        /// <summary>
        /// Worker that makes the auto save.
        /// </summary>
        /// <param name="sender">Sender button</param>
        /// <param name="e">Args of the event</param>
        private void BackGroundWorkerAutoSave_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e) {
            // The whole autosave runs inside one catch that ignores every exception, so a failed
            // save leaves no trace for the user. The file name uses the current culture's
            // DateTime.ToString with '/' removed and ':' turned into '-', because Windows file
            // names cannot contain those characters. With a "dd/MM/yyyy HH:mm:ss" culture the name
            // becomes "AutoSave ddMMyyyy HH-mm-ss.opit". Two saves in the same second get the same
            // name, and FileMode.Create overwrites the earlier copy.
            try {
                //Obtém a data e o nome do docuento.
                string nameAutoSaveDocument = "AutoSave " + System.DateTime.Now.ToString().Replace("/", "").Replace(":", "-") + ".opit";

                //Obtém a pasta de salvamento do AutoSave
                string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "O-jalnetra");
                // CreateDirectory also creates the parent application folder when it is missing.
                if (!System.IO.Directory.Exists(System.IO.Path.Combine(path, "autosave"))) {
                    System.IO.Directory.CreateDirectory(System.IO.Path.Combine(path, "autosave"));
                }

                //Salva o arquivo no caminho especificado
                System.IO.FileStream fs = new System.IO.FileStream(System.IO.Path.Combine(path, "autosave", nameAutoSaveDocument), System.IO.FileMode.Create);
                Class.SaveFiles.saveFiles sFiles = new Class.SaveFiles.saveFiles(this, false);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter serializador = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                serializador.Serialize(fs, sFiles);
                // The stream must be closed before the folder is listed and pruned below. If
                // Serialize throws, control jumps straight to the catch, so this run neither
                // prunes nor records the document.
                fs.Close();

                //Deleta o arquivo mais antigo após 10 arquivos salvos.
                System.IO.DirectoryInfo d = new System.IO.DirectoryInfo(System.IO.Path.Combine(path, "autosave"));
                // GetFiles returns every file in the folder, not only .opit files. Any file placed
                // here counts toward the limit of ten and can be pruned.
                System.IO.FileInfo[] Files = d.GetFiles();
                // Only the ten newest copies by CreationTime are kept. For example, with 13 files
                // the loop runs three times and each pass deletes the oldest remaining file.
                if (Files.Count() > 10) {
                    Files = Files.OrderBy(x => x.CreationTime).ToArray();
                    while (Files.Count() > 10) {
                        System.IO.File.Delete(Files.First().FullName);
                        // The folder is listed again after each delete, so the count reflects the
                        // disk. If a delete throws, the outer catch ends the whole run, and the
                        // database entry and cleanup below are skipped.
                        Files = d.GetFiles().OrderBy(x => x.CreationTime).ToArray();
                    }
                }

                //Cria o elemento para salvar no banco de dados
                Class.Database.DatabaseInserction.tryInsertRecentDocument(
                    new Class.General_Class.RecentDocuments {
                        fileAddress = System.IO.Path.Combine(path, "autosave", nameAutoSaveDocument),
                        fileName = System.IO.Path.GetFileNameWithoutExtension(System.IO.Path.Combine(path, "autosave", nameAutoSaveDocument)),
                        fileDate = string.Format("{0:dd/MM/yyyy}", System.DateTime.Now),
                        fileHour = string.Format("{0:HH:mm}", System.DateTime.Now)
                    }, this);

                // Caso algum registro seja excluido manualmente, exluir do autosave
                Files = d.GetFiles();
                // The recent-documents list is the reference here. Any file in the folder whose
                // full path is not recorded there is deleted, even one the pruning above kept. The
                // new save was inserted just before, so it survives only if that insert recorded
                // exactly this path.
                List<Class.General_Class.RecentDocuments> documentsInAutoSave = Class.Database.DatabaseExtraction.getAllRecentDocuments();
                List<int> ExcludeFiles = new List<int>();
                // Walking backwards fills ExcludeFiles with indices from highest to lowest. Any is
                // evaluated for every file, so the cost grows with files times records.
                for (int i = Files.Count() - 1; i >= 0; i--) {
                    // This is an exact, case-sensitive match against FileInfo.FullName. The paths
                    // above are built with Path.Combine, so the recorded address of a save made
                    // here has the system's own separator and matches; a stored path that differs
                    // only in letter case or separator style counts as missing, and that file is
                    // deleted.
                    if (!documentsInAutoSave.Any(x => x.fileAddress == Files[i].FullName)) {
                        ExcludeFiles.Add(i);
                    }
                }
                for (int i = 0; i < ExcludeFiles.Count; i++) {
                    // The indices point into the snapshot taken just before the loop above.
                    // Deleting a file does not shift them, so the order of deletion does not
                    // matter.
                    System.IO.File.Delete(Files[ExcludeFiles[i]].FullName);
                }
            } catch(Exception) {
                // Catched
            }
        }

        /// <summary>
        /// When change the auto save time.
        /// </summary>
        /// <param name="sender">Sender trackbar.</param>
        /// <param name="e">Args of the event.</param>
        private void integerInputAutoSave_ValueChanged(object sender, System.EventArgs e) {
            try {
                // The input is in minutes and the timer takes milliseconds. For example, 5 becomes
                // 300000. The product is int arithmetic: above 35791 minutes it passes
                // int.MaxValue (2147483647) and wraps. If the timer rejects the value, the catch
                // also skips the database update below.
                this.timerAutoSave.Interval = 60000 * this.integerInputAutoSave.Value;
                // The stored value is the interval in milliseconds, not the minutes shown in the
                // input.
                Class.Database.DatabaseUpdate.updateConfiguration("autoSaveInterval", 60000 * integerInputAutoSave.Value, "", 0);
            } catch {
                //Catched
            }
        }

        /// <summary>
        /// When the user click edit spacing and burden.
        /// </summary>
        /// <param name="sender">Sender of the button.</param>
        /// <param name="e">Args of the event.</param>
        private void buttonEditTheoreticalBurdenSpacing_Click(object sender, System.EventArgs e) {
            Controles.PatternAndLineControl.EditTheoreticalBurdenSpacing form = new Controles.PatternAndLineControl.EditTheoreticalBurdenSpacing(this);
            form.ShowDialog();
            // This runs after the dialog closes, so it reflects the edits made there. The warning
            // shows only when the volume method is Theoretical, the typed-in theoretical volume is
            // in use, and that volume is below 0.01.
            labelAttentionVolume.Visible = getConfiguration().VolumeMet == Class.General_Class.Configuration.volumeMethod.Theoretical ? getConfiguration().UseVolumeTheoreticalyInputed ? getConfiguration().VolumeTheoreticalyInputed < 0.01 ? true : false : false : false;
        }

        /// <summary>
        /// When the user click in button add picture.
        /// </summary>
        /// <param name="sender">Button add picture.</param>
        /// <param name="e">Event argmentes.</param>
        private void buttonAddPic_Click(object sender, System.EventArgs e) {
            try {
                // Cria um novo form para permitir selecionar o tipo de relatório que será criado 
                Controles.PicturesToReport createPptx = new Controles.PicturesToReport(this);
                // Exibe o menu de seleção
                createPptx.ShowDialog(this);
            } catch { }
        }

        /// <summary>
        /// Public to user see if you want to see list of autosave.
        /// </summary>
        /// <returns>State of button.</returns>
        public bool showAutoSaveRecente() {
            return this.switchButtonAutosaveRecent.Value;
        }

        /// <summary>
        /// Event when user change value of auto save.
        /// </summary>
        /// <param name="sender">Sender button.</param>
        /// <param name="e">Event args.</param>
        private void switchButtonAutosaveRecent_ValueChanged(object sender, System.EventArgs e) {
            Class.General_Class.RecentDocuments.mountRecentDocuments(this);
        }
        #region Phase project

        /// <summary>
        /// When the user click in refresh random spacing.
        /// </summary>
        /// <param name="sender">Sender button</param>
        /// <param name="e">Events args</param>
        private void buttonItemRefreshSpacing_Click(object sender, System.EventArgs e) {
            try {
                for (int i = 0; i < getTerrain().BoreholesList.Count; i++) {
                    Class.Elements_Class.Borehole.Borehole b = getTerrain().BoreholesList[i];
                    // Only holes that have the flag set are recalculated. The flag is cleared
                    // before the call, so the recalculation runs with it already off. If any hole
                    // throws, the loop stops and the holes before it stay changed.
                    if (b.UseSpacingVectorPostion) {
                        b.UseSpacingVectorPostion = false;
                        b.calculateBurdenAndSpacing();
                    }
                }
            } catch {
                //Catched
            }
        }

        /// <summary>
        /// When the user click in refresh random burden.
        /// </summary>
        /// <param name="sender">Sender button</param>
        /// <param name="e">Events args</param>
        private void buttonItemRefreshBurden_Click(object sender, System.EventArgs e) {
            try {
                for (int i = 0; i < getTerrain().BoreholesList.Count; i++) {
                    Class.Elements_Class.Borehole.Borehole b = getTerrain().BoreholesList[i];
                    // Only holes that have the flag set are recalculated. The flag is cleared
                    // before the call, so the recalculation runs with it already off. If any hole
                    // throws, the loop stops and the holes before it stay changed.
                    if (b.UseBurdenVectorPosition) {
                        b.UseBurdenVectorPosition = false;
                        b.calculateBurdenAndSpacing();
                    }
                }
            } catch {
                //Catched
            }
        }


        /// <summary>
        /// When the user click in check minimmum burden.
        /// </summary>
        /// <param name="sender">Sender button.</param>
        /// <param name="e">Events args.</param>
        private void buttonItemCheckMinimumBurden_Click(object sender, System.EventArgs e) {
            try {
                // OrderBy(...).First() below throws on an empty list, so an empty terrain must
                // return before it.
                if (this.Terrain.BoreholesList.Count == 0) {
                    return;
                }
                // Checked is cleared first, so the raised click always starts from the unchecked
                // state.
                buttonItemEditBurden.Checked = false;
                this.buttonItemEditBurden.RaiseClick();

                // OrderBy is stable, so when burdens are equal the earliest hole in the list is
                // chosen.
                Class.Elements_Class.Borehole.Borehole less = getTerrain().BoreholesList.OrderBy(x => x.Burden).First();
                less.Selected = true;
                this.xnaControl1.MouseEvents.animateCam(less.Position, 10);
            } catch {
                //Catched
            }
        }

        /// <summary>
        /// When the user click check minimum spacing.
        /// </summary>
        /// <param name="sender">Sender button</param>
        /// <param name="e">Events args</param>
        private void buttonItemCheckMinimumSpacing_Click(object sender, System.EventArgs e) {
            // OrderBy(...).First() below throws on an empty list, so this check is needed.
            if (this.Terrain.BoreholesList.Count == 0) {
                return;
            }
            // Checked is cleared first, so the raised click always starts from the unchecked
            // state.
            buttonItemEditSpacing.Checked = false;
            this.buttonItemEditSpacing.RaiseClick();
            Class.Elements_Class.Borehole.Borehole less = getTerrain().BoreholesList.OrderBy(x => x.Spacing).First();
            less.Selected = true;
            this.xnaControl1.MouseEvents.animateCam(less.Position, 10);
        }

        /// <summary>
        /// When the user need import CSV file of crestToe.
        /// </summary>
        /// <param name="sender">Sender button</param>
        /// <param name="e">Argmts of the button.</param>
        private void buttonItemImportCrestToe_Click(object sender, System.EventArgs e) {
            try {
                Controles.ImportAndExport.ImportCrestToe importCrestToe = new Controles.ImportAndExport.ImportCrestToe(this);
                importCrestToe.ShowDialog(this);
            } catch {
                //Catched
            }
        }

        /// <summary>
        /// When user click in export crest and toe to dxf file..
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Args of the event.</param>
        private void buttonItemExportCrestToeDXF_Click(object sender, System.EventArgs e) {
            try {
                string mensageRetur = Class.General_Class.FileOperations.ExportCrestToeDXF(this);
                DevComponents.DotNetBar.ToastNotification.Show(this, mensageRetur, null, 3000, DevComponents.DotNetBar.eToastGlowColor.Blue);
            } catch(Exception) {
                // Catched
            }
        }

        /// <summary>
        /// When user import a csv layer with gps points.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Args of the event.</param>
        private void buttonItemImportGeometricPoint_Click(object sender, System.EventArgs e) {
            try {
                Controles.ImportAndExport.ImportMarkers im = new Controles.ImportAndExport.ImportMarkers(this);
                im.ShowDialog(this);
            } catch {
                // Catched
            }
        }
        /// <summary>
        /// When the user change theazimute for show in print config
        /// </summary>
        /// <param name="sender">Sender button.</param>
        /// <param name="e">Event args.</param>
        private void integerInputPrintAzimuthSelection_ValueChanged(object sender, System.EventArgs e) {
            try {
                preparePreview();
            } catch {
            }
        }

        #endregion
        #region red

        /// <summary>
        /// Show relief color.
        /// </summary>
        /// <param name="sender">Check box.</param>
        /// <param name="e">Click</param>
        private void buttonItemReliefIsoline_CheckedChanged(object sender, System.EventArgs e) {
            try {
                if (this.buttonItemReliefIsoline.Checked) {
                    // Only holes that are not Ghost and have a detonation time of zero or more
                    // count. The limit is strictly greater than 150, so 150 holes still pass. The
                    // early return leaves the button checked and ShowVelocityByIsoline unchanged.
                    // The new TopMost form, used only as the owner, keeps the message above other
                    // windows.
                    if (this.getTerrain().BoreholesList.Where(x => x.Type != Class.Elements_Class.Borehole.Borehole.typeOfBorehole.Ghost && x.DetonatingTime >= 0).OrderBy(x => x.DetonatingTime).ToList().Count() > 150 && getConfiguration().ForceReliefTool == false) {
                        System.Windows.Forms.MessageBox.Show(new System.Windows.Forms.Form() { TopMost = true }, "You have more than 150 boreholes, this calculation could generate some delay.\nIf you want use it anyway, please go to options and check the option 'Force relief tool'", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                // Calculate runs both when the view is turned on and when it is turned off.
                if (getTerrain().MapColorsDetonatingTimeByIsoline != null) {
                    getTerrain().MapColorsDetonatingTimeByIsoline.Calculate();
                }
                Configuration.ShowVelocityByIsoline = this.buttonItemReliefIsoline.Checked;
                if (this.buttonItemReliefIsoline.Checked == false) {
                    getLabelInfo().Text = "Info:";
                    // Only the first open legend is closed. The break also stops the loop before
                    // the shrinking OpenForms collection shifts the index.
                    for (int i = 0; i < System.Windows.Forms.Application.OpenForms.Count; i++) {
                        if (System.Windows.Forms.Application.OpenForms[i].GetType() == typeof(Controles.LegendRelief)) {
                            ((Controles.LegendRelief)System.Windows.Forms.Application.OpenForms[i]).Close();
                            break;
                        }
                    }
                } else {
                    // Isolines are built only when none exist. Changing IsolineInterval does not
                    // rebuild a set that is already there.
                    if (this.Terrain.Isolines.Count == 0) {
                        Class.General_Class.Isolines.prepareIsolinesDetonatingTime(this, this.IsolineInterval);
                    }
                    // Each time the view is switched on, a new legend window is created.
                    Controles.LegendRelief legend = new Controles.LegendRelief(this);
                    legend.Show();
                    legend.Owner = this;
                }
            } catch {
                //Catched
            }
        }

        /// <summary>
        /// Edit the color of the isoline.
        /// </summary>
        /// <param name="sender">Sender button.</param>
        /// <param name="e">Event args.</param>
        private void buttonItemEditColorRelief_Click(object sender, System.EventArgs e) {
            try {
                Controles.ReliefToolEdition relief = new Controles.ReliefToolEdition(this);
                relief.ShowDialog(this);
            } catch {
                //Catched
            }
        }

        /// <summary>
        /// Close all relief legend.
        /// </summary>
        public void closeRelief() {
            // Both relief buttons and both relief flags are cleared together, so neither relief
            // view stays active.
            this.buttonItemReliefContourIsoline.Checked = false;
            this.buttonItemReliefIsoline.Checked = false;
            Configuration.ShowReliefIsoline = false;
            Configuration.ShowReliefIsoline2 = false;
        }
        #endregion
        #region Modelagem 3D

        /// <summary>
        /// When the user click in edit the crest and toe altitud.
        /// </summary>
        /// <param name="sender">Sender button</param>
        /// <param name="e">Args of the event.</param>
        private void buttonItemEditCrestAltitud_Click(object sender, System.EventArgs e) {
            Controles.UpdateCrestToe updateCrestToe = new Controles.UpdateCrestToe(this);
            updateCrestToe.ShowDialog(this);
            updateCrestToe.Owner = this;
        }

        /// <summary>
        /// Public function every time you need if the buttonItem to fix the toe hole is checked
        /// </summary>
        /// <returns>Checked or not</returns>
        public bool deletePointsTerrain() {
            return this.buttonItemUpdatePosition.Checked;
        }

        /// <summary>
        /// When the user click in edit the new altitud.
        /// </summary>
        /// <param name="sender">Sender button</param>
        /// <param name="e">Args of the event.</param>
        private void buttonItemUpdatePosition_Click(object sender, System.EventArgs e) {
            new Controles.ImportAndExport.ImportBoreholeNewAltitud(this) { Owner = this }.ShowDialog();
        }


        /// <summary>
        /// When the user click in change the general altitud.
        /// </summary>
        /// <param name="sender">Sender button</param>
        /// <param name="e">Events args</param>
        private void buttonItemChangeGeneralAltitud_Click(object sender, System.EventArgs e) {
            try {
                new Controles.ChangeGeneralAltitude(this) { TopMost = true }.ShowDialog();
            } catch {
                //Catched
            }
        }


        /// <summary>
        /// When the user want change off the botao for move the toe .
        /// </summary>
        /// <param name="sender">Sender button</param>
        /// <param name="e">Events args</param>
        private void buttonItemMoveHoleFixedToe_Click(object sender, System.EventArgs e) {
            DevComponents.DotNetBar.ButtonItem botao = (DevComponents.DotNetBar.ButtonItem)sender;
            this.enableDesableButtons(botao);
        }

        #endregion
        #region Otimização


        /// <summary>
        /// Opens the dialog box for Size the borders of the partitioned areas.
        /// </summary>
        /// <param name="sender">Sender button</param>
        /// <param name="e">Args of the event.</param>
        private void buttonItemEliminateTriangles_Click(object sender, System.EventArgs e) {
            try {
                // A single hole from an IRedes file blocks the whole operation.
                if (getTerrain().BoreholesList.Any(x => x.IRedesType != MWD_api.Model.PlanOrQual.None)) {
                    ShowMessageForUser("You can't do this operations using holes from IRedes file.");
                    return;
                }
                this.EliminateTriangles = new Controles.EliminateTriangles(this);
                this.EliminateTriangles.Show();
                EliminateTriangles.Owner = this;
            } catch {
                //Catch Exception
            }
        }

        /// <summary>
        /// When user click in the terrain colors.
        /// </summary>
        /// <param name="sender">Sender button</param>
        /// <param name="e">Args of the event.</param>
        private void buttonItemTerrainColor_CheckedChanged(object sender, System.EventArgs e) {
            if (buttonItemTerrainColor.Checked) {
                getConfiguration().setStatusTerrain(Class.General_Class.Configuration.StatusTerrain.TerrainDistanceToHoles);
            } else {
                getConfiguration().setStatusTerrain(Class.General_Class.Configuration.StatusTerrain.FreeCam);
            }
        }

        /// <summary>
        /// Public to uncheck the botao of the terrain with colors near holes.
        /// </summary>
        public void uncheckButtonTerrainColorNearHoles(){
            this.buttonItemTerrainColor.Checked = false;
        }
        #endregion
        #region Import Layer from Laser
        /// <summary>
        /// Show import the terrain from file laser.
        /// </summary>
        /// <param name="sender">Sender button</param>
        /// <param name="e">Event of the args.</param>
        private void buttonItemImportLayerFromLaser_Click(object sender, System.EventArgs e) {
            try {
                Controles.Import.ImportTerrainLaser laser = new Controles.Import.ImportTerrainLaser(this, true);
                laser.ShowDialog(this);
            } catch {

            }
        }
        #endregion
        #region Safety ZONE
        /// <summary>
        /// Export a new file with Exclusion Zone.
        /// </summary>
        /// <param name="sender">Sender button</param>
        /// <param name="e">Event of the args.</param>
        private void buttonItemExportSafetyZoneDavey_Click(object sender, System.EventArgs e) {
            try {
                Controles.SafetyZone safety = new Controles.SafetyZone(this);
                safety.ShowDialog(this);
            } catch {

            }
        }
        #endregion

        #region relief
        private void buttonItemReliefContourIsoline_Click(object sender, System.EventArgs e) {
            try {
                // HeatMap is cleared on every click, whether the view is being turned on or off.
                this.HeatMap = null;
                // The two relief views are exclusive. Turning the contour view on clears
                // ShowReliefIsoline.
                Configuration.ShowReliefIsoline2 = this.buttonItemReliefContourIsoline.Checked;
                if (this.buttonItemReliefContourIsoline.Checked) {
                    Configuration.ShowReliefIsoline = false;
                    if (this.Terrain.Isolines.Count == 0) {
                        Class.General_Class.Isolines.prepareIsolinesDetonatingTime(this, this.IsolineInterval);
                    }
                }
            } catch {
                //Catched
            }
        }
        #endregion

        /// <summary>
        /// When the user click in electronic tool on click.
        /// </summary>
        /// <param name="sender">Event</param>
        /// <param name="e">Event args</param>
        private void buttonItemTimeToolByClick_Click(object sender, System.EventArgs e) {
            try {
                // The undo state is saved before the tool window opens, so the layout from before
                // any timing edits can be restored.
                this.undoRedoClass.save();
                this.ElectronicToolByClick = new Controles.ElectronicToolByClick(this);
                this.ElectronicToolByClick.TopMost = true;
                this.ElectronicToolByClick.Show(this);
            } catch {
                // Catched
            }
        }
        /// <summary>
        /// When the user click in the button of the help to show the shortcuts.
        /// </summary>
        /// <param name="sender">Sender button</param>
        /// <param name="e">Event args</param>
        private void buttonItem64_Click(object sender, System.EventArgs e) {
            try {
                // Any open shortcuts window is closed first, so only one is shown at a time.
                for (int i = 0; i < System.Windows.Forms.Application.OpenForms.Count; i++) {
                    if (System.Windows.Forms.Application.OpenForms[i].GetType() == typeof(Controles.ToolBox.Shortcuts)) {
                        ((Controles.ToolBox.Shortcuts)System.Windows.Forms.Application.OpenForms[i]).Close();
                        break;
                    }
                }
                Controles.ToolBox.Shortcuts shortcuts = new Controles.ToolBox.Shortcuts();
                shortcuts.Show(this);
                shortcuts.Owner = this;
            } catch {
                //Catched
            }

        }
        #region ImportPolygon
        /// <summary>
        /// Import line draw.
        /// </summary>
        /// <param name="sender">Sender button.</param>
        /// <param name="e">Event args.</param>
        private void buttonItemImportLine_Click(object sender, System.EventArgs e) {
            Controles.ImportAndExport.ImportLine importLine = new Controles.ImportAndExport.ImportLine(this);
            importLine.ShowDialog(this);
        }

        /// <summary>
        /// Offset lines
        /// </summary>
        /// <param name="sender">Sender button.</param>
        /// <param name="e">Event args.</param>
        private void buttonItemDuplicateLines_Click(object sender, System.EventArgs e) {
            try {
                // Any open window of this kind is closed first, and the view is switched to 2D
                // before the new window opens.
                for (int i = 0; i < System.Windows.Forms.Application.OpenForms.Count; i++) {
                    if (System.Windows.Forms.Application.OpenForms[i].GetType() == typeof(Controles.DuplicateLines)) {
                        ((Controles.DuplicateLines)System.Windows.Forms.Application.OpenForms[i]).Close();
                        break;
                    }
                }
                this.set2DOr3D(Class.General_Class.Configuration.Vision2D3D.Vision2D);
                this.DuplicateLines = new Controles.DuplicateLines(this);
                this.DuplicateLines.Show(this);
                duplicateLines.Owner = this;
            } catch {
                //Catched
            }
        }

        private void buttonItemOffsetPolygon_Click(object sender, System.EventArgs e) {
            try {
                // Any open window of this kind is closed first, and the view is switched to 2D
                // before the new window opens.
                for (int i = 0; i < System.Windows.Forms.Application.OpenForms.Count; i++) {
                    if (System.Windows.Forms.Application.OpenForms[i].GetType() == typeof(Controles.DuplicatePolygon)) {
                        ((Controles.DuplicatePolygon)System.Windows.Forms.Application.OpenForms[i]).Close();
                        break;
                    }
                }
                this.set2DOr3D(Class.General_Class.Configuration.Vision2D3D.Vision2D);
                this.DuplicatePolygon = new Controles.DuplicatePolygon(this);
                this.DuplicatePolygon.Show(this);
                DuplicatePolygon.Owner = this;
            } catch {
                //Catched
            }
        }

        /// <summary>
        /// Event of the export lines to a dxf file.
        /// </summary>
        /// <param name="sender">Sender of the button.</param>
        /// <param name="e">Args of the event.</param>
        private void buttonItemExportLinesDXF_Click(object sender, System.EventArgs e) {
            try {
                string mensageRetur = Class.General_Class.FileOperations.ExportLinesDXF(this);
                DevComponents.DotNetBar.ToastNotification.Show(this, mensageRetur, null, 3000, DevComponents.DotNetBar.eToastGlowColor.Blue);
            } catch(Exception) {
                // Catched
            }
        }

        /// <summary>
        /// Event of the export polygon to a dxf file.
        /// </summary>
        /// <param name="sender">Sender of the button.</param>
        /// <param name="e">Args of the event.</param>
        private void buttonItem73_Click(object sender, System.EventArgs e) {
            try {
                string mensageRetur = Class.General_Class.FileOperations.ExportPolygonDXF(this);
                DevComponents.DotNetBar.ToastNotification.Show(this, mensageRetur, null, 3000, DevComponents.DotNetBar.eToastGlowColor.Blue);
            } catch(Exception) {
                // Catched
            }
        }
        #endregion
        #region hoyle

        /// <summary>
        /// When user click in the button draw line aspect.
        /// </summary>
        /// <param name="sender">Event</param>
        /// <param name="e">Event argms</param>
        private void switchButtonLineAspect_ValueChanged(object sender, System.EventArgs e) {
            try {
                // The stored flag is the inverse of the switch. It is written to the database as 1
                // or 0.
                Configuration.LineAspect = !this.switchButtonLineAspect.Value;
                Class.Database.DatabaseUpdate.updateConfiguration("lineAspect", this.Configuration.LineAspect == true ? 1 : 0, "", 0);
            } catch {
                //Catched
            }
        }
        #endregion

        /// <summary>
        /// When the user click in select electronic.
        /// </summary>
        /// <param name="sender">Sender button</param>
        /// <param name="e">Events args</param>
        private void buttonItemSelectElectronic_Click(object sender, System.EventArgs e) {
            DevComponents.DotNetBar.ButtonItem botao = (DevComponents.DotNetBar.ButtonItem)sender;
            this.enableDesableButtons(botao);
        }
    }
}
