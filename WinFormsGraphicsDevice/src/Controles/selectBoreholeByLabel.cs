/*
 * Lists every distinct non-empty hole label, sorted, with click-to-tick boxes. OK collects the
 * holes whose label is ticked and takes one of three paths. With useToCharge, which the caller
 * sets before showing, the list goes to Main and no hole flag changes. Otherwise every hole's
 * ShowEDZ or Selected flag is rewritten, so unticked holes are cleared. useToCharge takes priority
 * over showEDZ.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// Picks holes by their labels. The holes whose label is ticked are selected in the view; with
    /// showEDZ their damage zones are shown instead; with useToCharge they are handed to the
    /// selective charge (Main.HolesReferenceToCharge).
    /// </summary>
    public class selectBoreholeByLabel : Form
    {
        private Main Main;
        private bool showEDZ;
        public bool useToCharge;
        private CheckedListBox checkedListBoxLabels;
        private Button buttonOk;

        public selectBoreholeByLabel(Main Main, bool showEDZ)
        {
            this.Main = Main;
            this.showEDZ = showEDZ;
            checkedListBoxLabels = new CheckedListBox { Left = 12, Top = 12, Width = 200, Height = 220, CheckOnClick = true };
            // Holes with a null or empty label never appear and so can never be picked here.
            checkedListBoxLabels.Items.AddRange(Main.getTerrain().BoreholesList.Where(x => !string.IsNullOrEmpty(x.Label)).Select(x => x.Label).Distinct().OrderBy(x => x).ToArray());
            buttonOk = new Button { Left = 152, Top = 240, Width = 60, Text = "OK" };
            buttonOk.Click += buttonOk_Click;
            Controls.AddRange(new Control[] { checkedListBoxLabels, buttonOk });
            AcceptButton = buttonOk;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(224, 274);
            Text = "Select by label";
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // A set makes each label lookup cheap while the holes are filtered.
            HashSet<string> labels = new HashSet<string>(checkedListBoxLabels.CheckedItems.Cast<string>());
            List<Borehole> holes = Main.getTerrain().BoreholesList.Where(x => x.Label != null && labels.Contains(x.Label)).ToList();
            if (useToCharge)
                Main.HolesReferenceToCharge = holes;
            else
                foreach (Borehole hole in Main.getTerrain().BoreholesList)
                {
                    // Example: holes 1 and 3 labelled A and hole 2 labelled B; ticking only A
                    // selects 1 and 3 and clears hole 2, even if it was selected before.
                    if (showEDZ)
                        hole.ShowEDZ = holes.Contains(hole);
                    else
                        hole.Selected = holes.Contains(hole);
                }
            Close();
        }
    }
}
