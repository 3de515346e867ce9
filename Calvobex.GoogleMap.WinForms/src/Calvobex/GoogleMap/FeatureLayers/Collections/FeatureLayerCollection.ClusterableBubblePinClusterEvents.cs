/*
 * Declares five public events on the collection, each with hand-written add and remove accessors
 * that update the event's own delegate field without taking a lock. Every accessor reads the
 * field, builds a new delegate with Delegate.Combine or Delegate.Remove, and publishes it with
 * Interlocked.CompareExchange, retrying if another thread changed the field in between. Delegates
 * are immutable, so any code reading a field sees either the whole old list or the whole new one.
 * The fields are independent, so no order of subscription across events is required.
 */
using Calvobex.GoogleMap.FeatureLayers.Events;
using System;
using System.Threading;

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
	public sealed partial class FeatureLayerCollection
	{
		/// <summary>
		/// Subscriptions for this event live in clusteringEndHandler2, which starts as null until
		/// the first handler is added.
		/// </summary>
		public event EventHandler<FeatureClusteringEventArgs> ClusterableBubblePinClusteringEnd
		{
			add
			{
				EventHandler<FeatureClusteringEventArgs> expected;
				// Taking one snapshot of the field gives the loop a fixed base to build from, even
				// while other threads keep changing the field.
				EventHandler<FeatureClusteringEventArgs> current = clusteringEndHandler2;
				do
				{
					expected = current;
					// Combine makes a new delegate and leaves expected untouched: adding B to [A]
					// yields a separate [A, B]. A null expected just returns value.
					EventHandler<FeatureClusteringEventArgs> updated = (EventHandler<FeatureClusteringEventArgs>)Delegate.Combine(expected, value);
					// The swap only happens if the field still holds expected, and it returns
					// whatever it found. If another thread turned [A] into [A, C] first, the
					// result is [A, C], which is not expected, so the loop rebuilds from [A, C]
					// and C is kept. The (object) casts below compare references, not delegate
					// equality.
					current = Interlocked.CompareExchange(ref clusteringEndHandler2, updated, expected);
				}
				while ((object)current != (object)expected);
			}
			remove
			{
				EventHandler<FeatureClusteringEventArgs> expected;
				EventHandler<FeatureClusteringEventArgs> current = clusteringEndHandler2;
				do
				{
					expected = current;
					// Remove drops the last matching entry. If value was never added, updated
					// equals expected, the swap succeeds and nothing changes. Removing the only
					// handler leaves the field null.
					EventHandler<FeatureClusteringEventArgs> updated = (EventHandler<FeatureClusteringEventArgs>)Delegate.Remove(expected, value);
					current = Interlocked.CompareExchange(ref clusteringEndHandler2, updated, expected);
				}
				while ((object)current != (object)expected);
			}
		}

		/// <summary>
		/// Same retry pattern, stored in clusterMouseClickHandler3 with
		/// FeatureClusterMouseClickEventArgs.
		/// </summary>
		public event EventHandler<FeatureClusterMouseClickEventArgs> ClusterableBubblePinClusterMouseClick
		{
			add
			{
				EventHandler<FeatureClusterMouseClickEventArgs> expected;
				EventHandler<FeatureClusterMouseClickEventArgs> current = clusterMouseClickHandler3;
				do
				{
					expected = current;
					EventHandler<FeatureClusterMouseClickEventArgs> updated = (EventHandler<FeatureClusterMouseClickEventArgs>)Delegate.Combine(expected, value);
					current = Interlocked.CompareExchange(ref clusterMouseClickHandler3, updated, expected);
				}
				while ((object)current != (object)expected);
			}
			remove
			{
				EventHandler<FeatureClusterMouseClickEventArgs> expected;
				EventHandler<FeatureClusterMouseClickEventArgs> current = clusterMouseClickHandler3;
				do
				{
					expected = current;
					EventHandler<FeatureClusterMouseClickEventArgs> updated = (EventHandler<FeatureClusterMouseClickEventArgs>)Delegate.Remove(expected, value);
					current = Interlocked.CompareExchange(ref clusterMouseClickHandler3, updated, expected);
				}
				while ((object)current != (object)expected);
			}
		}

		/// <summary>
		/// Shares FeatureClusterMouseEventArgs with the next event but uses its own field
		/// clusterMouseHandler138, so the two handler lists never mix.
		/// </summary>
		public event EventHandler<FeatureClusterMouseEventArgs> ClusterableBubblePinClusterMouseOver
		{
			add
			{
				EventHandler<FeatureClusterMouseEventArgs> expected;
				EventHandler<FeatureClusterMouseEventArgs> current = clusterMouseHandler138;
				do
				{
					expected = current;
					EventHandler<FeatureClusterMouseEventArgs> updated = (EventHandler<FeatureClusterMouseEventArgs>)Delegate.Combine(expected, value);
					current = Interlocked.CompareExchange(ref clusterMouseHandler138, updated, expected);
				}
				while ((object)current != (object)expected);
			}
			remove
			{
				EventHandler<FeatureClusterMouseEventArgs> expected;
				EventHandler<FeatureClusterMouseEventArgs> current = clusterMouseHandler138;
				do
				{
					expected = current;
					EventHandler<FeatureClusterMouseEventArgs> updated = (EventHandler<FeatureClusterMouseEventArgs>)Delegate.Remove(expected, value);
					current = Interlocked.CompareExchange(ref clusterMouseHandler138, updated, expected);
				}
				while ((object)current != (object)expected);
			}
		}

		/// <summary>
		/// Backed by clusterMouseHandler139. Adding a handler here has no effect on subscribers of
		/// the event above.
		/// </summary>
		public event EventHandler<FeatureClusterMouseEventArgs> ClusterableBubblePinClusterMouseOut
		{
			add
			{
				EventHandler<FeatureClusterMouseEventArgs> expected;
				EventHandler<FeatureClusterMouseEventArgs> current = clusterMouseHandler139;
				do
				{
					expected = current;
					EventHandler<FeatureClusterMouseEventArgs> updated = (EventHandler<FeatureClusterMouseEventArgs>)Delegate.Combine(expected, value);
					current = Interlocked.CompareExchange(ref clusterMouseHandler139, updated, expected);
				}
				while ((object)current != (object)expected);
			}
			remove
			{
				EventHandler<FeatureClusterMouseEventArgs> expected;
				EventHandler<FeatureClusterMouseEventArgs> current = clusterMouseHandler139;
				do
				{
					expected = current;
					EventHandler<FeatureClusterMouseEventArgs> updated = (EventHandler<FeatureClusterMouseEventArgs>)Delegate.Remove(expected, value);
					current = Interlocked.CompareExchange(ref clusterMouseHandler139, updated, expected);
				}
				while ((object)current != (object)expected);
			}
		}

		/// <summary>
		/// Uses FeatureMouseEventArgs rather than a cluster argument type and keeps its handlers in
		/// mouseHandler140.
		/// </summary>
		public event EventHandler<FeatureMouseEventArgs> ClusterableBubblePinMouseOver
		{
			add
			{
				EventHandler<FeatureMouseEventArgs> expected;
				EventHandler<FeatureMouseEventArgs> current = mouseHandler140;
				do
				{
					expected = current;
					EventHandler<FeatureMouseEventArgs> updated = (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(expected, value);
					current = Interlocked.CompareExchange(ref mouseHandler140, updated, expected);
				}
				while ((object)current != (object)expected);
			}
			// A removal that runs alongside an add on the same field retries until one swap
			// succeeds, so neither change is lost.
			remove
			{
				EventHandler<FeatureMouseEventArgs> expected;
				EventHandler<FeatureMouseEventArgs> current = mouseHandler140;
				do
				{
					expected = current;
					EventHandler<FeatureMouseEventArgs> updated = (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(expected, value);
					current = Interlocked.CompareExchange(ref mouseHandler140, updated, expected);
				}
				while ((object)current != (object)expected);
			}
		}
	}
}
