using System;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// Saves BoreholeInfo's current geometry (drill, stemming, subdrilling, burden, tolerance,
    /// view) as a named setup: one "boreholeInfoConfig" row holding the name and the values
    /// separated by ';', in the order BoreholeInfo reads them back. A setup of the same name is
    /// replaced.
    /// </summary>
    public class BoreholeInfoAddConfiguration : Form
    {
        private BoreholeInfo boreholeInfo;
        private TextBox textBoxName;
        private Button buttonOk;

        public BoreholeInfoAddConfiguration(BoreholeInfo boreholeInfo)
        {
            this.boreholeInfo = boreholeInfo;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            Label label1 = new Label { Left = 12, Top = 12, AutoSize = true, Text = "Setup name:" };
            textBoxName = new TextBox { Left = 12, Top = 34, Width = 180 };
            buttonOk = new Button { Left = 200, Top = 33, Width = 60, Text = "OK" };
            buttonOk.Click += buttonOk_Click;
            Controls.AddRange(new Control[] { label1, textBoxName, buttonOk });
            AcceptButton = buttonOk;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(272, 68);
            Text = "New setup";
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // ';' separates the fields of the stored setup, so it cannot be part of the name.
            string name = textBoxName.Text.Replace(";", "").Trim();
            if (name == "")
                return;
            // addNewConfiguration removes an earlier setup of this name and lists the name; the
            // new row is written after it so that it is the one kept.
            boreholeInfo.addNewConfiguration(name);
            DatabaseUpdate.updateConfigurationWithoutReplace("boreholeInfoConfig", 0, name + ";" + string.Join(";", boreholeInfo.getActualConfiguration()), 0);
            Close();
        }
    }
}
