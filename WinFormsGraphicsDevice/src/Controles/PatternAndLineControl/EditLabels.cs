using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Controles.Pattern;

namespace WinFormsGraphicsDevice.Controles.PatternAndLineControl
{
    /// <summary>
    /// Hole labels. Opened from the Main window (EditLabel tool), each hole clicked or swept over
    /// gets the prefix and the next number (A1, A2, ...). Opened from Pattern or FromBack, it
    /// edits one line per row (row, prefix, first number) and hands the grid back to the pattern
    /// through fillDatagridLabel.
    /// </summary>
    public class EditLabels : Form
    {
        private Main Main;
        private Action<DataGridView> fillDatagridLabel;

        /// <summary>
        /// The last hole labelled while the mouse button is held; the Main window draws a line
        /// from it to the mouse and clears it when the button is released.
        /// </summary>
        public Borehole LastHole;

        private TextBox textBoxPrefix;
        private NumericUpDown numericNext;
        private DataGridView dataGridViewLabel;
        private Button buttonOk;

        public EditLabels(Main Main)
        {
            this.Main = Main;
            InitializeTool();
        }

        public EditLabels(Pattern.Pattern pattern, Main Main, List<patternLabelAux> patternLabelAux) : this(pattern.fillDatagridLabel, Main, patternLabelAux) { }

        public EditLabels(Pattern.Pattern pattern, Main Main, int rows) : this(pattern.fillDatagridLabel, Main, newRows(rows)) { }

        public EditLabels(FromBack fromBack, Main Main, List<patternLabelAux> patternLabelAux) : this(fromBack.fillDatagridLabel, Main, patternLabelAux) { }

        public EditLabels(FromBack fromBack, Main Main, int rows) : this(fromBack.fillDatagridLabel, Main, newRows(rows)) { }

        private EditLabels(Action<DataGridView> fillDatagridLabel, Main Main, List<patternLabelAux> patternLabelAux)
        {
            this.Main = Main;
            this.fillDatagridLabel = fillDatagridLabel;
            InitializeRows();
            for (int i = 0; i < patternLabelAux.Count; i++)
            {
                dataGridViewLabel.Rows.Add(i + 1, patternLabelAux[i].Row, patternLabelAux[i].holeLabels.Count > 0 ? patternLabelAux[i].holeLabels[0] : 1);
            }
        }

        /// <summary>
        /// Rows A, B, C... each starting at 1.
        /// </summary>
        private static List<patternLabelAux> newRows(int rows)
        {
            List<patternLabelAux> list = new List<patternLabelAux>();
            for (int i = 0; i < rows; i++)
            {
                list.Add(new patternLabelAux { Row = i < 26 ? ((char)('A' + i)).ToString() : (i + 1).ToString(), holeLabels = new List<int> { 1 } });
            }
            return list;
        }

        private void InitializeTool()
        {
            Label labelPrefix = new Label { Left = 12, Top = 15, AutoSize = true, Text = "Prefix:" };
            textBoxPrefix = new TextBox { Left = 90, Top = 12, Width = 80 };
            Label labelNext = new Label { Left = 12, Top = 43, AutoSize = true, Text = "Next number:" };
            numericNext = new NumericUpDown { Left = 90, Top = 40, Width = 80, Minimum = 0, Maximum = 1000000, Value = 1 };
            Controls.AddRange(new Control[] { labelPrefix, textBoxPrefix, labelNext, numericNext });
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(184, 72);
            // Built in the Main constructor, before the configuration exists: no translation here.
            Text = "Edit labels";
            FormClosed += (s, e) =>
            {
                if (Main.getConfiguration().getStatus() == Configuration.StatusTerrain.EditLabel)
                    Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FreeCam);
            };
        }

        private void InitializeRows()
        {
            dataGridViewLabel = new DataGridView { Left = 12, Top = 12, Width = 260, Height = 200, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false };
            dataGridViewLabel.Columns.Add("Nr", "#");
            dataGridViewLabel.Columns.Add("Row", Translation.getTranslation("Row", Main));
            dataGridViewLabel.Columns.Add("Start", Translation.getTranslation("First number", Main));
            dataGridViewLabel.Columns[0].ReadOnly = true;
            buttonOk = new Button { Left = 212, Top = 220, Width = 60, Text = "OK" };
            buttonOk.Click += buttonOk_Click;
            Controls.AddRange(new Control[] { dataGridViewLabel, buttonOk });
            AcceptButton = buttonOk;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(284, 252);
            Text = Translation.getTranslation("Edit labels", Main);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            dataGridViewLabel.EndEdit();
            fillDatagridLabel(dataGridViewLabel);
            Close();
        }

        /// <summary>
        /// Labels a hole with the prefix and the next number, once per hole while the mouse button
        /// stays down.
        /// </summary>
        public void addLabel2Hole(Borehole hole)
        {
            if (hole == LastHole)
                return;
            hole.Label = textBoxPrefix.Text + numericNext.Value;
            if (numericNext.Value < numericNext.Maximum)
                numericNext.Value++;
            LastHole = hole;
        }
    }
}
