using System;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Melbemex
{
    /// <summary>
    /// The wait screen of the vibration dashboard: placed by Main over the 3D view, it opens the
    /// MelbemexDash under itself and stays in front until the dashboard's map is ready
    /// (disposeIt).
    /// </summary>
    public class circularProgressMelbemex : UserControl
    {
        private readonly Main Main;
        private MelbemexDash melbemexDash;

        public circularProgressMelbemex(Main Main)
        {
            this.Main = Main;
            Label label = new Label() { Text = "Loading Melbemex...", AutoSize = true, Top = 20, Left = 20 };
            ProgressBar progressBar = new ProgressBar() { Style = ProgressBarStyle.Marquee, Top = 50, Left = 20, Width = 200 };
            Controls.Add(label);
            Controls.Add(progressBar);
            ParentChanged += circularProgressMelbemex_ParentChanged;
        }

        private void circularProgressMelbemex_ParentChanged(object sender, EventArgs e)
        {
            if (Parent == null || melbemexDash != null)
            {
                return;
            }
            melbemexDash = new MelbemexDash(Main, this);
            melbemexDash.Dock = DockStyle.Fill;
            Parent.Controls.Add(melbemexDash);
            BringToFront();
        }

        /// <summary>
        /// Takes the wait screen away, leaving the dashboard.
        /// </summary>
        public void disposeIt()
        {
            if (Parent != null)
            {
                Parent.Controls.Remove(this);
            }
            Dispose();
        }
    }
}
