/*
 * Writes the electronic firing times of the terrain's boreholes to a semicolon separated CSV file.
 * The constructor fixes the list once: non-ghost holes that have an inhole detonator, sorted by
 * number. It also builds the small form by hand. Export asks for a file name and writes one row
 * per hole plus one per qualifying deck, with coordinates shifted to the absolute system, then
 * closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;

namespace WinFormsGraphicsDevice
{
    /// <summary>
    /// Export of the electronic timing for a Hanwha blasting machine (opened only when every hole
    /// with an inhole detonator has an electronic one): one line per electronic detonator with the
    /// hole, its deck (0 for the inhole detonator), collar coordinates and firing time in ms, as a
    /// semicolon separated text file the machine's planning software imports.
    /// </summary>
    public class Hanwha : Form
    {
        private readonly Main Main;
        private readonly List<Borehole> boreholes;
        private Button buttonExport;
        private Button buttonCancel;

        public Hanwha(Main Main)
        {
            this.Main = Main;
            // The list is taken when the dialog opens. Ghost holes and holes without an inhole
            // detonator never appear in the count or in the file.
            boreholes = Main.getTerrain().BoreholesList.Where(x => x.InholeDetonator != null && x.Type != Borehole.typeOfBorehole.Ghost).OrderBy(x => x.Number).ToList();

            this.SuspendLayout();
            this.Controls.Add(new Label { Text = boreholes.Count + " holes with electronic detonators.", Location = new Point(10, 14), Size = new Size(330, 20) });
            this.buttonExport = new Button { Text = "Export", Location = new Point(175, 45) };
            this.buttonExport.Click += new EventHandler(this.buttonExport_Click);
            this.buttonCancel = new Button { Text = "Cancel", Location = new Point(260, 45) };
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.buttonCancel);
            this.ClientSize = new Size(350, 80);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Hanwha";
            this.ResumeLayout(false);
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "CSV files (*.csv)|*.csv", FileName = "Hanwha.csv" })
            {
                // Cancelling the save dialog leaves this form open with nothing written.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;

                // Positions are stored relative to an origin. Adding the initial coordinates
                // (indexes 0, 1 and 2 for X, Y and Z) writes them as absolute values.
                List<double> initialCoordinates = Main.getConfiguration().getInitialCoordinates();
                StringBuilder text = new StringBuilder("Hole;Deck;X;Y;Z;Delay (ms)\r\n");
                foreach (Borehole b in boreholes)
                {
                    // Each coordinate is rounded to 3 decimals and printed with the invariant
                    // culture, so the decimal mark is always a dot and cannot clash with the ';'
                    // separator. For example, X 12.34567 with origin 1000 gives 1012.346. The same
                    // string is reused for every deck row of the hole.
                    string position = string.Join(";", new[] { b.Position.X + initialCoordinates[0], b.Position.Y + initialCoordinates[1], b.Position.Z + initialCoordinates[2] }.Select(x => Math.Round(x, 3).ToString(CultureInfo.InvariantCulture)));
                    // The inhole detonator's row always has deck 0 and the hole's own
                    // DetonatingTime.
                    text.Append(b.Number + ";0;" + position + ";" + b.DetonatingTime.ToString(CultureInfo.InvariantCulture) + "\r\n");
                    for (int i = 0; i < b.Deck.Count; i++)
                    {
                        // Decks are numbered from 1 (index plus one). Only decks with an
                        // electronic detonator and a time of 0 or more are written, so a negative
                        // time leaves the deck out.
                        if (b.Deck[i].Detonator != null && b.Deck[i].Detonator.TypeDetonator == Detonator.typeOfDetonator.Electronic && b.Deck[i].detonatingTime >= 0)
                            text.Append(b.Number + ";" + (i + 1) + ";" + position + ";" + b.Deck[i].detonatingTime.ToString(CultureInfo.InvariantCulture) + "\r\n");
                    }
                }
                // WriteAllText replaces any existing file at the chosen path.
                File.WriteAllText(dialog.FileName, text.ToString());
            }
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
