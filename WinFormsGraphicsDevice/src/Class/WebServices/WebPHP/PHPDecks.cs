using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    /// <summary>
    /// One charge/stemming pair of a hole, listed flat over the blast in PHPMainClass.decks.
    /// </summary>
    public class PHPDecks
    {
        public int Bid;
        public int BoId;
        public int BN;
        public int DP;
        public int Fi;
        public int Id;
        public double Ch;
        public double CB;
        public double CC;
        public float CL;
        public float St;
        public string CCo;
        public string DN;
        public string DC;

        /// <summary>
        /// The charge of this deck; its geometry is set when the hole is updated.
        /// </summary>
        public CylindricalCharge toCylindricalCharge()
        {
            return new CylindricalCharge()
            {
                Charge = Ch,
                ChargeBulk = CB,
                ChargeCartridge = CC,
                Color = generalFunctions.stringToColorXNA(CCo),
                Length = CL,
                IsFirstBorehole = Fi == 1
            };
        }

        /// <summary>
        /// The stemming above this deck's charge, with the catalogue detonator of that name (or
        /// none).
        /// </summary>
        public CylindricalVoid toCylindricalVoid()
        {
            return new CylindricalVoid()
            {
                Length = St,
                Detonator = Main.GetInstance().AllDetonators.FirstOrDefault(x => x.Name == DN)
            };
        }
    }
}
