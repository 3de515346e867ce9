/*
 * Runs one action at a time on the thread pool and lets the caller cancel it and wait a bounded
 * time for it to stop. Each start disposes the previous source and task, so CancelSource and Task
 * always belong to the latest run. Callers start with a StartTask overload, then call
 * WaitForCompletion, and finish with ReleaseResources.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Calvobex.GoogleMap
{
    internal class BackgroundJob
    {
        /// <summary>
        /// Used by WaitForCompletion unless TimeoutMs is changed after construction.
        /// </summary>
        internal const int DefaultTimeoutMs = 3000;
        internal int TimeoutMs { get; set; }
        internal Task Task { get; private set; }
        internal CancellationTokenSource CancelSource { get; private set; }
        internal TaskStatus Status
        {
            get
            {
                // With no task, or after ReleaseResources, the status reads Faulted instead of
                // throwing.
                return this.Task?.Status ?? TaskStatus.Faulted;
            }
        }
        internal BackgroundJob()
        {
            this.TimeoutMs = BackgroundJob.DefaultTimeoutMs;
            this.Task = null;
            this.CancelSource = null;
        }
        internal bool StartTask(Action action, TaskCreationOptions taskCreationOptions)
        {
            if (action == null)
                return false;
            // Only a Running task blocks a new start; a finished task or one still waiting to run
            // is replaced.
            if (this.Task != null && this.Task.Status == TaskStatus.Running)
                return false;
            try
            {
                if (this.CancelSource == null)
                    this.CancelSource = new CancellationTokenSource();
                else
                {
                    // A fresh source keeps a cancel from an earlier WaitForCompletion from
                    // reaching the new run.
                    this.CancelSource.Dispose();
                    this.CancelSource = new CancellationTokenSource();
                }
                if (this.Task != null)
                {
                    this.Task.Dispose();
                    this.Task = null;
                }
                // The token only stops the task from starting if it is cancelled first, because
                // the action never receives it.
                this.Task = Task.Factory.StartNew(action, this.CancelSource.Token, taskCreationOptions, TaskScheduler.Default);

                return true;
            }
            catch
            {
                // The fields may already have been replaced when this returns false.
                return false;
            }
        }
        internal bool StartTask(Action<object> action, object state, TaskCreationOptions taskCreationOptions)
        {
            if (action == null)
                return false;
            if (this.Task != null && this.Task.Status == TaskStatus.Running)
                return false;
            try
            {
                if (this.CancelSource == null)
                    this.CancelSource = new CancellationTokenSource();
                else
                {
                    this.CancelSource.Dispose();
                    this.CancelSource = new CancellationTokenSource();
                }
                if (this.Task != null)
                {
                    this.Task.Dispose();
                    this.Task = null;
                }
                this.Task = Task.Factory.StartNew(action, state, this.CancelSource.Token, taskCreationOptions, TaskScheduler.Default);
                return true;
            }
            catch
            {
                return false;
            }
        }
        internal bool WaitForCompletion()
        {
            // Nothing is cancelled when no task is running.
            if (this.Task == null || this.Task.Status != TaskStatus.Running)
                return false;
            if (this.CancelSource == null)
                return false;
            bool result;
            try
            {
                this.CancelSource.Cancel();
                DateTime now = DateTime.Now;
                TimeSpan timeSpan = TimeSpan.FromSeconds(0.0);
                result = true;
                while (this.Status == TaskStatus.Running)
                {
                    Thread.Sleep(10);
                    DateTime now2 = DateTime.Now;
                    timeSpan = now2 - now;
                    // Time is measured from the cancel and checked every 10 ms, so the default
                    // 3000 ms gives about 300 sleeps before this returns false with the task
                    // possibly still running.
                    if (timeSpan.TotalMilliseconds > (double)this.TimeoutMs)
                    {
                        result = false;
                        break;
                    }
                }
            }
            catch
            {
                return false;
            }
            return result;
        }
        /// <summary>
        /// Afterwards Status reads Faulted and the next StartTask creates a new source.
        /// </summary>
        internal void ReleaseResources()
        {
            try
            {
                if (this.Task != null)
                {
                    this.Task.Dispose();
                    this.Task = null;
                }
                if (this.CancelSource != null)
                {
                    this.CancelSource.Dispose();
                    this.CancelSource = null;
                }
            }
            catch
            {
            }
        }
    }
}
