/*
 * Declares five public events whose add and remove accessors update their backing delegate fields
 * without a lock. Each accessor takes a snapshot of the field and builds a new list from it with
 * Delegate.Combine or Delegate.Remove. It then publishes that list with
 * Interlocked.CompareExchange, retrying from whatever value the field now holds if another thread
 * changed it first. Three events carry FeatureDragEventArgs and two carry FeatureMouseEventArgs.
 */
using Calvobex.GoogleMap.FeatureLayers.Events;
using System;
using System.Threading;

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
	public sealed partial class FeatureLayerCollection
	{
		public event EventHandler<FeatureDragEventArgs> PolylineDragStart
		{
			add
			{
				// Snapshot of the invocation list, which is null while no handler is subscribed;
				// combining null with value yields value alone.
				EventHandler<FeatureDragEventArgs> current = dragHandler6;
				EventHandler<FeatureDragEventArgs> previous;
				do
				{
					previous = current;
					// Delegates are immutable, so Combine returns a new list and never alters the
					// snapshot that concurrent readers may hold.
					EventHandler<FeatureDragEventArgs> combined = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(previous, value);
					// The swap stores combined only if dragHandler6 still equals previous, and it
					// returns whatever the field held. Suppose handler B was added after the
					// snapshot: the returned list differs from previous, so the loop repeats and
					// adds value to the list that already holds B, so neither subscription is
					// lost.
					current = Interlocked.CompareExchange(ref dragHandler6, combined, previous);
				}
				while (!ReferenceEquals(current, previous));
			}
			remove
			{
				// Same compare-and-swap retry loop as add, but it builds a reduced list instead.
				EventHandler<FeatureDragEventArgs> current = dragHandler6;
				EventHandler<FeatureDragEventArgs> previous;
				do
				{
					previous = current;
					// Remove drops the last occurrence of value and returns the list unchanged if
					// value is absent. Removing the only handler yields null, which returns the
					// field to its unsubscribed state.
					EventHandler<FeatureDragEventArgs> reduced = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref dragHandler6, reduced, previous);
				}
				while (!ReferenceEquals(current, previous));
			}
		}

		/// <summary>
		/// Same lock-free pattern as PolylineDragStart, applied to dragHandler7.
		/// </summary>
		public event EventHandler<FeatureDragEventArgs> PolylineDrag
		{
			add
			{
				EventHandler<FeatureDragEventArgs> current = dragHandler7;
				EventHandler<FeatureDragEventArgs> previous;
				do
				{
					previous = current;
					EventHandler<FeatureDragEventArgs> combined = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange(ref dragHandler7, combined, previous);
				}
				while (!ReferenceEquals(current, previous));
			}
			remove
			{
				EventHandler<FeatureDragEventArgs> current = dragHandler7;
				EventHandler<FeatureDragEventArgs> previous;
				do
				{
					previous = current;
					EventHandler<FeatureDragEventArgs> reduced = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref dragHandler7, reduced, previous);
				}
				while (!ReferenceEquals(current, previous));
			}
		}

		/// <summary>
		/// Same lock-free pattern, applied to dragHandler8.
		/// </summary>
		public event EventHandler<FeatureDragEventArgs> PolylineDragEnd
		{
			add
			{
				EventHandler<FeatureDragEventArgs> current = dragHandler8;
				EventHandler<FeatureDragEventArgs> previous;
				do
				{
					previous = current;
					EventHandler<FeatureDragEventArgs> combined = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange(ref dragHandler8, combined, previous);
				}
				while (!ReferenceEquals(current, previous));
			}
			remove
			{
				EventHandler<FeatureDragEventArgs> current = dragHandler8;
				EventHandler<FeatureDragEventArgs> previous;
				do
				{
					previous = current;
					EventHandler<FeatureDragEventArgs> reduced = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref dragHandler8, reduced, previous);
				}
				while (!ReferenceEquals(current, previous));
			}
		}

		/// <summary>
		/// Same pattern with FeatureMouseEventArgs, over mouseHandler9.
		/// </summary>
		public event EventHandler<FeatureMouseEventArgs> PolygonMouseMove
		{
			add
			{
				EventHandler<FeatureMouseEventArgs> current = mouseHandler9;
				EventHandler<FeatureMouseEventArgs> previous;
				do
				{
					previous = current;
					EventHandler<FeatureMouseEventArgs> combined = (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(previous, value);
					// A failed swap leaves mouseHandler9 untouched, so retrying with the returned
					// value is always correct.
					current = Interlocked.CompareExchange(ref mouseHandler9, combined, previous);
				}
				while (!ReferenceEquals(current, previous));
			}
			remove
			{
				EventHandler<FeatureMouseEventArgs> current = mouseHandler9;
				EventHandler<FeatureMouseEventArgs> previous;
				do
				{
					previous = current;
					EventHandler<FeatureMouseEventArgs> reduced = (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref mouseHandler9, reduced, previous);
				}
				while (!ReferenceEquals(current, previous));
			}
		}

		/// <summary>
		/// Same pattern over mouseHandler10.
		/// </summary>
		public event EventHandler<FeatureMouseEventArgs> PolygonMouseOut
		{
			add
			{
				EventHandler<FeatureMouseEventArgs> current = mouseHandler10;
				EventHandler<FeatureMouseEventArgs> previous;
				do
				{
					previous = current;
					EventHandler<FeatureMouseEventArgs> combined = (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange(ref mouseHandler10, combined, previous);
				}
				while (!ReferenceEquals(current, previous));
			}
			remove
			{
				EventHandler<FeatureMouseEventArgs> current = mouseHandler10;
				EventHandler<FeatureMouseEventArgs> previous;
				do
				{
					previous = current;
					EventHandler<FeatureMouseEventArgs> reduced = (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(previous, value);
					// The loop ends only once the reduced list was built from the value actually
					// replaced.
					current = Interlocked.CompareExchange(ref mouseHandler10, reduced, previous);
				}
				while (!ReferenceEquals(current, previous));
			}
		}
	}
}
