/*
 * Holds per-structure parameters and uses them to compute a vibration value for a Structure. getV
 * either derives the value from acceleration and frequency, or measures the structure's planar
 * distance to the terrain's blast center. In the distance case it interpolates linearly in the
 * table row selected by V1 and scales the result by Fk. Any failure inside getV, including a V1
 * outside 1 to 4 or a structure without Main, yields 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WinFormsGraphicsDevice.Class.Elements_Class
{
    [Serializable]
    public class PPVFinlandCalculator
    {
        /// <summary>
        /// Defaults: Fk 1, V1 2 (second table row), Ace 20, Freq 20, and the distance-table mode.
        /// </summary>
        private double fk = 1;
        private int v1 = 2;
        private double ace = 20;
        private double freq = 20;
        private bool useValueBasedG = false;

        /// <summary>
        /// The doubles are compared with a 0.001 tolerance; V1 is an int, so any difference in it
        /// counts. A null argument throws inside the try and returns false, so two nulls are also
        /// reported as unequal.
        /// </summary>
        public static bool isEquals(PPVFinlandCalculator p1, PPVFinlandCalculator p2)
        {
            try
            {
                if (Math.Abs(p1.fk - p2.fk) > 0.001 || Math.Abs(p1.v1 - p2.v1) > 0.001 || Math.Abs(p1.ace - p2.ace) > 0.001 || Math.Abs(p1.freq - p2.freq) > 0.001 || p1.useValueBasedG != p2.useValueBasedG)
                {
                   return false;
                }

                return true;
            }
            catch
            {
            }

            return false;
        }

        public double Fk
        {
            get
            {
                return fk;
            }
            set
            {
                fk = value;
            }
        }
        public int V1
        {
            get
            {
                return v1;
            }
            set
            {
                v1 = value;
            }
        }
        public double Ace
        {
            get
            {
                return ace;
            }
            set
            {
                ace = value;
            }
        }
        public double Freq
        {
            get
            {
                return freq;
            }
            set
            {
                freq = value;
            }
        }
        public bool UseValueBasedG
        {
            get
            {
                return useValueBasedG;
            }
            set
            {
                useValueBasedG = value;
            }
        }
        public static double getV(Structure structure)
        {
            try
            {
                // This mode ignores both distance and Fk: v = Ace / (2π·Freq), raised to at least
                // 1. With the defaults, 20 / (2π·20) ≈ 0.159, so 1 is returned.
                if (structure.PpvFinlandCalculator.useValueBasedG)
                {
                    double v = structure.PpvFinlandCalculator.ace / (2 * Math.PI * structure.PpvFinlandCalculator.freq);
                    return v < 1 ? 1 : v;
                }
                // Distance uses X and Y only, measured against the first two components of
                // CenterOfBlast, and is reached through the structure's Main.
                Microsoft.Xna.Framework.Vector2 otherV = new Microsoft.Xna.Framework.Vector2((float)structure.X, (float)structure.Y);
                Microsoft.Xna.Framework.Vector2 otherCenter = new Microsoft.Xna.Framework.Vector2((float)structure.Main.getTerrain().CenterOfBlast[0], (float)structure.Main.getTerrain().CenterOfBlast[1]);
                float d = Microsoft.Xna.Framework.Vector2.Distance(otherV, otherCenter);
                List<double> velocidade = new List<double>();

                // Rows for V1 1 to 4 match the distance list below index by index. Any other V1
                // leaves the list empty, so each later access throws and the method returns 0.
                switch(structure.PpvFinlandCalculator.v1)//VALORES DA TABELA DE DANOS
                {
                    case 1:
                        velocidade.AddRange(new List<double>() { 9.0, 9.0, 9.0, 8.0, 7.0, 6.0, 5.0, 4.0, 3.0, 3.0, 3.0});
                        break;
                    case 2:
                        velocidade.AddRange(new List<double>() { 18.0, 18.0, 18.0, 15.0, 14.0, 12.0, 10.0, 9.0, 7.0, 6.0, 5.0 });
                        break;
                    case 3:
                        velocidade.AddRange(new List<double>() { 35.0, 35.0, 35.0, 28.0, 25.0, 21.0, 17.0, 14.0, 11.0, 9.0, 7.0 });
                        break;
                    case 4:
                        velocidade.AddRange(new List<double>() { 140.0, 85.0, 70.0, 55.0, 45.0, 38.0, 28.0, 22.0, 15.0, 12.0, 9.0 });
                        break;
                }

                List<double> distanciaCurta = new List<double>() { 1.0, 5.0, 10.0, 20.0, 30.0, 50.0, 100.0, 200.0, 500.0, 1000.0, 2000.0};
                
                // Outside the range of 1 to 2000, the end value of the row is returned with the
                // fk factor. Distances of exactly 1 or 2000 fall through to the interpolation,
                // which also applies fk.
                if(d < 1)
                {
                    return velocidade.First() * structure.PpvFinlandCalculator.fk;
                }
                if(d > 2000)
                {
                    return velocidade.Last() * structure.PpvFinlandCalculator.fk;
                }
                // Interpolates on the first bracket that contains d; a boundary distance such as
                // 10 matches the earlier bracket, and both brackets give the same value there.
                // Example: V1 2, Fk 1.2, d 15 lies between 10 and 20, so 18 + (5/10)·(15 − 18) =
                // 16.5, and 16.5 × 1.2 = 19.8.
                for(int i = 0; i < distanciaCurta.Count-1; i++)
                {
                    if(d >= distanciaCurta[i] && d <= distanciaCurta[i + 1])
                    {
                        double v1 = (((d - distanciaCurta[i]) / (distanciaCurta[i + 1] - distanciaCurta[i])) * (velocidade[i + 1] - velocidade[i])) + velocidade[i];
                        return v1 * structure.PpvFinlandCalculator.fk;
                    }
                }
            }
            catch
            {
            }

            // Reached through the catch, or when d is NaN so that no bracket comparison succeeds.
            return 0;
        }
        /// <summary>
        /// Copies field by field; every field is a value type, so the copy shares no state with
        /// this instance.
        /// </summary>
        public PPVFinlandCalculator getCopy()
        {
            return new PPVFinlandCalculator()
            {
                ace = ace,
                fk = fk,
                freq = freq,
                useValueBasedG = useValueBasedG,
                v1 = v1
            };
        }
    }
}
