/*
 * The constructor loads the explosives from the database without deck and booster entries and adds
 * their names to the combo box in the same order, so SelectedIndex points into allExplosives. OK
 * adds one charge to every given hole, equal to the powder factor times the hole's volume. It then
 * shows a toast and closes. Cancel closes without changing anything.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

namespace WinFormsGraphicsDevice
{
    /// <summary>
    /// Charges the given holes by powder factor: each hole gets, of the chosen product, the
    /// powder factor (kg/m³) times the rock volume it breaks (Borehole.getVolume), added to its
    /// inputted charge as the manual charge does.
    /// </summary>
    public class ChargeByPowderFactor : Form
    {
        private readonly Main Main;
        private readonly List<Borehole> boreholes;
        /// <summary>
        /// Kept parallel to the combo box items; index i in one is index i in the other.
        /// </summary>
        private readonly List<Explosives> allExplosives;

        private ComboBox comboBoxExplosive;
        private NumericUpDown numericPowderFactor;
        private Button buttonOk;
        private Button buttonCancel;

        public ChargeByPowderFactor(List<Borehole> boreholes, Main Main)
        {
            this.Main = Main;
            this.boreholes = boreholes;
            // Entries named "DECK" and boosters are left out, so they cannot be charged by powder
            // factor.
            allExplosives = DatabaseExtraction.getExplosives().Where(x => x.ExplosiveName != "DECK" && x.TypeExplosive != Explosives.typeOfExplosive.booster).ToList();

            this.SuspendLayout();
            this.Controls.Add(new Label { Text = "Product", Location = new Point(10, 14), Size = new Size(130, 20) });
            this.comboBoxExplosive = new ComboBox { Location = new Point(150, 12), Size = new Size(200, 22), DropDownStyle = ComboBoxStyle.DropDownList };
            this.comboBoxExplosive.Items.AddRange(allExplosives.Select(x => (object)x.ExplosiveName).ToArray());
            if (this.comboBoxExplosive.Items.Count > 0)
                this.comboBoxExplosive.SelectedIndex = 0;
            this.Controls.Add(new Label { Text = "Powder factor (kg/m³)", Location = new Point(10, 44), Size = new Size(130, 20) });
            // Range 0 to 100 with three decimals, a step of 0.05 and a start of 0.5.
            this.numericPowderFactor = new NumericUpDown { Location = new Point(150, 42), Size = new Size(100, 22), DecimalPlaces = 3, Increment = 0.05M, Maximum = 100, Value = 0.5M };
            this.buttonOk = new Button { Text = "OK", Location = new Point(190, 80) };
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.buttonCancel = new Button { Text = "Cancel", Location = new Point(275, 80) };
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            this.Controls.Add(this.comboBoxExplosive);
            this.Controls.Add(this.numericPowderFactor);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.ClientSize = new Size(365, 115);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Charge by powder factor";
            this.ResumeLayout(false);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // With no product available nothing happens and the form stays open.
            if (comboBoxExplosive.SelectedIndex < 0)
                return;
            Explosives explosive = allExplosives[comboBoxExplosive.SelectedIndex];
            double powderFactor = (double)numericPowderFactor.Value;
            // Every hole gets the same product and factor. Only the volume differs from hole to
            // hole.
            foreach (Borehole borehole in boreholes)
            {
                // Added to the hole's existing charges, not replacing them, so using this dialog
                // twice adds a second entry. getCopy is called once per hole.
                borehole.InputedChargeList.Add(new InputedChargeAuxiliar()
                {
                    Explosive = explosive.getCopy(),
                    Quantity = powderFactor * borehole.getVolume
                });
            }
            // The toast shows for 3000 ms.
            ToastNotification.Show(Main, "Boreholes loaded...", null, 3000, eToastGlowColor.Blue);
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
