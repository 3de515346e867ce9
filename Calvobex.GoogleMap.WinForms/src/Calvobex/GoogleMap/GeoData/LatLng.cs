using System.Diagnostics;
using Newtonsoft.Json;

namespace Calvobex.GoogleMap.GeoData
{
    public class LatLng
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]

        private double lat;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]

        private double lng;

        /// <summary>
        /// Stellt einen Breitengrad dar
        /// </summary>
        public double Lat { get => lat; set => lat = value; }

        /// <summary>
        /// Stellt einen Längengrad dar
        /// </summary>
        public double Lng { get => lng; set => lng = value; }

        /// <summary>
        /// Erstellt ein neues objekt mit Laengen und Breitengrad
        /// </summary>
        public LatLng()
        {
        }

        /// <summary>
        /// Erstellt ein neues objekt mit Laengen und Breitengrad
        /// </summary>
        public LatLng(double lat, double lng)
        {
            Lat = lat;
            Lng = lng;
        }

        /// <summary>
        /// Erstellt eine kopie von LatLng
        /// </summary>
        public LatLng(LatLng latLng)
        {
            Lat = latLng.Lat;
            Lng = latLng.Lng;
        }

        /// <summary>
        /// prüft, ob dieses LatLng-Objekt mit einem anderem LatLng-Objekt übereinstimmt.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;
            if (obj == null)
                return false;
            if (!(obj is LatLng latLng))
                return false;

            if (Lat != latLng.Lat)
                return false;
            if (Lng != latLng.Lng)
                return false;
            return true;
        }

        /// <summary>
        /// gibt basierend auf zwei Zahlen einen Hashcode zurück
        /// </summary>
        public override int GetHashCode()
        {
            int result = Lat.GetHashCode() ^ Lng.GetHashCode();
            return result;
        }

        /// <summary>
        /// gibt einen String zurück
        /// </summary>
        public override string ToString()
        {
            var sb = new System.Text.StringBuilder();
            sb.Append("lat/lng: (");
            sb.Append(Lat);
            sb.Append(",");
            sb.Append(Lng);
            sb.Append(")");
            return sb.ToString();
        }

        /// <summary>
        /// Takes the latitude and longitude of another position; a null position changes nothing.
        /// </summary>
        public void CopyFrom(LatLng latLng)
        {
            if (latLng == null)
                return;

            lat = latLng.Lat;
            lng = latLng.Lng;
        }
    }
}
