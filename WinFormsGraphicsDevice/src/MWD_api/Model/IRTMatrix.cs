/*
 * Maps the JSON key "IR:Col" to a list of IRCol entries.
 */
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.MWD_api.Model
{
    public class IRTMatrix
    {
        [Newtonsoft.Json.JsonProperty("IR:Col")]
        public List<IRCol> IRCol { get; set; }
    }
}
