using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// The extra costs of this blast, shown over the 3D view: every cost of the catalogue (the
    /// database's extra costs) with the quantity used here. Apply keeps the ticked ones, with
    /// their quantities, as the terrain's ExtraCosts (saved with the design and printed in the
    /// report).
    /// </summary>
    public class AddExtraCost : UserControl
    {
        private Main Main;
        private DataGridView dataGridView;
        private Button buttonApply;
        private Button buttonClose;
        private List<ExtraCosts> costs;

        public AddExtraCost(Main Main)
        {
            this.Main = Main;
            dataGridView = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, BackgroundColor = System.Drawing.Color.White };
            dataGridView.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Use", HeaderText = "Use" });
            dataGridView.Columns.Add("Description", "Description");
            dataGridView.Columns.Add("Price", "Price");
            dataGridView.Columns.Add("Qty", "Qty");
            dataGridView.Columns[1].ReadOnly = true;
            dataGridView.Columns[2].ReadOnly = true;
            Panel panelButtons = new Panel { Dock = DockStyle.Bottom, Height = 32 };
            buttonApply = new Button { Left = 6, Top = 3, Width = 90, Text = "Apply" };
            buttonClose = new Button { Left = 102, Top = 3, Width = 90, Text = "Close" };
            buttonApply.Click += buttonApply_Click;
            buttonClose.Click += (s, e) => Dispose();
            panelButtons.Controls.AddRange(new Control[] { buttonApply, buttonClose });
            Controls.Add(dataGridView);
            Controls.Add(panelButtons);

            // The catalogue, with the quantities and use of the costs this blast already has.
            costs = DatabaseExtraction.getAllExtraCosts();
            foreach (ExtraCosts cost in costs)
            {
                ExtraCosts used = Main.getTerrain().ExtraCosts.FirstOrDefault(x => x.Id == cost.Id);
                dataGridView.Rows.Add(used != null, cost.Description, cost.Price, used != null ? used.Qty : Math.Max(1, cost.Qty));
            }
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            dataGridView.EndEdit();
            List<ExtraCosts> used = new List<ExtraCosts>();
            for (int i = 0; i < costs.Count; i++)
            {
                if (!Convert.ToBoolean(dataGridView[0, i].Value))
                    continue;
                ExtraCosts cost = costs[i].getCopy();
                cost.Qty = (int)Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(Convert.ToString(dataGridView[3, i].Value));
                cost.Use = true;
                used.Add(cost);
            }
            Main.getTerrain().ExtraCosts = used;
            Dispose();
        }
    }
}
