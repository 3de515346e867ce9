using System;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class;

namespace WinFormsGraphicsDevice.Controles.FragmentationAndVibration
{
    /// <summary>
    /// Asked by uploadSeismographData when a seismograph would create a structure within 5 units
    /// of a stored one: replace the stored structure, move the new one, or create nothing. The
    /// answer goes in data.Option; "apply to all" sets data.repeat; Cancel sets data.cancelate
    /// and stops the upload.
    /// </summary>
    public class createStructuresFromSeismograph : Form
    {
        private createStructureRepeatClass data;
        private RadioButton radioReplace;
        private RadioButton radioChangePosition;
        private RadioButton radioDontCreate;
        private CheckBox checkBoxRepeat;
        private Button buttonOk;
        private Button buttonCancel;

        public createStructuresFromSeismograph(uploadSeismographData uploadSeismographData, createStructureRepeatClass data, Structure structure)
        {
            this.data = data;
            InitializeComponent();
            Text = "Structure \"" + structure.Name + "\" is at the same place";
            radioReplace.Checked = data.Option == createStructureRepeatClass.optionSelected.replace;
            radioChangePosition.Checked = data.Option == createStructureRepeatClass.optionSelected.changePosition;
            radioDontCreate.Checked = data.Option == createStructureRepeatClass.optionSelected.dontCreate;
        }

        private void InitializeComponent()
        {
            radioReplace = new RadioButton { Left = 12, Top = 12, AutoSize = true, Text = "Replace the existing structure" };
            radioChangePosition = new RadioButton { Left = 12, Top = 36, AutoSize = true, Text = "Create it beside the existing structure" };
            radioDontCreate = new RadioButton { Left = 12, Top = 60, AutoSize = true, Text = "Do not create it" };
            checkBoxRepeat = new CheckBox { Left = 12, Top = 88, AutoSize = true, Text = "Do the same for the next ones" };
            buttonOk = new Button { Left = 170, Top = 116, Width = 70, Text = "OK" };
            buttonCancel = new Button { Left = 248, Top = 116, Width = 70, Text = "Cancel" };
            buttonOk.Click += buttonOk_Click;
            buttonCancel.Click += buttonCancel_Click;
            Controls.AddRange(new Control[] { radioReplace, radioChangePosition, radioDontCreate, checkBoxRepeat, buttonOk, buttonCancel });
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(330, 150);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            data.Option = radioReplace.Checked ? createStructureRepeatClass.optionSelected.replace
                : radioChangePosition.Checked ? createStructureRepeatClass.optionSelected.changePosition
                : createStructureRepeatClass.optionSelected.dontCreate;
            data.repeat = checkBoxRepeat.Checked;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            data.cancelate = true;
            Close();
        }
    }
}
