using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Features.Markers;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Calvobex.GoogleMap.Features.Collections.MarkerCollections
{
    /// <summary>
    /// Clusterable icon collection
    /// </summary>
    public sealed class ClusterableIconCollection : IRemovableItems
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ClusterableIconLayer m_Layer;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<Icon> m_Icons;

        internal ClusterableIconLayer Layer
        {
            get
            {
                return m_Layer;
            }
            private set
            {
                m_Layer = value;
            }
        }

        internal List<Icon> Icons
        {
            get
            {
                return m_Icons;
            }
            private set
            {
                m_Icons = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClusterableIconCollection"/> class.
        /// </summary>
        /// <param name="layer">The layer.</param>
        internal ClusterableIconCollection(ClusterableIconLayer layer)
        {
            Layer = layer;
            // The list starts empty and the setter is private, so this instance is the only list
            // the collection ever holds.
            Icons = new List<Icon>();
        }

        /// <summary>
        /// Gets the <see cref="GoogleMap.Features.Markers.Icon"/> at the specified index.
        /// </summary>
        public Icon this[int i]
        {
            // Read-only access; changes must go through the Set methods so the map is notified.
            get { return Icons[i]; }
        }

        /// <summary>
        /// Sets the <see cref="IconDisplaySettings"/> of the icon at the specified index for the given display mode.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="displayMode">The display mode.</param>
        /// <param name="displaySettings">The display settings.</param>
        public void SetDisplaySettings(int index, DisplayModeOption displayMode, IconDisplaySettings displaySettings)
        {
            // Every public mutator calls ForceUpdate on the host before touching the icon list.
            // Keep that order when adding new mutators.
            Layer.Host.ForceUpdate();

            // An index outside 0..Count-1 makes the list indexer throw ArgumentOutOfRangeException
            // after ForceUpdate has already run.
            Icons[index].SetDisplaySettings(displayMode, displaySettings);
            // The notification comes after the settings change so the map reads the new values.
            // The list index and the marker index on the map are assumed to match.
            MarkerClusterExtensions.NotifyMarkerRefreshed(this, index);
        }

        /// <summary>
        /// Sets the display mode.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="displayMode">The display mode.</param>
        public void SetDisplayMode(int index, DisplayModeOption displayMode)
        {
            Layer.Host.ForceUpdate();

            Icons[index].DisplayMode = displayMode;
            MarkerClusterExtensions.NotifyMarkerRefreshed(this, index);
        }

        /// <summary>
        /// Sets the description and the default and highlight display settings of an icon.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="description">The Caption for the icon.</param>
        /// <param name="displaySettings">The display settings.</param>
        /// <param name="highlightDisplaySettings">The highlight display settings.</param>
        public void SetOptions(int index, String description,
                               IconDisplaySettings displaySettings, IconDisplaySettings highlightDisplaySettings)
        {
            Layer.Host.ForceUpdate();

            // The three assignments run before one refresh notification, so the map redraws this
            // icon once. If a later assignment throws, the earlier ones stay applied and the
            // refresh is skipped.
            Icons[index].Description = description;
            Icons[index].SetDisplaySettings(DisplayModeOption.Normal, displaySettings);
            Icons[index].SetDisplaySettings(DisplayModeOption.Highlight, highlightDisplaySettings);
            MarkerClusterExtensions.NotifyMarkerRefreshed(this, index);
        }

        /// <summary>
        /// Removes the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        public void Remove(int index)
        {
            Layer.Host.ForceUpdate();

            // Removal goes through the extension helper rather than Icons.RemoveAt here, so the
            // list and the map are changed in one place; indexes of later icons shift down by one
            // afterwards.
            MarkerClusterExtensions.RemoveMarker(this, index);
        }

        /// <summary>
        /// Sets icon inspecability.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="inspectable">if set to <c>true</c>, info windows will available.</param>
        public void SetInspectable(int index, bool inspectable)
        {
            Layer.Host.ForceUpdate();

            MarkerClusterExtensions.SetMarkerInspectable(this, index, inspectable);
        }

        /// <summary>
        /// Sets clickability of the icon
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="clickable">if set to <c>true</c> [clickable].</param>
        public void SetClickable(int index, bool clickable)
        {
            Layer.Host.ForceUpdate();

            MarkerClusterExtensions.SetMarkerClickable(this, index, clickable);
        }

        internal void ResetIcon(int a)
        {
            Layer.Host.ForceUpdate();

            // A negative value is ignored, but ForceUpdate above still runs, so callers get the
            // host update even when no z-index change follows.
            if (a < 0)
                return;
            MarkerClusterExtensions.SetAllMarkersZIndex(this, a);
        }

        /// <summary>
        /// Sets whether the icon description is shown.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="showDescription">if set to <c>true</c> shows icon description box contents; otherwise collapses the description.</param>
        public void SetShowDescription(int index, bool showDescription)
        {
            Layer.Host.ForceUpdate();

            MarkerClusterExtensions.SetMarkerShowDescription(this, index, showDescription);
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
        public int Count => Icons.Count;

        /// <summary>
        /// DoubleClickable of the item at the index.
        /// </summary>
        public void SetDoubleClickable(int index, bool value)
        {
            MarkerClusterExtensions.SetMarkerDoubleClickable(this, index, value);
        }

        /// <summary>
        /// Draggable of the item at the index.
        /// </summary>
        public void SetDraggable(int index, bool value)
        {
            MarkerClusterExtensions.SetMarkerDraggable(this, index, value);
        }
    }
}
