using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Controles.ImportAndExport
{
    /// <summary>
    /// Associates each label read from a file with one of the stored entries offered (drillers,
    /// explosives, lithologies...). Its answer is left in Main.GenericDictionary: result true and
    /// data mapping each label to its entry on Ok, result false on Cancel.
    /// </summary>
    public class AssociateLabelToGenericList : AssociationDialog
    {
        public class Answer
        {
            public bool result;
            public Dictionary<string, object> data = new Dictionary<string, object>();
        }

        private Dictionary<string, object> entries;

        public AssociateLabelToGenericList(List<string> labels, Dictionary<string, object> entries, string entryName)
            : base("AssociateLabelToGenericList", "Associate to " + entryName, "In the file", entryName)
        {
            this.entries = entries;
            columnChoice.Items.AddRange(entries.Keys.Select(x => (object)x).ToArray());
            foreach (string label in labels)
            {
                // an entry of the same name is offered first
                string same = entries.Keys.FirstOrDefault(x => string.Equals(x, label, StringComparison.OrdinalIgnoreCase));
                dataGridView.Rows.Add(label, same);
            }
            Main.GetInstance().GenericDictionary = new Answer { result = false };
        }

        protected override void buttonOk_Click(object sender, EventArgs e)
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

        protected override void buttonCancelate_Click(object sender, EventArgs e)
        {
            Main.GetInstance().GenericDictionary = new Answer { result = false };
            Close();
        }
    }
}
