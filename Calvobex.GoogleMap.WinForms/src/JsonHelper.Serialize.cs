/*
 * Turns a value into JSON text with Newtonsoft.Json, using the shared SerializerSettings in both
 * overloads.
 */
using Newtonsoft.Json;

internal static partial class JsonHelper
{
	internal static string Serialize<T0>(T0 value)
	{
		return JsonConvert.SerializeObject(value, SerializerSettings);
	}

	internal static string Serialize(object value)
	{
		return JsonConvert.SerializeObject(value, SerializerSettings);
	}
}
