/*
 * Picks the Boretrak instrument and the data source, then opens the matching window and closes
 * itself. The constructor checks cable and device so each group always has a selection. On Ok, a
 * device source opens ConnectFromDevice for either instrument. A file source opens BoretrackCable
 * for the cable and BoretrackForm for the bar. Cancel, or the Esc key through CancelButton, just
 * closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Controles.Boretrack
{
    /// <summary>
    /// Chooses where the deviation comes from: the Boretrak cable or the MDL bar (probe and CDU),
    /// read from the device over a serial port (ConnectFromDevice) or from files (BoretrackCable,
    /// BoretrackForm).
    /// </summary>
    public class SelectTypeBoretrak : Form
    {
        private Main Main;
        private RadioButton radioButtonCable;
        private RadioButton radioButtonBar;
        private RadioButton radioButtonDevice;
        private RadioButton radioButtonFile;
        private GroupBox groupBoxInstrument;
        private GroupBox groupBoxSource;
        private Button buttonOk;
        private Button buttonCancelate;

        public SelectTypeBoretrak(Main Main)
        {
            this.Main = Main;
            InitializeComponent();
            radioButtonCable.Checked = true;
            radioButtonDevice.Checked = true;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            Form next;
            if (radioButtonDevice.Checked)
            {
                // 1 the cable, 2 the bar
                next = new ConnectFromDevice(Main, radioButtonCable.Checked ? 1 : 2);
            }
            else if (radioButtonCable.Checked)
            {
                // The instance is stored on Main so other windows can reach it;
                // boretrackSelectionArrow falls back to Main.BoretrackCable when it is given no
                // cable view.
                Main.BoretrackCable = new BoretrackCable(Main);
                next = Main.BoretrackCable;
            }
            else
            {
                next = new BoretrackForm(Main);
            }
            // Owner is set before the next window is shown modeless, so it stays above Main after
            // this dialog has closed.
            next.Owner = Main;
            Close();
            next.Show();
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.groupBoxInstrument = new GroupBox();
            this.groupBoxSource = new GroupBox();
            this.radioButtonCable = new RadioButton();
            this.radioButtonBar = new RadioButton();
            this.radioButtonDevice = new RadioButton();
            this.radioButtonFile = new RadioButton();
            this.buttonOk = new Button();
            this.buttonCancelate = new Button();
            this.groupBoxInstrument.SuspendLayout();
            this.groupBoxSource.SuspendLayout();
            this.SuspendLayout();
            this.radioButtonCable.AutoSize = true;
            this.radioButtonCable.Location = new System.Drawing.Point(12, 20);
            this.radioButtonCable.Name = "radioButtonCable";
            this.radioButtonCable.Text = "Boretrak cable";
            this.radioButtonBar.AutoSize = true;
            this.radioButtonBar.Location = new System.Drawing.Point(12, 43);
            this.radioButtonBar.Name = "radioButtonBar";
            this.radioButtonBar.Text = "Boretrak bar (probe and CDU)";
            this.groupBoxInstrument.Controls.Add(this.radioButtonCable);
            this.groupBoxInstrument.Controls.Add(this.radioButtonBar);
            this.groupBoxInstrument.Location = new System.Drawing.Point(12, 12);
            this.groupBoxInstrument.Name = "groupBoxInstrument";
            this.groupBoxInstrument.Size = new Size(260, 72);
            this.groupBoxInstrument.Text = "Instrument";
            this.radioButtonDevice.AutoSize = true;
            this.radioButtonDevice.Location = new System.Drawing.Point(12, 20);
            this.radioButtonDevice.Name = "radioButtonDevice";
            this.radioButtonDevice.Text = "Read from the device (serial port)";
            this.radioButtonFile.AutoSize = true;
            this.radioButtonFile.Location = new System.Drawing.Point(12, 43);
            this.radioButtonFile.Name = "radioButtonFile";
            this.radioButtonFile.Text = "Read from files";
            this.groupBoxSource.Controls.Add(this.radioButtonDevice);
            this.groupBoxSource.Controls.Add(this.radioButtonFile);
            this.groupBoxSource.Location = new System.Drawing.Point(12, 90);
            this.groupBoxSource.Name = "groupBoxSource";
            this.groupBoxSource.Size = new Size(260, 72);
            this.groupBoxSource.Text = "Source";
            this.buttonOk.Location = new System.Drawing.Point(187, 172);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(85, 26);
            this.buttonOk.Text = "Ok";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.buttonCancelate.Location = new System.Drawing.Point(96, 172);
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.Size = new Size(85, 26);
            this.buttonCancelate.Text = "Cancel";
            this.buttonCancelate.Click += new EventHandler(this.buttonCancelate_Click);
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancelate;
            this.ClientSize = new Size(284, 210);
            this.Controls.Add(this.groupBoxInstrument);
            this.Controls.Add(this.groupBoxSource);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectTypeBoretrak";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Boretrak";
            this.groupBoxInstrument.ResumeLayout(false);
            this.groupBoxInstrument.PerformLayout();
            this.groupBoxSource.ResumeLayout(false);
            this.groupBoxSource.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
