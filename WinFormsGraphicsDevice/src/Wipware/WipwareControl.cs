/*
 * Reads a comma-separated export and shows its rows in a grid. The Open button asks for a file,
 * and read maps each header name to a writable property of wipwareDataStructure by reflection,
 * filling one object per data row. The resulting list replaces Measurements and becomes the grid's
 * data source. If reading throws, the error is shown in a message box and the earlier list and
 * grid stay as they were. Close calls back into Main before the control disposes itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Wipware
{
    /// <summary>
    /// The WipWare panel over the 3D view: it reads the fragmentation measurements of a WipFrag
    /// export (a comma-separated file whose header names the measurement fields) and lists them.
    /// The ribbon, disabled while the panel is shown, is enabled again when it closes.
    /// </summary>
    public class WipwareControl : UserControl
    {
        /// <summary>
        /// This list is replaced, not appended to, on each successful open, and the grid is bound
        /// to whichever list was assigned last.
        /// </summary>
        public List<wipwareDataStructure> Measurements = new List<wipwareDataStructure>();

        private DataGridView dataGridViewMeasurements;
        private Panel panelButtons;
        private Button buttonOpen;
        private Button buttonClose;

        public WipwareControl()
        {
            this.dataGridViewMeasurements = new DataGridView();
            this.panelButtons = new Panel();
            this.buttonOpen = new Button();
            this.buttonClose = new Button();
            // Layout is held until ResumeLayout so that the docking below is worked out once,
            // after all controls are added.
            this.SuspendLayout();
            this.dataGridViewMeasurements.Dock = DockStyle.Fill;
            this.dataGridViewMeasurements.ReadOnly = true;
            this.dataGridViewMeasurements.AllowUserToAddRows = false;
            this.buttonOpen.Text = "Open file";
            this.buttonOpen.Location = new Point(10, 8);
            this.buttonOpen.Size = new Size(120, 26);
            this.buttonOpen.Click += new EventHandler(this.buttonOpen_Click);
            this.buttonClose.Text = "Close";
            this.buttonClose.Location = new Point(140, 8);
            this.buttonClose.Size = new Size(120, 26);
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            this.panelButtons.Dock = DockStyle.Top;
            this.panelButtons.Height = 42;
            this.panelButtons.Controls.Add(this.buttonOpen);
            this.panelButtons.Controls.Add(this.buttonClose);
            // The fill grid is added before the top-docked panel, so the panel claims its 42-pixel
            // strip first and the grid fills what is left.
            this.Controls.Add(this.dataGridViewMeasurements);
            this.Controls.Add(this.panelButtons);
            this.Name = "WipwareControl";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Reads one measurement per line; a column whose header is not a measurement field is
        /// skipped, and so is a value that is not a number where the field is one.
        /// </summary>
        public static List<wipwareDataStructure> read(string fileName)
        {
            List<wipwareDataStructure> result = new List<wipwareDataStructure>();
            // Blank and whitespace-only lines are dropped first, so the header is the first
            // non-blank line and empty lines never become empty measurements.
            string[] lines = File.ReadAllLines(fileName).Where(x => x.Trim() != "").ToArray();
            if (lines.Length == 0)
                return result;
            // Each header name is trimmed and looked up by exact, case-sensitive name; for a
            // header "Name, D50 ,Other", "Name" and "D50" find properties if they exist and
            // "Other" gives null.
            PropertyInfo[] columns = lines[0].Split(',').Select(x => typeof(wipwareDataStructure).GetProperty(x.Trim())).ToArray();
            for (int i = 1; i < lines.Length; i++)
            {
                string[] values = lines[i].Split(',');
                wipwareDataStructure measurement = new wipwareDataStructure();
                // The loop is bounded by both lengths: a short row leaves the remaining properties
                // at their defaults, and extra values past the header are ignored.
                for (int j = 0; j < columns.Length && j < values.Length; j++)
                {
                    if (columns[j] == null || !columns[j].CanWrite)
                        continue;
                    if (columns[j].PropertyType == typeof(double))
                    {
                        // Numbers are parsed with the invariant culture, so "12.5" reads as 12.5
                        // whatever the machine's locale; text that fails to parse leaves the
                        // property at 0.
                        if (double.TryParse(values[j].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double number))
                            columns[j].SetValue(measurement, number);
                    }
                    else
                        columns[j].SetValue(measurement, values[j].Trim());
                }
                // Every data row yields a measurement, even if none of its values matched a field.
                result.Add(measurement);
            }
            return result;
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog { Filter = "WipFrag files|*.csv;*.txt" };
            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;
            try
            {
                // Measurements is only reassigned after read returns, so a missing or locked file
                // leaves the previous list in place.
                Measurements = read(openFileDialog.FileName);
                dataGridViewMeasurements.DataSource = Measurements;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // The ribbon is re-enabled before Dispose, while this control still exists.
            Main.GetInstance().setEnableRibbonControl(true);
            Dispose();
        }
    }
}
