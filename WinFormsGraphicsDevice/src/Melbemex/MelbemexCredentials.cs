/*
 * Opens a dialog that prefills the login and server address from the JSON string in the
 * MelbemexCredentials application setting. On OK it writes that setting back as a JSON object with
 * login, password and, only when one is given, url, and then saves the settings. An empty or
 * whitespace login replaces the setting with an empty string instead. The password box always
 * starts empty, so OK stores whatever the box holds at that moment.
 */
using Newtonsoft.Json;
using System;
using System.Dynamic;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Melbemex
{
    /// <summary>
    /// The Melbemex sign-in (login, password and, when not the default service, its address),
    /// kept as the JSON setting MelbemexCredentials that MainMelbemex reads; an empty login
    /// clears it.
    /// </summary>
    public class MelbemexCredentials : Form
    {
        private readonly Main Main;
        private TextBox textBoxLogin;
        private TextBox textBoxPassword;
        private TextBox textBoxUrl;

        public MelbemexCredentials(Main Main)
        {
            this.Main = Main;
            Text = "Melbemex credentials";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(380, 150);

            textBoxLogin = new TextBox() { Left = 110, Top = 12, Width = 258 };
            textBoxPassword = new TextBox() { Left = 110, Top = 42, Width = 258, UseSystemPasswordChar = true };
            textBoxUrl = new TextBox() { Left = 110, Top = 72, Width = 258 };
            try
            {
                // An empty or missing setting deserializes to null and leaves the boxes blank.
                // Malformed JSON throws, and the empty catch leaves the boxes blank in the same
                // way, so the dialog always opens.
                dynamic stored = JsonConvert.DeserializeObject(Properties.Settings.Default.MelbemexCredentials ?? "");
                if (stored != null)
                {
                    textBoxLogin.Text = (string)stored.login ?? "";
                    textBoxUrl.Text = (string)stored.url ?? "";
                }
            }
            catch
            {
            }
            Controls.Add(new Label() { Left = 12, Top = 15, Width = 95, Text = "Login" });
            Controls.Add(new Label() { Left = 12, Top = 45, Width = 95, Text = "Password" });
            Controls.Add(new Label() { Left = 12, Top = 75, Width = 95, Text = "Server (optional)" });
            Button ok = new Button() { Left = 212, Top = 112, Width = 75, Text = "OK" };
            Button cancel = new Button() { Left = 293, Top = 112, Width = 75, Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.Click += buttonOk_Click;
            Controls.AddRange(new Control[] { textBoxLogin, textBoxPassword, textBoxUrl, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (textBoxLogin.Text.Trim() == "")
            {
                Properties.Settings.Default.MelbemexCredentials = "";
            }
            else
            {
                // An ExpandoObject serializes only the members set on it. With no server given,
                // the JSON therefore holds just the login and password keys and no url key at all.
                dynamic credentials = new ExpandoObject();
                credentials.login = textBoxLogin.Text.Trim();
                credentials.password = textBoxPassword.Text;
                if (textBoxUrl.Text.Trim() != "")
                {
                    credentials.url = textBoxUrl.Text.Trim();
                }
                Properties.Settings.Default.MelbemexCredentials = JsonConvert.SerializeObject(credentials);
            }
            // Save persists both branches: the cleared value as well as the new JSON.
            Properties.Settings.Default.Save();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
