// Stands in for the .NET Framework chart control (System.Windows.Forms.DataVisualization.Charting), whose Mono copy
// is an unimplemented skeleton: series and data points, chart areas with their axes, grids, labels, custom labels
// and strip lines, legends and titles. Defaults are the framework's; Chart draws them.
using System.Drawing;
using System.Globalization;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Series : ChartNamedElement
    {
        private SeriesChartType chartType = SeriesChartType.Column;
        private MarkerStyle markerStyle = MarkerStyle.None;
        private int markerSize = 5;
        private Color markerColor = Color.Empty;
        private int borderWidth = 1;
        private Color color = Color.Empty;
        private string chartArea = "";
        private string legend = "";
        private string legendText = "";

        public Series()
        {
            Points = new DataPointCollection(this);
        }

        public Series(string name) : this()
        {
            Name = name;
        }

        public DataPointCollection Points { get; }

        public SeriesChartType ChartType { get => chartType; set => Set(ref chartType, value); }

        public MarkerStyle MarkerStyle { get => markerStyle; set => Set(ref markerStyle, value); }

        public int MarkerSize { get => markerSize; set => Set(ref markerSize, value); }

        public Color MarkerColor { get => markerColor; set => Set(ref markerColor, value); }

        /// <summary>The width of the series' lines, in pixels.</summary>
        public int BorderWidth { get => borderWidth; set => Set(ref borderWidth, value); }

        /// <summary>The series' colour; while empty the chart gives it the next colour of its palette.</summary>
        public Color Color { get => color; set => Set(ref color, value); }

        /// <summary>The name of the chart area it is drawn in; empty or unknown means the first one.</summary>
        public string ChartArea { get => chartArea; set => Set(ref chartArea, value ?? ""); }

        /// <summary>The name of the legend it is listed in; empty or unknown means the first one.</summary>
        public string Legend { get => legend; set => Set(ref legend, value ?? ""); }

        /// <summary>Its text in the legend; while empty the legend shows its name.</summary>
        public string LegendText { get => legendText; set => Set(ref legendText, value ?? ""); }
    }

    /// <summary>One point of a series. Its colour and marker are the series' until set on the point.</summary>
    public class DataPoint : ChartElement
    {
        private double xValue;
        private double[] yValues = new double[1];
        private Color? color;
        private MarkerStyle? markerStyle;
        private int? markerSize;
        private Color? markerColor;
        private string toolTip = "";

        public DataPoint()
        {
        }

        public DataPoint(double xValue, double yValue)
        {
            this.xValue = xValue;
            yValues = new[] { yValue };
        }

        /// <summary>A point at X with the Y values written in the text, separated by commas ("12.5" or "1,2").</summary>
        public DataPoint(double xValue, string yValues)
        {
            this.xValue = xValue;
            string[] parts = yValues.Split(',');
            this.yValues = new double[parts.Length];
            for (int i = 0; i < parts.Length; i++)
                this.yValues[i] = double.Parse(parts[i], CultureInfo.InvariantCulture);
        }

        internal Series Series => Owner as Series;

        public double XValue { get => xValue; set => Set(ref xValue, value); }

        public double[] YValues { get => yValues; set => Set(ref yValues, value ?? new double[1]); }

        public Color Color { get => color ?? Series?.Color ?? Color.Empty; set => Set(ref color, value); }

        public MarkerStyle MarkerStyle { get => markerStyle ?? Series?.MarkerStyle ?? MarkerStyle.None; set => Set(ref markerStyle, value); }

        public int MarkerSize { get => markerSize ?? Series?.MarkerSize ?? 5; set => Set(ref markerSize, value); }

        public Color MarkerColor { get => markerColor ?? Series?.MarkerColor ?? Color.Empty; set => Set(ref markerColor, value); }

        /// <summary>The text shown while the mouse rests on the point.</summary>
        public string ToolTip { get => toolTip; set => Set(ref toolTip, value ?? ""); }
    }

    public class ChartArea : ChartNamedElement
    {
        public ChartArea()
        {
            AxisX = new Axis(this, true);
            AxisY = new Axis(this, false);
        }

        public ChartArea(string name) : this()
        {
            Name = name;
        }

        /// <summary>The horizontal axis, along the bottom.</summary>
        public Axis AxisX { get; }

        /// <summary>The vertical axis, along the left side.</summary>
        public Axis AxisY { get; }
    }

    /// <summary>An axis of a chart area. Minimum and Maximum are taken from the data while NaN, the interval is
    /// chosen while 0. On a logarithmic axis the interval counts powers of the base (1 is one decade).</summary>
    public class Axis : ChartElement
    {
        internal static readonly Font DefaultFont = new Font("Microsoft Sans Serif", 8F);

        private string title = "";
        private Font titleFont = DefaultFont;
        private LabelStyle labelStyle;
        private double minimum = double.NaN;
        private double maximum = double.NaN;
        private double interval;
        private DateTimeIntervalType intervalType = DateTimeIntervalType.Auto;
        private bool isLogarithmic;
        private double logarithmBase = 10;
        private Color lineColor = Color.Black;
        private int labelAutoFitMinFontSize = 6;

        internal Axis(ChartArea area, bool horizontal)
        {
            Owner = area;
            IsHorizontal = horizontal;
            LabelStyle = new LabelStyle();
            CustomLabels = new CustomLabelsCollection(this);
            StripLines = new StripLinesCollection(this);
            MajorGrid = new Grid(true) { Owner = this };
            MinorGrid = new Grid(false) { Owner = this };
            MajorTickMark = new TickMark(true) { Owner = this };
            MinorTickMark = new TickMark(false) { Owner = this };
        }

        internal bool IsHorizontal { get; }

        public string Title { get => title; set => Set(ref title, value ?? ""); }

        public Font TitleFont { get => titleFont; set => Set(ref titleFont, value ?? DefaultFont); }

        public LabelStyle LabelStyle
        {
            get => labelStyle;
            set
            {
                value = value ?? new LabelStyle();
                value.Owner = this;
                Set(ref labelStyle, value);
            }
        }

        public double Minimum { get => minimum; set => Set(ref minimum, value); }

        public double Maximum { get => maximum; set => Set(ref maximum, value); }

        public double Interval { get => interval; set => Set(ref interval, value); }

        public DateTimeIntervalType IntervalType { get => intervalType; set => Set(ref intervalType, value); }

        public bool IsLogarithmic { get => isLogarithmic; set => Set(ref isLogarithmic, value); }

        public double LogarithmBase
        {
            get => logarithmBase;
            set
            {
                if (value < 2)
                    throw new ArgumentOutOfRangeException(nameof(value), "The logarithm base must be 2 or more.");
                Set(ref logarithmBase, value);
            }
        }

        public Color LineColor { get => lineColor; set => Set(ref lineColor, value); }

        /// <summary>The smallest font size labels shrink to when they do not fit.</summary>
        public int LabelAutoFitMinFontSize { get => labelAutoFitMinFontSize; set => Set(ref labelAutoFitMinFontSize, value); }

        /// <summary>Labels shown instead of the interval's labels, each at the middle of its range.</summary>
        public CustomLabelsCollection CustomLabels { get; }

        public StripLinesCollection StripLines { get; }

        public Grid MajorGrid { get; }

        /// <summary>Off unless enabled, as in the framework.</summary>
        public Grid MinorGrid { get; }

        public TickMark MajorTickMark { get; }

        public TickMark MinorTickMark { get; }
    }

    /// <summary>The lines across the plot at each interval of an axis.</summary>
    public class Grid : ChartElement
    {
        private Color lineColor = Color.Black;

        internal Grid(bool enabled)
        {
            Enabled = enabled;
        }

        internal bool Enabled { get; }

        public Color LineColor { get => lineColor; set => Set(ref lineColor, value); }
    }

    /// <summary>The short marks outside the axis line at each interval.</summary>
    public class TickMark : Grid
    {
        internal TickMark(bool enabled) : base(enabled)
        {
        }
    }

    public class LabelStyle : ChartElement
    {
        private string format = "";
        private Font font = Axis.DefaultFont;

        /// <summary>The .NET format of the label values ("0", "p", "F2"...); empty shows the plain number.</summary>
        public string Format { get => format; set => Set(ref format, value ?? ""); }

        public Font Font { get => font; set => Set(ref font, value ?? Axis.DefaultFont); }
    }

    public class CustomLabel : ChartElement
    {
        private double fromPosition;
        private double toPosition;
        private string text = "";
        private Color foreColor = Color.Black;
        private LabelMarkStyle labelMark = LabelMarkStyle.None;

        public double FromPosition { get => fromPosition; set => Set(ref fromPosition, value); }

        public double ToPosition { get => toPosition; set => Set(ref toPosition, value); }

        public string Text { get => text; set => Set(ref text, value ?? ""); }

        public Color ForeColor { get => foreColor; set => Set(ref foreColor, value); }

        public LabelMarkStyle LabelMark { get => labelMark; set => Set(ref labelMark, value); }
    }

    /// <summary>A band across the plot from IntervalOffset, StripWidth wide in axis values, outlined by its border;
    /// a width of 0 leaves a single line.</summary>
    public class StripLine : ChartElement
    {
        private double intervalOffset;
        private double stripWidth;
        private Color borderColor = Color.Empty;
        private int borderWidth = 1;
        private ChartDashStyle borderDashStyle = ChartDashStyle.Solid;

        public double IntervalOffset { get => intervalOffset; set => Set(ref intervalOffset, value); }

        public double StripWidth { get => stripWidth; set => Set(ref stripWidth, value); }

        public Color BorderColor { get => borderColor; set => Set(ref borderColor, value); }

        public int BorderWidth { get => borderWidth; set => Set(ref borderWidth, value); }

        public ChartDashStyle BorderDashStyle { get => borderDashStyle; set => Set(ref borderDashStyle, value); }
    }

    /// <summary>The list of series, with their colour and symbol, docked to one side of the chart.</summary>
    public class Legend : ChartNamedElement
    {
        private Docking docking = Docking.Right;
        private StringAlignment alignment = StringAlignment.Near;
        private LegendStyle legendStyle = LegendStyle.Table;
        private Font font = Axis.DefaultFont;
        private Color backColor = Color.Empty;

        public Legend()
        {
        }

        public Legend(string name)
        {
            Name = name;
        }

        public Docking Docking { get => docking; set => Set(ref docking, value); }

        /// <summary>Where the legend sits along its side: start, middle or end.</summary>
        public StringAlignment Alignment { get => alignment; set => Set(ref alignment, value); }

        public LegendStyle LegendStyle { get => legendStyle; set => Set(ref legendStyle, value); }

        public Font Font { get => font; set => Set(ref font, value ?? Axis.DefaultFont); }

        public Color BackColor { get => backColor; set => Set(ref backColor, value); }
    }

    /// <summary>A text across the top of the chart.</summary>
    public class Title : ChartNamedElement
    {
        private string text = "";

        internal Font Font => Axis.DefaultFont;

        public string Text { get => text; set => Set(ref text, value ?? ""); }
    }
}
