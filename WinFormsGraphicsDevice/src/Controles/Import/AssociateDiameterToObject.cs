/*
 * Builds a diameter-to-drilling dialog on the shared AssociationDialog base and writes the user's
 * choices back to the importer. The constructor loads the drillings from the database, offers
 * their names in the choice column and proposes one row for each distinct diameter text. Ok checks
 * every row, then expands the choices back to one drilling per imported row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Controles.ImportAndExport;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.TerrainClass;

namespace WinFormsGraphicsDevice.Controles.Import
{
    /// <summary>
    /// Associates each distinct diameter read from the file with a drilling of the database (the
    /// one of nearest diameter is offered). Ok fills ImportBoreholes.diameterListDrilling with one
    /// drilling per imported row; Cancel leaves it empty.
    /// </summary>
    public class AssociateDiameterToObject : AssociationDialog
    {
        private ImportBoreholes ImportBoreholes;
        private List<string> diameterString;
        private List<double> diameterList;
        private List<Drilling> drillings;

        public AssociateDiameterToObject(List<string> diameterString, List<double> diameterList, ImportBoreholes ImportBoreholes)
            : base("AssociateDiameterToObject", "Associate diameters to drillings", "Diameter in the file", "Drilling")
        {
            this.diameterString = diameterString;
            this.diameterList = diameterList;
            this.ImportBoreholes = ImportBoreholes;
            drillings = DatabaseExtraction.getDrillingFromDB(Main.GetInstance());
            columnChoice.Items.AddRange(drillings.Select(x => (object)x.Name).ToArray());
            // diameterString and diameterList run in parallel. IndexOf finds the first row with a
            // given text, so each distinct text is converted only once.
            foreach (string value in diameterString.Distinct())
            {
                // diameters are in metres here, drillings in millimetres
                double diameter = diameterList[diameterString.IndexOf(value)] * 1000;
                // Drillings are compared in millimetres: 0.089 m gives 89, and the drilling with
                // the smallest gap is proposed. Ties keep database order, and when there are no
                // drillings the cell stays empty.
                Drilling nearest = drillings.OrderBy(x => Math.Abs(x.Diameter - diameter)).FirstOrDefault();
                dataGridView.Rows.Add(value, nearest?.Name);
            }
        }

        protected override void buttonOk_Click(object sender, EventArgs e)
        {
            Dictionary<string, Drilling> chosen = new Dictionary<string, Drilling>();
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                string name = row.Cells[1].Value as string;
                Drilling drilling = drillings.FirstOrDefault(x => x.Name == name);
                if (drilling == null)
                {
                    MessageBox.Show("Choose a drilling for every diameter.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // The dictionary is keyed by the file's text, so rows of the file that repeat a
                // diameter share one choice.
                chosen[(string)row.Cells[0].Value] = drilling;
            }
            // Each imported row looks up its own text, so ["0.089", "0.1", "0.089"] yields three
            // drillings in file order.
            ImportBoreholes.diameterListDrilling = diameterString.Select(x => chosen[x]).ToList();
            Close();
        }
    }
}
