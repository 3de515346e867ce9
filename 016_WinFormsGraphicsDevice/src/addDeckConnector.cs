using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;

namespace WinFormsGraphicsDevice
{
    /// <summary>
    /// Chooses, from the detonator catalogue, the connectors (dual-delay units and surface connectors)
    /// offered for the decks; OK stores them and refills the ribbon's deck connector
    /// list.
    /// </summary>
    public class addDeckConnector : Form
    {
        private readonly Main Main;

        private CheckedListBox checkedListBoxConnectors;
        private Button buttonOk;
        private Button buttonCancel;

        public addDeckConnector(Main Main)
        {
            this.Main = Main;
            this.checkedListBoxConnectors = new CheckedListBox();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            this.checkedListBoxConnectors.Location = new Point(10, 10);
            this.checkedListBoxConnectors.Size = new Size(360, 300);
            this.checkedListBoxConnectors.CheckOnClick = true;
            this.checkedListBoxConnectors.DisplayMember = "Name";
            this.buttonOk.Text = "OK";
            this.buttonOk.Location = new Point(190, 320);
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Location = new Point(280, 320);
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            this.ClientSize = new Size(380, 355);
            this.Controls.Add(this.checkedListBoxConnectors);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Deck connectors";
            this.ResumeLayout(false);

            foreach (Detonator detonator in Main.AllDetonators.Where(x => x.TypeDetonator == Detonator.typeOfDetonator.DualDelay
                || x.TypeDetonator == Detonator.typeOfDetonator.SurfaceConnector))
            {
                checkedListBoxConnectors.Items.Add(detonator, Main.DecksConnectors.Any(x => x.Name == detonator.Name));
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            Main.DecksConnectors = checkedListBoxConnectors.CheckedItems.Cast<Detonator>().ToList();
            Main.mountComboboxDecksDetonatorsAndSurface(1);
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
