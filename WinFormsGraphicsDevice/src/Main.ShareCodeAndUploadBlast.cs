/*
 * Handlers on the main ribbon form that tie the project and blast grids to share-code and
 * blast-upload actions. Cell values are read by column position: column 0 holds a numeric server
 * id in both grids, column 1 holds the blast name, and columns 2 to 4 hold the project's creation
 * date, owner and shared-with count. Both upload handlers build a WebProject from the first
 * selected project row and open the CreateBlast dialog modally. Every handler swallows exceptions,
 * so a failure leaves the UI unchanged and shows nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using System.Security.Cryptography;
using System.Net.Http;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using Microsoft.Win32;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.WebServices;
using Newtonsoft.Json;

namespace WinFormsGraphicsDevice
{
    public partial class Main : RibbonForm
    {
        /// <summary>
        /// Colours each blast row whose column-0 id equals webBlast.ServerId: LightGray when Closed
        /// is 0, White for any other value. All rows are scanned, so duplicate ids are all
        /// coloured. A null or non-numeric id throws, and the catch then skips the remaining rows.
        /// </summary>
        public void paintClosedBlast(WebBlast webBlast)
        {
            try
            {
                for (int i = 0; i < dataGridViewAllBlasts.Rows.Count; i++)
                {

                    // Compares as integers, so a cell showing "007" matches ServerId 7.
                    if (Convert.ToInt32(dataGridViewAllBlasts[0, i].Value.ToString()) == webBlast.ServerId)
                    {

                        if (webBlast.Closed == 0)

                            dataGridViewAllBlasts.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
                        else
                            dataGridViewAllBlasts.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.White;


                    }




                }

            }

            catch
            {

            }


        }

        /// <summary>
        /// Renames headers after each rebind; with fewer than five columns it returns early,
        /// because column 4 would be out of range.
        /// </summary>
        private void dataGridViewAllProjects_DataSourceChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridViewAllProjects.Columns.Count < 5)

                    return;

                dataGridViewAllProjects.Columns[2].HeaderText = "Creation Date";
                dataGridViewAllProjects.Columns[4].HeaderText = "Shared With";
            }
            catch
            {

            }
        }



        /// <summary>
        /// Copies the stored "shareCode" configuration value to the clipboard when one exists and
        /// is non-empty; otherwise it does nothing.
        /// </summary>
        private void buttonCopyShareCodeToClipBoard_Click(object sender, EventArgs e)
        {



            try
            {

                List<DatabaseDefaultConfiguration> ListDefaultConfigs = DatabaseExtraction.getAllConfigurations();
                // Any is checked first because First would throw when no entry has that name.
                if (ListDefaultConfigs.Any(x => x.configName == "shareCode"))
                {

                    // If several entries share the name, the first in the list wins.
                    string s = ListDefaultConfigs.First(x => x.configName == "shareCode").stringValue;

                    if (s != "")
                    {

                        Clipboard.SetText(s);

                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Asks for confirmation and calls WebServices.shareCode only on Yes. The dialog offers
        /// only Yes and No, so answering No is the only way out.
        /// </summary>
        private void buttonGenerateNewShareCode_Click(object sender, EventArgs e)
        {

            try
            {

                DialogResult dr = MessageBox.Show("The share code will be changed. Confirm?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.No)

                    return;

                WebServices.shareCode();
            }
            catch
            {

            }

        }

        /// <summary>
        /// Requires a selected project row. It then passes that project and the names already shown
        /// in the blasts grid to the CreateBlast dialog.
        /// </summary>
        private void buttonUploadBlast_Click(object sender, EventArgs e)
        {
            try
            {



                // Shows a 3-second toast and stops when no row is selected, since SelectedRows[0]
                // would throw otherwise.
                if (dataGridViewAllProjects.SelectedRows.Count == 0)
                {

                    DevComponents.DotNetBar.ToastNotification.Show(this, $"You must select a project...", null, 3000, eToastGlowColor.None);
                    return;
                }

                // Columns 0 and 4 go through Convert.ToInt32, so a non-numeric id or shared-with
                // count throws here and no dialog opens.
                WebProject webProject = new WebProject
                {

                    ServerId = Convert.ToInt32(dataGridViewAllProjects[0, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString()),
                    Name = dataGridViewAllProjects[1, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(),
                    CreationData = dataGridViewAllProjects[2, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(),
                    Owner = dataGridViewAllProjects[3, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(),
                    SharedWith = Convert.ToInt32(dataGridViewAllProjects[4, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString()),



                };


                // Rows whose column-1 value is null are skipped, so only real names reach the
                // dialog.
                List<string> ListUsedBlastsName = new List<string>();
                if (dataGridViewAllBlasts.Rows.Count > 0)
                {
                    for (int i = 0; i < dataGridViewAllBlasts.Rows.Count; i++)
                    {
                        if (dataGridViewAllBlasts[1, i].Value != null)
                            ListUsedBlastsName.Add(dataGridViewAllBlasts[1, i].Value.ToString());
                    }
                }

                // ShowDialog blocks this handler until the dialog closes, with this form as its
                // owner.
                WinFormsGraphicsDevice.Controles.WebControls.CreateBlast createBlast = new Controles.WebControls.CreateBlast(this, webProject, ListUsedBlastsName);
                createBlast.ShowDialog(this);



            }

            catch
            {

            }
        }

        /// <summary>
        /// Runs the same steps as buttonUploadBlast_Click: it checks for a selected project, builds
        /// the WebProject, collects the blast names and opens CreateBlast modally.
        /// </summary>
        private void buttonItemUploadJalberen_Click(object sender, EventArgs e)
        {

            try
            {

                if (dataGridViewAllProjects.SelectedRows.Count == 0)
                {

                    DevComponents.DotNetBar.ToastNotification.Show(this, $"You must select a project...", null, 3000, eToastGlowColor.None);
                    return;
                }

                WebProject webProject = new WebProject
                {

                    ServerId = Convert.ToInt32(dataGridViewAllProjects[0, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString()),
                    Name = dataGridViewAllProjects[1, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(),
                    CreationData = dataGridViewAllProjects[2, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(),
                    Owner = dataGridViewAllProjects[3, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(),
                    SharedWith = Convert.ToInt32(dataGridViewAllProjects[4, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString()),



                };


                // Reads names from column 1 of the blasts grid, the same column the other upload
                // handler uses.
                List<string> ListUsedBlastsName = new List<string>();
                if (dataGridViewAllBlasts.Rows.Count > 0)
                {
                    for (int i = 0; i < dataGridViewAllBlasts.Rows.Count; i++)
                    {
                        if (dataGridViewAllBlasts[1, i].Value != null)
                            ListUsedBlastsName.Add(dataGridViewAllBlasts[1, i].Value.ToString());
                    }
                }

                WinFormsGraphicsDevice.Controles.WebControls.CreateBlast createBlast = new Controles.WebControls.CreateBlast(this, webProject, ListUsedBlastsName);
                createBlast.ShowDialog(this);


            }
            catch
            {

            }
        }
    }
}
