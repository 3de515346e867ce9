using System.Linq;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Class.WebServices
{
    /// <summary>
    /// Shows the drill logs read from the server for the open blast, one row per logged interval
    /// of each hole that the design holds.
    /// </summary>
    public class ImportLayerFromCloud : Form
    {
        public ImportLayerFromCloud(ImportDrillLog importDrillLog, Main Main)
        {
            Text = "Drill logs";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(460, 360);

            DataGridView grid = new DataGridView() { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            grid.Columns.Add("hole", "Hole");
            grid.Columns.Add("from", "From");
            grid.Columns.Add("to", "To");
            grid.Columns.Add("type", "Material");
            foreach (ImportDrillLog.holeDrillLog hole in importDrillLog.holes.Where(x => Main.getTerrain().BoreholesList.Any(p => p.Number == x.number)))
            {
                foreach (drillLogAux layer in hole.layers)
                {
                    grid.Rows.Add(hole.number, layer.from, layer.to, layer.type);
                }
            }
            Controls.Add(grid);
        }
    }
}
