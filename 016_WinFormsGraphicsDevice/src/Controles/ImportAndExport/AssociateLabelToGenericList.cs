using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Controles.ImportAndExport
{
    /// <summary>
    /// Associates each label read from a file with one of the stored entries offered (drillers,
    /// explosives, lithologies...). Its answer is left in Main.GenericDictionary: result true and
    /// data mapping each label to its entry on Ok, result false on Cancel.
    /// </summary>
    public class AssociateLabelToGenericList : Form
    {
        public class Answer
        {
            public bool result;
            public Dictionary<string, object> data = new Dictionary<string, object>();
        }

        private Dictionary<string, object> entries;
        private DataGridView dataGridView;
        private DataGridViewTextBoxColumn columnLabel;
        private DataGridViewComboBoxColumn columnEntry;
        private Button buttonOk;
        private Button buttonCancelate;

        public AssociateLabelToGenericList(List<string> labels, Dictionary<string, object> entries, string entryName)
        {
            this.entries = entries;
            InitializeComponent();
            columnEntry.HeaderText = entryName;
            Text = "Associate to " + entryName;
            columnEntry.Items.AddRange(entries.Keys.Select(x => (object)x).ToArray());
            foreach (string label in labels)
            {
                // an entry of the same name is offered first
                string same = entries.Keys.FirstOrDefault(x => string.Equals(x, label, StringComparison.OrdinalIgnoreCase));
                dataGridView.Rows.Add(label, same);
            }
            Main.GetInstance().GenericDictionary = new Answer { result = false };
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            Answer answer = new Answer { result = true };
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                string key = row.Cells[1].Value as string;
                if (key != null && entries.ContainsKey(key))
                {
                    answer.data[(string)row.Cells[0].Value] = entries[key];
                }
            }
            Main.GetInstance().GenericDictionary = answer;
            Close();
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            Main.GetInstance().GenericDictionary = new Answer { result = false };
            Close();
        }

        private void InitializeComponent()
        {
            this.dataGridView = new DataGridView();
            this.columnLabel = new DataGridViewTextBoxColumn();
            this.columnEntry = new DataGridViewComboBoxColumn();
            this.buttonOk = new Button();
            this.buttonCancelate = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            this.columnLabel.HeaderText = "In the file";
            this.columnLabel.Name = "columnLabel";
            this.columnLabel.ReadOnly = true;
            this.columnEntry.Name = "columnEntry";
            this.columnEntry.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.Columns.AddRange(new DataGridViewColumn[] { this.columnLabel, this.columnEntry });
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
            this.Name = "AssociateLabelToGenericList";
            this.StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
