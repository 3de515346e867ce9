using System;
using System.Drawing;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class;

namespace WinFormsGraphicsDevice
{
    /// <summary>
    /// Asks what to do with a structure of the imported file that lies on a stored one: replace
    /// the stored one (option 0), keep both (1), skip it (2) or stop importing (3). The choice is
    /// left in Main.StructureFromFileOption; "Same for the next ones" sets
    /// Main.StructureFromFileKeep so the import asks no more.
    /// </summary>
    public class importStructuresFromFile : Form
    {
        private readonly Main Main;

        private Label labelQuestion;
        private CheckBox checkBoxKeep;

        public importStructuresFromFile(Main Main, StructurePHP structure)
        {
            this.Main = Main;
            this.SuspendLayout();
            this.labelQuestion = new Label { Location = new Point(10, 10), Size = new Size(420, 40), Text = "The structure \"" + structure.Name + "\" is at the position of a stored structure." };
            this.checkBoxKeep = new CheckBox { Location = new Point(10, 90), Size = new Size(250, 22), Text = "Same for the next ones" };
            this.Controls.Add(this.labelQuestion);
            this.Controls.Add(this.checkBoxKeep);
            addButton("Replace", 0, 10);
            addButton("Keep both", 1, 115);
            addButton("Skip", 2, 220);
            addButton("Stop", 3, 325);
            this.ClientSize = new Size(440, 125);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Structure already stored";
            this.ResumeLayout(false);
            // Closing the window without a choice skips the structure.
            Main.StructureFromFileOption = 2;
        }

        private void addButton(string text, int option, int x)
        {
            Button button = new Button { Text = text, Location = new Point(x, 55), Size = new Size(100, 26) };
            button.Click += (sender, e) =>
            {
                Main.StructureFromFileOption = option;
                Main.StructureFromFileKeep = checkBoxKeep.Checked;
                Close();
            };
            this.Controls.Add(button);
        }
    }
}
