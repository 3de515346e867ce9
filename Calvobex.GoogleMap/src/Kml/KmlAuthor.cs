/*
 * Holds a KML author's email, name and URI. The public constructor leaves all three empty, and the
 * internal one fills them from a JSON fragment.
 */
namespace Calvobex.GoogleMap.Kml;

public class KmlAuthor
{
    /// <summary>
    /// Each setter turns null into an empty string, so these three properties never read back as
    /// null.
    /// </summary>
    public string Email {
        get => field;
        set => field = value ?? string.Empty;
    }

    public string Name {
        get => field;
        set => field = value ?? string.Empty;
    }

    public string Uri {
        get => field;
        set => field = value ?? string.Empty;
    }

    public KmlAuthor()
    {
        Email = string.Empty;
        Name = string.Empty;
        Uri = string.Empty;
    }

    /// <summary>
    /// Values are picked using the key filter for the given version. A JSON null assigned here
    /// becomes an empty string through the setters.
    /// </summary>
    internal KmlAuthor(string authorJson, uint version)
    {
        string keysFilter = JsonParser.GetKeysFilter(version);

        string[] values = JsonParser.GetJsonValues(authorJson, keysFilter);

        Email = values[0] == JsonParser.VALUE_NULL ? null : JsonParser.GetStringValue(values[0]);
        Name = values[1] == JsonParser.VALUE_NULL ? null : JsonParser.GetStringValue(values[1]);
        Uri = values[2] == JsonParser.VALUE_NULL ? null : JsonParser.GetStringValue(values[2]);
    }
}
