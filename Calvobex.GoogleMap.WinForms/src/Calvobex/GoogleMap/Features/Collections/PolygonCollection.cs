using System.Collections.Generic;

using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.GeoData;

namespace Calvobex.GoogleMap.Features.Collections
{
    /// <summary>
    /// Represents the polygon collection to be added to a polygon layer.
    /// </summary>
    public sealed class PolygonCollection : IRemovableItems
    {
        #region Internal Properties

        /// <summary>
        /// The layer that owns this collection; every public change goes through its Host to mark
        /// the layer for redrawing.
        /// </summary>
        internal PolygonLayer Layer { get; private set; }

        /// <summary>
        /// The backing list; the public indexer and Count read it directly, so its order is the
        /// order behind every polygon index used here.
        /// </summary>
        internal List<Polygon> Polygons { get; private set; }

        #endregion

        #region Construction

        /// <summary>
        /// Only the layer creates a collection, and it starts empty, so Count is 0 until polygons
        /// are added.
        /// </summary>
        internal PolygonCollection(PolygonLayer polygonLayer)
        {
            this.Layer = polygonLayer;
            Polygons = new List<Polygon>();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the specific polygon in this collection. 
        /// </summary>
        /// <param name="i">The index of the enquired polygon.</param>
        /// <returns>Specified polygon in the collection.</returns>
        public Polygon this[int i]
        {
            get
            {
                // List indexing throws ArgumentOutOfRangeException when the index is negative or
                // not below Count.
                return Polygons[i];
            }
        }

        /// <summary>
        /// Gets the number of polygons that are in this collection.
        /// </summary>
        public int Count
        {
            get
            {
                return Polygons.Count;
            }
        }

        /// <summary>
        /// Sets the paths of the specified polygon in this collection.
        /// </summary>
        /// <param name="polygonIndex">The index of the target polygon.</param>
        /// <param name="paths">The paths to directly replace the original polygon's paths.</param>
        public void SetPaths(int polygonIndex, List<Path> paths)
        {
            // SetModified runs before the change is applied, so the layer is marked for redrawing
            // even when the delegated call then throws, for example on a bad index.
            Layer.Host.SetModified();
            PolygonCollectionExtensions.SetPathsAt(this, polygonIndex, paths);
        }
        
        /// <summary>
        /// Removes a polygon from the collection by index.
        /// </summary>
        /// <param name="polygonIndex">The index of the polygon to be removed.</param>
        public void Remove(int polygonIndex)
        {
            // Removing an item shifts later polygons down by one, so any index held from before
            // the call can then refer to a different polygon.
            Layer.Host.SetModified();
            PolygonCollectionExtensions.RemovePolygonAt(this, polygonIndex);
        }

        /// <summary>
        /// Removes all of the polygons that are in this collection.
        /// </summary>
        public void RemoveAll()
        {
            // On an already empty collection the layer is still marked for redrawing.
            Layer.Host.SetModified();
            PolygonCollectionExtensions.ClearAllPolygons(this);
        }

        /// <summary>
        /// <para>
        /// Inspectable specifies if, when the polygon is clicked, it triggers an event
        /// that returns coordinate information for inspection.
        /// </para>
        /// </summary>
        public void SetInspectable(int polygonIndex, bool inspectable)
        {
            Layer.Host.SetModified();
            PolygonCollectionExtensions.SetInspectableAt(this, polygonIndex, inspectable);
        }

        /// <summary>
        /// <para>
        /// DoubleClickable specifies if, when the polygon is double-clicked, it triggers an event
        /// that returns coordinate information for inspection.
        /// </para>
        /// </summary>
        public void SetDoubleClickable(int polygonIndex, bool doubleClickable)
        {
            Layer.Host.SetModified();
            PolygonCollectionExtensions.SetDoubleClickableAt(this, polygonIndex, doubleClickable);
        }

        /// <summary>
        /// <para>
        /// Visible specifies if the polygon is visible.
        /// </para>
        /// </summary>
        public void SetVisible(int polygonIndex, bool visible)
        {
            Layer.Host.SetModified();
            PolygonCollectionExtensions.SetVisibleAt(this, polygonIndex, visible);
        }

        /// <summary>
        /// <para>
        /// ZIndex specifies the needed z-layering.
        /// </para>
        /// </summary>
        public void SetZIndex(int polygonIndex, int zIndex)
        {
            Layer.Host.SetModified();

            // A negative z-index is ignored without any error, but SetModified has already run
            // above, so the layer is still marked for redrawing.
            bool ValidZIndex = (zIndex >= 0);

            if (ValidZIndex)
            {
                PolygonCollectionExtensions.SetZIndexAt(this, polygonIndex, zIndex);
            }
        }

        /// <summary>
        /// <para>
        /// Draggable specifies whether or not its path is enabled to be dragged by the map itself.
        /// </para>
        /// </summary>
        public void SetDraggable(int polygonIndex, bool draggable)
        {
            Layer.Host.SetModified();
            PolygonCollectionExtensions.SetDraggableAt(this, polygonIndex, draggable);
        }

        /// <summary>
        /// <para>
        /// Editable specifies whether or not its path is enabled to be edited by the map itself.
        /// </para>
        /// </summary>
        public void SetEditable(int polygonIndex, bool editable)
        {
            Layer.Host.SetModified();
            PolygonCollectionExtensions.SetEditableAt(this, polygonIndex, editable);
        }

        #endregion

        /// <summary>
        /// Sets the display settings of one display mode for the item at the index and redraws it.
        /// </summary>
        public void SetDisplaySettings(int index, global::Calvobex.GoogleMap.DisplaySettings.DisplayModeOption displayMode, global::Calvobex.GoogleMap.DisplaySettings.PolygonDisplaySettings displaySettings)
        {
            Polygons[index].SetDisplaySettings(displayMode, displaySettings);
            PolygonCollectionExtensions.RefreshPolygonColors(this, index);
        }

        /// <summary>
        /// Clickable of the item at the index.
        /// </summary>
        public void SetClickable(int index, bool value)
        {
            Polygons[index].Clickable = value;
            PolygonCollectionExtensions.RefreshPolygonColors(this, index);
        }
    }
}
