/*
 * Runs a value-producing function and a consumer of its result one cycle after another, using two
 * BackgroundWorkers so that a new Start waits for the consumer to finish. Start launches
 * firstControl, which spins until secondControl is idle. Its completion starts secondControl,
 * whose DoWork hands the stored result to the final action. When secondControl completes, the
 * value function runs and its result is stored for the next cycle. As a result, the first cycle
 * passes the initial 0 to the final action.
 */
using System;
using System.ComponentModel;

namespace WinFormsGraphicsDevice.Class.Utilities
{
    public class StopLight
    {
        private BackgroundWorker firstControl = new BackgroundWorker();
        private BackgroundWorker secondControl = new BackgroundWorker();
        private Func<double> stopLightActionAsync;
        private Action<double> stopLightActionFinal;
        /// <summary>
        /// Shared between cycles: written by secondControl's completion, read by its next DoWork.
        /// </summary>
        private double doubleResult;

        public StopLight(Func<double> stopLightActionAsync = null, Action<double> stopLightActionFinal = null)
        {
            if (stopLightActionAsync != null)
            {
                this.stopLightActionAsync = stopLightActionAsync;
                this.stopLightActionFinal = stopLightActionFinal;
            }

            firstControl.RunWorkerCompleted += new RunWorkerCompletedEventHandler(firstControl_RunWorkerCompleted);
            firstControl.DoWork += new DoWorkEventHandler(firstControl_DoWork);

            secondControl.RunWorkerCompleted += new RunWorkerCompletedEventHandler(secondControl_RunWorkerCompleted);
            secondControl.DoWork += new DoWorkEventHandler(secondControl_DoWork);
        }

        public void Start(Func<double> stopLightActionAsync = null, Action<double> stopLightActionFinal = null)
        {
            if (stopLightActionAsync != null)
            {
                this.stopLightActionAsync = stopLightActionAsync;
                this.stopLightActionFinal = stopLightActionFinal;
            }
            // A Start during a pending wait is ignored, and nothing runs until a value function
            // has been supplied.
            if (!firstControl.IsBusy)
                if (this.stopLightActionAsync != null)
                    firstControl.RunWorkerAsync();
        }

        private void secondControl_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread with the value stored by the previous cycle.
            stopLightActionFinal(doubleResult);
        }

        private void secondControl_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            doubleResult = stopLightActionAsync();
        }

        /// <summary>
        /// Busy-waits on a pool thread until the consumer worker is free.
        /// </summary>
        private void firstControl_DoWork(object sender, DoWorkEventArgs e)
        {
            while (secondControl.IsBusy) ;
        }

        private void firstControl_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!secondControl.IsBusy)
                secondControl.RunWorkerAsync();
        }
    }
}
