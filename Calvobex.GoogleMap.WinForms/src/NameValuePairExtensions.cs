using System.Collections.Generic;
using Calvobex.GoogleMap.DataLayers;

/// <summary>
/// Extension methods for common JSON handling of NameValuePair objects.
/// </summary>    
internal static class NameValuePairExtensions
{

    /// <summary>
    /// Serializes the outer containing object into a JSON String.
    /// </summary>
    /// <returns>JSON representing the current object.</returns>
    internal static string ToQueryString(this NameValuePair nvp) => JsonHelper.Serialize<NameValuePair>(nvp);

    /// <summary>
    /// Serializes the outer containing object into a JSON String.
    /// </summary>
    /// <returns>JSON representing the current object.</returns>
    internal static string ToQueryString(this List<NameValuePair> dd) => JsonHelper.Serialize<List<NameValuePair>>(dd);

    /// <summary>
    /// Deserializes a JSON String into a NameValuePair.
    /// </summary>
    /// <returns>NameValuePair represented by the JSON.</returns>
    internal static NameValuePair ParseNameValuePair(this string j) =>
            JsonHelper.Deserialize<NameValuePair>(j);
}
