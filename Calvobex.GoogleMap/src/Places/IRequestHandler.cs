using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Calvobex.GoogleMap.Places
{
    /// <summary>
    /// Sends a Places request to Google's web service and returns the answer's text. Written from
    /// PlacesService, its only caller.
    /// </summary>
    internal interface IRequestHandler
    {
        Task<string> SendQueryForResponseAsync(string path, PlaceQuery query);
    }

    /// <summary>
    /// Form in which the web service answers; it fills the {response_type} part of a path.
    /// </summary>
    internal enum ResponseType
    {
        Json,
        Xml
    }

    /// <summary>
    /// A request together with the form its answer is wanted in.
    /// </summary>
    internal sealed class PlaceQuery
    {
        internal PlaceRequest Request { get; }

        internal ResponseType ResponseType { get; }

        internal PlaceQuery(PlaceRequest request, ResponseType responseType)
        {
            Request = request;
            ResponseType = responseType;
        }
    }

    internal static class PlaceRequestExtensions
    {
        internal static PlaceQuery WithResponseType(this PlaceRequest request, ResponseType responseType)
        {
            return new PlaceQuery(request, responseType);
        }
    }

    /// <summary>
    /// Request handler over HTTP: https://maps.googleapis.com/{path}?{request}&amp;key={api key}.
    /// </summary>
    internal sealed class WebApiRequestHandler : IRequestHandler
    {
        private static readonly HttpClient s_client = new HttpClient { BaseAddress = new Uri("https://maps.googleapis.com/") };

        private readonly Func<string> apiKey;

        internal WebApiRequestHandler(Func<string> apiKey)
        {
            this.apiKey = apiKey;
        }

        public async Task<string> SendQueryForResponseAsync(string path, PlaceQuery query)
        {
            var url = path.Replace("{response_type}", query.ResponseType == ResponseType.Json ? "json" : "xml")
                + "?" + query.Request.ToJson(0) + "&key=" + Uri.EscapeDataString(apiKey() ?? string.Empty);
            return await s_client.GetStringAsync(url).ConfigureAwait(false);
        }
    }
}
