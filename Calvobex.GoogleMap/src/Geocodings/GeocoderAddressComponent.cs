using System.Collections.Generic;

namespace Calvobex.GoogleMap.Geocodings
{
	/// <summary>
	/// Represents the components in an address. The geocoder returns
	/// address components in the GeocodingResult.AddressComponents property.
	/// </summary>
	public class GeocoderAddressComponent
	{
		/// Create a new GeocoderAddressComponent object.
		public GeocoderAddressComponent(string longName, string shortName, List<string> types)
		{
			LongName = longName;
			ShortName = shortName;
			Types = types;
		}

		/// <summary>
		/// Builds a component from script output whose separators are derived from contentId.
		/// </summary>
		internal GeocoderAddressComponent(string json, uint contentId)
		{
			string strSeparator = GeocoderResultBuilder.ToJsonContent(contentId);

			// The parts are positional: index 0 is the long name, 1 the short name and 2 the types
			// array, so at least three parts are expected.
			string[] partsJson = GeocoderResultBuilder.SplitJsonToParts(json, strSeparator);
			// The empty marker maps to null rather than an empty string, so callers must handle
			// null names.
			LongName = partsJson[0] == GeocoderResultBuilder.EmptyValue ? null : GeocoderResultBuilder.ToUnicode(partsJson[0]);
			ShortName = partsJson[1] == GeocoderResultBuilder.EmptyValue ? null : GeocoderResultBuilder.ToUnicode(partsJson[1]);

			if (partsJson[2] == GeocoderResultBuilder.EmptyValue)
			{
				Types = null;
			}
			else
			{
				Types = new List<string>();
				// Nested content is split with the next id, contentId + 1, so its separator
				// differs from the one used at this level.
				GeocoderResultBuilder.ParseJsonArray(Types, partsJson[2], contentId + 1);
			}
		}

		/// The full text description or name of the address component as returned by the Geocoder.
		public string LongName { get; set; }

		/// The abbreviated text description or name of the address component as returned by the Geocoder.
		public string ShortName { get; set; }

		/// An array indicating the type of the address component.
		public List<string> Types { get; set; }
	}
}
