using Calvobex.GoogleMap.FeatureLayers.Events;
using System;
using System.Threading;

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
	public sealed partial class FeatureLayerCollection
	{
		/// <summary>
		/// This event is raised when a single character marker is clicked on a map with the mouse. 
		/// It is important to note that this event is raised from the GMarker object attached to the Google map. 
		/// When the mouse click occurs on a clustered marker then the LatLngInfo object of the event will contain the Lat/Lng of the cluster. 
		/// </summary>
		public event EventHandler<FeatureMouseClickEventArgs> ClusterableCharPinMouseClick
		{
			add { AddEventHandler(ref clusterableCharPinMouseClickHandler, value); }
			remove { RemoveEventHandler(ref clusterableCharPinMouseClickHandler, value); }
		}

		/// <summary>
		/// This event is raised when a single character marker is double-clicked on a map with the mouse. 
		/// It is important to note that this event is raised from the GMarker object attached to the Google map. 
		/// When the mouse click occurs on a clustered marker then the LatLngInfo object of the event will contain the Lat/Lng of the cluster. 
		/// </summary>
		public event EventHandler<FeatureMouseDoubleClickEventArgs> ClusterableCharPinMouseDoubleClick
		{
			add { AddEventHandler(ref clusterableCharPinDoubleClickHandler, value); }
			remove { RemoveEventHandler(ref clusterableCharPinDoubleClickHandler, value); }
		}

		/// <summary>
		/// This event is raised when the mouse starts to drag a clustered character marker.
		/// This event is raised from the <i>GMarker</i> object attached to the Google map. 
		/// </summary>
		public event EventHandler<FeatureDragEventArgs> ClusterableCharPinDragStart
		{
			// Drag start uses its own handler field, separate from the one used by
			// ClusterableCharPinDrag.
			add { AddEventHandler(ref clusterableCharPinDragHandler, value); }
			remove { RemoveEventHandler(ref clusterableCharPinDragHandler, value); }
		}

		/// <summary>
		/// This event is raised when the mouse continues to drag a clustered character marker.
		/// This event is raised from the <i>GMarker</i> object attached to the Google map. 
		/// </summary>
		public event EventHandler<FeatureDragEventArgs> ClusterableCharPinDrag
		{
			add { AddEventHandler(ref clusterableCharPinDragHandler2, value); }
			remove { RemoveEventHandler(ref clusterableCharPinDragHandler2, value); }
		}

		/// <summary>
		/// This event is raised when the mouse ends to drag a clustered character marker.
		/// This event is raised from the <i>GMarker</i> object attached to the Google map. 
		/// </summary>
		public event EventHandler<FeatureDragEventArgs> ClusterableCharPinDragEnd
		{
			add { AddEventHandler(ref clusterableCharPinDragEndHandler, value); }
			remove { RemoveEventHandler(ref clusterableCharPinDragEndHandler, value); }
		}

		/// <summary>
		/// Lock-free add shared by every event accessor, so subscribers on different threads never
		/// lose each other's handlers.
		/// </summary>
		private static void AddEventHandler<TArgs>(ref EventHandler<TArgs> field, EventHandler<TArgs> value)
		{
			EventHandler<TArgs> current = field;
			EventHandler<TArgs> original;
			do
			{
				original = current;
				// Delegates are immutable, so Combine builds a new invocation list and leaves the
				// one other threads may be invoking unchanged; combining with a null field yields
				// value alone.
				EventHandler<TArgs> combined = (EventHandler<TArgs>)Delegate.Combine(original, value);
				// CompareExchange stores the new delegate only if the field still holds the one
				// read this pass; it always returns the value it found, so a mismatch means
				// another thread changed the field and the loop retries with that value.
				current = Interlocked.CompareExchange(ref field, combined, original);
			}
			while ((object)current != (object)original);
		}

		private static void RemoveEventHandler<TArgs>(ref EventHandler<TArgs> field, EventHandler<TArgs> value)
		{
			EventHandler<TArgs> current = field;
			EventHandler<TArgs> original;
			do
			{
				original = current;
				// Remove drops the last matching occurrence only, returns null when the list
				// empties, and leaves the field unchanged if value was never added.
				EventHandler<TArgs> reduced = (EventHandler<TArgs>)Delegate.Remove(original, value);
				current = Interlocked.CompareExchange(ref field, reduced, original);
			}
			while ((object)current != (object)original);
		}
	}
}
