/*
 * Sends elevation requests through the invoker given at construction: each request is serialized
 * to JSON, which is then passed as the only argument of ReadStringAsync.
 */
using Calvobex.GoogleMap.Elevation;

internal class ServiceChannel
{
	internal ConnectivityMonitorBase Invoker { get; private set; }

	internal ServiceChannel(ConnectivityMonitorBase invoker)
	{
		Invoker = invoker;
	}

	internal void SendElevationRequest(LocationElevationRequest request)
	{
		string json = RequestSerializer.GetElevationRequest(0, request);
		Invoker.ReadStringAsync(StringLookup2.hyx("", 57547), new object[] { json });
	}
}
