using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

namespace WinFormsGraphicsDevice.ZenneVia
{
    /// <summary>
    /// Reads the file an Austin logger saves after the detonators were scanned at the holes: one
    /// line per hole, the hole number followed by the detonator IDs logged at it, separated by ';'
    /// or ','. The IDs go to each hole's AustinDetonators (comma separated), which the branch
    /// export writes out. Lines whose first field is not a hole number (a header) are skipped.
    /// </summary>
    public class AustinLoadFromLogger : Form
    {
        private Button buttonOpen;
        private Label labelResult;

        public AustinLoadFromLogger()
        {
            this.SuspendLayout();
            this.buttonOpen = new Button { Text = "Open logger file...", Location = new System.Drawing.Point(10, 10), Size = new System.Drawing.Size(150, 25) };
            this.buttonOpen.Click += new EventHandler(this.buttonOpen_Click);
            this.labelResult = new Label { Location = new System.Drawing.Point(10, 45), Size = new System.Drawing.Size(330, 40) };
            this.Controls.Add(this.buttonOpen);
            this.Controls.Add(this.labelResult);
            this.ClientSize = new System.Drawing.Size(350, 90);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Read from Austin logger";
            this.ResumeLayout(false);
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Logger files (*.csv;*.txt)|*.csv;*.txt|All files (*.*)|*.*" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;

                int holesRead = 0;
                int holesNotFound = 0;
                foreach (string line in File.ReadAllLines(dialog.FileName))
                {
                    string[] fields = line.Split(';', ',').Select(x => x.Trim()).Where(x => x != "").ToArray();
                    int number;
                    if (fields.Length == 0 || !int.TryParse(fields[0], out number))
                        continue;
                    Borehole b = Main.GetInstance().getTerrain().BoreholesList.FirstOrDefault(x => x.Number == number);
                    if (b == null)
                    {
                        holesNotFound++;
                        continue;
                    }
                    b.AustinDetonators = string.Join(",", fields.Skip(1));
                    holesRead++;
                }
                labelResult.Text = holesRead + " holes read" + (holesNotFound > 0 ? ", " + holesNotFound + " hole numbers not found in the design." : ".");
            }
        }
    }
}
