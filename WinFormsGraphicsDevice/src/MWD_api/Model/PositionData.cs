/*
 * Plain data classes that Newtonsoft.Json fills from drill plan and drill quality documents.
 * Properties marked JsonProperty read keys such as "IR:PointX", and the others bind by property
 * name. Hole coordinates are kept as strings, so geometry code converts them: UpdateStartPoint and
 * UpdateEndPoint write an XNA Vector3 as three strings, and GetLength reads them back through
 * Utilities.StringToDouble. GetCopy duplicates a hole together with its points. HoleQualityDatum
 * wraps a Hole with timing and drilling results, and DrillQuality collects those records.
 */
namespace WinFormsGraphicsDevice.MWD_api.Model
{
    public class PositionData
    {
        public Coordsystem Coordsystem { get; set; }
        /// <summary>
        /// Typed object, so Json.NET stores whatever token the document holds here, such as a
        /// string or a JObject, without converting it.
        /// </summary>
        public object PlanIdRef { get; set; }
        public string Bearing { get; set; }
    }

    /// <summary>
    /// The object-typed modes receive raw JSON tokens; only DrillMode is read as a string.
    /// </summary>
    public class AutoMode
    {
        public object PosMode { get; set; }
        public object AnchoringMode { get; set; }
        public object CollaringMode { get; set; }
        public string DrillMode { get; set; }
        public object ActivationMode { get; set; }
    }

    public class Coordsystem
    {
        [Newtonsoft.Json.JsonProperty("IR:CoordSysName")]
        public string IRCoordSysName { get; set; }

        [Newtonsoft.Json.JsonProperty("IR:TMatrix")]
        public IRTMatrix IRTMatrix { get; set; }

        [Newtonsoft.Json.JsonProperty("IR:CsysType")]
        public string IRCsysType { get; set; }
    }

    public class DrillQuality
    {
        public System.Collections.Generic.List<HoleQualityDatum> HoleQualityData { get; set; }
    }

    /// <summary>
    /// The coordinates stay the strings read from the document, so any arithmetic on them must
    /// parse them first, as Hole.GetLength does.
    /// </summary>
    [System.Serializable]
    public class EndPoint
    {
        [Newtonsoft.Json.JsonProperty("IR:PointX")]
        public string IRPointX { get; set; }

        [Newtonsoft.Json.JsonProperty("IR:PointY")]
        public string IRPointY { get; set; }

        [Newtonsoft.Json.JsonProperty("IR:PointZ")]
        public string IRPointZ { get; set; }
        /// <summary>
        /// Copies the three coordinate strings into a new EndPoint; strings are immutable, so later
        /// changes to either object's coordinates don't reach the other.
        /// </summary>
        public EndPoint GetCopy()
        {
            EndPoint endPoint = new EndPoint()
            {
                IRPointX = IRPointX,
                IRPointY = IRPointY,
                IRPointZ = IRPointZ
            };
            return endPoint;
        }
    }

    public class EquipmentData
    {
        [Newtonsoft.Json.JsonProperty("IR:OptionSchema")]
        public string IROptionSchema { get; set; }

        [Newtonsoft.Json.JsonProperty("IR:OptionData")]
        public IROptionData IROptionData { get; set; }
    }

    public class GpsQual
    {
        public string HoleId { get; set; }
        public string Qual { get; set; }
    }

    public class GpsQualityData
    {
        public System.Collections.Generic.List<GpsQual> GpsQual { get; set; }
    }
    /// <summary>
    /// A single planned or drilled hole, with its start and end points stored as text.
    /// </summary>
    [System.Serializable]
    public class Hole
    {
        public string HoleId { get; set; }
        public string HoleName { get; set; }
        public StartPoint StartPoint { get; set; }
        public EndPoint EndPoint { get; set; }
        public string TypeOfHole { get; set; }
        public string DrillBitDia { get; set; }
        public string DrBitType { get; set; }
        public string MwdOn { get; set; }
        public RootMWD MWDData { get; set; }

        public void UpdateStartPoint(Microsoft.Xna.Framework.Vector3 v)
        {
            // ToString formats with the current culture, so under a comma-decimal culture 1.5f is
            // stored as "1,5". StringToDouble accepts either separator when GetLength reads it
            // back: "1,5" parses on its first try, and "1.5" parses on its second.
            StartPoint = new StartPoint(){ IRPointX = v.X.ToString(), IRPointY = v.Y.ToString(), IRPointZ = v.Z.ToString() };
        }
        public void UpdateEndPoint(Microsoft.Xna.Framework.Vector3 v)
        {
            EndPoint = new EndPoint() { IRPointX = v.X.ToString(), IRPointY = v.Y.ToString(), IRPointZ = v.Z.ToString() };
        }

        /// <summary>
        /// Parses all six coordinate strings with StringToDouble, which throws ArgumentException
        /// for null or unparsable text. It returns the Length of the difference of the two
        /// myVector3D values.
        /// </summary>
        public double GetLength()
        {
            var endPointMyVector3D = new Controles.Import.myVector3D(Utils.Utilities.StringToDouble(StartPoint.IRPointX), Utils.Utilities.StringToDouble(StartPoint.IRPointY), Utils.Utilities.StringToDouble(StartPoint.IRPointZ));
            var startPointMyVector3D = new Controles.Import.myVector3D(Utils.Utilities.StringToDouble(EndPoint.IRPointX), Utils.Utilities.StringToDouble(EndPoint.IRPointY), Utils.Utilities.StringToDouble(EndPoint.IRPointZ));


            return (startPointMyVector3D - endPointMyVector3D).Length;
        }

        /// <summary>
        /// Builds a new Hole with the same id, name and attributes and with copies of both points.
        /// MWDData is not carried over, so it is null on the copy, and a null StartPoint or
        /// EndPoint throws NullReferenceException here.
        /// </summary>
        public Hole GetCopy()
        {
            Hole newHOle = new Hole()
            {
                HoleId = HoleId,
                HoleName = HoleName,
                StartPoint = StartPoint.GetCopy(),
                EndPoint = EndPoint.GetCopy(),
                TypeOfHole = TypeOfHole,
                DrillBitDia = DrillBitDia,
                DrBitType = DrBitType,
                MwdOn = MwdOn
            };
            return newHOle;
        }
    }

    /// <summary>
    /// One record of a quality report: the hole it refers to, its start and end times, and results
    /// that stay strings as read.
    /// </summary>
    public class HoleQualityDatum
    {
        public Hole Hole { get; set; }
        public System.DateTime StartHoleTime { get; set; }
        public System.DateTime EndHoleTime { get; set; }
        public AutoMode AutoMode { get; set; }
        public string DrillSeq { get; set; }
        public string AvgPenetr { get; set; }
        public string Hstatus { get; set; }
        public string NumStops { get; set; }
    }

    public class IRCol
    {
        [Newtonsoft.Json.JsonProperty("IR:x")]
        public string IRx { get; set; }

        [Newtonsoft.Json.JsonProperty("IR:y")]
        public string IRy { get; set; }

        [Newtonsoft.Json.JsonProperty("IR:z")]
        public string IRz { get; set; }

        [Newtonsoft.Json.JsonProperty("IR:w")]
        public string IRw { get; set; }
    }

    public class IREquipmentInfo
    {
        [Newtonsoft.Json.JsonProperty("IR:EqpManufact")]
        public string IREqpManufact { get; set; }

        [Newtonsoft.Json.JsonProperty("IR:EqpType")]
        public string IREqpType { get; set; }

        [Newtonsoft.Json.JsonProperty("IR:EqpSerNo")]
        public string IREqpSerNo { get; set; }

        [Newtonsoft.Json.JsonProperty("IR:EqpSysVer")]
        public string IREqpSysVer { get; set; }

        [Newtonsoft.Json.JsonProperty("IR:EqpInfo")]
        public string IREqpInfo { get; set; }

        [Newtonsoft.Json.JsonProperty("IR:EqpName")]
        public string IREqpName { get; set; }
    }

    public class IRGenHead
    {
        [Newtonsoft.Json.JsonProperty("IR:FileCreateDate")]
        public System.DateTime IRFileCreateDate { get; set; }

        [Newtonsoft.Json.JsonProperty("IR:IRversion")]
        public IRIRversion IRIRversion { get; set; }

        [Newtonsoft.Json.JsonProperty("IR:EquipmentInfo")]
        public IREquipmentInfo IREquipmentInfo { get; set; }
    }

    public class IRGenTrailer
    {
        [Newtonsoft.Json.JsonProperty("IR:FileCloseDate")]
        public System.DateTime IRFileCloseDate { get; set; }

        [Newtonsoft.Json.JsonProperty("IR:ChkSum")]
        public string IRChkSum { get; set; }
    }
}
