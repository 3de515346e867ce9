using System;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class;

namespace WinFormsGraphicsDevice.Melbemex
{
    /// <summary>
    /// Asks what to do with a new structure that lies less than 1 m from an existing one, and
    /// gives the answer back to AddNewStructures: conflictResult 0 stops the saving, 1 skips the
    /// structure, 2 replaces the existing one, 3 moves the new one aside; sameOperation keeps
    /// the answer for the next conflicts.
    /// </summary>
    public class MelbemexNearStructure : Form
    {
        private readonly AddNewStructures addNewStructures;
        private CheckBox checkBoxSame;

        public MelbemexNearStructure(Structure structure, AddNewStructures addNewStructures)
        {
            this.addNewStructures = addNewStructures;
            Text = "Structure near an existing one";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(420, 130);

            Controls.Add(new Label() { Left = 12, Top = 12, Width = 396, Height = 36, Text = "\"" + structure.Name + "\" is less than 1 m from a structure already saved." });
            checkBoxSame = new CheckBox() { Left = 12, Top = 52, Width = 396, Text = "Do the same for the next structures" };
            Controls.Add(checkBoxSame);
            AddButton("Skip", 12, 1);
            AddButton("Replace", 112, 2);
            AddButton("Move aside", 212, 3);
            Button cancel = AddButton("Cancel", 312, 0);
            CancelButton = cancel;
        }

        private Button AddButton(string text, int left, int result)
        {
            Button button = new Button() { Left = left, Top = 90, Width = 95, Text = text };
            button.Click += (sender, e) =>
            {
                addNewStructures.conflictResult = result;
                addNewStructures.sameOperation = result != 0 && checkBoxSame.Checked;
                Close();
            };
            Controls.Add(button);
            return button;
        }
    }
}
