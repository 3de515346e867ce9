/*
 * Stores one geocoded waypoint: its partial-match flag, place id and list of type strings. They
 * are either supplied directly or read from a JSON fragment. The internal constructor splits the
 * JSON into tokens indexed by Fields. Each token that is not Parser.empty_Data becomes a value,
 * and each absent one leaves its property null. Clear drops all three.
 */
using System.Collections.Generic;

namespace Calvobex.GoogleMap.Directions
{
    public partial class DirectionsGeocodedWaypoint
    {
        public DirectionsGeocodedWaypoint(bool? partialMatch, string placeId, List<string> types)
        {
            this.PartialMatch = partialMatch;
            this.PlaceId = placeId;
            this.Types = types;
        }

        /// <summary>
        /// count goes to Parser.GetPrivateObject when tokenising this object, and count + 1 goes to
        /// the nested types array.
        /// </summary>
        internal DirectionsGeocodedWaypoint(string json, uint count)
        {
            string[] array = Parser.GetTokens(json, Parser.GetPrivateObject(count));
            if (array[(int)Fields.partial_match] != Parser.empty_Data)
            {
                this.PartialMatch = new bool?(Parser.GetBool(array[(int)Fields.partial_match]));
            }
            else
            {
                this.PartialMatch = default(bool?);
            }
            if (array[(int)Fields.place_id] != Parser.empty_Data)
            {
                this.PlaceId = Parser.GetString(array[(int)Fields.place_id]);
            }
            else
            {
                this.PlaceId = null;
            }
            if (array[(int)Fields.types] != Parser.empty_Data)
            {
                this.Types = new List<string>();
                Parser.GetArray_String(this.Types, array[(int)Fields.types], count + 1u);
                // Returning here skips the null assignment that handles a missing types token.
                return;
            }
            this.Types = null;
        }

        /// <summary>
        /// Indicates that the geocoder did not return an exact match for the original request, though it was able to match part of the requested address.
        /// </summary>
        public bool? PartialMatch { get; set; }

        /// <summary>
        /// Unique string that identifies the geocoded location.
        /// </summary>
        public string PlaceId { get; set; }

        public List<string> Types { get; set; }

        //=====================================================================

        public void Clear()
        {
            this.PartialMatch = null;
            this.PlaceId = null;
            if (null != this.Types)
            {
                // Emptying the list before dropping the reference means any other holder of the
                // same list also sees it empty.
                this.Types.Clear();
                this.Types = null;
            }
        }
    }
}
