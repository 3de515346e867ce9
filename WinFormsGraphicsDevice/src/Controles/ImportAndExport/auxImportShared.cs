/*
 * A plain data holder for one explosive entry. It has an Import flag, the explosive type and name,
 * and numeric properties for density, length, weight, width, RWS, price and VoD. The class
 * contains no validation or logic.
 */
using System;

namespace WinFormsGraphicsDevice.Controles.ImportAndExport
{
    public class auxImportShared
    {
        public bool Import { get; set; }
        public WinFormsGraphicsDevice.Class.Elements_Class.Explosives.typeOfExplosive Type { get; set; }
        public string Name { get; set; }
        public double Density { get; set; }
        public double Length { get; set; }
        public double Weight { get; set; }
        public double Width { get; set; }
        public double RWS { get; set; }
        public double Price { get; set; }
        public double VoD { get; set; }   
    }
}
