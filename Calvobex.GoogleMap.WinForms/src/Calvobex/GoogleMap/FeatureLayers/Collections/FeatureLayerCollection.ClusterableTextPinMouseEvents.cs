/*
 * Declares five public events for clusterable text pins on the feature layer collection: mouse
 * over, mouse out, click, double-click and drag start. Each event has its own delegate field. Each
 * add and remove accessor updates that field with a compare-and-swap retry loop rather than a
 * lock, so concurrent subscriptions do not overwrite one another.
 */
using System;
using System.Threading;
using Calvobex.GoogleMap.FeatureLayers.Events;

namespace Calvobex.GoogleMap.FeatureLayers.Collections {
	public sealed partial class FeatureLayerCollection {
		/// <summary>
		/// The accessors below set the pattern that all five events repeat, each against its own
		/// field.
		/// </summary>
		public event EventHandler<FeatureMouseEventArgs> ClusterableTextPinMouseOver {
			add {
				// Takes a snapshot of the current invocation list. Every later step works from
				// this snapshot until the exchange confirms it is still current.
				EventHandler<FeatureMouseEventArgs> current = mouseHandler121;
				EventHandler<FeatureMouseEventArgs> previous;
				do {
					previous = current;
					// Combine returns a new delegate and leaves the snapshot unchanged. A null
					// snapshot yields just the value, and a null value yields the snapshot.
					EventHandler<FeatureMouseEventArgs> combined = (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(previous, value);
					// CompareExchange stores the combined delegate only if the field still holds
					// the snapshot, and returns whatever it found. If another thread changed the
					// field in between, the loop retries with that newer value. Without the retry,
					// a concurrent subscriber's handler could be lost.
					current = Interlocked.CompareExchange(ref mouseHandler121, combined, previous);
				} while ((object)current != (object)previous);
			}
			// Removal uses the same retry loop, so a concurrent add made before the exchange is
			// kept.
			remove {
				EventHandler<FeatureMouseEventArgs> current = mouseHandler121;
				EventHandler<FeatureMouseEventArgs> previous;
				do {
					previous = current;
					// Remove drops the last matching entry: removing A from A, B, A leaves A, B.
					// An absent handler leaves the list as it was, and removing the only handler
					// yields null.
					EventHandler<FeatureMouseEventArgs> reduced = (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref mouseHandler121, reduced, previous);
				} while ((object)current != (object)previous);
			}
		}

		/// <summary>
		/// Mouse out has the same accessors as mouse over but stores into mouseHandler122, so its
		/// subscribers are kept apart.
		/// </summary>
		public event EventHandler<FeatureMouseEventArgs> ClusterableTextPinMouseOut {
			add {
				EventHandler<FeatureMouseEventArgs> current = mouseHandler122;
				EventHandler<FeatureMouseEventArgs> previous;
				do {
					previous = current;
					EventHandler<FeatureMouseEventArgs> combined = (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange(ref mouseHandler122, combined, previous);
				} while ((object)current != (object)previous);
			}
			remove {
				EventHandler<FeatureMouseEventArgs> current = mouseHandler122;
				EventHandler<FeatureMouseEventArgs> previous;
				do {
					previous = current;
					EventHandler<FeatureMouseEventArgs> reduced = (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref mouseHandler122, reduced, previous);
				} while ((object)current != (object)previous);
			}
		}

		/// <summary>
		/// The click event carries FeatureMouseClickEventArgs and is backed by mouseClickHandler6.
		/// </summary>
		public event EventHandler<FeatureMouseClickEventArgs> ClusterableTextPinMouseClick {
			add {
				EventHandler<FeatureMouseClickEventArgs> current = mouseClickHandler6;
				EventHandler<FeatureMouseClickEventArgs> previous;
				do {
					previous = current;
					EventHandler<FeatureMouseClickEventArgs> combined = (EventHandler<FeatureMouseClickEventArgs>)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange(ref mouseClickHandler6, combined, previous);
				} while ((object)current != (object)previous);
			}
			remove {
				EventHandler<FeatureMouseClickEventArgs> current = mouseClickHandler6;
				EventHandler<FeatureMouseClickEventArgs> previous;
				do {
					previous = current;
					EventHandler<FeatureMouseClickEventArgs> reduced = (EventHandler<FeatureMouseClickEventArgs>)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref mouseClickHandler6, reduced, previous);
				} while ((object)current != (object)previous);
			}
		}

		/// <summary>
		/// The double-click event keeps its handlers in clusterableTextPinDoubleClickHandler.
		/// </summary>
		public event EventHandler<FeatureMouseDoubleClickEventArgs> ClusterableTextPinMouseDoubleClick {
			add {
				EventHandler<FeatureMouseDoubleClickEventArgs> current = clusterableTextPinDoubleClickHandler;
				EventHandler<FeatureMouseDoubleClickEventArgs> previous;
				do {
					previous = current;
					EventHandler<FeatureMouseDoubleClickEventArgs> combined = (EventHandler<FeatureMouseDoubleClickEventArgs>)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange(ref clusterableTextPinDoubleClickHandler, combined, previous);
				} while ((object)current != (object)previous);
			}
			remove {
				EventHandler<FeatureMouseDoubleClickEventArgs> current = clusterableTextPinDoubleClickHandler;
				EventHandler<FeatureMouseDoubleClickEventArgs> previous;
				do {
					previous = current;
					EventHandler<FeatureMouseDoubleClickEventArgs> reduced = (EventHandler<FeatureMouseDoubleClickEventArgs>)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref clusterableTextPinDoubleClickHandler, reduced, previous);
				} while ((object)current != (object)previous);
			}
		}

		/// <summary>
		/// Drag start uses clusterableTextPinDragHandler as its backing field. It is the only drag
		/// event in this part of the class.
		/// </summary>
		public event EventHandler<FeatureDragEventArgs> ClusterableTextPinDragStart {
			add {
				EventHandler<FeatureDragEventArgs> current = clusterableTextPinDragHandler;
				EventHandler<FeatureDragEventArgs> previous;
				do {
					previous = current;
					EventHandler<FeatureDragEventArgs> combined = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange(ref clusterableTextPinDragHandler, combined, previous);
				} while ((object)current != (object)previous);
			}
			remove {
				EventHandler<FeatureDragEventArgs> current = clusterableTextPinDragHandler;
				EventHandler<FeatureDragEventArgs> previous;
				do {
					previous = current;
					EventHandler<FeatureDragEventArgs> reduced = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref clusterableTextPinDragHandler, reduced, previous);
				} while ((object)current != (object)previous);
			}
		}
	}
}
