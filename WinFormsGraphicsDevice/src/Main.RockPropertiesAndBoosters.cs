/*
 * Handlers and fill routines of the main form for the detonator, drilling, rock property and
 * booster lists. Each grid is bound to a fresh list from DatabaseExtraction, and selecting a row
 * looks the record up again by the name in a fixed column, then copies it into the editor controls
 * through the mount methods. The update and delete handlers check the selection and the typed
 * name, call DatabaseUpdate with the old name as the key, then refill the grids, reselect a row
 * and refresh the in-memory caches. Values are converted between stored and shown units according
 * to the configuration's IsMetric flag. Most bodies sit in empty catch blocks, so any exception
 * ends the step with no message.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Charts;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using Microsoft.CSharp;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NGenerics;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RFID_dll;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Properties;
using WEF = global::Microsoft.Win32.SafeHandles;
using TellaRio;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;
using FontFamily = System.Drawing.FontFamily;
using GraphicsPath = System.Drawing.Drawing2D.GraphicsPath;
using Image = System.Drawing.Image;
using Pen = System.Drawing.Pen;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using Size = System.Drawing.Size;
using SizeF = System.Drawing.SizeF;
using Column = DevComponents.DotNetBar.SuperGrid.GridColumn;
using Cursor = System.Windows.Forms.Cursor;
using HorizontalAlignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment;
using Label = System.Windows.Forms.Label;
using Panel = System.Windows.Forms.Panel;
using Timer = System.Windows.Forms.Timer;
using ChargingHole.Core;
using System.Configuration;
using System.Diagnostics.Eventing.Reader;
using System.Runtime.CompilerServices;
using Detonator = WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator;

namespace WinFormsGraphicsDevice
{
    public partial class Main : RibbonForm
    {
        /// <summary>
        /// Deletes every selected detonator row. It refuses the whole batch if any selected
        /// detonator is used by a terrain connection or as a borehole's in-hole detonator. It asks
        /// for confirmation, deletes each row by name, then reloads the detonator cache and the
        /// side bar.
        /// </summary>
        private void buttonDetonatorDelete_Click(object sender, EventArgs e)
        {
            // If no row is selected, SelectedRows[0] throws and the empty catch at the end ends
            // the handler without a message.
            try
            {
                if (dataGridViewDetonators.SelectedRows[0].Index < 0)
                {
                    ToastNotification.Show(this, "Select a detonator in the grid...", null, 3000, eToastGlowColor.Red);
                    return;
                }

                bool deleteit = true;
                // Column 6 of the detonator grid holds the name, and all matching below is
                // case-insensitive. A single selected detonator in use stops the whole deletion
                // before the confirmation prompt.
                for (int i = 0; i < dataGridViewDetonators.SelectedRows.Count; i++)
                {
                    //Se o detonador for usado em alguma conexão, não deleta
                    if (Terrain.ListConnections.Any(x => x.Detonator.Name.ToLower() == dataGridViewDetonators[6, dataGridViewDetonators.SelectedRows[i].Index].Value.ToString().ToLower()))
                    {
                        ToastNotification.Show(this, "You are using the detonator\n" + dataGridViewDetonators[6, dataGridViewDetonators.SelectedRows[i].Index].Value.ToString().ToLower() + "\njust now...", null, 3000, eToastGlowColor.Red);
                        return;
                    }
                    //Se o detonador estiver sendo usado na iniciação do furo, não deleta
                    else if (Terrain.BoreholesList.Where(x => x.InholeDetonator != null).Any(x => x.InholeDetonator.Name.ToLower() == dataGridViewDetonators[6, dataGridViewDetonators.SelectedRows[i].Index].Value.ToString().ToLower()))
                    {
                        ToastNotification.Show(this, "You are using the detonator\n" + dataGridViewDetonators[6, dataGridViewDetonators.SelectedRows[i].Index].Value.ToString().ToLower() + "\njust now...", null, 3000, eToastGlowColor.Red);
                        return;
                    }


                }

                // The prompt wording depends on the count: several rows show only the number, and
                // a single row shows its name.
                if (dataGridViewDetonators.SelectedRows.Count > 1)
                {
                    if (MessageBox.Show("Are you sure that you want to delete this " + dataGridViewDetonators.SelectedRows.Count + " elements?", "Remove detonator", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) { return; }
                }
                else
                {
                    if (MessageBox.Show("Are you sure that you want to delete this element?\n" + dataGridViewDetonators[6, dataGridViewDetonators.SelectedRows[0].Index].Value.ToString(), "Remove detonator", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) { return; }
                }

                // deleteit is overwritten on each pass, so the toast chosen below follows the
                // result of the last deletion call.
                for (int i = 0; i < dataGridViewDetonators.SelectedRows.Count; i++)
                {
                    deleteit = DatabaseUpdate.tryDeleteDetonator(dataGridViewDetonators[6, dataGridViewDetonators.SelectedRows[i].Index].Value.ToString());
                }
                // This runs after the deletion loop whether or not the deletions succeeded.
                DatabaseInserction.minimumOfDetonators();
                if (deleteit)
                {
                    // Only the first selected row's name is removed from the cache here, and the
                    // grid is rebuilt from the database by fillDatagridDetonators.
                    AllDetonators = AllDetonators.Where(x => x.Name.ToLower() != dataGridViewDetonators[6, dataGridViewDetonators.SelectedRows[0].Index].Value.ToString().ToLower()).ToList();

                    fillDatagridDetonators();

                    ToastNotification.Show(this, "Detonator deleted...", null, 3000, eToastGlowColor.Red);
                }
                else
                {
                    ToastNotification.Show(this, "Detonator was not deleted...", null, 3000, eToastGlowColor.Red);
                }

                // The cache is reloaded from the database on both branches, so it matches the
                // stored rows even after the filtering above.
                AllDetonators = DatabaseExtraction.getDetonators();//Atualiza a tabela princupal do programa que armazenda os detonadores
                fillDetonators();//Atualiza na aba SideBar do programa
            }
            catch { };
        }
        private void buttonAddDetonator_Click(object sender, EventArgs e)
        {
            try
            {
                // The add dialog receives this form and is shown modally, so this handler resumes
                // only after it closes.
                var addProducts = new Controles.Add_Products.addDetonators(this);
                addProducts.ShowDialog(this);
            }
            catch { };
        }

        /// <summary>
        /// Refreshes the side bar detonators, then binds a new database list to the grid and shows
        /// the first row's detonator in the editor. If the grid is empty, reading row 0 throws and
        /// the empty catch skips that display step.
        /// </summary>
        public void fillDatagridDetonators()
        {
            try
            {
                fillDetonators();

                List<Detonator> aux2 = DatabaseExtraction.getDetonators();
                // Only Cord detonators are scaled, and only when the configuration is not metric.
                // Their price is multiplied by 3.28084, the number of feet in a meter, so a price
                // of 2.00 is shown as 6.56. This changes only the objects bound to the grid;
                // nothing here writes the value back.
                for (int i = 0; i < aux2.Count; i++)
                {
                    if (aux2[i].TypeDetonator == Detonator.typeOfDetonator.Cord && !getConfiguration().IsMetric)
                    {
                        aux2[i].Price = aux2[i].Price * 3.28084;
                    }
                }

                dataGridViewDetonators.DataSource = aux2;
                mountDetonator(dataGridViewDetonators[6, 0].Value.ToString());
            }
            catch { };
        }

        /// <summary>
        /// Preenche as informações do equipamento de perfuração na aba "Explosive and Products" na opção "Submenu - Drilling"
        /// </summary>
        public void fillDrilling()
        {
            // Prices are stored in the database's unit and divided by meter2feet when the
            // configuration is not metric, before the list is bound.
            List<Drilling> list = DatabaseExtraction.getDrillingFromDB(this);
            for (int i = 0; i < list.Count; i++)
            {
                if (Configuration.IsMetric)
                {
                    list[i].Price = list[i].Price / 1;
                }
                else
                {
                    list[i].Price = list[i].Price / meter2feet;
                }
            }


            dataGridViewDrilling.DataSource = list;
            // Only the name and price columns stay visible, and the price column is formatted with
            // two decimals.
            for (int i = 0; i < dataGridViewDrilling.Columns.Count; i++)
            {
                if (dataGridViewDrilling.Columns[i].HeaderText.ToLower() != "price" && dataGridViewDrilling.Columns[i].HeaderText.ToLower() != "name")
                {
                    dataGridViewDrilling.Columns[i].Visible = false;
                }
                if (dataGridViewDrilling.Columns[i].HeaderText.ToLower() == "price") { dataGridViewDrilling.Columns[i].DefaultCellStyle.Format = "0.00"; }
            }
            // The row count check keeps an empty list from reading row 0, and the first drilling
            // item is shown in the editor.
            if (dataGridViewDrilling.Rows.Count > 0)
            {
                mountDrillingDataGrid(dataGridViewDrilling[0, 0].Value.ToString());
            }
        }

        /// <summary>
        /// Coloca no display da aba "Explosive and Products" na opção "Submenu - Drilling" o equipamneto que o mouse estiver selecionando no datagrid
        /// </summary>
        /// <param name="name">Nome do equipamento de perfuração</param>
        private void mountDrillingDataGrid(string name)
        {
            // First throws when no drilling item has exactly this name, a case-sensitive match.
            // The catch then leaves the editor fields as they were.
            try
            {
                Drilling drill = DatabaseExtraction.getDrillingFromDB(this).First(x => x.Name == name);
                // The editor shows the stored price divided by meter2feet and the diameter
                // multiplied by mm2in when the configuration is not metric. In metric mode both
                // pass through unchanged.
                doubleInputDrillingPrice.Value = drill.Price / (getConfiguration().IsMetric ? 1 : meter2feet);
                drillingName.Text = drill.Name;
                drillingDiameter.Value = drill.Diameter * (getConfiguration().IsMetric ? 1 : mm2in);
            }
            catch { }
        }

        private void buttonImportRock_Click(object sender, EventArgs e)
        {
            // The import dialog receives this form and runs modally.
            var importRocks = new Controles.Import.ImportRocks(this);
            importRocks.ShowDialog(this);
        }

        /// <summary>
        /// Saves the editor fields over the selected rock, which is found by the name in column 0.
        /// A failed selection, a short name or a name that another rock already uses stops the save
        /// with a toast.
        /// </summary>
        private void buttonUpdateRockGeomechanics_Click(object sender, EventArgs e)
        {
            try
            {
                List<RockProperties> list = DatabaseExtraction.getRockProperties(this);

                if (dataGridViewRockProperties.SelectedRows[0].Index < 0)
                {
                    ToastNotification.Show(this, "Select a rock on the grid...", null, 3000, eToastGlowColor.Red);
                    return;
                }
                // First throws when no stored rock matches the grid name, and the outer catch then
                // ends the handler.
                RockProperties selectedRockProperties = list.First(x => x.RockName.ToLower() == dataGridViewRockProperties[0, dataGridViewRockProperties.SelectedRows[0].Index].Value.ToString().ToLower());

                // Spaces and apostrophes are removed before counting, and at least 5 characters
                // must remain. For example, "Gr an" becomes "Gran", which has 4 characters and is
                // rejected.
                if (textBoxRockName.Text.Replace(" ", "").Replace("'", "").Length < 5)
                {
                    ToastNotification.Show(this, "Invalid Name...", null, 3000, eToastGlowColor.Red);
                    return;
                }
                else if (list.Any(x => x != selectedRockProperties && x.RockName.ToLower() == textBoxRockName.Text.Replace("'", "").ToLower()))
                {
                    ToastNotification.Show(this, "You are already using this name...", null, 3000, eToastGlowColor.Red);
                    return;
                }

                RockProperties newRockProp = new RockProperties(this)
                {
                    RockName = textBoxRockName.Text,
                    Compressive = integerInputRockCompresiv.Value,
                    Density = doubleInputRockDensity.Value,
                    RockFactor = doubleInputRockFactor.Value,
                    Young = integerInputRockYoung.Value,
                    DynamicCompresive = doubleInputCompressiveStrength.Value,
                    PoissonsRatios = doubleInputPoissonsRatio.Value,
                    DynamicTensile = doubleInputCompresiveTensileStrength.Value,
                    DynamicConfined = doubleInputCompresiveConfinedStrngth.Value
                };
                // The old name from the grid identifies the record to replace, so renaming the
                // rock is allowed.
                if (DatabaseUpdate.tryUpdateRockPropertie(newRockProp, dataGridViewRockProperties[0, dataGridViewRockProperties.SelectedRows[0].Index].Value.ToString()))
                {
                    allExplosives = allExplosives.Where(x => x.ExplosiveName.ToLower() != dataGridViewRockProperties[0, dataGridViewRockProperties.SelectedRows[0].Index].Value.ToString().ToLower()).ToList();

                    // The grid is refilled and every column except RockName is hidden. The renamed
                    // row is then selected by its new name, so the editor shows the saved values.
                    fillDatagridRockProperties();
                    for (int i = 0; i < dataGridViewRockProperties.Columns.Count; i++)
                    {
                        if (dataGridViewRockProperties.Columns[i].HeaderText.ToLower() != "rockname")
                        {
                            dataGridViewRockProperties.Columns[i].Visible = false;
                        }
                    }
                    for (int i = 0; i < dataGridViewRockProperties.Rows.Count; i++)
                    {
                        if (dataGridViewRockProperties[0, i].Value.ToString().ToLower() == newRockProp.RockName.ToLower())
                        {
                            dataGridViewRockProperties.Rows[i].Selected = true;
                            break;
                        }
                    }
                    mountRockPropertie(dataGridViewRockProperties[0, dataGridViewRockProperties.SelectedRows[0].Index].Value.ToString());
                    ToastNotification.Show(this, "Rock properties updated...", null, 3000, eToastGlowColor.Red);

                }
                else
                {
                    ToastNotification.Show(this, "Rock properties was not updated...", null, 3000, eToastGlowColor.Red);
                }

            }
            catch { };
        }
        private void buttonFindRockFactor_Click(object sender, EventArgs e)
        {
            // The classification form is opened modally with this form and a null second argument.
            var genoForm = new Controles.GeomechanicalClassification(this, null);
            genoForm.ShowDialog(this);
        }
        private void buttonAddRockPropertie_Click(object sender, EventArgs e)
        {
            try
            {
                var addProducts = new Controles.Add_Products_and_Geomechanic.addGeomechanic(this);
                addProducts.ShowDialog(this);
            }
            catch { };
        }
        /// <summary>
        /// Deletes the first selected rock after three checks: no selected row may be the rock in
        /// use (rockProperties), at least one other rock must remain, and the user must confirm.
        /// </summary>
        private void buttonDeleteRockPropertie_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridViewRockProperties.SelectedRows[0].Index < 0)
                {
                    ToastNotification.Show(this, "Select a rock propertie on the grid...", null, 3000, eToastGlowColor.Red);
                    return;
                }

                // Every selected row is checked against the rock in use, but only the first
                // selected row is deleted below.
                for (int i = 0; i < dataGridViewRockProperties.SelectedRows.Count; i++)
                {
                    if (dataGridViewRockProperties[0, dataGridViewRockProperties.SelectedRows[i].Index].Value.ToString().ToLower() == rockProperties.RockName.ToLower())
                    {
                        ToastNotification.Show(this, "You are using the rock\n" + dataGridViewRockProperties[0, dataGridViewRockProperties.SelectedRows[i].Index].Value.ToString() + "\njust now...", null, 3000, eToastGlowColor.Red);
                        return;
                    }
                }

                // The count is the number of stored rocks whose name differs from the first
                // selected one. Zero means that this rock is the last one left, and deleting it is
                // refused.
                if (DatabaseExtraction.getRockProperties(this).Where(x => x.RockName.ToLower() != dataGridViewRockProperties[0, dataGridViewRockProperties.SelectedRows[0].Index].Value.ToString().ToLower()).ToList().Count == 0)
                {
                    ToastNotification.Show(this, "You can't eliminate all rocks...", null, 3000, eToastGlowColor.Red);
                    return;
                }
                if (MessageBox.Show("Are you sure that you want to delete this element?\n" + dataGridViewRockProperties[0, dataGridViewRockProperties.SelectedRows[0].Index].Value.ToString(), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) { return; }

                DatabaseUpdate.tryDeleteRockPropertie(dataGridViewRockProperties[0, dataGridViewRockProperties.SelectedRows[0].Index].Value.ToString());

                // Refilling the grid also shows its first row in the editor and updates the
                // topography rock.
                fillDatagridRockProperties();
                ToastNotification.Show(this, "Rock propertie deleted...", null, 3000, eToastGlowColor.Red);

            }
            catch { }
        }
        /// <summary>
        /// Entering any cell of a data row loads that row's rock, by the name in column 0, into the
        /// editor. Header cells have a RowIndex below zero and are ignored.
        /// </summary>
        private void dataGridViewRockProperties_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0)
                {
                    mountRockPropertie(dataGridViewRockProperties[0, e.RowIndex].Value.ToString());
                }
            }
            catch { }
        }

        /// <summary>
        /// Binds a fresh database list, shows row 0 in the editor and then calls
        /// updateTopographyRock. If the list is empty, reading row 0 throws and the topography
        /// update is skipped.
        /// </summary>
        public void fillDatagridRockProperties()
        {
            try
            {
                List<RockProperties> list = DatabaseExtraction.getRockProperties(this);
                dataGridViewRockProperties.DataSource = list;
                mountRockPropertie(dataGridViewRockProperties[0, 0].Value.ToString());
                updateTopographyRock();
            }
            catch { };


        }
        /// <summary>
        /// Writes a given rock factor straight into the editor field without touching the database.
        /// </summary>
        public void updateRockFactor(double rfactor)
        {
            try
            {
                doubleInputRockFactor.Value = rfactor;
            }
            catch { }
        }

        /// <summary>
        /// Copies the RockProperties factor into the editor only when the editor already shows that
        /// rock's name, an exact case-sensitive comparison. This keeps a different rock's fields
        /// from taking on this value.
        /// </summary>
        public void updateRockFactor()
        {
            try
            {
                if (textBoxRockName.Text == RockProperties.RockName)
                {
                    doubleInputRockFactor.Value = RockProperties.RockFactor;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Finds the rock case-insensitively by name and fills every editor field from it. If no
        /// rock matches, First throws and the fields keep their old values.
        /// </summary>
        private void mountRockPropertie(string description)
        {
            try
            {
                RockProperties aux = DatabaseExtraction.getRockProperties(this).Where(x => x.RockName.ToLower() == description.ToLower()).First();
                textBoxRockName.Text = aux.RockName;
                doubleInputRockDensity.Value = aux.Density;
                integerInputRockCompresiv.Value = aux.Compressive;
                integerInputRockYoung.Value = aux.Young;
                doubleInputRockFactor.Value = aux.RockFactor;
                doubleInputCompressiveStrength.Value = aux.DynamicCompresive;
                doubleInputCompresiveConfinedStrngth.Value = aux.DynamicConfined;
                doubleInputCompresiveTensileStrength.Value = aux.DynamicTensile;
                doubleInputPoissonsRatio.Value = aux.PoissonsRatios;
            }
            catch { }

        }
        /// <summary>
        /// Fills the booster editor from the stored explosive of this name. Length and width are
        /// stored in meters and shown as value × 1000 × (1 or mm2in), so 0.1 m is shown as 100 in
        /// metric mode. Weight uses the same ×1000 step with grama2onza.
        /// </summary>
        private void mountBooster(string description)
        {
            try
            {
                Explosives aux = DatabaseExtraction.getExplosives().Where(x => x.ExplosiveName.ToLower() == description.ToLower()).First();
                textBoxBoosterName.Text = aux.ExplosiveName;
                integerInputBoosterLength.Value = aux.Length * 1000 * (getConfiguration().IsMetric ? 1 : mm2in);
                integerInputBoosterWidth.Value = aux.Width * 1000 * (getConfiguration().IsMetric ? 1 : mm2in);
                integerInputBoosterWeight.Value = aux.Weight * 1000 * (getConfiguration().IsMetric ? 1 : grama2onza);
                // The shown price is the stored price undone from its discount: stored 90 with
                // Descount 10 is shown as 90 / (1 − 0.10) = 100.
                doubleInputBoosterPrice.Value = aux.Price / (1 - (aux.Descount / 100));
                doubleInputDescountBooster.Value = aux.Descount;
            }
            catch { }

        }


        /// <summary>
        /// Clicking and entering a cell both load the booster named in column 2, so keyboard and
        /// mouse navigation update the editor the same way.
        /// </summary>
        private void dataGridViewBoosters_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0)
                {
                    mountBooster(dataGridViewBoosters[2, e.RowIndex].Value.ToString());
                }
            }
            catch { }
        }
        private void dataGridViewBoosters_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0)
                {
                    mountBooster(dataGridViewBoosters[2, e.RowIndex].Value.ToString());
                }
            }
            catch { }
        }
        /// <summary>
        /// Saves the booster editor over the selected booster and replaces it in allExplosives. It
        /// then points the matching charge rules to the new object and recalculates the crush and
        /// crack results and each borehole's charge cylinder.
        /// </summary>
        private void buttonUpdateBooster_Click(object sender, EventArgs e)
        {
            try
            {
                List<Explosives> aux = DatabaseExtraction.getExplosives().ToList();

                if (dataGridViewBoosters.SelectedRows[0].Index < 0)
                {
                    ToastNotification.Show(this, "Select a booster in the grid...", null, 3000, eToastGlowColor.Red);
                    return;
                }

                // Column 2 of the booster grid holds the explosive name, and the name rules below
                // match those for rocks.
                Explosives selectedBooster = aux.First(x => x.ExplosiveName.ToLower() == dataGridViewBoosters[2, dataGridViewBoosters.SelectedRows[0].Index].Value.ToString().ToLower());

                if (textBoxBoosterName.Text.Replace(" ", "").Replace("'", "").Length < 5)
                {
                    ToastNotification.Show(this, "Invalid Name...", null, 3000, eToastGlowColor.Red);
                    return;
                }
                else if (aux.Any(x => x != selectedBooster && x.ExplosiveName.ToLower() == textBoxBoosterName.Text.Replace("'", "").ToLower()))
                {
                    ToastNotification.Show(this, "You are already using this name...", null, 3000, eToastGlowColor.Red);
                    return;
                }
                // The editor values are converted back to stored units, the reverse of
                // mountBooster. For example, 100 mm in metric mode becomes 100 / 1000 / 1 = 0.1 m.
                // The density is fixed at 1.1 and the type at booster. The price is saved as
                // typed.
                Explosives aux2 = new Explosives()
                {
                    ExplosiveName = textBoxBoosterName.Text.Replace("'", ""),
                    Length = ((double)integerInputBoosterLength.Value / 1000) / (getConfiguration().IsMetric ? 1 : mm2in),
                    Width = ((double)integerInputBoosterWidth.Value / 1000) / (getConfiguration().IsMetric ? 1 : mm2in),
                    Weight = ((double)integerInputBoosterWeight.Value / 1000) / (getConfiguration().IsMetric ? 1 : grama2onza),
                    Density = 1.1,
                    TypeExplosive = Explosives.typeOfExplosive.booster,
                    Price = doubleInputBoosterPrice.Value,
                    Descount = doubleInputDescountBooster.Value
                };
                // The old grid name is the key, so a renamed booster replaces its own record.
                if (DatabaseUpdate.tryUpdateExplosive(aux2, dataGridViewBoosters[2, dataGridViewBoosters.SelectedRows[0].Index].Value.ToString()))
                {
                    // The old cache entry is dropped by its old name before the new object is
                    // added. This keeps a single entry whether or not the name changed.
                    allExplosives = allExplosives.Where(x => x.ExplosiveName.ToLower() != dataGridViewBoosters[2, dataGridViewBoosters.SelectedRows[0].Index].Value.ToString().ToLower()).ToList();
                    allExplosives.Add(aux2);

                    // Charge rules that used the old name are pointed to the new object. This must
                    // happen before fillDatagridBoosters, which rebuilds the grid and makes the
                    // old name unreadable from the selection.
                    for (int i = 0; i < AllChargeRules.Count; i++)
                    {
                        if (AllChargeRules[i].Explosive.ExplosiveName.ToLower() == dataGridViewBoosters[2, dataGridViewBoosters.SelectedRows[0].Index].Value.ToString().ToLower())
                        {
                            AllChargeRules[i].Explosive = aux2;
                        }
                    }
                    fillDatagridBoosters();
                    for (int i = 0; i < dataGridViewBoosters.Columns.Count; i++)
                    {
                        if (dataGridViewBoosters.Columns[i].HeaderText.ToLower() != "explosivename" && dataGridViewBoosters.Columns[i].HeaderText.ToLower() != "price")
                        {
                            dataGridViewBoosters.Columns[i].Visible = false;
                        }
                        if (dataGridViewBoosters.Columns[i].HeaderText.ToLower() != "price") { dataGridViewBoosters.Columns[i].DefaultCellStyle.Format = "0.00"; }
                    }

                    // The selection is cleared first, so SelectedRows[0] below is the renamed
                    // booster and not a row that stayed selected.
                    for (int i = 0; i < dataGridViewBoosters.Rows.Count; i++)
                    {
                        dataGridViewBoosters.Rows[i].Selected = false;
                    }

                    for (int i = 0; i < dataGridViewBoosters.Rows.Count; i++)
                    {
                        if (dataGridViewBoosters[2, i].Value.ToString().ToLower() == aux2.ExplosiveName.ToLower())
                        {
                            dataGridViewBoosters.Rows[i].Selected = true;
                            break;
                        }
                    }
                    mountBooster(dataGridViewBoosters[2, dataGridViewBoosters.SelectedRows[0].Index].Value.ToString());

                    // This second pass matches by the new name and assigns the instance held in
                    // allExplosives, which is aux2 itself after the Add above.
                    if (AllChargeRules != null)
                    {
                        for (int i = 0; i < AllChargeRules.Count; i++)
                        {
                            if (AllChargeRules[i].Explosive.ExplosiveName == aux2.ExplosiveName)
                            {
                                AllChargeRules[i].Explosive = allExplosives.First(x => x.ExplosiveName == aux2.ExplosiveName);
                            }
                        }
                    }
                    // The recalculation has its own empty catch, so a failure here still shows the
                    // "updated" toast. First every crush and crack result is recomputed, then each
                    // borehole's charge cylinder is rebuilt from its ChargeRuleCode and the
                    // updated rules.
                    try
                    {
                        CrushAndCrack calc = new CrushAndCrack();
                        {
                            calc.calculateAll(this);
                        }
                        foreach (var item in getTerrain().BoreholesList)
                        {
                            ChargeRule.calculateChargeCylinder(item.ChargeRuleCode, item, AllChargeRules);
                        }
                    }
                    catch { }

                    ToastNotification.Show(this, "Booster updated...", null, 3000, eToastGlowColor.Red);
                }
                else
                {
                    ToastNotification.Show(this, "Booster was not updated...", null, 3000, eToastGlowColor.Red);
                }

            }
            catch { };
        }
    }
}
