using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Calvobex.GoogleMap.Geocoding.Results;

namespace Calvobex.GoogleMap.Geocoding
{
	/// <summary>
	/// Contains the status and results of a completed geocode.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Status",
		Justification = "Naming used by existing API is preferred.")]
	public class GeocodingCompletedEventArgs : EventArgs
	{
		/// <summary>
		/// An enumerated value that indicates whether the geocode was successful.
		/// </summary>
		/// <value>A number representing the status.</value>
		public GeocoderStatusOption Status
		{
			get;
			set;
		}

		/// <summary>
		/// A collection of <see cref="GeocoderResult"/> objects representing the results of a successful geocode.
		/// </summary>
		/// <remarks>A geocode could return several results, such as streets that have the same name across the country.</remarks>
		/// <value>An ordered collection of <see cref="GeocoderResult"/> objects.</value>
		public List<GeocoderResult> ResultCollection
		{
			get;
			set;
		}

		/// <summary>
		/// Instantiates a new instance of the <see cref="GeocodingCompletedEventArgs"/> class.
		/// </summary>
		/// <param name="status">The status code of the geocode.</param>
		/// <param name="resultCollection">A collection of <see cref="GeocoderResult"/> objects.</param>
		public GeocodingCompletedEventArgs(GeocoderStatusOption status, List<GeocoderResult> resultCollection)
		{
			Status = status;
			ResultCollection = resultCollection;
		}
	}
}
