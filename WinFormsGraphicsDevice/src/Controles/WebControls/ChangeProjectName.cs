/*
 * A dialog that renames a web project on the server. Ok checks the name locally, then sends it
 * through Main.WebServices.changeName, passing this form so the reply can later arrive at
 * resultNewName, and shows a running progress indicator. An "ok" reply updates the ProjectDetails
 * label, reloads the projects and closes the dialog. Any other reply is shown as a toast, and
 * timer1_Tick re-enables the buttons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.WebServices;
using DevComponents.DotNetBar;

namespace WinFormsGraphicsDevice.Controles.WebControls {
    public class ChangeProjectName : System.Windows.Forms.Form {

        #region ini
        /// <summary>
        /// Main supplies the WebServices used for both requests and is the owner of the success
        /// toast, which outlives this dialog.
        /// </summary>
        private Main Main;
        private WebProject WebProject;
        private ProjectDetails ProjectDetails;
        /// <summary>
        /// The three references are only stored here; none is used until Ok is pressed or a reply
        /// arrives.
        /// </summary>
        public ChangeProjectName(Main Main, WebProject WebProject, ProjectDetails ProjectDetails) {
            this.ProjectDetails = ProjectDetails;
            this.Main = Main;
            this.WebProject = WebProject;
            this.InitializeComponent();

        }
        #endregion

        /// <summary>
        /// The name is checked locally before the server is called. Spaces and apostrophes are left
        /// out of the length count, so "a b" (2 characters) is rejected while "abc" passes.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e) {
            if (this.textBoxProjectName.Text.Replace(" ", "").Replace("'", "").Length < 3) {
                DevComponents.DotNetBar.ToastNotification.Show(this, "Invalid Name...");
                return;
            }
            // The comparison is exact and case-sensitive, so a change in case alone is sent to the
            // server.
            if (this.textBoxProjectName.Text == this.WebProject.Name) {
                DevComponents.DotNetBar.ToastNotification.Show(this, "Equals name...");
                return;
            }
            // The reply comes back later through resultNewName. The buttons are disabled after the
            // request is sent so the request cannot be sent twice while it is pending.
            Main.WebServices.changeName(WebProject, textBoxProjectName.Text,this);
            this.buttonCancelate.Enabled = false;
            this.buttonOk.Enabled = false;
            this.circularProgress1.Visible = true;
            this.circularProgress1.IsRunning=true;

            
        }

        /// <summary>
        /// Cancel is disabled while a request is pending, so the user can close the dialog only
        /// before sending or after a failed reply has re-enabled the buttons.
        /// </summary>
        private void buttonCancelate_Click(object sender, EventArgs e) {
            this.Close();

        }
        /// <summary>
        /// Only the exact string "ok" counts as success. Any other text is shown to the user as the
        /// error.
        /// </summary>
        public void resultNewName(string result) {
            if (result == "ok") {
                // The toast is shown on Main because this dialog closes right after.
                DevComponents.DotNetBar.ToastNotification.Show(this.Main, "Name changed..");

                // The label takes the text box value at the time the reply arrives.
                ProjectDetails.updateLabelName(this.textBoxProjectName.Text);
                // The project list is requested only after the rename is confirmed, so the
                // reloaded list already carries the new name.
                Main.WebServices.chargeProjects();
                this.Close();
            } else {
                DevComponents.DotNetBar.ToastNotification.Show(this, result);
                // The tick handler is called directly rather than through the timer. This restores
                // both buttons and hides the progress indicator, so the user can try a different
                // name.
                this.timer1_Tick(this, EventArgs.Empty);
            }

        }

        /// <summary>
        /// Disables itself first, so each start gives a single tick that resets the progress UI.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e) {
            this.timer1.Enabled = false;
            this.buttonCancelate.Enabled = true;
            this.buttonOk.Enabled = true;
            this.circularProgress1.Visible = false;
            this.circularProgress1.IsRunning = false;
        }

        #region Designer
        /// <summary>
        /// timer1 is created with this container, so disposing components also releases the timer.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancelate;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxProjectName;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Timer timer1;
        private DevComponents.DotNetBar.Controls.CircularProgress circularProgress1;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Ok is the AcceptButton and Cancel the CancelButton, so Enter and Escape trigger them.
        /// MaxLength caps the typed name at 100 characters.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeProjectName));
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancelate = new System.Windows.Forms.Button();
            this.textBoxProjectName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.label14 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.circularProgress1 = new DevComponents.DotNetBar.Controls.CircularProgress();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonOk.Location = new System.Drawing.Point(268, 51);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(85, 26);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancelate
            // 
            this.buttonCancelate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelate.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonCancelate.Location = new System.Drawing.Point(177, 51);
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.Size = new System.Drawing.Size(85, 26);
            this.buttonCancelate.TabIndex = 2;
            this.buttonCancelate.Text = "Cancel";
            this.buttonCancelate.UseVisualStyleBackColor = true;
            this.buttonCancelate.Click += new System.EventHandler(this.buttonCancelate_Click);
            // 
            // textBoxProjectName
            // 
            this.textBoxProjectName.BackColor = System.Drawing.Color.White;
            this.textBoxProjectName.Border.Class = "TextBoxBorder";
            this.textBoxProjectName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxProjectName.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxProjectName.ForeColor = System.Drawing.Color.Black;
            this.textBoxProjectName.Location = new System.Drawing.Point(121, 13);
            this.textBoxProjectName.MaxLength = 100;
            this.textBoxProjectName.Name = "textBoxProjectName";
            this.textBoxProjectName.PreventEnterBeep = true;
            this.textBoxProjectName.Size = new System.Drawing.Size(232, 20);
            this.textBoxProjectName.TabIndex = 0;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(12, 15);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(103, 13);
            this.label14.TabIndex = 48;
            this.label14.Text = "New project's name:";
            // 
            // timer1
            // 
            this.timer1.Interval = 30000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // circularProgress1
            // 
            this.circularProgress1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.circularProgress1.Location = new System.Drawing.Point(96, 39);
            this.circularProgress1.Name = "circularProgress1";
            this.circularProgress1.Size = new System.Drawing.Size(75, 42);
            this.circularProgress1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.circularProgress1.TabIndex = 49;
            this.circularProgress1.Visible = false;
            // 
            // ChangeProjectName
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancelate;
            this.ClientSize = new System.Drawing.Size(364, 90);
            this.Controls.Add(this.circularProgress1);
            this.Controls.Add(this.textBoxProjectName);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ChangeProjectName";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Change Project Name";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
