/*
 * Starts place searches and place-details lookups without waiting for them, and delivers their
 * results later through events. Each Begin overload first calls EnsureInitialized on the invoker's
 * bridge and then passes the request to the invoker's Execute. Results come back through
 * RaiseSearchCompleted or RaiseDetailsCompleted. Each of these turns the raw JavaScript result
 * string into event args with PlaceResultFactory and raises the matching event.
 */
using Calvobex.GoogleMap.Places.Search;
using Calvobex.GoogleMap.Places.Search.NearbySearch;
using Calvobex.GoogleMap.Places.Search.PhoneNumberSearch;
using Calvobex.GoogleMap.Places.Search.TextSearch;

using System;

namespace Calvobex.GoogleMap.Places
{
    public class PlacesService
    {
        /// <summary>
        /// The args are built from a requestId and an isLast flag, so handlers can match each
        /// result to the request that produced it.
        /// </summary>
        public event EventHandler<PlaceSearchServiceCompletedEventArgs> PlaceSearchServiceCompleted;
        public event EventHandler<PlaceDetailsServiceCompletedEventArgs> PlaceDetailsServiceCompleted;

        readonly SearchInvoker invoker;

        internal PlacesService(SearchInvoker anInvoker) => this.invoker = anInvoker;

        internal void RaiseSearchCompleted(int requestId, string JsResult, bool isLast)
        {
            // With no subscribers, the method returns before the result string is parsed.
            if (PlaceSearchServiceCompleted == null) return;
            this.PlaceSearchServiceCompleted(this, PlaceResultFactory.CreateSearchArgs(requestId, JsResult, isLast));
        }

        internal void RaiseDetailsCompleted(int requestId, string JsResult)
        {
            if (PlaceDetailsServiceCompleted == null) return;
            this.PlaceDetailsServiceCompleted(this, PlaceResultFactory.CreateDetailsArgs(requestId, JsResult));
        }

        public void BeginPlacesSearchService(PhoneNumberSearchRequest request)
        {
            // Initialization runs before every request, so callers need no separate setup call
            // before their first search.
            invoker.Bridge.EnsureInitialized();
            invoker.Execute(request);
        }

        public void BeginPlacesSearchService(NearbySearchBoundsRequest request)
        {
            invoker.Bridge.EnsureInitialized();
            invoker.Execute(request);
        }

        public void BeginPlacesSearchService(NearbySearchLocationRadiusRequest request)
        {
            invoker.Bridge.EnsureInitialized();
            invoker.Execute(request);
        }

        public void BeginPlacesSearchService(TextSearchLocationRadiusRequest request)
        {
            invoker.Bridge.EnsureInitialized();
            invoker.Execute(request);
        }

        public void BeginPlaceDetailsService(PlaceDetailsRequest request)
        {
            invoker.Bridge.EnsureInitialized();
            invoker.Execute(request);
        }
    }
}
