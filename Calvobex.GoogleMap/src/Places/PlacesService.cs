using Calvobex.GoogleMap.Exceptions;
using System;
using System.Threading.Tasks;

namespace Calvobex.GoogleMap.Places
{
    /// <summary>
    /// Service that provides detailed business and location information using Google Places. 
    /// <see href="https://developers.google.com/maps/documentation/places/web-service/overview"/>
    /// </summary>
    public class PlacesService
    {
        private readonly Action _clientRateLimiter;
        private readonly IRequestHandler _requestHandler;

        /// <summary>
        /// Internal, so only this library creates the service; neither argument is null-checked,
        /// and a null one fails at the first call that uses it.
        /// </summary>
        internal PlacesService(Action clientRateLimiter, IRequestHandler requestHandler)
        {
            _clientRateLimiter = clientRateLimiter;
            _requestHandler = requestHandler;
        }

        /// <summary>
        /// Getting a list of candidates given phone number of the place
        /// <see href="https://developers.google.com/maps/documentation/places/web-service/search-find-place#PlaceSearchRequests"/>
        /// </summary>
        /// <exception cref="GoogleMapExceptionsBase"></exception>
        /// <exception cref="ArgumentException"></exception>
        /// <exception cref="ClientRateLimitExceededException"></exception>
        public async Task BeginPlacesServiceAsync(FindPlaceFromPhoneNumberRequest request)
        {
            // The rate limit is applied before validation, so a request that then fails validation
            // still counts against the limit, and ClientRateLimitExceededException wins over
            // ArgumentException when both apply.
            _clientRateLimiter.Invoke();
            // Validation runs before any network call, so a malformed request throws
            // ArgumentException without reaching the service.
            request.Validate();
            // The path keeps a {response_type} placeholder and the request is set to JSON just
            // before sending. ConfigureAwait(false) keeps the continuation off the Windows Forms
            // UI thread, which avoids a deadlock if a caller blocks on the task.
            var response = await _requestHandler.SendQueryForResponseAsync("maps/api/place/findplacefromtext/{response_type}", request.WithResponseType(ResponseType.Json)).ConfigureAwait(false);
        }

        /// <summary>
        /// Getting a list of candidates given a search query
        /// <see href="https://developers.google.com/maps/documentation/places/web-service/search-find-place#PlaceSearchRequests"/>
        /// </summary>
        /// <exception cref="GoogleMapExceptionsBase"></exception>
        /// <exception cref="ArgumentException"></exception>
        /// <exception cref="ClientRateLimitExceededException"></exception>
        public async Task BeginPlacesServiceAsync(FindPlaceFromQueryRequest request)
        {
            // Same order as the phone-number lookup: rate limit, validate, send. Both find-place
            // overloads share one path and differ only in the request type.
            _clientRateLimiter.Invoke();
            request.Validate();
            var response = await _requestHandler.SendQueryForResponseAsync("maps/api/place/findplacefromtext/{response_type}", request.WithResponseType(ResponseType.Json)).ConfigureAwait(false);
        }

        /// <summary>
        /// Getting a list of resulted places given a location and radius
        /// <see href="https://developers.google.com/maps/documentation/places/web-service/search-nearby#PlaceSearchRequests"/>
        /// </summary>
        /// <exception cref="GoogleMapExceptionsBase"></exception>
        /// <exception cref="ArgumentException"></exception>
        /// <exception cref="ClientRateLimitExceededException"></exception>
        public async Task BeginPlacesServiceAsync(PlaceSearchFromLocationRadiusRequest request)
        {
            // Nearby search by centre and radius; it shares its path with the bounds overload
            // below.
            _clientRateLimiter.Invoke();
            request.Validate();
            var response = await _requestHandler.SendQueryForResponseAsync("maps/api/place/nearbysearch/{response_type}", request.WithResponseType(ResponseType.Json)).ConfigureAwait(false);
        }

        /// <summary>
        /// Getting a list of resulted places given a given bounded area
        /// <see href="https://developers.google.com/maps/documentation/places/web-service/search-nearby#PlaceSearchRequests"/>
        /// </summary>
        /// <exception cref="GoogleMapExceptionsBase"></exception>
        /// <exception cref="ArgumentException"></exception>
        /// <exception cref="ClientRateLimitExceededException"></exception>
        public async Task BeginPlacesServiceAsync(PlaceSearchFromBoundsRequest request)
        {
            // Bounds-based nearby search: the same path and steps as the radius overload, with
            // only the request type differing.
            _clientRateLimiter.Invoke();
            request.Validate();
            var response = await _requestHandler.SendQueryForResponseAsync("maps/api/place/nearbysearch/{response_type}", request.WithResponseType(ResponseType.Json)).ConfigureAwait(false);
        }

        /// <summary>
        /// Getting a list of candidates given a string search query, with the ability to refine the response based on the radius, rankby, name, and type parameters.
        /// <see href="https://developers.google.com/maps/documentation/places/web-service/search-text#TextSearchRequests"/>
        /// </summary>
        /// <exception cref="GoogleMapExceptionsBase"></exception>
        /// <exception cref="ArgumentException"></exception>
        /// <exception cref="ClientRateLimitExceededException"></exception>
        public async Task BeginPlacesServiceAsync(TextSearchFromLocationRadiusRequest request)
        {
            // Text search shares one path for the radius and bounds variants, and the same
            // rate-limit-then-validate order applies.
            _clientRateLimiter.Invoke();
            request.Validate();
            var response = await _requestHandler.SendQueryForResponseAsync("maps/api/place/textsearch/{response_type}", request.WithResponseType(ResponseType.Json)).ConfigureAwait(false);
        }

        /// <summary>
        /// Getting a list of candidates given a string search query, with the ability to refine the response based on the bounds, rankby, name, and type parameters.
        /// <see href="https://developers.google.com/maps/documentation/places/web-service/search-text#TextSearchRequests"/>
        /// </summary>
        /// <exception cref="GoogleMapExceptionsBase"></exception>
        /// <exception cref="ArgumentException"></exception>
        /// <exception cref="ClientRateLimitExceededException"></exception>
        public async Task BeginPlacesServiceAsync(TextSearchFromBoundsRequest request)
        {
            _clientRateLimiter.Invoke();
            request.Validate();
            var response = await _requestHandler.SendQueryForResponseAsync("maps/api/place/textsearch/{response_type}", request.WithResponseType(ResponseType.Json)).ConfigureAwait(false);
        }

        /// <summary>
        /// Getting the details of a place
        /// </summary>
        /// <exception cref="GoogleMapExceptionsBase"></exception>
        /// <exception cref="ArgumentException"></exception>
        /// <exception cref="ClientRateLimitExceededException"></exception>
        public async Task BeginGetPlaceDetailsAsync(PlaceDetailsRequest request)
        {
            // Like every method here, the limiter is invoked first, so a detail lookup with an
            // invalid request still uses up a slot.
            _clientRateLimiter.Invoke();
            request.Validate();
            var response = await _requestHandler.SendQueryForResponseAsync("maps/api/place/details/{response_type}", request.WithResponseType(ResponseType.Json)).ConfigureAwait(false);
            GetPlaceDetailsCompleted?.Invoke(this, PlaceDetailsAnswer.Read(response));
        }

        /// <summary>
        /// Raised with the answer of BeginGetPlaceDetailsAsync; the map raises it on as its own
        /// GetPlaceDetailsCompleted.
        /// </summary>
        internal event EventHandler<Events.GetPlaceDetailsCompletedEventArgs> GetPlaceDetailsCompleted;
    }
}
