using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.CalvobexData;

namespace Calvobex.GoogleMap.Features.Collections
{
    /// <summary>
    /// Represents a set of added rectangles with functionality.
    /// </summary>
    public sealed class RectangleCollection
    {
        
        /// <summary>
        /// The list starts empty. Rectangles enter it only through AddRectangleAsync.
        /// </summary>
        internal RectangleCollection(RectangleLayer parentLayer)
        {
            ParentLayer = parentLayer;
            CollectionStorage = new List<Rectangle>();
        }

        /// <summary>
        /// Gets the rectangle at given index.
        /// </summary>
        public Rectangle this[int i]
        {
            // An index outside 0 to Count - 1 throws from the list.
            get { return CollectionStorage[i]; }
        }

        /// <summary>
        /// Gets the number of rectangles in the collection.
        /// </summary>
        public int Count
        {
            get { return CollectionStorage.Count; }
        }

        /// <summary>
        /// Asynchronously add a rectangle to the rectangle layer with default display settings.
        /// </summary>
        /// <param name="rectangle">The rectangle to add.</param>
        public async Task AddAsync(Rectangle rectangle)
        {
            // Each public method calls Invoke on the layer's command queue before doing its own
            // work. The internal methods do not, so code calling them directly skips this step.
            ParentLayer.CheckReadiness.Invoke();
            await AddRectangleAsync(rectangle);
        }

        /// <summary>
        /// Asynchronously add a rectangle to the rectangle layer with custom display settings.
        /// </summary>
        /// <param name="rectangle">The rectangle to add.</param>
        /// <param name="displayMode">The display mode of the rectangle.</param>
        /// <param name="displaySettings">The normal display settings of the rectangle.</param>
        /// <param name="highlightDisplaySettings">The highlighted display settings of the rectangle.</param>
        public async Task AddAsync(Rectangle rectangle, EFeatureDisplayMode displayMode,
            RectangleDisplaySettings displaySettings, RectangleDisplaySettings highlightDisplaySettings)
        {
            // Both modes' settings are stored before DisplayMode is set, so the add below reads
            // the settings for the chosen mode rather than falling back to defaults.
            ParentLayer.CheckReadiness.Invoke();
            // A null argument leaves no settings for that mode, and the add then falls back to
            // layer defaults when that mode is current.
            rectangle.SetFeatureDisplaySettings(EFeatureDisplayMode.Normal, displaySettings);
            rectangle.SetFeatureDisplaySettings(EFeatureDisplayMode.Highlight, highlightDisplaySettings);
            rectangle.DisplayMode = displayMode;
            await AddRectangleAsync(rectangle);
        }

        /// <summary>
        /// Asynchronously set the display settings of a rectangle in a specific display mode.
        /// </summary>
        /// <param name="rectangleIndex">The index of the rectangle to change the settings of.</param>
        /// <param name="displayMode">The display mode to change the settings of.</param>
        /// <param name="displaySettings">The new display settings.</param>
        public async Task SetDisplaySettingsAsync(int rectangleIndex, EFeatureDisplayMode displayMode,
            RectangleDisplaySettings displaySettings)
        {
            ParentLayer.CheckReadiness.Invoke();
            await SetDisplaySettings_(rectangleIndex, displayMode, displaySettings);
        }

        /// <summary>
        /// Asynchronously set the display mode of the rectangle, to decide which display settings to use.
        /// </summary>
        /// <param name="rectangleIndex">The index of the rectangle to change the display mode for.</param>
        /// <param name="displayMode">The new display mode, highlighted or normal.</param>
        public async Task SetDisplayModeAsync(int rectangleIndex, EFeatureDisplayMode displayMode)
        {
            ParentLayer.CheckReadiness.Invoke();
            // The mode is changed locally before anything is sent, so a failed update leaves the
            // rectangle in the new mode.
            this[rectangleIndex].DisplayMode = displayMode;
            await UpdateDisplaySettingsAsync_(rectangleIndex);
        }

        /// <summary>
        /// Asynchronously set the geographic bounds of the rectangle, defining its location and size.
        /// </summary>
        /// <param name="rectangleIndex">The index of the rectangle to change the bounds of.</param>
        /// <param name="bounds">The new geographic bounds of the rectangle.</param>
        public async Task SetBoundsAsync(int rectangleIndex, LatLngBounds bounds)
        {
            ParentLayer.CheckReadiness.Invoke();
            await SetBounds_(rectangleIndex, bounds);
        }

        /// <summary>
        /// Asynchronously remove a rectangle from the rectangle layer.
        /// </summary>
        /// <param name="rectangleIndex">The rectangle to remove.</param>
        public async Task RemoveAsync(int rectangleIndex)
        {
            ParentLayer.CheckReadiness.Invoke();
            await RemoveAtAsync(rectangleIndex);
        }

        /// <summary>
        /// Asynchronously remove all rectangles from the collection.
        /// </summary>
        public async Task RemoveAllAsync()
        {
            ParentLayer.CheckReadiness.Invoke();
            await ClearAsync();
        }

        /// <summary>
        /// Asynchronously sets if the rectangle shoud be inspectable, which means that is included in the results
        /// that the get-features-at-point functions return.
        /// </summary>
        /// <param name="rectangleIndex">The index of the rectangle to change the inspectable state for.</param>
        /// <param name="inspectable">True if the rectangle shoud be inspectable, false otherwise.</param>
        public async Task SetInspectableAsync(int rectangleIndex, bool inspectable)
        {
            ParentLayer.CheckReadiness.Invoke();
            await SetInspectableAsync_(rectangleIndex, inspectable);
        }

        /// <summary>
        /// Asynchronously sets if the rectangle can be clicked, to send events and open info windows.
        /// </summary>
        /// <param name="rectangleIndex">The index of the rectangle to change the clickable state for.</param>
        /// <param name="clickable">True if the rectangle shoud be clickable, false otherwise.</param>
        public async Task SetClickableAsync(int rectangleIndex, bool clickable)
        {
            ParentLayer.CheckReadiness.Invoke();
            await SetClickableAsync_(rectangleIndex, clickable);
        }

        /// <summary>
        /// Asynchronously sets if the rectangle can be double clicked, to send events and zoom the map.
        /// </summary>
        /// <param name="rectangleIndex">The index of the rectangle to change the double-clickable state for.</param>
        /// <param name="doubleClickable">True if the rectangle shoud be double-clickable, false otherwise.</param>
        public async Task SetDoubleClickableAsync(int rectangleIndex, bool doubleClickable)
        {
            ParentLayer.CheckReadiness.Invoke();
            await SetDoubleClickableAsync_(rectangleIndex, doubleClickable);
        }

        /// <summary>
        /// Asynchronously sets if the rectangle should be visible.
        /// </summary>
        /// <param name="rectangleIndex">The index of the rectangle to change the visible state for.</param>
        /// <param name="visible">True if the rectangle should be visible, false otherwise.</param>
        public async Task SetVisibleAsync(int rectangleIndex, bool visible)
        {
            ParentLayer.CheckReadiness.Invoke();
            await SetVisibleAsync_(rectangleIndex, visible);
        }

        /// <summary>
        /// Asynchronously sets the z-index of the rectangle, determining its visual precedence (z-order) when
        /// overlapping with other features.
        /// </summary>
        /// <param name="rectangleIndex">The index of the rectangle to change the displayed z-index for.</param>
        /// <param name="zIndex">The z-index of the rectangle.</param>
        public async Task SetZIndexAsync(int rectangleIndex, int zIndex)
        {
            ParentLayer.CheckReadiness.Invoke();
            // A negative index makes this method return without sending anything, after the queue
            // has already been invoked. Other methods pass a negative index on to the list
            // indexer.
            if (rectangleIndex < 0) return;
            await SetZIndexAsync_(rectangleIndex, zIndex);
        }

        /// <summary>
        /// Asynchronously sets if the rectangle should be draggable.
        /// </summary>
        /// <param name="rectangleIndex">The index of the rectangle to change the draggable state for.</param>
        /// <param name="draggable">True if the rectangle should be draggable, otherwise false.</param>
        public async Task SetDraggableAsync(int rectangleIndex, bool draggable)
        {
            ParentLayer.CheckReadiness.Invoke();
            await SetDraggableAsync_(rectangleIndex, draggable);
        }

        /// <summary>
        /// Asynchronously sets if the rectangle should be editable, showing handles to change its shape.
        /// </summary>
        /// <param name="rectangleIndex">The index of the rectangle to change the editable state for.</param>
        /// <param name="editable">True if the rectangle should be editable, otherwise false.</param>
        public async Task SetEditableAsync(int rectangleIndex, bool editable)
        {
            ParentLayer.CheckReadiness.Invoke();
            await SetEditableAsync_(rectangleIndex, editable);
        }

        internal async Task AddRectangleAsync(Rectangle rectangle)
        {
            // Only the settings for the rectangle's current display mode are sent with the add.
            // The other mode's settings stay local until an update sends them.
            RectangleDisplaySettings displaySettings = rectangle.GetDisplaySettings(rectangle.DisplayMode);
            // When the rectangle has no settings for its current display mode, layer defaults are
            // built for this call only. They are not stored on the rectangle, so a later
            // GetDisplaySettings for that mode still returns null.
            if (displaySettings == null) displaySettings = (RectangleDisplaySettings)ParentLayer.GetDisplaySettings(rectangle.DisplayMode);
            CalvobexColor strokeColor = displaySettings.StrokeColor;
            CalvobexColor fillColor = displaySettings.FillColor;

            // The layer's current inspectable, clickable, double-clickable, visible, z-index,
            // draggable and editable values overwrite whatever the rectangle carried before it was
            // added. Per-rectangle values must be set through the Set...Async methods after the
            // add.
            rectangle.Inspectable = ParentLayer.GetInspectable();
            rectangle.Clickable = ParentLayer.GetClickable();
            rectangle.DoubleClickable = ParentLayer.GetDoubleClickable();
            rectangle.Visible = ParentLayer.GetVisible();
            rectangle.ZIndex = ParentLayer.GetZIndex();
            rectangle.Draggable = ParentLayer.GetDraggable();
            rectangle.Editable = ParentLayer.GetEditable();

            // transfer
            await ParentLayer.Client.FeatureLayerAsync("rectangle.bounds bounds.south bounds.west bounds.north bounds.east normalStrokeColor normalStrokeOpacity normalStrokeWeight normalFillColor normalFillOpacity inspectable clickable doubleClickable visible zIndex draggable editable",
                ParentLayer.Id, rectangle.Bounds.South, rectangle.Bounds.West, rectangle.Bounds.North, rectangle.Bounds.East,
                strokeColor.ToCssColorString(), displaySettings.StrokeOpacity, displaySettings.StrokeWeight,
                fillColor.ToCssColorString(), displaySettings.FillOpacity,
                rectangle.Inspectable, rectangle.Clickable, rectangle.DoubleClickable, rectangle.Visible, rectangle.ZIndex, rectangle.Draggable, rectangle.Editable);
            // The rectangle is appended only after the page request completes. If the request
            // throws, the local list is unchanged. Its index is the Count it had before the add,
            // e.g. adding to a list of 3 gives index 3.
            CollectionStorage.Add(rectangle);
        }

        internal async Task SetBounds_(int rectangleIndex, LatLngBounds bounds)
        {
            await ParentLayer.Client.FeatureLayerAsync("rectangle.updateBounds RectangleIndex bounds.south bounds.west bounds.north bounds.east",
                ParentLayer.Id, rectangleIndex, bounds.South, bounds.West, bounds.North, bounds.East);
            // The local bounds change only after the page accepts the update. A failure leaves the
            // old bounds in the list.
            CollectionStorage[rectangleIndex].Bounds = bounds;
        }

        internal async Task UpdateDisplaySettingsAsync_(int rectangleIndex)
        {
            Rectangle rectangle = CollectionStorage[rectangleIndex];
            RectangleDisplaySettings displaySettings = rectangle.GetDisplaySettings(rectangle.DisplayMode);
            if (displaySettings == null) displaySettings = (RectangleDisplaySettings)ParentLayer.GetDisplaySettings(rectangle.DisplayMode);
            CalvobexColor strokeColor = displaySettings.StrokeColor;
            CalvobexColor fillColor = displaySettings.FillColor;

            // Only the settings for the mode the rectangle is in now are sent. Changing the
            // settings of the mode it is not in still sends the settings of the mode it is in.
            await ParentLayer.Client.FeatureLayerAsync("rectangle.setRectangleDisplaySettings RectangleIndex displayMode strokeColor strokeOpacity strokeWeight fillColor fillOpacity",
                ParentLayer.Id, rectangleIndex, rectangle.DisplayMode, strokeColor.ToCssColorString(), displaySettings.StrokeOpacity,
                displaySettings.StrokeWeight, fillColor.ToCssColorString(), displaySettings.FillOpacity);
        }

        internal async Task SetDisplaySettings_(int rectangleIndex, EFeatureDisplayMode displayMode, RectangleDisplaySettings displaySettings)
        {
            // The local settings are stored before the request, unlike the other setters. If the
            // request throws, the rectangle keeps the new settings although the page may not show
            // them.
            CollectionStorage[rectangleIndex].SetFeatureDisplaySettings(displayMode, displaySettings);
            await UpdateDisplaySettingsAsync_(rectangleIndex);
        }

        internal async Task RemoveAtAsync(int rectangleIndex)
        {
            await ParentLayer.Client.FeatureLayerAsync("rectangle.destroyRectangle RectangleIndex",
                ParentLayer.Id, rectangleIndex);
            // RemoveAt shifts every later rectangle down by one. After removing index 1 from a
            // list of 4, the rectangle that was at 3 is at 2, so callers must not reuse indices
            // they held before a removal.
            CollectionStorage.RemoveAt(rectangleIndex);
        }

        internal async Task ClearAsync()
        {
            // Clearing the list follows the page request. If the request throws, the local list
            // keeps all its rectangles.
            await ParentLayer.Client.FeatureLayerAsync("rectangle.destroyAllRectangle", ParentLayer.Id);
            CollectionStorage.Clear();
        }

        internal async Task SetInspectableAsync_(int rectangleIndex, bool inspectable)
        {
            await ParentLayer.Client.FeatureLayerAsync("rectangle.updateInspectable RectangleIndex inspectable",
                ParentLayer.Id, rectangleIndex, inspectable);
            // The page update comes first and the local flag follows only on success. This keeps
            // the list from claiming a state the page never received. The same order holds for the
            // setters below.
            CollectionStorage[rectangleIndex].Inspectable = inspectable;
        }

        internal async Task SetClickableAsync_(int rectangleIndex, bool clickable)
        {
            await ParentLayer.Client.FeatureLayerAsync("rectangle.updateClickable RectangleIndex clickable",
                ParentLayer.Id, rectangleIndex, clickable);
            CollectionStorage[rectangleIndex].Clickable = clickable;
        }

        internal async Task SetDoubleClickableAsync_(int rectangleIndex, bool doubleClickable)
        {
            await ParentLayer.Client.FeatureLayerAsync("rectangle.updateDoubleClickable RectangleIndex doubleClickable",
                ParentLayer.Id, rectangleIndex, doubleClickable);
            CollectionStorage[rectangleIndex].DoubleClickable = doubleClickable;
        }

        internal async Task SetVisibleAsync_(int rectangleIndex, bool visible)
        {
            await ParentLayer.Client.FeatureLayerAsync("rectangle.updateVisible RectangleIndex visible",
                ParentLayer.Id, rectangleIndex, visible);
            CollectionStorage[rectangleIndex].Visible = visible;
        }

        internal async Task SetZIndexAsync_(int rectangleIndex, int zIndex)
        {
            await ParentLayer.Client.FeatureLayerAsync("rectangle.updateZIndex RectangleIndex zIndex",
                ParentLayer.Id, rectangleIndex, zIndex);
            CollectionStorage[rectangleIndex].ZIndex = zIndex;
        }

        internal async Task SetDraggableAsync_(int rectangleIndex, bool draggable)
        {
            await ParentLayer.Client.FeatureLayerAsync("rectangle.updateDraggable RectangleIndex draggable",
                ParentLayer.Id, rectangleIndex, draggable);
            CollectionStorage[rectangleIndex].Draggable = draggable;
        }

        internal async Task SetEditableAsync_(int rectangleIndex, bool editable)
        {
            await ParentLayer.Client.FeatureLayerAsync("rectangle.updateEditable RectangleIndex editable",
                ParentLayer.Id, rectangleIndex, editable);
            CollectionStorage[rectangleIndex].Editable = editable;
        }

        // data
        internal RectangleLayer ParentLayer { get; private set; }
        /// <summary>
        /// Positions in this list are the indices sent to the page in every per-rectangle command,
        /// so the order of entries must match the order in which rectangles were added and removed.
        /// </summary>
        internal List<Rectangle> CollectionStorage { get; private set; }
    }
}
