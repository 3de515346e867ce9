/*
 * Public fields only, with no logic. Most design quantities pair with a field of the same name
 * ending in _Real, but Number, Burden, Spacing and Density have no such partner.
 */
using System;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    /// <summary>
    /// One hole of a blast report from the server: the design values and, where the hole was
    /// changed in the field, the _Real values measured.
    /// </summary>
    public class PHPBoreholeReport
    {
        public double Number;
        public double Angle;
        public double Angle_Real;
        public double Azimuth;
        public double Azimuth_Real;
        public double Booster;
        public double Booster_Real;
        public double Burden;
        public double Charge_Bulk;
        public double Charge_Bulk_Real;
        public double Charge_Cartridge;
        public double Charge_Cartridge_Real;
        public double Density;
        public double Diameter;
        public double Diameter_Real;
        public double Length;
        public double Length_Real;
        public double PowderFactor;
        public double PowderFactor_Real;
        public double Spacing;
        public double Stemming;
        public double Stemming_Real;
        public double Subdrilling;
        public double Subdrilling_Real;
        public double Total_Charge;
        public double Total_Charge_Real;
        public double UTM_X;
        public double UTM_X_Real;
        public double UTM_Y;
        public double UTM_Y_Real;
        public double waterColumn;
        public double waterColumn_Real;
        /// <summary>
        /// changed, redrilled, eliminated and waterPresence are integers rather than bools.
        /// </summary>
        public int changed;
        public int redrilled;
        public int eliminated;
        public int waterPresence;
        /// <summary>
        /// Nullable, so an absent value stays null instead of becoming zero.
        /// </summary>
        public double? final_length;
        public double? number_detonators;
        public double? number_primes;
        public double? temperature;
        public string Comment;
        public string Label1;
        public string Label2;
        public string dateUpdate;
        public string truck_number;
        public string userLogin;
        public string userName;
        public string Charge_Description;
    }
}
