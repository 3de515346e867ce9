/*
 * Dialog that adds one email address to a project's invite list on the server. The constructor
 * keeps the shared list, project id and Main, then offers autocomplete from the emails of every
 * project in the list. On Ok the typed text is cleaned, checked, and sent to the server by a
 * BackgroundWorker. The worker writes the server reply into result, and the completion handler
 * reads it afterwards: it re-enables the dialog and either adds the email to the list or shows the
 * reply. The email and result fields carry state from the click, to the worker, to the completion
 * handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using DevComponents.DotNetBar.Controls;


namespace WinFormsGraphicsDevice.Melbemex
{
    public class AddEmailToListMelbemex : Form
    {
        private IContainer components;
        private Button buttonOk;
        private Button buttonCancelate;

        private MelbemexEmailList MelbemexEmailList;
        private int projectId;
        private string result = "";
        private Main Main;
        private string email = "";

        private TextBoxX textBoxInviteUser;
        private Label label14;
        private DevComponents.DotNetBar.Controls.CircularProgress circularProgress1;

        public AddEmailToListMelbemex(MelbemexEmailList MelbemexEmailList, int projectId, Main Main)
        {
            this.Main = Main;
            this.projectId = projectId;
            this.MelbemexEmailList = MelbemexEmailList;
            InitializeComponent();
            // This must run after InitializeComponent, because it configures textBoxInviteUser,
            // which that method creates.
            fillCandidates();
        }

        /// <summary>
        /// Fill the textbox autocomplete with the emails already registered in the projects.
        /// </summary>
        private void fillCandidates()
        {
            try
            {
                //Get email list
                List<string> emails = new List<string>();
                for (int i = 0; i < MelbemexEmailList.ProjectsAndEmails.Count; i++)
                {
                    // Entries with no emails are skipped, so an empty list never turns
                    // autocomplete on.
                    if (MelbemexEmailList.ProjectsAndEmails[i].emails.Count > 0)
                    {
                        emails.AddRange(MelbemexEmailList.ProjectsAndEmails[i].emails);
                    }
                }

                //Fill textbox
                if (emails.Count > 0)
                {
                    AutoCompleteStringCollection col = new AutoCompleteStringCollection();
                    for (int i = 0; i < emails.Count; i++)
                    {
                        col.Add(emails[i]);
                    }
                    this.textBoxInviteUser.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    this.textBoxInviteUser.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    this.textBoxInviteUser.AutoCompleteCustomSource = col;
                }
            }
            catch { }
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                //Get email
                this.email = this.textBoxInviteUser.Text.Replace("'", "").Replace(" ", "");

                //Check invalid chars
                if (this.email.Length == 0 || !this.email.Contains("@"))
                {
                    MessageBox.Show("Invalid email");
                    return;
                }

                //Check repeated email
                if (MelbemexEmailList.ProjectsAndEmails.First(x => x.projectId == this.projectId).emails.Any(x => x == this.email))
                {
                    MessageBox.Show("This user is already registered.");
                    return;
                }

                BackgroundWorker Background = new BackgroundWorker();
                Background.RunWorkerCompleted += Background_RunWorkerCompleted;
                Background.DoWork += Background_DoWork;
                // Both buttons stay disabled until RunWorkerCompleted, which blocks a second
                // request or a close while one is running.
                this.buttonCancelate.Enabled = false;
                this.buttonOk.Enabled = false;
                this.circularProgress1.Visible = true;
                this.circularProgress1.IsRunning = true;
                // Cleared so that a failed request does not leave the previous reply behind.
                this.result = "";
                Background.RunWorkerAsync();
            }
            catch { }
        }

        private void Background_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                WebClient cliente = new WebClient();
                // The URL is the configured serverAddress plus the query string, with login and
                // email escaped. A null login is sent as empty. If anything throws, result stays
                // "".
                result = cliente.DownloadString(new Uri(DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue
                    + "/APIProjects.php?p=addMelbemexProjectEmail&login="
                    + Uri.EscapeDataString(this.Main.getUsuario().Login ?? "") + "&projectId=" + this.projectId.ToString() + "&email=" + Uri.EscapeDataString(this.email)));
            }
            catch { }
        }

        private void Background_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.buttonCancelate.Enabled = true;
            this.buttonOk.Enabled = true;
            this.circularProgress1.Visible = false;
            this.circularProgress1.IsRunning = false;
            // Only an exact "ok" reply counts as success. Any other reply, including "", is shown
            // to the user and the dialog stays open.
            if (result == "ok")
            {
                this.MelbemexEmailList.addNewEmail(this.email);
            }
            else
            {
                MessageBox.Show(result);
            }
        }

        /// <summary>
        /// components is never assigned here, so the base Dispose does the actual cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancelate = new System.Windows.Forms.Button();
            this.textBoxInviteUser = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.label14 = new System.Windows.Forms.Label();
            this.circularProgress1 = new DevComponents.DotNetBar.Controls.CircularProgress();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonOk.Location = new System.Drawing.Point(492, 65);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(6);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(156, 48);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancelate
            // 
            this.buttonCancelate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonCancelate.Location = new System.Drawing.Point(326, 65);
            this.buttonCancelate.Margin = new System.Windows.Forms.Padding(6);
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.Size = new System.Drawing.Size(156, 48);
            this.buttonCancelate.TabIndex = 2;
            this.buttonCancelate.Text = "Cancel";
            this.buttonCancelate.UseVisualStyleBackColor = true;
            this.buttonCancelate.Click += new System.EventHandler(this.buttonCancelate_Click);
            // 
            // textBoxInviteUser
            // 
            this.textBoxInviteUser.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.textBoxInviteUser.Border.Class = "TextBoxBorder";
            this.textBoxInviteUser.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxInviteUser.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxInviteUser.ForeColor = System.Drawing.Color.Black;
            this.textBoxInviteUser.Location = new System.Drawing.Point(103, 24);
            this.textBoxInviteUser.Margin = new System.Windows.Forms.Padding(6);
            this.textBoxInviteUser.MaxLength = 100;
            this.textBoxInviteUser.Name = "textBoxInviteUser";
            this.textBoxInviteUser.PreventEnterBeep = true;
            this.textBoxInviteUser.Size = new System.Drawing.Size(545, 29);
            this.textBoxInviteUser.TabIndex = 0;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(22, 28);
            this.label14.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(73, 25);
            this.label14.TabIndex = 48;
            this.label14.Text = "E-mail:";
            // 
            // circularProgress1
            // 
            this.circularProgress1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.circularProgress1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.circularProgress1.Location = new System.Drawing.Point(226, 62);
            this.circularProgress1.Name = "circularProgress1";
            this.circularProgress1.Size = new System.Drawing.Size(91, 53);
            this.circularProgress1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.circularProgress1.TabIndex = 49;
            this.circularProgress1.Visible = false;
            // 
            // AddEmailToListMelbemex
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancelate;
            this.ClientSize = new System.Drawing.Size(667, 127);
            this.Controls.Add(this.circularProgress1);
            this.Controls.Add(this.textBoxInviteUser);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "AddEmailToListMelbemex";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Invite";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
