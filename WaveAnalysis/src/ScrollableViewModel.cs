/*
 * Turns the rows of a signal into chart points for a LiveCharts geared series. It raises
 * PropertyChanged when the shown time window or the label formatter is replaced, so bindings pick
 * up the new values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using LiveCharts.Defaults;
using LiveCharts.Geared;

namespace WaveAnalysis
{
    /// <summary>
    /// One column of the rows mountValues receives as chart points (X from column 0), with the time window
    /// shown (From, To: the whole signal at first) and the axis label format.
    /// </summary>
    public class ScrollableViewModel : INotifyPropertyChanged
    {
        private Func<double, string> _formatter;
        private double _from;
        private double _to;

        /// <summary>
        /// No points. From and To stay 0 until they are set.
        /// </summary>
        public ScrollableViewModel()
        {
            Values = new GearedValues<ObservablePoint>();
            Formatter = value => value.ToString("N3");
        }

        /// <summary>
        /// Each row needs at least column + 1 entries. For example, rows [0, 1.2] and [0.5, 1.4]
        /// with column 1 give the points (0, 1.2) and (0.5, 1.4), with From 0 and To 0.5. The
        /// window spans the whole signal only if the rows are sorted by time.
        /// </summary>
        public ScrollableViewModel(List<List<double>> points, int column)
        {
            Values = new GearedValues<ObservablePoint>(points.Select(x => new ObservablePoint(x[0], x[column])));
            if (points.Count > 0)
            {
                From = points.First()[0];
                To = points.Last()[0];
            }
            // "N3" uses the current culture, so 1234.5 shows as 1,234.500 in en-US.
            Formatter = value => value.ToString("N3");
        }

        /// <summary>
        /// The setter raises no change notification; only From, To and Formatter do.
        /// </summary>
        public GearedValues<ObservablePoint> Values { get; set; }

        public double From
        {
            get { return _from; }
            set { _from = value; OnPropertyChanged("From"); }
        }

        public double To
        {
            get { return _to; }
            set { _to = value; OnPropertyChanged("To"); }
        }

        public Func<double, string> Formatter
        {
            get { return _formatter; }
            set { _formatter = value; OnPropertyChanged("Formatter"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
