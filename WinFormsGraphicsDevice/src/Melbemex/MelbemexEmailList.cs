/*
 * Builds a two-list window. A background worker downloads a JSON list of projects with their
 * e-mails for the current user's login, from the serverAddress configuration plus APIProjects.php
 * with the getMelbemexProjectEmails action, and the completion handler binds the projects to the
 * left list. Selecting a project fills the right list from that project's emails. Invite opens
 * AddEmailToListMelbemex for the selected project. That dialog reports a new address back through
 * addNewEmail, which appends it to the same in-memory project object.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;

namespace WinFormsGraphicsDevice.Melbemex
{
    /// <summary>
    /// The users (e-mails) of each of the user's Melbemex projects, read from the server; a new
    /// one is invited through AddEmailToListMelbemex, which calls addNewEmail when the server
    /// accepts it.
    /// </summary>
    public class MelbemexEmailList : Form
    {
        /// <summary>
        /// Shape of one element of the downloaded JSON array; Newtonsoft fills these properties
        /// from the matching keys.
        /// </summary>
        public class projectAndEmails
        {
            public int projectId { get; set; }
            public string name { get; set; }
            public List<string> emails { get; set; } = new List<string>();
        }

        public List<projectAndEmails> ProjectsAndEmails = new List<projectAndEmails>();

        private readonly Main Main;
        private ListBox listBoxProjects;
        private ListBox listBoxEmails;
        private Button buttonAdd;
        /// <summary>
        /// Raw response handed from the worker thread to the completion handler. It stays empty
        /// when the download throws.
        /// </summary>
        private string result = "";

        public MelbemexEmailList(Main Main)
        {
            this.Main = Main;
            Text = "Melbemex project users";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(520, 320);

            listBoxProjects = new ListBox() { Left = 12, Top = 12, Width = 240, Height = 260, DisplayMember = "name" };
            listBoxEmails = new ListBox() { Left = 268, Top = 12, Width = 240, Height = 260 };
            buttonAdd = new Button() { Left = 268, Top = 284, Width = 110, Text = "Invite user", Enabled = false };
            listBoxProjects.SelectedIndexChanged += (sender, e) => showEmails();
            buttonAdd.Click += buttonAdd_Click;
            Controls.AddRange(new Control[] { listBoxProjects, listBoxEmails, buttonAdd });

            BackgroundWorker background = new BackgroundWorker();
            background.DoWork += Background_DoWork;
            background.RunWorkerCompleted += Background_RunWorkerCompleted;
            background.RunWorkerAsync();
        }

        private void Background_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Runs on the worker thread, so any failure, such as a missing serverAddress row
                // or a network error, is swallowed here and shows up later as an empty result.
                result = new WebClient().DownloadString(new Uri(DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue
                    + "/APIProjects.php?p=getMelbemexProjectEmails&login=" + Uri.EscapeDataString(Main.getUsuario().Login ?? "")));
            }
            catch { }
        }

        private void Background_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // An empty result deserializes to null and becomes an empty list with no message.
                // Only text that is not valid JSON for this shape shows the message.
                ProjectsAndEmails = JsonConvert.DeserializeObject<List<projectAndEmails>>(result) ?? new List<projectAndEmails>();
            }
            catch
            {
                MessageBox.Show(this, "Was not possible to read the projects.");
            }
            listBoxProjects.DataSource = ProjectsAndEmails;
            // The invite button stays disabled when there are no projects, so buttonAdd_Click only
            // runs with a list to pick from.
            buttonAdd.Enabled = ProjectsAndEmails.Count > 0;
            showEmails();
        }

        private void showEmails()
        {
            listBoxEmails.Items.Clear();
            if (listBoxProjects.SelectedItem is projectAndEmails project)
            {
                listBoxEmails.Items.AddRange(project.emails.ToArray());
            }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            if (listBoxProjects.SelectedItem is projectAndEmails project)
            {
                new AddEmailToListMelbemex(this, project.projectId, Main).ShowDialog(this);
            }
        }

        /// <summary>
        /// Adds the invited e-mail to the selected project.
        /// </summary>
        public void addNewEmail(string email)
        {
            // Uses the selection at the time of the call. Because the invite dialog is shown
            // modally, that is the project the dialog was opened for.
            if (listBoxProjects.SelectedItem is projectAndEmails project)
            {
                project.emails.Add(email);
                showEmails();
            }
        }
    }
}
