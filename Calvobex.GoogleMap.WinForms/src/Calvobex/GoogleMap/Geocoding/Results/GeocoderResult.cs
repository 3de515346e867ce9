/*
 * Holds one geocoding result built from the service's JSON: address parts, formatted address,
 * geometry, place ID and type lists. PartialMatch is nullable, so a result without that value
 * stays null rather than false.
 */
using System.Collections.Generic;
using Calvobex.GoogleMap.Geocoding.Results;
using Newtonsoft.Json;

using Calvobex.GoogleMap.GeoData;




namespace Calvobex.GoogleMap.Geocoding.Results
{
	public class GeocoderResult
	{
		public List<GeocoderAddressComponent> AddressComponentCollection { get; set; }

		public string FormattedAddress { get; set; }

		public GeocoderGeometry Geometry { get; set; }

		public bool? PartialMatch { get; set; }

		public string PlaceId { get; set; }

		public List<string> PostcodeLocalityCollection { get; set; }

		public List<string> TypeCollection { get; set; }
	}
}
