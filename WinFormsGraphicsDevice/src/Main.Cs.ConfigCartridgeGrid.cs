/*
 * Event handlers and grid loaders of the main form for three reference tables: cartridge
 * explosives, attenuation laws and extra costs. Each fill method reads records through
 * DatabaseExtraction, binds them to its DataGridView and loads the first row's values into the
 * edit fields through a mount method. Update handlers check the edited name, write through
 * DatabaseUpdate keyed by the old name read from the grid, then refill the grid and reselect the
 * edited row. A cartridge update also replaces the record in allExplosives, points charge rules at
 * it and reruns the crushing and charge-cylinder calculations. Each handler and fill method wraps
 * its work in a try/catch that ends it silently on any exception.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles.Add_Products;

namespace WinFormsGraphicsDevice
{
    public partial class Main : DevComponents.DotNetBar.RibbonForm
    {
        //cartridge datagrid
        private void buttonUpdateCartridge_Click(object sender, EventArgs e)
        {
            try
            {
                // Loads every explosive, not only cartridges, so the duplicate-name check below
                // also covers explosives of other types.
                var tempExplosives = DatabaseExtraction.getExplosives().ToList();
                if (dataGridViewCartridge.SelectedRows[0].Index < 0)
                {
                    ToastNotification.Show(this, "Select a cartridge in the grid...");
                    return;
                }

                // Column 2 of the cartridge grid is read as the explosive name throughout this
                // file. First throws when no name matches, and the outer catch then ends the
                // handler with no message.
                Explosives selectedCartridge = tempExplosives.First(x => x.ExplosiveName.ToLower() == dataGridViewCartridge[2, dataGridViewCartridge.SelectedRows[0].Index].Value.ToString().ToLower());

                // Spaces and apostrophes are not counted toward the five-character minimum. For
                // example, " ab'c " becomes "abc", which has length 3 and is rejected.
                if (textBoxCartridgeName.Text.Replace(" ", "").Replace("'","").Length < 5)
                {
                    ToastNotification.Show(this, "Invalid Name...");
                    return;
                }

                // The comparison ignores case and skips the selected record itself, so the current
                // name can be saved again unchanged or with different casing.
                if (tempExplosives.Any(x => x != selectedCartridge && x.ExplosiveName.ToLower() == textBoxCartridgeName.Text.Replace("'","").ToLower()))
                {
                    ToastNotification.Show(this, "You are already using this name...");
                    return;
                }



                // Values are converted from the form's units with a factor of 1 when metric, then
                // divided by 1000. For example, a metric length of 400 gives 400 * 1 / 1000 = 0.4,
                // and a weight of 250 gives 0.25. Price is multiplied by kiloToLibra when not
                // metric, which reverses the division done for display in fillDatagridCartridge.
                Explosives newExplosive = new Explosives()
                {
                    ExplosiveName = textBoxCartridgeName.Text.Replace("'", ""),
                    Length = (Double)integerInputCartridgeLength.Value * (1 / (getConfiguration().IsMetric ? 1 : mm2in)) / 1000,
                    Width = (Double)integerInputCartridgeDiameter.Value * (1 / (getConfiguration().IsMetric ? 1 : mm2in)) / 1000,
                    Weight = (Double)integerInputCartridgeWeight.Value * (1 / (getConfiguration().IsMetric ? 1 : grama2onza)) / 1000,
                    Density = doubleInputCartridgeDensity.Value,
                    TypeExplosive = Explosives.typeOfExplosive.cartridge,
                    Price = doubleInputCartridgePrice.Value * (getConfiguration().IsMetric ? 1 : kiloToLibra),
                    Rws = doubleInputCartridgeRws.Value,
                    Descount = doubleInputDescountCartridge.Value,
                    Crushing = doubleInputCrushingFactor.Value,
                    VoD = doubleInputCartridgeVod.Value * (1 / (getConfiguration().IsMetric ? 1 : meter2feet)),
                    EffectiveEnergy = doubleInputEffectiveEnergyCartridge.Value
                };

                // The update is keyed by the old name in the grid, not the new one, so a rename
                // finds the existing row.
                if (DatabaseUpdate.tryUpdateExplosive(newExplosive, dataGridViewCartridge[2, dataGridViewCartridge.SelectedRows[0].Index].Value.ToString()))
                {
                    // The record with the old name is dropped and the new object added, so
                    // allExplosives holds a single entry for this cartridge.
                    allExplosives = allExplosives.Where(x => x.ExplosiveName.ToLower() != dataGridViewCartridge[2, dataGridViewCartridge.SelectedRows[0].Index].Value.ToString().ToLower()).ToList();
                    allExplosives.Add(newExplosive);
                    // Charge rules that referenced the old name are pointed at the new object, so
                    // later charge calculations use the edited values.
                    for (int i = 0; i < AllChargeRules.Count; i++)
                    {
                        if (AllChargeRules[i].Explosive.ExplosiveName.ToLower() == dataGridViewCartridge[2, dataGridViewCartridge.SelectedRows[0].Index].Value.ToString().ToLower())
                        {
                            AllChargeRules[i].Explosive = newExplosive;
                        }
                    }
                    // Rebinding resets the grid and mounts row 0. The column setup and the
                    // reselection below have to run after it, or they would act on the old
                    // binding.
                    fillDatagridCartridge();
                    //cogigurando datagrids
                    for (int i = 0; i < dataGridViewCartridge.Columns.Count; i++)
                    {
                        // Only the explosivename and price columns stay visible.
                        if (dataGridViewCartridge.Columns[i].HeaderText.ToLower() != "explosivename" && dataGridViewCartridge.Columns[i].HeaderText.ToLower() != "price")
                        {
                            dataGridViewCartridge.Columns[i].Visible = false;
                        }

                        // Every column except price, hidden ones included, is shown with two
                        // decimals.
                        if (dataGridViewCartridge.Columns[i].HeaderText.ToLower() != "price")
                        {
                            dataGridViewCartridge.Columns[i].DefaultCellStyle.Format = "0.00";
                        }
                    }

                    // The selection is cleared first so that SelectedRows[0] below can only be the
                    // row that is about to be selected.
                    for (int i = 0; i < dataGridViewCartridge.Rows.Count; i++)
                    {
                        dataGridViewCartridge.Rows[i].Selected = false;
                    }

                    for (int i = 0; i < dataGridViewCartridge.Rows.Count; i++)
                    {
                        // The row is found by its new name, ignoring case, because the rebinding
                        // may place the edited cartridge at a different index.
                        if (dataGridViewCartridge[2, i].Value.ToString().ToLower() == (newExplosive.ExplosiveName.ToLower()))
                        {
                            dataGridViewCartridge.Rows[i].Selected = true;
                            break;
                        }
                    }
                    // Loads the reselected row into the edit fields, replacing the row 0 values
                    // that fillDatagridCartridge mounted.
                    mountCartridge(dataGridViewCartridge[2, dataGridViewCartridge.SelectedRows[0].Index].Value.ToString());

                    if(AllChargeRules != null)
                    {
                        for (int i = 0; i < AllChargeRules.Count; i++)
                        {
                            if (AllChargeRules[i].Explosive.ExplosiveName == newExplosive.ExplosiveName)
                            {
                                // Rules matching the new name, compared with case, are set to the
                                // instance held in allExplosives.
                                AllChargeRules[i].Explosive = allExplosives.First(x => x.ExplosiveName == newExplosive.ExplosiveName);
                            }
                        }
                    }

                    // Crushing values and each borehole's charge cylinder are recomputed with the
                    // updated cartridge. Errors here are swallowed, so the success toast still
                    // shows.
                    try
                    {
                        CrushAndCrack crushing = new CrushAndCrack();
                        crushing.calculateAll(this);

                        foreach (Borehole boreholes in getTerrain().BoreholesList)
                        {
                            ChargeRule.calculateChargeCylinder(boreholes.ChargeRuleCode, boreholes, this.AllChargeRules);
                        }
                    }
                    catch (Exception ex)
                    {

                    }
                    
                    ToastNotification.Show(this, "Cartridge updated...");
                }
                else
                {
                    //nao atualizou
                    ToastNotification.Show(this, "Cartridge was not updated...");
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Reloads the cartridge grid from the database and mounts row 0, which is the row shown
        /// after startup, a delete or an update.
        /// </summary>
        public void fillDatagridCartridge()
        {
            try
            {
                // Only records of type cartridge are bound. Other explosive types never appear in
                // this grid.
                List<Explosives> explosives = DatabaseExtraction.getExplosives().Where(x => x.TypeExplosive == Explosives.typeOfExplosive.cartridge).ToList();
               
                if (!this.getConfiguration().IsMetric)
                {
                    // When not metric, prices are divided by kiloToLibra for display only. The
                    // objects come straight from the database call and are not saved back here.
                    explosives.ForEach(x => { x.Price = x.Price / kiloToLibra; });
                }

                dataGridViewCartridge.DataSource = explosives;
                // With no cartridges, reading cell [2, 0] throws. The catch then leaves the edit
                // fields as they were.
                mountCartridge(dataGridViewCartridge[2, 0].Value.ToString());
            }
            catch { }
        }
        /// <summary>
        /// Strips quote characters from the name box as the user types.
        /// </summary>
        private void textBoxCartridgeName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Encoding.ASCII yields one byte per UTF-16 char, mapping non-ASCII chars to '?'.
                // Byte index i therefore lines up with Text index i in the loop below.
                byte[] asciiBytes = Encoding.ASCII.GetBytes(textBoxCartridgeName.Text);

                if (asciiBytes.Count() > 0)
                {
                    // 39 and 34 are the ASCII codes for the single and double quote. The text is
                    // rebuilt only when the last char is a quote, so "a'b" stays as it is until a
                    // quote is typed at the end. At that point "a'b'" becomes "ab".
                    if (asciiBytes.Last() == 39 || asciiBytes.Last() == 34)
                    {
                        string newString = "";
                        for (int i = 0; i < asciiBytes.Length; i++)
                        {
                            if (asciiBytes[i] != 39 && asciiBytes[i] != 34)
                            {
                                newString += textBoxCartridgeName.Text.Substring(i, 1);
                            }
                        }
                        // Assigning Text raises TextChanged again. The new text no longer ends in
                        // a quote, so that second call changes nothing.
                        textBoxCartridgeName.Text = newString;
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
        private void buttonDeleteCartridge_Click(object sender, EventArgs e)
        {
            try
            {
                // Indexing SelectedRows[0] with nothing selected throws, and the catch ends the
                // handler silently.
                if (dataGridViewCartridge.SelectedRows[0].Index < 0)
                {
                    ToastNotification.Show(this, "Select a cartridge in the grid...");
                    return;
                }

                for (int i = 0; i < dataGridViewCartridge.SelectedRows.Count; i++)
                {
                    // A cartridge is blocked from deletion when any charge rule using it, by name
                    // ignoring case, has a Code assigned to some borehole of Terrain. The first
                    // blocked row stops the whole delete, so nothing is removed.
                    if (allChargeRules.Any(x => x.Explosive.ExplosiveName.ToLower() == dataGridViewCartridge[2, dataGridViewCartridge.SelectedRows[i].Index].Value.ToString().ToLower() && Terrain.BoreholesList.Any(p => p.ChargeRuleCode == x.Code)))
                    {
                        ToastNotification.Show(this, "You are using the cartridge\n" + dataGridViewCartridge[2, dataGridViewCartridge.SelectedRows[i].Index].Value.ToString() + "\njust now...");
                        return;
                    }
                }

                // The confirmation text depends on whether one row or several are selected.
                // Answering No ends the handler before any delete.
                if (dataGridViewCartridge.SelectedRows.Count > 1)
                {
                    if (MessageBox.Show("Are you sure that you want to delete this " + dataGridViewCartridge.SelectedRows.Count + " elements (charge rules associated with it will be deleted too)?", "Remove cartridge", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }
                else
                {
                    if (MessageBox.Show("Are you sure that you want to delete this element (charge rules associated with it will be deleted too)?\n" + dataGridViewCartridge[2, dataGridViewCartridge.SelectedRows[0].Index].Value.ToString(), "Remove cartridge", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }

                for (int i = 0; i < dataGridViewCartridge.SelectedRows.Count; i++)
                {
                    // The result of each delete is not checked. The toast below reports success in
                    // every case.
                    DatabaseUpdate.tryDeleteExplosive(dataGridViewCartridge[2, dataGridViewCartridge.SelectedRows[i].Index].Value.ToString());
                }

                // Called once, after all deletes and before the in-memory list and the grid are
                // rebuilt.
                DatabaseInserction.minimumOfExplosives();
                // Removes the deleted names from allExplosives using the current selection. It has
                // to run before fillDatagridCartridge, because rebinding clears SelectedRows.
                allExplosives = allExplosives.Where(x => !dataGridViewCartridge.SelectedRows.Cast<DataGridViewRow>().Any(r => dataGridViewCartridge[2, r.Index].Value.ToString().ToLower() == x.ExplosiveName.ToLower())).ToList();

                fillDatagridCartridge();
                ToastNotification.Show(this, "Cartridge deleted...");

            }
            catch (Exception ex)
            {

            }
        }
        private void buttonAddCartridge_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the add-cartridge dialog modally, passing this form to it.
                addCartridge addCartridge = new addCartridge(this);
                addCartridge.ShowDialog(this);
            }
            catch (Exception ex)
            {

            }
        }

        //ppv datagrid
        public string getSelectedAttenuationLaw() => comboBoxItemAttenuationLaw.Text;
        /// <summary>
        /// Binds all attenuation laws and mounts row 0, whose column 0 holds the law name. With no
        /// laws, reading that cell throws and the catch leaves the fields as they were.
        /// </summary>
        public void fillDatagridAttenuation()
        {
            try
            {
                var ppv = DatabaseExtraction.getAttenuationLaws(this);
               
                dataGridViewAttenuation.DataSource = ppv;

                mountAttenuation(dataGridViewAttenuation[0, 0].Value.ToString());
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Loads the law whose name matches, ignoring case, into the name, K, Alpha and Beta
        /// fields. With no match, First throws and the fields keep their previous values.
        /// </summary>
        private void mountAttenuation(string description)
        {
            try
            {
                var ppv = DatabaseExtraction.getAttenuationLaws(this).Where(x => x.Name.ToLower() == description.ToLower()).First();

                textBoxAttenuation.Text = ppv.Name;

                doubleInputK.Value = ppv.K;
                doubleInputAlpha.Value = ppv.Alpha;
                doubleInputBeta.Value = ppv.Beta;
            }
            catch (Exception ex)
            {

            }
        }
        private void dataGridViewAttenuation_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A negative RowIndex means the header row, so nothing is mounted for it.
                if (e.RowIndex >= 0)
                {
                    mountAttenuation(dataGridViewAttenuation[0, e.RowIndex].Value.ToString());
                }
            }
            catch (Exception ex)
            {

            }
        }
        private void buttonUpdateAttenuationLaw_Click(object sender, EventArgs e)
        {
            try
            {
                // All laws are read for the name checks, so the duplicate test sees every law, not
                // only the visible grid rows.
                var tempAttenuation = DatabaseExtraction.getAttenuationLaws(this).ToList();
                if (dataGridViewAttenuation.SelectedRows[0].Index < 0)
                {
                    ToastNotification.Show(this, "Select a law on the grid...");
                    return;
                }

                PpvClass selectedAttenuation = tempAttenuation.First(x => x.Name.ToLower() == dataGridViewAttenuation[0, dataGridViewAttenuation.SelectedRows[0].Index].Value.ToString().ToLower());

                // Uses the same five-character rule as cartridge names, with spaces and
                // apostrophes ignored.
                if (textBoxAttenuation.Text.Replace(" ", "").Replace("'", "").Length < 5)
                {
                    ToastNotification.Show(this, "Invalid Name...");
                    return;
                }

                // The comparison ignores case and skips the selected law itself, so saving the
                // same name is allowed.
                if (tempAttenuation.Any(x => x != selectedAttenuation && x.Name.ToLower() == textBoxAttenuation.Text.Replace("'","").ToLower()))
                {
                    ToastNotification.Show(this, "You are already using this name...");
                    return;
                }

                // No unit conversion is applied. K, Alpha and Beta are saved exactly as entered.
                PpvClass newAttenuationLaw = new PpvClass()
                {
                    Name = textBoxAttenuation.Text.Replace("'",""),
                    K = doubleInputK.Value,
                    Alpha = doubleInputAlpha.Value,
                    Beta = doubleInputBeta.Value,
                };

                // The update is keyed by the old name from column 0 of the selected row.
                if (DatabaseUpdate.tryUpdateAttenuation(newAttenuationLaw, dataGridViewAttenuation[0, dataGridViewAttenuation.SelectedRows[0].Index].Value.ToString()))
                {
                    fillDatagridAttenuation();
                    //cogigurando datagrids
                    for (int i = 0; i < dataGridViewAttenuation.Columns.Count; i++)
                    {
                        // After rebinding, every column except name is hidden.
                        if (dataGridViewAttenuation.Columns[i].HeaderText.ToLower() != "name")
                        {
                            dataGridViewAttenuation.Columns[i].Visible = false;
                        }
                    }

                    for (int i = 0; i < dataGridViewAttenuation.Rows.Count; i++)
                    {
                        // Selects the row whose name equals the new name, ignoring case, and stops
                        // at the first match.
                        if (dataGridViewAttenuation[0, i].Value.ToString().ToLower() == (newAttenuationLaw.Name.ToLower()))
                        {
                            dataGridViewAttenuation.Rows[i].Selected = true;
                            break;
                        }
                    }
                    // Mounts the selected row so the fields show the saved values rather than the
                    // row 0 values loaded by fillDatagridAttenuation.
                    mountAttenuation(dataGridViewAttenuation[0, dataGridViewAttenuation.SelectedRows[0].Index].Value.ToString());
                    ToastNotification.Show(this, "Attenuation law updated...");
                }
                else
                {
                    //nao atualizou
                    ToastNotification.Show(this, "Attenuation law was not updated...");
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Same quote stripping as the cartridge name box: it acts only when the last char is a
        /// single or double quote.
        /// </summary>
        private void textBoxAttenuation_TextChanged(object sender, EventArgs e)
        {
            try
            {
                byte[] asciiBytes = Encoding.ASCII.GetBytes(textBoxAttenuation.Text);

                if (asciiBytes.Count() > 0)
                {
                    if (asciiBytes.Last() == 39 || asciiBytes.Last() == 34)
                    {
                        string newString = "";
                        for (int i = 0; i < asciiBytes.Length; i++)
                        {
                            if (asciiBytes[i] != 39 && asciiBytes[i] != 34)
                            {
                                newString += textBoxAttenuation.Text.Substring(i, 1);
                            }
                        }
                        textBoxAttenuation.Text = newString;
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
        private void buttonDeleteAttenuationLaw_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridViewAttenuation.SelectedRows[0].Index < 0)
                {
                    ToastNotification.Show(this, "Select a attenuation law on the grid...");
                    return;
                }

                // Refuses when every law is selected, so at least one law always remains. For
                // example, with 3 laws, selecting 3 is refused and selecting 2 is allowed.
                if (DatabaseExtraction.getAttenuationLaws(this).Count == dataGridViewAttenuation.SelectedRows.Count)
                {
                    ToastNotification.Show(this, "You can't eliminate all attenuations laws...");
                    return;
                }

                // One row gets a prompt showing its name; several rows get a prompt showing only
                // the count.
                if (dataGridViewAttenuation.SelectedRows.Count == 1)
                {
                    if (MessageBox.Show("Are you sure that you want to delete this element?\n" + dataGridViewAttenuation[0, dataGridViewAttenuation.SelectedRows[0].Index].Value.ToString(), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }
                else
                {
                    if (MessageBox.Show("Are you sure that you want to delete " + dataGridViewAttenuation.SelectedRows.Count.ToString() + " rows?\n", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }
                }

                // anyDeleted is true if at least one delete succeeded. The grid is refreshed only in
                // that case.
                bool anyDeleted = false;
                if (dataGridViewAttenuation.SelectedRows.Count == 1)
                {
                    anyDeleted = DatabaseUpdate.tryDeleteAttenuationLaw(dataGridViewAttenuation[0, dataGridViewAttenuation.SelectedRows[0].Index].Value.ToString());
                }
                else
                {
                    for (int i = 0; i < dataGridViewAttenuation.SelectedRows.Count; i++)
                    {
                        if (DatabaseUpdate.tryDeleteAttenuationLaw(dataGridViewAttenuation[0, dataGridViewAttenuation.SelectedRows[i].Index].Value.ToString()))
                        {
                            anyDeleted = true;
                        }
                    }
                }

                if (anyDeleted)
                {
                    fillDatagridAttenuation();
                    ToastNotification.Show(this, "Attenuation law deleted...");
                }
                else
                {
                    ToastNotification.Show(this, "Attenuation law was not deleted...");
                }
            }
            catch (Exception ex)
            {

            }

        }
        private void buttonAddAttenuationLaw_Click(object sender, EventArgs e)
        {
            try
            {
                WinFormsGraphicsDevice.Controles.Add_Products_and_Geomechanic.addAttenuation addAttenuation = new Controles.Add_Products_and_Geomechanic.addAttenuation(this);
                addAttenuation.ShowDialog(this);
            }
            catch (Exception ex)
            {

            }
        }

        //extra cost datagrid
        private void mountExtraCost(int id)
        {
            // Loads the extra cost with the given Id into the description and unit-price fields.
            // With no match, First throws and the fields keep their values.
            try
            {
                var extraCost = DatabaseExtraction.getAllExtraCosts().Where(x => x.Id == id).First();

                textBoxExtraCostDescription.Text = extraCost.Description;

                doubleInputExtraCostUnitPrice.Value = extraCost.Price;
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Binds every extra cost, sets up the columns, shows the total of the rows in use and
        /// mounts the first record.
        /// </summary>
        public void fillDatagridExtraCost()
        {
            try
            {
                var extraCost = DatabaseExtraction.getAllExtraCosts();

                dataGridViewExtraCosts.DataSource = extraCost;

                for (int i = 0; i < dataGridViewExtraCosts.Columns.Count; i++)
                {
                    // The id, qty, use and total columns are hidden. Only description, price and
                    // any other columns stay visible.
                    if (dataGridViewExtraCosts.Columns[i].HeaderText.ToLower() == "id" || dataGridViewExtraCosts.Columns[i].HeaderText.ToLower() == "qty" || dataGridViewExtraCosts.Columns[i].HeaderText.ToLower() == "use" || dataGridViewExtraCosts.Columns[i].HeaderText.ToLower() == "total")
                    {
                        dataGridViewExtraCosts.Columns[i].Visible = false;
                    }

                    if (dataGridViewExtraCosts.Columns[i].HeaderText.ToLower() == "price" || dataGridViewExtraCosts.Columns[i].HeaderText.ToLower() == "total")
                    {
                        dataGridViewExtraCosts.Columns[i].DefaultCellStyle.Format = "0.00";
                    }

                    // Only qty and use are made editable. Every other column is read-only.
                    if (dataGridViewExtraCosts.Columns[i].HeaderText.ToLower() == "qty" || dataGridViewExtraCosts.Columns[i].HeaderText.ToLower() == "use")
                    {
                        dataGridViewExtraCosts.Columns[i].ReadOnly = false;
                    }
                    else
                    {
                        dataGridViewExtraCosts.Columns[i].ReadOnly = true;
                    }
                }

                // Sums Total over the rows whose Use is true, giving 0 when none are used. For
                // example, used totals of 10.5 and 4.25 show "Total: 14.75". The DataSource is
                // cast back to List<ExtraCosts>, so any other list type would throw into the
                // catch.
                labelTotalExtraCost.Text = "Total: " + string.Format("{0:0.00}", (((List<WinFormsGraphicsDevice.Class.General_Class.ExtraCosts>)dataGridViewExtraCosts.DataSource).Where(x => x.Use).ToList().Count > 0 ? ((List<WinFormsGraphicsDevice.Class.General_Class.ExtraCosts>)dataGridViewExtraCosts.DataSource).Where(x => x.Use).ToList().Sum(x => x.Total) : 0));
                // Mounts the first extra cost by its Id. With an empty list, First throws after
                // the total label has already been set.
                mountExtraCost(Convert.ToInt32(extraCost.First().Id.ToString()));
            }
            catch (Exception ex)
            {

            }

        }
    }
}
