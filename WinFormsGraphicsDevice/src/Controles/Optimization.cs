/*
 * Dialog for tuning a blast pattern: burden, spacing, stemming, subdrilling and hole count. The
 * values are checked against ratio limits, a fragmentation target and a cost estimate, and the
 * result can be pushed into the terrain. The constructor fills the inputs from a saved metric
 * backup and from the explosives in the terrain's boreholes, then converts to imperial display
 * units when the configuration is not metric. Load renames unit labels, sets canChange and runs
 * calculate; after that every input change calls calculate, which refreshes the derived labels,
 * the seven pass/fail icons and allOk. Optimize runs the external optimizer on a BackgroundWorker
 * and writes its results back with canChange off. Closing saves metric values as the next backup
 * and, after Apply Pattern, calls Main.callApplyPattern.
 */
using DevComponents.Editors;
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static WinFormsGraphicsDevice.Class.Elements_Class.Borehole.ChargeRule;
using WinFormsGraphicsDevice.Class.Utilities;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Logging;
using static WinFormsGraphicsDevice.Class.Elements_Class.Explosives;
using Explosives = WinFormsGraphicsDevice.Class.Elements_Class.Explosives;
using WinFormsGraphicsDevice.Class.TerrainClass;

namespace WinFormsGraphicsDevice.Controles
{
    public partial class Optimization : Form
    {
        /// <summary>
        /// A new instance is made on every Optimize click, so each run attaches its completion and
        /// work handlers to its own worker.
        /// </summary>
        private BackgroundWorker BackgroundWorker = new BackgroundWorker();
        private Main Main;
        /// <summary>
        /// canChange gates the ValueChanged handlers: it stays false until Load finishes and during
        /// optimizer write-back, so batches of assignments do not each trigger calculate. allOk is
        /// true only when all seven checks in calculate passed. isMetric is cleared in Load for
        /// imperial configurations and picks the branch in DoWork.
        /// </summary>
        bool canChange = false, allOk = true, isMetric = true;
        /// <summary>
        /// Carries an optimizer error from DoWork to RunWorkerCompleted, where it is shown as a
        /// toast and then reset to null.
        /// </summary>
        private Exception excelExeption;
        /// <summary>
        /// Set by the Apply Pattern button so that FormClosed asks Main to apply the pattern after
        /// the dialog closes.
        /// </summary>
        bool applyPattern = false;
        /// <summary>
        /// Conversion factors: multiply a metric value by one to get the display value, divide a
        /// display value by it to get metric. For example, 102 mm × 0.03937 ≈ 4.02 in. The
        /// constructor sets all of them to 1 in metric mode, so the same formulas serve both unit
        /// systems.
        /// </summary>
        public double mm_2_in = 0.03937;
        public double m_2_ft = 3.281;
        public double kgBYm3_2_lbBYyd3 = 1.685779;
        public double mBYm3_2_lbBYlb3 = 0.83639;
        public double kg_2_lb = 2.205;
        public double m_2_yd = 3.281;
        public double gBycm3_2_lbBYyd3 = 1685.7798;
        public double m3_2_yd3 = 1.308;
        public double m3_2_ft3 = 35.31;
        /// <summary>
        /// These convert unit prices rather than quantities: 4 per kg × 0.453514 ≈ 1.81 per lb, and
        /// a price per metre × 0.914076 gives a price per yard.
        /// </summary>
        public double costKg2Lb = 0.453514;
        public double costM2Yd = 0.914076;

        /// <summary>
        /// Calculated using the Calculate Borehole functionality.
        /// </summary>
        public double boreholeLenght;

        /// <summary>
        /// Calculated using the Calculate Borehole functionality.
        /// </summary>
        public double boreholePowderFactor;

        /// <summary>
        /// Calculated using the Calculate Borehole functionality.
        /// </summary>
        public double boreholeChargeHeight;

        /// <summary>
        /// InitializeComponent must run before any value is set, because it creates the inputs.
        /// canChange is still false here, so every assignment below returns early from its
        /// ValueChanged handler. Any exception ends the setup silently, and inputs not yet assigned
        /// keep their designer defaults.
        /// </summary>
        public Optimization(Main Main, backupInformationOptimization backupInformationOptimization)
        {
            this.Main = Main;
            InitializeComponent();
            try
            {
                // In metric mode every factor becomes 1, so the later multiplications and
                // divisions leave values unchanged.
                if (Main.getConfiguration().IsMetric)
                {
                    mm_2_in = 1;
                    m_2_ft = 1;
                    kgBYm3_2_lbBYyd3 = 1;
                    mBYm3_2_lbBYlb3 = 1;
                    kg_2_lb = 1;
                    m_2_yd = 1;
                    gBycm3_2_lbBYyd3 = 1;
                    m3_2_yd3 = 1;
                    m3_2_ft3 = 1;
                    costKg2Lb = 1;
                    costM2Yd = 1;
                }
                if(backupInformationOptimization != null)
                {
                    // Backup values are stored in metric (see FormClosed); the imperial block
                    // below converts them into display units. m_2_ft and m_2_yd both hold 3.281.
                    burden.Value = backupInformationOptimization.burden;
                    spacing.Value = backupInformationOptimization.spacing;
                    stemming.Value = backupInformationOptimization.stemming;
                    subdrilling.Value = backupInformationOptimization.subdrilling;
                    numberOfHoles.Value = backupInformationOptimization.numberOfHoles;
                    // The backup holds a double, but the input is an IntegerInput, so the value is
                    // truncated.
                    rws.Value = (int)backupInformationOptimization.rws;
                    // The backup stores density multiplied by 1000, so 1200 becomes 1.2 in the
                    // input.
                    density.Value = backupInformationOptimization.density / 1000;
                    rockFactor.Value = backupInformationOptimization.rockfactor;
                    costSI.Value = backupInformationOptimization.costSi;
                    costBulk.Value = backupInformationOptimization.costExplosive;
                    costDrilling.Value = backupInformationOptimization.costDrilling;
                    porcentagemPassante.Value = (int)backupInformationOptimization.porcentagemPasante;
                    passanteMaximo.Value = (int)backupInformationOptimization.pasanteMaximo;
                }
                if (!Main.getConfiguration().IsMetric)
                {
                    // This runs after the backup is applied, because the backup is metric and must
                    // also be converted. Density, rock factor, rws and costSI are unit-independent
                    // here and are not scaled.
                    diameter.Value = diameter.Value * mm_2_in;
                    benchhigh.Value = benchhigh.Value * m_2_yd;
                    burden.Value = burden.Value * m_2_yd;
                    spacing.Value = spacing.Value * m_2_yd;
                    subdrilling.Value = subdrilling.Value * m_2_yd;
                    stemming.Value = stemming.Value * m_2_yd;
                    passanteMaximo.Value = passanteMaximo.Value * mm_2_in;
                    volume.Value = volume.Value * m3_2_yd3;
                    costBulk.Value = costBulk.Value * costKg2Lb;
                    costDrilling.Value = costDrilling.Value * costM2Yd;
                }
                // Calculate explosive required and volume blasted
                double explosiveWeight = Math.PI * Math.Pow(((double)diameter.Value / mm_2_in / 2000), 2) * (benchhigh.Value / m_2_yd + subdrilling.Value / m_2_yd - stemming.Value / m_2_yd) * density.Value * 1000 / kgBYm3_2_lbBYyd3;
                // Blasted volume per hole is burden × spacing × bench height; with designer
                // defaults that is 3 × 3 × 10 = 90. The preceding explosive weight is the
                // charge-column cross-section π(d/2000)², with d in mm giving a radius in metres.
                // It is multiplied by bench + subdrilling − stemming and by density × 1000. With
                // defaults: π × 0.051² ≈ 0.008171 m² × 11.1 m × 1000 ≈ 90.7 kg.
                double volumeBlasted = burden.Value * spacing.Value * benchhigh.Value / m3_2_ft3;

                // With the default figures this gives 90.7 / 90 × 1000 ≈ 1007.8. The label is
                // overwritten when Load calls calculate.
                double powderFactor = explosiveWeight / volumeBlasted * 1000; // kg/m3 or Lb/yd3
                this.powderFactor.Text = string.Format("{0:0.000}", powderFactor); 
                // Drilled length per hole divided by blasted volume; defaults give (10 + 2.1) / 90
                // ≈ 0.1344.
                this.specificDrilling.Text = string.Format("{0:0.0000}", (benchhigh.Value / m_2_yd + subdrilling.Value / m_2_yd) / volumeBlasted * mBYm3_2_lbBYlb3); // m/m3 or yd/yd3

                List<explosiveAndQuantity> bulkQuantities = new List<explosiveAndQuantity>();
                // Only boreholes with a non-negative LineNumber are considered.
                List<Borehole> boreholes = Main.getTerrain().BoreholesList.Where(x => x.LineNumber >= 0).ToList();
                for (int i = 0; i < boreholes.Count; i++)
                {
                    Borehole borehole = boreholes[i];
                    for (int j = 0; j < borehole.ExplosivesAndQuantities1.Count; j++)
                    {
                        // Bulk and cartridge entries are pooled into one list; every other
                        // explosive type is ignored here.
                        switch (borehole.ExplosivesAndQuantities1[j].explosive.TypeExplosive)
                        {
                            case typeOfExplosive.bulk:
                                {
                                    bulkQuantities.Add(
                                        borehole.ExplosivesAndQuantities1[j]
                                    );
                                    break;
                                }
                            case typeOfExplosive.cartridge:
                                {
                                    bulkQuantities.Add(
                                        borehole.ExplosivesAndQuantities1[j]
                                    );
                                    break;
                                }
                            default:
                                break;
                        }
                    }
                }
                if (bulkQuantities.Count > 0)
                {
                    // Quantity-weighted average price. For example, 100 at price 2 and 300 at
                    // price 4 gives (200 + 1200) / 400 = 3.5. If the total quantity is zero the
                    // result is NaN, both range comparisons fail, and the current value is kept.
                    double bulkPrice = bulkQuantities.Select(x => x.explosive.Price * x.totalExplosive).Sum() / bulkQuantities.Select(x => x.totalExplosive).Sum();
                    // A price outside the input's limits is rejected and the current value stays.
                    costBulk.Value = bulkPrice >= costBulk.MinValue && bulkPrice <= costBulk.MaxValue ? bulkPrice : costBulk.Value;
                    // Scales the per-kg figure to the display unit, which is the identity in
                    // metric mode.
                    costBulk.Value = costBulk.Value * costKg2Lb;
                }
                if(bulkQuantities.Count > 0)
                {
                    // Picks the entry whose explosive name occurs most often among the entries,
                    // counting entries rather than quantity. On a tie, the first such entry in
                    // list order wins, because OrderByDescending is stable.
                    var explosiveAndQuantity = bulkQuantities.Select(x => new { x, quantitie = bulkQuantities.Where(p => p.explosive.ExplosiveName == x.explosive.ExplosiveName).Count()}).OrderByDescending(x => x.quantitie).First();
                    // Explosive density × 1000 is checked against the input limits (0.01 to
                    // 100000); if it is out of range the current value is used, and either way the
                    // result is divided by 1000 for display.
                    density.Value = ((explosiveAndQuantity.x.explosive.Density * 1000) >= density.MinValue && (explosiveAndQuantity.x.explosive.Density * 1000) <= density.MaxValue ? (explosiveAndQuantity.x.explosive.Density * 1000) : density.Value * 1000) / 1000;
                    // RWS is applied only inside the input's 10–5000 range and is truncated to
                    // int.
                    rws.Value = explosiveAndQuantity.x.explosive.Rws >= rws.MinValue && explosiveAndQuantity.x.explosive.Rws <= rws.MaxValue ? (int)explosiveAndQuantity.x.explosive.Rws : rws.Value;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Runs once after construction. In imperial mode it rewrites the unit suffixes in label
        /// texts, then enables recalculation and computes once so every derived label and icon
        /// reflects the loaded values.
        /// </summary>
        private void Optimization_Load(object sender, EventArgs e)
        {
            try
            {
                if (!Main.getConfiguration().IsMetric)
                {
                    isMetric = false;
                    // Inches need a decimal place, whereas the designer format "0" suits whole
                    // millimetres.
                    NumericInputBase currentNumericInput = diameter;
                    currentNumericInput.DisplayFormat = "0.0";
                    for (int i = 0; i < Controls.Count; i++)
                    {
                        // An exact type match, so LabelX icons and any Label subclasses are
                        // skipped; label46 is left untouched by name.
                        if (Controls[i].GetType() == typeof(Label))
                        {
                            Label l = (Label)Controls[i];
                            if (l.Name != "label46")
                            {
                                // "(mm)" is replaced before "(m)"; the "(m)" pattern cannot match
                                // inside "(m³)" or "(m/m³)", because it needs the closing
                                // parenthesis right after "m".
                                l.Text = l.Text.Replace("(mm)", "(in)");
                                l.Text = l.Text.Replace("(m)", "(ft)");
                                l.Text = l.Text.Replace("(m³)", "(Yd³)");
                                l.Text = l.Text.Replace("(Kg/m³)", "(Lb/Yd³)");
                                l.Text = l.Text.Replace("(m/m³)", "(Yd/Yd³)");
                                l.Text = l.Text.Replace("(per Kg)", "(per Lb)");
                                l.Text = l.Text.Replace("(per meter)", "(per Yard)");
                            }
                        }
                    }
                }
                // Set only after all values and labels are final, so calculate runs once here
                // rather than once per assignment.
                canChange = true;
                calculate();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shared ValueChanged handler for nearly every input; it does nothing until Load has
        /// enabled canChange.
        /// </summary>
        private void diameter_ValueChanged(object sender, EventArgs e)
        {
            if (canChange == false)
                return;

            calculate();
        }

        /// <summary>
        /// Recomputes every derived figure from the current inputs and updates the labels, the cost
        /// and the seven check icons, setting allOk. Several steps assign input values; while
        /// canChange is true these fire ValueChanged, which runs a nested calculate to completion
        /// before this call continues. Any exception stops the update silently.
        /// </summary>
        private void calculate()
        {
            try
            {
                // Stemming longer than the drilled length is reset to half the bench height; e.g.
                // bench 10, subdrill 2.1, stemming 13 becomes 5.
                if (stemming.Value > benchhigh.Value + subdrilling.Value)
                    stemming.Value = benchhigh.Value / 2;

                // The same charge-weight formula as the constructor, but without the density-unit
                // divisor, so the result is kilograms per hole in both modes.
                double explosiveWeight = Math.PI * Math.Pow(((double)diameter.Value / mm_2_in / 2000), 2) * ((benchhigh.Value / m_2_yd + subdrilling.Value / m_2_yd) - stemming.Value / m_2_yd) * density.Value * 1000;
                // Works from metric values; boreholeLenght stays 0 until SetBoxesFromFragmentation
                // sets it from borehole statistics.
                double volumeBlasted = KCOUtils.GetVolumeBlastedPerHole(burden.Value / m_2_ft, spacing.Value / m_2_ft, boreholeLenght / m_2_ft, subdrilling.Value / m_2_ft, true);
                
                // The displayed powder factor comes from the last borehole statistics, not from
                // explosiveWeight, so it stays 0 until those statistics are applied.
                double powderFactor = boreholePowderFactor; // kg/m3 or Lb/yd3
                this.powderFactor.Text = string.Format("{0:0.000}", powderFactor); 
                this.specificDrilling.Text = string.Format("{0:0.0000}", (benchhigh.Value / m_2_yd + subdrilling.Value / m_2_yd) / volumeBlasted * mBYm3_2_lbBYlb3); // m/m3 or yd/yd3

                // Mean fragment size from rock factor, powder factor, charge weight per hole and
                // RWS; it feeds both the l7 label and the last check.
                double averageFragment = KCOUtils.CalculateAverageFragmentSize(rockFactor.Value, powderFactor, explosiveWeight, rws.Value); // mm or cm

                double benchHeightInMeters = benchhigh.Value / m_2_yd;
                
                // The uniformity index drives l4, the n-range check and the size-distribution
                // curve in rramler.
                double uniformityIndex = KCOUtils.CalculateUniformityIndex(burden.Value / m_2_ft, diameter.Value / mm_2_in, spacing.Value / m_2_ft, 0, boreholeChargeHeight, boreholeLenght / m_2_ft, true);

                // Units cancel, so the ratio is the same in both modes; e.g. 10 / 3 ≈ 3.33 passes
                // the default limit of 3.
                double stiffnessRatioValue = benchhigh.Value / burden.Value;

                // Log all values used in fragment size calculation
                Logger2.Log("Optimization - Fragment Size Parameters", new Dictionary<string, double>()
                {
                    { "rockFactor", rockFactor.Value },
                    { "powderFactor", powderFactor },
                    { "explosiveWeight", explosiveWeight },
                    { "rws", rws.Value },
                    { "calculatedXm", averageFragment }
                });

                // Log all values used in uniformity index calculation
                Logger2.Log("Optimization - Uniformity Index Parameters", new Dictionary<string, double>()
                {
                    { "burden", burden.Value },
                    { "diameter", diameter.Value / 1000 },
                    { "spacing", spacing.Value },
                    { "boreholeChargeHeight", boreholeChargeHeight },
                    { "boreholeLenght", boreholeLenght },
                    { "benchHeight", benchHeightInMeters },
                    { "calculatedN", uniformityIndex }
                });

                // Set label updates directly
                l1.Text = string.Format("{0:0.00}", spacing.Value / burden.Value);
                // These ratios are unitless, so they compare directly with the limit inputs
                // whatever the unit system.
                l2.Text = string.Format("{0:0.00}", stemming.Value / burden.Value);
                l3.Text = string.Format("{0:0.00}", subdrilling.Value / burden.Value);
                l4.Text = string.Format("{0:0.00}", uniformityIndex);
                l5.Text = string.Format("{0:0.00}", stiffnessRatioValue);
                // Total blasted volume for all holes, converted to display units.
                l6.Text = string.Format("{0:0.00}", volumeBlasted * numberOfHoles.Value * m3_2_yd3);
                // The fragment size at which the chosen percentage passes, converted to display
                // units.
                l7.Text = string.Format("{0:0.00}", rramler(porcentagemPassante.Value / 100.0, averageFragment, uniformityIndex) * mm_2_in);
                // l8 and l9 echo the volume and maximum-size targets beside the computed values.
                l8.Text = string.Format("{0:0}", volume.Value);
                l9.Text = string.Format("{0:0}", passanteMaximo.Value);
                
                // Total cost is holes × initiation cost, plus holes × kg per hole × price per kg,
                // plus holes × drilled metres × price per metre. The divisions turn display prices
                // back into per-kg and per-metre prices. Metric defaults: 300 + 30 × 90.7 × 4 ≈
                // 10884 + 30 × 12.1 × 7 = 2541, about 13725. "c" formats with the current
                // culture's currency.
                cost.Text = string.Format("{0:c}", numberOfHoles.Value * costSI.Value + numberOfHoles.Value * explosiveWeight * costBulk.Value / costKg2Lb + numberOfHoles.Value * (benchhigh.Value / m_2_yd + subdrilling.Value / m_2_yd) * costDrilling.Value / costM2Yd);
                // Right-aligns the cost label with the OK button's right edge, since the text
                // width changes.
                cost.Location = new Point(buttonOk.Location.X + buttonOk.Size.Width - cost.Size.Width, cost.Location.Y);

                // Each upper limit is raised to its lower limit when it falls below it, so every
                // range stays non-empty.
                if (spacingBurdenSup.Value < spacingBurdenInf.Value)
                    spacingBurdenSup.Value = spacingBurdenInf.Value;

                if (stemmingBurdenSup.Value < stemmingBurdenInf.Value)
                    stemmingBurdenSup.Value = stemmingBurdenInf.Value;

                if (subdrillingBurdenSup.Value < subdrillingBurdenInf.Value)
                    subdrillingBurdenSup.Value = subdrillingBurdenInf.Value;

                if (nSup.Value < nInf.Value)
                    nSup.Value = nInf.Value;

                // allOk starts true and any failing check below clears it; callers read it after
                // calculate returns.
                allOk = true;
                // The ratio is rounded to two decimals before comparing, so 1.3999 counts as 1.40
                // against an upper limit of 1.4.
                if (Math.Round(spacing.Value / burden.Value, 2) >= spacingBurdenInf.Value && Math.Round(spacing.Value / burden.Value, 2) <= spacingBurdenSup.Value)
                {
                    icon1.Symbol = "\uF00C";
                    icon1.SymbolColor = Color.Green;
                }
                else
                {
                    icon1.Symbol = "\uF00D";
                    icon1.SymbolColor = Color.Red;
                    allOk = false;
                }

                if (Math.Round(stemming.Value / burden.Value, 2) >= stemmingBurdenInf.Value && Math.Round(stemming.Value / burden.Value, 2) <= stemmingBurdenSup.Value)
                {
                    icon2.Symbol = "\uF00C";
                    icon2.SymbolColor = Color.Green;
                }
                else
                {
                    icon2.Symbol = "\uF00D";
                    icon2.SymbolColor = Color.Red;
                    allOk = false;
                }

                if (Math.Round(subdrilling.Value / burden.Value, 2) >= subdrillingBurdenInf.Value && Math.Round(subdrilling.Value / burden.Value, 2) <= subdrillingBurdenSup.Value)
                {
                    icon3.Symbol = "\uF00C";
                    icon3.SymbolColor = Color.Green;
                }
                else
                {
                    icon3.Symbol = "\uF00D";
                    icon3.SymbolColor = Color.Red;
                    allOk = false;
                }

                // The uniformity index must lie within the inclusive range from nInf to nSup.
                if (Math.Round(uniformityIndex, 2) >= nInf.Value && Math.Round(uniformityIndex, 2) <= nSup.Value)
                {
                    icon4.Symbol = "\uF00C";
                    icon4.SymbolColor = Color.Green;
                }
                else
                {
                    icon4.Symbol = "\uF00D";
                    icon4.SymbolColor = Color.Red;
                    allOk = false;
                }

                // Stiffness has only a lower bound.
                if (Math.Round(stiffnessRatioValue, 2) >= stifnessRatio.Value)
                {
                    icon5.Symbol = "\uF00C";
                    icon5.SymbolColor = Color.Green;
                }
                else
                {
                    icon5.Symbol = "\uF00D";
                    icon5.SymbolColor = Color.Red;
                    allOk = false;
                }

                // The total volume in metric units is compared with the target converted back to
                // metric.
                if (Math.Round(volumeBlasted * numberOfHoles.Value, 2) >= volume.Value / m3_2_yd3)
                {
                    icon6.Symbol = "\uF00C";
                    icon6.SymbolColor = Color.Green;
                }
                else
                {
                    icon6.Symbol = "\uF00D";
                    icon6.SymbolColor = Color.Red;
                    allOk = false;
                }

                // The passing size in mm must not exceed the maximum size converted back to mm.
                if (Math.Round(rramler(porcentagemPassante.Value / 100D, averageFragment, uniformityIndex), 2) <= (passanteMaximo.Value / mm_2_in))
                {
                    icon7.Symbol = "\uF00C";
                    icon7.SymbolColor = Color.Green;
                }
                else
                {
                    icon7.Symbol = "\uF00D";
                    icon7.SymbolColor = Color.Red;
                    allOk = false;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Inverse Rosin–Rammler: the size at which the fraction porcentagem passes, given mean
        /// size xm and uniformity n. Since 0.693 ≈ ln 2, a fraction of 0.5 returns xm. Example: P =
        /// 0.9, xm = 100, n = 1.5 gives −ln(0.1) / 0.693 ≈ 3.32, and 3.32^(1/1.5) ≈ 2.23, so about
        /// 223.
        /// </summary>
        private double rramler(double porcentagem, double xm, double n)
        {
            try
            {
                return xm * Math.Pow(-Math.Log(1 - porcentagem) / 0.693, 1D / n);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Shows the spinner in front of the other controls and starts the optimizer off the UI
        /// thread; the completion handler hides it.
        /// </summary>
        private void buttonOptimize_Click(object sender, EventArgs e)
        {
             BackgroundWorker = new BackgroundWorker();
             BackgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
             BackgroundWorker.DoWork += BackgroundWorker_DoWork;
             circularProgress1.BringToFront();
             circularProgress1.Visible = true;
             circularProgress1.IsRunning = true;
             BackgroundWorker.RunWorkerAsync();
        }


        /// <summary>
        /// Runs on the worker thread. It reads the current inputs, converts display units to metric
        /// in imperial mode, and calls the optimizer. Density is passed multiplied by 1000 in both
        /// branches.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Optimization optimization = new WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Optimization(Main);
            WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.optimizationResult o = new WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.optimizationResult();
            if(isMetric)
            {
                o = optimization.start(diameter.Value, benchhigh.Value, rockFactor.Value, density.Value * 1000, rws.Value,
                                    numberOfRows.Value, volume.Value, porcentagemPassante.Value, passanteMaximo.Value, costSI.Value, costBulk.Value,
                                    costDrilling.Value, spacingBurdenInf.Value, spacingBurdenSup.Value, stemmingBurdenInf.Value, stemmingBurdenSup.Value,
                                    subdrillingBurdenInf.Value, subdrillingBurdenSup.Value, stifnessRatio.Value, nInf.Value, nSup.Value);
            }
            else
            {
                o = optimization.start(diameter.Value / mm_2_in, benchhigh.Value / m_2_yd, rockFactor.Value, density.Value * 1000, rws.Value,
                                    numberOfRows.Value, volume.Value / m3_2_yd3, porcentagemPassante.Value, passanteMaximo.Value / mm_2_in, costSI.Value, costBulk.Value / costKg2Lb,
                                    costDrilling.Value / costM2Yd, spacingBurdenInf.Value, spacingBurdenSup.Value, stemmingBurdenInf.Value, stemmingBurdenSup.Value,
                                    subdrillingBurdenInf.Value, subdrillingBurdenSup.Value, stifnessRatio.Value, nInf.Value, nSup.Value);
            }
            // Results are written through Invoke on the UI thread. canChange is turned off first,
            // so the five assignments do not each trigger calculate; it stays off until the
            // completion handler restores it.
            Invoke((MethodInvoker)delegate
            {
                canChange = false;

                if(o.ex == null)
                {
                    // Optimizer output is metric and is scaled into display units.
                    burden.Value = o.burden * m_2_yd;
                    spacing.Value = o.spacing * m_2_yd;
                    stemming.Value = o.stemming * m_2_yd;
                    subdrilling.Value = o.subdrilling * m_2_yd;
                    numberOfHoles.Value = (int)o.numberOfBoreholes;
                }
                else
                {
                    excelExeption = o.ex;
                }
            });
        }

        /// <summary>
        /// Runs on the UI thread after DoWork. It pushes stemming up in 0.01 steps, recalculating
        /// explicitly because canChange is still off, until some check fails. It then steps back
        /// one increment and recalculates. The loop leaves only when calculate reports a failure;
        /// if the first step already fails, stemming ends where it started.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            allOk = true;

            while (allOk)
            {
                stemming.Value += 0.01;
                calculate();
                if (!allOk)
                {
                    stemming.Value -= 0.01;
                    calculate();
                    allOk = false;
                }
            }

            circularProgress1.Visible = false;
            circularProgress1.IsRunning = false;
            // Recalculation is re-enabled only after the stemming search, then either the final
            // result is shown or the optimizer error is toasted for 3000 ms and cleared.
            canChange = true;
            if (excelExeption == null)
                calculate();
            else
            {
                ToastNotification.Show(this, excelExeption.Message, null, 3000, eToastGlowColor.Red);
                excelExeption = null;
            }
        }

        /// <summary>
        /// Closing raises FormClosed, which stores the backup values.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Cancel aborts. Yes saves an undo point and then clears boreholes, connections, borehole
        /// lines and isolines; No keeps them. In both of those cases the pattern is set in metric
        /// units, stemming and subdrilling are written to the configuration, and the dialog closes.
        /// </summary>
        private void buttonApplyPattern_Click(object sender, EventArgs e)
        {
            try
            {
                if (Main.getTerrain().BoreholesList.Count > 0)
                {
                    DialogResult d = MessageBox.Show(
                        new Form { TopMost = true },
                        "Do you want delete the actual boreholes?",
                        "Question",
                        MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Question
                    );
                    if (d == DialogResult.Cancel)
                    {
                        return;
                    }
                    if (d == DialogResult.Yes)
                    {
                        Main.UndoRedoClass.save();
                        Main.getTerrain().BoreholesList.Clear();
                        Main.getTerrain().ListConnections.Clear();
                        Main.getTerrain().ListLineBoreholes.Clear();
                        Main.getTerrain().Isolines.Clear();
                    }
                }
                Main.getTerrain().Pattern.Burden = (float)(burden.Value / m_2_yd);
                Main.getTerrain().Pattern.Spacing = (float)(spacing.Value / m_2_yd);
                Main.getTerrain().Pattern.NumberOfRows = numberOfRows.Value;
                // Holes per row are rounded from holes / rows: 30 / 3 = 10 and 31 / 3 ≈ 10.33 give
                // 10; Math.Round's default rounds 10.5 to 10.
                Main.getTerrain().Pattern.HolesPerRow = (int)Math.Round(numberOfHoles.Value / (double)numberOfRows.Value, 0);
                DatabaseUpdate.updateConfiguration("stemmingBorehole", 0, "", (float)(stemming.Value / m_2_yd));
                DatabaseUpdate.updateConfiguration("subdrillingBorehole", 0, "", (float)(subdrilling.Value / m_2_yd));
                // The flag tells FormClosed to trigger pattern application once the dialog is
                // gone.
                applyPattern = true;
                this.Close();
            }
            catch { }
        }

        /// <summary>
        /// Pattern application runs before the backup is built. Every length and price in the
        /// backup is converted back to metric, so the next constructor can apply it and re-convert
        /// for display.
        /// </summary>
        private void Optimization_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (applyPattern)
            {
                Main.callApplyPattern();
            }
            Main.BackupInformationOptimization = new backupInformationOptimization()
            {
                burden = burden.Value / m_2_yd,
                spacing = spacing.Value / m_2_yd,
                subdrilling = subdrilling.Value / m_2_yd,
                stemming = stemming.Value / m_2_yd,
                numberOfHoles = numberOfHoles.Value,
                costDrilling = costDrilling.Value / costM2Yd,
                costExplosive = costBulk.Value / costKg2Lb,
                costSi = costSI.Value,
                density = density.Value * 1000,
                pasanteMaximo = passanteMaximo.Value / mm_2_in,
                porcentagemPasante = porcentagemPassante.Value,
                rockfactor = rockFactor.Value,
                rws = rws.Value
            };
        }

        /// <summary>
        /// Uses only single-point boreholes with a non-negative LineNumber; any exception is
        /// swallowed.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            try
            {
                // Get all boreholes from current terrain
                var boreholes = Main.getTerrain().BoreholesList.Where(x => x.Type == Borehole.typeOfBorehole.singlePoint && x.LineNumber >= 0).ToList();
                ApplyBoreholeStatisticsToUI(boreholes);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Apply a set of boreholes to the Optimization form UI: computes full calculation.
        /// </summary>
        /// <param name="boreholes">List of boreholes to aggregate and apply</param>
        public void ApplyBoreholeStatisticsToUI(List<Borehole> boreholes)
        {
            // A null or empty list changes nothing. After Load, canChange is true, so each
            // assignment below triggers calculate with whatever has been set up to that point; the
            // last recalculation sees every value.
            if (boreholes == null || boreholes.Count == 0)
                return;

            // Use NEW volume-weighted parameter calculation
            var frag = WinFormsGraphicsDevice.Class.Utilities.KCOUtils.CalculateVolumeWeightedFragmentation(boreholes, "Calculated", null);

            // Set values directly from Fragmentation
            SetBoxesFromFragmentation(frag);

            // Apply other aggregated statistics
            int holes = boreholes.Count;
            // Every aggregated value below is applied only when it lies within that input's
            // limits; otherwise the current value stays.
            if (holes >= numberOfHoles.MinValue && holes <= numberOfHoles.MaxValue)
                numberOfHoles.Value = holes;

            // Rows are counted as distinct line numbers among the supplied boreholes.
            int rows = boreholes.Select(b => b.LineNumber).Distinct().Count();
            if (rows >= numberOfRows.MinValue && rows <= numberOfRows.MaxValue)
                numberOfRows.Value = rows;

            // Volumes are summed, converted to display units and truncated to a whole number.
            double volumeM3 = boreholes.Sum(x => x.getVolume3(true));
            double volumeYd = volumeM3 * m3_2_yd3;
            if (volumeYd >= volume.MinValue && volumeYd <= volume.MaxValue)
                volume.Value = (int)volumeYd;

            // Bench height is the mean vertical distance from each borehole's position to its
            // bench position, converted to display units.
            double bh = boreholes.Average(x => (x.Position.Z - x.getBenchPosition().Z)) * m_2_yd;
            if (bh >= benchhigh.MinValue && bh <= benchhigh.MaxValue)
                benchhigh.Value = bh;

            // Calculate total drilling and inhole detonator costs
            double inholeDetonatorTotal = 0;
            double drillingTotal = 0;
            
            // Get explosive quantities for both bulk and cartridge types
            List<explosiveAndQuantity> bulkQuantities = new List<explosiveAndQuantity>();
            
            // For each borehole: bulk and cartridge entries are pooled, and booster price ×
            // quantity plus any in-hole detonator price adds to the initiation total. Length ×
            // drilling price adds to the drilling total.
            foreach (var borehole in boreholes)
            {
                // Collect explosives: bulk, cartridge, and booster
                foreach (var explosiveQuantity in borehole.ExplosivesAndQuantities1)
                {
                    switch (explosiveQuantity.explosive.TypeExplosive)
                    {
                        case typeOfExplosive.bulk:
                        case typeOfExplosive.cartridge:
                            bulkQuantities.Add(explosiveQuantity);
                            break;
                        case typeOfExplosive.booster:
                            // Boosters are part of inhole detonator costs
                            inholeDetonatorTotal += explosiveQuantity.explosive.Price * explosiveQuantity.totalExplosive;
                            break;
                    }
                }
                
                // Add InholeDetonator price
                if (borehole.InholeDetonator != null)
                {
                    inholeDetonatorTotal += borehole.InholeDetonator.Price;
                }
                
                // Drilling costs
                drillingTotal += borehole.Length * borehole.Drilling.Price;
            }

            // Calculate average drilling cost per meter
            double totalLength = boreholes.Sum(x => x.Length);
            // Length-weighted drilling price per metre; zero total length yields 0, which is below
            // the input minimum of 0.01 and so is not applied.
            double averageDrillingCostPerMeter = totalLength > 0 ? drillingTotal / totalLength : 0;
            double drillingCostDisplay = averageDrillingCostPerMeter * costM2Yd;
            if (drillingCostDisplay >= costDrilling.MinValue && drillingCostDisplay <= costDrilling.MaxValue)
                costDrilling.Value = drillingCostDisplay;

            // Calculate average inhole detonator cost per borehole
            double averageInholeDetonatorCost = inholeDetonatorTotal / boreholes.Count;
            // Mean initiation cost per borehole; the earlier empty-list return rules out dividing
            // by zero.
            double costSIDisplay = averageInholeDetonatorCost;
            if (costSIDisplay >= costSI.MinValue && costSIDisplay <= costSI.MaxValue)
                costSI.Value = costSIDisplay;

            // Calculate average explosive cost
            if (bulkQuantities.Count > 0)
            {
                // Quantity-weighted average explosive price, as in the constructor, with a guard
                // that gives 0 when the total quantity is zero.
                double totalExplosiveCost = bulkQuantities.Sum(x => x.explosive.Price * x.totalExplosive);
                double totalExplosiveWeight = bulkQuantities.Sum(x => x.totalExplosive);
                double averageExplosiveCostPerKg = totalExplosiveWeight > 0 ? totalExplosiveCost / totalExplosiveWeight : 0;
                
                // Convert from per kg to per lb
                double costBulkDisplay = averageExplosiveCostPerKg * costKg2Lb;
                if (costBulkDisplay >= costBulk.MinValue && costBulkDisplay <= costBulk.MaxValue)
                    costBulk.Value = costBulkDisplay;
                
                // Get most common explosive type for density and rws
                var explosiveUsage = new Dictionary<Explosives, double>();
                // Unlike the constructor, the most used explosive is chosen here by summed
                // quantity per explosive object, not by the number of entries.
                foreach (var explosiveQuantity in bulkQuantities)
                {
                    if (!explosiveUsage.ContainsKey(explosiveQuantity.explosive))
                        explosiveUsage[explosiveQuantity.explosive] = 0;
                    explosiveUsage[explosiveQuantity.explosive] += explosiveQuantity.totalExplosive;
                }
                
                // The dictionary is non-empty here, but the null check on Key still guards the
                // default pair.
                var mostUsedExplosive = explosiveUsage.OrderByDescending(x => x.Value).FirstOrDefault();
                if (mostUsedExplosive.Key != null)
                {
                    // Apply density
                    double d = mostUsedExplosive.Key.Density * 1000;
                    // Density is range-checked after multiplying by 1000 and then stored divided
                    // by 1000.
                    if (d >= density.MinValue && d <= density.MaxValue)
                        density.Value = d / 1000;
                    
                    // Apply RWS
                    int r = (int)mostUsedExplosive.Key.Rws;
                    if (r >= rws.MinValue && r <= rws.MaxValue)
                        rws.Value = r;
                }
            }

            // The rock factor comes from the main window's rock properties, not from the
            // boreholes.
            double rfDisplay = Main.RockProperties.RockFactor;
            if (rfDisplay >= rockFactor.MinValue && rfDisplay <= rockFactor.MaxValue)
                rockFactor.Value = rfDisplay;
        }

        /// <summary>
        /// The same gated recalculation as the shared handler, wired only to the maximum-size
        /// input.
        /// </summary>
        private void passanteMaximo_ValueChanged(object sender, EventArgs e)
        {
            if (canChange == false)
                return;

            calculate();
        }

        // Set individual parameters directly (for use with the new Fragmentation class)
        private void SetBoxesFromFragmentation(WinFormsGraphicsDevice.Class.TerrainClass.Fragmentation frag)
        {
            // Fragmentation values are metric. Lengths are scaled by m_2_ft, and diameter is
            // converted from metres to mm before unit scaling. The powder factor, charge height
            // and borehole length are kept in fields that calculate reads instead of inputs.
            if (frag == null)
                return;

            // Set values directly from Fragmentation
            boreholePowderFactor = frag.powderFactor;
            burden.Value = frag.burden * m_2_ft;
            spacing.Value = frag.spacing * m_2_ft;
            diameter.Value = frag.diameter * 1000 * mm_2_in;
            boreholeChargeHeight = frag.ChargeHeight;
            stemming.Value = frag.stemming * m_2_ft;
            subdrilling.Value = frag.subdrilling * m_2_ft;
            // Set last, so calculate calls fired by the earlier assignments still use the previous
            // length.
            boreholeLenght = frag.length * m_2_ft;
        }
    }
}
