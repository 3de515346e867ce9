/*
 * Pairs a text label with an explosive; `getCopy` keeps the label and uses the explosive's own
 * `getCopy` for a new explosive.
 */
using WinFormsGraphicsDevice.Class.Elements_Class;

namespace WinFormsGraphicsDevice.Controles.Import
{
    public class chargeDescriptionAssociation
    {
        public string label { get; set; }
        public Explosives explosive { get; set; }
        public chargeDescriptionAssociation getCopy()
        {
            return new chargeDescriptionAssociation() { label = this.label, explosive = this.explosive.getCopy() };
        }
    }
}
