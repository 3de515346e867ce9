/*
 * Holds thread-safe subscribe and unsubscribe logic for five polyline mouse events: move, out,
 * over, click and double click. Each accessor reads its backing delegate field, builds a new
 * delegate with Delegate.Combine or Delegate.Remove, and publishes it with
 * Interlocked.CompareExchange, retrying until no other thread has changed the field in between.
 * Delegates are immutable, so readers see either the old or the new invocation list, never a
 * partial one.
 */
using System.ComponentModel.Design;
using System.Drawing.Design;
using Calvobex.GoogleMap.FeatureLayers.Events;
using System.Threading;
using Calvobex.GoogleMap.Features;
using System;
using System.Collections.Generic;
using Calvobex.GoogleMap.GUI.Events;

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
	/// <summary>
	/// FeatureLayerCollection class.
	/// </summary>
	public sealed partial class FeatureLayerCollection
	{
		/// <summary>
		/// Event that is raised when a polyline is mouse moved.
		/// </summary>
		public event EventHandler<FeatureMouseEventArgs> PolylineMouseMove
		{
			// Adding the same handler twice appends it twice, so it will be invoked twice per
			// raise.
			add
			{
				// Snapshot of the field; the loop keeps working from whatever value was last
				// observed.
				EventHandler<FeatureMouseEventArgs> current = mouseHandler1;
				EventHandler<FeatureMouseEventArgs> original;
				do
				{
					original = current;
					// Combine with a null original returns value itself, so the first subscriber
					// needs no special case.
					EventHandler<FeatureMouseEventArgs> combined = (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(original, value);
					// CompareExchange stores combined only if the field still equals original, and
					// returns the value found there. Example: this thread reads A and builds A+B,
					// but another thread first stores A+C; the call returns A+C, which differs
					// from A, so the loop repeats and builds A+C+B.
					current = Interlocked.CompareExchange(ref mouseHandler1, combined, original);
				}
				while ((object)current != (object)original);
			}
			// Same compare-and-swap retry as add, but shrinking the list.
			remove
			{
				EventHandler<FeatureMouseEventArgs> current = mouseHandler1;
				EventHandler<FeatureMouseEventArgs> original;
				do
				{
					original = current;
					// Remove drops the last occurrence of value's list; if value is absent the
					// original is returned unchanged, and removing the only handler yields null.
					EventHandler<FeatureMouseEventArgs> reduced = (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(original, value);
					current = Interlocked.CompareExchange(ref mouseHandler1, reduced, original);
				}
				while ((object)current != (object)original);
			}
		}

		/// <summary>
		/// Event that is raised when a polyline is mouse out.
		/// </summary>
		public event EventHandler<FeatureMouseEventArgs> PolylineMouseOut
		{
			// Identical add loop, targeting the mouse-out backing field.
			add
			{
				EventHandler<FeatureMouseEventArgs> current = mouseHandler2;
				EventHandler<FeatureMouseEventArgs> original;
				do
				{
					original = current;
					EventHandler<FeatureMouseEventArgs> combined = (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(original, value);
					current = Interlocked.CompareExchange(ref mouseHandler2, combined, original);
				}
				while ((object)current != (object)original);
			}
			// Identical remove loop for the mouse-out field.
			remove
			{
				EventHandler<FeatureMouseEventArgs> current = mouseHandler2;
				EventHandler<FeatureMouseEventArgs> original;
				do
				{
					original = current;
					EventHandler<FeatureMouseEventArgs> reduced = (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(original, value);
					current = Interlocked.CompareExchange(ref mouseHandler2, reduced, original);
				}
				while ((object)current != (object)original);
			}
		}

		/// <summary>
		/// Event that is raised when a polyline is mouse over.
		/// </summary>
		public event EventHandler<FeatureMouseEventArgs> PolylineMouseOver
		{
			// Identical add loop for the mouse-over field.
			add
			{
				EventHandler<FeatureMouseEventArgs> current = mouseHandler3;
				EventHandler<FeatureMouseEventArgs> original;
				do
				{
					original = current;
					EventHandler<FeatureMouseEventArgs> combined = (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(original, value);
					current = Interlocked.CompareExchange(ref mouseHandler3, combined, original);
				}
				while ((object)current != (object)original);
			}
			// Identical remove loop for the mouse-over field.
			remove
			{
				EventHandler<FeatureMouseEventArgs> current = mouseHandler3;
				EventHandler<FeatureMouseEventArgs> original;
				do
				{
					original = current;
					EventHandler<FeatureMouseEventArgs> reduced = (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(original, value);
					current = Interlocked.CompareExchange(ref mouseHandler3, reduced, original);
				}
				while ((object)current != (object)original);
			}
		}

		/// <summary>
		/// Event that is raised when a polyline is mouse clicked.
		/// </summary>
		public event EventHandler<FeatureMouseClickEventArgs> PolylineMouseClick
		{
			// Same add pattern, but over the click event's own argument type and field.
			add
			{
				EventHandler<FeatureMouseClickEventArgs> current = mouseClickHandler4;
				EventHandler<FeatureMouseClickEventArgs> original;
				do
				{
					original = current;
					EventHandler<FeatureMouseClickEventArgs> combined = (EventHandler<FeatureMouseClickEventArgs>)Delegate.Combine(original, value);
					current = Interlocked.CompareExchange(ref mouseClickHandler4, combined, original);
				}
				while ((object)current != (object)original);
			}
			// Same remove pattern for the click field.
			remove
			{
				EventHandler<FeatureMouseClickEventArgs> current = mouseClickHandler4;
				EventHandler<FeatureMouseClickEventArgs> original;
				do
				{
					original = current;
					EventHandler<FeatureMouseClickEventArgs> reduced = (EventHandler<FeatureMouseClickEventArgs>)Delegate.Remove(original, value);
					current = Interlocked.CompareExchange(ref mouseClickHandler4, reduced, original);
				}
				while ((object)current != (object)original);
			}
		}

		/// <summary>
		/// Event that is raised when a polyline is mouse double click.
		/// </summary>
		public event EventHandler<FeatureMouseDoubleClickEventArgs> PolylineMouseDoubleClick
		{
			// Same add pattern for the double-click field and argument type.
			add
			{
				EventHandler<FeatureMouseDoubleClickEventArgs> current = mouseDoubleClickHandler5;
				EventHandler<FeatureMouseDoubleClickEventArgs> original;
				do
				{
					original = current;
					EventHandler<FeatureMouseDoubleClickEventArgs> combined = (EventHandler<FeatureMouseDoubleClickEventArgs>)Delegate.Combine(original, value);
					current = Interlocked.CompareExchange(ref mouseDoubleClickHandler5, combined, original);
				}
				while ((object)current != (object)original);
			}
			// Same remove pattern for the double-click field; a handler never added leaves the
			// field as it was.
			remove
			{
				EventHandler<FeatureMouseDoubleClickEventArgs> current = mouseDoubleClickHandler5;
				EventHandler<FeatureMouseDoubleClickEventArgs> original;
				do
				{
					original = current;
					EventHandler<FeatureMouseDoubleClickEventArgs> reduced = (EventHandler<FeatureMouseDoubleClickEventArgs>)Delegate.Remove(original, value);
					current = Interlocked.CompareExchange(ref mouseDoubleClickHandler5, reduced, original);
				}
				while ((object)current != (object)original);
			}
		}
	}
}
