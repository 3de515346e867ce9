/*
 * Shows a small form that rates a rock and recomputes the Kuz-Ram rock factor A each time any
 * input changes. Every combo box and numeric field triggers update, which passes the current
 * selections through result to the static rockFactor and prints the value. OK computes the factor
 * once more and hands it to the addGeomechanic form when one was given, or else to the Main
 * window, and then closes.
 */
using System;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Controles.Add_Products_and_Geomechanic;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// Finds the rock factor A of the Kuz-Ram fragmentation model from a description of the rock
    /// (Cunningham 1987): A = 0.06 (RMD + JF + RDI + HF), with RMD the rock mass description
    /// (powdery 10, massive 50, or JF when vertically jointed), JF the joint spacing plus the
    /// joint angle ratings, RDI = 25 SG - 50 and HF = E/3 for E below 50 GPa, else UCS/5. The
    /// result goes to the rock being added (addGeomechanic) or to the Main window's rock factor.
    /// </summary>
    public class GeomechanicalClassification : Form
    {
        private Main Main;
        private addGeomechanic addGeomechanic;
        private ComboBox comboBoxMass;
        private ComboBox comboBoxSpacing;
        private ComboBox comboBoxAngle;
        private NumericUpDown numericDensity;
        private NumericUpDown numericYoung;
        private NumericUpDown numericUcs;
        private Label labelResult;
        private Button buttonOk;

        public GeomechanicalClassification(Main Main, addGeomechanic addGeomechanic)
        {
            this.Main = Main;
            this.addGeomechanic = addGeomechanic;
            InitializeComponent();
            // Setting each index fires update before the next combo box has a selection. update
            // returns early until all three are set, and the explicit call below prints the first
            // value.
            comboBoxMass.SelectedIndex = 1;
            comboBoxSpacing.SelectedIndex = 1;
            comboBoxAngle.SelectedIndex = 1;
            update(null, null);
        }

        private void InitializeComponent()
        {
            int y = 12;
            Label add(string text) { Label l = new Label { Left = 12, Top = y + 3, AutoSize = true, Text = text }; Controls.Add(l); return l; }
            add("Rock mass:");
            comboBoxMass = new ComboBox { Left = 170, Top = y, Width = 180, DropDownStyle = ComboBoxStyle.DropDownList };
            comboBoxMass.Items.AddRange(new object[] { "Powdery / friable", "Vertically jointed", "Massive" });
            y += 28; add("Joint spacing:");
            comboBoxSpacing = new ComboBox { Left = 170, Top = y, Width = 180, DropDownStyle = ComboBoxStyle.DropDownList };
            comboBoxSpacing.Items.AddRange(new object[] { "Close (< 0.1 m)", "Intermediate (0.1 m to oversize)", "Wide (> oversize)" });
            y += 28; add("Joint plane angle:");
            comboBoxAngle = new ComboBox { Left = 170, Top = y, Width = 180, DropDownStyle = ComboBoxStyle.DropDownList };
            comboBoxAngle.Items.AddRange(new object[] { "Dip out of face", "Strike normal to face", "Dip into face" });
            y += 28; add("Density (t/m3):");
            numericDensity = new NumericUpDown { Left = 170, Top = y, Width = 100, DecimalPlaces = 2, Minimum = 0, Maximum = 10, Value = 2.6m, Increment = 0.1m };
            y += 28; add("Young's modulus (GPa):");
            numericYoung = new NumericUpDown { Left = 170, Top = y, Width = 100, DecimalPlaces = 1, Minimum = 0, Maximum = 500, Value = 40 };
            y += 28; add("UCS (MPa):");
            numericUcs = new NumericUpDown { Left = 170, Top = y, Width = 100, DecimalPlaces = 1, Minimum = 0, Maximum = 1000, Value = 100 };
            y += 32;
            labelResult = new Label { Left = 12, Top = y + 3, AutoSize = true };
            buttonOk = new Button { Left = 280, Top = y, Width = 70, Text = "OK" };
            foreach (ComboBox c in new[] { comboBoxMass, comboBoxSpacing, comboBoxAngle })
                c.SelectedIndexChanged += update;
            foreach (NumericUpDown n in new[] { numericDensity, numericYoung, numericUcs })
                n.ValueChanged += update;
            buttonOk.Click += buttonOk_Click;
            Controls.AddRange(new Control[] { comboBoxMass, comboBoxSpacing, comboBoxAngle, numericDensity, numericYoung, numericUcs, labelResult, buttonOk });
            AcceptButton = buttonOk;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(362, y + 36);
            Text = "Rock factor";
        }

        /// <summary>
        /// Cunningham's rock factor. massIndex: 0 powdery, 1 vertically jointed, 2 massive;
        /// spacingIndex: 0 close, 1 intermediate, 2 wide; angleIndex: 0 dip out of face, 1 strike
        /// normal to face, 2 dip into face.
        /// </summary>
        public static double rockFactor(int massIndex, int spacingIndex, int angleIndex, double density, double young, double ucs)
        {
            // The indices select ratings from fixed tables, so an index outside 0 to 2 throws.
            // With the form's defaults (1, 1, 1, density 2.6, E 40, UCS 100): JF = 20 + 30 = 50,
            // RMD = JF = 50, RDI = 15 and HF = 13.33, giving A = 0.06 × 128.33 ≈ 7.70.
            double jf = new[] { 10, 20, 50 }[spacingIndex] + new[] { 20, 30, 40 }[angleIndex];
            double rmd = massIndex == 0 ? 10 : massIndex == 2 ? 50 : jf;
            double rdi = 25 * density - 50;
            // At exactly 50 GPa the UCS branch is taken, so a UCS of 100 MPa gives HF = 20.
            double hf = young < 50 ? young / 3 : ucs / 5;
            return 0.06 * (rmd + jf + rdi + hf);
        }

        private double result()
        {
            return rockFactor(comboBoxMass.SelectedIndex, comboBoxSpacing.SelectedIndex, comboBoxAngle.SelectedIndex, (double)numericDensity.Value, (double)numericYoung.Value, (double)numericUcs.Value);
        }

        private void update(object sender, EventArgs e)
        {
            // An index of -1 means no selection yet, which the table lookups in rockFactor could
            // not handle.
            if (comboBoxMass.SelectedIndex < 0 || comboBoxSpacing.SelectedIndex < 0 || comboBoxAngle.SelectedIndex < 0)
                return;
            labelResult.Text = string.Format("Rock factor A = {0:0.00}", result());
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // addGeomechanic takes precedence; Main receives the value only when no addGeomechanic
            // was passed.
            if (addGeomechanic != null)
                addGeomechanic.rockFactor(result());
            else
                Main.updateRockFactor(result());
            Close();
        }
    }
}
