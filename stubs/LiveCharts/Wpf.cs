// Stands in for the few WPF types (PresentationCore, PresentationFramework, WindowsBase) that LiveCharts.Wpf's
// members take and that its callers set: brushes and colours, font weight, visibility, and the dependency
// properties with their two-way bindings. Mono has no WPF; these keep values and carry bindings for the
// GDI+ chart of this stand-in.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace System.Windows
{
    public enum Visibility { Visible, Hidden, Collapsed }

    public struct FontWeight
    {
        internal FontWeight(int weight) { Weight = weight; }
        internal int Weight { get; }
    }

    public static class FontWeights
    {
        public static FontWeight Normal => new FontWeight(400);
        public static FontWeight UltraBold => new FontWeight(800);
    }

    /// <summary>A property of an element that can be bound.</summary>
    public sealed class DependencyProperty
    {
        internal DependencyProperty(string name, object defaultValue) { Name = name; DefaultValue = defaultValue; }
        public string Name { get; }
        internal object DefaultValue { get; }
        public static DependencyProperty Register(string name, object defaultValue) => new DependencyProperty(name, defaultValue);
    }

    public sealed class PropertyPath
    {
        public PropertyPath(string path) { Path = path; }
        public string Path { get; }
    }

    /// <summary>Keeps the values of its dependency properties and follows their bindings (one way or two way).</summary>
    public class FrameworkElement
    {
        readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();
        readonly Dictionary<DependencyProperty, Action> unbind = new Dictionary<DependencyProperty, Action>();
        readonly Dictionary<DependencyProperty, Data.Binding> bindings = new Dictionary<DependencyProperty, Data.Binding>();
        Visibility visibility = Visibility.Visible;

        /// <summary>Raised whenever something this element shows has changed.</summary>
        public event EventHandler Changed;

        public Visibility Visibility
        {
            get => visibility;
            set { visibility = value; OnChanged(); }
        }

        protected internal void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        public object GetValue(DependencyProperty property) => values.TryGetValue(property, out var value) ? value : property.DefaultValue;

        public void SetValue(DependencyProperty property, object value)
        {
            if (Equals(GetValue(property), value)) return;
            values[property] = value;
            // A direct SetValue leaves a OneWay binding in place, so a later change on the source
            // overwrites the value again, whereas WPF drops a OneWay binding once the property is
            // set locally.
            if (bindings.TryGetValue(property, out var binding) && binding.Mode == Data.BindingMode.TwoWay)
                binding.WriteSource(value);
            OnChanged();
        }

        public void SetBinding(DependencyProperty property, Data.Binding binding)
        {
            if (unbind.TryGetValue(property, out var previous)) previous();
            bindings[property] = binding;
            PropertyChangedEventHandler handler = (s, e) =>
            {
                if (e.PropertyName == binding.Path.Path) SetValue(property, binding.ReadSource());
            };
            if (binding.Source is INotifyPropertyChanged notifying)
            {
                notifying.PropertyChanged += handler;
                unbind[property] = () => notifying.PropertyChanged -= handler;
            }
            SetValue(property, binding.ReadSource());
        }
    }
}

namespace System.Windows.Data
{
    public enum BindingMode { TwoWay, OneWay }

    public class Binding
    {
        public PropertyPath Path { get; set; }
        public object Source { get; set; }
        /// <summary>
        /// The default here is OneWay, while WPF's Binding starts at BindingMode.Default, which
        /// takes the target property's own default mode.
        /// </summary>
        public BindingMode Mode { get; set; } = BindingMode.OneWay;

        /// <summary>
        /// Source must be set and Path must name one public property on it: a null Source throws
        /// here, whereas WPF falls back to the element's DataContext and also follows dotted paths.
        /// </summary>
        internal object ReadSource() => Source.GetType().GetProperty(Path.Path).GetValue(Source);

        internal void WriteSource(object value) => Source.GetType().GetProperty(Path.Path).SetValue(Source, value);
    }
}

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A, R, G, B;
        public static Color FromArgb(byte a, byte r, byte g, byte b) => new Color { A = a, R = r, G = g, B = b };
        internal System.Drawing.Color ToDrawing() => System.Drawing.Color.FromArgb(A, R, G, B);
    }

    public abstract class Brush
    {
        internal abstract System.Drawing.Color DrawingColor { get; }
    }

    public sealed class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color) { Color = color; }
        public Color Color { get; }
        internal override System.Drawing.Color DrawingColor => Color.ToDrawing();
    }

    public static class Brushes
    {
        public static SolidColorBrush Transparent { get; } = new SolidColorBrush(Color.FromArgb(0, 255, 255, 255));
        public static SolidColorBrush Red { get; } = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
        public static SolidColorBrush Blue { get; } = new SolidColorBrush(Color.FromArgb(255, 0, 0, 255));
        public static SolidColorBrush Silver { get; } = new SolidColorBrush(Color.FromArgb(255, 192, 192, 192));
    }
}
