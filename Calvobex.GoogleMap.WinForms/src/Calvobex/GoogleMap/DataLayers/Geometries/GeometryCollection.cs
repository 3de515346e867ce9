/*
 * Holds a list of child geometries as a single geometry. Clear empties each child and then the
 * list. BuildGeoJson nests each child's own GeoJSON object under the "geometries" key, next to the
 * type.
 */
namespace Calvobex.GoogleMap.DataLayers.Geometries
{
    using System.Collections.Generic;

    public partial class GeometryCollection : Geometry
    {
        #region 成员

        private const string JSON_KEY_GEOMETRIES = "geometries";

        #endregion

        #region 构造方法

        public GeometryCollection(List<Geometry> geometries) : base(GeometryTypeOption.GeometryCollection)
        {
            // Null becomes an empty list, so Clear never meets a null list.
            this.Geometries = geometries ?? new List<Geometry>();
        }

        #endregion

        #region 属性

        public List<Geometry> Geometries { get; private set; }

        #endregion

        #region 方法

        public override void Clear()
        {
            // Children are cleared first, so geometries also referenced elsewhere end up empty
            // too.
            foreach (Geometry geometry in this.Geometries)
            {
                geometry.Clear();
            }
            this.Geometries.Clear();
        }

        /// <summary>
        /// Returns a dictionary rather than text, and each child builds its own object, so a child
        /// collection builds its children in turn.
        /// </summary>
        internal override object BuildGeoJson()
        {
            var data = new Dictionary<string, object>();
            data.Add(TypeKey, Type.ToString());
            // There is one slot per child, in list order; an empty collection still writes the
            // "geometries" key, holding an empty array.
            var geometries = new object[this.Geometries.Count];

            for (int g = 0; g < geometries.Length; g++)
                geometries[g] = this.Geometries[g].BuildGeoJson();

            data.Add(JSON_KEY_GEOMETRIES, geometries);
            return data;
        }

        #endregion
    }
}
