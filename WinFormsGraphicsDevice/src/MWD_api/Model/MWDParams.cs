/*
 * Defines the data shapes for the MWD records. DRMWD and its nested types follow Newtonsoft's
 * XML-to-JSON layout, where "@name" keys are XML attributes, "#text" is an element's text and
 * "IR:" keys keep the XML prefix. ParameterAndValues and DetailedParameterAndValues hold one named
 * parameter with its points for a hole. Properties without a JsonProperty attribute are matched by
 * their own names.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.MWD_api.Model
{
    /// <summary>
    /// Groups the points of one parameter for one hole; Id and HoleGlobalId stay empty until
    /// SetHoleGlobalId is called.
    /// </summary>
    public class ParameterAndValues
    {
        public string Name { get; set; }
        public string Unit { get; set; }
        public string Symbol { get; set; }
        public string Id { get; set; } = string.Empty;
        public string HoleGlobalId { get; set; } = string.Empty;
        public List<DetailedParameterAndValues> DetailedParameterAndValues { get; set; } = new List<DetailedParameterAndValues>();

        /// <summary>
        /// Sets the hole id and replaces Id with a newly generated one on every call, then returns
        /// the same instance so the call can be chained after construction. The items in
        /// DetailedParameterAndValues keep their own HoleGlobalId untouched.
        /// </summary>
        public ParameterAndValues SetHoleGlobalId(string HoleGlobalId)
        {
            this.HoleGlobalId = HoleGlobalId;
            this.Id = Utils.Utilities.GenerateID();
            return this;
        }
    }   

    /// <summary>
    /// One point of a parameter series; Selected and IsOutlier are plain flags with no logic in
    /// this type.
    /// </summary>
    public class DetailedParameterAndValues
    {
        public string HoleGlobalId { get; set; }
        public double OriginalLength { get; set; }
        public double OriginalValue { get; set; }
        public double Length { get; set; }
        public double Value { get; set; }
        public DateTime Time { get; set; }
        public bool Selected { get; set; }
        public bool IsOutlier { get; set; }
    }

    /// <summary>
    /// Holds the parameter list and the samples read from the compact section of a DRMWD record.
    /// </summary>
    public class CompactMWDdata
    {
        public MWDparams MWDparams { get; set; }
        public List<Sample> Samples { get; set; }
    }

    public class DRMWD
    {
        [JsonPropertyAttribute("@xmlns")]
        public string xmlns { get; set; }
        [JsonPropertyAttribute("@xmlns:IR")]
        public string xmlnsIR { get; set; }
        [JsonPropertyAttribute("@xmlns:xsi")]
        public string xmlnsxsi { get; set; }
        [JsonPropertyAttribute("@xsi:schemaLocation")]
        public string xsischemaLocation { get; set; }
        [JsonPropertyAttribute("@IRVersion")]
        public string IRVersion { get; set; }
        [JsonPropertyAttribute("@IRDownwCompat")]
        public string IRDownwCompat { get; set; }
        [JsonPropertyAttribute("@DRMWDDownwCompat")]
        public string DRMWDDownwCompat { get; set; }
        [JsonPropertyAttribute("@DRMWDVersion")]
        public string DRMWDVersion { get; set; }
        [JsonPropertyAttribute("IR:GenHead")]
        public IRGenHead IRGenHead { get; set; }
        [JsonPropertyAttribute("IR:ReportId")]
        public string IRReportId { get; set; }
        /// <summary>
        /// Non-nullable, so a missing tag leaves DateTime.MinValue rather than null.
        /// </summary>
        [JsonPropertyAttribute("IR:StartLogTime")]
        public DateTime IRStartLogTime { get; set; }
        [JsonPropertyAttribute("IR:EndLogTime")]
        public DateTime IREndLogTime { get; set; }
        [JsonPropertyAttribute("IR:PlanIdRef")]
        public string IRPlanIdRef { get; set; }
        [JsonPropertyAttribute("IR:PlanNameRef")]
        public string IRPlanNameRef { get; set; }
        public string MWDholeId { get; set; }
        public string QualityReportIdRef { get; set; }
        public string SampleDistance { get; set; }
        public CompactMWDdata CompactMWDdata { get; set; }
        [JsonPropertyAttribute("IR:GenTrailer")]
        public IRGenTrailer IRGenTrailer { get; set; }
        public string MWDHoleName { get; set; }
        public List<DetailedMWDdatum> DetailedMWDdata { get; set; }
    }

    public class MWDparams
    {
        public List<Parameter> Parameter { get; set; }
    }

    public class Parameter
    {
        [JsonPropertyAttribute("@Unit")]
        public string Unit { get; set; }
        [JsonPropertyAttribute("@Full")]
        public string Full { get; set; }
        /// <summary>
        /// Receives the element's inner text, since "#text" is the key Newtonsoft uses for it.
        /// </summary>
        [JsonPropertyAttribute("#text")]
        public string text { get; set; }
    }

    public class Sample
    {
        /// <summary>
        /// Parsed as a date, unlike DepthTag, which stays a string.
        /// </summary>
        [JsonPropertyAttribute("@TimeTag")]
        public DateTime TimeTag { get; set; }
        [JsonPropertyAttribute("@DepthTag")]
        public string DepthTag { get; set; }
        [JsonPropertyAttribute("#text")]
        public string text { get; set; }
    }

    public class AdditionalData
    {
        public string RotationTorque { get; set; }
    }

    public class DetailedMWDdatum
    {
        /// <summary>
        /// These properties carry no attributes, so they bind to keys named like the properties
        /// themselves.
        /// </summary>
        public DateTime TimeTag { get; set; }
        public string LengthTag { get; set; }
        public string PenetrRate { get; set; }
        public string RotSpeed { get; set; }
        public string FlushFlow { get; set; }
        public string FeedForce { get; set; }
        public DRMWDoption DRMWDoption { get; set; }
    }

    public class DRMWDoption
    {
        /// <summary>
        /// The "opt" prefix declaration on this element, read as an attribute.
        /// </summary>
        [JsonPropertyAttribute("@xmlns:opt")]
        public string xmlnsopt { get; set; }
        public AdditionalData AdditionalData { get; set; }
    }
}
