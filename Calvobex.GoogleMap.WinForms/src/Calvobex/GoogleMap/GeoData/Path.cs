using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Newtonsoft.Json;

namespace Calvobex.GoogleMap.GeoData
{
    public class Path
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<LatLng> latLngs;

        public List<LatLng> LatLngs { get => latLngs; private set => latLngs = value; }
        
        /// <summary>
        /// Erstell ein neues Listen-Pfad-Objekt
        /// </summary>
        public Path()
        {
            latLngs = new List<LatLng>();
        }

        /// <summary>
        /// Erstellt ein neues Listen-Pfad-Objekt aus einer vorhandenen Liste
        /// </summary>
        public Path(List<LatLng> latLngs)
        {
            this.latLngs = latLngs ?? new List<LatLng>();

        }

        public void Clear()
        {
            LatLngs.Clear();
        }

        /// <summary>
        /// überprüft ob dieses Listen-Pfad-Objekt mit einem anderen übereinstimmt.
        /// </summary>
        public override bool Equals(object obj)
        {

            if (this == obj)
                return true;
            if (obj == null)
                return false;
            if (!(obj is Path other))
                return false;

            return LatLngs.SequenceEqual(other.LatLngs);
        }

        /// <summary>
        /// gibt einen Hashcode zurück.
        /// </summary>
        public override int GetHashCode()
        {
            int result = LatLngs.GetHashCode();
            return result;
        }
    }
}
