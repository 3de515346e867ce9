using System.Diagnostics.CodeAnalysis;
using System.Text;
using Calvobex.GoogleMap.Geocoding.Requests;

internal class RequestParameterWriter
{
    #region Public Static Methods

    /// <summary>
    /// Produces a string that can be utilized within the Google Maps api query
    /// </summary>
    /// <param name="ver">Version of Json Version</param>
    /// <param name="request">Geocoder Request</param>
    /// <returns>Returns fully qualified string or Blank if request is null.</returns>
    [SuppressMessage("ReSharper", "ObjectCreationAsStatement")]
    public static string BuildRequestParameters(int ver, GeocoderRequest request)
    {
        // check for valid request
        if (request == null) return Common.BlankString;

        // Variables
        var separator = ValueParser.GetSeparator(ver);
        var sb = new StringBuilder();

        // Set values into StringBuilder
        sb.Append(BoundsFormatter.FormatBounds(ver + 1, request.Bounds));
        sb.Append(separator);
        sb.Append(GeocoderComponentCodec.FormatComponents(ver + 1, request.ComponentRestrictions));
        sb.Append(separator);
        sb.Append(ValueParser.EmptyToPlaceholder(request.Region));

        // Return data back into framework for parsing
        return sb.ToString();
    }

    #endregion Public Static Methods
}
