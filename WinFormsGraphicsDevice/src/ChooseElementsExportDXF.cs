/*
 * Stacks seven check boxes through addCheckBox, with collar, theoretical hole and number checked
 * by default. Export passes their states in a fixed order to FileOperations.ExportToDXF. It shows
 * any non-empty message it returns as a three-second toast, then closes either way. Cancel only
 * closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice
{
    /// <summary>
    /// Chooses which parts of the holes go to the DXF file (collars, theoretical and real holes,
    /// numbers, lengths, labels, collars as circles) and exports them with
    /// FileOperations.ExportToDXF, showing the message it returns.
    /// </summary>
    public class ChooseElementsExportDXF : Form
    {
        private readonly Main Main;

        private CheckBox checkBoxCollar;
        private CheckBox checkBoxTheoretical;
        private CheckBox checkBoxReal;
        private CheckBox checkBoxNumber;
        private CheckBox checkBoxLength;
        private CheckBox checkBoxLabel;
        private CheckBox checkBoxCircleForHole;
        private Button buttonExport;
        private Button buttonCancel;

        public ChooseElementsExportDXF(Main Main)
        {
            this.Main = Main;
            this.SuspendLayout();
            this.checkBoxCollar = addCheckBox("Collar", 0, true);
            this.checkBoxTheoretical = addCheckBox("Theoretical hole", 1, true);
            this.checkBoxReal = addCheckBox("Real hole", 2, false);
            this.checkBoxNumber = addCheckBox("Number", 3, true);
            this.checkBoxLength = addCheckBox("Length", 4, false);
            this.checkBoxLabel = addCheckBox("Label", 5, false);
            this.checkBoxCircleForHole = addCheckBox("Circle for the collar", 6, false);
            this.buttonExport = new Button { Text = "Export", Location = new Point(60, 230) };
            this.buttonExport.Click += new EventHandler(this.buttonExport_Click);
            this.buttonCancel = new Button { Text = "Cancel", Location = new Point(145, 230) };
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.buttonCancel);
            this.ClientSize = new Size(235, 265);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Export to DXF";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Each row sits 30 pixels below the one before, starting at y = 12. Row 6 lands at y = 192
        /// and ends at 214, above the buttons at 230.
        /// </summary>
        private CheckBox addCheckBox(string text, int row, bool check)
        {
            CheckBox checkBox = new CheckBox { Text = text, Checked = check, Location = new Point(12, 12 + 30 * row), Size = new Size(210, 22) };
            this.Controls.Add(checkBox);
            return checkBox;
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            // All seven arguments are bool, so their order has to match ExportToDXF's parameters.
            // Swapping two of them still compiles.
            string message = FileOperations.ExportToDXF(Main, checkBoxCollar.Checked, checkBoxTheoretical.Checked, checkBoxReal.Checked,
                checkBoxNumber.Checked, checkBoxLength.Checked, checkBoxLabel.Checked, checkBoxCircleForHole.Checked);
            // A null or empty message means no toast.
            if (!string.IsNullOrEmpty(message))
                ToastNotification.Show(Main, message, null, 3000, eToastGlowColor.Blue);
            // The form closes after the export whether or not a message came back.
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
