using System;
using System.Drawing;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice
{
    /// <summary>
    /// The first window of the program. It finds the user (the one stored in the local database,
    /// or the one the sign-in service returns for the login and password typed here, which is
    /// then stored) and opens the Main window for that user, with the design passed on the
    /// command line, if any. The program ends when the Main window is closed.
    /// </summary>
    public class SplashScreen : Form
    {
        public bool isChinese;

        private readonly string address;

        private Label labelTitle;
        private Label labelVersion;
        private Label labelLogin;
        private TextBox textBoxLogin;
        private Label labelPassword;
        private TextBox textBoxPassword;
        private Button buttonSignIn;
        private Label labelMessage;

        public SplashScreen() : this("")
        {
        }

        public SplashScreen(string address)
        {
            this.address = address;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelTitle = new Label();
            this.labelVersion = new Label();
            this.labelLogin = new Label();
            this.textBoxLogin = new TextBox();
            this.labelPassword = new Label();
            this.textBoxPassword = new TextBox();
            this.buttonSignIn = new Button();
            this.labelMessage = new Label();
            this.SuspendLayout();
            //
            // labelTitle
            //
            this.labelTitle.Font = new Font(FontFamily.GenericSansSerif, 20F, FontStyle.Bold);
            this.labelTitle.Location = new Point(20, 20);
            this.labelTitle.Size = new Size(440, 40);
            this.labelTitle.Text = "O-jalnetra";
            //
            // labelVersion
            //
            this.labelVersion.Location = new Point(22, 62);
            this.labelVersion.Size = new Size(440, 20);
            this.labelVersion.Text = "Version " + Application.ProductVersion;
            //
            // labelLogin
            //
            this.labelLogin.Location = new Point(22, 110);
            this.labelLogin.Size = new Size(100, 20);
            this.labelLogin.Text = "Login";
            this.labelLogin.Visible = false;
            //
            // textBoxLogin
            //
            this.textBoxLogin.Location = new Point(130, 108);
            this.textBoxLogin.Size = new Size(320, 20);
            this.textBoxLogin.Visible = false;
            //
            // labelPassword
            //
            this.labelPassword.Location = new Point(22, 140);
            this.labelPassword.Size = new Size(100, 20);
            this.labelPassword.Text = "Password";
            this.labelPassword.Visible = false;
            //
            // textBoxPassword
            //
            this.textBoxPassword.Location = new Point(130, 138);
            this.textBoxPassword.Size = new Size(320, 20);
            this.textBoxPassword.UseSystemPasswordChar = true;
            this.textBoxPassword.Visible = false;
            //
            // buttonSignIn
            //
            this.buttonSignIn.Location = new Point(350, 170);
            this.buttonSignIn.Size = new Size(100, 26);
            this.buttonSignIn.Text = "Sign in";
            this.buttonSignIn.Visible = false;
            this.buttonSignIn.Click += new EventHandler(this.buttonSignIn_Click);
            //
            // labelMessage
            //
            this.labelMessage.Location = new Point(22, 210);
            this.labelMessage.Size = new Size(440, 40);
            //
            // SplashScreen
            //
            this.AcceptButton = this.buttonSignIn;
            this.ClientSize = new Size(480, 260);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelLogin);
            this.Controls.Add(this.textBoxLogin);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.buttonSignIn);
            this.Controls.Add(this.labelMessage);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "SplashScreen";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "O-jalnetra";
            this.Shown += new EventHandler(this.SplashScreen_Shown);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A user stored in the local database opens the Main window at once; otherwise the
        /// sign-in fields are shown.
        /// </summary>
        private void SplashScreen_Shown(object sender, EventArgs e)
        {
            if (DatabaseExtraction.hasUserInSystem())
            {
                openMain(DatabaseExtraction.getSystemUser());
            }
            else
            {
                labelLogin.Visible = true;
                textBoxLogin.Visible = true;
                labelPassword.Visible = true;
                textBoxPassword.Visible = true;
                buttonSignIn.Visible = true;
                textBoxLogin.Focus();
            }
        }

        /// <summary>
        /// Asks the sign-in service for the user; the service answers with a negative id when it
        /// has no address (-1) or could not be reached or read (-2). A user it returns is stored
        /// as the system user.
        /// </summary>
        private void buttonSignIn_Click(object sender, EventArgs e)
        {
            labelMessage.Text = "";
            Cursor = Cursors.WaitCursor;
            Usuario usuario = webServiceComunication.getUsuarioInServer(textBoxLogin.Text, textBoxPassword.Text);
            Cursor = Cursors.Default;
            if (usuario.Id < 0)
            {
                labelMessage.Text = "The sign-in service did not answer. Check the login, the password and the connection.";
                return;
            }
            DatabaseInserction.addNewUser(usuario);
            openMain(usuario);
        }

        /// <summary>
        /// Shows the Main window for the user and closes this window, ending the program, when the
        /// Main window closes.
        /// </summary>
        private void openMain(Usuario usuario)
        {
            Cursor = Cursors.WaitCursor;
            Main main = new Main(usuario, address);
            main.IsChinese = isChinese;
            main.FormClosed += (s, ev) => Close();
            Hide();
            main.Show();
            Cursor = Cursors.Default;
        }
    }
}
