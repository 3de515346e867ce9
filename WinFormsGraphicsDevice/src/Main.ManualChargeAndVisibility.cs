/*
 * Ribbon handlers on the main form export the terrain to CSV, open charging overlays and dialogs,
 * make boreholes visible again and refresh the hole counters. The borehole handlers share one way
 * of choosing their set. If more than two arrow markers exist, they use the boreholes inside the
 * polygon those markers form, and only when more than one lies inside. Otherwise they use the
 * selected boreholes, or all boreholes when none is selected. Overlays are added to the control
 * returned by getXNA(), docked to fill it and brought to the front. Most handlers swallow
 * exceptions silently, and the export reports them with a toast.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.SaveFiles.Export;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Controles;

namespace WinFormsGraphicsDevice
{
    public partial class Main:RibbonForm
    {
        /// <summary>
        /// Writes two files: one with the vertex coordinates and one with the triangle index
        /// triples. Each coordinate is shifted by the configured initial coordinates and written
        /// with three decimals. The comma is replaced with a dot so a culture that uses ',' as the
        /// decimal separator still writes '.'. For example, a vertex X of 12.5 with an initial X of
        /// 1000 is written as "1012.500".
        /// </summary>
        private void buttonItemExportTerrainCSV_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "csv file|*.csv";
                // With no vertices, the handler stops before the save dialog is shown, so no empty
                // file is created.
                if (getTriangulation().getVertexs().Count == 0)
                {
                    ToastNotification.Show(this, "You don't have points...", null, 3000, eToastGlowColor.None);
                    return;
                }
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    List<csvFileTerrain> temp = new List<csvFileTerrain>();
                    temp.AddRange(getTriangulation().getVertexs().Select(x => new csvFileTerrain
                    {
                        X = string.Format("{0:0.000}", (x.getPosition().X + getConfiguration().getInitialCoordinates()[0])).Replace(",", "."),
                        Y = string.Format("{0:0.000}", (x.getPosition().Y + getConfiguration().getInitialCoordinates()[1])).Replace(",", "."),
                        Z = string.Format("{0:0.000}", (x.getPosition().Z + getConfiguration().getInitialCoordinates()[2])).Replace(",", "."),
                    }).ToList());

                    List<csvFileTerrainIndex> tempIndex = new List<csvFileTerrainIndex>();
                    // Each inner list from getIndex() adds one row per triple, and the rows from
                    // all lists go into one flat list.
                    for (int i = 0; i < getTriangulation().getIndex().Count; i++)
                    {
                        // Each inner index list is read as flat triples. A length that is not a
                        // multiple of 3 makes j + 1 or j + 2 go out of range, and the catch
                        // then ends the export with an error message.
                        for (int j = 0; j < getTriangulation().getIndex()[i].Count; j += 3)
                        {
                            tempIndex.Add(new csvFileTerrainIndex
                            {
                                T1 = string.Format("{0:0}", (getTriangulation().getIndex())[i][j]).Replace(",", "."),
                                T2 = string.Format("{0:0}", (getTriangulation().getIndex())[i][j + 1]).Replace(",", "."),
                                T3 = string.Format("{0:0}", (getTriangulation().getIndex())[i][j + 2]).Replace(",", "."),
                            });
                        }
                    }
                    // Takes the rows in groups of three and compares the group starting at i with
                    // every later group starting at j. A later group is marked for removal when
                    // all three of its rows match under the == operator of csvFileTerrainIndex.
                    List<int> removeindex = new List<int>();
                    for (int i = 0; i < tempIndex.Count - 1; i += 3)
                    {
                        for (int j = i + 3; j < tempIndex.Count; j += 3)
                        {
                            if (tempIndex[i] == tempIndex[j] && tempIndex[i + 1] == tempIndex[j + 1] && tempIndex[i + 2] == tempIndex[j + 2])
                            {
                                removeindex.Add(j);
                                removeindex.Add(j + 1);
                                removeindex.Add(j + 2);
                            }
                        }
                    }
                    // The indices are sorted and then removed from the highest down. Removing a
                    // lower index first would shift every later row and make the remaining stored
                    // indices point at the wrong rows.
                    removeindex = removeindex.OrderBy(x => x).ToList();
                    for (int j = removeindex.Count - 1; j >= 0; j--)
                    {
                        tempIndex.RemoveAt(removeindex[j]);
                    }
                    // The vertex file is written first, and the index file is only attempted if
                    // that write succeeds.
                    if (FileOperations.WriteCSV(temp, saveFileDialog.FileName))
                    {
                        // Drops the last four characters, the length of ".csv", and adds a suffix.
                        // If "site_index.csv" already exists, it tries "site_index(2).csv", then
                        // "site_index(3).csv", and so on, so an existing index file is never
                        // overwritten.
                        string dir = saveFileDialog.FileName.Substring(0, saveFileDialog.FileName.Length - 4) + "_index.csv";
                        int i = 2;
                        while (File.Exists(dir))
                        {
                            dir = saveFileDialog.FileName.Substring(0, saveFileDialog.FileName.Length - 4) + "_index(" + (i).ToString() + ").csv";
                            i++;
                        }
                        // At this point the toast reports only the result of the index file write,
                        // because the vertex file has already succeeded.
                        ToastNotification.Show(this, FileOperations.WriteCSV(tempIndex, dir) ? "File exported..." : "Problems to export file...", null, 3000, eToastGlowColor.None);
                    }
                    else
                    {
                        ToastNotification.Show(this, "Problems to export file...", null, 3000, eToastGlowColor.None);
                    }
                }
            }
            catch
            {
                // Any exception while building the rows or writing the files ends here with the
                // same failure message.
                ToastNotification.Show(this, "Problems to export file...", null, 3000, eToastGlowColor.None);
            }
        }

        /// <summary>
        /// Exposes the checked state of the Hololens ribbon toggle so other code can read it.
        /// </summary>
        public bool hololensChecked()
        {
            return buttonHololens.Checked;
        }

        /// <summary>
        /// Opens the manual charging overlay for the chosen boreholes.
        /// </summary>
        private void buttonItemManuallyCharge_Click(object sender, EventArgs e)
        {
            try
            {
                var bl = new List<Borehole>();
                // A polygon needs at least three vertices, so more than two arrows is required,
                // along with at least one borehole.
                if (Terrain.ArrowList.Count > 2 && Terrain.BoreholesList.Count > 0)
                {
                    // The Count > 1 test already implies the Any test. When one or no borehole
                    // lies inside the polygon, bl stays empty and the toast appears. The selection
                    // is not used as a fallback in that case.
                    if (Terrain.BoreholesList.Any(x => Mathes.VerifyIfPointIsInsidePolygon(Terrain.ArrowList.Select(p => p.sphere.Position).ToList(), x.Position)) &&
                    Terrain.BoreholesList.Where(x => Mathes.VerifyIfPointIsInsidePolygon(Terrain.ArrowList.Select(p => p.sphere.Position).ToList(), x.Position)).ToList().Count > 1)
                    {
                        bl = Terrain.BoreholesList.Where(x => Mathes.VerifyIfPointIsInsidePolygon(Terrain.ArrowList.Select(p => p.sphere.Position).ToList(), x.Position)).ToList();
                    }
                }
                else if (Terrain.BoreholesList.Any(x => x.Selected))
                {
                    bl = Terrain.BoreholesList.Where(x => x.Selected).ToList();
                }
                else
                {
                    // bl refers to the terrain list itself here, but the Where below builds a new
                    // list, so Terrain.BoreholesList is never filtered in place.
                    bl = Terrain.BoreholesList;
                }
                // Keeps only boreholes whose length exceeds the stemming by more than 0.1. For
                // example, length 10 with stemming 9.95 is dropped, while stemming 9.8 is kept.
                bl = bl.Where(x => x.Length > x.Stemming + 0.1).ToList();
                if (bl.Count != 0)
                {
                    ManuallyCharge manuallyCharge = new ManuallyCharge(this, bl);
                    getXNA().Controls.Add(manuallyCharge);
                    manuallyCharge.Dock = DockStyle.Fill;
                    manuallyCharge.BringToFront();
                    manuallyCharge.Visible = true;
                }
                else
                {
                    ToastNotification.Show(this, "You don't have boreholes...", null, 3000, eToastGlowColor.None);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Opens the extra charge dialog modally, with this form as its owner.
        /// </summary>
        private void buttonItemExtraCharge_Click(object sender, EventArgs e)
        {
            try
            {
                ExtraCharge extra = new ExtraCharge(this);
                extra.ShowDialog(this);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Opens the initiation system dialog modally.
        /// </summary>
        private void buttonItemExtraInitiationSystemNElectric_Click(object sender, EventArgs e)
        {
            try
            {
                ExtraInitiationSystem ex = new ExtraInitiationSystem(this);
                ex.ShowDialog(this);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Builds the same ExtraInitiationSystem dialog in the same way as the electric handler.
        /// </summary>
        private void buttonItemExtraISElectronic_Click(object sender, EventArgs e)
        {
            try
            {
                ExtraInitiationSystem ex = new ExtraInitiationSystem(this);
                ex.ShowDialog(this);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Works like the manual charge handler, with two differences. It keeps only boreholes
        /// whose charge is below 0.01, and it passes true to ManuallyCharge.
        /// </summary>
        private void buttonItemManuallyChargePlus_Click(object sender, EventArgs e)
        {
            try
            {
                var bl = new List<Borehole>();
                if (Terrain.ArrowList.Count > 2 && Terrain.BoreholesList.Count > 0)
                {
                    if (Terrain.BoreholesList.Any(x => Mathes.VerifyIfPointIsInsidePolygon(Terrain.ArrowList.Select(p => p.sphere.Position).ToList(), x.Position)) &&
                    Terrain.BoreholesList.Where(x => Mathes.VerifyIfPointIsInsidePolygon(Terrain.ArrowList.Select(p => p.sphere.Position).ToList(), x.Position)).ToList().Count > 1)
                    {
                        bl = Terrain.BoreholesList.Where(x => Mathes.VerifyIfPointIsInsidePolygon(Terrain.ArrowList.Select(p => p.sphere.Position).ToList(), x.Position)).ToList();
                    }
                }
                else if (Terrain.BoreholesList.Any(x => x.Selected))
                {
                    bl = Terrain.BoreholesList.Where(x => x.Selected).ToList();
                }
                else
                {
                    bl = Terrain.BoreholesList;
                }
                bl = bl.Where(x => x.Length > x.Stemming + 0.1).ToList();
                // The 0.01 threshold treats very small leftover charges as no charge at all.
                bl = bl.Where(x => x.getCharge < 0.01).ToList();
                if (bl.Count != 0)
                {
                    ManuallyCharge manuallyCharge = new ManuallyCharge(this, bl, true);
                    getXNA().Controls.Add(manuallyCharge);
                    manuallyCharge.Dock = DockStyle.Fill;
                    manuallyCharge.BringToFront();
                    manuallyCharge.Visible = true;
                }
                else
                {
                    // Unlike the other toasts in this file, this message goes through
                    // Translation.getTranslation.
                    ToastNotification.Show(this, Translation.getTranslation("You don't have unloaded boreholes...", this), null, 3000, eToastGlowColor.None);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// The cast only succeeds when the event comes from a ButtonItem. The clicked button is
        /// passed to enableDesableButtons.
        /// </summary>
        private void buttonItemInvisible_Click(object sender, EventArgs e)
        {
            ButtonItem buttonItem = (ButtonItem)sender;
            enableDesableButtons(buttonItem);

        }

        /// <summary>
        /// Makes the chosen boreholes visible, using the same selection rule as the charging
        /// handlers.
        /// </summary>
        private void buttonItemVisible_Click(object sender, EventArgs e)
        {
            try
            {
                if (Terrain.ArrowList.Count > 2 && Terrain.BoreholesList.Count > 0)
                {
                    if (Terrain.BoreholesList.Any(x => Mathes.VerifyIfPointIsInsidePolygon(Terrain.ArrowList.Select(p => p.sphere.Position).ToList(), x.Position)) &&
                    Terrain.BoreholesList.Where(x => Mathes.VerifyIfPointIsInsidePolygon(Terrain.ArrowList.Select(p => p.sphere.Position).ToList(), x.Position)).ToList().Count > 1)
                    {
                        var bl = Terrain.BoreholesList.Where(x => Mathes.VerifyIfPointIsInsidePolygon(Terrain.ArrowList.Select(p => p.sphere.Position).ToList(), x.Position)).ToList();
                        // An undo snapshot is saved before any visibility change in the polygon
                        // and selection branches. The all-boreholes branch below saves no
                        // snapshot.
                        undoRedoClass.save();
                        for (int i = 0; i < bl.Count; i++)
                        {
                            bl[i].Visible = true;
                        }
                    }
                }
                else if (Terrain.BoreholesList.Any(x => x.Selected))
                {
                    var bl = Terrain.BoreholesList.Where(x => x.Selected).ToList();
                    undoRedoClass.save();
                    for (int i = 0; i < bl.Count; i++)
                    {
                        bl[i].Visible = true;
                    }
                }
                else
                {
                    for (int i = 0; i < Terrain.BoreholesList.Count; i++)
                    {
                        Terrain.BoreholesList[i].Visible = true;
                    }
                }
                // ShowBoreholes is set even when the polygon branch changed nothing. The layer
                // panel's checkboxes are then refreshed to match.
                Configuration.ShowBoreholes = true;
                ControlLayers1.updateCheck();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Refreshes the invisible-hole info on every tick. Starting from 0, veryfyInvisible counts
        /// up to 10, so eleven refreshes run before the timer disables itself and resets the
        /// counter for the next start.
        /// </summary>
        private void timerInfoVisible_Tick(object sender, EventArgs e)
        {
            try
            {
                updateInfoInvisible();
                if (veryfyInvisible == 10)
                {
                    veryfyInvisible = 0;
                    timerInfoVisible.Enabled = false;
                }
                else
                {
                    veryfyInvisible++;
                }
            }
            catch
            {

            }

        }

        public void updateInfoInvisible()
        {
            try
            {
                // Counts the boreholes whose Visible flag is false and shows the count with no
                // decimals.
                InfoHolesInvisible.Text = "Invisible Holes: " + string.Format("{0:0}", Terrain.BoreholesList.Where(x => !x.Visible).Count());
                updateSelectedHoles();
            }
            catch
            {
            }
        }

        public void updateSelectedHoles()
        {
            try
            {
                // Hands getVisibleDown as the value source and setInfoHolesSelectedd as the
                // receiver to StopLightUpdateSelectedHoles.Start.
                Func<double> sendStop = getVisibleDown;
                Action<double> receiveStop = setInfoHolesSelectedd;
                StopLightUpdateSelectedHoles.Start(sendStop, receiveStop);
            }
            catch
            {
            }
        }


        /// <summary>
        /// Adds a borehole table to the XNA control only if one is not already present. The table
        /// fills the control and is brought to the front. This handler has no try/catch, unlike the
        /// others.
        /// </summary>
        private void buttonItemBoreholeTable_Click(object sender, EventArgs e)
        {
            bool push = true;
            // Scans the child controls from last to first and stops at the first BoreholeGrid
            // found. This keeps repeated clicks from stacking more grids.
            for (int i = getXNA().Controls.Count - 1; i > -1; i--)
            {
                if (getXNA().Controls[i].GetType() == typeof(BoreholeGrid))
                {
                    push = false;
                    break;
                }
            }
            if (push)
            {
                if (Terrain.BoreholesList.Count != 0)
                {
                    BoreholeGrid boreholeGrid = new BoreholeGrid(this);
                    getXNA().Controls.Add(boreholeGrid);
                    boreholeGrid.Dock = DockStyle.Fill;
                    boreholeGrid.BringToFront();
                    boreholeGrid.Visible = true;
                }
                else
                {
                    // An empty borehole list shows a toast instead of opening an empty table.
                    ToastNotification.Show(this, "You don't have boreholes...", null, 3000, eToastGlowColor.None);
                }
            }
        }
    }
}
