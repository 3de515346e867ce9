/*
 * Shows a waveform in a zoomable LiveCharts chart linked to a scroller chart, with an optional red
 * overlay of hole charges binned per millisecond. One constructor builds only the charge grid from
 * a list of hole times. The other reads a JSON file from the Files folder under the startup path,
 * either a transient recording with holes or a three-channel Wave_2 record, and plots it. Both
 * pass rows to mountValues, which rebuilds the series, the axes and the two-way range binding
 * between the charts, and keeps the last rows in backupPoints. The control handlers then edit the
 * plotted values in place: the channel buttons copy a column from backupPoints, the time input
 * shifts the overlay, and the checkboxes rescale or hide it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Newtonsoft.Json;
using LiveCharts.Wpf;
using System.Windows;
using LiveCharts;
using LiveCharts.Defaults;
using LiveCharts.Geared;

namespace WaveAnalysis
{
    public partial class Main : Form
    {
        /// <summary>
        /// Set only when the second constructor gets typeFile "Wave2"; it holds the three channel
        /// sample lists and the sample rate used to step time.
        /// </summary>
        Wave_2 wave;
        /// <summary>
        /// blockUpdate is true while mountValues sets the radio buttons, so
        /// radioButton1_CheckedChanged returns early. waveForm decides whether mountValues puts a
        /// charge grid into _viewModelCharge or into _viewModel.
        /// </summary>
        bool blockUpdate = false, waveForm = false;
        /// <summary>
        /// chargePoints is the per-millisecond grid of [time in seconds, summed charge], where
        /// 0.00001 marks an empty slot. backupPoints is the last row list given to mountValues, and
        /// the channel buttons read their columns from it.
        /// </summary>
        List<List<double>> chargePoints = new List<List<double>>(),
            backupPoints = new List<List<double>>();
        List<holeAndTime> tempList = new List<holeAndTime>();
        /// <summary>
        /// _viewModel feeds the main and scroller series. _viewModelCharge feeds the red overlay,
        /// whose points share their index with chargePoints.
        /// </summary>
        private ScrollableViewModel _viewModel = new ScrollableViewModel(),
            _viewModelCharge = new ScrollableViewModel();
        /// <summary>
        /// Transient rows, where v1 is time and v2 is the signal. They are sorted by v1 after
        /// loading.
        /// </summary>
        List<Data_Transient> Data_Transient = new List<Data_Transient>();
        public GearedValues<ObservablePoint> Values { get; set; }
        public double From { get; set; }
        public double To { get; set; }
        public string selectedSheet { get; set; }
        /// <summary>
        /// Builds and plots only the charge grid. Times are in seconds and are multiplied by 1000
        /// to step in milliseconds. Min and Max throw on an empty list, and the catch then leaves
        /// the charts empty.
        /// </summary>
        public Main(List<holeAndTime> tempList)
        {
            InitializeComponent();
            try
            {
                // The field keeps the caller's list, and the parameter is rebound to a copy so
                // that the pruning below does not shrink the caller's list.
                this.tempList = tempList;
                tempList = tempList.ToList();
                var minTime = tempList.Min(x => x.time) * 1000;
                var maxTime = tempList.Max(x => x.time) * 1000;
                // Needs at least two distinct times; with a single time no grid is built.
                if (maxTime - minTime > 0)
                {
                    chargePoints = new List<List<double>>();
                    // One slot per millisecond from floor(min) to floor(max) plus 10 extra empty
                    // slots. Example: times 0.5 s and 0.75 s give slots 500 to 760, which is 261
                    // rows.
                    for (int i = (int)Math.Floor(minTime); i <= (int)Math.Floor(maxTime) + 10; i++)
                    {
                        // A hole counts toward a slot only when its time lies within 0.1 ms of
                        // that whole millisecond, so a hole at 0.0123 s falls into no slot. Slots
                        // with no hole get 0.00001, which the overlay code turns into zero.
                        chargePoints.Add(new List<double>() { i / 1000d, tempList.Any(x => Math.Abs(x.time - i / 1000d) < 0.0001) ? tempList.Where(x => Math.Abs(x.time - i / 1000d) < 0.0001).Sum(x => x.charge) : 0.00001 });
                        if (tempList.Count > 0)
                        {
                            // Drops holes whose time is already behind the current slot, so each
                            // pass scans fewer entries. This only works while tempList is sorted
                            // by ascending time. It works on a copy of the list passed in by the
                            // caller, so after the loop the copy holds only the entries not yet passed.
                            while (tempList.First().time < i / 1000d - 0.0001)
                            {
                                tempList.RemoveAt(0);
                                if (tempList.Count == 0) break;
                            }
                        }
                    }
                    // isFirst is true, so the empty flag list is never indexed.
                    mountValues(chargePoints, true, new List<bool> { });
                }
                // This reads the unpruned field, so the whole list decides. Setting Checked raises
                // checkBox1_CheckedChanged when the value changes.
                if (this.tempList.Count > 0)
                    if (this.tempList.Any(x => x.charge > 0.1))
                        this.checkBox1.Checked = true;
                    else this.checkBox1.Checked = false;
            }
            catch (Exception ex) { }
        }
        //Chamado pelo botão de Wave Form ou Transient Recorder
        public Main(bool waveForm, string fileName, string typeFile)
        {
            // Plots a file. "TRA" files hold two JSON arrays split at ';': the transient rows
            // first and the holes second. "Wave2" files hold one Wave_2 object.
            InitializeComponent();
            this.waveForm = waveForm;
            try
            {
                if (typeFile == "TRA")
                {
                    // Splitting at ';' requires that neither JSON part contains a semicolon.
                    var content = File.ReadAllText(System.Windows.Forms.Application.StartupPath + @"\Files\" + fileName + ".json").Split(';').ToList();
                    Data_Transient = JsonConvert.DeserializeObject<List<Data_Transient>>(content[0]);
                    // Each "Inf" is replaced with -400 before parsing, so that infinite values in
                    // the hole array parse as a number.
                    tempList = JsonConvert.DeserializeObject<List<holeAndTime>>(content[1].Replace("Inf", "-400"));
                    if (Data_Transient.Count > 0)
                        Data_Transient = Data_Transient.OrderBy(x => x.v1).ToList();
                }
                else
                {
                    if (typeFile == "Wave2")
                        wave = JsonConvert.DeserializeObject<Wave_2>(File.ReadAllText(System.Windows.Forms.Application.StartupPath + @"\Files\" + fileName + ".json"));
                }
                // JSON null gives a null list. In the Wave2 path the field keeps its empty initial
                // list, so the grid below is only built for TRA files.
                if (tempList == null)
                    tempList = new List<holeAndTime>();
                if (tempList.Count>0)
                {
                    var minTime = tempList.Min(x => x.time) * 1000;
                    var maxTime = tempList.Max(x => x.time) * 1000;
                    // The peak absolute value over both columns is the height of occupied slots
                    // when no hole carries charge. It needs at least one transient row; otherwise
                    // Max throws and the catch ends the constructor before anything is plotted.
                    var maxVAbs = Data_Transient.Max(x => Math.Max(Math.Abs(x.v1), Math.Abs(x.v2)));
                    bool notHaveCharge = false;
                    if (!tempList.Any(x => x.charge > 0.1))
                        notHaveCharge = true;
                    if (maxTime - minTime > 0)
                {
                    chargePoints = new List<List<double>>();
                        // Unlike the first constructor, the pruning in this loop works on the
                        // field itself. When the list is sorted by time, the last passes remove
                        // every entry, so the Any check below then finds nothing.
                        for (int i = (int)Math.Floor(minTime); i <= (int)Math.Floor(maxTime) + 10; i++)
                    {
                        // An occupied slot gets maxVAbs when notHaveCharge is set, and the summed
                        // charge otherwise. An empty slot gets 0.00001.
                        chargePoints.Add(new List<double>() { i / 1000d, tempList.Any(x => Math.Abs(x.time - i / 1000d) < 0.0001) ? notHaveCharge?maxVAbs: tempList.Where(x => Math.Abs(x.time - i / 1000d) < 0.0001).Sum(x => x.charge) : 0.00001 });
                        if (tempList.Count > 0)
                        {
                            while (tempList.First().time < i / 1000d - 0.0001)
                            {
                                tempList.RemoveAt(0);
                                if (tempList.Count == 0) break;
                            }
                        }
                    }
                    // The later call with isFirst false clears both charts, so this red series is
                    // replaced. chargePoints, built here, is what that call overlays.
                    mountValues(chargePoints, true, new List<bool> { });
                }
                    if (tempList.Any(x=>x.charge>0.1))
                    checkBox1.Checked = true;
                    else checkBox1.Checked = false;
                }
                else
                checkBox2.Enabled = false;
                if (typeFile == "TRA")
                {
                    if (Data_Transient.Count > 0)
                    {
                        List<List<double>> Points = new List<List<double>>();
                        for (int i = 0; i < Data_Transient.Count; i++)
                        {
                            // Transient points use column 0 for time and column 1 for the signal,
                            // and only the Total option is enabled for this kind of file.
                            Points.Add(new List<double>() { Data_Transient[i].v1, Data_Transient[i].v2 });
                        }
                        mountValues(Points, false, new List<bool> { false, false, false, true });
                    }
                }
                else
                {
                    List<List<double>> Points = new List<List<double>>();
                    // All three channels must be non-empty. The loop runs over channel 1's count
                    // and indexes channels 2 and 3 with the same i, so those must be at least as
                    // long.
                    if (wave.Channel1WaveformData.Count > 0 && wave.Channel2WaveformData.Count > 0 && wave.Channel3WaveformData.Count > 0)
                    {
                        // Time starts at 0 and steps by 1/SampleRate seconds; at 1000 Hz a row
                        // comes every 0.001 s.
                        double deltaTime = 1.0 / wave.Channel1SampleRate;
                        double time = 0;
                        for (int i = 0; i < wave.Channel1WaveformData.Count; i++)
                        {
                            // The last column is the vector magnitude of the three channels.
                            // Example: 3, 4 and 0 give 5.
                            Points.Add(new List<double>() { time, wave.Channel1WaveformData[i], wave.Channel2WaveformData[i], wave.Channel3WaveformData[i], Math.Pow(Math.Pow(wave.Channel1WaveformData[i], 2) + Math.Pow(wave.Channel2WaveformData[i], 2) + Math.Pow(wave.Channel3WaveformData[i], 2), 0.5) });
                            time = time + deltaTime;
                        }
                        mountValues(Points, false, new List<bool> { true, true, true, true });
                    }
                }
                // For file views, normalisation is forced on and its box hidden. checkBox2 takes
                // its place to show or hide the overlay.
                checkBox1.Checked = true;
                checkBox1.Visible = false;
                checkBox2.Visible = true;
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Range is in seconds, the X unit of every series; the label shows it in ms. Example: a
        /// range of 0.25 gives "Janela de 250".
        /// </summary>
        private void Axis_OnRangeChanged(LiveCharts.Events.RangeChangedEventArgs eventargs)
        {
            try
            {
                var diff = eventargs.Range;
                labelTimeWindow.Text = "Janela de " + (diff * 1000).ToString("0.##");
                // The formatter has fewer decimals as the window widens. Example: 0.08 s falls to
                // the third branch and gives "0.##".
                if (diff > 1)
                {
                    _viewModel.Formatter = value => value.ToString("#,#");
                }
                else
                if (diff > 0.1)
                {
                    _viewModel.Formatter = value => value.ToString("N1");
                }
                else
                if (diff > 0.05)
                {
                    _viewModel.Formatter = value => value.ToString("0.##");
                }
                else
                {
                    _viewModel.Formatter = value => value.ToString("N3");
                }
            }
            catch { }

        }
        /// <summary>
        /// Points are rows of the time and then the channels useVelocity enables, in button order
        /// ([time, ch1, ch2, ch3, total] when all are). When isFirst is false, useVelocity
        /// enables radio buttons 1 to 4 and must hold at least four entries. When isFirst is true,
        /// points is the charge grid and useVelocity is unused.
        /// </summary>
        public void mountValues(List<List<double>> points, bool isFirst, List<bool> useVelocity)
        {
            try
            {
                // For plotted data, the radio buttons are enabled from the flags and the first
                // enabled one is checked. blockUpdate holds off the channel handler, which would
                // otherwise copy columns from the previous backupPoints, as it is only updated
                // further down.
                if (isFirst == false)
                {
                    checkBox1.Enabled = true;
                    radioButton1.Enabled = useVelocity[0];
                    radioButton2.Enabled = useVelocity[1];
                    radioButton3.Enabled = useVelocity[2];
                    radioButton4.Enabled = useVelocity[3];
                    blockUpdate = true;
                    if (radioButton1.Enabled)
                    {
                        radioButton1.Checked = true;
                        // The second argument is the column of points to plot. Rows hold only the
                        // enabled channels after X, so the first enabled one is column 1.
                        _viewModel = new ScrollableViewModel(points, 1);
                    }
                    else
                    {
                        // Every branch uses column 1, because rows carry only the enabled channels
                        // after time.
                        if (radioButton2.Enabled)
                        {
                            radioButton2.Checked = true;
                            _viewModel = new ScrollableViewModel(points, 1);
                        }
                        else
                        {
                            if (radioButton3.Enabled)
                            {
                                radioButton3.Checked = true;
                                _viewModel = new ScrollableViewModel(points, 1);
                            }
                            else
                            {
                                radioButton4.Checked = true;
                                _viewModel = new ScrollableViewModel(points, 1);
                            }
                        }
                    }
                    blockUpdate = false;
                }
                else
                {
                    // A charge grid goes into _viewModelCharge for waveform views and leaves
                    // _viewModel unchanged. Otherwise it replaces _viewModel and is drawn in red.
                    if (waveForm)
                        _viewModelCharge = new ScrollableViewModel(points, 1);
                    else
                        _viewModel = new ScrollableViewModel(points, 1);
                }

                cartesianChart1.Series.Clear();
                scrollerChart.Series.Clear();
                // From here on the channel handler reads its columns from these rows; after an
                // isFirst call they are the two-column charge grid.
                backupPoints = points;
                cartesianChart1.Zoom = LiveCharts.ZoomingOptions.X;
                cartesianChart1.DisableAnimations = true;
                cartesianChart1.Hoverable = false;
                cartesianChart1.DataTooltip = null;
                if (cartesianChart1.Series.Count > 0)
                {
                    cartesianChart1.Series[0] = new LiveCharts.Geared.GLineSeries
                    {
                        Values = _viewModel.Values,
                        StrokeThickness = 1,
                        AreaLimit = 0,
                        Fill = System.Windows.Media.Brushes.Transparent,
                        PointGeometry = null,
                        Name = "llpp",
                        Stroke = isFirst ? System.Windows.Media.Brushes.Red : System.Windows.Media.Brushes.Blue
                    };
                }
                else
                {
                    cartesianChart1.Series.Add(new LiveCharts.Geared.GLineSeries
                    {
                        Values = _viewModel.Values,
                        StrokeThickness = 1,
                        AreaLimit = 0,
                        Fill = System.Windows.Media.Brushes.Transparent,
                        PointGeometry = null,
                        Name = "llpp",
                        Stroke = isFirst ? System.Windows.Media.Brushes.Red : System.Windows.Media.Brushes.Blue
                    });
                }
                // The X units are seconds, so zoom is kept between a 10 ms and a 20 s window.
                var axis = new Axis
                {
                    LabelFormatter = _viewModel.Formatter,
                    Separator = new Separator { IsEnabled = false },
                    MaxRange = 20d,
                    MinRange = 0.01d

                };
                // Each call adds a new axis with its own handler, which replaces the one at index
                // 0.
                axis.RangeChanged += Axis_OnRangeChanged;
                if (cartesianChart1.AxisX.Count > 0)
                {
                    cartesianChart1.AxisX[0] = axis;
                }
                else
                {
                    cartesianChart1.AxisX.Add(axis);
                }

                scrollerChart.DisableAnimations = true;
                scrollerChart.ScrollMode = ScrollMode.X;
                // A mostly transparent grey fill for the scroll window; the alpha is 37 of 255.
                scrollerChart.ScrollBarFill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(37, 48, 48, 48));
                scrollerChart.DataTooltip = null;
                scrollerChart.Hoverable = false;
                if (scrollerChart.AxisX.Count > 0)
                {
                    scrollerChart.AxisX[0] = new Axis
                    {
                        LabelFormatter = x => string.Format("{0} ms", x),
                        Separator = new Separator { IsEnabled = false },
                        IsMerged = true
                    };
                    scrollerChart.AxisX[0].Foreground = System.Windows.Media.Brushes.Silver;
                    scrollerChart.AxisX[0].FontSize = 22;
                    scrollerChart.AxisX[0].FontWeight = FontWeights.UltraBold;
                }
                else
                {
                    scrollerChart.AxisX.Add(new Axis
                    {
                        LabelFormatter = x => string.Format("{0} ms", x),
                        Separator = new Separator { IsEnabled = false },
                        IsMerged = true
                    });

                    scrollerChart.AxisX[0].Foreground = System.Windows.Media.Brushes.Silver;
                    scrollerChart.AxisX[0].FontSize = 22;
                    scrollerChart.AxisX[0].FontWeight = FontWeights.UltraBold;
                }

                scrollerChart.AxisY.Add(new Axis
                {
                    Separator = new Separator { IsEnabled = true },
                    ShowLabels = false
                });

                scrollerChart.Series.Add(new LiveCharts.Geared.GLineSeries
                {
                    Values = _viewModel.Values,
                    Fill = System.Windows.Media.Brushes.Transparent,
                    StrokeThickness = 1,
                    PointGeometry = null,
                    AreaLimit = 0,
                    Stroke = isFirst ? System.Windows.Media.Brushes.Red : System.Windows.Media.Brushes.Blue
                });
                // One BindingAssistant links both charts in two directions. Dragging the scroller
                // window moves the main chart's X limits, and zooming the main chart moves the
                // window. The start values come from the view model.
                var b = new BindingAssistant { From = _viewModel.From, To = _viewModel.To };
                cartesianChart1.AxisX[0].SetBinding(LiveCharts.Wpf.Axis.MinValueProperty, new System.Windows.Data.Binding
                {
                    Path = new System.Windows.PropertyPath("From"),
                    Source = b,
                    Mode = System.Windows.Data.BindingMode.TwoWay
                });
                cartesianChart1.AxisX[0].SetBinding(LiveCharts.Wpf.Axis.MaxValueProperty, new System.Windows.Data.Binding
                {
                    Path = new System.Windows.PropertyPath("To"),
                    Source = b,
                    Mode = System.Windows.Data.BindingMode.TwoWay
                });
                scrollerChart.Base.SetBinding(LiveCharts.Wpf.Charts.Base.Chart.ScrollHorizontalFromProperty, new System.Windows.Data.Binding
                {
                    Path = new System.Windows.PropertyPath("From"),
                    Source = b,
                    Mode = System.Windows.Data.BindingMode.TwoWay
                });
                scrollerChart.Base.SetBinding(LiveCharts.Wpf.Charts.Base.Chart.ScrollHorizontalToProperty, new System.Windows.Data.Binding
                {
                    Path = new System.Windows.PropertyPath("To"),
                    Source = b,
                    Mode = System.Windows.Data.BindingMode.TwoWay
                });

                labelTimeWindow.Text = "Janela de " + ((_viewModel.To - _viewModel.From) * 1000).ToString("0.##");

                // The overlay is added only for plotted data with a charge grid. It becomes
                // Series[1], which checkBox2_CheckedChanged relies on.
                if (!isFirst && chargePoints.Count > 0)
                {
                    // Last() is column 1, the charge, since grid rows have two columns.
                    // maxVelocity is the peak of the channel being drawn now.
                    double maxCharge = chargePoints.Max(x => x.Last());
                    double maxVelocity = _viewModel.Values.Max(x => x.Y);
                    List<List<double>> Points = new List<List<double>>();
                    for (int i = 0; i < chargePoints.Count; i++)
                    {
                        // Normalised charges scale to the peak signal. Example: charge 5, max
                        // charge 10 and peak 2 give 1. Without normalisation, any slot above the
                        // empty value is drawn at the full peak height.
                        Points.Add(new List<double>() { chargePoints[i][0], checkBox1.Checked ? chargePoints[i][1] / maxCharge * maxVelocity : chargePoints[i][1] <= 0.00001 ? 0 : maxVelocity });
                    }
                    // Built from chargePoints, so its points match that list index by index, as
                    // the offset and normalise handlers require.
                    _viewModelCharge = new ScrollableViewModel(Points, 1);
                    cartesianChart1.Series.Add(new LiveCharts.Geared.GLineSeries
                    {
                        Values = _viewModelCharge.Values,
                        StrokeThickness = 1,
                        AreaLimit = 0,
                        Fill = System.Windows.Media.Brushes.Transparent,
                        PointGeometry = null,
                        Name = "llpp",
                        Stroke = System.Windows.Media.Brushes.Red
                    });
                }
            }
            catch (Exception ex)
            {
                // If a step throws after blockUpdate was set, it is cleared here so that the
                // channel buttons keep working.
                blockUpdate = false;
            }

        }
        //Abrir Modal de abrir arquivo
        private void buttonSelectFile_Click(object sender, EventArgs e)
        {
            // The import dialog is modal and gets this form as a reference and as its owner.
            Import_Data import_Data = new Import_Data(this);
            import_Data.ShowDialog(this);
        }
        //Fechar modal
        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        //Mudar carga
        private void doubleInput1_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Each X is recomputed from the original grid time, so offsets do not add up.
                // Example: 5 ms moves the 0.5 s slot to 0.505 s. The input allows ±20000 ms.
                var maxCharge = chargePoints.Max(x => x.Last());
                var maxVelocity = _viewModel.Values.Max(x => x.Y);
                for (int i = 0; i < _viewModelCharge.Values.Count; i++)
                {
                    _viewModelCharge.Values[i].X = chargePoints[i][0] + ((double)doubleInput1.Value / 1000.0);
                }
            }
            catch { }
        }
        //Normalizar
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Y is recomputed from the original charges each time, so toggling does not
                // compound. Unchecked, empty slots drop to 0 and occupied ones rise to the current
                // peak. Checked with a zero peak charge, every point goes to the peak.
                var maxCharge = chargePoints.Max(x => x.Last());
                var maxVelocity = _viewModel.Values.Max(x => x.Y);
                for (int i = 0; i < _viewModelCharge.Values.Count; i++)
                {
                    _viewModelCharge.Values[i].Y = checkBox1.Checked ? maxCharge > 0 ? (chargePoints[i][1] / maxCharge) * maxVelocity : maxVelocity : chargePoints[i][1] <= 0.00001 ? 0 : maxVelocity;
                }
            }
            catch { }
        }
        //Canais
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            // Shared by all four buttons, so one change runs it for the button losing the check
            // and for the one gaining it. Y values are rewritten in place, and both charts follow
            // because they share _viewModel.Values. The overlay keeps the scale it was built with.
            try
            {
                if (blockUpdate)
                    return;
                for (int i = 0; i < _viewModel.Values.Count; i++)
                {
                    // The column counts the enabled buttons up to and including the checked one.
                    // Example: all enabled with button 3 checked gives column 3. For TRA files
                    // only Total is enabled, which gives column 1.
                    int column = 0;
                    bool haveChecked = false;
                    if (radioButton1.Enabled)
                    {
                        column = column + 1;
                        if (radioButton1.Checked)
                            haveChecked = true;
                    }
                    if (radioButton2.Enabled && !haveChecked)
                    {
                        column = column + 1;
                        if (radioButton2.Checked)
                            haveChecked = true;
                    }
                    if (radioButton3.Enabled && !haveChecked)
                    {
                        column = column + 1;
                        if (radioButton3.Checked)
                            haveChecked = true;
                    }
                    if (radioButton4.Enabled && !haveChecked)
                    {
                        column = column + 1;
                        if (radioButton4.Checked)
                            haveChecked = true;
                    }
                    _viewModel.Values[i].Y = backupPoints[i][column];
                }
            }
            catch { }
        }
        //Mostrar cargas
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Series[1] is the overlay that mountValues adds. Without it the index throws and
                // the catch leaves the chart unchanged.
                LiveCharts.Geared.GLineSeries chargeSeries = (LiveCharts.Geared.GLineSeries)cartesianChart1.Series[1];
                if (checkBox2.Checked)
                    chargeSeries.Visibility = Visibility.Visible;
                else
                    chargeSeries.Visibility = Visibility.Hidden;
            }
            catch { }
        }
    }
}
