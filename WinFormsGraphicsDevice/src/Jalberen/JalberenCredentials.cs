/*
 * Sign-in dialog for the drilling gateway. OK hands user, tenant and server address to the gateway
 * client for checking. The reply comes back through ReceiveCredentials, which either shows the
 * refusal or stores the three values as one JSON object and closes with OK. The last dialog built
 * is kept in a static field, so other code can reach it through GetInstance.
 */
using Newtonsoft.Json;
using System;
using System.Dynamic;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;

namespace WinFormsGraphicsDevice.Jalberen
{
    /// <summary>
    /// Sign-in to the drilling gateway: user, tenant and gateway address are checked on the
    /// gateway (checkAuth) and, when accepted, kept as the "JalberenCredentials" configuration.
    /// </summary>
    public class JalberenCredentials : Form
    {
        public static JalberenCredentials _instance;

        private TextBox textBoxUser;
        private TextBox textBoxTenant;
        private TextBox textBoxSource;
        private Button buttonOk;
        private Button buttonCancel;
        private ProgressBar progressBar;

        public JalberenCredentials()
        {
            InitializeComponent();
            // Each new dialog replaces the static instance. A closed dialog stays referenced until
            // another one is built.
            _instance = this;
        }

        public static JalberenCredentials GetInstance()
        {
            return _instance;
        }

        private void InitializeComponent()
        {
            Text = "Drilling gateway credentials";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(360, 170);

            textBoxUser = new TextBox() { Left = 110, Top = 12, Width = 235 };
            textBoxTenant = new TextBox() { Left = 110, Top = 42, Width = 235 };
            textBoxSource = new TextBox() { Left = 110, Top = 72, Width = 235, Text = "https://gate.example" };
            progressBar = new ProgressBar() { Left = 12, Top = 104, Width = 333, Height = 12, Style = ProgressBarStyle.Marquee, Visible = false };
            buttonOk = new Button() { Left = 189, Top = 128, Width = 75, Text = "OK" };
            buttonCancel = new Button() { Left = 270, Top = 128, Width = 75, Text = "Cancel", DialogResult = DialogResult.Cancel };
            buttonOk.Click += buttonOk_Click;

            Controls.Add(new Label() { Left = 12, Top = 15, Width = 95, Text = "User" });
            Controls.Add(new Label() { Left = 12, Top = 45, Width = 95, Text = "Tenant" });
            Controls.Add(new Label() { Left = 12, Top = 75, Width = 95, Text = "Server" });
            Controls.AddRange(new Control[] { textBoxUser, textBoxTenant, textBoxSource, progressBar, buttonOk, buttonCancel });
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Nothing is read back here. The outcome reaches this form through ReceiveCredentials.
            new JalberenNewClass().VerifyLoginInJalberenServer(textBoxUser.Text, textBoxTenant.Text, textBoxSource.Text);
        }

        public void LoadingMode(bool active)
        {
            // Shows the marquee bar and blocks a second OK while a check is running.
            progressBar.Visible = active;
            buttonOk.Enabled = !active;
        }

        /// <summary>
        /// The gateway's answer to checkAuth: "error", an empty answer or one with a "message"
        /// refuses the credentials; any other answer keeps them and closes the dialog.
        /// </summary>
        public void ReceiveCredentials(string result)
        {
            LoadingMode(false);
            string message = "Invalid credentials";
            // A null, empty or "error" reply is refused at once; "error" is what executeInServer
            // leaves when a request fails.
            bool accepted = !string.IsNullOrEmpty(result) && result != "error";
            if (accepted)
            {
                try
                {
                    // A reply that is not JSON throws here and is swallowed, so it stays accepted.
                    // JSON carrying a message property is a refusal, and that message is shown
                    // instead of the default text.
                    dynamic answer = JsonConvert.DeserializeObject(result);
                    if (answer != null && answer.message != null)
                    {
                        accepted = false;
                        message = (string)answer.message;
                    }
                }
                catch
                {
                }
            }
            if (!accepted)
            {
                MessageBox.Show(this, message);
                return;
            }
            dynamic credentials = new ExpandoObject();
            credentials.username = textBoxUser.Text;
            credentials.tenant = textBoxTenant.Text;
            credentials.source = textBoxSource.Text;
            // Stored under the same configuration key that AddHoleToServer reads back for
            // username, tenant and source.
            DatabaseUpdate.updateJson("JalberenCredentials", JsonConvert.SerializeObject(credentials));
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
