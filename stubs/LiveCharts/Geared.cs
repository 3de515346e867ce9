// Stands in for LiveCharts.Geared 0.9 (the fast series for many points): GearedValues and GLineSeries.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace LiveCharts.Geared
{
    /// <summary>The values of a series; a change of an item (or of the list) raises Changed.</summary>
    public class GearedValues<T> : Collection<T>, IChartValues
    {
        public GearedValues() { }

        public GearedValues(IEnumerable<T> values)
        {
            foreach (var value in values) Add(value);
        }

        public event EventHandler Changed;

        void Raise(object sender, EventArgs e) => Changed?.Invoke(this, EventArgs.Empty);

        void ItemChanged(object sender, PropertyChangedEventArgs e) => Raise(sender, e);

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            if (item is INotifyPropertyChanged notifying) notifying.PropertyChanged += ItemChanged;
            Raise(this, EventArgs.Empty);
        }

        protected override void SetItem(int index, T item)
        {
            if (this[index] is INotifyPropertyChanged old) old.PropertyChanged -= ItemChanged;
            base.SetItem(index, item);
            if (item is INotifyPropertyChanged notifying) notifying.PropertyChanged += ItemChanged;
            Raise(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            if (this[index] is INotifyPropertyChanged old) old.PropertyChanged -= ItemChanged;
            base.RemoveItem(index);
            Raise(this, EventArgs.Empty);
        }

        protected override void ClearItems()
        {
            foreach (var item in this)
                if (item is INotifyPropertyChanged old) old.PropertyChanged -= ItemChanged;
            base.ClearItems();
            Raise(this, EventArgs.Empty);
        }
    }

    /// <summary>A line through its values, drawn by the chart that holds it.</summary>
    public class GLineSeries : FrameworkElement, ISeries
    {
        IChartValues values;
        Brush stroke = Brushes.Blue;

        public IChartValues Values
        {
            get => values;
            set
            {
                if (values != null) values.Changed -= ValuesChanged;
                values = value;
                if (values != null) values.Changed += ValuesChanged;
                OnChanged();
            }
        }

        void ValuesChanged(object sender, EventArgs e) => OnChanged();

        public double StrokeThickness { get; set; } = 1;
        public double AreaLimit { get; set; }
        public Brush Fill { get; set; }
        /// <summary>The marker drawn at each point; null draws none (this stand-in draws none in any case).</summary>
        public object PointGeometry { get; set; }
        public string Name { get; set; }

        public Brush Stroke
        {
            get => stroke;
            set { stroke = value; OnChanged(); }
        }
    }
}
