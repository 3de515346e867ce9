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
    /// list. addDeckConnector does the same for the deck connectors.
    /// </summary>
    public class addDeckDetonator : Form
    {
        private readonly Main Main;
        private readonly Action<List<Detonator>> store;
        private readonly int comboboxIndex;

        private CheckedListBox checkedListBoxDetonators;
        private Button buttonOk;
        private Button buttonCancel;

        public addDeckDetonator(Main Main)
            : this(Main, "Deck detonators", new[] { Detonator.typeOfDetonator.InHoleDelay, Detonator.typeOfDetonator.Cord, Detonator.typeOfDetonator.Electronic },
                   Main.DecksDetonators, chosen => Main.DecksDetonators = chosen, 0)
        {
        }

        /// <summary>Offers the catalogue's detonators of the given kinds, those already chosen checked; OK hands the checked ones to store and refills the ribbon's list at comboboxIndex.</summary>
        protected addDeckDetonator(Main Main, string text, Detonator.typeOfDetonator[] kinds, List<Detonator> chosen, Action<List<Detonator>> store, int comboboxIndex)
        {
            this.Main = Main;
            this.store = store;
            this.comboboxIndex = comboboxIndex;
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
            this.Text = text;
            this.ResumeLayout(false);

            foreach (Detonator detonator in Main.AllDetonators.Where(x => kinds.Contains(x.TypeDetonator)))
            {
                checkedListBoxDetonators.Items.Add(detonator, chosen.Any(x => x.Name == detonator.Name));
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            store(checkedListBoxDetonators.CheckedItems.Cast<Detonator>().ToList());
            Main.mountComboboxDecksDetonatorsAndSurface(comboboxIndex);
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
