/*
 * Declares the four clusterable-ball-pin mouse events of the feature layer collection (double
 * click, drag start, drag, drag end) and its internal constructor. Each event keeps its
 * subscribers in a private delegate field. Each subscribe or unsubscribe updates that field with a
 * compare-and-swap retry loop, so concurrent changes from different threads do not overwrite one
 * another. The constructor stores the owning renderer and starts an empty string-keyed layer
 * dictionary that the class's other members share.
 */
using Calvobex.GoogleMap.FeatureLayers.Events;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
	public sealed	partial	class				FeatureLayerCollection
	{
		/// <summary>
		/// The owning renderer is held in the currentState field, and only the constructor assigns
		/// it here.
		/// </summary>
		internal	MapRenderer						Owner
		{
			get { return this.currentState; }
			private set { this.currentState = value; }
		}

		public	event	EventHandler<FeatureMouseDoubleClickEventArgs>	ClusterableBallPinMouseDoubleClick
		{
			add
			{
				// Take a snapshot of the field, build the new invocation list from it, then
				// publish that list only if the field still holds the snapshot.
				EventHandler<FeatureMouseDoubleClickEventArgs> current = this.clusterableBallPinDoubleClickHandler;
				EventHandler<FeatureMouseDoubleClickEventArgs> previous;
				do
				{
					// The loop's exit test casts both sides to object, so it compares references
					// the same way CompareExchange does, not by delegate value equality.
					previous = current;
					EventHandler<FeatureMouseDoubleClickEventArgs> combined = (EventHandler<FeatureMouseDoubleClickEventArgs>)Delegate.Combine(previous, value);
					// CompareExchange returns the field's value from before the call. If another
					// thread stored a different list in the meantime, that value differs from
					// previous and the loop rebuilds from it. Example: we read list A and another
					// thread stores A+B. Our A+C is then rejected, and the retry produces A+B+C.
					current = Interlocked.CompareExchange(ref this.clusterableBallPinDoubleClickHandler, combined, previous);
				}
				while ((object)current != (object)previous);
			}
			remove
			{
				EventHandler<FeatureMouseDoubleClickEventArgs> current = this.clusterableBallPinDoubleClickHandler;
				EventHandler<FeatureMouseDoubleClickEventArgs> previous;
				do
				{
					previous = current;
					// Delegate.Remove drops the last matching occurrence of value. If value is
					// absent, the list comes back unchanged, and removing the only handler leaves
					// the field null.
					EventHandler<FeatureMouseDoubleClickEventArgs> reduced = (EventHandler<FeatureMouseDoubleClickEventArgs>)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref this.clusterableBallPinDoubleClickHandler, reduced, previous);
				}
				while ((object)current != (object)previous);
			}
		}

		/// <summary>
		/// Same lock-free add/remove pattern as the double-click event, over
		/// clusterableBallPinDragHandler.
		/// </summary>
		public	event	EventHandler<FeatureDragEventArgs>				ClusterableBallPinDragStart
		{
			add
			{
				EventHandler<FeatureDragEventArgs> current = this.clusterableBallPinDragHandler;
				EventHandler<FeatureDragEventArgs> previous;
				do
				{
					previous = current;
					EventHandler<FeatureDragEventArgs> combined = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange(ref this.clusterableBallPinDragHandler, combined, previous);
				}
				while ((object)current != (object)previous);
			}
			remove
			{
				EventHandler<FeatureDragEventArgs> current = this.clusterableBallPinDragHandler;
				EventHandler<FeatureDragEventArgs> previous;
				do
				{
					previous = current;
					EventHandler<FeatureDragEventArgs> reduced = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref this.clusterableBallPinDragHandler, reduced, previous);
				}
				while ((object)current != (object)previous);
			}
		}

		/// <summary>
		/// Same lock-free pattern, with the list stored in dragHandler5.
		/// </summary>
		public	event	EventHandler<FeatureDragEventArgs>				ClusterableBallPinDrag
		{
			add
			{
				EventHandler<FeatureDragEventArgs> current = this.dragHandler5;
				EventHandler<FeatureDragEventArgs> previous;
				do
				{
					previous = current;
					EventHandler<FeatureDragEventArgs> combined = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange(ref this.dragHandler5, combined, previous);
				}
				while ((object)current != (object)previous);
			}
			remove
			{
				EventHandler<FeatureDragEventArgs> current = this.dragHandler5;
				EventHandler<FeatureDragEventArgs> previous;
				do
				{
					previous = current;
					EventHandler<FeatureDragEventArgs> reduced = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref this.dragHandler5, reduced, previous);
				}
				while ((object)current != (object)previous);
			}
		}

		/// <summary>
		/// Same lock-free pattern, with the list stored in dragEndHandler3.
		/// </summary>
		public	event	EventHandler<FeatureDragEventArgs>				ClusterableBallPinDragEnd
		{
			add
			{
				EventHandler<FeatureDragEventArgs> current = this.dragEndHandler3;
				EventHandler<FeatureDragEventArgs> previous;
				do
				{
					previous = current;
					EventHandler<FeatureDragEventArgs> combined = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange(ref this.dragEndHandler3, combined, previous);
				}
				while ((object)current != (object)previous);
			}
			remove
			{
				EventHandler<FeatureDragEventArgs> current = this.dragEndHandler3;
				EventHandler<FeatureDragEventArgs> previous;
				do
				{
					previous = current;
					EventHandler<FeatureDragEventArgs> reduced = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref this.dragEndHandler3, reduced, previous);
				}
				while ((object)current != (object)previous);
			}
		}

		/// <summary>
		/// Only code in the same assembly can create a collection, and each one is bound to the
		/// renderer passed here.
		/// </summary>
		internal FeatureLayerCollection(MapRenderer owner)
		{
			this.Owner			= owner;
			// Layers are keyed by string and the dictionary starts empty, so lookups find nothing
			// until layers are added elsewhere in the class.
			this.featureLayers	= new Dictionary<string, FeatureLayer>();
		}
	}
}
