/*
 * Gives the collection five subscribable events: mouse click, double click, and three drag stages.
 * Each event keeps its handlers in its own private delegate field. Every add and remove accessor
 * updates that field with the same lock-free compare-and-swap loop instead of a lock, so
 * subscriptions made from several threads at once never overwrite each other. The three drag
 * events share FeatureDragEventArgs but keep separate fields, so each handler is stored only in
 * the list of the stage it was attached to. The code here maintains the lists and does not invoke
 * them.
 */
using Calvobex.GoogleMap.FeatureLayers.Events;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using Color = System.Drawing.Color;

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
    public sealed partial class FeatureLayerCollection
    {
        /// <summary>
        /// Subscriptions for this event live in mouseClickHandler111, where null means no handler
        /// is attached.
        /// </summary>
        public event EventHandler<FeatureMouseClickEventArgs> TextPinMouseClick
        {
            add
            {
                // Snapshot of the current list. If another thread changes the field before the
                // exchange, the loop replaces this with the value CompareExchange reports and
                // tries again.
                EventHandler<FeatureMouseClickEventArgs> featureLayerCollection = this.mouseClickHandler111;
                EventHandler<FeatureMouseClickEventArgs> eventHandler;
                // The loop test casts to object so it compares references, as CompareExchange
                // does. Delegate equality would treat a different list with the same targets as a
                // match and end the loop without storing anything.
                do
                {
                    eventHandler = featureLayerCollection;
                    // Delegates are immutable, so Combine builds a new list with value appended
                    // and leaves the snapshot untouched. A null value yields the snapshot itself,
                    // and adding the same handler twice lists it twice.
                    EventHandler<FeatureMouseClickEventArgs> value2 = (EventHandler<FeatureMouseClickEventArgs>)Delegate.Combine(eventHandler, value);
                    // Stores value2 only if the field still holds the snapshot, and returns what
                    // the field held either way. For example, this thread reads null while another
                    // thread installs H1. The exchange then returns H1 instead of null, and the
                    // loop retries, storing H1 followed by value.
                    featureLayerCollection = Interlocked.CompareExchange(ref this.mouseClickHandler111, value2, eventHandler);
                }
                while ((object)featureLayerCollection != eventHandler);
            }
            remove
            {
                EventHandler<FeatureMouseClickEventArgs> featureLayerCollection = this.mouseClickHandler111;
                EventHandler<FeatureMouseClickEventArgs> eventHandler;
                do
                {
                    eventHandler = featureLayerCollection;
                    // Remove drops the last occurrence of value. If value is absent or null, the
                    // list comes back unchanged, and removing the only handler leaves the field
                    // null.
                    EventHandler<FeatureMouseClickEventArgs> value2 = (EventHandler<FeatureMouseClickEventArgs>)Delegate.Remove(eventHandler, value);
                    featureLayerCollection = Interlocked.CompareExchange(ref this.mouseClickHandler111, value2, eventHandler);
                }
                while ((object)featureLayerCollection != eventHandler);
            }
        }
        /// <summary>
        /// Follows the same retry loop as the click event, but on mouseDoubleClickHandler112.
        /// </summary>
        public event EventHandler<FeatureMouseDoubleClickEventArgs> TextPinMouseDoubleClick
        {
            add
            {
                EventHandler<FeatureMouseDoubleClickEventArgs> featureLayerCollection = this.mouseDoubleClickHandler112;
                EventHandler<FeatureMouseDoubleClickEventArgs> eventHandler;
                do
                {
                    eventHandler = featureLayerCollection;
                    EventHandler<FeatureMouseDoubleClickEventArgs> value2 = (EventHandler<FeatureMouseDoubleClickEventArgs>)Delegate.Combine(eventHandler, value);
                    featureLayerCollection = Interlocked.CompareExchange(ref this.mouseDoubleClickHandler112, value2, eventHandler);
                }
                while ((object)featureLayerCollection != eventHandler);
            }
            remove
            {
                EventHandler<FeatureMouseDoubleClickEventArgs> featureLayerCollection = this.mouseDoubleClickHandler112;
                EventHandler<FeatureMouseDoubleClickEventArgs> eventHandler;
                do
                {
                    eventHandler = featureLayerCollection;
                    // Unsubscribing a handler that was added twice takes two removals, because
                    // each call drops only one occurrence.
                    EventHandler<FeatureMouseDoubleClickEventArgs> value2 = (EventHandler<FeatureMouseDoubleClickEventArgs>)Delegate.Remove(eventHandler, value);
                    featureLayerCollection = Interlocked.CompareExchange(ref this.mouseDoubleClickHandler112, value2, eventHandler);
                }
                while ((object)featureLayerCollection != eventHandler);
            }
        }
        /// <summary>
        /// Handlers for the start of a drag go into dragHandler113.
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> TextPinDragStart
        {
            add
            {
                EventHandler<FeatureDragEventArgs> featureLayerCollection = this.dragHandler113;
                EventHandler<FeatureDragEventArgs> eventHandler;
                do
                {
                    eventHandler = featureLayerCollection;
                    EventHandler<FeatureDragEventArgs> value2 = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(eventHandler, value);
                    featureLayerCollection = Interlocked.CompareExchange(ref this.dragHandler113, value2, eventHandler);
                }
                while ((object)featureLayerCollection != eventHandler);
            }
            remove
            {
                EventHandler<FeatureDragEventArgs> featureLayerCollection = this.dragHandler113;
                EventHandler<FeatureDragEventArgs> eventHandler;
                do
                {
                    eventHandler = featureLayerCollection;
                    EventHandler<FeatureDragEventArgs> value2 = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(eventHandler, value);
                    featureLayerCollection = Interlocked.CompareExchange(ref this.dragHandler113, value2, eventHandler);
                }
                while ((object)featureLayerCollection != eventHandler);
            }
        }
        /// <summary>
        /// Uses dragHandler114, which is separate from the start and end lists, so detaching from
        /// one drag stage leaves the other stages' handlers in place.
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> TextPinDrag
        {
            add
            {
                EventHandler<FeatureDragEventArgs> featureLayerCollection = this.dragHandler114;
                EventHandler<FeatureDragEventArgs> eventHandler;
                do
                {
                    eventHandler = featureLayerCollection;
                    EventHandler<FeatureDragEventArgs> value2 = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(eventHandler, value);
                    featureLayerCollection = Interlocked.CompareExchange(ref this.dragHandler114, value2, eventHandler);
                }
                while ((object)featureLayerCollection != eventHandler);
            }
            remove
            {
                EventHandler<FeatureDragEventArgs> featureLayerCollection = this.dragHandler114;
                EventHandler<FeatureDragEventArgs> eventHandler;
                do
                {
                    eventHandler = featureLayerCollection;
                    EventHandler<FeatureDragEventArgs> value2 = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(eventHandler, value);
                    // If the exchange fails because another thread changed the list, the removal
                    // is redone against that newer list, so handlers added meanwhile are kept.
                    featureLayerCollection = Interlocked.CompareExchange(ref this.dragHandler114, value2, eventHandler);
                }
                while ((object)featureLayerCollection != eventHandler);
            }
        }
        /// <summary>
        /// Handlers for the end of a drag go into dragHandler115, following the same add and remove
        /// pattern as the other four events.
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> TextPinDragEnd
        {
            add
            {
                EventHandler<FeatureDragEventArgs> featureLayerCollection = this.dragHandler115;
                EventHandler<FeatureDragEventArgs> eventHandler;
                do
                {
                    eventHandler = featureLayerCollection;
                    EventHandler<FeatureDragEventArgs> value2 = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(eventHandler, value);
                    featureLayerCollection = Interlocked.CompareExchange(ref this.dragHandler115, value2, eventHandler);
                }
                while ((object)featureLayerCollection != eventHandler);
            }
            remove
            {
                EventHandler<FeatureDragEventArgs> featureLayerCollection = this.dragHandler115;
                EventHandler<FeatureDragEventArgs> eventHandler;
                do
                {
                    eventHandler = featureLayerCollection;
                    EventHandler<FeatureDragEventArgs> value2 = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(eventHandler, value);
                    // Like every accessor here, the loop exits only after its own replacement list
                    // has actually been written to the field.
                    featureLayerCollection = Interlocked.CompareExchange(ref this.dragHandler115, value2, eventHandler);
                }
                while ((object)featureLayerCollection != eventHandler);
            }
        }
    }
}
