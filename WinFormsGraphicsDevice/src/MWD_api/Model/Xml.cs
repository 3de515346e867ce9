/*
 * Carries the XML declaration's version and encoding, read from Json.NET's "@"-prefixed attribute
 * keys.
 */
using Newtonsoft.Json;

namespace WinFormsGraphicsDevice.MWD_api.Model
{
    public class Xml
    {
        [JsonProperty("@version")]
        public string version { get; set; }

        [JsonProperty("@encoding")]
        public string encoding { get; set; }
    }
}
