/*
 * Carries the details of a mouse event: where it happened on the map, which button was used, and
 * which feature it belongs to. A map-level event also carries the pixel point where it happened. A
 * feature-level event carries only the geographic position.
 */
namespace Calvobex.GoogleMap.Events {
    using Calvobex.GoogleMap.Geocodings;


    public class MouseEvent : GoogleMapEvent {
        #region Constructors/Destructors

        /// <summary>
        /// Map-level form: the event is tied to Feature.GoogleMapFeature, and AbsolutePixel starts
        /// equal to Pixel.
        /// </summary>
        public MouseEvent(LatLng latLng, PixelPoint pixel, EMouseButtonType mouseButton) :
            base(Feature.GoogleMapFeature) {
            LatLng = latLng;
            Pixel = pixel;
            MouseButton = mouseButton;

            AbsolutePixel = pixel;
        }

        /// <summary>
        /// Feature-level form: Pixel and AbsolutePixel are never assigned here, so they hold their
        /// type's default value.
        /// </summary>
        public MouseEvent(IFeature feature, LatLng latLng, EMouseButtonType mouseButton) :
            base(feature) {
            LatLng = latLng;
            MouseButton = mouseButton;
        }

        #endregion Constructors/Destructors

        #region Properties

        public LatLng LatLng { get; }

        public PixelPoint Pixel { get; }

        public EMouseButtonType MouseButton { get; }

        public PixelPoint AbsolutePixel { get; }

        #endregion Properties
    }
}
