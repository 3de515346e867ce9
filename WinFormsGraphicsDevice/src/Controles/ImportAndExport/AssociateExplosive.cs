/*
 * Lets the user pick one explosive for imported charges and applies it to every given hole on Ok.
 * It reports the choice through the importingCharge flag of the import form it was opened from:
 * true on Ok, false on Cancel. The two public constructors differ only in which form receives the
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Controles.Import;

namespace WinFormsGraphicsDevice.Controles.ImportAndExport
{
    /// <summary>
    /// Chooses the explosive of the charges imported for the given holes. Ok gives every hole
    /// that explosive and sets the caller's importingCharge; Cancel clears it, so the caller drops
    /// the imported charges.
    /// </summary>
    public class AssociateExplosive : Form
    {
        private Main Main;
        private List<Borehole> holes;
        private ImportCharge ImportCharge;
        private ImportBoreholes ImportBoreholes;
        private List<Explosives> explosives;
        private Label label1;
        private ComboBox comboBoxExplosive;
        private Button buttonOk;
        private Button buttonCancelate;

        public AssociateExplosive(Main Main, List<Borehole> holes, ImportCharge ImportCharge) : this(Main, holes)
        {
            this.ImportCharge = ImportCharge;
        }

        public AssociateExplosive(Main Main, List<Borehole> holes, ImportBoreholes ImportBoreholes) : this(Main, holes)
        {
            this.ImportBoreholes = ImportBoreholes;
        }

        private AssociateExplosive(Main Main, List<Borehole> holes)
        {
            this.Main = Main;
            this.holes = holes;
            InitializeComponent();
            // DECK and boosters are left out, and explosives keeps the combo order, so
            // SelectedIndex indexes it directly.
            explosives = Main.AllExplosives.Where(x => x.ExplosiveName != "DECK" && x.TypeExplosive != Explosives.typeOfExplosive.booster).ToList();
            comboBoxExplosive.Items.AddRange(explosives.Select(x => (object)x.ExplosiveName).ToArray());
            if (comboBoxExplosive.Items.Count > 0)
            {
                // Preselecting the first makes Ok work at once; with no explosives, the index
                // stays -1 and Ok only warns.
                comboBoxExplosive.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Only the form passed to the constructor is set; the other reference stays null.
        /// </summary>
        private void setImportingCharge(bool value)
        {
            if (ImportCharge != null) ImportCharge.importingCharge = value;
            if (ImportBoreholes != null) ImportBoreholes.importingCharge = value;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // With nothing selected, the form stays open and no flag is set.
            if (comboBoxExplosive.SelectedIndex < 0)
            {
                MessageBox.Show("You need to choose an option.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            Explosives explosive = explosives[comboBoxExplosive.SelectedIndex];
            foreach (Borehole hole in holes)
            {
                // All holes get the one chosen explosive, whatever they had before.
                hole.InputedChargeExplosive = explosive;
            }
            setImportingCharge(true);
            Close();
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            // False tells the caller to drop the imported charges; the holes are not changed.
            setImportingCharge(false);
            Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.comboBoxExplosive = new ComboBox();
            this.buttonOk = new Button();
            this.buttonCancelate = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Explosive of the imported charges:";
            this.comboBoxExplosive.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxExplosive.Location = new System.Drawing.Point(12, 35);
            this.comboBoxExplosive.Name = "comboBoxExplosive";
            this.comboBoxExplosive.Size = new Size(300, 21);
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
            this.Controls.Add(this.comboBoxExplosive);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AssociateExplosive";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Explosive";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
