/*
 * Two plain data holders with no behaviour. seismographShow carries a reading's label, blast name,
 * geographic and planar coordinates, transverse, longitudinal, vertical and sum values, distance,
 * charge, author, display colour and further numeric fields. mapPoint pairs a marker icon layer
 * with a string id.
 */
namespace WinFormsGraphicsDevice.Controles.FragmentationAndVibration
{
    public class seismographShow
    {
        public bool Use { get; set; }
        public string Label { get; set; }
        public string BlastName { get; set; }

        public double Lat { get; set; }
        public double Lng { get; set; }

        public double X { get; set; }
        public double Y { get; set; }

        public double Transv { get; set; }
        public double Long { get; set; }
        public double Vert { get; set; }
        public double Sum { get; set; }

        public double Distance { get; set; }
        public double Charge { get; set; }
        
        public string CreatedBy { get; set; }

        public System.Drawing.Color color { get; set; }

        public double acce { get; set; }
        public double freq { get; set; }

        public double fk { get; set; }

        public double v1 { get; set; }
        
        /// <summary>
        /// Stored as an int, not a bool, so more than two values can be held.
        /// </summary>
        public int useValuBasedG { get; set; }
    }

    public class mapPoint
    {
        public Calvobex.GoogleMap.FeatureLayers.MarkerLayers.IconLayer layer;
        public string id;
    }
}
