/*
 * Shows one element placed outside the terrain, naming its kind, its file line, and its X and Y to
 * three decimals, and lets the user silence further reports. The dialog can belong to a borehole
 * import, a polygon import or a zone import. buttonOk_Click turns off messageBoreholeOut on every
 * owner that was given and skips owners left null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Xna.Framework;

namespace WinFormsGraphicsDevice.Controles.Import
{
    /// <summary>
    /// Tells that an imported hole or point (its line in the file and its position) lies outside
    /// the terrain. "Don't show again" clears the caller's messageBoreholeOut, so the rest of the
    /// import reports no more of them.
    /// </summary>
    public class MessageBoreholeProblem : Form
    {
        private ImportBoreholes ImportBoreholes;
        private ImportPolygon ImportPolygon;
        private ImportZone ImportZone;
        private Label labelMessage;
        private CheckBox checkBoxDontShow;
        private Button buttonOk;

        /// <summary>
        /// Either of the two owners may be null, and both are kept so that the Ok handler can
        /// silence each one that is set.
        /// </summary>
        public MessageBoreholeProblem(ImportBoreholes ImportBoreholes, ImportPolygon ImportPolygon, int line, Vector3 position, string element)
        {
            this.ImportBoreholes = ImportBoreholes;
            this.ImportPolygon = ImportPolygon;
            InitializeComponent();
            setText(line, position, element);
        }

        public MessageBoreholeProblem(ImportZone ImportZone, int line, Vector3 position, string element)
        {
            this.ImportZone = ImportZone;
            InitializeComponent();
            setText(line, position, element);
        }

        private void setText(int line, Vector3 position, string element)
        {
            labelMessage.Text = "The " + element + " in line " + line + " (X: " + String.Format("{0:0.000}", position.X) + ", Y: " +
                String.Format("{0:0.000}", position.Y) + ") is outside the terrain and was not placed.";
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // With the box unchecked nothing is written, so the caller keeps showing the message
            // for later elements. There is no Cancel button, and closing the window also writes
            // nothing.
            if (checkBoxDontShow.Checked)
            {
                if (ImportBoreholes != null) ImportBoreholes.messageBoreholeOut = false;
                if (ImportPolygon != null) ImportPolygon.messageBoreholeOut = false;
                if (ImportZone != null) ImportZone.messageBoreholeOut = false;
            }
            Close();
        }

        private void InitializeComponent()
        {
            this.labelMessage = new Label();
            this.checkBoxDontShow = new CheckBox();
            this.buttonOk = new Button();
            this.SuspendLayout();
            this.labelMessage.Location = new System.Drawing.Point(12, 12);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new Size(360, 48);
            this.checkBoxDontShow.AutoSize = true;
            this.checkBoxDontShow.Location = new System.Drawing.Point(12, 70);
            this.checkBoxDontShow.Name = "checkBoxDontShow";
            this.checkBoxDontShow.Text = "Don't show this message again";
            this.buttonOk.Location = new System.Drawing.Point(287, 66);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(85, 26);
            this.buttonOk.Text = "Ok";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.AcceptButton = this.buttonOk;
            this.ClientSize = new Size(384, 104);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.checkBoxDontShow);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageBoreholeProblem";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Outside the terrain";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
