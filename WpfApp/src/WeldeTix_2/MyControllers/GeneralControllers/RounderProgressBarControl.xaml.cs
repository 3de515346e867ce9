/*
 * A spinner control. Show starts a 100 ms timer whose ticks turn SpinnerRotate by 30 degrees, and
 * makes the parent element visible; Hide stops the timer and hides the parent.
 * ColorProgressBarBack paints the same brush on the eleven named rectangles.
 */
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace WeldeTix_2.MyControllers.GeneralControllers
{
    public partial class RounderProgressBarControl : UserControl
    {
        #region --Membros de classe--

        private Timer timer;

        #endregion

        #region --Propriedades--

        private SolidColorBrush colorProgressBarBack;
        public SolidColorBrush ColorProgressBarBack
        {
            get => colorProgressBarBack;
            set
            {
                colorProgressBarBack = value;
                rectangle_ProgressBar_0.Fill = colorProgressBarBack;
                rectangle_ProgressBar_1.Fill = colorProgressBarBack;
                rectangle_ProgressBar_2.Fill = colorProgressBarBack;
                rectangle_ProgressBar_3.Fill = colorProgressBarBack;
                rectangle_ProgressBar_4.Fill = colorProgressBarBack;
                rectangle_ProgressBar_5.Fill = colorProgressBarBack;
                rectangle_ProgressBar_6.Fill = colorProgressBarBack;
                rectangle_ProgressBar_7.Fill = colorProgressBarBack;
                rectangle_ProgressBar_8.Fill = colorProgressBarBack;
                rectangle_ProgressBar_9.Fill = colorProgressBarBack;
                rectangle_ProgressBar_10.Fill = colorProgressBarBack;
            }
        } 
        #endregion

        #region --Construtor--
        public RounderProgressBarControl()
        {
            InitializeComponent();
        } 
        #endregion
        /// <summary>
        /// Stops any running timer before creating a new one, so repeated Show calls do not leave
        /// two timers turning the spinner.
        /// </summary>
        private void OnLoaded()
        {
            StopRounderProgressBarControl();
            timer = new Timer(100);
            timer.Elapsed += OnTimerElapsed;
            timer.Start();
        }

        private delegate void VoidDelegete();
        private void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so the angle change is
            // sent to the UI thread. Twelve ticks of 30 degrees reach 360, which resets to 0,
            // giving one full turn every 1.2 seconds.
            rotationCanvas.Dispatcher.Invoke(new VoidDelegete(() =>
            {
                SpinnerRotate.Angle += 30;
                if (SpinnerRotate.Angle == 360)
                    SpinnerRotate.Angle = 0;
            }), null);
        }
        /// <summary>
        /// Starts the timer even when Parent is not a UIElement. A false return then only means
        /// that visibility was not changed.
        /// </summary>
        public bool Show()
        {
            OnLoaded();
            // Ativa o controle (torna o contêiner visível)
            if (this.Parent is UIElement parent)
            {
                parent.Visibility = Visibility.Visible;
                return true;
            }

            return false;

        }
        public bool Hide()
        {
            StopRounderProgressBarControl();

            // Oculta o contêiner do controle
            if (this.Parent is UIElement parent)
            {
                // Hidden keeps the parent's layout space, unlike Collapsed.
                parent.Visibility = Visibility.Hidden;
                return true;
            }

            return false;
        }
        private void StopRounderProgressBarControl()
        {
            if(timer != null)
            {
                if (timer.Enabled)
                {
                    this.timer.Stop();
                }
            }
        }
    }

}
