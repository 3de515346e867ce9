/*
 * Turns JSON text into objects with Json.NET: the generic overload maps camel-case JSON names onto
 * properties, while the untyped one uses default settings.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

internal static partial class JsonHelper
{
	private static readonly JsonSerializerSettings SerializerSettings = new JsonSerializerSettings
	{
		ContractResolver = new CamelCasePropertyNamesContractResolver()
	};

	internal static T0 Deserialize<T0>(string a)
	{
		T0 result = JsonConvert.DeserializeObject<T0>(a, SerializerSettings);
		return result;
	}

	internal static object Deserialize(string a)
	{
		object result = JsonConvert.DeserializeObject(a);
		return result;
	}
}
