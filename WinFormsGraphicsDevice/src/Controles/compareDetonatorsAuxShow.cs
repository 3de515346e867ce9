namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// The texts of one row of CompareElectronicData's grid, which binds to these properties in
    /// this order: order, intended (design) delay, programmed delay, detonator id.
    /// </summary>
    public class compareDetonatorsAuxShow
    {
        public string Order { get; set; }
        public string Intended_Delay { get; set; }
        public string Programmed_Delay { get; set; }
        public string DetID { get; set; }
    }
}
