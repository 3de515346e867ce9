/*
 * Shows a fixed tool window that lists each distinct face value in the given laser points as a
 * checkable item. On Ok, it gathers every point whose face matches a checked item, stores them in
 * the import object's points field and closes. With nothing checked, it warns and stays open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Controles.Import;

namespace WinFormsGraphicsDevice.Controles.ImportAndExport
{
    public class selectProfileFSC : Form
    {
        List<LaserInformation> selectedLaserPoints;
        ImportTerrainLaser ImportTerrainLaser;

        private System.ComponentModel.IContainer components;
        private Label label14;
        private Button buttonOk;
        private CheckedListBox checkedListBox1;

        public selectProfileFSC(List<LaserInformation> selectedLaserPoints, ImportTerrainLaser ImportTerrainLaser)
        {
            this.selectedLaserPoints = selectedLaserPoints;
            this.ImportTerrainLaser = ImportTerrainLaser;
            InitializeComponent();

            // Faces are kept as strings in first-seen order, so item indices match list indices.
            // For example, faces 3, 1, 3 give items "3" and "1".
            list = selectedLaserPoints.Select(x => x.Face.ToString()).Distinct().ToList();

            for (int i = 0; i < list.Count; i++)
            {
                checkedListBox1.Items.Add(list[i]);
            }
        }

        List<string> list = new List<string>();
        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (checkedListBox1.CheckedIndices.Count == 0)
                {
                    MessageBox.Show("Select one face", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                List<LaserInformation> Points = new List<LaserInformation>();
                for (int i = 0; i < checkedListBox1.CheckedIndices.Count; i++)
                {
                    // Each checked string is converted back to an int to match Face, so points are
                    // grouped by face in checked order rather than their original order.
                    Points.AddRange(selectedLaserPoints.Where(x => x.Face == Convert.ToInt32(list[checkedListBox1.CheckedIndices[i]])).ToList());
                }
                ImportTerrainLaser.points = Points;
                Close();
            }
            catch { }      
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label14 = new Label();
            this.buttonOk = new Button();
            this.checkedListBox1 = new CheckedListBox();
            this.SuspendLayout();
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(22, 17);
            this.label14.Margin = new Padding(6, 0, 6, 0);
            this.label14.Name = "label14";
            this.label14.Size = new Size(66, 25);
            this.label14.TabIndex = 52;
            this.label14.Text = "Label:";
            // 
            // buttonOk
            // 
            this.buttonOk.ForeColor = Color.FromArgb(64, 64, 64);
            this.buttonOk.Location = new Point(185, 397);
            this.buttonOk.Margin = new Padding(6, 6, 6, 6);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(156, 48);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Location = new Point(22, 46);
            this.checkedListBox1.Margin = new Padding(6, 6, 6, 6);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new Size(316, 316);
            this.checkedListBox1.TabIndex = 0;
            // 
            // selectProfileFSC
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new SizeF(11F, 24F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(363, 462);
            this.Controls.Add(this.checkedListBox1);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Margin = new Padding(6, 6, 6, 6);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "selectProfileFSC";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Select Profile";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
