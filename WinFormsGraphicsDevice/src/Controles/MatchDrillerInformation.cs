/*
 * Shows a dialog that pairs each distinct imported driller name with a rig from the database. Load
 * builds one row per name, with a combo box of all rig names preselected by exact name match, else
 * by the rig diameter appearing in the name, else the first rig. On closing, the outcome is
 * written into the caller's dynamic result object rather than returned. The pairs are only filled
 * in when the Ok button set its flag before Close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.TerrainClass;
using System.Dynamic;

namespace WinFormsGraphicsDevice.Controles {
    public class MatchDrillerInformation : Form
    {
        /// <summary>
        /// Outcome is written here on closing: result.result says whether Ok was used, result.data
        /// holds the pairs.
        /// </summary>
        dynamic result;
        Main main;
        bool okWasClicked = false;
        private List<string> drillerFrom = new List<string>();

        private System.ComponentModel.IContainer components = null;
        private DataGridView dataGridView;
        private Button buttonOk;
        private Button button1;
        private DataGridViewTextBoxColumn Code;
        private DataGridViewTextBoxColumn Type;

        /// <summary>
        /// Only stores references; rows are built in Load, which replaces drillerFrom with a
        /// de-duplicated copy, so the list passed in is not changed.
        /// </summary>
        public MatchDrillerInformation(object result, List<string> drillerName, Main main) {
            this.main = main;
            drillerFrom = drillerName;
            this.result = result;
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e) {
            // Leaves okWasClicked false, so FormClosing reports result.result = false.
            Close();
        }

        private void buttonOk_Click(object sender, EventArgs e) {
            // The flag must be set before Close, because FormClosing reads it to decide whether
            // pairs are written.
            okWasClicked = true;
            Close();
        }

        private void MatchDrillerInformation_Load(object sender, EventArgs e) {
            // Ok stays disabled when there are no imported names, so an empty list can only be
            // cancelled.
            if (drillerFrom.Count > 0) {
                buttonOk.Enabled = true;
            }
            // Repeated names collapse to one row each.
            drillerFrom = drillerFrom.Distinct().ToList();
            for (int i = 0; i < drillerFrom.Count; i++) {
                // Adds a single row, which is then addressed as the last row, Rows.Count - 1.
                dataGridView.Rows.Add(1);
                DataGridViewComboBoxCell boxCell = new DataGridViewComboBoxCell();
                // Each row gets its own combo cell, filled from a fresh read of the rig list.
                List<Drilling> dr = DatabaseExtraction.getDrillingFromDB(main);
                int index = 0;
                bool isLocated = false;
                for (int j = 0; j < dr.Count; j++) {
                    boxCell.Items.Add(dr[j].Name);
                    // Exact name match; with duplicate rig names the last one wins because the
                    // loop does not break.
                    if (dr[j].Name == drillerFrom[i]) {
                        index = j;
                        isLocated = true;
                    }
                }
                // Fallback: first rig whose diameter text occurs in the name, e.g. diameter 115 in
                // "Rig 115". Else the first rig stays selected.
                if (!isLocated)
                {
                    for (int j = 0; j < dr.Count; j++)
                    { 
                        if (drillerFrom[i].Contains(dr[j].Diameter.ToString())) {
                            index = j;
                            break;
                        }
                    }
                }
                // With no rigs in the database the cell keeps no value; on Ok, Convert.ToString
                // turns that null into an empty "to" string.
                if (boxCell.Items.Count > 0) {
                    boxCell.Value = boxCell.Items[index];
                }
                dataGridView[0, dataGridView.Rows.Count - 1].Value = drillerFrom[i];
                // Replaces the text cell of the Driller column with the combo cell, so each row of
                // that column becomes a drop-down.
                dataGridView[1,  dataGridView.Rows.Count - 1] = boxCell;
            }
        }

        /// <summary>
        /// Runs for every way of closing; only the Ok button reports success, and each row becomes
        /// one from/to pair of imported name and chosen rig.
        /// </summary>
        private void MatchDrillerInformation_FormClosing(object sender, FormClosingEventArgs e) {
            if (okWasClicked) {
                List<object> data = new List<object>();
                for (int i = 0; i < dataGridView.Rows.Count; i++) {
                    // Column 0 is always set in Load, so its Value is not null here.
                    string code = dataGridView[0, i].Value.ToString();
                    string driller = Convert.ToString(dataGridView[1, i].Value);
                    dynamic elementToPut = new ExpandoObject();
                    elementToPut.from = code;
                    elementToPut.to = driller;
                    data.Add(elementToPut);
                }
                result.result = true;
                result.data = data;
            } else {
                result.result = false;
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both buttons carry DialogResult.Cancel, so the caller learns the outcome from
        /// result.result, not from the dialog's return value.
        /// </summary>
        private void InitializeComponent() {
            this.dataGridView = new DataGridView();
            this.buttonOk = new Button();
            this.button1 = new Button();
            this.Code = new DataGridViewTextBoxColumn();
            this.Type = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.Code,
            this.Type});
            this.dataGridView.Dock = DockStyle.Top;
            this.dataGridView.Location = new System.Drawing.Point(0, 0);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.Size = new System.Drawing.Size(457, 171);
            this.dataGridView.TabIndex = 0;
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = DialogResult.Cancel;
            this.buttonOk.Enabled = false;
            this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.buttonOk.Location = new System.Drawing.Point(352, 178);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(96, 31);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // button1
            // 
            this.button1.DialogResult = DialogResult.Cancel;
            this.button1.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.button1.Location = new System.Drawing.Point(250, 178);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(96, 31);
            this.button1.TabIndex = 2;
            this.button1.Text = "Cancel";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // Code
            // 
            this.Code.HeaderText = "Information";
            this.Code.Name = "Code";
            this.Code.ReadOnly = true;
            // 
            // Type
            // 
            this.Type.HeaderText = "Driller";
            this.Type.Name = "Type";
            // 
            // MatchDrillerInformation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.button1;
            this.ClientSize = new System.Drawing.Size(457, 218);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.dataGridView);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "MatchDrillerInformation";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Associate Driller";
            this.FormClosing += new FormClosingEventHandler(this.MatchDrillerInformation_FormClosing);
            this.Load += new EventHandler(this.MatchDrillerInformation_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
