/*
 * Offers the electronic detonators from Main.AllDetonators in a drop-down list and stores the
 * chosen one in ImportBoreholes.selectedDetonator. The detonators list holds the same entries in
 * the same order as the combo items, so the selected index maps straight back to a Detonator.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;

namespace WinFormsGraphicsDevice.Controles.Import
{
    /// <summary>
    /// Chooses the electronic detonator given to the holes imported with a DET_TIME column. Ok
    /// sets ImportBoreholes.selectedDetonator; Cancel leaves it null, so the holes get none.
    /// </summary>
    public class chooseElectronicDetonator : Form
    {
        private ImportBoreholes ImportBoreholes;
        private List<Detonator> detonators;
        private Label label1;
        private ComboBox comboBoxDetonator;
        private Button buttonOk;
        private Button buttonCancelate;

        public chooseElectronicDetonator(Main Main, ImportBoreholes ImportBoreholes)
        {
            this.ImportBoreholes = ImportBoreholes;
            InitializeComponent();
            detonators = Main.AllDetonators.Where(x => x.TypeDetonator == Detonator.typeOfDetonator.Electronic).ToList();
            comboBoxDetonator.Items.AddRange(detonators.Select(x => (object)x.Name).ToArray());
            // With no electronic detonators, the list stays empty and nothing is selected.
            if (comboBoxDetonator.Items.Count > 0)
            {
                comboBoxDetonator.SelectedIndex = 0;
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Also reached when no electronic detonator exists. The dialog then stays open until
            // Cancel, Esc or closing the window.
            if (comboBoxDetonator.SelectedIndex < 0)
            {
                MessageBox.Show("You need to choose an option.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            ImportBoreholes.selectedDetonator = detonators[comboBoxDetonator.SelectedIndex];
            Close();
        }

        /// <summary>
        /// Leaves selectedDetonator as it was.
        /// </summary>
        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.comboBoxDetonator = new ComboBox();
            this.buttonOk = new Button();
            this.buttonCancelate = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Electronic detonator of the imported times:";
            this.comboBoxDetonator.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxDetonator.Location = new System.Drawing.Point(12, 35);
            this.comboBoxDetonator.Name = "comboBoxDetonator";
            this.comboBoxDetonator.Size = new Size(300, 21);
            this.buttonOk.Location = new System.Drawing.Point(227, 70);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(85, 26);
            this.buttonOk.Text = "Ok";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.buttonCancelate.Location = new System.Drawing.Point(136, 70);
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.Size = new Size(85, 26);
            this.buttonCancelate.Text = "Cancel";
            this.buttonCancelate.Click += new EventHandler(this.buttonCancelate_Click);
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancelate;
            this.ClientSize = new Size(324, 108);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxDetonator);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "chooseElectronicDetonator";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Electronic detonator";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
