/*
 * Groups Polygon geometries, either from a caller's list or parsed from text using two separators.
 * The polygon separator is built from DEPTH and the ring separator from DEPTH plus 2. Each
 * even-indexed polygon piece becomes a list of ring paths, which is wrapped with the public
 * Polygon constructor.
 */
using System.Collections.Generic;
using Calvobex.GoogleMap.GeoData;

namespace Calvobex.GoogleMap.Data
{
    public class MultiPolygon : Geometry
    {
        private List<Polygon> _polygons;

        public List<Polygon> Polygons { get => this._polygons; private set => this._polygons = value; }

        public MultiPolygon(List<Polygon> polygons) : base(EGeometryType.MultiPolygon)
        {
            this.Polygons = polygons;
        }

        internal MultiPolygon(string text, uint DEPTH) : base(EGeometryType.MultiPolygon)
        {
            string ringSeparator;
            string[] pieces;
            string polygonSeparator;
            int i;
            List<Path> rings;
            this.Polygons = new List<Polygon>();
            if (text == EmptyCodes.NULL)
            {
                // Text equal to EmptyCodes.NULL leaves Polygons empty but non-null.
                return;
            }

            polygonSeparator = DEPTH.Dement();
            // For DEPTH 1, polygons are split with 1.Dement() and rings with 3.Dement().
            ringSeparator = (DEPTH + 2).Dement();
            pieces = text.Splement(polygonSeparator);

            i = 0;
            while (true)
            {
                if (i >= pieces.Length)
                    break;
                string piece;
                // A new ring list for each piece keeps polygons from sharing or accumulating each
                // other's rings.
                rings = new List<Path>();                
                piece = pieces[i];                    
                rings.Add(piece, ringSeparator, EmptyCodes.NULL);
                this.Polygons.Add(new Polygon(rings));
                // Only indices 0, 2, 4 and so on are read, as in the other multi-geometry parsers.
                i += 2;
                continue;
            }
        }

        public override void Clear()
        {
            
        }

        internal override object ToObject()
        {
            return null;
        }
    }
}
