using Calvobex.GoogleMap.Geocoding.Requests;

/// <summary>
/// The geocoding service's names for the sender's backend and its request senders, and the
/// location request the sender leaves out.
/// </summary>
internal partial class GeocoderRequestSender
{
    internal ConnectivityMonitorBase iee => Backend;

    internal void dfj(GeocoderAddressRequest request) => RenderFromRequest(request);

    internal void dfj(GeocoderPlaceIdRequest request) => RenderFromRequest(request);

    internal void dfj(GeocoderLocationRequest request)
    {
        request.Validate();
        Backend.ReadStringAsync("", new object[] { LocationRequestWriter.BuildLocationQuery(0, request) });
    }
}
