/*
 * Base for text place searches. It holds the query string plus optional Region and Type and
 * extends the base request parameters with them; subclasses append their area restriction after
 * these.
 */
using System;

namespace Calvobex.GoogleMap.Places;

public abstract class TextSearchRequest : PlaceRequest
{
    public string Query {
        get => field;
        set {
            ArgumentValidator.AssertNotNull(value, nameof(Query));
            field = value;
        }
    } = null!;

    public String? Region { get; set; }
    public String? Type { get; set; }

    public TextSearchRequest(string query, Cultures.ECultureType? preferredCultureInResults) : base(
        preferredCultureInResults)
    {
        Query = query;
        Region = null;
        Type = null;
    }

    public override void Validate()
    {

        ArgumentValidator.AssertNotNull(Query, nameof(Query));
    }

    internal override string ToJson(uint version)
    {
        string url = base.ToJson(version);

        // Query is escaped before it is appended.
        url += $"&query={Uri.EscapeDataString(Query)}";

        // Region is passed on unescaped, while Type is escaped first, so "night club" becomes
        // night%20club. A null Type passes null on.
        url += Region.AppendIfNotEmpty("&region=");
        url += (Type != null ? Uri.EscapeDataString(Type) : null).AppendIfNotEmpty("&type=");

        return url;
    }
}
