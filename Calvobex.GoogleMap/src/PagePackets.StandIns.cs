// Stand-ins for the helpers that read and write the hidden map page's packets (rusit, rusmr and the
// same helpers under the readable names the rewritten files give them: Js, JsonParser, Packer,
// Parser, ...), and for the tables of packet field indices and page function names. The packet
// format, the indices and the names are encoded in the shipped assembly and are not decoded here:
// every member decodes nothing and returns null (typed dynamic so that each caller's use of it
// compiles). The answers of the map page are therefore never read here; no page runs on this
// machine anyway (WebView2 has no runtime on Linux).

#pragma warning disable CS0649

internal static class rusit
{
    /// <summary>
    /// Unlike the other members of rusit, neciw is typed string, so a caller gets a plain null
    /// string. Concatenating it adds nothing, and calling a method on it throws
    /// NullReferenceException.
    /// </summary>
    internal static string neciw(params object[] args) => null;
    /// <summary>
    /// The params object[] parameter accepts any number and kind of arguments, and none of them is
    /// read. Because the result is dynamic, assigning it to a reference type or comparing it with
    /// null works. Converting it to a value type such as int or bool, or reading a member of it,
    /// throws RuntimeBinderException at run time.
    /// </summary>
    internal static dynamic necix(params object[] args) => null;
    internal static dynamic necjs(params object[] args) => null;
    internal static dynamic necjt(params object[] args) => null;
    internal static dynamic necjv(params object[] args) => null;
    internal static dynamic necjw(params object[] args) => null;
    internal static dynamic necjx(params object[] args) => null;
    internal static dynamic neckb(params object[] args) => null;
    internal static dynamic neckd(params object[] args) => null;
    internal static dynamic necke(params object[] args) => null;
    internal static dynamic necki(params object[] args) => null;
    internal static dynamic neckm(params object[] args) => null;
    internal static dynamic neckq(params object[] args) => null;
    internal static dynamic neckr(params object[] args) => null;
    internal static dynamic necks(params object[] args) => null;
    /// <summary>
    /// Never assigned, and rusit declares no static constructor, so it holds null for the whole
    /// run.
    /// </summary>
    internal static readonly string penxj;
}

/// <summary>
/// bu and qsmdf return null on every call, whatever is passed.
/// </summary>
internal static class rusmr
{
    internal static dynamic bu(params object[] args) => null;
    internal static dynamic qsmdf(params object[] args) => null;
}

/// <summary>
/// Several names here recur in other classes: GetDelimiter, Split and NullValue in JsonValueParser,
/// and ParseJsonArray in Js and GeocoderResultBuilder. All of them return or hold null, so calling
/// one in place of another changes nothing at run time.
/// </summary>
internal static class JsonParser
{
    internal static dynamic BracketsPattern(params object[] args) => null;
    internal static dynamic FillAddressComponents(params object[] args) => null;
    internal static dynamic FillStrings(params object[] args) => null;
    internal static dynamic GetDelimiter(params object[] args) => null;
    internal static dynamic GetJsonValues(params object[] args) => null;
    internal static dynamic GetKeysFilter(params object[] args) => null;
    internal static dynamic GetStringValue(params object[] args) => null;
    /// <summary>
    /// Null, NullValue and VALUE_NULL are separate fields, and all three hold null.
    /// </summary>
    internal static readonly dynamic Null;
    internal static readonly dynamic NullValue;
    internal static dynamic ParseBool(params object[] args) => null;
    internal static dynamic ParseGeocodedWaypoints(params object[] args) => null;
    internal static dynamic ParseRoutes(params object[] args) => null;
    internal static dynamic ParseString(params object[] args) => null;
    internal static dynamic ParseStrings(params object[] args) => null;
    internal static dynamic Split(params object[] args) => null;
    internal static dynamic SplitProperties(params object[] args) => null;
    internal static readonly dynamic VALUE_NULL;
}

/// <summary>
/// PACKET_START, PACKET_END and null_val are never assigned and stay null. GetLocale,
/// PacketToString, ReadObjectList and Unpack return null for any input.
/// </summary>
internal static class Packer
{
    internal static dynamic GetLocale(params object[] args) => null;
    internal static readonly dynamic PACKET_END;
    internal static readonly dynamic PACKET_START;
    internal static dynamic PacketToString(params object[] args) => null;
    internal static dynamic ReadObjectList(params object[] args) => null;
    internal static dynamic Unpack(params object[] args) => null;
    internal static readonly dynamic null_val;
}

/// <summary>
/// NullStr is dynamic and never assigned, so it is null rather than any text. Every Js method
/// returns null, whatever JSON text it is given.
/// </summary>
internal static class Js
{
    internal static dynamic GetObjectName(params object[] args) => null;
    internal static readonly dynamic NullStr;
    internal static dynamic ParseJson(params object[] args) => null;
    internal static dynamic ParseJsonArray(params object[] args) => null;
    internal static dynamic RemoveDoubleQuotes(params object[] args) => null;
}

/// <summary>
/// Each index field is a dynamic null. Using one as an array index throws RuntimeBinderException,
/// while passing it as an argument to the methods in these classes is accepted.
/// </summary>
internal static class DirectionsIndexBase
{
    internal static readonly dynamic DirectionsStep_Distance;
    internal static readonly dynamic DirectionsStep_Duration;
    internal static readonly dynamic DirectionsStep_EncodedLatLngs;
    internal static readonly dynamic DirectionsStep_EndLocation;
    internal static readonly dynamic DirectionsStep_Instructions;
    internal static readonly dynamic DirectionsStep_Maneuver;
    internal static readonly dynamic DirectionsStep_Path;
    internal static readonly dynamic DirectionsStep_StartLocation;
    internal static readonly dynamic DirectionsStep_Transit;
    internal static readonly dynamic DirectionsStep_TransitDetails;
    internal static readonly dynamic DirectionsStep_TravelMode;
    internal static readonly dynamic Distance_Text;
    internal static readonly dynamic Distance_Value;
    internal static readonly dynamic Duration_Text;
    internal static readonly dynamic Duration_Value;
}

/// <summary>
/// Every Parser getter returns null, whatever token or index it receives, and empty_Data is null as
/// well.
/// </summary>
internal static class Parser
{
    internal static dynamic GetArray(params object[] args) => null;
    internal static dynamic GetArray_LatLng(params object[] args) => null;
    internal static dynamic GetArray_String(params object[] args) => null;
    internal static dynamic GetBool(params object[] args) => null;
    internal static dynamic GetPrivateObject(params object[] args) => null;
    internal static dynamic GetString(params object[] args) => null;
    internal static dynamic GetTokens(params object[] args) => null;
    internal static readonly dynamic empty_Data;
}

/// <summary>
/// GetEndTag and GetXmlValues return null, and INVALID_STRING is null, so this helper never yields
/// any XML text.
/// </summary>
internal static class GoogleMapXmlHelper
{
    internal static dynamic GetEndTag(params object[] args) => null;
    internal static dynamic GetXmlValues(params object[] args) => null;
    internal static readonly dynamic INVALID_STRING;
}

/// <summary>
/// All four methods return null, and EmptyValue is null too.
/// </summary>
internal static class GeocoderResultBuilder
{
    internal static readonly dynamic EmptyValue;
    internal static dynamic ParseJsonArray(params object[] args) => null;
    internal static dynamic SplitJsonToParts(params object[] args) => null;
    internal static dynamic ToJsonContent(params object[] args) => null;
    internal static dynamic ToUnicode(params object[] args) => null;
}

/// <summary>
/// Each method returns null and throws for no argument list.
/// </summary>
internal static class Utility
{
    internal static dynamic RANDOM_STRING_JJIN(params object[] args) => null;
    internal static dynamic REMOVE_UNNECESSARY_CHARACTER_RTN(params object[] args) => null;
    internal static dynamic WITH_KEY_GET_VALUE_J(params object[] args) => null;
}

internal static class JsonValueParser
{
    internal static dynamic GetDelimiter(params object[] args) => null;
    internal static readonly dynamic NullValue;
    /// <summary>
    /// ParseDouble returns a dynamic null, not a number, so assigning its result to a double throws
    /// RuntimeBinderException.
    /// </summary>
    internal static dynamic ParseDouble(params object[] args) => null;
    internal static dynamic Split(params object[] args) => null;
}

/// <summary>
/// All five methods return null, so Suffix followed by Unsuffix gives null, not the value first
/// passed in.
/// </summary>
internal static class JsonDeserialiser
{
    internal static dynamic DeserialiseGeometry(params object[] args) => null;
    internal static dynamic DeserialiseProperty(params object[] args) => null;
    internal static dynamic GetTypeId(params object[] args) => null;
    internal static dynamic Suffix(params object[] args) => null;
    internal static dynamic Unsuffix(params object[] args) => null;
}

internal static class PacketToJsValue
{
    /// <summary>
    /// ToEnum returns null, so casting its result to an enum type throws RuntimeBinderException at
    /// run time.
    /// </summary>
    internal static dynamic ToEnum(params object[] args) => null;
}

internal static class EmptyCodes
{
    /// <summary>
    /// A string-typed field that is never assigned, so it is null rather than any text.
    /// </summary>
    internal static readonly string NULL;
}

internal static class ScriptResults
{
    /// <summary>
    /// ErrorString is never assigned and stays null.
    /// </summary>
    internal static readonly dynamic ErrorString;
}

internal static class rusji
{
    /// <summary>
    /// aa returns null on every call.
    /// </summary>
    internal static dynamic aa(params object[] args) => null;
}

/// <summary>
/// Each of these fields holds null instead of a function name, so no page function name can be read
/// from them.
/// </summary>
internal static class JavascriptDataFeature
{
    internal static readonly dynamic JsAddFeature;
    internal static readonly dynamic JsAddGeoJson;
    internal static readonly dynamic JsGetStyle;
    internal static readonly dynamic JsLoadGeoJson;
    internal static readonly dynamic JsLoadGeoJsonFromUrl;
    internal static readonly dynamic JsRemoveFeature;
    internal static readonly dynamic JsRevertAllStyles;
    internal static readonly dynamic JsRevertStyle;
    internal static readonly dynamic JsSetDataLayerStyle;
    internal static readonly dynamic JsSetStyle;
}

/// <summary>
/// The response field names hold null too, so a lookup keyed by one of them passes null as the key.
/// </summary>
internal static class Fields
{
    internal static readonly dynamic arrival_time;
    internal static readonly dynamic departure_time;
    internal static readonly dynamic distance;
    internal static readonly dynamic duration;
    internal static readonly dynamic duration_in_traffic;
    internal static readonly dynamic end_address;
    internal static readonly dynamic end_location;
    internal static readonly dynamic partial_match;
    internal static readonly dynamic place_id;
    internal static readonly dynamic start_address;
    internal static readonly dynamic start_location;
    internal static readonly dynamic steps;
    internal static readonly dynamic types;
    internal static readonly dynamic via_waypoints;
}
