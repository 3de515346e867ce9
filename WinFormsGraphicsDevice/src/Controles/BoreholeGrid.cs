/*
 * Shows every hole of the terrain as one read-only row, ordered by row number and then hole
 * number. The rows are filled once, when the control is built, so the table does not follow later
 * edits. Coordinates are shown shifted by the configuration's initial coordinates.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// The hole table shown over the 3D view (ribbon "Borehole table"): one row per hole with
    /// its geometry, charge and firing time, in the units shown elsewhere (metres, diameter in mm,
    /// kg, ms).
    /// Close returns to the view.
    /// </summary>
    public class BoreholeGrid : UserControl
    {
        private Main Main;
        private DataGridView dataGridView;
        private Button buttonClose;

        public BoreholeGrid(Main Main)
        {
            this.Main = Main;
            dataGridView = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, BackgroundColor = System.Drawing.Color.White };
            // These headers must stay in the same order as the values passed to Rows.Add in fill.
            foreach (string column in new[] { "Number", "Label", "Row", "X", "Y", "Z", "Length", "Diameter", "Angle", "Azimuth", "Stemming", "Subdrilling", "Burden", "Spacing", "Charge", "Time" })
                dataGridView.Columns.Add(column, column);
            buttonClose = new Button { Dock = DockStyle.Bottom, Height = 28, Text = "Close" };
            // Disposing the control removes it from its parent, so showing the table again needs a
            // new instance.
            buttonClose.Click += (s, e) => Dispose();
            // The fill grid is added before the bottom button so the button docks first and the
            // grid takes the remaining space.
            Controls.Add(dataGridView);
            Controls.Add(buttonClose);
            fill();
        }

        private void fill()
        {
            foreach (var hole in Main.getTerrain().BoreholesList.OrderBy(x => x.LineNumber).ThenBy(x => x.Number))
            {
                // For example, a local X of 12.3456 with an initial X of 1000 shows 1012.346. A
                // diameter of 0.089 shows 89. A negative time shows blank, and 25.6 shows 26.
                dataGridView.Rows.Add(hole.Number, hole.Label, hole.LineNumber,
                    Math.Round(hole.Position.X + Main.getConfiguration().getInitialCoordinates()[0], 3),
                    Math.Round(hole.Position.Y + Main.getConfiguration().getInitialCoordinates()[1], 3),
                    Math.Round(hole.Position.Z + Main.getConfiguration().getInitialCoordinates()[2], 3),
                    Math.Round(hole.Length, 2), Math.Round(hole.Diameter * 1000, 0), Math.Round(hole.Angle, 1), Math.Round(hole.Azimuth, 1),
                    Math.Round(hole.Stemming, 2), Math.Round(hole.Subdrilling, 2), Math.Round(hole.Burden, 2), Math.Round(hole.Spacing, 2),
                    Math.Round(hole.getChargeConsideringDeck, 2), hole.DetonatingTime < 0 ? "" : string.Format("{0:0}", hole.DetonatingTime));
            }
        }
    }
}
