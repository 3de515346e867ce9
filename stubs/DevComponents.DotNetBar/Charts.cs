// Stands in for the commercial DevComponents DotNetBar control library: the chart control. It keeps
// the visual styles that are set and draws its XY charts' series (lines, points or bars) on scaled axes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Charts.Style;

namespace DevComponents.DotNetBar.Charts.Style
{
    public enum Tbool { NotSet, True, False }
    public enum LinePattern { NotSet, Solid, Dash, Dot, DashDot, None }
    public enum Alignment { NotSet, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight, Center }

    public class BackColorBlend
    {
        public Color[] Colors { get; set; }
        public float[] Positions { get; set; }
    }

    public class Background
    {
        public Background() { }
        public Background(Color color) { Color1 = color; }
        public Color Color1 { get; set; }
        public Color Color2 { get; set; }
        public BackColorBlend BackColorBlend { get; set; }
    }

    public class BorderColor
    {
        public BorderColor() { }
        public BorderColor(Color all) { Top = Left = Bottom = Right = all; }
        public Color Top { get; set; }
        public Color Left { get; set; }
        public Color Bottom { get; set; }
        public Color Right { get; set; }
    }

    public class Padding
    {
        public Padding() { }
        public Padding(int all) { Top = Left = Bottom = Right = all; }
        public int Top { get; set; }
        public int Left { get; set; }
        public int Bottom { get; set; }
        public int Right { get; set; }
    }

    public class Thickness
    {
        public Thickness() { }
        public Thickness(int all) { Top = Left = Bottom = Right = all; }
        public int Top { get; set; }
        public int Left { get; set; }
        public int Bottom { get; set; }
        public int Right { get; set; }
    }

    public class ChartLineVisualStyle
    {
        public Color LineColor { get; set; }
        public LinePattern LinePattern { get; set; }
        public int LineWidth { get; set; } = 1;
    }

    public class ChartMarkerVisualStyle
    {
        public Background Background { get; set; }
        public Size Size { get; set; }
        public PointMarkerType Type { get; set; }
        public Color BorderColor { get; set; }
    }

    public class ChartBarVisualStyle
    {
        public ChartLineVisualStyle Border { get; } = new ChartLineVisualStyle();
        public Background Background { get; set; }
    }

    public class ChartSeriesVisualStyle
    {
        public ChartBarVisualStyle BarVisualStyle { get; } = new ChartBarVisualStyle();
        public ChartMarkerVisualStyle MarkerVisualStyle { get; } = new ChartMarkerVisualStyle();
        public ChartMarkerVisualStyle MarkerHighlightVisualStyle { get; } = new ChartMarkerVisualStyle();
        public ChartLineVisualStyle LineStyle { get; } = new ChartLineVisualStyle();
    }

    public class ChartLegendItemVisualStyle
    {
        public ChartMarkerVisualStyle MarkerVisualStyle { get; } = new ChartMarkerVisualStyle();
    }

    public class ChartLegendItemVisualStyles
    {
        public ChartLegendItemVisualStyle Default { get; } = new ChartLegendItemVisualStyle();
    }

    public class DropShadowVisualStyle
    {
        public Tbool Enabled { get; set; }
    }

    public class ContainerVisualStyle
    {
        public Background Background { get; set; }
        public BorderColor BorderColor { get; set; }
        public Thickness BorderThickness { get; set; }
        public Padding Padding { get; set; }
        public Padding Margin { get; set; }
        public DropShadowVisualStyle DropShadow { get; } = new DropShadowVisualStyle();
    }

    public class ContainerVisualStyles
    {
        public ContainerVisualStyle Default { get; } = new ContainerVisualStyle();
    }

    public class CrosshairLabelVisualStyle
    {
        public Background Background { get; set; }
        public string TextFormat { get; set; }
        public Color TextColor { get; set; }
    }

    public class CrosshairVisualStyle
    {
        public Background Background { get; set; }
        public ChartLineVisualStyle ValueXLineStyle { get; } = new ChartLineVisualStyle();
        public ChartLineVisualStyle ValueYLineStyle { get; } = new ChartLineVisualStyle();
    }

    public class GridLinesVisualStyle
    {
        public Color LineColor { get; set; }
        public LinePattern LinePattern { get; set; }
    }

    public class ScrollBarVisualStyle
    {
        public Background ThumbBackground { get; set; }
        public Background ArrowBackground { get; set; }
    }

    public class ScrollBarVisualStyles
    {
        public ScrollBarVisualStyle Default { get; } = new ScrollBarVisualStyle();
        public ScrollBarVisualStyle MouseOver { get; } = new ScrollBarVisualStyle();
        public ScrollBarVisualStyle SelectedMouseOver { get; } = new ScrollBarVisualStyle();
    }

    public class DefaultVisualStyles
    {
        public ScrollBarVisualStyles HScrollBarVisualStyles { get; } = new ScrollBarVisualStyles();
        public ScrollBarVisualStyles VScrollBarVisualStyles { get; } = new ScrollBarVisualStyles();
    }
}

namespace DevComponents.DotNetBar.Charts
{
    public enum AxisAlignment { NotSet, Near, Far }
    public enum AutoSizeMode { NotSet, None, Fill }
    public enum CrosshairLabelMode { NotSet, Common, Near, NearestSeries }
    public enum Direction { NotSet, LeftToRight, TopToBottom, Vertical, Horizontal }
    public enum Placement { NotSet, Inside, Outside, Top, Bottom, Left, Right }
    public enum PointLabelDisplayMode { NotSet, None, ValueX, ValueY, All }
    public enum PointMarkerType { NotSet, None, Circle, Ellipse, Rectangle, Triangle, Star }
    public enum ScaleType { NotSet, Linear, Qualitative, DateTime }
    public enum SeriesType { NotSet, Point, Line, Bar, HorizontalBar }

    /// <summary>A point of a series: an X value and one or more Y values.</summary>
    public class SeriesPoint
    {
        public SeriesPoint() { }
        public SeriesPoint(object valueX, params object[] valueY) { ValueX = valueX; ValueY = valueY; }
        public object ValueX { get; set; }
        public object[] ValueY { get; set; }
    }

    /// <summary>The point under the crosshair.</summary>
    public class CrosshairPoint
    {
        internal CrosshairPoint(ChartSeries series, SeriesPoint point, object valueX, object valueY)
        { ChartSeries = series; SeriesPoint = point; ValueX = valueX; ValueY = valueY; }
        public ChartSeries ChartSeries { get; }
        public SeriesPoint SeriesPoint { get; }
        public object ValueX { get; }
        public object ValueY { get; }
    }

    public class ChartSeries
    {
        public ChartSeries() { }
        public ChartSeries(string name) { Name = name; }
        public ChartSeries(string name, SeriesType seriesType) { Name = name; SeriesType = seriesType; }
        public string Name { get; set; }
        public List<SeriesPoint> SeriesPoints { get; } = new List<SeriesPoint>();
        public SeriesType SeriesType { get; set; }
        public ChartSeriesVisualStyle ChartSeriesVisualStyle { get; } = new ChartSeriesVisualStyle();
        public ChartLegendItemVisualStyles ChartLegendItemVisualStyles { get; } = new ChartLegendItemVisualStyles();
        public Tbool CrosshairHighlightPoints { get; set; }
        public object EmptyValues { get; set; }
        public PointLabelDisplayMode PointLabelDisplayMode { get; set; }
        public ScaleType ScaleTypeX { get; set; }
        public ScaleType ScaleTypeY { get; set; }
        public bool ShowInLegend { get; set; } = true;
        public bool Visible { get; set; } = true;
    }

    public class AxisTitle
    {
        public string Name { get; set; }
        public string Text { get; set; }
    }

    public class ChartGridLines
    {
        public bool Visible { get; set; } = true;
        public GridLinesVisualStyle GridLinesVisualStyle { get; } = new GridLinesVisualStyle();
    }

    public class ChartTickmarks
    {
        public bool Visible { get; set; } = true;
    }

    public class ChartAxis
    {
        public AxisTitle Title { get; set; } = new AxisTitle();
        public bool Visible { get; set; } = true;
        public double GridSpacing { get; set; }
        public int MinGridInterval { get; set; }
        public AxisAlignment AxisAlignment { get; set; }
        public int AxisFarMargin { get; set; }
        public int AxisNearMargin { get; set; }
        public ChartGridLines MajorGridLines { get; } = new ChartGridLines();
        public ChartGridLines MinorGridLines { get; } = new ChartGridLines { Visible = false };
        public ChartTickmarks MajorTickmarks { get; } = new ChartTickmarks();
        public ChartTickmarks MinorTickmarks { get; } = new ChartTickmarks();
        public CrosshairLabelVisualStyle CrosshairLabelVisualStyle { get; } = new CrosshairLabelVisualStyle();
    }

    public class ChartCrosshair
    {
        public CrosshairLabelMode CrosshairLabelMode { get; set; }
        public CrosshairLabelVisualStyle CrosshairLabelVisualStyle { get; } = new CrosshairLabelVisualStyle();
        public CrosshairVisualStyle CrosshairVisualStyle { get; } = new CrosshairVisualStyle();
        public bool HighlightPoints { get; set; }
        public bool ShowCrosshairLabels { get; set; }
        public bool ShowValueXLabels { get; set; }
        public bool ShowValueXLine { get; set; }
        public bool ShowValueYLabels { get; set; }
        public bool ShowValueYLine { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class ChartLegendVisualStyle
    {
        public Background Background { get; set; }
        public BorderColor BorderColor { get; set; }
        public Thickness BorderThickness { get; set; }
        public Style.Padding Margin { get; set; }
        public Style.Padding Padding { get; set; }
    }

    public class ChartLegendVisualStyles
    {
        public ChartLegendVisualStyle Default { get; } = new ChartLegendVisualStyle();
    }

    public class ChartLegend
    {
        public bool AlignVerticalItems { get; set; }
        public Alignment Alignment { get; set; }
        public ChartLegendVisualStyles ChartLegendVisualStyles { get; } = new ChartLegendVisualStyles();
        public Direction Direction { get; set; }
        public double MaxHorizontalPct { get; set; }
        public Placement Placement { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class ChartVisualStyle
    {
        public Background Background { get; set; }
        public BorderColor BorderColor { get; set; }
        public Thickness BorderThickness { get; set; }
        public Style.Padding Padding { get; set; }
    }

    /// <summary>The base of the charts a panel holds.</summary>
    public class ChartContainer
    {
        public string Name { get; set; }
        public ContainerVisualStyles ContainerVisualStyles { get; } = new ContainerVisualStyles();
        public ChartLegend Legend { get; } = new ChartLegend();
        public AutoSizeMode AutoSizeMode { get; set; }
        public Size MinContentSize { get; set; }
        public bool Visible { get; set; } = true;
    }

    /// <summary>An XY chart: series of points on an X and a Y axis.</summary>
    public class ChartXy : ChartContainer
    {
        public ChartXy() { }
        public ChartXy(string name) { Name = name; }
        public List<ChartSeries> ChartSeries { get; } = new List<ChartSeries>();
        public ChartAxis AxisX { get; } = new ChartAxis();
        public ChartAxis AxisY { get; } = new ChartAxis();
        public ChartCrosshair ChartCrosshair { get; } = new ChartCrosshair();
        public ChartSeriesVisualStyle ChartSeriesVisualStyle { get; } = new ChartSeriesVisualStyle();
        public ChartVisualStyle ChartVisualStyle { get; } = new ChartVisualStyle();
        public Tbool BarShadingEnabled { get; set; }
    }

    public class ChartPanel : ChartContainer
    {
        public List<ChartContainer> ChartContainers { get; } = new List<ChartContainer>();
    }

    public class PreRenderSeriesBarEventArgs : EventArgs
    {
        internal PreRenderSeriesBarEventArgs(Graphics graphics, ChartXy chartXy, ChartSeries series, SeriesPoint point, Rectangle bounds)
        { Graphics = graphics; ChartXy = chartXy; ChartSeries = series; SeriesPoint = point; Bounds = bounds; }
        public Graphics Graphics { get; }
        public ChartXy ChartXy { get; }
        public ChartSeries ChartSeries { get; }
        public SeriesPoint SeriesPoint { get; }
        public Rectangle Bounds { get; }
        public bool Cancel { get; set; }
    }

    public class GetCrosshairLabelItemEventArgs : EventArgs
    {
        internal GetCrosshairLabelItemEventArgs(ChartXy chartXy, CrosshairPoint point, string text)
        { ChartXy = chartXy; CrosshairPoint = point; Text = text; }
        public ChartXy ChartXy { get; }
        public CrosshairPoint CrosshairPoint { get; }
        public string Text { get; set; }
    }

    public class RenderCrosshairLabelItemEventArgs : EventArgs
    {
        internal RenderCrosshairLabelItemEventArgs(Graphics graphics, ChartXy chartXy, CrosshairPoint point, string text)
        { Graphics = graphics; ChartXy = chartXy; CrosshairPoint = point; Text = text; }
        public Graphics Graphics { get; }
        public ChartXy ChartXy { get; }
        public CrosshairPoint CrosshairPoint { get; }
        public string Text { get; }
        public bool Cancel { get; set; }
    }

    /// <summary>The chart control: draws each XY chart of its panel.</summary>
    public class ChartControl : Control
    {
        const int Margin = 40;
        CrosshairPoint crosshair;
        Point crosshairAt;
        string crosshairText;

        public ChartControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        public ChartPanel ChartPanel { get; } = new ChartPanel();
        public DefaultVisualStyles DefaultVisualStyles { get; } = new DefaultVisualStyles();
        public string LicenseKey { get; set; }

        public event EventHandler<PreRenderSeriesBarEventArgs> PreRenderSeriesBar;
        public event EventHandler<GetCrosshairLabelItemEventArgs> GetCrosshairLabelItem;
        public event EventHandler<RenderCrosshairLabelItemEventArgs> RenderCrosshairLabelItem;

        static bool TryNumber(object value, out double number)
        {
            number = 0;
            if (value == null) return false;
            if (value is IConvertible && !(value is string))
            {
                try { number = Convert.ToDouble(value, CultureInfo.InvariantCulture); return true; } catch { return false; }
            }
            return double.TryParse(value.ToString(), NumberStyles.Float, CultureInfo.CurrentCulture, out number);
        }

        /// <summary>
        /// Only the first Y value of a point is ever drawn or picked by the crosshair here.
        /// </summary>
        static object FirstY(SeriesPoint point) => point.ValueY != null && point.ValueY.Length > 0 ? point.ValueY[0] : null;

        /// <summary>Where each point of a chart lands: X by value (or by order when X is not a number), Y by value.</summary>
        sealed class Layout
        {
            public Rectangle Plot;
            public bool Qualitative;
            public List<object> Categories = new List<object>();
            public double MinX, MaxX, MinY, MaxY;

            public Layout(ChartXy chart, Rectangle bounds)
            {
                Plot = new Rectangle(bounds.Left + Margin, bounds.Top + 10, Math.Max(1, bounds.Width - Margin - 10), Math.Max(1, bounds.Height - Margin - 10));
                var points = chart.ChartSeries.Where(s => s.Visible).SelectMany(s => s.SeriesPoints).ToList();
                Qualitative = chart.ChartSeries.Any(s => s.SeriesType == SeriesType.Bar) || points.Any(p => !TryNumber(p.ValueX, out _));
                MinX = MinY = double.MaxValue; MaxX = MaxY = double.MinValue;
                foreach (SeriesPoint p in points)
                {
                    if (Qualitative) { string key = p.ValueX?.ToString(); if (!Categories.Any(c => c?.ToString() == key)) Categories.Add(p.ValueX); }
                    else if (TryNumber(p.ValueX, out double x)) { MinX = Math.Min(MinX, x); MaxX = Math.Max(MaxX, x); }
                    if (TryNumber(FirstY(p), out double y)) { MinY = Math.Min(MinY, y); MaxY = Math.Max(MaxY, y); }
                }
                if (Qualitative) { MinX = -0.5; MaxX = Categories.Count - 0.5; }
                if (MinX > MaxX) { MinX = 0; MaxX = 1; }
                if (MinY > MaxY) { MinY = 0; MaxY = 1; }
                if (chart.ChartSeries.Any(s => s.SeriesType == SeriesType.Bar)) MinY = Math.Min(0, MinY);
                if (MaxX - MinX < 1e-12) { MinX -= 0.5; MaxX += 0.5; }
                if (MaxY - MinY < 1e-12) { MinY -= 0.5; MaxY += 0.5; }
            }

            public double X(SeriesPoint p)
            {
                if (Qualitative) { string key = p.ValueX?.ToString(); return Categories.FindIndex(c => c?.ToString() == key); }
                TryNumber(p.ValueX, out double x);
                return x;
            }

            public float ScreenX(double x) => Plot.Left + (float)((x - MinX) / (MaxX - MinX) * Plot.Width);
            public float ScreenY(double y) => Plot.Bottom - (float)((y - MinY) / (MaxY - MinY) * Plot.Height);
        }

        IEnumerable<(ChartXy chart, Rectangle bounds)> Charts()
        {
            // Visible XY charts are stacked in equal slices of the control's height. AutoSizeMode,
            // MinContentSize and nested panels are not read here.
            var charts = ChartPanel.ChartContainers.OfType<ChartXy>().Where(c => c.Visible).ToList();
            for (int i = 0; i < charts.Count; i++)
                yield return (charts[i], new Rectangle(0, i * Height / charts.Count, Width, Height / charts.Count));
        }

        /// <summary>
        /// Of the visual styles, only the Y major grid line color, the marker background color and
        /// the marker size are read. Backgrounds, borders, padding, margins, shadows and scroll bar
        /// styles are kept but never drawn.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Color[] palette = { Color.SteelBlue, Color.OrangeRed, Color.SeaGreen, Color.DarkOrchid, Color.Goldenrod, Color.Teal };
            foreach (var (chart, bounds) in Charts())
            {
                var layout = new Layout(chart, bounds);
                using (var axisPen = new Pen(ForeColor))
                using (var gridPen = new Pen(chart.AxisY.MajorGridLines.GridLinesVisualStyle.LineColor.IsEmpty ? Color.Gainsboro : chart.AxisY.MajorGridLines.GridLinesVisualStyle.LineColor))
                using (var textBrush = new SolidBrush(ForeColor))
                {
                    // The Y axis always gets five labels at even quarters of its range.
                    // GridSpacing, MinGridInterval, tick marks and minor grid lines are not read.
                    for (int i = 0; i <= 4; i++)
                    {
                        double y = layout.MinY + (layout.MaxY - layout.MinY) * i / 4;
                        float sy = layout.ScreenY(y);
                        if (chart.AxisY.MajorGridLines.Visible) g.DrawLine(gridPen, layout.Plot.Left, sy, layout.Plot.Right, sy);
                        g.DrawString(y.ToString("G4", CultureInfo.CurrentCulture), Font, textBrush, 2, sy - Font.Height / 2f);
                    }
                    if (layout.Qualitative)
                        for (int i = 0; i < layout.Categories.Count; i++)
                            g.DrawString(layout.Categories[i]?.ToString() ?? "", Font, textBrush, layout.ScreenX(i) - 10, layout.Plot.Bottom + 2);
                    else
                        for (int i = 0; i <= 4; i++)
                        {
                            double x = layout.MinX + (layout.MaxX - layout.MinX) * i / 4;
                            g.DrawString(x.ToString("G4", CultureInfo.CurrentCulture), Font, textBrush, layout.ScreenX(x) - 10, layout.Plot.Bottom + 2);
                        }
                    g.DrawLine(axisPen, layout.Plot.Left, layout.Plot.Top, layout.Plot.Left, layout.Plot.Bottom);
                    g.DrawLine(axisPen, layout.Plot.Left, layout.Plot.Bottom, layout.Plot.Right, layout.Plot.Bottom);
                    if (!string.IsNullOrEmpty(chart.AxisX.Title?.Text))
                        g.DrawString(chart.AxisX.Title.Text, Font, textBrush, layout.Plot.Left + layout.Plot.Width / 2f, bounds.Bottom - Font.Height - 2);
                    if (!string.IsNullOrEmpty(chart.AxisY.Title?.Text))
                        g.DrawString(chart.AxisY.Title.Text, Font, textBrush, layout.Plot.Left + 4, bounds.Top);
                }

                var visible = chart.ChartSeries.Where(s => s.Visible).ToList();
                int barSeries = Math.Max(1, visible.Count(s => s.SeriesType == SeriesType.Bar));
                int barIndex = 0;
                for (int si = 0; si < visible.Count; si++)
                {
                    ChartSeries series = visible[si];
                    Color color = series.ChartSeriesVisualStyle.MarkerVisualStyle.Background?.Color1 ?? Color.Empty;
                    if (color.IsEmpty) color = palette[si % palette.Length];
                    var screen = new List<(SeriesPoint point, PointF at)>();
                    foreach (SeriesPoint p in series.SeriesPoints)
                        if (TryNumber(FirstY(p), out double y)) screen.Add((p, new PointF(layout.ScreenX(layout.X(p)), layout.ScreenY(y))));
                    if (series.SeriesType == SeriesType.Bar)
                    {
                        float slot = layout.Plot.Width / (float)Math.Max(1, layout.Categories.Count);
                        float width = Math.Max(1, slot * 0.8f / barSeries);
                        using (var brush = new SolidBrush(color))
                            foreach (var (point, at) in screen)
                            {
                                float zero = layout.ScreenY(0);
                                var rect = Rectangle.Round(new RectangleF(at.X - slot * 0.4f + barIndex * width, Math.Min(at.Y, zero), width, Math.Abs(zero - at.Y)));
                                var args = new PreRenderSeriesBarEventArgs(g, chart, series, point, rect);
                                PreRenderSeriesBar?.Invoke(this, args);
                                if (!args.Cancel) g.FillRectangle(brush, rect);
                            }
                        barIndex++;
                    }
                    else
                    {
                        // Point and HorizontalBar series both land here and get only markers, so
                        // no horizontal bars are drawn. A Line series also gets a fixed 2-pixel
                        // line, and LineStyle's color, width and pattern are ignored.
                        if (series.SeriesType == SeriesType.Line && screen.Count > 1)
                            using (var pen = new Pen(color, 2)) g.DrawLines(pen, screen.Select(s => s.at).ToArray());
                        Size size = series.ChartSeriesVisualStyle.MarkerVisualStyle.Size.IsEmpty ? new Size(6, 6) : series.ChartSeriesVisualStyle.MarkerVisualStyle.Size;
                        using (var brush = new SolidBrush(color))
                            foreach (var (_, at) in screen)
                                g.FillEllipse(brush, at.X - size.Width / 2f, at.Y - size.Height / 2f, size.Width, size.Height);
                    }
                }

                if (chart.Legend.Visible && visible.Any(s => s.ShowInLegend && !string.IsNullOrEmpty(s.Name)))
                {
                    float ly = bounds.Top + 4;
                    for (int si = 0; si < visible.Count; si++)
                    {
                        if (!visible[si].ShowInLegend || string.IsNullOrEmpty(visible[si].Name)) continue;
                        using (var brush = new SolidBrush(palette[si % palette.Length])) g.FillRectangle(brush, bounds.Right - 120, ly + 3, 8, 8);
                        using (var brush = new SolidBrush(ForeColor)) g.DrawString(visible[si].Name, Font, brush, bounds.Right - 108, ly);
                        ly += Font.Height + 2;
                    }
                }
            }

            if (crosshair != null && crosshairText != null)
            {
                SizeF size = g.MeasureString(crosshairText, Font);
                var box = new RectangleF(crosshairAt.X + 12, crosshairAt.Y - size.Height - 4, size.Width + 6, size.Height + 4);
                g.FillRectangle(Brushes.LightYellow, box);
                g.DrawRectangle(Pens.Gray, box.X, box.Y, box.Width, box.Height);
                g.DrawString(crosshairText, Font, Brushes.Black, box.X + 3, box.Y + 2);
            }
        }

        /// <summary>Moves the crosshair to the nearest point and raises the crosshair label events for it.</summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            CrosshairPoint best = null;
            ChartXy bestChart = null;
            double bestDistance = 30 * 30;
            foreach (var (chart, bounds) in Charts())
            {
                if (!bounds.Contains(e.Location)) continue;
                var layout = new Layout(chart, bounds);
                foreach (ChartSeries series in chart.ChartSeries.Where(s => s.Visible))
                    foreach (SeriesPoint p in series.SeriesPoints)
                    {
                        if (!TryNumber(FirstY(p), out double y)) continue;
                        float dx = layout.ScreenX(layout.X(p)) - e.X, dy = series.SeriesType == SeriesType.Bar ? 0 : layout.ScreenY(y) - e.Y;
                        double distance = dx * dx + dy * dy;
                        if (distance < bestDistance) { bestDistance = distance; best = new CrosshairPoint(series, p, p.ValueX, FirstY(p)); bestChart = chart; }
                    }
            }
            crosshair = best;
            crosshairAt = e.Location;
            crosshairText = null;
            if (best != null)
            {
                // The label text is always "name - X: Y", built from the objects' ToString.
                // TextFormat and CrosshairLabelMode are not read.
                var get = new GetCrosshairLabelItemEventArgs(bestChart, best, (best.ChartSeries.Name ?? "") + " - " + best.ValueX + ": " + best.ValueY);
                GetCrosshairLabelItem?.Invoke(this, get);
                crosshairText = get.Text;
                // The Graphics passed is null, and Cancel is never read afterwards. A handler
                // cannot draw the label itself or suppress it, and OnPaint always draws the text
                // left by GetCrosshairLabelItem.
                RenderCrosshairLabelItem?.Invoke(this, new RenderCrosshairLabelItemEventArgs(null, bestChart, best, crosshairText));
            }
            Invalidate();
        }
    }
}
