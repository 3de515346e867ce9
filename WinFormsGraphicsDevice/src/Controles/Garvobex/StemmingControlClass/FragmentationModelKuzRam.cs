/*
 * Predicts the fragment size that a given percentage of blasted rock passes, for one explosive and
 * stemming length, from bench, hole and rock values stored through chained Set methods.
 * GetGranulometry gets a uniformity index, charge per hole and powder factor from KCOUtils, turns
 * them into a mean size, and evaluates the distribution in rramler at Passing / 100. CalculateN
 * and CalculateX50 compute comparable quantities with inline formulas and clamp stemming that
 * reaches the full hole length.
 */
using System;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Utilities;

namespace WinFormsGraphicsDevice.Controles.Garvobex.StemmingControlClass
{
    public class FragmentationModelKuzRam : FramentationModel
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

        /// <summary>
        /// Stemming is used as given here, without the 99% clamp in CalculateN and CalculateX50.
        /// Example: Passing 80 becomes 0.8, and with b 1.5 rramler returns about 1.75·xMean.
        /// </summary>
        public double GetGranulometry(Explosives e, double Stemming)
        {
            // 1. Cálculo padrão de X50 (kuzram)
            double xMean;
            double b; // Conformity index

            // The fifth argument is the charged length: bench plus subdrilling minus stemming.
            b = KCOUtils.CalculateUniformityIndex(Burden, DrillingDiameter, Spacing, DrillingError,
                                                      BenchHeight + Subdrilling - Stemming, BenchHeight, false);
            double charge = KCOUtils.GetKgPerHole(e, Stemming, DrillingDiameter, BenchHeight, Subdrilling);

            double powderFactor = KCOUtils.GetPowderFactor(KCOUtils.GetVolumeBlastedPerHole(Burden, Spacing, BenchHeight,
                                                                              subdrilling, true), charge);
            // The powder factor goes in as the second argument, the charge per hole as the third.
            xMean = KCOUtils.CalculateAverageFragmentSize(RockFactor, powderFactor, charge, e.Rws);

            return rramler(Passing / 100, xMean, b);
        }

        /// <summary>
        /// Each setter stores one value and returns this as FramentationModel, so calls can be
        /// chained before GetGranulometry.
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
        /// Product of the geometry factor (falling back to 1 once Burden/DrillingDiameter reaches
        /// 2.2/14, about 0.157), the square root of the mean of 1 and Spacing/Burden, 1 -
        /// DrillingError/Burden, 0.965, and charged length over bench height.
        /// </summary>
        public double CalculateN(double Stemming)
        {
            // Check if the Stemming value is too big
            if (Stemming >= BenchHeight + Subdrilling)
            {
                Stemming = 0.99 * (BenchHeight + Subdrilling);
            }

            return (((2.2 - 14.0 * (Burden / DrillingDiameter)) > 0) ? (2.2 - 14.0 * (Burden / DrillingDiameter)) : 1) *
                         Math.Pow(((1 + Spacing / Burden) / 2), 0.5) *
                         ((1 - DrillingError / Burden)) * 0.965 *
                         (BenchHeight + Subdrilling - Stemming) / BenchHeight;
        }

        public double CalculateX50(Explosives e, double Stemming)
        {
            // Check if the Stemming value is too big
            if (Stemming >= BenchHeight + Subdrilling)
            {
                Stemming = 0.99 * (BenchHeight + Subdrilling);
            }

            // Example for bulk: diameter 100, charged length 9 and density 1.2 give
            // π·0.0025·9·1.2·1000 ≈ 84.8; with burden 3, spacing 4 and bench 10 the powder factor
            // is 84.8/120 ≈ 0.71.
            double volume;
            if (e.TypeExplosive == WinFormsGraphicsDevice.Class.Elements_Class.Explosives.typeOfExplosive.bulk)
                volume = Math.PI * Math.Pow((DrillingDiameter / 2000), 2) *
                        (BenchHeight + Subdrilling - Stemming) * e.Density * 1000;
            else
                volume = ((BenchHeight + Subdrilling - Stemming) / e.Length) * e.Weight;

            double area = Burden * Spacing * BenchHeight;

            double powderFactor = volume / area;

            // The result is RockFactor·powderFactor^-0.8·charge^0.167·(115/Rws)^0.633, times 10.
            return RockFactor * Math.Pow(powderFactor, -0.8) * Math.Pow(volume, 0.167) *
                                Math.Pow(115.00 / e.Rws, 0.6333333333333333) * 10;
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
        /// Returns the instance unchanged.
        /// </summary>
        public FramentationModel Audit()
        {
            return this;
        }
    }
}
