/*
 * Confirms a UTM zone and hemisphere for three owner types. Each public constructor passes the
 * owner's current zone and north, plus a lambda that writes both back. Because of this, the
 * private constructor and the OK handler never need to know which type the owner is. Closing
 * without OK leaves the owner unchanged.
 */
using System;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// Confirms the UTM zone and hemisphere before a blast plan or exclusion zone is written. The
    /// owner's zone and north fields are shown and, on OK, set to the values chosen.
    /// </summary>
    public class CompareElectronicDataConfirm : Form
    {
        /// <summary>
        /// Writes the chosen zone and hemisphere back to the owner; it is set once by whichever
        /// public constructor was used.
        /// </summary>
        private Action<int, bool> setZoneAndNorth;
        private Label labelZone;
        private NumericUpDown numericZone;
        private RadioButton radioNorth;
        private RadioButton radioSouth;
        private Button buttonOk;

        public CompareElectronicDataConfirm(CompareElectronicData owner) : this(owner.zone, owner.north, (z, n) => { owner.zone = z; owner.north = n; }) { }

        public CompareElectronicDataConfirm(ExportToBlastMachine owner) : this(owner.zone, owner.north, (z, n) => { owner.zone = z; owner.north = n; }) { }

        public CompareElectronicDataConfirm(SafetyZone owner) : this(owner.zone, owner.north, (z, n) => { owner.zone = z; owner.north = n; }) { }

        private CompareElectronicDataConfirm(int zone, bool north, Action<int, bool> setZoneAndNorth)
        {
            this.setZoneAndNorth = setZoneAndNorth;
            InitializeComponent();
            // UTM zones run 1..60. An out-of-range zone is clamped so the spinner does not throw:
            // 0 shows as 1 and 75 shows as 60.
            numericZone.Value = Math.Max(1, Math.Min(60, zone));
            radioNorth.Checked = north;
            // Setting both buttons explicitly makes exactly one start checked, whatever north is.
            radioSouth.Checked = !north;
        }

        private void InitializeComponent()
        {
            labelZone = new Label { Left = 12, Top = 15, AutoSize = true, Text = "UTM zone:" };
            numericZone = new NumericUpDown { Left = 90, Top = 12, Width = 60, Minimum = 1, Maximum = 60 };
            radioNorth = new RadioButton { Left = 12, Top = 42, AutoSize = true, Text = "North" };
            radioSouth = new RadioButton { Left = 90, Top = 42, AutoSize = true, Text = "South" };
            buttonOk = new Button { Left = 170, Top = 40, Width = 60, Text = "OK" };
            buttonOk.Click += buttonOk_Click;
            Controls.AddRange(new Control[] { labelZone, numericZone, radioNorth, radioSouth, buttonOk });
            AcceptButton = buttonOk;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(242, 74);
            Text = "Confirm";
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            setZoneAndNorth((int)numericZone.Value, radioNorth.Checked);
            Close();
        }
    }
}
