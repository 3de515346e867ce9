using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Controles.FragmentationAndVibration
{
    /// <summary>
    /// The allowed-charge levels drawn as contours on the vibration map: one configuration row
    /// "chargelimits" per level, the charge in kg in floatValue and the line colour in
    /// stringValue. With none saved the map uses 10, 50 and 100 kg, which the list starts from.
    /// </summary>
    public class EditChargeLimits : Form
    {
        private Main Main;
        private Attenuation attenuation;
        private DataGridView dataGridView;
        private Button buttonAdd;
        private Button buttonRemove;
        private Button buttonOk;

        public EditChargeLimits(Main Main, Attenuation attenuation)
        {
            this.Main = Main;
            this.attenuation = attenuation;
            InitializeComponent();
            List<DatabaseDefaultConfiguration> levels = DatabaseExtraction.getAllConfigurations().Where(x => x.configName == "chargelimits").ToList();
            if (levels.Count > 0)
                foreach (DatabaseDefaultConfiguration level in levels)
                    addRow(level.floatValue, generalFunctions.stringToColor(level.stringValue));
            else
            {
                addRow(10, Color.Blue);
                addRow(50, Color.Red);
                addRow(100, Color.Red);
            }
        }

        private void InitializeComponent()
        {
            dataGridView = new DataGridView { Left = 12, Top = 12, Width = 240, Height = 180, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false };
            dataGridView.Columns.Add("Charge", "Charge (kg)");
            dataGridView.Columns.Add("Color", "Color");
            dataGridView.Columns[1].ReadOnly = true;
            dataGridView.CellDoubleClick += dataGridView_CellDoubleClick;
            buttonAdd = new Button { Left = 12, Top = 200, Width = 70, Text = "Add" };
            buttonRemove = new Button { Left = 88, Top = 200, Width = 70, Text = "Remove" };
            buttonOk = new Button { Left = 182, Top = 200, Width = 70, Text = "OK" };
            buttonAdd.Click += (s, e) => addRow(100, Color.Red);
            buttonRemove.Click += (s, e) => { if (dataGridView.CurrentCell != null) dataGridView.Rows.RemoveAt(dataGridView.CurrentCell.RowIndex); };
            buttonOk.Click += buttonOk_Click;
            Controls.AddRange(new Control[] { dataGridView, buttonAdd, buttonRemove, buttonOk });
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(264, 234);
            Text = "Charge limits";
        }

        private void addRow(double charge, Color color)
        {
            int row = dataGridView.Rows.Add(charge, "");
            dataGridView[1, row].Style.BackColor = color;
        }

        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex != 1)
                return;
            using (ColorDialog colorDialog = new ColorDialog { Color = dataGridView[1, e.RowIndex].Style.BackColor })
            {
                if (colorDialog.ShowDialog(this) == DialogResult.OK)
                    dataGridView[1, e.RowIndex].Style.BackColor = colorDialog.Color;
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            dataGridView.EndEdit();
            DatabaseUpdate.deleteConfigurationByConfigName("chargelimits");
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                float charge = (float)Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(Convert.ToString(dataGridView[0, i].Value));
                DatabaseUpdate.updateConfigurationWithoutReplace("chargelimits", 0, generalFunctions.colorToString(dataGridView[1, i].Style.BackColor), charge);
            }
            attenuation.Map.chargeLimits();
            Close();
        }
    }
}
