/*
 * Declares the Map's bounds-changed and mouse events with custom add and remove accessors that
 * update private delegate fields without taking a lock. Each accessor reads its field, builds a
 * new delegate with Delegate.Combine or Delegate.Remove, and publishes it with
 * Interlocked.CompareExchange, retrying until no other thread changed the field in between.
 * MapMouseMove, MapMouseUp and MapMouseDown keep their subscribers in mapMouseDownHandler,
 * mapMouseDoubleClickHandler and mapMouseMoveHandler respectively.
 */
using Calvobex.GoogleMap.Events;
using System;
using System.Threading;

namespace Calvobex.GoogleMap
{
    public partial class Map
    {
        public event EventHandler<MapBoundsChangedEventArgs> MapBoundsChanged
        {
            // Subscribing a null handler makes Delegate.Combine return previous, so the field
            // keeps the same reference.
            add
            {
                // Delegates are immutable, so this snapshot stays valid while a new combined
                // delegate is built from it.
                EventHandler<MapBoundsChangedEventArgs> current = mapBoundsChangedHandler;
                EventHandler<MapBoundsChangedEventArgs> previous;
                // The loop ends once CompareExchange reports that the field still held previous.
                // The casts to object make the loop test compare references rather than invocation
                // lists, matching how CompareExchange decides.
                do
                {
                    previous = current;
                    EventHandler<MapBoundsChangedEventArgs> combined = (EventHandler<MapBoundsChangedEventArgs>)Delegate.Combine(previous, value);
                    // This writes combined only if the field still holds previous, and returns
                    // whatever the field held. Example: threads adding A and B both read null; A's
                    // swap wins, B's call returns A, so B retries with previous = A and stores
                    // A+B.
                    current = Interlocked.CompareExchange(ref mapBoundsChangedHandler, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<MapBoundsChangedEventArgs> current = mapBoundsChangedHandler;
                EventHandler<MapBoundsChangedEventArgs> previous;
                do
                {
                    previous = current;
                    // Delegate.Remove drops the last occurrence of value. If value was never
                    // subscribed, it returns previous unchanged. Removing the only handler yields
                    // null, which leaves the field empty again.
                    EventHandler<MapBoundsChangedEventArgs> removed = (EventHandler<MapBoundsChangedEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref mapBoundsChangedHandler, removed, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        public event EventHandler<MapMouseEventArgs> MapMouseMove
        {
            add
            {
                // Subscribers to MapMouseMove are stored in mapMouseDownHandler, so whatever reads
                // that field sees them.
                EventHandler<MapMouseEventArgs> current = mapMouseDownHandler;
                EventHandler<MapMouseEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<MapMouseEventArgs> combined = (EventHandler<MapMouseEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref mapMouseDownHandler, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<MapMouseEventArgs> current = mapMouseDownHandler;
                EventHandler<MapMouseEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<MapMouseEventArgs> removed = (EventHandler<MapMouseEventArgs>)Delegate.Remove(previous, value);
                    // Only a successful swap ends the loop. A concurrent add that lands first
                    // forces a retry, so that add is not lost.
                    current = Interlocked.CompareExchange(ref mapMouseDownHandler, removed, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        public event EventHandler<MapMouseEventArgs> MapMouseUp
        {
            add
            {
                // Subscribers to MapMouseUp are stored in mapMouseDoubleClickHandler.
                EventHandler<MapMouseEventArgs> current = mapMouseDoubleClickHandler;
                EventHandler<MapMouseEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<MapMouseEventArgs> combined = (EventHandler<MapMouseEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref mapMouseDoubleClickHandler, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<MapMouseEventArgs> current = mapMouseDoubleClickHandler;
                EventHandler<MapMouseEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<MapMouseEventArgs> removed = (EventHandler<MapMouseEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref mapMouseDoubleClickHandler, removed, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        public event EventHandler<MapMouseEventArgs> MapMouseDown
        {
            add
            {
                // Subscribers to MapMouseDown are stored in mapMouseMoveHandler.
                EventHandler<MapMouseEventArgs> current = mapMouseMoveHandler;
                EventHandler<MapMouseEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<MapMouseEventArgs> combined = (EventHandler<MapMouseEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref mapMouseMoveHandler, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<MapMouseEventArgs> current = mapMouseMoveHandler;
                EventHandler<MapMouseEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<MapMouseEventArgs> removed = (EventHandler<MapMouseEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref mapMouseMoveHandler, removed, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        public event EventHandler<MapMouseClickEventArgs> MapMouseClick
        {
            add
            {
                // MapMouseClick uses its own argument type, and its subscribers are stored in
                // mapMouseClickHandler.
                EventHandler<MapMouseClickEventArgs> current = mapMouseClickHandler;
                EventHandler<MapMouseClickEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<MapMouseClickEventArgs> combined = (EventHandler<MapMouseClickEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref mapMouseClickHandler, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<MapMouseClickEventArgs> current = mapMouseClickHandler;
                EventHandler<MapMouseClickEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<MapMouseClickEventArgs> removed = (EventHandler<MapMouseClickEventArgs>)Delegate.Remove(previous, value);
                    // Unsubscribing a handler that was added twice removes only one copy, so it
                    // still runs once.
                    current = Interlocked.CompareExchange(ref mapMouseClickHandler, removed, previous);
                }
                while ((object)current != (object)previous);
            }
        }
    }

}
