/*
 * A plain data holder with an Import flag, a name, an integer diameter and a price, with no
 * behavior.
 */
namespace WinFormsGraphicsDevice.Controles.ImportAndExport
{
    public class auxImportSharedDrillers
    {
        public bool Import { get; set; }
        public string Name { get; set; }
        public int Diameter { get; set; }
        public double Price { get; set; }
    }
}
