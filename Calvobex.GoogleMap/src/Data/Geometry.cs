/*
 * Abstract base for the data-layer geometry kinds. Each subclass passes its EGeometryType to the
 * protected constructor, and the private setter leaves Type fixed after construction.
 */
using Calvobex.GoogleMap.JavaScript;

namespace Calvobex.GoogleMap.Data
{
    public abstract class Geometry : WebMessage
    {
        internal static readonly string TYPE;
        internal static readonly string TYPEJS;

        private EGeometryType _type;

        public EGeometryType Type { get => this._type; private set => this._type = value; }

        protected Geometry(EGeometryType type)
        {
            this.Type = type;
        }

        public abstract void Clear();

        internal abstract object ToObject();
    }

}
