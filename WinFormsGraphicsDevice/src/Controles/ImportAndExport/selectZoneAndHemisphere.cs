/*
 * Edits the zone and hemisphere held on the exportVibrationData instance passed in, and the caller
 * reads them after the dialog closes. The fields start from that instance's current values.
 * zoneValid tells the caller whether Ok was pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Controles.ImportAndExport
{
    /// <summary>
    /// Asks the UTM zone and hemisphere of the seismograph coordinates. Ok writes
    /// exportVibrationData.zone, hemisphere ("N" or "S") and sets zoneValid; Cancel clears
    /// zoneValid, so the import stops.
    /// </summary>
    public class selectZoneAndHemisphere : Form
    {
        private exportVibrationData exportVibrationData;
        private Label label1;
        private Label label2;
        private DevComponents.Editors.IntegerInput integerInputZone;
        private ComboBox comboBoxHemisphere;
        private Button buttonOk;
        private Button buttonCancelate;

        public selectZoneAndHemisphere(exportVibrationData exportVibrationData)
        {
            this.exportVibrationData = exportVibrationData;
            InitializeComponent();
            integerInputZone.Value = exportVibrationData.zone;
            // Any hemisphere value other than "S", including null, shows as Northern.
            comboBoxHemisphere.SelectedIndex = exportVibrationData.hemisphere == "S" ? 1 : 0;
            // Cleared at open, so closing the window by any path other than Ok, including the
            // title bar, leaves zoneValid false. Only buttonOk_Click sets it back to true.
            exportVibrationData.zoneValid = false;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            exportVibrationData.zone = integerInputZone.Value;
            // Index 1 is "Southern" in the items added by InitializeComponent, so only "S" or "N"
            // is ever written.
            exportVibrationData.hemisphere = comboBoxHemisphere.SelectedIndex == 1 ? "S" : "N";
            exportVibrationData.zoneValid = true;
            Close();
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            exportVibrationData.zoneValid = false;
            Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.integerInputZone = new DevComponents.Editors.IntegerInput();
            this.comboBoxHemisphere = new ComboBox();
            this.buttonOk = new Button();
            this.buttonCancelate = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "UTM zone:";
            this.integerInputZone.Location = new System.Drawing.Point(110, 13);
            this.integerInputZone.MinValue = 1;
            this.integerInputZone.MaxValue = 60;
            this.integerInputZone.Name = "integerInputZone";
            this.integerInputZone.Size = new Size(120, 20);
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Text = "Hemisphere:";
            this.comboBoxHemisphere.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxHemisphere.Items.AddRange(new object[] { "Northern", "Southern" });
            this.comboBoxHemisphere.Location = new System.Drawing.Point(110, 42);
            this.comboBoxHemisphere.Name = "comboBoxHemisphere";
            this.comboBoxHemisphere.Size = new Size(120, 21);
            this.buttonOk.Location = new System.Drawing.Point(145, 78);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(85, 26);
            this.buttonOk.Text = "Ok";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.buttonCancelate.Location = new System.Drawing.Point(54, 78);
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.Size = new Size(85, 26);
            this.buttonCancelate.Text = "Cancel";
            this.buttonCancelate.Click += new EventHandler(this.buttonCancelate_Click);
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancelate;
            this.ClientSize = new Size(242, 116);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.integerInputZone);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxHemisphere);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "selectZoneAndHemisphere";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Zone and hemisphere";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
