/*
 * Manages the booster, bulk and cartridge product tabs of the main form. Grids are filled from the
 * explosives read through DatabaseExtraction.getExplosives, and choosing a row shows that
 * product's fields in the editors, converted to imperial units when the configuration is not
 * metric. Delete and update handlers first change the database, then update the in-memory
 * allExplosives list and any charge rules that point at the product, and finally refill the grid.
 * Bulk updates also recalculate crush-and-crack values and the charge cylinder of each borehole on
 * the terrain. Every handler wraps its work in an empty catch, so a failure ends it quietly with
 * no message.
 */
using System;   
using System.Collections.Generic;  
using System.Linq;  
using System.Text;  
using System.Data;
using System.Management;
using Microsoft.Win32;
using System.Windows.Forms;
using RFID_dll;
using System.Drawing.Imaging;
using TellaRio;
using Calvobex.GoogleMap.Data;
using Calvobex.GoogleMap.WinForms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Data.SqlClient;
using ChargingHole.Core;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using WinFormsGraphicsDevice.Controles.Add_Products;

namespace WinFormsGraphicsDevice
{
    public partial class Main : DevComponents.DotNetBar.RibbonForm
    {
        public void fillDatagridBoosters()
        {
            try
            {
                // Keeps only booster-type explosives. Binding the list lets the grid generate its
                // columns, and column index 2 is read as the product name throughout this form.
                List<WinFormsGraphicsDevice.Class.Elements_Class.Explosives> boostersList = (WinFormsGraphicsDevice.Class.Database.DatabaseExtraction.getExplosives()).Where(x => x.TypeExplosive == WinFormsGraphicsDevice.Class.Elements_Class.Explosives.typeOfExplosive.booster).ToList();
                dataGridViewBoosters.DataSource = boostersList;
                // Shows the details of the first row. If there are no boosters, the indexer throws
                // and the empty catch leaves the grid empty with no details shown.
                mountBooster(dataGridViewBoosters[2, 0].Value.ToString());
            }
            catch
            {

            }
        }



        private void textBoxBoosterName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // In ASCII, 39 is the apostrophe and 34 is the double quote. Encoding.ASCII gives
                // one byte per character here, so byte index i lines up with character i of the
                // text.
                byte[] Bytes = Encoding.ASCII.GetBytes(textBoxBoosterName.Text);
                if (Bytes.Count() > 0)
                {
                    // Stripping runs only when the last character typed is a quote. When it runs,
                    // every quote in the text is removed, not just the last one.
                    if (Bytes.Last() == 39 || Bytes.Last() == 34)
                    {
                        String Text = "";
                        for (int i = 0; i < Bytes.Length; i++)
                        {
                            if (Bytes[i] != 39 && Bytes[i] != 34)
                            {
                                Text = Text + textBoxBoosterName.Text.Substring(i, 1);
                            }
                        }
                        // Assigning the text raises TextChanged again. The cleaned text no longer
                        // ends in a quote, so the second call changes nothing and there is no
                        // loop.
                        textBoxBoosterName.Text = Text;
                    }
                }
            }
            catch
            {

            }
        }

        private void buttonDeleteBooster_Click(object sender, EventArgs e)
        {
            try
            {
                // With no selected row, SelectedRows[0] throws, and the outer catch ends the
                // handler silently. In that case this toast is never reached.
                if (dataGridViewBoosters.SelectedRows[0].Index < 0)
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this, "Select a booster in the grid...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                }
                else
                {
                    // The delete is refused as a whole if any selected booster is named by a
                    // charge rule that is assigned to at least one borehole on the terrain. Names
                    // are compared in lower case.
                    for (int i = 0; i < dataGridViewBoosters.SelectedRows.Count; i++)
                    {
                        if (allChargeRules.Any(x => x.Explosive.ExplosiveName.ToLower() == dataGridViewBoosters[2, dataGridViewBoosters.SelectedRows[i].Index].Value.ToString().ToLower() && Terrain.BoreholesList.Any(p => p.ChargeRuleCode == x.Code)))
                        {
                            DevComponents.DotNetBar.ToastNotification.Show(this, "You are using the booster" + "\n" + dataGridViewBoosters[2, dataGridViewBoosters.SelectedRows[i].Index].Value.ToString() + "\njust now...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                            return;
                        }
                    }
                    // The confirmation text depends on the selection: it gives a count when
                    // several rows are selected, and the single product's name otherwise.
                    if (dataGridViewBoosters.SelectedRows.Count > 1)
                    {
                        if (MessageBox.Show("Are you sure that you want to delete this " + dataGridViewBoosters.SelectedRows.Count + " elements (charge rules associated with it will be deleted too)?", "Remove booster", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (MessageBox.Show("Are you sure that you want to delete this element (charge rules associated with it will be deleted too)?" + "\n" + dataGridViewBoosters[2, dataGridViewBoosters.SelectedRows[0].Index].Value.ToString(), "Remove booster", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return;
                        }
                    }
                    // Lowercased names are collected as each row is deleted in the database, so
                    // the in-memory list can be filtered the same case-insensitive way afterwards.
                    List<string> deletedNames = new List<string>();
                    for (int i = 0; i < dataGridViewBoosters.SelectedRows.Count; i++)
                    {
                        deletedNames.Add(dataGridViewBoosters[2, dataGridViewBoosters.SelectedRows[i].Index].Value.ToString().ToLower());
                        WinFormsGraphicsDevice.Class.Database.DatabaseUpdate.tryDeleteExplosive(dataGridViewBoosters[2, dataGridViewBoosters.SelectedRows[i].Index].Value.ToString());
                    }
                    // Called once, after all the selected products have been deleted.
                    WinFormsGraphicsDevice.Class.Database.DatabaseInserction.minimumOfExplosives();
                    // Rebuilds allExplosives without the deleted names, so the in-memory list
                    // matches the database before the grid is reloaded.
                    allExplosives = (allExplosives.Where(x => !deletedNames.Contains(x.ExplosiveName.ToLower()))).ToList();
                    fillDatagridBoosters();
                    DevComponents.DotNetBar.ToastNotification.Show(this, "Booster deleted...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                }
            }
            catch { }

        }

        private void buttonAddBooster_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the add dialog modally. It receives this form, so it can reach this form's
                // public members, such as fillDatagridBoosters.
                WinFormsGraphicsDevice.Controles.Add_Products.addBooster AddBooster1 = new WinFormsGraphicsDevice.Controles.Add_Products.addBooster(this);
                AddBooster1.ShowDialog(this);
            }
            catch (Exception e1)
            {
            }

        }

        private void mountBulk(string description)
        {
            try
            {
                // Reloads from the database and takes the first name match, ignoring case. If
                // nothing matches, First throws and the editors keep their old values.
                WinFormsGraphicsDevice.Class.Elements_Class.Explosives Bulk = WinFormsGraphicsDevice.Class.Database.DatabaseExtraction.getExplosives().Where(x => x.ExplosiveName.ToLower() == description.ToLower()).First();
                textBoxBulkName.Text = Bulk.ExplosiveName;
                doubleInputDensityBulk.Value = Bulk.Density;
                // The stored price is shown with the discount added back and converted per pound
                // in imperial mode. Example: Price 90 with Descount 10 gives 90 / 0.9 = 100 in
                // metric.
                doubleInputBulkPrice.Value = Bulk.Price / (1 - Bulk.Descount / 100) / (getConfiguration().IsMetric ? 1 : kiloToLibra);
                doubleInputBulkRws.Value = Bulk.Rws;
                doubleInputDescountBulk.Value = Bulk.Descount;
                // VoD is multiplied by meter2feet for display. buttonUpdateBulk_Click divides by
                // the same factor when saving.
                doubleInputBulkVod.Value = Bulk.VoD * (getConfiguration().IsMetric ? 1 : meter2feet);
                doubleInputEffectiveEnergyBulk.Value = Bulk.EffectiveEnergy;
            }
            catch
            {
            }
        }

        /// <summary>
        /// CellClick and CellEnter both refresh the editors, so the details follow both mouse
        /// clicks and keyboard moves between rows. Header cells, which have row index -1, are
        /// skipped.
        /// </summary>
        private void dataGridViewBulk_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0)
                {
                    mountBulk(dataGridViewBulk[2, e.RowIndex].Value.ToString());
                }
            }
            catch { }
        }

        private void dataGridViewBulk_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0)
                {
                    mountBulk(dataGridViewBulk[2, e.RowIndex].Value.ToString());
                }
            }
            catch
            {
            }
        }

        private void buttonUpdateBulk_Click(object sender, EventArgs e)
        {
            try
            {
                // The duplicate-name check below uses a fresh copy from the database, not the
                // in-memory allExplosives.
                List<WinFormsGraphicsDevice.Class.Elements_Class.Explosives> allProducts = WinFormsGraphicsDevice.Class.Database.DatabaseExtraction.getExplosives().ToList();
                if (dataGridViewBulk.SelectedRows[0].Index < 0)
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this, "Select a booster in the grid...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                }
                else
                {
                    // The product being edited is found by the name in the selected row, not by
                    // the edited name. This lets a rename match the old record.
                    WinFormsGraphicsDevice.Class.Elements_Class.Explosives selectedBulk = allProducts.Where(x => x.ExplosiveName.ToLower() == dataGridViewBulk[2, dataGridViewBulk.SelectedRows[0].Index].Value.ToString().ToLower()).First();
                    // A name must keep at least three characters once spaces and apostrophes are
                    // removed. Example: "A B'" becomes "AB", which has length 2 and is rejected.
                    if (textBoxBulkName.Text.Replace(" ", "").Replace("'", "").Length < 3)
                    {
                        DevComponents.DotNetBar.ToastNotification.Show(this, "Invalid Name...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                    }
                    else
                    {
                        // A name clash is checked against every other product of any type,
                        // ignoring case and apostrophes. selectedBulk is excluded by reference, so
                        // keeping the same name is allowed.
                        if (allProducts.Any(x => x != selectedBulk && x.ExplosiveName.ToLower() == textBoxBulkName.Text.Replace("'", "").ToLower()))
                        {
                            DevComponents.DotNetBar.ToastNotification.Show(this, "You are already using this name...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                        }
                        else
                        {
                            // Dimensions are fixed at 1 for bulk products. Price and VoD are
                            // converted back from the display units with the inverse of the
                            // factors mountBulk applies. The price is stored as entered, without
                            // taking the discount off again.
                            WinFormsGraphicsDevice.Class.Elements_Class.Explosives newExplosive = new WinFormsGraphicsDevice.Class.Elements_Class.Explosives { ExplosiveName = textBoxBulkName.Text.Replace("'", ""), Length = 1, Width = 1, Weight = 1, Density = doubleInputDensityBulk.Value, TypeExplosive = WinFormsGraphicsDevice.Class.Elements_Class.Explosives.typeOfExplosive.bulk, Price = doubleInputBulkPrice.Value * ((getConfiguration().IsMetric) ? 1 : kiloToLibra), Rws = doubleInputBulkRws.Value, Descount = doubleInputDescountBulk.Value, VoD = doubleInputBulkVod.Value / ((getConfiguration().IsMetric) ? 1 : meter2feet), EffectiveEnergy = doubleInputEffectiveEnergyBulk.Value };
                            // The grid's old name is passed as the key, so the database record is
                            // found even when the name was changed.
                            if (WinFormsGraphicsDevice.Class.Database.DatabaseUpdate.tryUpdateExplosive(newExplosive, dataGridViewBulk[2, dataGridViewBulk.SelectedRows[0].Index].Value.ToString()))
                            {
                                // The old entry is dropped by its previous name and the new object
                                // is added, so later lookups by the new name find this instance.
                                allExplosives = (allExplosives.Where(x => x.ExplosiveName.ToLower() != dataGridViewBulk[2, dataGridViewBulk.SelectedRows[0].Index].Value.ToString().ToLower())).ToList();
                                allExplosives.Add(newExplosive);
                                //update charge rules
                                for (int i = 0; i < AllChargeRules.Count; i++)
                                {
                                    // Charge rules that used the old name now point at the new
                                    // object, so they pick up the new density, price and energy
                                    // values.
                                    if (AllChargeRules[i].Explosive.ExplosiveName.ToLower() == dataGridViewBulk[2, dataGridViewBulk.SelectedRows[0].Index].Value.ToString().ToLower())
                                    {
                                        AllChargeRules[i].Explosive = newExplosive;
                                    }
                                }

                                fillDatagridBulk();
                                for (int i = 0; i < dataGridViewBulk.Columns.Count; i++)
                                {
                                    // Only the explosivename and price columns stay visible. Every
                                    // column except price is formatted with two decimals.
                                    if (dataGridViewBulk.Columns[i].HeaderText.ToLower() != "explosivename" && dataGridViewBulk.Columns[i].HeaderText.ToLower() != "price")
                                    {
                                        dataGridViewBulk.Columns[i].Visible = false;
                                    }
                                    if (dataGridViewBulk.Columns[i].HeaderText.ToLower() != "price")
                                    {
                                        dataGridViewBulk.Columns[i].DefaultCellStyle.Format = "0.00";
                                    }
                                }
                                fillDatagridBulk();
                                // All rows are deselected first, so exactly one row, the one
                                // holding the saved name, ends up selected for mountBulk.
                                for (int i = 0; i < dataGridViewBulk.Rows.Count; i++)
                                {
                                    dataGridViewBulk.Rows[i].Selected = false;
                                }
                                for (int i = 0; i < dataGridViewBulk.Rows.Count; i++)
                                {
                                    if (dataGridViewBulk[2, i].Value.ToString().ToLower() == newExplosive.ExplosiveName.ToLower())
                                    {
                                        dataGridViewBulk.Rows[i].Selected = true;
                                        break;
                                    }
                                }
                                mountBulk(dataGridViewBulk[2, dataGridViewBulk.SelectedRows[0].Index].Value.ToString());
                                if (AllChargeRules != null)
                                {
                                    for (int i = 0; i < AllChargeRules.Count; i++)
                                    {
                                        // A second pass that uses an exact-case name comparison.
                                        // It points matching rules at the instance now held in
                                        // allExplosives.
                                        if (AllChargeRules[i].Explosive.ExplosiveName == newExplosive.ExplosiveName)
                                        {
                                            AllChargeRules[i].Explosive = allExplosives.Where(x => x.ExplosiveName == newExplosive.ExplosiveName).First(); ;
                                        }
                                    }
                                }
                                // Derived results are recalculated with the updated product: crush
                                // and crack values for the whole form, then the charge cylinder of
                                // each borehole under its charge rule. A failure here is
                                // swallowed, so the success toast still appears.
                                try
                                {
                                    WinFormsGraphicsDevice.Class.Elements_Class.Borehole.CrushAndCrack cr = new WinFormsGraphicsDevice.Class.Elements_Class.Borehole.CrushAndCrack();
                                    cr.calculateAll(this);
                                    foreach (WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole borehole in getTerrain().BoreholesList)
                                    {
                                        WinFormsGraphicsDevice.Class.Elements_Class.Borehole.ChargeRule.calculateChargeCylinder(borehole.ChargeRuleCode, borehole, AllChargeRules);
                                    }
                                }
                                catch
                                {
                                }
                                DevComponents.DotNetBar.ToastNotification.Show(this, "Bulk updated...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                            }
                            else
                            {
                                // Shown when tryUpdateExplosive returns false. In that case the
                                // in-memory list and the charge rules are left unchanged.
                                DevComponents.DotNetBar.ToastNotification.Show(this, "Bulk was not updated...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        public void fillDatagridBulk()
        {
            try
            {
                // Keeps bulk products only and leaves out the entry named exactly "DECK", so it
                // cannot be chosen or edited in this grid.
                List<WinFormsGraphicsDevice.Class.Elements_Class.Explosives> bulksList = (WinFormsGraphicsDevice.Class.Database.DatabaseExtraction.getExplosives()).Where(x => x.TypeExplosive == WinFormsGraphicsDevice.Class.Elements_Class.Explosives.typeOfExplosive.bulk && x.ExplosiveName != "DECK").ToList();
                for (int i = 0; i < bulksList.Count; i++)
                {
                    // Grid prices include the discount again and are rounded to three decimals
                    // before the unit conversion. Example: 90 at 10 % gives 100.000 in metric.
                    // This changes the objects bound to the grid only after they are read, not the
                    // database.
                    bulksList[i].Price = Math.Round(bulksList[i].Price / (1 - bulksList[i].Descount / 100), 3) / ((Configuration.IsMetric) ? 1 : kiloToLibra);
                }
                dataGridViewBulk.DataSource = bulksList;
                // Shows the first bulk row. If the list is empty, the indexer throws and the catch
                // leaves the editors unchanged.
                mountBulk(dataGridViewBulk[2, 0].Value.ToString());
            }
            catch
            {
            }
        }

        private void textBoxBulkName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                byte[] Bytes = Encoding.ASCII.GetBytes(textBoxBulkName.Text);
                if (Bytes.Count() > 0)
                {
                    // Same quote filter as the booster name box, using ASCII codes 39 and 34. It
                    // runs only when the text ends with one of those characters.
                    if (Bytes.Last() == 39 || Bytes.Last() == 34)
                    {
                        String Text = "";
                        for (int i = 0; i < Bytes.Length; i++)
                        {
                            if (Bytes[i] != 39 && Bytes[i] != 34)
                            {
                                Text = Text + textBoxBulkName.Text.Substring(i, 1);
                            }
                        }
                        textBoxBulkName.Text = Text;
                    }
                }
            }
            catch { }
        }

        private void buttonDeleteBulk_Click(object sender, EventArgs e)
        {
            try
            {
                // Follows the same order as the booster delete: an in-use check across all
                // selected rows, then confirmation, then database deletion, then the in-memory
                // update and grid refill.
                if (dataGridViewBulk.SelectedRows[0].Index < 0)
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this, "Select a bulk in the grid...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                }
                else
                {
                    for (int i = 0; i < dataGridViewBulk.SelectedRows.Count; i++)
                    {
                        // A bulk counts as in use only if a charge rule naming it is referenced by
                        // some borehole's ChargeRuleCode. Unused charge rules do not block the
                        // delete.
                        if (allChargeRules.Any(x => x.Explosive.ExplosiveName.ToLower() == dataGridViewBulk[2, dataGridViewBulk.SelectedRows[i].Index].Value.ToString().ToLower() && Terrain.BoreholesList.Any(p => p.ChargeRuleCode == x.Code)))
                        {
                            DevComponents.DotNetBar.ToastNotification.Show(this, "You are using the bulk" + "\n" + dataGridViewBulk[2, dataGridViewBulk.SelectedRows[i].Index].Value.ToString() + "\njust now...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                            return;
                        }
                    }
                    if (dataGridViewBulk.SelectedRows.Count > 1)
                    {
                        if (MessageBox.Show("Are you sure that you want to delete this " + dataGridViewBulk.SelectedRows.Count + " elements (charge rules associated with it will be deleted too)?", "Remove bulk", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (MessageBox.Show("Are you sure that you want to delete this element (charge rules associated with it will be deleted too)?" + "\n" + dataGridViewBulk[2, dataGridViewBulk.SelectedRows[0].Index].Value.ToString(), "Remove bulk", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return;
                        }
                    }
                    List<string> deletedNames = new List<string>();
                    for (int i = 0; i < dataGridViewBulk.SelectedRows.Count; i++)
                    {
                        deletedNames.Add(dataGridViewBulk[2, dataGridViewBulk.SelectedRows[i].Index].Value.ToString().ToLower());
                        WinFormsGraphicsDevice.Class.Database.DatabaseUpdate.tryDeleteExplosive(dataGridViewBulk[2, dataGridViewBulk.SelectedRows[i].Index].Value.ToString());
                    }
                    // Runs once, after all the selected bulk products have been deleted.
                    WinFormsGraphicsDevice.Class.Database.DatabaseInserction.minimumOfExplosives();
                    // Removes the deleted names from allExplosives, ignoring case, so the
                    // in-memory list matches the database.
                    allExplosives = (allExplosives.Where(x => !deletedNames.Contains(x.ExplosiveName.ToLower()))).ToList();
                    fillDatagridBulk();
                    DevComponents.DotNetBar.ToastNotification.Show(this, "Bulk deleted...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                }
            }
            catch { }
        }

        private void buttonAddBulk_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the add dialog modally and gives it this form.
                WinFormsGraphicsDevice.Controles.Add_Products.addBulk AddBulk1 = new WinFormsGraphicsDevice.Controles.Add_Products.addBulk(this);
                AddBulk1.ShowDialog(this);
            }
            catch { }
        }

        private void buttonSendBulkList_Click(object sender, EventArgs e)
        {
            try
            {
                // The web-services helper is created the first time it is needed and then reused
                // by both send buttons.
                if (WebServices == null)
                {
                    WebServices = new WinFormsGraphicsDevice.Class.WebServices.WebServices(this);
                }
                // Sends only bulk-type products taken from AllExplosives, not the rows currently
                // shown in the grid.
                WebServices.updateProductsToCloud(AllExplosives.Where(x => x.TypeExplosive == WinFormsGraphicsDevice.Class.Elements_Class.Explosives.typeOfExplosive.bulk).ToList());
            }
            catch { }
        }

        private void buttonImportSharedBulk_Click(object sender, EventArgs e)
        {
            try
            {
                // The import dialog is opened for bulk products only. Owner is set before the
                // modal call, so the dialog stays tied to this form.
                WinFormsGraphicsDevice.Controles.ImportAndExport.ImportShared Form = new WinFormsGraphicsDevice.Controles.ImportAndExport.ImportShared(this, WinFormsGraphicsDevice.Class.Elements_Class.Explosives.typeOfExplosive.bulk);
                Form.Owner = this;
                Form.ShowDialog();
            }
            catch { }
        }

        private void buttonSendCartridgeList_Click(object sender, EventArgs e)
        {
            try
            {
                if (WebServices == null)
                {
                    WebServices = new WinFormsGraphicsDevice.Class.WebServices.WebServices(this);
                }
                // Same upload as the bulk send, filtered to cartridge-type products.
                WebServices.updateProductsToCloud(AllExplosives.Where(x => x.TypeExplosive == WinFormsGraphicsDevice.Class.Elements_Class.Explosives.typeOfExplosive.cartridge).ToList());
            }
            catch { }
        }

        private void buttonImportSharedCartridge_Click(object sender, EventArgs e)
        {
            try
            {
                // Same import dialog as for bulk, opened for cartridge products.
                WinFormsGraphicsDevice.Controles.ImportAndExport.ImportShared Form = new WinFormsGraphicsDevice.Controles.ImportAndExport.ImportShared(this, WinFormsGraphicsDevice.Class.Elements_Class.Explosives.typeOfExplosive.cartridge);
                Form.Owner = this;
                Form.ShowDialog();
            }
            catch { }
        }

        private void mountCartridge(string description)
        {
            try
            {
                // Looks the cartridge up by name, ignoring case, from a fresh database read. If
                // nothing matches, the editors keep their previous values.
                WinFormsGraphicsDevice.Class.Elements_Class.Explosives Cartridge = WinFormsGraphicsDevice.Class.Database.DatabaseExtraction.getExplosives().Where(x => x.ExplosiveName.ToLower() == description.ToLower()).First();
                textBoxCartridgeName.Text = Cartridge.ExplosiveName;
                // Stored length and diameter are multiplied by 1000 for display, after the mm2in
                // factor in imperial mode. Example: a stored length of 0.4 shows as 400 in metric.
                integerInputCartridgeLength.Value = Cartridge.Length * ((getConfiguration().IsMetric) ? 1 : mm2in) * 1000;
                integerInputCartridgeDiameter.Value = Cartridge.Width * ((getConfiguration().IsMetric) ? 1 : mm2in) * 1000;
                // Weight is scaled the same way, using grama2onza as the imperial factor.
                integerInputCartridgeWeight.Value = Cartridge.Weight * ((getConfiguration().IsMetric) ? 1 : grama2onza) * 1000;
                // The price is shown as the list price before the discount, per pound in imperial
                // mode, the same way as for bulk.
                doubleInputCartridgePrice.Value = Cartridge.Price / (1 - Cartridge.Descount / 100) / ((getConfiguration().IsMetric) ? 1 : kiloToLibra);
                doubleInputCartridgeRws.Value = Cartridge.Rws;
                doubleInputDescountCartridge.Value = Cartridge.Descount;
                doubleInputCrushingFactor.Value = Cartridge.Crushing;
                doubleInputCartridgeDensity.Value = Cartridge.Density;
                doubleInputCartridgeVod.Value = Cartridge.VoD * ((getConfiguration().IsMetric) ? 1 : meter2feet);
                doubleInputEffectiveEnergyCartridge.Value = Cartridge.EffectiveEnergy;
            }
            catch
            {
            }
        }

        private void dataGridViewCartridge_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0)
                {
                    mountCartridge(dataGridViewCartridge[2, e.RowIndex].Value.ToString());
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fires when the current cell changes, including from the keyboard, so the cartridge
        /// details follow the arrow keys as well as clicks.
        /// </summary>
        private void dataGridViewCartridge_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0)
                {
                    mountCartridge(dataGridViewCartridge[2, e.RowIndex].Value.ToString());
                }
            }
            catch
            {
            }
        }
    }
}
