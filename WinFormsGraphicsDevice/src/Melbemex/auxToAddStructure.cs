namespace WinFormsGraphicsDevice.Melbemex
{
    /// <summary>
    /// One Melbemex measurement point or blast offered as a new structure: its name, the values
    /// the grid shows for it and its position (latitude/longitude, and the UTM x/y worked out
    /// from them).
    /// </summary>
    public class auxToAddStructure
    {
        public string Name { get; set; }
        public int PPV_Limit { get; set; }
        public double Lat { get; set; }
        public double Lng { get; set; }
        public int Acceleration { get; set; }
        public int Frequency { get; set; }
        public int Correction_X { get; set; }
        public int Correction_Y { get; set; }
        public bool based_in_G { get; set; }
        public double x { get; set; }
        public double y { get; set; }
    }
}
