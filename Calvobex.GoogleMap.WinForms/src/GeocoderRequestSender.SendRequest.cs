using Calvobex.GoogleMap.Geocoding.Requests;

/// <summary>
/// The geocoding service's request senders, and the location request the sender leaves out.
/// </summary>
internal partial class GeocoderRequestSender
{
    internal void SendRequest(GeocoderAddressRequest request) => RenderFromRequest(request);

    internal void SendRequest(GeocoderPlaceIdRequest request) => RenderFromRequest(request);

    internal void SendRequest(GeocoderLocationRequest request)
    {
        request.Validate();
        Backend.ReadStringAsync("", new object[] { LocationRequestWriter.BuildLocationQuery(0, request) });
    }
}
