/*
 * Dialog that names a caller-supplied Fragmentation and registers it with a
 * FragmentationPrediction. The constructor keeps both references. Ok validates the typed name,
 * then appends the object to the prediction's list, pushes that list back, recalculates every
 * graph and adds the name to its combobox before closing. Cancel just closes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.TerrainClass;

namespace WinFormsGraphicsDevice.Controles.Fragmentation
{
    public partial class addFragmentation : Form
    {
        private FragmentationPrediction FragmentationPrediction;
        private Class.TerrainClass.Fragmentation fragmentation;
        
        public addFragmentation(FragmentationPrediction FragmentationPrediction, Class.TerrainClass.Fragmentation fragmentation)
        {
            this.FragmentationPrediction = FragmentationPrediction;
            this.fragmentation = fragmentation;
            InitializeComponent();
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // At least three characters must remain after removing spaces and apostrophes: "a b'c"
            // becomes "abc" (3) and passes, "a b" becomes "ab" (2) and is rejected.
            if (textBoxFragmentationName.Text.Replace(" ", "").Replace("'","").Length < 3)
            {
                DevComponents.DotNetBar.ToastNotification.Show(this, "Invalid Name...",
                 null,
                 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                return;
            }

            // The match ignores case, so "Blast" is refused when "blast" already exists.
            if (this.FragmentationPrediction.listFragmentation.Any(x=>x.name.ToLower() == textBoxFragmentationName.Text.ToLower()))
            {
                DevComponents.DotNetBar.ToastNotification.Show(this, "This name is already being used...",
                 null,
                 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                return;
            }

            // Apostrophes are removed from the stored name, but spaces are kept.
            fragmentation.name = textBoxFragmentationName.Text.Replace("'", "");

            // The list is extended first so that the push and recalculation below include the new
            // entry.
            this.FragmentationPrediction.listFragmentation.Add(fragmentation);
            this.FragmentationPrediction.SetFragmentationsToMain(this.FragmentationPrediction.listFragmentation);
            this.FragmentationPrediction.calculateAllGraphs();
            this.FragmentationPrediction.getCombobox().Items.Add(fragmentation.name);
            this.Close();
        }
    }
}
