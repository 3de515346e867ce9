/*
 * Lets the user pick one of the given column names and a count from 0 to 100, and writes both into
 * whichever import object built the dialog. Each public constructor runs the shared private one
 * first, which builds the controls and lists the columns. It then stores its owner and sets that
 * owner's cutCancelate, so the cancelled state holds until Ok replaces it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Controles.Import
{
    /// <summary>
    /// Chooses a column of the file and how many leading characters to cut from its values. Ok
    /// writes cutColumn and cutDecimalPlaces to the caller and clears cutCancelate; Cancel sets
    /// cutCancelate, so the caller leaves the values alone.
    /// </summary>
    public class CutInformationImport : Form
    {
        private ImportBoreholes ImportBoreholes;
        private ImportTerrainInformation ImportTerrainInformation;
        private Label label1;
        private Label label2;
        private ComboBox comboBoxColumn;
        private DevComponents.Editors.IntegerInput integerInputCharacters;
        private Button buttonOk;
        private Button buttonCancelate;

        public CutInformationImport(ImportBoreholes ImportBoreholes, List<string> columns) : this(columns)
        {
            this.ImportBoreholes = ImportBoreholes;
            // Set before the dialog is shown so that Cancel, Esc or closing the window all leave
            // the owner marked as cancelled, and only Ok clears it.
            ImportBoreholes.cutCancelate = true;
        }

        public CutInformationImport(ImportTerrainInformation ImportTerrainInformation, List<string> columns) : this(columns)
        {
            this.ImportTerrainInformation = ImportTerrainInformation;
            ImportTerrainInformation.cutCancelate = true;
        }

        private CutInformationImport(List<string> columns)
        {
            InitializeComponent();
            // The columns keep the order of the given list, and the first one starts selected.
            comboBoxColumn.Items.AddRange(columns.ToArray());
            comboBoxColumn.SelectedIndex = 0;
        }

        /// <summary>
        /// Only one owner field is set per instance, so exactly one of the two blocks runs. With
        /// column HOLE and 3 chosen, the owner gets cutColumn HOLE, cutDecimalPlaces 3 and
        /// cutCancelate false.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (ImportBoreholes != null)
            {
                ImportBoreholes.cutColumn = comboBoxColumn.Text;
                ImportBoreholes.cutDecimalPlaces = integerInputCharacters.Value;
                ImportBoreholes.cutCancelate = false;
            }
            if (ImportTerrainInformation != null)
            {
                ImportTerrainInformation.cutColumn = comboBoxColumn.Text;
                ImportTerrainInformation.cutDecimalPlaces = integerInputCharacters.Value;
                ImportTerrainInformation.cutCancelate = false;
            }
            Close();
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.comboBoxColumn = new ComboBox();
            this.integerInputCharacters = new DevComponents.Editors.IntegerInput();
            this.buttonOk = new Button();
            this.buttonCancelate = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Column:";
            this.comboBoxColumn.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxColumn.Location = new System.Drawing.Point(150, 12);
            this.comboBoxColumn.Name = "comboBoxColumn";
            this.comboBoxColumn.Size = new Size(160, 21);
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Text = "Characters to cut at the start:";
            this.integerInputCharacters.Location = new System.Drawing.Point(190, 43);
            this.integerInputCharacters.MinValue = 0;
            this.integerInputCharacters.MaxValue = 100;
            this.integerInputCharacters.Name = "integerInputCharacters";
            this.integerInputCharacters.Size = new Size(120, 20);
            this.buttonOk.Location = new System.Drawing.Point(225, 78);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(85, 26);
            this.buttonOk.Text = "Ok";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.buttonCancelate.Location = new System.Drawing.Point(134, 78);
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.Size = new Size(85, 26);
            this.buttonCancelate.Text = "Cancel";
            this.buttonCancelate.Click += new EventHandler(this.buttonCancelate_Click);
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancelate;
            this.ClientSize = new Size(322, 116);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxColumn);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.integerInputCharacters);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CutInformationImport";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Cut information";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
