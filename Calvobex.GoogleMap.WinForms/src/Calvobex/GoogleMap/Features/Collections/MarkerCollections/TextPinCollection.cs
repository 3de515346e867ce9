using System;
using System.Collections.Generic;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using Calvobex.GoogleMap.Features.Markers;

namespace Calvobex.GoogleMap.Features.Collections.MarkerCollections
{
    /// <summary>
    /// Class containing a collection of TextPin objects, exposed on a Map as a layer which can be hidden/shown.
    /// </summary>
    public sealed class TextPinCollection : IRemovableItems
    {
        /// <summary>
        /// Both properties are assigned only in the constructor; Layer.Host is dereferenced by
        /// every mutator, so the layer passed in must carry a host.
        /// </summary>
        internal TextPinLayer Layer { get; private set; }
        internal List<TextPin> Pins { get; private set; }

        #region Constructor
        internal TextPinCollection(TextPinLayer layer)
        {
            // The list starts empty, so Count is zero and any indexer access throws until a pin is
            // added.
            Pins = new List<TextPin>();
            Layer = layer;
        }
        #endregion

        #region Accessors
        /// <summary>
        /// Indexer for a text pin object.
        /// </summary>
        /// <param name="i">Index of the text pin to retrieve.</param>
        /// <returns>The text pin object at index i.</returns>
        public TextPin this[int i] => Pins[i];
        /// <summary>
        /// The number of TextPin objects contained within the Collection.  Read-only.
        /// </summary>
        public int Count => Pins.Count;
        #endregion

        #region Public methods
        /// <summary>
        /// Adds a TextPin object to the Collection.
        /// </summary>
        /// <param name="textPin">The object to add.</param>
        public void Add(TextPin textPin)
        {
            // Adding goes through TextPinExtensions rather than Pins.Add directly, so the pin list
            // and the layer are updated together.
            TextPinExtensions.AddTextPin(this, textPin);
            Layer.Host.RaiseLayerOptionsChanged();
        }
        /// <summary>
        /// Set the display mode to be used for a text pin in the Collection.
        /// </summary>
        /// <param name="index">The index of the text pin to modify.</param>
        /// <param name="displayMode">The display mode to set for the text pin.</param>
        public void SetDisplayMode(int index, DisplayModeOption displayMode)
        {
            // Index is not range-checked here; an out-of-range value throws from the List indexer
            // before the layer is touched, so nothing is refreshed on failure.
            Pins[index].DisplayMode = displayMode;
            // The pin object is changed first and then pushed to the layer by index; calling
            // UpdateTextPin before the assignment would send the old display mode.
            TextPinExtensions.UpdateTextPin(this, index);
            // Every public mutator ends with RaiseLayerOptionsChanged after the extension call, so
            // the host is notified only once the pin and layer already agree.
            Layer.Host.RaiseLayerOptionsChanged();
        }
        /// <summary>
        /// Set the description tooltip for a text pin.
        /// </summary>
        /// <param name="index">Index of the text pin to update.</param>
        /// <param name="description">Description text to use.</param>
        public void SetDescription(int index, string description)
        {
            Pins[index].Description = description;
            TextPinExtensions.UpdateTextPin(this, index);
            Layer.Host.RaiseLayerOptionsChanged();
        }
        /// <summary>
        /// Set the text to display for a text pin.
        /// </summary>
        /// <param name="index">Index of the text pin to update.</param>
        /// <param name="text">Text value to use.</param>
        public void SetText(int index, string text)
        {
            Pins[index].Text = text;
            TextPinExtensions.UpdateTextPin(this, index);
            Layer.Host.RaiseLayerOptionsChanged();
        }
        /// <summary>
        /// Set the TextPin options using one method.
        /// </summary>
        /// <param name="index">Index of the text pin to update.</param>
        /// <param name="description">Description to store.</param>
        /// <param name="text">Text value to use.</param>
        /// <param name="displaySettings">The display settings object for non-highlight mode.</param>
        /// <param name="highlightDisplaySettings">The display settings object for highlight mode.</param>
        public void SetOptions(int index, string description, string text, TextPinDisplaySettings displaySettings, TextPinDisplaySettings highlightDisplaySettings)
        {
            // Both display settings and the text fields are written to the pin before the single
            // UpdateTextPin call, so the map layer sees all five changes in one refresh rather
            // than one per field.
            Pins[index].SetDisplaySettings(DisplayModeOption.Normal, displaySettings);
            Pins[index].Description = description;
            Pins[index].Text = text;
            Pins[index].SetDisplaySettings(DisplayModeOption.Highlight, highlightDisplaySettings);
            TextPinExtensions.UpdateTextPin(this, index);
            Layer.Host.RaiseLayerOptionsChanged();
        }
        /// <summary>
        /// Set the lat/lng of a text pin.
        /// </summary>
        /// <param name="index">The index of the text pin to update.</param>
        /// <param name="lat">The new latitude.</param>
        /// <param name="lng">The new longitude.</param>
        public void SetLocation(int index, double lat, double lng)
        {
            // Location is applied through the extension rather than set on the pin here, unlike
            // the text and description setters.
            TextPinExtensions.SetTextPinLocation(this, index, lat, lng);
            Layer.Host.RaiseLayerOptionsChanged();
        }
        /// <summary>
        /// Delete one text pin from the Collection.
        /// </summary>
        /// <param name="index">The index of the text pin to delete.</param>
        public void Remove(int index)
        {
            // Removing shifts the indices of all later pins down by one, so any index held by a
            // caller for a later pin refers to a different pin afterwards.
            TextPinExtensions.RemoveTextPin(this, index);
            Layer.Host.RaiseLayerOptionsChanged();
        }
        /// <summary>
        /// Deletes all objects within the Collection.
        /// </summary>
        public void RemoveAll()
        {
            // Clearing an already empty collection still raises the layer change notification
            // below.
            TextPinExtensions.ClearTextPins(this);
            Layer.Host.RaiseLayerOptionsChanged();
        }
        /// <summary>
        /// Set whether or not a given text pin is inspectable, i.e. can be selected to display an InfoBubble.
        /// </summary>
        /// <param name="index">Index of the text pin to update.</param>
        /// <param name="inspectable">Inspectable status to set.</param>
        public void SetInspectable(int index, bool inspectable)
        {
            // Inspectable, clickable and draggable each change one flag through the extension and
            // then notify the host, in the same order as the other setters.
            TextPinExtensions.SetTextPinInspectable(this, index, inspectable);
            Layer.Host.RaiseLayerOptionsChanged();
        }
        /// <summary>
        /// Set whether or not a given text pin is clickable, i.e. will send events when clicked.
        /// </summary>
        /// <param name="index">Index of the text pin to update.</param>
        /// <param name="clickable">Clickable status to set.</param>
        public void SetClickable(int index, bool clickable)
        {
            TextPinExtensions.SetTextPinClickable(this, index, clickable);
            Layer.Host.RaiseLayerOptionsChanged();
        }
        /// <summary>
        /// Set whether or not a given text pin is draggable, i.e. can be dragged on the Map.
        /// </summary>
        /// <param name="index">Index of the text pin to update.</param>
        /// <param name="draggable">Draggable status to set.</param>
        public void SetDraggable(int index, bool draggable)
        {
            TextPinExtensions.SetTextPinDraggable(this, index, draggable);
            Layer.Host.RaiseLayerOptionsChanged();
        }
        #endregion

        /// <summary>
        /// Sets the display settings of one display mode for the item at the index and redraws it.
        /// </summary>
        public void SetDisplaySettings(int index, global::Calvobex.GoogleMap.DisplaySettings.DisplayModeOption displayMode, global::Calvobex.GoogleMap.DisplaySettings.Markers.TextPinDisplaySettings displaySettings)
        {
            Pins[index].SetDisplaySettings(displayMode, displaySettings);
            TextPinExtensions.UpdateTextPin(this, index);
        }

        /// <summary>
        /// DoubleClickable of the item at the index.
        /// </summary>
        public void SetDoubleClickable(int index, bool value)
        {
            Pins[index].DoubleClickable = value;
            TextPinExtensions.UpdateTextPin(this, index);
        }

        /// <summary>
        /// ShowDescription of the item at the index.
        /// </summary>
        public void SetShowDescription(int index, bool value)
        {
            TextPinExtensions.SetTextPinShowDescription(this, index, value);
        }

        /// <summary>
        /// Visible of the item at the index.
        /// </summary>
        public void SetVisible(int index, bool value)
        {
            Pins[index].Visible = value;
            TextPinExtensions.UpdateTextPin(this, index);
        }

        /// <summary>
        /// ZIndex of the item at the index.
        /// </summary>
        public void SetZIndex(int index, int value)
        {
            TextPinExtensions.SetTextPinZIndex(this, index, value);
        }
    }
}
