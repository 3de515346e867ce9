/*
 * Runs a blast fragmentation prediction dialog: it converts blast design inputs between metric
 * base values and displayed units, computes fragment size results and cumulative size curves for a
 * "current" design and for a list of saved designs, and plots them all on one chart. Inputs flow
 * from the boxes through getFragmentationFromBoxes into calculate, which fills the result labels,
 * rebuilds the single exporter and redraws series 0. calculateAllGraphs recomputes every saved
 * design through calculateAll and redraws series 1 onward. The canChange flag gates the shared
 * ValueChanged handlers so that batch updates to the boxes do not each trigger a recalculation.
 * The conversion factors must be settled in the Load handler before values are filled, because
 * every fill and read goes through them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using static WinFormsGraphicsDevice.Class.Elements_Class.Borehole.ChargeRule;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.Logging;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.Utilities;
using WinFormsGraphicsDevice.Controles.FragmentationAndVibration;

namespace WinFormsGraphicsDevice.Controles.Fragmentation
{
    using Fragmentation = WinFormsGraphicsDevice.Class.TerrainClass.Fragmentation;

    public partial class FragmentationPrediction : Form
    {
        /// <summary>
        /// Owning main window; supplies the terrain, rock properties, configuration and the shared
        /// list of saved fragmentations.
        /// </summary>
        private Main Main;
        /// <summary>
        /// Gate for the ValueChanged handlers: while false, edits to the input boxes do not call
        /// calculate. It starts false and is first set true in fillValues.
        /// </summary>
        private bool canChange;

        /// <summary>
        /// Last values computed by calculate: xm holds the CalculateAverageFragmentSize result and
        /// n the CalculateUniformityIndex result for the current inputs.
        /// </summary>
        private double xm, n;

        /// <summary>
        /// Selects which formulas calculate, calculateAll and the graph methods use; the order
        /// matches the items of comboBoxFragmentationModel (index 0 and 1).
        /// </summary>
        public enum ModelType { KUZ_RAM, KCO};
        /// <summary>
        /// Powder factor in metric base units (kg/m³). It has no input box; it is set by fillValues
        /// and by the explosive selection code, and read back by getFragmentationFromBoxes.
        /// </summary>
        private double powderfactor = 0.8;
        private List<List<double>> listX = new List<List<double>>();
        private List<List<double>> listY = new List<List<double>>();
        /// <summary>
        /// Ensures the one-shot timer is started only once per form instance, on the first
        /// fillValues call.
        /// </summary>
        private bool timerUsed;
        private ModelType modelType;

        /// <summary>
        /// Saved designs shown as extra chart series. Its entries are the same objects as in
        /// Main.ListFragmentation, so names assigned in the constructor are visible to Main as
        /// well; index i matches item i of comboBoxEx1.
        /// </summary>
        public List<Fragmentation> listFragmentation = new List<Fragmentation>();
        /// <summary>
        /// Explosive last chosen from the database; its density, RWS, cartridge length and weight
        /// drive the charge per hole.
        /// </summary>
        private Explosives selectedExplosive = new Explosives();
        /// <summary>
        /// Exporter for the current ("Actual") design, replaced on each calculate run; its
        /// CalculateDValuesByList and ExportToCsv methods process the whole exporters list.
        /// </summary>
        private CsvExporter exporter;
        private bool isMetric = true;

        /// <summary>
        /// Factors from metric to imperial display units. They keep these values only when the
        /// configuration is imperial; in metric mode the Load handler sets all of them to 1, so
        /// every "* factor" on display and "/ factor" on read leaves metric values unchanged.
        /// </summary>
        public double mm_2_in = 0.03937,
                    m_2_ft = 3.281,
                    kgBYm3_2_lbBYyd3 = 1.685779,
                    mBYm3_2_lbBYlb3 = 0.83639,
                    kg_2_lb = 2.205,
                    m_2_yd = 3.281,
                    gBycm3_2_lbBYyd3 = 1685.7798,
                    m3_2_yd3 = 1.308,
                    m3_2_ft3 = 35.31;

        /// <summary>
        /// Builds the form and copies the main window's saved designs into listFragmentation and
        /// the selector combo box.
        /// </summary>
        public FragmentationPrediction(Main Main)
        {
            try
            {
                this.Main = Main;
                InitializeComponent();

                // Setting SelectedIndex raises SelectedIndexChanged, which runs fill(true) on the
                // designer defaults before any saved design is loaded; that first fillValues also
                // starts the one-shot timer.
                comboBoxFragmentationModel.SelectedIndex = 0;
                modelType = ModelType.KUZ_RAM;

                // Unnamed entries get "Frag" plus the smallest positive number not yet used in the
                // list. Example: with names Frag1, Frag2 and null, the loop tries 1 and 2, finds
                // both taken, and names the entry Frag3.
                for (int i = 0; i < Main.ListFragmentation.Count; i++)
                {
                    if (Main.ListFragmentation[i].name == null)
                    {
                        int control = 1;
                        while (Main.ListFragmentation.Any(x => x.name == "Frag" + control))
                            control++;
                        Main.ListFragmentation[i].name = "Frag" + control.ToString();
                    }
                    try
                    {
                        // The inner try lets one failing entry be skipped without dropping the
                        // ones after it.
                        listFragmentation.Add(Main.ListFragmentation[i]);
                        this.comboBoxEx1.Items.Add(Main.ListFragmentation[i].name);
                    }
                    catch { }
                }
            }
            catch { }
        }

        /// <summary>
        /// Chooses the source of the values to show: the current input boxes (true) or freshly
        /// derived terrain values (false). fillValues then writes them back and recalculates.
        /// </summary>
        private void fill(bool fromBoxes)
        {
            Fragmentation fragmentation = new Fragmentation();
            if (fromBoxes)
                fragmentation = getFragmentationFromBoxes();
            else
                CalculateBaseValues(ref fragmentation);
            fillValues(fragmentation);
        }

        /// <summary>
        /// Derives starting values from the terrain. With production boreholes that have a line
        /// number, it uses their volume-weighted average and the main window's rock factor.
        /// Otherwise it uses fixed metric defaults, such as 3 m burden, 140 mm diameter and 0.8
        /// kg/m³. Any exception leaves the caller's object as it was.
        /// </summary>
        private void CalculateBaseValues(ref Fragmentation fragmentation)
        {
            try
            {
                // Written straight to the box; while canChange is true this raises ValueChanged
                // and triggers a calculate on the old values.
                rockfactor.Value = (Main.RockProperties.RockFactor);

                if (Main.getTerrain().BoreholesList.Any(x => x.Type == Borehole.typeOfBorehole.Production && x.LineNumber > -1))
                {
                    fragmentation = KCOUtils.CalculateVolumeWeightedFragmentation(Main.getTerrain().BoreholesList.Where(x => x.Type == Borehole.typeOfBorehole.Production && x.LineNumber > -1).ToList(), "Production Weighted", fragmentation);
                    fragmentation.rockFactor = Main.RockProperties.RockFactor;
                }
                else
                {
                    fragmentation = new Fragmentation
                    {
                        burden = 3,
                        diameter = 140,
                        holeDesviation = 0,
                        kgPerHole = 90,
                        powderFactor = 0.8,
                        rockFactor = 10,
                        rWS = 100,
                        spacing = 3,
                        stemming = 2,
                        subdrilling = 1,
                        length = 10
                    };
                }
            }
            catch { }
        }

        /// <summary>
        /// Writes a metric Fragmentation into the boxes in display units, then recalculates the
        /// current design, all saved designs and both kinds of graphs.
        /// </summary>
        private void fillValues(Fragmentation fragmentation)
        {
            try
            {
                // Each Value assignment may raise ValueChanged; the recalculation then runs once
                // per changed box if canChange is already true, and once at the end otherwise.
                rockfactor.Value = (fragmentation.rockFactor);
                powderfactor = fragmentation.powderFactor;
                kgperhole.Value = (fragmentation.kgPerHole);
                rws.Value = (fragmentation.rWS);
                burden.Value = (fragmentation.burden * m_2_ft);
                spacing.Value = (fragmentation.spacing * m_2_ft);
                // A diameter below 1 is taken as metres and scaled to millimetres first. Example:
                // 0.14 becomes 140 mm, shown as 140 × 0.03937 ≈ 5.51 in when imperial, or as 140
                // when metric.
                diameter.Value = (fragmentation.diameter < 1 ? fragmentation.diameter * 1000 : fragmentation.diameter) * mm_2_in;
                holedesviation.Value = (fragmentation.holeDesviation * m_2_ft);
                stemming.Value = (fragmentation.stemming * m_2_ft);
                subdrilling.Value = (fragmentation.subdrilling * m_2_ft);
                length.Value = (fragmentation.length * m_2_ft);
                inputedCharge.Value = (fragmentation.inputedCharge * kg_2_lb);

                KCOUtils.CalculateExplosiveWeightedDensity(Main.getTerrain().BoreholesList.Where(x => x.Type == Borehole.typeOfBorehole.Production && x.LineNumber > -1).ToList(), true);
                // Imperial shows one decimal, metric three. Example: 0.8 kg/m³ × 1.685779 ≈ 1.349
                // lb/yd³, shown as "1.3".
                labelPowderFactor.Text = string.Format(isMetric ? "{0:0.000}" : "{0:0.0}", (powderfactor * kgBYm3_2_lbBYyd3));
                labelKilosPerHole.Text = string.Format("{0:0.00}", kgperhole.Value * kg_2_lb);
            }
            catch { }
            try
            {
                // Opened only after all boxes are set, so the full recalculation below runs once
                // on a consistent set of inputs.
                canChange = true;
                calculateAll();
                calculate();
                calculateAllGraphs();
                // The timer re-runs the explosive handler once, 500 ms later, which recomputes the
                // charge per hole and the powder factor from the selected explosive.
                if (!timerUsed)
                {
                    timerUsed = true;
                    timer1.Enabled = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// Reads the boxes back into metric base units by dividing out the display factors.
        /// Example: a burden of 9.843 ft / 3.281 gives 3.0 m. Rock factor and RWS have no units and
        /// pass through; the powder factor comes from the field, not from a box. kgPerHole is
        /// stored in kilograms and is not converted.
        /// </summary>
        private Fragmentation getFragmentationFromBoxes()
        {
            return new Fragmentation
            {
                rockFactor = rockfactor.Value,
                powderFactor = powderfactor,
                kgPerHole = kgperhole.Value,
                rWS = rws.Value,
                burden = burden.Value / m_2_ft,
                spacing = spacing.Value / m_2_ft,
                diameter = diameter.Value / mm_2_in,
                holeDesviation = holedesviation.Value / m_2_ft,
                stemming = stemming.Value / m_2_ft,
                subdrilling = subdrilling.Value / m_2_ft,
                length = length.Value / m_2_ft,
                inputedCharge = inputedCharge.Value / kg_2_lb
            };
        }

        /// <summary>
        /// Applies calibrated values after the user confirms: a new rock factor and a hole
        /// deviation given in metres and shown in display units. Answering No leaves both
        /// unchanged.
        /// </summary>
        public void setCalibration(double errorCalibrated, double rockFactorCalibrated)
        {
            if (MessageBox.Show("Confirm the changes:\nRock Factor will change from " + string.Format("{0:0.00}", rockfactor.Value) +
                                " to " + string.Format("{0:0.00}", rockFactorCalibrated) + " and\ndrilling accuracy std. deviation will change from " + string.Format("{0:0.00}", holedesviation.Value) +
                                " to " + string.Format("{0:0.00}", (errorCalibrated * m_2_ft)) + "?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) return;

            // Both boxes are updated with the gate closed, so neither assignment recalculates; the
            // explicit handler call afterwards runs calculate once on both new values.
            canChange = false;
            rockfactor.Value = rockFactorCalibrated;
            holedesviation.Value = (errorCalibrated * m_2_ft);
            canChange = true;
            rockfactor_ValueChanged(null, null);
        }

        /// <summary>
        /// Recomputes the current design from the boxes: mean size and uniformity, model-specific
        /// size percentiles, the exporter and the "Actual" curve. Any exception abandons the update
        /// and leaves earlier results on screen.
        /// </summary>
        private void calculate()
        {
            try
            {
                Fragmentation fragmentation = getFragmentationFromBoxes();
                this.powderfactor = fragmentation.powderFactor;
                fragmentation.inputedCharge = inputedCharge.Value / kg_2_lb;

                // Closed while the labels are rewritten so that nothing set here can re-enter
                // calculate.
                canChange = false;
                labelPowderFactor.Text = (string.Format("{0:0.000}", fragmentation.powderFactor * kgBYm3_2_lbBYyd3));
                labelKilosPerHole.Text = string.Format("{0:0.00}", kgperhole.Value * kg_2_lb);
                canChange = true;
                fragmentation.kgPerHole = kgperhole.Value;

                var xm = KCOUtils.CalculateAverageFragmentSize(fragmentation.rockFactor, fragmentation.powderFactor, fragmentation.kgPerHole, fragmentation.rWS);
                Logger2.Log("Fragmentation Prediction - Fragment Size Parameters", new Dictionary<string, double>() {
                    { "rockFactor", fragmentation.rockFactor },
                    { "powderFactor", fragmentation.powderFactor },
                    { "explosiveWeight", fragmentation.kgPerHole },
                    { "rws", fragmentation.rWS },
                    { "calculatedXm", xm },
                });
                // The current design passes its own hole deviation, while calculateAll passes 0
                // for saved designs.
                var n = KCOUtils.CalculateUniformityIndex(fragmentation.burden, fragmentation.diameter, fragmentation.spacing, fragmentation.holeDesviation, fragmentation.ChargeHeight, fragmentation.length, true);
                this.n = n;
                this.xm = xm;
                Logger2.Log("Fragmentation Prediction - Uniformity Index Parameters", new Dictionary<string, double>() {
                    { "burden", fragmentation.burden },
                    { "diameter", fragmentation.diameter },
                    { "spacing", fragmentation.spacing },
                    { "chargeHeight", fragmentation.ChargeHeight },
                    { "length", fragmentation.length },
                    { "calculatedN", n},
                });

                // KCO also needs a maximum size from burden and spacing and a factor b from that
                // maximum, the mean size and the uniformity. Its percentile helper takes whole
                // percents (20, 50, ...).
                if (modelType == ModelType.KCO)
                {
                    double Xmax = KCOUtils.CalculateXMax(fragmentation.burden, fragmentation.spacing);
                    this.label25.Text = String.Format("{0:0.000}", Xmax);
                    double b = KCOUtils.CalculateUndulationFactor(Xmax, xm, n);
                    fragmentation.Xmax = Xmax;
                    fragmentation.x50 = xm;
                    fragmentation.undulationFactorB = b;
                    fragmentation.uniformityIndex = n;
                    this.exporter = new CsvExporter(n, b, Xmax, xm, fragmentation.length, fragmentation.burden, fragmentation.spacing, fragmentation.diameter, fragmentation.rockFactor, 0, fragmentation.rWS,this.density.Value, "Fragmentation Prediction KCO", ModelType.KCO, "Actual");
                    // Sizes come back in millimetres and are shown with no decimals after the
                    // display factor. In imperial, 254 mm shows as "10".
                    x20.Text = string.Format("{0:0}", KCOUtils.CalculateFragmentSizeByPercent(Xmax, n, xm, 20) * this.mm_2_in);
                    x50.Text = string.Format("{0:0}", KCOUtils.CalculateFragmentSizeByPercent(Xmax, n, xm, 50) * this.mm_2_in);
                    x80.Text = string.Format("{0:0}", KCOUtils.CalculateFragmentSizeByPercent(Xmax, n, xm, 80) * this.mm_2_in);
                    x90.Text = string.Format("{0:0}", KCOUtils.CalculateFragmentSizeByPercent(Xmax, n, xm, 90) * this.mm_2_in);

                    this.label24.Text = String.Format("{0:0.000}", b);
                    uniformityIndex.Text = string.Format("{0:0.00}", n);
                }
                else if (modelType == ModelType.KUZ_RAM)
                {
                    fragmentation.uniformityIndex = n;
                    this.exporter = new CsvExporter(n, 0, 0, xm, fragmentation.length, fragmentation.burden, fragmentation.spacing, fragmentation.diameter, fragmentation.rockFactor, 0, fragmentation.rWS, this.density.Value, "Fragmentation Prediction KUZ_RAM", ModelType.KUZ_RAM, "Actual");
                    x20.Text = string.Format("{0:0}", KCOUtils.rramler(0.2, xm, n) * this.mm_2_in);
                    x50.Text = string.Format("{0:0}", KCOUtils.rramler(0.5, xm, n) * this.mm_2_in);
                    x80.Text = string.Format("{0:0}", KCOUtils.rramler(0.8, xm, n) * this.mm_2_in);
                    x90.Text = string.Format("{0:0}", KCOUtils.rramler(0.9, xm, n) * this.mm_2_in);
                    uniformityIndex.Text = string.Format("{0:0.00}", n);
                    // Stored already multiplied by the display factor; calculateActualGraph
                    // divides it back out before calling rramler.
                    fragmentation.x50 = KCOUtils.rramler(0.5, xm, n) * this.mm_2_in;
                }
                System.Console.WriteLine("fragmentation.kgPerHole:"+ fragmentation.kgPerHole);
                System.Console.WriteLine("fragmentation.powderFactor:"+ fragmentation.powderFactor);

                calculateActualGraph(fragmentation);
            }
            catch { }
        }

        /// <summary>
        /// Replaces the main window's list reference with the given list.
        /// </summary>
        public void SetFragmentationsToMain(List<Fragmentation> list)
        {
            this.Main.ListFragmentation = list;
        }

        /// <summary>
        /// Rebuilds the exporters list and refreshes each saved design's uniformity, x50 and, for
        /// KCO, maximum size and b under the current model. For KUZ_RAM, x50 is stored in display
        /// units; for KCO it is the raw mean size from CalculateAverageFragmentSize. The graph code
        /// relies on this difference.
        /// </summary>
        private void calculateAll()
        {
            try
            {
                this.exporters.Clear();
                for (int i = 0; i < listFragmentation.Count; i++)
                {
                    // Per-entry try: a design that throws is skipped and gets no exporter, so
                    // exporters can be shorter than listFragmentation.
                    try
                    {
                        listFragmentation[i].uniformityIndex = KCOUtils.CalculateUniformityIndex(listFragmentation[i].burden, listFragmentation[i].diameter, listFragmentation[i].spacing, 0, listFragmentation[i].ChargeHeight, listFragmentation[i].length, true);
                        if (this.modelType == ModelType.KUZ_RAM)
                        {
                            var xm = KCOUtils.CalculateAverageFragmentSize(listFragmentation[i].rockFactor, listFragmentation[i].powderFactor, listFragmentation[i].kgPerHole, listFragmentation[i].rWS);
                            listFragmentation[i].x50 = KCOUtils.rramler(0.5, xm, listFragmentation[i].uniformityIndex) * this.mm_2_in;
                            this.exporters.Add(new CsvExporter(listFragmentation[i].uniformityIndex, 0, 0, xm, listFragmentation[i].length, listFragmentation[i].burden, listFragmentation[i].spacing, listFragmentation[i].diameter, listFragmentation[i].rockFactor, 0, listFragmentation[i].rWS, this.density.Value, "Fragmentation Prediction KUZ_RAM", ModelType.KUZ_RAM, listFragmentation[i].name));
                        }
                        else if (this.modelType == ModelType.KCO)
                        {
                            listFragmentation[i].Xmax = KCOUtils.CalculateXMax(listFragmentation[i].burden, listFragmentation[i].spacing);
                            listFragmentation[i].x50 = KCOUtils.CalculateAverageFragmentSize(listFragmentation[i].rockFactor, listFragmentation[i].powderFactor, listFragmentation[i].kgPerHole, listFragmentation[i].rWS);
                            listFragmentation[i].undulationFactorB = KCOUtils.CalculateUndulationFactor(listFragmentation[i].Xmax, listFragmentation[i].x50, listFragmentation[i].uniformityIndex);
                            this.exporters.Add(new CsvExporter(listFragmentation[i].uniformityIndex, listFragmentation[i].undulationFactorB, listFragmentation[i].Xmax, listFragmentation[i].x50, listFragmentation[i].length, listFragmentation[i].burden, listFragmentation[i].spacing, listFragmentation[i].diameter, listFragmentation[i].rockFactor, 0, listFragmentation[i].rWS, this.density.Value, "Fragmentation Prediction KCO", ModelType.KCO, listFragmentation[i].name));
                        }
                    }
                    catch { }
                }
            }
            catch { }
        }

        /// <summary>
        /// Shared ValueChanged handler for most input boxes; it recalculates only while canChange
        /// is true.
        /// </summary>
        private void rockfactor_ValueChanged(object sender, EventArgs e)
        {
            if (!canChange) return;
            calculate();
        }
         /// <summary>
         /// Draws the current design as chart series 0: a cumulative curve from (1, 0%) through the
         /// 1% to 99% sizes to a 100% end point. Points outside 0 &lt; x &lt; 10000 are dropped,
         /// because the X axis is base-10 logarithmic and shows 1 to 10000 display units.
         /// </summary>
         private void calculateActualGraph(Fragmentation fragmentation)
        {
            try
            {
                List<double> listX = new List<double>();
                List<double> listY = new List<double>();
                listY.Add(0);
                listX.Add(1);
                if (modelType == ModelType.KUZ_RAM)
                {
                    for (int i = 1; i <= 99; i++)
                    {
                        // x50 is divided by the display factor to return to millimetres, because
                        // KUZ_RAM stores it in display units.
                        double x = KCOUtils.rramler(i / 100.0, fragmentation.x50 / mm_2_in, fragmentation.uniformityIndex);
                        x *= mm_2_in;
                        if (x > 0 && x < 10000)
                        {
                            listY.Add((double)i / 100);
                            listX.Add(x);
                        }
                    }
                    // KUZ_RAM closes the curve at the axis maximum, while KCO closes it at its
                    // maximum fragment size.
                    listY.Add(1);
                    listX.Add(10000);
                }
                else if (modelType == ModelType.KCO)
                {
                    for (int i = 1; i <= 99; i++)
                    {
                        double y = (double)i / 100;
                        double x = KCOUtils.CalculateFragmentSizeByPercent(fragmentation.Xmax, fragmentation.uniformityIndex, fragmentation.x50, i);
                        x *= mm_2_in;
                        if (x > 0 && x < 10000)
                        {
                            listY.Add(y);
                            listX.Add(x);
                        }
                    }
                    listY.Add(1);
                    listX.Add(fragmentation.Xmax * mm_2_in);
                }
                // Adds a series only if none exists; normally the designer's series is reused.
                if (chart1.Series.Count == 0)
                    chart1.Series.Add("Actual");
                chart1.Series[0].Points.DataBindXY(listX, listY);
                this.chart1.ChartAreas[0].AxisY.LabelStyle = new System.Windows.Forms.DataVisualization.Charting.LabelStyle { Format = "p" };
                this.chart1.Series[0].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                this.chart1.ChartAreas[0].AxisX.LabelStyle.Format = "0";
                // The minimum is at most 1 because (1, 0) is always the first point, which keeps
                // the logarithmic axis start positive.
                this.chart1.ChartAreas[0].AxisX.Minimum = listX.Min();
                this.chart1.ChartAreas[0].AxisX.Maximum = 10000D;
                this.chart1.ChartAreas[0].AxisX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
                this.chart1.ChartAreas[0].AxisX.Interval = 0.25;
                this.chart1.ChartAreas[0].AxisX.IsLogarithmic = true;
                this.chart1.ChartAreas[0].AxisX.LogarithmBase = 10D;

                this.chart1.ChartAreas[0].AxisY.Maximum = 1;
                this.chart1.Series[0].LegendText = "Actual";
                this.chart1.Update();
            }
            catch { }
        }

        /// <summary>
        /// Redraws every saved design as series 1 onward, after recomputing them through
        /// calculateAll. Series 0 (the current design) is kept, and all others are removed from the
        /// end first so that indices stay valid while removing.
        /// </summary>
        public void calculateAllGraphs()
        {
            try
            {
                List<double> listX = new List<double>();
                List<double> listY = new List<double>();

                this.calculateAll();

                for (int i = this.chart1.Series.Count - 1; i >= 1; i--)
                    this.chart1.Series.RemoveAt(i);

                for (int i = 0; i < listFragmentation.Count; i++)
                {
                    listX = new List<double>();
                    listY = new List<double>();

                    listY.Add(0);
                    listX.Add(1);
                    if (this.modelType == ModelType.KUZ_RAM)
                    {
                        for (int j = 1; j <= 99; j++)
                        {
                            // Here the 0 to 10000 range check runs on the value in millimetres,
                            // before conversion to display units.
                            double x = KCOUtils.rramler(j / 100.0, listFragmentation[i].x50 / mm_2_in, listFragmentation[i].uniformityIndex);
                            if (x > 0 && x < 10000)
                            {
                                x *= mm_2_in;
                                listY.Add((double)j / 100);
                                listX.Add(x);
                            }
                            System.Console.WriteLine("calculateAllGraphs: cumulative:" + j.ToString() + " result: " + x.ToString());
                        }
                        listY.Add(1);
                        listX.Add(10000);
                    }
                    else if (this.modelType == ModelType.KCO)
                    {
                        for (int j = 1; j <= 99; j++)
                        {
                            double y = (double)j / 100;
                            double x = KCOUtils.CalculateFragmentSizeByPercent(listFragmentation[i].Xmax, listFragmentation[i].uniformityIndex, listFragmentation[i].x50, j);
                            x *= mm_2_in;
                            if (x > 0 && x < 10000)
                            {
                                listY.Add(y);
                                listX.Add(x);
                            }
                            System.Console.WriteLine("calculateAllGraphs: cumulative:" + j.ToString() + " result: " + x.ToString());
                        }
                        listY.Add(1);
                        listX.Add(listFragmentation[i].Xmax * mm_2_in);
                    }
                    // Each series is named after its design. The chart needs unique series names,
                    // so a duplicate name throws and the outer catch ends the loop there.
                    this.chart1.Series.Add(listFragmentation[i].name);
                    this.chart1.Series[this.chart1.Series.Count - 1].Points.DataBindXY(listX, listY);
                    this.chart1.Series[this.chart1.Series.Count - 1].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;

                    this.chart1.Series[this.chart1.Series.Count - 1].LegendText = listFragmentation[i].name;
                }
                this.chart1.Update();
            }
            catch { }
        }

        /// <summary>
        /// Opens the add dialog with the current box values in metric units. The dialog gets this
        /// form, so it can add to the list and combo box itself.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            try
            {
                addFragmentation af = new addFragmentation(this, getFragmentationFromBoxes());
                af.StartPosition = FormStartPosition.CenterParent;
                af.ShowDialog(this);
            }
            catch { }
        }

        /// <summary>
        /// Removes the design selected in the combo box, redraws the saved series and rebuilds the
        /// combo from the list. When designs remain, the first is selected, which loads its values
        /// into the boxes. Nothing happens when no item is selected.
        /// </summary>
        private void buttonX2_Click(object sender, EventArgs e)
        {
            try
            {
                if (comboBoxEx1.SelectedIndex >= 0)
                {
                    int temp = comboBoxEx1.SelectedIndex;
                    listFragmentation.RemoveAt(temp);

                    this.calculateAllGraphs();

                    comboBoxEx1.Items.Clear();
                    for (int i = 0; i < listFragmentation.Count; i++)
                    {
                        comboBoxEx1.Items.Add(listFragmentation[i].name);
                    }
                    if (listFragmentation.Count > 0)
                        comboBoxEx1.SelectedIndex = 0;
                }
            }
            catch { }
        }

        /// <summary>
        /// Loads the chosen saved design into the boxes and recalculates. A negative index throws
        /// inside the try and is ignored.
        /// </summary>
        private void comboBoxEx1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                fillValues(listFragmentation[comboBoxEx1.SelectedIndex]);
            }
            catch { }
        }

        private void buttonCancelate_Click(object sender, EventArgs e) => Close();

        /// <summary>
        /// Hands this form's list back to the main window, so additions and removals persist after
        /// the form closes.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            this.Main.ListFragmentation = listFragmentation;
            this.Close();
        }

        /// <summary>
        /// Discards every saved design and restarts from values derived from the terrain.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            comboBoxEx1.Items.Clear();
            listFragmentation.Clear();
            fill(false);
        }

        /// <summary>
        /// Exposes the design selector so other forms can add names that match listFragmentation.
        /// </summary>
        public DevComponents.DotNetBar.Controls.ComboBoxEx getCombobox()
        {
            return comboBoxEx1;
        }

        /// <summary>
        /// Applies the explosive named in the combo box: its RWS and density, then the charge per
        /// hole and the powder factor, then a recalculation. First throws if no database explosive
        /// has that name, and the catch skips the rest.
        /// </summary>
        private void comboBoxExplosives_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                selectedExplosive = DatabaseExtraction.getExplosives().First(x => x.ExplosiveName == comboBoxExplosives.Text);
                label11.Text = "RWS: " + string.Format("{0:0}", selectedExplosive.Rws) + "  Density: " + string.Format("{0:0.00}", selectedExplosive.Density) + " g/m³";
                // These two run while canChange may still be true, so each can trigger its own
                // calculate before the charge is recomputed.
                rws.Value = (selectedExplosive.Rws);
                density.Value = (selectedExplosive.Density);

                canChange = false;
                // Bulk: hole area from the diameter in metres × charged length (hole length −
                // stemming) × density × 1000. Example: 140 mm → π·0.14²/4 ≈ 0.01539 m², × (10 − 2)
                // m ≈ 0.1232 m³, × 1.15 × 1000 ≈ 141.6 kg. Otherwise the charged length ÷
                // cartridge length × cartridge weight. The inputed charge, in kilograms, is added
                // to either.
                kgperhole.Value = (selectedExplosive.TypeExplosive == Explosives.typeOfExplosive.bulk ? Math.PI * diameter.Value / mm_2_in / 1000 * diameter.Value / mm_2_in / 1000 / 4 * ((length.Value / m_2_ft) - (stemming.Value / m_2_ft)) * selectedExplosive.Density * 1000 : ((length.Value / m_2_ft) - (stemming.Value / m_2_ft)) / selectedExplosive.Length * selectedExplosive.Weight) + (inputedCharge.Value / kg_2_lb);
                // kg ÷ (burden × spacing × (length − subdrilling)). Example: 141.6 / (3 × 3 × 9) ≈
                // 1.748 kg/m³.
                powderfactor = kgperhole.Value / (((burden.Value / m_2_ft) * (spacing.Value / m_2_ft) * ((length.Value / m_2_ft) - (subdrilling.Value / m_2_ft))));
                labelPowderFactor.Text = (string.Format(isMetric ? "{0:0.000}" : "{0:0.0}", powderfactor * kgBYm3_2_lbBYyd3));
                labelKilosPerHole.Text = string.Format("{0:0.00}", kgperhole.Value * kg_2_lb);
                canChange = true;
                calculate();

            }
            catch { }
        }

        /// <summary>
        /// Recalculates on an RWS edit when the gate is open.
        /// </summary>
        private void rws_ValueChanged(object sender, EventArgs e)
        {
            if (!canChange) return;
            calculate();
        }

        /// <summary>
        /// Recalculates on a density edit when the gate is open.
        /// </summary>
        private void density_ValueChanged(object sender, EventArgs e)
        {
            if (!canChange) return;
            calculate();
        }

        private void buttonCalibration_Click(object sender, EventArgs e)
        {
            fragmentationCalibration fc = new fragmentationCalibration(
                this.diameter.Value / mm_2_in,
                (this.length.Value / m_2_ft) - (this.subdrilling.Value / m_2_ft),
                rockfactor.Value,
                this.density.Value * 1000,
                this.rws.Value,
                this.spacing.Value / m_2_ft,
                this.burden.Value / m_2_ft,
                this.stemming.Value / m_2_ft,
                this.subdrilling.Value / m_2_ft,
                holedesviation.Value / m_2_ft,
                this
                ,this.isMetric ? this.x20.Text : (Convert.ToDouble(this.x20.Text)/this.mm_2_in).ToString()
                ,this.isMetric ? this.x50.Text : (Convert.ToDouble(this.x50.Text)/this.mm_2_in).ToString()
                , this.isMetric ? this.x80.Text : (Convert.ToDouble(this.x80.Text)/this.mm_2_in).ToString()
                , this.isMetric ? this.x90.Text : (Convert.ToDouble(this.x90.Text)/this.mm_2_in).ToString()
                , this.isMetric);
            fc.ShowDialog(this);
        }

        /// <summary>
        /// Sets up units, the rock list, the saved-design selection and the explosive list, then
        /// fills from the terrain. It runs after the constructor, so the conversion factors are
        /// fixed here before any terrain values are shown.
        /// </summary>
        private void FragmentationPrediction_Load(object sender, EventArgs e)
        {
            try
            {
                generalFunctions.AdjustWindowFixZoom(this, buttonOk);
                if (this.Main.getConfiguration().IsMetric == false)
                {
                    this.isMetric = false;
                    // Only direct children of exactly type Label are relabelled; LabelX controls
                    // and nested controls keep their metric text.
                    for (int i = 0; i < this.Controls.Count; i++)
                    {
                        if (this.Controls[i].GetType() == typeof(Label))
                        {
                            Label temp = (Label)this.Controls[i];
                            temp.Text = temp.Text.Replace("(mm)", "(in)");
                            temp.Text = temp.Text.Replace("(m)", "(ft)");
                            temp.Text = temp.Text.Replace("(Kg/m³)", "(Lb/Yd³)");
                            temp.Text = temp.Text.Replace("Kg per", "Lb per");
                            temp.Text = temp.Text.Replace("Inputed charge (Kg):", "Inputed charge (Lb):");
                        }
                    }
                }
                else
                {
                    // Metric mode: with every factor set to 1, the boxes show and read metric
                    // values directly.
                    this.mm_2_in = 1;
                    this.m_2_ft = 1;
                    this.kgBYm3_2_lbBYyd3 = 1;
                    this.mBYm3_2_lbBYlb3 = 1;
                    this.kg_2_lb = 1;
                    this.m_2_yd = 1;
                    this.gBycm3_2_lbBYyd3 = 1;
                    this.m3_2_yd3 = 1;
                    this.m3_2_ft3 = 1;
                }

                List<RockProperties> returnlist = DatabaseExtraction.getRockProperties(Main);
                comboBoxRockPropertie.Items.Clear();
                for (int i = 0; i < returnlist.Count; i++)
                    comboBoxRockPropertie.Items.Add(returnlist[i].RockName);
                // Selecting the matching rock raises SelectedIndexChanged, which reloads the rock
                // from the database, sets the rock factor box and shows a toast.
                for (int i = 0; i < returnlist.Count; i++)
                {
                    if (comboBoxRockPropertie.Items[i].ToString() == Main.RockProperties.RockName)
                    {
                        comboBoxRockPropertie.SelectedItem = comboBoxRockPropertie.Items[i];
                        break;
                    }
                }
                // Selecting the first saved design loads its values into the boxes.
                if (Main.ListFragmentation.Count > 0)
                    comboBoxEx1.SelectedItem = comboBoxEx1.Items[0];
                // Boosters and the entry named "DECK" are left out of the selectable explosives.
                List<Explosives> returnlist2 = DatabaseExtraction.getExplosives().Where(x => x.TypeExplosive != Explosives.typeOfExplosive.booster).ToList();
                comboBoxExplosives.Items.Clear();
                for (int i = 0; i < returnlist2.Count; i++)
                {
                    if (returnlist2[i].ExplosiveName != "DECK")
                        comboBoxExplosives.Items.Add(returnlist2[i].ExplosiveName);
                }
                if (comboBoxExplosives.Items.Count > 0)
                {
                    List<explosiveAndQuantity> bulkQuantities = new List<explosiveAndQuantity>();
                    // Samples at most 100 production holes with a line number above 0 and more
                    // than 0.1 charge, to find the explosive used most often.
                    List<Borehole> brs = Main.getTerrain().BoreholesList.Where(x => x.Type == Borehole.typeOfBorehole.Production && x.LineNumber > 0 && x.getCharge > 0.1).ToList();
                    if (brs.Count > 100)
                        brs = RandomSample.getSampleFixed(brs, 100);
                    for (int i = 0; i < brs.Count; i++)
                    {
                        Borehole borehole = brs[i];
                        // Bulk and cartridge entries are collected; other types are ignored. The
                        // list is not reset between holes, so counts accumulate over all holes
                        // seen so far.
                        for (int j = 0; j < borehole.ExplosivesAndQuantities1.Count; j++)
                        {
                            switch (borehole.ExplosivesAndQuantities1[j].explosive.TypeExplosive)
                            {
                                case Explosives.typeOfExplosive.bulk:
                                    bulkQuantities.Add(borehole.ExplosivesAndQuantities1[j]);
                                    break;
                                case Explosives.typeOfExplosive.cartridge:
                                    bulkQuantities.Add(borehole.ExplosivesAndQuantities1[j]);
                                    break;
                            }
                        }
                        if (bulkQuantities.Count > 0)
                        {
                            // Counts each entry's name across the collected list and takes the
                            // highest count. The sort is stable, so ties go to the earliest entry.
                            // Example: A, B, A gives counts 2, 1, 2, and A is chosen.
                            var topBulk = bulkQuantities.Select(x => new { x, quantitie = bulkQuantities.Where(p => p.explosive.ExplosiveName == x.explosive.ExplosiveName).Count() }).OrderByDescending(x => x.quantitie).First();
                            for (int j = 0; j < comboBoxExplosives.Items.Count; j++)
                            {
                                if (comboBoxExplosives.Items[j].ToString() == topBulk.x.explosive.ExplosiveName)
                                {
                                    // Changing the index raises the explosive handler, which also
                                    // sets the charge and powder factor.
                                    comboBoxExplosives.SelectedIndex = j;
                                    break;
                                }
                            }

                            selectedExplosive = topBulk.x.explosive;
                            label11.Text = "RWS: " + string.Format("{0:0}", selectedExplosive.Rws) + "  Density: " + string.Format("{0:0.00}", selectedExplosive.Density) + " g/m³";
                            rws.Value = (selectedExplosive.Rws);
                            density.Value = (selectedExplosive.Density);

                        }
                        else
                        {
                            // With no bulk or cartridge charge yet, the first listed explosive is
                            // used.
                            comboBoxExplosives.SelectedIndex = 0;
                            selectedExplosive = DatabaseExtraction.getExplosives().First(x => x.ExplosiveName == comboBoxExplosives.Text);
                            label11.Text = "RWS: " + string.Format("{0:0}", selectedExplosive.Rws) + "  Density: " + string.Format("{0:0.00}", selectedExplosive.Density) + " g/m³";
                            rws.Value = (selectedExplosive.Rws);
                            density.Value = (selectedExplosive.Density);

                        }
                        canChange = false;
                        // Same charge rule as the explosive handler, with the gate closed so
                        // setting kgperhole does not recalculate. Run once per sampled hole, so
                        // the last pass sets the final values.
                        kgperhole.Value = (selectedExplosive.TypeExplosive == Explosives.typeOfExplosive.bulk ? Math.PI * diameter.Value / mm_2_in / 1000 * diameter.Value / mm_2_in / 1000 / 4 * ((length.Value / m_2_ft) - (stemming.Value / m_2_ft)) * selectedExplosive.Density * 1000 : ((length.Value / m_2_ft) - (stemming.Value / m_2_ft)) / selectedExplosive.Length * selectedExplosive.Weight) + (inputedCharge.Value / kg_2_lb);
                        // Unlike the explosive handler, this form also divides by kg_2_lb; in
                        // metric mode that factor is 1 and both give the same result.
                        powderfactor = kgperhole.Value / kg_2_lb / (((burden.Value / m_2_ft) * (spacing.Value / m_2_ft) * ((length.Value / m_2_ft) - (subdrilling.Value / m_2_ft))));
                        labelPowderFactor.Text = string.Format(this.isMetric ? "{0:0.000}" : "{0:0.0}", powderfactor * kgBYm3_2_lbBYyd3);
                        labelKilosPerHole.Text = (string.Format("{0:0.00}", kgperhole.Value * kg_2_lb));
                    }
                    // Runs only when at least one explosive is listed, replacing the box values
                    // with terrain-derived ones and recalculating everything.
                    fill(false);
                }
            }
            catch { }
        }

    /// <summary>
    /// Makes the chosen database rock the main window's current rock and copies its rock factor
    /// into the box, which recalculates when the gate is open. First throws on an unknown name and
    /// the catch skips the update.
    /// </summary>
    private void comboBoxRockPropertie_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                List<RockProperties> lt = DatabaseExtraction.getRockProperties(Main);
                Main.RockProperties = lt.First(x => x.RockName == comboBoxRockPropertie.Text);
                rockfactor.Value = this.Main.RockProperties.RockFactor;
                DevComponents.DotNetBar.ToastNotification.Show(this, Main.RockProperties.RockName + " was selected...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
            }
            catch { }
        }

        /// <summary>
        /// Saves the current rock factor to the database under the current rock's name, keeping its
        /// other properties. It then updates the main window's copy and asks the main window to
        /// apply it.
        /// </summary>
        private void buttonUpdateRockFactor_Click(object sender, EventArgs e)
        {
            try
            {
                DatabaseUpdate.tryUpdateRockPropertie(new Class.TerrainClass.RockProperties(Main)
                {
                    RockName = Main.RockProperties.RockName,
                    RockFactor = rockfactor.Value,
                    Compressive = Main.RockProperties.Compressive,
                    Density = Main.RockProperties.Density,
                    Young = Main.RockProperties.Young
                }, Main.RockProperties.RockName);
                this.Main.RockProperties.RockFactor = rockfactor.Value;

                this.Main.updateRockFactor();

                DevComponents.DotNetBar.ToastNotification.Show(this, "Rock Factor updated...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
            }
            catch { }
        }

        /// <summary>
        /// One-shot: reapplies the selected explosive once after startup values settle, then stops
        /// itself.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            comboBoxExplosives_SelectedIndexChanged(null, null);
            timer1.Enabled = false;
        }

        /// <summary>
        /// Shows or hides the four labels used only by KCO (b in label24 and the maximum size in
        /// label25).
        /// </summary>
        private void HideShowLabels(bool visibility)
        {
            label24.Visible = visibility;
            label25.Visible = visibility;
            label26.Visible = visibility;
            label27.Visible = visibility;
        }

        /// <summary>
        /// Moves the uniformity caption and its value between two fixed x positions; only the
        /// horizontal position changes.
        /// </summary>
        private void MoveLabels()
        {
            if (this.modelType == ModelType.KCO)
            {
                label1.Location = new Point(265, label1.Location.Y);
                uniformityIndex.Location = new Point(371, uniformityIndex.Location.Y);
            }
            else if (this.modelType == ModelType.KUZ_RAM)
            {
                label1.Location = new Point(18, label1.Location.Y);
                uniformityIndex.Location = new Point(120, uniformityIndex.Location.Y);
            }
        }

        /// <summary>
        /// Switches the model by combo index, updates the warning text and KCO-only labels, then
        /// recalculates from the current box values.
        /// </summary>
        private void comboBoxFragmentationModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = comboBoxFragmentationModel.SelectedIndex;
            if (selectedIndex == 0)
            {
                this.modelType = ModelType.KUZ_RAM;
                this.label4.Text = "Warning: This prediction model is based on Kuz - Ram fragmentation model(Cunningham, 2005). Actual results may be different.";
                HideShowLabels(false);
            }
            else if (selectedIndex == 1)
            {
                this.modelType = ModelType.KCO;
                this.label4.Text = "Warning: This prediction model is based on KCO fragmentation model. Actual results may be different.";
                HideShowLabels(true);
            }
            MoveLabels();


            fill(true);

        }

        /// <summary>
        /// Exports the saved-design exporters to a user-chosen CSV file, with any error caught, and
        /// shows a message when the export succeeds.
        /// </summary>
        private void ExportToCsvFileDialog()
        {
            try
            {
                // The export button has DialogResult Cancel, which would close this modal form on
                // click; resetting it to None keeps the form open.
                this.DialogResult = DialogResult.None;

                // Relies on calculate having created exporter; the per-design exporters come from
                // calculateAll.
                this.exporter.CalculateDValuesByList(this.exporters);

                using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                {
                    saveFileDialog.Filter = "CSV file (*.csv)|*.csv";
                    saveFileDialog.Title = "Save CSV File";
                    saveFileDialog.FileName = "prediction.csv";
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        this.exporter.ExportToCsv(saveFileDialog.FileName,this.exporters);
                        MessageBox.Show("CSV exported successfully.");
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Export path used by the export button: the same steps as ExportToCsvFileDialog, but with
        /// the list passed in, no try and no success message.
        /// </summary>
        public void SaveAndExportCsv(List<CsvExporter> exporters)
        {

            this.DialogResult = DialogResult.None;

            this.exporter.CalculateDValuesByList(exporters);

            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = "CSV file (*.csv)|*.csv";
                saveFileDialog.Title = "Save CSV File";
                saveFileDialog.FileName = "prediction.csv";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    this.exporter.ExportToCsv(saveFileDialog.FileName, exporters);
                }
            }

        }
        /// <summary>
        /// One exporter per saved design that calculated without error; cleared and rebuilt by
        /// calculateAll.
        /// </summary>
        private List<CsvExporter> exporters = new List<CsvExporter>();

        /// <summary>
        /// Exports the CSV for the saved designs in their current state.
        /// </summary>
        private void exportbutton_Click(object sender, EventArgs e)
        {
            SaveAndExportCsv(this.exporters);
        }

    }
}
