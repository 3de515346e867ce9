/*
 * Offers the names already in the library, sorted and each shown once, while still accepting a new
 * typed name. OK trims the name, ignores a blank one, and passes the rule list and name to the
 * database; only on success does it refresh Main's rule list and close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// Saves the charge rule being built in BoreholeInfo under a name in the database's rule
    /// library (a rule of the same name is replaced) and refreshes the Main window's rule list.
    /// </summary>
    public class saveChargeRule : Form
    {
        private List<ChargeRule> chargeRule;
        private Main Main;
        private ComboBox comboBoxName;
        private Button buttonOk;

        public saveChargeRule(List<ChargeRule> chargeRule, Main Main)
        {
            this.chargeRule = chargeRule;
            this.Main = Main;
            InitializeComponent();
            // Several saved entries can share a RuleName, so Distinct lists each name once;
            // picking one reuses that name.
            comboBoxName.Items.AddRange(DatabaseExtraction.getChargeRules().Select(x => x.RuleName).Distinct().OrderBy(x => x).ToArray());
        }

        private void InitializeComponent()
        {
            Label label1 = new Label { Left = 12, Top = 12, AutoSize = true, Text = "Charge rule name:" };
            comboBoxName = new ComboBox { Left = 12, Top = 34, Width = 180 };
            buttonOk = new Button { Left = 200, Top = 33, Width = 60, Text = "OK" };
            buttonOk.Click += buttonOk_Click;
            Controls.AddRange(new Control[] { label1, comboBoxName, buttonOk });
            AcceptButton = buttonOk;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(272, 68);
            Text = "Save charge rule";
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            string name = comboBoxName.Text.Trim();
            // A blank or all-space name does nothing and keeps the dialog open.
            if (name == "")
                return;
            // On failure the dialog stays open with its name, and Main's rule list is not
            // refreshed.
            if (!DatabaseUpdate.updateChargeRule(chargeRule, name))
            {
                MessageBox.Show("The charge rule could not be saved.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Main.fillComboboxChargeRules();
            Close();
        }
    }
}
