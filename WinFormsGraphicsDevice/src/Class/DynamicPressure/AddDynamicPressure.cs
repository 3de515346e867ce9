/*
 * A modal dialog that gathers one dynamic-pressure preset. The constructor loads drillers and
 * lithologies from the database and filters the explosives, then fills one combo box from each
 * list. The Add click checks the inputs and builds a DynamicPressure from the chosen list entries.
 * It passes the preset to DynamicPressureClass.AddDynamicPressure, refreshes the Main grid, and
 * only then closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.DynamicPressure;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;

namespace WinFormsGraphicsDevice.Controles.Add_Products_and_Geomechanic
{
    /// <summary>
    /// Adds one dynamic-pressure preset (name, hole and explosive length, distance, driller,
    /// explosive, lithology) to the presets kept under "dynamicPressure", the same way
    /// ImportDynamicPressure adds each imported row, and refreshes the Main grid.
    /// </summary>
    public class AddDynamicPressure : Form
    {
        private readonly TextBox textBoxName = new TextBox();
        /// <summary>
        /// NumericUpDown's Minimum defaults to 0, so lengths and distance take values from 0 to
        /// 10000 with two decimals.
        /// </summary>
        private readonly NumericUpDown numericHoleLength = new NumericUpDown { DecimalPlaces = 2, Maximum = 10000, Value = 10 };
        private readonly NumericUpDown numericExplosiveLength = new NumericUpDown { DecimalPlaces = 2, Maximum = 10000, Value = 1 };
        private readonly NumericUpDown numericDistance = new NumericUpDown { DecimalPlaces = 2, Maximum = 10000, Value = 10 };
        private readonly ComboBox comboBoxDriller = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox comboBoxExplosive = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox comboBoxLithology = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly Button buttonOk = new Button { Text = "Add" };
        private readonly Button buttonCancel = new Button { Text = "Cancel" };
        /// <summary>
        /// The combo boxes are filled from these lists in the same order, so a combo box's
        /// SelectedIndex picks the matching object here. Reordering or filtering a list after
        /// filling would break that match.
        /// </summary>
        private readonly List<Drilling> drillings;
        private readonly List<Explosives> explosives;
        private readonly List<RockProperties> lithologies;

        public AddDynamicPressure()
        {
            Main Main = Main.GetInstance();
            drillings = DatabaseExtraction.getDrillingFromDB(Main);
            // Boosters and the entry named "DECK" are not offered, as in ImportDynamicPressure.
            explosives = Main.AllExplosives.Where(x => x.TypeExplosive != Explosives.typeOfExplosive.booster && x.ExplosiveName != "DECK").ToList();
            lithologies = DatabaseExtraction.getRockProperties(Main).ToList();

            Text = "Add dynamic pressure";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(320, 255);
            int y = 10;
            // Rows start at y = 10 and step 28 pixels. After the seven rows y is 206, so the
            // buttons sit at 211 and end at 237, inside the 255-pixel client height.
            foreach (var (label, control) in new (string, Control)[] { ("Name", textBoxName), ("Hole length", numericHoleLength), ("Explosive length", numericExplosiveLength), ("Distance", numericDistance), ("Driller", comboBoxDriller), ("Explosive", comboBoxExplosive), ("Lithology", comboBoxLithology) })
            {
                Controls.Add(new Label { Text = label, Location = new Point(10, y + 3), AutoSize = true });
                control.SetBounds(120, y, 190, 22);
                Controls.Add(control);
                y += 28;
            }
            comboBoxDriller.Items.AddRange(drillings.Select(x => (object)x.Name).ToArray());
            comboBoxExplosive.Items.AddRange(explosives.Select(x => (object)x.ExplosiveName).ToArray());
            comboBoxLithology.Items.AddRange(lithologies.Select(x => (object)x.RockName).ToArray());
            buttonOk.SetBounds(155, y + 5, 75, 26);
            buttonCancel.SetBounds(235, y + 5, 75, 26);
            buttonOk.Click += buttonOk_Click;
            buttonCancel.Click += (s, e) => Close();
            // Enter runs buttonOk_Click and Escape clicks Cancel, which closes without adding.
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            Controls.Add(buttonOk);
            Controls.Add(buttonCancel);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // A name that is empty or only whitespace is refused, as is any combo box left at
            // SelectedIndex -1. On refusal the dialog stays open with its inputs intact.
            if (textBoxName.Text.Trim() == "" || comboBoxDriller.SelectedIndex < 0 || comboBoxExplosive.SelectedIndex < 0 || comboBoxLithology.SelectedIndex < 0)
            {
                MessageBox.Show("Fill in the name and choose a driller, an explosive and a lithology.");
                return;
            }
            // The trimmed name is stored, and the decimal control values are cast to double.
            DynamicPressureClass.AddDynamicPressure(new DynamicPressure
            {
                Name = textBoxName.Text.Trim(),
                HoleLenght = (double)numericHoleLength.Value,
                ExplosiveLenght = (double)numericExplosiveLength.Value,
                Distance = (double)numericDistance.Value,
                Driller = drillings[comboBoxDriller.SelectedIndex],
                Explosive = explosives[comboBoxExplosive.SelectedIndex],
                Lithology = lithologies[comboBoxLithology.SelectedIndex]
            });
            // The grid is remounted after the add so that it lists the new preset.
            Main.GetInstance().mountDynamicPressureDatagrid();
            Close();
        }
    }
}
