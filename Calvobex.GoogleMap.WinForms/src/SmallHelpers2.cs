/// <summary>
/// The two-character code a new page entry starts with, before one is read.
/// </summary>
internal static class KeywordParam
{
    internal const string PartialAvailable = "00";
}

/// <summary>
/// Names of the Places request parameters, as the requests' messages name them.
/// </summary>
internal static class UriParam
{
    internal const string QUERY = "query";
    internal const string LOCATION = "location";
    internal const string BOUNDS = "bounds";
}

internal static class RecordExtensions
{
    /// <summary>
    /// The product record as it goes into the page configuration: its label.
    /// </summary>
    internal static string Describe(DataRecord record) => record?.Label ?? string.Empty;
}

/// <summary>
/// A flag shared by every map (a text and whether it shows), raised to all subscribed maps.
/// </summary>
internal static class FlagStore
{
    internal static event StringFlagHandler FlagChanged;

    internal static void Raise(string content, bool visible) => FlagChanged?.Invoke(content, visible);
}
