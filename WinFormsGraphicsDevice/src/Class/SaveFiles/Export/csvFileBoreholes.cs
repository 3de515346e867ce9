/*
 * A plain data holder with only string auto-properties and no methods, so nothing here parses,
 * checks or converts a value. Any property left unset stays null, and whatever code fills an
 * instance owns the number formatting of every column.
 */
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;

namespace WinFormsGraphicsDevice.Class.SaveFiles.Export
{
    /// <summary>
    /// One CSV row per borehole; every value is kept as preformatted text.
    /// </summary>
    public class csvFileBoreholes
    {
        /// <summary>
        /// Number is text, so ordering rows by it compares characters: "10" comes before "9" unless
        /// the caller parses it first.
        /// </summary>
        public string Number { get; set; }
        public string Label { get; set; }
        public string Comment { get; set; }
        public string X { get; set; }
        public string Y { get; set; }
        public string Z { get; set; }
        /// <summary>
        /// The toe coordinates are separate columns, and nothing here keeps them consistent with
        /// Length, Angle or Azimuth.
        /// </summary>
        public string X_Toe { get; set; }
        public string Y_Toe { get; set; }
        public string Z_Toe { get; set; }
        public string Diameter { get; set; }
        public string Length { get; set; }
        public string Subdrilling { get; set; }
        public string Stemming { get; set; }
        public string Burden { get; set; }
        public string Spacing { get; set; }
        public string Angle { get; set; }
        public string Azimuth { get; set; }
        public string WaterLevel { get; set; }
        public string DetonatingTime { get; set; }
        public string GlobalId { get; set; }

        public string DesignCharge { get; set; }

        public string InputedCharge { get; set; }
        public string Row_Number { get; set; }

        /// <summary>
        /// Detonators and Boosters each take one text value per row, so several items must already
        /// be joined into that single string.
        /// </summary>
        public string Detonators { get; set; }
        public string Boosters { get; set; }

        /// <summary>
        /// Text column, set by the export code.
        /// </summary>
        public string PathLetter {get;set;}
    }
}
