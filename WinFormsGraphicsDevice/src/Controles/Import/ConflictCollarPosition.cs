/*
 * Shows one collar conflict found during a borehole import and writes the user's answer back into
 * the ImportBoreholes instance passed in, which the caller reads after the dialog closes. The
 * constructor fills in the message and preselects an option based on the previous answer. Ok and
 * Cancel are the only paths that write collarConflictWhatToDo, and only Ok writes
 * collarConflictRepeat.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

namespace WinFormsGraphicsDevice.Controles.Import
{
    /// <summary>
    /// Asks what to do when an imported collar touches a hole already on the terrain. The choice
    /// goes to ImportBoreholes.collarConflictWhatToDo (0 drop the new collar, 1 delete the existing
    /// hole, -1 cancel the import); "Apply to all" sets collarConflictRepeat so the same choice is
    /// used for the remaining conflicts.
    /// </summary>
    public class ConflictCollarPosition : Form
    {
        private ImportBoreholes ImportBoreholes;
        private Label labelMessage;
        private RadioButton radioButtonKeepExisting;
        private RadioButton radioButtonReplaceExisting;
        private CheckBox checkBoxApplyAll;
        private Button buttonOk;
        private Button buttonCancelate;

        /// <summary>
        /// importedCollars is used only for its count in the message. Replace is preselected only
        /// when the previous answer was 1, so on a first conflict, or after a 0 or a -1, the Keep
        /// option is offered.
        /// </summary>
        public ConflictCollarPosition(ImportBoreholes ImportBoreholes, Vector3 newCollar, Borehole existingHole, List<Vector3> importedCollars)
        {
            this.ImportBoreholes = ImportBoreholes;
            InitializeComponent();
            labelMessage.Text = "The imported collar at (" + String.Format("{0:0.000}, {1:0.000}", newCollar.X, newCollar.Y) +
                ") touches hole " + existingHole.Number + " already on the terrain (" + importedCollars.Count + " collars imported).";
            radioButtonReplaceExisting.Checked = ImportBoreholes.collarConflictWhatToDo == 1;
            radioButtonKeepExisting.Checked = !radioButtonReplaceExisting.Checked;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            ImportBoreholes.collarConflictWhatToDo = radioButtonReplaceExisting.Checked ? 1 : 0;
            ImportBoreholes.collarConflictRepeat = checkBoxApplyAll.Checked;
            Close();
        }

        /// <summary>
        /// Pressing Esc also lands here through CancelButton, and collarConflictRepeat is left as
        /// it was.
        /// </summary>
        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            ImportBoreholes.collarConflictWhatToDo = -1;
            Close();
        }

        private void InitializeComponent()
        {
            this.labelMessage = new Label();
            this.radioButtonKeepExisting = new RadioButton();
            this.radioButtonReplaceExisting = new RadioButton();
            this.checkBoxApplyAll = new CheckBox();
            this.buttonOk = new Button();
            this.buttonCancelate = new Button();
            this.SuspendLayout();
            this.labelMessage.Location = new System.Drawing.Point(12, 12);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new Size(360, 34);
            this.radioButtonKeepExisting.AutoSize = true;
            this.radioButtonKeepExisting.Location = new System.Drawing.Point(20, 50);
            this.radioButtonKeepExisting.Name = "radioButtonKeepExisting";
            this.radioButtonKeepExisting.Text = "Keep the existing hole (skip the new collar)";
            this.radioButtonReplaceExisting.AutoSize = true;
            this.radioButtonReplaceExisting.Location = new System.Drawing.Point(20, 73);
            this.radioButtonReplaceExisting.Name = "radioButtonReplaceExisting";
            this.radioButtonReplaceExisting.Text = "Delete the existing hole";
            this.checkBoxApplyAll.AutoSize = true;
            this.checkBoxApplyAll.Location = new System.Drawing.Point(12, 106);
            this.checkBoxApplyAll.Name = "checkBoxApplyAll";
            this.checkBoxApplyAll.Text = "Apply to all";
            this.buttonOk.Location = new System.Drawing.Point(287, 102);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(85, 26);
            this.buttonOk.Text = "Ok";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.buttonCancelate.Location = new System.Drawing.Point(196, 102);
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.Size = new Size(85, 26);
            this.buttonCancelate.Text = "Cancel";
            this.buttonCancelate.Click += new EventHandler(this.buttonCancelate_Click);
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancelate;
            this.ClientSize = new Size(384, 140);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.radioButtonKeepExisting);
            this.Controls.Add(this.radioButtonReplaceExisting);
            this.Controls.Add(this.checkBoxApplyAll);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConflictCollarPosition";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Collar conflict";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
