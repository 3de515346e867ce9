/*
 * Tests PlacesService with a handler that answers every query with fixed JSON. The helper starts a
 * details request and catches the completion event, and each test checks the event args built from
 * that answer. It also checks the path the service asked the handler for.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Calvobex.GoogleMap.Events;
using Calvobex.GoogleMap.Places;
using Xunit;

namespace Calvobex.GoogleMap.Tests
{
    public class PlacesServiceTests
    {
        /// <summary>
        /// Answers every call with the JSON given to the constructor and ignores the query object.
        /// </summary>
        private sealed class RecordingHandler : IRequestHandler
        {
            private readonly string answer;

            /// <summary>
            /// Null until the first call; it then holds the path of the last query.
            /// </summary>
            internal string Path;

            internal RecordingHandler(string answer)
            {
                this.answer = answer;
            }

            public Task<string> SendQueryForResponseAsync(string path, PlaceQuery query)
            {
                Path = path;
                return Task.FromResult(answer);
            }
        }

        private static async Task<(RecordingHandler, GetPlaceDetailsCompletedEventArgs)> GetDetailsAsync(string answer)
        {
            var handler = new RecordingHandler(answer);
            // The first argument is an empty action; the recording handler takes the place of real
            // requests.
            var service = new PlacesService(() => { }, handler);
            GetPlaceDetailsCompletedEventArgs completed = null;
            service.GetPlaceDetailsCompleted += (sender, e) => completed = e;
            // The handler's task is already completed, so the event has been raised by the time
            // this await returns, and completed is set.
            await service.BeginGetPlaceDetailsAsync(new PlaceDetailsRequest("place-1", new List<string> { "name" }, null, null));
            return (handler, completed);
        }

        [Fact]
        public async Task Place_details_ask_the_details_path_and_hand_on_the_place()
        {
            var (handler, completed) = await GetDetailsAsync(
                "{\"status\":\"OK\",\"result\":{\"name\":\"Quarry\",\"place_id\":\"place-1\"}}");

            // The {response_type} placeholder is still in the path that reaches the handler.
            Assert.Equal("maps/api/place/details/{response_type}", handler.Path);
            Assert.Equal(EPlacesServiceStatus.Ok, completed.Status);
            Assert.Equal("Quarry", completed.Result.Name);
        }

        [Fact]
        public async Task Place_details_without_a_place_give_the_status_alone()
        {
            var (_, completed) = await GetDetailsAsync("{\"status\":\"ZERO_RESULTS\"}");

            Assert.Equal(EPlacesServiceStatus.ZeroResults, completed.Status);
            // An answer with only a status gives a null Result and no error.
            Assert.Null(completed.Result);
        }
    }
}
