/*
 * Edits the hand-added initiation products in a two-column grid: a product picked from the
 * detonator names and a quantity typed as text. The constructor shows only the stored entries
 * whose product is still listed, writing quantities with the invariant culture. OK rebuilds the
 * list from the rows that have a product and a quantity that parses, and replaces the terrain's
 * whole list with it, so rows left out, and entries that were never shown, are lost. Cancel closes
 * with nothing changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Controles;

namespace WinFormsGraphicsDevice
{
    /// <summary>
    /// Edits the initiation products (detonators, connectors, cord) added to the blast by hand
    /// (Terrain.ExtraInitiationSystemData): one row per product with its quantity. OK keeps the rows that
    /// name a product and have a number for quantity.
    /// </summary>
    public class ExtraInitiationSystem : Form
    {
        private readonly Main Main;

        private DataGridView dataGridViewProducts;
        private DataGridViewComboBoxColumn columnProduct;
        private DataGridViewTextBoxColumn columnQuantity;
        private Button buttonOk;
        private Button buttonCancel;

        public ExtraInitiationSystem(Main Main)
        {
            this.Main = Main;
            this.dataGridViewProducts = new DataGridView();
            this.columnProduct = new DataGridViewComboBoxColumn { HeaderText = "Product", Width = 250 };
            this.columnQuantity = new DataGridViewTextBoxColumn { HeaderText = "Quantity", Width = 150 };
            this.buttonOk = new Button { Text = "OK", Location = new Point(260, 265) };
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.buttonCancel = new Button { Text = "Cancel", Location = new Point(345, 265) };
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            this.SuspendLayout();
            this.dataGridViewProducts.Location = new Point(10, 10);
            this.dataGridViewProducts.Size = new Size(410, 245);
            this.dataGridViewProducts.Columns.AddRange(new DataGridViewColumn[] { this.columnProduct, this.columnQuantity });
            // A name shared by several detonators is offered once.
            this.columnProduct.Items.AddRange(Main.AllDetonators.Select(x => (object)x.Name).Distinct().ToArray());
            this.Controls.Add(this.dataGridViewProducts);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.ClientSize = new Size(430, 300);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Extra initiation system";
            this.ResumeLayout(false);

            foreach (ExtraInitiationSystemData product in Main.getTerrain().ExtraInitiationSystemData)
            {
                // An entry with no detonator, or one whose name is not offered, gets no row, since
                // the combo column accepts only its own items.
                if (product.detonator != null && columnProduct.Items.Contains(product.detonator.Name))
                    dataGridViewProducts.Rows.Add(product.detonator.Name, product.Quantity.ToString(CultureInfo.InvariantCulture));
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            List<ExtraInitiationSystemData> products = new List<ExtraInitiationSystemData>();
            foreach (DataGridViewRow row in dataGridViewProducts.Rows)
            {
                // The empty placeholder row has no product, so it is passed over.
                string name = row.Cells[0].Value as string;
                // The invariant culture applies: "12" and "1.5" parse, while "1,5" or a blank cell
                // fails and drops that row.
                if (name == null || !double.TryParse(Convert.ToString(row.Cells[1].Value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out double quantity))
                    continue;
                // Uses the first detonator with the chosen name, through getCopy; duplicate names
                // all resolve to that one.
                products.Add(new ExtraInitiationSystemData { detonator = Main.AllDetonators.First(x => x.Name == name).getCopy(), Quantity = quantity });
            }
            // The old list is replaced, not merged, so an empty grid removes every extra
            // initiation product.
            Main.getTerrain().ExtraInitiationSystemData = products;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Closes without touching the terrain's list.
            Close();
        }
    }
}
