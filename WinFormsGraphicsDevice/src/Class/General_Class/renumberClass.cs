using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

namespace WinFormsGraphicsDevice.Class.General_Class
{
    /// <summary>
    /// One hole swept over with the Renumber tool and the number it is to get. The pending list is
    /// Main.RenumberList; tryChange applies it when the mouse is released.
    /// </summary>
    public class renumberClass
    {
        public Borehole borehole;
        public int Number;

        /// <summary>
        /// Gives each hole of Main.RenumberList its new number, unless a new number is held by a
        /// hole outside the list: then nothing changes and the clash is reported, so that no two
        /// holes end up with one number.
        /// </summary>
        public static bool tryChange(Main Main)
        {
            if (Main.RenumberList.Count == 0)
            {
                return false;
            }
            var clash = Main.getTerrain().BoreholesList
                .Where(x => !Main.RenumberList.Any(r => r.borehole == x))
                .FirstOrDefault(x => Main.RenumberList.Any(r => r.Number == x.Number));
            if (clash != null)
            {
                MessageBox.Show("Number " + clash.Number + " is already used by another hole.", "Renumber", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            Main.UndoRedoClass.save();
            foreach (renumberClass item in Main.RenumberList)
            {
                item.borehole.Number = item.Number;
            }
            return true;
        }
    }
}
