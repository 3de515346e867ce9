using System.ComponentModel;

namespace WaveAnalysis
{
    /// <summary>
    /// The time window (From, To) that the main chart's X axis and the scroller's window are both bound to,
    /// two way, so that moving one moves the other.
    /// </summary>
    public class BindingAssistant : INotifyPropertyChanged
    {
        private double _from;
        private double _to;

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

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
