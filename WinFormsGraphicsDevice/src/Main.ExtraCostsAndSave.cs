/*
 * Handles the form's extra-cost grid, the tab that loads the price and property catalogues, and
 * saving, opening and external-editor round trips. Extra costs are edited in
 * dataGridViewExtraCosts, whose DataSource is a List<ExtraCosts>; handlers index that list with
 * the selected row index, write changes through DatabaseUpdate and recompute the "Total:" label
 * from the rows marked Use. Saving serializes a saveFiles snapshot of the form with
 * BinaryFormatter, either straight to AddressFileToOpen or through saveFileDialogSaveFile, whose
 * FileOk handler does the writing. Opening only stores the chosen path and enables timerOpenFile.
 * The several-holes button exports JSON, starts an external executable and reimports its result
 * when it exits.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.Utilities;

namespace WinFormsGraphicsDevice
{
    public partial class Main : DevComponents.DotNetBar.RibbonForm
    {
        #region dataGridViewExtraCosts
        /// <summary>
        /// Deletes the selected extra cost by the id in column 0 after a Yes/No confirmation that
        /// shows column 1. On success it reloads the grid from the database; errors, including an
        /// empty selection that makes SelectedRows[0] throw, are swallowed by the catch.
        /// </summary>
        private void buttonDeleteExtraCost_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridViewExtraCosts.SelectedRows[0].Index < 0)
                {
                    ToastNotification.Show(this, "Select a extra cost on the grid...");
                    return;
                }
                if (MessageBox.Show("Are you sure that you want to delete this element?\n" + dataGridViewExtraCosts[1, dataGridViewExtraCosts.SelectedRows[0].Index].Value.ToString(), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                string description = dataGridViewExtraCosts[0, dataGridViewExtraCosts.SelectedRows[0].Index].Value.ToString();
                // The column 0 value goes through a string into Convert.ToInt32, so a non-numeric
                // id throws and nothing is deleted.
                if (DatabaseUpdate.deleteExtraCost(Convert.ToInt32(dataGridViewExtraCosts[0, dataGridViewExtraCosts.SelectedRows[0].Index].Value.ToString())))
                {
                    fillDatagridExtraCost();
                    ToastNotification.Show(this, "Extra cost deleted...");
                }
                else
                {
                    ToastNotification.Show(this, "Extra cost was not deleted...");
                }
            }
            catch (Exception) { }
        }

        private void dataGridViewExtraCosts_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Fires as soon as a cell turns dirty, for example when a checkbox is clicked, before the
        /// grid has pushed the new value into the bound ExtraCosts object.
        /// </summary>
        private void dataGridViewExtraCosts_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridViewExtraCosts.IsCurrentCellDirty)
                {
                    // Committing here copies the edited value into the bound object at once, so
                    // the database update and the total below see it. Without this, they would
                    // read the value from before the edit.
                    dataGridViewExtraCosts.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    // The selected row index is used directly as the list index, so this relies on
                    // the grid rows keeping the same order as the DataSource list.
                    DatabaseUpdate.tryUpdateExtraCost(((List<ExtraCosts>)dataGridViewExtraCosts.DataSource)[dataGridViewExtraCosts.SelectedRows[0].Index]);
                    // Sums Total over the rows whose Use is true, and uses 0 when none are
                    // checked. Example: two checked rows with totals 10.5 and 4.25 give "Total:
                    // 14.75"; with no checked rows the label reads "Total: 0.00".
                    labelTotalExtraCost.Text = "Total: " + String.Format("{0:0.00}", (((List<ExtraCosts>)dataGridViewExtraCosts.DataSource).Where(x => x.Use).ToList().Count > 0) ? ((List<ExtraCosts>)dataGridViewExtraCosts.DataSource).Where(x => x.Use).ToList().Sum(x => x.Total) : 0);
                    // Reapplies two-decimal formatting to the fifth column of the edited row.
                    dataGridViewExtraCosts[4, dataGridViewExtraCosts.SelectedRows[0].Index].Style.Format = "0.00";
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Runs when the grid cannot convert or validate a typed value. The handler only shows a
        /// message; it leaves e.Cancel and e.ThrowException at their defaults.
        /// </summary>
        private void dataGridViewExtraCosts_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MessageBox.Show("Invalid value!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void dataGridViewExtraCosts_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Loads the id from column 0 of the entered row into the detail controls. The cast
                // needs the cell to hold a boxed int; any failure is swallowed.
                mountExtraCost((int)dataGridViewExtraCosts[0, e.RowIndex].Value);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Writes the description and unit price from the detail controls into a copy of the
        /// selected extra cost, saves it, then reloads the grid and reselects the row.
        /// </summary>
        private void buttonUpdateExtracost_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridViewExtraCosts.SelectedRows[0].Index < 0)
                {
                    ToastNotification.Show(this, "Select a extra cost on the grid...");
                    return;
                }
                ExtraCosts extraCostSelected = ((List<ExtraCosts>)dataGridViewExtraCosts.DataSource)[dataGridViewExtraCosts.SelectedRows[0].Index];
                // The name must keep at least 5 characters once spaces and apostrophes are
                // removed. Example: "a b c" becomes "abc", which has length 3 and is rejected.
                if (textBoxExtraCostDescription.Text.Replace(" ", "").Replace("'", "").Length < 5)
                {
                    ToastNotification.Show(this, "Invalid Name...");
                    return;
                }
                else if (((List<ExtraCosts>)dataGridViewExtraCosts.DataSource).Any(x => x != extraCostSelected && x.Description.ToLower() == textBoxExtraCostDescription.Text.Replace("'", "").ToLower()))
                {
                    ToastNotification.Show(this, "You are already using this name...");
                    return;
                }
                // The edit goes into a copy, so the object bound to the grid stays unchanged if
                // the database update fails.
                ExtraCosts otherExtraCost = extraCostSelected.getCopy();
                otherExtraCost.Description = textBoxExtraCostDescription.Text.Replace("'", "");
                otherExtraCost.Price = doubleInputExtraCostUnitPrice.Value;
                if (DatabaseUpdate.tryUpdateExtraCost(otherExtraCost))
                {
                    fillDatagridExtraCost();
                    // After the reload the previous selection is lost, so this finds the first row
                    // whose column 1 text matches the new description case-insensitively and
                    // selects it.
                    for (int i = 0; i < dataGridViewExtraCosts.Rows.Count; i++)
                    {
                        if (dataGridViewExtraCosts[1, i].Value.ToString().ToLower() == otherExtraCost.Description.ToLower())
                        {
                            dataGridViewExtraCosts.Rows[i].Selected = true;
                            break;
                        }
                    }
                    // Uses whichever row is selected at this point. If the loop matched nothing
                    // and no row is selected, the exception is caught and the success toast is not
                    // shown.
                    mountExtraCost(Convert.ToInt32(dataGridViewExtraCosts[0, dataGridViewExtraCosts.SelectedRows[0].Index].Value.ToString()));
                    ToastNotification.Show(this, "Extra cost updated...");
                }
                else
                {
                    ToastNotification.Show(this, "Extra cost was not updated...");
                }
            }
            catch (Exception) { }
        }
        #endregion

        #region event handler
        /// <summary>
        /// Closes the whole application.
        /// </summary>
        private void buttonItem66_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void superTabControl1_SelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            try
            {
                // Dispatches on the lowercased name of the newly selected tab. Any name other than
                // the two handled here does nothing.
                switch (superTabControl1.SelectedTab.Name.ToLower())
                {
                    // This tab reloads every catalogue grid from the database each time it is
                    // selected. Each grid is then reduced to its name and price columns, and its
                    // first row is loaded into the detail controls.
                    case "supertabitem2":
                        // When the configuration is not metric, each of these eight panels is
                        // converted to imperial display.
                        if (!getConfiguration().IsMetric)
                        {
                            metricAndImperial.changeToImperial(superTabControlPanel5, this);
                            metricAndImperial.changeToImperial(superTabControlPanel6, this);
                            metricAndImperial.changeToImperial(superTabControlPanel7, this);
                            metricAndImperial.changeToImperial(superTabControlPanel8, this);
                            metricAndImperial.changeToImperial(superTabControlPanel9, this);
                            metricAndImperial.changeToImperial(superTabControlPanel10, this);
                            metricAndImperial.changeToImperial(superTabControlPanel11, this);
                            metricAndImperial.changeToImperial(superTabControlPanel12, this);
                        }
                        List<Detonator> detonators = DatabaseExtraction.getDetonators();
                        dataGridViewDetonators.DataSource = detonators;
                        doubleInputElectronicPrice.Value = DatabaseExtraction.getElectronicPrice();
                        // Hides every detonator column except "name" and "price", and shows prices
                        // with two decimals.
                        for (int i = 0; i < dataGridViewDetonators.Columns.Count; i++)
                        {
                            if (dataGridViewDetonators.Columns[i].HeaderText.ToLower() != "name" && dataGridViewDetonators.Columns[i].HeaderText.ToLower() != "price")
                            {
                                dataGridViewDetonators.Columns[i].Visible = false;
                            }
                            if (dataGridViewDetonators.Columns[i].HeaderText.ToLower() == "price")
                            {
                                dataGridViewDetonators.Columns[i].DefaultCellStyle.Format = "0.00";
                            }
                        }
                        if (dataGridViewDetonators.Rows.Count > 0)
                        {
                            // Loads the first detonator into the detail view, keyed by the value
                            // in its seventh column.
                            mountDetonator(dataGridViewDetonators[6, 0].Value.ToString());
                        }

                        // Keeps only explosives whose type is booster.
                        List<Explosives> explosives = DatabaseExtraction.getExplosives().Where(x => x.TypeExplosive == Explosives.typeOfExplosive.booster).ToList();
                        dataGridViewBoosters.DataSource = explosives;
                        for (int i = 0; i < dataGridViewBoosters.Columns.Count; i++)
                        {
                            if (dataGridViewBoosters.Columns[i].HeaderText.ToLower() != "explosivename" && dataGridViewBoosters.Columns[i].HeaderText.ToLower() != "price")
                            {
                                dataGridViewBoosters.Columns[i].Visible = false;
                            }
                            if (dataGridViewBoosters.Columns[i].HeaderText.ToLower() == "price")
                            {
                                dataGridViewBoosters.Columns[i].DefaultCellStyle.Format = "0.00";
                            }

                        }
                        if (dataGridViewBoosters.Rows.Count > 0)
                        {
                            mountBooster(dataGridViewBoosters[2, 0].Value.ToString());
                        }

                        // Keeps bulk ANFO products but leaves out the one named exactly "DECK", a
                        // case-sensitive match.
                        explosives = DatabaseExtraction.getExplosives().Where(x => x.TypeExplosive == Explosives.typeOfExplosive.ANFO && x.ExplosiveName != "DECK").ToList();
                        for (int i = 0; i < explosives.Count; i++)
                        {
                            // Shows the price before the discount: Price / (1 - Descount/100),
                            // rounded to three decimals. Example: a price of 90 with Descount 10
                            // gives 90 / 0.9 = 100. A Descount of 100 divides by zero and gives
                            // Infinity for a double.
                            explosives[i].Price = Math.Round(explosives[i].Price / (1d - explosives[i].Descount / 100d), 3);
                            // For a non-metric configuration the price is then divided by
                            // kiloToLibra. This line reads the Configuration property, while the
                            // surrounding code calls getConfiguration().
                            explosives[i].Price = explosives[i].Price / (Configuration.IsMetric ? 1 : kiloToLibra);
                        }
                        dataGridViewBulk.DataSource = explosives;
                        for (int i = 0; i < dataGridViewBulk.Columns.Count; i++)
                        {
                            if (dataGridViewBulk.Columns[i].HeaderText.ToLower() != "explosivename" && dataGridViewBulk.Columns[i].HeaderText.ToLower() != "price")
                            {
                                dataGridViewBulk.Columns[i].Visible = false;
                            }
                            if (dataGridViewBulk.Columns[i].HeaderText.ToLower() == "price")
                            {
                                dataGridViewBulk.Columns[i].DefaultCellStyle.Format = "0.00";
                            }
                        }

                        if (dataGridViewBulk.Rows.Count > 0)
                        {
                            mountBulk(dataGridViewBulk[2, 0].Value.ToString());
                        }

                        // Loads cartridge explosives. For imperial their prices are divided by
                        // kiloToLibra, the same conversion that bulk products get, but without the
                        // discount adjustment.
                        explosives = DatabaseExtraction.getExplosives().Where(x => x.TypeExplosive == Explosives.typeOfExplosive.cartridge).ToList();
                        if (!getConfiguration().IsMetric)
                        {
                            explosives.ForEach(x =>
                            {
                                x.Price = x.Price / kiloToLibra;
                            });
                        }
                        dataGridViewCartridge.DataSource = explosives;
                        for (int i = 0; i < dataGridViewCartridge.Columns.Count; i++)
                        {
                            if (dataGridViewCartridge.Columns[i].HeaderText.ToLower() != "explosivename" && dataGridViewCartridge.Columns[i].HeaderText.ToLower() != "price")
                            {
                                dataGridViewCartridge.Columns[i].Visible = false;
                            }
                            if (dataGridViewCartridge.Columns[i].HeaderText.ToLower() == "price")
                            {
                                dataGridViewCartridge.Columns[i].DefaultCellStyle.Format = "0.00";
                            }
                        }
                        if (dataGridViewCartridge.Rows.Count > 0)
                        {
                            mountCartridge(dataGridViewCartridge[2, 0].Value.ToString());
                        }
                        // Rock properties show only the "rockname" column, and the first row's
                        // column 0 value selects which one is loaded into the detail controls.
                        List<RockProperties> rockProperties = DatabaseExtraction.getRockProperties(this);
                        dataGridViewRockProperties.DataSource = rockProperties;
                        for (int i = 0; i < dataGridViewRockProperties.Columns.Count; i++)
                        {
                            if (dataGridViewRockProperties.Columns[i].HeaderText.ToLower() != "rockname")
                            {
                                dataGridViewRockProperties.Columns[i].Visible = false;
                            }
                        }
                        if (dataGridViewRockProperties.Rows.Count > 0)
                        {
                            mountRockPropertie(dataGridViewRockProperties[0, 0].Value.ToString());
                        }
                        // For imperial, drilling prices are divided by meter2feet before binding.
                        // Only the "price" and "name" columns stay visible.
                        List<Drilling> drillings = DatabaseExtraction.getDrillingFromDB(this);
                        if (!getConfiguration().IsMetric)
                        {
                            drillings.ForEach(x =>
                            {
                                x.Price = x.Price / meter2feet;
                            });
                        }
                        dataGridViewDrilling.DataSource = drillings;
                        for (int i = 0; i < dataGridViewDrilling.Columns.Count; i++)
                        {
                            if (dataGridViewDrilling.Columns[i].HeaderText.ToLower() != "price" && dataGridViewDrilling.Columns[i].HeaderText.ToLower() != "name")
                            {
                                dataGridViewDrilling.Columns[i].Visible = false;
                            }
                            if (dataGridViewDrilling.Columns[i].HeaderText.ToLower() == "price")
                            {
                                dataGridViewDrilling.Columns[i].DefaultCellStyle.Format = "0.00";
                            }
                        }
                        if (dataGridViewDrilling.Rows.Count > 0)
                        {
                            mountDrillingDataGrid(dataGridViewDrilling[0, 0].Value.ToString());
                        }
                        // Attenuation laws show only the "name" column, and the first law is
                        // loaded into the detail controls.
                        List<PpvClass> attenuations = DatabaseExtraction.getAttenuationLaws(this);
                        dataGridViewAttenuation.DataSource = attenuations;
                        for (int i = 0; i < dataGridViewAttenuation.Columns.Count; i++)
                        {
                            if (dataGridViewAttenuation.Columns[i].HeaderText.ToLower() != "name")
                            {
                                dataGridViewAttenuation.Columns[i].Visible = false;
                            }
                        }
                        if (dataGridViewAttenuation.Rows.Count > 0)
                        {
                            mountAttenuation(dataGridViewAttenuation[0, 0].Value.ToString());
                        }
                        List<ExtraCosts> extraCosts = DatabaseExtraction.getAllExtraCosts();
                        dataGridViewExtraCosts.DataSource = extraCosts;
                        for (int i = 0; i < dataGridViewExtraCosts.Columns.Count; i++)
                        {
                            // Hides the id, qty, use and total columns of the extra-cost grid.
                            if (dataGridViewExtraCosts.Columns[i].HeaderText.ToLower() == "id" || dataGridViewExtraCosts.Columns[i].HeaderText.ToLower() == "qty" || dataGridViewExtraCosts.Columns[i].HeaderText.ToLower() == "use" || dataGridViewExtraCosts.Columns[i].HeaderText.ToLower() == "total") { dataGridViewExtraCosts.Columns[i].Visible = false; }
                            // Formats price and total with two decimals.
                            if (dataGridViewExtraCosts.Columns[i].HeaderText.ToLower() == "price" || dataGridViewExtraCosts.Columns[i].HeaderText.ToLower() == "total") { dataGridViewExtraCosts.Columns[i].DefaultCellStyle.Format = "0.00"; }
                            // Makes qty and use the only columns that are not read-only; every
                            // other column is locked against editing.
                            if (dataGridViewExtraCosts.Columns[i].HeaderText.ToLower() == "qty" || dataGridViewExtraCosts.Columns[i].HeaderText.ToLower() == "use") { dataGridViewExtraCosts.Columns[i].ReadOnly = false; }
                            else { dataGridViewExtraCosts.Columns[i].ReadOnly = true; }
                        }
                        // Same Use-filtered sum as in the dirty-state handler, so the label
                        // matches the freshly loaded list.
                        labelTotalExtraCost.Text = "Total: " + String.Format("{0:0.00}", (((List<ExtraCosts>)dataGridViewExtraCosts.DataSource).Where(x => x.Use).ToList().Count > 0) ? ((List<ExtraCosts>)dataGridViewExtraCosts.DataSource).Where(x => x.Use).ToList().Sum(x => x.Total) : 0);
                        break;
                    case "supertabitemprint":
                        // Rebuilds the print preview each time the print tab is selected.
                        preparePreview();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception) { }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            save();
        }

        /// <summary>
        /// Writes the file once the user has confirmed a path in the save dialog. savingCopy
        /// decides whether this is a "save copy" whose id must be dropped.
        /// </summary>
        private void saveFileDialogSaveFile_FileOk(object sender, CancelEventArgs e)
        {
            try
            {
                if (savingCopy && getConfiguration().JalberenBlastId != "")
                {
                    // Cancelling only returns; e.Cancel is never set, so the dialog still closes
                    // and nothing is written.
                    if (MessageBox.Show("Save a copy will not save the jalberen id.\nTo maintain jalberen id you should save the file, not a new copy.\nContinue?", "Message", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel) { return; }
                }
                cancelateChangeDefaultTerrain = false;
                // The snapshot of the form is built before the stream is opened, with the
                // savingCopy flag passed in.
                saveFiles saveFile = new saveFiles(this, savingCopy);
                // FileMode.Create overwrites an existing file at that path.
                FileStream stream = new FileStream(saveFileDialogSaveFile.FileName, FileMode.Create);
                AddressFileToOpen = saveFileDialogSaveFile.FileName;
                if (savingCopy)
                {
                    // For a copy, the form's id is cleared and the label reset after the snapshot
                    // is built, so the document now open is the id-less copy.
                    getConfiguration().JalberenBlastId = "";
                    setLabelJalberenId("Jalberen ID: ");
                }
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter =
                    new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                formatter.Serialize(stream, saveFile);
                stream.Close();
                ToastNotification.Show(this, "File saved...");
                // Records the file in the recent-documents table, with the date as dd/MM/yyyy and
                // the time as HH:mm.
                DatabaseInserction.tryInsertRecentDocument(new RecentDocuments()
                {
                    fileAddress = AddressFileToOpen,
                    fileName = Path.GetFileNameWithoutExtension(AddressFileToOpen),
                    fileDate = String.Format("{0:dd/MM/yyyy}", DateTime.Now),
                    fileHour = String.Format("{0:HH:mm}", DateTime.Now),
                }, this);
                // Uses the file name without its extension as the title. Example: a file named
                // pit1.sav gives "pit1". Replace removes every occurrence of the extension text,
                // not just the last one.
                TitleFile = Path.GetFileName(AddressFileToOpen).Replace(Path.GetExtension(AddressFileToOpen), "");
                // Cleared after a successful save; any exception instead shows a failure toast and
                // sets it to true.
                ControlQuestionAboutSave = false;
            }
            catch (Exception)
            {
                ToastNotification.Show(this, "File was not saved...");
                ControlQuestionAboutSave = true;
            }
        }

        /// <summary>
        /// With no title yet, the document is treated as never saved and the save dialog is shown,
        /// whose FileOk handler does the writing with the current savingCopy value. Otherwise the
        /// file is rewritten in place at addressFileToOpen, always as a normal save rather than a
        /// copy.
        /// </summary>
        public void save()
        {
            if (TitleFile == "")
            {
                saveFileDialogSaveFile.ShowDialog();
            }
            else
            {
                try
                {
                    saveFiles saveFile = new saveFiles(this, false);
                    // This opens the backing field addressFileToOpen, while later lines read the
                    // AddressFileToOpen property.
                    FileStream stream = new FileStream(this.addressFileToOpen, FileMode.Create);
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter =
                        new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    formatter.Serialize(stream, saveFile);
                    stream.Close();
                    TitleFile = Path.GetFileName(AddressFileToOpen).Replace(Path.GetExtension(AddressFileToOpen), "");
                    DatabaseInserction.tryInsertRecentDocument(new RecentDocuments()
                    {
                        fileAddress = AddressFileToOpen,
                        fileName = Path.GetFileNameWithoutExtension(AddressFileToOpen),
                        fileDate = String.Format("{0:dd/MM/yyyy}", DateTime.Now),
                        fileHour = String.Format("{0:HH:mm}", DateTime.Now),
                    }, this);
                    ToastNotification.Show(this, "File saved...");
                    ControlQuestionAboutSave = false;
                    ControlQuestionAboutSave = false;
                }
                catch (Exception)
                {
                    ToastNotification.Show(this, "File was not saved...");
                    ControlQuestionAboutSave = true;
                }
            }

        }


        private void buttonItem63_Click(object sender, EventArgs e)
        {
            try
            {
                // Shows the open dialog; the FileOk handler carries on with the selected file.
                openFileDialogOpenFile.FilterIndex = 0;
                openFileDialogOpenFile.ShowDialog();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Exports the current design as JSON under the user's local application data folder. On
        /// success it starts the external SeveralHoles executable with that path as its argument;
        /// otherwise it shows the export error.
        /// </summary>
        private void openSeveralHolesButton_Click(object sender, EventArgs e)
        {
            try
            {
                //Export file
                string directory = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\O-jalnetra\\export.json";
                if (FileOperations.ExportJson(this, directory, out var error))
                {
                    //Run O-PitUltraDesign
                    string appPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SeveralHoles", "WpfApp.exe");
                    StartSeveralHoles(appPath, directory);
                }
                else
                {
                    ToastNotification.Show(this, "Cannot open O-PitUltraDesign, error: " + error);
                }
            }
            catch (Exception) { }
        }


        /// <summary>
        /// Runs the external editor and reimports its result when it closes. Exited is raised only
        /// because EnableRaisingEvents is set, and the field processUltraDesign is replaced on each
        /// call.
        /// </summary>
        private void StartSeveralHoles(string appPath, string parameter)
        {
            processUltraDesign = new Process();
            processUltraDesign.StartInfo.FileName = appPath;
            processUltraDesign.StartInfo.Arguments = parameter;
            processUltraDesign.EnableRaisingEvents = true;
            // Exited runs on a thread-pool thread, not the UI thread, so the message box below is
            // marshalled through Invoke.
            processUltraDesign.Exited += new EventHandler((sender, e) =>
            {
                var proc = (Process)sender;
                // Waiting here makes sure the process has fully finished before ExitCode is read.
                proc.WaitForExit();

                // A non-zero exit code triggers a warning unless the form's exit flag is set.
                // Either way the import below still runs.
                if (proc.ExitCode != 0 && !exit)
                {
                    Console.WriteLine($"Process exited with error code {proc.ExitCode}.");
                    Invoke(new Action(() => MessageBox.Show("O-PitUltraDesign exited with errors. Its possible that all changes are not correctly updated back to O-PitSurface. Errorcode:" + proc.ExitCode.ToString(), "Error")));
                }
                else
                {
                    Console.WriteLine("Process exited successfully.");
                }

                // The result file is named from the exported path with its file name changed to
                // "export_exit", so it sits beside the export.
                string exportPath = FileUtils.ChangeFileName(parameter, "export_exit");

                FileOperations.ImportSeveralHoles(this, exportPath);

                //Archive import and export file 
                FileOperations.ArchiveFile(exportPath, "ArchiveExit");
                // Both the result file and the original export are moved into their archive
                // locations after the import, so the next run starts without them.
                FileOperations.ArchiveFile(parameter, "ArchiveStart");
            });

            processUltraDesign.Start();
        }

        /// <summary>
        /// Stores the chosen path and hands the rest of the opening to setBackAfterOpen; any error
        /// is swallowed.
        /// </summary>
        private void openFileDialog1_FileOk(object sender, CancelEventArgs e)
        {
            try
            {
                AddressFileToOpen = openFileDialogOpenFile.FileName;
                setBackAfterOpen();
            }
            catch { }
        }

        /// <summary>
        /// Sends the tab control behind, selects the first visible ribbon tab and enables
        /// timerOpenFile, so further work runs from the timer tick instead of inside the dialog
        /// callback.
        /// </summary>
        public void setBackAfterOpen()
        {
            superTabControl1.SendToBack();
            ribbonControl1.SelectFirstVisibleRibbonTab();
            timerOpenFile.Enabled = true;
        }

        /// <summary>
        /// Refreshes form state after a file has been loaded: it updates all borehole lines, turns
        /// on crest-and-toe drawing, resets the progress bar and syncs the layer controls from the
        /// database. Any failure is swallowed.
        /// </summary>
        public void afterOpenFile()
        {
            try
            {
                Class.Elements_Class.LinesOfBoreholes.LineBorehole.updateAll(this);
                getTerrain().CrestAndToe.draw = true;
                getProgressBarItem().Value = 0;
                ControlLayers.databaseToConfigurations(this);
                ControlLayers1.updateCheck();
            }
            catch { }
        }
        #endregion
    }
}
