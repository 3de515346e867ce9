/*
 * Carries one geocoder result and can be built two ways: from values a caller already has, or
 * internally from a JSON fragment whose eight properties are read by position. Nested objects go
 * to the GeocoderGeometry and PlacePlusCode parsing constructors, and arrays go to JsonParser fill
 * helpers, all one depth level deeper. A property equal to JsonParser.NullValue leaves its member
 * null, never an empty list or a default value.
 */
using Calvobex.GoogleMap.Exceptions;
using Calvobex.GoogleMap.Places;
using System.Collections.Generic;

namespace Calvobex.GoogleMap.Geocodings.Results
{
    public class GeocoderResult
    {
        private List<GeocoderAddressComponent> addressComponents;
        private string formattedAddress;
        private GeocoderGeometry geometry;
        private string placeId;
        private List<string> types;
        private bool? partialMatch;
        private PlacePlusCode plusCode;
        private List<string> postcodeLocalities;

        public List<GeocoderAddressComponent> AddressComponents
        {
            get { return this.addressComponents; }
            set { this.addressComponents = value; }
        }

        public string FormattedAddress
        {
            get { return this.formattedAddress; }
            set { this.formattedAddress = value; }
        }

        public GeocoderGeometry Geometry
        {
            get { return this.geometry; }
            set { this.geometry = value; }
        }

        public string PlaceId
        {
            get { return this.placeId; }
            set { this.placeId = value; }
        }

        public List<string> Types
        {
            get { return this.types; }
            set { this.types = value; }
        }

        public bool? PartialMatch
        {
            get { return this.partialMatch; }
            set { this.partialMatch = value; }
        }

        public PlacePlusCode PlusCode
        {
            get { return this.plusCode; }
            set { this.plusCode = value; }
        }

        public List<string> PostcodeLocalities
        {
            get { return this.postcodeLocalities; }
            set { this.postcodeLocalities = value; }
        }

        /// <summary>
        /// Every argument is stored as given, and the lists are kept by reference, so later changes
        /// to a caller's list show up in this result.
        /// </summary>
        public GeocoderResult(
            List<GeocoderAddressComponent> addressComponents,
            string formattedAddress, GeocoderGeometry geometry,
            string placeId, List<string> types,
            bool? partialMatch, PlacePlusCode plusCode,
            List<string> postcodeLocalities)
        {
            this.AddressComponents = addressComponents;
            this.FormattedAddress = formattedAddress;
            this.Geometry = geometry;
            this.PlaceId = placeId;
            this.Types = types;
            this.PartialMatch = partialMatch;
            this.PlusCode = plusCode;
            this.PostcodeLocalities = postcodeLocalities;
        }

        internal GeocoderResult(string json, uint jsonDepth)
        {
            // The brackets pattern is derived from jsonDepth, and every nested value below is
            // parsed at jsonDepth + 1 to match its one-level-deeper nesting.
            string bracketsPattern = JsonParser.BracketsPattern(jsonDepth);
            // Indices 0 to 7 map in order to address components, formatted address, geometry,
            // place ID, types, partial match, plus code and postcode localities; fewer than eight
            // entries makes the indexing throw IndexOutOfRangeException.
            string[] propsArr = JsonParser.SplitProperties(json, bracketsPattern);

            // A JSON null gives a null list, while any other value gives a new list filled by
            // JsonParser, so callers can tell an absent property from one that was present.
            if (propsArr[0] == JsonParser.NullValue)
            {
                this.AddressComponents = null;
            }
            else
            {
                this.AddressComponents = new List<GeocoderAddressComponent>();
                JsonParser.FillAddressComponents(
                    this.AddressComponents, propsArr[0], jsonDepth + 1);
            }

            // String entries are passed through JsonParser.ParseString rather than stored as
            // split.
            this.FormattedAddress =
                (propsArr[1] == JsonParser.NullValue)
                ? null
                : JsonParser.ParseString(propsArr[1]);

            this.Geometry =
                (propsArr[2] == JsonParser.NullValue)
                ? null
                : new GeocoderGeometry(propsArr[2], jsonDepth + 1);

            this.PlaceId =
                (propsArr[3] == JsonParser.NullValue)
                ? null
                : JsonParser.ParseString(propsArr[3]);

            if (propsArr[4] == JsonParser.NullValue)
            {
                this.Types = null;
            }
            else
            {
                this.Types = new List<string>();
                JsonParser.FillStrings(
                    this.Types, propsArr[4], jsonDepth + 1);
            }

            // PartialMatch stays null when the property is a JSON null, which keeps it distinct
            // from an explicit false.
            this.PartialMatch =
                (propsArr[5] == JsonParser.NullValue)
                ? default(bool?)
                : JsonParser.ParseBool(propsArr[5]);

            this.PlusCode =
                (propsArr[6] == JsonParser.NullValue)
                ? null
                : new PlacePlusCode(propsArr[6], jsonDepth + 1);

            // Types follows the same null-versus-filled rule: a JSON null leaves
            // PostcodeLocalities null, and anything else yields a new list filled with strings
            // parsed at the next depth.
            if (propsArr[7] == JsonParser.NullValue)
            {
                this.PostcodeLocalities = null;
            }
            else
            {
                this.PostcodeLocalities = new List<string>();
                JsonParser.FillStrings(
                    this.PostcodeLocalities, propsArr[7], jsonDepth + 1);
            }
        }
    }
}
