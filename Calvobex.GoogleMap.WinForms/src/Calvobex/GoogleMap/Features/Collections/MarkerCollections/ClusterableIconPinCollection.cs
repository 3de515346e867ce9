/*
 * Keeps the list of icon pins for a clusterable icon-pin layer and exposes index-based operations
 * on it. Most operations hand the collection itself to a static helper in
 * ClusterableIconPinExtensions, which works on the internal Pins list, and then call
 * NotifyShapeUpdated on the layer's host. A few operations set a pin property directly and then
 * call RefreshPin for that index. Methods that read Pins[index] themselves throw
 * ArgumentOutOfRangeException for an index outside 0 to Count - 1.
 */
namespace Calvobex.GoogleMap.Features.Collections.MarkerCollections
{
    using Calvobex.GoogleMap.DisplaySettings;
    using Calvobex.GoogleMap.DisplaySettings.Markers;
    using Calvobex.GoogleMap.Features.Markers;
    using Calvobex.GoogleMap.FeatureLayers;
    using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
    using System.Collections.Generic;
    using System.Diagnostics;
    
    public sealed partial class ClusterableIconPinCollection : IRemovableItems
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        List<IconPin> pins;

        /// <summary>
        /// The list is shared with the extension helpers through this internal property. Only the
        /// constructor assigns it, so the collection keeps one list for its whole life.
        /// </summary>
        internal List<IconPin> Pins
        {
            get { return this.pins; }
            private set { this.pins = value; }
        }

        /// <summary>
        /// Read-only by position, with the same range rule as Pins. Pins are added, replaced and
        /// removed only through the methods below.
        /// </summary>
        public IconPin this[int i]
        {
            get { return this.Pins[i]; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ClusterableIconPinLayer layer;
        internal ClusterableIconPinLayer Layer
        {
            get
            {
                return this.layer;
            }
            private set
            {
                this.layer = value;
            }
        }
        /// <summary>
        /// Internal, so each collection is created already bound to its layer, and it starts with
        /// an empty pin list.
        /// </summary>
        internal ClusterableIconPinCollection(ClusterableIconPinLayer clusterableIconPinLayer) : base()
        {
            this.Layer = clusterableIconPinLayer;
            this.Pins = new List<IconPin>();
        }

        /// <summary>
        /// The mode and both display settings are written after AddPin has run, and no RefreshPin
        /// follows. The single host notification at the end comes after all four steps.
        /// </summary>
        public void Add(IconPin pin, DisplayModeOption displayMode, IconPinDisplaySettings displaySettings, IconPinDisplaySettings highlightDisplaySettings)
        {
            ClusterableIconPinExtensions.AddPin(this, pin);
            pin.DisplayMode = displayMode;
            pin.SetDisplaySettings(DisplayModeOption.Normal, displaySettings);
            pin.SetDisplaySettings(DisplayModeOption.Highlight, highlightDisplaySettings);
            ((FeatureLayer)this.Layer).Host.NotifyShapeUpdated();
        }

        /// <summary>
        /// The mode is stored before RefreshPin, so the refresh reads the new value. The host is
        /// notified last.
        /// </summary>
        public void SetDisplayMode(int index, DisplayModeOption displayMode)
        {
            this.Pins[index].DisplayMode = displayMode;
            ClusterableIconPinExtensions.RefreshPin(this, index);
            ((FeatureLayer)this.Layer).Host.NotifyShapeUpdated();
        }

        /// <summary>
        /// In SetDescription, SetIcon and SetOptions the host is notified before RefreshPin, which
        /// is the reverse of the order in SetDisplayMode.
        /// </summary>
        public void SetDescription(int index, string description)
        {
            Pins[index].Description = description;
            ((FeatureLayer)this.Layer).Host.NotifyShapeUpdated();
            ClusterableIconPinExtensions.RefreshPin(this, index);
        }

        public void SetIcon(int index, IconPinOption icon)
        {
            Pins[index].Icon = icon;
            ((FeatureLayer)this.Layer).Host.NotifyShapeUpdated();
            ClusterableIconPinExtensions.RefreshPin(this, index);
        }

        /// <summary>
        /// Writes the description, the icon and both display settings, then makes one notification
        /// and one refresh instead of one of each per change.
        /// </summary>
        public void SetOptions(int index, string description, IconPinOption icon, IconPinDisplaySettings displaySettings, IconPinDisplaySettings highlightDisplaySettings)
        {
            Pins[index].Description = description;
            Pins[index].Icon = icon;
            Pins[index].SetDisplaySettings(DisplayModeOption.Normal, displaySettings);
            Pins[index].SetDisplaySettings(DisplayModeOption.Highlight, highlightDisplaySettings);
            ((FeatureLayer)this.Layer).Host.NotifyShapeUpdated();
            ClusterableIconPinExtensions.RefreshPin(this, index);
        }

        public void SetLocation(int index, double lat, double lng)
        {
            ClusterableIconPinExtensions.SetPinLocation(this, index, lat, lng);
            ((FeatureLayer)this.Layer).Host.NotifyShapeUpdated();
        }

        public void Remove(int index)
        {
            ClusterableIconPinExtensions.RemovePin(this, index);
            ((FeatureLayer)this.Layer).Host.NotifyShapeUpdated();
        }

        public void RemoveAll()
        {
            ClusterableIconPinExtensions.ClearPins(this);
            ((FeatureLayer)this.Layer).Host.NotifyShapeUpdated();
        }

        public void SetClickable(int index, bool clickable)
        {
            ClusterableIconPinExtensions.SetPinClickable(this, index, clickable);

            ((FeatureLayer)this.Layer).Host.NotifyShapeUpdated();
        }

        /// <summary>
        /// Internal. The same enabled flag is passed to SetAllPinsVisible as the visibility of
        /// every pin in the collection.
        /// </summary>
        internal void SetCollectionEnabled(bool enabled)
        {
            ClusterableIconPinExtensions.SetAllPinsVisible(this, enabled);

            ((FeatureLayer)this.Layer).Host.NotifyShapeUpdated();
        }

        public void SetVisible(int index, bool visible)
        {
            ClusterableIconPinExtensions.SetPinVisible(this, index, visible);
            ((FeatureLayer)this.Layer).Host.NotifyShapeUpdated();
        }

        /// <summary>
        /// The host is notified before the range check, so it is notified even when the call
        /// changes nothing.
        /// </summary>
        public void SetZIndex(int index, int zIndex)
        {
            ((FeatureLayer)this.Layer).Host.NotifyShapeUpdated();
            // Negative values are ignored. For example, -1 returns here with the pin unchanged,
            // while 0 is applied.
            if (zIndex < 0) return;

            ClusterableIconPinExtensions.SetPinZIndex(this, index, zIndex);
        }

        public void SetDraggable(int index, bool draggable)
        {
            ClusterableIconPinExtensions.SetPinDraggable(this, index, draggable);
            ((FeatureLayer)this.Layer).Host.NotifyShapeUpdated();
        }

        public void SetShowDescription(int index, bool showDescription)
        {
            ClusterableIconPinExtensions.SetPinShowDescription(this, index, showDescription);
            ((FeatureLayer)this.Layer).Host.NotifyShapeUpdated();
        }

        /// <summary>
        /// The number of items held.
        /// </summary>
        public int Count => Pins.Count;

        /// <summary>
        /// Sets the display settings of one display mode for the item at the index and redraws it.
        /// </summary>
        public void SetDisplaySettings(int index, global::Calvobex.GoogleMap.DisplaySettings.DisplayModeOption displayMode, global::Calvobex.GoogleMap.DisplaySettings.Markers.IconPinDisplaySettings displaySettings)
        {
            // Unlike the setters above, this one calls only RefreshPin and makes no host
            // notification. SetDoubleClickable and SetInspectable work the same way.
            Pins[index].SetDisplaySettings(displayMode, displaySettings);
            ClusterableIconPinExtensions.RefreshPin(this, index);
        }

        /// <summary>
        /// DoubleClickable of the item at the index.
        /// </summary>
        public void SetDoubleClickable(int index, bool value)
        {
            // The flag is stored on the pin first, so the refresh that follows includes it.
            Pins[index].DoubleClickable = value;
            ClusterableIconPinExtensions.RefreshPin(this, index);
        }

        /// <summary>
        /// Inspectable of the item at the index.
        /// </summary>
        public void SetInspectable(int index, bool value)
        {
            // The flag is written before RefreshPin, so the redraw includes the new value.
            Pins[index].Inspectable = value;
            ClusterableIconPinExtensions.RefreshPin(this, index);
        }
    }
}
