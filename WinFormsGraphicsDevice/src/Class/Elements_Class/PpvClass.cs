namespace WinFormsGraphicsDevice.Class.Elements_Class
{
    /// <summary>
    /// An attenuation law of the attenuationLaw table: the peak particle velocity at a distance R
    /// from a charge Q is K * Q^Alpha * R^Beta (Beta negative).
    /// </summary>
    public class PpvClass
    {
        public string Name { get; set; }
        public double K { get; set; }
        public double Alpha { get; set; }
        public double Beta { get; set; }

        /// <summary>
        /// Law index passed to Reports.calculatingDistance by Main's structure check; nothing in
        /// this edition sets it.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// True for the law chosen in Main's attenuation-law box (stored as the attenuationLaw
        /// configuration when it changes).
        /// </summary>
        public bool Selected => Name == Main.GetInstance().getSelectedAttenuationLaw();
    }
}
