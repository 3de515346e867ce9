using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.DisplaySettings;
using System.Collections.Generic;
using System.Diagnostics;

namespace Calvobex.GoogleMap.Features.Collections
{
    /// <summary>
    /// The collection of Circle objects used by a circle layer.
    /// </summary>
    public sealed class CircleCollection : IRemovableItems
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private CircleLayer _CircleLayer = null;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<Circle> _Circles = null;

        internal CircleLayer Layer { get => _CircleLayer; private set => _CircleLayer = value; }
        /// <summary>
        /// Circle indexes used by the public methods are positions in this list, so removing a
        /// circle moves the index of every circle after it down by one.
        /// </summary>
        internal List<Circle> Circles { get => _Circles; private set => _Circles = value; }

        /// <summary>
        /// Only the owning layer creates the collection. It always starts empty, with no circles on
        /// the map.
        /// </summary>
        internal CircleCollection(CircleLayer circleLayer)
        {
            this.Layer = circleLayer;
            this.Circles = new List<Circle>();
        }

        /// <summary>
        /// Gets the circle with the specified index from the circle collection.
        /// </summary>
        public Circle this[int i]
        {
            get
            {
                Circle circle;

                // An index outside 0 to Count - 1 makes the list throw
                // ArgumentOutOfRangeException. No bounds check happens here.
                circle = this.Circles[i];
                return circle;
            }
        }

        /// <summary>
        /// Adds a circle to the circle collection.
        /// </summary>
        public void Add(Circle circle)
        {
            // The circle is passed as given. This overload sets no display settings or mode of its
            // own.
            this.Layer.Host.EnsureReady();
            CircleCollectionExtensions.AddCircle(this, circle);
        }

        /// <summary>
        /// Adds a circle to the circle collection.
        /// </summary>
        public void Add(Circle circle, DisplayModeOption displayMode, CircleDisplaySettings displaySettings, CircleDisplaySettings highlightDisplaySettings)
        {
            // EnsureReady runs before the circle is touched, so the styles and mode are only
            // written onto the circle once the host has been checked.
            this.Layer.Host.EnsureReady();
            // Both style sets and the display mode are stored on the circle before it is handed to
            // AddCircle, so the circle goes in with its final styling. Any values already on the
            // circle are overwritten.
            circle.SetDisplaySettings(DisplayModeOption.Highlight, highlightDisplaySettings);
            circle.SetDisplaySettings(DisplayModeOption.Normal, displaySettings);
            circle.DisplayMode = displayMode;
            CircleCollectionExtensions.AddCircle(this, circle);
        }


        /// <summary>
        /// Sets the specified circle's display settings.
        /// </summary>
        public void SetDisplaySettings(int circleIndex, DisplayModeOption displayMode, CircleDisplaySettings displaySettings)
        {
            this.Layer.Host.EnsureReady();
            // Only the stored settings for the given mode are replaced here. RefreshCircle then
            // pushes the circle at the same index to the map, so circleIndex must still point to
            // that circle.
            this.Circles[circleIndex].SetDisplaySettings(displayMode, displaySettings);
            CircleCollectionExtensions.RefreshCircle(this, circleIndex);
        }

        /// <summary>
        /// Sets the specified circle's center.
        /// </summary>
        public void SetCenter(int circleIndex, double lat, double lng)
        {
            this.Layer.Host.EnsureReady();
            CircleCollectionExtensions.SetCircleCenter(this, circleIndex, lat, lng);
        }

        /// <summary>
        /// Sets the specified circle's radius.
        /// </summary>
        public void SetRadius(int circleIndex, double radius)
        {
            this.Layer.Host.EnsureReady();
            CircleCollectionExtensions.SetCircleRadius(this, circleIndex, radius);
        }

        /// <summary>
        /// Remove the specified circle from the collection.
        /// </summary>
        public void Remove(int circleIndex)
        {
            this.Layer.Host.EnsureReady();
            CircleCollectionExtensions.RemoveCircle(this, circleIndex);
        }

        /// <summary>
        /// Removes all circles from the collection.
        /// </summary>
        public void RemoveAll()
        {
            CircleCollectionExtensions.RemoveAllCircles(this);
        }

        /// <summary>
        /// Sets a flag indicating if clicking the specified circle activates the ClickInspect event.
        /// </summary>
        public void SetInspectable(int circleIndex, bool inspectable)
        {
            this.Layer.Host.EnsureReady();
            CircleCollectionExtensions.SetCircleInspectable(this, circleIndex, inspectable);
        }

        /// <summary>
        /// Sets a flag indicating if the specified circle can be clicked.
        /// </summary>
        public void SetClickable(int circleIndex, bool clickable)
        {
            this.Layer.Host.EnsureReady();
            CircleCollectionExtensions.SetCircleClickable(this, circleIndex, clickable);
        }
        /// <summary>
        /// Sets a flag indicating if the specified circle can be double-clicked.
        /// </summary>
        public void SetDoubleClickable(int circleIndex, bool doubleClickable)
        {
            this.Layer.Host.EnsureReady();
            CircleCollectionExtensions.SetCircleDoubleClickable(this, circleIndex, doubleClickable);
        }

        /// <summary>
        /// Sets a flag indicating if the specified circle is visible.
        /// </summary>
        public void SetVisible(int circleIndex, bool visible)
        {
            this.Layer.Host.EnsureReady();
            CircleCollectionExtensions.SetCircleVisible(this, circleIndex, visible);
        }

        /// <summary>
        /// Sets the Z-index of the specified circle.
        /// </summary>
        public void SetZIndex(int circleIndex, int zIndex)
        {
            // A negative zIndex is taken to mean no custom Z-index, so the call changes nothing
            // and returns quietly. Zero and above are passed on unchanged.
            bool useCustomZIndexes;

            this.Layer.Host.EnsureReady();

            // Only the sign matters here. For example, -1 leaves the circle's current Z-index as
            // it is, while 0 sets it.
            if (zIndex < 0)
                useCustomZIndexes = false;
            else
                useCustomZIndexes = true;

            if (!useCustomZIndexes)
                return;

            CircleCollectionExtensions.SetCircleZIndex(this, circleIndex, zIndex);
        }

        /// <summary>
        /// Sets a flag indicating if the specified circle is draggable or not.
        /// </summary>
        public void SetDraggable(int circleIndex, bool draggable)
        {
            this.Layer.Host.EnsureReady();
            CircleCollectionExtensions.SetCircleDraggable(this, circleIndex, draggable);
        }

        /// <summary>
        /// Sets a flag indicating if the specified circle is editable or not.
        /// </summary>
        public void SetEditable(int circleIndex, bool editable)
        {
            this.Layer.Host.EnsureReady();
            CircleCollectionExtensions.SetCircleEditable(this, circleIndex, editable);
        }

        /// <summary>
        /// The number of items held.
        /// </summary>
        public int Count => Circles.Count;
    }
}
