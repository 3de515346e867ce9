/*
 * Builds a small sheet picker in code: a list box filled with the sheet names and an OK button. OK
 * and a double-click on a name both write the chosen name into Main.selectedSheet and close the
 * form with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WaveAnalysis
{
    /// <summary>
    /// Lists a workbook's sheets; the one chosen with OK goes to Main.selectedSheet. Closing without a
    /// choice leaves it "", which Import_Data reads as no sheet.
    /// </summary>
    public class SelectSheet : Form
    {
        private readonly Main Main;
        private readonly ListBox listBoxSheets = new ListBox();
        private readonly Button buttonOk = new Button();

        public SelectSheet(List<string> sheets, Main Main)
        {
            this.Main = Main;
            // The reset comes before the form is shown, so a choice from an earlier dialog can't
            // carry over.
            Main.selectedSheet = "";
            Text = "Select sheet";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(260, 240);
            listBoxSheets.SetBounds(10, 10, 240, 180);
            listBoxSheets.Items.AddRange(sheets.ToArray());
            // The first sheet is preselected, so OK or Enter picks it at once. An empty list
            // leaves nothing selected.
            if (sheets.Count > 0) listBoxSheets.SelectedIndex = 0;
            // A double-click uses the same handler as OK.
            listBoxSheets.DoubleClick += buttonOk_Click;
            buttonOk.SetBounds(170, 200, 80, 30);
            buttonOk.Text = "OK";
            buttonOk.Click += buttonOk_Click;
            Controls.Add(listBoxSheets);
            Controls.Add(buttonOk);
            AcceptButton = buttonOk;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // With nothing selected, the form stays open and the value stays "".
            if (listBoxSheets.SelectedItem == null) return;
            Main.selectedSheet = listBoxSheets.SelectedItem.ToString();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
