/*
 * Handles the ribbon form's 3D terrain view and links the current blast to the Jalberen web
 * service. For the view, it hosts a toolbox panel and maps the zoom slider to a camera radius.
 * adjustMaximumZoom sizes that slider from the triangulation's extent and stores the center the
 * zoom handler aims at. The Jalberen toggle, check button and insert/update caption follow the
 * stored sign-in and the configuration's JalberenBlastId; an empty ID means the blast is not
 * linked. Insert starts with a lookup by a borehole's global ID, while update disables the ribbon
 * until a result handler here re-enables it. Two grid filters hide rows whose first three text
 * columns lack the filter text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Triangulation.MyTriangulationStructure;
using WinFormsGraphicsDevice.Class.WebServices;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Jalberen;
using Timer = System.Windows.Forms.Timer;
using PdfSharp.Pdf;
using ClosedXML.Excel;
using System.IO.Compression;

namespace WinFormsGraphicsDevice
{
    public partial class Main : RibbonForm
    {
        /// <summary>
        /// Disposes toolbox panels already hosted on the 3D control, then adds a new one pinned at
        /// (10, 10) and built with this form.
        /// </summary>
        private void buttonItemToolBox_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < xnaControl1.Controls.Count; i++)
            {
                if (xnaControl1.Controls[i].GetType() == typeof(Controles.ToolBox.ControlToolBox))
                {
                    xnaControl1.Controls[i].Dispose();
                }
            }

            Controles.ToolBox.ControlToolBox tb = new Controles.ToolBox.ControlToolBox(this);

            tb.Location = new System.Drawing.Point(10, 10);
            xnaControl1.Controls.Add(tb);
        }
        private void sliderItemExpandTerrain_ValueChanged(object sender, EventArgs e)
        {
            sliderItemExpandTerrain.Text = sliderItemExpandTerrain.Value + "%";

            // A slider value of 100 is passed on as 99 and every other value passes unchanged,
            // while the label still shows the raw value, so 100% reads as 100%.
            ExpandTerrain.update(sliderItemExpandTerrain.Value == 100 ? 99 : sliderItemExpandTerrain.Value);
        }


        private void sliderItemZoom_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                float actual;
                // Inverts the slider so a higher value gives a smaller orbit radius, that is, a
                // closer camera. With Maximum 100, Value 100 gives radius 1 and Value 1 gives
                // radius 100.
                actual = sliderItemZoom.Maximum - sliderItemZoom.Value + 1;

                // centerOfTheTerrain is written by adjustMaximumZoom, so the zoom aims at the
                // terrain's center only after that method has run for the loaded triangulation.
                getXNA().getCamera().setTarget(centerOfTheTerrain);
                getXNA().getCamera().setRadio(actual);
                // Any failure while updating the camera is swallowed, and the slider keeps its new
                // value.
                getXNA().getCamera().UpdateCamara(getXNA());
            }
            catch
            {

            }


        }
        /// <summary>
        /// Sets the zoom range to twice the diagonal of the vertices' bounding box, rounded. For
        /// example dx 30, dy 40 and dz 0 give a diagonal of 50, so Maximum is 100 and Step is 5. On
        /// an empty vertex list, LINQ's Max throws InvalidOperationException.
        /// </summary>
        public void adjustMaximumZoom()
        {

            float dx = Triangulation.getVertexs().Select(x => x.getPosition().X).Max() - Triangulation.getVertexs().Select(x => x.getPosition().X).Min();
            float dy = Triangulation.getVertexs().Select(x => x.getPosition().Y).Max() - Triangulation.getVertexs().Select(x => x.getPosition().Y).Min();
            float dZ = Triangulation.getVertexs().Select(x => x.getPosition().Z).Max() - Triangulation.getVertexs().Select(x => x.getPosition().Z).Min();
            Int32 dd = (int)Math.Round(Math.Sqrt(dx * dx + dy * dy + dZ * dZ) * 2, 0);
            sliderItemZoom.Maximum = dd;
            // The step is a twentieth of the range, rounded with Math.Round's default to-even
            // rule, so a Maximum of 10 gives 0.5, which rounds to a step of 0.
            sliderItemZoom.Step = (int)Math.Round(sliderItemZoom.Maximum / 20.0, 0);
             // Recomputes the camera target from all vertex positions, which the zoom slider
             // handler then passes to setTarget.
             centerOfTheTerrain = Mathes.getCenterOfPoints(Triangulation.getVertexs().Select(x => x.getPosition()).ToList());
        }

        private void Main_ResizeEnd(object sender, EventArgs e)
        {
            xnaControl1.getCamera().UpdateCamara(xnaControl1);
        }

        /// <summary>
        /// Refreshes the camera once and then disables itself, so each start of the timer gives a
        /// single delayed refresh.
        /// </summary>
        private void timerUpdateCamera_Tick(object sender, EventArgs e)
        {
            xnaControl1.getCamera().UpdateCamara(xnaControl1);
            timerUpdateCamera.Enabled = false;
        }

        private void buttonItemJalberenInsertUpdate_EnabledChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeps the cloud-fetch button enabled exactly when insert/update is, with a fixed
                // RGB symbol color when enabled and silver when disabled.
                buttonItemForawareGetInfoFromCloud.Enabled = buttonItemJalberenInsertUpdate.Enabled;
                buttonItemForawareGetInfoFromCloud.SymbolColor = buttonItemForawareGetInfoFromCloud.Enabled ? System.Drawing.Color.FromArgb(178, 58, 0) : System.Drawing.Color.Silver;
            }
            catch
            {
            }
        }
        public void setLabelJalberenId(string label)
        {
            labelItemJalberenId.Text = label;
        }

        private void buttonItemForawareGetInfoFromCloud_Click(object sender, EventArgs e)
        { 
            // An empty JalberenBlastId means the blast is not linked, so there is nothing to fetch.
            if(getConfiguration().JalberenBlastId == "")
            {
                MessageBox.Show("A valid jalberen ID wasn't found.");
            }
            else
            {
                try
                {
                    // Each guard below shows a three-second toast and returns. They run in order:
                    // internet access, a selected project, a selected blast, then at least one
                    // borehole that isn't of type Ghost.
                    if (!generalFunctions.AccesoInternet())
                    {
                        ToastNotification.Show(this, "You don't have internet connection...", null, 3000, eToastGlowColor.Blue);
                        return;
                    }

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

                    if (getTerrain().BoreholesList.Where(x => x.Type != Class.Elements_Class.Borehole.Borehole.typeOfBorehole.Ghost).Count() == 0)// No hay sondajes, debe agregar los sondajes necesarios
                    {
                        ToastNotification.Show(this, "You don't have boreholes...", null, 3000, eToastGlowColor.Blue);
                        return;
                    }

                    // Both spinners are started before the request and are not stopped in this
                    // method. Any exception after this point is swallowed.
                    circularProgressUserBlast(true);
                    circularProgressUserProject(true);

                    Jalberen.Jalberen ff = new Jalberen.Jalberen(this);
                    ff.getInfoFromJalberenServer(getConfiguration().JalberenBlastId);
                        
                }
                catch
                {

                }
            }

        }

        public void updateTabForaware()
        {
            // Assigning the tab that is already selected does not count as a change. Selecting
            // another tab first makes the switch back to the Jalberen tab take effect.
            ribbonControl1.SelectedRibbonTabItem = ribbonTabItem3;
            ribbonControl1.SelectedRibbonTabItem = ribbonTabItemJalberen;
        }

        public void buttonItemJalberenEnable_CheckedChanged(object sender, EventArgs e)
        {
            // Also called directly with null arguments from organizeRibbonJalberen and
            // receiveInformationBeforeInsertJalberenInformation, which works because the
            // parameters are never read.
            if (buttonItemJalberenEnable.Checked)
            {
                // The check button is enabled here and then set again just below from
                // JalberenBlastId, so its final state depends only on that ID.
                buttonItemJalberenCheckBlast.Enabled = true;
                buttonItemJalberenInsertUpdate.Enabled = true;

                // The check button is usable only for a blast that already has a Jalberen ID. The
                // insert/update caption follows the same rule.
                if (getConfiguration().JalberenBlastId != "")
                {
                    buttonItemJalberenCheckBlast.Enabled = true;
                    buttonItemJalberenInsertUpdate.Text = "Update blast\nin Jalberen";
                }
                else
                {
                    buttonItemJalberenCheckBlast.Enabled = false;
                    buttonItemJalberenInsertUpdate.Text = "Insert blast\nin Jalberen";
                }
            }
            else
            {
                // Disabling insert/update also fires
                // buttonItemJalberenInsertUpdate_EnabledChanged, which disables the cloud-fetch
                // button and greys its symbol.
                buttonItemJalberenCheckBlast.Enabled = false;
                buttonItemJalberenInsertUpdate.Enabled = false;
            }
        }

        private void buttonItemJalberenCheckBlast_Click(object sender, EventArgs e)
        {
            // Opens the consistency check as a modal topmost dialog.
            // ReceiveResultFromUpdateForaware also calls this when the user agrees to fix the
            // problems it found.
            JalberenCheckBlastConsistency fcb = new JalberenCheckBlastConsistency();
            fcb.TopMost = true;
            fcb.ShowDialog(this);
        }

        public void ChangeCheckedStatusJalberenEnableButton(bool checkedStatus)
        {
            buttonItemJalberenEnable.Checked = checkedStatus;
        }

        private void buttonItemJalberenEnable_Click(object sender, EventArgs e)
        {
            try
            {
                // Clicking a checked toggle signs out by deleting the stored JalberenCredentials
                // configuration and unchecking, and the CheckedChanged handler then disables the
                // Jalberen buttons.
                if (buttonItemJalberenEnable.Checked)
                {
                    DatabaseUpdate.deleteConfigurationByConfigName("JalberenCredentials");
                    buttonItemJalberenEnable.Checked = !buttonItemJalberenEnable.Checked;
                }
                else
                {
                    if (!generalFunctions.AccesoInternet())
                    {
                        ToastNotification.Show(this, "You must have an internet connection", null, 3000, eToastGlowColor.Blue);
                        return;
                    }

                    // On the sign-in path, this handler never sets Checked itself;
                    // ChangeCheckedStatusJalberenEnableButton offers a public way to set it.
                    JalberenCredentials ffC = new JalberenCredentials();
                    ffC.TopMost = true;
                    ffC.ShowDialog();
                }
            }
            catch
            {
            }

        }

        private void organizeRibbonJalberen()
        {
            try
            {
                // A null user from JalberenNewClass.getUser() unchecks the toggle and any other
                // value checks it. The old state is kept for the comparison below.
                dynamic o = JalberenNewClass.getUser();
                var tempCheck = buttonItemJalberenEnable.Checked;
                if (o == null)
                {
                    buttonItemJalberenEnable.Checked = false;
                }
                else
                {
                    buttonItemJalberenEnable.Checked = true;
                }

                // CheckedChanged fires only when the value actually changes. When the sign-in
                // state matches the old check, the handler is called directly so the buttons still
                // reflect the current JalberenBlastId.
                if (tempCheck == buttonItemJalberenEnable.Checked)
                {
                    buttonItemJalberenEnable_CheckedChanged(null, null);
                }
            }
            catch (Exception e)
            {
            }

        }

        public void ReceiveJalberenUpdateResult(string result)
        {
            // Only the exact string "ok" counts as success. Any other text, including an empty
            // string, is shown to the user, and the ribbon is re-enabled in both cases.
            if (result != "ok")
            {
                MessageBox.Show(new Form {TopMost = true}, result
                    , "Message",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            setEnableRibbonControl(true);
        }

        public void ShowMessageForUser(string result)
        {
            MessageBox.Show(new Form { TopMost = true }, result
                , "Message",
            MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /**********************************/
        /*** FILTROS CLOUD DE VOLADURAS ***/
        /**********************************/
        private void buttonX17_Click(object sender, EventArgs e)
        {
            // When the filter is active, calling FilterCloudProject with an empty string shows
            // every row, because every string contains the empty string, and the button is
            // unchecked. Otherwise the filter dialog receives the grid and this button.
            if (buttonXFilterCloudBlasts.Checked)
            {
                this.FilterCloudProject("", dataGridViewAllBlasts);
                buttonXFilterCloudBlasts.Checked = false;
            }
            else
            {
                FiltersCloud f = new FiltersCloud(this.dataGridViewAllBlasts, this.buttonXFilterCloudBlasts);
                f.TopMost = true;
                f.ShowDialog(this);
            }
        }

        /**********************************/
        /*** FILTROS CLOUD DE PROYECTOS ***/
        /**********************************/
        private void buttonXFilterProjects_Click(object sender, EventArgs e)
        {
            // Mirrors the blast filter button for the project grid: an active filter is cleared
            // with an empty string, otherwise the same filter dialog is opened for this grid and
            // button.
            if (buttonXFilterProjects.Checked)
            {
                this.FilterCloudProject("", dataGridViewAllProjects);
                buttonXFilterProjects.Checked = false;
            }
            else
            {
                FiltersCloud f = new FiltersCloud(this.dataGridViewAllProjects, this.buttonXFilterProjects);
                f.TopMost = true;
                f.ShowDialog(this);
            }
        }
        public void setCheckedButtonFilterCloudProject(bool check, DevComponents.DotNetBar.ButtonX button)
        {
            button.Checked = check;
        }


        /// <summary>
        /// A row stays visible when column 1, 2 or 3 contains the filter text, ignoring case. For
        /// example "pit" matches a name "North Pit". Rows whose column 1 is null are left as they
        /// are, and any exception ends the loop silently.
        /// </summary>
        public void FilterCloudProject(String filter, DataGridView dgv)
        {
            try
            {
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    if (dgv[1, i].Value != null)
                    {
                        if (dgv[1, i].Value.ToString().ToLower().Contains(filter.ToLower()) ||
                            dgv[2, i].Value.ToString().ToLower().Contains(filter.ToLower()) ||
                            dgv[3, i].Value.ToString().ToLower().Contains(filter.ToLower())
                            )
                        {
                            dgv.Rows[i].Visible = true;
                        }
                        else
                        {
                            // A bound DataGridView throws InvalidOperationException when the row
                            // at the currency manager's position is made invisible. Suspending
                            // binding around the change lets that row be hidden.
                            CurrencyManager currencyManager1 = (CurrencyManager)BindingContext[dgv.DataSource];
                            currencyManager1.SuspendBinding();
                            dgv.Rows[i].Visible = false;
                            currencyManager1.ResumeBinding();
                        }
                    }

                }
            }
            catch (Exception e)
            {

            }
        }

        public void receiveInformationBeforeInsertJalberenInformation(string jalberenId)
        {
            try
            {
                // A non-empty ID from the lookup means no new blast is inserted. The Jalberen
                // buttons are refreshed and the user is asked to retry.
                if (jalberenId != "")
                {
                    buttonItemJalberenEnable_CheckedChanged(null, null);
                    MessageBox.Show("We identify a problem. Please try again.", "Warning",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // With expandableSplitter3 expanded, the insert needs a selected project row
                    // and a confirmation that names the project in column 1; cancelling ends the
                    // method.
                    if (expandableSplitter3.Expanded)
                    {
                        if(dataGridViewAllProjects.SelectedRows.Count == 0)
                        {
                            ToastNotification.Show(this, "You must select a project...", null, 3000, eToastGlowColor.Blue);
                            return;
                        }


                        if (MessageBox.Show("Do you want add a Jalberen new blast at the project:\n"+ 
                            dataGridViewAllProjects[1, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(), "Question",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                        {
                            return;
                        }
                        
                        
                        

                        // Builds the target project from columns 0 to 4 of the selected row.
                        // Columns 0 and 4 must parse as Int32, otherwise Convert throws and the
                        // catch below ends the method without a message.
                        WebProject project = new WebProject()
                        {
                            ServerId = Convert.ToInt32(dataGridViewAllProjects[0, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString()),
                            Name = dataGridViewAllProjects[1, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(),
                            CreationData = dataGridViewAllProjects[2, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(),
                            Owner = dataGridViewAllProjects[3, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(),
                            SharedWith = Convert.ToInt32(dataGridViewAllProjects[4, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString()),
                        };
                        
                        List<string> blastIds = new List<string>();

                        if (dataGridViewAllBlasts.Rows.Count > 0)
                        {
                            for (int i = 0; i < dataGridViewAllBlasts.Rows.Count; i++)
                            {
                                if (dataGridViewAllBlasts[1, i].Value != null) { blastIds.Add(dataGridViewAllBlasts[1, i].Value.ToString()); }
                            }
                        }


                        // The insert dialog gets this form and the project and runs modal and
                        // topmost.
                        JalberenInput FI = new JalberenInput(this, project);
                        FI.TopMost = true;
                        FI.ShowDialog(this);
                    }
                    else
                    {
                        // Otherwise it collapses splitters 1 and 2, runs the share handler and
                        // then asks the user to select a project.
                        expandableSplitter1.Expanded = false;
                        expandableSplitter2.Expanded = false;
                       
                        buttonItemShare_Click(null, null);

                       

                        MessageBox.Show(new Form {TopMost = true}, "Select a project", "Message",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
                }
            }
            catch
            {
            }
        }

        private void buttonItemJalberenInsertUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                // A non-empty JalberenBlastId means the blast is already linked, so this takes the
                // update path. The ribbon stays disabled and the spinner runs until a result
                // handler below resets them.
                if (getConfiguration().JalberenBlastId != "")
                {
                    //**************************** UPDATE BLAST IN JALBEREN *************//
                    setEnableRibbonControl(false);
                    // The ribbon is disabled and the spinner started before the request;
                    // ReceiveResultFromUpdateForaware stops the spinner and decides whether to
                    // re-enable the ribbon.
                    circularProgressItem1.IsRunning = true;
                    circularProgressItem1.Visible = true;

                    JalberenNewClass f = new JalberenNewClass();
                    f.GetBlastData(getConfiguration().JalberenBlastId, false, true);
                }
                else
                {
                    //PRIMERO VUELVO A REASIGNAR LOS IDS DE LOS POZOS, PUES PUEDE QUE HAYA PROBLEMAS PARA LOS POZOS CARGADOS DESDE EL PDF
                    for (int i = 0; i < getTerrain().BoreholesList.Count; i++)
                    {
                        getTerrain().BoreholesList[i].GlobalId = getTerrain().BoreholesList[i].getGlobalId();
                    }

                    // Without internet access, or without any borehole that has a non-empty
                    // GlobalId, this path ends with no message.
                    if (generalFunctions.AccesoInternet())
                    {
                        if (getTerrain().BoreholesList.Any(x => x.GlobalId != ""))
                        {
                            // Only the first borehole with a non-empty GlobalId is used for the
                            // lookup of an existing Jalberen ID.
                            webServices.getJalberenIdByHoleGlobalId(getTerrain().BoreholesList.First(x => x.GlobalId != "")
                                .GlobalId, true);
                        }

                        
                    }
                }
            }
            catch
            {
            }
        }

        public void ReceiveResultFromUpdateForaware(bool valid, bool cancelling = false, string message = "")
        {
            try
            {
                // The spinner is stopped first, so it stops on every path, including cancellation.
                circularProgressItem1.IsRunning = false;
                circularProgressItem1.Visible = false;

                // Cancelling re-enables the ribbon and shows a toast only when a message is given.
                if (cancelling)
                {
                    setEnableRibbonControl(true);
                    if(message != "")
                    {
                        ToastNotification.Show(this, message, null, 3000, eToastGlowColor.Blue);
                    }
                    
                    return;
                }

                // On the valid path the ribbon stays disabled here, because the update goes on in
                // JalberenNewClass.
                if (valid)
                {
                    JalberenNewClass f = new JalberenNewClass();
                    f.updateBlastInitialStep();
                }
                else
                {
                   
                    // The dialog is modal, so the ribbon is re-enabled only after the user answers
                    // and, on Yes, after the consistency check dialog closes.
                    if (MessageBox.Show(new Form {TopMost = true}, "You can't upload your blast. Do you want to fix the founded problems?", "Question",
                        MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        buttonItemJalberenCheckBlast_Click(null, null);
                    }
                    setEnableRibbonControl(true);
                }
            }
            catch
            {

            }
        }

    }
}
