/*
 * Holds one explosive's name, Rws and density with two stemming lengths and the granulometry value
 * paired with each.
 */
namespace WinFormsGraphicsDevice.Controles.Garvobex
{
    public class FragmentationStemmingAnalysis
    {
        public double Stemming1 { get; set; }
        public double Granulometry1 { get; set; }
        public double Stemming2 { get; set; }
        public double Granulometry2 { get; set; }

        public string Name { get; set; }
        public double Rws { get; set; }
        public double Density { get; set; }
    }
}
