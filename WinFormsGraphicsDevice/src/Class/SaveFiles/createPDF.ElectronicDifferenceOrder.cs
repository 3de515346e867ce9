/*
 * Orders boreholes into a greedy nearest-neighbour chain by X and Y position. The start is the
 * hole whose summed distance to all others is largest, and each later step appends the remaining
 * hole closest to the last one added.
 */
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using Microsoft.Xna.Framework;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class createPDF
    {
        private Borehole getFirstElectronicDifference(List<Borehole> list)
        {
            Borehole results = list.First();
            // Starting at -1 lets the first hole win even when every sum is zero, and the strict >
            // keeps the earliest hole on ties.
            double longestDistance = -1;
            for (int i = 0; i < list.Count; i++)
            {
                double actualDistance = 0;
                for (int j = 0; j < list.Count; j++)
                {
                    actualDistance += Vector2.Distance(new Vector2(list[i].Position.X, list[i].Position.Y), new Vector2(list[j].Position.X, list[j].Position.Y));
                }
                if (actualDistance > longestDistance)
                {
                    longestDistance = actualDistance;
                    results = list[i];
                }
            }
            return results;
        }

        private List<Borehole> orderToElectronicDifference(List<Borehole> full, List<Borehole> add)
        {
            var lastOnPassadas = add.Last();
            // OrderBy is stable, so equal distances go to the earliest hole in full.
            var bestTone = full.Select(x => new { x = x, distance = Vector2.Distance(new Vector2(x.Position.X, x.Position.Y), new Vector2(lastOnPassadas.Position.X, lastOnPassadas.Position.Y)) }).OrderBy(x => x.distance).First().x;
            add.Add(bestTone);
            // Removal is by reference, and the method recurses once per remaining hole.
            full = full.Where(x => x != bestTone).ToList();

            if (full.Count == 0)
            {
                return add;
            }

            return orderToElectronicDifference(full, add);
        }
    }
}
