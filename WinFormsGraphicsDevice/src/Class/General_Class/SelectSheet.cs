/*
 * Lets the user pick one sheet name from a list. The constructor clears the shared selectedSheet
 * field and fills the list with the names. The OK button, the Enter key and a double-click on the
 * list all run one handler, which copies the selected name back and then closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Class.General_Class
{
    /// <summary>
    /// Asks which worksheet of a workbook to read. OK writes the chosen name into
    /// FileOperations.selectedSheet; closing without OK leaves it empty, which the reader takes
    /// as cancel.
    /// </summary>
    public class SelectSheet : Form
    {
        private readonly FileOperations fileOperations;
        private readonly ListBox listBoxSheets = new ListBox();
        private readonly Button buttonOk = new Button { Text = "OK" };

        public SelectSheet(FileOperations fileOperations, List<string> sheets)
        {
            this.fileOperations = fileOperations;
            // Cleared here so that a name left over from an earlier pick cannot be read as this
            // dialog's answer. Only buttonOk_Click sets it again.
            fileOperations.selectedSheet = "";
            Text = "Select sheet";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(260, 230);
            listBoxSheets.SetBounds(10, 10, 240, 170);
            listBoxSheets.Items.AddRange(sheets.ToArray());
            // Selecting the first sheet in advance lets Enter or OK accept at once. With no sheets
            // nothing is selected, and OK then does nothing.
            if (sheets.Count > 0) listBoxSheets.SelectedIndex = 0;
            listBoxSheets.DoubleClick += buttonOk_Click;
            buttonOk.SetBounds(175, 192, 75, 26);
            buttonOk.Click += buttonOk_Click;
            AcceptButton = buttonOk;
            Controls.Add(listBoxSheets);
            Controls.Add(buttonOk);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // With nothing selected (an empty list), the dialog stays open and selectedSheet stays
            // empty.
            if (listBoxSheets.SelectedItem == null) return;
            fileOperations.selectedSheet = listBoxSheets.SelectedItem.ToString();
            Close();
        }
    }
}
