/*
 * Holds a list of nested geometries, either supplied by a caller or parsed from text at a given
 * depth; both constructors record the kind as GeometryCollection.
 */
using System.Collections.Generic;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.Directions;
using Calvobex.GoogleMap.Exceptions;
using Calvobex.GoogleMap.JavaScript;

namespace Calvobex.GoogleMap.Data
{
    public class GeometryCollection : Geometry
    {
        private static readonly string TYPE;

        private List<Geometry> _geometries;

        public List<Geometry> Geometries { get => this._geometries; private set => this._geometries = value; }

        public GeometryCollection(List<Geometry> geometries) : base(EGeometryType.GeometryCollection)
        {
            // The caller's list is stored by reference, so later changes to it show through
            // Geometries.
            this.Geometries = geometries;
        }

        internal GeometryCollection(string text, uint DEPTH) : base(EGeometryType.GeometryCollection)
        {            
            // The list must exist before the Add overload taking text and depth fills it.
            this.Geometries = new List<Geometry>();
            this.Geometries.Add(text, DEPTH);           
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
