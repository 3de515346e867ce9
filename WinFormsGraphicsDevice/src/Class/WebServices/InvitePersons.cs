/*
 * Dialog that asks for an e-mail address and passes it, trimmed, to
 * Main.WebServices.inviteToProject together with the project and the grid row it came from. It
 * then closes with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Class.WebServices
{
    /// <summary>
    /// Invites a person (by e-mail) to the project selected in the projects grid, through
    /// WebServices.inviteToProject (which only lets the owner invite and reports the answer).
    /// </summary>
    public class InvitePersons : Form
    {
        private readonly Main Main;
        private readonly WebProject project;
        /// <summary>
        /// Not used here; handed on unchanged to inviteToProject.
        /// </summary>
        private readonly int selectedIndex;
        private TextBox textBoxEmail;

        public InvitePersons(Main Main, WebProject project, int selectedIndex)
        {
            this.Main = Main;
            this.project = project;
            this.selectedIndex = selectedIndex;
            // The title is built from the project's Name once, when the dialog is created.
            Text = "Invite to " + project.Name;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(340, 100);

            Controls.Add(new Label() { Left = 12, Top = 15, Width = 80, Text = "E-mail" });
            textBoxEmail = new TextBox() { Left = 98, Top = 12, Width = 230 };
            Button ok = new Button() { Left = 172, Top = 60, Width = 75, Text = "Invite" };
            Button cancel = new Button() { Left = 253, Top = 60, Width = 75, Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.Click += buttonOk_Click;
            Controls.AddRange(new Control[] { textBoxEmail, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // The only check is that an @ is present, so "a@" passes while spaces around a valid
            // address are trimmed before sending.
            if (!textBoxEmail.Text.Contains("@"))
            {
                MessageBox.Show(this, "Please write a valid e-mail.");
                return;
            }
            Main.WebServices.inviteToProject(project, textBoxEmail.Text.Trim(), selectedIndex);
            // Closes with OK straight after the call, whatever the server answers.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
