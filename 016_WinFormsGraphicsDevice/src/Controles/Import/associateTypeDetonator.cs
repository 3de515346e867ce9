using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Controles.Import
{
    /// <summary>
    /// Maps each TYPE value of the detonator file (importDetonators.typeAssociationList) to a
    /// detonator kind. Ok fills each association and sets correctAssociation when every value has
    /// a kind; otherwise the import stays refused.
    /// </summary>
    public class associateTypeDetonator : Form
    {
        private static readonly string[] kinds = { "DualDelay", "SurfaceConnector", "InHoleDelay", "ElectronicDetonator", "Cord" };
        private importDetonators importDetonators;
        private DataGridView dataGridView;
        private DataGridViewTextBoxColumn columnType;
        private DataGridViewComboBoxColumn columnKind;
        private Button buttonOk;
        private Button buttonCancelate;

        public associateTypeDetonator(importDetonators importDetonators)
        {
            this.importDetonators = importDetonators;
            InitializeComponent();
            columnKind.Items.AddRange(kinds);
            foreach (typeAssociation association in importDetonators.typeAssociationList)
            {
                dataGridView.Rows.Add(association.type, kinds.Contains(association.associated) ? association.associated : null);
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                importDetonators.typeAssociationList[i].associated = dataGridView.Rows[i].Cells[1].Value as string ?? "";
            }
            importDetonators.correctAssociation = importDetonators.typeAssociationList.All(x => x.associated != "");
            Close();
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            importDetonators.correctAssociation = false;
            Close();
        }

        private void InitializeComponent()
        {
            this.dataGridView = new DataGridView();
            this.columnType = new DataGridViewTextBoxColumn();
            this.columnKind = new DataGridViewComboBoxColumn();
            this.buttonOk = new Button();
            this.buttonCancelate = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            this.columnType.HeaderText = "Type in the file";
            this.columnType.Name = "columnType";
            this.columnType.ReadOnly = true;
            this.columnKind.HeaderText = "Detonator type";
            this.columnKind.Name = "columnKind";
            this.columnKind.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.Columns.AddRange(new DataGridViewColumn[] { this.columnType, this.columnKind });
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
            this.Name = "associateTypeDetonator";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Associate detonator types";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
