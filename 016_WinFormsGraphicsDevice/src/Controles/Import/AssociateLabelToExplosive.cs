using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

namespace WinFormsGraphicsDevice.Controles.Import
{
    /// <summary>
    /// Associates each charge description read from the file with an explosive. The
    /// associations run one per imported row, in the order of the added holes. Ok gives each
    /// hole the explosive of its row's description and keeps ImportBoreholes.importingCharge;
    /// Cancel clears it, so the imported charges are dropped.
    /// </summary>
    public class AssociateLabelToExplosive : Form
    {
        private List<chargeDescriptionAssociation> associations;
        private ImportBoreholes ImportBoreholes;
        private Main Main;
        private List<Borehole> holes;
        private List<Explosives> explosives;
        private DataGridView dataGridView;
        private DataGridViewTextBoxColumn columnLabel;
        private DataGridViewComboBoxColumn columnExplosive;
        private Button buttonOk;
        private Button buttonCancelate;

        public AssociateLabelToExplosive(List<chargeDescriptionAssociation> associations, ImportBoreholes ImportBoreholes, Main Main, List<Borehole> holes)
        {
            this.associations = associations;
            this.ImportBoreholes = ImportBoreholes;
            this.Main = Main;
            this.holes = holes;
            InitializeComponent();
            explosives = Main.AllExplosives.Where(x => x.ExplosiveName != "DECK" && x.TypeExplosive != Explosives.typeOfExplosive.booster).ToList();
            columnExplosive.Items.AddRange(explosives.Select(x => (object)x.ExplosiveName).ToArray());
            foreach (var label in associations.Select(x => x.label).Distinct())
            {
                var association = associations.First(x => x.label == label);
                dataGridView.Rows.Add(label, explosives.Any(x => x.ExplosiveName == association.explosive?.ExplosiveName) ? association.explosive.ExplosiveName : explosives.FirstOrDefault()?.ExplosiveName);
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            Dictionary<string, Explosives> chosen = new Dictionary<string, Explosives>();
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                Explosives explosive = explosives.FirstOrDefault(x => x.ExplosiveName == row.Cells[1].Value as string);
                if (explosive == null)
                {
                    MessageBox.Show("Choose an explosive for every description.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                chosen[(string)row.Cells[0].Value] = explosive;
            }
            for (int i = 0; i < associations.Count; i++)
            {
                associations[i].explosive = chosen[associations[i].label];
                if (i < holes.Count)
                {
                    holes[i].InputedChargeExplosive = associations[i].explosive;
                }
            }
            ImportBoreholes.importingCharge = true;
            Close();
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            ImportBoreholes.importingCharge = false;
            Close();
        }

        private void InitializeComponent()
        {
            this.dataGridView = new DataGridView();
            this.columnLabel = new DataGridViewTextBoxColumn();
            this.columnExplosive = new DataGridViewComboBoxColumn();
            this.buttonOk = new Button();
            this.buttonCancelate = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            this.columnLabel.HeaderText = "Charge description";
            this.columnLabel.Name = "columnLabel";
            this.columnLabel.ReadOnly = true;
            this.columnExplosive.HeaderText = "Explosive";
            this.columnExplosive.Name = "columnExplosive";
            this.columnExplosive.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.Columns.AddRange(new DataGridViewColumn[] { this.columnLabel, this.columnExplosive });
            this.dataGridView.Location = new System.Drawing.Point(12, 12);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.Size = new Size(360, 200);
            this.buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOk.Location = new System.Drawing.Point(287, 220);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(85, 26);
            this.buttonOk.Text = "Ok";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.buttonCancelate.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancelate.Location = new System.Drawing.Point(196, 220);
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.Size = new Size(85, 26);
            this.buttonCancelate.Text = "Cancel";
            this.buttonCancelate.Click += new EventHandler(this.buttonCancelate_Click);
            this.CancelButton = this.buttonCancelate;
            this.ClientSize = new Size(384, 258);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.Name = "AssociateLabelToExplosive";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Associate charge descriptions to explosives";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
