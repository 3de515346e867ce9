/*
 * Builds a dialog on AssociationDialog that maps each charge description to an explosive and then
 * applies that map to the imported holes. The constructor keeps only those of the main window's
 * explosives that are neither the deck nor boosters, and proposes one grid row per distinct label,
 * prefilled from the importer's guess for that label. Ok checks every row, rewrites the explosive
 * of each association and copies it onto the hole at the same index.
 * ImportBoreholes.importingCharge tells the importer whether to keep the charges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Controles.ImportAndExport;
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
    public class AssociateLabelToExplosive : AssociationDialog
    {
        private List<chargeDescriptionAssociation> associations;
        private ImportBoreholes ImportBoreholes;
        private Main Main;
        private List<Borehole> holes;
        private List<Explosives> explosives;

        public AssociateLabelToExplosive(List<chargeDescriptionAssociation> associations, ImportBoreholes ImportBoreholes, Main Main, List<Borehole> holes)
            : base("AssociateLabelToExplosive", "Associate charge descriptions to explosives", "Charge description", "Explosive")
        {
            this.associations = associations;
            this.ImportBoreholes = ImportBoreholes;
            this.Main = Main;
            this.holes = holes;
            // The deck and boosters are left out here, so neither can be chosen for a charge.
            explosives = Main.AllExplosives.Where(x => x.ExplosiveName != "DECK" && x.TypeExplosive != Explosives.typeOfExplosive.booster).ToList();
            columnChoice.Items.AddRange(explosives.Select(x => (object)x.ExplosiveName).ToArray());
            foreach (var label in associations.Select(x => x.label).Distinct())
            {
                var association = associations.First(x => x.label == label);
                // The first association's explosive is kept when it is still in the filtered list.
                // Otherwise, for example when it is a booster, the first explosive is proposed, or
                // nothing when the list is empty.
                dataGridView.Rows.Add(label, explosives.Any(x => x.ExplosiveName == association.explosive?.ExplosiveName) ? association.explosive.ExplosiveName : explosives.FirstOrDefault()?.ExplosiveName);
            }
        }

        protected override void buttonOk_Click(object sender, EventArgs e)
        {
            Dictionary<string, Explosives> chosen = new Dictionary<string, Explosives>();
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                // A cell with no name finds nothing, so Ok stops before any association or hole is
                // changed.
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
                // Holes and associations are matched by position, so association 3 charges
                // holes[3]. Associations beyond the number of holes only receive their explosive.
                if (i < holes.Count)
                {
                    holes[i].InputedChargeExplosive = associations[i].explosive;
                }
            }
            ImportBoreholes.importingCharge = true;
            Close();
        }

        protected override void buttonCancelate_Click(object sender, EventArgs e)
        {
            ImportBoreholes.importingCharge = false;
            Close();
        }
    }
}
