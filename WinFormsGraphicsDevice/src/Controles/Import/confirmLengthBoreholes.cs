/*
 * Collects a choice between ending holes at a level or at a fixed length and hands it to a
 * callback. The public constructor supplies a callback that stores the choice in
 * ImportBoreholes.ResultOfTypeOfLenght, while the protected one lets another caller receive the
 * same pair. The level is shown with offsetZ added, and offsetZ is subtracted again on Ok.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Controles.Import
{
    /// <summary>
    /// Asks how the imported holes without a length end: at a bench bottom level (offered 10 m
    /// below the lowest collar, shown in real elevation, stored relative to the import's offset)
    /// or with a fixed hole length. The answer goes to the caller's ResultOfTypeOfLenght.
    /// </summary>
    public class confirmLengthBoreholes : Form
    {
        private readonly Action<bool, double> answer;
        private double offsetZ;
        private RadioButton radioButtonBenchBottom;
        private RadioButton radioButtonLength;
        private DevComponents.Editors.DoubleInput doubleInputBenchBottom;
        private DevComponents.Editors.DoubleInput doubleInputLength;
        private Button buttonOk;

        public confirmLengthBoreholes(Main Main, float benchBottom, ImportBoreholes ImportBoreholes, double offsetZ)
            : this(benchBottom, offsetZ, (toBenchBottom, value) => ImportBoreholes.ResultOfTypeOfLenght = new ImportBoreholes.resultOfTypeOfLenght
            { TypeOfLenght = toBenchBottom ? ImportBoreholes.typeOfLenght.benchBottom : ImportBoreholes.typeOfLenght.boreholeSize, valueOf = value })
        {
        }

        /// <summary>answer gets whether the holes end at the bench bottom, and that level (relative to the offset) or the length.</summary>
        protected confirmLengthBoreholes(float benchBottom, double offsetZ, Action<bool, double> answer)
        {
            this.answer = answer;
            this.offsetZ = offsetZ;
            InitializeComponent();
            // For example, benchBottom -12.5 with offsetZ 300 is shown as 287.5; if the user
            // leaves it unchanged, Ok passes -12.5 back.
            doubleInputBenchBottom.Value = benchBottom + offsetZ;
            doubleInputLength.Value = 10;
            // Setting this fires radioButton_CheckedChanged, which enables the level input and
            // keeps the length input disabled.
            radioButtonBenchBottom.Checked = true;
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            doubleInputBenchBottom.Enabled = radioButtonBenchBottom.Checked;
            doubleInputLength.Enabled = radioButtonLength.Checked;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Only Ok calls answer; closing the window any other way leaves the caller's result as
            // it was.
            answer(radioButtonBenchBottom.Checked, radioButtonBenchBottom.Checked ? doubleInputBenchBottom.Value - offsetZ : doubleInputLength.Value);
            Close();
        }

        private void InitializeComponent()
        {
            this.radioButtonBenchBottom = new RadioButton();
            this.radioButtonLength = new RadioButton();
            this.doubleInputBenchBottom = new DevComponents.Editors.DoubleInput();
            this.doubleInputLength = new DevComponents.Editors.DoubleInput();
            this.buttonOk = new Button();
            this.SuspendLayout();
            this.radioButtonBenchBottom.AutoSize = true;
            this.radioButtonBenchBottom.Location = new System.Drawing.Point(12, 15);
            this.radioButtonBenchBottom.Name = "radioButtonBenchBottom";
            this.radioButtonBenchBottom.Text = "Bench bottom level (m):";
            this.radioButtonBenchBottom.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            this.radioButtonLength.AutoSize = true;
            this.radioButtonLength.Location = new System.Drawing.Point(12, 45);
            this.radioButtonLength.Name = "radioButtonLength";
            this.radioButtonLength.Text = "Hole length (m):";
            this.radioButtonLength.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            this.doubleInputBenchBottom.Location = new System.Drawing.Point(180, 13);
            this.doubleInputBenchBottom.MinValue = -1E7D;
            this.doubleInputBenchBottom.MaxValue = 1E7D;
            this.doubleInputBenchBottom.Name = "doubleInputBenchBottom";
            this.doubleInputBenchBottom.Size = new Size(120, 20);
            this.doubleInputLength.Enabled = false;
            this.doubleInputLength.Location = new System.Drawing.Point(180, 43);
            this.doubleInputLength.MinValue = 0.01D;
            this.doubleInputLength.MaxValue = 1000D;
            this.doubleInputLength.Name = "doubleInputLength";
            this.doubleInputLength.Size = new Size(120, 20);
            this.buttonOk.Location = new System.Drawing.Point(215, 78);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(85, 26);
            this.buttonOk.Text = "Ok";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.AcceptButton = this.buttonOk;
            this.ClientSize = new Size(312, 116);
            this.Controls.Add(this.radioButtonBenchBottom);
            this.Controls.Add(this.radioButtonLength);
            this.Controls.Add(this.doubleInputBenchBottom);
            this.Controls.Add(this.doubleInputLength);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = GetType().Name;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Length of the holes";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
