/*
 * Holds one place result as a set of get-only properties. A single constructor fills every
 * property, assigning each argument exactly as it is passed.
 */
namespace Calvobex.GoogleMap.Places {
    using Calvobex.GoogleMap.Geocodings;
    using System.Collections.Generic;

    public class PlaceResult {
        #region Constructors/Destructors

        static PlaceResult() {
        }

        /// <summary>
        /// No null or range checks are made: a null list or a Rating of zero is kept as is, and a
        /// price level of zero reads as Free.
        /// </summary>
        public PlaceResult(List<string> types, string placeId, string name, string formattedAddress,
                           LatLng latLng, LatLngViewable latLngViewable, List<AddressComponent> addressComponents,
                           PlaceGeometry geometry, PlusCode plusCode, float rating, int userRatingsTotal,
                           EPriceLevel priceLevel, EBusinessStatus businessStatus, PlaceOpeningHours openingHours,
                           PlaceOpeningHours currentOpeningHours, List<PlacePhoto> photos, List<PlaceReview> reviews) {
            Types = types;
            PlaceId = placeId;
            Name = name;
            FormattedAddress = formattedAddress;
            LatLng = latLng;
            LatLngViewable = latLngViewable;
            AddressComponents = addressComponents;
            Geometry = geometry;
            PlusCode = plusCode;
            Rating = rating;
            UserRatingsTotal = userRatingsTotal;
            PriceLevel = priceLevel;
            BusinessStatus = businessStatus;
            OpeningHours = openingHours;
            CurrentOpeningHours = currentOpeningHours;
            Photos = photos;
            Reviews = reviews;
        }

        #endregion Constructors/Destructors

        #region Properties

        /// <summary>
        /// The caller's list object is stored by reference, so later changes the caller makes to it
        /// show through here; the same holds for the other List properties.
        /// </summary>
        public List<string> Types {get;}

        public string PlaceId {get;}

        public string Name {get;}

        public string FormattedAddress {get;}

        public LatLng LatLng {get;}

        public LatLngViewable LatLngViewable {get;}

        public List<AddressComponent> AddressComponents {get;}

        public PlaceGeometry Geometry {get;}

        public PlusCode PlusCode {get;}

        public float Rating {get;}

        public int UserRatingsTotal {get;}

        public EPriceLevel PriceLevel {get;}

        public EBusinessStatus BusinessStatus {get;}

        /// <summary>
        /// OpeningHours and CurrentOpeningHours arrive as separate arguments, and nothing here
        /// links them or keeps them consistent.
        /// </summary>
        public PlaceOpeningHours OpeningHours {get;}

        public PlaceOpeningHours CurrentOpeningHours {get;}

        public List<PlacePhoto> Photos {get;}

        public List<PlaceReview> Reviews {get;}

        #endregion Properties
    }
}
