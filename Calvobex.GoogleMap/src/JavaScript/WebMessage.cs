using System;
using Newtonsoft.Json;

namespace Calvobex.GoogleMap.JavaScript
{
    /// <summary>
    /// A value that is sent to the map page as a message. Written from its callers: every request,
    /// geometry and coordinate type derives from it and overrides ToJson where it has its own form.
    /// </summary>
    public abstract class WebMessage
    {
        /// <summary>
        /// The message text for the page; by default the object's public properties as JSON.
        /// </summary>
        internal virtual string ToJson(uint id)
        {
            return JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// A value as JSON text for the page.
        /// </summary>
        internal static string Stringify(object value, object typeId)
        {
            return JsonConvert.SerializeObject(value);
        }

        /// <summary>
        /// A date as the page reads it: milliseconds since 1970-01-01 UTC.
        /// </summary>
        internal static string MakePacket(DateTime value, uint id)
        {
            return ((long)(value.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds).ToString();
        }
    }
}
