/*
 * Builds a GeoJSON FeatureCollection as a dictionary with a type entry and a features array,
 * filled in list order from each feature's flat GeoJSON.
 */
using System;
using System.Collections.Generic;
using Calvobex.GoogleMap.DataLayers;

internal static class FeatureCollectionWriter
{
    private const string typeString = "type";
    private const string featureCollectionString = "FeatureCollection";
    private const string featuresString = "features";

    internal static Object ToFeatureCollection(this List<DataFeature> c)
    {
        // A null or empty list yields null, not an empty collection, so callers must handle a
        // missing result.
        if (c == null || c.Count <= 0) return null;

        var result = new Dictionary<string, Object>
        {
            { typeString, featureCollectionString }
        };

        var features = new Object[c.Count];
        for (var i = 0; i < c.Count; i++) features[i] = c[i].ToFlatGeoJson();
        result.Add(featuresString, features);

        return result;
    }
}
