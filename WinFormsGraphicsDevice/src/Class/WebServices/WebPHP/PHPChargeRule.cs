using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    /// <summary>
    /// A charge rule used by the blast's holes.
    /// </summary>
    public class PHPChargeRule
    {
        public int BlastPlanId;
        public int Code;
        public int DeckPosition;
        public int ExplosiveId;
        public int Id;
        public int Metric;
        public string ExplosiveName;
        public string Name;
        public string accessories;
        public double Qty;

        /// <summary>
        /// The charge rule this row describes; its explosive is taken from the catalogue by name
        /// (First throws when the catalogue lacks it).
        /// </summary>
        public ChargeRule toChargeRule()
        {
            return new ChargeRule()
            {
                Code = Code,
                DeckNumber = DeckPosition,
                Explosive = Main.GetInstance().AllExplosives.First(x => x.ExplosiveName == ExplosiveName),
                Metric = Metric == 1,
                RuleName = Name,
                Qty = Qty,
                GalrevelAccessories = string.IsNullOrEmpty(accessories) ? null : Newtonsoft.Json.JsonConvert.DeserializeObject<GalrevelAccessories.GalrevelAccessories>(accessories)
            };
        }
    }
}
