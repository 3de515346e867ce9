// Stands in for ScottPlot 4 (ScottPlot.FormsPlot, ScottPlot.Plot, ScottPlot.Renderable.Axis,
// ScottPlot.Plottable.BarPlot): a Windows Forms control that draws bar plots with tick labels,
// axis labels and axis limits through GDI+. Only the members the program's MWDView calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ScottPlot.Plottable;
using ScottPlot.Renderable;

namespace ScottPlot
{
    /// <summary>
    /// Unlike ScottPlot's FormsPlot, this control takes no mouse input, so there is no panning,
    /// zooming or right-click menu. The plot changes only through code, followed by Refresh.
    /// </summary>
    public class FormsPlot : UserControl
    {
        public Plot Plot { get; } = new Plot();

        public FormsPlot()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public override void Refresh()
        {
            Invalidate();
            base.Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Plot.Render(e.Graphics, ClientRectangle);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }
    }

    public class Plot
    {
        private readonly List<BarPlot> bars = new List<BarPlot>();
        private double[] tickPositions;
        private string[] tickLabels;
        private double? xMin, xMax, yMin, yMax;

        public Axis XAxis { get; } = new Axis();
        public Axis YAxis { get; } = new Axis();

        public void Clear()
        {
            bars.Clear();
            tickPositions = null;
            tickLabels = null;
            xMin = xMax = yMin = yMax = null;
        }

        /// <summary>
        /// With no colour passed, every bar gets the same blue, the first colour of ScottPlot's
        /// default Category10 palette. ScottPlot instead gives each new plottable the next colour
        /// in the palette.
        /// </summary>
        public BarPlot AddBar(double[] values, double[] positions = null, Color? color = null)
        {
            if (positions == null)
            {
                positions = Enumerable.Range(0, values.Length).Select(x => (double)x).ToArray();
            }
            BarPlot bar = new BarPlot(values, positions);
            if (color.HasValue)
            {
                bar.FillColor = color.Value;
            }
            bars.Add(bar);
            return bar;
        }

        public void XTicks(double[] positions, string[] labels)
        {
            tickPositions = positions;
            tickLabels = labels;
        }

        public void SetAxisLimits(double? xMin = null, double? xMax = null, double? yMin = null, double? yMax = null)
        {
            if (xMin.HasValue) this.xMin = xMin;
            if (xMax.HasValue) this.xMax = xMax;
            if (yMin.HasValue) this.yMin = yMin;
            if (yMax.HasValue) this.yMax = yMax;
        }

        public void XLabel(string label) { XAxis.Label = label; }

        public void YLabel(string label) { YAxis.Label = label; }

        /// <summary>The limits drawn: set limits first, else the data with a margin, kept inside each axis's boundary.</summary>
        public void GetLimits(out double left, out double right, out double bottom, out double top)
        {
            double dataLeft = -0.5, dataRight = 0.5, dataBottom = 0, dataTop = 1;
            if (bars.Count > 0 && bars.Any(b => b.Positions.Length > 0))
            {
                var all = bars.Where(b => b.Positions.Length > 0).ToList();
                dataLeft = all.Min(b => b.Positions.Min()) - 0.5;
                dataRight = all.Max(b => b.Positions.Max()) + 0.5;
                dataBottom = Math.Min(0, all.Min(b => b.Values.Min()));
                dataTop = all.Max(b => b.Values.Max()) * 1.1;
                if (dataTop <= dataBottom) dataTop = dataBottom + 1;
            }
            left = xMin ?? dataLeft;
            right = xMax ?? dataRight;
            bottom = yMin ?? dataBottom;
            top = yMax ?? dataTop;
            XAxis.Constrain(ref left, ref right);
            YAxis.Constrain(ref bottom, ref top);
            if (right <= left) right = left + 1;
            if (top <= bottom) top = bottom + 1;
        }

        internal void Render(Graphics g, Rectangle area)
        {
            g.Clear(Color.White);
            using (Font font = new Font("Arial", 8))
            {
                int marginLeft = 50, marginBottom = 30 + (XAxis.TickRotation != 0 ? 60 : 0), marginTop = 10, marginRight = 10;
                Rectangle plotArea = new Rectangle(area.Left + marginLeft, area.Top + marginTop,
                    Math.Max(1, area.Width - marginLeft - marginRight), Math.Max(1, area.Height - marginTop - marginBottom));
                GetLimits(out double left, out double right, out double bottom, out double top);
                Func<double, float> px = x => (float)(plotArea.Left + (x - left) / (right - left) * plotArea.Width);
                Func<double, float> py = y => (float)(plotArea.Bottom - (y - bottom) / (top - bottom) * plotArea.Height);

                // y ticks and grid
                for (int i = 0; i <= 5; i++)
                {
                    // The y axis always gets six evenly spaced ticks with labels rounded to two
                    // decimals, and all text is Arial 8. ScottPlot picks its tick spacing from the
                    // data and its fonts from the style settings.
                    double v = bottom + (top - bottom) * i / 5;
                    float y = py(v);
                    if (YAxis.GridVisible)
                    {
                        g.DrawLine(Pens.Gainsboro, plotArea.Left, y, plotArea.Right, y);
                    }
                    string text = v.ToString("0.##");
                    SizeF size = g.MeasureString(text, font);
                    g.DrawString(text, font, Brushes.Black, plotArea.Left - size.Width - 2, y - size.Height / 2);
                }

                Region clip = g.Clip;
                g.SetClip(plotArea);
                foreach (BarPlot bar in bars)
                {
                    using (SolidBrush brush = new SolidBrush(bar.FillColor))
                    {
                        for (int i = 0; i < bar.Values.Length && i < bar.Positions.Length; i++)
                        {
                            float x0 = px(bar.Positions[i] - bar.BarWidth / 2), x1 = px(bar.Positions[i] + bar.BarWidth / 2);
                            float y0 = py(Math.Max(0, bar.Values[i])), y1 = py(Math.Min(0, bar.Values[i]));
                            g.FillRectangle(brush, x0, y0, Math.Max(1, x1 - x0), Math.Max(0, y1 - y0));
                            g.DrawRectangle(Pens.Black, x0, y0, Math.Max(1, x1 - x0), Math.Max(0, y1 - y0));
                            if (bar.ShowValuesAboveBars)
                            {
                                string text = bar.Values[i].ToString("0.##");
                                SizeF size = g.MeasureString(text, font);
                                g.DrawString(text, font, Brushes.Black, (x0 + x1 - size.Width) / 2, y0 - size.Height);
                            }
                        }
                    }
                }
                g.Clip = clip;
                g.DrawRectangle(Pens.Black, plotArea);

                // x ticks: the given labels, else the bar positions
                double[] positions = tickPositions ?? bars.SelectMany(b => b.Positions).Distinct().ToArray();
                for (int i = 0; i < positions.Length; i++)
                {
                    if (positions[i] < left || positions[i] > right) continue;
                    string text = tickLabels != null && i < tickLabels.Length ? tickLabels[i] : positions[i].ToString("0.##");
                    float x = px(positions[i]);
                    if (XAxis.GridVisible)
                    {
                        g.DrawLine(Pens.Gainsboro, x, plotArea.Top, x, plotArea.Bottom);
                    }
                    var state = g.Save();
                    g.TranslateTransform(x, plotArea.Bottom + 2);
                    g.RotateTransform(XAxis.TickRotation);
                    SizeF size = g.MeasureString(text, font);
                    if (XAxis.TickRotation != 0)
                        g.DrawString(text, font, Brushes.Black, 0, -size.Height / 2);
                    else
                        g.DrawString(text, font, Brushes.Black, -size.Width / 2, 0);
                    g.Restore(state);
                }

                if (!string.IsNullOrEmpty(XAxis.Label))
                {
                    SizeF size = g.MeasureString(XAxis.Label, font);
                    g.DrawString(XAxis.Label, font, Brushes.Black, plotArea.Left + (plotArea.Width - size.Width) / 2, area.Bottom - size.Height - 2);
                }
                if (!string.IsNullOrEmpty(YAxis.Label))
                {
                    var state = g.Save();
                    SizeF size = g.MeasureString(YAxis.Label, font);
                    g.TranslateTransform(area.Left + 2, plotArea.Top + (plotArea.Height + size.Width) / 2);
                    g.RotateTransform(-90);
                    g.DrawString(YAxis.Label, font, Brushes.Black, 0, 0);
                    g.Restore(state);
                }
            }
        }
    }
}

namespace ScottPlot.Plottable
{
    public class BarPlot
    {
        public double[] Values { get; set; }
        public double[] Positions { get; set; }
        public double BarWidth { get; set; } = 0.8;
        public Color FillColor { get; set; } = Color.FromArgb(31, 119, 180);
        public bool ShowValuesAboveBars { get; set; }

        public BarPlot(double[] values, double[] positions)
        {
            Values = values;
            Positions = positions;
        }
    }
}

namespace ScottPlot.Renderable
{
    public class Axis
    {
        public string Label { get; set; }
        public bool GridVisible { get; private set; } = true;
        public float TickRotation { get; private set; }
        private double? boundaryMin, boundaryMax;
        private double? zoomOutLimit, zoomInLimit;

        public void Grid(bool enable) { GridVisible = enable; }

        /// <summary>
        /// Only the rotation is kept here. Colour, font name, size and bold are ignored, whereas
        /// ScottPlot applies them to the tick labels.
        /// </summary>
        public void TickLabelStyle(Color? color = null, string fontName = null, float? fontSize = null, bool? fontBold = null, float? rotation = null)
        {
            if (rotation.HasValue) TickRotation = rotation.Value;
        }

        public void SetZoomOutLimit(double span) { zoomOutLimit = span; }

        public void SetZoomInLimit(double span) { zoomInLimit = span; }

        /// <summary>The view stays between these values.</summary>
        public void SetBoundary(double min = double.NegativeInfinity, double max = double.PositiveInfinity)
        {
            boundaryMin = min;
            boundaryMax = max;
        }

        /// <summary>Zoom limits bound mouse zoom, which this stand-in has not; the boundary bounds the view drawn.</summary>
        internal void Constrain(ref double min, ref double max)
        {
            if (boundaryMin.HasValue && min < boundaryMin.Value) min = boundaryMin.Value;
            if (boundaryMax.HasValue && max > boundaryMax.Value) max = boundaryMax.Value;
        }
    }
}
