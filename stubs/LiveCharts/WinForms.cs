// Stands in for LiveCharts.WinForms 0.9's CartesianChart. The real one hosts the WPF chart; this one keeps the
// same settings on its Base chart and draws the line series with GDI+: X range from the first X axis (its
// MinValue/MaxValue, else the data), Y range from the data in view; the mouse wheel zooms and a drag pans
// when Zoom is set; with ScrollMode X the chart shows all its data and a window from ScrollHorizontalFrom to
// ScrollHorizontalTo that a drag moves.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LiveCharts.Defaults;
using LiveCharts.Wpf;

namespace LiveCharts.WinForms
{
    public class CartesianChart : Control
    {
        const int LeftMargin = 60, BottomMargin = 24, Pad = 6;
        double dragStartX = double.NaN, dragFrom, dragTo;

        public CartesianChart()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            BackColor = Color.White;
            Base.Changed += (s, e) => Invalidate();
        }

        public Wpf.CartesianChart Base { get; } = new Wpf.CartesianChart();

        public SeriesCollection Series => Base.Series;
        public AxesCollection AxisX => Base.AxisX;
        public AxesCollection AxisY => Base.AxisY;

        public ZoomingOptions Zoom { get => Base.Zoom; set => Base.Zoom = value; }
        public ScrollMode ScrollMode { get => Base.ScrollMode; set => Base.ScrollMode = value; }
        public System.Windows.Media.Brush ScrollBarFill { get => Base.ScrollBarFill; set => Base.ScrollBarFill = value; }
        /// <summary>
        /// The flag is only passed on to Base: this control redraws straight to the new state on
        /// every change with no animation at all, whereas LiveCharts animates changes unless
        /// DisableAnimations is set.
        /// </summary>
        public bool DisableAnimations { get => Base.DisableAnimations; set => Base.DisableAnimations = value; }
        /// <summary>
        /// Hoverable and DataTooltip are only kept on Base, and nothing in this control reacts to
        /// hovering or draws a tooltip, whereas LiveCharts shows its default tooltip for the points
        /// under the mouse when Hoverable is true.
        /// </summary>
        public bool Hoverable { get => Base.Hoverable; set => Base.Hoverable = value; }
        public object DataTooltip { get => Base.DataTooltip; set => Base.DataTooltip = value; }

        static IEnumerable<PointF> PointsOf(ISeries series)
        {
            if (series.Values == null) yield break;
            var index = 0;
            foreach (var value in series.Values)
            {
                if (value is ObservablePoint point) yield return new PointF((float)point.X, (float)point.Y);
                else yield return new PointF(index, Convert.ToSingle(value));
                index++;
            }
        }

        IEnumerable<ISeries> VisibleSeries =>
            Series.Where(s => !(s is System.Windows.FrameworkElement e) || e.Visibility == System.Windows.Visibility.Visible);

        bool DataBounds(out double minX, out double maxX)
        {
            minX = double.MaxValue; maxX = double.MinValue;
            foreach (var series in Series)
                foreach (var p in PointsOf(series))
                {
                    minX = Math.Min(minX, p.X); maxX = Math.Max(maxX, p.X);
                }
            if (minX > maxX) return false;
            if (minX == maxX) { minX -= 0.5; maxX += 0.5; }
            return true;
        }

        /// <summary>The X range drawn: the whole data for a scroller, else the first X axis's range.</summary>
        bool XRange(out double minX, out double maxX)
        {
            if (!DataBounds(out minX, out maxX)) return false;
            if (ScrollMode == ScrollMode.None && AxisX.Count > 0)
            {
                if (!double.IsNaN(AxisX[0].MinValue)) minX = AxisX[0].MinValue;
                if (!double.IsNaN(AxisX[0].MaxValue)) maxX = AxisX[0].MaxValue;
            }
            return maxX > minX;
        }

        Rectangle PlotArea
        {
            get
            {
                var showY = AxisY.Count == 0 || AxisY[0].ShowLabels;
                var mergedX = AxisX.Count > 0 && AxisX[0].IsMerged;
                var left = showY ? LeftMargin : Pad;
                var bottom = mergedX ? Pad : BottomMargin;
                return new Rectangle(left, Pad, Math.Max(1, Width - left - Pad), Math.Max(1, Height - Pad - bottom));
            }
        }

        static double[] Ticks(double min, double max, int count)
        {
            var step = (max - min) / count;
            var magnitude = Math.Pow(10, Math.Floor(Math.Log10(step)));
            var nice = new[] { 1, 2, 5, 10 }.Select(m => m * magnitude).First(m => m >= step);
            var first = Math.Ceiling(min / nice) * nice;
            var ticks = new List<double>();
            for (var v = first; v <= max + nice * 1e-9; v += nice) ticks.Add(Math.Abs(v) < nice * 1e-9 ? 0 : v);
            return ticks.ToArray();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            if (!XRange(out var minX, out var maxX)) return;
            var area = PlotArea;
            var visible = VisibleSeries.ToList();

            double minY = double.MaxValue, maxY = double.MinValue;
            foreach (var series in visible)
                foreach (var p in PointsOf(series))
                    if (p.X >= minX && p.X <= maxX) { minY = Math.Min(minY, p.Y); maxY = Math.Max(maxY, p.Y); }
            if (AxisY.Count > 0 && !double.IsNaN(AxisY[0].MinValue)) minY = AxisY[0].MinValue;
            if (AxisY.Count > 0 && !double.IsNaN(AxisY[0].MaxValue)) maxY = AxisY[0].MaxValue;
            if (minY > maxY) { minY = 0; maxY = 1; }
            if (minY == maxY) { minY -= 0.5; maxY += 0.5; }

            Func<double, float> px = x => (float)(area.Left + (x - minX) / (maxX - minX) * area.Width);
            Func<double, float> py = y => (float)(area.Bottom - (y - minY) / (maxY - minY) * area.Height);

            // Only the first axis in each direction is read and drawn, so any further axes in
            // AxisX or AxisY get no labels or separators here, unlike LiveCharts, which draws
            // every axis.
            var axisY = AxisY.Count > 0 ? AxisY[0] : null;
            var axisX = AxisX.Count > 0 ? AxisX[0] : null;
            using (var gridPen = new Pen(Color.FromArgb(230, 230, 230)))
            using (var font = new Font(FontFamily.GenericSansSerif, 9f))
            using (var textBrush = new SolidBrush(Color.FromArgb(64, 64, 64)))
            {
                foreach (var y in Ticks(minY, maxY, 5))
                {
                    if (axisY == null || axisY.Separator.IsEnabled) g.DrawLine(gridPen, area.Left, py(y), area.Right, py(y));
                    if (axisY == null || axisY.ShowLabels)
                    {
                        var text = axisY?.LabelFormatter != null ? axisY.LabelFormatter(y) : y.ToString("G4");
                        var size = g.MeasureString(text, font);
                        g.DrawString(text, font, textBrush, area.Left - size.Width - 2, py(y) - size.Height / 2);
                    }
                }
                if (axisX == null || axisX.ShowLabels)
                {
                    var merged = axisX != null && axisX.IsMerged;
                    using (var xFont = axisX == null ? (Font)font.Clone() : new Font(FontFamily.GenericSansSerif, (float)axisX.FontSize,
                               axisX.FontWeight.Weight >= 600 ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Pixel))
                    using (var xBrush = new SolidBrush(axisX == null ? Color.FromArgb(64, 64, 64) : axisX.Foreground.DrawingColor))
                    {
                        foreach (var x in Ticks(minX, maxX, Math.Max(2, area.Width / 150)))
                        {
                            if (axisX != null && axisX.Separator.IsEnabled) g.DrawLine(gridPen, px(x), area.Top, px(x), area.Bottom);
                            var text = axisX?.LabelFormatter != null ? axisX.LabelFormatter(x) : x.ToString("G4");
                            var size = g.MeasureString(text, xFont);
                            g.DrawString(text, xFont, xBrush, px(x) - size.Width / 2, merged ? area.Bottom - size.Height : area.Bottom + 2);
                        }
                    }
                }
            }

            g.SetClip(area);
            foreach (var series in visible)
            {
                // Every series is drawn as a plain polyline, and a series that is not a
                // GLineSeries gets blue at width 1, whereas LiveCharts draws each series type in
                // its own shape with colours taken from its default palette.
                var line = series as Geared.GLineSeries;
                var color = line?.Stroke?.DrawingColor ?? Color.Blue;
                using (var pen = new Pen(color, (float)Math.Max(1, line?.StrokeThickness ?? 1)))
                    DrawLine(g, pen, PointsOf(series), px, py, minX, maxX);
            }
            g.ResetClip();

            if (ScrollMode == ScrollMode.X)
                using (var fill = new SolidBrush(ScrollBarFill.DrawingColor))
                {
                    var left = px(Base.ScrollHorizontalFrom);
                    var right = px(Base.ScrollHorizontalTo);
                    g.FillRectangle(fill, Math.Min(left, right), area.Top, Math.Abs(right - left), area.Height);
                }
            using (var border = new Pen(Color.FromArgb(200, 200, 200)))
                g.DrawRectangle(border, area);
        }

        /// <summary>Draws the line in view (with the points just outside it), one vertical stroke per pixel column
        /// where many points share it.</summary>
        static void DrawLine(Graphics g, Pen pen, IEnumerable<PointF> points, Func<double, float> px, Func<double, float> py, double minX, double maxX)
        {
            var path = new List<PointF>();
            PointF? before = null;
            var inView = false;
            var column = int.MinValue;
            float low = 0, high = 0, last = 0;
            Action flush = () =>
            {
                if (column != int.MinValue && high > low) { path.Add(new PointF(column, low)); path.Add(new PointF(column, high)); path.Add(new PointF(column, last)); }
                column = int.MinValue;
            };
            foreach (var p in points)
            {
                if (p.X < minX || p.X > maxX)
                {
                    if (inView) { flush(); path.Add(new PointF(px(p.X), py(p.Y))); inView = false; }
                    before = p;
                    continue;
                }
                if (!inView && before.HasValue) path.Add(new PointF(px(before.Value.X), py(before.Value.Y)));
                inView = true;
                var x = px(p.X);
                var y = py(p.Y);
                if ((int)x == column)
                {
                    low = Math.Min(low, y); high = Math.Max(high, y); last = y;
                    continue;
                }
                flush();
                column = (int)x; low = high = last = y;
                path.Add(new PointF(x, y));
            }
            flush();
            if (path.Count > 1) g.DrawLines(pen, path.ToArray());
        }

        double ValueAt(int pixel)
        {
            XRange(out var minX, out var maxX);
            var area = PlotArea;
            return minX + (double)(pixel - area.Left) / area.Width * (maxX - minX);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            if (Zoom != ZoomingOptions.None) Focus();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Only the X axis zooms here, so ZoomingOptions.Y does nothing and Xy acts like X,
            // whereas LiveCharts also rescales the Y axis for Y and Xy.
            if ((Zoom != ZoomingOptions.X && Zoom != ZoomingOptions.Xy) || AxisX.Count == 0 || !XRange(out var minX, out var maxX)) return;
            var axis = AxisX[0];
            var at = ValueAt(e.X);
            var factor = e.Delta > 0 ? 0.8 : 1.25;
            var range = Math.Min(axis.MaxRange, Math.Max(axis.MinRange, (maxX - minX) * factor));
            var from = at - (at - minX) / (maxX - minX) * range;
            axis.SetRangeByUser(from, from + range);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            if (ScrollMode == ScrollMode.X)
            {
                var at = ValueAt(e.X);
                var width = Base.ScrollHorizontalTo - Base.ScrollHorizontalFrom;
                if (at < Base.ScrollHorizontalFrom || at > Base.ScrollHorizontalTo)
                {
                    Base.ScrollHorizontalFrom = at - width / 2;
                    Base.ScrollHorizontalTo = at + width / 2;
                }
                dragStartX = at; dragFrom = Base.ScrollHorizontalFrom; dragTo = Base.ScrollHorizontalTo;
            }
            else if (Zoom != ZoomingOptions.None && AxisX.Count > 0 && XRange(out var minX, out var maxX))
            {
                dragStartX = e.X; dragFrom = minX; dragTo = maxX;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (double.IsNaN(dragStartX)) return;
            if (ScrollMode == ScrollMode.X)
            {
                var shift = ValueAt(e.X) - dragStartX;
                Base.ScrollHorizontalFrom = dragFrom + shift;
                Base.ScrollHorizontalTo = dragTo + shift;
            }
            else
            {
                var shift = (dragStartX - e.X) / PlotArea.Width * (dragTo - dragFrom);
                AxisX[0].SetRangeByUser(dragFrom + shift, dragTo + shift);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragStartX = double.NaN;
        }
    }
}
