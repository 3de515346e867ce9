/*
 * Holds the data of one found place as plain settable properties, from address parts and phone
 * numbers to geometry, photos, reviews, rating and types. The nullable value types
 * (PermanentlyClosed, PriceLevel, Rating, UtcOffset) can stay null rather than take a default. No
 * constructor is declared, so every list and string property stays null until it is assigned.
 */
using System.Collections.Generic;
using Calvobex.GoogleMap.Geocoding;


namespace Calvobex.GoogleMap.Places.Result
{
	public class PlaceResult
	{
		public List<GeocoderAddressComponent> AddressComponents { get; set; }

		public List<PlaceAspectRating> Aspects { get; set; }

		public string FormattedAddress { get; set; }

		public string FormattedPhoneNumber { get; set; }

		public PlaceGeometry Geometry { get; set; }

		public List<string> HtmlAttributions { get; set; }

		public string Icon { get; set; }

		public string InternationalPhoneNumber { get; set; }

		public string Name { get; set; }

		public bool? PermanentlyClosed { get; set; }

		public List<PlacePhoto> Photos { get; set; }

		public string PlaceId { get; set; }

		public PriceLevelOption? PriceLevel { get; set; }

		public double? Rating { get; set; }

		public List<PlaceReview> Reviews { get; set; }

		public List<string> Types { get; set; }

		public string Url { get; set; }

		public int? UtcOffset { get; set; }

		public string Vicinity { get; set; }

		public string Website { get; set; }
	}
}
