using Calvobex.GoogleMap.Features.Collections.MarkerCollections;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.GUI.Events;
using Newtonsoft.Json.Linq;

namespace Calvobex.GoogleMap.FeatureLayers.MarkerLayers
{
    /// <summary>
    /// Class defining a set of icon markers.
    /// </summary>
    /// <remarks>See Google Maps API: 
    /// <see href="https://developers.google.com/maps/documentation/javascript/reference?hl=de#IconMouseEvent" />
    /// </remarks>
    public sealed class IconLayer : FeatureLayer
    {
        #region Properties

        private bool showDescription;

        /// <summary>
        /// Gets/Sets a value indicating whether a marker`s description is displayed in the <see cref="Calvobex.GoogleMap.GUI.GoogleMapView">GoogleMapView</see> by hovering over the marker
        /// </summary>
        /// <remarks>If multiple markers of a <see cref="IconLayer">layer</see> are hovered simultaneously, data is displayed in ascending FeatureID order.
        /// See Google Maps API: <see href="https://developers.google.com/maps/documentation/javascript/reference?hl=de#IconMouseEvent" />
        /// </remarks>
        /// <value>Default value is <c>true</c></value>
        public bool ShowDescription
        {
            get => showDescription;
            set
            {
                // The field is stored before the loop, so markers added later can read the layer
                // value. Setting the property on an empty collection only updates the field.
                showDescription = value;
                //Notify changes
                for (int i = 0; i < Collection.Count; i++)
                    Collection.SetShowDescription(i, value);
            }
        }

        private bool inspectable;

        /// <summary>
        /// Gets/Sets a value indicating whether the clicked markers with clickable mouse events show a description in the InfoWindow, <see cref="Calvobex.GoogleMap.GUI.GoogleMapView">GoogleMapView</see>.
        /// By clicking markers, their properties can be inspected. However, if the markers are not visible (see <see cref="Visible"/> the clicking does not work.
        /// </summary>
        /// <remarks>If multiple markers of a <see cref="IconLayer">layer</see> are clicked simultaneously, data is displayed in ascending FeatureID order.
        /// See Google Maps API: <see href="https://developers.google.com/maps/documentation/javascript/reference?hl=de#IconMouseEvent" />
        /// </remarks>
        /// <value>Default value is <c>true</c></value>
        public bool Inspectable
        {
            get { return inspectable; }
            set
            {
                // The new value is pushed to every marker index from 0 to Count - 1. Because there
                // is no getter, the layer value can only be read through this field.
                inspectable = value;
                //Notify changes
                for (int i = 0; i < Collection.Count; i++)
                    Collection.SetInspectable(i, value);
            }
        }

        #endregion Properties

        #region Map Interaction

        private bool clickable;

        /// <summary>
        /// Gets/Sets a value indicating whether the marker can receive click events
        /// </summary>
        /// <remarks>If not set to <c>true</c>, the feature can still react to mouse hover and mouse out events, see <see cref="ShowDescription"/>.
        /// If multiple markers of a <see cref="IconLayer">layer</see> are clicked simultaneously, data is displayed in ascending FeatureID order.
        /// See Google Maps API: <see href="https://developers.google.com/maps/documentation/javascript/reference?hl=de#IconMouseEvent" />
        /// </remarks>
        /// <value>Default value is <c>true</c></value>
        public bool Clickable
        {
            get => clickable;
            set
            {
                // Every marker is updated with the same value, which replaces any value set on a
                // single marker.
                clickable = value;
                //Notify changes
                for (int i = 0; i < Collection.Count; i++)
                    Collection.SetClickable(i, value);
            }
        }

        private bool doubleClickable;

        /// <summary>
        /// Gets/Sets a value indicating whether the marker can receive double click events
        /// </summary>
        /// <value>Default value is <c>true</c></value>
        public bool DoubleClickable
        {
            get { return doubleClickable; }
            set
            {
                // Every existing marker is overwritten with the layer value. The field keeps that
                // value for later use.
                doubleClickable = value;
                //Notify changes
                for (int i = 0; i < Collection.Count; i++)
                    Collection.SetDoubleClickable(i, value);
            }
        }

        #endregion

        #region Display

        private bool visible;

        /// <summary>
        /// Gets/Sets a value indicating whether the marker is visible.
        /// </summary>
        /// <value>Default value is <c>true</c></value>
        public override bool Visible
        {
            get => visible;
            set
            {
                // This overrides FeatureLayer.Visible. Per the Inspectable remarks, markers hidden
                // here can't be clicked to be inspected either.
                visible = value;
                //Notify changes
                for (int i = 0; i < Collection.Count; i++)
                    Collection.SetVisible(i, value);
            }
        }

        private int zIndex;

        /// <summary>
        /// Gets/Sets a value to define the feature`s stacking order compared to other features in the <see cref="Calvobex.GoogleMap.GUI.GoogleMapView">view</see>. 
        /// </summary>
        /// <value>Default value is <c>0</c>.</value>
        public int ZIndex
        {
            get => zIndex;
            set
            {
                // The test checks the incoming value. A negative value is ignored, and the stored
                // zIndex and the markers keep their current value.
                if (value < 0) return;
                zIndex = value;
                //Notify changes
                for (int i = 0; i < Collection.Count; i++)
                    Collection.SetZIndex(i, value);
            }
        }

        private bool draggable;

        /// <summary>
        /// Gets/Sets a value to indicate whether the markers can be dragged on the map by user. 
        /// </summary>
        /// <value>Default value is <c>false</c></value>
        public bool Draggable
        {
            get => draggable;
            set
            {
                // Dragging starts out disabled, unlike the other interaction flags, which default
                // to true. Setting this applies the value to every marker at once.
                draggable = value;
                //Notify changes
                for (int i = 0; i < Collection.Count; i++)
                    Collection.SetDraggable(i, value);
            }
        }

        /// <summary>
        /// Gets/Sets the marker`s display settings
        /// </summary>
        public Calvobex.GoogleMap.DisplaySettings.Markers.IconDisplaySettings DisplaySettings
        {
            // This returns null if the Normal entry is not an IconDisplaySettings.
            get => GetDisplaySettings(Calvobex.GoogleMap.DisplaySettings.DisplayModeOption.Normal) as Calvobex.GoogleMap.DisplaySettings.Markers.IconDisplaySettings;
            set
            {
                // A null value is ignored. The previous settings stay in place and no marker is
                // notified.
                if (value == null) return;
                // The layer-level settings are stored before the markers are notified. Each marker
                // is then told only that the Normal mode changed, and it receives null instead of
                // the new object.
                UpdateDisplaySettings(Calvobex.GoogleMap.DisplaySettings.DisplayModeOption.Normal, value);
                //Notify changes
                for (int i = 0; i < Collection.Count; i++)
                    Collection.SetDisplaySettings(i, Calvobex.GoogleMap.DisplaySettings.DisplayModeOption.Normal, null);
            }
        }

        /// <summary>
        /// Gets/Sets the marker`s hover settings
        /// </summary>
        public Calvobex.GoogleMap.DisplaySettings.Markers.IconDisplaySettings HighlightDisplaySettings
        {
            get => GetDisplaySettings(Calvobex.GoogleMap.DisplaySettings.DisplayModeOption.Highlight) as Calvobex.GoogleMap.DisplaySettings.Markers.IconDisplaySettings;
            set
            {
                // A null value is ignored, so the highlight look can't be cleared through this
                // property.
                if (value == null) return;
                // This follows the same order as DisplaySettings. The layer's Highlight settings
                // are stored first, and then every marker is notified with null for the Highlight
                // mode.
                UpdateDisplaySettings(Calvobex.GoogleMap.DisplaySettings.DisplayModeOption.Highlight, value);
                //Notify changes
                for (int i = 0; i < Collection.Count; i++)
                    Collection.SetDisplaySettings(i, Calvobex.GoogleMap.DisplaySettings.DisplayModeOption.Highlight, null);
            }
        }

        #endregion Display

        #region Collection

        /// <summary>Gets the feature collection.</summary>
        /// <value>The feature collection.</value>
        public IconCollection Collection
        { get; private set; }

        #endregion Collection

        #region Init

        internal IconLayer(MapRenderer mapRenderer, string layerId, object parentFeature = null)
            : base(mapRenderer, FeatureLayerTypeOption.IconLayer, layerId, parentFeature)
        {
            //Init default property values
            showDescription = true;
            // Defaults are written to the backing fields rather than through the properties. Each
            // property setter loops over Collection, which is still null here, so going through a
            // setter would throw a NullReferenceException.
            inspectable = true;
            clickable = true;
            doubleClickable = true;
            visible = true;
            zIndex = 0;
            draggable = false;

            //Init feature collection
            Collection = new IconCollection(this);

            //Init default display settings
            base.SetDisplaySettings(Calvobex.GoogleMap.DisplaySettings.DisplayModeOption.Normal, new Calvobex.GoogleMap.DisplaySettings.Markers.IconDisplaySettings());
            // Both display modes get their own new IconDisplaySettings instance, so the normal and
            // highlight settings never start out as the same object. Getters cast with "as", so
            // these entries must stay IconDisplaySettings for DisplaySettings and
            // HighlightDisplaySettings to return non-null.
            base.SetDisplaySettings(Calvobex.GoogleMap.DisplaySettings.DisplayModeOption.Highlight, new Calvobex.GoogleMap.DisplaySettings.Markers.IconDisplaySettings());
        }

        #endregion
    }
}
