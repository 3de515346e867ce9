namespace WinFormsGraphicsDevice.Controles.Import
{
    /// <summary>
    /// One laser reading (from .dm4, .fsc, .cdu files): polar values as read (Radio, Horizontal
    /// and Vertical angles in degrees, Signal), the position they give (X, Y, Z), the code and
    /// the type it is mapped to (Scan, Hole, Crest, Toe, Floor, Mark, Reference or "-"), the bar
    /// length and the face number.
    /// </summary>
    public class LaserInformation
    {
        public string Code { get; set; }
        public string Type { get; set; } = "";
        public double Radio { get; set; }
        public double Horizontal { get; set; }
        public double Vertical { get; set; }
        public double Signal { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public double barLength { get; set; }
        public int Face { get; set; }

        public LaserInformation getCopy()
        {
            return (LaserInformation)this.MemberwiseClone();
        }
    }
}
