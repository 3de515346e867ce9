/*
 * Keeps the subscriber lists for five public events of the collection: double-click, drag start,
 * drag and drag end on clusterable dot pins, plus mouse-over on icon pins. Each event has explicit
 * add and remove accessors over its own delegate field. Every accessor runs the same lock-free
 * compare-and-swap loop, so handlers can be added or removed from several threads at once without
 * a lock and without losing a concurrent change. These accessors only maintain the invocation
 * lists and never raise the events.
 */
#region

using Calvobex.GoogleMap.FeatureLayers.Events;
using System;
using System.Threading;

#endregion

namespace Calvobex.GoogleMap.FeatureLayers.Collections;

public sealed partial class FeatureLayerCollection
{
	public event EventHandler<FeatureMouseDoubleClickEventArgs> ClusterableDotPinMouseDoubleClick
	{
		add
		{
			// Take a snapshot of the current list. If the swap fails, the loop retries from
			// whatever value another thread installed.
			EventHandler<FeatureMouseDoubleClickEventArgs> eventHandler = clusterableDotPinDoubleClickHandler;
			EventHandler<FeatureMouseDoubleClickEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				// Delegate.Combine builds a new multicast delegate and leaves the snapshot
				// unchanged. Combining a null value returns the snapshot, and combining onto a
				// null field returns value alone.
				EventHandler<FeatureMouseDoubleClickEventArgs> value2 = (EventHandler<FeatureMouseDoubleClickEventArgs>)Delegate.Combine(eventHandler2, value);
				// CompareExchange writes value2 only if the field still holds the snapshot, and it
				// returns what the field held. Example: two threads both read null and one
				// installs A. The other thread's swap then returns A, so it retries and installs
				// A+B.
				eventHandler = Interlocked.CompareExchange(ref clusterableDotPinDoubleClickHandler, value2, eventHandler2);
			}
			while ((object)eventHandler != (object)eventHandler2);
		}
		remove
		{
			EventHandler<FeatureMouseDoubleClickEventArgs> eventHandler = clusterableDotPinDoubleClickHandler;
			EventHandler<FeatureMouseDoubleClickEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				// Delegate.Remove drops the last occurrence of value's invocation list. If value
				// is not subscribed, the snapshot comes back unchanged. Removing the only handler
				// yields null.
				EventHandler<FeatureMouseDoubleClickEventArgs> value2 = (EventHandler<FeatureMouseDoubleClickEventArgs>)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref clusterableDotPinDoubleClickHandler, value2, eventHandler2);
			}
			while ((object)eventHandler != (object)eventHandler2);
		}
	}

	public event EventHandler<FeatureDragEventArgs> ClusterableDotPinDragStart
	{
		add
		{
			// Drag start and drag use separate fields, clusterableDotPinDragHandler and
			// clusterableDotPinDragHandler2, even though both carry FeatureDragEventArgs.
			// Subscribing to one does not subscribe to the other.
			EventHandler<FeatureDragEventArgs> eventHandler = clusterableDotPinDragHandler;
			EventHandler<FeatureDragEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<FeatureDragEventArgs> value2 = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref clusterableDotPinDragHandler, value2, eventHandler2);
			}
			while ((object)eventHandler != (object)eventHandler2);
		}
		remove
		{
			EventHandler<FeatureDragEventArgs> eventHandler = clusterableDotPinDragHandler;
			EventHandler<FeatureDragEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<FeatureDragEventArgs> value2 = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref clusterableDotPinDragHandler, value2, eventHandler2);
			}
			while ((object)eventHandler != (object)eventHandler2);
		}
	}

	public event EventHandler<FeatureDragEventArgs> ClusterableDotPinDrag
	{
		add
		{
			// This is the second drag field, distinct from the drag-start field, so the two lists
			// change independently.
			EventHandler<FeatureDragEventArgs> eventHandler = clusterableDotPinDragHandler2;
			EventHandler<FeatureDragEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<FeatureDragEventArgs> value2 = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref clusterableDotPinDragHandler2, value2, eventHandler2);
			}
			while ((object)eventHandler != (object)eventHandler2);
		}
		remove
		{
			EventHandler<FeatureDragEventArgs> eventHandler = clusterableDotPinDragHandler2;
			EventHandler<FeatureDragEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<FeatureDragEventArgs> value2 = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref clusterableDotPinDragHandler2, value2, eventHandler2);
			}
			while ((object)eventHandler != (object)eventHandler2);
		}
	}

	public event EventHandler<FeatureDragEventArgs> ClusterableDotPinDragEnd
	{
		add
		{
			// Drag end has its own field and the same retry loop.
			EventHandler<FeatureDragEventArgs> eventHandler = clusterableDotPinDragEndHandler;
			EventHandler<FeatureDragEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<FeatureDragEventArgs> value2 = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref clusterableDotPinDragEndHandler, value2, eventHandler2);
			}
			while ((object)eventHandler != (object)eventHandler2);
		}
		remove
		{
			EventHandler<FeatureDragEventArgs> eventHandler = clusterableDotPinDragEndHandler;
			EventHandler<FeatureDragEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<FeatureDragEventArgs> value2 = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref clusterableDotPinDragEndHandler, value2, eventHandler2);
			}
			while ((object)eventHandler != (object)eventHandler2);
		}
	}

	public event EventHandler<FeatureMouseEventArgs> IconPinMouseOver
	{
		add
		{
			// Mouse-over carries FeatureMouseEventArgs and keeps its own field, updated by the
			// same compare-and-swap loop.
			EventHandler<FeatureMouseEventArgs> eventHandler = iconPinMouseOverHandler;
			EventHandler<FeatureMouseEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<FeatureMouseEventArgs> value2 = (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref iconPinMouseOverHandler, value2, eventHandler2);
			}
			while ((object)eventHandler != (object)eventHandler2);
		}
		remove
		{
			EventHandler<FeatureMouseEventArgs> eventHandler = iconPinMouseOverHandler;
			EventHandler<FeatureMouseEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<FeatureMouseEventArgs> value2 = (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref iconPinMouseOverHandler, value2, eventHandler2);
			}
			while ((object)eventHandler != (object)eventHandler2);
		}
	}
}
