/*
 * Shows the logo kept on a server, lets the user pick a local image of at most 2 MB and upload it,
 * or delete the server copy. Requests go through Main.WebServices, which receives this form and
 * reports back through setLogo, logoUploaded and clearLogo. Before each request setEnable(true)
 * locks the inputs and starts the spinner, and setLogo and logoUploaded end with setEnable(false).
 * The field address1 holds the chosen local file, and the addPic resource image stands for "no
 * logo".
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Controles
{
    public class LogoOnline : System.Windows.Forms.Form
    {
        /// <summary>
        /// Owner whose WebServices object performs every server request for this form.
        /// </summary>
        private Main Main;

        private IContainer components = null;
        private PictureBox pictureBox1;
        private ButtonX buttonUploadPicture;
        private ButtonX buttonClearPicture;
        private ButtonX buttonClose;
        private CircularProgress circularProgress1;

        /// <summary>
        /// Path of a locally chosen image that is not yet uploaded, or "" when none is pending; the
        /// upload button refuses to act while it is empty.
        /// </summary>
        private string address1 = "";

        public LogoOnline(Main Main)
        {
            this.Main = Main;

            InitializeComponent();

            // Without a connection no request is made, and the form keeps the designer placeholder
            // with its inputs enabled.
            if (generalFunctions.AccesoInternet())
            {

                // Locks the inputs while the current logo loads; the setLogo callback unlocks
                // them.
                setEnable(true);

                Main.WebServices.getLogoOnline(this);

            }//if (generalFunctions.AccesoInternet())


        }//public LogoOnline(Main Main)

        private void buttonX1_Click(object sender, EventArgs e)
        {
            this.Close();

        }//private void buttonX1_Click(object sender, EventArgs e)

        /// <summary>
        /// True means a request is running: the picture and the clear and upload buttons are
        /// disabled and the spinner shows. False reverses this. The close button is never touched.
        /// </summary>
        private void setEnable(bool result)
        {
            buttonClearPicture.Enabled = !result;
            buttonUploadPicture.Enabled = !result;
            pictureBox1.Enabled = !result;

            circularProgress1.Visible = result;
            circularProgress1.IsRunning = result;

        }//private void setEnable(bool result)

        /// <summary>
        /// Callback for the initial load. An empty url means the server has no logo, so the
        /// placeholder is shown. Otherwise PictureBox.Load fetches the url, and a failure is
        /// swallowed so the controls are still re-enabled.
        /// </summary>
        public void setLogo(string url)
        {
            try
            {
                if (url == "")
                {
                    pictureBox1.Image = global::WinFormsGraphicsDevice.Properties.Resources.addPic;

                }//if (url == "")
                else
                {
                    pictureBox1.Load(url);

                }//if (url == "")

            }//try
            catch
            {
            }//catch

            setEnable(false);

        }//public void setLogo(string url)


        /// <summary>
        /// Callback for a delete request; any casing of "ok" counts as success.
        /// </summary>
        public void clearLogo(string result)
        {
            try
            {
                // When the placeholder is showing, only address1 is reset and the method returns
                // before the toast and before setEnable(false) below.
                if (pictureBox1.Image == global::WinFormsGraphicsDevice.Properties.Resources.addPic)
                {
                    this.address1 = "";
                    return;

                }//if (pictureBox1.Image == global::WinFormsGraphicsDevice.Properties.Resources.addPic)

                if (result.ToLower() == "ok")
                {
                    ToastNotification.Show(this, "The logo was successfully cleared...",
                    null, 3000, eToastGlowColor.Blue);
                    this.address1 = "";
                    pictureBox1.Image = global::WinFormsGraphicsDevice.Properties.Resources.addPic;
                }//if (result.ToLower() == "ok")
                else
                {
                    ToastNotification.Show(this, "The logo was not cleared...",
                    null, 3000, eToastGlowColor.Blue);
                }//if (result.ToLower() == "ok")

            }//try
            catch
            {
            }//catch

            setEnable(false);

        }//public void clearLogo(string result)


        /// <summary>
        /// Nothing is done while the placeholder is showing, or if the user answers No.
        /// </summary>
        private void buttonClearPicture_Click(object sender, EventArgs e)
        {
            try
            {
                if (pictureBox1.Image == global::WinFormsGraphicsDevice.Properties.Resources.addPic)
                {
                    return;

                }//if (pictureBox1.Image == global::WinFormsGraphicsDevice.Properties.Resources.addPic)

                if (MessageBox.Show("The image will be deleted on the server." +
                    "\nConfirm?", "Confirm",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;

                }//if

                // The picture is reset before the connection check, so without internet it is
                // cleared here while the server copy stays.
                this.address1 = "";
                pictureBox1.Image = global::WinFormsGraphicsDevice.Properties.Resources.addPic;

                if (generalFunctions.AccesoInternet())
                {
                    setEnable(true);
                    this.Main.WebServices.clearLogoOnline(this);
                }//if (generalFunctions.AccesoInternet())
                else
                {
                    MessageBox.Show("Is necessary internet connection for this action!",
                     "Message", MessageBoxButtons.OK,
                         MessageBoxIcon.Asterisk);

                }//if (generalFunctions.AccesoInternet())

            }//try
            catch
            {
            }//catch

        }//private void buttonClearPicture_Click(object sender, EventArgs e)

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            try
            {
                // A click toggles the state: with no pending file it opens a file picker,
                // otherwise it drops the pending file and shows the placeholder.
                if (this.address1 == "")
                {
                    try
                    {
                        OpenFileDialog MFD = new OpenFileDialog();
                        MFD.Filter = "Image files | *.jpg;*.jpeg;*.png;*.bmp";

                        if (MFD.ShowDialog(this) == DialogResult.OK)
                        {
                            FileInfo f = new FileInfo(MFD.FileName);

                            // 1048576 is bytes per megabyte. For example, 3,145,728 bytes gives
                            // 3.0 and is rejected, while 2,097,152 bytes gives exactly 2.0 and is
                            // accepted.
                            if ((f.Length / 1048576.0) > 2)
                            {
                                MessageBox.Show("The maximum file size must be less than 2 megabytes.",
                                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                                return;
                            }//if ((f.Length / 1048576.0) > 2)

                            pictureBox1.Image = Image.FromFile(MFD.FileName);

                            // The path is stored only after the image has loaded, so a file that
                            // fails to load leaves no pending path.
                            this.address1 = MFD.FileName;
                        }//if (MFD.ShowDialog(this) == DialogResult.OK)

                    }//try
                    catch
                    {
                    }//catch

                }//if (address1 == "")
                else
                {
                    pictureBox1.Image = global::WinFormsGraphicsDevice.Properties.Resources.addPic;
                    this.address1 = "";
                }//if (address1 == "")

            }//try
            catch
            {
            }//catch

        }//private void pictureBox1_Click(object sender, EventArgs e)



        /// <summary>
        /// Needs a file already chosen by clicking the picture and a Yes at the prompt.
        /// </summary>
        private void buttonUploadPicture_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.address1 == "")
                {
                    MessageBox.Show("Click over the image to select a new one.",
                        "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    return;

                }//if (this.address1 == "")

                if (MessageBox.Show("The image will be uploaded on the server." +
                    "\nConfirm?", "Confirm",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;

                }//if

                if (generalFunctions.AccesoInternet())
                {
                    setEnable(true);
                    // The service receives the local path and answers through logoUploaded.
                    this.Main.WebServices.updateLogoOnline(this, address1);
                }//if (generalFunctions.AccesoInternet())
                else
                {
                    MessageBox.Show("Is necessary internet connection for this action!",
                     "Message", MessageBoxButtons.OK,
                         MessageBoxIcon.Asterisk);

                }//if (generalFunctions.AccesoInternet())

            }//try
            catch
            {
            }//catch

        }//private void buttonUploadPicture_Click(object sender, EventArgs e)



        /// <summary>
        /// Callback for an upload; any casing of "ok" counts as success. The address1 field is left
        /// as it is, so the chosen file stays pending.
        /// </summary>
        public void logoUploaded(string result)
        {
            try
            {
                if (result.ToLower() == "ok")
                {
                    ToastNotification.Show(this, "The logo was successfully uploaded...",
                    null, 3000, eToastGlowColor.Blue);

                }//if (result.ToLower() == "ok")
                else
                {
                    ToastNotification.Show(this, "The logo was not uploaded...",
                    null, 3000, eToastGlowColor.Blue);

                }//if (result.ToLower() == "ok")

            }//try
            catch
            {
            }//catch

            setEnable(false);
        }//public void logoUploaded(string result)


        /// <summary>
        /// Frees the designer's component container when disposing, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the picture starts with the placeholder, the spinner starts hidden, and
        /// each button is wired to its click handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LogoOnline));
            this.buttonUploadPicture = new ButtonX();
            this.buttonClearPicture = new ButtonX();
            this.pictureBox1 = new PictureBox();
            this.buttonClose = new ButtonX();
            this.circularProgress1 = new CircularProgress();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonUploadPicture
            // 
            this.buttonUploadPicture.AccessibleRole = AccessibleRole.PushButton;
            this.buttonUploadPicture.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonUploadPicture.Location = new Point(620, 263);
            this.buttonUploadPicture.Name = "buttonUploadPicture";
            this.buttonUploadPicture.Size = new Size(201, 78);
            this.buttonUploadPicture.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonUploadPicture.Symbol = "\uF0C2";
            this.buttonUploadPicture.SymbolColor = Color.FromArgb(178, 58, 0);
            this.buttonUploadPicture.TabIndex = 12;
            this.buttonUploadPicture.Text = "Upload picture";
            this.buttonUploadPicture.Click += new EventHandler(this.buttonUploadPicture_Click);
            // 
            // buttonClearPicture
            // 
            this.buttonClearPicture.AccessibleRole = AccessibleRole.PushButton;
            this.buttonClearPicture.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonClearPicture.Location = new Point(413, 263);
            this.buttonClearPicture.Name = "buttonClearPicture";
            this.buttonClearPicture.Size = new Size(201, 78);
            this.buttonClearPicture.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonClearPicture.Symbol = "59506";
            this.buttonClearPicture.SymbolColor = Color.FromArgb(178, 58, 0);
            this.buttonClearPicture.SymbolSet = eSymbolSet.Material;
            this.buttonClearPicture.TabIndex = 13;
            this.buttonClearPicture.Text = "    Clear picture";
            this.buttonClearPicture.Click += new EventHandler(this.buttonClearPicture_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::WinFormsGraphicsDevice.Properties.Resources.addPic;
            this.pictureBox1.Location = new Point(17, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(804, 245);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.AccessibleRole = AccessibleRole.PushButton;
            this.buttonClose.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonClose.Location = new Point(17, 263);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(176, 78);
            this.buttonClose.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonClose.Symbol = "\uF057";
            this.buttonClose.SymbolColor = Color.FromArgb(178, 58, 0);
            this.buttonClose.TabIndex = 14;
            this.buttonClose.Text = "    Close";
            this.buttonClose.Click += new EventHandler(this.buttonX1_Click);
            // 
            // circularProgress1
            // 
            this.circularProgress1.BackgroundStyle.CornerType = eCornerType.Square;
            this.circularProgress1.Location = new Point(285, 260);
            this.circularProgress1.Name = "circularProgress1";
            this.circularProgress1.Size = new Size(122, 81);
            this.circularProgress1.Style = eDotNetBarStyle.OfficeXP;
            this.circularProgress1.TabIndex = 16;
            this.circularProgress1.Visible = false;
            // 
            // LogoOnline
            // 
            this.AutoScaleDimensions = new SizeF(11F, 24F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(838, 362);
            this.Controls.Add(this.circularProgress1);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonClearPicture);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.buttonUploadPicture);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogoOnline";
            this.Text = "Logo Online";
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

    }//public class LogoOnline : System.Windows.Forms.Form
}
