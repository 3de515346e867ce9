/*
 * Lists every profile with its reading count. When Ok is pressed with at least one profile
 * checked, it appends the readings of the checked profiles to the caller's points list, which is
 * how the caller gets the result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Controles.Import
{
    /// <summary>
    /// Lists the profiles of a .dm4 file; on Ok, adds the readings of the checked profiles to the
    /// list of points it was given (ImportTerrainLaser.points).
    /// </summary>
    public class selectProfile : Form
    {
        List<ImportTerrainLaser.dm4FileAndProfile> profiles;
        List<LaserInformation> points;

        private Label label14;
        private Button buttonOk;
        private CheckedListBox checkedListBox1;

        public selectProfile(List<ImportTerrainLaser.dm4FileAndProfile> profiles, List<LaserInformation> points)
        {
            this.profiles = profiles;
            this.points = points;
            InitializeComponent();
            // Items go in the same order as profiles, so a checked index is also an index into
            // profiles.
            for (int i = 0; i < profiles.Count; i++)
            {
                checkedListBox1.Items.Add("Profile " + profiles[i].profile + " (" + profiles[i].data.Count + " readings)");
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // With nothing checked, the form stays open and points is left unchanged.
            if (checkedListBox1.CheckedIndices.Count == 0)
            {
                MessageBox.Show("Select one profile", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            for (int i = 0; i < checkedListBox1.CheckedIndices.Count; i++)
            {
                // Readings are appended, and points keeps anything it already held.
                points.AddRange(profiles[checkedListBox1.CheckedIndices[i]].data);
            }
            Close();
        }

        private void InitializeComponent()
        {
            this.label14 = new Label();
            this.buttonOk = new Button();
            this.checkedListBox1 = new CheckedListBox();
            this.SuspendLayout();
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(12, 9);
            this.label14.Name = "label14";
            this.label14.Text = "Profiles:";
            this.buttonOk.Location = new System.Drawing.Point(97, 222);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(85, 26);
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.checkedListBox1.CheckOnClick = true;
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Location = new System.Drawing.Point(12, 28);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new Size(170, 184);
            this.AcceptButton = this.buttonOk;
            this.ClientSize = new Size(194, 260);
            this.Controls.Add(this.checkedListBox1);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "selectProfile";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Select Profile";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
