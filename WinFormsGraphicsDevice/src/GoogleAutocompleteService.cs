/*
 * Fetches place-autocomplete suggestions from the Google Places web API for a text input and
 * returns them as a list of Prediction objects. Any HTTP failure or non-"OK" API status yields an
 * empty list instead of an exception. AutocompleteResponse and Prediction are the JSON shapes
 * Newtonsoft maps the response onto.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Collections.Generic;

public class GoogleAutocompleteService
{
    private readonly string apiKey;
    private readonly HttpClient httpClient;

    public GoogleAutocompleteService(string apiKey)
    {
        this.apiKey = apiKey;
        this.httpClient = new HttpClient();
    }

    public async Task<List<Prediction>> GetPredictionsAsync(string input)
    {
        // The input is escaped so spaces, ampersands and other reserved characters stay inside the
        // input parameter. Types and language are fixed to geocode and English.
        string url = $"https://maps.googleapis.com/maps/api/place/autocomplete/json?input={Uri.EscapeDataString(input)}&types=geocode&language=en&key={apiKey}";

        HttpResponseMessage response = await httpClient.GetAsync(url);
        // A non-success HTTP status returns an empty list and skips body parsing.
        if (!response.IsSuccessStatusCode)
        {
            return new List<Prediction>(); 
        }

        var responseData = await response.Content.ReadAsStringAsync();
        var autocompleteResponse = JsonConvert.DeserializeObject<AutocompleteResponse>(responseData);

        // Any other status string from the API also ends in an empty list, so callers cannot tell
        // it apart from a genuine no-match reply.
        if (autocompleteResponse.Status == "OK")
        {
            return autocompleteResponse.Predictions; 
        }
        else
        {
            return new List<Prediction>(); 
        }
    }
}

public class AutocompleteResponse
{
    [JsonProperty("predictions")]
    public List<Prediction> Predictions { get; set; }
    [JsonProperty("status")]
    public string Status { get; set; }
}

public class Prediction
{
    [JsonProperty("description")]
    public string Description { get; set; }
    [JsonProperty("place_id")]
    public string PlaceId { get; set; }
}
