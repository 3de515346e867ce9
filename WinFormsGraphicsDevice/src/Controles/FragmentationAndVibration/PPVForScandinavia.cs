using System;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Controles.FragmentationAndVibration
{
    /// <summary>
    /// The Scandinavian PPV limit inputs of a structure: the construction factor Fk and the
    /// ground class (1 soft clay, 2 resilient clay, 3 compact sand, 4 solid bedrock), written
    /// back to addStructureToMap's fk and v1.
    /// </summary>
    public class PPVForScandinavia : Form
    {
        private addStructureToMap addStructureToMap;
        private NumericUpDown numericFk;
        private ComboBox comboBoxGround;
        private Button buttonOk;

        public PPVForScandinavia(addStructureToMap addStructureToMap, Main Main)
        {
            this.addStructureToMap = addStructureToMap;
            InitializeComponent();
            numericFk.Value = Math.Max(numericFk.Minimum, Math.Min(numericFk.Maximum, (decimal)addStructureToMap.fk));
            comboBoxGround.SelectedIndex = addStructureToMap.v1 >= 1 && addStructureToMap.v1 <= 4 ? addStructureToMap.v1 - 1 : 0;
        }

        private void InitializeComponent()
        {
            Label labelFk = new Label { Left = 12, Top = 15, AutoSize = true, Text = "Fk:" };
            numericFk = new NumericUpDown { Left = 90, Top = 12, Width = 80, DecimalPlaces = 2, Minimum = 0, Maximum = 10, Increment = 0.05m };
            Label labelGround = new Label { Left = 12, Top = 43, AutoSize = true, Text = "Ground:" };
            comboBoxGround = new ComboBox { Left = 90, Top = 40, Width = 140, DropDownStyle = ComboBoxStyle.DropDownList };
            comboBoxGround.Items.AddRange(new object[] { "Soft clay", "Resilient clay", "Compact sand", "Solid bedrock" });
            buttonOk = new Button { Left = 170, Top = 70, Width = 60, Text = "OK" };
            buttonOk.Click += buttonOk_Click;
            Controls.AddRange(new Control[] { labelFk, numericFk, labelGround, comboBoxGround, buttonOk });
            AcceptButton = buttonOk;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(242, 104);
            Text = "PPV (Scandinavia)";
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            addStructureToMap.fk = (double)numericFk.Value;
            addStructureToMap.v1 = comboBoxGround.SelectedIndex + 1;
            addStructureToMap.updateLinkLabel();
            Close();
        }
    }
}
