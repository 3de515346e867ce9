/*
 * Static helpers for estimating blast charge, powder factor and rock fragmentation. GetKgPerHole
 * and GetVolumeBlastedPerHole produce the two inputs of GetPowderFactor, which feeds, with charge
 * and RWS, the Kuznetsov-style mean-size formulas. CalculateXMax, a median size and a uniformity
 * index give the shape exponent b that CalculateFragmentSizeByPercent uses to turn a passing
 * percentage into a size. CalculateVolumeWeightedFragmentation averages borehole parameters
 * weighted by getVolume3(true) into a Fragmentation object, taking RWS from
 * CalculateRwsByChargeOld with fallbacks. The density helpers sum bulk and cartridge quantities
 * from ExplosivesAndQuantities1 and ignore every other explosive type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

namespace WinFormsGraphicsDevice.Class.Utilities
{
    public static class KCOUtils
    {
        /// <summary>
        /// Charged column is BenchHeight + Subdrilling - Stemming, with no lower bound. Non-bulk
        /// types, boosters included, count cartridges as column / Length times Weight. Bulk uses a
        /// cylinder whose diameter is divided by 2000 to get a radius, times Density*1000; e.g.
        /// 102, column 10, density 1.2 gives π·0.051²·10·1200 ≈ 98.
        /// </summary>
        public static double GetKgPerHole(Elements_Class.Explosives e, double Stemming, double DrillingDiameter, double BenchHeight, double Subdrilling)
        {
            if (e.TypeExplosive != Elements_Class.Explosives.typeOfExplosive.bulk)
            {
                return (BenchHeight + Subdrilling - Stemming) / e.Length * e.Weight;
            }
            else
            {
                return Math.PI * Math.Pow(DrillingDiameter / 2000, 2) * (BenchHeight + Subdrilling - Stemming) * e.Density * 1000;
            }
        }

        /// <summary>
        /// Multiplies burden by spacing by length, adding subdrilling only when the flag is set;
        /// e.g. 3·4·(10+1) = 132.
        /// </summary>
        public static double GetVolumeBlastedPerHole(double burden, double spacing, double length, double subdrilling, bool includeSubdrilling = true)
        {
            return burden * spacing * ((length + (includeSubdrilling ? subdrilling : 0)));
        }

        /// <summary>
        /// Plain division, so a zero volume yields infinity or NaN instead of an exception; e.g. 98
        /// / 132 ≈ 0.74.
        /// </summary>
        public static double GetPowderFactor(double volumeBlastedPerHole, double kgPerHole)
        {
            return kgPerHole / volumeBlastedPerHole;
        }

        /// <summary>
        /// b = 2·ln2·ln(xmax/x50)·n; e.g. xmax 3500, x50 350, n 1.5 gives 2·0.693·2.303·1.5 ≈ 4.79.
        /// Only x50 is checked, so xmax equal to x50 returns b = 0.
        /// </summary>
        public static double CalculateShapeParameter(double xmax, double x50, double uniformityIndex)
        {
            if (x50 == 0)
                throw new ArgumentException("X50 (median fragment size) cannot be zero.");

            double term1 = Math.Log(2);
            double term2 = Math.Log(xmax / x50);
            double b = 2 * term1 * term2 * uniformityIndex;

            return b;
        }


        /// <summary>
        /// Same formula as CalculateShapeParameter without the zero check; a zero x50 takes the log
        /// of infinity instead of throwing.
        /// </summary>
        public static double CalculateUndulationFactor(double xmax, double x50, double uniformityIndex)
        {
            double b = 2 * Math.Log(2) * Math.Log(xmax / x50) * uniformityIndex;
            return b;
        }

        /// <summary>
        /// Computes A·q^-0.8·Q^(1/6)·(115/RWS)^(19/30)·10; e.g. A 7, q 0.74, Q 98, RWS 100 gives
        /// 7·1.272·2.147·1.093·10 ≈ 209. A zero RWS makes the last factor infinite.
        /// </summary>
        public static double CalculateAverageFragmentSize(double rockFactor, double powderFactor, double chargePerHole, double relativeWeightStrength)
        {
            double xm =
                       rockFactor *
                       Math.Pow(powderFactor, -0.8) *
                       Math.Pow(chargePerHole, 1d / 6) *
                       Math.Pow(115 / relativeWeightStrength, 19d / 30) * 10;

            return xm;
        }

        public static double CalculateAverageFragmentSize2(
    double rockFacktor,
    double powderFactor,
    double chargePerHole,
    double relativeWeightStrength)
        {
            // Calcula a parte exponencial da fórmula de Kuznetsov
            double powderFactorTerm = Math.Pow(powderFactor, -0.8);
            double chargePerHoleTerm = Math.Pow(chargePerHole, 1.0 / 6.0);
            // 0.6333… is 19/30 written out, so this method matches CalculateAverageFragmentSize to
            // floating-point precision.
            double rwsTerm = Math.Pow(115 / relativeWeightStrength, 0.6333333333333333);

            // Aplica o fator rochoso apenas no final
            double xm = rockFacktor * powderFactorTerm * chargePerHoleTerm * rwsTerm * 10;

            return xm;
        }

        /// <summary>
        /// Averages burden and spacing and scales by 1000; e.g. 3 and 4 give 3500.
        /// </summary>
        public static double CalculateXMax(double burden, double spacing)
        {
            double xmax = (burden + spacing) / 2;
            xmax = xmax * 1000;//passa pra mm
            return xmax;
        }
        /// <summary>
        /// Unlike CalculateUniformityIndex, the plain path leaves the first term unclamped, and the
        /// shaped path swaps the drilling-error factor for f instead of multiplying both.
        /// </summary>
        public static double CalculateUniformityIndexOLD(double burden, double drillDiameter, double spacing, double drillingError, double chargeHeight, double benchHeight, bool useShaped = false)
        {
            var e = 2.2 - 14 * (burden / drillDiameter);
            var i = Math.Pow((1 + (spacing / burden)) / 2, 0.5);
            var j = (chargeHeight / benchHeight);
            double f;
            if (useShaped)
            {
                var H = chargeHeight;
                var H1 = 0.8 * H;
                double H2 = 0.2 * H;


                // H1 - H2 is always 0.6·H, so f is 0.7^0.1 ≈ 0.965 for any nonzero charge height
                // and NaN when it is zero.
                f = Math.Pow(Math.Abs(H1 - H2) / H + 0.1, 0.1);
                return Math.Max(e, 1.0) * i * f * j;
            }
            else
            {
                f = 1 - drillingError / burden;
            }
            return e * i * f * j;
        }

        /// <summary>
        /// Product of four factors, optionally times a shaped factor. The ratio
        /// burden/drillDiameter uses whatever units the caller passes, so both must agree. Clamping
        /// term1 at 1.0 matters once 14·B/D exceeds 1.2: B/D 0.03 gives 1.78 and is kept, while B/D
        /// 0.1 gives 0.8 and becomes 1.0.
        /// </summary>
        public static double CalculateUniformityIndex(
            double burden,
            double drillDiameter,
            double spacing,
            double drillingError,
            double chargeHeight,
            double benchHeight,
            bool useShaped = false)
        {
            // Termo 1: 2.2 - 14*(B/D)
            double term1 = 2.2 - 14 * (burden / drillDiameter);
            // Limitar o valor mínimo a 1.0
            term1 = Math.Max(term1, 1.0);

            // Termo 2: sqrt((1 + (S/B))/2)
            double term2 = Math.Pow((1 + (spacing / burden)) / 2, 0.5);

            // Termo 3: 1 - (ε/B)
            double term3 = 1 - drillingError / burden;

            // Termo 4: (ChargeHeight/BenchHeight)
            double term4 = chargeHeight / benchHeight;
            // As in the old version, t5 always evaluates to 0.7^0.1 ≈ 0.965 for nonzero charge
            // height, so shaping just scales the index by that constant.
            if (useShaped)
            {
                var H = chargeHeight;
                var H1 = 0.8 * H;
                double H2 = 0.2 * H;
                var t5 = Math.Pow(Math.Abs(H1 - H2) / H + 0.1, 0.1);
                return term1 * term2 * term3 * t5 * term4;
            }

            return term1 * term2 * term3 * term4;
        }


        /// <summary>
        /// Differs from CalculateUniformityIndex in three ways: it takes S/B directly, does not
        /// clamp term1 at 1.0, and always multiplies by the constant 1.1^0.1 ≈ 1.0096.
        /// </summary>
        public static double CalculateUniformityIndexExcelStyle(
    double burden,
    double drillDiameter,
    double spacingBurdenRatio, // S/B
    double drillingError,      // ε (drilling_error_front)
    double chargeHeight,       // ChargeHeight
    double benchHeight         // BenchHeight
    )
        {
            // Termo 1: 2.2 - 14 * (B / D)
            double term1 = 2.2 - 14 * (burden / drillDiameter);

            // Termo 2: sqrt((1 + S/B) / 2)
            double term2 = Math.Pow((1 + spacingBurdenRatio) / 2, 0.5);

            // Termo 3: 1 - ε/B
            double term3 = 1 - (drillingError / burden);

            // Termo 4: (1.1)^(1/10)
            double term4 = Math.Pow(1.1, 0.1);

            // Termo 5: ChargeHeight / BenchHeight
            double term5 = chargeHeight / benchHeight;

            // Multiplicação final
            double result = term1 * term2 * term3 * term4 * term5;

            return result;
        }




        /// <summary>
        /// A zero D20 gives an infinite ratio and a non-positive ratio gives NaN or negative
        /// infinity, all without throwing.
        /// </summary>
        public static double CalculateNaturalLog(double C30, double D20)
        {
            return Math.Log(C30 / D20);
        }

        /// <summary>
        /// Same b as CalculateShapeParameter without the zero check; both fragment-size-by-percent
        /// methods get their exponent from here.
        /// </summary>
        public static double CalculateExpression(double xmax, double x50, double uniformityIndex)
        {
            double term1 = Math.Log(2);
            double term2 = Math.Log(xmax / x50);
            double b = 2 * term1 * term2 * uniformityIndex;

            return b;
        }

        public static double CalculateFragmentSizeByPercentOld(double xmax, double uniformityIndex, double x50, double passingPercent)
        {
            double b = CalculateExpression(xmax, x50, uniformityIndex);

            // xx is ((1-p)/p)^(1/b), and log1/log2 reduces to xmax·(x50/xmax)^xx; there is no
            // special handling at 0% or 100%.
            double xx = (Math.Pow(-(passingPercent) / 100 + 1, 1 / b) / Math.Pow(passingPercent / 100, 1 / b));

            double log1 = xmax * Math.Pow(x50, xx);
            double log2 = Math.Pow(xmax, xx);
            return log1 / log2;
        }

        /// <summary>
        /// Gives the same result as CalculatePassingSize with b taken from CalculateExpression,
        /// plus bounds handling. b is computed before the guards, so out-of-range percentages still
        /// return 0 or xmax.
        /// </summary>
        public static double CalculateFragmentSizeByPercent(double xmax, double uniformityIndex, double x50, double passingPercent)
        {

            double b = CalculateExpression(xmax, x50, uniformityIndex);

            // Tratamento de casos extremos
            if (passingPercent <= 0)
                return 0.0;

            if (passingPercent >= 100)
                return xmax;

            // Calcular o expoente em logaritmos para maior estabilidade numérica
            double p = passingPercent / 100.0;
            // At 50% the exponent is 1 and the size equals x50. For 80% with b ≈ 4.79 it is
            // 0.25^0.209 ≈ 0.749, giving 3500·0.1^0.749 ≈ 624.
            double exponent = Math.Pow(1 - p, 1 / b) / Math.Pow(p, 1 / b);

            // Calcular o tamanho usando logaritmos naturais para maior precisão
            double logD = Math.Log(xmax) + exponent * Math.Log(x50);
            // logD - logSum equals ln xmax + exponent·(ln x50 - ln xmax), so the exponential is
            // xmax·(x50/xmax)^exponent.
            double logSum = exponent * Math.Log(xmax);
            double size = Math.Exp(logD - logSum);

            // Evitar valores muito pequenos (potenciais faltas de precisão)
            const double epsilon = 1e-10;
            // Any size below 1e-10 is reported as exactly zero.
            return size < epsilon ? 0.0 : size;

        }

        /// <summary>
        /// Calcula o tamanho da partícula em uma determinada porcentagem passante
        /// usando a equação de Swebrec.
        /// </summary>
        /// <param name="xmax">Tamanho máximo (mm)</param>
        /// <param name="x50">Tamanho mediano (mm)</param>
        /// <param name="passingPercentage">Porcentagem passante (%)</param>
        /// <param name="b">Parâmetro de forma da equação Swebrec</param>
        /// <returns>Tamanho da partícula na porcentagem passante indicada</returns>
        public static double CalculatePassingSize(double xmax, double x50, double passingPercentage, double b)
        {
            // Only p = 0 and b = 0 throw. At 100% the exponent is 0 and xmax is returned. Above
            // 100% the base 1-p is negative, so Math.Pow returns NaN whenever 1/b is not an
            // integer.
            double p = passingPercentage / 100;
            if (p == 0 || b == 0)
                throw new ArgumentException("Passing percentage and shape parameter b cannot be zero.");

            double exponent = Math.Pow(1 - p, 1 / b) / Math.Pow(p, 1 / b);
            return xmax * Math.Pow(x50 / xmax, exponent);
        }
        /// <summary>
        /// Kuznetsov mean size scaled by (1 - cumulative)^(1/3), with cumulative as a fraction: 0
        /// reproduces CalculateAverageFragmentSize, 0.5 scales it by about 0.794, and 1 gives 0.
        /// </summary>
        public static double CalculateFragmentSize(
            double cumulative,
            double rockFactor,
            double powderFactor,
            double chargePerHole,
            double relativeWeightStrength
            )
        {
            double xm = rockFactor *
                        Math.Pow(powderFactor, -0.8) *
                        Math.Pow(chargePerHole, 1 / 6d) *
                        Math.Pow(115 / relativeWeightStrength, 19 / 30d) *
                        Math.Pow(1 - cumulative, 1 / 3d) * 10;

            return xm;
        }

        /// <summary>
        /// Inverse Rosin-Rammler curve with porcentagem as a fraction. Since -ln(0.5) ≈ 0.693, a
        /// value of 0.5 returns about xm.
        /// </summary>
        public static double rramler(
        double porcentagem,
        double xm,
        double n)
        {
            try
            {
                return xm * Math.Pow(
                -Math.Log(1 - porcentagem) / 0.693,
                1 / n);
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Each field is a weighted mean Σ(value·V)/ΣV, where V is getVolume3(true), recomputed for
        /// every hole and field. A total volume of zero returns a new object carrying only the
        /// name.
        /// </summary>
        public static Class.TerrainClass.Fragmentation CalculateVolumeWeightedFragmentation(IEnumerable<Borehole> boreholes, string name = "Calculated", Class.TerrainClass.Fragmentation fragmentation = null)
        {
            double totalVolume = boreholes.Sum(b => b.getVolume3(true));
            if (totalVolume == 0) { return new Class.TerrainClass.Fragmentation() { name = name }; }
            // Local helper for the weighted mean; e.g. two holes of volume 100 and 300 with
            // burdens 3 and 4 give (300+1200)/400 = 3.75.
            double volumeWeightedSum(Func<Borehole, double> selector) => boreholes.Sum(b => selector(b) * b.getVolume3(true)) / totalVolume;
            // A passed-in object is overwritten field by field and returned as the same instance;
            // otherwise a new one is built with the same fields.
            if (fragmentation == null)
            {

                fragmentation = new Class.TerrainClass.Fragmentation()
                {
                    name = name,
                    burden = volumeWeightedSum(b => b.Burden),
                    spacing = volumeWeightedSum(b => b.Spacing),
                    diameter = volumeWeightedSum(b => b.Diameter),
                    stemming = volumeWeightedSum(b => b.Stemming),
                    subdrilling = volumeWeightedSum(b => b.Subdrilling),
                    length = volumeWeightedSum(b => b.Length),
                    inputedCharge = volumeWeightedSum(b => b.InputedCharge),
                    kgPerHole = volumeWeightedSum(b => b.getCharge),
                    powderFactor = volumeWeightedSum(b => b.getPowderFactor),
                    rWS = boreholes.Sum(b => CalculateRwsByChargeOld(b) * b.getVolume3(true)) / totalVolume
                };
            }
            else
            {
                fragmentation.name = name;
                fragmentation.burden = volumeWeightedSum(b => b.Burden);
                fragmentation.spacing = volumeWeightedSum(b => b.Spacing);
                fragmentation.diameter = volumeWeightedSum(b => b.Diameter);
                fragmentation.stemming = volumeWeightedSum(b => b.Stemming);
                fragmentation.subdrilling = volumeWeightedSum(b => b.Subdrilling);
                fragmentation.length = volumeWeightedSum(b => b.Length);
                fragmentation.inputedCharge = volumeWeightedSum(b => b.InputedCharge);
                fragmentation.kgPerHole = volumeWeightedSum(b => b.getCharge);
                fragmentation.powderFactor = volumeWeightedSum(b => b.getPowderFactor);
                fragmentation.rWS = boreholes.Sum(b => CalculateRwsByChargeOld(b) * b.getVolume3(true)) / totalVolume;
            }
            // RWS becomes NaN when any hole has no non-booster charge, because
            // CalculateRwsByChargeOld returns NaN and NaN carries through Sum. The fallback then
            // replaces the whole average, not just those holes.
            if (double.IsNaN(fragmentation.rWS))
            {
                var boresSelected = boreholes.Where(x => x.InputedChargeList?.Count > 0).ToList();
                if (boresSelected.Any())
                {
                    var ic = new List<InputedChargeAuxiliar>();
                    foreach (var p in boresSelected)
                    {
                        foreach (var x in p.InputedChargeList)
                        {
                            if (x.Explosive.TypeExplosive != Elements_Class.Explosives.typeOfExplosive.booster)
                            {
                                ic.Add(x);
                            }
                        }
                    }
                    if (ic.Any())
                    {
                        // Groups non-booster inputed charges by Explosive, summed by Quantity.
                        // OrderByDescending is stable, so on equal totals the explosive met first
                        // wins.
                        var grupo = ic.GroupBy(x => x.Explosive).Select(g => new { Explosive = g.Key, Quantity = g.Sum(x => x.Quantity) }).OrderByDescending(g => g.Quantity).ToList();
                        if (grupo.Any())
                        {
                            fragmentation.rWS = grupo.First().Explosive.Rws;

                        }
                    }
                }
                // If no inputed charges exist, or none are non-booster, 100 is used as the RWS.
                if (double.IsNaN(fragmentation.rWS))
                {
                    fragmentation.rWS = 100;
                }

            }



            return fragmentation;



        }

        /// <summary>
        /// Mass-weighted RWS over non-booster items; e.g. 60 at RWS 100 and 40 at RWS 80 give
        /// (6000+3200)/100 = 92. A zero total returns NaN, which triggers the caller's fallback.
        /// </summary>
        internal static double CalculateRwsByChargeOld(Borehole b)
        {
            var charges = b.ExplosivesAndQuantities1.Where(p => p.explosive.TypeExplosive != Elements_Class.Explosives.typeOfExplosive.booster).ToList();
            var totalExplosives = charges.Sum(p => p.totalExplosive);
            if (totalExplosives == 0)
            {
                return double.NaN;
            }
            var rws = charges.Sum(p => p.explosive.Rws * p.totalExplosive) / totalExplosives;


            return rws;
        }

        //Em g/cm3
        /// <summary>
        /// Calcula a densidade ponderada de explosivos em um conjunto de furos
        /// </summary>
        /// <param name="boreholes">Coleção de furos</param>
        /// <param name="trustDensityProperty">Se true, confia na propriedade Density do explosivo; se false, calcula a partir de peso/dimensões</param>
        /// <returns>Soma das densidades ponderadas por quantidade e quantidade total</returns>
        public static (double TotalMass, double TotalQuantity) CalculateExplosiveWeightedDensity(
            IEnumerable<Borehole> boreholes,
            bool trustDensityProperty = true)
        {
            // Returns the running sums, not their ratio, so callers must divide and handle a zero
            // quantity. Only bulk and cartridge items are counted; other types add nothing to
            // either sum.
            double totalMass = 0;
            double totalQuantity = 0;

            foreach (var borehole in boreholes)
            {
                foreach (var chargeItem in borehole.ExplosivesAndQuantities1)
                {
                    var explosive = chargeItem.explosive;
                    double quantity = chargeItem.totalExplosive;

                    if (explosive.TypeExplosive == Elements_Class.Explosives.typeOfExplosive.bulk)
                    {
                        // Para explosivos em pó
                        totalMass += quantity * explosive.Density;
                        totalQuantity += quantity;
                    }
                    else if (explosive.TypeExplosive == Elements_Class.Explosives.typeOfExplosive.cartridge)
                    {
                        // Para cartuchos
                        double density;

                        // When false, cartridge density comes from Weight over a cylinder of
                        // diameter Width and length Length, then divided by 1000; bulk always uses
                        // Density.
                        if (trustDensityProperty)
                        {
                            density = explosive.Density;
                        }
                        else
                        {
                            // Calcula densidade a partir das dimensões e peso
                            var volumeCm3 = Math.PI * Math.Pow(explosive.Width, 2) / 4 * explosive.Length;
                            density = explosive.Weight / volumeCm3 / 1000;
                        }

                        totalMass += quantity * density;
                        totalQuantity += quantity;
                    }
                }
            }



            return (totalMass, totalQuantity);
        }

        public static double CalculateAverageExplosiveDensity(IEnumerable<Borehole> boreholes)
        {
            // Same weighting as CalculateExplosiveWeightedDensity with Density always used for
            // cartridges. E.g. 100 at 1.2 and 50 at 0.85 give 162.5/150 ≈ 1.083, returned rounded
            // to 1.08; no bulk or cartridge quantity returns 0.
            double totalMass = 0;
            double totalQuantity = 0;

            foreach (var borehole in boreholes)
            {
                foreach (var chargeItem in borehole.ExplosivesAndQuantities1)
                {
                    var explosive = chargeItem.explosive;
                    double quantity = chargeItem.totalExplosive;

                    if (explosive.TypeExplosive == Elements_Class.Explosives.typeOfExplosive.bulk)
                    {
                        // Para explosivos em pó
                        totalMass += quantity * explosive.Density;
                        totalQuantity += quantity;
                    }
                    else if (explosive.TypeExplosive == Elements_Class.Explosives.typeOfExplosive.cartridge)
                    {
                        // Para cartuchos
                        double density;

                        density = explosive.Density;

                        totalMass += quantity * density;
                        totalQuantity += quantity;
                    }
                }
            }



            // Retorna a densidade média em g/cm³
            return totalQuantity > 0 ? Math.Round(totalMass / totalQuantity, 2) : 0;
        }

    }
}
