/*
 * Five public events are exposed here, each with its own delegate field and explicit add and
 * remove accessors. Every accessor runs the same lock-free loop: read the field, build a new
 * combined or reduced delegate, and publish it with Interlocked.CompareExchange. If another thread
 * changed the field in between, the loop retries. Delegates are immutable, so code that reads a
 * field once and invokes it sees a consistent handler list even while subscriptions change.
 */
using Calvobex.GoogleMap.FeatureLayers.Events;
using System;
using System.Threading;

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
    public sealed partial class FeatureLayerCollection
    {
        /// <summary>
        /// Handlers receive FeatureClusterMouseClickEventArgs, and their list is kept in
        /// clusterMouseClickHandler42.
        /// </summary>
        public event EventHandler<FeatureClusterMouseClickEventArgs> ClusterableIconClusterMouseClick
        {
            add
            {
                // Read the field once; after that, the value returned by CompareExchange serves as
                // the next snapshot, so the field is not reread.
                EventHandler<FeatureClusterMouseClickEventArgs> current = clusterMouseClickHandler42;
                EventHandler<FeatureClusterMouseClickEventArgs> previous;
                // The loop ends only after a successful swap. The object casts make the check
                // compare references, as CompareExchange does, not delegate equality of invocation
                // lists.
                do
                {
                    previous = current;
                    // Combine builds a new list with value appended and leaves previous untouched.
                    // It returns value when previous is null and previous when value is null.
                    // Adding the same handler twice makes it run twice per raise.
                    EventHandler<FeatureClusterMouseClickEventArgs> combined = (EventHandler<FeatureClusterMouseClickEventArgs>)Delegate.Combine(previous, value);
                    // The field is replaced only if it still holds previous, and the call returns
                    // what the field held. Example: the field is [A] and two threads add B and C.
                    // One swap yields [A,B]; the other gets [A,B] back, sees it differ from [A],
                    // and retries to make [A,B,C].
                    current = Interlocked.CompareExchange(ref clusterMouseClickHandler42, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureClusterMouseClickEventArgs> current = clusterMouseClickHandler42;
                EventHandler<FeatureClusterMouseClickEventArgs> previous;
                do
                {
                    previous = current;
                    // Remove drops the last occurrence of value. It returns previous unchanged
                    // when value is absent or null, and null once the last handler is gone.
                    EventHandler<FeatureClusterMouseClickEventArgs> reduced = (EventHandler<FeatureClusterMouseClickEventArgs>)Delegate.Remove(previous, value);
                    // A concurrent change makes this swap fail, so the removal is recomputed from
                    // the fresh list and no other subscription is lost.
                    current = Interlocked.CompareExchange(ref clusterMouseClickHandler42, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Mouse-over and mouse-out on a cluster share FeatureClusterMouseEventArgs but use
        /// separate fields, so subscribing to one never affects the other.
        /// </summary>
        public event EventHandler<FeatureClusterMouseEventArgs> ClusterableIconClusterMouseOver
        {
            add
            {
                EventHandler<FeatureClusterMouseEventArgs> current = clusterMouseHandler43;
                EventHandler<FeatureClusterMouseEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureClusterMouseEventArgs> combined = (EventHandler<FeatureClusterMouseEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref clusterMouseHandler43, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureClusterMouseEventArgs> current = clusterMouseHandler43;
                EventHandler<FeatureClusterMouseEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureClusterMouseEventArgs> reduced = (EventHandler<FeatureClusterMouseEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref clusterMouseHandler43, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Same accessor pattern as the cluster mouse-over event, bound to clusterMouseHandler44.
        /// </summary>
        public event EventHandler<FeatureClusterMouseEventArgs> ClusterableIconClusterMouseOut
        {
            add
            {
                EventHandler<FeatureClusterMouseEventArgs> current = clusterMouseHandler44;
                EventHandler<FeatureClusterMouseEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureClusterMouseEventArgs> combined = (EventHandler<FeatureClusterMouseEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref clusterMouseHandler44, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureClusterMouseEventArgs> current = clusterMouseHandler44;
                EventHandler<FeatureClusterMouseEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureClusterMouseEventArgs> reduced = (EventHandler<FeatureClusterMouseEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref clusterMouseHandler44, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Unlike the cluster mouse events, this event carries FeatureMouseEventArgs and is stored
        /// in clusterableIconMouseOverHandler.
        /// </summary>
        public event EventHandler<FeatureMouseEventArgs> ClusterableIconMouseOver
        {
            add
            {
                EventHandler<FeatureMouseEventArgs> current = clusterableIconMouseOverHandler;
                EventHandler<FeatureMouseEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureMouseEventArgs> combined = (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref clusterableIconMouseOverHandler, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureMouseEventArgs> current = clusterableIconMouseOverHandler;
                EventHandler<FeatureMouseEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureMouseEventArgs> reduced = (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref clusterableIconMouseOverHandler, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Handlers receive FeatureClusteringEventArgs. A handler added twice and removed once
        /// still runs once per raise.
        /// </summary>
        public event EventHandler<FeatureClusteringEventArgs> ClusterableIconClusteringEnd
        {
            add
            {
                EventHandler<FeatureClusteringEventArgs> current = clusterableIconClusteringEndHandler;
                EventHandler<FeatureClusteringEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureClusteringEventArgs> combined = (EventHandler<FeatureClusteringEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref clusterableIconClusteringEndHandler, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureClusteringEventArgs> current = clusterableIconClusteringEndHandler;
                EventHandler<FeatureClusteringEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureClusteringEventArgs> reduced = (EventHandler<FeatureClusteringEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref clusterableIconClusteringEndHandler, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }
    }
}
