/*
 * Estimates blast fragmentation for the terrain's production holes and writes the result into the
 * worksheet held in ws4. The method first checks that a prediction can be made, then fills a
 * Fragmentation object with volume-weighted means of hole geometry and charge. It derives a mean
 * explosive density, recomputes charge per hole and powder factor from the averaged geometry, and
 * from these gets a mean fragment size and a uniformity index. rramler turns those two values into
 * a size for each passing percentage, and the sizes are written next to a summary block of the
 * inputs.
 */
using ClosedXML.Excel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.TerrainClass;

namespace WinFormsGraphicsDevice.Class.General_Class
{
	public partial class SaveExcelBlast
	{
		/// <summary>
		/// Writes the fragmentation estimate into ws4, or writes nothing when the blast has no
		/// usable production data.
		/// </summary>
		private void fragmentation()
		{
			try
			{
				// A prediction needs at least one production hole, at least one hole with
				// LineNumber above -1, and a total charge of at least 0.1 over all holes. Each
				// test is made on its own, and failing any one of them skips the whole sheet
				// section.
				bool canPredict = true;
				if (!Enumerable.Any(Main.getTerrain().BoreholesList, (Borehole x) => x.Type == Borehole.typeOfBorehole.Production))
				{
					canPredict = false;
				}
				if (!Enumerable.Any(Main.getTerrain().BoreholesList, (Borehole x) => x.LineNumber > -1))
				{
					canPredict = false;
				}
				if (Enumerable.Sum(Main.getTerrain().BoreholesList, (Borehole x) => x.getCharge) < 0.1)
				{
					canPredict = false;
				}
				if (canPredict)
				{
					Fragmentation F = new Fragmentation();
					F.rockFactor = Main.RockProperties.RockFactor;
					// Each mean uses production holes on a line, weighted by hole volume. For
					// example, burdens of 3 m and 4 m with volumes 100 and 300 give (300 + 1200) /
					// 400 = 3.75 m.
					F.burden = Enumerable.Sum(Enumerable.Select(Enumerable.Where(Main.getTerrain().BoreholesList, (Borehole x) => x.Type == Borehole.typeOfBorehole.Production && x.LineNumber > -1), (Borehole x) => x.Burden * x.getVolume)) / Enumerable.Sum(Enumerable.Select(Enumerable.Where(Main.getTerrain().BoreholesList, (Borehole x) => x.Type == Borehole.typeOfBorehole.Production && x.LineNumber > -1), (Borehole x) => x.getVolume));
					// Diameter is multiplied by 1000 before averaging, and the summary cell at row
					// 91 shows it in mm.
					F.diameter = Enumerable.Sum(Enumerable.Select(Enumerable.Where(Main.getTerrain().BoreholesList, (Borehole x) => x.Type == Borehole.typeOfBorehole.Production && x.LineNumber > -1), (Borehole x) => x.Diameter * 1000f * x.getVolume)) / Enumerable.Sum(Enumerable.Select(Enumerable.Where(Main.getTerrain().BoreholesList, (Borehole x) => x.Type == Borehole.typeOfBorehole.Production && x.LineNumber > -1), (Borehole x) => x.getVolume));
					// Deviation is fixed at zero, so the deviation factor in the uniformity index
					// is always 1.
					F.holeDesviation = 0.0;
					F.kgPerHole = Enumerable.Sum(Enumerable.Select(Enumerable.Where(Main.getTerrain().BoreholesList, (Borehole x) => x.Type == Borehole.typeOfBorehole.Production && x.LineNumber > -1), (Borehole x) => x.getCharge * x.getVolume)) / Enumerable.Sum(Enumerable.Select(Enumerable.Where(Main.getTerrain().BoreholesList, (Borehole x) => x.Type == Borehole.typeOfBorehole.Production && x.LineNumber > -1), (Borehole x) => x.getVolume));
					F.powderFactor = Enumerable.Sum(Enumerable.Select(Enumerable.Where(Main.getTerrain().BoreholesList, (Borehole x) => x.Type == Borehole.typeOfBorehole.Production && x.LineNumber > -1 && x.getVolume > 0.0), (Borehole x) => x.getPowderFactor * x.getVolume)) / Enumerable.Sum(Enumerable.Where(Enumerable.Select(Enumerable.Where(Main.getTerrain().BoreholesList, (Borehole x) => x.Type == Borehole.typeOfBorehole.Production && x.LineNumber > -1), (Borehole x) => x.getVolume), (double x) => x > 0.0));
					// A hole's strength is the quantity-weighted mean over its non-booster
					// explosives. A hole with none (no explosives yet, or only boosters) has no
					// strength and is left out of this average, as its 0/0 would be NaN.
					F.rWS = Enumerable.Sum(Enumerable.Select(Enumerable.Where(Main.getTerrain().BoreholesList, (Borehole x) => x.Type == Borehole.typeOfBorehole.Production && x.LineNumber > -1 && Enumerable.Sum(Enumerable.Select(Enumerable.Where(x.ExplosivesAndQuantities1, (ChargeRule.explosiveAndQuantity p) => p.explosive.TypeExplosive != Explosives.typeOfExplosive.booster), (ChargeRule.explosiveAndQuantity p) => p.totalExplosive)) > 0.0), (Borehole x) => Enumerable.Sum(Enumerable.Select(Enumerable.Where(x.ExplosivesAndQuantities1, (ChargeRule.explosiveAndQuantity p) => p.explosive.TypeExplosive != Explosives.typeOfExplosive.booster), (ChargeRule.explosiveAndQuantity p) => p.explosive.Rws * p.totalExplosive)) / Enumerable.Sum(Enumerable.Select(Enumerable.Where(x.ExplosivesAndQuantities1, (ChargeRule.explosiveAndQuantity p) => p.explosive.TypeExplosive != Explosives.typeOfExplosive.booster), (ChargeRule.explosiveAndQuantity p) => p.totalExplosive)) * x.getVolume)) / Enumerable.Sum(Enumerable.Select(Enumerable.Where(Main.getTerrain().BoreholesList, (Borehole x) => x.Type == Borehole.typeOfBorehole.Production && x.LineNumber > -1 && Enumerable.Sum(Enumerable.Select(Enumerable.Where(x.ExplosivesAndQuantities1, (ChargeRule.explosiveAndQuantity p) => p.explosive.TypeExplosive != Explosives.typeOfExplosive.booster), (ChargeRule.explosiveAndQuantity p) => p.totalExplosive)) > 0.0), (Borehole x) => x.getVolume));
					// Spacing, stemming, subdrilling and length use the same volume-weighted mean
					// as burden.
					F.spacing = Enumerable.Sum(Enumerable.Select(Enumerable.Where(Main.getTerrain().BoreholesList, (Borehole x) => x.Type == Borehole.typeOfBorehole.Production && x.LineNumber > -1), (Borehole x) => x.Spacing * x.getVolume)) / Enumerable.Sum(Enumerable.Select(Enumerable.Where(Main.getTerrain().BoreholesList, (Borehole x) => x.Type == Borehole.typeOfBorehole.Production && x.LineNumber > -1), (Borehole x) => x.getVolume));
					F.stemming = Enumerable.Sum(Enumerable.Select(Enumerable.Where(Main.getTerrain().BoreholesList, (Borehole x) => x.Type == Borehole.typeOfBorehole.Production && x.LineNumber > -1), (Borehole x) => x.Stemming * x.getVolume)) / Enumerable.Sum(Enumerable.Select(Enumerable.Where(Main.getTerrain().BoreholesList, (Borehole x) => x.Type == Borehole.typeOfBorehole.Production && x.LineNumber > -1), (Borehole x) => x.getVolume));
					F.subdrilling = Enumerable.Sum(Enumerable.Select(Enumerable.Where(Main.getTerrain().BoreholesList, (Borehole x) => x.Type == Borehole.typeOfBorehole.Production && x.LineNumber > -1), (Borehole x) => x.Subdrilling * x.getVolume)) / Enumerable.Sum(Enumerable.Select(Enumerable.Where(Main.getTerrain().BoreholesList, (Borehole x) => x.Type == Borehole.typeOfBorehole.Production && x.LineNumber > -1), (Borehole x) => x.getVolume));
					F.length = Enumerable.Sum(Enumerable.Select(Enumerable.Where(Main.getTerrain().BoreholesList, (Borehole x) => x.Type == Borehole.typeOfBorehole.Production && x.LineNumber > -1), (Borehole x) => x.Length * x.getVolume)) / Enumerable.Sum(Enumerable.Select(Enumerable.Where(Main.getTerrain().BoreholesList, (Borehole x) => x.Type == Borehole.typeOfBorehole.Production && x.LineNumber > -1), (Borehole x) => x.getVolume));
					List<Borehole> productionHoles = Enumerable.ToList(Enumerable.Where(Main.getTerrain().BoreholesList, (Borehole x) => x.Type == Borehole.typeOfBorehole.Production && x.LineNumber > -1));
					double weightedDensitySum = 0.0;
					double quantitySum = 0.0;
					double meanDensity = 0.0;
					// Only bulk and cartridge entries add to the density average; boosters and any
					// other types are skipped.
					for (int i = 0; i < productionHoles.Count; i++)
					{
						for (int j = 0; j < productionHoles[i].ExplosivesAndQuantities1.Count; j++)
						{
							if (productionHoles[i].ExplosivesAndQuantities1[j].explosive.TypeExplosive == Explosives.typeOfExplosive.bulk)
							{
								weightedDensitySum += productionHoles[i].ExplosivesAndQuantities1[j].totalExplosive * productionHoles[i].ExplosivesAndQuantities1[j].explosive.Density;
								quantitySum += productionHoles[i].ExplosivesAndQuantities1[j].totalExplosive;
							}
							else if (productionHoles[i].ExplosivesAndQuantities1[j].explosive.TypeExplosive == Explosives.typeOfExplosive.cartridge)
							{
								// A cartridge's density is its weight over the volume of a
								// cylinder of its width and length, scaled down by 1000. It is
								// then averaged with bulk densities, weighted by quantity.
								double cartridgeDensity = (double)productionHoles[i].ExplosivesAndQuantities1[j].explosive.Weight / (Math.PI * Math.Pow(productionHoles[i].ExplosivesAndQuantities1[j].explosive.Width, 2.0) / 4.0 * (double)productionHoles[i].ExplosivesAndQuantities1[j].explosive.Length);
								cartridgeDensity /= 1000.0;
								weightedDensitySum += productionHoles[i].ExplosivesAndQuantities1[j].totalExplosive * cartridgeDensity;
								quantitySum += productionHoles[i].ExplosivesAndQuantities1[j].totalExplosive;
							}
						}
					}
					// With no bulk or cartridge explosive, meanDensity stays 0, which makes the
					// kgPerHole below 0 as well. Rounding keeps two decimals, so 1.2345 becomes
					// 1.23.
					if (quantitySum > 0.0)
					{
						meanDensity = Math.Round(weightedDensitySum / quantitySum, 2);
					}
					// Charge per hole is the hole's cross-section times its charged length (length
					// minus stemming) times density. For example, 100 mm diameter gives radius
					// 0.05 m and area 0.007854 m². A 10 m hole with 3 m stemming gives 0.05498 m³,
					// and at density 1.2 this is 65.97 kg.
					F.kgPerHole = Math.PI * Math.Pow((double)F.diameter / 1000.0 / 2.0, 2.0) * (F.length - F.stemming) * meanDensity * 1000.0;
					// Rock broken per hole is burden × spacing × (length − subdrilling). For
					// example, 3 × 3.5 × 9 = 94.5, which gives a powder factor of 65.97 / 94.5 ≈
					// 0.70.
					double rockVolumePerHole = F.burden * F.spacing * (F.length - F.subdrilling);
					F.powderFactor = F.kgPerHole / rockVolumePerHole;
					// The mean size falls as powder factor rises (exponent -0.8) and rises slowly
					// with charge per hole. It also grows as rWS drops below 115, and the result
					// is multiplied by 10.
					double meanFragmentSize = F.rockFactor * Math.Pow(F.powderFactor, -0.8) * Math.Pow(F.kgPerHole, 0.167) * Math.Pow(115.0 / (double)F.rWS, 0.6333333333333333) * 10.0;
					double meanBurden = F.burden;
					double meanDiameter = F.diameter;
					// If the ratio is negative it is clamped to 0, and a NaN ratio from 0/0 fails
					// the test and also becomes 0.
					double spacingBurdenRatio = ((F.spacing / F.burden >= 0.0) ? (F.spacing / F.burden) : 0.0);
					double chargeLength = F.length - F.stemming;
					// The charge is split into a fixed 20% bottom and 80% column, so |bottom −
					// column| / chargeLength is always 0.6 when chargeLength is non-zero.
					double bottomChargeLength = chargeLength * 0.2;
					double columnChargeLength = chargeLength * 0.8;
					double holeLength = F.length;
					double holeDeviation = F.holeDesviation;
					// When 2.2 − 14·B/D is not positive, the first factor falls back to 1. Burden
					// is in m and diameter in mm: with B = 3, D = 100, S/B = 1.1667, charge 7 m
					// and hole 9 m net of subdrilling, the index is 1.78 × 1.041 × 1 × 0.965 ×
					// 0.778 ≈ 1.39.
					double uniformityIndex = ((2.2 - 14.0 * meanBurden / meanDiameter > 0.0) ? (2.2 - 14.0 * meanBurden / meanDiameter) : 1.0) * Math.Pow((1.0 + spacingBurdenRatio) / 2.0, 0.5) * (1.0 - holeDeviation / meanBurden) * Math.Pow(Math.Abs(bottomChargeLength - columnChargeLength) / chargeLength + 0.1, 0.1) * chargeLength / (holeLength - F.subdrilling);
					// The distribution goes in rows 73–84 of column 9, one row per passing
					// percentage in passingPercentages.
					int row = 73;
					List<double> passingPercentages = new List<double>
					{
						5.0,
						10.0,
						20.0,
						30.0,
						40.0,
						50.0,
						60.0,
						70.0,
						80.0,
						85.0,
						90.0,
						95.0
					};
					for (int k = 0; k < passingPercentages.Count; k++)
					{
						// passingPercentages is given in percent; rramler takes a fraction, e.g. 80 → 0.8.
						double val = rramler(passingPercentages[k] / 100.0, meanFragmentSize, uniformityIndex);
						// Each size is shown as a whole number.
						ws4.Cell(row, 9).Value = val;
						ws4.Cell(row, 9).Style.NumberFormat.Format = "0";
						row++;
					}
					// The summary block puts the mean size at column 3 and the index at column 7
					// of row 86. The inputs follow in column 7 from row 87 to 96, each with its
					// unit in the number format.
					ws4.Cell(86, 3).Value = meanFragmentSize;
					ws4.Cell(86, 3).Style.NumberFormat.Format = "0";
					ws4.Cell(86, 7).Value = uniformityIndex;
					ws4.Cell(86, 7).Style.NumberFormat.Format = "0.00";
					ws4.Cell(87, 7).Value = F.burden;
					ws4.Cell(87, 7).Style.NumberFormat.Format = "#,0.00\" m\"";
					ws4.Cell(88, 7).Value = F.spacing;
					ws4.Cell(88, 7).Style.NumberFormat.Format = "#,0.00\" m\"";
					ws4.Cell(89, 7).Value = F.stemming;
					ws4.Cell(89, 7).Style.NumberFormat.Format = "#,0.00\" m\"";
					ws4.Cell(90, 7).Value = F.subdrilling;
					ws4.Cell(90, 7).Style.NumberFormat.Format = "#,0.00\" m\"";
					ws4.Cell(91, 7).Value = F.diameter;
					ws4.Cell(91, 7).Style.NumberFormat.Format = "#,0\" mm\"";
					ws4.Cell(92, 7).Value = F.powderFactor;
					ws4.Cell(92, 7).Style.NumberFormat.Format = "#,0.00\" Kg/m³\"";
					ws4.Cell(93, 7).Value = F.kgPerHole;
					ws4.Cell(93, 7).Style.NumberFormat.Format = "#,0.00\" Kg\"";
					// meanDensity is scaled by 1000 so the cell reads in kg/m³.
					ws4.Cell(94, 7).Value = meanDensity * 1000.0;
					ws4.Cell(94, 7).Style.NumberFormat.Format = "#,0\" Kg/m³\"";
					// rWS is the strength averaged over holes with non-booster explosive, as
					// computed above.
					ws4.Cell(95, 7).Value = F.rWS;
					ws4.Cell(95, 7).Style.NumberFormat.Format = "#,0";
					ws4.Cell(96, 7).Value = F.rockFactor;
					ws4.Cell(96, 7).Style.NumberFormat.Format = "#,0.00";
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
