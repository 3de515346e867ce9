/*
 * Adds a bounds restriction to a text search by appending the rectangle's corners after the base
 * request's parameters.
 */
using System;

namespace Calvobex.GoogleMap.Places;

public class TextSearchFromBoundsRequest : TextSearchRequest
{
    public GeoData.LatLngBounds Bounds {
        get => field;
        set {
            ArgumentValidator.AssertNotNull(value, nameof(Bounds));
            field = value;
        }
    } = null!;

    public TextSearchFromBoundsRequest(
        GeoData.LatLngBounds bounds,
        string query,
        Cultures.ECultureType? preferredCultureInResults = null) : base(query, preferredCultureInResults)
    {
        Bounds = bounds;
    }

    internal override string ToJson(uint version)
    {
        string url = base.ToJson(version);

        // Invariant formatting keeps a '.' decimal separator in every culture, so a South of -33.5
        // gives lat1=-33.5 rather than -33,5. lat1/long1 are the south-west corner and lat2/long2
        // the north-east.
        url += FormattableString.Invariant($"&restriction_type=bounds&lat1={Bounds.South}&long1={Bounds.West}&lat2={Bounds.North}&long2={Bounds.East}");

        return url;
    }
}
