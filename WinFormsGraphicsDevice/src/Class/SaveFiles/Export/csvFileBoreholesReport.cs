/*
 * A data holder of string auto-properties with no methods. Most designed values sit next to a
 * _Real column, but nothing in the class computes one from the other or checks that both are set.
 * Any unset column is null.
 */
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;


namespace WinFormsGraphicsDevice.Class.SaveFiles.Export
{
    /// <summary>
    /// One CSV row per borehole report, pairing each designed value with its _Real counterpart.
    /// </summary>
    public class csvFileBoreholesReport
    {
        /// <summary>
        /// Units are carried by the suffixes: _m metres, _mm millimetres, _deg degrees, _kg
        /// kilograms, _un units.
        /// </summary>
        public string Number { get; set; }
        /// <summary>
        /// Label1 and Label2 are independent strings, and neither is derived from Number.
        /// </summary>
        public string Label1 { get; set; }
        public string Label2 { get; set; }
        public string UserName { get; set; }
        public string UserLogin { get; set; }
        /// <summary>
        /// UTM_X and UTM_X_Real are stored separately, so any difference between them must be
        /// computed by the caller after parsing both.
        /// </summary>
        public string UTM_X { get; set; }
        public string UTM_X_Real { get; set; }
        public string UTM_Y { get; set; }
        public string UTM_Y_Real { get; set; }
        public string Length_m { get; set; }
        public string Length_Real_m { get; set; }
        public string Stemming_m { get; set; }
        public string Stemming_Real_m { get; set; }
        public string Diameter_mm { get; set; }
        public string Diameter_Real_mm { get; set; }
        public string Subdrilling_m { get; set; }
        public string Subdrilling_Real_m { get; set; }
        public string Angle_deg { get; set; }
        public string Angle_Real_deg { get; set; }
        public string Azimuth_deg { get; set; }
        public string Azimuth_Real_deg { get; set; }

        /// <summary>
        /// The total is not tied to bulk plus cartridge here: with bulk "40" and cartridge "5",
        /// Total_Charge_kg holds whatever text was assigned, not necessarily "45".
        /// </summary>
        public string Total_Charge_kg { get; set; }
        public string Total_Charge_Real_kg { get; set; }
        public string Charge_Bulk_kg { get; set; }
        public string Charge_Bulk_Real_kg { get; set; }
        public string Charge_Cartridge_kg { get; set; }
        public string Charge_Cartridge_Real_kg { get; set; }
        public string Booster_un { get; set; }
        public string Booster_Real_un { get; set; }

        public string Charge_Description { get; set; }
        /// <summary>
        /// waterPresence has no _Real partner, unlike waterColumn_m.
        /// </summary>
        public string waterPresence { get; set; }
        public string waterColumn_m { get; set; }
        public string waterColumn_Real_m { get; set; }
        /// <summary>
        /// eliminated, changed and dateUpdate are stored as strings like every other column; the
        /// export sets their formatting.
        /// </summary>
        public string eliminated { get; set; }
        public string changed { get; set; }
        public string dateUpdate { get; set; }
        public string Burden_m { get; set; }
        public string Spacing_m { get; set; }
        /// <summary>
        /// Powder_Factor and density carry no unit suffix, unlike the neighbouring columns.
        /// </summary>
        public string Powder_Factor { get; set; }
        public string Powder_Factor_Real { get; set; }
        public string Redrill { get; set; }
        public string Comment { get; set; }
        public string final_length_m { get; set; }
        public string truck_number { get; set; }
        /// <summary>
        /// The _qty columns are text too, so a count of 3 is stored as "3" and adding counts
        /// requires parsing them first.
        /// </summary>
        public string number_primes_qty { get; set; }
        public string number_detonators_qty { get; set; }
        public string temperature_deg { get; set; }
        public string density { get; set; }
    }
}
