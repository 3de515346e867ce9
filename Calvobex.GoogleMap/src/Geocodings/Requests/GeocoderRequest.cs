/*
 * Abstract base for the geocoder request kinds, holding the settings they share: the request type,
 * optional bounds and component restrictions, a language code and a region. Each subclass passes
 * its type and an optional culture to the protected constructor, then overrides Validate and the
 * ToJson method it inherits through WebMessage.
 */
using Calvobex.GoogleMap.Cultures;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.JavaScript;
using System;

namespace Calvobex.GoogleMap.Geocodings.Requests
{
    public abstract class GeocoderRequest : WebMessage
    {
        private EGeocoderRequestType type;
        private LatLngBounds bounds;
        private GeocoderComponentRestrictions componentRestrictions;
        private string language;
        private string region;

        public EGeocoderRequestType Type
        {
            get { return this.type; }
            // The setter is private, so the kind chosen by the subclass constructor cannot change
            // afterwards.
            private set { this.type = value; }
        }

        // Address (string) means the raw address potential input.
        // See [GeocoderAddressRequest.cs]

        // Location (LatLng) means the {lat, lng} potential input.
        // See [GeocoderLocationRequest.cs]

        // PlaceId (string) means the raw PlaceId potential input.
        // See [GeocoderPlaceIdRequest.cs]

        public LatLngBounds Bounds
        {
            get { return this.bounds; }
            set { this.bounds = value; }
        }

        public GeocoderComponentRestrictions ComponentRestrictions
        {
            get { return this.componentRestrictions; }
            set { this.componentRestrictions = value; }
        }

        public string Language
        {
            get { return this.language; }
            // Only the constructor sets this, so the language follows the culture given at
            // construction and cannot be changed later.
            private set { this.language = value; }
        }

        public string Region
        {
            get { return this.region; }
            set { this.region = value; }
        }

        // ----------====================##########==========
        // METHODS
        // ----------====================##########==========

        public abstract void Validate();

        protected GeocoderRequest(
            EGeocoderRequestType type,
            ECultureType? preferredCultureInResults)
        {
            this.Type = type;
            // Bounds, ComponentRestrictions and Region start null and can be set later through
            // their public setters.
            this.ComponentRestrictions = null;
            this.Bounds = null;

            // A null culture leaves Language null; otherwise CultureConventions maps the culture
            // value to its language code.
            if (preferredCultureInResults == null) {
                this.Language = null;
            }
            else {
                this.Language = CultureConventions.GetLanguageCode(preferredCultureInResults.Value);
            }

            this.Region = null;
        }
    }
}
