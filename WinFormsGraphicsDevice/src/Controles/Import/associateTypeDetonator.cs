/*
 * Fills a grid inherited from AssociationDialog with one row per typeAssociation, in list order.
 * Each row holds the file's type and a choice among five detonator kinds, and Ok copies the
 * choices back. Row i and typeAssociationList[i] are matched by position, so the grid rows must
 * stay in the list's order and count.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Controles.ImportAndExport;

namespace WinFormsGraphicsDevice.Controles.Import
{
    /// <summary>
    /// Maps each TYPE value of the detonator file (importDetonators.typeAssociationList) to a
    /// detonator kind. Ok fills each association and sets correctAssociation when every value has
    /// a kind; otherwise the import stays refused.
    /// </summary>
    public class associateTypeDetonator : AssociationDialog
    {
        private static readonly string[] kinds = { "DualDelay", "SurfaceConnector", "InHoleDelay", "ElectronicDetonator", "Cord" };
        private importDetonators importDetonators;

        public associateTypeDetonator(importDetonators importDetonators)
            : base("associateTypeDetonator", "Associate detonator types", "Type in the file", "Detonator type")
        {
            this.importDetonators = importDetonators;
            columnChoice.Items.AddRange(kinds);
            foreach (typeAssociation association in importDetonators.typeAssociationList)
            {
                // A stored association that is not one of the kinds is shown as an empty cell, and
                // Ok will then store it as empty.
                dataGridView.Rows.Add(association.type, kinds.Contains(association.associated) ? association.associated : null);
            }
        }

        protected override void buttonOk_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                importDetonators.typeAssociationList[i].associated = dataGridView.Rows[i].Cells[1].Value as string ?? "";
            }
            // A single empty association makes this false, for example two types with one left
            // blank.
            importDetonators.correctAssociation = importDetonators.typeAssociationList.All(x => x.associated != "");
            Close();
        }

        protected override void buttonCancelate_Click(object sender, EventArgs e)
        {
            importDetonators.correctAssociation = false;
            Close();
        }
    }
}
