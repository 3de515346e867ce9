/*
 * Builds manual charge rules for a set of boreholes from a grid of explosive rows that the user
 * fills in. Each row holds a product, a total quantity for all holes, a unit, a kg checkbox and a
 * derived per-hole value; update keeps the unit and per-hole columns in step with each edit. OK
 * either spreads the totals straight into each hole's InputedChargeList, or, when the discount
 * flag is set, removes the bulk and cartridge already recorded on the terrain. It then builds one
 * rule list per hole and merges identical lists, then adds them to Main.AllChargeRules. Both OK
 * paths and Cancel close the panel by disposing every ManuallyCharge hosted in the XNA control.
 */
using DevComponents.DotNetBar.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using DevComponents.DotNetBar;

namespace WinFormsGraphicsDevice.Controles
{
	public partial class ManuallyCharge : UserControl
	{
		/// <summary>
		/// Host form; it supplies the XNA control that holds this panel, the global rule list and
		/// the translations.
		/// </summary>
		Main Main;
		/// <summary>
		/// Holes to charge, shared by reference with the caller; their rule codes, crushing and
		/// charge lists are changed in place.
		/// </summary>
		List<Borehole> boreholes = new List<Borehole>();
		/// <summary>
		/// Cached in mountLabelInformation and used as the divisor for per-hole values and booster
		/// splitting.
		/// </summary>
		int numberOfHoles;
		/// <summary>
		/// Sum of getVolumeCharge over all holes; bulk kg per unit of this volume gives the bulk
		/// utilization ratio.
		/// </summary>
		double volumeHoles;
		/// <summary>
		/// Sum of charge length (Length minus Stemming) over all holes; cartridge units per metre
		/// are worked out against it.
		/// </summary>
		double lengthHoles;
		/// <summary>
		/// While false, update returns at once, so a row that is still being filled in is not
		/// processed.
		/// </summary>
		bool canChange = true;
		/// <summary>
		/// Text of the cell the user entered, restored by CellEndEdit when the new quantity does
		/// not parse.
		/// </summary>
		string backup = "";
		List<Explosives> allExplosives = new List<Explosives>();
		/// <summary>
		/// When true, OK runs the rule-building path that subtracts charges already recorded; when
		/// false it uses newOkbuttonManuallyCharge.
		/// </summary>
		bool descount;
		
		/// <summary>
		/// This overload leaves the discount flag off, so OK fills InputedChargeList directly.
		/// </summary>
		public ManuallyCharge(Main Main, List<Borehole> boreholes)
		{
			this.boreholes = boreholes;
			this.Main = Main;
			this.descount = false;
			// InitializeComponent must run first, since mountLabelInformation writes to labels it
			// creates.
			InitializeComponent();
			mountLabelInformation();
		}

		/// <summary>
		/// This overload turns on subtraction of the charges already recorded when the flag is set.
		/// </summary>
		public ManuallyCharge(Main Main, List<Borehole> boreholes, bool useDescount)
		{
			this.boreholes = boreholes;
			this.Main = Main;
			this.descount = useDescount;
			InitializeComponent();
			mountLabelInformation();
		}

		private void mountLabelInformation()
		{
			// Shows the hole count with no decimals and the total charge volume with one decimal.
			totalOfHoles.Text = String.Format("{0:0}", boreholes.Count);
			chargeVolume.Text = String.Format("{0:0.0}", boreholes.Sum(x => x.getVolumeCharge));
			numberOfHoles = boreholes.Count;
			volumeHoles = boreholes.Sum(x => x.getVolumeCharge);
			lengthHoles = boreholes.Sum(x => (x.Length - x.Stemming));
			// DECK entries are left out of the products offered in each row's combo box and of the
			// name lookups made by OK and update.
			allExplosives = DatabaseExtraction.getExplosives().Where(x => x.ExplosiveName != "DECK").ToList();
		}



		/// <summary>
		/// Cancel: disposes every ManuallyCharge in the XNA host, going backwards because disposing
		/// a control takes it out of the Controls collection.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			for (int q = this.Main.getXNA().Controls.Count - 1; q >= 0; q--)
			{
				if (this.Main.getXNA().Controls[q].GetType() == typeof(ManuallyCharge))
				{
					this.Main.getXNA().Controls[q].Dispose();
				}
			}
		}




        /// <summary>
        /// Spreads each grid total over the holes and appends one InputedChargeAuxiliar per product
        /// per hole, without building charge rules. Exceptions are swallowed, so the panel stays
        /// open with no message.
        /// </summary>
        private void newOkbuttonManuallyCharge()
        {
            try
            {
				// Columns read: 1 product name, 2 total quantity, 3 unit, 4 kg checkbox, 5
				// per-hole value; a DECK row gets quantity 0.
				List<manuallyFeedCharge> manually = new List<manuallyFeedCharge>();
				for (int i = 0; i < dataGrid.Rows.Count; i++)
				{
					manually.Add(new manuallyFeedCharge()
					{
						number = i+1,
						explosive = allExplosives.First(x => x.ExplosiveName == dataGrid[1, i].Value.ToString()).getCopy(),
						qty = dataGrid[1, i].Value.ToString()== "DECK" ? 0: NumberComaDotChoose.DotComaSelection(dataGrid[2, i].Value.ToString()),
						unity = dataGrid[3, i].Value.ToString(),
						valuePerHole = NumberComaDotChoose.DotComaSelection(dataGrid[5, i].Value.ToString()),
						useKg = Convert.ToBoolean(dataGrid[4, i].Value)
					});
				}
				// A product counts as repeated when its name appears on more than one row; the
				// whole input is then rejected.
				if (manually.Any(x => manually.Count(p => p.explosive.ExplosiveName == x.explosive.ExplosiveName) > 1))
				{
                    ToastNotification.Show(this, Translation.getTranslation("You can't repeat products...", this.Main), null, 3000, eToastGlowColor.Blue);
                    return;
				}
				List<Borehole> l = this.boreholes;
				if (l.Count == 0)
				{
                    ToastNotification.Show(this, Translation.getTranslation("You can't use ghost holes for this operation...", this.Main), null, 3000, eToastGlowColor.Blue);
                    return;
				}
				// Total charge volume of the selected holes, used to split bulk and cartridge
				// totals in proportion to each hole's volume.
				double l1 = l.Sum(x => x.getVolumeCharge);
				for (int i = 0; i < l.Count; i++)
				{
					var borehole = l[i];
					for (int j = 0; j < manually.Count; j++)
					{
						double a = 0;
						switch(manually[j].explosive.TypeExplosive)
						{
							// Boosters are whole units dealt out round-robin from the first hole.
							// For example, 5 units over 3 holes gives 2, 2 and 1; a fractional
							// total such as 2.5 still deals 3 units.
							case Explosives.typeOfExplosive.booster:
								List<int> c = new List<int>();
								for (int q = 0; q < l.Count; q++)
								{
									c.Add(0);
								}
								double min = manually[j].qty;
								int index = 0;
								while (min > 0)
								{
									c[index]++;
									min--;
									index = (index + 1) % l.Count;
								}
								a = c[i];
								break;
							case Explosives.typeOfExplosive.bulk:
								// Proportional split, for example 100 kg with total volume 50 and
								// hole volume 10 gives 20 kg; if the total volume is nearly zero,
								// each hole gets an even share.
								a = l1 < 0.001 ? manually[j].qty / l.Count : manually[j].qty / l1 * borehole.getVolumeCharge;
								break;
							case Explosives.typeOfExplosive.cartridge:
								if (manually[j].useKg)
								{
									a = l1 < 0.001 ? manually[j].qty / l.Count : manually[j].qty / l1 * borehole.getVolumeCharge;
								}
								else
								{
									// Cartridge counts are turned into kg with the product Weight
									// before the same proportional split.
									a = l1 < 0.001 ? manually[j].qty * manually[j].explosive.Weight / l.Count : manually[j].qty * manually[j].explosive.Weight / l1 * borehole.getVolumeCharge;
								}
								break;
						}
						// Entries are added to whatever the hole already holds, so each OK press
						// stacks more charge on the holes.
						borehole.InputedChargeList.Add(new InputedChargeAuxiliar()
						{
							Explosive = manually[j].explosive,
							Quantity = a
						});
					}
				}
                ToastNotification.Show(this.Main, "Boreholes loaded...", null, 3000, eToastGlowColor.Blue);
				for (int q = this.Main.getXNA().Controls.Count - 1; q >= 0; q--)
				{
					if (this.Main.getXNA().Controls[q].GetType() == typeof(ManuallyCharge))
					{
						this.Main.getXNA().Controls[q].Dispose();
					}
				}
			}
			catch { }
        }

		/// <summary>
		/// With the discount flag set, builds per-hole ChargeRule lists, merges identical ones
		/// under one code, and recalculates every hole from Main.AllChargeRules.
		/// </summary>
		private void buttonOk_Click(object sender, EventArgs e)
        {
			try
			{
				if(!descount)
                {
					newOkbuttonManuallyCharge();
					return;
                }
                List<manuallyFeedCharge> manually = new List<manuallyFeedCharge>();
				for (int i = 0; i < dataGrid.Rows.Count; i++)
                {
					manually.Add(new manuallyFeedCharge()
					{
						number = i + 1,
						explosive = allExplosives.First(x => x.ExplosiveName == dataGrid[1, i].Value.ToString()).getCopy(),
						qty = dataGrid[1, i].Value.ToString() == "DECK" ? 0 : NumberComaDotChoose.DotComaSelection(dataGrid[2, i].Value.ToString()),
						unity = dataGrid[3, i].Value.ToString(),
						valuePerHole = NumberComaDotChoose.DotComaSelection(dataGrid[5, i].Value.ToString()),
						useKg = Convert.ToBoolean(dataGrid[4, i].Value)
					});
                }
				if(manually.Any(x=>manually.Count(p=>p.explosive.ExplosiveName == x.explosive.ExplosiveName)>1))
                {
                    ToastNotification.Show(this, Translation.getTranslation("You can't repeat products...", this.Main), null, 3000, eToastGlowColor.Blue);
                    return;
                }
				// Replaced on each press with one rule per grid row, separate from the per-hole
				// rules built below.
				this.Main.ManuallyFeedingChargeRule = new List<ChargeRule>();
				// Total kg over all rows: a row with the kg box ticked counts its quantity, and
				// other rows count quantity times unit Weight.
				double totalKg = 0;
				for (int i = 0; i < manually.Count; i++)
                {
					if(manually[i].useKg)
                    {
						totalKg += manually[i].qty;
                    }
					else
                    {
						if(!(manually[i].explosive.ExplosiveName == "DECK"))
                        {
							totalKg += manually[i].qty * manually[i].explosive.Weight;
                        }
                    }
                }
				for(int i = 0; i < manually.Count; i++)
                {
					this.Main.ManuallyFeedingChargeRule.Add(new ChargeRule()
					{
						Code = 1,
						DeckNumber = 1,
						Explosive = manually[i].explosive,
						Metric = true,
						Qty = manually[i].explosive.TypeExplosive == Explosives.typeOfExplosive.booster ? totalKg*0.1: manually[i].useKg ? manually[i].qty: manually[i].qty * manually[i].explosive.Weight,
						RuleName = "",
						TotalKilosExplosive = manually[i].explosive.TypeExplosive == Explosives.typeOfExplosive.booster ? totalKg * 0.1 : manually[i].useKg ? manually[i].qty : manually[i].qty * manually[i].explosive.Weight
					});
					// A cartridge rule is raised to at least 10% of the total, for example 15 kg
					// when the total is 150 kg.
					if(this.Main.ManuallyFeedingChargeRule.Last().Explosive.TypeExplosive == Explosives.typeOfExplosive.cartridge && this.Main.ManuallyFeedingChargeRule.Last().Qty < totalKg*0.1)
                    {
						this.Main.ManuallyFeedingChargeRule.Last().Qty = totalKg * 0.1;
						this.Main.ManuallyFeedingChargeRule.Last().TotalKilosExplosive = totalKg * 0.1;
                    }
                }
				// Adds the quantities of rows with the same product into the first such row, then
				// removes the later rows.
				List<int> remove = new List<int>();
                for (int i = 0; i < manually.Count - 1; i++)
                {
					for (int j = i + 1; j < manually.Count; j++)
                    {
						if(manually[i].explosive.ExplosiveName == manually[j].explosive.ExplosiveName)
                        {
							manually[i].qty += manually[j].qty;
							manually[i].valuePerHole += manually[j].valuePerHole;
							remove.Add(j);
                        }
                    }
                }
				remove = remove.Distinct().OrderBy(x => x).ToList();
				// Removal runs from the highest index so that earlier indices stay valid.
				for(int j = remove.Count-1; j >= 0; j--)
                {
					manually.RemoveAt(remove[j]);
                }
				// Rejects the input when any remaining row has a quantity under 0.01.
				if(manually.Any(x=>x.qty<0.01))
                {
                    ToastNotification.Show(this, Translation.getTranslation("Select products and quantities...", this.Main), null, 3000, eToastGlowColor.Blue);
                    return;
                }
				List<manuallyFeedCharge> allsBoosters = new List<manuallyFeedCharge>();
				List<manuallyFeedCharge> allsCartridges = new List<manuallyFeedCharge>();
				List<manuallyFeedCharge> allsBulks = new List<manuallyFeedCharge>();
				if (manually.Any(x => x.explosive.TypeExplosive == Explosives.typeOfExplosive.booster))
				{
					allsBoosters = manually.Where(x => x.explosive.TypeExplosive == Explosives.typeOfExplosive.booster).ToList();
				}
				if (manually.Any(x => x.explosive.TypeExplosive == Explosives.typeOfExplosive.cartridge))
				{
					allsCartridges = manually.Where(x => x.explosive.TypeExplosive == Explosives.typeOfExplosive.cartridge).ToList();
				}
				if (manually.Any(x => x.explosive.TypeExplosive == Explosives.typeOfExplosive.bulk))
				{
					allsBulks = manually.Where(x => x.explosive.TypeExplosive == Explosives.typeOfExplosive.bulk).ToList();
				}
				if (descount)
				{
					double sumMinimumExplosive = 0;
					double sumMinimumExplosiveCartridge = 0;
					// Totals the bulk and cartridge kg already recorded in every borehole of the
					// terrain; these are the minimums the new totals must cover.
					foreach (var r in this.Main.getTerrain().BoreholesList)
                    {
						if(r.ExplosivesAndQuantities1.Any(x=>x.explosive.TypeExplosive == Explosives.typeOfExplosive.bulk))
                        {
							sumMinimumExplosive += r.ExplosivesAndQuantities1.Where(x => x.explosive.TypeExplosive == Explosives.typeOfExplosive.bulk).Sum(x => x.totalExplosive);
                        }
						if (r.ExplosivesAndQuantities1.Any(x => x.explosive.TypeExplosive == Explosives.typeOfExplosive.cartridge))
						{
							sumMinimumExplosiveCartridge += r.ExplosivesAndQuantities1.Where(x => x.explosive.TypeExplosive == Explosives.typeOfExplosive.cartridge).Sum(x => x.totalExplosive);
						}
					}
					if(allsBulks.Count>0)
                    {
						// If the bulk total is below the minimum, a warning is shown and bulk is
						// dropped from this operation; otherwise only the excess is kept, split in
						// the old proportions. For example, 60 and 40 kg against a minimum of 50
						// become 30 and 20.
						if(allsBulks.Sum(x=>x.qty)<sumMinimumExplosive)
                        {
							MessageBox.Show("You need to use a minimum of " + String.Format("{0:0.00}", sumMinimumExplosive) + " Kg of bulk for this operation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							allsBulks = new List<manuallyFeedCharge>();
						}
						else
                        {
							double sum = allsBulks.Sum(x => x.qty) - sumMinimumExplosive;
							List<double> ratios = new List<double>();
							for (int j = 0; j < allsBulks.Count; j++)
							{
								ratios.Add(allsBulks[j].qty / allsBulks.Sum(x => x.qty));
							}
							for (int j = 0; j < allsBulks.Count; j++)
							{
								allsBulks[j].qty = sum * ratios[j];
							}
						}
                    }
					if(allsCartridges.Count>0)
                    {
						// Cartridges given in units are turned into kg so they can be compared
						// with the minimum; their indices are kept to convert them back after
						// rescaling.
						List<int> changed = new List<int>();
                        for (int j = 0; j < allsCartridges.Count; j++)
                        {
							if(!allsCartridges[j].useKg)
                            {
								changed.Add(j);
								allsCartridges[j].useKg = true;
								allsCartridges[j].qty = allsCartridges[j].qty * allsCartridges[j].explosive.Weight;
							}
                        }
						if (allsCartridges.Sum(x => x.qty) < sumMinimumExplosiveCartridge)
                        {
							MessageBox.Show("You need use a minimum of " + String.Format("{0:0.00}", sumMinimumExplosiveCartridge) + " Kg of cartridge for this operation.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							allsCartridges = new List<manuallyFeedCharge>();
						}
						else
                        {
							double sum = allsCartridges.Sum(x => x.qty) - sumMinimumExplosiveCartridge;
							List<double> ratios = new List<double>();
							for (int j = 0; j < allsCartridges.Count; j++)
							{
								ratios.Add(allsCartridges[j].qty / allsCartridges.Sum(x => x.qty));
							}
							for (int j = 0; j < allsCartridges.Count; j++)
							{
								allsCartridges[j].qty = sum * ratios[j];
							}
						}
						// The index check stops the loop when the cartridge list was emptied by a
						// failed minimum.
						for (int j = 0; j < changed.Count && changed[j] < allsCartridges.Count; j++)
						{
							var index = changed[j];
							allsCartridges[index].useKg = false;
							allsCartridges[index].qty = allsCartridges[index].qty / allsCartridges[index].explosive.Weight;
						}
					}
				}
				List<double> residualBooster = new List<double>();
                if (allsBoosters.Count>0)
                {
					for(int i = 0; i < allsBoosters.Count; i++)
                    {
						// Whole boosters per hole, with the remainder kept for later. For example,
						// 7 units over 3 holes gives 2 each and a remainder of 1, so the first
						// hole gets 3.
						double util = Math.Floor(allsBoosters[i].qty / numberOfHoles);
						allsBoosters[i].utilizationRatio = util;
						residualBooster.Add(allsBoosters[i].qty - util * numberOfHoles);
					}

				}
				if(allsCartridges.Count>0)
                {
					for(int i = 0; i < allsCartridges.Count; i++)
                    {
						// Cartridge units per metre of total charge length, for example 30 units
						// over 60 m is 0.5 per metre.
						double util = (allsCartridges[i].useKg? allsCartridges[i].qty / allsCartridges[i].explosive.Weight: allsCartridges[i].qty) / lengthHoles;
						allsCartridges[i].utilizationRatio = util;
                    }
                }
				if(allsBulks.Count>0)
                {
					for (int i = 0; i < allsBulks.Count; i++)
					{
						// Bulk kg per unit of total charge volume; a hole's kg is this times its
						// own volume.
						double util = allsBulks[i].qty / volumeHoles;
						allsBulks[i].utilizationRatio = util;
					}
				}
				// New codes start one past the highest code in use, and never below 1; each hole
				// then gets the next code in turn.
				int code = 1;
                if (Main.AllChargeRules.Count > 0)
                {
					code = Main.AllChargeRules.Max(x => x.Code) + 1;
					code = Math.Max(code, 1);
                }
				List<List<ChargeRule>> AllChargesRules = new List<List<ChargeRule>>();
				for (int i = 0; i < boreholes.Count; i++)
                {
					List<ChargeRule> l = new List<ChargeRule>();
					double totalVolumeCharge = 0;
					var borehole = boreholes[i];
					// Crushing is reset and is set again only when the cartridges overflow the
					// space left by the boosters.
					borehole.Crushing = 0;
					double lenghtCharge = borehole.Length - borehole.Stemming;
					double totalCartridge = 0;
                    for (int j=0; j < allsBoosters.Count;j++)
                    {
						double round = 0.0;
						// A remainder of 1 or more, or a fractional one, gives one extra booster
						// to each hole in turn until it is used up.
						if(residualBooster[j]>0)
                        {
							round = 1;
							residualBooster[j]--;
                        }
						l.Add(new ChargeRule()
						{
							Code = code,
							DeckNumber = 1,
							Explosive = allsBoosters[j].explosive.getCopy(),
							Metric = true,
							Qty = allsBoosters[j].utilizationRatio + round,
							RuleName = ""
						});
						// Length taken by boosters: count times the unit length of the product.
						totalCartridge += (allsBoosters[j].utilizationRatio+round) * allsBoosters[j].explosive.Length;
					}
					// Charge length left after boosters; cartridges are added only when some is
					// left.
					double residual = lenghtCharge - totalCartridge;
					double bulkLenght = 0;
					if ( residual > 0)
                    {
						for (int j = 0; j < allsCartridges.Count; j++)
						{
							l.Add(new ChargeRule()
							{
								Code = code,
								DeckNumber = 1,
								Explosive = allsCartridges[j].explosive.getCopy(),
								Metric = true,
								Qty = allsCartridges[j].utilizationRatio * (borehole.Length - borehole.Stemming),
								RuleName = ""
							});
							// Although named for bulk, this adds up the length taken by
							// cartridges, while totalVolumeCharge adds up their volume.
							bulkLenght += allsCartridges[j].utilizationRatio * (borehole.Length - borehole.Stemming) * allsCartridges[j].explosive.Length;
							totalVolumeCharge += allsCartridges[j].utilizationRatio * (borehole.Length - borehole.Stemming) * allsCartridges[j].explosive.volume();
						}
						if (bulkLenght > residual)
                        {
							// Overflow as a percentage of the cartridge length, for example 5 m of
							// cartridges in 4 m of space gives 20.
							double procent = (bulkLenght - residual) / bulkLenght;
							borehole.Crushing = procent * 100;
						}
					}
					// Volume-equivalent of all bulks (kg divided by density); bulkQty is this
					// product's share of it.
					double totalEquivalent = allsBulks.Sum(x => x.qty / x.explosive.Density);
					for (int j = 0; j < allsBulks.Count; j++)
                    {
						double bulkQty = allsBulks[j].qty / allsBulks[j].explosive.Density / totalEquivalent;
						if(borehole.getVolumeCharge-totalVolumeCharge>0)
                        {
							// densityOwned is this product's share of the hole volume, newQty its
							// kg in this hole, and lengthBulk its share of the charge length.
							double densityOwned = bulkQty * borehole.getVolumeCharge;
							double newQty = allsBulks[j].utilizationRatio * borehole.getVolumeCharge;
							double lengthBulk = (borehole.Length - borehole.Stemming) * bulkQty;
							double volumeUsed = 0;
							// The volume already taken by cartridges is charged to this bulk only
							// as far as its length covers the boosters and cartridges. With full
							// cover it takes all of that volume; if the booster length alone
							// covers it, it takes none and shortens the booster length left;
							// otherwise it takes the covered part.
							if (lengthBulk >= bulkLenght + totalCartridge)
                            {
								volumeUsed = totalVolumeCharge;
								bulkLenght = 0;
								totalVolumeCharge = 0;
                            }
							else if (totalCartridge >= lengthBulk)
                            {
								volumeUsed = 0;
								totalCartridge -= lengthBulk;
                            }
							else
                            {
								var myResidual = (bulkLenght + totalCartridge - lengthBulk) / bulkLenght;
								volumeUsed = totalVolumeCharge * (1 - myResidual);
								totalVolumeCharge *= myResidual;
								bulkLenght *= myResidual;
								totalCartridge = 0;
							}
							
							// Density fitted so that newQty kg fills the remaining volume.
							double densityCalculated = newQty / (densityOwned - volumeUsed);
							// Only a negative stored density is replaced, so the first hole to
							// reach here sets it and later holes reuse it.
							if (allsBulks[j].density < 0)
                            {
								allsBulks[j].density = densityCalculated;
							}
                            else
                            {
								densityCalculated = allsBulks[j].density;
							}
							l.Add(new ChargeRule() { 
							Code = code,
							DeckNumber = 1,
							Explosive = allsBulks[j].explosive.getCopy(),
							Metric = false,
							Qty = bulkQty * 100,
							RuleName = ""
							});
                            // The density divided by 1000, to two decimals, is added to the rule's
                            // product name and also set as its Density.
                            l.Last().Explosive.ExplosiveName = l.Last().Explosive.ExplosiveName + "(" + String.Format("{0:0.00}", densityCalculated / 1000.0) + ")";
                            l.Last().Explosive.Density = densityCalculated / 1000.0;
						}
						
                    }
					AllChargesRules.Add(l);
					borehole.ChargeRuleCode = code;
					code++;
                }
				List<int> indexs = new List<int>();
				for (int i = 0; i < AllChargesRules.Count - 1; i++)
                {
					for (int m = i + 1; m < AllChargesRules.Count; m++)
					{
						var all1 = AllChargesRules[i];
						var all2 = AllChargesRules[m];
						// Lists whose first index is already marked for removal are not used as
						// merge targets. Matching lists must have the same count and be equal rule
						// by rule in the same order.
						if(all1.Count==all2.Count && all2.Count>0 && !indexs.Any(x=>x==i))
                        {
							bool equal = true;
							for (int p = 0; p < all1.Count; p++)
							{
								if (!ChargeRule.compareTwoChargeRules(all1[p], all2[p]))
								{
									equal = false;
									break;
								}
							}
                            if(equal && !indexs.Any(x=>x==m))
                            {
								indexs.Add(m);
								// Holes that pointed to the duplicate list's code are pointed to
								// the kept list's code.
								for (int p = 0; p < this.boreholes.Count; p++)
								{
									if(this.boreholes[p].ChargeRuleCode == AllChargesRules[m].First().Code)
                                    {
										this.boreholes[p].ChargeRuleCode = AllChargesRules[i].First().Code;
                                    }
								}
							}
                        }
					}
                }
				indexs = indexs.Distinct().OrderBy(x => x).ToList();
                // Removal runs from the highest index so that lower indices stay valid.
                for (int i = indexs.Count-1; i >= 0; i--)
                {
					AllChargesRules.RemoveAt(indexs[i]);
                }
				for (int i = 0; i < AllChargesRules.Count; i++)
				{
					this.Main.AllChargeRules.AddRange(AllChargesRules[i]);
				}
				for (int i = 0; i < boreholes.Count; i++)
				{
					// Each hole is updated before its charge is worked out from its rule code and
					// the global rule list.
					boreholes[i].update();
					ChargeRule.calculateChargeCylinder(boreholes[i].ChargeRuleCode, boreholes[i], Main.AllChargeRules);
				}
				ToastNotification.Show(this.Main, "Boreholes loaded...", null, 3000, eToastGlowColor.Blue);
				// Closes the panel the same way Cancel does; reached only when no step above
				// threw.
				for (int q = this.Main.getXNA().Controls.Count - 1; q >= 0; q--)
				{
					if (this.Main.getXNA().Controls[q].GetType() == typeof(ManuallyCharge))
					{
						this.Main.getXNA().Controls[q].Dispose();
					}
				}
			}
			catch
            {
				
            }
        }

        /// <summary>
        /// Adds a row numbered from 1. Its product column becomes a combo box of allExplosives set
        /// to the first entry, with quantity and per-hole value set to 0.00.
        /// </summary>
        private void buttonAddDetonator_Click(object sender, EventArgs e)
        {
			try
			{
				dataGrid.Rows.Add();
				// Keeps update from running while the new row's cells are being filled; the flag
				// is set back before update is called at the end.
				canChange = false;
				int index = dataGrid.Rows.Count - 1;
				dataGrid[0, index].Value = String.Format("{0:0}", index + 1);
				DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
				for (int i = 0; i < allExplosives.Count; i++)
				{
					cell.Items.Add(allExplosives[i].ExplosiveName);
				}
				// Indexing Items[0] throws when the explosive list is empty, and the catch then
				// leaves a bare row.
				cell.Value = cell.Items[0];
				dataGrid[1, index] = cell;
				dataGrid[2, index].Value = String.Format("{0:0.00}", 0);
				// The starting unit comes from the first product's type; update then corrects it
				// for each row.
				dataGrid[3, index].Value = allExplosives.First().TypeExplosive == Explosives.typeOfExplosive.booster ? "Kg" : "Ud";
				dataGrid[5, index].Value = String.Format("{0:0.00}", 0);
				dataGrid.ForeColor = Color.Black;
				// Only product and quantity can be edited at column level; update makes the kg
				// checkbox editable per cell for cartridges.
				dataGrid.Columns[0].ReadOnly = true;
				dataGrid.Columns[1].ReadOnly = false;
				dataGrid.Columns[2].ReadOnly = false;
				dataGrid.Columns[3].ReadOnly = true;
				dataGrid.Columns[4].ReadOnly = true;
				dataGrid.Columns[5].ReadOnly = true;
				canChange = true;
				update();
			}
			catch(Exception)
			{ }
		}

        private void buttonDetonatorDelete_Click(object sender, EventArgs e)
        {
			// Removes every row, not just the selected one.
			dataGrid.Rows.Clear();

		}

        private void dataGrid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
			try
			{
				// Commits a combo or checkbox change at once, so update reads the new value
				// instead of the old committed one.
				if (dataGrid.IsCurrentCellDirty)
				{
					dataGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
					update();
				}
			}
			catch { }
        }

		/// <summary>
		/// Sets each row's kg checkbox editability, unit text and per-hole value from the chosen
		/// product. The first failing row, such as a product name not in the list, ends the pass
		/// through the catch.
		/// </summary>
		private void update()
        {
			try
			{
				if (!canChange)
				{
					return;
				}
				for (int i = 0; i < dataGrid.Rows.Count; i++)
				{
					var explosive = allExplosives.First(x => x.ExplosiveName == dataGrid[1, i].Value.ToString());
					if (explosive.TypeExplosive == Explosives.typeOfExplosive.cartridge)
					{
						dataGrid[4, i].ReadOnly = false;
					}
					else
					{
						dataGrid[4, i].ReadOnly = true;
					}
					// Non-DECK boosters always use kg and have their checkbox cleared; DECK rows
					// use m/hole; ticked cartridges use kg; everything else uses Ud.
					if (explosive.TypeExplosive == Explosives.typeOfExplosive.booster)
                    {
						if (explosive.ExplosiveName != "DECK")
						{
							dataGrid[4, i].Value = false;
							dataGrid[3, i].Value = "Kg";
						}
						else
						{
							dataGrid[3, i].Value = "m/hole";
						}
					}
					else if (explosive.TypeExplosive == Explosives.typeOfExplosive.cartridge && Convert.ToBoolean(dataGrid[4, i].Value))
					{
						dataGrid[3, i].Value = "Kg";
					}
					else
					{
						dataGrid[3, i].Value = "Ud";
					}
					if(explosive.ExplosiveName != "DECK")
                    {
						if(dataGrid[2, i].Value != null)
                        {
							// Per-hole value is the total divided by the hole count, for example
							// 12 over 4 holes shows 3.00.
							dataGrid[5, i].Value = String.Format("{0:0.00}", NumberComaDotChoose.DotComaSelection(dataGrid[2, i].Value.ToString()) / numberOfHoles);
						}
					}
                    else
                    {
						// For DECK the entered value is already per hole, so it is copied
						// unchanged.
						dataGrid[5, i].Value = String.Format("{0:0.00}", NumberComaDotChoose.DotComaSelection(dataGrid[2, i].Value.ToString()));
					}
				}
			}
			catch { }
        }

        private void dataGrid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
			try
			{
				// Keeps the cell's text from before the edit, using an empty string for a null
				// value.
				backup = dataGrid[e.ColumnIndex, e.RowIndex].Value?.ToString() ?? "";
			}
			catch { }
        }

        private void dataGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
			try
			{
				// Only quantity edits are checked. Parsable text is normalized to two decimals
				// through DotComaSelection; otherwise the backup text is put back, since
				// formatting a string argument leaves it as it was.
				if (e.ColumnIndex == 2)
				{
					double vs;
					if (double.TryParse(dataGrid[2, e.RowIndex].Value.ToString(), out vs))
					{
						dataGrid[2, e.RowIndex].Value = String.Format("{0:0.00}", NumberComaDotChoose.DotComaSelection(dataGrid[2, e.RowIndex].Value.ToString()));
						update();
					}
					else
					{
						dataGrid[2, e.RowIndex].Value = String.Format("{0:0.00}", backup);
						update();
					}
				}
			}
			catch { }
        }
    }
}
