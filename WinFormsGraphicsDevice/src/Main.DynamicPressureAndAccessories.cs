/*
 * Handles the ribbon form's dynamic pressure and accessories controls: editing stored records,
 * sending and fetching lists through the web service object, clearing or checking dynamic pressure
 * on terrain boreholes, and opening helper dialogs. Each record kind is kept in the database as
 * one JSON list under a configuration name, "dynamicPressure" or "galrevelAccessories". An update
 * reads the whole list, replaces the entry at the selected grid row's index, writes the whole list
 * back, and then rebuilds the grid and refills the edit fields. Because the row index is used as
 * the list index, the grids must show entries in stored order. The WebServices object is created
 * on first upload and reused after that.
 */
namespace WinFormsGraphicsDevice
{
    using System.Collections.Generic;
    using System.Linq;
    using Class.TerrainClass;
    using WinFormsGraphicsDevice.Class.WebServices;
    using WinFormsGraphicsDevice.Controles.ToolBox;

    public partial class Main : DevComponents.DotNetBar.RibbonForm
    {

        #region buttonItem_button

        /// <summary>
        /// Needs exactly one selected row. With three rows selected, the toast reads "Select (only)
        /// one row...", and with none selected it reads "Select one row...".
        /// </summary>
        private void buttonXUpdateDynamicPressure_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (dataGridViewDynamicPressure.SelectedRows.Count != 1)
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this,
                       "Select " + (dataGridViewDynamicPressure.SelectedRows.Count > 1 ? "(only) " : "") + "one row...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                    return;
                }
                // The combo box selections are cast straight to their element types, so an item of
                // another type throws here and the catch ends the handler without saving.
                Class.DynamicPressure.DynamicPressure dp = new Class.DynamicPressure.DynamicPressure
                {
                    Name = textBoxNameDynamicPressure.Text,
                    Distance = doubleInputDistanceDynamicPressure.Value,
                    HoleLenght = doubleInputHoleLenghtDynamicPressure.Value,
                    ExplosiveLenght = doubleInputExplosiveLenghtDynamicPressure.Value,
                    Explosive = (Class.Elements_Class.Explosives)comboBoxExplosiveDynamicPressure.SelectedItem,
                    Driller = (Class.TerrainClass.Drilling)comboBoxDrillerDynamicPressure.SelectedItem,
                    Lithology = (Class.TerrainClass.RockProperties)comboBoxLithologyDynamicPressure.SelectedItem
                };
                // Only space characters are stripped, so "   " is rejected while a name holding
                // just a tab passes.
                if (textBoxNameDynamicPressure.Text.Replace(" ", "") == "")
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this,
                        "Invalid name...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                    return;
                }
                // With no "dynamicPressure" entry the list stays empty, so the index test below
                // fails for every row and nothing is written.
                var dynamicPressureConfigurations = Class.Database.DatabaseExtraction.getAllJson().FirstOrDefault(x => x.configName == "dynamicPressure");
                var allDynamicPressures = new System.Collections.Generic.List<Class.DynamicPressure.DynamicPressure>();
                if (dynamicPressureConfigurations != null)
                {
                    allDynamicPressures = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<Class.DynamicPressure.DynamicPressure>>(dynamicPressureConfigurations.stringValue);
                }
                // The grid row index doubles as the list index: selecting the third row replaces
                // allDynamicPressures[2].
                var rowIndex = dataGridViewDynamicPressure.SelectedRows[0].Index;
                if (rowIndex < allDynamicPressures.Count)
                {
                    allDynamicPressures[rowIndex] = dp;
                    // The entire list is serialized and stored under the same key, replacing the
                    // previous JSON rather than patching one entry.
                    Class.Database.DatabaseUpdate.updateJson("dynamicPressure", Newtonsoft.Json.JsonConvert.SerializeObject(allDynamicPressures));
                    // Rebuilding the grid changes its selection, so row 0 is deselected and the
                    // edited row reselected before the fields are refilled from the new record.
                    mountDynamicPressureDatagrid();
                    dataGridViewDynamicPressure.Rows[0].Selected = false;
                    dataGridViewDynamicPressure.Rows[rowIndex].Selected = true;
                    mountDynamicPressure(dp);
                    DevComponents.DotNetBar.ToastNotification.Show(this,
                        "Data updated successfully", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                }
            }
            catch
            { }
        }

        private void buttonImportDynamicPressure_Click(object sender, System.EventArgs e)
        {
            // The import dialog receives this form and is shown modally, so this handler waits
            // until it closes.
            Controles.ImportAndExport.ImportDynamicPressure dynamicPressure = new Controles.ImportAndExport.ImportDynamicPressure(this);
            dynamicPressure.TopMost = true;
            dynamicPressure.ShowDialog();
        }

        private void buttonUploadDynamicPressure_Click(object sender, System.EventArgs e)
        {
            // Created once with this form, then kept in the field; the accessories upload uses the
            // same instance.
            if (WebServices == null)
            {
                WebServices = new Class.WebServices.WebServices(this);
            }
            // Sends the full list returned by GetAllDynamicPressure, not only the selected row.
            WebServices.updateDynamicPressureToCloud(Class.DynamicPressure.DynamicPressureClass.GetAllDynamicPressure());
        }

        private void buttonImportDynamicPressureFromCloud_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The dialog gets this form and the current dynamic pressure list; setting Owner
                // keeps it above the main form while it is open.
                Controles.ImportAndExport.ImportShared import = new Controles.ImportAndExport.ImportShared(this,
                    Class.DynamicPressure.DynamicPressureClass.GetAllDynamicPressure());
                import.Owner = this;
                import.ShowDialog();
            }
            catch
            {

            }
        }

        private void buttonItemAddDynamicPressure_Click(object sender, System.EventArgs e)
        {

        }
        public Class.DynamicPressure.DynamicPressure GetSelectedComboboxDynamicPressure()
        {
            return null;
        }

        private void buttonItemSelectDynamicPressure_Click(object sender, System.EventArgs e)
        {
            // The sender is cast to ButtonItem, so this handler can only be attached to ButtonItem
            // events; the clicked button is passed to enableDesableButtons.
            var button = (DevComponents.DotNetBar.ButtonItem)sender;
            enableDesableButtons(button);

        }

        /// <summary>
        /// Picks target boreholes in priority order: those inside the polygon drawn by the arrow
        /// markers, then boreholes flagged Selected, then, after confirmation, every borehole on
        /// the terrain. Clearing sets DynamicPressure to null and DynamicPressureValid to false.
        /// </summary>
        private void buttonItemUnloadDynamicPressure_Click(object sender, System.EventArgs e)
        {
            try
            {
                var boreholes = new System.Collections.Generic.List<Class.Elements_Class.Borehole.Borehole>();
                // More than two arrows are needed to form a polygon from their sphere positions.
                // When a polygon exists but holds no borehole, the list stays empty and the
                // selected-borehole branch is not tried, so nothing is cleared.
                if (Terrain.ArrowList.Count > 2 && Terrain.BoreholesList.Count > 0)
                {
                    if (Terrain.BoreholesList.Any(x => Class.MathematicalAndLogicalClass.Mathes.VerifyIfPointIsInsidePolygon(
                            Terrain.ArrowList.Select(p => p.sphere.Position).ToList(), x.Position)))
                    {
                        boreholes = Terrain.BoreholesList.Where(x => Class.MathematicalAndLogicalClass.Mathes.VerifyIfPointIsInsidePolygon(
                            Terrain.ArrowList.Select(p => p.sphere.Position).ToList(), x.Position)).ToList();
                    }
                }
                else if (getTerrain().BoreholesList.Any(x => x.Selected))
                {
                    boreholes = Terrain.BoreholesList.Where(x => x.Selected == true).ToList();
                }
                else
                {
                    // This branch clears all boreholes itself and leaves the local list empty, so
                    // the block below does nothing afterwards.
                    if (System.Windows.Forms.MessageBox.Show("Do you want remove dynamic pressure data?", "Message", System.Windows.Forms.MessageBoxButtons.YesNo,
                            System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        getTerrain().BoreholesList.ForEach(x => { x.DynamicPressure = null; x.DynamicPressureValid=false; });
                        DevComponents.DotNetBar.ToastNotification.Show(this,
                       "All dynamic pressure information uncharged successfully...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                    }
                }
                // A non-empty list comes only from the polygon or selection branches; the user is
                // asked again before just those boreholes are cleared.
                if (boreholes.Count > 0)
                {
                    if (System.Windows.Forms.MessageBox.Show("Do you want remove dynamic pressure data?", "Message", System.Windows.Forms.MessageBoxButtons.YesNo,
                            System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        boreholes.ForEach(x => { x.DynamicPressure = null; x.DynamicPressureValid = false; });
                        DevComponents.DotNetBar.ToastNotification.Show(this,
                       "All dynamic pressure information uncharged successfully...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Splits boreholes by whether DynamicPressure is set, passes only those with data to
        /// AssociateDynamicPressureToHoles, and shows the result form when its result flag is true.
        /// </summary>
        private void buttonItemCheckDynamicPressure_Click(object sender, System.EventArgs e)
        {
            try
            {
                // With no boreholes on the terrain, nothing is shown.
                if (getTerrain().BoreholesList.Count == 0)
                    return;
                var boreholesWithDynamicPressure = getTerrain().BoreholesList.Where(x => x.DynamicPressure != null).ToList();
                var boreholesWithoutDynamicPressure = getTerrain().BoreholesList.Where(x => x.DynamicPressure == null).ToList();
                var result = Class.DynamicPressure.DynamicPressureClass.AssociateDynamicPressureToHoles(boreholesWithDynamicPressure);
                if (result.result == true)
                {
                    // validHoles and invalidHoles are cast to List<Borehole> and List<object>, so
                    // if they hold other list types the cast throws and the catch ends the
                    // handler.
                    var validHoles = (System.Collections.Generic.List<Class.Elements_Class.Borehole.Borehole>)result.validHoles;
                    var invalidHoles = (System.Collections.Generic.List<object>)result.invalidHoles;
                    // The form receives the valid and invalid holes, the holes without data, and
                    // true.
                    Class.DynamicPressure.DynamicPressureForm dynamic = new Class.DynamicPressure.DynamicPressureForm(validHoles, invalidHoles, boreholesWithoutDynamicPressure, true);
                    dynamic.TopMost = true;
                    dynamic.ShowDialog();
                }
            }
            catch
            { }
        }

        private void buttonItemShowHaloDynamicPressure_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        private void buttonItem75_Click(object sender, System.EventArgs e)
        {
            // Shows the help window modally above other windows.
            Class.DynamicPressure.DynamicPressureHelp help = new Class.DynamicPressure.DynamicPressureHelp();
            help.TopMost = true;
            help.ShowDialog();
        }

        /// <summary>
        /// Same flow as the dynamic pressure update, against the stored "galrevelAccessories" list,
        /// plus a case-insensitive name uniqueness check.
        /// </summary>
        private void buttonXAccessoriesUpdate_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Needs exactly one selected row, with the same toast wording as the dynamic
                // pressure update.
                if (dataGridViewAccessories.SelectedRows.Count != 1)
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this,
                       "Select " + (dataGridViewAccessories.SelectedRows.Count > 1 ? "(only) " : "") + "one row...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                    return;
                }
                Class.GalrevelAccessories.GalrevelAccessories ea = new Class.GalrevelAccessories.GalrevelAccessories
                {
                    Name = textBoxAccessoriesName.Text,
                    Weight = doubleInputAccessoriesWeight.Value,
                    Discount = doubleInputAccessoriesDiscount.Value,
                    Length = doubleInputAccessoriesLength.Value,
                    Price = doubleInputAccessoriesPrice.Value,
                    NullVolume= checkBoxAccessoryNullVolume.Checked
                };
                if (textBoxAccessoriesName.Text.Replace(" ", "") == "")
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this,
                        "Invalid name...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                    return;
                }
                var geomechanicsConfiguration = Class.Database.DatabaseExtraction.getAllJson().FirstOrDefault(x => x.configName == "galrevelAccessories");
                var allGalrevelAccessories = new System.Collections.Generic.List<Class.GalrevelAccessories.GalrevelAccessories>();
                if (geomechanicsConfiguration != null)
                {
                    allGalrevelAccessories = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<Class.GalrevelAccessories.GalrevelAccessories>>(geomechanicsConfiguration.stringValue);
                }
                var rowIndex = dataGridViewAccessories.SelectedRows[0].Index;
                if (rowIndex < allGalrevelAccessories.Count)
                {
                    // The entry being replaced is excluded by reference, so keeping its own name
                    // passes. Names are lowercased before comparing, so "Clamp" is rejected when
                    // another row already holds "CLAMP".
                    if (allGalrevelAccessories.Where(x => x != allGalrevelAccessories[rowIndex]).Any(x => x.Name.ToLower() == ea.Name.ToLower()))
                    {
                        DevComponents.DotNetBar.ToastNotification.Show(this,
                            "Name is already been used", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                        return;
                    }
                    // The grid row index is used as the list index, as in the dynamic pressure
                    // update.
                    allGalrevelAccessories[rowIndex] = ea;
                    Class.Database.DatabaseUpdate.updateJson("galrevelAccessories", Newtonsoft.Json.JsonConvert.SerializeObject(allGalrevelAccessories));
                    mountGalrevelAccessoriesDatagrid();
                    dataGridViewAccessories.Rows[0].Selected = false;
                    dataGridViewAccessories.Rows[rowIndex].Selected = true;
                    mountGalrevelAccessories(ea);
                    DevComponents.DotNetBar.ToastNotification.Show(this,
                        "Data updated successfully", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                    // The in-memory AllGalrevelAccessories is replaced only after a successful
                    // save, so it matches what was just written.
                    AllGalrevelAccessories = allGalrevelAccessories;
                }
            }
            catch
            { }
        }

        private void buttonXAccessoriesUploadToCloud_Click(object sender, System.EventArgs e)
        {
            if (WebServices == null)
            {
                WebServices = new Class.WebServices.WebServices(this);
            }
            // Sends the full accessories list through the same lazily created WebServices
            // instance.
            WebServices.updateGalrevelAccessproesToCloud(Class.GalrevelAccessories.GalrevelAccessoriesClass.GetAllGalrevelAccessories());
        }

        private void buttonXAccessoriesDownloadFromCloud_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Unlike the dynamic pressure import, this ImportShared is built with no
                // arguments, so no form or list is passed in.
                Controles.ImportAndExport.ImportShared import = new Controles.ImportAndExport.ImportShared();
                import.Owner = this;
                import.ShowDialog();
            }
            catch
            {

            }
        }

        private void buttonXAccessoriesDelete_Click(object sender, System.EventArgs e)
        {
            try
            {
                // With no selected rows the handler returns before asking anything.
                if (dataGridViewAccessories.SelectedRows.Count == 0)
                    return;
                // The message box is owned by a new TopMost form so the question appears above
                // other windows.
                if (System.Windows.Forms.MessageBox.Show(new System.Windows.Forms.Form { TopMost = true }, "Delete the selected(s) accessories?", "Confirm",
                    System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
                var indexList = new System.Collections.Generic.List<int>();
                // Collects the grid index of each selected row; these indexes stand for stored
                // list positions. They follow SelectedRows order, which need not be ascending, and
                // are passed on unchanged.
                for (int i = 0; i < dataGridViewAccessories.SelectedRows.Count; i++)
                {
                    indexList.Add(dataGridViewAccessories.SelectedRows[i].Index);
                }
                if (indexList.Count > 0)
                {
                    Class.GalrevelAccessories.GalrevelAccessoriesClass.DeleteGalrevelAccessories(indexList);
                    // The grid is rebuilt after the deletion, but the edit fields keep their
                    // previous values.
                    mountGalrevelAccessoriesDatagrid();
                }
            }
            catch
            { }
        }

        private void buttonXAccessoriesAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                Controles.Add_Products_and_Geomechanic.AddGalrevelAccessories ea = new Controles.Add_Products_and_Geomechanic.AddGalrevelAccessories();
                ea.TopMost = true;
                // Shown modally; this handler does not rebuild the grid after the dialog closes.
                ea.ShowDialog();
            }
            catch
            { }
        }

        private void dataGridViewAccessoriesDatagridview_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {
                var dg = (System.Windows.Forms.DataGridView)sender;
                // Clicks on the header row arrive with RowIndex -1 and are ignored.
                if (e.RowIndex >= 0)
                {
                    // The list is re-read from the database on each click rather than taken from
                    // AllGalrevelAccessories.
                    var geomechanicsConfiguration = Class.Database.DatabaseExtraction.getAllJson().FirstOrDefault(x => x.configName == "galrevelAccessories");
                    var allGalrevelAccessories = new System.Collections.Generic.List<Class.GalrevelAccessories.GalrevelAccessories>();
                    if (geomechanicsConfiguration != null)
                    {
                        allGalrevelAccessories = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<Class.GalrevelAccessories.GalrevelAccessories>>(geomechanicsConfiguration.stringValue);
                    }
                    // A row index beyond the stored list leaves the edit fields unchanged.
                    if (e.RowIndex < allGalrevelAccessories.Count)
                    {
                        mountGalrevelAccessories(allGalrevelAccessories[e.RowIndex]);
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }
        public void mountGalrevelAccessoriesDatagrid()
        {
            // Filling the grid is delegated to GalrevelAccessoriesClass.MountDataGrid, which sets
            // the row order that the update and delete handlers rely on.
            Class.GalrevelAccessories.GalrevelAccessoriesClass.MountDataGrid(dataGridViewAccessories);
        }
        /// <summary>
        /// Called after an update and on each cell click. If an assignment throws, the controls
        /// after it keep their old values.
        /// </summary>
        public void mountGalrevelAccessories(Class.GalrevelAccessories.GalrevelAccessories ea)
        {
            try
            {
                textBoxAccessoriesName.Text = ea.Name;
                doubleInputAccessoriesWeight.Value = ea.Weight;
                doubleInputAccessoriesDiscount.Value = ea.Discount;
                doubleInputAccessoriesLength.Value = ea.Length;
                doubleInputAccessoriesPrice.Value = ea.Price;
                checkBoxAccessoryNullVolume.Checked = ea.NullVolume;
            }
            catch
            {

            }
        }

        private void buttonItemReadFromAustin_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Shows the AustinLoadFromLogger window modally.
                ZenneVia.AustinLoadFromLogger w = new ZenneVia.AustinLoadFromLogger();
                w.ShowDialog();
            }
            catch
            { }
        }

        private void buttonItem77_Click(object sender, System.EventArgs e)
        {
            // iredesExist(false) decides whether the view opens; otherwise a toast says no holes
            // have that data.
            if (iredesExist(false))
            {
                IRedesControlViewModel.ShowView();
            }
            else
            {
                DevComponents.DotNetBar.ToastNotification.Show(this,
                    "You don't have holes with IRedes data (quality and planning)...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
            }
        }
        #endregion

    }
}
