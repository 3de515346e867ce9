/*
 * Builds the dialog that maps laser-file codes to reading types before a terrain import. The
 * constructor lists one row per code, with the type recalled from ImportTerrainLaser.codeAndType.
 * isRenishaw can then fill the rows that are still unmapped from the code text, so it must be
 * called after construction and before Ok. Ok writes the whole table back, replacing the previous
 * mapping, and also writes the target height when that field is shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Controles.Import
{
    /// <summary>
    /// Maps each code read from a laser file to a reading type (Scan, Hole, Crest, Toe, Floor,
    /// Mark, LM, RM, Reference, or "-" to leave the reading out). Codes start with the type they
    /// had in the previous import. Ok replaces ImportTerrainLaser.codeAndType, and, when the
    /// target height is asked, ImportTerrainLaser.barTarget.
    /// </summary>
    public class CodeAndType : Form
    {
        /// <summary>
        /// Index 0, "-", is the unmapped value, and isRenishaw skips it when matching names.
        /// </summary>
        private static readonly string[] types = { "-", "Scan", "Hole", "Crest", "Toe", "Floor", "Mark", "LM", "RM", "Reference" };
        private ImportTerrainLaser ImportTerrainLaser;
        private List<string> codes;
        private DataGridView dataGridView;
        private DataGridViewTextBoxColumn columnCode;
        private DataGridViewComboBoxColumn columnType;
        private Button buttonOk;
        private Label labelTarget;
        private DevComponents.Editors.DoubleInput doubleInputTarget;

        /// <summary>
        /// Also asks the height of the target on the bar (given as the file's bar size).
        /// </summary>
        public CodeAndType(ImportTerrainLaser ImportTerrainLaser, List<string> codes, bool cduFile, decimal barSize) : this(ImportTerrainLaser, codes, cduFile)
        {
            // The chained constructor builds the grid and controls first, so the target field
            // exists before it is shown.
            labelTarget.Visible = true;
            doubleInputTarget.Visible = true;
            doubleInputTarget.Value = (double)barSize;
        }

        /// <param name="cduFile">true for a .cdu file, whose codes are numbers</param>
        public CodeAndType(ImportTerrainLaser ImportTerrainLaser, List<string> codes, bool cduFile)
        {
            this.ImportTerrainLaser = ImportTerrainLaser;
            this.codes = codes;
            InitializeComponent();
            columnType.Items.AddRange(types);
            Text = cduFile ? "Codes of the CDU file" : "Codes of the laser file";
            foreach (string code in codes)
            {
                var previous = ImportTerrainLaser.codeAndType.Where(x => x.code == code).ToList();
                // A recalled type that is not in the list falls back to "-", which keeps every
                // cell within the combo column's items.
                dataGridView.Rows.Add(code, previous.Count > 0 && types.Contains(previous[0].type) ? previous[0].type : "-");
            }
        }

        /// <summary>
        /// Renishaw files name their codes after the type (e.g. "CREST" or "CR"): codes still
        /// unmapped take the type whose name they equal or begin with.
        /// </summary>
        public void isRenishaw()
        {
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                // Null codes become empty strings and are then skipped by the length check.
                string code = ((string)row.Cells[0].Value ?? "").Trim().ToUpper();
                // Rows already mapped, by a previous import or by hand, are left alone, and a
                // single letter is too short to match.
                if ((string)row.Cells[1].Value != "-" || code.Length < 2)
                {
                    continue;
                }
                // The first match in array order wins: "CR" matches Crest, "RE" matches Reference
                // and "LM" equals LM.
                string type = types.Skip(1).FirstOrDefault(x => x.ToUpper() == code || x.ToUpper().StartsWith(code));
                if (type != null)
                {
                    row.Cells[1].Value = type;
                }
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Every row is saved, including those left at "-", so the next import recalls them as
            // well.
            ImportTerrainLaser.codeAndType = dataGridView.Rows.Cast<DataGridViewRow>()
                .Select(x => new ImportTerrainLaser.CodeAndType { code = (string)x.Cells[0].Value, type = (string)x.Cells[1].Value })
                .ToList();
            if (doubleInputTarget.Visible)
            {
                // The height is written only when the target field is shown, so imports without a
                // bar keep the earlier value.
                ImportTerrainLaser.barTarget = (float)doubleInputTarget.Value;
            }
            Close();
        }

        private void InitializeComponent()
        {
            this.dataGridView = new DataGridView();
            this.columnCode = new DataGridViewTextBoxColumn();
            this.columnType = new DataGridViewComboBoxColumn();
            this.buttonOk = new Button();
            this.labelTarget = new Label();
            this.doubleInputTarget = new DevComponents.Editors.DoubleInput();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            this.columnCode.HeaderText = "Code";
            this.columnCode.Name = "columnCode";
            this.columnCode.ReadOnly = true;
            this.columnType.HeaderText = "Type";
            this.columnType.Name = "columnType";
            this.columnType.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.Columns.AddRange(new DataGridViewColumn[] { this.columnCode, this.columnType });
            this.dataGridView.Location = new System.Drawing.Point(12, 12);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.Size = new Size(300, 220);
            this.buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOk.Location = new System.Drawing.Point(227, 240);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(85, 26);
            this.buttonOk.Text = "Ok";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.labelTarget.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.labelTarget.AutoSize = true;
            this.labelTarget.Location = new System.Drawing.Point(12, 246);
            this.labelTarget.Name = "labelTarget";
            this.labelTarget.Text = "Target height (m):";
            this.labelTarget.Visible = false;
            this.doubleInputTarget.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.doubleInputTarget.Location = new System.Drawing.Point(115, 243);
            this.doubleInputTarget.MinValue = -100D;
            this.doubleInputTarget.MaxValue = 100D;
            this.doubleInputTarget.Name = "doubleInputTarget";
            this.doubleInputTarget.Size = new Size(80, 20);
            this.doubleInputTarget.Visible = false;
            this.ClientSize = new Size(324, 278);
            this.Controls.Add(this.labelTarget);
            this.Controls.Add(this.doubleInputTarget);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.buttonOk);
            this.Name = "CodeAndType";
            this.StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
