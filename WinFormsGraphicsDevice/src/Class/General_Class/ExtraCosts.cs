/*
 * One extra cost entry whose Total is always computed as Qty times Price, and getCopy returns a
 * new instance carrying the same stored values.
 */
using Newtonsoft.Json;
using System;

namespace WinFormsGraphicsDevice.Class.General_Class
{
    [Serializable]
    public class ExtraCosts
    {
        public int Id { get; set; }
        public string Description { get; set; }
        public double Price { get; set; }
        public int Qty { get; set; }
        public double Total { get { return Qty * Price; } }
        public bool Use { get; set; }

        /// <summary>
        /// Total is not copied but recomputed in the copy from the copied Qty and Price.
        /// </summary>
        public ExtraCosts getCopy() { return new ExtraCosts() { Description = Description, Id = Id, Price = Price, Qty = Qty, Use = Use }; }

    }
}
