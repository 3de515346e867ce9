/*
 * Holds a point's X, Y and Z as strings under "IR:"-prefixed JSON keys. GetCopy returns a new
 * instance with the same three values, and since strings are immutable, later changes to either
 * instance leave the other untouched.
 */
using Newtonsoft.Json;
using System;

namespace WinFormsGraphicsDevice.MWD_api.Model
{
    [Serializable]
    public class StartPoint
    {
        [JsonProperty("IR:PointX")]
        public string IRPointX { get; set; }

        [JsonProperty("IR:PointY")]
        public string IRPointY { get; set; }

        [JsonProperty("IR:PointZ")]
        public string IRPointZ { get; set; }

        public StartPoint GetCopy()
        {
            return new StartPoint() {
                IRPointX = this.IRPointX,
                IRPointY= this.IRPointY,
                IRPointZ = this.IRPointZ
            };
        }
    }
}
