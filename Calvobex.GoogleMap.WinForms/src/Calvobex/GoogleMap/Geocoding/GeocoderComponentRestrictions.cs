namespace Calvobex.GoogleMap.Geocoding
{
	/// <summary>
	/// Component restrictions that limit geocoder results to a specific area.
	/// </summary>
	/// <see href="http://code.google.com/apis/maps/documentation/javascript/reference.html#ComponentRestrictions"/>
	public class GeocoderComponentRestrictions
	{
		/// <summary>
		/// Gets or sets the route.
		/// </summary>
		/// <value>The route.</value>
		public string Route { get; set; }

		/// <summary>
		/// Gets or sets the locality.
		/// </summary>
		/// <value>The locality.</value>
		public string Locality { get; set; }

		/// <summary>
		/// Gets or sets the administrative area.
		/// </summary>
		/// <value>The administrative area.</value>
		public string AdministrativeArea { get; set; }

		/// <summary>
		/// Gets or sets the postal code.
		/// </summary>
		/// <value>The postal code.</value>
		public string PostalCode { get; set; }

		/// <summary>
		/// Gets or sets the country.
		/// </summary>
		/// <value>The country.</value>
		public string Country { get; set; }

	}
}
