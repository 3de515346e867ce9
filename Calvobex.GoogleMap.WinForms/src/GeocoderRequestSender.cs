using Calvobex.GoogleMap.Geocoding.Requests;

/// <summary>
/// Validates geocoding requests and passes them to the map backend.
/// </summary>
internal partial class GeocoderRequestSender
{
    /// <summary>
    /// Instantiates a new instance of the <see cref="GeocoderRequestSender"/> type.
    /// </summary>
    internal GeocoderRequestSender(ConnectivityMonitorBase backend)
    {
        Backend = backend;
    }

    /// <summary>
    /// The backend that receives the geocoding requests.
    /// </summary>
    internal ConnectivityMonitorBase Backend
    {
        get;
        private set;
    }

    /// <summary>
    /// Validates a <see cref="GeocoderAddressRequest"/> and passes it to the backend.
    /// </summary>
    /// <param name="request">The geocoding request to send.</param>
    internal void RenderFromRequest(GeocoderAddressRequest request)
    {
        request.Validate();
        Backend.ReadStringAsync("", new object[] { AddressRequestWriter.BuildAddressQuery(0, request) });
    }

    /// <summary>
    /// Validates a <see cref="GeocoderPlaceIdRequest"/> and passes it to the backend.
    /// </summary>
    /// <param name="request">The geocoding request to send.</param>
    internal void RenderFromRequest(GeocoderPlaceIdRequest request)
    {
        request.Validate();

        Backend.ReadStringAsync("", new object[] { PlaceIdRequestWriter.BuildPlaceIdQuery(0, request) });
    }
}
