/*
 * Restricts a text search to a circle around a point. Location and Radius are checked in their
 * setters and again in Validate, then appended after the base parameters.
 */
using System;

namespace Calvobex.GoogleMap.Places;

public class TextSearchFromLocationRadiusRequest : TextSearchRequest
{
    public GeoData.LatLng Location {
        get => field;
        // A null Location throws ArgumentException at assignment, so the constructor rejects it
        // before any request is built.
        set =>
            field = value ?? throw new ArgumentException(nameof(Location) + " can't be null");
    } = null!;

    public double Radius {
        get => field;
        set {
            ArgumentValidator.AssertIsPositive(value, nameof(Radius));
            field = value;
        }
    }

    public TextSearchFromLocationRadiusRequest(
        GeoData.LatLng loation,
        double radius,
        string query,
        Cultures.ECultureType? preferredCultureInResults = null) : base(query, preferredCultureInResults)
    {
        Location = loation;
        Radius = radius;
    }

    public override void Validate()
    {
        base.Validate();

        ArgumentValidator.AssertNotNull(Location, nameof(Location));
        ArgumentValidator.AssertIsPositive(Radius, nameof(Radius));
    }

    internal override string ToJson(uint version)
    {
        string url = base.ToJson(version);

        // With Lat 48.85, Lng 2.35 and Radius 500, invariant formatting gives
        // &location=48.85,2.35&radius=500 in any culture.
        url += FormattableString.Invariant($"&location={Location.Lat},{Location.Lng}&radius={Radius}");

        return url;
    }
}
