/*
 * Describes a mouse event on a KML layer: the feature data involved, the geographic position and a
 * pixel offset. It is either assembled from ready objects or decoded internally from a composite
 * string, where each part is parsed by its own type's string constructor.
 */
using Calvobex.GoogleMap.Exceptions;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.GoogleData;
using System;

namespace Calvobex.GoogleMap.Kml
{
    public class KmlMouseEvent
    {
        #region Fields

        private KmlFeatureData _featureData;

        private LatLng         _latLng;

        private GSize          _pixelOffset;

        #endregion Fields


        #region Constructors

        public KmlMouseEvent(KmlFeatureData featureData, LatLng latLng, GSize pixelOffset)
        {
            this.FeatureData = featureData;
            this.LatLng      = latLng;
            this.PixelOffset = pixelOffset;
        }


        /// <summary>
        /// Needs at least three split values; an empty value leaves that property null instead of
        /// being parsed.
        /// </summary>
        internal KmlMouseEvent(String compositeValues, uint feature)
        {
            String key    = Utility.RANDOM_STRING_JJIN(feature);
            String[] values = Utility.WITH_KEY_GET_VALUE_J(compositeValues, key);

            // Feature data is decoded with feature + 1, so nested data uses the key for the next
            // feature number.
            this.FeatureData = values[0] == ""    ? null : new KmlFeatureData(values[0], feature + 1);
            this.LatLng      = values[1]      == ""    ? null : new              LatLng(values[1]);
            this.PixelOffset = values[2] == ""    ? null : new              GSize(values[2]);
        }

        #endregion Constructors


        #region Properties

        public KmlFeatureData FeatureData
        {
            get { return _featureData; }
            set { _featureData = value; }
        }

        public LatLng LatLng
        {
            get { return _latLng; }
            set { _latLng = value; }
        }

        public GSize PixelOffset
        {
            get { return _pixelOffset; }
            set { _pixelOffset = value; }
        }


        #endregion Properties
    }
}
