using System.Diagnostics;
using Newtonsoft.Json;

namespace Calvobex.GoogleMap.GeoData
{
    public class LatLngBounds
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]

        private LatLng swLatLng;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]

        private LatLng neLatLng;

        /// <summary>
        /// Stellt den Südwest Punkt für ein Rechteck dar und muss unter dem ne-Punkt sein.
        /// </summary>
        public LatLng SwLatLng { get => swLatLng; private set => swLatLng = value; }

        /// <summary>
        /// Stellt den Nordost Punkt für ein Rechteck dar und muss größer als der sw-Punkt sein.
        /// </summary>
        public LatLng NeLatLng { get => neLatLng; private set => neLatLng = value; }
        
        /// <summary>
        /// Erstellt ein neues Objekt für ein Rechteck
        /// </summary>
        public LatLngBounds(double swLat, double swLng, double neLat, double neLng)
        {
            SwLatLng = new LatLng(swLat, swLng);
            NeLatLng = new LatLng(neLat, neLng);
        }

        /// <summary>
        /// Kopiert ein LatLngBounds-Objekt
        /// </summary>
        public LatLngBounds(LatLngBounds latLngBounds)
        {
            SwLatLng = new LatLng(latLngBounds.SwLatLng);
            NeLatLng = new LatLng(latLngBounds.NeLatLng);
        }

        /// <summary>
        /// Hash Summe aus allen Eigenschaften
        /// </summary>
        public override int GetHashCode()
        {
            int result = SwLatLng.GetHashCode() ^ NeLatLng.GetHashCode();
            return result;
        }
    }
}
