using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Controles.Import
{
    /// <summary>
    /// The parameters of a default terrain for DefaultTerrain.startTriangulationUsingDefault:
    /// which model (1 to 6) and its geometry (widths, heights, slope angles, toe width, bench
    /// widths, altitudes and azimuth in degrees), placed at startPoint (x, y, z).
    /// </summary>
    public class DefaultTerrainProperties
    {
        public int model { get; set; }
        public List<double> startPoint { get; set; } = new List<double> { 0, 0, 0 };
        public float Width { get; set; }
        public float Width2 { get; set; }
        public float Height { get; set; }
        public float Angle { get; set; }
        public float Angle2 { get; set; }
        public float widtchToe { get; set; }
        public float azimuth { get; set; }
        public float altitud { get; set; }
        public float altitud2 { get; set; }
        public float benchWidth { get; set; }
        public float benchWidth2 { get; set; }
    }
}
