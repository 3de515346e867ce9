using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;

namespace WinFormsGraphicsDevice.Class.DynamicPressure
{
    /// <summary>
    /// Last step before the export to the blast machine (ribbon "Export" on the electronic tab):
    /// lists what the pre-export checks let through but the user should see (timed holes that no
    /// path holds, so they will not be programmed; holes of one path firing at the same delay)
    /// and goes on with the export (DBICKFORD.save) on Continue.
    /// </summary>
    public class ExportConflicts : Form
    {
        private Main Main;
        private ListBox listBoxConflicts;
        private Button buttonContinue;
        private Button buttonCancel;

        public ExportConflicts(Main Main)
        {
            this.Main = Main;
            InitializeComponent();
            List<string> conflicts = getConflicts(Main);
            if (conflicts.Count == 0)
                conflicts.Add("No conflicts found.");
            listBoxConflicts.Items.AddRange(conflicts.ToArray());
        }

        /// <summary>
        /// Holes with a firing time that no path connection reaches, then, per path, the holes
        /// that share a delay.
        /// </summary>
        public static List<string> getConflicts(Main Main)
        {
            List<string> conflicts = new List<string>();
            List<connectionPath> connections = Main.EditPath.Connections;
            foreach (var hole in Main.getTerrain().BoreholesList.Where(x => x.DetonatingTime >= 0 && !connections.Any(p => p.b1.Number == x.Number || p.b2.Number == x.Number)))
            {
                conflicts.Add("Hole " + hole.Number + " has a delay but is in no path.");
            }
            foreach (string path in connections.Select(x => x.PathLabel).Distinct())
            {
                var holes = connections.Where(x => x.PathLabel == path).SelectMany(x => new[] { x.b1, x.b2 }).GroupBy(x => x.Number).Select(x => x.First());
                foreach (var sameDelay in holes.GroupBy(x => (int)Math.Round(x.DetonatingTime)).Where(x => x.Count() > 1))
                {
                    conflicts.Add("Path " + path + ": holes " + string.Join(", ", sameDelay.Select(x => x.Number)) + " fire at " + sameDelay.Key + " ms.");
                }
            }
            return conflicts;
        }

        private void InitializeComponent()
        {
            listBoxConflicts = new ListBox { Left = 12, Top = 12, Width = 420, Height = 200, HorizontalScrollbar = true };
            buttonContinue = new Button { Left = 272, Top = 222, Width = 80, Text = "Continue" };
            buttonCancel = new Button { Left = 352, Top = 222, Width = 80, Text = "Cancel" };
            buttonContinue.Click += buttonContinue_Click;
            buttonCancel.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { listBoxConflicts, buttonContinue, buttonCancel });
            AcceptButton = buttonContinue;
            CancelButton = buttonCancel;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(444, 256);
            Text = "Export to blast machine";
        }

        private void buttonContinue_Click(object sender, EventArgs e)
        {
            Hide();
            DBICKFORD.save(Main, Main.getUsuario().Login, Main.getUsuario().Name);
            Close();
        }
    }
}
