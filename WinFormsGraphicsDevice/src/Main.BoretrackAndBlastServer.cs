/*
 * Handles ribbon button, grid and timer events of the main form. It clears boretrack data from the
 * holes inside the drawn selection polygon, or from every hole when there is no polygon, and opens
 * the rodded and cable boretrack windows. It also maintains the driller records in the local
 * database and sends them to, or imports them from, the cloud. The server handlers read the
 * selected project row (columns 0–4) into a WebProject and the selected blast row into a WebBlast
 * before calling webServices. Most handlers wrap their work in an empty catch, so a missing
 * selection or a failed conversion just ends the handler without a message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.WebServices;
using WinFormsGraphicsDevice.Controles.Add_Products_and_Geomechanic;
using WinFormsGraphicsDevice.Controles.ImportAndExport;
using WinFormsGraphicsDevice.Controles.WebControls;

using DevComponents.DotNetBar.Controls;
using System.Reflection.Emit;

using System.Collections.Generic;
using System.Linq;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using Newtonsoft.Json;


namespace WinFormsGraphicsDevice
{
    public partial class Main : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Treats the arrow points as a selection polygon when there are enough of them, and
        /// otherwise offers to clear every hole. All clears in one click share a single undo
        /// snapshot.
        /// </summary>
        private void buttonItemBoretrackDelete_Click(object sender, EventArgs e)
        {
            // A polygon needs at least three vertices, so two or fewer arrow points fall through
            // to the "delete all" branch.
            if (Terrain.ArrowList.Count > 2)
            {

                // cancelPrompt stays true until the first hole inside the polygon is found. It
                // guards the single undo snapshot and later picks which toast is shown.
                bool cancelPrompt = true;
                bool haveOneBoretrak = false;

                // The first pass only detects whether any hole lies inside, so the confirmation is
                // asked once instead of once per hole.
                for (int i = 0; i < Terrain.BoreholesList.Count; i++)
                {
                    if (Mathes.VerifyIfPointIsInsidePolygon(Terrain.ArrowList.Select(x => x.sphere.Position).ToList(), Terrain.BoreholesList[i].Position))
                    {
                        haveOneBoretrak = true;
                        break;
                    }
                }

                // With no hole inside, no prompt appears, the second loop finds nothing and the
                // handler ends with the "Empty selection" toast.
                if (haveOneBoretrak && MessageBox.Show("Delete selected boretrak data?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;


                // The second pass repeats the same point-in-polygon test, rebuilding the polygon's
                // position list for each hole, and clears every match.
                for (int i = 0; i < Terrain.BoreholesList.Count; i++)
                {
                    if (Mathes.VerifyIfPointIsInsidePolygon(Terrain.ArrowList.Select(x => x.sphere.Position).ToList(), Terrain.BoreholesList[i].Position))
                    {
                        if (cancelPrompt)
                        {
                            // The snapshot is taken before the first clearBoretrack, so one undo
                            // restores all the holes cleared in this pass.
                            UndoRedoClass.save();
                            cancelPrompt = false;
                        }
                        Terrain.BoreholesList[i].clearBoretrack();
                    }
                }


                if (cancelPrompt)
                    ToastNotification.Show(this, "Empty selection...", null, 3000, eToastGlowColor.Blue);
                else
                    ToastNotification.Show(this, "Boretrak data was deleted...", null, 3000, eToastGlowColor.Blue);
            }
            else
            {
                // Without a polygon, every hole in Terrain.BoreholesList is cleared after a single
                // Yes. No skips everything without a toast.
                if (MessageBox.Show("Delete all boretrak data?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // One undo snapshot covers the whole batch of clears that follows.
                    UndoRedoClass.save();
                    foreach (var item in Terrain.BoreholesList)
                    {
                        item.clearBoretrack();
                    }
                    ToastNotification.Show(this, "All boretrak data was deleted...", null, 3000, eToastGlowColor.Blue);
                }
            }
        }

        /// <summary>
        /// Passes the clicked ribbon button to enableDesableButtons, which sets the resulting
        /// button state. The cast assumes the event comes from a ButtonItem.
        /// </summary>
        private void buttonItemSelectBoretrack_Click(object sender, EventArgs e)
        {
            ButtonItem button = (ButtonItem)sender;

            enableDesableButtons(button);
        }

        /// <summary>
        /// Same routing as the select handler: the clicked ButtonItem goes to enableDesableButtons.
        /// </summary>
        private void buttonItemEditBoretrackHoles_Click(object sender, EventArgs e)
        {
            ButtonItem button = (ButtonItem)sender;

            enableDesableButtons(button);
        }

        /// <summary>
        /// Boretrak data from files: the rodded probe reads its probe and CDU files in
        /// BoretrackForm, the cable its data file in BoretrackCable, which then asks for the view
        /// points in 2D, as when the data comes from the device (ConnectFromDevice).
        /// </summary>
        private void buttonItemBoretrackFromFile_Click(object sender, EventArgs e)
        {
            // Reuses the rodded handler, so loading from a file opens the same BoretrackForm.
            buttonItemBoretrackRodded_Click(sender, e);
        }

        private void buttonItemBoretrackRodded_Click(object sender, EventArgs e)
        {
            // Shown modeless with Main as owner, so the window stays above Main and closes along
            // with it.
            Controles.Boretrack.BoretrackForm form = new Controles.Boretrack.BoretrackForm(this);
            form.Owner = this;
            form.Show();
        }

        private void buttonItemBoretrackCable_Click(object sender, EventArgs e)
        {
            // The window is kept in the BoretrackCable field so other members of Main can reach it
            // while it is open. It is set TopMost after Show, the terrain status is switched to
            // AddBoretrakView and the view to 2D, so view points can be picked on the 2D terrain.
            BoretrackCable = new Controles.Boretrack.BoretrackCable(this);
            BoretrackCable.Owner = this;
            BoretrackCable.Show();
            BoretrackCable.TopMost = true;
            getConfiguration().setStatusTerrain(Configuration.StatusTerrain.AddBoretrakView);
            set2DOr3D(Configuration.Vision2D3D.Vision2D);
        }

        /// <summary>
        /// The number argument is not read; the count comes from
        /// DatabaseExtraction.getAllServerInvitation. For example, three invitations give "New
        /// Messages (3)", and none gives the plain caption.
        /// </summary>
        public void updateMessagesNumber(int number)
        {
            var messages = DatabaseExtraction.getAllServerInvitation(this);
            if (messages.Count == 0)
                buttonItemNewMessages.Text = "New Messages";

            else
                buttonItemNewMessages.Text = "New Messages (" + messages.Count.ToString() + ")";
        }

        #region Products and Geomechanic
        /// <summary>
        /// Column 0 holds the driller name, which mountDrillingDataGrid uses to fill the detail
        /// fields. A header cell (row index -1) is skipped, and any exception, such as a null cell
        /// value, is ignored.
        /// </summary>
        private void dataGridViewDrilling_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0)
                    mountDrillingDataGrid(dataGridViewDrilling[0, e.RowIndex].Value.ToString());
            }
            catch { }
        }
        private void buttonAddDrilling_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the add dialog modally with Main as parent, so the grid cannot change
                // while it is open.
                var form = new addDrilling(this);
                form.ShowDialog(this);
            }
            catch { }
        }
        private void buttonSendDrillersList_Click(object sender, EventArgs e)
        {
            try
            {
                // The WebServices instance is created on first use and kept for later sends.
                if (WebServices == null)
                    WebServices = new WebServices(this);
                // Sends the complete driller list read from the local database, not only the rows
                // selected in the grid.
                WebServices.updateDrillersToCloud(DatabaseExtraction.getDrillingFromDB(this));
            }
            catch { }
        }
        private void buttonImportDrillersFromCloud_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens ImportShared modally and owned by Main. Any exception while building or
                // showing it is swallowed.
                var form = new ImportShared(this, true)
                {
                    Owner = this
                };
                form.ShowDialog();
            }
            catch { }
        }
        /// <summary>
        /// Runs four checks in order: every selected driller must be unused by holes, at least one
        /// driller must remain, and the user must confirm. Only then is each selected row deleted
        /// and the grid reloaded.
        /// </summary>
        private void buttonDeleteDrilling_Click(object sender, EventArgs e)
        {
            try
            {
                // With no row selected, SelectedRows[0] throws, and the catch below shows the "not
                // deleted" toast.
                if (dataGridViewDrilling.SelectedRows[0].Index < 0)
                    ToastNotification.Show(this, "Select a driller information on the grid...", null, 3000, eToastGlowColor.Blue);

                else
                {
                    for (int i = 0; i < dataGridViewDrilling.SelectedRows.Count; i++)
                    {
                        // Matches the name in column 0 against each hole's Drilling.Name. One
                        // driller in use cancels the whole deletion, including the unused rows.
                        if (Terrain.BoreholesList.Any(x => x.Drilling.Name == dataGridViewDrilling[0, dataGridViewDrilling.SelectedRows[i].Index].Value.ToString()))
                        {
                            ToastNotification.Show(this, "You are using this information in some hole ...", null, 3000, eToastGlowColor.Blue);
                            return;
                        }
                    }


                    // The database list is filtered by each selected name to see what would
                    // remain. For example, three drillers with all three selected leave zero, and
                    // the deletion is refused.
                    List<WinFormsGraphicsDevice.Class.TerrainClass.Drilling> DrillingList = DatabaseExtraction.getDrillingFromDB(this).ToList();

                    for (int i = 0; i < dataGridViewDrilling.SelectedRows.Count; i++)
                        DrillingList = DrillingList.Where(x => x.Name != dataGridViewDrilling[0, dataGridViewDrilling.SelectedRows[i].Index].Value.ToString()).ToList();

                    if (DrillingList.Count == 0)
                    {
                        ToastNotification.Show(this, "You can't eliminate all drillers...", null, 3000, eToastGlowColor.Blue);
                        return;
                    }

                    // Several rows get a generic confirmation; a single row shows its driller name
                    // in the prompt.
                    if (dataGridViewDrilling.SelectedRows.Count > 1)
                    {
                        if (MessageBox.Show("Are you sure that you want to delete these elements?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            return;
                    }
                    else if(MessageBox.Show("Are you sure that you want to delete this element?\n" + dataGridViewDrilling[0, dataGridViewDrilling.SelectedRows[0].Index].Value.ToString(), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;

                    // Deletes by name, one call per selected row. fillDrilling then reloads the
                    // grid from the database.
                    for (int i = 0; i < dataGridViewDrilling.SelectedRows.Count; i++)
                        DatabaseUpdate.tryDeleteDrilling(dataGridViewDrilling[0, dataGridViewDrilling.SelectedRows[i].Index].Value.ToString());

                    fillDrilling();
                    ToastNotification.Show(this, "Driller deleted...", null, 3000, eToastGlowColor.Blue);
                }
            }
            catch
            {
                ToastNotification.Show(this, "Driller was not deleted...", null, 3000, eToastGlowColor.Blue);
            }

        }
        private void buttonXUpdateDrilling_Click(object sender, EventArgs e)
        {
            try
            {
                DatabaseExtraction.getDrillingFromDB(this);

                // A driller used by any hole cannot be edited, which keeps hole data consistent
                // with the stored record.
                if (Terrain.BoreholesList.Any(x => x.Drilling.Name == dataGridViewDrilling[0, dataGridViewDrilling.SelectedRows[0].Index].Value.ToString()))
                {
                    ToastNotification.Show(this, "You are using this information in some hole...", null, 3000, eToastGlowColor.Blue);
                }
                else
                {
                    // Stores values in metric units. When the display is not metric, the diameter
                    // is divided by mm2in and rounded to a whole number, and the price is
                    // multiplied by meter2feet. Apostrophes are stripped from the name. The second
                    // argument, the name currently in the selected row, identifies the record to
                    // change.
                    if (DatabaseUpdate.tryUpdateDrilling(new WinFormsGraphicsDevice.Class.TerrainClass.Drilling
                    {
                        Diameter = (int)Math.Round(drillingDiameter.Value / (getConfiguration().IsMetric ? 1 : mm2in), 0),
                        Price = doubleInputDrillingPrice.Value * (getConfiguration().IsMetric ? 1 : meter2feet),
                        Name = drillingName.Text.Replace("'", "")
                    }, dataGridViewDrilling[0, dataGridViewDrilling.SelectedRows[0].Index].Value.ToString()))
                    {
                        // The selected name is captured before fillDrilling rebuilds the rows. It
                        // is then used to reselect the matching row and refresh the detail fields.
                        var value = dataGridViewDrilling[0, dataGridViewDrilling.SelectedRows[0].Index].Value.ToString();
                        fillDrilling();
                        for (int i = 0; i < dataGridViewDrilling.Rows.Count; i++)
                        {
                            if (dataGridViewDrilling[0, i].Value.ToString() == value.ToString())
                            {
                                dataGridViewDrilling.Rows[i].Selected = true;
                                break;
                            }
                        }
                        mountDrillingDataGrid(value);
                        ToastNotification.Show(this, "Driller info updated...", null, 3000, eToastGlowColor.Blue);
                    }
                    else
                        ToastNotification.Show(this, "Driller info was not updated...", null, 3000, eToastGlowColor.Blue);
                }

            }
            catch { }
        }
        #endregion

        #region Server Functions
        //Delete a blast
        private void buttonDeleteBlastFromServer_Click(object sender, EventArgs e)
        {
            // Requires a project and a blast selection. It then sends the blast name (blast column
            // 1) together with the project and the selected project row index to deleteBlast.
            try
            {
                if (dataGridViewAllProjects.SelectedRows.Count == 0)
                    ToastNotification.Show(this, "Select a project on the grid...", null, 3000, eToastGlowColor.Blue);

                else if (dataGridViewAllBlasts.SelectedRows.Count == 0)
                    ToastNotification.Show(this, "Select a blast on the grid...", null, 3000, eToastGlowColor.Blue);

                else if (MessageBox.Show("Delete the blast:\n" + dataGridViewAllBlasts[1, dataGridViewAllBlasts.SelectedRows[0].Index].Value.ToString() + "?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                    return;
                
                else
                {
                    // Project grid columns: 0 ServerId, 1 Name, 2 CreationData, 3 Owner, 4
                    // SharedWith. A non-numeric column 0 or 4 throws, and the exception is
                    // swallowed.
                    WebProject project = new WebProject
                    {
                        ServerId = Convert.ToInt32(dataGridViewAllProjects[0, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString()),
                        Name = dataGridViewAllProjects[1, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(),
                        CreationData = dataGridViewAllProjects[2, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(),
                        Owner = dataGridViewAllProjects[3, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(),
                        SharedWith = Convert.ToInt32(dataGridViewAllProjects[4, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString())
                    };
                                        
                    webServices.deleteBlast(dataGridViewAllBlasts[1, dataGridViewAllBlasts.SelectedRows[0].Index].Value.ToString(), project,
                        dataGridViewAllProjects.SelectedRows[0].Index);                   
                }
            }
            catch { }
        }

        //import geomechanic layer
        private void buttonXImportLayer_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridViewAllProjects.SelectedRows.Count == 0)
                    ToastNotification.Show(this, "Select a project on the grid...", null, 3000, eToastGlowColor.Blue);

                else if (dataGridViewAllBlasts.SelectedRows.Count == 0)
                    ToastNotification.Show(this, "Select a blast on the grid...", null, 3000, eToastGlowColor.Blue);

                else
                {
                    // x is the selected blast row. Its columns map to ServerId, Name,
                    // CreationData, Owner and Closed (an integer in column 4).
                    int x = dataGridViewAllBlasts.SelectedRows[0].Index;
                    webServices.importLayer(new WebBlast
                    {
                        ServerId = Convert.ToInt32(dataGridViewAllBlasts[0, x].Value.ToString()),
                        Name = dataGridViewAllBlasts[1, x].Value.ToString(),
                        CreationData = dataGridViewAllBlasts[2, x].Value.ToString(),
                        Owner = dataGridViewAllBlasts[3, x].Value.ToString(),
                        Closed = Convert.ToInt32(dataGridViewAllBlasts[4, x].Value.ToString())
                    });
                }
            }
            catch { }
        }

        //Close or open a blast
        private void buttonCloseOpenBlastServer_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridViewAllProjects.SelectedRows.Count == 0)
                    ToastNotification.Show(this, "Select a project on the grid...", null, 3000, eToastGlowColor.Blue);
                else if (dataGridViewAllBlasts.SelectedRows.Count == 0)
                    ToastNotification.Show(this, "Select a blast on the grid...", null, 3000, eToastGlowColor.Blue);
                else
                {
                    // Closed equal to 0 prompts to close the blast; any other value prompts to
                    // open it.
                    if (Convert.ToInt32(dataGridViewAllBlasts[4, dataGridViewAllBlasts.SelectedRows[0].Index].Value.ToString()) == 0)
                    {
                        if (MessageBox.Show("Close the blast:\n" + dataGridViewAllBlasts[1, dataGridViewAllBlasts.SelectedRows[0].Index].Value.ToString() + "?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                            return;
                    }
                    else
                    {
                        if (MessageBox.Show("Open the blast:\n" + dataGridViewAllBlasts[1, dataGridViewAllBlasts.SelectedRows[0].Index].Value.ToString() + "?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                            return;
                    }

                    // The WebBlast carries the Closed value as it is now, before the change, so
                    // CloseOpenBlast receives the current state.
                    int x = dataGridViewAllBlasts.SelectedRows[0].Index;

                    webServices.CloseOpenBlast(new WebBlast
                    {
                        ServerId = Convert.ToInt32(dataGridViewAllBlasts[0, x].Value.ToString()),
                        Name = dataGridViewAllBlasts[1, x].Value.ToString(),
                        CreationData = dataGridViewAllBlasts[2, x].Value.ToString(),
                        Owner = dataGridViewAllBlasts[3, x].Value.ToString(),
                        Closed = Convert.ToInt32(dataGridViewAllBlasts[4, x].Value.ToString())
                    });
                }
            }
            catch { }
        }

        //Update Blast
        private void buttonUpdateBlastServer_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridViewAllProjects.SelectedRows.Count == 0)
                    ToastNotification.Show(this, "Select a project on the grid...", null, 3000, eToastGlowColor.Blue);

                else if (dataGridViewAllBlasts.SelectedRows.Count == 0)
                    ToastNotification.Show(this, "Select a blast on the grid...", null, 3000, eToastGlowColor.Blue);
                else if (MessageBox.Show("Update the blast:\n" + dataGridViewAllBlasts[1, dataGridViewAllBlasts.SelectedRows[0].Index].Value.ToString() + "?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.No)
                    return;
                else
                {
                    WebProject project = new WebProject
                    {
                        ServerId = Convert.ToInt32(dataGridViewAllProjects[0, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString()),
                        Name = dataGridViewAllProjects[1, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(),
                        CreationData = dataGridViewAllProjects[2, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(),
                        Owner = dataGridViewAllProjects[3, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(),
                        SharedWith = Convert.ToInt32(dataGridViewAllProjects[4, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString())
                    };
                    // This is the index of the last row in the blast grid, not of the selected
                    // row. It is passed to updateBlast together with the selected blast's name.
                    int lastIndexBlast = dataGridViewAllBlasts.RowCount - 1;

                    webServices.updateBlast(dataGridViewAllBlasts[1, dataGridViewAllBlasts.SelectedRows[0].Index].Value.ToString(), project, lastIndexBlast, true);
                }
            }
            catch { }
        }

        //Update by jalberen
        private void buttonItemUpdateJalberen_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridViewAllProjects.SelectedRows.Count == 0)
                    ToastNotification.Show(this, "Select a project on the grid...", null, 3000, eToastGlowColor.Blue);

                else if (dataGridViewAllBlasts.SelectedRows.Count == 0)
                    ToastNotification.Show(this, "Select a blast on the grid...", null, 3000, eToastGlowColor.Blue);

                else if (MessageBox.Show("Update the blast:\n" + dataGridViewAllBlasts[1, dataGridViewAllBlasts.SelectedRows[0].Index].Value.ToString() + "?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.No)
                    return;
                else
                {
                    Jalberen.Jalberen jalberen = new Jalberen.Jalberen(this);
                    // Only the blast ServerId from column 0 is passed here; the project is read
                    // later, when UpdateBlastInServerUsingJalberenInformation runs.
                    jalberen.UpdateJalberenFile(Convert.ToInt32(dataGridViewAllBlasts[0, dataGridViewAllBlasts.SelectedRows[0].Index].Value.ToString()));
                }
            }
            catch { }

        }

        /// <summary>
        /// Compares valid with "ok" in lowercase, so "OK" or "Ok" also pass. On success, it runs
        /// the same update as the Update button, without a prompt, using the project and blast rows
        /// selected at that moment.
        /// </summary>
        public void UpdateBlastInServerUsingJalberenInformation(string valid)
        {
            try
            {
                valid = valid.ToLower();
                if (valid == "ok")
                {
                    WebProject project = new WebProject
                    {
                        ServerId = Convert.ToInt32(dataGridViewAllProjects[0, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString()),
                        Name = dataGridViewAllProjects[1, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(),
                        CreationData = dataGridViewAllProjects[2, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(),
                        Owner = dataGridViewAllProjects[3, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(),
                        SharedWith = Convert.ToInt32(dataGridViewAllProjects[4, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString())
                    };
                    int lastIndexBlast = dataGridViewAllBlasts.RowCount - 1;

                    webServices.updateBlast(dataGridViewAllBlasts[1, dataGridViewAllBlasts.SelectedRows[0].Index].Value.ToString(), project, lastIndexBlast, true);
                }
                else
                    MessageBox.Show(
                       new Form { TopMost = true },
                       valid,
                       "Message",
                       MessageBoxButtons.OK,
                       MessageBoxIcon.Exclamation
                   );
            }
            catch (Exception) { }

        }

        //Clone Blast
        private void buttonCloneBlast_Click(object sender, EventArgs e)
        {
            // Needs a project, a blast and at least two projects in total, since the blast must be
            // cloned into a different project.
            try
            {
                if (dataGridViewAllProjects.SelectedRows.Count == 0)
                    ToastNotification.Show(this, "Select a project on the grid...", null, 3000, eToastGlowColor.Blue);
                else if (dataGridViewAllBlasts.SelectedRows.Count == 0)
                    ToastNotification.Show(this, "Select a blast on the grid...", null, 3000, eToastGlowColor.Blue);
                else if (dataGridViewAllProjects.Rows.Count == 1)
                    ToastNotification.Show(this, "Create another project...", null, 3000, eToastGlowColor.Blue);
                else
                {
                    WebProject project = new WebProject();
                    List<WebProject> projectPossibility = new List<WebProject>();

                    // Splits the project rows into the selected source project and the candidate
                    // targets. For example, with four rows and row 1 selected, row 1 becomes the
                    // project and the other three become the candidates.
                    for (int i = 0; i < dataGridViewAllProjects.Rows.Count; i++)
                    {
                        if (i == dataGridViewAllProjects.SelectedRows[0].Index)
                        {
                            project = new WebProject
                            {
                                ServerId = Convert.ToInt32(dataGridViewAllProjects[0, i].Value.ToString()),
                                Name = Convert.ToString(dataGridViewAllProjects[1, i].Value),
                                CreationData = Convert.ToString(dataGridViewAllProjects[2, i].Value),
                                Owner = Convert.ToString(dataGridViewAllProjects[3, i].Value),
                                SharedWith = Convert.ToInt32(dataGridViewAllProjects[4, i].Value.ToString())
                            };
                        }
                        else
                        {
                            projectPossibility.Add(new WebProject
                            {
                                ServerId = Convert.ToInt32(dataGridViewAllProjects[0, i].Value.ToString()),
                                Name = Convert.ToString(dataGridViewAllProjects[1, i].Value),
                                CreationData = Convert.ToString(dataGridViewAllProjects[2, i].Value),
                                Owner = Convert.ToString(dataGridViewAllProjects[3, i].Value),
                                SharedWith = Convert.ToInt32(dataGridViewAllProjects[4, i].Value.ToString())
                            });
                        }

                    }
                    // CloneProjects receives the candidate targets, the selected blast name, the
                    // source project and Main, and runs modally.
                    CloneProjects form = new CloneProjects(projectPossibility, dataGridViewAllBlasts[1, dataGridViewAllBlasts.SelectedRows[0].Index].Value.ToString(), project, this);
                    form.ShowDialog(this);
                }
            }
            catch { }

        }

        //Download Blast from server
        private void buttonDownloadBlastFromServer_Click(object sender, EventArgs e)
        {
            // Before downloading, it offers to save pending changes, detected by a non-empty undo
            // stack.
            try
            {
                if (dataGridViewAllProjects.SelectedRows.Count == 0)
                    ToastNotification.Show(this, "Select a project on the grid...", null, 3000, eToastGlowColor.Blue);
                else if (dataGridViewAllBlasts.SelectedRows.Count == 0)
                    ToastNotification.Show(this, "Select a blast on the grid...", null, 3000, eToastGlowColor.Blue);
                else
                {
                    //ask to save pending changes first
                    if (UndoRedoClass.TerrainUndo1.Count > 0)
                    {
                        // The flag is set only when the user picks Yes, just before save runs.
                        cancelateChangeDefaultTerrain = false;
                        // An empty TitleFile means there is no file name yet, so the prompt names
                        // no file.
                        if (TitleFile == "")
                        {
                            var x = MessageBox.Show("Do you want to save your changes?", "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                            if (x == DialogResult.Yes)
                            {
                                cancelateChangeDefaultTerrain = true;
                                save();
                            }
                            else if (x == DialogResult.Cancel)
                                return;
                        }
                        else
                        {
                            var x = MessageBox.Show("Do you want to save your changes to " + this.TitleFile + "?", "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                            if (x == DialogResult.Yes)
                            {
                                cancelateChangeDefaultTerrain = true;
                                save();
                            }
                            else if (x == DialogResult.Cancel)
                                return;
                        }
                        // If the flag is still set after save, it is reset and the handler
                        // returns, so the download waits for a later click. No goes on to the
                        // download without saving, and Cancel stops earlier.
                        if (cancelateChangeDefaultTerrain)
                        {
                            cancelateChangeDefaultTerrain = false;
                            return;
                        }
                    }

                    WebProject project = new WebProject
                    {
                        ServerId = Convert.ToInt32(dataGridViewAllProjects[0, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString()),
                        Name = dataGridViewAllProjects[1, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(),
                        CreationData = dataGridViewAllProjects[2, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(),
                        Owner = dataGridViewAllProjects[3, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(),
                        SharedWith = Convert.ToInt32(dataGridViewAllProjects[4, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString())
                    };
                    // The blast grid is handed to GlobalData.Cloud.UpdateBlastIndex before the
                    // load. loadBlastFromServer then gets the project, the blast name (column 1)
                    // and its owner (column 3).
                    GlobalData.Cloud.UpdateBlastIndex(dataGridViewAllBlasts);
                    webServices.loadBlastFromServer(project,
                        dataGridViewAllBlasts[1, dataGridViewAllBlasts.SelectedRows[0].Index].Value.ToString(),
                        dataGridViewAllBlasts[3, dataGridViewAllBlasts.SelectedRows[0].Index].Value.ToString());
                }
            }
            catch { }
        }
        #endregion

        #region New Messages
        /// <summary>
        /// Only a successful check resets the interval to 300000 ms, so the first check uses the
        /// designer interval and later ones run every five minutes. If verifyMessages throws, the
        /// interval is left unchanged on that tick.
        /// </summary>
        private void timerVerifyMessages_Tick(object sender, EventArgs e)
        {
            try
            {
                webMessages.verifyMessages();
                timerVerifyMessages.Interval = 300000;
            }
            catch { }
        }
        private void buttonItemNewMessages_Click(object sender, EventArgs e)
        {
            // The messages dialog is modal and owned by Main, so the timer ticks are only handled
            // after it closes.
            messages messages = new messages(this);
            messages.ShowDialog(this);
        }
        #endregion
    }
}
