/*
 * Base class for nearby search requests that holds the filters shared by every search shape.
 */
using System.Collections.Generic;

namespace Calvobex.GoogleMap.Places.Search.NearbySearch
{
	public abstract class NearbySearchRequest
	{
		/// <summary>
		/// Every filter starts as null, so each one counts as unset until a caller assigns it.
		/// </summary>
		protected NearbySearchRequest()
		{
			Keyword = null;
			MaxPriceLevel = null;
			MinPriceLevel = null;
			Name = null;
			OpenNow = null;
			RankBy = null;
			Types = null;
		}

		public string Keyword { get; set; }

		public PriceLevelOption? MaxPriceLevel { get; set; }

		public PriceLevelOption? MinPriceLevel { get; set; }

		public string Name { get; set; }

		public bool? OpenNow { get; set; }

		public RankByOption? RankBy { get; set; }

		public List<PlaceTypeOption> Types { get; set; }
	}
}
