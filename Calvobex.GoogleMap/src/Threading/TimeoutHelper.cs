/*
 * An abstract base for operations run with a timeout. Subclasses supply the work in Execute and
 * report the outcome through HasSucceeded. The base class holds the task, an optional cancellation
 * source, and started, cancelled and timeout values wrapped in ThreadSafeValue for access across
 * threads. The constructor leaves everything idle: no task, no token source, and both flags false.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;

namespace Calvobex.GoogleMap.Threading
{
    [ExcludeFromCodeCoverage]
    internal abstract class TimeoutHelper
    {
        #region Attributes

        internal static readonly int DefaultTimeout;
        /// <summary>
        /// volatile makes every thread read the latest task reference without caching it.
        /// </summary>
        private volatile Task _task;
        private CancellationTokenSource cancellationTokenSource;
        private readonly ThreadSafeValue<bool> taskStarted;
        private readonly ThreadSafeValue<bool> taskCancelled;
        private readonly ThreadSafeValue<int> timeout;

        #endregion // Attributes

        #region Constructors

        protected TimeoutHelper(int? timeout = null)
        {
            this._task = null;
            taskStarted = new ThreadSafeValue<bool>(false);
            taskCancelled = new ThreadSafeValue<bool>(false);
            this.cancellationTokenSource = null;
            // A null argument falls back to DefaultTimeout; any given value, including 0 or a
            // negative one, is used as is.
            this.timeout = new ThreadSafeValue<int>(timeout != null ? timeout.Value : TimeoutHelper.DefaultTimeout);
        }

        #endregion // Constructors

        #region Methods

        protected abstract void Execute();

        internal abstract bool HasSucceeded();

        #endregion // Methods

        #region Properties

        /// <summary>
        /// Returns null until cancellationTokenSource is assigned, since the constructor leaves it
        /// null.
        /// </summary>
        internal CancellationTokenSource TokenSource => this.cancellationTokenSource;

        #endregion // Properties
    }
}
