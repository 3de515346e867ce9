namespace WinFormsGraphicsDevice.Class.Database
{
    /// <summary>
    /// One row of the Configurations table (id, configName, stringValue, floatValue, intValue),
    /// read by DatabaseExtraction.getAllConfigurations. getAllJson reuses it for the json table,
    /// with the name in configName and the JSON text in stringValue.
    /// </summary>
    public class DatabaseDefaultConfiguration
    {
        public int id { get; set; }
        public string configName { get; set; }
        public string stringValue { get; set; }
        public double floatValue { get; set; }
        public int intValue { get; set; }
    }
}
