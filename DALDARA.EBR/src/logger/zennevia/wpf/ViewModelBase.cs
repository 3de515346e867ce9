using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Threading;
using System.Windows.Threading;

namespace logger.zennevia.wpf
{
    /// <summary>
    /// Base of the dialog view models: property notices named by expression, background tasks
    /// tracked by the GlobalBusyTracker, and a close request the view answers.
    /// </summary>
    public abstract class ViewModelBase<T> : PropertyChangeAware where T : ViewModelBase<T>
    {
        /// <summary>
        /// Tracks the background tasks of all view models.
        /// </summary>
        public static GlobalBusyTracker BusyTracker { get; } = new GlobalBusyTracker();

        private readonly IDispatcher _dispatcher;

        protected ViewModelBase()
        {
            _dispatcher = new ContextDispatcher(SynchronizationContext.Current);
        }

        /// <summary>
        /// Raised by Close; the view closes itself.
        /// </summary>
        public event EventHandler RequestClose;

        /// <summary>
        /// Raises PropertyChanged for the property the expression reads, e.g. p => p.Name.
        /// </summary>
        protected void NotifyPropertyChanged(Expression<Func<T, object>> property)
        {
            Expression body = property.Body;
            // Value-type properties arrive boxed in a Convert node.
            if (body is UnaryExpression unary)
                body = unary.Operand;
            OnPropertyChanged(((MemberExpression)body).Member.Name);
        }

        /// <summary>
        /// Runs work on a BackgroundWorker thread, registered with the BusyTracker until it ends.
        /// </summary>
        protected void RunBackgroundTask(string description, Action<IDispatcher, DoWorkEventArgs> work)
        {
            var token = new BackgroundTaskToken(description);
            BusyTracker.BackgroundTaskStarting(token);
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) => work(_dispatcher, e);
            worker.RunWorkerCompleted += (sender, e) => BusyTracker.BackgroundTaskCompleted(token);
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Lets the calling thread's dispatcher process what is queued before going on.
        /// </summary>
        protected static void DoEvents()
        {
            Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Background, new Action(delegate { }));
        }

        protected void Close()
        {
            RequestClose?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Sends actions to the synchronization context the view model was created on, or runs
        /// them in place when there was none.
        /// </summary>
        private sealed class ContextDispatcher : IDispatcher
        {
            private readonly SynchronizationContext _context;

            public ContextDispatcher(SynchronizationContext context)
            {
                _context = context;
            }

            public void Invoke(Action action)
            {
                if (_context == null)
                    action();
                else
                    _context.Send(_ => action(), null);
            }
        }
    }
}
