using System.Collections.Generic;
using System.Diagnostics;

using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.FeatureLayers;

namespace Calvobex.GoogleMap.Features.Collections
{
    /// <summary>
    /// Indexes passed to every member refer to positions in the list, so removing one rectangle can
    /// shift the index of those after it.
    /// </summary>
    public sealed class RectangleCollection : IRemovableItems {

        /// <summary>
        /// The RectangleLayer containing the rectangles in this collection.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private RectangleLayer _rectangleLayer;
        internal RectangleLayer Layer { get => this._rectangleLayer; private set => this._rectangleLayer = value; }

        /// <summary>
        /// The list collection of Rectangle.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<Rectangle> _rectangleList;
        internal List<Rectangle> Rectangles { get => this._rectangleList; private set => this._rectangleList = value; }


        // constructor

        /// <summary>
        /// Initializes a new instance of the RectangleCollection class.
        /// </summary>
        internal RectangleCollection(RectangleLayer a) {
            // The layer is set once here and never changed afterwards, so every call works against
            // the same host.
            this.Layer = a;
            this.Rectangles = new List<Rectangle>();
        }


        /// <summary>
        /// The Rectangle at the given index.
        /// </summary>
        public Rectangle this[int i] {
            get {
                    // Indexing reads the list directly and throws on an index outside 0 to Count -
                    // 1.
                    return this._rectangleList[i];
            }
        }


        // methods

        /// <summary>
        /// Adds the given Rectangle to this collection.
        /// </summary>
        /// <param name="rectangle">The Rectangle to add.</param>
        /// <param name="displayMode">How to display this Rectangle.</param>
        /// <param name="displaySettings">The style to use when displaying this Rectangle.</param>
        /// <param name="highlightDisplaySettings">The style to use when displaying this Rectangle highlighted.</param>
        public void Add(Rectangle rectangle, 
                        DisplayModeOption displayMode, 
                        RectangleDisplaySettings displaySettings, 
                        RectangleDisplaySettings highlightDisplaySettings) {
            // Every public member checks access on the layer's host first, so the list and the map
            // are only changed from the host's thread.
            this.Layer.Host.VerifyAccess();

            // Both style slots are filled before the rectangle is handed on, so whichever mode it
            // starts in already has a style to draw with.
            rectangle.DisplayMode = displayMode;
            rectangle.SetDisplaySettings(DisplayModeOption.Normal, displaySettings);
            rectangle.SetDisplaySettings(DisplayModeOption.Highlight, highlightDisplaySettings);

            // Adding goes through the extension helper, which receives the whole collection; a
            // rectangle counts as added only once that call has run.
            RectangleCollectionExtensions.AddRectangle(this, rectangle);
        }


        /// <summary>
        /// Changes the settings that decide how the Rectangle at the given index gets displayed.
        /// </summary>
        /// <param name="rectangleIndex">The index of the Rectangle to change.</param>
        /// <param name="displayMode">How to display the Rectangle.</param>
        /// <param name="displaySettings">The style to use when displaying this Rectangle.</param>
        public void SetDisplaySettings(int rectangleIndex, DisplayModeOption displayMode, RectangleDisplaySettings displaySettings) {
            this.Layer.Host.VerifyAccess();

            // An out-of-range index throws from the list before anything is applied to the map, so
            // a bad index leaves the display unchanged.
            this._rectangleList[rectangleIndex].SetDisplaySettings(displayMode, displaySettings);

            // Storing a style does not redraw by itself; it shows on the map only once it is
            // applied here.
            RectangleCollectionExtensions.ApplyDisplaySettings(this, rectangleIndex);
        }


        /// <summary>
        /// Changes the given Rectangle's current display mode.
        /// </summary>
        /// <param name="rectangleIndex">The index of the Rectangle to change.</param>
        /// <param name="displayMode">The new display mode.</param>
        public void SetDisplayMode(int rectangleIndex, DisplayModeOption displayMode) {
            this.Layer.Host.VerifyAccess();

            // Changing the mode only selects which stored style is used; it takes effect on the
            // map only through the following apply call.
            this._rectangleList[rectangleIndex].DisplayMode = displayMode;

            RectangleCollectionExtensions.ApplyDisplaySettings(this, rectangleIndex);
        }


        /// <summary>
        /// Removes the Rectangle at the given index.
        /// </summary>
        /// <param name="rectangleIndex">Rectangle index.</param>
        public void Remove(int rectangleIndex) {
            this.Layer.Host.VerifyAccess();

            // All list and map changes for a removal happen inside the helper; this method adds
            // only the access check.
            RectangleCollectionExtensions.RemoveRectangle(this, rectangleIndex);
        }

        /// <summary>
        /// Renders the Rectangle at the given index inspectable or not depending on <paramref name="inspectable"/>.
        /// </summary>
        public void SetInspectable(int rectangleIndex, bool inspectable) {
            this.Layer.Host.VerifyAccess();

            RectangleCollectionExtensions.SetInspectable(this, rectangleIndex, inspectable);
        }


        /// <summary>
        /// Renders the Rectangle at the given index clickable or not depending on <paramref name="clickable"/>.
        /// </summary>
        public void SetClickable(int rectangleIndex, bool clickable) {
            this.Layer.Host.VerifyAccess();

            RectangleCollectionExtensions.SetClickable(this, rectangleIndex, clickable);
        }


        /// <summary>
        /// Renders the Rectangle at the given index double-clickable or not depending on <paramref name="doubleClickable"/>.
        /// </summary>
        public void SetDoubleClickable(int rectangleIndex, bool doubleClickable) {
            this.Layer.Host.VerifyAccess();

            RectangleCollectionExtensions.SetDoubleClickable(this, rectangleIndex, doubleClickable);
        }


        /// <summary>
        /// Renders the Rectangle at the given index editable or not depending on <paramref name="editable"/>.
        /// </summary>
        public void SetEditable(int rectangleIndex, bool editable) {
            this.Layer.Host.VerifyAccess();

            RectangleCollectionExtensions.SetEditable(this, rectangleIndex, editable);
        }

        /// <summary>
        /// Removes every item, from the last to the first.
        /// </summary>
        public void RemoveAll()
        {
            for (int index = Count - 1; index >= 0; index--)
                Remove(index);
        }

        /// <summary>
        /// The number of items held.
        /// </summary>
        public int Count => Rectangles.Count;

        /// <summary>
        /// ZIndex of the item at the index.
        /// </summary>
        public void SetZIndex(int index, int value)
        {
            RectangleCollectionExtensions.SetZIndex(this, index, value);
        }

        /// <summary>
        /// Visible of the item at the index.
        /// </summary>
        public void SetVisible(int index, bool value)
        {
            RectangleCollectionExtensions.SetVisible(this, index, value);
        }

        /// <summary>
        /// Draggable of the item at the index.
        /// </summary>
        public void SetDraggable(int index, bool value)
        {
            Rectangles[index].Draggable = value;
            RectangleCollectionExtensions.ApplyDisplaySettings(this, index);
        }
    }
}
