/*
 * Dialog that asks for a project name and passes it, trimmed, to Main.WebServices.createProject,
 * then closes with DialogResult.OK. A blank name keeps it open with a message.
 */
using System;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Class.WebServices
{
    /// <summary>
    /// Asks the name of a new cloud project and creates it through WebServices.createProject,
    /// which reports the server's answer.
    /// </summary>
    public class CreateProject : Form
    {
        private readonly Main Main;
        private TextBox textBoxName;

        public CreateProject(Main Main)
        {
            this.Main = Main;
            Text = "New project";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(340, 100);

            Controls.Add(new Label() { Left = 12, Top = 15, Width = 80, Text = "Name" });
            textBoxName = new TextBox() { Left = 98, Top = 12, Width = 230 };
            Button ok = new Button() { Left = 172, Top = 60, Width = 75, Text = "OK" };
            // Its DialogResult closes the form with Cancel without a click handler; CancelButton
            // maps Escape to it, and AcceptButton maps Enter to OK.
            Button cancel = new Button() { Left = 253, Top = 60, Width = 75, Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.Click += buttonOk_Click;
            Controls.AddRange(new Control[] { textBoxName, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (textBoxName.Text.Trim() == "")
            {
                MessageBox.Show(this, "Please write the name of the project.");
                return;
            }
            // The dialog closes with OK right after this call, whatever the server answers.
            Main.WebServices.createProject(textBoxName.Text.Trim());
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
