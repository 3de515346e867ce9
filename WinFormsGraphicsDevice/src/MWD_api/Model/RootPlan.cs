/*
 * Root objects for the two document kinds: RootPlan wraps a drill plan, RootQual wraps a drill
 * quality report, and each carries the "?xml" declaration entry. Both implement IRoot and hand
 * back their body as an IDrp along with a PlanOrQual tag, so callers can tell the kinds apart.
 * Both bodies expose GetAllHoles, which reaches the holes in their different layouts. Keys
 * starting with "@" hold attributes and keys starting with "IR:" hold elements, in the shape
 * Json.NET gives XML converted to JSON.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace WinFormsGraphicsDevice.MWD_api.Model
{
    public class RootPlan:IRoot
    {
        [JsonProperty("?xml")]
        public Xml xml { get; set; }

        public DRPPlan DRPPlan { get; set; }

        /// <summary>
        /// Returns the DRPPlan instance itself as IDrp; Json.NET leaves the property null when the
        /// document has no DRPPlan entry.
        /// </summary>
        public IDrp GetIdrp()
        {
            return DRPPlan;
        }

        /// <summary>
        /// A fixed tag that tells callers holding only an IRoot that this is a plan document.
        /// </summary>
        public PlanOrQual GetPlanOrQual()
        {
            return PlanOrQual.Plan;
        }
    }
    public class RootQual:IRoot
    {
        [JsonProperty("?xml")]
        public Xml xml { get; set; }

        public DRPQual DRPQual { get; set; }
        public IDrp GetIdrp()
        {
            return DRPQual;
        }

        public PlanOrQual GetPlanOrQual()
        {
            // A fixed tag that marks this root as a quality report.
            return PlanOrQual.Qual;
        }
    }
    public class DrillPlan
    {
        public string NumberOfHoles { get; set; }
        public List<Hole> Hole { get; set; }
        public EquipmentData EquipmentData { get; set; }
    }

    /// <summary>
    /// Repeats the header fields of DRPPlan and adds the PositionData with its coordinate system.
    /// </summary>
    public class DrillPosPlan
    {
        [JsonProperty("@IRVersion")]
        public string IRVersion { get; set; }

        [JsonProperty("@IRDownwCompat")]
        public string IRDownwCompat { get; set; }


        [JsonProperty("IR:GenHead")]
        public IRGenHead IRGenHead { get; set; }

        [JsonProperty("IR:PlanId")]
        public string IRPlanId { get; set; }

        [JsonProperty("IR:PlanName")]
        public string IRPlanName { get; set; }

        [JsonProperty("IR:WorkOrder")]
        public string IRWorkOrder { get; set; }
        public PositionData PositionData { get; set; }
    }

    public class DRPPlan : IDrp
    {
        [JsonProperty("@xmlns")]
        public string xmlns { get; set; }

        [JsonProperty("@xmlns:IR")]
        public string xmlnsIR { get; set; }

        [JsonProperty("@xmlns:xsi")]
        public string xmlnsxsi { get; set; }

        [JsonProperty("@xsi:schemaLocation")]
        public string xsischemaLocation { get; set; }

        [JsonProperty("@IRVersion")]
        public string IRVersion { get; set; }

        [JsonProperty("@IRDownwCompat")]
        public string IRDownwCompat { get; set; }

        [JsonProperty("@DRPPlanDownwCompat")]
        public string DRPPlanDownwCompat { get; set; }

        [JsonProperty("@DRPPlanVersion")]
        public string DRPPlanVersion { get; set; }

        [JsonProperty("IR:GenHead")]
        public IRGenHead IRGenHead { get; set; }

        [JsonProperty("IR:PlanId")]
        public string IRPlanId { get; set; }

        [JsonProperty("IR:PlanName")]
        public string IRPlanName { get; set; }

        [JsonProperty("IR:WorkOrder")]
        public string IRWorkOrder { get; set; }

        public string DRPLrefData { get; set; }
        public DrillPosPlan DrillPosPlan { get; set; }
        public DrillPlan DrillPlan { get; set; }

        [JsonProperty("IR:GenTrailer")]
        public IRGenTrailer IRGenTrailer { get; set; }

        /// <summary>
        /// Returns DrillPlan's own list, not a copy, so adding or removing holes through it changes
        /// the plan. Throws NullReferenceException if DrillPlan is null.
        /// </summary>
        public List<Hole> GetAllHoles()
        {
            return DrillPlan.Hole;
        }
    }

    public class DRPQual : IDrp
    {


        [JsonProperty("@xmlns")]
        public string xmlns { get; set; }

        [JsonProperty("@xmlns:IR")]
        public string xmlnsIR { get; set; }

        [JsonProperty("@xmlns:xsi")]
        public string xmlnsxsi { get; set; }

        [JsonProperty("@xsi:schemaLocation")]
        public string xsischemaLocation { get; set; }

        [JsonProperty("@IRVersion")]
        public string IRVersion { get; set; }

        [JsonProperty("@IRDownwCompat")]
        public string IRDownwCompat { get; set; }

        [JsonProperty("@DRPQualDownwCompat")]
        public string DRPQualDownwCompat { get; set; }

        [JsonProperty("@DRPQualVersion")]
        public string DRPQualVersion { get; set; }

        [JsonProperty("IR:GenHead")]
        public IRGenHead IRGenHead { get; set; }

        [JsonProperty("IR:ReportId")]
        public string IRReportId { get; set; }

        /// <summary>
        /// A missing key leaves these DateTime fields at DateTime.MinValue.
        /// </summary>
        [JsonProperty("IR:StartLogTime")]
        public System.DateTime IRStartLogTime { get; set; }

        [JsonProperty("IR:EndLogTime")]
        public System.DateTime IREndLogTime { get; set; }

        [JsonProperty("IR:PlanIdRef")]
        public string IRPlanIdRef { get; set; }

        [JsonProperty("IR:PlanNameRef")]
        public string IRPlanNameRef { get; set; }

        public string ReferenceData { get; set; }
        public PositionQuality PositionQuality { get; set; }
        public DrillQuality DrillQuality { get; set; }

        [JsonProperty("IR:GenTrailer")]
        public IRGenTrailer IRGenTrailer { get; set; }



        /// <summary>
        /// Builds a new list of the Hole of each quality record, in record order. The list is new
        /// but the Hole objects are shared with the records, so edits to a hole show in the report.
        /// A null DrillQuality throws NullReferenceException, and a null HoleQualityData makes
        /// Select throw ArgumentNullException.
        /// </summary>
        public List<Hole> GetAllHoles()
        {
            return DrillQuality.HoleQualityData.Select(x => x.Hole).ToList();
        }
    }

}
