/*
 * Switches Main's terrain status to AddBoretrakView for as long as this window is open. The
 * constructor saves the status it finds before changing it. The FormClosed handler restores the
 * saved status, so closing with Ok or with the title-bar close box both put it back. Clear empties
 * pointsView of the chosen cable view so the two clicks start over.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// Tells how to draw the view arrow of the Boretrak views: while it is open the terrain is in
    /// AddBoretrakView, where two clicks give the arrow (BoretrackCable.pointsView of the given
    /// cable view, or of Main's when none is given). "Clear" starts the arrow again; closing puts
    /// the terrain status back.
    /// </summary>
    public class boretrackSelectionArrow : Form
    {
        private Boretrack.BoretrackCable BoretrackCable;
        private Main Main;
        private Configuration.StatusTerrain previousStatus;
        private Label labelMessage;
        private Button buttonClear;
        private Button buttonOk;

        public boretrackSelectionArrow(Boretrack.BoretrackCable BoretrackCable, Main Main)
        {
            // A null argument falls back to Main's cable view. That view can itself be null, which
            // is why Clear uses a null-conditional call.
            this.BoretrackCable = BoretrackCable ?? Main.BoretrackCable;
            this.Main = Main;
            InitializeComponent();
            // This must be read before the status is set below, or the closing handler would
            // restore AddBoretrakView.
            previousStatus = Main.getConfiguration().getStatus();
            Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.AddBoretrakView);
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            BoretrackCable?.pointsView.Clear();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void boretrackSelectionArrow_FormClosed(object sender, FormClosedEventArgs e)
        {
            Main.getConfiguration().setStatusTerrain(previousStatus);
        }

        private void InitializeComponent()
        {
            this.labelMessage = new Label();
            this.buttonClear = new Button();
            this.buttonOk = new Button();
            this.SuspendLayout();
            this.labelMessage.Location = new System.Drawing.Point(12, 12);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new Size(280, 34);
            this.labelMessage.Text = "Click two points on the terrain: the arrow goes from the first to the second.";
            this.buttonClear.Location = new System.Drawing.Point(116, 54);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new Size(85, 26);
            this.buttonClear.Text = "Clear";
            this.buttonClear.Click += new EventHandler(this.buttonClear_Click);
            this.buttonOk.Location = new System.Drawing.Point(207, 54);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(85, 26);
            this.buttonOk.Text = "Ok";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.ClientSize = new Size(304, 92);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "boretrackSelectionArrow";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "View arrow";
            this.FormClosed += new FormClosedEventHandler(this.boretrackSelectionArrow_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
