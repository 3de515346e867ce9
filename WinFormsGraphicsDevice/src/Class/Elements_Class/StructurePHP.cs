using System;

namespace WinFormsGraphicsDevice.Class.Elements_Class
{
    /// <summary>
    /// A structure near the blast as kept in MapInformationAndStructures: plain values only (the
    /// colour as R, G, B) so that it goes to JSON and into the design file without its Main.
    /// </summary>
    [Serializable]
    public class StructurePHP
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Latitude { get; set; }
        public double Logitude { get; set; }
        public double Cx { get; set; }
        public double Cy { get; set; }
        public int R { get; set; }
        public int G { get; set; }
        public int B { get; set; }
        public double Ppv { get; set; }
        public PPVFinlandCalculator PpvFinlandCalculator { get; set; }
        public bool Valid { get; set; }

        public StructurePHP getCopy()
        {
            StructurePHP copy = (StructurePHP)MemberwiseClone();
            copy.PpvFinlandCalculator = PpvFinlandCalculator?.getCopy();
            return copy;
        }
    }
}
