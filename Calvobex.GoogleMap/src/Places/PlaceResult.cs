using System.Collections.Generic;
using Calvobex.GoogleMap.Geocodings;

namespace Calvobex.GoogleMap.Places
{
   /// <summary>
   /// PlaceResult allows defining a place_id for any existing place and which can be used as a 
   /// reference in Google Maps API.
   /// </summary>
   public class PlaceResult
   {
      #region Fields
      /// <summary>
      /// Every field may be null. Both constructors store null for absent data, and the properties
      /// do no checks or defaults.
      /// </summary>
      List<GeocoderAddressComponent> _addressComponents;
      string _adrAddress;
      EBusinessStatus? _businessStatus;
      string _formattedAddress;
      string _formattedPhoneNumber;
      PlaceGeometry _geometry;
      List<string> _htmlAttributions;
      string _icon;
      string _iconBackgroundColor;
      string _iconMaskBaseUri;
      string _internationalPhoneNumber;
      string _name;
      PlaceOpeningHours _openingHours;
      List<PlacePhoto> _photos;
      string _placeId;
      PlacePlusCode _plusCode;
      EPriceLevel? _priceLevel;
      double? _rating;
      List<PlaceReview> _reviews;
      List<string> _types;
      string _url;
      double? _userRatingsTotal;
      int? _utcOffsetMinutes;
      string _vicinity;
      string _website;
      #endregion

      #region Properties
      /// <summary>
      /// Return the LocationResults AddressComponents.
      /// </summary>
      public List<GeocoderAddressComponent> AddressComponents
      {
         get => _addressComponents;
         set => _addressComponents = value;
      }
      /// <summary>
      /// Return the Place AdrAddress, a microformat representation of the address.
      /// </summary>
      public string AdrAddress
      {
         get { return _adrAddress; }
         set { _adrAddress = value; }
      }
      /// <summary>
      /// Return the Place BusinessStatus.
      /// Indicates the operational status of the place, If no data is returned, the place is operational.
      /// </summary>
      public EBusinessStatus? BusinessStatus
      {
         get { return _businessStatus; }
         set { _businessStatus = value; }
      }
      /// <summary>
      /// Return the Place FormattedAddress string.
      /// </summary>
      public string FormattedAddress
      {
         get { return _formattedAddress; }
         set { _formattedAddress = value; }
      }
      /// <summary>
      /// Return the Place FormattedPhoneNumber string.
      /// </summary>
      public string FormattedPhoneNumber
      {
         get { return _formattedPhoneNumber; }
         set { _formattedPhoneNumber = value; }
      }
      /// <summary>
      /// Return the Place Geometry.
      /// </summary>
      public PlaceGeometry Geometry
      {
         get { return _geometry; }
         set { _geometry = value; }
      }
      /// <summary>
      /// Return the Place HtmlAttributions. There is a required notice that must be displayed to the user.
      /// </summary>
      public List<string> HtmlAttributions
      {
         // This list is stored by reference: callers that change the list they passed in also
         // change this object.
         get { return _htmlAttributions; }
         set { _htmlAttributions = value; }
      }
      /// <summary>
      /// Return the Place Icon. Contains the URL of a recommended icon which may be displayedto the user when indicating this result.
      /// </summary>
      public string Icon
      {
         get { return _icon; }
         set { _icon = value; }
      }
      /// <summary>
      /// Return the Place IconBackgroundColor.
      /// </summary>
      public string IconBackgroundColor
      {
         get { return _iconBackgroundColor; }
         set { _iconBackgroundColor = value; }
      }
      /// <summary>
      ///  Return the Place IconMaskBaseUri. Contains the URL of a recommended icon minus the ".svg" or ".png" file type extension.
      /// </summary>
      public string IconMaskBaseUri
      {
         get { return _iconMaskBaseUri; }
         set { _iconMaskBaseUri = value; }
      }
      /// <summary>
      /// Return the Place InternationalPhoneNumber.
      /// </summary>
      public string InternationalPhoneNumber
      {
         get { return _internationalPhoneNumber; }
         set { _internationalPhoneNumber = value; }
      }
      /// <summary>
      /// Return the Place Name.
      /// </summary>
      public string Name
      {
         get { return _name; }
         set { _name = value; }
      }
      /// <summary>
      /// Return the Place OpeningHours.
      /// </summary>
      public PlaceOpeningHours OpeningHours
      {
         get { return _openingHours; }
         set { _openingHours = value; }
      }
      /// <summary>
      /// Return the Place Photos.
      /// </summary>
      public List<PlacePhoto> Photos
      {
         get { return _photos; }
         set { _photos = value; }
      }
      /// <summary>
      /// Return the Place PlaceId.
      /// </summary>
      public string PlaceId
      {
         get { return _placeId; }
         set { _placeId = value; }
      }
      /// <summary>
      /// Return the Place PlusCode.
      /// </summary>
      public PlacePlusCode PlusCode
      {
         get { return _plusCode; }
         set { _plusCode = value; }
      }
      /// <summary>
      /// Return the Place PriceLevel.
      /// </summary>
      public EPriceLevel? PriceLevel
      {
         get { return _priceLevel; }
         set { _priceLevel = value; }
      }
      /// <summary>
      /// Return the Place Rating.
      /// </summary>
      public double? Rating
      {
         get { return _rating; }
         set { _rating = value; }
      }
      /// <summary>
      /// Return the Place Reviews.
      /// </summary>
      public List<PlaceReview> Reviews
      {
         get { return _reviews; }
         set { _reviews = value; }
      }
      /// <summary>
      /// Return the Place Types.
      /// </summary>
      public List<string> Types
      {
         get { return _types; }
         set { _types = value; }
      }
      /// <summary>
      /// Return the Place Url.
      /// </summary>
      public string Url
      {
         get { return _url; }
         set { _url = value; }
      }
      /// <summary>
      /// Return the Place UserRatingsTotal.
      /// </summary>
      public double? UserRatingsTotal
      {
         get { return _userRatingsTotal; }
         set { _userRatingsTotal = value; }
      }
      /// <summary>
      /// Return the Place UtcOffsetMinutes.
      /// </summary>
      public int? UtcOffsetMinutes
      {
         get { return _utcOffsetMinutes; }
         set { _utcOffsetMinutes = value; }
      }
      /// <summary>
      /// Return the Place Vicinity. Returns the simplified address for the Place,
      /// including the street name, street number, and locality, but not the province/state,
      /// postal code, or country. For example, Google Sydney, in Sydney returns "48 Pirrama Road, Pyrmont",
      /// only includes the locality (city).
      /// </summary>
      public string Vicinity
      {
         get { return _vicinity; }
         set { _vicinity = value; }
      }
      /// <summary>
      /// Return the Place Website.
      /// </summary>
      public string Website
      {
         get { return _website; }
         set { _website = value; }
      }
      #endregion

      /// <summary>
      /// Location Results constructor.
      /// </summary>
      /// <param name="addressComponents">Return the LocationResults AddressComponents.</param>
      /// <param name="adrAddress">Return the Place AdrAddress, a microformat representation of the address.</param>
      /// <param name="businessStatus">Return the Place BusinessStatus. Indicates the operational status of the place, If no data is returned, the place is operational.</param>
      /// <param name="formattedAddress">Return the Place FormattedAddress string.</param>
      /// <param name="formattedPhoneNumber">Return the Place FormattedPhoneNumber string.</param>
      /// <param name="geometry">Return the Place Geometry.</param>
      /// <param name="htmlAttributions">Return the Place HtmlAttributions. There is a required notice that must be displayed to the user.</param>
      /// <param name="icon">Return the Place Icon. Contains the URL of a recommended icon which may be displayed to the user when indicating this result.</param>
      /// <param name="iconBackgroundColor">Return the Place IconBackgroundColor.</param>
      /// <param name="iconMaskBaseUri">Return the Place IconMaskBaseUri.Contains the URL of a recommended icon minus the ".svg" or ".png" file type extension.</param>
      /// <param name="internationalPhoneNumber">Return the Place InternationalPhoneNumber.</param>
      /// <param name="name">Return the Place Name.</param>
      /// <param name="openingHours">Return the Place OpeningHours.</param>
      /// <param name="photos">Return the Place Photos.</param>
      /// <param name="placeId">Return the Place PlaceId.</param>
      /// <param name="plusCode">Return the Place PlusCode.</param>
      /// <param name="priceLevel">Return the Place PriceLevel.</param>
      /// <param name="rating">Return the Place Rating.</param>
      /// <param name="reviews">Return the Place Reviews.</param>
      /// <param name="types">Return the Place Types.</param>
      /// <param name="url">Return the Place Url.</param>
      /// <param name="userRatingsTotal">Return the Place UserRatingsTotal.</param>
      /// <param name="utcOffsetMinutes">Return the Place UtcOffsetMinutes.</param>
      /// <param name="vicinity">Return the Place Vicinity. Returns the simplified address for the Place,
      /// including the street name, street number, and locality, but not the province/state,
      /// postal code, or country. For example, Google Sydney, in Sydney returns "48 Pirrama Road, Pyrmont",
      /// only includes the locality (city).</param>
      /// <param name="website">Return the Place Website.</param>
      public PlaceResult(List<GeocoderAddressComponent> addressComponents,
                                    string adrAddress,
                                    EBusinessStatus? businessStatus,
                                    string formattedAddress,
                                    string formattedPhoneNumber,
                                    PlaceGeometry geometry,
                                    List<string> htmlAttributions,
                                    string icon,
                                    string iconBackgroundColor,
                                    string iconMaskBaseUri,
                                    string internationalPhoneNumber,
                                    string name,
                                    PlaceOpeningHours openingHours,
                                    List<PlacePhoto> photos,
                                    string placeId,
                                    PlacePlusCode plusCode,
                                    EPriceLevel? priceLevel,
                                    double? rating,
                                    List<PlaceReview> reviews,
                                    List<string> types,
                                    string url,
                                    double? userRatingsTotal,
                                    int? utcOffsetMinutes,
                                    string vicinity,
                                    string website)
      {
         // Every argument is stored as given, with no checks or copies. Null is allowed for any of
         // them and means the value is unknown, the same as in the json constructor.
         AddressComponents = addressComponents;
         AdrAddress = adrAddress;
         BusinessStatus = businessStatus;
         Photos = photos;
         PlaceId = placeId;
         Icon = icon;
         IconBackgroundColor = iconBackgroundColor;
         IconMaskBaseUri = iconMaskBaseUri;
         InternationalPhoneNumber = internationalPhoneNumber;
         Rating = rating;
         Reviews = reviews;
         FormattedAddress = formattedAddress;
         FormattedPhoneNumber = formattedPhoneNumber;
         Name = name;
         OpeningHours = openingHours;
         PlusCode = plusCode;
         PriceLevel = priceLevel;
         Vicinity = vicinity;
         Website = website;
         Geometry = geometry;
         HtmlAttributions = htmlAttributions;
         Types = types;
         Url = url;
         UserRatingsTotal = userRatingsTotal;
         UtcOffsetMinutes = utcOffsetMinutes;
      }
      /// <summary>
      ///   used internally to parse the google json result.
      /// </summary>
      /// <param name="json">The json text to parse.</param>
      /// <param name="resultId">The ID of the provided result to parse.</param>
      internal PlaceResult(string json, uint resultId)
      {
         // Each field of the reply is first picked out as a raw string slot. The parse below reads
         // slots by fixed index, and the indices do not follow the field order of the class (for
         // example slot 6 is the formatted address and slot 4 the phone number). Any change to the
         // key set built here must keep every index below in step.
         string keys = rusit.neciw(resultId);
         string[] strArr = rusit.necix(json, keys);

         // A slot equal to rusit.penxj marks a field absent from the reply. Every field below
         // keeps to the same rule: absent gives null, never an empty list or a default value.
         // Callers can therefore tell "not returned" from "returned empty".
         if (strArr[0] != rusit.penxj)
         {
            AddressComponents = new List<GeocoderAddressComponent>();

            // Nested parts are parsed with resultId + 2 rather than resultId. Every nested reader
            // here (geometry, opening hours, photos, reviews, plus code, string lists) gets the
            // same offset, so a change to it has to be made in all of them together.
            rusit.necki(AddressComponents, strArr[0], resultId + 2);
         }
         else
         {
            AddressComponents = null;
         }

         // String slots are passed through rusit.necjx before being stored. They are never
         // assigned raw, so keep that call when adding a string field.
         AdrAddress = strArr[2] == rusit.penxj ? null : rusit.necjx(strArr[2]);

         // A missing status stays null rather than being mapped to an enum member. Code reading
         // BusinessStatus must handle null and not treat it as a value of EBusinessStatus.
         BusinessStatus = (strArr[5] == rusit.penxj ? default(EBusinessStatus?) : rusin.rgcbr(rusit.necjx(strArr[5])));
         FormattedAddress = strArr[6] == rusit.penxj ? null : rusit.necjx(strArr[6]);
         FormattedPhoneNumber = strArr[4] == rusit.penxj ? null : rusit.necjx(strArr[4]);
         // Geometry is built from its own slot by the PlaceGeometry parser. It is only constructed
         // when the slot is present, so the nested parser never sees the absent marker.
         Geometry = strArr[15] == rusit.penxj ? null : new PlaceGeometry(strArr[15], resultId + 2);

         // HtmlAttributions and Types share the same string-list reader, rusit.neckd. Each is
         // filled into a fresh list created just before the call.
         if (strArr[16] != rusit.penxj)
         {
            HtmlAttributions = new List<string>();

            rusit.neckd(HtmlAttributions, strArr[16], resultId + 2);
         }
         else
         {
            HtmlAttributions = null;
         }

         Icon = strArr[9] == rusit.penxj ? null : rusit.necjx(strArr[9]);
         IconBackgroundColor = strArr[17] == rusit.penxj ? null : rusit.necjx(strArr[17]);
         IconMaskBaseUri = strArr[18] == rusit.penxj ? null : rusit.necjx(strArr[18]);
         InternationalPhoneNumber = strArr[19] == rusit.penxj ? null : rusit.necjx(strArr[19]);
         Name = strArr[25] == rusit.penxj ? null : rusit.necjx(strArr[25]);
         OpeningHours = strArr[26] == rusit.penxj ? null : new PlaceOpeningHours(strArr[26], resultId + 2);

         if (strArr[7] != rusit.penxj)
         {
            Photos = new List<PlacePhoto>();

            rusit.neckr(Photos, strArr[7], resultId + 2);
         }
         else
         {
            Photos = null;
         }

         PlaceId = strArr[13] == rusit.penxj ? null : rusit.necjx(strArr[13]);
         PlusCode = strArr[27] == rusit.penxj ? null : new PlacePlusCode(strArr[27], resultId + 2);
         // The price level is read as an integer and cast straight to EPriceLevel. A number with
         // no matching member is kept as an unnamed enum value, not rejected.
         PriceLevel = strArr[28] == rusit.penxj ? default(EPriceLevel?) : (EPriceLevel)rusit.necjt(strArr[28]);
         // Rating and UserRatingsTotal are both read with the same double reader, rusit.necjw.
         // UserRatingsTotal is therefore a double? even though it holds a count.
         Rating = strArr[11] == rusit.penxj ? default(double?) : rusit.necjw(strArr[11]);

         if (strArr[29] != rusit.penxj)
         {
            Reviews = new List<PlaceReview>();

            rusit.necks(Reviews, strArr[29], resultId + 2);
         }
         else
         {
            Reviews = null;
         }

         if (strArr[30] != rusit.penxj)
         {
            Types = new List<string>();

            rusit.neckd(Types, strArr[30], resultId + 2);
         }
         else
         {
            Types = null;
         }

         Url = strArr[31] == rusit.penxj ? null : rusit.necjx(strArr[31]);
         UserRatingsTotal = strArr[32] == rusit.penxj ? default(double?) : rusit.necjw(strArr[32]);
         // The UTC offset is read from slot 3 with the integer reader, the same one used for the
         // price level. A missing offset stays null instead of becoming 0, because 0 is a real
         // offset.
         UtcOffsetMinutes = strArr[3] == rusit.penxj ? default(int?) : rusit.necjt(strArr[3]);
         Vicinity = strArr[33] == rusit.penxj ? null : rusit.necjx(strArr[33]);
         Website = strArr[10] == rusit.penxj ? null : rusit.necjx(strArr[10]);
      }
   }
}
