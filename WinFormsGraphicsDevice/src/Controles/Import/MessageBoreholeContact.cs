/*
 * Reports one pair of touching holes and stores the chosen action in the ImportBoreholes instance
 * the caller passes in, for the caller to read after the dialog closes. The previous
 * overlappingWhatToDo preselects the matching option, so the answer carries over from one pair to
 * the next.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Xna.Framework;

namespace WinFormsGraphicsDevice.Controles.Import
{
    /// <summary>
    /// Asks what to do with two holes whose collars touch (positions shown in real coordinates:
    /// the import's offset added). The choice goes to ImportBoreholes.overlappingWhatToDo (1 move
    /// the second hole, 2 delete it, 3 ignore); "Apply to all" clears messageOverlappingBorehole so
    /// the same choice is used for the remaining pairs.
    /// </summary>
    public class MessageBoreholeContact : Form
    {
        private ImportBoreholes ImportBoreholes;
        private Label labelMessage;
        private RadioButton radioButtonMove;
        private RadioButton radioButtonDelete;
        private RadioButton radioButtonIgnore;
        private CheckBox checkBoxApplyAll;
        private Button buttonOk;

        public MessageBoreholeContact(ImportBoreholes ImportBoreholes, Vector3 position1, Vector3 position2, Vector3 offset)
        {
            this.ImportBoreholes = ImportBoreholes;
            InitializeComponent();
            // Positions arrive relative to the import, and the offset is added back only for
            // display, so the caller's values are untouched.
            Vector3 p1 = position1 + offset;
            Vector3 p2 = position2 + offset;
            labelMessage.Text = "The holes at (" + String.Format("{0:0.000}, {1:0.000}", p1.X, p1.Y) + ") and (" +
                String.Format("{0:0.000}, {1:0.000}", p2.X, p2.Y) + ") are in contact.";
            radioButtonMove.Checked = ImportBoreholes.overlappingWhatToDo == 1;
            radioButtonDelete.Checked = ImportBoreholes.overlappingWhatToDo == 2;
            radioButtonIgnore.Checked = ImportBoreholes.overlappingWhatToDo == 3;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // The last branch also covers the case where no option is checked: if the earlier
            // value was not 1, 2 or 3, nothing is preselected and an untouched Ok stores 3.
            ImportBoreholes.overlappingWhatToDo = radioButtonMove.Checked ? 1 : radioButtonDelete.Checked ? 2 : 3;
            if (checkBoxApplyAll.Checked)
            {
                ImportBoreholes.messageOverlappingBorehole = false;
            }
            Close();
        }

        private void InitializeComponent()
        {
            this.labelMessage = new Label();
            this.radioButtonMove = new RadioButton();
            this.radioButtonDelete = new RadioButton();
            this.radioButtonIgnore = new RadioButton();
            this.checkBoxApplyAll = new CheckBox();
            this.buttonOk = new Button();
            this.SuspendLayout();
            this.labelMessage.Location = new System.Drawing.Point(12, 12);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new Size(360, 34);
            this.radioButtonMove.AutoSize = true;
            this.radioButtonMove.Location = new System.Drawing.Point(20, 50);
            this.radioButtonMove.Name = "radioButtonMove";
            this.radioButtonMove.Text = "Move the second hole";
            this.radioButtonDelete.AutoSize = true;
            this.radioButtonDelete.Location = new System.Drawing.Point(20, 73);
            this.radioButtonDelete.Name = "radioButtonDelete";
            this.radioButtonDelete.Text = "Delete the second hole";
            this.radioButtonIgnore.AutoSize = true;
            this.radioButtonIgnore.Location = new System.Drawing.Point(20, 96);
            this.radioButtonIgnore.Name = "radioButtonIgnore";
            this.radioButtonIgnore.Text = "Ignore (keep the second hole, drop the first)";
            this.checkBoxApplyAll.AutoSize = true;
            this.checkBoxApplyAll.Location = new System.Drawing.Point(12, 128);
            this.checkBoxApplyAll.Name = "checkBoxApplyAll";
            this.checkBoxApplyAll.Text = "Apply to all";
            this.buttonOk.Location = new System.Drawing.Point(287, 124);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(85, 26);
            this.buttonOk.Text = "Ok";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.AcceptButton = this.buttonOk;
            this.ClientSize = new Size(384, 162);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.radioButtonMove);
            this.Controls.Add(this.radioButtonDelete);
            this.Controls.Add(this.radioButtonIgnore);
            this.Controls.Add(this.checkBoxApplyAll);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageBoreholeContact";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Holes in contact";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
