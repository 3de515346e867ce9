/*
 * Holds the inputs of one dynamic pressure case: three lengths with defaults plus drilling,
 * explosive and rock objects. It also finds a matching case in a list by scanning it in order.
 */
using System;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.DynamicPressure
{
    public class DynamicPressure
    {
        public string Name { get; set; } = "";
        public double HoleLenght { get; set; } = 10;
        public double ExplosiveLenght { get; set; } = 1;
        public double Distance { get; set; } = 10;
        public TerrainClass.Drilling Driller { get; set; }
        public Elements_Class.Explosives Explosive { get; set; }
        public TerrainClass.RockProperties Lithology { get; set; }

        /// <summary>
        /// Returns the index of the first entry that matches on every field. Name must match
        /// exactly, each of the three lengths must differ by less than 0.001 (so HoleLenght 10.0004
        /// matches 10), and the three objects must pass their areEquals checks. Returns -1 when
        /// nothing matches or the list is empty.
        /// </summary>
        public static int CompareWithList(DynamicPressure dp, List<DynamicPressure> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Name == dp.Name
                    && Math.Abs(list[i].HoleLenght - dp.HoleLenght) < 1e-3
                    && Math.Abs(list[i].ExplosiveLenght - dp.ExplosiveLenght) < 1e-3
                    && Math.Abs(list[i].Distance - dp.Distance) < 1e-3
                    && TerrainClass.Drilling.areEquals(list[i].Driller, dp.Driller)
                    && Elements_Class.Explosives.areEquals(list[i].Explosive, dp.Explosive)
                    && TerrainClass.RockProperties.areEquals(list[i].Lithology, dp.Lithology))
                    return i;
            }
            return -1;
        }
    }
}
