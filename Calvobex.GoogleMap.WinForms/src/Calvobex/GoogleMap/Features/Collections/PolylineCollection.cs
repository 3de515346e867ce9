/*
 * Holds the polylines of one polyline layer in a list and exposes them by index. Each of Add,
 * SetPath, Remove, SetInspectable, SetClickable, SetDraggable and SetEditable first calls
 * __naa3073d5d3b63f4b26934035 on the owning layer's Host. It then passes this collection to a
 * static PolylineCollectionExtensions helper, which does the work. RemoveAll works through Remove,
 * and SetDisplaySettings stores the settings on the item before calling UpdateStyle.
 */
using System.Collections.Generic;
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.GeoData;

namespace Calvobex.GoogleMap.Features.Collections
{
	public sealed class PolylineCollection : IRemovableItems
	{
		internal PolylineLayer OwnerLayer { get; private set; }
		internal List<Polyline> Polylines { get; private set; }

		/// <summary>
		/// Internal, so only the library creates one; the owner layer is fixed here because its
		/// setter is private, and the list starts empty.
		/// </summary>
		internal PolylineCollection(PolylineLayer layer)
		{
			OwnerLayer = layer;
			Polylines = new List<Polyline>();
		}

		public Polyline this[int i]
		{
			// Read-only; an index outside 0 to Count - 1 throws ArgumentOutOfRangeException from
			// the list.
			get { return Polylines[i]; }
		}

		public void Add(Polyline polyline)
		{
			((FeatureLayer)OwnerLayer).Host.__naa3073d5d3b63f4b26934035();
			PolylineCollectionExtensions.AddPolyline(this, polyline);
		}

		public void SetPath(int polylineIndex, Path path)
		{
			((FeatureLayer)OwnerLayer).Host.__naa3073d5d3b63f4b26934035();
			PolylineCollectionExtensions.SetPath(this, polylineIndex, path);
		}

		public void Remove(int polylineIndex)
		{
			((FeatureLayer)OwnerLayer).Host.__naa3073d5d3b63f4b26934035();
			PolylineCollectionExtensions.RemovePolyline(this, polylineIndex);
		}

		public void SetInspectable(int polylineIndex, bool inspectable)
		{
			((FeatureLayer)OwnerLayer).Host.__naa3073d5d3b63f4b26934035();
			PolylineCollectionExtensions.SetInspectable(this, polylineIndex, inspectable);
		}

		public void SetClickable(int polylineIndex, bool clickable)
		{
			((FeatureLayer)OwnerLayer).Host.__naa3073d5d3b63f4b26934035();
			PolylineCollectionExtensions.SetClickable(this, polylineIndex, clickable);
		}

		public void SetDraggable(int polylineIndex, bool draggable)
		{
			((FeatureLayer)OwnerLayer).Host.__naa3073d5d3b63f4b26934035();
			PolylineCollectionExtensions.SetDraggable(this, polylineIndex, draggable);
		}

		public void SetEditable(int polylineIndex, bool editable)
		{
			((FeatureLayer)OwnerLayer).Host.__naa3073d5d3b63f4b26934035();
			PolylineCollectionExtensions.SetEditable(this, polylineIndex, editable);
		}

		/// <summary>
		/// Removes every item, from the last to the first.
		/// </summary>
		public void RemoveAll()
		{
		    // Count is read once, so with 3 items this calls Remove(2), Remove(1), Remove(0), and
		    // no call uses an index that a lower removal would have shifted.
		    for (int index = Count - 1; index >= 0; index--)
		        Remove(index);
		}

		/// <summary>
		/// The number of items held.
		/// </summary>
		public int Count => Polylines.Count;

		/// <summary>
		/// Sets the display settings of one display mode for the item at the index and redraws it.
		/// </summary>
		public void SetDisplaySettings(int index, global::Calvobex.GoogleMap.DisplaySettings.DisplayModeOption displayMode, global::Calvobex.GoogleMap.DisplaySettings.PolylineDisplaySettings displaySettings)
		{
		    // Stores the settings on the polyline, then has UpdateStyle refresh that index; a bad
		    // index throws here, before any update.
		    Polylines[index].SetDisplaySettings(displayMode, displaySettings);
		    PolylineCollectionExtensions.UpdateStyle(this, index);
		}
	}
}
