using System;
using System.Threading.Tasks;
using Calvobex.GoogleMap.Geocodings.Requests;

namespace Calvobex.GoogleMap.Geocodings
{
	/// <summary>
	/// Implements the Geocoding API.
	/// </summary>
	public sealed class Geocoder
	{
		private readonly Action beginGeocoding;
		private readonly Func<string, object[], Task> jsFunctionExecutorAsync;

		/// <summary>
		/// Both callbacks are stored as given and invoked on every request, so neither may be null.
		/// </summary>
		internal Geocoder(Action beginGeocoding, Func<string, object[], Task> jsFunctionExecutorAsync)
		{
			this.beginGeocoding = beginGeocoding;
			this.jsFunctionExecutorAsync = jsFunctionExecutorAsync;
		}

		/// Begin geocoding an address provided in the given GeocoderAddressRequest.
		public async Task BeginGeocodingAsync(GeocoderAddressRequest request)
		{
			// The begin callback runs before validation, so it fires even when Validate rejects
			// the request and the script call is never made.
			beginGeocoding();
			request.Validate();
			// Every overload calls the same "geocode" script function, passing the request
			// serialized with content id 0 as its single argument.
			await jsFunctionExecutorAsync("geocode", new object[] {request.ToJson(0)});
		}

		/// Begin geocoding a location provided in the given GeocoderLocationRequest.
		public async Task BeginGeocodingAsync(GeocoderLocationRequest request)
		{
			beginGeocoding();
			request.Validate();
			await jsFunctionExecutorAsync("geocode", new object[] {request.ToJson(0)});
		}

		/// Begin geocoding an id provided in the given GeocoderPlaceIdRequest.
		public async Task BeginGeocodingAsync(GeocoderPlaceIdRequest request)
		{
			beginGeocoding();
			request.Validate();
			await jsFunctionExecutorAsync("geocode", new object[] {request.ToJson(0)});
		}
	}
}
