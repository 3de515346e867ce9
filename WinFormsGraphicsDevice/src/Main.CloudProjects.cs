/*
 * Drives the cloud-project part of the main form and several tool buttons. Project and blast
 * actions read the selected row of dataGridViewAllProjects or dataGridViewAllBlasts by column
 * position, then pass those values to webServices or WebServices, or open a dialog that gets this
 * form. updateAllProjects rebinds the project grid, reselects a row and asks webServices to load
 * that project's blasts; entering a project cell reloads blasts starting at the first one. The
 * file also keeps the company logo path, the share-code label and the blast header fields in sync
 * with the local configuration database, and switches the geometric drawing tools. Most handlers
 * catch and discard every exception, so a failure leaves the form as it was, with no message.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.WebServices;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Controles.Boretrack;
using WinFormsGraphicsDevice.Controles.WebControls;

namespace WinFormsGraphicsDevice
{
    public partial class Main
    {
        private void buttonInvitePersons_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridViewAllProjects.SelectedRows.Count == 0)
                {
                    ToastNotification.Show(this, "Select a project...", null, 3000, eToastGlowColor.Blue);
                    return;
                }

                // Builds the project from the selected row, assuming the column order 0 ServerId,
                // 1 Name, 2 CreationData, 3 Owner, 4 SharedWith. A non-numeric value in column 0
                // or 4 makes Convert.ToInt32 throw, and the empty catch then ends the click
                // without opening the dialog.
                WebProject project = new WebProject
                {
                    ServerId =
                        Convert.ToInt32(dataGridViewAllProjects[0, dataGridViewAllProjects.SelectedRows[0].Index]
                            .Value.ToString()),
                    Name = dataGridViewAllProjects[1, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(),
                    CreationData = dataGridViewAllProjects[2, dataGridViewAllProjects.SelectedRows[0].Index].Value
                        .ToString(),
                    Owner = dataGridViewAllProjects[3, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(),
                    SharedWith = Convert.ToInt32(dataGridViewAllProjects[4, dataGridViewAllProjects.SelectedRows[0].Index]
                        .Value.ToString())
                };

                string projectName = dataGridViewAllProjects[1, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString();

                // The dialog gets the row index as well as the project, so it has the grid
                // position of the project it was opened for.
                InvitePersons invitePersons = new InvitePersons(this, project, dataGridViewAllProjects.SelectedRows[0].Index);
                invitePersons.ShowDialog(this);
            }
            catch
            {

            }
        }

        private void buttonUpdateHolesWithServerInformation_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridViewAllProjects.SelectedRows.Count == 0)
                {
                    ToastNotification.Show(this, "Select a project on the grid...", null, 3000, eToastGlowColor.Blue);
                    return;
                }

                if (dataGridViewAllBlasts.SelectedRows.Count == 0)
                {
                    ToastNotification.Show(this, "Select a blast on the grid...", null, 3000, eToastGlowColor.Blue);
                    return;
                }

                // The blast id comes from column 0 of the blast grid and is parsed to an int;
                // column 1, passed next, is the blast name.
                int idServer =
                    Convert.ToInt32(dataGridViewAllBlasts[0, dataGridViewAllBlasts.SelectedRows[0].Index].Value
                        .ToString());

                webServices.updateHolesFromServer(idServer,
                    dataGridViewAllBlasts[1, dataGridViewAllBlasts.SelectedRows[0].Index].Value.ToString());

            }
            catch
            {

            }
        }

        private void buttonDeleteProjectCloud_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridViewAllProjects.SelectedRows.Count == 0)
                {
                    ToastNotification.Show(this, "Select a project...", null, 3000, eToastGlowColor.Blue);
                    return;
                }

                // Choosing No returns before anything is read for the deletion; only Yes goes on.
                if (MessageBox.Show(
                        "Delete the blast:\n" + dataGridViewAllProjects[1, dataGridViewAllProjects.SelectedRows[0].Index]
                            .Value.ToString() + "?", "Confirm",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;


                string projectName = dataGridViewAllProjects[1, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString();
                // The project is deleted by its name from column 1, not by the server id in column
                // 0.
                WebServices.deleteProject(projectName);
            }
            catch
            {

            }
        }

        private void buttonImportCompanyLogo_Click(object sender, EventArgs e)
        {
            try
            {
                // The filter lists jpg, jpeg, ico, png and bmp under one entry, so the dialog
                // offers only those extensions.
                OpenFileDialog ofd = new OpenFileDialog
                {
                    Filter = @"Image files | *.jpg;*.jpeg;*.ico;*.png;*.bmp"
                };

                if (ofd.ShowDialog(this) != DialogResult.OK) return;


                // The chosen path is set on the form and written to the database before the
                // preview is rebuilt; cancelling the dialog leaves both unchanged.
                CompanyLogoAddress = ofd.FileName;
                Class.Database.DatabaseUpdate.updateCompanyLogoAddress(ofd.FileName);
                preparePreview();

            }
            catch
            {

            }
        }

        private void buttonOnlineLogo_Click(object sender, EventArgs e)
        {
            try
            {
                // Owner is set and the dialog is also shown modally with this form as its parent.
                LogoOnline logoOnline = new LogoOnline(this) {Owner = this};
                logoOnline.ShowDialog(this);
            }
            catch
            {

            }
        }

        private void buttonDeleteLogo_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty string is used as the "no logo" value, both in memory and in the
                // database.
                CompanyLogoAddress = "";
                preparePreview();
                Class.Database.DatabaseUpdate.updateCompanyLogoAddress("");
            }
            catch
            {

            }
        }

        /// <summary>
        /// Shows or hides the project spinner. Visible and IsRunning always change together, so the
        /// indicator is never shown stopped or left running while hidden.
        /// </summary>
        public void circularProgressUserProject(bool value)
        {
            try
            {
                if (value)
                {
                    this.circularProgressUserProjects.Visible = true;
                    this.circularProgressUserProjects.IsRunning = true;
                }
                else
                {
                    this.circularProgressUserProjects.Visible = false;
                    this.circularProgressUserProjects.IsRunning = false;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Same show-and-run toggle as circularProgressUserProject, applied to the share-code
        /// spinner.
        /// </summary>
        public void circularProgressShareCode_(bool value)
        {
            try
            {
                if (value)
                {
                    this.circularProgressShareCode.Visible = true;
                    this.circularProgressShareCode.IsRunning = true;
                }
                else
                {
                    this.circularProgressShareCode.Visible = false;
                    this.circularProgressShareCode.IsRunning = false;
                }
            }
            catch
            {

            }
        }

        public void updateShareCode()
        {
            try
            {
                var listaAll = Class.Database.DatabaseExtraction.getAllConfigurations();

                // If the shareCode entry is missing or its value is empty, the label shows only
                // "Share code:"; a value such as ABC12 gives "Share code: ABC12".
                if (listaAll.Any(x => x.configName == "shareCode"))
                {

                    string value = listaAll.First(x => x.configName == "shareCode").stringValue;

                    if (value == "")
                    {
                        this.labelCodeToShare.Text = "Share code:";
                    }
                    else
                    {
                        this.labelCodeToShare.Text = "Share code: " + value;
                    }
                }
                else
                {
                    this.labelCodeToShare.Text = @"Share code:";
                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// Rebinds the project grid to listaProjects, reselects the row at selectedIndex and loads
        /// that project's blasts, keeping the blast at selectedBlastIndex selected.
        /// </summary>
        public void updateAllProjects(List<WebProject> listaProjects, int selectedIndex, int selectedBlastIndex)
        {
            try
            {
                // Setting DataSource to null first makes the grid rebind even when the same list
                // instance is passed in again.
                this.dataGridViewAllProjects.DataSource = null;
                this.dataGridViewAllProjects.DataSource = listaProjects;
                this.dataGridViewAllProjects.ForeColor = Color.Black;
                // The date format is attached to the CreationData column, which is found by its
                // name rather than by its position.
                dataGridViewAllProjects.Columns["CreationData"].DefaultCellStyle.Format = "dd/MM/yyyy";
                // Column 0, which holds the server id, is hidden from view, but the code below can
                // still read it by index.
                this.dataGridViewAllProjects.Columns[0].Visible = false;

                // With an empty list nothing is selected and no blasts are loaded. selectedIndex
                // must be a valid row index; an out-of-range value throws, the catch swallows it,
                // and the blasts are not loaded.
                if (listaProjects.Count > 0)
                {
                    this.dataGridViewAllProjects.Rows[selectedIndex].Selected = true;
                    this.dataGridViewAllProjects.FirstDisplayedScrollingRowIndex = selectedIndex;

                    WebProject project = new WebProject
                    {
                        ServerId = Convert.ToInt32(dataGridViewAllProjects[0, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString()),
                        Name = dataGridViewAllProjects[1, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(),
                        CreationData = dataGridViewAllProjects[2, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(),
                        Owner = dataGridViewAllProjects[3, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(),
                        SharedWith = Convert.ToInt32(dataGridViewAllProjects[4, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString())
                    };

                    // The project handed to chargeAllBlasts is read back from the row just
                    // selected, so it matches selectedIndex.
                    this.webServices.chargeAllBlasts(project, selectedBlastIndex);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Same show-and-run toggle as circularProgressUserProject, applied to the blast spinner.
        /// </summary>
        public void circularProgressUserBlast(bool value)
        {
            try
            {
                if (value)
                {
                    this.circularProgressBlast.Visible = true;
                    this.circularProgressBlast.IsRunning = true;
                }
                else
                {
                    this.circularProgressBlast.Visible = false;
                    this.circularProgressBlast.IsRunning = false;
                }
            }
            catch
            {

            }
        }

        private void buttonAddProject_Click(object sender, EventArgs e)
        {
            try
            {
                CreateProject createProject = new CreateProject(this);
                createProject.ShowDialog(this);
            }
            catch
            {

            }
        }

        private void buttonReloadProjects_Click(object sender, EventArgs e)
        {
            try
            {
                // Starts a reload of the project list; this handler does not touch the grid
                // itself.
                webServices.chargeProjects();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Runs on every cell entered, so moving between columns of the same project row also
        /// reloads its blasts.
        /// </summary>
        private void dataGridViewAllProjects_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A negative RowIndex belongs to a header cell and is skipped, as is the case
                // where no row is selected.
                if (e.RowIndex >= 0 && this.dataGridViewAllProjects.SelectedRows.Count > 0)
                {
                    WebProject project = new WebProject
                    {
                        ServerId =
                            Convert.ToInt32(dataGridViewAllProjects[0, dataGridViewAllProjects.SelectedRows[0].Index]
                                .Value.ToString()),
                        Name = dataGridViewAllProjects[1, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(),
                        CreationData = dataGridViewAllProjects[2, dataGridViewAllProjects.SelectedRows[0].Index].Value
                            .ToString(),
                        Owner = dataGridViewAllProjects[3, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(),
                        SharedWith =
                            Convert.ToInt32(dataGridViewAllProjects[4, dataGridViewAllProjects.SelectedRows[0].Index]
                                .Value.ToString())
                    };

                    // Passing 0 selects the first blast of the newly entered project, whereas
                    // updateAllProjects restores a given blast index.
                    webServices.chargeAllBlasts(project, 0);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Unbinds both grids and refreshes them so they redraw empty straight away.
        /// </summary>
        public void clearDatagridAllProjectsAndAllblasts()
        {
            try
            {
                this.dataGridViewAllProjects.DataSource = null;
                this.dataGridViewAllBlasts.DataSource = null;
                this.dataGridViewAllProjects.Refresh();
                this.dataGridViewAllBlasts.Refresh();
            }
            catch
            {

            }
        }

        private void buttonSetHololensBlast_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridViewAllProjects.SelectedRows.Count == 0)
                {
                    ToastNotification.Show(this, "Select a project on the grid...", null, 3000, eToastGlowColor.Blue);
                    return;
                }

                if (dataGridViewAllBlasts.SelectedRows.Count == 0)
                {
                    ToastNotification.Show(this, "Select a blast on the grid...", null, 3000, eToastGlowColor.Blue);
                    return;
                }

                // The Yes/No prompt is required before the blast is sent; No returns without
                // calling the service.
                if (MessageBox.Show(
                        "Delete the blast as hololens default blast:\n" +
                        dataGridViewAllBlasts[1, dataGridViewAllBlasts.SelectedRows[0].Index]
                            .Value.ToString() + "?", "Confirm",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

                // Here the blast server id stays a string, unlike the int parse in
                // buttonUpdateHolesWithServerInformation_Click.
                string serverId =
                    dataGridViewAllBlasts[0, dataGridViewAllBlasts.SelectedRows[0].Index].Value.ToString();

                WebServices.setHololens(serverId);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Refills the blast header fields from the last values stored in the configuration table
        /// and clears the comments box.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            try
            {
                var lista = Class.Database.DatabaseExtraction.getAllConfigurations();

                // Each configuration key must exist. First throws on a missing one, and the catch
                // leaves the remaining fields as they were.
                textBoxSiteName.Text = lista.First(x => x.configName == "lastSiteName").stringValue;
                textBoxCountry.Text = lista.First(x => x.configName == "lastCountry").stringValue;
                textBoxLocation.Text = lista.First(x => x.configName == "lastLocation").stringValue;
                textBoxShotfirer.Text = lista.First(x => x.configName == "lastShotfirer").stringValue;
                textBoxDBResponsible.Text = lista.First(x => x.configName == "lastDBResponsible").stringValue;
                this.richTextBoxComments.Text = "";

                // Missing time keys are written with a value of zero. If lastHour is absent, all
                // three keys are seeded; lastSecond is also checked on its own.
                if (!lista.Any(x => x.configName == "lastHour"))
                {
                    Class.Database.DatabaseUpdate.updateConfiguration("lastHour", 0, "", 0);
                    Class.Database.DatabaseUpdate.updateConfiguration("lastMinute", 0, "", 0);
                    Class.Database.DatabaseUpdate.updateConfiguration("lastSecond", 0, "", 0);
                }

                if (!lista.Any(x => x.configName == "lastSecond"))
                {
                    Class.Database.DatabaseUpdate.updateConfiguration("lastSecond", 0, "", 0);
                }

                // Today's date is combined with the stored time: an hour of 14, a minute of 30 and
                // a second of 0 give today at 14:30:00. An out-of-range part throws, and the
                // picker keeps its old value.
                DateTime timeToday = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, lista.First(x => x.configName == "lastHour").intValue,
                    lista.First(x => x.configName == "lastMinute").intValue, lista.First(x => x.configName == "lastSecond").intValue);

                dateTimePickerDateToday.Value = timeToday;
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Appends a line of text to the comments. A newline separator is added only when the box
        /// already has text, so the first comment has no leading blank line.
        /// </summary>
        public void updateRichTextBoxComments(string comment)
        {
            if (richTextBoxComments.Text == "")
            {
                richTextBoxComments.Text = comment;
            }
            else
            {
                richTextBoxComments.Text += "\n" + comment;
            }


        }

        /// <summary>
        /// Saves the blast header fields and the rock properties to the database.
        /// </summary>
        private void buttonX2_Click(object sender, EventArgs e)
        {
            try
            {
                // The blast information is replaced as a whole from the current text boxes, the
                // date picker, the comments and the blasting-mat checkbox.
                BlastInformation = new BlastInformation
                {
                    Country = textBoxCountry.Text,
                    Date = dateTimePickerDateToday.Value,
                    DbResponsible = textBoxDBResponsible.Text,
                    Location = textBoxLocation.Text,
                    Shotfirer = textBoxShotfirer.Text,
                    SiteName = textBoxSiteName.Text,
                    Comments = richTextBoxComments.Text,
                    UseBlastingMat = checkBoxBlastingMat.Checked
                };

                Class.Database.DatabaseUpdate.updateBlastInformation(BlastInformation);
                Class.Database.DatabaseUpdate.updateRockProperties(rockProperties);

                // The toast is shown on the properties panel only after both database updates have
                // returned without an exception.
                ToastNotification.Show(this.panelBlastProperties, "Saved...", null, 3000, eToastGlowColor.Blue);
            }
            catch
            {

            }

        }

        private void buttonItemAddPoint_Click(object sender, EventArgs e)
        {
            // The sender is cast to ButtonItem, so this handler only works when a ButtonItem
            // raises it; there is no try/catch here.
            ButtonItem buttonItem = (ButtonItem)sender;
            enableDesableButtons(buttonItem);

            // Turns on the display of geometric shapes and writes the current configuration to the
            // database, so the setting persists.
            this.Configuration.ShowGeometricShapes = true;
            ControlLayers.configurationsToDatabase(this);
        }

        private void buttonItemDeletePoint_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Delete all points?", "Confirm",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The undo state is saved before the clearing, so the points, lines and zone
                    // as they were before deletion can be restored.
                    undoRedoClass.save();

                    Terrain.GeometricalPoints.Clear();
                    Terrain.GeometricalLines.Clear();
                    Terrain.GeometricalZone.Clear();
                }

            }
            catch
            {

            }

        }

        private void buttonItemMovePoint_Click(object sender, EventArgs e)
        {
            ButtonItem buttonItem = (ButtonItem)sender;
            enableDesableButtons(buttonItem);
        }

        private void buttonItemVerticalLine_CheckedChanged(object sender, EventArgs e)
        {
            // Only the change to checked sets the terrain status; unchecking leaves the status
            // untouched.
            if (buttonItemVerticalLine.Checked)
            {
                getConfiguration().setStatusTerrain(Configuration.StatusTerrain.AddVerticalLine);
            }
        }

        private void buttonItemAddGeometricLine_Click(object sender, EventArgs e)
        {
            ButtonItem buttonItem = (ButtonItem)sender;
            enableDesableButtons(buttonItem);
        }

        private void buttonItemAddGeometricalArrow_Click(object sender, EventArgs e)
        {
            ButtonItem buttonItem = (ButtonItem)sender;
            enableDesableButtons(buttonItem);
        }

        public void selectButtonArrowAdd()
        {
            // Checks the arrow tool in code and then runs the same enableDesableButtons step that
            // a click on it would run.
            this.buttonItemAddGeometricalArrow.Checked = true;
            this.enableDesableButtons(this.buttonItemAddGeometricalArrow);
        }

        private void buttonItemAddZone_Click(object sender, EventArgs e)
        {
            ButtonItem buttonItem = (ButtonItem)sender;
            enableDesableButtons(buttonItem);
        }

        private void buttonItem53_Click(object sender, EventArgs e)
        {
            // Sets SelectUseCrest before toggling the zone button, then passes that button through
            // the same enableDesableButtons path as a direct click.
            this.SelectUseCrest = true;
            this.buttonItemAddZone.Checked = !buttonItemAddZone.Checked;
            this.enableDesableButtons(this.buttonItemAddZone);
        }

        private void buttonItemAddGeometricCircle_Click(object sender, EventArgs e)
        {
            ButtonItem buttonItem = (ButtonItem)sender;
            enableDesableButtons(buttonItem);
        }

        private void buttonItemReadDeviationFromDevice_Click(object sender, EventArgs e)
        {
            // Reading deviation needs at least two boreholes. Zero and one boreholes each get
            // their own message and stop here; two or more open the boretrak type dialog.
            if (Terrain.BoreholesList.Count == 0)
            {
                ToastNotification.Show(this, "You don't have boreholes...", null, 3000, eToastGlowColor.Blue);
                return;
            }

            if (Terrain.BoreholesList.Count == 1)
            {
                ToastNotification.Show(this, "You need to have a minimum of 2 boreholes created...", null, 3000,
                    eToastGlowColor.Blue);
                return;
            }

            SelectTypeBoretrak terrametrix = new SelectTypeBoretrak(this);
            // Owner is set before ShowDialog is called without a parent argument, so the dialog
            // stays tied to this form.
            terrametrix.Owner = this;
            terrametrix.ShowDialog();

        }
    }
}
