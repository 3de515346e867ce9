/*
 * Serves as the abstract base for data-layer geometries. Each subclass fixes its
 * GeometryTypeOption through the protected constructor and must supply Clear and a GeoJSON
 * builder.
 */
namespace Calvobex.GoogleMap.DataLayers.Geometries
{
    public abstract class Geometry
    {
        #region 成员

        /// <summary>
        /// These key names are shared with subclasses inside the assembly for building GeoJSON
        /// objects.
        /// </summary>
        internal const string TypeKey = "type";
        internal const string CoordinatesKey = "coordinates";

        #endregion

        #region 构造方法

        protected Geometry(GeometryTypeOption type)
        {
            this.Type = type;
        }

        #endregion

        #region 属性

        public GeometryTypeOption Type { get; private set; }

        #endregion

        #region 方法

        public abstract void Clear();
        internal abstract object BuildGeoJson();
        /// <summary>
        /// The hash comes from the type alone, so geometries of one type always collide whatever
        /// their coordinates.
        /// </summary>
        public override int GetHashCode()
        {
            GeometryTypeOption type = this.Type;
            return type.GetHashCode();
        }

        #endregion
    }
}
