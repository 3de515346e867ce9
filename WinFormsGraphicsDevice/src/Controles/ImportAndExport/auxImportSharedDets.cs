/*
 * A plain data holder for one detonator entry. It has an Import flag, the detonator type, a name,
 * a price, and two time values, one in-hole and one surface. There is no logic.
 */
using System;

namespace WinFormsGraphicsDevice.Controles.ImportAndExport
{
    public class auxImportSharedDets
    {
        public bool Import { get; set; }
        public WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator Type { get; set; }
        public string Name { get; set; }
        public double Price { get; set; }
        public double Time_Inhole { get; set; }
        public double Time_Surface { get; set; }
    }
}
