/*
 * Each method forwards one page callback, with its feature, id and properties unchanged, to the
 * DataLayerBase raiser for that event, which passes it to the DataFeatureEventRaiser the layer was
 * built with; the raisers take x and y before lat and lng, so methods whose callback sends lat and
 * lng first swap them on the way.
 */
using Calvobex.GoogleMap.Events;

namespace Calvobex.GoogleMap.DataLayers
{
    /// <summary>
    /// The data layer events as the page callback delivers them (feature, id, properties, then
    /// the positions in the order each callback sends them), passed on to the raisers of
    /// <see cref="DataLayerBase"/>.
    /// </summary>
    public partial class DataLayer
    {
        internal void AddFeature(dynamic feature, string id, dynamic properties)
            => RaiseDataLayerAddFeatureEvent(feature, id, properties);

        internal void OnDataLayerRemoveFeature(dynamic feature, string id, dynamic properties)
            => RaiseDataLayerRemoveFeatureEvent(feature, id, properties);

        /// <summary>
        /// This mouse-down callback, the one that carries a button, goes to the click raiser; lat,
        /// lng, x, y come in and leave as x, y, lat, lng.
        /// </summary>
        internal void OnDataLayerMouseDown(dynamic feature, string id, dynamic properties, double lat, double lng, double x, double y, MouseButtonOption button)
            => RaiseDataLayerFeatureMouseClickEvent(feature, id, properties, x, y, lat, lng, button);

        /// <summary>
        /// The mouse-down callback without a button reaches the mouse-down raiser with its
        /// positions in the order received.
        /// </summary>
        internal void OnFeatureMouseDown(dynamic feature, string id, dynamic properties, double x, double y, double lat, double lng)
            => RaiseDataLayerFeatureMouseDownEvent(feature, id, properties, x, y, lat, lng);

        internal void OnMouseFeatureUp(dynamic feature, string id, dynamic properties, double x, double y, double lat, double lng)
            => RaiseDataLayerFeatureMouseUpEvent(feature, id, properties, x, y, lat, lng);

        internal void DataLayerFeatureDoubleClick(dynamic feature, string id, dynamic properties, double lat, double lng, double x, double y)
            => RaiseDataLayerFeatureMouseDoubleClickEvent(feature, id, properties, x, y, lat, lng);

        internal void OnDataLayerFeatureMouseOut(dynamic feature, string id, dynamic properties, double x, double y, double lat, double lng)
            => RaiseDataLayerFeatureMouseOutEvent(feature, id, properties, x, y, lat, lng);

        internal void DataLayerFeatureMouseOver(dynamic feature, string id, dynamic properties, double lat, double lng, double x, double y)
            => RaiseDataLayerFeatureMouseOverEvent(feature, id, properties, x, y, lat, lng);
    }
}
