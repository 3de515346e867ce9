using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Calvobex.GoogleMap.DataLayers;
using Calvobex.GoogleMap.DataLayers.Geometries;
using Calvobex.GoogleMap.GeoData;
using Newtonsoft.Json.Linq;

namespace Calvobex.GoogleMap.DataLayers
{
    public partial class DataFeature
    {
        /// <summary>
        /// The feature as a GeoJSON Feature object: type, id, properties and geometry.
        /// </summary>
        internal object ToFlatGeoJson()
        {
            var result = new Dictionary<string, object>
            {
                { kstrType, kstrFeature },
            };
            if (Id != null)
                result.Add("id", Id);
            result.Add(kstrProperties, new Dictionary<string, string>(Properties));
            result.Add(kstrGeometry, Geometry?.BuildGeoJson());
            return result;
        }

        /// <summary>
        /// Whether the other feature, as the page reports it, is this one: the same id and
        /// geometry (compared as GeoJSON).
        /// </summary>
        internal bool Matches(DataFeature other)
        {
            return other != null && Id == other.Id &&
                JToken.DeepEquals(JToken.FromObject(Geometry?.BuildGeoJson() ?? new object()), JToken.FromObject(other.Geometry?.BuildGeoJson() ?? new object()));
        }

        internal bool IsSameFeature(DataFeature other) => Matches(other);

        internal bool ReadFeatureExtent(DataFeature other) => Matches(other);

        internal bool ReadFeatureBounds(DataFeature other) => Matches(other);
    }
}

internal partial class DataFeatureEventRaiser
{
    // The page's feature is read into a DataFeature under each name the event raisers use.
    private DataFeature ResolveFeature(dynamic extendedGeometry, string id, dynamic properties) => CreateFeature(extendedGeometry, id, properties);

    private DataFeature BuildFeature(dynamic extendedGeometry, string id, dynamic properties) => CreateFeature(extendedGeometry, id, properties);

    private DataFeature ReadFeatureTag(dynamic extendedGeometry, string id, dynamic properties) => CreateFeature(extendedGeometry, id, properties);

    private DataFeature ReadFeatureSource(dynamic extendedGeometry, string id, dynamic properties) => CreateFeature(extendedGeometry, id, properties);

    internal void RaiseDataLayerFeatureMouseClickEvent(dynamic extendedGeometry, string id, dynamic properties, double x, double y, double lat, double lng, Calvobex.GoogleMap.Events.MouseButtonOption button)
        => RaiseDataLayerFeatureMouseButtonEvent(extendedGeometry, id, properties, x, y, lat, lng, button);

    internal Task<StyleOptions> GetStylesAsync() => CreateInitDataLayerAsync();

    /// <summary>
    /// One feature as GeoJSON text.
    /// </summary>
    internal string GetDataFeatures(DataFeature feature) => this.serializer.Serialize(feature.ToFlatGeoJson());

    /// <summary>
    /// Reads a GeoJSON geometry object (type and coordinates, or geometries for a collection);
    /// anything else gives null.
    /// </summary>
    internal static Geometry ConvertToGeometry(object geoJson)
    {
        if (geoJson == null)
            return null;

        JToken token = geoJson as JToken ?? JToken.FromObject(geoJson);
        if (!(token is JObject geometry))
            return null;

        JToken coordinates = geometry["coordinates"];
        switch ((string)geometry["type"])
        {
            case "Point":
                return ToPoint(coordinates);
            case "MultiPoint":
                return new MultiPoint(coordinates.Select(ToPoint).ToList());
            case "LineString":
                return new LineString(new Path(ToLatLngs(coordinates)));
            case "MultiLineString":
                return new MultiLineString(coordinates.Select(line => new LineString(new Path(ToLatLngs(line)))).ToList());
            case "Polygon":
                return ToPolygon(coordinates);
            case "MultiPolygon":
                return new MultiPolygon(coordinates.Select(ToPolygon).ToList());
            case "GeometryCollection":
                return new GeometryCollection(geometry["geometries"].Select(item => ConvertToGeometry(item)).ToList());
            default:
                return null;
        }
    }

    // GeoJSON positions are [longitude, latitude].
    private static Point ToPoint(JToken position) => new Point((double)position[1], (double)position[0]);

    private static List<LatLng> ToLatLngs(JToken positions) => positions.Select(position => new LatLng((double)position[1], (double)position[0])).ToList();

    /// <summary>
    /// A GeoJSON polygon repeats its first position at the end of each ring; the ring keeps it
    /// once.
    /// </summary>
    private static Polygon ToPolygon(JToken rings)
    {
        return new Polygon(rings.Select(ring =>
        {
            List<LatLng> latLngs = ToLatLngs(ring);
            if (latLngs.Count > 1 && latLngs[0].Equals(latLngs[latLngs.Count - 1]))
                latLngs.RemoveAt(latLngs.Count - 1);
            return new LinearRing(latLngs);
        }).ToList());
    }
}

internal abstract partial class ConnectivityMonitorBase
{
    internal Task<string> InvokeScriptAsync(string script, object[] parameters) => ReadStringAsync(script, parameters);
}

namespace Calvobex.GoogleMap.GeoData.Extensions
{
    public static partial class PathExtensions
    {
        internal static string ToPath(List<Path> paths) => paths.ToJson();
    }
}
