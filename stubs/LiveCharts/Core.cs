// Stands in for LiveCharts 0.9's core (LiveCharts.dll): the zoom and scroll options, the series and axes
// collections, the value and point types, and the range-changed event of an axis.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace LiveCharts
{
    public enum ZoomingOptions { None, X, Y, Xy }

    public enum ScrollMode { None, X, Y, XY }

    /// <summary>Values a series draws: each item gives its point (X, Y).</summary>
    public interface IChartValues : IEnumerable
    {
        event EventHandler Changed;
        int Count { get; }
    }

    public interface ISeries
    {
        IChartValues Values { get; set; }
    }

    /// <summary>A collection whose items' changes are passed on as one Changed event.</summary>
    public class NoisyCollection<T> : Collection<T>
    {
        public event EventHandler Changed;

        void Raise(object sender, EventArgs e) => Changed?.Invoke(this, EventArgs.Empty);

        static System.Windows.FrameworkElement Element(T item) => item as System.Windows.FrameworkElement;

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            if (Element(item) != null) Element(item).Changed += Raise;
            Raise(this, EventArgs.Empty);
        }

        protected override void SetItem(int index, T item)
        {
            if (Element(this[index]) != null) Element(this[index]).Changed -= Raise;
            base.SetItem(index, item);
            if (Element(item) != null) Element(item).Changed += Raise;
            Raise(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            if (Element(this[index]) != null) Element(this[index]).Changed -= Raise;
            base.RemoveItem(index);
            Raise(this, EventArgs.Empty);
        }

        protected override void ClearItems()
        {
            foreach (var item in this)
                if (Element(item) != null) Element(item).Changed -= Raise;
            base.ClearItems();
            Raise(this, EventArgs.Empty);
        }
    }

    public class SeriesCollection : NoisyCollection<ISeries> { }

    public class AxesCollection : NoisyCollection<Wpf.Axis> { }
}

namespace LiveCharts.Events
{
    public class RangeChangedEventArgs : EventArgs
    {
        public double LeftLimit { get; set; }
        public double RightLimit { get; set; }
        /// <summary>RightLimit - LeftLimit.</summary>
        public double Range => RightLimit - LeftLimit;
        public object Axis { get; set; }
    }

    public delegate void RangeChangedHandler(RangeChangedEventArgs eventArgs);
}

namespace LiveCharts.Defaults
{
    /// <summary>A point whose X and Y may change; the chart redraws when they do.</summary>
    public class ObservablePoint : INotifyPropertyChanged
    {
        double x, y;

        public ObservablePoint() { }

        public ObservablePoint(double x, double y) { this.x = x; this.y = y; }

        public event PropertyChangedEventHandler PropertyChanged;

        public double X
        {
            get => x;
            set { x = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(X))); }
        }

        public double Y
        {
            get => y;
            set { y = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Y))); }
        }
    }
}
