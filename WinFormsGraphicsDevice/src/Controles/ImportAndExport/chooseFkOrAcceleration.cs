/*
 * Shows a modal question and writes the answer into the selectFkOrAcceleration object held by the
 * exportVibrationData instance passed in, which the caller reads after the dialog closes. The
 * constructor presets the answer to cancelate, so only Ok can replace it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Controles.ImportAndExport
{
    /// <summary>
    /// Asks, for a vibration row that holds both an acceleration/frequency pair and an Fk/V1
    /// pair, which one to import. The answer goes to exportVibrationData.selectFkOrAcceleration;
    /// "Apply to all rows" sets its repeat. Closing without choosing cancels the import.
    /// </summary>
    public class chooseFkOrAcceleration : Form
    {
        private exportVibrationData exportVibrationData;
        private Label labelMessage;
        private RadioButton radioButtonAcceleration;
        private RadioButton radioButtonFk;
        private CheckBox checkBoxRepeat;
        private Button buttonOk;
        private Button buttonCancelate;

        public chooseFkOrAcceleration(exportVibrationData exportVibrationData, int row)
        {
            this.exportVibrationData = exportVibrationData;
            InitializeComponent();
            labelMessage.Text = "Row " + row + " has acceleration and frequency, and also Fk and V1. Which ones do you want to import?";
            radioButtonAcceleration.Checked = true;
            // Preset before the form is shown so that closing with the window's own close box,
            // which runs neither handler, still leaves a cancel.
            exportVibrationData.selectFkOrAcceleration.Selected = selectFkOrAcceleration.selection.cancelate;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // The two radio buttons share one container and exclude each other, so anything other
            // than acceleration means Fk.
            exportVibrationData.selectFkOrAcceleration.Selected = radioButtonAcceleration.Checked ? selectFkOrAcceleration.selection.acceleration : selectFkOrAcceleration.selection.fk;
            // repeat is written only here, so Cancel leaves any earlier value in place.
            exportVibrationData.selectFkOrAcceleration.repeat = checkBoxRepeat.Checked;
            Close();
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            exportVibrationData.selectFkOrAcceleration.Selected = selectFkOrAcceleration.selection.cancelate;
            Close();
        }

        private void InitializeComponent()
        {
            this.labelMessage = new Label();
            this.radioButtonAcceleration = new RadioButton();
            this.radioButtonFk = new RadioButton();
            this.checkBoxRepeat = new CheckBox();
            this.buttonOk = new Button();
            this.buttonCancelate = new Button();
            this.SuspendLayout();
            this.labelMessage.Location = new System.Drawing.Point(12, 12);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new Size(330, 34);
            this.radioButtonAcceleration.AutoSize = true;
            this.radioButtonAcceleration.Location = new System.Drawing.Point(20, 52);
            this.radioButtonAcceleration.Name = "radioButtonAcceleration";
            this.radioButtonAcceleration.Text = "Acceleration and frequency";
            this.radioButtonFk.AutoSize = true;
            this.radioButtonFk.Location = new System.Drawing.Point(20, 75);
            this.radioButtonFk.Name = "radioButtonFk";
            this.radioButtonFk.Text = "Fk and V1";
            this.checkBoxRepeat.AutoSize = true;
            this.checkBoxRepeat.Location = new System.Drawing.Point(12, 108);
            this.checkBoxRepeat.Name = "checkBoxRepeat";
            this.checkBoxRepeat.Text = "Apply to all rows";
            this.buttonOk.Location = new System.Drawing.Point(257, 104);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(85, 26);
            this.buttonOk.Text = "Ok";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.buttonCancelate.Location = new System.Drawing.Point(166, 104);
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.Size = new Size(85, 26);
            this.buttonCancelate.Text = "Cancel";
            this.buttonCancelate.Click += new EventHandler(this.buttonCancelate_Click);
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancelate;
            this.ClientSize = new Size(354, 142);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.radioButtonAcceleration);
            this.Controls.Add(this.radioButtonFk);
            this.Controls.Add(this.checkBoxRepeat);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "chooseFkOrAcceleration";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Acceleration or Fk";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
