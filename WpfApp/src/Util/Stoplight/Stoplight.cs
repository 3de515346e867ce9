/*
 * Delays an action until calls have stopped arriving for a set number of milliseconds. Each
 * StartOperation records the current time and starts a waiting worker if it is idle. The waiter
 * loops until interval ms have passed since the latest call and the action worker is idle. When it
 * completes, it starts the main action on a second worker, whose completion runs the after-main
 * callback, and it runs the after-stoplight callback straight away.
 */
using System;

namespace WpfApp.Util.Stoplight
{
    using System;
    using System.ComponentModel;

    public class Stoplight
    {
        private Action commandMainAction { get; set; }
        private Action commandAfterStopLight { get; set; }
        private Action commandAfterMainAction { get; set; }
        private BackgroundWorker stoplight { get; set; }
        private BackgroundWorker doAction { get; set; }
        private DateTime datetimeNow { get; set; }
        private double interval { get; set; }

        /// <summary>
        /// Leaves both workers null, so the parameterless StartOperation does nothing until the
        /// overload that takes actions has been called.
        /// </summary>
        public Stoplight()
        {

        }
        public Stoplight(Action commandMainAction, Action commandAfterMainAction, Action commandAfterStopLight, double interval = 200)
        {
            this.interval = interval;
            this.commandMainAction = commandMainAction;
            this.commandAfterMainAction = commandAfterMainAction;
            this.commandAfterStopLight = commandAfterStopLight;
            stoplight = new BackgroundWorker { WorkerSupportsCancellation = true };
            stoplight.RunWorkerCompleted += Stoplight_RunWorkerCompleted; ;
            stoplight.DoWork += Stoplight_DoWork; ;
            doAction = new BackgroundWorker { WorkerSupportsCancellation = true };
            doAction.RunWorkerCompleted += DoAction_RunWorkerCompleted;
            doAction.DoWork += DoAction_DoWork;

        }

        /// <summary>
        /// Actions are only stored when the workers do not exist yet. On later calls only interval
        /// is updated, and the passed actions are ignored.
        /// </summary>
        public void StartOperation(Action commandMainAction, Action commandAfterMainAction, Action commandAfterStopLight, double interval = 200)
        {
            this.interval = interval;
            if (stoplight == null)
            {
                this.commandMainAction = commandMainAction;
                this.commandAfterMainAction = commandAfterMainAction;
                this.commandAfterStopLight = commandAfterStopLight;
                stoplight = new BackgroundWorker { WorkerSupportsCancellation = true };
                stoplight.RunWorkerCompleted += Stoplight_RunWorkerCompleted; ;
                stoplight.DoWork += Stoplight_DoWork; ;
                doAction = new BackgroundWorker { WorkerSupportsCancellation = true };
                doAction.RunWorkerCompleted += DoAction_RunWorkerCompleted;
                doAction.DoWork += DoAction_DoWork;
            }
            // Calls made while the waiter is running only move this time forward, which extends
            // the wait. Example: with interval 200, calls at 0 ms and 150 ms run the main action
            // once, at about 350 ms.
            datetimeNow = DateTime.Now;
            if (stoplight?.IsBusy == false)
            {
                stoplight?.RunWorkerAsync();
            }

        }

        public void StartOperation()
        {
            datetimeNow = DateTime.Now;
            if (stoplight?.IsBusy == false)
            {
                stoplight?.RunWorkerAsync();
            }
        }

        private void DoAction_DoWork(object? sender, DoWorkEventArgs e)
        {
            commandMainAction?.Invoke(); ;
        }

        private void DoAction_RunWorkerCompleted(object? sender, RunWorkerCompletedEventArgs e)
        {
            commandAfterMainAction?.Invoke();
        }

        private void Stoplight_DoWork(object? sender, DoWorkEventArgs e)
        {
            // The loop also waits while a previous main action is still running, so the completion
            // handler normally finds the action worker idle.
            while ((DateTime.Now - datetimeNow).TotalMilliseconds < interval || doAction?.IsBusy == true)
            {
            }
        }

        private void Stoplight_RunWorkerCompleted(Object? sender, RunWorkerCompletedEventArgs? e)
        {
            if (doAction?.IsBusy == false)
            {
                doAction?.RunWorkerAsync();
            }

            commandAfterStopLight?.Invoke();

        }

    }

}
