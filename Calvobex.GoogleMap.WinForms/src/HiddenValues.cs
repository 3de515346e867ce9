// Stand-ins for the code's hidden strings and numbers (the obfuscator's string tables, number
// tables and encoded payload reader). Nothing is decoded here: a string lookup answers its own
// token (the text it was called with), every number lookup answers 1 whatever its key (one, not
// zero, so that the sizes, dates and divisors built from them stay valid), and the payload reader
// answers an empty string, so the code builds and runs without the hidden values.
using Calvobex.GoogleMap.Places;

internal static class StringTable
{
    internal static string hyx(string token, int key) => token;

    internal static string Get(string token, int key) => token;

    internal static string GetPlaceTypeName(PlaceTypeOption type) => ((int)type).ToString();
}

internal static class StringLookup2
{
    internal static string hyx(string token, int key) => token;

    internal static string Get(string token, int key) => token;

    internal static string GetString(string token, int key) => token;

    internal static string GetText(string token, int key) => token;

    internal static string Lookup(string token, int key) => token;
}

internal static class Numbers
{
    internal static int hyp(int key) => 1;

    internal static float iqq(int key) => 1;

    internal static double iqr(int key) => 1;

    internal static int Get(int key) => 1;
}

internal static class NumericHelper
{
    internal static int hyp(int key) => 1;

    internal static int GetInt32(int key) => 1;

    internal static float GetSingle(int key) => 1;

    internal static double GetDouble(int key) => 1;

    internal static int GetValue(int key) => 1;

    internal static double iqr(int key) => 1;
}

internal static class PayloadCodec
{
    internal static string ReadPayload(byte[] payload) => string.Empty;
}
