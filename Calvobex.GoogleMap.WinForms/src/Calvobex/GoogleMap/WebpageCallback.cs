/*
 * Dispatches calls from the web page to the host Map. The constructor builds a table of handler
 * delegates and stores the map. RaiseEvent chooses a handler by the incoming object's Type value
 * and passes it the whole object. Each handler, defined across this class's partial files, reads
 * named members of that dynamic object and forwards them to the Map, its FeatureLayerCollection or
 * its data layer. A handler's position in the table is the number the page must send to reach it.
 */
using System;

namespace Calvobex.GoogleMap
{
    /// <summary>
    /// Object that Javascript code in webpage interacts with for events.
    /// </summary>
    public partial class WebpageCallback
    {
        /// <summary>
        /// Read by every handler when it runs; it is readonly and set once in the constructor.
        /// </summary>
        readonly Map map;

        public WebpageCallback(global::Calvobex.GoogleMap.Map host)
        {
            // Array order is the dispatch contract with the page: Type 0 reaches
            // ApplyFeatureStyle, Type 5 RaiseMapMouseDownEvent, Type 7 RaiseMapMouseMoveEvent and
            // Type 20 ForwardExtentChange, so inserting or reordering entries changes which
            // handler every later number reaches.
            handlers = new MapEventHandler[] {
                ApplyFeatureStyle,
                ApplyViewport,
                ApplyPoint,
                ApplyZoom,
                ApplyRectangle,
                RaiseMapMouseDownEvent,
                RaiseMapMouseUpEvent,
                RaiseMapMouseMoveEvent,
                ReportViewportWithZoom,
                ReportViewport,
                ApplyLayerSettings,
                ApplyLayerProperties,
                ApplyLayerOptions,
                ApplyDynamicProperties,
                ApplyLayerOptions2,
                ApplyFeatureLayerOptions,
                ApplyTypedLayerStyle,
                ApplyNamedLayerStyle,
                ApplyLayerUpdate,
                ApplyAltLayerUpdate,
                ForwardExtentChange,
                ForwardExtentChangeCompact,
                ApplyLayerAttributes,
                ApplyLayerAttributesBatch,
                ApplyWebLayerDetails,
                ApplyWebLayerFlags,
                ApplyFeatureValues,
                ApplyFeatureValuesAlt,
                PublishViewport,
                PublishViewportWithZoom,
                SubmitPointFeature,
                SubmitPolygonFeature,
                AddWebpageFeature,
                AddWebpageFeatureExtended,
                UpdateFeatureLayerText,
                UpdateFeatureLayerBounds,
                PushWebpageEntry,
                PushWebpageEntryAlternate,
                ApplyMarkerFeatures,
                ApplyShapeFeatures,
                SendWebpageData,
                PushMapState,
                SyncFeatureLayerValues,
                HandleFeatureLayerUpdate,
                HandleFeatureLayerRefresh,
                ReportLayerBounds,
                ReportLayerCenter,
                ForwardLayerData,
                ForwardLayerDataAlt,
                PublishFeature,
                SyncFeatureLayerView,
                ApplyCallbackValues,
                ApplyLayerOptions3,
                ApplyLayerLabel,
                ApplyLayerCaption,
                ApplyLayerTooltip,
                ApplyNamedTextValue,
                ApplyNamedIntValue,
                ApplyNamedFlaggedValue,
                ApplyNamedCountValue,
                ApplyNamedLabelValue,
                ApplyNamedStatusValue,
                ApplyMapSetting,
                ApplyLayerEntry,
                ApplyLayerProperty,
                HandleCallback,
                ExportLayers,
                ApplyLayerProperties2,
                RaiseDataLayerAddFeatureEvent,
                RaiseDataLayerRemoveFeatureEvent,
                RaiseDataLayerMouseClickEvent,
                RaiseDataLayerFeatureMouseDoubleClickEvent,
                RaiseDataLayerFeatureMouseDownEvent,
                RaiseDataLayerFeatureMouseOutEvent,
                RaiseDataLayerFeatureMouseOverEvent,
                RaiseDataLayerFeatureMouseUpEvent,
            };
            // Assigned after the table is built, which is harmless because the delegates read map
            // only when they are invoked.
            this.map = host;
        }
        /// <summary>
        /// The parameter is dynamic, which is object in the signature, so handlers declared with
        /// either an object or a dynamic parameter convert to this delegate.
        /// </summary>
        delegate void MapEventHandler(dynamic rObj);
        readonly MapEventHandler[] handlers;
        internal void RaiseEvent(dynamic dObj)
        {
            // Type must bind as an integer from 0 to the table length minus one; any other value
            // throws before a handler runs, and the handler receives the same object so it can
            // read its own members.
            handlers[dObj.Type](dObj);
        }
        void ApplyFeatureStyle(dynamic a)
        {
            // Content is reloaded before the initialized event is raised, so handlers of that
            // event run after the reload call.
            map.ReloadContent();
            map.RaiseMapInitialized((double)a.x, (double)a.y, (int)a.Button, (double)a.Lat, (double)a.Lng, (double)a.WorldX, (double)a.WorldY);
        }
    }
}
