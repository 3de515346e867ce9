/*
 * Assigns a programming unit's serial number to one entry of the caller's list and asks the owner
 * to refresh its grid for that entry. The combo lists each entry's Path in list order, so the
 * selected index addresses the same entry in auxToAssociateSerial.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// Opened when ExportToBlastMachine reads a programming unit whose serial no path holds yet:
    /// the path chosen gets that serial and the owner's grid is refreshed.
    /// </summary>
    public class ExportToBlastMachineAux : Form
    {
        /// <summary>
        /// This is the caller's own list rather than a copy, so setting SN here changes the entry
        /// the owner holds.
        /// </summary>
        private List<auxToAssociateSerial> auxToAssociateSerial;
        private ExportToBlastMachine exportToBlastMachine;
        private int serial;
        private Label label1;
        private ComboBox comboBoxPath;
        private Button buttonOk;

        public ExportToBlastMachineAux(List<auxToAssociateSerial> auxToAssociateSerial, ExportToBlastMachine exportToBlastMachine, int serial)
        {
            this.auxToAssociateSerial = auxToAssociateSerial;
            this.exportToBlastMachine = exportToBlastMachine;
            this.serial = serial;
            InitializeComponent();
            label1.Text = "Associate unit " + serial + " to path:";
            comboBoxPath.Items.AddRange(auxToAssociateSerial.Select(x => x.Path).ToArray());
            if (comboBoxPath.Items.Count > 0)
                comboBoxPath.SelectedIndex = 0;
        }

        private void InitializeComponent()
        {
            label1 = new Label { Left = 12, Top = 12, AutoSize = true };
            comboBoxPath = new ComboBox { Left = 12, Top = 36, Width = 150, DropDownStyle = ComboBoxStyle.DropDownList };
            buttonOk = new Button { Left = 172, Top = 35, Width = 60, Text = "OK" };
            buttonOk.Click += buttonOk_Click;
            Controls.AddRange(new Control[] { label1, comboBoxPath, buttonOk });
            AcceptButton = buttonOk;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(244, 70);
            Text = "Programming unit";
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            int index = comboBoxPath.SelectedIndex;
            // SelectedIndex is -1 when the list is empty; OK then closes without assigning
            // anything.
            if (index >= 0)
            {
                auxToAssociateSerial[index].SN = serial;
                // The owner gets the same list and the index of the entry that has just changed.
                exportToBlastMachine.updateDataGrid(auxToAssociateSerial, index);
            }
            Close();
        }
    }
}
