/*
 * Lists the distinct saved rule names and edits them one at a time. Selecting a name copies it
 * into the text box, where it can be edited for a rename. Rename skips a blank or unchanged name
 * and refuses a name already in the list; Delete asks for confirmation first. After either change
 * the form reloads its list from the database and then refreshes Main's rule combo box, so both
 * show the stored state. Neither action needs the other to run first.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;

namespace WinFormsGraphicsDevice
{
    /// <summary>
    /// Edits the database's charge rule library: a saved rule can be renamed
    /// (DatabaseUpdate.updateChargeRuleName) or deleted (DatabaseUpdate.eliminateChargeRule), and
    /// the Main window's rule list is refreshed after each change.
    /// </summary>
    public class EditChargeRule : Form
    {
        private readonly Main Main;
        private ListBox listBoxRules;
        private TextBox textBoxName;
        private Button buttonRename;
        private Button buttonDelete;

        public EditChargeRule(Main Main)
        {
            this.Main = Main;

            // Layout is suspended while the controls are built and is resumed before the list is
            // filled.
            this.SuspendLayout();
            this.listBoxRules = new ListBox { Location = new Point(10, 10), Size = new Size(240, 200) };
            this.listBoxRules.SelectedIndexChanged += new EventHandler(this.listBoxRules_SelectedIndexChanged);
            this.textBoxName = new TextBox { Location = new Point(10, 220), Size = new Size(240, 22) };
            this.buttonRename = new Button { Text = "Rename", Location = new Point(260, 218), Size = new Size(80, 25) };
            this.buttonRename.Click += new EventHandler(this.buttonRename_Click);
            this.buttonDelete = new Button { Text = "Delete", Location = new Point(260, 10), Size = new Size(80, 25) };
            this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
            this.Controls.Add(this.listBoxRules);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.buttonRename);
            this.Controls.Add(this.buttonDelete);
            this.ClientSize = new Size(350, 255);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Edit charge rules";
            this.ResumeLayout(false);

            // The list is filled only after the controls exist.
            fillRules();
        }

        private void fillRules()
        {
            listBoxRules.Items.Clear();
            // Several entries can share a RuleName, so each name appears once, sorted; Clear first
            // keeps a reload from doubling the items.
            listBoxRules.Items.AddRange(DatabaseExtraction.getChargeRules().Select(x => x.RuleName).Distinct().OrderBy(x => x).ToArray());
        }

        private void listBoxRules_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A cleared selection leaves the text box as it was.
            if (listBoxRules.SelectedItem != null)
                textBoxName.Text = listBoxRules.SelectedItem.ToString();
        }

        private void buttonRename_Click(object sender, EventArgs e)
        {
            if (listBoxRules.SelectedItem == null)
                return;
            string oldName = listBoxRules.SelectedItem.ToString();
            string newName = textBoxName.Text.Trim();
            // A blank name, or the same name, does nothing.
            if (newName == "" || newName == oldName)
                return;
            // updateChargeRuleName does not check for a rule already holding the new name.
            if (listBoxRules.Items.Cast<object>().Any(x => x.ToString() == newName))
            {
                MessageBox.Show("A charge rule with this name already exists.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The result is not checked, and both lists are reloaded afterwards to show what the
            // database now holds.
            DatabaseUpdate.updateChargeRuleName(oldName, newName);
            fillRules();
            Main.fillComboboxChargeRules();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (listBoxRules.SelectedItem == null)
                return;
            string name = listBoxRules.SelectedItem.ToString();
            if (MessageBox.Show("Delete the charge rule " + name + "?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;
            // The lists are reloaded even after a failed delete, so they still match the database.
            if (!DatabaseUpdate.eliminateChargeRule(name))
                MessageBox.Show("The charge rule could not be deleted.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            fillRules();
            Main.fillComboboxChargeRules();
        }
    }
}
