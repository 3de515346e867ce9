/*
 * Loads the cloud projects and the remote projects together on a background worker through
 * MainMelbemex, then binds each set to its list. Merge takes the selected pair and writes the link
 * on both sides. First it sets the cloud project's MelbemexID through the replaceMelbemexId API
 * call. Then it sends a copy of the selected remote project, with WeldeTixId set to the cloud id,
 * as an InsertItems command through updateIdOpitInMelbemex. The bound items are updated only after
 * both calls return without an error answer.
 */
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
    /// Links a cloud project with a Melbemex project: each side keeps the other's id (the cloud
    /// project its MelbemexID through replaceMelbemexId, the Melbemex project its WeldeTixId), as
    /// MainMelbemex.updateSync expects to find them.
    /// </summary>
    public class MergeProjects : Form
    {
        private readonly Main Main;
        private ListBox listBoxOpit;
        private ListBox listBoxMelbemex;
        private Button buttonMerge;
        /// <summary>
        /// Both fields start with empty lists, so they are never null before the worker assigns the
        /// results.
        /// </summary>
        private opitProjectsClass opitProjects = new opitProjectsClass() { data = new List<opitProjectsDataClass>() };
        private melbemexProjectClass melbemexProjects = new melbemexProjectClass() { features = new List<melbemexProjectsDataClass>() };

        public MergeProjects(Main Main)
        {
            this.Main = Main;
            Text = "Merge projects";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(560, 330);

            Controls.Add(new Label() { Left = 12, Top = 8, Width = 260, Text = "Cloud projects" });
            Controls.Add(new Label() { Left = 288, Top = 8, Width = 260, Text = "Melbemex projects" });
            listBoxOpit = new ListBox() { Left = 12, Top = 28, Width = 260, Height = 250, DisplayMember = "Name" };
            listBoxMelbemex = new ListBox() { Left = 288, Top = 28, Width = 260, Height = 250, DisplayMember = "ProjectName" };
            buttonMerge = new Button() { Left = 448, Top = 290, Width = 100, Text = "Merge", Enabled = false };
            buttonMerge.Click += buttonMerge_Click;
            Controls.AddRange(new Control[] { listBoxOpit, listBoxMelbemex, buttonMerge });

            BackgroundWorker background = new BackgroundWorker();
            background.DoWork += (sender, e) =>
            {
                MainMelbemex mainMelbemex = new MainMelbemex(Main);
                opitProjects = mainMelbemex.getOpitProjectsMerge();
                melbemexProjects = mainMelbemex.getMelbemexProjects();
            };
            background.RunWorkerCompleted += (sender, e) => fill();
            background.RunWorkerAsync();
        }

        private void fill()
        {
            // A failure on either side stops the binding and leaves Merge disabled. The message
            // shows the remote answer's type text when it has one, even when it is the cloud side
            // that failed.
            if (opitProjects.status == "error" || melbemexProjects.command == "error" || opitProjects.data == null || melbemexProjects.features == null)
            {
                MessageBox.Show(this, string.IsNullOrEmpty(melbemexProjects.type) ? "Was not possible to read the projects." : melbemexProjects.type);
                return;
            }
            listBoxOpit.DataSource = opitProjects.data;
            listBoxMelbemex.DataSource = melbemexProjects.features;
            buttonMerge.Enabled = true;
        }

        private void buttonMerge_Click(object sender, EventArgs e)
        {
            // Both lists must have a selection; otherwise the click does nothing.
            if (!(listBoxOpit.SelectedItem is opitProjectsDataClass opit) || !(listBoxMelbemex.SelectedItem is melbemexProjectsDataClass melbemex))
            {
                return;
            }
            try
            {
                new WebClient().DownloadString(new Uri(DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIProjects.php?p=replaceMelbemexId&idProject=" + opit.Id + "&idMelbemex=" + melbemex.Id + "&loginOwner=" + Main.getUsuario().Login));
                // The update is built from a copy, so the bound list is changed only on success.
                // It carries just the one selected project, found again by Id in the copy.
                melbemexProjectClass update = melbemexProjects.getCopy();
                update.features = new List<melbemexProjectsDataClass>() { update.features.First(x => x.Id == melbemex.Id) };
                update.features.First().WeldeTixId = opit.Id;
                update.command = "InsertItems";
                update.status = "";
                melbemexProjectClass answer = new MainMelbemex(Main).updateIdOpitInMelbemex(update);
                if (answer.command == "error")
                {
                    MessageBox.Show(this, string.IsNullOrEmpty(answer.type) ? "Was not possible to merge the projects." : answer.type);
                    return;
                }
                // Mirrors both ids on the bound items so they match what was just sent.
                opit.MelbemexID = melbemex.Id;
                melbemex.WeldeTixId = opit.Id;
                MessageBox.Show(this, "The projects are merged.");
            }
            catch (Exception ex)
            {
                // Network or lookup errors from either call end here with their message, and the
                // bound items keep their earlier ids.
                MessageBox.Show(this, ex.Message);
            }
        }
    }
}
