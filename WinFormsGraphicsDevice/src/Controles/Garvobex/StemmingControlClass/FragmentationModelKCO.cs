/*
 * Predicts the fragment size that a given percentage of blasted rock passes, for one explosive and
 * stemming length, from bench, hole and rock values stored through chained Set methods.
 * GetGranulometry sends the work through KCOUtils helpers and writes intermediate values to the
 * console. GetGranulometry3 chains the class's own formulas for uniformity, mean size and
 * distribution instead. Static helpers give Swebrec passing fractions, shape parameters and a
 * console table of passing per sieve size. Passing is held as a percentage: GetGranulometry3
 * divides it by 100 before use, while GetGranulometry hands it on as stored.
 */
using System;
using System.Collections.Generic;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Utilities;

namespace WinFormsGraphicsDevice.Controles.Garvobex.StemmingControlClass
{
    public class FragmentationModelKCO : FramentationModel
    {
        double benchHeight;
        double rockFactor;
        double drillingError;
        double burden;
        double spacing;
        double subdrilling;
        double drillingDiameter;
        double numberOfHoles;
        double granulometry;
        double passing;
        double lowerLimit;
        double upperLimit;

        public double BenchHeight { get => benchHeight; set => benchHeight = value; }
        public double Burden { get => burden; set => burden = value; }
        public double DrillingDiameter { get => drillingDiameter; set => drillingDiameter = value; }
        public double DrillingError { get => drillingError; set => drillingError = value; }
        public double Granulometry { get => granulometry; set => granulometry = value; }
        public double LowerLimit { get => lowerLimit; set => lowerLimit = value; }
        public double NumberOfHoles { get => numberOfHoles; set => numberOfHoles = value; }
        public double Passing { get => passing; set => passing = value; }
        public double RockFactor { get => rockFactor; set => rockFactor = value; }
        public double Spacing { get => spacing; set => spacing = value; }
        public double Subdrilling { get => subdrilling; set => subdrilling = value; }
        public double UpperLimit { get => upperLimit; set => upperLimit = value; }

        public double GetGranulometry(Explosives e, double Stemming)
        {
            double xMean;
            double rws = e.Rws; // Relative Weight Strength

            // Stemming at or above the full hole length (bench plus subdrilling) is cut to 99% of
            // it so the charged length stays positive; e.g. bench 10, subdrilling 1 and stemming
            // 12 become stemming 10.89, leaving 0.11 charged.
            if (Stemming >= BenchHeight + Subdrilling)
            {
                Stemming = 0.99 * (BenchHeight + Subdrilling);
            }

            // Uses the clamped stemming, so charge and the uniformity index below see the same
            // charged length.
            double charge = KCOUtils.GetKgPerHole(e, Stemming, DrillingDiameter, BenchHeight, Subdrilling);

            // xMean holds the powder factor, and it is this value that goes to
            // CalculateAverageFragmentSize as its second argument.
            xMean = KCOUtils.GetPowderFactor(KCOUtils.GetVolumeBlastedPerHole(Burden, Spacing, BenchHeight,
                                                                              subdrilling, true), charge);

            // Depends only on burden and spacing, not on the explosive or stemming.
            double xmax = KCOUtils.CalculateXMax(burden, spacing);

            Console.WriteLine($"Calculated X_max = {xmax:F2} mm");

            double x50 = KCOUtils.CalculateAverageFragmentSize(RockFactor, xMean, charge, rws);

            Console.WriteLine($"Calculated X_50 = {x50:F2} cm");

            // The fifth argument is the charged length: bench plus subdrilling minus the clamped
            // stemming.
            double b = KCOUtils.CalculateUniformityIndex(Burden, DrillingDiameter, Spacing, DrillingError,
                                                      BenchHeight + Subdrilling - Stemming, BenchHeight, false);

            // Only written to the console; the percent-passing call below takes the uniformity
            // index b.
            double undulation = KCOUtils.CalculateUndulationFactor(xmax, x50, b);

            Console.WriteLine($"Calculated Shape Parameter (b) = {undulation:F4}");


            // Passing goes in as stored, not divided by 100 as in GetGranulometry3.
            double value = KCOUtils.CalculateFragmentSizeByPercent(xmax, b, x50, Passing);

            KCOUtils.CalculateFragmentSizeByPercent(xmax, b, x50, 80);
            KCOUtils.CalculateFragmentSizeByPercent(xmax, b, x50, 50);
            KCOUtils.CalculateFragmentSizeByPercent(xmax, b, x50, 20);

            return value;
        }

        /// <summary>
        /// Steps: n from the hole geometry, b = n / 1.3, the mean size, then xmax and the corrected
        /// size. Raising 1 to any power gives 1, so xmax and X50corrigido both equal x50kuz, and
        /// the last call takes n as its exponent; e.g. Passing 80 and n 2 return 2·x50kuz.
        /// </summary>
        public double GetGranulometry3(Explosives e, double Stemming)
        {
            double n = CalculateN(Stemming);
            double b = CalculateShapeParameterFromN(n);
            double x50kuz = CalculateX50(e, Stemming);
            double xmax = CalculateXMax(x50kuz, b);
            double X50corrigido = CalculateX50KCO(x50kuz, xmax, b);

            return rramler_kco(Passing/100, X50corrigido, n);
        }

        /// <summary>
        /// Each setter stores one value and returns this as FramentationModel, so calls can be
        /// chained before a Get method.
        /// </summary>
        public FramentationModel SetBenchHeight(double BenchHeight)
        {
            this.BenchHeight = BenchHeight;
            return this;
        }

        public FramentationModel SetBurden(double Burden)
        {
            this.Burden = Burden;
            return this;
        }

        public FramentationModel SetDrillingDiameter(double DrillingDiameter)
        {
            this.DrillingDiameter = DrillingDiameter;
            return this;
        }

        public FramentationModel SetDrillingError(double DrillingError)
        {
            this.DrillingError = DrillingError;
            return this;
        }

        public FramentationModel SetGranulometry(double Granulometry)
        {
            this.Granulometry = Granulometry;
            return this;
        }

        public FramentationModel SetLowerLimit(double LowerLimit)
        {
            this.LowerLimit = LowerLimit;
            return this;
        }

        public FramentationModel SetNumberOfHoles(double NumberOfHoles)
        {
            this.NumberOfHoles = NumberOfHoles;
            return this;
        }

        public FramentationModel SetPassing(double Passing)
        {
            this.Passing = Passing;
            return this;
        }

        public FramentationModel SetRockFactor(double RockFactor)
        {
            this.RockFactor = RockFactor;
            return this;
        }

        public FramentationModel SetSpacing(double Spacing)
        {
            this.Spacing = Spacing;
            return this;
        }

        public FramentationModel SetSubdrilling(double Subdrilling)
        {
            this.Subdrilling = Subdrilling;
            return this;
        }

        public FramentationModel SetUpperLimit(double UpperLimit)
        {
            this.UpperLimit = UpperLimit;
            return this;
        }

        /// <summary>
        /// 1 raised to any power is 1, so the result equals x50 for any b.
        /// </summary>
        public double CalculateXMax(double x50, double b)
        {
            // Xmax = x50 / ((1)^(1/b))
            return x50 / Math.Pow(1.0, 1.0 / b);
        }

        /// <summary>
        /// Example: n 1.5 gives about 1.154.
        /// </summary>
        public static double CalculateShapeParameterFromN(double n)
        {
            return n / 1.3;
        }

        /// <summary>
        /// Product of five factors: (2.2 - 14·Burden/DrillingDiameter), replaced by 1 when not
        /// positive; the square root of the mean of 1 and Spacing/Burden; 1 - DrillingError/Burden;
        /// 0.965; and charged length over bench height. Example: burden 3, diameter 100, spacing 4,
        /// error 0.3, bench 10, subdrilling 1, stemming 2 give 1.78·1.080·0.9·0.965·0.9 ≈ 1.50.
        /// </summary>
        public double CalculateN(double Stemming)
        {
            // Check if the Stemming value is too big
            if (Stemming >= BenchHeight + Subdrilling)
            {
                Stemming = 0.99 * (BenchHeight + Subdrilling);
            }

            return (((2.2 - 14.0 * (Burden / DrillingDiameter)) > 0)? (2.2 - 14.0 * (Burden / DrillingDiameter)) : 1) *
                         Math.Pow(((1 + Spacing / Burden) / 2), 0.5) *
                         ((1 - DrillingError / Burden)) * 0.965 *
                         (BenchHeight + Subdrilling - Stemming) / BenchHeight;
        }

        /// <summary>
        /// The charge in volume is π·(DrillingDiameter/2000)²·charged length·Density·1000 for bulk
        /// explosive, else the number of cartridge lengths in the column times the cartridge
        /// weight. Divided by Burden·Spacing·BenchHeight it gives the powder factor; the result is
        /// RockFactor·powderFactor^-0.8·charge^0.167·(115/Rws)^0.633·10.
        /// </summary>
        public double CalculateX50(Explosives e, double Stemming)
        {
            // Check if the Stemming value is too big
            if (Stemming >= BenchHeight + Subdrilling)
            {
                Stemming = 0.99 * (BenchHeight + Subdrilling);
            }

            double volume;
            if (e.TypeExplosive == WinFormsGraphicsDevice.Class.Elements_Class.Explosives.typeOfExplosive.bulk)
                volume = Math.PI * Math.Pow((DrillingDiameter / 2000), 2) *
                        (BenchHeight + Subdrilling - Stemming) * e.Density * 1000;
            else
                volume = ((BenchHeight + Subdrilling - Stemming) / e.Length) * e.Weight;

            double area = Burden * Spacing * BenchHeight;

            double powderFactor = volume / area;

            return RockFactor * Math.Pow(powderFactor, -0.8) * Math.Pow(volume, 0.167) *
                                Math.Pow(115.00 / e.Rws, 0.6333333333333333) * 10;
        }

        /// <summary>
        /// Example: b 1 makes the first factor (2 - 1)^1 = 1, so the result is x50_kuzram·xmax.
        /// </summary>
        public double CalculateX50KCO2(double x50_kuzram, double xmax, double b)
        {
            double k = Math.Pow(Math.Pow(2, b) - 1, 1 / b);
            k = x50_kuzram * k * xmax;

            return k;
        }

        /// <summary>
        /// The two steps cancel x50_kuzram: xmax·1/x50_kuzram multiplied by x50_kuzram returns xmax
        /// for any nonzero x50_kuzram.
        /// </summary>
        public double CalculateX50KCO(double x50_kuzram, double xmax, double b)
        {
            double k = xmax * Math.Pow(1, 1 / b) / x50_kuzram;
            k = x50_kuzram * k;

            return k;
        }

        /// <summary>
        /// -ln(0.5) is about 0.6931, so porcentagem 0.5 returns about xm; porcentagem 1 makes the
        /// logarithm infinite.
        /// </summary>
        private double rramler(double porcentagem, double xm, double n)
        {
            // output are pounts of the vector granulometry
            return xm * Math.Pow(-(Math.Log(1 - porcentagem)) /
                                 0.693, 1 / n);
        }

        /// <summary>
        /// A size equal to xmax gives 0.5, and larger sizes fall toward 0 when b is positive.
        /// </summary>
        public static double SwebrecPassing(double size, double xmax, double b)
        {
            double numerator = 1.0;
            double denominator = 1.0 + Math.Pow(size / xmax, b);
            return numerator / denominator;
        }

        /// <summary>
        /// Example: porcentagem 0.5 returns xmax, and 0.8 with b 2 returns 2·xmax; porcentagem 1
        /// divides by zero and gives infinity.
        /// </summary>
        public static double rramler_kco(double porcentagem, double xmax, double b)
        {
            // output are pounts of the vector granulometry
            return xmax * Math.Pow((porcentagem) / (1 - porcentagem), 1 / b);
        }

        public static double CalculateXMean(double rockFactor, double volume, double charge, double specificEnergy, double blastDamageFactor)
        {
            return rockFactor * Math.Pow(volume / charge, 0.8) * Math.Pow(115.0 / specificEnergy, 0.167) * blastDamageFactor;
        }

        /// <summary>
        /// ln 2 / 0.5 is about 1.386; with an index of 2 the result is about 1.177·xMean.
        /// </summary>
        public static double CalculateX50(double xMean, double dynamicUniformityIndex)
        {
            double xCritical = 0.5; // Typically, the critical value for Swebrec distribution
            return xMean * Math.Pow(Math.Log(2) / xCritical, 1 / dynamicUniformityIndex);
        }

        /// <summary>
        /// The exponent is ln(xMax/xMin); equal limits give exponent 0 and therefore 0.5 for every
        /// size.
        /// </summary>
        public static double CalculateSwebrecPassing(double size, double xMax, double xMin)
        {
            double n = Math.Log(xMax / xMin);
            double numerator = 1;
            double denominator = 1 + Math.Pow(size / xMax, n);
            return numerator / denominator;
        }

        
        // Display granulometry using Swebrec distribution
        public static void DisplayGranulometryWithSwebrec(double xMax, double xMin, List<double> sieveSizes)
        {
            Console.WriteLine("\nKCO Model Granulometry Using Swebrec Distribution:");
            foreach (var size in sieveSizes)
            {
                // The fraction is scaled to percent for printing.
                var passing = CalculateSwebrecPassing(size, xMax, xMin) * 100;
                Console.WriteLine($"Size {size} cm: {passing:F2}% passing");
            }
        }

        /// <summary>
        /// Returns the instance unchanged.
        /// </summary>
        public FramentationModel Audit()
        {
            return this;
        }
    
        /// <summary>
        /// Zero x50 is rejected before the division; a ratio of zero or below makes Math.Log return
        /// negative infinity or NaN.
        /// </summary>
        public static double CalculateLogRatio(double xmax, double x50)
        {
            if (x50 == 0)
                throw new ArgumentException("X50 (median fragment size) cannot be zero.");

            return Math.Log(xmax/x50);
        }

        /// <summary>
        /// ln 2 over ln(xmax/x50): xmax = 2·x50 gives 1, and xmax equal to x50 makes the
        /// denominator 0 and the result infinite.
        /// </summary>
        public static double CalculateShapeParameter(double xmax, double x50)
        {
            if (x50 == 0)
                throw new ArgumentException("Median fragment size (X50) cannot be zero.");

            double numerator = Math.Log(2);
            double denominator = Math.Log(xmax / x50);
            return numerator / denominator;
        }
    }
}
