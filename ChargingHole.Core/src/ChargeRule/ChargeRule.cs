using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using ChargingHole.Core.Explosives;

namespace ChargingHole.Core.ChargeRule
{
    /// <summary>
    /// A named list of products loaded from the toe of the hole upwards, in list order.
    /// </summary>
    public class ChargeRule
    {
        private string name;
        public string Name { get => name; set => name = value; }

        private List<ChargeRuleRow> chargeRuleList = new List<ChargeRuleRow>();
        public List<ChargeRuleRow> ChargeRuleList { get => chargeRuleList; set => chargeRuleList = value; }

        /// <summary>
        /// Places the rule's rows in the charge column of the borehole (hole length minus stemming),
        /// from the toe up. The borehole gives Driller.Diameter (m), Stemming (m), PositionCollar
        /// and PositionToe (anything with X, Y and Z). The row marked UsedForFit takes whatever
        /// length the other rows leave; a row that would pass the top of the column is cut there.
        /// Returns an object whose data holds one row per rule row, in order, each with product,
        /// quantity (in the row's own unit) and measurement_unit. Booster quantities are counts of
        /// boosters whatever unit the row names.
        /// </summary>
        public static dynamic CalculateDistribution(dynamic borehole, ChargeRule rule)
        {
            if (rule.ChargeRuleList == null || rule.ChargeRuleList.Count == 0)
            {
                throw new Exception(Resource.chargeRuleListCantBeVoid);
            }

            if (rule.ChargeRuleList.Count(row => row.UsedForFit) > 1)
            {
                throw new Exception(Resource.onlyOneProductCanBeUsedForFit);
            }

            object driller = GetMember(borehole, "Driller");
            if (driller == null)
            {
                throw new Exception(Resource.wasntFoundDrillerInformation);
            }

            object diameterValue = GetMember(driller, "Diameter");
            if (diameterValue == null)
            {
                throw new Exception(Resource.wasntFoundDiameterInformation);
            }

            if (!(diameterValue is double || diameterValue is float || diameterValue is int || diameterValue is decimal))
            {
                throw new Exception(Resource.diameterMustToBeDoubleOrInt);
            }

            double diameter = Convert.ToDouble(diameterValue);
            if (diameter == 0)
            {
                throw new Exception(Resource.diameterCantBeEqualsZero);
            }

            object stemmingValue = GetMember(borehole, "Stemming");
            if (stemmingValue == null)
            {
                throw new Exception(Resource.stemmingWasntFound);
            }

            object collar = GetMember(borehole, "PositionCollar");
            object toe = GetMember(borehole, "PositionToe");
            if (collar == null || toe == null)
            {
                throw new Exception(Resource.collarOrAndToePositionWasntFound);
            }

            double holeLength = Math.Sqrt(
                Math.Pow(Coordinate(collar, "X") - Coordinate(toe, "X"), 2) +
                Math.Pow(Coordinate(collar, "Y") - Coordinate(toe, "Y"), 2) +
                Math.Pow(Coordinate(collar, "Z") - Coordinate(toe, "Z"), 2));
            if (holeLength == 0)
            {
                throw new Exception(Resource.collarAndToePositionCantBeTheSame);
            }

            double stemming = Convert.ToDouble(stemmingValue);
            if (stemming > holeLength)
            {
                throw new Exception(Resource.stemmingCantBeHigherThanHoleLength);
            }

            double column = holeLength - stemming;
            double section = Math.PI * Math.Pow(diameter / 2, 2);

            List<double> lengths = rule.ChargeRuleList.Select(row => row.UsedForFit ? 0 : GetLength(row, column, section)).ToList();
            int fitIndex = rule.ChargeRuleList.FindIndex(row => row.UsedForFit);
            if (fitIndex >= 0)
            {
                CheckRow(rule.ChargeRuleList[fitIndex]);
                lengths[fitIndex] = Math.Max(0, column - lengths.Sum());
            }

            List<dynamic> data = new List<dynamic>();
            double position = 0;
            for (int i = 0; i < rule.ChargeRuleList.Count; i++)
            {
                ChargeRuleRow row = rule.ChargeRuleList[i];
                double length = Math.Min(lengths[i], column - position);
                position += length;

                dynamic output = new ExpandoObject();
                output.product = row.Product;
                output.quantity = i == fitIndex || length < lengths[i] ? GetQuantity(row, length, column, section) : row.Quantity;
                output.measurement_unit = row.Unit;
                data.Add(output);
            }

            dynamic result = new ExpandoObject();
            result.data = data;
            return result;
        }

        private static void CheckRow(ChargeRuleRow row)
        {
            if (!(row.Product is Explosive || row.Product is ChargingHole.Core.Deck.Deck))
            {
                throw new Exception(Resource.productMustBeAnExplosiveOrADeck);
            }

            if (row.Product is Cartridge && row.Unit == ChargeRuleRow.Measurement_unit.m)
            {
                throw new Exception(Resource.chargeRuleForCartridgeCantBeMeasuredInMeters);
            }
        }

        /// <summary>
        /// Length in metres that the row takes in the column.
        /// </summary>
        private static double GetLength(ChargeRuleRow row, double column, double section)
        {
            CheckRow(row);

            if (row.Product is Booster booster)
            {
                return row.Quantity * booster.Length;
            }

            switch (row.Unit)
            {
                case ChargeRuleRow.Measurement_unit.m:
                    return row.Quantity;
                case ChargeRuleRow.Measurement_unit.cm:
                    return row.Quantity / 100;
                case ChargeRuleRow.Measurement_unit.percentage:
                    if (row.Quantity < 0 || row.Quantity > 1)
                    {
                        throw new Exception(Resource.percentageMustToBeAValueBetweenZeroAndOne);
                    }
                    return row.Quantity * column;
                default:
                    return row.Quantity / KilosPerMetre(row, section);
            }
        }

        /// <summary>
        /// Quantity, in the row's unit, of a given length of the row's product.
        /// </summary>
        private static double GetQuantity(ChargeRuleRow row, double length, double column, double section)
        {
            if (row.Product is Booster booster)
            {
                return Math.Floor(length / booster.Length + 1e-9);
            }

            switch (row.Unit)
            {
                case ChargeRuleRow.Measurement_unit.m:
                    return length;
                case ChargeRuleRow.Measurement_unit.cm:
                    return length * 100;
                case ChargeRuleRow.Measurement_unit.percentage:
                    return length / column;
                default:
                    return length * KilosPerMetre(row, section);
            }
        }

        /// <summary>
        /// Bulk fills the hole's section at its density (g/cm³); a cartridge column weighs one
        /// cartridge's weight (kg) per cartridge length.
        /// </summary>
        private static double KilosPerMetre(ChargeRuleRow row, double section)
        {
            if (row.Product is Bulk bulk)
            {
                return bulk.Density * 1000 * section;
            }

            if (row.Product is Cartridge cartridge)
            {
                return cartridge.Weight / cartridge.Length;
            }

            throw new ArgumentException("A deck has no weight: measure it in cm, m or percentage.");
        }

        private static double Coordinate(object position, string name)
        {
            return Convert.ToDouble(GetMember(position, name));
        }

        /// <summary>
        /// Reads a member of an ExpandoObject, or a public property or field of any other object.
        /// Null when there is no such member.
        /// </summary>
        private static object GetMember(object owner, string name)
        {
            if (owner is IDictionary<string, object> members)
            {
                return members.TryGetValue(name, out object value) ? value : null;
            }

            var property = owner.GetType().GetProperty(name);
            if (property != null)
            {
                return property.GetValue(owner);
            }

            return owner.GetType().GetField(name)?.GetValue(owner);
        }
    }
}
