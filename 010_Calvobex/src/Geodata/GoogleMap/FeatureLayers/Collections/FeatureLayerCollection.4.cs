using System;
using System.Threading;
using Geodata.GoogleMap.FeatureLayers.Events;
// ReSharper disable All

namespace Geodata.GoogleMap.FeatureLayers.Collections
{
	public sealed partial class FeatureLayerCollection
	{
		/// <summary>
		/// All five events use the same lock-free add and remove, one backing field each.
		/// </summary>
		public event EventHandler<FeatureClusterMouseEventArgs>ClusterableIconPinClusterMouseOut { add => AddHandler(ref this.clusterMouseHandler101, value); remove => RemoveHandler(ref this.clusterMouseHandler101, value); }

		public event EventHandler<FeatureMouseEventArgs>ClusterableIconPinMouseOver { add => AddHandler(ref this.mouseHandler102, value); remove => RemoveHandler(ref this.mouseHandler102, value); }

		public event EventHandler<FeatureMouseEventArgs>ClusterableIconPinMouseOut { add => AddHandler(ref this.mouseHandler103, value); remove => RemoveHandler(ref this.mouseHandler103, value); }

		public event EventHandler<FeatureMouseClickEventArgs>ClusterableIconPinMouseClick { add => AddHandler(ref this.mouseClickHandler5, value); remove => RemoveHandler(ref this.mouseClickHandler5, value); }

		public event EventHandler<FeatureMouseDoubleClickEventArgs>ClusterableIconPinMouseDoubleClick { add => AddHandler(ref this.clusterableIconPinDoubleClickHandler, value); remove => RemoveHandler(ref this.clusterableIconPinDoubleClickHandler, value); }

		/// <summary>
		/// Adds value to the delegate list in field without a lock: it retries until no other
		/// thread has replaced field between the read and the swap, so concurrent subscribers never
		/// overwrite each other.
		/// </summary>
		private static void AddHandler<T>(ref EventHandler<T> field, EventHandler<T> value)
		{
			EventHandler<T> current = field;
			EventHandler<T> previous;
			do
			{
				previous = current;
				EventHandler<T> combined = (EventHandler<T>)Delegate.Combine(previous, value);
				// The swap only takes effect if field still holds previous; otherwise current
				// receives the newer list and the loop combines again.
				current = Interlocked.CompareExchange(ref field, combined, previous);
			}
			while ((object)current != (object)previous);
		}

		private static void RemoveHandler<T>(ref EventHandler<T> field, EventHandler<T> value)
		{
			EventHandler<T> current = field;
			EventHandler<T> previous;
			do
			{
				previous = current;
				// Delegate.Remove drops only the last matching occurrence, and returns the list
				// unchanged if value was never added.
				EventHandler<T> removed = (EventHandler<T>)Delegate.Remove(previous, value);
				current = Interlocked.CompareExchange(ref field, removed, previous);
			}
			while ((object)current != (object)previous);
		}
	}
}
