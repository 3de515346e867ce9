using System.Drawing;
using ChargingHole.Core.Products;

namespace ChargingHole.Core.ChargeRule
{
    /// <summary>
    /// One product of a charge rule with its quantity and the unit the quantity is measured in.
    /// </summary>
    public class ChargeRuleRow
    {
        /// <summary>
        /// percentage is a fraction of the charge column, from 0 to 1.
        /// </summary>
        public enum Measurement_unit
        {
            kg,
            cm,
            m,
            percentage
        }

        private Product product;
        public Product Product { get => product; set => product = value; }

        private double quantity;
        public double Quantity { get => quantity; set => quantity = value; }

        private Measurement_unit unit;
        public Measurement_unit Unit { get => unit; set => unit = value; }

        private Color color;
        public Color Color { get => color; set => color = value; }

        /// <summary>
        /// The row whose quantity is recalculated to fill what the other rows leave of the column.
        /// </summary>
        private bool usedForFit;
        public bool UsedForFit { get => usedForFit; set => usedForFit = value; }

        public ChargeRuleRow(Product product, double quantity, Measurement_unit unit, Color color)
        {
            Product = product;
            Quantity = quantity;
            Unit = unit;
            Color = color;
        }
    }
}
