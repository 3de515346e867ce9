/*
 * Prefills the box with the zone's current blast name. OK writes the text back untrimmed, an empty
 * name included, and Cancel or Escape sets the cancel flag; closing with the window's close button
 * changes neither.
 */
using System;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// Asks the blast name written into the exclusion-zone file. OK leaves it in
    /// SafetyZone.blastName; Cancel sets SafetyZone.cancel so the export stops.
    /// </summary>
    public class sagetyZoneBlastName : Form
    {
        private SafetyZone safetyZone;
        private Label label1;
        private TextBox textBoxName;
        private Button buttonOk;
        private Button buttonCancel;

        public sagetyZoneBlastName(SafetyZone safetyZone)
        {
            this.safetyZone = safetyZone;
            // The controls must exist before the saved name is put into the text box.
            InitializeComponent();
            textBoxName.Text = safetyZone.blastName;
        }

        private void InitializeComponent()
        {
            label1 = new Label { Left = 12, Top = 12, AutoSize = true, Text = "Blast name:" };
            textBoxName = new TextBox { Left = 12, Top = 34, Width = 220 };
            buttonOk = new Button { Left = 102, Top = 64, Width = 60, Text = "OK" };
            buttonCancel = new Button { Left = 172, Top = 64, Width = 60, Text = "Cancel" };
            buttonOk.Click += buttonOk_Click;
            buttonCancel.Click += buttonCancel_Click;
            Controls.AddRange(new Control[] { label1, textBoxName, buttonOk, buttonCancel });
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(244, 98);
            Text = "Blast name";
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            safetyZone.blastName = textBoxName.Text;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            safetyZone.cancel = true;
            Close();
        }
    }
}
