/*
 * Shows a web project's members in a grid and lets the current user leave the project, exclude a
 * member, pass the owner role to a member, or rename the project. Which actions are enabled
 * depends on whether the user's login matches the project owner, ignoring case. Each action shows
 * the circular progress overlay and calls a Main.WebServices method, passing this form along. The
 * result comes back through the public methods fill, completLeave, completExclude,
 * completPassOwner and updateLabelName, which hide the overlay or close the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.WebServices;

namespace WinFormsGraphicsDevice.Controles.WebControls
{
    public partial class ProjectDetails : System.Windows.Forms.Form
    {
        Main Main;
        WebProject WebProject;
        /// <summary>
        /// Cached member list bound to the grid; completExclude filters it locally so an excluded
        /// member disappears without reloading the details.
        /// </summary>
        List<projectDetailsUserAndAccepted> projectDetailsUserAndAccepted = new List<projectDetailsUserAndAccepted>();
        public ProjectDetails(Main Main, WebProject WebProject)
        {
            this.Main = Main;
            this.WebProject = WebProject;
            InitializeComponent();
            labelProjectName.Text = WebProject.Name;
            labelOwner.Text = "Owner: " + WebProject.Owner;
            // Case-insensitive owner check: for example, "Ana@x" and "ana@x" both count as the
            // owner. The owner can exclude members and pass the owner role but cannot leave; any
            // other user can only leave.
            if (Main.getUsuario().Login.ToLower() == WebProject.Owner.ToLower())
            {
                buttonLeaveProject.Enabled = false;
                buttonMakeOwner.Enabled = true;
                buttonExclude.Enabled = true;
            }
            else
            {
                buttonLeaveProject.Enabled = true;
                buttonMakeOwner.Enabled = false;
                buttonExclude.Enabled = false;
            }
            // Called after InitializeComponent and the button setup, because fillDatagrid touches
            // the progress control, which must already exist.
            fillDatagrid();
        }

        public void fillDatagrid()
        {
            // The overlay covers almost exactly the grid area and stays visible until fill hides
            // it.
            circularProgress1.Visible = true;
            circularProgress1.IsRunning = true;
            Main.WebServices.getDetails(WebProject,this);

        }

        /// <summary>
        /// The grid is set to null before the list is assigned, so it rebinds even when the same
        /// list instance is passed again. Column 2 is hidden after binding. Any exception here,
        /// such as a list that yields fewer than three columns, is swallowed, and the overlay is
        /// hidden either way.
        /// </summary>
        public void fill(List<projectDetailsUserAndAccepted> projectDetailsUserAndAccepted)
        {
            try
            {
                this.projectDetailsUserAndAccepted = projectDetailsUserAndAccepted;
                dataGridViewAllProjects.DataSource = null;
                dataGridViewAllProjects.DataSource = projectDetailsUserAndAccepted;
                dataGridViewAllProjects.Columns[2].Visible = false;
            }
            catch
            {

            }
            circularProgress1.Visible = false;
            circularProgress1.IsRunning = false;
        }

        private void buttonLeaveProject_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridViewAllProjects.SelectedRows.Count == 0)
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this, "Select a invited on the grid...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Blue);
                    return;
                }
                // Choosing No returns before the overlay starts, so nothing is sent. The request
                // carries the current user's own login, not the selected row.
                if (MessageBox.Show("Are you sure you want to leave the project:\n" + WebProject.Name + "?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                circularProgress1.Visible = true;
                circularProgress1.IsRunning = true;
                Main.WebServices.leaveProject(WebProject, Main.getUsuario().Login, this);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Only the exact string "ok" counts as success; any other text is shown to the user as the
        /// error. On success the toast goes to Main because this form closes right after, and
        /// chargeProjects reloads the project list.
        /// </summary>
        public void completLeave(string message)
        {
            if (message == "ok")
            {
                DevComponents.DotNetBar.ToastNotification.Show(Main, "You leaved the project...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Blue);
                Main.WebServices.chargeProjects();
                Close();
            }
            else
            {
                circularProgress1.Visible = false;
                circularProgress1.IsRunning = false;
                DevComponents.DotNetBar.ToastNotification.Show(this, message, null, 3000, DevComponents.DotNetBar.eToastGlowColor.Blue);
            }
        }
        /// <summary>
        /// Keeps the column-0 value of the row that was selected when the exclude request was sent,
        /// so completExclude removes that member even if the selection changes meanwhile.
        /// </summary>
        string userToExclude = "";
        private void buttonExclude_Click(object sender, EventArgs e)
        {
            if (dataGridViewAllProjects.SelectedRows.Count == 0)
            {
                DevComponents.DotNetBar.ToastNotification.Show(this, "Select a invited on the grid...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Blue);
                return;
            }
            // Column 0 of the selected row is the member identifier shown in the prompt and sent
            // to excludeFromProject. completExclude matches this value against Invited.
            if (MessageBox.Show("Are you sure you want to exclude the user:\n" + dataGridViewAllProjects[0, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString() + "?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
            circularProgress1.Visible = true;
            circularProgress1.IsRunning = true;
            userToExclude = dataGridViewAllProjects[0, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString();
            Main.WebServices.excludeFromProject(WebProject, dataGridViewAllProjects[0, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(), this);
        }

        public void completExclude(string message)
        {
            if (message == "ok")
            {
                DevComponents.DotNetBar.ToastNotification.Show(this, "The user was excluded...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Blue);
                circularProgress1.Visible = false;
                circularProgress1.IsRunning = false;
                // Keeps every member whose Invited differs from userToExclude, then rebinds the
                // grid through fill. Because fill also stores the list, the cache stays the same
                // as what is displayed.
                projectDetailsUserAndAccepted = projectDetailsUserAndAccepted.Where(x => x.Invited != userToExclude).ToList();
                fill(projectDetailsUserAndAccepted);
                Main.WebServices.chargeProjects();
            }
            else
            {
                circularProgress1.Visible = false;
                circularProgress1.IsRunning = false;
                DevComponents.DotNetBar.ToastNotification.Show(this, message, null, 3000, DevComponents.DotNetBar.eToastGlowColor.Blue);
            }
        }

        private void buttonMakeOwner_Click(object sender, EventArgs e)
        {
            if (dataGridViewAllProjects.SelectedRows.Count == 0)
            {
                DevComponents.DotNetBar.ToastNotification.Show(this, "Select a invited on the grid...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Blue);
                return;
            }
            // The prompt warns the user that this step cannot be undone.
            if (MessageBox.Show("Are you sure you want to pass the admin role to this user?\n(You will not be able to undo this action)", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
            circularProgress1.Visible = true;
            circularProgress1.IsRunning = true;
            Main.WebServices.makeOwner(WebProject, dataGridViewAllProjects[0, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(), this);
        }

        public void completPassOwner(string message)
        {
            if (message == "ok")
            {
                // The toast targets Main and lasts 5000 ms because this form closes immediately
                // afterward.
                DevComponents.DotNetBar.ToastNotification.Show(Main, "You assigned the admin role to another user...", null, 5000, DevComponents.DotNetBar.eToastGlowColor.Blue);
                Main.WebServices.chargeProjects();
                Close();
            }
            else
            {
                circularProgress1.Visible = false;
                circularProgress1.IsRunning = false;
                DevComponents.DotNetBar.ToastNotification.Show(this, message, null, 3000, DevComponents.DotNetBar.eToastGlowColor.Blue);
            }
        }

        /// <summary>
        /// Updates the name on the WebProject held by this form as well as on the label.
        /// </summary>
        public void updateLabelName(string newName)
        {
            WebProject.Name = newName;
            labelProjectName.Text = newName;
        }

        private void labelProjectName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Uses the same case-insensitive owner test as the constructor. The rename dialog
            // opens modally over this form and receives this form as an argument.
            if (Main.getUsuario().Login.ToLower() != WebProject.Owner.ToLower())
            {
                DevComponents.DotNetBar.ToastNotification.Show(this, "Only the owner can change the name...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Blue);
                return;
            }
            ChangeProjectName ChangeProjectName = new ChangeProjectName(Main, WebProject, this);
            ChangeProjectName.ShowDialog(this);
        }

    }
}
