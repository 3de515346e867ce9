/*
 * Lists the path labels of Main.EditPath's connections and, on OK, writes the chosen label into
 * the owner's availablePath. The title and the label text are translated through Main.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// Asks which path of the design the programming unit or blast-plan file belongs to. The
    /// chosen label is left in CompareElectronicData.availablePath; closing without a choice
    /// leaves it as it was.
    /// </summary>
    public class CompareElectronicSelectPath : Form
    {
        private CompareElectronicData compareElectronicData;
        private ComboBox comboBoxPath;
        private Button buttonOk;
        private Label label1;

        public CompareElectronicSelectPath(CompareElectronicData compareElectronicData, Main Main)
        {
            this.compareElectronicData = compareElectronicData;
            InitializeComponent();
            Text = Class.General_Class.Translation.getTranslation("Select path", Main);
            label1.Text = Class.General_Class.Translation.getTranslation("Path", Main) + ":";
            // Connections that share a path give duplicate labels. Distinct keeps one of each and
            // OrderBy sorts them, so the labels B, A, B become A, B.
            comboBoxPath.Items.AddRange(Main.EditPath.Connections.Select(x => x.PathLabel).Distinct().OrderBy(x => x).ToArray());
            if (comboBoxPath.Items.Count > 0)
                comboBoxPath.SelectedIndex = 0;
        }

        private void InitializeComponent()
        {
            label1 = new Label { Left = 12, Top = 15, AutoSize = true };
            comboBoxPath = new ComboBox { Left = 60, Top = 12, Width = 120, DropDownStyle = ComboBoxStyle.DropDownList };
            buttonOk = new Button { Left = 190, Top = 11, Width = 60, Text = "OK" };
            buttonOk.Click += buttonOk_Click;
            Controls.AddRange(new Control[] { label1, comboBoxPath, buttonOk });
            AcceptButton = buttonOk;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(262, 46);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // With no connections the list is empty and nothing is selected. OK then closes
            // without changing availablePath.
            if (comboBoxPath.SelectedItem != null)
                compareElectronicData.availablePath = comboBoxPath.SelectedItem.ToString();
            Close();
        }
    }
}
