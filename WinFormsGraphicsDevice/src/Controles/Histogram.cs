/*
 * Builds a histogram of blast holes grouped into detonation-time windows and uses a slider to
 * drive the terrain's explosion simulation through time. prepareAllholes collects the holes that
 * count, with each valid deck added as its own temporary Borehole. updateValues sorts them into
 * bars held in the parallel lists AxisX, AxisY and AxisYKg, using either back-to-back windows or
 * windows that slide by 1. updateValuesByHole or updateValuesByCharge then copies one of those
 * lists into the chart. The slider handler reads the same lists to set each hole's explosion
 * state, the highlighted bars and the charge label, so updateValues must run before it. The static
 * getMic repeats the same grouping without the form and returns the window with the highest
 * charge.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

namespace WinFormsGraphicsDevice.Controles
{
    public partial class Histogram : Form
    {
        /// <summary>
        /// Main is stored before InitializeComponent, and every handler the designer wires up, Load
        /// included, reads it.
        /// </summary>
        public Histogram(Main Main)
        {
            this.Main = Main;
            InitializeComponent();
        }

        /// <summary>
        /// Owner window that supplies the terrain, its boreholes, the configuration and the
        /// simulation flags this form reads and writes.
        /// </summary>
        private Main Main;
        /// <summary>
        /// Labels of every window from the first one up to the slider's current window. It is
        /// rebuilt on each slider change and used for cumulative highlighting and for the charge
        /// sum.
        /// </summary>
        List<string> controlLabel = new List<string>();
        /// <summary>
        /// Each index i across AxisX, AxisY and AxisYKg describes one bar: the "start-end" label,
        /// the hole count and the summed charge. updateValues keeps the three lists the same
        /// length.
        /// </summary>
        List<string> AxisX = new List<string>();
        List<double> AxisY = new List<double>();
        List<double> AxisYKg = new List<double>();
        List<Borehole> boreholesFix = new List<Borehole>();
        /// <summary>
        /// Real holes plus temporary deck entries built by prepareAllholes. The same list is handed
        /// to Main as the set of holes to simulate.
        /// </summary>
        List<Borehole> allHoles = new List<Borehole>();

        /// <summary>
        /// Label of the window that holds the slider value. PreRenderSeriesBar compares it with
        /// each bar's ValueX text.
        /// </summary>
        private string textAxisX;
        /// <summary>
        /// updateValues also uses this as its loop cursor, so after that call it holds a value past
        /// the last window rather than the earliest time.
        /// </summary>
        private double minTime;
        private double maxTime;
        /// <summary>
        /// Mirrors checkBoxCummulative. In cumulative mode every window up to the current one is
        /// highlighted; otherwise only the current one is.
        /// </summary>
        bool cumulative = true;
        /// <summary>
        /// Set only by checkBoxUseCharge_CheckedChanged so that updateChart puts the slider back
        /// where it was after updateValues resets it to the minimum.
        /// </summary>
        bool usePreviosSlideValue = false;
        int previousSlideValue = 0;
        /// <summary>
        /// Set by updateHistogramReloj just before it moves the slider, so the slider handler
        /// leaves the simulation running instead of pausing it. The handler clears it again.
        /// </summary>
        bool playFromMain = false;
        bool repeat = false;
                
        #region utils

        #region form events

        /// <summary>
        /// All failures during loading are swallowed, so a bad configuration or terrain leaves the
        /// form open with a partly built chart.
        /// </summary>
        private void Histogram_Load(object sender, EventArgs e)
        {
            try
            {
                prepareAllholes();
                // The continuous checkbox is hidden, but its Checked state, loaded from
                // configuration below, still chooses between fixed and sliding windows everywhere.
                checkBoxContinuos.Visible = false;
                // Narrows the group box to end 10% of the hide-empty checkbox's width past that
                // checkbox's left edge, taking up the room freed by the hidden checkbox.
                groupBox1.Size = new Size(checkBoxHideNull.Location.X + Convert.ToInt32(checkBoxHideNull.Size.Width*1.1), groupBox1.Size.Height);

                // The time-fixing button is shown as soon as any borehole has an electronic
                // in-hole detonator.
                for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                {
                    if (Main.getTerrain().BoreholesList[i].InholeDetonator != null && Main.getTerrain().BoreholesList[i].InholeDetonator.TypeDetonator == WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic) 
                    {
                        buttonFixTimes.Visible = true;
                        break;
                    }
                }

                var defaultConfigurations = Class.Database.DatabaseExtraction.getAllConfigurations();
                if (defaultConfigurations.Any(x => x.configName == "histogramtimewindow")) 
                {
                    var tw = defaultConfigurations.First(x => x.configName == "histogramtimewindow").intValue;
                    // The stored window is clamped to the input's range of 1 to 1000 set in the
                    // designer. For example, a stored 0 becomes 1 and a stored 5000 becomes 1000.
                    integerInput1.Value = tw >= integerInput1.MinValue ? (tw <= integerInput1.MaxValue ? tw : integerInput1.MaxValue) : integerInput1.MinValue;
                }
                if (defaultConfigurations.Any(x => x.configName == "histogramcontinuous"))
                {
                    // Only the value 1 turns continuous mode on; any other stored value turns it
                    // off. With no stored entry the designer default, checked, is kept.
                    if (defaultConfigurations.First(x => x.configName == "histogramcontinuous").intValue == 1)
                    {
                        checkBoxContinuos.Checked = true;
                    }
                    else
                    {
                        checkBoxContinuos.Checked = false;
                    }
                }

                // Puts the terrain camera into free mode and flags that the histogram is open.
                // Histogram_FormClosing clears that flag.
                Main.getConfiguration().setStatusTerrain(WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.FreeCam);
                Main.UsingHistogram = true;    
                updateValues();
                updateValuesByHole();
                // The timer fires once (see timer1_Tick), running the slider handler after the
                // chart has been filled.
                timer1.Enabled = true;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Preapara la lista de all holes con la informacion que debe aparecer en la grafica
        /// </summary>
        private void prepareAllholes()
        {
            // Any exception is swallowed, leaving allHoles with whatever had been added before the
            // failure.
            try
            {
                allHoles = new List<Borehole>();
                // allHoles stays empty unless at least one non-Ghost borehole has a non-negative
                // detonation time.
                if (Main.getTerrain().BoreholesList.Any(x => x.DetonatingTime >= 0 && x.Type != Borehole.typeOfBorehole.Ghost))
                {
                    List<Borehole> decks = new List<Borehole>();
                    for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                    {
                        Borehole b = Main.getTerrain().BoreholesList[i];
                                                
                        // A hole counts when it has no validity flags or its first flag is true,
                        // and its detonation time is not negative. Flag index 0 belongs to the
                        // hole itself and index j+1 to deck j.
                        if ((b.IsValidDetonatorAndCharge.Count == 0 || b.IsValidDetonatorAndCharge[0]) && b.DetonatingTime >= 0)
                        {
                            allHoles.Add(b);
                        }                        
                        
                        // Unit vector from collar to toe, used to place each deck along the hole.
                        var dir = b.getToePosition() - b.Position;
                        dir.Normalize();
                        for (int j = 0; j < b.Deck.Count; j++)
                        {
                            // Deck j is paired with DecksAux in reverse order. With 3 entries,
                            // deck 0 uses DecksAux[2] and deck 2 uses DecksAux[0]. Decks past the
                            // end of DecksAux are ignored.
                            if (j < b.DecksAux.Count && b.IsValidDetonatorAndCharge[j + 1])
                            {
                                // The deck entry carries its own detonation time and a nominal
                                // time without the surface delay. Its charge is the deck's charge
                                // plus its charged length's share of the hole's input charge. It
                                // sits at position plus length along dir from the collar and keeps
                                // the parent's number and collar position.
                                decks.Add(new Borehole()
                                {
                                    DetonatingTime = b.Deck[j].detonatingTime,
                                    NominalDetonatingTime = b.Deck[j].detonatingTime - b.Deck[j].Detonator.TimeSurface,
                                    IsTempUsedForDeck = true,
                                    DeckCharge = b.DecksAux[b.DecksAux.Count - 1 - j].charge + b.DecksAux[b.DecksAux.Count - 1 - j].lengthCharge / b.getLengthWithoutStemmingWithoutDecks() * b.InputedCharge,
                                    Position = b.Position + dir * (float)(b.DecksAux[b.DecksAux.Count - 1 - j].position + b.DecksAux[b.DecksAux.Count - 1 - j].length),
                                    DeckPosition = j,
                                    TotalDecksHoleMother = b.DecksAux.Count,
                                    Number = b.Number,
                                    HoleFatherPosition = b.Position,
                                    HoleFatherNumber = b.Number
                                });
                            }
                        }                        
                    }

                    // Ghost filtering runs before the deck entries are appended, so only real
                    // holes are checked for the Ghost type.
                    allHoles = allHoles.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).ToList();
                    if (decks.Count > 0)
                    {
                        allHoles.AddRange(decks);
                    }

                    if (allHoles.Count > 0)
                    {
                        // Publishes the time span to the terrain. The simulation end is the latest
                        // detonation plus 25.
                        Main.getTerrain().MinDetonatingTime = allHoles.Min(x => x.DetonatingTime);
                        Main.getTerrain().MaxNominalTime = allHoles.Max(x => x.NominalDetonatingTime);
                        Main.getTerrain().MaxTimeSimulation = allHoles.Max(x => x.DetonatingTime + 25);
                    }
                    // OrderBy is a stable sort, so each real hole stays ahead of its own deck
                    // entries, which share its Number and keep deck order.
                    allHoles = allHoles.OrderBy(x => x.Number).ToList();                                   
                }
            }
            catch (Exception)
            {

            }            
        }

        /// <summary>
        /// Applies a new time window, rebuilds the holes and fills the chart by hole count,
        /// whatever the charge checkbox says. The timer then refreshes the slider state.
        /// </summary>
        public void updateFromOptimization(int newTimeWindow)
        {
            integerInput1.Value = newTimeWindow;
            prepareAllholes();
            updateValues();
            updateValuesByHole();

            // Repeats the terrain time update that prepareAllholes already performs on the same
            // list.
            if (allHoles.Count > 0)
            {
                Main.getTerrain().MinDetonatingTime = allHoles.Min(x => x.DetonatingTime);
                Main.getTerrain().MaxNominalTime = allHoles.Max(x => x.NominalDetonatingTime);
                Main.getTerrain().MaxTimeSimulation = allHoles.Max(x => x.DetonatingTime + 25);
            }
            timer1.Enabled = true;     
        }

        #endregion

        #region update values

        /// <summary>
        /// Actualiza los valores para el rango de tiempo
        /// </summary>
        private void updateValues()
        {
            try
            {
                // The lists are cleared first, so with no holes the chart ends up empty instead of
                // showing stale bars.
                AxisX.Clear();
                AxisY.Clear();
                AxisYKg.Clear();

                if (allHoles.Count == 0)
                {
                    return;
                }

                //Obtengo el minimo tiempo de detonacion
                minTime = allHoles.Min(x => x.DetonatingTime);
                maxTime = allHoles.Max(x => x.DetonatingTime);

                // Slider range example: times 12.4 to 57.6 give a minimum of 12 and a maximum of
                // 58 + 10 = 68.
                slider1.Minimum = Convert.ToInt32(Math.Floor(minTime));
                slider1.Maximum = Convert.ToInt32(Math.Ceiling(maxTime)) + 10;

                double timeWindow = integerInput1.Value;

                if (checkBoxContinuos.Checked)
                {
                    // In continuous mode the maximum becomes the last time plus the window,
                    // rounded by Convert.ToInt32. For example, 57.6 + 8 gives 66.
                    slider1.Maximum = Convert.ToInt32(maxTime + timeWindow);
                }

                // Rebuilding always returns the slider to the first time. updateChart restores the
                // old value only when it was asked to.
                slider1.Value = slider1.Minimum;
                labelTime.Text = "Time: " + string.Format("{0:0}", minTime) + "-" + string.Format("{0:0}", minTime + timeWindow);


                // When every hole fits into one window starting at the first time, a single bar is
                // made for the range [minTime, minTime + window).
                if (minTime + timeWindow >= maxTime)
                {
                    AxisX.Add(string.Format("{0:0}", minTime) + "-" + string.Format("{0:0}", minTime + timeWindow));
                    AxisY.Add(allHoles.Where(x => x.DetonatingTime >= minTime && x.DetonatingTime < minTime + timeWindow).Count());
                    AxisYKg.Add(allHoles.Where(x => x.DetonatingTime >= minTime && x.DetonatingTime < minTime + timeWindow).Select(x => x.getChargeConsideringDeck).Sum());
                    labelMIC.Text = "MIC: " + string.Format("{0:0.00}", AxisYKg.Last()) + " Kg at " + AxisX.Last() + " ms" + "\nNumber of intervals: " + (AxisY.Any(x => x > 0) ? AxisY.Where(x => x > 0).Count().ToString() : "0");
                }
                else
                {
                    if (!checkBoxContinuos.Checked)
                    {
                        // Fixed windows are back to back. Example: times 0, 3 and 9 with a window
                        // of 8 give "0-8" with 2 holes and "8-16" with 1 hole. Empty windows are
                        // dropped when hide-empty is checked.
                        while (minTime <= maxTime)
                        {
                            var ans = allHoles.Where(x => x.DetonatingTime >= minTime && x.DetonatingTime < minTime + timeWindow).Count();
                            var ansKg = allHoles.Where(x => x.DetonatingTime >= minTime && x.DetonatingTime < minTime + timeWindow).Select(x => x.getChargeConsideringDeck).Sum();

                            if (ans > 0 || !checkBoxHideNull.Checked)
                            {
                                AxisX.Add(string.Format("{0:0}", minTime) + "-" + string.Format("{0:0}", minTime + timeWindow));
                                AxisY.Add(ans);
                                AxisYKg.Add(ansKg);
                            }
                            minTime = minTime + timeWindow;
                        }
                    }
                    else
                    {                        
                        // Sliding windows start at each whole step from the first time, but only
                        // while the earliest remaining hole lies inside the window. Example: times
                        // 0, 3 and 9 with a window of 8 give 0-8 with 2 holes, 1-9 with 1, 2-10
                        // with 2, 3-11 with 2, then 4-12 through 9-17 with 1 each.
                        var bh = allHoles.Where(x => x.DetonatingTime >= minTime).OrderBy(x => x.DetonatingTime).ToList();
                        while (bh.Count > 0)
                        {
                            if (bh.First().DetonatingTime >= minTime && bh.First().DetonatingTime < minTime + timeWindow)
                            {
                                List <Borehole> intervalAux = new List<Borehole> ();
                                double _time = 0;
                                // bh is sorted by time, so the leading run of holes inside the
                                // window is all of them. The loop stops at the first hole that
                                // falls outside.
                                for (int i = 0; i < bh.Count; i++)
                                {
                                    _time = bh[i].DetonatingTime;
                                    if (_time >= minTime && _time < minTime + timeWindow)
                                    {
                                        intervalAux.Add(bh[i]);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                // Holes at or before the current start can never fall into a later
                                // window, so they are removed. The outer loop ends when none are
                                // left.
                                bh = bh.Where(x => x.DetonatingTime > minTime).ToList();
                                double ans = intervalAux.Count();
                                double ansKg = intervalAux.Select(x => x.getChargeConsideringDeck).Sum();

                                if (ans > 0 || !checkBoxHideNull.Checked)
                                {
                                    AxisX.Add(string.Format("{0:0}", minTime) + "-" + string.Format("{0:0}", minTime + timeWindow));
                                    AxisY.Add(ans);
                                    AxisYKg.Add(ansKg);
                                }
                                minTime = minTime + 1;
                            }
                            else
                            {
                                if (!checkBoxHideNull.Checked)
                                {
                                    AxisX.Add(string.Format("{0:0}", minTime) + "-" + string.Format("{0:0}", minTime + timeWindow));
                                    AxisY.Add(0);
                                    AxisYKg.Add(0);
                                }
                                minTime = minTime + 1;
                            }

                            // Guard that ends the sweep once the start is past the last time plus
                            // the window, even if holes remain in bh.
                            if (minTime > maxTime + timeWindow)
                            {
                                break;
                            }
                        }
                    }

                    // Finds the heaviest bar. The strict comparison keeps the first of equal
                    // maxima, and the -1000 start lets a charge of zero still win.
                    var maxIndex = 0;
                    var maxMic = -1000.0;
                    for (int i = 0; i < AxisX.Count; i++)
                    {
                        if (AxisYKg[i] > maxMic)
                        {
                            maxIndex = i;
                            maxMic = AxisYKg[i];
                        }
                    }
                    // "Number of intervals" counts the bars holding at least one hole, so zero
                    // bars shown because hide-empty is off are not counted.
                    labelMIC.Text = "MIC: " + string.Format("{0:0.00}", AxisYKg[maxIndex]) + " Kg at " + AxisX[maxIndex] + " ms" + "\nNumber of intervals: " + (AxisY.Any(x => x > 0) ? AxisY.Where(x => x > 0).Count().ToString() : "0"); ;
                }
            }
            catch (Exception)
            {

            }

            
        }

        /// <summary>
        /// Actualiza la grafica
        /// </summary>
        private void updateValuesByHole()
        {
            try
            {
                // Assumes the first chart container is the ChartXy built in the designer and uses
                // its only series.
                var chart = (DevComponents.DotNetBar.Charts.ChartXy)chartControl1.ChartPanel.ChartContainers[0];
                chart.ChartSeries[0].SeriesPoints.Clear();
                chart.ChartSeries[0].Name = "Time Window";

                if (!allHoles.Any(x => x.DetonatingTime >= 0))
                {
                    return;
                }

                for (int i = 0; i < AxisX.Count; i++)
                {
                    // Bars are keyed by the "start-end" label text. PreRenderSeriesBar and the
                    // slider handler match on that same text.
                    chart.ChartSeries[0].SeriesPoints.Add(new DevComponents.DotNetBar.Charts.SeriesPoint() { ValueX = AxisX[i], ValueY = new object[]{AxisY[i]} });
                }
            }
            catch
            {

            }
        }

        private void updateValuesByCharge()
        {
            try
            {
                var chart = (DevComponents.DotNetBar.Charts.ChartXy)chartControl1.ChartPanel.ChartContainers[0];
                chart.ChartSeries[0].SeriesPoints.Clear();
                chart.ChartSeries[0].Name = "Time Window";

                if (!allHoles.Any(x => x.DetonatingTime >= 0))
                {
                    return;
                }

                for (int i = 0; i < AxisX.Count; i++)
                {
                    // Same as updateValuesByHole, except each bar's height is the summed charge
                    // instead of the hole count.
                    chart.ChartSeries[0].SeriesPoints.Add(new DevComponents.DotNetBar.Charts.SeriesPoint() { ValueX = AxisX[i], ValueY = new object[] { AxisYKg[i] } });
                }
            }
            catch
            {

            }
        }

        private void updateChart()
        {
            try
            {
                updateValues();
                if (checkBoxUseCharge.Checked)
                {
                    updateValuesByCharge();
                }
                else
                {
                    updateValuesByHole();
                }

                // updateValues has just reset the slider to its minimum. This puts back the value
                // saved by the charge toggle and clears the flag so other rebuilds keep the reset.
                if (usePreviosSlideValue)
                {
                    slider1.Value = previousSlideValue;
                }
                usePreviosSlideValue = false;
            }
            catch
            {

            }
        }
        #endregion


        #region chart events

        /// <summary>
        /// Resalta la barra segun la iteracion mas cercana al valor del slider
        /// </summary>
        private void chartControl1_PreRenderSeriesBar(object sender, DevComponents.DotNetBar.Charts.PreRenderSeriesBarEventArgs e)
        {
            try
            {
                // Each bar is painted here and Cancel is set, so this fill is what shows. Dark red
                // marks highlighted bars and orange marks the rest.
                var sp = e.SeriesPoint;
                if (!cumulative)
                {
                    // In non-cumulative mode only the bar whose label equals the current window is
                    // dark.
                    if (sp.ValueX.ToString() == textAxisX)
                    {
                        using (Brush b = new SolidBrush(Color.FromArgb(84, 6, 0)))
                        {
                            e.Graphics.FillRectangle(b, e.Bounds);
                        }
                        e.Cancel = true;
                    }
                    else
                    {
                        using (Brush b = new SolidBrush(Color.FromArgb(239, 153, 0)))
                        {
                            e.Graphics.FillRectangle(b, e.Bounds);
                        }
                        e.Cancel = true;
                    }
                }
                else if (controlLabel.Any(x => sp.ValueX.ToString() == x))
                {
                    using (Brush b = new SolidBrush(Color.FromArgb(84, 6, 0)))
                    {
                        e.Graphics.FillRectangle(b, e.Bounds);
                    }
                    e.Cancel = true;
                }
                else
                {
                    using (Brush b = new SolidBrush(Color.FromArgb(239, 153, 0)))
                    {
                        e.Graphics.FillRectangle(b, e.Bounds);
                    }
                    e.Cancel = true;
                }
            }
            catch 
            {

            }          
        }      

        #endregion

        #endregion        

        #region ui
        private void slider1_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The simulation receives the same list, deck entries included, that the chart is
                // built from.
                Main.BoreholesToSimulateExplosion = allHoles;

                var value = slider1.Value; 
                // Window alignment example: slider minimum 100, value 117, window 8 give an offset
                // of 17, a remainder of 1 and an aligned start of 116.
                int reminder01 = (value - slider1.Minimum);
                int timeWindow = integerInput1.Value;
                int reminder02 = reminder01 % timeWindow;

                controlLabel = new List<string>();

                foreach (var borehole in allHoles)
                {

                    if (borehole.Explosion == null)
                    {
                        borehole.Explosion = new WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Explosion();
                    }
                    // Cumulative mode passes a zero window and zero start. Non-cumulative mode
                    // passes the window and the slider minimum. The last argument tells the update
                    // whether sliding windows are in use.
                    if (!checkBoxContinuos.Checked)
                    {
                        if (!cumulative)
                        {
                            borehole.Explosion.update(slider1.Value, borehole, timeWindow, slider1.Minimum, false);
                        }
                        else
                        {
                            borehole.Explosion.update(slider1.Value, borehole, 0, 0, false);
                        }
                    }
                    else
                    {
                        if (!cumulative)
                        {
                            borehole.Explosion.update(slider1.Value, borehole, timeWindow, slider1.Minimum, true);
                        }
                        else
                        {
                            borehole.Explosion.update(slider1.Value, borehole, 0, 0, true);
                        }
                    }

                }

                var test = value;
                slider1.Text = test.ToString() + " ms";

                // Fixed mode snaps the label to the aligned window, "116-124" in the example
                // above. Continuous mode uses the window starting at the slider value.
                if (!checkBoxContinuos.Checked)
                {
                    textAxisX = string.Format("{0:0}", value - reminder02) + "-" + string.Format("{0:0}", value - reminder02 + timeWindow);
                }
                else
                {
                    textAxisX = string.Format("{0:0}", value) + "-" + string.Format("{0:0}", value + timeWindow);
                }

                var cont = true;
                // Lists window labels from the rounded first time up to and including the current
                // window, stepping by the window or by 1. Example: first time 100, window 8 and
                // aligned start 116 give "100-108", "108-116" and "116-124".
                var leftx = allHoles.Min(x => x.DetonatingTime);
                leftx = Math.Round(leftx, 0);
                while (cont)
                {
                    controlLabel.Add(string.Format("{0:0}", leftx) + "-" + string.Format("{0:0}", leftx + timeWindow));
                    if (!checkBoxContinuos.Checked)
                    {
                        if (Math.Abs(leftx - (value - reminder02)) < 0.01 || leftx > value)
                        {
                            cont = false;
                        }
                        leftx = leftx + timeWindow;
                    }
                    else
                    {
                        if (Math.Abs(leftx - value) < 0.01 || leftx > value)
                        {
                            cont = false;
                        }
                        leftx = leftx + 1;
                    }
                }

                labelTime.Text = "Time: " + textAxisX;

                // Sums the charge of every listed window up to the bar labeled as the current
                // window, whatever the cumulative checkbox says, and stops there.
                var charge = 0.0;
                var found = true;
                for (int i = 0; i < AxisX.Count; i++)
                {
                    if (controlLabel.Any(x => x == AxisX[i]))
                    {
                        charge = charge + AxisYKg[i];
                    }
                    if (AxisX[i] == textAxisX)
                    {
                        labelCharge.Text = "Charge: " + string.Format("{0:0}", charge) + " Kg";
                        found = false;
                        break;
                    }
                }

                // When no bar matched, for example because hide-empty dropped it, and cumulative
                // is off, the charge becomes the total of all holes detonated by the slider value.
                if (found && !checkBoxCummulative.Checked)
                {
                    try
                    {
                        labelCharge.Text = "Charge: " + string.Format("{0:0}", allHoles.Where(x => x.DetonatingTime <= slider1.Value).Select(x => x.getChargeConsideringDeck).Sum()) + " Kg";
                    }
                    catch
                    {
                        labelCharge.Text = "Charge: " + string.Format("{0:0}", 0) + " Kg";
                    }
                }
                // In continuous mode the label is always replaced by the total charge of holes
                // detonated at or before the slider value.
                if (checkBoxContinuos.Checked)
                {
                    try
                    {
                        labelCharge.Text = "Charge: " + string.Format("{0:0}", allHoles.Where(x => x.DetonatingTime <= slider1.Value).Select(x => x.getChargeConsideringDeck).Sum()) + " Kg";
                    }
                    catch
                    {
                        labelCharge.Text = "Charge: " + string.Format("{0:0}", 0) + " Kg";
                    }
                }
                    

                
            
                // Pushes the slider time to the terrain clock and pauses playback unless the
                // change came from updateHistogramReloj.
                Main.getTerrain().SimulationReloj = slider1.Value;
                if (!playFromMain)
                {
                    Main.getTerrain().SimulationPaused = true;
                }
                playFromMain = false;
                // Repainting raises PreRenderSeriesBar again, so the highlights follow the new
                // window.
                chartControl1.Refresh();
            }
            catch
            {

            }
        }

        private void integerInput1_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Saves the window and passes it to the vibration options. The chart is rebuilt
                // even if saving fails.
                WinFormsGraphicsDevice.Class.Database.DatabaseUpdate.updateConfiguration("histogramtimewindow", integerInput1.Value, "", 0);
                Main.MyVibrationOptions.timeWindow = integerInput1.Value;
            }
            catch
            {

            }
            updateChart();
        }

        private void checkBoxUseCharge_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the slider position across the rebuild that switching between count and charge
            // triggers.
            usePreviosSlideValue = true;
            previousSlideValue = slider1.Value;
            updateChart();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Histogram_FormClosing(object sender, FormClosingEventArgs e)
        {
            // -1 is written to the terrain clock when the form closes, and the histogram flag is
            // cleared.
            Main.getTerrain().SimulationReloj = -1;

            Main.UsingHistogram = false;
        }

        private void checkBoxHideNull_CheckedChanged(object sender, EventArgs e)
        {
            // Rebuilding resets the slider to its minimum, because the restore flag is not set
            // here.
            updateChart();
        }

        private void checkBoxCummulative_CheckedChanged(object sender, EventArgs e)
        {
            // Copies the choice to Main and reruns the slider handler so the explosion states and
            // highlights follow it. The handler ignores its arguments.
            cumulative = checkBoxCummulative.Checked;
            Main.CumulativeExplosion = cumulative;
            slider1_ValueChanged(null, null);

        }

        /// <summary>
        /// Actualiza la posicion del slider segun el reloj de la simulacion
        /// </summary>
        public void updateHistogramReloj(double valor)
        {
            // Values outside the slider range are ignored. Values inside it are truncated to int,
            // and the flag keeps the slider handler from pausing playback.
            if (valor >= slider1.Minimum && valor <= slider1.Maximum)
            {
                playFromMain = true;
                slider1.Value = (int)valor;
            }           
        }

        #endregion

        /// <summary>
        /// Obtiene el mic
        /// </summary>
        public static MicOptions getMic(Main Main, double timeWindow)
        {
            // Works on its own copies of the holes and the lists and reads continuous mode from
            // configuration, so it needs no open histogram.
            try
            {
                List<Borehole> allHoles = new List<Borehole>();
                List<Borehole> decks = new List<Borehole>();
                for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                {
                    Borehole b = Main.getTerrain().BoreholesList[i];

                    // Stricter than prepareAllholes: a hole with an empty validity list is left
                    // out here. Deck entries also copy the diameter.
                    if (b.IsValidDetonatorAndCharge.Count > 0 && b.IsValidDetonatorAndCharge[0] && b.DetonatingTime >= 0)
                    {
                        allHoles.Add(b);
                    }

                    var dir = b.getToePosition() - b.Position;
                    dir.Normalize();
                    for (int j = 0; j < b.Deck.Count; j++)
                    {
                        if (j < b.DecksAux.Count && b.IsValidDetonatorAndCharge[j + 1])
                        {
                            decks.Add(new Borehole()
                            {
                                DetonatingTime = b.Deck[j].detonatingTime,
                                NominalDetonatingTime = b.Deck[j].detonatingTime - b.Deck[j].Detonator.TimeSurface,
                                IsTempUsedForDeck = true,
                                DeckCharge = b.DecksAux[b.DecksAux.Count - 1 - j].charge + b.DecksAux[b.DecksAux.Count - 1 - j].lengthCharge / b.getLengthWithoutStemmingWithoutDecks() * b.InputedCharge,
                                Position = b.Position + dir * (float)(b.DecksAux[b.DecksAux.Count - 1 - j].position + b.DecksAux[b.DecksAux.Count - 1 - j].length),
                                DeckPosition = j,
                                TotalDecksHoleMother = b.DecksAux.Count,
                                Number = b.Number,
                                Diameter = b.Diameter,
                                HoleFatherPosition = b.Position,
                                HoleFatherNumber = b.Number
                            });
                        }
                    }
                }

                allHoles = allHoles.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).ToList();
                if (decks.Count > 0)
                {
                    allHoles.AddRange(decks);
                }
                allHoles = allHoles.OrderBy(x => x.Number).ToList();
                List<string> AxisX = new List<string>();
                List<double> AxisY = new List<double>();
                List<double> AxisYKg = new List<double>();

                var defaultConfigurations = Class.Database.DatabaseExtraction.getAllConfigurations();
                bool cond02 = false;
                if (defaultConfigurations.Any(x => x.configName == "histogramcontinuous"))
                {
                    if (defaultConfigurations.First(x => x.configName == "histogramcontinuous").intValue == 1)
                    {
                        cond02 = true;
                    }
                }

                List<double> ansList = new List<double>();
                List<List<Borehole>> boreholesByHole = new List<List<Borehole>>();
                List<List<double>> boreholesMicByHole = new List<List<double>>();
                List<List<double>> boreholesMicByHoleKg = new List<List<double>>();
                // With no holes, a zero result with empty lists is returned.
                if (allHoles.Count == 0)
                {
                    return new MicOptions() { boreholes = new List<Borehole>(), mic = 0, maxNumberOfHoles = 0, boreholesMicByHole = new List<Borehole>(), minAndMaxTimeList = new List<double>(), minAndMaxTimeListCharge = new List<double>() };
                }

                //Obtengo el minimo tiempo de detonacion               
                
                var minTime = allHoles.Min(x => x.DetonatingTime);
                var maxTime = allHoles.Max(x => x.DetonatingTime);


                // When everything fits one window, the MIC is the total charge and both time lists
                // hold the first and last detonation times.
                if (minTime + timeWindow >= maxTime)
                {
                    return new MicOptions() { mic = allHoles.Where(x => x.DetonatingTime >= 0).Select(x => x.getChargeConsideringDeck).Sum(), boreholes = allHoles.Where(x => x.DetonatingTime >= 0).ToList(), boreholesMicByHole = allHoles, maxNumberOfHoles = allHoles.Count, minAndMaxTimeList = new List<double>(){ minTime, maxTime}, minAndMaxTimeListCharge = new List<double>() { minTime, maxTime } };
                }
                else
                {
                    // Same fixed windowing as updateValues, but empty windows are always skipped.
                    // Each kept window records its holes, its charge and [start, end, value]
                    // triples.
                    if (!cond02)
                    {
                        while (minTime <= maxTime)
                        {
                            var intervalo = allHoles.Where(x => x.DetonatingTime >= minTime && x.DetonatingTime < minTime + timeWindow).Count();
                            var ansKg = allHoles.Where(x => x.DetonatingTime >= minTime && x.DetonatingTime < minTime + timeWindow).Select(x => x.getChargeConsideringDeck).Sum();

                            if (intervalo > 0)
                            {
                                boreholesByHole.Add(allHoles.Where(x => x.DetonatingTime >= minTime && x.DetonatingTime < minTime + timeWindow).ToList());
                                ansList.Add(ansKg);
                                boreholesMicByHole.Add(new List<double>() { minTime, minTime + timeWindow, intervalo });
                                boreholesMicByHoleKg.Add(new List<double>() { minTime, minTime + timeWindow, ansKg });
                            }
                            minTime = minTime + timeWindow;
                        }
                    }           
                    else
                    {
                        // Same sliding sweep as updateValues, without zero bars.
                        var bh = allHoles.Where(x => x.DetonatingTime >= minTime).OrderBy(x => x.DetonatingTime).ToList();
                        while (bh.Count > 0)
                        {
                            if (bh.First().DetonatingTime >= minTime && bh.First().DetonatingTime < minTime + timeWindow)
                            {
                                List<Borehole> intervalAux = new List<Borehole>();
                                double _time = 0;
                                for (int i = 0; i < bh.Count; i++)
                                {
                                    _time = bh[i].DetonatingTime;
                                    if (_time >= minTime && _time < minTime + timeWindow)
                                    {
                                        intervalAux.Add(bh[i]);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                bh = bh.Where(x => x.DetonatingTime > minTime).ToList();
                                var ans = intervalAux.Count();
                                var ansKg = intervalAux.Select(x => x.getChargeConsideringDeck).Sum();
                                if (ans > 0)
                                {
                                    ansList.Add(ansKg);
                                    boreholesByHole.Add(intervalAux);
                                    boreholesMicByHole.Add(new List<double>() { minTime, minTime + timeWindow, intervalAux.Count});
                                    boreholesMicByHoleKg.Add(new List<double>() { minTime, minTime + timeWindow, ansKg });
                                }
                                minTime = minTime + 1;
                            }
                            else
                            {
                                minTime = minTime + 1;
                            }

                            if (minTime > maxTime + timeWindow)
                            {
                                break;
                            }
                        }
                    }

                    // Index of the heaviest window. The first of equal maxima wins.
                    var maxIndex = 0;
                    var maxMic = -1000.0;
                    for (int i = 0; i < ansList.Count; i++)
                    {
                        if (ansList[i] > maxMic)
                        {
                            maxIndex = i;
                            maxMic = ansList[i];
                        }
                    }
                    

                    // mic and boreholes come from the heaviest window. The hole-count fields and
                    // minAndMaxTimeList come from the window with the most holes, and
                    // minAndMaxTimeListCharge from the heaviest one. The stable sorts pick the
                    // first of any ties.
                    return new MicOptions() { boreholes = boreholesByHole[maxIndex], mic = ansList[maxIndex]
                        , maxNumberOfHoles = boreholesByHole.Max(x => x.Count)
                        , boreholesMicByHole = boreholesByHole.OrderByDescending(x => x.Count).First()
                        , minAndMaxTimeList = boreholesMicByHole.OrderByDescending(x => x.Last()).First()
                        , minAndMaxTimeListCharge = boreholesMicByHoleKg.OrderByDescending(x => x.Last()).First()
                    };
                }
            }
            catch (Exception)
            {
                // The failure result does not assign the two time lists.
                return new MicOptions(){ boreholes = new List<Borehole>(), mic = 0, maxNumberOfHoles = 0, boreholesMicByHole = new List<Borehole>()};
            }
        }

       

        private void timer1_Tick(object sender, EventArgs e)
        {
            // One-shot: the timer disables itself before running the slider handler once.
            timer1.Enabled = false;
            slider1_ValueChanged(null, null);
        }

        private void buttonFixTimes_Click(object sender, EventArgs e)
        {
            // Only holes with an electronic in-hole detonator are passed to the optimization
            // dialog, along with the current window.
            List<Borehole> electronicBoreholes = new List<Borehole>();
            for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
            {
                if (Main.getTerrain().BoreholesList[i].InholeDetonator != null && Main.getTerrain().BoreholesList[i].InholeDetonator.TypeDetonator == WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic)
                {
                    electronicBoreholes.Add(Main.getTerrain().BoreholesList[i]);
                }
            }
            optimizeTimesElectronic o = new optimizeTimesElectronic(this, electronicBoreholes, integerInput1.Value, Main);
            o.ShowDialog(this);
        }

        private void checkBoxContinuos_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Saves 1 or 0 for continuous mode, then rebuilds even if saving failed.
                WinFormsGraphicsDevice.Class.Database.DatabaseUpdate.updateConfiguration("histogramcontinuous", checkBoxContinuos.Checked ? 1 : 0, "", 0);
            }
            catch
            {

            }
            updateChart();
        }

        /// <summary>
        /// Latest crosshair label text, cached so a mouse click can jump to the window under the
        /// pointer.
        /// </summary>
        string labelText = "";
        private void chartControl1_GetCrosshairLabelItem(object sender, DevComponents.DotNetBar.Charts.GetCrosshairLabelItemEventArgs e)
        {
            labelText = e.Text;
        }

        private void chartControl1_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {                
                // Skips a fixed-length prefix of the cached text, then takes the part before the
                // first ':' and before the first '-' as the window start. If the text cannot be
                // parsed, the click does nothing.
                double start = Convert.ToDouble(labelText.Substring(14).Split(':')[0].Split('-')[0]);
                // Unchecking cumulative runs its own handler first. The slider is then moved to
                // the truncated start and the handler is run again for the new position.
                checkBoxCummulative.Checked = false;
                slider1.Value = (int)start;
                slider1_ValueChanged(null, null);
            }
            catch
            {

            }
        }
    }

}
