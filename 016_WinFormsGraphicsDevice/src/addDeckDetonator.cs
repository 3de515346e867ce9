using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;

namespace WinFormsGraphicsDevice
{
    /// <summary>
    /// Chooses, from the detonator catalogue, the in-hole detonators (in-hole delays, cords and
    /// electronics) offered for the decks; OK stores them and refills the ribbon's deck detonator
    /// list.
    /// </summary>
    public class addDeckDetonator : Form
    {
        private readonly Main Main;

        private CheckedListBox checkedListBoxDetonators;
        private Button buttonOk;
        private Button buttonCancel;

        public addDeckDetonator(Main Main)
        {
            this.Main = Main;
            this.checkedListBoxDetonators = new CheckedListBox();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.checkedListBoxDetonators.Location = new Point(10, 10);
            this.checkedListBoxDetonators.Size = new Size(360, 300);
            this.checkedListBoxDetonators.CheckOnClick = true;
            this.checkedListBoxDetonators.DisplayMember = "Name";
            this.buttonOk.Text = "OK";
            this.buttonOk.Location = new Point(190, 320);
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Location = new Point(280, 320);
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            this.ClientSize = new Size(380, 355);
            this.Controls.Add(this.checkedListBoxDetonators);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Deck detonators";
            this.ResumeLayout(false);

            foreach (Detonator detonator in Main.AllDetonators.Where(x => x.TypeDetonator == Detonator.typeOfDetonator.InHoleDelay
                || x.TypeDetonator == Detonator.typeOfDetonator.Cord || x.TypeDetonator == Detonator.typeOfDetonator.Electronic))
            {
                checkedListBoxDetonators.Items.Add(detonator, Main.DecksDetonators.Any(x => x.Name == detonator.Name));
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            Main.DecksDetonators = checkedListBoxDetonators.CheckedItems.Cast<Detonator>().ToList();
            Main.mountComboboxDecksDetonatorsAndSurface(0);
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
