/*
 * Carries a reverse geocoding outcome to ReverseGeocodingCompleted handlers as a status plus the
 * parsed result list, both still settable after construction.
 */
using System;
using Calvobex.GoogleMap.Geocoding.Results;
using Newtonsoft.Json;
using System.Collections.Generic;




namespace Calvobex.GoogleMap.Geocoding
{
	public class ReverseGeocodingCompletedEventArgs : EventArgs
	{
		public GeocoderStatusOption Status { get; set; }

		public List<GeocoderResult> ResultCollection { get; set; }

		public ReverseGeocodingCompletedEventArgs(GeocoderStatusOption status, List<GeocoderResult> resultCollection)
		{
			ResultCollection = resultCollection;
			Status = status;
		}
	}
}
