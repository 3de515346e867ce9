namespace Calvobex.GoogleMap.Features.Collections.MarkerCollections
{
    using System;
    using System.Collections.Generic;
    using Calvobex.GoogleMap.DisplaySettings;
    using Calvobex.GoogleMap.DisplaySettings.Markers;
    using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
    using Calvobex.GoogleMap.Features.Markers;

    /// <summary>Represents a pin collection with index/options management for the ClusterableBubblePinLayer class.</summary>
    public sealed class ClusterableBubblePinCollection : IRemovableItems
    {
        #region Constructors

        /// <summary>Constructs a ClusterableBubblePinCollection object. This constructor is reserved for internal use.</summary>
        /// <param name="layer">The ClusterableBubblePinLayer object.</param>
        internal ClusterableBubblePinCollection(ClusterableBubblePinLayer layer)
        {
            Layer = layer;
            Pins = new List<BubblePin>();
        }

        #endregion

        #region Public Properties

        /// <summary>Gets a BubblePin object of BubblePinCollection (read-only).</summary>
        public BubblePin this[int i]
        {
            get { return Pins[i]; }
        }

        /// <summary>Gets the number of BubblePin objects in the BubblePinCollection (read-only).</summary>
        public int Count
        {
            get { return Pins.Count; }
        }

        #endregion

        #region Public Methods

        /// <summary>Adds a BubblePin object to BubblePinCollection (write-only).</summary>
        public void Add(BubblePin pin)
        {
            Layer.Host.EnsureInitialized();
            ClusterableBubblePinExtensions.AddBubblePin(this, pin);
        }

        /// <summary>Adds a ClusterableBubblePin object to BubblePinCollection (write-only).</summary>
        public void Add(BubblePin pin, DisplayModeOption displayMode, BubblePinDisplaySettings displaySettings, BubblePinDisplaySettings highlightDisplaySettings)
        {
            Layer.Host.EnsureInitialized();
            pin.DisplayMode = displayMode;
            ClusterableBubblePinExtensions.AddBubblePin(this, pin);
            pin.SetDisplaySettings(DisplayModeOption.Normal, displaySettings);
            pin.SetDisplaySettings(DisplayModeOption.Highlight, highlightDisplaySettings);
        }

        /// <summary>Sets the display mode of the BubblePin in the collection (write-only).</summary>
        public void SetDisplayMode(int index, DisplayModeOption displayMode)
        {
            Layer.Host.EnsureInitialized();
            Pins[index].DisplayMode = displayMode;
            ClusterableBubblePinExtensions.RefreshPin(this, index);
        }

        /// <summary>Sets the description of the BubblePin in the collection (write-only).</summary>
        public void SetDescription(int index, string description)
        {
            Layer.Host.EnsureInitialized();
            Pins[index].Description = (String.IsNullOrEmpty(description)) ? "" : description;
            ClusterableBubblePinExtensions.RefreshPin(this, index);
        }

        /// <summary>Sets the text of the BubblePin in the collection (write-only).</summary>
        public void SetText(int index, string text)
        {
            Layer.Host.EnsureInitialized();
            Pins[index].Text = (String.IsNullOrEmpty(text)) ? "" : text;
            ClusterableBubblePinExtensions.RefreshPin(this, index);
        }

        /// <summary>Sets the options of the BubblePin in the collection (write-only).</summary>
        public void SetOptions(int index, string description, string text, BubblePinDisplaySettings displaySettings, BubblePinDisplaySettings highlightDisplaySettings)
        {
            Layer.Host.EnsureInitialized();

            var pin = Pins[index];

            pin.Description = (String.IsNullOrEmpty(description)) ? "" : description;
            Pins[index].Text = (String.IsNullOrEmpty(text)) ? "" : text;

            pin.SetDisplaySettings(DisplayModeOption.Normal, displaySettings);
            pin.SetDisplaySettings(DisplayModeOption.Highlight, highlightDisplaySettings);

            ClusterableBubblePinExtensions.RefreshPin(this, index);
        }

        /// <summary>Sets the location of the BubblePin in the collection (write-only).</summary>
        public void SetLocation(int index, double lat, double lng)
        {
            Layer.Host.EnsureInitialized();
            ClusterableBubblePinExtensions.SetPinLocation(this, index, lat, lng);
        }

        /// <summary>Removes all BubblePin objects from the BubblePinCollection (write-only).</summary>
        public void RemoveAll()
        {
            Layer.Host.EnsureInitialized();
            ClusterableBubblePinExtensions.ClearPins(this);
        }

        /// <summary>Sets whether the BubblePin can be double-clicked or not (write-only).</summary>
        public void SetDoubleClickable(int index, bool doubleClickable)
        {
            Layer.Host.EnsureInitialized();
            ClusterableBubblePinExtensions.SetPinDoubleClickable(this, index, doubleClickable);
        }

        internal void SetClickable(bool clickable)
        {
            Layer.Host.EnsureInitialized();
            ClusterableBubblePinExtensions.SetAllClickable(this, clickable);
        }

        /// <summary>Sets whether the BubblePin is visible or not (write-only).</summary>
        public void SetVisible(int index, bool visible)
        {
            Layer.Host.EnsureInitialized();
            ClusterableBubblePinExtensions.SetPinVisible(this, index, visible);
        }

        internal void SelectIndex(int index)
        {
            Layer.Host.EnsureInitialized();
            bool hasValue = index < 0;
            if (!hasValue)
            {
                ClusterableBubblePinExtensions.SelectPin(this, index);
            }
        }

        /// <summary>Sets the z-index of the BubblePin in the collection (write-only).</summary>
        public void SetZIndex(int index, int zIndex)
        {
            Layer.Host.EnsureInitialized();
            bool zIndexIsLessThan0 = zIndex < 0;
            if (!zIndexIsLessThan0)
            {
                ClusterableBubblePinExtensions.SetPinZIndex(this, index, zIndex);
            }
        }

        /// <summary>Sets whether the BubblePin is draggable or not (write-only).</summary>
        public void SetDraggable(int index, bool draggable)
        {
            Layer.Host.EnsureInitialized();
            ClusterableBubblePinExtensions.SetPinDraggable(this, index, draggable);
        }

        /// <summary> Sets whether the BubblePin shows a description balloon or not (write-only).</summary>
        public void SetShowDescription(int index, bool showDescription)
        {
            Layer.Host.EnsureInitialized();
            ClusterableBubblePinExtensions.SetPinShowDescription(this, index, showDescription);
        }

        #endregion

        #region Private/Internal Properties

        internal ClusterableBubblePinLayer Layer { get; private set; }

        internal List<BubblePin> Pins { get; private set; }

        #endregion

        /// <summary>Removes the BubblePin at the index from the BubblePinCollection.</summary>
        public void Remove(int index)
        {
            Layer.Host.EnsureInitialized();
            ClusterableBubblePinExtensions.RemovePinAt(this, index);
        }

        /// <summary>
        /// Sets the display settings of one display mode for the item at the index and redraws it.
        /// </summary>
        public void SetDisplaySettings(int index, global::Calvobex.GoogleMap.DisplaySettings.DisplayModeOption displayMode, global::Calvobex.GoogleMap.DisplaySettings.Markers.BubblePinDisplaySettings displaySettings)
        {
            Pins[index].SetDisplaySettings(displayMode, displaySettings);
            ClusterableBubblePinExtensions.RefreshPin(this, index);
        }

        /// <summary>
        /// Clickable of the item at the index.
        /// </summary>
        public void SetClickable(int index, bool value)
        {
            ClusterableBubblePinExtensions.SetPinClickable(this, index, value);
        }

        /// <summary>
        /// Inspectable of the item at the index.
        /// </summary>
        public void SetInspectable(int index, bool value)
        {
            Pins[index].Inspectable = value;
            ClusterableBubblePinExtensions.RefreshPin(this, index);
        }
    }
}
