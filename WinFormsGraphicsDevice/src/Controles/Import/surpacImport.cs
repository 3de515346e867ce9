/*
 * Reads a Surpac string file into rows of text and lists each string number with its point count,
 * all checked at first. On Ok it hands the rows of the checked strings to whichever import form it
 * was opened for. Every public constructor runs the private one, which reads the file at once; the
 * public one then stores the target form. The list and the Ok handler both take string numbers
 * from records in order of first appearance, which keeps list indices and string numbers in step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Controles.ImportAndExport;

namespace WinFormsGraphicsDevice.Controles.Import
{
    /// <summary>
    /// Reads a Surpac string file (.str): a header line, an axis line, then records
    /// "string, Y, X, Z, D1, D2, ..." where string 0 ends a segment and "0, 0, 0, 0, END" ends the
    /// file. The strings found are listed with their point counts; Ok gives the caller's DtSet
    /// one row per point of the checked strings: X, Y, Z, string number, first description.
    /// </summary>
    public class surpacImport : Form
    {
        private ImportBoreholes ImportBoreholes;
        private ImportFloating ImportFloating;
        private ImportCrestToe ImportCrestToe;
        private ImportTerrainInformation ImportTerrainInformation;
        private ImportZone ImportZone;
        private ImportPolygon ImportPolygon;
        private string address;
        /// <summary>
        /// Rows from readStrFile, with the string number at index 3. It stays empty when the file
        /// cannot be read, so the list is empty and Ok gives an empty set.
        /// </summary>
        private List<List<string>> records = new List<List<string>>();
        private Label label1;
        private CheckedListBox checkedListBoxStrings;
        private Button buttonOk;
        private Button buttonCancelate;

        public surpacImport(Main Main, ImportFloating ImportFloating, string address) : this(address) { this.ImportFloating = ImportFloating; }

        public surpacImport(Main Main, ImportBoreholes ImportBoreholes, string address) : this(address) { this.ImportBoreholes = ImportBoreholes; }

        public surpacImport(Main Main, ImportCrestToe ImportCrestToe, ImportBoreholes ImportBoreholes, string address) : this(address)
        {
            this.ImportCrestToe = ImportCrestToe;
            this.ImportBoreholes = ImportBoreholes;
        }

        public surpacImport(Main Main, ImportTerrainInformation ImportTerrainInformation, ImportBoreholes ImportBoreholes, string address) : this(address)
        {
            this.ImportTerrainInformation = ImportTerrainInformation;
            this.ImportBoreholes = ImportBoreholes;
        }

        public surpacImport(Main Main, ImportPolygon ImportPolygon, ImportBoreholes ImportBoreholes, string address) : this(address)
        {
            this.ImportPolygon = ImportPolygon;
            this.ImportBoreholes = ImportBoreholes;
        }

        public surpacImport(Main Main, string address, ImportZone ImportZone) : this(address) { this.ImportZone = ImportZone; }

        private surpacImport(string address)
        {
            this.address = address;
            InitializeComponent();
            try
            {
                records = readStrFile(address);
            }
            catch (Exception ex)
            {
                MessageBox.Show("The file could not be read: " + ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // GroupBy keeps keys in order of first appearance, and a string number split by
            // segment breaks still shows once with all its points.
            foreach (var group in records.GroupBy(x => x[3]))
            {
                checkedListBoxStrings.Items.Add("String " + group.Key + " (" + group.Count() + " points)", true);
            }
        }

        /// <summary>
        /// The points of a Surpac string file as rows X, Y, Z, string number, first description.
        /// </summary>
        public static List<List<string>> readStrFile(string address)
        {
            List<List<string>> rows = new List<List<string>>();
            // ReadAllLines throws for a missing or unreadable file; the constructor catches that
            // and shows its message.
            string[] lines = File.ReadAllLines(address);
            // the first two lines are the header and the axis record
            for (int i = 2; i < lines.Length; i++)
            {
                string[] fields = lines[i].Split(',').Select(x => x.Trim()).ToArray();
                // Lines with fewer than four fields, such as blank lines, are skipped.
                if (fields.Length < 4)
                {
                    continue;
                }
                // Checked before the string number test, because the end record has string number
                // 0 and would otherwise be skipped as a segment break.
                if (fields.Length > 4 && fields[4].ToUpper() == "END")
                {
                    break;
                }
                // String 0 marks a segment break, and a non-integer first field is not a point;
                // both are skipped.
                if (!int.TryParse(fields[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out int stringNumber) || stringNumber == 0)
                {
                    continue;
                }
                // The file gives Y before X, and rows store X first: for example "1, 5000.5,
                // 2000.25, 100, crest" becomes 2000.25, 5000.5, 100, 1, crest.
                if (!double.TryParse(fields[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double y) ||
                    !double.TryParse(fields[2], NumberStyles.Float, CultureInfo.InvariantCulture, out double x) ||
                    !double.TryParse(fields[3], NumberStyles.Float, CultureInfo.InvariantCulture, out double z))
                {
                    continue;
                }
                rows.Add(new List<string>
                {
                    x.ToString(CultureInfo.InvariantCulture),
                    y.ToString(CultureInfo.InvariantCulture),
                    z.ToString(CultureInfo.InvariantCulture),
                    stringNumber.ToString(CultureInfo.InvariantCulture),
                    fields.Length > 4 ? fields[4] : ""
                });
            }
            return rows;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            List<string> strings = records.Select(x => x[3]).Distinct().ToList();
            // Checked indices map to string numbers through strings, which Distinct builds in the
            // same first-appearance order as the list.
            List<string> chosen = checkedListBoxStrings.CheckedIndices.Cast<int>().Select(i => strings[i]).ToList();
            List<string>[] rows = records.Where(x => chosen.Contains(x[3])).ToArray();
            // ImportBoreholes gets the rows only when it came alone; when it came with crest-toe,
            // terrain or polygon, it is not given them.
            if (ImportBoreholes != null && ImportCrestToe == null && ImportTerrainInformation == null && ImportPolygon == null) ImportBoreholes.DtSet = rows;
            if (ImportFloating != null) ImportFloating.DtSet = rows;
            if (ImportCrestToe != null) ImportCrestToe.DtSet = rows;
            if (ImportTerrainInformation != null) ImportTerrainInformation.DtSet = rows;
            if (ImportZone != null) ImportZone.DtSet = rows;
            if (ImportPolygon != null) ImportPolygon.DtSet = rows;
            Close();
        }

        /// <summary>
        /// Closes without setting any DtSet.
        /// </summary>
        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.checkedListBoxStrings = new CheckedListBox();
            this.buttonOk = new Button();
            this.buttonCancelate = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Text = "Strings to import:";
            this.checkedListBoxStrings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.checkedListBoxStrings.CheckOnClick = true;
            this.checkedListBoxStrings.Location = new System.Drawing.Point(12, 32);
            this.checkedListBoxStrings.Name = "checkedListBoxStrings";
            this.checkedListBoxStrings.Size = new Size(300, 180);
            this.buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOk.Location = new System.Drawing.Point(227, 222);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(85, 26);
            this.buttonOk.Text = "Ok";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.buttonCancelate.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancelate.Location = new System.Drawing.Point(136, 222);
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.Size = new Size(85, 26);
            this.buttonCancelate.Text = "Cancel";
            this.buttonCancelate.Click += new EventHandler(this.buttonCancelate_Click);
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancelate;
            this.ClientSize = new Size(324, 260);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkedListBoxStrings);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.Name = "surpacImport";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Surpac string file";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
