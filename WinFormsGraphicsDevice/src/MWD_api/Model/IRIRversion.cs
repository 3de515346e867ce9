/*
 * Holds an XML element's DownwCompat attribute and text content, using Json.NET's "@" and "#text"
 * keys.
 */
namespace WinFormsGraphicsDevice.MWD_api.Model
{
    public class IRIRversion
    {
        [Newtonsoft.Json.JsonProperty("@DownwCompat")]
        public string DownwCompat { get; set; }

        [Newtonsoft.Json.JsonProperty("#text")]
        public string text { get; set; }
    }
}
