// Stands in for LiveCharts.Wpf 0.9: Axis (with its bindable MinValue/MaxValue and RangeChanged), Separator,
// and the chart (Charts.Base.Chart, CartesianChart) that keeps series, axes, zoom and scroll settings.
// The drawing is done by the WinForms CartesianChart of this stand-in.
using System;
using System.Windows;
using System.Windows.Media;
using LiveCharts.Events;

namespace LiveCharts.Wpf
{
    public class Separator
    {
        public bool IsEnabled { get; set; } = true;
    }

    public class Axis : FrameworkElement
    {
        public static readonly DependencyProperty MinValueProperty = DependencyProperty.Register("MinValue", double.NaN);
        public static readonly DependencyProperty MaxValueProperty = DependencyProperty.Register("MaxValue", double.NaN);

        /// <summary>Raised when the user zooms or pans this axis.</summary>
        public event RangeChangedHandler RangeChanged;

        /// <summary>NaN: from the data.</summary>
        public double MinValue
        {
            get => (double)GetValue(MinValueProperty);
            set => SetValue(MinValueProperty, value);
        }

        /// <summary>NaN: from the data.</summary>
        public double MaxValue
        {
            get => (double)GetValue(MaxValueProperty);
            set => SetValue(MaxValueProperty, value);
        }

        public Func<double, string> LabelFormatter { get; set; }
        public Separator Separator { get; set; } = new Separator();
        /// <summary>The widest range the user may zoom out to.</summary>
        public double MaxRange { get; set; } = double.MaxValue;
        /// <summary>The narrowest range the user may zoom in to.</summary>
        public double MinRange { get; set; } = double.MinValue;
        /// <summary>Labels are drawn inside the plot area.</summary>
        public bool IsMerged { get; set; }
        public bool ShowLabels { get; set; } = true;
        public Brush Foreground { get; set; } = new SolidColorBrush(Color.FromArgb(255, 64, 64, 64));
        public double FontSize { get; set; } = 11;
        public FontWeight FontWeight { get; set; } = FontWeights.Normal;

        /// <summary>Sets the range as the user chose it and tells RangeChanged.</summary>
        internal void SetRangeByUser(double min, double max)
        {
            MinValue = min;
            MaxValue = max;
            RangeChanged?.Invoke(new RangeChangedEventArgs { LeftLimit = min, RightLimit = max, Axis = this });
        }
    }

    public class CartesianChart : Charts.Base.Chart { }
}

namespace LiveCharts.Wpf.Charts.Base
{
    public abstract class Chart : FrameworkElement
    {
        public static readonly DependencyProperty ScrollHorizontalFromProperty = DependencyProperty.Register("ScrollHorizontalFrom", 0d);
        public static readonly DependencyProperty ScrollHorizontalToProperty = DependencyProperty.Register("ScrollHorizontalTo", 0d);

        ZoomingOptions zoom;
        ScrollMode scrollMode;
        Brush scrollBarFill = new SolidColorBrush(Color.FromArgb(37, 48, 48, 48));

        protected Chart()
        {
            Series.Changed += (s, e) => OnChanged();
            AxisX.Changed += (s, e) => OnChanged();
            AxisY.Changed += (s, e) => OnChanged();
        }

        public SeriesCollection Series { get; } = new SeriesCollection();
        public AxesCollection AxisX { get; } = new AxesCollection();
        public AxesCollection AxisY { get; } = new AxesCollection();

        public double ScrollHorizontalFrom
        {
            get => (double)GetValue(ScrollHorizontalFromProperty);
            set => SetValue(ScrollHorizontalFromProperty, value);
        }

        public double ScrollHorizontalTo
        {
            get => (double)GetValue(ScrollHorizontalToProperty);
            set => SetValue(ScrollHorizontalToProperty, value);
        }

        public ZoomingOptions Zoom
        {
            get => zoom;
            set { zoom = value; OnChanged(); }
        }

        public ScrollMode ScrollMode
        {
            get => scrollMode;
            set { scrollMode = value; OnChanged(); }
        }

        public Brush ScrollBarFill
        {
            get => scrollBarFill;
            set { scrollBarFill = value; OnChanged(); }
        }

        public bool DisableAnimations { get; set; }
        public bool Hoverable { get; set; } = true;
        public object DataTooltip { get; set; }
    }
}
