/*
 * Plain data class pairing a label with latitude, longitude and two offset values, all freely
 * settable.
 */
namespace WinFormsGraphicsDevice.Controles
{
    public class tempClass
    {
        public string Label { get; set; }
        public double Lat { get; set; }
        public double Lng { get; set; }
        public double DeltaX { get; set; }
        public double DeltaY { get; set; }
    }
}
