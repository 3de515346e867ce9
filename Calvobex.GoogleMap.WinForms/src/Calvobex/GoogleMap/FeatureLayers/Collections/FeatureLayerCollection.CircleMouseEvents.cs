/*
 * Holds public events whose add and remove accessors update a shared delegate field without
 * locking. Each accessor reads the field, builds a new immutable invocation list and publishes it
 * with a compare-and-swap, retrying if another thread changed the field in between.
 * CircleMouseMove, CircleMouseOut, CircleMouseOver and CircleMouseClick store their handlers in
 * the MouseDown, MouseUp, MouseMove and MouseClick fields, and PolygonDragEnd stores its handlers
 * in dragHandler16. Handlers therefore run wherever the class invokes those fields.
 */
using System;
using Calvobex.GoogleMap.FeatureLayers.Events;
using System.Threading;

namespace Calvobex.GoogleMap.FeatureLayers.Collections;

public sealed partial class FeatureLayerCollection
{
	/// <summary>
	/// Subscribers to PolygonDragEnd are kept in dragHandler16, so they receive whatever is raised
	/// through that field.
	/// </summary>
	public event EventHandler<FeatureDragEventArgs> PolygonDragEnd
	{
		add
		{
			// This snapshot of the current list is what the loop compares against to detect a
			// concurrent change.
			EventHandler<FeatureDragEventArgs> eventHandler = dragHandler16;
			EventHandler<FeatureDragEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				// Combine returns a new delegate and leaves the snapshot untouched; adding a null
				// handler leaves the list as it was.
				EventHandler<FeatureDragEventArgs> value2 = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(eventHandler2, value);
				// CompareExchange stores value2 only if the field still holds the snapshot, and
				// returns what the field held. For example, two threads both read null. The first
				// swap stores its handler. The second swap gets that handler back, which differs
				// from its null snapshot, so that thread loops and combines its handler onto it.
				eventHandler = Interlocked.CompareExchange(ref dragHandler16, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}
		remove
		{
			EventHandler<FeatureDragEventArgs> eventHandler = dragHandler16;
			EventHandler<FeatureDragEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				// Remove drops the last matching occurrence. A handler that is not in the list
				// leaves it unchanged, and removing the only handler yields null.
				EventHandler<FeatureDragEventArgs> value2 = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref dragHandler16, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}
	}

	/// <summary>
	/// Handlers added here go into the MouseDown field, so they run when that field is invoked.
	/// </summary>
	public event EventHandler<FeatureMouseEventArgs> CircleMouseMove
	{
		add
		{
			EventHandler<FeatureMouseEventArgs> eventHandler = MouseDown;
			EventHandler<FeatureMouseEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<FeatureMouseEventArgs> value2 = (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref MouseDown, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}
		remove
		{
			EventHandler<FeatureMouseEventArgs> eventHandler = MouseDown;
			EventHandler<FeatureMouseEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<FeatureMouseEventArgs> value2 = (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref MouseDown, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}
	}

	/// <summary>
	/// Handlers added here go into the MouseUp field.
	/// </summary>
	public event EventHandler<FeatureMouseEventArgs> CircleMouseOut
	{
		add
		{
			EventHandler<FeatureMouseEventArgs> eventHandler = MouseUp;
			EventHandler<FeatureMouseEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<FeatureMouseEventArgs> value2 = (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref MouseUp, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}
		remove
		{
			EventHandler<FeatureMouseEventArgs> eventHandler = MouseUp;
			EventHandler<FeatureMouseEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<FeatureMouseEventArgs> value2 = (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref MouseUp, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}
	}

	/// <summary>
	/// Handlers added here go into the MouseMove field.
	/// </summary>
	public event EventHandler<FeatureMouseEventArgs> CircleMouseOver
	{
		add
		{
			EventHandler<FeatureMouseEventArgs> eventHandler = MouseMove;
			EventHandler<FeatureMouseEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<FeatureMouseEventArgs> value2 = (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref MouseMove, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}
		remove
		{
			EventHandler<FeatureMouseEventArgs> eventHandler = MouseMove;
			EventHandler<FeatureMouseEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<FeatureMouseEventArgs> value2 = (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref MouseMove, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}
	}

	/// <summary>
	/// Handlers added here share the MouseClick field with any other code that invokes it.
	/// </summary>
	public event EventHandler<FeatureMouseClickEventArgs> CircleMouseClick
	{
		add
		{
			EventHandler<FeatureMouseClickEventArgs> eventHandler = MouseClick;
			EventHandler<FeatureMouseClickEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EventHandler<FeatureMouseClickEventArgs> value2 = (EventHandler<FeatureMouseClickEventArgs>)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref MouseClick, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}
		remove
		{
			EventHandler<FeatureMouseClickEventArgs> eventHandler = MouseClick;
			EventHandler<FeatureMouseClickEventArgs> eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				// This follows the same retry pattern as the add accessors; the loop ends once the
				// swap finds the snapshot it started from.
				EventHandler<FeatureMouseClickEventArgs> value2 = (EventHandler<FeatureMouseClickEventArgs>)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange(ref MouseClick, value2, eventHandler2);
			}
			while ((object)eventHandler != eventHandler2);
		}
	}
}
