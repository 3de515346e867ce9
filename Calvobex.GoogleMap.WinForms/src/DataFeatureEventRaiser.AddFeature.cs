/*
 * Turns a dynamically typed geometry, id and property set into a DataFeature, adds it to
 * DataFeatures and passes it to LayerEvents. When ConvertToGeometry gives null, CreateFeature
 * returns null and nothing is added.
 */
using Calvobex.GoogleMap.DataLayers;
using Calvobex.GoogleMap.DataLayers.Geometries;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;
using Newtonsoft.Json;

internal partial class DataFeatureEventRaiser
{
    private DataFeature CreateFeature(dynamic extendedGeometry, string id, dynamic properties)
    {
        var geometry = ConvertToGeometry(extendedGeometry);
        if (geometry == null)
        {
            return null;
        }

        var dataFeature = new DataFeature
        {
            Geometry = geometry,
        };

        if (id != null)
        {
            dataFeature.Id = id;
        }

        // Any exception while copying properties is swallowed, so the feature is still returned
        // with the properties copied before the failure.
        try
        {
            var propertiesFromGeoJson = properties.AllPropertiesFromGeoJson();
            foreach (var propertyFromGeoJson in propertiesFromGeoJson)
            {
                // Entries with a null or empty key are skipped.
                if (!string.IsNullOrEmpty(propertyFromGeoJson.key))
                {
                    dataFeature.Properties.Add(propertyFromGeoJson.key, propertyFromGeoJson.value);
                }
            }
        }
        catch { }

        return dataFeature;
    }

    internal void RaiseDataLayerAddFeatureEvent(dynamic extendedGeometry, string id, dynamic properties)
    {
        var dataFeature = CreateFeature(extendedGeometry, id, properties);
        if (dataFeature == null)
        {
            return;
        }
        // The feature is already in DataFeatures when LayerEvents runs.
        DataFeatures.Add(dataFeature);
        LayerEvents(dataFeature);
    }
}
