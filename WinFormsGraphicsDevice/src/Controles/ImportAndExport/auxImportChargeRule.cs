/*
 * A plain data holder pairing an Import flag with a Name, with no behavior of its own.
 */
namespace WinFormsGraphicsDevice.Controles.ImportAndExport
{
    public class auxImportChargeRule
    {
        public bool Import { get; set; }
        public string Name { get; set; }
    }
}
