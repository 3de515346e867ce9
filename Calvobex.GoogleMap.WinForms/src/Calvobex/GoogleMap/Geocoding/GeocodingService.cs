/*
 * Sends geocoding and reverse geocoding requests through a shared request sender and reports the
 * replies as typed events. The Begin methods only send the request. Results arrive later through
 * the internal Raise methods, which parse the JSON text into GeocoderResult lists and cast the
 * integer status to GeocoderStatusOption.
 */
using System;
using Calvobex.GoogleMap.Geocoding.Requests;
using Calvobex.GoogleMap.Geocoding.Results;
using Newtonsoft.Json;
using System.Collections.Generic;




namespace Calvobex.GoogleMap.Geocoding
{
	public class GeocodingService
	{
		public event EventHandler<GeocodingCompletedEventArgs> GeocodingCompleted;

		public event EventHandler<ReverseGeocodingCompletedEventArgs> ReverseGeocodingCompleted;

		private readonly GeocoderRequestSender requestSender;

		internal GeocodingService(GeocoderRequestSender requestSender)
		{
			this.requestSender = requestSender;
		}

		internal void RaiseGeocodingCompleted(int status, string resultsJson)
		{
			// With no subscriber the method returns before parsing, so unheard replies cost no
			// JSON work.
			if (GeocodingCompleted == null)
			{
				return;
			}
			List<GeocoderResult> results = ResultParser.ParseResults(Numbers.hyp(1), resultsJson);
			// The integer is cast without a range check, so an unnamed status code still reaches
			// handlers as a numeric enum value.
			GeocodingCompleted(this, new GeocodingCompletedEventArgs((GeocoderStatusOption)status, results));
		}

		internal void RaiseReverseGeocodingCompleted(int status, string resultsJson)
		{
			if (ReverseGeocodingCompleted == null)
			{
				return;
			}
			List<GeocoderResult> results = ResultParser.ParseResults(Numbers.hyp(1), resultsJson);
			ReverseGeocodingCompleted(this, new ReverseGeocodingCompletedEventArgs((GeocoderStatusOption)status, results));
		}

		/// <summary>
		/// Each Begin method makes the same call on requestSender.Backend before requestSender.SendRequest, so
		/// keep that order when adding another request type.
		/// </summary>
		public void BeginGeocoding(GeocoderAddressRequest request)
		{
			requestSender.Backend.__naa3073d5d3b63f4b26934035();
			requestSender.SendRequest(request);
		}

		public void BeginReverseGeocoding(GeocoderLocationRequest request)
		{
			requestSender.Backend.__naa3073d5d3b63f4b26934035();
			requestSender.SendRequest(request);
		}

		/// <summary>
		/// This overload differs from the location one only in the request type passed to
		/// SendRequest.
		/// </summary>
		public void BeginReverseGeocoding(GeocoderPlaceIdRequest request)
		{
			requestSender.Backend.__naa3073d5d3b63f4b26934035();
			requestSender.SendRequest(request);
		}
	}
}
