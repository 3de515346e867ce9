/*
 * Asks whether seismograph records go to the cloud project and leaves the answer on Main. The
 * constructor sets the answer to 0 first, so Cancel, Escape or the window's close button all leave
 * 0, and only OK writes 1 while the single radio button is checked, as it is at the start.
 */
using System;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// Asks which data goes to the cloud project; the answer is left in
    /// Main.UploadInformationChoose (0 nothing, 1 seismograph records).
    /// </summary>
    public class chooseInfoToBeUploadToServer : Form
    {
        private Main Main;
        private RadioButton radioSeismograph;
        private Button buttonOk;
        private Button buttonCancel;

        public chooseInfoToBeUploadToServer(Main Main)
        {
            this.Main = Main;
            // Reset before the dialog shows, so a value left by an earlier upload cannot survive a
            // Cancel.
            Main.UploadInformationChoose = 0;
            radioSeismograph = new RadioButton { Left = 12, Top = 12, AutoSize = true, Text = "Seismograph records", Checked = true };
            buttonOk = new Button { Left = 90, Top = 44, Width = 70, Text = "OK" };
            buttonCancel = new Button { Left = 166, Top = 44, Width = 70, Text = "Cancel" };
            // Writes 1 only while the radio button is checked, otherwise 0, and closes.
            buttonOk.Click += (s, e) => { Main.UploadInformationChoose = radioSeismograph.Checked ? 1 : 0; Close(); };
            buttonCancel.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { radioSeismograph, buttonOk, buttonCancel });
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(248, 78);
            Text = "Upload";
        }
    }
}
