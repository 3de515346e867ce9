using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;

namespace WinFormsGraphicsDevice
{
    /// <summary>
    /// The file menu's Options item (shown to the program's own staff only): every stored
    /// configuration row with its integer, text and number value. Rows changed in the grid are
    /// written back in place with DatabaseUpdate.updateConfigurationById when OK is pressed (the
    /// colour getters read G and B from the rows after R); most of them take effect the next time
    /// the program starts.
    /// </summary>
    public class Options : Form
    {
        private readonly Main Main;
        private readonly List<DatabaseDefaultConfiguration> configurations;
        private DataGridView dataGridViewConfigurations;
        private Button buttonOk;
        private Button buttonCancel;

        public Options(Main Main)
        {
            this.Main = Main;
            configurations = DatabaseExtraction.getAllConfigurations();

            this.SuspendLayout();
            this.dataGridViewConfigurations = new DataGridView
            {
                Location = new Point(10, 10),
                Size = new Size(560, 380),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            this.dataGridViewConfigurations.Columns.Add("configName", "Name");
            this.dataGridViewConfigurations.Columns.Add("intValue", "Integer");
            this.dataGridViewConfigurations.Columns.Add("stringValue", "Text");
            this.dataGridViewConfigurations.Columns.Add("floatValue", "Number");
            this.dataGridViewConfigurations.Columns[0].ReadOnly = true;
            // The numbers go in as text: the grid parses an edit into the type of the cell's value
            // and, when that fails, quietly keeps the old one, so OK would never see the bad entry.
            foreach (DatabaseDefaultConfiguration c in configurations)
                this.dataGridViewConfigurations.Rows.Add(c.configName, c.intValue.ToString(), c.stringValue, c.floatValue.ToString());
            this.buttonOk = new Button { Text = "OK", Location = new Point(410, 400), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.buttonCancel = new Button { Text = "Cancel", Location = new Point(495, 400), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            this.Controls.Add(this.dataGridViewConfigurations);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.ClientSize = new Size(580, 435);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Options";
            this.ResumeLayout(false);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < configurations.Count; i++)
            {
                DataGridViewRow row = dataGridViewConfigurations.Rows[i];
                int intValue;
                float floatValue;
                if (!int.TryParse(Convert.ToString(row.Cells[1].Value), out intValue) || !float.TryParse(Convert.ToString(row.Cells[3].Value), out floatValue))
                {
                    MessageBox.Show("Invalid value in " + configurations[i].configName + ".", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                string stringValue = Convert.ToString(row.Cells[2].Value) ?? "";
                if (intValue != configurations[i].intValue || stringValue != (configurations[i].stringValue ?? "") || Math.Abs(floatValue - configurations[i].floatValue) > 0.0005)
                    DatabaseUpdate.updateConfigurationById(configurations[i].id, intValue, stringValue, floatValue);
            }
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
