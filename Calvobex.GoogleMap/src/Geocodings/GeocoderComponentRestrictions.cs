using Calvobex.GoogleMap.JavaScript;

namespace Calvobex.GoogleMap.Geocodings
{
	/// <summary>
	/// The ComponentRestrictions system provides the facility to specify forward geocode 
	/// requests by separate address components. Rather than pass forward geocoding queries 
	/// (from the SearchAddress property) as full, free-form addresses, ComponentRestrictions 
	/// enables applications to restrict responses just to specific address elements as needed.
	/// </summary>
	public class GeocoderComponentRestrictions : WebMessage
	{
		/// Create a new GeocoderComponentRestrictions object.
		public GeocoderComponentRestrictions()
		{
			// Every restriction starts as null; a null property means that address element is not
			// restricted.
			AdministrativeArea = null;
			Locality = null;
			Route = null;
			PostalCode = null;
			Country = null;
		}

		/// Gets or sets the administrative area restriction.
		public string AdministrativeArea { get; set; }

		/// Gets or sets the country restriction.
		public string Country { get; set; }

		/// Gets or sets the locality restriction.
		public string Locality { get; set; }

		/// Gets or sets the postal code restriction.
		public string PostalCode { get; set; }

		/// Gets or sets the route restriction.
		public string Route { get; set; }
	}
}
