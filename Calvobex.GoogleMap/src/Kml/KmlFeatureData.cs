/*
 * Carries the descriptive data of a KML feature: an author plus five strings. The public
 * constructor sets them directly, and the internal one parses them from JSON and builds the nested
 * KmlAuthor from its own fragment.
 */
namespace Calvobex.GoogleMap.Kml;

public class KmlFeatureData
{
    public KmlAuthor Author { get; set; } = null!;
    public string Description { get; set; } = null!;
    public string Id { get; set; } = null!;
    public string InfoWindowHtml { get; set; } = null!;
    public string Name { get; set; } = null!;
    public string Snippet { get; set; } = null!;

    public KmlFeatureData(KmlAuthor author, string description, string id, string infoWindowHtml, string name,
        string snippet)
    {
        Author = author;
        Description = description;
        Id = id;
        InfoWindowHtml = infoWindowHtml;
        Name = name;
        Snippet = snippet;
    }

    /// <summary>
    /// Values come back in key-filter order: author, description, id, info-window HTML, name,
    /// snippet. Unlike KmlAuthor, a JSON null leaves the property null here.
    /// </summary>
    internal KmlFeatureData(string featureDataJson, uint version)
    {
        string keysFilter = JsonParser.GetKeysFilter(version);

        string[] values = JsonParser.GetJsonValues(featureDataJson, keysFilter);

        // The author fragment is parsed with version + 1, so it uses the next version's key
        // filter.
        Author = values[0] == JsonParser.VALUE_NULL ? null : new KmlAuthor(values[0], version + 1);
        Description = values[1] == JsonParser.VALUE_NULL ? null : JsonParser.GetStringValue(values[1]);
        Id = values[2] == JsonParser.VALUE_NULL ? null : JsonParser.GetStringValue(values[2]);
        InfoWindowHtml = values[3] == JsonParser.VALUE_NULL ? null : JsonParser.GetStringValue(values[3]);
        Name = values[4] == JsonParser.VALUE_NULL ? null : JsonParser.GetStringValue(values[4]);
        Snippet = values[5] == JsonParser.VALUE_NULL ? null : JsonParser.GetStringValue(values[5]);
    }
}
