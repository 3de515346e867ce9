/*
 * Plain property holders for each section that Wave parses: each class name equals a section
 * header after getName, and each property name equals a key after getName. Because the reflection
 * code sets only string and double properties, every property here is one of those two types.
 */
using System;


namespace WinFormsGraphicsDevice.Melbemex
{
    /// <summary>
    /// Filled by the "#Master Header" section; a key such as "File Version" maps to File_Version.
    /// </summary>
    public class Master_Header
    {
        public string System_Identifier { get; set; }
        public double File_Type { get; set; }
        public double File_Version { get; set; }
        public double Number_of_Rows_to_Data { get; set; }

    }
    /// <summary>
    /// Filled by "#Net information"; "(Major.Minor.Patch)" becomes "__Major_Minor_Patch_" because
    /// '(', '.' and ')' each turn into '_'.
    /// </summary>
    public class Net_information
    {
            public double Master_Unit_Serial_Number { get; set; }
            public string Master_Unit_Software_Revision__Major_Minor_Patch_ { get; set; }
            public string Master_Customer_String { get; set; }
            public double Voltage__V_ { get; set; }
            public double Temperature__deg_C_ { get; set; }
            public double Vacant_1 { get; set; }
            public double Vacant_2 { get; set; }
            public double Net_Number { get; set; }
            public double Registration_Number { get; set; }
            public double Node_Number { get; set; }
            public double File_Sequence_Number { get; set; }


    }
    /// <summary>
    /// Date keys here are typed double, so their text goes through DotComaSelection rather than
    /// being stored as strings.
    /// </summary>
    public class Node_information
    {
        public string Node_Type { get; set; }
        public double Node_Serial_Number { get; set; }
        public string Node_Customer_String { get; set; }
        public double Manufacturing_Date__YYYY_MM_DD_ { get; set; }
        public double Hardware_Revision__Major_Minor_ { get; set; }
        public double Hardware_Revision_Date__YYYY_MM_DD_ { get; set; }
        public string Software_Revision__Major_Minor_Patch_ { get; set; }
        public double Latest_Calibration_Date__YYYY_MM_DD_ { get; set; }


    }
    /// <summary>
    /// Filled by "#Sensor information"; Sensor_Type_Code is a double and Sensor_Type is a string.
    /// </summary>
    public class Sensor_information
    {
        public double Sensor_Type_Code { get; set; }
        public string Sensor_Type { get; set; }
        public double Reference_Frequency__Hz_ { get; set; }
        public double Resonance_Frequency__Hz_ { get; set; }
        public double Damping { get; set; }
        public double Void_Compensation_Value_3 { get; set; }
        public double Void_Compensation_Value_4 { get; set; }

    }
    /// <summary>
    /// A key such as "Trig. Point Value" becomes Trig__Point_Value, since the '.' and the following
    /// space each become '_'.
    /// </summary>
    public class Algorithm_information
    {
        public double Standard_Code { get; set; }
        public string Algorithm_Entity { get; set; }
        public string Algorithm_Unit { get; set; }
        public double Threshold_Level { get; set; }
        public double Trig__Point_Value { get; set; }
        public string Post_Trig__Max__Value { get; set; }
    }
    /// <summary>
    /// The names here contain no '_', so the matching keys must have no spaces either.
    /// </summary>
    public class Conversion_header
    {
        public string Converter { get; set; }
        public string ConverterVersion { get; set; }
        public double ConverterStandard { get; set; }
        public string ConverterStandard1 { get; set; }
        public string ConverterStandard2 { get; set; }
    }
    /// <summary>
    /// The largest section; values for string properties are stored exactly as written, after
    /// trimming where readString is used.
    /// </summary>
    public class Data
    {
        public string Data_Entity { get; set; }
        public string Data_Unit { get; set; }
        public double Upper_Data_Range { get; set; }
        public double Lower_Data_Range { get; set; }
        public double Number_of_Digits_in_Data_Presentation { get; set; }
        public double Resolution_in_Data_Presentation { get; set; }
        public double Bitfield { get; set; }
        public string Max__Data_Value { get; set; }
        public double Upper_Frequency_Range { get; set; }
        public double Lower_Frequency_Range { get; set; }
        public string Time_Code { get; set; }
        public string Time_Zone { get; set; }
        public string DateTime { get; set; }
        public double Sampling_Frequency { get; set; }
        public double UsedDownsampling_Factor { get; set; }
        public double Trig__Alignment { get; set; }
        public double Used_Data_Format_Code { get; set; }
        public string Used_Data_Format { get; set; }
        public double Data_Format_Code { get; set; }
        public string Data_Format { get; set; }
        public double Used_Gain__mms__data_code_ { get; set; }
        public double Used_Offset__mms_ { get; set; }
        public double Number_of_Input_Test_Transient_Samples { get; set; }
        public double Number_of_Pre_Trig__Samples { get; set; }
        public double Number_of_Transient_Samples { get; set; }

    }
    /// <summary>
    /// One tab-separated row of the "Data Transient" section: v1 is the first field and v2 the
    /// second.
    /// </summary>
    public class Data_Transient
    {
        public double v1 { get; set; }
        public double v2 { get; set; }
    }
}
