/*
 * Builds a borehole CSV export from the fields the user ticks. The constructor lists every public
 * property of csvFileBoreholes, ticked, followed by the three real-toe fields, unticked. Export
 * collects the ticked names in list order, builds the text with getCsv, writes it and shows a
 * toast on Main before closing. getCsv reads each borehole value by reflection as a string. It
 * takes toe coordinates from realToes by row index, so realToes needs one entry per row of data,
 * each with at least three numbers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using WinFormsGraphicsDevice.Class.SaveFiles.Export;

namespace WinFormsGraphicsDevice
{
    /// <summary>
    /// Chooses the fields of the borehole CSV export and writes the file. The rows come ready
    /// formatted; DetonatingTime and DesignCharge hold `columns` comma-separated values each, so
    /// they take that many columns (Name_1 ... Name_n). The real toe positions, passed apart, are
    /// the fields X_Toe_Real, Y_Toe_Real and Z_Toe_Real.
    /// </summary>
    public class selectFieldsExportBorehole : Form
    {
        /// <summary>
        /// The position of a name in this array is the index into each realToes entry: X is 0, Y is
        /// 1, Z is 2.
        /// </summary>
        private static readonly string[] realToeFields = { "X_Toe_Real", "Y_Toe_Real", "Z_Toe_Real" };
        /// <summary>
        /// Only the header is expanded for these fields; the value is written as the single
        /// ready-made string, so the columns line up only if it holds exactly `columns` values.
        /// </summary>
        private static readonly string[] multiColumnFields = { "DetonatingTime", "DesignCharge" };

        private readonly Main Main;
        private readonly List<csvFileBoreholes> data;
        private readonly int columns;
        private readonly List<List<double>> realToes;

        private CheckedListBox checkedListBoxFields;
        private Button buttonExport;
        private Button buttonCancel;

        public selectFieldsExportBorehole(Main Main, List<csvFileBoreholes> data, int columns, List<List<double>> realToes)
        {
            this.Main = Main;
            this.data = data;
            this.columns = columns;
            this.realToes = realToes;

            this.checkedListBoxFields = new CheckedListBox();
            this.buttonExport = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.checkedListBoxFields.Location = new Point(10, 10);
            this.checkedListBoxFields.Size = new Size(260, 380);
            this.checkedListBoxFields.CheckOnClick = true;
            this.buttonExport.Text = "Export";
            this.buttonExport.Location = new Point(110, 400);
            this.buttonExport.Click += new EventHandler(this.buttonExport_Click);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Location = new Point(195, 400);
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            this.ClientSize = new Size(280, 435);
            this.Controls.Add(this.checkedListBoxFields);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Fields to export";
            this.ResumeLayout(false);

            // Properties appear in reflection order and start ticked; getCsv casts each value to
            // string, so the exported properties are expected to be strings.
            foreach (PropertyInfo property in typeof(csvFileBoreholes).GetProperties())
                checkedListBoxFields.Items.Add(property.Name, true);
            foreach (string field in realToeFields)
                checkedListBoxFields.Items.Add(field, false);
        }

        /// <summary>
        /// The CSV text of the chosen fields: a header line, then one line per borehole.
        /// </summary>
        public string getCsv(List<string> fields)
        {
            List<string> header = new List<string>();
            foreach (string field in fields)
            {
                // With columns = 3, DetonatingTime becomes the headers DetonatingTime_1,
                // DetonatingTime_2 and DetonatingTime_3.
                if (multiColumnFields.Contains(field))
                    header.AddRange(Enumerable.Range(1, columns).Select(i => field + "_" + i));
                else
                    header.Add(field);
            }
            List<string> lines = new List<string> { string.Join(",", header) };
            for (int i = 0; i < data.Count; i++)
            {
                List<string> values = new List<string>();
                foreach (string field in fields)
                {
                    // A non-negative index means a real-toe field; any other name is read from the
                    // borehole object.
                    int toeIndex = Array.IndexOf(realToeFields, field);
                    if (toeIndex >= 0)
                        values.Add(string.Format(CultureInfo.InvariantCulture, "{0:0.000}", realToes[i][toeIndex]));
                    else
                        values.Add((string)typeof(csvFileBoreholes).GetProperty(field).GetValue(data[i]) ?? "");
                }
                lines.Add(string.Join(",", values));
            }
            // The text ends with a newline, so the last borehole line is terminated too.
            return string.Join(Environment.NewLine, lines) + Environment.NewLine;
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            // Column order follows the order of the list, not the order in which items were
            // ticked.
            List<string> fields = checkedListBoxFields.CheckedItems.Cast<string>().ToList();
            // With nothing ticked, nothing is written and the form stays open.
            if (fields.Count == 0)
                return;
            SaveFileDialog saveFileDialog = new SaveFileDialog { Filter = "csv file|*.csv" };
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return;
            // An existing file is overwritten; a write failure is not caught here.
            File.WriteAllText(saveFileDialog.FileName, getCsv(fields));
            ToastNotification.Show(Main, "File exported...", null, 3000, eToastGlowColor.Blue);
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
