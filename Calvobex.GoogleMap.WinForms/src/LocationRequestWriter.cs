using System.Text;
using Calvobex.GoogleMap.Geocoding.Requests;

internal class LocationRequestWriter
{
    #region Public Static Methods

    /// <summary>
    /// Produces a string that can be utilized within the Google Maps api query
    /// </summary>
    /// <param name="ver">Version of Json Version</param>
    /// <param name="request">Geocoder Request</param>
    /// <returns>Returns fully qualified string or Blank if request is null.</returns>
    public static string BuildLocationQuery(int ver, GeocoderLocationRequest request)
    {
        // check for valid request
        if (request == null) return Common.BlankString;

        // Variables
        var sb = new StringBuilder();

        // Adds Location
        sb.Append(LocationFormatter.FormatLocation(ver + 1, request.Location));

        // Adds separator
        sb.Append(ValueParser.GetSeparator(ver));

        // Add GeocoderRequest
        sb.Append(RequestParameterWriter.BuildRequestParameters(ver + 1, request));

        // Return result
        return sb.ToString();
    }

    #endregion Public Static Methods
}
