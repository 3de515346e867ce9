/*
 * Edits the hand-added explosives in a two-column grid: a product picked from the explosive names
 * (DECK left out) and a quantity typed as text. The constructor shows only the existing entries
 * whose product is still offered, and writes quantities with the invariant culture. OK builds a
 * new list from the rows that have a product and a parsable quantity, and replaces the terrain's
 * whole list with it, so rows left out, and entries never shown, are dropped. Cancel closes with
 * nothing changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Controles;

namespace WinFormsGraphicsDevice
{
    /// <summary>
    /// Edits the explosives added to the blast by hand, outside the holes' charge rules
    /// (Terrain.ExtraChargeData): one row per product with its quantity. OK keeps the rows that
    /// name a product and have a number for quantity.
    /// </summary>
    public class ExtraCharge : Form
    {
        private readonly Main Main;

        private DataGridView dataGridViewCharges;
        private DataGridViewComboBoxColumn columnProduct;
        private DataGridViewTextBoxColumn columnQuantity;
        private Button buttonOk;
        private Button buttonCancel;

        public ExtraCharge(Main Main)
        {
            this.Main = Main;
            this.dataGridViewCharges = new DataGridView();
            this.columnProduct = new DataGridViewComboBoxColumn { HeaderText = "Product", Width = 250 };
            this.columnQuantity = new DataGridViewTextBoxColumn { HeaderText = "Quantity (kg or units)", Width = 150 };
            this.buttonOk = new Button { Text = "OK", Location = new Point(260, 265) };
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.buttonCancel = new Button { Text = "Cancel", Location = new Point(345, 265) };
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            this.SuspendLayout();
            this.dataGridViewCharges.Location = new Point(10, 10);
            this.dataGridViewCharges.Size = new Size(410, 245);
            this.dataGridViewCharges.Columns.AddRange(new DataGridViewColumn[] { this.columnProduct, this.columnQuantity });
            // DECK is not offered, and a name shared by several explosives is listed once.
            this.columnProduct.Items.AddRange(Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").Select(x => (object)x.ExplosiveName).Distinct().ToArray());
            this.Controls.Add(this.dataGridViewCharges);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.ClientSize = new Size(430, 300);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Extra charge";
            this.ResumeLayout(false);

            foreach (ExtraChargeData charge in Main.getTerrain().ExtraChargeData)
            {
                // An entry with no explosive, or one whose name is not in the list, gets no row,
                // because the combo column can only show its own items.
                if (charge.explosive != null && columnProduct.Items.Contains(charge.explosive.ExplosiveName))
                    dataGridViewCharges.Rows.Add(charge.explosive.ExplosiveName, charge.Quantity.ToString(CultureInfo.InvariantCulture));
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            List<ExtraChargeData> charges = new List<ExtraChargeData>();
            foreach (DataGridViewRow row in dataGridViewCharges.Rows)
            {
                // The grid's empty new-row placeholder has no product, so it is skipped here.
                string product = row.Cells[0].Value as string;
                // Parsing uses the invariant culture without thousands separators: "2.5" gives
                // 2.5, while "2,5" or an empty cell fails and the row is dropped.
                if (product == null || !double.TryParse(Convert.ToString(row.Cells[1].Value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out double quantity))
                    continue;
                // Takes the first library explosive with that name, through getCopy.
                charges.Add(new ExtraChargeData { explosive = Main.AllExplosives.First(x => x.ExplosiveName == product).getCopy(), Quantity = quantity });
            }
            // Replaces the whole list, so saving an empty grid clears every extra charge.
            Main.getTerrain().ExtraChargeData = charges;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
