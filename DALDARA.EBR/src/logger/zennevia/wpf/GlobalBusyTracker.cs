/*
 * Tracks running background work: callers register a BackgroundTaskToken when work begins and
 * remove it when the work ends. IsBusy and PendingTasks read the same token-to-description map
 * under one lock. Each start or completion raises change notifications for both properties while
 * that lock is still held. A handler that reads the properties again on the same thread can
 * re-enter the lock, because Monitor locks are reentrant.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System;
using System.Globalization;
using System.Reflection;

namespace logger.zennevia.wpf
{
    /// <summary>
    /// Watches background thread status, if a thread is busy it knows about it!
    /// 
    /// Instantiate this in your Global somewhere, it tracks background activity so your application
    /// knows when it can die.
    /// </summary>
	public class GlobalBusyTracker : INotifyPropertyChanged
    {
        /// <summary>
        /// Maps each registered token to the description taken at registration; the lock object
        /// below guards every read and write of this map.
        /// </summary>
        readonly Dictionary<object, string> _Tasks = new Dictionary<object, string>();
        readonly object _ActiveBackgroundThreadCountSyncLock = new object();

        public void BackgroundTaskStarting(BackgroundTaskToken token)
        {
            lock (_ActiveBackgroundThreadCountSyncLock)
            {
                // Dictionary.Add throws ArgumentException if the same token is started twice
                // without completing in between, so each token must be started only once at a
                // time.
                _Tasks.Add(token, token.Description);
                OnPropertyChanged("IsBusy");
                OnPropertyChanged("PendingTasks");
            }
        }

        public void BackgroundTaskCompleted(BackgroundTaskToken token)
        {
            lock (_ActiveBackgroundThreadCountSyncLock)
            {
                // Removing a token that was never added, or was already removed, just returns
                // false, and both notifications are still raised.
                _Tasks.Remove(token);
                OnPropertyChanged("IsBusy");
                OnPropertyChanged("PendingTasks");
            }
        }

        public bool IsBusy
        {
            get
            {
                lock (_ActiveBackgroundThreadCountSyncLock)
                {
                    return _Tasks.Count > 0;
                }
            }
        }

        public string PendingTasks
        {
            get
            {
                lock (_ActiveBackgroundThreadCountSyncLock)
                {
                    if (_Tasks.Count > 0)
                    {
                        // Descriptions are joined one per line: tokens described "Saving" and
                        // "Uploading" give "Saving" and "Uploading" separated by
                        // Environment.NewLine, in whatever order the dictionary enumerates them.
                        return String.Join(Environment.NewLine, _Tasks.Values.ToArray());
                    }
                    else
                    {
                        return "";
                    }
                }
            }
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            VerifyProperty(propertyName);

            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Calls to this method are compiled out unless DEBUG is defined; empty or null names skip
        /// the check, and Type.GetProperty finds only public properties, so a misspelled or
        /// non-public name fails the assertion.
        /// </summary>
        [Conditional("DEBUG")]
        private void VerifyProperty(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
                return;

            Type type = GetType();
            PropertyInfo propertyInfo = type.GetProperty(propertyName);
            if (propertyInfo == null)
            {
                string message = "OnPropertyChanged was invoked with invalid property name {0}. {0} is not a public property of {1}.";
                message = string.Format(CultureInfo.CurrentCulture, message, propertyName, type.FullName);

                Debug.Assert(false, message);
            }
        }

        #endregion INotifyPropertyChanged
    }
}
